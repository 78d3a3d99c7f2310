/*
 * Tool box item for a left or right branch symbol. It stores the branch type, loads the matching
 * branch image and creates a branch control of that type when it is dropped on a canvas.
 */
using System.Drawing;

namespace ALRIRIO
{
    internal class CustomizableLogicToolBoxBranch : CustomizableLogicToolBoxItem
    {
        // 分岐種類(左／右)
        private CustomizableLogicDef.BranchTypes m_eBranchType;

        #region コンストラクタ

        public CustomizableLogicToolBoxBranch(string strDisplayName, CustomizableLogicDef.BranchTypes eBranchType)
            : base(strDisplayName)
		{
			// The type is stored before LoadImage, because the image is looked up by it.
			m_eBranchType = eBranchType;
			LoadImage();
		}
        #endregion

        #region 機能
        /// <summary>
        /// 分岐情報コントロールの作成
        /// </summary>
        /// <param name="canvasControl">キャンバスコントロール</param>
        /// <returns>分岐情報コントロール</returns>
        public override CustomizableLogicSymbolControl CreateLayoutControl(CustomizableLogicCanvasControl canvasControl)
		{
            // The canvas argument is not used; the new control depends only on the stored branch
            // type.
            return new CustomizableLogicBranchControl(this.m_eBranchType);
        }
        #endregion

        #region オーバーライド

        /// <summary>
        /// 分岐情報の画像を取得する
        /// </summary>
        protected override void LoadImage()
		{
			Image = CustomizableLogicGlobal.GetBranchImage(m_eBranchType);
		}
        #endregion
    }
}
