// StringTable: stand-in for the program's table of hidden strings, which is not part of this code.
// Each method returns a placeholder, its own name; nothing is decoded. Only GetString1065,
// GetString1066 and GetString68 differ, as the formats built from them fix their values: the
// scheme and separator of the licence server's address, and the decimal separator.
internal static class StringTable
{
	internal static string GetLiteral776() { return "GetLiteral776"; }
	internal static string GetString1() { return "GetString1"; }
	internal static string GetString5() { return "GetString5"; }
	internal static string GetString10() { return "GetString10"; }
	/// <summary>
	/// AppConfig.ActivationKey starts with this value. The tests expect TextEncoder to return it
	/// for null input, and LicenseInfo.ActiveId to pass over any ID equal to it.
	/// </summary>
	internal static string GetString35() { return "GetString35"; }
	internal static string GetString38() { return "GetString38"; }
	internal static string GetString39() { return "GetString39"; }
	internal static string GetString40() { return "GetString40"; }
	internal static string GetString41() { return "GetString41"; }
	internal static string GetString42() { return "GetString42"; }
	internal static string GetString43() { return "GetString43"; }
	internal static string GetString44() { return "GetString44"; }
	internal static string GetString45() { return "GetString45"; }
	internal static string GetString46() { return "GetString46"; }
	internal static string GetString47() { return "GetString47"; }
	internal static string GetString48() { return "GetString48"; }
	internal static string GetString49() { return "GetString49"; }
	internal static string GetString50() { return "GetString50"; }
	internal static string GetString51() { return "GetString51"; }
	internal static string GetString52() { return "GetString52"; }
	internal static string GetString53() { return "GetString53"; }
	internal static string GetString54() { return "GetString54"; }
	internal static string GetString55() { return "GetString55"; }
	internal static string GetString56() { return "GetString56"; }
	internal static string GetString57() { return "GetString57"; }
	internal static string GetString58() { return "GetString58"; }
	internal static string GetString59() { return "GetString59"; }
	internal static string GetString60() { return "GetString60"; }
	/// <summary>
	/// Text of the main window's activation button.
	/// </summary>
	internal static string GetString61() { return "GetString61"; }
	/// <summary>
	/// Name of the registration subkey under the product's registry key, as
	/// TestSupport.RegistrationPath builds it.
	/// </summary>
	internal static string GetString62() { return "GetString62"; }
	/// <summary>
	/// Name of the registry value that holds the saved email; GetString66 names the value for the
	/// user's name.
	/// </summary>
	internal static string GetString63() { return "GetString63"; }
	internal static string GetString64() { return "GetString64"; }
	/// <summary>
	/// Prefix the activation form puts before AppConfig.HddId in its machine ID box once a
	/// registration is saved, as ActivationTests expects.
	/// </summary>
	internal static string GetString65() { return "GetString65"; }
	internal static string GetString66() { return "GetString66"; }
	/// <summary>
	/// Path of the key validation request, which the server receives as "/" followed by this value.
	/// </summary>
	internal static string GetString67() { return "GetString67"; }
	internal static string GetString68() { return "."; }
	internal static string GetString98() { return "GetString98"; }
	internal static string GetString99() { return "GetString99"; }
	internal static string GetString100() { return "GetString100"; }
	internal static string GetString101() { return "GetString101"; }
	internal static string GetString104() { return "GetString104"; }
	internal static string GetString950() { return "GetString950"; }
	/// <summary>
	/// ActivationTests puts this before AppConfig.ServerAddress and GetString1066 after it to build
	/// the listener prefix, so ServerAddress must hold host and port with no scheme or trailing
	/// slash.
	/// </summary>
	internal static string GetString1065() { return "http://"; }
	internal static string GetString1066() { return "/"; }
	/// <summary>
	/// Name of a header the validation request must carry, with the value GetString1068.
	/// </summary>
	internal static string GetString1067() { return "GetString1067"; }
	internal static string GetString1068() { return "GetString1068"; }
	/// <summary>
	/// Name of the header that carries AppConfig.RequestHeaderValue.
	/// </summary>
	internal static string GetString1069() { return "GetString1069"; }
	internal static string GetString1070() { return "GetString1070"; }
	/// <summary>
	/// PostJson's error text starts with this value followed by GetString1072 in quotes, and ends
	/// with a quote and GetString1075.
	/// </summary>
	internal static string GetString1071() { return "GetString1071"; }
	internal static string GetString1072() { return "GetString1072"; }
	internal static string GetString1073() { return "GetString1073"; }
	internal static string GetString1074() { return "GetString1074"; }
	internal static string GetString1075() { return "GetString1075"; }
	/// <summary>
	/// LicenseTests expects ActiveId to return this value for a LicenseInfo built with product code
	/// ABCDE.
	/// </summary>
	internal static string GetString1076() { return "GetString1076"; }
	/// <summary>
	/// Root subkey under HKEY_CURRENT_USER for the program's registry data. ClearRegistry deletes
	/// it, and OpenRegistryKey returns null while it is missing.
	/// </summary>
	internal static string GetString1081() { return "GetString1081"; }
}
