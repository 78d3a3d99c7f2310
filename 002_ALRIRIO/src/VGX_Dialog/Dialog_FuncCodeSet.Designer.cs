namespace VGX_Dialog
{
    partial class Dialog_FuncCodeSet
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_FuncCodeSet));
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.FuncCodeSet_SpinBox = new Dialog_FuncCodeSet.ExtendedNumericUpDown();
            this.label_Code = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.FuncCodeSet_SpinBox)).BeginInit();
            this.SuspendLayout();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FuncCodeSet_SpinBox
            // 
            resources.ApplyResources(this.FuncCodeSet_SpinBox, "FuncCodeSet_SpinBox");
            this.FuncCodeSet_SpinBox.Name = "FuncCodeSet_SpinBox";
            this.FuncCodeSet_SpinBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FuncCodeSet_SpinBox_KeyDown);
            this.FuncCodeSet_SpinBox.Leave += new System.EventHandler(this.FuncCodeSet_SpinBox_Leave);
            // 
            // label_Code
            // 
            resources.ApplyResources(this.label_Code, "label_Code");
            this.label_Code.Name = "label_Code";
            // 
            // Dialog_FuncCodeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_Code);
            this.Controls.Add(this.FuncCodeSet_SpinBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_FuncCodeSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.FuncCodeSet_SpinBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label1;
        private Dialog_FuncCodeSet.ExtendedNumericUpDown FuncCodeSet_SpinBox;
        private System.Windows.Forms.Label label_Code;
    }
}
