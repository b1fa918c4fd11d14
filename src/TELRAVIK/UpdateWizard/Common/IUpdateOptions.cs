/*
 * Holds the scheduled check's on/off flag, day and hour, and which updates are selected.
 */
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [PluginFamily("Default")]
    public interface IUpdateOptions
    {
        string ScheduledTaskName { get; }
        OptionsScheduleDays ScheduleDay { get; set; }
        int ScheduleHour { get; set; }
        OptionsUpdateSelection UpdateSelection { get; set; }
        bool ScheduledChecking { get; set; }
    }
}
