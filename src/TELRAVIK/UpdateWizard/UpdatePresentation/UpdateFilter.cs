using System;
using System.Collections.Generic;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Which of the checked-for updates the user is shown, for the list and the background toast.
    /// </summary>
    internal static class UpdateFilter
    {
        /// <summary>
        /// Hidden updates only when asked; only urgent and critical ones when the user's options
        /// or the site administrator ask for critical updates only. A null list gives none.
        /// </summary>
        public static List<UpdateBase> Shown(IEnumerable<UpdateBase> updates, bool showHidden)
        {
            List<UpdateBase> shown = new List<UpdateBase>();
            if (updates == null)
            {
                return shown;
            }

            bool criticalOnly =
                ObjectFactory.GetInstance<IUpdateOptions>().UpdateSelection == OptionsUpdateSelection.Critical ||
                UpdateConstants.SiteAdminDisable == SiteAdminModes.CriticalOnly;
            foreach (UpdateBase update in updates)
            {
                if ((showHidden || !update.Hidden) && (!criticalOnly || IsCritical(update)))
                {
                    shown.Add(update);
                }
            }
            return shown;
        }

        public static bool IsCritical(UpdateBase update)
        {
            return string.Equals(update.Severity, "Urgent", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(update.Severity, "Critical", StringComparison.OrdinalIgnoreCase);
        }
    }
}
