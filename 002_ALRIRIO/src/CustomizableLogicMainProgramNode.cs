/*
 * Defines a plain folder-style node type and the root node that holds the program nodes. The root
 * treats the position of each child as its priority, starting at 1, and the first child is the
 * startup program. The configured maximum limits how many programs can be created. The root writes
 * and reads its children under the programs element and creates new programs either with a given
 * name or with an empty one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// プログラムノードを配下に持つツリーノードの共通クラス
    /// </summary>
    class CustomizableLogicProgramCompositionNode : CustomizableLogicTreeNode
    {
        protected override CustomizableLogicTreeView.Images CollapsedImage
        {
            // Shows a closed folder when collapsed and an open folder when expanded.
            get { return CustomizableLogicTreeView.Images.Folder; }
        }
        protected override CustomizableLogicTreeView.Images ExpandedImage
        {
            get { return CustomizableLogicTreeView.Images.FolderOpen; }
        }
    }

    /// <summary>
    /// プログラム全体のルートノードを表すクラス
    /// </summary>
    public class CustomizableLogicProgramMainNode : CustomizableLogicChildCreatableNode<CustomizableLogicProgramNode>, ICustomizableLogicXmlNodeParent
    {
        /// <summary>
        /// 現在のプログラム数
        /// </summary>
        public int ProgramCount
        {
            // Counts every child node, not only program nodes.
            get { return Nodes.Count; }
        }

        /// <summary>
        /// プログラム作成可能か
        /// </summary>
        public bool CanCreateProgram
        {
            // With MaxNumPG 8, seven programs still allow one more and eight do not.
            get { return (ProgramCount < CustomizableLogicIni.CSTMINF.MaxNumPG); }
        }

        public bool CanChangePriority
        {
            // Reordering needs at least two programs.
            get { return (ProgramCount >= 2); }
        }

        public CustomizableLogicProgramNode StartupProgram
        {
            // Null when there are no children or when the first child is not a program node.
            get { return (Nodes.Count < 1) ? null : Nodes[0] as CustomizableLogicProgramNode; }
        }
        /// <summary>
        /// インスタンス取得用
        /// </summary>
        public CustomizableLogicTreeNode Instance
        {
            get
            {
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
                // Children are program nodes, so they use the program tag.
                return CustomizableLogicProgramNode.XmlTreeNodeTag;
            }
        }
        protected override CustomizableLogicTreeView.Images CollapsedImage
        {
            get { return CustomizableLogicTreeView.Images.Folder; }
        }
        protected override CustomizableLogicTreeView.Images ExpandedImage
        {
            get { return CustomizableLogicTreeView.Images.FolderOpen; }
        }

        public CustomizableLogicProgramNode CreateProgram(string strProgramName)
        {
            return CustomizableLogicProgramNode.Create(this, strProgramName);
        }

        /// <summary>
        /// プログラム優先順位を取得
        /// </summary>
        /// <param name="tvnProgram"></param>
        /// <returns></returns>
        public int GetPriority(CustomizableLogicProgramNode tvnProgram)
        {
            // Priority is the 1-based position. A node that is not a child gives IndexOf -1, so
            // the result is 0.
            return Nodes.IndexOf(tvnProgram) + 1;
        }

        public List<CustomizableLogicProgramNode> GetNodeListPriorityOrder()
        {
            List<CustomizableLogicProgramNode> list = new List<CustomizableLogicProgramNode>();

            // Keeps tree order, which is priority order, and skips any child that is not a program
            // node.
            foreach (TreeNode tvn in Nodes)
            {
                if (tvn is CustomizableLogicProgramNode)
                {
                    list.Add(tvn as CustomizableLogicProgramNode);
                }
            }

            return list;
        }

        public void WriteXml(XmlWriter xmlWriter)
        {
            // Always uses XML_TAG_PROGRAMS, even when copy-and-paste mode would select a different
            // list tag.
            CustomizableLogicXmlNode.WriteParentXml(xmlWriter, this, CustomizableLogicProgramNode.XML_TAG_PROGRAMS);
        }
        public void ReadXml(XmlReader xmlReader)
        {
            CustomizableLogicXmlNode.ReadParentXml(xmlReader, this);
        }

        /// <summary>
        /// 子ノードを作成
        /// </summary>
        /// <returns></returns>
        public CustomizableLogicXmlNode CreateChildNode()
        {
            // The new program starts with an empty name.
            return CustomizableLogicProgramNode.Create(this, string.Empty);
        }

        /// <summary>
        /// 子ノードのリストを取得
        /// </summary>
        /// <returns></returns>
        public List<CustomizableLogicXmlNode> GetChildNodeList(bool bGetAllChildren)
        {
            return CommonParts.ControlFunc.GetChildNodeList<CustomizableLogicXmlNode>(this, bGetAllChildren ? 0 : 1);
        }

        /// <summary>
        /// 追加する子ノードの名称を取得
        /// </summary>
        /// <returns></returns>
        protected override string GetDefaultChildName(int nChildNo)
        {
            // Builds a numbered default program name from the resource format.
            return string.Format(CustomizableLogicResources.Program_DefaultName_Format, nChildNo);
        }
    }
}
