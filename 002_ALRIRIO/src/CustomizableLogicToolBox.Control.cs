/*
 * Arranges tool items in a grid inside a panel below a name label, then sizes the block to fit
 * them. Each cell is 70 by 40 pixels with a 2 pixel gap, and the number of columns comes from the
 * control's width. AddItem puts a new item in the next grid slot. AdjustLayout recomputes every
 * position so that only visible items are packed, then resizes the panel and the block.
 * SwitchProject only changes item visibility, so positions catch up when AdjustLayout runs.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ALRIRIO
{
    partial class CustomizableLogicToolBoxBlock
    {
        #region フィールド

        private const int ITEM_COUNT_MIN = 1;

        private const string ITEM_NAME_FORMAT = "Item{0}";
        public const int ITEM_MERGIN = 2;

        #endregion

        #region プロパティ

        public string BlockName
        {
            get
            {
                return this.label_BlockName.Text;
            }
        }

        private ControlCollection Items
        {
            get
            {
                return this.panel.Controls;
            }
        }

        /// <summary>
        /// Each column takes 72 pixels, one 70 pixel item plus the 2 pixel gap; with the designer's
        /// minimum width of 72 this is at least 1.
        /// </summary>
        private int ItemCountInH
        {
            get
            {
                return this.Width / 72;
            }
        }

        /// <summary>
        /// Scans from the end so the result is the visible tool item placed last; null when none is
        /// visible, in which case AdjustLayout falls back to a single empty cell size.
        /// </summary>
        private CustomizableLogicToolBoxItem LastItem
        {
            get
            {
                for (int i = this.Items.Count - 1; 0 <= i; --i)
                {
					if(this.Items[i].Visible && this.Items[i] is CustomizableLogicToolBoxItem)
					{
						return this.Items[i] as CustomizableLogicToolBoxItem;
					}
                    
                }
                return null;
            }
        }

        #endregion

        #region パブリックメソッド

        public void RemoveAllItem()
        {
            this.Items.Clear();
        }

        public void AdjustLayout()
        {
            this.splitterLine.Left = this.label_BlockName.Right + 6;
            this.splitterLine.Width = this.Width - (this.splitterLine.Left) - 1;

            // Visible items take consecutive slots, so hidden items leave no gaps; hidden items
            // are parked at the origin.
            int index = 0;
            foreach (Control item in this.Items)
            {
                if(item.Visible)
                {
                    item.Location = this.GetItemLocation(index++);
                }
                else
                {
                    item.Location = Point.Empty;
                }
            }

            if(this.LastItem == null)
            {
                this.panel.Size = new Size(70, 40);
            }
            else
            {
                // Width spans all columns and height reaches the bottom of the last visible item;
                // the block's height then follows the panel's bottom edge.
                this.panel.Size = new Size(72 * this.ItemCountInH, LastItem.Bottom);
            }
            this.Height = this.panel.Bottom;

        }

        public void SetStepFunction(CustomizableLogicStepFunctionBlock settingBlock)
        {
            foreach(CustomizableLogicStepFunctionChildBlock child in settingBlock.ChildBlockList)
            {
				this.AddItem(new CustomizableLogicToolBoxLogic(child));
            }
        }

        // v31↓
        public void SwitchProject(CustomizableLogicForm frmSelect)
        {
            if(frmSelect == null || frmSelect.InverterInfo == null || frmSelect.InverterInfo.Kisyu == null)
            {
                return;
            }

            foreach(CustomizableLogicToolBoxLogic logic in this.FindItemList<CustomizableLogicToolBoxLogic>())
            {
                // Each logic item decides its own visibility from the form's Kisyu value.
                logic.SwitchVisible(frmSelect.InverterInfo.Kisyu);
            }
        }
        // v31↑

        #endregion

        #region プロテクトメソッド

        protected void AddItem(CustomizableLogicToolBoxItem item)
        {
            // The slot comes from the count of all controls in the panel, hidden ones included.
            int index = this.Items.Count;

            item.Location = GetItemLocation(index);
            item.Size = new Size(70, 40);
            SetToolTipText(item);
            this.Items.Add(item);
        }

        protected void DeleteItem(CustomizableLogicToolBoxItem item)
        {
            this.Items.Remove(item);
        }

        /// <summary>
        /// Matches come back in panel order, hidden items included.
        /// </summary>
        protected List<TItem> FindItemList<TItem>() where TItem : CustomizableLogicToolBoxItem
        {
            List<TItem> items = new List<TItem>();

            foreach (Control item in this.Items)
            {
                if (item is TItem)
                {
                    items.Add(item as TItem);
                }

            }

            return items;
        }


        #endregion

        #region プライベートメソッド

        /// <summary>
        /// Slots fill left to right, then wrap; with Width 216 there are 3 columns, so index 4
        /// lands at column 1, row 1, giving (72, 42).
        /// </summary>
        private Point GetItemLocation(int nItemIndex)
        {
            int xIndex = (int)(nItemIndex % this.ItemCountInH);
            int yIndex = (int)(nItemIndex / this.ItemCountInH);
            int x = ITEM_MERGIN * xIndex + 70 * xIndex;
            int y = ITEM_MERGIN * yIndex + 40 * yIndex;

            return new Point(x, y);
        }

        public void SetToolTipText(Control control)
        {
            // Controls that are not tool items get no tooltip.
            CustomizableLogicToolBoxItem item = control as CustomizableLogicToolBoxItem;
            if (item != null)
            {
                this.toolTip.SetToolTip(item, item.ToolTipText);

            }
        }


        #endregion
    }
}
