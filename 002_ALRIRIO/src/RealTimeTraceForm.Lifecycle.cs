/*
 * Runs a trace window in one of three modes: real-time, historical or trace back. The constructor
 * builds an RtmDoc for the current inverter and takes its wave info into rtm. It then fixes the
 * channel counts, runs the setup for the chosen mode, builds the graph, monitor and channel tabs,
 * and ties a GraphAdaptor to the graph control. Samples reach the graph in one of three ways: on
 * each timer_RTM tick while a trace runs, all at once from TraceOpenFile, or after a trace-back
 * bank is read and started. The doc, rtm, gstSTraceTbl and m_stTraceComandPrm fields are shared by
 * the timer, the buttons and closing. Closing stops and disposes the timer, stops the document
 * thread, disposes the channel controls and the document, and sets back to true the three
 * MainSetting trace entries that the constructor set to false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using System.Threading;
using System.Timers;

using ALRIRIO.Properties;
using ALRIRIO.FormSource;
using ALRIRIO.FormSource.MainForm.SettingFile;
using VGX_RTM_Dialog;
using System.Runtime.InteropServices;

namespace ALRIRIO
{
    public partial class RealTimeTraceForm : Form
    {
        #region -- 定数定義 --
        /// <summary>
        /// Label strings are read from the resources when the form is created; _samplingTime and
        /// _comment wrap their resource text in square brackets.
        /// </summary>
        private string _traceType = ALRIRIO.Properties.Resources.Str_Tracetype;
        private string _traceTypeRealTime = ALRIRIO.Properties.Resources.Str_RealTimeTrace;
        private string _traceTypeHistorical = ALRIRIO.Properties.Resources.Str_HistoricalTrace;
        private string _traceTypeTraceBack = ALRIRIO.Properties.Resources.Str_Traceback;
        private string _fileName = ALRIRIO.Properties.Resources.Str_Filename;
        private string _InvModel = ALRIRIO.Properties.Resources.Str_Invmodel;
        private string _printTime = ALRIRIO.Properties.Resources.Str_Printtime;
        private string _startTime = ALRIRIO.Properties.Resources.Str_StartTime;
        private string _triggerTime = ALRIRIO.Properties.Resources.Str_TriggerTime;
        private string _alarmTime = ALRIRIO.Properties.Resources.Str_Alarmtime;
        private string _samplingTime = "[" + ALRIRIO.Properties.Resources.Str_sampling + "]";
        private string _timePerDiv = ALRIRIO.Properties.Resources.Str_Timeperdiv;
        private string _channel = ALRIRIO.Properties.Resources.Str_Channel;
        private string _filter = ALRIRIO.Properties.Resources.Str_Filter;
        private string _triggerCondition = ALRIRIO.Properties.Resources.Str_Triggercondition;
        private string _orAnd = ALRIRIO.Properties.Resources.Str_Orand;
        private string _lineColor = ALRIRIO.Properties.Resources.Str_Linecolor;
        private string _monitorName = ALRIRIO.Properties.Resources.Str_Monitorname;
        private string _cursorA = ALRIRIO.Properties.Resources.Str_CursorA;
        private string _cursorB = ALRIRIO.Properties.Resources.Str_CursorB;
        private string _cursorAB = ALRIRIO.Properties.Resources.Str_CursorAB;
        private string _invNo = ALRIRIO.Properties.Resources.Str_Inv_No;
        private string _comment = "[" + ALRIRIO.Properties.Resources.Str_Comment + "]";

        /// <summary>
        /// Upper bound, in pixels, for splitContainer1.SplitterDistance; the splitter handler
        /// clamps to it and the resize button expands to it.
        /// </summary>
        private int SPLITTER_MAX_WIDTH = 313;
        /// <summary>
        /// Holds the bank values as strings. ReadBankFuncCode fills it by index, so the bank label
        /// list must have at most 11 entries. TraceOpenFile replaces the whole array with what
        /// doc.OpenFile returns, and the auto-save in the tick passes it to doc.SaveFile.
        /// </summary>
        string[] data = new string[11];

        #endregion 定数定義

        #region コンストラクタ・フラグ
        /// <summary>
        /// Stays empty until TraceOpenFile succeeds; its file name then becomes the window title.
        /// </summary>
        private string saveFilePath = "";
        private bool isDrawSave = true;
        private uint nSaveCount = 1;
        #endregion

        #region -- bit
        GRP_DEST dest = GRP_DEST.NOTHING;   /* 移動カーソル */
        GRP_CURSOR cursl = GRP_CURSOR.NOTHING;  /* 選択カーソル */
        #endregion

        #region バックグラウンドIO共通
        int nOldX = -1;
        #endregion

        /// <summary>
        /// Seventeen time-per-division labels in ascending order, from 1ms up to 10min.
        /// </summary>
        string[] DIV_SETTING = new string[] { "1ms", "5ms", "10ms", "20ms", "50ms", "100ms", "200ms", "500ms", "1s", "2s", "5s", "10s", "20s", "30s", "1min", "5min", "10min" };
        #region コンストラクタ
        /// <summary>
        /// Does nothing; a usable form needs the public constructor, which takes the mode, the file
        /// flag, the parent and the path.
        /// </summary>
        private RealTimeTraceForm()
        {

        }

        public RealTimeTraceForm(TraceMode mode, Boolean bFileOpen, MainForm frmMain, string filePath)
        {
            // The file flag and path are stored before anything else; isFileOpen is later handed
            // to the RtmDoc constructor.
            isFileOpen = bFileOpen;
            sFilePath = filePath;
            InitializeComponent();
            // The form becomes an MDI child of frmMain; button_FuncCodeInfo_Click and
            // RealTimeTraceForm_FormClosed later cast MdiParent back to MainForm.
            MdiParent = frmMain;

            traceMode = mode;

            // For a live trace, not a file, the loader link is made ready and the connection
            // settings are sent as a default-valued struct.
            if (bFileOpen == false)
            {
                API.Loader_Com_StateReady();
                FormSource.ConnectionForm.stConnectedSetData_View stConnectedSetData = default(FormSource.ConnectionForm.stConnectedSetData_View);
                API.Loader_Com_ConectSetSet(ref stConnectedSetData);
            }

            // The document is created for the inverter selected in MainSetting; rtm is its wave
            // info, which the dialog, the bank reader and the tick all read and change.
            doc = new RtmDoc(traceMode, ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv, isFileOpen);

            rtm = doc.getRtmWaveInfo();

            // Historical trace takes its channel counts from the trace command; the other modes
            // use 4 analog and 8 digital. ANALOG_CH_INI_MAX and DIGITAL_CH_INI_MAX then raise
            // lower values to those minimums.
            if (mode == TraceMode.HIM)
            {
                nAnalog_Ch_Ini_Max = doc.Access.TraceCommand.NumberOfAnalog;
                nDigital_Ch_Ini_Max = doc.Access.TraceCommand.NumberOfDigital;
            }
            else
            {
                nAnalog_Ch_Ini_Max = 4;
                nDigital_Ch_Ini_Max = 8;
            }

            // Each mode sets its own title, icon, title color and buttons. Real-time and
            // historical also dispose the trace-back tab, which only trace back keeps.
            switch (mode)
            {
                case TraceMode.RTM:
                    InitRealTraceMode();
                    break;
                case TraceMode.HIM:
                    InitHistricalTraceMode();
                    break;
                case TraceMode.TBM:
                    InitTraceBackMode();
                    break;
            }

            // タブの初期化
            Width = DEFAULT_WIDTH;
            Height = DEFAULT_HEIGHT;

            // The graph and the three tabs are built before the shared tables are taken from
            // doc.Access. The tick, the close check and the file loader read those tables through
            // these fields.
            InitializeGraph();
            InitGraphTub();
            InitMonitorTub();
            InitCHViewTab();
            gstDigitalData = doc.Access.DigitalData;
            gstSTraceTbl = doc.Access.Data;
            m_stTraceComandPrm = doc.Access.TraceCommand;

            #region GraphAdaptorの生成
            // The adaptor wraps the graph control; adaptor.Set(this) binds it to this form below
            // and again each time a bank or file is loaded.
            adaptor = new GraphAdaptor(this.axGrpVGLdr1, doc.getRtmWaveInfo(), traceMode);
            #endregion

            // DocとViewを初期化
            InitData();

            // Sampling時間ラベルを更新
            SetSampling_Labe();

            // 現在の監視個数を取得
            connect = new ConnectInfo();
            connect_type = connect.getConnectType();

            adaptor.Set(this);

            // For a live trace the wave details dialog opens with the current settings. If it
            // reports failure, the constructor returns at once, so the timer setup and the
            // MainSetting changes below do not run.
            if (bFileOpen == false)
            {
                Boolean bSuccess = true;
                Dialog_WaveDetailsSetting waveDlg = new Dialog_WaveDetailsSetting(rtm
                                                                                    , this.setting
                                                                                    , this.isTracing
                                                                                    , this.traceMode
                                                                                    , false
                                                                                    , ANALOG_CH_INI_MAX
                                                                                    , DIGITAL_CH_INI_MAX
                                                                                    , ref bSuccess);

                if (bSuccess == false)
                {
                    return;
                }

                // On success the dialog's SaveRtmInfo is called before the timer is prepared.
                waveDlg.SaveRtmInfo();
            }

            // The timer gets a 50 ms period but is left stopped; the trace-back read starts it.
            // FormClosing treats a running timer as a running trace.
            timer_RTM.Interval = 50;
            timer_RTM.Enabled = true;
            timer_RTM.Stop();

            // All three trace entries are set to false while this form exists; FinalizeForm sets
            // them back to true.
            MainSetting.Default.RealTraceEnable = false;
            MainSetting.Default.HistTraceEnable = false;
            MainSetting.Default.TraceBackEnable = false;
        }
        /// <summary>
        /// Real-time setup: resource title and icon, the trace-back tab removed, a yellow title,
        /// and the Import button shown.
        /// </summary>
        private void InitRealTraceMode()
        {
            this.Text = ALRIRIO.Properties.Resources.Str_RealTimeTrace;
            this.Icon = ALRIRIO.Properties.Resources.idr_real;

            // トレースバックタブは削除
            this.tabPage_Bank.Dispose();
            // The field is set to null after Dispose so that later code finds no tab rather than a
            // disposed one.
            this.tabPage_Bank = null;

            // titleColor is the color that changeTitleColor restores after each gray blink; the
            // modes use yellow, lime and cyan.
            titleColor = Color.Yellow;
            textBox_Title.BackColor = titleColor;
            textBox_Title.Text = "Real-time trace";
            button_Import.Visible = true;
        }


        /// <summary>
        /// Historical setup: the trace-back tab is removed, the title is lime, start/stop and
        /// reload are enabled, and Import is hidden.
        /// </summary>
        private void InitHistricalTraceMode()
        {
            this.Text = ALRIRIO.Properties.Resources.Str_HistoricalTrace;
            this.Icon = ALRIRIO.Properties.Resources.idr_hist;

            // トレースバックタブは削除
            this.tabPage_Bank.Dispose();
            this.tabPage_Bank = null;

            titleColor = Color.Lime;

            textBox_Title.BackColor = titleColor;
            textBox_Title.Text = "Historical trace";

            this.button_Start_Stop.Enabled = true;
            this.button_ReLoad.Enabled = true;
            this.button_Import.Visible = false;
        }
        #endregion

        #region
        #region -- TraceBackモードフォーム設定 --
        /// <summary>
        /// Trace-back setup: the bank tab is selected and the bank combo gets three entries. The
        /// read button and the start/stop group stay disabled until button_TraceBackUpdate_Click
        /// reads a bank.
        /// </summary>
        private void InitTraceBackMode()
        {
            this.Text = ALRIRIO.Properties.Resources.Str_Traceback;
            this.Icon = ALRIRIO.Properties.Resources.idr_back;

            tabControl_Setting.SelectedTab = tabPage_Bank;

            this.comboBox_Bank.Items.Clear();
            this.comboBox_Bank.Items.Add(ALRIRIO.Properties.Resources.TraceBack_AlarmLast);
            this.comboBox_Bank.Items.Add(ALRIRIO.Properties.Resources.TraceBack_Alarm1);
            this.comboBox_Bank.Items.Add(ALRIRIO.Properties.Resources.TraceBack_Alarm2);

            // The selected combo index is used as the bank number by ReadBankFuncCode, doc.Start
            // and the K74 write.
            comboBox_Bank.SelectedIndex = 0;

            titleColor = Color.Cyan;
            textBox_Title.BackColor = titleColor;
            textBox_Title.Text = "Trace back";

            this.button_ReadTraceBackWaveInfo.Enabled = false;
            this.groupBox_Start_Stop.Enabled = false;
            this.button_Import.Visible = false;
        }

        /// <summary>
        /// Clears any earlier graph, resets the counters, reads the chosen bank and starts the
        /// document. If the start succeeds, the settings are locked and the timer runs. On that
        /// path the wait cursor set here is not reset by this method.
        /// </summary>
        private void button_ReadTraceBackWaveInf_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Application.UseWaitCursor = true;
      
            ResetGraphScroll();
            ResetCursolScroll();

            // The graph is cleared and redrawn empty only when samples are already present.
            if (gstSTraceTbl.Count > 0)
            {
                this.doc.Access.ClearGraphData();
                this.axGrpVGLdr1.FuncGrpErase(0);
                this.axGrpVGLdr1.FuncGrpDraw(0);
                this.OnUpdate(this, null);
                this.axGrpVGLdr1.Refresh();
            }

            // A new read counts as unsaved data, so closing will ask to save.
            this.isSaved = false;

            // With m_nNumOfData at zero, every sample that arrives afterwards counts as new.
            m_nNumOfData = 0;
            m_bGraphFirstFlg = false;

            Boolean bSuccess = ReadBankFuncCode(this.comboBox_Bank.SelectedIndex);
            // If the bank read fails, the cursor is restored and the read button is disabled, so
            // the bank must be read again through the update button.
            if (bSuccess == false)
            {
                Cursor.Current = Cursors.Default;
                Application.UseWaitCursor = false;
                this.button_ReadTraceBackWaveInfo.Enabled = bSuccess;
                return;
            }

            adaptor.Set(this);
            OnUpdateViewTub();

            // doc.Start returns zero when the trace-back read has begun; any other value only
            // restores the cursor.
            if (doc.Start(traceMode, this.comboBox_Bank.SelectedIndex) == 0)
            {
                // The graph is pointed at the new buffers at once, as a real-time start does.
                adaptor.SetDataReference(doc.Access);
                // Settings, save, copy and detail info are disabled while the trace back runs.
                this.tabControl_Setting.Enabled = false;
                this.button_Save.Enabled = false;
                this.button_Copy.Enabled = false;
                this.button_RtmDetailInfo.Enabled = false;

                timer_RTM.Start();
            }
            else
            {
                Cursor.Current = Cursors.Default;
                Application.UseWaitCursor = false;
            }
            
        }

        /// <summary>
        /// Opens the function code window for the inverter. It pauses the main form's connection
        /// check, writes K74 with the bank index to the inverter of analog channel 0, and finds
        /// that inverter's connection. Every return after the pause starts the check again.
        /// </summary>
        private void button_FuncCodeInfo_Click(object sender, EventArgs e)
        {
            MainForm frm = MdiParent as MainForm;

            if (frm == null)
            {
                Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_ForcedEnding);
                return;
            }

            frm.StopConnectionCheck();

            // The inverter number comes from the first analog channel's wave info.
            int nInvNo = rtm.getAnalogWaveInf(0).nInvNo;

            try
            {
                // If the write throws, the not-connected warning is shown and the method returns.
                PrdAdaptor.WriteFuncCode((short)nInvNo, "K74", (ushort)this.comboBox_Bank.SelectedIndex);
            }
            catch (Exception ee)
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotConnectINV);
                frm.StartConnectionCheck();
                return;
            }

            CONNECTINF connectInfo = new ConnectInfo().getConnectInfo(nInvNo);
            // The connection index is 1-based: 0 or less counts as not connected, and index 3
            // opens the form with 2.
            if (connectInfo.index - 1 < 0)
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotConnectINV);
                frm.StartConnectionCheck();
                return;
            }// 未接続判定

            frm.CreateFuncCodeFormByInverterRead(connectInfo.index - 1, true, false);

            frm.StartConnectionCheck();
        }
        #endregion
        #endregion

        #region -- 定数 --
        private int m_nButtonRect; //ボタンの大きさ
        #endregion

        #region -- フィールド --

        /// <summary>
        /// Floors the analog count at 4: NumberOfAnalog 2 gives 4, and 6 gives 6. The wave dialogs
        /// and the FinalizeForm loops use this value.
        /// </summary>
        public int ANALOG_CH_INI_MAX
        {
            get
            {
                if (nAnalog_Ch_Ini_Max < 4)
                {
                    return 4;
                }
                return nAnalog_Ch_Ini_Max;
            }
        }

        /// <summary>
        /// Floors the digital count at 8 in the same way: 5 gives 8, and 12 gives 12.
        /// </summary>
        public int DIGITAL_CH_INI_MAX
        {
            get
            {
                if (nDigital_Ch_Ini_Max < 8)
                {
                    return 8;
                }
                return nDigital_Ch_Ini_Max;
            }
        }
        #endregion

        #region トレースグラフを初期化
        /// <summary>
        /// Registers three document observers, then runs OnUpdate once with init_flg true so the
        /// view takes its first state from the document. After that it builds the graph, refreshes
        /// the monitor and graph tabs, and lays out the graph.
        /// </summary>
        private void InitData()
        {
            // ウィンドウの監視開始
            doc.AddObserver_GraphLineInfo(new System.EventHandler(OnGraphLineUpdate));
            doc.AddObserver_GraphPosInfo(new System.EventHandler(OnGraphPosUpdate));
            doc.AddObserver(new System.EventHandler(OnUpdate));

            // ビューの初期化を行う
            init_flg = true;
            OnUpdate(this, null);   // Docからの初期化
            init_flg = false;   

            initRealTimeTraceGraph();

            OnUpdateMonitorTub();
            OnUpdateGraphTub();
            // The resize handler is called directly with null arguments so the graph is laid out
            // for the current size.
            axGrpVGLdr1_Resize(this, null);
        }

        /// <summary>
        /// When the document raises its graph line or graph position event, each handler shows a
        /// fixed message box.
        /// </summary>
        void OnGraphLineUpdate(object sender, EventArgs e)
        {
            MessageBox.Show("OnGraphLineUpdate：Documentからのイベント受理しました！");
        }

        void OnGraphPosUpdate(object sender, EventArgs e)
        {
            MessageBox.Show("OnGraphPosUpdate：Documentからのイベント受理しました！");
        }
        #endregion

        #region トレースバックテーブルボタンクリック
        /// <summary>
        /// Refreshes the trace-back bank table. If samples exist, it asks first: Cancel leaves
        /// everything as it was, and OK clears the graph. The bank read result then enables or
        /// disables the read button.
        /// </summary>
        private void button_TraceBackUpdate_Click(object sender, EventArgs e)
        {
            if (gstSTraceTbl.Count > 0)
            {
                // トレースグラフでないのでOKボタンがあり
                if (Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.InfoMsg_TraceClearConfirmation) == DialogResult.OK)
                {
                    ResetGraphScroll();
                    ResetCursolScroll();
                    this.doc.Access.ClearGraphData();
                    this.axGrpVGLdr1.FuncGrpErase(0);
                    this.axGrpVGLdr1.FuncGrpDraw(0);
                    this.OnUpdate(this, null);
                    this.axGrpVGLdr1.Refresh();
                }
                else
                {
                    return;
                }
            }

            Cursor.Current = Cursors.WaitCursor;

            Boolean bSuccess = ReadBankFuncCode(this.comboBox_Bank.SelectedIndex);
            this.button_ReadTraceBackWaveInfo.Enabled = bSuccess;

            OnUpdateViewTub();

            Cursor.Current = Cursors.Default;
        }
        
        /// <summary>
        /// Fills listView1 with the bank labels for the current language, paired with the read
        /// values or with "---" when the read fails, and copies the values into the data field. On
        /// success it marks every analog and digital channel counted in the wave info as displayed.
        /// </summary>
        private bool ReadBankFuncCode(int index)
        {
            Boolean bSuccess = false;

            listView1.Items.Clear();// 削除
            string[] item = doc.GetTraceBackBankSetting(ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language);


            // This local shadows the data field, so the field is written through this.data.
            string[] data;

            // The bank number is taken from the combo box's selected index.
            int nRead = doc.ReadTraceBackBankInfo(this.comboBox_Bank.SelectedIndex, traceMode);
            if (nRead == (int)TRACE_ERROR.ERR_SUCCESS)
            {
                data = doc.GetTraceBackBankData(ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language);

                // The loop follows the label count, so the returned data must have at least as
                // many entries and the field must have room for them.
                for (int i = 0; i < item.Length; i++)
                {
                    ListViewItem li = new ListViewItem(new string[] { item[i], data[i] });
                    listView1.Items.Add(li);

                    this.data[i] = data[i];
                }

                bSuccess = true;

            }
            else
            {
                for (int i = 0; i < item.Length; i++)
                {
                    ListViewItem li = new ListViewItem(new string[] { item[i], "---" });
                    listView1.Items.Add(li);

                    this.data[i] = "---";
                }

                // The error message appears after the list has been filled with placeholders.
                DispErrorReadTraceBackBankInfo(nRead);

                bSuccess = false;
            }

            if (bSuccess == true)
            {
                // Setting bDispFlg to 1 marks the channel as displayed, so a bank read from the
                // inverter shows every channel.
                for (int i = 0; i < rtm.m_stRtmWaveInf.nNumOfAnalogCh; i++)
                {
                    rtm.getAnalogWaveInf(i).bDispFlg = 1;//display
                }

                for (int i = 0; i < rtm.m_stRtmWaveInf.nNumOfDigitalCh; i++)
                {
                    rtm.getDigitalWaveInf(i).bDispFlg = 1;//display
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Maps four error codes to their warnings; any other code shows nothing.
        /// </summary>
        private void DispErrorReadTraceBackBankInfo(int errorCode)
        {
            switch (errorCode)
            {
                case (int)TRACE_ERROR.ERR_READ_FILE:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceBankErr);
                    break;

                case (int)TRACE_ERROR.ERR_NOT_CONNECT_INV:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotConnectINV);
                    break;

                case (int)TRACE_ERROR.ERR_NOT_SELECT_BANK:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotSelectBank);
                    break;

                case (int)TRACE_ERROR.ERR_TBM_END:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceBankFuncErr);
                    break;
            }
        }
        #endregion


        #region -- BANKデータ表示処理 --
        /// <summary>
        /// Lists the bank labels with values that were already loaded, from a trace-back file. It
        /// always returns true and needs at least as many values as labels.
        /// </summary>
        private bool ReadBank(string[] data)
        {
            listView1.Items.Clear();// 削除
            string[] item = doc.GetTraceBackBankSetting(ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language);
            string[] listData = data;
            for (int i = 0; i < item.Length; i++)
            {
                ListViewItem li = new ListViewItem(new string[] { item[i], listData[i] });
                listView1.Items.Add(li);
            }
            return true;
        }
        #endregion

        #region -- Trace開始 --
        /// <summary>
        /// isTracing is the flag that TraceOpenFile checks before it loads anything.
        /// </summary>
        public bool GetTraceRunning()
        {
            return isTracing;
        }
        #endregion

        #region -- ファイルを開く --
        /// <summary>
        /// Loads a trace file into the view. It returns false while a trace runs, when the file
        /// reads as an error, or when any step throws. It returns true when the user declines to
        /// clear the drawn view, or when the load finishes.
        /// </summary>
        public bool TraceOpenFile(string filePath)
        {
            // トレースビューの停止
            if (isTracing == true)
            {
                return false;
            }

            bool bResult = false;
            if (isDrawView == true)
            {
                if (Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.InfoMsg_TraceClearConfirmation) != DialogResult.OK)
                {
                    // Declining the confirmation returns true with nothing loaded, so callers
                    // cannot tell it apart from a success by the result.
                    return true;
                }
            }

            // The counters reset the same way as for a bank read, so the loaded samples count from
            // zero.
            m_nNumOfData = 0;
            m_bGraphFirstFlg = false;

            adaptor.Set(this);
           
            // The current wave info goes to the access object before reading; it is sent again
            // after the file's settings have been applied.
            doc.Access.SetWaveData(rtm.m_stRtmWaveInf, traceMode);
            try
            {
                Boolean bSuccess = true;

                data = doc.OpenFile(filePath, traceMode);
                // A file that cannot be read is refused.
                if (data[0] == "readerror")
                {
                    return false;
                }

                if(traceMode == TraceMode.TBM)
                {
                    ReadBank(data);
                }

                // With an empty path the wave details dialog opens in file mode, true as the fifth
                // argument. Its success flag is not checked here.
                if (filePath == "")
                {
                    Dialog_WaveDetailsSetting waveDlg = new Dialog_WaveDetailsSetting(rtm
                                                                                    , this.setting
                                                                                    , this.isTracing
                                                                                    , this.traceMode
                                                                                    , true
                                                                                    , ANALOG_CH_INI_MAX
                                                                                    , DIGITAL_CH_INI_MAX
                                                                                    , ref bSuccess);          
                
                    waveDlg.SaveRtmInfo();
                }

                if (this.traceMode == TraceMode.TBM)
                {
                    // TraceBackはファイルからハイトリガー点を読み込んでいないので設定。
                    rtm.m_stRtmWaveInf.nNumOfHighPreTrig = Int16.Parse(data[7]);
                    rtm.m_stRtmWaveInf.nNumOfPreTrig = Int16.Parse(data[8]);
                    button_ReadTraceBackWaveInfo.Enabled = false;
                }

                adaptor.Set(this);

                doc.Access.SetWaveData(rtm.m_stRtmWaveInf, traceMode);

                // TryParse leaves DateTime.MinValue when the text does not parse; the auto-save in
                // the tick formats these times into file headers.
                DateTime.TryParse(rtm.m_stRtmWaveInf.Starttime, out StartTime);
                DateTime.TryParse(rtm.m_stRtmWaveInf.Triggertime, out TriggerTime);
                
                richTextBox_fileinfo.Text = rtm.m_stRtmWaveInf.Fileinfo; //read
                file_info_update(); //update text box on the right side of the main window

            
                // The extension test ignores case because the path is upper-cased: "a.rtm" becomes
                // "A.RTM". Other extensions use the plain scroll reset.
                if (filePath.ToUpper().EndsWith(".RTM")
                  || filePath.ToUpper().EndsWith(".HIM"))
                {
                    ResetGraphScroll_RTM(); //ver09 for display Right side
                }
                else
                {
                    ResetGraphScroll();     //ver09
                }


                ResetCursolScroll(); //ver09


                // Both horizontal scroll bars range over the loaded sample count.
                hScrollBar_GrphMove.Maximum = (int)gstSTraceTbl.Count;
                hScrollBar_GageG.Maximum = (int)gstSTraceTbl.Count;
                
                // Order matters: the digital and visible wave data are rebuilt and relocated
                // before the adaptor is pointed at them and given the trace-back trigger point,
                // and only then is the graph data set.
                doc.Access.UpdateDigitalData();
                doc.Access.MakeVisibleWaveData();

                doc.RelocateWaveData();

                adaptor.SetDataReference(doc.Access);
                adaptor.SetTraceBackTrgPoint(doc.Access);
                DisplayGraphDataSet(false, false);

                this.OnUpdate(this, null);

                // A synthetic ThumbTrack at 0 runs the gauge scroll handler so the gauge starts at
                // the first sample.
                ScrollEventArgs arg = new ScrollEventArgs(ScrollEventType.ThumbTrack, 0);
                hScrollBar_GageG_Scroll(null, arg);

                // After a load, isSaved is true so closing does not ask to save, and isDrawView is
                // true so the next open asks before clearing.
                saveFilePath = filePath;

                this.Text = Path.GetFileName(saveFilePath);
                this.isSaved = true;
                bResult = true;
                this.isDrawView = true;
                this.OnUpdate(this, null);
                dspGageData(0, true, false);
       

                if (filePath.ToUpper().EndsWith(".RTM")
                  || filePath.ToUpper().EndsWith(".HIM"))
                {
                    // Only RTM and HIM files copy the vertical scroll bar's value to the graph.
                    this.axGrpVGLdr1.ScrollY = this.vScrollBar_GrphMove.Value;
                }
            }
            catch (Exception e)
            {
                // Any exception gives false; state changed before the throw is not rolled back.
                bResult = false;
            }
            return bResult;
        }
        #endregion

        #region -- フォームクローズ --
        /// <summary>
        /// フォームを閉じる際に呼び出される
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RealTimeTraceForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closing is refused while the timer runs: historical mode shows an info message and
            // the other modes a warning. When the trace is stopped and unsaved samples exist, a
            // Yes/No/Cancel question decides.
            if (traceMode == TraceMode.HIM && timer_RTM.Enabled == true)      // Historical trace
            {
                Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_TraceCannotClose);
                
                e.Cancel = true;

            }
            else if (timer_RTM.Enabled == true)       // Realtime / traceback
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceRunningEnd);

                e.Cancel = true;
            }
            // トレースプログラムが終了していて、トレースデータがある場合、ファイルに保存するかどうかの
            // 問い合わせを行う。
            else if (gstSTraceTbl.Count > 0 && isSaved == false)
            {
                DialogResult dlgResult = MessageBox.Show(string.Format(ALRIRIO.Properties.Resources.SaveDlg_RealTimeTrace_Confirmation, this.Text),
                                                          ALRIRIO.Properties.Resources.SaveDlg_RealTimeTrace_Title,
                                                          MessageBoxButtons.YesNoCancel);
                if (dlgResult == DialogResult.Yes)
                {
                    // Yes saves through TraceSaveOverWrite, and cancelling that save keeps the
                    // form open. No closes without saving.
                    if (TraceSaveOverWrite() == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
                else if (dlgResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            
            // Teardown runs only when closing goes ahead. The timer is stopped, disposed and set
            // to null before the document thread stops, so no tick reaches the document once
            // FinalizeForm disposes it.
            if(e.Cancel == false)
            {
                isTracing = false;

                // タイマー停止
                this.timer_RTM.Stop();
                this.timer_RTM.Dispose();
                this.timer_RTM = null;

                doc.ThreadStop();

                // The close helper is called directly here, while the closing event is still in
                // progress.
                RealTimeTraceForm_FormClosed();
            }
        }

        /// <summary>
        /// Finishes closing: it disposes the form's parts, starts the parent's connection check
        /// again, ends communication for this form, and disposes the form.
        /// </summary>
        private void RealTimeTraceForm_FormClosed()
        {
            FinalizeForm();

            MainForm frm = MdiParent as MainForm;
            if (frm != null)
            {
                frm.StartConnectionCheck();
            }
            else
            {
                Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_ForcedEnding);
            }

            PrdAdaptor.EndCommunication(this);

            base.Dispose();
        }

        /// <summary>
        /// Removes and disposes the analog and digital monitor controls and the graph channel
        /// controls. The loop bounds come from the floored channel counts, so each array must have
        /// at least that many non-null entries. The document is disposed last and the trace entries
        /// are set back to true.
        /// </summary>
        private void FinalizeForm()
        {
            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                this.panel_MonTab.Controls.Remove(this.A_ChMonSetting[i]);
                this.A_ChMonSetting[i].Dispose();
                this.A_ChMonSetting[i] = null;
            }
            this.A_ChMonSetting = null;

            for (int i = 0; i < DIGITAL_CH_INI_MAX; i++)
            {
                this.panel_MonTab.Controls.Remove(this.D_ChMonSetting[i]);
                this.D_ChMonSetting[i].Dispose();
                this.D_ChMonSetting[i] = null;
            }
            this.D_ChMonSetting = null;

            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                this.panel_GraphTab.Controls.Remove(this.A_ChSetting[i]);
                this.A_ChSetting[i].Dispose();
                this.A_ChSetting[i] = null;
            }
            this.A_ChSetting = null;

            for (int i = 0; i < DIGITAL_CH_INI_MAX; i++)
            {
                this.panel_GraphTab.Controls.Remove(this.D_ChSetting[i]);
                this.D_ChSetting[i].Dispose();
                this.D_ChSetting[i] = null;
            }
            this.D_ChSetting = null;

            doc.Dispose();
            doc = null;

            MainSetting.Default.RealTraceEnable = true;
            MainSetting.Default.HistTraceEnable = true;
            MainSetting.Default.TraceBackEnable = true;
        }
        #endregion


        #region タイトルカラー入れ替え
        /// <summary>
        /// With false, a counter rises and every tenth call swaps the title between gray and
        /// titleColor. For example, count 9 becomes 10, the color flips and the count resets to 0.
        /// With true, titleColor is restored and the next flip goes to gray.
        /// </summary>
        private void changeTitleColor(Boolean bType)
        {
            if ((bType == false))         // タイトルカラーを変更
            {
                m_nChgCnt++;
                if ((m_nChgCnt == 10))
                {
                    if ((m_nColorType == false))
                    {
                        this.textBox_Title.BackColor = Color.Gray;
                        m_nColorType = true;
                    }
                    else
                    {
                        this.textBox_Title.BackColor = this.titleColor;
                        m_nColorType = false;
                    }
                    m_nChgCnt = 0;
                }
            }
            else if ((bType == true))         // タイトルカラーを合わせる
            {
                this.textBox_Title.BackColor = titleColor;
                m_nColorType = false;
            }
        }
        #endregion

        #region -- 定周期処理 --
        /// <summary>
        /// Timer handler. It refreshes the sampling label, reads the trigger status, then branches
        /// by mode: trace back only ticks; historical reads the status bits; real-time reads the
        /// document status, then trigger, discontinuity and new samples, and auto-saves.
        /// </summary>
        private void timer_RTM_Tick(object sender, EventArgs e)
        {
            short bySamplCnt = 0;
            UInt16 flag = 0;

            SetSampling_Labe();

            // Historical status bits: 0x0004 means waiting for the trigger with a redraw, both low
            // bits set means stop, and bit 0 means tracing. Because 0x0004 is checked first,
            // status 0x0007 redraws and does not stop.
            bySamplCnt = doc.Access.GetTriggerStatus();  //save RTcnt
            changeTitleColor(true);

            // Trace back runs its own tick and advances the title blink.
            if (traceMode == TraceMode.TBM)     // Traceback
            {
                TBM_Tick();
                changeTitleColor(false);
                return;
            }
            else if (traceMode == TraceMode.HIM)     // Historical trace
            {
                if ((bySamplCnt & 0x0004) > 0)//波形再描画
                {
                    this.textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_TriggerWait;
                    changeTitleColor(false);

                    if (axGrpVGLdr1.Width > MIN_GRAPH_WIDTH)
                    {
                        this.axGrpVGLdr1.FuncGrpDraw(0);
                    }
                    return;
                }
                else if ((bySamplCnt & 0x03) == 3)//トリガ＆停止フラグ
                {
                    stop(true);
                    return;
                }
                else if ((bySamplCnt & 0x01) > 0)
                {
                    this.textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_Trace;
                    changeTitleColor(false);
                    if (isDraw == false)
                    {
                        // TriggerTime is set only on the first tick that sees bit 0, while isDraw
                        // is still false.
                        this.TriggerTime = System.DateTime.Now;
                    }
                    this.isDraw = true; //wave final
                }
                // Historical ticks that reach here, tracing or with no bit set, go on to the same
                // per-tick routine as trace back.
                TBM_Tick();
                changeTitleColor(false);
                return;
            }

            flag = doc.GetRealTimeTraceStatus();
            // Any of bits 0x8000, 0x4000 or 0x2000 stops the trace and shows the status; 0x4001,
            // for example, stops.
            if ((flag & 0x8000) > 0 || (flag & 0x4000) > 0 || (flag & 0xc000) > 0 || (flag & 0x2000) > 0)
            {
                //invStop
                stop(true);
                ShowRealTimeTraceStatus(flag);
                return;
            }
            else
            {
                changeTitleColor(false);
                // Only the title blink runs while no trace is active.
                if (!isTracing)
                {
                    return;
                }

                // The wave views are rebuilt from the buffer before the thread check and the
                // sample count are read.
                doc.Access.UpdateDigitalData();
                doc.Access.MakeVisibleWaveData();

                // If the document's watch thread reports false, the trace stops.
                if (doc.Access.WatchThread() == false)
                {
                    stop(true);            // トレース停止
                    return;
                }

                // Reset (0x1000) zeroes the count and ends the tick. Clear (0x2000) zeroes it but
                // goes on, so all buffered rows count as new.
                if ((bySamplCnt & 0x1000) > 0)     // reset
                {
                    m_nNumOfData = 0;
                    return;
                }
                else if ((bySamplCnt & 0x2000) > 0)    // clear
                {
                    m_nNumOfData = 0;
                }

                // トリガチェック＆ディレイセット
                if (checkTrigger() != -1)
                {
                    // ・pretrigで指定した回数分サンプリング取込
                    if ((long)gstSTraceTbl.Count < rtm.m_stRtmWaveInf.nNumOfPreTrig)
                    {
                        // The tick waits until the buffer holds nNumOfPreTrig samples; with 100
                        // pre-trigger samples and 60 rows it returns.
                        return;
                    }
                    else
                    {
                        // ・チャンネル毎ミニマムスルーの場合カレントトレースカウント値表示更新
                        if ((bySamplCnt & 0x01) == 0)
                        {
                            // Bit 0 still clear after the pre-trigger samples means the trigger
                            // has not fired yet.
                            changeTitleColor(true);
                            this.textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_TriggerWait;
                            changeTitleColor(false);
                            return;
                        }
                        // トリガ検出したらトレース中として表示する
                        if ((bySamplCnt & 0x01) > 0)
                        {
                            changeTitleColor(true);
                            this.textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_Trace;
                            changeTitleColor(false);
                            if (isDraw == false)
                            {
                                // Only the first tick after the trigger records TriggerTime; the
                                // auto-saved file headers use it.
                                this.TriggerTime = System.DateTime.Now;
                            }
                            this.isDraw = true; //wave final
                        }
                    }
                }
                // Bit 0x0100 marks missing samples; the warning appears once, as long as
                // bDiscontinuousFlg stays set.
                if ((flag & 0x0100) == 0x0100)
                {
                    if (!bDiscontinuousFlg)
                    {
                        this.bDiscontinuousFlg = true;
                        this.textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_Discontinuous;
                        Common.dispWarning(Properties.Resources.WarnMsg_Discontinuous);
                    }
                }

                // 最新データ以外は何もしない
                if (gstSTraceTbl.Count <= m_nNumOfData)
                {
                    // With no new rows, the tick sleeps 5 ms on the UI thread and returns.
                    Thread.Sleep(5);
                    return;
                }
                else
                {
                    // With new rows, the count is stored and the gauge shows the newest row. The
                    // graph then gets its properties and left position and draws in mode 1 if it
                    // is wider than MIN_GRAPH_WIDTH.
                    m_nNumOfData = gstSTraceTbl.Count;
                    dspGageData((int)m_nNumOfData - 1, true, false);

                    setTraceGraphPrp(bySamplCnt);
                    setGraphLeftPosition();
                    if (axGrpVGLdr1.Width > MIN_GRAPH_WIDTH)
                    {
                        this.axGrpVGLdr1.FuncGrpDraw(1);
                    }
                }


                //AutoTraceが有効で、フルになったら途中保存
                //AutoTrace-ON & Saveが可能な状態となりました。
                //AutoTrace-OFFのタイミングとしては、save時、もしくは
                //Inv停止時(ST=1→0)
                //parameterはこの時点より変更不可。
                if (rtm.getAutoTraceInf().bSave == 1 && m_stTraceComandPrm.IsBufferFull == true)
                {
                    // Auto-save runs when bSave is 1 and the buffer is full. The full flag is
                    // cleared first, so the next full buffer saves again.
                    m_stTraceComandPrm.IsBufferFull = false; //reset

                    // The part before the last dot gets "_n": "C:\\log\\run.rtm" with savefile_no
                    // 0 becomes "C:\\log\\run_1.rtm". The path needs at least one dot.
                    String strFilePath = rtm.getAutoTraceInf().szSaveFile;
                    String[] StrFile = strFilePath.Split('.');
                    String tmpFile = StrFile[StrFile.Length - 2];
                    int nPositionOfData = 0;
                    int eachSize = 0;

                    if (rtm.getAutoTraceInf().bSaveSize != 0)
                    {
                        // Each auto-saved part is written with save kind 0.
                        rtm.m_stRtmWaveInf.bySaveKind = 0;

                        int tmpPretrigger = 0;
                        int nSaveTrace = (int)gstSTraceTbl.Savecount;

                        if (savefile_no > 0)
                        {
                            // From the second part on, the pre-trigger count is zero, so only the
                            // first file holds pre-trigger samples.
                            rtm.m_stRtmWaveInf.nNumOfPreTrig = 0;
                        }

                        StrFile[StrFile.Length - 2] = tmpFile + "_" + (savefile_no + 1);
                        strFilePath = StrFile[0];
                        for (int i = 1; i < StrFile.Length; i++)
                        {
                            strFilePath += ("." + StrFile[i]);
                        }

                        // The remaining size budget is clamped to int.MaxValue and passed in.
                        // SaveFile's return is subtracted: 1000 then 400 leaves 600, and after two
                        // more saves of 400 it is -200 and the trace stops.
                        eachSize = doc.SaveFile(strFilePath
                                                , traceMode
                                                , tmpPretrigger
                                                , nSaveTrace
                                                , 0
                                                , 0
                                                , data
                                                , nPositionOfData
                                                , (int)Math.Min(size, int.MaxValue)
                                                , MainSetting.Default.Language
                                                , 1
                                                , StartTime.ToString("yyyy/MM/dd HH:mm:ss")
                                                , TriggerTime.ToString("yyyy/MM/dd HH:mm:ss")
                                                , richTextBox_fileinfo.Text);

                        size -= eachSize;
                        
                        if(size <= 0)
                        {
                            // When the budget is used up, the trace stops, auto trace is turned
                            // off and a size warning appears.
                            stop(true);
                            m_stTraceComandPrm.IsAutoTrace = false;
                            Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FileSizeOver);
                        }

                        savefile_no++;
                    }
                }

                return;
            }
        }

        #endregion

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // A drag past the limit snaps the splitter back to SPLITTER_MAX_WIDTH and shows "＿",
            // the collapse label.
            if (splitContainer1.SplitterDistance > SPLITTER_MAX_WIDTH)
            {
                splitContainer1.SplitterDistance = SPLITTER_MAX_WIDTH;
                button_Resize.Text = "＿";
            }
        }

        private void button_Resize_Click(object sender, EventArgs e)
        {
            // "□" means the panel is collapsed, so a click restores the maximum width; otherwise
            // it collapses to 0. The text shows the next action.
            if (button_Resize.Text == "□")
            {
                splitContainer1.SplitterDistance = SPLITTER_MAX_WIDTH;
                button_Resize.Text = "＿";
            }
            else
            {
                splitContainer1.SplitterDistance = 0;
                button_Resize.Text = "□";
            }
        }
    }
}
