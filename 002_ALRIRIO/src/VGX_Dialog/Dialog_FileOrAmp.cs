/*
 * Modal chooser for where a function-code screen's data comes from: a new screen, a file, or a
 * read from an inverter or touch panel. The kind argument switches the title, label and
 * read-button texts between the inverter and touch-panel variants. Each of the three large buttons
 * stores its index in buttonState and sets DialogResult to OK. After the dialog returns, the
 * caller reads ButtonState and, for a read, ComboBox_INV_Target_index. The read button stays
 * disabled until SetTargetInverterList supplies at least one non-empty target; SetInvNum can then
 * preselect one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ALRIRIO;

namespace VGX_Dialog
{
    /// <summary>
    /// 機能コード画面の作成元選択ダイアログ(新規作成・ファイル・インバータ/タッチパネルから読み出し)
    /// </summary>
    public class Dialog_FileOrAmp : Form
    {
        /// <summary>
        /// 読み出し先(インバータ/タッチパネル)
        /// </summary>
        public enum AmpOrTouch
        {
            Amp,
            Touch
        }

        /// <summary>
        /// Controls are placed at fixed pixel positions inside a 430 x 150 client area.
        /// </summary>
        private Label label_INV_Target;
        private ComboBox comboBox_INV_Target;
        private Button button_New;
        private Button button_File;
        private Button button_Read;
        private Button button_Cancel;

        // 押されたボタン 0:新規 1:ファイル 2:読み出し -1:キャンセル
        private int buttonState = -1;

        public Dialog_FileOrAmp(AmpOrTouch kind, MainForm mainForm)
        {
            bool bTouch = (kind == AmpOrTouch.Touch);
            // When no MainForm is passed, as the touch-panel subclass does, the first open
            // MainForm is used. It only supplies the New menu item's text; if none is open, the
            // New button gets empty text.
            if (mainForm == null)
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is MainForm)
                    {
                        mainForm = (MainForm)form;
                        break;
                    }
                }
            }

            Text = bTouch ? ALRIRIO.Properties.Resources.Str_TPTarget_FileOrAmp : ALRIRIO.Properties.Resources.Str_INVTarget_FileOrAmp;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(430, 150);

            label_INV_Target = new Label();
            label_INV_Target.Text = bTouch ? ALRIRIO.Properties.Resources.Str_TPTarget : ALRIRIO.Properties.Resources.Str_InvTarget;
            label_INV_Target.Location = new Point(12, 15);
            label_INV_Target.Size = new Size(130, 20);

            comboBox_INV_Target = new ComboBox();
            comboBox_INV_Target.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_INV_Target.Location = new Point(148, 12);
            comboBox_INV_Target.Size = new Size(270, 21);

            // The '&' mnemonic marker is stripped from the menu text before it is used as the
            // button caption.
            button_New = MakeButton(mainForm != null ? mainForm.New_ToolStripMenuItem.Text.Replace("&", "") : "",
                ALRIRIO.Properties.Resources.New, 12, 0);
            button_File = MakeButton(ALRIRIO.Properties.Resources.Str_Open, ALRIRIO.Properties.Resources.File, 148, 1);
            button_Read = MakeButton(bTouch ? ALRIRIO.Properties.Resources.Str_TPRead : ALRIRIO.Properties.Resources.Str_InvRead,
                ALRIRIO.Properties.Resources.pc2amp, 284, 2);
            // Reading needs a target, so the button is off until SetTargetInverterList finds at
            // least one entry.
            button_Read.Enabled = false;

            button_Cancel = new Button();
            button_Cancel.Text = ALRIRIO.Properties.Resources.Str_ButtonClose;
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new Point(343, 118);
            button_Cancel.Size = new Size(75, 23);
            // The Close button and the Esc key close with Cancel and leave buttonState at -1.
            CancelButton = button_Cancel;

            Controls.AddRange(new Control[] { label_INV_Target, comboBox_INV_Target, button_New, button_File, button_Read, button_Cancel });
        }

        /// <summary>
        /// x is the left edge. The buttons sit at 12, 148 and 284 with width 134, which leaves
        /// 2-pixel gaps. The click handler captures state, so each button reports its own index.
        /// </summary>
        private Button MakeButton(string text, Image image, int x, int state)
        {
            Button button = new Button();
            button.Text = text;
            button.Image = image;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.Location = new Point(x, 45);
            button.Size = new Size(134, 64);
            button.Click += delegate (object sender, EventArgs e)
            {
                // Setting DialogResult on a modal form closes it, so ButtonState afterwards holds
                // the last button pressed.
                buttonState = state;
                DialogResult = DialogResult.OK;
            };
            return button;
        }

        /// <summary>
        /// 接続先一覧を設定する(空なら読み出しはできない)
        /// </summary>
        public void SetTargetInverterList(string[] targetInverterList)
        {
            comboBox_INV_Target.Items.Clear();
            // Empty entries are skipped. For example, {"", "INV1"} yields one item, and it is
            // selected at index 0.
            foreach (string target in targetInverterList)
            {
                if (target != "")
                {
                    comboBox_INV_Target.Items.Add(target);
                }
            }
            if (comboBox_INV_Target.Items.Count > 0)
            {
                comboBox_INV_Target.SelectedIndex = 0;
            }
            // Calling this again with only empty strings leaves the list empty and disables
            // reading again.
            button_Read.Enabled = (comboBox_INV_Target.Items.Count > 0);
        }

        /// <summary>
        /// 選択中の接続先を設定する
        /// </summary>
        public void SetInvNum(int nInv)
        {
            // An out-of-range index is ignored, so the previous selection stays.
            if (0 <= nInv && nInv < comboBox_INV_Target.Items.Count)
            {
                comboBox_INV_Target.SelectedIndex = nInv;
            }
        }

        /// <summary>
        /// 押されたボタン 0:新規 1:ファイル 2:読み出し -1:キャンセル
        /// </summary>
        public int ButtonState
        {
            get { return buttonState; }
        }

        public int ComboBox_INV_Target_index
        {
            // Returns -1 when the list is empty.
            get { return comboBox_INV_Target.SelectedIndex; }
        }
    }
}
