/*
 * Loads the alarm code definitions for one model from an XML file named in XLoader.ini, and
 * answers lookups by code. SetKisyuAlarmFile clears the table, resolves the file path and feeds
 * the file's elements to ReadErrorCode. For each ErrorCode element, ReadErrorCode creates a fresh
 * object in m_errorCode, lets ReadErrorCodeChild fill it from the element's subtree, then stores
 * it. m_errorCode is the state those two callbacks share, so it is meaningful only during a load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ALRIRIO.Class
{
    /// <summary>
    /// アラームコードXMLの内容を管理するクラス
    /// </summary>
    public class AlarmCodeXml
    {
        /// <summary>
        /// 設定ファイル名称
        /// </summary>
        private const string INI_XLOADER_PATH = "XLoader.ini";

        /// <summary>
        /// 機種情報のセクション名
        /// </summary>
        private const string INI_SECTION_KISYUINF = "KISYUINF";

        /// <summary>
        /// アラームコードファイル名のキー
        /// </summary>
        private const string INI_KEY_KISYUALARMFILE = "KisyuInf{0}_AlarmFileName";

        /// <summary>
        /// アラームコード定義のエレメント名
        /// </summary>
        private const string XML_ELEMENT_ERRORCODE = "ErrorCode";
        private const string XML_ELEMENT_CODE = "Code";
        private const string XML_ELEMENT_DISPLAY = "Display";

        /// <summary>
        /// アラームコード一覧(Keyはコード)
        /// </summary>
        private Dictionary<int, ErrorCode> m_dicErrorCode = new Dictionary<int, ErrorCode>();

        /// <summary>
        /// 読込み中の定義
        /// </summary>
        private ErrorCode m_errorCode;

        /// <summary>
        /// 機種のアラームコードファイルを読み込みます。ファイルがなければ一覧は空
        /// </summary>
        /// <param name="nKisyu">機種(XLoader.iniのKisyuInf{n}の番号)</param>
        public void SetKisyuAlarmFile(int nKisyu)
        {
            // Cleared first, so a missing file leaves an empty table rather than the previous
            // model's codes.
            m_dicErrorCode.Clear();

            CIniReadCustom IniRead = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            // For nKisyu 2, the key read is KisyuInf2_AlarmFileName.
            string strFile = IniRead.GetIniString(INI_SECTION_KISYUINF, string.Format(INI_KEY_KISYUALARMFILE, nKisyu));
            // The configured name is taken relative to the application folder, and its backslashes
            // become the platform separator.
            string path = Path.Combine(Application.StartupPath, strFile.Replace('\\', Path.DirectorySeparatorChar));
            if (strFile == string.Empty || !File.Exists(path))
            {
                return;
            }

            using (XmlTextReader xmlTextReader = new XmlTextReader(path))
            {
                // With no resolver set, external resources referenced by the XML are not fetched.
                xmlTextReader.XmlResolver = null;
                CommonParts.XmlLoopReader.ReadXmlElement(xmlTextReader, ReadErrorCode);
            }
        }

        private void ReadErrorCode(XmlReader xmlReader)
        {
            if (xmlReader.Name != XML_ELEMENT_ERRORCODE)
            {
                return;
            }
            m_errorCode = new ErrorCode();
            // ReadSubtree confines the child reading to this one element.
            using (XmlReader readelement = xmlReader.ReadSubtree())
            {
                CommonParts.XmlLoopReader.ReadXmlElement(readelement, ReadErrorCodeChild);
            }
            // When a code appears twice, the first definition is kept; an element without a
            // parsable Code is stored under 0.
            if (!m_dicErrorCode.ContainsKey(m_errorCode.Code))
            {
                m_dicErrorCode.Add(m_errorCode.Code, m_errorCode);
            }
        }

        private void ReadErrorCodeChild(XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                case XML_ELEMENT_CODE:
                    int nCode;
                    // Text that is not an integer leaves Code unchanged.
                    if (int.TryParse(xmlReader.ReadElementString(), out nCode))
                    {
                        m_errorCode.Code = nCode;
                    }
                    break;
                case XML_ELEMENT_DISPLAY:
                    // Display stays empty when the element has no Display child.
                    m_errorCode.Display = xmlReader.ReadElementString();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// アラームコードの定義を返します。なければnull
        /// </summary>
        public ErrorCode GetErrorCode(int nCode)
        {
            ErrorCode errorCode;
            // Returns null when the code is absent, including before any file has been loaded.
            return m_dicErrorCode.TryGetValue(nCode, out errorCode) ? errorCode : null;
        }

        /// <summary>
        /// アラームコード定義の内容
        /// </summary>
        public class ErrorCode
        {
            /// <summary>
            /// アラームコード
            /// </summary>
            public int Code { get; set; }

            /// <summary>
            /// 表示文字列
            /// </summary>
            public string Display { get; set; } = "";
        }
    }
}
