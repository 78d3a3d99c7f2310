/*
 * Groups master function block tree nodes into lists keyed by a master GUID string, on top of
 * CommonParts.ValueListDictionary. The add method skips a node already in its key's list, and
 * remove wraps the base removal so that failures return false. When a node's
 * FunctionBlockInfo.MasterGuid changes, AdjustGuid uses GetDifferenceDictionary to find nodes
 * filed under a key that no longer matches and moves each one to its current GUID. The GetNodeList
 * family returns newly built lists filtered by IsTemplate, so callers do not alter the stored
 * lists through them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonParts;

namespace ALRIRIO
{
    /// ////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// マスターFB用のノードリスト辞書です。
    /// Key、ノードリストの組で格納されます。
    /// Keyにはマスター判定用のGUIDが指定されます。
    /// </summary>
    public class CustomizableLogicMasterFbNodeDictionary : CommonParts.ValueListDictionary<String, CustomizableLogicMasterFbNode>
    {
        /// <summary>
        /// ノードリスト辞書に要素を追加します。
        /// 同じノードがすでに登録されている場合は登録しません。
        /// </summary>
        /// <param name="strMasterGuid">登録するマスター判定用のGUID</param>
        /// <param name="tvnMasterFb">登録するマスターFBノード</param>
        new public void add(String strMasterGuid, CustomizableLogicMasterFbNode tvnMasterFb)
        {
            // A new key, a null list or a list that lacks the node all lead to base.add. Only a
            // node already present under the same key, as judged by Contains, is skipped, so
            // repeated adds of one node leave a single entry.
            if (!ContainsKey(strMasterGuid) || this[strMasterGuid] == null || !this[strMasterGuid].Contains(tvnMasterFb))
            {
                base.add(strMasterGuid, tvnMasterFb);
            }
        }

        /// <summary>
        /// ノードリスト辞書から要素を削除します。
        /// </summary>
        /// <param name="strMasterGuid">削除対象が格納されたGUID</param>
        /// <param name="tvnMasterFb">削除するマスターFBノード</param>
        /// <param name="bRemoveKeyIfListIsEmpty">ノードリストが空になったらGUIDを削除するかどうか</param>
        /// <returns>削除した場合はtrue、削除できなかった場合はfalse</returns>
        new public bool remove(String strMasterGuid, CustomizableLogicMasterFbNode tvnMasterFb, bool bRemoveKeyIfListIsEmpty)
        {
            bool bRet = false;
            try
            {
                // Any exception from the base removal is swallowed and reported as false, the same
                // as a failed removal.
                bRet = base.remove(strMasterGuid, tvnMasterFb, bRemoveKeyIfListIsEmpty);
            }
            catch
            {
            }
            return bRet;
        }

        /// <summary>
        /// マスターFBの判定用GUIDを再チェックして辞書を再構成します。
        /// </summary>
        /// <param name="bRemoveKeyIfListIsEmpty">ノードリストが空になったらGUIDを削除するかどうか</param>
        public void AdjustGuid(bool bRemoveKeyIfListIsEmpty)
        {
            try
            {
                // Mismatches are first gathered into a separate dictionary, so the loops below
                // enumerate that snapshot while this dictionary itself is being changed.
                InnerDictionary temp = this.GetDifferenceDictionary();
                if (temp == null || temp.Count < 0) return;

                foreach (String key in temp.Keys)
                {
                    foreach (CustomizableLogicMasterFbNode tvnMasterFb in temp[key])
                    {
                        // Example: a node filed under "A" whose MasterGuid is now "B" is removed
                        // from the "A" list, with key "A" dropped if that list empties and the
                        // flag asks for it, and is then added under "B".
                        this.remove(key, tvnMasterFb, bRemoveKeyIfListIsEmpty);
                        // FunctionBlockInfo is non-null here, because GetDifferenceDictionary only
                        // collects nodes whose FunctionBlockInfo is set.
                        this.add(tvnMasterFb.FunctionBlockInfo.MasterGuid, tvnMasterFb);
                    }
                }
            }
            catch
            {
            }
        }


        ////////////////////////////////////////////////////////////
        // ノードリスト取得関連メソッド

        /// <summary>
        /// 指定したGUIDに該当するノードリストを取得します。
        /// </summary>
        /// <param name="strMasterGuid">GUID</param>
        /// <returns>ノードリスト</returns>
        public SafetyList<CustomizableLogicMasterFbNode> GetNodeList(String strMasterGuid)
        {
            return GetNodeList(strMasterGuid, NodeTypes.All);
        }
        /// <summary>
        /// 指定したGUIDに該当する参照FBノードのリストを取得します。
        /// </summary>
        /// <param name="strMasterGuid">GUID</param>
        /// <returns>参照FBノードのリスト</returns>
        public SafetyList<CustomizableLogicMasterFbNode> GetReferenceNodeList(String strMasterGuid)
        {
            return GetNodeList(strMasterGuid, NodeTypes.Reference);
        }
        /// <summary>
        /// 指定したGUIDに該当するテンプレートFBノードを取得します。
        /// 該当ノードがなければnullを返します。
        /// </summary>
        /// <param name="strMasterGuid">GUID</param>
        /// <returns>テンプレートFBノード</returns>
        public CustomizableLogicMasterFbNode GetTemplateNode(String strMasterGuid)
        {
            // Takes the first element of the template query, which holds at most one node because
            // that case stops at the first match.
            return GetNodeList(strMasterGuid, NodeTypes.Template)[0];
        }

        /// <summary>
        /// 指定したGUIDに該当するノードリストを取得します。
        /// </summary>
        /// <param name="strMasterGuid">GUID</param>
        /// <param name="eNodeType">取得対象のノード</param>
        /// <returns>指定したノードリスト</returns>
        private SafetyList<CustomizableLogicMasterFbNode> GetNodeList(String strMasterGuid, NodeTypes eNodeType)
        {
            // A new list is built on every call and stays empty when the key is absent or maps to
            // null.
            SafetyList<CustomizableLogicMasterFbNode> nodeList = new SafetyList<CustomizableLogicMasterFbNode>();
            if (this.ContainsKey(strMasterGuid) && this[strMasterGuid] != null)
            {
                SafetyList<CustomizableLogicMasterFbNode> fbNodeList = this[strMasterGuid];
                switch (eNodeType)
                {
                    case NodeTypes.All:
                        nodeList.AddRange(fbNodeList);
                        break;
                    case NodeTypes.Template:
                        foreach (CustomizableLogicMasterFbNode node in this[strMasterGuid])
                        {
                            // Only the first template node is taken; any later template nodes in
                            // the same list are ignored.
                            if (node.IsTemplate)
                            {
                                nodeList.Add(node);
                                break;
                            }
                        }
                        break;
                    case NodeTypes.Reference:
                        foreach (CustomizableLogicMasterFbNode node in this[strMasterGuid])
                        {
                            // Every node that is not a template counts as a reference node, and
                            // these are kept in stored order.
                            if (!node.IsTemplate)
                            {
                                nodeList.Add(node);
                            }
                        }
                        break;
                }
            }
            return nodeList;
        }



        /// <summary>
        /// ノードリスト辞書に格納されているGUIDと、
        /// 各ノードリストの要素ノードが持つGUIDの差分を算出し、
        /// ノードリスト辞書とは反対のGUID > ノードリストという構成の
        /// ノードリスト辞書を返します。
        /// </summary>
        /// <returns>差分ノードリスト辞書</returns>
        private InnerDictionary GetDifferenceDictionary()
        {
            // Entries are added under the old key, so the result maps each stale GUID to the nodes
            // that must move away from it.
            InnerDictionary inDictionary = new InnerDictionary();
            try
            {
                foreach (String key in this.Keys)
                {
                    foreach (CustomizableLogicMasterFbNode tvnMasterFb in this[key])
                    {
                        // Nodes without FunctionBlockInfo are never moved. A node counts as stale
                        // when its key differs from its MasterGuid by string Equals, which is an
                        // ordinal, case-sensitive comparison.
                        if (tvnMasterFb.FunctionBlockInfo != null &&
                            !key.Equals(tvnMasterFb.FunctionBlockInfo.MasterGuid))
                        {
                            inDictionary.add(key, tvnMasterFb);
                        }
                    }
                }
            }
            catch
            {
            }
            return inDictionary;
        }


        /// <summary>
        /// ノードリスト辞書内部の辞書です。
        /// </summary>
        private class InnerDictionary : CommonParts.ValueListDictionary<String, CustomizableLogicMasterFbNode>
        {
        }
        /// <summary>
        /// ノードタイプです。
        /// </summary>
        private enum NodeTypes
        {
            All,
            Template,
            Reference
        }
    }
}
