/*
 * Builds and keeps up the channel display part of the real-time trace form. InitCHViewTab creates
 * one setting row per analog and digital channel next to its radio button, and ResetChTabSetting
 * enables or hides those rows from the channel counts held in rtm. Each row's visibility change
 * flows into rtm's per-channel bDispFlg and then refreshes the monitor tab, the graph tab and the
 * cursor line. The rest drives the graph control (first draw, ring-buffer refresh, resetting every
 * line) and forwards per-channel picture box paints to LineDrawCursorTub. InitCHViewTab has to run
 * before the reset and visibility handlers, because they index A_ChSetting and D_ChSetting
 * directly.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxGRPVGLDRLib;
using GRPVGLDRLib;
using Microsoft.VisualBasic;
using System.Globalization;

namespace ALRIRIO
{
    public partial class RealTimeTraceForm : Form
    {
        #region -- enum --

        /// <summary>
        /// Cursor selections, with explicit values 0 to 4 so they can be stored or compared as
        /// plain integers.
        /// </summary>
        public enum GRP_CURSOR : int
        {
            A = 0,
            B = 1,
            AB = 2,
            NOTHING = 3,
            Trigger = 4,
        }

        private enum GRP_DEST : int
        {
            VERTICAL = 0,
            HORIZONTAL = 1,
            NOTHING = 2,
        }

        public enum LINEKIND : short
        {
            SOLID = 0,
            DASH = 1,
            DOT = 2,
            DASHDOT = 3,
            DASHDOTDOT = 4,
        }

        /// <summary>
        /// Save outcomes: the failure code is -1 and the cancel code is 100, kept apart from the
        /// success codes 0 to 2 so callers can tell them apart by value alone.
        /// </summary>
        public enum RTM_SAVE_RESULT : int
        {
            RTM_SAVE_NG = -1,
            RTM_SAVE_OK_BIN = 0,
            RTM_SAVE_OK_CSV = 1,
            RTM_SAVE_OK_IMAGE = 2,
            RTM_SAVE_CANCEL = 100,
        }

        /// <summary>
        /// Trigger results: 0 for success and negative values for the two non-success cases.
        /// </summary>
        public enum TRACE_TRG : int
        {
            MNT_TRG_OK = 0,
            MNT_TRG_NO = -1,
            MNT_TRG_DUPLEX = -2,
        }

        /// <summary>
        /// Byte-sized channel kind, with analog and digital listed before the "nothing" marker.
        /// </summary>
        public enum VIEW_CH_KIND : byte
        {
            VIEW_CH_KIND_ANALOG = 0,
            VIEW_CH_KIND_DIGITAL = 1,
            VIEW_CH_KIND_NOTHING = 2,
        }

        #endregion -- enum --

        #region -- interface -- 

        /// <summary>
        /// Read-only access to the form's current trace mode; it is set elsewhere in the form.
        /// </summary>
        public TraceMode TraceMode
        {
            get
            {
                return this.traceMode;
            }
        }

        #endregion -- interface --

        /// <summary>
        /// UIの言語に適合した、リモート/リアルタイム・トレースのチャネル表示設定のUIを作成する
        /// </summary>
        private void InitCHViewTab()
        {
            // True when the installed UI culture has LCID 1041 (Japanese); both branches below set
            // the same location.
            bool EnglishHtype;
            if (System.Globalization.CultureInfo.InstalledUICulture.LCID.Equals(1041))
            { EnglishHtype = true; }
            else
            { EnglishHtype = false; }

            // Rows are created by index, so A_ChSetting[i] always matches analog radio button
            // radioCh[i].
            A_ChSetting = new ChViewSetting[ANALOG_CH_INI_MAX];
            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                this.A_ChSetting[i] = new ChViewSetting(i);
                this.panel_GraphTab.Controls.Add(this.A_ChSetting[i]);

                if (EnglishHtype)
                {
                    int y = radioCh[i].Location.Y;
                    // Puts the row at x = 70 and four pixels above its radio button; a radio
                    // button at y = 120 gives a row at y = 116.
                    this.A_ChSetting[i].Location = new System.Drawing.Point(70, y-4);
                }
                else
                {
                    int y = radioCh[i].Location.Y;
                    this.A_ChSetting[i].Location = new System.Drawing.Point(70, y-4);
                }
                // Each row reports its own visibility toggles to OnUpdateAnalogVisible, which uses
                // the sender's Index to find the channel.
                A_ChSetting[i].AddObserver_Visible(new EventHandler(OnUpdateAnalogVisible));
            }

            D_ChSetting = new ChViewSetting[DIGITAL_CH_INI_MAX];
            for (int i = 0; i < DIGITAL_CH_INI_MAX; i++)
            {
                this.D_ChSetting[i] = new ChViewSetting(i);
                this.panel_GraphTab.Controls.Add(this.D_ChSetting[i]);

                if (EnglishHtype)
                {
                    // Digital rows line up with radio buttons from index 8 upward, so digital
                    // channel i uses radioCh[i + 8].
                    int y = radioCh[i + 8].Location.Y;
                    this.D_ChSetting[i].Location = new System.Drawing.Point(70, y-4);
                }
                else
                {
                    int y = radioCh[i + 8].Location.Y;
                    this.D_ChSetting[i].Location = new System.Drawing.Point(70, y-4);
                }
                // Digital toggles go to a separate handler, so analog and digital visible counts
                // are tracked apart.
                D_ChSetting[i].AddObserver_Visible(new EventHandler(OnUpdateDigitalVisible));
            }
        }

        /// <summary>
        /// tubTrgTab の表示状態を表示チャネルの中身にあわせて再設定する。
        /// </summary>
        private void OnUpdateViewTub()
        {
            // Uses the channel counts in the current wave information as the number of monitored
            // analog and digital channels.
            ResetChTabSetting(rtm.m_stRtmWaveInf.nNumOfAnalogCh,
                              rtm.m_stRtmWaveInf.nNumOfDigitalCh);
        }

        /// <summary>
        /// tubTrgTab の表示状態を表示チャネルの中身にあわせて再設定する。
        /// </summary>
        private void ResetChTabSetting(int analogCh, int digitalCh)
        {
            // Layout is suspended while many controls change, so the panel is laid out once at
            // ResumeLayout and not once per row.
            this.SuspendLayout();
            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                // With analogCh = 3, rows 0 to 2 are enabled and labelled ANA_CH_TEXT + "1" to
                // ANA_CH_TEXT + "3", and rows 3 and up are disabled, hidden and blanked.
                if (i < analogCh)//モニタあり
                {
                    A_ChSetting[i].Enabled = true;
                    radioCh[i].Visible = true;
                    radioCh[i].Text = RealTimeTraceForm.ANA_CH_TEXT + (i + 1).ToString();
                }
                else//モニタなし
                {
                    A_ChSetting[i].Enabled = false;
                    radioCh[i].Visible = false;
                    radioCh[i].Text = "";
                }
                if (i >= analogCh) //モニタより上の行、表示できない
                {
                    // A row past the monitored count cannot be switched on.
                    A_ChSetting[i].EnableVisible(false);
                }
                // The row's check state is loaded from the channel's stored display flag, so the
                // UI reflects rtm and does not overwrite it.
                this.A_ChSetting[i].SetViewStatus(rtm.getAnalogWaveInf(i).bDispFlg);
            }
            // A null sender makes the handler skip the flag write-back and only recount rows and
            // refresh the tabs.
            this.OnUpdateAnalogVisible(null, null);

            for (int i = 0; i < DIGITAL_CH_INI_MAX; i++)
            {
                if (i < digitalCh)//モニタあり
                {
                    D_ChSetting[i].Enabled = true;
                    radioCh[i + 8].Visible = true;
                    radioCh[i + 8].Text = RealTimeTraceForm.DIG_CH_TEXT + (i + 1).ToString();
                }
                else//モニタなし
                {
                    D_ChSetting[i].Enabled = false;
                    radioCh[i + 8].Visible = false;
                    radioCh[i + 8].Text = "";
                }
                if (i >= digitalCh) //モニタより上の行、表示できない
                {
                    D_ChSetting[i].EnableVisible(false);
                }
                // As with analog, the digital row state comes from rtm's stored flag for that
                // channel.
                this.D_ChSetting[i].SetViewStatus(rtm.getDigitalWaveInf(i).bDispFlg);
            }
            // Recomputes digital row availability and refreshes the views once, after the loop,
            // not per row.
            this.OnUpdateDigitalVisible(null, null);

            this.ResumeLayout();
        }

        /// <summary>
        /// モニタタブのアナログ波形の表示・非表示の状態の変更があった場合に呼ばれるメソッド
        /// </summary>
        private void OnUpdateAnalogVisible(object sender, EventArgs e)
        {
            // A null sender marks an internal refresh; only a real row toggle writes its state
            // back to rtm.
            if (sender != null)
            {
                ChViewSetting view = (ChViewSetting)sender;
                if (this.A_ChSetting[view.Index].isVisible())
                {
                    // The display flag is stored as 1 or 0, not as a bool.
                    rtm.getAnalogWaveInf(view.Index).bDispFlg = 1;
                }
                else
                {
                    rtm.getAnalogWaveInf(view.Index).bDispFlg = 0;
                }
            }

            // Counts the visible analog rows across every row, including those beyond the
            // monitored count.
            int count = 0;
            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                if (this.A_ChSetting[i].isVisible())
                {
                    count++;
                }
            }
            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                //表示するアナログ波形の本数が、メタ情報で定義された波形の最大本数以上の場合
                if (count >= ANALOG_CH_INI_MAX)
                {
                    //A-Chが表示中じゃないなら
                    if (!this.A_ChSetting[i].isVisible())
                    {
                        //構造上表示しないので描画いらない
                        this.A_ChSetting[i].EnableVisible(false);
                    }
                }
                else
                {
                    //構造上表示可能、なら描画あり（＝描画するかは別問題）
                    this.A_ChSetting[i].EnableVisible(true);
                }
            }


            // Refresh order after the flags change: monitor tab, then graph tab, then the cursor
            // line for the selected direction and type.
            this.OnUpdateMonitorTub();
            this.OnUpdateGraphTub();
            this.SetGraphCursorLine(GetSelectedCursorDest(), GetSelectedCursorType());
        }

        /// <summary>
        /// モニタタブのデジタル波形の表示・非表示の状態の変更があった場合に呼ばれるメソッド
        /// </summary>
        private void OnUpdateDigitalVisible(object sender, EventArgs e)
        {
            // Same write-back as the analog handler, but against the digital wave information.
            if (sender != null)
            {
                ChViewSetting view = (ChViewSetting)sender;
                if (this.D_ChSetting[view.Index].isVisible())
                {
                    rtm.getDigitalWaveInf(view.Index).bDispFlg = 1;
                }
                else
                {
                    rtm.getDigitalWaveInf(view.Index).bDispFlg = 0;
                }
            }

            int count = 0;
            for (int i = 0; i < DIGITAL_CH_INI_MAX; i++)
            {
                if (this.D_ChSetting[i].isVisible())
                {
                    count++;
                }
            }
            // Same capacity rule as for analog, using DIGITAL_CH_INI_MAX as the limit.
            for (int i = 0; i < DIGITAL_CH_INI_MAX; i++)
            {
                //表示するデジタル波形の本数が、波形の最大本数以上の場合
                if (count >= DIGITAL_CH_INI_MAX)
                {
                    if (!this.D_ChSetting[i].isVisible())
                    {
                        this.D_ChSetting[i].EnableVisible(false);
                    }
                }
                else
                {
                    this.D_ChSetting[i].EnableVisible(true);
                }
            }

            // Digital changes refresh the same three views as analog ones, so both handlers leave
            // the display in the same state.
            this.OnUpdateMonitorTub();
            this.OnUpdateGraphTub();
            this.SetGraphCursorLine(GetSelectedCursorDest(), GetSelectedCursorType());
        }


        #region grpTooldata, grpTool
        /// <summary>
        /// Managed mirror of the Win32 LOGFONT structure; sequential layout keeps field order and
        /// sizes matching the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private class LOGFONT
        {
            public const int LF_FACESIZE = 32;
            public int lfHeight;
            public int lfWidth;
            public int lfEscapement;
            public int lfOrientation;
            public int lfWeight;
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            /// <summary>
            /// The face name is marshalled inline as a fixed buffer of LF_FACESIZE (32) characters,
            /// as the native structure expects.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LF_FACESIZE)]
            public String lfFaceName;
        }
        #endregion

        #region tubTrigger - realtime メソッド

        /// <summary>
        /// Picks one of three graph updates from the first-draw flag and the trigger status bits.
        /// </summary>
        private void setTraceGraphPrp(short m_wTrgStatus)
        {
            // The first call clears the flag, so this full erase, data set and draw path runs only
            // once until the flag is set again.
            if (this.m_bGraphFirstFlg == true) //グラフ最初に表示するときだけ呼ばれる
            {
                this.m_bGraphFirstFlg = false;
                this.axGrpVGLdr1.FuncGrpErase((short)0);
                this.DisplayGraphDataSet(false, false);
                this.axGrpVGLdr1.FuncGrpDraw((short)0);
                // The gauge is shown at the last sample index; with 1000 samples that is index
                // 999.
                this.dspGageData((int)this.m_nNumOfData - 1, false, false);
                return;
            }
            // Bit 0x2000 of the status marks ring-buffer overwrite; for example 0x2001 & 0x2000 =
            // 0x2000 > 0 takes this branch.
            if ((m_wTrgStatus & 0x2000) > 0) //リングバッファに上書きしているとき
            {
                this.DisplayGraphDataSet(false, false);
                this.axGrpVGLdr1.FuncGrpRealRflash();
                // During overwrite the X view moves to the newest sample (m_nNumOfData - 1) so the
                // latest data stays in view.
                this.axGrpVGLdr1.FuncGrpXMove((int)this.m_nNumOfData - 1, 1);
                // The ring-buffer status is reset after handling, so the next update takes the
                // normal path unless overwrite happens again.
                doc.ResetOffRingBuffSts();
                return;
            }
            this.axGrpVGLdr1.FuncGrpRealRflash();
            // Without overwrite the X view moves back to position 0 after the refresh.
            this.axGrpVGLdr1.FuncGrpXMove((int)0, 1);
            return;
        }

        /// <summary>
        /// axGrp1 初期設定（画像データセット）
        /// </summary>
        private void DisplayGraphDataSet(bool bReplayFlg, bool bInitCheck)
        {
            // The sampling time is kept both in nSampleTime as a double and on the graph control
            // as a float, so the control's copy can lose precision.
            double dSampleTime = this.getSamplingTime();
            this.nSampleTime = dSampleTime;
            this.axGrpVGLdr1.SampleTime = (float)dSampleTime;
            // The X axis offset is reset to 0 each time the data is set.
            this.axGrpVGLdr1.AxisXOffset = (int)0;
            // The graph's time span is reread here so it tracks the sampling time just applied.
            this.m_nGraphTime = this.getXTime();
            return;
        }

        /// <summary>
        /// Resets every channel line of the given graph control: all 8 analog and 16 digital
        /// channels are disabled and their Y axes hidden.
        /// </summary>
        private void initGraphLineStatus(AxGRPVGLDRLib.AxGrpVGLdr grph)
        {
            grph.ACh1Enable = 0;
            grph.ACh2Enable = 0;
            grph.ACh3Enable = 0;
            grph.ACh4Enable = 0;
            grph.ACh5Enable = 0;
            grph.ACh6Enable = 0;
            grph.ACh7Enable = 0;
            grph.ACh8Enable = 0;
            grph.DCh1Enable = 0;
            grph.DCh2Enable = 0;
            grph.DCh3Enable = 0;
            grph.DCh4Enable = 0;
            grph.DCh5Enable = 0;
            grph.DCh6Enable = 0;
            grph.DCh7Enable = 0;
            grph.DCh8Enable = 0;
            grph.DCh9Enable = 0;
            grph.DCh10Enable = 0;
            grph.DCh11Enable = 0;
            grph.DCh12Enable = 0;
            grph.DCh13Enable = 0;
            grph.DCh14Enable = 0;
            grph.DCh15Enable = 0;
            grph.DCh16Enable = 0;

            grph.AchY1Show = 0;
            grph.AchY2Show = 0;
            grph.AchY3Show = 0;
            grph.AchY4Show = 0;
            grph.AchY5Show = 0;
            grph.AchY6Show = 0;
            grph.AchY7Show = 0;
            grph.AchY8Show = 0;
            grph.DchY1Show = 0;
            grph.DchY2Show = 0;
            grph.DchY3Show = 0;
            grph.DchY4Show = 0;
            grph.DchY5Show = 0;
            grph.DchY6Show = 0;
            grph.DchY7Show = 0;
            grph.DchY8Show = 0;
            grph.DchY9Show = 0;
            grph.DchY10Show = 0;
            grph.DchY11Show = 0;
            grph.DchY12Show = 0;
            grph.DchY13Show = 0;
            grph.DchY14Show = 0;
            grph.DchY15Show = 0;
            grph.DchY16Show = 0;

            // Analog channels get wave type 0 and digital channels wave type 1, so the two kinds
            // are drawn differently once they are enabled.
            grph.AchY1WaveType = 0;
            grph.AchY2WaveType = 0;
            grph.AchY3WaveType = 0;
            grph.AchY4WaveType = 0;
            grph.AchY5WaveType = 0;
            grph.AchY6WaveType = 0;
            grph.AchY7WaveType = 0;
            grph.AchY8WaveType = 0;
            grph.DchY1WaveType = 1;
            grph.DchY2WaveType = 1;
            grph.DchY3WaveType = 1;
            grph.DchY4WaveType = 1;
            grph.DchY5WaveType = 1;
            grph.DchY6WaveType = 1;
            grph.DchY7WaveType = 1;
            grph.DchY8WaveType = 1;
            grph.DchY9WaveType = 1;
            grph.DchY10WaveType = 1;
            grph.DchY11WaveType = 1;
            grph.DchY12WaveType = 1;
            grph.DchY13WaveType = 1;
            grph.DchY14WaveType = 1;
            grph.DchY15WaveType = 1;
            grph.DchY16WaveType = 1;

            // Every Y axis starts with the same per-division unit label.
            grph.AchY1UnitText = "[/div]";
            grph.AchY2UnitText = "[/div]";
            grph.AchY3UnitText = "[/div]";
            grph.AchY4UnitText = "[/div]";
            grph.AchY5UnitText = "[/div]";
            grph.AchY6UnitText = "[/div]";
            grph.AchY7UnitText = "[/div]";
            grph.AchY8UnitText = "[/div]";
            grph.DchY1UnitText = "[/div]";
            grph.DchY2UnitText = "[/div]";
            grph.DchY3UnitText = "[/div]";
            grph.DchY4UnitText = "[/div]";
            grph.DchY5UnitText = "[/div]";
            grph.DchY6UnitText = "[/div]";
            grph.DchY7UnitText = "[/div]";
            grph.DchY8UnitText = "[/div]";
            grph.DchY9UnitText = "[/div]";
            grph.DchY10UnitText = "[/div]";
            grph.DchY11UnitText = "[/div]";
            grph.DchY12UnitText = "[/div]";
            grph.DchY13UnitText = "[/div]";
            grph.DchY14UnitText = "[/div]";
            grph.DchY15UnitText = "[/div]";
            grph.DchY16UnitText = "[/div]";
        }

        #endregion

        private void vScrollBar_MonTab_Scroll(object sender, ScrollEventArgs e)
        {
            // The panel moves up by the scroll value, so scrolling to 120 puts its top at -120 and
            // shows content from 120 pixels down.
            this.panel_MonTab.Top = -e.NewValue;
        }

        #region モニター波形下のピクチャーボックスのPaintイベントハンドラ

        private void pictureBox_C_ANA_CH1_Paint(object sender, PaintEventArgs e)
        {
            // Analog picture boxes pass channel indexes starting at 0.
            LineDrawCursorTub(e.Graphics, (int)0);
        }

        private void pictureBox_C_ANA_CH2_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (int)1);
        }

        private void pictureBox_C_ANA_CH3_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (int)2);
        }

        private void pictureBox_C_ANA_CH4_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (int)3);
        }

        private void pictureBox_C_DIG_CH1_Paint(object sender, PaintEventArgs e)
        {
            // Digital picture boxes pass indexes after all analog channels, so digital channel 1
            // uses index ANALOG_CH_INI_MAX.
            LineDrawCursorTub(e.Graphics, (UInt16)ANALOG_CH_INI_MAX);
        }

        private void pictureBox_C_DIG_CH2_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (UInt16)(ANALOG_CH_INI_MAX + 1));
        }

        private void pictureBox_C_DIG_CH3_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (UInt16)(ANALOG_CH_INI_MAX + 2));
        }

        private void pictureBox_C_DIG_CH4_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (UInt16)(ANALOG_CH_INI_MAX + 3));
        }

        private void pictureBox_C_DIG_CH5_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (UInt16)(ANALOG_CH_INI_MAX + 4));
        }

        private void pictureBox_C_DIG_CH6_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (UInt16)(ANALOG_CH_INI_MAX + 5));
        }

        private void pictureBox_C_DIG_CH7_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (UInt16)(ANALOG_CH_INI_MAX + 6));
        }

        private void pictureBox_C_DIG_CH8_Paint(object sender, PaintEventArgs e)
        {
            // The last digital handler passes ANALOG_CH_INI_MAX + 7 for digital channel 8.
            LineDrawCursorTub(e.Graphics, (UInt16)(ANALOG_CH_INI_MAX + 7));
        }

        #endregion

    }
}
