/*
 * A modal property dialog for a logic symbol whose target is a function code, chosen as a type
 * plus a number. The constructor builds the controls in code and calls UpdateData, which fills the
 * type list from the symbol's FunctionCodePropertyList and preselects the entry that matches the
 * current Parameter1 and Parameter2. Changing the type refills the number list through the
 * SelectedIndexChanged handler, and any selection change refreshes the read-only name box. On OK,
 * the chosen type and number are joined into a lookup key. The matching entry is parsed into two
 * values that overwrite the symbol's Parameter1 and Parameter2, and the dialog closes with OK only
 * when every check passes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// ファンクションコードの読出し・書込み・切替えロジックのプロパティダイアログ。
    /// 対象のファンクションコード(種類と番号)を選ぶと、パラメータ1・2にその種類と番号が入る
    /// </summary>
    public class CustomizableLogicFunctionCodeProrertyDialog : CustomizableLogicPropertyDialog
    {
        /// <summary>
        /// The symbol being edited. It is read to fill the dialog, and its parameters are written
        /// only in button_OK_Click.
        /// </summary>
        private readonly CustomizableLogicLogicControl m_control;
        private readonly CustomizableLogicLogicPropertyControl logicProperty = new CustomizableLogicLogicPropertyControl();
        private readonly ComboBox comboBox_Type = new ComboBox();
        private readonly ComboBox comboBox_No = new ComboBox();
        private readonly TextBox textBox_Name = new TextBox();
        private readonly TextBox textBox_Explanation = new TextBox();
        private readonly Button button_OK = new Button();

        public CustomizableLogicFunctionCodeProrertyDialog(CustomizableLogicLogicControl control)
        {
            m_control = control;

            logicProperty.Location = new Point(12, 12);
            comboBox_Type.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Type.Location = new Point(12, 100);
            comboBox_Type.Size = new Size(80, 20);
            // This handler is hooked up before UpdateData runs, so selecting the initial type
            // there already fills comboBox_No before UpdateData searches it for the current
            // number.
            comboBox_Type.SelectedIndexChanged += comboBox_Type_SelectedIndexChanged;
            comboBox_No.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_No.Location = new Point(98, 100);
            comboBox_No.Size = new Size(80, 20);
            comboBox_No.SelectedIndexChanged += delegate { UpdateName(); };
            textBox_Name.ReadOnly = true;
            textBox_Name.Location = new Point(12, 128);
            textBox_Name.Size = new Size(300, 20);
            textBox_Explanation.ReadOnly = true;
            textBox_Explanation.Multiline = true;
            textBox_Explanation.Location = new Point(12, 156);
            textBox_Explanation.Size = new Size(300, 50);
            button_OK.Text = Properties.Resources.Str_ButtonOK;
            button_OK.Location = new Point(156, 216);
            button_OK.Click += button_OK_Click;
            Button buttonCancel = new Button();
            buttonCancel.Text = Properties.Resources.Str_ButtonCancel;
            buttonCancel.Location = new Point(237, 216);
            // Cancel closes through DialogResult alone and leaves the symbol's parameters
            // unchanged.
            buttonCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { logicProperty, comboBox_Type, comboBox_No, textBox_Name, textBox_Explanation, button_OK, buttonCancel });
            this.AcceptButton = button_OK;
            this.CancelButton = buttonCancel;
            this.Text = CustomizableLogicResources.Dialog_Property;
            this.ClientSize = new Size(324, 251);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;

            // UpdateData runs last, after every control and handler is set up, because selecting
            // items fires the handlers that fill the number list and the name.
            UpdateData();
        }

        /// <summary>
        /// This is read through the control on every access rather than cached. The null checks in
        /// UpdateData, UpdateName and the type handler rely on this property.
        /// </summary>
        private CustomizableLogicFunctionCodePropertyList PropertyList
        {
            get { return m_control.FunctionCodePropertyList; }
        }

        /// <summary>
        /// シンボルの設定を画面に表示する(現在のパラメータのファンクションコードを選ぶ)
        /// </summary>
        private void UpdateData()
        {
            logicProperty.StepNo = m_control.StepNo;
            logicProperty.FunctionCode = m_control.U01FunctionCode;
            logicProperty.FunctionName = m_control.PropertyText;
            // With no Setting, the explanation box is left empty.
            textBox_Explanation.Text = (m_control.Setting != null) ? m_control.Setting.Explanation : string.Empty;

            comboBox_Type.Items.Clear();
            if (PropertyList != null)
            {
                foreach (string strType in PropertyList.GetFunctionTypeCodeList())
                {
                    comboBox_Type.Items.Add(strType);
                }
                string strInitial = string.Empty;
                // The current parameters pick an initial type only when the list reports the pair
                // as enabled. Otherwise strInitial stays empty, is not found among the items, and
                // no type is selected.
                if (PropertyList.IsEnabled(m_control.Parameter1, m_control.Parameter2))
                {
                    // The type string is derived from Parameter1 truncated to a byte, so a
                    // fractional part is dropped.
                    strInitial = PrdParaFuncCode.GetInitial((byte)m_control.Parameter1, 0);
                }
                // Assigning SelectedItem fires comboBox_Type_SelectedIndexChanged, which fills
                // comboBox_No. The loop below depends on that list already being filled.
                comboBox_Type.SelectedItem = comboBox_Type.Items.Contains(strInitial) ? strInitial : null;
                foreach (string strNo in comboBox_No.Items)
                {
                    int nNo;
                    // Numbers are compared as integers, so an item "05" matches a Parameter2 of
                    // 5.0. Items that are not numeric are skipped, and the first match wins.
                    if (int.TryParse(strNo, out nNo) && nNo == (int)m_control.Parameter2)
                    {
                        comboBox_No.SelectedItem = strNo;
                        break;
                    }
                }
            }
            // This applies the ReadOnly state last, after the lists are filled.
            UpdateUIMask();
        }

        private void UpdateName()
        {
            // The name is shown only when both a type and a number are selected. Otherwise the box
            // is cleared.
            textBox_Name.Text = (PropertyList != null && comboBox_Type.SelectedItem != null && comboBox_No.SelectedItem != null)
                ? PropertyList.GetFunctionName((string)comboBox_Type.SelectedItem, (string)comboBox_No.SelectedItem) : string.Empty;
        }

        /// <summary>
        /// Besides what the base class masks, a read-only dialog locks both selectors and OK,
        /// leaving only Cancel.
        /// </summary>
        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();
            comboBox_Type.Enabled = !ReadOnly;
            comboBox_No.Enabled = !ReadOnly;
            button_OK.Enabled = !ReadOnly;
        }

        private void comboBox_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The number list is rebuilt on every type change, so any earlier number selection is
            // dropped and has to be chosen again.
            comboBox_No.Items.Clear();
            if (PropertyList != null && comboBox_Type.SelectedItem != null)
            {
                foreach (string strNo in PropertyList.GetFunctionNoList((string)comboBox_Type.SelectedItem))
                {
                    comboBox_No.Items.Add(strNo);
                }
            }
            // The name is refreshed here because clearing comboBox_No leaves no number selected.
            UpdateName();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Each missing choice gets its own warning, and the dialog stays open so the user can
            // correct it.
            if (comboBox_Type.SelectedItem == null)
            {
                Common.dispWarning(CustomizableLogicResources.Parameter_FuncCodeTypeNotChosen);
                return;
            }
            if (comboBox_No.SelectedItem == null)
            {
                Common.dispWarning(CustomizableLogicResources.Parameter_FuncCodeNumberNotChosen);
                return;
            }
            // The lookup key is the type text immediately followed by the number text, for example
            // "F" and "07" give "F07".
            CustomizableLogicFunctionCodePropertyInfo info = PropertyList.GetFunctionCode((string)comboBox_Type.SelectedItem + (string)comboBox_No.SelectedItem);
            double dParameter1;
            double dParameter2;
            // An unknown key, or an entry that does not parse into two numbers, shows the same
            // warning as a missing number and changes nothing.
            if (info == null || !info.TryParse(out dParameter1, out dParameter2))
            {
                Common.dispWarning(CustomizableLogicResources.Parameter_FuncCodeNumberNotChosen);
                return;
            }
            // Both parameters are written only after a successful parse, so a failed OK never
            // leaves the symbol half-updated.
            m_control.Parameter1 = dParameter1;
            m_control.Parameter2 = dParameter2;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
