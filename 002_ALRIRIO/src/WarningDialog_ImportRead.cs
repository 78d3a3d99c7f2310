/*
 * Shows a warning text with Continue and Cancel buttons; the designer gives the buttons OK and
 * Cancel dialog results, and each button's click handler disposes the form.
 */
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    public partial class WarningDialog_ImportRead : Form
    {
        public WarningDialog_ImportRead()
        {
            InitializeComponent();
        }

        public WarningDialog_ImportRead(string sWarning)
        {
            InitializeComponent();
            label_Warning.Text = sWarning;
        }

        private void WarningDialog_ImportRead_OK_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void WarningDialog_ImportRead_Cancel_Click(object sender, EventArgs e)
        {
            this.Dispose();

        }


    }
}
