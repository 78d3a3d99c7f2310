/*
 * Base tool box item for function blocks. It keeps its own function block info and draws its
 * picture itself: a black border around the block name. Drops are allowed only when the page type
 * fits and the target canvas's tree node accepts this block. UpdateProperty takes new info,
 * redraws the picture and refreshes the tooltip of the block that contains the item.
 */
using System.Text;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// ツールボックス項目：ファンクションブロック用抽象クラス
    /// </summary>
    /// <remarks>
    /// 描画が複雑なファンクションブロックの基底クラスであるコントロールクラスとの
    /// 描画方法の統一のために抽象クラスを挟む。
    /// </remarks>
    public abstract class CustomizableLogicToolBoxFunctionBlock : CustomizableLogicToolBoxItem, ICustomizableLogicFunctionBlock
    {
        #region 変数
        /// <summary>
        /// Holds this item's own info object; the constructor and UpdateProperty fill it through
        /// CopyFrom instead of keeping the caller's object.
        /// </summary>
        private CustomizableLogicFunctionBlockInfo m_fbInfo = new CustomizableLogicFunctionBlockInfo(false);
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fbInfo">ファンクションブロック情報</param>
        protected CustomizableLogicToolBoxFunctionBlock(CustomizableLogicFunctionBlockInfo fbInfo)
            : base(fbInfo.ToolTipText)
		{
			// This must run before LoadImage, since drawing reads the name from this info. The
			// base call above got its tooltip text straight from fbInfo.
			m_fbInfo.CopyFrom(fbInfo);

			LoadImage();
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// FB情報
        /// </summary>
        public CustomizableLogicFunctionBlockInfo FunctionBlockInfo
        {
            get { return this.m_fbInfo; }
        }

        /// <summary>
        /// FB情報ファイルで保存している名称文字列をツールチップに
        /// </summary>
        public override string ToolTipText
        {
            get
            {
                return this.m_fbInfo.ToolTipText;
            }
        }

        /// <summary>
        /// The setter also updates Text, so the item text follows the name; the picture is only
        /// redrawn by LoadImage.
        /// </summary>
        public string FunctionBlockName
        {
            get
            {
                return this.m_fbInfo.Name;
            }
            set
            {
                this.m_fbInfo.Name = value;

                this.Text = value;
            }
        }

        public int FunctionBlockInCount
        {
            get
            {
                return this.m_fbInfo.InCount;
            }
            set
            {
                this.m_fbInfo.InCount = value;
            }

        }
        public int FunctionBlockOutCount
        {
            get
            {
                return this.m_fbInfo.OutCount;
            }
            set
            {
                this.m_fbInfo.OutCount = value;
            }
        }

        public string FunctionBlockExplanation
        {
            get
            {
                return this.m_fbInfo.Explanation;
            }
            set
            {
                this.m_fbInfo.Explanation = value;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// レイアウトXMLの取得
        /// </summary>
        /// <returns>レイアウトXML</returns>
        public abstract StringBuilder GetLayoutXml();

        /// <summary>
        /// プロパティ変更時の処理
        /// </summary>
        /// <param name="newFbInfo">FB情報</param>
         public void UpdateProperty(CustomizableLogicFunctionBlockInfo newFbInfo)
        {
            // The info is replaced first, then the picture is redrawn with the new name, then the
            // containing block's tooltip is updated.
            this.m_fbInfo.CopyFrom(newFbInfo);
            this.LoadImage();
            this.UpdateToolTipText();
        }
        #endregion

        #region オーバーライド

        /// <summary>
        /// ドロップ可能か
        /// </summary>
        /// <param name="canvasControl">キャンバスコントロール</param>
        /// <returns>true：可能, false：不可能</returns>
        public override bool CanDrop(CustomizableLogicCanvasControl canvasControl)
        {
            // The page-type check from the base class runs first. The tree node is asked only if
            // that passes, and a canvas without a node keeps the base result.
            bool bResult = base.CanDrop(canvasControl);
            if (bResult)
            {
                if (canvasControl.CustomizableLogicTreeNode != null)
                {
                    bResult = canvasControl.CustomizableLogicTreeNode.CanDropFunctionBlock(this);
                }
            }
            return bResult;
        }

        /// <summary>
        /// FB情報に応じたコントロールの作成
        /// </summary>
        /// <param name="canvasControl">キャンバスコントロール</param>
        /// <returns>ファンクションブロック情報コントロール</returns>
        public override CustomizableLogicSymbolControl CreateLayoutControl(CustomizableLogicCanvasControl canvasControl)
		{
			return new CustomizableLogicFunctionBlockControl(m_fbInfo);
        }

        /// <summary>
        /// FBの画像を取得する。
        /// </summary>
        protected override void LoadImage()
        {
            // The background color is set before drawing, so the PictureBox fills the area around
            // the picture with the symbol color.
            this.BackColor = CustomizableLogicIni.LAYOUT.SymbolBackRGB;
            this.Image = DrawFunctionBlock();
        }
        #endregion

        #region ロジックツールボックスFB描画

        /// <summary>
        /// FB名称の最大幅
        /// </summary>
        private int NameWidth
        {
            get
            {
				// With the 70x40 size set by the base class, the name area is 56 wide; placed at x
				// 7, it leaves a 7-pixel margin on the right as well.
				return this.Width - 14;
            }
        }

        /// <summary>
        /// FB名称の最大高さ
        /// </summary>
        private int NameHeight
        {
            get
            {
                // With the base height of 40 this gives 34, which leaves 3 pixels above and below
                // the label placed at y 3.
                return this.Height - 6;
           }
        }

        /// <summary>
        /// FBプロパティ変更前処理
        /// </summary>
        public void OnBeforePropertyChanged()
        {
        }

        /// <summary>
        /// FBプロパティ変更後処理
        /// </summary>
        public void OnAfterPropertyChanged()
        {
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <returns>描画後ビットマップ</returns>
        private Bitmap DrawFunctionBlock()
        {
            // The bitmap has the same size as the item, so the drawing fills it with no scaling.
            Bitmap bitmap = new Bitmap(this.Width, this.Height);

            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                using (Pen pen = new Pen(Color.Black, 1.0F))
                {
                    // Width and height are reduced by 1 because DrawRectangle paints one pixel
                    // beyond the given size; for a 70x40 item the border covers pixels 0 to 69 and
                    // 0 to 39.
                    Rectangle rect = new Rectangle(
                            0,      // 画像分オフセット不要
                            0,      // 画像分オフセット不要
                            this.Width - 1,
                            this.Height - 1);

                    graphics.DrawRectangle(pen, rect);

                    // The name is drawn after the border, on the same bitmap.
                    this.DrawFunctionBlockName(bitmap);
                }
            }
            return bitmap;
        }

        /// <summary>
        /// FB名称の描画
        /// </summary>
        /// <param name="bitmap">変更後ビットマップ</param>
        private void DrawFunctionBlockName(Bitmap bitmap)
        {
            CustomizableLogicFunctionBlockNameLabel label = new CustomizableLogicFunctionBlockNameLabel();
			// The label starts at x 7, that is 3 pixels of margin plus 4 for the pin, and at y 3.
			label.Location = new Point(
					3 + 4,	// ピンの長さ
					3);
			label.Size = new Size(this.NameWidth, this.NameHeight);
			// ポイント単位で指定
			label.Font = CustomizableLogicIni.LAYOUT.GetToolBoxFbNameFont().ChangeFont(label.Font);

            // BitmapにLabelを描く
            label.DrawToBitmap(bitmap, m_fbInfo.Name);

            // 描画で使用したフォントを解放する(描画時に毎回行う必要はないが、都度行わないと処理が重い)
            CustomizableLogicFontManager.DeleteFont(label.Font);

            // The temporary label is disposed once its text is on the bitmap; only the bitmap is
            // kept.
            label.Dispose();
            label = null;
        }
        #endregion
    }
}
