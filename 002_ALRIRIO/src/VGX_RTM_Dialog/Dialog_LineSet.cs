/*
 * Edits a line's colour, kind and thickness in a modal form. The constructor clamps the incoming
 * values into the controls, and the "..." button changes the swatch panel's colour through a
 * ColorDialog. The panel's BackColor is the only place the chosen colour is held. After the form
 * closes, getLineData reads all three values back from the controls and converts the colour to a
 * Win32 value again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VGX_RTM_Dialog
{
	/// <summary>
	/// 線の設定ダイアログ（色・線種・太さ）
	/// 色は Win32 の COLORREF 値、線種はグラフの線種番号（0:実線 1:破線 2:点線 3:一点鎖線 4:二点鎖線）
	/// </summary>
	public class Dialog_LineSet : Form
	{
		/// <summary>
		/// The kind combo's entries come from a comma-separated resource string, and the number of
		/// names sets the valid range for the kind index.
		/// </summary>
		private readonly string[] LineKindNames = ALRIRIO.Properties.Resources.Str_LineKinds.Split(',');

		private readonly Button button_Color = new Button();
		private readonly Panel panel_Color = new Panel();
		private readonly ComboBox comboBox_Kind = new ComboBox();
		private readonly NumericUpDown numericUpDown_Thickness = new NumericUpDown();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="color">線の色（COLORREF）</param>
		/// <param name="kind">線種</param>
		/// <param name="thickness">太さ</param>
		public Dialog_LineSet(uint color, short kind, short thickness)
		{
			Text = ALRIRIO.Properties.Resources.Str_Linecolor;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(260, 150);

			AddLabel(ALRIRIO.Properties.Resources.Str_Linecolor, 12);
			panel_Color.SetBounds(100, 12, 60, 23);
			panel_Color.BorderStyle = BorderStyle.FixedSingle;
			// The uint is reinterpreted as int for FromWin32, and getLineData casts the other way,
			// so a colour passes through unchanged if the user does not pick a new one.
			panel_Color.BackColor = ColorTranslator.FromWin32((int)color);
			button_Color.SetBounds(170, 12, 75, 23);
			button_Color.Text = "...";
			button_Color.Click += button_Color_Click;

			AddLabel(ALRIRIO.Properties.Resources.Str_LineType, 45);
			comboBox_Kind.SetBounds(100, 45, 145, 23);
			comboBox_Kind.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Kind.Items.AddRange(LineKindNames);
			// An out-of-range kind falls back to the first entry; for example, kind -1 or kind 7
			// with five names selects index 0.
			comboBox_Kind.SelectedIndex = (0 <= kind && kind < LineKindNames.Length) ? kind : 0;

			AddLabel(ALRIRIO.Properties.Resources.Str_LineThickness, 78);
			numericUpDown_Thickness.SetBounds(100, 78, 60, 23);
			numericUpDown_Thickness.Minimum = 1;
			numericUpDown_Thickness.Maximum = 10;
			// The value is clamped before assignment because NumericUpDown.Value throws outside
			// Minimum..Maximum; thickness 0 shows as 1 and 15 shows as 10.
			numericUpDown_Thickness.Value = Math.Max(1, Math.Min(10, (int)thickness));

			// OK and Cancel close the form only through their DialogResult, and Enter and Esc map
			// to them through AcceptButton and CancelButton.
			Button ok = new Button { Text = ALRIRIO.Properties.Resources.Str_ButtonOK, DialogResult = DialogResult.OK };
			ok.SetBounds(89, 115, 75, 23);
			Button cancel = new Button { Text = ALRIRIO.Properties.Resources.Str_ButtonCancel, DialogResult = DialogResult.Cancel };
			cancel.SetBounds(170, 115, 75, 23);
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { panel_Color, button_Color, comboBox_Kind, numericUpDown_Thickness, ok, cancel });
		}

		/// <summary>
		/// 設定した線の情報を返す
		/// </summary>
		public void getLineData(out uint color, out short kind, out short thickness)
		{
			// The values are read straight from the controls whatever the dialog result was, so
			// the caller decides whether to use them.
			color = (uint)ColorTranslator.ToWin32(panel_Color.BackColor);
			kind = (short)comboBox_Kind.SelectedIndex;
			thickness = (short)numericUpDown_Thickness.Value;
		}

		private void AddLabel(string text, int y)
		{
			Label label = new Label { Text = text, AutoSize = true };
			// Each label sits on its editor's row, moved down 4 pixels so the text lines up with
			// the 23-pixel-high controls.
			label.Location = new Point(12, y + 4);
			Controls.Add(label);
		}

		private void button_Color_Click(object sender, EventArgs e)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				// The picker is seeded with the current colour, and the panel changes only on OK,
				// so Cancel leaves the earlier choice in place.
				dlg.Color = panel_Color.BackColor;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					panel_Color.BackColor = dlg.Color;
				}
			}
		}
	}
}
