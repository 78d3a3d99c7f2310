/*
 * Runs one trace session on this form and keeps its graph, controls and save files in step with
 * it. OnUpdate copies wave, graph and line settings from doc into fields and pushes them to the
 * tabs and the graph control. start and button_ReLoad_Click pause the main form's connection
 * check, open communication, start doc and timer_RTM, and set isTracing. stop undoes these steps
 * in reverse and decides, through isDraw, whether the collected waves are shown and can be saved.
 * The save, copy and scroll handlers run only on stopped data and use the saveFilePath, isDrawView
 * and graphPos fields that this code sets.
 */
#region using句

using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using ALRIRIO;
using ALRIRIO.FormSource.MainForm;
using ALRIRIO.FormSource.MainForm.SettingFile;
using VGX_RTM_Dialog;
using VGX_Dialog;

#endregion

namespace ALRIRIO
{
	public partial class RealTimeTraceForm
		: Form
	{

        /// <summary>
        /// Reloads every cached setting from doc, then redraws. The fetches must come first because
        /// OnUpdateOCXGraph reads graphLine, which is fetched here.
        /// </summary>
        private void OnUpdate(object sender, EventArgs e)
        {
            rtm = doc.getRtmWaveInfo();
            setting = doc.getSettingInfo();

            // Both arrays are reallocated on every call, and each slot is filled from rtm by its
            // channel index.
            analog = new ANALOG_WAVEINF[ANALOG_CH_INI_MAX];
            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                analog[i] = rtm.getAnalogWaveInf(i);
            }

            digital = new DIGITAL_WAVEINF[DIGITAL_CH_INI_MAX];
            for (int i = 0; i < DIGITAL_CH_INI_MAX; i++)
            {
                digital[i] = rtm.getDigitalWaveInf(i);
            }

            graphPos = rtm.getGraphPosInf();
            graphLine = rtm.getGraphLineInf();


            OnUpdateMonitorTub();
            OnUpdateGraphTub();
            OnUpdateCursorTub();
            OnUpdateViewTub();

            OnUpdateOCXGraph();


            SetSampling_Labe();
        }

        /// <summary>
        /// Copies the grid, cursor A/B and trigger line styles to the graph control, then redraws
        /// it. FromWin32 reads each stored colour as a Win32 COLORREF value (0x00BBGGRR).
        /// </summary>
        private void OnUpdateOCXGraph()
        {
            //Color type
            axGrpVGLdr1.GrpBackColor = ColorTranslator.FromWin32((int)graphLine.dwGrpBackColor);
            axGrpVGLdr1.SubXAxisCl = ColorTranslator.FromWin32((int)graphLine.dwGridLineColor);
            axGrpVGLdr1.SubXAxisBo = (int)graphLine.nGridLineThickness;
            axGrpVGLdr1.SubXAxisLn = (int)graphLine.nGridLineKind;
            axGrpVGLdr1.CursorACl = ColorTranslator.FromWin32((int)graphLine.dwCurALineColor);
            axGrpVGLdr1.CursorABo = (int)graphLine.nCurALineThickness;
            axGrpVGLdr1.CursorALn = (int)graphLine.nCurALineKind;
            axGrpVGLdr1.CursorBCl = ColorTranslator.FromWin32((int)graphLine.dwCurBLineColor);
            axGrpVGLdr1.CursorBBo = (int)graphLine.nCurBLineThickness;
            axGrpVGLdr1.CursorBLn = (int)graphLine.nCurBLineKind;
            axGrpVGLdr1.TriggerCl = ColorTranslator.FromWin32((int)graphLine.dwCurtriggerLineColor);
            axGrpVGLdr1.TriggerBo = (int)graphLine.nCurtriggerLineThickness;
            axGrpVGLdr1.TriggerLn = (int)graphLine.nCurtriggerLineKind;

            axGrpVGLdr1.FuncGrpDraw(1);
        }

		/// <summary>
		/// One button both starts and stops the trace, depending on isTracing.
		/// </summary>
		private void button_Start_Stop_Click(object sender, EventArgs e)
		{
			// nConnectNo of analog channel 0 is taken as 1-based, so a value of 1 selects inverter
			// index 0.
			API.ChangeTargetInverter( analog[ 0 ].nConnectNo - 1 );

			Dialog_GModel di = new Dialog_GModel(analog[0].nConnectNo - 1, MdiParent);
			// The model dialog appears only when CheckH101 reports true. Cancelling it returns
			// before any trace state changes.
			if(di.CheckH101())
			{
				di.StartPosition = FormStartPosition.CenterParent;
				if(di.ShowDialog()==DialogResult.Cancel)
				{
					return;
				}
			}

			// Starting or stopping by hand cancels any pending auto trace.
			if(bAutoTraceFlg)
			{
				timer_AutoTrace.Stop();
				bAutoTraceFlg = false;
			}

			if(!isTracing)
			{
				start();
				StartTime = DateTime.Now;
			}
			else
			{
				// Outside RTM mode, clearing isDraw makes stop() clear the graph data instead of
				// relocating and drawing it.
				if(TraceMode.RTM != traceMode)
				{
					isDraw = false;
				}

				// m_bCancel is true only for this stop call, and it is passed through to doc.Stop.
				m_bCancel = true;
				stop(true);
				m_bCancel = false;
			}
		}

