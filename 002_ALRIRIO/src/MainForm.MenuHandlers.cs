/*
 * Handles the main MDI window's menu and toolbar clicks for printing, page setup, saving, creating
 * and opening documents, the recent-file list and the version box. Most handlers check which MDI
 * child is in front and forward to that form's own method, so the result depends on whether a
 * FuncCodeForm, RealTimeTraceForm or customizable logic form is active. Page and printer settings
 * live in shared fields that the page setup handler replaces and both print paths read. The six
 * recent-file slots are kept in MainSetting.Default, and opening, removing or registering a file
 * reorders them and then calls LatestFileInit. Several toolbar buttons simply call the matching
 * menu handler so both routes behave the same.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using ALRIRIO.FormSource.MainForm;
using ALRIRIO.FormSource.MainForm.SettingFile;
using ALRIRIO.Properties;
using VGX_Dialog;
using System.Diagnostics;
using Microsoft.Win32;
using System.Reflection;
using ALRIRIO.FormSource.FuncCodeForm;
using System.Drawing.Printing;

namespace ALRIRIO
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region プリント制御イベント

        /// <summary>
        /// Only a FuncCodeForm or RealTimeTraceForm in front is printed; with any other child, or
        /// none, the click does nothing. Both forms get the shared page and printer settings last
        /// confirmed in the page setup dialog.
        /// </summary>
        private void Print_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsActive_FuncCodeForm())
                ((FuncCodeForm)ActiveMdiChild).Print(_pageSettings, _printerSettings);
            else if (IsActive_RealTimeTrace())
                ((RealTimeTraceForm)ActiveMdiChild).Print(_pageSettings, _printerSettings);
        }

        /// <summary>
        /// Same dispatch as printing: the active function code or trace form builds its own preview
        /// from the shared settings, and other children are ignored.
        /// </summary>
        private void PrintPreview_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsActive_FuncCodeForm())
                ((FuncCodeForm)ActiveMdiChild).PrintPreview(_pageSettings, _printerSettings);
            else if (IsActive_RealTimeTrace())
                ((RealTimeTraceForm)ActiveMdiChild).PrintPreview(_pageSettings, _printerSettings);
        }

        private void PageSetup_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog starts from the shared settings, and they are written back only when the
            // user confirms with OK, so Cancel leaves the earlier values in place for later print
            // and preview calls.
            PageSetupDialog setup = new PageSetupDialog();
            // With EnableMetric set, margins are shown in millimetres on metric systems, converted
            // from the hundredths of an inch that PageSettings stores.
            setup.EnableMetric = true;

            setup.PageSettings = _pageSettings;
            setup.PrinterSettings = _printerSettings;
            // MinMargins sets the smallest margins the user can enter in the dialog.
            setup.MinMargins = _minMargins;
            setup.ShowHelp = true;

            if (setup.ShowDialog() == DialogResult.OK)
            {
                _pageSettings = setup.PageSettings;
                _printerSettings = setup.PrinterSettings;
            }

            // The dialog is disposed on both outcomes, since neither branch returns early.
            setup.Dispose();
        }

        #endregion プリント制御イベント

        #region ファイル操作

        /// <summary>
        /// 変更を上書き保存
        /// </summary>
        private void Save_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //アクティブメインフォームが機能一覧やった場合
            if (IsActive_FuncCodeForm())
            {
                // Validate(false) runs before anything is written; if it returns false the save
                // stops and the file name, title and IsSaveFile stay unchanged.
                FuncCodeForm f = (FuncCodeForm)ActiveMdiChild;
                if (f.Validate(false) == false)
                {
                    return;
                }

                // An untitled window, or one loaded from an ".FN1" file, is always saved through
                // the Save As path instead of being overwritten. The comparison ignores case,
                // so ".fn1" also goes through Save As.
                if (f.SaveFilePath == "" || System.IO.Path.GetExtension(f.SaveFilePath).Equals(".FN1", StringComparison.OrdinalIgnoreCase)) //SaveFilePath = "" =無題
                {
                    // On a true result the form's name and the window title are taken from the new
                    // SaveFilePath and IsSaveFile is cleared; on false nothing else changes.
                    if (f.FileSaveToName())
                    {
                        // The name is the text after the last backslash, for example
                        // "C:\data\pump.fnc" gives FuncCodeName "pump.fnc" and the title "FVR
                        // Loader - pump.fnc".
                        string[] sFile = f.SaveFilePath.Split('\\');
                        f.IsSaveFile = false;
                        f.FuncCodeName = sFile[sFile.Length - 1];
                        this.Text = "FVR Loader - " + f.FuncCodeName;
                    }
                }
                else
                {
                    // Writes back to the path the form already has, so the title is not touched.
                    // IsSaveFile is cleared after both kinds of save, while the New handler sets
                    // it to true on a freshly created form.
                    f.OverwriteSaveFuncCode(f.SaveFilePath);
                    f.IsSaveFile = false;
                }
            }

            // These are separate if statements rather than else-if; each acts on the active child
            // only when it is of its own kind.
            if (IsActive_RealTimeTrace())
            {
                RealTimeTraceForm trace_form = (RealTimeTraceForm)ActiveMdiChild;
                trace_form.TraceSaveOverWrite();
            }

            if (IsActive_CustomizableLogicForm())
            {
                GetActivateCustomizableLogicForm().Save();
            }
        }

        #endregion

        #region RTM作成

        /// <summary>
        /// Passes an empty path with the historical mode, where the Open handler passes the chosen
        /// file and picks the mode from the file's content.
        /// </summary>
        private void Historical_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RealTimeTraceForm_Making("", TraceMode.HIM);
        }

        /// <summary>
        /// Same as the historical item but with the trace-back mode.
        /// </summary>
        private void TraceBack_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RealTimeTraceForm_Making("", TraceMode.TBM);
        }

        #endregion

        #region マルチ画面起動
        private void MultiMonitor_ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region カスタマイズ作成

        /// <summary>
        /// Forwards to CustomizableLogicForm_Making with no arguments, unlike the Open handler,
        /// which passes a file name and true.
        /// </summary>
        private void CustomizedLogic_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm_Making();
        }

        #endregion

        #region 駆動モニター起動

        private void DrivingMonitor_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DriveMonitorForm_Making();
        }
        #endregion

        #region トライアル運転起動

        private void TrialRun_ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void TrialRun_Drive_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The drive and terminal items differ only in which TrialRunDef control they ask
            // TrialRunGlobal to make visible.
            TrialRunGlobal.switchControlVisible(TrialRunDef.Control.MainControl);
        }

        private void TrialRun_Terminal_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TrialRunGlobal.switchControlVisible(TrialRunDef.Control.TerminalControl);
        }
        #endregion

        #region オプション起動
        private void Option_ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region 編集

        /// <summary>
        /// Func Code List 復元
        /// </summary>
        private void ToolStripMenuItem_Returns_Click(object sender, EventArgs e)
        {
            // The is test means any other kind of active child, or none, makes the click do
            // nothing.
            if (this.ActiveMdiChild is FuncCodeForm)
            {
                FuncCodeForm form = (FuncCodeForm)this.ActiveMdiChild;
                if (form != null)
                {
                    // 元に戻す
                    form.LET_DataGridView_Undo();
                }
            }
        }

        /// <summary>
        /// Func Code List 初期値復元
        /// </summary>
        private void ToolStripMenuItem_InitialValue_Click(object sender, EventArgs e)
        {
            FuncCodeForm form = (FuncCodeForm)this.ActiveMdiChild;
            if (form != null)
            {
                // 初期化
                form.LET_SetFactoryValue();
            }
        }

        #endregion

        #region 表示

        /// <summary>
        /// Forwards to the active form's Retrieval_Preparation_FuncCodeForm, the same call the
        /// toolbar retrieval button makes.
        /// </summary>
        private void ToolStripMenuItem_Retrieval_Click(object sender, EventArgs e)
        {
            //表示 再表示メニュー
            FuncCodeForm form = (FuncCodeForm)this.ActiveMdiChild;
            if (form != null)
            {
                form.Retrieval_Preparation_FuncCodeForm();
            }
        }

        private void FuncCodeInfo_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button mirror each other. When the item becomes
            // checked, NewFuncInfoDialog(false) is called and a true result also checks the
            // button, while false unchecks the item again; when the item is cleared,
            // NewFuncInfoDialog(true) is called and its result is not used.
            if (FuncCodeInfo_ToolStripMenuItem.Checked)
            {
                if (((FuncCodeForm)ActiveMdiChild).NewFuncInfoDialog(false))
                {
                    FuncCodeInfo_ToolStripButton.Checked = true;
                }
                else
                {
                    FuncCodeInfo_ToolStripMenuItem.Checked = false;
                }
            }
            else
            {
                ((FuncCodeForm)ActiveMdiChild).NewFuncInfoDialog(true);
            }
        }

        private void FuncCodeFont_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //機能一覧をダブルクリックして文字サイズダイアログを起動 編集 文字サイズボタン
            FuncCodeForm form = (FuncCodeForm)this.ActiveMdiChild;
            if (form != null)
            {
                // Same call that the font size button on the function code list triggers.
                form.LET_DataGridView_SetFontSize();
            }
        }

        #endregion

        #region 検索メニュー

        private void Search_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #endregion


        #region ヘルプ
        /// <summary>
        /// バージョン表示
        /// </summary>
        private void About_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stays empty when the install key can't be opened, so the version then shows only the
            // application name.
            string tmpStr = "";
            RegistryKey key;

            key = Microsoft.Win32.Registry.LocalMachine;

            // The subkey path comes from GetInstallRegistKey and is opened under
            // HKEY_LOCAL_MACHINE for reading; OpenSubKey returns null when it does not exist.
            key = key.OpenSubKey(GetInstallRegistKey());
            if (key != null)
            {
                // GetValue returns null when the value is absent, and appending null to a string
                // adds nothing.
                tmpStr = (string)key.GetValue("Version");
            }

            string str = GetInstallApplicatioName();
            str += tmpStr;
            str += "\n\nCopyright (C) ";

            // 著作権を表示
            tmpStr = "2012-2015";

            // When key is null the call throws, the catch swallows it and the fixed default text
            // set above is kept.
            try
            {
                // レジストリに著作権表記が登録されている場合は使用
                tmpStr = (string)key.GetValue("Copyright");
            }
            catch
            {
            }

            str += tmpStr;
            str += " Brilanix Electric Co., Ltd.\nAll right reserved.";


            // ファイルバージョン取得
            str += "\nFile Version "
                + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

            // Resources.Str_Version is the caption of the message box.
            MessageBox.Show(str, Resources.Str_Version);
        }

        #endregion

        #region 最新ファイルを開く


        /// <summary>
        /// ファイルを開く
        /// </summary>
        private void toolStripMenuItem_LatestFile1_Click(object sender, EventArgs e)
        {
            // Slot 1 handler; the six slot handlers differ only in the slot number. On success the
            // slot moves to the top of the list, on failure it is removed and later slots shift
            // up. The generic warning is shown only while m_bShowFileOpenErrorMessage is true,
            // which lets a more specific warning already shown stand alone.
            if (FileOpen(MainSetting.Default.LatestFile_1))
            {
                LatestFileMove(1);
            }
            else
            {
                if (m_bShowFileOpenErrorMessage)
                    Common.dispWarning(Resources.WarnMsg_FileOpen);
                LatestFileRemove(1);
            }
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        private void toolStripMenuItem_LatestFile2_Click(object sender, EventArgs e)
        {
            // Slot 2, same pattern as slot 1.
            if (FileOpen(MainSetting.Default.LatestFile_2))
            {
                LatestFileMove(2);
            }
            else
            {
                if (m_bShowFileOpenErrorMessage)
                    Common.dispWarning(Resources.WarnMsg_FileOpen);
                LatestFileRemove(2);
            }
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        private void toolStripMenuItem_LatestFile3_Click(object sender, EventArgs e)
        {
            // Slot 3, same pattern as slot 1.
            if (FileOpen(MainSetting.Default.LatestFile_3))
            {
                LatestFileMove(3);
            }
            else
            {
                if (m_bShowFileOpenErrorMessage)
                    Common.dispWarning(Resources.WarnMsg_FileOpen);
                LatestFileRemove(3);
            }
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        private void toolStripMenuItem_LatestFile4_Click(object sender, EventArgs e)
        {
            // Slot 4, same pattern as slot 1.
            if (FileOpen(MainSetting.Default.LatestFile_4))
            {
                LatestFileMove(4);
            }
            else
            {
                if (m_bShowFileOpenErrorMessage)
                    Common.dispWarning(Resources.WarnMsg_FileOpen);
                LatestFileRemove(4);
            }
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        private void toolStripMenuItem_LatestFile5_Click(object sender, EventArgs e)
        {
            // Slot 5, same pattern as slot 1.
            if (FileOpen(MainSetting.Default.LatestFile_5))
            {
                LatestFileMove(5);
            }
            else
            {
                if (m_bShowFileOpenErrorMessage)
                    Common.dispWarning(Resources.WarnMsg_FileOpen);
                LatestFileRemove(5);
            }
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        private void toolStripMenuItem_LatestFile6_Click(object sender, EventArgs e)
        {
            // Slot 6, same pattern as slot 1.
            if (FileOpen(MainSetting.Default.LatestFile_6))
            {
                LatestFileMove(6);
            }
            else
            {
                if (m_bShowFileOpenErrorMessage)
                    Common.dispWarning(Resources.WarnMsg_FileOpen);
                LatestFileRemove(6);
            }
        }

        /// <summary>
        /// Shows the menu item with the given prefix followed by the file name after the last
        /// backslash, or hides it when the slot holds "NoFile" or nothing (Mono saves a slot never
        /// assigned as empty, not as its default "NoFile"). Returns false once any slot is filled,
        /// and otherwise passes the incoming flag through unchanged, so calling it over all slots
        /// yields true only if every slot is empty.
        /// </summary>
        private bool LatestFileSet(ToolStripMenuItem tsmi, String stf_str, bool flg, string str_no)
        {
            // Starts from the incoming flag so a false from an earlier slot survives this call.
            bool flag_season = flg;
            if (stf_str != "NoFile" && !string.IsNullOrWhiteSpace(stf_str))
            {
                string[] stf_fp = stf_str.Split('\\');
                tsmi.Visible = true;
                // The menu shows only the file name after the prefix, for example the prefix "2 "
                // with "D:\work\pump.fnc" gives "2 pump.fnc".
                tsmi.Text = str_no + stf_fp[stf_fp.Length - 1];
                flag_season = false;
            }
            else
            {
                tsmi.Visible = false;
            }
            return flag_season;
        }

        /// <summary>
        /// 最新ファイルリストから一つ削除する
        /// </summary>
        /// <param name="num">削除したい位置</param>
        private void LatestFileRemove(int num)
        {
            // Every later slot moves up one and slot 6 becomes "NoFile". For example, removing 2
            // from [A,B,C,D,E,F] gives [A,C,D,E,F,NoFile]. Numbers outside 1 to 6 change no slot
            // but still reach LatestFileInit.
            switch (num)
            {
                case 1:
                    MainSetting.Default.LatestFile_1 = MainSetting.Default.LatestFile_2;
                    MainSetting.Default.LatestFile_2 = MainSetting.Default.LatestFile_3;
                    MainSetting.Default.LatestFile_3 = MainSetting.Default.LatestFile_4;
                    MainSetting.Default.LatestFile_4 = MainSetting.Default.LatestFile_5;
                    MainSetting.Default.LatestFile_5 = MainSetting.Default.LatestFile_6;
                    // "NoFile" is the marker that the menu builder above treats as an empty slot
                    // and hides.
                    MainSetting.Default.LatestFile_6 = "NoFile";
                    break;
                case 2:
                    MainSetting.Default.LatestFile_2 = MainSetting.Default.LatestFile_3;
                    MainSetting.Default.LatestFile_3 = MainSetting.Default.LatestFile_4;
                    MainSetting.Default.LatestFile_4 = MainSetting.Default.LatestFile_5;
                    MainSetting.Default.LatestFile_5 = MainSetting.Default.LatestFile_6;
                    MainSetting.Default.LatestFile_6 = "NoFile";
                    break;
                case 3:
                    MainSetting.Default.LatestFile_3 = MainSetting.Default.LatestFile_4;
                    MainSetting.Default.LatestFile_4 = MainSetting.Default.LatestFile_5;
                    MainSetting.Default.LatestFile_5 = MainSetting.Default.LatestFile_6;
                    MainSetting.Default.LatestFile_6 = "NoFile";
                    break;
                case 4:
                    MainSetting.Default.LatestFile_4 = MainSetting.Default.LatestFile_5;
                    MainSetting.Default.LatestFile_5 = MainSetting.Default.LatestFile_6;
                    MainSetting.Default.LatestFile_6 = "NoFile";
                    break;
                case 5:
                    MainSetting.Default.LatestFile_5 = MainSetting.Default.LatestFile_6;
                    MainSetting.Default.LatestFile_6 = "NoFile";
                    break;
                case 6:
                    MainSetting.Default.LatestFile_6 = "NoFile";
                    break;
            }
            LatestFileInit();
        }

        /// <summary>
        /// ファイルを開いたので最新ファイルリストを入れ換える
        /// </summary>
        /// <param name="num">入れ替えたいリストの位置</param>
        private void LatestFileMove(int num)
        {
            // The chosen slot moves to slot 1 and the ones above it shift down by one, for example
            // moving 3 in [A,B,C,D,E,F] gives [C,A,B,D,E,F].
            string str = "";
            switch (num)
            {
                case 2:
                    str = MainSetting.Default.LatestFile_2;
                    MainSetting.Default.LatestFile_2 = MainSetting.Default.LatestFile_1;
                    MainSetting.Default.LatestFile_1 = str;
                    break;
                case 3:
                    str = MainSetting.Default.LatestFile_3;
                    MainSetting.Default.LatestFile_3 = MainSetting.Default.LatestFile_2;
                    MainSetting.Default.LatestFile_2 = MainSetting.Default.LatestFile_1;
                    MainSetting.Default.LatestFile_1 = str;
                    break;
                case 4:
                    str = MainSetting.Default.LatestFile_4;
                    MainSetting.Default.LatestFile_4 = MainSetting.Default.LatestFile_3;
                    MainSetting.Default.LatestFile_3 = MainSetting.Default.LatestFile_2;
                    MainSetting.Default.LatestFile_2 = MainSetting.Default.LatestFile_1;
                    MainSetting.Default.LatestFile_1 = str;
                    break;
                case 5:
                    str = MainSetting.Default.LatestFile_5;
                    MainSetting.Default.LatestFile_5 = MainSetting.Default.LatestFile_4;
                    MainSetting.Default.LatestFile_4 = MainSetting.Default.LatestFile_3;
                    MainSetting.Default.LatestFile_3 = MainSetting.Default.LatestFile_2;
                    MainSetting.Default.LatestFile_2 = MainSetting.Default.LatestFile_1;
                    MainSetting.Default.LatestFile_1 = str;
                    break;
                case 6:
                    str = MainSetting.Default.LatestFile_6;
                    MainSetting.Default.LatestFile_6 = MainSetting.Default.LatestFile_5;
                    MainSetting.Default.LatestFile_5 = MainSetting.Default.LatestFile_4;
                    MainSetting.Default.LatestFile_4 = MainSetting.Default.LatestFile_3;
                    MainSetting.Default.LatestFile_3 = MainSetting.Default.LatestFile_2;
                    MainSetting.Default.LatestFile_2 = MainSetting.Default.LatestFile_1;
                    MainSetting.Default.LatestFile_1 = str;
                    break;
                // Covers slot 1 and any other number: the order stays as it is and only
                // LatestFileInit runs.
                default:
                    str = MainSetting.Default.LatestFile_1;
                    break;
            }
            LatestFileInit();
        }

        /// <summary>
        /// 他画面からlatestfileに登録のため
        /// </summary>
        /// <param name="filePath">filepath</param>
        public void LatestFileSet(string filePath)
        {
            // The duplicate test is an exact, case-sensitive string match against all six slots. A
            // path already in the list is left where it is rather than moved to the top, and then
            // LatestFileInit is not called.
            if ((MainSetting.Default.LatestFile_1 != filePath) &&
                (MainSetting.Default.LatestFile_2 != filePath) &&
                (MainSetting.Default.LatestFile_3 != filePath) &&
                (MainSetting.Default.LatestFile_4 != filePath) &&
                (MainSetting.Default.LatestFile_5 != filePath) &&
                (MainSetting.Default.LatestFile_6 != filePath))
            {
                // A new path is pushed into slot 1 and the others shift down, so whatever was in
                // slot 6 drops off the list.
                MainSetting.Default.LatestFile_6 = MainSetting.Default.LatestFile_5;
                MainSetting.Default.LatestFile_5 = MainSetting.Default.LatestFile_4;
                MainSetting.Default.LatestFile_4 = MainSetting.Default.LatestFile_3;
                MainSetting.Default.LatestFile_3 = MainSetting.Default.LatestFile_2;
                MainSetting.Default.LatestFile_2 = MainSetting.Default.LatestFile_1;
                MainSetting.Default.LatestFile_1 = filePath;
                LatestFileInit();
            }
        }
        #endregion

        #region ツールバークリックイベント


        #region ファイル系

        /// <summary>
        /// File New
        /// </summary>
        private void New_ToolStripButton_Click(object sender, EventArgs e)
        {
            // Before the dialog opens, any running trace blocks the command, and open function
            // code forms are counted for the limit below.
            Form[] UpTrace = this.MdiChildren;
            int tmpOpenFuncCodeCnt = 0;
            foreach (Form UpForm in UpTrace)
            {
                // Form kinds are matched by exact full type name strings, so the comparison
                // depends on each class's namespace and name.
                if (UpForm.GetType().FullName == "ALRIRIO.RealTimeTraceForm")
                {
                    if (((RealTimeTraceForm)UpForm).GetTraceRunning())
                    {
                        Common.dispWarning(Resources.WarnMsg_TraceRunningStart);
                        return;
                    }
                }
                else if (UpForm.GetType().FullName == "ALRIRIO.FuncCodeForm")
                {
                    tmpOpenFuncCodeCnt++;
                }
            }
            // The limit counts forms already open, for example four open forms pass and a fifth is
            // created, while five open forms give the warning and nothing is created.
            if (tmpOpenFuncCodeCnt > 4)
            {
                Common.dispWarning(Resources.WarnMsg_FunccodeOpenDialog);
                return;
            }
            //通信中ならメッセージを表示し、ダイアログを開かない
            try
            {
                //通信できるかのを確認
                API.GetConnectionInverterList();
            }
            catch
            {
                // If the inverter list call throws, the warning is shown and the method returns
                // before the initialization dialog is created.
                Common.dispWarning(Resources.WarnMsg_TargetInverterNotFound);
                return;
            }

            Dialog_Initialization cd = new Dialog_Initialization();
            cd.StartPosition = FormStartPosition.CenterParent;
            // Fills the dialog's type list with the argument 0 before InitDialog runs.
            cd.AddComboBox_Type(0);
            bool DataFlg = false;

            // When InitDialog returns false the dialog is disposed without being shown, after a
            // file-not-found warning.
            if (!cd.InitDialog(DataFlg))
            {
                Common.dispWarning(Resources.WarnMsg_FileNotFound);
                cd.Dispose();
                return;
            }
            if (cd.ShowDialog() == DialogResult.OK)
            {
                // An OK result with an empty FilePath creates nothing; the dialog is still
                // disposed below.
                if (cd.FilePath != "")//キャンセルを押しているか原因は不明
                {
                    FuncCodeForm fc = new FuncCodeForm();
                    fc.Activated += new EventHandler(ChangeMenu_FuncCodeFormActive);
                    fc.NKisyu = cd.InvTypeIndex;
                    fc.NInitSetVal = cd.SelectTikiIndex;
                    fc.NVolt = cd.VoltageIndex;
                    fc.NCapa = cd.CapacityIndex;
                    // NAmpNo is set to 0 here and again below, before InitForm runs.
                    fc.NAmpNo = 0;
                    fc.SaveFilePath = "";
                    // The name is "Function" followed by the counter, which then increments, so
                    // each form created here gets a different number.
                    fc.FormName = "Function" + make_funk_cnt;
                    make_funk_cnt++;

                    string[] tmp = cd.FilePath.Split('\\');
                    // As in saving, the file name is the part after the last backslash of the
                    // dialog's path.
                    fc.FileName = tmp[tmp.Length - 1];
                    fc.FIT_Label_SaveFileData = "";
                    fc.FileNamePath = cd.FilePath;
                    fc.NAmpNo = 0;

                    // InitForm's result decides the form's fate: 0 shows it as a child of this
                    // window with IsSaveFile set, -1 disposes it silently, and 1, 3 or any other
                    // value show a warning and dispose it.
                    int tmpFlag = fc.InitForm(0, DataFlg);
                    switch (tmpFlag)
                    {
                        case 0://正常にファイルがロードできた
                            fc.IsSaveFile = true;
                            fc.MdiParent = this;
                            fc.Show();
                            break;
                        case 1://ファイルが不正で正常に生成できなかった
                            Common.dispWarning(Resources.WarnMsg_IllegalFile);
                            fc.Dispose();
                            break;
                        case 3://ファイルが見つからない
                            Common.dispWarning(Resources.WarnMsg_FileNotFound);
                            fc.Dispose();
                            break;
                        case -1:
                            fc.Dispose();
                            break;
                        default:
                            Common.dispWarning(Resources.WarnMsg_IllegalFile);
                            fc.Dispose();
                            break;
                    }
                }
            }
            cd.Dispose();
        }

        /// <summary>
        /// File Open
        /// </summary>
        private void Open_ToolStripButton_Click(object sender, EventArgs e)
        {
            // Reset to true for each open, so a specific warning set false by one attempt does not
            // silence the generic warning on the next.
            m_bShowFileOpenErrorMessage = true;
            Form[] UpTrace = this.MdiChildren;
            string InitForder = "";
            int tmpOpenFuncCodeCnt = 0;
            string[] str;
            foreach (Form UpForm in UpTrace)
            {
                // Unlike the New handler, the function code count here is checked only after a
                // function code file is chosen, so other file types can still be opened when the
                // limit is reached.
                if (UpForm.GetType().FullName == "ALRIRIO.RealTimeTraceForm")
                {
                    if (((RealTimeTraceForm)UpForm).GetTraceRunning())
                    {
                        Common.dispWarning(Resources.WarnMsg_TraceRunningStart);
                        return;
                    }
                }
                else if (UpForm.GetType().FullName == "ALRIRIO.FuncCodeForm")
                {
                    tmpOpenFuncCodeCnt++;
                }
            }
            OpenFileDialog d = new OpenFileDialog();
            // The last directory a file was successfully opened from is used when one is stored;
            // otherwise the application's startup folder.
            if (MainSetting.Default.OpenDirectory != null)
            {
                d.InitialDirectory = MainSetting.Default.OpenDirectory;
            }
            else
            {
                d.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            }
            if (!string.IsNullOrEmpty(InitForder))
            {
                d.InitialDirectory = InitForder;
            }
            bool result = false;
            d.Filter = Resources.OpenDlg_Filter_All_Loader_Files;
            if (d.ShowDialog(this) == DialogResult.OK)
            {
                // The extension is the text after the last dot, lowercased below, for example
                // "C:\data\Pump.FBL" gives "fbl". A name with no dot yields the whole path, which
                // falls to the default case.
                str = d.FileName.Split('.');

                switch (str[str.Length - 1].ToLower())
                {
                    //機能コード
                    case "fn1":
                    case "fnc":
                    case "fnl":
                    case "fbl":
                        // More than four open function code forms blocks opening a fifth-plus
                        // form, matching the limit in the New handler.
                        if (tmpOpenFuncCodeCnt > 4)
                        {
                            Common.dispWarning(Resources.WarnMsg_FunccodeOpenDialog);
                            return;
                        }
                        bool Flg = false;
                        // Only the "fbl" extension passes true to
                        // FuncCodeForm_Making_Inv_OpenFile; the other three function code
                        // extensions pass false.
                        if (str[str.Length - 1].ToLower() == "fbl")
                        {
                            Flg = true;
                        }
                        else
                        {
                            Flg = false;
                        }
                        result = FuncCodeForm_Making_Inv_OpenFile(d.FileName, Flg);
                        break;
                    //スケジュール チェックメソッド 内で分岐
                    case "rt1":
                    case "ht1":
                    case "tb1":
                    case "csv":
                    case "rtm":
                    case "him":
                        // These extensions are told apart by content, tried in order: a schedule
                        // file first, then a third-party function code CSV, which is refused, then
                        // the three trace modes. A file matching none is refused too.
                        if (ScheduleForm_IsCorrect(d.FileName))                // 当社製インバータで読み込んだ場合
                        {
                            result = ScheduleForm_Making(d.FileName);
                        }
                        else if (CustomizableLogicUserFunctionCodeList.IsCsvFile(d.FileName))// 第三者製の機能コード一覧
                        {
                            Common.dispWarning(Resources.WarnMsg_NotScheduleFile);
                            // The specific warning has already been shown, so the flag is cleared
                            // to keep the generic open-failure warning below from appearing as
                            // well.
                            m_bShowFileOpenErrorMessage = false;
                            result = false;
                        }
                        else if (RealTimeTraceFileParser.EqualTraceFile(d.FileName, TraceMode.Instantaneous))
                        {
                            result = RealTimeTraceForm_Making(d.FileName, TraceMode.RTM);
                        }
                        else if (RealTimeTraceFileParser.EqualTraceFile(d.FileName, TraceMode.Historical))
                        {
                            result = RealTimeTraceForm_Making(d.FileName, TraceMode.HIM);
                        }
                        else if (RealTimeTraceFileParser.EqualTraceFile(d.FileName, TraceMode.TraceBack))
                        {
                            result = RealTimeTraceForm_Making(d.FileName, TraceMode.TBM);
                        }
                        else
                        {
                            Common.dispWarning(Resources.WarnMsg_NotScheduleFile);
                            m_bShowFileOpenErrorMessage = false;
                            result = false;
                        }

                        break;
                    //カスタマイズ
                    case "cmx":
                    case "cml":
                        // Customizable logic files are opened with true as the second argument.
                        result = CustomizableLogicForm_Making(d.FileName, true);
                        break;
                    // Any other extension leaves result false, so the generic open-failure warning
                    // is shown.
                    default:
                        break;

                }
            }
            else
            {
                // Cancel returns here with no warning and the stored open directory unchanged.
                return;
            }
            // On failure the method returns before the directory is stored, so the next open
            // starts from the last folder that worked.
            if (!result)
            {
                if (m_bShowFileOpenErrorMessage)
                    Common.dispWarning(Resources.WarnMsg_FileOpen);
                return;
            }
            int i = 0;
            string OpenDir = "";
            // The folder is rebuilt from every part but the last, each followed by a backslash,
            // for example "C:\data\pump.fnc" gives "C:\data\".
            str = d.FileName.ToString().Split('\\');
            for (; i < (str.Length - 1); i++)
            {
                OpenDir = OpenDir + str[i] + "\\";
            }
            MainSetting.Default.OpenDirectory = OpenDir;
            d.Dispose();
        }

        /// <summary>
        /// EasyMenu
        /// </summary>
        private void EasyMenu_ToolStripButton_Click(object sender, EventArgs e)
        {
            EasyMenuForm_Making();
        }

        /// <summary>
        /// File Exit
        /// </summary>
        private void Exit_ToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region ヘルプ情報

        /// <summary>
        /// バージョン
        /// </summary>
        private void Version_ToolStripButton_Click(object sender, EventArgs e)
        {
            // Same message box as the About menu item.
            About_ToolStripMenuItem_Click(sender, e);
        }
        #endregion

        #region 通信

        /// <summary>
        /// 通信設定
        /// </summary>
        private void ComSet_ToolStripButton_Click(object sender, EventArgs e)
        {
            openCommunicationDialog();
        }

        #endregion

        #region スケジュール表示

        /// <summary>
        /// スケジュール
        /// </summary>
        private void Schedule_ToolStripButton_Click(object sender, EventArgs e)
        {
            ScheduleForm_Making();
        }
        #endregion

        #region 機能コード

        /// <summary>
        /// 機能コード
        /// </summary>
        private void FuncCode_ToolStripButton_Click(object sender, EventArgs e)
        {
            // TouchPanelFlg in the settings chooses between the inverter and touch panel versions
            // of the function code form, both called with true.
            if (!MainSetting.Default.TouchPanelFlg)
            {
                FuncCodeForm_Making_Inv(true);
            }
            else
            {
                FuncCodeForm_Making_TouchPanel(true);
            }
        }

        #endregion

        #region 通信接続確認 (autoTripped : サポートツールによって自動でAutoの状態にしていますよという警告をするか)

        private void ConnectedCheck_ToolStripButton_Click(object sender, EventArgs e)
        {
            //ボタンの選択状態を取得
            bool NotClick = getCheck();
            // The button's current Checked state is passed to the API as the connection check
            // setting.
            bool result_ConectCheck = ConnectedCheck_ToolStripButton.Checked;
            API.Loader_Com_ConectCheckSet(result_ConectCheck);

            // The warning appears only when getCheck returned true and the button ends up
            // unchecked.
            if (NotClick && !result_ConectCheck)
            {
                //サポートツールにより自動でAutoの状態にしています
                Common.dispWarning(Resources.WarnMsg_SelectNotConnectCheck);
            }
        }

        #endregion

        #region プリント制御イベント

        private void Print_ToolStripButton_Click(object sender, EventArgs e)
        {
            if (IsActive_FuncCodeForm())
                ((FuncCodeForm)ActiveMdiChild).Print(_pageSettings, _printerSettings);
            else if (IsActive_RealTimeTrace())
                ((RealTimeTraceForm)ActiveMdiChild).Print(_pageSettings, _printerSettings);
        }

        #endregion プリント制御イベント

        #region ファイル操作

        /// <summary>
        /// 変更を上書き保存
        /// </summary>
        private void Save_ToolStripButton_Click(object sender, EventArgs e)
        {
            // Shares the menu handler's save logic, so the validation, Save As rules and per-form
            // dispatch are the same for both.
            Save_ToolStripMenuItem_Click(sender, e);
        }

        #endregion

        private void PrintPreview_ToolStripButton_Click(object sender, EventArgs e)
        {
            if (IsActive_FuncCodeForm())
                ((FuncCodeForm)ActiveMdiChild).PrintPreview(_pageSettings, _printerSettings);
            else if (IsActive_RealTimeTrace())
                ((RealTimeTraceForm)ActiveMdiChild).PrintPreview(_pageSettings, _printerSettings);
        }
        private void Cutout_ToolStripButton_Click(object sender, EventArgs e)
        {
        }

        private void Copy_ToolStripButton_Click(object sender, EventArgs e)
        {
        }

        private void Putting_ToolStripButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Mirror of the menu item handler with the roles swapped: the button drives
        /// NewFuncInfoDialog and a true result checks the menu item, while a false result unchecks
        /// the button again.
        /// </summary>
        private void FuncCodeInfo_ToolStripButton_Click(object sender, EventArgs e)
        {
            if (FuncCodeInfo_ToolStripButton.Checked)
            {
                if (((FuncCodeForm)ActiveMdiChild).NewFuncInfoDialog(false))
                {
                    FuncCodeInfo_ToolStripMenuItem.Checked = true;
                }
                else
                {
                    FuncCodeInfo_ToolStripButton.Checked = false;
                }
            }
            else
            {
                ((FuncCodeForm)ActiveMdiChild).NewFuncInfoDialog(true);
            }
        }

        #region 編集

        private void ConnectedRetrieval_ToolStripButton_Click(object sender, EventArgs e)
        {
        }
        private void FuncCodeRetrieval_ToolStripButton_Click(object sender, EventArgs e)
        {
            // Same call as the View menu's retrieval item.
            FuncCodeForm form = (FuncCodeForm)this.ActiveMdiChild;
            if (form != null)
            {
                form.Retrieval_Preparation_FuncCodeForm();
            }
        }

        #endregion

        /// <summary>
        /// スケジュール再
        /// </summary>
        private void RealTime_ToolStripButton_Click(object sender, EventArgs e)
        {
            // Forwards to the real-time menu item's handler so the button and the menu do the same
            // thing.
            this.RealTime_ToolStripMenuItem_Click(sender, e);
        }

        #endregion

    }
}
