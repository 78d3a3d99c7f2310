/*
 * XmlTextWriter that opens an indented document with the given root element when constructed, and
 * closes that element and the document in Close.
 */
using System.Text;
using System.Xml;
using System.IO;

namespace ALRIRIO
{
    public class CustomizableLogicXmlWriter : XmlTextWriter
    {
        public CustomizableLogicXmlWriter(TextWriter writer, string strRootTag)
            : base(writer)
        {
            WriteRoot(strRootTag);
        }

        public CustomizableLogicXmlWriter(string strFilePath, string strRootTag)
            : base(strFilePath, Encoding.UTF8)
        {
            WriteRoot(strRootTag);
        }

        public override void Close()
        {
            // The root end tag is written before the base Close, so disposing the writer also
            // completes the document.
            this.WriteEndElement();
            this.WriteEndDocument();

            base.Close();
        }

        private void WriteRoot(string strRootTag)
        {
            Formatting = Formatting.Indented;
            Indentation = 2;

            this.WriteStartDocument();
            base.WriteStartElement(strRootTag);
        }
    }
}
