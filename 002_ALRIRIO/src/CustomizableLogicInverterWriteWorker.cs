/*
 * Writes a project's logic function codes to the inverter, or through a connected touch panel, on
 * a background worker. SetParameter stores the write list, model settings, version source and
 * touch-panel data, and sets the total progress to the code count plus three.
 * SetLockedFuncCodeList can name codes whose values are kept out of the log. OnDoWork then writes
 * in a fixed order: the model's initialization code, the logic codes in blocks, then the high and
 * low logic version words. The first failed write stops the run, and GetFailedResult turns the
 * statuses of the failed codes into a Results value.
 */
namespace ALRIRIO
{
    #region using ............
    using System.Collections.Generic;
    using System.ComponentModel;
    #endregion

    /// <summary>
    /// カスタマイズロジックのファンクションコードをインバータ(またはタッチパネル)に書き込むワーカー。
    /// データ初期化 → ロジックのファンクションコード → ロジックバージョンの順に書き込む
    /// </summary>
    public class CustomizableLogicInverterWriteWorker : CustomizableLogicOnlineWorker
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        public enum Results
        {
            Succeeded,
            Failed_Write,
            Failed_Runnning,
            Failed_TPVersionRead,
            Failed_TPNotCorrespondence,
            Failed_DataGetError,
            PwLocked,
        }

        /// <summary>機種設定</summary>
        private CustomizableLogicKisyuIni m_kisyuIni;

        /// <summary>書き込むファンクションコード</summary>
        private PrdParaMonFuncList m_writeCodeList = new PrdParaMonFuncList();

        /// <summary>プロジェクトのインバータ情報(ロジックバージョン)</summary>
        private CustomizableLogicInverterInfo m_inverterInfo;

        /// <summary>タッチパネルのカスタマイズステップのファンクションコード(タッチパネル書込のとき)</summary>
        private CustomizableLogicWrapFuncCode m_funcK220;

        /// <summary>プロジェクトと同じインバータかどうか</summary>
        private bool m_bSame;

        /// <summary>タッチパネルで書き込むファンクションコード(タッチパネル書込のとき)</summary>
        private List<CustomizableLogicWrapFuncCode> m_lstAllFunc;

        /// <summary>ロックされたFB・プロジェクトのファンクションコード(ログに値を出さない)</summary>
        private readonly List<string> m_lockedFuncCodeList = new List<string>();

        public CustomizableLogicInverterWriteWorker(ICustomizableLogicLogger logger)
            : base(logger)
        {
        }

        /// <summary>
        /// 書込みの内容を設定する
        /// </summary>
        /// <returns>総進捗数</returns>
        public int SetParameter(CustomizableLogicKisyuIni kisyuIni, PrdParaMonFuncList writeCodeList, CustomizableLogicInverterInfo inverterInfo, CustomizableLogicWrapFuncCode funcK220, bool bSame, List<CustomizableLogicWrapFuncCode> lstAllFunc)
        {
            m_kisyuIni = kisyuIni;
            m_writeCodeList = writeCodeList;
            m_inverterInfo = inverterInfo;
            m_funcK220 = funcK220;
            m_bSame = bSame;
            m_lstAllFunc = lstAllFunc;
            // Multi-code writing needs model settings that allow it; otherwise codes are written
            // as serial runs.
            m_bPluralityAccess = (kisyuIni != null) && kisyuIni.CanPluralityWrite;
            ResetProgress();
            // データ初期化 1 + ファンクションコード + ロジックバージョン 2
            m_nTotalProgress = m_writeCodeList.Count + 3;
            return m_nTotalProgress;
        }

