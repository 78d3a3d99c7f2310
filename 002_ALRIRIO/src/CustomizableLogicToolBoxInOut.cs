/*
 * Tool box item for an input or output symbol. Its type decides the image, the control created on
 * drop and the tab page types it may be dropped on, which are worked out before the base
 * constructor runs.
 */
using System.Drawing;

namespace ALRIRIO
{
    /// <summary>
    /// ツールボックス項目：入出力用クラス
    /// </summary>
    internal class CustomizableLogicToolBoxInOut : CustomizableLogicToolBoxItem
    {
        #region 変数
        /// <summary>
        /// Set once in the constructor and read by LoadImage and CreateLayoutControl.
        /// </summary>
        private CustomizableLogicDef.InOutTypes m_eInOutType;
        #endregion

        #region プロパティ

        public CustomizableLogicDef.InOutTypes InOutTypes
        {
            get { return this.m_eInOutType; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strDisplayName">表示名</param>
        /// <param name="eInOutType">種類</param>
        public CustomizableLogicToolBoxInOut(string strDisplayName, CustomizableLogicDef.InOutTypes eInOutType)
            : base(strDisplayName, GetDropTabPageTypes(eInOutType))
		{
			// The type is stored before LoadImage, since the image is chosen by it.
			m_eInOutType = eInOutType;
			LoadImage();
		}
        #endregion

        #region オーバーライド

        /// <summary>
        /// 入出力情報コントロールの作成
        /// </summary>
        /// <param name="canvasControl">キャンバスコントロール</param>
        /// <returns>入出力情報コントロール</returns>
        public override CustomizableLogicSymbolControl CreateLayoutControl(CustomizableLogicCanvasControl canvasControl)
		{
			return new CustomizableLogicInOutControl(m_eInOutType);
        }

        /// <summary>
        /// ドロップ可能タブページ種別を取得する
        /// </summary>
        /// <param name="eInOutType">入出力種別</param>
        /// <returns>ドロップ可能タブページ種別</returns>
        private static CustomizableLogicDef.TabPages GetDropTabPageTypes(CustomizableLogicDef.InOutTypes eInOutType)
        {
            // Starts from all three page types; only the link types narrow this set.
            CustomizableLogicDef.TabPages eResult = CustomizableLogicDef.TabPages.Main | CustomizableLogicDef.TabPages.Program | CustomizableLogicDef.TabPages.FunctionBlock;
            switch (eInOutType)
            {
                // Program link inputs and outputs can be dropped only on program pages.
                case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                    eResult = CustomizableLogicDef.TabPages.Program;
                    break;
                // Function block link inputs and outputs can be dropped only on function block
                // pages.
                case CustomizableLogicDef.InOutTypes.LinkFbIn:
                case CustomizableLogicDef.InOutTypes.LinkFbOut:
                    eResult = CustomizableLogicDef.TabPages.FunctionBlock;
                    break;
                default:
                    /** 処理なし **/
                    break;
            }
            return eResult;
        }

        /// <summary>
        /// 入出力情報の画像を取得する
        /// </summary>
        protected override void LoadImage()
		{
			// Replaces the image with the one for the stored input or output type.
			Image = CustomizableLogicGlobal.GetInOutImage(m_eInOutType);
        }
        #endregion
    }
}
