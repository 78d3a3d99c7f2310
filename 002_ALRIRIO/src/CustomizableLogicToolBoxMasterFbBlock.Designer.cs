namespace ALRIRIO
{
    partial class CustomizableLogicToolBoxMasterFbBlock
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

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicToolBoxMasterFbBlock));
            this.contextMenuStrip = new CustomControl.ExtensionContextMenuStrip(this.components);
            this.menuItem_Property = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // contextMenuStrip
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Property});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // menuItem_Property
            this.menuItem_Property.Name = "menuItem_Property";
            resources.ApplyResources(this.menuItem_Property, "menuItem_Property");
            this.menuItem_Property.Click += new System.EventHandler(this.menuItem_Property_Click);
            // CustomizableLogicToolBoxMasterFbBlock
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CustomizableLogicToolBoxMasterFbBlock";
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private CustomControl.ExtensionContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Property;
    }
}
