/*
 * Toolbox section listing master function blocks, kept in step with CustomizableLogicGlobal's
 * master FB registry. The constructor shows every registered master FB. AddFunctionBlock registers
 * a new one and shows it, and DeleteFunctionBlock removes both the item and the registration. Each
 * item shares the section's context menu, whose Property entry opens a read-only property dialog
 * for the right-clicked item.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CommonParts;
using CustomControl;

namespace ALRIRIO
{
    public partial class CustomizableLogicToolBoxMasterFbBlock : CustomizableLogicToolBoxBlock
    {
        /////////////////////////////////////////////////////////
        // Public メソッド定義
        #region CustomizableLogicToolBoxMasterFbBlock()
        public CustomizableLogicToolBoxMasterFbBlock() : base(CustomizableLogicResources.ToolBox_MasterFb)
        {
            // This must run before the loop, because AddMasterFb attaches the contextMenuStrip
            // that InitializeComponent creates.
            InitializeComponent();

            foreach (CustomizableLogicMasterFbInfo masterFbInfo in CustomizableLogicGlobal.MasterFbList)
            {
                AddMasterFb(masterFbInfo);
            }
        }
        #endregion

        #region AddFunctionBlock
        public void AddFunctionBlock(CustomizableLogicFunctionBlockInfo fbInfo)
        {
            CustomizableLogicMasterFbInfo masterFbInfo = new CustomizableLogicMasterFbInfo(fbInfo);
            CustomizableLogicGlobal.RegistMasterFb(masterFbInfo);
            this.AddMasterFb(masterFbInfo);
        }
        #endregion

        #region DeleteFunctionBlock
        public void DeleteFunctionBlock(string strMasterFbGuid)
        {
            CustomizableLogicMasterFbInfo masterFbInfo = CustomizableLogicGlobal.GetMasterFb(strMasterFbGuid);
            // An unknown GUID leaves both the toolbox and the registry untouched, while a
            // registered FB without a toolbox item is still deleted from the registry.
            if (masterFbInfo != null)
            {
                if (masterFbInfo.ToolBoxItem != null)
                {
                    this.DeleteItem(masterFbInfo.ToolBoxItem);
                }

                CustomizableLogicGlobal.DeleteMasterFb(strMasterFbGuid, true);
            }
        }
        #endregion

        #region AddMasterFb()
        private void AddMasterFb(CustomizableLogicMasterFbInfo masterFbInfo)
        {
            // The new item is stored back on masterFbInfo so that DeleteFunctionBlock can later
            // find and remove it.
            masterFbInfo.ToolBoxItem = new CustomizableLogicToolBoxMasterFb(masterFbInfo);
            masterFbInfo.ToolBoxItem.ContextMenuStrip = this.contextMenuStrip;
            this.AddItem(masterFbInfo.ToolBoxItem);
        }
        #endregion

        /////////////////////////////////////////////////////////
        // Private メソッド定義

        #region menuItem_Property_Click()
        private void menuItem_Property_Click(object sender, EventArgs e)
        {
            CustomizableLogicToolBoxMasterFb item = this.contextMenuStrip.GetRightClickControl<CustomizableLogicToolBoxMasterFb>();
            if (item != null)
            {
                // The dialog is disposed after ShowDialog returns, and ReadOnly is set first so
                // that it opens read-only.
                using (CustomizableLogicFunctionBlockPropertyDialog dialog = new CustomizableLogicFunctionBlockPropertyDialog(item))
                {
                    dialog.ReadOnly = true;
                    dialog.ShowDialog();
                }
            }
        }
        #endregion
    }
}
