/*
 * Holds one analog trace monitor channel's settings, read from INI keys made by putting the
 * channel header into each Analog_{0}_ format. ReadFromFile overwrites all eight fields on each
 * call. For the numeric fields, it passes defaults equal to the field initializers in case a key
 * is absent.
 */
namespace ALRIRIO
{
    public class CustomizableLogicTraceMonitorAnalogInfo : CustomizableLogicTraceMonitorInfo
    {
        private const string INI_KEY_UNIT_NAME_FORMAT = "Analog_{0}_UnitName";
        private const string INI_KEY_SIGN_FORMAT = "Analog_{0}_Sign";
        private const string INI_KEY_MIN_TRG_VAL_FORMAT = "Analog_{0}_MinTrgVal";
        private const string INI_KEY_MAX_TRG_VAL_FORMAT = "Analog_{0}_MaxTrgVal";
        private const string INI_KEY_SAMPLING_FORMAT = "Analog_{0}_Sampling";
        private const string INI_KEY_CONVERSION_FORMULA_FORMAT = "Analog_{0}_ConversionFormula";
        private const string INI_KEY_BIT_MASK_FORMAT = "Analog_{0}_BitMask";
        private const string INI_KEY_BIT_SHIFT_FORMAT = "Analog_{0}_BitShift";

        private string m_strUnitName = string.Empty;
        private byte m_bySign = 0;
        private float m_fMinTrgVal = 0.0f;
        private float m_fMaxTrgVal = 0.0f;
        private byte m_bySampling = 1;
        private string m_strConversionFormula = string.Empty;
        private ushort m_usBitMask = 0xFFFF;
        private sbyte m_szBitShift = 0;

        public string UnitName => m_strUnitName;
        public byte Sign => m_bySign;
        public float MinTrgVal => m_fMinTrgVal;
        public float MaxTrgVal => m_fMaxTrgVal;
        public byte Sampling => m_bySampling;
        public string ConversionFormula => m_strConversionFormula;
        public ushort BitMask => m_usBitMask;
        public sbyte BitShift => m_szBitShift;

        internal override void ReadFromFile(CIniReadCustom reader, string strSection, string strKeyHeader)
        {
            // For header WA01 this reads key Analog_WA01_UnitName; the other keys follow the same
            // pattern.
            m_strUnitName = reader.GetIniString(strSection, MakeKey(strKeyHeader, INI_KEY_UNIT_NAME_FORMAT));
            // The int read from the file is narrowed to byte here, and to ushort and sbyte below,
            // so a value outside the target range is not kept as written.
            m_bySign = (byte)reader.GetIniInt(strSection, MakeKey(strKeyHeader, INI_KEY_SIGN_FORMAT), 0);
            // The trigger limits are read as text and parsed to float, with 0.0f passed as the
            // fallback.
            m_fMinTrgVal = ConversionFunc.parse<float>(reader.GetIniString(strSection, MakeKey(strKeyHeader, INI_KEY_MIN_TRG_VAL_FORMAT)), 0.0f);
            m_fMaxTrgVal = ConversionFunc.parse<float>(reader.GetIniString(strSection, MakeKey(strKeyHeader, INI_KEY_MAX_TRG_VAL_FORMAT)), 0.0f);
            m_bySampling = (byte)reader.GetIniInt(strSection, MakeKey(strKeyHeader, INI_KEY_SAMPLING_FORMAT), 1);
            m_strConversionFormula = reader.GetIniString(strSection, MakeKey(strKeyHeader, INI_KEY_CONVERSION_FORMULA_FORMAT));
            // A missing mask defaults to 0xFFFF, keeping all sixteen bits; a missing shift
            // defaults to 0.
            m_usBitMask = (ushort)reader.GetIniInt(strSection, MakeKey(strKeyHeader, INI_KEY_BIT_MASK_FORMAT), 0xFFFF);
            m_szBitShift = (sbyte)reader.GetIniInt(strSection, MakeKey(strKeyHeader, INI_KEY_BIT_SHIFT_FORMAT), 0);
        }
    }
}
