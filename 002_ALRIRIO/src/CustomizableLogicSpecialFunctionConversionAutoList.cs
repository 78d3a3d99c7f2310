/*
 * Reads a special function code list from the SPECIALFUNCCONVERSIONAUTO section, plus one extra
 * AutomaticCalculation string.
 */
namespace ALRIRIO
{
    public class CustomizableLogicSpecialFunctionConversionAutoList : CustomizableLogicSpecialFunctionCodeList
    {
        private const string SECTION = "SPECIALFUNCCONVERSIONAUTO";
        private const string AUTOMATIC_CALCULATION = "AutomaticCalculation";

        protected override string Section
        {
            get { return SECTION; }
        }

        private string m_strAutomaticCalculation = string.Empty;
        public string AutomaticCalculation { get { return m_strAutomaticCalculation; } }

        internal override void ReadFromFile(CIniReadCustom reader)
        {
            // The base read runs first, clearing and refilling the code list; then the extra key
            // is read from the same section.
            base.ReadFromFile(reader);
            m_strAutomaticCalculation = reader.GetIniString(SECTION, AUTOMATIC_CALCULATION);
        }
    }
}
