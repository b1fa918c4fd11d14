using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
 
namespace TELRAVIK.UpdateWizard.UpdateView
{
    public class Localizer
    {
        /// <summary>
        /// The manager used to load string resources at runtime.
        /// </summary>
        private static ResourceManager manager =
            new ResourceManager(typeof(Resources).ToString(), Assembly.GetExecutingAssembly());
 
        /// <summary>
        /// Loads a resource for the form's control directly based on the control names.
        ///
        /// This uses a naming convention for looking up resources that will match the
        /// convention used by the Localizable setting in the designer and uses a recursive
        /// strategy to ensure that localiable properties on child controls are localized.
        ///
        /// In the general case, this is used as follows where the form name is 'MyForm' and the control
        /// name is 'myControl':
        ///
        /// 1. Create an entry in the resx file with the value that the control should perform by default.
        ///    The resource key would be: Control_myControl
        ///
        /// 2. Apply this to the form with a call like:
        ///
        ///    Localizer.Localize(this);
        ///
        /// Some controls have hyper-link properties in there associated resources (e.g., about box, help,
        /// etc) and these are handled by appending an extension that results in something like:
        ///
        /// 1. Create an entry in the resx file with the value that the control should perform by default.
        ///    The resource key would be: Control_myControl
        ///
        /// 2. Create an entry in the resx file with the value that the control should use for a value
        ///    of a link. The resource key would be: Control_myControl_Link.
        ///
        /// Support for Link resources differs from typical resources slightly in that the
        /// control will be formatted with the link value where a "{0}" is placed in the control 
        /// value.  When using the LinkArea property, be sure to set it by searching for the index
        /// of "{0}" in Control_myControl.  Setting the control resource value "Blah Blah @{sm} Blah"
        /// won't work because it will get formatted twice.
        /// </summary>
        public static void Localize(Control control)
        {
            string resource = manager.GetString(string.Format("Control_{0}", control.Name));
            if(resource != null)
            {
                control.Text = resource;

                // Exact type match, so a control derived from LinkLabel gets plain text only and
                // any link resource is ignored.
                if(control.GetType() == typeof(LinkLabel))
                {
                    // Looked up only when the base resource exists; a link entry without a
                    // Control_ entry has no effect.
                    string linkValue = manager.GetString(string.Format("Control_{0}_Link", control.Name));
                    if(linkValue != null)
                    {
                        // set the area to be clickable
                        ((LinkLabel)control).LinkArea = new LinkArea(resource.IndexOf("{0}"),linkValue.Length);
 
                        // format the text with the link
                        control.Text = string.Format(resource,linkValue);
                    }
                }
            }
 
            // recurse through the children
            foreach (Control c in control.Controls)
            {
                // Children are visited whether or not this control had a resource, so a nameless
                // container still gets its descendants localized.
                Localize(c);
            }
        }
    }
}
