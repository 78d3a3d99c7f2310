/*
 * Reads a file's whole text through CustomizableLogicFunc.ReadStringFromFile and exposes it as an
 * XmlTextReader over an in-memory StringReader. CreateXmlReader builds the pair and keeps both in
 * fields, and Dispose closes the XML reader before the string source it reads from. Any exception
 * while building is swallowed, and the method then returns whatever the reader field holds, which
 * is null if no reader was built.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;

namespace ALRIRIO
{
    class CustomizableLogicEncriptedXmlReader : IDisposable
    {
        StringReader                        m_stringReader;
        XmlTextReader                       m_xmlReader = null;

        public XmlTextReader CreateXmlReader(string strFilePath)
        {
            try
            {
                StringBuilder fileText = CustomizableLogicFunc.ReadStringFromFile(strFilePath);

                if (fileText != null)
                {
                    m_stringReader = new StringReader(fileText.ToString());
                    if (m_stringReader != null)
                    {
                        m_xmlReader = new XmlTextReader(m_stringReader);
                        // Clearing the resolver stops the reader from fetching external DTDs or
                        // entities that the text refers to.
                        m_xmlReader.XmlResolver = null;
                    }
                }
            }
            catch
            {
            }
            return m_xmlReader;
        }

        public void Dispose()
        {
            try
            {
                // A using block over a null field skips Dispose, so this runs cleanly before
                // CreateXmlReader or when called a second time.
                using (m_xmlReader) { }
                m_xmlReader = null;

                using (m_stringReader) { }
                m_stringReader = null;
            }
            catch
            {
            }
        }
    }
}
