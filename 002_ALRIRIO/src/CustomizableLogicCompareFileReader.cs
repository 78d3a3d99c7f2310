/*
 * Reads a comparison destination file through CustomizableLogicEncriptedXmlReader and fills the
 * destination side of the shared CustomizableLogicCompareResult. CompareTo moves forward through
 * the XML in a fixed sequence. It loads TargetInverter into DestinationKisyu and checks it against
 * SourceKisyu, then requires Assigned to be true. Next it reads Tree, which records lock flags.
 * Last it reads Tabs, where each Tab's WriteFunctionCodes become destination values tagged with
 * that program's lock state, and then logs every entry. The Tree pass must come first, because the
 * tab callbacks look up the flags it stored in m_lockedProgramDictionary.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using CommonParts;

namespace ALRIRIO{
    /// <summary>
    /// カスタマイズロジック比較バッチファイルを読み込み、比較結果を生成するクラス
    /// </summary>
    public class CustomizableLogicCompareFileReader {
        /// <summary>ログ出力クラス</summary>
        ICustomizableLogicLogger m_logger;

        /// <summary>比較結果を格納するクラス</summary>
        CustomizableLogicCompareResult m_compareResult;

        /// <summary>比較先のプロジェクトがロックされているかどうか</summary>
        bool m_bProjectLocked = false;

        /// <summary>比較先のプログラムがロックされているかどうか</summary>
        bool m_bProgramLocked = false;

        /// <summary>比較先のロック状態(Key:相対パス Value:プロジェクト状態)</summary>
        Dictionary<string, bool> m_lockedProgramDictionary = new Dictionary<string, bool>();

        /// <summary>現在のツリーの相対パス</summary>
        string m_strTreeRelativePath = string.Empty;

        /// <summary>現在の相対パス</summary>
        string m_strTabRelativePath = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logger">ログ出力クラス</param>
        /// <param name="compareResult">比較結果格納クラス</param>
        public CustomizableLogicCompareFileReader(ICustomizableLogicLogger logger,CustomizableLogicCompareResult compareResult) {
            m_logger = logger;
            // The result is shared with the caller. CompareTo reads its SourceKisyu, so the source
            // side must be set before CompareTo runs; otherwise the Equals call throws and the
            // read-failed warning is shown.
            m_compareResult = compareResult;
        }

        /// <summary>
        /// 比較先ファイルとの比較
        /// </summary>
        /// <param name="strFilePath">比較先のファイルのパス</param>
        /// <returns>読み込みの成否</returns>
        public bool CompareTo(string strFilePath) {
            // Returns true after the tabs are read and logged, and also when the inverter models
            // differ (after a warning). Every other exit, including any exception, returns false.
            bool bRet = false;
            try {
                using (CustomizableLogicEncriptedXmlReader ceckReader = new CustomizableLogicEncriptedXmlReader()) {
                    using (XmlTextReader reader = ceckReader.CreateXmlReader(strFilePath)) {
                        // A null XmlResolver keeps the reader from resolving external DTDs or
                        // entities referenced by the file.
                        reader.XmlResolver = null;
                        //CustomizableLogicビルダーファイルをベースにしていないものはアウト
                        if (reader.ReadToFollowing("CustomizableLogic")) {
                            // ReadToFollowing only moves forward, so TargetInverter, Assigned,
                            // Tree and Tabs are found only in this document order; an element
                            // placed before the current position is not seen.
                            if (reader.ReadToFollowing("TargetInverter")) {
                                // A fresh DestinationKisyu replaces any earlier one and is filled
                                // from the TargetInverter subtree.
                                m_compareResult.DestinationKisyu = new CustomizableLogicKisyuInfo();
                                using (XmlReader xmlReader = reader.ReadSubtree()) {
                                    XmlLoopReader.ReadXmlElement(xmlReader, m_compareResult.DestinationKisyu.ReadXmlElementNoReturn);
                                }
                                // When the models differ, nothing from Tree or Tabs is read and no
                                // difference log is written, yet the method returns true.
                                if (m_compareResult.SourceKisyu.Equals(m_compareResult.DestinationKisyu)) {
                                    // ReadElementString also moves past Assigned. A missing
                                    // element, or a value converted as false, leads to the
                                    // not-assigned warning and a false result.
                                    if (reader.ReadToFollowing("Assigned") && ConversionFunc.toBool(reader.ReadElementString(), false)) {
                                        // If Tree is absent, the failed ReadToFollowing leaves the
                                        // reader at end of file, so the Tabs lookup below also
                                        // fails and the read-failed warning follows.
                                        if (reader.ReadToFollowing("Tree")) {
                                            using (XmlReader xmlReader = reader.ReadSubtree()) {
                                                XmlLoopReader.ReadXmlElement(xmlReader, ReadXmlTreeElement);
                                            }
                                            // A locked destination project stops here, before any
                                            // tab is read, so no destination values are set and
                                            // nothing is logged.
                                            if (m_bProjectLocked) {
                                                Common.dispWarning(CustomizableLogicResources.Compare_DestinationLocked);
                                                return false;
                                            }
                                        }
                                        if (reader.ReadToFollowing("Tabs")) {
                                            using (XmlReader xmlReader = reader.ReadSubtree()) {
                                                XmlLoopReader.ReadXmlElement(xmlReader, ReadXmlTabElement);
                                            }
                                            // Differences are logged only after every tab has
                                            // added its destination values.
                                            OutputDifferenceLog();
                                            bRet = true;
                                        }
                                        else {
                                            // The bare exception only routes control to the catch,
                                            // which shows the read-failed warning with the file
                                            // path.
                                            throw new Exception();
                                        }
                                    }
                                    else {
                                        Common.dispWarning(CustomizableLogicResources.Compare_NotAssigned);
                                    }
                                }
                                else {
                                    Common.dispWarning(Properties.Resources.WarnMsg_DifferentInvModel);
                                    return true;
                                }
                            }
                            else {
                                Common.dispWarning(Properties.Resources.WarnMsg_NotGetINVModel);
                            }
                        }
                        else {
                            throw new Exception();
                        }
                    }
                }
            }
            catch {
                // Any exception, from decrypting, parsing or the result objects, ends here. bRet
                // is set to true only as the last step of the success path, so the method returns
                // false.
                Common.dispWarning(string.Format(CustomizableLogicResources.Common_ReadFailed, strFilePath));
            }
            return bRet;
        }

        /// <summary>
        /// XmlReaderから要素を読み込む
        /// </summary>
        /// <param name="xmlReader">XmlReader</param>
        private void ReadXmlElement(XmlReader xmlReader) {
            // Inside a tab, only WriteFunctionCodes elements are used; any other element name is
            // ignored.
            string strName = xmlReader.Name;
            if ("WriteFunctionCodes" == strName) {
                ReadDestination(xmlReader);
            }
        }

        /// <summary>
        /// 比較先のプログラムを読み込む
        /// </summary>
        /// <param name="xmlReader">XmlReader</param>
        private void ReadDestination(XmlReader xmlReader) {
            // Each parsed code is passed to SetDestinationInfo with its value. If the result then
            // holds an entry for that code, the entry gets the current tab's lock flag, which
            // ReadXmlTabElement placed in m_bProgramLocked before reading the tab.
            CustomizableLogicSymbolWriteFunctionCodeList funcCodeList = new CustomizableLogicSymbolWriteFunctionCodeList();
            funcCodeList.ReadXml(xmlReader);
            foreach (CustomizableLogicSymbolWriteFunctionCode funcCode in funcCodeList) {
                m_compareResult.SetDestinationInfo(new PrdParaFuncCode(funcCode.Code, funcCode.Value));
                if (m_compareResult.ContainsKey(funcCode.Code)) {
                    m_compareResult[funcCode.Code].SetDestinationLocked(m_bProgramLocked);
                }
            }
        }

        /// <summary>
        /// 差分ログを出力
        /// </summary>
        private void OutputDifferenceLog() {
            // Each entry of the result is handed with the logger to CompareProgress, in the order
            // Values yields them.
            foreach (CustomizableLogicCompareInfo compareInfo in m_compareResult.Values) {
                m_compareResult.CompareProgress(m_logger, compareInfo);
            }
        }

        /// <summary>
        /// XmlReaderから要素を読み込む(ツリー)
        /// </summary>
        /// <param name="xmlReader">XmlReader</param>
        private void ReadXmlTreeElement(XmlReader xmlReader) {
            // The path is cleared for every tree element, so a Comm met before any RelativePath is
            // stored under the empty-string key.
            m_strTreeRelativePath = string.Empty;
            string strName = xmlReader.Name;
            // The Project element carries the project-wide lock, which ReadXmlProjectElement
            // writes into m_bProjectLocked.
            if ("Project" == strName) {
                using (XmlReader subReader = xmlReader.ReadSubtree()) {
                    XmlLoopReader.ReadXmlElement(subReader, ReadXmlProjectElement);
                }
            }
            else if ("Program" == strName || "FunctionBlock" == strName) {
                //相対パスだけを判別したいのでPassword要素しかを読み込まない
                using (XmlReader subReader = xmlReader.ReadSubtree()) {
                    // Example: a Program with RelativePath "A/B" followed by a non-empty Comm
                    // stores true under "A/B", and an empty Comm stores false. RelativePath must
                    // come before Comm inside the element, or the flag goes under the empty key.
                    XmlLoopReader.ReadXmlElement(subReader, ReadXmlPasswordElement);
                    // Clearing after the subtree keeps this element's path from being used by the
                    // next one.
                    m_strTreeRelativePath = string.Empty;
                }
            }
        }

        /// <summary>
        /// XmlReaderから要素を読み込む(プロジェクト)
        /// </summary>
        /// <param name="xmlReader">XmlReader</param>
        private void ReadXmlProjectElement(XmlReader xmlReader) {
            string strName = xmlReader.Name;
            if ("Comm" == strName) {
                // Any non-empty Comm text marks the whole destination project as locked; the last
                // Comm read decides the flag.
                m_bProjectLocked = !string.IsNullOrEmpty(xmlReader.ReadElementString());
            }
        }

        /// <summary>
        /// XmlReaderから要素を読み込む(パスワード情報)
        /// </summary>
        /// <param name="xmlReader">XmlReader</param>
        private void ReadXmlPasswordElement(XmlReader xmlReader) {
            string strName = xmlReader.Name;
            if ("RelativePath" == strName) {
                m_strTreeRelativePath = xmlReader.ReadElementString();
            }
            else if ("Comm" == strName) {
                // Indexer assignment, so a duplicate path keeps the last flag instead of throwing.
                m_lockedProgramDictionary[m_strTreeRelativePath] = !string.IsNullOrEmpty(xmlReader.ReadElementString());
            }
        }

        /// <summary>
        /// XmlReaderから要素を読み込む(タブ)
        /// </summary>
        /// <param name="xmlReader">XmlReader</param>
        private void ReadXmlTabElement(XmlReader xmlReader) {
            // Both are reset for every element, so non-Tab elements and Tabs without a
            // relativepath attribute count as unlocked and their contents are skipped.
            m_strTabRelativePath = string.Empty;
            m_bProgramLocked = false;
            string strName = xmlReader.Name;
            if ("Tab" == strName && xmlReader.MoveToAttribute("relativepath")) {
                m_strTabRelativePath = xmlReader.Value;
                // A path that the tree pass never recorded counts as unlocked.
                m_bProgramLocked = (m_lockedProgramDictionary.ContainsKey(m_strTabRelativePath)) ? m_lockedProgramDictionary[m_strTabRelativePath] : false;
                // MoveToAttribute left the reader on the attribute. ReadSubtree throws
                // InvalidOperationException unless the reader is on an element, so it must move
                // back first.
                xmlReader.MoveToElement();
                using (XmlReader subReader = xmlReader.ReadSubtree()) {
                    XmlLoopReader.ReadXmlElement(subReader, ReadXmlElement);
                    // Reset after the tab so its path and lock state do not carry over to the next
                    // element.
                    m_strTabRelativePath = string.Empty;
                    m_bProgramLocked = false;
                }
            }
        }
    }
}
