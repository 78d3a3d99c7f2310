/*
 * Draws a straight line as a filled black control that is thin in one dimension. The constructor
 * builds the designer defaults and then calls StraightLineResize, which sets the position and size
 * from the direction, length and thickness; later calls can reshape the same instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlDesigner
{
    /// <summary>
    /// 横線そして縦線を提供するControl
    /// </summary>
    /// <remarks>
    /// Backcolor時点ではブラックで表示されるようにしてあるのでお好きに変更してください。
    /// </remarks>
    public class StraightLine : UserControl
    {
        /// <summary>
        /// 線の方向を指定するEnum値
        /// </summary>
        public enum LineTypes : sbyte
        {
            Horizontal,
            Vertical
        }

        private LineTypes m_eLineType;
        /// <summary>
        /// The direction can only be changed through StraightLineResize, which also resizes the
        /// control to match.
        /// </summary>
        public LineTypes LineType
        {
            get
            {
                return m_eLineType;
            }
        }

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 特定の位置に固定の長さの線をデフォルトのコントロール線の太さで作成します
        /// </summary>
        /// <param name="type">線の方向のタイプ</param>
        /// <param name="pointLocation">指定位置</param>
        /// <param name="Length">線の長さ</param>
        /// <param name="sLineWidth">線の太さ</param>
        public StraightLine(LineTypes type, Point pointLocation, int Length, short sLineWidth)
        {
            // This must run first, because it sets the default 100x20 size that StraightLineResize
            // then overwrites.
            InitializeComponent();

            StraightLineResize(type, pointLocation, Length, sLineWidth);
        }


        /// <summary>
        /// 指定条件(線の方向のタイプ、位置、長さ、)で線を描画します
        /// </summary>
        /// <param name="type">線の方向</param>
        /// <param name="pointLocation">コントロールの表示位置</param>
        /// <param name="Length">線の長さ</param>
        /// <param name="sLineWidth">線の太さ</param>
        public void StraightLineResize(LineTypes type, Point pointLocation, int Length, short sLineWidth)
        {
            //設定された引数を取得
            m_eLineType = type;     //線の方向

            this.Location = pointLocation;     //描画起点

            if (m_eLineType == LineTypes.Horizontal)
            {
                // A horizontal line is Length wide and sLineWidth tall, starting at the given
                // location.
                this.Width = Length;     //線の長さ　(横線の場合)
                this.Height = sLineWidth;
            }
            else if (m_eLineType == LineTypes.Vertical)
            {
                // A negative length draws upward. From (10,50) with length -30 and thickness 2,
                // the control moves to y=20 with height 32, because the height is the absolute
                // length plus the thickness.
                if (Length < 0)
                {
                    this.Location = new Point(this.Location.X, this.Location.Y + Length);
                }

                this.Height = Math.Abs(Length) + sLineWidth;     //線の長さ　(縦線の場合)
                this.Width = sLineWidth;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing managed resources, which is the usual
            // designer pattern.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // StraightLine
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.Name = "StraightLine";
            this.Size = new Size(100, 20);
            this.ResumeLayout(false);
        }
    }
}
