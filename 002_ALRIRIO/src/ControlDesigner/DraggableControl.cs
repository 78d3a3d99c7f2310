/*
 * Makes an existing control draggable with the left mouse button. Mouse down records the press
 * point in the control's own coordinates and captures the mouse. Each move while dragging turns
 * the pointer offset from that point into a move amount, which is handed either to the owning
 * group for a joint move or applied to this control alone, clamped to the group's movable range.
 * Mouse up, or a move with the left button no longer held, ends the drag and releases capture.
 * Locked blocks both starting and continuing a drag, and virtual hooks let derived classes extend
 * each step and the clamping.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ControlDesigner
{
    /// <summary>
    /// 拡張ドラッグ可能なコントロールクラス
    /// </summary>
    public class DraggableControl : AppendixControl
    {
        #region フィールド変数
        /// <summary>
        /// このドラッグ可能なコントロールが所属するグループのインスタンス
        /// </summary>
        private DraggableControlGroup m_group = null;

        /// <summary>
        /// 同一グループ内での一括移動を許可するかどうか
        /// </summary>
        private bool m_bMultipleMove = false;

        /// <summary>
        /// ドラッグ中かどうか
        /// </summary>
        private bool m_bDragging = false;

        /// <summary>
        /// ロック中かどうか
        /// </summary>
        private bool m_bLocked = false;

        /// <summary>
        /// ドラッグ開始座標
        /// </summary>
        private Point m_pointDragStart = Point.Empty;
        #endregion

        #region プロパティスタイル

        /// <summary>
        /// グループのアクセサ
        /// </summary>
        public DraggableControlGroup Group
        {
            get
            {
                // DraggableControlGroup.Regist sets this. It stays null for a control that is not
                // in a group, and then moves are not clamped.
                return m_group;
            }
            set
            {
                m_group = value;
            }
        }

        /// <summary>
        /// ドラッグの開始座標のアクセサ
        /// </summary>
        public Point DragStartPoint
        {
            get
            {
                // The press position in the control's own coordinates, as opposed to the parent's,
                // which is what makes the move offset relative.
                return m_pointDragStart;
            }
        }

        /// <summary>
        /// 他のコントロールと一括移動するかどうかのアクセサ
        /// </summary>
        public virtual bool MultipleMove
        {
            get
            {
                // The group treats a drag as a joint move only when at least two members have this
                // flag set.
                return m_bMultipleMove;
            }
            set
            {
                m_bMultipleMove = value;
            }
        }

        /// <summary>
        /// ロック中かどうかのアクセサ
        /// </summary>
        public virtual bool Locked
        {
            get
            {
                // Locked is checked on mouse down and on move. Setting it in the middle of a drag
                // stops further moves, but the drag flag stays set until mouse up ends the drag.
                return m_bLocked;
            }
            set
            {
                m_bLocked = value;
            }
        }

        /// <summary>
        /// 可動範囲かどうか
        /// </summary>
        protected Rectangle MovableRange
        {
            get
            {
                // An empty rectangle means no limits, and Move then skips clamping.
                if (m_group == null) return Rectangle.Empty;
                return m_group.MovableRange;
            }
        }
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 指定移動量から可動範囲を考慮してコントロールを移動します。
        /// </summary>
        /// <param name="rcMovable">可動範囲</param>
        /// <param name="nMoveX">横方向の移動量(計算済みだと後から取得する)</param>
        /// <param name="nMoveY">縦方向の移動量(計算済みだと後から取得する)</param>
        /// <param name="bMultipleMove">一括移動中かどうか</param>
        public virtual void Move(Rectangle rcMovable, ref int nMoveX, ref int nMoveY, bool bMultipleMove)
        {
            // Because the amounts are passed by ref, the caller gets back the values after
            // clamping, which is how the group and OnDragDrop learn the distance actually moved.
            if (!rcMovable.IsEmpty)
            {
                OnAdjustMove(rcMovable, ref nMoveX, ref nMoveY, bMultipleMove);
            }
            Control.Location = new Point(Control.Left + nMoveX, Control.Top + nMoveY);
        }

        /// <summary>
        /// 指定移動量から可動範囲を考慮してコントロールを移動します。
        /// </summary>
        /// <param name="rcMovable">可動範囲</param>
        /// <param name="nMoveX">横方向の移動量(計算済みだと後から取得する)</param>
        /// <param name="nMoveY">縦方向の移動量(計算済みだと後から取得する)</param>
        /// <param name="bMultipleMove">一括移動中かどうか</param>
        public virtual void OnAdjustMove(Rectangle rcMovable, ref int nMoveX, ref int nMoveY, bool bMultipleMove)
        {
            // Each axis is checked on its own. When only one edge would leave the range, the
            // amount is cut so that edge lands on the boundary: with Left=30, range Left=10 and
            // nMoveX=-50, the amount becomes 10-30=-20.
            bool bLeftOver = Control.Left + nMoveX < rcMovable.Left;
            bool bRightOver = Control.Right + nMoveX > rcMovable.Right;
            // Both flags can only be true when the control is wider than the range, and in that
            // case it does not move horizontally at all.
            if ((bLeftOver & bRightOver))
            {
                nMoveX = 0;
            }
            else if (bLeftOver)
            {
                nMoveX = rcMovable.Left - Control.Left;
            }
            else if (bRightOver)
            {
                nMoveX = rcMovable.Right - Control.Right;
            }

            bool bTopOver = Control.Top + nMoveY < rcMovable.Top;
            // The vertical check follows the same rules: with Bottom=190, range Bottom=200 and
            // nMoveY=25, the amount becomes 200-190=10.
            bool bBottomOver = Control.Bottom + nMoveY > rcMovable.Bottom;
            if ((bTopOver & bBottomOver))
            {
                nMoveY = 0;
            }
            else if (bTopOver)
            {
                nMoveY = rcMovable.Top - Control.Top;
            }
            else if (bBottomOver)
            {
                nMoveY = rcMovable.Bottom - Control.Bottom;
            }
        }

        /// <summary>
        /// オブジェクトが使用しているリソースを解放します
        /// </summary>
        public override void Dispose()
        {
            // Each detach has its own try block, so one failure does not block the others.
            // Clearing the group reference does not remove this entry from the group's dictionary,
            // which only DraggableControlGroup.Release does.
            try
            {
                Control.MouseDown -= Control_MouseDown;
            }
            catch { }

            try
            {
                Control.MouseMove -= Control_MouseMove;
            }
            catch { }

            try
            {
                Control.MouseUp -= Control_MouseUp;
            }
            catch { }

            m_group = null;

            base.Dispose();
        }

        /// <summary>
        /// 移動中の値かどうかを調べます
        /// </summary>
        /// <param name="nMoveX">横方向の移動量</param>
        /// <param name="nMoveY">縦方向の移動量</param>
        /// <returns>移動中の値かどうか</returns>
        public static bool IsMoved(int nMoveX, int nMoveY)
        {
            // Either axis counts as a move, so (0,3) gives true and only (0,0) gives false.
            return (nMoveX != 0 || nMoveY != 0);
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// ドラッグ可能なコントロールのコンストラクタです
        /// </summary>
        /// <param name="control">ドラッグ可能なコントロール</param>
        public DraggableControl(Control control)
            : base(control)
        {

            // The drag lasts from press to release, and these three handlers track it until
            // Dispose removes them.
            Control.MouseDown += Control_MouseDown;
            Control.MouseMove += Control_MouseMove;
            Control.MouseUp += Control_MouseUp;
        }

        #endregion

        #region イベントハンドル

        /// <summary>
        /// ドラッグ開始時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元、ドラッグ開始時のコントロール</param>
        /// <param name="e">マウスイベント引数</param>
        protected virtual void OnDragStart(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// ドラッグ中のイベント
        /// </summary>
        /// <param name="sender">イベント発生元、ドラッグ中のコントロール</param>
        /// <param name="e">マウスイベント引数</param>
        protected virtual void OnDragDrop(object sender, MouseEventArgs e)
        {
            //移動距離を計算
            int nMoveX = e.X - m_pointDragStart.X;
            // The offset stays relative because the control moves with the pointer. With a press
            // at (10,5) and the pointer now at (25,5) in control coordinates, the move is +15.
            // After the control shifts 15 to the right, the pointer is back at (10,5) relative to
            // the control, so the next move computes only the new increment.
            int nMoveY = e.Y - m_pointDragStart.Y;

            //グループがあり、同一グループ内での一括移動が可能なら
            if (m_group != null && m_group.CanMultipleMove())
            {
                // The group moves every member whose MultipleMove is set, using the same clamped
                // offset. If this control's own flag is false while two other members have theirs
                // set, the others move and this one stays where it is.
                m_group.MulipleMove(ref nMoveX, ref nMoveY); //グループ内の一括移動処理を行う
            }
            else
            {
                // The group's MovableRange is used, so a control with no group, or a group with an
                // empty range, moves freely.
                Move(MovableRange, ref nMoveX, ref nMoveY, false); //調整してあるかもしれないので、調整した値をここで再度受け取る
            }
        }

        /// <summary>
        /// ドラッグ終了時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元、ドラッグ終了時のコントロール</param>
        /// <param name="e">マウスイベント引数</param>
        protected virtual void OnDragEnd(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// ドラッグを開始する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウスイベント引数</param>
        private void StartDrag(object sender, MouseEventArgs e)
        {
            // Capturing the mouse keeps MouseMove and MouseUp coming to this control even when the
            // pointer moves outside it during a fast drag.
            m_pointDragStart = e.Location;
            Control.Capture = true;
            m_bDragging = true;

            OnDragStart(sender, e);
        }

        /// <summary>
        /// ドラッグを終了する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウスイベント引数</param>
        private void EndDrag(object sender, MouseEventArgs e)
        {
            m_bDragging = false;

            OnDragEnd(sender, e);

            // The drag flag is cleared before the hook runs, and capture is released last, so
            // OnDragEnd still runs while the control holds capture.
            Control.Capture = false;
        }

        #endregion

        #region コントロールのイベント

        /// <summary>
        /// 指定コントロールがマウスのボタンが押下されたときに発生するイベントハンドルです
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウスイベント引数</param>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            //ロック中ではなく、左のボタンだけが押下されている場合
            if (!m_bLocked && Control.MouseButtons == MouseButtons.Left) StartDrag(sender, e);
        }

        /// <summary>
        /// 指定コントロールがマウスポインターが移動したときに発生するイベントハンドルです
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウスイベント引数</param>
        /// <remarks>
        /// m_bDraggingの初期化に失敗したときにリリースモードを無限にドラッグ中判定になってしまう可能性があるので、
        /// m_bDraggingの初期化と左のボタンが押されていることを条件としました
        /// </remarks>
        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            //ロック中ではなく、ドラッグ中の場合
            if (!m_bLocked && m_bDragging)
            {
                // Control.MouseButtons reads the current button state, not the button carried by
                // the event. If the left button was released without a MouseUp reaching the
                // control, the next move ends the drag here.
                if (Control.MouseButtons == MouseButtons.Left)
                {              //左のボタンが押されている場合
                    OnDragDrop(sender, e);
                }
                else
                {                                     //押されていない場合
                    EndDrag(sender, e);                    //ドラッグ終了処理を行う
                }
            }
        }

        /// <summary>
        /// 指定コントロールがマウスのボタンが離されたときに発生するイベントハンドルです
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウスイベント引数</param>
        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            // EndDrag runs on any button release, even when no drag is active or the control is
            // locked, and it always releases capture.
            EndDrag(sender, e);
        }
        #endregion
    }
}
