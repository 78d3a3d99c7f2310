/*
 * Edits the text of one comment symbol on the logic diagram. The constructor loads the symbol's
 * current text into a multi-line box that is capped at CSTMINF.MaxExplanation characters. OK
 * checks the length and writes the text back to the symbol. Cancel closes the dialog without
 * changing the symbol.
 */
using System;
using System.Windows.Forms;
using CSTMINF = ALRIRIO.CustomizableLogicIni.CSTMINF;

namespace ALRIRIO
{
    /// <summary>
    /// 回路図上の解説の属性情報ダイアログ
    /// </summary>
    public class CustomizableLogicCommentPropertyDialog : CustomizableLogicPropertyDialog
    {
        /// <summary>
        /// 解説のシンボル
        /// </summary>
        private CustomizableLogicCommentControl m_control;

        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button button_Cancel;
        private Button button_OK;
        private TextBox textBox_Comment;
        private Label label_Comment;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="control">解説のシンボル</param>
        public CustomizableLogicCommentPropertyDialog(CustomizableLogicCommentControl control)
        {
            InitializeComponent();

            m_control = control;
            // The limit is set before the existing text is loaded. WinForms does not cut off text
            // assigned in code, so a stored comment longer than the limit can still appear here.
            // CheckInputData catches that case when OK is pressed.
            textBox_Comment.MaxLength = CSTMINF.MaxExplanation;
            textBox_Comment.Text = m_control.Comment;
        }

        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();

            // The ReadOnly value comes from the base dialog. Disabling OK as well means a
            // read-only dialog can only be cancelled, so the symbol is never written.
            textBox_Comment.ReadOnly = ReadOnly;
            button_OK.Enabled = !ReadOnly;
        }

        /// <summary>
        /// 入力データの検証
        /// </summary>
        /// <returns>true:入力データが正しい false:入力データに誤りあり</returns>
        private bool CheckInputData()
        {
            //入力データの検証
            if (!CommonParts.ControlFunc.IsInnerLength(this.textBox_Comment))
            {
                // The message tells the user the actual limit in use. Focus then goes back to the
                // box so the text can be shortened.
                CustomizableLogicMsgBox.ShowStringLengthOver(this.textBox_Comment.MaxLength);
                CommonParts.ControlFunc.SetFocus(this.textBox_Comment);
                return false;
            }
            return true;
        }

        /// <summary>
        /// [OK]ボタンクリック時のイベント処理
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント</param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            //入力データの検証
            if (!CheckInputData())
            {
                return;
            }

            // The symbol is changed only after validation passes. A failed check or Cancel leaves
            // the symbol's Comment untouched.
            m_control.Comment = textBox_Comment.Text;

            //ダイアログの結果を「OK」に変更してダイアログを閉じる
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// クラスで使用しているすべてのリソースを解放します
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components to it, so the check avoids
            // a null dereference.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicCommentPropertyDialog));
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.textBox_Comment = new System.Windows.Forms.TextBox();
            this.label_Comment = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // textBox_Comment
            // 
            this.textBox_Comment.AcceptsReturn = true;
            resources.ApplyResources(this.textBox_Comment, "textBox_Comment");
            this.textBox_Comment.Name = "textBox_Comment";
            // 
            // label_Comment
            // 
            resources.ApplyResources(this.label_Comment, "label_Comment");
            this.label_Comment.Name = "label_Comment";
            // 
            // CustomizableLogicCommentPropertyDialog
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.label_Comment);
            this.Controls.Add(this.textBox_Comment);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicCommentPropertyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
