/*
 * Shows a modeless grid of user-function codes for one project and moves their values between the
 * grid, CSV files and the inverter or touch panel. SetDataSource stores the series number, amp
 * number, main form and code list, then UpdateData binds the list to the grid and UpdateUIMask
 * enables the four data buttons only while bound rows exist. Loading from CSV or the inverter
 * first runs CheckModify, which can offer to save unsaved edits to CSV. Saving to CSV or writing
 * to the inverter first runs CheckInputValues, which turns invalid Value cells red. The inverter
 * buttons hold a port lock for the whole exchange and run an H101 check through Dialog_GModel
 * first, and API.TouchPanel_Connect_Check() == 1 switches every user-facing text to its
 * touch-panel variant.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CommonParts;
using VGX_Dialog;

namespace ALRIRIO
{
    /// <summary>
    /// One instance per project form is found or created through the static window-control helpers
    /// of the base class; its data comes later from SetDataSource, not from the constructor.
    /// </summary>
    public class CustomizableLogicUserFunctionDialog : CustomizableLogicModelessDialog
    {
        #region メンバ変数

        /// <summary>直列番号</summary>
		private Int16 m_sKyoku;

        /// <summary>ユーザファンクション情報リスト</summary>
        private CustomizableLogicUserFunctionCodeList m_userFuncCodeList;

        /// <summary>アンプ番号（H101取得用）</summary>
        private int m_nAmpNo;

        /// <summary>メインフォーム（H101取得用、モーダル表示のため）</summary>
        private Form m_frmMain;

        #endregion

        #region コントロール

        /// <summary>
        /// Container released by Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Columns are not generated automatically; the five columns below bind through
        /// DataPropertyName to Code, Name, Value, MinValue and MaxValue of each list item.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button button_CsvSave;
        private System.Windows.Forms.Button button_CsvLoad;
        private System.Windows.Forms.Button button_InverterRead;
        private System.Windows.Forms.Button button_InverterWrite;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.TextBox textBox_INV_Target;
        private System.Windows.Forms.Label label_INV_Target;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Name;
        /// <summary>
        /// Bound to Value; its header text is replaced in the constructor, and its Index locates
        /// the cell that ChangeValueTextColor recolors after validation.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_MinValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_MaxValue;
        private System.Windows.Forms.TextBox textBox_VersionHigh;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.TextBox textBox_VersionLow;

        #endregion コントロール

        #region コンストラクタ

        public CustomizableLogicUserFunctionDialog(CustomizableLogicForm frmProject)
            : base(frmProject)
        {
            // Must run before any control is touched, because the control fields are only assigned
            // inside InitializeComponent.
            InitializeComponent();

            //列を手動生成する
            dataGridView.AutoGenerateColumns = false;

            // The touch-panel check is made only once here, so these label and button texts stay
            // as chosen even if the connection changes while the dialog is open.
            if (API.TouchPanel_Connect_Check() == 1)
            {
                //TP利用時は"インバータ"を"タッチパネル"に置換
                label_INV_Target.Text = CustomizableLogicResources.UserFunction_TargetTP;
                button_InverterRead.Text = CustomizableLogicResources.UserFunction_ReadTP;
                button_InverterWrite.Text = CustomizableLogicResources.UserFunction_WriteTP;
                Column_Value.HeaderText = CustomizableLogicResources.UserFunction_SettingValueTP;
            }
            else
            {
                label_INV_Target.Text = CustomizableLogicResources.UserFunction_TargetINV;
                button_InverterRead.Text = CustomizableLogicResources.UserFunction_ReadINV;
                button_InverterWrite.Text = CustomizableLogicResources.UserFunction_WriteINV;
                Column_Value.HeaderText = CustomizableLogicResources.UserFunction_SettingValueINV;
            }
        }
        #endregion コンストラクタ

        #region プロパティ

        /// <summary>行があるか</summary>
        public Boolean IsRowExists
        {
            get
            {
                // Before SetDataSource, and after OnFormClosed, both the grid source and the list
                // are null, so they compare equal; the row count of zero still makes the property
                // false.
                return ((dataGridView.DataSource == m_userFuncCodeList) &&
                        (dataGridView.Rows.Count >= 1));
            }
        }

        #endregion プロパティ

        #region public メソッド

        /// <summary>コントロールのデータを設定する</summary>
        /// <param name="sKyoku">直列番号</param>
        /// <param name="strInvTarget">インバータターゲット</param>
        public void SetDataSource(Int16 sKyoku, int nAmp, String strInvTarget
            , Form mainForm, CustomizableLogicUserFunctionCodeList userFuncCodeList)
        {
            // The series number is passed on to every inverter read and write, and the amp number
            // and main form are only used to build Dialog_GModel for the H101 check.
            m_sKyoku = sKyoku;
            m_userFuncCodeList = userFuncCodeList;
            m_nAmpNo = nAmp;
            m_frmMain = mainForm;

            textBox_INV_Target.Text = strInvTarget;

            // Copies the function codes that hold the logic version from the project's model
            // settings into the list, so that later version reads know which codes to fetch; it is
            // skipped when any of the three objects is null.
            if ((m_frmProject != null) && (m_frmProject.KisyuIni != null)
                && (m_userFuncCodeList != null))
            {
                m_userFuncCodeList.LogicVersionHFuncCode = m_frmProject.KisyuIni.LogicVersionHFuncCode;
                m_userFuncCodeList.LogicVersionLFuncCode = m_frmProject.KisyuIni.LogicVersionLFuncCode;
            }

            // Bind first, then update the mask, because UpdateUIMask reads IsRowExists, which
            // depends on the grid's current DataSource.
            UpdateData();
            UpdateUIMask();
        }

        /// <summary>インバータからコードデータ値を取得する</summary>
        public Boolean ReadValuesFromInverter()
        {
            // Stays false when the read reports failure or throws, including when no list has been
            // set yet.
            Boolean bRet = false;

            try
            {
                if (m_userFuncCodeList.ReadFromInverter(GetActiveLogger(), m_sKyoku,
                                API.TouchPanel_Connect_Check() == 1))
                {
                    // Clears the modified flag so that freshly read values do not trigger the
                    // unsaved-edit prompt in CheckModify.
                    m_userFuncCodeList.ResetModify();
                    UpdateData();
                    UpdateUIMask();
                    bRet = true;
                }
            }
            catch { }

            return bRet;
        }

        /// <summary>インバータからバージョンを取得する</summary>
        /// <remarks>
        /// 制御ロジックダウンロード後はUserFunctionDialogは開かないが、
        /// 必要な処理のため、以下の制約で制御ロジックダウンロード直後に
        /// バージョン情報を取得してプロジェクトインスタンスに設定する
        ///  ・制御ロジックダウンロード直後のインバータアクセスを避けるため、
        ///    UserFunctionDialogのバージョン取得機能とは分けてバージョン
        ///    取得機能を持つ
        ///  ・データグリッドビューの更新やインバータ情報連動の表示変更等も行わない
        ///  ・インバータアクセス時間の増加を防ぐため、UserFunctionの各コードが
        ///    搭載済かはチェックしない
        /// </remarks>
        public void ReadLogicVersuinFromInverter()
        {
            try
            {
                // Any success value returned here is ignored; the grid and version boxes are
                // refreshed whether or not the read worked, and exceptions are swallowed.
                m_userFuncCodeList.ReadLogicVersionFromInverter(GetActiveLogger(), m_sKyoku,
                                API.TouchPanel_Connect_Check() == 1);
                UpdateData();
                UpdateUIMask();
            }
            catch { }
        }

        /// <summary>インバータにコードデータ値を設定する</summary>
        public void WriteValuesToInverterWithConfirm()
        {
            // Passes true so the confirmation shows the first-write wording; this path does not
            // take the port lock or run the H101 check that button_InverterWrite_Click does.
            WriteToInverter(true);
        }

        #region ウインドウ制御

        /// <summary>既に開いているインスタンスを取得する</summary>
        public static CustomizableLogicUserFunctionDialog FindOpenForm(
            CustomizableLogicForm frmProject)
        {
            return _FindOpenForm<CustomizableLogicUserFunctionDialog>(frmProject);
        }

        /// <summary>既に開いているインスタンスを取得し前面へ表示する</summary>
        public static CustomizableLogicUserFunctionDialog ShowOrActive(
            CustomizableLogicForm frmProject)
        {
            // Looks up an already-open dialog for this project before deciding whether to create a
            // new one.
            CustomizableLogicUserFunctionDialog udlg = FindOpenForm(frmProject);
            if (udlg != null)
            {//既存ウインドウの活性化
                // Restores a minimized window first, because activating alone would leave it
                // minimized.
                if (udlg.WindowState == FormWindowState.Minimized)
                {
                    udlg.WindowState = FormWindowState.Normal;
                }
                udlg.Activate();
            }
            else
            {//ウインドウ表示
                // A new dialog has no list bound yet, so its data buttons stay disabled until
                // SetDataSource is called.
                udlg = new CustomizableLogicUserFunctionDialog(frmProject);
                // Shown modeless and owned by the project form.
                udlg.Show(frmProject);
            }
            return udlg;
        }

        /// <summary>表示状態を変更する</summary>
        public static void ChangeVisible(CustomizableLogicForm frmProject)
        {
            _ChangeVisible<CustomizableLogicUserFunctionDialog>(frmProject);
        }

        /// <summary>クローズ選択</summary>
        public static void Close(CustomizableLogicForm frmProject)
        {
            _Close<CustomizableLogicUserFunctionDialog>(frmProject);
        }

        #endregion ウインドウ制御

        #endregion

        #region private メソッド

        /// <summary>ボタンのマスクを更新する</summary>
        private void UpdateUIMask()
        {
            // All four buttons share one rule: none of them is usable until a list with at least
            // one row is bound.
            button_CsvLoad.Enabled = IsRowExists;
            button_CsvSave.Enabled = IsRowExists;
            button_InverterRead.Enabled = IsRowExists;
            button_InverterWrite.Enabled = IsRowExists;
        }

        /// <summary>データを更新する</summary>
        private void UpdateData()
        {
            //設定ファイルと設定値の更新
            dataGridView.DataSource = null;
            // Resetting to null first forces the grid to rebind and re-read every item even when
            // the same list instance is assigned again.
            dataGridView.DataSource = m_userFuncCodeList;

            //バージョン情報
            if(m_userFuncCodeList != null)
            {
                textBox_VersionHigh.Text = m_userFuncCodeList.LogicVersionHValue;
                textBox_VersionLow.Text = m_userFuncCodeList.LogicVersionLValue;
            }
        }

        /// <summary>CSVにコードデータ値を書き込む</summary>
        private Boolean WriteToCsv()
        {
            Boolean bResult = false;

            // Checks only the byte length of each value here; the range and decimal checks are
            // reserved for writing to the inverter.
            if (!CheckInputValues(InputValueCheckModes.WriteToCsv))
            {
                Common.dispWarning(CustomizableLogicResources.UserFunction_WriteToInverter_ValueError);
                return false;
            }

            using (SaveFileDialog oSaveFileDialog = new SaveFileDialog())
            {
                //ファイル名はプロジェクトナンバー +1とする
                oSaveFileDialog.FileName = string.Format(
                            CustomizableLogicResources.UserFunctionFile_DefaultName_Format,
                            (m_frmProject != null) ? m_frmProject.MdiFormNo + 1L : 1L);
                if (CustomizableLogicFunc.OpenUserFunctionFileDialog(oSaveFileDialog) == DialogResult.OK)
                {
                    using (new WaitCursor())
                    {
                        // Stamps the project's inverter info into the file, so a later ReadFromCsv
                        // can compare model and function-code set version against the project
                        // loading it.
                        m_userFuncCodeList.CsvInverterInfo.CopyFrom(m_frmProject.InverterInfo);
                        if (m_userFuncCodeList.WriteToCsv(oSaveFileDialog.FileName))
                        {
                            // A successful save clears the modified flag; a cancelled dialog or a
                            // failed write leaves it set and returns false.
                            m_userFuncCodeList.ResetModify();
                            bResult = true;
                        }
                        else
                        {
                            CustomizableLogicMsgBox.ShowFileWriteFailed(oSaveFileDialog.FileName);
                        }
                    }
                }
            }

            return bResult;
        }

        /// <summary>CSVからコードデータ値を読み込む</summary>
        private void ReadFromCsv()
        {
            // Passes an empty confirm message, so unmodified data loads without a prompt and only
            // unsaved edits cause a question.
            if (CheckModify(CustomizableLogicResources.UserFunction_ModifyReadFromCsv_Confirm, String.Empty))
            {
                using (OpenFileDialog oOpenFileDialog = new OpenFileDialog())
                {
                    if (CustomizableLogicFunc.OpenUserFunctionFileDialog(oOpenFileDialog) == DialogResult.OK)
                    {
                        using (new WaitCursor())
                        {
                            //・CSVファイルから「機種」と「制御ロジック・ファンクションコード一覧セットのバージョン」
                            //  を読み取る。
                            //・読み取った値と、アクティブプロジェクトのインバータ情報中の下記を比較し
                            //  異なっていれば Warning を表示する。
                            //・比較する要素
                            //  1. 機種(GKitType)
                            //  2. ファンクションコードバージョン(PVersion)
                            //・Warning。対象になるアクティブプロジェクトのインバータ情報に設定されている
                            //  機種バージョン、およびファンクションコードセットバージョンが当該データの
                            //  ものとは異なります。　[OK] [Cancel]

                            CustomizableLogicInverterInfo oCsvInverterInfo
                                    = CustomizableLogicUserFunctionCodeList.ReadCsvInverterInfo(oOpenFileDialog.FileName);
                            // A null header means the file could not be read, so nothing is loaded
                            // into the list.
                            if (oCsvInverterInfo == null)
                            {
                                CustomizableLogicMsgBox.ShowFileReadFailed(oOpenFileDialog.FileName);
                                return;
                            }
                            // Compares both the model and the function-code set version; a
                            // difference in either one asks the user, and Cancel leaves the
                            // current list untouched.
                            if (!oCsvInverterInfo.Kisyu.Equals(m_frmProject.InverterInfo.Kisyu)
                                || !oCsvInverterInfo.FuncCodeSetVersion.Equals(m_frmProject.InverterInfo.FuncCodeSetVersion))
                            {
                                if (Common.dispInfoOKCancel(string.Format(
                                    CustomizableLogicResources.UserFunction_ReadFromInverter_Kisyu_Missmatch,
                                    new object[]
                                    {
                                        m_frmProject.InverterInfo.Kisyu.GetDisplayKisyuName(),
                                        m_frmProject.InverterInfo.FuncCodeSetVersion,
                                        oCsvInverterInfo.Kisyu.GetDisplayKisyuName(),
                                        oCsvInverterInfo.FuncCodeSetVersion
                                    })
                                ) != DialogResult.OK)
                                {
                                    return;
                                }
                            }

                            // Loads into the same list instance, so the grid only shows the new
                            // values after UpdateData rebinds it.
                            if (m_userFuncCodeList.ReadFromFile(oOpenFileDialog.FileName))
                            {
                                m_userFuncCodeList.ResetModify();
                                UpdateData();
                                UpdateUIMask();
                            }
                            else
                            {
                                CustomizableLogicMsgBox.ShowFileReadFailed(oOpenFileDialog.FileName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>インバータからコードデータ値を読み込む</summary>
        private void ReadFromInverter()
        {
            String strModifyMessage = "";
            String strConfirmMessage = "";

            // The result is kept in a variable so that the confirmation, success and failure
            // messages all use the same touch-panel or inverter wording.
            int nValue = API.TouchPanel_Connect_Check();
            if (nValue == 1)
            {
                strModifyMessage = CustomizableLogicResources.UserFunction_ModifyReadFromInverter_Confirm_TP;
                strConfirmMessage = CustomizableLogicResources.UserFunction_ReadFromInverter_Confirm_TP;
            }
            else
            {
                strModifyMessage = CustomizableLogicResources.UserFunction_ModifyReadFromInverter_Confirm;
                strConfirmMessage = CustomizableLogicResources.UserFunction_ReadFromInverter_Confirm;
            }

            // Unlike ReadFromCsv, a non-empty confirm message is passed here, so the user is asked
            // to confirm even when nothing has been edited.
            if (CheckModify(strModifyMessage, strConfirmMessage))
            {
                using (new WaitCursor())
                {
                    // Reports success or failure only through its return value, because exceptions
                    // are swallowed inside it.
                    if (ReadValuesFromInverter())
                    {
                        if (nValue == 1)
                        {
                            Common.dispInfoOK(CustomizableLogicResources.UserFunction_ReadFromInverter_Succeeded_TP);
                        }
                        else
                        {
                            Common.dispInfoOK(CustomizableLogicResources.UserFunction_ReadFromInverter_Succeeded);
                        }
                    }
                    else
                    {
                        if (nValue == 1)
                        {
                            Common.dispError(CustomizableLogicResources.UserFunction_ReadFromInverter_Failed_TP);
                        }
                        else
                        {
                            Common.dispError(CustomizableLogicResources.UserFunction_ReadFromInverter_Failed);
                        }
                    }
                }
            }
        }

        /// <summary>コードデータ値をインバータへ書き込む</summary>
        private void WriteToInverter(Boolean bAfterWrittenLogic)
        {
            int nValue = API.TouchPanel_Connect_Check();

            // Validation runs before the confirmation, so invalid values are shown in red and the
            // user is never asked to confirm a write that would be refused.
            if (!CheckInputValues(InputValueCheckModes.WriteToInverter))
            {
                Common.dispWarning(CustomizableLogicResources.UserFunction_WriteToInverter_ValueError);
                return;
            }

            String strConfirmMessage = "";

            if (nValue == 1)
            {
                // A true argument selects the first-write wording, and false, as used by the Write
                // button, selects the normal wording.
                strConfirmMessage = (bAfterWrittenLogic)
                    ? CustomizableLogicResources.UserFunction_WriteToInverter1st_Confirm_TP
                    : CustomizableLogicResources.UserFunction_WriteToInverter_Confirm_TP;
            }
            else
            {
                strConfirmMessage = (bAfterWrittenLogic)
                    ? CustomizableLogicResources.UserFunction_WriteToInverter1st_Confirm
                    : CustomizableLogicResources.UserFunction_WriteToInverter_Confirm;
            }

            if (Common.dispInfoOKCancel(strConfirmMessage) == DialogResult.OK)
            {
                using (new WaitCursor())
                {
                    // After a successful write the grid is rebound so it shows the list as it
                    // stands once the write has finished.
                    if (m_userFuncCodeList.WriteToInverter(GetActiveLogger(), m_sKyoku))
                    {
                        UpdateData();
                        UpdateUIMask();

                        if (nValue == 1)
                        {
                            Common.dispInfoOK(CustomizableLogicResources.UserFunction_WriteToInverter_Succeeded_TP);
                        }
                        else
                        {
                            Common.dispInfoOK(CustomizableLogicResources.UserFunction_WriteToInverter_Succeeded);
                        }
                    }
                    else
                    {
                        if (nValue == 1)
                        {
                            Common.dispError(CustomizableLogicResources.UserFunction_WriteToInverter_Failed_TP);
                        }
                        else
                        {
                            Common.dispError(CustomizableLogicResources.UserFunction_WriteToInverter_Failed);
                        }
                    }
                }
            }
        }

        /// <summary>編集チェック</summary>
        /// <param>strModifyMessage - コードデータ値が編集されている場合の確認メッセージ</param>
        /// <param>strConfirmMessage - コードデータ値が編集されていない場合の確認メッセージ</param>
        private Boolean CheckModify(String strModifyMessage, String strConfirmMessage)
        {
            // Returns true when the caller may go on, that is, when no rows exist, when edits were
            // saved or discarded, or when unmodified data was confirmed.
            Boolean bResult = false;

            if (IsRowExists)
            {
                if (m_userFuncCodeList.IsModify)
                {
                    // Yes saves to CSV first and continues only if the save worked, so cancelling
                    // the save dialog also stops the caller; No discards the edits and continues;
                    // Cancel stops.
                    switch (Common.dispInfoYesNoCancel(strModifyMessage))
                    {
                        case DialogResult.Cancel:
                            break;
                        case DialogResult.Yes:
                            bResult = WriteToCsv();
                            break;
                        case DialogResult.No:
                            bResult = true;
                            break;
                        default:
                            break;
                    }
                }
                else if (String.IsNullOrEmpty(strConfirmMessage)
                         || (Common.dispInfoOKCancel(strConfirmMessage) == DialogResult.OK))
                {
                    bResult = true;
                }
            }
            else
            {//行がないならよし
                // With no rows bound there is nothing to lose, so the caller proceeds without a
                // prompt.
                bResult = true;
            }

            return bResult;
        }

        /// <summary>値チェックのモード</summary>
        private enum InputValueCheckModes
        {
            /// <summary>CSV保存用</summary>
            WriteToCsv,

            /// <summary>インバータ書き込み用</summary>
            WriteToInverter,
        }

        #region 値チェック

        /// <summary>全ての行の値をチェックする</summary>
        private Boolean CheckInputValues(InputValueCheckModes eCheckMode)
        {
            Boolean bResult = true;
            // Every row is checked, without stopping at the first failure, so all invalid values
            // are marked at once and rows that are now valid lose an earlier red mark.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (CheckInputValue(row, eCheckMode))
                {
                    ChangeValueTextColor(row.Index, Color.Black);
                }
                else
                {   //値が不正なら赤色に
                    ChangeValueTextColor(row.Index, Color.Red);

                    bResult = false;
                }
            }
            return bResult;
        }

        /// <summary>行の値をチェックする</summary>
        private Boolean CheckInputValue(DataGridViewRow row, InputValueCheckModes eCheckMode)
        {
            Boolean bResult = false;

            try
            {
                // A row whose bound item is not a user-function code fails the check.
                CustomizableLogicUserFunctionCode userFuncCode = row.DataBoundItem as CustomizableLogicUserFunctionCode;
                if (userFuncCode != null)
                {
                    switch (eCheckMode)
                    {
                        case InputValueCheckModes.WriteToCsv:
                            // Compares the byte count that CommonFunc.GetByteLength gives for
                            // Value with the model's MaxValueLength, and fails if the model
                            // settings are missing because of the catch below.
                            bResult = (CommonFunc.GetByteLength(userFuncCode.Value)
                                        <= m_frmProject.KisyuIni.UserFunctionSetting.MaxValueLength);
                            break;
                        case InputValueCheckModes.WriteToInverter:
                            bResult = CheckInputValue(userFuncCode);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch { }

            // An exception or an unknown mode leaves the result false, so the row is shown as
            // invalid.
            return bResult;
        }

        /// <summary>１件の値をチェックする</summary>
        /// <returns>値が不正ならFalse</returns>
        private bool CheckInputValue(CustomizableLogicUserFunctionCode userFuncCode)
        {
            bool bResults = false;
            
            try
            {
                int nDecimals = 0;
                double dbDigitValue = 0;
                // Parses Value into a number and counts its decimal places; text that cannot be
                // parsed fails the check.
                if (CommonFunc.TryGetDigit(userFuncCode.Value, out dbDigitValue, out nDecimals))
                {
                    //データフォーマットから許容される小数点以下桁数を取得
                    int nDecimalPoint = 0;
                    // Only nDecimalPoint is used from this call; it receives the number of decimal
                    // places that the code's DataFormat allows for this value and sign.
                    VGX_Dialog.Dialog_FuncCodeSet.getHaba(userFuncCode.DataFormat, dbDigitValue
                                                                , (dbDigitValue >= 0), 0, 0
                                                                , 0, ref nDecimalPoint, false);

                    // For example, Value "1.25" with MinValue 0, MaxValue 100 and two allowed
                    // decimals passes, but it fails if only one decimal is allowed or if MaxValue
                    // is 1.
                    if ((nDecimals <= nDecimalPoint)
                        && (dbDigitValue >= userFuncCode.MinValue)
                        && (dbDigitValue <= userFuncCode.MaxValue))
                    {
                        bResults = true;
                    }
                }
            }
            catch { }

            return bResults;
        }

        #endregion 値チェック

        /// <summary>指定した行の「設定値」の文字色を変更する</summary>
        /// <param name="nRowIndex">行インデックス</param>
        /// <param name="color">文字色</param>
        private void ChangeValueTextColor(int nRowIndex, Color color)
        {
            try
            {
                //指定した行の設定値セルを取得
                DataGridViewCell cell = dataGridView.Rows[nRowIndex].Cells[Column_Value.Index];
                // Any failure to reach the cell, such as a stale row index, is swallowed, so
                // recoloring never interrupts validation.
                if (cell != null)
                {
                    //セルのスタイルを取得
                    DataGridViewCellStyle style = cell.Style;
                    if (style != null)
                    {
                        // The color is assigned only when it differs from the current one.
                        if (style.ForeColor != color)
                        {   //色が異なる場合のみ変更
                            style.ForeColor = color;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>インバータのアクティブロガー取得</summary>
        private ICustomizableLogicLogger GetActiveLogger()
        {
            // Callees always receive a non-null logger: the project form when there is one,
            // otherwise a null-logger object.
            ICustomizableLogicLogger logger = null;
            if (m_frmProject != null)
            {
                logger = m_frmProject;
            }
            else
            {
                logger = new CustomizableLogicNullLogger();
            }
            return logger;
        }

        #region イベント

        /// <summary>イベント - ロード時</summary>
        protected override void OnLoad(EventArgs e)
        {
            // Applied before the base load so that buttons are already disabled when the dialog is
            // first shown without data.
            UpdateUIMask();

            base.OnLoad(e);
        }

        /// <summary>イベント - フォームクローズ前</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user-initiated close asks about unsaved edits; any other close reason closes
            // without a prompt.
            switch (e.CloseReason)
            {
            case CloseReason.UserClosing: //ユーザーが[ウィンドウを閉じる]ボタンを押すなど
                //編集していない場合は無条件で閉じる
                //編集している場合は編集チェック
                e.Cancel = !CheckModify(CustomizableLogicResources.UserFunction_ModifyClose_Confirm, String.Empty);
                break;
            default:
                break;
            }

            base.OnFormClosing(e);
        }

        /// <summary>イベント - フォームクローズ後</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The grid is unbound before the list reference is dropped, so that IsRowExists and
            // the mask no longer see the old rows.
            dataGridView.DataSource = null;
            m_userFuncCodeList = null;

            base.OnFormClosed(e);
        }

        /// <summary>ボタンCloseクリック</summary>
        private void button_Close_Click(object sender, EventArgs e)
        {
            // Goes through the normal close path, so OnFormClosing still asks about unsaved edits.
            Close();
        }

        /// <summary>ボタンCSV Saveクリック</summary>
        private void button_CsvSave_Click(object sender, EventArgs e)
        {
            WriteToCsv();
        }

        /// <summary>ボタンCSV Loadクリック</summary>
        private void button_CsvLoad_Click(object sender, EventArgs e)
        {
            ReadFromCsv();
        }

        /// <summary>ボタンReadクリック</summary>
        private void button_InverterRead_Click(object sender, EventArgs e)
        {
            // When inverter access is not possible, nothing happens here, because the failure
            // reason has already been shown by that check.
            if (CustomizableLogicFunc.IsCustomizableLogicInverterAccessOK())
            {
                try
                {
                    // ポートロック (TouchPanelConnectチェックの前に入れないと駄目)
                    PrdAdaptor.StartCommunicationWithPortLock(this, m_sKyoku);

                    // H101（制御ロジック指定）確認
                    Dialog_GModel tmpDlg = new Dialog_GModel(m_nAmpNo, m_frmMain);
                    // The H101 dialog is shown only when CheckH101 returns true, and cancelling it
                    // returns early, with the finally block still releasing the port lock.
                    if (tmpDlg.CheckH101())
                    {
                        // 中断時は処理中止
                        tmpDlg.StartPosition = FormStartPosition.CenterParent;
                        if(tmpDlg.ShowDialog() == DialogResult.Cancel){return;}
                    }

                    // Runs while the port lock is held, so the touch-panel check and the whole
                    // read happen inside the lock.
                    ReadFromInverter();
                }
                finally
                {
                    // ポートロック解除
                    PrdAdaptor.EndCommunication(this);
                }
            }
            else
            {
                //失敗の理由は出力済みなのでここではエラー通知しない
            }
        }

        /// <summary>ボタンWriteクリック</summary>
        private void button_InverterWrite_Click(object sender, EventArgs e)
        {
            // Follows the same lock, H101 check and release sequence as the Read button.
            if (CustomizableLogicFunc.IsCustomizableLogicInverterAccessOK())
            {
                try
                {
                    // ポートロック (TouchPanelConnectチェックの前に入れないと駄目)
                    PrdAdaptor.StartCommunicationWithPortLock(this, m_sKyoku);

                    // H101（制御ロジック指定）確認
                    Dialog_GModel tmpDlg = new Dialog_GModel(m_nAmpNo, m_frmMain);
                    if (tmpDlg.CheckH101())
                    {
                        // 中断時は処理中止
                        tmpDlg.StartPosition = FormStartPosition.CenterParent;
                        // On Cancel the write is abandoned and the port lock is still released by
                        // the finally block.
                        if (tmpDlg.ShowDialog() == DialogResult.Cancel) { return; }
                    }

                    // False selects the normal write confirmation rather than the first-write
                    // wording.
                    WriteToInverter(false);
                }
                finally
                {
                    // ポートロック解除
                    PrdAdaptor.EndCommunication(this);
                }
            }
            else
            {
                //失敗の理由は出力済みなのでここではエラー通知しない
            }
        }

        #endregion イベント

        #endregion private メソッド

        /// <summary>リソースを解放する</summary>
        protected override void Dispose(Boolean disposing)
        {
            // The container is disposed only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
             base.Dispose(disposing);
        }

        /// <summary>イニシャライズ</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomizableLogicUserFunctionDialog));
            DataGridViewCellStyle dataGridViewCellStyleHeader = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyleRight = new DataGridViewCellStyle();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.Column_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_MinValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_MaxValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_CsvSave = new System.Windows.Forms.Button();
            this.button_CsvLoad = new System.Windows.Forms.Button();
            this.button_InverterRead = new System.Windows.Forms.Button();
            this.button_InverterWrite = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.textBox_INV_Target = new System.Windows.Forms.TextBox();
            this.label_INV_Target = new System.Windows.Forms.Label();
            this.textBox_VersionHigh = new System.Windows.Forms.TextBox();
            this.label_Version = new System.Windows.Forms.Label();
            this.textBox_VersionLow = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            dataGridViewCellStyleHeader.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyleHeader.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyleHeader.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyleHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyleHeader.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyleHeader.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyleHeader.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyleHeader;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Code,
            this.Column_Name,
            this.Column_Value,
            this.Column_MinValue,
            this.Column_MaxValue});
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 21;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column_Code
            // 
            this.Column_Code.DataPropertyName = "Code";
            resources.ApplyResources(this.Column_Code, "Column_Code");
            this.Column_Code.Name = "Column_Code";
            this.Column_Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Name
            // 
            this.Column_Name.DataPropertyName = "Name";
            resources.ApplyResources(this.Column_Name, "Column_Name");
            this.Column_Name.Name = "Column_Name";
            this.Column_Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Value
            // 
            this.Column_Value.DataPropertyName = "Value";
            dataGridViewCellStyleRight.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyleRight.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.Column_Value.DefaultCellStyle = dataGridViewCellStyleRight;
            resources.ApplyResources(this.Column_Value, "Column_Value");
            this.Column_Value.Name = "Column_Value";
            this.Column_Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_MinValue
            // 
            this.Column_MinValue.DataPropertyName = "MinValue";
            resources.ApplyResources(this.Column_MinValue, "Column_MinValue");
            this.Column_MinValue.Name = "Column_MinValue";
            this.Column_MinValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_MaxValue
            // 
            this.Column_MaxValue.DataPropertyName = "MaxValue";
            resources.ApplyResources(this.Column_MaxValue, "Column_MaxValue");
            this.Column_MaxValue.Name = "Column_MaxValue";
            this.Column_MaxValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // button_CsvSave
            // 
            resources.ApplyResources(this.button_CsvSave, "button_CsvSave");
            this.button_CsvSave.Name = "button_CsvSave";
            this.button_CsvSave.UseVisualStyleBackColor = true;
            this.button_CsvSave.Click += new System.EventHandler(this.button_CsvSave_Click);
            // 
            // button_CsvLoad
            // 
            resources.ApplyResources(this.button_CsvLoad, "button_CsvLoad");
            this.button_CsvLoad.Name = "button_CsvLoad";
            this.button_CsvLoad.UseVisualStyleBackColor = true;
            this.button_CsvLoad.Click += new System.EventHandler(this.button_CsvLoad_Click);
            // 
            // button_InverterRead
            // 
            resources.ApplyResources(this.button_InverterRead, "button_InverterRead");
            this.button_InverterRead.Name = "button_InverterRead";
            this.button_InverterRead.UseVisualStyleBackColor = true;
            this.button_InverterRead.Click += new System.EventHandler(this.button_InverterRead_Click);
            // 
            // button_InverterWrite
            // 
            resources.ApplyResources(this.button_InverterWrite, "button_InverterWrite");
            this.button_InverterWrite.Name = "button_InverterWrite";
            this.button_InverterWrite.UseVisualStyleBackColor = true;
            this.button_InverterWrite.Click += new System.EventHandler(this.button_InverterWrite_Click);
            // 
            // button_Close
            // 
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.Name = "button_Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // textBox_INV_Target
            // 
            resources.ApplyResources(this.textBox_INV_Target, "textBox_INV_Target");
            this.textBox_INV_Target.Name = "textBox_INV_Target";
            this.textBox_INV_Target.ReadOnly = true;
            this.textBox_INV_Target.TabStop = false;
            // 
            // label_INV_Target
            // 
            resources.ApplyResources(this.label_INV_Target, "label_INV_Target");
            this.label_INV_Target.Name = "label_INV_Target";
            // 
            // textBox_VersionHigh
            // 
            resources.ApplyResources(this.textBox_VersionHigh, "textBox_VersionHigh");
            this.textBox_VersionHigh.Name = "textBox_VersionHigh";
            this.textBox_VersionHigh.ReadOnly = true;
            this.textBox_VersionHigh.TabStop = false;
            // 
            // label_Version
            // 
            resources.ApplyResources(this.label_Version, "label_Version");
            this.label_Version.Name = "label_Version";
            // 
            // textBox_VersionLow
            // 
            resources.ApplyResources(this.textBox_VersionLow, "textBox_VersionLow");
            this.textBox_VersionLow.Name = "textBox_VersionLow";
            this.textBox_VersionLow.ReadOnly = true;
            this.textBox_VersionLow.TabStop = false;
            // 
            // CustomizableLogicUserFunctionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.label_INV_Target);
            this.Controls.Add(this.textBox_VersionLow);
            this.Controls.Add(this.textBox_VersionHigh);
            this.Controls.Add(this.textBox_INV_Target);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_InverterWrite);
            this.Controls.Add(this.button_InverterRead);
            this.Controls.Add(this.button_CsvLoad);
            this.Controls.Add(this.button_CsvSave);
            this.Controls.Add(this.dataGridView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicUserFunctionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
