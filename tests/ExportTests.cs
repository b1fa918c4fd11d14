/*
 * Exports the listed updates through the main window's menu and the save dialog, then checks that
 * the written text or PDF holds every listed update. It also checks the plain-text writer's
 * wrapping directly. Text is compared with all whitespace removed, so line breaks from wrapping or
 * PDF layout do not affect the matches. A failed write must raise exactly one error dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateView;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using UglyToad.PdfPig;
using Xunit;
using static UpdateService.Tests.CheckForUpdatesTests;

namespace UpdateService.Tests
{
    public class ExportTests
    {
        // Run from the message loop, so the step ends before a modal dialog opens.
        internal static Func<bool> Post(Action action) => Ui.Do(() => Ui.Main<Form>().BeginInvoke(action));

        // Done a tick later, when an answered dialog's loop has ended.
        internal static Func<bool> NextTick()
        {
            // The first call sets ticked and returns false; every later call returns true, so the
            // step ends one timer tick later.
            bool ticked = false;
            return () => ticked || !(ticked = true);
        }

        private static string Flat(string s) => Regex.Replace(s, @"\s", "");

        // Mono's save dialog is a modal form: the file name is typed and accepted.
        private static void Export(string file, params Func<bool>[] after)
        {
            // The dialog is found by its caption among the open forms.
            Func<Form> dialog = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Save As");
            // The menu click is posted because the save dialog is modal and would block this step.
            // The next step polls until the dialog appears.
            Ui.Window(new[] { Ui.Until(Listed), Post(() => Menu("exportListBarButtonItem")), () => dialog() != null, Ui.Do(() =>
                {
                    // The editable combo box holds the file name; the accept button confirms the
                    // name.
                    dialog().Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
                    ((Button)dialog().AcceptButton).PerformClick();
                })
            }.Concat(after).ToArray());
        }

        [Theory]
        [InlineData(".txt")]
        [InlineData(".pdf")]
        public void ExportWritesUpdates(string type)
        {
            string file = Path.Combine(Harness.Work, "list" + type), text;
            Export(file, () => File.Exists(file));
            // A using block accepts null, so only a PDF file is opened and disposed.
            using (PdfDocument pdf = type == ".pdf" ? PdfDocument.Open(file) : null)
            {
                text = Flat(pdf == null ? File.ReadAllText(file) : string.Concat(pdf.GetPages().Select(p => p.Text)));
            }
            // Each listed update's name, its size text or downloaded text, and every notification
            // title must appear.
            foreach (UpdateBase u in Harness.Get<IListOfUpdatesPagePresenter>().ListedUpdates)
            {
                Assert.Contains(Flat(u.Name), text);
                Assert.Contains(Flat(u.Downloaded ? Resources.Downloaded : string.Format(Resources.DownloadSize, StringUtils.BytesToFormattedString(u.GetSizeForDisplay()))), text);
                Assert.All(u.Notifications, n => Assert.Contains(Flat(n.Title), text));
            }
        }

        [Fact]
        public void FailedWriteShowsSaveError()
        {
            var seen = new List<string>();
            // The directory does not exist, so the write fails. The error dialog's text is kept in
            // seen, and NextTick lets the answered dialog's loop end before the forms are closed.
            Export(Path.Combine(Harness.Work, "missing", "list.txt"), Ui.Answer(Resources.SaveErrorString, DialogResult.OK, seen), NextTick());
            Assert.Single(seen);
        }

        [Fact]
        public void PlainTextWrapsAndIndents()
        {
            // Thirty short words and one 90-character word, which is longer than a line and so
            // must be split.
            string words = string.Join(" ", Enumerable.Repeat("word", 30)) + " " + new string('x', 90), file = Path.Combine(Harness.Work, "wrap.txt");
            var writer = new PlaintextWriter();
            writer.IncreaseIndent();
            // One indent level gives four spaces and a "* " bullet. Continuation lines are
            // indented six spaces, under the text. No line is longer than 80 characters, and the
            // flattened output equals the input, so nothing is lost when the long word is split.
            writer.DrawParagraph(words, FileWriterStyle.ListItemText, true);
            writer.WriteToFile(file);
            string[] lines = File.ReadAllLines(file);
            Assert.All(lines, l => Assert.True(l.Length <= 80, l));
            Assert.StartsWith("    * word", lines[0]);
            Assert.All(lines.Skip(1).TakeWhile(l => l != ""), l => Assert.Matches("^      [wx]", l));
            Assert.Equal("*" + Flat(words), Flat(string.Concat(lines)));
        }
    }
}
