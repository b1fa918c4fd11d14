using System;
using Microsoft.Win32;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// The user's preferences, kept under CurrentUser\UpdateConstants.RegistryKey.
    /// </summary>
    [Pluggable("Default")]
    public class UpdateOptions : IUpdateOptions
    {
        /// <summary>
        /// The name of the scheduled task that runs the background check.
        /// </summary>
        public const string TaskName = "TELRAVIK Update Service";

        public string ScheduledTaskName
        {
            get { return TaskName; }
        }

        public OptionsScheduleDays ScheduleDay
        {
            get
            {
                int day = ReadInt("ScheduleDay", (int)OptionsScheduleDays.EveryDay);
                // A stored number that names no day falls back to EveryDay.
                return Enum.IsDefined(typeof(OptionsScheduleDays), day) ? (OptionsScheduleDays)day : OptionsScheduleDays.EveryDay;
            }
            set { WriteInt("ScheduleDay", (int)value); }
        }

        public int ScheduleHour
        {
            get
            {
                int hour = ReadInt("ScheduleHour", 12);
                // An hour outside 0 to 23 reads back as 12.
                return hour >= 0 && hour < 24 ? hour : 12;
            }
            set
            {
                if (value < 0 || value > 23)
                {
                    throw new ArgumentOutOfRangeException("value", value, "The hour must be from 0 to 23.");
                }
                WriteInt("ScheduleHour", value);
            }
        }

        public OptionsUpdateSelection UpdateSelection
        {
            // Only the stored value of Critical selects Critical; anything else, including a
            // missing value, means All.
            get { return ReadInt("UpdateSelection", 0) == (int)OptionsUpdateSelection.Critical ? OptionsUpdateSelection.Critical : OptionsUpdateSelection.All; }
            set { WriteInt("UpdateSelection", (int)value); }
        }

        /// <summary>
        /// Whether the user wants periodic checking; on until the user turns it off.
        /// </summary>
        public bool ScheduledChecking
        {
            // Any non-zero value counts as on.
            get { return ReadInt("ScheduledChecking", 1) != 0; }
            set { WriteInt("ScheduledChecking", value ? 1 : 0); }
        }

        private static int ReadInt(string name, int defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(UpdateConstants.RegistryKey))
            {
                object value = key == null ? null : key.GetValue(name);
                int number;
                // DWORD values come back as int and string values are parsed; a missing key, a
                // missing value or anything else gives the default.
                if (value is int)
                {
                    return (int)value;
                }
                return value is string && int.TryParse((string)value, out number) ? number : defaultValue;
            }
        }

        private static void WriteInt(string name, int value)
        {
            // CreateSubKey opens the key, or creates it when it is missing.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UpdateConstants.RegistryKey))
            {
                key.SetValue(name, value, RegistryValueKind.DWord);
            }
        }
    }
}
