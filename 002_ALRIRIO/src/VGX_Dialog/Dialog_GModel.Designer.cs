namespace VGX_Dialog
{
    partial class Dialog_GModel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_GModel));
            this.groupBox_Culture = new System.Windows.Forms.GroupBox();
            this.comboBox_Culture = new System.Windows.Forms.ComboBox();
            this.checkBox_Culture = new System.Windows.Forms.CheckBox();
            this.groupBox_SaveFile = new System.Windows.Forms.GroupBox();
            this.groupBox_y97 = new System.Windows.Forms.GroupBox();
            this.radioButton_Followy97 = new System.Windows.Forms.RadioButton();
            this.radioButton_WriteEEPROM = new System.Windows.Forms.RadioButton();
            this.button_Customizable = new System.Windows.Forms.Button();
            this.button_SaveFile = new System.Windows.Forms.Button();
            this.textBox_Customizable = new System.Windows.Forms.TextBox();
            this.textBox_SaveFile = new System.Windows.Forms.TextBox();
            this.checkBox_Customizable = new System.Windows.Forms.CheckBox();
            this.checkBox_SaveFile = new System.Windows.Forms.CheckBox();
            this.button_Setting = new System.Windows.Forms.Button();
            this.groupBox_Culture.SuspendLayout();
            this.groupBox_SaveFile.SuspendLayout();
            this.groupBox_y97.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Culture
            // 
            this.groupBox_Culture.AccessibleDescription = null;
            this.groupBox_Culture.AccessibleName = null;
            resources.ApplyResources(this.groupBox_Culture, "groupBox_Culture");
            this.groupBox_Culture.BackgroundImage = null;
            this.groupBox_Culture.Controls.Add(this.comboBox_Culture);
            this.groupBox_Culture.Controls.Add(this.checkBox_Culture);
            this.groupBox_Culture.Font = null;
            this.groupBox_Culture.Name = "groupBox_Culture";
            this.groupBox_Culture.TabStop = false;
            // 
            // comboBox_Culture
            // 
            this.comboBox_Culture.AccessibleDescription = null;
            this.comboBox_Culture.AccessibleName = null;
            resources.ApplyResources(this.comboBox_Culture, "comboBox_Culture");
            this.comboBox_Culture.BackgroundImage = null;
            this.comboBox_Culture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Culture.Font = null;
            this.comboBox_Culture.FormattingEnabled = true;
            this.comboBox_Culture.Items.AddRange(new object[] {
            resources.GetString("comboBox_Culture.Items"),
            resources.GetString("comboBox_Culture.Items1"),
            resources.GetString("comboBox_Culture.Items2"),
            resources.GetString("comboBox_Culture.Items3"),
            resources.GetString("comboBox_Culture.Items4"),
            resources.GetString("comboBox_Culture.Items5"),
            resources.GetString("comboBox_Culture.Items6")});
            this.comboBox_Culture.Name = "comboBox_Culture";
            // 
            // checkBox_Culture
            // 
            this.checkBox_Culture.AccessibleDescription = null;
            this.checkBox_Culture.AccessibleName = null;
            resources.ApplyResources(this.checkBox_Culture, "checkBox_Culture");
            this.checkBox_Culture.BackgroundImage = null;
            this.checkBox_Culture.Font = null;
            this.checkBox_Culture.Name = "checkBox_Culture";
            this.checkBox_Culture.UseVisualStyleBackColor = true;
            this.checkBox_Culture.CheckedChanged += new System.EventHandler(this.checkBox_Culture_CheckedChanged);
            // 
            // groupBox_SaveFile
            // 
            this.groupBox_SaveFile.AccessibleDescription = null;
            this.groupBox_SaveFile.AccessibleName = null;
            resources.ApplyResources(this.groupBox_SaveFile, "groupBox_SaveFile");
            this.groupBox_SaveFile.BackgroundImage = null;
            this.groupBox_SaveFile.Controls.Add(this.groupBox_y97);
            this.groupBox_SaveFile.Controls.Add(this.button_Customizable);
            this.groupBox_SaveFile.Controls.Add(this.button_SaveFile);
            this.groupBox_SaveFile.Controls.Add(this.textBox_Customizable);
            this.groupBox_SaveFile.Controls.Add(this.textBox_SaveFile);
            this.groupBox_SaveFile.Controls.Add(this.checkBox_Customizable);
            this.groupBox_SaveFile.Controls.Add(this.checkBox_SaveFile);
            this.groupBox_SaveFile.Font = null;
            this.groupBox_SaveFile.Name = "groupBox_SaveFile";
            this.groupBox_SaveFile.TabStop = false;
            // 
            // groupBox_y97
            // 
            this.groupBox_y97.AccessibleDescription = null;
            this.groupBox_y97.AccessibleName = null;
            resources.ApplyResources(this.groupBox_y97, "groupBox_y97");
            this.groupBox_y97.BackgroundImage = null;
            this.groupBox_y97.Controls.Add(this.radioButton_Followy97);
            this.groupBox_y97.Controls.Add(this.radioButton_WriteEEPROM);
            this.groupBox_y97.Font = null;
            this.groupBox_y97.Name = "groupBox_y97";
            this.groupBox_y97.TabStop = false;
            // 
            // radioButton_Followy97
            // 
            this.radioButton_Followy97.AccessibleDescription = null;
            this.radioButton_Followy97.AccessibleName = null;
            resources.ApplyResources(this.radioButton_Followy97, "radioButton_Followy97");
            this.radioButton_Followy97.BackgroundImage = null;
            this.radioButton_Followy97.Font = null;
            this.radioButton_Followy97.Name = "radioButton_Followy97";
            this.radioButton_Followy97.TabStop = true;
            this.radioButton_Followy97.UseVisualStyleBackColor = true;
            // 
            // radioButton_WriteEEPROM
            // 
            this.radioButton_WriteEEPROM.AccessibleDescription = null;
            this.radioButton_WriteEEPROM.AccessibleName = null;
            resources.ApplyResources(this.radioButton_WriteEEPROM, "radioButton_WriteEEPROM");
            this.radioButton_WriteEEPROM.BackgroundImage = null;
            this.radioButton_WriteEEPROM.Checked = true;
            this.radioButton_WriteEEPROM.Font = null;
            this.radioButton_WriteEEPROM.Name = "radioButton_WriteEEPROM";
            this.radioButton_WriteEEPROM.TabStop = true;
            this.radioButton_WriteEEPROM.UseVisualStyleBackColor = true;
            // 
            // button_Customizable
            // 
            this.button_Customizable.AccessibleDescription = null;
            this.button_Customizable.AccessibleName = null;
            resources.ApplyResources(this.button_Customizable, "button_Customizable");
            this.button_Customizable.BackgroundImage = null;
            this.button_Customizable.Font = null;
            this.button_Customizable.Name = "button_Customizable";
            this.button_Customizable.UseVisualStyleBackColor = true;
            this.button_Customizable.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // button_SaveFile
            // 
            this.button_SaveFile.AccessibleDescription = null;
            this.button_SaveFile.AccessibleName = null;
            resources.ApplyResources(this.button_SaveFile, "button_SaveFile");
            this.button_SaveFile.BackgroundImage = null;
            this.button_SaveFile.Font = null;
            this.button_SaveFile.Name = "button_SaveFile";
            this.button_SaveFile.UseVisualStyleBackColor = true;
            this.button_SaveFile.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // textBox_Customizable
            // 
            this.textBox_Customizable.AccessibleDescription = null;
            this.textBox_Customizable.AccessibleName = null;
            resources.ApplyResources(this.textBox_Customizable, "textBox_Customizable");
            this.textBox_Customizable.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Customizable.BackgroundImage = null;
            this.textBox_Customizable.Font = null;
            this.textBox_Customizable.Name = "textBox_Customizable";
            this.textBox_Customizable.ReadOnly = true;
            // 
            // textBox_SaveFile
            // 
            this.textBox_SaveFile.AccessibleDescription = null;
            this.textBox_SaveFile.AccessibleName = null;
            resources.ApplyResources(this.textBox_SaveFile, "textBox_SaveFile");
            this.textBox_SaveFile.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_SaveFile.BackgroundImage = null;
            this.textBox_SaveFile.Font = null;
            this.textBox_SaveFile.Name = "textBox_SaveFile";
            this.textBox_SaveFile.ReadOnly = true;
            // 
            // checkBox_Customizable
            // 
            this.checkBox_Customizable.AccessibleDescription = null;
            this.checkBox_Customizable.AccessibleName = null;
            resources.ApplyResources(this.checkBox_Customizable, "checkBox_Customizable");
            this.checkBox_Customizable.BackgroundImage = null;
            this.checkBox_Customizable.Font = null;
            this.checkBox_Customizable.Name = "checkBox_Customizable";
            this.checkBox_Customizable.UseVisualStyleBackColor = true;
            this.checkBox_Customizable.CheckedChanged += new System.EventHandler(this.checkBox_Customizable_CheckedChanged);
            // 
            // checkBox_SaveFile
            // 
            this.checkBox_SaveFile.AccessibleDescription = null;
            this.checkBox_SaveFile.AccessibleName = null;
            resources.ApplyResources(this.checkBox_SaveFile, "checkBox_SaveFile");
            this.checkBox_SaveFile.BackgroundImage = null;
            this.checkBox_SaveFile.Font = null;
            this.checkBox_SaveFile.Name = "checkBox_SaveFile";
            this.checkBox_SaveFile.UseVisualStyleBackColor = true;
            this.checkBox_SaveFile.CheckedChanged += new System.EventHandler(this.checkBox_SaveFile_CheckedChanged);
            // 
            // button_Setting
            // 
            this.button_Setting.AccessibleDescription = null;
            this.button_Setting.AccessibleName = null;
            resources.ApplyResources(this.button_Setting, "button_Setting");
            this.button_Setting.BackgroundImage = null;
            this.button_Setting.Font = null;
            this.button_Setting.Name = "button_Setting";
            this.button_Setting.UseVisualStyleBackColor = true;
            this.button_Setting.Click += new System.EventHandler(this.button_Setting_Click);
            // 
            // Dialog_GModel
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.button_Setting);
            this.Controls.Add(this.groupBox_SaveFile);
            this.Controls.Add(this.groupBox_Culture);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_GModel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox_Culture.ResumeLayout(false);
            this.groupBox_Culture.PerformLayout();
            this.groupBox_SaveFile.ResumeLayout(false);
            this.groupBox_SaveFile.PerformLayout();
            this.groupBox_y97.ResumeLayout(false);
            this.groupBox_y97.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox_Culture;
        private System.Windows.Forms.ComboBox comboBox_Culture;
        private System.Windows.Forms.CheckBox checkBox_Culture;
        private System.Windows.Forms.GroupBox groupBox_SaveFile;
        private System.Windows.Forms.Button button_Customizable;
        private System.Windows.Forms.Button button_SaveFile;
        private System.Windows.Forms.TextBox textBox_Customizable;
        private System.Windows.Forms.TextBox textBox_SaveFile;
        private System.Windows.Forms.CheckBox checkBox_Customizable;
        private System.Windows.Forms.CheckBox checkBox_SaveFile;
        private System.Windows.Forms.Button button_Setting;
        private System.Windows.Forms.GroupBox groupBox_y97;
        private System.Windows.Forms.RadioButton radioButton_Followy97;
        private System.Windows.Forms.RadioButton radioButton_WriteEEPROM;
    }
}
