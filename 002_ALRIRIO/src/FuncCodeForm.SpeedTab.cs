/*
 * Drives the function-code settings window: it shows file and model information, turns device
 * error codes into warnings, exports or reads function code data, and runs the speed-parameter
 * tab. On that tab, SPD_DefineGridview fills a grid with the codes whose data format matches the
 * format read from the loader INI file. SPD_DefineFuncBox loads the hoisting inputs named in the
 * model INI file. culcElevatorConst turns those inputs, or a typed constant, into an elevator
 * constant. SPD_button_Setting_Click then scales every listed value by the ratio of the new
 * constant to the old one, and SPD_button_Apply_Click writes the results into funcCodeCollection.
 * m_dBeforeElevator carries the last applied constant between these steps, and any edit to an
 * input disables Apply until the calculation runs again.
 */
namespace ALRIRIO
{
#region using namespace
using System;
using System.Windows.Forms;
using ALRIRIO;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
#endregion

/// <summary>
/// チューニングファンクション Window
/// </summary>
public partial class FuncCodeForm : Form
    {
        #region インスタンスメソッド

        /// <summary>
        /// Sets isRunComp first, so the steps that follow run with the comparison flag raised. The
        /// comparison values are cleared before they are filled. The grid then switches to its
        /// comparison columns, and the tree selects the node named "ComparisonNode".
        /// </summary>
        private void LET_DataGridView_Comp()
        {
            isRunComp = true;

            LET_DataGridView_InitComparisonValue();
            LET_DataGridView_SetComparisonValue();
            LET_DataGridView_CompChangeColumns(true);
            LET_ChangeSelectTree("ComparisonNode");
        }

