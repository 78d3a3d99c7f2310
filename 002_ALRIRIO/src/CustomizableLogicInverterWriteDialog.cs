/*
 * Writes a prepared set of function codes through a background worker while a progress bar tracks
 * it, optionally running a caller-supplied user-function read first. Before showing the dialog,
 * the caller sets the caption and worker inputs with SetParameter, and may also set
 * SetLockedFuncCodeList and ReadUserFunction. OnShown runs the read synchronously, then attaches
 * the handlers and starts the worker. Progress comes back onto the UI thread through Invoke. On
 * completion the worker's Results become a warning, info or error message, and DialogResult is OK
 * only on success before the dialog closes. With ControlBox off there is no title-bar close box,
 * so completion closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO
{
    public class CustomizableLogicInverterWriteDialog : CustomControl.CloseLockForm
    {
        public delegate bool ReadUserFunctionDelegete();
        /// <summary>
        /// Optional hook: when set, OnShown calls it on the UI thread before the write starts, and
        /// goes on to the write whatever it returns.
        /// </summary>
        public ReadUserFunctionDelegete ReadUserFunction;

        private CustomizableLogicInverterWriteWorker m_worker;
        private IContainer components;
        private ProgressBar progressBar;
        private Label label_Message;
        private Button button_Cancel;
        public CustomizableLogicInverterWriteDialog(ICustomizableLogicLogger logger)
        {
            InitializeComponent();
            m_worker = new CustomizableLogicInverterWriteWorker(logger);
        }
        /// <summary>
        /// ワーカーにパラメータを渡し、プログレスバーの最大値を設定します
        /// </summary>
        public void SetParameter(short sKyoku, CustomizableLogicKisyuIni kisyuIni, PrdParaMonFuncList writeCodeList, CustomizableLogicInverterInfo inverterInfo, CustomizableLogicWrapFuncCode funcK220, bool bSame, List<CustomizableLogicWrapFuncCode> lstAllFunc)
        {
            m_worker.Kyoku = sKyoku;
            // A return value of 1 from the connect check selects the TP caption; any other value
            // selects the INV caption.
            if (API.TouchPanel_Connect_Check() == 1)
            {
                Text = CustomizableLogicResources.Form_WriteTP;
            }
            else
            {
                Text = CustomizableLogicResources.Form_WriteINV;
            }
            progressBar.Value = 0;
            // The maximum is the step count the worker returns, so ProgressPercentage reports are
            // positions on that scale; a value outside 0..Maximum makes ProgressBar throw.
            progressBar.Maximum = m_worker.SetParameter(kisyuIni, writeCodeList, inverterInfo, funcK220, bSame, lstAllFunc);
        }

        public void SetLockedFuncCodeList(List<string> lockedFuncCodeList)
        {
            if (m_worker != null)
            {
                // The list goes straight to the worker; the dialog itself does not read it.
                m_worker.SetLockedFuncCodeList(lockedFuncCodeList);
            }
        }

        /// <summary>
        /// プログレスバーの進捗を更新します
        /// </summary>
        public void UpdateProgress(ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
        }

        protected override void OnShown(EventArgs e)
        {
            if (ReadUserFunction != null)
            {
                // The label shows the reading text while the delegate runs; the call is
                // synchronous on the UI thread, so the worker does not start until it returns.
                label_Message.Text = CustomizableLogicResources.UserFunction_Progress_Reading;
                ReadUserFunction();
            }
            label_Message.Text = CustomizableLogicResources.WriteToInverter_Progress_Writing;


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
                // Disabling the button prevents repeat prompts. CancelAsync only flags the
                // request, and the worker's completion with e.Cancelled set shows the cancel
                // warning and closes the dialog.
                button_Cancel.Enabled = false;
                m_worker.CancelAsync();
            }
        }

        /// <summary>
        /// ワーカースレッドから呼び出されて処理の進捗を更新します
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Invoke blocks the worker until the bar has been updated on the UI thread, which is
            // the thread that owns the ProgressBar.
            this.Invoke(new CustomizableLogicWorker.ProgressChangedDelegate(UpdateProgress), e);
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Starts as Cancel, so cancellation, every failure and unknown results all end as
            // Cancel; only the Succeeded branch switches it to OK.
            DialogResult = DialogResult.Cancel;
            if (e.Cancelled)
            {
                // Each message pair picks the TP text when the connect check returns 1, matching
                // the caption chosen in SetParameter.
                if (API.TouchPanel_Connect_Check() == 1)
                {
                    Common.dispWarning(CustomizableLogicResources.WriteToInverter_Cancel_TP);
                }
                else
                {
                    Common.dispWarning(CustomizableLogicResources.WriteToInverter_Cancel);
                }
            }
            else
            {
                // Read only on the non-cancelled branch, because
                // RunWorkerCompletedEventArgs.Result throws when the work was cancelled.
                switch ((CustomizableLogicInverterWriteWorker.Results)e.Result)
                {
                    case CustomizableLogicInverterWriteWorker.Results.Succeeded:
                        {
                            if (API.TouchPanel_Connect_Check() == 1)
                            {
                                Common.dispInfoOK(CustomizableLogicResources.WriteToInverter_Succeeded_TP);
                            }
                            else
                            {
                                Common.dispInfoOK(CustomizableLogicResources.WriteToInverter_Succeeded);
                            }
                            DialogResult = DialogResult.OK;
                        }
                        break;
                    case CustomizableLogicInverterWriteWorker.Results.Failed_Write:
                        if (API.TouchPanel_Connect_Check() == 1)
                        {
                            Common.dispError(CustomizableLogicResources.WriteToInverter_Failed_Write_TP);
                        }
                        else
                        {
                            Common.dispError(CustomizableLogicResources.WriteToInverter_Failed_Write);
                        }
                        break;
                    case CustomizableLogicInverterWriteWorker.Results.Failed_Runnning:
                        if (API.TouchPanel_Connect_Check() == 1)
                        {
                            Common.dispError(CustomizableLogicResources.WriteToInverter_Failed_Runnning_TP);
                        }
                        else
                        {
                            Common.dispError(CustomizableLogicResources.WriteToInverter_Failed_Runnning);
                        }
                        break;

                    case CustomizableLogicInverterWriteWorker.Results.Failed_TPVersionRead:
                        Common.dispError(CustomizableLogicResources.WriteToInverter_FailedTPVersionRead);
                        break;
                    case CustomizableLogicInverterWriteWorker.Results.Failed_TPNotCorrespondence:
                        Common.dispError(CustomizableLogicResources.WriteToInverter_FailedTPNotCorrespondence);
                        break;
                    case CustomizableLogicInverterWriteWorker.Results.Failed_DataGetError:
                        Common.dispError(CustomizableLogicResources.WriteToInverter_FailedDataGetError);
                        break;
                    case CustomizableLogicInverterWriteWorker.Results.PwLocked:
                        Common.dispError(CustomizableLogicResources.WriteToInverter_FuncCode_PwLocked);
                        break;
                    // Any other result closes the dialog with Cancel and shows no message.
                    default:
                        break;
                }

            }
            // Reached in every outcome, after the matching message has been shown.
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomizableLogicInverterWriteDialog));
            progressBar = new ProgressBar();
            label_Message = new Label();
            button_Cancel = new Button();
            this.SuspendLayout();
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
            // label_Message
            // 
            label_Message.AccessibleDescription = null;
            label_Message.AccessibleName = null;
            resources.ApplyResources(label_Message, "label_Message");
            label_Message.Font = null;
            label_Message.Name = "label_Message";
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
            // CustomizableLogicInverterWriteDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            ControlBox = false;
            this.Controls.Add(button_Cancel);
            this.Controls.Add(label_Message);
            this.Controls.Add(progressBar);
            this.Font = null;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = null;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "CustomizableLogicInverterWriteDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
