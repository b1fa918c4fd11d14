using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [PluginFamily("Default")]
    public interface ITaskScheduler
    {
        /// <summary>
        /// Null when no task of that name is scheduled.
        /// </summary>
        ScheduledTaskInfo GetScheduledTaskInfo(string taskName);
    }
}
