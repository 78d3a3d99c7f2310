/*
 * Reads the special function code list from the SPECIALFUNCCONVERSIONMANUAL section using the
 * inherited logic.
 */
namespace ALRIRIO
{
    public class CustomizableLogicSpecialFunctionConversionManualList : CustomizableLogicSpecialFunctionCodeList
    {
        private const string SECTION = "SPECIALFUNCCONVERSIONMANUAL";
        protected override string Section
        {
            get { return SECTION; }
        }
    }
}
