/*
 * Edits one output of a customizable-logic diagram. The constructor copies the control's numbers
 * into the embedded property control and its output selection into two fields. OnShown prepares
 * the property control and the selection menu, then UpdateData renders the So, Cl and
 * function-code boxes. The Select button opens the menu, and picking an item replaces the pending
 * selection. OK writes the numbers, the selection and the fixed flag back to the control only
 * after the property control accepts its input, so Cancel leaves the control as it was.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    public partial class CustomizableLogicOutputPropertyDialog : CustomizableLogicInOutPropertyDialog
    {
        /// <summary>
        /// Pending output selection, kept apart from the control until OK. A value of 0 means
        /// nothing is selected; 1 and up feed the Cl format and the function-code lookup.
        /// </summary>
        private int m_nOutputSelection;
        /// <summary>
        /// Pending "selection fixed" flag. UpdateData copies it into the checkbox, and OK saves the
        /// checkbox state rather than this field.
        /// </summary>
        private bool m_bOutputSelectionFixed;

        /// <summary>
        /// CustomizableLogicOutputPropertyDialogオブジェクトを初期化します。
        /// </summary>
        /// <param name="control">CustomizableLogicInOutControlオブジェクト。</param>
        /// <param name="eFileType">表示する入出力定義のファイルの種類。</param>
        /// <param name="nFbInOutCount">FBの入出力の数。</param>
        public CustomizableLogicOutputPropertyDialog(CustomizableLogicInOutControl control,
            CustomizableLogicInOutSetting.FileTypes eFileType, int nFbInOutCount)
            : base(control)
        {
            // Runs first because it creates inoutPropertyControl and the other controls that the
            // following lines assign to.
            InitializeComponent();

            // プロパティコントロールを設定する。
            inoutPropertyControl.KisyuInfo = m_control.InverterInfo.Kisyu;
            inoutPropertyControl.FileType = eFileType;
            inoutPropertyControl.FbInOutCount = nFbInOutCount;
            inoutPropertyControl.InOutNo = m_control.InOutNo;
            inoutPropertyControl.FbInOutNo = m_control.FbInOutNo;

            // 出力選択情報を取得する。
            m_nOutputSelection = m_control.OutputSelection;
            m_bOutputSelectionFixed = m_control.IsOutputSelectionFixed;
        }

        //==========================================================================================
        /// <summary>
        /// UIのマスクを更新します。
        /// </summary>
        protected override void UpdateUIMask()
        {
            // ReadOnly comes from the base dialog and is passed on so the embedded control locks
            // its own fields.
            inoutPropertyControl.ReadOnly = ReadOnly;

            button_OK.Enabled = !ReadOnly;

            // 出力選択が未選択の場合、「出力固定」チェックボックスを変更できないようにする。
            if (m_nOutputSelection == 0)
            {
                // With no selection there is nothing to fix, so the checkbox stays disabled until
                // a nonzero selection is picked.
                checkBox_SelectFixed.Enabled = false;
            }
            else
            {
                checkBox_SelectFixed.Enabled = true;
            }
        }

        /// <summary>
        /// データを更新します。
        /// </summary>
        private void UpdateData()
        {
            // So
            CustomizableLogicOutputOperationOutput outputSetting = CustomizableLogicGlobal.GetOutputSetting(m_control.StepNo);

            // So text is shown only for a real step that has an output setting. The format
            // receives U71No first and the step number second, for example step 3 with its
            // setting's U71No.
            if (m_control.StepNo >= 1 && outputSetting != null)
                this.textBox_So.Text = string.Format(CustomizableLogicResources.Output_SoWithNo_Format,
                    outputSetting.U71No, m_control.StepNo);
            else
                this.textBox_So.Text = string.Empty;

            // Cl
            if (m_nOutputSelection >= 1)
                this.textBox_Cl.Text = string.Format(CustomizableLogicResources.OutputSelection_Cl_Format, m_nOutputSelection);
            else
                this.textBox_Cl.Text = CustomizableLogicResources.Property_FunctionCodeEmpty;

            // U71 code
            if (m_control.KisyuIni != null && m_nOutputSelection >= 1)
            {
                // One lookup supplies both codes. The U71 code goes to the read-only box, and the
                // U81 code goes to the property control, which the following UpdateFunctionCode
                // call uses to refresh its display.
                CustomizableLogicOutputFunctionCode functionCode = m_control.KisyuIni.OutputFunctionCodeGroup.GetFunctionCode(m_nOutputSelection);

                this.textBox_U71FunctionCode.Text = functionCode.U71FunctionCode;
                this.inoutPropertyControl.FunctionCode = functionCode.U81FunctionCode;
            }
            else
            {
                // Without a selection or kisyu settings, both codes show the empty placeholder.
                this.textBox_U71FunctionCode.Text = CustomizableLogicResources.Property_FunctionCodeEmpty;
                this.inoutPropertyControl.FunctionCode = CustomizableLogicResources.Property_FunctionCodeEmpty;
            }

            // U81 code
            this.inoutPropertyControl.UpdateFunctionCode();

            // 出力選択固定
            this.checkBox_SelectFixed.Checked = m_bOutputSelectionFixed;

            // マスターFBの場合
            if (m_control.IsInMasterFB)
            {
                // For a control inside a master FB, the selection cannot be changed here, so these
                // are disabled after everything else is filled in.
                this.button_Select.Enabled = false;
                this.checkBox_SelectFixed.Enabled = false;
            }
        }

        /// <summary>
        /// ダイアログが表示された時の処理です。
        /// </summary>
        /// <param name="e">イベント引数。</param>
        protected override void OnShown(System.EventArgs e)
        {
            // The used FB numbers are added before Initialize, so Initialize already sees the full
            // disabled list.
            inoutPropertyControl.DiableFbInOutNoList.AddRange(this.GetUsedFbInOutNoList());
            inoutPropertyControl.Initialize();

            // The menu is built from the selection stored on the control, not from the pending
            // field.
            contextMenuStrip.Initialize(m_control.GetOutputSelections(m_control.OutputSelection));

            inoutPropertyControl.Focus();
            // Called after Initialize so the text boxes and function code are shown on top of the
            // prepared property control.
            UpdateData();
            base.OnShown(e);
        }

        /// <summary>
        /// OKボタンがクリックされた時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // If the property control rejects its input, the dialog stays open and nothing is
            // written to the control.
            if (!inoutPropertyControl.UpdateData())
            {
                return;
            }

            m_control.InOutNo = inoutPropertyControl.InOutNo;
            m_control.FbInOutNo = inoutPropertyControl.FbInOutNo;

            // The pending selection reaches the control only here.
            m_control.OutputSelection = m_nOutputSelection;
            m_control.IsOutputSelectionFixed = this.checkBox_SelectFixed.Checked;

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 選択ボタンがクリックされた時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void button_Select_Click(object sender, System.EventArgs e)
        {
            // MousePosition is in screen coordinates, which is what ContextMenuStrip.Show(Point)
            // expects.
            this.contextMenuStrip.Show(System.Windows.Forms.Control.MousePosition);
        }

        /// <summary>
        /// メニュークリック時にイベントです。
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void contextMenuStrip_MenuItemClick(object sender,
            CustomizableLogicOutputSelectionContextMenuStrip.MenuItemEventArgs e)
        {
            m_nOutputSelection = e.OutputSelection;

            // Choosing a selection marks it fixed; choosing 0 clears the flag. For example,
            // picking 2 gives true, and picking 0 gives false.
            m_bOutputSelectionFixed = m_nOutputSelection != 0;

            UpdateData();

            // Runs after UpdateData so the checkbox's enabled state follows the new selection.
            // Picking 0 disables it, and picking 2 enables it.
            UpdateUIMask();
        }

    }
}
