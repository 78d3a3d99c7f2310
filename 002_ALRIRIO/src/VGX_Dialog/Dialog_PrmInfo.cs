/*
 * Provides one shared, resizable tool window that shows read-only, vertically scrollable text
 * about a function code. Callers reach it through Instance, push text with SetText, and tell
 * whether it is open by its Owner. Closing resets Owner and unchecks the main form's matching
 * toolbar button and menu item.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VGX_Dialog
{
    /// <summary>
    /// ファンクションコードの情報ウィンドウ (モードレス、1 つだけ)。
    /// 閉じている間は Owner が null になるので、呼び出し側は Owner で表示中かを判断する。
    /// </summary>
    public class Dialog_PrmInfo : Form
    {
        private static Dialog_PrmInfo instance;

        private readonly TextBox textBox_Info;

        /// <summary>
        /// 唯一のインスタンス (閉じた後は新しく作る)
        /// </summary>
        public static Dialog_PrmInfo Instance
        {
            get
            {
                // Closing a modeless form disposes it, so a disposed instance is replaced with a
                // new one instead of being shown again.
                if (instance == null || instance.IsDisposed)
                {
                    instance = new Dialog_PrmInfo();
                }
                return instance;
            }
        }

        /// <summary>
        /// 表示する情報
        /// </summary>
        public string SetText
        {
            set { textBox_Info.Text = value; }
        }

        /// <summary>
        /// Private so that Instance is the only way to create the window.
        /// </summary>
        private Dialog_PrmInfo()
        {
            Text = ALRIRIO.Properties.Resources.Str_DetailInfo;
            ClientSize = new Size(420, 240);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;

            textBox_Info = new TextBox();
            textBox_Info.Multiline = true;
            textBox_Info.ReadOnly = true;
            textBox_Info.ScrollBars = ScrollBars.Vertical;
            textBox_Info.Dock = DockStyle.Fill;
            Controls.Add(textBox_Info);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // メイン画面の「情報」メニューとボタンのチェックを外す
            ALRIRIO.MainForm mainForm = Owner as ALRIRIO.MainForm;
            if (mainForm != null)
            {
                mainForm.FuncCodeInfo_ToolStripButton.Checked = false;
                mainForm.FuncCodeInfo_ToolStripMenuItem.Checked = false;
            }
            // Callers treat a null Owner as closed, so it is cleared on every close, whoever the
            // owner was.
            Owner = null;
            base.OnFormClosed(e);
        }
    }
}