		/// <summary>
		/// Called by the auto-trace timer. Returns true only on the tick that starts the trace.
		/// </summary>
		private bool IsSetAutoTraceTimeAndGo()
		{
			DateTime now = System.DateTime.Now;
			long setUnixTime = rtm.getAutoTraceInf().tStartTime;

			// tStartTime counts seconds from 1970-01-01. An Unspecified DateTime is treated as UTC
			// by ToLocalTime, so a value of 3600 becomes 01:00 UTC on that day shown in local
			// time.
			DateTime conv = new DateTime(1970,1,1);
			DateTime convAddUnixTime = conv.AddSeconds(setUnixTime).ToLocalTime();


			// Fires once the current time has reached the set time; the timer ticks every 500 ms,
			// so a late tick still starts the trace.
			if(now >= convAddUnixTime)	
			{
				// The timer is stopped and the flag cleared before start(), so no later tick can
				// start a second trace.
				timer_AutoTrace.Stop();
				bAutoTraceFlg = false;
				m_stTraceComandPrm.IsAutoTrace = true;
				start();

				return true;
			}

			return false;
		}

		/// <summary>
		/// Begins acquisition. It returns early, leaving isTracing false, when access is refused,
		/// the parent is not a MainForm, or the user cancels.
		/// </summary>
		void start()
		{
			if (!CustomizableLogicFunc.IsAnyFormsInverterAccessOK()) 
			{
				return;
			}

			MainForm mf = MdiParent as MainForm;
			if (mf==null)
			{
				Common.dispError(Properties.Resources.WarnMsg_ForcedEnding);
				return;
			}

			if ( mf.CheckOpenForm_Conection() )
			{
				// Information display
				// 情報表示しています。停止しますか？
				if ( DialogResult.Cancel == Common.dispInfoOKCancel( Properties.Resources.WarnMsg_TraceStart ) ) 
				{
					return;
				}
			}

			// ステータスの更新をしないようにする
			mf.StopConnectionCheck();


			// From the StopConnectionCheck call on, every exit restarts the connection check,
			// either directly or through stop().
			int nRet = 0; 
			bool bStop = false;

			// Scroll bars, cursors and monitor values are reset before the new data arrives.
			ResetGraphScroll();
			ResetCursolScroll();
			OnUpdateCursorTub();

			ClearMonitorData();

			// Earlier trace data is erased only when the table holds entries.
			if(gstSTraceTbl.Count > 0)
			{
				axGrpVGLdr1.CursolXdat = 0;
				axGrpVGLdr1.CursolXdatB = 0;

				doc.Access.ClearGraphData();
				axGrpVGLdr1.FuncGrpErase(0); 
				axGrpVGLdr1.FuncGrpDraw(0);              
				                
			}

			isSaved = false;

			// Zeroes the per-channel X offsets for all VIEW_CH_MAX channels.
			for(int i = 0; i < VIEW_CH_MAX; i++)
			{
				graphPos.nChXBias[i] = 0;	// グラフのオフセットを初期化
			}

			m_nNumOfData = 0;
			m_bGraphFirstFlg = false;

			int nRtn;
			// A result of -2 always aborts. A result of -1 aborts only in HIM mode; in other modes
			// the trace goes on.
			nRtn = checkTrigger();
			if(nRtn == -2)
			{
				Common.dispWarning(Properties.Resources.WarnMsg_TraceTrg);
				mf.StartConnectionCheck();
				return;
			}
			else if(nRtn == -1 && traceMode == TraceMode.HIM)
			{
				Common.dispWarning(Properties.Resources.WarnMsg_TraceTrgNo);
				mf.StartConnectionCheck();
				return;
			}

            // Communication starts before doc.Start. A failing start reaches stop(), which ends it
            // again.
            PrdAdaptor.StartCommunicationWithoutPortLock(this);

			// The cast to Int64 happens before both multiplications, so a setting of 4096 gives
			// 4,294,967,296 without int overflow.
			size = (Int64)rtm.getAutoTraceInf().nSaveSizeAll*1024*1024;


			// The trigger AND/OR condition is copied into the table before doc.Start.
			gstSTraceTbl.Orand = rtm.m_stRtmWaveInf.byTrgCondition;
			nRet = doc.Start(traceMode,(int)comboBox_Bank.SelectedIndex);
			// Each error code selects a message, and bStop decides whether stop() also calls
			// doc.Stop. Only -100, -2 and -3 do. A code not listed shows no message and skips
			// doc.Stop.
			if(nRet != 0 )
			{
				if(nRet == -100)
				{
					Common.dispWarning( Properties.Resources.WarnMsg_TraceAlreadyRunning );
					bStop = true;
				}
				else
				{
					switch (nRet)
					{
						case -1:
							Common.dispWarning( Properties.Resources.WarnMsg_NotConnectINV );
							bStop = false;
							break;
						case -2:
							Common.dispWarning( Properties.Resources.WarnMsg_NotConnectINV );
							bStop = true;
							break;
						case -3:
							Common.dispWarning( Properties.Resources.WarnMsg_NotConnectINV );
							bStop = true;
							break;
						case -4:
							Common.dispWarning( Properties.Resources.WarnMsg_TraceInvSettingErr );
							bStop = false;
							break;
						case -5:
							Common.dispWarning( Properties.Resources.WarnMsg_NotConnectINV );
							bStop = false;
							break;
						case -7:
							Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
							bStop = false;
							break;
						case -8:
						Common.dispWarning( Properties.Resources.WarnMsg_TraceNotHistorical );
						bStop = false;
						break;
						case -9:
						Common.dispWarning(Properties.Resources.WarnMsg_TraceNoDefinition);
						bStop = false;
							break;
						default:
							break;
					}
				}
				stop(bStop);
				return;
			}

			// Binds the adaptor to this form and to the new data before timer_RTM starts.
			adaptor.Set(this);
			adaptor.SetDataReference(doc.Access);
			adaptor.SetTraceBackTrgPoint(doc.Access);

			// m_bGraphFirstFlg is true only while setTraceGraphPrp runs.
			isTracing = true;
			m_bGraphFirstFlg = true;

			setTraceGraphPrp(0);

			m_bGraphFirstFlg = false;

			timer_RTM.Start();

			// The trigger is checked again. For example, a result of 0 in RTM mode shows the
			// pretrigger status and leaves isDraw false. A result of -1, or any result in TBM
			// mode, shows the tracing status and sets isDraw true.
			if(checkTrigger() != -1  &&
				TraceMode.TBM != traceMode)
			{
                textBox_traceStatus.Text = Properties.Resources.Str_Pretigger;

                isDraw = false;
			}
			else
			{
                textBox_traceStatus.Text = Properties.Resources.Str_Trace;

                isDraw = true;
			}

			// Cursor A follows the graph while tracing, and stop() sets it back to 0.
			axGrpVGLdr1.CursolAFollowingGraph = 1;

			// Clearing isDrawView makes both save paths refuse until a stop sets it again.
			isDrawView = false;
			TracingControl(true);
		}

