/*
 * xUnit tests that check Settings against a real subkey of the current user's registry. The
 * constructor runs before each test, so every test starts with no stored values.
 */
using System;
using Microsoft.Win32;
using Xunit;

namespace SmallBackup
{
    public class SettingsTests
    {
        private const string SubKey = @"Software\GARRILIX\SmallBackup";

        public SettingsTests()
        {
            // All tests share one registry key, so clearing it here keeps one test's values from
            // leaking into the next.
            Settings.ClearSettings();
        }

        [Fact]
        public void InitWritesDefaultsOnFirstUse()
        {
            Settings.Init();
            // The expected default log path is the user's Personal folder plus SmallBackup.log,
            // joined with a backslash.
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\SmallBackup.log", Settings.LogFilePath);
            Assert.Equal("", Settings.SourceDir);
            Assert.Equal("", Settings.DestinationDir);
        }

        [Fact]
        public void InitKeepsStoredValues()
        {
            Settings.Init();
            Settings.SourceDir = "/data";
            // This second Init must not overwrite the value set after the first call.
            Settings.Init();
            Assert.Equal("/data", Settings.SourceDir);
        }

        [Fact]
        public void FoldersAreStoredAndReadBack()
        {
            Settings.Init();
            Settings.SourceDir = "/data";
            Settings.DestinationDir = "/backup";
            Assert.Equal("/data", Settings.SourceDir);
            Assert.Equal("/backup", Settings.DestinationDir);
            // The setters must write through to the registry, under the value names SourcePath and
            // DestinationPath.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(SubKey);
            Assert.Equal("/data", key.GetValue("SourcePath"));
            Assert.Equal("/backup", key.GetValue("DestinationPath"));
        }

        [Fact]
        public void LogFilePathReadsStoredPath()
        {
            // The value is written with no Init call, so LogFilePath must read the registry
            // itself.
            Registry.CurrentUser.CreateSubKey(SubKey).SetValue("LogFile", "/var/log/backup.log");
            Assert.Equal("/var/log/backup.log", Settings.LogFilePath);
        }

        [Fact]
        public void ClearSettingsRemovesKeyAndIgnoresMissingKey()
        {
            Settings.Init();
            Settings.ClearSettings();
            Assert.Null(Registry.CurrentUser.OpenSubKey(SubKey));
            // This second call runs on a key that no longer exists, and it must not throw.
            Settings.ClearSettings();
        }
    }
}
