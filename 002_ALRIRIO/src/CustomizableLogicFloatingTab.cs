/*
 * Shows a canvas in its own window, inside a scrolling panel below a toolbar with one button. The
 * window title copies the text of the canvas's tab page. Clicking the button sets IsOpenTabPage
 * before closing, so the owner can tell that close apart from other ways of closing.
 */
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// タブページから独立させたキャンバスを表示するウィンドウ。
    /// [タブに戻す]で閉じたときはタブページを開き直す
    /// </summary>
    public class CustomizableLogicFloatingTab : Form
    {
        /// <summary>タブに戻すかどうか</summary>
        private bool m_bOpenTabPage = false;

        /// <summary>
        /// 閉じた後タブページを開き直すかどうか
        /// </summary>
        public bool IsOpenTabPage
        {
            get { return m_bOpenTabPage; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="canvas">表示するキャンバス</param>
        public CustomizableLogicFloatingTab(CustomizableLogicCanvasControl canvas)
        {
            Panel panel = new Panel();
            panel.Dock = DockStyle.Fill;
            panel.AutoScroll = true;

            ToolStrip toolStrip = new ToolStrip();
            ToolStripButton buttonTab = new ToolStripButton(CustomizableLogicResources.Tab);
            buttonTab.Click += buttonTab_Click;
            toolStrip.Items.Add(buttonTab);

            // Adding the toolbar last makes it dock first, so the Fill panel takes only the space
            // left below it.
            this.Controls.Add(panel);
            this.Controls.Add(toolStrip);
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            if (canvas != null)
            {
                CustomizableLogicTabPage tabPage = canvas.ParentTabPage;
                this.Text = (tabPage != null) ? tabPage.Text : string.Empty;
                panel.Controls.Add(canvas);
            }
        }

        private void buttonTab_Click(object sender, EventArgs e)
        {
            m_bOpenTabPage = true;
            this.Close();
        }
    }
}
