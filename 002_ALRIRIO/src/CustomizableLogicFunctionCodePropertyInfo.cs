/*
 * Describes one function code entry: the code text, the type and number split from it at creation,
 * a name, a data format, and editable limits and secret mode. Create runs the code through
 * PrdParaFuncCode.ParseFuncCode and refuses to build an entry whose code fails to split. The
 * TryParse overloads and IsEqual parse the stored code again on every call to get its two byte
 * fields.
 */
namespace ALRIRIO
{
    public class CustomizableLogicFunctionCodePropertyInfo
    {
        private string m_strCode = string.Empty;
        private string m_strCodeType = string.Empty;
        private string m_strCodeNumber = string.Empty;
        private string m_strName = string.Empty;
        private ushort m_usDataFormat;
        private double m_dLowerLimit;
        private double m_dUpperLimit;
        private short m_sSecretMode;

        public string Code => m_strCode;
        public string CodeType => m_strCodeType;
        public string CodeNumber => m_strCodeNumber;
        public string Name => m_strName;
        /// <summary>
        /// Exposed as the decimal text of the stored number, so 3 becomes "3".
        /// </summary>
        public string DataFormat => m_usDataFormat.ToString();
        public double LowerLimit
        {
            get => m_dLowerLimit;
            set => m_dLowerLimit = value;
        }

        public double UpperLimit
        {
            get => m_dUpperLimit;
            set => m_dUpperLimit = value;
        }

        public short SecretMode
        {
            get => m_sSecretMode;
            set => m_sSecretMode = value;
        }

        /// <summary>
        /// The upper limit comes before the lower limit in the argument order.
        /// </summary>
        public CustomizableLogicFunctionCodePropertyInfo(
            string strCode,
            string strCodeType,
            string strCodeNumber,
            string strName,
            ushort usDataFormat,
            double dUpperLimit,
            double dLowerLimit)
        {
            m_strCode = strCode;
            m_strCodeType = strCodeType;
            m_strCodeNumber = strCodeNumber;
            m_strName = strName;
            m_usDataFormat = usDataFormat;
            m_dUpperLimit = dUpperLimit;
            m_dLowerLimit = dLowerLimit;
        }

        /// <summary>
        /// Leaves every string field at string.Empty and every number at zero.
        /// </summary>
        public CustomizableLogicFunctionCodePropertyInfo()
        { }

        /// <summary>
        /// Both outputs start at 0, so they hold a defined value when parsing fails and false is
        /// returned.
        /// </summary>
        public bool TryParse(out byte byAddressH, out byte byFuncNo)
        {
            byAddressH = 0;
            byFuncNo = 0;
            return PrdParaFuncCode.ParseFuncCode(m_strCode, ref byAddressH, ref byFuncNo);
        }

        /// <summary>
        /// Same parse as the byte overload, widened to double for callers that hold parameters as
        /// doubles; on failure both stay 0.
        /// </summary>
        public bool TryParse(out double dParameter1, out double dParameter2)
        {
            bool blRet = false;
            dParameter1 = 0;
            dParameter2 = 0;
            byte byAddressH = 0;
            byte byFuncNo = 0;

            if (PrdParaFuncCode.ParseFuncCode(m_strCode, ref byAddressH, ref byFuncNo))
            {
                blRet = true;
                dParameter1 = byAddressH;
                dParameter2 = byFuncNo;
            }
            return blRet;
        }

        /// <summary>
        /// An entry whose own code does not parse never matches.
        /// </summary>
        public bool IsEqual(byte byAddressH, byte byFuncNo)
        {
            bool blRet = false;
            byte byTmpAddressH = 0;
            byte byTmpFuncNo = 0;

            if (TryParse(out byTmpAddressH, out byTmpFuncNo))
            {
                blRet = ((byAddressH == byTmpAddressH) && (byFuncNo == byTmpFuncNo));
            }
            return blRet;
        }

        /// <summary>
        /// Returns null instead of an entry when the code cannot be split into a type and a number.
        /// </summary>
        public static CustomizableLogicFunctionCodePropertyInfo Create(
            string strCode,
            string strName,
            ushort usDataFormat,
            double dUpperLimit,
            double dLowerLimit)
        {
            string strCodeType = string.Empty;
            string strCodeNumber = string.Empty;

            if (PrdParaFuncCode.ParseFuncCode(strCode, ref strCodeType, ref strCodeNumber))
            {
                return new CustomizableLogicFunctionCodePropertyInfo(strCode, strCodeType, strCodeNumber, strName, usDataFormat, dUpperLimit, dLowerLimit);
            }
            return null;
        }
    }
}