        /// <summary>機能コード設定画面エラーのエラーメッセージ表示関数</summary>
        public void Disp_Error_Dialog( int errorCode)
        {
            // Each known error code maps to one warning text from the resources. Any code not
            // listed, 0 included, falls to default and shows nothing.
            switch (errorCode)
            {
                case 1:
                    Common.dispWarning(ALRIRIO.Properties.Resources.InfoMsg_ParameterError);
                    break;
                case 35:
                    Common.dispWarning(ALRIRIO.Properties.Resources.InfoMsg_UserCancel);
                    break;
                case 36:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_StatusErr_01H);
                    break;
                case 5:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_RecodeInvError);
                    break;
                case 6:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_RecodeRomError);
                    break;
                case ERROR_KISYU_READ: // -22
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotGetReadModel);
                    break;
                case -81:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TPVersionNotMatch);
                    break;
                case -82:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_UnknownVersion);
                    break;
                case -83:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TPFunctionWrite);
                    break;
                case -84:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TPExistWrite);
                    break;
                case -85:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_CapaReadError);
                    break;
                case -86:
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NoFnc);
                    break;
                default:
                    break;
            }
        }

        /// <summary>定義一覧ファイルを出力</summary>
        public void ExportDefineFile()
        {

            // Opens in the folder of the currently open display file and proposes that file's
            // name. The filter joins the description and pattern resources with '|', the separator
            // SaveFileDialog.Filter expects. Only an OK result exports; cancel leaves everything
            // as it was.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = Path.GetDirectoryName(funcCodeCollection.getOpenDspFile());
            dlg.FileName = Path.GetFileName(funcCodeCollection.getOpenDspFile());
            dlg.Filter = ALRIRIO.Properties.Resources.ExportDlg_FileName_DefineFile + "|" +
                Properties.Resources.ExportDlg_Filter_DefineFile;
            dlg.Title = ALRIRIO.Properties.Resources.ExportDlg_Title;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                funcCodeCollection.exportFile(dlg.FileName);
            }
        }

        /// <summary>保存済ファイルを読込み</summary>
        public void ExistCodeRead(){

            // The model dialog is built from the selected inverter index. It is shown only when
            // CheckH101 returns true, and cancelling it ends the read before any communication
            // starts.
            VGX_Dialog.Dialog_GModel dlgGModel = new VGX_Dialog.Dialog_GModel(comboBox_INV.SelectedIndex, this.MdiParent);

            // サーボ判定
            if (dlgGModel.CheckH101()){
                dlgGModel.StartPosition = FormStartPosition.CenterParent;
                if (dlgGModel.ShowDialog() == DialogResult.Cancel){
                    return;
                }
            }

            // Stops without reading if the open forms do not allow inverter access.
            if(!CustomizableLogicFunc.IsAnyFormsInverterAccessOK())
            {
                return;
            }

            // IsExistMode is true only while InverterExistReadingPreparation runs, and that call
            // sits between the start and end of communication.
            PrdAdaptor.StartCommunicationWithoutPortLock(this);

            IsExistMode = true;
            InverterExistReadingPreparation();
            IsExistMode = false;

            PrdAdaptor.EndCommunication(this);
        }

        /// <summary>
        /// 機種情報更新
        /// </summary>
        private void UpdateFileInfo(){
            // An empty save path means nothing has been saved yet, so the label falls back to
            // FuncCodeName. Otherwise only the file-name part of the path is shown.
            string saveFile = funcCodeCollection.getSaveFilePath();
            if (saveFile == "")	    // 設定画面において機能コードファイルを読む直前であるとき
            {
                saveFile = FuncCodeName;	// 機能コード設定画面に直近に設定を書き込んだファイル名を持ってくる
            }
            else
            {
                saveFile = Path.GetFileName(saveFile);
            }

            FIT_Label_FileNameData = saveFile;

            // 機種情報の 取得
            string[] arrModelList = API.GetModelList();
            // A model code that ToModelIndex cannot convert aborts the rest of the update with a
            // warning. In that case only the file name label has been refreshed.
            try
            {
                /* 機械コードを機種定義書の呼び方として、LoaderGECodeloaderは全部1~4, Loaderは0~4と変換していたが、
                 * 今後はその必要がないため変換不要（変換すると、呼ばれる機種INIファイルが旧バージョンとなり、INIファイル内の定義が正しくない）とした。*/
                NKisyu = API.ToModelIndex(funcCodeCollection.getModelCode());
            }
            catch (Exception)
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_KisyuCode);
                return;
            }

            // The index is converted again here and picks the model name from the list fetched
            // above.
            int nModel = API.ToModelIndex(funcCodeCollection.getModelCode());
            FIT_Label_TypeData = arrModelList[nModel];

            // 地域の取得する.
            int nRegion = 0;    //0で初期化
            // Region, voltage and capacity are each looked up in their own try block. A failure
            // shows "---" for that label only, and the index keeps the last value assigned to it:
            // 0 if the failure came before the index was read. The three lookups are chained,
            // because each list depends on the indices found before it.
            try
            {
                string[] strRegionList = API.GetRegionList(nModel);
                nRegion = funcCodeCollection.getRegion();
                FIT_Label_RegionData = strRegionList[nRegion];
            }
            catch
            {
                FIT_Label_RegionData = "---";
            }
            // Stored even when the region label fell back to "---", so later steps use the same
            // region index as the voltage and capacity lookups below.
            nInitSetVal = nRegion;

            // 電圧・容量の取得
            int nV = 0;
            try
            {
                string[] strVoltageList = API.GetVoltageList(nRegion, nModel);
                nV = API.ToVoltageIndex(funcCodeCollection.getVoltage(), nRegion, nModel);
                FIT_Label_VoltageData = strVoltageList[nV];
            }
            catch
            {
                FIT_Label_VoltageData = "---";
            }
            nVolt = nV;

            int nC = 0;
            try
            {
                // Capacity depends on region, model and the voltage index from the step above. For
                // example, if the voltage lookup failed before reading its index, nV is still 0
                // and the capacity list is fetched for voltage index 0.
                string[] strCapacityList = API.GetCapacityList(nRegion, nModel, nV);
                nC = API.ToCapacityIndex(funcCodeCollection.getCapacity(), nRegion, nModel, nV);
                FIT_Label_CapacityData = strCapacityList[nC];
            }
            catch
            {
                FIT_Label_CapacityData = "---";
            }
            nCapa = nC;

            FIT_Label_NowFileData = Path.GetFileName(funcCodeCollection.getOpenDspFile());
            FIT_Label_ReadDateData = funcCodeCollection.getDate();
            FIT_Label_SaveFileData = funcCodeCollection.getFilePath();

            FIT_richTextBox_Comment.Text = funcCodeCollection.getComment();

            // The grid refresh comes last, after NKisyu and the index fields above have been set.
            UpdateAllFuncCodeDataGridView("");
        }

        /// <summary>機能設定(合わせ込み)タブ画面に移動した時の処理</summary>
        private void FIT_TabPage_Enter(object sender, EventArgs e)
        {

            // Re-reading file and model information on every tab entry keeps the labels in step
            // with the collection's current contents.
            UpdateFileInfo();
        }

        private void FIT_comboBoxCurrentRaitingSwitch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are expected in the form "number: text". The part before the first ':' is
            // trimmed and parsed, so " 2 : label" gives 2. An item without ':' makes IndexOf
            // return -1, and Substring then throws. A SelectedIndex of -1 also throws when Items
            // is indexed.
            int scidx = FIT_comboBoxCurrentRaitingSwitch.SelectedIndex;
            string str = (string)FIT_comboBoxCurrentRaitingSwitch.Items[scidx];
            str = str.Substring(0, str.IndexOf(':'));
            str = str.Trim();
            funcCodeCollection.SetCurrentRatingSwitch(int.Parse(str));
            UpdateAllFuncCodeDataGridView("");
        }

        /// <summary>
        /// 電流定格切替変更時の処理
        /// </summary>
        /// <param name="value">機能値</param>
        private void ChangeCurrentRatingSwitch(int value)
        {
            // Unlike the combo handler, this refresh passes "F80" as the code argument.
            funcCodeCollection.SetCurrentRatingSwitch(value);
            UpdateAllFuncCodeDataGridView("F80");
        }

        /// <summary>
        /// 機能設定一覧の機能コードリストを更新 機能コード変更時
        /// </summary>
        /// <param name="code">機能コード</param>
        private void UpdateChangeRegionFuncCodeDataGridView(string code)
        {
            // After the grid refresh, every row of LET_dataGridView is reset: column 19 takes the
            // value of column 3, and column 20 is set to 0.
            UpdateAllFuncCodeDataGridView(code);

            // コメント文を更新
            foreach (DataGridViewRow r in LET_dataGridView.Rows)
            {
                r.Cells[19].Value = r.Cells[3].Value;
                r.Cells[20].Value = 0;
            }
        }

        /// <summary>
        /// 機種切換え
        /// </summary>
        private void comboBox_INV_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting another inverter model passes the same sender and event arguments on to
            // ChangeTargetInverter.
            ChangeTargetInverter(sender, e); 
        }

        #region コメント
        private void FIT_richTextBox_Comment_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When the text fails IsAllowMultiByteText, e.Cancel keeps focus in the comment box
            // and an error is shown. Only accepted text reaches FIT_CommentSet.
            if (Common.IsAllowMultiByteText(FIT_richTextBox_Comment.Text))
            {
                FIT_CommentSet();
            }
            else 
            {
                e.Cancel = true;
                Common.dispError(Properties.Resources.WarnMsg_EncodingMiss);
            }
        }

        #endregion // コメント

        #region 機能設定（一覧）
        /// <summary>
        /// Silver while the grid is unfocused, and the system highlight colour restored on Enter,
        /// shows whether the cell cursor is active.
        /// </summary>
        private void LET_dataGridView_Leave(object sender, EventArgs e)
        {
            // 一覧のセルカーソル
            LET_dataGridView.DefaultCellStyle.SelectionBackColor = Color.Silver;
        }

        private void LET_dataGridView_Enter(object sender, EventArgs e)
        {
            // 一覧のセルカーソル
            LET_dataGridView.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
        }

        #endregion // 機能設定（一覧）

        #region 走行パラメータ設定

        /// <summary>走行パラメータ設定タブ初期値設定</summary>
        private void SPD_tabPage_Initial()
        {
            // UpdateSPDInfo runs first, so the boxes and radio buttons hold current values before
            // culcElevatorConst reads them. Equals on two NaN doubles returns true, so this
            // detects the unset baseline where == would not. In constant mode the baseline is
            // replaced on every initialisation.
            UpdateSPDInfo();
            if (Equals(m_dBeforeElevator, Double.NaN) || SPD_radioButton_Elevator.Checked)  // ・・一度も計算実行していない場合か、エレベータ定数指定のとき
            {
                m_dBeforeElevator = culcElevatorConst();
            }
        }

        /// <summary>機能設定(速度パラメータ透かし)情報更新</summary>
        private void UpdateSPDInfo()
        {
            // A failure in either definition step disables the constant box, both radio buttons
            // and both buttons, so the tab cannot calculate or apply with partly loaded data. On
            // success, SPD_DefineFuncBox itself re-enables the box and radio buttons.
            try
            {
                SPD_DefineGridview();
                SPD_DefineFuncBox();
            }
            catch
            {
                SPD_textBox_ElevatorConst.Enabled = false;
                SPD_radioButton_Elevator.Enabled = false;
                SPD_radioButton_Sheave.Enabled = false;
                SPD_button_Apply.Enabled = false;
                SPD_button_Setting.Enabled = false;
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_SpeedParameterTab);
            }
        }

        /// <summary>走行パラメータ設定グリッドビュー定義</summary>
        private void SPD_DefineGridview()
        {
            // xloader.iniファイルの値を取得
            var iniPath = Path.Combine(Application.StartupPath, INI_XLOADER_PATH);
            // The loader INI gives the target unit format, 0x25 when the key is missing. The model
            // INI gives the two codes, strF03Func and strK121Func, that are kept out of the grid.
            CIniReadCustom iniRead = new CIniReadCustom(iniPath);

            // 機種定義ファイルの値を取得
            CIniReadCustom iniReadK = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));
            ushort targetFormat = (ushort)iniRead.GetIniInt(INI_SECTION_UNITCHANGE, INI_KEY_TARGETFORMAT, 0x25); //IPMとMPMだけに対応　
            string strF03Func = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDEXFUNC, KISYUINI_KEY_MAXSPD);
            string strK121Func = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDEXFUNC, KISYUINI_KEY_DIGITALTURN);

            // 行削除
            while (SPD_dataGridView_Result.Rows.Count > 0)
            {
                // Rows are removed from the end until the grid is empty, so each call rebuilds the
                // grid from scratch.
                SPD_dataGridView_Result.Rows.RemoveAt(SPD_dataGridView_Result.Rows.Count - 1);
            }

            // 行追加
            foreach (WrapFuncCode funcCode in funcCodeCollection.getFuncCodes())
            {
                //DataGridViewに追加
                if (checkSpeedFuncCode(funcCode, targetFormat, strF03Func, strK121Func))
                {
                    // Column 0 holds the code, which SPD_button_Apply_Click uses later to find the
                    // function code. Column 2 holds the current value formatted by
                    // ToDispString_MEGA, which the calculation parses back. Tag keeps the
                    // WrapFuncCode for range checks. Hidden rows stay in the grid, so the
                    // calculation and apply loops still visit them.
                    DataGridViewRow r = new DataGridViewRow();
                    r.CreateCells(SPD_dataGridView_Result);

                    r.Cells[0].Value = funcCode.getCode();
                    r.Cells[1].Value = funcCode.getName();
                    r.Cells[2].Value = ToDispString_MEGA(funcCode.getValue(), targetFormat);
                    r.Tag = funcCode;
                    r.Visible = checkDisplayFuncCode(funcCode);

                    //行追加
                    SPD_dataGridView_Result.Rows.AddRange(new DataGridViewRow[] { r });
                }
            }
        }

        /// <summary>速度パラメータ設定で使用する定義ファイルの行かのチェック</summary>
        /// <param name="funcCode">機能コード情報</param>
        /// <param name="nTargetFormat">Long変換するためのパラメータ</param>
        /// <returns>速度合わせ込みで使用する機能コードか</returns>
        private bool checkSpeedFuncCode(WrapFuncCode funcCode, int nTargetFormat, string strF03Func, string strK121Func)
        {
            // A code qualifies only when its data format equals the target format and it is
            // neither of the two codes named in the model INI. For example, a matching format with
            // a code equal to strF03Func gives false.
            bool checkFlag = false;

            if(funcCode.getDataFormat() == nTargetFormat) // 単位データが一致
            {
                if (funcCode.getCode() != strF03Func && funcCode.getCode() != strK121Func)
                {// F03、K121以外の場合
                    checkFlag = true;
                }
                else
                {// F03、K121は速度パラメータ設定タブに表示しない
                    checkFlag = false;
                }

            }
            else
            {// 定義ファイルのフォーマットが違うので表示しない
                checkFlag = false;
            }

            return checkFlag;
        }

        /// <summary>速度パラメータ設定:グリッドビューに表示する機能コードかのチェック</summary>
        /// <param name="funcCode">機能コード情報</param>
        /// <returns>チェック結果</returns>
        private bool checkDisplayFuncCode(WrapFuncCode funcCode)
        {

            // Visibility depends on which secret-code level is unlocked. Level 2 shows secret 1
            // and 2 codes, level 1 shows secret 1 codes, and every level also shows ordinary
            // codes: display flag 1, secret 0 and getPWZokuseiFlg 0. Level 2 is checked first, so
            // it decides when both checks would be true. A code that getPWMemProtect marked with
            // flag 1 is therefore hidden as an ordinary code.
            bool displayFlag = false;

            // 機能二重化システムが2の場合、0～2コードのとき
            if (isDecodeSecretCode2())
            {
                if(funcCode.getSecret() == 2 || funcCode.getSecret() == 1 || 
                    (funcCode.getDispFlg() == 1 && funcCode.getSecret() == 0 && funcCode.getPWZokuseiFlg() == 0))
                {
                    displayFlag = true;
                }else  // 普通のコードだけ
                {
                    displayFlag = false;
                }
            }
            // 機能二重化システムが1の場合、0,1コードのとき
            else if (isDecodeSecretCode1())
            {
                if(funcCode.getSecret() == 1 || 
                    (funcCode.getDispFlg() == 1 && funcCode.getSecret() == 0 && funcCode.getPWZokuseiFlg() == 0))
                {
                    displayFlag = true;
                }else  // 普通のコードだけ
                {
                    displayFlag = false;
                }
            }
            // システム未使用の場合、普通のコード
            else if (funcCode.getDispFlg() == 1 && funcCode.getSecret() == 0 && funcCode.getPWZokuseiFlg() == 0)
            {
                displayFlag = true;
            }else
            {
                displayFlag = false;
            }

            return displayFlag;
        }

        /// <summary>走行パラメータ設定関連定義</summary>
        private void SPD_DefineFuncBox()
        {
            // Each input gets the current value of the code found through its INI key, and keeps
            // that WrapFuncCode in its Tag. culcElevatorConst later reads the constant's valid
            // range from that Tag. The model INI names the sheave, gear and roping codes; the
            // loader INI names the constant and calculation-enable codes.
            var iniPath = Path.Combine(Application.StartupPath, INI_XLOADER_PATH);
            CIniReadCustom iniRead = new CIniReadCustom(iniPath);
            CIniReadCustom iniReadK = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));
            string strTarget;
            WrapFuncCode funcCode;

            // ElevatorConst
            strTarget = iniRead.GetIniString(INI_SECTION_UNITCHANGE, INI_KEY_ELEVATOR);
            funcCode = funcCodeCollection.getFuncCode(strTarget);
            SPD_textBox_ElevatorConst.Text = funcCode.getValue().ToString();
            SPD_textBox_ElevatorConst.Tag = funcCode;

            // GearRatio	SheaveDiamtr
            // 定格速度から計算するためのパラメータ2つは識別可能キーがないのでINIファイルからそのまま取得
            strTarget = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_SHEAVEDIAMTR);
            funcCode = funcCodeCollection.getFuncCode(strTarget);
            SPD_textBox_SheaveDiameter.Text = funcCode.getValue().ToString();
            SPD_textBox_SheaveDiameter.Tag = funcCode;
            // 定格速度から計算するためのパラメータ3つ目は識別可能キーがないのでINIファイルからそのまま取得
            strTarget = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOM);
            funcCode = funcCodeCollection.getFuncCode(strTarget);
            SPD_textBox_GearMotor.Text = funcCode.getValue().ToString();
            SPD_textBox_GearMotor.Tag = funcCode;
            // 定格速度から計算するためのパラメータ4つ目は識別可能キーがないのでINIファイルからそのまま取得
            strTarget = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOS);
            funcCode = funcCodeCollection.getFuncCode(strTarget);
            SPD_textBox_GearShaft.Text = funcCode.getValue().ToString();
            SPD_textBox_GearShaft.Tag = funcCode;

            // Roping
            // 定格速度から計算するためのパラメータ5つ目は識別可能キーがないのでINIファイルからそのまま取得
            strTarget = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_ROPING);
            funcCode = funcCodeCollection.getFuncCode(strTarget);
            // The stored roping value is used directly as the combo index, so it has to be within
            // the item range, otherwise the setter throws and UpdateSPDInfo's catch disables the
            // tab. culcElevatorConst maps indexes 0 to 3 to the ratios 1, 1/2, 1/3 and 1/4.
            SPD_comboBox_Suspension.SelectedIndex = (int)funcCode.getValue();
            SPD_comboBox_Suspension.Tag = funcCode;

            // 速度パラメータ自動算出ボタン事前準備
            strTarget = iniRead.GetIniString(INI_SECTION_UNITCHANGE, INI_KEY_SPEEDSETTING);
            funcCode = funcCodeCollection.getFuncCode(strTarget);
            // Calculation is enabled only when that code's value, truncated to int, is exactly 1;
            // 1.7 also counts as 1.
            if ((int)funcCode.getValue() == 1)
            {
                SPD_button_Setting.Enabled = true;
            }
            else
            {
                SPD_button_Setting.Enabled = false;
            }

            // テキストボックス初期化
            SPD_textBox_SheaveElevator.Text = String.Empty;
            SPD_textBox_ElevatorConst.Enabled = true;
            SPD_radioButton_Elevator.Enabled = true;
            SPD_radioButton_Sheave.Enabled = true;
            SPD_button_Apply.Enabled = false;
        }

        /// <summary>速度パラメータ計算ボタン実行時のイベントハンドラー定義</summary>
        private void SPD_button_Setting_Click(object sender, EventArgs e)
        {
            var iniPath = Path.Combine(Application.StartupPath, INI_XLOADER_PATH);
            CIniReadCustom iniRead = new CIniReadCustom(iniPath);
            CIniReadCustom iniReadK = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));
            WrapFuncCode funcCode;
            string str;
            double elevator;
            // The ratio calculate scales every row. In sheave mode it is the new constant over
            // m_dBeforeElevator; otherwise it is the typed constant over the constant stored in
            // the collection. For example, stored 50 and typed 60 give 1.2, so a row showing 100
            // proposes 120.
            try
            {
                // Elevator-パラメータ計算
                elevator = culcElevatorConst();

                double calculate = 0;

                // Target変数
                ushort targetFormat = (ushort)iniRead.GetIniInt(INI_SECTION_UNITCHANGE, INI_KEY_TARGETFORMAT, 0x25); //IPMとMPMだけに対応
                // 前回Elevator比較
                if (SPD_radioButton_Sheave.Checked)
                {// ・・「エレベータ定数」を「巻上機物理量」から計算する場合
                    calculate = elevator / m_dBeforeElevator;
                }
                else
                {// ・・「エレベータ定数」をそのまま設定する場合
                    // ElevatorConst取得
                    str = iniRead.GetIniString(INI_SECTION_UNITCHANGE, INI_KEY_ELEVATOR);
                    funcCode = funcCodeCollection.getFuncCode(str);
                    calculate = elevator / funcCode.getValue();
                }

                // 単位変換
                foreach (DataGridViewRow row in SPD_dataGridView_Result.Rows)
                {
                    // Column 3 gets the scaled column-2 value formatted by ToDispString_MEGA. It
                    // is then parsed back, so the range check uses the displayed, formatted number
                    // rather than the raw product.
                    row.Cells[3].Value = ToDispString_MEGA(calculate * double.Parse(row.Cells[2].Value.ToString()), targetFormat);

                    // 最大最小値チェック
                    double val = double.Parse(row.Cells[3].Value.ToString());
                    funcCode = (WrapFuncCode)row.Tag;
                    // A row is red when the proposal is outside the function code's own range.
                    if (val < funcCode.getMinValue() || val > funcCode.getMaxValue())
                    {
                        row.Cells[3].Style.BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        row.Cells[3].Style.BackColor = System.Drawing.Color.White;
                    }
                }

                // 適用可能に変更
                SPD_button_Apply.Enabled = true;
            }
            catch
            {
                // Any failure, whether a range exception from culcElevatorConst or an unparsable
                // number, shows a warning. The inputs of the active mode are then reloaded from
                // the stored function code values.
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_SpeedCalculationFailed);

                // 定格速度から計算するパラメータを初期状態に戻す
                if (SPD_radioButton_Elevator.Checked)
                {// 「エレベータ定数」の場合
                    //ElevatorConst
                    str = iniRead.GetIniString(INI_SECTION_UNITCHANGE, INI_KEY_ELEVATOR);
                    funcCode = funcCodeCollection.getFuncCode(str);
                    SPD_textBox_ElevatorConst.Text = funcCode.getValue().ToString();
                    SPD_textBox_ElevatorConst.Tag = funcCode;
                }
                else
                {// 「巻上機物理量」の場合
                    // GearRatio	SheaveDiamtr
                    // 定格速度から計算するためのパラメータ2つは識別可能キーがないのでINIファイルからそのまま取得
                    str = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_SHEAVEDIAMTR);
                    funcCode = funcCodeCollection.getFuncCode(str);
                    SPD_textBox_SheaveDiameter.Text = funcCode.getValue().ToString();
                    SPD_textBox_SheaveDiameter.Tag = funcCode;
                    // 定格速度から計算するためのパラメータ3つ目は識別可能キーがないのでINIファイルからそのまま取得
                    str = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOM);
                    funcCode = funcCodeCollection.getFuncCode(str);
                    SPD_textBox_GearMotor.Text = funcCode.getValue().ToString();
                    SPD_textBox_GearMotor.Tag = funcCode;
                    // 定格速度から計算するためのパラメータ4つ目は識別可能キーがないのでINIファイルからそのまま取得
                    str = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOS);
                    funcCode = funcCodeCollection.getFuncCode(str);
                    SPD_textBox_GearShaft.Text = funcCode.getValue().ToString();
                    SPD_textBox_GearShaft.Tag = funcCode;

                    // 定格速度から計算するためのパラメータ5つ目は識別可能キーがないのでINIファイルからそのまま取得
                    str = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_ROPING);
                    funcCode = funcCodeCollection.getFuncCode(str);
                    SPD_comboBox_Suspension.SelectedIndex = (int)funcCode.getValue();
                    SPD_comboBox_Suspension.Tag = funcCode;

                    // テキストボックス初期化
                    SPD_textBox_SheaveElevator.Text = String.Empty;
                }

            }
        }

        /// <summary>定格速度エレベータ定数生成メソッド</summary>
        /// <returns>エレベータ定数値</returns>
        private double culcElevatorConst()
        {
            // In sheave mode the constant is computed from the hoisting inputs, each checked
            // against the range of its function code. A value out of range throws a plain
            // Exception, which the caller's catch handles. In constant mode the typed value is
            // checked against the range of the code held in the textbox Tag.
            double elevator = 0;
            CIniReadCustom iniReadK = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));

            if (SPD_radioButton_Sheave.Checked) // 上の巻上機物理量チェックである場合
            {// エレベータ定数
                double maxFreq = 0;
                double rope = 0;
                double motor = 0;
                double eda = 0;
                double sheave = 0;
                WrapFuncCode funcCode = null;

                // MaxFreq		最高出力周波数 F03の機能構成番号を取得
                string str = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDEXFUNC, KISYUINI_KEY_MAXSPD);
                funcCode = funcCodeCollection.getFuncCode(str);
                // The maximum frequency comes from the stored function code value, not from any
                // textbox.
                maxFreq = funcCode.getValue();
                // 範囲チェック
                if (maxFreq > funcCode.getMaxValue() || maxFreq < funcCode.getMinValue())
                {
                    throw new Exception();
                }
                // Rope			吊り方
                str = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_ROPING);
                funcCode = funcCodeCollection.getFuncCode(str);
                // Roping index 0 to 3 gives the ratios 1, 1/2, 1/3 and 1/4. Any other index leaves
                // rope at 0, and 0 then has to pass the code's range check.
                switch (SPD_comboBox_Suspension.SelectedIndex)
                {
                    case 0:
                        rope = 1;
                        break;
                    case 1:
                        rope = 0.5;
                        break;
                    case 2:
                        rope = 1.0 / 3;
                        break;
                    case 3:
                        rope = 0.25;
                        break;
                }
                // 範囲チェック
                if (rope > funcCode.getMaxValue() || rope < funcCode.getMinValue())
                {
                    throw new Exception();
                }
                // Motor rev		モータ回転数
                str = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOM);
                funcCode = funcCodeCollection.getFuncCode(str);
                // motor == 0 is rejected on its own because motor is the divisor in the formula
                // below.
                motor = double.Parse(SPD_textBox_GearMotor.Text);
                // 範囲チェック
                if (motor > funcCode.getMaxValue() || motor < funcCode.getMinValue() || motor == 0)
                {
                    throw new Exception();
                }
                // EDA			減速比
                str = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOS);
                funcCode = funcCodeCollection.getFuncCode(str);
                eda = double.Parse(SPD_textBox_GearShaft.Text);
                // 範囲チェック
                if (eda > funcCode.getMaxValue() || eda < funcCode.getMinValue())
                {
                    throw new Exception();
                }
                // Sheave' Dia		シーブ径
                str = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_SHEAVEDIAMTR);
                funcCode = funcCodeCollection.getFuncCode(str);
                sheave = double.Parse(SPD_textBox_SheaveDiameter.Text);
                // 範囲チェック
                if (sheave > funcCode.getMaxValue() || sheave < funcCode.getMinValue())
                {
                    throw new Exception();
                }

                // 計算
                elevator = maxFreq * Math.PI * rope * eda * sheave / (60 * motor);


                // 適用時に使用するKWを保管
                m_dL327Setting = SPD_comboBox_Suspension.SelectedIndex;
                m_dL329Setting = motor;
                m_dL331Setting = eda;
                m_dL332Setting = sheave;

                // 範囲チェック（0以外）
                if (elevator <= 0)
                {
                    throw new Exception();
                }
                // 初期値に戻す(計算結果保存場所にも)
                SPD_textBox_SheaveElevator.Text = elevator.ToString();
            }
            else // 「エレベータ定数」の場合
            {
                WrapFuncCode code = (WrapFuncCode)SPD_textBox_ElevatorConst.Tag;
                // A parse error on the typed text also reaches the caller as an exception.
                elevator = double.Parse(SPD_textBox_ElevatorConst.Text);
                // 範囲チェック
                if (elevator < code.getMinValue() || elevator > code.getMaxValue())
                {
                    throw new Exception();
                }
            }
            return elevator;
        }

        /// <summary>適用ボタン押下時のイベントハンドラー定義</summary>
        private void SPD_button_Apply_Click(object sender, EventArgs e)
        {
            try
            {
                var iniPath = Path.Combine(Application.StartupPath, INI_XLOADER_PATH);
                CIniReadCustom iniRead = new CIniReadCustom(iniPath);
                CIniReadCustom iniReadK = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));
                // 確認ダイアログを表示する
                if (Common.dispInfoOKCancel(Properties.Resources.InfoMsg_ApplySpeedValue) == DialogResult.OK)
                {
                    // 画面上の値をパラメータ一覧に反映する。
                    string key;
                    // In constant mode only the elevator constant code is updated, and it becomes
                    // the new baseline. The grid rows are not rescaled in this branch.
                    if (SPD_radioButton_Elevator.Checked)
                    {// 定格速度エレベータ定数が示すKEYの変換前を取得する
                        key = iniRead.GetIniString(INI_SECTION_UNITCHANGE, INI_KEY_ELEVATOR);
                        funcCodeCollection.getFuncCode(key).setValue(double.Parse(SPD_textBox_ElevatorConst.Text));
                        m_dBeforeElevator = double.Parse(SPD_textBox_ElevatorConst.Text);
                    }
                    else
                    {// 定格速度機械情報が示すKEYの変換前を取得する
                        key = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_SHEAVEDIAMTR);
                        funcCodeCollection.getFuncCode(key).setValue(m_dL332Setting);
                        key = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOM);
                        funcCodeCollection.getFuncCode(key).setValue(m_dL329Setting);
                        key = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOS);
                        funcCodeCollection.getFuncCode(key).setValue(m_dL331Setting);
                        key = iniReadK.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_ROPING);
                        funcCodeCollection.getFuncCode(key).setValue(m_dL327Setting);
                        // The scale factor is the calculated constant over the previous baseline;
                        // 0.6 over 0.5 gives 1.2. Each grid row's code applies it through
                        // UnitCalculation, and the baseline is updated only after every row is
                        // done.
                        double nKisanti = double.Parse(SPD_textBox_SheaveElevator.Text) / m_dBeforeElevator;
                        // 他のパラメータも機械的に変わるためそれを計算し、値を代入
                        foreach (DataGridViewRow r in SPD_dataGridView_Result.Rows)
                        {
                            funcCodeCollection.getFuncCode(r.Cells[0].Value.ToString()).UnitCalculation(nKisanti);
                        }

                        m_dBeforeElevator = double.Parse(SPD_textBox_SheaveElevator.Text);
                    }

                    // 再定義
                    SPD_DefineGridview();
                    UpdateAllFuncCodeDataGridView("");
                    Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_ApplySpeedValueSucceed);
                    SPD_button_Apply.Enabled = false;
                }
            }
            catch
            {
                // Any error shows a warning, including a parse of an empty result box. Values
                // already set in the collection before the failing step are not rolled back.
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_ApplySpeedValueFailed);
                return;
            }
        }
        /// <summary>
        /// 速度合わせ込みの整数のみ入力用KeyPressイベントのハンドラ
        /// </summary>
        /// <param name="sender">イベントドリブンされたオブジェクト</param>
        /// <param name="e">イベント発生オブジェクト</param>
        private void SPD_textBox_KeyPress(object sender, KeyPressEventArgs e)
        { 
            // Only the digits 0 to 9 and backspace pass. Setting Handled drops every other typed
            // character, including '.' and '-'.
            if (e.KeyChar >= '0' && '9' >= e.KeyChar) //0～9かを判定
            {
                //0～9右クリックをしてからCtrl+V等で貼り付けができるのでここで制限
            }
            else if (e.KeyChar == '\b') //バックスペースは有効
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// ラジオボタンのイベントハンドラ チェンジ
        /// </summary>
        /// <param name="sender">イベントドリブンされたオブジェクト</param>
        /// <param name="e">イベント発生オブジェクト</param>
        private void SPD_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            //ラジオボタン定義    
            if (this.SPD_radioButton_Sheave.Checked) //巻き機物理量をチェックした場合           
            {
                // Sheave mode enables the hoisting inputs and the result box and locks the
                // constant box; constant mode does the reverse. Apply is disabled either way,
                // because any earlier calculation belonged to the other mode.
                this.SPD_groupBox_Sheave.Enabled = true; 
                this.SPD_textBox_SheaveElevator.Enabled = true; //SPD_textBox_SheaveElevator:実際の計算結果      
                this.SPD_textBox_ElevatorConst.Enabled = false; //エレベーター定数      
            }
            else //エレベータ定数をチェックした場合   
            {
                this.SPD_groupBox_Sheave.Enabled = false; 
                this.SPD_textBox_SheaveElevator.Enabled = false; 
                this.SPD_textBox_ElevatorConst.Enabled = true;      
            }
            SPD_button_Apply.Enabled = false;
        }

        /// <summary>パスワードプロテクトで禁止する機能構成番号残り取得処理</summary>
        /// <param name="nK221Upper">k221上位</param>
        /// <param name="nK221Lower">k221下位</param>
        /// <returns>実行結果</returns>
        private bool getPWMemProtect(out int nK221Upper, out int nK221Lower)
        {
            // Reads the protect code: the K222 key when m_nCustomizableOnly is 1, otherwise K221.
            // If either byte of its value is non-zero and the user confirms, every code whose name
            // without its last two characters appears in the comma-separated common list gets flag
            // 1. The method returns false only when the user cancels.
            CIniReadCustom iniReadK = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));
            nK221Upper = 0;
            nK221Lower = 0;

            bool setFlag = false;
            string fnc = "";
            if (m_nCustomizableOnly == 1)
            {
                fnc = iniReadK.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_FNCK222);
            }
            else
            {
                fnc = iniReadK.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_FNCK221);
            }
            string[] cusCommon = iniReadK.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_CUSTOMIZABLECOMMON).Split(',');

            foreach (WrapFuncCode wfc in funcCodeCollection.getFuncCodes())
            {
                if (wfc.getCode() == fnc)
                {
                    // The cast truncates the double to 16 bits. Since >> binds tighter than &, the
                    // upper byte is (setts >> 8) & 0xFF; for example, 0x1203 gives upper 0x12 and
                    // lower 0x03.
                    ushort setts = (ushort)wfc.getValue();

                    nK221Upper = setts >> 8 & 0xFF;
                    nK221Lower = setts & 0xFF;
                    setFlag = true;
                    break;
                }
            }

            // When the protect code is not found, or both bytes are 0, nothing is marked and the
            // method still returns true with both outputs 0.
            if (setFlag)
            {
                if (nK221Upper != 0 || nK221Lower != 0)
                {
                    if (Common.dispInfoOKCancel(Properties.Resources.InfoMsg_PassProtectLimit) == DialogResult.Cancel)
                    {
                        return false;
                    }
                    foreach (WrapFuncCode wfc in funcCodeCollection.getFuncCodes())
                    {
                        // Drops the last two characters of the code before matching; a code
                        // shorter than two characters makes Substring throw.
                        string str = wfc.getCode().Substring(0, wfc.getCode().Length - 2);
                        foreach (string cmn in cusCommon)
                        {
                            if (str == cmn)
                            {
                                wfc.setPWZokuseiFlg(1);
                                break;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>走行パラメータ機能の値が変更された場合のイベントハンドラー定義</summary>
        private void SPD_textBoxt_TextChanged(object sender, EventArgs e)
        {
            // Any edit to a speed input invalidates the last calculation, so Apply stays disabled
            // until the calculation button runs again.
            SPD_button_Apply.Enabled = false;
        }

        private void SPD_comboBox_Suspension_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the roping choice invalidates the calculation in the same way.
            SPD_button_Apply.Enabled = false;
        }
        #endregion // 走行パラメータ設定

        #endregion // 機能設定(機能設定)

        private void FuncCodeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Call Destructor
            if (funcCodeCollection != null)
            {
                funcCodeCollection.Dispose();
                funcCodeCollection = null;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it is not null. base.Dispose
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
