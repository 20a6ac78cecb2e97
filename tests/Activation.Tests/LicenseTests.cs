/*
 * Checks the licence helpers: TextEncoder's round trip and its handling of null input, Fnv1aHash
 * against known 32-bit FNV-1a values, the order in which LicenseInfo.ActiveId picks a machine ID,
 * and RegistryHelper.OpenRegistryKey against the HKCU registry tree, which is cleared before and
 * after.
 */
using Microsoft.Win32;
using Xunit;
using static Activation.Tests.TestSupport;

namespace Activation.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void TextEncoderDecodesWhatItEncodes()
        {
            TextEncoder encoder = new TextEncoder();
            string encoded = encoder.Encode("  Key-42 ");
            Assert.NotEqual("Key-42", encoded);
            // Surrounding spaces do not survive the round trip: the decoded text is the trimmed
            // key.
            Assert.Equal("Key-42", encoder.Decode(encoded));
            Assert.Equal(StringTable.GetString35(), encoder.Encode(null));
            Assert.Equal(StringTable.GetString35(), encoder.Decode(null));
        }

        [Fact]
        public void Fnv1aHashGivesTheStandardValues()
        {
            Assert.Equal(0xbf9cf968u, Fnv1aHash.ComputeHash("foobar"));
            // Null input yields 2166136261, the FNV-1a offset basis, as if no bytes were hashed.
            Assert.Equal(2166136261u, Fnv1aHash.ComputeHash(null));
        }

        [Fact]
        public void ActiveIdTakesTheFirstKnownMachineId()
        {
            Assert.Equal(StringTable.GetString1076(), new LicenseInfo("ABCDE").ActiveId());
            LicenseInfo info = new LicenseInfo(AppConfig.ProductCode);
            // With all three fields set, the disk serial wins. A field equal to GetString35 counts
            // as absent, so the CPU ID and then the MAC follow.
            Set(info, "diskSerial", "DISK");
            Set(info, "cpuId", "CPU");
            Set(info, "macAddress", "MAC");
            Assert.Equal("DISK", info.ActiveId());
            Set(info, "diskSerial", StringTable.GetString35());
            Assert.Equal("CPU", info.ActiveId());
            Set(info, "cpuId", StringTable.GetString35());
            Assert.Equal("MAC", info.ActiveId());
        }

        [Fact]
        public void OpenRegistryKeyNeedsTheRootKeyAndMakesTheProductKey()
        {
            ClearRegistry();
            try
            {
                Assert.Null(RegistryHelper.OpenRegistryKey());
                Registry.CurrentUser.CreateSubKey(StringTable.GetString1081()).Close();
                string product = "HKEY_CURRENT_USER\\" + StringTable.GetString1081() + "\\" + AppConfig.CompanyName + "\\" + AppConfig.ProductName;
                // The first call creates the company and product subkeys; the second opens the
                // same key, whose name is compared without case, as registry names are.
                for (int call = 0; call < 2; call++)
                {
                    using (RegistryKey key = RegistryHelper.OpenRegistryKey())
                    {
                        Assert.Equal(product, key.Name, ignoreCase: true);
                    }
                }
            }
            finally
            {
                ClearRegistry();
            }
        }
    }
}
