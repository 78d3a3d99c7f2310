/*
 * Builds a window of large buttons, each standing for one command of the main MDI form's menu.
 * Loaded as an MDI child of MainForm, it takes its title and ten menu items from that form and
 * creates one button per item. Each time the window is activated it copies every menu item's
 * enabled state to its button. Clicking a button runs the menu item's own click handling, so the
 * commands themselves stay in MainForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 簡単メニュー画面(主な機能をボタンで起動する)
    /// </summary>
    /// <remarks>
    /// ボタンはメインフォームのメニュー項目から作り、押すとその項目を実行する(表示文字・画像・有効状態はメニューに従う)
    /// </remarks>
    public class EasyMenuForm : Form
    {
        private FlowLayoutPanel flowLayoutPanel;

        public EasyMenuForm()
        {
            Icon = Properties.Resources.idr_main;
            Size = new Size(620, 330);

            flowLayoutPanel = new FlowLayoutPanel();
            flowLayoutPanel.Dock = DockStyle.Fill;
            flowLayoutPanel.AutoScroll = true;
            flowLayoutPanel.Padding = new Padding(8);
            Controls.Add(flowLayoutPanel);

            Load += new EventHandler(EasyMenuForm_Load);
        }

        private void EasyMenuForm_Load(object sender, EventArgs e)
        {
            MainForm main = MdiParent as MainForm;
            // Without a MainForm MDI parent the window stays empty and untitled, and no Activated
            // handler is added.
            if (main == null)
            {
                return;
            }
            // Removing & drops the mnemonic marker from the menu text.
            Text = main.EasyMenu_ToolStripMenuItem.Text.Replace("&", "");

            // メニュー項目と、画像を借りるツールバーボタン
            ToolStripItem[,] items = new ToolStripItem[,] {
                { main.New_ToolStripMenuItem, main.New_ToolStripButton },
                { main.Open_ToolStripMenuItem, main.Open_ToolStripButton },
                { main.FuncCodeSet_ToolStripMenuItem, main.FuncCode_ToolStripButton },
                { main.TraceBack_ToolStripMenuItem, main.TraceBack_ToolStripButton },
                { main.DrivingMonitor_ToolStripMenuItem, main.OprMonitor_ToolStripButton },
                { main.TrialRun_Drive_ToolStripMenuItem, main.TestOpr_ToolStripButton },
                { main.CustomizableLogic_ToolStripMenuItem, main.CustomizableLogic_ToolStripButton },
                { main.Schedule_ToolStripMenuItem, main.Schedule_ToolStripButton },
                { main.CommSet_ToolStripMenuItem, main.ComSet_ToolStripButton },
                { main.MenuConnect_toolStripMenuItem, main.ConnectSet_ToolStripButton },
            };
            // Column 0 is the menu item that is run and supplies text and enabled state; column 1
            // is only the toolbar button whose image is used when the menu item has none.
            for (int i = 0; i < items.GetLength(0); i++)
            {
                Button button = new Button();
                button.Size = new Size(140, 64);
                button.Text = items[i, 0].Text.Replace("&", "");
                button.Image = items[i, 0].Image ?? items[i, 1].Image;
                button.TextImageRelation = TextImageRelation.ImageAboveText;
                // The Tag keeps the menu item so Button_Click and EasyMenuForm_Activated can reach
                // it; both cast it to ToolStripMenuItem.
                button.Tag = items[i, 0];
                button.Click += new EventHandler(Button_Click);
                flowLayoutPanel.Controls.Add(button);
            }
            // Called once directly so the buttons start with the right enabled state before any
            // activation.
            EasyMenuForm_Activated(sender, e);
            // メインフォームがActivatedでメニューを切り替えた後に反映する(ここで登録すると後に呼ばれる)
            Activated += new EventHandler(EasyMenuForm_Activated);
        }

        // メニューの有効状態を反映する
        private void EasyMenuForm_Activated(object sender, EventArgs e)
        {
            foreach (Control control in flowLayoutPanel.Controls)
            {
                // Every control in the panel is a button made in Load, so each carries a menu item
                // in its Tag.
                control.Enabled = ((ToolStripMenuItem)control.Tag).Enabled;
            }
        }

        /// <summary>
        /// PerformClick raises the menu item's Click, so the button runs the same handlers as
        /// choosing that menu item.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)((Button)sender).Tag).PerformClick();
        }
    }
}
