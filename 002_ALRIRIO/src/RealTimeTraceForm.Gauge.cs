/*
 * Shows the measured values under the trace graph's A and B cursors, and keeps those cursors, the
 * scroll bars and the sample-to-time conversion in step with each other. dspGageData does the
 * readout. In vertical mode it turns a sample index into a time, shifted by the pre-trigger count
 * in TBM mode, using getSamplingTime. It then gets analog text through getMonitorGageData and
 * digital ON/OFF text through getDigitalDataStrings. In horizontal mode it reads the Y cursor
 * values from axGrpVGLdr1 and converts them with getYMonitorGageData. Both paths share the form
 * fields dest and cursl and the cursor positions stored in axGrpVGLdr1, which dspGagePosition
 * moves. MoveScrollBar and MoveVScrollBar scroll the view by calling the scroll handlers directly,
 * and InitGraphTub builds the channel button table and the range list from the INI file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ALRIRIO.Properties;


namespace ALRIRIO
{
    /// <summary>
    /// 記憶データグラフ描画のform
    /// </summary>
    public partial class RealTimeTraceForm : Form
    {
        #region dspGageData
        /// <summary>
        /// ゲージレベルで表示をする
        /// </summary>
        /// <param name="lXIndex">グラフ座標</param>
        /// <param name="bDsp">表示</param>
        private bool dspGageData(int lXIndex, bool bDsp, bool tracestop)
        {
            // With no trace samples there is nothing to read out, so the position display is
            // updated with 0 and false tells the caller that nothing was shown.
            if (gstSTraceTbl.Count <= 0)
            {
                dspGagePositionEdit(0);
                return false;
            }

            // Every readout box is blanked first, so a channel that is hidden or whose lookup
            // fails below shows empty text instead of an old value.
            for (int i = 0; i < ANALOG_CH_INI_MAX; ++i)
            {
                A_ChMonSetting[i].GraphDataA.Text = "";
                A_ChMonSetting[i].GraphDataB.Text = "";
                A_ChMonSetting[i].GraphDataAB.Text = "";
            }

            for (int i = 0; i < DIGITAL_CH_INI_MAX; ++i)
            {
                D_ChMonSetting[i].GraphDataA.Text = "";
                D_ChMonSetting[i].GraphDataB.Text = "";
                D_ChMonSetting[i].GraphDataAB.Text = "";
            }

            // dest chooses which axis the cursors run along, and cursl chooses whether A, B or
            // both cursors are being moved.
            if (dest == GRP_DEST.VERTICAL)
            {
                // The index must fall inside the recorded samples; otherwise false is returned
                // with the readouts blank and the position display not refreshed.
                if (lXIndex < 0 || lXIndex >= gstSTraceTbl.Count)
                {
                    return false;
                }
                int iPreTrg = 0;
                float iPreTrgTimeOffset = 0;

                // In TBM mode time zero is put at the last pre-trigger sample, so iPreTrg is the
                // pre-trigger count minus one. If any analog channel has isHighSampling equal to
                // 0, the high-sampling pre-trigger count is used instead, the same test
                // getSamplingTime uses to choose its period. Other modes measure time from sample
                // 0.
                if (traceMode == TraceMode.TBM)
                {
                    iPreTrg = (rtm.m_stRtmWaveInf.nNumOfPreTrig - 1);
                    for (int i = 0; i < rtm.m_stRtmWaveInf.nNumOfAnalogCh; ++i)
                    {
                        if (rtm.m_stRtmWaveInf.astAnalogCh[i].isHighSampling == 0)
                        {
                            iPreTrg = rtm.m_stRtmWaveInf.nNumOfHighPreTrig - 1;
                            break;
                        }
                    }
                    // The same shift in milliseconds, used below for the stored cursor positions,
                    // which are sample indices.
                    iPreTrgTimeOffset = (float)(iPreTrg * getSamplingTime());

                }
                else
                {
                    iPreTrg = 0;
                    iPreTrgTimeOffset = 0;
                }
                double dTime = 0.0;

                // Example: a pre-trigger count of 100 gives iPreTrg 99; with a 0.5 ms period,
                // index 150 gives (150 - 99) * 0.5 = 25.5 ms, and index 50 gives -24.5 ms, before
                // the trigger.
                dTime = (lXIndex - iPreTrg) * getSamplingTime();

                // The cursor being moved takes its time from lXIndex and the other from its stored
                // position in axGrpVGLdr1; each value is passed through ToRoundDown with 3. The AB
                // box holds B minus A.
                switch (cursl)
                {
                    case GRP_CURSOR.A:
                        textBox_Time_A.Text = ToRoundDown(dTime, 3).ToString();
                        // Example: B stored at index 300 with iPreTrg 99 and a 0.5 ms period gives
                        // 300 * 0.5 - 49.5 = 100.5 ms, the same as (300 - 99) * 0.5.
                        textBox_Time_B.Text = ToRoundDown(axGrpVGLdr1.CursolXdatB * getSamplingTime() - iPreTrgTimeOffset, 3).ToString();
                        textBox_Time_AB.Text = ToRoundDown(axGrpVGLdr1.CursolXdatB * getSamplingTime() - iPreTrgTimeOffset - dTime, 3).ToString();
                        break;
                    case GRP_CURSOR.B:
                        textBox_Time_B.Text = ToRoundDown(dTime, 3).ToString();
                        textBox_Time_A.Text = ToRoundDown(axGrpVGLdr1.CursolXdat * getSamplingTime() - iPreTrgTimeOffset, 3).ToString();
                        textBox_Time_AB.Text = ToRoundDown(dTime - axGrpVGLdr1.CursolXdat * getSamplingTime() + iPreTrgTimeOffset, 3).ToString();
                        break;
                    // When both cursors move together, both times come from stored positions, and
                    // the pre-trigger offset cancels in their difference, so the AB value leaves
                    // it out.
                    case GRP_CURSOR.AB:
                        textBox_Time_A.Text = ToRoundDown(axGrpVGLdr1.CursolXdat * getSamplingTime() - iPreTrgTimeOffset, 3).ToString();
                        textBox_Time_B.Text = ToRoundDown(axGrpVGLdr1.CursolXdatB * getSamplingTime() - iPreTrgTimeOffset, 3).ToString();
                        textBox_Time_AB.Text = ToRoundDown(axGrpVGLdr1.CursolXdatB * getSamplingTime() - axGrpVGLdr1.CursolXdat * getSamplingTime(), 3).ToString();
                        break;
                }

                // Only channels with a nonzero bDispFlg are read; the rest keep the blank text set
                // at the top.
                for (short ch = 0; ch < ANALOG_CH_INI_MAX; ch++)
                {
                    if (analog[ch].bDispFlg != 0)
                    {
                        string sVal = "";
                        string sVal2 = "";

                        // Whichever cursor moves, sVal ends as the A value and sVal2 as the B
                        // value, so the difference below is always B minus A. A failed lookup
                        // leaves its string empty.
                        switch (cursl)
                        {
                            case GRP_CURSOR.A:
                                if (this.getMonitorGageData(ch, lXIndex, out sVal))
                                {
                                    if (bDsp)
                                    {
                                        A_ChMonSetting[ch].GraphDataA.Text = sVal;
                                    }
                                }
                                if (this.getMonitorGageData(ch, axGrpVGLdr1.CursolXdatB, out sVal2))
                                {
                                    if (bDsp)
                                    {
                                        A_ChMonSetting[ch].GraphDataB.Text = sVal2;
                                    }
                                }
                                break;
                            case GRP_CURSOR.B:
                                if (this.getMonitorGageData(ch, lXIndex, out sVal2))
                                {
                                    if (bDsp)
                                    {
                                        A_ChMonSetting[ch].GraphDataB.Text = sVal2;
                                    }
                                }
                                if (this.getMonitorGageData(ch, axGrpVGLdr1.CursolXdat, out sVal))
                                {
                                    if (bDsp)
                                    {
                                        A_ChMonSetting[ch].GraphDataA.Text = sVal;
                                    }
                                }
                                break;
                            case GRP_CURSOR.AB:
                                if (this.getMonitorGageData(ch, axGrpVGLdr1.CursolXdat, out sVal))
                                {
                                    if (bDsp)
                                    {
                                        A_ChMonSetting[ch].GraphDataA.Text = sVal;
                                    }
                                }
                                if (this.getMonitorGageData(ch, axGrpVGLdr1.CursolXdatB, out sVal2))
                                {
                                    if (bDsp)
                                    {
                                        A_ChMonSetting[ch].GraphDataB.Text = sVal2;
                                    }
                                }
                                break;
                        }

                        int iDotCot = sVal2.Length - sVal2.IndexOf('.');
                        string sBuf = "";
                        if (0 == iDotCot)
                        {
                            string.Format(sBuf, "%c.%d%c", '%', iDotCot, 'f');
                        }
                        else
                        {
                            string.Format(sBuf, "%c.%d%c", '%', iDotCot - 1, 'f');
                        }

                        // Each float stays 0 when its string does not parse, for example after a
                        // failed lookup left it empty, so the difference then equals the other
                        // value, negated for A, or 0.
                        float fValB = 0;
                        float fValA = 0;
                        float.TryParse(sVal2, out fValB);
                        float.TryParse(sVal, out fValA);

                        float fValAB = fValB - fValA;

                        string sValAB = fValAB.ToString();

                        // Unlike the A and B boxes, the difference is written even when bDsp is
                        // false.
                        A_ChMonSetting[ch].GraphDataAB.Text = sValAB;

                    }
                }


                // デジタルも横軸の時間を出力する
                for (short ch = 0; ch < DIGITAL_CH_INI_MAX; ch++)
                {
                    // Digital channels show ON/OFF text at each cursor and have no difference
                    // value, so their GraphDataAB stays blank.
                    if (digital[ch].bDispFlg != 0)
                    {
                        string sVal;
                        // One sVal serves both cursors; a failed lookup leaves that box with the
                        // blank text set at the top.
                        switch (cursl)
                        {
                            case GRP_CURSOR.A:
                                if (this.getDigitalDataStrings(ch, lXIndex, out sVal))
                                {
                                    if (bDsp)
                                    {
                                        D_ChMonSetting[ch].GraphDataA.Text = sVal;
                                    }
                                }
                                if (this.getDigitalDataStrings(ch, axGrpVGLdr1.CursolXdatB, out sVal))
                                {
                                    if (bDsp)
                                    {
                                        D_ChMonSetting[ch].GraphDataB.Text = sVal;
                                    }
                                }
                                break;
                            case GRP_CURSOR.B:
                                if (this.getDigitalDataStrings(ch, lXIndex, out sVal))
                                {
                                    if (bDsp)
                                    {
                                        D_ChMonSetting[ch].GraphDataB.Text = sVal;
                                    }
                                }
                                if (this.getDigitalDataStrings(ch, axGrpVGLdr1.CursolXdat, out sVal))
                                {
                                    if (bDsp)
                                    {
                                        D_ChMonSetting[ch].GraphDataA.Text = sVal;
                                    }
                                }
                                break;
                            case GRP_CURSOR.AB:
                                if (this.getDigitalDataStrings(ch, axGrpVGLdr1.CursolXdat, out sVal))
                                {
                                    if (bDsp)
                                    {
                                        D_ChMonSetting[ch].GraphDataA.Text = sVal;
                                    }
                                }
                                if (this.getDigitalDataStrings(ch, axGrpVGLdr1.CursolXdatB, out sVal))
                                {
                                    if (bDsp)
                                    {
                                        D_ChMonSetting[ch].GraphDataB.Text = sVal;
                                    }
                                }
                                break;
                        }
                    }
                }



                // The position display gets the time in milliseconds here, while the horizontal
                // branch passes the raw index.
                dspGagePositionEdit(dTime);
            }
            else if (dest == GRP_DEST.HORIZONTAL)
            {
                // In horizontal mode the limit is the maximum of the vertical gauge scroll bar,
                // not the sample count.
                if (lXIndex < 0 || lXIndex >= vScrollBar_GageH.Maximum)
                {
                    return false;
                }
                // Time has no meaning along this axis, so the time boxes are cleared.
                textBox_Time_A.Text = "";
                textBox_Time_B.Text = "";
                textBox_Time_AB.Text = "";
                for (short ch = 0; ch < ANALOG_CH_INI_MAX; ch++)
                {
                    if (analog[ch].bDispFlg != 0)
                    {
                        string sVal;
                        float fX_A;
                        float fX_B;
                        float fData_Max;
                        float fData_Min;

                        // The graph control exposes each channel's A/B Y cursor values and data
                        // range as separate properties, so channels 0 to 7 are mapped one by one.
                        // Any other index gets zeros, which makes a cursor value of 0 test as in
                        // range.
                        switch (ch)
                        {
                            case 0:
                                fX_A = axGrpVGLdr1.YkY1CsYDat;
                                fX_B = axGrpVGLdr1.YkY1CsYDatB;
                                fData_Max = axGrpVGLdr1.Ch1DataMax;
                                fData_Min = axGrpVGLdr1.Ch1DataMin;
                                break;
                            case 1:
                                fX_A = axGrpVGLdr1.YkY2CsYDat;
                                fX_B = axGrpVGLdr1.YkY2CsYDatB;
                                fData_Max = axGrpVGLdr1.Ch2DataMax;
                                fData_Min = axGrpVGLdr1.Ch2DataMin;
                                break;
                            case 2:
                                fX_A = axGrpVGLdr1.YkY3CsYDat;
                                fX_B = axGrpVGLdr1.YkY3CsYDatB;
                                fData_Max = axGrpVGLdr1.Ch3DataMax;
                                fData_Min = axGrpVGLdr1.Ch3DataMin;
                                break;
                            case 3:
                                fX_A = axGrpVGLdr1.YkY4CsYDat;
                                fX_B = axGrpVGLdr1.YkY4CsYDatB;
                                fData_Max = axGrpVGLdr1.Ch4DataMax;
                                fData_Min = axGrpVGLdr1.Ch4DataMin;
                                break;
                            case 4:
                                fX_A = axGrpVGLdr1.YkY5CsYDat;
                                fX_B = axGrpVGLdr1.YkY5CsYDatB;
                                fData_Max = axGrpVGLdr1.Ch5DataMax;
                                fData_Min = axGrpVGLdr1.Ch5DataMin;
                                break;
                            case 5:
                                fX_A = axGrpVGLdr1.YkY6CsYDat;
                                fX_B = axGrpVGLdr1.YkY6CsYDatB;
                                fData_Max = axGrpVGLdr1.Ch6DataMax;
                                fData_Min = axGrpVGLdr1.Ch6DataMin;
                                break;
                            case 6:
                                fX_A = axGrpVGLdr1.YkY7CsYDat;
                                fX_B = axGrpVGLdr1.YkY7CsYDatB;
                                fData_Max = axGrpVGLdr1.Ch7DataMax;
                                fData_Min = axGrpVGLdr1.Ch7DataMin;
                                break;
                            case 7:
                                fX_A = axGrpVGLdr1.YkY8CsYDat;
                                fX_B = axGrpVGLdr1.YkY8CsYDatB;
                                fData_Max = axGrpVGLdr1.Ch8DataMax;
                                fData_Min = axGrpVGLdr1.Ch8DataMin;
                                break;
                            default:
                                fX_A = 0;
                                fX_B = 0;
                                fData_Max = 0;
                                fData_Min = 0;
                                break;

                        }
                        // getYMonitorGageData always returns true, so only the range test decides
                        // the text: a cursor value outside the channel's min to max shows "over"
                        // instead of the converted number.
                        if (this.getYMonitorGageData(ch, fX_A, out sVal))
                        {
                            if (fData_Min <= fX_A && fX_A <= fData_Max)
                            {
                                if (bDsp)
                                {
                                    A_ChMonSetting[ch].GraphDataA.Text = sVal;
                                }
                            }
                            else
                            {
                                if (bDsp)
                                {
                                    A_ChMonSetting[ch].GraphDataA.Text = "over";
                                }
                            }
                        }

                        if (this.getYMonitorGageData(ch, fX_B, out sVal))
                        {
                            if (fData_Min <= fX_B && fX_B <= fData_Max)
                            {
                                if (bDsp)
                                {
                                    A_ChMonSetting[ch].GraphDataB.Text = sVal;
                                }
                            }
                            else
                            {
                                if (bDsp)
                                {
                                    A_ChMonSetting[ch].GraphDataB.Text = "over";
                                }
                            }
                        }

                        // The difference fX_B - fX_A is passed through the channel's conversion
                        // formula as one value, and it shows "over" when either cursor lies
                        // outside the range.
                        if (this.getYMonitorGageData(ch, fX_B - fX_A, out sVal))
                        {
                            if ((fData_Min <= fX_A && fX_A <= fData_Max) && (fData_Min <= fX_B && fX_B <= fData_Max))
                            {
                                if (bDsp)
                                {
                                    A_ChMonSetting[ch].GraphDataAB.Text = sVal;
                                }
                            }
                            else
                            {
                                if (bDsp)
                                {
                                    A_ChMonSetting[ch].GraphDataAB.Text = "over";
                                }
                            }
                        }
                    }
                }
                dspGagePositionEdit(lXIndex);


            }
            // True once either orientation passed its range check; a dest that is neither value
            // also reaches here, after only blanking the readouts.
            return true;
        }

        /// <summary>
        /// グラフ横の表示ウィンドウに設定
        /// </summary>
        /// <param name="nCh">アナログチャンネル</param>
        private bool getMonitorGageData(short nCh, int ulXindex, out string pszDspVal)
        {
            pszDspVal = "";

            // Each channel has its own X bias in graphPos.nChXBias, and subtracting it turns the
            // graph index into a trace table index. Example: index 120 with bias 20 reads sample
            // 100, while index 10 with bias 20 returns false.
            ulXindex -= this.graphPos.nChXBias[nCh];
            if (ulXindex < 0)
            {
                return false;
            }

            // Indices at or past the end of the table return false with an empty string.
            if (ulXindex >= gstSTraceTbl.Count)
            {
                return false;
            }
            int wData = 0;
            // Only channels 0 to 7 have an accessor; any other channel number converts a raw value
            // of 0.
            switch (nCh)
            {
                case 0: wData = gstSTraceTbl.get_Ch1ViewData((uint)ulXindex); break;
                case 1: wData = gstSTraceTbl.get_Ch2ViewData((uint)ulXindex); break;
                case 2: wData = gstSTraceTbl.get_Ch3ViewData((uint)ulXindex); break;
                case 3: wData = gstSTraceTbl.get_Ch4ViewData((uint)ulXindex); break;
                case 4: wData = gstSTraceTbl.get_Ch5ViewData((uint)ulXindex); break;
                case 5: wData = gstSTraceTbl.get_Ch6ViewData((uint)ulXindex); break;
                case 6: wData = gstSTraceTbl.get_Ch7ViewData((uint)ulXindex); break;
                case 7: wData = gstSTraceTbl.get_Ch8ViewData((uint)ulXindex); break;
                default:
                    break;
            }

            // The raw integer becomes display text through the channel's conversionFormula, so
            // scaling and formatting are decided there.
            pszDspVal = this.analog[nCh].conversionFormula.ToDisp((double)wData);
            return true;
        }

        /// <summary>
        /// Y軸のゲージに設定
        /// </summary>
        /// <param name="nCh">アナログチャンネル</param>
        private bool getYMonitorGageData(short nCh, float fData, out string pszDspVal)
        {
            // The value is converted with no range test; the caller does its own min/max check,
            // and true is always returned.
            pszDspVal = this.analog[nCh].conversionFormula.ToDisp(fData);
            return true;
        }

        /// <summary>
        /// ステータス及びOFFの文字列を返す
        /// </summary>
        /// <param name="nCh"></param>
        /// <param name="ulXIndex"></param>
        /// <param name="pszDspVal"></param>
        /// <returns></returns>
        private bool getDigitalDataStrings(short nCh, int ulXIndex, out string pszDspVal)
        {
            pszDspVal = "";

            // The digital entries in nChXBias come after the 8 analog ones, hence 8 + nCh. An
            // index below 0 after the bias returns false.
            ulXIndex -= graphPos.nChXBias[8 + nCh];
            if (ulXIndex < 0 || ulXIndex > gstSTraceTbl.Count)
            {
                return false;
            }

            // -1 marks missing data: it stays when the channel's Reference flag is 0, and channel
            // numbers above 15 return false at once.
            sbyte data = -1;
            switch (nCh)
            {
                case 0:
                    if (0 != gstDigitalData.Ch1Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch1ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 1:
                    if (0 != gstDigitalData.Ch2Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch2ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 2:
                    if (0 != gstDigitalData.Ch3Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch3ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 3:
                    if (0 != gstDigitalData.Ch4Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch4ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 4:
                    if (0 != gstDigitalData.Ch5Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch5ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 5:
                    if (0 != gstDigitalData.Ch6Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch6ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 6:
                    if (0 != gstDigitalData.Ch7Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch7ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 7:
                    if (0 != gstDigitalData.Ch8Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch8ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 8:
                    if (0 != gstDigitalData.Ch9Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch9ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 9:
                    if (0 != gstDigitalData.Ch10Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch10ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 10:
                    if (0 != gstDigitalData.Ch11Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch11ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 11:
                    if (0 != gstDigitalData.Ch12Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch12ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 12:
                    if (0 != gstDigitalData.Ch13Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch13ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 13:
                    if (0 != gstDigitalData.Ch14Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch14ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 14:
                    if (0 != gstDigitalData.Ch15Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch15ViewBitData((uint)ulXIndex);
                    }
                    break;
                case 15:
                    if (0 != gstDigitalData.Ch16Reference)
                    {
                        data = (sbyte)gstDigitalData.get_Ch16ViewBitData((uint)ulXIndex);
                    }
                    break;
                default:
                    return false;
            }
            if (data == -1)
            {
                return false;
            }
            // Only a bit value of 1 reads as ON; 0 and any other value read as OFF.
            if (data == 1)
            {
                pszDspVal = Resources.Str_ILM_MNT_DIGITAL_ON;
            }
            else
            {
                pszDspVal = Resources.Str_ILM_MNT_DIGITAL_OFF;
            }
            return true;
        }

        #endregion
        #region MoveScrollBar
        /// <summary>
        /// スクロールバーの値を変えて表示を左右に切り替える
        /// </summary>
        /// <param name="nBase"></param>
        /// <param name="nPos"></param>
        private void MoveScrollBar(uint nBase, uint nPos, uint unScPos, uint unRight)
        {
            // nBase must lie in the visible span unScPos to unRight, or the view is not moved.
            if (nBase > unRight || nBase < unScPos)
            {
                return;
            }
            // nPos is unsigned, so nPos - 1 wraps to a huge number when nPos is 0, and the
            // explicit zero test catches that case. Left of the first visible sample, the view is
            // scrolled to start one sample before nPos. Example: unScPos 100 and nPos 100 give 99
            // < 100, so the view moves to 99.
            if (nPos - 1 < unScPos || nPos == 0)
            {
                int nLeftPos = 0;
                if (nPos == 0)
                {
                    nLeftPos = 0;
                }
                else
                {
                    nLeftPos = (int)nPos - 1;
                }
                ScrollEventArgs LeftMove = new ScrollEventArgs(ScrollEventType.ThumbPosition, nLeftPos);
                // The scroll handler is called directly with a null sender and a ThumbPosition
                // event, so it has to work without a sender.
                this.hScrollBar_GrphMove_Scroll(null, LeftMove);
            }
            else if (nPos + 1 > unRight)
            {
                // Past the right edge, the position passed is nPos minus
                // getGrpRightIndex(logfont), plus one; if that would go beyond the scroll bar
                // maximum, the view is left where it is.
                int nRightPos = (int)(nPos - this.getGrpRightIndex(logfont));
                if (nRightPos + 1 > this.hScrollBar_GrphMove.Maximum)
                {
                    return;
                }
                ScrollEventArgs RightMove = new ScrollEventArgs(ScrollEventType.ThumbPosition, nRightPos + 1);
                this.hScrollBar_GrphMove_Scroll(null, RightMove);
            }
        }

        /// <summary>
        /// スクロールバーの値を変えて表示を上下に切り替える
        /// </summary>
        /// <param name="nBase"></param>
        /// <param name="nPos"></param>
        private void MoveVScrollBar(uint nBase, uint nPos, uint unScPos, uint unBottom)
        {
            if (nBase > unBottom || nBase < unScPos)
            {
                return;
            }
            // Vertical scrolling works in steps of 50: above the top, the view goes to nPos - 50,
            // clamped at 0, so nPos 30 gives -20 and then 0.
            if (nPos - 1 < unScPos || nPos == 0)
            {
                int nLeftPos = 0;
                if (nPos == 0)
                {
                    nLeftPos = 0;
                }
                else
                {
                    nLeftPos = (int)nPos - 50;
                }
                if (nLeftPos < 0)
                {
                    nLeftPos = 0;
                }
                ScrollEventArgs LeftMove = new ScrollEventArgs(ScrollEventType.ThumbPosition, nLeftPos);
                this.vScrollBar_GrphMove_Scroll(null, LeftMove);
            }
            else if (nPos + 1 > unBottom)
            {
                // Below the bottom, the visible height is the control height less the font height
                // and 9. The overshoot is rounded down to a multiple of 50 and one more step of 50
                // is added. Example: height 400 and lfHeight -12 give 379; nPos 500 overshoots by
                // 121, which rounds to 100, and the view moves to 150.
                int nRightPos = (int)((nPos - (this.axGrpVGLdr1.Height - Math.Abs(this.logfont.lfHeight) - 9)) / 50) * 50;
                if (nRightPos + 1 > this.vScrollBar_GrphMove.Maximum)
                {
                    return;
                }
                ScrollEventArgs RightMove = new ScrollEventArgs(ScrollEventType.ThumbPosition, nRightPos + 50);
                this.vScrollBar_GrphMove_Scroll(null, RightMove);
            }
        }
        #endregion

        #region setGraphLeftPosition

        /// <summary>
        /// 一番左のデータポジションをセット
        /// </summary>
        private void setGraphLeftPosition()
        {
            // AxisXOffset is treated as a time in the unit of the sampling period, and dividing by
            // the period gives the leftmost sample. Example: offset 250 with a 0.5 ms period gives
            // sample 500. The period is also kept in nSampleTime.
            uint uNow = (uint)this.axGrpVGLdr1.AxisXOffset;

            nSampleTime = getSamplingTime();
            this.getGrpLeftPosition((uint)(uNow / nSampleTime), 0);
        }
        #endregion
        #region getGrpLeftPosition
        /// <summary>
        /// 一番左のデータポジション取得
        /// </summary>
        private uint getGrpLeftPosition(uint uNow, int lMove)
        {
            int lTmp;
            uint last;

            if (rtm.m_stRtmWaveInf.nNumOfDigitalCh >= 1)
            {
                last = this.gstSTraceTbl.Count - 1;
            }
            else
            {
                last = this.gstSTraceTbl.Count - 1;
            }

            // The requested start uNow + lMove is clamped to 0 to Count - 1. Example: Count 1000,
            // uNow 990 and lMove 20 give 1010, clamped to 999.
            lTmp = (int)uNow + lMove;

            if (lTmp < 0)
            {
                lTmp = 0;
            }
            else if (lTmp > (int)last)
            {
                lTmp = (int)last;
            }

            // The clamped start is stored in m_unScPos as well as returned.
            this.m_unScPos = (uint)lTmp;


            // The label shows the control's own start and end time text, not a value computed from
            // lTmp.
            this.label_TraceTime.Text = axGrpVGLdr1.DispStartTime + " - " + axGrpVGLdr1.DispEndTime;

            return (uint)lTmp;
        }
        #endregion

        #region GageYkSetScrollPos
        /// <summary>
        /// スクロールバーを設定
        /// </summary>
        private void GageYkSetScrollPos(int nPos)
        {
            // ScrollBar.Value throws ArgumentOutOfRangeException outside Minimum to Maximum, so
            // the request is clamped first.
            if (this.vScrollBar_GageH.Maximum < nPos)
            {
                nPos = this.vScrollBar_GageH.Maximum;
            }
            else if (this.vScrollBar_GageH.Minimum > nPos)
            {
                nPos = this.vScrollBar_GageH.Minimum;
            }
            this.vScrollBar_GageH.Value = nPos;
        }

        /// <summary>
        /// スクロールバーを設定
        /// </summary>
        private void GageSetScrollPos(int nPos)
        {
            // The same clamping for the horizontal gauge scroll bar.
            if (this.hScrollBar_GageG.Maximum < nPos)
            {
                nPos = this.hScrollBar_GageG.Maximum;
            }
            else if (this.hScrollBar_GageG.Minimum > nPos)
            {
                nPos = this.hScrollBar_GageG.Minimum;
            }
            this.hScrollBar_GageG.Value = nPos;
        }
        #endregion


        /// <summary>
        /// ゲージ成分の位置表示(○デジタルは未完成)
        /// </summary>
        /// <param name="ulXIndex"></param>
        private void dspGagePosition(int ulXIndex)
        {
            int iPos = 0;
            int iBasePosition = 0;
            // In vertical mode the gauge scroll bar value is the reference point, and iPos is how
            // far the new index lies from it. A single cursor jumps straight to the index, while
            // AB shifts both cursors by iPos.
            if (dest == GRP_DEST.VERTICAL)
            {
                iBasePosition = this.hScrollBar_GageG.Value;
                iPos = ulXIndex - iBasePosition;

                switch (cursl)
                {
                    case GRP_CURSOR.A:
                        axGrpVGLdr1.CursolXdat = ulXIndex;
                        break;
                    case GRP_CURSOR.B:
                        axGrpVGLdr1.CursolXdatB = ulXIndex;
                        break;
                    case GRP_CURSOR.AB:
                        int iTemp;
                        if (rtm.m_stRtmWaveInf.nNumOfDigitalCh >= 1)
                        {
                            iTemp = (int)gstSTraceTbl.Count;
                        }
                        else
                        {
                            iTemp = (int)gstSTraceTbl.Count;
                        }

                        // Moving both cursors keeps their spacing: when one would leave 0 to Count
                        // - 1, it is pinned to that end and the other is placed the same distance
                        // away. Example: A 10, B 30 and iPos -15 pin A to 0 and put B at 20; with
                        // Count 100, A 90, B 95 and iPos 8, B is pinned to 99 and A goes to 94.
                        if (iPos + axGrpVGLdr1.CursolXdat < 0)
                        {
                            axGrpVGLdr1.CursolXdatB -= axGrpVGLdr1.CursolXdat;
                            axGrpVGLdr1.CursolXdat = 0;
                        }
                        else if (iPos + axGrpVGLdr1.CursolXdatB < 0)
                        {
                            axGrpVGLdr1.CursolXdat -= axGrpVGLdr1.CursolXdatB;
                            axGrpVGLdr1.CursolXdatB = 0;
                        }
                        else if (iPos + axGrpVGLdr1.CursolXdat >= iTemp)
                        {
                            axGrpVGLdr1.CursolXdatB = iTemp - 1 + axGrpVGLdr1.CursolXdatB - axGrpVGLdr1.CursolXdat;
                            axGrpVGLdr1.CursolXdat = iTemp - 1;
                        }
                        else if (iPos + axGrpVGLdr1.CursolXdatB >= iTemp)
                        {
                            axGrpVGLdr1.CursolXdat = iTemp + axGrpVGLdr1.CursolXdat - axGrpVGLdr1.CursolXdatB - 1;
                            axGrpVGLdr1.CursolXdatB = iTemp - 1;
                        }
                        else
                        {
                            axGrpVGLdr1.CursolXdat = iPos + axGrpVGLdr1.CursolXdat;
                            axGrpVGLdr1.CursolXdatB = iPos + axGrpVGLdr1.CursolXdatB;
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (dest == GRP_DEST.HORIZONTAL)
            {
                // Horizontal mode does the same with the vertical gauge scroll bar and the Y
                // cursors, using its Maximum as the size, so the valid range is 0 to Maximum - 1.
                iBasePosition = vScrollBar_GageH.Value;
                iPos = ulXIndex - iBasePosition;
                int iSize = vScrollBar_GageH.Maximum;
                if (cursl == GRP_CURSOR.A)
                {
                    axGrpVGLdr1.YkCursolYDat = ulXIndex;
                    axGrpVGLdr1.YkCursolYDatB = axGrpVGLdr1.YkCursolYDatB;
                }
                else if (cursl == GRP_CURSOR.B)
                {
                    axGrpVGLdr1.YkCursolYDat = axGrpVGLdr1.YkCursolYDat;
                    axGrpVGLdr1.YkCursolYDatB = ulXIndex;
                }
                else if (cursl == GRP_CURSOR.AB)
                {
                    if (iPos + axGrpVGLdr1.YkCursolYDat < 0)
                    {
                        axGrpVGLdr1.YkCursolYDatB -= axGrpVGLdr1.YkCursolYDat;
                        axGrpVGLdr1.YkCursolYDat = 0;
                    }
                    else if (iPos + axGrpVGLdr1.YkCursolYDatB < 0)
                    {
                        axGrpVGLdr1.YkCursolYDat -= axGrpVGLdr1.YkCursolYDatB;
                        axGrpVGLdr1.YkCursolYDatB = 0;
                    }
                    else if (iPos + axGrpVGLdr1.YkCursolYDat >= iSize)
                    {
                        axGrpVGLdr1.YkCursolYDatB = iSize - 1 + axGrpVGLdr1.YkCursolYDatB - axGrpVGLdr1.YkCursolYDat;
                        axGrpVGLdr1.YkCursolYDat = iSize - 1;
                    }
                    else if (iPos + axGrpVGLdr1.YkCursolYDatB >= iSize)
                    {
                        axGrpVGLdr1.YkCursolYDat = iSize - 1 + axGrpVGLdr1.YkCursolYDat - axGrpVGLdr1.YkCursolYDatB;
                        axGrpVGLdr1.YkCursolYDatB = iSize - 1;
                    }
                    else
                    {
                        axGrpVGLdr1.YkCursolYDat = iPos + axGrpVGLdr1.YkCursolYDat;
                        axGrpVGLdr1.YkCursolYDatB = iPos + axGrpVGLdr1.YkCursolYDatB;
                    }

                }

            }
        }
        /// <summary>
        /// Returns the span of the displayed time window in milliseconds, cut to an int; both ends
        /// are parsed from the control's time text by GetDoubleTime.
        /// </summary>
        private int getXTime()
        {
            double iStart = 0;
            double iEnd = GetDoubleTime(this.axGrpVGLdr1.DispEndTime);
            iStart = GetDoubleTime(this.axGrpVGLdr1.DispStartTime);
            return (int)(iEnd - iStart);
        }
        /// <summary>
        /// タイムを取得(単位：mS)
        /// </summary>
        /// <param name="sTime">String型のタイム</param>
        /// <returns>double to mS</returns>
        private double GetDoubleTime(string sTime)
        {
            double dTime = 0;
            int iCut = sTime.Length;
            // The unit comes from the suffix: the last two characters are compared with "ms"
            // before the last one with "s", because "ms" also ends in s, and then the last three
            // with "min". Examples: "500ms" gives 500, "2s" gives 2000 and "1min" gives 60000; any
            // other ending gives 0. Substring throws on text shorter than the suffix being tested,
            // and double.Parse throws when the part before the unit is not a number.
            if (sTime.Substring(iCut - "s".Length - 1, "ms".Length) == "ms")
            {
                dTime = double.Parse(sTime.Substring(0, iCut - "ms".Length));
            }
            else if (sTime.Substring(iCut - "s".Length, "s".Length) == "s")
            {
                dTime = double.Parse(sTime.Substring(0, iCut - "s".Length));
                dTime = dTime * 1000;
            }
            else if (sTime.Substring(iCut - "min".Length, "min".Length) == "min")
            {
                dTime = double.Parse(sTime.Substring(0, iCut - "min".Length));
                dTime = dTime * 1000 * 60;
            }
            return dTime;
        }

        /// <summary>
        /// サンプリング時間差を取得する。
        /// </summary>
        /// <returns>サンプリング時間[ms]</returns>
        private double getSamplingTime()
        {
            // With rtm null the period is 0.0.
            if (rtm == null)
                return 0.0;
            // If any analog channel has isHighSampling equal to 0, the high sampling period is
            // returned, unless it is 0.0. In that case the normal nSamplingTime is returned, as
            // when no channel matches.
            for (int i = 0; i < rtm.m_stRtmWaveInf.nNumOfAnalogCh; ++i)
            {
                if (rtm.m_stRtmWaveInf.astAnalogCh[i].isHighSampling == 0)
                {
                    if (rtm.m_stRtmWaveInf.nHighSamplingTime == 0.0)
                    {
                        break;
                    }
                    return (rtm.m_stRtmWaveInf.nHighSamplingTime);
                }
            }
            return (rtm.m_stRtmWaveInf.nSamplingTime);
        }

        /// <summary>
        /// 初期化関数
        /// </summary>
        private void InitGraphTub()
        {
            // The current Y position value is kept in oldValue as the starting point.
            oldValue = numericUpDown_YPos.Value;
            vScrollBar_GraphTab.Visible = false;
            // radioCh is indexed like the channel tables: 0 to 7 are the analog buttons and 8 to
            // 23 the digital ones. VIEW_CH_MAX must be at least 24, or these assignments throw
            // IndexOutOfRangeException.
            radioCh = new RadioButton[VIEW_CH_MAX];
            radioCh[0] = radioButton_A_CH_1;
            radioCh[1] = radioButton_A_CH_2;
            radioCh[2] = radioButton_A_CH_3;
            radioCh[3] = radioButton_A_CH_4;
            radioCh[4] = radioButton_A_CH_5;
            radioCh[5] = radioButton_A_CH_6;
            radioCh[6] = radioButton_A_CH_7;
            radioCh[7] = radioButton_A_CH_8;
            radioCh[8] = radioButton_D_CH_1;
            radioCh[9] = radioButton_D_CH_2;
            radioCh[10] = radioButton_D_CH_3;
            radioCh[11] = radioButton_D_CH_4;
            radioCh[12] = radioButton_D_CH_5;
            radioCh[13] = radioButton_D_CH_6;
            radioCh[14] = radioButton_D_CH_7;
            radioCh[15] = radioButton_D_CH_8;
            radioCh[16] = radioButton_D_CH_9;
            radioCh[17] = radioButton_D_CH_10;
            radioCh[18] = radioButton_D_CH_11;
            radioCh[19] = radioButton_D_CH_12;
            radioCh[20] = radioButton_D_CH_13;
            radioCh[21] = radioButton_D_CH_14;
            radioCh[22] = radioButton_D_CH_15;
            radioCh[23] = radioButton_D_CH_16;
            CIniReadCustom sIni;
            // 開始不要なチャンネルのテキストを None にする
            for (int i = 0; i < VIEW_CH_MAX; i++)
            {
                // Every button starts with empty text.
                radioCh[i].Text = "";
            }

            radioButton_5Part.Checked = true;
            // The tab scroll bar can move by as much as the inner panel is taller than its backing
            // panel.
            vScrollBar_GraphTab.Maximum = panel_GraphTab.Height - panel_GraphTabBack.Height;

            // The range choices depend on the trace mode. In DHM and HIM modes a starting index
            // read from the INI file beside the executable, 5 by default, skips the earlier
            // DIV_SETTING entries, so with the default the list starts at DIV_SETTING[5].
            sIni = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            if (this.TraceMode == TraceMode.DHM)
            {
                int iDiv = sIni.GetIniInt(INI_SECTION_REALTIMEINF, INI_KEY_REALTIMEDIV, 5);
                comboBox_range.Items.Clear();
                for (int i = iDiv; i < DIV_SETTING.Length; i++)
                {
                    comboBox_range.Items.Add(DIV_SETTING[i]);
                }

                // DHM also gets three longer ranges after the DIV_SETTING entries.
                comboBox_range.Items.Add("20min");
                comboBox_range.Items.Add("30min");
                comboBox_range.Items.Add("60min");
            }
            else if (this.TraceMode == TraceMode.HIM)
            {
                // HIM reads its starting index from the historical section instead of the
                // real-time one.
                int iDiv = sIni.GetIniInt(INI_SECTION_HISTORICALINF, INI_KEY_HISTORICALDIV, 5);
                comboBox_range.Items.Clear();
                for (int i = iDiv; i < DIV_SETTING.Length; i++)
                {
                    comboBox_range.Items.Add(DIV_SETTING[i]);
                }
            }
            else
            {
                // Other modes use a fixed list from 100ms to 10min, each item ending in ms, s or
                // min.
                comboBox_range.Items.Clear();
                comboBox_range.Items.Add("100ms");
                comboBox_range.Items.Add("200ms");
                comboBox_range.Items.Add("500ms");
                comboBox_range.Items.Add("1s");
                comboBox_range.Items.Add("2s");
                comboBox_range.Items.Add("5s");
                comboBox_range.Items.Add("10s");
                comboBox_range.Items.Add("20s");
                comboBox_range.Items.Add("30s");
                comboBox_range.Items.Add("1min");
                comboBox_range.Items.Add("5min");
                comboBox_range.Items.Add("10min");
            }
        }
    }
}
