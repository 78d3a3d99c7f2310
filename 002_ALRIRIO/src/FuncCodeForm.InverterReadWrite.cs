/*
 * Transfers function-code data between the form's function-code collection and a connected
 * inverter or touch panel, and also holds two print-preview helpers and thin wrappers over fields
 * and labels. Every transfer runs in the same order. The UI thread first handles confirmations and
 * the model, voltage/capacity and password checks, then resets the shared Singleton state and
 * starts a worker thread that calls the collection's read or write. While the worker runs, a modal
 * progress dialog is shown; when it closes, the worker is aborted, error dialogs appear and the
 * grid is refreshed. The worker reports its result code in Singleton.Instance.NCancelFlg and uses
 * Flg for a handshake: it sets 2 and spins until Flg changes. The fields nWrtFlg,
 * bitArrayTargetUserDef and y97Flg are set on the UI thread before a write thread starts, and that
 * thread reads them.
 */
using System;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO.Ports;
using ALRIRIO.Class;
using VGX_Dialog;
using System.Text;
using System.IO;
using ALRIRIO.Properties;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
namespace ALRIRIO
{
    public partial class FuncCodeForm : Form
    {
        /// <summary>
        /// Word-wraps comment into _commentItems so that no printed line is wider than the space
        /// between left and the right page margin. Each call replaces the previous list, and an
        /// empty comment leaves the list empty.
        /// </summary>
        private void MakeCommentString(PrintPageEventArgs e, string comment, int left)
        {
            int i = 0;
            // The available width is the margin width minus the indent of left. For example, with
            // MarginBounds.Left 100, Width 600 and left 150, lines may be up to 600 - 50 = 550
            // units wide.
            int width = e.MarginBounds.Width - (left - e.MarginBounds.Left);

            // コメント行コレクション
            _commentItems = new List<string>();

            // コメントを 改行で分解 (改行文字を統一しておく)
            comment = comment.Replace("\r\n", "\n");
            // "\r\n" must be folded first. If lone "\r" were replaced first, "\r\n" would become
            // "\n\n" and print an extra empty line.
            comment = comment.Replace("\r", "\n");
            while (i < comment.Length)
            {
                string buf = "";
                // Builds one output line character by character until a newline, the end of the
                // text, or the measured width limit stops it.
                while (true)
                {
                    // Stepping past the newline here means the next line starts after it. At the
                    // end of the text the increment only pushes i past Length, which ends the
                    // outer loop.
                    if ((i >= comment.Length) || (comment[i] == '\n'))
                    {
                        i++;
                        break;
                    }
                    buf = buf + comment[i];
                    // The width is measured after each added character, so the check always covers
                    // the whole candidate line in the form's print font.
                    if (e.Graphics.MeasureString(buf, this._font).Width > width)
                    {
                        // Drops the character that overflowed and leaves i on it, so that
                        // character starts the next line. For example, if "abc" is too wide, "ab"
                        // is kept and i still points at 'c'.
                        buf = buf.Substring(0, buf.Length - 1);
                        break;
                    }
                    i++;
                }
                // Consecutive newlines give empty entries, but a single trailing newline adds no
                // empty line because the outer loop ends once i reaches Length.
                this._commentItems.Add(buf);
            }
        }

        /// <summary>
        /// Moves the preview by whole pages as the mouse wheel turns over a print-preview dialog.
        /// </summary>
        private void PrintPreviewDialog_MouseWheel(object sender, MouseEventArgs e)
        {
            PrintPreviewDialog dialog = (PrintPreviewDialog)sender;
            // Windows reports one wheel notch as 120, and the sign is flipped so that scrolling
            // down moves forward. A Delta of -120 gives +1 page and a Delta of 240 gives -2 pages.
            int notches = e.Delta / -120;

            // Stops the page from going below 0. If the move would overshoot, the page stays where
            // it is rather than jumping to the first page.
            if (((dialog.PrintPreviewControl.StartPage + notches) < 0))
            {
                notches = 0;
            }
            dialog.PrintPreviewControl.StartPage = (dialog.PrintPreviewControl.StartPage + notches);
        }



        #region プロパティ
        /// <summary>
        /// ファイルの絶対パスを取得・設定
        /// </summary>
        public string FileNamePath
        {
            get
            {
                return szFileNameString;
            }
            set
            {
                szFileNameString = value;
            }
        }

        /// <summary>
        /// アンプの型式の呼び出しNoを取得・設定
        /// </summary>
        public int NAmpNo
        {
            get
            {
                return nAmpNo;
            }
            set
            {
                nAmpNo = value;
            }
        }


        /// <summary>
        /// 名前をつけて保存のパスを取得・設定
        /// </summary>
        public string SaveFilePath
        {
            set { saveFilePath = value; }
            get { return saveFilePath; }
        }

        /// <summary>
        /// 定義データファイルのファイル名
        /// </summary>
        public string FileName
        {
            set { fileName = value; }
            get { return fileName; }
        }
        #endregion

        #region 来た…ぁ！プロパティ
        /// <summary>
        /// Shows the number only when it is positive, e.g. FormName "Def" with FormNumber 3 gives
        /// "Def ; 3", while 0 or a negative number gives just "Def".
        /// </summary>
        public string FormTitle
        {
            get
            {
                if (FormNumber <= 0) return FormName;
                else return (FormName + " ; " + FormNumber);
            }
        }

        /// <summary>
        /// フォーム番号
        /// </summary>
        public int FormNumber
        {
            set { formNumber = value; }
            get { return formNumber; }
        }

        /// <summary>
        /// 定義データフォルダ名
        /// </summary>
        public string FormName
        {
            set { formName = value; }
            get { return formName; }
        }

        /// <summary>
        /// ファンクションコード名
        /// </summary>
        public string FuncCodeName
        {
            // Stored directly as the window caption, so setting it retitles the form.
            set { this.Text = value; }
            get { return this.Text; }
        }

        /// <summary>
        /// ファイル保存の必要があるかどうかのフラグ
        /// </summary>
        public bool IsSaveFile
        {
            set { isSaveFile = value; }
            get { return isSaveFile; }
        }

        #endregion

        #region 帳票プロパティ

