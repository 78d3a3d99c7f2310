/*
 * Groups seven analog trace monitor channels and reads them all from one INI section, giving each
 * channel its own key header. The channel objects are created along with the setting, so the
 * properties are non-null even before ReadFromFile runs, and reading refills them in place.
 */
namespace ALRIRIO
{
    public class CustomizableLogicTraceMonitorAnalogSetting
    {
        /// <summary>
        /// Each field is one channel; the reads below replace its values but keep the same object.
        /// </summary>
        private CustomizableLogicTraceMonitorAnalogInfo m_wa01 = new CustomizableLogicTraceMonitorAnalogInfo();
        private CustomizableLogicTraceMonitorAnalogInfo m_wa02 = new CustomizableLogicTraceMonitorAnalogInfo();
        private CustomizableLogicTraceMonitorAnalogInfo m_wa03 = new CustomizableLogicTraceMonitorAnalogInfo();
        private CustomizableLogicTraceMonitorAnalogInfo m_wa04 = new CustomizableLogicTraceMonitorAnalogInfo();
        private CustomizableLogicTraceMonitorAnalogInfo m_di1 = new CustomizableLogicTraceMonitorAnalogInfo();
        private CustomizableLogicTraceMonitorAnalogInfo m_di2 = new CustomizableLogicTraceMonitorAnalogInfo();
        private CustomizableLogicTraceMonitorAnalogInfo m_do = new CustomizableLogicTraceMonitorAnalogInfo();

        public CustomizableLogicTraceMonitorAnalogInfo WA01 => m_wa01;
        public CustomizableLogicTraceMonitorAnalogInfo WA02 => m_wa02;
        public CustomizableLogicTraceMonitorAnalogInfo WA03 => m_wa03;
        public CustomizableLogicTraceMonitorAnalogInfo WA04 => m_wa04;
        public CustomizableLogicTraceMonitorAnalogInfo DI1 => m_di1;
        public CustomizableLogicTraceMonitorAnalogInfo DI2 => m_di2;
        public CustomizableLogicTraceMonitorAnalogInfo DO => m_do;

        internal void ReadFromFile(CIniReadCustom reader, string strSection)
        {
            // Headers WA01 to WA04, DI1, DI2 and DO become the {0} part of each key, so WA02's
            // sign is read from Analog_WA02_Sign.
            m_wa01.ReadFromFile(reader, strSection, "WA01");
            m_wa02.ReadFromFile(reader, strSection, "WA02");
            m_wa03.ReadFromFile(reader, strSection, "WA03");
            m_wa04.ReadFromFile(reader, strSection, "WA04");
            m_di1.ReadFromFile(reader, strSection, "DI1");
            m_di2.ReadFromFile(reader, strSection, "DI2");
            m_do.ReadFromFile(reader, strSection, "DO");
        }
    }
}
