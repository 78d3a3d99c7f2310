/*
 * Shows a progress bar for a read or write run by another thread, and closes itself once that
 * thread reports it has finished. A 100 ms timer, started when the form appears, turns the
 * collection's done and total counts into a bar position and watches the shared Singleton flag.
 * Cancel only raises the collection's user-cancel flag and waits for the thread to end. That flag
 * is cleared again on close.
 */
using System;
using System.Windows.Forms;
using ALRIRIO.Class;
using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// インバータとの読込/書込中に表示する進捗ダイアログ (InfoDialog_CommRead/InfoDialog_CommWrite の共通部分)。
    /// 通信は呼び出し側のスレッドが行う。進捗はファンクションコード一覧の通信済み数/全数で表示し、
    /// 通信スレッドが終わって表示スレッドの通知を待つ状態 (Singleton.Flg = 2) になったら
    /// 通知 (Flg = 3) をして閉じる。キャンセルは一覧のユーザキャンセルフラグで通信処理に伝える。
    /// </summary>
    public unsafe class InfoDialog_Comm : Form
    {
        /// <summary>通信状態: 0 通信終了、1 キャンセル中</summary>
        private readonly int* pnCommState;
        private readonly WrapFuncCodeCollection funcCodeCollection;
        private readonly ProgressBar progressBar;
        private readonly Label label_State;
        private readonly Button button_Cancel;
        private readonly Timer timer_Progress;

        protected InfoDialog_Comm(string title, int* pnCommState, WrapFuncCodeCollection funcCodeCollection)
        {
            // The pointer itself is stored, so the caller's int must stay valid until the dialog
            // closes; null is allowed, and then no state is written.
            this.pnCommState = pnCommState;
            this.funcCodeCollection = funcCodeCollection;

            label_State = DialogLayout.NewLabel(title);
            progressBar = new ProgressBar();
            progressBar.Width = 300;
            button_Cancel = DialogLayout.NewButton(Resources.Str_ButtonCancel, DialogResult.None);
            button_Cancel.Click += button_Cancel_Click;
            DialogLayout.Build(this, title, new Control[] { label_State, progressBar }, button_Cancel);
            // Without a control box the title bar offers no close button; the normal end is the
            // timer seeing the thread finish.
            ControlBox = false;

            timer_Progress = new Timer();
            timer_Progress.Interval = 100;
            timer_Progress.Tick += timer_Progress_Tick;
        }

        public int Minimum
        {
            get { return progressBar.Minimum; }
            set { progressBar.Minimum = value; }
        }

        public int Maximum
        {
            get { return progressBar.Maximum; }
            set { progressBar.Maximum = value; }
        }

        public int Value
        {
            get { return progressBar.Value; }
            set { progressBar.Value = value; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timer_Progress.Start();
        }

        private void timer_Progress_Tick(object sender, EventArgs e)
        {
            int all = funcCodeCollection.getSizeAllCommData();
            int end = funcCodeCollection.getSizeEndCommData();
            // With no total yet the bar is left as it is, which also avoids dividing by zero.
            if (all > 0)
            {
                // The cast to long keeps (Maximum - Minimum) * end from overflowing int, and end
                // is capped at all. For example, Minimum 0, Maximum 100, all 200 and end 50 give 0
                // + 100 * 50 / 200 = 25.
                int value = Minimum + (int)((long)(Maximum - Minimum) * Math.Min(end, all) / all);
                progressBar.Value = Math.Max(Minimum, Math.Min(Maximum, value));
            }

            Singleton singleton = Singleton.Instance;
            if (singleton.Flg == (int)Singleton.ThreadType.READ_ERROR)
            {
                // 通信スレッドは終わって通知を待っている
                timer_Progress.Stop();
                if (pnCommState != null)
                {
                    *pnCommState = 0;
                }
                label_State.Text = Resources.Str_CommEnd;
                // Moving Flg from 2 to 3 is the notice to the waiting thread; stopping the timer
                // first means this runs once.
                singleton.Flg = (int)Singleton.ThreadType.WRITE_OK;
                Close();
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel doesn't close the form. The thread has to see the flag and finish, and then
            // the timer closes the dialog as usual.
            funcCodeCollection.setUserCancelFlg(1);
            if (pnCommState != null)
            {
                *pnCommState = 1;
            }
            label_State.Text = Resources.Str_CommCancel;
            button_Cancel.Enabled = false;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer_Progress.Stop();
            timer_Progress.Dispose();
            // 次の通信に残さない
            funcCodeCollection.setUserCancelFlg(0);
            base.OnFormClosed(e);
        }
    }
}
