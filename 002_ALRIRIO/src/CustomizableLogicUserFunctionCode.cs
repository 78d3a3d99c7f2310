/*
 * Holds a user-editable function code value as text, together with its code, name, data format and
 * limits copied from a wrapped function code. Changes are tracked against a snapshot taken by
 * ResetModify. The value is converted to and from a 16-bit communication word through PrdAdaptor
 * using the data format.
 */
namespace ALRIRIO
{
    public class CustomizableLogicUserFunctionCode
    {
        private ushort m_usDataFormat;
        private double m_dMinValue;
        private double m_dMaxValue;
        private string m_strCode = string.Empty;
        private string m_strName = string.Empty;
        private string m_strValue = string.Empty;
        private string m_strOriginalValue = string.Empty;

        public CustomizableLogicUserFunctionCode(CustomizableLogicWrapFuncCode funcCode)
        {
            m_strCode = funcCode.getCode();
            m_strName = funcCode.getName();
            m_usDataFormat = funcCode.getDataFormat();
            m_dMinValue = funcCode.getMinValue();
            m_dMaxValue = funcCode.getMaxValue();
        }

        /// <summary>
        /// Both strings start empty, so a new entry is unmodified until Value or SetCommValue
        /// changes it.
        /// </summary>
        public bool IsModify => (!m_strValue.Equals(m_strOriginalValue));

        public string Code => m_strCode;
        public string Name => m_strName;
        public ushort DataFormat => m_usDataFormat;
        public double MinValue => m_dMinValue;
        public double MaxValue => m_dMaxValue;
        public string Value
        {
            get => m_strValue;
            set => m_strValue = value;
        }

        public void ResetModify()
        {
            m_strOriginalValue = m_strValue;
        }

        public double GetValue()
        {
            double ret = 0;

            // Text that does not parse as a double under the current culture yields 0.
            double.TryParse(m_strValue, out ret);
            return ret;
        }

        public ushort GetCommValue()
        {
            return PrdAdaptor.ToUInt16(GetValue(), m_usDataFormat);
        }

        public void SetCommValue(ushort usValue)
        {
            m_strValue = PrdAdaptor.ToMegaFloatDataFormatString(usValue, m_usDataFormat);
        }
    }
}
