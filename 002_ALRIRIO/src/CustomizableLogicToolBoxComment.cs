/*
 * Toolbox item for a comment. It sets its icon when created, and each time it is placed on a
 * canvas it makes a comment control and opens that control's property dialog.
 */
using System.Drawing;

namespace ALRIRIO
{
    class CustomizableLogicToolBoxComment : CustomizableLogicToolBoxItem
    {
        public CustomizableLogicToolBoxComment()
            : base(CustomizableLogicResources.ToolBox_Comment)
        {
            LoadImage();
        }

        public override CustomizableLogicSymbolControl CreateLayoutControl(CustomizableLogicCanvasControl canvasControl)
        {
            // The canvas argument is not used. A new comment control is created and its property
            // dialog is shown before the control is returned.
            CustomizableLogicCommentControl control = new CustomizableLogicCommentControl();
            control.ShowPropertyDialog(true);

            return control;
        }

        protected override void LoadImage()
        {
            Image = CustomizableLogicResources.Comment;
        }
    }
}
