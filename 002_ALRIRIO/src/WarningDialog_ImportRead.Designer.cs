namespace ALRIRIO
{
    partial class WarningDialog_ImportRead
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningDialog_ImportRead));
            this.button_Continue = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_Warning = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_Continue
            // 
            this.button_Continue.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.button_Continue, "button_Continue");
            this.button_Continue.Name = "button_Continue";
            this.button_Continue.UseVisualStyleBackColor = true;
            this.button_Continue.Click += new System.EventHandler(this.WarningDialog_ImportRead_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.WarningDialog_ImportRead_Cancel_Click);
            // 
            // label_Warning
            // 
            resources.ApplyResources(this.label_Warning, "label_Warning");
            this.label_Warning.Name = "label_Warning";
            // 
            // WarningDialog_ImportRead
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_Warning);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Continue);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WarningDialog_ImportRead";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_Continue;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_Warning;

    }
}
