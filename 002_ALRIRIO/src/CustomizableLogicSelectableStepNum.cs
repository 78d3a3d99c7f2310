/*
 * Parses a comma-separated string into a function-code-set version and a maximum step number.
 * Equality and the hash look only at the version, so entries that differ only in MaxNumStep are
 * treated as the same.
 */
namespace ALRIRIO {
    #region using ............

    using System;
    using System.Collections.Generic;

    #endregion

    public class CustomizableLogicSelectableStepNum : IEquatable<CustomizableLogicSelectableStepNum>, IEqualityComparer<CustomizableLogicSelectableStepNum> {

        #region メンバ
        /// <summary>
        /// 文字列分割に使用する区切り文字を表す文字です。
        /// </summary>
        private const char SEPARATOR = ',';
        /// <summary>
        /// 配列の要素数の最小値を表す数字です。
        /// </summary>
        private const int ARRAY_LENGTH_MIN = 2;

        /// <summary>
        /// ステップ選択数を保持するメンバ変数です。
        /// </summary>
        private int m_nMaxNumStep;

        /// <summary>
        /// 機能コードセットバージョンを保持するメンバ変数です。
        /// </summary>
        private ushort m_usFuncCodeSetVersion;

        #endregion

        #region プロパティ
        /// <summary>
        /// ステップ選択数を表すプロパティです。
        /// </summary>
        public int MaxNumStep {
            get {
                return m_nMaxNumStep;
            }
        }

        /// <summary>
        /// 機能コードセットバージョンを表すプロパティです。
        /// </summary>
        public ushort FuncCodeSetVersion {
            get {
                return m_usFuncCodeSetVersion;
            }
        }
        #endregion

        public override int GetHashCode() {
            int nResult = 0;

            // The hash comes from the version alone, so entries that differ only in MaxNumStep
            // hash alike.
            nResult += this.m_usFuncCodeSetVersion.GetHashCode();

            return nResult;
        }

        /// <summary>
        /// 文字列からCustomizableLogicSelectableStepNumを生成します。
        /// </summary>
        /// <param name="strValue">生成元の文字列</param>
        /// <returns></returns>
        public static CustomizableLogicSelectableStepNum Create(string strValue) {
            // Returns null when the string has fewer than two comma-separated parts, and ignores
            // any parts after the second. Each field is converted with 0 as the default, so "3,16"
            // gives version 3 and 16 steps, while "3" gives null.
            CustomizableLogicSelectableStepNum stepNumberCount = null;

            string[] arrInfo = strValue.Split(CustomizableLogicSelectableStepNum.SEPARATOR);

            if (arrInfo.Length >= CustomizableLogicSelectableStepNum.ARRAY_LENGTH_MIN) {
                stepNumberCount = new CustomizableLogicSelectableStepNum();
                stepNumberCount.m_usFuncCodeSetVersion = ConversionFunc.parse<ushort>(arrInfo[0], 0);
                stepNumberCount.m_nMaxNumStep = ConversionFunc.toInt(arrInfo[1], 0);
            }

            return stepNumberCount;
        }

        #region IEquatable<T> メンバ

        bool IEquatable<CustomizableLogicSelectableStepNum>.Equals(CustomizableLogicSelectableStepNum other) {
            // MaxNumStep plays no part here; only the version is compared.
            if (this.m_usFuncCodeSetVersion != other.m_usFuncCodeSetVersion) {
                return false;
            }

            return true;
        }

        #endregion

        #region IEqualityComparer<T> メンバ

        bool IEqualityComparer<CustomizableLogicSelectableStepNum>.Equals(CustomizableLogicSelectableStepNum x, CustomizableLogicSelectableStepNum y) {
            return x.Equals(y);
        }

        int IEqualityComparer<CustomizableLogicSelectableStepNum>.GetHashCode(CustomizableLogicSelectableStepNum obj) {
            return obj.GetHashCode();
        }

        #endregion
    }
}
