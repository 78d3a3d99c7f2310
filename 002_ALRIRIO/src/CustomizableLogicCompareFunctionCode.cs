/*
 * Parses a comma-separated setting "initial[,start[,end]]" into an Initial string and an inclusive
 * range of function code numbers, with 0 and 99 as the defaults. The dictionary's IsCompareTarget
 * tests code numbers against StartNo and EndNo.
 */
using System;

namespace ALRIRIO{
    /// <summary>
    /// 比較対象ファンクションコード
    /// </summary>
    public class CustomizableLogicCompareFunctionCode {
        /// <summary>カンマ</summary>
        private const char SEPARATOR = ',';
        /// <summary>デフォルト:開始ファンクションコード番号</summary>
        private const byte DEFAULT_START_NO = 0;
        /// <summary>デフォルト:終了ファンクションコード番号</summary>
        private const byte DEFAULT_END_NO = 99;

        /// <summary>初期値</summary>
        private string m_strInitial = string.Empty;

        /// <summary>開始ファンクションコード番号</summary>
        private byte m_byStartNo = DEFAULT_START_NO;

        /// <summary>終了ファンクションコード番号</summary>
        private byte m_byEndNo = DEFAULT_END_NO ;

        /// <summary>
        /// 初期値
        /// </summary>
        public string Initial {
            get { return m_strInitial; }
        }

        /// <summary>
        /// 開始ファンクションコード番号
        /// </summary>
        public byte StartNo {
            get { return m_byStartNo; }
        }

        /// <summary>
        /// 終了ファンクションコード番号
        /// </summary>
        public byte EndNo {
            get { return m_byEndNo; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strIni">Ini文字列</param>
        public CustomizableLogicCompareFunctionCode(string strIni) {
            SetInitial(strIni);
        }

        /// <summary>
        /// 初期値の設定
        /// </summary>
        /// <param name="strIni">Ini文字列</param>
        public void SetInitial(string strIni) {
            // A null strIni throws NullReferenceException here.
            string[] strPara = strIni.Split(SEPARATOR);
            // Reset first so a second SetInitial call never keeps values from the previous string.
            m_strInitial = string.Empty;
            m_byStartNo = DEFAULT_START_NO ;
            m_byEndNo = DEFAULT_END_NO;

            int nIndex = 0;
            // Examples: "F" gives Initial "F" with 0..99; "F,10" gives 10..99; "F,10,20" gives
            // 10..20. Four or more parts, such as "F,1,2,3", match no case and leave Initial empty
            // with 0..99. An empty string splits into one empty part, so Initial is empty. Nothing
            // keeps StartNo at or below EndNo, so "F,50,10" gives a range no number falls into.
            switch (strPara.Length) {
                case 1:
                    m_strInitial = strPara[nIndex++];
                    break;
                case 2:
                    m_strInitial = strPara[nIndex++];
                    m_byStartNo = ConversionFunc.parse<byte>(strPara[nIndex++], DEFAULT_START_NO );
                    break;
                case 3:
                    m_strInitial = strPara[nIndex++];
                    m_byStartNo = ConversionFunc.parse<byte>(strPara[nIndex++], DEFAULT_START_NO );
                    m_byEndNo = ConversionFunc.parse<byte>(strPara[nIndex++], DEFAULT_END_NO);
                    break;
                default:
                    break;
            }
        }
    }
}
