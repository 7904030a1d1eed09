/*
 * Drives a real Main window through loading, cleaning and saving lists. Each test gets a newly
 * shown window and its own temporary folder, and Dispose removes both. Test parallelization is off
 * for the whole assembly because the helpers search Application.OpenForms, which every form in the
 * process shares. A CSV load blocks in ChooseColumns.ShowDialog, so UI-thread timers answer that
 * dialog from inside its modal loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using List_Verify_Jeet;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace List_Verify_Jeet.Tests
{
    /// <summary>
    /// The jobs through the main window, as the program joins them. Needs a display (Xvfb).
    /// </summary>
    public class MainTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly Main _main = new Main();

        public MainTests()
        {
            Directory.CreateDirectory(_dir);
            // Showing the window creates its handle, which the cleaner's BeginInvoke callbacks
            // need.
            _main.Show();
        }

        public void Dispose()
        {
            _main.Close();
            Directory.Delete(_dir, true);
        }

        private T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too and takes the first match; a missing name throws.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Click(Control control)
        {
            // PictureBox has no PerformClick, so the protected OnClick is invoked through
            // reflection.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Adds a CSV list and, once the ChooseColumns dialog is up, hands it to answer. Message boxes
        /// that answer opens are closed.
        /// </summary>
        private void AddCsv(string path, Action<ChooseColumns> answer)
        {
            // These are Windows Forms timers, so they tick on the UI thread, including during the
            // dialog's modal loop.
            using (Timer closeMessages = new Timer { Interval = 100 })
            using (Timer dialog = new Timer { Interval = 100 })
            {
                closeMessages.Tick += (s, e) =>
                {
                    // Closes every open form except the main window and the column chooser.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is Main) && !(f is ChooseColumns)).ToList())
                        f.Close();
                };
                dialog.Tick += (s, e) =>
                {
                    ChooseColumns choose = Application.OpenForms.OfType<ChooseColumns>().FirstOrDefault();
                    if (choose == null || !choose.Visible) return;
                    // Stopping before answer means a tick during answer's own message pumping
                    // cannot answer the dialog twice.
                    dialog.Stop();
                    answer(choose);
                };
                closeMessages.Start();
                dialog.Start();
                // This call returns only after answer has closed the dialog.
                _main.AddList(path);
            }
        }

        private void CleanAndWait()
        {
            Find<Button>(_main, "btnClean").PerformClick();
            DateTime until = DateTime.Now.AddSeconds(30);
            // DoEvents lets the queued progress and finish callbacks run; only CleanFinished
            // re-enables Save, so that marks the end of the run.
            while (!Find<Button>(_main, "btnSave").Enabled && DateTime.Now < until)
                Application.DoEvents();
        }

        [Fact]
        public void AddTextList_ShowsItsCountAndEnablesCleanOnly()
        {
            Assert.False(Find<Button>(_main, "btnClean").Enabled);

            // The blank line is dropped, leaving 3 addresses.
            _main.AddList(Write("list.txt", "a@x.com\r\nb@y.com\r\n\r\nc@z.com\r\n"));

            Assert.EndsWith("list.txt : 3 addresses", Find<Label>(_main, "lblFile").Text);
            Assert.True(Find<Button>(_main, "btnClean").Enabled);
            Assert.False(Find<Button>(_main, "btnSave").Enabled);
        }

        [Fact]
        public void AddCsvList_TheChosenColumnIsTheOneCleaned()
        {
            string[] items = null;
            AddCsv(Write("list.csv", "name,email\nAnn,ann@x.com\nBob,info@y.com\n"), choose =>
            {
                ComboBox combo = Find<ComboBox>(choose, "cmbEmail");
                items = combo.Items.Cast<string>().ToArray();
                // Index 1 picks the "email" header, as the items above show.
                combo.SelectedIndex = 1;
                Click(Find<PictureBox>(choose, "picSave"));
            });

            Assert.Equal(new[] { "name", "email" }, items);
            Assert.EndsWith("list.csv : 2 rows", Find<Label>(_main, "lblFile").Text);

            Find<CheckBox>(_main, "chkDuplicates").Checked = false;
            CleanAndWait();
            // One of the two rows is rejected, with the other options still ticked by default.
            Assert.Equal("Kept: 1   Rejected: 1   Errors: 0", Find<Label>(_main, "lblResult").Text);
        }

        [Fact]
        public void AddCsvList_WithoutHeader_KeepsTheFirstRow()
        {
            // AddList reads this box when it parses, so it must be unticked first.
            Find<CheckBox>(_main, "chkHeader").Checked = false;
            AddCsv(Write("list.csv", "Ann,ann@x.com\nBob,bob@y.com\n"), choose =>
            {
                Find<ComboBox>(choose, "cmbEmail").SelectedIndex = 1;
                Click(Find<PictureBox>(choose, "picSave"));
            });

            Assert.EndsWith("list.csv : 2 rows", Find<Label>(_main, "lblFile").Text);
        }

        [Fact]
        public void AddCsvList_SaveWithNothingChosenKeepsTheDialogOpen_AndClosingItLoadsNoList()
        {
            bool stayedOpen = false;
            AddCsv(Write("list.csv", "name,email\nAnn,ann@x.com\n"), choose =>
            {
                Click(Find<PictureBox>(choose, "picSave"));
                stayedOpen = choose.Visible;
                // Closing without a choice must leave no list loaded.
                Click(Find<PictureBox>(choose, "picClose"));
            });

            Assert.True(stayedOpen);
            Assert.Equal("No list added", Find<Label>(_main, "lblFile").Text);
            Assert.False(Find<Button>(_main, "btnClean").Enabled);
        }

        [Fact]
        public void Clean_WithEveryOption_KeepsOnlyTheGoodAddress()
        {
            // One row is kept, so the mixed-case copy must count as a duplicate of the first
            // address.
            _main.AddList(Write("list.txt", string.Join("\n", "first.last@localhost", "First.Last@localhost", "nodot@x", "admin@site.com", "someone@nosuch.invalid")));
            Find<CheckBox>(_main, "chkVerify").Checked = true;
            // A closed port makes the localhost connection fail, which the expected counts treat
            // as keep.
            Find<NumericUpDown>(_main, "numPort").Value = EmailCleanerTests.ClosedPort();

            CleanAndWait();

            Assert.Equal("Kept: 1   Rejected: 4   Errors: 0", Find<Label>(_main, "lblResult").Text);
        }

        [Fact]
        public void Save_WritesKeptRowsUnderTheHeader_RejectedWithReasons_AndErrors()
        {
            // Row two repeats Ann's address, and row three has no dot after the @.
            AddCsv(Write("list.csv", "name,email\n\"Smith, Ann\",ann@x.com\nBob,ann@x.com\nEve,nodot@x\n"), choose =>
            {
                Find<ComboBox>(choose, "cmbEmail").SelectedIndex = 1;
                Click(Find<PictureBox>(choose, "picSave"));
            });
            CleanAndWait();

            _main.SaveResults(Path.Combine(_dir, "clean.csv"));

            // The header comes first, and the cell with a comma is quoted again on output.
            Assert.Equal(new[] { "name,email", "\"Smith, Ann\",ann@x.com" }, File.ReadAllLines(Path.Combine(_dir, "clean.csv")));
            Assert.Equal(new[] { "ann@x.com,Duplicate address", "nodot@x,Invalid Email address" }, File.ReadAllLines(Path.Combine(_dir, "clean_rejected.csv")));
            Assert.Empty(File.ReadAllLines(Path.Combine(_dir, "clean_errors.txt")));
        }
    }
}
