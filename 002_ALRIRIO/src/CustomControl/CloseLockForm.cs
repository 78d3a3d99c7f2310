using System.Windows.Forms;

namespace CustomControl
{
    /// <summary>
    /// 強制クローズ機構付きフォーム
    /// </summary>
    public class CloseLockForm : Form
    {
        /// <summary>
        /// 強制的に画面を閉じます
        /// </summary>
        public void Close()
        {
            //クローズ封印フラグを無効にして、
            m_bCloseLocked = false;

            // The flag stays false afterwards, so later user attempts to close the form are no
            // longer blocked.
            base.Close();
        }

        /// <summary>
        /// コードから結果を設定して閉じる場合は封印しない
        /// (.NET raises this close as CloseReason.None, Mono as UserClosing)
        /// </summary>
        public new DialogResult DialogResult
        {
            get { return base.DialogResult; }
            set
            {
                bool bLocked = m_bCloseLocked;
                m_bCloseLocked = false;
                base.DialogResult = value;
                m_bCloseLocked = bLocked;
            }
        }

        /// <summary>
        /// 画面終了イベントをオーバーライド
        /// </summary>
        /// <param name="e">イベント情報付きのFormClosingEventArgsインスタンス</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (m_bCloseLocked)
            {
                // Only closes started by the user are cancelled, such as the close box or Alt+F4.
                // Shutdown, owner closing and closes from code pass through.
                e.Cancel = e.CloseReason == CloseReason.UserClosing;
            }

            // The base still runs and raises FormClosing, so subscribers see the cancel flag
            // already set.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// クローズ封印フラグ
        /// </summary>
        protected bool m_bCloseLocked = true;
    }
}
