/*
 * Holds one step-function tab from settings XML: its signal type and its list of groups.
 * CreateDictionary carries one dictionary down through every group, then every block, so a whole
 * tab fills a single collection.
 */
using System.Xml;

namespace ALRIRIO
{
    public class CustomizableLogicStepFunctionTab : CustomizableLogicSettingItem
    {
        private const string XML_TAG_FUNCTION_TYPE = "FunctionType";

        public const string XML_TAG_FUNCTION = "Function";

        private CustomizableLogicDef.SignalTypes m_eFunctionType;

        private CustomizableLogicStepFunctionGroupList m_groupList = new CustomizableLogicStepFunctionGroupList();

        public CustomizableLogicDef.SignalTypes FunctionType
        {
            get { return m_eFunctionType; }
        }

        public CustomizableLogicStepFunctionGroupList GroupList
        {
            get { return m_groupList; }
        }

        #region XML関連
        public void CreateDictionary(ref CustomizableLogicStepFunctionChildBlockDictionary dictionary)
        {
            foreach (CustomizableLogicStepFunctionGroup group in m_groupList)
            {
                group.CreateDictionary(ref dictionary);
            }
        }

        /// <summary>
        /// FunctionType text is turned into a signal type by CustomizableLogicFunc. Group elements
        /// go to the group list. All other tags go to the base reader.
        /// </summary>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                case XML_TAG_FUNCTION_TYPE:
                    // The field is assigned only when this element appears. Otherwise it keeps the
                    // enum's default value.
                    m_eFunctionType = CustomizableLogicFunc.ToSignalType(xmlReader.ReadElementString());
                    break;
                case CustomizableLogicStepFunctionGroup.XML_TAG_GROUP:
                    m_groupList.ReadXmlChildren(xmlReader);
                    break;
                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }
        #endregion
    }
}
