/*
 * Acts as the folder node that holds top-level function-block nodes, and passes dictionary
 * building, XML read/write and child listing on to those children. GetFunctionBlockList builds a
 * fresh dictionary from the direct function-block children, and each child adds itself and, unless
 * the root-only option is set, its descendants. New child names come from a numbered resource
 * format and are accepted only when both the base check and the tree view's name check pass.
 * Subclasses decide how a child node is created.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// BOXツリービュー用FBルートノードクラス
    /// </summary>
    public abstract class CustomizableLogicFunctionBlockRootNode : CustomizableLogicChildCreatableNode<CustomizableLogicFunctionBlockNode>, ICustomizableLogicXmlNodeParent
    {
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
                // Direct children are function-block nodes, so they use the single-block tag.
                return CustomizableLogicFunctionBlockNode.XmlTreeNodeTag;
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

        public Dictionary<string, CustomizableLogicFunctionBlockNode> GetFunctionBlockList(bool bFbNameUpperCase, bool bGetRootOnly)
        {
            // A new dictionary is built on every call. Non-function-block children are skipped,
            // and with bGetRootOnly only these direct children are entered.
            Dictionary<string, CustomizableLogicFunctionBlockNode> fbDictionary = new Dictionary<string, CustomizableLogicFunctionBlockNode>();

            foreach (TreeNode tvn in Nodes)
            {
                if (tvn is CustomizableLogicFunctionBlockNode)
                {
                    (tvn as CustomizableLogicFunctionBlockNode).GetFunctionBlockList(ref fbDictionary, bFbNameUpperCase, bGetRootOnly);
                }
            }

            return fbDictionary;
        }

        public void WriteXml(XmlWriter xmlWriter)
        {
            // Children are written under the function-block list tag, which switches to the copy
            // tag in copy-and-paste mode.
            CustomizableLogicXmlNode.WriteParentXml(xmlWriter, this, CustomizableLogicFunctionBlockNode.XmlTreeNodesTag);
        }
        public void ReadXml(XmlReader xmlReader)
        {
            CustomizableLogicXmlNode.ReadParentXml(xmlReader, this);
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
            // Builds a numbered default name such as the resource format filled with nChildNo.
            return string.Format(CustomizableLogicResources.FunctionBlock_DefaultName_Format, nChildNo);
        }

        /// <summary>
        /// FB名として使用可能か
        /// </summary>
        /// <returns></returns>
        protected override bool IsUsable(string strChildName)
        {
            // The base check runs first, and the tree view is asked only if that passes.
            bool bUsable = base.IsUsable(strChildName);

            if (bUsable)
            {
                // The result is false when the node is not attached to a tree view.
                bUsable = (CustomizableLogicTreeView != null && CustomizableLogicTreeView.IsUsableFunctionBlockName(strChildName, null, true, false));
            }

            return bUsable;
        }

        /// <summary>
        /// 子ノードを作成
        /// </summary>
        /// <returns></returns>
        public abstract CustomizableLogicXmlNode CreateChildNode();

    }
}
