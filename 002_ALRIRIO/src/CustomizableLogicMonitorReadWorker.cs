/*
 * Reads monitor function codes from the inverter in a loop on a background thread and reports each
 * pass's code list and elapsed time through ProgressChanged. Each pass raises FunctionCodeRequest
 * so that a subscriber's CustomizableLogicMonitorFunctionCodeManager supplies the code list,
 * sorted here, and optionally a step-select code to write first. Reading then goes in groups sized
 * by m_nPluralityFuncCodeNum or in serial lists sized by m_nSerialFuncCodeNum, chosen by the
 * PluralityAccess inherited from CustomizableLogicOnlineWorker. Start, stop and any exception are
 * logged.
 */
namespace ALRIRIO {
    #region using ............
    using System;
    using System.ComponentModel;
    #endregion

    class CustomizableLogicMonitorReadWorker : CustomizableLogicOnlineWorker {
        public event FunctionCodeEventHandler FunctionCodeRequest;

        #region メンバ
        private PrdParaFuncCode m_funcCodeStepSelect = new PrdParaFuncCode();
        private bool m_bWriteMonitorStep = false;
        private PrdParaMonFuncList m_funcCodeListMonitor = new PrdParaMonFuncList();
        #endregion

        #region コンストラクタ
        public CustomizableLogicMonitorReadWorker(ICustomizableLogicLogger logger)
            : base(logger) {
        }
        #endregion

        private int CollectFunctonCode() {
            int nResult = 0;

            // The step flag, the step-select code and the list are reset before the event, so
            // nothing from the previous pass carries over. Without a subscriber the list stays
            // empty.
            this.m_bWriteMonitorStep = false;
            this.m_funcCodeStepSelect.Initialize();
            this.m_funcCodeListMonitor.Clear();

            if (this.FunctionCodeRequest != null) {
                FunctionCodeEventArgs e = new FunctionCodeEventArgs();
                this.FunctionCodeRequest(this, e);

                this.m_bWriteMonitorStep = e.MonitorFuncCodeManager.IsWriteMonitorStep;

                // The step-select code and value are copied in only when IsWriteMonitorStep is
                // set; otherwise m_funcCodeStepSelect keeps its initialized state.
                if (this.m_bWriteMonitorStep) {
                    this.m_funcCodeStepSelect.FuncCode = e.MonitorFuncCodeManager.StepSelectFunctionCode.FuncCode;
                    this.m_funcCodeStepSelect.Value = e.MonitorFuncCodeManager.StepSelectFunctionCode.Value;
                }

                e.MonitorFuncCodeManager.GetFuncCodeList(this.m_funcCodeListMonitor);
                this.m_funcCodeListMonitor.Sort();
            }

            return nResult;
        }

        #region Touch Panel

        private bool WriteStepSelect(CustomizableLogicOnline online) {
            // False tells OnDoWork to skip reading for this pass.
            if (!online.WriteFunctionCode(this.m_funcCodeStepSelect, false)) {
                return false;
            }
            return true;
        }

        private void ReadAny(CustomizableLogicOnline online) {
            foreach (PrdParaFuncCodes funcCodes in this.m_funcCodeListMonitor.ToSerialList(this.m_nSerialFuncCodeNum)) {
                // When a serial block read fails, that block's codes are passed to
                // ReReadPwLockedFunctionCodes before the next block is read.
                if (!online.ReadFunctionCodes(funcCodes, false)) {
                    // インバータ側のパスワードがランダムで仕上がる可能性を考慮
                    online.ReReadPwLockedFunctionCodes(funcCodes.GetFuncCodeList());
                }
            }
        }

        private void ReadPlurality(CustomizableLogicOnline online) {

            // In plurality mode a failed group is not retried, and the next group is read
            // regardless.
            foreach (PrdParaMonFuncList funcCodes in this.m_funcCodeListMonitor.Divide(this.m_nPluralityFuncCodeNum)) {
                online.ReadFunctionCodes(funcCodes, false);
            }
        }
        #endregion

        protected override void OnDoWork(DoWorkEventArgs e) {
            base.OnDoWork(e);

            try {
                this.m_logger.LogWriter(CustomizableLogicResources.Monitor_Start, CustomizableLogicLog.LogTypes.Write);
                // The Kyoku is taken once when work starts, so changing Kyoku afterwards does not
                // affect a running loop.
                CustomizableLogicOnline online = new CustomizableLogicOnline(this.m_logger, this.m_sKyoku);

                while (!CancellationPending) {
                    // Taken before collection, so the reported read time includes the event call,
                    // the step write and all reads.
                    DateTime dtStart = DateTime.Now;
                    this.CollectFunctonCode();

                    // A failed step-select write restarts the loop without reading or reporting,
                    // so subscribers see no progress until a write succeeds.
                    if (this.m_bWriteMonitorStep && !this.WriteStepSelect(online)) {
                        continue;
                    } else if (this.m_bPluralityAccess) {
                        this.ReadPlurality(online);
                    } else {
                        this.ReadAny(online);
                    }

                    // ProgressResult holds the worker's own list object, which the next pass
                    // clears and refills.
                    this.OnProgressChanged(new ProgressChangedEventArgs(0, new ProgressResult(this.m_funcCodeListMonitor, DateTime.Now - dtStart)));
                }
            } catch (Exception ex) {
                // Any exception ends monitoring entirely. It is logged as an error, and the
                // finally block then logs the stop.
                this.m_logger.LogWriterError(string.Format(CustomizableLogicResources.Monitor_Exception, ex.Message));
            } finally {
                this.m_logger.LogWriter(CustomizableLogicResources.Monitor_Stopped, CustomizableLogicLog.LogTypes.Write);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                this.m_funcCodeStepSelect = null;


                if (this.m_funcCodeListMonitor != null) {
                    this.m_funcCodeListMonitor.Clear();
                }

                this.m_funcCodeListMonitor = null;
            }

            base.Dispose(disposing);
        }

        public delegate void FunctionCodeEventHandler(object sender, FunctionCodeEventArgs e);

        public class FunctionCodeEventArgs : EventArgs {
            public CustomizableLogicMonitorFunctionCodeManager MonitorFuncCodeManager {
                get {
                    return this.m_monitorFuncCodeMng;
                }
            }
            private CustomizableLogicMonitorFunctionCodeManager m_monitorFuncCodeMng = new CustomizableLogicMonitorFunctionCodeManager();
        }

        public class ProgressResult {
            private PrdParaMonFuncList m_funcCodeListMonitor;
            private TimeSpan m_span;

            public ProgressResult(PrdParaMonFuncList funcCodeListMonitor, TimeSpan span) {
                this.m_funcCodeListMonitor = funcCodeListMonitor;
                this.m_span = span;
            }

            public PrdParaMonFuncList MonitorFuncCodeList {
                get {
                    return this.m_funcCodeListMonitor;
                }
            }

            public long FunctionCodeReadTime {
                get {
                    // The cast truncates to whole milliseconds, so 12.7 ms becomes 12.
                    return (long)this.m_span.TotalMilliseconds;
                }
            }
        }
    }
}
