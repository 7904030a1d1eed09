/*
 * Loads an e-mail list from a text or CSV file, cleans it with Manager.EmailCleaner using the
 * options ticked on the form, and writes the results. AddList first clears the previous list, then
 * fills either _emails for a text file or _emailsCSV, _header and _emailCol for a CSV file, and
 * ListCount reads whichever one is set. btnClean_Click builds a cleaner from that list, and
 * CleanFinished runs once the cleaner reports it is done. SaveResults reads the finished cleaner's
 * results, so it needs a completed Clean run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CsvHelper;

namespace List_Verify_Jeet
{
    public partial class Main : Form
    {
        /// <summary>
        /// Addresses of a text list; stays null while a CSV list is loaded.
        /// </summary>
        private List<string> _emails;
        /// <summary>
        /// Cells of each CSV data row; when chkHeader is ticked, the header row is held in _header
        /// and not here.
        /// </summary>
        private List<List<string>> _emailsCSV;
        private List<string> _header;
        /// <summary>
        /// Index of the address cell within each CSV row, as ChooseColumns returns it; for
        /// "name,email" it is 1.
        /// </summary>
        private int _emailCol;
        /// <summary>
        /// Cleaner from the last Clean run; CleanFinished and the save path read its results.
        /// </summary>
        private Manager.EmailCleaner _cleaner;

        public Main()
        {
            InitializeComponent();

            Text = Globals.APP_NAME;
            Globals.Main = this;
        }

        private void btnAddList_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "E-mail lists (*.txt;*.csv)|*.txt;*.csv" })
            {
                if (dlg.ShowDialog() == DialogResult.OK) AddList(dlg.FileName);
            }
        }

        /// <summary>
        /// A .csv file goes through the ChooseColumns dialog; when that closes without a column,
        /// no list is loaded.
        /// </summary>
        public void AddList(string path)
        {
            // Clearing everything first means a cancelled or failed load leaves no earlier list
            // behind, and Clean stays disabled.
            _emails = null;
            _emailsCSV = null;
            _header = null;
            btnClean.Enabled = btnSave.Enabled = false;
            lblProgress.Text = lblResult.Text = "";

            // The check ignores case, so "LIST.CSV" is parsed as CSV; any other extension is read
            // as plain text.
            if (path.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
            {
                using (CsvReader reader = new CsvReader(File.OpenText(path)))
                {
                    reader.Configuration.HasHeaderRecord = chkHeader.Checked;
                    reader.Configuration.Delimiter = txtDelimiter.Text;
                    // Reads the first row before the dialog opens; below, that row becomes _header
                    // or the first data row.
                    reader.Read();

                    ChooseColumns choose = new ChooseColumns(reader, chkHeader.Checked, txtDelimiter.Text);
                    choose.ShowDialog();
                    // Closing the dialog without a column leaves both lists null, so ListCount
                    // must not be reached and Clean stays disabled.
                    if (!choose.GotDone)
                    {
                        lblFile.Text = "No list added";
                        return;
                    }

                    _emailCol = choose.EmailColumn;
                    _emailsCSV = new List<List<string>>();
                    // Without a header, the row read above is already data; adding it here keeps
                    // it, so "Ann,…\nBob,…" gives 2 rows.
                    if (chkHeader.Checked) _header = reader.Context.Record.ToList();
                    else _emailsCSV.Add(reader.Context.Record.ToList());
                    while (reader.Read()) _emailsCSV.Add(reader.Context.Record.ToList());
                }
            }
            else
                _emails = Manager.EmailCleaner.GetEmailsFromText(File.ReadAllText(path));

            // For example "list.txt : 3 addresses"; ShortenNums shortens large counts, so 2500
            // rows show as "2K rows".
            lblFile.Text = Globals.GetFilename(path) + " : " + Globals.ShortenNums(ListCount()) + (_emails != null ? " addresses" : " rows");
            btnClean.Enabled = true;
        }

        private int ListCount()
        {
            // Requires a loaded list; with both lists null this throws.
            return _emails != null ? _emails.Count : _emailsCSV.Count;
        }

        private void btnClean_Click(object sender, EventArgs e)
        {
            // The whole list must fit in what remains of the limit; a list that would cross it is
            // refused outright, not cleaned in part.
            if (Globals.LIMIT_BASIC && Globals.Count_Used + ListCount() > Globals.USE_COUNT)
            {
                MessageBox.Show("The basic edition cleans up to " + Globals.USE_COUNT + " addresses.", "Limit reached", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Manager.EmailCleaner.CleanOptions opts = new Manager.EmailCleaner.CleanOptions
            {
                RemoveDuplicates = chkDuplicates.Checked,
                RemoveInvalid = chkInvalid.Checked,
                RemoveRole = chkRoles.Checked,
                VerifyEmail = chkVerify.Checked
            };
            int port = (int)numPort.Value;
            _cleaner = _emails != null ? new Manager.EmailCleaner(_emails, opts, port) : new Manager.EmailCleaner(_emailsCSV, opts, _emailCol, port);

            // Both events come from worker threads.
            _cleaner.Updated += (stage, mail, curSerial, total) => BeginInvoke(new Action(() =>
                lblProgress.Text = stage + " : " + mail + " (" + curSerial + " of " + total + ")"));
            // BeginInvoke queues CleanFinished on the UI thread without making the worker wait for
            // it.
            _cleaner.Finished += () => BeginInvoke(new Action(CleanFinished));

            // The list is counted toward the limit when the run starts, not when it finishes.
            Globals.Count_Used += ListCount();
            // The buttons stay off until CleanFinished, so no new load, clean or save can touch
            // the running cleaner.
            btnAddList.Enabled = btnClean.Enabled = btnSave.Enabled = false;
            _cleaner.Clean();
        }

        private void CleanFinished()
        {
            int kept = _cleaner.MailMode == Manager.EmailCleaner.Mode.Text ? _cleaner.Result.Count : _cleaner.ResultCSV.Count;
            lblResult.Text = "Kept: " + kept + "   Rejected: " + _cleaner.GetRejectedMaalCount() + "   Errors: " + _cleaner.GetErrorsCount();
            btnAddList.Enabled = btnClean.Enabled = btnSave.Enabled = true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The save format follows the mode the cleaner ran in, not the name of the loaded
            // file.
            bool text = _cleaner.MailMode == Manager.EmailCleaner.Mode.Text;
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = text ? "Text files (*.txt)|*.txt" : "CSV files (*.csv)|*.csv" })
            {
                if (dlg.ShowDialog() == DialogResult.OK) SaveResults(dlg.FileName);
            }
        }

        /// <summary>
        /// Writes the kept list to path, and beside it NAME_rejected.csv and NAME_errors.txt.
        /// </summary>
        public void SaveResults(string path)
        {
            IEnumerable<string> kept = _cleaner.Result;
            if (_cleaner.MailMode == Manager.EmailCleaner.Mode.CSV)
            {
                // Rows are joined with commas whatever delimiter the list was read with; Escape
                // quotes a cell such as Smith, Ann as "Smith, Ann".
                IEnumerable<List<string>> rows = _header != null ? new[] { _header }.Concat(_cleaner.ResultCSV) : _cleaner.ResultCSV;
                kept = rows.Select(row => string.Join(",", row.Select(Globals.Csv.Escape)));
            }
            File.WriteAllLines(path, kept);

            // For C:\out\clean.csv the stem is C:\out\clean.
            string stem = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
            // Each rejected address is written with its reason, e.g. "nodot@x,Invalid Email
            // address".
            File.WriteAllLines(stem + "_rejected.csv", _cleaner.GetRejectedMaal().Select(r => Globals.Csv.Escape(r.Key) + "," + Globals.Csv.Escape(r.Value)));
            // Written even when there are no errors, which leaves an empty file.
            File.WriteAllLines(stem + "_errors.txt", _cleaner.GetErrors());
        }
    }
}
