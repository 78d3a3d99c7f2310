/*
 * Drives the button handlers of the function-code form, including inverter read, write, compare,
 * initialize, definition-file selection and the auto-tuning run. Most inverter-facing handlers
 * share one bracket: an optional Dialog_GModel check, an access check,
 * StartCommunicationWithoutPortLock, stopping the main form's connection check, the actual work,
 * then restarting the check and calling EndCommunication. Auto-tuning reads motor selection and
 * status codes, writes a start command and an operation command, then lets a communicating dialog
 * poll until it reports an exit case. Every tuning exit path ends with ATT_STOP so the run command
 * is turned off again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using ALRIRIO.Properties;
using ALRIRIO.FormSource.MainForm.SettingFile;
using VGX_Dialog;
using ALRIRIO.Class;


namespace ALRIRIO
{
    /// <summary>
    /// Function Code Setting Window Class\n
    /// Consist of Inverter Specificaiton Model name tab name and "Write out" choice Contents\n
    /// </summary>
    public partial class FuncCodeForm : Form
    {
        private void ATT_StartAutoTuning()
        {
            // Clears the result fields and the detail grid first, so a run that aborts early never
            // shows values left over from an earlier run.
            ATT_textBox_ProcessingContent.Text = "";
            ATT_textBox_ObjectMotor.Text = "";
            ATT_textBox_Number.Text = "";
            ATT_textBox_Capacity.Text = "";
            ATT_textBox_Current.Text = "";
            ATT_textBox_Frequency.Text = "";
            ATT_textBox_Voltage.Text = "";
            ATT_textBox_Motor.Text = "";

            Init_ATT_DGV_Remove();

            if (ATT_IsCheckModel() == false)
            {
                return;
            }
            // The capacity is taken from the bracketed part of the inverter combo text, the second
            // element after splitting on '[' and ']'. The "SIM" entry is mapped to "256" so
            // short.Parse still gets a number.
            char[] Delm = { '[', ']' };
            string strData = comboBox_INV.Text.Split(Delm)[1];
            if (strData == "SIM")
            {
                strData = "256";
            }
            short nInvCap = short.Parse(strData);
            int nParameterMotorNo = 0;
            int m_Motor_Size = 0;
            try
            {
                // M74 packs two values. Bits 4–5 give the motor number (0–3) and bit 15 gives the
                // motor size index (0 or 1). For example, 0x8020 yields motor 2 and size 1. The
                // motor number is also kept in m_nSelectedMotorIndex.
                ushort invRead_M_Emurate = PrdAdaptor.ReadFuncCode("M74");
                nParameterMotorNo = (invRead_M_Emurate & 0x30) >> 4;
                m_Motor_Size = (invRead_M_Emurate & 0x8000) >> 15;
                m_nSelectedMotorIndex = nParameterMotorNo;
            }
            catch
            { 
                // 通信できない
                Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                return;
            }

            // オートチューニング 対象モータ名称表示
            string[] strings = autoInfo.GetTuningMotorNameList();
            // The motor number indexes the name list directly, so the list must have an entry for
            // each value the two bits can take.
            ATT_textBox_ObjectMotor.Text = strings.GetValue(nParameterMotorNo).ToString();

            // オートチューニング 対象設定項目表示
            AutoTuningSettingItem[] autoTuningSettingItems = autoInfo.GetMotorTuningItem(nParameterMotorNo);
            ATT_ShowAutoTuningItem( autoTuningSettingItems);

            // オートチューニング 対象モータ容量の単位をINVに合わせて表示
            ATT_UpdateMotorCapacityUnit(nInvCap, autoTuningSettingItems);

            // モータサイズ表示
            strings = autoInfo.GetTuningMotorTypeList();
            ATT_textBox_Motor.Text = strings.GetValue(m_Motor_Size).ToString();

            // オートチューニング 結果項目表示
            AutoTuningSettingItem[] autoTuningResultItems = autoInfo.GetMotorTuningResult(nParameterMotorNo);
            ATT_ShowAutoTuningResult(autoTuningResultItems,false);

            // オートチューニング 
            double[] dBeforeValues = ATT_ReadTuningValue(autoTuningSettingItems);

            // The user can still cancel at this point, and nothing has been written to the
            // inverter yet.
            if (Common.dispInfoOKCancel(Resources.InfoMsg_AutoTuningIsStart) != DialogResult.OK)
            {
                return;
            }

            // オートチューニング開始指令
            try
            {
                // Writes 2 to y99 as the start command. ATT_STOP later writes 0 to the same code,
                // so every return after this point calls ATT_STOP.
                PrdAdaptor.WriteFuncCode(nInvCap, "y99", 2);
            }
            catch
            {
                // 通信できない
                Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                return;
            }

            // インバータの内部ステータス1を読み込み
            try
            {
                // M14 status bits are checked in order: bit 0, then bit 1, then bit 11 (0x0800).
                // The first set bit aborts the run. Bits 0 and 1 both give the running warning,
                // and bit 11 gives the alarm path.
                ATT_M14Value = PrdAdaptor.ReadFuncCode("M14");
            }
            catch
            {
                ATT_STOP(nInvCap);
                // 通信できない
                Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                return;
            }
            // インバータ全体が運転中の場合
            if ( ( ATT_M14Value & 0x01 ) == 1)
            {
                ATT_STOP(nInvCap);
                Common.dispWarning(Resources.WarnMsg_AutoTuningInvIsRunning);
                return;
            }
            // モータ運転中だった場合
            if ((ATT_M14Value & 0x02) >> 1 == 1)
            {
                ATT_STOP(nInvCap);
                Common.dispWarning(Resources.WarnMsg_AutoTuningInvIsRunning);
                return;
            }
            // アラーム中だった場合
            if ( ( ATT_M14Value & 0x0800 ) >> 11 == 1)
            {
                // errorCode stays null when M16 reads 0 or the read fails, so the processing text
                // is then left empty.
                string errorCode = null;

                try
                {
                    ushort err = PrdAdaptor.ReadFuncCode("M16");
                    if (err != 0)
                    {
                        errorCode = this.m_AlarmCodeXML.GetErrorCode(err).Display;
                    }
                }
                catch
                {
                    // do nothing.
                }
                ATT_STOP(nInvCap);
                ATT_textBox_ProcessingContent.Text = errorCode;
                Common.dispWarning(Resources.WarnMsg_AutoTuningAlarm);
                return;
            }

            // Builds the P04 value. The operation index forms the low bits, and 0x100 or 0x200 is
            // ORed in by the direction radio button. For example, index 3 with RotationDirection2
            // checked gives 0x0103. With neither radio checked, only the index is sent.
            ushort SetFX = (ushort)ATT_comboBox_OperationSelect.SelectedIndex; // FX回転方向指令
            if (ATT_radioButton_RotationDirection2.Checked) // 逆回転
            { 
                SetFX |= 0x100;
            }
            else if (ATT_radioButton_RotationDirection3.Checked) // 正回転
            {
                SetFX |= 0x200;
            }

            // オートチューニング運転指令（オートチューニングを開始）
            try
            {
                // Writing P04 actually begins tuning. A failure here still turns off y99 through
                // ATT_STOP.
                PrdAdaptor.WriteFuncCode(nInvCap, "P04", SetFX);
            }
            catch
            {
                ATT_STOP(nInvCap);
                // 通信できない
                Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                return;
            }

            // The dialog gets the operation index plus one and blocks in ShowDialog until it
            // reports an exit case, which the chain below then handles.
            VGX_FuncCode_Dialog.InfoDialog_Communicating tuningDlg = new VGX_FuncCode_Dialog.InfoDialog_Communicating(nInvCap,(ushort)(ATT_comboBox_OperationSelect.SelectedIndex + 1), this.autoInfo, this.m_AlarmCodeXML);
            tuningDlg.ShowDialog();
            // On success, the tuned values are read again and compared with the earlier ones, and
            // the result items are shown with the flag true, against the false used before the
            // run.
            if (tuningDlg.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.DISP_OK)
            {
                ATT_textBox_ProcessingContent.Text = this.autoInfo.ConvertPresentToString(0);
                Common.dispInfoOK(Resources.InfoMsg_HVAC_AutoTuningFinished);
                ATT_STOP(nInvCap);
                ATT_ShowAutoTuningItem(autoTuningSettingItems);
                ATT_UpdateMotorCapacityUnit(nInvCap, autoTuningSettingItems);
                ATT_textBox_Motor.Text = strings.GetValue(m_Motor_Size).ToString();
                // Function Code AfterValueConverting
                double[] dNowValues = ATT_ReadTuningValue(autoTuningSettingItems);
                ATT_UpdateFuncGridView(dBeforeValues, dNowValues, autoTuningSettingItems);
                ATT_ShowAutoTuningResult(autoTuningResultItems, true);
            }
            else if (tuningDlg.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.DISP_CANCEL)
            {
                // On user cancel, P04 is reset to 0 and then y99 is turned off through ATT_STOP.
                SetFX = 0;
                // オートチューニング運転指令（オートチューニングを停止）
                try
                {
                    PrdAdaptor.WriteFuncCode(nInvCap, "P04", SetFX);
                }
                catch
                {
                    ATT_STOP(nInvCap);
                    // 通信できない
                    Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                    return;
                }
                ATT_STOP(nInvCap);
                ATT_textBox_ProcessingContent.Text = Resources.Info_Tuningbreak;
                Common.dispInfoOK(Resources.InfoMsg_AutoTuningStopped);
                return;
            }
            else if (tuningDlg.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.TP_STOP)
            {
                ATT_STOP(nInvCap);
                ATT_textBox_ProcessingContent.Text = Resources.Info_TuningbreakfromTP; // TP側からの中止
                Common.dispInfoOK(Resources.InfoMsg_AutoTuningStopped);
                return;
            }
            else if (tuningDlg.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.ALARM)
            {
                ATT_STOP(nInvCap);
                ATT_textBox_ProcessingContent.Text = Resources.Info_TuningWarningStop + ":" + tuningDlg.GetAlmCode();
                Common.dispWarning(Resources.WarnMsg_AutoTuningAlarm);
            }
            else if (tuningDlg.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.ABNORMALITY)
            {
                ATT_STOP(nInvCap);
                ATT_textBox_ProcessingContent.Text = Resources.Info_TuningWarningStop + ":" + tuningDlg.GetAlmCode();
            }
            else if (tuningDlg.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.BX) // インバータからBX
            {
                ATT_STOP(nInvCap);
                ATT_textBox_ProcessingContent.Text = Resources.Info_TuningWarningStop;
                Common.dispWarning(Resources.WarnMsg_AutoTuningInvIsBX);
            }
            else if (tuningDlg.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.TIMEOUT) // インバータからタイムアウト
            {
                ATT_STOP(nInvCap);
                ATT_textBox_ProcessingContent.Text = Resources.Info_TuningWarningStop;
                Common.dispWarning(Resources.WarnMsg_AutoTuningInvIsTIMEOUT);
            }
            else
            {
                ATT_STOP(nInvCap);
                Common.dispWarning(Resources.WarnMsg_NotConnectINV);
            }
            // The dialog is disposed only on the paths that reach the end. The cancel and
            // panel-stop branches return before this point.
            tuningDlg.Dispose();
            tuningDlg = null;
            return;
        }

        /// <summary>
        /// Asks for confirmation, then sends the all-save command for the selected capacity with
        /// the connection check paused. A nonzero return from SendAllSave is reported as a failure.
        /// </summary>
        private void button_AllSave_Click(object sender, EventArgs e)
        {
            if (Common.dispInfoOKCancel(Resources.InfoMsg_AutoTuningAllSaveStart) != DialogResult.OK)
            {
                return;
            }
            // カーソルを砂時計にする
            Cursor cP = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            char[] Delm = { '[', ']' };
            string strData = comboBox_INV.Text.Split(Delm)[1];
            if (strData == "SIM")
            {
                strData = "256";
            }
            short nInvCap = short.Parse(strData);

            // The connection check belongs to the MDI parent, so nothing is sent when the form is
            // not hosted by a MainForm.
            MainForm mainForm = this.MdiParent as MainForm;
            if (mainForm == null)
            {
                return;
            }

            // read thread停止
            mainForm.StopConnectionCheck();

            int iRtn = this.autoInfo.SendAllSave(nInvCap);

            // read thread開始
            mainForm.StartConnectionCheck();

            this.Cursor = cP;

            if (iRtn != 0)
            {
                // 指令の送信に失敗、または応答のＦＣ値がAVRバージョン未対応
                Common.dispWarning(Resources.WarnMsg_NotAllSave);
            }
            else
            {
                Common.dispInfoOK(Resources.InfoMsg_AutoTuningAllSaveSent);
            }
        }

        /// <summary>
        /// Writes 0 to y99 to switch the tuning run command off. Errors are swallowed, so this
        /// best-effort call can sit on any failure path without throwing a second time.
        /// </summary>
        private void ATT_STOP(short kyoku)
        {
            try {
                PrdAdaptor.WriteFuncCode(kyoku, "y99", 0); // オートチューニング　運転指令OFF
            }
            catch
            {

            }
        }

        // 調整データ起動時値読み込み
        private double[] ATT_ReadTuningValue(AutoTuningSettingItem[] tuning)
        {
            double[] tuningvalues = new double[tuning.Length];
            for (int i = 0; i < tuning.Length; i++)
            {
                tuningvalues[i] = 0;
                string strFuncCode = tuning[i].FunctionCode;
                // ファンクションコード読み込み
                if (tuning[i].FunctionName != "" && strFuncCode != "")
                {
                    try
                    {

                        tuningvalues[i] = double.Parse(ATT_GetInvFuncCodeValue(strFuncCode, tuning[i].DataFormat));
                    }
                    catch
                    {
                        tuningvalues[i] = 0;
                    }
                }
            }
            return tuningvalues;
        }

        /// <summary>
        /// オートチューニングで書き込んだファンクションコードの値をファンクションコード一覧画面に反映.
        /// </summary>
        /// <param name="dBeforeValues">オートチューニング処理前の各ファンクションコードの値.</param>
        /// <param name="dNowValues">オートチューニング処理後の各ファンクションコードの値.</param>
        /// <param name="tuningItem">Log Analyze OptionのAuto-tuningの表示項目のうち、対象とする項目リスト.</param>
        private void ATT_UpdateFuncGridView(double[] dBeforeValues, double[] dNowValues, AutoTuningSettingItem[] tuningItem)
        {
            for (int i = 0; i < dNowValues.Length; i++)
            {
                // Rows with a blank function code are skipped, so getFuncCode is never called with
                // an empty code.
                if (tuningItem[i].FunctionCode.Trim() == "")
                {
                    continue;
                }
                WrapFuncCode funcCode = funcCodeCollection.getFuncCode(tuningItem[i].FunctionCode);
                // SIとHVACの場合、結果が変化するファンクションコードの内、U単位ファンクションなら読み込んだ値に丸める
                if (funcCode.IsUnitChangeCode(funcCode.getCode()) == true)
                {
                    if (dNowValues[i] != dBeforeValues[i])
                    {
                        funcCode.setValue(dNowValues[i], -1);
                    }
                }
            }

            // The full grid refresh runs with m_bCellUpdating raised, and is skipped when the flag
            // is already set.
            if (m_bCellUpdating == false)
            {
                m_bCellUpdating = true;
                UpdateAllFuncCodeDataGridView("");
                m_bCellUpdating = false;
            }
        }

        /// <summary>
        /// オートチューニング詳細項目の結果をクリア
        /// </summary>
        private void Init_ATT_DGV_Remove()
        {
            // The count is taken once and row 0 is removed that many times, because removing a row
            // shifts the remaining rows down.
            int size = ATT_dataGridView.Rows.Count;
            for (int i = 0; i < size; i++)
            {
                ATT_dataGridView.Rows.RemoveAt(0);
            }
        }

        /// <summary>
        /// Reads all function codes from the inverter. The optional G-model dialog can cancel the
        /// read, and the access check can refuse it.
        /// </summary>
        private void button_Read_Click(object sender, EventArgs e)
        {
            MainForm mf = null;
            try
            {
                Dialog_GModel dlgGModelCheck = new Dialog_GModel(comboBox_INV.SelectedIndex, MdiParent);
                if (dlgGModelCheck.CheckH101() == true)
                {
                    dlgGModelCheck.StartPosition = FormStartPosition.CenterParent;
                    if (dlgGModelCheck.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                if (CustomizableLogicFunc.IsAnyFormsInverterAccessOK() == false)
                {
                    return;
                }
                // EndCommunication in the finally block runs on every exit from the try, including
                // the early returns. mf is set only after the session starts, so the catch
                // restarts the connection check only when it had actually been stopped.
                PrdAdaptor.StartCommunicationWithoutPortLock(this);

                mf = (MainForm)this.MdiParent;
                mf.StopConnectionCheck();

                InverterReadingPreparation();

                mf.StartConnectionCheck();
            }
            catch (Exception)
            {
                if (mf != null)
                {
                    mf.StartConnectionCheck();
                }
                // 通信できない
                Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                return;
            }
            finally 
            {
                PrdAdaptor.EndCommunication(this);
            }
        }

        /// <summary>
        /// Writes the edited function codes to the inverter inside the same session bracket as the
        /// read. Any exception ends the handler with no message, while the finally block still ends
        /// the session.
        /// </summary>
        private void button_Writ_Click(object sender, EventArgs e)
        {
            try
            {
                if (CustomizableLogicFunc.IsAnyFormsInverterAccessOK() == false)
                {
                    return;
                }
                PrdAdaptor.StartCommunicationWithoutPortLock(this);

                MainForm mf = (MainForm)this.MdiParent;
                mf.StopConnectionCheck();

                InverterWritingPreparation();

                mf.StartConnectionCheck();
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // UIロックをロックからフリーにする
                PrdAdaptor.EndCommunication(this);
            }
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_Shipment_Click(object sender, EventArgs e)
        {
            LET_SetFactoryValue();
        }

        private void button_Setting_Click(object sender, EventArgs e)
        {
            LET_DataGridView_ChangeSetValue(false);
        }

        /// <summary>
        /// Initializes function codes on the inverter. The connection check and session are
        /// released on every exit after StartCommunicationWithoutPortLock.
        /// </summary>
        private void button_Init_Click(object sender, System.EventArgs e)
        {
            MainForm mf = this.MdiParent as MainForm;
            if (mf == null) {
                Common.dispError(Resources.WarnMsg_ForcedEnding);
                return;
            }

            Dialog_GModel dlgGModelCheck = new Dialog_GModel(this.comboBox_INV.SelectedIndex, mf);
            if (dlgGModelCheck.CheckH101() == true)
            {
                dlgGModelCheck.StartPosition = FormStartPosition.CenterParent;
                if (dlgGModelCheck.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
            }
            if (CustomizableLogicFunc.IsAnyFormsInverterAccessOK() == false)
            {
                return;
            }

            PrdAdaptor.StartCommunicationWithoutPortLock(this);

            mf.StopConnectionCheck();
            int iRtn = 0;

            //タッチパネル接続ありでイニシャライズ禁止
            if (TouchPanel_Connect_Check() == 1)
            {
                Common.dispInfoOK(Resources.WarnMsg_Init_TPConect);
                mf.StartConnectionCheck();
                PrdAdaptor.EndCommunication(this);
                return;
            }

            VGX_Dialog.Dialog_FuncInit dlgIni = new VGX_Dialog.Dialog_FuncInit();
            dlgIni.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            string Initext = "";
            string ForceText = "";
            // The combo offers the model's init list. Any functional-safety entries are appended
            // after a comma.
            Initext = API.GetInitList(NKisyu);
            bool bOnlyNoDefaultCode = true;
            ForceText = API.GetFuncSafetyInitList(NKisyu, bOnlyNoDefaultCode);
            if (ForceText != "")
            {
                Initext = Initext + "," + ForceText;
            }
            dlgIni.SetIniComboBox(Initext);
            if (dlgIni.ShowDialog() == DialogResult.OK)
            {
                if (Common.dispInfoOKCancel(Resources.InfoMsg_InitFuncCode) == DialogResult.OK)
                {                             
                    // The third argument selects the mode: 0 starts, 1 continues, 2 breaks off.
                    // Return 0 means success and triggers a re-read. Return 1 means failure.
                    // Return 25 means initialization is still in progress, and the user chooses
                    // whether to continue or suspend. Any other value is ignored.
                    iRtn = FuncSafe_Initialize_Inverter(dlgIni.GetComboIndex, dlgIni.GetComboTex, 0/*ok*/);

                    switch (iRtn)
                    {
                        case 0:     //成功
                            Initialize_InverterReading_Preparation();
                            break;
                        case 1:     //失敗
                            Common.dispWarning(Resources.WarnMsg_FailureInitialization);
                            break;
                        case 25:    //途中。
                            if (Common.dispInfoOKCancel(Resources.InfoMsg_InitWaiting) == DialogResult.OK)
                            {
                                iRtn = FuncSafe_Initialize_Inverter(dlgIni.GetComboIndex, dlgIni.GetComboTex, 1/*continue*/);

                                Initialize_InverterReading_Preparation();
                            }
                            else
                            {
                                iRtn = FuncSafe_Initialize_Inverter(dlgIni.GetComboIndex, dlgIni.GetComboTex, 2/*break*/);
                                Common.dispInfoOKCancel(Resources.InfoMsg_InitSuspend);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            dlgIni.Dispose();
            mf.StartConnectionCheck();
            PrdAdaptor.EndCommunication(this);
        }

        private void button_Detailed_Click(object sender, EventArgs e)
        {          
            // The dialog gets the grid by reference and may add a handler to ClearErrorCode. The
            // print flag it ends with is copied back so the next opening starts from it.
            VGX_Dialog.Dialog_DetailsSet diaDetailsSet = new VGX_Dialog.Dialog_DetailsSet(ref this.LET_dataGridView);
            diaDetailsSet.PrintFlg = byPrintFlg;
            diaDetailsSet.StartPosition = FormStartPosition.CenterParent;
            diaDetailsSet.ClickClearErrorButton += this.ClearErrorCode; ;
            diaDetailsSet.ShowDialog();
            this.byPrintFlg = diaDetailsSet.PrintFlg;
            diaDetailsSet.Dispose();
        }

        private void button_Print_Click(object sender, EventArgs e)
        {
            MainForm mf = (MainForm)this.MdiParent;
            Print( mf.PageSettings, mf.PrinterSettings );
        }

        private void button_FuncInfo_Click(object sender, EventArgs e)
        {
            GetCommentDialog(false, false);
        }

        /// <summary>
        /// Opens the compare dialog and keeps its display check boxes in the form's fields whatever
        /// the outcome. CmpFlg 0 compares with the inverter, 1 compares with a file, and any other
        /// value compares nothing.
        /// </summary>
        private void LET_button_Comp_Click(object sender, EventArgs e)
        {
            int intTPconnectCheck = 0;
            intTPconnectCheck = TouchPanel_Connect_Check();
            Dialog_Comp dlg = new Dialog_Comp(this.LET_dataGridView, intTPconnectCheck, this.isDispReadOnly, this.isDispCommCode, this.isDispHWAdjustment, (int)this.stateSecretDecode);
            dlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            dlg.ShowDialog();
            isDispReadOnly = dlg.IsCheckedReadOnly;
            isDispCommCode = dlg.IsCheckedCommCode;
            isDispHWAdjustment = dlg.IsCheckedHWAdjustment;

            // The wait cursor is set through Cursor.Current and restored at the end. The early
            // returns in the inverter branch skip that restore and the Dispose.
            Cursor cP = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Compare with inverter action
            if (dlg.CmpFlg == 0)
            {
                MainForm mf = this.MdiParent as MainForm;
                if (mf == null)
                {
                    Common.dispError(Resources.WarnMsg_ForcedEnding);
                    return;
                }

                Dialog_GModel dlgGModelCheck = new Dialog_GModel(this.comboBox_INV.SelectedIndex, MdiParent);
                if (dlgGModelCheck.CheckH101() == true)
                {
                    dlgGModelCheck.StartPosition = FormStartPosition.CenterParent;
                    if (dlgGModelCheck.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                if (CustomizableLogicFunc.IsAnyFormsInverterAccessOK() == false)
                {
                    return;
                }
                PrdAdaptor.StartCommunicationWithoutPortLock(this);

                mf.StopConnectionCheck();

                Comp_InverterReading_Preparation();

                mf.StartConnectionCheck();

                PrdAdaptor.EndCommunication(this);
            }
            // Compare with File action
            else if (dlg.CmpFlg == 1)
            {
                Comp_FileReading();
            }

            Cursor.Current = cP;
            dlg.Dispose();
        }

        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is cancelled. The start
        /// folder falls back to the Personal folder when no directory has been saved.
        /// </summary>
        private string DispOpenFnxFileDialog()
        {
            string strFilePath = "";
            OpenFileDialog ofd = new OpenFileDialog();

            string strOpenDirectory = MainSetting.Default.OpenDirectory;
            string strProfilesDirectory =
                Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            ofd.InitialDirectory = (strOpenDirectory == null) ? strProfilesDirectory : strOpenDirectory;
            ofd.Filter = Resources.Filter_FunctionCodeFile;
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                strFilePath = ofd.FileName;
            }

            ofd.Dispose();
            return strFilePath;
        }

        /// <summary>
        /// Compares the grid against a saved file. The file is first decompressed into a .tmp file
        /// named from the current file time, in the same folder. Model and generation are checked
        /// next, the comparison runs, and only then is the temp file deleted and the open folder
        /// remembered.
        /// </summary>
        private unsafe void Comp_FileReading()
        {
            string strFilePath = "";
            OpenFileDialog ofd = new OpenFileDialog();

            string strOpenDirectory = MainSetting.Default.OpenDirectory;
            string strProfilesDirectory =
                Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            ofd.InitialDirectory = (strOpenDirectory == null) ? strProfilesDirectory : strOpenDirectory;
            // Customizable-only mode limits the dialog to the locked customizable file filter.
            if (this.m_nCustomizableOnly == 1) {
                ofd.Filter = Resources.Filter_LockedCustomizableCodeFile;
            }
            else {
                ofd.Filter = Resources.Filter_LockedFunctionCodeFile;
            }
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                strFilePath = ofd.FileName;
                string[] strModelList = API.GetModelList();
                int iRtn; int iInvGen; int iInvJ;
                // The model code maps to an index into the model list, and that index names the
                // model in the mismatch message.
                int idx = API.ToModelIndex(this.funcCodeCollection.getModelCode());
                string strModel = strModelList[idx];
                string saveFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(strFilePath), (DateTime.Now.ToFileTime().ToString() + ".tmp"));
                Common.DecompressionFile(strFilePath, saveFile);
                // 形
                string strGenKind = this.funcCodeCollection.compareToFileKisyu(strFilePath, this.NAmpNo, &iRtn, &iInvGen, &iInvJ, saveFile, this.m_nCustomizableOnly);
                if (iRtn == -1)
                {
                    Common.dispWarning(Resources.WarnMsg_FailureOpenSaveFile);
                    return;
                }
                else if (iRtn == 0 || iInvGen != iInvJ)
                {
                    if (Common.dispInfoOKCancel(string.Format(Resources.WarnMsg_DifferentGenerationOptionalFile
                                                                , strModel, iInvGen.ToString("X"), strGenKind, iInvJ.ToString("X")))
                            == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // Any nonzero result from compareToFile stops the handler before the grid is
                // updated.
                int i = this.funcCodeCollection.compareToFile(strFilePath, this.NAmpNo, saveFile, this.m_nCustomizableOnly);
                if (i != 0) {
                    Common.dispWarning(Resources.WarnMsg_FailureOpenSaveFile);
                    return;
                }
                System.IO.File.Delete(saveFile);
                LET_DataGridView_Comp();
                MainSetting.Default.OpenDirectory = System.IO.Path.GetDirectoryName(strFilePath);
            }
            ofd.Dispose();
        }

        /// <summary>
        /// Entry point for auto-tuning. It runs the model check, the access check and the hosting
        /// check, rejects operation index 0, then runs ATT_StartAutoTuning inside the communication
        /// bracket.
        /// </summary>
        private void ATT_button_Start_Click(object sender, EventArgs e)
        {
            Dialog_GModel dlgGModelCheck = new Dialog_GModel(this.comboBox_INV.SelectedIndex, MdiParent);
            if (dlgGModelCheck.CheckH101() == true)
            {
                dlgGModelCheck.StartPosition = FormStartPosition.CenterParent;
                if (dlgGModelCheck.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
            }
            if (CustomizableLogicFunc.IsAnyFormsInverterAccessOK() == false)
            {
                return;
            }

            MainForm mf = this.MdiParent as MainForm;
            if (mf == null)
            {
                Common.dispError(Resources.WarnMsg_ForcedEnding);
                return;
            }

            if (this.ATT_comboBox_OperationSelect.SelectedIndex == 0)
            {
                Common.dispWarning(Resources.WarnMsg_AutoTuning);
                return;
            }

            PrdAdaptor.StartCommunicationWithoutPortLock(this);
            mf.StopConnectionCheck();

            // The start button stays disabled while the run is under way, so the same form cannot
            // start a second tuning cycle.
            ATT_button_Start.Enabled = false;
            ATT_StartAutoTuning();
            ATT_button_Start.Enabled = true;

            mf.StartConnectionCheck();
            PrdAdaptor.EndCommunication(this);
        }

        /// <summary>
        /// Lets the user pick a definition file and model indexes, then applies only what changed.
        /// The selection dialog reopens until the chosen file exists or the user cancels, and
        /// cancel leaves everything unchanged.
        /// </summary>
        private void FIT_button_Setting_Click(object sender, EventArgs e)
        {
            VGX_Dialog.Dialog_FuncCode_SettingSelect dlgMethodSelect =
                new VGX_Dialog.Dialog_FuncCode_SettingSelect(NKisyu, NInitSetVal, NVolt, NCapa, funcCodeCollection.getOpenDspFile(), this.m_nCustomizableOnly);
            dlgMethodSelect.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            while (true)
            {
                if (dlgMethodSelect.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (System.IO.File.Exists(dlgMethodSelect.PathDefineFile) == true)
                {
                    break;
                }
                Common.dispWarning(Resources.WarnMsg_FileNotFound);
           }

            this.FileNamePath = dlgMethodSelect.PathDefineFile;

            // The branches are exclusive and checked in order: file, mode, region, voltage,
            // capacity. Only the first difference decides the update path. A new file reloads
            // everything, mode or region re-applies the definition file, and voltage or capacity
            // rebuilds the grid. For example, a voltage change alone skips the region update, and
            // NInitSetVal is not copied there.
            if (funcCodeCollection.getOpenDspFile() != dlgMethodSelect.PathDefineFile)
            {
                #region 通常処理
                this.nKisyu = dlgMethodSelect.IndexMode;		// 回路方式
                this.NInitSetVal = dlgMethodSelect.IndexRegion;	// 仕向地
                this.NVolt = dlgMethodSelect.IndexVoltage;		// 電圧階級
                this.NCapa = dlgMethodSelect.IndexCapacity;		// 機種（適応モータ容量）
                this.Change_DefinitionFile();
                #endregion
            }
            else if (this.nKisyu != dlgMethodSelect.IndexMode)
            {
                // モードだけが変化した場合
                // 内部的に持っている「回路方式」のID を更新する。
                this.nKisyu = dlgMethodSelect.IndexMode;
                this.NInitSetVal = dlgMethodSelect.IndexRegion;
                this.NVolt = dlgMethodSelect.IndexVoltage;
                this.NCapa = dlgMethodSelect.IndexCapacity;
                this.funcCodeCollection.changeDefineFile(this.FileNamePath, this.NKisyu, this.NInitSetVal
                    , this.NVolt, this.NCapa, this.m_nCustomizableOnly);
                this.UpdateChangeRegionFuncCodeDataGridView("");
            }
            else if (this.NInitSetVal != dlgMethodSelect.IndexRegion)
            {
                // 仕向け地だけが変化した場合
                // 内部的に持っている「仕向け地」のID を更新する。
                this.nKisyu = dlgMethodSelect.IndexMode;
                this.NInitSetVal = dlgMethodSelect.IndexRegion;
                this.NVolt = dlgMethodSelect.IndexVoltage;
                this.NCapa = dlgMethodSelect.IndexCapacity;
                this.funcCodeCollection.changeDefineFile(this.FileNamePath, this.NKisyu, this.NInitSetVal
                    , this.NVolt, this.NCapa, this.m_nCustomizableOnly);
                // After a region change, only M23 and M24 are redrawn in the grid.
                this.UpdateAllFuncCodeDataGridView("M23");
                this.UpdateAllFuncCodeDataGridView("M24");
            }
            else if (this.NVolt != dlgMethodSelect.IndexVoltage)
            {
                // 電圧階級だけが変化した場合
                // 内部的に持っている「回路方式」「電圧階級」「機種」のID を更新する。
                this.nKisyu = dlgMethodSelect.IndexMode;
                this.NVolt = dlgMethodSelect.IndexVoltage;
                this.NCapa = dlgMethodSelect.IndexCapacity;
                this.FIT_Change_VoltCapa_Set_DataGridView();
            }
            else if (this.NCapa != dlgMethodSelect.IndexCapacity)
            {
                // 容量だけが変化した場合
                // 内部的に持っている「回路方式」「機種」のID を更新する。
                this.nKisyu = dlgMethodSelect.IndexMode;
                this.NCapa = dlgMethodSelect.IndexCapacity;
                this.FIT_Change_VoltCapa_Set_DataGridView();
            }
            // File info is refreshed on every path that reaches this point, even when nothing
            // changed.
            this.UpdateFileInfo();
        }

        /// <summary>
        /// When the collection rejects the comment, a size warning is shown and the text box is
        /// reset to the stored comment, so box and collection match again.
        /// </summary>
        private void FIT_CommentSet()
        {
            if (this.funcCodeCollection.setComment(this.FIT_richTextBox_Comment.Text) == false)
            {
                Common.dispWarning(Resources.WarnMsg_CommentSize);
                this.FIT_richTextBox_Comment.Text = this.funcCodeCollection.getComment();
            }
        }

        /// <summary>
        /// Reloads the definition file and rebuilds everything that depends on it: error list,
        /// grid, tree nodes, compare columns, filter and undo position. When changeDefineFile
        /// returns nonzero, a warning is shown and nothing is rebuilt.
        /// </summary>
        private void Change_DefinitionFile()
        {
            this.funcCodeCollection.getSizeAllFuncCode();
            if (funcCodeCollection.changeDefineFile(this.FileNamePath, this.nKisyu, this.nInitSetVal
                , this.nVolt, this.nCapa, this.m_nCustomizableOnly) != 0)
            {
                // 失敗
                Common.dispWarning(Resources.WarnMsg_FileOpen);
                return;
            }
            dispErrorCreateList();	// エラー検出リストを立て直す
            dispFileReadError(true);	// ファイル情報の処理でエラーが生じた場合はメッセージを出力する
            isRunComp = false;		// 比較情報表示
            this.CreateFuncCodeDataGridView();

            // grid_no is set to the last index of all function codes, so with 300 codes it becomes
            // 299.
            this.grid_no = this.funcCodeCollection.getSizeAllFuncCode()-1;
            this.LET_MakeTree_GroupNode();
            this.LET_MakeTree_CommNode();
            this.LET_DataGridView_CompChangeColumns(false);
            // The first tree node is selected and focused before FilterAllList runs.
            this.LET_treeView_FuncCode.SelectedNode = this.LET_treeView_FuncCode.Nodes[0]; //マジックナンバー：要素数としては確実に1以上ある前提
            this.LET_treeView_FuncCode.Focus();
            this.FilterAllList();
            // The undo index is reset because earlier undo entries belong to the previous
            // definition file.
            this.stUndo.index = 0;
        }

    }
}
