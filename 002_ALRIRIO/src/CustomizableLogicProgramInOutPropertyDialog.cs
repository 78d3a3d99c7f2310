/*
 * Edits the connect number of a program input or output. The constructor sets the label wording by
 * direction, builds the allowed range from CSTMINF.MaxProgramInOutNo, and loads the current
 * ConnectNo. For outputs and FB-link inputs, it also hides the info panel. OK checks the range
 * before writing the number back to the control.
 */
using System;

namespace ALRIRIO
{
    public partial class CustomizableLogicProgramInOutPropertyDialog : CustomizableLogicPropertyDialog
    {
        /// <summary>
        /// The control being edited. It is written to only by button_OK_Click.
        /// </summary>
        private CustomizableLogicInOutControl m_control;

        /// <summary>
        /// CustomizableLogicProgramInOutPropertyDialogオブジェクトを初期化します。
        /// </summary>
        /// <param name="control">CustomizableLogicInOutControlオブジェクト。</param>
        public CustomizableLogicProgramInOutPropertyDialog(CustomizableLogicInOutControl control)
        {
            InitializeComponent();

            m_control = control;

            label_InOut.Text = control.InOut == CustomizableLogicInOutControl.InOuts.Output ?
                CustomizableLogicResources.InOut_Label_To :
                CustomizableLogicResources.InOut_Label_From;

            // The allowed range starts at 1, and Math.Max keeps the upper bound at least 1. For
            // example, a configured maximum of 0 gives a range of 1 to 1.
            numericUpDown_Number.UpDownMinimum = 1;
            numericUpDown_Number.UpDownMaximum = Math.Max(CustomizableLogicIni.CSTMINF.MaxProgramInOutNo, 1);
            // Maximum is one above the allowed upper bound, so the box can hold a value outside
            // the range shown in label_Range.
            numericUpDown_Number.Maximum = numericUpDown_Number.UpDownMaximum + 1;

            label_Range.Text = string.Format(CustomizableLogicResources.InOut_Label_Range_Format,
                numericUpDown_Number.UpDownMinimum,
                numericUpDown_Number.UpDownMaximum);
            // Assigned only after the bounds are set, so the stored number is checked against the
            // new limits rather than the designer's.
            numericUpDown_Number.Value = m_control.ConnectNo;

            // 出力または FBIN の場合は、入出力情報パネルを表示しない。
            if (control.InOut == CustomizableLogicInOutControl.InOuts.Output ||
                control.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn)
            {
                // The form is shortened by the panel's height before the panel is hidden, so no
                // blank space is left where it was.
                this.Height -= panel_InOutInfo.Height;
                this.panel_InOutInfo.Hide();
            }
        }

        /// <summary>
        /// UIのマスクを更新します。
        /// </summary>
        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();

            this.numericUpDown_Number.ReadOnly = this.ReadOnly;
            button_OK.Enabled = !this.ReadOnly;
        }

        /// <summary>
        /// 入力されているデータが正しいか確認します。
        /// </summary>
        /// <returns>true：入力データが正しい、false：入力データが正しくない。</returns>
        private bool CheckInputData()
        {
            // An out-of-range number shows a message, returns focus to the box and keeps the
            // dialog open.
            if (!this.numericUpDown_Number.IsInnerRange)
            {
                CustomizableLogicMsgBox.ShowRangeOver(this.numericUpDown_Number);
                CommonParts.ControlFunc.SetFocus(this.numericUpDown_Number);
                return false;
            }
            return true;
        }

        /// <summary>
        /// OKボタンがクリックされた時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            if (!CheckInputData())
            {
                return;
            }

            // Reached only after the range check has passed.
            m_control.ConnectNo = decimal.ToInt32(this.numericUpDown_Number.Value);

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

    }
}
