/*
 * Turns an existing control into a canvas by handling its paint and mouse events. Each paint
 * clears to the back color, draws a grid if one is enabled, and draws a rubber-band rectangle
 * while a selection is in progress. Mouse down records the start point, mouse move updates the end
 * point and repaints, and mouse up raises SelectRange with the normalized rectangle, then clears
 * the selection state and repaints. A RequestVisibleRange handler can limit the grid to a
 * sub-area; without a handler the grid covers the whole control. The handlers are attached in the
 * constructor and must be detached by Dispose before the base class drops the control reference.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ControlDesigner
{
    /// <summary>
    /// 拡張キャンバスコントロール
    /// </summary>
    public class CanvasControl : AppendixControl
    {
        #region イベント指定

        /// <summary>
        /// 範囲選択完了時のハンドル型
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">範囲選択完了引数</param>
        public delegate void SelectRangeEventHandler(object sender, SelectRangeEventArgs e);

        /// <summary>
        /// 範囲選択完了時のイベント
        /// </summary>
        public event SelectRangeEventHandler SelectRange;

        /// <summary>
        /// 可視座標範囲取得要求時のハンドル型
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">可視座標範囲要求引数</param>
        public delegate void VisibleRangeEventHandler(object sender, VisibleRangeEventArgs e);

        /// <summary>
        /// 可視座標範囲取得要求時のイベント
        /// </summary>
        public event VisibleRangeEventHandler RequestVisibleRange;

        #endregion

        #region フィールド変数
        /// <summary>
        /// グリッド情報
        /// </summary>
        private GridLineInfo m_gridLine = new GridLineInfo();

        /// <summary>
        /// 選択中の範囲を表す矩形の描画方法
        /// </summary>
        private LineInfo m_selectionLine = new LineInfo();

        /// <summary>
        /// 範囲選択中かどうか
        /// </summary>
        private bool m_bRangeSelection = false;

        /// <summary>
        /// 範囲選択開始座標
        /// </summary>
        private Point m_stSelectionStartPoint = Point.Empty;

        /// <summary>
        /// 範囲選択終了座標
        /// </summary>
        private Point m_stSelectionEndPoint = Point.Empty;
        #endregion

        #region プロパティスタイル

        /// <summary>
        /// グリッド情報のアクセサ
        /// </summary>
        public GridLineInfo GridLine
        {
            // Returns the live settings object, so callers change Visible, Interval, color and so
            // on in place, and the change shows on the next paint.
            get
            {
                return m_gridLine;
            }
        }

        /// <summary>
        /// 選択中の範囲を表す矩形の描画方法のアクセサ
        /// </summary>
        public LineInfo SelectionLine
        {
            get
            {
                return m_selectionLine;
            }
        }

        /// <summary>
        /// 可視座標範囲左上のアクセサ
        /// </summary>
        protected virtual Point VisibleTopLeft
        {
            get
            {
                // The base value is the origin; the grid drawing takes its visible area from
                // RequestVisibleRange, not from this property.
                return Point.Empty;
            }
        }

        /// <summary>
        /// 可視座標範囲右下のアクセサ
        /// </summary>
        public virtual Point VisibleBottomRight
        {
            get
            {
                // The control's size is used as the bottom-right corner, so a 300x200 control
                // gives (300,200); an empty point is returned once Dispose has cleared the
                // control.
                return Control == null ? Point.Empty : new Point(Control.Width, Control.Height);
            }
        }
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// キャンバスを再描画します
        /// </summary>
        public void Refresh()
        {
            // Control.Refresh invalidates and repaints right away, so Control_Paint runs before
            // this returns; mouse-move tracking relies on this to make the rectangle follow the
            // pointer.
            Control.Refresh();
        }

        /// <summary>
        /// リソースの解放
        /// </summary>
        public override void Dispose()
        {
            // Each unsubscribe has its own try block, so a failure in one does not stop the
            // remaining handlers from being detached or the base Dispose from running.
            try
            {
                Control.Paint -= Control_Paint;
            }
            catch { }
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

            // The base Dispose clears the control reference, so it has to run after the handlers
            // have been removed.
            base.Dispose();
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// CanvasControlのコンストラクタ
        /// </summary>
        /// <param name="control">キャンバスコントロール</param>
        public CanvasControl(Control control)
            : base(control)
        {
            // The control keeps a reference to this object through these subscriptions until
            // Dispose removes them.
            Control.Paint += Control_Paint;
            Control.MouseDown += Control_MouseDown;
            Control.MouseMove += Control_MouseMove;
            Control.MouseUp += Control_MouseUp;
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// キャンバスを描画する
        /// </summary>
        /// <param name="graphics">キャンバスの描き方を示すグラフィックスインスタンス</param>
        private void DrawCanvas(Graphics graphics)
        {
            // Clearing first is needed because each paint draws into a newly allocated off-screen
            // buffer.
            graphics.Clear(Control.BackColor);

            //グリッドを描く
            if (m_gridLine.Visible)
            {
                // A handler fills in the visible corners, and lines are drawn only inside them.
                // With (0,0) to (100,80) and interval 20, vertical lines appear at
                // x=20,40,60,80,100 and run only from y=0 to 80. A handler that leaves both points
                // empty gets no lines at all, because the first line sits at x=interval, which is
                // greater than zero.
                if (RequestVisibleRange != null)
                {
                    var e = new VisibleRangeEventArgs();

                    RequestVisibleRange(this, e);

                    GraphicsFunc.DrawGridLine(graphics, Control.Width, Control.Height, m_gridLine.Interval, m_gridLine.Color, m_gridLine.Style, m_gridLine.Width, e.VisibleTopLeft, e.VisibleBottomRight);
                }
                else
                {
                    // Without a handler, the grid runs from the origin to the control's full width
                    // and height.
                    GraphicsFunc.DrawGridLine(graphics, Control.Width, Control.Height, m_gridLine.Interval, m_gridLine.Color, m_gridLine.Style, m_gridLine.Width);
                }
            }

            //枠線を描く
            if (m_bRangeSelection)
            {
                // The two points can be in any order, because DrawBox normalizes them with
                // ToRectangle, so dragging up and left draws the same box as dragging down and
                // right.
                GraphicsFunc.DrawBox(graphics, m_stSelectionStartPoint, m_stSelectionEndPoint, m_selectionLine.Color, m_selectionLine.Style, m_selectionLine.Width);
            }
        }

        /// <summary>
        /// 選択完了後の処理
        /// </summary>
        /// <param name="e">範囲選択完了引数</param>
        protected virtual void OnSelectRange(SelectRangeEventArgs e)
        {
            // Handlers are invoked synchronously on the UI thread, inside the mouse-up handling.
            if (SelectRange != null) SelectRange(this, e);
        }

        #endregion

        #region コントロールのイベント

        /// <summary>
        /// 指定コントロールが再描画が必要になったときに発生するイベントハンドルです
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">ペイントイベント引数</param>
        private void Control_Paint(object sender, PaintEventArgs e)
        {
            // A new buffer context is created for each paint, and the buffer covers the clip
            // rectangle. Everything is drawn off-screen and copied to the screen in a single
            // Render call, which avoids flicker while the rectangle is redrawn on every mouse
            // move. Both objects are disposed when the paint ends.
            using (BufferedGraphicsContext context = new BufferedGraphicsContext())
            {
                using (BufferedGraphics graphics = context.Allocate(e.Graphics, e.ClipRectangle))
                {
                    DrawCanvas(graphics.Graphics);
                    graphics.Render(e.Graphics);
                }
            }
        }

        /// <summary>
        /// 指定コントロールがマウスのボタンが押下されたときに発生するイベントハンドルです
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウスイベント引数</param>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse button starts a selection. While a selection is active, a further press
            // does not move the start point.
            if (!m_bRangeSelection)
            {
                m_stSelectionStartPoint = e.Location;
                m_stSelectionEndPoint = e.Location;
                m_bRangeSelection = true;
            }
        }

        /// <summary>
        /// 指定コントロールがマウスポインターが移動したときに発生するイベントハンドルです
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウスイベント引数</param>
        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bRangeSelection)
            {
                // Mouse moves are ignored unless a selection is active. The end point follows the
                // pointer, and the immediate repaint redraws the rectangle at its new size.
                m_stSelectionEndPoint = e.Location;
                Refresh();
            }
        }

        /// <summary>
        /// 指定コントロールがマウスのボタンが離されたときに発生するイベントハンドルです
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウスイベント引数</param>
        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            // The event is raised before the points are reset, so handlers see the final range. If
            // no selection was started, both points are still Point.Empty and the range is an
            // empty rectangle at the origin.
            OnSelectRange(new SelectRangeEventArgs(m_stSelectionStartPoint, m_stSelectionEndPoint));
            m_stSelectionStartPoint = Point.Empty;
            m_stSelectionEndPoint = Point.Empty;
            m_bRangeSelection = false;
            // Repainting with the selection flag cleared removes the rectangle from the screen.
            Refresh();
        }
        #endregion

        #region 引数クラス
        /// <summary>
        /// 範囲選択完了時の引数
        /// </summary>
        public class SelectRangeEventArgs
        {
            /// <summary>
            /// 範囲選択完了時の引数のコンストラクタ
            /// </summary>
            /// <param name="stStartPoint">範囲選択開始座標</param>
            /// <param name="stEndPoint">範囲選択終了座標</param>
            public SelectRangeEventArgs(Point stStartPoint, Point stEndPoint)
            {
                // The range is normalized, so start (50,40) and end (10,10) give X=10, Y=10,
                // Width=40, Height=30.
                Range = GraphicsFunc.ToRectangle(stStartPoint, stEndPoint);
            }

            /// <summary>
            /// 範囲を表す矩形
            /// </summary>
            public Rectangle Range
            {
                get;
                private set;
            }
        }

        #region 可視範囲を取得する際の引数クラス

        /// <summary>
        /// 可視座標範囲取得要求時の引数クラス
        /// </summary>
        public class VisibleRangeEventArgs
        {
            /// <summary>
            /// Both points default to Point.Empty, and a RequestVisibleRange handler is expected to
            /// set them before DrawCanvas reads them.
            /// </summary>
            public Point VisibleTopLeft
            {
                get;
                set;
            }

            public Point VisibleBottomRight
            {
                get;
                set;
            }
        }

        #endregion

        #region 描画方法を定義する構造体

        /// <summary>
        /// 描画に使用するPen系統のとりあえずの情報
        /// </summary>
        public class LineInfo
        {
            public LineInfo()
            {
                // The defaults are a black, solid, 1-pixel line, and the selection rectangle uses
                // them unless the caller changes SelectionLine.
                this.Color = Color.Black;
                this.Style = DashStyle.Solid;
                this.Width = 1;
            }

            /// <summary>
            /// 線の色
            /// </summary>
            public Color Color
            {
                get;
                set;
            }

            /// <summary>
            /// 線の描画方法
            /// </summary>
            public DashStyle Style
            {
                get;
                set;
            }

            /// <summary>
            /// 線の太さ
            /// </summary>
            public int Width
            {
                get;
                set;
            }
        }

        /// <summary>
        /// グリッドの情報
        /// </summary>
        public class GridLineInfo : LineInfo
        {
            public GridLineInfo()
            {
                // The base constructor runs first, so a new grid is black, 1 pixel wide, dotted,
                // hidden, and spaced 20 pixels apart. An interval of zero or less makes
                // DrawGridLine return without drawing.
                this.Style = DashStyle.Dot;
                this.Visible = false;
                this.Interval = 20;
            }

            /// <summary>
            /// グリッドの見える見えないフラグ
            /// </summary>
            public bool Visible
            {
                get;
                set;
            }

            /// <summary>
            /// 間隔
            /// </summary>
            public int Interval
            {
                get;
                set;
            }
        }

        #endregion

        #endregion
    }
}
