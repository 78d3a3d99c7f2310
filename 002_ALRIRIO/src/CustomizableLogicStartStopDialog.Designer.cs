namespace ALRIRIO
{
    partial class CustomizableLogicStartStopDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicStartStopDialog));
            this.label_INV = new System.Windows.Forms.Label();
            this.button_Start = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.comboBox_INV_Target = new ALRIRIO.INVTargetComboBox();
            this.SuspendLayout();
            // 
            // label_INV
            // 
            this.label_INV.AccessibleDescription = null;
            this.label_INV.AccessibleName = null;
            resources.ApplyResources(this.label_INV, "label_INV");
            this.label_INV.Font = null;
            this.label_INV.Name = "label_INV";
            // 
            // button_Start
            // 
            this.button_Start.AccessibleDescription = null;
            this.button_Start.AccessibleName = null;
            resources.ApplyResources(this.button_Start, "button_Start");
            this.button_Start.BackgroundImage = null;
            this.button_Start.Font = null;
            this.button_Start.Name = "button_Start";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.AccessibleDescription = null;
            this.button_Stop.AccessibleName = null;
            resources.ApplyResources(this.button_Stop, "button_Stop");
            this.button_Stop.BackgroundImage = null;
            this.button_Stop.Font = null;
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.AccessibleDescription = null;
            this.button_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.BackgroundImage = null;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = null;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // comboBox_INV_Target
            // 
            this.comboBox_INV_Target.AccessibleDescription = null;
            this.comboBox_INV_Target.AccessibleName = null;
            resources.ApplyResources(this.comboBox_INV_Target, "comboBox_INV_Target");
            this.comboBox_INV_Target.BackgroundImage = null;
            this.comboBox_INV_Target.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_INV_Target.Font = null;
            this.comboBox_INV_Target.FormattingEnabled = true;
            this.comboBox_INV_Target.Name = "comboBox_INV_Target";
            // 
            // CustomizableLogicStartStopDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Stop);
            this.Controls.Add(this.button_Start);
            this.Controls.Add(this.comboBox_INV_Target);
            this.Controls.Add(this.label_INV);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicStartStopDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private INVTargetComboBox comboBox_INV_Target;
        private System.Windows.Forms.Label label_INV;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.Button button_Stop;
        private System.Windows.Forms.Button button_Cancel;
    }
}
