/*
 * Holds one step-function group read from settings XML. It stores a grouping flag, a group name
 * and a list of blocks. CreateDictionary passes one shared dictionary through every block, so all
 * blocks of the group add their entries to the same collection.
 */
using System.Xml;

namespace ALRIRIO
{
    public class CustomizableLogicStepFunctionGroup : CustomizableLogicSettingItem
    {
        private const string XML_TAG_GROUPING = "Grouping";
        private const string XML_TAG_GROUPNAME = "GroupName";

        public const string XML_TAG_GROUP = "Group";

        private bool m_bGrouping = false;
        private string m_strGroupName = string.Empty;

        private CustomizableLogicStepFunctionBlockList m_blockList = new CustomizableLogicStepFunctionBlockList();

        public bool Grouping
        {
            get { return m_bGrouping; }
        }

        public string GroupName
        {
            get { return m_strGroupName; }
        }

        public CustomizableLogicStepFunctionBlockList BlockList
        {
            get { return m_blockList; }
        }

        public void CreateDictionary(ref CustomizableLogicStepFunctionChildBlockDictionary dictionary)
        {
            foreach (CustomizableLogicStepFunctionBlock block in m_blockList)
            {
                // The dictionary goes by ref, so each block receives the same instance and may
                // replace it.
                block.CreateDictionary(ref dictionary);
            }
        }

        #region XML関連
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                // Missing or unreadable text gives false, the same default the field starts with.
                case XML_TAG_GROUPING:
                    m_bGrouping = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;
                case XML_TAG_GROUPNAME:
                    m_strGroupName = xmlReader.ReadElementString();
                    break;
                // Block elements go to the block list to read their children. Tags not listed here
                // fall through to the base reader.
                case "Block":
                    m_blockList.ReadXmlChildren(xmlReader);
                    break;
                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }
        #endregion
    }
}
