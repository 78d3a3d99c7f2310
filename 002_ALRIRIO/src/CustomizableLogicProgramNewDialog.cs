/*
 * Collects a name and an explanation for a new program under a program main node, without creating
 * the program itself. After OK, the caller reads ProgramName and Explanation. The name starts as
 * the node's default child name. OK is disabled while the name is empty. Clicking OK checks both
 * lengths and rejects a name already used by a child of the node.
 */
namespace ALRIRIO
{
    public partial class CustomizableLogicProgramNewDialog : CustomizableLogicPropertyDialog
    {
        /// <summary>
        /// Parent node that supplies the default name and is searched for duplicate names.
        /// </summary>
        private CustomizableLogicProgramMainNode m_tvnProgramMain;

        /// <summary>
        /// CustomizableLogicProgramNewDialogオブジェクトを初期化します。
        /// </summary>
        /// <param name="tvnProgramMain">CustomizableLogicProgramMainNodeオブジェクト。</param>
        public CustomizableLogicProgramNewDialog(CustomizableLogicProgramMainNode tvnProgramMain)
        {
            InitializeComponent();

            m_tvnProgramMain = tvnProgramMain;

            // MaxLength limits typing to the configured lengths, and CheckInputData checks the
            // lengths again when OK is clicked.
            textBox_Name.MaxLength = CustomizableLogicIni.CSTMINF.MaxPGName;
            textBox_Explanation.MaxLength = CustomizableLogicIni.CSTMINF.MaxExplanation;

            // Setting Text raises TextChanged, which runs UpdateUIMask, so OK starts enabled only
            // when the default name is not empty.
            textBox_Name.Text = m_tvnProgramMain.DefaultChildName;
        }

        /// <summary>
        /// プログラム名を取得します。
        /// </summary>
        public string ProgramName
        {
            get { return this.textBox_Name.Text; }
        }

        /// <summary>
        /// 説明を取得します。
        /// </summary>
        public string Explanation
        {
            get { return this.textBox_Explanation.Text; }
        }

        /// <summary>
        /// UIのマスクを更新します。
        /// </summary>
        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();

            this.textBox_Name.ReadOnly = this.ReadOnly;
            this.textBox_Explanation.ReadOnly = this.ReadOnly;

            // OK needs an editable dialog and a non-empty name. For example, clearing the name box
            // disables OK.
            button_OK.Enabled = !this.ReadOnly && !string.IsNullOrEmpty(textBox_Name.Text);
        }

        /// <summary>
        /// 入力されているデータが正しいか確認します。
        /// </summary>
        /// <returns>true：入力データが正しい、false：入力データが正しくない。</returns>
        private bool CheckInputData()
        {
            // プログラム名
            if (!CheckTextBoxInnerLength(textBox_Name))
                return false;

            // 説明
            if (!CheckTextBoxInnerLength(textBox_Explanation))
                return false;

            // プログラムの重複チェック
            if (m_tvnProgramMain.FindChildNode(textBox_Name.Text, null) != null)
            {
                Common.dispWarning(CustomizableLogicResources.Program_Name_Exists);
                CommonParts.ControlFunc.SetFocus(textBox_Name);
                return false;
            }

            return true;
        }

        /// <summary>
        /// OKボタンがクリックされた時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            if (!CheckInputData())
            {
                return;
            }

            // The dialog closes with OK only when all checks pass. The caller then reads
            // ProgramName and Explanation.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// TextChangedイベントです。
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void textBox_Name_TextChanged(object sender, System.EventArgs e)
        {
            // Re-evaluates the OK button after each edit to the name.
            UpdateUIMask();
        }
    }
}
