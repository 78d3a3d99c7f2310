/*
 * Runs a background loop that repeatedly asks subscribers of MonitorControlRequest which monitor
 * controls to refresh, then reports each control in turn as a progress event. Each pass records a
 * start time and rebuilds the control list from the event arguments. It then raises
 * ProgressChanged for every control with that time and a last-control flag, sleeping UpdateWait
 * milliseconds after each one. The loop runs until cancellation is requested, and exceptions in a
 * pass or in a single control are caught so the loop keeps running.
 */
namespace ALRIRIO {
    #region using ............
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    #endregion

    class CustomizableLogicMonitorDisplayWorker : CustomizableLogicWorker {
        public event MonitorControlEventHandler MonitorControlRequest;

        #region メンバ

        private int m_nUpdateWait = 1;
        private List<CustomizableLogicMonitorControl> m_monitorControlList = new List<CustomizableLogicMonitorControl>();
        private DateTime m_dtStart = DateTime.MinValue;

        #endregion

        #region コンストラクタ
        public CustomizableLogicMonitorDisplayWorker()
            : base(new CustomizableLogicNullLogger()){
        }
        #endregion

        #region プロパティ
        public int UpdateWait {
            get {
                return m_nUpdateWait;
            }
            set {
                // Clamped to at least 1 ms, so 0 or -5 become 1 before they reach Thread.Sleep.
                m_nUpdateWait = Math.Max(value, 1);
            }
        }
        #endregion

        private void CollectMonitorControl() {
            this.m_monitorControlList.Clear();

            // With no subscriber the list stays empty, and the pass ends at once with nothing
            // reported.
            if (this.MonitorControlRequest != null) {
                MonitorControlEventArgs e = new MonitorControlEventArgs();
                this.MonitorControlRequest(this, e);
                this.m_monitorControlList.AddRange(e.MonitorControlList);
            }

        }

        private void UpdateMonitorControl() {

            for (int i = 0; i < this.m_monitorControlList.Count; ++i) {

                // Checked before each control, so a stop request ends the pass at the next control
                // instead of after the whole list.
                if (CancellationPending) {
                    return;
                }

                try {
                    CustomizableLogicMonitorControl control = (CustomizableLogicMonitorControl)this.m_monitorControlList[i];
                    // IsLastControl is true for the final index: with 3 controls, i = 2 gives 3 >=
                    // 3. Every ProgressResult in one pass carries the same start time.
                    this.OnProgressChanged(new ProgressChangedEventArgs(0, new ProgressResult(control, this.m_dtStart, i + 1 >= this.m_monitorControlList.Count)));
                    Thread.Sleep(this.m_nUpdateWait);
                } catch {
                }
            }
        }

        protected override void OnDoWork(DoWorkEventArgs e) {
            base.OnDoWork(e);

            while (!this.CancellationPending) {
                try {
                    this.m_dtStart = DateTime.Now;
                    this.CollectMonitorControl();
                    this.UpdateMonitorControl();
                } catch {
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.m_monitorControlList != null) {
                    this.m_monitorControlList.Clear();
                }

                this.m_monitorControlList = null;
            }

            base.Dispose(disposing);
        }

        public delegate void MonitorControlEventHandler(object sender, MonitorControlEventArgs e);

        /// <summary>
        /// Subscribers add controls to MonitorControlList, and the worker copies them with AddRange
        /// after the handler returns.
        /// </summary>
        public class MonitorControlEventArgs : EventArgs {
            public List<CustomizableLogicMonitorControl> MonitorControlList {
                get {
                    return this.m_monitorControlList;
                }
            }
            private List<CustomizableLogicMonitorControl> m_monitorControlList = new List<CustomizableLogicMonitorControl>();
        }

        public class ProgressResult {
            private CustomizableLogicMonitorControl m_monitorControl;
            private bool m_bLastControl;
            private DateTime m_dtStart = DateTime.MinValue;

            public ProgressResult(CustomizableLogicMonitorControl monitorControl, DateTime dtStart, bool bLastControl) {
                this.m_monitorControl = monitorControl;
                this.m_dtStart = dtStart;
                this.m_bLastControl = bLastControl;
            }

            public CustomizableLogicMonitorControl MonitorControl {
                get {
                    return this.m_monitorControl;
                }
            }

            public DateTime StartDate {
                get {
                    return this.m_dtStart;
                }
            }

            public bool IsLastControl {
                get {
                    return this.m_bLastControl;
                }
            }
        }
    }
}
