/*
 * Handles the MDI main form's work at load and a few of its commands. At load it adjusts the
 * MdiClient and layout for Mono. It also opens function-code screens (new, from a file, or read
 * from an inverter), opens recent files by their extension, gets and sets the VG mode of the
 * active function-code screen, and sets menu and toolbar state for each kind of active child.
 * Opening is refused while a real-time trace is running and once five FuncCodeForms are open.
 * FileOpen reports through m_bShowFileOpenErrorMessage whether a warning has already been shown.
 * FuncCodeForm_Making_Inv(false) only checks whether a screen could be created.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ALRIRIO.FormSource.MainForm.SettingFile;
using ALRIRIO.Properties;
using VGX_Dialog;

namespace ALRIRIO
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// DockPanel(SystemMdi)はMdiClientの上に重なり、ドキュメント領域をRegionで抜いて子フォームを見せる。
        /// Monoは子ウィンドウのRegionを使わず子フォームが隠れるため、MdiClient(ドキュメント領域の大きさ)を前に出す。
        /// また、Monoは最後の子フォームが閉じてもMdiChildActivateを起こさないため、そのときに起こす。
        /// 子フォームが残るときも残った子をアクティブにし直さない(Activatedが起きずメニューが戻らない)ため、し直す
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // If no MdiClient is found, none of the Mono adjustments below are installed.
            MdiClient mdiClient = FindMDIClient();
            if (mdiClient != null)
            {
                mdiClient.BringToFront();
                // ControlRemoved on the MdiClient fires when a child form leaves it, which is
                // where the last-child and remaining-child cases are handled.
                mdiClient.ControlRemoved += delegate (object sender, ControlEventArgs ce)
                {
                    if (MdiChildren.Length == 0)
                    {
                        // Raising MdiChildActivate by hand lets the no-active-child menu state be
                        // applied when the last child closes.
                        OnMdiChildActivate(EventArgs.Empty);
                    }
                    else if (ActiveMdiChild != null)
                    {
                        // The active child is held in a local before ActiveControl is cleared, and
                        // then that same form is activated again.
                        Form child = ActiveMdiChild;
                        ActiveControl = null;
                        child.Activate();
                    }
                };
                // DockPanelはレイアウト時に自身の画面位置からMdiClientの位置を決めるが、Monoの画面位置は移動(試運転パネルの
                // 表示・非表示など)の処理中は移動前のままなので、移動の処理が終わってからもう一度レイアウトする
                dockPanel.LocationChanged += delegate { BeginInvoke(new MethodInvoker(dockPanel.PerformLayout)); };
            }
        }

        #region 機能コード画面作成

        /// <summary>
        /// 機能コード画面を作成する(新規・ファイル・インバータ読み出しを選択)
        /// </summary>
        /// <param name="flg">false:作成できるかの確認だけ行う</param>
        /// <returns>false:作成できない/キャンセル</returns>
        public bool FuncCodeForm_Making_Inv(bool flg)
        {
            // num counts open FuncCodeForms by comparing full type names. A running real-time
            // trace stops the loop at once and refuses the request, even when flg is false.
            int num = 0;
            foreach (Form form in MdiChildren)
            {
                if (form.GetType().FullName == "ALRIRIO.RealTimeTraceForm")
                {
                    if ((form as RealTimeTraceForm).GetTraceRunning())
                    {
                        Common.dispWarning(Resources.WarnMsg_TraceRunningStart);
                        return false;
                    }
                    continue;
                }
                if (form.GetType().FullName == "ALRIRIO.FuncCodeForm")
                {
                    num++;
                }
            }
            // 機能コード画面は5画面まで
            if (num > 4)
            {
                Common.dispWarning(Resources.WarnMsg_FunccodeOpenDialog);
                return false;
            }
            // When flg is false, the checks above are the whole result: nothing is shown or
            // created.
            if (!flg)
            {
                return true;
            }

            // The nType and dataComm fields are refreshed here. dataComm.IsTPConnect() chooses
            // whether the dialog opens in Touch or Amp mode.
            nType = DLL_API.getType();
            dataComm = DLL_API.getSetting(nType);
            Dialog_FileOrAmp sDialog = new Dialog_FileOrAmp(
                dataComm.IsTPConnect() ? Dialog_FileOrAmp.AmpOrTouch.Touch : Dialog_FileOrAmp.AmpOrTouch.Amp, this);
            sDialog.StartPosition = FormStartPosition.CenterParent;
            // If the connected-inverter list cannot be fetched, the dialog is disposed and a
            // warning is shown before returning false.
            try
            {
                sDialog.SetTargetInverterList(API.GetConnectionInverterList());
            }
            catch
            {
                sDialog.Dispose();
                Common.dispWarning(Resources.WarnMsg_TargetInverterNotFound);
                return false;
            }
            // checkInv starts at -1 and its address is passed to the native loader call. The value
            // it holds afterwards is passed to the dialog as the inverter number.
            int checkInv = -1;
            unsafe { API.Loader_Func_ConnectionNo_Get(&checkInv); }
            sDialog.SetInvNum(checkInv);
            sDialog.ShowDialog(this);
            // The button and the combo box index are read before Dispose, while the dialog object
            // can still be used.
            int nButton = sDialog.ButtonState;
            int nIndex = sDialog.ComboBox_INV_Target_index;
            sDialog.Dispose();

            // ButtonState 0 means new, 1 means from a file and 2 means read from an inverter. Any
            // other value counts as cancel.
            switch (nButton)
            {
                case 0:     // 新規作成
                    New_ToolStripButton_Click(this, EventArgs.Empty);
                    return true;
                case 1:     // ファイルから
                    {
                        OpenFileDialog d = new OpenFileDialog();
                        // The remembered folder is used when it is set. Otherwise the dialog opens
                        // in the application's startup folder.
                        d.InitialDirectory = (MainSetting.Default.OpenDirectory != null) ?
                            MainSetting.Default.OpenDirectory : Application.StartupPath;
                        d.Filter = Resources.OpenDlg_Filter_FNX_Files_Name + Resources.OpenDlg_Filter_FNX_Files_Filter + "|"
                            + Resources.OpenDlg_Filter_FNC_Files_Name + Resources.OpenDlg_Filter_FNC_Files_Filter + "|"
                            + Resources.OpenDlg_Filter_FNL_Files_Name + Resources.OpenDlg_Filter_FNL_Files_Filter + "|"
                            + Resources.OpenDlg_Filter_FBL_Files_Name + Resources.OpenDlg_Filter_FBL_Files_Filter + "|"
                            + Resources.OpenDlg_Filter_All_Files + Resources.OpenDlg_Filter_All_Files_Filter;
                        // Cancelling the file dialog gives an empty name, which returns false.
                        string fileName = (d.ShowDialog(this) == DialogResult.OK) ? d.FileName : "";
                        d.Dispose();
                        if (fileName == "")
                        {
                            return false;
                        }
                        // The extension is compared in lower case, so "A.FBL" gives ".fbl" and the
                        // FBL flag is true. The folder is remembered only when opening succeeds.
                        bool bRet = FuncCodeForm_Making_Inv_OpenFile(fileName, Path.GetExtension(fileName).ToLower() == ".fbl");
                        if (bRet)
                        {
                            MainSetting.Default.OpenDirectory = Path.GetDirectoryName(fileName);
                        }
                        return bRet;
                    }
                case 2:     // インバータから読み出し
                    // True is returned straight after the call, without checking any result from
                    // it.
                    CreateFuncCodeFormByInverterRead(nIndex, false, false);
                    return true;
                default:    // キャンセル
                    return false;
            }
        }

        #endregion

        #region 最新ファイルを開く

        /// <summary>
        /// 指定ファイルを開く(最近使ったファイル)
        /// </summary>
        /// <returns>false:開けなかった(m_bShowFileOpenErrorMessage=falseならメッセージ表示済み)</returns>
        private bool FileOpen(string filePath)
        {
            // The flag starts as true and is set to false on each path below that has already
            // shown its own warning. An empty path, a missing file or an unknown extension returns
            // false with the flag still true.
            m_bShowFileOpenErrorMessage = true;
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return false;
            }

            int tmpOpenFuncCodeCnt = 0;
            // Unlike FuncCodeForm_Making_Inv, a running trace blocks every file type here, not
            // just function-code files.
            foreach (Form UpForm in MdiChildren)
            {
                if (UpForm.GetType().FullName == "ALRIRIO.RealTimeTraceForm")
                {
                    if (((RealTimeTraceForm)UpForm).GetTraceRunning())
                    {
                        Common.dispWarning(Resources.WarnMsg_TraceRunningStart);
                        m_bShowFileOpenErrorMessage = false;
                        return false;
                    }
                }
                else if (UpForm.GetType().FullName == "ALRIRIO.FuncCodeForm")
                {
                    tmpOpenFuncCodeCnt++;
                }
            }

            // The extension is the text after the last '.' anywhere in the path. "a.FNC" gives
            // "fnc", but "C:\dir.v2\plan" gives "v2\plan", which falls to default and returns
            // false.
            string[] str = filePath.Split('.');
            switch (str[str.Length - 1].ToLower())
            {
                //機能コード
                case "fn1":
                case "fnc":
                case "fnl":
                case "fbl":
                    // This is the same five-screen limit as in FuncCodeForm_Making_Inv.
                    if (tmpOpenFuncCodeCnt > 4)
                    {
                        Common.dispWarning(Resources.WarnMsg_FunccodeOpenDialog);
                        m_bShowFileOpenErrorMessage = false;
                        return false;
                    }
                    return FuncCodeForm_Making_Inv_OpenFile(filePath, str[str.Length - 1].ToLower() == "fbl");
                //スケジュール・トレース
                case "rt1":
                case "ht1":
                case "tb1":
                case "csv":
                case "rtm":
                case "him":
                    // Any extension in this group goes through the same content checks, in this
                    // order: schedule, customizable-logic user function-code CSV (rejected with a
                    // warning), then Instantaneous, Historical and TraceBack traces. So a trace
                    // saved as .csv still opens as a trace.
                    if (ScheduleForm_IsCorrect(filePath))
                    {
                        return ScheduleForm_Making(filePath);
                    }
                    if (CustomizableLogicUserFunctionCodeList.IsCsvFile(filePath))
                    {
                        Common.dispWarning(Resources.WarnMsg_NotScheduleFile);
                        m_bShowFileOpenErrorMessage = false;
                        return false;
                    }
                    if (RealTimeTraceFileParser.EqualTraceFile(filePath, TraceMode.Instantaneous))
                    {
                        return RealTimeTraceForm_Making(filePath, TraceMode.RTM);
                    }
                    if (RealTimeTraceFileParser.EqualTraceFile(filePath, TraceMode.Historical))
                    {
                        return RealTimeTraceForm_Making(filePath, TraceMode.HIM);
                    }
                    if (RealTimeTraceFileParser.EqualTraceFile(filePath, TraceMode.TraceBack))
                    {
                        return RealTimeTraceForm_Making(filePath, TraceMode.TBM);
                    }
                    // The content matched none of the formats above.
                    Common.dispWarning(Resources.WarnMsg_NotScheduleFile);
                    m_bShowFileOpenErrorMessage = false;
                    return false;
                //カスタマイズ
                case "cmx":
                case "cml":
                    return CustomizableLogicForm_Making(filePath, true);
                // Unknown extensions return false with the flag still true and no message shown
                // here.
                default:
                    return false;
            }
        }

        #endregion

        #region VGXモード

        /// <summary>
        /// アクティブな機能コード画面のVG/Gモード(n80)を取得する
        /// </summary>
        /// <returns>FuncCodeForm.VGX_MODE / VG5_MODE、機能コード画面がなければ -1</returns>
        public int GetVGXModeValue()
        {
            // Returns -1 when the active child is not a FuncCodeForm, for example a trace screen,
            // or when that screen has no function-code collection.
            FuncCodeForm form = ActiveMdiChild as FuncCodeForm;
            if (form == null || form.getFuncCodeCollection() == null)
            {
                return -1;
            }
            return (int)form.getFuncCodeCollection().getVGModel(FuncCodeForm.CODE_VG_MODE);
        }

        /// <summary>
        /// アクティブな機能コード画面のVG/Gモード(n80)を設定する
        /// </summary>
        public void SetVGXModeValue(int nMode)
        {
            // Does nothing when the active child is not a FuncCodeForm. The mode is written as a
            // decimal string.
            FuncCodeForm form = ActiveMdiChild as FuncCodeForm;
            if (form != null)
            {
                form.SetFuncCodeValue(FuncCodeForm.CODE_VG_MODE, nMode.ToString());
            }
        }

        #endregion

        #region メニュー切り替え

        /// <summary>
        /// メニュー・ツールバーの共通設定
        /// </summary>
        /// <param name="bChild">子フォームがある</param>
        /// <param name="bSavePrint">保存・印刷ができる</param>
        private void ChangeMenu_Common(bool bChild, bool bSavePrint)
        {
            // Sets the baseline shared by each child type handled in this file. Save and print
            // follow bSavePrint, Close and window arrangement follow bChild, the trace buttons
            // follow the MainSetting enable flags, and items specific to function codes are hidden
            // or disabled.
            Save_ToolStripButton.Enabled = bSavePrint;
            Print_ToolStripButton.Enabled = bSavePrint;
            PrintPreview_ToolStripButton.Enabled = bSavePrint;
            FuncCodeInfo_ToolStripButton.Enabled = false;
            FuncCodeInfo_ToolStripButton.Checked = false;
            FuncCodeRetrieval_ToolStripButton.Enabled = false;
            RealTime_ToolStripButton.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripButton.Visible = true;
            Historical_ToolStripButton.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripButton.Visible = true;
            TraceBack_ToolStripButton.Enabled = MainSetting.Default.TraceBackEnable;
            TraceBack_ToolStripButton.Visible = true;

            Close_ToolStripMenuItem.Visible = true;
            Close_ToolStripMenuItem.Enabled = bChild;
            Save_ToolStripMenuItem.Visible = true;
            Save_ToolStripMenuItem.Enabled = bSavePrint;
            SaveAs_ToolStripMenuItem.Visible = true;
            SaveAs_ToolStripMenuItem.Enabled = bSavePrint;
            Print_ToolStripMenuItem.Visible = true;
            Print_ToolStripMenuItem.Enabled = bSavePrint;
            PrintPreview_ToolStripMenuItem.Visible = true;
            PrintPreview_ToolStripMenuItem.Enabled = bSavePrint;
            PageSetup_ToolStripMenuItem.Visible = true;
            PageSetup_ToolStripMenuItem.Enabled = bSavePrint;

            FuncSafe_ToolStripMenuItem.Visible = false;

            Edit_ToolStripMenuItem.Visible = false;
            FuncCodeInfo_ToolStripMenuItem.Visible = false;
            FuncCodeInfo_ToolStripMenuItem.Checked = false;
            FuncCodeFont_ToolStripMenuItem.Visible = false;
            FuncCodeModeChange_ToolStripMenuItem.Visible = false;

            NewWindowToolStripMenuItem.Visible = false;
            CasCadeToolStripMenuItem.Enabled = bChild;
            TileHorizontal_ToolStripMenuItem.Enabled = bChild;
            ArrangeIcons_ToolStripMenuItem.Enabled = bChild;
            TileVertical_ToolStripMenuItem.Enabled = bChild;

            RealTime_ToolStripMenuItem.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripMenuItem.Visible = true;
            Historical_ToolStripMenuItem.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripMenuItem.Visible = true;
            TraceBack_ToolStripMenuItem.Enabled = MainSetting.Default.TraceBackEnable;
            TraceBack_ToolStripMenuItem.Visible = true;

            // Cut, copy and paste start disabled for every caller of this method.
            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;

            // Called after every setting above, so any of these controls that it changes keeps its
            // value from this call.
            updateCustomizableLogicUIMask();
        }

        /// <summary>
        /// アクティブな子フォームなし
        /// </summary>
        private void ChangeMenu_NoActiveForm()
        {
            // With no child, Close, window arrangement, save and print are all disabled.
            ChangeMenu_Common(false, false);
        }

        /// <summary>
        /// トレース画面(リアルタイム・ヒストリカル・トレースバック)アクティブ
        /// </summary>
        private void ChangeMenu_RealTimeTraceFormActive(object sender, EventArgs e)
        {
            // The trace screens (real-time, historical and trace-back) can be saved and printed.
            ChangeMenu_Common(true, true);
        }

        private void ChangeMenu_HistoricalTraceFormActive(object sender, EventArgs e)
        {
            ChangeMenu_Common(true, true);
        }

        private void ChangeMenu_TraceBackFormActive(object sender, EventArgs e)
        {
            ChangeMenu_Common(true, true);
        }

        /// <summary>
        /// 簡単メニューアクティブ
        /// </summary>
        private void ChangeMenu_EasyMenuFormActive(object sender, EventArgs e)
        {
            // Easy menu, drive monitor and customizable logic enable the child actions but not
            // save or print.
            ChangeMenu_Common(true, false);
        }

        /// <summary>
        /// 駆動モニタアクティブ
        /// </summary>
        private void ChangeMenu_DriveMonitorFormActive(object sender, EventArgs e)
        {
            ChangeMenu_Common(true, false);
        }

        /// <summary>
        /// カスタマイズ可能ロジック画面アクティブ(保存はUIマスクで制御)
        /// </summary>
        private void ChangeMenu_CustomizedLogicFormActive(object sender, EventArgs e)
        {
            ChangeMenu_Common(true, false);
        }

        #endregion
    }
}
