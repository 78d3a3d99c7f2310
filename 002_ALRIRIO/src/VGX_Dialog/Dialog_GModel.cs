/*
 * Writes either a chosen culture number or the function codes from a selected file to the inverter
 * picked by amp number, from a small modal form. The constructor targets that inverter, reads
 * m_sKyoku once and sets the starting control state; the CheckedChanged handlers keep the culture
 * and file options from being checked together. button_Setting_Click opens communication, hands
 * off to setCulture or setFile, and always ends communication in its finally block. For a file,
 * writeFuncFile extracts and loads it, runs model and voltage/capacity checks, then starts a
 * worker thread that writes to the inverter while a modal progress dialog runs; both sides
 * coordinate through flags on ALRIRIO.Class.Singleton. The names of the function codes involved
 * are read from XLoader.ini in the application's startup folder.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace VGX_Dialog
{
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public partial class Dialog_GModel : Form
    {
        /// <summary>
        /// Resolved against Application.StartupPath on every read; the GModel section names the
        /// function code that takes the culture number and the one that takes the initial value.
        /// </summary>
        const string INI_XLOADER_PATH = "XLoader.ini";
        const string INI_SECTION_GMODEL = "GModel";
        const string INI_KEY_GMODELFUNC = "GModelFunc";
        const string INI_KEY_INITFUNC = "InitFunc";
        const string INI_KEY_INITVALUE = "InitValue";

        /// <summary>
        /// Keys in this section name the function codes read back from the inverter for capacity
        /// and model before a file is written.
        /// </summary>
        const string INI_SECTION_INVTYPEDISPLAY = "InvTypeDisplay";
        const string INI_KEY_CAPACITY = "CapacityFuncCode";
        const string INI_KEY_MODEL = "ModelFuncCode_EEPROM";

        /// <summary>
        /// Read once in the constructor and passed to every PrdAdaptor function-code read and write
        /// in this form.
        /// </summary>
        private short m_sKyoku;
        /// <summary>
        /// Amp number of the target inverter; also passed to the voltage/capacity check and the
        /// inverter write.
        /// </summary>
        private int m_nAmpNo;
        
        /// <summary>
        /// Set only when the owner passed in is an ALRIRIO.MainForm; for any other form it stays
        /// null.
        /// </summary>
        private ALRIRIO.MainForm m_frmMain;

        public Dialog_GModel(int nAmpNo, System.Windows.Forms.Form main)
        {
            this.m_nAmpNo = nAmpNo;
            // Called before ReadKyoku, so that read runs with this amp number already targeted.
            ALRIRIO.API.ChangeTargetInverter(this.m_nAmpNo);

            m_sKyoku = PrdAdaptor.ReadKyoku();

            if (main is ALRIRIO.MainForm)
            {
                m_frmMain = (ALRIRIO.MainForm)(main);
            }

            // initialSetting touches the designer-created controls, so it has to follow
            // InitializeComponent.
            this.InitializeComponent();
            initialSetting();
        }

        private void initialSetting()
        {
            // The designer leaves this box unchecked, so checking it here fires
            // checkBox_Culture_CheckedChanged, which also unchecks the file boxes and disables
            // checkBox_Customizable.
            checkBox_Culture.Checked = true;
            comboBox_Culture.SelectedIndex = 0;

            checkBox_SaveFile.Checked = false;
            textBox_SaveFile.Enabled = false;
            this.button_SaveFile.Enabled = false;

            checkBox_Customizable.Checked = false;
            textBox_Customizable.Enabled = false;
            this.button_Customizable.Enabled = false;
            
            groupBox_y97.Enabled = false;

            // Only setCulture changes this to OK; a successful file write closes the form with
            // Cancel still set.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Check if Inverter is Customizable.
        /// </summary>
        private bool checkCustomizable()
        {
            // Returns true only when the inverter's model converts to a key found in
            // CustomizableLogicIni.KISYU.Ini whose StepNumList holds at least one entry; any
            // failure while reading or converting the model also gives false.
            bool bRet = false;

            ALRIRIO.CustomizableLogicKisyuInfo InvKisyu = new ALRIRIO.CustomizableLogicKisyuInfo();
            ushort usKisyuCode = 0;
            ushort usGenerationCode = 0;
            ushort usLiftType = 0;
            ushort usKisyuIdCode = 0xFFFF;

            try
            {
                // Get Information of inverter.
                ALRIRIO.API.ToFormat17Kisyu(ALRIRIO.API.ToModelIndex(PrdAdaptor.GetKisyuFromInverter()), 
                    out usKisyuCode, out usGenerationCode, out usLiftType, out usKisyuIdCode);
                InvKisyu.KisyuCode = usKisyuCode;
                InvKisyu.GenerationCode = usGenerationCode;
                InvKisyu.LiftType = usLiftType;
                InvKisyu.KisyuIdCode = usKisyuIdCode;

                // Whether Inverter is customizable or not.
                if (!ALRIRIO.CustomizableLogicIni.KISYU.Ini.ContainsKey(InvKisyu) ||
                    ALRIRIO.CustomizableLogicIni.KISYU.Ini[InvKisyu].StepNumList.Count < 1)
                {
                    // Not customizable.
                    throw new Exception();
                }

                bRet = true;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }

        private bool setCulture()
        {
            bool bRet = false;

            try
            {
                // Nothing is written unless the user confirms; Cancel returns false and leaves
                // DialogResult at Cancel.
                if (ALRIRIO.Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.InfoMsg_GModelSetting) == DialogResult.OK)
                {
                    ALRIRIO.CIniReadCustom iniRead = new ALRIRIO.CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                    string strGModelFunc = iniRead.GetIniString(INI_SECTION_GMODEL, INI_KEY_GMODELFUNC);
                    string strInitFunc = iniRead.GetIniString(INI_SECTION_GMODEL, INI_KEY_INITFUNC);
                    // Falls back to 6 when the key is absent from the INI file.
                    int nInitValue = iniRead.GetIniInt(INI_SECTION_GMODEL, INI_KEY_INITVALUE, 6);

                    // The combo index is zero-based but the value written is one-based: the first
                    // of the seven items writes 1, the last writes 7.
                    PrdAdaptor.WriteFuncCode(this.m_sKyoku, strGModelFunc, (ushort)(comboBox_Culture.SelectedIndex + 1));

                    // Write the configured initial value (default 6).
                    PrdAdaptor.WriteFuncCode(this.m_sKyoku, strInitFunc, (ushort)(nInitValue));

                    // Marks success for the caller of ShowDialog once both writes have returned.
                    this.DialogResult = DialogResult.OK;
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }
            catch
            {
                // The INI reads and both writes share this one catch, so any exception among them
                // shows the same warning.
                ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_GModelNotExist);
                bRet = false;
            }

            return bRet;
        }

        private bool setFile()
        {
            // A path is only required for a box that is checked; the read-only text boxes can only
            // be filled through button_Browse_Click.
            if ((checkBox_SaveFile.Checked && textBox_SaveFile.Text == "") ||
                (checkBox_Customizable.Checked && textBox_Customizable.Text == ""))
            {
                // No selected File.
                ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_GModel_FileError);
                return false;
            }

            if (ALRIRIO.Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.InfoMsg_GModelSetting) == DialogResult.OK)
            {
                // The main file is passed with nCustomizableOnly 0 and goes through the H101 and
                // model checks; the customizable file is written second, with 1, only after the
                // first write has returned true.
                if (!writeFuncFile(this.textBox_SaveFile.Text, 0))
                {
                    // Failed to write file.
                    return false;
                }

                // Just for CustomizableLogic's inverter.
                if (checkBox_Customizable.Checked && textBox_Customizable.Text != "")
                {
                    if (!writeFuncFile(this.textBox_Customizable.Text, 1))
                    {
                        // Failed to write file.
                        return false;
                    }
                }
            }
            else
            {
                // Cancel.
                return false;
            }
            
            return true;
        }

        private bool writeFuncFile(string strFileName, int nCustomizableOnly)
        {
            WrapFuncCodeCollection funcCodeCol = new WrapFuncCodeCollection();
            // The temporary file goes in the parent of the selected file's folder, named by the
            // current file time: for C:\App\DATA\a.fnl it lands in C:\App.
            string strExtraction = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(strFileName)), DateTime.Now.ToFileTime().ToString() + ".tmp");
            ALRIRIO.Common.DecompressionFile(strFileName, strExtraction);
            funcCodeCol.readFromFile(strFileName, 0, strExtraction, nCustomizableOnly);

            bool bRet = true;
            // Checks run only for the main file; with nCustomizableOnly 1, bRet stays true and the
            // write goes ahead.
            if (nCustomizableOnly == 0)
            {
                // Check H101.
                if (hasH101(funcCodeCol))
                {
                    if (IsWriteOK(funcCodeCol, ALRIRIO.FuncCodeForm.WriteType.All))
                    {
                        bRet = true;
                    }
                    else
                    {
                        bRet = false;
                    }
                }
                else
                {
                    ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_H101NotFound);
                    bRet = false;
                }
            }

            // Writing.
            if (bRet)
            {
                // Flags are reset before the worker starts; the worker sets Flg to 0 as its first
                // step and later stores its result in NCancelFlg.
                ALRIRIO.Class.Singleton _Singleton = ALRIRIO.Class.Singleton.Instance;
                _Singleton.Flg = -1;
                _Singleton.StartFlg = false;
                _Singleton.NCancelFlg = 0;

                // Clear err flag.
                clearInvErrFlg(funcCodeCol);

                // Start thread.
                Thread thread = new Thread(InverterWriting_SubThread);
                // The worker writes while the progress dialog below holds this UI thread in
                // ShowDialog; the thread is aborted only once that dialog has closed.
                thread.Start(funcCodeCol);

                // Show dialog.
	            Inv_CommWrite_Dialog_Disp(funcCodeCol);

                // Stop thread.
                thread.Abort();

                // The value the worker left in NCancelFlg is not read here; true means the write
                // was started and the progress dialog closed.
                return true;
            }

            // Error.
            return false;
        }

        private void clearInvErrFlg(WrapFuncCodeCollection funcCodeCollection)
        {
            // Every function code's error flag and error code are zeroed, then the communication
            // data is cleared, so results from an earlier write do not carry over.
            for (int i = 0; i < funcCodeCollection.getSizeAllFuncCode(); i++)
            {
                WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);
                funcCode.setErrorFlg(0);
                funcCode.setErrorCode(0);
            }
            funcCodeCollection.clearCommunicationData();
        }

        /// <summary>
        /// Runs on the worker thread started by writeFuncFile and takes the collection as its
        /// object argument.
        /// </summary>
        private void InverterWriting_SubThread(object objFuncCodeCollection)
        {
            int nCancelFlg = 0;
            WrapFuncCodeCollection funcCodeCollection = (WrapFuncCodeCollection)objFuncCodeCollection;

            ALRIRIO.Class.Singleton _Singleton = ALRIRIO.Class.Singleton.Instance;
            _Singleton.Flg = 0;

            int kisyu = 0;
            try
            {
                // If the model cannot be read, kisyu stays 0 and the write still goes ahead with
                // that value.
                kisyu = ALRIRIO.API.ToModelIndex(PrdAdaptor.GetKisyuFromInverter());
            }
            catch
            { }

            // The radio buttons are read from this worker thread; WriteEEPROM is checked by
            // default, and the option stays 0 if neither is checked.
            int writeOption = 0;
            if (radioButton_WriteEEPROM.Checked)
            {
                writeOption = 1; // Write anyway.
            }
            else if(radioButton_Followy97.Checked)
            {
                writeOption = 0; // Write only diff.
            }

            // nCancelFlg is still 0 at this point, so the write always runs.
            if (nCancelFlg == 0)
            {
                nCancelFlg = funcCodeCollection.writeToInverter("", kisyu, this.m_nAmpNo, 1, 0, writeOption);                
            }

            // Published so the UI side can read the result of writeToInverter.
            _Singleton.NCancelFlg = nCancelFlg;
            
            // After a 500 ms pause, a Flg of 3 becomes 0 and ends the thread; any other value
            // becomes 2, and the loop below spins until some other code changes Flg.
            System.Threading.Thread.Sleep(500);

            _Singleton.Flg = (_Singleton.Flg == 3) ? 0 : 2;

            while (_Singleton.Flg == 2)
            {
                // Wait dispose dialog.
            }    
        }

        private bool IsWriteOK(WrapFuncCodeCollection funcCodeCollection, ALRIRIO.FuncCodeForm.WriteType wType)
        {
            // The model check runs first, so when the user cancels it no voltage/capacity prompt
            // appears.
            if (!this.IsCheckModel(funcCodeCollection))
            {
                return false;
            }

            if (this.Voltage_Capacity_Check(funcCodeCollection) != 0)
            {
                return false;
            }

            return true;
        }

        private bool hasH101(WrapFuncCodeCollection funcCodeCollection)
        {
            // True when looking up the GModel function code by name in the loaded collection
            // returns without throwing; any exception counts as absent.
            bool bRet = false;

            // Get GModel func code name.
            ALRIRIO.CIniReadCustom iniRead = new ALRIRIO.CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            string strGModelFunc = iniRead.GetIniString(INI_SECTION_GMODEL, INI_KEY_GMODELFUNC);

            try
            {
                funcCodeCollection.getFuncCode(strGModelFunc);

                bRet = true;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }
        
        private unsafe bool IsCheckModel(WrapFuncCodeCollection funcCodeCollection)
        {
            try
            {
                bool bOK;
                bool bGOK;
                bool bOptionOK;
                bool bLPTypeOK;

                int Generation = 0;
                int Option = 0;

                // An out-of-range model index throws here and lands in the catch, giving the
                // NotGetINVModel warning.
                string[] _ModelList = ALRIRIO.API.GetModelList();
                int kisyu = ALRIRIO.API.ToModelIndex(funcCodeCollection.getModelCode());
                string InvName = _ModelList[kisyu];

                // The results come back through pointers to these locals; only bOK, Option and
                // Generation decide whether to prompt.
                string f_generation = funcCodeCollection.IsSameModelAsInverterGeneOptCheck(&bOK, &bGOK, &bOptionOK, &bLPTypeOK, &Option, &Generation);

                // Generation and Option are shown in hexadecimal, so 26 appears as 1A; choosing OK
                // accepts the mismatch and returns true.
                if (!bOK || (Option != Generation))
                {
                    string strMsg = string.Format(ALRIRIO.Properties.Resources.WarnMsg_DifferentGenerationOptional,
                        InvName, Generation.ToString("X"), f_generation, Option.ToString("X"));
                    if (ALRIRIO.Common.dispInfoOKCancel(strMsg) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            catch
            {
                ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotGetINVModel);
                return false;
            }
            return true;
        }

        private int Voltage_Capacity_Check(WrapFuncCodeCollection funcCodeCollection)
        {
            int iRet = 0;

            // The function-code names come from the InvTypeDisplay section of the INI file.
            ALRIRIO.CIniReadCustom iniRead = new ALRIRIO.CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            string strCapacityFunc = iniRead.GetIniString(INI_SECTION_INVTYPEDISPLAY, INI_KEY_CAPACITY);
            string strModelFunc = iniRead.GetIniString(INI_SECTION_INVTYPEDISPLAY, INI_KEY_MODEL);

            ushort usRet = 0;
            int nCapacity = 0;

            try
            {
                // A failed read leaves nCapacity at 0; both reads share usRet.
                nCapacity = PrdAdaptor.ReadFuncCode(this.m_sKyoku, strCapacityFunc, ref usRet);
            }
            catch
            { }

            int nModel = 0;
            try
            {
                // Only the low four bits are kept: 0x3B & 0x0F gives 0x0B, which is 11.
                nModel = PrdAdaptor.ReadFuncCode(this.m_sKyoku, strModelFunc, ref usRet) & 0x0F;
            }
            catch
            { }

            // A nonzero result is returned straight away with no prompt.
            iRet = funcCodeCollection.checkDifferenceVoltCapa(this.m_nAmpNo, nCapacity, nModel);
            if (iRet != 0)
            {
                // Not OK.
                return iRet;
            }

            // Read after checkDifferenceVoltCapa; modes 1, 2 and 3 each ask the user, with OK
            // giving 0 and Cancel giving -1, and any other mode passes with 0.
            switch (funcCodeCollection.getCopyMode())
            {
                case 1:
                    iRet = (ALRIRIO.Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.InfoMsg_DifferentCapacityFromInv) == DialogResult.OK) ? 0 : -1;
                    break;
                case 2:
                    iRet = (ALRIRIO.Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.InfoMsg_DifferentCapaAndVoltFromInv) == DialogResult.OK) ? 0 : -1;
                    break;
                case 3:
                    iRet = (ALRIRIO.Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.InfoMsg_DifferentVoltageFromInv) == DialogResult.OK) ? 0 : -1;
                    break;
                default:
                    break;
            }
            return iRet;
        }

        private unsafe void Inv_CommWrite_Dialog_Disp(WrapFuncCodeCollection funcCodeCollection)
        {
            // These locals sit on this method's stack and their addresses go to the dialog;
            // ShowDialog keeps the method running until the dialog closes, and it is disposed
            // after that.
            int cur = -1;
            int sts = 0;

            InfoDialog_CommWrite d = new InfoDialog_CommWrite(0, &cur, &sts, funcCodeCollection, 0);

            d.StartPosition = FormStartPosition.CenterParent;

            // Progress range is 0 to 100.
            d.Minimum = 0;
            d.Value = 0;
            d.Maximum = 100;

            d.ShowDialog();

            d.Dispose();
        }

        /// <summary>
        /// This check "GModelFunc" is corresponded or not.
        /// </summary>
        public bool CheckH101()
        {
            // True only when no touch panel is connected and reading the GModel function code
            // returns 0; the INI read sits outside the try, so an exception there reaches the
            // caller.
            bool bRet = false;

            // Get GModel func code name.
            ALRIRIO.CIniReadCustom iniRead = new ALRIRIO.CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            string strGModelFunc = iniRead.GetIniString(INI_SECTION_GMODEL, INI_KEY_GMODELFUNC);

            try
            {
                if (ALRIRIO.API.Is_TouchPanel_Connect_Check())
                {
                    bRet = false;
                }
                else
                {
                    // Read H101.
                    ushort usRet = 0;
                    if (PrdAdaptor.ReadFuncCode(this.m_sKyoku, strGModelFunc, ref usRet) == 0)
                    {
                        bRet = true;
                    }
                    else
                    {
                        // Not Corresponded.
                        bRet = false;
                    }
                }
            }
            catch
            {
                // Not Corresponded.
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Checking clears both file boxes, which fires their handlers, and enables the combo;
        /// unchecking only disables the combo, so all options can end up unchecked, which
        /// button_Setting_Click warns about.
        /// </summary>
        private void checkBox_Culture_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_Culture.Checked)
            {
                checkBox_SaveFile.Checked = false;
                checkBox_Customizable.Checked = false;
                this.comboBox_Culture.Enabled = true;
                this.checkBox_Customizable.Enabled = false;
            }
            else
            {
                this.comboBox_Culture.Enabled = false;
            }
        }

        private void checkBox_SaveFile_CheckedChanged(object sender, EventArgs e)
        {
            // Checking unchecks the culture box, whose handler then disables the combo;
            // checkCustomizable queries the inverter on every check.
            if (checkBox_SaveFile.Checked)
            {
                checkBox_Culture.Checked = false;
                this.textBox_SaveFile.Enabled = true;
                this.button_SaveFile.Enabled = true;
                this.groupBox_y97.Enabled = true;

                // Check Inverter is customizable or not.
                if (checkCustomizable())
                {
                    this.checkBox_Customizable.Enabled = true;
                }
            }
            else
            {
                // Disabling checkBox_Customizable does not uncheck it.
                textBox_SaveFile.Enabled = false;
                this.button_SaveFile.Enabled = false;
                this.checkBox_Customizable.Enabled = false;
                this.groupBox_y97.Enabled = false;
                this.checkBox_SaveFile.Checked = false;
            }
        }

        private void checkBox_Customizable_CheckedChanged(object sender, EventArgs e)
        {
            // Controls whether the customizable file path can be browsed.
            if (checkBox_Customizable.Checked)
            {
                this.textBox_Customizable.Enabled = true;
                this.button_Customizable.Enabled = true;
            }
            else
            {
                this.textBox_Customizable.Enabled = false;
                this.button_Customizable.Enabled = false;
            }
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                Button btn = (Button)sender;

                // Both browse buttons share this handler; the starting folder is DATA under the
                // startup path, and the filter depends on which button was clicked.
                OpenFileDialog OFdlg = new OpenFileDialog();
                OFdlg.InitialDirectory = Application.StartupPath + "\\DATA";

                if (btn == button_SaveFile)
                {
                    OFdlg.Filter = ALRIRIO.Properties.Resources.OpenDlg_Filter_FNL_Files_Name + ALRIRIO.Properties.Resources.OpenDlg_Filter_FNL_Files_Filter;
                }
                else if (btn == button_Customizable)
                {
                    OFdlg.Filter = ALRIRIO.Properties.Resources.OpenDlg_Filter_FBL_Files_Name + ALRIRIO.Properties.Resources.OpenDlg_Filter_FBL_Files_Filter;
                }

                // A cancelled file dialog leaves the existing path unchanged.
                if (OFdlg.ShowDialog() == DialogResult.OK)
                {
                    if (btn == this.button_SaveFile)
                    {
                        this.textBox_SaveFile.Text = OFdlg.FileName;
                    }
                    else if (btn == this.button_Customizable)
                    {
                        this.textBox_Customizable.Text = OFdlg.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// The early return below still passes through finally, so EndCommunication runs even when
        /// StartCommunicationWithoutPortLock was not reached.
        /// </summary>
        private void button_Setting_Click(object sender, EventArgs e)
        {
            bool bRet = false;

            try
            {
                if (!ALRIRIO.CustomizableLogicFunc.IsAnyFormsInverterAccessOK())
                {
                    // Communication Error. Don't set.
                    return;
                }

                PrdAdaptor.StartCommunicationWithoutPortLock(this);

                // The culture option is checked first; the handlers normally keep the culture and
                // file boxes from both being checked.
                if (checkBox_Culture.Checked)
                {
                    // set Culture from ComboBox.                
                    bRet = setCulture();
                }
                else if (checkBox_SaveFile.Checked)
                {
                    // set Culture from selected File.
                    bRet = setFile();
                }
                else
                {
                    // No selected
                    ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_GModel_NoSelected);
                    bRet = false;
                }
            }
            catch
            {
                // Failed to set.
                ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_GModel_SettingError);
                // Any exception from setCulture or setFile that gets this far shows the general
                // setting error.
                bRet = false;
            }
            finally
            {
                PrdAdaptor.EndCommunication(this);
            }

            // On failure or cancel the form stays open for another try; on success it closes after
            // the completion message.
            if (bRet)
            {
                ALRIRIO.Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_GModelComplete);
                this.Close();
            }
        }
    }
}
