/*
 * Supplies the customized WinForms controls used by the logic editor. The first is a grid of
 * log-conversion thresholds that is greyed out and locked during scanning or reading. The second
 * grid shows a growing bound list of log entries and keeps the newest row selected. A combo box
 * pairs each function code with its high address byte. A numeric up-down asks
 * Dialog_FuncCodeSet.getHaba for its step width and decimal places before each button step and
 * after each value change, and keeps the value before the last assignment so a change can be
 * classed as upward or downward.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CommonParts;
using CustomControl;
using VGX_Dialog;

namespace ALRIRIO
{
    /// <summary>
    /// ロジック接続図ログ変換を行うDataGridViewです。
    /// </summary>
    internal class CustomizableLogicLogConversionDataGridView : DataGridView
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public CustomizableLogicLogConversionDataGridView()
            : base()
        {
            // ヘッダを表示しない
            RowHeadersVisible = false;
            // ヘッダー行中央
            ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // 行追加・削除をしない
            AllowUserToAddRows = false;
            // リサイズしない
            AllowUserToResizeColumns = false;
            // リサイズしない
            AllowUserToResizeRows = false;
            // 行選択のみ
            SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
        }
        /// <summary>
        /// 走査・読込中の場合に使用不能とします。
        /// </summary>
        public void EnabledDataGrid(bool bEnabled)
        {
            // Only Enabled and the background colour differ between the branches: white when
            // enabled, light gray when disabled. Both branches set the text of every value cell to
            // black. A column named DGV_COLUMN_VALUE must already exist, since each row is indexed
            // by that name.
            if (bEnabled)
            {
                this.Enabled = true;
                DefaultCellStyle.BackColor = System.Drawing.Color.White;
                // 走査中は行してできない
                for (int ctr = 0; ctr < this.RowCount; ctr++)
                {
                    this[DGV_COLUMN_VALUE, ctr].Style.ForeColor = System.Drawing.Color.Black;
                }
            }
            else
            {
                this.Enabled = false;
                DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                for (int ctr = 0; ctr < this.RowCount; ctr++)
                {
                    this[DGV_COLUMN_VALUE, ctr].Style.ForeColor = System.Drawing.Color.Black;
                }
                // 色をクリアー
                CurrentCell = null;
            }
        }
        #region "定数"
        /// <summary>
        /// ログ変換：名前
        /// </summary>
        public const string DGV_COLUMN_NAME = "ColumnName";
        /// <summary>
        /// ログ変換：閾値
        /// </summary>
        public const string DGV_COLUMN_VALUE = "ColumnValue";
        #endregion
    }
    /// <summary>
    /// ログ出力表示用DataGridView
    /// </summary>
    internal class CustomizableLogicLogOutputDataGridView : DataGridView
    {

        /// <summary>
        /// ログリスト
        /// </summary>
        private BindingList<CustomizableLogicLog> m_logList = new BindingList<CustomizableLogicLog>();

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public CustomizableLogicLogOutputDataGridView()
            : base()
        {
            // Columns are not generated from the CustomizableLogicLog properties, so only columns
            // already added to the grid are shown.
            this.AutoGenerateColumns = false;
        }

        /// <summary>
        /// 項目を追加します。
        /// </summary>
        /// <param name="log"></param>
        public void Add(CustomizableLogicLog log)
        {
            // The list is bound on the first Add. It is bound again if DataSource was replaced in
            // the meantime.
            if (this.DataSource != m_logList)
            {
                this.DataSource = m_logList;
            }

            // 追加
            m_logList.Add(log);
            // Raises a change notification for the item just appended, so its bound row is
            // refreshed before the grid jumps to it.
            m_logList.ResetItem(m_logList.Count - 1);

            // グリッドビューに結果を表示
            JumpTo(Rows.Count - 1);
        }

        /// <summary>
        /// リストをクリアーします。
        /// </summary>
        public void Clear()
        {
            m_logList.Clear();
            // ResetBindings after Clear makes the bound grid reload from the now empty list.
            m_logList.ResetBindings();
        }


        /// <summary>
        /// 指定の行へジャンプします。
        /// </summary>
        /// <param name="nRowIndex">リストのインデックス</param>
        public void JumpTo(int nRowIndex)
        {
            // Any out-of-range index is ignored. On an empty grid that is every index, including
            // Rows.Count - 1 = -1.
            if (nRowIndex < 0 || nRowIndex >= this.Rows.Count)
            {
                return;
            }
            // 表示位置まで移動
            this.ClearSelection();
            this.Rows[nRowIndex].Selected = true;
            // Making column 0 of the row the current cell also moves the grid so that row is
            // visible.
            this.CurrentCell = this[0, nRowIndex];

        }

        /// <summary>
        /// ログを取得します。
        /// </summary>
        /// <param name="nRowIndex"></param>
        /// <returns></returns>
        public CustomizableLogicLog GetLog(int nRowIndex)
        {
            // The bounds are checked against the backing list rather than the grid rows. Any index
            // outside it yields null.
            if (nRowIndex < 0 || nRowIndex >= this.m_logList.Count)
            {
                return (null);
            }
            return m_logList[nRowIndex];

        }
    }


    /// <summary>
    /// 機能コード種類別のプロパティ使用コンボボックス
    /// </summary>
    internal class CustomizableLogicFunctionCodeTypeComboBox : ComboBox
    {

        /// <summary>
        /// 設定データを登録
        /// </summary>
        /// <param name="functionCodeList">機能コードリスト</param>
        public void SetItem(List<string> functionCodeList)
        {
            // Each code becomes an item whose value is its high address byte widened to double.
            // Codes for which GetAddressH returns false are left out, so an empty or all-rejected
            // list leaves the box bound to an empty data source.
            ListControlDataSource<double> data_source = new ListControlDataSource<double>();
            // データソースの作成
            foreach (string functionCode in functionCodeList)
            {
                byte bAddresH = 0;
                // 機能コードの生成
                if (PrdParaFuncCode.GetAddressH(functionCode, ref bAddresH))
                {
                    data_source.Add(functionCode, (double)bAddresH);
                }
            }
            // ComboBoxにデータソースを定義
            data_source.SetDataSource(this);
        }
    }

    /// <summary>
    /// ロジックパラメーター設定用 NumericUpDown（VGは端数あり）
    /// </summary>
    internal class CustomizableLogicParameterNumericUpDown : CustomRangeNumericUpDown
    {
        /// <summary>
        /// These values are passed to getHaba together with the current value and a direction to
        /// choose the step width and decimal places.
        /// </summary>
        private ushort m_usDataFormat;                  // データ形式
        private double m_dMaxFrequency;					// 最大周波数 or 基底周波数
        private int m_nInitSetVal;                      // 表示桁数決定用基準値
        private double m_dCapacity;						// モータ容量
        private bool m_bVgModel;						// VGか 
        /// <summary>
        /// Holds the value before the last assignment through Value. OnValueChanged compares it
        /// with the new value to decide the direction.
        /// </summary>
        private decimal m_decResumeValue;				// 変更前の値
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizableLogicParameterNumericUpDown()
            : base()
        {
            // Seeds the previous value with the starting value, so the first change has a
            // baseline.
            m_decResumeValue = Value;
        }
        /// <summary>
        /// データ形式
        /// </summary>
        [Browsable(false)]
        public ushort DataFormat
        {
            get { return (m_usDataFormat); }
            set
            {
                m_usDataFormat = value;
            }
        }
        /// <summary>
        /// Hides the base Value rather than overriding it. Only assignments made through a
        /// reference of this type record the previous value; assignments through a NumericUpDown
        /// reference go straight to base.Value.
        /// </summary>
        public decimal Value
        {
            set
            {
                m_decResumeValue = base.Value;
                base.Value = value;
            }
            get
            {
                return (base.Value);
            }
        }
        /// <summary>
        /// 上ボタン処理（クリック、リピート）
        /// </summary>
        public override void UpButton()
        {
            // The width and decimal places are recomputed for the direction before the base class
            // adds or subtracts Increment.
            AdjustIncrementAndDecimalPlaces(true);
            base.UpButton();
        }

        /// <summary>
        /// 下ボタン処理（クリック、リピート）
        /// </summary>
        public override void DownButton()
        {
            AdjustIncrementAndDecimalPlaces(false);
            base.DownButton();
        }
        /// <summary>
        /// 小数点表示の必要があるか
        /// </summary>
        /// <returns></returns>
        public bool IsEnableDecimalPlaces()
        {

            int nTrueDecimalPlaces = DecimalPlaces;
            // Only the decimal place count returned through ref is used here, and the increment is
            // discarded. The value's sign is passed as the direction flag: true for zero or more.
            Dialog_FuncCodeSet.getHaba(
                m_usDataFormat,
                decimal.ToDouble(Value),
                (Value >= 0),
                m_dMaxFrequency,
                m_nInitSetVal,
                m_dCapacity,
                ref nTrueDecimalPlaces,
                m_bVgModel);

            // For example, Text "1.250" has a scale of 3. If getHaba gives 2 decimal places, the
            // method returns false.
            return (getScale(this.Text) <= nTrueDecimalPlaces);
        }
        /// <summary>
        /// データ幅調整ロジック
        /// </summary>
        /// <param name="bUp"></param>
        private void AdjustIncrementAndDecimalPlaces(bool bUp)
        {
            // 規定桁数と桁数間隔を取得
            int nTrueDecimalPlaces = DecimalPlaces;
            double dIncriment = Dialog_FuncCodeSet.getHaba(
                m_usDataFormat,
                decimal.ToDouble(Value),
                bUp,
                m_dMaxFrequency,
                m_nInitSetVal,
                m_dCapacity,
                ref nTrueDecimalPlaces,
                m_bVgModel);
            Increment = (decimal)dIncriment;
            DecimalPlaces = nTrueDecimalPlaces;

        }
        /// <summary>
        /// 引数の文字列の小数点以下の桁数を返します（符号や有効桁数は無視）
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int getScale(string data)
        {
            // Counts every character after the first '.'. So "12.50" gives 2, "12" gives 0, and a
            // text ending in '.' gives 0.
            int tracter_pos = data.IndexOf(".");

            if (tracter_pos == (-1))
            {
                return (0);
            }

            return (data.Substring(tracter_pos + 1).Length);

        }
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            // The direction is up only when the new value is strictly greater than the recorded
            // previous value. An equal or smaller value is treated as down.
            AdjustIncrementAndDecimalPlaces((m_decResumeValue < Value));
        }
    }
}