		/// <summary>
		/// Ends a trace. bStop chooses whether doc.Stop is called. All later cleanup runs in every
		/// case.
		/// </summary>
		void stop(bool bStop)
		{

			if(bStop)
			{
				if(doc.Stop((int)traceMode, m_bCancel) == false)
				{
					Common.dispWarning( Properties.Resources.WarnMsg_TraceNotExpectErr );
				}
			}

			timer_RTM.Stop();

			isTracing = false;
			doc.Access.UpdateDigitalData();

			// mカーソル移動オプションの通常表示を復帰する
			axGrpVGLdr1.CursolAFollowingGraph = 0;
			changeTitleColor(true);

			// bDiscontinuousFlg keeps the current status text for one stop only, then is reset.
			if(!bDiscontinuousFlg)
			{
				textBox_traceStatus.Text = Properties.Resources.Str_Stop;
			}
			bDiscontinuousFlg = false;
			TracingControl(false);

			// When isDraw is set, the collected waves are made visible and relocated, and the
			// adaptor is rebound. isDrawView is set so the data can be saved. Otherwise the graph
			// data is discarded.
			if(isDraw)
			{
				isDrawView = true;
				adaptor.Set(this);
				doc.Access.MakeVisibleWaveData();
				doc.RelocateWaveData();
				adaptor.SetDataReference(doc.Access);

				if(gstSTraceTbl.Count > 0)
				{
					setGagePosition(traceMode);	// ゲージの位置を表示
					dspGageData(0,true,true); // デジタルデータの値を更新			
				}
				else
				{
					hScrollBar_GrphMove.Enabled = false;
				}

				axGrpVGLdr1.FuncGrpDraw(0);		
			}
			else
			{
				doc.Access.ClearGraphData();
			}

			// isDraw is reset so the next session chooses it afresh.
			isDraw = false;


			/**
			 * ｔｂｔトリガ時はオートセーブ
			 */
			if(rtm.getAutoTraceInf().bSave == 1)
			{
				saveFilePath = rtm.getAutoTraceInf().szSaveFile;
				TraceSaveOverWrite();
			}
			// Resets the save file counter and size for the next session.
			savefile_no = 0;
			size = 0;

			// The connection check and communication are restarted only after the parent is
			// confirmed to be a MainForm.
			MainForm mf = MdiParent as MainForm;
			if (mf==null)
			{
				Common.dispError(Properties.Resources.WarnMsg_ForcedEnding);
				return;
			}
			// ステータスの更新を再開させる
			mf.StartConnectionCheck();
			PrdAdaptor.EndCommunication( this ); 
		}

		/// <summary>
		/// Enables or disables controls for tracing. The first group follows isStarting, the rest
		/// follow isTracing. Both callers set isTracing first, so the two agree.
		/// </summary>
		private void TracingControl(bool isStarting)
		{
			// In RTM mode only chosen graph controls are locked. Other modes lock the whole graph
			// group.
			if(TraceMode.RTM == traceMode)
			{
				label_Graph_YSelect.Enabled		= !isStarting;
				numericUpDown_XPos.Enabled		= !isStarting;
				label_Graph_MagSelect.Enabled	= !isStarting;
				numericUpDown_zoom.Enabled		= !isStarting;
				button_ResetLinePos.Enabled		= !isStarting;
				button_YGraphAdjust.Enabled		= !isStarting;
				button_DetectPeak.Enabled 		= !isStarting;
			}
			else
			{
				groupBox_Graph.Enabled = !isStarting;
			}

			groupBox_GridSubAxis.Enabled	= !isStarting;
			button_ColorSetting.Enabled		= !isStarting;

			if(TraceMode.HIM == traceMode)
			{
				button_ReLoad.Enabled= !isStarting;
			}
			button_Save.Enabled				= !isTracing;
			button_Copy.Enabled				= !isTracing;

			radioButton_Disp_Vertical.Enabled = !isTracing;
			radioButton_Disp_Horizontal.Enabled = !isTracing;
			radioButton_Disp_Nothing.Enabled	= !isTracing;

			radioButton_CurA.Enabled		= !isTracing;
			radioButton_CurB.Enabled		= !isTracing;
			radioButton_CurAB.Enabled		= !isTracing;

		}


