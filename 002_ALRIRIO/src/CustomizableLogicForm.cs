/*
 * Edits one logic project in an MDI child window: a tree of programs and function blocks beside
 * tabs of symbol canvases, with a log grid below. AssignStepFunction collects the symbols, checks
 * them, numbers the steps and assigns function codes. The project is saved to and loaded from
 * encrypted XML, written to a selected inverter, compared with an inverter or a file, and
 * monitored live. Three pieces of state gate the UI through the Can* properties that UpdateUIMask
 * rereads: the assigned flag, the written-to-inverter flag and the monitor state. Monitoring runs
 * two background workers that share lock-protected lists with the UI thread.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using CommonParts;
using VGX_Dialog;

namespace ALRIRIO
{
    /// <summary>
    /// A successful AssignStepFunction sets m_bAssigned and the Assigned layout flag.
    /// WriteToInverterAccess, or an inverter compare with no differences, sets
    /// m_bWriteToInverterFinished. The monitor checkbox offers a start only when both hold.
    /// StartMonitor moves m_eMonitorState from Stopped to Monitoring, StopMonitor moves it to
    /// Stopping, and ExitMonitorThread returns it to Stopped once both workers have completed.
    /// </summary>
    public class CustomizableLogicForm : Form, ICustomizableLogicLogger
    {
        /// <summary>
        /// Xmlファイル保存/読込に使用するユーザー操作綜合ツールのタグ
        /// </summary>
        public const string XML_TAG_CUSTOMIZABLE_LOGIC = "CustomizableLogic";

        /// <summary>
        /// Xmlファイル保存/読込に使用するインバーター情報のタグ
        /// </summary>
        public const string XML_TAG_TARGET_INVERTER = "TargetInverter";

        /// <summary>
        /// Xmlファイル保存/読込に使用する指令割付済みフラグのタグ
        /// </summary>
        public const string XML_TAG_ASSIGNED = "Assigned";

        /// <summary>
        /// ローダーのiniファイル名
        /// </summary>
        private const string INI_XLOADER_PATH = "XLoader.ini";

        /// <summary>
        /// 「タッチパネル」セクション
        /// </summary>
        private const string INI_SECTION_TOUCH_PANEL = "TouchPanel";

        /// <summary>
        /// キー「ヘッダーのステップ番号」
        /// </summary>
        private const string INI_KEY_HEADER_CUSTOMSTEP = "TPHeaderCustomStep";

        /// <summary>
        /// MDIフォーム番号
        /// </summary>
        private long m_lMdiFormNo;

        /// <summary>
        /// プロジェクトファイルのサイズ
        /// </summary>
        private long m_lProjectFileBytes;
		
        /// <summary>
        /// ファンクションコードコレクション
        /// </summary>
        CustomizableLogicWrapFuncCodeCollection m_funcCodeCollection;

        /// <summary>
        /// モニター読取ワーカー
        /// </summary>
        private CustomizableLogicMonitorReadWorker m_monitorWolker;

        /// <summary>
        /// モニター表示ワーカー
        /// </summary>
        private CustomizableLogicMonitorDisplayWorker m_displayWolker;
 
        /// <summary>
        /// モニター実行中状態
        /// </summary>
        public enum MonitorStates : sbyte
        {
            /// <summary>
            /// 停止中
            /// </summary>
            Stopped = 0,

            /// <summary>
            /// 実行中
            /// </summary>
            Monitoring = 1,

            /// <summary>
            /// 停止処理中
            /// </summary>
            Stopping = 2
        }

        /// <summary>
        /// モニター実行中状態
        /// </summary>
        private MonitorStates m_eMonitorState;
        
        /// <summary>
        /// 指令割付結果
        /// </summary>
        public enum AssignResults : sbyte
        {
            /// <summary>
            /// 結果なし
            /// </summary>
            None = 0,

            /// <summary>
            /// 成功した
            /// </summary>
            Succeeded = 1,

            /// <summary>
            /// ロジックシンボルがないので割付しなかった
            /// </summary>
            Failed_NotLogicSymbol = 2,

            /// <summary>
            /// ロジックチェックエラーにより指令割付は行わなかった
            /// </summary>
            Failed_ErrorCheck = 3,

            /// <summary>
            /// ステップ番号の割り付けの段階で割付が失敗した
            /// </summary>
            Failed_StepNoAssign = 4,
            /// <summary>
            /// 指令の割り付けの段階で割付が失敗した
            /// </summary>
            Failed_FunctionCodeAssign = 5
        }

        /// <summary>
        /// 指令割付済みフラグ
        /// </summary>
        private bool m_bAssigned;

        /// <summary>
        ///インバーター書込み済みフラグ
        /// </summary>
        private bool m_bWriteToInverterFinished;

        /// <summary>
        ///タイトルの点滅色フラグ
        /// </summary>
        private bool m_bTitleBlinkColor;

        /// <summary>
        /// ユーザー機能ファンクションコードリスト
        /// </summary>
        CustomizableLogicUserFunctionCodeList m_userFuncCodeList;

        /// <summary>
        /// モニター値設定保存
        /// </summary>
        CustomizableLogicTabPage m_lockedTabPageKeeping;

        /// <summary>
        /// ログ出力規制フラグ
        /// </summary>
        private bool m_bLogOutputRegulation;

        /// <summary>
        /// ログ非表示フラグ
        /// </summary>
        private bool m_bLogOutputNotDisplay;

        /// <summary>
        /// ログ出力用のデリゲート
        /// </summary>
        /// <param name="log">ログ</param>
        private delegate void LogWriteDelegate(CustomizableLogicLog log);

        /// <summary>
        /// UIの表示状態が変化した時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        public delegate void UIMaskChangeEventHandler(object sender, EventArgs e);

        /// <summary>
        /// UIの表示状態を変化させると発生するイベント
        /// </summary>
        public event UIMaskChangeEventHandler UIMaskChange;

        #region Field

        /// <summary>
        /// 最後に保存を行ったファイルパス
        /// </summary>
        string m_strLastSavePath = string.Empty;

        /// <summary>
        /// 最後に読込みを行ったファイルパス
        /// </summary>
        string m_strLastLoadPath = string.Empty;

        /// <summary>
        /// インバータ情報
        /// </summary>
        CustomizableLogicInverterInfo m_inverterInfo = new CustomizableLogicInverterInfo();

        /// <summary>
        /// モニターコントロールリスト
        /// </summary>
        CustomizableLogicMonitorControlList m_monitorControlList = new CustomizableLogicMonitorControlList(CustomizableLogicMonitorControlList.Targets.Monitor);

        /// <summary>
        /// トレースコントロールリスト
        /// </summary>
        CustomizableLogicMonitorControlList m_traceControlList = new CustomizableLogicMonitorControlList(CustomizableLogicMonitorControlList.Targets.Trace);

        /// <summary>
        /// ファンクションコード管理オブジェクト
        /// </summary>
        CustomizableLogicMonitorFunctionCodeManager m_monitorFuncCodeManager = new CustomizableLogicMonitorFunctionCodeManager();

        /// <summary>
        /// ロジックシンボルのリスト
        /// </summary>
        CustomizableLogicTabSymbolList m_tabSymbolList = new CustomizableLogicTabSymbolList();

        /// <summary>
        /// 割付候補のリスト
        /// </summary>
        CustomizableLogicAssignList m_assignList = new CustomizableLogicAssignList();

        /// <summary>
        /// 異常ステップのリスト
        /// </summary>
        List<CustomizableLogicStepInfo> m_listStepError = new List<CustomizableLogicStepInfo>();

        /// <summary>
        /// グリッド線表示状態
        /// </summary>
        bool m_bGridLineVisible = true;
        
        /// <summary>
        /// グリッド線の間隔
        /// </summary>
        int m_nGridLineInterval = CustomizableLogicIni.LAYOUT.GridLength;
        #endregion

        /// <summary>
        /// 前回の比較結果
        /// </summary>
        CustomizableLogicCompareResult m_compareResult = new CustomizableLogicCompareResult();

        /// <summary>
        /// サーチシンボルのコレクション
        /// </summary>
        CustomizableLogicSearchSymbolCollection m_searchSymbolCollection = new CustomizableLogicSearchSymbolCollection();

        /// <summary>
        /// CustomizableLogicMainFormを初期化します
        /// </summary>
        /// <param name="bCreateNew">新規作成を行う場合、true</param>
        /// <param name="inverterInfo">読取作成するインバーターのインバーター情報</param>
        public CustomizableLogicForm(bool bCreateNew, CustomizableLogicInverterInfo inverterInfo)
        {
            // InitializeComponent must run first, because every later line reads or writes
            // treeView, label_INV or other controls that it creates.
            InitializeComponent();
            this.Icon = ALRIRIO.Properties.Resources.idr_logic;
            // With bCreateNew false this block is skipped. m_lMdiFormNo stays 0, m_inverterInfo
            // keeps its constructed values, and m_funcCodeCollection stays null until ReadFromXml
            // reaches a Tabs element and calls UpdateFuncCodeCollection.
            if (bCreateNew)
            {
                // 新規作成
                m_lMdiFormNo = CustomizableLogicGlobal.GetNextMdiFormNo();
                // A null inverterInfo leaves m_inverterInfo as constructed, so the function code
                // collection below is opened for those default values.
                if (inverterInfo != null)
                {
                    // The form keeps the m_inverterInfo object created at declaration and fills it
                    // from the argument, so InverterInfo keeps returning the same object until
                    // Dispose sets the field to null.
                    m_inverterInfo.CopyFrom(inverterInfo);
                }
                // The bool result is not checked here. When the collection cannot be opened,
                // m_funcCodeCollection stays null; IsFunctionCodeCollectionReaded reports that,
                // and Compare tests for it before doing anything.
                UpdateFuncCodeCollection();
                treeView.Initialize(bCreateNew);
                // FileName writes through to treeView.ProjectName, so the default project name is
                // built from the form number just taken from CustomizableLogicGlobal.
                this.FileName = CustomizableLogicFunc.GetDefaultProjctName(m_lMdiFormNo);
            }
            // The monitor limit comes from KisyuIni, which reads m_inverterInfo, so this has to
            // run after the inverter info is filled. It is set again when a file's Tabs element is
            // read and when ChangeInverter runs.
            m_monitorControlList.SetMaxMontorNum(MaxMonitorNum);
            if (bCreateNew)
            { 
                // A fresh project is marked saved in both the tree and the tabs. IsSaved is
                // therefore true, and CanClose closes the form without a save prompt until
                // something is edited.
                SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Saved, true);
            }
            // The read worker is given this form and the display worker is not. StartMonitor
            // attaches the handlers of both workers and starts them.
            m_monitorWolker = new CustomizableLogicMonitorReadWorker(this);
            m_displayWolker = new CustomizableLogicMonitorDisplayWorker();

            // 既に接続されているか確認
            if (API.TouchPanel_Connect_Check() == 1)
            {
                // Only a result of exactly 1 from API.TouchPanel_Connect_Check selects the touch
                // panel caption; 0 or any other value selects the inverter caption.
                this.label_INV.Text = CustomizableLogicResources.Label_ConnectTP;
            }
            else
            {
                this.label_INV.Text = CustomizableLogicResources.Label_ConnectINV;
            }
        }

        #region property

        /// <summary>
        /// MDIフォーム番号を取得する
        /// </summary>
        public long MdiFormNo
        {
            get { return m_lMdiFormNo; }
        }

        /// <summary>
        /// ファイル名を取得/設定する
        /// </summary>
        public string FileName
        {
            // The project name is stored in the tree view, not in this form. FindFormByFileName
            // compares against this value, and SetLastSavePath sets it to the file name without
            // its extension.
            get { return this.treeView.ProjectName; }
            private set { this.treeView.ProjectName = value; }
        }
        
        /// <summary>
        /// ファンクションコードを割り付け可能かどうか
        /// </summary>
        public bool CanAssignFunctionCode
        {
            // Function code assignment is blocked while monitoring, which here includes the
            // Stopping state, so the codes cannot change while the workers are running.
            get { return !this.IsMonitoring && this.tabControl.CanAssignFunctionCode; }
        }

        /// <summary>
        /// ステップNoを割り付けられるかどうか
        /// </summary>
        public bool CanAssignStepNo
        {
            // Unlike function code assignment above, step number assignment also requires an
            // unlocked project.
            get { return !this.IsMonitoring && this.tabControl.CanAssignStepNo && !this.IsProjectLocked; }
        }

        /// <summary>
        /// インバーターと比較可能かどうか
        /// </summary>
        public bool CanCompareToInverter
        {
            // Comparing with an inverter needs an assigned, unlocked project. Comparing with a
            // file, below, does not check the lock.
            get { return !this.IsMonitoring && this.IsAssigned && !this.IsProjectLocked; }
        }

        /// <summary>
        /// ファイルと比較可能かどうか
        /// </summary>
        public bool CanCompareToFile
        {
            get { return !this.IsMonitoring && this.IsAssigned; }
        }

        /// <summary>
        /// 比較結果を表示可能かどうか
        /// </summary>
        public bool CanShowCompareResult
        {
            get
            {
                return !this.IsMonitoring
                    && this.IsAssigned
                    && !this.IsProjectLocked; ;
            }
        }

        /// <summary>
        /// インバーターへ書込み可能かどうか
        /// </summary>
        public bool CanWriteToInverter
        {
            get { return !this.IsMonitoring && this.IsAssigned; }
        }

        /// <summary>
        /// モニターを開始可能かどうか
        /// </summary>
        public bool CanStartMonitor
        {
            get
            {
                // A start needs exactly MonitorStates.Stopped, so it is refused during Stopping
                // until both workers have finished. It also needs a finished write, or a compare
                // with no differences, since the flag was last cleared.
                return this.IsAssigned
                    && this.m_eMonitorState == MonitorStates.Stopped
                    && this.m_bWriteToInverterFinished
                    && !this.IsProjectLocked;
            }
        }

        /// <summary>
        /// モニターを停止可能かどうか
        /// </summary>
        public bool CanStopMonitor
        {
            // This is false in the Stopping state, so a stop cannot be requested twice while the
            // workers wind down.
            get { return this.m_eMonitorState == MonitorStates.Monitoring && this.m_bWriteToInverterFinished; }
        }

        /// <summary>
        /// モニターを開始または停止可能かどうか
        /// </summary>
        public bool CanStartStopStopMonitor
        {
            // IsMonitoring is also true while Stopping, so in that state this returns
            // CanStopMonitor, which is false. The monitor checkbox therefore stays disabled until
            // ExitMonitorThread sets Stopped.
            get { return (this.IsMonitoring) ? this.CanStopMonitor : this.CanStartMonitor; }
        }

        /// <summary>
        /// オフラインモニターファイルを保存可能かどうか
        /// </summary>
        public bool CanSaveOffileMonitorFile
        {
            get
            {
                // This uses the same condition as CanShowCompareResult: not monitoring, assigned
                // and not locked.
                return !this.IsMonitoring
                    && this.IsAssigned
                    && !this.IsProjectLocked;
            }
        }

        /// <summary>
        /// 検索ダイアログを表示可能かどうか
        /// </summary>
        public bool CanShowSearchDialog
        {
            // The search dialog needs at least one open tab page, and UpdateUIMask closes the
            // dialog when this turns false.
            get { return (0 < this.tabControl.TabPages.Count); }
        }
		
        /// <summary>
        /// ユーザ機能ダイアログを表示可能かどうか
        /// </summary>
        public bool CanShowUserFunctionDialog
        {
            get { return !this.IsMonitoring; }
        }

        /// <summary>
        /// 保存しているかどうか
        /// </summary>
        public bool IsSaved
        {
            // The tree and the tab control each keep their own saved state. The project counts as
            // saved only when both do, and SetLayoutFlag sets the two together.
            get { return this.treeView.IsSaved && this.tabControl.IsSaved; }
        }

        /// <summary>
        /// 指令割付しているかどうか
        /// </summary>
        public bool IsAssigned
        {
            // All three must hold. m_bAssigned is set by a successful AssignStepFunction or read
            // from a file's Assigned element. The tree and tab flags follow SetLayoutFlag, which
            // ChangeInverter clears, so an inverter change makes this false even though
            // m_bAssigned stays true.
            get { return this.m_bAssigned && this.treeView.IsAssigned && this.tabControl.IsAssigned; }
        }

        /// <summary>
        /// モニター中かどうか
        /// </summary>
        public bool IsMonitoring
        {
            // Stopping counts as monitoring, so editing, writing and assignment stay blocked until
            // both workers have completed.
            get { return (this.m_eMonitorState == MonitorStates.Monitoring || this.m_eMonitorState == MonitorStates.Stopping); }
        }

        /// <summary>
        /// プロジェクトウィンドウを表示しているかどうか
        /// </summary>
        public bool ProjectWindowVisible
        {
            get { return !this.splitContainerH.Panel1Collapsed; }
            set
            {
                // The collapse flag is the inverse of visibility. UpdateUIMask then runs so that
                // UIMaskChange listeners see the new layout.
                this.splitContainerH.Panel1Collapsed = !value;
                this.UpdateUIMask();
            }
        }
        
        /// <summary>
        /// 出力ウィンドウを表示しているかどうか
        /// </summary>
        public bool OutputWindowVisible
        {
            get { return !this.splitContainerV.Panel2Collapsed; }
            set
            {
                // Setting this to true reopens the log grid. AssignStepFunction, CompareTo and
                // UsedStepsUpdate set it so that their output can be seen.
                this.splitContainerV.Panel2Collapsed = !value;
                this.UpdateUIMask();
            }
        }

        /// <summary>
        /// シンボルのリストを取得する
        /// </summary>
        public CustomizableLogicTabSymbolList TabSymbolList
        {
            get { return this.m_tabSymbolList; }
        }

        /// <summary>
        /// 指令割付侯補シンボルのリストを取得する
        /// </summary>
        public CustomizableLogicAssignList AssignList
        {
            get { return this.m_assignList; }
        }

        /// <summary>
        /// エラーのあるステップ情報リスト
        /// </summary>
        public List<CustomizableLogicStepInfo> AssignErrorList
        {
            get { return this.m_listStepError; }
        }

        /// <summary>
        /// 接続インバーター情報
        /// </summary>
        public CustomizableLogicInverterInfo InverterInfo
        {
            get { return this.m_inverterInfo; }
        }
        
        /// <summary>
        /// 機種関連初期値情報を取得する
        /// </summary>
        public CustomizableLogicKisyuIni KisyuIni
        {
            // The ini entry is looked up on every access from the current Kisyu, so it follows
            // ChangeInverter and file loads. MaxMonitorNum treats a null result as one monitor
            // block.
            get { return CustomizableLogicIni.KISYU.GetIni(this.m_inverterInfo.Kisyu); }
        }

        /// <summary>
        /// ステップ最大値
        /// </summary>
        public int MaxNumOfStep
        {
            // This is the step ceiling that AssignStepNo uses for its overflow checks and that
            // UsedStepsUpdate shows next to the used step count.
            get { return m_inverterInfo.MaxNumStep; }
        }
        
        /// <summary>
        /// ステップNoの設定を行っているかどうか
        /// </summary>
        public bool IsStepNoSettingDialogOpening
        {
            // Dialogs are found through FindOpenForm with this form, so dialogs that belong to
            // other project forms do not count.
            get { return (CustomizableLogicStepNoSettingDialog.FindOpenForm(this) != null); }
        }
        
        /// <summary>
        /// ユーザー機能ダイアログが開いているかどうか
        /// </summary>
        public bool IsUserFunctionDialogOpening
        {
            get { return (CustomizableLogicUserFunctionDialog.FindOpenForm(this) != null); }
        }
        
        /// <summary>
        /// ユーザー機能ファンクションコードが存在するかどうか
        /// </summary>
        public bool IsUserFunctionCodeExists
        {
            // The list is null until ShowUserFunctionDialog or WriteToInverterAccess builds it, so
            // this is false before either has run.
            get { return (this.m_userFuncCodeList != null && 0 < this.m_userFuncCodeList.Count); }
        }

        /// <summary>
        /// 検索ダイアログが開いているかどうか
        /// </summary>
        public bool IsSearchDialogOpening
        {
            get { return (CustomizableLogicSearchDialog.FindOpenForm(this) != null); }
        }

        /// <summary>
        /// ファンクションコードコレクションを読取済みかどうか
        /// </summary>
        public bool IsFunctionCodeCollectionReaded
        {
            get { return (this.m_funcCodeCollection != null); }
        }

        /// <summary>
        /// プロジェクトが保護設定されているかどうか
        /// </summary>
        public bool IsProjectLocked
        {
            get { return (this.treeView.IsProjectLocked); }
        }

        /// <summary>
        /// ログ出力する状態かどうか
        /// </summary>
        public bool IsLogOutput
        {
            get
            {
                // Hidden output wins. Otherwise, with regulation off, output is allowed; with
                // regulation on, it is allowed only for an unlocked project with no locked tab
                // page kept. For example, regulation is on and the project is unlocked, but
                // AssignStepNo set LockedTabPageKeeping on entering a locked function block: the
                // result is false, so logs from inside that block are dropped.
                return (!this.m_bLogOutputNotDisplay
                    && (!this.m_bLogOutputRegulation || (!this.IsProjectLocked && this.m_lockedTabPageKeeping == null)));
            }
        }

        /// <summary>
        /// 保護設定されているが表示しているタブページ
        /// </summary>
        public CustomizableLogicTabPage LockedTabPageKeeping
        {
            get { return this.m_lockedTabPageKeeping; }
            // AssignStepNo sets this when it enters a locked function block tab and clears it when
            // it leaves. Each LogOutput* start and end method resets it to null.
            set { this.m_lockedTabPageKeeping = value; }
        }

        /// <summary>
        /// ツールボックスを使用可能かどうか
        /// </summary>
        public bool IsToolBoxVisible
        {
            get { return !this.IsProjectLocked; }
        }

        #endregion

        #region private property

        /// <summary>
        /// 保存先ファイルの選択が必要かどうか
        /// </summary>
        private bool IsSaveFileSelectionNeeded
        {
            // Save falls back to Save As when no save path has been recorded or the recorded file
            // no longer exists on disk.
            get { return (!File.Exists(this.m_strLastSavePath)); }
        }

        /// <summary>
        /// モニターの最大番号
        /// </summary>
        private int MaxMonitorNum
        {
            // This is the smaller of the ini limit and the block count of the model's monitor
            // function code group. For example, an ini limit of 16 with 8 blocks gives 8, and with
            // no KisyuIni the limit is 1.
            get { return Math.Min(CustomizableLogicIni.MONITOR.MaxMonitorSymbol,
                this.KisyuIni != null ? this.KisyuIni.MonitorFunctionCodeGroup.BlockNum : 1); }
        }

        /// <summary>
        /// トレースの最大番号
        /// </summary>
        private int MaxTraceNum
        {
            get { return CustomizableLogicIni.MONITOR.MaxTraceSymbol; }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// プログラムを開く
        /// </summary>
        /// <param name="tvnNode">プログラムノード</param>
        public void OpenProgram(CustomizableLogicTreeNode tvnNode)
        {
            // The tab opens with the form's current grid settings. UpdateData then refreshes the
            // title and the scale label for the newly selected tab.
            this.tabControl.OpenProgram(tvnNode, this.m_bGridLineVisible, this.m_nGridLineInterval);
            this.UpdateData();
            this.UpdateUIMask();
        }

        /// <summary>
        /// 上書き保存
        /// </summary>
        /// <returns>保存成功true 保存しない/保存失敗false</returns>
        public bool Save()
        {
            bool bResult = false;
            // When there is no usable save path, Save As runs instead, so a project that has never
            // been saved to a file asks for one.
            if (this.IsSaveFileSelectionNeeded)
            {
                // ファイル保存先を選択する
                bResult = this.SaveAsProject();
            }
            else
            {
                bResult = this.SaveProject();
            }
            return bResult;
        }

        /// <summary>
        /// 名前を付けて保存
        /// </summary>
        /// <returns>保存成功true 保存しない/保存失敗false</returns>
        public bool SaveAs()
        {
            return this.SaveAsProject();
        }

        /// <summary>
        /// 開く
        /// </summary>
        /// <param name="strFilePath">ファイルパス</param>
        /// <param name="bShowFileOpenErrorMessage">ファイルを開くときエラー表示するときtrue 非表示：false</param>
        /// <returns>成功したときtrue 失敗したときfalse</returns>
        public bool Open(string strFilePath, ref bool bShowFileOpenErrorMessage)
        {
            // Without reading anything, false is returned when another open project form already
            // has this name or when CanOpenProjectFile refuses the file. In both cases a warning
            // has already been shown and bShowFileOpenErrorMessage is cleared, so no second error
            // is shown.
            bool bResult = false;

            // 同名プロジェクトファイルを開いていないかを確認する
            if (FindFormByFileName(Path.GetFileNameWithoutExtension(strFilePath), this) == null)
            {
                if (!CustomizableLogicGlobal.CanOpenProjectFile(strFilePath))
                {
                    bShowFileOpenErrorMessage = false;
                    Common.dispWarning(CustomizableLogicResources.ProjectFile_Size_LimitOver);
                    return false;
                }

                // Results of an earlier comparison are dropped, and the symbols are redrawn
                // without them, before the tree and tabs are replaced.
                this.m_compareResult.Clear();
                this.tabControl.ShowSymbolCompareResult();
                using (new CommonParts.WaitCursor())
                {
                    // ファイルを開く処理
                    bResult = this.ReadFromXml(strFilePath);
                    // ReadFromXml clears the current tree and tabs before it reads. On failure the
                    // form is left with an emptied project and the save path unchanged.
                    if (bResult)
                    {
                        // The opened file becomes the save target, so a later Save writes back to
                        // it without a dialog. The resume path in the ini file is updated as well.
                        this.SetLastSavePath(strFilePath, true);
                        // Kept so that WriteToXml can pass it to DeleteNotEncriptedFile after the
                        // next successful save.
                        this.m_strLastLoadPath = strFilePath;
                        // Passing true rebuilds the tab symbol list first, so the used step count
                        // and execution cycle reflect the loaded symbols. ResumeStepNoDisplay then
                        // redraws the stored step numbers.
                        this.UsedStepsUpdate(true);
                        this.ResumeStepNoDisplay();
                    }
                    // This runs whether or not the read succeeded, because the tree, the tabs and
                    // the flags changed either way.
                    this.UpdateUIMask();
                }
            }
            else
            {
                bShowFileOpenErrorMessage = false;
                Common.dispWarning(string.Format(CustomizableLogicResources.FileOpen_TargetUsed_Format, Path.GetFileNameWithoutExtension(strFilePath)));
            }

            return bResult;
        }

        /// <summary>
        /// ファンクションコード割り付けを行う
        /// </summary>
        public void AssignFunctionCode()
        {
            // Assignment is refused while this form's step number dialog or user function dialog
            // is open.
            if (this.IsStepNoSettingDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.StepNoSettingDialog_Opening1);
                return;
            }

            if (this.IsUserFunctionDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.UserFunctionDialog_Opening1);
                return;
            }

            this.m_compareResult.Clear();
            this.tabControl.ShowSymbolCompareResult();

            // The counters start at zero. ErrorCheck adds to them, and assignment goes ahead only
            // when the error count stays at zero.
            int nErrorCount = 0;
            int nWarningCount = 0;

            // ファンクションコード割り付け処理
            this.AssignStepFunction(false, false, ref nErrorCount, ref nWarningCount);
        }

        /// <summary>
        /// ファンクションコード割り付け処理
        /// </summary>
        /// <param name="bCheckOnly">割り付け処理の途中でエラーが発生した場合、途中で割り付け処理を中断する</param>
        /// <param name="bStartup">起動時の再割付の場合true</param>
        /// <param name="nErrorCount">エラー数</param>
        /// <param name="nWarningCount">警告数</param>
        /// <returns>指令割付結果</returns>
        public AssignResults AssignStepFunction(bool bCheckOnly, bool bStartup, ref int nErrorCount, ref int nWarningCount)
        {
            // eResult starts at Failed_ErrorCheck and moves forward as each stage begins, so the
            // returned value names the stage that stopped the run. With bStartup true no stage
            // runs, and this initial value is returned after the symbol list and step count are
            // refreshed.
            AssignResults eResult = AssignResults.Failed_ErrorCheck;
            bool bError = false;

            // The log grid is opened first so that the check and assignment messages written below
            // are visible.
            this.OutputWindowVisible = true;

            // シンボルを収集
            this.TabSymbolListMake();

            // 使用ステップ数の更新
            this.UsedStepsUpdate(false);

            // ErrorCheck fills this list during the tab control's logic check; this method does
            // not read it again.
            CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol = new CustomizableLogicInputOutputTypeSymbolList();

            // 指令割付処理
            if (!bStartup)
            {
                // Only the path with bStartup false runs the check and the assignment.
                using (new CommonParts.WaitCursor())
                {
                    // Both flags are cleared before checking, so a failed or partial run leaves
                    // the project unassigned and the inverter write marked as not done. That
                    // disables writing and monitoring.
                    this.m_bAssigned = false;
                    this.m_bWriteToInverterFinished = false;

                    // bError is still false at this point. ErrorCheck returns true only when a
                    // startup program exists and no errors were counted.
                    if (!bError && this.ErrorCheck(bCheckOnly, ref listInOutTypeSymbol, ref nErrorCount, ref nWarningCount))
                    {
                        if (!bCheckOnly)
                        {
                            this.LogWriter(this.LogTextAddTime(CustomizableLogicResources.AssignFunctionCode_Start), CustomizableLogicLog.LogTypes.Information);
                        }

                        // ステップNoの割付（演算順決定）
                        this.LogWriterDebug("Automatic Allotment", 1);
                        // Set before AssignStepNo so that a failure in step numbering reports
                        // Failed_StepNoAssign.
                        eResult = AssignResults.Failed_StepNoAssign;
                        // AssignStepNo returns true on error. A numbering failure adds exactly one
                        // to the error count, however many symbols were involved.
                        bError = this.AssignStepNo(bCheckOnly);
                        if (bError)
                        {
                            nErrorCount++;
                        }

                        if (!bError)
                        {
                            // ファンクションコードの割付
                            eResult = AssignResults.Failed_FunctionCodeAssign;

                            // Only the symbols the assign list marks as function code targets are
                            // taken. Sorting them first sets the order in which AssignFunctionCode
                            // gives them codes.
                            CustomizableLogicStepInfoList listSortAssignFunctonCodeAssignTarget = this.m_assignList.GetFunctonCodeAssignTargetList();
                            listSortAssignFunctonCodeAssignTarget.Sort();
                            if (listSortAssignFunctonCodeAssignTarget.AssignFunctionCode(this.KisyuIni, this))
                            {
                                // The form flag and the tree and tab Assigned flags are all set,
                                // because IsAssigned requires all three.
                                this.m_bAssigned = true;
                                this.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Assigned, true);
                                eResult = AssignResults.Succeeded;
                            }
                        }
                    }
                }

                // In check-only mode nothing is logged, so a caller gets a silent check and reads
                // only the counts and the result.
                if (!bCheckOnly)
                {
                    this.LogWriterDebug("Automatic Allotment Progress : " + eResult.ToString(), 1);
                    // Each outcome gets one summary line. Success is logged as information, a
                    // missing logic symbol or a failed check as a warning, and a numbering or
                    // function code failure as an error.
                    if (!bError && eResult == AssignResults.Succeeded)
                    {
                        this.LogWriter(this.LogTextAddTime(CustomizableLogicResources.AssignFunctionCode_End), CustomizableLogicLog.LogTypes.Information);
                    }
                    else if (eResult == AssignResults.Failed_NotLogicSymbol)
                    {
                        this.LogWriter(this.LogTextAddTime(CustomizableLogicResources.OutputText_ProjectLogicSymbolNotSet), CustomizableLogicLog.LogTypes.Warning);
                    }
                    else if (eResult == AssignResults.Failed_ErrorCheck)
                    {
                        this.LogWriter(this.LogTextAddTime(CustomizableLogicResources.AssignFunctionCode_CheckError), CustomizableLogicLog.LogTypes.Warning);
                    }
                    else
                    {
                        this.LogWriter(this.LogTextAddTime(CustomizableLogicResources.AssignFunctionCode_Error), CustomizableLogicLog.LogTypes.Error);
                    }
                }

                // Refreshes the write, compare and monitor controls now that m_bAssigned may have
                // changed.
                this.UpdateUIMask();
            }

            // A separator is added only after a run that is not check-only, and only when the grid
            // already has rows.
            if (this.dataGridView_Output.Rows.Count > 0 && !bCheckOnly)
            {
                LogWriter(CustomizableLogicResources.Output_LogicCheckSeparator, CustomizableLogicLog.LogTypes.None);
            }

            return eResult;
        }
        
        /// <summary>
        /// タブ上のシンボルリストの作成を行う
        /// </summary>
        public void TabSymbolListMake()
        {
            // The priority counter starts at 1 and is passed by reference through each program in
            // tree priority order, so numbering continues across programs instead of restarting.
            int nPriorityCount = 1;
            // Cleared first because the tab control's TabSymbolListMake adds to this list.
            this.m_tabSymbolList.Clear();
            this.tabControl.TabSymbolListMake(this, this.treeView.GetProgramNodeListPriorityOrder(), ref nPriorityCount);

            // The old list is replaced, not emptied: an open step-number dialog still shows its rows.
            this.m_assignList = this.m_tabSymbolList.GetAssignList();
        }

        /// <summary>
        /// ステップを割り付ける
        /// </summary>
        public void AssignStepNo()
        {
            // The step number dialog is refused while the user function dialog or the search
            // dialog is open.
            if (IsUserFunctionDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.UserFunctionDialog_Opening1);
                return;
            }

            if (IsSearchDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.SearchDialog_Opening1);
                return;
            }

            using (new CommonParts.WaitCursor())
            {
                // There is at most one step number dialog per form: if one is already open it is
                // brought to the front instead of creating another.
                CustomizableLogicStepNoSettingDialog dialogOpen = CustomizableLogicStepNoSettingDialog.FindOpenForm(this);
                if (dialogOpen != null)
                {
                    dialogOpen.BringToFront();
                    return;
                }

                CustomizableLogicStepNoSettingDialog stepNoSettingDialog = new CustomizableLogicStepNoSettingDialog(this);
                // Shown modeless with this form as owner, so editing continues.
                // AssignFunctionCode, WriteToInverter, StartMonitor and CanClose check whether it
                // is open.
                stepNoSettingDialog.Show(this);
            }
        }

        /// <summary>
        /// 比較を行う
        /// </summary>
        public void Compare()
        {
            // Comparison needs the function code definitions, so it stops early with an internal
            // error warning when the collection was never opened.
            if (this.m_funcCodeCollection == null)
            {
                Common.dispWarning(CustomizableLogicResources.InternalError_FuncFileIsNull);
                return;
            }

            // The select dialog is given the previous result so that it can offer showing it
            // again.
            using (CustomizableLogicCompareSelectDialog dialog = new CustomizableLogicCompareSelectDialog(this.m_compareResult))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    bool bResult = false;

                    switch (dialog.SelectedMode)
                    {
                        case CustomizableLogicCompareSelectDialog.Modes.Inverter:
                            //H101
                            Dialog_GModel dlgg = new Dialog_GModel(this.comboBox_INV_Target.SelectedIndex, this.MdiParent);
                            // Dialog_GModel is shown only when CheckH101 returns true. Cancelling
                            // it returns at once, without refreshing the UI mask.
                            if (dlgg.CheckH101())
                            {
                                dlgg.StartPosition = FormStartPosition.CenterParent;
                                if (DialogResult.Cancel == dlgg.ShowDialog())
                                {
                                    return;
                                }
                            }
                            // TP接続対応
                            if (API.TouchPanel_Connect_Check() == 1)
                            {
                                // When the touch panel reports connected, the comparison targets
                                // the keypad and the touch panel caption is used as the
                                // destination name. Otherwise it targets the inverter and the enum
                                // name is used as the destination name.
                                bResult = this.CompareTo(CustomizableLogicDef.CompareTargets.Keypad, string.Format("{0}", CustomizableLogicResources.Compare_TP));
                            }
                            else
                            {
                                bResult = this.CompareTo(CustomizableLogicDef.CompareTargets.Inverter, string.Format("{0}", CustomizableLogicDef.CompareTargets.Inverter));
                            }
                            break;

                        case CustomizableLogicCompareSelectDialog.Modes.File:
                            // The destination name is the full path of the chosen file, which
                            // CompareToFile then reads.
                            bResult = this.CompareTo(CustomizableLogicDef.CompareTargets.File, dialog.SelectedFilePath);
                            break;

                        case CustomizableLogicCompareSelectDialog.Modes.Result:
                            // Result mode runs no comparison and shows the stored result again.
                            bResult = true;
                            break;
                    }

                    this.UpdateUIMask();
                    if (bResult)
                    {
                        // The result dialog appears only after a successful comparison or when the
                        // previous result was requested.
                        this.ShowCompareResult();
                    }
                }
            }
        }

        /// <summary>
        /// ファンクションコード、定数をインバーターに書込む
        /// </summary>
        /// <remarks>
        /// インバーターが通信中の場合は、強制終了させ、再接続して書込む
        /// </remarks>
        public void WriteToInverter()
        {
            if (this.IsStepNoSettingDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.StepNoSettingDialog_Opening1);
                return;
            }
            if (this.IsUserFunctionDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.UserFunctionDialog_Opening1);
                return;
            }

            using (new CommonParts.WaitCursor())
            {
                // Nothing happens when CustomizableLogicFunc.IsCustomizableLogicInverterAccessOK
                // refuses access.
                if (CustomizableLogicFunc.IsCustomizableLogicInverterAccessOK())
                {
                    try
                    {
                        //H101
                        Dialog_GModel dlg = new Dialog_GModel(this.comboBox_INV_Target.SelectedIndex, this.MdiParent);
                        // Same gate as in Compare: the dialog appears only when CheckH101 is true,
                        // and Cancel leaves the method.
                        if (dlg.CheckH101())
                        {
                            dlg.StartPosition = FormStartPosition.CenterParent;
                            if (DialogResult.Cancel == dlg.ShowDialog())
                            {
                                return;
                            }
                        }

                        //====================================
                        // 書込むインバーター
                        //====================================
                        this.StartStopConnectCheck(false);
                        // The background connection check is paused first, so it does not use the
                        // port while this write holds it through StartCommunicationWithPortLock.
                        PrdAdaptor.StartCommunicationWithPortLock(this, (int)this.comboBox_INV_Target.getSelectedKyoku());

                        //====================================
                        // 書込み開始
                        //====================================
                        this.WriteToInverterAccess();

                        this.UpdateUIMask();
                    }
                    finally
                    {
                        //====================================
                        // 後始末
                        //====================================
                        PrdAdaptor.EndCommunication(this);
                        // The finally block ends communication and resumes the connection check on
                        // every exit from the try block, including the return after Cancel and any
                        // exception raised while writing.
                        StartStopConnectCheck(true);
                    }
                }
            }
        }

        /// <summary>
        /// モニターの実行、停止を行う
        /// </summary>
        public void StartStopMonitor()
        {
            // 開始済み
            if (this.IsMonitoring)
            {
                this.StopMonitor();
            }
            // 停止済み
            else
            {
                this.StartMonitor();
            }
        }

        /// <summary>
        /// モニター値表示の登録を行う
        /// </summary>
        /// <param name="monitorControl">モニターコントロール</param>
        /// <param name="bShowWarningMessage">警告メッセージを表示するかどうか</param>
        /// <returns>登録できた場合true、登録上限を超えた場合false</returns>
        public bool RegistMonitorTarget(CustomizableLogicMonitorControl monitorControl, bool bShowWarningMessage)
        {
            bool bResult = false;

            // This lock is shared with monitorWolker_FunctionCodeRequest and
            // displayWolker_MonitorControlRequest, which read the list while monitoring.
            lock (this.m_monitorControlList)
            {
                // The limit is the one SetMaxMontorNum took from MaxMonitorNum. With a limit of 8
                // and 8 controls registered, the ninth is refused.
                if (!this.m_monitorControlList.IsMaxMonitorNum)
                {
                    this.m_monitorControlList.Add(monitorControl);
                    bResult = true;
                }
            }

            // The warning is raised after the lock is released, so a worker handler waiting on the
            // list is not held while the message box is open.
            if (bShowWarningMessage && !bResult)
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Monitor_MaxNumOver, this.MaxMonitorNum));
            }

            return bResult;
        }

        /// <summary>
        /// モニター値表示の登録解除を行う
        /// </summary>
        /// <param name="monitorControl">モニターコントロール</param>
        public void ReleaseMonitorTarget(CustomizableLogicMonitorControl monitorControl)
        {
            lock (this.m_monitorControlList)
            {
                this.m_monitorControlList.Remove(monitorControl);
            }
        }

        /// <summary>
        /// モニター値表示の登録切り替えを行う
        /// </summary>
        /// <param name="monitorControl">モニターコントロール</param>
        public void SwitchMonitorTarget(CustomizableLogicMonitorControl monitorControl)
        {
            // A control that is already registered is removed; any other is added, with a warning
            // if the list is full.
            if (this.m_monitorControlList.Contains(monitorControl))
            {
                this.ReleaseMonitorTarget(monitorControl);
            }
            else
            {
                this.RegistMonitorTarget(monitorControl, true);
            }
        }

        /// <summary>
        /// トレース値の登録を行う
        /// </summary>
        /// <param name="monitorControl">トレースコントロール</param>
        /// <param name="bShowWarningMessage">警告メッセージを表示するかどうか</param>
        /// <returns>登録できた場合true、登録上限を超えた場合false</returns>
        public bool RegistTraceTarget(CustomizableLogicMonitorControl monitorControl, bool bShowWarningMessage)
        {
            bool bResult = false;

            // The trace list has no lock; neither worker handler in this form reads it.
            if (!this.m_traceControlList.IsMaxMonitorNum)
            {
                this.m_traceControlList.Add(monitorControl);
                bResult = true;
            }
            else
            {
                // When the list is full, a warning naming MaxTraceNum is shown and false is
                // returned.
                Common.dispWarning(string.Format(CustomizableLogicResources.Trace_MaxNumOver, this.MaxTraceNum));
            }

            return bResult;
        }

        /// <summary>
        /// トレース値の登録解除を行う
        /// </summary>
        /// <param name="monitorControl">トレースコントロール</param>
        public void ReleaseTraceTarget(CustomizableLogicMonitorControl monitorControl)
        {
            this.m_traceControlList.Remove(monitorControl);
        }

        /// <summary>
        /// トレースの登録切り替えを行う
        /// </summary>
        /// <param name="monitorControl">トレースコントロール</param>
        public void SwitchTraceTarget(CustomizableLogicMonitorControl monitorControl)
        {
            if (this.m_traceControlList.Contains(monitorControl))
            {
                this.ReleaseTraceTarget(monitorControl);
            }
            else
            {
                this.RegistTraceTarget(monitorControl, true);
            }
        }

        /// <summary>
        /// トレースのオフラインファイルを保存する
        /// </summary>
        public void SaveTraceMonitorFile()
        {
            // When no trace target is registered, nothing is written and a prompt to select one is
            // shown.
            if (0 < this.m_traceControlList.Count)
            {
                using (new CommonParts.WaitCursor())
                {
                    CstmzRtmWaveInfo rtmInfo = new CstmzRtmWaveInfo();
                    rtmInfo.ProjectName = this.treeView.ProjectName;
                    // The loader model code is narrowed to a byte and the generation is set to 0
                    // before the registered traces add their function codes.
                    rtmInfo.Kisyu = (byte)this.m_inverterInfo.Kisyu.GetLoaderKisyuCode();
                    rtmInfo.Generation = (byte)0;
                    this.m_traceControlList.CollectTraceFunctionCode(rtmInfo);
                    rtmInfo.Sort();

                    // On failure the error names the path from CstmzRtmWaveInfo.GetFilePath, since
                    // the save takes no path from this form.
                    if (rtmInfo.Save())
                    {
                        Common.dispInfoOK(string.Format(CustomizableLogicResources.Trace_Save_Format, rtmInfo.ProjectName));
                    }
                    else
                    {
                        CustomizableLogicMsgBox.ShowFileWriteFailed(CstmzRtmWaveInfo.GetFilePath());
                    }
                }
            }
            else
            {
                Common.dispWarning(CustomizableLogicResources.Trace_PleaseSelect);
            }
        }

        /// <summary>
        /// 検索ダイアログを表示する
        /// </summary>
        public void ShowSearchDialog()
        {
            CustomizableLogicSearchDialog.ShowOrActive(this);
        }

        /// <summary>
        /// シンボル検索用のコレクションをクリアする
        /// </summary>
        public void ClearSearchSymbolCollection()
        {
            try
            {
                // The search dialog's results and the collection are cleared together under the
                // collection lock, so the next search rebuilds the collection from the current
                // tabs. Any exception is discarded.
                lock (this.m_searchSymbolCollection)
                {
                    CustomizableLogicSearchDialog.ClearSearchResult(this);
                    this.m_searchSymbolCollection.Clear();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// シンボルを検索する
        /// </summary>
        /// <param name="search">検索条件</param>
        /// <param name="bFindNext">次を検索するかどうか</param>
        /// <returns>見つかったシンボル 見つからなかった：null</returns>
        public CustomizableLogicSymbolControl SearchSymbol(ICustomizableLogicSearch search, bool bFindNext)
        {
            CustomizableLogicSymbolControl targetSymbol = null;

            try
            {
                lock (this.m_searchSymbolCollection)
                {
                    // The collection is built lazily on the first search after a clear. Created
                    // stays false if building fails, so the next call tries again.
                    if (!this.m_searchSymbolCollection.Created)
                    {
                        this.CreateSearchSymbolCollection();
                    }

                    // The search starts from the first selected symbol of the current tab, or from
                    // null when nothing is selected. bFindNext is passed on unchanged.
                    targetSymbol = this.m_searchSymbolCollection.SearchSymbol(search, this.GetSearchStartSymbol(), bFindNext);
                }
            }
            catch (Exception)
            {
            }

            // Null when nothing matched, or when the search threw, since exceptions are discarded
            // above.
            return targetSymbol;
        }

        /// <summary>
        /// シンボルをすべて検索する
        /// </summary>
        /// <param name="search">検索条件</param>
        /// <returns>見つかったシンボル すべての条件を満たしたシンボルがない場合：0</returns>
        public List<CustomizableLogicSearchResult> SearchAllSymbols(ICustomizableLogicSearch search)
        {
            List<CustomizableLogicSearchResult> results = null;

            try
            {
                lock (this.m_searchSymbolCollection)
                {
                    if (!this.m_searchSymbolCollection.Created)
                    {
                        this.CreateSearchSymbolCollection();
                    }

                    results = this.m_searchSymbolCollection.SearchAllSymbols(search);
                }
            }
            catch (Exception)
            {
            }

            // Null, not an empty list, when building or searching threw.
            return results;
        }

        /// <summary>
        /// 他タブシンボルがつながっている接続元のシンボルを検索する
        /// </summary>
        /// <param name="tabPage">操作コントロールのタブページ</param>
        /// <param name="inoutControl">操作コントロール</param>
        /// <returns>見つかったシンボル すべての条件を満たしたシンボルがない場合：null</returns>
        public CustomizableLogicSymbolControl SearchLinkFrom(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl inoutControl)
        {
            CustomizableLogicSymbolControl targetSymbol = null;

            try
            {
                lock (this.m_searchSymbolCollection)
                {
                    if (!this.m_searchSymbolCollection.Created)
                    {
                        this.CreateSearchSymbolCollection();
                    }

                    targetSymbol = this.m_searchSymbolCollection.SearchLinkFrom(tabPage, inoutControl);
                }
            }
            catch (Exception)
            {
            }

            return targetSymbol;
        }

        /// <summary>
        /// 他タブシンボルがつながっている接続先のシンボルを検索する
        /// </summary>
        /// <param name="tabPage">操作コントロールのタブページ</param>
        /// <param name="inoutControl">操作コントロール</param>
        /// <returns>見つかったシンボル すべての条件を満たしたシンボルがない場合：null</returns>
        public CustomizableLogicSymbolControl SearchLinkTo(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl inoutControl)
        {
            CustomizableLogicSymbolControl targetSymbol = null;

            try
            {
                lock (this.m_searchSymbolCollection)
                {
                    if (!this.m_searchSymbolCollection.Created)
                    {
                        this.CreateSearchSymbolCollection();
                    }

                    targetSymbol = this.m_searchSymbolCollection.SearchLinkTo(tabPage, inoutControl);
                }
            }
            catch (Exception)
            {
            }

            return targetSymbol;
        }

        /// <summary>
        /// ユーザー機能ダイアログを表示する
        /// </summary>
        public void ShowUserFunctionDialog()
        {
            // The user function list is rebuilt from the model's settings and the current
            // collection on every call. The dialog is shown only when that list has entries;
            // otherwise nothing happens.
            this.m_userFuncCodeList = this.KisyuIni.UserFunctionSetting.CreateFunctionCodeList(this.m_funcCodeCollection);
            if (this.IsUserFunctionCodeExists)
            {
                CustomizableLogicUserFunctionDialog dialog = CustomizableLogicUserFunctionDialog.ShowOrActive(this);
                // The dialog gets the selected target with its index and text, plus the MDI
                // parent, so it works against the same inverter as this form.
                dialog.SetDataSource(
                    this.comboBox_INV_Target.getSelectedKyoku(),
                    this.comboBox_INV_Target.SelectedIndex,
                    this.comboBox_INV_Target.Text,
                    this.MdiParent,
                    this.m_userFuncCodeList);
            }
        }

        /// <summary>
        /// シンボル検索を行い、出力コントロールの配列情報を返す
        /// </summary>
        /// <returns>出力コントロールの配列情報</returns>
        public List<CustomizableLogicInOutControl> SearchOutSymbols()
        {
            // Starts as an empty list, so callers get an empty list rather than null if building
            // or searching throws.
            List<CustomizableLogicInOutControl> listResults = new List<CustomizableLogicInOutControl>();

            try
            {
                lock (this.m_searchSymbolCollection)
                {
                    if (!this.m_searchSymbolCollection.Created)
                    {
                        this.CreateSearchSymbolCollection();
                    }

                    listResults = this.m_searchSymbolCollection.SearchOutSymbols();
                }
            }
            catch (Exception)
            {
            }

            return listResults;
        }

        /// <summary>
        /// 指定したファンクションコードの最後に読込んだファンクションファンクションコードのコレクションを取得する
        /// </summary>
        /// <param name="functionCodeList">ファンクションコードのリスト</param>
        /// <returns>最後に読込んだファンクションコード 最後に読込んだモニター値がまだないファンクションコードがある場合：null</returns>
        public PrdParaMonFuncList GetLastMonitorFuncCodeList(List<string> functionCodeList)
        {
            PrdParaMonFuncList monitorFuncCodeList = new PrdParaMonFuncList();

            // The same lock guards MonitorProgress, which writes the values, and DisplayProgress,
            // which reads them.
            lock (this.m_monitorFuncCodeManager)
            {
                foreach (string strFuncCode in functionCodeList)
                {
                    PrdParaFuncCode monitorFuncCode = this.m_monitorFuncCodeManager.GetFuncCode(strFuncCode);
                    if (monitorFuncCode != null)
                    {
                        monitorFuncCodeList.Add(monitorFuncCode);
                    }
                    else
                    {
                        // All or nothing: the first code without a value yet makes the whole
                        // result null. For codes A and B with only A read so far, the result is
                        // null, not a list holding A.
                        return null;
                    }
                }
            }

            return monitorFuncCodeList;
        }

        /// <summary>
        /// インバーターを切り替える
        /// </summary>
        /// <param name="newInverterInfo">新規のインバーター情報</param>
        public void ChangeInverter(CustomizableLogicInverterInfo newInverterInfo)
        {
            // The inverter info is filled first, because the toolbox switch, both limits and
            // UpdateFuncCodeCollection all read it.
            this.m_inverterInfo.CopyFrom(newInverterInfo);

            CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
            if (toolBox != null)
            {
                toolBox.SwitchProject(this);
            }

            this.m_monitorControlList.SetMaxMontorNum(MaxMonitorNum);
            this.m_traceControlList.SetMaxMontorNum(MaxTraceNum);
            // Clearing the tree and tab Assigned flags makes IsAssigned false, so the project must
            // be assigned again before writing, comparing or monitoring.
            this.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Assigned, false);
            // When the collection for the new inverter cannot be opened the form closes itself;
            // otherwise the tab control is told about the new inverter.
            if (this.UpdateFuncCodeCollection())
            {
                this.tabControl.ChangeInverter(newInverterInfo);
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// ファンクションコードコレクションを取得する
        /// </summary>
        /// <returns>ファンクションコードコレクション</returns>
        public CustomizableLogicWrapFuncCodeCollection GetFuncCodeCollection()
        {
            return this.m_funcCodeCollection;
        }

        /// <summary>
        /// ファンクションコードを検索する
        /// </summary>
        /// <param name="strFunctionCode">ファンクションコード</param>
        /// <returns>ファンクションコード</returns>
        public CustomizableLogicWrapFuncCode FindFuncCode(string strFunctionCode)
        {
            CustomizableLogicWrapFuncCode funcCode = null;

            if (this.m_funcCodeCollection != null)
            {
                // Null whenever no collection is open.
                funcCode = this.m_funcCodeCollection.getFuncCode(strFunctionCode);
            }

            return funcCode;
        }

        /// <summary>
        /// グリッド線の設定を行う
        /// </summary>
        /// <param name="bVisible">表示状態</param>
        /// <param name="nInterval">間隔</param>
        public void SetGridLine(bool bVisible, int nInterval)
        {
            // The settings are stored so that later OpenProgram calls and the grid property dialog
            // use them, and then they are applied to the tabs already open.
            this.m_bGridLineVisible = bVisible;
            this.m_nGridLineInterval = nInterval;
            this.tabControl.ShowGridLine(this.m_bGridLineVisible, this.m_nGridLineInterval);
        }

        /// <summary>
        /// プロジェクトファイルのサイズを取得する
        /// </summary>
        /// <returns>プロジェクトファイルのサイズ</returns>
        public long GetProjectFileBytets()
        {
            long lBytes = this.m_lProjectFileBytes;

            // The size read from disk is used only while the project is saved and a positive size
            // has been recorded. Otherwise an estimate is built from the current symbols.
            if (lBytes <= 0 || !IsSaved)
            {
                // シンボルを収集
                this.TabSymbolListMake();

                // The estimate is header bytes plus symbol count times bytes per symbol. With a
                // 1000-byte header, 200 bytes per symbol and 50 symbols, it is 1000 + 50 × 200 =
                // 11000.
                lBytes = 0;

                // ヘッダーサイズ
                lBytes += CustomizableLogicIni.CSTMINF.ProjectFileHeaderBytes;

                // シンボル数×サイズ
                lBytes += this.m_tabSymbolList.TabSymbolList.Count * CustomizableLogicIni.CSTMINF.ProjectFileSymbolBytes;
            }

            return lBytes;
        }

        /// <summary>
        /// ノードを削除可能かどうか
        /// </summary>
        /// <param name="tvnNode">監視対象のノード</param>
        /// <returns>削除してもよいときtrue</returns>
        public bool DeleteTreeNodePossibleUndo(CustomizableLogicTreeNode tvnNode)
        {
            bool bResult = false;

            try
            {
                // The node's descendants are collected and the node itself appended, so its own
                // tab is closed last.
                List<CustomizableLogicTreeNode> targetList = CommonParts.ControlFunc.GetChildNodeList<CustomizableLogicTreeNode>(tvnNode, 0);
                targetList.Add(tvnNode);

                foreach (CustomizableLogicTreeNode tvnDelteNode in targetList)
                {
                    // メソッド内例外のため
                    try
                    {
                        // Each close has its own try, so one failing tab does not stop the others
                        // from closing.
                        tabControl.CloseProgram(tvnDelteNode);
                    }
                    catch
                    {
                    }
                }

                // The tree's DeletePossibleUndo decides the result; any exception makes it false.
                bResult = treeView.DeletePossibleUndo(tvnNode);
            }
            catch (Exception)
            {
            }

            return bResult;
        }

        /// <summary>
        /// ノードを元に戻す
        /// </summary>
        /// <param name="tvnNode">ノード</param>
        /// <returns>処理成否</returns>
        /// <remarks>
        /// <para>クリップボードクラスの内部で使用</para>
        /// <para>当クラス内部では使用していない</para>
        /// </remarks>
        public bool UndoDeleteTreeNode(CustomizableLogicTreeNode tvnNode)
        {
            bool bResult = false;

            try
            {
                bResult = this.treeView.UndoDelete(tvnNode);
            }
            catch (Exception)
            {
            }

            return bResult;
        }

        #region WriteLogFile

        /// <summary>
        /// ログ情報付きのテキストを取得する
        /// </summary>
        /// <param name="str">テキスト</param>
        /// <returns>ログ情報付きテキスト</returns>
        public string LogTextAddTime(string str)
        {
            // The current time is formatted with Output_TimeFormat_LogTime and placed with the
            // text into Output_LogicCheckFormatTime.
            return string.Format(CustomizableLogicResources.Output_LogicCheckFormatTime, DateTime.Now.ToString(CustomizableLogicResources.Output_TimeFormat_LogTime), str);
        }

        /// <summary>
        /// デバッグ用のログを出力する
        /// </summary>
        /// <param name="strMessage">メッセージ</param>
        /// <param name="logLevel">ログレベル</param>
        public void LogWriterDebug(string strMessage, int logLevel)
        {
            // Debug entries go through the same level filter as the other types, compared against
            // CustomizableLogicIni.LOG.DebugLevel.
            this.LogWriter(new CustomizableLogicLog(strMessage, CustomizableLogicLog.LogTypes.Debug, logLevel, string.Empty));
        }

        /// <summary>
        /// エラーログを出力する
        /// </summary>
        /// <param name="strMessage">メッセージ</param>
        public void LogWriterError(string strMessage)
        {
            this.LogWriter(strMessage, CustomizableLogicLog.LogTypes.Error);
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        /// <param name="strMessage">メッセージ</param>
        /// <param name="logType">ログタイプ</param>
        public void LogWriter(string strMessage, CustomizableLogicLog.LogTypes logType)
        {
            // Level 0 passes the filter whenever the configured level for the type is 0 or more.
            this.LogWriter(strMessage, logType, 0);
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        /// <param name="strMessage">メッセージ</param>
        /// <param name="logType">ログタイプ</param>
        /// <param name="logLevel">レベル</param>
        public void LogWriter(string strMessage, CustomizableLogicLog.LogTypes logType, int logLevel)
        {
            this.LogWriter(new CustomizableLogicLog(strMessage, logType, logLevel, string.Empty));
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        /// <param name="log">ログ</param>
        public void LogWriter(CustomizableLogicLog log)
        {
            // Any exception from Invoke or AddLog is discarded, so logging never interrupts its
            // caller.
            try
            {
                // Invoke needs a window handle, so logs that arrive before the form or the grid
                // has one are dropped.
                if (!IsHandleCreated || !dataGridView_Output.IsHandleCreated)
                {
                    return;
                }
                if (log != null)
                {
                    // Error and None are written without a level check. Information, Warning and
                    // Debug are written only when their level is at or below the ini level for
                    // that type. For example, a Debug log of level 5 is written only when
                    // DebugLevel is 5 or more.
                    switch (log.LogType)
                    {
                        case CustomizableLogicLog.LogTypes.Error:
                            // Invoke runs AddLog on the UI thread and waits for it, so both worker
                            // threads and the UI thread can log.
                            this.Invoke(new LogWriteDelegate(this.AddLog), log);
                            break;

                        case CustomizableLogicLog.LogTypes.Information:
                            if (log.LogLevel <= CustomizableLogicIni.LOG.InformationLevel)
                            {
                                this.Invoke(new LogWriteDelegate(this.AddLog), log);
                            }
                            break;

                        case CustomizableLogicLog.LogTypes.Warning:
                            if (log.LogLevel <= CustomizableLogicIni.LOG.WarningLevel)
                            {
                                this.Invoke(new LogWriteDelegate(this.AddLog), log);
                            }
                            break;

                        case CustomizableLogicLog.LogTypes.Debug:
                            if (log.LogLevel <= CustomizableLogicIni.LOG.DebugLevel)
                            {
                                this.Invoke(new LogWriteDelegate(this.AddLog), log);
                            }
                            break;

                        case CustomizableLogicLog.LogTypes.None:
                            this.Invoke(new LogWriteDelegate(this.AddLog), log);
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// キー入力を取得するコントロールからフォーカスを外す
        /// </summary>
        /// <returns>フォーカスを外せた場合true 外さなかった場合false</returns>
        public bool EscapeFocus()
        {
            // Focus moves to the outer split container, which takes it away from whichever control
            // was receiving key input.
            return this.splitContainerV.Focus();
        }

        /// <summary>
        /// プロジェクトのプロパティを表示
        /// </summary>
        /// <returns>OKが押された時、true</returns>
        public bool ShowProjectPropertyDialog()
        {
            return this.treeView.ShowProjectPropertyDialog();
        }

        /// <summary>
        /// 同名シンボルのログ出力規制を開始
        /// </summary>
        public void LogOutputRegulationStart()
        {
            // With regulation on, IsLogOutput also depends on the project lock and on
            // LockedTabPageKeeping, which is reset here.
            this.m_bLogOutputRegulation = true;
            this.m_lockedTabPageKeeping = null;
        }

        /// <summary>
        /// 同名シンボルのログ出力規制を終了
        /// </summary>
        public void LogOutputRegulationEnd()
        {
            this.m_bLogOutputRegulation = false;
            this.m_lockedTabPageKeeping = null;
        }

        /// <summary>
        /// ログ出力非表示開始
        /// </summary>
        public void LogOutputNotDisplayStart()
        {
            // Hiding output overrides regulation, so regulation is switched off as well and the
            // kept page is cleared.
            this.m_bLogOutputNotDisplay = true;
            this.m_bLogOutputRegulation = false;
            this.m_lockedTabPageKeeping = null;
        }

        /// <summary>
        /// ログ出力非表示終了
        /// </summary>
        public void LogOutputNotDisplayEnd()
        {
            this.m_bLogOutputNotDisplay = false;
            this.m_bLogOutputRegulation = false;
            this.m_lockedTabPageKeeping = null;
        }

        /// <summary>
        /// ロックのためのプロジェクトを保存する
        /// </summary>
        /// <returns>true 成功 false 失敗</returns>
        public bool SaveProjectForLocked()
        {
            bool bResult = false;

            string strMessageFormat;
            // The prompt text depends on whether there are unsaved changes; in either case OK
            // saves.
            if (this.IsSaved)
            {
                strMessageFormat = CustomizableLogicResources.Common_Save_ForLockingProject;
            }
            else
            {
                strMessageFormat = CustomizableLogicResources.Common_SaveChange_Format_Locked;
            }

            switch (Common.dispInfoOKCancel(string.Format(strMessageFormat, this.FileName)))
            {
                case DialogResult.OK:
                    // Save may open a Save As dialog, and cancelling that returns false.
                    bResult = Save();
                    break;
                case DialogResult.Cancel:
                    bResult = false;
                    break;
            }

            return bResult;
        }

        #endregion

        #region Static Method

        /// <summary>
        /// 他のインスタンスを検索する
        /// </summary>
        /// <param name="frmThis">問合せ元のコントロール</param>
        /// <returns>オブジェクトリスト</returns>
        public static List<CustomizableLogicForm> FindInstance(CustomizableLogicForm frmThis)
        {
            List<CustomizableLogicForm> targetList = new List<CustomizableLogicForm>();

            // Application.OpenForms lists every open form of the application, so any other project
            // form is found.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is CustomizableLogicForm && frm != frmThis)
                {
                    targetList.Add(frm as CustomizableLogicForm);
                }
            }

            return targetList;
        }

        /// <summary>
        /// ファイル名で一致するプロジェクトファイルのフォームを取得する
        /// </summary>
        /// <param name="strFileName">ファイル名(拡張子込み)</param>
        /// <param name="bypass">比較対象外のコントロール</param>
        /// <returns>一致するプロジェクトのサブフォーム</returns>
        public static CustomizableLogicForm FindFormByFileName(string strFileName, CustomizableLogicForm bypass)
        {
            foreach (CustomizableLogicForm frm in ControlFunc.GetOpenFormList<CustomizableLogicForm>())
            {
                // The comparison ignores case. Callers in this form pass the name without its
                // extension, matching FileName as SetLastSavePath sets it, and bypass lets a form
                // skip itself.
                if (frm.FileName.Equals(strFileName, StringComparison.OrdinalIgnoreCase) && frm != bypass)
                {
                    return frm;
                }
            }
            return null;
        }

        /// <summary>
        /// モニター中のプロジェクトがあるかどうかを確認する
        /// </summary>
        /// <returns>モニター中のプロジェクトがある場合true、ない場合false</returns>
        public static bool IsMonitoringFormExists()
        {
            foreach (CustomizableLogicForm frm in ControlFunc.GetOpenFormList<CustomizableLogicForm>())
            {
                if (frm.IsMonitoring)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ステップNoの割付ダイアログを開いているプロジェクトがあるかどうかを確認する
        /// </summary>
        /// <returns>ステップNo割付ダイアログを開いているプロジェクトがある場合true、ない場合false</returns>
        public static bool IsStepNoSettingDialogOpeningFormExists()
        {
            foreach (CustomizableLogicForm frm in ControlFunc.GetOpenFormList<CustomizableLogicForm>())
            {
                if (frm.IsStepNoSettingDialogOpening)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ユーザー機能関連のダイアログを開いているプロジェクトがあるかどうかを確認する
        /// </summary>
        /// <returns>ユーザー機能関連のダイアログを開いているプロジェクトがある場合true、ない場合false</returns>
        public static bool IsUserFunctionDialogOpeningFormExists()
        {
            foreach (CustomizableLogicForm frm in ControlFunc.GetOpenFormList<CustomizableLogicForm>())
            {
                if (frm.IsUserFunctionDialogOpening)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// すべてのオブジェクトを閉じることができるかどうか
        /// </summary>
        /// <returns>すべて閉じることができる場合true</returns>
        public static bool CanCloseAllForms()
        {
            foreach (CustomizableLogicForm frm in ControlFunc.GetOpenFormList<CustomizableLogicForm>())
            {
                // Stops at the first form that refuses, so later forms are not asked and show no
                // prompts.
                if (!frm.CanClose())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 開いている全てのプロジェクトのモニターを停止する
        /// </summary>
        public static void StopAllMonitor()
        {
            foreach (CustomizableLogicForm frm in ControlFunc.GetOpenFormList<CustomizableLogicForm>())
            {
                // StopMonitor only requests cancellation, so workers may still be running when
                // this returns.
                frm.StopMonitor();
            }
        }

        #endregion

        #region private Method

        /// <summary>
        /// 画面上の入力ができるかどうかを更新する
        /// </summary>
        private void UpdateUIMask()
        {
            this.button_Write.Enabled = this.CanWriteToInverter;

            //TP接続してしている場合、モニター機能を制限
            if (API.Is_TouchPanel_Connect_Check())
            {
                // While a touch panel is connected, monitoring cannot be started or stopped from
                // this form.
                this.checkBox_Monitor.Enabled = false;
            }
            else
            {
                this.checkBox_Monitor.Enabled = this.CanStartStopStopMonitor;
            }
            // The target inverter cannot be changed while monitoring, including during Stopping.
            this.comboBox_INV_Target.Enabled = !this.IsMonitoring;

            this.button_ZoomPlus.Enabled = this.tabControl.CanExpansionScale;
            this.button_ZoomMinus.Enabled = this.tabControl.CanReductionScale;
            this.button_Zoom100.Enabled = this.tabControl.CanResetScale;

            this.button_Grid.Enabled = this.tabControl.CanChangeGridLine;

            // The designer sets AutoCheck to false, so the checkbox never toggles itself; its
            // checked state and text follow the monitor state here.
            this.checkBox_Monitor.Checked = this.IsMonitoring;
            if (this.IsMonitoring)
            {
                this.checkBox_Monitor.Text = CustomizableLogicResources.Monitor_Button_Stop;
            }
            else
            {
                this.checkBox_Monitor.Text = CustomizableLogicResources.Monitor_Button_Start;
            }

            if (!this.CanShowSearchDialog)
            {
                // With no tabs left there is nothing to search, so this form's search dialog is
                // closed.
                CustomizableLogicSearchDialog.Close(this);
            }

            // Raised last, so listeners read the updated enable states.
            this.OnUIMaskChanged(new EventArgs());
        }

        /// <summary>
        /// データを更新する
        /// </summary>
        private void UpdateData()
        {
            this.Text = string.Format(CustomizableLogicResources.Form_Text_Format, this.FileName);
            this.label_DisplayScale.Text = string.Format(CustomizableLogicResources.DisplayScale_Format, this.tabControl.DisplayScale);
        }

        /// <summary>
        /// ファンクションコードコレクションを更新する
        /// </summary>
        private bool UpdateFuncCodeCollection()
        {
            if (this.m_funcCodeCollection != null)
            {
                // The previous collection is released through CustomizableLogicGlobal before
                // another is opened, so the form holds at most one.
                CustomizableLogicGlobal.CloseFuncCodeCollection(this, ref this.m_funcCodeCollection);
            }
            this.m_funcCodeCollection = CustomizableLogicGlobal.OpenFuncCodeCollection(m_inverterInfo, true);
            // False when opening failed, which leaves the field null. In that case ChangeInverter
            // closes the form and ReadXmlElement aborts the read.
            return (this.m_funcCodeCollection != null);
        }

        /// <summary>
        /// タイトルの色を設定する
        /// </summary>
        /// <param name="bBlinkColor">点滅フラグ</param>
        private void SetTiteColor(bool bBlinkColor)
        {
            this.m_bTitleBlinkColor = bBlinkColor;
            // Both colours come from ini tables looked up with the flag, so false gives one pair
            // of colours and true the other.
            this.textBox_Title.ForeColor = CustomizableLogicIni.MONITOR.TitleForeColorRGB[this.m_bTitleBlinkColor];
            this.textBox_Title.BackColor = CustomizableLogicIni.MONITOR.TitleBackColorRGB[this.m_bTitleBlinkColor];
        }

        /// <summary>
        /// タイトルの色を切り替える
        /// </summary>
        private void SwitchTiteColor()
        {
            // Called on every read progress report, so the title alternates colours while
            // monitoring; ExitMonitorThread sets it back to false.
            this.SetTiteColor(!this.m_bTitleBlinkColor);
        }

        /// <summary>
        /// 編集の可/不可を設定する
        /// </summary>
        /// <param name="bEditable">編集を可能にする場合true</param>
        private void SetEditable(bool bEditable)
        {
            // Editing is switched off for the duration of monitoring and switched back on in
            // ExitMonitorThread.
            this.treeView.SetEditable(bEditable);
            this.tabControl.SetEditable(bEditable);
        }

        /// <summary>
        /// レイアウト更新フラグ設定
        /// </summary>
        /// <param name="eFlag">フラグ</param>
        /// <param name="bValue">true:OK/false:NG</param>
        private void SetLayoutFlag(CustomizableLogicDef.LayoutFlags eFlag, bool bValue)
        {
            // The tree and the tabs keep separate flags, and IsSaved and IsAssigned read both, so
            // setting only one side would leave them disagreeing.
            this.treeView.SetLayoutFlag(eFlag, bValue);
            this.tabControl.SetLayoutFlag(eFlag, bValue);
        }

        /// <summary>
        /// ウィンドウを閉じて良いかどうかを確認する
        /// </summary>
        /// <returns>閉じて良いかどうか</returns>
        private bool CanClose()
        {
            bool bResult = false;

            // The checks run in order, and the first one that applies shows its warning and keeps
            // the window open: monitoring, then the step number dialog, then the user function
            // dialog.
            if (this.IsMonitoring)
            {
                Common.dispWarning(CustomizableLogicResources.Communicating_CustomizableLogic2);
            }
            else if (this.IsStepNoSettingDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.StepNoSettingDialog_Opening2);
            }
            else if (this.IsUserFunctionDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.UserFunctionDialog_Opening2);
            }
            else if (this.IsSaved)
            {
                bResult = true;
            }
            else
            {
                // Yes saves, which may open Save As and return false if that is cancelled. No
                // closes without saving. Cancel keeps the window open.
                switch (Common.dispInfoYesNoCancel(string.Format(CustomizableLogicResources.Common_SaveChange_Format, this.FileName)))
                {
                    case DialogResult.Cancel:
                        break;
                    case DialogResult.Yes:
                        bResult = this.Save();
                        break;
                    case DialogResult.No:
                        bResult = true;
                        break;
                }
            }

            return bResult;
        }

        /// <summary>
        /// ロジックプログラムのエラーを確認する
        /// </summary>
        /// <param name="bCheckOnly">割り付け処理の途中でエラーが発生した場合、途中で割り付け処理を中断する</param>
        /// <param name="listInOutTypeSymbol">入出力種別のシンボルのリスト</param>
        /// <param name="nErrorCount">エラー数</param>
        /// <param name="nWarningCount">警告数</param>
        /// <returns>スタートアッププログラムがあり、エラーが発生しなかった場合true</returns>
        private bool ErrorCheck(bool bCheckOnly, ref CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol, ref int nErrorCount, ref int nWarningCount)
        {
            // With no startup program, nothing is checked or logged and false is returned.
            if (this.treeView.StartupProgram != null)
            {
                if (!bCheckOnly)
                {
                    this.LogWriter(this.LogTextAddTime(CustomizableLogicResources.Output_LogicCheck_Start), CustomizableLogicLog.LogTypes.Information, 1);
                }

                // ロジックエラー（演算エラー）のエラーチェック
                if (!bCheckOnly)
                {
                    // The checks run with log regulation on, so their messages are filtered
                    // through IsLogOutput while the tabs are checked and the output numbers
                    // verified. Regulation is then switched off.
                    this.LogOutputRegulationStart();
                    this.tabControl.LogicErrorChack(this, this.treeView.GetProgramNodeListPriorityOrder(), ref listInOutTypeSymbol, ref nErrorCount, ref nWarningCount, bCheckOnly);
                    CustomizableLogicErrorCheck.CheakSymbol_OutputNo(this, ref nErrorCount, ref nWarningCount);
                    this.LogOutputRegulationEnd();
                }

                if (!bCheckOnly)
                {
                    this.LogWriter(this.LogTextAddTime(string.Format(
                        CustomizableLogicResources.Output_LogicCheckFormat_End,
                        CustomizableLogicResources.Output_LogicCheck_End,
                        CustomizableLogicResources.Output_Error, nErrorCount,
                        CustomizableLogicResources.Output_Warning, nWarningCount)),
                        CustomizableLogicLog.LogTypes.Information, 1);
                }

                // In check-only mode no check ran, so the result depends only on the error count
                // passed in; AssignFunctionCode and WriteToTPConfirm pass counts that start at 0.
                if (nErrorCount <= 0)
                {
                    // エラーがなかった場合、割付処理続行可能
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ステップNoの割り付けを行う
        /// </summary>
        /// <param name="bCheckOnly">割り付け処理の途中でエラーが発生した場合、途中で割り付け処理を中断する</param>
        /// <returns>演算順が決定できない場合true 決定できた場合false</returns>
        private bool AssignStepNo(bool bCheckOnly)
        {
            // Returns true on error. Works in three phases: output selection numbers, then
            // clearing the step state, then taking steps one at a time from GetAssignStep until it
            // reports the end.
            bool bError = false;                             // 割り付けエラーがあるかどうか

            // nStepNoDefault follows the default number of the last normal symbol taken and is
            // passed to GetStepTargetTab. nStepNoAuto is the next step number to hand out.
            // nPriorityNo is the last priority chosen, -1 before any.
            int nStepNoDefault = 1;                         // 固定演算順無しシンボルマージ後の演算順
            int nStepNoAuto = 1;                            // 自動割り付けする演算順
            int nPriorityNo = -1;                           // 優先順位
            bool bReturn = false;                              // 他のタブから戻ったかどうかのフラグ

            CustomizableLogicStepControl stepControl = null;  // ステップを割り付けるコントロール
            bool bAssignEnd = false;                           // 演算順割り付け終了かどうか

            // Candidate lookups are limited by this tab. It starts as null and follows the symbols
            // as they are taken.
            CustomizableLogicTabPage prevTabpage = null;      // 1つ前にscontrolを収集したタブ

            //======================================
            // 出力記存番号の割付
            //======================================
            List<int> listFixedOutputSelection = new List<int>();
            // Output numbers fixed by the user are collected first, so the automatic pass below
            // does not hand them out again; a number of 0 is not counted as fixed.
            foreach (CustomizableLogicInOutControl inoutFixed in this.SearchOutSymbols())
            {
                if (inoutFixed.OutputSelection != 0 
                    && inoutFixed.IsOutputSelectionFixed)
                {
                    listFixedOutputSelection.Add(inoutFixed.OutputSelection);
                }
            }

            List<int> listUnAllocatedOutputSelection = new List<int>();
            int nAllocatedOutputSelection = 0;
            // The free numbers are 1 through MaxOutputSelection minus the fixed ones. With a
            // maximum of 4 and number 2 fixed, the free list is 1, 3, 4.
            for (int i = 1; i <= CustomizableLogicIni.CSTMINF.MaxOutputSelection; i++)
            {
                if (!listFixedOutputSelection.Contains(i))
                {
                    //固定されていない記存番号を割り当て可能
                    listUnAllocatedOutputSelection.Add(i);
                }
            }

            //======================================
            // ステップ番号の割付・出力記存番号の割付
            //======================================
            foreach (CustomizableLogicTabSymbolItem tabItem in this.m_tabSymbolList.TabSymbolList)
            {
                // ステップの割付
                if (tabItem.SymbolControl is CustomizableLogicStepControl && tabItem.SymbolControl is CustomizableLogicStepControl)
                {
                    // Unless only checking, each step symbol's completion flag and step number are
                    // cleared.
                    CustomizableLogicStepControl stepCon = tabItem.SymbolControl as CustomizableLogicStepControl;

                    // 演算済みフラグとステップ番号をクリア
                    if (!bCheckOnly)
                    {
                        stepCon.CheckCompleted = false;
                        stepCon.ClearStepNo();
                    }
                    // Every step symbol is marked not yet passed, in check-only mode too, so the
                    // loop below considers all of them.
                    this.AssignList.SetStepNoAutoAssinNoPass(stepCon);
                }

                // 出力シンボルの割付
                if (!bCheckOnly && tabItem.SymbolControl is CustomizableLogicInOutControl && tabItem.SymbolControl is CustomizableLogicInOutControl)
                {
                    CustomizableLogicInOutControl inoutCon = (tabItem.SymbolControl as CustomizableLogicInOutControl);
                    // Unfixed Out symbols take free numbers in tab symbol list order. With free
                    // numbers 1, 3, 4 and four such symbols, the first three get 1, 3 and 4 and
                    // the fourth keeps its current number.
                    if (inoutCon.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out
                        && !inoutCon.IsOutputSelectionFixed
                        && nAllocatedOutputSelection < listUnAllocatedOutputSelection.Count)
                    {
                        inoutCon.OutputSelection = listUnAllocatedOutputSelection[nAllocatedOutputSelection];
                        nAllocatedOutputSelection++;
                    }
                }
            }

            //======================================
            // 指令コードの割付
            //======================================
            this.LogOutputRegulationStart();
            // Each pass asks for one symbol. The loop ends when GetAssignStep sets bAssignEnd or
            // when a step overflow breaks out.
            while (!bAssignEnd)
            {
                // GetAssignStep updates the counters and bReturn by reference; bReturn true means
                // the returned symbol is a function block whose own tab has been finished.
                stepControl = this.GetAssignStep(ref bAssignEnd, ref bError, ref bReturn, ref nStepNoAuto, ref nPriorityNo, ref nStepNoDefault, prevTabpage);

                if (stepControl != null)
                {
                    // Entering: the symbol's tab becomes the current tab. For a function block
                    // this is the block's own tab, so the next symbols are taken from inside the
                    // block.
                    if (!bReturn)
                    {
                        CustomizableLogicTabPage tabPageOwner = null;
                        if (stepControl is CustomizableLogicFunctionBlockControl && stepControl is CustomizableLogicFunctionBlockControl)
                        {
                            tabPageOwner = CustomizableLogicFunc.GetFunctionBlockTabPageFromStepControl(stepControl);
                        }
                        else
                        {
                            tabPageOwner = this.TabSymbolList.GetTabpageBySymbol(stepControl);
                        }

                        if (tabPageOwner != null)
                        {
                            prevTabpage = tabPageOwner;

                            if (prevTabpage is CustomizableLogicFunctionBlockTabPage)
                            {
                                this.LogWriterDebug("FB-In(" + prevTabpage.LogOutputText + ")", 1);
                                // Entering a locked block while output is allowed keeps its tab.
                                // Under the regulation started above, this makes IsLogOutput false
                                // until the block is left.
                                if (this.IsLogOutput && prevTabpage.CustomizableLogicTreeNode.IsLocked)
                                {
                                    this.LockedTabPageKeeping = prevTabpage;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Returning: the block's symbol is completed in its parent tab, and that
                        // tab becomes the current tab again.
                        bReturn = false;
                        CustomizableLogicTabPage tabPage = this.TabSymbolList.GetTabpageBySymbol(stepControl);
                        if (tabPage != null)
                        {
                            if (prevTabpage is CustomizableLogicFunctionBlockTabPage)
                            {
                                this.LogWriterDebug("FB-Out(" + prevTabpage.LogOutputText + ")", 1);
                                // Leaving the kept locked block clears it, so output resumes.
                                if (!this.IsLogOutput && this.LockedTabPageKeeping == prevTabpage)
                                {
                                    this.LockedTabPageKeeping = null;
                                }
                            }
                            
                            prevTabpage = tabPage;

                            // 演算順決定
                            stepControl.CheckCompleted = true;
                            (stepControl as CustomizableLogicFunctionBlockControl).UpdateStepNo();

                            // The block's reserved steps are added, and no step is used for the
                            // block symbol itself. With nStepNoAuto 20 and 3 reserved, the next
                            // number is 23 and the last one used is 22.
                            nStepNoAuto += stepControl.ReservedStepCount;

                            // nStepNoAuto - 1 is the last step number in use, so the check fails
                            // when that exceeds the ceiling. With a ceiling of 21 and 23 next, 22
                            // > 21 is an error.
                            if (nStepNoAuto - 1 > this.MaxNumOfStep)
                            {
                                // 最大ステップ数を超えた場合のエラー
                                CustomizableLogicErrorCheck.CheakSymbol_StepNoMaxOver(this, this.TabSymbolList.GetCanvasBySymbol(stepControl), stepControl, this.MaxNumOfStep);
                                bError = true;
                                bAssignEnd = true;
                                break;
                            }

                            // 演算が終わったシンボルに演算終了フラグを立てる
                            this.AssignList.SetStepNoAutoAssinPass(stepControl);
                        }
                    }
                }

                // A logic symbol takes one step plus its reserved steps. The number to assign is
                // checked first, then the next free number after adding. With a ceiling of 100,
                // nStepNoAuto 98 and 2 reserved, 98 is assigned, next is 101 and the last used is
                // 100, so no error. With 3 reserved, next is 102 and 101 > 100 is an error.
                if (stepControl is CustomizableLogicLogicControl && stepControl is CustomizableLogicLogicControl)
                {
                    if (nStepNoAuto > this.MaxNumOfStep)
                    {
                        // 最大ステップ数を超えた場合のエラー
                        CustomizableLogicErrorCheck.CheakSymbol_StepNoMaxOver(this, this.TabSymbolList.GetCanvasBySymbol(stepControl), stepControl, this.MaxNumOfStep);
                        bError = true;
                        bAssignEnd = true;
                        break;
                    }

                    // 演算順決定
                    this.AssignStepControl(stepControl, nStepNoAuto, ref bError, bCheckOnly);
                    int nReservedStepCount = stepControl.ReservedStepCount;
                    nStepNoAuto += (1 + nReservedStepCount);   // 使用ステップ数を加算
                    if (nStepNoAuto - 1 > this.MaxNumOfStep)
                    {
                        // 最大ステップ数を超えた場合のエラー
                        CustomizableLogicErrorCheck.CheakSymbol_StepNoMaxOver(this, this.TabSymbolList.GetCanvasBySymbol(stepControl), stepControl, this.MaxNumOfStep);
                        bError = true;
                        bAssignEnd = true;
                        break;
                    }
                }
                // Logs the counters after every pass at debug level 2.
                this.LogWriterDebug(string.Format("nStepNoDefault: {0} / nStepNoAuto: {1} / nPriorityNo: {2}", nStepNoDefault, nStepNoAuto, nPriorityNo), 2);
            }

            // Regulation ends whether the loop finished or broke out on an overflow.
            this.LogOutputRegulationEnd();

            return bError;
        }

        /// <summary>
        /// 割付処理をすべきステップシンボルを取得する
        /// </summary>
        /// <param name="bAssignEnd">演算順割付が終了したかどうか</param>
        /// <param name="bError">割付にエラーがあったかどうか</param>
        /// <param name="bRetrun">他のタブから戻るかどうか</param>
        /// <param name="nStepNoAuto">演算順</param>
        /// <param name="priorityNo">優先順位</param>
        /// <param name="nStepNoDefault">演算順</param>
        /// <param name="tabPage">1つ前の演算済みシンボルの存在したタブ</param>
        private CustomizableLogicStepControl GetAssignStep(ref bool bAssignEnd, ref bool bError, ref bool bRetrun, ref int nStepNoAuto, ref int priorityNo, ref int nStepNoDefault, CustomizableLogicTabPage tabPage)
        {
            CustomizableLogicStepControl stepControl = null;                        // 戻り値
            List<CustomizableLogicStepControl> stepSymbolPriority = new List<CustomizableLogicStepControl>();          // 優先シンボル
            List<CustomizableLogicStepControl> stepSymbolTab = new List<CustomizableLogicStepControl>();                // 同じタブのシンボル

            // StepNoAssignMode from the ini sets the search order. Mode 0 tries fixed, then
            // priority, then normal symbols; mode 1 tries priority, then fixed, then normal; any
            // other value uses normal symbols only.
            int nAssignOrder = CustomizableLogicIni.CSTMINF.StepNoAssignMode;                 // ステップ割付
            switch (nAssignOrder)
            {

                //////////////////////////////////////
                // 演算順決定
                //  ① 固定シンボル => ② 優先シンボル => ③ ステップ番号順シンボル
                // この順で見つかったシンボルを返し、なければnull
                //////////////////////////////////////
                case 0:
                    // ① 固定シンボル
                    //  前回割付の演算順番号で現在演算可能なシンボル
                    stepControl = this.GetAssignStep_FixedStep(nStepNoAuto, tabPage);
                    if (stepControl != null)
                    {
                        return stepControl;
                    }

                    // ② 演算順優先シンボル
                    stepSymbolPriority = this.TabSymbolList.GetPrioritySymbolTargetTab(priorityNo, tabPage);
                    // GetAssignStep_Priority sets priorityNo to the priority of the symbol it
                    // chose.
                    stepControl = this.GetAssignStep_Priority(ref priorityNo, ref nStepNoAuto, stepSymbolPriority);
                    if (stepControl != null)
                    {
                        return stepControl;
                    }

                    // ③ 通常シンボル
                    stepSymbolTab = this.TabSymbolList.GetStepTargetTab(tabPage, nStepNoDefault);
                    stepControl = this.GetAssignStep_Tab(ref nStepNoAuto, ref nStepNoDefault, stepSymbolTab);
                    if (stepControl != null)
                    {
                        return stepControl;
                    }
                    break;

                //////////////////////////////////////
                // 演算順決定
                //  ① 優先シンボル => ② 固定シンボル => ③ ステップ番号順シンボル
                // この順で見つかったシンボルを返し、なければnull
                //////////////////////////////////////
                case 1:
                    // ① 演算順優先シンボル
                    stepSymbolPriority = this.TabSymbolList.GetPrioritySymbolTargetTab(priorityNo, tabPage);
                    stepControl = this.GetAssignStep_Priority(ref priorityNo, ref nStepNoAuto, stepSymbolPriority);
                    if (stepControl != null)
                    {
                        return stepControl;
                    }

                    // ② 固定シンボル
                    //  前回割付の演算順番号で現在演算可能なシンボル
                    stepControl = this.GetAssignStep_FixedStep(nStepNoAuto, tabPage);
                    if (stepControl != null)
                    {
                        return stepControl;
                    }

                    // ③ 通常シンボル
                    stepSymbolTab = this.TabSymbolList.GetStepTargetTab(tabPage, nStepNoDefault);
                    stepControl = this.GetAssignStep_Tab(ref nStepNoAuto, ref nStepNoDefault, stepSymbolTab);
                    if (stepControl != null)
                    {
                        return stepControl;
                    }
                    break;

                    //////////////////////////////////////
                    // 演算順決定
                    //  ステップ番号順シンボルのみ
                    // 見つかったシンボルを返し、なければnull
                    //////////////////////////////////////
                default:
                    //
                    // 固定ステップは処理しない
                    //

                    // ① 通常シンボル
                    stepSymbolTab = this.TabSymbolList.GetStepTargetTab(tabPage, nStepNoDefault);
                    stepControl = this.GetAssignStep_Tab(ref nStepNoAuto, ref nStepNoDefault, stepSymbolTab);
                    if (stepControl != null)
                    {
                        return stepControl;
                    }
                    break;
            }
            //////////////////////////////////////

            // 演算順が割り付けられなかった場合
            // 他のタブにShiftOutがあり、そのShiftOutを開けきっていない場合
            // prevTabpageのタブに戻る
            if (tabPage is CustomizableLogicFunctionBlockTabPage && tabPage is CustomizableLogicFunctionBlockTabPage)
            {
                // When a function block tab has nothing left, its block symbol is returned with
                // bRetrun set, so the caller completes the block and continues in the parent tab.
                // Outside a block tab, finding nothing ends the assignment.
                CustomizableLogicFunctionBlockControl funcControl = this.TabSymbolList.GetFBSymbolByTabpage(tabPage);
                if (funcControl != null)
                {
                    stepControl = funcControl;
                    if (stepControl != null)
                    {
                        bRetrun = true;
                        return stepControl;
                    }
                }
            }
            else
            {
                bAssignEnd = true;
            }

            return stepControl;
        }

        /// <summary>
        /// 割付に必要な固定ステップを取得する
        /// </summary>
        /// <param name="nStepNoAuto">演算順</param>
        /// <param name="tabPage">1つ前の演算済みシンボルの存在したタブ</param>
        /// <returns>ステップシンボル</returns>
        private CustomizableLogicStepControl GetAssignStep_FixedStep(int nStepNoAuto, CustomizableLogicTabPage tabPage)
        {
            CustomizableLogicStepControl stepControl = null;
            // The lookup by current counter and tab is done by the tab symbol list; this method
            // only adds debug logging at level 5.
            stepControl = this.TabSymbolList.GetFixedSymbolTargetTab(nStepNoAuto, tabPage);
            if (stepControl != null)
            {
                if (stepControl is CustomizableLogicFunctionBlockControl)
                {
                    this.LogWriterDebug("Fixed (FB " + stepControl.ProgramName + "\\" + stepControl.SymbolName + "))", 5);
                }
                else
                {
                    this.LogWriterDebug("Fixed (StepNo."
                    + nStepNoAuto + ":"
                    + stepControl.ProgramName + "\\"
                    + stepControl.SymbolName + "))", 5);
                }
                return stepControl;
            }
            return stepControl;
        }

        /// <summary>
        /// 割付に必要な優先ステップを取得する
        /// </summary>
        /// <param name="priorityNo">優先順位</param>
        /// <param name="nStepNoAuto">演算順</param>
        /// <param name="stepSymbolPriority">優先ステップのリスト</param>
        /// <returns>ステップシンボル</returns>
        private CustomizableLogicStepControl GetAssignStep_Priority(ref int priorityNo, ref int nStepNoAuto, List<CustomizableLogicStepControl> stepSymbolPriority)
        {
            CustomizableLogicStepControl stepControl = null;
            // -1 means both 'no minimum yet' and 'no priority set', so symbols with Priority -1
            // are skipped.
            int nPriorityMin = -1;

            foreach (CustomizableLogicStepControl step in stepSymbolPriority)
            {
                if (!this.AssignList.IsStepNoAutoAssinPass(step))
                {
                    if (step.Priority != -1)
                    {
                        // The strict comparison keeps the first of equal priorities: with
                        // priorities 3, 1, 1, the first symbol with 1 is chosen.
                        if (nPriorityMin == -1 || step.Priority < nPriorityMin)
                        {
                            nPriorityMin = step.Priority;
                            priorityNo = step.Priority;
                            stepControl = step;
                        }
                    }
                }
            }
            if (stepControl != null)
            {
                if (stepControl is CustomizableLogicFunctionBlockControl)
                {
                    this.LogWriterDebug("Priority (FB " + stepControl.ProgramName + "\\" + stepControl.SymbolName + "))", 5);
                }
                else
                {
                    this.LogWriterDebug("Priority (StepNo."
                        + nStepNoAuto + ":"
                        + stepControl.ProgramName + "\\"
                        + stepControl.SymbolName + "))", 5);
                }
            }
            return stepControl;
        }

        /// <summary>
        /// 割付に必要な通常ステップを取得する
        /// </summary>
        /// <param name="nStepNoAuto">演算順</param>
        /// <param name="nStepNoDefault">演算順</param>
        /// <param name="stepSymbolTab">タブのすべてのステップのリスト</param>
        /// <returns>ステップシンボル</returns>
        private CustomizableLogicStepControl GetAssignStep_Tab(ref int nStepNoAuto, ref int nStepNoDefault, List<CustomizableLogicStepControl> stepSymbolTab)
        {
            CustomizableLogicStepControl stepControl = null;
            List<CustomizableLogicStepInfo> listStepInfoFixed = new List<CustomizableLogicStepInfo>();
            foreach (CustomizableLogicStepControl step in stepSymbolTab)
            {
                // Passed symbols are skipped. A symbol is taken when it has no fixed number or
                // when the counter is already past its fixed number.
                if (!this.AssignList.IsStepNoAutoAssinPass(step))
                {
                    if (!step.StepNoFixed || nStepNoAuto > step.StepNoUserAssign)
                    {
                        stepControl = step;
                        if (stepControl != null)
                        {
                            // nStepNoDefault follows the taken symbol's default number and is
                            // given to the next GetStepTargetTab call.
                            nStepNoDefault = this.TabSymbolList.GetSymbolDefaultStepNo(stepControl);
                            if (stepControl is CustomizableLogicFunctionBlockControl)
                            {
                                this.LogWriterDebug("Normal (FB " + stepControl.ProgramName + "\\" + stepControl.SymbolName + "))", 5);
                            }
                            else
                            {
                                this.LogWriterDebug("Normal (StepNo."
                                    + nStepNoAuto + "("
                                    + stepControl.ProgramName + "\\"
                                    + stepControl.SymbolName + "))", 5);
                            }
                            return stepControl;
                        }
                    }
                    else
                    {
                        // Fixed symbols whose number has not been passed are held back, so that an
                        // unfixed symbol can go first.
                        listStepInfoFixed.Add(new CustomizableLogicStepInfo(step.StepNoUserAssign, null, step));
                    }
                }
            }

            // 固定演算順で演算終了してないシンボルはとりあえず演算する
            // ステップ番号の小さい順で演算可能になる
            listStepInfoFixed.Sort();
            // Only the first entry after sorting is used. If its fixed number lies ahead, the
            // counter jumps to it and the numbers in between stay unused: counter 5 with fixed 10
            // gives 10. A fixed number equal to the counter, such as 5 with counter 5, also ends
            // up here and keeps 5.
            foreach (CustomizableLogicStepInfo info in listStepInfoFixed)
            {
                if (nStepNoAuto < info.StepControl.StepNoUserAssign)
                {
                    nStepNoAuto = info.StepControl.StepNoUserAssign;
                }
                if (info.StepControl is CustomizableLogicFunctionBlockControl)
                {
                    this.LogWriterDebug("RestFixed (FB " + info.StepControl.ProgramName + "\\" + info.StepControl.SymbolName + "))", 5);
                }
                else
                {
                    this.LogWriterDebug("RestFixed (StepNo."
                        + nStepNoAuto + "("
                        + info.StepControl.ProgramName + "\\"
                        + info.StepControl.SymbolName + "))", 5);
                }
                return info.StepControl;
            }
            // Null when the tab has no unpassed step symbols at all.
            return stepControl;
        }

        /// <summary>
        /// 割付処理を行う
        /// </summary>
        /// <param name="stepControl">演算処理を行うステップ系シンボルコントロール</param>
        /// <param name="nStepNo">演算順</param>
        /// <param name="bError">エラーがあるかどうか</param>
        /// <param name="bCheckOnly">割り付け処理の途中でエラーが発生した場合、途中で割り付け処理を中断する</param>
        private void AssignStepControl(CustomizableLogicStepControl stepControl, int nStepNo, ref bool bError, bool bCheckOnly)
        {
            // A symbol already passed is not numbered again.
            if (this.AssignList.IsStepNoAutoAssinPass(stepControl))
            {
                return;
            }

            // 固定演算番号のシンボルと番号が被った場合エラーにする
            if (stepControl.StepNoFixed && (nStepNo > stepControl.StepNoUserAssign) && stepControl.StepNoUserAssign != -1)
            {
                // A fixed symbol reached after its fixed number has passed gets an error logged,
                // for example fixed 10 while the counter is 12. A fixed value of -1 is exempt, and
                // numbering still continues below.
                CustomizableLogicErrorCheck.CheakSymbol_StepNoAlreadyUsed(this, this.TabSymbolList.GetCanvasBySymbol(stepControl), stepControl);
                bError = true;
            }

            // 演算順番号割り付け
            if (!bCheckOnly)
            {
                // In check-only mode no number is stored, but the symbol is still marked passed,
                // so the loop in AssignStepNo moves on.
                stepControl.StepNo = nStepNo;
                this.AssignList.SetStepNoAuto(stepControl, nStepNo);
                stepControl.CheckCompleted = true;

                this.LogWriterDebug("StepNo."
                + nStepNo + " Set("
                + stepControl.ProgramName + "\\"
                + stepControl.SymbolName + ")", 5);
            }

            // 演算が終わったシンボルに演算終了フラグを立てる
            this.AssignList.SetStepNoAutoAssinPass(stepControl);
        }

        /// <summary>
        /// 使用ステップ数の更新を行う
        /// </summary>
        /// <param name="bReadTabSymbolListMake">タブシンボルリストの更新を行うかどうか</param>
        private void UsedStepsUpdate(bool bReadTabSymbolListMake)
        {
            if (bReadTabSymbolListMake)
            {
                this.TabSymbolListMake();
            }

            // A negative count leaves both labels and the output window unchanged.
            int nStepCount = this.m_assignList.GetStepCount();
            if (0 <= nStepCount)
            {
                // 0 and 1 use the singular format and larger counts the plural one; both show the
                // count together with MaxNumOfStep.
                if (nStepCount <= 1)
                {
                    this.label_DisplaySteps.Text = string.Format(CustomizableLogicResources.Assign_StepCountFormat_Single, nStepCount, this.MaxNumOfStep);
                }
                else
                {
                    this.label_DisplaySteps.Text = string.Format(CustomizableLogicResources.Assign_StepCountFormat_Plural, nStepCount, this.MaxNumOfStep);
                }

                int nMaxStepNo = this.m_assignList.GetMaxStepNo();
                // The execution cycle shown is derived from the highest assigned step number by
                // the model's display setting, not from the step count.
                this.label_ExecutionCycle.Text = KisyuIni.ExecutionCycleDisplaySetting.GetDisplayExecutionCycle(nMaxStepNo);

                this.OutputWindowVisible = true;
            }
        }

        /// <summary>
        /// 演算順の表示を再開させる
        /// </summary>
        private void ResumeStepNoDisplay()
        {
            // Each assign row that has a step symbol has that symbol redraw its step number after
            // a load.
            foreach (CustomizableLogicAssign assign in this.m_assignList.AssignData)
            {
                if (assign.Column_StepControl != null)
                {
                    assign.Column_StepControl.UpdateStepNo();
                }
            }
        }

        /// <summary>
        /// 保存を行う
        /// </summary>
        /// <returns>成功true　失敗or保存しないfalse</returns>
        private bool SaveProject()
        {
            bool bResult = false;
            using (new CommonParts.WaitCursor())
            {
                // Writes to the recorded path; on failure, the write error names that path.
                bResult = this.WriteToXml(this.m_strLastSavePath);
                if (!bResult)
                {
                    CustomizableLogicMsgBox.ShowFileWriteFailed(m_strLastSavePath);
                }

                // The title is refreshed whether or not the write succeeded.
                this.UpdateData();
            }
            return bResult;
        }

        /// <summary>
        /// ファイルを指定して保存を行う
        /// </summary>
        /// <returns>成功true　失敗or保存しないfalse</returns>
        private bool SaveAsProject()
        {
            bool bResult = false;
            using (System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog())
            {
                // The dialog suggests the project name with the cml extension.
                saveDialog.FileName = Path.ChangeExtension(this.FileName, "cml");

                if (CustomizableLogicFunc.OpenProjectFileDialog(saveDialog) == DialogResult.OK)
                {
                    // 同名プロジェクトを開いていないかを確認する
                    if (FindFormByFileName(Path.GetFileNameWithoutExtension(saveDialog.FileName), this) == null)
                    {
                        // ファイル保存を行う
                        this.SetLastSavePath(saveDialog.FileName, true);
                        // The path, FileName and the ini resume path are updated before writing,
                        // so they point to the chosen file even if the write then fails.
                        bResult = this.SaveProject();
                    }
                    else
                    {
                        Common.dispWarning(string.Format(CustomizableLogicResources.FileSave_TargetUsed_Format, Path.GetFileNameWithoutExtension(saveDialog.FileName)));
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// プロジェクトファイルをXmlに書込む
        /// </summary>
        /// <param name="strFilePath">ファイルパス</param>
        /// <returns>成功true 失敗false</returns>
        private bool WriteToXml(string strFilePath)
        {
            bool bResult = false;

            try
            {
                // 未接続行を並び替えてからの保存
                this.tabControl.RenumberLayoutControlId();

                // Any path not recognised as an encrypted project gets its extension changed to
                // cml. Only the local path changes; m_strLastSavePath keeps its value.
                CustomizableLogicDef.FileTypes eFileType = CustomizableLogicFunc.GetFileType(strFilePath);
                if (eFileType != CustomizableLogicDef.FileTypes.EncriptedProject)
                {
                    strFilePath = Path.ChangeExtension(strFilePath, "cml");
                }

                using (CustomizableLogicEncriptedXmlWriter encriptedWriter = new CustomizableLogicEncriptedXmlWriter())
                {
                    // The root element uses XML_TAG_CUSTOMIZABLE_LOGIC, which ReadFromXml looks
                    // for with ReadToFollowing.
                    using (XmlTextWriter xmlWriter = encriptedWriter.CreateXmlWriter(XML_TAG_CUSTOMIZABLE_LOGIC))
                    {
                        this.WriteXmlElement(xmlWriter);

                        // The directory given by CommonFunc.GetPathRemoveExtention is created
                        // before the encrypted file is saved.
                        Directory.CreateDirectory(CommonFunc.GetPathRemoveExtention(strFilePath));

                        bResult = encriptedWriter.Save(strFilePath);

                        // 成功したら保存前のファイルを削除
                        if (bResult)
                        {
                            // The project counts as saved only once the file is written.
                            this.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Saved, true);
                            // The last loaded path is passed to DeleteNotEncriptedFile only after
                            // a successful save.
                            CustomizableLogicFunc.DeleteNotEncriptedFile(this.m_strLastLoadPath);
                        }

                        // The recorded size is refreshed from disk after every save attempt;
                        // SetProjectFileBytes leaves it unchanged when the file does not exist.
                        this.SetProjectFileBytes(strFilePath);
                    }
                }
            }
            catch (Exception)
            {
                
            }

            // Any exception while writing leaves bResult false, and SaveProject then reports the
            // write failure.
            return bResult;
        }

        /// <summary>
        /// プロジェクトファイルをXmlから読込む
        /// </summary>
        /// <param name="strFilePath">ファイルパス</param>
        /// <returns>成功true 失敗false</returns>
        private bool ReadFromXml(string strFilePath)
        {
            bool bResult = false;

            try
            {
                // The current tabs and tree are cleared before the file is opened, so from here on
                // any failure leaves an empty project.
                GC.Collect();
                this.tabControl.Clear();
                this.treeView.Initialize(false);

                CustomizableLogicGlobal.UpdateTreeOperationGuid();

                using (CustomizableLogicEncriptedXmlReader encriptedReader = new CustomizableLogicEncriptedXmlReader())
                {
                    using (XmlTextReader xmlReader = encriptedReader.CreateXmlReader(strFilePath))
                    {
                        // The children of the first XML_TAG_CUSTOMIZABLE_LOGIC element are passed
                        // one at a time to ReadXmlElement; a file without that element returns
                        // false.
                        if (xmlReader.ReadToFollowing(XML_TAG_CUSTOMIZABLE_LOGIC))
                        {
                            XmlLoopReader.ReadXmlElement(xmlReader, this.ReadXmlElement);

                            // Master function blocks are loaded after the tree is read, and the
                            // startup program is opened only for an unlocked project.
                            this.treeView.LoadMasterFb();
                            if (!this.IsProjectLocked && this.treeView.StartupProgram != null)
                            {
                                this.tabControl.OpenProgram(this.treeView.StartupProgram);
                            }
                            treeView.UpdateIconProjectLocked();

                            // The layout flags are set from the loaded state: saved, and assigned
                            // according to the file's Assigned element.
                            this.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Saved, true);
                            this.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Assigned, this.m_bAssigned);

                            bResult = true;
                            this.SetProjectFileBytes(strFilePath);
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }

            // Exceptions, including the one ReadXmlElement throws when the function codes cannot
            // be opened, make the result false.
            return bResult;
        }

        /// <summary>
        /// 保存実施ファイルパスを変更する
        /// </summary>
        /// <param name="strFilePath">ファイルパス</param>
        /// <param name="bUpdateIniFile">iniファイルの更新を行うかどうか</param>
        private void SetLastSavePath(string strFilePath, bool bUpdateIniFile)
        {
            this.m_strLastSavePath = strFilePath;
            // FileName drops the extension, matching the names that FindFormByFileName is given.
            this.FileName = Path.GetFileNameWithoutExtension(strFilePath);
            if (bUpdateIniFile)
            {
                CustomizableLogicIni.CSTMINF.UpdateResumeSaveReadPath(strFilePath);
            }
        }

        /// <summary>
        /// ファイルのサイズを取得して、プロジェクトファイルのサイズを設定する
        /// </summary>
        /// <param name="strFilePath">ファイルパス</param>
        private void SetProjectFileBytes(string strFilePath)
        {
            // ファイルサイズを設定する
            try
            {
                // Errors are ignored and the previous size is kept; a missing file also keeps it.
                FileInfo fileInf = new FileInfo(strFilePath);
                if (fileInf != null && fileInf.Exists)
                {
                    this.m_lProjectFileBytes = fileInf.Length;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Xml書込み処理
        /// </summary>
        /// <param name="xmlWriter">XmlWriter</param>
        private void WriteXmlElement(XmlWriter xmlWriter)
        {
            // インバータ情報追加
            xmlWriter.WriteStartElement(XML_TAG_TARGET_INVERTER);
            // Inverter info is written first, so that on reading it is known before Tabs opens the
            // matching function code collection.
            this.m_inverterInfo.WriteXmlElement(xmlWriter);
            xmlWriter.WriteEndElement();

            // IsAssigned is saved, so true is stored only when the form flag and both layout flags
            // agree.
            xmlWriter.WriteElementString(XML_TAG_ASSIGNED, this.IsAssigned.ToString());

            this.treeView.WriteXml(xmlWriter);
            this.tabControl.WriteProjectXml(xmlWriter);

            // Master function blocks are saved as part of every project write.
            this.treeView.SaveMasterFb();
        }

        /// <summary>
        /// Xml読込み処理
        /// </summary>
        /// <param name="xmlReader">XmlReader</param>
        private void ReadXmlElement(XmlReader xmlReader)
        {
            // Elements are handled in file order: Assigned and Tree by name, Tabs after setting
            // the limits and opening the function codes, and any other element name goes to the
            // inverter info reader.
            switch (xmlReader.Name)
            {
                case XML_TAG_ASSIGNED:
                    // A value that ConversionFunc.toBool cannot convert becomes false.
                    this.m_bAssigned = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;

                case "Tree":
                    this.treeView.ReadXml(xmlReader);
                    break;

                case "Tabs":
                    // インバータ情報を取得したのでモニター値数を設定する
                    this.m_monitorControlList.SetMaxMontorNum(MaxMonitorNum);
                    // By the time Tabs is reached the inverter info has been read, so both limits
                    // are recalculated for it.
                    this.m_traceControlList.SetMaxMontorNum(MaxTraceNum);

                    // The function code set version in the inverter info is adjusted before the
                    // collection is opened for it.
                    this.m_inverterInfo.AdjustFuncCodeSetVersion();
                    // When no collection can be opened, the thrown exception ends the read and
                    // ReadFromXml returns false, so tabs are never read without function codes.
                    if (this.UpdateFuncCodeCollection())
                    {
                        this.tabControl.ReadXml(xmlReader);
                    }
                    else
                    {
                        // 処理の中断
                        throw new Exception();
                    }
                    break;

                default:
                    // インバータ情報追加
                    this.m_inverterInfo.ReadXmlElement(xmlReader);
                    break;
            }
        }

        /// <summary>
        /// ログテキストを追加する
        /// </summary>
        /// <param name="log">ログ</param>
        private void AddLog(CustomizableLogicLog log)
        {
            // Runs on the UI thread through Invoke. Entries are dropped while IsLogOutput is
            // false, and when the log's symbol has a locked ancestor; a log with no symbol passes
            // that test.
            if (this.IsLogOutput)
            {
                // アプリケーションログに対して処理を行う
                if (log.Symbol == null || !log.Symbol.IsAncestorLocked)
                {
                    this.dataGridView_Output.Add(log);
                    this.dataGridView_Output.Refresh();
                }
            }
        }

        /// <summary>
        /// モニタースレッドの接続確認スレッドの一時停止、再開を行う
        /// </summary>
        /// <param name="bStart">再開するかどうか</param>
        private void StartStopConnectCheck(bool bStart)
        {
            // When the MDI parent is not a MainForm, an error is shown and the connection check is
            // neither paused nor resumed.
            MainForm parentForm = this.MdiParent as MainForm;
            if (parentForm != null)
            {
                if (bStart)
                {
                    // 接続確認を再開する
                    parentForm.StartConnectionCheck();
                }
                else
                {
                    // 接続確認を一時停止する
                    parentForm.StopConnectionCheck();
                }
            }
            else
            {
                // 親フォームが取得できない場合
                Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_ForcedEnding);
            }
        }

        /// <summary>
        /// インバーターに書込みを開始する
        /// </summary>
        /// <returns>書込み成功かどうか</returns>
        private bool WriteToInverterAccess()
        {
            bool bResult = false;

            // With a touch panel connected the user must confirm first, and that confirmation may
            // run assignment; a refusal or a failed assignment returns false below.
            bool bOldLogicExist = false;
            // TP接続している場合、書込み前に確認する
            if (API.Is_TouchPanel_Connect_Check() && !WriteToTPConfirm())
            {
                return false;
            }

            //ユーザー機能のパス保護
            CustomizableLogicOnline online = new CustomizableLogicOnline(this, this.comboBox_INV_Target.getSelectedKyoku());
            // Besides the rebuilt user function list, an online object bound to the selected
            // target is used only for the write check below.
            this.m_userFuncCodeList = this.KisyuIni.UserFunctionSetting.CreateFunctionCodeList(this.m_funcCodeCollection);
            bool bPassingProtection = false;

            // CanWriteToInverter reports through out parameters whether older logic exists and
            // whether the protected path applies. When it refuses, nothing is written and false is
            // returned.
            if (CustomizableLogicInverterAccess.CanWriteToInverter(online, this.m_inverterInfo, out bOldLogicExist, out bPassingProtection))
            {
                string strMessage = "";
                // The message is chosen in this order: touch panel connected, then protected with
                // user codes, then the plain confirmation. Protected without any user codes shows
                // an information message and stops.
                if (API.TouchPanel_Connect_Check() == 1)
                {
                    strMessage = CustomizableLogicResources.WriteToInverter_Confirm_TP;
                }
                //K222パス保護
                else if (bPassingProtection)
                {
                    if (this.IsUserFunctionCodeExists)
                    {
                        strMessage = CustomizableLogicResources.WriteToInverter_Confirm_K222Protect;
                    }
                    else
                    {
                        Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_PassProtectCancel);
                        return false;
                    }
                }
                else
                {
                    strMessage = CustomizableLogicResources.WriteToInverter_Confirm;
                }
                if (DialogResult.OK == Common.dispInfoOKCancel(strMessage))
                {
                    // Before writing, the finished flag and the old comparison results are
                    // cleared, since the inverter contents are about to change.
                    this.m_bWriteToInverterFinished = false;
                    this.m_compareResult.Clear();
                    this.tabControl.ShowSymbolCompareResult();

                    CustomizableLogicInverterFunctionCodeList funcCodeList = new CustomizableLogicInverterFunctionCodeList();
                    // In the protected case, collection is skipped by short-circuit, so
                    // funcCodeList stays empty and only user function values are handled.
                    if (bPassingProtection || this.tabControl.CollectWriteFunctionCode(funcCodeList))
                    {
                        // ユーザー機能ダイアログ
                        this.m_userFuncCodeList = this.KisyuIni.UserFunctionSetting.CreateFunctionCodeList(this.m_funcCodeCollection);
                        if (this.IsUserFunctionCodeExists)
                        {
                            // The user function dialog is opened or activated modeless and given
                            // the same target as this form.
                            CustomizableLogicUserFunctionDialog dialog = CustomizableLogicUserFunctionDialog.ShowOrActive(this);
                            dialog.SetDataSource(
                                this.comboBox_INV_Target.getSelectedKyoku(),
                                this.comboBox_INV_Target.SelectedIndex,
                                this.comboBox_INV_Target.Text,
                                this.MdiParent,
                                this.m_userFuncCodeList);

                            //K222パス保護用カスタムロジックを読込んだ関数コード
                            if (bPassingProtection)
                            {
                                //ユーザー機能ファンクションコードの読取
                                bResult = dialog.ReadValuesFromInverter();
                                // On the protected path, user values are read from the inverter
                                // and written back with confirmation. The logic write dialog is
                                // not shown, and m_bWriteToInverterFinished stays false.
                                if (bResult)
                                {
                                    //ユーザー機能ファンクションコードの書込み
                                    dialog.WriteValuesToInverterWithConfirm();
                                }
                                else
                                {
                                    Common.dispError(CustomizableLogicResources.UserFunction_ReadFromInverter_Failed);
                                }
                                return bResult;
                            }
                        }
                        // TP通信対応
                        List<CustomizableLogicWrapFuncCode> listAllWrite = null;
                        // This uses the private loader check, which returns -1 when the call
                        // fails. Only 1 builds the touch panel write list; otherwise listAllWrite
                        // stays null.
                        if (TouchPanel_Connect_Check() == 1)
                        {
                            listAllWrite = GetAllWriteFunction(funcCodeList);
                        }
                        using (CustomizableLogicInverterWriteDialog writeDialog = new CustomizableLogicInverterWriteDialog(this))
                        {
                            // The header step code is read from the TouchPanel section of the
                            // loader ini in the application folder and looked up in the current
                            // collection.
                            CIniReadCustom cIniReadCustom = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                            string strHeaderCustomStep = cIniReadCustom.GetIniString(INI_SECTION_TOUCH_PANEL, INI_KEY_HEADER_CUSTOMSTEP);
                            writeDialog.SetParameter(
                                this.comboBox_INV_Target.getSelectedKyoku(),
                                this.KisyuIni,
                                funcCodeList.GetFuncCodeList(),
                                this.m_inverterInfo,
                                this.m_funcCodeCollection.getFuncCode(strHeaderCustomStep), bOldLogicExist, listAllWrite);
                            // Locked function codes are passed to the dialog as strings.
                            writeDialog.SetLockedFuncCodeList(funcCodeList.GetLockedFuncCodeList().ToStringList());
                            if (this.IsUserFunctionCodeExists && CustomizableLogicUserFunctionDialog.FindOpenForm(this) != null)
                            {
                                // The write dialog is handed the open user function dialog's read
                                // method, so it can trigger that read itself.
                                writeDialog.ReadUserFunction = CustomizableLogicUserFunctionDialog.FindOpenForm(this).ReadValuesFromInverter;
                            }
                            // Only OK counts as a finished write, and this flag is what enables
                            // starting the monitor.
                            this.m_bWriteToInverterFinished = (writeDialog.ShowDialog() == DialogResult.OK);
                        }
                        bResult = this.m_bWriteToInverterFinished;

                        // After a successful write, an open user function dialog reads the logic
                        // version again and then writes its values once more with confirmation.
                        if (this.m_bWriteToInverterFinished)
                        {
                            // ユーザー機能ダイアログ
                            if (this.IsUserFunctionCodeExists && CustomizableLogicUserFunctionDialog.FindOpenForm(this) != null)
                            {
                                // 論理バージョンの読取
                                CustomizableLogicUserFunctionDialog.FindOpenForm(this).ReadLogicVersuinFromInverter();

                                // ユーザー機能上書き実行
                                CustomizableLogicUserFunctionDialog.FindOpenForm(this).WriteValuesToInverterWithConfirm();
                            }
                        }
                    }
                    else
                    {
                        // TP通信対応
                        if (API.TouchPanel_Connect_Check() == 1)
                        {
                            // インバーターの書込みフレームを取得できませんでした。
                            Common.dispError(CustomizableLogicResources.WriteToInverter_CollectFailed_TP);
                        }
                        else
                        {
                            // インバーターの書込みフレームを取得できませんでした。
                            Common.dispError(CustomizableLogicResources.WriteToInverter_CollectFailed);
                        }
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// ＴＰへの書込みを確認する
        /// </summary>
        /// <returns>書込みを続行する場合true</returns>
        private bool WriteToTPConfirm()
        {
            bool result = false;
            using (CustomizableLogicInverterWriteToTPConfirmDialog dialog = new CustomizableLogicInverterWriteToTPConfirmDialog(this))
            {
                // Cancelling this dialog returns false without any assignment.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    int nErrorCount = 0;
                    int nWarningCount = 0;
                    // An unassigned project is assigned now. Writing continues only if that made
                    // it assigned; otherwise the error and warning counts are shown.
                    if (!this.IsAssigned)
                    {
                        this.AssignStepFunction(false, false, ref nErrorCount, ref nWarningCount);
                    }
                    if (this.IsAssigned)
                    {
                       result = true;
                    }
                    else
                    {
                        Common.dispWarning(String.Format(CustomizableLogicResources.AssignFunctionCode_Error_Check, nErrorCount.ToString(), nWarningCount.ToString()));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// ＴＰで設定できる関数を集める
        /// </summary>
        /// <param name="writeFuncCodeList">書込むファンクションコードのリスト</param>
        /// <returns>ＴＰで設定できるファンクションコードのリスト</returns>
        private List<CustomizableLogicWrapFuncCode> GetAllWriteFunction(CustomizableLogicInverterFunctionCodeList writeFuncCodeList)
        {

            //初期設定に書き込めない指令コード
            string[] strIniInitial = this.KisyuIni.TPInitial.Split(',');

            // The entries come from the model's TPInitial value split on commas and are used as
            // they are, so spaces next to commas stay part of an entry.
            List<string> listIniCode = new List<string>();
            List<CustomizableLogicWrapFuncCode> listResult = new List<CustomizableLogicWrapFuncCode>();
            //分割して突合に使うためリスト化する
            foreach (string strIni in strIniInitial)
            {
                listIniCode.Add(strIni);
            }
            //インバーターに設定できる指令コード一覧から設定不可能の指令コードを除く
            foreach (CustomizableLogicWrapFuncCode funcCode in this.m_funcCodeCollection.getFuncCodes())
            {
                string funcCodeNo = funcCode.getCode();
                // Each code is matched with its last two characters removed: a code AB123 is
                // matched as AB1. Codes must be at least two characters long, or Remove throws.
                string funcCodeNa = funcCodeNo.Remove(funcCodeNo.Length - 2);
                if (listIniCode.Contains(funcCodeNa))
                {
                    // Matching codes are kept in collection order.
                    listResult.Add(funcCode);
                }
            }
            return listResult;
        }

        // TP接続確認処理
        private unsafe int TouchPanel_Connect_Check()
        {
            // 接続有無を確認
            byte touch_panel_connect = 0;
            int ret = 0;
            // The loader writes the connection byte through a pointer to this local. A nonzero
            // return from the call gives -1; otherwise the byte value, 0 to 255, is returned.
            if (API.Loader_Func_TP_Connect_check(&touch_panel_connect) != 0) 
            {
                return -1;
            }
            ret = touch_panel_connect;
            return ret;
        }


        /// <summary>
        /// モニターを開始する
        /// </summary>
        private void StartMonitor()
        {
            if (this.IsStepNoSettingDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.StepNoSettingDialog_Opening1);
                return;
            }

            using (new CommonParts.WaitCursor())
            {
                // When already monitoring, or when inverter access is refused, nothing starts and
                // only the UI mask is refreshed.
                if (!this.IsMonitoring && CustomizableLogicFunc.IsCustomizableLogicInverterAccessOK())
                {
                    // インバーターにロジック情報が書込まれているかを確認する
                    if (!CustomizableLogicInverterAccess.IsStartMonitor(new CustomizableLogicOnline(this, this.comboBox_INV_Target.getSelectedKyoku())))
                    {
                        // IsStartMonitor checks the inverter before the port is taken, so
                        // returning here leaves nothing to undo.
                        return;
                    }

                    // モニター設定があるかを確認する
                    if (this.m_monitorControlList.Count == 0)
                    {
                        // At least one monitor target must be registered.
                        Common.dispWarning(CustomizableLogicResources.Monitor_PleaseSelect);
                        return;
                    }

                    //====================================
                    // モニター読取開始
                    //====================================
                    this.StartStopConnectCheck(false);
                    PrdAdaptor.StartCommunicationWithPortLock(this, (int)this.comboBox_INV_Target.getSelectedKyoku());

                    // 画面状態を制御
                    this.SetEditable(false);
                    // Handlers are attached on each start and detached in the two
                    // RunWorkerCompleted handlers, so repeated starts do not stack them.
                    this.m_monitorWolker.FunctionCodeRequest += new CustomizableLogicMonitorReadWorker.FunctionCodeEventHandler(monitorWolker_FunctionCodeRequest);
                    this.m_monitorWolker.ProgressChanged += new ProgressChangedEventHandler(monitorWolker_ProgressChanged);
                    this.m_monitorWolker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(monitorWolker_RunWorkerCompleted);
                    this.m_displayWolker.MonitorControlRequest += new CustomizableLogicMonitorDisplayWorker.MonitorControlEventHandler(displayWolker_MonitorControlRequest);
                    this.m_displayWolker.ProgressChanged += new ProgressChangedEventHandler(displayWolker_ProgressChanged);
                    this.m_displayWolker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(displayWolker_RunWorkerCompleted);

                    // The target and the plural-read setting are assigned before RunWorkerAsync
                    // starts the read worker.
                    this.m_monitorWolker.Kyoku = this.comboBox_INV_Target.getSelectedKyoku();
                    this.m_monitorWolker.PluralityAccess = this.KisyuIni.CanPluralityRead;

                    this.m_displayWolker.UpdateWait = CustomizableLogicIni.MONITOR.MonitorValueUpdateWait;

                    // 読取開始
                    this.m_eMonitorState = MonitorStates.Monitoring;
                    // The state is set to Monitoring before the workers start, so IsMonitoring is
                    // already true when their first events arrive.
                    this.m_monitorWolker.RunWorkerAsync();
                    this.m_displayWolker.RunWorkerAsync();
                }
            }

            this.UpdateUIMask();
        }

        /// <summary>
        /// モニターを停止する
        /// </summary>
        private void StopMonitor()
        {
            // Only requests cancellation and enters Stopping. The port, editing and title colours
            // are restored in ExitMonitorThread once both workers complete.
            if (this.IsMonitoring)
            {
                this.LogWriter(CustomizableLogicResources.Monitor_Stopping, CustomizableLogicLog.LogTypes.Information);
                this.m_eMonitorState = MonitorStates.Stopping;
                this.m_monitorWolker.CancelAsync();
                this.m_displayWolker.CancelAsync();
            }

            this.UpdateUIMask();
        }

        /// <summary>
        /// モニタースレッドが終了したことを判断する
        /// </summary>
        private void ExitMonitorThread()
        {
            // Both completion handlers call this. Cleanup runs only when neither worker reports
            // busy, so it follows the later of the two to finish.
            if (!this.m_monitorWolker.IsBusy && !this.m_displayWolker.IsBusy)
            {
                //====================================
                // 後始末
                //====================================
                PrdAdaptor.EndCommunication(this);
                StartStopConnectCheck(true);

                // タイトルの色を戻す
                this.SetTiteColor(false);
                // Stopped is set here, after the port has been released, so CanStartMonitor cannot
                // become true before cleanup is done.
                this.m_eMonitorState = MonitorStates.Stopped;

                // 画面状態を制御
                this.SetEditable(true);
                this.m_monitorControlList.UpdateConnectorImage();
                GC.Collect();

                this.LogWriter(CustomizableLogicResources.Output_LogicCheckSeparator, CustomizableLogicLog.LogTypes.None);
            }

            this.UpdateUIMask();
        }

        /// <summary>
        /// モニタースレッドの監視値取得の進捗報告を行う
        /// </summary>
        /// <param name="e">進捗報告イベント</param>
        private void MonitorProgress(ProgressChangedEventArgs e)
        {
            // Runs on the UI thread through Invoke from monitorWolker_ProgressChanged. A report
            // without a ProgressResult only toggles the title colour.
            CustomizableLogicMonitorReadWorker.ProgressResult result = e.UserState as CustomizableLogicMonitorReadWorker.ProgressResult;
            if (result != null)
            {
                // デバッグ用情報の更新
                if (this.label_MonitorFuncCodeNum.Visible)
                {
                    // The debug labels are updated only while they are visible.
                    this.label_MonitorFuncCodeNum.Text = result.MonitorFuncCodeList.Count.ToString();
                }

                if (this.label_FuncCodeReadTime.Visible)
                {
                    this.label_FuncCodeReadTime.Text = result.FunctionCodeReadTime.ToString();
                }

                // 読取結果を更新する
                lock (this.m_monitorFuncCodeManager)
                {
                    // New values are registered under the manager lock, so
                    // GetLastMonitorFuncCodeList and DisplayProgress do not read while
                    // registration is in progress.
                    foreach (PrdParaFuncCode funcCode in result.MonitorFuncCodeList)
                    {
                        this.m_monitorFuncCodeManager.Regist(funcCode);
                    }
                }
            }

            // タイトルの色を変更する
            this.SwitchTiteColor();
        }

        /// <summary>
        /// モニタースレッドの表示の進捗報告を行う
        /// </summary>
        /// <param name="e">進捗報告イベント</param>
        private void DisplayProgress(ProgressChangedEventArgs e)
        {
            // 情報の取得
            CustomizableLogicMonitorDisplayWorker.ProgressResult result = e.UserState as CustomizableLogicMonitorDisplayWorker.ProgressResult;
            if (result != null)
            {
                //==============================================
                // モニター表示
                //==============================================
                lock (this.m_monitorFuncCodeManager)
                {
                    // DoEvents processes pending window messages while the manager lock is held,
                    // before the control draws its value.
                    Application.DoEvents();
                    result.MonitorControl.DisplayMonitorValue(this.m_monitorFuncCodeManager);
                    result.MonitorControl.UpdateConnectorImage();

                    // On the last control of a pass, the time since the pass started is shown in
                    // whole milliseconds; 1.75 seconds shows as 1750.
                    if (result.IsLastControl && this.label_DisplayTime.Visible)
                    {
                        TimeSpan timeSpan = DateTime.Now - result.StartDate;
                        this.label_DisplayTime.Text = ((long)timeSpan.TotalMilliseconds).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 比較を行う
        /// </summary>
        /// <param name="eCompareTarget">比較対象</param>
        /// <param name="strFilePath">比較先ファイルパス</param>
        /// <returns>成功true 失敗false</returns>
        private bool CompareTo(CustomizableLogicDef.CompareTargets eCompareTarget, string strFilePath)
        {
            bool bResult = false;

            // The output window opens, and old results are cleared and removed from the symbols,
            // before a new result is built.
            this.OutputWindowVisible = true;
            this.m_compareResult.Clear();
            this.tabControl.ShowSymbolCompareResult();

            // 新しい比較結果を構築する
            this.m_compareResult.Target = eCompareTarget;
            // The source is named after the project with a cmx extension.
            this.m_compareResult.SourceName = string.Format("{0}.{1}", this.FileName, "cmx");
            this.m_compareResult.SourceKisyu = this.InverterInfo.Kisyu;
            this.m_compareResult.DestinationName = strFilePath;
            this.m_compareResult.CompareStart(this);
            // The function codes to compare are set up from the collection and the model's initial
            // dictionary.
            this.m_compareResult.SetCompareFunctionCode(this.m_funcCodeCollection, this.KisyuIni.CompareSeting.InitialDictionary);

            CustomizableLogicInverterFunctionCodeList funcCodeList = new CustomizableLogicInverterFunctionCodeList();
            // If the write codes cannot be collected, nothing is compared and false is returned
            // without a separator line.
            if (this.tabControl.CollectWriteFunctionCode(funcCodeList))
            {
                foreach (CustomizableLogicInverterFunctionCode inverterFuncCode in funcCodeList)
                {
                    this.m_compareResult.SetSourceInfo(inverterFuncCode, inverterFuncCode.Symbol);

                    // Codes without a symbol, or under a locked ancestor, are marked locked in the
                    // result when present there, so they are not compared.
                    if (inverterFuncCode.Symbol == null || inverterFuncCode.Symbol.IsAncestorLocked)
                    {
                        //保護設定されているファンクションコードは比較しない
                        if (this.m_compareResult.ContainsKey(inverterFuncCode.FuncCode))
                        {
                            this.m_compareResult[inverterFuncCode.FuncCode].SetSourceLocked(true);
                        }
                    }
                }

                switch (eCompareTarget)
                {
                    case CustomizableLogicDef.CompareTargets.Inverter:
                    // Keypad comparisons follow the same path as inverter comparisons.
                    case CustomizableLogicDef.CompareTargets.Keypad:
                        bResult = this.CompareToInverter();
                        break;

                    case CustomizableLogicDef.CompareTargets.File:
                        bResult = this.CompareToFile(strFilePath);
                        break;
                }

                // インバーター or ファイル比較後の処理
                if (bResult)
                {
                    // 比較結果をシンボルに表示する
                    this.tabControl.ShowSymbolCompareResult();

                    // Results are shown on the symbols and the result finished only after a
                    // successful comparison.
                    this.m_compareResult.CompareEnd(this);
                }

                this.LogWriter(CustomizableLogicResources.Output_LogicCheckSeparator, CustomizableLogicLog.LogTypes.None);
            }

            return bResult;
        }

        /// <summary>
        /// インバーターとの比較を行う
        /// </summary>
        /// <returns>比較が可能かどうか</returns>
        private bool CompareToInverter()
        {
            bool bResult = false;

            try
            {
                //====================================
                // 比較するインバーター
                //====================================
                this.StartStopConnectCheck(false);
                // The same bracket as writing: the connection check is paused and the port locked,
                // and both are released in finally on every exit.
                PrdAdaptor.StartCommunicationWithPortLock(this, (int)this.comboBox_INV_Target.getSelectedKyoku());

                //====================================
                // 比較開始
                //====================================
                bResult = this.CompareToInverterAccess();
            }
            finally
            {
                //====================================
                // 後始末
                //====================================
                PrdAdaptor.EndCommunication(this);
                StartStopConnectCheck(true);
            }

            return bResult;
        }

        /// <summary>
        /// インバーターに比較を開始する
        /// </summary>
        /// <returns>比較が成功したかどうか</returns>
        private bool CompareToInverterAccess()
        {
            bool bResult = false;

            // CanStartCompare fills the result's destination information through the ref
            // parameter, including the DestinationKisyu used below.
            if (CustomizableLogicInverterAccess.CanStartCompare(
                new CustomizableLogicOnline(this.comboBox_INV_Target.getSelectedKyoku()),
                ref this.m_compareResult))
            {
                //機種の比較
                if (!this.m_compareResult.SourceKisyu.Equals(this.m_compareResult.DestinationKisyu))
                {
                    // When the two sides are different models, the user is asked to confirm; the
                    // touch panel has its own message.
                    string strConfirm = "";

                    if (API.TouchPanel_Connect_Check() == 1)
                    {
                        strConfirm = CustomizableLogicResources.WriteToInverter_Kisyu_Missmatch_TP;
                    }
                    else
                    {
                        strConfirm = CustomizableLogicResources.WriteToInverter_Kisyu_Missmatch;
                    }

                    if (DialogResult.Cancel == Common.dispInfoOKCancel(string.Format(
                        strConfirm,
                        this.m_compareResult.SourceKisyu.GetDisplayKisyuName(),
                        this.m_compareResult.DestinationKisyu.GetDisplayKisyuName())))
                    {
                        // Cancelling the model mismatch prompt returns true without opening the
                        // compare dialog, so CompareTo still completes the result and Compare
                        // shows it.
                        return true;
                    }
                }

                using (CustomizableLogicInverterCompareDialog compareDialog = new CustomizableLogicInverterCompareDialog(this, this.m_compareResult))
                {
                    // The list of codes to read is built from the result and passed to the compare
                    // dialog together with the target and the model settings.
                    PrdParaMonFuncList reaFuncCodeList = this.m_compareResult.CreateReadFunctionCodeList();

                    compareDialog.SetParameter(
                        this.comboBox_INV_Target.getSelectedKyoku(),
                        this.KisyuIni,
                        reaFuncCodeList);
                    bResult = (System.Windows.Forms.DialogResult.OK == compareDialog.ShowDialog());
                    // An OK compare with no differences counts as written, which enables the
                    // monitor without a new write.
                    if (bResult && (!this.m_compareResult.IsDifference))
                    {
                        this.m_bWriteToInverterFinished = true;
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// ファイルとの比較を行う
        /// </summary>
        /// <param name="strFilePath">比較対象のファイル</param>
        /// <returns>比較が可能かどうか</returns>
        private bool CompareToFile(string strFilePath)
        {
            bool bResult = false;

            using (new CommonParts.WaitCursor())
            {
                // The file reader fills the shared comparison result directly.
                CustomizableLogicCompareFileReader fileReader = new CustomizableLogicCompareFileReader(this, this.m_compareResult);
                bResult = fileReader.CompareTo(strFilePath);
            }

            return bResult;
        }

        /// <summary>
        /// 比較結果を表示する
        /// </summary>
        private void ShowCompareResult()
        {
            using (CustomizableLogicCompareResultDialog compareResultDialog = new CustomizableLogicCompareResultDialog(this.m_compareResult))
            {
                compareResultDialog.ShowDialog();
            }
        }

        /// <summary>
        /// シンボル検索用のコレクションを作成する
        /// </summary>
        private void CreateSearchSymbolCollection()
        {
            try
            {
                // Rebuilt from scratch: programs in priority order, then local function blocks in
                // display order, with each tab adding its symbols.
                this.m_searchSymbolCollection.Clear();

                List<CustomizableLogicTreeNode> nodeList = new List<CustomizableLogicTreeNode>();
                CommonFunc.Concat(nodeList, CommonFunc.Downcast<CustomizableLogicTreeNode, CustomizableLogicProgramNode>(this.treeView.GetProgramNodeListPriorityOrder()));
                CommonFunc.Concat(nodeList, CommonFunc.Downcast<CustomizableLogicTreeNode, CustomizableLogicFunctionBlockNode>(this.treeView.GetLocalFbNodeListDisplayOrder()));

                foreach (CustomizableLogicTreeNode tvnNode in nodeList)
                {
                    tvnNode.CustomizableLogicTabPage.CollectSearchSymbol(this.m_searchSymbolCollection);
                }

                // Created is set only after every tab has added its symbols. An exception leaves
                // it false, so the next search rebuilds the collection.
                this.m_searchSymbolCollection.Created = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// シンボル検索の検索起点のシンボルを取得する
        /// </summary>
        /// <returns>検索起点のシンボル 起点がない場合：null</returns>
        private CustomizableLogicSymbolControl GetSearchStartSymbol()
        {
            CustomizableLogicSymbolControl startSymbol = null;

            try
            {
                // The start symbol is the first selected symbol on the current tab. No tab, no
                // selection or any exception gives null.
                if (this.tabControl.SelectedCustomizableLogicTabPage != null)
                {
                    List<CustomizableLogicSymbolControl> symbolList = this.tabControl.SelectedCustomizableLogicTabPage.GetSelectedSymbolList();

                    if (symbolList != null && 0 < symbolList.Count)
                    {
                        startSymbol = symbolList[0];
                    }
                }
            }
            catch
            {
            }

            return startSymbol;
        }

        /// <summary>
        /// 保存済みであるかを確認する
        /// </summary>
        /// <param name="bProjectSaved">プロジェクトファイルが保存済みであるならtrue</param>
        /// <param name="bMasterFbSaved">マスターFBファイルが保存済みであるならtrue</param>
        public void CheckSaved(out bool bProjectSaved, out bool bMasterFbSaved)
        {
            //初期値は保存済み
            bProjectSaved = true;
            // Both start as true. The tree can only clear bProjectSaved, and the tab control may
            // clear either.
            bMasterFbSaved = true;
            try
            {
                bProjectSaved = bProjectSaved && this.treeView.IsSaved;
                // An exception leaves both values as they were set before it.
                this.tabControl.CheckSaved(ref bProjectSaved, ref bMasterFbSaved);
            }
            catch
            {
            }
        }


        #endregion

        #region Event

        /// <summary>
        /// 画面の入力状態が変化した時のイベントハンドラ
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected virtual void OnUIMaskChanged(EventArgs e)
        {
            if (UIMaskChange != null)
            {
                UIMaskChange(this, e);
            }
        }

        #endregion

        /// <summary>
        /// フォームが初めて表示される前に発生するイベント
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnLoad(EventArgs e)
        {
            // The target list is filled before base.OnLoad raises Load, so Load handlers see a
            // filled list.
            this.comboBox_INV_Target.setInverterItems();

            base.OnLoad(e);
        }

        /// <summary>
        /// フォームが初めて表示されたときに発生するイベント
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnShown(EventArgs e)
        {
            // The title, scale, enable states and step count are refreshed when the window first
            // appears; UsedStepsUpdate(true) rebuilds the symbol list first.
            this.UpdateData();
            this.UpdateUIMask();

            this.UsedStepsUpdate(true);

            base.OnShown(e);
        }

        /// <summary>
        /// フォームが閉じられるときに発生するイベント
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing:
                    // A user close goes through CanClose, which may prompt to save, and closing is
                    // cancelled when it refuses.
                    e.Cancel = !this.CanClose();
                    if (!e.Cancel)
                    {
                        Common.CloseMdiChildForm(this);
                    }
                    break;
                case CloseReason.MdiFormClosing:
                    // Closing because the MDI parent closes does nothing extra here.
                    break;
                default:
                    // Any other close reason only requests the monitor to stop; unsaved changes
                    // are not asked about.
                    this.StopMonitor();
                    break;
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// フォームが閉じられた後に発生するイベント
        /// </summary>
        /// <param name="e">発生イベント</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // モニターを停止しているかを最終確認
            if (this.IsMonitoring)
            {
                // Stops a monitor that the closing path left running; this only requests
                // cancellation.
                this.StopMonitor();
            }
            
            // FunctionコードCollectionのクローズ処理
            if (m_funcCodeCollection != null)
            {
                // Releases this form's function code collection.
                CustomizableLogicGlobal.CloseFuncCodeCollection(this, ref m_funcCodeCollection);
            }

            // ステップNoの設定ダイアログが開いている場合、ダイアログを閉じる
            CustomizableLogicStepNoSettingDialog stepNoSettingDialog = CustomizableLogicStepNoSettingDialog.FindOpenForm(this);
            if (stepNoSettingDialog != null)
            {
                // An open step number dialog is disposed rather than closed.
                stepNoSettingDialog.Dispose();
                stepNoSettingDialog = null;
            }

            // ユーザー機能ダイアログが開いている場合、ダイアログを閉じる
            CustomizableLogicUserFunctionDialog.Close(this);

            // 検索ダイアログを閉じる
            CustomizableLogicSearchDialog.Close(this);

            // クリップボードのプロジェクトがこのインスタンスならクリップボードを削除する
            if (CustomizableLogicGlobal.Clipboard.SourceProject == this)
            {
                // The clipboard is cleared only when its content came from this project.
                CustomizableLogicGlobal.Clipboard.Clear();
            }

            // リストのクリアを行う (Mono disposes an MDI child, which clears them, before FormClosed)
            this.m_assignList?.Clear();
            this.m_tabSymbolList?.Clear();
            this.m_monitorControlList?.Clear();
            this.m_traceControlList?.Clear();
            this.m_compareResult?.Clear();

            //各プロジェクトに使用されている場合実施しない
            if (FindInstance(this).Count == 0)
            {
                // ツールボックスウィンドウを非表示にする
                CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
                // The shared toolbox is hidden only when no other project form remains open.
                if (toolBox != null)
                {
                    toolBox.Hide();
                }
            }

            base.OnFormClosed(e);

            GC.Collect();
        }

        /// <summary>
        /// メッセージとキーを処理する
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <param name="keyData">キー情報</param>
        /// <returns>キーを処理した場合true</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Command keys go to the active control when it implements
            // ICustomizableLogicKeyInputControl, and its result is returned in place of base
            // processing.
            Control activeControl = ControlFunc.FindActiveControl(this, null);

            if (activeControl is ICustomizableLogicKeyInputControl)
            {
                return (activeControl as ICustomizableLogicKeyInputControl).SendCmdKey(ref msg, keyData);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// キーが押されたときに発生するイベント
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so the form sees key presses before its controls.
            // The active key input control gets them, and base processing still follows.
            Control activeControl = ControlFunc.FindActiveControl(this, null);

            if (activeControl is ICustomizableLogicKeyInputControl)
            {
                (activeControl as ICustomizableLogicKeyInputControl).SendKeyEvent(e);
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// フォームからフォーカスが外れた時に発生する
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnLeave(EventArgs e)
        {
            // タブコントロールを使用中と見せて、強調表示を消さない
            this.tabControl.Deactivate();

            base.OnLeave(e);
        }


        #region Event ( zoom )

        /// <summary>
        /// ズームボタンがクリックされた時の動作
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void button_ZoomPlus_Click(object sender, EventArgs e)
        {
            // The zoom buttons pass ScaleIncrement, its negative or 0 to IncrementScale, then
            // refresh the scale label and the zoom button states.
            this.tabControl.IncrementScale(CustomizableLogicIni.LAYOUT.ScaleIncrement);
            this.UpdateData();
            this.UpdateUIMask();
        }

        /// <summary>
        /// ズームボタンがクリックされた時の動作
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void button_ZoomMinus_Click(object sender, EventArgs e)
        {
            this.tabControl.IncrementScale(-CustomizableLogicIni.LAYOUT.ScaleIncrement);
            this.UpdateData();
            this.UpdateUIMask();
        }

        /// <summary>
        /// ズームボタンがクリックされた時の動作
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void button_Zoom100_Click(object sender, EventArgs e)
        {
            this.tabControl.IncrementScale(0);
            this.UpdateData();
            this.UpdateUIMask();
        }

        #endregion

        /// <summary>
        /// プロジェクトツリーを閉じるボタンを押した
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void toolButton_Tree_Close_Click(object sender, EventArgs e)
        {
            // Collapses the tree panel directly, with the same effect as setting
            // ProjectWindowVisible to false.
            this.splitContainerH.Panel1Collapsed = true;
            this.UpdateUIMask();
        }
        
        /// <summary>
        /// ログ出力窓を閉じるボタンを押した
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void toolButton_Log_Close_Click(object sender, EventArgs e)
        {
            this.splitContainerV.Panel2Collapsed = true;
            this.UpdateUIMask();
        }
        
        /// <summary>
        /// ログ出力をクリアボタンを押した
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void toolButton_Log_Clear_Click(object sender, EventArgs e)
        {
            this.dataGridView_Output.Clear();
        }

        /// <summary>
        /// タブのコンテキストメニューを開く時の動作
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void contextMenuStrip_Tab_Opening(object sender, CancelEventArgs e)
        {
            // A hit test of -1 means the cursor is over no tab, so the menu is cancelled and does
            // not open.
            if (this.tabControl.HitTest(Cursor.Position, true) == -1)
            {
                //非表示状態にするためにキャンセルする
                e.Cancel = true;
            }
        }

        /// <summary>
        /// メニュー項目「閉じる」がクリックされた時の動作
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void menuItem_Tab_Close_Click(object sender, EventArgs e)
        {
            this.tabControl.CloseSelectedProgram();
            this.UpdateUIMask();
        }

        /// <summary>
        /// メニュー項目「切り離して表示」がクリックされた時の動作
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void menuItem_Floating_Click(object sender, EventArgs e)
        {
            this.tabControl.IsolateSelectedTabPage(this);
        }
        
        /// <summary>
        /// ログ出力がダブルクリックされた時の動作
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void dataGridView_Output_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A log row tied to a canvas opens that canvas's program and moves the view to the
            // logged symbol or connector. Rows without a log are ignored.
            CustomizableLogicLog log = this.dataGridView_Output.GetLog(e.RowIndex);
            if (log != null)
            {
                if (log.Canvas != null)
                {
                    this.OpenProgram(log.Canvas.CustomizableLogicTreeNode);
                    this.tabControl.CoordinateSet(log.Canvas.CustomizableLogicTreeNode.Text, log.Symbol, log.LineConnector);
                }

                this.UpdateUIMask();
            }
        }

        /// <summary>
        /// 使用済みステップ数の更新ボタンを押した
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void button_UsedSteps_Click(object sender, EventArgs e)
        {
            this.UsedStepsUpdate(true);
        }

        /// <summary>
        /// インバーターの選択が変更された時の動作
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void comboBox_INV_Target_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the target clears the finished-write flag, so monitoring the new target
            // first needs a write or a compare with no differences.
            this.m_bWriteToInverterFinished = false;
            this.UpdateUIMask();
        }

        /// <summary>
        /// 書込みボタンがクリックされた時の動作
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void button_Write_Click(object sender, EventArgs e)
        {
            this.WriteToInverter();
        }

        /// <summary>
        /// モニター開始/停止のチェックボックスがクリックされた時の動作
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void checkBox_Monitor_Click(object sender, EventArgs e)
        {
            this.StartStopMonitor();
        }

        /// <summary>
        /// 他のフォーム部品にフォーカスが移ったとき
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void Control_AntotherTab_Enter(object sender, EventArgs e)
        {
            // タブコントロールを使用中と見せて、強調表示を消さない
            this.tabControl.Deactivate();
        }

        /// <summary>
        /// グリッドボタンがクリックされた時の動作
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void button_Grid_Click(object sender, EventArgs e)
        {
            // The dialog receives this form and the current grid settings.
            using (CustomizableLogicGridPropertyDialog gridProperty = new CustomizableLogicGridPropertyDialog(this, this.m_bGridLineVisible, this.m_nGridLineInterval))
            {
                gridProperty.ShowDialog();
            }
        }

        /// <summary>
        /// プログラムを開くようの依頼を受け取った場合
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void treeView_OpenProgram(object sender, CustomizableLogicTreeNodeEventArgs e)
        {
            this.OpenProgram(e.Node);
        }

        /// <summary>
        /// UIの表示状態が変化した場合
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void treeView_UIMaskChange(object sender, EventArgs e)
        {
            this.UpdateData();
            this.UpdateUIMask();
        }

        /// <summary>
        /// 選択タブが変更された時
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateData();
            this.UpdateUIMask();
        }

        /// <summary>
        /// 表示やクリップボードの状態が変化した時
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント情報</param>
        private void tabControl_UIMaskChanged(object sender, EventArgs e)
        {
            this.UpdateData();
            this.UpdateUIMask();
        }

        /// <summary>
        /// モニターワーカーが依頼するイベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        void monitorWolker_FunctionCodeRequest(object sender, CustomizableLogicMonitorReadWorker.FunctionCodeEventArgs e)
        {
            // Fills the worker's manager with the codes of every registered monitor control, plus
            // any the tabs need to read, under the list lock shared with registration.
            lock (this.m_monitorControlList)
            {
                this.m_monitorControlList.CollectMonitorFunctionCode(e.MonitorFuncCodeManager);
                this.tabControl.CollectNecessaryReadFunctionCode(e.MonitorFuncCodeManager);
            }
        }

        /// <summary>
        /// モニタースレッドの監視値取得の進捗報告を行う
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト</param>
        /// <param name="e">進捗報告イベント</param>
        private void monitorWolker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Invoke runs MonitorProgress on the UI thread and blocks the worker until it returns.
            this.Invoke(new CustomizableLogicWorker.ProgressChangedDelegate(this.MonitorProgress), e);
        }

        /// <summary>
        /// モニタースレッドが終了する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        private void monitorWolker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Removing new delegates with the same target and method removes the handlers that
            // StartMonitor added.
            this.m_monitorWolker.FunctionCodeRequest -= new CustomizableLogicMonitorReadWorker.FunctionCodeEventHandler(monitorWolker_FunctionCodeRequest);
            this.m_monitorWolker.ProgressChanged -= new ProgressChangedEventHandler(monitorWolker_ProgressChanged);
            this.m_monitorWolker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(monitorWolker_RunWorkerCompleted);
            this.ExitMonitorThread();
        }

        /// <summary>
        /// モニタースレッドで対象のモニター値全体を取得する
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト</param>
        /// <param name="e">モニター値全体情報イベント</param>
        void displayWolker_MonitorControlRequest(object sender, CustomizableLogicMonitorDisplayWorker.MonitorControlEventArgs e)
        {
            lock (this.m_monitorControlList)
            {
                // The display worker gets a copy of the registered controls, so registration
                // changes do not alter the list it is working through.
                e.MonitorControlList.AddRange(this.m_monitorControlList);
            }
        }

        /// <summary>
        /// モニタースレッドの進捗報告を行う
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト</param>
        /// <param name="e">進捗報告イベント</param>
        private void displayWolker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Invoke(new CustomizableLogicWorker.ProgressChangedDelegate(this.DisplayProgress), e);
        }

        /// <summary>
        /// モニタースレッドが終了する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        private void displayWolker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.m_displayWolker.MonitorControlRequest -= new CustomizableLogicMonitorDisplayWorker.MonitorControlEventHandler(displayWolker_MonitorControlRequest);
            this.m_displayWolker.ProgressChanged -= new ProgressChangedEventHandler(displayWolker_ProgressChanged);
            this.m_displayWolker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(displayWolker_RunWorkerCompleted);
            this.ExitMonitorThread();
        }

        /// <summary>
        /// リソースが破棄されるときに発生するイベント
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tabs and tree are cleared first, then references are dropped; each list is
                // cleared before its field is set to null.
                this.tabControl.Clear();
                this.treeView.Initialize(false);

                // インバーターの情報
                this.m_inverterInfo = null;

                // モニターの中止
                if (this.m_monitorWolker != null)
                {
                    this.m_monitorWolker.Dispose();
                }
                this.m_monitorWolker = null;

                // モニター表示スレッドの終了
                if (this.m_displayWolker != null)
                {
                    this.m_displayWolker.Dispose();

                }
                this.m_displayWolker = null;

                // ファンクションコード管理オブジェクトを初期化する
                this.m_monitorFuncCodeManager = null;


                // ファンクションコードファイルの解放
                CustomizableLogicGlobal.CloseFuncCodeCollection(this, ref this.m_funcCodeCollection);

                // 指令割付シンボルに使用しているリストの解放
                if (this.m_assignList != null)
                {
                    this.m_assignList.Clear();
                }
                this.m_assignList = null;

                // タブ上のシンボルリストの解放
                if(this.m_tabSymbolList != null)
                {
                    this.m_tabSymbolList.Clear();
                }
                this.m_tabSymbolList = null;

                // モニターリストの解放
                if (this.m_monitorControlList != null)
                {
                    this.m_monitorControlList.Clear();
                }
                this.m_monitorControlList = null;

                // トレースリストの解放
                if (this.m_traceControlList != null)
                {
                    this.m_traceControlList.Clear();
                }
                this.m_traceControlList = null;

                // 比較結果の解放
                if (this.m_compareResult != null)
                {
                    this.m_compareResult.Clear();
                }
                this.m_compareResult = null;

                // シンボルのエラー状況の解放
                if (this.m_listStepError != null)
                {
                    this.m_listStepError.Clear();
                }
                this.m_listStepError = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainerV = new ALRIRIO.CustomizableLogicKeyInputSplitContainer();
            this.tabControl = new ALRIRIO.CustomizableLogicTabControl();
            this.contextMenuStrip_Tab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Tab_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerH = new ALRIRIO.CustomizableLogicKeyInputSplitContainer();
            this.treeView = new ALRIRIO.CustomizableLogicTreeView();
            this.toolStrip_Tree = new System.Windows.Forms.ToolStrip();
            this.toolButton_Tree_Close = new System.Windows.Forms.ToolStripButton();
            this.dataGridView_Output = new ALRIRIO.CustomizableLogicLogOutputDataGridView();
            this.Column_Icon = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip_Log = new System.Windows.Forms.ToolStrip();
            this.toolButton_Log_Close = new System.Windows.Forms.ToolStripButton();
            this.toolButton_Log_Clear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator_Output1 = new System.Windows.Forms.ToolStripSeparator();
            this.label_MonitorFuncCodeNum_Caption = new System.Windows.Forms.ToolStripLabel();
            this.label_MonitorFuncCodeNum = new System.Windows.Forms.ToolStripLabel();
            this.label_MonitorStatus_Separator1 = new System.Windows.Forms.ToolStripLabel();
            this.label_FuncCodeReadTime_Caption = new System.Windows.Forms.ToolStripLabel();
            this.label_FuncCodeReadTime = new System.Windows.Forms.ToolStripLabel();
            this.label_FuncCodeReadTime_Unit = new System.Windows.Forms.ToolStripLabel();
            this.label_MonitorStatus_Separator2 = new System.Windows.Forms.ToolStripLabel();
            this.label_DisplayTime_Caption = new System.Windows.Forms.ToolStripLabel();
            this.label_DisplayTime = new System.Windows.Forms.ToolStripLabel();
            this.label_DisplayTime_Unit = new System.Windows.Forms.ToolStripLabel();
            this.label_MonitorStatus_Separator3 = new System.Windows.Forms.ToolStripLabel();
            this.label_ExecutionCycle_Caption = new System.Windows.Forms.ToolStripLabel();
            this.label_ExecutionCycle = new System.Windows.Forms.ToolStripLabel();
            this.label_ExecutionCycle_Unit = new System.Windows.Forms.ToolStripLabel();
            this.panel = new System.Windows.Forms.Panel();
            this.button_Write = new System.Windows.Forms.Button();
            this.checkBox_Monitor = new System.Windows.Forms.CheckBox();
            this.button_Zoom100 = new System.Windows.Forms.Button();
            this.button_ZoomMinus = new System.Windows.Forms.Button();
            this.button_ZoomPlus = new System.Windows.Forms.Button();
            this.comboBox_INV_Target = new ALRIRIO.INVTargetComboBox();
            this.label_INV = new System.Windows.Forms.Label();
            this.label_DisplayScale = new System.Windows.Forms.Label();
            this.label_DisplaySteps = new System.Windows.Forms.Label();
            this.label_UsedSteps = new System.Windows.Forms.Label();
            this.button_Grid = new System.Windows.Forms.Button();
            this.button_UsedSteps = new System.Windows.Forms.Button();
            this.textBox_Title = new System.Windows.Forms.TextBox();
            this.splitContainerV.Panel1.SuspendLayout();
            this.splitContainerV.Panel2.SuspendLayout();
            this.splitContainerV.SuspendLayout();
            this.contextMenuStrip_Tab.SuspendLayout();
            this.splitContainerH.Panel1.SuspendLayout();
            this.splitContainerH.Panel2.SuspendLayout();
            this.splitContainerH.SuspendLayout();
            this.toolStrip_Tree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Output)).BeginInit();
            this.toolStrip_Log.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerV
            // 
            resources.ApplyResources(this.splitContainerV, "splitContainerV");
            this.splitContainerV.KeyInputControl = this.tabControl;
            this.splitContainerV.Name = "splitContainerV";
            // 
            // splitContainerV.Panel1
            // 
            this.splitContainerV.Panel1.Controls.Add(this.splitContainerH);
            // 
            // splitContainerV.Panel2
            // 
            this.splitContainerV.Panel2.Controls.Add(this.dataGridView_Output);
            this.splitContainerV.Panel2.Controls.Add(this.toolStrip_Log);
            // 
            // tabControl
            // 
            this.tabControl.ContextMenuStrip = this.contextMenuStrip_Tab;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.UIMaskChange += new ALRIRIO.CustomizableLogicTabControl.UIMaskChangeEventHandler(this.tabControl_UIMaskChanged);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // contextMenuStrip_Tab
            // 
            this.contextMenuStrip_Tab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Tab_Close});
            this.contextMenuStrip_Tab.Name = "contextMenuStrip_Tab";
            resources.ApplyResources(this.contextMenuStrip_Tab, "contextMenuStrip_Tab");
            this.contextMenuStrip_Tab.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Tab_Opening);
            // 
            // menuItem_Tab_Close
            // 
            this.menuItem_Tab_Close.Name = "menuItem_Tab_Close";
            resources.ApplyResources(this.menuItem_Tab_Close, "menuItem_Tab_Close");
            this.menuItem_Tab_Close.Click += new System.EventHandler(this.menuItem_Tab_Close_Click);
            // 
            // splitContainerH
            // 
            resources.ApplyResources(this.splitContainerH, "splitContainerH");
            this.splitContainerH.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerH.KeyInputControl = this.tabControl;
            this.splitContainerH.Name = "splitContainerH";
            // 
            // splitContainerH.Panel1
            // 
            this.splitContainerH.Panel1.Controls.Add(this.treeView);
            this.splitContainerH.Panel1.Controls.Add(this.toolStrip_Tree);
            // 
            // splitContainerH.Panel2
            // 
            this.splitContainerH.Panel2.Controls.Add(this.tabControl);
            // 
            // treeView
            // 
            this.treeView.CustomizableLogicTabControl = this.tabControl;
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.HideSelection = false;
            this.treeView.Name = "treeView";
            this.treeView.ProjectName = ALRIRIO.Properties.Resources.String1;
            this.treeView.ShowNodeToolTips = true;
            this.treeView.ShowRootLines = false;
            this.treeView.OpenProgram += new ALRIRIO.CustomizableLogicTreeView.OpenProgramEventHandler(this.treeView_OpenProgram);
            this.treeView.Enter += new System.EventHandler(this.Control_AntotherTab_Enter);
            this.treeView.UIMaskChange += new ALRIRIO.CustomizableLogicTreeView.UIMaskChangeEventHandler(this.treeView_UIMaskChange);
            // 
            // toolStrip_Tree
            // 
            this.toolStrip_Tree.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Tree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButton_Tree_Close});
            resources.ApplyResources(this.toolStrip_Tree, "toolStrip_Tree");
            this.toolStrip_Tree.Name = "toolStrip_Tree";
            this.toolStrip_Tree.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolButton_Tree_Close
            // 
            this.toolButton_Tree_Close.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolButton_Tree_Close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButton_Tree_Close.Image = global::ALRIRIO.CustomizableLogicResources.Close;
            resources.ApplyResources(this.toolButton_Tree_Close, "toolButton_Tree_Close");
            this.toolButton_Tree_Close.Name = "toolButton_Tree_Close";
            this.toolButton_Tree_Close.Click += new System.EventHandler(this.toolButton_Tree_Close_Click);
            // 
            // dataGridView_Output
            // 
            this.dataGridView_Output.AllowUserToAddRows = false;
            this.dataGridView_Output.AllowUserToDeleteRows = false;
            this.dataGridView_Output.AllowUserToResizeRows = false;
            this.dataGridView_Output.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_Output.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_Output.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Output.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Icon,
            this.Column_Type,
            this.Column_Code,
            this.Column_Message});
            resources.ApplyResources(this.dataGridView_Output, "dataGridView_Output");
            this.dataGridView_Output.Name = "dataGridView_Output";
            this.dataGridView_Output.ReadOnly = true;
            this.dataGridView_Output.RowTemplate.Height = 18;
            this.dataGridView_Output.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Output.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Output_CellMouseDoubleClick);
            // 
            // Column_Icon
            // 
            this.Column_Icon.DataPropertyName = "Icon";
            this.Column_Icon.Frozen = true;
            resources.ApplyResources(this.Column_Icon, "Column_Icon");
            this.Column_Icon.Name = "Column_Icon";
            this.Column_Icon.ReadOnly = true;
            // 
            // Column_Type
            // 
            this.Column_Type.DataPropertyName = "LogTypeString";
            resources.ApplyResources(this.Column_Type, "Column_Type");
            this.Column_Type.Name = "Column_Type";
            this.Column_Type.ReadOnly = true;
            this.Column_Type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Code
            // 
            this.Column_Code.DataPropertyName = "LogCode";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column_Code.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column_Code, "Column_Code");
            this.Column_Code.Name = "Column_Code";
            this.Column_Code.ReadOnly = true;
            this.Column_Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Message
            // 
            this.Column_Message.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Message.DataPropertyName = "Message";
            resources.ApplyResources(this.Column_Message, "Column_Message");
            this.Column_Message.Name = "Column_Message";
            this.Column_Message.ReadOnly = true;
            this.Column_Message.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // toolStrip_Log
            // 
            this.toolStrip_Log.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Log.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButton_Log_Close,
            this.toolButton_Log_Clear,
            this.toolStripSeparator_Output1,
            this.label_MonitorFuncCodeNum_Caption,
            this.label_MonitorFuncCodeNum,
            this.label_MonitorStatus_Separator1,
            this.label_FuncCodeReadTime_Caption,
            this.label_FuncCodeReadTime,
            this.label_FuncCodeReadTime_Unit,
            this.label_MonitorStatus_Separator2,
            this.label_DisplayTime_Caption,
            this.label_DisplayTime,
            this.label_DisplayTime_Unit,
            this.label_MonitorStatus_Separator3,
            this.label_ExecutionCycle_Caption,
            this.label_ExecutionCycle,
            this.label_ExecutionCycle_Unit});
            resources.ApplyResources(this.toolStrip_Log, "toolStrip_Log");
            this.toolStrip_Log.Name = "toolStrip_Log";
            this.toolStrip_Log.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolButton_Log_Close
            // 
            this.toolButton_Log_Close.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolButton_Log_Close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButton_Log_Close.Image = global::ALRIRIO.CustomizableLogicResources.Close;
            resources.ApplyResources(this.toolButton_Log_Close, "toolButton_Log_Close");
            this.toolButton_Log_Close.Name = "toolButton_Log_Close";
            this.toolButton_Log_Close.Click += new System.EventHandler(this.toolButton_Log_Close_Click);
            // 
            // toolButton_Log_Clear
            // 
            this.toolButton_Log_Clear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolButton_Log_Clear, "toolButton_Log_Clear");
            this.toolButton_Log_Clear.Name = "toolButton_Log_Clear";
            this.toolButton_Log_Clear.Click += new System.EventHandler(this.toolButton_Log_Clear_Click);
            // 
            // toolStripSeparator_Output1
            // 
            this.toolStripSeparator_Output1.Name = "toolStripSeparator_Output1";
            resources.ApplyResources(this.toolStripSeparator_Output1, "toolStripSeparator_Output1");
            // 
            // label_MonitorFuncCodeNum_Caption
            // 
            this.label_MonitorFuncCodeNum_Caption.Name = "label_MonitorFuncCodeNum_Caption";
            resources.ApplyResources(this.label_MonitorFuncCodeNum_Caption, "label_MonitorFuncCodeNum_Caption");
            // 
            // label_MonitorFuncCodeNum
            // 
            this.label_MonitorFuncCodeNum.Name = "label_MonitorFuncCodeNum";
            resources.ApplyResources(this.label_MonitorFuncCodeNum, "label_MonitorFuncCodeNum");
            // 
            // label_MonitorStatus_Separator1
            // 
            this.label_MonitorStatus_Separator1.Name = "label_MonitorStatus_Separator1";
            resources.ApplyResources(this.label_MonitorStatus_Separator1, "label_MonitorStatus_Separator1");
            // 
            // label_FuncCodeReadTime_Caption
            // 
            this.label_FuncCodeReadTime_Caption.Name = "label_FuncCodeReadTime_Caption";
            resources.ApplyResources(this.label_FuncCodeReadTime_Caption, "label_FuncCodeReadTime_Caption");
            // 
            // label_FuncCodeReadTime
            // 
            this.label_FuncCodeReadTime.Name = "label_FuncCodeReadTime";
            resources.ApplyResources(this.label_FuncCodeReadTime, "label_FuncCodeReadTime");
            // 
            // label_FuncCodeReadTime_Unit
            // 
            this.label_FuncCodeReadTime_Unit.Name = "label_FuncCodeReadTime_Unit";
            resources.ApplyResources(this.label_FuncCodeReadTime_Unit, "label_FuncCodeReadTime_Unit");
            // 
            // label_MonitorStatus_Separator2
            // 
            this.label_MonitorStatus_Separator2.Name = "label_MonitorStatus_Separator2";
            resources.ApplyResources(this.label_MonitorStatus_Separator2, "label_MonitorStatus_Separator2");
            // 
            // label_DisplayTime_Caption
            // 
            this.label_DisplayTime_Caption.Name = "label_DisplayTime_Caption";
            resources.ApplyResources(this.label_DisplayTime_Caption, "label_DisplayTime_Caption");
            // 
            // label_DisplayTime
            // 
            this.label_DisplayTime.Name = "label_DisplayTime";
            resources.ApplyResources(this.label_DisplayTime, "label_DisplayTime");
            // 
            // label_DisplayTime_Unit
            // 
            this.label_DisplayTime_Unit.Name = "label_DisplayTime_Unit";
            resources.ApplyResources(this.label_DisplayTime_Unit, "label_DisplayTime_Unit");
            // 
            // label_MonitorStatus_Separator3
            // 
            this.label_MonitorStatus_Separator3.Name = "label_MonitorStatus_Separator3";
            resources.ApplyResources(this.label_MonitorStatus_Separator3, "label_MonitorStatus_Separator3");
            // 
            // label_ExecutionCycle_Caption
            // 
            this.label_ExecutionCycle_Caption.Name = "label_ExecutionCycle_Caption";
            resources.ApplyResources(this.label_ExecutionCycle_Caption, "label_ExecutionCycle_Caption");
            // 
            // label_ExecutionCycle
            // 
            this.label_ExecutionCycle.Name = "label_ExecutionCycle";
            resources.ApplyResources(this.label_ExecutionCycle, "label_ExecutionCycle");
            // 
            // label_ExecutionCycle_Unit
            // 
            this.label_ExecutionCycle_Unit.Name = "label_ExecutionCycle_Unit";
            resources.ApplyResources(this.label_ExecutionCycle_Unit, "label_ExecutionCycle_Unit");
            // 
            // panel
            // 
            this.panel.Controls.Add(this.button_Write);
            this.panel.Controls.Add(this.checkBox_Monitor);
            this.panel.Controls.Add(this.button_Zoom100);
            this.panel.Controls.Add(this.button_ZoomMinus);
            this.panel.Controls.Add(this.button_ZoomPlus);
            this.panel.Controls.Add(this.comboBox_INV_Target);
            this.panel.Controls.Add(this.label_INV);
            this.panel.Controls.Add(this.label_DisplayScale);
            this.panel.Controls.Add(this.label_DisplaySteps);
            this.panel.Controls.Add(this.label_UsedSteps);
            this.panel.Controls.Add(this.button_Grid);
            this.panel.Controls.Add(this.button_UsedSteps);
            this.panel.Controls.Add(this.textBox_Title);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // button_Write
            // 
            resources.ApplyResources(this.button_Write, "button_Write");
            this.button_Write.Name = "button_Write";
            this.button_Write.UseVisualStyleBackColor = true;
            this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
            // 
            // checkBox_Monitor
            // 
            resources.ApplyResources(this.checkBox_Monitor, "checkBox_Monitor");
            this.checkBox_Monitor.AutoCheck = false;
            this.checkBox_Monitor.Name = "checkBox_Monitor";
            this.checkBox_Monitor.UseVisualStyleBackColor = true;
            this.checkBox_Monitor.Click += new System.EventHandler(this.checkBox_Monitor_Click);
            // 
            // button_Zoom100
            // 
            resources.ApplyResources(this.button_Zoom100, "button_Zoom100");
            this.button_Zoom100.Image = global::ALRIRIO.CustomizableLogicResources.Zoom_100;
            this.button_Zoom100.Name = "button_Zoom100";
            this.button_Zoom100.UseVisualStyleBackColor = true;
            this.button_Zoom100.Click += new System.EventHandler(this.button_Zoom100_Click);
            this.button_Zoom100.Enter += new System.EventHandler(this.Control_AntotherTab_Enter);
            // 
            // button_ZoomMinus
            // 
            resources.ApplyResources(this.button_ZoomMinus, "button_ZoomMinus");
            this.button_ZoomMinus.Image = global::ALRIRIO.CustomizableLogicResources.Zoom_Minus;
            this.button_ZoomMinus.Name = "button_ZoomMinus";
            this.button_ZoomMinus.UseVisualStyleBackColor = true;
            this.button_ZoomMinus.Click += new System.EventHandler(this.button_ZoomMinus_Click);
            this.button_ZoomMinus.Enter += new System.EventHandler(this.Control_AntotherTab_Enter);
            // 
            // button_ZoomPlus
            // 
            resources.ApplyResources(this.button_ZoomPlus, "button_ZoomPlus");
            this.button_ZoomPlus.Image = global::ALRIRIO.CustomizableLogicResources.Zoom_Plus;
            this.button_ZoomPlus.Name = "button_ZoomPlus";
            this.button_ZoomPlus.UseVisualStyleBackColor = true;
            this.button_ZoomPlus.Click += new System.EventHandler(this.button_ZoomPlus_Click);
            this.button_ZoomPlus.Enter += new System.EventHandler(this.Control_AntotherTab_Enter);
            // 
            // comboBox_INV_Target
            // 
            resources.ApplyResources(this.comboBox_INV_Target, "comboBox_INV_Target");
            this.comboBox_INV_Target.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_INV_Target.FormattingEnabled = true;
            this.comboBox_INV_Target.Name = "comboBox_INV_Target";
            this.comboBox_INV_Target.SelectedIndexChanged += new System.EventHandler(this.comboBox_INV_Target_SelectedIndexChanged);
            // 
            // label_INV
            // 
            resources.ApplyResources(this.label_INV, "label_INV");
            this.label_INV.Name = "label_INV";
            // 
            // label_DisplayScale
            // 
            resources.ApplyResources(this.label_DisplayScale, "label_DisplayScale");
            this.label_DisplayScale.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_DisplayScale.Name = "label_DisplayScale";
            // 
            // label_DisplaySteps
            // 
            resources.ApplyResources(this.label_DisplaySteps, "label_DisplaySteps");
            this.label_DisplaySteps.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_DisplaySteps.Name = "label_DisplaySteps";
            // 
            // label_UsedSteps
            // 
            resources.ApplyResources(this.label_UsedSteps, "label_UsedSteps");
            this.label_UsedSteps.Name = "label_UsedSteps";
            // 
            // button_Grid
            // 
            resources.ApplyResources(this.button_Grid, "button_Grid");
            this.button_Grid.Name = "button_Grid";
            this.button_Grid.UseVisualStyleBackColor = true;
            this.button_Grid.Click += new System.EventHandler(this.button_Grid_Click);
            // 
            // button_UsedSteps
            // 
            resources.ApplyResources(this.button_UsedSteps, "button_UsedSteps");
            this.button_UsedSteps.Name = "button_UsedSteps";
            this.button_UsedSteps.UseVisualStyleBackColor = true;
            this.button_UsedSteps.Click += new System.EventHandler(this.button_UsedSteps_Click);
            // 
            // textBox_Title
            // 
            this.textBox_Title.BackColor = System.Drawing.Color.LightPink;
            resources.ApplyResources(this.textBox_Title, "textBox_Title");
            this.textBox_Title.Name = "textBox_Title";
            this.textBox_Title.ReadOnly = true;
            this.textBox_Title.TabStop = false;
            this.textBox_Title.Enter += new System.EventHandler(this.Control_AntotherTab_Enter);
            // 
            // CustomizableLogicForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerV);
            this.Controls.Add(this.panel);
            this.KeyPreview = true;
            this.Name = "CustomizableLogicForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.splitContainerV.Panel1.ResumeLayout(false);
            this.splitContainerV.Panel2.ResumeLayout(false);
            this.splitContainerV.Panel2.PerformLayout();
            this.splitContainerV.ResumeLayout(false);
            this.contextMenuStrip_Tab.ResumeLayout(false);
            this.splitContainerH.Panel1.ResumeLayout(false);
            this.splitContainerH.Panel1.PerformLayout();
            this.splitContainerH.Panel2.ResumeLayout(false);
            this.splitContainerH.ResumeLayout(false);
            this.toolStrip_Tree.ResumeLayout(false);
            this.toolStrip_Tree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Output)).EndInit();
            this.toolStrip_Log.ResumeLayout(false);
            this.toolStrip_Log.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Outer split: Panel1 holds splitContainerH, and Panel2 holds the log grid and its
        /// toolbar, so collapsing Panel2 hides the log.
        /// </summary>
        CustomizableLogicKeyInputSplitContainer splitContainerV;
        System.Windows.Forms.ToolStrip toolStrip_Log;
        /// <summary>
        /// Inner split: Panel1 holds the project tree and its toolbar, and Panel2 the tab control;
        /// Panel1 keeps its size when the window is resized.
        /// </summary>
        CustomizableLogicKeyInputSplitContainer splitContainerH;
        System.Windows.Forms.Panel panel;
        /// <summary>
        /// Read-only title box whose colours alternate during monitoring.
        /// </summary>
        System.Windows.Forms.TextBox textBox_Title;
        System.Windows.Forms.Button button_Zoom100;
        CustomizableLogicTreeView treeView;
        CustomizableLogicTabControl tabControl;
        System.Windows.Forms.Button button_ZoomPlus;
        System.Windows.Forms.Button button_ZoomMinus;
        System.Windows.Forms.ContextMenuStrip contextMenuStrip_Tab;
        System.Windows.Forms.ToolStripMenuItem menuItem_Tab_Close;
        System.Windows.Forms.ToolStrip toolStrip_Tree;
        System.Windows.Forms.ToolStripButton toolButton_Tree_Close;
        System.Windows.Forms.ToolStripButton toolButton_Log_Close;
        System.Windows.Forms.Label label_DisplayScale;
        System.Windows.Forms.Label label_DisplaySteps;
        System.Windows.Forms.Label label_INV;
        /// <summary>
        /// Target list; its getSelectedKyoku value is used for writing, comparing, monitoring and
        /// the user function dialog.
        /// </summary>
        INVTargetComboBox comboBox_INV_Target;
        System.Windows.Forms.Button button_UsedSteps;
        System.Windows.Forms.Label label_UsedSteps;
        /// <summary>
        /// Log grid whose columns bind to Icon, LogTypeString, LogCode and Message of each added
        /// log.
        /// </summary>
        CustomizableLogicLogOutputDataGridView dataGridView_Output;
        System.Windows.Forms.DataGridViewImageColumn Column_Icon;
        System.Windows.Forms.DataGridViewTextBoxColumn Column_Type;
        System.Windows.Forms.DataGridViewTextBoxColumn Column_Code;
        System.Windows.Forms.DataGridViewTextBoxColumn Column_Message;
        /// <summary>
        /// Monitor start and stop checkbox; its checked state is set only by UpdateUIMask.
        /// </summary>
        System.Windows.Forms.CheckBox checkBox_Monitor;
        System.Windows.Forms.Button button_Write;
        System.Windows.Forms.Button button_Grid;
        System.Windows.Forms.ToolStripButton toolButton_Log_Clear;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator_Output1;
        System.Windows.Forms.ToolStripLabel label_MonitorFuncCodeNum_Caption;
        /// <summary>
        /// Shows the number of function codes in the last read report, while visible.
        /// </summary>
        System.Windows.Forms.ToolStripLabel label_MonitorFuncCodeNum;
        System.Windows.Forms.ToolStripLabel label_MonitorStatus_Separator1;
        System.Windows.Forms.ToolStripLabel label_FuncCodeReadTime_Caption;
        System.Windows.Forms.ToolStripLabel label_FuncCodeReadTime;
        System.Windows.Forms.ToolStripLabel label_FuncCodeReadTime_Unit;
        System.Windows.Forms.ToolStripLabel label_MonitorStatus_Separator2;
        System.Windows.Forms.ToolStripLabel label_DisplayTime_Caption;
        System.Windows.Forms.ToolStripLabel label_DisplayTime;
        System.Windows.Forms.ToolStripLabel label_DisplayTime_Unit;
        System.Windows.Forms.ToolStripLabel label_MonitorStatus_Separator3;
        System.Windows.Forms.ToolStripLabel label_ExecutionCycle_Caption;
        System.Windows.Forms.ToolStripLabel label_ExecutionCycle;
        System.Windows.Forms.ToolStripLabel label_ExecutionCycle_Unit;
        #endregion

    }
}
