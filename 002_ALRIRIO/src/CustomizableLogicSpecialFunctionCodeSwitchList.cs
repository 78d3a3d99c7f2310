/*
 * Reads the special function code list from the SPECIALFUNCSWITCH section; all reading logic is
 * inherited.
 */
namespace ALRIRIO
{
    public class CustomizableLogicSpecialFunctionCodeSwitchList : CustomizableLogicSpecialFunctionCodeList
    {
        private const string SECTION = "SPECIALFUNCSWITCH";
        protected override string Section
        {
            get { return SECTION; }
        }
    }
}
