/*
 * Models a function-block node in the tree view whose name, input and output counts and
 * explanation live in a shared info object. It also tracks a nesting depth, where each child
 * created through CreateChildNode sits one level deeper, and dropping is refused once the depth
 * reaches the configured limit. XML output writes the base elements, then the info, then the comm
 * string, then any nested child blocks. Reading dispatches each element to the child reader, the
 * comm field, the info object or the base class, in that order of preference. The element tags
 * depend on the global TreeNodeCopyPaste flag, so the same code produces either layout XML or
 * copy-and-paste XML. Subclasses supply the root node, Open and CreateInstance, and AddNode wires
 * a new node into its parent, its context menus and its tab page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace ALRIRIO
{
    /// <summary>
    /// BOXツリービュー用FB基準クラス
    /// </summary>
    public abstract class CustomizableLogicFunctionBlockNode : CustomizableLogicXmlNode, ICustomizableLogicXmlNodeParent, ICustomizableLogicFunctionBlock
    {
        #region const・static
        /// <summary>
        /// FB配置要素(複数) XMLタグ
        /// </summary>
        public const string XML_TAG_FUNCTION_BLOCKS = "FunctionBlocks";
        /// <summary>
        /// FB配置要素(単数) XMLタグ
        /// </summary>
        public const string XML_TAG_FUNCTION_BLOCK = "FunctionBlock";
        /// <summary>
        /// FB配置要素のルート要素のXMLタグ(実体ではない)
        /// </summary>
        protected const string XML_TAG_FUNCTION_BLOCK_ROOT = "FunctionBlockRoot";
        #endregion

        /// <summary>
        /// Set by OnAfterPropertyChanged and cleared by ResetPropertyChanged.
        /// </summary>
        protected bool m_bPropertyChanged = false;

        //////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>FB基準情報</summary>
        private CustomizableLogicFunctionBlockInfo m_fbInfo = new CustomizableLogicFunctionBlockInfo(false);
        /// <summary> ネスト深度</summary>
        /// <remarks>自ノードは含まないため、1始まり</remarks>
        private int m_nDepth = 1;
        /// <summary>
        /// Base node from which DefaultRelativePath computes this node's relative XML path.
        /// </summary>
        protected abstract CustomizableLogicFunctionBlockRootNode FunctionBlockRootNode { get; }

        //////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>FB情報変更時に発行されるイベント</summary>
        public event System.EventHandler FunctionBlockInfoChange;

        //////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// </summary>
        protected CustomizableLogicFunctionBlockNode(int nDepth)
        {
            // The depth is stored as given. CreateChildNode passes m_nDepth + 1, so a child of a
            // depth-1 block gets depth 2, and CanDropFunctionBlock compares this value against
            // MaxNestFB.
            m_nDepth = nDepth;
        }

        /// <summary>
        /// ネスト深度取得
        /// </summary>
        /// <remarks>自ノードは含まないため、1始まり</remarks>
        public int Depth
        {
            get { return m_nDepth; }
        }

        /// <summary>
        /// FB基準情報取得
        /// </summary>
        public CustomizableLogicFunctionBlockInfo FunctionBlockInfo
        {
            // Returns null after OnTreeViewClear has released the info.
            get { return m_fbInfo; }
        }

        /// <summary>
        /// ツリービューテキスト
        /// </summary>
        public new string Text
        {
            get { return base.Text; }
            set
            {
                // Keeps the info's name and the node label in step. Because the property is
                // declared with new, an assignment made through a base-typed reference reaches
                // base.Text only and leaves m_fbInfo.Name unchanged.
                m_fbInfo.Name = value;
                base.Text = value;
            }
        }

        /// <summary>
        /// FB名
        /// </summary>
        public string FunctionBlockName
        {
            get { return m_fbInfo.Name; }
            set
            {
                // Same effect as setting Text: the info name and the label change together.
                m_fbInfo.Name = value;
                base.Text = value;
            }
        }

        /// <summary>
        /// 入力数
        /// </summary>
        public int FunctionBlockInCount
        {
            get { return m_fbInfo.InCount; }
            set
            {
                // These setters only write into the info object; they neither raise
                // FunctionBlockInfoChange nor set m_bPropertyChanged, so callers must do that
                // themselves.
                m_fbInfo.InCount = value;
            }
        }

        /// <summary>
        /// 出力数
        /// </summary>
        public int FunctionBlockOutCount
        {
            get { return m_fbInfo.OutCount; }
            set
            {
                m_fbInfo.OutCount = value;
            }
        }

        /// <summary>
        /// 説明
        /// </summary>
        public string FunctionBlockExplanation
        {
            get { return m_fbInfo.Explanation; }
            set
            {
                m_fbInfo.Explanation = value;
            }
        }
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
                // Function-block nodes nest function-block nodes, so children use the same element
                // tag as this node.
                return CustomizableLogicFunctionBlockNode.XmlTreeNodeTag;
            }
        }

        /// <summary>
        /// 自身がロック中か
        /// </summary>
        public override bool IsLocked
        {
            get
            {
                // The node counts as locked whenever the comm string read from XML is not empty; a
                // null value would also count as locked, since null differs from string.Empty.
                return (m_strComm != string.Empty);
            }
        }

        /// <summary>
        /// When the global TreeNodeCopyPaste flag is set, the copy-info tags replace the normal
        /// ones, so one writer and reader serve both saved layout and clipboard data. The flag must
        /// hold the same value during writing and reading.
        /// </summary>
        public static string XmlRootTag
        {
            get
            {
                return (!CustomizableLogicGlobal.TreeNodeCopyPaste) ? XML_TAG_FUNCTION_BLOCK_ROOT : CustomizableLogicFunctionBlockNode.XML_TAG_COPY_INFO;
            }
        }
        public static string XmlTreeNodesTag
        {
            get
            {
                return (!CustomizableLogicGlobal.TreeNodeCopyPaste) ? XML_TAG_FUNCTION_BLOCKS : CustomizableLogicFunctionBlockNode.XML_TAG_COPY_NODES;
            }
        }
        /// <summary>
        /// The tag for a single block, which XmlTag, ChildXmlTag and WriteXml all use.
        /// </summary>
        public static string XmlTreeNodeTag
        {
            get
            {
                return (!CustomizableLogicGlobal.TreeNodeCopyPaste) ? XML_TAG_FUNCTION_BLOCK : CustomizableLogicFunctionBlockNode.XML_TAG_COPY_NODE;
            }
        }

        /// <summary>
        /// XMLファイルのデフォルトのパスを取得
        /// </summary>
        protected override string DefaultRelativePath
        {
            get
            {
                return GetRelativePath(FunctionBlockRootNode);
            }
        }

        /// <summary>
        /// XMLノードのタグを取得
        /// </summary>
        protected override string XmlTag
        {
            get { return XmlTreeNodeTag; }
        }
        private CustomizableLogicFunctionBlockTabPage FunctionBlockTabPage
        {
            get
            {
                // Null when m_tabPage is missing or is not a function-block tab page.
                return m_tabPage as CustomizableLogicFunctionBlockTabPage;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// ツリービュー上のFBリストを作成(再帰)
        /// </summary>
        /// <param name="fbDictionary">FBリストのDictionary</param>
        /// <param name="bFbNameUpperCase">FB名を大文字として格納するか</param> 
        /// <param name="bGetRootOnly">配置FB群のFBルートノードの直下のみを取得するか</param> 
        public void GetFunctionBlockList(ref Dictionary<string, CustomizableLogicFunctionBlockNode> fbDictionary, bool bFbNameUpperCase, bool bGetRootOnly)
        {
            // After OnTreeViewClear the info is null and this node is skipped, although its
            // children are still visited.
            if (FunctionBlockInfo != null)
            {
                // Uppercase keys make duplicate detection case-insensitive, and the first node
                // seen keeps the key. The walk visits a parent before its children, so with "Fb1"
                // above "FB1", only "Fb1" is stored, under the key "FB1".
                string strFbName = bFbNameUpperCase ? FunctionBlockName.ToUpper() : FunctionBlockName;
                if (!fbDictionary.ContainsKey(strFbName))
                {
                    fbDictionary[strFbName] = this;
                }
            }
            // With bGetRootOnly set there is no recursion, so only the nodes the caller passes in
            // are collected.
            if (!bGetRootOnly)
            {
                foreach (TreeNode tvn in Nodes)
                {
                    if (tvn is CustomizableLogicFunctionBlockNode)
                    {
                        (tvn as CustomizableLogicFunctionBlockNode).GetFunctionBlockList(ref fbDictionary, bFbNameUpperCase, bGetRootOnly);
                    }
                }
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
                // If WriteToXml fails, the returned builder is empty instead of holding partial
                // XML.
                if (WriteToXml(sw, XmlRootTag, XmlTreeNodesTag, XmlTreeNodeTag))
                {
                    sb.Append(sw.ToString());
                }
            }
            return sb;
        }

        /// <summary>
        /// FB情報変更イベントを発行
        /// </summary>
        public void OnFunctionBlockInfoChanged(EventArgs e)
        {
            //	イベント発行
            if (FunctionBlockInfoChange != null)
            {
                // The null check skips raising the event when there are no subscribers.
                FunctionBlockInfoChange(this, e);
            }
        }

        /// <summary>
        /// 情報変更フラグを初期化
        /// </summary>
        public void ResetPropertyChanged()
        {
            // Resets the info's original name as well as the changed flag.
            m_fbInfo.ResetOriginalFunctionBlockName();
            m_bPropertyChanged = false;
        }

        /// <summary>
        /// XMLに出力
        /// </summary>
        public void WriteXml(XmlWriter xmlWriter)
        {
            // Wraps WriteXmlElement in one element named by the current tag, which lets a program
            // node emit its blocks when copying.
            xmlWriter.WriteStartElement(CustomizableLogicFunctionBlockNode.XmlTreeNodeTag);
            WriteXmlElement(xmlWriter);
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// ツリービュークリア時の処理
        /// </summary>
        public override void OnTreeViewClear()
        {
            // Drops the info before base cleanup; from here on FunctionBlockInfo returns null.
            m_fbInfo = null;
            base.OnTreeViewClear();
        }

        /// <summary>
        /// プログラム閲覧可否
        /// </summary>
        /// <returns></returns>
        public override bool CanOpenProgram()
        {
            // The base class may veto first. Otherwise the answer comes from calling Open, so a
            // true result means the subclass's Open has already run and succeeded.
            if(!base.CanOpenProgram())
            {
                return false;
            }

            return Open();
        }

        /// <summary>
        /// FB削除(アンドゥ対応)
        /// </summary>
        /// <returns></returns>
        public virtual bool DeletePossibleUndo(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
        {
            // Stays false when no form is attached.
            bool bSucceeded = false;

            if (CustomizableLogicForm != null)
            {
                bSucceeded = CustomizableLogicForm.DeleteTreeNodePossibleUndo(this);
            }

            return bSucceeded;
        }

        /// <summary>
        /// FB削除取消(アンドゥ対応)
        /// </summary>
        /// <returns></returns>
        public virtual bool UndoDelete(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
        {
            // Stays false when no form is attached.
            bool bSucceeded = false;

            if (CustomizableLogicForm != null)
            {
                bSucceeded = CustomizableLogicForm.UndoDeleteTreeNode(this);
            }

            return bSucceeded;
        }

        /// <summary>
        /// プロパティ変更前に呼ばれる
        /// </summary>
        public virtual void OnBeforePropertyChanged()
        {
            //	プロパティで変更された場合に戻す用に退避
            m_fbInfo.ResumeOriginalFunctionBlockName();
        }

        /// <summary>
        /// プロパティ変更後に呼ばれる
        /// </summary>
        public virtual void OnAfterPropertyChanged()
        {
            // Marks the node as changed until ResetPropertyChanged is called.
            m_bPropertyChanged = true;
        }

        public override bool CanDropFunctionBlock(CustomizableLogicToolBoxFunctionBlock toolBoxFunctionBlock)
        {
            // The toolbox block itself is not examined; only depth matters. With MaxNestFB 3, a
            // node at depth 2 accepts a drop (2 < 3) and a node at depth 3 refuses it.
            return (m_nDepth < CustomizableLogicIni.CSTMINF.MaxNestFB);
        }

        public override List<CustomizableLogicFunctionBlockNode> GetFunctionBlockNodeList()
        {
            // Uses the same level argument, 1, that GetChildNodeList passes when not all children
            // are wanted.
            return CommonParts.ControlFunc.GetChildNodeList<CustomizableLogicFunctionBlockNode>(this, 1);
        }

        public CustomizableLogicXmlNode CreateChildNode()
        {
            // The subclass creates the child with no info, at one level below this node.
            return this.CreateInstance(this, null, m_nDepth + 1);
        }

        public List<CustomizableLogicXmlNode> GetChildNodeList(bool bGetAllChildren)
        {
            return CommonParts.ControlFunc.GetChildNodeList<CustomizableLogicXmlNode>(this, bGetAllChildren ? 0 : 1);
        }

        /// <summary>
        /// XMLからFB情報を構築
        /// </summary>
        /// <param name="tvnParent">親ノード</param>
        /// <param name="source">XML文字列</param>
        /// <returns></returns>
        public static bool ReadFromXml(ICustomizableLogicXmlNodeParent tvnParent
            , StringBuilder source)
        {
            // Uses the same tag triple as GetLayoutXml so that layout XML can be read back. The
            // tags are chosen from TreeNodeCopyPaste at the time of the call.
            return CustomizableLogicXmlNode.ReadFromXml(tvnParent, source, CustomizableLogicFunctionBlockNode.XmlRootTag, CustomizableLogicFunctionBlockNode.XmlTreeNodesTag, CustomizableLogicFunctionBlockNode.XmlTreeNodeTag);
        }

        /// <summary>
        /// FB配置要素ノードを追加
        /// </summary>
        /// <param name="tvnParent"></param>
        /// <param name="tvnFunctionBlock"></param>
        /// <param name="fbInfo"></param>
        public static void AddNode(CustomizableLogicTreeNode tvnParent, CustomizableLogicFunctionBlockNode tvnFunctionBlock, CustomizableLogicFunctionBlockInfo fbInfo)
        {
            // With a null fbInfo, the node keeps its default info and current label.
            if (fbInfo != null)
            {
                // Copies the info first; the Text assignment then writes the same name back into
                // the info.
                tvnFunctionBlock.m_fbInfo.CopyFrom(fbInfo);
                tvnFunctionBlock.Text = fbInfo.Name;
            }

            //	作用ノード
            tvnFunctionBlock.ContextMenuStrip = tvnParent.ChidlenContextMenuStrip;
            //	子のデフォルト作用ノードを更新
            tvnFunctionBlock.ChidlenContextMenuStrip = tvnFunctionBlock.ContextMenuStrip;

            //	FB配置要素ノードを追加
            tvnParent.AddNode(tvnFunctionBlock);

            //	FB配置要素用タブページを作成
            if (tvnFunctionBlock.CustomizableLogicTabControl != null)
            {
                // Runs after the node is added to the parent. When no tab control is reachable,
                // m_tabPage is not set and FunctionBlockTabPage stays null.
                tvnFunctionBlock.m_tabPage = tvnFunctionBlock.CustomizableLogicTabControl.CreateFunctionBlockTabPage(tvnFunctionBlock, fbInfo);
            }

            //	親ノードを展開
            tvnParent.Expand();
        }

        /// <summary>
        /// Writes in a fixed order: base elements, then info elements, then the comm string, then
        /// the nested child block list.
        /// </summary>
        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            base.WriteXmlElement(xmlWriter);

            //	FB基準情報の出力
            m_fbInfo.WriteXmlElement(xmlWriter);

            // Written even when empty; an empty value reads back as unlocked.
            xmlWriter.WriteElementString(CustomizableLogicFunctionBlockNode.XML_TAG_COMM, m_strComm);

            //	子ノードの出力
            if (Nodes.Count >= 1)
            {
                // Children go under XmlTreeNodesTag, and only when at least one child exists.
                CustomizableLogicXmlNode.WriteParentXml(xmlWriter, this, CustomizableLogicFunctionBlockNode.XmlTreeNodesTag);
            }
        }
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            // Dispatches on the name of the current element.
            switch (xmlReader.Name)
            {
                //	ぶら下げ要素群
                case CustomizableLogicFunctionBlockNode.XML_TAG_FUNCTION_BLOCKS:
                // The normal tag and the copy tag are both accepted whatever the flag's current
                // value, so either kind of XML can be read.
                case CustomizableLogicFunctionBlockNode.XML_TAG_COPY_NODES:
                    CustomizableLogicXmlNode.ReadParentXml(xmlReader, this);
                    break;

                //	通信
                case CustomizableLogicFunctionBlockNode.XML_TAG_COMM:
                    // Restores the comm string that IsLocked checks.
                    m_strComm = xmlReader.ReadElementString();
                    break;

                default:
                    {
                        // The info object gets the first chance at an element; only elements it
                        // does not recognize fall through to the base reader.
                        if (m_fbInfo.ReadXmlElement(xmlReader))
                        {
                            //	Nameの場合はTextを更新
                            if (!string.IsNullOrEmpty(m_fbInfo.Name))
                            {
                                // An empty name leaves the current label alone. Assigning through
                                // Text also writes the name back into the info.
                                Text = m_fbInfo.Name;
                            }
                        }
                        else
                        {
                            base.ReadXmlElement(xmlReader);
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// XML読み込み終了後の処理
        /// </summary>
        protected override void OnReadXmlFinished()
        {
            //	リーダタブページ用にもリンクする
            if (FunctionBlockTabPage != null)
            {
                // Copies the loaded info into the tab page's own info object so that the page
                // shows the same data.
                FunctionBlockTabPage.FunctionBlockInfo.CopyFrom(m_fbInfo);
            }

            //画像を更新
            UpdateImage();
        }

        /// <summary>
        /// デバッグ用ツールチップテキスト取得
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetDebugToolTipTextList()
        {
            // Extends the base list with this node's depth and info fields, all read through
            // FunctionBlockInfo.
            List<string> list = base.GetDebugToolTipTextList();

            list.Add("[CustomizableLogicFunctionBlockNode]");
            list.Add(string.Format("Depth: {0}", m_nDepth));
            list.Add(string.Format("MasterGuid: {0}", FunctionBlockInfo.MasterGuid));
            list.Add(string.Format("FunctionBlockName: {0}", FunctionBlockInfo.Name));
            list.Add(string.Format("FunctionBlockName(Original): {0}", FunctionBlockInfo.OriginalName));
            list.Add(string.Format("InCount: {0}", FunctionBlockInfo.InCount));
            list.Add(string.Format("OutCount: {0}", FunctionBlockInfo.OutCount));

            return list;
        }

        /// <summary>
        /// プログラムを開く
        /// </summary>
        /// <returns></returns>
        public abstract bool Open();

        /// <summary>
        /// 各FB情報ノード作成(FBリーダ専用)
        /// </summary>
        /// <returns></returns>
        public abstract CustomizableLogicFunctionBlockNode CreateInstance(CustomizableLogicTreeNode tvnParent, CustomizableLogicFunctionBlockInfo fbInfo, int nDepth);

    }
}
