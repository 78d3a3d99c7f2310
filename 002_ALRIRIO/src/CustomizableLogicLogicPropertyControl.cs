/*
 * Shows three read-only text rows in a fixed-height user control built in code: step number,
 * function code and function name. The constructor lays out rows 0 to 2 through AddRow.
 * FunctionCode and FunctionName read and write their text boxes directly. StepNo keeps its number
 * in a field and shows placeholder text for negative values.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// ロジックシンボルのプロパティダイアログ上部に表示する基本情報(ステップ番号、ファンクションコード、機能名)
    /// </summary>
    public class CustomizableLogicLogicPropertyControl : UserControl
    {
        private readonly TextBox textBox_StepNo = new TextBox();
        private readonly TextBox textBox_FunctionCode = new TextBox();
        private readonly TextBox textBox_FunctionName = new TextBox();

        /// <summary>ステップ番号(-1:未設定)</summary>
        private int m_nStepNo = -1;

        public CustomizableLogicLogicPropertyControl()
        {
            AddRow(0, CustomizableLogicResources.Assign_StepNo, textBox_StepNo);
            AddRow(1, CustomizableLogicResources.CompareResultFile_Column_FuncCode, textBox_FunctionCode);
            AddRow(2, CustomizableLogicResources.FunctionCode_Name, textBox_FunctionName);
            this.Size = new Size(300, 78);
        }

        private void AddRow(int nRow, string strCaption, TextBox textBox)
        {
            Label label = new Label();
            label.Text = strCaption;
            // Rows are 26 pixels apart, and each label sits 3 pixels below its text box so the
            // text lines up. For example, row 2 puts the box at y 52 and the label at y 55.
            label.Location = new Point(0, nRow * 26 + 3);
            label.Size = new Size(100, 20);
            textBox.ReadOnly = true;
            textBox.Location = new Point(104, nRow * 26);
            textBox.Size = new Size(190, 20);
            // The right anchor stretches the boxes when the control is widened, while the labels
            // keep their 100-pixel width.
            textBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.Controls.Add(label);
            this.Controls.Add(textBox);
        }

        /// <summary>
        /// ステップ番号(-1のときは未設定の表示)
        /// </summary>
        public int StepNo
        {
            get { return m_nStepNo; }
            set
            {
                m_nStepNo = value;
                // Any negative value shows the empty placeholder, while the getter still returns
                // the stored negative number.
                textBox_StepNo.Text = (value < 0) ? CustomizableLogicResources.Property_FunctionCodeEmpty : value.ToString();
            }
        }

        /// <summary>
        /// ファンクションコード
        /// </summary>
        public string FunctionCode
        {
            get { return textBox_FunctionCode.Text; }
            set { textBox_FunctionCode.Text = value; }
        }

        /// <summary>
        /// 機能名
        /// </summary>
        public string FunctionName
        {
            get { return textBox_FunctionName.Text; }
            set { textBox_FunctionName.Text = value; }
        }
    }
}
