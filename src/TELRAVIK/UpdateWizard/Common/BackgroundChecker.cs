using System;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Keeps the scheduled task that runs "UpdateService.exe -background".
    /// </summary>
    [Pluggable("Default")]
    public class BackgroundChecker : IBackgroundChecker
    {
        /// <summary>
        /// Throws InvalidOperationException when schtasks refuses to create the task.
        /// </summary>
        public void ScheduleBackgroundChecking(bool enable, OptionsScheduleDays day, int hour)
        {
            string output;
            if (!enable)
            {
                // A task that does not exist is already what was asked for.
                TaskScheduler.RunSchtasks(string.Format("/Delete /F /TN \"{0}\"", UpdateOptions.TaskName), out output);
                return;
            }

            string schedule = day == OptionsScheduleDays.EveryDay
                ? "/SC DAILY"
                : "/SC WEEKLY /D " + TaskScheduler.DayName(day);
            string arguments = string.Format("/Create /F /TN \"{0}\" /TR \"\\\"{1}\\\" -background\" {2} /ST {3:00}:00",
                                             UpdateOptions.TaskName, UpdateConstants.UpdateServiceExe, schedule, hour);
            if (TaskScheduler.RunSchtasks(arguments, out output) != 0)
            {
                throw new InvalidOperationException("The background check could not be scheduled: " + output.Trim());
            }
        }
    }
}
