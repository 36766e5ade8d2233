/*
 * Checks RegKey against the live registry: getAppPath, the .arb association check and delete for
 * channel types 7 and 1, and saving and reading back a list of recent files. Every test makes keys
 * only through the constants and ArbHive, the same paths RemoveTestKeys clears from both the
 * constructor and Dispose.
 */
using System;
using Microsoft.Win32;
using Xunit;

namespace AuReco
{
    // One class, so xunit runs these tests one after another: they share registry keys.
    public class RegKeyTests : IDisposable
    {
        const String InstallKey = "SOFTWARE\\Pelvitia\\OPRLTRAILCL\\1.0";
        const String RecentKey = "Software\\RegKeyTests\\Recent";

        // The hive that RegKey uses for the .arb association of a channel type.
        static RegistryKey ArbHive(int channelType)
        {
            // CreateSubKey opens the per-user Classes key and creates it if it is absent; any
            // channel type other than 7 maps to ClassesRoot.
            return channelType == 7 ? Registry.CurrentUser.CreateSubKey("Software\\Classes") : Registry.ClassesRoot;
        }

        // Each test starts and ends without the keys that any of them makes.
        public RegKeyTests()
        {
            RemoveTestKeys();
        }

        public void Dispose()
        {
            RemoveTestKeys();
        }

        static void RemoveTestKeys()
        {
            // Passing false lets cleanup go on when a key is already missing instead of throwing.
            Registry.LocalMachine.DeleteSubKeyTree(InstallKey, false);
            Registry.CurrentUser.DeleteSubKeyTree("Software\\RegKeyTests", false);
            // Both channel types are cleared, so the hives used by the two theory cases are
            // covered.
            foreach (int channelType in new[] { 7, 1 })
            {
                ArbHive(channelType).DeleteSubKeyTree(".arb", false);
                ArbHive(channelType).DeleteSubKeyTree("arbfile", false);
            }
        }

        [Fact]
        public void GetAppPathReadsDllPathOrGivesEmpty()
        {
            // A missing install key and a key without DLLPath both give an empty string, not null.
            Assert.Equal("", RegKey.getAppPath());

            RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallKey);
            Assert.Equal("", RegKey.getAppPath());

            key.SetValue("DLLPath", "/opt/app/component.dll");
            key.Close();
            Assert.Equal("/opt/app/component.dll", RegKey.getAppPath());
        }

        [Theory]
        [InlineData(7)]
        [InlineData(1)]
        public void CheckRegKeyArbNeedsBothKeysInTheChannelsHive(int channelType)
        {
            // With only .arb present the check still fails.
            ArbHive(channelType).CreateSubKey(".arb").Close();
            Assert.False(RegKey.checkRegKeyArb(channelType));

            ArbHive(channelType).CreateSubKey("arbfile").Close();
            Assert.True(RegKey.checkRegKeyArb(channelType));
        }

        [Theory]
        [InlineData(7)]
        [InlineData(1)]
        public void DeleteRegKeyArbRemovesBothKeysOrFailsWithoutArb(int channelType)
        {
            ArbHive(channelType).CreateSubKey(".arb").Close();
            ArbHive(channelType).CreateSubKey("arbfile").Close();

            Assert.True(RegKey.deleteRegKeyArb(channelType));
            Assert.Null(ArbHive(channelType).OpenSubKey(".arb"));
            Assert.Null(ArbHive(channelType).OpenSubKey("arbfile"));

            // Deleting again with nothing there returns false rather than throwing.
            Assert.False(RegKey.deleteRegKeyArb(channelType));
        }

        [Fact]
        public void RecentFilesAreSavedAndReadBack()
        {
            // Null and empty entries both read back as empty strings.
            String[] files = { "a1", null, "a3", "", "a5", "a6", "a7", "a8", "a9", "a10" };

            Assert.True(RegKey.createRegKeyRecentFile(RecentKey, files));

            Assert.Equal(new[] { "a1", "", "a3", "", "a5", "a6", "a7", "a8", "a9", "a10" },
                RegKey.getRegKeyRecentFile(RecentKey));
        }

        [Fact]
        public void RecentFilesNeedTenEntriesAndAnEarlierSave()
        {
            Assert.Null(RegKey.getRegKeyRecentFile(RecentKey));

            // Nine entries are refused and nothing is written, so the read still gives null.
            Assert.False(RegKey.createRegKeyRecentFile(RecentKey, new String[9]));
            Assert.Null(RegKey.getRegKeyRecentFile(RecentKey));
        }
    }
}
