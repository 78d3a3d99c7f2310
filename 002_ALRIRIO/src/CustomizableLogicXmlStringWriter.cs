/*
 * StringWriter that reports UTF-8 instead of its default UTF-16, so XML declarations written
 * through it state UTF-8.
 */
using System.Text;
using System.IO;

namespace ALRIRIO
{
    public class CustomizableLogicXmlStringWriter : StringWriter
    {
        /// <summary>
        /// encoding属性をUTF8に上書き  ユーザ設定ファイル用
        /// </summary>
        public override Encoding Encoding
        {
            get
            {
                return Encoding.UTF8;
            }
        }
    }
}
