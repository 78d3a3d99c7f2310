/*
 * Scrollable panel holding the toolbox blocks of one group. Each block is stored in a dictionary
 * keyed by block name and also added as a child control. The common blocks are added first, then
 * the step-function blocks or the master FB block. AdjustLayout stacks the blocks vertically in
 * control order. Function-block add and delete requests reach only the master FB blocks found by
 * type.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO
{
    public class CustomizableLogicToolBoxGroup : Panel
    {
        /// <summary>
        /// Key is the block name. It lets later blocks with the same name reuse one block, and it
        /// is what FindBlockList searches.
        /// </summary>
        private Dictionary<string, CustomizableLogicToolBoxBlock> m_blockDictionary = new Dictionary<string,CustomizableLogicToolBoxBlock>();

        public CustomizableLogicToolBoxGroup()
        {
            this.AutoScroll = true;
        }

        public void AdjustLayout()
        {
            // Goes in ascending order so that each block's upper neighbour is already placed when
            // its Top is computed.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                AdjustLayout(i);
            }
        }

        public void SetStepFunction(CustomizableLogicStepFunctionGroup settingGroup)
        {
            // The input/output, branch and comment blocks are added before the group's own blocks.
            AddCommonBlock(CustomizableLogicDef.ToolBoxTypes.StepFunction);

            foreach (CustomizableLogicStepFunctionBlock block in settingGroup.BlockList)
            {
                // Blocks with the same name across settings share one toolbox block, and each
                // block's items are added to it.
                GetOrCreateBlock(settingGroup.GroupName, block.BlockName).SetStepFunction(block);
            }
        }

        public void SetFunctionBlock()
        {
            AddCommonBlock(CustomizableLogicDef.ToolBoxTypes.FunctionBlock);

            AddBlock(new CustomizableLogicToolBoxMasterFbBlock());
        }

        public void AddFunctionBlock(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicForm form, CustomizableLogicLocalFbNode tvnLocalFb)
        {
            // Flag test: only types that include the MasterFbTemplate bit reach the master FB
            // blocks. Other types change nothing.
            if ((eFbType & CustomizableLogicDef.FbTypes.MasterFbTemplate) == CustomizableLogicDef.FbTypes.MasterFbTemplate)
            {
                foreach (CustomizableLogicToolBoxMasterFbBlock block in FindBlockList<CustomizableLogicToolBoxMasterFbBlock>())
                {
                    block.AddFunctionBlock(fbInfo);
                }
            }
        }

        public void DeleteFunctionBlock(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicForm form)
        {
            if ((eFbType & CustomizableLogicDef.FbTypes.MasterFbTemplate) == CustomizableLogicDef.FbTypes.MasterFbTemplate)
            {
                foreach (CustomizableLogicToolBoxMasterFbBlock block in FindBlockList<CustomizableLogicToolBoxMasterFbBlock>())
                {
                    block.DeleteFunctionBlock(fbInfo.MasterGuid);
                }
            }
        }

        public void SwitchProject(CustomizableLogicForm form)
        {
            // Passing the base type matches every block in the dictionary, because subclasses pass
            // the is test.
            foreach (CustomizableLogicToolBoxBlock block in FindBlockList<CustomizableLogicToolBoxBlock>())
            {
                block.SwitchProject(form);
            }
        }

        protected void AddCommonBlock(CustomizableLogicDef.ToolBoxTypes eToolBoxType)
        {
            // 入出力
            AddBlock(new CustomizableLogicToolBoxInOutBlock(eToolBoxType));

            // 分岐
            AddBlock(new CustomizableLogicToolBoxBranchBlock());

            // コメント
            AddBlock(new CustomizableLogicToolBoxCommentBlock());
        }

        /// <summary>
        /// Stretches the block to the panel width and lays out its contents. It then puts its top
        /// at the bottom of the previous control. The block at index 0 keeps its current Top.
        /// </summary>
        private void AdjustLayout(int nControlIndex)
        {
            CustomizableLogicToolBoxBlock block = this.Controls[nControlIndex] as CustomizableLogicToolBoxBlock;
            if (block != null)
            {
                block.Left = 0;
                block.Width = this.Width;
                block.AdjustLayout();
                if (nControlIndex >= 1)
                {
                    block.Top = this.Controls[nControlIndex - 1].Bottom;
                }
            }
        }

        /// <summary>
        /// The key is always the block name, even when empty. The caption falls back to the group
        /// name only when the block name is null or empty. So every unnamed block of a group shares
        /// one block captioned with the group name.
        /// </summary>
        private CustomizableLogicToolBoxBlock GetOrCreateBlock(string strGroupName, string strBlockName)
        {
            CustomizableLogicToolBoxBlock block = null;

            if (m_blockDictionary.ContainsKey(strBlockName))
            {
                block = m_blockDictionary[strBlockName];
            }
            else
            {
                block = new CustomizableLogicToolBoxBlock((!string.IsNullOrEmpty(strBlockName) ? strBlockName : strGroupName));
                AddBlock(strBlockName, block);
            }

            return block;
        }

        private void AddBlock(string strBlockName, CustomizableLogicToolBoxBlock block)
        {
            // Assigning by index replaces any earlier entry with the same name, but the earlier
            // control stays in Controls.
            m_blockDictionary[strBlockName] = block;

            this.Controls.Add(block);
        }

        private void AddBlock(CustomizableLogicToolBoxBlock block)
        {
            AddBlock(block.BlockName, block);
        }

        /// <summary>
        /// Builds a new list on each call, so callers can go through it freely.
        /// </summary>
        private List<TBlock> FindBlockList<TBlock>() where TBlock : CustomizableLogicToolBoxBlock
        {
            List<TBlock> blockList = new List<TBlock>();

            foreach (CustomizableLogicToolBoxBlock value in m_blockDictionary.Values)
            {
                if (value is TBlock)
                {
                    blockList.Add(value as TBlock);
                }
            }

            return blockList;
        }
    }
}
