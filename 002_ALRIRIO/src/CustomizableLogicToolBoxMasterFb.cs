/*
 * Toolbox item for a master function block. When dropped on a canvas it registers a function block
 * under the canvas tree node, and the target node decides the kind. On a master FB node it becomes
 * a copy if the target or a node it uses is a template containing this master. Otherwise it is a
 * reference, or a local instance on other nodes. The layout XML comes from the master FB file.
 */
using System.Text;

using System.Collections.Generic;

using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
    public class CustomizableLogicToolBoxMasterFb : CustomizableLogicToolBoxFunctionBlock
    {
        public CustomizableLogicToolBoxMasterFb(CustomizableLogicFunctionBlockInfo fbInfo)
            : base(fbInfo)
        {
        }

        public override string ToolTipText
        {
            get { return base.ToolTipText; }
        }

        /// <summary>
        /// Looked up again by master GUID on every access. It is null when no master FB has that
        /// GUID.
        /// </summary>
        private CustomizableLogicMasterFbInfo MasterFbInfo { get { return CustomizableLogicGlobal.GetMasterFb(this.FunctionBlockInfo.MasterGuid); } }

        public override CustomizableLogicSymbolControl CreateLayoutControl(CustomizableLogicCanvasControl canvasControl)
        {
            // Registration happens only when the base creates a function-block control and the
            // canvas has a tree node. Otherwise the base result is returned unchanged.
            CustomizableLogicFunctionBlockControl control = base.CreateLayoutControl(canvasControl) as CustomizableLogicFunctionBlockControl;

            if (control != null && canvasControl.CustomizableLogicTreeNode != null)
            {
                CustomizableLogicMasterFbNode tvnMasterFbDropTo = canvasControl.CustomizableLogicTreeNode as CustomizableLogicMasterFbNode;
                if (tvnMasterFbDropTo != null && MasterFbInfo != null)
                {
                    //ドロップ先のマスターFB及びその子孫にマスターFBを使用しているものがあれば、コピーになる。
                    if (IsCreateMaserFbCopy(tvnMasterFbDropTo))
                    {
                        control.FunctionBlockNode = canvasControl.CustomizableLogicTreeNode.AddFunctionBlock(FunctionBlockInfo, CustomizableLogicDef.FbTypes.MasterFbCopy, GetLayoutXml());
                    }
                    else
                    {
                        control.FunctionBlockNode = canvasControl.CustomizableLogicTreeNode.AddFunctionBlock(FunctionBlockInfo, CustomizableLogicDef.FbTypes.MasterFbReference, GetLayoutXml());
                    }
                }
                else
                {
                    control.FunctionBlockNode = canvasControl.CustomizableLogicTreeNode.AddFunctionBlock(FunctionBlockInfo, CustomizableLogicDef.FbTypes.LocalFbInstance, GetLayoutXml());
                }

                // ファンクションブロックとタブページを相互参照関係にする
                if (control.FunctionBlockTabPage != null)
                {
                    control.FunctionBlockTabPage.FunctionBlockSymbol = control;
                }

                // A failed registration returns null instead of a control with no node.
                if (control.FunctionBlockNode == null)
                {
                    control = null;
                }
            }

            return control;
        }

        /// <summary>
        /// Returns the contents of the master FB file. It returns an empty builder when the master
        /// is not found or the read returns null.
        /// </summary>
        public override StringBuilder GetLayoutXml()
        {
            StringBuilder layoutXml = new StringBuilder();

            if (MasterFbInfo != null)
            {
                StringBuilder sbMasterFb = CustomizableLogicFunc.ReadStringFromFile(MasterFbInfo.FilePath);

                if (sbMasterFb != null)
                {
                    layoutXml = sbMasterFb;
                }
            }

            return layoutXml;
        }

        /// <summary>
        /// A copy is needed when the drop target itself, or any node in its used-node list, is a
        /// template that holds this master. The search stops at the first match.
        /// </summary>
        private bool IsCreateMaserFbCopy(CustomizableLogicMasterFbNode tvnMasterFbDropTo)
        {
            bool bMasterFbCopy = false;

            if (IsMaserFbUsed(tvnMasterFbDropTo))
            {
                bMasterFbCopy = true;
            }
            else
            {
                foreach (CustomizableLogicMasterFbNode tvnMasterFb in tvnMasterFbDropTo.GetUsedNodeList())
                {
                    if (IsMaserFbUsed(tvnMasterFb))
                    {
                        bMasterFbCopy = true;
                        break;
                    }
                }
            }

            return bMasterFbCopy;
        }

        /// <summary>
        /// Only template nodes count. The node and its child master FB nodes are compared by master
        /// GUID. For example, dropping master A onto template T whose child is A gives true.
        /// </summary>
        private bool IsMaserFbUsed(CustomizableLogicMasterFbNode tvnMasterFb)
        {
            bool bUsed = false;

            if (tvnMasterFb.IsTemplate)
            {
                List<CustomizableLogicMasterFbNode> tvnMasterFbList = ControlFunc.GetChildNodeList<CustomizableLogicMasterFbNode>(tvnMasterFb);
                tvnMasterFbList.Insert(0, tvnMasterFb);

                foreach (CustomizableLogicMasterFbNode tvnMaster in tvnMasterFbList)
                {
                    if (tvnMaster.FunctionBlockInfo.MasterGuid == MasterFbInfo.MasterGuid)
                    {
                        bUsed = true;
                        break;
                    }
                }
            }

            return bUsed;
        }
    }
}
