/*
 * Root of the master function block tree, holding a dictionary from MasterGuid to the template and
 * reference nodes that share it. LoadMasterFb builds a template from the file of each entry in the
 * global master list, then relinks every node to its template's tab page and refreshes the
 * controls that use master FBs; RemakeMasterFbDictionary rebuilds the dictionary from the tree and
 * repeats that relinking after edits such as deletion. The root also holds two flags read by
 * master FB nodes: one suppresses tab layout reading while loading, the other marks a drop or
 * paste in progress. Saving walks the templates and writes those whose related trees have changes,
 * throwing on failure.
 */
using System;
using System.Collections.Generic;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// マスターFBを格納するルートノード
    /// </summary>
    public class CustomizableLogicMasterFbRootNode : CustomizableLogicFunctionBlockRootNode
    {
        /// <summary>
        /// True only while LoadMasterFb runs; IsReadTabLayoutFromXml returns false during that time
        /// so tab layouts are not parsed while templates are being created.
        /// </summary>
        private bool m_bMasterFbLoading;

        /// <summary>
        /// Shared by every master FB node through their IsDropOrPaseteProcessing property; changed
        /// only by SetDropOrPaseteProcessing.
        /// </summary>
        private bool m_bDropOrPaseteProcessing;

        /// <summary>
        /// UserMacroの数
        /// </summary>
        public int MasterFbTemplateCount
        {
            get
            {
                return GetChildNodeList<CustomizableLogicMasterFbNode>(1).Count;
            }
        }

        /// <summary>
        /// UserMacroの作成が可能であれば true を返す
        /// </summary>
        public bool CanCreateMasterFb
        {
            get
            {
                // Creation is allowed while the template count is below MaxNumFB; with 9 templates
                // and a limit of 10 one more may be made, with 10 none.
                return MasterFbTemplateCount < CustomizableLogicIni.CSTMINF.MaxNumFB;
            }
        }

        /// <summary>
        /// マスターFBノードがドロップもしくはペースト処理中であれば true を返す
        /// </summary>
        public bool IsDropOrPaseteProcessing
        {
            get
            {
                return m_bDropOrPaseteProcessing;
            }
        }

        /// <summary>
        /// マスターFBをロードする
        /// </summary>
        public void LoadMasterFb()
        {
            m_bMasterFbLoading = true;

            // The dictionary is emptied first so each template is registered fresh as its file is
            // read.
            m_masterFbNodeDictionary.Clear();

            var lstMasterFbInfo = CustomizableLogicGlobal.MasterFbList;
            foreach (var masterFbInfo in lstMasterFbInfo)
            {
                // Templates are created in list order; linking waits until all exist, because a
                // reference inside one template can only find its template once that template is
                // registered.
                AddMasterFb(masterFbInfo);
            }

            // 全てのNodeに対してタブページの参照をリンクする
            UpdateMasterFbLink();

            // マスターFBを参照するノードの参照先を更新する
            UpdateMasterFbControlAndNodeReference();

            m_bMasterFbLoading = false;
        }

        /// <summary>
        /// MasterGuid から、テンプレートの FBNode を返す。
        /// </summary>
        /// <param name="strMasterGuid">検索する MasterGuid。</param>
        /// <returns>見つかった、FBNode。</returns>
        public CustomizableLogicMasterFbNode GetTemplateNode(string strMasterGuid)
        {
            return m_masterFbNodeDictionary.GetTemplateNode(strMasterGuid);
        }

        /// <summary>
        /// tvnMasterFb の FunctionBlockInfo の MasterGuid をキーにして、リストにそのノードが含まれていれば true を返す。
        /// </summary>
        /// <param name="tvnMasterFb">キーを MasterGuid にして検索を行う CustomizableLogicMasterFbNode。</param>
        public bool IsLinked(CustomizableLogicMasterFbNode tvnMasterFb)
        {
            bool bRetValue = false;

            string strMasterGuid = tvnMasterFb.FunctionBlockInfo.MasterGuid;
            // A node counts as linked only when its GUID has a non-null entry and that entry's
            // list holds this exact node.
            if (m_masterFbNodeDictionary.ContainsKey(strMasterGuid)
                && m_masterFbNodeDictionary[strMasterGuid] != null)
            {
                bRetValue = m_masterFbNodeDictionary[strMasterGuid].Contains(tvnMasterFb);
            }

            return bRetValue;
        }

        /// <summary>
        /// MasterGuid をキーにして、FBNode のリストを返す。
        /// </summary>
        /// <param name="strMasterGuid">キーにする MasterGuid。</param>
        /// <returns>strMasterGuid の MasterGuid を持つ CustomizableLogicMasterFbNode の取得結果 List。</returns>
        public List<CustomizableLogicMasterFbNode> GetMasterFbNodeList(string strMasterGuid)
        {
            return m_masterFbNodeDictionary.GetNodeList(strMasterGuid);
        }

        /// <summary>
        /// MasterGuid をキーにして、FBNode のリストを返す。
        /// 参照先を含めたマスターFBの一覧を返す
        /// </summary>
        /// <param name="strMasterGuid">キーにする MasterGuid。</param>
        /// <returns>strMasterGuid の MasterGuid を持つ CustomizableLogicMasterFbNode の取得結果 List。</returns>
        public List<CustomizableLogicMasterFbNode> GetMasterFbReferenceNodeList(string strMasterGuid)
        {
            return m_masterFbNodeDictionary.GetReferenceNodeList(strMasterGuid);
        }

        /// <summary>
        /// m_masterFbNodeDictionary に MasterGuid vs. tvnMasterFb を登録する。
        /// 既にあれば登録しない。
        /// </summary>
        /// <param name="strMasterGuid">キーにする MasterGuid。</param>
        /// <param name="tvnMasterFb">登録する CustomizableLogicMasterFbNode。</param>
        public void RegistMasterFbNode(string strMasterGuid, CustomizableLogicMasterFbNode tvnMasterFb)
        {
            // Null or empty GUIDs are never registered, so nodes created without FB info stay out
            // of the dictionary.
            if (string.IsNullOrEmpty(strMasterGuid))
            {
                return;
            }

            // add is called only when the node is not already listed under the GUID, so each node
            // appears at most once per key.
            if (m_masterFbNodeDictionary.ContainsKey(strMasterGuid)
                && m_masterFbNodeDictionary[strMasterGuid] != null)
            {
                if (!m_masterFbNodeDictionary[strMasterGuid].Contains(tvnMasterFb))
                {
                    m_masterFbNodeDictionary.add(strMasterGuid, tvnMasterFb);
                }
            }
            else
            {
                m_masterFbNodeDictionary.add(strMasterGuid, tvnMasterFb);
            }
        }

        /// <summary>
        /// マスターFBノードの情報を調整する
        /// 切り貼りした場合に未登録情報がないか確認し調整する。
        /// </summary>
        public void AdjustMasterFbNode()
        {
            // 以前の情報をきれいにする
            m_masterFbNodeDictionary.AdjustGuid(true);
        }

        /// <summary>
        /// マスターFBノードの情報を再構築する
        /// </summary>
        public void RemakeMasterFbDictionary()
        {
            // Rebuilds from the tree instead of patching, so removed nodes drop out and every
            // remaining master FB node is registered under its GUID; relinking and control updates
            // then follow in the same order as in LoadMasterFb.
            m_masterFbNodeDictionary.Clear();

            var masterFbList = GetChildNodeList<CustomizableLogicMasterFbNode>(0);
            foreach (var tvnMasterFb in masterFbList)
            {
                RegistMasterFbNode(tvnMasterFb.FunctionBlockInfo.MasterGuid, tvnMasterFb);
            }

            // 他のマスターの参照先変更
            UpdateMasterFbLink();

            // マスターFBを参照するノードの参照先を更新する
            UpdateMasterFbControlAndNodeReference();
        }

        /// <summary>
        /// マスターFBノードのリンクを更新する
        /// 読み込みや他のノードをドラッグした場合、参照先が調整されていないため
        /// </summary>
        public bool UpdateMasterFbLink()
        {
            var masterFbList = GetChildNodeList<CustomizableLogicMasterFbNode>(0);
            foreach (var masterFb in masterFbList)
            {
                // Stops at the first node whose relinking fails and returns false; nodes after it
                // are left unlinked.
                if (!masterFb.UpdateMasterFbTabPageReference())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// マスターFBプロパティの更新
        /// </summary>
        /// <param name="fbInfo"></param>
        public void UpdateMasterFbProperty(CustomizableLogicFunctionBlockInfo fbInfo)
        {
            // 同じGUIDをもつノードを更新
            var lstUpdateNode = m_masterFbNodeDictionary.GetNodeList(fbInfo.MasterGuid);
            // Each node sharing the GUID gets the new info copied in and its name set from it; the
            // property and info change notifications follow so frame connections and dependent
            // views refresh.
            foreach (var symbol in lstUpdateNode)
            {
                // 情報を丸ごと保持しなおす
                symbol.FunctionBlockInfo.CopyFrom(fbInfo);
                symbol.FunctionBlockName = fbInfo.Name;

                // プロパティ変更により、フレームの接続状態が変わったとき用
                symbol.OnAfterPropertyChanged();
                symbol.OnFunctionBlockInfoChanged(new EventArgs());
            }
        }

        /// <summary>
        /// MasterFB を削除
        /// </summary>
        /// <param name="tvnMasterFb">削除する CustomizableLogicMasterFbNode。</param>
        /// <param name="bDeleteTemplate">テンプレートアイテムを削除する場合は true。</param>
        /// <param name="tvnMasterFbParent">削除する参照範囲を示す CustomizableLogicMasterFbNode。</param>
        public void DeleteMasterFb(CustomizableLogicMasterFbNode tvnMasterFb, bool bDeleteTemplate, CustomizableLogicMasterFbNode tvnMasterFbParent)
        {
            string strMasterGuid = tvnMasterFb.FunctionBlockInfo.MasterGuid;

            // 参照 MasterFbNode のツリーから削除
            var lstReferenceNode = (bDeleteTemplate
                ? m_masterFbNodeDictionary.GetNodeList(strMasterGuid)
                : CollectDeleteReferenceNodeList(tvnMasterFb, tvnMasterFbParent));

            foreach (var tvnReferenceMasterFb in lstReferenceNode)
            {
                CustomizableLogicTreeNode.Delete(tvnReferenceMasterFb);
            }

            RemakeMasterFbDictionary();
        }

        /// <summary>
        /// 自分配下にある配下のマスターFBノードを走査し、使用しているマスターFBの
        /// UpdateMasterFbControlAndNodeReference を実行する。
        /// </summary>
        public void UpdateMasterFbControlAndNodeReference()
        {
            var lstMasterFb = GetChildNodeList<CustomizableLogicMasterFbNode>(1);
            foreach (var MasterNode in lstMasterFb)
            {
                MasterNode.UpdateMasterFbControlReference();
            }
        }

        /// <summary>
        /// 変更があれば編集中ではないマスターFBを保存する。
        /// </summary>
        public void SaveMasterFb()
        {
            var tvnNodeList = CollectSaveNodeList();
            // For each template with pending changes an unread layout is loaded first. If it still
            // is not loaded, an error is shown and InvalidOperationException is thrown, as it is
            // for a failed save, which stops the remaining saves.
            if (tvnNodeList != null && tvnNodeList.Count >= 1)
            {
                foreach (var tvnMasterFb in tvnNodeList)
                {
                    if (!tvnMasterFb.IsLayoutReaded)
                    {
                        tvnMasterFb.ReadLayout();
                    }

                    if (!tvnMasterFb.IsLayoutReaded)
                    {
                        // 保存するタブなのにレイアウトを読み込んでいないはエラー
                        string strErrMessage = string.Format(CustomizableLogicResources.InternalError_ClosedFBSaveRequest, tvnMasterFb.FunctionBlockName);
                        Common.dispError(strErrMessage);
                        throw new System.InvalidOperationException(strErrMessage);
                    }

                    if (!ALRIRIO.CustomizableLogicTreeView.SaveMasterFb(tvnMasterFb))
                    {
                        throw new System.InvalidOperationException();
                    }
                }
            }
        }

        /// <summary>
        /// ツリービュー削除要求時の処理
        /// </summary>
        public override void OnTreeViewClear()
        {
            // ツリーがクリアされたので、情報も伴ってクリア
            m_masterFbNodeDictionary.Clear();
            m_masterFbNodeDictionary = null;

            base.OnTreeViewClear();
        }

        /// <summary>
        /// タブのレイアウトを XML から読み込む必要があるかどうか
        /// </summary>
        public override bool IsReadTabLayoutFromXml()
        {
            // MasterFB読み込み中はタブレイアウトの読み込みを行わない
            return !m_bMasterFbLoading;
        }

        /// <summary>
        /// m_bDropOrPaseteProcessing フラグ変更
        /// </summary>
        /// <param name="bValue"></param>
        /// <returns>変更前の値</returns>
        public bool SetDropOrPaseteProcessing(bool bValue)
        {
            // Returning the previous value lets callers restore the flag after a drop or paste
            // finishes.
            bool bOldValue = m_bDropOrPaseteProcessing;
            m_bDropOrPaseteProcessing = bValue;

            return bOldValue;
        }

        public CustomizableLogicMasterFbNode GetDeletePossibleUndoTarget(CustomizableLogicMasterFbNode tvnMasterFb, CustomizableLogicMasterFbNode tvnMasterFbParent)
        {
            // 削除対象が1つだけの場合、そのノードを返す。
            var lstReferenceNode = CollectDeleteReferenceNodeList(tvnMasterFb, tvnMasterFbParent);
            // Undo is offered only when exactly one reference would be deleted; zero or several
            // references give null.
            if (lstReferenceNode != null && lstReferenceNode.Count == 1)
            {
                return lstReferenceNode[0];
            }

            return null;
        }

        /// <summary>
        /// 新規 MasterFbNode を作成して返す
        /// </summary>
        public override CustomizableLogicXmlNode CreateChildNode()
        {
            // Created with null info at depth 1; the GUID and dictionary registration come later,
            // when XML reading finishes.
            return CustomizableLogicMasterFbNode.Create(this, null, 1);
        }

        /// <summary>
        /// 新規マスターFBを登録する。
        /// </summary>
        /// <param name="masterFbInfo">マスターFB情報。</param>
        private void AddMasterFb(CustomizableLogicMasterFbInfo masterFbInfo)
        {
            // FB情報の設定
            var strbFbLayout = CustomizableLogicFunc.ReadStringFromFile(masterFbInfo.FilePath);
            // A template is added only if its file could be read and parsed; on success the node
            // just appended as the last child is registered under the GUID taken from the master
            // info.
            if (strbFbLayout != null)
            {
                if (CustomizableLogicFunctionBlockNode.ReadFromXml(this, strbFbLayout))
                {
                    // 作成したノードにMasterFbのディクショナリキーを追加する
                    var childNode = LastChildNode as CustomizableLogicMasterFbNode;
                    if (childNode != null)
                    {
                        m_masterFbNodeDictionary.add(masterFbInfo.MasterGuid, childNode);
                    }
                }
            }
        }

        /// <summary>
        /// ディクショナリから特定の領域を取り出す
        /// </summary>
        /// <param name="tvnMasterFb"></param>
        /// <param name="tvnMasterFbParent"></param>
        private SafetyList<CustomizableLogicMasterFbNode> CollectDeleteReferenceNodeList(CustomizableLogicMasterFbNode tvnMasterFb, CustomizableLogicMasterFbNode tvnMasterFbParent)
        {
            var deleteMasterFbList = new SafetyList<CustomizableLogicMasterFbNode>();

            // tvnMasterFbのGUIDをキーにして、参照先ノードを検索。
            // その親になるマスターFBのGUIDがtvnMasterFbParentのGUIDと一致するものを対象とする
            var lstMasterFbList = m_masterFbNodeDictionary.GetReferenceNodeList(tvnMasterFb.FunctionBlockInfo.MasterGuid);
            // Matches by the parent's GUID rather than by identity, so copies inside every
            // instance of that parent master FB are collected, not only those under one node.
            foreach (var tvnMasterFbNode in lstMasterFbList)
            {
                var masterFbParent = tvnMasterFbNode.Parent as CustomizableLogicMasterFbNode;
                if (masterFbParent != null
                    && masterFbParent.FunctionBlockInfo.MasterGuid == tvnMasterFbParent.FunctionBlockInfo.MasterGuid)
                {
                    deleteMasterFbList.Add(tvnMasterFbNode);
                }
            }
            return deleteMasterFbList;
        }

        /// <summary>
        /// 全てのテンプレートのマスターFBノードを走査し、
        /// 保存が必要な関連ノードを持つものを重複なしでリストに登録する。
        /// </summary>
        /// <returns>保存対象のマスターFBノードのリスト。</returns>
        private SafetyList<CustomizableLogicMasterFbNode> CollectSaveNodeList()
        {
            SafetyList<CustomizableLogicMasterFbNode> lstMasterFbCollected = new SafetyList<CustomizableLogicMasterFbNode>();

            // Any exception during collection is passed on to the caller.
            try
            {
                // A template is added once as soon as its related tree yields any node needing a
                // save; the template itself, not the node found, is what SaveMasterFb then writes.
                var lstMasterFb = GetChildNodeList<CustomizableLogicMasterFbNode>(1);
                foreach (var tvnMasterFb in lstMasterFb)
                {
                    foreach (var tvnTarget in tvnMasterFb.CollectSaveNode())
                    {
                        if (!lstMasterFbCollected.Contains(tvnMasterFb))
                        {
                            lstMasterFbCollected.Add(tvnMasterFb);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return lstMasterFbCollected;
        }

        /// <summary>m_masterFbNodeDictionary にアクセスする際には
        /// GUIDの整理が行われていることが保障されているべき。</summary>
        private CustomizableLogicMasterFbNodeDictionary m_masterFbNodeDictionary = new CustomizableLogicMasterFbNodeDictionary();
    }
}
