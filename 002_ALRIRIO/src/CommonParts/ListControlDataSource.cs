/*
 * Wraps display text and value pairs in a List that a WinForms ListControl can bind to.
 * Add(string, T) builds the Item objects, and SetDataSource points the control's DisplayMember and
 * ValueMember at the Item properties of the same names before it assigns this list as DataSource.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CommonParts
{
    /// <summary>
    /// 表示文字列と値の組をListControlにバインドするデータソースです
    /// </summary>
    public class ListControlDataSource<T> : List<ListControlDataSource<T>.Item>
    {
        /// <summary>
        /// 表示文字列と値の組
        /// </summary>
        public class Item
        {
            public Item(string strDisplay, T value)
            {
                DisplayMember = strDisplay;
                ValueMember = value;
            }

            public string DisplayMember { get; private set; }

            public T ValueMember { get; private set; }

            public override string ToString()
            {
                return DisplayMember;
            }
        }

        public void Add(string strDisplay, T value)
        {
            Add(new Item(strDisplay, value));
        }

        /// <summary>
        /// ListControlのデータソースに設定します
        /// </summary>
        public void SetDataSource(ListControl control)
        {
            // The old source is cleared first so the member names are set while no list is bound,
            // because ValueMember is checked against any bound source when it is assigned.
            control.DataSource = null;
            control.DisplayMember = "DisplayMember";
            control.ValueMember = "ValueMember";
            control.DataSource = this;
        }
    }
}
