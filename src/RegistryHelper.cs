/*
 * Opens or creates, under HKEY_CURRENT_USER, a writable company subkey and then a product subkey
 * beneath a table-named key. It returns the product key, or null if any level can't be opened or
 * created.
 */
using Microsoft.Win32;

namespace Activation
{
	internal class RegistryHelper
	{
		internal static RegistryKey OpenRegistryKey()
		{
			RegistryKey registryKey = Registry.CurrentUser;
			RegistryKey subKey = null;
			RegistryKey result;
			try
			{
				registryKey = registryKey.OpenSubKey(StringTable.GetString1081(), true);
				if (registryKey == null)
				{
					result = null;
				}
				else
				{
					subKey = registryKey.OpenSubKey(AppConfig.CompanyName, true);
					if (subKey == null)
					{
						subKey = registryKey.CreateSubKey(AppConfig.CompanyName);
					}
					if (subKey == null)
					{
						result = null;
					}
					else
					{
						// Moving the company key into registryKey makes finally close it, while
						// the returned product key stays open for the caller to close.
						registryKey = subKey;
						subKey = registryKey.OpenSubKey(AppConfig.ProductName, true);
						if (subKey == null)
						{
							subKey = registryKey.CreateSubKey(AppConfig.ProductName);
						}
						if (subKey == null)
						{
							result = null;
						}
						else
						{
							result = subKey;
						}
					}
				}
			}
			finally
			{
				registryKey?.Close();
			}
			return result;
		}
	}
}
