/*
 * Displays one channel's settings as a single 600×24 row of six fixed-position labels, one per
 * column. Each label is exposed as a string property that reads or writes its text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VGX_RTM_Dialog
{
	/// <summary>
	/// 確認タブの1チャンネル分の表示行（CH名・項目名・表示形態・フィルタ・トリガ・Inv番号）
	/// 列の左端 x：CH 0、項目 50、表示形態 270、フィルタ 360、トリガ 460、Inv番号 560
	/// </summary>
	public class CHSetting : UserControl
	{
		private readonly Label label_ChName = NewLabel(0, 45);
		private readonly Label label_LineName = NewLabel(50, 215);
		private readonly Label label_ViewState = NewLabel(270, 85);
		private readonly Label label_AnalogFilter = NewLabel(360, 95);
		private readonly Label label_Trigger = NewLabel(460, 95);
		/// <summary>
		/// The Inv No column ends at 560 + 40 = 600, the full width of the row.
		/// </summary>
		private readonly Label label_InvNo = NewLabel(560, 40);

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CHSetting()
		{
			Size = new Size(600, 24);
			Controls.AddRange(new Control[] { label_ChName, label_LineName, label_ViewState, label_AnalogFilter, label_Trigger, label_InvNo });
		}

		public string ChName { get { return label_ChName.Text; } set { label_ChName.Text = value; } }

		public string LineName { get { return label_LineName.Text; } set { label_LineName.Text = value; } }

		public string ViewState { get { return label_ViewState.Text; } set { label_ViewState.Text = value; } }

		public string AnalogFilter { get { return label_AnalogFilter.Text; } set { label_AnalogFilter.Text = value; } }

		public string Trigger { get { return label_Trigger.Text; } set { label_Trigger.Text = value; } }

		public string InvNo { get { return label_InvNo.Text; } set { label_InvNo.Text = value; } }

		/// <summary>
		/// Static because field initializers can't call instance methods. Every label sits at y 4
		/// with height 18, and AutoEllipsis shows an ellipsis when text is wider than its column.
		/// </summary>
		private static Label NewLabel(int x, int width)
		{
			return new Label { Bounds = new Rectangle(x, 4, width, 18), AutoEllipsis = true };
		}
	}
}
