using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ControlDesigner
{
    /// <summary>
    /// グラフィック周りの汎用SubRoutine
    /// </summary>
    public static class GraphicsFunc
    {
        /// <summary>
        /// グリッドラインを描画します
        /// </summary>
        /// <param name="graphics">描画の方法を定義するグラフィックスインスタンス</param>
        /// <param name="nWidth">横幅</param>
        /// <param name="nHeight">縦幅</param>
        /// <param name="nInterval">間隔</param>
        /// <param name="pen">線の描画方法</param>
        /// <param name="topleft">左上座標</param>
        /// <param name="bottmright">右下座標</param>
        public static void DrawGridLine(Graphics graphics, int nWidth, int nHeight, int nInterval, Pen pen, Point topleft, Point bottmright)
        {
            // A spacing of zero or less would never advance the loops, so nothing is drawn.
            if (nInterval <= 0) return;

            //縦
            for (int i = nInterval; i <= nWidth; i += nInterval)
            {
                if (i >= topleft.X && i <= bottmright.X) graphics.DrawLine(pen, i, topleft.Y, i, bottmright.Y);
            }
            //横
            for (int i = nInterval; i <= nHeight; i += nInterval)
            {
                // Horizontal lines are drawn only inside the vertical span of the visible range
                // and run across its full width.
                if (i >= topleft.Y && i <= bottmright.Y) graphics.DrawLine(pen, topleft.X, i, bottmright.X, i);
            }
        }

        /// <summary>
        /// グリッドラインを描画します
        /// </summary>
        /// <param name="graphics">描画の方法を定義するグラフィックスインスタンス</param>
        /// <param name="nWidth">横幅</param>
        /// <param name="nHeight">縦幅</param>
        /// <param name="nInterval">間隔</param>
        /// <param name="pen">線の描画方法</param>
        public static void DrawGridLine(Graphics graphics, int nWidth, int nHeight, int nInterval, Pen pen)
        {
            // Passing the whole client area as the visible range draws every line edge to edge.
            // Example: with a width of 100 and a spacing of 20, vertical lines are at 20, 40, 60,
            // 80 and 100.
            DrawGridLine(graphics, nWidth, nHeight, nInterval, pen, Point.Empty, new Point(nWidth, nHeight));
        }

        /// <summary>
        /// グリッドラインを描画します
        /// </summary>
        /// <param name="graphics">描画の方法を定義するグラフィックスインスタンス</param>
        /// <param name="nWidth">横幅</param>
        /// <param name="nHeight">縦幅</param>
        /// <param name="nInterval">間隔</param>
        /// <param name="stLineColor">線の色</param>
        /// <param name="eLineStyle">線の描画方法</param>
        /// <param name="nLineWidth">線の太さ</param>
        /// <param name="topleft">左上座標</param>
        /// <param name="bottmright">右下座標</param>
        public static void DrawGridLine(Graphics graphics, int nWidth, int nHeight, int nInterval, Color stLineColor, DashStyle eLineStyle, int nLineWidth, Point topleft, Point bottmright)
        {
            // The pen is created per call and disposed after drawing, so callers don't manage it.
            using (Pen pen = new Pen(stLineColor))
            {
                pen.DashStyle = eLineStyle;
                pen.Width = nLineWidth;

                DrawGridLine(graphics, nWidth, nHeight, nInterval, pen, topleft, bottmright);
            }
        }

        /// <summary>
        /// グリッドラインを描画します
        /// </summary>
        /// <param name="graphics">描画の方法を定義するグラフィックスインスタンス</param>
        /// <param name="nWidth">横幅</param>
        /// <param name="nHeight">縦幅</param>
        /// <param name="nInterval">間隔</param>
        /// <param name="stLineColor">線の色</param>
        /// <param name="eLineStyle">線の描画方法</param>
        /// <param name="nLineWidth">線の太さ</param>
        public static void DrawGridLine(Graphics graphics, int nWidth, int nHeight, int nInterval, Color stLineColor, DashStyle eLineStyle, int nLineWidth)
        {
            DrawGridLine(graphics, nWidth, nHeight, nInterval, stLineColor, eLineStyle, nLineWidth, Point.Empty, new Point(nWidth, nHeight));
        }

        /// <summary>
        /// 2点の座標から矩形に変換します。
        /// </summary>
        /// <param name="nPointX1">1点目の横方向の座標</param>
        /// <param name="nPointY1">1点目の縦方向の座標</param>
        /// <param name="nPointX2">2点目の横方向の座標</param>
        /// <param name="nPointY2">2点目の縦方向の座標</param>
        /// <returns>矩形</returns>
        public static Rectangle ToRectangle(int nPointX1, int nPointY1, int nPointX2, int nPointY2)
        {
            int nTop = Math.Min(nPointY1, nPointY2);
            int nLeft = Math.Min(nPointX1, nPointX2);
            int nBottom = Math.Max(nPointY1, nPointY2);
            int nRight = Math.Max(nPointX1, nPointX2);

            // The input points can come in any order. Example: the points (30,40) and (10,5) give
            // X 10, Y 5, width 20 and height 35.
            return new Rectangle(nLeft, nTop, nRight - nLeft, nBottom - nTop);
        }

        /// <summary>
        /// 2点の座標から矩形に変換します。
        /// </summary>
        /// <param name="stPoint1">座標指定1</param>
        /// <param name="stPoint2">座標指定2</param>
        /// <returns>矩形</returns>
        public static Rectangle ToRectangle(Point stPoint1, Point stPoint2)
        {
            return ToRectangle(stPoint1.X, stPoint1.Y, stPoint2.X, stPoint2.Y);
        }

        /// <summary>
        /// 座標の2点から矩形を描画します
        /// </summary>
        /// <param name="graphics">描画の方法を定義するグラフィックスインスタンス</param>
        /// <param name="stStartPoint">描画開始座標</param>
        /// <param name="stEndPoint">描画終了座標</param>
        /// <param name="pen">線の描画方法</param>
        public static void DrawBox(Graphics graphics, Point stStartPoint, Point stEndPoint, Pen pen)
        {
            // DrawRectangle covers width+1 by height+1 pixels, so a zero-size range still draws a
            // single point.
            graphics.DrawRectangle(pen, ToRectangle(stStartPoint, stEndPoint));
        }

        /// <summary>
        /// 座標の2点から矩形を描画します
        /// </summary>
        /// <param name="graphics">描画の方法を定義するグラフィックスインスタンス</param>
        /// <param name="stStartPoint">描画開始座標</param>
        /// <param name="stEndPoint">描画終了座標</param>
        /// <param name="stLineColor">線の色</param>
        /// <param name="eLineStyle">線の描画方法</param>
        /// <param name="nLineWidth">線の太さ</param>
        public static void DrawBox(Graphics graphics, Point stStartPoint, Point stEndPoint, Color stLineColor, DashStyle eLineStyle, int nLineWidth)
        {
            using (Pen pen = new Pen(stLineColor))
            {
                pen.DashStyle = eLineStyle;
                pen.Width = nLineWidth;

                DrawBox(graphics, stStartPoint, stEndPoint, pen);
            }
        }  
    }
}
