/*
 * Runs the compare read on a background worker while showing progress, and feeds each batch of
 * function codes that the worker reports into the shared CompareResult. Callers must call
 * SetParameter before showing the dialog, because OnShown starts the worker. Progress reports are
 * marshalled to the UI thread with Invoke, where UpdateProgress moves the bar and
 * SetDestinationInfo records and compares each code. On completion the dialog sets OK only for
 * Succeeded, shows an error for Failed or PwLocked, and closes itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO
{
    public class CustomizableLogicInverterCompareDialog : CustomControl.CloseLockForm
    {
        private ICustomizableLogicLogger m_logger;
        /// <summary>
        /// Supplied by the caller and filled in place, so the collected results remain available
        /// after the dialog closes.
        /// </summary>
        private CustomizableLogicCompareResult m_compareResult;
        private CustomizableLogicInverterCompareWorker m_worker;
        private IContainer components;
        private Button button_Cancel;
        private Label label_Message;
        private ProgressBar progressBar;
        public CustomizableLogicInverterCompareDialog(ICustomizableLogicLogger logger, CustomizableLogicCompareResult compareResult)
        {
            InitializeComponent();
            m_logger = logger;
            m_compareResult = compareResult;
            if (API.TouchPanel_Connect_Check() == 1)
            {
                Text = CustomizableLogicResources.Form_CompareTP;
            }
            else
            {
                Text = CustomizableLogicResources.Form_CompareINV;
            }


            m_worker = new CustomizableLogicInverterCompareWorker(logger);
        }

        /// <summary>
        /// ワーカーにパラメータを渡し、プログレスバーの最大値を設定します
        /// </summary>
        public void SetParameter(short sKyoku, CustomizableLogicKisyuIni kisyuIni, PrdParaMonFuncList funcCodeList)
        {
            m_worker.Kyoku = sKyoku;
            progressBar.Value = 0;
            // The maximum is the count returned by the worker, so ProgressPercentage is used as a
            // position on that scale rather than as a percent.
            progressBar.Maximum = m_worker.SetParameter(kisyuIni, funcCodeList);
        }
        /// <summary>
        /// プログレスバーの進捗を更新します
        /// </summary>
        public void UpdateProgress(ProgressChangedEventArgs e)
        {
            // ProgressBar throws ArgumentOutOfRangeException for a value outside 0..Maximum, so
            // reports must stay on the scale set by SetParameter.
            progressBar.Value = e.ProgressPercentage;

            // Reports whose UserState is not a PrdParaMonFuncList only move the bar.
            PrdParaMonFuncList funcCodeList = e.UserState as PrdParaMonFuncList;
            if (funcCodeList != null)
            {
                foreach (PrdParaFuncCode funcCode in funcCodeList)
                {
                    SetDestinationInfo(funcCode);
                }
            }
        }

        public void SetDestinationInfo(PrdParaFuncCode funcCode)
        {
            m_compareResult.SetDestinationInfo(funcCode);
            // Every code gets its destination info, but only codes already keyed by FuncCode in
            // the result are passed on to CompareProgress.
            if (m_compareResult.ContainsKey(funcCode.FuncCode))
            {
                m_compareResult.CompareProgress(m_logger, m_compareResult[funcCode.FuncCode]);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            // The handlers are attached before RunWorkerAsync so that no progress or completion
            // event is missed.
            m_worker.ProgressChanged += new ProgressChangedEventHandler(Worker_ProgressChanged);
            m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            m_worker.RunWorkerAsync();
            base.OnShown(e);
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            if (Common.dispInfoOKCancel(CustomizableLogicResources.Common_Stop_Confirm) == DialogResult.OK)
            {
                // Disabling the button prevents a second prompt. CancelAsync only requests a stop,
                // and the dialog still closes through the completion handler.
                button_Cancel.Enabled = false;
                m_worker.CancelAsync();
            }
        }

        /// <summary>
        /// ワーカースレッドから呼び出されて処理の進捗を更新します
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Invoke blocks the worker thread until UpdateProgress has run on the UI thread, so
            // this dialog updates the bar and m_compareResult there.
            this.Invoke(new CustomizableLogicWorker.ProgressChangedDelegate(UpdateProgress), e);
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The default outcome, kept on cancellation and for any result not handled below.
            DialogResult = DialogResult.Cancel;

            if (!e.Cancelled)
            {
                // Read only on the non-cancelled branch, because
                // RunWorkerCompletedEventArgs.Result throws when the work was cancelled.
                switch ((CustomizableLogicInverterCompareWorker.Results)e.Result)
                {
                    case CustomizableLogicInverterCompareWorker.Results.Succeeded:
                        DialogResult = DialogResult.OK;
                        break;
                    case CustomizableLogicInverterCompareWorker.Results.Failed:
                        if (API.TouchPanel_Connect_Check() == 1)
                        {
                            Common.dispError(CustomizableLogicResources.Compare_ReadFromInverter_Failed_TP);
                        }
                        else
                        {
                            Common.dispError(CustomizableLogicResources.Compare_ReadFromInverter_Failed);
                        }
                        break;
                    case CustomizableLogicInverterCompareWorker.Results.PwLocked:
                        Common.dispError(CustomizableLogicResources.Compare_FuncCode_PwLocked);
                        break;
                    default:
                        break;
                }
            }
            // Every outcome ends here, after any error message has been shown.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomizableLogicInverterCompareDialog));
            button_Cancel = new Button();
            label_Message = new Label();
            progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            button_Cancel.AccessibleDescription = null;
            button_Cancel.AccessibleName = null;
            resources.ApplyResources(button_Cancel, "button_Cancel");
            button_Cancel.BackgroundImage = null;
            button_Cancel.Font = null;
            button_Cancel.Name = "button_Cancel";
            button_Cancel.UseVisualStyleBackColor = true;
            button_Cancel.Click += new EventHandler(button_Cancel_Click);
            // 
            // label_Message
            // 
            label_Message.AccessibleDescription = null;
            label_Message.AccessibleName = null;
            resources.ApplyResources(label_Message, "label_Message");
            label_Message.Font = null;
            label_Message.Name = "label_Message";
            // 
            // progressBar
            // 
            progressBar.AccessibleDescription = null;
            progressBar.AccessibleName = null;
            resources.ApplyResources(progressBar, "progressBar");
            progressBar.BackgroundImage = null;
            progressBar.Font = null;
            progressBar.Name = "progressBar";
            progressBar.Step = 1;
            // 
            // CustomizableLogicInverterCompareDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(button_Cancel);
            this.Controls.Add(label_Message);
            this.Controls.Add(progressBar);
            this.Font = null;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = null;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "CustomizableLogicInverterCompareDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
