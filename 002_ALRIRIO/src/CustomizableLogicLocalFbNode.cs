/*
 * Tree node for a local function block. It resolves its root as the tree view's local FB root node
 * and shows the local FB icon, or the locked variant when IsLocked, whether collapsed or expanded.
 * Drops are refused once the root's local FB instance count reaches the configured maximum. Adding
 * a child block is handed to the tree view's AddLocalFb, and Create builds a node and attaches it
 * under a parent through the shared AddNode helper, which CreateInstance reuses for undo and redo.
 */
namespace ALRIRIO
{
    public class CustomizableLogicLocalFbNode : CustomizableLogicFunctionBlockNode
    {
        public CustomizableLogicLocalFbNode(int nDepth)
            : base(nDepth)
        {
        }

        /// <summary>
        /// ルートノード
        /// </summary>
        protected override CustomizableLogicFunctionBlockRootNode FunctionBlockRootNode
        {
            get
            {
                // Returns null while the node is not attached to a tree view, so LocalFbRootNode
                // and CanDropFunctionBlock must cope with a missing root.
                if (CustomizableLogicTreeView == null)
                {
                    return null;
                }

                return CustomizableLogicTreeView.LocalFbRootNode;
            }
        }

        /// <summary>
        /// 折りたたみ時のアイコン
        /// </summary>
        protected override CustomizableLogicTreeView.Images CollapsedImage
        {
            get
            {
                if (IsLocked)
                {
                    return ALRIRIO.CustomizableLogicTreeView.Images.LocalFbLocked;
                }
                else
                {
                    return ALRIRIO.CustomizableLogicTreeView.Images.LocalFb;
                }
            }
        }

        /// <summary>
        /// 展開時のアイコン
        /// </summary>
        protected override CustomizableLogicTreeView.Images ExpandedImage
        {
            get
            {
                if (IsLocked)
                {
                    return ALRIRIO.CustomizableLogicTreeView.Images.LocalFbLocked;
                }
                else
                {
                    return ALRIRIO.CustomizableLogicTreeView.Images.LocalFb;
                }
            }
        }

        private CustomizableLogicLocalFbRootNode LocalFbRootNode
        {
            get
            {
                // The as-cast yields null when the root is not a local FB root, and
                // CanDropFunctionBlock then refuses the drop.
                return FunctionBlockRootNode as CustomizableLogicLocalFbRootNode;
            }
        }

        public override bool CanDropFunctionBlock(CustomizableLogicToolBoxFunctionBlock toolBoxFunctionBlock)
        {
            bool bCanDrop = base.CanDropFunctionBlock(toolBoxFunctionBlock);
            // The base result is only narrowed, never widened: a drop needs base approval and free
            // capacity, and with no root it is refused. Example: with MaxNumFB 10 and 9 instances
            // the drop is allowed; with 10 instances it is not.
            if (bCanDrop)
            {
                bCanDrop = false;
                if (LocalFbRootNode != null)
                {
                    bCanDrop = LocalFbRootNode.LocalFbInstanceCount < ALRIRIO.CustomizableLogicIni.CSTMINF.MaxNumFB;
                }
            }
            return bCanDrop;
        }

        public override CustomizableLogicFunctionBlockNode AddFunctionBlock(CustomizableLogicFunctionBlockInfo fbInfo, ALRIRIO.CustomizableLogicDef.FbTypes eAddFbType, System.Text.StringBuilder source)
        {
            return CustomizableLogicTreeView.AddLocalFb(this, fbInfo, eAddFbType, source);
        }

        /// <summary>
        /// このノードのプログラムを開く。
        /// </summary>
        /// <returns>成功すれば true。</returns>
        public override bool Open()
        {
            // There is nothing to load for this node type, so opening always reports success.
            return true;
        }

        /// <summary>
        /// （CustomizableLogicFunctionBlockNode.Undo/Redo用）元になったインスタンスを生成する。
        /// </summary>
        public override CustomizableLogicFunctionBlockNode CreateInstance(CustomizableLogicTreeNode tvnParent, CustomizableLogicFunctionBlockInfo fbInfo, int nDepth)
        {
            return Create(tvnParent, fbInfo, nDepth);
        }

        public static CustomizableLogicLocalFbNode Create(CustomizableLogicTreeNode tvnParent, CustomizableLogicFunctionBlockInfo fbInfo, int nDepth)
        {
            var tvnLocalFb = new CustomizableLogicLocalFbNode(nDepth);
            // AddNode links the new node under tvnParent with fbInfo; the node is returned so undo
            // and redo callers can keep hold of it.
            CustomizableLogicFunctionBlockNode.AddNode(tvnParent, tvnLocalFb, fbInfo);

            return tvnLocalFb;
        }
    }
}
