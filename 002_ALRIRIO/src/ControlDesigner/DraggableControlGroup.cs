/*
 * Groups draggable wrappers keyed by their underlying control and coordinates them as a set:
 * locking them all, finding the outermost members, and moving every member that has MultipleMove
 * set by one shared offset. DraggableControl.OnDragDrop calls CanMultipleMove and then
 * MulipleMove. MulipleMove first clamps the offset against MovableRange using the outermost
 * members, then applies that same offset to each flagged member, and runs overridable hooks before
 * and after the loop. Regist sets the member's back-reference to the group, while Release only
 * removes the dictionary entry.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ControlDesigner
{
    /// <summary>
    /// 拡張可能なドラッグ可能なコントロールのグループクラス
    /// </summary>
    public class DraggableControlGroup
    {
        #region フィールド変数

        /// <summary>
        /// グループ本体となるコントロールのインスタンス
        /// </summary>
        private Control m_parent = null;

        /// <summary>
        /// ドラッグ可能なコントロールの一覧
        /// </summary>
        private Dictionary<Control, DraggableControl> m_controlDictionary = new Dictionary<Control, DraggableControl>();

        /// <summary>
        /// 移動可能範囲を表す矩形
        /// </summary>
        private Rectangle m_rcMovable = Rectangle.Empty;

        #endregion

        #region プロパティスタイル

        /// <summary>
        /// ドラッグ可能なコントロールのアクセサ
        /// </summary>
        /// <param name="key">コントロールのインスタンス</param>
        /// <returns>ドラッグ可能なコントロール</returns>
        public DraggableControl this[Control key]
        {
            get
            {
                // An unregistered control gives null instead of throwing, so GetAdvanced and
                // callers can test the result.
                return m_controlDictionary.ContainsKey(key) ? m_controlDictionary[key] : null;
            }
        }

        /// <summary>
        /// グループ本体となるコントロールのアクセサ
        /// </summary>
        public Control DraggableParent
        {
            get
            {
                return m_parent;
            }
            set
            {
                m_parent = value;
            }
        }

        /// <summary>
        /// ドラッグ可能な座標範囲のアクセサ
        /// </summary>
        public Rectangle MovableRange
        {
            get
            {
                return m_rcMovable;
            }
            set
            {
                // An empty rectangle turns clamping off both for joint moves and for
                // single-control moves.
                m_rcMovable = value;
            }
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// ドラッグ可能なコントロールをグループに登録します
        /// </summary>
        /// <param name="control">ドラッグ可能なコントロール</param>
        public void Regist(DraggableControl control)
        {
            // The back-reference is set first. The indexer assignment replaces any entry already
            // held for the same control, so registering a control again keeps only the latest
            // wrapper.
            control.Group = this;

            m_controlDictionary[control.Control] = control;
        }

        /// <summary>
        /// ドラッグ可能なコントロールを設定から外します
        /// </summary>
        /// <param name="control">ドラッグ可能コントロール解除指定</param>
        public void Release(Control control)
        {
            // Removing a control that is not present does nothing. The wrapper keeps its Group
            // reference and its event handlers.
            m_controlDictionary.Remove(control);
        }

        /// <summary>
        /// オブジェクトが使用しているリソースを解放します
        /// </summary>
        public virtual void Dispose()
        {
            // Each member is disposed, which detaches its mouse handlers and clears its group
            // reference, and the dictionary is cleared only after that.
            foreach (DraggableControl control in m_controlDictionary.Values)
            {
                control.Dispose();
            }

            m_parent = null;

            m_controlDictionary.Clear();
        }

        /// <summary>
        /// グループ内の全てのコントロールのドラッグをロック/アンロックします
        /// </summary>
        /// <param name="bLocked">ロック状態指定</param>
        public void SetDragLock(bool bLocked)
        {
            foreach (DraggableControl control in m_controlDictionary.Values)
            {
                // Setting the flag during a drag stops further movement, but each member ends its
                // drag only on its next mouse up.
                control.Locked = bLocked;
            }
        }

        /// <summary>
        /// 拡張、ドラッグ可能なコントロールを取得します
        /// </summary>
        /// <typeparam name="TDraggableControl">拡張コントロールの種類</typeparam>
        /// <param name="key">コントロールのインスタンス</param>
        /// <returns>ドラッグ可能な拡張コントロール</returns>
        public TDraggableControl GetAdvanced<TDraggableControl>(Control key) where TDraggableControl : DraggableControl
        {
            // Gives null both when the control is not registered and when its wrapper is not of
            // the requested type.
            return this[key] as TDraggableControl;
        }

        /// <summary>
        /// グループ内の全てのコントロールの一括移動が可能かどうかを取得します
        /// </summary>
        /// <returns>グループ内の全てのコントロールの一括移動が可能かどうか</returns>
        public bool CanMultipleMove()
        {
            // Counting stops at the second flagged member. With flags true, false, true, the
            // method returns true on the third member, and with only one member flagged it returns
            // false.
            int nMultiMoveCount = 0;
            foreach (DraggableControl control in m_controlDictionary.Values)
            {
                if (control.MultipleMove)
                {
                    ++nMultiMoveCount;
                    if (nMultiMoveCount >= 2) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// グループ内の一括移動が可能な全てのコントロールの一括移動処理を行います
        /// </summary>
        /// <param name="nMoveX">横方向の移動量(調整あり)</param>
        /// <param name="nMoveY">縦方向の移動量(調整あり)</param>
        public void MulipleMove(ref int nMoveX, ref int nMoveY)
        {
            List<DraggableControl> multipleMoveList = new List<DraggableControl>();

            // The outermost members are the only ones that can hit a boundary first. Each one
            // clamps both axes in turn through the ref amounts: with members spanning Left=20 to
            // Right=150 in a range of 0..200, a move of +80 is cut to +50 by the rightmost member.
            if (!m_rcMovable.IsEmpty)
            {
                DraggableControl mostTop, mostBottom, mostLeft, mostRight;
                GetLimitedCotrol(out mostTop, out mostBottom, out mostLeft, out mostRight);
                if (mostTop != null) mostTop.OnAdjustMove(m_rcMovable, ref nMoveX, ref nMoveY, true);
                if (mostBottom != null) mostBottom.OnAdjustMove(m_rcMovable, ref nMoveX, ref nMoveY, true);
                if (mostLeft != null) mostLeft.OnAdjustMove(m_rcMovable, ref nMoveX, ref nMoveY, true);
                if (mostRight != null) mostRight.OnAdjustMove(m_rcMovable, ref nMoveX, ref nMoveY, true);
            }

            try
            {
                // The hook can add entries to the list or change the offsets before any member
                // moves.
                BeforeMulipleMove(multipleMoveList, ref nMoveX, ref nMoveY);

                foreach (DraggableControl control in m_controlDictionary.Values)
                {
                    if (control.MultipleMove)
                    {
                        // An empty range is passed so members are not clamped again one by one,
                        // which keeps the whole set moving by the same distance.
                        control.Move(Rectangle.Empty, ref nMoveX, ref nMoveY, true);
                        multipleMoveList.Add(control);
                    }
                }
            }
            finally
            {
                // The finally block makes the after-hook run even when a move throws, and the list
                // then holds only the members moved so far.
                AfterMulipleMove(multipleMoveList);
            }
        }

        /// <summary>
        /// 一括移動処理を行う前に呼ばれ、必要があれば一括移動の対象を見つけるなどの処理をします
        /// </summary>
        /// <param name="multipleMoveList">一括移動をしたコントロールのリスト</param>
        /// <param name="nMoveX">横方向の移動量(調整あり)</param>
        /// <param name="nMoveY">縦方向の移動量(調整あり)</param>
        protected virtual void BeforeMulipleMove(List<DraggableControl> multipleMoveList, ref int nMoveX, ref int nMoveY)
        {
        }

        /// <summary>
        /// 一括移動処理を行った直後に呼ばれ、必要があれば一括移動処理で発見したコントロールを初期化などの処理を行います
        /// </summary>
        /// <param name="multipleMoveList">一括移動をしたコントロールのリスト</param>
        protected virtual void AfterMulipleMove(List<DraggableControl> multipleMoveList)
        {
        }

        /// <summary>
        /// グループ内の制限される各方向に位置するコントロールのインスタンスを取得します
        /// </summary>
        /// <param name="mostTop">最上部に位置するコントロール</param>
        /// <param name="mostBottom">最下部に位置するコントロール</param>
        /// <param name="mostLeft">最左部に位置するコントロール</param>
        /// <param name="mostRight">最右部に位置するコントロール</param>
        public void GetLimitedCotrol(out DraggableControl mostTop, out DraggableControl mostBottom, out DraggableControl mostLeft, out DraggableControl mostRight)
        {
            // The sentinels make the first flagged member win all four positions. Strict
            // comparisons keep the earlier member on ties, and all four outputs stay null when no
            // member is flagged.
            mostTop = mostBottom = mostLeft = mostRight = null;
            int nMostTopValue = int.MaxValue;
            int nMostBottomValue = int.MinValue;
            int nMostLeftValue = int.MaxValue;
            int nMostRightValue = int.MinValue;

            foreach (DraggableControl control in m_controlDictionary.Values)
            {
                if (control.MultipleMove)
                {
                    if (control.Control.Top < nMostTopValue)
                    {
                        nMostTopValue = control.Control.Top;
                        mostTop = control;
                    }

                    if (control.Control.Bottom > nMostBottomValue)
                    {
                        nMostBottomValue = control.Control.Bottom;
                        mostBottom = control;
                    }

                    if (control.Control.Left < nMostLeftValue)
                    {
                        nMostLeftValue = control.Control.Left;
                        mostLeft = control;
                    }

                    if (control.Control.Right > nMostRightValue)
                    {
                        nMostRightValue = control.Control.Right;
                        mostRight = control;
                    }
                }
            }
        }
        #endregion
    }
}
