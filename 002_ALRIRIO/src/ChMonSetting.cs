/*
 * Shows one channel's monitoring row as a user control made of a picture box, three labels and
 * three read-only text boxes, whose text, position and size come from the control's resources. The
 * public properties hand these child controls out directly, so callers set their Text or images
 * themselves rather than through methods here.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
 
namespace ALRIRIO {
	/// <summary>
	/// ChMonSetting の概要の説明です。
	/// </summary>
	public class ChMonSetting : System.Windows.Forms.UserControl {
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_ANA_CH1_A;
		private System.Windows.Forms.PictureBox pictureBox_C_ANA_CH1;
		/// <summary>
		/// Read-only and left out of the Tab order, so these boxes only display values.
		/// </summary>
		private System.Windows.Forms.TextBox textBox_ANA_CH1_A;
		private System.Windows.Forms.TextBox textBox_ANA_CH1_B;
		private System.Windows.Forms.Label label_ANA_CH1_B;
		private System.Windows.Forms.TextBox textBox_ANA_CH1_AB;
		private System.Windows.Forms.Label label_ANA_CH1_AB;

		public ChMonSetting() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Each setter only reassigns the backing field; the control that InitializeComponent
		/// already placed in Controls stays there and is not replaced.
		/// </summary>
		public System.Windows.Forms.Label CHName {
			get { return label_ANA_CH1_A; }
			set { label_ANA_CH1_A = value; }
		}

		public System.Windows.Forms.PictureBox CHPict {
			get { return pictureBox_C_ANA_CH1; }
			set { pictureBox_C_ANA_CH1 = value; }
		}

		public System.Windows.Forms.Label LineName {
			get { return label_ANA_CH1_B; }
			set { label_ANA_CH1_B = value; }
		}

		public System.Windows.Forms.Label UnitName {
			get { return label_ANA_CH1_AB; }
			set { label_ANA_CH1_AB = value; }
		}

		public System.Windows.Forms.TextBox GraphDataA {
			get { return textBox_ANA_CH1_A; }
			set { textBox_ANA_CH1_A = value; }
		}

		public System.Windows.Forms.TextBox GraphDataB {
			get { return textBox_ANA_CH1_B; }
			set { textBox_ANA_CH1_B = value; }
		}

		public System.Windows.Forms.TextBox GraphDataAB {
			get { return textBox_ANA_CH1_AB; }
			set { textBox_ANA_CH1_AB = value; }
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Nothing shown assigns components, so it stays null and the check keeps Dispose from
			// calling through a null reference.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChMonSetting));
            this.label_ANA_CH1_A = new System.Windows.Forms.Label();
            this.pictureBox_C_ANA_CH1 = new System.Windows.Forms.PictureBox();
            this.textBox_ANA_CH1_A = new System.Windows.Forms.TextBox();
            this.textBox_ANA_CH1_B = new System.Windows.Forms.TextBox();
            this.label_ANA_CH1_B = new System.Windows.Forms.Label();
            this.textBox_ANA_CH1_AB = new System.Windows.Forms.TextBox();
            this.label_ANA_CH1_AB = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C_ANA_CH1)).BeginInit();
            this.SuspendLayout();
            // 
            // label_ANA_CH1_A
            // 
            resources.ApplyResources(this.label_ANA_CH1_A, "label_ANA_CH1_A");
            this.label_ANA_CH1_A.Name = "label_ANA_CH1_A";
            // 
            // pictureBox_C_ANA_CH1
            // 
            this.pictureBox_C_ANA_CH1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.pictureBox_C_ANA_CH1, "pictureBox_C_ANA_CH1");
            this.pictureBox_C_ANA_CH1.Name = "pictureBox_C_ANA_CH1";
            this.pictureBox_C_ANA_CH1.TabStop = false;
            // 
            // textBox_ANA_CH1_A
            // 
            resources.ApplyResources(this.textBox_ANA_CH1_A, "textBox_ANA_CH1_A");
            this.textBox_ANA_CH1_A.Name = "textBox_ANA_CH1_A";
            this.textBox_ANA_CH1_A.ReadOnly = true;
            this.textBox_ANA_CH1_A.TabStop = false;
            // 
            // textBox_ANA_CH1_B
            // 
            resources.ApplyResources(this.textBox_ANA_CH1_B, "textBox_ANA_CH1_B");
            this.textBox_ANA_CH1_B.Name = "textBox_ANA_CH1_B";
            this.textBox_ANA_CH1_B.ReadOnly = true;
            this.textBox_ANA_CH1_B.TabStop = false;
            // 
            // label_ANA_CH1_B
            // 
            this.label_ANA_CH1_B.AutoEllipsis = true;
            resources.ApplyResources(this.label_ANA_CH1_B, "label_ANA_CH1_B");
            this.label_ANA_CH1_B.Name = "label_ANA_CH1_B";
            // 
            // textBox_ANA_CH1_AB
            // 
            resources.ApplyResources(this.textBox_ANA_CH1_AB, "textBox_ANA_CH1_AB");
            this.textBox_ANA_CH1_AB.Name = "textBox_ANA_CH1_AB";
            this.textBox_ANA_CH1_AB.ReadOnly = true;
            this.textBox_ANA_CH1_AB.TabStop = false;
            // 
            // label_ANA_CH1_AB
            // 
            this.label_ANA_CH1_AB.AutoEllipsis = true;
            resources.ApplyResources(this.label_ANA_CH1_AB, "label_ANA_CH1_AB");
            this.label_ANA_CH1_AB.Name = "label_ANA_CH1_AB";
            // 
            // ChMonSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_ANA_CH1_A);
            this.Controls.Add(this.pictureBox_C_ANA_CH1);
            this.Controls.Add(this.textBox_ANA_CH1_A);
            this.Controls.Add(this.textBox_ANA_CH1_B);
            this.Controls.Add(this.label_ANA_CH1_B);
            this.Controls.Add(this.textBox_ANA_CH1_AB);
            this.Controls.Add(this.label_ANA_CH1_AB);
            this.Name = "ChMonSetting";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C_ANA_CH1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}
