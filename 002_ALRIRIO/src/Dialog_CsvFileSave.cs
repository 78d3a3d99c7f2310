/*
 * Edits a CSV file name. The browse button seeds a SaveFileDialog with the typed name, filters to
 * *.CSV and writes the chosen path back. OK and Cancel close the form with the DialogResult their
 * buttons carry, and FileName reads and writes the text box.
 */
using System;
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace ALRIRIO
{
    public partial class Dialog_CsvFileSave : Form
    {
        public string FileName
        {
            get
            {
                return this.textBox_CSVFileName.Text;
            }
            set
            {
                this.textBox_CSVFileName.Text = value;
            }
        }

        public Dialog_CsvFileSave()
        {
            InitializeComponent();
        }

        // ファイル名の参照
        private void button_ReferFileName_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            // The resource string supplies the description half of the description|pattern filter
            // pair.
            saveFileDialog.Filter   = ALRIRIO.Properties.Resources.SaveDlg_Filter_CSVFile + "|*.CSV";
            saveFileDialog.FileName = this.textBox_CSVFileName.Text;
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.textBox_CSVFileName.Text = saveFileDialog.FileName;
            }

            saveFileDialog.Dispose();
            saveFileDialog = null;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
