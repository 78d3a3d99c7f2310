/*
 * Builds small dialogs in code. The New* helpers create auto-sized controls. Build applies
 * fixed-dialog styling, stacks the given items top to bottom in one FlowLayoutPanel and adds a row
 * of buttons as its last entry. Callers create the controls first and then pass them to Build.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VGX_Dialog
{
    /// <summary>
    /// コードで組み立てる小さなダイアログの共通レイアウト:
    /// 上から順に並べた部品と、右下に並べたボタン。
    /// </summary>
    internal static class DialogLayout
    {
        /// <summary>
        /// ダイアログの体裁を整え、部品とボタンを並べる。最初の OK/Yes ボタンを AcceptButton、
        /// Cancel ボタンを CancelButton にする。
        /// </summary>
        public static void Build(Form form, string title, Control[] items, params Button[] buttons)
        {
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            // GrowAndShrink makes the form's size follow its content, so no fixed size is set.
            form.AutoSize = true;
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            form.StartPosition = FormStartPosition.CenterParent;

            FlowLayoutPanel body = new FlowLayoutPanel();
            body.FlowDirection = FlowDirection.TopDown;
            body.WrapContents = false;
            body.AutoSize = true;
            body.Padding = new Padding(8);
            body.Dock = DockStyle.Fill;
            body.Controls.AddRange(items);

            FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.WrapContents = false;
            buttonPanel.AutoSize = true;
            buttonPanel.Anchor = AnchorStyles.Right;
            // Adding the buttons in reverse to a right-to-left panel shows them left to right in
            // the order given: for (OK, Cancel), Cancel sits at the right edge. Because the loop
            // runs backwards, the earliest OK/Yes and the earliest Cancel in the array are
            // assigned last and win.
            for (int i = buttons.Length - 1; i >= 0; i--)
            {
                buttonPanel.Controls.Add(buttons[i]);
                DialogResult result = buttons[i].DialogResult;
                if (result == DialogResult.OK || result == DialogResult.Yes)
                {
                    form.AcceptButton = buttons[i];
                }
                else if (result == DialogResult.Cancel)
                {
                    form.CancelButton = buttons[i];
                }
            }
            // The button row goes into the body after the items, so it sits below them.
            body.Controls.Add(buttonPanel);
            form.Controls.Add(body);
        }

        /// <summary>ボタン (DialogResult を持つものは押すとダイアログを閉じる)</summary>
        public static Button NewButton(string text, DialogResult result)
        {
            Button button = new Button();
            button.Text = text;
            button.DialogResult = result;
            button.AutoSize = true;
            // Buttons are at least 80 pixels wide. Their height comes from AutoSize.
            button.MinimumSize = new Size(80, 0);
            return button;
        }

        /// <summary>折り返す文字列</summary>
        public static Label NewLabel(string text)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            // A maximum width of 360 with height 0 makes long text wrap at 360 pixels. The larger
            // bottom margin sets the label apart from the next item.
            label.MaximumSize = new Size(360, 0);
            label.Margin = new Padding(3, 3, 3, 9);
            return label;
        }

        public static CheckBox NewCheckBox(string text, bool isChecked)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Text = text;
            checkBox.Checked = isChecked;
            checkBox.AutoSize = true;
            return checkBox;
        }

        public static RadioButton NewRadioButton(string text)
        {
            RadioButton radioButton = new RadioButton();
            radioButton.Text = text;
            radioButton.AutoSize = true;
            return radioButton;
        }

        /// <summary>伏字の入力欄</summary>
        public static TextBox NewPasswordBox()
        {
            TextBox textBox = new TextBox();
            textBox.UseSystemPasswordChar = true;
            textBox.Width = 200;
            return textBox;
        }
    }
}