		// トレースを保存する
		private void button_Save_Click(object sender, EventArgs e) 
		{
			// With no path saved yet, TraceSaveAs is called with true; otherwise with false.
			if(saveFilePath == "")
			{
				TraceSaveAs(true);
			}
			else
			{
				TraceSaveAs(false);
			}
		}
		// 上書き保存する
		public DialogResult TraceSaveOverWrite()
		{
			// The result is No after a successful binary save. It is OK after a warning or a
			// failed save. Within this method, No means saved and OK means not saved.
			DialogResult dr = DialogResult.OK;
			
			//mトレース実行中なら 
			if(isTracing)
			{
				// トレース中は保存できません
				Common.dispWarning( Properties.Resources.WarnMsg_TraceRunningStart );
			}
			//m描画中！！	
			else if(!isDrawView)
			{
				// 保存できるデータがありません
				Common.dispWarning( Properties.Resources.WarnMsg_NotTraceData );
			}
			//mセーブファイルパスが未定義なら 
			else if(saveFilePath == "")
			{
				dr = TraceSaveAs(false);
			}
				//mファイルが上書きされているのなら
			else
			{
				// 拡張子を見て保存するかSaveAsを呼ぶか判別
				string ext	= Path.GetExtension(saveFilePath).ToUpper();
				// トレースの種別に見合っているかどうかのフラグ
				bool allowOverWrite = false;

				// Only the binary extension that matches the mode allows a checked overwrite. An
				// .RTM or .HIM path opens Save As. Any other extension, such as "trace.csv" in RTM
				// mode, is saved directly without the existence prompt.
				switch(traceMode)
				{
					case TraceMode.RTM: //リアルタイムトレースのとき
						if(ext == ".RT1")
						{
							allowOverWrite = true;
						}
						else if(ext == ".RTM")
						{
							return TraceSaveAs(false);
						}
						break;
					case TraceMode.HIM: //履歴トレースのとき
						if(ext == ".HT1")
						{
							allowOverWrite = true;
						}
						else if(ext == ".HIM")
						{
							return TraceSaveAs(false);
						}
						break;
					case TraceMode.TBM: //トレースバックのとき
						if(ext == ".TB1")
						{
							allowOverWrite = true;
						}
						break;
				}

				bool saveFlg = true;
				//ｍ1ファイルセーブのとき
                if (allowOverWrite)
				{
					// If the file already exists and the user cancels the overwrite prompt, the
					// Save As dialog opens instead and saveFlg stops the direct save.
					if(File.Exists(saveFilePath))
					{
						//すでに存在しています。上書きしますか？
						if(DialogResult.Cancel == Common.dispInfoOKCancel(Properties.Resources.WarnMsg_FileExist))
						{
							dr = TraceSaveAs(true);
							saveFlg = false;
						}
					}
				}
				if(saveFlg)
				{
					RTM_SAVE_RESULT result;

					// isDrawSave is passed as the second argument to SaveToFile.
					result = SaveToFile(saveFilePath, isDrawSave);
					if(result == RTM_SAVE_RESULT.RTM_SAVE_OK_BIN)
					{
						dr = DialogResult.No;
					}
					else
					{
						dr = DialogResult.OK;
					}
				}
			}

			return dr;
		}

		// 名前を付けて保存する
		public DialogResult TraceSaveAs(bool flg)
		{
			if(isTracing)
			{
				// トレース中は保存できません
				Common.dispWarning( Properties.Resources.WarnMsg_TraceRunningStart );
				return DialogResult.OK;
			}
			else if(!isDrawView)
			{
				// 保存できるデータがありません
				Common.dispWarning( Properties.Resources.WarnMsg_NotTraceData );
				return DialogResult.OK;
			}
			else
			{
				SaveFileDialog	obj  = new SaveFileDialog();
				string traceName = "";
				string fname, ext;
				// The default name comes from the window title until a file has been saved, then
				// from that file's name.
				if(saveFilePath == "")
				{
					fname = this.Text;
				}
				else
				{
					fname = Path.GetFileName(saveFilePath);
				}

				ext = Path.GetExtension(fname);
				int len = 0;

				// The filter lists the binary format for the current mode first, then CSV, JPG and
				// BMP.
				switch(traceMode)
				{
					case TraceMode.RTM: //リアルタイムトレースのとき
						obj.Filter = Properties.Resources.SaveDlg_Filter_RealTimeTrace_RTX_File + "|*.RT1";
						//保存の種類を表す文字列
						traceName = Properties.Resources.Str_RealTimeTrace;
						break;
					case TraceMode.HIM: //履歴トレースのとき
					obj.Filter = Properties.Resources.SaveDlg_Filter_RealTimeTrace_HTX_File + "|*.HT1";
						//保存の種類を表す文字列
						traceName = Properties.Resources.Str_HistoricalTrace;
						break;
					case TraceMode.TBM: //トレースバックのとき
					obj.Filter = Properties.Resources.SaveDlg_Filter_RealTimeTrace_TBX_File + "|*.TB1";
						//保存の種類を表す文字列
						traceName = Properties.Resources.Str_Traceback;
						break;
					default:
						break;
				}
				obj.Filter				+= "|"+traceName+Properties.Resources.SaveDlg_Filter_RealTimeTrace_CSV_File + "|*.CSV";

				obj.Filter				+= "|"+traceName+Properties.Resources.Str_jpg + "|*.JPG";
				obj.Filter				+= "|"+traceName+Properties.Resources.Str_bmp + "|*.BMP";

				// Removes the extension from the suggested name, so "data.RT1" becomes "data".
				if(fname.Length - ext.Length < 0)
				{
					len = fname.Length;
				}
				else
				{
					len = fname.Length - ext.Length;
				}
				obj.FileName			= fname.Substring(0, len);
				DialogResult dr		= obj.ShowDialog();
				if ( dr == DialogResult.OK ) 
				{
					string fileName = obj.FileName;
					obj.Dispose();
					obj = null;
					// Only a binary save updates saveFilePath, the title and isSaved. CSV and
					// image saves leave the overwrite target unchanged.
					switch( SaveToFile( fileName, true ) ) 
					{
						case RTM_SAVE_RESULT.RTM_SAVE_OK_BIN:
							saveFilePath = fileName;
							Text = Path.GetFileName( fileName );
							isSaved = true;
							dr = DialogResult.No;
							break;
						case RTM_SAVE_RESULT.RTM_SAVE_OK_CSV:
						case RTM_SAVE_RESULT.RTM_SAVE_OK_IMAGE:
							dr = DialogResult.No;
							break;
						default:
							dr = DialogResult.OK;
							break;
					}
				}
				else
				{
					obj.Dispose();
					obj = null;
				}
				return dr;
			}
		}

