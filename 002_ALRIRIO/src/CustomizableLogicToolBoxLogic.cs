/*
 * Tool box item for a step function logic block, built from a child block setting that supplies
 * its tooltip, image and machine-type rule. SwitchVisible hides it for unsupported machine types.
 * CanDrop also requires that the target form's inverter machine type is supported.
 */
namespace ALRIRIO
{
    /// <summary>
    /// ツールボックスロジック項目クラス
    /// </summary>
    public class CustomizableLogicToolBoxLogic : CustomizableLogicToolBoxItem
    {
        /// <summary>
        /// Setting passed to the constructor; because the base call reads its ToolTipText, it
        /// cannot be null when the item is created.
        /// </summary>
        private CustomizableLogicStepFunctionChildBlock m_setting;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="setting">機能ブロック設定</param>
        public CustomizableLogicToolBoxLogic(CustomizableLogicStepFunctionChildBlock setting)
            : base(setting.ToolTipText)
        {
            this.m_setting = setting;
            // Replaces the centered mode set by the base constructor, so the setting's image is
            // scaled to the 70x40 item.
            SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			LoadImage();
        }

        #region 機能

        /// <summary>
        /// 表示制御
        /// </summary>
        /// <param name="kisyuInfo">機種情報</param>
        public void SwitchVisible(CustomizableLogicKisyuInfo kisyuInfo)
        {
            // Hidden when there is no setting or when the machine type is not a target.
            this.Visible = m_setting != null && m_setting.IsTargetKisyu(kisyuInfo);
        }
        #endregion

        #region オーバーライド

        /// <summary>
        /// ドロップ可能か
        /// </summary>
        /// <param name="canvasControl">キャンバスコントロール</param>
        /// <returns>true：可能, false：不可</returns>
        public override bool CanDrop(CustomizableLogicCanvasControl canvasControl)
        {
            bool bResult = base.CanDrop(canvasControl);
            if (bResult)
            {
                // 機種・機能カテゴリでのロジック条件で判定
                bResult = false;
                // Without a setting, a form or inverter info, the drop is refused even if the page
                // type fits.
                if (m_setting != null && canvasControl.CustomizableLogicForm != null && canvasControl.CustomizableLogicForm.InverterInfo != null)
                {
                    bResult = m_setting.IsTargetKisyu(canvasControl.CustomizableLogicForm.InverterInfo.Kisyu);
                }
            }
            return bResult;
        }

        /// <summary>
        /// 条件で弾かれなかったらプレーンロジックなので、そのままコピーで出来上がり
        /// </summary>
        /// <param name="canvasControl">キャンバスコントロール</param>
        /// <returns>ロジックコントロール</returns>
        public override CustomizableLogicSymbolControl CreateLayoutControl(CustomizableLogicCanvasControl canvasControl)
        {
            return new CustomizableLogicLogicControl(m_setting);
        }

        /// <summary>
        /// 機能ブロックの画像を取得する。
        /// </summary>
        protected override void LoadImage()
        {
            // When there is no setting, the image is left unchanged.
            if (m_setting != null)
            {
                this.Image = m_setting.Image;
            }
        }
        #endregion
    }
}
