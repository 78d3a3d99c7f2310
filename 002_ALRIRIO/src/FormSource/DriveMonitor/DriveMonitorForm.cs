/*
 * Polls a connected inverter and shows its data on four tabs: I/O terminals, system and
 * maintenance values, alarm state with history, and operation values. DriveMonitor_Init finds the
 * model's monitor ini, builds the four data collections and the DataSet tables bound to the grids.
 * A BackgroundWorker loop checks the link, then reads only the selected tab's function codes into
 * string buffers. On the UI thread, refleshTimer copies those buffers into the DataTables. The two
 * sides share isTimerRun as a pause flag, m_ThreadStoped as the worker's acknowledgement, and
 * gChangingInverter, which idles both while the tables are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ALRIRIO.Class;
using ALRIRIO.FormSource.ConnectionForm;
using ALRIRIO.FormSource.DriveMonitor;
using ALRIRIO.FormSource.DriveMonitor.Dialog;
using ALRIRIO.FormSource.MainForm.SettingFile;
using ALRIRIO.Properties;
using VGX_Dialog;
using ALRIRIO.FormSource;

namespace ALRIRIO.FormSource.DriveMonitor
{
    /// <summary>
    /// Lifecycle: the constructor may show a model dialog, starts communication and runs
    /// DriveMonitor_Init. Load enables the timer and starts the worker once. FormClosing cancels
    /// the worker and waits for it before ending communication. Button handlers that touch the
    /// tables first clear isTimerRun and wait through WorkerPauseWait, then restore the flag they
    /// saved.
    /// </summary>
    public class DriveMonitorForm : Form
    {
        #region 定数

        #region DataGridViewの表示数
        /// <summary>
        /// Alarmモニタに表示する行数の最小数
        /// </summary>
        private const int ROW_MAX_A = 16;
        /// <summary>
        /// I/OモニタにおかれるDataGridViewの表示数
        /// </summary>
        private const int ROW_MAX_B = 18;

        /// <summary>
        /// T110,T310のDriveMonitorの行の高さ
        /// </summary>
        private const int ROW_HIGHT_A = 24;
        /// <summary>
        /// S117のDriveMonitorの行の高さ
        /// </summary>
        private const int ROW_HIGHT_B = 24;
        #endregion

        #region DataGridViewのデータセットキー

        /// <summary>
        /// Names of tables in the shared DataSet. Each Init* method adds a table under its name and
        /// binds a grid to it; the refresh methods and CSV exporters look tables up by the same
        /// keys, so a name must match in all of them.
        /// </summary>
        private const string SYS_DS = "System";
        private const string MNT_DS = "Maintenance";
        private const string ALT_DS = "Alart";
        private const string LOG_DS = "Log";

        #region I/Oタブ
        private const string INPUT_DS = "Input";
        private const string OUTPUT_DS = "Output";
        /// <summary>
        /// UI culture name set by getKisyuIniPath from the Language section of XLoader.ini, falling
        /// back to CULTURE_JAPAN. DoWork applies it to the worker thread, so status strings the
        /// worker takes from resources use that language.
        /// </summary>
        private string culture;
        /// <summary>
        /// These resource strings are both the DataTable column names and their captions. Several
        /// tables reuse the same name, and the CSV header row is written from the captions, so
        /// exported headers follow the UI language.
        /// </summary>
        private readonly string ITEM_COL;
        private readonly string VALUE_COL;
        private readonly string TERM_NAME_COL;
        private readonly string TERM_FNC_COL;
        private readonly string NORMAL_COL;
        private readonly string STATE_COL;
        private readonly string UNIT_COL;
        private readonly string LOG_COL;
        private readonly string ALARM_COL;
        /// <summary>
        /// Table names for the analog input and output grids on the I/O tab. Their columns are
        /// name, function, unit and value instead of normal and state.
        /// </summary>
        private const string INPUT_ANALOG_DS = "InputAnalog";
        private const string OUTPUT_ANALOG_DS = "OutputAnalog";
        /// <summary>
        /// Literal state texts. ReadIOMonitorData stores them in the state buffers and
        /// SetIOMonitorItem in the normal column; GetBackgroundColor compares both against them by
        /// exact value.
        /// </summary>
        private const string CLOSE = "Close";
        private const string OPEN = "Open";
        #endregion

        #region 運転監視タブ
        private const string OPE_DS = "Operation";
        /// <summary>
        /// Largest number of function codes requested in one ReadMonitorFuncCode call. The read
        /// loops split item lists into batches of this size; for example, 23 items give batches of
        /// 10, 10 and 3. The alarm label rule and IsConnect's byte buffer also use this value.
        /// </summary>
        private const int MAX_OPE_CNT = 10;
        /// <summary>
        /// Settings file looked up in the model folder. Its IOMonitor and OperationMonitor sections
        /// give a File path and a Default file name for the display definitions (see
        /// GetDisplayItemFile).
        /// </summary>
        private const string MONITOR_SET = "MONITOR.SET";
        /// <summary>
        /// Fallback display-definition file names. They start with a backslash because they are
        /// appended to Application.StartupPath by string concatenation, not by Path.Combine.
        /// </summary>
        private const string DEFAULT_IO_FILE = "\\IOMonitorDisplay.txt";
        private const string DEFAULT_OPE_FILE = "\\OperationMonitorDisplay.txt";
        private const string KEY_IO_FILE = "IOMonitor";
        private const string KEY_OPE_FILE = "OperationMonitor";
        #endregion

        #endregion
        /// <summary>
        /// Ini file in the startup folder, read for the language, option-type and drive-enable
        /// keys.
        /// </summary>
        private const string INI_XLOADER_PATH = "XLoader.ini";
        private const string INI_OPTIONAL_SECTION = "KISYUINF";
        /// <summary>
        /// Key format with hex fields for model and generation; for example, kisyu 3 and gene 10
        /// give "KISYUID_FUNCCODE3A". SystemMonitor and GetInvTypeDisplay read an option function
        /// code from this key.
        /// </summary>
        private const string INI_KISYUID_KEY = "KISYUID_FUNCCODE{0:X}{1:X}";

        // 機種別INIファイルから取得する項目
        // ドライブフォルダ
        private const string INI_KISYU_SECTION = "KISYUINF";
        /// <summary>
        /// CheckEnableInveter formats this with the converted model code and treats the model as
        /// supported only when the key's integer value is 1 (missing reads as 0).
        /// </summary>
        private const string INI_KISYU_DRIVE_KEY = "KisyuInf{0}_DriveEnable";
        private const string INI_KISYU_FILENAME_KEY = "KisyuInf{0}_FileName";

        /// <summary>
        /// Section of XLoader.ini whose key, named by MainSetting.Default.Language, gives both the
        /// culture and the suffix of the MONITOR_ ini file.
        /// </summary>
        private const string INI_SECTION_LANGUAGE = "Language";
        private const string DEFAULT_JAPAN = "ja";
        private const string DEFAULT_US = "us";
        /// <summary>
        /// Culture used when the Language entry is empty.
        /// </summary>
        private const string CULTURE_JAPAN = "ja-JP";
        private const string CULTURE_US = "en-US";

        private const string INI_DRIVEMONITOR_SECTION = "DriveMonitoerINF";
        private const string INI_DRIVE_PATH_KEY = "Path";
        private const string INI_DRIVE_EPATH_KEY = "EPath";
        private const string INI_DRIVE_JPATH_KEY = "JPath";

        /// <summary>
        /// インバータ形式INIファイルINIファイルのセクション名　※基本は変更不可(Loaderの標準となるため)
        /// </summary>
        private const string INI_INVERTERTYPE_SECTION = "InverterType";
        /// <summary>
        /// インバータ形式INIファイルのキー名　※基本は変更不可(Loaderの標準となるため)
        /// </summary>
        private const string INI_INVERTERTYPE_KEY = "Inverter{0}";
        // monitor_xx.ini
        private const string MONITOR_FILENAME = "{0}\\MONITOR_{1}.ini";

        /// <summary>
        /// サブスレッド停止待機時間(ms)
        /// </summary>
        private const int THREAD_PAUSE_WAITMS = 5000;

        /// <summary>
        /// 数値読み込みエラー時の戻り値
        /// </summary>
        private const int READNUMBER_ERROR = -1;
        /// <summary>
        /// オプション非装着時の戻り値
        /// </summary>
        private const int READNUMBER_NOFUNC = -2;
        /// <summary>
        /// Code page used by all four CSV exporters when writing files.
        /// </summary>
        private const string CSV_ENCODE = "shift_jis";
        /// <summary>
        /// Sentinel texts. The read paths compare returned strings against them to skip formatting,
        /// and they pass them straight into the buffers as the displayed value.
        /// </summary>
        private const string ERR_TXT = "[READ_ERR]";
        private const string NONE_TXT = "---";
        /// <summary>
        /// Resource text shown in the alarm status box after init and whenever the current-alarm
        /// read yields NONE_TXT.
        /// </summary>
        readonly private string NON_ALARM;
        /// <summary>
        /// Appended to Application.StartupPath by concatenation, hence the leading backslash.
        /// </summary>
        private const string APP_INI = "\\XLoader.INI";

        /// <summary>
        /// State values from API.Loader_Com_StateGet; IsConnect treats only KEY_CONNECTED as
        /// connected.
        /// </summary>
        private const int KEY_STATUS_UNKNOWN = 0;
        private const int KEY_NOT_CONNECT = 1;
        private const int KEY_CONNECTED = 2;

        #endregion

        #region フィールド
        /// <summary>
        /// Holds every table the grids are bound to. DriveMonitor_Init replaces it wholesale. Only
        /// the UI thread writes it: the worker fills the string buffers and the timer copies them
        /// in.
        /// </summary>
        private DataSet dataSet;

        /// <summary>システムモニタデータ</summary>
        private SystemMonitorDataCollection systemMonitorData;
        /// <summary>アラームモニタデータ</summary>
        private AlarmMonitorDataCollection alarmMonitorData;
        /// <summary>運転モニタデータ</summary>
        private OperationMonitorDataCollection operationMonitorData;
        /// <summary>I/Oモニタデータ</summary>
        private IOMonitorDataCollection ioMonitorData;

        /// <summary>
        /// I/Oモニタ入力端子表示用バッファ
        /// </summary>
        private string[] inputBuffer;
        /// <summary>
        /// I/Oモニタ出力端子表示用バッファ
        /// </summary>
        private string[] outputBuffer;
        /// <summary>
        /// I/Oモニタ入力アナログ端子表示用バッファ
        /// </summary>
        private string[] inputAnalogBuffer;
        /// <summary>
        /// I/Oモニタ出力端子表示用バッファ
        /// </summary>
        private string[] outputAnalogBuffer;
        /// <summary>
        /// 運転状態表示用バッファ
        /// </summary>
        private string[] operationBuffer;
        /// <summary>
        /// システム情報表示用バッファ
        /// </summary>
        private string[] systemBuffer;
        /// <summary>
        /// メンテナンス情報表示用バッファ
        /// </summary>
        private string[] maintenanceBuffer;
        /// <summary>
        /// アラーム状態表示用バッファ
        /// </summary>
        private string[] alarmBuffer;
        /// <summary>
        /// 現在のアラームコードバッファ
        /// </summary>
        private string alarmNewBuffer;

        /// <summary>
        /// Numbers put into the default CSV file names. DriveMonitor_Init resets them to 1, and
        /// each one grows only when its save dialog returns OK.
        /// </summary>
        private int systemCsvNo;
        private int ioCsvNo;
        private int alartCsvNo;
        private int operationCsvNo;

        /// <summary>
        /// Path of the model's MONITOR_&lt;language&gt;.ini, or empty when the model has no folder
        /// entry. All four data collections and the terminal function names are loaded from it.
        /// </summary>
        private string driveIniPath;

        // フラグ
        /// <summary>
        /// モニター更新判定フラグ
        /// </summary>
        private bool isTimerRun;
        /// <summary>
        /// 選択中タブインデックス
        /// </summary>
        private int selectedTabIndex;

        /// <summary>
        /// 選択中アラームコンボボックスインデックス
        /// </summary>
        private int selectedAlarmConboIndex;

        /// <summary>
        /// インバータが選択したIndexの記憶
        /// </summary>
        private int invSelectedIndex;

        /// <summary>
        /// バックグラウンドワーカー開始判定フラグ
        /// </summary>
        private bool startFlag;

        /// <summary>
        /// Raw text read once per init from "n03" with format "1". It is passed as the second value
        /// when an operation or alarm item has format type "22".
        /// </summary>
        private string maxFrequency;

        /// <summary>
        /// 表示項目定義ファイルパス
        /// </summary>
        private string displayIOFilePath;
        /// <summary>
        /// 表示項目定義ファイルパス
        /// </summary>
        private string displayOperationFilePath;

        /// <summary>
        /// 局番の取得（通信用パラメータ）
        /// </summary>
        private short kyoku;

        /// <summary>
        /// Per-model alarm code table, passed to every DataFormater.Format call.
        /// </summary>
        private AlarmCodeXml m_AlarmCode;
        /// <summary>
        /// Set when init fails on an unknown model folder, an unsupported model or no connection.
        /// It stops refleshTimer_Tick from showing the connection warning a second time, and Load
        /// checks it before disabling the controls.
        /// </summary>
        private bool m_bInitialFailed;

        // サブスレッド停止確認用
        private bool m_ThreadStoped;

        /// <summary>
        /// インバータ接続状態の最前の状態
        /// </summary>
        private bool gInverterConnect;
        /// <summary>
        /// Upper two nibbles of the model word from GetInverterName. For example, model 0x3A12
        /// gives aKisyu 3 and aGeneration 10. CheckEnableInveter uses both, so it must run after
        /// GetInverterName.
        /// </summary>
        private byte aKisyu;
        private byte aGeneration;

        /// <summary>
        /// Status text written by the worker and copied to textbox_Connecting on each tick.
        /// </summary>
        private string gInverterStatus = string.Empty;
        /// <summary>
        /// Name of the model the tables were built for. The worker compares the currently connected
        /// name with it to detect a model change, and DriveMonitor_Init skips the rebuild when it
        /// is unchanged.
        /// </summary>
        private string gInverterName = string.Empty;

        /// <summary>
        /// Formatted alarm-history texts. ReadAlarmMonitorData replaces the whole array on each
        /// pass, and the refresh skips null entries, so a half-filled array shows only what is
        /// ready.
        /// </summary>
        private string[] gLogAlarmCode;
        /// <summary>
        /// Reentry guard between the alarm combo box and the alarm-log grid. Each handler moves the
        /// other control, and without the guard each change would echo back.
        /// </summary>
        private bool gAlarmSelecting;

        /// <summary>
        /// True until Load finishes. While it is true, inverter-combo changes (including the one
        /// caused by InitInverterList in the constructor) do not rerun DriveMonitor_Init.
        /// </summary>
        private bool gMonitorInitialize = true;
        /// <summary>
        /// 接続WIndowsが生成中に、最前の接続イアンバータ通信が再接続を要求したかを最少で保持するためのフラグ。
        /// </summary>
        private bool gInvReconnect;

        /// <summary>
        /// 非接続状態でタイマ関連を停止した時に、エラー表示を行う要求
        /// </summary>
        private bool gShowErrorMessage;

        /// <summary>
        /// 表示更新間隔(ms)
        /// </summary>
        private int dispInterval = 500;
        /// <summary>
        /// 接続リトライ回数
        /// </summary>
        private int retryCount = 5;
        /// <summary>
        /// 接続リトライ待ち時間(ms)
        /// </summary>
        private int timeOut = 100;

        /// <summary>
        /// Native loader call that writes the current connection number through the pointer.
        /// InitInverterList uses the result to preselect the inverter combo box.
        /// </summary>
        [DllImport("FLoader.dll", EntryPoint = "Loader_Func_ConnectionNo_Get", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int Loader_Func_ConnectionNo_Get(int* nAmp);
        #endregion

        /// <summary>
        /// インバータ切り替え中フラグ
        /// </summary>
        private bool gChangingInverter;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DriveMonitorForm()
        {
            InitializeComponent();

            // InitializeComponent must come first because InitInverterList fills and selects
            // comboBox_INV_Target.
            this.Icon = ALRIRIO.Properties.Resources.idr_moni;

            // インバータ選択コンボボックス初期化
            InitInverterList();

            //H101
            VGX_Dialog.Dialog_GModel dlg = new Dialog_GModel(this.comboBox_INV_Target.SelectedIndex, this.MdiParent);
            // When CheckH101 is true, a model dialog is shown. Cancelling closes the form and
            // returns before communication starts and before the column-name fields are assigned.
            if (dlg.CheckH101())
            {
                dlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    this.Close();
                    return;
                }
            }

            // Paired with PrdAdaptor.EndCommunication(this) in FormClosing; the form itself is
            // passed as the owner of the session.
            PrdAdaptor.StartCommunicationWithoutPortLock(this);

            // 機種文字列のデータグリッド列ヘッダーに表示する用（初期化メソッド内で使用するためその前に初期化）
            TERM_NAME_COL = ALRIRIO.Properties.Resources.GridCol_Terminal;
            TERM_FNC_COL = ALRIRIO.Properties.Resources.GridCol_Function;
            NORMAL_COL = ALRIRIO.Properties.Resources.GridCol_Normal;
            STATE_COL = ALRIRIO.Properties.Resources.GridCol_Status;
            ITEM_COL = ALRIRIO.Properties.Resources.GridCol_Item;
            VALUE_COL = ALRIRIO.Properties.Resources.GridCol_Value;
            NON_ALARM = ALRIRIO.Properties.Resources.Str_NoAlarm;
            UNIT_COL = ALRIRIO.Properties.Resources.GridCol_Unit;
            LOG_COL = ALRIRIO.Properties.Resources.GridCol_Log;
            ALARM_COL = ALRIRIO.Properties.Resources.GridCol_Alarm;

            // The init result becomes both startFlag, which Load turns into isTimerRun, and
            // gInverterConnect, which picks the worker's first branch (connected check or
            // reconnect attempt).
            if (DriveMonitor_Init())
            {
                startFlag = true;
                gInverterConnect = true;
            }
            else
            {
                startFlag = false;
                gInverterConnect = false;
            }
        }

        ~DriveMonitorForm()
        {
            this.Dispose();
        }

        /// <summary>
        /// フォームロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DriveMonitorForm_Load(object sender, EventArgs e)
        {
            // INIファイルがなければ以下処理を抜ける
            if (!File.Exists(driveIniPath) && !m_bInitialFailed)
            {
                // Reached when init found a model folder but no monitor ini; that branch of
                // DriveMonitor_Init leaves m_bInitialFailed false. Neither the timer nor the
                // worker is started, so the form stays static with these controls disabled.
                this.alarmComboBox.Enabled = false;
                this.button_ResetAlarm.Enabled = false;
                this.button_InitAlarmHistory.Enabled = false;
                this.comboBox_INV_Target.Enabled = false;
                this.button_LoadIniFile.Enabled = false;
                this.button_LoadOpeIniFile.Enabled = false;
                return;
            }
            // The label is hidden only once monitoring starts, so it stays visible in the
            // early-return case above.
            this.label2.Visible = false;

            // 初期化完了時に、更新判定フラグを立てる
            if (startFlag)
            {
                isTimerRun = true;
            }
            else
            {
                isTimerRun = false;
            }
            // The timer runs even when init failed, because its tick is what shows the one-time
            // connection warning and triggers re-initialisation after a reconnect.
            this.refleshTimer.Enabled = true;

            // The worker is started once here and loops until FormClosing cancels it; pausing is
            // done only through isTimerRun.
            this.backgroundWorker.RunWorkerAsync();

            // From here on, a change in the inverter combo reruns DriveMonitor_Init.
            gMonitorInitialize = false;
        }

        private void DriveMonitorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Order matters: stop polling, request cancellation and block until the worker has
            // finished, dispose it, pump pending messages, and only then end communication, so no
            // read is still running when the session ends.
            TimerStop();

            TrialRunMonitorWorker.cancelAsyncSafety(backgroundWorker);
            TrialRunMonitorWorker.waitForSingleObject(backgroundWorker);
            backgroundWorker.Dispose();
            System.Windows.Forms.Application.DoEvents();

            PrdAdaptor.EndCommunication(this);
        }

        /// <summary>
        /// I/Oモニタ CSV保存ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_SaveIOMonCSV_Click(object sender, EventArgs e)
        {
            // The prior pause state is saved so the finally block can restore it; TimerStop below
            // would otherwise leave monitoring paused after the export.
            bool bTimerRun = this.isTimerRun;
            try
            {
                TimerStop();
                this.MdiParent.Enabled = false;
                this.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                // WorkerPauseWait returns once the worker has seen isTimerRun false at the top of
                // its loop (up to 5000 ms). If it has not, the export is abandoned and the finally
                // block re-enables the form.
                if (!WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    return;
                }
                StringBuilder csvString = new StringBuilder();

                DataTable in_tbl = dataSet.Tables[INPUT_DS];
                DataTable out_tbl = dataSet.Tables[OUTPUT_DS];
                DataTable ina_tbl = dataSet.Tables[INPUT_ANALOG_DS];
                DataTable outa_tbl = dataSet.Tables[OUTPUT_ANALOG_DS];

                int maxcount;
                // The CSV has as many data lines as the longest of the four tables. Tables are
                // padded to at least ROW_MAX_B rows, so with 5 inputs and 20 outputs the tables
                // hold 18 and 20 rows and 20 lines are written, some of them blank.
                if (in_tbl.Rows.Count > out_tbl.Rows.Count)
                { // 入力が出力より多い
                    maxcount = in_tbl.Rows.Count;
                }
                else
                { // 出力が入力より多い
                    maxcount = out_tbl.Rows.Count;
                }

                maxcount = Math.Max(maxcount, ina_tbl.Rows.Count);
                maxcount = Math.Max(maxcount, outa_tbl.Rows.Count);

                // CSVファイル作成

                // 1行目、列の見出し
                csvString.AppendFormat("{0},", in_tbl.Columns[TERM_NAME_COL].Caption);
                csvString.AppendFormat("{0},", in_tbl.Columns[TERM_FNC_COL].Caption);
                csvString.AppendFormat("{0},", in_tbl.Columns[NORMAL_COL].Caption);
                csvString.AppendFormat("{0},", in_tbl.Columns[STATE_COL].Caption);
                csvString.AppendFormat("{0},", out_tbl.Columns[TERM_NAME_COL].Caption);
                csvString.AppendFormat("{0},", out_tbl.Columns[TERM_FNC_COL].Caption);
                csvString.AppendFormat("{0},", out_tbl.Columns[NORMAL_COL].Caption);
                csvString.AppendFormat("{0}", out_tbl.Columns[STATE_COL].Caption);
                // The output block ends without a trailing comma, so each analog field group
                // starts with one; this keeps 16 fields per line.
                csvString.AppendFormat(",{0}", ina_tbl.Columns[TERM_NAME_COL].Caption);
                csvString.AppendFormat(",{0}", ina_tbl.Columns[TERM_FNC_COL].Caption);
                csvString.AppendFormat(",{0}", ina_tbl.Columns[UNIT_COL].Caption);
                csvString.AppendFormat(",{0}", ina_tbl.Columns[VALUE_COL].Caption);
                csvString.AppendFormat(",{0}", outa_tbl.Columns[TERM_NAME_COL].Caption);
                csvString.AppendFormat(",{0}", outa_tbl.Columns[TERM_FNC_COL].Caption);
                csvString.AppendFormat(",{0}", outa_tbl.Columns[UNIT_COL].Caption);
                csvString.AppendFormat(",{0}", outa_tbl.Columns[VALUE_COL].Caption);
                csvString.AppendLine();

                //2行目以降、各行のデータ
                for (int i = 0; i < maxcount; i++)
                {
                    // 入力データ列
                    if (i < in_tbl.Rows.Count)
                    {
                        csvString.AppendFormat("{0},", in_tbl.Rows[i][TERM_NAME_COL].ToString());
                        csvString.AppendFormat("{0},", in_tbl.Rows[i][TERM_FNC_COL].ToString());
                        csvString.AppendFormat("{0},", in_tbl.Rows[i][NORMAL_COL].ToString());
                        csvString.AppendFormat("{0},", in_tbl.Rows[i][STATE_COL].ToString());
                    }
                    else
                    {
                        // Four empty input fields, each followed by the comma the filled case
                        // would write.
                        csvString.AppendFormat(",,,,");
                    }

                    // 出力データ列
                    if (i < out_tbl.Rows.Count)
                    {
                        csvString.AppendFormat("{0},", out_tbl.Rows[i][TERM_NAME_COL].ToString());
                        csvString.AppendFormat("{0},", out_tbl.Rows[i][TERM_FNC_COL].ToString());
                        csvString.AppendFormat("{0},", out_tbl.Rows[i][NORMAL_COL].ToString());
                        csvString.AppendFormat("{0}", out_tbl.Rows[i][STATE_COL].ToString());
                    }
                    else
                    {
                        // Three commas stand for the four empty output fields; the filled output
                        // block also has three separators and no trailing comma.
                        csvString.AppendFormat(",,,");
                    }

                    // 入力アナログデータ列
                    if (i < ina_tbl.Rows.Count)
                    {
                        csvString.AppendFormat(",{0},", ina_tbl.Rows[i][TERM_NAME_COL].ToString());
                        csvString.AppendFormat("{0},", ina_tbl.Rows[i][TERM_FNC_COL].ToString());
                        csvString.AppendFormat("{0},", ina_tbl.Rows[i][UNIT_COL].ToString());
                        csvString.AppendFormat("{0}", ina_tbl.Rows[i][VALUE_COL].ToString());
                    }
                    else
                    {
                        // Four commas match the filled analog case, which writes a leading comma
                        // and three inner separators.
                        csvString.AppendFormat(",,,,");
                    }

                    // 出力アナログデータ列
                    if (i < outa_tbl.Rows.Count)
                    {
                        csvString.AppendFormat(",{0},", outa_tbl.Rows[i][TERM_NAME_COL].ToString());
                        csvString.AppendFormat("{0},", outa_tbl.Rows[i][TERM_FNC_COL].ToString());
                        csvString.AppendFormat("{0},", outa_tbl.Rows[i][UNIT_COL].ToString());
                        csvString.AppendFormat("{0}", outa_tbl.Rows[i][VALUE_COL].ToString());
                    }
                    else
                    {
                        csvString.AppendFormat(",,,,");
                    }

                    csvString.AppendLine();
                }

                // CSV保存ファイルパス文字列
                string csvFilePath = string.Empty;

                // 保存ファイルのダイアログ表示
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    // Default name such as I_O_monitor1.csv; the number is the per-tab counter
                    // reset at init.
                    saveFileDialog.FileName = string.Format("I_O_monitor{0}.csv", ioCsvNo.ToString());
                    saveFileDialog.Filter = Resources.Monitor_CsvFilter;
                    DialogResult result = saveFileDialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        csvFilePath = saveFileDialog.FileName;
                        // The counter grows only on OK, so a cancelled dialog offers the same name
                        // next time.
                        ioCsvNo++; // 保存に成功したら保存番号インクリメント
                    }
                    else
                    {
                        // キャンセルボタン：何もしない
                        return;
                    }
                }

                // CSVファイル保存
                using (StreamWriter sw = new StreamWriter(csvFilePath, false, Encoding.GetEncoding(CSV_ENCODE)))
                {
                    // Overwrites any existing file (append is false) using the CSV_ENCODE code
                    // page.
                    sw.Write(csvString.ToString());
                }
            }
            catch
            {
                // Any failure, from a missing table or column to a write error, ends in this
                // single warning; the finally block still restores the form and the timer state.
                Common.dispWarning(Resources.WarnMsg_FileMakeWrong);
            }
            finally
            {
                this.Enabled = true;
                this.MdiParent.Enabled = true;
                this.Cursor = Cursors.Default;
                // Restores the saved state instead of always starting, so an export while paused
                // leaves monitoring paused.
                if (bTimerRun)
                {
                    TimerStart();
                }
                else
                {
                    TimerStop();
                }
            }
        }

        /// <summary>
        /// ロードボタンダウン処理：I/Oモニタ INIファイルロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_LoadIniFile_Click(object sender, EventArgs e)
        {
            // Reloads the I/O item definitions from driveIniPath while the worker is paused, then
            // refills the I/O tables through SetIOMonitorItem.
            bool bTimerRun = this.isTimerRun;
            try
            {
                TimerStop();
                this.MdiParent.Enabled = false;
                this.button_LoadIniFile.Enabled = false;
                this.Refresh();
                this.Cursor = Cursors.WaitCursor;
                if (!WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    return;
                }

                // A new collection is built from the same model ini path and replaces the
                // reference the worker reads.
                ioMonitorData = new IOMonitorDataCollection(driveIniPath);
                SetIOMonitorItem();
            }
            catch
            {
                // Errors are silent here; the finally block still re-enables the controls and
                // restores the timer state.
                return;
            }
            finally
            {
                this.MdiParent.Enabled = true;
                this.Cursor = Cursors.Default;
                this.button_LoadIniFile.Enabled = true;
                this.Enabled = true;
                if (bTimerRun)
                {
                    TimerStart();
                }
                else
                {
                    TimerStop();
                }
            }
        }
        /// <summary>
        /// システムモニタ CSV保存ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_SaveSysMonCSV_Click(object sender, EventArgs e)
        {
            // Same pause, build, save and restore sequence as the I/O export, for the system and
            // maintenance tables side by side.
            bool bTimerRun = this.isTimerRun;
            try
            {
                TimerStop();
                this.MdiParent.Enabled = false;
                this.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                if (!WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    return;
                }
                StringBuilder csvString = new StringBuilder();

                DataTable sys_tbl = dataSet.Tables[SYS_DS];
                DataTable mnt_tbl = dataSet.Tables[MNT_DS];

                int maxcount;
                // Line count follows the longer table; both are padded to at least ROW_MAX_A rows.
                if (sys_tbl.Rows.Count > mnt_tbl.Rows.Count)
                { // システム情報が多い
                    maxcount = sys_tbl.Rows.Count;
                }
                else
                { // メンテナンス情報が多い
                    maxcount = mnt_tbl.Rows.Count;
                }

                // CSVファイル作成用

                // 1行目、列の見出し
                csvString.AppendFormat("{0},", sys_tbl.Columns[ITEM_COL].Caption);
                csvString.AppendFormat("{0},", sys_tbl.Columns[VALUE_COL].Caption);
                csvString.AppendFormat("{0},", mnt_tbl.Columns[ITEM_COL].Caption);
                csvString.AppendFormat("{0}", mnt_tbl.Columns[VALUE_COL].Caption);
                csvString.AppendLine();

                //2行目以降、各行のデータ
                for (int i = 0; i < maxcount; i++)
                {
                    // システム情報データ列
                    if (i < sys_tbl.Rows.Count)
                    {
                        csvString.AppendFormat("{0},", sys_tbl.Rows[i][ITEM_COL].ToString());
                        csvString.AppendFormat("{0},", sys_tbl.Rows[i][VALUE_COL].ToString());
                    }
                    else
                    {
                        // Two empty system fields, each with the comma the filled case writes.
                        csvString.AppendFormat(",,");
                    }

                    // メンテナンス情報データ列
                    if (i < mnt_tbl.Rows.Count)
                    {
                        csvString.AppendFormat("{0},", mnt_tbl.Rows[i][ITEM_COL].ToString());
                        csvString.AppendFormat("{0}", mnt_tbl.Rows[i][VALUE_COL].ToString());
                    }
                    else
                    {
                        // One comma stands for the two empty maintenance fields, matching the
                        // single separator of the filled case.
                        csvString.AppendFormat(",");
                    }

                    csvString.AppendLine();
                }

                // CSV保存ファイルパス文字列
                string csvFilePath = string.Empty;

                // 保存ファイルのダイアログ表示
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.FileName = string.Format("System_monitor{0}.csv", systemCsvNo.ToString());
                    saveFileDialog.Filter = Resources.Monitor_CsvFilter;
                    DialogResult result = saveFileDialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        csvFilePath = saveFileDialog.FileName;
                        systemCsvNo++; // 保存に成功したら保存番号インクリメント
                    }
                    else
                    {
                        // キャンセルボタン：何もしない
                        return;
                    }
                }

                // CSVファイル保存
                using (StreamWriter sw = new StreamWriter(csvFilePath, false, Encoding.GetEncoding(CSV_ENCODE)))
                {
                    sw.Write(csvString.ToString());
                }
            }
            catch
            {
                Common.dispWarning(Resources.WarnMsg_FileMakeWrong);
            }
            finally
            {
                this.Enabled = true;
                this.MdiParent.Enabled = true;
                this.Cursor = Cursors.Default;
                if (bTimerRun)
                {
                    TimerStart();
                }
                else
                {
                    TimerStop();
                }
            }
        }

        /// <summary>
        /// アラームモニタ CSV保存ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_SaveAlmMonCSV_Click(object sender, EventArgs e)
        {
            // Exports only the alarm detail table (item, value, unit), including its blank padding
            // rows.
            bool bTimerRun = this.isTimerRun;
            try
            {
                TimerStop();
                this.MdiParent.Enabled = false;
                this.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                if (!WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    return;
                }
                StringBuilder csvString = new StringBuilder();

                DataTable alt_tbl = dataSet.Tables[ALT_DS];

                // CSVファイル作成用

                // 1行目、列の見出し
                csvString.AppendFormat("{0},", alt_tbl.Columns[ITEM_COL].Caption);
                csvString.AppendFormat("{0}", alt_tbl.Columns[VALUE_COL].Caption);
                csvString.AppendFormat(",{0}", alt_tbl.Columns[UNIT_COL].Caption);
                csvString.AppendLine();

                //2行目以降、各行のデータ
                for (int i = 0; i < alt_tbl.Rows.Count; i++)
                {
                    csvString.AppendFormat("{0},", alt_tbl.Rows[i][ITEM_COL].ToString());
                    csvString.AppendFormat("{0}", alt_tbl.Rows[i][VALUE_COL].ToString());
                    csvString.AppendFormat(",{0}", alt_tbl.Rows[i][UNIT_COL].ToString());
                    csvString.AppendLine();
                }

                // CSV保存ファイルパス文字列
                string csvFilePath = string.Empty;

                // 保存ファイルのダイアログ表示
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.FileName = string.Format("Alarm_monitor{0}.csv", alartCsvNo.ToString());
                    saveFileDialog.Filter = Resources.Monitor_CsvFilter;
                    DialogResult result = saveFileDialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        csvFilePath = saveFileDialog.FileName;
                        alartCsvNo++; // 保存に成功したら保存番号インクリメント
                    }
                    else
                    {
                        // キャンセルボタン：何もしない
                        return;
                    }
                }

                // CSVファイル保存
                using (StreamWriter sw = new StreamWriter(csvFilePath, false, Encoding.GetEncoding(CSV_ENCODE)))
                {
                    sw.Write(csvString.ToString());
                }
            }
            catch
            {
                Common.dispWarning(Resources.WarnMsg_FileMakeWrong);
            }
            finally
            {
                this.Enabled = true;
                this.MdiParent.Enabled = true;
                this.Cursor = Cursors.Default;
                if (bTimerRun)
                {
                    TimerStart();
                }
                else
                {
                    TimerStop();
                }
            }
        }

        /// <summary>
        /// アラームリセットボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ResetAlarm_Click(object sender, EventArgs e)
        {
            // Nothing is written unless the user confirms.
            if (Common.dispInfoOKCancel(Resources.InfoMsg_AlarmReset) == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                // Writes 1 to the reset function code given by the alarm collection.
                // WriteInverterData catches communication errors itself and returns false.
                ushort writeValue = 1;
                WriteInverterData(alarmMonitorData.ResetFunctionCode, writeValue);
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// アラーム履歴初期化ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_InitAlarmHistory_Click(object sender, EventArgs e)
        {
            // Asks for confirmation, then writes the collection's own initialize value to its
            // initialize function code.
            if (Common.dispInfoOKCancel(Resources.InfoMsg_AlarmInit) == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                WriteInverterData(alarmMonitorData.InitializeFunctionCode, alarmMonitorData.InitializeValue);
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// 表示更新タイマイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void refleshTimer_Tick(object sender, EventArgs e)
        {
            // While DriveMonitor_Init is rebuilding tables and buffers, the tick does nothing, so
            // it never copies into a table that is being replaced.
            if (gChangingInverter)
            {
                return;
            }

            // 接続中表示欄を更新
            textbox_Connecting.Text = gInverterStatus;

            // Paused path: apart from the status text, nothing is refreshed.
            if (!isTimerRun)
            {
                //モニターの動作が止まる場合、最前の状態のみ一回エラーメッセージを表示させる
                if (gShowErrorMessage && !m_bInitialFailed)
                {
                    // The timer is stopped while the modal warning is open so ticks queued behind
                    // it do not show it again. The flag is cleared before the message, so it
                    // appears once per disconnect.
                    refleshTimer.Stop();

                    WinButtonSet(false);

                    gShowErrorMessage = false;
                    Common.dispWarning(Resources.WarnMsg_InverterConnectErr);

                    refleshTimer.Start();
                }
               return;
            }

            // Set by the worker after a model change or a reconnect. Init runs here, on the UI
            // thread, because it rebuilds controls and tables.
            if (gInvReconnect)
            {
                gInvReconnect = false;
                gInverterConnect = true;
                // DriveMonitor_Init returns true at once when the model name is unchanged, so a
                // reconnect to the same model only re-enables the buttons.
                if (!DriveMonitor_Init())
                {
                    // 初期化メソッド内で操作不可にしているのでサブスレッドを止めることで、無限通信処理を停止する
                    WinButtonSet(false);
                    isTimerRun = false;
                }
                else
                {
                    // ボタンの有効化をして通信継続
                    WinButtonSet(true);
                }
            }

            // Indexes follow the designer's tab order: 0 I/O, 1 system, 2 alarm, 3 operation. The
            // worker reads the same tab through selectedTabIndex.
            switch (tabControl.SelectedIndex)
            {
                case 0:
                    RefleshIODataGridView();
                    break;
                case 1:
                    RefleshSystemDataGridView();
                    break;
                case 2:
                    RefleshAlartDataFridView();
                    break;
                case 3:
                    RefleshOperationDataGridView();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// サブスレッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // インスタンス作成
            BackgroundWorker worker = sender as BackgroundWorker;

            // Sets the worker thread's UI culture so the resource strings it writes into
            // gInverterStatus match the UI language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture, true);

            // 初期化(最初は常時連続動作)
            m_ThreadStoped = false;
            // Each pass records the pause state, honours cancellation, checks or restores the
            // connection, and, if connected and not paused, reads the selected tab. Any exception
            // thrown outside the read try block ends DoWork, and RunWorkerCompleted then closes
            // the form.
            while (true)
            {
                // 一時停止要求チェック
                if (!isTimerRun)
                {
                    // m_ThreadStoped mirrors the pause flag at the top of each pass.
                    // WorkerPauseWait polls it, so a pause takes effect only after the current
                    // read pass ends.
                    m_ThreadStoped = true;
                }
                else
                {
                    m_ThreadStoped = false;
                }

                //キャンセル処理
                if (worker.CancellationPending)
                {
                    // e.Cancel makes RunWorkerCompleted see Cancelled true, which suppresses its
                    // disconnect warning and Close call.
                    m_ThreadStoped = true;
                    // キャンセル
                    e.Cancel = true;
                    return;
                }

                // 機種切り替えスレッドを処理しているときは、何もしない
                if (gChangingInverter)
                {
                    // Idle while the inverter is being switched, so no function codes are read
                    // against half-built collections.
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }

                // インバータ接続処理
                if (gInverterConnect)
                {
                    // TryConnect polls the link state up to retryCount times, timeOut ms apart.
                    if (!TryConnect())
                    {
                        // Lost link: status shows disconnected, and the next passes take the
                        // reconnect branch. gShowErrorMessage makes the tick show one warning.
                        gInverterStatus = Resources.Str_InverterStatusDisConnect;
                        gInverterConnect = false;
                        gShowErrorMessage = true;
                        gInverterName = string.Empty;

                        // タイムアウトとなったので、モニターを停止する
                        TimerStop();
                    }
                    else
                    {
                        // 接続中なら、接続中状態のインバータ名を取得して比較する
                        string connectname = string.Empty;
                        // Reads the model code of whatever is connected now, so a swapped inverter
                        // is detected.
                        GetInverterName(ref connectname);

                        // Connected but not a supported model: the tick is asked to rerun init,
                        // and gInverterConnect false sends later passes to the reconnect branch.
                        if (CheckEnableInveter() == false)
                        {
                            gInvReconnect = true;
                            TimerStart();

                            // 接続状態停止のイベントが無い前提なので、停止状態
                            gInverterStatus = Resources.Str_InverterStatusNotSupport;
                            gInverterConnect = false;
                        }
                        else
                        {
                            // A different model is connected: gInvReconnect makes the tick rerun
                            // DriveMonitor_Init, which rebuilds everything for the new name.
                            if (connectname != gInverterName)
                            {
                                gInvReconnect = true;
                                TimerStart();
                            }
                            else
                            {
                                // Same model, still connected: only the status text is refreshed.
                                gInverterStatus = string.Format(Resources.Str_InverterStatusConnect, gInverterName);
                                gInverterConnect = true;
                            }
                        }
                    }
                }
                else
                {
                    // 過去にタイムアウトにより、接続状態自体が消されているので、
                    // 接続できるか確認し、接続できれば再開する
                    if (TryConnect())
                    {
                        // 接続中なら、接続中状態のインバータ名を取得して比較する
                        string connectname = string.Empty;
                        // After a reconnect the name is read again; the comparison with
                        // gInverterName happens later, inside DriveMonitor_Init.
                        GetInverterName(ref connectname);

                        // A reconnected but unsupported model stays in the disconnected branch
                        // with a not-supported status.
                        if (CheckEnableInveter() == false)
                        {
                            gInverterStatus = Resources.Str_InverterStatusNotSupport;
                            gInverterConnect = false;
                        }
                        else
                        {
                            // Reconnected to a supported model: the tick reruns init and resumes
                            // polling.
                            gInvReconnect = true;
                            TimerStart();
                        }
                    }
                    else
                    {
                        // Still unreachable: monitoring stays paused and the name is cleared. A
                        // later successful reconnect therefore never matches the old name, so init
                        // rebuilds.
                        gInverterStatus = Resources.Str_InverterStatusDisConnect;
                        gInverterName = string.Empty;

                        // タイムアウトとなったので、モニターを停止する
                        TimerStop();
                    }
                }

                // 機種切り替えスレッドを処理しているときは、何もしない
                if (gChangingInverter)
                {
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }

                // インバータ状態表示接続中ならモニター値を更新する
                if (gInverterConnect)
                {
                    // Only the selected tab's data is read on each pass, which keeps each pass to
                    // that tab's batches.
                    if (isTimerRun)
                    {
                        try
                        {
                            switch (selectedTabIndex)
                            {
                                case 0:
                                    ReadIOMonitorData();
                                    break;
                                case 1:
                                    ReadSystemMonitorData();
                                    break;
                                case 2:
                                    ReadAlarmMonitorData();
                                    break;
                                case 3:
                                    ReadOperationMonitorData();
                                    break;
                            }
                        }
                        catch (Exception)
                        {
                            // An exception from a read (for example, a parse failure) skips the
                            // rest of this pass; the loop starts over with the connection check.
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// タブページ切り替えイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is copied into a field so the worker reads a plain int instead of querying
            // the control from another thread.
            selectedTabIndex = tabControl.SelectedIndex;
        }

        /// <summary>
        /// アラームコンボボックス切り替えイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void alarmComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ReadAlarmMonitorData reads this field to pick which history entry's details to show.
            selectedAlarmConboIndex = alarmComboBox.SelectedIndex;

            // Moving the log grid's current cell raises RowEnter, which sets the combo index
            // again; the flag makes that echo a no-op.
            if (!gAlarmSelecting)
            {
                gAlarmSelecting = true;
                // The log grid has HistoryCount rows, so the index is checked before it is used.
                if (this.dataGridView_AlarmLog.Rows.Count > this.alarmComboBox.SelectedIndex)
                {
                    this.dataGridView_AlarmLog.CurrentCell = this.dataGridView_AlarmLog.Rows[this.alarmComboBox.SelectedIndex].Cells[0];
                }
                gAlarmSelecting = false;
            }
        }

        /// <summary>
        /// 機種選択コンボボックス変更処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_INV_Target_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The API target is switched first, even when the index is unchanged, so later
                // calls address the selected inverter.
                API.ChangeTargetInverter(this.comboBox_INV_Target.SelectedIndex);

                if (invSelectedIndex == this.comboBox_INV_Target.SelectedIndex)
                {
                    return;
                }

                //H101
                VGX_Dialog.Dialog_GModel dlg = new Dialog_GModel(this.comboBox_INV_Target.SelectedIndex, this.MdiParent);
                if (dlg.CheckH101())
                {
                    dlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        // Reverting the selection fires this handler again, which returns early
                        // because the index now equals invSelectedIndex.
                        this.comboBox_INV_Target.SelectedIndex = invSelectedIndex;
                        return;
                    }
                }

                invSelectedIndex = this.comboBox_INV_Target.SelectedIndex;
                // The station number is re-read for the newly selected inverter and used by every
                // later read and write.
                kyoku = PrdAdaptor.ReadKyoku();

                // 初回以外にこのイベントが呼ばれたら、InitDriveMonitorを実行しておく
                // さもないと、BGWが起動しないので
                if (!gMonitorInitialize)
                {
                    // 初期化完了時に、更新判定フラグを立てる
                    startFlag = DriveMonitor_Init();
                    if (!startFlag)
                    {
                        isTimerRun = false;
                    }
                }

                // Resumes polling when init succeeded but monitoring had been paused, for example
                // after an earlier failure.
                if (!isTimerRun && startFlag)
                {
                    TimerStart();
                }
            }
            catch
            {
                Common.dispWarning(Resources.InfoMsg_ConnectChangeError);
            }
        }

        /// <summary>
        /// I/Oモニタ 表示項目設定ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_LoadIOFile_Click(object sender, EventArgs e)
        {
            // Lets the user choose which I/O items are displayed; the dialog saves the choice to a
            // file.
            bool bTimerRun = this.isTimerRun;
            TimerStop();
            this.MdiParent.Enabled = false;
            this.Enabled = false;
            // Same resolution as SetDisplayItem uses: MONITOR.SET's File entry, then its Default
            // entry, then the startup-folder default.
            displayIOFilePath = GetDisplayItemFile(DEFAULT_IO_FILE, KEY_IO_FILE);

            // getKisyuFolder returns an empty string when the model folder is missing; the default
            // name is then just MONITOR.SET.
            string defaultFileName = Path.Combine(getKisyuFolder(), MONITOR_SET);

            Dialog_SelectIOMonitor dlg = new Dialog_SelectIOMonitor(ioMonitorData.GetAllInputList(),
                                                                    ioMonitorData.GetAllOutputList(),
                                                                    ioMonitorData.GetAllInputAnalogList(),
                                                                    ioMonitorData.GetAllOutputAnalogList(),
                                                                    displayIOFilePath,
                                                                    defaultFileName);
            // The dialog is modal with this form as owner; UpdateIniFile tells whether it wrote a
            // new definition file.
            dlg.ShowDialog(this);
            bool updated = dlg.UpdateIniFile;
            dlg.Dispose();
            if (updated)
            {
                this.Cursor = Cursors.WaitCursor;
                // The tables are rebuilt only when monitoring was running before the click and the
                // worker paused within the wait. Otherwise the tables keep their current items
                // until the next load.
                if (bTimerRun && WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    SetIOMonitorItem();
                    // The buffers are resized to the new counts, because the worker and the
                    // refresh index them by those counts.
                    inputBuffer = new string[ioMonitorData.InputCount];
                    outputBuffer = new string[ioMonitorData.OutputCount];
                    inputAnalogBuffer = new string[ioMonitorData.InputAnalogCount];
                    outputAnalogBuffer = new string[ioMonitorData.OutputAnalogCount];
                }
            }
            this.Enabled = true;
            this.MdiParent.Enabled = true;
            this.Activate();
            this.Cursor = Cursors.Default;
            if (bTimerRun)
            {
                TimerStart();
            }
            else
            {
                TimerStop();
            }
        }

        /// <summary>
        /// 運転監視 INIファイルロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_LoadOpeIniFile_Click(object sender, EventArgs e)
        {
            // Counterpart of button_LoadIOFile_Click for the operation tab, with the same pause,
            // dialog, rebuild and restore steps.
            bool bTimerRun = this.isTimerRun;
            TimerStop();
            this.MdiParent.Enabled = false;
            this.Enabled = false;
            displayOperationFilePath = GetDisplayItemFile(DEFAULT_OPE_FILE, KEY_OPE_FILE);

            string defaultFileName = Path.Combine(getKisyuFolder(), MONITOR_SET);

            Dialog_SelectOperationMonitor dlg = new Dialog_SelectOperationMonitor(operationMonitorData.GetAllList(),
                                                                                  displayOperationFilePath,
                                                                                  defaultFileName);
            dlg.ShowDialog(this);
            bool updated = dlg.UpdateIniFile;
            dlg.Dispose();
            if (updated)
            {
                this.Cursor = Cursors.WaitCursor;
                if (bTimerRun && WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    SetOperationMonitorItem();
                    // Resized to match the new OperationItemCount that SetOperationMonitorItem
                    // read from the file.
                    operationBuffer = new string[operationMonitorData.OperationItemCount];
                }
            }
            this.Enabled = true;
            this.MdiParent.Enabled = true;
            this.Activate();
            this.Cursor = Cursors.Default;
            if (bTimerRun)
            {
                TimerStart();
            }
            else
            {
                TimerStop();
            }
        }

        /// <summary>
        /// 運転監視 CSV保存ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_SaveOpeMonCSV_Click(object sender, EventArgs e)
        {
            // Exports the operation table as item and value lines, including blank padding rows.
            bool bTimerRun = this.isTimerRun;
            try
            {
                TimerStop();
                this.MdiParent.Enabled = false;
                this.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                if (!WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    return;
                }
                StringBuilder csvString = new StringBuilder();

                DataTable ope_tbl = dataSet.Tables[OPE_DS];

                // The table has at least 16 rows, so the file always has at least 16 data lines.
                int maxcount = ope_tbl.Rows.Count;

                // CSVファイル作成用

                // 1行目、列の見出し
                csvString.AppendFormat("{0},", ope_tbl.Columns[ITEM_COL].Caption);
                csvString.AppendFormat("{0}", ope_tbl.Columns[VALUE_COL].Caption);
                csvString.AppendLine();

                //2行目以降、各行のデータ
                for (int i = 0; i < maxcount; i++)
                {
                    csvString.AppendFormat("{0},", ope_tbl.Rows[i][ITEM_COL].ToString());
                    csvString.AppendFormat("{0}", ope_tbl.Rows[i][VALUE_COL].ToString());
                    csvString.AppendLine();
                }

                // CSV保存ファイルパス文字列
                string csvFilePath = string.Empty;

                // 保存ファイルのダイアログ表示
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.FileName = string.Format("Operation_monitor{0}.csv", operationCsvNo.ToString());
                    saveFileDialog.Filter = Resources.Monitor_CsvFilter;
                    DialogResult result = saveFileDialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        csvFilePath = saveFileDialog.FileName;
                        operationCsvNo++; // 保存に成功したら保存番号インクリメント
                    }
                    else
                    {
                        // キャンセルボタン：何もしない
                        return;
                    }
                }

                // CSVファイル保存
                using (StreamWriter sw = new StreamWriter(csvFilePath, false, Encoding.GetEncoding(CSV_ENCODE)))
                {
                    sw.Write(csvString.ToString());
                }
            }
            catch
            {
                Common.dispWarning(Resources.WarnMsg_FileMakeWrong);
            }
            finally
            {
                this.Enabled = true;
                this.MdiParent.Enabled = true;
                this.Cursor = Cursors.Default;
                if (bTimerRun)
                {
                    TimerStart();
                }
                else
                {
                    TimerStop();
                }
            }
        }

        /// <summary>
        /// エラー発生履歴直接選択イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_AlarmLog_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a log row selects the matching history entry in the combo; the guard stops
            // the combo handler from moving the grid back.
            if (!gAlarmSelecting)
            {
                gAlarmSelecting = true;
                this.alarmComboBox.SelectedIndex = e.RowIndex;
                gAlarmSelecting = false;
            }
        }

        #region private

        /// <summary>
        /// ドライブモニター初期化
        /// </summary>
        /// <returns></returns>
        private bool DriveMonitor_Init()
        {
            // gChangingInverter stays true for the whole rebuild and is cleared in finally on
            // every return path, so the worker and the tick idle meanwhile.
            gChangingInverter = true;
            try
            {
                // 機種の取得
                string oldName = gInverterName;
                // GetInverterName overwrites gInverterName, so the previous name is kept in
                // oldName for the comparison below.
                if (!GetInverterName(ref gInverterName))
                {
                    return false;
                }

                // 前回の機種と同じであれば、以降の何もしない
                if (oldName == gInverterName)
                {
                    return true;
                }

                // INIファイルの読み込み
                if (!getKisyuIniPath())
                {
                    m_bInitialFailed = true;

                    WinButtonSet(false);
                    AlartDisconnect(true, true, false);
                    return false;
                }

                // This branch does not set m_bInitialFailed, which is the case in which Load
                // disables the controls and starts nothing.
                if (!File.Exists(driveIniPath))
                {
                    Common.dispWarning(string.Format(Resources.WarnMsg_NotExistFile, driveIniPath));
                    return false;
                }

                API.ChangeTargetInverter(this.comboBox_INV_Target.SelectedIndex);

                // Both checks run before the test so AlartDisconnect can choose the message; an
                // unsupported model takes precedence over a failed connection.
                bool isEnableInverter = CheckEnableInveter();
                bool isConnect = TryConnect();
                if (!isEnableInverter || !isConnect)
                {
                    gInverterConnect = false;
                    m_bInitialFailed = true;

                    WinButtonSet(false);
                    AlartDisconnect(true, isEnableInverter, isConnect);
                    return false;
                }

                WinButtonSet(true);

                // Interval and retry settings come from the model ini's DriveMonitor section. A
                // non-numeric value throws into the catch, so init returns false before any
                // collection is replaced.
                Class.CINIread.cIni ifile = new Class.CINIread.cIni(driveIniPath);

                // 設定値読み込み
                dispInterval = Convert.ToInt32(ifile.GetIniString("DriveMonitor", "DispInterval"));
                // retryCount and timeOut set TryConnect's budget. For example, RetryCnt 5 and
                // TimeOut 100 mean five state checks with a 100 ms sleep after each failure, about
                // 500 ms before giving up.
                retryCount = Convert.ToInt32(ifile.GetIniString("DriveMonitor", "RetryCnt"));
                timeOut = Convert.ToInt32(ifile.GetIniString("DriveMonitor", "TimeOut"));

                // システムデータのロード
                if (systemMonitorData != null)
                {
                    // The old collections are disposed before their replacements are loaded from
                    // the same driveIniPath.
                    systemMonitorData.Dispose();
                    systemMonitorData = null;
                }
                systemMonitorData = new SystemMonitorDataCollection(driveIniPath);

                // アラーム履歴データのロード
                if (alarmMonitorData != null)
                {
                    alarmMonitorData.Dispose();
                    alarmMonitorData = null;
                }
                alarmMonitorData = new AlarmMonitorDataCollection(driveIniPath);

                // IOモニタデータのロード
                if (ioMonitorData != null)
                {
                    ioMonitorData.Dispose();
                    ioMonitorData = null;
                }
                ioMonitorData = new IOMonitorDataCollection(driveIniPath);

                // 運転モニタデータのロード
                if (operationMonitorData != null)
                {
                    operationMonitorData.Dispose();
                    operationMonitorData = null;
                }
                operationMonitorData = new OperationMonitorDataCollection(driveIniPath);

                  // 共有のデータを削除
                if (dataSet != null)
                {
                    // The DataSet is recreated because each Init* method adds its table by name,
                    // and adding a name that already exists throws.
                    dataSet.Tables.Clear();
                    dataSet.Clear();
                    dataSet.Dispose();
                    dataSet = null;
                }
                this.dataSet = new DataSet();

                this.textBox_AlarmStatus.Text = NON_ALARM;

                // Designer items are replaced by one label per history entry.
                this.alarmComboBox.Items.Clear();
                // Label choice: index 0 and 1 have their own texts. Otherwise the Last4th pattern
                // is used when the number's first digit is '1' or its last digit is 0 or 4 to 9,
                // and the Last1st, Last2nd or Last3rd pattern when the last digit is 1, 2 or 3.
                // For example, 2 → Last2nd, 11 → Last4th, 21 → Last1st, 5 → Last4th.
                for (int i = 0; i < alarmMonitorData.HistoryCount; i++)
                {
                    if (i == 0)
                    {
                        alarmComboBox.Items.Add(Resources.Str_LatestAlarm);
                    }
                    else if (i == 1)
                    {
                        alarmComboBox.Items.Add(Resources.Str_LastAlarm);
                    }
                    else if (i.ToString()[0] == '1' || i % MAX_OPE_CNT == 0 || i % MAX_OPE_CNT > 3)
                    {
                        alarmComboBox.Items.Add(string.Format(Resources.Str_Last4thAlarm, i));
                    }
                    else if (i % MAX_OPE_CNT == 1)
                    {
                        alarmComboBox.Items.Add(string.Format(Resources.Str_Last1stAlarm, i));
                    }
                    else if (i % MAX_OPE_CNT == 2)
                    {
                        alarmComboBox.Items.Add(string.Format(Resources.Str_Last2ndAlarm, i));
                    }
                    else if (i % MAX_OPE_CNT == 3)
                    {
                        alarmComboBox.Items.Add(string.Format(Resources.Str_Last3rdAlarm, i));
                    }
                }

                // Selecting index 0 fires alarmComboBox_SelectedIndexChanged, which resets the
                // history entry the worker reads.
                alarmComboBox.SelectedIndex = 0;

                // CSV name counters restart for each newly loaded model.
                systemCsvNo = 1;
                ioCsvNo = 1;
                alartCsvNo = 1;
                operationCsvNo = 1;

                // 表示間隔設定
                this.refleshTimer.Interval = dispInterval;

                // 初期化
                InitDataGridViews();

                // The alarm code table is loaded for the model the inverter reports now.
                m_AlarmCode = new AlarmCodeXml();

                m_AlarmCode.SetKisyuAlarmFile(PrdAdaptor.GetKisyuFromInverter());

                // A successful init clears the flag that suppressed repeated connection warnings.
                m_bInitialFailed = false;

            }
            catch
            {
                // Any exception during the rebuild reports failure; the finally block still clears
                // gChangingInverter.
                return false;
            }
            finally
            {
                gChangingInverter = false;
            }

            return true;
        }

        /// <summary>
        /// 機種名を取得する
        /// </summary>
        /// <param name="aInverterName">機種名</param>
        /// <returns>機種名取得完了ならtrue</returns>
        private bool GetInverterName(ref string aInverterName)
        {
            bool bComp = false;
            try
            {
                // 取得に失敗すると、通信例外などが入りっぱなしになるが、今は回避策が無いので無理
                short readNum = 1;
                // Reads only the model function code. Other codes GetInvTypeDisplay needs are not
                // found in the arrays passed, so GetFuncCodeValue reads them from the inverter one
                // at a time.
                string[] dsptblcds = PrdAdaptor.ReadMonitorFuncCode(this.kyoku, readNum, new string[] { WrapInvTypeDisplay.GetModelFuncCode() });//タイプ
                ushort model = 0;
                aInverterName = GetInvTypeDisplay(dsptblcds, new string[1], ref model);

                // 形式の取得
                this.aKisyu = (byte)((model & 0xf000) >> 12);
                // 世代の取得
                this.aGeneration = (byte)((model & 0x0f00) >> 8);

                bComp = true;
            }
            catch (Exception)
            {
                // Any read or formatting failure returns false and leaves the caller's name
                // unchanged only if the exception happened before the assignment.
                bComp = false;
            }

            return bComp;
        }

        /// <summary>
        /// データグリッドビュー等を初期化します。
        /// </summary>
        private void InitDataGridViews()
        {
            //*****************
            // I/Oモニタ
            //*****************
            // 入力端子ビュー初期化
            InitIODataGridView(inputDataGridView, INPUT_DS, ioMonitorData.InputCount);
            // 出力端子ビュー初期化
            InitIODataGridView(outputDataGridView, OUTPUT_DS, ioMonitorData.OutputCount);
            // 入力アナログビュー初期化
            InitIOAnalogDataGridView(inputAnalogDataGridView, INPUT_ANALOG_DS, ioMonitorData.InputAnalogCount);
            // 出力アナログビュー初期化
            InitIOAnalogDataGridView(outputAnalogDataGridView, OUTPUT_ANALOG_DS, ioMonitorData.OutputAnalogCount);
            // 端子名と名称を登録していく
            SetIOMonitorItem();
            // バッファ領域作成
            inputBuffer = new string[ioMonitorData.InputCount];
            // Buffers are sized by item counts, not table rows, so the worker and refresh use only
            // the defined items and leave padding rows blank.
            outputBuffer = new string[ioMonitorData.OutputCount];
            inputAnalogBuffer = new string[ioMonitorData.InputAnalogCount];
            outputAnalogBuffer = new string[ioMonitorData.OutputAnalogCount];

            //*****************
            // システムモニタ
            //*****************
            // システム情報ビュー初期化
            InitSystemDataGridView(systemGridView, SYS_DS, systemMonitorData.IsSerialDisplay ? systemMonitorData.SystemItemCount + 1 : systemMonitorData.SystemItemCount);
            // メンテナンス情報ビュー初期化
            InitSystemDataGridView(maintenanceGridView, MNT_DS, systemMonitorData.MaintenanceItemCount);
            // 名称を登録する
            SetSystemMonitorItem(systemMonitorData);
            // バッファ領域作成
            if (systemMonitorData.IsSerialDisplay)
            {
                // One extra slot at the end holds the serial code; ReadSystemMonitorData and
                // RefleshSystemDataGridView both address it as Length - 1.
                systemBuffer = new string[systemMonitorData.SystemItemCount + 1];
            }
            else
            {
                systemBuffer = new string[systemMonitorData.SystemItemCount];
            }
            maintenanceBuffer = new string[systemMonitorData.MaintenanceItemCount];

            //*****************
            // アラームモニタ
            //*****************
            // アラーム状態モニタ
            InitDataGridViewAlarmMonitor(alarmGridView, ALT_DS, alarmMonitorData.DisplayCount);
            // アラーム履歴モニタ
            DataGridViewAlarmLog_Initial(dataGridView_AlarmLog, LOG_DS, alarmMonitorData.HistoryCount);
            // 端子名と名称を登録していく
            SetAlarmMonitoritem();
            // バッファ領域作成
            alarmBuffer = new string[alarmMonitorData.DisplayCount];
            // Current-alarm text, written by the worker and shown in textBox_AlarmStatus.
            alarmNewBuffer = string.Empty;

            //*****************
            // 運転モニタ
            //*****************
            // 運転モニタビュー初期化
            InitOperationDataGridView(operationGridView, OPE_DS, operationMonitorData.OperationItemAllCount);
            // 名称を登録する
            SetOperationMonitorItem();
            // バッファ領域作成
            operationBuffer = new string[operationMonitorData.OperationItemCount];

            // Read once per init; a failed read stores ERR_TXT, which is then passed along to
            // format type "22".
            maxFrequency = ReadInverterData("n03", "1"); // 最高周波数

            // 選択されても色が変わらないようにデフォルトスタイルを変更する
            DataGridViewCellStyle style = this.inputDataGridView.DefaultCellStyle;
            // Selection colours are set equal to the normal colours so a selected row does not
            // look highlighted; the same style object is then assigned to every grid.
            style.SelectionBackColor = style.BackColor;
            style.SelectionForeColor = style.ForeColor;

            this.inputDataGridView.DefaultCellStyle = style;
            this.outputDataGridView.DefaultCellStyle = style;
            this.inputAnalogDataGridView.DefaultCellStyle = style;
            this.outputAnalogDataGridView.DefaultCellStyle = style;
            this.systemGridView.DefaultCellStyle = style;
            this.maintenanceGridView.DefaultCellStyle = style;
            this.alarmGridView.DefaultCellStyle = style;
            this.operationGridView.DefaultCellStyle = style;

            // Mono binds a shown grid only to the columns its table has when DataSource is set, and the views above
            // add them after. Binding each grid again shows the new model's rows when the inverter is switched.
            foreach (DataGridView gridView in new DataGridView[] { inputDataGridView, outputDataGridView, inputAnalogDataGridView, outputAnalogDataGridView,
                                                                   systemGridView, maintenanceGridView, alarmGridView, dataGridView_AlarmLog, operationGridView })
            {
                object table = gridView.DataSource;
                gridView.DataSource = null;
                gridView.DataSource = table;
            }
        }

        /// <summary>
        /// DataGridView 入出力端子ビューを初期化します。
        /// </summary>
        /// <param name="gridView">指定のデータグリッドビュー</param>
        /// <param name="name">テーブル名</param>
        /// <param name="rowcount">行数</param>
        private void InitIODataGridView(DataGridView gridView, string name, int rowcount)
        {
            #region ＤａｔａＧｒｉｄＶｉｅｗに接続されているＤａｔａＳｏｕｒｃｅから列を登録してコンテンツを表示する
            //ＤａｔａＧｒｉｄＶｉｅｗに接続されているＤａｔａＳｏｕｒｃｅ（リストなど）から列を登録してコンテンツを表示する
            dataSet.Tables.Add(name);
            // This relies on dataSet being freshly created, since adding an existing table name
            // throws.
            DataTable infotable = dataSet.Tables[name];
            gridView.DataSource = infotable;
            //*****ソースは共通のためクリア(念のため毎回実施します)****
            infotable.Columns.Clear();
            infotable.Columns.Add(TERM_NAME_COL, typeof(string));
            infotable.Columns.Add(TERM_FNC_COL, typeof(string));
            infotable.Columns.Add(NORMAL_COL, typeof(string));
            infotable.Columns.Add(STATE_COL, typeof(string));
            #endregion

            #region フリーローライティング状態
            //列サイズを調整、一行サイズを調整する
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                // The width splits the client area, minus a scrollbar and 4 px, over four columns.
                // For example, width 400 and scrollbar 17 give (400 - 17 - 4) / 4 = 94 px.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Col幅
                column.Width = (gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4) / 4;    // 4は列数 - 罫線２
            }
            // Header高さ
            gridView.ColumnHeadersHeight = ROW_HIGHT_B;
            // Row高さ
            gridView.RowTemplate.Height = ROW_HIGHT_B;
            #endregion

            #region 画面表示用 行追加
            // 表示定義ファイルで定義された行がROW_MAX_B行に満たない時はROW_MAX_B行にする
            int reqNumOfRow;
            // For example, 5 defined terminals give 18 rows and 25 give 25 rows. Padding keeps the
            // grid visually full, and the CSV export includes the blank rows.
            if (rowcount < ROW_MAX_B)
            {
                reqNumOfRow = ROW_MAX_B;
            }
            else
            {
                reqNumOfRow = rowcount;
            }
            // The rows are plain empty rows; names come later from SetIOMonitorItem and states
            // from the refresh.
            infotable.Rows.Clear();
            for (int i = 0; i < reqNumOfRow; i++)
            {
                infotable.Rows.Add();
            }
            #endregion
        }

        /// <summary>
        /// データグリッドビュー 入出力アナログビューを初期化します。
        /// </summary>
        /// <param name="gridView">指定のデータグリッドビュー</param>
        /// <param name="name">テーブル名</param>
        /// <param name="rowcount">行数</param>
        private void InitIOAnalogDataGridView(DataGridView gridView, string name, int rowcount)
        {
            #region ＤａｔａＧｒｉｄＶｉｅｗに接続されているＤａｔａＳｏｕｒｃｅから列を登録してコンテンツを表示する
            //ＤａｔａＧｒｉｄＶｉｅｗに接続されているＤａｔａＳｏｕｒｃｅ（リストなど）から列を登録してコンテンツを表示する
            dataSet.Tables.Add(name);
            // Same build as InitIODataGridView, with unit and value columns for analog terminals.
            DataTable infotable = dataSet.Tables[name];
            gridView.DataSource = infotable;
            //*****ソースは共通のためクリア(念のため毎回実施します)****
            infotable.Columns.Clear();
            infotable.Columns.Add(TERM_NAME_COL, typeof(string));
            infotable.Columns.Add(TERM_FNC_COL, typeof(string));
            infotable.Columns.Add(UNIT_COL, typeof(string));
            infotable.Columns.Add(VALUE_COL, typeof(string));

            #endregion

            #region フリーローライティング状態
            //列サイズを調整、一行サイズを調整する
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                // Four equal columns, computed the same way as the digital grids.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Col幅
                column.Width = (gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4) / 4;    // 4は列数 - 罫線２
            }
            // Header高さ
            gridView.ColumnHeadersHeight = ROW_HIGHT_B;
            // Row高さ
            gridView.RowTemplate.Height = ROW_HIGHT_B;
            #endregion

            #region 画面表示用 行追加
            // 表示定義ファイルで定義された行がROW_MAX_B行に満たない時はROW_MAX_B行にする
            int reqNumOfRow;
            // Padded to ROW_MAX_B rows like the digital grids.
            if (rowcount < ROW_MAX_B)
            {
                reqNumOfRow = ROW_MAX_B;
            }
            else
            {
                reqNumOfRow = rowcount;
            }
            infotable.Rows.Clear();
            for (int i = 0; i < reqNumOfRow; i++)
            {
                infotable.Rows.Add();
            }
            #endregion
        }

        /// <summary>
        /// テーブル情報を全てクリアする
        /// </summary>
        private void ClearDataGridView()
        {
            // Removes every column of each named table and then all tables. Columns are removed
            // from the last index down, so RemoveAt never shifts an index still to be visited.
            if (dataSet == null)
            {
                return;
            }
            //各列の情報(名称・状態)のクリア
            DataTable tblInput = dataSet.Tables[INPUT_DS];
            for (int i = tblInput.Columns.Count - 1; i > -1; i--)
            {
                tblInput.Columns.RemoveAt(i);
            }
            DataTable tblOutput = dataSet.Tables[OUTPUT_DS];
            for (int i = tblOutput.Columns.Count - 1; i > -1; i--)
            {
                tblOutput.Columns.RemoveAt(i);
            }
            DataTable tblInputAnalog = dataSet.Tables[INPUT_ANALOG_DS];
            for (int i = tblInputAnalog.Columns.Count - 1; i > -1; i--)
            {
                tblInputAnalog.Columns.RemoveAt(i);
            }
            DataTable tblOutputAnalog = dataSet.Tables[OUTPUT_ANALOG_DS];
            for (int i = tblOutputAnalog.Columns.Count - 1; i > -1; i--)
            {
                tblOutputAnalog.Columns.RemoveAt(i);
            }
            DataTable tblSystem = dataSet.Tables[SYS_DS];
            for (int i = tblSystem.Columns.Count - 1; i > -1; i--)
            {
                tblSystem.Columns.RemoveAt(i);
            }
            DataTable tblMaint = dataSet.Tables[MNT_DS];
            for (int i = tblMaint.Columns.Count - 1; i > -1; i--)
            {
                tblMaint.Columns.RemoveAt(i);
            }
            DataTable tblAlart = dataSet.Tables[ALT_DS];
            for (int i = tblAlart.Columns.Count - 1; i > -1; i--)
            {
                tblAlart.Columns.RemoveAt(i);
            }
            DataTable tblOpe = dataSet.Tables[OPE_DS];
            for (int i = tblOpe.Columns.Count - 1; i > -1; i--)
            {
                tblOpe.Columns.RemoveAt(i);
            }

            // テーブルをクリアする
            dataSet.Tables.Clear();
        }

        /// <summary>
        /// I/Oモニタの端子名・機能・正常状態を設定します。
        /// </summary>
        private void SetIOMonitorItem()
        {
            // 表示設定ファイルパスは、DLLと同じフォルダに格納する
            getKisyuIniPath();

            // Refreshes driveIniPath and culture before reading, because this also runs after a
            // reload button press.
            if (!File.Exists(driveIniPath))
            {
                return;
            }
            // The model ini supplies the function names shown for each terminal.
            Class.CINIread.cIni ifile = new Class.CINIread.cIni(driveIniPath);
            // SetDisplayItem rebuilds the item list and the four counts from the display
            // definition file, so the counts used below come from there.
            SetDisplayItem();

            // テーブルのレイアウトを初期化する
            ClearTable();

            /* テーブル作成・・・端子名はモニタ定義用iniより取得。
             * 入力端子データテーブル */
            for (int i = 0; i < ioMonitorData.Count; i++)
            {
                // Items are laid out as inputs, outputs, analog inputs, then analog outputs. For
                // example, with 3 inputs, 2 outputs and 1 analog input, item 4 is output row 1 and
                // item 5 is analog-input row 0. Items with an empty name leave their row blank.
                if (ioMonitorData[i].DisplayName != string.Empty)
                {
                    if (i < ioMonitorData.InputCount)
                    {
                        DataTable dtEditTable = dataSet.Tables[INPUT_DS];
                        // 名称
                        dtEditTable.Rows[i][TERM_NAME_COL] = ioMonitorData[i].DisplayName;
                        // Function column: no code gives NONE_TXT, a failed read gives ERR_TXT,
                        // and a native failure shows the code itself. Otherwise the value read is
                        // used to look up a name in the model ini.
                        if (ioMonitorData[i].DisplayFunction == "")
                        {
                            // 端子ファンクションが記載されていない場合は、空欄で表現する
                            dtEditTable.Rows[i][TERM_FNC_COL] = NONE_TXT;
                        }
                        else
                        {
                            // ビット取得するための
                            int readByte = ReadInverterNumber(ioMonitorData[i].DisplayFunction);
                            // 読み込みエラーの場合
                            if (readByte == READNUMBER_ERROR)
                            {
                                dtEditTable.Rows[i][TERM_FNC_COL] = ERR_TXT;
                            }
                            // ハードウェアオプションである場合
                            else if (readByte == READNUMBER_NOFUNC)
                            {
                                dtEditTable.Rows[i][TERM_FNC_COL] = ioMonitorData[i].DisplayFunction;
                            }
                            else
                            {
                                // Values of 1000 or more have 1000 subtracted before the key is
                                // built; for example, 1005 looks up the key formed with 5.
                                if (readByte >= 1000)
                                {
                                    readByte = (ushort)(readByte - 1000);
                                }

                                string keyName = String.Format(IOMonitorDataCollection.XValueName, readByte);
                                dtEditTable.Rows[i][TERM_FNC_COL] = ifile.GetIniString(IOMonitorDataCollection.SectionName, keyName);
                            }
                        }
                        // 正常状態
                        if (ioMonitorData[i].NomalFunctionCode.ToUpper() == OPEN.ToUpper())
                        {
                            dtEditTable.Rows[i][NORMAL_COL] = OPEN;
                        }
                        else if (ioMonitorData[i].NomalFunctionCode.ToUpper() == CLOSE.ToUpper())
                        {
                            dtEditTable.Rows[i][NORMAL_COL] = CLOSE;
                        }
                        else
                        {
                            // For inputs, a value below 1000 maps to CLOSE when isInvertNumber
                            // matches it and to OPEN otherwise. A value of 1000 or more is reduced
                            // by 1000 and mapped the opposite way.
                            int readByte = ReadInverterNumber(ioMonitorData[i].NomalFunctionCode);

                            // 読み込みエラーの場合
                            if (readByte == READNUMBER_ERROR || readByte == READNUMBER_NOFUNC)
                            {
                                dtEditTable.Rows[i][NORMAL_COL] = ERR_TXT;
                            }
                            else if (readByte >= 1000)
                            {
                                readByte -= 1000;
                                if (isInvertNumber((ushort)readByte) == true)
                                {
                                    dtEditTable.Rows[i][NORMAL_COL] = OPEN;
                                }
                                else
                                {
                                    dtEditTable.Rows[i][NORMAL_COL] = CLOSE;
                                }
                            }
                            else
                            {
                                // 端子ファンクションが反転用になっている数値はCLOSE扱い
                                if (isInvertNumber((ushort)readByte) == true)
                                {
                                    dtEditTable.Rows[i][NORMAL_COL] = CLOSE;
                                }
                                else
                                {
                                    dtEditTable.Rows[i][NORMAL_COL] = OPEN;
                                }
                            }
                        }
                        continue;
                    } // 入力データ終了
                    else if (i < ioMonitorData.InputCount + ioMonitorData.OutputCount)
                    {
                        // I/Oモニタ 出力データテーブル
                        DataTable dtEditTable = dataSet.Tables[OUTPUT_DS];
                        // 名称
                        dtEditTable.Rows[i - ioMonitorData.InputCount][TERM_NAME_COL] = ioMonitorData[i].DisplayName;
                        // Unlike inputs, an output without a function code gets an empty function
                        // cell rather than NONE_TXT.
                        if (ioMonitorData[i].DisplayFunction == string.Empty)
                        {
                            dtEditTable.Rows[i - ioMonitorData.InputCount][TERM_FNC_COL] = string.Empty;
                        }
                        else
                        {
                            // ビット取得するための
                            int readByte = ReadInverterNumber(ioMonitorData[i].DisplayFunction);
                            // 読み込みエラーの場合
                            if (readByte == READNUMBER_ERROR)
                            {
                                dtEditTable.Rows[i - ioMonitorData.InputCount][TERM_FNC_COL] = ERR_TXT;
                            }
                            // ハードウェアオプションである場合
                            else if (readByte == READNUMBER_NOFUNC)
                            {
                                dtEditTable.Rows[i - ioMonitorData.InputCount][TERM_FNC_COL] = ioMonitorData[i].DisplayFunction;
                            }
                            else
                            {
                                if (readByte >= 1000)
                                {
                                    readByte = (ushort)(readByte - 1000);
                                }

                                // Output names are looked up with the Y key format, after the same
                                // reduction of values of 1000 or more.
                                string keyName = String.Format(IOMonitorDataCollection.YValueName, (ushort)(readByte));
                                dtEditTable.Rows[i - ioMonitorData.InputCount][TERM_FNC_COL] = ifile.GetIniString(IOMonitorDataCollection.SectionName, keyName);
                            }
                        }
                        // 正常状態
                        if (ioMonitorData[i].NomalFunctionCode.ToUpper() == OPEN.ToUpper())
                        {
                            dtEditTable.Rows[i - ioMonitorData.InputCount][NORMAL_COL] = OPEN;
                        }
                        else if (ioMonitorData[i].NomalFunctionCode.ToUpper() == CLOSE.ToUpper())
                        {
                            dtEditTable.Rows[i - ioMonitorData.InputCount][NORMAL_COL] = CLOSE;
                        }
                        else
                        {
                            // For outputs, the normal state depends only on the range: 1000 or
                            // more means CLOSE, below 1000 means OPEN, and read failures mean
                            // ERR_TXT.
                            int readByte = ReadInverterNumber(ioMonitorData[i].NomalFunctionCode);

                            // 読み込みエラーの場合
                            if (readByte == READNUMBER_ERROR || readByte == READNUMBER_NOFUNC)
                            {
                                dtEditTable.Rows[i - ioMonitorData.InputCount][NORMAL_COL] = ERR_TXT;
                            }
                            else if (readByte >= 1000)
                            {
                                // 出力の場合はビット値で情報が取れるので反転の比較は不要
                                dtEditTable.Rows[i - ioMonitorData.InputCount][NORMAL_COL] = CLOSE;
                            }
                            else
                            {
                                dtEditTable.Rows[i - ioMonitorData.InputCount][NORMAL_COL] = OPEN;
                            }
                        }
                        continue;
                    }
                    else if (i < ioMonitorData.InputCount + ioMonitorData.OutputCount + ioMonitorData.InputAnalogCount)
                    {
                        // Analog inputs have no normal state. The raw value builds the AX key
                        // without any 1000 reduction, and the unit column comes from the item
                        // definition.
                        DataTable dtEditTable = dataSet.Tables[INPUT_ANALOG_DS];
                        int row = i - ioMonitorData.InputCount - ioMonitorData.OutputCount;
                        // 名称
                        dtEditTable.Rows[row][TERM_NAME_COL] = ioMonitorData[i].DisplayName;
                        if (ioMonitorData[i].DisplayFunction != string.Empty)
                        {
                            // ビット取得するための
                            int readByte = ReadInverterNumber(ioMonitorData[i].DisplayFunction);
                            // 読み込みエラーの場合
                            if (readByte == READNUMBER_ERROR)
                            {
                                dtEditTable.Rows[row][TERM_FNC_COL] = ERR_TXT;
                            }
                            // ハードウェアオプションである場合
                            else if (readByte == READNUMBER_NOFUNC)
                            {
                                dtEditTable.Rows[row][TERM_FNC_COL] = ioMonitorData[i].DisplayFunction;
                            }
                            else
                            {
                                string keyName = String.Format(IOMonitorDataCollection.AXValueName, readByte);
                                dtEditTable.Rows[row][TERM_FNC_COL] = ifile.GetIniString(IOMonitorDataCollection.SectionName, keyName);
                            }
                        }
                        else
                        {
                            dtEditTable.Rows[row][TERM_FNC_COL] = string.Empty;
                        }
                        dtEditTable.Rows[row][UNIT_COL] = ioMonitorData[i].DisplayUnit;
                        continue;
                    }
                    else
                    {
                        // I/Oモニタ 出力アナログデータテーブル
                        DataTable dtEditTable = dataSet.Tables[OUTPUT_ANALOG_DS];
                        // Row index within the analog-output table, after skipping the three
                        // earlier groups.
                        int row = i - ioMonitorData.InputCount - ioMonitorData.OutputCount - ioMonitorData.InputAnalogCount;
                        // 名称
                        dtEditTable.Rows[row][TERM_NAME_COL] = ioMonitorData[i].DisplayName;
                        if (ioMonitorData[i].DisplayFunction != string.Empty)
                        {
                            // ビット取得するための
                            int readByte = ReadInverterNumber(ioMonitorData[i].DisplayFunction);
                            // 読み込みエラーの場合
                            if (readByte == READNUMBER_ERROR)
                            {
                                dtEditTable.Rows[row][TERM_FNC_COL] = ERR_TXT;
                            }
                            // ハードウェアオプションである場合
                            else if (readByte == READNUMBER_NOFUNC)
                            {
                                dtEditTable.Rows[row][TERM_FNC_COL] = ioMonitorData[i].DisplayFunction;
                            }
                            else
                            {
                                string keyName = String.Format(IOMonitorDataCollection.AYValueName, (ushort)(readByte));
                                dtEditTable.Rows[row][TERM_FNC_COL] = ifile.GetIniString(IOMonitorDataCollection.SectionName, keyName);
                            }
                        }
                        else
                        {
                            dtEditTable.Rows[row][TERM_FNC_COL] = string.Empty;
                        }

                        // The value of the item's normal function code chooses between two
                        // variants of unit, read code and format. The item itself is rewritten, so
                        // ReadIOMonitorData later reads and formats the chosen code.
                        int normalValue;
                        // 基準ドライブファンクションコードなし？
                        if (ioMonitorData[i].NomalFunctionCode == string.Empty)
                        {
                            normalValue = 0;
                        }
                        else
                        {
                            normalValue = ReadInverterNumber(ioMonitorData[i].NomalFunctionCode);
                        }

                        // Both read-failure values (-1 and -2) fall here: ERR_TXT is shown as the
                        // unit, and variant 0 is used for reading.
                        if (normalValue <= READNUMBER_ERROR)
                        {
                            dtEditTable.Rows[row][UNIT_COL] = ERR_TXT;

                            // ファンクションコードの書き換え
                            ioMonitorData[i].DisplayUnit = ioMonitorData[i].DisplayUnit0;
                            ioMonitorData[i].FunctionCode = ioMonitorData[i].FunctionCode0;
                            ioMonitorData[i].FormatType = ioMonitorData[i].FormatType0;
                        }
                        else if (normalValue == 0)
                        {
                            // An empty normal code or a value of 0 selects variant 0.
                            dtEditTable.Rows[row][UNIT_COL] = ioMonitorData[i].DisplayUnit0;

                            // ファンクションコードの書き換え
                            ioMonitorData[i].DisplayUnit = ioMonitorData[i].DisplayUnit0;
                            ioMonitorData[i].FunctionCode = ioMonitorData[i].FunctionCode0;
                            ioMonitorData[i].FormatType = ioMonitorData[i].FormatType0;
                        }
                        else
                        {
                            // Any positive value selects variant 1.
                            dtEditTable.Rows[row][UNIT_COL] = ioMonitorData[i].DisplayUnit1;

                            // ファンクションコードの書き換え
                            ioMonitorData[i].DisplayUnit = ioMonitorData[i].DisplayUnit1;
                            ioMonitorData[i].FunctionCode = ioMonitorData[i].FunctionCode1;
                            ioMonitorData[i].FormatType = ioMonitorData[i].FormatType1;
                        }
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// データグリッドビュー アラームモニタを初期化します。
        /// </summary>
        /// <param name="gridView">指定のデータグリッドビュー</param>
        /// <param name="name">テーブル名</param>
        /// <param name="rowcount">行数</param>
        private void InitDataGridViewAlarmMonitor(DataGridView gridView, string name, int rowcount)
        {
            #region ＤａｔａＧｒｉｄＶｉｅｗに接続されているＤａｔａＳｏｕｒｃｅから列を登録してコンテンツを表示する
            //ＤａｔａＧｒｉｄＶｉｅｗに接続されているＤａｔａＳｏｕｒｃｅ（リストなど）から列を登録してコンテンツを表示する
            dataSet.Tables.Add(name);
            // Alarm detail table with item, value and unit columns; padding uses ROW_MAX_A.
            DataTable infotable = dataSet.Tables[name];
            gridView.DataSource = infotable;
            //*****ソースは共通のためクリア(念のため毎回実施します)****
            infotable.Columns.Clear();

            infotable.Columns.Add(new DataColumn(ITEM_COL, typeof(string)));
            infotable.Columns.Add(new DataColumn(VALUE_COL, typeof(string)));
            infotable.Columns.Add(new DataColumn(UNIT_COL, typeof(string)));
            #endregion

            #region フリーローライティング状態
            //列サイズを調整、一行サイズを調整する
            foreach (DataGridViewColumn column in alarmGridView.Columns)
            {
                // Three equal columns from the grid's client width, minus a scrollbar and 4 px.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Col幅
                column.Width = (gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4) / 3;    // 端子名-コード-単位の3列分
            }
            // Header高さ
            gridView.ColumnHeadersHeight = ROW_HIGHT_B;
            // Row高さ
            gridView.RowTemplate.Height = ROW_HIGHT_B;
            #endregion

            #region 画面表示用 行追加
            // 表示定義ファイルで定義された行がROW_MAX_A行に満たない時はROW_MAX_A行にする
            int reqNumOfRow;
            // For example, 10 detail items give 16 rows and 20 give 20.
            if (rowcount < ROW_MAX_A)
            {
                reqNumOfRow = ROW_MAX_A;
            }
            else
            {
                reqNumOfRow = rowcount;
            }
            infotable.Rows.Clear();
            for (int i = 0; i < reqNumOfRow; i++)
            {
                infotable.Rows.Add();
            }
            #endregion
        }

        /// <summary>
        /// データグリッドビュー エラー発生履歴を初期化します。
        /// </summary>
        /// <param name="gridView">指定のデータグリッドビュー</param>
        /// <param name="name">指定のテーブル名</param>
        /// <param name="rowcount">指定の行数</param>
        private void DataGridViewAlarmLog_Initial(DataGridView gridView, string name, int rowcount)
        {
            #region ＤａｔａＧｒｉｄＶｉｅｗに接続されているＤａｔａＳｏｕｒｃｅから列を登録してコンテンツを表示する
            //ＤａｔａＧｒｉｄＶｉｅｗに接続されているＤａｔａＳｏｕｒｃｅ（リストなど）から列を登録してコンテンツを表示する
            dataSet.Tables.Add(name);
            // Columns are added before binding here, so the grid has generated its columns by the
            // time the loop below sizes them.
            DataTable infotable = dataSet.Tables[name];
            //*****ソースは共通のためクリア(念のため毎回実施します)****
            infotable.Columns.Clear();
            infotable.Columns.Add(new DataColumn(LOG_COL, typeof(string)));
            infotable.Columns.Add(new DataColumn(ALARM_COL, typeof(string)));
            // 列を作ってから結び付ける（非表示タブのグリッドでも、すぐ下で列を参照できるように）
            gridView.DataSource = infotable;
            #endregion

            #region フリーローライティング状態
            //列サイズを調整、一行サイズを調整する
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                // Two columns share the width left after a scrollbar and 3 px.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Col幅
                column.Width = (gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 3) / 2;    // 罫線３

            }     
            // 履歴の項目数が少ない時は縦スクロールが無くなるので、表示サイズを変更する
            if (rowcount < ROW_MAX_A / 2 + 1)
            {
                // With fewer than 9 history rows (16 / 2 + 1) no vertical scrollbar appears, so
                // the alarm column takes that space too. For example, 8 rows widen it and 9 do
                // not.
                gridView.Columns[ALARM_COL].Width += SystemInformation.VerticalScrollBarWidth;
            }
            // Header高さ
            gridView.ColumnHeadersHeight = ROW_HIGHT_B;
            // Row高さ
            gridView.RowTemplate.Height = ROW_HIGHT_B;
            #endregion

            #region 画面表示用 行追加
            // This table is not padded: it has exactly one row per history entry, which is why the
            // alarm refresh bounds its loop by the grid's row count.
            infotable.Rows.Clear();
            for (int i = 0; i < rowcount; i++)
            {
                infotable.Rows.Add();
                if (i == 0)
                {
                    // Column 0 gets the same labels as the combo box, chosen by the same digit
                    // rule.
                    infotable.Rows[i][0] = Resources.Str_LatestAlarm;
                }
                else if (i == 1)
                {
                    infotable.Rows[i][0] = Resources.Str_LastAlarm;
                }
                else if (i.ToString()[0] == '1' || i % MAX_OPE_CNT == 0 || i % MAX_OPE_CNT > 3)
                {
                    infotable.Rows[i][0] = string.Format(Resources.Str_Last4thAlarm, i);
                }
                else if (i % MAX_OPE_CNT == 1)
                {
                    infotable.Rows[i][0] = string.Format(Resources.Str_Last1stAlarm, i);
                }
                else if (i % MAX_OPE_CNT == 2)
                {
                    infotable.Rows[i][0] = string.Format(Resources.Str_Last2ndAlarm, i);
                }
                else if (i % MAX_OPE_CNT == 3)
                {
                    infotable.Rows[i][0] = string.Format(Resources.Str_Last3rdAlarm, i);
                }
            }
            #endregion
        }

        /// <summary>
        /// Fills the item name and unit for each displayed alarm detail row. The table has at least
        /// ROW_MAX_A rows, or DisplayCount rows if that is more, so each index exists.
        /// </summary>
        private void SetAlarmMonitoritem()
        {
            // 端子名を登録していく
            DataTable dt = dataSet.Tables[ALT_DS];
            for (int i = 0; i < alarmMonitorData.DisplayCount; i++)
            {
                dt.Rows[i][ITEM_COL] = alarmMonitorData.GetItemName(i);
                dt.Rows[i][UNIT_COL] = alarmMonitorData.GetUnit(i);
            }
        }

        /// <summary>
        /// データグリッドビュー表示を初期化します。
        /// </summary>
        /// <param name="gridView">指定のデータグリッドビュー</param>
        /// <param name="name">指定のテーブル名</param>
        /// <param name="rowcount">行数</param>
        private void InitSystemDataGridView(DataGridView gridView, string name, int rowcount)
        {
            #region ＤａｔａＧｒｉｄＶｉｅｗに接続されているＤａｔａＳｏｕｒｃｅから列を登録してコンテンツを表示する
            //ＤａｔａＧｒｉｄＶｉｅｗに接続されているＤａｔａＳｏｕｒｃｅ（リストなど）から列を登録してコンテンツを表示する
            dataSet.Tables.Add(name);
            // Two-column item/value table for the system or maintenance grid, padded to ROW_MAX_A
            // rows.
            DataTable infotable = dataSet.Tables[name];
            gridView.DataSource = infotable;
            //*****ソースは共通のためクリア(念のため毎回実施します)****
            infotable.Columns.Clear();
            infotable.Columns.Add(new DataColumn(ITEM_COL, typeof(string)));
            infotable.Columns.Add(new DataColumn(VALUE_COL, typeof(string)));
            #endregion

            #region フリーローライティング状態
            //列サイズを調整、一行サイズを調整する
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Col幅
                column.Width = (gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4) / 2; // 2は列数 - 罫線２
            }
            // Header高さ
            gridView.ColumnHeadersHeight = ROW_HIGHT_B;
            // Row高さ
            gridView.RowTemplate.Height = ROW_HIGHT_B;
            #endregion

            #region 画面表示用 行追加
            infotable.Rows.Clear();
            // 表示定義ファイルで定義された行がROW_MAX_A行に満たない時はROW_MAX_A行にする
            int reqNumOfRow;
            
            // The system table's row count already includes the serial row when IsSerialDisplay is
            // set.
            if (rowcount < ROW_MAX_A)
            {
                reqNumOfRow = ROW_MAX_A;
            }
            else
            {
                reqNumOfRow = rowcount;
            }
            for (int i = 0; i < reqNumOfRow; i++)
            {
                infotable.Rows.Add();
            }
            #endregion
        }

        /// <summary>
        /// データグリッドビュー 端子情報を設定します。
        /// </summary>
        /// <param name="data">端子定義データ</param>
        private void SetSystemMonitorItem(SystemMonitorDataCollection data)
        {
            // 端子名を登録していく
            for (int i = 0; i < data.Count; i++)
            {
                // The collection lists system items first and maintenance items after them; the
                // index is split at SystemItemCount.
                if (i < data.SystemItemCount)
                {
                    dataSet.Tables[SYS_DS].Rows[i][ITEM_COL] = data[i].DisplayName;
                }
                else
                {
                    dataSet.Tables[MNT_DS].Rows[i - data.SystemItemCount][ITEM_COL] = data[i].DisplayName;
                }
            }
            // シリアル番号情報が有ればシリアル番号情報を表示する
            if (data.IsSerialDisplay)
            {
                // The serial label takes the row just after the last system item. The table has at
                // least 16 rows, or SystemItemCount + 1 rows if that is more, so this row always
                // exists.
                dataSet.Tables[SYS_DS].Rows[data.SystemItemCount][ITEM_COL] = data.SerialDisplay;
            }
        }

        /// <summary>
        /// Unlike the other initializers, this reuses an existing operation table, because the
        /// DataSet indexer returns null for a missing name. The row count passed in is
        /// OperationItemAllCount, so the table can hold any later selection of items.
        /// </summary>
        private void InitOperationDataGridView(DataGridView gridView, string name, int rowcount)
        {
            DataTable infotable = dataSet.Tables[name];
            if (infotable == null)
            {
                dataSet.Tables.Add(name);
                infotable = dataSet.Tables[name];
            }
            gridView.DataSource = infotable;

            infotable.Columns.Clear();
            infotable.Columns.Add(new DataColumn(ITEM_COL, typeof(string)));
            infotable.Columns.Add(new DataColumn(VALUE_COL, typeof(string)));
            #region フリーローライティング状態
            //列サイズを調整、一行サイズを調整する
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Col幅
                column.Width = (gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4) / 2; // 2は列数 - 罫線２
            }
            // Header高さ
            gridView.ColumnHeadersHeight = ROW_HIGHT_B;
            // Row高さ
            gridView.RowTemplate.Height = ROW_HIGHT_B;
            #endregion

            infotable.Rows.Clear();
            int reqNumOfRow;
            // 16 is the same minimum as ROW_MAX_A, written as a literal.
            if (rowcount < 16)
            {
                reqNumOfRow = 16;
            }
            else
            {
                reqNumOfRow = rowcount;
            }
            for (int i = 0; i < reqNumOfRow; i++)
            {
                infotable.Rows.Add();
            }
        }
        /// <summary>
        /// Reloads the chosen operation items from their definition file, names the first
        /// OperationItemCount rows, and blanks the name and value of the rest so a shorter
        /// selection leaves no stale values.
        /// </summary>
        private void SetOperationMonitorItem()
        {
            SetDisplayOperationItem();

            DataTable infotable = dataSet.Tables[OPE_DS];
            for (int i = 0; i < infotable.Rows.Count; i++)
            {
                if (i < operationMonitorData.OperationItemCount)
                {
                    // 端子名を登録していく
                    infotable.Rows[i][ITEM_COL] = operationMonitorData[i].DisplayName;
                }
                else
                {
                    infotable.Rows[i][ITEM_COL] = "";
                    infotable.Rows[i][VALUE_COL] = "";
                }
            }
        }

        /// <summary>
        /// インバータ機種選択用のコンボボックスを初期化します。
        /// </summary>
        private void InitInverterList()
        {
            try
            {
                // If the list cannot be loaded, a warning is shown and the combo stays empty.
                string[] list = API.GetConnectionInverterList();
                comboBox_INV_Target.Items.AddRange(list);
            }
            catch
            {
                Common.dispWarning(Resources.WarnMsg_TargetInverterNotFound);
            }
            int invno = -1;
            // invno stays -1 if the native call does not write it. Setting SelectedIndex fires
            // comboBox_INV_Target_SelectedIndexChanged while gMonitorInitialize is still true, so
            // that handler does not run init.
            unsafe { Loader_Func_ConnectionNo_Get(&invno); }

            this.comboBox_INV_Target.SelectedIndex = invno;
            // The station number is read once here and again on each inverter switch; every
            // function-code read uses it.
            kyoku = PrdAdaptor.ReadKyoku();
        }

        /// <summary>
        /// I/Oモニタデータ読み込み
        /// ※サブスレッドから呼び出します
        /// </summary>
        private void ReadIOMonitorData()
        {
            // Three phases: digital inputs, digital outputs, then all analog terminals in batches.
            // Each phase writes only to its own buffer, which the tick copies into the tables.
            string[] funcList;
            string[] readList;

            // Distinct function codes are collected so that a word shared by several terminals is
            // read once. Each terminal then takes its own bit. For example, terminals on bits 0
            // and 3 of one code both read CLOSE when the value is 9 (binary 1001).
            if (ioMonitorData.InputCount > 0)
            {
                // 入力列数分バッファを取る
                List<string> inputList = new List<string>();
                for (int i = 0; i < ioMonitorData.InputCount; i++)
                {
                    if (ioMonitorData[i].FunctionCode == string.Empty)
                    {
                        inputBuffer[i] = NONE_TXT;
                    }
                    else
                    {
                        // Duplicates are skipped; the match loop below finds every terminal that
                        // uses each code.
                        if (inputList.Contains(ioMonitorData[i].FunctionCode) == false)
                        {
                            inputList.Add(ioMonitorData[i].FunctionCode);
                        }
                    }
                }
                funcList = inputList.ToArray();
                try
                {
                    // If the whole read fails, every code reads NONE_TXT and the matching
                    // terminals show that text.
                    readList = PrdAdaptor.ReadMonitorFuncCode(kyoku, (short)funcList.Length, funcList);
                }
                catch
                {
                    readList = new string[funcList.Length];
                    for (int i = 0; i < readList.Length; i++)
                    {
                        readList[i] = NONE_TXT;
                    }
                }

                for (int i = 0; i < ioMonitorData.InputCount; i++)
                {
                    for (int j = 0; j < funcList.Length; j++)
                    {
                        if (funcList[j] == ioMonitorData[i].FunctionCode)
                        {
                            // A numeric string is converted to a 16-bit word. A non-numeric string
                            // that is neither sentinel makes Convert throw, and the pass ends in
                            // DoWork's catch.
                            if (readList[j] != ERR_TXT && readList[j] != NONE_TXT)
                            {
                                // ワードファンクション上のビットを取得できるように1と論理演算
                                if (((Convert.ToUInt16(readList[j]) >> ioMonitorData[i].ReferenceBitPositon) & 1) == 1)
                                {
                                    // A set bit means CLOSE and a clear bit means OPEN.
                                    inputBuffer[i] = CLOSE;
                                }
                                else
                                {
                                    inputBuffer[i] = OPEN;
                                }
                            }
                            else
                            {
                                inputBuffer[i] = readList[j];
                            }
                        }
                    }
                }
            }
            if (ioMonitorData.OutputCount > 0)
            {
                // Output items follow the inputs in the collection, so their collection index is
                // offset by InputCount.
                int offset = ioMonitorData.InputCount;
                List<string> outputList = new List<string>();
                for (int i = 0; i < ioMonitorData.OutputCount; i++)
                {
                    if (ioMonitorData[i + offset].FunctionCode == string.Empty)
                    {
                        outputBuffer[i] = NONE_TXT;
                    }
                    else
                    {
                        if (outputList.Contains(ioMonitorData[i + offset].FunctionCode) == false)
                        {
                            outputList.Add(ioMonitorData[i + offset].FunctionCode);
                        }
                    }
                }
                funcList = outputList.ToArray();
                try
                {
                    readList = PrdAdaptor.ReadMonitorFuncCode(kyoku, (short)funcList.Length, funcList);
                }
                catch
                {
                    readList = new string[funcList.Length];
                    for (int i = 0; i < readList.Length; i++)
                    {
                        readList[i] = NONE_TXT;
                    }
                }

                for (int i = 0; i < ioMonitorData.OutputCount; i++)
                {
                    for (int j = 0; j < funcList.Length; j++)
                    {
                        if (funcList[j] == ioMonitorData[i + offset].FunctionCode)
                        {
                            if (readList[j] != ERR_TXT && readList[j] != NONE_TXT)
                            {
                                // ワードファンクション上のビットを取得できるように1と論理演算
                                if (((Convert.ToUInt16(readList[j]) >> ioMonitorData[i + offset].ReferenceBitPositon) & 1) == 1)
                                {
                                    outputBuffer[i] = CLOSE;
                                }
                                else
                                {
                                    outputBuffer[i] = OPEN;
                                }
                            }
                            else
                            {
                                outputBuffer[i] = readList[j];
                            }
                        }
                    }
                }
            }
            // Analog inputs and outputs are read as one run. For example, 4 analog inputs plus 9
            // analog outputs make 13 items, read in two calls of 10 and 3.
            short readNum = MAX_OPE_CNT;
            // 表示するアナログ端子の数
            int monitorDisplayAnalogCnt = ioMonitorData.InputAnalogCount + ioMonitorData.OutputAnalogCount;
            // 通信の回数
            int loopCnt = monitorDisplayAnalogCnt / MAX_OPE_CNT;
            if (monitorDisplayAnalogCnt % MAX_OPE_CNT != 0)
            {
                loopCnt++;
            }
            for (int k = 0; k < loopCnt; k++)
            {
                // 端子の何項目を1度の通信で読みきるか
                if (k == loopCnt - 1 && monitorDisplayAnalogCnt % MAX_OPE_CNT != 0)
                {
                    readNum = (short)(monitorDisplayAnalogCnt % MAX_OPE_CNT);
                }
                else
                {
                    readNum = MAX_OPE_CNT;
                }

                List<string> analogList = new List<string>();
                // 入力アナログ端子数を加算して読み取る場合に使用するオフセット値を求める
                int lstOffset = ioMonitorData.InputCount + ioMonitorData.OutputCount;

                // 1度の通信で取得するコードを取得する
                for (int i = 0; i < readNum && i + k * MAX_OPE_CNT < monitorDisplayAnalogCnt; i++)
                {
                    if (ioMonitorData[i + k * MAX_OPE_CNT + lstOffset].FunctionCode != string.Empty)
                    {
                        analogList.Add(ioMonitorData[i + k * MAX_OPE_CNT + lstOffset].FunctionCode);
                    }
                }

                // 取得したコードリスト数
                int getCount = analogList.Count;
                funcList = analogList.ToArray();
                // Preallocated to the request size so the catch below can fill it with NONE_TXT if
                // the read throws.
                readList = new string[getCount];
                // 取得したコードで通信を行い読み取る
                try
                {
                    readList = PrdAdaptor.ReadMonitorFuncCode(kyoku, (short)getCount, funcList);
                }
                catch
                {
                    for (int i = 0; i < readList.Length; i++)
                    {
                        readList[i] = NONE_TXT;
                    }
                }

                // listOffset walks every analog item in the batch; bufferOffset advances only for
                // items whose code was requested, keeping the two aligned.
                int listOffset = 0;
                int bufferOffset = 0;
                // 表示アナログ端子数だけループ
                for (; listOffset < readNum && listOffset + k * MAX_OPE_CNT < monitorDisplayAnalogCnt; listOffset++)
                {
                    // 取得したリストに存在していないファンクションコードがあった場合
                    if (analogList.Contains(ioMonitorData[listOffset + k * MAX_OPE_CNT + lstOffset].FunctionCode) == false)
                    {
                        // 端子が無い項目とする
                        if (listOffset + k * MAX_OPE_CNT < ioMonitorData.InputAnalogCount)
                        {
                            inputAnalogBuffer[listOffset + k * MAX_OPE_CNT] = NONE_TXT;
                        }
                        else
                        {
                            outputAnalogBuffer[listOffset + k * MAX_OPE_CNT - ioMonitorData.InputAnalogCount] = NONE_TXT;
                        }
                    }
                    else
                    {
                        // 値が取得できない場合
                        if (readList[bufferOffset] == NONE_TXT || readList[bufferOffset] == ERR_TXT)
                        {
                            if (listOffset + k * MAX_OPE_CNT < ioMonitorData.InputAnalogCount)
                            {
                                inputAnalogBuffer[listOffset + k * MAX_OPE_CNT] = readList[bufferOffset];
                            }
                            else
                            {
                                outputAnalogBuffer[listOffset + k * MAX_OPE_CNT - ioMonitorData.InputAnalogCount] = readList[bufferOffset];
                            }
                        }
                        // 値が正常に取得できた場合
                        else
                        {
                            // An empty read result leaves the previous buffer value in place.
                            if (readList[bufferOffset] != string.Empty)
                            {
                                IOMonitorData data = ioMonitorData[listOffset + k * MAX_OPE_CNT + lstOffset];
                                // FormatType may have been switched to variant 0 or 1 by
                                // SetIOMonitorItem.
                                string tmp = FormatInverterData(readList[bufferOffset], data.FormatType);
                                if (listOffset + k * MAX_OPE_CNT < ioMonitorData.InputAnalogCount)
                                {
                                    inputAnalogBuffer[listOffset + k * MAX_OPE_CNT] = tmp;
                                }
                                else
                                {
                                    outputAnalogBuffer[listOffset + k * MAX_OPE_CNT - ioMonitorData.InputAnalogCount] = tmp;
                                }
                            }
                        }
                        // 取得した端子の配列のインデックスの増加
                        bufferOffset++;
                    }
                }
            }
        }

        /// <summary>
        /// システムモニタデータ読み込み
        /// ※サブスレッドから呼び出します
        /// </summary>
        private void ReadSystemMonitorData()
        {
            string[] funcList;
            string[] readList;

            // System items are read in batches of MAX_OPE_CNT. For example, 12 items give two
            // reads of 10 and 2.
            short readNum = MAX_OPE_CNT;
            int roop = systemMonitorData.SystemItemCount / readNum;
            if (systemMonitorData.SystemItemCount % readNum > 0)
            {
                roop++;
            }
            for (int k = 0; k < roop; k++)
            {
                // 加減して処理
                if ((k == roop - 1) && (systemMonitorData.SystemItemCount % MAX_OPE_CNT != 0))
                {
                    readNum = (short)(systemMonitorData.SystemItemCount % MAX_OPE_CNT);
                }
                else
                {
                    readNum = MAX_OPE_CNT;
                }

                // Items without a function keep an empty string at their position;
                // ReadFuncCodeList drops those from the request but keeps them in its result.
                funcList = new string[readNum];
                readList = new string[readNum];

                for (int i = 0; i < readNum && i + k * MAX_OPE_CNT < systemMonitorData.SystemItemCount; i++)
                {
                    funcList[i] = systemMonitorData[i + k * MAX_OPE_CNT].Function;
                }

                //最小数を用いて読み込み
                readList = ReadFuncCodeList(funcList);

                // 機種情報を取得
                TrialRunKisyu ofv = new TrialRunKisyu();
                // The model-info settings are read from file on every batch; FuncNo names the
                // function code that carries the model word.
                ofv.readFromFile();
                ushort usKyoujou = 0;
                ushort usApply = 0, usOption = 0;

                // The model word is taken from this batch if it contains that code, or read
                // directly otherwise. Its two upper nibbles then pick the option function codes
                // read next.
                bool bFunction = GetFuncCodeValue(funcList, readList, ofv.FuncNo, out usKyoujou);

                int kisyu = 0, gene = 0;
                kisyu = (usKyoujou & 0xf000) >> 12;
                gene = (usKyoujou & 0x0f00) >> 8;
                GetFuncCodeValue(funcList, readList, API.GetOptionalFuncCodeType(kisyu, gene), out usOption);

                ushort usOpValue = 0;
                string strOptType = string.Format(INI_KISYUID_KEY, kisyu, gene);
                CIniReadCustom ifile = new CIniReadCustom(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, INI_XLOADER_PATH));
                GetFuncCodeValue(funcList, readList, ifile.GetIniString(INI_OPTIONAL_SECTION, strOptType), out usOpValue);

                if (bFunction)
                {
                    // usApply is computed only when the model word was obtained; the kW/HP branch
                    // below also requires bFunction.
                    usApply = PrdAdaptor.ConvertInverterKisyuCodeToApply(usKyoujou, usOption, usOpValue);
                }

                // 読み込んだファンクションコードの値をFormatして表示
                for (int i = 0; i < readNum && i + k * MAX_OPE_CNT < systemMonitorData.SystemItemCount; i++)
                {
                    // An empty result (item without a function) shows NONE_TXT through the else
                    // branch.
                    if (readList[i] != string.Empty)
                    {
                        SystemMonitorData data = systemMonitorData[i + k * MAX_OPE_CNT];
                        string tmp = "";
                        if (data.Function == "")
                        {
                            tmp = NONE_TXT;
                        }
                        else if (readList[i] == ERR_TXT)
                        {
                            tmp = ERR_TXT;
                        }
                        //　型番のモデルコードはファンクションコードの方だと出来ないため　ビット演算
                        else if (data.Function.Equals(WrapInvTypeDisplay.GetModelFuncCode()))
                        {
                            // The model code is rendered as a full type name from several codes
                            // instead of being formatted on its own.
                            ushort usModel = 0;
                            tmp = GetInvTypeDisplay(funcList, readList, ref usModel);
                        }
                        else if (bFunction && WrapFuncCode.IsKwHpTriggerCode(usApply, data.Function))
                        {
                            // kW/HP書き換え
                            tmp = this.GetKwHpSwitchCodeValue(usApply, data.Function, ushort.Parse(readList[i]));
                        } 
                        else if (3 <= i && i <= 4)
                        {
                            // This tests i, the position within the batch, not the item index, so
                            // it applies to items 3, 4, 13, 14 and so on. FormatEx1 formats those
                            // with the display list chosen by the item's FormatType.
                            try
                            {
                                // A non-numeric value or FormatType, or a list index out of range,
                                // becomes ERR_TXT.
                                tmp = DataFormater.FormatEx1(ushort.Parse(readList[i]), i, systemMonitorData.DispList[Int32.Parse(data.FormatType)]);
                            }
                            catch
                            {
                                tmp = ERR_TXT;
                            }
                        }
                        else
                        {
                            // Any other item goes through the generic formatter, which returns
                            // non-numeric text unchanged.
                            tmp = FormatInverterData(readList[i], data.FormatType);
                        }

                        systemBuffer[i + k * MAX_OPE_CNT] = tmp;
                    }
                    else
                    {
                        systemBuffer[i + k * MAX_OPE_CNT] = NONE_TXT;
                    }
                }
            }

            //シリアル番号
            if (systemMonitorData.IsSerialDisplay)
            {
                // The serial code is read on every pass and kept in the extra last slot of
                // systemBuffer.
                systemBuffer[systemBuffer.Length - 1] = PrdAdaptor.GetSerialCode(kyoku);
            }

            // Maintenance items follow the system items in the collection, hence the
            // SystemItemCount offset below.
            readNum = MAX_OPE_CNT;
            roop = systemMonitorData.MaintenanceItemCount / readNum;
            if (systemMonitorData.MaintenanceItemCount % readNum > 0)
            {
                roop++;
            }
            for (int k = 0; k < roop; k++)
            {
                // 加減して処理
                if ((k == roop - 1) && (systemMonitorData.MaintenanceItemCount % MAX_OPE_CNT != 0))
                {
                    readNum = (short)(systemMonitorData.MaintenanceItemCount % MAX_OPE_CNT);
                }
                else
                {
                    readNum = MAX_OPE_CNT;
                }

                funcList = new string[readNum];
                readList = new string[readNum];

                for (int i = 0; i < readNum && i + k * MAX_OPE_CNT < systemMonitorData.MaintenanceItemCount; i++)
                {
                    funcList[i] = systemMonitorData[i + k * MAX_OPE_CNT + systemMonitorData.SystemItemCount].Function;
                }

                readList = ReadFuncCodeList(funcList);

                for (int i = 0; i < readNum && i + k * MAX_OPE_CNT < systemMonitorData.MaintenanceItemCount; i++)
                {
                    // An empty or NONE_TXT result shows NONE_TXT and ERR_TXT is passed through;
                    // only other values are formatted.
                    if (readList[i] == string.Empty || readList[i] == NONE_TXT)
                    {
                        maintenanceBuffer[i + k * MAX_OPE_CNT] = NONE_TXT;
                    }
                    else if (readList[i] == ERR_TXT)
                    {
                        maintenanceBuffer[i + k * MAX_OPE_CNT] = ERR_TXT;
                    }
                    else
                    {
                        SystemMonitorData data = systemMonitorData[i + k * MAX_OPE_CNT + systemMonitorData.SystemItemCount];
                        string tmp = FormatInverterData(readList[i], data.FormatType);
                        maintenanceBuffer[i + k * MAX_OPE_CNT] = tmp;
                    }
                }
            }
        }

        /// <summary>
        /// ファンクションコードの値を取得します。読み込み済みのリストに無ければインバータから読み込みます。
        /// </summary>
        /// <param name="str">ファンクションコードリスト</param>
        /// <param name="rst">読み込み値リスト</param>
        /// <param name="strFuncCode">対象ファンクションコード</param>
        /// <param name="usValue">取得値</param>
        /// <returns>取得成功ならtrue</returns>
        private bool GetFuncCodeValue(string[] str,string[] rst, string strFuncCode, out ushort usValue)
        {
            // Looks the code up in the parallel code and value arrays and parses its value. If the
            // code is absent, the value is read from the inverter directly.
            bool bComp = false;
            usValue = 0;

            bool bFlg = false;
            int i = -1;
            // The loop stops at the first match; without a match, i ends at the shorter array's
            // length.
            for (i = 0; (i < str.Length)&&(i < rst.Length); i++)
            {
                if (strFuncCode.Equals(str[i])== true)
                {
                    bFlg = true;
                    break;
                }
            }

            // If the parse fails, the result is false with usValue left at 0.
            if (bFlg && (i < str.Length) && (i < rst.Length))
            {
                try
                {
                    usValue = UInt16.Parse(rst[i]); // code
                    bComp = true;
                }
                catch
                { 
                }
            }
            else
            {
                try
                {
                    // A communication error leaves the result false and usValue 0.
                    usValue = PrdAdaptor.ReadFuncCode(kyoku, strFuncCode);
                    bComp = true;
                }
                catch
                {
                }
            }

            return bComp;
        }

        /// <summary>
        /// Returns the unit-switched display text from WrapFuncCode, or ERR_TXT when it reports no
        /// text for this code and value.
        /// </summary>
        private string GetKwHpSwitchCodeValue(ushort usKisyu, string strFuncCode, ushort usValue)
        {
            string result = ERR_TXT;
            string str = string.Empty;
            if (WrapFuncCode.GetKwHpDisplayUnit(usKisyu, strFuncCode, usValue, ref str))
            {
                result = str;
            }

            return result;
        }

        /// <summary>
        /// 機種表示文字列を作成します。
        /// </summary>
        /// <param name="str">ファンクションコードリスト</param>
        /// <param name="rst">読み込み値リスト</param>
        /// <param name="usModel">機種コード</param>
        /// <returns>機種表示文字列</returns>
        private string GetInvTypeDisplay(string[] str, string[] rst, ref ushort usModel)
        {
            // Builds the model type name from the model word, capacity, initial-setting value and
            // two option values; each comes from the arrays when present, or else is read
            // directly.
            usModel = 0;

            // 機種表示用の変数
            ushort usCapacity = 0;
            ushort usInit = 0, usOption = 0, usOpValue = 0;

            // 形式取得
            GetFuncCodeValue(str, rst, WrapInvTypeDisplay.GetModelFuncCode(), out usModel);
            GetFuncCodeValue(str, rst, WrapInvTypeDisplay.GetCapacityFuncCode(), out usCapacity);
            GetFuncCodeValue(str, rst, WrapInvTypeDisplay.GetInitSetValFuncCode(), out usInit);

            // 機種名取得用ファンクションコード等の
            int kisyu = 0, gene = 0;
            // For example, model 0x3A12 gives kisyu 3 and gene 10, which pick the option codes
            // read below.
            kisyu = (usModel & 0xf000) >> 12;
            gene = (usModel & 0x0f00) >> 8;
            
            GetFuncCodeValue(str, rst, API.GetOptionalFuncCodeType(kisyu, gene), out usOpValue);
            CIniReadCustom ifile = new CIniReadCustom(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, INI_XLOADER_PATH));

            string strOptType = string.Format(INI_KISYUID_KEY, kisyu, gene);
            GetFuncCodeValue(str, rst, ifile.GetIniString(INI_OPTIONAL_SECTION, strOptType), out usOption);
            
            // Values that could not be obtained are passed as 0.
            return PrdAdaptor.CreateInverterTypeName(usModel, usCapacity, usInit, usOpValue, usOption);
        }

        /// <summary>
        /// アラーム履歴データ読み込み
        /// ※サブスレッドから呼び出します
        /// </summary>
        private void ReadAlarmMonitorData()
        {
            // Three parts: the current alarm text, the details of the history entry selected in
            // the combo box, and the full history list.
            string outString;

            //
            // 現在コード 
            //
            AlarmMonitorData data = alarmMonitorData.HistoryCode[0];
            // History entry 0 is read as the current alarm; a NONE_TXT result is shown as the
            // no-alarm text.
            outString = ReadInverterData(data.FunctionCode, data.FormatType);
            // 故障情報
            if (outString == NONE_TXT)
            {
                alarmNewBuffer = NON_ALARM;
            }
            else
            {
                alarmNewBuffer = outString;
            }

            //
            // 履歴コード
            //
            
            int selectNum = selectedAlarmConboIndex;
            string[] funcList;
            string[] readList;

            // The combo index is copied into selectNum once, and an index beyond the history gives
            // NONE_TXT.
            if (selectNum < alarmMonitorData.HistoryCode.Count)
            {
                // 履歴コードを取得
                AlarmMonitorData alarmData = alarmMonitorData.HistoryCode[selectNum];
                outString = ReadInverterData(alarmData.FunctionCode, alarmData.FormatType);
            }
            else
            {
                outString = NONE_TXT;
            }

            short readNum;
            int loopCnt;

            // When the selected entry has no value, every detail row shows the collection's first
            // format text.
            if (outString == NONE_TXT)
            {
                for (int i = 0; i < alarmMonitorData.DisplayCount; i++)
                {
                    alarmBuffer[i] = alarmMonitorData.Format[0];
                }
            }
            else
            {
                // The detail rows are read in batches of MAX_OPE_CNT, using the same aligned list
                // and buffer offsets as the analog I/O read.
                readNum = MAX_OPE_CNT;

                // 表示する端子数に応じた回数
                loopCnt = alarmMonitorData.DisplayCount / MAX_OPE_CNT;
                if (alarmMonitorData.DisplayCount % MAX_OPE_CNT != 0)
                {
                    loopCnt++;
                }
                for (int k = 0; k < loopCnt; k++)
                {
                    // 1度の通信で取得する端子を調整
                    if (k == loopCnt - 1 && alarmMonitorData.DisplayCount % MAX_OPE_CNT != 0)
                    {
                        readNum = (short)(alarmMonitorData.DisplayCount % MAX_OPE_CNT);
                    }
                    else
                    {
                        readNum = MAX_OPE_CNT;
                    }

                    List<string> strList = new List<string>();
                    for (int i = 0; i < readNum && i + k * MAX_OPE_CNT < alarmMonitorData.DisplayCount; i++)
                    {
                        // The detail item is addressed by history entry and detail row.
                        if (alarmMonitorData[selectNum, i + k * MAX_OPE_CNT].FunctionCode != string.Empty)
                        {
                            strList.Add(alarmMonitorData[selectNum, i + k * MAX_OPE_CNT].FunctionCode);
                        }
                    }
                    int listCount = strList.Count;
                    funcList = strList.ToArray();
                    readList = new string[listCount];

                    try
                    {
                        readList = PrdAdaptor.ReadMonitorFuncCode(kyoku, (short)listCount, funcList);
                    }
                    catch
                    {
                        for (int i = 0; i < readList.Length; i++)
                        {
                            readList[i] = NONE_TXT;
                        }
                    }


                    int listOffset = 0;
                    int bufferOffset = 0;
                    for (; listOffset < readNum && listOffset + k * MAX_OPE_CNT < alarmMonitorData.DisplayCount; listOffset++)
                    {
                        // 存在していないファンクションコードがあった場合
                        if (strList.Contains(alarmMonitorData[selectNum, listOffset + k * MAX_OPE_CNT].FunctionCode) == false)
                        {
                            alarmBuffer[listOffset + k * MAX_OPE_CNT] = NONE_TXT;
                        }
                        else
                        {
                            // 値がエラー
                            if (readList[bufferOffset] == NONE_TXT || readList[bufferOffset] == ERR_TXT)
                            {
                                alarmBuffer[listOffset + k * MAX_OPE_CNT] = readList[bufferOffset];
                            }
                            // 正常に表示できた場合
                            else if (readList[bufferOffset] != string.Empty)
                            {
                                AlarmMonitorData data2 = alarmMonitorData[selectNum, listOffset + k * MAX_OPE_CNT];
                                // Format "41": row 0 is formatted normally, and other rows show
                                // the high byte in decimal. For example, 0x0A05 (2565) shows 10.
                                if (data2.FormatType == "41")
                                {
                                    if (listOffset + k * MAX_OPE_CNT == 0)
                                    {
                                        outString = FormatInverterData(readList[bufferOffset], data2.FormatType);
                                    }
                                    else
                                    {
                                        outString = ((ushort.Parse(readList[bufferOffset]) & 0xFF00) >> 8).ToString();
                                    }

                                }
                                else if (data2.FormatType == "22")
                                {
                                    // Format "22" also takes maxFrequency as the second value.
                                    outString = FormatInverterData(readList[bufferOffset], maxFrequency, data2.FormatType);
                                }
                                else
                                {
                                    outString = FormatInverterData(readList[bufferOffset], data2.FormatType);
                                }
                                alarmBuffer[listOffset + k * MAX_OPE_CNT] = outString;
                            }

                            bufferOffset++;
                        }
                    }
                }
            }

            //
            // エラー履歴 
            //
            readNum = MAX_OPE_CNT;
            // History codes are batched like the rest, and each pass creates a fresh array so the
            // timer never sees a mix of two passes.
            loopCnt = alarmMonitorData.HistoryCode.Count / MAX_OPE_CNT;
            if (alarmMonitorData.HistoryCode.Count % MAX_OPE_CNT != 0)
            {
                loopCnt++;
            }
            gLogAlarmCode = new string[alarmMonitorData.HistoryCode.Count];
            for (int k = 0; k < loopCnt; k++)
            {
                if (k == (loopCnt - 1) && alarmMonitorData.HistoryCode.Count % MAX_OPE_CNT != 0)
                {
                    readNum = (short)(alarmMonitorData.HistoryCode.Count % MAX_OPE_CNT);
                }
                else
                {
                    readNum = MAX_OPE_CNT;
                }

                funcList = new string[readNum];
                readList = new string[readNum];
                for (int i = 0; i < readNum && i + k * MAX_OPE_CNT < alarmMonitorData.HistoryCode.Count; i++)
                {
                    funcList[i] = alarmMonitorData.HistoryCode[i + k * MAX_OPE_CNT].FunctionCode;
                }

                // This read has no catch of its own; a failure ends the pass in DoWork's catch,
                // and entries not yet filled stay null.
                readList = PrdAdaptor.ReadMonitorFuncCode(kyoku, (short)funcList.Length, funcList);

                // Each history value is formatted with the format type of its own entry.
                for (int i = 0; i < readNum; i++)
                {
                    gLogAlarmCode[i + k * MAX_OPE_CNT] = FormatInverterData(readList[i], alarmMonitorData.HistoryCode[i + k * MAX_OPE_CNT].FormatType);
                }
            }

        }

        /// <summary>
        /// アラーム履歴画面表示更新
        /// </summary>
        private void RefleshAlartDataFridView()
        {
            // Copies only DisplayCount rows; padding rows stay blank.
            for (int i = 0; i < alarmMonitorData.DisplayCount; i++)
            {
                dataSet.Tables[ALT_DS].Rows[i][VALUE_COL] = alarmBuffer[i];
            }
            textBox_AlarmStatus.Text = alarmNewBuffer;

            if (gLogAlarmCode != null)
            {
                for (int i = 0; i < gLogAlarmCode.Length && i < dataGridView_AlarmLog.Rows.Count; i++)
                {
                    if (gLogAlarmCode[i] != null)
                    {
                        // Written to the grid cell directly because the log table's column 1 holds
                        // the history text; column 0 keeps its label.
                        dataGridView_AlarmLog[1, i].Value = gLogAlarmCode[i];
                    }
                }
            }
        }


        /// <summary>
        /// システム情報画面表示更新
        /// </summary>
        private void RefleshSystemDataGridView()
        {
            // Copies system values, then the serial value into its extra row, then the maintenance
            // values.
            for (int i = 0; i < systemMonitorData.SystemItemCount; i++)
            {
                dataSet.Tables[SYS_DS].Rows[i][VALUE_COL] = systemBuffer[i];
            }
            if (systemMonitorData.IsSerialDisplay)
            {
                // The serial row follows the last system item, matching where SetSystemMonitorItem
                // put its label.
                int serialRowIndex = systemBuffer.Length - 1;
                dataSet.Tables[SYS_DS].Rows[serialRowIndex][VALUE_COL] = systemBuffer[serialRowIndex];
            }
            for (int i = 0; i < systemMonitorData.MaintenanceItemCount; i++)
            {
                dataSet.Tables[MNT_DS].Rows[i][VALUE_COL] = maintenanceBuffer[i];
            }
        }

        // IOモニター：表示内容更新
        private void RefleshIODataGridView()
        {
            /**************************/
            /* 出力用 (正論理と比較)*/
            for (int i = 0; i < ioMonitorData.OutputCount; i++)
            {
                // Each state cell is coloured by comparing its normal state with the current state
                // in GetBackgroundColor.
                dataSet.Tables[OUTPUT_DS].Rows[i][STATE_COL] = outputBuffer[i];
                // 色変更
                if (dataSet.Tables[OUTPUT_DS].Rows[i][NORMAL_COL] != DBNull.Value) //エラーが起こることがあったので判定を追加
                {
                    // Rows whose normal cell was never set are skipped; the cast to string would
                    // fail on DBNull.
                    outputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor = GetBackgroundColor
                                                                                        ((string)dataSet.Tables[OUTPUT_DS].Rows[i][NORMAL_COL],
                                                                                        outputBuffer[i]);
                    // Selection colours copy the cell colours so the state colour stays visible on
                    // a selected row.
                    outputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionBackColor = outputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor;
                    outputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionForeColor = outputDataGridView.Rows[i].Cells[STATE_COL].Style.ForeColor;
                }
            }

            /************************/
            /* 入力用 (逆論理と比較)*/
            for (int i = 0; i < ioMonitorData.InputCount; i++)
            {
                // Inputs follow the same pattern as outputs.
                dataSet.Tables[INPUT_DS].Rows[i][STATE_COL] = inputBuffer[i];
                // 色変更
                if (dataSet.Tables[INPUT_DS].Rows[i][NORMAL_COL] != DBNull.Value) //エラーが起こることがあったので判定を追加
                {
                    inputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor = GetBackgroundColor
                                                                                        ((string)dataSet.Tables[INPUT_DS].Rows[i][NORMAL_COL],
                                                                                        inputBuffer[i]);
                    inputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionBackColor = inputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor;
                    inputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionForeColor = inputDataGridView.Rows[i].Cells[STATE_COL].Style.ForeColor;
                }
            }

            /**********************/
            /* 入力アナログ用 */
            for (int i = 0; i < ioMonitorData.InputAnalogCount; i++)
            {
                // Analog values are copied without colouring.
                dataSet.Tables[INPUT_ANALOG_DS].Rows[i][VALUE_COL] = inputAnalogBuffer[i];
            }
            /*******************/
            /* 出力アナログ用 */
            for (int i = 0; i < ioMonitorData.OutputAnalogCount; i++)
            {
                dataSet.Tables[OUTPUT_ANALOG_DS].Rows[i][VALUE_COL] = outputAnalogBuffer[i];
            }
        }

        /// <summary>
        /// 運転モニタデータ読み込み
        /// ※サブスレッドから呼び出します
        /// </summary>
        private void ReadOperationMonitorData()
        {
            string[] funcList;
            string[] readList;

            // Operation items are read in batches of MAX_OPE_CNT, with the same aligned offsets as
            // the analog read.
            short readNum = MAX_OPE_CNT;
            int roop = operationMonitorData.OperationItemCount / readNum;
            if (operationMonitorData.OperationItemCount % readNum > 0)
            {
                roop++;
            }
            for (int k = 0; k < roop; k++)
            {
                // 加減して処理
                if ((k == roop - 1) && (operationMonitorData.OperationItemCount % MAX_OPE_CNT != 0))
                {
                    readNum = (short)(operationMonitorData.OperationItemCount % MAX_OPE_CNT);
                }
                else
                {
                    readNum = MAX_OPE_CNT;
                }

                List<string> funcListList = new List<string>();
                for (int i = 0; i < readNum && i + k * MAX_OPE_CNT < operationMonitorData.OperationItemCount; i++)
                {
                    if (operationMonitorData[i + k * MAX_OPE_CNT].Function != string.Empty)
                    {
                        funcListList.Add(operationMonitorData[i + k * MAX_OPE_CNT].Function);
                    }
                }
                int listCount = funcListList.Count;
                funcList = funcListList.ToArray();
                readList = new string[listCount];
                try
                {
                    readList = PrdAdaptor.ReadMonitorFuncCode(kyoku, (short)listCount, funcList);
                }
                catch
                {
                    for (int i = 0; i < readList.Length; i++)
                    {
                        readList[i] = NONE_TXT;
                    }
                }
                int listOffset = 0;
                int bufferOffset = 0;
                for (; listOffset < readNum && listOffset + k * MAX_OPE_CNT < operationMonitorData.OperationItemCount;listOffset++)
                {
                    // 存在していないファンクションコードがあった場合
                    if (funcListList.Contains(operationMonitorData[listOffset + k * MAX_OPE_CNT].Function) == false)
                    {
                        operationBuffer[listOffset + k * MAX_OPE_CNT] = NONE_TXT;
                    }
                    else
                    {
                        //初期化した状態で起動するとエラーになるため、以下の判定を挿入して回避している
                        if (readList[bufferOffset] == NONE_TXT || readList[bufferOffset] == ERR_TXT)
                        {
                            operationBuffer[listOffset + k * MAX_OPE_CNT] = readList[bufferOffset];
                        }
                        else if (readList[bufferOffset] != string.Empty)
                        {
                            OperationMonitorData data = operationMonitorData[listOffset + k * MAX_OPE_CNT];
                            string tmp = "";
                            // Format "22" also takes maxFrequency; other format types use the
                            // single-value formatter.
                            if (data.FormatType == "22")
                            {
                                tmp = FormatInverterData(readList[bufferOffset], maxFrequency, data.FormatType);
                            }
                            else
                            {
                                tmp = FormatInverterData(readList[bufferOffset], data.FormatType);
                            }
                            operationBuffer[listOffset + k * MAX_OPE_CNT] = tmp;
                        }

                        // Advances only for items whose function was requested, keeping
                        // bufferOffset aligned with readList.
                        bufferOffset++;
                    }
                }
            }
        }

        /// <summary>
        /// 運転状態画面表示更新
        /// </summary>
        private void RefleshOperationDataGridView()
        {
            // Copies only the selected items; rows past OperationItemCount were blanked by
            // SetOperationMonitorItem.
            for (int i = 0; i < operationMonitorData.OperationItemCount; i++)
            {
                dataSet.Tables[OPE_DS].Rows[i][VALUE_COL] = operationBuffer[i];
            }
        }

        // 以下 処理共通ルーチン

        /// <summary>
        /// 指定のファンクションコードでインバータにデータを書き込みます
        /// </summary>
        /// <param name="functionCode">ファンクションコード（例："F007"）</param>
        /// <param name="value">書き込む値</param>
        /// <returns>成功ならTrue 失敗ならFalse</returns>
        private bool WriteInverterData(string functionCode, ushort value)
        {
            try
            {
                // Uses the station number of the current target.
                PrdAdaptor.WriteFuncCode(kyoku, functionCode, value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        //ハードウェアオプションに対応する数値を取得した際はREADNUMBER_NOFUNC
        //それ以外の読み込みエラーはREADNUMBER_ERROR
        private int ReadInverterNumber(string code)
        {
            // Native failures (SEHException) return READNUMBER_NOFUNC and all other exceptions
            // return READNUMBER_ERROR. SetIOMonitorItem shows the first as the code itself and the
            // second as ERR_TXT.
            try
            {
                return PrdAdaptor.ReadMonitorFuncCode(kyoku, code);
            }
            catch (SEHException)
            {
                return READNUMBER_NOFUNC;
            }
            catch (Exception)
            {
                return READNUMBER_ERROR;
            }
        }

        /// <summary>
        /// 指定のファンクションコードでインバータからデータを読み込んで、フォーマットして返します。
        /// </summary>
        /// <param name="code1">ファンクションコード</param>
        /// <param name="code2">2つ目のファンクションコード（なければstring.Empty）</param>
        /// <param name="type">フォーマットスタイル</param>
        /// <param name="list">表示用リスト（なければnull）</param>
        /// <returns>指定のフォーマットスタイルでフォーマットされた値 エラーならERR_TXT</returns>
        private string ReadInverterData(string code1, string code2, string type, List<string> list)
        {
            // Reads one or two codes, formats them together, and then checks each raw word with
            // IsCommStrError.
            string result;

            ushort readValue1 = 0;
            ushort readValue2 = 0;

            // With no code at all the result is NONE_TXT, not ERR_TXT.
            if (code1 == string.Empty && code2 == string.Empty)
            {
                return NONE_TXT;
            }

            try
            {
                if (code2 != string.Empty)
                {
                    result = DataFormater.Format(PrdAdaptor.ReadFuncCode(kyoku, code1, ref readValue1),
                                                  PrdAdaptor.ReadFuncCode(kyoku, code2, ref readValue2),
                                                  list, type, m_AlarmCode);
                }
                else
                {
                    result = DataFormater.Format(PrdAdaptor.ReadFuncCode(kyoku, code1, ref readValue1),
                                                  (ushort)0, list, type, m_AlarmCode);
                }

                // 通信エラーコードが返っていればエラー表示とする
                if (this.IsCommStrError(readValue1))
                {
                    result = ERR_TXT;
                }
                else if (this.IsCommStrError(readValue2))
                {
                    result = ERR_TXT;
                }

            }
            catch
            {
                result = ERR_TXT;
            }

            return result;
        }

        /// <summary>
        /// Single-code form with a display list.
        /// </summary>
        private string ReadInverterData(string code, string type, List<string> list)
        {
            return ReadInverterData(code, string.Empty, type, list);
        }

        private string ReadInverterData(string code1, string code2, string type)
        {
            return ReadInverterData(code1, code2, type, null);
        }

        /// <summary>
        /// Plain single-code form, used for maxFrequency and the alarm reads.
        /// </summary>
        private string ReadInverterData(string code, string type)
        {
            return ReadInverterData(code, string.Empty, type);
        }

        /// <summary>
        /// サブスレッド通信モニタ動作開始
        /// </summary>
        private void TimerStart()
        {
            // Only sets the flag; refleshTimer keeps ticking. The worker reads when the flag is
            // true, and the tick copies buffers when it is true.
            isTimerRun = true;
        }

        /// <summary>
        /// サブスレッド通信モニタ動作停止
        /// </summary>
        private void TimerStop()
        {
            // The worker acknowledges this through m_ThreadStoped at the top of its next pass.
            isTimerRun = false;
        }

        /// <summary>
        /// 機種切換え時の動作保持タイマ
        /// </summary>
        /// <param name="flg"></param>
        /// <param name="bInverterEnable"></param>
        private void AlartDisconnect(bool flg, bool bInverterEnable, bool bConnect)
        {
            // Pauses monitoring, warns if flg is set (an unsupported model before a connection
            // error), and disables the alarm controls.
            TimerStop();
            
            // エラーメッセージで起動できない旨を表示
            if (flg && !bInverterEnable)
            {
                Common.dispWarning(Resources.WarnMsg_DriveDifferentModel);
            }
            else if (flg && !bConnect)
                Common.dispWarning(Resources.WarnMsg_InverterConnectErr);

            alarmComboBox.Enabled = false;
            button_ResetAlarm.Enabled = false;
            button_InitAlarmHistory.Enabled = false;
        }

        /// <summary>
        /// インバータ接続チェック
        /// </summary>
        /// <returns>true（接続中），false（未接続）</returns>
        private unsafe bool IsConnect()
        {
            // Reads the link state for invSelectedIndex. The 10-byte text buffer is also filled
            // and decoded with code page 932, but the result depends only on the state value.
            API.Loader_Com_StateReady();
            int state = -1;
            byte[] temp = new byte[MAX_OPE_CNT];
            fixed (byte* ptemp = temp)
            {
                API.Loader_Com_StateGet(invSelectedIndex, &state, (char*)ptemp);
            }

            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(932);
            string temp2 = enc.GetString(temp);

            // Only KEY_CONNECTED counts; an unknown or not-connected state returns false.
            if (state == KEY_CONNECTED)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// インバータとの接続を下記の回数行います
        /// </summary>
        /// <returns></returns>
        private bool TryConnect()
        {
            // retryCount checks with timeOut ms sleeps between them; a retryCount of 0 returns
            // false at once.
            for (int i = 0; i < retryCount; i++)
            {
                if (IsConnect())
                {
                    return true;
                }

                // サブ通信スレッドが停止していないかを確認する
                if (this.backgroundWorker.CancellationPending)
                {
                    return false;
                }

                System.Threading.Thread.Sleep(timeOut);
            }

            return false;
        }


        /// <summary>
        /// インバータから読み込んだデータを表示しやすいように整形します。
        /// </summary>
        /// <param name="data1">値1</param>
        /// <param name="data2">値2</param>
        /// <param name="type">表示タイプ</param>
        /// <param name="list">表示時に選択肢から選ぶタイプのパラメータの場合の選択肢を含む表示項目リスト</param>
        /// <returns>整形されたデータ</returns>
        private string FormatInverterData(string data1, string data2, string type, List<string> list)
        {
            // double.TryParse only screens out non-numeric text, which is returned unchanged.
            // Numeric text that ushort cannot hold, such as "-1" or "70000", throws in
            // ushort.Parse and becomes ERR_TXT.
            string result;

            try
            {
                double doublevalue;
                if (double.TryParse(data1, out doublevalue))
                {
                    if (data2 != string.Empty)
                    {
                        result = DataFormater.Format(ushort.Parse(data1), ushort.Parse(data2), list, type, m_AlarmCode);
                    }
                    else
                    {
                        result = DataFormater.Format(ushort.Parse(data1), (ushort)0, list, type, m_AlarmCode);
                    }
                }
                else
                {
                    result = data1;
                }
            }
            catch
            {
                result = ERR_TXT;
            }
            return result;
        }

        /// <summary>
        /// Single-value form with a display list.
        /// </summary>
        private string FormatInverterData(string data, string type, List<string> list)
        {
            return FormatInverterData(data, string.Empty, type, list);
        }

        private string FormatInverterData(string data1, string data2, string type)
        {
            return FormatInverterData(data1, data2, type, null);
        }

        /// <summary>
        /// Plain single-value form, used by all the read paths.
        /// </summary>
        private string FormatInverterData(string data, string type)
        {
            return FormatInverterData(data, string.Empty, type);
        }

        /// <summary>
        /// 入出力端子画面の端子状態背景色を背景色決定条件に対し返します。
        /// </summary>
        /// <param name="normal">OPEN、CLOSE</param>
        /// <param name="state">OPEN、CLOSE</param>
        /// <returns>白（背景色）CloseColor、OpenColor</returns>
        private Color GetBackgroundColor(string normal, string state)
        {
            // The four colours come from ioMonitorData, chosen by normal state and then current
            // state. Any other state, such as ERR_TXT or NONE_TXT, gives white, and any normal
            // state other than OPEN is treated as CLOSE.
            if (normal == OPEN)
            {
                if (state == OPEN)
                {
                    return ioMonitorData.Color00;
                }
                
                if (state == CLOSE)
                {
                    return ioMonitorData.Color01;
                }
            } 
            else
            {
                if (state == OPEN)
                {
                    return ioMonitorData.Color10;
                }
                
                if (state == CLOSE)
                {
                    return ioMonitorData.Color11;
                }
            }
            return System.Drawing.Color.White;
        }

        /// <summary>
        /// I/Oモニタのテーブル表示をクリアします。
        /// </summary>
        private void ClearTable()
        {
            // Blanks every row of the four I/O tables, padding included, before SetIOMonitorItem
            // writes the new names.
            DataTable input = dataSet.Tables[INPUT_DS];
            for (int i = 0; i < input.Rows.Count; i++)
            {
                input.Rows[i][TERM_NAME_COL] = string.Empty;
                input.Rows[i][TERM_FNC_COL] = string.Empty;
                input.Rows[i][NORMAL_COL] = string.Empty;
                input.Rows[i][STATE_COL] = string.Empty;
            }

            DataTable output = dataSet.Tables[OUTPUT_DS];
            for (int i = 0; i < output.Rows.Count; i++)
            {
                output.Rows[i][TERM_NAME_COL] = string.Empty;
                output.Rows[i][TERM_FNC_COL] = string.Empty;
                output.Rows[i][NORMAL_COL] = string.Empty;
                output.Rows[i][STATE_COL] = string.Empty;
            }

            DataTable inputAnalog = dataSet.Tables[INPUT_ANALOG_DS];
            for (int i = 0; i < inputAnalog.Rows.Count; i++)
            {
                inputAnalog.Rows[i][TERM_NAME_COL] = string.Empty;
                inputAnalog.Rows[i][TERM_FNC_COL] = string.Empty;
                inputAnalog.Rows[i][UNIT_COL] = string.Empty;
                inputAnalog.Rows[i][VALUE_COL] = string.Empty;
            }

            DataTable outputAnalog = dataSet.Tables[OUTPUT_ANALOG_DS];
            for (int i = 0; i < outputAnalog.Rows.Count; i++)
            {
                outputAnalog.Rows[i][TERM_NAME_COL] = string.Empty;
                outputAnalog.Rows[i][TERM_FNC_COL] = string.Empty;
                outputAnalog.Rows[i][UNIT_COL] = string.Empty;
                outputAnalog.Rows[i][VALUE_COL] = string.Empty;
            }

            // Each state cell takes its row's normal-cell colour, which removes the open/close
            // colouring until the next refresh.
            for (int i = 0; i < this.inputDataGridView.RowCount; i++)
            {
                inputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor = inputDataGridView.Rows[i].Cells[NORMAL_COL].Style.BackColor;
                inputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionBackColor = inputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor;
                inputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionForeColor = inputDataGridView.Rows[i].Cells[STATE_COL].Style.ForeColor;
            }

            for (int i = 0; i < this.outputDataGridView.RowCount; i++)
            {
                outputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor = outputDataGridView.Rows[i].Cells[NORMAL_COL].Style.BackColor;
                outputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionBackColor = outputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor;
                outputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionForeColor = outputDataGridView.Rows[i].Cells[STATE_COL].Style.ForeColor;
            }

        }

        /// <summary>
        /// 表示項目定義ファイルの読み込み
        /// </summary>
        private void SetDisplayItem()
        {
            // Reads the four counts from the display file; a missing key gives 0, and non-numeric
            // text makes int.Parse throw.
            displayIOFilePath = GetDisplayItemFile(DEFAULT_IO_FILE, KEY_IO_FILE);
            Class.CINIread.cIni cIni = new Class.CINIread.cIni(displayIOFilePath);

            // 表示数を読み込む
            if (cIni.GetIniString(KEY_IO_FILE, "DisplayXCount") == "")
            {
                ioMonitorData.InputCount = 0;
            }
            else
            {
                ioMonitorData.InputCount = int.Parse(cIni.GetIniString(KEY_IO_FILE, "DisplayXCount"));
            }

            if (cIni.GetIniString(KEY_IO_FILE, "DisplayYCount") == "")
            {
                ioMonitorData.OutputCount = 0;
            }
            else
            {
                ioMonitorData.OutputCount = int.Parse(cIni.GetIniString(KEY_IO_FILE, "DisplayYCount"));
            }

            if (cIni.GetIniString(KEY_IO_FILE, "DisplayAXCount") == "")
            {
                ioMonitorData.InputAnalogCount = 0;
            }
            else
            {
                ioMonitorData.InputAnalogCount = int.Parse(cIni.GetIniString(KEY_IO_FILE, "DisplayAXCount"));
            }

            if (cIni.GetIniString(KEY_IO_FILE, "DisplayAYCount") == "")
            {
                ioMonitorData.OutputAnalogCount = 0;
            }
            else
            {
                ioMonitorData.OutputAnalogCount = int.Parse(cIni.GetIniString(KEY_IO_FILE, "DisplayAYCount"));
            }

            // The collection's item list is rebuilt for the new counts before the selected entries
            // are handed to it.
            ioMonitorData.RefreshDataList();


            // 表示する端子のPINを取得する
            for (int i = 0, cnt = ioMonitorData.InputCount; i < cnt; i++)
            {
                // Each DispX entry starts with an id before a colon. A found item is passed to the
                // collection through its indexer; an unknown id lowers InputCount by one, which
                // shifts the index ranges SetIOMonitorItem uses.
                int id = getID(cIni.GetIniString(KEY_IO_FILE, string.Format("DispX{0}", i)));
                if (ioMonitorData.GetInputData(id) != null)
                {
                    ioMonitorData[0] = ioMonitorData.GetInputData(id);
                }
                else
                {
                    ioMonitorData.InputCount -= 1;
                }
            }

            for (int i = 0, cnt = ioMonitorData.OutputCount; i < cnt; i++)
            {
                int id = getID(cIni.GetIniString(KEY_IO_FILE, string.Format("DispY{0}", i)));
                if (ioMonitorData.GetOutputData(id) != null)
                {
                    ioMonitorData[0] = ioMonitorData.GetOutputData(id);
                }
                else
                {
                    ioMonitorData.OutputCount -= 1;
                }
            }

            for (int i = 0, cnt = ioMonitorData.InputAnalogCount; i < cnt; i++)
            {
                int id = getID(cIni.GetIniString(KEY_IO_FILE, string.Format("DispAX{0}", i)));
                if (ioMonitorData.GetInputAnalogData(id) != null)
                {
                    ioMonitorData[0] = ioMonitorData.GetInputAnalogData(id);
                }
                else
                {
                    ioMonitorData.InputAnalogCount -= 1;
                }
            }

            for (int i = 0, cnt = ioMonitorData.OutputAnalogCount; i < cnt; i++)
            {
                int id = getID(cIni.GetIniString(KEY_IO_FILE, string.Format("DispAY{0}", i)));
                if (ioMonitorData.GetOutputAnalogData(id) != null)
                {
                    ioMonitorData[0] = ioMonitorData.GetOutputAnalogData(id);
                }
                else
                {
                    ioMonitorData.OutputAnalogCount -= 1;
                }
            }
        }

        /// <summary>
        /// Parses the text before the first colon. For example, "12:Name" gives 12, and "abc" or ""
        /// give -1, which matches no item.
        /// </summary>
        private int getID(string str)
        {
            int id = -1;
            string[] tmp = str.Split(new char[] { ':' });
            try
            {
                id = int.Parse(tmp[0]);
            }
            catch (Exception)
            {
            }

            return id;
        }

        /// <summary>
        /// 運転監視表示項目定義ファイルの読み込み
        /// </summary>
        private void SetDisplayOperationItem()
        {
            // Reads the operation display file the same way: the count, then Display0, Display1
            // and so on, lowering the count for each unknown id.
            displayOperationFilePath = GetDisplayItemFile(DEFAULT_OPE_FILE, KEY_OPE_FILE);
            Class.CINIread.cIni cIni = new Class.CINIread.cIni(displayOperationFilePath);

            // 表示数を読み込む
            if (cIni.GetIniString(KEY_OPE_FILE, "DisplayCount") == "")
            {
                operationMonitorData.OperationItemCount = 0;
            }
            else
            {
                operationMonitorData.OperationItemCount = int.Parse(cIni.GetIniString(KEY_OPE_FILE, "DisplayCount"));
            }

            operationMonitorData.RefreshDataList();

            // 表示する運転監視のファンクションコードを取得する
            for (int i = 0, cnt = operationMonitorData.OperationItemCount; i < cnt; i++)
            {
                int id = getID(cIni.GetIniString(KEY_OPE_FILE, string.Format("Display{0}", i)));
                OperationMonitorData data = operationMonitorData.GetData(id);
                if (data != null)
                {
                    operationMonitorData[0] = data;
                }
                else
                {
                    operationMonitorData.OperationItemCount -= 1;
                }
            }
        }

        /// <summary>
        /// 表示項目定義ファイルの選択
        /// </summary>
        /// <param name="defaultFile">既定のファイル名</param>
        /// <param name="key">INIファイルのキー</param>
        /// <returns>ファイルパス</returns>
        private string GetDisplayItemFile(string defaultFile, string key)
        {
            // Fallback order: the File entry from MONITOR.SET if that file exists, then its
            // Default entry inside the model folder, then the startup-folder default. Any
            // exception keeps the startup-folder default.
            string path = Application.StartupPath + defaultFile;

            try
            {
                string prdSegment = getKisyuFolder();
                string settingFullPath = System.IO.Path.Combine(prdSegment, MONITOR_SET);
                if (System.IO.File.Exists(settingFullPath))
                {
                    ALRIRIO.Class.CINIread.cIni ini = new Class.CINIread.cIni(settingFullPath);
                    string temp = ini.GetIniString(key, "File");

                    string defaultFullPath = System.IO.Path.Combine(prdSegment, ini.GetIniString(key, "Default"));
                    if (System.IO.File.Exists(temp))
                    {
                        path = temp;
                    }
                    else if (System.IO.File.Exists(defaultFullPath))
                    {
                        path = defaultFullPath;
                    }
                }
            }
            catch
            {
            }
            return path;
        }

        /// <summary>
        /// 機種チェック
        /// </summary>
        /// <returns>false 対象機種ではない</returns>
        private bool CheckEnableInveter()
        {
            // A model is treated as supported only when the connection settings load and
            // XLoader.ini marks the converted model code with 1.
            bool result = false;

            ALRIRIO.FormSource.ConnectionForm.stConnectedSetData_View stConnectedSetData;
            stConnectedSetData = new ALRIRIO.FormSource.ConnectionForm.stConnectedSetData_View();

            try
            {
                // A non-zero return from the connection-settings call is turned into an exception
                // so the catch reports false.
                if (API.Loader_Com_ConectSetGet(ref stConnectedSetData) != 0)
                { 
                    throw new System.IO.FileNotFoundException();
                }

                CIniReadCustom iniFile = new CIniReadCustom(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, INI_XLOADER_PATH));

                // The option-type code depends on aKisyu and aGeneration, so GetInverterName must
                // have run first; if the read fails, 0 is used.
                string strOptType = API.GetOptionalFuncCodeType(aKisyu, aGeneration);
                ushort readOpType = 0;
                try
                {
                    readOpType = PrdAdaptor.ReadFuncCode(kyoku, strOptType, ref readOpType);
                }
                catch (Exception)
                {
                    readOpType = 0;
                }

                ushort convStr = PrdAdaptor.ConvertInverterKisyuCodeToApply(aKisyu, aGeneration, readOpType, 0);
                // For example, a converted code of 12 gives the key "KisyuInf12_DriveEnable".
                string strKisyuKey = string.Format(INI_KISYU_DRIVE_KEY, convStr);
                if (iniFile.GetIniInt(INI_KISYU_SECTION, strKisyuKey, 0) == 1)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// INIファイルからドライブフォルダのパスを取得して、「driveIniPath」へ格納する
        /// </summary>
        /// <returns>取得成功ならtrue</returns>
        private bool getKisyuIniPath()
        {
            // Sets culture and driveIniPath. It returns false and clears the path when
            // XLoader.INI's InverterType section has no folder for the model the inverter reports.
            Class.CINIread.cIni appFile = new Class.CINIread.cIni(Application.StartupPath + APP_INI);

            CIniReadCustom ifile = new CIniReadCustom(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, INI_XLOADER_PATH));

            // Reads the Language section's entry named by the main setting; an empty value falls
            // back to ja-JP for culture.
            string cultureOverRead = ifile.GetIniString(INI_SECTION_LANGUAGE, MainSetting.Default.Language);
            if (cultureOverRead != "")
            {
                culture = cultureOverRead;
            }
            else
            {
                culture = CULTURE_JAPAN;
            }

            // ドライブ機種フォルダ取得
            string kisyuFolder = appFile.GetIniString(INI_INVERTERTYPE_SECTION, string.Format(INI_INVERTERTYPE_KEY, PrdAdaptor.GetKisyuFromInverter()));
            // The file name uses the raw Language entry, not the fallback. For example, folder F
            // and entry L give StartupPath\F\MONITOR_L.ini.
            if (kisyuFolder != "")
            {
                driveIniPath = System.IO.Path.Combine(Application.StartupPath, string.Format(MONITOR_FILENAME, kisyuFolder, cultureOverRead));
                return true;
            }
            else
            {
                driveIniPath = "";
                return false;
            }
        }

        /// <summary>
        /// Returns StartupPath\&lt;model folder&gt;, or an empty string when that directory does
        /// not exist.
        /// </summary>
        private string getKisyuFolder()
        {
            Class.CINIread.cIni appFile = new Class.CINIread.cIni(Application.StartupPath + APP_INI);

            string folder;
            //機種フォルダ取得

            string kisyuFolder = appFile.GetIniString(INI_INVERTERTYPE_SECTION, string.Format(INI_INVERTERTYPE_KEY, PrdAdaptor.GetKisyuFromInverter()));
            folder = string.Format("{0}\\{1}", Application.StartupPath, kisyuFolder);


            if (System.IO.Directory.Exists(folder) == false)
            {
                folder = "";
            }
            return folder;
        }

        /// <summary>
        /// 端子機能が負論理の数値かを確認する
        /// </summary>
        /// <param name="inCheckNum">端子機能の数値</param>
        /// <returns>負論理ならtrue</returns>
        private bool isInvertNumber(ushort inCheckNum)
        {
            // Fixed set of terminal function values whose normal state is treated as inverted in
            // SetIOMonitorItem.
            List<ushort> nums = new List<ushort>() { 0x0009,
                                                    0x001e,
                                                    0x0042,
                                                    0x0065 };

            foreach (ushort tmp in nums)
            {
                if (tmp == inCheckNum)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// サブスレッド終了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork ends without cancellation only when an exception escapes its loop. That case
            // is reported as a lost connection and the form closes.
            m_ThreadStoped = false;
            if (!e.Cancelled)   // ユーザ操作終了以外=>通信断
            {
                Common.dispWarning(string.Format(Resources.WarnMsg_IoCommDisconnect));
                Close();
            }
        }

        /// <summary>
        /// サブスレッド停止待機
        /// </summary>
        /// <param name="inWaitMs">待機時間(ms)</param>
        /// <returns>サブスレッド停止済みならtrue 待機(5秒)してもまだ動いていたらfalse</returns>
        private bool WorkerPauseWait(int inWaitMs)
        {
            // Blocks the UI thread, checking every 50 ms. For example, 5000 ms allows up to 100
            // checks.
            bool bComp;
            int wait;
            bComp = false;

            for (wait = 0; wait < inWaitMs; wait += 50)
            {
                if (m_ThreadStoped)
                {
                    bComp = true;
                    break;
                }

                System.Threading.Thread.Sleep(50);
            }
            return bComp;
        }

        /// <summary>
        /// 空のファンクションコードを除いて一度の通信で読み込むラップ関数
        /// </summary>
        /// <param name="inList">対象ファンクションコードリスト</param>
        /// <returns>機種依存などで取得できなかった時は出力値に空白が入り、通信エラーは通信内部エラーになる</returns>
        private string[] ReadFuncCodeList(string[] inList)
        {
            // Null or empty input returns null. Otherwise the non-empty codes are packed into one
            // request and the results are spread back to their original positions.
            if ((inList == null) || (inList.Length == 0))
            {
                return null;
            }

            short rdnum;
            string[] strFunc = new string[inList.Length];
            string[] strRDList = new string[inList.Length], strResultList = new string[inList.Length];

            // 空文字列を除去して通信項目数を減らす
            rdnum = 0;
            // For example, ["F1", "", "F3"] sends ["F1", "F3"] with a count of 2 and returns [v1,
            // "", v3].
            for (int i = 0; i < inList.Length; i++)
            {
                if (inList[i] != "")
                {
                    strFunc[rdnum] = inList[i];
                    rdnum++;
                }
            }
            try
            {
                strRDList = PrdAdaptor.ReadMonitorFuncCode(kyoku, rdnum, strFunc);
            }
            catch
            {
                // On failure every slot reads NONE_TXT, so the scatter below never indexes past
                // the array.
                for (int i = 0; i < inList.Length; i++)
                {
                    strRDList[i] = NONE_TXT;
                }
            }
            //全部読むために初期化は毎回必要
            rdnum = 0;
            for (int i = 0; i < inList.Length; i++)
            {
                if (inList[i] != "")
                {
                    strResultList[i] = strRDList[rdnum];
                    rdnum++;
                }
                else
                {
                    strResultList[i] = "";
                }
            }

            return strResultList;
        }

        /// <summary>
        /// リスト上の表示値が全てエラーかを確認する
        /// </summary>
        /// <param name="inList">出力値リスト</param>
        /// <returns>全てエラー、リスト無し、またはタイマ停止中ならtrue</returns>
        private bool IsListAllError(string[] inList)
        {
            // True for a null list, for a list whose entries are all ERR_TXT (an empty array
            // included), or whenever monitoring is paused.
            if (inList == null)
            {
                return true;
            }

            if (!isTimerRun)
            {
                return true;
            }

            int i;
            bool bComp = true;
            for (i = 0; i < inList.Length; i++)
            {
                if (inList[i] != ERR_TXT)
                {
                    bComp = false;
                    break;
                }
            }
            return bComp;
        }
        
        /// <summary>
        /// 機種変更中は操作禁止にしておく
        /// コード削減と状態変更によるかもしれないバグを防ぐための関数
        /// </summary>
        /// <param name="inEnabled">Winを有効化したい場合はtrue/無効化したい場合はfalse</param>
        private void WinButtonSet(bool inEnabled) {
            // Enables or disables every action control on the four tabs. The inverter combo box is
            // not in the list, so the user can still switch targets.
            this.button_SaveIOMonCSV.Enabled        = inEnabled;
            this.button_LoadIniFile.Enabled         = inEnabled;
            this.button_SaveSysMonCSV.Enabled       = inEnabled;
            this.button_SaveAlmMonCSV.Enabled       = inEnabled;
            this.button_LoadIOFile.Enabled          = inEnabled;
            this.button_ResetAlarm.Enabled          = inEnabled;
            this.button_InitAlarmHistory.Enabled    = inEnabled;
            this.button_LoadOpeIniFile.Enabled      = inEnabled;
            this.button_SaveOpeMonCSV.Enabled       = inEnabled;
            this.alarmComboBox.Enabled              = inEnabled;
        }

        /// <summary>
        /// 通信文字列上位ビットが通信エラーコードかを確認する
        /// </summary>
        /// <param name="inCommStr">通信値</param>
        /// <returns>あればtrue無ければfalse</returns>
        private bool IsCommStrError(ushort inCommStr)
        {
            // The raw word counts as an error when any of bits 5 to 7 of the low byte or bits 4 to
            // 7 of the high byte is set. For example, 0x1000 is flagged, while 0x0F1F is not.
            byte low = (byte)(inCommStr & 0x00ff);
            byte high = (byte)((inCommStr >> 8) & 0x00ff);
            bool bComp = false;

            // パリティ・SUMエラー・タイムアウト
            // 下位 0xE0 / 上位 0xF0 のビットが立っていればエラーとする
            if (((low & 0xE0) != 0x00) || ((high & 0xF0) != 0x00))
            {
                bComp = true;
            }
            
            return bComp;
        }

        #region フォームデザイナー作成コード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-pattern disposal of the component container holding refleshTimer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriveMonitorForm));
            this.button_SaveIOMonCSV = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_IOMonitor = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label_IOMonInput = new System.Windows.Forms.Label();
            this.inputDataGridView = new System.Windows.Forms.DataGridView();
            this.label_IOMonOutput = new System.Windows.Forms.Label();
            this.outputDataGridView = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.button_LoadIOFile = new System.Windows.Forms.Button();
            this.button_LoadIniFile = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.inputAnalogDataGridView = new System.Windows.Forms.DataGridView();
            this.outputAnalogDataGridView = new System.Windows.Forms.DataGridView();
            this.tabPage_SystemMonitor = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label_SysMonSystem = new System.Windows.Forms.Label();
            this.maintenanceGridView = new System.Windows.Forms.DataGridView();
            this.label_SysMonMnt = new System.Windows.Forms.Label();
            this.systemGridView = new System.Windows.Forms.DataGridView();
            this.button_SaveSysMonCSV = new System.Windows.Forms.Button();
            this.tabPage_AlarmMonitor = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGridView_AlarmLog = new System.Windows.Forms.DataGridView();
            this.button_SaveAlmMonCSV = new System.Windows.Forms.Button();
            this.label_AlarmStatus = new System.Windows.Forms.Label();
            this.textBox_AlarmStatus = new System.Windows.Forms.TextBox();
            this.button_ResetAlarm = new System.Windows.Forms.Button();
            this.button_InitAlarmHistory = new System.Windows.Forms.Button();
            this.alarmGridView = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.alarmComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage_OperationMonitor = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label_OpeMon = new System.Windows.Forms.Label();
            this.operationGridView = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.button_LoadOpeIniFile = new System.Windows.Forms.Button();
            this.button_SaveOpeMonCSV = new System.Windows.Forms.Button();
            this.comboBox_INV_Target = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.refleshTimer = new System.Windows.Forms.Timer(this.components);
            this.textbox_Connecting = new System.Windows.Forms.TextBox();
            this.tabControl.SuspendLayout();
            this.tabPage_IOMonitor.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputDataGridView)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputAnalogDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputAnalogDataGridView)).BeginInit();
            this.tabPage_SystemMonitor.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maintenanceGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemGridView)).BeginInit();
            this.tabPage_AlarmMonitor.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_AlarmLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabPage_OperationMonitor.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.operationGridView)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_SaveIOMonCSV
            // 
            resources.ApplyResources(this.button_SaveIOMonCSV, "button_SaveIOMonCSV");
            this.button_SaveIOMonCSV.Name = "button_SaveIOMonCSV";
            this.button_SaveIOMonCSV.UseVisualStyleBackColor = true;
            this.button_SaveIOMonCSV.Click += new System.EventHandler(this.button_SaveIOMonCSV_Click);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabPage_IOMonitor);
            this.tabControl.Controls.Add(this.tabPage_SystemMonitor);
            this.tabControl.Controls.Add(this.tabPage_AlarmMonitor);
            this.tabControl.Controls.Add(this.tabPage_OperationMonitor);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPage_IOMonitor
            // 
            this.tabPage_IOMonitor.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabPage_IOMonitor, "tabPage_IOMonitor");
            this.tabPage_IOMonitor.Name = "tabPage_IOMonitor";
            this.tabPage_IOMonitor.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label_IOMonInput, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.inputDataGridView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_IOMonOutput, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.outputDataGridView, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.inputAnalogDataGridView, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.outputAnalogDataGridView, 2, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label_IOMonInput
            // 
            resources.ApplyResources(this.label_IOMonInput, "label_IOMonInput");
            this.label_IOMonInput.Name = "label_IOMonInput";
            // 
            // inputDataGridView
            // 
            this.inputDataGridView.AllowUserToAddRows = false;
            this.inputDataGridView.AllowUserToDeleteRows = false;
            this.inputDataGridView.AllowUserToResizeRows = false;
            this.inputDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.inputDataGridView, "inputDataGridView");
            this.inputDataGridView.EnableHeadersVisualStyles = false;
            this.inputDataGridView.MultiSelect = false;
            this.inputDataGridView.Name = "inputDataGridView";
            this.inputDataGridView.ReadOnly = true;
            this.inputDataGridView.RowHeadersVisible = false;
            this.inputDataGridView.RowTemplate.Height = 21;
            this.inputDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // label_IOMonOutput
            // 
            resources.ApplyResources(this.label_IOMonOutput, "label_IOMonOutput");
            this.label_IOMonOutput.Name = "label_IOMonOutput";
            // 
            // outputDataGridView
            // 
            this.outputDataGridView.AllowUserToAddRows = false;
            this.outputDataGridView.AllowUserToDeleteRows = false;
            this.outputDataGridView.AllowUserToResizeRows = false;
            this.outputDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.outputDataGridView, "outputDataGridView");
            this.outputDataGridView.EnableHeadersVisualStyles = false;
            this.outputDataGridView.Name = "outputDataGridView";
            this.outputDataGridView.ReadOnly = true;
            this.outputDataGridView.RowHeadersVisible = false;
            this.outputDataGridView.RowTemplate.Height = 21;
            this.outputDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.button_LoadIOFile, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_LoadIniFile, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_SaveIOMonCSV, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // button_LoadIOFile
            // 
            resources.ApplyResources(this.button_LoadIOFile, "button_LoadIOFile");
            this.button_LoadIOFile.Name = "button_LoadIOFile";
            this.button_LoadIOFile.UseVisualStyleBackColor = true;
            this.button_LoadIOFile.Click += new System.EventHandler(this.button_LoadIOFile_Click);
            // 
            // button_LoadIniFile
            // 
            resources.ApplyResources(this.button_LoadIniFile, "button_LoadIniFile");
            this.button_LoadIniFile.Name = "button_LoadIniFile";
            this.button_LoadIniFile.UseVisualStyleBackColor = true;
            this.button_LoadIniFile.Click += new System.EventHandler(this.button_LoadIniFile_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 3);
            this.label2.Name = "label2";
            // 
            // inputAnalogDataGridView
            // 
            this.inputAnalogDataGridView.AllowUserToAddRows = false;
            this.inputAnalogDataGridView.AllowUserToDeleteRows = false;
            this.inputAnalogDataGridView.AllowUserToResizeRows = false;
            this.inputAnalogDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.inputAnalogDataGridView, "inputAnalogDataGridView");
            this.inputAnalogDataGridView.EnableHeadersVisualStyles = false;
            this.inputAnalogDataGridView.Name = "inputAnalogDataGridView";
            this.inputAnalogDataGridView.ReadOnly = true;
            this.inputAnalogDataGridView.RowHeadersVisible = false;
            this.inputAnalogDataGridView.RowTemplate.Height = 21;
            this.inputAnalogDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // outputAnalogDataGridView
            // 
            this.outputAnalogDataGridView.AllowUserToAddRows = false;
            this.outputAnalogDataGridView.AllowUserToDeleteRows = false;
            this.outputAnalogDataGridView.AllowUserToResizeRows = false;
            this.outputAnalogDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.outputAnalogDataGridView, "outputAnalogDataGridView");
            this.outputAnalogDataGridView.EnableHeadersVisualStyles = false;
            this.outputAnalogDataGridView.Name = "outputAnalogDataGridView";
            this.outputAnalogDataGridView.ReadOnly = true;
            this.outputAnalogDataGridView.RowHeadersVisible = false;
            this.outputAnalogDataGridView.RowTemplate.Height = 21;
            this.outputAnalogDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPage_SystemMonitor
            // 
            this.tabPage_SystemMonitor.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.tabPage_SystemMonitor, "tabPage_SystemMonitor");
            this.tabPage_SystemMonitor.Name = "tabPage_SystemMonitor";
            this.tabPage_SystemMonitor.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label_SysMonSystem, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.maintenanceGridView, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.label_SysMonMnt, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.systemGridView, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.button_SaveSysMonCSV, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label_SysMonSystem
            // 
            resources.ApplyResources(this.label_SysMonSystem, "label_SysMonSystem");
            this.label_SysMonSystem.Name = "label_SysMonSystem";
            // 
            // maintenanceGridView
            // 
            this.maintenanceGridView.AllowUserToAddRows = false;
            this.maintenanceGridView.AllowUserToDeleteRows = false;
            this.maintenanceGridView.AllowUserToResizeRows = false;
            this.maintenanceGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.maintenanceGridView, "maintenanceGridView");
            this.maintenanceGridView.EnableHeadersVisualStyles = false;
            this.maintenanceGridView.Name = "maintenanceGridView";
            this.maintenanceGridView.ReadOnly = true;
            this.maintenanceGridView.RowHeadersVisible = false;
            this.maintenanceGridView.RowTemplate.Height = 21;
            this.maintenanceGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // label_SysMonMnt
            // 
            resources.ApplyResources(this.label_SysMonMnt, "label_SysMonMnt");
            this.label_SysMonMnt.Name = "label_SysMonMnt";
            // 
            // systemGridView
            // 
            this.systemGridView.AllowUserToAddRows = false;
            this.systemGridView.AllowUserToDeleteRows = false;
            this.systemGridView.AllowUserToResizeRows = false;
            this.systemGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.systemGridView, "systemGridView");
            this.systemGridView.EnableHeadersVisualStyles = false;
            this.systemGridView.Name = "systemGridView";
            this.systemGridView.ReadOnly = true;
            this.systemGridView.RowHeadersVisible = false;
            this.systemGridView.RowTemplate.Height = 21;
            this.systemGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // button_SaveSysMonCSV
            // 
            resources.ApplyResources(this.button_SaveSysMonCSV, "button_SaveSysMonCSV");
            this.button_SaveSysMonCSV.Name = "button_SaveSysMonCSV";
            this.button_SaveSysMonCSV.UseVisualStyleBackColor = true;
            this.button_SaveSysMonCSV.Click += new System.EventHandler(this.button_SaveSysMonCSV_Click);
            // 
            // tabPage_AlarmMonitor
            // 
            this.tabPage_AlarmMonitor.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.tabPage_AlarmMonitor, "tabPage_AlarmMonitor");
            this.tabPage_AlarmMonitor.Name = "tabPage_AlarmMonitor";
            this.tabPage_AlarmMonitor.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.alarmGridView, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView_AlarmLog);
            this.panel2.Controls.Add(this.button_SaveAlmMonCSV);
            this.panel2.Controls.Add(this.label_AlarmStatus);
            this.panel2.Controls.Add(this.textBox_AlarmStatus);
            this.panel2.Controls.Add(this.button_ResetAlarm);
            this.panel2.Controls.Add(this.button_InitAlarmHistory);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // dataGridView_AlarmLog
            // 
            this.dataGridView_AlarmLog.AllowUserToAddRows = false;
            this.dataGridView_AlarmLog.AllowUserToDeleteRows = false;
            this.dataGridView_AlarmLog.AllowUserToResizeRows = false;
            this.dataGridView_AlarmLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_AlarmLog.EnableHeadersVisualStyles = false;
            resources.ApplyResources(this.dataGridView_AlarmLog, "dataGridView_AlarmLog");
            this.dataGridView_AlarmLog.MultiSelect = false;
            this.dataGridView_AlarmLog.Name = "dataGridView_AlarmLog";
            this.dataGridView_AlarmLog.ReadOnly = true;
            this.dataGridView_AlarmLog.RowHeadersVisible = false;
            this.dataGridView_AlarmLog.RowTemplate.Height = 21;
            this.dataGridView_AlarmLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_AlarmLog.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_AlarmLog_RowEnter);
            // 
            // button_SaveAlmMonCSV
            // 
            resources.ApplyResources(this.button_SaveAlmMonCSV, "button_SaveAlmMonCSV");
            this.button_SaveAlmMonCSV.Name = "button_SaveAlmMonCSV";
            this.button_SaveAlmMonCSV.UseVisualStyleBackColor = true;
            this.button_SaveAlmMonCSV.Click += new System.EventHandler(this.button_SaveAlmMonCSV_Click);
            // 
            // label_AlarmStatus
            // 
            resources.ApplyResources(this.label_AlarmStatus, "label_AlarmStatus");
            this.label_AlarmStatus.Name = "label_AlarmStatus";
            // 
            // textBox_AlarmStatus
            // 
            resources.ApplyResources(this.textBox_AlarmStatus, "textBox_AlarmStatus");
            this.textBox_AlarmStatus.Name = "textBox_AlarmStatus";
            this.textBox_AlarmStatus.ReadOnly = true;
            // 
            // button_ResetAlarm
            // 
            resources.ApplyResources(this.button_ResetAlarm, "button_ResetAlarm");
            this.button_ResetAlarm.Name = "button_ResetAlarm";
            this.button_ResetAlarm.UseVisualStyleBackColor = true;
            this.button_ResetAlarm.Click += new System.EventHandler(this.button_ResetAlarm_Click);
            // 
            // button_InitAlarmHistory
            // 
            resources.ApplyResources(this.button_InitAlarmHistory, "button_InitAlarmHistory");
            this.button_InitAlarmHistory.Name = "button_InitAlarmHistory";
            this.button_InitAlarmHistory.UseVisualStyleBackColor = true;
            this.button_InitAlarmHistory.Click += new System.EventHandler(this.button_InitAlarmHistory_Click);
            // 
            // alarmGridView
            // 
            this.alarmGridView.AllowUserToAddRows = false;
            this.alarmGridView.AllowUserToDeleteRows = false;
            this.alarmGridView.AllowUserToResizeRows = false;
            this.alarmGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.alarmGridView, "alarmGridView");
            this.alarmGridView.EnableHeadersVisualStyles = false;
            this.alarmGridView.Name = "alarmGridView";
            this.alarmGridView.ReadOnly = true;
            this.alarmGridView.RowHeadersVisible = false;
            this.alarmGridView.RowTemplate.Height = 21;
            this.alarmGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.alarmComboBox);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // alarmComboBox
            // 
            this.alarmComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.alarmComboBox.FormattingEnabled = true;
            this.alarmComboBox.Items.AddRange(new object[] {
            resources.GetString("alarmComboBox.Items"),
            resources.GetString("alarmComboBox.Items1"),
            resources.GetString("alarmComboBox.Items2"),
            resources.GetString("alarmComboBox.Items3"),
            resources.GetString("alarmComboBox.Items4"),
            resources.GetString("alarmComboBox.Items5"),
            resources.GetString("alarmComboBox.Items6"),
            resources.GetString("alarmComboBox.Items7"),
            resources.GetString("alarmComboBox.Items8"),
            resources.GetString("alarmComboBox.Items9")});
            resources.ApplyResources(this.alarmComboBox, "alarmComboBox");
            this.alarmComboBox.Name = "alarmComboBox";
            this.alarmComboBox.SelectedIndexChanged += new System.EventHandler(this.alarmComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabPage_OperationMonitor
            // 
            this.tabPage_OperationMonitor.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.tabPage_OperationMonitor, "tabPage_OperationMonitor");
            this.tabPage_OperationMonitor.Name = "tabPage_OperationMonitor";
            this.tabPage_OperationMonitor.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.label_OpeMon, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.operationGridView, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 2);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // label_OpeMon
            // 
            resources.ApplyResources(this.label_OpeMon, "label_OpeMon");
            this.label_OpeMon.Name = "label_OpeMon";
            // 
            // operationGridView
            // 
            this.operationGridView.AllowUserToAddRows = false;
            this.operationGridView.AllowUserToDeleteRows = false;
            this.operationGridView.AllowUserToResizeRows = false;
            this.operationGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.operationGridView, "operationGridView");
            this.operationGridView.EnableHeadersVisualStyles = false;
            this.operationGridView.Name = "operationGridView";
            this.operationGridView.ReadOnly = true;
            this.operationGridView.RowHeadersVisible = false;
            this.operationGridView.RowTemplate.Height = 21;
            this.operationGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.button_LoadOpeIniFile, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.button_SaveOpeMonCSV, 0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // button_LoadOpeIniFile
            // 
            resources.ApplyResources(this.button_LoadOpeIniFile, "button_LoadOpeIniFile");
            this.button_LoadOpeIniFile.Name = "button_LoadOpeIniFile";
            this.button_LoadOpeIniFile.UseVisualStyleBackColor = true;
            this.button_LoadOpeIniFile.Click += new System.EventHandler(this.button_LoadOpeIniFile_Click);
            // 
            // button_SaveOpeMonCSV
            // 
            resources.ApplyResources(this.button_SaveOpeMonCSV, "button_SaveOpeMonCSV");
            this.button_SaveOpeMonCSV.Name = "button_SaveOpeMonCSV";
            this.button_SaveOpeMonCSV.UseVisualStyleBackColor = true;
            this.button_SaveOpeMonCSV.Click += new System.EventHandler(this.button_SaveOpeMonCSV_Click);
            // 
            // comboBox_INV_Target
            // 
            resources.ApplyResources(this.comboBox_INV_Target, "comboBox_INV_Target");
            this.comboBox_INV_Target.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_INV_Target.FormattingEnabled = true;
            this.comboBox_INV_Target.Name = "comboBox_INV_Target";
            this.comboBox_INV_Target.SelectedIndexChanged += new System.EventHandler(this.comboBox_INV_Target_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // refleshTimer
            // 
            this.refleshTimer.Interval = 500;
            this.refleshTimer.Tick += new System.EventHandler(this.refleshTimer_Tick);
            // 
            // textbox_Connecting
            // 
            resources.ApplyResources(this.textbox_Connecting, "textbox_Connecting");
            this.textbox_Connecting.BackColor = System.Drawing.SystemColors.Window;
            this.textbox_Connecting.Name = "textbox_Connecting";
            this.textbox_Connecting.ReadOnly = true;
            // 
            // DriveMonitorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textbox_Connecting);
            this.Controls.Add(this.comboBox_INV_Target);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tabControl);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Name = "DriveMonitorForm";
            this.Load += new System.EventHandler(this.DriveMonitorForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DriveMonitorForm_FormClosing);
            this.tabControl.ResumeLayout(false);
            this.tabPage_IOMonitor.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputDataGridView)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inputAnalogDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputAnalogDataGridView)).EndInit();
            this.tabPage_SystemMonitor.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maintenanceGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemGridView)).EndInit();
            this.tabPage_AlarmMonitor.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_AlarmLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage_OperationMonitor.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.operationGridView)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button_SaveIOMonCSV;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage_IOMonitor;
        private System.Windows.Forms.TabPage tabPage_SystemMonitor;
        private System.Windows.Forms.Label label_IOMonOutput;
        private System.Windows.Forms.Label label_IOMonInput;
        private System.Windows.Forms.Button button_SaveSysMonCSV;
        private System.Windows.Forms.Label label_SysMonMnt;
        private System.Windows.Forms.Label label_SysMonSystem;
        private System.Windows.Forms.TabPage tabPage_AlarmMonitor;
        private System.Windows.Forms.Label label_AlarmStatus;
        private System.Windows.Forms.TextBox textBox_AlarmStatus;
        private System.Windows.Forms.Button button_SaveAlmMonCSV;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_InitAlarmHistory;
        private System.Windows.Forms.Button button_ResetAlarm;
        private System.Windows.Forms.DataGridView systemGridView;
        private System.Windows.Forms.DataGridView maintenanceGridView;
        private System.Windows.Forms.DataGridView alarmGridView;
        private System.Windows.Forms.DataGridView outputDataGridView;
        private System.Windows.Forms.DataGridView inputDataGridView;
        /// <summary>
        /// Never disabled by WinButtonSet; its handler reruns init for the selected inverter.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_INV_Target;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// The designer's items are replaced with one label per history entry at each init.
        /// </summary>
        private System.Windows.Forms.ComboBox alarmComboBox;
        /// <summary>
        /// Cancellation support is what lets FormClosing and TryConnect use CancelAsync and
        /// CancellationPending.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        /// <summary>
        /// The designer interval of 500 ms is replaced by DispInterval from the model ini at each
        /// init.
        /// </summary>
        private System.Windows.Forms.Timer refleshTimer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button button_LoadIniFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView inputAnalogDataGridView;
        private System.Windows.Forms.DataGridView outputAnalogDataGridView;
        private System.Windows.Forms.TabPage tabPage_OperationMonitor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label_OpeMon;
        private System.Windows.Forms.DataGridView operationGridView;
        private System.Windows.Forms.Button button_SaveOpeMonCSV;
        private System.Windows.Forms.Button button_LoadOpeIniFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Button button_LoadIOFile;
        private System.Windows.Forms.TextBox textbox_Connecting;
        /// <summary>
        /// One row per history entry, with a label in column 0 and the formatted alarm in column 1.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView_AlarmLog;

        /// <summary>
        /// ある指定のアクションを遂行できれば動作します。
        /// </summary>
        private delegate void Action();
        #endregion
    }
}
