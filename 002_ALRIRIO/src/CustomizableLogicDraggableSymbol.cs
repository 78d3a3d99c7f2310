/*
 * Keeps a symbol's position and size in 100% coordinates and maps them onto the control at the
 * canvas display scale. ScaleChange pushes the stored values to the control. A drag works the
 * other way: OnMoved converts the new control location back to 100% coordinates and moves each
 * attached line end by the same 100% offset, then redraws that end's line. Selected line ends are
 * skipped during a group move.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// ドラッグ可能なシンボル。
    /// 表示倍率100%での位置・サイズを保持し、移動したら接続している線の端を一緒に移動する
    /// </summary>
    public class CustomizableLogicDraggableSymbol : CustomizableLogicDraggableControl
    {
        /// <summary>100%での位置</summary>
        private Point m_scale100Location = Point.Empty;

        /// <summary>100%でのサイズ</summary>
        private Size m_scale100Size = Size.Empty;

        public CustomizableLogicDraggableSymbol(CustomizableLogicSymbolControl control)
            : base(control)
        {
        }

        /// <summary>
        /// シンボル
        /// </summary>
        public new CustomizableLogicSymbolControl Control
        {
            get { return base.Control as CustomizableLogicSymbolControl; }
        }

        public Point Scale100Location
        {
            get { return m_scale100Location; }
            set { m_scale100Location = value; }
        }

        public Size Scale100Size
        {
            get { return m_scale100Size; }
            set { m_scale100Size = value; }
        }

        public int Scale100Left
        {
            get { return m_scale100Location.X; }
            set { m_scale100Location.X = value; }
        }

        public int Scale100Top
        {
            get { return m_scale100Location.Y; }
            set { m_scale100Location.Y = value; }
        }

        public int Scale100Width
        {
            get { return m_scale100Size.Width; }
            set { m_scale100Size.Width = value; }
        }

        public int Scale100Height
        {
            get { return m_scale100Size.Height; }
            set { m_scale100Size.Height = value; }
        }

        /// <summary>
        /// Right and Bottom are derived from location plus size and are read-only: a left of 40 and
        /// a width of 120 give 160.
        /// </summary>
        public int Scale100Right
        {
            get { return m_scale100Location.X + m_scale100Size.Width; }
        }

        public int Scale100Bottom
        {
            get { return m_scale100Location.Y + m_scale100Size.Height; }
        }

        /// <summary>
        /// 表示倍率(キャンバスがなければ100)
        /// </summary>
        private int DisplayScale
        {
            get
            {
                CustomizableLogicCanvasControl canvas = CommonParts.ControlFunc.FindParentControl<CustomizableLogicCanvasControl>(base.Control);
                return (canvas != null) ? canvas.DisplayScale : 100;
            }
        }

        /// <summary>
        /// 現在の表示倍率で100%の位置・サイズを表示に反映する
        /// </summary>
        public void ScaleChange()
        {
            ScaleChange(DisplayScale);
        }

        /// <summary>
        /// 指定の表示倍率で100%の位置・サイズを表示に反映する
        /// </summary>
        /// <param name="nScale">表示倍率</param>
        public void ScaleChange(int nScale)
        {
            // Size goes through the point converter by casting to Point and back, so width and
            // height scale the same way as X and Y.
            base.Control.Location = CustomizableLogicFunc.Convert_ViewPoint(m_scale100Location, nScale);
            base.Control.Size = (Size)CustomizableLogicFunc.Convert_ViewPoint((Point)m_scale100Size, nScale);
        }

        /// <summary>
        /// 移動した後、100%の位置を更新し、接続している線の端を移動する
        /// (一括移動で線の端も選択されていれば、端はグループと一緒に移動する)
        /// </summary>
        protected override void OnMoved(int nMoveX, int nMoveY, bool bMultipleMove)
        {
            int nScale = DisplayScale;
            Point before = m_scale100Location;
            // The offset comes from the control's actual location converted back to 100%, not from
            // the nMoveX and nMoveY arguments, which are unused here. If the 100% X goes from 40
            // to 60, nMoveX100 is 20.
            m_scale100Location = CustomizableLogicFunc.Convert_GridPoint(base.Control.Location, nScale);
            int nMoveX100 = m_scale100Location.X - before.X;
            int nMoveY100 = m_scale100Location.Y - before.Y;

            CustomizableLogicSymbolControl symbol = Control;
            // The stored location is already updated before this early return, so it stays in step
            // even when nothing is attached or the 100% offset is zero.
            if (symbol == null || (nMoveX100 == 0 && nMoveY100 == 0))
            {
                return;
            }
            foreach (CustomizableLogicConnectInfo connectInfo in symbol.GetInOutConnectInfoList())
            {
                CustomizableLogicLineConnector connector = connectInfo.LineConnector;
                // Line ends that have no line, and ends that are selected during a group move, are
                // skipped; selected ends are left to move with the group.
                if (connector == null || connector.ParentLine == null || (bMultipleMove && connector.Selected))
                {
                    continue;
                }
                connector.MoveWithScale(nMoveX100, nMoveY100);
                // Each affected line is redrawn right after its end has moved.
                connector.ParentLine.StraightlineRefresh(false);
            }
        }
    }
}
