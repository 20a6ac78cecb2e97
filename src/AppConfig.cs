using System.Configuration;
using System.Windows.Forms;

namespace Activation
{
	/// <summary>
	/// The program's settings: the licence server's address and the product's details from
	/// App.config, the registry's key names, and the machine's IDs.
	/// </summary>
	internal static class AppConfig
	{
		internal static string ServerAddress = ConfigurationManager.AppSettings["ServerAddress"];

		internal static string RequestHeaderValue = ConfigurationManager.AppSettings["RequestHeaderValue"];

		internal static string ProductCode = ConfigurationManager.AppSettings["ProductCode"];

		internal static string WebsiteUrl = ConfigurationManager.AppSettings["WebsiteUrl"];

		internal static string CompanyName = Application.CompanyName;

		internal static string ProductName = Application.ProductName;

		internal static bool IsActivated;

		internal static string ActivationKey = StringTable.GetString35();

		private static LicenseInfo license = new LicenseInfo(ProductCode);

		internal static string HddId = license.ActiveId();

		internal static string MacId = license.MacAddress();

		internal static string ProcId = license.CpuId();
	}
}
