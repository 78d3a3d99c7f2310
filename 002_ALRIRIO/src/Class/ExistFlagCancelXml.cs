/*
 * Loads per-model cancel flags from an XML file whose name comes from XLoader.ini in the startup
 * folder, and answers lookups by function code name. Parsing goes through three callbacks handed
 * to CommonParts.XmlLoopReader.ReadXmlElement in a fixed order. ReadBaseFile finds CancelDef,
 * ReadBaseChild creates an entry for each child and adds it to the dictionary, and ReadCancel
 * fills in the name and flag of the current entry. ReadBaseChild and ReadCancel share
 * m_clsExistFlagCancel, so ReadCancel has to run after ReadBaseChild has created the entry. If the
 * file is missing the dictionary stays empty, and every TryGetCancelFlag call returns false.
 */
using CommonParts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ALRIRIO.Class
{
    /// <summary>
    /// 読込み取消XMLの内容を管理するクラス
    /// </summary>
    public class ExistFlagCancelXml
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
        /// 読込み取消ファイル名のキー
        /// </summary>
        private const string INI_KEY_KISYUALARMFILE = "KisyuInf{0}_CancelFileName";

        /// <summary>
        /// 読込み取消定義格納用エレメント名
        /// </summary>
        private const string INI_ELEMENT_CANCELDEF = "CancelDef";

        /// <summary>
        /// 読込み設定用エレメント名
        /// </summary>
        private const string INI_ELEMENT_FUNCTIONCODE = "FunctionCode";

        /// <summary>
        /// 読込み設定用エレメント名
        /// </summary>
        private const string INI_ELEMENT_FUNCTIONCODENAME = "FunctionCodeName";

        /// <summary>
        /// 読込み設定用エレメント名
        /// </summary>
        private const string INI_ELEMENT_CANCELFLAG = "CancelFlag";

        /// <summary>
        /// 読込み中の取消定義
        /// </summary>
        private ExistFlagCancel m_clsExistFlagCancel;

        /// <summary>
        /// 読込み取消対象かどうかを判定するための一覧
        /// Keyは機能コード名称、Valueはフラグ値
        /// </summary>
        private Dictionary<string, byte> m_dicExistFlagCancel = new Dictionary<string, byte>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExistFlagCancelXml(int nKisyu)
        {
            // Xloader.ini読込み
            CIniReadCustom IniRead = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));

            // 読込取消設定の読込み
            string strProp = string.Format(INI_KEY_KISYUALARMFILE, nKisyu);
            // Example: nKisyu 3 reads the key KisyuInf3_CancelFileName from section KISYUINF. A
            // relative value is joined to the startup folder, while an absolute value is returned
            // as it is by Path.Combine.
            string path = Path.Combine(Application.StartupPath, IniRead.GetIniString(INI_SECTION_KISYUINF, strProp));

            // ファイルの有無チェック
            // なければ何もしない
            if (File.Exists(path))
            {
                // XMLパーサーを初期化し、指定されたファイルを読み込む
                XmlTextReader xmlTextReader = new XmlTextReader(path);
                // A null resolver stops the reader from fetching external resources, such as a DTD
                // referenced by the file.
                xmlTextReader.XmlResolver = null;
                CommonParts.XmlLoopReader.ReadXmlElement(xmlTextReader, ReadBaseFile);
            }
        }

        /// <summary>
        /// XmlReaderを取り込む前処理
        /// </summary>
        /// <param name="xmlReader">XmlReaderオブジェクト</param>
        private void ReadBaseFile(System.Xml.XmlReader xmlReader)
        {
            // 読込みの取消ファイル定義を読込む
            string xmlElementName = xmlReader.Name;
            // Only CancelDef elements are read further; any other element at this level is
            // ignored.
            if (xmlElementName == INI_ELEMENT_CANCELDEF)
            {
                // 機能コード定義部分を取得する
                CommonParts.XmlLoopReader.ReadXmlElement(xmlReader, ReadBaseChild);
            }
        }

        /// <summary>
        /// XmlReaderを取り込む前処理
        /// </summary>
        /// <param name="xmlReader">XmlReaderオブジェクト</param>
        private void ReadBaseChild(System.Xml.XmlReader xmlReader)
        {
            // A new entry is created for every child, so the name and flag of the previous child
            // don't carry over; it starts with name "" and flag 0.
            m_clsExistFlagCancel = new ExistFlagCancel();

            // 読込みの取消ファイル定義を読込む
            string xmlElementName = xmlReader.Name;
            if (xmlElementName == INI_ELEMENT_FUNCTIONCODE)
            {
                // 対象添え字情報を読込む
                using (XmlReader readelement = xmlReader.ReadSubtree())
                {
                    // The subtree reader limits ReadCancel to this element. Disposing it leaves
                    // the outer reader on this element's end tag.
                    CommonParts.XmlLoopReader.ReadXmlElement(readelement, ReadCancel);
                }
            }

            // キーがなければ追加する
            if (!m_dicExistFlagCancel.ContainsKey(m_clsExistFlagCancel.FunctionCodeName))
            {
                // A child that is not FunctionCode still reaches this point with the empty name,
                // so the key "" can be added with flag 0. The first entry for a name is kept, and
                // later duplicates are skipped.
                m_dicExistFlagCancel.Add(m_clsExistFlagCancel.FunctionCodeName, m_clsExistFlagCancel.CancelFlag);
            }
        }

        /// <summary>
        /// XmlReaderを取り込む前処理
        /// </summary>
        /// <param name="xmlReader">XmlReaderオブジェクト</param>
        private void ReadCancel(System.Xml.XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                // 機能コード名振り分け
                case INI_ELEMENT_FUNCTIONCODENAME:
                    // 機能コード名称
                    m_clsExistFlagCancel.FunctionCodeName = xmlReader.ReadElementString();                    
                    break;
                // 取消フラグ
                case INI_ELEMENT_CANCELFLAG:
                    // 取消フラグ
                    byte byWord = 0;
                    // Text that is not a whole number from 0 to 255, such as "256" or "-1", leaves
                    // the flag at 0 or at the value of an earlier CancelFlag in the same
                    // FunctionCode.
                    if (Byte.TryParse(xmlReader.ReadElementString(), out byWord))
                    {
                        m_clsExistFlagCancel.CancelFlag = byWord;
                    }
                    break;
                // Elements other than the name and the flag are skipped.
                default:
                    // 不要なエレメントは、読み飛ばす
                    break;
            }
        }

        /// <summary>
        /// 取消フラグ取得
        /// </summary>
        /// <param name="strFunctionCode">機能コード</param>
        /// <param name="byCancelFlag">取消しフラグ</param>
        /// <returns>true:取消対象あり,false:取消対象なし</returns>
        public bool TryGetCancelFlag(string strFunctionCode, out byte byCancelFlag)
        {
            // The match is exact and case-sensitive, using the dictionary's default comparer; a
            // null code throws from ContainsKey.
            if (m_dicExistFlagCancel.ContainsKey(strFunctionCode))
            {
                byCancelFlag = m_dicExistFlagCancel[strFunctionCode];
                return true;
            }

            // Flag 0 is also a value the file can set, so callers must go by the return value, not
            // by the flag.
            byCancelFlag = 0;
            return false;
        }

        /// <summary>
        /// 読込み取消定義の内容
        /// </summary>
        public class ExistFlagCancel
        {
            /// <summary>
            /// 機能コード名称
            /// </summary>
            public string FunctionCodeName
            {
                get { return m_strFunctionCodeName; }
                set { m_strFunctionCodeName = value; }
            }

            /// <summary>
            /// 取消フラグ
            /// </summary>
            public byte CancelFlag
            {
                get { return m_byCancelFlag; }
                set { m_byCancelFlag = value; }
            }

            /// <summary>
            /// Starts as "" so that an entry with no FunctionCodeName element is stored under the
            /// empty key.
            /// </summary>
            private string m_strFunctionCodeName = "";
            private byte m_byCancelFlag;
        }
    }
}
