/*
 * Adds a 16-bit value to the symbol function code, so a logic symbol records both the code to
 * write and the value to write, serialized as an extra Value element. The list class only supplies
 * the WriteFunctionCodes and WriteFunctionCode tags to the generic base list.
 */
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// ロジック　書き込みファンクション(コードと書き込む値)
    /// </summary>
    public class CustomizableLogicSymbolWriteFunctionCode : CustomizableLogicSymbolFunctionCode
    {
        public const string XML_TAG_WRITE_FUNCTION_CODE = @"WriteFunctionCode";

        private const string XML_TAG_VALUE = @"Value";

        /// <summary>書き込む値</summary>
        private ushort m_usValue;

        /// <summary>
        /// 書き込む値
        /// </summary>
        public ushort Value
        {
            get { return m_usValue; }
            set { m_usValue = value; }
        }

        public override void WriteXmlElement(XmlWriter xmlWriter)
        {
            base.WriteXmlElement(xmlWriter);
            // The base elements are written first and Value after them.
            xmlWriter.WriteElementString(XML_TAG_VALUE, m_usValue.ToString());
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            // Value is handled here and every other element goes to the base. ReadElementString
            // already moves the reader past the element, hence the early return.
            if (xmlReader.Name == XML_TAG_VALUE)
            {
                // Text that cannot be parsed gives 0.
                m_usValue = ConversionFunc.parse<ushort>(xmlReader.ReadElementString(), 0);
                return;
            }
            base.ReadXmlElement(xmlReader);
        }

        public override string ToString()
        {
            return string.Format("Code: {0}, Value: {1}", m_strCode, m_usValue);
        }
    }

    /// <summary>
    /// ロジック　書き込みファンクションリストクラス
    /// </summary>
    public class CustomizableLogicSymbolWriteFunctionCodeList : CustomizableLogicSymbolFunctionCodeList<CustomizableLogicSymbolWriteFunctionCode>
    {
        public const string XML_TAG_WRITE_FUNCTION_CODES = @"WriteFunctionCodes";

        protected override string XmlTag
        {
            get { return XML_TAG_WRITE_FUNCTION_CODES; }
        }

        protected override string ChildXmlTag
        {
            get { return CustomizableLogicSymbolWriteFunctionCode.XML_TAG_WRITE_FUNCTION_CODE; }
        }
    }
}
