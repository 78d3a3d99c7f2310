/*
 * Serves as the base for one function code slot stored in XML. The slot is enabled only while its
 * code string is non-empty. Writing emits a Code element, and reading walks the child elements and
 * takes Code, with derived classes free to handle more tags.
 */
using CommonParts;
using System;
using System.Xml;

namespace ALRIRIO
{
    public abstract class CustomizableLogicSymbolFunctionCode
    {
        private const string XML_TAG_CODE = @"Code";

        protected string m_strCode = string.Empty;

        public virtual bool IsEnabled
        {
            get { return !String.IsNullOrEmpty(m_strCode); }
        }

        public string Code
        {
            get { return m_strCode; }
            set { m_strCode = value; }
        }

        public virtual void WriteXmlElement(XmlWriter xmlWriter)
        {
            xmlWriter.WriteElementString(XML_TAG_CODE, m_strCode);
        }

        public void ReadXml(XmlReader xmlReader)
        {
            XmlLoopReader.ReadXmlElement(xmlReader, ReadXmlElement);
        }

        protected virtual void ReadXmlElement(XmlReader xmlReader)
        {
            string strValue = xmlReader.Name;
            switch (strValue)
            {
                case XML_TAG_CODE:
                    m_strCode = xmlReader.ReadElementString();
                    break;
            }
        }

    }
}
