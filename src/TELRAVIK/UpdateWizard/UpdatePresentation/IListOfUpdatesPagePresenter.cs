using System.Collections.Generic;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Fills the update list from the engine's last check. One instance for the run: the page
    /// fetches it again on every check and expects the one whose View it set.
    /// </summary>
    [PluginFamily("Default", IsSingleton = true)]
    public interface IListOfUpdatesPagePresenter
    {
        IListOfUpdatesPageView View { get; set; }
        /// <summary>Whether the next refill lists hidden updates too.</summary>
        bool ShowHidden { get; set; }
        bool ListOfUpdatesVisible { get; set; }
        /// <summary>The updates of the last refill.</summary>
        List<UpdateBase> ListedUpdates { get; }

        void RefreshListOfUpdates();
        /// <summary>The user toggled these updates.</summary>
        void UpdateChecked(List<UpdateBase> updates);
        /// <summary>Gives the main window the count and size of the checked updates.</summary>
        void UpdateTotalSizeOfSelectedUpdates();
    }
}
