/*
 * Shows the step number and function of one logic-operation symbol and edits its selection and two
 * numeric parameters. The constructor binds the symbol, and UpdateData copies its values into the
 * controls, then calls UpdateUIMask to decide which controls are editable. On OK, CheckInputData
 * validates both parameters against the symbol's limits. Only if that passes are the selection and
 * the enabled parameters written back and the dialog closed with OK.
 */
using System;
using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// ロジック演算シンボルのプロパティ設定ダイアログです。
    /// </summary>
    public partial class CustomizableLogicLogicPropertyDialog : CustomizableLogicPropertyDialog
    {
        #region メンバー変数

        /// <summary>
        /// Set once in the constructor and read by the methods below.
        /// </summary>
        private CustomizableLogicLogicControl m_control;  // 設定対象のロジック演算シンボル

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="control">設定対象のロジック演算シンボル</param>
        public CustomizableLogicLogicPropertyDialog(CustomizableLogicLogicControl control)
        {
            // Must run first so that the designer-created controls exist before they are filled.
            InitializeComponent();
            m_control = control;
            // Bound before UpdateData, which asks logicSelectControl to refresh.
            logicSelectControl.SetControl(m_control);
            UpdateData();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 画面の入力可否を更新します。
        /// </summary>
        protected override void UpdateUIMask()
        {
            // The base mask is applied first; the settings below then adjust individual controls.
            base.UpdateUIMask();

            // The explanation text is always read-only, even when the dialog is editable.
            textBox_Explanation.ReadOnly = true;
            textBox_Explanation.WordWrap = true;

            // A parameter is read-only if the whole dialog is read-only or the symbol marks that
            // parameter read-only.
            numericUpDown_Parameter1.ReadOnly = ReadOnly || m_control.IsU04Readonly;
            numericUpDown_Parameter2.ReadOnly = ReadOnly || m_control.IsU05Readonly;

            logicSelectControl.UpdateUIMask(ReadOnly);

            // The label's Enabled value also drives the input and the name label, so all three
            // turn on and off together.
            label_Parameter1.Enabled = m_control.IsU04Enabled;
            numericUpDown_Parameter1.Enabled = label_Parameter1.Enabled;
            label_Parameter1Name.Enabled = label_Parameter1.Enabled;

            label_Parameter2.Enabled = m_control.IsU05Enabled;
            numericUpDown_Parameter2.Enabled = label_Parameter2.Enabled;
            label_Parameter2Name.Enabled = label_Parameter2.Enabled;

            // In read-only mode OK is disabled, so its click handler cannot write values back.
            button_OK.Enabled = !ReadOnly;
        }

        /// <summary>
        /// シンボルの設定内容を画面に表示します。
        /// </summary>
        private void UpdateData()
        {
            logicProperty.StepNo = m_control.StepNo;
            logicProperty.FunctionCode = m_control.U01FunctionCode;
            logicProperty.FunctionName = m_control.PropertyText;

            // Called with false here and with true in button_OK_Click, once input has passed
            // validation.
            logicSelectControl.UpdateData(false);

            // Setting U04 pairs with Parameter1 and U05 with Parameter2, here and in validation
            // and write-back.
            SetParameterControl(numericUpDown_Parameter1, label_Parameter1Name, m_control.IsU04Enabled, m_control.Setting.U04, m_control.Parameter1);
            SetParameterControl(numericUpDown_Parameter2, label_Parameter2Name, m_control.IsU05Enabled, m_control.Setting.U05, m_control.Parameter2);

            textBox_Explanation.Text = (m_control != null && m_control.Setting != null) ? m_control.Setting.Explanation : string.Empty;

            // Runs last so the enabled and read-only states match the values just loaded.
            UpdateUIMask();
        }

        /// <summary>
        /// 入力内容をチェックします。
        /// </summary>
        /// <returns>True:入力内容が正しい、False:入力内容に誤りがある</returns>
        private bool CheckInputData()
        {
            // Stops at the first invalid parameter, checking parameter 1 before parameter 2, so
            // only one warning appears at a time.
            if (!CheckParameter(numericUpDown_Parameter1, m_control.Setting.U04, CustomizableLogicResources.Parameter1))
            {
                return false;
            }

            if (!CheckParameter(numericUpDown_Parameter2, m_control.Setting.U05, CustomizableLogicResources.Parameter2))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// パラメータ入力用コントロールを設定します。
        /// </summary>
        /// <param name="numericUpDownParameter">パラメータ入力用コントロール</param>
        /// <param name="labelParameterName">パラメータ名表示用ラベル</param>
        /// <param name="bEnabled">パラメータが有効であればTrue</param>
        /// <param name="parameterSetting">パラメータの設定情報</param>
        /// <param name="dValue">パラメータの値</param>
        private static void SetParameterControl(CustomizableLogicParameterNumericUpDown numericUpDownParameter,
                                                    Label labelParameterName,
                                                    bool bEnabled,
                                                    CustomizableLogicStepFunctionParameter parameterSetting,
                                                    double dValue)
        {
            if (bEnabled)
            {
                // The setting's limits and the stored value are doubles and are cast to decimal
                // for the control.
                numericUpDownParameter.DecimalPlaces = parameterSetting.GetDecimalPlaces();
                numericUpDownParameter.UpDownMaximum = (decimal)parameterSetting.UpperLimit;
                numericUpDownParameter.UpDownMinimum = (decimal)parameterSetting.LowerLimit;
                numericUpDownParameter.DataFormat = parameterSetting.DataFormat;
                numericUpDownParameter.Value = (decimal)dValue;
                labelParameterName.Text = parameterSetting.Name;
            }
            else
            {
                // A disabled parameter shows blank text and a blank name; its limits and Value
                // stay as they were.
                numericUpDownParameter.Text = string.Empty;
                labelParameterName.Text = string.Empty;
            }
        }

        /// <summary>
        /// パラメータの入力値をチェックします。
        /// </summary>
        /// <param name="numericUpDownParameter">パラメータ入力用コントロール</param>
        /// <param name="parameterSetting">パラメータの設定情報</param>
        /// <param name="strCaption">メッセージに表示する項目名</param>
        /// <returns>True:入力値が正しい、False:入力値に誤りがある</returns>
        private static bool CheckParameter(CustomizableLogicParameterNumericUpDown numericUpDownParameter,
                                            CustomizableLogicStepFunctionParameter parameterSetting,
                                            string strCaption)
        {
            // Compared as a double against the setting's limits; e.g. with LowerLimit 0, an input
            // of -1 fails here with the lower-limit message.
            if (decimal.ToDouble(numericUpDownParameter.Value) < parameterSetting.LowerLimit)
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_BelowLowerLimit_Format, strCaption));
                ControlFunc.SetFocus(numericUpDownParameter);
                return false;
            }

            if (decimal.ToDouble(numericUpDownParameter.Value) > parameterSetting.UpperLimit)
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_ExceedsUpperLimit_Format, strCaption));
                ControlFunc.SetFocus(numericUpDownParameter);
                return false;
            }

            // Runs only after both range checks pass; each failure shows a warning, moves focus to
            // the input and returns false.
            if (!numericUpDownParameter.IsEnableDecimalPlaces())
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_Invalid_Format, strCaption));
                ControlFunc.SetFocus(numericUpDownParameter);
                return false;
            }

            return true;
        }

        #endregion

        #region イベント

        /// <summary>
        /// ダイアログ表示時に入力可能なコントロールへフォーカスを設定します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnShown(EventArgs e)
        {
            // Focus is set before base.OnShown, so Shown subscribers run afterwards.
            ControlFunc.Focus(new Control[] { numericUpDown_Parameter1, numericUpDown_Parameter2, textBox_Explanation });
            base.OnShown(e);
        }

        /// <summary>
        /// OKボタンクリック時の処理です。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // On invalid input the dialog stays open and nothing on the symbol changes.
            if (!CheckInputData())
            {
                return;
            }

            logicSelectControl.UpdateData(true);

            // A disabled parameter keeps its stored value; an enabled one is converted back from
            // decimal to double.
            if (m_control.IsU04Enabled)
            {
                m_control.Parameter1 = decimal.ToDouble(numericUpDown_Parameter1.Value);
            }

            if (m_control.IsU05Enabled)
            {
                m_control.Parameter2 = decimal.ToDouble(numericUpDown_Parameter2.Value);
            }

            // Setting DialogResult before Close lets the caller of ShowDialog see OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion
    }
}
