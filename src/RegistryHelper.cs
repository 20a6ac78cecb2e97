using Microsoft.Win32;

namespace Activation
{
	internal class RegistryHelper
	{
		internal static RegistryKey OpenRegistryKey()
		{
			RegistryKey registryKey = Registry.CurrentUser;
			object obj = null;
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
					obj = registryKey.OpenSubKey(AppConfig.CompanyName, true);
					if (obj == null)
					{
						obj = registryKey.CreateSubKey(AppConfig.CompanyName);
					}
					if (obj == null)
					{
						result = null;
					}
					else
					{
						registryKey = (RegistryKey)obj;
						obj = registryKey.OpenSubKey(AppConfig.ProductName, true);
						if (obj == null)
						{
							obj = registryKey.CreateSubKey(AppConfig.ProductName);
						}
						if (obj == null)
						{
							result = null;
						}
						else
						{
							result = (RegistryKey)obj;
						}
					}
				}
			}
			finally
			{
				RegistryKey registryKey2 = registryKey;
				if (registryKey2 != null)
				{
					registryKey2.Close();
				}
			}
			return result;
		}
	}
}
