/*
 * Keeps the waveform tab's shared graphPos settings and the chart control axGrpVGLdr1 in step.
 * OnUpdateGraphTub rebuilds the channel radio buttons from the analog and digital display flags,
 * and enables or disables the graph tools. It then pushes every channel's Y bias and display scale
 * into the chart and redraws it. The reset-position and Y-adjust handlers work the other way: they
 * ask the chart to recompute positions, copy its shift, bias and amplitude values back into
 * graphPos, then reload the up-down controls. Slot indexes 0 to 7 address the chart's Ach
 * properties and 8 to 23 its Dch properties, and every switch here relies on that layout.
 */
using AxGRPVGLDRLib;
using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// リアルタイムトレース
    /// </summary>
    public partial class RealTimeTraceForm : Form
    {
        /// <summary>
        /// 波形表示タブ更新
        /// </summary>
        private void OnUpdateGraphTub()
        {
            // Layout is suspended for the whole rebuild and resumed only at the end, so the many
            // Visible, Enabled and Text changes below are laid out once. Any early return added
            // between here and ResumeLayout would leave layout suspended.
            SuspendLayout();

            // 全てのラジオボタンのチェックを外し、有効でなくする
            for ( int i = 0; i< VIEW_CH_MAX; ++i ) {
                // Every slot is first unchecked, disabled and hidden so that a channel whose
                // display flag has been turned off does not keep a stale button. Only the two
                // loops below bring slots back.
                radioCh[i].Checked = false;
                radioCh[i].Enabled = false;
                radioCh[i].Visible = false;
            }

            // アナログ
            bool isAnaSelected = false;
            // anaIdx and digIdx hold the radio slot of the first displayable channel of each kind.
            // The bool beside each records whether one was found, because 0 is also a valid slot
            // index.
            int anaIdx = 0;
            // Analog channel i uses radio slot i, and only its bDispFlg decides whether that slot
            // comes back.
            for ( int i = 0; i < ANALOG_CH_INI_MAX; ++i ) {
                // A channel is offered only when its bDispFlg is non-zero. The label counts from
                // 1, so analog index 2 is shown as ANA_CH_TEXT followed by "3".
                if ( analog[i].bDispFlg != 0 ) {
                    radioCh[i].Text = ANA_CH_TEXT + ( i + 1 ).ToString();
                    radioCh[i].Visible = true;
                    radioCh[i].Enabled = true;
                    // Only the first match is remembered: with flags set on channels 2 and 5,
                    // anaIdx ends as 2.
                    if ( !isAnaSelected ) {
                        anaIdx = i;
                        isAnaSelected = true;
                    }
                }
            }

            // デジタル
            bool isDigSelected = false;
            int digIdx = 0;
            // This is the same pass for digital[], with its own first-found tracking so the analog
            // choice is not overwritten.
            for ( int i = 0; i < DIGITAL_CH_INI_MAX; ++i ) {
                if ( digital[i].bDispFlg != 0 ) {
                    // Digital channel i is placed at radio slot i + 8, the same offset at which
                    // the chart switches below move from Ach to Dch properties. Digital channel 0
                    // is therefore slot 8 and maps to DchY1, while its label still counts from 1.
                    radioCh[i + 8].Text = DIG_CH_TEXT + ( i + 1 ).ToString();
                    radioCh[i + 8].Visible = true;
                    radioCh[i + 8].Enabled = true;
                    if ( !isDigSelected ) {
                        // digIdx stores the slot index, already offset by 8, and not the digital
                        // channel number, so it can be used directly on radioCh.
                        digIdx = i + 8;
                        isDigSelected = true;
                    }
                }
            }

            //CH未設定時は各操作無効
            if ( !isAnaSelected && !isDigSelected ) {
                // With no displayable channel in either group, every positioning, scaling, peak,
                // colour and start/stop control is disabled, and no radio button is left checked.
                this.numericUpDown_YPos.Enabled = false;
                this.numericUpDown_XPos.Enabled = false;
                this.numericUpDown_zoom.Enabled = false;
                this.numericUpDown_scale.Enabled = false;
                this.button_ResetLinePos.Enabled = false;
                this.button_YGraphAdjust.Enabled = false;
                this.button_DetectPeak.Enabled = false;
                this.button_ColorSetting.Enabled = false;
                this.button_Start_Stop.Enabled = false;
            } else {
                // At least one channel is displayable, so the same set of controls is enabled
                // again. This list has to mirror the disabled list above.
                this.numericUpDown_YPos.Enabled = true;
                this.numericUpDown_XPos.Enabled = true;
                this.numericUpDown_zoom.Enabled = true;
                this.numericUpDown_scale.Enabled = true;
                this.button_ResetLinePos.Enabled = true;
                this.button_YGraphAdjust.Enabled = true;
                this.button_DetectPeak.Enabled = true;
                this.button_ColorSetting.Enabled = true;
                this.button_Start_Stop.Enabled = true;
                // The X position limit is raised to 1100 only in TBM mode. In other modes Maximum
                // keeps whatever value it already had.
                if ( this.traceMode == TraceMode.TBM ) {
                    // 表示する時間以外の部分を表示しない
                    this.numericUpDown_XPos.Maximum = new Decimal( 1100 );
                }
                // 表示可能な１チャネルめをチェック状態とする。
                if ( isAnaSelected ) {
                    // Analog wins over digital: the first displayable analog channel is checked,
                    // and a digital channel is checked only when no analog one is displayable.
                    radioCh[anaIdx].Checked = true;
                } else if ( isDigSelected ) {
                    radioCh[digIdx].Checked = true;
                }
            }



            // 表示時間数
            this.comboBox_range.SelectedIndex = (int)this.graphPos.byGraphTime;

            // 軸線ライン数
            if ( this.graphLine.nGridSubAxisLineNum == 5 ) {
                // Any sub-axis line count other than 5, including 0 or an unexpected value, falls
                // back to the four-part radio button.
                this.radioButton_5Part.Checked = true;
            } else {
                this.radioButton_4Part.Checked = true;
            }



            // This loop covers all VIEW_CH_MAX slots, including ones whose display flag is off, so
            // the chart holds the stored bias and scale for every channel.
            for ( int i = 0; i < VIEW_CH_MAX; ++i ) {
                //波形の倍率を求める
                float dspZoom = this.graphPos.fChScale[i] / this.graphPos.nChZoom[i];

                //表示設定値上限チェック
                if ( dspZoom > (float)this.numericUpDown_scale.Maximum ) {
                    // The display scale is fChScale divided by nChZoom, capped at the scale
                    // up-down's Maximum. For example, a scale of 1000 with a zoom of 0.25 gives
                    // 4000, which is cut to the Maximum if that is lower. No lower limit is
                    // applied.
                    dspZoom = (float)this.numericUpDown_scale.Maximum;
                }

                //グラフ用コントロールに設定する
                switch ( i ) {
                    // Slots 0 to 7 set AchY1 to AchY8 and slots 8 to 23 set DchY1 to DchY16. An
                    // index past 23 falls to the default case and is ignored.
                    case 0:
                        // Slot 0 drives AchY1: its stored Y bias is copied unchanged, and the
                        // capped dspZoom becomes the chart's scale value.
                        this.axGrpVGLdr1.AchY1Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY1ScaleValue = dspZoom;
                        break;
                    case 1:
                        this.axGrpVGLdr1.AchY2Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY2ScaleValue = dspZoom;
                        break;
                    case 2:
                        this.axGrpVGLdr1.AchY3Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY3ScaleValue = dspZoom;
                        break;
                    case 3:
                        this.axGrpVGLdr1.AchY4Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY4ScaleValue = dspZoom;
                        break;
                    case 4:
                        this.axGrpVGLdr1.AchY5Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY5ScaleValue = dspZoom;
                        break;
                    case 5:
                        this.axGrpVGLdr1.AchY6Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY6ScaleValue = dspZoom;
                        break;
                    case 6:
                        this.axGrpVGLdr1.AchY7Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY7ScaleValue = dspZoom;
                        break;
                    case 7:
                        this.axGrpVGLdr1.AchY8Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY8ScaleValue = dspZoom;
                        break;
                    case 8:
                        // Slot 8 is the first digital slot and drives DchY1, matching the i + 8
                        // radio offset used above.
                        this.axGrpVGLdr1.DchY1Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY1ScaleValue = dspZoom;
                        break;
                    case 9:
                        this.axGrpVGLdr1.DchY2Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY2ScaleValue = dspZoom;
                        break;
                    case 10:
                        this.axGrpVGLdr1.DchY3Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY3ScaleValue = dspZoom;
                        break;
                    case 11:
                        this.axGrpVGLdr1.DchY4Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY4ScaleValue = dspZoom;
                        break;
                    case 12:
                        this.axGrpVGLdr1.DchY5Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY5ScaleValue = dspZoom;
                        break;
                    case 13:
                        this.axGrpVGLdr1.DchY6Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY6ScaleValue = dspZoom;
                        break;
                    case 14:
                        this.axGrpVGLdr1.DchY7Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY7ScaleValue = dspZoom;
                        break;
                    case 15:
                        this.axGrpVGLdr1.DchY8Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY8ScaleValue = dspZoom;
                        break;
                    case 16:
                        this.axGrpVGLdr1.DchY9Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY9ScaleValue = dspZoom;
                        break;
                    case 17:
                        this.axGrpVGLdr1.DchY10Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY10ScaleValue = dspZoom;
                        break;
                    case 18:
                        this.axGrpVGLdr1.DchY11Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY11ScaleValue = dspZoom;
                        break;
                    case 19:
                        this.axGrpVGLdr1.DchY12Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY12ScaleValue = dspZoom;
                        break;
                    case 20:
                        this.axGrpVGLdr1.DchY13Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY13ScaleValue = dspZoom;
                        break;
                    case 21:
                        this.axGrpVGLdr1.DchY14Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY14ScaleValue = dspZoom;
                        break;
                    case 22:
                        this.axGrpVGLdr1.DchY15Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY15ScaleValue = dspZoom;
                        break;
                    case 23:
                        this.axGrpVGLdr1.DchY16Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY16ScaleValue = dspZoom;
                        break;
                    default:
                        //NOP
                        break;
                }
            }

            //波形表示タブの波形を再描画
            this.axGrpVGLdr1.FuncGrpDraw( 1 );

            // Ends the layout suspension begun at the top of the method. It runs after
            // FuncGrpDraw, so the chart has already received every bias and scale.
            ResumeLayout();
        }

        // 波形表示の初期化
        private void button_ResetLinePos_Click(object sender, EventArgs e)
        {
            // A negative index from getSelectedChIndex ends the handler without touching the
            // chart, graphPos or the up-downs.
            int chkIdx = getSelectedChIndex();
            if ( chkIdx < 0 )
                return;

            // zm carries the amplitude read from the chart into nChZoom, and every case assigns it
            // before use.
            float zm;

            // 表示位置の初期化
            this.axGrpVGLdr1.FuncGrpGraphIchiReset( chkIdx + 1 );

            // 設定情報に反映
            switch ( chkIdx ) {
                // The chart's reset call above takes the slot index plus one, so slot 0 is passed
                // as 1. After the reset, this switch reads the chart's X shift, Y bias and
                // amplitude for that one channel back into graphPos, so the stored settings match
                // what the chart now shows.
                case 0:
                    // The casts fit the chart's values into graphPos's ushort X bias and short Y
                    // bias arrays.
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.AchX1Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.AchY1Bias;
                    // The amplitude becomes the channel's zoom, which later divides fChScale to
                    // form the display scale.
                    zm = this.axGrpVGLdr1.AchY1Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 1:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.AchX2Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.AchY2Bias;
                    zm = this.axGrpVGLdr1.AchY2Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 2:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.AchX3Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.AchY3Bias;
                    zm = this.axGrpVGLdr1.AchY3Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 3:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.AchX4Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.AchY4Bias;
                    zm = this.axGrpVGLdr1.AchY4Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 4:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.AchX5Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.AchY5Bias;
                    zm = this.axGrpVGLdr1.AchY5Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 5:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.AchX6Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.AchY6Bias;
                    zm = this.axGrpVGLdr1.AchY6Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 6:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.AchX7Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.AchY7Bias;
                    zm = this.axGrpVGLdr1.AchY7Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 7:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.AchX8Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.AchY8Bias;
                    zm = this.axGrpVGLdr1.AchY8Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 8:
                    // From slot 8 the values come from DchX1, DchY1 and onward, in step with the
                    // digital offset of 8.
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX1Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY1Bias;
                    zm = this.axGrpVGLdr1.DchY1Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 9:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX2Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY2Bias;
                    zm = this.axGrpVGLdr1.DchY2Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 10:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX3Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY3Bias;
                    zm = this.axGrpVGLdr1.DchY3Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 11:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX4Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY4Bias;
                    zm = this.axGrpVGLdr1.DchY4Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 12:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX5Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY5Bias;
                    zm = this.axGrpVGLdr1.DchY5Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 13:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX6Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY6Bias;
                    zm = this.axGrpVGLdr1.DchY6Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 14:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX7Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY7Bias;
                    zm = this.axGrpVGLdr1.DchY7Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 15:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX8Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY8Bias;
                    zm = this.axGrpVGLdr1.DchY8Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 16:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX9Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY9Bias;
                    zm = this.axGrpVGLdr1.DchY9Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 17:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX10Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY10Bias;
                    zm = this.axGrpVGLdr1.DchY10Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 18:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX11Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY11Bias;
                    zm = this.axGrpVGLdr1.DchY11Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 19:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX12Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY12Bias;
                    zm = this.axGrpVGLdr1.DchY12Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 20:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX13Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY13Bias;
                    zm = this.axGrpVGLdr1.DchY13Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 21:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX14Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY14Bias;
                    zm = this.axGrpVGLdr1.DchY14Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 22:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX15Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY15Bias;
                    zm = this.axGrpVGLdr1.DchY15Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
                case 23:
                    this.graphPos.nChXBias[chkIdx] = (ushort)this.axGrpVGLdr1.DchX16Shift;
                    this.graphPos.nChYBias[chkIdx] = (short)this.axGrpVGLdr1.DchY16Bias;
                    zm = this.axGrpVGLdr1.DchY16Amplitude;
                    this.graphPos.nChZoom[chkIdx] = zm;
                    break;
            }

            // 波形表示用コントロールに反映
            this.Key_flg = true;
            // The up-downs are loaded from graphPos after it was updated, so they show the reset
            // values. Key_flg is set to true just before and is not cleared in this handler.
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside Minimum
            // to Maximum, so the chart's reset values must fit those ranges.
            this.numericUpDown_XPos.Value = (decimal)this.graphPos.nChXBias[chkIdx];
            this.numericUpDown_YPos.Value = (decimal)this.graphPos.nChYBias[chkIdx];
            this.numericUpDown_zoom.Value = (decimal)this.graphPos.nChZoom[chkIdx];

        }



        //Ｙ軸調整
        private void button_YGraphAdjust_Click(object sender, EventArgs e)
        {
            //DLLでＹ軸調整（波形表示、倍率）と波形状態（倍率）の計算を実施
            this.axGrpVGLdr1.FuncGrpYGraphAdjust();

            // 調整した波形位置と波形状態を設定情報に反映
            this.graphPos.nChYBias[0] = (short)this.axGrpVGLdr1.AchY1Bias;
            this.graphPos.nChYBias[1] = (short)this.axGrpVGLdr1.AchY2Bias;
            this.graphPos.nChYBias[2] = (short)this.axGrpVGLdr1.AchY3Bias;
            this.graphPos.nChYBias[3] = (short)this.axGrpVGLdr1.AchY4Bias;
            this.graphPos.nChYBias[4] = (short)this.axGrpVGLdr1.AchY5Bias;
            this.graphPos.nChYBias[5] = (short)this.axGrpVGLdr1.AchY6Bias;
            this.graphPos.nChYBias[6] = (short)this.axGrpVGLdr1.AchY7Bias;
            this.graphPos.nChYBias[7] = (short)this.axGrpVGLdr1.AchY8Bias;
            this.graphPos.nChYBias[8] = (short)this.axGrpVGLdr1.DchY1Bias;
            this.graphPos.nChYBias[9] = (short)this.axGrpVGLdr1.DchY2Bias;
            this.graphPos.nChYBias[10] = (short)this.axGrpVGLdr1.DchY3Bias;
            this.graphPos.nChYBias[11] = (short)this.axGrpVGLdr1.DchY4Bias;
            this.graphPos.nChYBias[12] = (short)this.axGrpVGLdr1.DchY5Bias;
            this.graphPos.nChYBias[13] = (short)this.axGrpVGLdr1.DchY6Bias;
            this.graphPos.nChYBias[14] = (short)this.axGrpVGLdr1.DchY7Bias;
            this.graphPos.nChYBias[15] = (short)this.axGrpVGLdr1.DchY8Bias;
            this.graphPos.nChYBias[16] = (short)this.axGrpVGLdr1.DchY9Bias;
            this.graphPos.nChYBias[17] = (short)this.axGrpVGLdr1.DchY10Bias;
            this.graphPos.nChYBias[18] = (short)this.axGrpVGLdr1.DchY11Bias;
            this.graphPos.nChYBias[19] = (short)this.axGrpVGLdr1.DchY12Bias;
            this.graphPos.nChYBias[20] = (short)this.axGrpVGLdr1.DchY13Bias;
            this.graphPos.nChYBias[21] = (short)this.axGrpVGLdr1.DchY14Bias;
            this.graphPos.nChYBias[22] = (short)this.axGrpVGLdr1.DchY15Bias;
            this.graphPos.nChYBias[23] = (short)this.axGrpVGLdr1.DchY16Bias;

            // The chart's Y-adjust has recomputed all channels, so all 24 amplitudes are read back
            // into nChZoom, not only the selected one. They become the divisors of the display
            // scale computed next.
            float zm;
            zm = this.axGrpVGLdr1.AchY1Amplitude;
            this.graphPos.nChZoom[0] = zm;
            zm = this.axGrpVGLdr1.AchY2Amplitude;
            this.graphPos.nChZoom[1] = zm;
            zm = this.axGrpVGLdr1.AchY3Amplitude;
            this.graphPos.nChZoom[2] = zm;
            zm = this.axGrpVGLdr1.AchY4Amplitude;
            this.graphPos.nChZoom[3] = zm;
            zm = this.axGrpVGLdr1.AchY5Amplitude;
            this.graphPos.nChZoom[4] = zm;
            zm = this.axGrpVGLdr1.AchY6Amplitude;
            this.graphPos.nChZoom[5] = zm;
            zm = this.axGrpVGLdr1.AchY7Amplitude;
            this.graphPos.nChZoom[6] = zm;
            zm = this.axGrpVGLdr1.AchY8Amplitude;
            this.graphPos.nChZoom[7] = zm;
            // From index 8 the amplitudes come from the Dch properties, DchY1 to DchY16.
            zm = this.axGrpVGLdr1.DchY1Amplitude;
            this.graphPos.nChZoom[8] = zm;
            zm = this.axGrpVGLdr1.DchY2Amplitude;
            this.graphPos.nChZoom[9] = zm;
            zm = this.axGrpVGLdr1.DchY3Amplitude;
            this.graphPos.nChZoom[10] = zm;
            zm = this.axGrpVGLdr1.DchY4Amplitude;
            this.graphPos.nChZoom[11] = zm;
            zm = this.axGrpVGLdr1.DchY5Amplitude;
            this.graphPos.nChZoom[12] = zm;
            zm = this.axGrpVGLdr1.DchY6Amplitude;
            this.graphPos.nChZoom[13] = zm;
            zm = this.axGrpVGLdr1.DchY7Amplitude;
            this.graphPos.nChZoom[14] = zm;
            zm = this.axGrpVGLdr1.DchY8Amplitude;
            this.graphPos.nChZoom[15] = zm;
            zm = this.axGrpVGLdr1.DchY9Amplitude;
            this.graphPos.nChZoom[16] = zm;
            zm = this.axGrpVGLdr1.DchY10Amplitude;
            this.graphPos.nChZoom[17] = zm;
            zm = this.axGrpVGLdr1.DchY11Amplitude;
            this.graphPos.nChZoom[18] = zm;
            zm = this.axGrpVGLdr1.DchY12Amplitude;
            this.graphPos.nChZoom[19] = zm;
            zm = this.axGrpVGLdr1.DchY13Amplitude;
            this.graphPos.nChZoom[20] = zm;
            zm = this.axGrpVGLdr1.DchY14Amplitude;
            this.graphPos.nChZoom[21] = zm;
            zm = this.axGrpVGLdr1.DchY15Amplitude;
            this.graphPos.nChZoom[22] = zm;
            zm = this.axGrpVGLdr1.DchY16Amplitude;
            this.graphPos.nChZoom[23] = zm;

            //波形の倍率をグラフ用コントロールに設定する
            for ( int i = 0; i < VIEW_CH_MAX; ++i ) {
                //波形の倍率を求める
                float dspZoom = this.graphPos.fChScale[i] / this.graphPos.nChZoom[i];
                // The display scale is recomputed as fChScale / nChZoom with the new zooms, and it
                // is written without the Maximum cap used in OnUpdateGraphTub. Only scale values
                // are set, because the chart already holds the biases it just computed.
                switch ( i ) {
                    case 0:
                        this.axGrpVGLdr1.AchY1ScaleValue = dspZoom;
                        break;
                    case 1:
                        this.axGrpVGLdr1.AchY2ScaleValue = dspZoom;
                        break;
                    case 2:
                        this.axGrpVGLdr1.AchY3ScaleValue = dspZoom;
                        break;
                    case 3:
                        this.axGrpVGLdr1.AchY4ScaleValue = dspZoom;
                        break;
                    case 4:
                        this.axGrpVGLdr1.AchY5ScaleValue = dspZoom;
                        break;
                    case 5:
                        this.axGrpVGLdr1.AchY6ScaleValue = dspZoom;
                        break;
                    case 6:
                        this.axGrpVGLdr1.AchY7ScaleValue = dspZoom;
                        break;
                    case 7:
                        this.axGrpVGLdr1.AchY8ScaleValue = dspZoom;
                        break;
                    // Slot 8 onward writes the DchY scale values in the same order.
                    case 8:
                        this.axGrpVGLdr1.DchY1ScaleValue = dspZoom;
                        break;
                    case 9:
                        this.axGrpVGLdr1.DchY2ScaleValue = dspZoom;
                        break;
                    case 10:
                        this.axGrpVGLdr1.DchY3ScaleValue = dspZoom;
                        break;
                    case 11:
                        this.axGrpVGLdr1.DchY4ScaleValue = dspZoom;
                        break;
                    case 12:
                        this.axGrpVGLdr1.DchY5ScaleValue = dspZoom;
                        break;
                    case 13:
                        this.axGrpVGLdr1.DchY6ScaleValue = dspZoom;
                        break;
                    case 14:
                        this.axGrpVGLdr1.DchY7ScaleValue = dspZoom;
                        break;
                    case 15:
                        this.axGrpVGLdr1.DchY8ScaleValue = dspZoom;
                        break;
                    case 16:
                        this.axGrpVGLdr1.DchY9ScaleValue = dspZoom;
                        break;
                    case 17:
                        this.axGrpVGLdr1.DchY10ScaleValue = dspZoom;
                        break;
                    case 18:
                        this.axGrpVGLdr1.DchY11ScaleValue = dspZoom;
                        break;
                    case 19:
                        this.axGrpVGLdr1.DchY12ScaleValue = dspZoom;
                        break;
                    case 20:
                        this.axGrpVGLdr1.DchY13ScaleValue = dspZoom;
                        break;
                    case 21:
                        this.axGrpVGLdr1.DchY14ScaleValue = dspZoom;
                        break;
                    case 22:
                        this.axGrpVGLdr1.DchY15ScaleValue = dspZoom;
                        break;
                    case 23:
                        this.axGrpVGLdr1.DchY16ScaleValue = dspZoom;
                        break;
                    default:
                        //NOP
                        break;
                }
            }



            //アナログチャネルの軸線が0などになっている場合は、計算できないので、設定ファイルの設定値で物理的に計算
            float[] AxisYP = new float[ANALOG_CH_INI_MAX];    // Y軸プラス
            // AxisYN is the minus-axis counterpart of AxisYP, and both are indexed by analog
            // channel.
            float[] AxisYN = new float[ANALOG_CH_INI_MAX];    // Y軸マイナス
            // Only four axis values are read. The arrays are sized ANALOG_CH_INI_MAX and default
            // to 0, so any channel from index 4 upward gets an axis of 0 and keeps its scale
            // below.
            AxisYP[0] = this.axGrpVGLdr1.AxisY1PScale;         // Y軸プラス
            AxisYP[1] = this.axGrpVGLdr1.AxisY2PScale;         // Y軸プラス
            AxisYP[2] = this.axGrpVGLdr1.AxisY3PScale;         // Y軸プラス
            AxisYP[3] = this.axGrpVGLdr1.AxisY4PScale;         // Y軸プラス

            // Minus-axis values are read in the same channel order as the plus-axis values above.
            AxisYN[0] = this.axGrpVGLdr1.AxisY1NScale;         // Y軸マイナス
            AxisYN[1] = this.axGrpVGLdr1.AxisY2NScale;         // Y軸マイナス
            AxisYN[2] = this.axGrpVGLdr1.AxisY3NScale;         // Y軸マイナス
            AxisYN[3] = this.axGrpVGLdr1.AxisY4NScale;         // Y軸マイナス


            // A new SettingInfo is built and both files are read on each click, so the lookup
            // below always uses the files as they are at that moment.
            SettingInfo setInfo = new SettingInfo(); //インステンシ化
            //変圧比変流比情報ファイル読み込み
            setInfo.readInvInfo();
            //アナログ変圧比変流比情報読み込み
            setInfo.readAnalogSourceInfo( this.traceMode );
            //非常用により、１個目の機種コードと発電機コードのアナログ計測定格比の情報をデフォとして取得する
            ANALOGUEINF cProInvDef = setInfo.getAnalogSourceInfo( this.rtm.m_stRtmWaveInf.astAnalogCh[0].byKisyuCode, this.rtm.m_stRtmWaveInf.astAnalogCh[0].byGenerationCode );
            // The lookup uses only the model and generation codes of analog channel 0, and that
            // one entry serves every analog channel in the loop. When it is null, a warning is
            // shown and the handler returns. The biases, zooms and scale values copied above stay
            // in graphPos and the chart, but no redraw is requested.
            if ( cProInvDef == null ) {
                // エラーメッセージを表示する
                Common.dispWarning( Properties.Resources.WarnMsg_TraceInvSettingErr );
                return;
            }
            // The loop covers only analog channel indexes. Other slots keep the scale written by
            // the earlier loop.
            for ( int i = 0; i < ANALOG_CH_INI_MAX; ++i ) {
                //軸線が無いチャネルは倍率を算出できないので現在の倍率のままとする
                if ( AxisYP[i] == 0 && AxisYN[i] == 0 ) {
                    continue;
                }
                // Both trigger values start at 0 and stay 0 if GetTrgValue finds no matching item,
                // since it zeroes its outputs before searching.
                float dMaxTrgData = 0;
                float dMinTrgData = 0;
                //当該アナログＣＨの各値の取得
                this.GetTrgValue( cProInvDef, this.analog[i].byFuncCodeKind, this.analog[i].byFuncCodeNo, (short)this.analog[i].nSign, out dMaxTrgData, out dMinTrgData );

                //これらの値を元に、倍率と波形位置を算出
                float scaleP = 0;                                                   //プラスからの倍率算出
                // A zero trigger value leaves its ratio at 0 instead of dividing. If no item
                // matched, both ratios are 0, the 65535 test fails, scaleN <= scaleP holds, and
                // the plus-axis branch is taken.
                if ( dMaxTrgData != 0 ) {
                    scaleP = AxisYP[i] / dMaxTrgData;
                }
                float scaleN = 0;                                                   //マイナスからの倍率算出
                // scaleN divides the minus axis by the minimum trigger value: for an axis of -500
                // and a minimum of -250 it is 2.
                if ( dMinTrgData != 0 ) {
                    scaleN = AxisYN[i] / dMinTrgData;
                }

                // dScale always gets a value, because the three branches below cover every case
                // and each inner branch assigns it.
                float dScale = 0;
                // There are three outcomes. If either ratio exceeds 1 and the maximum trigger
                // value is exactly 65535, the scale is fixed at 65535 and the zoom at 0.25.
                // Otherwise the side with the larger ratio sets the scale, with plus winning a
                // tie, and the scale is rounded up to a whole grid multiple.
                if ( ( 1 < scaleP || 1 < scaleN ) && (float)65535 == dMaxTrgData ) {
                    //＋最大値が最大値(65535)との場合（UIＧＰ、ＲＧＰ、０度位相差なら、UI-1.0,PSTにより対応）
                    dScale = 65535;
                    // 0.25 is stored as the zoom and is later pushed to the chart as the
                    // amplitude. 65535 becomes both fChScale and the chart's scale value.
                    this.graphPos.nChZoom[i] = 0.25f;
                } else if ( scaleN <= scaleP ) {
                    //プラス軸に合わせる
                    if ( (float)0 != AxisYP[i] % (float)RealTimeTraceForm.GRID_SIZE ) {
                        // Rounds the plus axis up to the next multiple of GRID_SIZE. With a grid
                        // size of 100 and an axis of 230, 230 % 100 = 30, so dScale = 230 + 70 =
                        // 300.
                        dScale = AxisYP[i] + ( (float)RealTimeTraceForm.GRID_SIZE - AxisYP[i] % (float)RealTimeTraceForm.GRID_SIZE );
                    } else {
                        // An axis already on a grid multiple, such as 300 with a grid size of 100,
                        // is used unchanged.
                        dScale = AxisYP[i];
                    }
                } else {
                    //マイナス軸に合わせる	
                    if ( AxisYN[i] % (float)RealTimeTraceForm.GRID_SIZE != 0 ) {
                        //端数の処理として、マイナス位置にオフセットを足す
                        dScale = ( AxisYN[i] * -1 ) + ( (float)RealTimeTraceForm.GRID_SIZE + AxisYN[i] % (float)RealTimeTraceForm.GRID_SIZE );
                    } else {
                        // The minus branch negates the axis to get a magnitude. C# % keeps the
                        // sign of the dividend, so for an axis of -230 and a grid size of 100,
                        // -230 % 100 = -30 and the rounding above gives 230 + (100 - 30) = 300. An
                        // exact multiple like -300 gives 300.
                        dScale = AxisYN[i] * -1;
                    }
                }

                // The ushort cast drops any fraction, and 65535 is the ushort maximum, so the
                // special case is stored exactly. nChZoom keeps the amplitude read from the chart
                // unless the 65535 case replaced it.
                this.graphPos.fChScale[i] = (ushort)dScale;
                // Key_flg is set to true before the up-downs are written, as in the reset handler.
                this.Key_flg = true;
                // The up-downs are reloaded from the selected channel on every pass, not from
                // channel i, so after the loop they show the selected channel's values. As in the
                // reset handler, each value must lie within the up-down's Minimum to Maximum.
                int chkIdx = getSelectedChIndex();
                this.numericUpDown_YPos.Value = (decimal)this.graphPos.nChYBias[chkIdx];                //（移動用）
                this.numericUpDown_zoom.Value = (decimal)this.graphPos.nChZoom[chkIdx];                 //（倍率用）
                // The scale up-down receives fChScale for the selected channel, the whole-number
                // value stored by the cast above.
                this.numericUpDown_scale.Value = (decimal)this.graphPos.fChScale[chkIdx];               //論理値１０００上限の倍率

                switch ( i ) {
                    case 0:
                        // Here the raw dScale is written as the chart's scale value, not fChScale
                        // / nChZoom as in the earlier loop. Channel i uses the same Ach/Dch slot
                        // mapping as before.
                        this.axGrpVGLdr1.AchY1ScaleValue = dScale;     //Ａ波形表示制御－＞論理値１０００が線何本分か
                        break;
                    case 1:
                        this.axGrpVGLdr1.AchY2ScaleValue = dScale;
                        break;
                    case 2:
                        this.axGrpVGLdr1.AchY3ScaleValue = dScale;
                        break;
                    case 3:
                        this.axGrpVGLdr1.AchY4ScaleValue = dScale;
                        break;
                    case 4:
                        this.axGrpVGLdr1.AchY5ScaleValue = dScale;
                        break;
                    case 5:
                        this.axGrpVGLdr1.AchY6ScaleValue = dScale;
                        break;
                    case 6:
                        this.axGrpVGLdr1.AchY7ScaleValue = dScale;
                        break;
                    case 7:
                        this.axGrpVGLdr1.AchY8ScaleValue = dScale;
                        break;
                    case 8:
                        this.axGrpVGLdr1.DchY1ScaleValue = dScale;     //Ｄ波形表示制御－＞１６分の１倍率（１６ＣＨそれぞれ）
                        break;
                    case 9:
                        this.axGrpVGLdr1.DchY2ScaleValue = dScale;
                        break;
                    case 10:
                        this.axGrpVGLdr1.DchY3ScaleValue = dScale;
                        break;
                    case 11:
                        this.axGrpVGLdr1.DchY4ScaleValue = dScale;
                        break;
                    case 12:
                        this.axGrpVGLdr1.DchY5ScaleValue = dScale;
                        break;
                    case 13:
                        this.axGrpVGLdr1.DchY6ScaleValue = dScale;
                        break;
                    case 14:
                        this.axGrpVGLdr1.DchY7ScaleValue = dScale;
                        break;
                    case 15:
                        this.axGrpVGLdr1.DchY8ScaleValue = dScale;
                        break;
                    case 16:
                        this.axGrpVGLdr1.DchY9ScaleValue = dScale;
                        break;
                    case 17:
                        this.axGrpVGLdr1.DchY10ScaleValue = dScale;
                        break;
                    case 18:
                        this.axGrpVGLdr1.DchY11ScaleValue = dScale;
                        break;
                    case 19:
                        this.axGrpVGLdr1.DchY12ScaleValue = dScale;
                        break;
                    case 20:
                        this.axGrpVGLdr1.DchY13ScaleValue = dScale;
                        break;
                    case 21:
                        this.axGrpVGLdr1.DchY14ScaleValue = dScale;
                        break;
                    case 22:
                        this.axGrpVGLdr1.DchY15ScaleValue = dScale;
                        break;
                    case 23:
                        this.axGrpVGLdr1.DchY16ScaleValue = dScale;
                        break;
                }


                // The zoom is pushed back as the chart's amplitude so the chart matches graphPos,
                // including the 0.25 set in the 65535 case.
                switch ( i ) {
                    case 0:
                        this.axGrpVGLdr1.AchY1Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 1:
                        this.axGrpVGLdr1.AchY2Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 2:
                        this.axGrpVGLdr1.AchY3Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 3:
                        this.axGrpVGLdr1.AchY4Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 4:
                        this.axGrpVGLdr1.AchY5Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 5:
                        this.axGrpVGLdr1.AchY6Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 6:
                        this.axGrpVGLdr1.AchY7Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 7:
                        this.axGrpVGLdr1.AchY8Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 8:
                        this.axGrpVGLdr1.DchY1Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 9:
                        this.axGrpVGLdr1.DchY2Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 10:
                        this.axGrpVGLdr1.DchY3Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 11:
                        this.axGrpVGLdr1.DchY4Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 12:
                        this.axGrpVGLdr1.DchY5Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 13:
                        this.axGrpVGLdr1.DchY6Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 14:
                        this.axGrpVGLdr1.DchY7Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 15:
                        this.axGrpVGLdr1.DchY8Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 16:
                        this.axGrpVGLdr1.DchY9Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 17:
                        this.axGrpVGLdr1.DchY10Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 18:
                        this.axGrpVGLdr1.DchY11Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 19:
                        this.axGrpVGLdr1.DchY12Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 20:
                        this.axGrpVGLdr1.DchY13Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 21:
                        this.axGrpVGLdr1.DchY14Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 22:
                        this.axGrpVGLdr1.DchY15Amplitude = this.graphPos.nChZoom[i];
                        break;
                    case 23:
                        this.axGrpVGLdr1.DchY16Amplitude = this.graphPos.nChZoom[i];
                        break;
                }
            }

            // A redraw is requested only while not tracing. During tracing this handler makes no
            // draw call.
            if ( !this.isTracing ) {
                //DLLで再描画
                this.axGrpVGLdr1.FuncGrpDraw( 0 );
            }

        }

        /// <summary>
        /// トリガ値取得
        /// </summary>
        /// <param name="max">最大トリガ値</param>
        /// <param name="min">最小トリガ値</param>
        /// <returns>該当項目があれば真</returns>
        private bool GetTrgValue(ANALOGUEINF ana, byte byFuncCodeKind, byte byFuncCodeNumber, short nSign,
    out float max, out float min)
        {
            // Searches the first nNumofItem entries of astAnalogItem in order for an item whose
            // function code kind, function code number and sign all match. The first match wins
            // and later duplicates are ignored. Both outputs are zeroed first, so with no match,
            // or with nNumofItem of 0, the method returns false with max and min at 0.
            bool result = false;
            max = 0;
            min = 0;
            for ( int anaCnt = 0; anaCnt < ana.nNumofItem; ++anaCnt ) {
                // The sign is compared as a short, which is why the caller casts analog[i].nSign
                // to short before passing it.
                if ( ana.astAnalogItem[anaCnt].byFuncCodeKind == byFuncCodeKind &&
                        ana.astAnalogItem[anaCnt].byFuncCodeNo == byFuncCodeNumber &&
                        ana.astAnalogItem[anaCnt].nSign == nSign ) {
                    //各値
                    max = ana.astAnalogItem[anaCnt].fMaxTrgData;
                    // The matching item's fMaxTrgData and fMinTrgData become max and min, and the
                    // break stops the search at this first match.
                    min = ana.astAnalogItem[anaCnt].fMinTrgData;
                    result = true;
                    break;
                }
            }
            return result;
        }

    }
}
