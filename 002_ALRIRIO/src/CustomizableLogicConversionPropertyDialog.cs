/*
 * Shows and edits the settings of one conversion step in a logic program. The data comes from the
 * logic control passed to the constructor and goes back to it when OK is pressed. The constructor
 * runs in a fixed order: it loads the function code limits and formats into the control's
 * conversion items, then fills the header, the two parameters and the two grids, and then sets
 * which controls are enabled. One radio button chooses between manual conversion factors and
 * automatic reference values. Only the grid for the chosen method is checked on OK. Parameters are
 * written back only after every check has passed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// 換算機能のプロパティダイアログ
    /// </summary>
    public class CustomizableLogicConversionPropertyDialog : CustomizableLogicPropertyDialog
    {
        #region private メンバ

        /// <summary>
        /// Serves both as the column Name and as the key used to index cells, so AddColumnText and
        /// every cell lookup must use the same constant.
        /// </summary>
        private const string Column_Name = "ColumnName";
        /// <summary>
        /// Every check, format and monitor write reads or writes this column. Keep it the same as
        /// the Name given to the editable column in DataGridAddColumn.
        /// </summary>
        private const string Column_Value = "ColumnValue";

        /// <summary>
        /// Source of every value shown in the dialog, and where the results go on OK. Conversion
        /// items, limits, parameters and the read-only state are all reached through this control.
        /// </summary>
        private CustomizableLogicLogicControl m_control;
        /// <summary>
        /// Filled once in ReadCsvData from the control's function code collection. After that it
        /// holds only the codes listed in the manual and automatic lists.
        /// </summary>
        private CustomizableLogicFunctionCodePropertyList m_functionCodePropertyList =
            new CustomizableLogicFunctionCodePropertyList();
        
        #endregion

        /// <summary>
        /// Initializes a new instance of the CustomizableLogicConversionPropertyDialog class.
        /// </summary>
        /// <param name="control">ロジック編集画面のコントロール</param>
        public CustomizableLogicConversionPropertyDialog(CustomizableLogicLogicControl control)
        {
            // Must come first, because every later step writes to the designer controls.
            this.InitializeComponent();

            this.m_control = control;

            // Must run before UpdateData. It stores the code, data format and limits on the
            // conversion items, and the grids then read them to build their number formats.
            this.ReadCsvData();

            // データ画面への反映
            this.UpdateData();

            // 入力コントロールの使用可否を更新
            this.UpdateUIMask();
        }

        #region プロパティ
        /// <summary>
        /// モニタリング状態かどうか
        /// </summary>
        private bool IsConversionPropertyMonitoring
        {
            // True only when the dialog is read-only and the group reports the automatic
            // conversion type. OnShown uses it to decide whether to overwrite the factor grid with
            // monitor values.
            get
            {
                return this.ReadOnly && this.m_control.ConversionFunctionCodeGroup.GetConversionType();
            }
        }
        #endregion

        #region CSVからロード
        /// <summary>
        /// ファンクションコード情報を読み込み、換算機能の設定に反映する
        /// </summary>
        private void ReadCsvData()
        {
            // 換算機能
            CustomizableLogicWrapFuncCodeCollection funcCollection = this.m_control.GetFuncCodeCollection();
            // When the control gives no collection, no item gets code data and the grids show the
            // items as they already are.
            if (null != funcCollection)
            {
                // プロパティ情報を作成
                this.m_functionCodePropertyList.CreateListFromFuncCodeCollection(funcCollection);

                // 機種別INIの手動換算および自動計算以外はリストからも削除
                List<string> targetList = new List<string>();
                // The manual list feeds the factor items and the automatic list feeds the
                // reference items. Their union is the set of codes kept in the property list.
                targetList.AddRange(this.m_control.KisyuIni.SpecialFuncConversionManualList.SpecialFunctionCodeList);
                targetList.AddRange(this.m_control.KisyuIni.SpecialFuncConversionAutoList.SpecialFunctionCodeList);
                // Drops every other code, so any later GetFunctionCode lookup for an unlisted code
                // returns null.
                this.m_functionCodePropertyList.RemoveFunctionCodeWithoutList(targetList);

                // Codes are matched to items by position. The n-th manual code that has property
                // info fills the n-th factor item, so the list must have at least that many
                // entries.
                List<CustomizableLogicConversionFunctionCodeItem> conversionFactorList =
                    this.m_control.ConversionFunctionCodeGroup.GetConversionFactorList();

                // 換算係数リスト
                int index = 0;
                foreach (string targetCode in this.m_control.KisyuIni.SpecialFuncConversionManualList.SpecialFunctionCodeList)
                {
                    // プロパティ情報を取得
                    CustomizableLogicFunctionCodePropertyInfo functionInfo =
                        this.m_functionCodePropertyList.GetFunctionCode(targetCode);
                    // A missing code is skipped without advancing index. The next found code then
                    // fills the slot that this one would have taken. For example, if the second
                    // code is missing, the third code fills item 1.
                    if (null == functionInfo) continue;

                    // Copies the code, the parsed data format and the upper and lower limits onto
                    // the item. Later, the grid formats and CheckInputData read these values back.
                    conversionFactorList[index].SetFunctionCodeData(
                        functionInfo.Code,
                        ConversionFunc.parse<UInt16>(functionInfo.DataFormat, 1),
                        functionInfo.UpperLimit,
                        functionInfo.LowerLimit);
                    // Advances only after a successful fill, which keeps the items packed in the
                    // order the codes were found.
                    ++index;
                }

                // 換算基準値リスト
                List<CustomizableLogicConversionFunctionCodeItem> conversionReferenceList =
                    this.m_control.ConversionFunctionCodeGroup.GetConversionReferenceList();
                // Restarts the position counter for the reference list, using the same skip rule
                // as the factor loop.
                index = 0;
                foreach (string targetCode in this.m_control.KisyuIni.SpecialFuncConversionAutoList.SpecialFunctionCodeList)
                {
                    // プロパティ情報を取得
                    CustomizableLogicFunctionCodePropertyInfo functionInfo =
                        this.m_functionCodePropertyList.GetFunctionCode(targetCode);
                    // As in the factor loop, a missing code does not advance index. Whichever
                    // found code lands at position 6 is the one sent to the automatic calculation
                    // item.
                    if (null == functionInfo) continue;

                    // 自動計算選択時の換算基準値(参考値)に対応
                    if (6 == index)
                    {
                        // At position 6 the code goes to the separate automatic calculation item
                        // instead of the reference list. Positions 0 to 5 and any after 6 go to
                        // the reference list at the same index.
                        CustomizableLogicConversionFunctionCodeItem automaticCalculationItem =
                            this.m_control.ConversionFunctionCodeGroup.GetAutomaticCalculationItem();
                        // If the group has no automatic calculation item, this code's data is
                        // dropped, but index still advances.
                        if (null != automaticCalculationItem)
                        {
                            automaticCalculationItem.SetFunctionCodeData(
                                functionInfo.Code,
                                ConversionFunc.parse<UInt16>(functionInfo.DataFormat, 1),
                                functionInfo.UpperLimit,
                                functionInfo.LowerLimit);
                        }
                    }
                    else
                    {
                        // Position 6 is never written into the reference list itself. Position 7
                        // writes conversionReferenceList[7], so the list must be long enough for
                        // it.
                        conversionReferenceList[index].SetFunctionCodeData(
                            functionInfo.Code,
                            ConversionFunc.parse<UInt16>(functionInfo.DataFormat, 1),
                            functionInfo.UpperLimit,
                            functionInfo.LowerLimit);
                    }
                    // Advances in both branches, so the code after position 6 goes to position 7.
                    ++index;
                }
            }

        }
        #endregion

        #region 初期化と画面入力の最大最小チェック
        /// <summary>
        /// ダイアログデータにコントロールに反映する
        /// </summary>
        private void UpdateData()
        {
            // ロジック行 基本情報部
            this.logicProperty.StepNo = this.m_control.StepNo;
            // Copies the step number, function code and name into the header control. These are
            // only displayed and are not written back on OK.
            this.logicProperty.FunctionCode = this.m_control.U01FunctionCode;
            // The function name shown is the control's PropertyText.
            this.logicProperty.FunctionName = this.m_control.PropertyText;

            // パラメータ1、2
            SetParameterControl(
                this.numericUpDown_Parameter1,
                this.label_Parameter1Name,
                this.m_control.IsU04Enabled,
                this.m_control.Setting.U04,
                this.m_control.Parameter1);

            // The same setup as parameter 1, using the U05 setting and enable flag. When the flag
            // is off, the field and its label stay blank.
            SetParameterControl(
                this.numericUpDown_Parameter2,
                this.label_Parameter2Name,
                this.m_control.IsU05Enabled,
                this.m_control.Setting.U05,
                this.m_control.Parameter2);

            // 説明
            this.textBox_Explanation.Text = 
                ((null != this.m_control) && (null != this.m_control.Setting)) ? this.m_control.Setting.Explanation : string.Empty;

            // グリッド初期化
            this.DataGridViewSet();
        }

        /// <summary>
        /// 換算機能のモニタ値を表示する
        /// </summary>
        private void DisplayConversionMonitorValue()
        {
            // Only the factor list is used for monitor values. The reference grid keeps the values
            // that DataGridViewSet put there.
            List<CustomizableLogicConversionFunctionCodeItem> monitorValueList =
                this.m_control.ConversionFunctionCodeGroup.GetConversionFactorList();

            for (int i = 0; i < monitorValueList.Count; ++i)
            {
                // Stops at the last grid row, so extra items are ignored rather than causing an
                // index error.
                if (i >= this.dataGridView_ConversionFactor.Rows.Count) break;

                // Items the inverter has not read show the resource text for "not read" instead of
                // a number. That text then replaces the numeric cell value.
                if (monitorValueList[i].ReadFromInverter)
                {
                    this.dataGridView_ConversionFactor.Rows[i].Cells[Column_Value].Value = monitorValueList[i].Value;
                }
                else
                {
                    // The cell now holds text. If CheckInputData later ran on this grid, TryParse
                    // would fail and the cell would be marked red.
                    this.dataGridView_ConversionFactor.Rows[i].Cells[Column_Value].Value = CustomizableLogicResources.Property_ConversionNoRead;
                }
            }
        }

        /// <summary>
        /// DataGridViewの初期化、値の表示、換算方法の選択ラジオボタンの設定
        /// </summary>
        private void DataGridViewSet()
        {
            // Both grids are rebuilt from scratch each time, so calling this again does not
            // duplicate rows.
            this.dataGridView_ConversionFactor.Rows.Clear();
            this.dataGridView_ConversionReferencePoint.Rows.Clear();
            
            // 換算機能
            {
                // Recreates the name and value columns before rows are added. Rows.Add expects
                // exactly these two values in this order.
                this.DataGridAddColumn(this.dataGridView_ConversionFactor);

                // One row per factor item, in list order. Row i therefore matches item i, which is
                // the pairing CheckInputData and DisplayConversionMonitorValue rely on.
                foreach (CustomizableLogicConversionFunctionCodeItem item in this.m_control.ConversionFunctionCodeGroup.GetConversionFactorList())
                {
                    this.dataGridView_ConversionFactor.Rows.Add(
                        item.Name,
                        item.Value);

                    // 小数点位置を取得して、設定フォーマットどおりに表示する
                    string format = string.Empty;
                    // A negative decimal point leaves the format empty, and this grid then keeps
                    // its default display for the row.
                    int nDecimal = CustomizableLogicFunc.GetDecimalPoint(this.m_control.InverterInfo, item.DataFormat, 0);
                    // Zero is accepted, so a value with no decimal places still gets an explicit
                    // format built from the StringFormat resource.
                    if (0 <= nDecimal)
                    {
                        // The decimal count fills the placeholder in the StringFormat resource to
                        // give the cell's format string.
                        format = string.Format(CustomizableLogicResources.StringFormat, nDecimal.ToString());
                    }

                    // 小数点位置が0以上の場合、小数点位置を元にフォーマットを作成して表示する。
                    if ((string.Empty != format) && (0 < this.dataGridView_ConversionFactor.RowCount))
                    {
                        // Targets the last row, which is the row just added for this item.
                        this.dataGridView_ConversionFactor[Column_Value, (this.dataGridView_ConversionFactor.RowCount - 1)].Style.Format = format;
                    }
                }
            }

            // 換算基準値
            {
                // The reference grid gets the same two columns. Its rows follow the reference list
                // order, so row i matches item i.
                this.DataGridAddColumn(this.dataGridView_ConversionReferencePoint);

                // The automatic calculation item filled at position 6 in ReadCsvData is not in
                // this list, so it gets no row.
                foreach (CustomizableLogicConversionFunctionCodeItem item in this.m_control.ConversionFunctionCodeGroup.GetConversionReferenceList())
                {
                    this.dataGridView_ConversionReferencePoint.Rows.Add(
                        item.Name,
                        item.Value);

                    // 小数点位置を取得して、設定フォーマットどおりに表示する
                    string format = string.Empty;
                    // The same decimal lookup as for the factor grid.
                    int nDecimal = CustomizableLogicFunc.GetDecimalPoint(this.m_control.InverterInfo, item.DataFormat, 0);
                    // Here the format is assigned even when it is empty. An empty Style.Format
                    // leaves the cell without custom formatting.
                    if (0 <= nDecimal)
                    {
                        // The same placeholder fill as for the factor grid.
                        format = string.Format(CustomizableLogicResources.StringFormat, nDecimal.ToString());
                    }

                    // 小数点位置を元に作成したフォーマットを設定する。
                    if (0 < this.dataGridView_ConversionReferencePoint.RowCount)
                    {
                        // Targets the row just added.
                        this.dataGridView_ConversionReferencePoint[Column_Value, (this.dataGridView_ConversionReferencePoint.RowCount - 1)].Style.Format = format;
                    }
                }
            }

            // 換算方法ラジオボタン
            {
                // True selects automatic calculation, false selects manual. Setting Checked raises
                // CheckedChanged when the state changes, which in turn calls UpdateUIMask.
                if (this.m_control.ConversionFunctionCodeGroup.GetConversionType())
                {
                    // The designer does not group these buttons, so the manual handler clears the
                    // automatic button itself when manual becomes checked.
                    this.radioButton_ConversionAutoCalculation.Checked = true;
                }
                else
                {
                    // Checking manual makes its handler clear the automatic button and refresh the
                    // mask.
                    this.radioButton_ConversionManual.Checked = true;
                }
            }
        }

        /// <summary>
        /// DataGridのカラム設定
        /// </summary>
        /// <param name="dataGridView">カラムを追加するDataGridView</param>
        private void DataGridAddColumn(DataGridView dataGridView)
        {
            // Clearing first means a second call replaces the columns instead of being skipped by
            // the duplicate check in AddColumnText.
            dataGridView.Columns.Clear();
            // The name column is read-only and 200 wide, so users can edit only the value column.
            this.AddColumnText(
                dataGridView,
                Column_Name,
                CustomizableLogicResources.FunctionCode_Name,
                true,
                true,
                200,
                DataGridViewContentAlignment.MiddleCenter);
            
            // The value column is editable and right-aligned. Its name is the Column_Value key
            // that all cell access uses.
            this.AddColumnText(
                dataGridView,
                Column_Value,
                CustomizableLogicResources.FunctionCode_Value,
                false,
                true,
                100,
                DataGridViewContentAlignment.MiddleRight);

            // 列の並び替え機能を禁止
            foreach (var clm in dataGridView.Columns)
            {
                ((DataGridViewColumn)clm).SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// DataGridViewにテキスト入力コラムを追加
        /// </summary>
        /// <param name="dataGridView">対象DataGridView</param>
        /// <param name="strName">データ名称</param>
        /// <param name="strHeader">コラムヘッダー名称</param>
        /// <param name="bReadOnly">データの書き込み禁止</param>
        /// <param name="bVisible">コラム表示:表示/非表示</param>
        /// <param name="nWidth">コラムの幅</param>
        /// <param name="alignment">DataGridViewのデータ表示位置</param>
        private void AddColumnText(DataGridView dataGridView, string strName, string strHeader, bool bReadOnly, bool bVisible, int nWidth, DataGridViewContentAlignment alignment)
        {
            // A duplicate name is silently ignored and leaves the existing column unchanged.
            if (dataGridView.Columns.Contains(strName))
            {
                return;
            }

            // A plain text box column, so cell values are edited as text. CheckInputData later
            // parses that text with double.TryParse.
            DataGridViewColumn col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = strName;
            col.Name = strName;
            col.HeaderText = strHeader;
            col.ReadOnly = bReadOnly;
            col.Visible = bVisible;
            // FillWeight and Width get the same number. The name column is twice the value column
            // both in fill weight and in fixed width.
            col.FillWeight = nWidth;
            col.Width = nWidth;
            col.DefaultCellStyle.Alignment = alignment;
            dataGridView.Columns.Add(col);
        }

        /// <summary>
        /// 入力コントロールの使用可否の表示切替
        /// </summary>
        protected override void UpdateUIMask()
        {
            // Runs the base masking first, then sets this dialog's controls from the current radio
            // state and ReadOnly.
            base.UpdateUIMask();

            // 換算方法/DataGridViewの表示切り替え
            if (this.radioButton_ConversionManual.Checked)
            {
                // Only the grid for the chosen method is enabled. This matches the grid that
                // button_OK_Click validates.
                this.dataGridView_ConversionFactor.EnabledDataGrid(true);
                this.dataGridView_ConversionReferencePoint.EnabledDataGrid(false);
            }
            else
            {
                this.dataGridView_ConversionFactor.EnabledDataGrid(false);
                this.dataGridView_ConversionReferencePoint.EnabledDataGrid(true);
            }

            // In read-only mode both grids and both parameters are locked, whichever method is
            // chosen.
            this.dataGridView_ConversionFactor.ReadOnly = this.ReadOnly;
            this.dataGridView_ConversionReferencePoint.ReadOnly = this.ReadOnly;
            this.numericUpDown_Parameter1.ReadOnly = this.ReadOnly;
            this.numericUpDown_Parameter2.ReadOnly = this.ReadOnly;
            // The explanation is always read-only. UpdateData sets its text from the step setting.
            this.textBox_Explanation.ReadOnly = true;
            this.textBox_Explanation.WordWrap = true;
            // Each radio button stays enabled when editing is allowed. In read-only mode only the
            // selected one stays enabled, which shows the choice without allowing a change.
            this.radioButton_ConversionManual.Enabled = (!this.ReadOnly) || this.radioButton_ConversionManual.Checked;
            this.radioButton_ConversionAutoCalculation.Enabled = (!this.ReadOnly) || this.radioButton_ConversionAutoCalculation.Checked;
            // With OK disabled, a read-only dialog can only be closed through Cancel.
            this.button_OK.Enabled = !this.ReadOnly; 
        }

        /// <summary>
        /// グリッド表示と内部データに指定した範囲内の数字がはいっているかを確認する
        /// </summary>
        /// <param name="conversionDataGridView">ファンクションコードを表示するためのDataGrid</param>
        /// <param name="conversionFunctionCodeList">表示されたファンクションコードの情報</param>
        /// <param name="bTypeFlg">グリッドの種類を確認するフラグ</param>
        /// <returns>ファンクションコードにセットされた数字がエラーの場合は、true、OKの場合はfalseを返します。</returns>
        private bool CheckInputData(CustomizableLogicLogConversionDataGridView conversionDataGridView, List<CustomizableLogicConversionFunctionCodeItem> conversionFunctionCodeList, bool bTypeFlg)
        {
            // Set once any row fails. The loop still continues so that every bad cell turns red
            // before the warning is shown.
            bool bErrorFlg = false;
            bool bCheckResult;
            int nCount = 0;
            double dMinVal = 0.0;
            double dMaxVal = 0.0;
            double dMinVal2 = 0.0;
            double dMaxVal2 = 0.0;
            int nPlace1 = 0;
            int nPlace2 = 0;

            // Row nCount is paired with item nCount, following the order used when DataGridViewSet
            // filled the grid.
            foreach (CustomizableLogicConversionFunctionCodeItem item in conversionFunctionCodeList)
            {
                bCheckResult = false;

                // If the grid has fewer rows than the list has items, the method reports an error
                // immediately, with no warning and no red marking.
                if (conversionDataGridView.RowCount <= nCount)
                {
                    return true;
                }

                // 小数点位置を取得
                int nDecimalPoint = CustomizableLogicFunc.GetDecimalPoint(this.m_control.InverterInfo, item.DataFormat, 0);

                // 最大最小
                if (nCount == 0)
                {
                    // Only the first two items' limits and decimal points are kept for the warning
                    // text. Limits of any further items are checked but never shown.
                    dMinVal = item.LowerLimit;
                    dMaxVal = item.UpperLimit;
                    nPlace1 = nDecimalPoint;
                }
                else if (nCount == 1)
                {
                    dMinVal2 = item.LowerLimit;
                    dMaxVal2 = item.UpperLimit;
                    nPlace2 = nDecimalPoint;
                }

                double dValue = 0.0;
                // Reads the cell as text. For example, "abc" fails to parse and is marked as an
                // error.
                if (!double.TryParse(conversionDataGridView[Column_Value, nCount].Value.ToString(), out dValue))
                {
                    bCheckResult = true;
                }
                else if ((item.LowerLimit > dValue) || (dValue > item.UpperLimit))
                {
                    // The range check includes both limits. With limits 0 and 100, the value 100
                    // passes and 150 fails.
                    bCheckResult = true;
                }
                else if (nDecimalPoint < CustomizableLogicFunc.GetDecimalPrecision(dValue))
                {
                    // 小数点位置チェック
                    bCheckResult = true;
                }

                // The limits are the item's own, copied from the function code info in
                // ReadCsvData.
                if (bCheckResult)
                {
                    bErrorFlg = true;
                    // Bad cells are shown in red. The color is not reset when a later check
                    // passes.
                    conversionDataGridView[Column_Value, nCount].Style.ForeColor = Color.Red;
                }
                else
                {
                    // Each valid row is stored on its item as soon as it passes. If another row
                    // fails, the valid values are already written even though the dialog stays
                    // open.
                    item.Value = dValue;
                }
    
                ++nCount;
            }

            if (bErrorFlg)
            {
                // The factor warning shows two ranges, from items 0 and 1. The reference warning
                // shows only item 0's range.
                if (bTypeFlg)
                {
                    // Each limit is formatted with the decimal point of its own item.
                    Common.dispWarning(
                        string.Format(
                        CustomizableLogicResources.FunctionCode_ConversionFactorError,
                        this.PlaceChange(dMinVal, nPlace1),
                        this.PlaceChange(dMaxVal, nPlace1),
                        this.PlaceChange(dMinVal2, nPlace2),
                        this.PlaceChange(dMaxVal2, nPlace2)));
                }
                else
                {
                    Common.dispWarning(
                        string.Format(
                        CustomizableLogicResources.FunctionCode_ConversionReferenceError,
                        this.PlaceChange(dMinVal, nPlace1),
                        this.PlaceChange(dMaxVal, nPlace1)));
                }
                // True means an error, so the caller keeps the dialog open.
                return true;
            }

            return false;
        }

        /// <summary>
        /// double型に変更して小数点位置を変更する
        /// </summary>
        /// <param name="dValue">小数点位置を変更する値</param>
        /// <param name="nPlace">指定する小数点</param>
        /// <returns>小数点変更後の値</returns>
        private string PlaceChange(double dValue, int nPlace)
        {
            // The decimal count fills the StringFormat resource's placeholder, and the result is
            // used as the format for double.ToString.
            return (dValue.ToString(string.Format(CustomizableLogicResources.StringFormat, nPlace)));
        }

        /// <summary>
        /// Uコードパラメータ設定
        /// </summary>
        private static void SetParameterControl(CustomizableLogicParameterNumericUpDown numericUpDownParameter, Label labelParameterName, bool bEnabled, CustomizableLogicStepFunctionParameter parameterSetting, double dValue)
        {
            // The limits, format and value are applied only when the parameter is enabled. A
            // disabled parameter keeps its designer limits and shows blank.
            if (bEnabled)
            {
                numericUpDownParameter.DecimalPlaces = parameterSetting.GetDecimalPlaces();
                // The spin range comes from the step setting's limits, so the spin buttons stay
                // within the same range that CheckParameter enforces.
                numericUpDownParameter.UpDownMaximum = (decimal)parameterSetting.UpperLimit;
                numericUpDownParameter.UpDownMinimum = (decimal)parameterSetting.LowerLimit;
                numericUpDownParameter.DataFormat = parameterSetting.DataFormat;
                // Set after the limits, so the value is applied against this parameter's range
                // rather than the designer defaults.
                numericUpDownParameter.Value = (decimal)dValue;
                labelParameterName.Text = parameterSetting.Name;
            }
            else
            {
                numericUpDownParameter.Text = string.Empty;
                labelParameterName.Text = string.Empty;
            }
        }

        /// <summary>
        /// パラメータチェック
        /// </summary>
        private static bool CheckParameter(CustomizableLogicParameterNumericUpDown numericUpDownParameter, CustomizableLogicStepFunctionParameter parameterSetting, string strCaption)
        {
            // The checks run in order: lower limit, upper limit, then decimal places. Only the
            // first failure is reported, and focus moves to the field.
            if (decimal.ToDouble(numericUpDownParameter.Value) < parameterSetting.LowerLimit)
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_BelowLowerLimit_Format, strCaption));
                CommonParts.ControlFunc.SetFocus((NumericUpDown)numericUpDownParameter);
                return false;
            }
            else if (decimal.ToDouble(numericUpDownParameter.Value) > parameterSetting.UpperLimit)
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_ExceedsUpperLimit_Format, strCaption));
                CommonParts.ControlFunc.SetFocus((NumericUpDown)numericUpDownParameter);
                return false;
            }
            else if (!numericUpDownParameter.IsEnableDecimalPlaces())
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_Invalid_Format, strCaption));
                CommonParts.ControlFunc.SetFocus((NumericUpDown)numericUpDownParameter);
                return false;
            }
            // True only when the value is within both limits and its decimal places are accepted.
            return true;
        }
        #endregion

        #region コントロールイベント処理

        /// <summary>
        /// ダイアログ表示後の処理
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnShown(EventArgs e)
        {
            // Runs after the grids are filled, so monitor values replace the values written by
            // DataGridViewSet.
            if (this.IsConversionPropertyMonitoring)
            {
                this.DisplayConversionMonitorValue();
            }

            // Puts the initial focus on the parameter and explanation controls passed here.
            CommonParts.ControlFunc.Focus(this.numericUpDown_Parameter1, this.numericUpDown_Parameter2, this.textBox_Explanation);

            base.OnShown(e);
        }

        /// <summary>
        /// ダイアログ初期化処理
        /// </summary>
        /// <param name="sender">コントロールからのイベント送信基</param>
        /// <param name="e">イベント引数</param>
        private void CustomizableLogicConversionPropertyDialog_Load(object sender, EventArgs e)
        {
            // 表示セルの初期化
            this.dataGridView_ConversionFactor.CurrentCell = null;
            // Clearing the current cell on load means neither grid starts with a cell selected.
            this.dataGridView_ConversionReferencePoint.CurrentCell = null;
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender">コントロールからのイベント送信基</param>
        /// <param name="e">イベント引数</param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            //入力チェック途中で、他のコントロールをクリックしてもチェックできるように最初にマスク確認
            this.UpdateUIMask();

            // パラメータのチェック
            if (this.m_control.IsU04Enabled &&
                !CheckParameter(this.numericUpDown_Parameter1, this.m_control.Setting.U04, CustomizableLogicResources.Parameter1))
            {
                // Parameter errors stop the save before either grid is checked.
                return;
            }

            if (this.m_control.IsU05Enabled &&
                !CheckParameter(this.numericUpDown_Parameter2, this.m_control.Setting.U05, CustomizableLogicResources.Parameter2))
            {
                // Parameter 2 is checked only when parameter 1 has already passed.
                return;
            }

            // 値のチェック
            if (this.radioButton_ConversionManual.Checked)
            {
                // 換算設定
                if (false == this.CheckInputData(
                    this.dataGridView_ConversionFactor,
                    this.m_control.ConversionFunctionCodeGroup.GetConversionFactorList(),
                    true))
                {
                    // The manual path passes false to SetCheckCompletion and the automatic path
                    // passes true, once the chosen grid passes its check.
                    this.m_control.ConversionFunctionCodeGroup.SetCheckCompletion(false);
                }
                else
                {
                    // On a grid error the dialog stays open. Any valid rows are already stored on
                    // their items by CheckInputData.
                    return;
                }
            }
            else
            {
                // 換算基準値
                if (false == this.CheckInputData(
                    this.dataGridView_ConversionReferencePoint,
                    this.m_control.ConversionFunctionCodeGroup.GetConversionReferenceList(),
                    false))
                {
                    // Only the reference grid is checked here. The factor grid's values are left
                    // as they were.
                    this.m_control.ConversionFunctionCodeGroup.SetCheckCompletion(true);
                }
                else
                {
                    // On a failed reference check the parameters are not written back.
                    return;
                }
            }

            // 汎用パラメータ
            if (this.m_control.IsU04Enabled)
            {
                // Parameters are written back only after all checks have passed, and only for
                // enabled parameters.
                this.m_control.Parameter1 = (double)(this.numericUpDown_Parameter1.Value);
            }

            if (this.m_control.IsU05Enabled)
            {
                this.m_control.Parameter2 = (double)(this.numericUpDown_Parameter2.Value);
            }

            // 処理が終了したらダイアログを閉じる
            this.DialogResult = DialogResult.OK;
            // Closes with DialogResult.OK so the caller can tell a save from a cancel.
            this.Close();
        }

        /// <summary>
        /// ラジオボタンの設定が変更されたときに、他のラジオボタンの設定を間接的に変更させる。
        /// </summary>
        /// <param name="sender">コントロールからのイベント送信基</param>
        /// <param name="e">イベント引数</param>
        private void radioButton_ConversionManual_CheckedChanged(object sender, EventArgs e)
        {
            // When manual becomes checked, the automatic button is cleared and the mask is
            // refreshed for the new state.
            if (this.radioButton_ConversionManual.Checked)
            {
                // 換算設定（手動設定）
                this.radioButton_ConversionAutoCalculation.Checked = false;
            }

            // 入力コントロールの使用可否を更新
            this.UpdateUIMask();
        }

        /// <summary>
        /// ラジオボタンの設定が変更されたときに、他のラジオボタンの設定を間接的に変更させる。
        /// </summary>
        /// <param name="sender">コントロールからのイベント送信基</param>
        /// <param name="e">イベント引数</param>
        private void radioButton_ConversionAutoCalculation_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton_ConversionManual.Checked)
            {
                // 換算設定（手動設定）
                this.radioButton_ConversionAutoCalculation.Checked = false;
            }

            // 入力コントロールの使用可否を更新
            this.UpdateUIMask();
        }
        #endregion

        #region デザイナ コード

        /// <summary>
        /// プロパティダイアログの後始末処理
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components before the base form's own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicConversionPropertyDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.textBox_Explanation = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_Explanation = new System.Windows.Forms.Label();
            this.logicProperty = new ALRIRIO.CustomizableLogicLogicPropertyControl();
            this.radioButton_ConversionManual = new System.Windows.Forms.RadioButton();
            this.groupBox_ConversionFactor = new System.Windows.Forms.GroupBox();
            this.dataGridView_ConversionFactor = new ALRIRIO.CustomizableLogicLogConversionDataGridView();
            this.groupBox_ConversionReferencePoint = new System.Windows.Forms.GroupBox();
            this.dataGridView_ConversionReferencePoint = new ALRIRIO.CustomizableLogicLogConversionDataGridView();
            this.radioButton_ConversionAutoCalculation = new System.Windows.Forms.RadioButton();
            this.label_Parameter2Name = new System.Windows.Forms.Label();
            this.label_Parameter1Name = new System.Windows.Forms.Label();
            this.numericUpDown_Parameter2 = new ALRIRIO.CustomizableLogicParameterNumericUpDown();
            this.numericUpDown_Parameter1 = new ALRIRIO.CustomizableLogicParameterNumericUpDown();
            this.label_Parameter2 = new System.Windows.Forms.Label();
            this.label_Parameter1 = new System.Windows.Forms.Label();
            this.groupBox_ConversionFactor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ConversionFactor)).BeginInit();
            this.groupBox_ConversionReferencePoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ConversionReferencePoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_Explanation
            // 
            this.textBox_Explanation.AcceptsReturn = true;
            resources.ApplyResources(this.textBox_Explanation, "textBox_Explanation");
            this.textBox_Explanation.Name = "textBox_Explanation";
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
            // label_Explanation
            // 
            resources.ApplyResources(this.label_Explanation, "label_Explanation");
            this.label_Explanation.Name = "label_Explanation";
            // 
            // logicProperty
            // 
            this.logicProperty.FunctionCode = global::ALRIRIO.Properties.Resources.String1;
            this.logicProperty.FunctionName = "";
            resources.ApplyResources(this.logicProperty, "logicProperty");
            this.logicProperty.Name = "logicProperty";
            this.logicProperty.StepNo = -1;
            // 
            // radioButton_ConversionManual
            // 
            resources.ApplyResources(this.radioButton_ConversionManual, "radioButton_ConversionManual");
            this.radioButton_ConversionManual.Name = "radioButton_ConversionManual";
            this.radioButton_ConversionManual.UseVisualStyleBackColor = true;
            this.radioButton_ConversionManual.CheckedChanged += new System.EventHandler(this.radioButton_ConversionManual_CheckedChanged);
            // 
            // groupBox_ConversionFactor
            // 
            this.groupBox_ConversionFactor.Controls.Add(this.dataGridView_ConversionFactor);
            resources.ApplyResources(this.groupBox_ConversionFactor, "groupBox_ConversionFactor");
            this.groupBox_ConversionFactor.Name = "groupBox_ConversionFactor";
            this.groupBox_ConversionFactor.TabStop = false;
            // 
            // dataGridView_ConversionFactor
            // 
            this.dataGridView_ConversionFactor.AllowUserToAddRows = false;
            this.dataGridView_ConversionFactor.AllowUserToResizeColumns = false;
            this.dataGridView_ConversionFactor.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_ConversionFactor.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_ConversionFactor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView_ConversionFactor, "dataGridView_ConversionFactor");
            this.dataGridView_ConversionFactor.Name = "dataGridView_ConversionFactor";
            this.dataGridView_ConversionFactor.RowHeadersVisible = false;
            this.dataGridView_ConversionFactor.RowTemplate.Height = 21;
            this.dataGridView_ConversionFactor.TabStop = false;
            // 
            // groupBox_ConversionReferencePoint
            // 
            this.groupBox_ConversionReferencePoint.Controls.Add(this.dataGridView_ConversionReferencePoint);
            resources.ApplyResources(this.groupBox_ConversionReferencePoint, "groupBox_ConversionReferencePoint");
            this.groupBox_ConversionReferencePoint.Name = "groupBox_ConversionReferencePoint";
            this.groupBox_ConversionReferencePoint.TabStop = false;
            // 
            // dataGridView_ConversionReferencePoint
            // 
            this.dataGridView_ConversionReferencePoint.AllowUserToAddRows = false;
            this.dataGridView_ConversionReferencePoint.AllowUserToResizeColumns = false;
            this.dataGridView_ConversionReferencePoint.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_ConversionReferencePoint.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_ConversionReferencePoint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView_ConversionReferencePoint, "dataGridView_ConversionReferencePoint");
            this.dataGridView_ConversionReferencePoint.Name = "dataGridView_ConversionReferencePoint";
            this.dataGridView_ConversionReferencePoint.RowHeadersVisible = false;
            this.dataGridView_ConversionReferencePoint.RowTemplate.Height = 21;
            this.dataGridView_ConversionReferencePoint.TabStop = false;
            // 
            // radioButton_ConversionAutoCalculation
            // 
            resources.ApplyResources(this.radioButton_ConversionAutoCalculation, "radioButton_ConversionAutoCalculation");
            this.radioButton_ConversionAutoCalculation.Name = "radioButton_ConversionAutoCalculation";
            this.radioButton_ConversionAutoCalculation.UseVisualStyleBackColor = true;
            this.radioButton_ConversionAutoCalculation.CheckedChanged += new System.EventHandler(this.radioButton_ConversionAutoCalculation_CheckedChanged);
            // 
            // label_Parameter2Name
            // 
            resources.ApplyResources(this.label_Parameter2Name, "label_Parameter2Name");
            this.label_Parameter2Name.Name = "label_Parameter2Name";
            // 
            // label_Parameter1Name
            // 
            resources.ApplyResources(this.label_Parameter1Name, "label_Parameter1Name");
            this.label_Parameter1Name.Name = "label_Parameter1Name";
            // 
            // numericUpDown_Parameter2
            // 
            this.numericUpDown_Parameter2.DataFormat = 0;
            resources.ApplyResources(this.numericUpDown_Parameter2, "numericUpDown_Parameter2");
            this.numericUpDown_Parameter2.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            131072});
            this.numericUpDown_Parameter2.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147352576});
            this.numericUpDown_Parameter2.Name = "numericUpDown_Parameter2";
            this.numericUpDown_Parameter2.UpDownMaximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_Parameter2.UpDownMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numericUpDown_Parameter1
            // 
            this.numericUpDown_Parameter1.DataFormat = 0;
            resources.ApplyResources(this.numericUpDown_Parameter1, "numericUpDown_Parameter1");
            this.numericUpDown_Parameter1.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            131072});
            this.numericUpDown_Parameter1.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147352576});
            this.numericUpDown_Parameter1.Name = "numericUpDown_Parameter1";
            this.numericUpDown_Parameter1.UpDownMaximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_Parameter1.UpDownMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label_Parameter2
            // 
            resources.ApplyResources(this.label_Parameter2, "label_Parameter2");
            this.label_Parameter2.Name = "label_Parameter2";
            // 
            // label_Parameter1
            // 
            resources.ApplyResources(this.label_Parameter1, "label_Parameter1");
            this.label_Parameter1.Name = "label_Parameter1";
            // 
            // CustomizableLogicConversionPropertyDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_Parameter2Name);
            this.Controls.Add(this.label_Parameter1Name);
            this.Controls.Add(this.numericUpDown_Parameter2);
            this.Controls.Add(this.numericUpDown_Parameter1);
            this.Controls.Add(this.label_Parameter2);
            this.Controls.Add(this.label_Parameter1);
            this.Controls.Add(this.radioButton_ConversionAutoCalculation);
            this.Controls.Add(this.groupBox_ConversionReferencePoint);
            this.Controls.Add(this.groupBox_ConversionFactor);
            this.Controls.Add(this.radioButton_ConversionManual);
            this.Controls.Add(this.textBox_Explanation);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_Explanation);
            this.Controls.Add(this.logicProperty);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicConversionPropertyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CustomizableLogicConversionPropertyDialog_Load);
            this.groupBox_ConversionFactor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ConversionFactor)).EndInit();
            this.groupBox_ConversionReferencePoint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ConversionReferencePoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region デザイナコントロール

        /// <summary>
        /// Designer variable
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 入力情報 コントロール
        /// </summary>
        private System.Windows.Forms.TextBox textBox_Explanation;
        /// <summary>
        /// Closes the dialog with DialogResult.Cancel, set in the designer, without writing
        /// anything back.
        /// </summary>
        private System.Windows.Forms.Button button_Cancel;
        /// <summary>
        /// Its click runs button_OK_Click. UpdateUIMask disables it when the dialog is read-only.
        /// </summary>
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_Explanation;
        /// <summary>
        /// Shows the step number, function code and name, which UpdateData sets from the control.
        /// </summary>
        private CustomizableLogicLogicPropertyControl logicProperty;

        /// <summary>
        /// 換算方法 コントロール
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_ConversionManual;
        /// <summary>
        /// Holds the factor grid used by the manual method.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_ConversionFactor;
        /// <summary>
        /// Holds the reference grid used by the automatic method.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_ConversionReferencePoint;
        /// <summary>
        /// Rows follow the factor list order. The Value cells are validated on OK when manual is
        /// checked, and replaced by monitor values in monitoring mode.
        /// </summary>
        private CustomizableLogicLogConversionDataGridView dataGridView_ConversionFactor;
        /// <summary>
        /// Rows follow the reference list order. The Value cells are validated on OK when automatic
        /// calculation is checked.
        /// </summary>
        private CustomizableLogicLogConversionDataGridView dataGridView_ConversionReferencePoint;
        /// <summary>
        /// Checked when the group's conversion type is true. Its CheckedChanged handler refreshes
        /// the mask.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_ConversionAutoCalculation;

        /// <summary>
        /// 汎用パラメータ コントロール
        /// </summary>
        private System.Windows.Forms.Label label_Parameter2Name;
        /// <summary>
        /// Shows the U04 setting's name, or stays blank when U04 is disabled.
        /// </summary>
        private System.Windows.Forms.Label label_Parameter1Name;
        /// <summary>
        /// Limits and format come from the U05 setting. Its value becomes Parameter2 on OK.
        /// </summary>
        private CustomizableLogicParameterNumericUpDown numericUpDown_Parameter2;
        /// <summary>
        /// Limits and format come from the U04 setting. Its value becomes Parameter1 on OK.
        /// </summary>
        private CustomizableLogicParameterNumericUpDown numericUpDown_Parameter1;
        /// <summary>
        /// Fixed caption for the second parameter, set by the designer resources.
        /// </summary>
        private System.Windows.Forms.Label label_Parameter2;
        /// <summary>
        /// Fixed caption for the first parameter, set by the designer resources.
        /// </summary>
        private System.Windows.Forms.Label label_Parameter1;
        #endregion
    }  // end of class CustomizableLogicConversionPropertyDialog
} // namespace ALRIRIO
