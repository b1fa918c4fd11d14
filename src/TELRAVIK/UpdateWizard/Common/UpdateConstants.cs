using System;
using System.IO;
using Microsoft.Win32;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Where the program lives and the machine-wide state that administrators set in the registry
    /// (LocalMachine, RegistryKey).
    /// </summary>
    public static class UpdateConstants
    {
        public const string RegistryKey = @"SOFTWARE\TELRAVIK\UpdateService";
        private const string SiteAdminModeValue = "SiteAdminMode";
        private const string DisabledValue = "Disabled";
        private const string CacheDownloadsValue = "CacheDownloads";

        /// <summary>
        /// The folder of UpdateService.exe; CodeBase keeps the original folder when the assembly is
        /// shadow copied.
        /// </summary>
        public static string UpdateServicePath
        {
            get { return Path.GetDirectoryName(new Uri(typeof(UpdateConstants).Assembly.CodeBase).LocalPath); }
        }

        public static string UpdateServiceExe
        {
            get { return Path.Combine(UpdateServicePath, "UpdateService.exe"); }
        }

        /// <summary>
        /// The mode the site administrator set, as a number or a name; None when unset or unknown.
        /// </summary>
        public static SiteAdminModes SiteAdminDisable
        {
            get
            {
                object value = ReadMachineValue(SiteAdminModeValue);
                SiteAdminModes mode;
                if (value is int && Enum.IsDefined(typeof(SiteAdminModes), (int)value))
                {
                    return (SiteAdminModes)(int)value;
                }
                if (value is string && Enum.TryParse((string)value, true, out mode) && Enum.IsDefined(typeof(SiteAdminModes), mode))
                {
                    return mode;
                }
                return SiteAdminModes.None;
            }
        }

        /// <summary>
        /// The machine-wide "service disabled" flag that -changeGlobalState toggles.
        /// </summary>
        public static bool LocalAdminDisable
        {
            get { return ReadMachineFlag(DisabledValue, false); }
            set { WriteMachineFlag(DisabledValue, value); }
        }

        /// <summary>
        /// Whether downloaded packages are kept in CacheDirectory after installing.
        /// </summary>
        public static bool CacheDownloads
        {
            get { return ReadMachineFlag(CacheDownloadsValue, true); }
            set { WriteMachineFlag(CacheDownloadsValue, value); }
        }

        public static string CacheDirectory
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                    Path.Combine("TELRAVIK", Path.Combine("UpdateService", "Cache")));
            }
        }

        private static object ReadMachineValue(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryKey))
            {
                return key == null ? null : key.GetValue(name);
            }
        }

        private static bool ReadMachineFlag(string name, bool defaultValue)
        {
            object value = ReadMachineValue(name);
            bool flag;
            if (value is int)
            {
                return (int)value != 0;
            }
            if (value is string && bool.TryParse((string)value, out flag))
            {
                return flag;
            }
            if (value is string)
            {
                return (string)value != "0";
            }
            return defaultValue;
        }

        /// <summary>
        /// Throws UnauthorizedAccessException, SecurityException or IOException when the machine
        /// key cannot be written.
        /// </summary>
        private static void WriteMachineFlag(string name, bool flag)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegistryKey))
            {
                key.SetValue(name, flag ? 1 : 0, RegistryValueKind.DWord);
            }
        }
    }
}
