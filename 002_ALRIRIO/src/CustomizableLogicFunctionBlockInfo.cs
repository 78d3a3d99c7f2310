/*
 * Holds one function block's descriptive data and moves it to and from XML elements: a master
 * GUID, a display name, input and output counts, and an explanation. WriteXmlElement emits five
 * child elements in a fixed order. ReadXmlElement handles one element at the reader's position per
 * call and returns false for tags it does not own, so the caller can handle them. A rename is
 * tracked in steps: ResumeOriginalFunctionBlockName remembers the name once, the Name setter
 * changes it, and RenameFunctionBlockFile moves the file from the remembered name's path to the
 * current name's path. Equality compares the five serialized fields and ignores the remembered
 * original name.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ALRIRIO
{
    /// <summary>
    /// ファンクションブロック情報
    /// </summary>
    public class CustomizableLogicFunctionBlockInfo : IEquatable<CustomizableLogicFunctionBlockInfo>
    {
        /// <summary>
        /// 親との紐付けに使う、グローバルユニークIDです
        /// </summary>
        private const string XML_TAG_MASTER_GUID = "MasterGuid";

        /// <summary>
        /// ユーザーから見たファンクションブロック名です
        /// </summary>
        private const string XML_TAG_NAME = "Name";

        /// <summary>
        /// ファンクションブロック入力数です
        /// </summary>
        private const string XML_TAG_IN_COUNT = "InCount";

        /// <summary>
        /// ファンクションブロック出力数です
        /// </summary>
        private const string XML_TAG_OUT_COUNT = "OutCount";

        /// <summary>
        /// ファンクションブロックの説明欄です
        /// </summary>
        private const string XML_TAG_EXPLANATION = "Explanation";

        /// <summary>マスター票との紐付けキーです</summary>
        private string m_strMasterGuid = string.Empty;

        /// <summary>ファンクションブロック名です</summary>
        private string m_strName = string.Empty;

        /// <summary>ファンクションブロック入力数です</summary>
        private int m_nInCount = CustomizableLogicIni.CSTMINF.MaxInputNumFB;

        /// <summary>ファンクションブロック出力数です</summary>
        private int m_nOutCount = CustomizableLogicIni.CSTMINF.MaxOutputNumFB;

        /// <summary>ファンクションブロック説明文です</summary>
        private string m_strExplanation = string.Empty;

        /// <summary>元のファンクションブロック名です（名称変更前）</summary>
        private string m_strOriginalName = string.Empty;

        /// <summary>
        /// マスター票との紐付けキーを取得します
        /// </summary>
        public string MasterGuid
        {
            get
            {
                return m_strMasterGuid;
            }
        }

        /// <summary>
        /// ファンクションブロック名を取得／設定します
        /// </summary>
        public string Name
        {
            get
            {
                return m_strName;
            }

            set
            {
                m_strName = value;
            }
        }

        /// <summary>
        /// ファンクションブロック入力数を取得／設定します
        /// </summary>
        public int InCount
        {
            get
            {
                return m_nInCount;
            }

            set
            {
                m_nInCount = value;
            }
        }

        /// <summary>
        /// ファンクションブロック出力数を取得／設定します
        /// </summary>
        public int OutCount
        {
            get
            {
                return m_nOutCount;
            }

            set
            {
                m_nOutCount = value;
            }
        }

        /// <summary>
        /// ファンクションブロック説明文を取得／設定します
        /// </summary>
        public string Explanation
        {
            get
            {
                return m_strExplanation;
            }

            set
            {
                m_strExplanation = value;
            }
        }

        /// <summary>
        /// 元のファンクションブロック名を取得します（名称変更前）
        /// </summary>
        public string OriginalName
        {
            get
            {
                return m_strOriginalName;
            }
        }

        /// <summary>
        /// ファンクションブロックツールチップテキストを取得します
        /// </summary>
        public string ToolTipText
        {
            get
            {
                // An explanation that is null or empty falls back to the name, so a block without
                // an explanation still shows its name as the tooltip.
                if (string.IsNullOrEmpty(m_strExplanation))
                {
                    return m_strName;
                }
                return m_strExplanation;
            }
        }

        /// <summary>
        /// 元のファンクションブロック名が変更されているかどうかを判定します
        /// </summary>
        public bool IsFunctionBlockNameChanged
        {
            get
            {
                // Reports a change only once an original name has been recorded. With an original
                // of "Fb1" and a current name of "FB1" this returns true, while an empty original
                // yields false whatever the current name is.
                return
                    (!string.IsNullOrEmpty(m_strOriginalName))
                    && (!m_strOriginalName.Equals(m_strName)); // 大文字小文字区別で比較
            }
        }

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizableLogicFunctionBlockInfo(bool bCreateNewMaster)
        {
            // When false, MasterGuid stays empty until XML reading or CopyFrom supplies one. The
            // counts start from the CSTMINF maxima and the strings start empty.
            if (bCreateNewMaster)
            {
                IssueNewMasterGuid();
            }
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="source">コピー元の定義</param>
        public CustomizableLogicFunctionBlockInfo(CustomizableLogicFunctionBlockInfo source)
        {
            // The copy also takes the source's master GUID, so both objects refer to the same
            // master until IssueNewMasterGuid is called on one of them.
            CopyFrom(source);
        }
        #endregion
        /// <summary>
        /// コピー元の定義から値をコピーします
        /// </summary>
        /// <param name="source">コピー元の定義</param>
        public void CopyFrom(CustomizableLogicFunctionBlockInfo source)
        {
            // All six fields are copied, including the recorded original name, so a copy made in
            // the middle of a rename can still call RenameFunctionBlockFile. Only strings and
            // integers are involved, so the two objects share no mutable state afterwards.
            m_strMasterGuid = source.m_strMasterGuid;
            m_strName = source.m_strName;
            m_nInCount = source.m_nInCount;
            m_nOutCount = source.m_nOutCount;
            m_strExplanation = source.m_strExplanation;
            m_strOriginalName = source.m_strOriginalName;
        }

        /// <summary>
        /// 新しいマスター票を発行します
        /// </summary>
        public void IssueNewMasterGuid()
        {
            // Each call replaces the key with a newly generated GUID in its default hyphenated
            // string form, dropping any link to the previous master.
            m_strMasterGuid = Guid.NewGuid().ToString();
        }
        /// <summary>
        /// 元のファンクションブロック名を記憶します
        /// 過去に一回も記憶していなかった時のみ記憶します
        /// </summary>
        public void ResumeOriginalFunctionBlockName()
        {
            // Stores the name only while no original name is held. Later calls keep the first
            // value, so several renames in a row still compare and move against the first recorded
            // name.
            if (string.IsNullOrEmpty(m_strOriginalName))
            {
                m_strOriginalName = m_strName;
            }
        }

        /// <summary>
        /// 元のファンクションブロック名の記録を消去します
        /// </summary>
        public void ResetOriginalFunctionBlockName()
        {
            // After this, IsFunctionBlockNameChanged returns false and the next
            // ResumeOriginalFunctionBlockName captures the name current at that moment.
            m_strOriginalName = string.Empty;
        }

        /// <summary>
        /// ファンクションブロック名をもとに、ファイル名を変更します
        /// </summary>
        /// <returns>ファイルの変更に成功したかどうか</returns>
        public bool RenameFunctionBlockFile(CustomizableLogicDef.FileTypes eFileType)
        {
            bool bResult = false;
            try
            {
                // Both paths come from the same helper and file type and differ only in the name.
                // The move therefore goes from the path built from the recorded original name to
                // the path built from the current name.
                string strOriginalFilePath = CustomizableLogicIni.CSTMINF.GetMasterFBFilePath(m_strOriginalName, eFileType);
                string strRenamedFilePath = CustomizableLogicIni.CSTMINF.GetMasterFBFilePath(m_strName, eFileType);

                // ファイルの名称を変更する
                System.IO.File.Move(strOriginalFilePath, strRenamedFilePath);

                // Reached only when Move did not throw. Any exception, such as a missing source or
                // an already existing target, leaves the result false and the file where it was.
                bResult = true;
            }
            catch
            {
            }

            return bResult;
        }

        #region データ入出力
        /// <summary>
        /// XMLにデータを書き込みます
        /// </summary>
        /// <param name="xmlWriter">出力先XML</param>
        public void WriteXmlElement(XmlWriter xmlWriter)
        {
            // Only the five persistent values are written, in this order; OriginalName is not
            // saved. The caller must already have opened the enclosing element and is responsible
            // for closing it.
            xmlWriter.WriteElementString(XML_TAG_MASTER_GUID, m_strMasterGuid);
            xmlWriter.WriteElementString(XML_TAG_NAME, m_strName);
            xmlWriter.WriteElementString(XML_TAG_IN_COUNT, m_nInCount.ToString());
            xmlWriter.WriteElementString(XML_TAG_OUT_COUNT, m_nOutCount.ToString());
            xmlWriter.WriteElementString(XML_TAG_EXPLANATION, m_strExplanation);
        }

        /// <summary>
        /// XMLから、ファンクションブロックデータを読み込みます
        /// </summary>
        /// <param name="xmlReader">読み込み元XML</param>
        /// <returns>呼び出し側で処理すべき場合、false</returns>
        public bool ReadXmlElement(XmlReader xmlReader)
        {
            bool bResult = true;

            // Dispatches on the current element name. Each handled case consumes the element with
            // ReadElementString, which advances the reader. An unknown name leaves the reader
            // where it is and returns false so the caller can deal with the element.
            switch (xmlReader.Name)
            {
                case XML_TAG_MASTER_GUID:
                    m_strMasterGuid = xmlReader.ReadElementString();
                    break;
                case XML_TAG_NAME:
                    m_strName = xmlReader.ReadElementString();
                    break;
                case XML_TAG_IN_COUNT:
                    m_nInCount = ConversionFunc.toInt(xmlReader.ReadElementString(), 2);
                    break;
                case XML_TAG_OUT_COUNT:
                    m_nOutCount = ConversionFunc.toInt(xmlReader.ReadElementString(), 1);
                    break;
                case XML_TAG_EXPLANATION:
                    m_strExplanation = xmlReader.ReadElementString();
                    break;
                default:
                    bResult = false;
                    break;
            }

            return bResult;
        }

        /// <summary>
        /// XMLから、ファンクションブロックデータを読み込みます
        /// </summary>
        /// <param name="xmlReader">読み込み元XML</param>
        public void ReadXmlElementNoReturn(XmlReader xmlReader)
        {
            // Discards ReadXmlElement's result, giving a void method that takes an XmlReader. This
            // is the same shape as the ReadXmlElement methods wrapped in
            // XmlLoopReader.ReadMethodDelegate in CustomizableLogicSettingItem.ReadXml.
            ReadXmlElement(xmlReader);
        }
        #endregion

        #region オブジェクト比較
        /// <summary>
        /// データの同一性を、ほかのCustomizableLogicFunctionBlockInfoと比較して判定する。
        /// </summary>
        /// <param name="other">比較対象のオブジェクト参照</param>
        /// <returns>等価性判定</returns>
        /// <returns>true = 比較対象は、自インスタンスと等価である。</returns>
        /// <returns>false = 比較対象は、自インスタンスと等価でない。</returns>
        public bool Equals(CustomizableLogicFunctionBlockInfo other)
        {
            bool bResult = true;
            // The non-short-circuit & evaluates every comparison, and string == compares values
            // rather than references. The recorded original name is not compared, so two blocks
            // that differ only in a pending rename are equal.
            bResult = bResult
                    & (this.m_strMasterGuid == other.m_strMasterGuid)
                    & (this.m_strName == other.m_strName)
                    & (this.m_nInCount == other.m_nInCount)
                    & (this.m_nOutCount == other.m_nOutCount)
                    & (this.m_strExplanation == other.m_strExplanation);

            return bResult;
        }
        #endregion オブジェクト比較
    }
}
