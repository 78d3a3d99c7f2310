/*
 * Lets the user pick what a line or colour setting applies to: the selected channel line, grid
 * lines, a cursor line, or the graph background. The four radio buttons map by index onto
 * SETTING_TYPE. A combo box choosing cursor A, B or the trigger is enabled only while the
 * cursor-line option is checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ALRIRIO;

namespace VGX_RTM_Dialog
{
	/// <summary>
	/// 線・色の設定対象を選ぶダイアログ（チャンネル線／グリッド線／カーソル線／グラフ背景色）
	/// </summary>
	public class Dialog_CursorSelect : Form
	{
		/// <summary>
		/// 設定対象
		/// </summary>
		public enum SETTING_TYPE
		{
			CH_LINE,			// 選択中チャンネルの線
			GRID_LINE,			// グリッド線
			CURSOR_LINE,		// カーソル線（A／B／トリガ）
			GRAPH_BACK_COLOR,	// グラフ背景色
		}

		/// <summary>
		/// The order must match the combo box items A, B, Trigger, since GetSelectedCurType indexes
		/// this array with the combo's selected index.
		/// </summary>
		private static readonly RealTimeTraceForm.GRP_CURSOR[] CursorKinds =
		{
			RealTimeTraceForm.GRP_CURSOR.A, RealTimeTraceForm.GRP_CURSOR.B, RealTimeTraceForm.GRP_CURSOR.Trigger
		};

		private readonly RadioButton[] radioButtons = new RadioButton[4];
		private readonly ComboBox comboBox_Cursor = new ComboBox();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Dialog_CursorSelect()
		{
			Text = ALRIRIO.Properties.Resources.Str_Linecolor;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(280, 175);

			// The resource must split into at least four comma-separated texts, in SETTING_TYPE
			// order; the buttons land at y 12, 40, 68 and 96.
			string[] texts = ALRIRIO.Properties.Resources.Str_LineSelect_Items.Split(',');
			for (int i = 0; i < radioButtons.Length; i++)
			{
				radioButtons[i] = new RadioButton { Text = texts[i], AutoSize = true, Location = new Point(12, 12 + i * 28) };
				radioButtons[i].CheckedChanged += radioButton_CheckedChanged;
				Controls.Add(radioButtons[i]);
			}

			// At y 66 the combo sits beside the third radio button at y 68, the cursor-line
			// option.
			comboBox_Cursor.SetBounds(130, 66, 138, 23);
			comboBox_Cursor.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Cursor.Items.AddRange(new object[] {
				ALRIRIO.Properties.Resources.Str_CursorA, ALRIRIO.Properties.Resources.Str_CursorB, ALRIRIO.Properties.Resources.Str_Trigger });
			comboBox_Cursor.SelectedIndex = 0;
			// Checking the first button fires CheckedChanged, which disables the combo box from
			// the start.
			radioButtons[0].Checked = true;

			Button ok = new Button { Text = ALRIRIO.Properties.Resources.Str_ButtonOK, DialogResult = DialogResult.OK };
			ok.SetBounds(112, 140, 75, 23);
			Button cancel = new Button { Text = ALRIRIO.Properties.Resources.Str_ButtonCancel, DialogResult = DialogResult.Cancel };
			cancel.SetBounds(193, 140, 75, 23);
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { comboBox_Cursor, ok, cancel });
		}

		/// <summary>
		/// 選択した設定対象
		/// </summary>
		public SETTING_TYPE GetSettingType()
		{
			// The checked button's index is cast straight to the enum, so button order and enum
			// order must agree.
			return (SETTING_TYPE)Array.FindIndex(radioButtons, r => r.Checked);
		}

		/// <summary>
		/// カーソル線のとき、選択したカーソル
		/// </summary>
		public RealTimeTraceForm.GRP_CURSOR GetSelectedCurType()
		{
			return CursorKinds[comboBox_Cursor.SelectedIndex];
		}

		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			comboBox_Cursor.Enabled = radioButtons[(int)SETTING_TYPE.CURSOR_LINE].Checked;
		}
	}
}
