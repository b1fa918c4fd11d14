using System;

namespace TELRAVIK.UpdateWizard.Common
{
    public class ScheduledTaskInfo
    {
        public ScheduledExecutionFrequency Frequency { get; set; }
        /// <summary>
        /// The next run; its weekday and hour are the schedule's.
        /// </summary>
        public DateTime ExecutionDate { get; set; }
    }
}
