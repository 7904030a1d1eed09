/*
 * Shows the fields of the CSV reader's current record in a drop-down so the user can pick which
 * column holds email addresses. The caller builds it with an open CsvReader, shows it, and after
 * it closes reads GotDone and EmailColumn.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CsvHelper;

namespace List_Verify_Jeet
{
    public partial class ChooseColumns : Form
    {

        public int EmailColumn = 0;
        public CsvReader CSVData;
        public bool GotHeader = false;
        public string Delimiter = "";
        public bool GotDone = false;

        public ChooseColumns(CsvReader csvdata, bool gotheader, string delimiter)
        {
            InitializeComponent();

            CSVData = csvdata;
            GotHeader = gotheader;
            Delimiter = delimiter;
        }

        /// <summary>
        /// Adds the current record's fields in column order, so a combo index equals a column
        /// index. Globals.Main must be set before this runs, or the icon line throws.
        /// </summary>
        private void ChooseColumns_Load(object sender, EventArgs e)
        {
            int reccount = CSVData.Context.Record.Count();
            if (reccount > 0)
            {
                for (int i = 0; i <= reccount - 1; i++)
                {
                    cmbEmail.Items.Add(CSVData.Context.Record[i]);
                }
            }

            Icon = Globals.Main.Icon;
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// GotDone stays false when the form closes any other way, such as through picClose or the
        /// title bar, so the caller can tell a cancel from a choice.
        /// </summary>
        private void picSave_Click(object sender, EventArgs e)
        {
            if (cmbEmail.SelectedIndex >= 0)
            {
                this.EmailColumn = cmbEmail.SelectedIndex;
                GotDone = true;
                this.Close();
            }
            else
            {
                MessageBox.Show("Please select a column for emails", "Email column missing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmbEmail.Focus();
            }
        }
    }
}
