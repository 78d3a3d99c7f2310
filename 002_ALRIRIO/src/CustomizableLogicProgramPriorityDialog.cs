/*
 * Lets the user move one program to another position among the program main node's children; that
 * position, counted from 1, is its priority. The number box is bounded by the program count and is
 * disabled when the main node disallows changes. On OK the node is moved in the tree, and OK is
 * returned only if the position actually changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// プログラムの優先順位(ツリー上の並び順。1番目が起動プログラム)を変えるダイアログ
    /// </summary>
    public class CustomizableLogicProgramPriorityDialog : CustomizableLogicPropertyDialog
    {
        private readonly CustomizableLogicProgramMainNode m_tvnProgramMain;
        private readonly CustomizableLogicProgramNode m_tvnProgram;
        private readonly NumericUpDown numericUpDown_Priority = new NumericUpDown();

        public CustomizableLogicProgramPriorityDialog(CustomizableLogicProgramMainNode tvnProgramMain, CustomizableLogicProgramNode tvnProgram)
        {
            m_tvnProgramMain = tvnProgramMain;
            m_tvnProgram = tvnProgram;

            Label labelName = new Label();
            labelName.Text = tvnProgram.Text;
            labelName.Location = new Point(12, 12);
            labelName.Size = new Size(260, 20);
            Label labelPriority = new Label();
            labelPriority.Text = CustomizableLogicResources.Assign_DataGrid_Priority;
            labelPriority.Location = new Point(12, 42);
            labelPriority.Size = new Size(100, 20);
            numericUpDown_Priority.Location = new Point(116, 40);
            numericUpDown_Priority.Minimum = 1;
            // Maximum is set before Value because NumericUpDown throws when Value falls outside
            // Minimum..Maximum. Math.Max keeps both at least 1, even with no programs or a
            // non-positive GetPriority.
            numericUpDown_Priority.Maximum = Math.Max(1, tvnProgramMain.ProgramCount);
            numericUpDown_Priority.Value = Math.Max(1, tvnProgramMain.GetPriority(tvnProgram));
            Button buttonOK = new Button();
            buttonOK.Text = Properties.Resources.Str_ButtonOK;
            buttonOK.Location = new Point(116, 76);
            buttonOK.Click += button_OK_Click;
            Button buttonCancel = new Button();
            buttonCancel.Text = Properties.Resources.Str_ButtonCancel;
            buttonCancel.Location = new Point(197, 76);
            buttonCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { labelName, labelPriority, numericUpDown_Priority, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.Text = CustomizableLogicResources.Tree_ProgramComposition;
            this.ClientSize = new Size(284, 111);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            numericUpDown_Priority.Enabled = tvnProgramMain.CanChangePriority;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            int nPriority = (int)numericUpDown_Priority.Value;
            if (nPriority != m_tvnProgramMain.GetPriority(m_tvnProgram))
            {
                // 優先順位はツリー上の並び順
                bool bSelected = (m_tvnProgram.TreeView != null && m_tvnProgram.TreeView.SelectedNode == m_tvnProgram);
                // Priority counts from 1 but Insert takes a 0-based index. With three programs,
                // moving priority 1 to 3 removes it (two remain) and inserts it at index 2, the
                // end.
                m_tvnProgramMain.Nodes.Remove(m_tvnProgram);
                m_tvnProgramMain.Nodes.Insert(nPriority - 1, m_tvnProgram);
                // Removing the node from the tree can move the selection away, so the selection
                // captured above is restored after the insert.
                if (bSelected && m_tvnProgram.TreeView != null)
                {
                    m_tvnProgram.TreeView.SelectedNode = m_tvnProgram;
                }
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // An unchanged number returns Cancel so the caller can tell that nothing was
                // reordered.
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }
    }
}
