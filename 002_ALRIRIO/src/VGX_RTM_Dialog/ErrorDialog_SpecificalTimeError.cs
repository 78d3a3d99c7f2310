/*
 * A warning dialog with a fixed single border and the system warning icon. Its OK button is also
 * the accept button, returns DialogResult.OK and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VGX_RTM_Dialog
{
	public partial class ErrorDialog_SpecificalTimeError : Form
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ErrorDialog_SpecificalTimeError()
		{
			InitializeComponent();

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
			this.Close();
		}
	}
}
