using System;
using System.Windows.Forms;

namespace ALRIRIO.FormSource.CustomizedLogic.IncwerweWrite {
    public class InverterWritingForm : Form {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button_stop;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.ProgressBar progressBar1;
        private Label lblMessage;

        /// <summary>
        /// Constructor.
        /// </summary>
        public InverterWritingForm() {
            InitializeComponent();
        }

        #region "Property"
        /// <summary>
        /// Maximum
        /// </summary>
        public int Maximum {
            get {
                return this.progressBar1.Maximum;
            }
            set {
                this.progressBar1.Maximum = value;
            }
        }

        /// <summary>
        /// Minimum
        /// </summary>
        public int Minimum {
            get {
                return this.progressBar1.Minimum;
            }
            set {
                this.progressBar1.Minimum = value;
            }
        }

        /// <summary>
        /// Value
        /// </summary>
        public int Value {
            get {
                return this.progressBar1.Value;
            }
            set {
                this.progressBar1.Value = value;
            }
        }

        /// <summary>
        /// EnableOK
        /// </summary>
        public bool EnableOK {
            get {
                return this.button_OK.Enabled;
            }
            set {
                this.button_OK.Enabled = value;
                this.button_stop.Enabled = !this.button_OK.Enabled;
            }
        }

        /// <summary>
        /// Message
        /// </summary>
        public string Message {
            get {
                return this.lblMessage.Text;
            }
            set {
                this.lblMessage.Text = value;
            }
        }
        #endregion

        #region "Event"
        /// <summary>
        /// StopButtonClickedイベント
        /// </summary>
        public event INVWriteStpButtonClickedHandler StopButtonClicked;

        /// <summary>
        /// Stopボタンクリック
        /// </summary>
        private void button2_Click(object sender, EventArgs e) {
            // ボタンGray Out
            this.button_stop.Enabled = false;
            this.lblMessage.Text = Properties.Resources.Custom_InvWriteStoping_Message;

            // Stopメソッド
            if (this.StopButtonClicked != null) {
                this.StopButtonClicked(this, e);
            }
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e) {
            // Close
            this.Close();
        }
        #endregion

        #region "Public Function"
        /// <summary>
        /// メッセージボックス表示
        /// </summary>
        public void ShowMessageDialog(string text, string caption, MessageBoxButtons button, MessageBoxIcon icon) {
            // メッセージボックス
            MessageBox.Show(this, text, caption, button, icon);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InverterWritingForm));
            this.button_stop = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_stop
            // 
            this.button_stop.AccessibleDescription = null;
            this.button_stop.AccessibleName = null;
            resources.ApplyResources(this.button_stop, "button_stop");
            this.button_stop.BackgroundImage = null;
            this.button_stop.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_stop.Font = null;
            this.button_stop.Name = "button_stop";
            this.button_stop.UseVisualStyleBackColor = true;
            this.button_stop.Click += new System.EventHandler(this.button2_Click);
            // 
            // button_OK
            // 
            this.button_OK.AccessibleDescription = null;
            this.button_OK.AccessibleName = null;
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.BackgroundImage = null;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = null;
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.AccessibleDescription = null;
            this.progressBar1.AccessibleName = null;
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.BackgroundImage = null;
            this.progressBar1.Font = null;
            this.progressBar1.Name = "progressBar1";
            // 
            // lblMessage
            // 
            this.lblMessage.AccessibleDescription = null;
            this.lblMessage.AccessibleName = null;
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Font = null;
            this.lblMessage.Name = "lblMessage";
            // 
            // InverterWritingForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button_stop);
            this.Controls.Add(this.button_OK);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InverterWritingForm";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
