/*
 * Waits while the inverter runs an auto-tuning, polling it every 500 ms and recording how the run
 * ended for the caller to read afterwards. Each tick refreshes the optional present-value label,
 * then checks the alarm bit, then the run command, then the elapsed time. The first match calls
 * Finish, which stops polling and ends the dialog with OK. A failed read ends it as ABNORMALITY,
 * and Cancel closes it without Finish.
 */
using System;
using System.Windows.Forms;
using ALRIRIO.Class;
using VGX_Dialog;

namespace VGX_FuncCode_Dialog
{
    /// <summary>
    /// オートチューニング中の表示。インバータの状態を周期的に読み、終わり方を GetExitCase で返す:
    /// 運転指令 (P04) が 0 に戻れば完了、内部ステータス (M14) のアラームビットでアラーム停止
    /// (アラーム名は M16 のアラームコードから)、読めなければ異常、キャンセルボタンで中止、
    /// 時間切れでタイムアウト。
    /// </summary>
    public class InfoDialog_Communicating : Form
    {
        /// <summary>終わり方</summary>
        public enum ATT_EXIT_STATUS
        {
            DISP_OK,        // 完了
            DISP_CANCEL,    // 画面からの中止
            TP_STOP,        // タッチパネルからの中止
            ALARM,          // アラーム停止
            ABNORMALITY,    // 通信異常
            BX,             // インバータから BX
            TIMEOUT,        // タイムアウト
        }

        /// <summary>状態を読む周期 (ms)</summary>
        private const int POLLING_INTERVAL = 500;

        /// <summary>待つ時間の上限 (ms)</summary>
        private const int TIMEOUT_TIME = 10 * 60 * 1000;

        private const ushort M14_ALARM = 0x0800;

        private readonly AutoTuningInfo autoInfo;
        private readonly AlarmCodeXml alarmCodeXml;
        private readonly Label label_Present;
        private readonly Timer timer_Polling;
        /// <summary>
        /// Stays DISP_CANCEL unless Finish runs, which is how a close by the Cancel button is
        /// reported.
        /// </summary>
        private ATT_EXIT_STATUS exitCase = ATT_EXIT_STATUS.DISP_CANCEL;
        private string almCode = "";
        /// <summary>
        /// A sum of tick intervals, not measured time, so slow reads stretch the real wait.
        /// </summary>
        private int elapsed;

        /// <param name="kyoku">局番</param>
        /// <param name="operation">選んだチューニングの種類 (1 から)</param>
        public InfoDialog_Communicating(short kyoku, ushort operation, AutoTuningInfo autoInfo, AlarmCodeXml alarmCodeXml)
        {
            this.autoInfo = autoInfo;
            this.alarmCodeXml = alarmCodeXml;

            string[] modes = autoInfo.GetTuningSelectList();
            // operation is 1-based, so 2 picks modes[1]; 0, or a value past the end of the list,
            // shows an empty label.
            string mode = (operation >= 1 && operation <= modes.Length) ? modes[operation - 1] : "";
            label_Present = DialogLayout.NewLabel("");
            DialogLayout.Build(this, autoInfo.TuningModeCaption,
                new Control[] { DialogLayout.NewLabel(mode), label_Present },
                DialogLayout.NewButton(ALRIRIO.Properties.Resources.Str_ButtonCancel, DialogResult.Cancel));
            ControlBox = false;

            timer_Polling = new Timer();
            timer_Polling.Interval = POLLING_INTERVAL;
            timer_Polling.Tick += timer_Polling_Tick;
        }

        /// <summary>終わり方</summary>
        public ATT_EXIT_STATUS GetExitCase()
        {
            return exitCase;
        }

        /// <summary>アラーム停止の時のアラーム名</summary>
        public string GetAlmCode()
        {
            return almCode;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timer_Polling.Start();
        }

        private void timer_Polling_Tick(object sender, EventArgs e)
        {
            elapsed += POLLING_INTERVAL;
            try
            {
                if (autoInfo.PresentData != null && !string.IsNullOrEmpty(autoInfo.PresentData.FunctionCode))
                {
                    label_Present.Text = autoInfo.ConvertPresentToString(PrdAdaptor.ReadFuncCode(autoInfo.PresentData.FunctionCode));
                }
                // The alarm is checked before P04, so a run that both stops and raises an alarm is
                // reported as ALARM.
                if ((PrdAdaptor.ReadFuncCode("M14") & M14_ALARM) != 0)
                {
                    ushort alarm = PrdAdaptor.ReadFuncCode("M16");
                    // An alarm code of 0 leaves the name empty instead of looking it up.
                    almCode = (alarm != 0) ? alarmCodeXml.GetErrorCode(alarm).Display : "";
                    Finish(ATT_EXIT_STATUS.ALARM);
                }
                else if (PrdAdaptor.ReadFuncCode("P04") == 0)
                {
                    Finish(ATT_EXIT_STATUS.DISP_OK);
                }
                else if (elapsed >= TIMEOUT_TIME)
                {
                    Finish(ATT_EXIT_STATUS.TIMEOUT);
                }
            }
            catch
            {
                // Any exception from a read, including the label update, ends the wait as
                // ABNORMALITY.
                Finish(ATT_EXIT_STATUS.ABNORMALITY);
            }
        }

        private void Finish(ATT_EXIT_STATUS status)
        {
            timer_Polling.Stop();
            exitCase = status;
            // The result is OK for every status, so exitCase is what tells the cases apart.
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer_Polling.Stop();
            timer_Polling.Dispose();
            base.OnFormClosed(e);
        }
    }
}
