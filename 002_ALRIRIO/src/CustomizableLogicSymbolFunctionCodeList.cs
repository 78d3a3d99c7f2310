/*
 * Holds fixed-position function code slots and saves them as one XML element with a count
 * attribute and one child per slot. Reading rebuilds the list at that count with fresh slots, then
 * fills them in order and ignores any extra children. The monitor variant only supplies the tag
 * names.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// ロジック　基幹ファンクションリスト
    /// </summary>
    public abstract class CustomizableLogicSymbolFunctionCodeList<T> : List<T> where T : CustomizableLogicSymbolFunctionCode, new()
    {
        private const string XML_ATTRIBUTE_COUNT = "count";

        protected abstract string XmlTag { get; }
        protected abstract string ChildXmlTag { get; }

        private int m_nXmlReadIndex;

        /// <summary>
        /// Replaces the contents with nCount default slots: 3 gives three disabled slots, and zero
        /// or a negative count leaves the list empty.
        /// </summary>
        public void Clear(int nCount)
        {
            base.Clear();
            for (int i = 0; i < nCount; i++)
            {
                base.Add(new T());
            }
        }

        public void WriteXml(XmlWriter xmlWriter)
        {
            // An empty list writes nothing. A read without a count attribute leaves the list
            // untouched, so an empty list keeps its state across a save and load.
            if (this.Count == 0)
            {
                return;
            }
            xmlWriter.WriteStartElement(XmlTag);
            xmlWriter.WriteAttributeString(XML_ATTRIBUTE_COUNT, this.Count.ToString());
            WriteXmlElement(xmlWriter);
            xmlWriter.WriteEndElement();
        }

        public void ReadXml(XmlReader xmlReader)
        {
            m_nXmlReadIndex = 0;

            if (xmlReader.MoveToAttribute(XML_ATTRIBUTE_COUNT))
            {
                Clear(ConversionFunc.toInt(xmlReader.Value, 0));
                xmlReader.MoveToElement();

                CommonParts.XmlLoopReader.ReadXmlGroup(xmlReader, ChildXmlTag, ReadXmlElement);

                m_nXmlReadIndex = 0;
            }
        }

        protected virtual void WriteXmlElement(XmlWriter xmlWriter)
        {
            foreach (T code in this)
            {
                // A disabled slot still writes an empty child so that later slots keep their
                // positions when read back.
                xmlWriter.WriteStartElement(ChildXmlTag);            
                if (code.IsEnabled)
                {
                    code.WriteXmlElement(xmlWriter);
                }
                xmlWriter.WriteEndElement();
            }
        }

        protected void ReadXmlElement(XmlReader xmlReader)
        {
            // The index counts the children seen so far. Children beyond the declared count are
            // skipped, and the index is reset after the group so the next read starts at the first
            // slot.
            if (m_nXmlReadIndex >= 0 && m_nXmlReadIndex < this.Count)
            {
                this[m_nXmlReadIndex].ReadXml(xmlReader);
            }
            m_nXmlReadIndex++;
        }
    }

    /// <summary>
    /// ロジック　基幹モニタファンクション
    /// </summary>
    public class CustomizableLogicSymbolMonitorFunctionCode : CustomizableLogicSymbolFunctionCode
    {
        public const string XML_TAG_MONITOR_FUNCTION_CODE = @"MonitorFunctionCode";

        public override string ToString()
        {
            return string.Format("Code: {0}",
                m_strCode);
        }
    }

    /// <summary>
    /// ロジック　基幹モニタファンクションリストクラス
    /// </summary>
    public class CustomizableLogicSymbolMonitorFunctionCodeList : CustomizableLogicSymbolFunctionCodeList<CustomizableLogicSymbolMonitorFunctionCode>
    {
        public const string XML_TAG_MONITOR_FUNCTION_CODES = @"MonitorFunctionCodes";

        protected override string XmlTag
        {
            get{ return XML_TAG_MONITOR_FUNCTION_CODES; }
        }

        protected override string ChildXmlTag
        {
            get { return CustomizableLogicSymbolMonitorFunctionCode.XML_TAG_MONITOR_FUNCTION_CODE; }
        }
    }
}
