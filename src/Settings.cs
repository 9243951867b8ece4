/*
 * Stores the backup's log file path, source directory and destination directory as string values
 * under one subkey of the current user's registry hive. Init creates that subkey with defaults and
 * must run before any property is read or set, because each accessor reopens the subkey and uses
 * the handle without a null check. Every accessor overwrites the shared regKey field with its new
 * handle. ClearSettings removes the subkey, so a later Init writes the defaults again.
 */
using System;
using Microsoft.Win32;

namespace SmallBackup
{
    public static class Settings
    {
        private static RegistryKey regKey;

        private static string strRegSubKey = @"Software\GARRILIX\SmallBackup";
        /// <summary>
        /// The default log path is SmallBackup.log in the user's Personal folder, written only when
        /// Init creates the subkey.
        /// </summary>
        private static string strLogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + @"SmallBackup.log";
        private static string strRegValLogFile = "LogFile";
        private static string strRegValSourceDir = "SourcePath";
        private static string strRegValDestDir = "DestinationPath";

        public static void Init()
        {
            regKey = Registry.CurrentUser.OpenSubKey(strRegSubKey);
            if (regKey == null)
            {
                regKey = Registry.CurrentUser.CreateSubKey(strRegSubKey);
                // The subkey is reopened with write access so the three default values can be
                // stored.
                regKey = Registry.CurrentUser.OpenSubKey(strRegSubKey, true);
                regKey.SetValue(strRegValLogFile, strLogFilePath);
                regKey.SetValue(strRegValSourceDir, "");
                regKey.SetValue(strRegValDestDir, "");
            }
            // This runs on both branches and closes whichever handle regKey currently holds.
            regKey.Close();
        }

        public static void ClearSettings()
        {
            regKey = Registry.CurrentUser.OpenSubKey(strRegSubKey);
            if (regKey != null)
            {
                regKey.Close();
                Registry.CurrentUser.DeleteSubKey(strRegSubKey);
            }
        }

        public static string LogFilePath
        {
            get
            {
                regKey = Registry.CurrentUser.OpenSubKey(strRegSubKey);
                // GetValue returns null if the value name is absent, and the string cast passes
                // null through.
                return (string)regKey.GetValue(strRegValLogFile);
            }
        }

        public static string SourceDir
        {
            get
            {
                regKey = Registry.CurrentUser.OpenSubKey(strRegSubKey);
                return (string)regKey.GetValue(strRegValSourceDir);
            }
            set
            {
                // SetValue needs write access, so this opens the subkey writable, unlike the
                // read-only getter.
                regKey = Registry.CurrentUser.OpenSubKey(strRegSubKey, true);
                regKey.SetValue(strRegValSourceDir, value);
            }
        }

        public static string DestinationDir
        {
            get
            {
                regKey = Registry.CurrentUser.OpenSubKey(strRegSubKey);
                return (string)regKey.GetValue(strRegValDestDir);
            }
            set
            {
                regKey = Registry.CurrentUser.OpenSubKey(strRegSubKey, true);
                regKey.SetValue(strRegValDestDir, value);
            }
        }
    }
}
