using System;
using System.Drawing;
using System.Windows.Forms;

namespace VGX_RTM_Dialog
{
	/// <summary>
	/// 正整数入力警告ダイアログ
	/// </summary>
	public partial class ErrorDialog_PositiveIntInputWarning : Form
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ErrorDialog_PositiveIntInputWarning()
		{
			InitializeComponent();

			// Set after InitializeComponent so it overrides the resource layout and the dialog
			// cannot be resized.
			this.FormBorderStyle = FormBorderStyle.FixedSingle;

			this.Icon_Box.Image
				= SystemIcons.Warning.ToBitmap();
		}

		/// <summary>
		/// [OK]ボタン押下時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_OK_Click(object sender, EventArgs e)
		{
			// Disposing makes this instance unusable; the caller must create a new dialog for each
			// warning.
			this.Dispose();
		}
	}
}
