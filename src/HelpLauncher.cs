/*
 * Opens a help file stored in a Documentation folder under the update service path, either at a
 * given topic or at its default page. Both overloads check that the file exists on each call, and
 * if it does not they show a not-found message box owned by the caller's control. The help window
 * is parented to one hidden form kept in a static field and shared by every instance.
 */
using System.IO;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using StructureMap;
 
namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// StructureMap registers this class under the name "Default", which is the default instance
    /// the IHelpLauncher family declares.
    /// </summary>
    [Pluggable("Default")]
    public class HelpLauncher: IHelpLauncher
    {
        private const string helpFileDirectory = @"Documentation";
        private readonly string helpFileLocation;
        private static Form helpForm;
 
        public HelpLauncher()
        {
            // The path is built once per instance, and only its existence is checked again on each
            // call.
            helpFileLocation = Path.Combine(
                                    Path.Combine(
                                        UpdateConstants.UpdateServicePath,
                                        helpFileDirectory),
                                    Resources.HelpFileName);
        }
 
        public void LaunchHelp(Control control, string topic)
        {
            if (File.Exists(helpFileLocation))
                Help.ShowHelp(GetHelpForm(), helpFileLocation, topic);
            else
                 ShowHelpErrorMessage(control);
        }
 
        public void LaunchHelp(Control control)
        {
            if (File.Exists(helpFileLocation))
                Help.ShowHelp(GetHelpForm(), helpFileLocation);
            else
                 ShowHelpErrorMessage(control);
        }
 
        private static void ShowHelpErrorMessage(Control control)
        {
            MessageBox.Show(control,
                            Resources.HelpDocumentNotFoundBody,
                            Resources.HelpDocumentNotFoundTitle,
                            MessageBoxButtons.OK);
        }
 
        /// <summary>
        /// The first call builds a hidden form whose handle is created, and later calls reuse it, so
        /// the help window is parented to it instead of the caller's control.
        /// </summary>
        private static Form GetHelpForm()
        {
            if (helpForm == null)
            {
                helpForm = new Form();
                helpForm.CreateControl();
            }
            return helpForm;
        }
}
}
