/*
 * Edits a program's name and explanation and shows its priority, with a button that opens the
 * priority dialog. Name and explanation are written to the node only on OK, after length and
 * duplicate-name checks. A priority change, by contrast, is applied to the tree at once by the
 * sub-dialog and reported through IsPriorityChanged. The dialog becomes read-only when an ancestor
 * node is locked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// プログラムのプロパティ(名称、説明、優先順位)ダイアログ
    /// </summary>
    public class CustomizableLogicProgramPropertyDialog : CustomizableLogicPropertyDialog
    {
        private readonly CustomizableLogicProgramMainNode m_tvnProgramMain;
        private readonly CustomizableLogicProgramNode m_tvnProgram;
        private readonly TextBox textBox_Name = new TextBox();
        private readonly TextBox textBox_Explanation = new TextBox();
        private readonly Label label_PriorityValue = new Label();
        private readonly Button button_OK = new Button();
        private readonly Button button_Priority = new Button();

        /// <summary>優先順位を変えたかどうか(キャンセルしても変更は残る)</summary>
        private bool m_bPriorityChanged = false;

        public CustomizableLogicProgramPropertyDialog(CustomizableLogicProgramMainNode tvnProgramMain, CustomizableLogicProgramNode tvnProgram)
        {
            m_tvnProgramMain = tvnProgramMain;
            m_tvnProgram = tvnProgram;

            AddLabel(CustomizableLogicResources.FunctionCode_Name, 12);
            textBox_Name.Location = new Point(116, 10);
            textBox_Name.Size = new Size(200, 20);
            textBox_Name.MaxLength = CustomizableLogicIni.CSTMINF.MaxPGName;
            textBox_Name.Text = tvnProgram.Text;
            // Re-evaluates the mask on every keystroke, so OK is disabled while the name is empty.
            textBox_Name.TextChanged += delegate { UpdateUIMask(); };
            AddLabel(CustomizableLogicResources.ToolBox_Comment, 40);
            textBox_Explanation.Location = new Point(116, 38);
            textBox_Explanation.Size = new Size(200, 60);
            textBox_Explanation.Multiline = true;
            textBox_Explanation.MaxLength = CustomizableLogicIni.CSTMINF.MaxExplanation;
            textBox_Explanation.Text = tvnProgram.Explanation;
            AddLabel(CustomizableLogicResources.Assign_DataGrid_Priority, 108);
            label_PriorityValue.Location = new Point(116, 108);
            label_PriorityValue.Size = new Size(60, 20);
            button_Priority.Text = "...";
            button_Priority.Location = new Point(180, 104);
            button_Priority.Size = new Size(30, 23);
            button_Priority.Click += button_Priority_Click;
            button_OK.Text = Properties.Resources.Str_ButtonOK;
            button_OK.Location = new Point(160, 140);
            button_OK.Click += button_OK_Click;
            Button buttonCancel = new Button();
            buttonCancel.Text = Properties.Resources.Str_ButtonCancel;
            buttonCancel.Location = new Point(241, 140);
            buttonCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { textBox_Name, textBox_Explanation, label_PriorityValue, button_Priority, button_OK, buttonCancel });
            this.AcceptButton = button_OK;
            this.CancelButton = buttonCancel;
            this.Text = CustomizableLogicResources.Dialog_Property;
            this.ClientSize = new Size(328, 175);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            // Shows the current priority before the dialog is displayed.
            UpdatePriority();
            // Read-only mode follows IsAncestorLocked, and UpdateUIMask reads this ReadOnly value
            // for every editable control.
            this.ReadOnly = tvnProgram.IsAncestorLocked;
        }

        /// <summary>
        /// 優先順位を変えたかどうか
        /// </summary>
        public bool IsPriorityChanged
        {
            // Lets the caller see that the tree order changed even when this dialog ends with
            // Cancel.
            get { return m_bPriorityChanged; }
        }

        private void AddLabel(string strText, int nTop)
        {
            Label label = new Label();
            label.Text = strText;
            label.Location = new Point(12, nTop);
            label.Size = new Size(100, 20);
            this.Controls.Add(label);
        }

        private void UpdatePriority()
        {
            // The number is read from the tree each time, so after the sub-dialog moves the node
            // the label shows the new position.
            label_PriorityValue.Text = string.Format(CustomizableLogicResources.Priority_Label_Format, m_tvnProgramMain.GetPriority(m_tvnProgram));
        }

        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();
            textBox_Name.ReadOnly = ReadOnly;
            textBox_Explanation.ReadOnly = ReadOnly;
            // The priority button also requires the main node to allow changes, the same rule the
            // priority dialog uses to enable its number box.
            button_Priority.Enabled = !ReadOnly && m_tvnProgramMain.CanChangePriority;
            button_OK.Enabled = !ReadOnly && !string.IsNullOrEmpty(textBox_Name.Text);
        }

        private void button_Priority_Click(object sender, EventArgs e)
        {
            using (CustomizableLogicProgramPriorityDialog dialog = new CustomizableLogicProgramPriorityDialog(m_tvnProgramMain, m_tvnProgram))
            {
                // Only an OK result, which means the node really moved, marks the change and
                // refreshes the label.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_bPriorityChanged = true;
                    UpdatePriority();
                }
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // CheckTextBoxInnerLength runs on both boxes first; a false result stops here and
            // leaves the dialog open.
            if (!CheckTextBoxInnerLength(textBox_Name) || !CheckTextBoxInnerLength(textBox_Explanation))
            {
                return;
            }
            // FindChildNode receives this program node as well as the new name. A non-null result
            // blocks the rename with the name-exists warning and returns focus to the name box.
            if (m_tvnProgramMain.FindChildNode(textBox_Name.Text, m_tvnProgram) != null)
            {
                Common.dispWarning(CustomizableLogicResources.Program_Name_Exists);
                CommonParts.ControlFunc.SetFocus(textBox_Name);
                return;
            }
            // The node changes only here, after all checks pass, so Cancel leaves its name and
            // explanation as they were.
            m_tvnProgram.Text = textBox_Name.Text;
            m_tvnProgram.Explanation = textBox_Explanation.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
