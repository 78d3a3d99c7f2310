/*
 * Links the cursor radio buttons, the graph control axGrpVGLdr1 and the gauge scroll bars, so that
 * a cursor line (A, B or both) can be shown on the vertical or horizontal axis and dragged with
 * the mouse. Radio button handlers record the chosen axis and cursor in the dest and cursl fields
 * through SetGraphCursorLine, and the mouse and gauge code reads those fields to decide which axis
 * to move. Mouse presses set m_bGrpMouseDown, and dragging turns pixel positions into record
 * indexes through IsGpaphRectangle. Those indexes are then passed to the gauge scroll handlers as
 * synthetic ThumbTrack events. While isTracing is set, mouse dragging and the gauge handlers leave
 * the cursor where it is.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.Logging;
using WeifenLuo.WinFormsUI.Docking;

namespace ALRIRIO
{
    public partial class RealTimeTraceForm
    {
        /// <summary>
        /// CheckedChanged fires both for the button being cleared and for the one being set, so
        /// each handler acts only for the newly checked button. The cursor type is read back from
        /// the cursor radio group, and that read also sets the per-channel A/B/AB controls.
        /// </summary>
        private void radioButton_Disp_Vertical_CheckedChanged(object sender, EventArgs e)
            {
                RadioButton rbtn = sender as RadioButton;
                if (rbtn.Checked == false)
                {
                    return;
                }
                this.SetGraphCursorLine(GRP_DEST.VERTICAL, this.GetSelectedCursorType());
            }
        private void radioButton_Disp_Horizontal_CheckedChanged(object sender, EventArgs e)
            {
                RadioButton rbtn = sender as RadioButton;
                if (rbtn.Checked == false)
                {
                    return;
                }
                this.SetGraphCursorLine(GRP_DEST.HORIZONTAL, this.GetSelectedCursorType());
            }
        /// <summary>
        /// Choosing no axis disables every per-channel A, B and AB control before all cursor lines
        /// are switched off.
        /// </summary>
        private void radioButton_Disp_Nothing_CheckedChanged(object sender, EventArgs e)
            {
                RadioButton rbtn = sender as RadioButton;
                if (rbtn.Checked == false)
                {
                    return;
                }
                Cursor_ChangeEnabled(false, false, false);
                this.SetGraphCursorLine(GRP_DEST.NOTHING, GRP_CURSOR.NOTHING);
            }

        /// <summary>
        /// Keeps the axis already selected and enables only the per-channel controls that belong to
        /// the new cursor type.
        /// </summary>
        private void radioButton_CurA_CheckedChanged(object sender, EventArgs e)
            {
                RadioButton rbtn = sender as RadioButton;
                if (rbtn.Checked == false)
                {
                    return;
                }
                Cursor_ChangeEnabled(true, false, false);
                this.SetGraphCursorLine(GetSelectedCursorDest(), GRP_CURSOR.A);
            }
        private void radioButton_CurB_CheckedChanged(object sender, EventArgs e)
            {
                RadioButton rbtn = sender as RadioButton;
                if (rbtn.Checked == false)
                {
                    return;
                }
                Cursor_ChangeEnabled(false, true, false);
                this.SetGraphCursorLine(GetSelectedCursorDest(), GRP_CURSOR.B);
            }
        private void radioButton_CurAB_CheckedChanged(object sender, EventArgs e)
            {
                RadioButton rbtn = sender as RadioButton;
                if (rbtn.Checked == false)
                {
                    return;
                }
                Cursor_ChangeEnabled(true, true, true);
                this.SetGraphCursorLine(GetSelectedCursorDest(), GRP_CURSOR.AB);
            }

        /// <summary>
        /// Besides returning the checked cursor type, this sets the per-channel controls to match
        /// it. If no cursor button is checked, it returns NOTHING and leaves the controls as they
        /// are.
        /// </summary>
        private GRP_CURSOR GetSelectedCursorType()
            {
                if (this.radioButton_CurA.Checked == true)
                {
                    Cursor_ChangeEnabled(true, false, false);
                    return GRP_CURSOR.A;
                }
                else if (this.radioButton_CurB.Checked == true)
                {
                    Cursor_ChangeEnabled(false, true, false);
                    return GRP_CURSOR.B;
                }
                else if (this.radioButton_CurAB.Checked == true)
                {
                    Cursor_ChangeEnabled(true, true, true);
                    return GRP_CURSOR.AB;
                }
                return GRP_CURSOR.NOTHING;
            }
        /// <summary>
        /// Any state other than vertical or horizontal, including the "nothing" button, maps to
        /// GRP_DEST.NOTHING.
        /// </summary>
        private GRP_DEST GetSelectedCursorDest()
        {
            if (this.radioButton_Disp_Vertical.Checked == true)
            {
                return GRP_DEST.VERTICAL;
            }
            else if (this.radioButton_Disp_Horizontal.Checked == true)
            {
                return GRP_DEST.HORIZONTAL;
            }
            return GRP_DEST.NOTHING;
        }
       
        /// <summary>
        /// Switches every cursor line off and then turns on only the lines that match dst and cur.
        /// The gauge is moved to that cursor's position and the graph is redrawn. The chosen axis
        /// and cursor are stored in dest and cursl, which the mouse and gauge handlers read later.
        /// With NOTHING, i_pos stays 0, so the data display is refreshed for position 0 with no
        /// cursor visible.
        /// </summary>
        private void SetGraphCursorLine(GRP_DEST dst, GRP_CURSOR cur)
        {
            Int32 i_pos = 0;
            axGrpVGLdr1.CursolEnable = 0;
            axGrpVGLdr1.CursolEnableB = 0;
            axGrpVGLdr1.YkCursolEnable = 0;
            axGrpVGLdr1.YkCursolEnableB = 0;
            this.dest = dst;
            this.cursl = cur;

            switch (dest)
            {
                // Horizontal cursors are the Yk lines, whose position is a Y data value.
                case GRP_DEST.HORIZONTAL:       // Horizontal
                    if(this.cursl == GRP_CURSOR.A)
                    {
                        axGrpVGLdr1.YkCursolEnable = 1;
                        i_pos = (int)axGrpVGLdr1.YkCursolYDat;
                        this.GageYkSetScrollPos(i_pos);
                    }
                    else if(this.cursl == GRP_CURSOR.B)
                    {
                        axGrpVGLdr1.YkCursolEnableB = 1;
                        i_pos = (int)axGrpVGLdr1.YkCursolYDatB;
                        this.GageYkSetScrollPos(i_pos);
                    }
                    else if(this.cursl == GRP_CURSOR.AB)
                    {
                        axGrpVGLdr1.YkCursolEnable = 1;
                        axGrpVGLdr1.YkCursolEnableB = 1;
                        if (axGrpVGLdr1.YkCursolYDatB > axGrpVGLdr1.YkCursolYDat)
                        {
                            i_pos = (int)axGrpVGLdr1.YkCursolYDat;
                        }
                        else
                        {
                            i_pos = (int)axGrpVGLdr1.YkCursolYDatB;
                        }
                        this.GageYkSetScrollPos(i_pos);
                    }
                   
                    break;

                // Vertical cursors are positioned by X data values, and the scroll gauge follows
                // them.
                case GRP_DEST.VERTICAL:		// Vertical
                    if (this.cursl == GRP_CURSOR.A)
                    {
                        axGrpVGLdr1.CursolEnable = 1;
                        i_pos = axGrpVGLdr1.CursolXdat;
                        this.GageSetScrollPos(i_pos);
                    }
                    else if (this.cursl == GRP_CURSOR.B)
                    {
                        axGrpVGLdr1.CursolEnableB = 1;
                        i_pos = axGrpVGLdr1.CursolXdatB;
                        this.GageSetScrollPos(i_pos);
                    }
                    else if (this.cursl == GRP_CURSOR.AB)
                    {
                        axGrpVGLdr1.CursolEnable = 1;
                        axGrpVGLdr1.CursolEnableB = 1;
                        i_pos = (axGrpVGLdr1.CursolXdatB > axGrpVGLdr1.CursolXdat) ? axGrpVGLdr1.CursolXdat : axGrpVGLdr1.CursolXdatB;
                        if (axGrpVGLdr1.CursolXdatB > axGrpVGLdr1.CursolXdat)
                        {
                            i_pos = axGrpVGLdr1.CursolXdat;
                        }
                        else
                        {
                            i_pos = axGrpVGLdr1.CursolXdatB;
                        }
                        this.GageSetScrollPos(i_pos);
                    }
                    break;

                case GRP_DEST.NOTHING:		// Nothing
                default:
                    break;
            }
            // Redraws only after the enable flags and scroll position are set, so the new lines
            // appear in one repaint. The label then shows the time span now on screen.
            axGrpVGLdr1.FuncGrpDraw(1);
            this.dspGageData(i_pos, true, false);
            this.label_TraceTime.Text = axGrpVGLdr1.DispStartTime + " - " + axGrpVGLdr1.DispEndTime;
        }
        /// <summary>
        /// Sets the Enabled state of the A, B and AB controls on every analog and digital channel
        /// row. A_ChMonSetting and D_ChMonSetting must hold at least ANALOG_CH_INI_MAX and
        /// DIGITAL_CH_INI_MAX entries.
        /// </summary>
        private void Cursor_ChangeEnabled(bool flg_A, bool flg_B, bool flg_AB)
        {
            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                A_ChMonSetting[i].GraphDataA.Enabled = flg_A;
                A_ChMonSetting[i].GraphDataB.Enabled = flg_B;
                A_ChMonSetting[i].GraphDataAB.Enabled = flg_AB;
            }
            for (int i = 0; i < DIGITAL_CH_INI_MAX; i++)
            {
                D_ChMonSetting[i].GraphDataA.Enabled = flg_A;
                D_ChMonSetting[i].GraphDataB.Enabled = flg_B;
                D_ChMonSetting[i].GraphDataAB.Enabled = flg_AB;
            }

        }
        /// <summary>
        /// Clears the three time boxes and selects a vertical A cursor. Setting Checked on a button
        /// that was not already checked raises its CheckedChanged handler above, and that handler
        /// redraws the cursor.
        /// </summary>
        private void OnUpdateCursorTub()
        {
            textBox_Time_A.Text = "";
            textBox_Time_B.Text = "";
            textBox_Time_AB.Text = "";

            this.radioButton_Disp_Vertical.Checked = true;
            this.radioButton_CurA.Checked = true;
            
        }

        /// <summary>
        /// Gives the vertical graph scroll bar a range of 0 to 1800 that moves in steps of 50.
        /// IsGpaphRectangle caps the offset it reads from this bar at 1350.
        /// </summary>
        private void InitializeGraph()
        {
            this.vScrollBar_GrphMove.Maximum = 1800;

            this.vScrollBar_GrphMove.LargeChange = 50;
            this.vScrollBar_GrphMove.SmallChange = 50;
        }

        // Set the scroll bars after screen display
        private void setGagePosition(TraceMode mode)
        {
            // Sizes the scroll bars to the record count in gstSTraceTbl. The highest record index
            // is Count - 1, and both branches of the channel test use that same value.
            uint uiMaxRecord = 0;

            if (rtm.m_stRtmWaveInf.nNumOfDigitalCh >= 1)
            {
                uiMaxRecord = (uint)gstSTraceTbl.Count - 1;
            }
            else
            {
                uiMaxRecord = (uint)gstSTraceTbl.Count - 1;
            }

            this.hScrollBar_GrphMove.Enabled = true;
            this.hScrollBar_GrphMove.Minimum = 0;
            // For sampling times under 1, the graph scroll range is measured in time rather than
            // records, plus 5. For example, 1000 records (max index 999) at 0.5 give 999 * 0.5 + 5
            // = 504.
            if (getSamplingTime() < 1)
            {
                this.hScrollBar_GrphMove.Maximum = (int)(uiMaxRecord * getSamplingTime() + 5);
            }
            else
            {
                this.hScrollBar_GrphMove.Maximum = (int)(uiMaxRecord);

            }
            this.hScrollBar_GageG.Minimum = 0;
            this.hScrollBar_GageG.Maximum = (int)(uiMaxRecord);
            // After sizing, the vertical A and B cursors are on and the horizontal Yk cursors are
            // off.
            this.axGrpVGLdr1.CursolEnable = 1;
            this.axGrpVGLdr1.CursolEnableB = 1;
            this.axGrpVGLdr1.YkCursolEnable = 0;
            this.axGrpVGLdr1.YkCursolEnableB = 0;



            // On the first display the gauges start at record 0. Otherwise they start at the
            // newest record.
            if (mode == TraceMode.MODE_FIRST)
            {
                uiMaxRecord = 0;
            }

            this.hScrollBar_GageG.Value = (int)uiMaxRecord;
            this.vScrollBar_GageH.Value = 0;
            // Uses the same time scaling as the range above. For example, 999 * 0.5 gives a value
            // of 499.
            this.hScrollBar_GrphMove.Value = (getSamplingTime() < 1) ? (int)(uiMaxRecord * getSamplingTime()) : (int)uiMaxRecord;


            // Passes the graph control one less than the chosen position before drawing the gauge
            // label and the graph.
            GageYkSetScrollPos((int)uiMaxRecord);
            this.axGrpVGLdr1.FuncGrpXMove((int)uiMaxRecord - 1, 1);
            dspGagePosition((int)uiMaxRecord);
            axGrpVGLdr1.FuncGrpDraw(1);

        }

        /// <summary>
        /// Saves the current mouse cursor so the mouse-up handler can restore it. The
        /// m_bGrpMouseDown flag lets MouseMove follow the drag only while the button is held.
        /// </summary>
        private void axGrpVGLdr1_MouseDownEvent(object sender, AxGRPVGLDRLib._DGrpVGLdrEvents_MouseDownEvent e)
        {
            cur = this.Cursor;
            this.Cursor = Cursors.Hand;
            m_bGrpMouseDown = true;
        }

        private void axGrpVGLdr1_MouseUpEvent(object sender, AxGRPVGLDRLib._DGrpVGLdrEvents_MouseUpEvent e)
        {
            // During tracing the click only restores the cursor and ends the drag, without moving
            // any gauge.
            if (this.isTracing)
            {
                if (this.cur != null)
                {
                    this.Cursor = this.cur;
                    this.cur = null;
                }
                m_bGrpMouseDown = false;
                return;
            }

            int pnDataIndex;
            int pnPageEnd;

            // Only a release inside the plotting band moves the gauge. The index is fed to the
            // scroll handler for the current axis as a ThumbTrack event with no sender.
            if (this.IsGpaphRectangle(e.x, e.y, out pnDataIndex, out pnPageEnd) == true)
            {
                if (this.dest == GRP_DEST.VERTICAL)        // Vertical
                {
                    ScrollEventArgs ev = new ScrollEventArgs(ScrollEventType.ThumbTrack, pnDataIndex);
                    // Record Gage
                    hScrollBar_GageG_Scroll(null, ev);
                }
                else if (this.dest == GRP_DEST.HORIZONTAL)  // Horizontal
                {
                    ScrollEventArgs ev = new ScrollEventArgs(ScrollEventType.ThumbTrack, pnDataIndex);
                    vScrollBar_GageH_Scroll(null, ev);
                }
            }

            // The cursor is restored whether or not the click landed inside the graph.
            if (this.cur != null)
            {
                this.Cursor = this.cur;
                this.cur = null;
            }
            m_bGrpMouseDown = false;
        }

        /// <summary>
        /// Left margin in pixels before the plot starts, 25 character widths plus 5. With lfWidth 0
        /// and lfHeight -12 the character width is 6, giving 6 * 25 + 5 = 155. The same result
        /// comes from the default of 6 when both values are 0.
        /// </summary>
        private Int32 getGrpXLinePos(LOGFONT logfont)
        {
            Int32 nTextXPos = 6;
            if (logfont.lfWidth != 0)
            {
                nTextXPos = logfont.lfWidth;	// Font has Width 
            }
            else if (logfont.lfHeight != 0)
            {
                nTextXPos = System.Math.Abs(logfont.lfHeight) / 2;	// Use 1/2 height
            }

            return (nTextXPos * 25 + 5);
        }
        /// <summary>
        /// Number of samples visible across the plot. The plot width after the margin is split into
        /// grid cells, each cell spans a share of the displayed time, and the total is divided by
        /// the sampling time. For example, 1000 px with a grid of 100 gives 10 cells, and a view
        /// time of 1 at a sampling time of 0.01 gives 1000 samples.
        /// </summary>
        private double getGrpRightIndex(LOGFONT logfont)
        {
            Int32 nxPos;
            double dSamplingFrequency;

            nxPos = getGrpXLinePos(logfont);
            // the whole graph Width / the area of each scale * the length of time of the whole graph displayed on the graph / tracking interval from trigger
            dSamplingFrequency = (axGrpVGLdr1.Width - nxPos) / GRID_SIZE * getViewGraphTime() / getSamplingTime();

            return dSamplingFrequency;
        }
        /// <summary>
        /// Turns a mouse point into a record index in pnDataIndex and returns true only when the
        /// point is inside the plotting band. pnPageEnd reports 0 for the middle, 1 for the leading
        /// edge and 2 for the trailing edge, which lets MouseMove scroll one step further. In
        /// vertical mode the last x is also kept in nOldXPos to tell direction.
        /// </summary>
        private bool IsGpaphRectangle(int x, int y, out int pnDataIndex, out int pnPageEnd)
        {
            int nxPos, nLastXPos;
            int nLeftIndex, nRightIndex;
            double fLXPos, fRXPos, fEXPos;
            double fxPos;
            int nIndex = 0;
            float fcVal;
            bool bEnable = false;

            pnDataIndex = 0;
            pnPageEnd = 0;

            fLXPos = fRXPos = fEXPos = 0;

            if (this.dest == GRP_DEST.VERTICAL)        // Vertical
            {
                nxPos = getGrpXLinePos(this.logfont);

                // fLXPos and fRXPos are the first and last visible record indexes, and fEXPos is
                // the last record stored. fxPos is the number of pixels per record.
                fLXPos = m_unScPos;			// Value of Left Point. 
                fRXPos = m_unScPos + getGrpRightIndex(this.logfont);
                if (this.rtm.m_stRtmWaveInf.nNumOfDigitalCh >= 1)
                {
                    fEXPos = (Int32)(this.gstSTraceTbl.Count - 1);
                }
                else
                {
                    fEXPos = (Int32)((this.gstSTraceTbl.Count - 1));
                }

                nLastXPos = axGrpVGLdr1.Width - nxPos;
                fxPos = nLastXPos / (fRXPos - fLXPos);

                if (x >= nxPos && x <= nLastXPos + nxPos)	// in the area
                {
                    bEnable = true;
                    if (x - nxPos == 0)
                        fcVal = 0;
                    else
                    {
                        // The position across the plot is kept as a fraction rounded to two
                        // decimals, using a string format and parse.
                        fcVal = ((float)(x - nxPos)) / ((float)nLastXPos);

                        fcVal = float.Parse(fcVal.ToString("0.00"));
                    }
                    nRightIndex = (Int32)fRXPos;
                    nLeftIndex = (Int32)fLXPos;
                    // Maps the fraction onto the visible records and rounds with +0.5. For
                    // example, x = 655 with a 155 margin over 1000 px gives 0.5, and a window of
                    // 200 to 1200 then gives 700.
                    nIndex = (Int32)((fcVal) * (nRightIndex - nLeftIndex) + nLeftIndex + 0.5);
                    pnPageEnd = 0;
                    // Within one record's width of the right edge the point counts as the trailing
                    // edge, clamped to the last record. Near the left edge, and not moving right
                    // since the last call, it snaps to the first visible record.
                    if ((double)(x + fxPos) >= nLastXPos + nxPos)
                    {
                        pnPageEnd = 2;
                        if (nIndex >= fEXPos)
                            nIndex = (int)fEXPos;
                    }
                    else if ((double)(x - fxPos) <= nxPos && x - fxPos <= nOldXPos)
                    {
                        pnPageEnd = 1;
                        nIndex = (int)(fLXPos);
                    }



                }
                else	// external rectangle
                {
                    pnPageEnd = 0;
                    if ((double)(x - fxPos) <= nxPos && x - fxPos <= nOldXPos)
                    {
                        pnPageEnd = 1;
                        nIndex = (int)(fLXPos);
                    }
                    else if ((double)(x + fxPos) >= nxPos && x + fxPos >= nOldXPos)
                    {
                        pnPageEnd = 2;
                        if (fEXPos > fRXPos + 1)
                        {
                            nIndex = (int)(fRXPos);
                        }
                        else
                        {
                            nIndex = (int)fEXPos;
                        }
                    }
                }
                // Whatever branch ran, the index never goes past the last stored record.
                if (fEXPos < nIndex + 1)
                {
                    nIndex = (int)(fEXPos);
                }
                pnDataIndex = nIndex;
                nOldXPos = x;
                if (nOldXPos < 0)
                {
                    nOldXPos = 0;
                }
            }
            else if (this.dest == GRP_DEST.HORIZONTAL)		// Horizontal
            {
                // In horizontal mode the range runs from 0 to the gauge maximum over the plot
                // height minus one text line.
                fLXPos = 0;
                fRXPos = this.vScrollBar_GageH.Maximum;

                nxPos = 0;
                nLastXPos = this.axGrpVGLdr1.Height - System.Math.Abs(this.logfont.lfHeight);

                fxPos = (nLastXPos - nxPos) / (fRXPos - fLXPos);

                if ((y >= nxPos) && (y <= nLastXPos))	// in the area
                {
                    bEnable = true;

                    // The index is the pixel row plus the vertical scroll offset, with the offset
                    // capped at 1350. For example, y = 100 at a scroll value of 1500 gives 1450.
                    // Outside the band nIndex stays 0.
                    nIndex = y;
                    Int32 value = this.vScrollBar_GrphMove.Value;
                    if (this.vScrollBar_GrphMove.Value > 1350)
                    {
                        value = 1350;

                    }
                    nIndex = nIndex + (Int32)value;

                    pnPageEnd = 0;
                }

                // Indexes at or past the plot height or the gauge maximum are stepped back by one
                // and flagged as the trailing edge.
                if (nIndex >= nLastXPos || nIndex > fRXPos - 1)
                {
                    nIndex--;
                    pnPageEnd = 2;
                }
                else if (y - fxPos <= nxPos || nIndex < fLXPos)
                {
                    pnPageEnd = 1;
                }
                pnDataIndex = (int)nIndex;
            }
            return bEnable;
        }// End of IsGpaphRectangle()



        /// <summary>
        /// Follows a drag only after a mouse-down and never during tracing, moving the gauge of the
        /// current axis.
        /// </summary>
        private void axGrpVGLdr1_MouseMoveEvent(object sender, AxGRPVGLDRLib._DGrpVGLdrEvents_MouseMoveEvent e)
        {
            int nDataIndex = 0;
            int nPageEnd = 0;

            int nCurN = 0;

            if (this.isTracing)
            {
                return;
            }

            if (m_bGrpMouseDown == false)
            {
                return;
            }

            if (this.dest == GRP_DEST.VERTICAL)        // Vertical
            {
                // nCurN is the last record index, and it limits how far a drag at the right edge
                // can advance.
                if (this.rtm.m_stRtmWaveInf.nNumOfDigitalCh >= 1)
                {
                    nCurN = (int)this.gstSTraceTbl.Count - 1;
                }
                else
                {
                    nCurN = (int)this.gstSTraceTbl.Count - 1;
                }

                // Resyncs the left visible record with the control's X axis offset in time units.
                // For example, an offset of 50 at a sampling time of 0.5 gives record 100.
                int xpos = axGrpVGLdr1.AxisXOffset;
                if (m_unScPos * getSamplingTime() != xpos)
                {
                    m_unScPos = (uint)(xpos / getSamplingTime());
                }

                if (this.IsGpaphRectangle(e.x, e.y, out nDataIndex, out nPageEnd) == true)
                {
                    // Holding the mouse at the trailing edge advances one record per move, up to
                    // nCurN, so the view keeps scrolling.
                    if (nPageEnd == 2)		// After End data
                    {

                        if (nCurN >= nDataIndex + 1)
                        {
                            nDataIndex++;
                        }
                        else
                        {
                            nDataIndex = nCurN;
                        }
                        ScrollEventArgs ev = new ScrollEventArgs(ScrollEventType.ThumbTrack, nDataIndex);
                        this.hScrollBar_GageG_Scroll(null, ev);
                    }
                    else if (nPageEnd == 1)	// Before top data
                    {
                        // nOldX of -1 means there is no earlier x. A rightward move at the leading
                        // edge only records the new x, so stepping back happens only while moving
                        // left.
                        if (this.nOldX != -1)
                        {
                            if (this.nOldX < e.x)
                            {
                                nOldX = e.x;
                                return;
                            }
                        }
                        nOldX = e.x;
                        if (nDataIndex - 1 >= 0)
                        {
                            nDataIndex--;
                        }
                        else
                        {
                            nDataIndex = 0;
                        }
                        ScrollEventArgs evn = new ScrollEventArgs(ScrollEventType.ThumbTrack, nDataIndex);
                        this.hScrollBar_GageG_Scroll(null, evn);
                    }
                    else	// in the area
                    {
                        ScrollEventArgs ev = new ScrollEventArgs(ScrollEventType.ThumbTrack, nDataIndex);
                        this.hScrollBar_GageG_Scroll(null, ev);
                    }
                    nOldX = e.x;
                }
                else
                {
                    // Outside the band the same one-record stepping applies at each edge. At the
                    // trailing edge nothing moves once the index has passed the last record.
                    if (nPageEnd == 1)	// Before top data
                    {
                        if (this.nOldX != -1)
                        {
                            if (this.nOldX < e.x)
                            {
                                nOldX = e.x;
                                return;
                            }
                        }
                        nOldX = e.x;
                        if (nDataIndex - 1 >= 0)
                        {
                            nDataIndex--;
                        }
                        else
                        {
                            nDataIndex = 0;
                        }
                        ScrollEventArgs ev = new ScrollEventArgs(ScrollEventType.ThumbTrack, nDataIndex);
                        this.hScrollBar_GageG_Scroll(null, ev);
                    }
                    else if (nPageEnd == 2)	// After End data
                    {
                        if (nCurN >= nDataIndex)
                        {
                            if (nCurN >= nDataIndex + 1)
                            {
                                nDataIndex++;
                            }
                            else
                            {
                                nDataIndex = nCurN;
                            }
                            ScrollEventArgs ev = new ScrollEventArgs(ScrollEventType.ThumbTrack, nDataIndex);
                            this.hScrollBar_GageG_Scroll(null, ev);
                        }
                    }
                }
            }
            else if (this.dest == GRP_DEST.HORIZONTAL)     // Horizontal
            {
                // For the horizontal axis, both an in-band point and either edge move the Y gauge
                // to the computed index.
                if (this.IsGpaphRectangle(e.x, e.y, out nDataIndex, out nPageEnd) == true)
                {
                    OnVGage(ScrollEventType.ThumbTrack, nDataIndex);
                }
                else if (nPageEnd == 1 || nPageEnd == 2)	// Before top data or after end data
                {
                    OnVGage(ScrollEventType.ThumbTrack, nDataIndex);
                }
            }
            axGrpVGLdr1.FuncGrpDraw(0);


        }

        /// <summary>
        /// Moves the vertical cursor gauge. It does nothing with no records, off the vertical axis,
        /// or during tracing. The position is clamped to the gauge range, and the visible window is
        /// worked out again from the control's X offset before MoveScrollBar gets the old and new
        /// positions with that window.
        /// </summary>
        private void OnHGage(ScrollEventType nSBCode, uint nPos)
        {
            Int32 nOldPos, nNewPos;
            UInt32 unTo;

            if (this.gstSTraceTbl.Count == 0)
                return;
            if (this.dest != GRP_DEST.VERTICAL)
                return;

            if (nPos < this.hScrollBar_GageG.Minimum)
            {
                nPos = (uint)this.hScrollBar_GageG.Minimum;
            }
            if (this.hScrollBar_GageG.Maximum < nPos)
            {
                nPos = (uint)this.hScrollBar_GageG.Maximum;
            }

            nOldPos = (Int32)this.hScrollBar_GageG.Value;

            nNewPos = 0;
            Int32 xPos = axGrpVGLdr1.AxisXOffset;
            m_unScPos = (uint)(xPos / this.getSamplingTime());
            unTo = (uint)(m_unScPos + this.getGrpRightIndex(this.logfont));

            if (this.gstSTraceTbl.Count > 0 && !this.isTracing)
            {
                // Every moving scroll type goes to the new position. ThumbPosition and EndScroll
                // fall through without redrawing.
                switch (nSBCode)
                {
                    case ScrollEventType.SmallDecrement:
                    case ScrollEventType.SmallIncrement:
                    case ScrollEventType.LargeDecrement:
                    case ScrollEventType.LargeIncrement:
                    case ScrollEventType.ThumbTrack:
                    case ScrollEventType.First:
                    case ScrollEventType.Last:
                        nNewPos = (Int32)nPos;
                        this.dspGagePosition(nNewPos);
                        this.GageSetScrollPos(nNewPos);
                        this.dspGageData(nNewPos, true, false);
                        this.MoveScrollBar((uint)nOldPos, (uint)nNewPos, m_unScPos, unTo);
                        axGrpVGLdr1.FuncGrpDraw(1);
                        break;
                    case ScrollEventType.ThumbPosition:
                    case ScrollEventType.EndScroll:
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the horizontal cursor gauge only for the horizontal axis with records present and
        /// no tracing. Unlike OnHGage, nPos is not clamped here.
        /// </summary>
        private void OnVGage(ScrollEventType nSBCode, int nPos)
        {
            int nOldPos, nNewPos;
            uint nUnTo;
            uint nMaxPos;

            if (this.gstSTraceTbl.Count == 0)
                return;
            if (this.dest != GRP_DEST.HORIZONTAL)        // Horizontal
                return;

            nOldPos = this.vScrollBar_GageH.Value;
            nNewPos = this.vScrollBar_GageH.Value;
            // The visible band runs from the graph scroll value down by the plot height less one
            // text line and 9. For example, a value of 200, a height of 600 and lfHeight -12 give
            // 200 + 600 - 12 - 9 = 779.
            nUnTo = (uint)this.vScrollBar_GrphMove.Value;
            nMaxPos = (uint)this.vScrollBar_GrphMove.Value +
                (uint)this.axGrpVGLdr1.Height - (uint)System.Math.Abs(this.logfont.lfHeight) - 9;


            if (this.gstSTraceTbl.Count > 0 && !this.isTracing)
            {
                switch (nSBCode)
                {
                    case ScrollEventType.SmallDecrement:
                    case ScrollEventType.SmallIncrement:
                    case ScrollEventType.LargeDecrement:
                    case ScrollEventType.LargeIncrement:
                    case ScrollEventType.ThumbTrack:
                    case ScrollEventType.First:
                    case ScrollEventType.Last:
                        // Here the graph is redrawn before the data display is refreshed.
                        nNewPos = nPos;
                        this.dspGagePosition(nNewPos);
                        this.GageYkSetScrollPos(nNewPos);
                        this.MoveVScrollBar((uint)nOldPos, (uint)nNewPos, nUnTo, nMaxPos);
                        this.axGrpVGLdr1.FuncGrpDraw(1);

                        this.dspGageData(nNewPos, true, false);

                        break;
                    case ScrollEventType.ThumbPosition:
                    case ScrollEventType.EndScroll:
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the gauge position with three decimals.
        /// </summary>
        private void dspGagePositionEdit(double lIndex)
        {
            textBox_GagePos.Text = this.ToRoundDown(lIndex, 3).ToString();
        }

        /// <summary>
        /// Adds 0.0005 away from zero and then truncates toward zero at iDigits, which rounds half
        /// away from zero when iDigits is 3, as dspGagePositionEdit passes. For example, 1.23456
        /// becomes 1.23506 and then 1.235, and -1.23449 becomes -1.23499 and then -1.234. The
        /// offset stays 0.0005 whatever iDigits is.
        /// </summary>
        public double ToRoundDown(double dValue, int iDigits)
        {
            if (dValue < 0)
            {
                dValue -= 0.0005;
            }
            else
            {
                dValue += 0.0005;
            }

            double dCoef = System.Math.Pow(10, iDigits);

            return dValue > 0 ? System.Math.Floor(dValue * dCoef) / dCoef :
                                System.Math.Ceiling(dValue * dCoef) / dCoef;
        }
    }
}
