using System;
using System.Collections.Generic;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// The page that lists the updates with their check boxes and descriptions.
    /// </summary>
    [PluginFamily("Default")]
    public interface IListOfUpdatesPageView
    {
        bool ListOfUpdatesVisible { get; set; }
        /// <summary>Clears the list before a refill.</summary>
        void StartUpdate();
        void AddUpdate(UpdateBase update, bool updateChecked, bool userEntitledToUpdate);
        /// <summary>Shows the refilled list.</summary>
        void EndUpdate();
        void DisplayNoUpdatesAvailable();
        void AddSspExpiredWarningToUpdate(UpdateBase update, DateTime sspExpiration);
        void AddSspNotFoundWarningToUpdate(UpdateBase update);
        IEnumerable<UpdateBase> GetCheckedUpdates();
        /// <summary>Applies the required, disallowed and dependent rules of these just toggled updates.</summary>
        void EnforceRequiredUpdates(List<UpdateBase> updates);
        void DisableIncludedUpdates();
        /// <summary>True when the user goes on with the install.</summary>
        bool DisplayNewNotificationsMessage(bool critical);
        /// <summary>True when the user goes on with the install.</summary>
        bool DisplayElevationMessage();
        void SaveUpdateList(IEnumerable<UpdateBase> updates);
    }
}
