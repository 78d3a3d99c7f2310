namespace ALRIRIO.FormSource.RealTimeTrace.Dialog
{
    partial class Dialog_InvSelect
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_InvSelect));
            this.label_tips = new System.Windows.Forms.Label();
            this.label_Inv = new System.Windows.Forms.Label();
            this.comboBox_InvSelect = new System.Windows.Forms.ComboBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.pictureBox_Question = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Question)).BeginInit();
            this.SuspendLayout();
            // 
            // label_tips
            // 
            resources.ApplyResources(this.label_tips, "label_tips");
            this.label_tips.Name = "label_tips";
            // 
            // label_Inv
            // 
            resources.ApplyResources(this.label_Inv, "label_Inv");
            this.label_Inv.Name = "label_Inv";
            // 
            // comboBox_InvSelect
            // 
            this.comboBox_InvSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_InvSelect.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_InvSelect, "comboBox_InvSelect");
            this.comboBox_InvSelect.Name = "comboBox_InvSelect";
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // pictureBox_Question
            // 
            resources.ApplyResources(this.pictureBox_Question, "pictureBox_Question");
            this.pictureBox_Question.Name = "pictureBox_Question";
            this.pictureBox_Question.TabStop = false;
            // 
            // Dialog_InvSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox_Question);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.comboBox_InvSelect);
            this.Controls.Add(this.label_Inv);
            this.Controls.Add(this.label_tips);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Dialog_InvSelect";
            this.Load += new System.EventHandler(this.Dialog_InvSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Question)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_tips;
        private System.Windows.Forms.Label label_Inv;
        private System.Windows.Forms.ComboBox comboBox_InvSelect;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.PictureBox pictureBox_Question;
    }
}
