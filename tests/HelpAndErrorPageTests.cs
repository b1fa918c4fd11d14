/*
 * Tests the F1 key, the help menu items and the error page by driving real controls and then
 * checking the harness log for the commands the program ran. Raise calls a control's protected
 * event method through reflection. Logged records the log length when it is built, so the step it
 * returns waits only for text written after that point. The help test moves the help file aside to
 * reach the not-found dialog, and its finally block moves the file back for later tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateView;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using Xunit;
using static UpdateService.Tests.CheckForUpdatesTests;
using static UpdateService.Tests.ExportTests;

namespace UpdateService.Tests
{
    public class HelpAndErrorPageTests
    {
        /// <summary>
        /// Built once from the service path, the Documentation folder and the resource file name.
        /// The help test expects the helpviewer command with exactly this path followed by a
        /// newline.
        /// </summary>
        internal static readonly string HelpFile = Path.Combine(UpdateConstants.UpdateServicePath, "Documentation", Resources.HelpFileName);

        // As Mono does on a key press, F1 or a link click.
        internal static void Raise(Control control, string method, EventArgs e)
        {
            // NonPublic | Instance finds protected On* methods such as OnKeyDown on the control's
            // runtime type. A misspelt name makes GetMethod return null, and the Invoke call then
            // throws a NullReferenceException.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        // Done when the stand-ins have logged the texts since this call.
        internal static Func<bool> Logged(params string[] texts)
        {
            // The offset is fixed when Logged is called, not when the step is polled. If the log
            // is 120 characters long at that moment, only text from index 120 onward counts.
            int from = Harness.Log().Length;
            // Every text must be found, and the log is read again on each poll.
            return () => Array.TrueForAll(texts, t => Harness.Log().Substring(from).Contains(t));
        }

        [Fact]
        public void HelpMenuOpensHelpAndWebPages()
        {
            // Collects the bodies of the dialogs that Ui.Answer answered; exactly one is expected.
            var seen = new List<string>();
            // Kept as a value so the same F1 press can run once before the file is moved and once
            // after.
            Action f1 = () => Raise(Ui.Main<Form>(), "OnKeyDown", new KeyEventArgs(Keys.F1));
            try
            {
                // In order, the steps wait for the list, press F1 and click the two menu items.
                // They then wait for all three commands in the log, move the help file aside,
                // press F1 again and answer the not-found dialog with OK.
                Ui.Window(Ui.Until(Listed), Ui.Do(f1), Ui.Do(() => Menu("privacyPolicyBarButtonItem")), Ui.Do(() => Menu("driversAndUpdatesBarButtonItem")),
                    Logged("helpviewer " + HelpFile + "\n", "xdg-open " + Resources.PrivacyPolicyUrl, "xdg-open " + Resources.DriversAndUpdatesUrl),
                    Ui.Do(() => File.Move(HelpFile, HelpFile + ".aside")), Post(f1), Ui.Answer(Resources.HelpDocumentNotFoundBody, DialogResult.OK, seen), NextTick());
            }
            finally
            {
                // The file is restored only if the move happened, so a failure before that step
                // leaves nothing to undo.
                if (File.Exists(HelpFile + ".aside"))
                {
                    File.Move(HelpFile + ".aside", HelpFile);
                }
            }
            Assert.Single(seen);
        }

        [Fact]
        public void ErrorPageShowsErrorAndLinks()
        {
            // Stays null until the first Ui.Run action creates the page, so link may only be
            // called from later steps.
            ErrorPage page = null;
            Func<string, LinkLabel> link = name => Harness.Field<LinkLabel>(page, name);
            Ui.Run(() =>
                {
                    // The error type is set through the presenter before Display, so the page is
                    // drawn for the Unknown case.
                    page = new ErrorPage();
                    ((IErrorPagePresenter)page.Presenter).ErrorType = ErrorType.Unknown;
                    // The host form is sized to the page, and Application.Run blocks this action
                    // while the later steps run.
                    Form form = new Form { Text = "Update Wizard", ClientSize = page.Size };
                    form.Controls.Add(page);
                    page.Display();
                    Application.Run(form);
                },
                Ui.Do(() =>
                {
                    LinkLabel support = link("errorDescriptionLinkLabel");
                    Assert.Equal(Resources.Error_Unknown_Title, Harness.Field<Label>(page, "errorTitleLabel").Text);
                    // The description is the resource format with the support link text inserted
                    // into it.
                    Assert.Equal(string.Format(Resources.Error_Unknown_Description, Resources.ErrorContactSupportLinkText), support.Text);
                    // LinkArea must cover exactly the inserted text, so the clickable span is the
                    // support link text and nothing else.
                    Assert.Equal(Resources.ErrorContactSupportLinkText, support.Text.Substring(support.LinkArea.Start, support.LinkArea.Length));
                    Assert.DoesNotContain("LinkLabel", link("visitDriversAndUpdatesLinkLabel").Text);
                    foreach (LinkLabel l in new[] { support, link("visitDriversAndUpdatesLinkLabel") })
                    {
                        // Clicks each label's first link. The support link should log the help
                        // topic path, and the other link should log xdg-open with the drivers URL.
                        Raise(l, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(l.Links[0]));
                    }
                }),
                Logged("::/Technical_Support_Resources.html", "xdg-open " + Resources.DriversAndUpdatesUrl));
        }
    }
}
