/*
 * Reads all trace monitor settings from the TRACEMONITOR section, digital channels first and then
 * analog. Both share the section and differ only by their Digital_ and Analog_ key prefixes.
 */
namespace ALRIRIO
{
    public class CustomizableLogicTraceMonitorSetting
    {
        private const string INI_SECTION = "TRACEMONITOR";
        private CustomizableLogicTraceMonitorDigitalSetting m_digital = new CustomizableLogicTraceMonitorDigitalSetting();
        private CustomizableLogicTraceMonitorAnalogSetting m_analog = new CustomizableLogicTraceMonitorAnalogSetting();

        public CustomizableLogicTraceMonitorDigitalSetting Digital => m_digital;
        public CustomizableLogicTraceMonitorAnalogSetting Analog => m_analog;

        internal void ReadFromFile(CIniReadCustom reader)
        {
            m_digital.ReadFromFile(reader, INI_SECTION);
            m_analog.ReadFromFile(reader, INI_SECTION);
        }
    }
}
