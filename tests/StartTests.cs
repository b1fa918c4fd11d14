using System.Collections.Generic;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using Xunit;

namespace UpdateService.Tests
{
    public class StartTests
    {
        private static void Start(bool primary, params string[] args)
        {
            ICommandLine line = Harness.Get<ICommandLine>();
            line.Parse(args);
            Harness.Get<IUpdateServiceStarterView>().StartUpdateService(line, primary);
        }

        [Fact]
        public void ASecondCopySaysAnotherInstanceIsRunning()
        {
            List<string> seen = new List<string>();
            Ui.Run(() => Start(false), Ui.Answer(Resources.AnotherInstanceRunning, DialogResult.OK, seen));
            Assert.Single(seen);
        }
    }
}
