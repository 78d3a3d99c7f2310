/*
 * Drives the channel-settings monitor tab and the trace graph's display controls, including
 * channel selection, grid division, cursor and line styles, peak search and graph setup. The
 * channel radio buttons feed SetSelectChItem, which copies the chosen channel's stored offset,
 * scale and zoom from graphPos into the numeric controls. InitMonitorTub must run before
 * LineDrawCursorTub, ClearMonitorData or OnUpdateMonitorTub, because it creates the A_ChMonSetting
 * and D_ChMonSetting row arrays they index. OnUpdateMonitorTub copies channel names, wave names
 * and units from the analog and digital tables into those rows and into axGrpVGLdr1. Most handlers
 * end with FuncGrpDraw(1) so the control repaints with the new settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ALRIRIO.FormSource.MainForm.SettingFile;
using VGX_RTM_Dialog;

namespace ALRIRIO
{
	public partial class RealTimeTraceForm : Form
	{
		/// <summary>
		/// Both channel radio buttons raise CheckedChanged when one is cleared and another is set,
		/// so the unchecked call returns early and the refresh runs only once.
		/// </summary>
		private void radioButton_D_CH_15_CheckedChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.RadioButton radio = (System.Windows.Forms.RadioButton)sender;
			if (radio.Checked == false)
			{
				return;
			}
			SetSelectChItem();	
		}

		private void radioButton_D_CH_16_CheckedChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.RadioButton radio = (System.Windows.Forms.RadioButton)sender;
			if (radio.Checked == false)
			{
				return;
			}
			SetSelectChItem();
		}

		/// <summary>
		/// A channel index below ANALOG_CH_INI_MAX is analog, and only analog channels get peak
		/// detection and a scale control. With no channel checked, the whole graph group is
		/// disabled and no values are loaded.
		/// </summary>
		private void SetSelectChItem()
		{
			// 選択CHのオフセット、スケール、ズームを画面上に反映
			int chi = getSelectedChIndex();
			if (chi < 0)
			{
				groupBox_Graph.Enabled = false;
				return;
			}
			else if(chi < ANALOG_CH_INI_MAX)
			{
				button_DetectPeak.Enabled = true;
				numericUpDown_scale.Enabled = true;
			}
			else
			{
				button_DetectPeak.Enabled = false;
				numericUpDown_scale.Enabled = false;
			}

			// 表示内容設定
			numericUpDown_YPos.Value = graphPos.nChYBias[chi];
			numericUpDown_XPos.Value = graphPos.nChXBias[chi];

			// NumericUpDown raises ValueChanged only when the value actually changes. When the
			// stored scale equals the shown one, the handler is called directly so the newly
			// selected channel still gets its scale applied.
			decimal scale = Convert.ToDecimal(graphPos.fChScale[chi]);
			if (scale != numericUpDown_scale.Value)
			{
				numericUpDown_scale.Value	= scale;
			}
			else
			{
				numericUpDown_scale_ValueChanged(null, null);
			}

			float zoom					= graphPos.nChZoom[chi];
			float ZOOM					= (float)numericUpDown_zoom.Value;
			// The stored zoom is applied only if it differs and is not below the control's Minimum.
			// Otherwise the current control value stays and the handler is run directly so the
			// graph is still updated.
			if (!zoom.Equals(ZOOM) && (decimal)zoom >= numericUpDown_zoom.Minimum)
			{
				numericUpDown_zoom.Value	= (decimal)zoom;
			}
			else
			{
				numericUpDown_zoom_ValueChanged(null, null);
			}
		}

		/// <summary>
		/// Returns the index of the first checked radio in radioCh, scanning 0..VIEW_CH_MAX-1, or
		/// -1 when none is checked.
		/// </summary>
		private int getSelectedChIndex()
		{
			int ch_index = -1;
			for (int i = 0; i < VIEW_CH_MAX; i++)
			{
				if (radioCh[i].Checked == true)
				{
					ch_index = i;
					break;
				}
			}
			return ch_index;
		}

		/// <summary>
		/// Sets four sub-divisions on the X axis. The same count is written to graphLine, when it
		/// exists, so the stored line settings match the control before the redraw.
		/// </summary>
		private void radioButton_4Part_CheckedChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.RadioButton radio = (System.Windows.Forms.RadioButton)sender;
			if(radio.Checked == false)
			{
				return;
			}

			//グラフの等分線の数を変える
			axGrpVGLdr1.SubXAxisPartValue = 4;
			if (this.graphLine != null)
			{
				this.graphLine.nGridSubAxisLineNum = 4;
			}
			axGrpVGLdr1.FuncGrpDraw(1);		
		}

		/// <summary>
		/// Same as the four-part handler, but with five sub-divisions.
		/// </summary>
		private void radioButton_5Part_CheckedChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.RadioButton radio = (System.Windows.Forms.RadioButton)sender;
			if(radio.Checked == false)
			{
				return;
			}

			//グラフの等分線の数を変える
			axGrpVGLdr1.SubXAxisPartValue = 5;
			if (this.graphLine != null)
			{
				this.graphLine.nGridSubAxisLineNum = 5;
			}
			axGrpVGLdr1.FuncGrpDraw(1);
		}

		/// <summary>
		/// Scrolls the graph tab by moving the inner panel up by the scroll value. For example,
		/// NewValue 120 places the panel's top at -120.
		/// </summary>
		private void vScrollBar_GraphTab_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			panel_GraphTab.Top = -e.NewValue;
		}

		/// <summary>
		/// Ignored while a trace is running and for digital channels. The display is switched to
		/// vertical mode with cursor A before the cursor is moved, so the peak lands on cursor A.
		/// </summary>
		private void button_DetectPeak_Click(object sender, System.EventArgs e)
		{
			if (isTracing == true )
			{
				return;
			}
			int ch = getSelectedChIndex();
			if (ch < 0)
			{
				return ;
			}
			this.radioButton_Disp_Vertical.Checked = true;
			this.radioButton_CurA.Checked = true;
			int time = 0;
			if (ch < ANALOG_CH_INI_MAX)
			{
				time = GetAnalogMaxPeakTime((short)ch);
			}
			else
			{
				return;
			}
			// The gauge scrollbar takes the raw sample index, before any conversion below.
			hScrollBar_GageG.Value = time;
			nSampleTime = getSamplingTime();
			dspGagePosition(time);
			dspGageData(time,true,false);
			
			// Below one unit of sample time, the sample index is converted to a graph-scroll
			// position by dividing by samples per view. For example, index 500 with view time 10
			// and sample time 0.5 gives 500 / 20 = 25. The scroll event then uses 23, two
			// positions to the left of the peak.
			if (nSampleTime < 1.0)
			{
				time = (int)(time / (getViewGraphTime() / nSampleTime));
			}
			ScrollEventArgs se = new ScrollEventArgs(ScrollEventType.EndScroll, time - 2);
			hScrollBar_GrphMove_Scroll(null, se);
			axGrpVGLdr1.FuncGrpDraw(1);

		}

		//最大値ピークの検出
		private int GetAnalogMaxPeakTime(short ch)
		{
			int time = 0;
			decimal val;
			val = new decimal();
			decimal maxval;
			maxval = new decimal();

			uint ltCount = 0;
			ltCount = gstSTraceTbl.Count;
			for (int i = 0; i < ltCount; i++)
			{
				string limitBuff = null;

				if (getMonitorGageData(ch, i, out limitBuff))
				{
					val = decimal.Parse(limitBuff);
					if (val > maxval)
					{
						maxval = val;
						time = (int)i;
					}
				}
			}
			return (time);
			
		}

		/// <summary>
		/// Opens the line dialog pre-filled with the chosen cursor's stored color, kind and
		/// thickness. On OK, the new values are written back into graphLine and mirrored onto the
		/// graph control. Colors are stored as Win32 color values, which is why FromWin32 converts
		/// them. Cancel leaves both unchanged.
		/// </summary>
		private void SettingCurLine(GRP_CURSOR cur)
		{
			Dialog_LineSet lineSet = null;
			switch (cur)
			{
				case GRP_CURSOR.A:
					lineSet = new Dialog_LineSet(this.graphLine.dwCurALineColor, this.graphLine.nCurALineKind, this.graphLine.nCurALineThickness);
					if (lineSet.ShowDialog() == DialogResult.OK)
					{
						lineSet.getLineData(out this.graphLine.dwCurALineColor, out this.graphLine.nCurALineKind, out this.graphLine.nCurALineThickness);
						axGrpVGLdr1.CursorACl = System.Drawing.ColorTranslator.FromWin32((int)this.graphLine.dwCurALineColor);
						axGrpVGLdr1.CursorABo = (int)this.graphLine.nCurALineThickness;
						axGrpVGLdr1.CursorALn = (int)this.graphLine.nCurALineKind;
					}
					break;
				case GRP_CURSOR.B:
					lineSet = new Dialog_LineSet(this.graphLine.dwCurBLineColor, this.graphLine.nCurBLineKind, this.graphLine.nCurBLineThickness);
					if (lineSet.ShowDialog() == DialogResult.OK)
					{
						lineSet.getLineData(out this.graphLine.dwCurBLineColor, out this.graphLine.nCurBLineKind, out this.graphLine.nCurBLineThickness);
						axGrpVGLdr1.CursorBCl = System.Drawing.ColorTranslator.FromWin32((int)this.graphLine.dwCurBLineColor);
						axGrpVGLdr1.CursorBBo = (int)this.graphLine.nCurBLineThickness;
						axGrpVGLdr1.CursorBLn = (int)this.graphLine.nCurBLineKind;
					}
					break;
				case GRP_CURSOR.Trigger:
					lineSet = new Dialog_LineSet(this.graphLine.dwCurtriggerLineColor, this.graphLine.nCurtriggerLineKind, this.graphLine.nCurtriggerLineThickness);
					if (lineSet.ShowDialog() == DialogResult.OK)
					{
						lineSet.getLineData(out this.graphLine.dwCurtriggerLineColor, out this.graphLine.nCurtriggerLineKind, out this.graphLine.nCurtriggerLineThickness);
						axGrpVGLdr1.TriggerCl = System.Drawing.ColorTranslator.FromWin32((int)this.graphLine.dwCurtriggerLineColor);
						axGrpVGLdr1.TriggerBo = (int)this.graphLine.nCurtriggerLineThickness;
						axGrpVGLdr1.TriggerLn = (int)this.graphLine.nCurtriggerLineKind;
					}
					break;
			}
			// lineSet stays null for a cursor value outside A, B and Trigger, so disposal is
			// skipped in that case. Otherwise the dialog is disposed whether or not OK was
			// pressed.
			if (lineSet != null)
			{
				lineSet.Close();
				lineSet.Dispose();
				lineSet = null;
			}
		}
		/// <summary>
		/// The selector dialog picks which kind of setting to edit and hands off to the matching
		/// routine. The graph is redrawn only after OK, whichever routine ran.
		/// </summary>
		private void button_CurLineSet_Click(object sender, System.EventArgs e)
		{
			Dialog_CursorSelect cs = new Dialog_CursorSelect();
			if (cs.ShowDialog() == DialogResult.OK)
			{
				Dialog_CursorSelect.SETTING_TYPE	type = cs.GetSettingType();
				switch (type)
				{
					case Dialog_CursorSelect.SETTING_TYPE.CH_LINE:
						SettingCHLine();
						break;
					case Dialog_CursorSelect.SETTING_TYPE.GRID_LINE:
						SettingGridLine();
						break;
					case Dialog_CursorSelect.SETTING_TYPE.CURSOR_LINE:
						GRP_CURSOR cur = cs.GetSelectedCurType();
						SettingCurLine(cur);
						break;
					case Dialog_CursorSelect.SETTING_TYPE.GRAPH_BACK_COLOR:
						SettingGraphBkColor();
						break;
				}
				axGrpVGLdr1.FuncGrpDraw(1);
			}
			if (cs != null)
			{
				cs.Close();
				cs.Dispose();
				cs = null;
			}
		}

		/// <summary>
		/// Sets Key_flg for top-row digits 0-9 and numeric keypad digits. This handler never clears
		/// it, and other keys leave it unchanged.
		/// </summary>
		private void numericUpDown_YPos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ((Keys.D0 <= e.KeyCode) && (e.KeyCode <= Keys.D9))	{ this.Key_flg = true;}
			else if ((Keys.NumPad0 <= e.KeyCode) && (e.KeyCode <= Keys.NumPad9)) {this.Key_flg = true;}
		}

		/// <summary>
		/// Builds one ChMonSetting row per analog and digital channel on panel_MonTab, stacked top
		/// to bottom by row height. Digital rows start 15 pixels below the top of groupBox_Mon_Spr.
		/// </summary>
		private void InitMonitorTub()
		{
			A_ChMonSetting = new ChMonSetting[ANALOG_CH_INI_MAX];
			for(int i=0; i<ANALOG_CH_INI_MAX; i++)
			{
				A_ChMonSetting[i] = new ChMonSetting();
				panel_MonTab.Controls.Add(A_ChMonSetting[i]);
				A_ChMonSetting[i].Location = new Point(0, i * A_ChMonSetting[i].Height);
			}
			// Paint handlers are attached by fixed index, so this needs at least four analog rows
			// here and eight digital rows below.
			A_ChMonSetting[0].CHPict.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_C_ANA_CH1_Paint);
			A_ChMonSetting[1].CHPict.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_C_ANA_CH2_Paint);
			A_ChMonSetting[2].CHPict.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_C_ANA_CH3_Paint);
			A_ChMonSetting[3].CHPict.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_C_ANA_CH4_Paint);

			D_ChMonSetting = new ChMonSetting[DIGITAL_CH_INI_MAX];
			for(int i=0; i<DIGITAL_CH_INI_MAX; i++)
			{
				D_ChMonSetting[i] = new ChMonSetting();
				panel_MonTab.Controls.Add(D_ChMonSetting[i]);
				D_ChMonSetting[i].Location = new Point(0, groupBox_Mon_Spr.Location.Y + 15 + i * D_ChMonSetting[i].Height);
			}
			D_ChMonSetting[0].CHPict.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_C_DIG_CH1_Paint);
			D_ChMonSetting[1].CHPict.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_C_DIG_CH2_Paint);
			D_ChMonSetting[2].CHPict.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_C_DIG_CH3_Paint);
			D_ChMonSetting[3].CHPict.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_C_DIG_CH4_Paint);
			D_ChMonSetting[4].CHPict.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_C_DIG_CH5_Paint);
			D_ChMonSetting[5].CHPict.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_C_DIG_CH6_Paint);
			D_ChMonSetting[6].CHPict.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_C_DIG_CH7_Paint);
			D_ChMonSetting[7].CHPict.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_C_DIG_CH8_Paint);

			// The scroll maximum is the bottom edge of the digital block. For example, with the
			// group at Y 200, rows 30 high and 16 digital channels, it is 200 + 15 + 480 = 695.
			vScrollBar_MonTab.Maximum = groupBox_Mon_Spr.Location.Y + 15 + (DIGITAL_CH_INI_MAX * D_ChMonSetting[DIGITAL_CH_INI_MAX-1].Height);
		}

		/// <summary>
		/// index is a combined channel number, with analog first and digital after
		/// ANALOG_CH_INI_MAX. Digital channels are moved so their graphLine entries start at slot
		/// 8. The pen is built from that slot's color, thickness and kind, and a sample line is
		/// drawn from x 3 to 35 at y 8 on a cleared background.
		/// </summary>
		private void LineDrawCursorTub(Graphics g, ushort index)
		{
			Pen pen = null;
			
			if(index >= ANALOG_CH_INI_MAX)					{ index = (ushort)(index - ANALOG_CH_INI_MAX + 8); }
			pen = new Pen(System.Drawing.ColorTranslator.FromWin32((int)this.graphLine.dwChLineColor[index]), this.graphLine.nChLineThickness[index]);
			SetPenStyle(ref pen, (short)this.graphLine.nChLineKind[index]);
			
			if(index < ANALOG_CH_INI_MAX)
			{
				A_ChMonSetting[index].CHPict.SuspendLayout();
				g.Clear(A_ChMonSetting[index].CHPict.BackColor);
				g.DrawLine(pen, 3, 8, 35, 8);
				A_ChMonSetting[index].CHPict.ResumeLayout();
			}
			else
			{
				// Reverses the slot-8 shift to recover the combined index, then subtracts
				// ANALOG_CH_INI_MAX to get the digital row. For example, if ANALOG_CH_INI_MAX were
				// 4, combined index 5 becomes slot 9 above, returns to 5 here, and selects digital
				// row 1.
				index = (ushort)(index + ANALOG_CH_INI_MAX - 8);
				D_ChMonSetting[index - ANALOG_CH_INI_MAX].CHPict.SuspendLayout();
				g.Clear(D_ChMonSetting[index - ANALOG_CH_INI_MAX].CHPict.BackColor);
				g.DrawLine(pen, 3, 8, 35, 8);
				D_ChMonSetting[index - ANALOG_CH_INI_MAX].CHPict.ResumeLayout();
			}
			pen.Dispose();
			pen = null;
		}

		/// <summary>
		/// Line kinds 0 to 4 map to solid, dash, dot, dash-dot and dash-dot-dot. Any other value
		/// falls back to solid.
		/// </summary>
		private void SetPenStyle(ref Pen pen, short lineKind)
		{
			switch (lineKind)
			{
				case 0:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					break;
				case 1:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					break;
				case 2:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					break;
				case 3:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
					break;
				case 4:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
					break;
				default:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					break;
			}
		}

		/// <summary>
		/// Blanks the cursor A, cursor B and A-B readouts on every monitor row, leaving names and
		/// units as they are.
		/// </summary>
		private void ClearMonitorData()
		{
			for(int i=0; i<ANALOG_CH_INI_MAX; i++)
			{
				A_ChMonSetting[i].GraphDataA.Text = "";
				A_ChMonSetting[i].GraphDataB.Text = "";
				A_ChMonSetting[i].GraphDataAB.Text = "";
			}
			for(int i=0; i<DIGITAL_CH_INI_MAX; i++)
			{
				D_ChMonSetting[i].GraphDataA.Text = "";
				D_ChMonSetting[i].GraphDataB.Text = "";
				D_ChMonSetting[i].GraphDataAB.Text = "";
			}
		}

		/// <summary>
		/// Clears every row's names first and resets the graph's line status, so channels no longer
		/// displayed do not keep old labels. Layout is suspended for the whole rebuild.
		/// </summary>
		private void OnUpdateMonitorTub()
		{
			this.SuspendLayout();
			for(int i=0; i<ANALOG_CH_INI_MAX; i++)
			{
				A_ChMonSetting[i].CHName.Text = "";
				A_ChMonSetting[i].LineName.Text = "";
				A_ChMonSetting[i].UnitName.Text = "";
			}
			for(int i=0; i<DIGITAL_CH_INI_MAX; i++)
			{
				D_ChMonSetting[i].CHName.Text = "";
				D_ChMonSetting[i].LineName.Text = "";
				D_ChMonSetting[i].UnitName.Text = "";
			}
			initGraphLineStatus(axGrpVGLdr1);
			for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
			{
				// bDispFlg decides whether a channel gets labels and graph axis settings. The
				// Enable switch further down runs for every channel either way.
				if (analog[i].bDispFlg != 0)
				{
					A_ChMonSetting[i].CHName.Text = ANA_CH_TEXT + ((i + 1).ToString());
					//＜MOD＞ Lite V1.1.5 スタンダードのマルチラインに対応
					if (string.IsNullOrEmpty(analog[i].szWaveName))
					{
						A_ChMonSetting[i].LineName.Text = "";
					}
					else
					{
						// A wave name with exactly one '@' shows the part after it, so "A@B" gives
						// "B". Otherwise the text before the first '#' is shown, so "Wave#2" gives
						// "Wave", and "a@b@c", which splits into three parts, stays "a@b@c".
						string[] arryList = analog[i].szWaveName.Split('@');
						if (arryList.Length == 2)
						{
							A_ChMonSetting[i].LineName.Text = arryList[1];
						}
						else
						{
							arryList = analog[i].szWaveName.Split('#');
							A_ChMonSetting[i].LineName.Text = arryList[0];

						}
					}
					A_ChMonSetting[i].UnitName.Text = analog[i].szUnitName;

					// The graph control has separate properties per channel, so each index is
					// mapped by hand. Analog channels beyond 8 get no axis settings. Wave type 0
					// is used for analog and 1 for digital.
					switch(i)
					{
						case 0:
							axGrpVGLdr1.AchY1Show = 1;
							axGrpVGLdr1.AchY1WaveType = 0;
							axGrpVGLdr1.AchY1UnitText = "[" + analog[i].szUnitName + "/div]";
							axGrpVGLdr1.AchY1LnName = A_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.AchY1WaveName = A_ChMonSetting[i].LineName.Text;
							break;
						case 1:
							axGrpVGLdr1.AchY2Show = 1;
							axGrpVGLdr1.AchY2WaveType = 0;
							axGrpVGLdr1.AchY2UnitText = "[" + analog[i].szUnitName + "/div]";
							axGrpVGLdr1.AchY2LnName = A_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.AchY2WaveName = A_ChMonSetting[i].LineName.Text;
							break;
						case 2:
							axGrpVGLdr1.AchY3Show = 1;
							axGrpVGLdr1.AchY3WaveType = 0;
							axGrpVGLdr1.AchY3UnitText = "[" + analog[i].szUnitName + "/div]";
							axGrpVGLdr1.AchY3LnName = A_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.AchY3WaveName = A_ChMonSetting[i].LineName.Text;
							break;
						case 3:
							axGrpVGLdr1.AchY4Show = 1;
							axGrpVGLdr1.AchY4WaveType = 0;
							axGrpVGLdr1.AchY4UnitText = "[" + analog[i].szUnitName + "/div]";
							axGrpVGLdr1.AchY4LnName = A_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.AchY4WaveName = A_ChMonSetting[i].LineName.Text;
							break;
						case 4:
							axGrpVGLdr1.AchY5Show = 1;
							axGrpVGLdr1.AchY5WaveType = 0;
							axGrpVGLdr1.AchY5UnitText = "[" + analog[i].szUnitName + "/div]";
							axGrpVGLdr1.AchY5LnName = A_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.AchY5WaveName = A_ChMonSetting[i].LineName.Text;
							break;
						case 5:
							axGrpVGLdr1.AchY6Show = 1;
							axGrpVGLdr1.AchY6WaveType = 0;
							axGrpVGLdr1.AchY6UnitText = "[" + analog[i].szUnitName + "/div]";
							axGrpVGLdr1.AchY6LnName = A_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.AchY6WaveName = A_ChMonSetting[i].LineName.Text;
							break;
						case 6:
							axGrpVGLdr1.AchY7Show = 1;
							axGrpVGLdr1.AchY7WaveType = 0;
							axGrpVGLdr1.AchY7UnitText = "[" + analog[i].szUnitName + "/div]";
							axGrpVGLdr1.AchY7LnName = A_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.AchY7WaveName = A_ChMonSetting[i].LineName.Text;
							break;
						case 7:
							axGrpVGLdr1.AchY8Show = 1;
							axGrpVGLdr1.AchY8WaveType = 0;
							axGrpVGLdr1.AchY8UnitText = "[" + analog[i].szUnitName + "/div]";
							axGrpVGLdr1.AchY8LnName = A_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.AchY8WaveName = A_ChMonSetting[i].LineName.Text;
							break;
					}

					// "\\n" is a literal backslash followed by n, not a newline. Japanese text
					// drops it and other languages replace it with a space. This runs after the
					// wave name was already sent to the graph, so the graph keeps the unmodified
					// text. Any exception is swallowed and the label is left as set.
					try
					{
						if (MainSetting.Default.Language == "ja")
						{
							string tmpA = A_ChMonSetting[i].LineName.Text.Replace("\\n", "");
							A_ChMonSetting[i].LineName.Text = tmpA;
						}
						else
						{
							string tmpA = A_ChMonSetting[i].LineName.Text.Replace("\\n", " ");
							A_ChMonSetting[i].LineName.Text = tmpA;
						}
					}
					catch { }
				}
				else
				{
					A_ChMonSetting[i].GraphDataA.Text = "";
					A_ChMonSetting[i].GraphDataB.Text = "";
					A_ChMonSetting[i].GraphDataAB.Text = "";
				}

				// Every analog slot up to 8 is enabled on the control, whether or not the channel
				// is displayed.
				switch (i)
				{
					case 0:
						axGrpVGLdr1.ACh1Enable = (sbyte)1;
						break;
					case 1:
						axGrpVGLdr1.ACh2Enable = (sbyte)1;
						break;
					case 2:
						axGrpVGLdr1.ACh3Enable = (sbyte)1;
						break;
					case 3:
						axGrpVGLdr1.ACh4Enable = (sbyte)1;
						break;
					case 4:
						axGrpVGLdr1.ACh5Enable = (sbyte)1;
						break;
					case 5:
						axGrpVGLdr1.ACh6Enable = (sbyte)1;
						break;
					case 6:
						axGrpVGLdr1.ACh7Enable = (sbyte)1;
						break;
					case 7:
						axGrpVGLdr1.ACh8Enable = (sbyte)1;
						break;
				}
			}

			for (int i = 0; i < DIGITAL_CH_INI_MAX; i++)
			{
				if (digital[i].bDispFlg != 0)
				{
					D_ChMonSetting[i].CHName.Text = DIG_CH_TEXT + ((i + 1).ToString());
																					
					//＜MOD＞ Lite V1.1.5 スタンダードのマルチラインに対応
					if (string.IsNullOrEmpty(digital[i].szWaveName))
					{
						D_ChMonSetting[i].LineName.Text = "";
					}
					else
					{
						string[] arryList = digital[i].szWaveName.Split('@');
						if (arryList.Length == 2)
						{
							D_ChMonSetting[i].LineName.Text = arryList[1];
						}
						else 
						{
							arryList = digital[i].szWaveName.Split('#');
							D_ChMonSetting[i].LineName.Text = arryList[0];
						}
					}
					// Digital rows never show a unit.
					D_ChMonSetting[i].UnitName.Text = "";

					switch(i)
					{
						case 0:
							axGrpVGLdr1.DchY1Show = 1;
							axGrpVGLdr1.DchY1WaveType = 1;
							axGrpVGLdr1.DchY1LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY1WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 1:
							axGrpVGLdr1.DchY2Show = 1;
							axGrpVGLdr1.DchY2WaveType = 1;
							axGrpVGLdr1.DchY2LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY2WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 2:
							axGrpVGLdr1.DchY3Show = 1;
							axGrpVGLdr1.DchY3WaveType = 1;
							axGrpVGLdr1.DchY3LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY3WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 3:
							axGrpVGLdr1.DchY4Show = 1;
							axGrpVGLdr1.DchY4WaveType = 1;
							axGrpVGLdr1.DchY4LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY4WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 4:
							axGrpVGLdr1.DchY5Show = 1;
							axGrpVGLdr1.DchY5WaveType = 1;
							axGrpVGLdr1.DchY5LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY5WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 5:
							axGrpVGLdr1.DchY6Show = 1;
							axGrpVGLdr1.DchY6WaveType = 1;
							axGrpVGLdr1.DchY6LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY6WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 6:
							axGrpVGLdr1.DchY7Show = 1;
							axGrpVGLdr1.DchY7WaveType = 1;
							axGrpVGLdr1.DchY7LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY7WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 7:
							axGrpVGLdr1.DchY8Show = 1;
							axGrpVGLdr1.DchY8WaveType = 1;
							axGrpVGLdr1.DchY8LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY8WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 8:
							axGrpVGLdr1.DchY9Show = 1;
							axGrpVGLdr1.DchY9WaveType = 1;
							axGrpVGLdr1.DchY9LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY9WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 9:
							axGrpVGLdr1.DchY10Show = 1;
							axGrpVGLdr1.DchY10WaveType = 1;
							axGrpVGLdr1.DchY10LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY10WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 10:
							axGrpVGLdr1.DchY11Show = 1;
							axGrpVGLdr1.DchY11WaveType = 1;
							axGrpVGLdr1.DchY11LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY11WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 11:
							axGrpVGLdr1.DchY12Show = 1;
							axGrpVGLdr1.DchY12WaveType = 1;
							axGrpVGLdr1.DchY12LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY12WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 12:
							axGrpVGLdr1.DchY13Show = 1;
							axGrpVGLdr1.DchY13WaveType = 1;
							axGrpVGLdr1.DchY13LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY13WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 13:
							axGrpVGLdr1.DchY14Show = 1;
							axGrpVGLdr1.DchY14WaveType = 1;
							axGrpVGLdr1.DchY14LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY14WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 14:
							axGrpVGLdr1.DchY15Show = 1;
							axGrpVGLdr1.DchY15WaveType = 1;
							axGrpVGLdr1.DchY15LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY15WaveName = D_ChMonSetting[i].LineName.Text;
							break;
						case 15:
							axGrpVGLdr1.DchY16Show = 1;
							axGrpVGLdr1.DchY16WaveType = 1;
							axGrpVGLdr1.DchY16LnName = D_ChMonSetting[i].CHName.Text;
							axGrpVGLdr1.DchY16WaveName = D_ChMonSetting[i].LineName.Text;
							break;
					}
				}
				else
				{
					D_ChMonSetting[i].GraphDataA.Text = "";
					D_ChMonSetting[i].GraphDataB.Text = "";
					D_ChMonSetting[i].GraphDataAB.Text = "";
				}

				// As with analog channels, every digital slot up to 16 is enabled regardless of
				// bDispFlg.
				switch (i)
				{
					case 0:
						axGrpVGLdr1.DCh1Enable	= (sbyte)1;
						break;
					case 1:
						axGrpVGLdr1.DCh2Enable	= (sbyte)1;
						break;
					case 2:
						axGrpVGLdr1.DCh3Enable	= (sbyte)1;
						break;
					case 3:
						axGrpVGLdr1.DCh4Enable	= (sbyte)1;
						break;
					case 4:
						axGrpVGLdr1.DCh5Enable	= (sbyte)1;
						break;
					case 5:
						axGrpVGLdr1.DCh6Enable	= (sbyte)1;
						break;
					case 6:
						axGrpVGLdr1.DCh7Enable	= (sbyte)1;
						break;
					case 7:
						axGrpVGLdr1.DCh8Enable	= (sbyte)1;
						break;
					case 8:
						axGrpVGLdr1.DCh9Enable	= (sbyte)1;
						break;
					case 9:
						axGrpVGLdr1.DCh10Enable	= (sbyte)1;
						break;
					case 10:
						axGrpVGLdr1.DCh11Enable	= (sbyte)1;
						break;
					case 11:
						axGrpVGLdr1.DCh12Enable	= (sbyte)1;
						break;
					case 12:
						axGrpVGLdr1.DCh13Enable	= (sbyte)1;
						break;
					case 13:
						axGrpVGLdr1.DCh14Enable	= (sbyte)1;
						break;
					case 14:
						axGrpVGLdr1.DCh15Enable	= (sbyte)1;
						break;
					case 15:
						axGrpVGLdr1.DCh16Enable	= (sbyte)1;
						break;
				}
			}
			this.ResumeLayout();
		}

		/// <summary>
		/// The graph's drawing size is taken from the control's current on-screen size, so calling
		/// this before the form is laid out uses whatever size the control has then.
		/// </summary>
		private void initRealTimeTraceGraph()
		{
			initGraphLineStatus(axGrpVGLdr1);
			axGrpVGLdr1.Haba	= this.axGrpVGLdr1.Size.Width;
			axGrpVGLdr1.Takasa	= this.axGrpVGLdr1.Size.Height;
			axGrpVGLdr1.XYTxtFont = "ＭＳ Ｐゴシック";
			axGrpVGLdr1.XYTxtFontSize = 90;
			axGrpVGLdr1.MainShow = 1;
			// m_bGraphFirstFlg is true only for the duration of setTraceGraphPrp(0), marking that
			// call as the first-time setup.
			m_bGraphFirstFlg = true;
			setTraceGraphPrp(0);
			m_bGraphFirstFlg = false;
			// The LOGFONT is made from the same face and size given to the graph. Its height is
			// then divided by ten, for example -120 becomes -12.
			this.logfont		= new LOGFONT();
			Font font			= new Font(axGrpVGLdr1.XYTxtFont, axGrpVGLdr1.XYTxtFontSize);
			font.ToLogFont(logfont);
			logfont.lfHeight /= 10;
			// In TBM mode the trigger point can be moved, wave mixing is off and the trigger X
			// position starts at 1000.
			if(traceMode == TraceMode.TBM)
			{
				axGrpVGLdr1.TrgPointMove = 1;
				axGrpVGLdr1.WaveMixture = 0;
				axGrpVGLdr1.TrgPntX = 1000;
			}
			axGrpVGLdr1.AxisXOffset = 0;
		}
	}

}