        /// <summary>
        /// These report-label properties read and write the Text of the matching label control and
        /// keep no state of their own.
        /// </summary>
        private string FIT_Label_FileNameData
        {
            set { FIT_label_FileNameData.Text = value; }
            get { return FIT_label_FileNameData.Text; }
        }

        public string FIT_Label_TypeData
        {
            set { FIT_label_TypeData.Text = value; }
            get { return FIT_label_TypeData.Text; }
        }

        public string FIT_Label_RegionData
        {
            set { FIT_label_RegionData.Text = value; }
            get { return FIT_label_RegionData.Text; }
        }

        public string FIT_Label_VoltageData
        {
            set { FIT_label_VoltageData.Text = value; }
            get { return FIT_label_VoltageData.Text; }
        }

        public string FIT_Label_CapacityData
        {
            set { FIT_label_CapacityData.Text = value; }
            get { return FIT_label_CapacityData.Text; }
        }

        /// <summary>
        /// 読み込み日時ラベル 
        /// </summary>
        public string FIT_Label_ReadDateData
        {
            set { FIT_label_ReadDateData.Text = value; }
            get { return FIT_label_ReadDateData.Text; }
        }

        /// <summary>
        /// 現在保存ファイルラベル
        /// </summary>
        private string FIT_Label_NowFileData
        {
            set { FIT_label_NowFileData.Text = value; }
            get { return FIT_label_NowFileData.Text; }
        }

        /// <summary>
        /// 保存ファイルラベル
        /// </summary>
        public string FIT_Label_SaveFileData
        {
            set { FIT_label_SaveFileData.Text = value; }
            get { return FIT_label_SaveFileData.Text; }
        }
        #endregion

        #region 機種・定格プロパティ
        public int NKisyu
        {
            set { nKisyu = value; }
            get { return nKisyu; }
        }
        public int NInitSetVal
        {
            set { nInitSetVal = value; }
            get { return nInitSetVal; }
        }
        public int NVolt
        {
            set { nVolt = value; }
            get { return nVolt; }
        }
        public int NCapa
        {
            set { nCapa = value; }
            get { return nCapa; }
        }
        #endregion 
        #region Check方法
        /// <summary>
        /// Asks the native loader to check the definition file at FileNamePath against the
        /// connected device. It returns the loader's nonzero code after a warning, -1 when the
        /// loader reports Title_Check as 0, and 0 otherwise.
        /// </summary>
        private unsafe int Rom_Version_Check(int TPFlg ,int* RomNo)
        {
            int nCheck = 0;
            //文字化け回避
            Byte[] szFileName = new Byte[CONVERSION_BUFFER_SIZE];
            Byte Title_Check = 0;
            Byte Invalid_Index = 0;

            //- Unicode用の領域を取得
            szFileName = Encoding.Unicode.GetBytes(FileNamePath);
            //- Unicode->Shift_JISへ文字コードを変換
            szFileName = Encoding.Convert(Encoding.Unicode, Encoding.GetEncoding("shift_jis"), szFileName);
            //バイナリ形式に変換
            fixed (Byte* pbyteFileName = szFileName)
            {
                nCheck = API.Loader_Func_Rom_Check(nAmpNo, (char*)pbyteFileName, &Title_Check, RomNo, &Invalid_Index);
            }
            if (nCheck != 0)
            {
                // TPFlg 1 means a touch panel is connected, so the touch-panel wording is used;
                // any other value shows the inverter wording.
                if (TPFlg!=1)
                    Common.dispWarning(Resources.WarnMsg_NotGetINVModel);
                else
                    Common.dispWarning(Resources.WarnMsg_NotGetTPModel);
                return (nCheck);
            }

            if (Title_Check == 0)
            {
                nCheck = -1;
            }

            return (nCheck);
        }

        /// <summary>
        /// Builds a warning naming the default definition file the loader finds for nKisyu and
        /// RomNo.
        /// </summary>
        private unsafe void Rom_Version_Err(int RomNo)
        {
            //文字化け回避
            Byte[] szFileName = new Byte[CONVERSION_BUFFER_SIZE];
            string szFile;

            fixed (Byte* pbyteFileName = szFileName)
            {
                // The loader writes the path into the buffer, which is then decoded with the
                // system ANSI code page.
                API.Loader_Func_File_DefaultSearch_Get(nKisyu, RomNo, (char*)pbyteFileName);
            }
            szFile = Encoding.Default.GetString(szFileName);
            // Removes the unused zero bytes that fill the rest of the buffer after the path, so
            // only the path text remains before the file name is taken.
            szFile = szFile.Replace("\0", "");
            szFile = Path.GetFileName(szFile);

            Common.dispWarning(Resources.WarnMsg_DefineFileNotMatchVersion + szFile + Resources.WarnMsg_DefineFileNotMatchVersion_End);
        }

        /// <summary>
        /// (g)
        /// タッチパネルとの通信接続チェック
        /// ※ここで行う通信チェックは、参照しているスレッドのハンドルの性質で変更する可能性有り
        /// </summary>
        /// <returns></returns>
        private unsafe int TouchPanel_Connect_Check()
        {
            byte Flg = 0;

            // A nonzero return from the native check means the connection state could not be read,
            // which callers see as -1. That is neither 0 nor 1.
            if (API.Loader_Func_TP_Connect_check(&Flg) != 0) return (-1);

            return (Flg); //返値 0:インバーターへ接続 1:タッチパネルへ接続
        }
        #endregion


