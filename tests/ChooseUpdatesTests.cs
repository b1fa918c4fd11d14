/*
 * Checks how the row check boxes on the update list page follow the relations among updates
 * (required, disallowed, dependent and included), including the confirmation prompts. One scenario
 * drives the full window over the catalogue's data. The others build a bare page with handmade
 * UpdateBase objects in a form of their own and call its methods directly. Clicks go to the grid's
 * protected mouse handlers. When a modal prompt will follow, the click is posted through
 * BeginInvoke, so the step returns first and a later Ui.Answer step can answer the prompt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView;
using TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using Xunit;
using static UpdateService.Tests.CheckForUpdatesTests;

namespace UpdateService.Tests
{
    public class ChooseUpdatesTests
    {
        private const string Vision = "Vision Toolkit 2.1", Analysis = "Analysis Runtime 3.2", Pack = "Motion Module Service Pack 1 1.3", Hotfix = "Motion Module Hotfix 1.2.1";

        [Fact]
        public void UserChecksRowsAndSelectsAllOrNoneWithPrompts()
        {
            Ui.Window(
                Ui.Until(Listed),
                Ui.Do(() =>
                {
                    // Four rows start checked. Status formats the label exactly as the page does,
                    // so the test compares the strings as a whole.
                    Assert.Equal(Status(4, 1212416), Label());
                    Assert.True(W<Control>("installButton").Enabled);
                    // DAQ Driver 2.0 needs a service contract that the seeded products lack. Its
                    // description says so, and a click on its box leaves it unchecked.
                    Grid().CurrentCell = Row("DAQ Driver 2.0").Cells[2];
                    Assert.Contains(Resources.SspServiceNotFound, Description());
                    Click("DAQ Driver 2.0");
                    Assert.False(IsChecked("DAQ Driver 2.0"));
                    // Checking the service pack, which disallows the hotfix, prompts the user;
                    // Cancel leaves the pack unchecked.
                    Later(Pack);
                }),
                Ui.Answer(string.Format(Resources.DisallowedUpdatesMessage, Pack), DialogResult.Cancel),
                Ui.Until(() => !IsChecked(Pack)),
                Ui.Do(() => Later(Analysis, 2)),
                Ui.Until(() => Grid().CurrentRow == Row(Analysis)),
                Ui.Do(() =>
                {
                    // The click on the title column only moved the current row, so no modal form
                    // may be open, and the cancelled pack must still be unchecked next to the
                    // hotfix.
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Modal);
                    Assert.True(!IsChecked(Pack) && IsChecked(Hotfix));
                    Menu("selectAllBarButtonItem");
                    Assert.Equal(Status(5, 1671168), Label());
                    Menu("selectNoneBarButtonItem");
                    // With nothing checked, checking the pack causes no conflict and so no prompt.
                    // Checking the hotfix afterwards prompts with the hotfix's name, and OK
                    // unchecks the pack.
                    Later(Pack);
                }),
                Ui.Until(() => IsChecked(Pack)),
                Ui.Do(() => Later(Hotfix)),
                Ui.Answer(string.Format(Resources.DisallowedUpdatesMessage, Hotfix), DialogResult.OK),
                Ui.Until(() => !IsChecked(Pack)),
                Ui.Do(() =>
                {
                    // When nothing is checked, the label shows the no-items text and installing is
                    // disabled.
                    Menu("selectNoneBarButtonItem");
                    Assert.Equal(Resources.NoItemsSelectedStatus, Label());
                    Assert.False(W<Control>("installButton").Enabled);
                    // Vision requires Analysis. Cancel at the prompt undoes Vision's check and
                    // leaves Analysis unchecked; OK in the next round checks both rows.
                    Later(Vision);
                }),
                Ui.Answer(string.Format(Resources.RequiredUpdatesMessage, Vision), DialogResult.Cancel),
                Ui.Until(() => !IsChecked(Vision)),
                Ui.Do(() =>
                {
                    Assert.False(IsChecked(Analysis));
                    Later(Vision);
                }),
                Ui.Answer(string.Format(Resources.RequiredUpdatesMessage, Vision), DialogResult.OK),
                Ui.Until(() => Label() == Status(2, 720896)),
                Ui.Do(() =>
                {
                    Assert.True(IsChecked(Vision) && IsChecked(Analysis) && W<Control>("installButton").Enabled);
                    // Vision depends on Analysis, so unchecking Analysis prompts the user, and OK
                    // unchecks Vision as well, which leaves nothing checked.
                    Later(Analysis);
                }),
                Ui.Answer(string.Format(Resources.DependentUpdatesMessage, Analysis), DialogResult.OK),
                Ui.Until(() => !IsChecked(Vision) && Label() == Resources.NoItemsSelectedStatus));
        }

        [Fact]
        public void SelectNoneUnchecksAnUpdateIncludedByACheckedOne()
        {
            // Removing the contract flag makes DAQ Driver 2.0 checkable. The original text is
            // written back in finally.
            string catalogue = File.ReadAllText(Harness.Catalogue);
            File.WriteAllText(Harness.Catalogue, catalogue.Replace("RequiresServiceContract=\"true\"", ""));
            try
            {
                // Checking DAQ Driver 2.0 makes the patch row, which it includes, read-only. The
                // test then waits for that read-only state before it selects none.
                Ui.Window(
                    Ui.Until(Listed),
                    Ui.Do(() => Later("DAQ Driver 2.0")),
                    Ui.Until(() => Row("DAQ Driver Patch 1.0.1").Cells[0].ReadOnly),
                    Ui.Do(() =>
                    {
                        // Select none must also uncheck the read-only included row.
                        Menu("selectNoneBarButtonItem");
                        Assert.False(IsChecked("DAQ Driver Patch 1.0.1"));
                        Assert.Equal(Resources.NoItemsSelectedStatus, Label());
                    }));
            }
            finally
            {
                File.WriteAllText(Harness.Catalogue, catalogue);
            }
        }

        /// <summary>A requires R, excludes D; toggle one, answer the prompts (+ OK, - Cancel).</summary>
        [Theory]
        [InlineData("D", "A", "Required+ Disallowed+", "A R")]
        [InlineData("D", "A", "Required-", "D")]
        [InlineData("D", "A", "Required+ Disallowed-", "D")]
        [InlineData("R", "A", "", "A R")]
        [InlineData("A R", "R", "Dependent+", "")]
        [InlineData("A R", "R", "Dependent-", "A R")]
        public void EnforceRequiredUpdatesSetsOnOkUndoesOnCancel(string before, string toggle, string answers, string after)
        {
            UpdateBase a = U("A"), r = U("R"), d = U("D");
            a.RequiredUpdates.Add(r);
            a.DisallowedUpdates.Add(d);
            r.DependentUpdates.Add(a);
            // The data toggles only A or R; any other value falls to R.
            UpdateBase t = toggle == "A" ? a : r;
            UsXtraGridPage page = null;
            bool done = false;
            // Each answer word names a prompt and a reply. For example, "Required+ Disallowed-"
            // answers the RequiredUpdatesMessage prompt with OK and then the
            // DisallowedUpdatesMessage prompt with Cancel. The last step waits until the posted
            // toggle has finished.
            List<Func<bool>> steps = answers.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => Ui.Answer(string.Format(Resources.ResourceManager.GetString(x.Trim('+', '-') + "UpdatesMessage"), toggle), x.EndsWith("+") ? DialogResult.OK : DialogResult.Cancel)).ToList();
            steps.Add(() => done);
            Ui.Run(() =>
            {
                page = Page(before, a, r, d);
                // The toggle is posted to the message loop, so its modal prompts open while Ui.Run
                // pumps messages and the timer steps answer them.
                page.BeginInvoke((Action)(() =>
                {
                    // Checks the toggled update unless its id occurs in before, in which case the
                    // update is unchecked. This is a substring test, so "A R" contains both "A"
                    // and "R".
                    page.SetUpdateChecked(t, !before.Contains(toggle));
                    page.EnforceRequiredUpdates(new List<UpdateBase> { t });
                    done = true;
                }));
            }, steps.ToArray());
            // The page object is read after its form has closed. The ids appear in the order the
            // updates were added, A then R then D, which is why a result of both A and R reads "A
            // R".
            Assert.Equal(after, string.Join(" ", page.GetCheckedUpdates().Select(u => u.Id)));
        }

        [Fact]
        public void UpdatesIncludedDirectlyOrByChainAreDisabled()
        {
            UpdateBase a = U("A"), b = U("B"), c = U("C");
            c.InclusiveUpdates.Add(b);
            b.InclusiveUpdates.Add(a);
            UsXtraGridPage page = null;
            // Lists, in display order, the updates that are disabled by inclusion and marked as
            // already included.
            Func<string> disabled = () => string.Join(" ", Harness.Field<UsXtraGridView>(page, "usXtraGridView1").GetDisplayUpdates()
                .Where(u => u.DisabledDueToInclusion && u.UpdateBase.AlreadyIncluded).Select(u => u.UpdateBase.Id));
            Ui.Run(() => page = Page("A", c, b, a), Ui.Do(() =>
            {
                // With A checked, B is disabled because it includes A, and C is disabled through
                // B. The call recomputes these flags from the current checks only, so it runs
                // again after A is unchecked.
                page.DisableIncludedUpdates();
                Assert.Equal("C B", disabled());
                page.SetUpdateChecked(a, false);
                page.DisableIncludedUpdates();
                Assert.Equal("", disabled());
            }));
        }

        [Fact]
        public void ARowTheUserIsNotEntitledToStartsUnchecked()
        {
            UsXtraGridPage page = null;
            Ui.Run(() =>
            {
                page = Page("");
                // The third argument is false here, so the row starts unchecked even though it is
                // asked to start checked.
                page.AddUpdate(U("L"), true, false);
            }, Ui.Do(() => Assert.Empty(page.GetCheckedUpdates())));
        }

        private static UpdateBase U(string id)
        {
            return new UpdateBase { Id = id, Name = id, Severity = "Critical" };
        }

        /// <summary>A list page in a form of its own; updates named in check start checked.</summary>
        private static UsXtraGridPage Page(string check, params UpdateBase[] updates)
        {
            Form form = new Form { Text = "Updates" };
            UsXtraGridPage page = new UsXtraGridPage { Dock = DockStyle.Fill };
            form.Controls.Add(page);
            // The form is shown first, so the page has its handles before rows are added between
            // StartUpdate and EndUpdate. Ui.Run closes the form when the steps are done.
            form.Show();
            page.StartUpdate();
            foreach (UpdateBase u in updates)
            {
                // The test is a substring test on the ids.
                page.AddUpdate(u, check.Contains(u.Id), true);
            }
            page.EndUpdate();
            return page;
        }

        private static string Status(int count, ulong size)
        {
            return string.Format(Resources.MultipleItemsSelectedStatus, count, StringUtils.BytesToFormattedString(size));
        }

        private static string Label()
        {
            return W<Control>("selectedItemStatusLabel").Text;
        }

        private static bool IsChecked(string title)
        {
            // A null or false cell value reads as unchecked without a cast.
            return true.Equals(Row(title).Cells[0].Value);
        }

        /// <summary>A click on a row's cell (the check box unless told), as the mouse gives it to the grid.</summary>
        private static void Click(string title, int column = 0)
        {
            DataGridView grid = Grid();
            Rectangle cell = grid.GetCellDisplayRectangle(column, Row(title).Index, false);
            // Clicks the centre of the cell's displayed rectangle.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                // Raises down, up and click in the order a real click would, naming the
                // MouseEventArgs overload of each handler.
                typeof(DataGridView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null).Invoke(grid, new object[] { e });
            }
        }

        /// <summary>Clicks from the message loop, so the step ends before a prompt opens.</summary>
        private static void Later(string title, int column = 0)
        {
            Grid().BeginInvoke((Action)(() => Click(title, column)));
        }
    }
}
