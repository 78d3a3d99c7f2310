/*
 * Offers three ways to pick a comparison source: the inverter or TP read, a project file, or the
 * last result. A pick closes the dialog with DialogResult.OK and sets SelectedMode, plus
 * SelectedFilePath for a file; button_Cancel, as the form's CancelButton, closes with Cancel. The
 * inverter button caption and the Result button's enabled state are set once in the constructor,
 * from the connect check and the passed CompareResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO
{
    public class CustomizableLogicCompareSelectDialog : Form
    {
        public enum Modes : sbyte
        {
            Inverter,
            File,
            Result,
        }
        /// <summary>
        /// Stays Result when the user cancels, so callers must check DialogResult before reading
        /// SelectedMode.
        /// </summary>
        private Modes m_eMode = Modes.Result;
        public Modes SelectedMode
        {
            get { return m_eMode; }
        }

        /// <summary>
        /// Set only on the File path; for the other modes it stays empty.
        /// </summary>
        private string m_strSelectedFilePath = string.Empty;
        public string SelectedFilePath
        {
            get { return m_strSelectedFilePath; }
        }

        private CustomizableLogicCompareResult m_compareResult;
        private IContainer components;
        private GroupBox groupBox_Select;
        private GroupBox groupBox_Result;
        private Button button_Inverter;
        private Button button_File;
        private Button button_Result;
        private Button button_Cancel;

        public  CustomizableLogicCompareSelectDialog(CustomizableLogicCompareResult compareResult)
        {
            InitializeComponent();
            m_compareResult = compareResult;
            if (API.TouchPanel_Connect_Check() == 1)
            {
                // A return value of 1 from the connect check selects the TP caption; any other
                // value selects the INV caption.
                button_Inverter.Text = CustomizableLogicResources.Form_CompareTP;
            }
            else
            {
                button_Inverter.Text = CustomizableLogicResources.Form_CompareINV;
            }
            // Runs only here, so the Result button reflects IsFinished at construction and does
            // not follow later changes to the result.
            UpdateUIMask();
        }
        private void UpdateUIMask()
        {
            button_Result.Enabled = m_compareResult.IsFinished;
        }
        private void CloseOK(Modes eMode)
        {
            // The mode is stored before DialogResult is set, so it is already in place when
            // ShowDialog returns to the caller.
            m_eMode = eMode;
            DialogResult = DialogResult.OK;
            Close();
        }
        private void button_Inverter_Click(object sender, EventArgs e)
        {
            CloseOK(Modes.Inverter);
        }

        private void button_File_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // If the file dialog is not confirmed, nothing is stored and this dialog stays
                // open for another choice.
                if (CustomizableLogicFunc.OpenProjectFileDialog(dlg) == DialogResult.OK)
                {
                    m_strSelectedFilePath = dlg.FileName;
                    CloseOK(Modes.File);
                }
            }
        }

        private void button_Result_Click(object sender, EventArgs e)
        {
            CloseOK(Modes.Result);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomizableLogicCompareSelectDialog));
            groupBox_Select = new GroupBox();
            button_Inverter = new Button();
            button_File = new Button();
            groupBox_Result = new GroupBox();
            button_Result = new Button();
            button_Cancel = new Button();
            groupBox_Select.SuspendLayout();
            groupBox_Result.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Select
            // 
            groupBox_Select.AccessibleDescription = null;
            groupBox_Select.AccessibleName = null;
            resources.ApplyResources(groupBox_Select, "groupBox_Select");
            groupBox_Select.BackgroundImage = null;
            groupBox_Select.Controls.Add(button_Inverter);
            groupBox_Select.Controls.Add(button_File);
            groupBox_Select.Font = null;
            groupBox_Select.Name = "groupBox_Select";
            groupBox_Select.TabStop = false;
            // 
            // button_Inverter
            // 
            button_Inverter.AccessibleDescription = null;
            button_Inverter.AccessibleName = null;
            resources.ApplyResources(button_Inverter, "button_Inverter");
            button_Inverter.BackgroundImage = null;
            button_Inverter.Font = null;
            button_Inverter.Name = "button_Inverter";
            button_Inverter.UseVisualStyleBackColor = true;
            button_Inverter.Click += new EventHandler(button_Inverter_Click);
            // 
            // button_File
            // 
            button_File.AccessibleDescription = null;
            button_File.AccessibleName = null;
            resources.ApplyResources(button_File, "button_File");
            button_File.BackgroundImage = null;
            button_File.Font = null;
            button_File.Name = "button_File";
            button_File.UseVisualStyleBackColor = true;
            button_File.Click += new EventHandler(button_File_Click);
            // 
            // groupBox_Result
            // 
            groupBox_Result.AccessibleDescription = null;
            groupBox_Result.AccessibleName = null;
            resources.ApplyResources(groupBox_Result, "groupBox_Result");
            groupBox_Result.BackgroundImage = null;
            groupBox_Result.Controls.Add(button_Result);
            groupBox_Result.Font = null;
            groupBox_Result.Name = "groupBox_Result";
            groupBox_Result.TabStop = false;
            // 
            // button_Result
            // 
            button_Result.AccessibleDescription = null;
            button_Result.AccessibleName = null;
            resources.ApplyResources(button_Result, "button_Result");
            button_Result.BackgroundImage = null;
            button_Result.Font = null;
            button_Result.Name = "button_Result";
            button_Result.UseVisualStyleBackColor = true;
            button_Result.Click += new EventHandler(button_Result_Click);
            // 
            // button_Cancel
            // 
            button_Cancel.AccessibleDescription = null;
            button_Cancel.AccessibleName = null;
            resources.ApplyResources(button_Cancel, "button_Cancel");
            button_Cancel.BackgroundImage = null;
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Font = null;
            button_Cancel.Name = "button_Cancel";
            button_Cancel.UseVisualStyleBackColor = true;
            // 
            // CustomizableLogicCompareSelectDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            CancelButton = button_Cancel;
            this.Controls.Add(button_Cancel);
            this.Controls.Add(groupBox_Result);
            this.Controls.Add(groupBox_Select);
            this.Font = null;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = null;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "CustomizableLogicCompareSelectDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            groupBox_Select.ResumeLayout(false);
            groupBox_Result.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
