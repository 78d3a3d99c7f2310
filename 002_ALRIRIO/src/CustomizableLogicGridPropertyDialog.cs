/*
 * Edits grid-line visibility and spacing for a CustomizableLogicForm. OnLoad seeds the controls
 * from the values given to the constructor, and OK pushes the checkbox state and the combo's
 * interval back through SetGridLine before closing. The interval combo is enabled only while the
 * checkbox is checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO
{
    public class CustomizableLogicGridPropertyDialog : Form
    {
        private CustomizableLogicForm m_Form;
        private bool m_bVisible;
        private IContainer components;
        private Button button_Cancel;
        private Button button_OK;
        private CheckBox checkBox_GridLine;
        private CustomizableLogicGridLineIntervalComboBox comboBox_GridLineInterval;
        private Label label_INV;
        private GroupBox groupBox1;
        /// <summary>
        /// The initializer is always replaced by the constructor argument.
        /// </summary>
        private int m_nInterval = CustomizableLogicIni.LAYOUT.GridLength;
        public CustomizableLogicGridPropertyDialog(CustomizableLogicForm form, bool bVisible, int nInterval)
        {
            InitializeComponent();
            m_Form = form;
            m_bVisible = bVisible;
            m_nInterval = nInterval;
        }
        private void UpdateUIMask()
        {
            comboBox_GridLineInterval.Enabled = checkBox_GridLine.Checked;
        }
        private void button_OK_Click(object sender, EventArgs e)
        {
            // The owning form is changed directly here; Cancel never reaches this, so it leaves
            // the grid as it was.
            m_Form.SetGridLine(checkBox_GridLine.Checked, comboBox_GridLineInterval.SelectedInterval);
            Close();
        }
        protected override void OnLoad(EventArgs e)
        {
            // The items are filled first so that the SelectedValue assignment below has entries to
            // match.
            comboBox_GridLineInterval.SetItem(4);
            // The designer starts the box checked. A false value therefore raises CheckedChanged
            // and disables the combo, while a true value raises nothing and leaves the combo
            // enabled, which already matches.
            checkBox_GridLine.Checked = m_bVisible;
            comboBox_GridLineInterval.SelectedValue = m_nInterval;
            base.OnLoad(e);
        }
        private void checkBox_GridLine_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIMask();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomizableLogicGridPropertyDialog));
            button_Cancel = new Button();
            button_OK = new Button();
            checkBox_GridLine = new CheckBox();
            label_INV = new Label();
            groupBox1 = new GroupBox();
            comboBox_GridLineInterval = new CustomizableLogicGridLineIntervalComboBox();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            resources.ApplyResources(button_Cancel, "button_Cancel");
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Name = "button_Cancel";
            button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            resources.ApplyResources(button_OK, "button_OK");
            button_OK.Name = "button_OK";
            button_OK.UseVisualStyleBackColor = true;
            button_OK.Click += new EventHandler(button_OK_Click);
            // 
            // checkBox_GridLine
            // 
            resources.ApplyResources(checkBox_GridLine, "checkBox_GridLine");
            checkBox_GridLine.Checked = true;
            checkBox_GridLine.CheckState = CheckState.Checked;
            checkBox_GridLine.Name = "checkBox_GridLine";
            checkBox_GridLine.UseVisualStyleBackColor = true;
            checkBox_GridLine.CheckedChanged += new EventHandler(checkBox_GridLine_CheckedChanged);
            // 
            // label_INV
            // 
            resources.ApplyResources(label_INV, "label_INV");
            label_INV.Name = "label_INV";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(checkBox_GridLine);
            groupBox1.Controls.Add(label_INV);
            groupBox1.Controls.Add(comboBox_GridLineInterval);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // comboBox_GridLineInterval
            // 
            resources.ApplyResources(comboBox_GridLineInterval, "comboBox_GridLineInterval");
            comboBox_GridLineInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_GridLineInterval.FormattingEnabled = true;
            comboBox_GridLineInterval.Name = "comboBox_GridLineInterval";
            // 
            // CustomizableLogicGridPropertyDialog
            // 
            AcceptButton = button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button_Cancel;
            this.Controls.Add(groupBox1);
            this.Controls.Add(button_Cancel);
            this.Controls.Add(button_OK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "CustomizableLogicGridPropertyDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
