/*
 * Lets the user tune how the trace graph draws each of 24 channel slots and the plot as a whole.
 * Settings are kept in the graphLine and graphPos arrays and copied onto the matching property of
 * the axGrpVGLdr1 graph control. Every per-channel handler first asks getSelectedChIndex for the
 * channel, then uses a switch to map index 0–7 to the AchY/AchX property sets and 8–23 to the
 * DchY/DchX sets, so the stored arrays and the control stay in step. The zoom and scale spinners
 * are coupled through the one-shot zoomChanged flag, so that a zoom change does not overwrite the
 * stored base scale. The range combo box turns its index, shifted by an INI offset, into a display
 * time and refuses times below the sampling time, while the radio button handlers only forward a
 * newly checked button to SetSelectChItem.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using AxGRPVGLDRLib;
using VGX_RTM_Dialog;

namespace ALRIRIO
{
    public partial class RealTimeTraceForm : Form
    {
        #region VGLDRメソッド
        /// <summary>
        /// Opens the line dialog preloaded with the selected channel's stored color, line kind and
        /// thickness. Only when the user confirms with OK are the three values written back into
        /// graphLine and then pushed to the control, so Cancel leaves both unchanged.
        /// </summary>
        private void SettingCHLine()
        {
            // A negative index is treated as no usable channel, and the method returns before the
            // dialog is built and before any array is indexed.
            int ch = getSelectedChIndex();
            if (ch < 0)
                return;
            Dialog_LineSet dialog = new Dialog_LineSet(
                graphLine.dwChLineColor[ch],
                graphLine.nChLineKind[ch],
                graphLine.nChLineThickness[ch]);

            // Any result other than OK skips both the store and the control update, but the dialog
            // is still disposed below.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // getLineData writes straight into the array elements through the out parameters,
                // so graphLine already holds the new values when the switch reads the same
                // elements back.
                dialog.getLineData(out graphLine.dwChLineColor[ch],
                    out graphLine.nChLineKind[ch], out graphLine.nChLineThickness[ch]);

                // Indices 0–7 select AchY1–AchY8 and 8–23 select DchY1–DchY16 (ch 8 → DchY1, ch 23
                // → DchY16). Any other index updates graphLine but changes no control property.
                switch (ch)
                {
                    case 0:
                        // The stored color is a Win32 COLORREF (0x00BBGGRR byte order), so
                        // FromWin32 turns it into a Color. Kind and thickness are passed to the
                        // control as stored.
                        axGrpVGLdr1.AchY1LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.AchY1Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.AchY1LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 1:
                        axGrpVGLdr1.AchY2LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.AchY2Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.AchY2LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 2:
                        axGrpVGLdr1.AchY3LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.AchY3Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.AchY3LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 3:
                        axGrpVGLdr1.AchY4LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.AchY4Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.AchY4LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 4:
                        axGrpVGLdr1.AchY5LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.AchY5Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.AchY5LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 5:
                        axGrpVGLdr1.AchY6LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.AchY6Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.AchY6LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 6:
                        axGrpVGLdr1.AchY7LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.AchY7Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.AchY7LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 7:
                        axGrpVGLdr1.AchY8LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.AchY8Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.AchY8LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 8:
                        axGrpVGLdr1.DchY1LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY1Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY1LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 9:
                        axGrpVGLdr1.DchY2LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY2Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY2LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 10:
                        axGrpVGLdr1.DchY3LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY3Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY3LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 11:
                        axGrpVGLdr1.DchY4LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY4Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY4LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 12:
                        axGrpVGLdr1.DchY5LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY5Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY5LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 13:
                        axGrpVGLdr1.DchY6LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY6Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY6LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 14:
                        axGrpVGLdr1.DchY7LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY7Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY7LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 15:
                        axGrpVGLdr1.DchY8LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY8Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY8LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 16:
                        axGrpVGLdr1.DchY9LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY9Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY9LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 17:
                        axGrpVGLdr1.DchY10LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY10Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY10LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 18:
                        axGrpVGLdr1.DchY11LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY11Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY11LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 19:
                        axGrpVGLdr1.DchY12LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY12Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY12LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 20:
                        axGrpVGLdr1.DchY13LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY13Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY13LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 21:
                        axGrpVGLdr1.DchY14LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY14Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY14LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 22:
                        axGrpVGLdr1.DchY15LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY15Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY15LnBor = graphLine.nChLineThickness[ch];
                        break;
                    case 23:
                        axGrpVGLdr1.DchY16LnCl = ColorTranslator.FromWin32((int)graphLine.dwChLineColor[ch]);
                        axGrpVGLdr1.DchY16Line = graphLine.nChLineKind[ch];
                        axGrpVGLdr1.DchY16LnBor = graphLine.nChLineThickness[ch];
                        break;
                }
            }
            // Dispose is needed on both paths because a form shown with ShowDialog is not disposed
            // automatically when it closes.
            dialog.Dispose();
            dialog = null;

            return;
        }

        /// <summary>
        /// Lets the user pick the plot background in a standard ColorDialog preset to the stored
        /// color. The chosen color is kept in graphLine in COLORREF form and applied to the control
        /// as a Color.
        /// </summary>
        private void SettingGraphBkColor()
        {
            System.Drawing.Color color = ColorTranslator.FromWin32((int)graphLine.dwGrpBackColor);
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = color;
            // The dialog result is not checked. On Cancel the Color property keeps the preset
            // value, so the same color is written back to graphLine and the control.
            colorDialog.ShowDialog();
            // ToWin32 returns an int in COLORREF layout. The uint cast keeps the bits, which
            // matches the cast back to int before FromWin32 in the line above.
            graphLine.dwGrpBackColor = (uint)ColorTranslator.ToWin32(colorDialog.Color);
            axGrpVGLdr1.GrpBackColor = colorDialog.Color;
            colorDialog.Dispose();
            colorDialog = null;
            return;

        }

        /// <summary>
        /// Runs the same dialog flow as SettingCHLine, but for the single shared grid-line setting,
        /// so no channel index is needed. On OK the values are stored in graphLine and applied only
        /// to the control's SubXAxis properties.
        /// </summary>
        private void SettingGridLine()
        {
            Dialog_LineSet dialog = new Dialog_LineSet(
                graphLine.dwGridLineColor,
                graphLine.nGridLineKind,
                graphLine.nGridLineThickness);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                dialog.getLineData(out graphLine.dwGridLineColor, out graphLine.nGridLineKind, out graphLine.nGridLineThickness);
                axGrpVGLdr1.SubXAxisCl = ColorTranslator.FromWin32((int)graphLine.dwGridLineColor);//小目盛色
                // Thickness goes to SubXAxisBo and line kind to SubXAxisLn, both cast to int for
                // the control.
                axGrpVGLdr1.SubXAxisBo = (int)graphLine.nGridLineThickness;
                axGrpVGLdr1.SubXAxisLn = (int)graphLine.nGridLineKind;
            }
            dialog.Dispose();
            dialog = null;
            return;
        }
        #endregion

        #region フォーム操作メソッド

        #region 各チャンネル調整機能
        /// <summary>
        /// Y軸の位置を操作する
        /// </summary>
        private void numericUpDown_YPos_ValueChanged(object sender, EventArgs e)
        {
            // A channel must be selected, because ch is used below as an array index without a
            // range check.
            int ch = getSelectedChIndex();
            // diff is the step from the last accepted value to the spinner's new value. A result
            // of ±1 means a single increment or decrement. Any other result, such as a typed value
            // or 0 on re-entry, is taken as it is.
            decimal diff = oldValue - numericUpDown_YPos.Value;
            if ((diff == -1M) || (diff == 1M))
            {
                //	上下矢印キー押下以外の処理
                if (Key_flg == false)
                {
                    // For a one-step change with Key_flg false, oldValue moves opposite to the
                    // spinner. Example: old 10 and spinner 11 give diff -1, so oldValue becomes 9
                    // and the spinner's buttons run in reverse.
                    oldValue += diff;
                }
                else
                {
                    // With Key_flg set the step is not reversed, and the spinner's new value is
                    // accepted directly.
                    oldValue = numericUpDown_YPos.Value;
                }
            }
            else
            {
                oldValue = numericUpDown_YPos.Value;
            }

            // Clamps to one inside the spinner's range, so Minimum and Maximum themselves are
            // never kept. With Minimum -100, a value of -100 becomes -99.
            if (oldValue < numericUpDown_YPos.Minimum + 1)
            {
                oldValue = numericUpDown_YPos.Minimum + 1;
            }
            else if (oldValue > numericUpDown_YPos.Maximum - 1)
            {
                oldValue = numericUpDown_YPos.Maximum - 1;
            }
            // If this value differs from the current one, writing it raises ValueChanged again. In
            // that nested call diff is 0, the value is taken as is, the bias is applied and
            // Key_flg is cleared. The outer call then continues with the corrected Value.
            numericUpDown_YPos.Value = oldValue;
            // The bias is stored as short, so the spinner's range has to fit in a short.
            graphPos.nChYBias[ch] = (short)numericUpDown_YPos.Value;
            // oldValue is re-synced to what the spinner actually holds, so the next diff is
            // measured from the accepted value.
            oldValue = numericUpDown_YPos.Value;

            // Uses the same channel mapping as SettingCHLine: 0–7 go to AchY1–AchY8Bias and 8–23
            // go to DchY1–DchY16Bias.
            switch (ch)
            {
                case 0:
                    axGrpVGLdr1.AchY1Bias = graphPos.nChYBias[ch];
                    break;
                case 1:
                    axGrpVGLdr1.AchY2Bias = graphPos.nChYBias[ch];
                    break;
                case 2:
                    axGrpVGLdr1.AchY3Bias = graphPos.nChYBias[ch];
                    break;
                case 3:
                    axGrpVGLdr1.AchY4Bias = graphPos.nChYBias[ch];
                    break;
                case 4:
                    axGrpVGLdr1.AchY5Bias = graphPos.nChYBias[ch];
                    break;
                case 5:
                    axGrpVGLdr1.AchY6Bias = graphPos.nChYBias[ch];
                    break;
                case 6:
                    axGrpVGLdr1.AchY7Bias = graphPos.nChYBias[ch];
                    break;
                case 7:
                    axGrpVGLdr1.AchY8Bias = graphPos.nChYBias[ch];
                    break;
                case 8:
                    axGrpVGLdr1.DchY1Bias = graphPos.nChYBias[ch];
                    break;
                case 9:
                    axGrpVGLdr1.DchY2Bias = graphPos.nChYBias[ch];
                    break;
                case 10:
                    axGrpVGLdr1.DchY3Bias = graphPos.nChYBias[ch];
                    break;
                case 11:
                    axGrpVGLdr1.DchY4Bias = graphPos.nChYBias[ch];
                    break;
                case 12:
                    axGrpVGLdr1.DchY5Bias = graphPos.nChYBias[ch];
                    break;
                case 13:
                    axGrpVGLdr1.DchY6Bias = graphPos.nChYBias[ch];
                    break;
                case 14:
                    axGrpVGLdr1.DchY7Bias = graphPos.nChYBias[ch];
                    break;
                case 15:
                    axGrpVGLdr1.DchY8Bias = graphPos.nChYBias[ch];
                    break;
                case 16:
                    axGrpVGLdr1.DchY9Bias = graphPos.nChYBias[ch];
                    break;
                case 17:
                    axGrpVGLdr1.DchY10Bias = graphPos.nChYBias[ch];
                    break;
                case 18:
                    axGrpVGLdr1.DchY11Bias = graphPos.nChYBias[ch];
                    break;
                case 19:
                    axGrpVGLdr1.DchY12Bias = graphPos.nChYBias[ch];
                    break;

                case 20:
                    axGrpVGLdr1.DchY13Bias = graphPos.nChYBias[ch];
                    break;
                case 21:
                    axGrpVGLdr1.DchY14Bias = graphPos.nChYBias[ch];
                    break;
                case 22:
                    axGrpVGLdr1.DchY15Bias = graphPos.nChYBias[ch];
                    break;
                case 23:
                    axGrpVGLdr1.DchY16Bias = graphPos.nChYBias[ch];
                    break;
            }
            // A redraw is forced only when no trace is running, so the new offset appears at once
            // on a still graph.
            if (!isTracing)
                axGrpVGLdr1.FuncGrpDraw(1);    // 再描画

            // Key_flg is cleared after every change, so the next step counts as a button step
            // unless the flag is set again first.
            Key_flg = false;

            return;
        }

        /// <summary>
        /// X軸の位置を操作する
        /// </summary>
        private void numericUpDown_XPos_ValueChanged(object sender, EventArgs e)
        {
            // Unlike the Y spinner, this handler does no step reversal or clamping. The value is
            // stored and sent to the channel's AchX or DchX Shift property.
            int ch = getSelectedChIndex();
            // The ushort cast expects the spinner's range to be non-negative and within 65535.
            graphPos.nChXBias[ch] = (ushort)numericUpDown_XPos.Value;
            // Index 0–7 goes to AchX1–AchX8Shift and 8–23 goes to DchX1–DchX16Shift. Other indices
            // only update graphPos.
            switch (ch)
            {
                case 0:
                    axGrpVGLdr1.AchX1Shift = graphPos.nChXBias[ch];
                    break;
                case 1:
                    axGrpVGLdr1.AchX2Shift = graphPos.nChXBias[ch];
                    break;
                case 2:
                    axGrpVGLdr1.AchX3Shift = graphPos.nChXBias[ch];
                    break;
                case 3:
                    axGrpVGLdr1.AchX4Shift = graphPos.nChXBias[ch];
                    break;
                case 4:
                    axGrpVGLdr1.AchX5Shift = graphPos.nChXBias[ch];
                    break;
                case 5:
                    axGrpVGLdr1.AchX6Shift = graphPos.nChXBias[ch];
                    break;
                case 6:
                    axGrpVGLdr1.AchX7Shift = graphPos.nChXBias[ch];
                    break;
                case 7:
                    axGrpVGLdr1.AchX8Shift = graphPos.nChXBias[ch];
                    break;
                case 8:
                    axGrpVGLdr1.DchX1Shift = graphPos.nChXBias[ch];
                    break;
                case 9:
                    axGrpVGLdr1.DchX2Shift = graphPos.nChXBias[ch];
                    break;
                case 10:
                    axGrpVGLdr1.DchX3Shift = graphPos.nChXBias[ch];
                    break;
                case 11:
                    axGrpVGLdr1.DchX4Shift = graphPos.nChXBias[ch];
                    break;

                case 12:
                    axGrpVGLdr1.DchX5Shift = graphPos.nChXBias[ch];
                    break;
                case 13:
                    axGrpVGLdr1.DchX6Shift = graphPos.nChXBias[ch];
                    break;
                case 14:
                    axGrpVGLdr1.DchX7Shift = graphPos.nChXBias[ch];
                    break;
                case 15:
                    axGrpVGLdr1.DchX8Shift = graphPos.nChXBias[ch];
                    break;

                case 16:
                    axGrpVGLdr1.DchX9Shift = graphPos.nChXBias[ch];
                    break;
                case 17:
                    axGrpVGLdr1.DchX10Shift = graphPos.nChXBias[ch];
                    break;
                case 18:
                    axGrpVGLdr1.DchX11Shift = graphPos.nChXBias[ch];
                    break;
                case 19:
                    axGrpVGLdr1.DchX12Shift = graphPos.nChXBias[ch];
                    break;

                case 20:
                    axGrpVGLdr1.DchX13Shift = graphPos.nChXBias[ch];
                    break;
                case 21:
                    axGrpVGLdr1.DchX14Shift = graphPos.nChXBias[ch];
                    break;
                case 22:
                    axGrpVGLdr1.DchX15Shift = graphPos.nChXBias[ch];
                    break;
                case 23:
                    axGrpVGLdr1.DchX16Shift = graphPos.nChXBias[ch];
                    break;
            }
            // As with the Y offset, the redraw is forced only while not tracing.
            if (!isTracing)
                axGrpVGLdr1.FuncGrpDraw(1);    // 再描画

            return;
        }

        /// <summary>
        /// Y軸表示のレンジを操作する
        /// </summary>
        private void numericUpDown_zoom_ValueChanged(object sender, EventArgs e)
        {
            // The zoom is stored per channel as a float taken straight from the spinner, and the
            // selected channel must be valid for the array access.
            int ch = getSelectedChIndex();
            graphPos.nChZoom[ch] = (float)numericUpDown_zoom.Value;
            // zoomChanged tells numericUpDown_scale_ValueChanged that the coming scale change
            // comes from the zoom, so it must not overwrite the stored base scale fChScale.
            zoomChanged = true;
            // The displayed scale is the base scale divided by the zoom and capped at the scale
            // spinner's Maximum. For example, base 100 with zoom 4 gives 25.
            float scale = graphPos.fChScale[ch] / graphPos.nChZoom[ch];
            if (scale > (float)numericUpDown_scale.Maximum)
            {
                scale = (float)numericUpDown_scale.Maximum;
            }
            // tmp is the scale spinner's current value rounded half up, using the same rounding as
            // the scale handler.
            int tmp = (int)((float)numericUpDown_scale.Value + 0.5);
            // If the new scale differs from tmp, writing Value raises the scale handler through
            // ValueChanged. If it equals tmp, the handler is called directly so that the scale is
            // still applied and zoomChanged is cleared. Example: scale 25 with the spinner at 25
            // takes the direct call.
            if (!scale.Equals((float)tmp))
                numericUpDown_scale.Value = (decimal)scale;
            else
                numericUpDown_scale_ValueChanged(null, null);

            // The amplitude is applied after the scale handler has already redrawn once. Index 0–7
            // goes to AchY1–AchY8Amplitude and 8–23 goes to DchY1–DchY16Amplitude.
            switch (ch)
            {
                case 0:
                    axGrpVGLdr1.AchY1Amplitude = graphPos.nChZoom[ch];
                    break;
                case 1:
                    axGrpVGLdr1.AchY2Amplitude = graphPos.nChZoom[ch];
                    break;
                case 2:
                    axGrpVGLdr1.AchY3Amplitude = graphPos.nChZoom[ch];
                    break;
                case 3:
                    axGrpVGLdr1.AchY4Amplitude = graphPos.nChZoom[ch];
                    break;
                case 4:
                    axGrpVGLdr1.AchY5Amplitude = graphPos.nChZoom[ch];
                    break;
                case 5:
                    axGrpVGLdr1.AchY6Amplitude = graphPos.nChZoom[ch];
                    break;
                case 6:
                    axGrpVGLdr1.AchY7Amplitude = graphPos.nChZoom[ch];
                    break;
                case 7:
                    axGrpVGLdr1.AchY8Amplitude = graphPos.nChZoom[ch];
                    break;
                case 8:
                    axGrpVGLdr1.DchY1Amplitude = graphPos.nChZoom[ch];
                    break;
                case 9:
                    axGrpVGLdr1.DchY2Amplitude = graphPos.nChZoom[ch];
                    break;
                case 10:
                    axGrpVGLdr1.DchY3Amplitude = graphPos.nChZoom[ch];
                    break;
                case 11:
                    axGrpVGLdr1.DchY4Amplitude = graphPos.nChZoom[ch];
                    break;
                case 12:
                    axGrpVGLdr1.DchY5Amplitude = graphPos.nChZoom[ch];
                    break;
                case 13:
                    axGrpVGLdr1.DchY6Amplitude = graphPos.nChZoom[ch];
                    break;
                case 14:
                    axGrpVGLdr1.DchY7Amplitude = graphPos.nChZoom[ch];
                    break;
                case 15:
                    axGrpVGLdr1.DchY8Amplitude = graphPos.nChZoom[ch];
                    break;
                case 16:
                    axGrpVGLdr1.DchY9Amplitude = graphPos.nChZoom[ch];
                    break;
                case 17:
                    axGrpVGLdr1.DchY10Amplitude = graphPos.nChZoom[ch];
                    break;
                case 18:
                    axGrpVGLdr1.DchY11Amplitude = graphPos.nChZoom[ch];
                    break;
                case 19:
                    axGrpVGLdr1.DchY12Amplitude = graphPos.nChZoom[ch];
                    break;
                case 20:
                    axGrpVGLdr1.DchY13Amplitude = graphPos.nChZoom[ch];
                    break;
                case 21:
                    axGrpVGLdr1.DchY14Amplitude = graphPos.nChZoom[ch];
                    break;
                case 22:
                    axGrpVGLdr1.DchY15Amplitude = graphPos.nChZoom[ch];
                    break;
                case 23:
                    axGrpVGLdr1.DchY16Amplitude = graphPos.nChZoom[ch];
                    break;

            }
            // This second redraw, done only when not tracing, shows the new amplitude.
            if (!isTracing)
                axGrpVGLdr1.FuncGrpDraw(1);    // 再描画
            return;

        }

        /// <summary>
        /// Y軸の表示に対応する値のスケールを操作する
        /// scale = 変化量(+0.5)
        /// </summary>
        private void numericUpDown_scale_ValueChanged(object sender, EventArgs e)
        {
            // Runs both from the user and, through the zoom handler, as a follow-up to a zoom
            // change. The zoomChanged flag tells the two cases apart.
            int ch = getSelectedChIndex();
            // For a user change, the rounded spinner value becomes the new base scale (24.6 → 25).
            // For a zoom-driven change the base is left alone and the one-shot flag is consumed,
            // so the next user change updates it again.
            if (!zoomChanged)
            {
                graphPos.fChScale[ch] = (ushort)((float)numericUpDown_scale.Value + 0.5);
            }
            else
                zoomChanged = false;

            // The control gets the spinner value rounded half up by truncation: 24.5 + 0.5 = 25.0
            // → 25, and 24.4 + 0.5 = 24.9 → 24.
            int scaleVal = (int)((float)numericUpDown_scale.Value + 0.5);
            switch (ch)
            {
                case 0:
                    axGrpVGLdr1.AchY1ScaleValue = scaleVal;
                    break;
                case 1:
                    axGrpVGLdr1.AchY2ScaleValue = scaleVal;
                    break;
                case 2:
                    axGrpVGLdr1.AchY3ScaleValue = scaleVal;
                    break;
                case 3:
                    axGrpVGLdr1.AchY4ScaleValue = scaleVal;
                    break;
                case 4:
                    axGrpVGLdr1.AchY5ScaleValue = scaleVal;
                    break;
                case 5:
                    axGrpVGLdr1.AchY6ScaleValue = scaleVal;
                    break;
                case 6:
                    axGrpVGLdr1.AchY7ScaleValue = scaleVal;
                    break;
                case 7:
                    axGrpVGLdr1.AchY8ScaleValue = scaleVal;
                    break;
                case 8:
                    axGrpVGLdr1.DchY1ScaleValue = scaleVal;
                    break;
                case 9:
                    axGrpVGLdr1.DchY2ScaleValue = scaleVal;
                    break;
                case 10:
                    axGrpVGLdr1.DchY3ScaleValue = scaleVal;
                    break;
                case 11:
                    axGrpVGLdr1.DchY4ScaleValue = scaleVal;
                    break;
                case 12:
                    axGrpVGLdr1.DchY5ScaleValue = scaleVal;
                    break;
                case 13:
                    axGrpVGLdr1.DchY6ScaleValue = scaleVal;
                    break;
                case 14:
                    axGrpVGLdr1.DchY7ScaleValue = scaleVal;
                    break;
                case 15:
                    axGrpVGLdr1.DchY8ScaleValue = scaleVal;
                    break;
                case 16:
                    axGrpVGLdr1.DchY9ScaleValue = scaleVal;
                    break;
                case 17:
                    axGrpVGLdr1.DchY10ScaleValue = scaleVal;
                    break;
                case 18:
                    axGrpVGLdr1.DchY11ScaleValue = scaleVal;
                    break;
                case 19:
                    axGrpVGLdr1.DchY12ScaleValue = scaleVal;
                    break;
                case 20:
                    axGrpVGLdr1.DchY13ScaleValue = scaleVal;
                    break;
                case 21:
                    axGrpVGLdr1.DchY14ScaleValue = scaleVal;
                    break;
                case 22:
                    axGrpVGLdr1.DchY15ScaleValue = scaleVal;
                    break;
                case 23:
                    axGrpVGLdr1.DchY16ScaleValue = scaleVal;
                    break;
            }
            // Unlike the offset and zoom handlers, this handler redraws even while tracing.
            axGrpVGLdr1.FuncGrpDraw(1);
            return;
        }

        /// <summary>
        /// 軸表示レンジを操作する
        /// </summary>
        private void comboBox_range_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous index is kept so that a refused choice can be put back.
            byte oldByGraphTime = graphPos.byGraphTime;
            // byGraphTime is updated before the check because getViewGraphTime reads it.
            graphPos.byGraphTime = (byte)comboBox_range.SelectedIndex;

            //目盛表示時間ごとのサンプリング回数を変えたので下記2行により当社処理を行う。
            int nTimeDisp = getViewGraphTime();
            int nSampling = (int)getSamplingTime();

            // The INI file in the startup folder supplies a per-mode offset, with 5 as the
            // fallback argument. Here it is capped at 6 and used only to pick the initial index.
            // In any other mode it stays 5.
            CIniReadCustom ini = new CIniReadCustom(Path.Combine(Application.StartupPath, "XLoader.ini"));
            int viewService = 5;
            if (TraceMode == TraceMode.RTM)
            {
                viewService = ini.GetIniInt("REALTIMEINF", "RealtimeInf_DivSetting", 5);//5:0.1sec
                if (viewService > 6)
                {
                    viewService = 6;
                }
            }
            else if (TraceMode == TraceMode.HIM)
            {
                viewService = ini.GetIniInt("HISTORICALINF", "HistoricalInf_DivSetting", 5);//5:0.1sec 0:1sec
                if (viewService > 6)
                {
                    viewService = 6;
                }
            }
            // A display time below the sampling time is refused. An unmapped index yields 0 and is
            // refused whenever the sampling time is positive.
            if (nTimeDisp < nSampling)
            {
                if (init_flg)
                {
                    // During initialization the index is forced to 6 - viewService, so offset 5
                    // gives index 1. If that differs from the current index, setting it re-enters
                    // this handler, and the code below then uses the byGraphTime that the nested
                    // call stored.
                    comboBox_range.SelectedIndex = 6 - viewService;
                }
                else
                {
                    // Outside initialization the user is warned and the old index is restored.
                    // This re-enters the handler with the old value, and then this call returns
                    // without touching the control.
                    Common.dispWarning(Properties.Resources.WarnMsg_DIV);
                    comboBox_range.SelectedIndex = oldByGraphTime;
                    return;
                }
            }

            // GridTime gets the display time, and ScreenTime is set to ten times that value. For
            // example, 100 gives a ScreenTime of 1000.
            axGrpVGLdr1.GridTime = getViewGraphTime();
            axGrpVGLdr1.ScreenTime = getViewGraphTime();
            axGrpVGLdr1.ScreenTime *= 10;

            axGrpVGLdr1.FuncGrpDraw(1);    // 再描画
            // The label is refreshed only after the redraw, so it shows the control's new start
            // and end times.
            label_TraceTime.Text = axGrpVGLdr1.DispStartTime + " - " + axGrpVGLdr1.DispEndTime;
            m_nGraphTime = getXTime();
        }
        /// <summary>
        /// 現在表示している時間幅を返す
        /// </summary>
        private int getViewGraphTime()
        {
            // Turns byGraphTime, plus an INI offset in RTM and HIM modes, into a display time
            // through a fixed table. The INI file is read on every call, and the offset is not
            // capped in this method.
            int nTimeDisp = 0, graphTime = 0;
            CIniReadCustom ini = new CIniReadCustom(Path.Combine(Application.StartupPath, "XLoader.ini"));
            int viewService = 5;
            if (TraceMode == TraceMode.RTM)
            {
                viewService = ini.GetIniInt("REALTIMEINF", "RealtimeInf_DivSetting", 5);//5:0.1sec
                graphTime = viewService + graphPos.byGraphTime;
            }
            else if (traceMode == TraceMode.HIM)
            {
                viewService = ini.GetIniInt("HISTORICALINF", "HistoricalInf_DivSetting", 5);//5:0.1sec
                graphTime = viewService + graphPos.byGraphTime;
            }
            else
            {
                // In any mode other than RTM or HIM, the combo index alone selects the table
                // entry.
                graphTime = graphPos.byGraphTime;
            }
            // Entries 0–8 give 1, 5, 10, 20, 50, 100, 200, 500 and 1000. Entries 9–14 give 2000 to
            // 60000, and 15–19 give 5×60×1000 up to 60×60×1000. Example: RTM with offset 5 and
            // combo index 2 gives 7, which maps to 500.
            switch (graphTime)
            {
                case 0:
                    nTimeDisp = 1;
                    break;
                case 1:
                    nTimeDisp = 5;
                    break;
                case 2:
                    nTimeDisp = 10;
                    break;
                case 3:
                    nTimeDisp = 20;
                    break;
                case 4:
                    nTimeDisp = 50;
                    break;
                case 5:
                    nTimeDisp = 100;
                    break;
                case 6:
                    nTimeDisp = 200;
                    break;
                case 7:
                    nTimeDisp = 500;
                    break;
                case 8:
                    nTimeDisp = 1000;
                    break;
                case 9:
                    nTimeDisp = 2 * 1000;
                    break;
                case 10:
                    nTimeDisp = 5 * 1000;
                    break;
                case 11:
                    nTimeDisp = 10 * 1000;
                    break;
                case 12:
                    nTimeDisp = 20 * 1000;
                    break;
                case 13:
                    nTimeDisp = 30 * 1000;
                    break;
                case 14:
                    nTimeDisp = 60 * 1000;
                    break;
                case 15:
                    nTimeDisp = 5 * 60 * 1000;
                    break;
                case 16:
                    nTimeDisp = 10 * 60 * 1000;
                    break;
                case 17:
                    nTimeDisp = 20 * 60 * 1000;
                    break;
                case 18:
                    nTimeDisp = 30 * 60 * 1000;
                    break;
                case 19:
                    nTimeDisp = 60 * 60 * 1000;
                    break;
                // Any sum outside 0–19 leaves nTimeDisp at 0.
                default:
                    break;
            }
            return nTimeDisp;
        }
        #endregion

        #region ch選択
        /// <summary>
        /// In a group, checking one radio button unchecks another, and both raise CheckedChanged.
        /// The call for the unchecked button returns, so SetSelectChItem runs once per selection.
        /// </summary>
        private void radioButton10_CheckedChanged(object sender, EventArgs e)
        {
            // sender is cast directly to RadioButton, so this handler may only be wired to
            // RadioButton controls.
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        /// <summary>
        /// Uses the same guard as above: only the newly checked button leads to SetSelectChItem.
        /// </summary>
        private void radioButton11_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton12_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton13_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        /// <summary>
        /// None of these handlers passes its own identity on, because SetSelectChItem is called
        /// without arguments.
        /// </summary>
        private void radioButton_A_CH_5_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton_A_CH_6_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton_A_CH_7_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton_A_CH_8_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        /// <summary>
        /// Uses the same unchecked-event guard and the same argument-free call as the handlers
        /// above.
        /// </summary>
        private void radioButton14_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton15_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton16_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton17_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton18_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton19_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton20_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        /// <summary>
        /// Same body as the others. Which handler fires depends only on the control it is wired to.
        /// </summary>
        private void radioButton_D_CH_8_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton_D_CH_9_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton_D_CH_10_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton_D_CH_11_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton_D_CH_12_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        private void radioButton_D_CH_13_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }
            SetSelectChItem();
        }

        /// <summary>
        /// Last handler of the group. Like the others, it returns early for the unchecked event and
        /// does nothing after SetSelectChItem.
        /// </summary>
        private void radioButton_D_CH_14_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked != true)
            {
                return;
            }

            SetSelectChItem();
        }
        #endregion

        #endregion
    }
}
