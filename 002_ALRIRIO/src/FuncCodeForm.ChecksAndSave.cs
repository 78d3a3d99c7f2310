/*
 * Reads parameter values from an inverter or a touch panel, checks password protection before
 * reads and writes, lists per-code communication errors, saves the function code collection to
 * compressed or CSV files, and fills the auto-tuning tab. A read runs on a worker thread while the
 * UI thread shows a modal progress dialog, and the two coordinate through the shared Singleton
 * fields Flg, StartFlg and NCancelFlg. Each read path takes the same order: password check, reset
 * of the Singleton and of the per-code error flags, thread start, dialog, then error dialogs, grid
 * and tree refresh, and voltage and capacity indexes. Saves go to a temporary file in the target
 * folder that CompressionFile then turns into the final file, and the last save folder is kept in
 * the SaveDirectory setting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace ALRIRIO
{
    public partial class FuncCodeForm : Form
    {
        #region 文字配列群

        #endregion

        #region 定数



        #endregion

        #region プロパティ


        #endregion

        #region 定義

        #endregion

        #region 変数


        #endregion

        #region 読出し書込み

        /// <summary>
        /// サブスレッド処理
        /// </summary>
        public void Comp_InverterReading_SubThread()
        {
            Int32 nRet = (Int32)(WrapFuncCode.CANCELFLAG.COMM_READ_OK);   // 戻り値
            ALRIRIO.Class.Singleton _singleton = Class.Singleton.Instance;

            Int32 nK221Upper = 0;   // K221上位
            Int32 nK221Lower = 0;   // K221下位

            // Fills the K221 upper and lower bytes from the inverter's protection state, so they
            // can be passed to the comparison below.
            Common.getPWINVProtect( nAmpNo, nKisyu, m_nCustomizableOnly , out nK221Upper, out nK221Lower);

            // The secret level, the model index of the connected inverter's kisyu, the amp number
            // and the customizable-only flag select which codes compareToInverter reads. The Byte
            // casts keep only the low 8 bits of each K221 part.
            Int32 iSecret = (Int32)(stateSecretDecode);
            int nKisyuApply = API.ToModelIndex(PrdAdaptor.GetKisyuFromInverter());
            nRet = funcCodeCollection.compareToInverter(nKisyuApply, NAmpNo, iSecret, m_nCustomizableOnly, (Byte)nK221Upper, (Byte)nK221Lower);
            // On any result other than COMM_READ_OK, the thread reports READ_ERROR and the result
            // code through the Singleton and returns before the per-code error dialog is shown.
            if (nRet != (Int32)WrapFuncCode.CANCELFLAG.COMM_READ_OK)
            {
                _singleton.Flg        = (Int32)Class.Singleton.ThreadType.READ_ERROR;
                _singleton.NCancelFlg = nRet;
                return;
            }
            // On success, Flg is first set to READ_OK, and the per-code errors are listed before
            // the final flag is chosen.
            _singleton.Flg = (Int32)Class.Singleton.ThreadType.READ_OK;
            InvReadWriteErrDlg(Properties.Resources.IDD_InvReadErr_Title);
            Thread.Sleep(500);
            // After the pause, Flg becomes READ_OK only if another thread has set it to WRITE_OK
            // in the meantime; otherwise it becomes READ_ERROR.
            _singleton.Flg = (_singleton.Flg == (Int32)Class.Singleton.ThreadType.WRITE_OK) ? (Int32)(Class.Singleton.ThreadType.READ_OK) : (Int32)Class.Singleton.ThreadType.READ_ERROR;

            // Spins until another thread moves Flg away from READ_ERROR.
            do
            {
                //動作が終わるまでループする
            } while (_singleton.Flg == (Int32)Class.Singleton.ThreadType.READ_ERROR);
            // On this path nRet still holds COMM_READ_OK, so the UI side reads a success code from
            // NCancelFlg.
            _singleton.NCancelFlg = nRet;
        }

        /// <summary>
        /// Runs a model-only read from the inverter. Returns CANCEL when the password check refuses
        /// the read; otherwise it returns COMM_READ_OK, and the outcome of the read is left in the
        /// Singleton's NCancelFlg.
        /// </summary>
        public int Initialize_InverterReading_Preparation()
        {
            Int32 nRet = (Int32)(WrapFuncCode.CANCELFLAG.COMM_READ_OK);   // 戻り値
            Int32 nK221Upper = 0;   // K221上位
            Int32 nK221Lower = 0;   // K221下位

            // The bool tells whether the inverter has password protection, and the out values are
            // the K221 bytes that checkReadPassLock tests.
            bool bPW = Common.getPWINVProtect(nAmpNo, nKisyu, m_nCustomizableOnly , out nK221Upper, out nK221Lower);
            if (checkReadPassLock(bPW, nK221Upper, nK221Lower) == false)
            {
                return (Int32)WrapFuncCode.CANCELFLAG.CANCEL;
            }

            // The Singleton is reset before the thread starts, so that the dialog and the worker
            // do not see the flags of an earlier run.
            ALRIRIO.Class.Singleton _singleton = Class.Singleton.Instance;

            //サブスレッドの起動
            _singleton.Flg = (Int32)Class.Singleton.ThreadType.TARGET_FLAG;     //処理フラグ
            _singleton.StartFlg = false;    //実行状態
            _singleton.NCancelFlg = (Int32)WrapFuncCode.CANCELFLAG.COMM_READ_OK;  //キャンセルフラグ

            // Clears per-code error flags so that InvReadWriteErrDlg lists only errors from this
            // read.
            clearInvErrFlg();

            // Inv_CommRead_Dialog_Disp blocks until its dialog closes, and the worker thread is
            // aborted only after that.
            Thread td = new Thread(new ThreadStart(InverterReading_SubThread));
            td.Start();
            //ダイアログ
            Inv_CommRead_Dialog_Disp((Int32)PrdAdaptor.Info_kind.MODEL_ONLY);
            td.Abort();

            // Shows the overall result from NCancelFlg first, and then the list of per-code
            // errors.
            Disp_Error_Dialog(_singleton.NCancelFlg);
            InvReadWriteErrDlg(Properties.Resources.IDD_InvReadErr_Title);
            Cursor.Current = Cursors.WaitCursor;
            // The grid row count is refreshed only after a successful read; the indexes and the
            // tree below are refreshed in every case.
            if (_singleton.NCancelFlg == (Int32)WrapFuncCode.CANCELFLAG.COMM_READ_OK)
            {
                //一覧リストに表示
                UpdateDataGridViewRowsCount();
            }
            // setVoltIndex must run before setCapaIndex, because the capacity lookup takes NVolt
            // as an input.
            setVoltIndex();
            setCapaIndex();
            //リストの再描画
            LET_dataGridView.ResumeLayout();

            treeView_Upload();
            Cursor.Current = Cursors.Default;

            return nRet;
        }
        /// <summary>
        /// Resets the error flag and error code of every code, by index from 0 to
        /// getSizeAllFuncCode() - 1, then clears the collection's communication data.
        /// </summary>
        private void clearInvErrFlg()
        {
            int i = 0;
            for (i = 0; i < funcCodeCollection.getSizeAllFuncCode(); ++i)
            {
                WrapFuncCode fc = funcCodeCollection.getFuncCode(i);
                fc.setErrorFlg(0);
                fc.setErrorCode(0);
            }
            funcCodeCollection.clearCommunicationData(); //エラーフラグを持つデータクラスのクリア
        }

        /// <summary>
        /// The API writes the voltage index through the pointer to the local. The local starts at
        /// 0, so NVolt becomes 0 if the API leaves it unchanged.
        /// </summary>
        private unsafe void setVoltIndex()
        {
            int iVoltIndex = 0;
            API.Loader_Func_Volt_INDEX_Get(funcCodeCollection.getVoltage(), funcCodeCollection.getRegion(), NKisyu, &iVoltIndex);
            NVolt = iVoltIndex;
        }

        /// <summary>
        /// Same pattern as setVoltIndex, with NVolt as an extra input, so NVolt must be current
        /// before this call.
        /// </summary>
        private unsafe void setCapaIndex()
        {
            int iCapaIndex = 0;
            API.Loader_Func_Capa_INDEX_Get(funcCodeCollection.getCapacity(), funcCodeCollection.getRegion(), NKisyu, NVolt, &iCapaIndex);
            NCapa = iCapaIndex;
        }

        /// <summary>
        /// Write時のエラーダイアログ表示
        /// </summary>
        /// <param name="Msg"></param>
        private void InvReadWriteErrDlg(String Msg)
        {
            int iCnt = 0;
            bool bSFPass = false;
            ushort usSFCodeData = 0;
            ErrorDialog_WriteReadErr dlg = new ErrorDialog_WriteReadErr(Msg);
            dlg.StartPosition = FormStartPosition.CenterParent;

            foreach (WrapFuncCode objFuncCode in funcCodeCollection.getFuncCodes())
            {
                // Skips codes without an error code and codes whose secret level IsDispSecret
                // hides.
                if (objFuncCode.getErrorCode() == 0 || (IsDispSecret(objFuncCode.getSecret()) == false))
                {
                    iCnt += 1;
                    continue;
                }

                // A code with the READ communication flag or the initial "SF" triggers one read of
                // SF00 for the whole loop. If that read throws, usSFCodeData stays 0.
                if (objFuncCode.getCommunicationFlg() == (byte)Common.AccessFlg.READ || objFuncCode.getInitial() == ("SF"))
                {
                    //SFコードのパスワード保護チェックは1回だけ行う。
                    if (bSFPass == false)
                    {
                        try
                        {
                            //SFコードの読み出し
                            usSFCodeData = PrdAdaptor.ReadFuncCode("SF00");
                        }
                        catch
                        {
                            //エラーの場合、例外値が返ってくる
                        }
                        bSFPass = true;
                    }
                }

                string sErrMsg;

                //SFコードのエラーの場合で、パスワードのロックされている場合
                if (bSFPass == true && usSFCodeData == 0)
                {
                    sErrMsg = Properties.Resources.WarnMsg_SFPasswordProtection;
                }
                else
                {
                    sErrMsg = GetErrorMessage(objFuncCode.getErrorCode());
                }

                //キャンセルエラーの場合は、リードエラーダイアログに表示しない
                //※バックアップ対象ファンクションコードがない場合
                if (objFuncCode.getErrorCode() != (Int32)WrapFuncCode.CANCELFLAG.COMM_FILESWITCH_OUTRANGE)
                {
                    dlg.WriteReadErr_setgrid(objFuncCode.getCode(), objFuncCode.getName(), sErrMsg);
                }
                iCnt += 1;
            }
            if (dlg.WriteReadErr_count() != 0)
            {
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// The model lookup is run only to see whether it throws. An index outside the model list
        /// also throws, and any failure shows a warning worded for the touch panel or the inverter
        /// and returns EXR_INFO_ERROR. Otherwise the result of FuncSafeInit is returned.
        /// </summary>
        public unsafe int FuncSafe_Initialize_Inverter(int nIndex, string sText, Int32 process)
        {
            try
            {
                int iSelectModel = API.ToModelIndex(funcCodeCollection.getModelCode());
                string sModelTP = API.GetModelList()[iSelectModel];
                bool bModel = false;
                bool bGeneration = false;
                bool bOptional = false;
                bool bFileModel = false;
                int iInvigmtKisyu = 0;
                int iFileKisyu = 0;
                funcCodeCollection.IsSameModelAsInverterGeneOptCheck(out bModel, out bGeneration, out bOptional, out bFileModel,
                         out iInvigmtKisyu, out iFileKisyu);
            }
            catch
            {
                //"モデルの取得に失敗しました。"
                if (TouchPanel_Connect_Check() == 1)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_NotGetTPModel);//タッチパネルの場合は「タッチパネルからモデルの取得に失敗しました。」
                }
                else
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_NotGetINVModel);//注意
                }
                return (Int32)(API.ERROR_INFO.EXR_INFO_ERROR);
            }

            int nCommType = TouchPanel_Connect_Check();
            return funcCodeCollection.FuncSafeInit(nIndex, NKisyu, NAmpNo, process, sText);
        }
        /// <summary>
        /// インバータ既存値の読出し(画面起動時)
        /// </summary>
        public void InverterExistReadingPreparation()
        {
            int nCommType = 0; //タッチパネル接続でない場合はINV
            string sInfoMsg = "";

            // 0 means a direct inverter connection, and any other value selects the touch panel
            // message. The same value is passed on to the read dialog.
            nCommType = TouchPanel_Connect_Check();
            if (nCommType == 0)
            {
                sInfoMsg = Properties.Resources.InfoMsg_InvExistRead;
            }
            else
            {
                sInfoMsg = Properties.Resources.InfoMsg_TPExistRead;
            }

            //確認ダイヤログ
            if (Common.dispInfoOKCancel(sInfoMsg) != DialogResult.OK)
            {
                return;
            }

            // Stops when the model check fails or is declined, before any password check or read.
            if (IsCheckModel() == false)
            {
                return;
            }
            Int32 nK221Upper = 0;   // K221上位
            Int32 nK221Lower = 0;   // K221下位

            bool bPW = Common.getPWINVProtect(nAmpNo, nKisyu, m_nCustomizableOnly, out nK221Upper, out nK221Lower);
            if (checkReadPassLock(bPW, nK221Upper, nK221Lower) == false)
            {
                return;
            }

            // Same start-up of the worker and dialog as in Initialize_InverterReading_Preparation,
            // except that the dialog gets the connection type instead of MODEL_ONLY.
            ALRIRIO.Class.Singleton _singleton = Class.Singleton.Instance;

            //サブスレッドの起動
            _singleton.Flg = (Int32)Class.Singleton.ThreadType.TARGET_FLAG;     //処理フラグ
            _singleton.StartFlg = false;    //実行状態
            _singleton.NCancelFlg = (Int32)WrapFuncCode.CANCELFLAG.COMM_READ_OK;  //キャンセルフラグ

            clearInvErrFlg();

            Thread td = new Thread(new ThreadStart(InverterReading_SubThread));
            td.Start();
            //ダイアログ
            Inv_CommRead_Dialog_Disp(nCommType);
            td.Abort();

            Disp_Error_Dialog(_singleton.NCancelFlg);
            InvReadWriteErrDlg(Properties.Resources.IDD_InvReadErr_Title);
            Cursor.Current = Cursors.WaitCursor;
            // Unlike the model-only read, this path applies the XML cancel flags and refreshes the
            // grid whatever the read result was.
            setExistCancelFlag();
            //一覧リストに表示
            UpdateDataGridViewRowsCount();
            //リストの再描画
            LET_dataGridView.ResumeLayout();

            setVoltIndex();
            setCapaIndex();

            treeView_Upload();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// TP接続時にモデル担保判定
        /// </summary>
        /// <param name="wType"></param>
        /// <returns></returns>
        private unsafe bool IsCheckTPModel(WriteType wType)
        {
            try
            {
                int iSelectModel = API.ToModelIndex(funcCodeCollection.getModelCode());
                string sModel    = API.GetModelList()[iSelectModel];
                bool bModel = false;
                bool bGeneration = false;
                bool bOptional = false;
                bool bFileModel = false;
                int iInvigmtKisyu = 0;
                int iFileKisyu = 0;
                string sErrMsg = funcCodeCollection.IsSameModelAsInverterGeneOptCheck(out bModel, out bGeneration, out bOptional, out bFileModel, 
                        out iInvigmtKisyu, out iFileKisyu);
                // A mismatch is either a different model or a different kisyu number, even when
                // the model matches.
                if ((bModel == false) || (iFileKisyu != iInvigmtKisyu))
                {
                    if (wType != WriteType.All)
                    {
                        Common.dispWarning( string.Format(string.Format( Properties.Resources.WarnMsg_TP_DifferentKisyu, sModel, iFileKisyu.ToString("X"), sErrMsg, iInvigmtKisyu.ToString("X"))));
                        return false;
                    }
                }
            }
            catch
            {
                if (TouchPanel_Connect_Check() == 1)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_NotGetTPModel);//タッチパネルの場合は「タッチパネルからモデルの取得に失敗しました。」
                }
                else
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_NotGetINVModel);//注意
                }
                return false;
            }
            return true;
        }


        /// <summary>
        /// K222、F00パラメータの確認
        /// </summary>
        /// <param name="bPW"></param>
        /// <param name="nK221Upper"></param>
        /// <param name="nK221Lower"></param>
        /// <returns></returns>
        private bool checkReadPassLock(bool bPW, int nK221Upper, int nK221Lower)
        {
            string sKisyuIni = Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu));
    
            CIniReadCustom ini = new CIniReadCustom(sKisyuIni);
    
            string sFNC_P_LOCK = ini.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_FNCF00);
    
            if (bPW == true)        //インバータパスワードの保護あり
            {
                // Tests bit 1 of each K221 byte. For example, an upper byte of 0x03 gives 0x03 &
                // 0x2 = 2, so the user is asked, and Cancel refuses the read.
                if (((nK221Upper & 0x2) == 0x2) || ((nK221Lower & 0x2) == 0x2))//パスワード保護回数に達するおそれのある値の場合
                {
                    //読み出ししますか？
                    if (Common.dispInfoOKCancel(Properties.Resources.InfoMsg_PassProtectLimit) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            else    //インバータパスワードの保護解除状態の場合 
            {
                UInt16 nLockValue = 0;
                try
                {
                    nLockValue = 0;
                    // If the read throws, nLockValue stays 0, which counts as unlocked.
                    Int32 nRet = PrdAdaptor.ReadFuncCode(PrdAdaptor.ReadKyoku(), sFNC_P_LOCK, ref nLockValue);
                }
                catch
                {
                    //エラーの場合、例外値が返ってくる。
                }
                // Both tests are true exactly when bit 15 is set. For example, 0x9000 gives nibble
                // 9 and is locked, while 0x1000 gives nibble 1 and is not. A lock refuses the read
                // without a message.
                if ( ( (nLockValue >> 12) & 0x9 ) == 0x9 ||
                     ( (nLockValue >> 12) & 0x8 ) == 0x8) //ロック中の場合
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// K222、F00パラメータの確認
        /// </summary>
        /// <param name="bPW"></param>
        /// <param name="nINVK221Upper"></param>
        /// <param name="nINVK221Lower"></param>
        /// <returns></returns>
        private bool checkWritePassCheck(bool bPW, int nINVK221Upper, int nINVK221Lower)
        {
            bool bRet = true;
            string sKisyuIni = Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu));

            CIniReadCustom ini = new CIniReadCustom(sKisyuIni);
            string sFNC_K221 = "";
    
            // When m_nCustomizableOnly is 1 the K222 key names the code, otherwise the K221 key.
            if (m_nCustomizableOnly == 1)
            {
                sFNC_K221 = ini.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_FNCK222);
            }
            else
            {
                sFNC_K221 = ini.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_FNCK221);
            }

            string sFNC_P_LOCK = ini.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_FNCF00);


            //担保対象の機種ファイルか判断する。
            UInt16 nFuncCode_Value = 0;

            //K222の存在チェック
            WrapFuncCode objFC = null;
            // A failed lookup or value read leaves objFC null, which sends protected inverters to
            // the lock-code branch below.
            try
            {
                objFC = funcCodeCollection.getFuncCode(sFNC_K221);
                nFuncCode_Value = (UInt16)objFC.getValue();
            }
            catch
            {
                objFC = null;
            }
            if (bPW == true && objFC != null)
            {
                // Splits the stored 16-bit value, for example 0x0302 into upper 3 and lower 2, to
                // compare it with the inverter's bytes.
                int nUpper = (nFuncCode_Value >> 8) & 0xFF;   // K221上位
                int nLower = (nFuncCode_Value & 0xFF);        // K221下位

                // When the bytes differ, the user decides: OK allows the write and Cancel refuses
                // it.
                if (nINVK221Upper != nUpper || nINVK221Lower != nLower)
                {
                    //書き込みしますか？
                    if (Common.dispInfoOKCancel(Properties.Resources.InfoMsg_PassWriteCheck) == DialogResult.Cancel)
                    {
                        bRet = false;
                    }
                    else
                    {
                        bRet = true;
                    }
                }
                else //記録時と機器のパスワードが同じ場合
                {
                    bRet = true;
                }
            }
            else //インバータパスワードの保護解除状態の場合 
            {
                UInt16 nLockValue = 0;
                try
                {
                    nLockValue = 0;
                    Int32 nRet = PrdAdaptor.ReadFuncCode(PrdAdaptor.ReadKyoku(), sFNC_P_LOCK, ref nLockValue);
                    //エラーの場合、例外値が返ってくる。
                }
                catch
                {
                    // A failed read is treated as value 0, which counts as unlocked.
                    nLockValue = 0;
                }
                // True exactly when bit 15 of the lock value is set, as in checkReadPassLock.
                if ( ( (nLockValue >> 12) & 0x9 ) == 0x9 ||
                     ( (nLockValue >> 12) & 0x8 ) == 0x8) //ロック中の場合
                {
                    Common.dispInfoOK(Properties.Resources.InfoMsg_PassProtectCancel);
                    bRet = false;
                }
            }
            return bRet;
        }
        /// <summary>
        /// Verup、バックアップキャンセルの表示
        /// </summary>
        private void setExistCancelFlag()
        {
            ALRIRIO.Class.ExistFlagCancelXml existXml = new Class.ExistFlagCancelXml(API.ToKisyuApply(nKisyu));
            foreach (WrapFuncCode objFuncCode in funcCodeCollection.getFuncCodes())
            {
                byte cancelFlag = 0;
                if (existXml.TryGetCancelFlag(objFuncCode.getCode(), out cancelFlag))
                {
                    objFuncCode.setCancelFlg(cancelFlag);
                }
            }
        }

        #endregion

        #region ファイル操作

        /// <summary>
        /// Returns false when the dialog is cancelled or when the user declines the .FN1 overwrite
        /// prompt; otherwise it returns true once the save steps have run.
        /// </summary>
        public bool FileSaveToName()
        {
            int i;
            bool rslt = false;
            string[] token;

            SaveFileDialog sfd = new SaveFileDialog();

            // The extension is upper-cased, so ".fnl" and ".FNL" are treated the same.
            string ext = Path.GetExtension(this.Text).ToUpper();

            // 保存編集ファイルの場合、そのままフォームテキストを使うと.fn1分のファイル名が残ってしまうため他の拡張子の時のみそのまま
            if (ext != ".FN1" && ext != ".CSV" && ext != ".FNC" && ext != ".FNL" && ext != ".FBL")
            {
                sfd.FileName = this.Text;
            }
            else
            {
                // Drops the 4-character extension from the form text, for example "abc.FNL"
                // becomes "abc".
                sfd.FileName = this.Text.Remove(this.Text.Length-4,4);
            }

            //前回のファイル保存先をデフォルトに設定
            if (ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.SaveDirectory != "")
            {
                sfd.InitialDirectory = ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.SaveDirectory;
            }
            else
            {
                sfd.InitialDirectory = Directory.GetCurrentDirectory();
            }
            if (ext == ".FN1")
            {
                // For .FN1 the filter allows any name, because the two files get their extensions
                // added below.
                sfd.Filter = Properties.Resources.SaveDlg_Filter_DoubleFuncCodeFile + "|*.*";
            }
            else
            {
                if (m_nCustomizableOnly == 1)
                {
                    sfd.Filter = Properties.Resources.SaveDlg_Filter_EncryptedCustomizableFile + "|*.FBL";
                }
                else
                {
                    sfd.Filter = Properties.Resources.SaveDlg_Filter_EncryptedFuncCodeFile + "|*.FNL";
                }
            }
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;
            sfd.OverwritePrompt = true;
            sfd.CheckPathExists = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Comments and the user-defined name are set before any file is written.
                Byte[] bytMemberArray = new Byte[CONVERSION_BUFFER_SIZE];
                string tempfilename = "";

                FIT_CommentSet();

                // ユーザ定義ファイル名設定
                Set_UserDefineName();

                // .fn1拡張子の場合はそのままセーブできないので、独自処理
                if (ext == ".FN1")
                {
                    // .fblと.fnlのファイル名生成
                    string fblfilename = sfd.FileName + ".FBL";
                    // An .FN1 source is saved as two files, one .FBL and one .FNL, under the
                    // chosen base name.
                    string fnlfilename = sfd.FileName + ".FNL";

                    // 保存対象のfblもしくはfnl拡張子のファイルが存在していたら警告
                    string existFiles = "";
                    if (File.Exists(fblfilename))
                    {
                        existFiles = existFiles + Environment.NewLine + Path.GetFileName(fblfilename);
                    }
                    if (File.Exists(fnlfilename))
                    {
                        existFiles = existFiles + Environment.NewLine + Path.GetFileName(fnlfilename);
                    }
                    // Lists only the files that already exist, one per line, and asks once for
                    // both.
                    if (existFiles != "" && Common.dispInfoOKCancel(string.Format(Properties.Resources.WarnMsg_FN1Overwrite, existFiles)) == DialogResult.Cancel)
                    {
                        return false;
                    }

                    // .fblファイルの保存
                    tempfilename = Path.Combine(Path.GetDirectoryName(fblfilename), DateTime.Now.ToFileTime().ToString() + ".tmp");
                    funcCodeCollection.writeToFile(fblfilename, tempfilename);
                    rslt = Common.CompressionFile(tempfilename, fblfilename);

                    // .fnlファイルの保存
                    tempfilename = Path.Combine(Path.GetDirectoryName(fnlfilename), DateTime.Now.ToFileTime().ToString() + ".tmp");
                    funcCodeCollection.writeToFile(fnlfilename, tempfilename);
                    // rslt keeps only the second compression's result, and it is set to true later
                    // in every case.
                    rslt = Common.CompressionFile(tempfilename, fnlfilename);

                    // フォームテキストに表示する文字を.fnlファイルにする
                    sfd.FileName = fnlfilename;
                    // Moves the file at the previous saveFilePath to a numbered backup; -1 means
                    // the move failed and -2 means all 999 backup names were taken.
                    int nRet = this.renameFile(saveFilePath);

                    if (nRet != 0)
                    {
                        if (nRet == -1)
                            Common.dispWarning(Properties.Resources.WarnMsg_MakeFileErr);//バックアップファイル作成エラー
                        else if (nRet == -2)
                            Common.dispWarning(Properties.Resources.WarnMsg_MaxBackupErr);//バックアップファイル連番が999
                    }
                }
                else
                {
                    // 拡張子ごとに処理を分ける
                    if (File.Exists(sfd.FileName))
                    {
                        // An existing file goes through the overwrite path; a new file is written
                        // here only for .FNL or .FBL, and other extensions write nothing.
                        OverwriteSaveFuncCode(sfd.FileName);
                    }
                    else
                    {
                        string ext2 = Path.GetExtension(sfd.FileName).ToUpper();
                        switch (ext2)
                        {
                            case ".FNL":
                                tempfilename = Path.Combine(Path.GetDirectoryName(sfd.FileName), DateTime.Now.ToFileTime().ToString() + ".tmp");
                                funcCodeCollection.writeToFile(sfd.FileName, tempfilename);
                                rslt = Common.CompressionFile(tempfilename, sfd.FileName);
                                break;
                            case ".FBL":
                                tempfilename = Path.Combine(Path.GetDirectoryName(sfd.FileName), DateTime.Now.ToFileTime().ToString() + ".tmp");
                                funcCodeCollection.writeToFile(sfd.FileName, tempfilename);
                                rslt = Common.CompressionFile(tempfilename, sfd.FileName);
                                break;
                            default: break;
                        }
                    }
                }

                ((MainForm)ParentForm).LatestFileSet(sfd.FileName);

                saveFilePath = sfd.FileName;
                i = 0;
                string seikei = "";
                // Rebuilds the folder from all path parts but the last, for example
                // "C:\data\a.FNL" becomes "C:\data\", which is stored as the next default folder.
                token = sfd.FileName.ToString().Split('\\');
                for (i = 0; i < token.Length - 1; i++)
                {
                    seikei = seikei + token[i] + "\\";
                }
                ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.SaveDirectory = seikei;  // 前回のファイル保存先を設定ファイルに保存
                rslt = true;
            }
            return (rslt);
        }

        /// <summary>
        /// CSVファイルとしてエクスポートする
        /// </summary>
        public bool CsvExport()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = this.Text;

            //前回のファイル保存先をデフォルトに設定
            if (ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.SaveDirectory != "")
            {
                sfd.InitialDirectory = ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.SaveDirectory;
            }
            else
            {
                sfd.InitialDirectory = Directory.GetCurrentDirectory();
            }
            sfd.Filter = Properties.Resources.SaveDlg_Filter_FuncCodeFile_CSV + "|*.CSV";//CSVファイル
            sfd.RestoreDirectory = true;
            sfd.OverwritePrompt = true;
            sfd.CheckPathExists = true;

            // If the dialog is cancelled, nothing is exported or stored, and the method returns
            // true so that the caller reports no failure.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                FIT_CommentSet();

                // ユーザ定義ファイル名設定
                Set_UserDefineName();

                //ファイル出力
                if (funcCodeCollection.exportToFile(sfd.FileName) != (int)WrapFuncCode.CANCELFLAG.CANCEL_NONE)
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
            // Only a successful export updates saveFilePath and the remembered folder, split the
            // same way as in FileSaveToName.
            saveFilePath = sfd.FileName;
            int i = 0;
            string seikei = "";
            string[] token = sfd.FileName.ToString().Split('\\');
            for (i = 0; i < token.Length - 1; i++)
            {
                seikei = seikei + token[i] + "\\";
            }
            ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.SaveDirectory = seikei;  // 前回のファイル保存先を設定ファイルに保存

            return true;
        }


        /// <summary>
        /// 上書き保存
        /// 個々に機能を作成しているのは、保存方法に応じて呼び出し側でフォームテキスト
        /// の正しいファイルを取得させるため。
        /// </summary>
        /// <param name="filePath"></param>
        public void OverwriteSaveFuncCode(string filePath)
        {
            Byte[] bytMemberArray = new Byte[CONVERSION_BUFFER_SIZE];

            // 拡張子を分割する
            string[] splittingText = this.Text.ToString().Split('.');

            FIT_CommentSet();

            // ユーザ定義ファイル名設定
            Set_UserDefineName();

            //TMPファイルパスを生成
            string tempfilename = Path.Combine(Path.GetDirectoryName(filePath), DateTime.Now.ToFileTime().ToString() + ".tmp");

            //書込対象拡張子ファイル生成して上書く。
            if (funcCodeCollection.writeToFile(filePath, tempfilename) != (int)WrapFuncCode.CANCELFLAG.CANCEL_NONE)
            {
                File.Delete(tempfilename);
                Common.dispWarning(Properties.Resources.WarnMsg_WriteOverFailure);//ファイルへの書き込みに失敗しました。
                return;
            }

            //拡大子に応じた圧縮を行う
            string ext = Path.GetExtension(filePath).ToUpper();
            // Only .FNL and .FBL get the compression step here; other extensions are not
            // compressed by this method.
            if (ext == ".FNL" || ext == ".FBL")
            {
                Common.CompressionFile(tempfilename, filePath);
            }
        }

        /// <summary>
        /// ファイルの上書き前にバックアップ
        /// </summary>
        /// <param name="strFilePath"></param>
        private int renameFile(string strFilePath)
        {
            System.Text.StringBuilder strRename = new System.Text.StringBuilder();

            int nCount;
            for (nCount = 1; nCount < 1000; nCount++)
            {
                strRename.Remove(0, strRename.Length);
                strRename.Append(Path.GetDirectoryName(strFilePath));
                strRename.Append(@"\");
                strRename.Append(Path.GetFileNameWithoutExtension(strFilePath));
                strRename.Append("_");
                strRename.Append(nCount.ToString("D3"));
                strRename.Append(@".bak");

                if (File.Exists(strRename.ToString()) == false)
                {
                    try
                    {
                        File.Move(strFilePath, strRename.ToString());
                    }
                    catch
                    {
                        return -1;
                    }
                    break;
                }
            }
            // The loop leaves nCount at 1000 only when all 999 names exist, and that case returns
            // -2.
            if (999 < nCount)
            {
                return -2;
            }
            return 0;
        }

        #endregion

        #region オートチューニング

        /// <summary>
        /// [自動調整]タブの初期化を行います。
        /// </summary>
        private void InitAoutTuningTub()
        {
            int ret;

            ret = autoInfo.InitData(nKisyu, funcCodeCollection.isFileSwitchTargetStatus());
            autoInfo.Model = (ushort)funcCodeCollection.getModelCode();
            autoInfo.Capacity = funcCodeCollection.getCapacity();
            autoInfo.Region = (ushort)funcCodeCollection.getRegion();
            autoInfo.MaxFrequency = (ushort)funcCodeCollection.getMaxFrequency();

            //AutoTuningInfoの初期化に失敗した場合
            if (ret != 0)
            {
                Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_AutoTuningFailedInit);//チューニングモードの初期化に失敗しました。動作モードの調整にて使用される機能コードが現在の機種では見つかりませんでした。 
                return;
            }
            ATT_label_OperationSelect.Text = autoInfo.TuningModeCaption;
            ATT_comboBox_OperationSelect.Items.Clear();
            foreach(string strItem in autoInfo.GetTuningSelectList())
            {
                ATT_comboBox_OperationSelect.Items.Add(strItem);
            }
            // The first mode is selected only when the list is not empty.
            if (ATT_comboBox_OperationSelect.Items.Count != 0)
            {
                ATT_comboBox_OperationSelect.SelectedIndex = 0;
            }
            ATT_groupBox_MotorConstant.Text = autoInfo.TuningParamCaption;
        }

        /// <summary>
        /// [モータパラメータ]領域にパラメータを表示します。
        /// </summary>
        /// <param name="tuningItem">表示するモータパラメータ</param>
        private void ATT_ShowAutoTuningItem(AutoTuningSettingItem[] tuningItem)
        {
            if ((tuningItem != null) && (tuningItem.Length >= 1))
            {
                ATT_textBox_Number.Text = ATT_GetInvFuncCodeValue(tuningItem[0].FunctionCode, tuningItem[0].DataFormat);
            }

            if ((tuningItem != null) && (tuningItem.Length >= 2))
            {
                ATT_textBox_Capacity.Text = ATT_GetInvFuncCodeValue(tuningItem[1].FunctionCode, tuningItem[1].DataFormat);
            }

            if ((tuningItem != null) && (tuningItem.Length >= 3))
            {
                ATT_textBox_Current.Text = ATT_GetInvFuncCodeValue(tuningItem[2].FunctionCode, tuningItem[2].DataFormat);
            }

            if ((tuningItem != null) && (tuningItem.Length >= 4))
            {
                ATT_textBox_Frequency.Text = ATT_GetInvFuncCodeValue(tuningItem[3].FunctionCode, tuningItem[3].DataFormat);
            }

            if ((tuningItem != null) && (tuningItem.Length >= 5))
            {
                ATT_textBox_Voltage.Text = ATT_GetInvFuncCodeValue(tuningItem[4].FunctionCode, tuningItem[4].DataFormat);
            }
        }

        /// <summary>
        /// [モータパラメータ]領域のモータ容量単位を更新します。
        /// </summary>
        /// <param name="sKyoku"></param>
        /// <param name="tuningItem"></param>
        private void ATT_UpdateMotorCapacityUnit(Int16 sKyoku, AutoTuningSettingItem[] tuningItem)
        {
            var LabelControls = new List<Label>();
            LabelControls.Add(ATT_label2_Number);
            LabelControls.Add(ATT_label2_Capacity);
            LabelControls.Add(ATT_label2_Current);
            LabelControls.Add(ATT_label2_Frequency);

            var TriggerCodes = new Dictionary<string, UInt16>();

            int nKisyuApply = API.ToKisyuApply(nKisyu);
            for (int i = 0; i < tuningItem.Length && i < LabelControls.Count; i++)
            {
                if (WrapFuncCode.IsKwHpSwitchCode(nKisyuApply, tuningItem[i].FunctionCode))
                {
                    string sTriggerCode = WrapFuncCode.GetKwHpTriggerCode(nKisyuApply, tuningItem[i].FunctionCode);
                    if (!string.IsNullOrEmpty(sTriggerCode))
                    {
                        if (!TriggerCodes.ContainsKey(sTriggerCode))
                        {
                            try
                            {
                                // A failed read adds no entry, so the label keeps its unit, and a
                                // later item with the same trigger code tries the read again.
                                TriggerCodes[sTriggerCode] = PrdAdaptor.ReadFuncCode(sKyoku, sTriggerCode);
                            }
                            catch
                            {
                                //エラー
                            }
                        }
                        if (TriggerCodes.ContainsKey(sTriggerCode))
                        {
                            ATT_UpdateMotorCapacityUnit(LabelControls[i], sTriggerCode, TriggerCodes[sTriggerCode]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// [モータパラメータ]領域のモータ容量単位を更新します。
        /// </summary>
        /// <param name="lblControl"></param>
        /// <param name="strTriggerCode"></param>
        /// <param name="usTriggerValue"></param>
        private void ATT_UpdateMotorCapacityUnit(Label lblControl, string strTriggerCode, UInt16 usTriggerValue)
        {
            string strShowUnit = string.Empty;
            if (WrapFuncCode.GetKwHpDisplayUnit(funcCodeCollection.getKisyuCode(), strTriggerCode, usTriggerValue, ref strShowUnit))
            {
                lblControl.Text = strShowUnit;
            }
        }

        /// <summary>
        /// オートチューニングの動作選択項目ひょじ
        /// </summary>
        /// <param name="tuningResult">表示するオートチューニングの動作選択項目</param>
        /// <param name="flg">インバータから取得した値の場合trueを設定する</param>
        private void ATT_ShowAutoTuningResult(AutoTuningSettingItem[] tuningResult, bool flg)
        {
            // nRow advances only for shown items, so for items [A, empty, B], B goes to grid row
            // 1.
            int nRow = 0;
            for (int i = 0; i < tuningResult.Length; ++i)
            {
                string fc = tuningResult[i].FunctionCode;
                if ((tuningResult[i].FunctionName != "") && (fc != ""))
                {
                    string value = ATT_GetInvFuncCodeValue(fc, tuningResult[i].DataFormat);
                    string str = tuningResult[i].FunctionName;
                    // When flg is false, a row is appended for each shown item. Items skipped for
                    // empty names or codes take no row. When flg
                    // is true, the row is expected to exist already, and the value is written to
                    // column 2.
                    if (flg == false)
                    {
                        ATT_dataGridView.Rows.Add();
                        ATT_dataGridView.Rows[nRow].Cells[0].Value = str;
                        ATT_dataGridView.Rows[nRow].Cells[1].Value = value;
                        ATT_dataGridView.Rows[nRow].Cells[2].Value = null;
                    }
                    else
                    {
                        ATT_dataGridView.Rows[nRow].Cells[2].Value = value;
                    }
                    ++nRow;
                }
            }
        }

        /// <summary>
        /// 接続先のモデルとファイルのモデルの一致を確認します。
        /// </summary>
        /// <returns>処理を続行する場合true</returns>
        private unsafe bool ATT_IsCheckModel()
        {
            try
            {
                bool bModel = false;
                bool bGeneration = false;
                bool bOptional = false;
                bool bFileModel = false;
                int iInvigmtKisyu = 0;
                int iFileKisyu = 0;
                string[] strModelList = API.GetModelList();
                int iSelectModel = API.ToModelIndex(funcCodeCollection.getModelCode());
                string sModelTP = strModelList[iSelectModel];
                string sErrMsg = funcCodeCollection.IsSameModelAsInverterGeneOptCheck(out bModel, out bGeneration, out bOptional, out bFileModel,
                         out iInvigmtKisyu, out iFileKisyu);
                // A different model or a different kisyu number counts as a mismatch. The message
                // has a touch panel and an inverter wording, and kisyu numbers are shown in hex.
                if ((bModel == false) || (iFileKisyu != iInvigmtKisyu))
                {
                    string sInfoMsg = "";
                    if (TouchPanel_Connect_Check() == 1)
                    {
                        sInfoMsg = string.Format(Properties.Resources.WarnMsg_DifferentGenerationOptional_TP, sModelTP, iFileKisyu.ToString("X"), sErrMsg, iInvigmtKisyu.ToString("X"));
                    }
                    else
                    {
                        sInfoMsg = string.Format(Properties.Resources.WarnMsg_DifferentGenerationOptional, sModelTP, iFileKisyu.ToString("X"), sErrMsg, iInvigmtKisyu.ToString("X"));
                    }
                    if (Common.dispInfoOKCancel(sInfoMsg) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            catch
            {
                if (TouchPanel_Connect_Check() == 1)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_NotGetTPModel);//タッチパネルの場合は「タッチパネルからモデルの取得に失敗しました。」
                }
                else
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_NotGetINVModel);//注意
                }
                return false;
            }
            return true;
        }

        private void ATT_tabPage_Enter(object sender, EventArgs e)
        {

        }

        private void ATT_tabPage_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ファンクションコードの値を取得し、文字列に変換して返却します。
        /// </summary>
        /// <param name="fc">ファンクションコード(Fxx)</param>
        /// <param name="format">データ形式</param>
        /// <returns>文字列化されたファンクションコードの値</returns>
        private string ATT_GetInvFuncCodeValue(string fc, UInt16 format)
        {
            UInt16 val = 0;
            if (fc != "")
            {
                try
                {
                    val = PrdAdaptor.ReadFuncCode(fc);
                }
                catch
                {
                    return null;
                }
            }
            return autoInfo.ToDataFormatString(val, format);
        }


        #endregion
    }
}
