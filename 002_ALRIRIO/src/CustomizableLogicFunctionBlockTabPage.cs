/*
 * Shows one function block on its own tab. The tab holds a private copy of the block's info and
 * re-copies it each time the tree node raises FunctionBlockInfoChange. The subscription made in
 * the constructor is removed again in Dispose. When the node is a master reference node, the tab
 * is in master edit mode. That mode excludes the tab from step-number assignment and online
 * monitoring, adds a mode marker to the tab title, and strips the Assigned layout flag. Canvas
 * queries fall back to zero, false or no action when no canvas exists yet. Before the XML is
 * written for a master node, every function block on the canvas has its master relative path
 * updated.
 */
using System;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// タブページクラス(ファンクションブロック用)
    /// </summary>
    public class CustomizableLogicFunctionBlockTabPage : CustomizableLogicTabPage
    {
        #region フィールド

        /// <summary>
        /// ファンクションブロックのシンボル
        /// </summary>
        private CustomizableLogicFunctionBlockControl m_fbSymbol;

        /// <summary>
        /// ファンクションブロックに関連する情報
        /// </summary>
        private CustomizableLogicFunctionBlockInfo m_fbInfo = new CustomizableLogicFunctionBlockInfo(false);

        /// <summary>
        /// FBのXMLが読み込み済みであるか
        /// </summary>
        private bool m_bXmlReaded;

        #endregion フィールド

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="tvnFunctionBlock">ファンクションブロック</param>
        /// <param name="parent">親ウィンドウ</param>
        /// <param name="fbInfo">ファンクションブロック情報</param>
        public CustomizableLogicFunctionBlockTabPage(CustomizableLogicFunctionBlockNode tvnFunctionBlock, CustomizableLogicTabControl parent, CustomizableLogicFunctionBlockInfo fbInfo)
            : base(CustomizableLogicDef.TabPages.FunctionBlock, tvnFunctionBlock, parent)
        {
            // With a null fbInfo the tab keeps the default info built with false. CopyFrom copies
            // into the tab's own object, so later changes to the caller's fbInfo do not reach this
            // tab.
            if (fbInfo != null)
            {
                m_fbInfo.CopyFrom(fbInfo);
            }

            // This subscription keeps m_fbInfo in step with the node. It must be paired with the
            // removal in Dispose, or the node would keep calling a disposed tab.
            tvnFunctionBlock.FunctionBlockInfoChange += new EventHandler(tvnFunctionBlock_FunctionBlockInfoChanged);
            // UpdateText also writes the node's text into m_fbInfo.Name. Running it here means the
            // copied info carries the current name from the start.
            UpdateText();
        }

        #endregion コンストラクタ

        #region プロパティ

        /// <summary>
        /// ファンクションブロック情報
        /// </summary>
        public CustomizableLogicFunctionBlockInfo FunctionBlockInfo
        {
            get { return m_fbInfo; }
        }

        /// <summary>
        /// マスタリファレンスFB編集モードであるか
        /// </summary>
        public bool IsMasterEditMode
        {
            get
            {
                // Master edit mode depends only on the runtime type of the tree node, not on any
                // stored flag.
                return FunctionBlockNode is CustomizableLogicMasterFbNode;
            }
        }

        /// <summary>
        /// ファンクションブロックのツリーノード
        /// </summary>
		public CustomizableLogicFunctionBlockNode FunctionBlockNode
        {
            get { return this.CustomizableLogicTreeNode as CustomizableLogicFunctionBlockNode; }
        }

        /// <summary>
        /// ファンクションブロックのシンボル
        /// </summary>
        public CustomizableLogicFunctionBlockControl FunctionBlockSymbol
        {
            get { return m_fbSymbol; }
            set { m_fbSymbol = value; }
        }

        /// <summary>
        /// FBのXMLが読み込み済みであるか
        /// </summary>
        public bool XmlReaded
        {
            get { return m_bXmlReaded; }
        }

        /// <summary>
        /// 割付ステップ番号をかけられる対象であるか
        /// </summary>
        public override bool IsAssignStepNoTarget
        {
            // Assignment is blocked in master edit mode. It is also blocked when the symbol may
            // have been removed by an undo.
            get { return !IsMasterEditMode && !IsPossibleUndoDeleted; }
        }

        /// <summary>
        /// オンラインモニタの対象であるか
        /// </summary>
        public override bool IsOnlineMonitorTarget
        {
            get { return !IsMasterEditMode && !IsPossibleUndoDeleted; }
        }

        /// <summary>
        /// アンドゥ削除が行われた可能性があるか
        /// </summary>
        public override bool IsPossibleUndoDeleted
        {
            get
            {
                // Any exception from the symbol is swallowed and the answer falls back to false.
                // The same false is returned while no symbol has been set.
                bool bResult = false;
                try
                {
                    if (m_fbSymbol != null)
                    {
                        bResult = m_fbSymbol.IsPossibleUndoDeleted;
                    }
                }
                catch
                {
                }
                return bResult;
            }
        }

        /// <summary>
        /// 自身か先祖ツリーに排他IDによるロックがかかっているか
        /// </summary>
        public override bool IsAncestorLocked
        {
            get
            {
                // Without a tree node the tab counts as unlocked. With a node, a lock on the node
                // itself always applies. The symbol's ancestor locks are added only once a symbol
                // has been set.
                if (m_tvnNode != null)
                {
                    if (m_fbSymbol != null)
                    {
                        return m_tvnNode.IsLocked || m_fbSymbol.IsAncestorLocked;
                    }
                    return m_tvnNode.IsLocked;
                }
                return false;
            }
        }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// 割付ステップ番号の範囲を取得する
        /// </summary>
        /// <param name="nStepNoMin">最小の割付ステップ番号</param>
        /// <param name="nStepNoMax">最大の割付ステップ番号</param>
        /// <returns>割付ステップ番号の総数</returns>
        public int GetAssignedStepNoRange(out int nStepNoMin, out int nStepNoMax)
        {
            if (this.CanvasControl == null)
            {
                // Both bounds are zero and the count is zero when no canvas exists. Callers cannot
                // tell this apart from a canvas that has no assigned steps.
                nStepNoMin = 0;
                nStepNoMax = 0;
                return 0;
            }
            else
            {
                return this.CanvasControl.GetAssignedStepNoRange(out nStepNoMin, out nStepNoMax);
            }
        }

        /// <summary>
        /// 比較結果差分記号(!)が存在するか
        /// </summary>
        /// <returns>true:存在する false:存在しない</returns>
        public bool IsCompareDifferenceSymbolExists()
        {
            if (this.CanvasControl == null)
            {
                return false;
            }
            else
            {
                return this.CanvasControl.IsCompareDifferenceSymbolExists();
            }
        }

        /// <summary>
        /// マスタFBキャンバス上にあるマスタFB参照FBの参照ノードと確定しているパスを更新する
        /// </summary>
        public void UpdateMasterFbControlAndNodeReference()
        {
            if (this.CanvasControl == null)
            {
                return;
            }

            // Each function block symbol on the canvas refreshes its own master node reference. A
            // missing canvas means there is nothing to refresh.
            foreach (var fbSymbol in this.CanvasControl.GetFunctionBlockControlList())
            {
                fbSymbol.UpdateMasterFbNodeReference();
            }
        }

        /// <summary>
        /// XMLを書き込む
        /// </summary>
        /// <param name="xmlWriter">書き込み対象</param>
        /// <param name="tvnNode">収集対象のツリーノード</param>
        public override void WriteXml(XmlWriter xmlWriter, CustomizableLogicTreeNode tvnNode)
        {
            //マスタリファレンスFBを参照しているFBインスタンスの相対パスを作成
            if (tvnNode is CustomizableLogicMasterFbNode)
            {
                // The relative paths have to be set before base.WriteXml runs, so that the written
                // XML contains them. Nodes that are not master nodes skip this step.
                ChangeMasterFbControlRelativePath(tvnNode as CustomizableLogicMasterFbNode);
            }
            base.WriteXml(xmlWriter, tvnNode);
        }

        /// <summary>
        /// XMLを読み込む
        /// </summary>
        /// <param name="xmlReader">読み込み対象</param>
        public override void ReadXml(XmlReader xmlReader)
        {
            base.ReadXml(xmlReader);
            // The flag is set only after base.ReadXml returns. If reading throws, XmlReaded stays
            // false.
            m_bXmlReaded = true;
        }

        /// <summary>
        /// 属性情報の表示を更新する
        /// </summary>
        protected override void UpdateText()
        {
            // In master edit mode the node text is put into a resource format string. Otherwise
            // the tab shows the node text unchanged.
            this.Text = IsMasterEditMode ? string.Format(CustomizableLogicResources.TabPage_MasterEditMode_Format, m_tvnNode.Text) : m_tvnNode.Text;
            // The name in the info copy follows the node text every time the title is refreshed.
            m_fbInfo.Name = m_tvnNode.Text;
        }

        /// <summary>
        /// マスタリファレンスFBを参照しているFBインスタンスの相対パスを設定する
        /// </summary>
        /// <param name="tvnMasterFbReference">設定対象のマスタ参照FBツリーノード</param>
        private void ChangeMasterFbControlRelativePath(CustomizableLogicMasterFbNode tvnMasterFbReference)
        {
            if (this.CanvasControl == null)
            {
                return;
            }

            // Every function block symbol on the canvas is given the same master node, from which
            // it builds its relative path.
            foreach (var fbSymbol in this.CanvasControl.GetFunctionBlockControlList())
            {
                fbSymbol.ChangeMasterFbRelativePath(tvnMasterFbReference);
            }
        }

        /// <summary>
        /// Controlクラスで使用しているすべてのリソースを解放します
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var fbNode = m_tvnNode as CustomizableLogicFunctionBlockNode;

                if (fbNode != null)
                {
                    try
                    {
                        // Removing a new delegate instance works because delegates compare equal
                        // when they share the same target and method. Any exception during the
                        // removal is ignored so that disposal can finish.
                        fbNode.FunctionBlockInfoChange -= new EventHandler(tvnFunctionBlock_FunctionBlockInfoChanged);
                    }
                    catch
                    {
                    }
                }
                // Clearing the reference makes IsPossibleUndoDeleted and IsAncestorLocked fall
                // back to their answers for a tab without a symbol.
                m_fbSymbol = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 種類フィルタを設定する
        /// </summary>
        /// <param name="eFlag">種類フィルタ</param>
        protected override void SetLayoutFlagFilter(ref CustomizableLogicDef.LayoutFlags eFlag)
        {
            // Only in master edit mode, and only when Assigned is present, that single bit is
            // cleared with a mask. For example, Assigned|X becomes X. All other flags pass through
            // unchanged.
            if (IsMasterEditMode && (eFlag & CustomizableLogicDef.LayoutFlags.Assigned) == CustomizableLogicDef.LayoutFlags.Assigned)
            {
                eFlag &= ~CustomizableLogicDef.LayoutFlags.Assigned;
            }
        }
        #endregion メソッド

		#region イベントハンドラ
		/// <summary>
		/// ファンクションブロック情報が更新されると呼び出される
		/// </summary>
		/// <param name="sender">コントロール</param>
		/// <param name="e">イベント</param>
		private void tvnFunctionBlock_FunctionBlockInfoChanged(object sender, EventArgs e)
		{
			// The node's current function block info is copied into this tab's own info object,
			// overwriting the earlier copy.
			CustomizableLogicFunctionBlockNode tvn = m_tvnNode as CustomizableLogicFunctionBlockNode;
			if( m_tvnNode != null )
			{
				m_fbInfo.CopyFrom(tvn.FunctionBlockInfo);
			}
		}
		#endregion イベントハンドラ
	}
}
