/*
 * Wraps one check box that turns a channel's display on or off, tagged with the index given at
 * construction. Other code registers handlers through AddObserver_Visible. Every change of the
 * check state, whether by the user, SetViewStatus or EnableVisible, reaches those handlers with
 * this control as sender and null event arguments.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO {
	/// <summary>
	/// ChViewSetting の概要の説明です。
	/// </summary>
	public class ChViewSetting : System.Windows.Forms.UserControl {

		private readonly int index;

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox checkBox_View;

		public ChViewSetting(int nIndex) {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			index = nIndex;
		}

		private ChViewSetting() {
		}

		public void SetViewStatus(int status) {
			// Only 1 checks the box; 0, 2 or -1 all clear it.
			if( status == 1 ) {
				checkBox_View.Checked = true;
			}
			else {
				checkBox_View.Checked = false;
			}
		}

		public int Index {
			get { return index; }
		}

		#region イベント設定
		private event System.EventHandler visibleHandler;

		public void AddObserver_Visible(System.EventHandler handler) {
			visibleHandler += handler;
		}

		public void EnableVisible(bool enable) {
			checkBox_View.Enabled = enable;

			// 非表示にするとき、非表示・格納にする
			if( !enable && checkBox_View.Checked ) {
				checkBox_View.Checked = false;
			}
		}

		public bool isVisible() {
			return checkBox_View.Checked;
		}
		#endregion

		private void checkBox_View_CheckedChanged(object sender, System.EventArgs e) {
			// With no observers registered the event is null, and invoking it would throw.
			if( visibleHandler == null ) {
				return;
			}
			visibleHandler( this, null );
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChViewSetting));
            this.checkBox_View = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBox_View
            // 
            resources.ApplyResources(this.checkBox_View, "checkBox_View");
            this.checkBox_View.Name = "checkBox_View";
            this.checkBox_View.UseVisualStyleBackColor = true;
            this.checkBox_View.CheckedChanged += new System.EventHandler(this.checkBox_View_CheckedChanged);
            // 
            // ChViewSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_View);
            this.Name = "ChViewSetting";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}
