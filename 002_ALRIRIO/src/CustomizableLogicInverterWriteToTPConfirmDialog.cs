/*
 * Builds, entirely in code, a fixed-size confirmation box shown before writing to the touch panel:
 * a message label with OK and Cancel buttons. The buttons' DialogResult values end a modal display
 * and report which one was chosen.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// タッチパネル(キーパッド)へ書き込む前の確認ダイアログ
    /// </summary>
    public class CustomizableLogicInverterWriteToTPConfirmDialog : Form
    {
        public CustomizableLogicInverterWriteToTPConfirmDialog(CustomizableLogicForm frmProject)
        {
            Label label = new Label();
            label.Text = CustomizableLogicResources.WriteToInverter_Confirm_TP;
            label.Location = new Point(12, 12);
            label.Size = new Size(300, 40);
            Button buttonOK = new Button();
            buttonOK.Text = Properties.Resources.Str_ButtonOK;
            buttonOK.Location = new Point(156, 60);
            buttonOK.DialogResult = DialogResult.OK;
            Button buttonCancel = new Button();
            buttonCancel.Text = Properties.Resources.Str_ButtonCancel;
            buttonCancel.Location = new Point(237, 60);
            buttonCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { label, buttonOK, buttonCancel });
            // Enter presses OK and Esc presses Cancel.
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            // The title copies the project window's caption, or stays blank when no project window
            // is given.
            this.Text = (frmProject != null) ? frmProject.Text : string.Empty;
            // Sized so the 300-pixel label starting at x 12 and the buttons at y 60 fit inside
            // with a margin.
            this.ClientSize = new Size(324, 95);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }
    }
}
