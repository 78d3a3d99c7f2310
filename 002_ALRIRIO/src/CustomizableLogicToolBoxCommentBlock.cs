/*
 * Toolbox block that holds one comment item, under the comment caption.
 */
using System.Windows.Forms;

namespace ALRIRIO
{
    class CustomizableLogicToolBoxCommentBlock : CustomizableLogicToolBoxBlock
    {
        public CustomizableLogicToolBoxCommentBlock()
            : base(CustomizableLogicResources.ToolBox_Comment)
        {
            AddItem(new CustomizableLogicToolBoxComment());
        }
    }
}
