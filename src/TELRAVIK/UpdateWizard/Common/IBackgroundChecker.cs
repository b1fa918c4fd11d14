using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [PluginFamily("Default")]
    public interface IBackgroundChecker
    {
        /// <summary>
        /// Creates or replaces the scheduled background check (daily for EveryDay, else weekly on
        /// that day, at that hour), or deletes it when enable is false.
        /// </summary>
        void ScheduleBackgroundChecking(bool enable, OptionsScheduleDays day, int hour);
    }
}
