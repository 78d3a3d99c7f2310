/*
 * Reads one round of monitor values from the inverter on a background thread. The caller sets
 * TargetKyoku and the two read flags, then starts the worker with a TrialRunInfo as its argument.
 * OnDoWork fills a fresh TrialRunMonitorData through TrialRunInverterAcs and hands it back as the
 * result. The static helpers let the UI cancel a worker and wait for it while keeping the message
 * loop running.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO {
    /// <summary>
    /// モニタ値読込み用のバックグランドワーカーと宣言
    /// </summary>
    public class TrialRunMonitorWorker : BackgroundWorker {

        /// <summary>
        /// Passed unchanged to each TrialRunInverterAcs read, and it stays -1 until TargetKyoku is
        /// set.
        /// </summary>
        private short m_sTargetKyoku = -1;
        private bool m_bReadFrequencyInstructionMaxFunc = true;
        private bool m_bReadFrequencyInstruction = true;
        private TrialRunInfo m_oTrialRunInfoRef = null;

        /// <summary>
        /// 対象局番を取得・設定
        /// </summary>
        public short TargetKyoku {
            get { return m_sTargetKyoku; }
            set { m_sTargetKyoku = value; }
        }

        /// <summary>
        /// ベクトル演算機能情報を更新するか
        /// </summary>
        public bool IsReadFrequencyInstructionMaxFunc {
            get { return m_bReadFrequencyInstructionMaxFunc; }
            set { m_bReadFrequencyInstructionMaxFunc = value; }
        }

        /// <summary>
        /// 周波数指令情報を更新するか
        /// </summary>
        public bool IsReadFrequencyInstruction {
            get { return m_bReadFrequencyInstruction; }
            set { m_bReadFrequencyInstruction = value; }
        }

        #region 非同期処理制御
        /// <summary>
        /// 安全な非同期処理を停止する
        /// </summary>
        public static void cancelAsyncSafety(BackgroundWorker oBackgroundWorker) {
            // CancelAsync throws InvalidOperationException on a worker that does not support
            // cancellation, hence the check. Any other exception is swallowed as well, so this
            // call never throws.
            try {
                if (oBackgroundWorker.WorkerSupportsCancellation) {
                    oBackgroundWorker.CancelAsync();
                }
            } catch {

            }
        }

        /// <summary>
        /// ワーカープロセスが動いている場合は，終わるのを待つ
        /// </summary>
        /// <param name="oBackgroundWorker"></param>
        public static void waitForSingleObject(BackgroundWorker oBackgroundWorker) {
            try {
                // When the worker was started from the UI thread, the completion that clears
                // IsBusy is posted back to that thread's message queue, and DoEvents must pump it
                // or this loop would not end. Other queued UI events, clicks included, also run
                // during the wait.
                while (oBackgroundWorker.IsBusy) {
                    Application.DoEvents();
                }
            } catch {

            }
            return;
        }
        #endregion

        private void readMoinitorFunction(DoWorkEventArgs e) {

            TrialRunMonitorData oMonitorData = new TrialRunMonitorData();

            // Cancellation is checked before and after each read. A cancelled run returns early
            // and leaves e.Result null.
            if (CancellationPending) {
                return;
            }
            /** ベクトル演算機能情報更新 */
            if (m_bReadFrequencyInstructionMaxFunc) {
                TrialRunInverterAcs.readFrequencyInstructionMaxFunc(
                                        m_sTargetKyoku,
                                        m_oTrialRunInfoRef,
                                        oMonitorData);
            }
            if (CancellationPending) {
                return;
            }
            /** 周波数指令情報更新 */
            if (m_bReadFrequencyInstruction) {
                TrialRunInverterAcs.readFrequencyInstruction(
                                        m_sTargetKyoku,
                                        m_oTrialRunInfoRef,
                                        oMonitorData);
            }
            if (CancellationPending) {
                return;
            }

            /** モニタ情報更新 */
            TrialRunInverterAcs.readDriveStatus(m_sTargetKyoku, m_oTrialRunInfoRef, oMonitorData);

            if (CancellationPending) {
                return;
            }

            e.Result = oMonitorData;
        }

        protected override void OnDoWork(DoWorkEventArgs e) {
            // A missing argument, or one that is not a TrialRunInfo, skips the reads and leaves
            // Result null. base.OnDoWork still raises DoWork for outside handlers, and it does so
            // after the reads.
            m_oTrialRunInfoRef = e.Argument as TrialRunInfo;
            if (m_oTrialRunInfoRef != null) {
                WorkerSupportsCancellation = true;
                WorkerReportsProgress = true;
                readMoinitorFunction(e);
            }
            base.OnDoWork(e);
        }
    }
}
