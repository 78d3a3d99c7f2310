namespace ALRIRIO
{
    partial class CustomizableLogicProgramInOutPropertyDialog
    {
        #region Required designer variables.

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_Number;
        private System.Windows.Forms.Label label_InOut;
        private CustomControl.CustomRangeNumericUpDown numericUpDown_Number;

        #endregion

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicProgramInOutPropertyDialog));
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_Number = new System.Windows.Forms.Label();
            this.label_InOut = new System.Windows.Forms.Label();
            this.numericUpDown_Number = new CustomControl.CustomRangeNumericUpDown();
            this.label_Range = new System.Windows.Forms.Label();
            this.panel_InOutInfo = new System.Windows.Forms.Panel();
            this.listBox_InOutInfo = new System.Windows.Forms.ListBox();
            this.label_InOutInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Number)).BeginInit();
            this.panel_InOutInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_Number
            // 
            resources.ApplyResources(this.label_Number, "label_Number");
            this.label_Number.Name = "label_Number";
            // 
            // label_InOut
            // 
            resources.ApplyResources(this.label_InOut, "label_InOut");
            this.label_InOut.Name = "label_InOut";
            // 
            // numericUpDown_Number
            // 
            resources.ApplyResources(this.numericUpDown_Number, "numericUpDown_Number");
            this.numericUpDown_Number.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDown_Number.Name = "numericUpDown_Number";
            this.numericUpDown_Number.UpDownMaximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_Number.UpDownMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label_Range
            // 
            resources.ApplyResources(this.label_Range, "label_Range");
            this.label_Range.Name = "label_Range";
            // 
            // panel_InOutInfo
            // 
            resources.ApplyResources(this.panel_InOutInfo, "panel_InOutInfo");
            this.panel_InOutInfo.Controls.Add(this.listBox_InOutInfo);
            this.panel_InOutInfo.Controls.Add(this.label_InOutInfo);
            this.panel_InOutInfo.Name = "panel_InOutInfo";
            // 
            // listBox_InOutInfo
            // 
            resources.ApplyResources(this.listBox_InOutInfo, "listBox_InOutInfo");
            this.listBox_InOutInfo.FormattingEnabled = true;
            this.listBox_InOutInfo.Items.AddRange(new object[] {
            resources.GetString("listBox_InOutInfo.Items")});
            this.listBox_InOutInfo.Name = "listBox_InOutInfo";
            // 
            // label_InOutInfo
            // 
            resources.ApplyResources(this.label_InOutInfo, "label_InOutInfo");
            this.label_InOutInfo.Name = "label_InOutInfo";
            // 
            // CustomizableLogicProgramInOutPropertyDialog
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.panel_InOutInfo);
            this.Controls.Add(this.numericUpDown_Number);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_Number);
            this.Controls.Add(this.label_Range);
            this.Controls.Add(this.label_InOut);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicProgramInOutPropertyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Number)).EndInit();
            this.panel_InOutInfo.ResumeLayout(false);
            this.panel_InOutInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label_Range;
        private System.Windows.Forms.Panel panel_InOutInfo;
        private System.Windows.Forms.ListBox listBox_InOutInfo;
        private System.Windows.Forms.Label label_InOutInfo;
    }
}