		// トレースのコピー
		private void button_Copy_Click(object sender, EventArgs e)
		{
			// Renders the whole form into a bitmap. The graph image is then painted over the graph
			// area.
			Bitmap bitmap = new Bitmap(Width, Height);
			this.DrawToBitmap(bitmap, new Rectangle(0, 0, Width, Height));


			// The graph control's own image is used, and the copy stops with a warning when none
			// is available.
			Image gi = adaptor.GetGraphImage();	/**< トレース波形の画像 */
			if(gi == null)
			{
				Common.dispWarning(Properties.Resources.WarnMsg_CopyErr);
				return;
			}

			// graphAreaOrg is the offset of the client area within the form bitmap. It is the
			// screen position of the client origin minus the screen position of the form.
			Point	formPoint 			= Parent.PointToScreen(Location);
			Point	graphAreaPoint		= this.PointToScreen(new Point(0, 0));

			// グラフ描画部の相対位置指定
			Point	graphAreaOrg 		= new Point(graphAreaPoint.X - formPoint.X, graphAreaPoint.Y - formPoint.Y);
			
			// 波形右端の空白
			int		rightMergine		= vScrollBar_GageH.Right - ((Control)this.axGrpVGLdr1).Left;

			// Adds the split container and Panel2 offsets and the control's own position, giving
			// the graph's place inside the bitmap.
			int		captureX			= splitContainer1.Left + splitContainer1.Panel2.Left + (graphAreaOrg.X + rightMergine);
			int		captureY			= splitContainer1.Top  + splitContainer1.Panel2.Top  + graphAreaOrg.Y;

			int		boundsX				= ((Control)this.axGrpVGLdr1).Left + captureX;
			int		boundsY				= ((Control)this.axGrpVGLdr1).Top  + captureY;
			
			Graphics bitmapGraphics		= Graphics.FromImage(bitmap);

			bitmapGraphics.DrawImage(gi, 
				new Rectangle(boundsX, boundsY , gi.Width - rightMergine, gi.Height),
				new Rectangle(rightMergine, 0 , gi.Width - rightMergine, gi.Height),
				GraphicsUnit.Pixel);

			bitmapGraphics.Dispose();

			// The clipboard keeps the bitmap (Mono reads it when it is pasted), so it is not disposed here.
			Clipboard.SetImage(bitmap);

			// The graph image is only needed for drawing, so it is disposed once drawn.
			gi.Dispose();
		}