        /// <summary>
        /// Returns 0 when writing may proceed. A nonzero result comes either straight from the
        /// collection's voltage/capacity check or as -1 when the user cancels a mismatch prompt.
        /// </summary>
        private Int32 Voltage_Capacity_Check(WriteType wType)
        {
            Int32 nCheck = 0;


            //電圧/容量アンプチェック
            nCheck = funcCodeCollection.checkDifferenceVoltCapa(NAmpNo, NCapa, NVolt);

            // A failure from the collection check is passed on as it is, without any prompt.
            if (nCheck != 0) return (nCheck);


            //タッチパネルと接続していた場合
            if (TouchPanel_Connect_Check() == 1 && wType == WriteType.All)
                return (nCheck);

            // Copy modes 1, 2 and 3 each need the user's OK (capacity, voltage and capacity, or
            // voltage differs). OK leaves 0 and Cancel gives -1. Mode 0 and any other value
            // proceed without a prompt.
            switch (funcCodeCollection.getCopyMode())
            {
                case 1:
                    //容量異なる旨警告
                    if (TouchPanel_Connect_Check() == 1)
                        nCheck = ((Common.dispInfoOKCancel(Resources.InfoMsg_DifferentCapacityFromInv_TP) == DialogResult.OK) ? 0 : -1);
                    else
                        nCheck = ((Common.dispInfoOKCancel(Resources.InfoMsg_DifferentCapacityFromInv) == DialogResult.OK) ? 0 : -1);
                    break;
                case 2:
                    //電圧容量異なる旨警告
                    if (TouchPanel_Connect_Check() == 1)
                        nCheck = ((Common.dispInfoOKCancel(Resources.InfoMsg_DifferentCapaAndVoltFromInv_TP) == DialogResult.OK) ? 0 : -1);
                    else
                        nCheck = ((Common.dispInfoOKCancel(Resources.InfoMsg_DifferentCapaAndVoltFromInv) == DialogResult.OK) ? 0 : -1);
                    break;
                case 3:
                    //電圧異なる旨警告
                    if (TouchPanel_Connect_Check() == 1)
                        nCheck = ((Common.dispInfoOKCancel(Resources.InfoMsg_DifferentVoltageFromInv_TP) == DialogResult.OK) ? 0 : -1);
                    else
                        nCheck = ((Common.dispInfoOKCancel(Resources.InfoMsg_DifferentVoltageFromInv) == DialogResult.OK) ? 0 : -1);
                    break;
                case 0:
                    break;
            }

            return (nCheck);
        }

        /// <summary>
        /// Invリードライトエラーリストダイアログ表示
        /// </summary>
        private unsafe void Inv_CommWrite_Dialog_Disp(int TPFlg)
        {
            // These locals are handed to the dialog by address. They stay valid because ShowDialog
            // is modal and this frame does not return until the dialog has closed.
            int nCommState = -1;                        //-1:通信中,0:通信終了,1:キャンセル中
            int nCancelFlg = 0;

            InfoDialog_CommWrite CommDia = new InfoDialog_CommWrite(0, &nCommState
                                                        , &nCancelFlg, funcCodeCollection, TPFlg);       // VGXパラメータ情報書込ﾀﾞｲｱﾛｸﾞｵﾌﾞｼﾞｪｸﾄ作成

            CommDia.StartPosition = FormStartPosition.CenterParent;                 // 親場所 中央
            CommDia.Minimum = 0;                                                    // 最低レンジ 0
            CommDia.Value = 0;                                                      // 値 0
            CommDia.Maximum = COMBO_VISIBLE_SIZE;                                   // 最大レンジ 100

            // Blocks until the dialog closes. The worker thread started by the caller runs during
            // this time.
            CommDia.ShowDialog();                                                    // VGXパラメータ情報書込ﾀﾞｲｱﾛｸﾞ表示


            nCancelFlg = 0;                                                         //
            CommDia.Dispose();

        }

        /// <summary>
        /// (g)
        /// 書き込みダイアログ表示前のチェック集
        /// </summary>
        /// <param name="TPFlg"></param>
        /// <returns></returns>
        private bool IsWriteOK(int TPFlg ,WriteType wType)
        {
            // The touch-panel path uses the write-type-aware model check; otherwise the plain
            // model check runs. Either way, a failed model check ends before any voltage/capacity
            // prompt is shown.
            if (TPFlg == 1)
            {
                if (!IsCheckTPModel(wType))
                    return (false);
            }
            else
            {
                if (!IsCheckModel())
                    //機種チェック
                    return (false);
            }


            // Runs last so the user is asked about capacity or voltage only once the model is
            // known to match.
            if (Voltage_Capacity_Check(wType) != 0)
                return (false);

            return (true);
        }

        private unsafe void Inv_CommRead_Dialog_Disp(int TPFlg)
        {
            // As in the write dialog, both flags are passed by address and live only until this
            // method returns, which happens after the modal dialog closes.
            int nCommState = 0;		                    //0:通信中,1:キャンセル中
            int nCancelFlg = 1000;                          //書込非同期処理＆ダイアログ用フラグ
            InfoDialog_CommRead CommDia = new InfoDialog_CommRead(0, &nCancelFlg
                                                        , &nCommState, funcCodeCollection, TPFlg);        // VGXパラメータ情報読込ﾀﾞｲｱﾛｸﾞｵﾌﾞｼﾞｪｸﾄ作成

            CommDia.StartPosition = FormStartPosition.CenterParent;                 // 親場所 中央
            CommDia.Minimum = 0;                                                    // 最低レンジ 0
            CommDia.Value = 0;                                                      // 値 0
            CommDia.Maximum = COMBO_VISIBLE_SIZE;                                   // 最大レンジ 100

            CommDia.ShowDialog();                                                    // VGXパラメータ情報読込ﾀﾞｲｱﾛｸﾞ表示
            // Resetting these after the dialog has closed does not affect the worker, which
            // reports through Singleton.Instance.
            nCommState = 0;                                                         //

            nCancelFlg = 0;                                                         //
            CommDia.Dispose();

        }

        /// <summary>
        /// (g)
        /// モデルチェック
        /// </summary>
        /// <returns></returns>
        private unsafe bool IsCheckModel()
        {
            try
            {
                Boolean isSameModel, isSameGeneration, isSameOptions, isCompatibilityOptions;
                Int32 nStatusCode = 0;
                Int32 nErrorCode = 0;


                string[] strModeList = API.GetModelList();
                int nModelListIndex = API.ToModelIndex(funcCodeCollection.getModelCode());

                string strSelectedModelName = strModeList[nModelListIndex];

                funcCodeCollection.IsSameModelAsInverterGeneOptCheck(&isSameModel,
                                &isSameGeneration,
                                &isSameOptions,
                                &isCompatibilityOptions,
                                &nStatusCode,
                                &nErrorCode);

            }
            catch
            {
                //モデルの取得に失敗しました。
                if (TouchPanel_Connect_Check() == 1)
                    Common.dispWarning(Resources.WarnMsg_NotGetTPModel);
                else
                    Common.dispWarning(Resources.WarnMsg_NotGetINVModel);
                return (false);
            }
            return (true);
        }


