/*
 * Toolbox block of branch items. It adds the UR, DR and UDR branch types, in that order, under the
 * branch caption.
 */
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// カスタマイザブルロジックのブランチブロックの表現
    /// </summary>
    public class CustomizableLogicToolBoxBranchBlock : CustomizableLogicToolBoxBlock
    {
        public CustomizableLogicToolBoxBranchBlock()
            : base(CustomizableLogicResources.ToolBox_Branch)
        {
            AddItem(CustomizableLogicResources.ToolBox_Branch_UR, CustomizableLogicDef.BranchTypes.UR);
            AddItem(CustomizableLogicResources.ToolBox_Branch_DR, CustomizableLogicDef.BranchTypes.DR);
            AddItem(CustomizableLogicResources.ToolBox_Branch_UDR, CustomizableLogicDef.BranchTypes.UDR);
        }

        /// <summary>
        /// Wraps a display name and a branch type into a branch toolbox item and adds it to this
        /// block.
        /// </summary>
        private void AddItem(string strDisplayName, CustomizableLogicDef.BranchTypes eBranchType)
        {
            AddItem(new CustomizableLogicToolBoxBranch(strDisplayName, eBranchType));
        }
    }
}