		/// <summary>
		/// Opens the wave detail settings. If the user confirms, it rebuilds rtm and resets the
		/// display.
		/// </summary>
		private void button_RtmDetailInfo_Click(object sender, EventArgs e)
		{
			bool cancel = true;

			// Sampling data is refreshed before the dialog reads rtm and setting.
			doc.UpdateSamplingData();
			Dialog_WaveDetailsSetting dlg = new Dialog_WaveDetailsSetting(rtm, setting, isTracing,
				traceMode, false, ANALOG_CH_INI_MAX, DIGITAL_CH_INI_MAX, ref cancel);

			// The constructor may clear cancel through ref. In that case the dialog is never
			// shown.
			if(!cancel)
			{
				return;
			}

			dlg.ShowDialog();

			if(dlg.isOKClosed())
			{
				// In TBM mode the trigger must reach the inverter. On failure it warns and returns
				// without the refresh below.
				if( TraceMode.TBM == traceMode && doc.SendTriggerInfo(traceMode) != 0)
				{
					Common.dispWarning( Properties.Resources.WarnMsg_NotGetINVModel );
					//変更はできたが接続できていないので再設定してくれと言っているらしい
					return;
				}
				else if( Common.dispInfoOKCancel( Properties.Resources.InfoMsg_TraceClearConfirmation ) == DialogResult.OK ) 
				{
					// rtm is rebuilt for the current inverter and handed back to doc.
					rtm = new RtmWaveInfo(traceMode, MainSetting.Default.CurrentInv);
					doc.setRtmWaveInfo(rtm);

					// For an auto trace the start time is checked now. A time already passed is
					// rejected. Otherwise the timer polls every 500 ms until
					// IsSetAutoTraceTimeAndGo starts the trace.
					if(rtm.getAutoTraceInf().bAuto == 1) 
					{
						bAutoTraceFlg = true;

						DateTime now = System.DateTime.Now;
						long setUnixTime = rtm.getAutoTraceInf().tStartTime;

						DateTime conv = new DateTime(1970,1,1);
						DateTime convAddUnixTime = conv.AddSeconds(setUnixTime).ToLocalTime();


						if(now > convAddUnixTime)	
						{
							Common.dispWarning( Properties.Resources.WarnMsg_Err_TimeOver );
							timer_AutoTrace.Stop(); 
						}
						else
						{
							timer_AutoTrace.Interval = 500;
							timer_AutoTrace.Start();

							Common.dispInfoOK( convAddUnixTime + Properties.Resources.InfoMsg_Trace_AutoMes );
						}

					}
					else
					{
						bAutoTraceFlg = false;
					}

					for(int i = 0; i < VIEW_CH_MAX; i++)
					{
						graphPos.nChXBias[i] = 0;	// グラフのオフセットを初期化
					}
                    adaptor.Set(this);


					// 画面上のグラフの時間を最小の保存時間にする。(時間が足りない場合は、時間を延長する。)
					
					int nRange = comboBox_range.SelectedIndex;
					// Each pass raises the range index and stores it in graphPos.byGraphTime. The
					// combo box is updated once, after the loop ends.
					while(this.getViewGraphTime() < (int)this.getSamplingTime())
					{
						nRange++;
						graphPos.byGraphTime = (byte)nRange;
					}
					comboBox_range.SelectedIndex = nRange;

					// Start and trigger times go back to the default DateTime value.
					DateTime init = new DateTime();
					StartTime = init;
					TriggerTime = init;

					ResetGraphScroll();
					ResetCursolScroll();
					doc.Access.ClearGraphData();
					axGrpVGLdr1.FuncGrpErase(0);
					axGrpVGLdr1.FuncGrpDraw(0); 

					ClearMonitorData();
					isDrawView = false;
				}

				// Runs after any OK close that gets past the TBM check, whether or not the clear
				// was confirmed.
				OnUpdate(this, null);
			}

			dlg.Dispose();
			dlg = null;
		}

		// グラフを右端に戻す・カーソルのスクロールバーを初期化する
		private void ResetGraphScroll()
		{
			// mスクロールバーを一番右端へ
			axGrpVGLdr1.FuncGrpXMove(0, 0);
			// A 0..0 range with value 0 leaves the scroll bar with nowhere to move.
			hScrollBar_GrphMove.Minimum = 0;	// 何も表示してないので
			hScrollBar_GrphMove.Maximum = 0;	// 何も表示してないので
			hScrollBar_GrphMove.Value = 0;	// 何も表示してないので

			getGrpLeftPosition((uint)0, 0);	// 現在の先頭アドレスを格納
			dspGagePositionEdit((double)0);	// 位置表示ラベル書き換え

			axGrpVGLdr1.FuncGrpDraw(1);
            
			// 表示範囲を取得(RealTimeTraceFormでonGraph内で行っていた処理)
			label_TraceTime.Text = axGrpVGLdr1.DispStartTime + " - " + axGrpVGLdr1.DispEndTime;
		}

        // グラフを右端に戻す・カーソルのスクロールバーを初期化する
        private void ResetGraphScroll_RTM()
        {
            // Same reset as ResetGraphScroll, but for axGrpVGLdr2, and it also zeroes the vertical
            // scroll bar.
            axGrpVGLdr2.FuncGrpXMove(0, 0);
            hScrollBar_GrphMove.Minimum = 0;	// 何も表示してないので
            hScrollBar_GrphMove.Maximum = 0;	// 何も表示してないので
            hScrollBar_GrphMove.Value = 0;	// 何も表示してないので

            getGrpLeftPosition((uint)0, 0); // 現在の先頭アドレスを格納
            dspGagePositionEdit((double)0); // 位置表示ラベル書き換え

            axGrpVGLdr2.FuncGrpDraw(1);

            // 表示範囲を取得(RealTimeTraceFormでonGraph内で行っていた処理)
            label_TraceTime.Text = axGrpVGLdr2.DispStartTime + " - " + axGrpVGLdr2.DispEndTime;
            vScrollBar_GrphMove.Value = 0;
        }

		// カーソルのスクロールバーを初期化する
		private void ResetCursolScroll()
		{
			// Collapses the gauge scroll bar and returns both X and Y cursors to 0.
			hScrollBar_GageG.Minimum = 0;
			hScrollBar_GageG.Maximum = 0; 
			hScrollBar_GageG.Value = 0;
			axGrpVGLdr1.CursolXdat = 0;
			axGrpVGLdr1.CursolXdatB = 0; 
			axGrpVGLdr1.YkCursolYDat = 0;
			axGrpVGLdr1.YkCursolYDatB = 0;
		}


		/**
		* @brief  グラフのサイズを変更時、流れるグラフを正常に表示できる状態にする
		*/

