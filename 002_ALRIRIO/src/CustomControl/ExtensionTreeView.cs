/*
 * A tree view that passes each expand and collapse notification to the affected node when it is an
 * ExtensionTreeNode, before the base raises the matching public event, so node-level code runs
 * ahead of form-level handlers.
 */
using System.Windows.Forms;

namespace CustomControl
{
    /// <summary>
    /// 拡張可能なツリービューコンポーネント
    /// </summary>
    public class ExtensionTreeView : TreeView
    {
        #region イベント

        /// <summary>
        /// AfterExpandHandleイベントをオーバーライドしたメソッドです
        /// </summary>
        /// <param name="e">AfterExpandイベント引数</param>
        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            // Ordinary TreeNode instances fail the cast and are skipped, so a tree can mix both
            // kinds of node.
            ExtensionTreeNode node = e.Node as ExtensionTreeNode;
            if (node != null)
            {
                node.OnAfterExpand(e);
            }

            base.OnAfterExpand(e);
        }

        /// <summary>
        /// AfterCollapseHandleイベントをオーバーライドしたメソッドです
        /// </summary>
        /// <param name="e">AfterCollapseイベント引数</param>
        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            ExtensionTreeNode node = e.Node as ExtensionTreeNode;
            if (node != null)
            {
                node.OnAfterCollapse(e);
            }

            base.OnAfterCollapse(e);
        }

        /// <summary>
        /// BeforeExpandHandleイベントをオーバーライドしたメソッドです
        /// </summary>
        /// <param name="e">BeforeExpandイベント引数</param>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            // The node hook sees the cancelable args first and can set e.Cancel before any
            // BeforeExpand handlers run.
            ExtensionTreeNode node = e.Node as ExtensionTreeNode;
            if (node != null)
            {
                node.OnBeforeExpand(e);
            }

            base.OnBeforeExpand(e);
        }

        /// <summary>
        /// BeforeCollapseHandleイベントをオーバーライドしたメソッドです
        /// </summary>
        /// <param name="e">BeforeCollapseイベント引数</param>
        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            ExtensionTreeNode node = e.Node as ExtensionTreeNode;
            if (node != null)
            {
                node.OnBeforeCollapse(e);
            }

            base.OnBeforeCollapse(e);
        }
        #endregion
    }
}
