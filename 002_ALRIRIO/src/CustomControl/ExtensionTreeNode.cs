/*
 * A tree node that raises TextChanged whenever Text is set through this type, and provides virtual
 * expand and collapse hooks that ExtensionTreeView calls for nodes of this type. Because Text
 * hides the base property, an assignment made through a TreeNode reference skips the event.
 */
using System;
using System.Windows.Forms;

namespace CustomControl
{
    /// <summary>
    /// TreeNodeをイベント拡張したイベント一覧
    /// </summary>
    public class ExtensionTreeNode : TreeNode
    {
        #region イベント
        /// <summary>
        /// Textの値が更新されたときに発生するイベント
        /// </summary>
        public event EventHandler TextChanged;
        #endregion

        #region プロパティ
        /// <summary>
        /// バーのテキストのアクセサ
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // The event fires on every assignment, even when the new text equals the old.
                OnTextChanged(new EventArgs());
            }
        }
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// バーを選択状態にします
        /// </summary>
        public void Select()
        {
            // Does nothing for a node that has not been added to a tree.
            if (TreeView != null)
            {
                TreeView.SelectedNode = this;
            }
        }

        #endregion

        #region バーのイベントのハンドラメソッド

        /// <summary>
        /// Textの値が更新されたときに発生するイベントのハンドラメソッドです
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected virtual void OnTextChanged(EventArgs e)
        {
            // With no subscribers, raising the event is skipped.
            if (TextChanged != null) TextChanged(this, e);
        }

        /// <summary>
        /// AfterExpandをトレースするメソッド
        /// </summary>
        public virtual void OnAfterExpand(TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// AfterCollapseをトレースするメソッド
        /// </summary>
        public virtual void OnAfterCollapse(TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// BeforeExpandをトレースするメソッド
        /// </summary>
        public virtual void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// BeforeCollapseをトレースするメソッド
        /// </summary>
        public virtual void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
        }
        #endregion
    }
}
