namespace VGX_Dialog
{
    partial class Dialog_Initialization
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_Initialization));
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.comboBox_Capacity = new System.Windows.Forms.ComboBox();
            this.label_Capacity = new System.Windows.Forms.Label();
            this.comboBox_Voltage = new System.Windows.Forms.ComboBox();
            this.label_Voltage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Icon_Box = new System.Windows.Forms.PictureBox();
            this.comboBox_Type = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_Select = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.FIT_button_Change = new System.Windows.Forms.Button();
            this.label_NowFileData = new System.Windows.Forms.Label();
            this.FIT_label_NowFile = new System.Windows.Forms.Label();
            this.label_ReadDateData = new System.Windows.Forms.Label();
            this.FIT_label_ReadDate = new System.Windows.Forms.Label();
            this.comboBox_INVCapa = new System.Windows.Forms.ComboBox();
            this.label_INVCapa = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.Icon_Box)).BeginInit();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // comboBox_Capacity
            // 
            resources.ApplyResources(this.comboBox_Capacity, "comboBox_Capacity");
            this.comboBox_Capacity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Capacity.FormattingEnabled = true;
            this.comboBox_Capacity.Name = "comboBox_Capacity";
            // 
            // label_Capacity
            // 
            resources.ApplyResources(this.label_Capacity, "label_Capacity");
            this.label_Capacity.Name = "label_Capacity";
            // 
            // comboBox_Voltage
            // 
            resources.ApplyResources(this.comboBox_Voltage, "comboBox_Voltage");
            this.comboBox_Voltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Voltage.FormattingEnabled = true;
            this.comboBox_Voltage.Name = "comboBox_Voltage";
            // 
            // label_Voltage
            // 
            resources.ApplyResources(this.label_Voltage, "label_Voltage");
            this.label_Voltage.Name = "label_Voltage";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Icon_Box
            // 
            resources.ApplyResources(this.Icon_Box, "Icon_Box");
            this.Icon_Box.Name = "Icon_Box";
            this.Icon_Box.TabStop = false;
            // 
            // comboBox_Type
            // 
            resources.ApplyResources(this.comboBox_Type, "comboBox_Type");
            this.comboBox_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Type.FormattingEnabled = true;
            this.comboBox_Type.Name = "comboBox_Type";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBox_Select
            // 
            resources.ApplyResources(this.comboBox_Select, "comboBox_Select");
            this.comboBox_Select.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Select.FormattingEnabled = true;
            this.comboBox_Select.Name = "comboBox_Select";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // FIT_button_Change
            // 
            resources.ApplyResources(this.FIT_button_Change, "FIT_button_Change");
            this.FIT_button_Change.Name = "FIT_button_Change";
            this.FIT_button_Change.UseVisualStyleBackColor = true;
            this.FIT_button_Change.Click += new System.EventHandler(this.FIT_button_Change_Click);
            // 
            // label_NowFileData
            // 
            resources.ApplyResources(this.label_NowFileData, "label_NowFileData");
            this.label_NowFileData.Name = "label_NowFileData";
            // 
            // FIT_label_NowFile
            // 
            resources.ApplyResources(this.FIT_label_NowFile, "FIT_label_NowFile");
            this.FIT_label_NowFile.Name = "FIT_label_NowFile";
            // 
            // label_ReadDateData
            // 
            resources.ApplyResources(this.label_ReadDateData, "label_ReadDateData");
            this.label_ReadDateData.Name = "label_ReadDateData";
            // 
            // FIT_label_ReadDate
            // 
            resources.ApplyResources(this.FIT_label_ReadDate, "FIT_label_ReadDate");
            this.FIT_label_ReadDate.Name = "FIT_label_ReadDate";
            // 
            // comboBox_INVCapa
            // 
            resources.ApplyResources(this.comboBox_INVCapa, "comboBox_INVCapa");
            this.comboBox_INVCapa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_INVCapa.FormattingEnabled = true;
            this.comboBox_INVCapa.Name = "comboBox_INVCapa";
            // 
            // label_INVCapa
            // 
            resources.ApplyResources(this.label_INVCapa, "label_INVCapa");
            this.label_INVCapa.Name = "label_INVCapa";
            // 
            // Dialog_Initialization
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.comboBox_INVCapa);
            this.Controls.Add(this.label_INVCapa);
            this.Controls.Add(this.FIT_button_Change);
            this.Controls.Add(this.label_NowFileData);
            this.Controls.Add(this.FIT_label_NowFile);
            this.Controls.Add(this.label_ReadDateData);
            this.Controls.Add(this.FIT_label_ReadDate);
            this.Controls.Add(this.comboBox_Select);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox_Type);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Icon_Box);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_Capacity);
            this.Controls.Add(this.label_Capacity);
            this.Controls.Add(this.comboBox_Voltage);
            this.Controls.Add(this.label_Voltage);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_Initialization";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Dialog_Initialization_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Icon_Box)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.ComboBox comboBox_Capacity;
        private System.Windows.Forms.Label label_Capacity;
        private System.Windows.Forms.ComboBox comboBox_Voltage;
        private System.Windows.Forms.Label label_Voltage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox Icon_Box;
        private System.Windows.Forms.ComboBox comboBox_Type;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_Select;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button FIT_button_Change;
        private System.Windows.Forms.Label label_NowFileData;
        private System.Windows.Forms.Label FIT_label_NowFile;
        private System.Windows.Forms.Label label_ReadDateData;
        private System.Windows.Forms.Label FIT_label_ReadDate;
        private System.Windows.Forms.ComboBox comboBox_INVCapa;
        private System.Windows.Forms.Label label_INVCapa;
    }
}
