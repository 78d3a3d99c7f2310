namespace ALRIRIO.FormSource.CustomizedLogic.IncwerweWrite {
    public class InverterWriteForm : System.Windows.Forms.Form {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button_Run;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label lbl_Message;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Constructor.
        /// </summary>
        public InverterWriteForm() {
            InitializeComponent();
        }

        #region "Property"
        /// <summary>
        /// Title
        /// </summary>
        public string Title {
            get {
                return this.Text;
            }
            set {
                this.Text = value;
            }
        }

        /// <summary>
        /// Message
        /// </summary>
        public string Message {
            get {
                return this.lbl_Message.Text;
            }
            set {
                this.lbl_Message.Text = value;
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InverterWriteForm));
            this.button_Run = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.lbl_Message = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Run
            // 
            this.button_Run.AccessibleDescription = null;
            this.button_Run.AccessibleName = null;
            resources.ApplyResources(this.button_Run, "button_Run");
            this.button_Run.BackgroundImage = null;
            this.button_Run.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Run.Font = null;
            this.button_Run.Name = "button_Run";
            this.button_Run.UseVisualStyleBackColor = true;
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
            // lbl_Message
            // 
            this.lbl_Message.AccessibleDescription = null;
            this.lbl_Message.AccessibleName = null;
            resources.ApplyResources(this.lbl_Message, "lbl_Message");
            this.lbl_Message.Font = null;
            this.lbl_Message.Name = "lbl_Message";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // InverterWriteForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbl_Message);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Run);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InverterWriteForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
