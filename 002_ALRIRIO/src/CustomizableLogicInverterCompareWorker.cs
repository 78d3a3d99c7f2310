/*
 * Reads a list of function codes from the inverter on a background worker, block by block, so the
 * caller can compare them. SetParameter must be called first. It stores and sorts the list,
 * chooses multi-code or serial reading from the model settings, and sets the total progress to the
 * code count. OnDoWork splits the list into blocks and reads each one through
 * CustomizableLogicOnline, reporting each block as it goes. It stops at a cancellation or at the
 * first failed block, leaving Succeeded, Failed or PwLocked in e.Result.
 */
namespace ALRIRIO
{
    #region using ............
    using System.Collections.Generic;
    using System.ComponentModel;
    #endregion

    /// <summary>
    /// 比較するファンクションコードをインバータから読み込むワーカー。
    /// 読み込んだまとまりごとに進捗(読んだコード数)とそのコードのリストを通知する
    /// </summary>
    public class CustomizableLogicInverterCompareWorker : CustomizableLogicOnlineWorker
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        public enum Results
        {
            Succeeded,
            Failed,
            PwLocked,
        }

        /// <summary>読み込むファンクションコード</summary>
        private PrdParaMonFuncList m_funcCodeList = new PrdParaMonFuncList();

        public CustomizableLogicInverterCompareWorker(ICustomizableLogicLogger logger)
            : base(logger)
        {
        }

        /// <summary>
        /// 読み込むファンクションコードを設定する
        /// </summary>
        /// <param name="kisyuIni">機種設定(複数読込の可否)</param>
        /// <param name="funcCodeList">読み込むファンクションコード</param>
        /// <returns>総進捗数(コード数)</returns>
        public int SetParameter(CustomizableLogicKisyuIni kisyuIni, PrdParaMonFuncList funcCodeList)
        {
            m_funcCodeList = funcCodeList;
            // Sorted before any blocks are cut, so each block covers codes in sorted order.
            m_funcCodeList.Sort();
            // Without model settings, the codes are read as serial runs.
            m_bPluralityAccess = (kisyuIni != null) && kisyuIni.CanPluralityRead;
            ResetProgress();
            m_nTotalProgress = m_funcCodeList.Count;
            return m_nTotalProgress;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
            CustomizableLogicOnline online = new CustomizableLogicOnline(m_logger, m_sKyoku);
            // Stays Succeeded unless a block fails; a cancelled run returns with e.Cancel set
            // instead.
            e.Result = Results.Succeeded;

            List<PrdParaMonFuncList> blockList = new List<PrdParaMonFuncList>();
            if (m_bPluralityAccess)
            {
                blockList.AddRange(m_funcCodeList.Divide(m_nPluralityFuncCodeNum));
            }
            else
            {
                // Serial runs are copied into PrdParaMonFuncList blocks, so both paths feed the
                // same loop below.
                foreach (PrdParaFuncCodes funcCodes in m_funcCodeList.ToSerialList(m_nSerialFuncCodeNum))
                {
                    PrdParaMonFuncList block = new PrdParaMonFuncList();
                    block.AddRange(funcCodes.GetFuncCodeList());
                    blockList.Add(block);
                }
            }

            foreach (PrdParaMonFuncList block in blockList)
            {
                if (CancellationPending)
                {
                    e.Cancel = true;
                    m_logger.LogWriter(CustomizableLogicResources.Compare_Cancel, CustomizableLogicLog.LogTypes.Information);
                    return;
                }
                if (!online.ReadFunctionCodes(block, true))
                {
                    // パスワード保護されたコードは比較できない。それ以外の失敗は読込失敗
                    e.Result = CustomizableLogicOnline.IsPwLockCodeExists(block) ? Results.PwLocked : Results.Failed;
                    return;
                }
                // The block just read is passed as user state, so the progress listener receives
                // the values it must compare.
                ReportProgress(UpdateProgress(block.Count), block);
            }
        }
    }
}
