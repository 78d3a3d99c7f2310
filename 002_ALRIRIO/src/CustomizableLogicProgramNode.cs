/*
 * Represents a program in the tree view: a named node with an explanation and its own tab page.
 * Its function blocks are taken from that tab page rather than from tree children. A program
 * counts as locked by ancestry when any ancestor project node is locked, and dropping a block
 * depends on the count of local block instances. Normal XML carries only the name and explanation,
 * while copy-and-paste XML also embeds the program's blocks under the copy-nodes element. Reading
 * accepts the same elements and passes anything else to the base class.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// ぶら下げプログラムのノードを表すクラス
    /// </summary>
    public class CustomizableLogicProgramNode : CustomizableLogicXmlNode, ICustomizableLogicXmlNodeParent
    {
        #region const/static
        /// <summary>
        /// プログラム要素用のXMLタグ
        /// </summary>
        public const string XML_TAG_PROGRAMS = "Programs";
        /// <summary>
        /// プログラム要素用のXMLタグ
        /// </summary> 
        public const string XML_TAG_PROGRAM = "Program";
        /// <summary>
        /// 名前属性用のXMLタグ
        /// </summary>
        private const string XML_TAG_NAME = "Name";
        /// <summary>
        /// 説明属性用のXMLタグ
        /// </summary>
        private const string XML_TAG_EXPLANATION = "Explanation";
        #endregion
        //////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>説明</summary>
        private string m_strExplanation = string.Empty;

        /// <summary>
        /// 説明を取得または設定
        /// </summary>
        public string Explanation
        {
            get { return m_strExplanation; }
            // Stored only; nothing is refreshed when it changes.
            set { m_strExplanation = value; }
        }

        #region ICustomizableLogicXmlNodeParent メンバ
        /// <summary>
        /// インスタンス取得用
        /// </summary>
        public CustomizableLogicTreeNode Instance
        {
            get
            {
                // Exposes this node to callers that only hold the ICustomizableLogicXmlNodeParent
                // interface.
                return this;
            }
        }
        /// <summary>
        /// 子レベルのXMLタグ
        /// </summary>
        public string ChildXmlTag
        {
            get
            {
                return CustomizableLogicProgramNode.XmlTreeNodeTag;
            }
        }
        #endregion

        /// <summary>
        /// 祖先ノードがロック中か
        /// </summary>
        public override bool IsAncestorLocked
        {
            get
            {
                // The result is true when any project node in the list is locked. After the first
                // lock is found, the loop keeps running but no longer changes the result.
                bool bAncestorLocked = false;

                //	親ノード配下にロックされているノードがあるか
                List<CustomizableLogicProjectNode> list = CommonParts.ControlFunc.GetParentNodeList<CustomizableLogicProjectNode>(this, 0);
                if (list != null && list.Count > 0)
                {
                    foreach (CustomizableLogicProjectNode tvn in list)
                    {
                        if (!bAncestorLocked)
                        {
                            bAncestorLocked = tvn.IsLocked;
                        }
                    }
                }

                return bAncestorLocked;
            }
        }

        protected override CustomizableLogicTreeView.Images CollapsedImage
        {
            // Uses the program image whether the node is collapsed or expanded.
            get { return CustomizableLogicTreeView.Images.Program;}
        }
        protected override CustomizableLogicTreeView.Images ExpandedImage
        {
            get { return CustomizableLogicTreeView.Images.Program; }
        }

        /// <summary>
        /// XMLファイルのデフォルトのパスを取得
        /// </summary>
        protected override string DefaultRelativePath
        {
            get
            {
                // The relative path is based on the tree view's program root, or on null when
                // there is no tree view.
                return GetRelativePath(ProgramMainNode);
            }
        }

        /// <summary>
        /// XMLノードのタグを取得
        /// </summary>
        protected override string XmlTag
        {
            get { return XmlTreeNodeTag; }
        }

        /// <summary>
        /// プログラム編成ルート要素のXMLタグ
        /// </summary>
        public static string XmlRootTag
        {
            get
            {
                // Normal XML has no root tag here, given as an empty string; only copy mode uses
                // the copy-info root.
                return (!CustomizableLogicGlobal.TreeNodeCopyPaste) ? string.Empty : CustomizableLogicFunctionBlockNode.XML_TAG_COPY_INFO;
            }
        }
        /// <summary>
        /// プログラム要素(複数) XMLタグ
        /// </summary>
        public static string XmlTreeNodesTag
        {
            get
            {
                return (!CustomizableLogicGlobal.TreeNodeCopyPaste) ? XML_TAG_PROGRAMS : CustomizableLogicFunctionBlockNode.XML_TAG_COPY_NODES;
            }
        }
        /// <summary>
        /// プログラム要素(単数) XMLタグ
        /// </summary>
        public static string XmlTreeNodeTag
        {
            get
            {
                return (!CustomizableLogicGlobal.TreeNodeCopyPaste) ? XML_TAG_PROGRAM : CustomizableLogicFunctionBlockNode.XML_TAG_COPY_NODE;
            }
        }

        private CustomizableLogicProgramMainNode ProgramMainNode
        {
            get
            {
                // Null when the node is not attached to a tree view.
                return (CustomizableLogicTreeView == null) ? null : CustomizableLogicTreeView.ProgramMainNode;
            }
        }

        /// <summary>
        /// レイアウトXMLを取得
        /// </summary>
        /// <returns></returns>
        public override StringBuilder GetLayoutXml()
        {
            StringBuilder sb = new StringBuilder();
            using (StringWriter sw = new CustomizableLogicXmlStringWriter())
            {
                // If WriteToXml fails, the returned builder is empty.
                if (WriteToXml(sw, XmlRootTag, XmlTreeNodesTag, XmlTreeNodeTag))
                {
                    sb.Append(sw.ToString());
                }
            }
            return sb;
        }

        /// <summary>
        /// FB配置情報の取得
        /// </summary>
        /// <returns></returns>
        public override List<CustomizableLogicFunctionBlockNode> GetFunctionBlockNodeList()
        {
            // An empty list is returned when there is no tab page.
            List<CustomizableLogicFunctionBlockNode> list = new List<CustomizableLogicFunctionBlockNode>();

            //	タブページに配置されているFB群のFBインスタンスを直下に持つと仮定して実装
            if (CustomizableLogicTabPage != null)
            {
                list = CustomizableLogicTabPage.GetFunctionBlockNodeList();
            }

            return list;
        }

        public override bool CanDropFunctionBlock(CustomizableLogicToolBoxFunctionBlock toolBoxFunctionBlock)
        {
            bool bResult = false;

            // Without a tree view or a local function-block root, dropping is refused.
            if (CustomizableLogicTreeView != null && CustomizableLogicTreeView.LocalFbRootNode != null)
            {
                // With MaxNumFB 10, nine local instances still allow a drop and ten do not.
                bResult = (CustomizableLogicTreeView.LocalFbRootNode.LocalFbInstanceCount < CustomizableLogicIni.CSTMINF.MaxNumFB);
            }

            return bResult;
        }

        public override CustomizableLogicFunctionBlockNode AddFunctionBlock(CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicDef.FbTypes eAddFbType, StringBuilder source)
        {
            // Adding a block is handed to the tree view as a local function block.
            return CustomizableLogicTreeView.AddLocalFb(fbInfo, eAddFbType, source);
        }

        /// <summary>
        /// 子ノードを作成
        /// </summary>
        /// <returns></returns>
        public CustomizableLogicXmlNode CreateChildNode()
        {
            // The new child is created under the tree view's local function-block root at depth 1,
            // not under this program node.
            return CustomizableLogicLocalFbNode.Create(CustomizableLogicTreeView.LocalFbRootNode, null, 1);
        }

        /// <summary>
        /// 子ノードのリストを取得
        /// </summary>
        /// <returns></returns>
        public List<CustomizableLogicXmlNode> GetChildNodeList(bool bGetAllChildren)
        {
            // Starts with the blocks placed on the tab page.
            List<CustomizableLogicXmlNode> list = CommonParts.CommonFunc.Downcast<CustomizableLogicXmlNode, CustomizableLogicFunctionBlockNode>(GetFunctionBlockNodeList());
            if (bGetAllChildren)
            {
                List<CustomizableLogicXmlNode> listChildren = new List<CustomizableLogicXmlNode>();
                foreach (CustomizableLogicXmlNode node in list)
                {
                    // Gathers all descendants of each block, one block after another.
                    CommonParts.CommonFunc.Concat<CustomizableLogicXmlNode>(listChildren, CommonParts.ControlFunc.GetChildNodeList<CustomizableLogicXmlNode>(node, 0));
                }
                // Descendants are appended after the direct blocks, so the list holds all direct
                // blocks first and then each block's descendants in turn.
                CommonParts.CommonFunc.Concat<CustomizableLogicXmlNode>(list, listChildren);
            }
            return list;
        }

        /// <summary>
        /// プログラム情報ノードを作成
        /// </summary>
        /// <param name="tvnParent"></param>
        /// <param name="strProgramName"></param>
        /// <returns></returns>
        public static CustomizableLogicProgramNode Create(CustomizableLogicTreeNode tvnParent, string strProgramName)
        {
            CustomizableLogicProgramNode tvnProgram = new CustomizableLogicProgramNode();
            // Sets the label only; a later tab page is created from this node.
            tvnProgram.Text = strProgramName;

            //	作用ノード
            tvnProgram.ContextMenuStrip = tvnParent.ChidlenContextMenuStrip;

            //	追加
            tvnParent.AddNode(tvnProgram);

            //	プログラム要素用タブページを作成
            if (tvnProgram.CustomizableLogicTabControl != null)
            {
                // A tab page is created only when a tab control is reachable after the node is
                // added.
                tvnProgram.m_tabPage = tvnProgram.CustomizableLogicTabControl.CreateProgramPage(tvnProgram);
            }

            return tvnProgram;
        }

        /// <summary>
        /// XMLからプログラム情報を構築
        /// </summary>
        /// <param name="tvnParent">親ノード</param>
        /// <param name="source">XML文字列</param>
        /// <returns></returns>
        public static bool ReadFromXml(ICustomizableLogicXmlNodeParent tvnParent
            , StringBuilder source)
        {
            // The tag triple must match the one GetLayoutXml used, which depends on
            // TreeNodeCopyPaste.
            return CustomizableLogicXmlNode.ReadFromXml(tvnParent, source, CustomizableLogicProgramNode.XmlRootTag, CustomizableLogicProgramNode.XmlTreeNodesTag, CustomizableLogicProgramNode.XmlTreeNodeTag);
        }

        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            base.WriteXmlElement(xmlWriter);

            // Writes the label as the program name after the base elements.
            xmlWriter.WriteElementString(XML_TAG_NAME, Text);
            xmlWriter.WriteElementString(XML_TAG_EXPLANATION, m_strExplanation);

            // Embedded blocks are written only in copy mode, so that a pasted program brings its
            // blocks with it.
            if (CustomizableLogicGlobal.TreeNodeCopyPaste)
            {
                List<CustomizableLogicFunctionBlockNode> list = GetFunctionBlockNodeList();
                // When there are no blocks, no empty copy-nodes element is written.
                if(list != null && list.Count >= 1)
                {
                    xmlWriter.WriteStartElement(CustomizableLogicProgramNode.XML_TAG_COPY_NODES);
                    foreach (CustomizableLogicFunctionBlockNode node in list)
                    {
                        // Each block writes its own element with the current single-block tag.
                        node.WriteXml(xmlWriter);
                    }
                    xmlWriter.WriteEndElement();
                }
            }
        }
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                case XML_TAG_NAME:
                    // Restores the label from the name element.
                    Text = xmlReader.ReadElementString();
                    break;

                case XML_TAG_EXPLANATION:
                    m_strExplanation = xmlReader.ReadElementString();
                    break;

                case XML_TAG_COPY_NODES:
                    // Reads the blocks embedded by copy-mode output, with this node as the parent.
                    CustomizableLogicXmlNode.ReadParentXml(xmlReader, this);
                    break;

                default:
                    // Elements this class does not handle go to the base reader.
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }
    }
}
