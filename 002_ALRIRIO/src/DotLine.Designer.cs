namespace ALRIRIO
{
    partial class DotLine
    {
        // 覆蓋Control的Dispose方法_定在此给出
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region ﾗ・ｼﾆｲ・｣・｣・

        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DotLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Name = "DotLine";
            this.Size = new System.Drawing.Size(10, 72);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
