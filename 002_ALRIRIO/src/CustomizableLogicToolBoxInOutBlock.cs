/*
 * Toolbox block of input/output items. It always offers In and Out. For the StepFunction toolbox
 * type it adds program link in/out, and for the FunctionBlock type it adds FB link in/out. Any
 * other type gets only In and Out.
 */
using System.Windows.Forms;

namespace ALRIRIO
{
    public class CustomizableLogicToolBoxInOutBlock : CustomizableLogicToolBoxBlock
    {
        public CustomizableLogicToolBoxInOutBlock(CustomizableLogicDef.ToolBoxTypes eToolBoxType)
            : base(CustomizableLogicResources.ToolBox_InOut)
        {
            AddItem(CustomizableLogicResources.ToolBox_In, CustomizableLogicDef.InOutTypes.In);
            AddItem(CustomizableLogicResources.ToolBox_Out, CustomizableLogicDef.InOutTypes.Out);

            switch (eToolBoxType)
            {
                case CustomizableLogicDef.ToolBoxTypes.StepFunction:
                    AddItem(CustomizableLogicResources.ToolBox_LinkProgramIn, CustomizableLogicDef.InOutTypes.LinkProgramIn);
                    AddItem(CustomizableLogicResources.ToolBox_LinkProgramOut, CustomizableLogicDef.InOutTypes.LinkProgramOut);
                    break;
                case CustomizableLogicDef.ToolBoxTypes.FunctionBlock:
                    AddItem(CustomizableLogicResources.ToolBox_LinkFbIn, CustomizableLogicDef.InOutTypes.LinkFbIn);
                    AddItem(CustomizableLogicResources.ToolBox_LinkFbOut, CustomizableLogicDef.InOutTypes.LinkFbOut);
                    break;
            }
        }

        /// <summary>
        /// Wraps a display name and an input/output type into an input/output toolbox item and adds
        /// it to this block.
        /// </summary>
        private void AddItem(string strDisplayName, CustomizableLogicDef.InOutTypes eInOutType)
        {
            AddItem(new CustomizableLogicToolBoxInOut(strDisplayName, eInOutType));
        }
    }
}
