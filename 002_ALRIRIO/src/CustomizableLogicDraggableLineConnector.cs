using System;

namespace ALRIRIO
{
    /// <summary>
    /// ドラッグ可能な線の端子。単独で移動したら線に通知して線を引き直す
    /// (一括移動のときはCustomizableLogicDraggableControlGroupが移動後にまとめて引き直す)
    /// </summary>
    public class CustomizableLogicDraggableLineConnector : CustomizableLogicDraggableControl
    {
        public CustomizableLogicDraggableLineConnector(CustomizableLogicLineConnector control)
            : base(control)
        {
        }

        /// <summary>
        /// 線の端子
        /// </summary>
        public new CustomizableLogicLineConnector Control
        {
            get { return base.Control as CustomizableLogicLineConnector; }
        }

        protected override void OnMoved(int nMoveX, int nMoveY, bool bMultipleMove)
        {
            if (!bMultipleMove && Control != null)
            {
                Control.OnDragMoved(EventArgs.Empty);
            }
        }
    }
}
