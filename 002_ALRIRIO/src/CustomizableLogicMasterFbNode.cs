/*
 * Tree node for a master function block, which is either a template (a direct child of the master
 * FB root) or a reference placed inside another master FB that shares the template's tab page.
 * Every node finds its template by MasterGuid through the root's dictionary, and
 * UpdateMasterFbTabPageReference makes a reference take over the template's tab page and
 * FunctionBlockInfo, recursing into nested master FBs. Layout is read lazily: CanOpenProgram and
 * ReadLayout start from the topmost template, gather every unread template in that tree and parse
 * each one's tab from its encrypted XML file. Saving, dropping and deleting likewise work over
 * related nodes, and drops are refused when they would make a master FB contain itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using CommonParts;

namespace ALRIRIO
{
    public class CustomizableLogicMasterFbNode : CustomizableLogicFunctionBlockNode
    {
        /// <summary>
        /// Name of the element that wraps the FunctionBlockInfo written by WriteXmlHeader at the
        /// head of a saved master FB file.
        /// </summary>
        public const string XML_TAG_FUNCTION_BLOCK_INFO = "FunctionBlockInfo";

        /// <summary>
        /// Changed only by ReadLayoutFromXml and SetLayoutReaded; for a node that has a registered
        /// template, IsLayoutReaded reports the template's flag instead of this one.
        /// </summary>
        private bool m_bLayoutReaded = false;

        public CustomizableLogicMasterFbNode(int nDepth)
            : base(nDepth)
        {
        }

        /// <summary>
        /// テンプレートかどうか
        /// </summary>
        public bool IsTemplate
        {
            get
            {
                // Template means the parent is exactly the master FB root node; a master FB node
                // nested anywhere deeper is a reference to a template.
                return Parent != null && MasterFbRootNode != null && Parent == MasterFbRootNode;
            }
        }

        /// <summary>
        /// 保存が変更があるか。
        /// </summary>
        /// <remarks>参照先を含めて判断する。</remarks>
        public bool IsNeedSave
        {
            get
            {
                // Only templates are checked, so a reference node never reports a pending save. A
                // template needs saving when it or any nested master FB node has changed
                // properties or a tab page that is not saved; the first such node ends the scan.
                if (IsTemplate)
                {
                    // 自分とその子以下のノード
                    var lstThisAndUsingNodes = GetThisAndUsingNodes();
                    foreach (var node in lstThisAndUsingNodes)
                    {
                        // プロパティが変更された
                        if (node.m_bPropertyChanged)
                        {
                            return true;
                        }

                        // レイアウトが変更された
                        if (!node.IsTabPageSaved)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// テンプレートのレイアウトを読み込んだかどうか
        /// </summary>
        public bool IsLayoutReaded
        {
            get
            {
                // When the root has no template for this node's GUID, the node's own flag is used;
                // otherwise the template's flag decides, so all references read one shared value.
                if (GetTemplateNode() == null)
                {
                    return m_bLayoutReaded;
                }
                else
                {
                    return GetTemplateNode().m_bLayoutReaded;
                }
            }
        }

        /// <summary>
        /// ドロップまたはペースト処理中かどうか
        /// </summary>
        public bool IsDropOrPaseteProcessing
        {
            get
            {
                // A detached node has no root to hold the shared drop/paste flag, so it reports
                // false.
                if (MasterFbRootNode == null)
                {
                    return false;
                }

                return MasterFbRootNode.IsDropOrPaseteProcessing;
            }
        }

        /// <summary>
        /// ファイルタイプ
        /// </summary>
        public CustomizableLogicDef.FileTypes FileType
        {
            get
            {
                // When no master info is registered for the GUID, the encrypted FB type is
                // reported.
                if (MasterFbInfo == null)
                {
                    return CustomizableLogicDef.FileTypes.EncriptedFb;
                }

                return MasterFbInfo.FileType;
            }
        }

        protected override CustomizableLogicFunctionBlockRootNode FunctionBlockRootNode
        {
            get
            {
                if (CustomizableLogicTreeView == null)
                {
                    return null;
                }

                return CustomizableLogicTreeView.MasterFbRootNode;
            }
        }

        /// <summary>
        /// 折りたたみ時のアイコン
        /// </summary>
        protected override CustomizableLogicTreeView.Images CollapsedImage
        {
            get
            {
                if (IsLocked)
                {
                    return ALRIRIO.CustomizableLogicTreeView.Images.MasterFbLocked;
                }
                else
                {
                    return ALRIRIO.CustomizableLogicTreeView.Images.MasterFb;
                }
            }
        }

        /// <summary>
        /// 展開時のアイコン
        /// </summary>
        protected override CustomizableLogicTreeView.Images ExpandedImage
        {
            get
            {
                if (IsLocked)
                {
                    return ALRIRIO.CustomizableLogicTreeView.Images.MasterFbLocked;
                }
                else
                {
                    return ALRIRIO.CustomizableLogicTreeView.Images.MasterFb;
                }
            }
        }

        private CustomizableLogicMasterFbInfo MasterFbInfo
        {
            get
            {
                // Looked up afresh on every access from the global master list by MasterGuid, so
                // it can be null when the GUID is not registered; callers check it before use.
                return CustomizableLogicGlobal.GetMasterFb(FunctionBlockInfo.MasterGuid);
            }
        }

        private CustomizableLogicMasterFbRootNode MasterFbRootNode
        {
            get
            {
                return FunctionBlockRootNode as CustomizableLogicMasterFbRootNode;
            }
        }

        /// <summary>
        /// マスターFBとして保存する。
        /// </summary>
        /// <param name="strFilePath">保存するファイルパス。</param>
        /// <returns>成功すれば true。</returns>
        public bool SaveAsMasterFb(string strFilePath)
        {
            // The path is switched to the encrypted extension before writing. The old file is
            // deleted only when that switch produced a different path, compared ignoring case; if
            // the conversion returns the same path, nothing is deleted and FileType is not
            // refreshed.
            string strOldFilePath = strFilePath;

            strFilePath = CustomizableLogicFunc.ChangeEncriptedExtention(strFilePath);
            bool bFileChanged = strFilePath.Equals(strOldFilePath, StringComparison.CurrentCultureIgnoreCase);

            // Writes the node and its subtree as XML under the root, nodes and node tag names
            // supplied by the base class.
            bool bRetValue = WriteToXml(strFilePath, XmlRootTag, XmlTreeNodesTag, XmlTreeNodeTag);

            WriteDebugLog(string.Format(@"CustomizableLogicMasterFbNode.SaveAsMasterFb: {0}, Result: {1}", FullPath, bRetValue));
            if (bRetValue)
            {
                WriteDebugLog(string.Format(CustomizableLogicResources.Debug_MasterFbSave, FunctionBlockName));

                // ファイル形式変更があったときは変更前ファイル（非暗号化ファイル）を削除
                if (!bFileChanged)
                {
                    CustomizableLogicFunc.DeleteNotEncriptedFile(strOldFilePath);

                    // ファイルが変わったので、ファイルタイプを取得し直す。
                    if (MasterFbInfo != null)
                    {
                        // FileType is read back from the newly written file so later FileType
                        // queries match the format actually on disk.
                        MasterFbInfo.FileType = CustomizableLogicFunc.GetFileType(strFilePath);
                    }
                }
            }

            return bRetValue;
        }

        /// <summary>
        /// ノードを子の先頭に挿入したときのリンク登録（ディレクトリをまたがって移動した時にマスターFBテンプレート情報が残るので、再登録する）
        /// </summary>
        public void RegistLinkedNode()
        {
            // Only acts when attached to a master FB root. The dictionary's GUIDs are adjusted
            // first, then this node is registered under its MasterGuid; registration skips empty
            // GUIDs and nodes already listed.
            if (MasterFbRootNode != null)
            {
                MasterFbRootNode.AdjustMasterFbNode();
                MasterFbRootNode.RegistMasterFbNode(FunctionBlockInfo.MasterGuid, this);
            }
        }

        /// <summary>
        /// マスターFBからMasterFB配下のタブページの参照を更新する
        /// 読み込みや他のノードをドラッグした場合、配下のUSER_MACROの参照先が調整されていないため
        /// </summary>
        public bool UpdateMasterFbTabPageReference()
        {
            bool bRetValue = false;
            // A template owns its tab page, so there is nothing to relink and it succeeds at once.
            if (IsTemplate)
            {
                bRetValue = true;
            }
            else
            {
                // Without a registered template the method returns false and leaves the tab page
                // and info untouched.
                var tvnTemplateMasterFb = GetTemplateNode();
                if (tvnTemplateMasterFb != null)
                {
                    // 変更前のタブがある場合は削除
                    if (m_tabPage != null && m_tabPage != tvnTemplateMasterFb.CustomizableLogicTabPage && !IsDropOrPaseteProcessing)
                    {
                        CustomizableLogicTabControl.DeleteProgram(this);
                    }

                    // MasterFB用タブページを登録
                    m_tabPage = tvnTemplateMasterFb.CustomizableLogicTabPage;

                    // タブページ登録情報を更新
                    CustomizableLogicTabControl.LinkMasterFbTabPage(this, m_tabPage);

                    // ドラッグ&ドロップしたときに更新される情報
                    if (FunctionBlockInfo != null && tvnTemplateMasterFb.FunctionBlockInfo != null)
                    {
                        // Copies the template's FB info over this node's so edited properties
                        // reach every reference of the template.
                        FunctionBlockInfo.CopyFrom(tvnTemplateMasterFb.FunctionBlockInfo);
                    }

                    bRetValue = true;

                    // 子以降についても処理
                    var masterFbList = GetChildNodeList<CustomizableLogicMasterFbNode>(1);
                    foreach (var masterFb in masterFbList)
                    {
                        if (!masterFb.UpdateMasterFbTabPageReference())
                        {
                            bRetValue = false;
                            break;
                        }
                    }
                }
            }

            return bRetValue;
        }

        /// <summary>
        /// テンプレートのMastFbNodeを返す
        /// </summary>
        public CustomizableLogicMasterFbNode GetTemplateNode()
        {
            CustomizableLogicMasterFbNode tvnTemplateMasterFb = null;

            // Returns null when the node is detached or no template is registered for its
            // MasterGuid.
            if (MasterFbRootNode != null)
            {
                tvnTemplateMasterFb = MasterFbRootNode.GetTemplateNode(FunctionBlockInfo.MasterGuid);
            }

            return tvnTemplateMasterFb;
        }

        /// <summary>
        /// マスターFB配下で使用されているマスターFBノード一覧を返す
        /// </summary>
        public List<CustomizableLogicMasterFbNode> GetUsedNodeList()
        {
            var lstUsedNode = new List<CustomizableLogicMasterFbNode>();

            if (MasterFbRootNode != null)
            {
                // For each node that references this GUID, the master FB nodes from its
                // GetParentNodeList result are appended; CanDropFunctionBlock uses this list to
                // find master FBs that already contain this one.
                var lstReference = MasterFbRootNode.GetMasterFbReferenceNodeList(FunctionBlockInfo.MasterGuid);
                foreach (var tvnReference in lstReference)
                {
                    CommonFunc.Concat(lstUsedNode, tvnReference.GetParentNodeList<CustomizableLogicMasterFbNode>(0));
                }
            }

            return lstUsedNode;
        }

        /// <summary>
        /// MasterFb配下のFBNodeの参照を更新する。
        /// </summary>
        public void UpdateMasterFbControlReference()
        {
            if (CustomizableLogicTabPage is CustomizableLogicFunctionBlockTabPage)
            {
                (CustomizableLogicTabPage as CustomizableLogicFunctionBlockTabPage).UpdateMasterFbControlAndNodeReference();
            }
        }

        /// <summary>
        /// マスターFBを配下から検索
        /// </summary>
        /// <param name="strMasterGuid"></param>
        public CustomizableLogicMasterFbNode FindChildNode(string strMasterGuid)
        {
            // Returns the first master FB node among GetFunctionBlockNodeList whose MasterGuid
            // matches, or null when none does.
            var lstFunctionBlockNode = GetFunctionBlockNodeList();
            foreach (var functionBlockNode in lstFunctionBlockNode)
            {
                if (functionBlockNode is CustomizableLogicMasterFbNode)
                {
                    if (functionBlockNode.FunctionBlockInfo.MasterGuid == strMasterGuid)
                    {
                        return functionBlockNode as CustomizableLogicMasterFbNode;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// ドロップ可能であれば true を返す
        /// </summary>
        public override bool CanDropFunctionBlock(CustomizableLogicToolBoxFunctionBlock toolBoxFunctionBlock)
        {
            bool bCanDrop = base.CanDropFunctionBlock(toolBoxFunctionBlock);

            var toolBoxMasterFb = toolBoxFunctionBlock as CustomizableLogicToolBoxMasterFb;
            // Only master FB drops get the extra check; any other kind of block keeps the base
            // result.
            if (bCanDrop && toolBoxMasterFb != null)
            {
                bCanDrop = false;

                // 無限ループしそうなものはダメ
                if (toolBoxMasterFb.FunctionBlockInfo.MasterGuid != FunctionBlockInfo.MasterGuid)
                {
                    var masterFbList = GetUsedNodeList();
                    foreach (var tvnMasterFb in masterFbList)
                    {
                        if (toolBoxMasterFb.FunctionBlockInfo.MasterGuid == tvnMasterFb.FunctionBlockInfo.MasterGuid)
                        {
                            return false;
                        }
                    }

                    bCanDrop = true;
                }
            }

            return bCanDrop;
        }

        public override CustomizableLogicFunctionBlockNode AddFunctionBlock(CustomizableLogicFunctionBlockInfo fbInfo, ALRIRIO.CustomizableLogicDef.FbTypes eAddFbType, System.Text.StringBuilder source)
        {
            return CustomizableLogicTreeView.AddMasterFb(this, fbInfo, eAddFbType, source);
        }

        public override bool IsReadTabLayoutFromXml()
        {
            // Tab layout is parsed from XML only for templates or while a drop or paste is in
            // progress; plain references share the template's page.
            return IsDropOrPaseteProcessing || IsTemplate;
        }

        /// <summary>
        /// このノードのプログラムを開ける場合は true を返す
        /// </summary>
        /// <returns>プログラムが開けば true</returns>
        public override bool CanOpenProgram()
        {
            bool bRetValue = false;

            // After the base allows opening, the layouts of all related unread templates must
            // load; if any fails, the program does not open.
            if (base.CanOpenProgram())
            {
                bRetValue = ReadLayout();
            }

            return bRetValue;
        }

        /// <summary>
        /// IsLayoutReaded フラグ変更
        /// </summary>
        /// <param name="bValue"></param>
        /// <returns>変更前の値</returns>
        public bool SetLayoutReaded(bool bValue)
        {
            // Returning the previous value lets a caller set the flag around an operation and
            // restore it afterwards.
            bool bOldValue = m_bLayoutReaded;
            m_bLayoutReaded = bValue;

            return bOldValue;
        }

        /// <summary>
        /// m_bDropOrPaseteProcessing フラグ変更
        /// </summary>
        /// <param name="bValue"></param>
        /// <returns>変更前の値</returns>
        public bool SetDropOrPaseteProcessing(bool bValue)
        {
            // The flag lives on the root and is shared by every master FB node; with no root
            // nothing is set and the old value, false, is returned.
            bool bOldValue = IsDropOrPaseteProcessing;

            if (MasterFbRootNode != null)
            {
                MasterFbRootNode.SetDropOrPaseteProcessing(bValue);
            }

            return bOldValue;
        }

        /// <summary>
        /// プログラムを開く際にレイアウトファイルを開く。
        /// </summary>
        /// <returns>成功すれば true を返す</returns>
        public bool ReadLayout()
        {
            bool bRetValue = false;
            using (new WaitCursor())
            {
                // Collects unread templates across the whole related tree starting at the topmost
                // template. An empty list means everything is already loaded and counts as
                // success.
                var masterFbList = CollectRelatedNode(CollectNodeWithoutLayoutReaded);
                if (masterFbList.Count == 0)
                {
                    // 対象が 0 なので読み込み完了扱い
                    return true;
                }

                foreach (var masterFb in masterFbList)
                {
                    // Stops at the first template that fails to read, after showing an error;
                    // templates read before it stay loaded.
                    if (masterFb.ReadLayoutFromXml())
                    {
                        WriteDebugLog(string.Format(CustomizableLogicResources.Debug_MasterFbOpen, masterFb.FunctionBlockName));
                    }
                    else
                    {
                        Common.dispError(string.Format(CustomizableLogicResources.Common_ReadFailed, masterFb.FunctionBlockName));
                        return false;
                    }
                    // The result becomes true once a template has loaded, and stays true unless a
                    // later read fails.
                    bRetValue = true;
                }
            }
            return bRetValue;
        }

        /// <summary>
        /// 保存必要な MasterFbNode をリストにして返す。
        /// </summary>
        /// <returns>保存必要な MasterFbNode リスト。</returns>
        public List<CustomizableLogicMasterFbNode> CollectSaveNode()
        {
            // Returns the templates in this node's related tree that report IsNeedSave, each
            // listed once.
            return CollectRelatedNode(CollectNodeNeedSave);
        }

        /// <summary>
        /// このノードのプログラムを開く。
        /// </summary>
        /// <returns>成功すれば true。</returns>
        public override bool Open()
        {
            return true;
        }

        /// <summary>
        /// 削除時の処理
        /// </summary>
        /// <param name="sender"></param>
        public override bool Delete(object sender)
        {
            bool bRet = true;
            // A detached node deletes nothing but still reports success.
            if (MasterFbRootNode != null)
            {
                // symbolControl から
                var functionBlockControl = sender as CustomizableLogicFunctionBlockControl;
                if (functionBlockControl != null)
                {
                    var tvnUsedMasterFb = functionBlockControl.GetUsedMasterFbNode();
                    if (tvnUsedMasterFb != null)
                    {
                        // 削除する参照範囲の指定
                        MasterFbRootNode.DeleteMasterFb(this, false, tvnUsedMasterFb);
                    }
                }
                else
                {
                    // Otherwise the template itself is deleted: its tool box entry goes first,
                    // then every node with its GUID is removed from the tree.
                    var toolBox = CustomizableLogicToolBox.GetInstance();
                    if (toolBox != null)
                    {
                        toolBox.DeleteMasterFb(FunctionBlockInfo);
                    }

                    // テンプレート削除の場合
                    MasterFbRootNode.DeleteMasterFb(this, true, null);
                }
            }
            return bRet;
        }

        /// <summary>
        /// フレーム外でオブジェクト削除した際に、Undo可能な場合は情報を登録して true を返す
        /// </summary>
        /// <param name="symbolSnapshot"></param>
        public override bool DeletePossibleUndo(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
        {
            bool bRetValue = false;

            // Undo is offered only when a control deletion maps to exactly one reference node;
            // that node is stored in the snapshot for UndoDelete and handed to the form to record.
            var functionBlockControl = symbolSnapshot.SymbolControl as CustomizableLogicFunctionBlockControl;
            if (functionBlockControl != null)
            {
                var usedMasterFbNode = functionBlockControl.GetUsedMasterFbNode();
                if (usedMasterFbNode != null && MasterFbRootNode != null)
                {
                    // キャンセルできるならばターゲットノードを登録して true
                    var targetMasterFbNode = MasterFbRootNode.GetDeletePossibleUndoTarget(this, usedMasterFbNode);
                    if (targetMasterFbNode != null && CustomizableLogicForm != null)
                    {
                        symbolSnapshot.TargetNode = targetMasterFbNode;
                        bRetValue = CustomizableLogicForm.DeleteTreeNodePossibleUndo(targetMasterFbNode);
                    }
                }
            }

            return bRetValue;
        }

        /// <summary>
        /// フレーム外で削除したオブジェクトを Undo！
        /// </summary>
        /// <param name="symbolSnapshot"></param>
        public override bool UndoDelete(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
        {
            bool bRetValue = false;

            // Restores the node stored by DeletePossibleUndo; with no stored node or no form,
            // nothing is undone and false is returned.
            if (symbolSnapshot.TargetNode != null && CustomizableLogicForm != null)
            {
                bRetValue = CustomizableLogicForm.UndoDeleteTreeNode(symbolSnapshot.TargetNode);
            }

            return bRetValue;
        }

        /// <summary>
        /// （CustomizableLogicFunctionBlockNode.Undo/Redo用）
        /// 元になったインスタンスを生成する。
        /// </summary>
        public override CustomizableLogicFunctionBlockNode CreateInstance(CustomizableLogicTreeNode tvnParent, CustomizableLogicFunctionBlockInfo fbInfo, int nDepth)
        {
            return Create(tvnParent, fbInfo, nDepth);
        }

        public static CustomizableLogicMasterFbNode Create(CustomizableLogicTreeNode tvnParent, CustomizableLogicFunctionBlockInfo fbInfo, int nDepth)
        {
            var tvnMasterFb = new CustomizableLogicMasterFbNode(nDepth);
            CustomizableLogicFunctionBlockNode.AddNode(tvnParent, tvnMasterFb, fbInfo);
            // A null fbInfo, as from CreateChildNode before XML reading, carries no GUID yet, so
            // registration waits for OnReadXmlFinished.
            if (fbInfo != null)
            {
                // ノードを配下の先頭に挿入したときのリンク登録（ディレクトリをまたがって移動した時にマスターFBテンプレート情報が残るので、再登録する）
                tvnMasterFb.RegistLinkedNode();
            }

            return tvnMasterFb;
        }

        /// <summary>
        /// 一番上（Parent == null）、または、IsTemplate を満たす ancestor を返す。
        /// </summary>
        /// <param name="tvnMasterFb">対象とする CustomizableLogicMasterFbNode。</param>
        /// <returns>対象が IsTemplate を満たすか、一番上（Parent == null）の MasterFbNode。</returns>
        public static CustomizableLogicMasterFbNode GetTopMasterFbNode(CustomizableLogicMasterFbNode tvnMasterFb)
        {
            CustomizableLogicMasterFbNode tvnTopMasterFb = null;

            // Walks up the parents until a template is found. If the chain reaches a parent that
            // is not a master FB node first, null is returned, and CollectRelatedNode then
            // collects nothing.
            if (tvnMasterFb.IsTemplate)
            {
                tvnTopMasterFb = tvnMasterFb;
            }
            else if (tvnMasterFb.Parent != null && tvnMasterFb.Parent is CustomizableLogicMasterFbNode)
            {
                tvnTopMasterFb = GetTopMasterFbNode(tvnMasterFb.Parent as CustomizableLogicMasterFbNode);
            }

            return tvnTopMasterFb;
        }

        protected override void WriteXmlHeader(XmlWriter xmlWriter)
        {
            // Wraps the FB info in a FunctionBlockInfo element at the start of the written XML so
            // it can be read back with the file.
            xmlWriter.WriteStartElement(XML_TAG_FUNCTION_BLOCK_INFO);
            FunctionBlockInfo.WriteXmlElement(xmlWriter);
            xmlWriter.WriteEndElement();
        }

        protected override void OnReadXmlFinished()
        {
            // The base reading runs first so FunctionBlockInfo, and with it MasterGuid, is filled
            // in before the node is registered in the root's dictionary.
            base.OnReadXmlFinished();

            // 子を挿入したときのリンク登録
            RegistLinkedNode();
        }

        protected override List<string> GetDebugToolTipTextList()
        {
            // Adds master FB details to the debug tooltip: the template, every node listed by
            // GetUsedNodeList between markers, and the layout, file type and save flags.
            var lstRetValue = base.GetDebugToolTipTextList();

            lstRetValue.Add(@"[CustomizableLogicMasterFbNode]");
            lstRetValue.Add(string.Format(@"Template: {0}", GetTemplateNode()));
            lstRetValue.Add(@"Used nodes -->");

            var lstUsedNode = GetUsedNodeList();
            foreach (var tvnNode in lstUsedNode)
            {
                lstRetValue.Add(tvnNode.FullPath);
            }

            lstRetValue.Add(@"<-- Used nodes");
            lstRetValue.Add(string.Format(@"LayoutReaded: {0} ({1})", m_bLayoutReaded, IsLayoutReaded));
            lstRetValue.Add(string.Format(@"FileType: {0}", FileType));
            lstRetValue.Add(string.Format(@"IsTabPageSaved: {0}", IsTabPageSaved));
            lstRetValue.Add(string.Format(@"IsNeedSave: {0}", IsNeedSave));

            return lstRetValue;
        }

        /// <summary>
        /// プログラム削除処理。
        /// </summary>
        protected override void DeleteProgram()
        {
            // テンプレートのプログラムだけ削除して、参照先のプログラムはそのまましておく。
            if (IsTemplate)
            {
                base.DeleteProgram();
            }
        }

        /// <summary>
        /// 権限を確認する。
        /// </summary>
        private bool Attest()
        {
            bool bRetValue = false;

            if (MasterFbInfo != null)
            {
                // ReadOnly and unrecognised levels deny; Public and Password both grant. With no
                // master info the result is false.
                switch (MasterFbInfo.AccessLevel)
                {
                    case CustomizableLogicMasterFbInfo.AccessLevels.ReadOnly:
                        break;

                    case CustomizableLogicMasterFbInfo.AccessLevels.Public:
                        bRetValue = true;
                        break;

                    case CustomizableLogicMasterFbInfo.AccessLevels.Password:
                        bRetValue = true;
                        break;

                    default:
                        break;
                }
            }

            return bRetValue;
        }

        /// <summary>
        /// 自身とその配下のリストを返す。
        /// </summary>
        private List<CustomizableLogicMasterFbNode> GetThisAndUsingNodes()
        {
            // This node is placed first, followed by the master FB nodes beneath it, so IsNeedSave
            // checks the node itself before its children.
            var lstMasterFb = GetChildNodeList<CustomizableLogicMasterFbNode>(0);
            lstMasterFb.Insert(0, this);

            return lstMasterFb;
        }

        /// <summary>
        /// 関連するノードの追加方法を指定するデリゲート。
        /// </summary>
        private delegate void CollectNodeDelegate(List<CustomizableLogicMasterFbNode> masterFbNodeList, CustomizableLogicMasterFbNode tvnMasterFb);

        /// <summary>
        /// 関連するノードをリストして返す。
        /// </summary>
        /// <param name="collectNodeDelegate">追加方法を指定するデリゲート。</param>
        /// <returns>関連するツリーノードのリスト。</returns>
        private List<CustomizableLogicMasterFbNode> CollectRelatedNode(CollectNodeDelegate collectNodeDelegate)
        {
            var lstRetValue = new List<CustomizableLogicMasterFbNode>();

            // Collection always starts from the topmost template, so every template used anywhere
            // in the same tree is considered. The delegate decides what to add; without one, each
            // node is added once.
            var tvnTopMasterFb = GetTopMasterFbNode(this);
            if (tvnTopMasterFb != null)
            {
                var lstRelatedMasterFb = tvnTopMasterFb.GetChildNodeList<CustomizableLogicMasterFbNode>(0);
                lstRelatedMasterFb.Insert(0, tvnTopMasterFb);

                foreach (var tvnMasterFb in lstRelatedMasterFb)
                {
                    if (collectNodeDelegate != null)
                    {
                        collectNodeDelegate(lstRetValue, tvnMasterFb);
                    }
                    else if (!lstRetValue.Contains(tvnMasterFb))
                    {
                        lstRetValue.Add(tvnMasterFb);
                    }
                }
            }

            return lstRetValue;
        }

        /// <summary>
        /// レイアウトを読み込んでいないテンプレートのみ追加する。
        /// </summary>
        /// <param name="masterFbNodeList"></param>
        /// <param name="tvnMastrFb"></param>
        private void CollectNodeWithoutLayoutReaded(List<CustomizableLogicMasterFbNode> masterFbNodeList, CustomizableLogicMasterFbNode tvnMastrFb)
        {
            // Adds the node's template rather than the node, only once, and only when its layout
            // has not been read yet.
            var tvnMasterFbTemplate = tvnMastrFb.GetTemplateNode();
            if (tvnMasterFbTemplate != null && !masterFbNodeList.Contains(tvnMasterFbTemplate) && !tvnMasterFbTemplate.IsLayoutReaded)
            {
                masterFbNodeList.Add(tvnMasterFbTemplate);
            }
        }

        /// <summary>
        /// ファイルに保存する必要がある場合のみ追加する。
        /// </summary>
        /// <param name="masterFbNodeList"></param>
        /// <param name="tvnMastrFb"></param>
        private void CollectNodeNeedSave(List<CustomizableLogicMasterFbNode> masterFbNodeList, CustomizableLogicMasterFbNode tvnMastrFb)
        {
            // Adds the node's template only once and only when it reports pending changes.
            var tvnMasterFbTemplate = tvnMastrFb.GetTemplateNode();
            if (tvnMasterFbTemplate != null && !masterFbNodeList.Contains(tvnMasterFbTemplate) && tvnMasterFbTemplate.IsNeedSave)
            {
                masterFbNodeList.Add(tvnMasterFbTemplate);
            }
        }

        /// <summary>
        /// レイアウトをファイルから読み込む。
        /// </summary>
        /// <returns>成功すれば true。</returns>
        private bool ReadLayoutFromXml()
        {
            // 読み込み失敗に備えて先にフラグを落とす。
            m_bLayoutReaded = false;

            // Opens the master info's file through the encrypted XML reader and reads the first
            // Tab element under Tabs into this node's tab page. Any exception, such as a missing
            // master info, file or tab page, is swallowed and leaves the flag false.
            try
            {
                // XMLファイル読み込み
                using (var xmlEncriptReader = new CustomizableLogicEncriptedXmlReader())
                {
                    using (var hXmlRootReader = xmlEncriptReader.CreateXmlReader(MasterFbInfo.FilePath))
                    {
                        // If either element is missing, nothing is read and the result is false.
                        if (hXmlRootReader.ReadToFollowing("Tabs")
                            && hXmlRootReader.ReadToFollowing("Tab"))
                        {
                            using (var hXmlTabReader = hXmlRootReader.ReadSubtree())
                            {
                                // タブページ取得
                                m_tabPage.ReadXml(hXmlTabReader);
                                m_bLayoutReaded = true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return m_bLayoutReaded;
        }
    }
}