		private void axGrpVGLdr1_Resize(object sender, EventArgs e)
		{
			// Does nothing while timer_RTM is still null.
			if(timer_RTM == null)
			{
				return;
			}

			vScrollBar_GageH.Maximum = vScrollBar_GrphMove.Maximum;

			// Redraws only when the graph is wider than MIN_GRAPH_WIDTH and no trace is running.
			if(axGrpVGLdr1.Width > MIN_GRAPH_WIDTH)
			{  
				if(!isTracing)
				{
					axGrpVGLdr1.FuncGrpDraw(0);
				}
			}        

			// 表示範囲を取得(RealTimeTraceFormでonGraph内で行っていた処理)
			label_TraceTime.Text = axGrpVGLdr1.DispStartTime + " - " + axGrpVGLdr1.DispEndTime;

			m_nGraphTime = getXTime();	// グラフの表示対象範囲
		}

		// 垂直ゲージ位置スクロールバー（右端のスクロールバー）
		private void vScrollBar_GageH_Scroll(object sender, ScrollEventArgs e)
		{
			OnVGage(e.Type, e.NewValue);
		}


		// 時間ゲージ位置スクロールバー
		private void hScrollBar_GageG_Scroll(object sender, ScrollEventArgs e)
		{
			// The time gauge cannot be moved during a trace.
			if(isTracing) return;

            hScrollBar_GageG.Focus();
            axGrpVGLdr1.FuncGrpDraw(0);

			OnHGage(e.Type, (uint)e.NewValue);

			// 表示範囲を取得(RealTimeTraceFormでonGraph内で行っていた処理)
			label_TraceTime.Text = axGrpVGLdr1.DispStartTime + " - " + axGrpVGLdr1.DispEndTime;
		}

		// グラフ左端の位置スクロールバー
		private void hScrollBar_GrphMove_Scroll(object sender, ScrollEventArgs e)
		{
			int nGraphTime = getViewGraphTime();
			double nResolution = getSamplingTime();
			int mode = 1;

			// Ignored when there is no data or a trace is running.
			if(gstSTraceTbl.Count == 0 || isTracing == true) 
			{
				return;
			}
			// Thumb dragging is ignored when the sampling time is below 1.
			if(nResolution < 1 && e.Type == ScrollEventType.ThumbTrack) // トラックボールのサンプリング以下の場合は何もしない
			{
				return;
			}
			if(e.Type == ScrollEventType.SmallDecrement || e.Type == ScrollEventType.SmallIncrement)
			{
				int nMove = e.NewValue - e.OldValue;

				// A click that does not move the bar counts as a click at the end. Two such clicks
				// in a row jump to Minimum (mode 0) or Maximum (mode 2). Any click that moves
				// resets the count.
				if(nMove == 0 && e.Type == ScrollEventType.SmallDecrement)
				{
					this.sCount++;
					if(sCount == 2)
					{
						e.NewValue = hScrollBar_GrphMove.Minimum;
						sCount = 0;
						mode = 0;
					}
				}
				else if(nMove == 0 && e.Type == ScrollEventType.SmallIncrement)
				{
					this.sCount++;
					if(sCount == 2)
					{
						e.NewValue = hScrollBar_GrphMove.Maximum;
						sCount = 0;
						mode = 2;
					}
				}
				else
				{
					sCount = 0;
				}

				// A click that moved the bar against its own direction resets the count and does
				// nothing.
				if((e.Type == ScrollEventType.SmallDecrement && nMove > 0) ||
					(e.Type == ScrollEventType.SmallIncrement && nMove < 0) )
				{
					sCount = 0;
					return;
				}

				// m1マスを表示できる時間よりもグラフ表示領域が小さい場合（右へ移動は逆）
				if(nGraphTime >= nResolution && nResolution < 1)
				{
					e.NewValue = e.OldValue + (int)(nMove * (int)(nGraphTime / nResolution) * nResolution);	// 移動する距離

					if(e.NewValue == e.OldValue)
					{
						e.NewValue = e.OldValue + (nMove * (int)(nGraphTime / nResolution));		// to減少
					}
				}
				else if(nGraphTime >= nResolution)
				{
					// One click moves by the number of samples on a screen. For example,
					// nGraphTime 100 and nResolution 10 turn a step of 1 into 10.
					e.NewValue = e.OldValue + (nMove * (int)(nGraphTime / nResolution));		// to減少
				}
			}

			axGrpVGLdr1.FuncGrpDraw(0);

			// Negative positions clamp to 0. A position past the last table entry cancels the
			// move. Values above Maximum clamp to Maximum.
			if(e.NewValue <= 0)
			{
				e.NewValue = 0;
			}
			else if(e.NewValue > (gstSTraceTbl.Count - 1))
			{
				e.NewValue = e.OldValue;
				return;
			}

			if(e.NewValue >= hScrollBar_GrphMove.Maximum)
			{
				e.NewValue = hScrollBar_GrphMove.Maximum;
			}

			hScrollBar_GrphMove.Value = e.NewValue;
			// The control moves by the difference from m_unScPos. axGrpVGLdr2 follows only when
			// both controls share the same nonzero SubDrawPtr.
			axGrpVGLdr1.FuncGrpXMove((int)(e.NewValue - m_unScPos), mode);
			if(axGrpVGLdr1.SubDrawPtr != 0 && axGrpVGLdr1.SubDrawPtr == axGrpVGLdr2.SubDrawPtr)
			{
				axGrpVGLdr2.FuncGrpXMove((int)(e.NewValue - m_unScPos), 1);
			}

			getGrpLeftPosition(m_unScPos, (int)(e.NewValue - m_unScPos)); // 現在の先頭と移動が分かる
		}

