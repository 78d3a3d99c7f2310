/*
 * Builds the designer layout and shows the given text as the block's name label; the parameterless
 * constructor keeps the designer's label text.
 */
using System.Windows.Forms;

namespace ALRIRIO
{
    public partial class CustomizableLogicToolBoxBlock : UserControl
    {
        #region コンストラクタ

        public CustomizableLogicToolBoxBlock(string strBlockName)
        {
            this.InitializeComponent();
            this.label_BlockName.Text = strBlockName;
        }

        private CustomizableLogicToolBoxBlock()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
