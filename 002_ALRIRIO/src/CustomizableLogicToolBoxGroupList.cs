/*
 * User control that shows several toolbox groups as if they were tabs. A drop-down lists group
 * names, and a panel holds one group control per name, shared through a dictionary. Only the group
 * selected in the drop-down is visible. Requests to add or delete function blocks, and project
 * switches, go to every group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
    public partial class CustomizableLogicToolBoxGroupList : UserControl
    {
        /// <summary>
        /// Group name to group control. Its keys match the names put into the drop-down.
        /// </summary>
        private Dictionary<string, CustomizableLogicToolBoxGroup> m_groupDictionary = new Dictionary<string, CustomizableLogicToolBoxGroup>();

        public CustomizableLogicToolBoxGroupList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each access walks up the control parents again. The chain of parent properties returns
        /// null as soon as any level is missing.
        /// </summary>
        public CustomizableLogicToolBoxTabPage ParentTabPage { get { return ControlFunc.FindParentControl<CustomizableLogicToolBoxTabPage>(this); } }

        public CustomizableLogicToolBoxTabControl ParentTabControl
        {
            get
            {
                if (ParentTabPage == null)
                {
                    return null;
                }
                return ParentTabPage.ParentTabControl;
            }
        }

        public CustomizableLogicToolBox ParentToolBox
        {
            get
            {
                if (ParentTabControl == null)
                {
                    return null;
                }
                return ParentTabControl.ParentToolBox;
            }
        }

        public void AdjustLayout()
        {
            foreach (CustomizableLogicToolBoxGroup group in m_groupDictionary.Values)
            {
                // Every group fills the whole panel at the same place. Only visibility tells them
                // apart.
                group.Location = Point.Empty;
                group.Size = panel.Size;
                group.AdjustLayout();
            }
        }

        public void SetStepFunction(CustomizableLogicStepFunctionGroup settingGroup)
        {
            GetOrCreateGroup(settingGroup.GroupName).SetStepFunction(settingGroup);
        }

        public void SetFunctionBlock()
        {
            GetOrCreateGroup(CustomizableLogicResources.ToolBox_FunctionBlock).SetFunctionBlock();
        }

        public void AddFunctionBlock(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicForm form, CustomizableLogicLocalFbNode tvnLocalFb)
        {
            foreach (CustomizableLogicToolBoxGroup group in m_groupDictionary.Values)
            {
                group.AddFunctionBlock(eFbType, fbInfo, form, tvnLocalFb);
            }
        }

        public void DeleteFunctionBlock(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicForm form)
        {
            foreach (CustomizableLogicToolBoxGroup group in m_groupDictionary.Values)
            {
                group.DeleteFunctionBlock(eFbType, fbInfo, form);
            }
        }

        public void SwitchProject(CustomizableLogicForm form)
        {
            foreach (CustomizableLogicToolBoxGroup group in m_groupDictionary.Values)
            {
                group.SwitchProject(form);
            }
        }

        private CustomizableLogicToolBoxGroup GetOrCreateGroup(string strGroupName)
        {
            CustomizableLogicToolBoxGroup group = null;

            // The name goes into the drop-down before the group exists. Selecting the first name
            // raises SelectedIndexChanged while the dictionary does not yet hold that group.
            if (!comboBox_Group.Items.Contains(strGroupName))
            {
                comboBox_Group.Items.Add(strGroupName);
                if (comboBox_Group.Items.Count == 1)
                {
                    comboBox_Group.SelectedIndex = 0;
                }
            }
            if (m_groupDictionary.ContainsKey(strGroupName))
            {
                group = m_groupDictionary[strGroupName];
            }
            else
            {
                group = new CustomizableLogicToolBoxGroup();
                m_groupDictionary[strGroupName] = group;

                // グループのパネルは単一のタブであるかのように
                // グループ一覧の下に表示する。
                // 最初の１つだけ表示し、
                // それ以降は見えないところへ置いておく（みたいな感じ）。
                if (panel.Controls.Count > 0)
                {
                    group.Visible = false;
                }

                panel.Controls.Add(group);
            }

            return group;
        }

        /// <summary>
        /// Makes the toolbox redraw. It then shows only the group whose key equals the selected
        /// text. With nothing selected, the empty string hides every group.
        /// </summary>
        private void comboBox_Group_SelectedIndexChanged(object sender, EventArgs e)
        {
            ParentToolBox.Invalidate();

            //グループ一覧で選択されているグループのパネルのみを表示する
            //それ以外は見えないところに置いておく（みたいな感じ）。
            string strCurrentGroup = comboBox_Group.SelectedIndex >= 0 ? comboBox_Group.Items[comboBox_Group.SelectedIndex].ToString() : string.Empty;
            foreach (string strGroup in m_groupDictionary.Keys)
            {
                m_groupDictionary[strGroup].Visible = (strGroup == strCurrentGroup);
            }
        }
    }
}
