using System.Collections.Generic;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    [Pluggable("Default")]
    public class ListOfUpdatesPagePresenter : UpdateServicePagePresenterBase, IListOfUpdatesPagePresenter
    {
        /// <summary>
        /// Updates that already carry their service contract warning, so a refill of the same
        /// check does not add it twice.
        /// </summary>
        private readonly HashSet<UpdateBase> warned = new HashSet<UpdateBase>();

        public ListOfUpdatesPagePresenter()
        {
            ListedUpdates = new List<UpdateBase>();
        }

        public IListOfUpdatesPageView View { get; set; }

        public bool ShowHidden { get; set; }

        public List<UpdateBase> ListedUpdates { get; private set; }

        /// <summary>Whether the page is shown; the window sets it as it shows or hides the page.</summary>
        public bool ListOfUpdatesVisible
        {
            get { return View != null && View.ListOfUpdatesVisible; }
            set
            {
                if (View != null)
                {
                    View.ListOfUpdatesVisible = value;
                }
            }
        }

        public override void Display()
        {
            RefreshListOfUpdates();
        }

        /// <summary>
        /// Lists the updates of the engine's last check. An urgent or critical update the user is
        /// entitled to starts checked; one that needs a service contract the user lacks is
        /// locked and carries the contract warning. The listed updates are marked displayed.
        /// </summary>
        public void RefreshListOfUpdates()
        {
            UpdateEngine.UpdateEngine engine = ObjectFactory.GetInstance<UpdateEngine.UpdateEngine>();
            List<UpdateBase> listed = UpdateFilter.Shown(engine.Updates, ShowHidden);

            View.StartUpdate();
            foreach (UpdateBase update in listed)
            {
                bool entitled = engine.IsEntitled(update);
                if (update.RequiresServiceContract && !entitled && warned.Add(update))
                {
                    if (engine.ServiceContractExpiration == null)
                    {
                        View.AddSspNotFoundWarningToUpdate(update);
                    }
                    else
                    {
                        View.AddSspExpiredWarningToUpdate(update, engine.ServiceContractExpiration.Value);
                    }
                }
                View.AddUpdate(update, entitled && UpdateFilter.IsCritical(update), entitled);
            }
            ListedUpdates = listed;

            if (listed.Count > 0)
            {
                View.EndUpdate();
            }
            else
            {
                View.DisplayNoUpdatesAvailable();
            }
            View.DisableIncludedUpdates();
            engine.MarkDisplayed(listed);
        }

        public void UpdateChecked(List<UpdateBase> updates)
        {
            View.EnforceRequiredUpdates(updates);
            View.DisableIncludedUpdates();
            UpdateTotalSizeOfSelectedUpdates();
        }

        /// <summary>
        /// Updates included in another checked update are neither counted nor sized.
        /// </summary>
        public void UpdateTotalSizeOfSelectedUpdates()
        {
            int count = 0;
            ulong size = 0;
            foreach (UpdateBase update in View.GetCheckedUpdates())
            {
                if (!update.AlreadyIncluded)
                {
                    count++;
                    size += update.GetSizeForDisplay();
                }
            }

            IUpdateServiceView window = ObjectFactory.GetInstance<IUpdateServicePresenter>().View;
            if (window != null)
            {
                window.SetStatusLabel(count, size);
            }
        }
    }
}
