/*
 * Shared base for INI sections that list special function codes under numbered FunctionCode keys,
 * with the count key name FunctionCodeCount passed to the base class through ConutKey. Subclasses
 * supply only the section name.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    public abstract class CustomizableLogicSpecialFunctionCodeList : CustomizableLogicCountIni
    {
        private const string KEY_FUNCTION_CODE_COUNT = "FunctionCodeCount";
        private const string KEY_FORMAT = "FunctionCode{0}";


        protected List<string> m_specialFunctionCodeList = new List<string>();

        public List<string> SpecialFunctionCodeList
        {
            get { return m_specialFunctionCodeList; }
        }

        protected override string ConutKey { get { return KEY_FUNCTION_CODE_COUNT; } }

        internal override void ReadFromFile(CIniReadCustom reader)
        {
            // Clears before the base read so that reading twice does not append to old entries.
            m_specialFunctionCodeList.Clear();
            base.ReadFromFile(reader);
        }

        internal override void ReadOneKey(CIniReadCustom reader, int nIndex)
        {
            string strFunctionCode = string.Empty;

            strFunctionCode = reader.GetIniString(Section, string.Format(KEY_FORMAT, nIndex));
            // A null read is skipped, so the list can hold fewer codes than the count.
            if (strFunctionCode != null)
            {
                m_specialFunctionCodeList.Add(strFunctionCode);
            }
        }
    }
}
