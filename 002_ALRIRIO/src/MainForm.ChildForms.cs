/*
 * Opens, reuses and checks the MDI child windows of MainForm: parameter editors (FuncCodeForm),
 * trace windows, the drive monitor, schedule windows, and the connection and communication
 * dialogs. Most entry points first scan MdiChildren by full type name, either to refuse while a
 * RealTimeTraceForm reports a running trace or to reuse a window that is already open. Each new
 * FuncCodeForm is built the same way: it is named from the shared make_funk_cnt counter or from a
 * file name, InitForm is called with a mode, and then the form is shown as an MDI child on result
 * 0 or disposed on any other result, often with a warning. Trace windows need
 * MainSetting.Default.CurrentInv to hold an installed model before a form is built; setCurrentInv
 * derives that value from a trace file. Other shared state includes nType and dataComm, which are
 * refreshed from DLL_API, and the connection check, which is paused around modal dialogs and
 * stopped on close.
 */
namespace ALRIRIO
{
    using FormSource.ConnectionForm;
    using FormSource.DriveMonitor;
    using FormSource.RealTimeTrace.Dialog;
    using System;
    using System.Drawing.Text;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using VGX_Dialog;
    using WeifenLuo.WinFormsUI.Docking;
    using FormSource.MainForm.SettingFile;
    using System.Media;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds a parameter editor through InitForm mode 2 and shows it as an MDI child, choosing
        /// trace-back behaviour from isTraceBack. Every result other than 0 disposes the form;
        /// codes 3, 6 and 10 also show a message, and any other code closes it silently.
        /// </summary>
        public void CreateFuncCodeFormByInverterRead(int index, bool isTraceBack, bool bCustomizableOnly)
        {
            // ReadyState is called on a fresh ConnectionApi before the form is built, and its
            // result is not checked here.
            ConnectionApi sApi = new ConnectionApi();
            sApi.ReadyState();

            FuncCodeForm sNewForm = new FuncCodeForm();
            // The Activated handler is chosen here, so a trace-back editor updates the menus
            // through its own handler each time it becomes active.
            if (isTraceBack)
            {
                sNewForm.Activated += new EventHandler(ChangeMenu_FuncCodeFormActive_TraceBackMode);
            }
            else
            {
                sNewForm.Activated += new EventHandler(ChangeMenu_FuncCodeFormActive);
            }
            // The counter is advanced before InitForm runs, so a failed attempt still uses up a
            // number. With make_funk_cnt at 3, the form is named "Function3" and the next one gets
            // "Function4" whatever happens below.
            sNewForm.FormName = "Function" + make_funk_cnt.ToString();
            make_funk_cnt += 1;
            sNewForm.SaveFilePath = "";
            sNewForm.NAmpNo = index;

            // Takes the index of the region menu item whose text equals the saved region text. If
            // several items match, the last one wins; if none match, NInitSetVal keeps the form's
            // own value.
            foreach (ToolStripMenuItem sItem in RegionSpec_ToolStripMenuItem.DropDownItems)
            {
                if (sItem.Text == MainSetting.Default.RegionSpecText)
                {
                    sNewForm.NInitSetVal = RegionSpec_ToolStripMenuItem.DropDownItems.IndexOf(sItem);
                }
            }

            sNewForm.IsTraceBackMode = isTraceBack;
            // IsTraceBackMode must be set before InitForm, and InitForm's result decides below
            // whether the form is kept.
            int nCheck = sNewForm.InitForm(2, bCustomizableOnly);

            switch (nCheck)
            {
                case 0:         //成功
                    // Trace-back mode is switched on only after a successful InitForm, just before
                    // the form is shown.
                    if (isTraceBack)
                    {
                        sNewForm.ChangeTraceBackMode();
                    }
                    // Newly built, counter-named editors get IsSaveFile true and FormName as
                    // FuncCodeName; editors opened from a file use false instead.
                    sNewForm.IsSaveFile = true;
                    sNewForm.FuncCodeName = sNewForm.FormName;
                    sNewForm.MdiParent = this;
                    sNewForm.Show();
                    break;
                case 3:
                    {
                        sNewForm.Dispose();
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_UncorrespondenceExtention);
                        break;
                    }
                case 6:
                    sNewForm.Dispose();
                    // The warning shown depends only on whether TouchPanel_Connect_Check returns
                    // 1; any other value gives the inverter-model message.
                    if (API.TouchPanel_Connect_Check() == 1)
                    {
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotGetTPModel);
                    }
                    else
                    {
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotGetINVModel);
                    }
                    return;
                case 10:
                    {
                        sNewForm.Dispose();
                        Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_UserCancel);
                        break;
                    }
                // Any other code, negative ones included, disposes the form without a message.
                default:
                    sNewForm.Dispose();
                    break;
            }
        }

        /// <summary>
        /// Checks whether a new parameter editor may be opened and, when flg is true, asks for its
        /// source through Dialog_FileOrTouch. Returns false when a trace is running, five or more
        /// editors are open, the inverter list cannot be read, or the file dialog is cancelled.
        /// Otherwise it returns true, even when the chosen branch ends without a form. With flg
        /// false, only the checks run.
        /// </summary>
        public bool FuncCodeForm_Making_TouchPanel(bool flg)
        {
            Form[] forms = base.MdiChildren;
            int num = 0;
            // The first RealTimeTraceForm found running stops the scan with a warning. Idle trace
            // forms are skipped, and only children whose full type name is exactly
            // ALRIRIO.FuncCodeForm are counted.
            foreach (Form form in forms)
            {
                if (form.GetType().FullName == "ALRIRIO.RealTimeTraceForm")
                {
                    if (form != null && (form as RealTimeTraceForm).GetTraceRunning())
                    {
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceRunningStart);
                        return false;
                    }
                    continue;
                }
                if (form.GetType().FullName == "ALRIRIO.FuncCodeForm")
                {
                    num++;
                }
            }
            // num counts the editors already open, so a new one is refused once five exist. With
            // four open, num is 4 and the method goes on.
            if (num > 4)
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FunccodeOpenDialog);
                return false;
            }
            if (!flg)
            {
                return true;
            }
            Dialog_FileOrTouch touch = new Dialog_FileOrTouch();
            touch.StartPosition = FormStartPosition.CenterParent;
            // A failure to read the connection inverter list is reported and ends the method
            // before the chooser is shown.
            try
            {
                string[] targetInverterList = API.GetConnectionInverterList();
                touch.SetTargetInverterList(targetInverterList);
            }
            catch
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FileNotFound);
                return false;
            }
            int checkInv = -1;
            // checkInv starts at -1 and its address goes to the native call; whatever value it
            // holds afterwards is handed to the chooser.
            unsafe { API.Loader_Func_ConnectionNo_Get(&checkInv); }
            touch.SetInvNum(checkInv);
            touch.ShowDialog();
            // The target index and ButtonState are read after ShowDialog returns, from the closed
            // dialog. A ButtonState outside 0 to 2 builds no form.
            int comboBox_INV_Target_index = touch.ComboBox_INV_Target_index;
            switch (touch.ButtonState)
            {
                // Branch 0 builds an editor from the type, region, voltage, capacity and file
                // picked in the initialization dialog, using InitForm mode 0. Nothing happens when
                // that dialog is cancelled or returns an empty path.
                case 0:
                    {
                        Dialog_Initialization initialization = new Dialog_Initialization();
                        initialization.StartPosition = FormStartPosition.CenterParent;
                        initialization.AddComboBox_Type(0);
                        if ((initialization.ShowDialog() == DialogResult.OK) && (initialization.FilePath != ""))
                        {
                            FuncCodeForm form2 = new FuncCodeForm();
                            form2.Activated += new EventHandler(this.ChangeMenu_FuncCodeFormActive);
                            form2.NKisyu = initialization.InvTypeIndex;
                            form2.NInitSetVal = initialization.SelectTikiIndex;
                            form2.NVolt = initialization.VoltageIndex;
                            form2.NCapa = initialization.CapacityIndex;
                            form2.NAmpNo = comboBox_INV_Target_index;
                            form2.SaveFilePath = "";
                            form2.FormName = "Function" + this.make_funk_cnt.ToString();
                            this.make_funk_cnt++;
                            // Keeps only the text after the last backslash, so "C:\data\p.txt"
                            // gives "p.txt".
                            string[] strArray2 = initialization.FilePath.Split('\\');
                            form2.FileName = strArray2[strArray2.Length - 1];
                            form2.FIT_Label_SaveFileData = "";
                            form2.FileNamePath = initialization.FilePath;
                            form2.NAmpNo = comboBox_INV_Target_index;
                            switch (form2.InitForm(0, false))
                            {
                                case 0:
                                    form2.IsSaveFile = true;
                                    form2.MdiParent = this;
                                    form2.Show();
                                    break;

                                case 1:
                                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_IllegalFile);
                                    form2.Dispose();
                                    break;

                                case 3:
                                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FileNotFound);
                                    form2.Dispose();
                                    break;

                                // Code -1 disposes the form with no message, as in the other
                                // branches.
                                case -1:
                                    form2.Dispose();
                                    break;

                                default:
                                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_IllegalFile);
                                    form2.Dispose();
                                    break;
                            }
                        }
                        initialization.Dispose();
                        break;
                    }
                // Branch 1 lets the user pick any existing file and opens it in a new editor with
                // InitForm mode 1. Cancelling the file dialog disposes both dialogs and returns
                // false.
                case 1:
                    {
                        OpenFileDialog dialog3 = new OpenFileDialog();
                        string fileName = "";
                        Directory.GetCurrentDirectory();
                        // The saved folder is used whenever it is not null, so an empty string
                        // still counts as set.
                        if (ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.OpenDirectory != null)
                        {
                            dialog3.InitialDirectory = ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.OpenDirectory;
                        }
                        else
                        {
                            dialog3.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        }
                        dialog3.Filter = ALRIRIO.Properties.Resources.OpenDlg_Filter_All_Files + "(*.*)|*.*";
                        dialog3.RestoreDirectory = true;
                        dialog3.CheckFileExists = true;
                        dialog3.CheckPathExists = true;
                        if (dialog3.ShowDialog() == DialogResult.OK)
                        {
                            fileName = dialog3.FileName;
                        }
                        else
                        {
                            touch.Dispose();
                            dialog3.Dispose();
                            return false;
                        }
                        int segmentIndex = 0;
                        string openDir = "";
                        foreach (string segment in dialog3.FileName.ToString().Split(new char[] { '\\' }))
                        {
                            if (segmentIndex >= (((int)dialog3.FileName.ToString().Split(new char[] { '\\' }).Length) - 2))
                            {
                                break;
                            }
                            openDir = openDir + segment + @"\";
                            segmentIndex++;
                        }
                        // The folder is stored in MainSetting before InitForm runs, so it is kept
                        // even if the file is then refused.
                        ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.OpenDirectory = openDir;
                        dialog3.Dispose();
                        string str5 = fileName;
                        // The editor is named by the bare file name rather than by make_funk_cnt,
                        // so opening a file does not advance the counter.
                        string[] strArray4 = str5.Split(new char[] { '\\' });
                        str5 = strArray4[strArray4.Length - 1];
                        FuncCodeForm form3 = new FuncCodeForm();
                        form3.Activated += new EventHandler(this.ChangeMenu_FuncCodeFormActive);
                        form3.FormName = str5;
                        form3.SaveFilePath = fileName;
                        form3.NAmpNo = comboBox_INV_Target_index;
                        switch (form3.InitForm(1, false))
                        {
                            case 0:
                                form3.SaveFilePath = fileName;
                                strArray4 = fileName.Split(new char[] { '\\' });
                                // Editors opened from a file get IsSaveFile false, unlike the
                                // counter-named editors.
                                form3.IsSaveFile = false;
                                form3.FuncCodeName = strArray4[strArray4.Length - 1];
                                form3.MdiParent = this;
                                form3.Show();
                                break;

                            case 1:
                                form3.Dispose();
                                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_UncorrespondenceExtention);
                                break;

                            case 3:
                                form3.Dispose();
                                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FailureOpenSaveFile);
                                break;

                            case -1:
                                form3.Dispose();
                                break;

                            default:
                                form3.Dispose();
                                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_UncorrespondenceExtention);
                                break;
                        }
                        break;
                    }
                // Branch 2 builds a counter-named editor through InitForm mode 2 for the chosen
                // target, like CreateFuncCodeFormByInverterRead but without the trace-back and
                // region settings. Here code 4 shows the cancel message.
                case 2:
                    {
                        FuncCodeForm form4 = new FuncCodeForm();
                        form4.Activated += new EventHandler(this.ChangeMenu_FuncCodeFormActive);
                        form4.FormName = "Function" + this.make_funk_cnt.ToString();
                        this.make_funk_cnt++;
                        form4.SaveFilePath = "";
                        form4.NAmpNo = comboBox_INV_Target_index;
                        switch (form4.InitForm(2, false))
                        {
                            case 0:
                                form4.IsSaveFile = true;
                                form4.FuncCodeName = form4.FormName;
                                form4.MdiParent = this;
                                form4.Show();
                                break;

                            case 3:
                                form4.Dispose();
                                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_UncorrespondenceExtention);
                                break;

                            case 4:
                                form4.Dispose();
                                Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_UserCancel);
                                break;

                            case 6:
                                form4.Dispose();
                                if (API.TouchPanel_Connect_Check() == 1)
                                {
                                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotGetTPModel);
                                }
                                else
                                {
                                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotGetINVModel);
                                }
                                break;

                            case -1:
                                form4.Dispose();
                                break;
                        }
                        break;
                    }
            }
            // The chooser is disposed on this normal exit path.
            touch.Dispose();
            return true;
        }

        /// <summary>
        /// Sets MainSetting.CurrentInv from the model name stored in a trace file. Leaves it empty
        /// when the model cannot be resolved; RealTimeTraceForm_Making relies on that empty value.
        /// Returns false, leaving it as it is, for a file that cannot be read.
        /// </summary>
        private bool setCurrentInv(string filePath, TraceMode mode)
        {
            // The parser fills these four objects as it reads, and only rtmWaveInfo is used
            // afterwards, for the model name. RtmWaveInfo is built with the CurrentInv value as it
            // stands before this call.
            RtmWaveInfo rtmWaveInfo = new RtmWaveInfo(mode, ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv);
            WrapTraceData    waveData    = new WrapTraceData(mode);
            WrapTraceDigitalDataArea    digitalData = new WrapTraceDigitalDataArea();
            WrapTraceDigitalGritchArea  glitchData  = new WrapTraceDigitalGritchArea();
            RealTimeTraceFileParser parser = new RealTimeTraceFileParser(rtmWaveInfo, waveData, digitalData, glitchData);
            // Only the first element of the parser's result is tested here, against the two flags
            // "readerror" and "notinstall".
            string[] rtcRtmOpenRet = parser.Read(filePath, mode);
            if (rtcRtmOpenRet[0] == "readerror")
            {
                return false;
            }
            // "notinstall" still counts as a successful read. The caller gets true with CurrentInv
            // empty and shows the not-installed warning.
            if (rtcRtmOpenRet[0] == "notinstall")
            {
                ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv = "";
                return true;
            }
            string SourceINVname = rtmWaveInfo.m_stRtmWaveInf.INVModel;
            string[] splitArray2 = filePath.Split(new char[] { '.' });
            string mainname = ((string)splitArray2[splitArray2.Length - 1]).ToUpper();
            // Only the text after the last '.' is compared, upper-cased, so ".rtm" matches too.
            if (((mainname == "RTM") || (mainname == "HIM")) || (mainname == "TRB"))
            {
                ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv = SourceINVname;
            }
            else
            {
                ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv = "";
                // For other extensions, the part after the first ':' is parsed as a number n and
                // looked up with GetIniString under section "InverterType" and key "Inverter{n}",
                // in the file at INI_XLOADER_PATH under the startup folder. For "X:3", the key is
                // "Inverter3".
                string[] splitArray = SourceINVname.Split(new char[] { ':' });
                if (splitArray.Length > 1)
                {
                    // A non-numeric part after the colon, or a failing lookup, is swallowed by the
                    // empty catch and leaves CurrentInv empty for the fallback below.
                    try
                    {
                        int inverterNo = int.Parse(splitArray[1]);
                        CIniReadCustom custom = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                        string iniString = custom.GetIniString("InverterType", string.Format("Inverter{0}", inverterNo));
                        ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv = iniString;
                    }
                    catch
                    {
                    }
                }
                // The fallback runs when there was no colon and also when the lookup gave an empty
                // string or threw.
                if (ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv == "")
                {
                    int i;
                    // The scan starts at index 3, so the first three characters are never
                    // examined. A name of three characters or fewer skips the loop and keeps
                    // lastDigitIndex at 0.
                    char[] chArray = SourceINVname.ToCharArray();
                    int lastDigitIndex = 0;
                    // Scans from index 3 for the run of digits, '.' and 'A' characters; lastDigitIndex
                    // ends at the last index of that run. If index 3 already breaks the run,
                    // lastDigitIndex stays 0.
                    for (i = 3; i < ((int)chArray.Length); i++)
                    {
                        if (((chArray[i] != '.') && !int.TryParse(chArray[i].ToString(), out int _)) && (chArray[i] != 'A'))
                        {
                            break;
                        }
                        lastDigitIndex = i;
                    }
                    int hyphenIndex = 0;
                    // Looks for the first '-' at or after lastDigitIndex. If there is none, hyphenIndex
                    // stays 0, the Substring length goes negative, and the catch below clears CurrentInv.
                    for (i = lastDigitIndex; i < ((int)chArray.Length); i++)
                    {
                        if (chArray[i] == '-')
                        {
                            hyphenIndex = i;
                            break;
                        }
                    }
                    try
                    {
                        // Takes the text strictly between lastDigitIndex and the hyphen. Example: for
                        // "ABC12.5-X", lastDigitIndex = 6 and hyphenIndex = 7, so the length is 0 and the
                        // result is an empty string.
                        ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv = SourceINVname.Substring((lastDigitIndex + 1), (hyphenIndex - lastDigitIndex) - 1);
                    }
                    catch (Exception)
                    {
                        // Substring throws when the start or length falls outside the string, and
                        // that case ends with CurrentInv empty.
                        ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv = "";
                    }
                }
            }
            // True here only means the file was read; the caller still has to check CurrentInv for
            // an empty value.
            return true;
        }

        /// <summary>
        /// Opens or reuses the trace window for mode and, when filePath is not empty, loads that
        /// file into it. Only one RealTimeTraceForm is reused: one open in another mode is refused
        /// with a warning, and one in the same mode is activated. A new form is built only once
        /// CurrentInv names a model found in API.GetModelList (live path) or derived from the file
        /// by setCurrentInv.
        /// </summary>
        public bool RealTimeTraceForm_Making(string filePath, TraceMode mode)
        {
            RealTimeTraceForm form = null;
            Cursor.Current = Cursors.WaitCursor;

            Dialog_FileOrAmp sDialog_FileOrAmp = null;
            // nType and dataComm are shared fields refreshed from DLL_API on each call.
            // IsTPConnect decides whether the dialog is built in its Touch or Amp form.
            nType = this.DLL_API.getType();
            this.dataComm = this.DLL_API.getSetting(nType);

            if (dataComm.IsTPConnect())
            {
                sDialog_FileOrAmp = new Dialog_FileOrAmp(Dialog_FileOrAmp.AmpOrTouch.Touch, this);
            }
            else
            {
                sDialog_FileOrAmp = new Dialog_FileOrAmp(Dialog_FileOrAmp.AmpOrTouch.Amp, this);
            }

            sDialog_FileOrAmp.StartPosition = FormStartPosition.CenterParent;

            // Reading the inverter list here acts as a gate: if it throws, a warning is shown and
            // no trace window is opened or reused.
            try
            {
                string[] targetInverterList = API.GetConnectionInverterList();
                sDialog_FileOrAmp.SetTargetInverterList(targetInverterList);
            }
            catch
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TargetInverterNotFound);
                return false;
            }

            // Only the first RealTimeTraceForm among the children is looked at, since the loop
            // breaks after it.
            foreach (Form form2 in base.MdiChildren)
            {
                if (form2.GetType().FullName == "ALRIRIO.RealTimeTraceForm")
                {
                    form = form2 as RealTimeTraceForm;
                    if (form.TraceMode == mode)
                    {
                        form2.Activate();
                    }
                    else
                    {
                        form = null;
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceNotOpen);
                        return false;
                    }
                    break;
                }
            }

            // An existing form is reused. With a path, it loads the file, and a false from
            // TraceOpenFile gives the trace-running warning; without a path, the form is only
            // brought forward.
            if (form != null)
            {
                if (filePath != "")
                {
                    if (!form.TraceOpenFile(filePath))
                    {
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceRunningStart);
                        return false;
                    }
                    form.FileOpenFormChange();
                }
                return true;
            }

            // get connected amplifier id
            if (filePath == string.Empty)
            {
                // The live path takes the inverter number of the first analog wave channel from a
                // fresh RtmDoc, built with the current CurrentInv, and looks up its connection
                // info to get the ID to match.
                this.Cursor = Cursors.WaitCursor;
                RtmDoc rtmDoc = new RtmDoc(mode, ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv, true);
                CONNECTINF connectInf = new ConnectInfo().getConnectInfo((int)rtmDoc.getRtmWaveInfo().getAnalogWaveInf(0).nInvNo);
                int connectionNo = 0;
                string sErrMsg = "";
                bool isFound = false;
                try
                {
                    string[] inverterList = API.GetConnectionInverterList();
                    for (int i = 0; i < inverterList.Length; i++)
                    {
                        // Each entry's token is the text between its first '[' and the next ']'.
                        // "SIM" is treated as "256" for matching.
                        string invNo = inverterList[i].Split(new char[] { '[', ']' })[1];
                        if (invNo == "SIM")
                        {
                            invNo = "256";
                        }
                        // The ID is right-aligned to width 3 before the string compare, so ID 5
                        // becomes "  5" and must match a token padded the same way, and 256
                        // matches a "SIM" entry. connectionNo stays 0 when nothing matches, and an
                        // exception while parsing leaves isFound false.
                        if (string.Format("{0, 3}", connectInf.nID) == invNo)
                        {
                            connectionNo = i;
                            isFound = true;
                            break;
                        }
                    }
                }
                catch
                {
                }

                ConnectionApi sConnectionApi = new ConnectionApi();
                sConnectionApi.ReadyState();
                // sErrMsg is passed by ref to getState, and its text afterwards becomes CurrentInv
                // when the inverter was found and the state is 2.
                int state = sConnectionApi.getState(connectionNo, ref sErrMsg);
                // If the inverter was not matched, or its state is not 2, the user picks one in
                // Dialog_InvSelect starting from connectionNo. Cancelling restores the cursor and
                // ends the method. On this path, the method itself does not set CurrentInv.
                if (!isFound || state != 2)
                {
                    Dialog_InvSelect select = new Dialog_InvSelect(connectionNo);
                    if (DialogResult.Cancel == select.ShowDialog())
                    {
                        this.Cursor = Cursors.Default;
                        return false;
                    }
                }
                else
                {
                    ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv = sErrMsg;
                }
                this.Cursor = Cursors.Default;

                bool isInstalled = false;
                // CurrentInv must now equal an entry of API.GetModelList exactly; otherwise the
                // not-installed warning ends the method.
                foreach (string model in API.GetModelList())
                {
                    if (model == ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv)
                    {
                        isInstalled = true;
                        break;
                    }
                }
                if (!isInstalled)
                {
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_RTM_NotInstall);
                    return false;
                }
            }
            else
            {
                // A file that cannot be read is refused with the open-failure warning of the caller.
                if (!setCurrentInv(filePath, mode))
                {
                    return false;
                }
                // An empty CurrentInv after a successful read means no model could be resolved
                // from the file. m_bShowFileOpenErrorMessage is cleared only here, after this
                // method has shown its own warning.
                if (ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv == "")
                {
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_RTM_NotInstall);
                    this.m_bShowFileOpenErrorMessage = false;
                    return false;
                }
            }

            // isOpenFile tells the constructor whether the form starts from a file or from the
            // live connection.
            bool isOpenFile = (filePath != "");
            // create form
            form = new RealTimeTraceForm(mode, isOpenFile, this, filePath);

            // Each of the three trace modes wires its own Activated handler, and a mode outside
            // these three gets none.
            switch (mode)
            {
                case TraceMode.RTM:
                    form.Activated += new EventHandler(ChangeMenu_RealTimeTraceFormActive);
                    break;
                case TraceMode.HIM:
                    form.Activated += new EventHandler(ChangeMenu_HistoricalTraceFormActive);
                    break;
                case TraceMode.TBM:
                    form.Activated += new EventHandler(ChangeMenu_TraceBackFormActive);
                    break;
            }
            form.Activate();

            // default open file
            if (filePath != "")
            {
                // When the new form cannot load the file, it is still shown, together with the
                // open-failure warning, and the method returns false.
                if (!form.TraceOpenFile(filePath))
                {
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FailureOpenSaveFile);
                    form.Show();
                    return false;
                }

                form.FileOpenFormChange();
            }
            form.Show();

            return true;
        }

        /// <summary>
        /// Brings an existing drive monitor to the front or creates one, refusing while a trace is
        /// running. Returns false only for a running trace or a failed IsAnyFormsInverterAccessOK
        /// check. Otherwise it returns true, also when the new form is already disposed after
        /// construction and so is not shown.
        /// </summary>
        public bool DriveMonitorForm_Making()
        {
            if (CheckRealTimeTrace())
            {
                return false;
            }

            DriveMonitorForm DMForm = null;
            Cursor.Current = Cursors.WaitCursor;

            // check form
            foreach (Form form in base.MdiChildren)
            {
                if (form.GetType().FullName == "ALRIRIO.FormSource.DriveMonitor.DriveMonitorForm")
                {
                    DMForm = form as DriveMonitorForm;
                    form.Activate();
                    break;
                }
                else
                {
                    DMForm = null;
                }
            }
            if (DMForm == null)
            {
                // The inverter access check runs only when a new monitor would be created, not
                // when an existing one is reused.
                if (!CustomizableLogicFunc.IsAnyFormsInverterAccessOK())
                {
                    return false;
                }

                DMForm = new DriveMonitorForm();
                // If construction leaves the form disposed, no parent is set, nothing is shown,
                // and DMForm is cleared.
                if (!DMForm.IsDisposed)
                {
                    DMForm.MdiParent = this;
                    DMForm.Activate();
                    DMForm.Activated += new EventHandler(ChangeMenu_DriveMonitorFormActive);
                    DMForm.Show();
                }
                else
                {
                    DMForm = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens a saved parameter file in a new editor named by its bare file name, through
        /// InitForm mode 1 with bCustomizableOnly passed on. Returns true only when InitForm
        /// returns 0. Code -1 closes silently, every other failing code shows a warning, and the
        /// form is disposed in each failing case.
        /// </summary>
        public bool FuncCodeForm_Making_Inv_OpenFile(string filePath, bool bCustomizableOnly)
        {
            bool _bRet = false;

            // amplifier register?
            Dialog_FileOrAmp sDialog_FileOrAmp = null;
            nType = this.DLL_API.getType();
            this.dataComm = this.DLL_API.getSetting(nType);

            if (dataComm.IsTPConnect())
            {
                sDialog_FileOrAmp = new Dialog_FileOrAmp(Dialog_FileOrAmp.AmpOrTouch.Touch, this);
            }
            else
            {
                sDialog_FileOrAmp = new Dialog_FileOrAmp(Dialog_FileOrAmp.AmpOrTouch.Amp, this);
            }

            sDialog_FileOrAmp.StartPosition = FormStartPosition.CenterParent;

            // As in RealTimeTraceForm_Making, a failing inverter-list read ends the method before
            // any editor is built.
            try
            {
                string[] targetInverterList = API.GetConnectionInverterList();
                sDialog_FileOrAmp.SetTargetInverterList(targetInverterList);
            }
            catch
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TargetInverterNotFound);
                return false;
            }

            //ファイル名
            string FileName = filePath;
            string[] splitArray1 = FileName.Split(new char[] { '\\' });
            FileName = splitArray1[splitArray1.Length - 1];

            //パラメータ編集画面へ
            FuncCodeForm sNewForm = new FuncCodeForm();
            sNewForm.Activated += new EventHandler(ChangeMenu_FuncCodeFormActive);
            sNewForm.FormName = FileName;
            sNewForm.SaveFilePath = filePath;
            sNewForm.NAmpNo = 0;   //file選択されたので,invの所得はしない

            // Mode 1 is the same file mode used by the file branch of
            // FuncCodeForm_Making_TouchPanel.
            int nResultInitFrom = sNewForm.InitForm(1, bCustomizableOnly);

            switch (nResultInitFrom)
            {
                case 0:
                    sNewForm.SaveFilePath = filePath;
                    string[] splitArray2 = filePath.Split(new char[] { '\\' });
                    // IsSaveFile false and the bare file name as FuncCodeName match the settings
                    // of that file branch.
                    sNewForm.IsSaveFile = false;
                    sNewForm.FuncCodeName = splitArray2[splitArray2.Length - 1];
                    sNewForm.MdiParent = this;
                    sNewForm.Show();
                    _bRet = true;
                    break;
                case 1:
                    sNewForm.Dispose();
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_UncorrespondenceExtention);
                    break;
                case 3:
                    sNewForm.Dispose();
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FailureOpenSaveFile);
                    break;
                case -1:
                    sNewForm.Dispose();
                    break;
                default:
                    sNewForm.Dispose();
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_UncorrespondenceExtention);
                    break;
            }
            return _bRet;
        }

        /// <summary>
        /// EXCELインポート
        /// </summary>
        public bool FuncCodeForm_CsvImport(string filePath)
        {
            int nRet = 0;
            bool bRet = false;

            //ファイル名
            string FileName = filePath;
            string[] splitArray1 = FileName.Split(new char[] { '\\' });
            FileName = splitArray1[splitArray1.Length - 1];

            //パラメータ編集画面を元に
            FuncCodeForm sNewForm = this.ActiveMdiChild as FuncCodeForm;
            // The active editor's SaveFilePath is replaced by the import path before CsvImport
            // runs, and it stays replaced even when the import fails.
            sNewForm.SaveFilePath = filePath;

            nRet = sNewForm.CsvImport();

            // Only a zero from CsvImport counts as success; any other value shows the
            // import-failure warning and returns false.
            if (nRet == 0)
            {
                bRet = true;
            }
            else
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FailureImport);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Calls OnMdiChildActivate directly, which raises MdiChildActivate so its handlers run
        /// again without the active child changing.
        /// </summary>
        public void ChangeMDIActiveFomeEvent()
        {
            EventArgs e = new EventArgs();
            OnMdiChildActivate(e);
        }

        void MenuConnect_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            openConnectionDialog();
        }

        /// <summary>
        /// Shows the connection dialog modally unless a trace is running. checkState is passed to
        /// it and stays true only when every open child is an EasyMenuForm, CommunicationForm or
        /// FuncCodeForm and neither trial-run control is visible.
        /// </summary>
        public void openConnectionDialog()
        {
            this.nType = this.DLL_API.getType();
            this.dataComm = this.DLL_API.getSetting(this.nType);
            bool checkState = true;

            // A running trace ends the method with a warning before the dialog is built. An idle
            // RealTimeTraceForm still sets checkState to false through the first test.
            foreach (Form form in base.MdiChildren)
            {
                if (((form.GetType().FullName != "ALRIRIO.EasyMenuForm") &&
                    (form.GetType().FullName != "ALRIRIO.CommunicationForm")) &&
                    (form.GetType().FullName != "ALRIRIO.FuncCodeForm"))
                {
                    checkState = false;
                }
                if (form.GetType().FullName == "ALRIRIO.RealTimeTraceForm")
                {                    
                    if ((form as RealTimeTraceForm).GetTraceRunning())
                    {
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceRunningStart);
                        return;
                    }
                    continue;
                }
            }
            if (this.trialRunMainControl.Visible || this.trialRunTerminalControl.Visible)
            {
                checkState = false;
            }
            ALRIRIO.FormSource.ConnectionForm.ConnectionForm connectionForm = new ALRIRIO.FormSource.ConnectionForm.ConnectionForm(dataComm.IsTPConnect(), checkState)
            {
                StartPosition = FormStartPosition.CenterParent
            };

            // StopConnectionCheck and StartConnectionCheck bracket ShowDialog, so the connection
            // check is paused only while the modal dialog is open, and it resumes before the
            // dialog is disposed.
            StopConnectionCheck();
            connectionForm.ShowDialog();
            StartConnectionCheck();
            connectionForm.Dispose();
        }

        /// <summary>
        /// Runs the same checks as openConnectionDialog, with CommunicationForm as the modal dialog
        /// owned by this form. Afterwards, the native connect flag is read and mirrored into the
        /// toolbar button's Checked state.
        /// </summary>
        public void openCommunicationDialog()
        {
            bool checkState = true;
            foreach (Form form in base.MdiChildren)
            {
                if (((form.GetType().FullName != "ALRIRIO.EasyMenuForm") &&
                    (form.GetType().FullName != "ALRIRIO.CommunicationForm")) &&
                    (form.GetType().FullName != "ALRIRIO.FuncCodeForm"))
                {
                    checkState = false;
                }
                if (form.GetType().FullName == "ALRIRIO.RealTimeTraceForm")
                {
                    if (form as RealTimeTraceForm != null && (form as RealTimeTraceForm).GetTraceRunning())
                    {
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceRunningStart);
                        return;
                    }
                    continue;
                }
            }
            if (this.trialRunMainControl.Visible || this.trialRunTerminalControl.Visible)
            {
                checkState = false;
            }
            CommunicationForm form2 = new CommunicationForm(checkState)
            {
                Owner = this,
                StartPosition = FormStartPosition.CenterParent
            };
            StopConnectionCheck();
            form2.ShowDialog();
            StartConnectionCheck();
            form2.Dispose();
            // The flag starts false and is passed by address, so the button shows whatever value
            // it holds after the native call.
            bool nIsConnect = false;
            unsafe { API.Loader_Com_ConectCheckGet(&nIsConnect); }
            this.ConnectedCheck_ToolStripButton.Checked = nIsConnect;
        }

        /// <summary>
        /// Creates and shows a new ScheduleForm on each call unless a trace is running; existing
        /// schedule windows are not reused.
        /// </summary>
        public void ScheduleForm_Making()
        {

            if (CheckRealTimeTrace())
            {
                return;
            }
            int num = 0;
            Cursor.Current = Cursors.WaitCursor;
            foreach (Form form in base.MdiChildren)
            {
                if (form.GetType().FullName == "ALRIRIO.BlockDiagramForm")
                {
                    break;
                }
                if (form.GetType().FullName == "ALRIRIO.ScheduleForm")
                {
                    num++;
                }
            }
            ScheduleForm form2 = new ScheduleForm
            {
                MdiParent = this
            };
            form2.Activate();
            form2.Show();
        }

        /// <summary>
        /// Builds a ScheduleForm that is never shown, only to run readCSV on fileName and return
        /// its result.
        /// </summary>
        public bool ScheduleForm_IsCorrect(string fileName)
        {
            ScheduleForm form = new ScheduleForm();
            return form.readCSV(fileName);
        }

        /// <summary>
        /// Builds and shows a new ScheduleForm loaded from fileName and returns readCSV's result;
        /// the form is shown even when that result is false.
        /// </summary>
        public bool ScheduleForm_Making(string fileName)
        {
            int num = 0;
            Cursor.Current = Cursors.WaitCursor;
            foreach (Form form in base.MdiChildren)
            {
                if (form.GetType().FullName == "ALRIRIO.BlockDiagramForm")
                {
                    break;
                }
                if (form.GetType().FullName == "ALRIRIO.ScheduleForm")
                {
                    num++;
                }
            }
            ScheduleForm form2 = new ScheduleForm
            {
                MdiParent = this
            };
            bool bCheck = form2.readCSV(fileName);
            form2.Activate();
            form2.Show();
            return bCheck;
        }

        /// <summary>
        /// Export and Exist are hidden each time the Edit menu opens. They reappear only for an
        /// active FuncCodeForm on which isDecodeSecretCode1 or isDecodeSecretCode2 returns true.
        /// </summary>
        private void Edit_ToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            this.Export_ToolStripMenuItem.Visible = false;
            this.Exist_ToolStripMenuItem.Visible = false;
            if (this.IsActive_FuncCodeForm())
            {
                FuncCodeForm activeMdiChild = this.ActiveMdiChild as FuncCodeForm;
                if ((activeMdiChild.isDecodeSecretCode1()) || (activeMdiChild.isDecodeSecretCode2()))
                {
                    this.Export_ToolStripMenuItem.Visible = true;
                    this.Exist_ToolStripMenuItem.Visible = true;
                    // Exist stays visible but is disabled when TouchPanel_Connect_Check returns 1.
                    if (API.TouchPanel_Connect_Check() == 1)
                    {
                        this.Exist_ToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        this.Exist_ToolStripMenuItem.Enabled = true;
                    }
                }
            }
        }

        private void Export_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts only when the active child is a FuncCodeForm; with any other child active, the
            // click does nothing.
            if (this.IsActive_FuncCodeForm())
            {
                FuncCodeForm activeMdiChild = this.ActiveMdiChild as FuncCodeForm;
                activeMdiChild.ExportDefineFile();
            }
        }

        /// <summary>
        /// Compares the exact runtime type, so a class derived from FuncCodeForm does not count as
        /// active.
        /// </summary>
        private bool IsActive_FuncCodeForm()
        {
            if (this.ActiveMdiChild == null)
            {
                return false;
            }
            return (this.ActiveMdiChild.GetType() == typeof(FuncCodeForm));
        }

        /// <summary>
        /// Uses the same exact-type check for RealTimeTraceForm, and returns false when no child is
        /// active.
        /// </summary>
        private bool IsActive_RealTimeTrace()
        {
            if (this.ActiveMdiChild == null)
            {
                return false;
            }
            return (this.ActiveMdiChild.GetType() == typeof(RealTimeTraceForm));
        }

        /// <summary>
        /// Shuts down in order: the collection is disposed, then the connection-check thread is
        /// interrupted and joined. Interrupt wakes the thread if it is blocked in a sleep or wait,
        /// so Join can return. Finally, the timers are stopped.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CustomizableLogicGlobal.DisposeFuncCodeCollection();
            if (this.threadConnectionCheck != null)
            {
                this.threadConnectionCheck.Interrupt();
            }
            if (this.threadConnectionCheck != null)
            {
                this.threadConnectionCheck.Join();
            }
            this.threadConnectionCheck = null;
            // The timers are stopped while holding m_cComLock, so the stop waits until no other
            // code holds that lock.
            lock (this.m_cComLock)
            {
                this.timerOnline.Stop();
                this.timerAlarm.Stop();
            }
            base.Dispose();
        }

        /// <summary>
        /// The opening dialog loses its topmost state once the main window is shown, and the
        /// customizable logic form opens at startup when STARTUP.IsStartUp is set.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            Dialog_Opening.SetTopMost(false);
            if (CustomizableLogicIni.STARTUP.IsStartUp)
            {
                CustomizableLogicForm_Making();
            }
        }

        private void TraceBack_ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The menu's trace-back entry always takes the live path, with an empty file path.
            RealTimeTraceForm_Making("", TraceMode.TBM);
        }

        private void Exist_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As with Export, the click only acts when the active child is a FuncCodeForm.
            if (this.IsActive_FuncCodeForm())
            {
                FuncCodeForm activeMdiChild = this.ActiveMdiChild as FuncCodeForm;
                activeMdiChild.ExistCodeRead();
            }
        }

        /// <summary>
        /// Returns true as soon as a schedule, customizable logic or drive monitor window is found
        /// open, and false otherwise.
        /// </summary>
        public bool CheckOpenForm_Conection()
        {
            foreach (Form form in base.MdiChildren)
            {
                // This check uses the full name with the DriveMonitor namespace, as
                // DriveMonitorForm_Making does.
                if (((form.GetType().FullName == "ALRIRIO.ScheduleForm") ||
                    (form.GetType().FullName == "ALRIRIO.CustomizableLogicForm")) ||
                    (form.GetType().FullName == "ALRIRIO.FormSource.DriveMonitor.DriveMonitorForm"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Warns and returns true for the first RealTimeTraceForm whose trace is running, while
        /// idle trace forms do not block. Callers return early on true.
        /// </summary>
        private bool CheckRealTimeTrace()
        {
            foreach (Form form in base.MdiChildren)
            {
                if (form.GetType().FullName == "ALRIRIO.RealTimeTraceForm")
                {                    
                    if ((form as RealTimeTraceForm).GetTraceRunning())
                    {
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceRunningStart);
                        return true;
                    }
                }
            }
            return false;
        }

        /********************************************************************************/
        // Docking control GetContent ope.
        /********************************************************************************/
        private WeifenLuo.WinFormsUI.Docking.IDockContent GetDockContentFromPersistString(string persistString)
        {
            WeifenLuo.WinFormsUI.Docking.IDockContent sContent = null;

            if (persistString == "CstmLogicToolBox")
            {
                sContent = m_toolBox;
            }

            return sContent;
        }
    }
}
