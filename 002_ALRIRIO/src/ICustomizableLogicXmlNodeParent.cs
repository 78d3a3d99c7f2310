/*
 * Contract for tree nodes filled from an XML definition. The node exposes itself as a tree node,
 * names the tag its children use, creates empty child nodes for the reader to fill, and lists its
 * children in file order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// XML定義ファイル読み込みに対応しているかどうかを表すインターフェース
    /// </summary>
    public interface ICustomizableLogicXmlNodeParent
    {
        /// <summary>
        /// 親ノードのインスタンスを返す
        /// </summary>
        CustomizableLogicTreeNode Instance
        {
            get;
        }

        /// <summary>
        /// 子ノードに使用されているXMLのタグ名
        /// </summary>
        string ChildXmlTag
        {
            get;
        }

        /// <summary>
        /// 格納できる子ノードオブジェクトを生成して返す
        /// </summary>
        CustomizableLogicXmlNode CreateChildNode();

        /// <summary>
        /// 格納している子ノードを実際のXML定義上の順番で返す
        /// </summary>
        List<CustomizableLogicXmlNode> GetChildNodeList(Boolean bGetAllChildren);
    }
}
