/*
 * Implements part of the MDI main window: menu and toolbar handlers that open, save, export,
 * import and arrange child windows, plus start-up routines that add hover help to the status bar,
 * fill the recent-file menu, set feature availability and start the connection-check thread. The
 * connection-check state comes from native calls that write through pointers to locals. User
 * choices such as language, region and open directory are kept in MainSetting.Default for later
 * reads. ConnectCheckTimerInit has to choose the UI culture before it starts its thread, because a
 * thread's culture must be set before Start. The handlers that open function-code windows share
 * one guard: they refuse while a real-time trace is running, and they allow at most five
 * function-code windows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ALRIRIO.FormSource.ConnectionForm;
using ALRIRIO.FormSource.MainForm.SettingFile;
using Microsoft.Win32;
using VGX_Dialog;
using System.Globalization;
using WeifenLuo.WinFormsUI.Docking;

namespace ALRIRIO
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Passes the address of a local to the native getter, which writes the connection-check
        /// flag into it; if the call leaves the local untouched, false is returned.
        /// </summary>
        public bool getCheck()
        {
            bool ret = false;
            unsafe { API.Loader_Com_ConectCheckGet(&ret); }
            return ret;
        }
        /// <summary>
        /// Same pointer pattern as getCheck; the result is 0 if the native call writes nothing.
        /// </summary>
        public int getCheckInterval()
        {
            int ret = 0;
            unsafe { API.Loader_Com_ConectCheckIntervalGet(&ret); }
            return ret;
        }

        const int LIM_LOADER_CONNECTION_MAX_NUM = 32;
        /// <summary>
        /// Online states are plain enumerated values from 0 to 3 and are compared by equality, not
        /// as bits.
        /// </summary>
        const int ONL_INV_STATE_UNKNOWN = 0;
        const int ONL_INV_STATE_ERROR = 1;
        const int ONL_INV_STATE_ONLINE = 2;
        const int ONL_INV_STATE_ONLINE_P = 3;
        /// <summary>
        /// Status values are single bits (1, 2, 4, 8, 16) so they can be tested with a bitwise AND;
        /// the communication-error mask 224 is 32 + 64 + 128 and covers the next three bits
        /// together.
        /// </summary>
        const int LCC_INV_STATUS_ALARM = 1;
        const int LCC_INV_STATUS_DRIVING = 2;
        const int LCC_INV_STATUS_PROCESSING = 4;
        const int LCC_INV_STATUS_DRIVE_OPERATION = 8;
        const int LCC_INV_STATUS_SPEED_SETTING = 16;
        const int LCC_INV_STATUS_COMM_ERR = 224;
        private Thread threadConnectionCheck;
        private ConnectionApi connectData;
        private int m_nInvIndex;
        private ConnectViewDataLine currentConnect;
        private bool isLockedConnectionCheck;
        const string ILM_RT_CONTINUANCE_PROCESSING = "他機能がインバータと通信している可能性があります。\nこの状態でモニタを開始すると、データの取りこぼしが発生します。\nモニタを開始しますか？";
        private int make_funk_cnt;
        private Bitmap Toolbar_bmp;
        private Dialog_Opening opForm;
        const string INI_XLOADER_PATH = "XLoader.ini";
        const string INI_SECTION_LANGUAGE = "Language";
        private bool m_bShowFileOpenErrorMessage;
        private int nType;
        private CommunicationViewData dataComm;
        private CommunicationAPI DLL_API;
        private IContainer components;
        private TrialRunMainControl trialRunMainControl;
        private TrialRunTerminalControl trialRunTerminalControl;

        #region メインフォーム初期化メソッド
        /// <summary>
        /// Adds hover help to every toolbar item, including items nested in drop-downs.
        /// </summary>
        private void ToolBarEventInit()
        {
            AddMouseEvent(this.ToolStrip.Items);
        }
        private void MainMenuEventInit()
        {
            // MenuDeactivate clears the status label when the whole menu closes, which covers the
            // case where no item raises MouseLeave first.
            this.menuStrip.MenuDeactivate += new EventHandler(ClearInformationToStatusLabelAtMouseLeaveMenu);
            AddMouseEvent(this.menuStrip.Items);
        }
        private void ConnectCheckTimerInit()
        {
            connectData = new ConnectionApi();
            // At start-up the toolbar check button mirrors the native connection-check flag.
            this.ConnectedCheck_ToolStripButton.Checked = this.getCheck();
            // The online timer ticks once a second; the alarm timer keeps whatever interval it
            // already has.
            this.timerOnline.Interval = 1000;
            this.timerOnline.Start();
            this.timerAlarm.Start();

            //言語設定を別スレッドに渡して、それで起動する
            this.threadConnectionCheck = new Thread(new ThreadStart(GetConnectCheck_SubThread));
            string tempUICulture = "";
            // Language takes the value chosen last in the menu (SelectLanguage), so a language
            // change from the menu only takes effect when this method runs.
            MainSetting.Default.Language = MainSetting.Default.SelectLanguage;

            //iniファイルの値
            CIniReadCustom clsIni = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));

            //EasyMenuを表示させるのに、おかしなロケールID、または設定していないなら、
            //ini?ファイルを見る
            string sTemp = clsIni.GetIniString(INI_SECTION_LANGUAGE, MainSetting.Default.Language);
            // A non-empty entry in the ini file's Language section, keyed by the language code,
            // overrides the built-in mapping; for example, key "ja" with value "ja-JP" gives that
            // culture directly.
            if (sTemp != "")
            {
                //ini?ファイルの値
                tempUICulture = sTemp;
            }
            else
            {
                // Without an ini entry, "ja" maps to ja-JP and "us" to the neutral en culture. Any
                // other code falls back to en, and the stored Language is reset to "en" so later
                // reads agree.
                switch (MainSetting.Default.Language)
                {
                    case "ja":
                        tempUICulture = "ja-JP";
                        break;
                    case "us":
                        tempUICulture = "en";
                        break;
                    default:
                        tempUICulture = "en";
                        MainSetting.Default.Language = "en";
                        break;
                }
            }
            // The culture must be set before Start. CultureInfo throws if an ini value is not a
            // known culture name, and the true argument lets user overrides of that culture apply.
            this.threadConnectionCheck.CurrentUICulture = new CultureInfo(tempUICulture, true);
            this.threadConnectionCheck.Start();
        }
        /// <summary>
        /// Recurses into DropDownItems so that submenu items at any depth get the same enter and
        /// leave handlers.
        /// </summary>
        private void AddMouseEvent(ToolStripItemCollection items)
        {
            foreach (ToolStripItem menuItem in items)
            {
                menuItem.MouseEnter += new EventHandler(DispInformationToStatusLabelAtMouseEnterMenu);
                menuItem.MouseLeave += new EventHandler(ClearInformationToStatusLabelAtMouseLeaveMenu);
                if (menuItem is ToolStripDropDownItem)
                {
                    AddMouseEvent(((ToolStripDropDownItem)menuItem).DropDownItems);
                }
            }
        }
        /// <summary>
        /// The parent recent-files menu's availability is passed through six calls, starting from
        /// true: each call receives the previous result, and its return becomes the new value. The
        /// prefix gives each entry its access key, &amp;1 to &amp;6.
        /// </summary>
        private void LatestFileInit()
        {
            LatestFile_ToolStripMenuItem.Available = true;
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile1_toolStripMenuItem, MainSetting.Default.LatestFile_1, LatestFile_ToolStripMenuItem.Available, "&1 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile2_toolStripMenuItem, MainSetting.Default.LatestFile_2, LatestFile_ToolStripMenuItem.Available, "&2 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile3_toolStripMenuItem, MainSetting.Default.LatestFile_3, LatestFile_ToolStripMenuItem.Available, "&3 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile4_toolStripMenuItem, MainSetting.Default.LatestFile_4, LatestFile_ToolStripMenuItem.Available, "&4 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile5_toolStripMenuItem, MainSetting.Default.LatestFile_5, LatestFile_ToolStripMenuItem.Available, "&5 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile6_toolStripMenuItem, MainSetting.Default.LatestFile_6, LatestFile_ToolStripMenuItem.Available, "&6 ");
        }
        /// <summary>
        /// Queries connection and setting information, then sets four feature flags both in the
        /// settings and on the matching menu items and toolbar buttons.
        /// </summary>
        private void GetConnectInfo()
        {
            ConnectDoc connectData;
            MainDoc m_Main;
            Boolean flgF, flgR, flgH, flgD;

            //	接続台数と接続情報を取得する。
            connectData = new ConnectDoc();
            // ConnectDoc is disposed right after its query, while MainDoc stays alive until the
            // end of the method.
            connectData.getConnectInfo();
            connectData.Dispose();

            m_Main = new MainDoc();
            m_Main.getSettingInfo();

            // The flags are fixed values, not read from m_Main: function code and trace-back are
            // enabled, and real-time and historical trace are disabled.
            flgF = true;
            flgR = false;
            flgH = false;
            flgD = true;


            //	ファンクションコード
            MainSetting.Default.FuncCodeEnable = flgF;
            //		画面をマスクにし きる
            FuncCode_ToolStripButton.Enabled = flgF;
            FuncCodeSet_ToolStripMenuItem.Enabled = flgF;

            //	リアルタイムトレース
            MainSetting.Default.RealTraceEnable = flgR;
            //		画面をマスクにし きる
            RealTime_ToolStripMenuItem.Enabled = flgR;
            RealTime_ToolStripButton.Enabled = flgR;

            //	ヒストリカルトレース
            MainSetting.Default.HistTraceEnable = flgH;
            //		画面をマスクにし きる
            Historical_ToolStripMenuItem.Enabled = flgH;
            Historical_ToolStripButton.Enabled = flgH;

            //調査機能
            MainSetting.Default.TraceBackEnable = flgD;
            //		画面をマスクにし きる
            TraceBack_ToolStripMenuItem.Enabled = flgD;
            TraceBack_ToolStripButton.Enabled = flgD;

            m_Main.Dispose();
        }
        private string GetInstallRegistKey()
        {
            return "SOFTWARE\\Brilanix Electric\\FVR Loader";
        }
        private string GetInstallApplicatioName()
        {
            // The returned name ends with a newline character, so callers get a trailing line
            // break.
            return "FVR Loader" + "\n";
        }
        #endregion

        public PageSettings PageSettings
        {
            get
            {
                return _pageSettings;
            }
            set
            {
                _pageSettings = value;
            }
        }
        public PrinterSettings PrinterSettings
        {
            get
            {
                return _printerSettings;
            }
            set
            {
                _printerSettings = value;
            }
        }

        /// <summary>
        /// Save-as is routed by the type of the active child; each check tests for one form type
        /// and runs that form's own save-as.
        /// </summary>
        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.IsActive_FuncCodeForm()) //ファンクションコード
            {
                FuncCodeForm ActiveChild;
                ActiveChild = (FuncCodeForm)this.ActiveMdiChild;
                // If validation fails, the save stops here and nothing is written.
                if (!ActiveChild.Validate(false))
                {
                    return;
                }

                // After a successful save, the window name becomes the last path segment and is
                // shown after the fixed title prefix; for example, C:\data\pump.fnc gives
                // pump.fnc. IsSaveFile is also cleared.
                if (ActiveChild.FileSaveToName())
                {
                    string[] formTitle = ActiveChild.SaveFilePath.Split('\\');

                    ActiveChild.IsSaveFile = false;
                    ActiveChild.FuncCodeName = formTitle[formTitle.Length - 1];
                    this.Text = this.Text = @"FVR Loader - " + ActiveChild.FuncCodeName;
                }
            }

            if (this.IsActive_RealTimeTrace())  //リアルタイムトレース
            {
                ((RealTimeTraceForm)this.ActiveMdiChild).TraceSaveAs(false);
            }

            if (this.IsActive_CustomizableLogicForm())  //カスタマイズ論理
            {
                CustomizableLogicForm form = this.GetActivateCustomizableLogicForm();
                form.SaveAs();
            }
        }

        private void CsvExport_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.IsActive_FuncCodeForm()) //ファンクションコード
            {
                // If the form's export returns false, the export-failure warning is shown; other
                // active child types do nothing.
                if (!((FuncCodeForm)this.ActiveMdiChild).CsvExport())
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_FailureExport);
                }
            }
        }

        private void CsvImport_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            string[] buffer;

            // The dialog starts in the directory of the last successful import, or else in the
            // user's documents folder.
            if (MainSetting.Default.OpenDirectory != null)
            {
                openFileDlg.InitialDirectory = MainSetting.Default.OpenDirectory;
            }
            else
            {
                openFileDlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
            openFileDlg.Filter = Properties.Resources.OpenDlg_Filter_CSV_Files_Name + Properties.Resources.OpenDlg_Filter_CSV_Files_Filter;

            if (openFileDlg.ShowDialog(this) == DialogResult.OK)
            {
                // The extension test takes the text after the last dot and ignores case, so a.CSV
                // passes; a name with no dot yields the whole path and fails.
                buffer = openFileDlg.FileName.Split('.');

                if (buffer[buffer.Length - 1].ToLower() == "csv")
                {
                    if (this.FuncCodeForm_CsvImport(openFileDlg.FileName))
                    {
                        // Rebuilds the directory by joining every backslash segment but the last,
                        // each followed by a backslash, so C:\data\a.csv gives C:\data\. It is
                        // stored only if the import succeeded.
                        int i = 0;
                        string setRegion = "";
                        buffer = openFileDlg.FileName.ToString().Split('\\');
                        for (; i < buffer.Length - 1; i++)
                        {
                            setRegion = setRegion + buffer[i] + "\\";
                        }
                        MainSetting.Default.OpenDirectory = setRegion;
                    }
                }
                else
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_FailureImport);
                }
            }
        }

        private void Close_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // There is nothing to close when no child is active.
            if (this.ActiveMdiChild == null)
            {
                return;
            }
            this.ActiveMdiChild.Close();
        }

        private void ExitToolsStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The toolbar's visibility follows the menu item's Checked state.
            this.ToolStrip.Visible = this.Main_ToolStripMenuItem.Checked;
        }

        private void StatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The status strip and its three labels are shown or hidden together.
            this.statusStrip.Visible = this.StatusBar_ToolStripMenuItem.Checked;
            this.label_info.Visible = this.StatusBar_ToolStripMenuItem.Checked;
            this.label_OnlineStatus.Visible = this.StatusBar_ToolStripMenuItem.Checked;
            this.label_AlarmStatus.Visible = this.StatusBar_ToolStripMenuItem.Checked;
        }
        /// <summary>
        /// Returns one more than the highest FormNumber among function-code windows with the same
        /// formName, with 1 as the floor: numbers 1 and 3 give 4, and no match gives 2.
        /// </summary>
        private int getNewFormNumber(string formName)
        {
            int number;
            int newNumber = 1;
            foreach (Form mdiChild in this.MdiChildren)
            {
                if (mdiChild is FuncCodeForm)
                {
                    FuncCodeForm fFun = (FuncCodeForm)mdiChild;
                    if (formName == fFun.FormName) //ファンクションコード
                    {
                        number = fFun.FormNumber;
                        if (newNumber < number)
                        {
                            newNumber = number;
                        }
                    }
                }
            }
            return (newNumber + 1);
        }
        private void NewWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refuses while any real-time trace window is tracing, and counts the open
            // function-code windows; with five already open (count > 4), a sixth is refused.
            int nFuncFormCount = 0;
            foreach (Form mdiChild in this.MdiChildren)
            {
                if (mdiChild.GetType().FullName == "ALRIRIO.RealTimeTraceForm")
                {
                    if (((RealTimeTraceForm)mdiChild).GetTraceRunning())
                    {
                        Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                        return;
                    }
                }
                else if (mdiChild.GetType().FullName == "ALRIRIO.FuncCodeForm")
                {
                    nFuncFormCount++;
                }
            }

            if (nFuncFormCount > 4)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FunccodeOpenDialog);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            FuncCodeForm fchildform, fnewwindow;
            fchildform = (FuncCodeForm)this.ActiveMdiChild;
            // An unnumbered source window becomes number 1 and its caption is refreshed, so it can
            // be told apart from the new copy.
            if (fchildform.FormNumber == 0)
            {
                fchildform.FormNumber = 1;
                fchildform.Text = fchildform.FormTitle;
            }

            // The new window copies the source's name, NKisyu, NVolt, NCapa, NInitSetVal, file
            // path and NAmpNo, and gets the next free number.
            fnewwindow = new FuncCodeForm();
            fnewwindow.Activated += new EventHandler(this.ChangeMenu_FuncCodeFormActive);

            fnewwindow.FormName = fchildform.FormName;
            fnewwindow.FormNumber = getNewFormNumber(fchildform.FormName);
            fnewwindow.NKisyu = fchildform.NKisyu;
            fnewwindow.NVolt = fchildform.NVolt;
            fnewwindow.NCapa = fchildform.NCapa; //ファンクションコード
            fnewwindow.NInitSetVal = fchildform.NInitSetVal;
            fnewwindow.SaveFilePath = fchildform.SaveFilePath;
            fnewwindow.NAmpNo = fchildform.NAmpNo;

            // If CreateNewWindow returns -1, the new form is discarded before it is parented or
            // shown.
            if (fnewwindow.CreateNewWindow(fchildform) == -1)
            {
                fnewwindow.Dispose();
                fnewwindow = null;
                return;
            }
            // MdiParent has to be set before Show so that the window opens inside this frame.
            fnewwindow.MdiParent = this;
            fnewwindow.Show();

            Cursor.Current = Cursors.Default;
        }

        private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.Cascade);
        }

        private void TileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }

        private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void ArrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void EasyMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EasyMenuForm_Making();
        }

        private void CommunicationSettingCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.openCommunicationDialog();
        }

        private void FuncCodeSet_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the same guard as the new-window handler: no opening while a trace runs, and no
            // more than five function-code windows.
            int nFuncFormCount = 0;
            foreach (Form mdiChild in this.MdiChildren)
            {
                if (mdiChild.GetType().FullName == "ALRIRIO.RealTimeTraceForm")
                {
                    if (((RealTimeTraceForm)mdiChild).GetTraceRunning())
                    {
                        Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                        return;
                    }
                }
                else if (mdiChild.GetType().FullName == "ALRIRIO.FuncCodeForm")
                {
                    nFuncFormCount++;
                }
            }

            if (nFuncFormCount > 4)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FunccodeOpenDialog);
                return;
            }

            //電源投入時のタッチパネル隠し処理用の変数更新
            if (!MainSetting.Default.TouchPanelFlg)
            {
                FuncCodeForm_Making_Inv(true);
            }
            else
            {
                FuncCodeForm_Making_TouchPanel(true);
            }
        }

        private void VGXMode_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns at once if mode 0 is already active.
            if (this.GetVGXModeValue() == 0)
            {
                return;
            }
            this.SetVGXModeValue(0);

            // The menu checks are set from the value read back after the write, so they show the
            // mode actually in effect rather than the one requested.
            if (this.GetVGXModeValue() == 1)
            {
                this.VG5Mode_ToolStripMenuItem.Checked = true;
                this.VGXMode_ToolStripMenuItem.Checked = false;
            }
            else
            {
                this.VGXMode_ToolStripMenuItem.Checked = true;
                this.VG5Mode_ToolStripMenuItem.Checked = false;
            }
        }

        private void VG5Mode_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns at once if mode 1 is already active; the checks below follow the read-back
            // value, as in the other mode handler.
            if (this.GetVGXModeValue() == 1)
            {
                return;
            }
            this.SetVGXModeValue(1);

            if (this.GetVGXModeValue() == 1)
            {
                this.VG5Mode_ToolStripMenuItem.Checked = true;
                this.VGXMode_ToolStripMenuItem.Checked = false;
            }
            else
            {
                this.VGXMode_ToolStripMenuItem.Checked = true;
                this.VG5Mode_ToolStripMenuItem.Checked = false;
            }
        }

        private void Japanese_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only SelectLanguage is stored here; ConnectCheckTimerInit derives the culture from
            // it, mapping "ja" to ja-JP.
            this.English_ToolStripMenuItem.Checked = false;
            this.Japanese_ToolStripMenuItem.Checked = true;
            MainSetting.Default.SelectLanguage = "ja";
        }

        private void English_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Japanese_ToolStripMenuItem.Checked = false;
            this.English_ToolStripMenuItem.Checked = true;
            // ConnectCheckTimerInit maps "us" to the en culture unless the ini file gives another
            // one.
            MainSetting.Default.SelectLanguage = "us";
        }

        private void RegionSpec_ToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // All items are unchecked first; then the first item whose text equals the saved
            // RegionSpecText is checked. If none matches, none stays checked.
            int count = RegionSpec_ToolStripMenuItem.DropDownItems.Count;
            foreach (ToolStripMenuItem key in RegionSpec_ToolStripMenuItem.DropDownItems)
            {
                ((ToolStripMenuItem)key).Checked = false;
            }
            for (int i = 0; i < count; i++)
            {
                if (MainSetting.Default.RegionSpecText == RegionSpec_ToolStripMenuItem.DropDownItems[i].Text)
                {
                    ((ToolStripMenuItem)RegionSpec_ToolStripMenuItem.DropDownItems[i]).Checked = true;
                    break;
                }
            }
        }

        private void regionSpec_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ToolStripMenuItem toolStripMenuItem in RegionSpec_ToolStripMenuItem.DropDownItems)
            {
                ((ToolStripMenuItem)toolStripMenuItem).Checked = false;
            }
            // The clicked item becomes the only checked entry, and its caption is what gets saved,
            // so the stored value depends on the item's current text.
            ToolStripMenuItem clickMenu = (ToolStripMenuItem)sender;
            clickMenu.Checked = true;
            MainSetting.Default.RegionSpecText = clickMenu.Text;
        }

        private void ConnSearch_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void DateTime_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog does not dispose the form when it closes, so Dispose is called
            // explicitly.
            Dialog_InvDateTime invDateTimeDialog = new Dialog_InvDateTime();
            invDateTimeDialog.ShowDialog();
            invDateTimeDialog.Dispose();
        }

        private void RealTime_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a real-time trace window in RTM mode, passing an empty string as the first
            // argument.
            this.RealTimeTraceForm_Making("", TraceMode.RTM);
        }
    }
}
