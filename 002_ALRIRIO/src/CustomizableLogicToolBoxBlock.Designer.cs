namespace ALRIRIO
{
    partial class CustomizableLogicToolBoxBlock
    {
        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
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

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.label_BlockName = new System.Windows.Forms.Label();
			this.panel = new System.Windows.Forms.Panel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.splitterLine = new CustomControl.SplitterLine();
			this.SuspendLayout();
			// 
			// label_BlockName
			// 
			this.label_BlockName.AutoSize = true;
			this.label_BlockName.Location = new System.Drawing.Point(3, 5);
			this.label_BlockName.Name = "label_BlockName";
			this.label_BlockName.Size = new System.Drawing.Size(23, 12);
			this.label_BlockName.TabIndex = 0;
			this.label_BlockName.Text = "***";
			// 
			// panel
			// 
			this.panel.Location = new System.Drawing.Point(1, 20);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(70, 40);
			this.panel.TabIndex = 3;
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 10000;
			this.toolTip.InitialDelay = 10;
			this.toolTip.ReshowDelay = 10;
			this.toolTip.ShowAlways = true;
			// 
			// splitterLine
			// 
			this.splitterLine.BackColor = System.Drawing.Color.Transparent;
			this.splitterLine.Location = new System.Drawing.Point(32, 3);
			this.splitterLine.MinimumSize = new System.Drawing.Size(6, 6);
			this.splitterLine.Name = "splitterLine";
			this.splitterLine.Size = new System.Drawing.Size(39, 14);
			this.splitterLine.TabIndex = 1;
			// 
			// CustomizableLogicToolBoxBlock
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel);
			this.Controls.Add(this.splitterLine);
			this.Controls.Add(this.label_BlockName);
			this.MinimumSize = new System.Drawing.Size(72, 62);
			this.Name = "CustomizableLogicToolBoxBlock";
			this.Size = new System.Drawing.Size(72, 62);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label_BlockName;
        private CustomControl.SplitterLine splitterLine;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
