/*
 * Fills strings the caller passes by ref with the machine's IDs. The processor ID, BIOS serial and
 * disk serial come from WMI through ReadWmi, which writes a value only when QueryWmi found a
 * non-blank one. The MAC address comes from the network adapters. Every exception is swallowed, so
 * each argument must already hold its fallback before the call.
 */
using System;
using System.Management;
using System.Net.NetworkInformation;

namespace Activation
{
	/// <summary>
	/// Reads the machine's IDs. Each method leaves its argument as it was where the source gives
	/// nothing or fails, as WMI does under Mono.
	/// </summary>
	internal class HardwareInfo
	{
		internal void ReadCpuAndBiosIds(ref string cpuId, ref string biosSerial)
		{
			ReadWmi("Win32_Processor", "ProcessorId", ref cpuId);
			ReadWmi("Win32_BIOS", "SerialNumber", ref biosSerial);
		}

		internal void ReadDiskSerial(ref string diskSerial)
		{
			ReadWmi("Win32_DiskDrive", "SerialNumber", ref diskSerial);
		}

		internal void ReadMacAddress(ref string macAddress)
		{
			try
			{
				foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
				{
					// Only the first adapter that is up and not loopback counts: its address is
					// taken if it is non-empty, and the loop ends there either way.
					if (adapter.OperationalStatus == OperationalStatus.Up && adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
					{
						string address = adapter.GetPhysicalAddress().ToString();
						if (address.Length > 0)
						{
							macAddress = address;
						}
						return;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private static void ReadWmi(string wmiClass, string property, ref string value)
		{
			try
			{
				string found = QueryWmi(wmiClass, property);
				if (found != null)
				{
					value = found;
				}
			}
			catch (Exception)
			{
			}
		}

		private static string QueryWmi(string wmiClass, string property)
		{
			using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + wmiClass))
			{
				foreach (ManagementBaseObject item in searcher.Get())
				{
					// Convert.ToString turns a null property into an empty string, so such
					// instances are skipped.
					string found = Convert.ToString(item[property]).Trim();
					if (found.Length > 0)
					{
						return found;
					}
				}
			}
			return null;
		}
	}
}
