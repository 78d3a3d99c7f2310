/*
 * Reads the same special function code list from the SPECIALFUNCWRITE section with the inherited
 * logic.
 */
namespace ALRIRIO
{
    public class CustomizableLogicSpecialFunctionCodeWriteList : CustomizableLogicSpecialFunctionCodeList
    {
        private const string SECTION = "SPECIALFUNCWRITE";
        protected override string Section
        {
            get { return SECTION; }
        }
    }
}
