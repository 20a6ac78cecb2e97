/*
 * Collects machine identifiers once, at construction, and picks one as the activation id. Each
 * hardware field is first seeded with the same table string, and HardwareInfo may then overwrite
 * it through ref. ActiveId treats a field that still equals that seed as unread.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;

namespace Activation
{
	internal class LicenseInfo
	{
		public LicenseInfo(string licenseCode)
		{
			this.biosSerial = StringTable.GetString35();
			this.cpuId = StringTable.GetString35();
			this.diskSerial = StringTable.GetString35();
			this.macAddress = StringTable.GetString35();
			this.defaultId = StringTable.GetString1076();
			this.licenseCode = licenseCode;
			HardwareInfo hardware = new HardwareInfo();
			hardware.ReadCpuAndBiosIds(ref this.cpuId, ref this.biosSerial);
			hardware.ReadDiskSerial(ref this.diskSerial);
			hardware.ReadMacAddress(ref this.macAddress);
		}

		internal string ActiveId()
		{
			string result;
			// Codes under six characters get defaultId and no hardware id.
			if (this.licenseCode.Length < 6)
			{
				result = this.defaultId;
			}
			else
			{
				// Preference is disk serial, then CPU id, then MAC address. The BIOS serial is
				// never chosen, and if all three equal the seed, the seed itself is returned.
				string text = StringTable.GetString35();
				if (Operators.CompareString(this.diskSerial, StringTable.GetString35(), false) != 0)
				{
					text = this.diskSerial;
				}
				else if (Operators.CompareString(this.cpuId, StringTable.GetString35(), false) != 0)
				{
					text = this.cpuId;
				}
				else if (Operators.CompareString(this.macAddress, StringTable.GetString35(), false) != 0)
				{
					text = this.macAddress;
				}
				result = text;
			}
			return result;
		}

		internal string BiosSerial()
		{
			return this.biosSerial;
		}

		internal string CpuId()
		{
			return this.cpuId;
		}

		internal string DiskSerial()
		{
			return this.diskSerial;
		}

		internal string MacAddress()
		{
			return this.macAddress;
		}

		private string biosSerial;

		private string cpuId;

		private string diskSerial;

		private string macAddress;

		private string licenseCode;

		private string defaultId;
	}
}