        /// <summary>
        /// (g)
        /// インバーター書き込みボタン選択時
        /// </summary>
        public void InverterWritingPreparation()
        {
            bool bResult = false;
            int nTPFlg = 0;

            nTPFlg = TouchPanel_Connect_Check();
            CIniReadCustom ini = new CIniReadCustom(Path.Combine(System.Windows.Forms.Application.StartupPath, INI_XLOADER_PATH));

            Dialog_FuncWriteSelect ChkFm = null;
            try
            {
                // The write-select dialog gets mode 1 only when the collection has the function
                // code named by the storage-select key in the loader INI. A missing code or any
                // exception falls back to mode 0.
                if (funcCodeCollection.getFuncCode(ini.GetIniString(INI_EEPROML_SECTION, INI_STORAGE_SELECT_KEY)) != null)
                    ChkFm = new Dialog_FuncWriteSelect(nTPFlg, 1);
                else
                    ChkFm = new Dialog_FuncWriteSelect(nTPFlg, 0);
            }
            catch
            {
                ChkFm = new Dialog_FuncWriteSelect(nTPFlg, 0);
            }
            ChkFm.StartPosition = FormStartPosition.CenterParent;

            Dialog_GModel GModeDlg = new Dialog_GModel(comboBox_INV.SelectedIndex, this.MdiParent);
            // The model dialog appears only when CheckH101 says so, and cancelling it aborts the
            // write before the write-select dialog is shown.
            if (GModeDlg.CheckH101())
            {
                GModeDlg.StartPosition = FormStartPosition.CenterParent;
                if (GModeDlg.ShowDialog() == DialogResult.Cancel)
                    return;
            }

            String Messages = "";
            if (ChkFm.ShowDialog() == DialogResult.OK)
            {
                // Maps the chosen radio button to nWrtFlg: 0 for changed codes, 2 for codes
                // differing from defaults, 3 for user-define groups and 1 for all codes. Both the
                // worker and the grid refresh below read this value.
                switch (ChkFm.GetRadioButton)
                {
                    case 0:
                        //現在設定値
                        if (!IsWriteOK(nTPFlg,WriteType.Changed))
                            return;
                        nWrtFlg = 0;
                        //変更分ファンクションコードのみ書き込みの確認
                        if (TouchPanel_Connect_Check() == 1)
                            Messages = Resources.InfoMsg_WriteChangeFuncCode_TP;
                        else
                            Messages = Resources.InfoMsg_WriteChangeFuncCode;
                        if (Common.dispInfoOKCancel(Messages) == DialogResult.OK)
                            bResult = true;
                        break;
                    case 1:
                        //初期値
                        if (!IsWriteOK(nTPFlg, WriteType.Default))
                            return;

                        nWrtFlg = 2;
                        //初期値から変更されたファンクションコード書き込みの確認
                        if (TouchPanel_Connect_Check() == 1)
                            Messages = Resources.InfoMsg_WriteChageInitFuncCode_TP;
                        else
                            Messages = Resources.InfoMsg_WriteChageInitFuncCode;
                        if (Common.dispInfoOKCancel(Messages) == DialogResult.OK)
                            bResult = true;
                        break;
                    case 2:
                        //ユーザーデフィン値
                        Dialog_SelectWriteUserDef selectdialog = new Dialog_SelectWriteUserDef(false, funcCodeCollection.getUserDefineNames());
                        selectdialog.StartPosition = FormStartPosition.CenterParent;
                        if (selectdialog.ShowDialog() == DialogResult.OK)
                        {
                            if (!IsWriteOK(nTPFlg, WriteType.UserDefine))
                                return;
                            // The selected groups are kept as a bit mask, which the worker passes
                            // to the write and the grid loop uses to choose rows.
                            bitArrayTargetUserDef = selectdialog.NSelectUserDef;
                            nWrtFlg = 3;
                            //ユーザーデフィン値書き込みの確認
                            if (TouchPanel_Connect_Check() == 1)
                                Messages = Resources.InfoMsg_WriteUserDefineFuncCode_TP;
                            else
                                Messages = Resources.InfoMsg_WriteUserDefineFuncCode;
                            if (Common.dispInfoOKCancel(Messages) == DialogResult.OK)
                                bResult = true;

                        }
                        selectdialog.Dispose();
                        break;
                    case 3:
                        //全てのﾌｧﾝｸｼｮﾝｺｰﾄﾞ
                        if (!IsWriteOK(nTPFlg, WriteType.All)) 
                            return;
                        nWrtFlg = 1;

                        //全ファンクションコード書き込みの確認
                        if (TouchPanel_Connect_Check() == 1)
                            Messages = Resources.InfoMsg_WriteAllFuncCode_TP;
                        else
                            Messages = Resources.InfoMsg_WriteAllFuncCode;
                        if (Common.dispInfoOKCancel(Messages) == DialogResult.OK)
                            bResult = true;
                        // For a full write to a touch panel, the user is asked to confirm when the
                        // configured communication timeout is below the touch-panel timeout in the
                        // INI (default 0). Declining cancels the write.
                        if (bResult == true && TouchPanel_Connect_Check() == 1)
                        {
                            CommunicationAPI communicationAPI = new CommunicationAPI();
                            int commType = communicationAPI.getType();
                            if (communicationAPI.getSetting(commType).nTime_Out < ini.GetIniInt(INI_TOUCHPANEL_SECTION, INI_TPTIMEOUT_KEY, 0))
                                if (Common.dispInfoOKCancel(Resources.InfoMsg_TPTimeoutSetting) != DialogResult.OK)
                                    bResult = false;
                        }
                        break;
                    default:
                        break;
                }

                // The second radio group sets y97Flg: button 0 gives 1, and button 1 or any other
                // value gives 0. The worker passes it to writeToInverter.
                switch (ChkFm.getWriteRadioButton)
                {
                    case 0:
                        y97Flg = 1;
                        break;
                    case 1:
                        y97Flg = 0;
                        break;
                    default:
                        y97Flg = 0;
                        break;
                }


                // This notice is shown whenever the write dialog was confirmed in the
                // function-safe state, even if an earlier step cancelled the write.
                if (this.stateSecretFuncSafe == SECRET_FUNCSAFE_STATE.FUNCSAFE)
                {
                    Common.dispInfoOK(Resources.InfoMsg_FuncSafeInvWrite);
                }

                //ｲﾝﾊﾞｰﾀｰ書込パスワード判定
                Int32 nType1 = 0;
                Int32 nType2 = 0;
                bool bPass = false;

                if (bResult == true)
                {
                    // The protection types are looked up from the amplifier, model and
                    // customizable setting, and checkWritePassCheck decides whether the write may
                    // go ahead.
                    bPass = Common.getPWINVProtect(nAmpNo, nKisyu,m_nCustomizableOnly, out nType1, out nType2);
                    if (!this.checkWritePassCheck(bPass, nType1, nType2))
                    {
                        bResult = false;
                    }
                }

                if (bResult == true)
                {
                    //書込スレッド開始
                    var cn = ALRIRIO.Class.Singleton.Instance;
                    // Flg is reset before the worker starts so the handshake begins from a known
                    // state, and NCancelFlg is cleared so a result left from an earlier run is not
                    // read as this one.
                    cn.Flg = -1;
                    cn.StartFlg = false;
                    cn.NCancelFlg = 0;

                    clearInvErrFlg();		//リードライトエラーフラグをクリアする

                    Thread threadInverterWriting;
                    threadInverterWriting = new Thread(new ThreadStart(InverterWriting_SubThread));
                    threadInverterWriting.Start();

                    Inv_CommWrite_Dialog_Disp(nTPFlg);                                       // VGXパラメータ情報書込ﾀﾞｲｱﾛｸﾞ表示

                    // The modal dialog has closed by now, so the worker is stopped whether or not
                    // it reached its wait loop, and its recorded NCancelFlg is reported.
                    threadInverterWriting.Abort();
                    Disp_Error_Dialog(cn.NCancelFlg);
                    InvReadWriteErrDlg(Resources.IDD_InvWriteErr_Title);

                    //カーソルをウェイトカーソルにする
                    Cursor.Current = Cursors.WaitCursor;
                    // Walks grid_no + 1 rows, so grid_no is the last row index. Each refreshed row
                    // gets the code's change flag in cell 20 and the value of cell 3 copied into
                    // cell 19.
                    for (int i = 0; i < (grid_no + 1); i++)                                       // ﾛｵﾌﾟ制御（ ｸﾞﾘｯﾄﾞ分 ）
                    {
                        WrapFuncCode fCode = funcCodeCollection.getFuncCode(i);
                        DataGridViewRow row = LET_dataGridView.Rows[i];
                        switch (nWrtFlg)
                        {
                            case 0:
                                UpdateFuncCodeDataGridViewRow(row, fCode);
                                row.Cells[20].Value = fCode.getChangeFlg();
                                row.Cells[19].Value = row.Cells[3].Value;
                                break;        // 変更分のみ実施パスならば
                            case 2:
                                // The default-values mode refreshes only rows whose value differs
                                // from the default, which matches the set that mode writes.
                                if (fCode.getValue() == fCode.getDefaltValue())
                                    continue;
                                UpdateFuncCodeDataGridViewRow(row, fCode);
                                row.Cells[20].Value = fCode.getChangeFlg();
                                row.Cells[19].Value = row.Cells[3].Value;
                                break;
                            case 3:
                                //ユーザーデフィン値
                                if ((fCode.getUserDefineBitArray() & bitArrayTargetUserDef) == 0)
                                    continue;
                                UpdateFuncCodeDataGridViewRow(row, fCode);
                                row.Cells[20].Value = fCode.getChangeFlg();
                                row.Cells[19].Value = row.Cells[3].Value;
                                break;
                            case 1:
                                //全てのﾌｧﾝｸｼｮﾝｺｰﾄﾞ
                                UpdateFuncCodeDataGridViewRow(row, fCode);
                                row.Cells[20].Value = fCode.getChangeFlg();
                                row.Cells[19].Value = row.Cells[3].Value;
                                break;

                            default:
                                continue;
                        }


                    }// ﾛｵﾌﾟ制御（ ｸﾞﾘｯﾄﾞ分 ）


                    // ｴﾗｰ報告
                    if (cn.NCancelFlg == ERROR_FUNCTION_DATA_WRITTING)	        // ﾌｧﾝｸｼｮﾝﾃﾞｰﾀの書き込みでエラーが発生した
                        Common.dispError(Resources.WarnMsg_WriteInverter);
                    else if (cn.NCancelFlg == 0)
                    {
                        // Read-back happens only after a write that returned 0 and when the
                        // dialog's check box was ticked.
                        if (ChkFm.GetCheckBox)
                        {
                            clearInvErrFlg();       //リードライトエラーフラグをクリアする
                            //ｲﾝﾊﾞｰﾀｰ書込パスワード判定
                            bPass = Common.getPWINVProtect(nAmpNo, nKisyu, m_nCustomizableOnly, out nType1, out nType2);
                            if (!checkReadPassLock(bPass,nType1,nType2))
                            {
                                return;
                            }
                            // Packs the two protection bytes into one value, high byte first, e.g.
                            // types 2 and 5 give (2 << 8) + 5 = 517.
                            m_nK221ProtectValue = (nType1 << 8) + nType2;

                            Thread threadInverterRead;
                            threadInverterRead = new Thread(new ThreadStart(InverterSettingRead_SubThread));
                            threadInverterRead.Start();

                            Inv_CommRead_Dialog_Disp(nTPFlg);

                            threadInverterRead.Abort();
                            Disp_Error_Dialog(cn.NCancelFlg);
                            InvReadWriteErrDlg(Resources.IDD_InvReadErr_Title);
                            // The row count is updated only when the read-back also succeeded.
                            if (cn.NCancelFlg == 0)
                                //カラムの列の数取得処理
                                UpdateDataGridViewRowsCount();

                        }
                    }
                    LET_dataGridView.ResumeLayout();
                    treeView_Upload();
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// インバータへ書込み（サブスレッド）処理
        /// </summary>
        public void InverterWriting_SubThread()
        {
            int commState = 0;
            var vo = Singleton.Instance;	//グローバルな変数を持ち回るクラス

            vo.Flg = 0;

            int nModelNumber = 0;

            // The model index is read from the device only when a touch panel is not reported
            // (value 1). In that case it starts at 0.
            if (API.TouchPanel_Connect_Check() != 1)
            {
                try
                {
                    nModelNumber = API.ToModelIndex(PrdAdaptor.GetKisyuFromInverter());
                }
                catch
                {
                    // A failure to read the model is reported as an unknown version, and the write
                    // below is skipped.
                    commState = ERROR_TP_UNKNOWN_VERSION;
                }
            }

            if (commState == 0)
            {
                commState = funcCodeCollection.writeToInverter(FileNamePath, nModelNumber, NAmpNo, nWrtFlg, bitArrayTargetUserDef, y97Flg);
            }
            vo.NCancelFlg = commState;

            // CONVERSION_BUFFER_SIZE is used here as a sleep time in milliseconds. This gives the
            // display side time to see Flg 0 before the handshake value is set.
            Thread.Sleep(CONVERSION_BUFFER_SIZE);

            // If the display side has already set Flg to 3, the worker sets 0 and ends. Otherwise
            // it sets 2 and spins until Flg changes or the thread is aborted after the dialog
            // closes.
            vo.Flg = vo.Flg == 3 ? 0 : 2;//表示ｽﾚｯﾄﾞから通知を受けたらOK
            while (vo.Flg == 2) ;//なにもせず、待つだけ
        }

        /// <summary>
        /// インバータから初期読込（サブスレッド）処理
        /// </summary>
        public void InverterSettingRead_SubThread()
        {

            int nCancelFlg = 0;

            var vo = Singleton.Instance;	//グローバルな変数を持ち回るクラス

            //現在の機種検索
            int nPass1 = 0;
            int nPass2 = 0;
            //ｲﾝﾊﾞｰﾀｰ書込パスワード判定
            bool bPass = Common.getPWINVProtect(nAmpNo, nKisyu, m_nCustomizableOnly, out nPass1, out nPass2);
            // Packs the protection types as high and low byte. The same two values are passed to
            // the read as single bytes.
            m_nK221ProtectValue = (nPass1 << 8) + nPass2;

            int nModelNumber = API.ToModelIndex(PrdAdaptor.GetKisyuFromInverter());

            // ﾌｧﾝｸｼｮﾝｺｰﾄﾞﾃﾞｰﾀをｲﾝﾊﾞｰﾀから読込む
            nCancelFlg = funcCodeCollection.
                readFromInverter(FileNamePath, nModelNumber, NAmpNo, m_nCustomizableOnly, (byte)nPass1, (byte)nPass2);

            vo.NCancelFlg = nCancelFlg;

            vo.Flg = 0;
            Thread.Sleep(CONVERSION_BUFFER_SIZE);

            vo.Flg = vo.Flg == 3 ? 0 : 2;//表示ｽﾚｯﾄﾞから通知を受けたらOK
            while (vo.Flg == 2) ;//なにもせず、待つだけ

        }



        /// <summary>
        /// インバータ書き込み専用(V7 UCM 通常UCMマクロの初期化でも使用予定)
        /// </summary>
        public int Close_InverterWritingPreparation()
        {
            int TPFlg = 0;
            //インバータ書き込みボタン選択時

            //OVL7
            Dialog_GModel GModeDlg = new Dialog_GModel(comboBox_INV.SelectedIndex, this.MdiParent);
            if (GModeDlg.CheckH101())
            {
                GModeDlg.StartPosition = FormStartPosition.CenterParent;
                if (GModeDlg.ShowDialog() == DialogResult.Cancel)
                    return -1;
            }

            try
            {
                // A model mismatch stops the write with a warning. An exception while comparing
                // gives the could-not-get-model warning instead.
                if (!funcCodeCollection.IsSameModelAsInverter())
                {
                    if (TouchPanel_Connect_Check() == 1)
                        Common.dispWarning(Resources.WarnMsg_DifferentTPModel);
                    else
                        Common.dispWarning(Resources.WarnMsg_DifferentInvModel);
                    return -1;
                }
            }
            catch
            {
                if (TouchPanel_Connect_Check() == 1)
                    Common.dispWarning(Resources.WarnMsg_NotGetTPModel);
                else
                    Common.dispWarning(Resources.WarnMsg_NotGetINVModel);
                return -1;
            }

            TPFlg = TouchPanel_Connect_Check();
            //電圧/容量アンプチェック
            if (Voltage_Capacity_Check(WriteType.Changed) != 0)
                return -1;

            //**********変更分のみパスに設定*************
            nWrtFlg = 0;

            //書込スレッド開始
            var vo = Singleton.Instance;	//グローバルな変数を持ち回るクラス
            vo.Flg = -1;
            vo.StartFlg = false;
            vo.NCancelFlg = 0;

            clearInvErrFlg();		//リードライトエラーフラグをクリアする

            Thread threadInverterWriting;
            threadInverterWriting = new Thread(new ThreadStart(InverterWriting_SubThread));
            threadInverterWriting.Start();

            Inv_CommWrite_Dialog_Disp(TPFlg);                                       // VGXパラメータ情報書込ﾀﾞｲｱﾛｸﾞ表示

            threadInverterWriting.Abort();
            Disp_Error_Dialog(vo.NCancelFlg);
            InvReadWriteErrDlg(Resources.IDD_InvWriteErr_Title);

            // With nWrtFlg at 0, every row from 0 to grid_no is refreshed, with the same cell
            // updates as in the interactive write.
            for (int i = 0; i < (grid_no + 1); i++)                                       // ﾛｵﾌﾟ制御（ ｸﾞﾘｯﾄﾞ分 ）
            {
                WrapFuncCode fCode = funcCodeCollection.getFuncCode(i);
                DataGridViewRow row = LET_dataGridView.Rows[i];
                switch (nWrtFlg)
                {
                    case 0:
                        UpdateFuncCodeDataGridViewRow(row, fCode);
                        row.Cells[20].Value = fCode.getChangeFlg();
                        row.Cells[19].Value = row.Cells[3].Value;
                        break;        // 変更分のみ実施パスならば
                    case 2:
                        if (fCode.getValue() == fCode.getDefaltValue())
                            continue;
                        UpdateFuncCodeDataGridViewRow(row, fCode);
                        row.Cells[20].Value = fCode.getChangeFlg();
                        row.Cells[19].Value = row.Cells[3].Value;
                        break;
                    case 3:
                        //ユーザーデフィン値
                        if ((fCode.getUserDefineBitArray() & bitArrayTargetUserDef) == 0)
                            continue;
                        UpdateFuncCodeDataGridViewRow(row, fCode);
                        row.Cells[20].Value = fCode.getChangeFlg();
                        row.Cells[19].Value = row.Cells[3].Value;
                        break;
                    case 1:
                        //全てのﾌｧﾝｸｼｮﾝｺｰﾄﾞ
                        UpdateFuncCodeDataGridViewRow(row, fCode);
                        row.Cells[20].Value = fCode.getChangeFlg();
                        row.Cells[19].Value = row.Cells[3].Value;
                        break;

                    default:
                        continue;
                }


            }// ﾛｵﾌﾟ制御（ ｸﾞﾘｯﾄﾞ分 ）

            // -1 here marks a finished write for the return value and replaces the mode value,
            // which is not used again in this method.
            if (vo.NCancelFlg == 0)
                nWrtFlg = -1;


            LET_dataGridView.ResumeLayout();
            treeView_Upload();
            return nWrtFlg;
        }

        /// <summary>
        /// 読込み全て、変更のみ、ハスユニ実行時
        /// </summary>
        public void InverterReadingPreparation()
        {
            //インバータからﾌｧﾝｸｼｮﾝｺｰﾄﾞ読みこみ処理する

            int nTPFlg = TouchPanel_Connect_Check();

            String Messages;

            // Only 0 picks the inverter message. A touch-panel result of 1, and the -1 failure
            // result, both show the touch-panel message.
            if (nTPFlg == 0)
                Messages = Resources.InfoMsg_InvRead;
            else
                Messages = Resources.InfoMsg_TPRead;

            //インバータから読み込み処理の確認
            if (Common.dispInfoOKCancel(Messages) != DialogResult.OK)
                return;

            //機種チェック
            if (!IsCheckModel())
                return;

            //20131126 個別溶接機対応 Start
            //ｲﾝﾊﾞｰﾀｰ書込パスワード判定
            Int32 nType1 = 0;
            Int32 nType2 = 0;
            bool bPass = Common.getPWINVProtect(nAmpNo, nKisyu,m_nCustomizableOnly, out nType1, out nType2);
            if (!checkReadPassLock(bPass, nType1,nType2))
            {
                return;
            }
            //20131126 個別溶接機対応 End

            var vo = Singleton.Instance;	//グローバルな変数を持ち回るクラス
            // Unlike the write flow, Flg starts at 0 here, which is the state the read worker also
            // sets before its handshake.
            vo.Flg = 0;
            vo.StartFlg = false;
            vo.NCancelFlg = 0;

            clearInvErrFlg();		//リードライトエラーフラグをクリアする

            Thread threadInverterReading;
            threadInverterReading = new Thread(new ThreadStart(InverterReading_SubThread));
            threadInverterReading.Start();

            Inv_CommRead_Dialog_Disp(nTPFlg);

            threadInverterReading.Abort();
            Disp_Error_Dialog(vo.NCancelFlg);
            InvReadWriteErrDlg(Resources.IDD_InvReadErr_Title);
            //カーソルをウェイトカーソルにする
            Cursor.Current = Cursors.WaitCursor;

            //20130122 データグリッドビューを毎回再生成しないよう処理追加分 Start
            //現在行
            UpdateDataGridViewRowsCount();
            //20130122 データグリッドビューを毎回再生成しないよう処理追加分 End
            LET_dataGridView.ResumeLayout();

            //フォームタイトルのチェンジ
            setVoltIndex();
            setCapaIndex();


            // Reloads the definition data with the current model, initial-set, voltage and
            // capacity numbers, after setVoltIndex and setCapaIndex have updated the rating state.
            funcCodeCollection.changeDefineFile(funcCodeCollection.getOpenDspFile(), NKisyu, NInitSetVal,
                    NVolt, NCapa, m_nCustomizableOnly);

            // Passes the collection's own path back into it.
            funcCodeCollection.setFilePath(funcCodeCollection.getFilePath());
            FIT_UpLoad_DataGridView();
            LET_dataGridView.ResumeLayout();
            treeView_Upload();
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// インバータから初期読込（サブスレッド）処理
        /// </summary>
        public void InverterReading_SubThread()
        {

            int nCancelFlg = 0;

            var vo = Singleton.Instance;	//グローバルな変数を持ち回るクラス

            //現在の機種検索
            //20131126 個別溶接機対応 Start
            int nPass1=0;
            int nPass2=0;
            //ｲﾝﾊﾞｰﾀｰ書込パスワード判定
            bool bPass = Common.getPWINVProtect(nAmpNo, nKisyu,m_nCustomizableOnly, out nPass1,out nPass2);
            m_nK221ProtectValue = (nPass1 << 8) + nPass2;

            int nModelNumber = API.ToModelIndex(PrdAdaptor.GetKisyuFromInverter());

            //トレースバックモードかどうか
            if (isTraceBackMode)
            {
                // ﾌｧﾝｸｼｮﾝｺｰﾄﾞﾃﾞｰﾀをｲﾝﾊﾞｰﾀから読込む
                nCancelFlg = funcCodeCollection.readTraceBackFromInverter(FileNamePath, nModelNumber, NAmpNo,m_nCustomizableOnly,(byte)nPass1,(byte)nPass2);
            }
            else if (isExistMode)
            {
                nCancelFlg = funcCodeCollection.readExistFromInverter(FileNamePath, nModelNumber, NAmpNo, m_nCustomizableOnly, (byte)nPass1, (byte)nPass2);
            }
            else
            {
                // ﾌｧﾝｸｼｮﾝｺｰﾄﾞﾃﾞｰﾀをｲﾝﾊﾞｰﾀから読込む
                nCancelFlg = funcCodeCollection.readFromInverter(FileNamePath, nModelNumber, NAmpNo, m_nCustomizableOnly, (byte)nPass1, (byte)nPass2);
            }

            // On failure the result is stored and Flg set to 2 at once, without the sleep and
            // wait, so the display side can see the error right away.
            if (nCancelFlg != 0 )
            {
                vo.Flg = 2;                //表示スレッド終了処理
                vo.NCancelFlg = nCancelFlg;
                return;
            }
            vo.Flg = 0;
            Thread.Sleep(CONVERSION_BUFFER_SIZE);

            // Same handshake as the write worker. NCancelFlg is stored only after the wait ends,
            // and on this path it is always 0.
            vo.Flg = vo.Flg == 3 ? 0 : 2;//表示ｽﾚｯﾄﾞから通知を受けたらOK

            while (vo.Flg == 2) ;//なにもせず、待つだけ

            vo.NCancelFlg = nCancelFlg;
        }




        /// <summary>
        /// 初期化初期読込み専用
        /// </summary>
        public int InverterReading_Init_Preparation()
        {
            //インバータからﾌｧﾝｸｼｮﾝｺｰﾄﾞ読みこみ処理する

            int TPFlg = TouchPanel_Connect_Check();

            //20131126 個別溶接機対応 Start
            //ｲﾝﾊﾞｰﾀｰ書込パスワード判定
            Int32 nType1 = 0;
            Int32 nType2 = 0;
            bool bPass = Common.getPWINVProtect(nAmpNo, nKisyu,m_nCustomizableOnly, out nType1, out nType2);
            if (!checkReadPassLock(bPass, nType1, nType2))
            {
                return -2;
            }
            //20131126 個別溶接機対応 End


            var vo = Singleton.Instance;	//グローバルな変数を持ち回るクラス
            // Flg 0 and StartFlg false are the starting state the worker and dialog expect, and
            // NCancelFlg is cleared so a stale error is not reported.
            vo.Flg = 0;                             //通信辞せてフラグ 0:スレッド起動/表示ﾀﾞｲｱﾛｸﾞ表示
            vo.StartFlg = false;                    //スレッド通知辞せて
            vo.NCancelFlg = 0;                      //通知

            clearInvErrFlg();		//リードライトエラーフラグをクリアする

            Thread threadInverterReading;
            threadInverterReading = new Thread(new ThreadStart(InverterReading_SubThread));
            threadInverterReading.Start();

            Inv_CommRead_Dialog_Disp(TPFlg);

            threadInverterReading.Abort();
            Disp_Error_Dialog(vo.NCancelFlg);

            // No grid refresh happens here, so the caller decides what to do with the returned
            // code.
            return vo.NCancelFlg;
        }


        /// <summary>
        /// 比較用読込み
        /// </summary>
        public unsafe int Comp_InverterReading_Preparation()
        { 
            int TPFlg = 0;
            int RomNo = 0;			//Rom情報

            //機種チェック
            try
    {
                Boolean isSameModel, isSameGeneration, isSameOptions, isCompatibilityOptions;
                Int32 nStatusCode = 0;
                Int32 nErrorCode = 0;


                string[] strModeList = API.GetModelList();
                int nModelListIndex = API.ToModelIndex(funcCodeCollection.getModelCode());

                string strSelectedModelName = strModeList[nModelListIndex];

                funcCodeCollection.IsSameModelAsInverterGeneOptCheck(&isSameModel,
                                &isSameGeneration,
                                &isSameOptions,
                                &isCompatibilityOptions,
                                &nStatusCode,
                                &nErrorCode);

            }
            catch
            {
                //モデルの取得に失敗しました。
                if (TouchPanel_Connect_Check() == 1)
                    Common.dispWarning(Resources.WarnMsg_NotGetTPModel);
                else
                    Common.dispWarning(Resources.WarnMsg_NotGetINVModel);
                // 12 is returned only on this path, which lets callers tell a model-read failure
                // apart from the password result -2.
                return 12;
            }

            TPFlg = TouchPanel_Connect_Check();

            // The ROM check shows its own warning when the loader call fails, and the read
            // continues either way.
            Rom_Version_Check(TPFlg, &RomNo);


            //20131126 個別溶接機対応 Start
            //ｲﾝﾊﾞｰﾀｰ書込パスワード判定
            Int32 nType1 = 0;
            Int32 nType2 = 0;
            bool bPass = Common.getPWINVProtect(nAmpNo, nKisyu, m_nCustomizableOnly, out nType1, out nType2);
            if (!checkReadPassLock(bPass, nType1, nType2))
            {
                return -2;
            }
            //20131126 個別溶接機対応 End

            var vo = Singleton.Instance;	//グローバルな変数を持ち回るクラス
            vo.Flg = 0;
            vo.StartFlg = false;
            vo.NCancelFlg = 0;

            clearInvErrFlg();		//リードライトエラーフラグをクリアする

            Thread threadInverterReading;
            // Uses the comparison worker, which keeps the read data apart from the normal read
            // path.
            threadInverterReading = new Thread(new ThreadStart(Comp_InverterReading_SubThread));
            threadInverterReading.Start();

            Inv_CommRead_Dialog_Disp(TPFlg);

            threadInverterReading.Abort();
            //カーソルをウェイトカーソルにする
            Cursor.Current = Cursors.WaitCursor;

            vo = ALRIRIO.Class.Singleton.Instance;

            Disp_Error_Dialog(vo.NCancelFlg);

            // The comparison grid is built and filtered only after a successful read. A failed
            // read leaves the grid as it was apart from the layout resume.
            if (vo.NCancelFlg == 0)
            {
                LET_DataGridView_Comp();
                LET_DataGridView_CompChangeColumns(true);

                //比較
                FilterComparison();


            }


            LET_dataGridView.ResumeLayout();
            Cursor.Current = Cursors.Default;
            return 0;
        }
    }
}
