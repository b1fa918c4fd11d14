/*
 * Wraps an UpdateBase as one row of the updates grid, holding its formatted title, formatted size,
 * group names and check state. The constructor copies severity and software type from the update
 * and derives the display strings from it. The Severity and SoftwareType properties turn those
 * copies into group captions. Check state is tied to entitlement: a row the user is not entitled
 * to is locked and cannot be checked.
 */
namespace TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl
{
    using TELRAVIK.UpdateWizard.Common;
    using TELRAVIK.UpdateWizard.UpdateView;
    using System;
    using System.Drawing;

    public class DisplayUpdate
    {
        private bool sspLocked;
        private string severity;
        private UpdateSoftwareType softwareType;
        private string title;
        private bool updateChecked;

        public DisplayUpdate(UpdateBase update, bool updateChecked, bool userEntitledToUpdate)
        {
            // UpdateBase must be assigned before DisplayTitle, because the DisplayTitle setter
            // reads UpdateBase.Severity and UpdateBase.Displayed.
            this.UpdateBase = update;
            this.DisplayTitle = update.GetDisplayName();
            this.DisplaySize = StringUtils.BytesToFormattedString(update.GetSizeForDisplay());
            this.severity = update.Severity;
            this.softwareType = update.SoftwareType;
            // This is set before Checked so that, for example, updateChecked true with
            // userEntitledToUpdate false still leaves the row unchecked.
            this.sspLocked = !userEntitledToUpdate;
            this.Checked = updateChecked;
            this.DisabledDueToInclusion = false;
        }

        public Bitmap SeverityIcon { get; set; }

        public string DisplayTitle
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
                // Wraps the title in an RTF document. An urgent update gets a bold "(Urgent)"
                // prefix in the second colour-table entry (red), then switches back to black.
                // Otherwise, an update not yet displayed gets a bold "(NEW)" prefix. The getter
                // returns the wrapped form, not the plain name.
                if (UpdateBase.Severity.Equals("Urgent"))
                {
                    title = @"{\rtf1\ansi\f0\pard{\colortbl;\red0\green0\blue0;\red255\green0\blue0;}\cf2{\b (Urgent)} \cf1" + title + @"\par}";
                }
                else if (!UpdateBase.Displayed)
                {
                    title = @"{\rtf1\ansi\f0\pard{\b (NEW)} " + title + @"\par}";
                }
            }
        }

        public string DisplaySize { get; set; }

        public bool DisabledDueToInclusion { get; set; }

        public bool Checked
        {
            get
            {
                return this.updateChecked;
            }
            set
            {
                // Locked rows always store false. Changing SspLocked later does not re-evaluate
                // the stored value until Checked is set again.
                this.updateChecked = !this.sspLocked && value;
            }
        }

        public bool SspLocked
        {
            get
            {
                return this.sspLocked;
            }
            set
            {
                this.sspLocked = value;
            }
        }

        public string Severity
        {
            get
            {
                switch (this.severity)
                {
                    case "Upgrade":
                    case "ServicePack":
                        return "Upgrades and Service Packs";

                    case "Urgent":
                        return "Urgent Updates";

                    case "Critical":
                        return "Critical Updates";
                }
                // Severities other than Urgent and Critical, including unknown ones, fall into the
                // upgrades group.
                return "Upgrades and Service Packs";
            }
        }

        public string SoftwareType
        {
            get
            {
                switch (this.softwareType)
                {
                    case UpdateSoftwareType.Application:
                    case UpdateSoftwareType.ApplicationInstaller:
                    case UpdateSoftwareType.InstallerUpdate:
                        return "Application Software";

                    case UpdateSoftwareType.FPGA:
                        return "Drivers";

                    case UpdateSoftwareType.Firmware:
                        return "Firmware";

                    case UpdateSoftwareType.Module:
                        return "Modules";

                    case UpdateSoftwareType.ReferenceSoftware:
                        return "Reference Software";

                    case UpdateSoftwareType.Runtime:
                        return "RunTime Software";

                    case UpdateSoftwareType.Toolkit:
                        return "Toolkits";
                    case UpdateSoftwareType.Utility:
                        return "Utility Software";
                    case UpdateSoftwareType.None:
                        return "Other Software";
                }
                return "Other Software";
            }
        }

        public UpdateBase UpdateBase { get; set; }
    }
}
