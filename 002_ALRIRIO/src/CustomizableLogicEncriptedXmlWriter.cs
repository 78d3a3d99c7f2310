/*
 * Builds XML in memory and hands the finished text to CustomizableLogicFunc.WriteToEncriptedFile.
 * CreateXmlWriter must come first: it drops any earlier pair, then opens a UTF-8 string writer and
 * an XML writer that has already written the root start tag. Save completes the document and
 * passes the text on, and Dispose releases both writers.
 */
using System;

namespace ALRIRIO
{
    class CustomizableLogicEncriptedXmlWriter : IDisposable
    {
        CustomizableLogicXmlStringWriter    m_stringWriter;
        CustomizableLogicXmlWriter          m_xmlWriter = null;

        public CustomizableLogicXmlWriter CreateXmlWriter(string strRootTag)
        {
            Dispose();

            m_stringWriter = new CustomizableLogicXmlStringWriter();
            if (m_stringWriter != null)
            {
                m_xmlWriter = new CustomizableLogicXmlWriter(m_stringWriter, strRootTag);
            }

            return m_xmlWriter;
        }

        public bool Save(string strFilePath)
        {
            bool bRet = false;
            try
            {
                if (m_stringWriter != null && m_xmlWriter != null)
                {
                    // Disposing the XML writer runs its Close override, which writes the root end
                    // tag and the document end before the text is taken from the string writer.
                    using (m_xmlWriter) { }
                    bRet = CustomizableLogicFunc.WriteToEncriptedFile(strFilePath, m_stringWriter.ToString());
                }
            }
            catch
            {
            }

            return bRet;
        }

        public void Dispose()
        {
            try
            {
                using (m_xmlWriter) { }
                m_xmlWriter = null;

                using (m_stringWriter) { }
                m_stringWriter = null;
            }
            catch
            {
            }
        }
    }
}