		private void vScrollBar_GrphMove_Scroll(object sender, ScrollEventArgs e)
		{
			// The vertical position goes straight to ScrollY, followed by a redraw.
			vScrollBar_GrphMove.Value = e.NewValue;
				axGrpVGLdr1.ScrollY = vScrollBar_GrphMove.Value;
				axGrpVGLdr1.FuncGrpDraw(1);
		}

		private void axGrpVGLdr1_Leave(object sender, EventArgs e)
		{
			// The saved cursor is cleared, so the form is left with the default cursor.
			if(cur != null)
			{
				this.Cursor = cur;
				cur = null;
			}

			this.Cursor = Cursors.Default;
		}

		private void timer_AutoTrace_Tick(object sender, EventArgs e)
		{
			// Polls at the timer interval. Scheduling sets this to 500 ms.
			IsSetAutoTraceTimeAndGo();
		}

		// ドッキングウィンドウのアイコンを変更する
		private void RealTimeTraceForm_Resize(object sender, EventArgs e)
		{

			// The icon matches the trace mode. Any other mode keeps the current icon.
			switch(traceMode)
			{
				case TraceMode.RTM:
					this.Icon = Properties.Resources.idr_real;
					break;
				case TraceMode.HIM:
					this.Icon = Properties.Resources.idr_hist;
					break;
				case TraceMode.TBM:
					this.Icon = Properties.Resources.idr_back;
					break;
			}
		}

		//[ MessageBoxを表示する ]
		void ShowRealTimeTraceStatus(UInt16 m_wRetStatus)
		{
			// Bits are tested in order and the first match wins. For example, 0xC000 shows only
			// the timeout message, and 0x2000 alone shows the restart message.
			if((m_wRetStatus & 0x8000) > 0)
			{
				// タイムアウトエラーが発生しました。トレースを再実行してください。
				Common.dispWarning( Properties.Resources.WarnMsg_TimeoutErr );
			}
			else if((m_wRetStatus & 0x4000) > 0)
			{
				// 装置リセットエラーが発生しました。トレースを再実行してください。
				Common.dispWarning( Properties.Resources.WarnMsg_ResetErr );
			}
			else if((m_wRetStatus & (0x4000 | 0x8000)) > 0)
			{
				// 装置リセットまたはタイムアウトエラーが発生しました。トレースを再実行してください。
				Common.dispWarning( Properties.Resources.WarnMsg_ReStartErr );
			}
			else if((m_wRetStatus & 0x2000) > 0)
			{
				Common.dispWarning( Properties.Resources.WarnMsg_ReStartErr );
			}
		}


        /// <summary>
        /// Restarts a historical trace after confirmation. It clears the graph as start() does, but
        /// runs no trigger check and always shows the tracing status.
        /// </summary>
        private void button_ReLoad_Click(object sender, EventArgs e)
		{
			int nRet = 0;
			bool bStop = false;
			MainForm mf = MdiParent as MainForm;
			if (mf==null)
			{
				Common.dispError(Properties.Resources.WarnMsg_ForcedEnding);
				return;
			}
			if(Common.dispInfoOKCancel(Properties.Resources.InfoMsg_TraceReloadConfirmation) == DialogResult.OK)
			{
				mf.StopConnectionCheck();
				// If the reload command fails, the user is warned and the connection check
				// restarts before returning.
				nRet = doc.ReHistricalCommand(traceMode);
				if(nRet != 0)
				{
					Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV);
					mf.StartConnectionCheck();
					return;
				}
				else
				{
					if(gstSTraceTbl.Count > 0)
					{
						axGrpVGLdr1.CursolXdat = 0;
						axGrpVGLdr1.CursolXdatB = 0;

						doc.Access.ClearGraphData();
						axGrpVGLdr1.FuncGrpErase(0); 
						axGrpVGLdr1.FuncGrpDraw(0);              
						                
					}

					isSaved = false;

					for(int i = 0; i < VIEW_CH_MAX; i++)
					{
						graphPos.nChXBias[i] = 0;	// グラフのオフセットを初期化
					}

					m_nNumOfData = 0;
					m_bGraphFirstFlg = false;

					nRet = doc.ReStart(traceMode);
					if(nRet != 0)
					{

						// Unlike start(), any unlisted code shows the already-running warning.
						// Only -2 and -3 make stop() call doc.Stop.
						switch (nRet)
						{
						case -1:
							Common.dispWarning( Properties.Resources.WarnMsg_NotConnectINV );
							bStop = false;
							break;
						case -2:
							Common.dispWarning( Properties.Resources.WarnMsg_NotConnectINV );
							bStop = true;
							break;
						case -3:
							Common.dispWarning( Properties.Resources.WarnMsg_NotConnectINV );
							bStop = true;
							break;
						case -4:
							Common.dispWarning( Properties.Resources.WarnMsg_NotConnectINV );
							bStop = false;
							break;
						case -5:
							Common.dispWarning( Properties.Resources.WarnMsg_NotConnectINV );
							bStop = false;
							break;
						default:
							Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
							bStop = false;
							break;
						}
						stop(bStop);
						return;
					}

					// On success the adaptor is rebound and tracing is marked as running in the
					// same order as start().
					adaptor.Set(this);
					adaptor.SetDataReference(doc.Access);
					adaptor.SetTraceBackTrgPoint(doc.Access);

					isTracing = true;

					timer_RTM.Start();

					textBox_traceStatus.Text = Properties.Resources.Str_Trace;

					axGrpVGLdr1.CursolAFollowingGraph = 1;

					isDrawView = false;
					TracingControl(true);
				}
			}
		}
	}
}
