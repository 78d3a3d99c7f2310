/*
 * Gives tree nodes a common XML form: each node writes its element content through the overridable
 * WriteXmlElement and reads it back through ReadXmlElement. Parent nodes write their children plus
 * an Expanded flag. Saving a node writes a root holding a TreeNodes/TreeNode wrapper around the
 * node, then the layout of the node and its descendants, either encrypted to a file or plainly to
 * a StringWriter. Loading issues a new tree operation ID, rebuilds children under a parent, and
 * then reads the tab layout, which needs those parents to exist. The ReadFromXml and WriteToXml
 * entry points catch every exception and report failure only as false.
 */
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.IO;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// カスタマイズロジックのXMLのノードクラス
    /// </summary>
    public abstract class CustomizableLogicXmlNode : CustomizableLogicTreeNode
    {
        /// <summary>
        /// 相対パスタグのXMLタグ定義。
        /// </summary>
        public const string XML_TAG_RELATIVE_PATH = "RelativePath";
        /// <summary>
        /// コピー情報タグのXMLタグ定義。
        /// </summary>
        protected const string XML_TAG_COPY_INFO = "CopyInfo";
        /// <summary>
        /// コピーノードタグのXMLタグ定義。
        /// </summary>
        protected const string XML_TAG_COPY_NODES = "CopyNodes";
        /// <summary>
        /// コピーノードタグのXMLタグ定義。
        /// </summary>
        protected const string XML_TAG_COPY_NODE = "CopyNode";
        /// <summary>
        /// ツリーノードの展開タグのXMLタグ定義。
        /// </summary>
        private const string XML_TAG_EXPANDED = "Expanded";
        /// <summary>
        /// ノードIDタグのXMLタグ定義。
        /// </summary>
        private const string XML_TAG_NODE_ID = "NodeID";

        /// <summary>
        /// XMLタグを返す。
        /// </summary>
        protected abstract string XmlTag
        {
            get;
        }

        /// <summary>
        /// XMLレイアウトのStringBuilderを返す。
        /// </summary>
        public virtual StringBuilder GetLayoutXml()
        {
            // By default the layout is an empty StringBuilder.
            return new StringBuilder();
        }

        /// <summary>
        /// 親のXMLタグを出力する。
        /// </summary>
        /// <param name="xmlWriter">Xmlライター</param>
        /// <param name="tvnParent">親機能</param>
        /// <param name="strParentXmlTag">親XMLタグ</param>
        public static void WriteParentXml(XmlWriter xmlWriter, ICustomizableLogicXmlNodeParent tvnParent,
            string strParentXmlTag)
        {
            // Children that are not XML nodes are skipped, and the Expanded flag is written after
            // all children, inside the parent element.
            xmlWriter.WriteStartElement(strParentXmlTag);
            foreach (TreeNode tvnNode in tvnParent.Instance.Nodes)
            {
                if (tvnNode is CustomizableLogicXmlNode)
                {
                    ((CustomizableLogicXmlNode)tvnNode).WriteXml(xmlWriter);
                }
            }
            xmlWriter.WriteElementString(XML_TAG_EXPANDED, tvnParent.Instance.IsExpanded.ToString());
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// 親のXMLタグを読み込む。
        /// </summary>
        /// <param name="xmlReader">Xmlリーダー</param>
        /// <param name="tvnParent">親機能</param>
        public static void ReadParentXml(XmlReader xmlReader, ICustomizableLogicXmlNodeParent tvnParent)
        {
            // The subtree reader limits the loop to the current parent element; once it is
            // disposed, the outer reader rests on that element's end.
            using (XmlReader xmlChildReader = xmlReader.ReadSubtree())
            {
                while (xmlChildReader.Read())
                {
                    if (xmlChildReader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    string strName = xmlChildReader.Name;
                    if (strName == XML_TAG_EXPANDED)
                    {
                        // Expansion is applied only when the value parses as true; false or
                        // unreadable text leaves the node unchanged.
                        if (ConversionFunc.toBool(xmlChildReader.ReadElementString(), false))
                        {
                            tvnParent.Instance.Expand();
                        }
                    }
                    else
                    {
                        // Only elements named with the parent's ChildXmlTag create children; all
                        // other names are ignored.
                        if (xmlChildReader.Name == tvnParent.ChildXmlTag)
                        {
                            using (XmlReader childreader = xmlChildReader.ReadSubtree())
                            {
                                // A new child is created for each matching element and fills
                                // itself from a reader that is limited to that element.
                                tvnParent.CreateChildNode().ReadXml(childreader);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 親のXMLタグを読み込む。
        /// </summary>
        /// <param name="xmlReader">Xmlリーダー</param>
        /// <param name="tvnParent">親機能</param>
        /// <param name="strParentXmlTag">親XMLタグ</param>
        public static void ReadParentXml(XmlReader xmlReader, ICustomizableLogicXmlNodeParent tvnParent,
            string strParentXmlTag)
        {
            // If no element with that tag follows, nothing is read and the parent keeps its
            // current children.
            if (xmlReader.ReadToFollowing(strParentXmlTag))
            {
                ReadParentXml(xmlReader, tvnParent);
            }
        }

        /// <summary>
        /// XMLファイルから機能に情報を読み込む。
        /// </summary>
        /// <param name="tvnParent">親機能</param>
        /// <param name="source">読み込むStringBuilder</param>
        /// <param name="strRoot">Rootが入るタグ名</param>
        /// <param name="strTreeNodes">ノードが入るタグ名</param>
        /// <param name="strTreeNode">ノードのタグ名</param>
        /// <returns>読み込み可否</returns>
        public static bool ReadFromXml(ICustomizableLogicXmlNodeParent tvnParent, StringBuilder source,
            string strRoot, string strTreeNodes, string strTreeNode)
        {
            bool bResult = false;

            try
            {
                using (StringReader stringReader = new StringReader(source.ToString()))
                {
                    using (XmlTextReader xmlReader = new XmlTextReader(stringReader))
                    {
                        // With no resolver, the reader does not fetch external DTDs or entities
                        // referenced by the text.
                        xmlReader.XmlResolver = null;
                        // If an exception occurs the result stays false, but children already
                        // created before the failure are left in the tree.
                        bResult = ReadFromXml(xmlReader, tvnParent, strRoot, strTreeNodes, strTreeNode);
                    }
                }
            }
            catch (System.Exception)
            {
                // Nothing
            }

            return bResult;
        }

        /// <summary>
        /// 機能の情報をXMLファイルに出力する。
        /// </summary>
        /// <param name="strFilePath">XMLファイルのファイルパス</param>
        /// <param name="strRoot">Rootが入るタグ名</param>
        /// <param name="strTreeNodes">ノードが入るタグ名</param>
        /// <param name="strTreeNode">ノードのタグ名</param>
        /// <returns>書き込み可否</returns>
        protected bool WriteToXml(string strFilePath, string strRoot, string strTreeNodes, string strTreeNode)
        {
            bool bResult = false;

            try
            {
                // The file is written only by Save, and only after the whole XML was produced
                // without error.
                using (CustomizableLogicEncriptedXmlWriter writer = new CustomizableLogicEncriptedXmlWriter())
                {
                    using (XmlTextWriter xmlWriter = writer.CreateXmlWriter(strRoot))
                    {
                        bResult = WriteToXml(xmlWriter, strTreeNodes, strTreeNode);
                        if (bResult)
                        {
                            bResult = writer.Save(strFilePath);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // Nothing
            }

            return bResult;
        }

        /// <summary>
        /// 機能の情報をXML形式に出力する。
        /// </summary>
        /// <param name="writer">出力先</param>
        /// <param name="strRoot">Rootが入るタグ名</param>
        /// <param name="strTreeNodes">ノードが入るタグ名</param>
        /// <param name="strTreeNode">ノードのタグ名</param>
        /// <returns>書き込み可否</returns>
        protected bool WriteToXml(StringWriter writer, string strRoot, string strTreeNodes, string strTreeNode)
        {
            bool bResult = false;

            try
            {
                // This variant writes plain XML into the caller's StringWriter with no encryption
                // and no file.
                using (XmlTextWriter xmlWriter = new CustomizableLogicXmlWriter(writer, strRoot))
                {
                    bResult = WriteToXml(xmlWriter, strTreeNodes, strTreeNode);
                }
            }
            catch (System.Exception)
            {
                // Nothing
            }

            return bResult;
        }

        /// <summary>
        /// 機能の情報をXMLファイルに出力する。
        /// </summary>
        /// <param name="xmlWriter">出力先</param>
        /// <param name="strTreeNodes">ノードが入るタグ名</param>
        /// <param name="strTreeNode">ノードのタグ名</param>
        /// <returns>書き込み可否</returns>
        private bool WriteToXml(XmlTextWriter xmlWriter, string strTreeNodes, string strTreeNode)
        {
            bool bResult = false;

            try
            {
                // The overridable header hook runs before anything else is written.
                WriteXmlHeader(xmlWriter);

                // The node's own content is wrapped in TreeNodes and TreeNode elements, so a
                // single node is saved in the nested shape that ReadParentXml walks when loading.
                xmlWriter.WriteStartElement(strTreeNodes);
                xmlWriter.WriteStartElement(strTreeNode);
                WriteXmlElement(xmlWriter);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();

                // 現在の親が持つ全子機能のリスト
                System.Collections.Generic.List<CustomizableLogicXmlNode> childList =
                    new System.Collections.Generic.List<CustomizableLogicXmlNode>();
                // Parent nodes supply their own child list; other nodes fall back to a generic
                // walk of their tree children.
                if (this is ICustomizableLogicXmlNodeParent)
                {
                    childList = ((ICustomizableLogicXmlNodeParent)this).GetChildNodeList(true);
                }
                else
                {
                    childList = ControlFunc.GetChildNodeList<CustomizableLogicXmlNode>(this);
                }
                // The node itself goes first, so its layout is written together with that of its
                // descendants.
                childList.Insert(0, this);

                // Layout control IDs are renumbered immediately before the layout of the listed
                // nodes is written.
                CustomizableLogicTabControl.RenumberLayoutControlId();
                CustomizableLogicTabControl.WriteXml(xmlWriter, childList.ToArray());

                // The result is true only if every step above ran without an exception.
                bResult = true;
            }
            catch (System.Exception)
            {
                // Nothing
            }

            return bResult;
        }

        /// <summary>
        /// XMLファイルから機能に情報を読み込む。
        /// </summary>
        /// <param name="xmlReader">XML入力元</param>
        /// <param name="tvnParent">親機能</param>
        /// <param name="strRoot">Rootが入るタグ名</param>
        /// <param name="strTreeNodes">ノードが入るタグ名</param>
        /// <param name="strTreeNode">ノードのタグ名</param>
        private static bool ReadFromXml(XmlTextReader xmlReader, ICustomizableLogicXmlNodeParent tvnParent, 
            string strRoot, string strTreeNodes, string strTreeNode)
        {
            bool bResult = false;

            try
            {
                // 一連の処理を識別する識別子を更新。
                CustomizableLogicGlobal.UpdateTreeOperationGuid();

                // Without the root element nothing is read and false is returned. With it, the
                // result is true even if no nodes or layout follow.
                if (xmlReader.ReadToFollowing(strRoot))
                {
                    using (XmlReader childReader = xmlReader.ReadSubtree())
                    {
                        // Tree nodes are rebuilt first, since the layout below looks up their
                        // parents.
                        ReadParentXml(childReader, tvnParent, strTreeNodes);

                        // アイテムの読み込み完了後にレイアウトを読み込む。
                        // ※親を取得する為、アイテムの読み込み完了後に読み込む必要がある。
                        if (tvnParent.Instance.IsReadTabLayoutFromXml())
                        {
                            // ※Root位置におけるこの読み込みタイミングは、CustomizableLogicTabControl.ReadXmlでの条件が
                            //   ”if (!xr.ReadToFollowing("Tabs"))”なので、タグの位置を移動させていると失敗する。
                            if (xmlReader.ReadToFollowing("Tabs"))
                            {
                                tvnParent.Instance.CustomizableLogicTreeView.CustomizableLogicTabControl.ReadXml(childReader);
                            }
                        }
                    }

                    bResult = true;
                }
            }
            catch (System.Exception)
            {
                // Nothing
            }

            return bResult;
        }

        /// <summary>
        /// XMLのエレメントを出力する。
        /// </summary>
        /// <param name="xmlWriter">Xmlライター</param>
        protected virtual void WriteXmlElement(XmlWriter xmlWriter)
        {
            // The base content is only the relative path, which ReadXmlElement reads back under
            // the same tag.
            xmlWriter.WriteElementString(XML_TAG_RELATIVE_PATH, RelativePath);
        }

        /// <summary>
        /// XMLのエレメント再帰的に読み込む。
        /// </summary>
        /// <param name="xmlReader">Xmlリーダー</param>
        protected virtual void ReadXmlElement(XmlReader xmlReader)
        {
            string strName = xmlReader.Name;
            if (strName == XML_TAG_RELATIVE_PATH)
            {
                // Other element names are ignored here and are left to overriding methods.
                m_strRelativePath = xmlReader.ReadElementString();
            }
        }

        /// <summary>
        /// XMLの読み込みの終了時に呼ばれる。
        /// </summary>
        protected virtual void OnReadXmlFinished()
        {
            // Nothing
        }

        /// <summary>
        /// XmlのHaderを書き出す仮想メソッド。
        /// </summary>
        /// <param name="xmlWriter">XmlWriter</param>
        protected virtual void WriteXmlHeader (XmlWriter xmlWriter)
        {
            // Nothing
        }

        #region *** プライベートメソッド ***

        /// <summary>
        /// XMLファイルに機能の情報を出力する。
        /// </summary>
        /// <param name="xmlWriter">XmlTextWriter</param>
        private void WriteXml(XmlWriter xmlWriter)
        {
            // The element name comes from the concrete type's XmlTag, which is what a parent's
            // ChildXmlTag must match when reading.
            xmlWriter.WriteStartElement(XmlTag);
            WriteXmlElement(xmlWriter);
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// XMLファイルから機能の情報を読み込む。
        /// </summary>
        /// <param name="xmlReader">XmlReader</param>
        private void ReadXml(XmlReader xmlReader)
        {
            // The node is stamped with the current operation GUID, which ReadFromXml renews at the
            // start of each load, so all nodes from one load share it.
            m_strOperationGuid = CustomizableLogicGlobal.TreeOperationGuid;

            XmlLoopReader.ReadXmlElement(xmlReader, new XmlLoopReader.ReadMethodDelegate(ReadXmlElement));
            // The finish hook runs only after every element has been read, so overrides see the
            // complete data.
            OnReadXmlFinished();
        }

        #endregion *** プライベートメソッド ***
    }
}
