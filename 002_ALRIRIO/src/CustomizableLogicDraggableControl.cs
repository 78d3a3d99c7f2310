/*
 * Extends the base draggable wrapper in two ways. A wrapped control that implements
 * ISelectableContol joins group moves whenever it is selected. Each Move for which IsMoved reports
 * a change runs the OnMoved hook and then raises LocationChange. Subclasses react to movement by
 * overriding OnMoved, which receives the applied offsets and whether a group move is under way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Interface;
using ControlDesigner;

namespace ALRIRIO
{
    /// <summary>
    /// カスタマイズロジックのドラッグ可能なコントロール。
    /// 選択中のコントロールを一括移動の対象とし、移動したら位置変更イベントを通知する
    /// </summary>
    public class CustomizableLogicDraggableControl : DraggableControl
    {
        /// <summary>
        /// 位置変更イベント引数
        /// </summary>
        public class LocationChangeEventArgs : EventArgs
        {
        }

        /// <summary>
        /// 位置変更イベントハンドラ
        /// </summary>
        public delegate void LocationChangeEventHandler(object sender, LocationChangeEventArgs e);

        /// <summary>
        /// 位置変更イベント(ドラッグで移動したとき)
        /// </summary>
        public event LocationChangeEventHandler LocationChange;

        /// <summary>
        /// 一括移動の対象かどうか(選択中のコントロール)
        /// </summary>
        public override bool MultipleMove
        {
            get
            {
                ISelectableContol selectable = Control as ISelectableContol;
                // Controls that do not implement ISelectableContol keep the base class's rule.
                return (selectable != null) ? selectable.Selected : base.MultipleMove;
            }
        }

        public CustomizableLogicDraggableControl(Control control)
            : base(control)
        {
        }

        /// <summary>
        /// 移動する
        /// </summary>
        public override void Move(Rectangle rcMovable, ref int nMoveX, ref int nMoveY, bool bMultipleMove)
        {
            // The offsets are passed by ref, so IsMoved and OnMoved see whatever values the base
            // call left in them.
            base.Move(rcMovable, ref nMoveX, ref nMoveY, bMultipleMove);
            if (IsMoved(nMoveX, nMoveY))
            {
                OnMoved(nMoveX, nMoveY, bMultipleMove);
                OnLocationChange(new LocationChangeEventArgs());
            }
        }

        /// <summary>
        /// 移動した後の処理
        /// </summary>
        /// <param name="nMoveX">横方向の移動量</param>
        /// <param name="nMoveY">縦方向の移動量</param>
        /// <param name="bMultipleMove">一括移動中かどうか</param>
        protected virtual void OnMoved(int nMoveX, int nMoveY, bool bMultipleMove)
        {
        }

        /// <summary>
        /// 位置変更イベントを発行する
        /// </summary>
        protected virtual void OnLocationChange(LocationChangeEventArgs e)
        {
            // With no subscribers the delegate is null, and the event is skipped.
            if (LocationChange != null)
            {
                LocationChange(this, e);
            }
        }
    }
}
