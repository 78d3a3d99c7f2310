/*
 * Static Windows Forms helpers for finding controls, forms and tree nodes, for selecting and
 * focusing safely, for checking text length in Shift_JIS bytes and for suspending redraw. The tree
 * node searches count depth from 1 at the direct children or parent, with 0 meaning no limit.
 * BeginUpdate and EndUpdate send WM_SETREDRAW and are meant to be called as a pair around bulk
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CommonParts
{
    /// <summary>
    /// コントロール操作のユーティリティクラスです
    /// </summary>
    public static class ControlFunc
    {
        /// <summary>
        /// 親をたどり、指定した型の最初のコントロールを返します。なければnull
        /// </summary>
        public static T FindParentControl<T>(Control control) where T : Control
        {
            // The search starts at the parent, so the control itself is never returned; a null
            // control gives null.
            for (Control parent = control?.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is T found) return found;
            }
            return null;
        }

        /// <summary>
        /// 名前で子コントロールを探します
        /// </summary>
        public static T FindControl<T>(Control parent, string strName, bool bSearchAllChildren) where T : Control
        {
            // Same-named controls of another type are skipped, and the first control of type T
            // wins.
            return parent.Controls.Find(strName, bSearchAllChildren).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// 最も内側のアクティブコントロールを返します。なければdefaultControl
        /// </summary>
        public static Control FindActiveControl(Control parent, Control defaultControl)
        {
            // A parent that is not a ContainerControl yields defaultControl.
            Control active = (parent as ContainerControl)?.ActiveControl;
            // Descends through nested containers; for example, a form holding a UserControl
            // holding a TextBox returns the TextBox.
            while (active is ContainerControl container && container.ActiveControl != null)
            {
                active = container.ActiveControl;
            }
            return active ?? defaultControl;
        }

        /// <summary>
        /// 開いているフォームのうち指定した型のものを返します
        /// </summary>
        public static List<T> GetOpenFormList<T>() where T : Form
        {
            // Returns a snapshot list; forms opened or closed later do not change it.
            return Application.OpenForms.OfType<T>().ToList();
        }

        /// <summary>
        /// 子ノードのうち指定した型のものを返します。nDepth: 0=全階層, n=n階層まで
        /// </summary>
        public static List<T> GetChildNodeList<T>(this TreeNode node, int nDepth = 0) where T : TreeNode
        {
            List<T> list = new List<T>();
            AddChildNodes(node, nDepth, 1, list);
            return list;
        }

        private static void AddChildNodes<T>(TreeNode node, int nDepth, int nLevel, List<T> list) where T : TreeNode
        {
            foreach (TreeNode child in node.Nodes)
            {
                if (child is T item) list.Add(item);
                // Nodes of other types are still descended into. With nDepth 2, children are added
                // at level 1 and grandchildren at level 2, and since 2 < 2 is false the descent
                // stops there; a negative nDepth gives only direct children.
                if (nDepth == 0 || nLevel < nDepth) AddChildNodes(child, nDepth, nLevel + 1, list);
            }
        }

        /// <summary>
        /// 親ノードのうち指定した型のものを近い順に返します。nDepth: 0=全階層, n=n階層まで
        /// </summary>
        public static List<T> GetParentNodeList<T>(this TreeNode node, int nDepth) where T : TreeNode
        {
            List<T> list = new List<T>();
            int nLevel = 1;
            // nDepth 1 checks only the direct parent; a negative nDepth checks none.
            for (TreeNode parent = node.Parent; parent != null && (nDepth == 0 || nLevel <= nDepth); parent = parent.Parent, nLevel++)
            {
                if (parent is T item) list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// テキストが一致する子ノードを探します(bypassは除く)。なければnull
        /// </summary>
        public static T FindNodeByText<T>(this TreeNode node, string strText, int nDepth, T bypass) where T : TreeNode
        {
            // Returns the first match in depth-first order, comparing text exactly; a null bypass
            // excludes nothing.
            return GetChildNodeList<T>(node, nDepth).FirstOrDefault(child => child != bypass && child.Text == strText);
        }

        /// <summary>
        /// 範囲内のときだけインデックスを選択します
        /// </summary>
        public static void SelectItemSafety(ComboBox comboBox, int nIndex)
        {
            // Out-of-range values, including -1, are ignored, so this method cannot clear the
            // selection.
            if (0 <= nIndex && nIndex < comboBox.Items.Count)
            {
                comboBox.SelectedIndex = nIndex;
            }
        }

        /// <summary>
        /// 項目が選択されているか
        /// </summary>
        public static bool IsSelected(ComboBox comboBox)
        {
            return comboBox.SelectedIndex >= 0;
        }

        /// <summary>
        /// テキストのバイト長(Shift_JIS)が最大長以内か
        /// </summary>
        public static bool IsInnerLength(TextBoxBase textBox)
        {
            // Compares Shift_JIS bytes with MaxLength: with MaxLength 5, "あいう" is 6 bytes and
            // fails.
            return CommonFunc.GetByteLength(textBox.Text) <= textBox.MaxLength;
        }

        /// <summary>
        /// 修飾キーが押されているか
        /// </summary>
        public static bool IsModifierKeyDown(Keys key)
        {
            // Every flag in key must be down: Keys.Control | Keys.Shift needs both keys pressed.
            return (Control.ModifierKeys & key) == key;
        }

        /// <summary>
        /// フォーカスを移し、入力内容を選択します
        /// </summary>
        public static void SetFocus(Control control)
        {
            control.Focus();
            // Text boxes and up-down controls also get their whole text selected; other controls
            // only receive focus.
            if (control is TextBoxBase textBox)
            {
                textBox.SelectAll();
            }
            else if (control is UpDownBase upDown)
            {
                upDown.Select(0, upDown.Text.Length);
            }
        }

        /// <summary>
        /// フォーカスを受け取れる最初のコントロールにフォーカスを移します
        /// </summary>
        public static void Focus(params Control[] controls)
        {
            foreach (Control control in controls)
            {
                // Null entries and controls that cannot take focus are skipped, and only the first
                // usable control gets focus.
                if (control != null && control.CanFocus)
                {
                    control.Focus();
                    return;
                }
            }
        }

        /// <summary>
        /// 画像を差し替えます(同じ画像なら何もしない)
        /// </summary>
        public static void SwapImage(PictureBox pictureBox, Image newImage)
        {
            // Compared by reference, so the same image object is not reassigned.
            if (pictureBox.Image != newImage)
            {
                pictureBox.Image = newImage;
            }
        }

        /// <summary>
        /// コントロールの矩形を返します
        /// </summary>
        public static Rectangle GetRectangle(Control control)
        {
            return control.Bounds;
        }

        /// <summary>
        /// 再描画を止めます
        /// </summary>
        public static void BeginUpdate(Control control)
        {
            // Reading Handle creates the window handle if it does not exist yet; wParam 0 turns
            // painting off.
            Win32Api.SendMessage(control.Handle, Win32Api.WM_SETREDRAW, 0, 0);
        }

        /// <summary>
        /// 再描画を再開します
        /// </summary>
        public static void EndUpdate(Control control)
        {
            Win32Api.SendMessage(control.Handle, Win32Api.WM_SETREDRAW, 1, 0);
            // Painting skipped while redraw was off is not replayed, so the control and its
            // children are invalidated.
            control.Invalidate(true);
        }
    }
}
