/*
 * Tab page for a program tree node. Unlike the function block tab, it always allows step-number
 * assignment and online monitoring.
 */
namespace ALRIRIO
{
    /// <summary>
    /// タブページクラス(ファンクション用)
    /// </summary>
    public class CustomizableLogicProgramTabPage : CustomizableLogicTabPage
    {
        public CustomizableLogicProgramTabPage(CustomizableLogicTreeNode tvnNode, CustomizableLogicTabControl parent)
            : base(CustomizableLogicDef.TabPages.Program, tvnNode, parent)
        { }

        /// <summary>
        /// 割付ステップ番号をかけられる対象であるか
        /// </summary>
        public override bool IsAssignStepNoTarget
        {
            // No mode or undo check applies here, so any program tab can take step numbers.
            get { return true; }
        }

        /// <summary>
        /// オンラインモニタの対象であるか
        /// </summary>
        public override bool IsOnlineMonitorTarget
        {
            get { return true; }
        }
    }
}
