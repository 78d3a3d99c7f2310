namespace ALRIRIO
{
    /// <summary>
    /// タブページの引数イベント
    /// </summary>
    public class CustomizableLogicTabPageEventArgs
    {
        /// <summary>
        /// タブページ
        /// </summary>
        private CustomizableLogicTabPage m_tabPage;

        /// <summary>
        /// 新しいインスタンスを初期化します。 
        /// </summary>
        /// <param name="tabPage">タブページ</param>
        public CustomizableLogicTabPageEventArgs(CustomizableLogicTabPage tabPage)
        {
            // The page is stored as given and may be null.
            m_tabPage = tabPage;
        }

        /// <summary>
        /// ツリーノードを返す。
        /// </summary>
        public CustomizableLogicTabPage Node
        {
            get
            {
                return m_tabPage;
            }
        }
    }

    /// <summary>
    /// ツリーノードの引数イベント
    /// </summary>
    public class CustomizableLogicTreeNodeEventArgs
    {
        /// <summary>
        /// 機能
        /// </summary>
        private CustomizableLogicTreeNode m_tvnNode;

        /// <summary>
        /// 新しいインスタンスを初期化します。 
        /// </summary>
        /// <param name="tvnNode">機能</param>
        public CustomizableLogicTreeNodeEventArgs(CustomizableLogicTreeNode tvnNode)
        {
            // The node is stored as given and may be null.
            m_tvnNode = tvnNode;
        }

        /// <summary>
        /// ツリーノードを返す。
        /// </summary>
        public CustomizableLogicTreeNode Node
        {
            get
            {
                return m_tvnNode;
            }
        }
    }
}
