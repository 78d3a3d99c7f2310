/*
 * Groups two digital input channels and one output channel, and reads all three from one INI
 * section.
 */
namespace ALRIRIO
{
    public class CustomizableLogicTraceMonitorDigitalSetting
    {
        private CustomizableLogicTraceMonitorDigitalInfo m_input1 = new CustomizableLogicTraceMonitorDigitalInfo();
        private CustomizableLogicTraceMonitorDigitalInfo m_input2 = new CustomizableLogicTraceMonitorDigitalInfo();
        private CustomizableLogicTraceMonitorDigitalInfo m_output = new CustomizableLogicTraceMonitorDigitalInfo();

        public CustomizableLogicTraceMonitorDigitalInfo Input1 => m_input1;
        public CustomizableLogicTraceMonitorDigitalInfo Input2 => m_input2;
        public CustomizableLogicTraceMonitorDigitalInfo Output => m_output;

        internal void ReadFromFile(CIniReadCustom reader, string strSection)
        {
            // Uses the headers WA01, WA02 and WA03, so Input1's file number comes from key
            // Digital_WA01_FileNo and the output's from Digital_WA03_FileNo.
            m_input1.ReadFromFile(reader, strSection, "WA01");
            m_input2.ReadFromFile(reader, strSection, "WA02");
            m_output.ReadFromFile(reader, strSection, "WA03");
        }
    }
}
