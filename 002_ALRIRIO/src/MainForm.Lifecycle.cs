/*
 * Main MDI window lifecycle. The constructor picks the UI language and culture before building
 * controls, then wires the menus, trial-run references, communication objects, the easy menu and
 * the connection-check timer. Load restores the window and the docked toolbox layout, and
 * FormClosing saves the settings, window size and dock layout. A polling loop cycles through the
 * checked connections and calls the device check inside m_cComLock, recording alarm and processing
 * flags per connection ID in additionalInfo. Timer ticks read those flags to fill the status
 * labels, and the toolbar handlers forward commands to the active customizable-logic form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;

using System.Diagnostics;

using System.IO;

using WeifenLuo.WinFormsUI.Docking;

using ALRIRIO.FormSource.ConnectionForm;
using ALRIRIO.FormSource.EasyMenuForm;


using ALRIRIO.FormSource.MainForm;
using ALRIRIO.FormSource.MainForm.SettingFile;




namespace ALRIRIO
{
    public partial class MainForm : Form
    {
        //印刷設定
        private PageSettings _pageSettings = new PageSettings();
        /// <summary>
        /// The page and printer settings are kept on the form so they persist between print and
        /// page-setup commands; the constructor sets the page margins to _minMargins, 50 on each
        /// side in the hundredths of an inch that Margins uses.
        /// </summary>
        private PrinterSettings _printerSettings = new PrinterSettings();
        //余白用
        private Margins _minMargins = new Margins(50, 50, 50, 50);

        // ロック用オブジェクト
        private object m_cComLock = new object();

        // Operation群の保持
        private Dictionary<int, MainForm.ConnectionStatus> additionalInfo = new Dictionary<int, ConnectionStatus>();

        //自動ファンクションコードリスト管理
        WrapFuncCodeCollection funcCodeCollection = new WrapFuncCodeCollection();

        // カスタマイズ可能ロジック用ツールボックス
        CustomizableLogicToolBox m_toolBox = new CustomizableLogicToolBox();

        // カスタマイズ可能ロジック用User Function Dialog内のU00 Start/Stop設定
        short m_sCustomizableLogicStartStopKyoku = 1;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // The opening dialog is created and shown before any other setup, so it stays up while
            // the rest of the constructor runs.
            opForm = new VGX_Dialog.Dialog_Opening();
            opForm.Show();

            //-------------------------------------------------------
            // Form共通設定
            //-------------------------------------------------------
            this.Icon = Properties.Resources.idr_main;

            // 言語設定
            String sTargetCountry = "";
            // The easy-menu country index is 0 only for "ja"; every other language gets 1, both
            // when the ini lookup succeeds and in the fallback switch.
            int nEasyMenuCountry = 0;

            // The selected language is copied into Language first, and Language is the key used
            // for all the lookups that follow.
            MainSetting.Default.Language = MainSetting.Default.SelectLanguage;

            // The ini file path is built by joining the startup directory with INI_XLOADER_PATH,
            // so it does not depend on the current working directory.
            CIniReadCustom iniReadCustom = new CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));//System.IO.Directoryのコンボ廃止に伴いApplication.StartupPathをstringへ変更
            // The value stored under the language key in the language section becomes the culture
            // name when it is non-empty.
            string strPath =  iniReadCustom.GetIniString(INI_SECTION_LANGUAGE, MainSetting.Default.Language);//System.IO.Directoryのコンボ廃止に伴いApplication.StartupPathを削除しJudge.xml、Main.iniはフルパスで記入

            // A non-empty ini value wins over the built-in mapping below.
            if (strPath != "")
            {
                if (MainSetting.Default.Language == "ja")
                {
                    nEasyMenuCountry = 0;
                }
                else
                {
                    nEasyMenuCountry = 1;
                }

                // The ini value is used unchanged as the culture name for CurrentUICulture and for
                // IniFileSwitchTargetCountry, so it must be a name the CultureInfo constructor
                // accepts.
                sTargetCountry = strPath;//System.IO.Directoryのコンボ廃止に伴いApplication.StartupPath、\\をWrapFuncCodeCollection_IO.csへ移動
            }
            else
            {
                // Fallback when the ini file has no entry for the language: "ja" maps to ja-JP,
                // "us" maps to en, and any other value becomes en with Language rewritten to "en".
                switch (MainSetting.Default.Language)
                {
                    case "ja":
                        sTargetCountry = "ja-JP";
                        nEasyMenuCountry = 0;
                        break;
                    case "us":
                        sTargetCountry = "en";
                        nEasyMenuCountry = 1;
                        break;
                    default:
                        sTargetCountry = "en";
                        MainSetting.Default.Language = "en";
                        nEasyMenuCountry = 1;
                        break;
                }
            }

            // CurrentUICulture has to be set before InitializeComponent, because the
            // designer-generated code loads the localized control resources for the current UI
            // culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(sTargetCountry, true);
            // The menu items, trial-run controls and dock panel used below only exist after this
            // call.
            InitializeComponent();

            //-------------------------------------------------------
            // メインフォーム設定
            //-------------------------------------------------------

            //試運転機能プロパティ設定
            TrialRunGlobal.MainControlRef = trialRunMainControl;
            // The trial-run controls, their menu items, the toolbar button and the dock panel are
            // published through TrialRunGlobal; closeAllControls and switchControlVisible later in
            // this file work through these references.
            TrialRunGlobal.TerminalControlRef = trialRunTerminalControl;
            TrialRunGlobal.MainControlMenu = TrialRun_Drive_ToolStripMenuItem;
            TrialRunGlobal.TerminalControlMenu = TrialRun_Terminal_ToolStripMenuItem;
            TrialRunGlobal.MainControlButton = TestOpr_ToolStripButton;
            TrialRunGlobal.DockPanelRef = dockPanel;

            // The function-code collection gets the same culture name and easy-menu index that
            // were chosen above.
            funcCodeCollection.IniFileSwitchTargetCountry(sTargetCountry, nEasyMenuCountry);

            // 言語初期化
            switch (MainSetting.Default.Language)
            {
                case "ja":
                    Japanese_ToolStripMenuItem.Checked = true;
                    break;
                
                case "us":
                    English_ToolStripMenuItem.Checked = true;
                    break;

                default:
                    sTargetCountry = "ja-JP";
                    break;
            }
            //地域
            RegionMenuItem_Get();

            //親フォーム初期化
            make_funk_cnt = 1;


            //ToolBar用のBitmap設定
            Toolbar_bmp = Properties.Resources.Toolbar;
            // Silver pixels in the toolbar bitmap are made transparent.
            Toolbar_bmp.MakeTransparent(Color.Silver);

            //シグナル初期化
            ChangeMenu_NoActiveForm();

            //メニューイベント初期化
            MainMenuEventInit();

            //ToolBarイベント初期化
            ToolBarEventInit();

            //閉じるイベント
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);

            //フォームロード
            Load += new EventHandler(MainForm_Load);

            //最近使ったファイルシステム初期化
            LatestFileInit();

            //伝送Dll作成
            DLL_API = new CommunicationAPI();

            //Old通信初期化
            GetConnectInfo();

            //簡単メニューを再作成
            if (!EasyMenuFormSettings.Default.EasyMenu_Flg)
            {
                //簡単メニューの再作成
                EasyMenuForm_Making();
            }

            //印刷設定の制限位置は、印刷範囲の上下左右に50
            _pageSettings.Margins = _minMargins;

            // A non-zero result from initializing the connection info only shows a file-open
            // warning; construction goes on.
            if (API.Loader_Com_InitializeConnectInfo() != 0)
            {
                Common.dispError(Properties.Resources.WarnMsg_FileOpen);
            }

            //接続確認用バージョンアップ（2016.04.28）
            ConnectCheckTimerInit();
        }

        //地域登録
        private void RegionMenuItem_Get()
        {
            // Each installed region name becomes a menu item under RegionSpec. An empty list adds
            // no items and shows a warning instead.
            string[] strRegion = API.GetInstallRegionList();
            if (strRegion.Length > 0)
            {
                int nIndex = 0;

                foreach (string value in strRegion)
                {
                    //リージョンをセット
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(value);
                    
                    // The index is incremented before it is assigned, so the first region gets
                    // ImageIndex 1, the second 2, and so on.
                    nIndex++;
                    menuItem.ImageIndex = nIndex;
                    // Every region item shares one click handler, which tells the items apart by
                    // sender.
                    menuItem.Click += new EventHandler(regionSpec_ToolStripMenuItem_Click);

                    RegionSpec_ToolStripMenuItem.DropDownItems.Add(menuItem);
                }

                //リージョンの表示セット
                foreach (ToolStripMenuItem drop in RegionSpec_ToolStripMenuItem.DropDownItems)
                {
                    // Only the item whose text equals the saved RegionSpecText is checked; if none
                    // match, no region shows as selected.
                    if (drop.Text == MainSetting.Default.RegionSpecText)
                    {
                        drop.Checked = true;
                    }
                    else
                    {
                        drop.Checked = false;
                    }
                }
            }
            else
            {
                Common.dispWarning(Properties.Resources.WarnMsg_RegionSpecGetFailure);
            }

        }

        /// <summary>
        /// Restores the saved size and position, sets the customizable-logic language and
        /// shortcuts, loads the dock layout, shows the toolbox and hooks MDI child removal.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            //これでウインドウサイズ保存が出来る
            this.TopMost = false;

            // These default to the top-left corner; each is replaced by the saved coordinate only
            // when that coordinate is not negative.
            int nWindow_X = 0;
            int nWindow_Y = 0;
            bool bWindowCenter = false;

            // The size is applied before positioning, because the centering branch below uses
            // this.Width and this.Height.
            this.Size = WindowSize.Default.MainForm_size;
            // カスタマイズ可能ロジック画面の言語を設定
            switch (MainSetting.Default.Language)
            {
                // Only "ja" and "us" change the customizable-logic language; any other value,
                // including "en" set by the constructor fallback, leaves it as it was.
                case "ja":
                    CustomizableLogicIni.Language = CustomizableLogicDef.Languages.ja_jp;
                    break;
                case "us":
                    CustomizableLogicIni.Language = CustomizableLogicDef.Languages.en;
                    break;
            }

            // カスタマイズ可能ロジック画面の、キーボードショートカットの管理情報を設定
            CustomizableLogicIni.Read();

            // GetDockContentFromPersistString rebuilds each saved dock content from its persist
            // string while the layout XML is read.
            DeserializeDockContent deserializeDockContent = new DeserializeDockContent(GetDockContentFromPersistString);
            // With no saved layout file, the toolbox is docked by the Show call below at its
            // default position.
            if (System.IO.File.Exists(CustomizableLogicToolBox.LayoutFilePath))
            {
                dockPanel.LoadFromXml(CustomizableLogicToolBox.LayoutFilePath, deserializeDockContent);
            }
            // The toolbox is always shown here so that it belongs to dockPanel, and it is hidden
            // again below when no customizable-logic form is open.
            m_toolBox.Show(dockPanel);
            CustomizableLogicGlobal.LoadFixedImage();

            // カスタマイズ可能ロジック用画像ファイルを読み込み、ライブラリ化する
            CustomizableLogicGlobal.LoadMasterFb();

            // The toolbox is initialized only when LoadSetting reports success; otherwise it stays
            // uninitialized, although it is still shown or hidden below.
            if (CustomizableLogicGlobal.LoadSetting())
            {
                m_toolBox.Initialize();
            }

            // カスタマイズ可能ロジックの機能 - Toolボックス表示
            m_toolBox.VisibleChanged += new EventHandler(CustomizableLogicToolBox_VisibleChanged);

            // Hiding the toolbox at start-up keeps it from staying visible when no
            // customizable-logic form is open.
            if (!IsOpen_CustomizableLogicForm())
            {
                // 起動時、Forms...... があれば、FVR Loaderを終了してもToolBox畫面が残る。
                m_toolBox.Hide();
            }
            // Refreshes the customizable-logic buttons and menus to match the toolbox visibility
            // just set.
            updateCustomizableLogicUIMask();

            // 子フォームが削除された時のイベント（タイミングからして、リアルタイムトレース画面の４つめが消えたとき）
            MdiClient mdiClient = FindMDIClient();
            // ControlRemoved is hooked only when an MDI client is found.
            if (mdiClient != null)
            {
                mdiClient.ControlRemoved += new ControlEventHandler(MainForm_MDIClient_ControlRemoved);
            }


            //バグって保存した際に、原点がMaxでStatePosが0,0になる事象が発生。
            //原点が画面中心だと0,0になるが全画面表示だと-8,-8になるためこちらで対応
            if (WindowSize.Default.WindowState)
            {
                // For a maximized window, the saved position is applied first so that the window
                // maximizes on the matching screen.
                this.Location = WindowSize.Default.MainForm_StatePos;
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                // A negative saved X or Y, such as the -8,-8 a maximized window reports, sets
                // bWindowCenter, and the window is then centered instead of placed at the saved
                // point.
                if ( WindowSize.Default.MainForm_StatePos.X >= 0 )
                {
                    nWindow_X = WindowSize.Default.MainForm_StatePos.X;
                }
                else
                {
                    // One negative coordinate is enough to center the window on both axes.
                    bWindowCenter = true;
                }

                if ( WindowSize.Default.MainForm_StatePos.Y >= 0 )
                {
                    nWindow_Y = WindowSize.Default.MainForm_StatePos.Y;
                }
                else
                {
                    bWindowCenter = true;
                }

                //中央セット
                if ( bWindowCenter )
                {
                    // Centering uses the primary screen's working area. Example: a 1920x1040 area
                    // with a 1000x700 window gives Left 460 and Top 170.
                    int sc_width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                    int sc_height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
                    Left = (sc_width - this.Width) / 2;
                    Top = (sc_height - this.Height) / 2;
                }
                else
                {
                    // Both coordinates are non-negative here, so the saved point is used as it is.
                    this.Location = new Point(nWindow_X, nWindow_Y);
                }
            }
        }

        /// <summary>
        /// Refuses to close while trial-run controls cannot close or customizable-logic work is in
        /// progress, and otherwise records window state and saves settings and the dock layout.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close that another handler has already cancelled returns at once and saves
            // nothing.
            if (e.Cancel == true)
            {
                //キャンセルに来たらもう何もしない。
                return;
            }

            // 試運転の閉じる処理
            if (TrialRunGlobal.closeAllControls() == false)
            {
                // The close is cancelled when any trial-run control refuses to close, and nothing
                // is saved.
                e.Cancel = true;
                return;
            }

            // メインフォームサイズ情報を取得
            switch (this.WindowState)
            {
                // Size and position are recorded only in the Normal state. Minimized and Maximized
                // keep the previously saved size and position and update only the maximized flag.
                case FormWindowState.Normal:
                    WindowSize.Default.MainForm_size = new Size(this.Size.Width, this.Size.Height);
                    WindowSize.Default.MainForm_StatePos = new Point(this.DesktopLocation.X, this.DesktopLocation.Y);
                    //New(バグ修正：フォームサイズを手動で戻したときの処理が通っていなくて、閉じたときに最大化で保存される)（ウインドウ座標やサイズ保存用の処理）
                    WindowSize.Default.WindowState = false;
                    break;
                case FormWindowState.Minimized:
                    WindowSize.Default.WindowState = false;
                    break;
                case FormWindowState.Maximized:
                    WindowSize.Default.WindowState = true;
                    break;
            }
			
			// Every close reason saves MainSetting. All except the default case also save
			// WindowSize, and task-manager and shutdown closes also stop every Forms monitor.
			switch (e.CloseReason)
			{
				case CloseReason.ApplicationExitCall:	//UserClosingで名前を確認しシャットダウン前に保存完了
					MainSetting.Default.Save();
					WindowSize.Default.Save();
					break;
					
				case CloseReason.TaskManagerClosing:	//タスクマネージャからの終了　タスクで殺されるが念のため残しておく、ここでシャットダウイベントなどを呼び出す
					MainSetting.Default.Save();
					WindowSize.Default.Save();
                    CustomizableLogicForm.StopAllMonitor();
					break;
					
				// The user's close is refused, with a warning, while a Forms screen is monitoring
				// or has its StepNo or User Function dialog open. The checks run in that order,
				// and only the first match warns.
				case CloseReason.UserClosing:			//クローズボタンでの終了 ここですべきことを行う Taskがないのでシャットダウンのときには前者に持ってかれる
                    // Forms画面でモニタ中
                    if (CustomizableLogicForm.IsMonitoringFormExists())
                    {
                        Common.dispWarning(CustomizableLogicResources.Communicating_CustomizableLogic2);
                        e.Cancel = true;
                    }
                    // Forms画面でStepNo設定ダイアログ表示中
                    else if (CustomizableLogicForm.IsStepNoSettingDialogOpeningFormExists())
                    {
                        Common.dispWarning(CustomizableLogicResources.StepNoSettingDialog_Opening2);
                        e.Cancel = true;
                    }
                    // Forms画面でUser Function Dialog表示中
                    else if (CustomizableLogicForm.IsUserFunctionDialogOpeningFormExists())
                    {
                        Common.dispWarning(CustomizableLogicResources.UserFunctionDialog_Opening2);
                        e.Cancel = true;
                    }
                    else
                    {
                        // 編集中のForms画面があるなら、保存を促すメッセージを表示し、閉じ処理を取り消す（保存したい場合は、ユーザが直接保存する必要がある）
                        e.Cancel = !CustomizableLogicForm.CanCloseAllForms();
                    }
					// Settings are saved even when the branch above has just set e.Cancel.
					MainSetting.Default.Save();
					WindowSize.Default.Save();
					break;
					
				case CloseReason.WindowsShutDown:		//シャットダウン検知でのみ動きます　ここで保存などを行えば良さそう
					MainSetting.Default.Save();
					WindowSize.Default.Save();
                    CustomizableLogicForm.StopAllMonitor();
					break;
					
				case CloseReason.None:	//何もしない工程ではこれ　何が呼ばれるかはわからないがここでの保存をしてもいいかもしれない
					MainSetting.Default.Save();
					WindowSize.Default.Save();
					break;
					
				default:
					// Close reasons not listed above save MainSetting only, not WindowSize.
					MainSetting.Default.Save();
					break;
			}

            // カスタマイズ可能ロジック画面の表示位置保存
            dockPanel.SaveAsXml(CustomizableLogicToolBox.LayoutFilePath);
            // The dock layout and the customizable-logic settings are saved after the switch,
            // whichever close reason applied and whether or not the UserClosing branch cancelled
            // the close.
            CstmLogicSetting.Default.Save();
            return;
        }

        //メニューにカーソルが乗った時の処理
        public void DispInformationToStatusLabelAtMouseEnterMenu(object sender, EventArgs e)
        {
            // Shows the hovered tool-strip item's AccessibleDescription in the status label. A
            // missing or empty description writes a single space, the same value the mouse-leave
            // handler writes.
            try
            {
                string strInfo = string.Empty;
                ToolStripItem item = sender as ToolStripItem;

                if (item != null)
                {
                    strInfo = item.AccessibleDescription;
                }

                if (string.IsNullOrEmpty(strInfo))
                {
                    strInfo = " ";
                }

                label_info.Text = strInfo;
            }
            catch
            {
                //何もしない
            }
        }

        //ステータス欄にメニュー情報を　handler
        public void ClearInformationToStatusLabelAtMouseLeaveMenu(object sender, EventArgs e)
        {
            // Resets the status label to a single space when the cursor leaves a menu item; any
            // exception is ignored.
            try
            {
                label_info.Text = " ";
            }
            catch
            {
                //何もしない
            }
        }

        //簡単メニューフォームの存在確認
        private bool IsExist_EasyMenuForm()
        {
            // Returns true when any MDI child is an EasyMenuForm, so at most one is created
            // through EasyMenuForm_Making.
            if (Array.FindIndex<Form>(MdiChildren, f => f is EasyMenuForm) >= 0)
            {
                return true;
            }

            return false;
        }

        //簡単メニュー
        bool EasyMenuForm_Making()
        {
            // リアルタイムトレース中は作れない
            if (CheckRealTimeTrace())
            {
                // Returns false without creating anything while a real-time trace is running.
                return false;
            }

            // 一度でも作っていたら作らない
            if (IsExist_EasyMenuForm())
            {
                // An easy-menu window that already exists is not duplicated; the caller gets
                // false.
                return false;
            }

            // The new window becomes an MDI child, and each time it is activated the menus switch
            // to their easy-menu layout.
            EasyMenuForm EFM_Add = new EasyMenuForm();

            EFM_Add.MdiParent = this;
            EFM_Add.Activated += new EventHandler(ChangeMenu_EasyMenuFormActive);
            EFM_Add.Show();

            return true;
        }

        /// <summary>
        /// The title shows the active child's text. With no active child it shows the bare title
        /// and resets the menus to the no-form state.
        /// </summary>
        private void ParentForm_MdiChildActivate(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                this.Text = "FVR Loader - " + this.ActiveMdiChild.Text;
            }
            else
            {
                this.Text = "FVR Loader";
                ChangeMenu_NoActiveForm();
            }
        }

        /// <summary>
        /// Menu and toolbar layout for an active function-code form in normal mode. Trace items are
        /// enabled from settings, the toolbar trace buttons are hidden, and cut, copy and paste are
        /// disabled.
        /// </summary>
        private void ChangeMenu_FuncCodeFormActive(object sender, EventArgs e)
        {
            //新規作成表示
            Save_ToolStripButton.Enabled = true;
            Print_ToolStripButton.Enabled = true;
            PrintPreview_ToolStripButton.Enabled = true;
            FuncCodeInfo_ToolStripButton.Enabled = true;
            FuncCodeRetrieval_ToolStripButton.Enabled = true;
            RealTime_ToolStripButton.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripButton.Visible = false;
            Historical_ToolStripButton.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripButton.Visible = false;
            TraceBack_ToolStripButton.Enabled = false;
            TraceBack_ToolStripButton.Visible = false;


            Close_ToolStripMenuItem.Visible = true;
            Close_ToolStripMenuItem.Enabled = true;
            Save_ToolStripMenuItem.Visible = true;
            Save_ToolStripMenuItem.Enabled = true;
            SaveAs_ToolStripMenuItem.Visible = true;
            SaveAs_ToolStripMenuItem.Enabled = true;
            Print_ToolStripMenuItem.Visible = true;
            Print_ToolStripMenuItem.Enabled = true;
            PrintPreview_ToolStripMenuItem.Visible = true;
            PrintPreview_ToolStripMenuItem.Enabled = true;
            PageSetup_ToolStripMenuItem.Visible = true;
            PageSetup_ToolStripMenuItem.Enabled = true;

            FuncSafe_ToolStripMenuItem.Visible = false;

            Edit_ToolStripMenuItem.Visible = true;
            Returns_ToolStripMenuItem.Visible = true;
            InitialValue_ToolStripMenuItem.Visible = true;
            Retrieval_ToolStripMenuItem.Visible = true;
            FuncCodeInfo_ToolStripMenuItem.Visible = true;
            FuncCodeFont_ToolStripMenuItem.Visible = true;

            NewWindowToolStripMenuItem.Visible = false;
            CasCadeToolStripMenuItem.Enabled = true;
            TileHorizontal_ToolStripMenuItem.Enabled = true;
            ArrangeIcons_ToolStripMenuItem.Enabled = true;
            TileVertical_ToolStripMenuItem.Enabled = true;

            RealTime_ToolStripMenuItem.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripMenuItem.Visible = true;
            Historical_ToolStripMenuItem.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripMenuItem.Visible = true;
            TraceBack_ToolStripMenuItem.Enabled = MainSetting.Default.TraceBackEnable;
            TraceBack_ToolStripMenuItem.Visible = false;

            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;

            // Mode 1 checks VG5, mode 0 checks VGX, and any other value leaves both checks as they
            // were; the mode-change item is hidden in every case.
            int nVGX_Mode = GetVGXModeValue();
            switch (nVGX_Mode)
            {
                case 1:
                    FuncCodeModeChange_ToolStripMenuItem.Visible = false;
                    VG5Mode_ToolStripMenuItem.Checked = true;
                    VGXMode_ToolStripMenuItem.Checked = false;
                    break;

                case 0:
                    FuncCodeModeChange_ToolStripMenuItem.Visible = false;
                    VGXMode_ToolStripMenuItem.Checked = true;
                    VG5Mode_ToolStripMenuItem.Checked = false;
                    break;

                default:
                    FuncCodeModeChange_ToolStripMenuItem.Visible = false;
                    break;
            }
            updateCustomizableLogicUIMask();
        }

        /// <summary>
        /// Trace-back variant of the function-code layout. All trace commands are disabled, and the
        /// Edit, list-edit and mode-change items are hidden.
        /// </summary>
        private void ChangeMenu_FuncCodeFormActive_TraceBackMode(object sender, EventArgs e)
        {
            //新規作成表示
            Save_ToolStripButton.Enabled = true;
            Print_ToolStripButton.Enabled = true;
            PrintPreview_ToolStripButton.Enabled = true;
            FuncCodeInfo_ToolStripButton.Enabled = true;
            FuncCodeRetrieval_ToolStripButton.Enabled = true;
            RealTime_ToolStripButton.Enabled = false;
            RealTime_ToolStripButton.Visible = false;
            Historical_ToolStripButton.Enabled = false;
            Historical_ToolStripButton.Visible = false;
            TraceBack_ToolStripButton.Enabled = false;
            TraceBack_ToolStripButton.Visible = false;


            Close_ToolStripMenuItem.Visible = true;
            Close_ToolStripMenuItem.Enabled = true;
            Save_ToolStripMenuItem.Visible = true;
            Save_ToolStripMenuItem.Enabled = true;
            SaveAs_ToolStripMenuItem.Visible = true;
            SaveAs_ToolStripMenuItem.Enabled = true;
            Print_ToolStripMenuItem.Visible = true;
            Print_ToolStripMenuItem.Enabled = true;
            PrintPreview_ToolStripMenuItem.Visible = true;
            PrintPreview_ToolStripMenuItem.Enabled = true;
            PageSetup_ToolStripMenuItem.Visible = true;
            PageSetup_ToolStripMenuItem.Enabled = true;

            FuncSafe_ToolStripMenuItem.Visible = false;

            Edit_ToolStripMenuItem.Visible = false;
            FuncCodeInfo_ToolStripMenuItem.Visible = true;
            FuncCodeFont_ToolStripMenuItem.Visible = true;

            NewWindowToolStripMenuItem.Visible = false;
            CasCadeToolStripMenuItem.Enabled = true;
            TileHorizontal_ToolStripMenuItem.Enabled = true;
            ArrangeIcons_ToolStripMenuItem.Enabled = true;
            TileVertical_ToolStripMenuItem.Enabled = true;

            RealTime_ToolStripMenuItem.Enabled = false;
            RealTime_ToolStripMenuItem.Visible = true;
            Historical_ToolStripMenuItem.Enabled = false;
            Historical_ToolStripMenuItem.Visible = true;
            TraceBack_ToolStripMenuItem.Enabled = false;
            TraceBack_ToolStripMenuItem.Visible = false;

            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;

            ListEdit_ToolStripMenuItem.Visible = false;
            FuncCodeModeChange_ToolStripMenuItem.Visible = false;

            // Unlike the normal layout, any mode other than 1 checks VGX here.
            if (GetVGXModeValue() == 1)
            {
                VG5Mode_ToolStripMenuItem.Checked = true;
                VGXMode_ToolStripMenuItem.Checked = false;
            }
            else
            {
                VGXMode_ToolStripMenuItem.Checked = true;
                VG5Mode_ToolStripMenuItem.Checked = false;
            }
            updateCustomizableLogicUIMask();
        }



        /// <summary>
        /// The toolbar button forwards to the menu handler so that both run the same code.
        /// </summary>
        private void Historical_ToolStripButton_Click(object sender, EventArgs e)
        {
            this.Historical_ToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// The toolbar button forwards to the menu handler so that both run the same code.
        /// </summary>
        private void TraceBack_ToolStripButton_Click(object sender, EventArgs e)
        {
            this.TraceBack_ToolStripMenuItem_Click(sender, e);
        }

        //テストオペレーションモニターから起こす監視をそれぞれ別画面に（ドッキング不可）
        private void MultiMonitor_ToolStripButton_Click(object sender, EventArgs e)
        {
            //開発停止中
        }

        //テストオペレーションモニター
        private void OprMonitor_ToolStripButton_Click(object sender, EventArgs e)
        {
            //毎回作成
            DriveMonitorForm_Making();

        }

        /// <summary>
        /// The main trial-run control is shown or hidden through the references registered in
        /// TrialRunGlobal by the constructor.
        /// </summary>
        private void TestOpr_ToolStripButton_Click(object sender, EventArgs e)
        {
            TrialRunGlobal.switchControlVisible(TrialRunDef.Control.MainControl);
        }


        //安全機能解除
        private void FuncSafe_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts only when the active MDI child is a function-code form, which makes the cast
            // below valid.
            if (IsActive_FuncCodeForm())
            {
                FuncCodeForm funcCodeFrm = (FuncCodeForm)this.ActiveMdiChild;
                funcCodeFrm.FuncSafeUnlock();
            }
        }

        //オプション設定
        private void Option_ToolStripButton_Click(object sender, EventArgs e)
        {

        }
        //通信設定
        private void ConnectSet_ToolStripButton_Click(object sender, EventArgs e)
        {
            //接続詳細画面表示
            openConnectionDialog();
        }

        //カスタマイズ可能ロジック
        private void CustomizedLogic_ToolStripButton_Click(object sender, EventArgs e)
        {
            // The customizable-logic form is created through the shared making method.
            CustomizableLogicForm_Making();
        }


        /// <summary>
        /// Builds the online status text from the current connection. The timer is stopped during
        /// the update and restarted after it, so the next tick is counted from the end of this one.
        /// </summary>
        private void timerOnline_Tick(object sender, EventArgs e)
        {
            timerOnline.Stop();

            // The label is cleared when no connection is currently selected.
            string sState = "";

            if (currentConnect != null)
            {
                // The "connected and processing" text appears only for state 2 with the processing
                // flag set in additionalInfo; every other case uses the connection's own display
                // state.
                if ((currentConnect.nState == 2) && (additionalInfo.ContainsKey(currentConnect.nID)) &&
                    (additionalInfo[currentConnect.nID].isProcessing))
                {
                    sState = String.Format(Properties.Resources.Str_StatusHeader, currentConnect.nNo) +
                            Properties.Resources.Str_StatusConnectedAndProcessing;
                }
                else
                {
                    sState = String.Format(Properties.Resources.Str_StatusHeader, currentConnect.nNo) +
                            currentConnect.getDispState();
                }
            }

            label_OnlineStatus.Text = sState;
            timerOnline.Start();
        }

        /// <summary>
        /// Polling loop that checks one checked connection per pass in round-robin order and
        /// records its alarm and processing bits. It runs until a ThreadInterruptedException ends
        /// it, for example while it sleeps.
        /// </summary>
        private unsafe void GetConnectCheck_SubThread()
        {
            try
            {
                while (true)
                {
                    //接続済みでチェックがついている中で
                    ConnectViewDataLine[] targetLine =
                        Array.FindAll(connectData.getData().dataLines, line => (line != null) && (line.bCheck == true));
                    // With no checked lines, the current connection is cleared and the round-robin
                    // index restarts at 0.
                    if (targetLine.Length == 0)
                    {
                        currentConnect = null;
                        m_nInvIndex = 0;
                    }
                    else
                    {
                        if ((0 > m_nInvIndex) || (m_nInvIndex >= targetLine.Length))
                        {
                            currentConnect = targetLine[0];

                            m_nInvIndex = 1;
                        }
                        else
                        {
                            currentConnect = targetLine[m_nInvIndex];

                            m_nInvIndex++;
                        }

                        // When getCheck() is false, no device call is made and the connection's
                        // state is set to 0.
                        if (getCheck() == false)
                        {
                            currentConnect.nState = 0;
                        }
                        else
                        {
                            byte bAlarm = 0;
                            // nRet starts at -1, so a pass made while checking is locked leaves
                            // additionalInfo unchanged.
                            int nRet = -1;

                            //更新中は実施しない
                            lock (m_cComLock)
                            {
                                // The device call runs under the same lock as StopConnectionCheck,
                                // so stopping waits for a call already in progress.
                                if (!isLockedConnectionCheck)
                                {
                                    nRet = API.Loader_Func_Amp_Connect_Check(currentConnect.nID, &bAlarm);
                                }
                            }

                            // The alarm and processing flags are updated only when the check call
                            // returns 0.
                            if (nRet == 0)
                            {
                                //追加情報対応
                                if (!additionalInfo.ContainsKey(currentConnect.nID))
                                {
                                    // A new entry starts with both flags false, so the first alarm
                                    // seen for an ID triggers the warning.
                                    ConnectionStatus cInfo = new ConnectionStatus();
                                    cInfo.isAlarm = false;
                                    cInfo.isProcessing = false;

                                    additionalInfo.Add(currentConnect.nID, cInfo);
                                }

                                // Bit 0x0001 sets the alarm flag; the warning is shown only when
                                // the flag changes from false to true, not on every poll.
                                if ((bAlarm & 0x0001) == 0x0001)
                                {
                                    if (!additionalInfo[currentConnect.nID].isAlarm)
                                    {
                                        Common.dispWarning(String.Format(Properties.Resources.WarnMsg_AlarmFound,
                                            currentConnect.nID));
                                    }

                                    additionalInfo[currentConnect.nID].isAlarm = true;
                                }
                                else
                                {
                                    additionalInfo[currentConnect.nID].isAlarm = false;
                                }

                                // Bit 0x0004 sets the processing flag that timerOnline_Tick reads.
                                if ((bAlarm & 0x0004) == 0x0004)
                                {
                                    //DC出力やDBが動作中ならいれる
                                    additionalInfo[currentConnect.nID].isProcessing = true;
                                }
                                else
                                {
                                    additionalInfo[currentConnect.nID].isProcessing = false;
                                }

                            }
                        }
                    }

                    // The pause between checks is taken from getCheckInterval() on every pass.
                    Thread.Sleep(getCheckInterval());
                }
            }
            catch (ThreadInterruptedException)
            {
            }


        }

        /// <summary>
        /// A tick that finds text in the label clears it, and the next tick writes it again, so an
        /// alarm makes the label blink at the timer interval. The text is only written while the
        /// current connection has its alarm flag set.
        /// </summary>
        private void timerAlarm_Tick(object sender, EventArgs e)
        {
            if ((label_AlarmStatus.Text != "") || (currentConnect == null) ||
                !(additionalInfo.ContainsKey(currentConnect.nID)))
            {
                label_AlarmStatus.Text = "";
                return;
            }

            if (additionalInfo[currentConnect.nID].isAlarm)
            {
                label_AlarmStatus.Text =
                    String.Format(Properties.Resources.Str_StatusAlarmExist, currentConnect.nNo);
            }
        }

        /// <summary>
        /// Sets the lock flag under m_cComLock and returns only after any check call in progress
        /// has finished; after that, passes skip the device call until StartConnectionCheck is
        /// called.
        /// </summary>
        public void StopConnectionCheck()
        {
            lock (m_cComLock)
            {
                isLockedConnectionCheck = true;
            }
        }

        /// <summary>
        /// Clears the lock flag so the polling loop resumes its device calls on its next pass.
        /// </summary>
        public void StartConnectionCheck()
        {
            lock (m_cComLock)
            {
                isLockedConnectionCheck = false;
            }
        }


        // カスタマイズ可能ロジック - ツールボックスの表示・非表示
        private void CustomizableLogic_ToolBox_ToolStripButton_Click(object sender, EventArgs e)
        {
            // The toolbox visibility is toggled from the menu item's checked state, and the UI
            // mask is then refreshed to match.
            if (CustomizableLogic_ToolBox_ToolStripMenuItem.Checked)
            {
                m_toolBox.Hide();
            }
            else
            {
                m_toolBox.Show();
            }
            updateCustomizableLogicUIMask();
        }

        // カスタマイズ可能ロジック - プロジェクトツリーの表示・非表示
        private void CustomizableLogic_Tree_ToolStripButton_Click(object sender, EventArgs e)
        {
            // This and the following customizable-logic handlers act on the form returned by
            // GetActivateCustomizableLogicForm and do nothing when it returns null.
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                // The project window is shown when the button is unchecked at the time of the
                // click and hidden when it is checked.
                form.ProjectWindowVisible = !CustomizableLogic_Tree_ToolStripButton.Checked;
            }
        }

        // カスタマイズ可能ロジック - 出力ウィンドウの表示・非表示
        private void CustomizableLogic_Output_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                // The output window is shown when the button is unchecked at the time of the click
                // and hidden when it is checked.
                form.OutputWindowVisible = !CustomizableLogic_Output_ToolStripButton.Checked;
            }
        }

        // カスタマイズ可能ロジック - Function Code設定
        private void CustomizableLogic_FunctionCode_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.AssignFunctionCode();
            }
        }

        // カスタマイズ可能ロジック - Step No.設定
        private void CustomizableLogic_StepNo_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.AssignStepNo();
            }
        }

        // カスタマイズ可能ロジック - インバータと比較
        private void CustomizableLogic_CompareToInverter_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.Compare();
            }
        }

        // カスタマイズ可能ロジック - 開いている他のFormsと比較
        private void CustomizableLogic_Compare_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.Compare();
            }
        }

        // カスタマイズ可能ロジック - ファイルと比較
        private void CustomizableLogic_CompareToFile_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.Compare();
            }
        }

        // カスタマイズ可能ロジック - インバータに書込み
        private void CustomizableLogic_WriteToInverter_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.WriteToInverter();
            }
        }

        // カスタマイズ可能ロジック - Forms機能のモニタ開始/停止
        private void CustomizableLogic_Monitor_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.StartStopMonitor();
            }
        }

        // カスタマイズ可能ロジック - U00 Start/Stop
        private void CustomizableLogic_U00StartStop_ToolStripButton_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current selection, which starts at 1, and the using block
            // disposes it after use.
            using (CustomizableLogicStartStopDialog dialog = new CustomizableLogicStartStopDialog(m_sCustomizableLogicStartStopKyoku))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The selection changes only when the dialog returns OK; Cancel keeps the
                    // previous value.
                    m_sCustomizableLogicStartStopKyoku = dialog.GetSelectedKyoku();
                }
            }
        }

        // カスタマイズ可能ロジック - Trace Monitor保存
        private void CustomizableLogic_TraceMonitor_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.SaveTraceMonitorFile();
            }
        }

        // カスタマイズ可能ロジック - 検索/置換
        private void CustomizableLogic_Search_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.ShowSearchDialog();
            }
        }

        // カスタマイズ可能ロジック - User Function
        private void CustomizableLogic_UserFunction_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.ShowUserFunctionDialog();
            }
        }

        // カスタマイズ可能ロジック - インバータに書込み
        private void CustomizableLogic_WriteToInverter_ToolStripButton_EnabledChanged(object sender, EventArgs e)
        {
            // Each time the write button's enabled state changes, its tooltip is picked again: a
            // result of 1 from the touch-panel check selects the TP text, and anything else
            // selects the INV text.
            if (API.TouchPanel_Connect_Check() == 1)
            {
                CustomizableLogic_WriteToInverter_ToolStripButton.ToolTipText = Properties.Resources.Custom_WriteToInverter_ToolTip_TP;
            }
            else
            {
                CustomizableLogic_WriteToInverter_ToolStripButton.ToolTipText = Properties.Resources.Custom_WriteToInverter_ToolTip_INV;
            }
        }
    } //class
} //namespace
