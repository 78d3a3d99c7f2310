/*
 * BackgroundWorker base that turns on cancellation and progress reporting, keeps a logger for
 * subclasses, and tracks a pair of total and completed progress counts. It also carries the UI
 * culture of the creating thread over to the work thread.
 */
namespace ALRIRIO {
    using System.ComponentModel;

    public abstract class CustomizableLogicWorker : BackgroundWorker {

        public delegate void ProgressChangedDelegate(ProgressChangedEventArgs e);

        #region メンバ
        /// <summary>
        /// ロガーの参照を保持するメンバ
        /// </summary>
        protected ICustomizableLogicLogger m_logger;
        /// <summary>
        /// 総進捗数を保持するメンバ
        /// </summary>
        protected int m_nTotalProgress;
        /// <summary>
        /// 完了した進捗数を保持するメンバ
        /// </summary>
        protected int m_nCompleteProgress;

        /// <summary>
        /// 言語文化設定
        /// </summary>
        private System.Globalization.CultureInfo m_uiCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 既定のコンストラクタ
        /// </summary>
        /// <param name="logger">ICustomizableLogicLogger</param>
        protected CustomizableLogicWorker(ICustomizableLogicLogger logger) {
            // 言語文化設定
            this.m_uiCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // The logger is stored as given; the monitor display worker passes a
            // CustomizableLogicNullLogger.
            this.m_logger = logger;

            // Without WorkerSupportsCancellation, CancelAsync throws InvalidOperationException,
            // and the subclasses' CancellationPending loops could not be stopped.
            // WorkerReportsProgress enables ReportProgress in the same way.
            this.WorkerSupportsCancellation = true;
            this.WorkerReportsProgress = true;
        }
        #endregion

        /// <summary>
        /// 総進捗数のプロパティです。
        /// </summary>
        public int TotalProgress {
            get {
                return this.m_nTotalProgress;
            }
        }

        /// <summary>
        /// 進捗数を初期化します。
        /// </summary>
        protected void ResetProgress() {
            this.m_nTotalProgress = 0;
            this.m_nCompleteProgress = 0;
        }

        /// <summary>
        /// 進捗数を更新します。
        /// </summary>
        /// <param name="nIncrement">進捗数</param>
        /// <returns>完了した進捗数</returns>
        protected int UpdateProgress(int nIncrement) {
            // The completed count is capped at the total: total 10, completed 9 and increment 3
            // give 10. Nothing caps it from below, so a negative increment lowers it.
            this.m_nCompleteProgress += nIncrement;

            if (this.m_nCompleteProgress > this.m_nTotalProgress) {
                this.m_nCompleteProgress = this.m_nTotalProgress;
            }

            return this.m_nCompleteProgress;
        }

        /// <summary>
        /// 進捗数を1加算され更新します。
        /// </summary>
        /// <returns>完了した進捗数</returns>
        protected int UpdateProgress() {
            return UpdateProgress(1);
        }

        /// <summary>
        /// バックグラウンド操作中に呼び出します。 これには、バックグラウンド操作を開始できるようにする、 または実行を中止する作業が含まれます。 実際の操作は RunWorkerAsync を呼び出したときに開始されます。
        /// </summary>
        /// <param name="e">
        /// DoWorkEventArgs には
        /// バックグラウンド操作のイベント データが含まれています。
        /// </param>
        protected override void OnDoWork(DoWorkEventArgs e) {
            // 言語文化設定
            System.Threading.Thread.CurrentThread.CurrentUICulture = this.m_uiCulture;

            // The culture captured at construction is applied before base.OnDoWork raises DoWork,
            // because the thread-pool thread would otherwise use its own culture for resources and
            // formatting.
            base.OnDoWork(e);
        }
    }
}
