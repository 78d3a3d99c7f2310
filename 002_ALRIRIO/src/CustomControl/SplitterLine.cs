/*
 * A divider line: a transparent UserControl holding a 2-pixel Fixed3D label centered across it,
 * running horizontally or vertically. Changing the direction swaps the control's width and height,
 * and both that change and any resize call AdjustControl to stretch and recenter the label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControl
{
    /// <summary>
    /// UserControlを継承する  罫線コンポーネント
    /// </summary>
    public class SplitterLine : UserControl
    {
        #region カテゴリ名

        /// <summary>
        /// The category under which LineDirection is grouped in the designer's property grid.
        /// </summary>
        private const string CATEGORY_NAME = "SplitterLine";

        #endregion


        #region メンバー変数
        /// <summary>
        /// 罫線の方向
        /// </summary>
        public enum Direction : int
        {

            /// <summary>
            /// The member name is used as spelled, including in the DefaultValue attribute.
            /// </summary>
            Horizonal = 0,
            Vertical
        };

        private Direction m_eDirection = Direction.Horizonal;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 罫線を表すラベル
        /// </summary>
        private Label lblLine;
        #endregion

        #region プロパティ

        /// <summary>
        /// 罫線の方向のアクセサ
        /// </summary>
        [Category(CATEGORY_NAME)]
        [Browsable(true)]
        [DefaultValue(Direction.Horizonal)]
        public Direction LineDirection
        {
            get
            {
                return m_eDirection;
            }
            set
            {
                // Swapping the size when the direction changes turns 40x12 into 12x40. That resize
                // triggers OnSizeChanged while the old direction is still stored, so AdjustControl
                // runs again after the new value has been assigned.
                if (m_eDirection != value)
                {
                    //縦横のサイズを入れ替える
                    this.Size = new Size(this.Height, this.Width);
                }
                m_eDirection = value;
                AdjustControl();
            }
        }
        #endregion

        #region プライベートメソッド

        /// <summary>
        /// コントロールのサイズ調整
        /// </summary>
        private void AdjustControl()
        {
            // Any exception is swallowed, and the label then keeps its previous size and position.
            try
            {
                switch (m_eDirection)
                {
                    case Direction.Horizonal:
                        lblLine.Size = new Size(this.Width, 2);     //線の大きさ
                        // The label is centered vertically. With height 12, y is 6 - 1 = 5, which
                        // matches the location set by the designer.
                        lblLine.Location = new Point(0, this.Height / 2 - lblLine.Height / 2);      //線のつくる場所
                        break;
                    case Direction.Vertical:
                        lblLine.Size = new Size(2, this.Height);    //線の大きさ
                        // The same centering applies horizontally, so a control 12 pixels wide
                        // places the line at x=5.
                        lblLine.Location = new Point(this.Width / 2 - lblLine.Width / 2, 0);      //線のつくる場所
                        break;
                }
            }
            catch { }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// SplitterLineのコンストラクタ
        /// </summary>
        public SplitterLine()
        {
            // This style must be set before InitializeComponent assigns a Transparent back color,
            // because WinForms rejects a transparent back color without it.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
        }

        /// <summary>
        /// コントロールのサイズを変えた時
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The label is adjusted before the base raises SizeChanged, so subscribers see it
            // already in place.
            AdjustControl();
            base.OnSizeChanged(e);
        }



        #endregion

        #region デザイナ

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
            this.lblLine = new Label();
            this.SuspendLayout();
            // 
            // lblLine
            // 
            this.lblLine.BorderStyle = BorderStyle.Fixed3D;
            this.lblLine.Location = new Point(0, 5);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new Size(40, 2);
            this.lblLine.TabIndex = 0;
            // 
            // SplitterLine
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblLine);
            this.MinimumSize = new Size(6, 6);
            this.Name = "SplitterLine";
            this.Size = new Size(40, 12);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