        /// <summary>
        /// 値をログに出さないファンクションコードを設定する
        /// </summary>
        public void SetLockedFuncCodeList(List<string> lockedFuncCodeList)
        {
            // Cleared first, so each call replaces the list rather than extending it; null just
            // empties it.
            m_lockedFuncCodeList.Clear();
            if (lockedFuncCodeList != null)
            {
                m_lockedFuncCodeList.AddRange(lockedFuncCodeList);
            }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
            CustomizableLogicOnline online = new CustomizableLogicOnline(m_logger, m_sKyoku);
            // Registered with EnableLogs.None, so the connection logs these codes without their
            // values.
            online.CustomLoggingCode.AddRange(m_lockedFuncCodeList, CustomizableLogicOnline.EnableLogs.None);
            m_logger.LogWriter(CustomizableLogicResources.Output_Start, CustomizableLogicLog.LogTypes.Information);

            // タッチパネルはカスタマイズステップのファンクションコードを持つものだけ書込める
            if (API.Is_TouchPanel_Connect_Check() && (m_funcK220 == null || m_lstAllFunc == null))
            {
                e.Result = Results.Failed_TPNotCorrespondence;
                return;
            }

            // (1) データ初期化
            if (m_kisyuIni != null && m_kisyuIni.InitFuncCode.Enabled)
            {
                PrdParaFuncCode funcInit = new PrdParaFuncCode(m_kisyuIni.InitFuncCode.Code, m_kisyuIni.InitFuncCode.Value);
                if (!online.WriteFunctionCode(funcInit, true))
                {
                    // The result is judged from the status of the single initialization code, so a
                    // running inverter or a password lock is reported as such.
                    e.Result = GetFailedResult(new List<PrdParaFuncCode>() { funcInit });
                    return;
                }
            }
            ReportProgress(UpdateProgress());

            // (2) ロジックのファンクションコード
            List<List<PrdParaFuncCode>> blockList = new List<List<PrdParaFuncCode>>();
            if (m_bPluralityAccess)
            {
                // Groups are sized by m_nPluralityFuncCodeNum from the base worker.
                foreach (PrdParaMonFuncList block in m_writeCodeList.Divide(m_nPluralityFuncCodeNum))
                {
                    blockList.Add(new List<PrdParaFuncCode>(block));
                }
            }
            else
            {
                foreach (PrdParaFuncCodes funcCodes in m_writeCodeList.ToSerialList(m_nSerialFuncCodeNum))
                {
                    blockList.Add(funcCodes.GetFuncCodeList());
                }
            }
            foreach (List<PrdParaFuncCode> block in blockList)
            {
                // Checked only between blocks. Codes written before the cancel stay written, and
                // the version words are not written.
                if (CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // Each block is copied into the PrdParaMonFuncList type that WriteFunctionCodes
                // takes.
                PrdParaMonFuncList writeList = new PrdParaMonFuncList();
                writeList.AddRange(block);
                if (!online.WriteFunctionCodes(writeList, true))
                {
                    // Judged from the statuses of the codes in this block.
                    e.Result = GetFailedResult(block);
                    return;
                }
                ReportProgress(UpdateProgress(block.Count));
            }

            // (3) ロジックバージョン
            if (m_kisyuIni != null && m_inverterInfo != null)
            {
                WriteLogicVersion(online, m_kisyuIni.LogicVersionHFuncCode, m_inverterInfo.LogicVersionH, CustomizableLogicResources.WriteToInverter_LogicVersionH_NotExists);
                ReportProgress(UpdateProgress());
                WriteLogicVersion(online, m_kisyuIni.LogicVersionLFuncCode, m_inverterInfo.LogicVersionL, CustomizableLogicResources.WriteToInverter_LogicVersionL_NotExists);
                ReportProgress(UpdateProgress());
            }

            m_logger.LogWriter(CustomizableLogicResources.Output_End, CustomizableLogicLog.LogTypes.Information);
            // Reached only after every stage; earlier returns leave their own result or a cancel.
            e.Result = Results.Succeeded;
        }

        /// <summary>
        /// ロジックバージョンを書き込む(機種にないときはログに残すだけ)
        /// </summary>
        private void WriteLogicVersion(CustomizableLogicOnline online, CustomizableLogicFunctionCode funcCode, ushort usVersion, string strNotExistsMessage)
        {
            // A model without this code skips both the write and the warning.
            if (!funcCode.Enabled)
            {
                return;
            }
            PrdParaFuncCode funcVersion = new PrdParaFuncCode(funcCode.Code, usVersion);
            // A failed version write never fails the run. Only a "code does not exist" status is
            // logged, as a warning; other failure statuses are not logged here.
            if (!online.WriteFunctionCode(funcVersion, true) && CustomizableLogicAdaptor.IsNotExistsCode(funcVersion.Status))
            {
                m_logger.LogWriter(strNotExistsMessage, CustomizableLogicLog.LogTypes.Warning);
            }
        }

        /// <summary>
        /// 書込み失敗の理由(運転中・パスワード保護・その他)
        /// </summary>
        private static Results GetFailedResult(List<PrdParaFuncCode> funcCodeList)
        {
            // Running takes priority: if any code reports a running inverter, that is the result
            // even when locked codes are also present. Otherwise a password-locked code gives
            // PwLocked, and anything else gives Failed_Write.
            foreach (PrdParaFuncCode funcCode in funcCodeList)
            {
                if (CustomizableLogicAdaptor.IsRunning(funcCode.Status))
                {
                    return Results.Failed_Runnning;
                }
            }
            return CustomizableLogicOnline.IsPwLockCodeExists(funcCodeList) ? Results.PwLocked : Results.Failed_Write;
        }
    }
}
