/*
 * Holds one conversion function code: a fixed display name, the code together with its data format
 * and limits, the current value, and whether that value came from a monitor read. Apart from
 * SetFunctionCodeData and CopyFrom, only Value and ReadFromInverter can be changed.
 */
namespace ALRIRIO
{
    /// <summary>
    /// 換算機能のファンクションコード1つ分(名称、コード、フォーマット、上下限、設定値、モニタ値を読んだか)
    /// </summary>
    public class CustomizableLogicConversionFunctionCodeItem
    {
        /// <summary>名称</summary>
        private readonly string m_strName;

        /// <summary>ファンクションコード</summary>
        private string m_strFunctionCode = string.Empty;

        /// <summary>データフォーマット</summary>
        private ushort m_usDataFormat;

        /// <summary>上限値</summary>
        private double m_dUpperLimit;

        /// <summary>下限値</summary>
        private double m_dLowerLimit;

        /// <summary>設定値</summary>
        private double m_dValue;

        /// <summary>インバータから読んだ値かどうか</summary>
        private bool m_bReadFromInverter;

        /// <summary>
        /// Only the name is fixed here; the other fields start at an empty string, zero or false.
        /// </summary>
        public CustomizableLogicConversionFunctionCodeItem(string strName)
        {
            m_strName = strName;
        }

        public string Name
        {
            get { return m_strName; }
        }

        public string FunctionCode
        {
            get { return m_strFunctionCode; }
        }

        public ushort DataFormat
        {
            get { return m_usDataFormat; }
        }

        public double UpperLimit
        {
            get { return m_dUpperLimit; }
        }

        public double LowerLimit
        {
            get { return m_dLowerLimit; }
        }

        public double Value
        {
            get { return m_dValue; }
            set { m_dValue = value; }
        }

        /// <summary>
        /// 値がインバータから読んだモニタ値かどうか
        /// </summary>
        public bool ReadFromInverter
        {
            get { return m_bReadFromInverter; }
            set { m_bReadFromInverter = value; }
        }

        /// <summary>
        /// ファンクションコードの情報を設定する(機能コード定義ファイルから)
        /// </summary>
        public void SetFunctionCodeData(string strFunctionCode, ushort usDataFormat, double dUpperLimit, double dLowerLimit)
        {
            // Leaves Value and ReadFromInverter unchanged, so a value that was loaded or read
            // earlier survives new code data.
            m_strFunctionCode = strFunctionCode;
            m_usDataFormat = usDataFormat;
            m_dUpperLimit = dUpperLimit;
            m_dLowerLimit = dLowerLimit;
        }

        /// <summary>
        /// 他の項目の内容をコピーする
        /// </summary>
        public void CopyFrom(CustomizableLogicConversionFunctionCodeItem source)
        {
            // Copies every field except the name, which stays fixed for this item.
            m_strFunctionCode = source.m_strFunctionCode;
            m_usDataFormat = source.m_usDataFormat;
            m_dUpperLimit = source.m_dUpperLimit;
            m_dLowerLimit = source.m_dLowerLimit;
            m_dValue = source.m_dValue;
            m_bReadFromInverter = source.m_bReadFromInverter;
        }
    }
}
