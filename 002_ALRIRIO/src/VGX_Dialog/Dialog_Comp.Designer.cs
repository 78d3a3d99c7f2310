namespace VGX_Dialog
{
    partial class Dialog_Comp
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

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_Comp));
            this.Icon_imgBox = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_Inv = new System.Windows.Forms.Button();
            this.button_File = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.checkBox_ReadOnly = new System.Windows.Forms.CheckBox();
            this.checkBox_CommCode = new System.Windows.Forms.CheckBox();
            this.checkBox_HWAdjustment = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.Icon_imgBox)).BeginInit();
            this.SuspendLayout();
            // 
            // Icon_imgBox
            // 
            resources.ApplyResources(this.Icon_imgBox, "Icon_imgBox");
            this.Icon_imgBox.Name = "Icon_imgBox";
            this.Icon_imgBox.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button_Inv
            // 
            resources.ApplyResources(this.button_Inv, "button_Inv");
            this.button_Inv.Name = "button_Inv";
            this.button_Inv.UseVisualStyleBackColor = true;
            this.button_Inv.Click += new System.EventHandler(this.button_Inv_Click);
            // 
            // button_File
            // 
            resources.ApplyResources(this.button_File, "button_File");
            this.button_File.Name = "button_File";
            this.button_File.UseVisualStyleBackColor = true;
            this.button_File.Click += new System.EventHandler(this.button_File_Click);
            // 
            // button_Close
            // 
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.Name = "button_Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // checkBox_ReadOnly
            // 
            resources.ApplyResources(this.checkBox_ReadOnly, "checkBox_ReadOnly");
            this.checkBox_ReadOnly.Name = "checkBox_ReadOnly";
            // 
            // checkBox_CommCode
            // 
            resources.ApplyResources(this.checkBox_CommCode, "checkBox_CommCode");
            this.checkBox_CommCode.Name = "checkBox_CommCode";
            // 
            // checkBox_HWAdjustment
            // 
            resources.ApplyResources(this.checkBox_HWAdjustment, "checkBox_HWAdjustment");
            this.checkBox_HWAdjustment.Name = "checkBox_HWAdjustment";
            // 
            // Dialog_Comp
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Close;
            this.Controls.Add(this.checkBox_HWAdjustment);
            this.Controls.Add(this.checkBox_CommCode);
            this.Controls.Add(this.checkBox_ReadOnly);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_File);
            this.Controls.Add(this.button_Inv);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Icon_imgBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_Comp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.Icon_imgBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox Icon_imgBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_Inv;
        private System.Windows.Forms.Button button_File;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.CheckBox checkBox_ReadOnly;
        private System.Windows.Forms.CheckBox checkBox_CommCode;
        private System.Windows.Forms.CheckBox checkBox_HWAdjustment;
    }
}
