/*
 * Setting item that carries a Kisyu list and answers whether a given CustomizableLogicKisyuInfo is
 * targeted, leaving that check to the list.
 */
namespace ALRIRIO
{
    public class CustomizableLogicSettingKisyuItem : CustomizableLogicSettingItem
    {
        private CustomizableLogicKisyuSettingList                           m_kisyuList = new CustomizableLogicKisyuSettingList();

        public bool IsTargetKisyu(CustomizableLogicKisyuInfo kisyuInfo)
        {
            return m_kisyuList.IsTargetKisyu(kisyuInfo);
        }

        protected override void ReadXmlElement(System.Xml.XmlReader xmlReader)
        {
            string strName = xmlReader.Name;

            switch (strName)
            {
                // A Kisyu element's children are read into the list, and any other element name
                // goes to the base item.
                case @"Kisyu":
                    m_kisyuList.ReadXmlChildren(xmlReader);
                    break;

                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }
    }
}
