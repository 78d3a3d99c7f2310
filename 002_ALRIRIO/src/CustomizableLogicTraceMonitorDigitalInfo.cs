/*
 * Holds one digital trace monitor channel's file number and bit position, read from INI keys built
 * from the channel header.
 */
namespace ALRIRIO
{
    public class CustomizableLogicTraceMonitorDigitalInfo : CustomizableLogicTraceMonitorInfo
    {
        private const string INI_KEY_FILE_NO_FORMAT = "Digital_{0}_FileNo";
        /// <summary>
        /// The header fills both {0} slots, so header WA01 gives key Digital_WA01_WA01BitPosi.
        /// </summary>
        private const string INI_KEY_BIT_POSI_FORMAT = "Digital_{0}_{0}BitPosi";

        private byte m_byFileNo = 0;
        private byte m_byBitPosi = 1;

        public byte FileNo => m_byFileNo;
        public byte BitPosi => m_byBitPosi;

        internal override void ReadFromFile(CIniReadCustom reader, string strSection, string strKeyHeader)
        {
            m_byFileNo = (byte)reader.GetIniInt(strSection, MakeKey(strKeyHeader, INI_KEY_FILE_NO_FORMAT), 0);
            // When a key is missing, both reads default to 0, replacing the initial bit position
            // of 1.
            m_byBitPosi = (byte)reader.GetIniInt(strSection, MakeKey(strKeyHeader, INI_KEY_BIT_POSI_FORMAT), 0);
        }
    }
}
