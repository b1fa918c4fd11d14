using System;
using System.Collections.Generic;
using System.Linq;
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
        private const string Vision = "Vision Toolkit 2.1", Analysis = "Analysis Runtime 3.2", Pack = "Motion Module Service Pack 1 1.3";

        [Fact]
        public void UserChecksRowsAndSelectsAllOrNoneWithPrompts()
        {
            Ui.Window(
                Ui.Until(Listed),
                Ui.Do(() =>
                {
                    Assert.Equal(Status(4, 1212416), Label());
                    Assert.True(W<Control>("installButton").Enabled);
                    Grid().CurrentCell = Row("DAQ Driver 2.0").Cells[2];
                    Assert.Contains(Resources.SspServiceNotFound, Description());
                    Check("DAQ Driver 2.0", true);
                    Assert.False(IsChecked("DAQ Driver 2.0"));
                    Menu("selectAllBarButtonItem");
                    Assert.Equal(Status(5, 1671168), Label());
                    Check(Pack, false);
                    Later(Pack, true);
                }),
                Ui.Answer(string.Format(Resources.DisallowedUpdatesMessage, Pack), DialogResult.OK),
                Ui.Until(() => !IsChecked("Motion Module Hotfix 1.2.1")),
                Ui.Do(() =>
                {
                    Menu("selectNoneBarButtonItem");
                    Assert.Equal(Resources.NoItemsSelectedStatus, Label());
                    Assert.False(W<Control>("installButton").Enabled);
                    Later(Vision, true);
                }),
                Ui.Answer(string.Format(Resources.RequiredUpdatesMessage, Vision), DialogResult.Cancel),
                Ui.Until(() => !IsChecked(Vision)),
                Ui.Do(() =>
                {
                    Assert.False(IsChecked(Analysis));
                    Later(Vision, true);
                }),
                Ui.Answer(string.Format(Resources.RequiredUpdatesMessage, Vision), DialogResult.OK),
                Ui.Until(() => Label() == Status(2, 720896)),
                Ui.Do(() =>
                {
                    Assert.True(IsChecked(Vision) && IsChecked(Analysis) && W<Control>("installButton").Enabled);
                    Later(Analysis, false);
                }),
                Ui.Answer(string.Format(Resources.DependentUpdatesMessage, Analysis), DialogResult.OK),
                Ui.Until(() => !IsChecked(Vision) && Label() == Resources.NoItemsSelectedStatus));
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
            UpdateBase t = toggle == "A" ? a : r;
            UsXtraGridPage page = null;
            bool done = false;
            List<Func<bool>> steps = answers.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => Ui.Answer(string.Format(Resources.ResourceManager.GetString(x.Trim('+', '-') + "UpdatesMessage"), toggle), x.EndsWith("+") ? DialogResult.OK : DialogResult.Cancel)).ToList();
            steps.Add(() => done);
            Ui.Run(() =>
            {
                page = Page(before, a, r, d);
                page.BeginInvoke((Action)(() =>
                {
                    page.SetUpdateChecked(t, !before.Contains(toggle));
                    page.EnforceRequiredUpdates(new List<UpdateBase> { t });
                    done = true;
                }));
            }, steps.ToArray());
            Assert.Equal(after, string.Join(" ", page.GetCheckedUpdates().Select(u => u.Id)));
        }

        [Fact]
        public void UpdatesIncludedDirectlyOrByChainAreDisabled()
        {
            UpdateBase a = U("A"), b = U("B"), c = U("C");
            c.InclusiveUpdates.Add(b);
            b.InclusiveUpdates.Add(a);
            UsXtraGridPage page = null;
            Func<string> disabled = () => string.Join(" ", Harness.Field<UsXtraGridView>(page, "usXtraGridView1").GetDisplayUpdates()
                .Where(u => u.DisabledDueToInclusion && u.UpdateBase.AlreadyIncluded).Select(u => u.UpdateBase.Id));
            Ui.Run(() => page = Page("A", c, b, a), Ui.Do(() =>
            {
                page.DisableIncludedUpdates();
                Assert.Equal("C B", disabled());
                page.SetUpdateChecked(a, false);
                page.DisableIncludedUpdates();
                Assert.Equal("", disabled());
            }));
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
            form.Show();
            page.StartUpdate();
            foreach (UpdateBase u in updates)
            {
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
            return true.Equals(Row(title).Cells[0].Value);
        }

        private static void Check(string title, bool value)
        {
            Row(title).Cells[0].Value = value;
        }

        /// <summary>Checks from the message loop, so the step ends before a prompt opens.</summary>
        private static void Later(string title, bool value)
        {
            Grid().BeginInvoke((Action)(() => Check(title, value)));
        }
    }
}
