/*
 * A NumericUpDown with a second pair of bounds, UpDownMinimum and UpDownMaximum, that the up and
 * down buttons enforce on top of the base Minimum and Maximum. The buttons clamp to the extra
 * bounds instead of stepping past them, and IsInnerRange reports whether the current Value lies
 * within both pairs. A Value set directly is limited only by the base bounds, so it can lie
 * outside the extra ones.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomControl
{
    /// <summary>
    /// 数値の範囲の拡張機能を持つNumericUpDownコンポーネント
    /// </summary>
    public class CustomRangeNumericUpDown : NumericUpDown
    {
        #region フィールド

        //通常の上下限よりも高度な制限を行うために、上下限を変数を設定したかった、が継承できない
        private decimal m_decUpDownMinimum = decimal.Zero;
        /// <summary>
        /// The extra bounds default to the same 0..100 as the base range set in the constructor.
        /// They should stay within Minimum..Maximum, because assigning an out-of-range Value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private decimal m_decUpDownMaximum = 100;

        #endregion

        #region プロパティスタイル

        /// <summary>
        /// 設定された数値がこの最小値以上であるかどうかのアクセサ
        /// </summary>
        [Browsable(true)]
        public decimal UpDownMinimum
        {
            get { return m_decUpDownMinimum; }
            set { m_decUpDownMinimum = value; }
        }

        /// <summary>
        /// 設定された数値がこの最大値以下であるかのアクセサ
        /// </summary>
        [Browsable(true)]
        public decimal UpDownMaximum
        {
            get { return m_decUpDownMaximum; }
            set { m_decUpDownMaximum = value; }
        }

        /// <summary>
        /// 設定された数値が設定された範囲内かどうかのアクセサ
        /// </summary>
        [Browsable(true)]
        public bool IsInnerRange
        {
            get
            {
                // Both pairs must hold. With extra bounds 10..50 and base bounds 0..100, a Value
                // of 60 gives false.
                return Value >= m_decUpDownMinimum && Value >= Minimum &&
                       Value <= m_decUpDownMaximum && Value <= Maximum;
            }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// CustomRangeNumericUpDownのコンストラクタ
        /// </summary>
        public CustomRangeNumericUpDown()
        {
            Minimum = 0;
            Maximum = 100;
        }
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// Incrementの値を小数点以下の位置を元に調整します
        /// </summary>
        /// <param name="dIncrement">指定Increment値</param>
        public void AdjustIncrementByDecimalPlaces(double dIncrement)
        {
            // The step is scaled by the number of decimal places, so 1 with DecimalPlaces 2 gives
            // 0.01, and 5 with DecimalPlaces 1 gives 0.5. The calculation goes through double
            // before converting to decimal.
            Increment = (decimal)(((double)dIncrement) / Math.Pow(10d, (double)DecimalPlaces));
        }

        /// <summary>
        /// Incrementの値を小数点以下の位置を元に調整します
        /// </summary>
        public void AdjustIncrementByDecimalPlaces()
        {
            AdjustIncrementByDecimalPlaces(1);
        }

        #endregion

        #region NumericUpDownのオーバーライドメソッド

        /// <summary>
        /// 増加値が変更機能を含むUpButton
        /// </summary>
        /// <remarks>NumericUpDown.UpButtonのオーバーライド</remarks>
        public override void UpButton()
        {
            //入力不可ならロック
            if (this.ReadOnly) return;

            //現在の数値が最小値未満か
            if (Value < m_decUpDownMinimum)
            {
                //最小値未満の場合は、最小値をセットする。
                Value = m_decUpDownMinimum;
            }
            //インクリメント値が最大値以下か
            else if (IncrementValue <= m_decUpDownMaximum)
            {
                // The step is taken by base.UpButton only if it stays within UpDownMaximum.
                // Otherwise Value is clamped, so with Value 95, Increment 10 and maximum 100,
                // Value becomes 100 instead of 105.
                base.UpButton();
            }
            //増加後の値が最大値を超える場合
            else
            {
                //設定されている最大値になる。
                Value = m_decUpDownMaximum;
            }
        }

        /// <summary>
        /// 減少値が変更機能を含むDownButton
        /// </summary>
        /// <remarks>NumericUpDown.DownButtonのオーバーライド</remarks>
        public override void DownButton()
        {
            //入力不可ならロック
            if (this.ReadOnly) return;

            //現在の数値が最大値を超えているか
            if (Value > m_decUpDownMaximum)
            {
                //最大値を超えている場合は、最大値をセットする。
                Value = m_decUpDownMaximum;
            }
            //デクリメント値が指定した最小値以上か
            else if (DecrementValue >= m_decUpDownMinimum)
            {
                // Mirrors UpButton: with Value 3, Increment 5 and minimum 0, Value becomes 0
                // instead of -2.
                base.DownButton();
            }
            //減少後の値が最小値を下回る場合
            else
            {
                Value = m_decUpDownMinimum;
            }
        }
        #endregion

        #region プライベートプロパティスタイル

        /// <summary>
        /// 数値に増加値を加えた値を返却します
        /// </summary>
        [Browsable(false)]
        private decimal IncrementValue
        {
            // Used only to look ahead one step, and does not change Value.
            get { return Value + Increment; }
        }

        /// <summary>
        /// 数値から現在の増加値を引いた値を返却します
        /// </summary>
        [Browsable(false)]
        private decimal DecrementValue
        {
            get { return Value - Increment; }
        }

        #endregion
    }
}
