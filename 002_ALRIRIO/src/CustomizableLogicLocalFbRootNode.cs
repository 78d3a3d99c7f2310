/*
 * Root tree node for local function blocks that counts its CustomizableLogicLocalFbNode children
 * and creates new ones with itself as parent.
 */
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
    public class CustomizableLogicLocalFbRootNode : CustomizableLogicFunctionBlockRootNode
    {
        /////////////////////////////////////////////////////////
        // プロパティ定義

        #region LocalFbInstanceCount
        /// <summary>
        /// LocalFBのインスタンス数を取得します
        /// </summary>
        public int LocalFbInstanceCount
        {
            // The count is of the list GetChildNodeList returns for the
            // CustomizableLogicLocalFbNode type.
            get { return this.GetChildNodeList<CustomizableLogicLocalFbNode>(0).Count; }
        }
        #endregion

        /////////////////////////////////////////////////////////
        // Public メソッド定義

        public override CustomizableLogicXmlNode CreateChildNode()
        {
            return CustomizableLogicLocalFbNode.Create(this, null, 1);
        }
    }
}
