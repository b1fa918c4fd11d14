using System.Linq;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.UpdateView;
using TELRAVIK.UpdateWizard.UpdateView.Controls;
using TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl;
using Xunit;

namespace UpdateService.Tests
{
    public class CheckForUpdatesTests
    {
        [Fact]
        public void StartListsTheCatalogueUpdatesGroupedBySeverity()
        {
            string[] rows = null;
            Ui.Window(
                Ui.Until(() => Ui.Main<UpdateServiceWindow>().Controls.Count > 0 && Grid().Rows.Count > 0),
                Ui.Do(() => rows = Grid().Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value).ToArray()));
            Assert.Equal("Urgent Updates", rows[0]);
            Assert.Contains(rows, r => r == "Critical Updates");
            Assert.Contains(rows, r => r.Contains("Vision Toolkit 2.1"));
        }

        private static DataGridView Grid()
        {
            UsXtraGridPage page = Harness.Field<UsXtraGridPage>(Ui.Main<UpdateServiceWindow>(), "usXtraGridPage");
            return Harness.Field<UsXtraGridView>(page, "usXtraGridView1").Controls.OfType<DataGridView>().First();
        }
    }
}
