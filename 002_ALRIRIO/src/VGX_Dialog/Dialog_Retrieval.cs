/*
 * Collects search conditions for function codes: the words to look for, whether they combine by
 * AND or OR, and whether letter case and full/half width must match. Each public property reads or
 * writes one control directly. A caller can therefore preload the last conditions before showing
 * the dialog and read them back afterwards. Nothing is validated here.
 */
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// ファンクションコードの検索条件 (検索文字、AND/OR、大文字小文字・全角半角の区別)。
    /// </summary>
    public class Dialog_Retrieval : Form
    {
        private readonly TextBox textBox_Retrieval;
        private readonly RadioButton radioButton_AND;
        private readonly RadioButton radioButton_OR;
        private readonly CheckBox checkBox_Capital;
        private readonly CheckBox checkBox_Type;

        public Dialog_Retrieval()
        {
            textBox_Retrieval = new TextBox();
            textBox_Retrieval.Width = 300;
            radioButton_AND = DialogLayout.NewRadioButton(Resources.Str_Retrieval_AND);
            radioButton_OR = DialogLayout.NewRadioButton(Resources.Str_Retrieval_OR);
            // The two radio buttons go into their own auto-sized panel, which lays them out side
            // by side, apart from the check boxes.
            FlowLayoutPanel andOr = new FlowLayoutPanel();
            andOr.AutoSize = true;
            andOr.Controls.Add(radioButton_AND);
            andOr.Controls.Add(radioButton_OR);
            // Both check boxes start cleared; other defaults have to be set through
            // CheckBoxCapital and CheckBoxType.
            checkBox_Capital = DialogLayout.NewCheckBox(Resources.Str_Retrieval_MatchCase, false);
            checkBox_Type = DialogLayout.NewCheckBox(Resources.Str_Retrieval_MatchWidth, false);
            // The buttons carry the results OK and Cancel, which the caller checks to decide
            // whether to use the conditions.
            DialogLayout.Build(this, Resources.Str_Retrieval,
                new Control[] { DialogLayout.NewLabel(Resources.Str_Retrieval_Words), textBox_Retrieval, andOr, checkBox_Capital, checkBox_Type },
                DialogLayout.NewButton(Resources.Str_ButtonOK, DialogResult.OK),
                DialogLayout.NewButton(Resources.Str_ButtonCancel, DialogResult.Cancel));
        }

        /// <summary>検索文字</summary>
        public string TextBoxRetrieval
        {
            get { return textBox_Retrieval.Text; }
            set { textBox_Retrieval.Text = value; }
        }

        /// <summary>AND 検索</summary>
        public bool RadioButtonAND
        {
            get { return radioButton_AND.Checked; }
            set { radioButton_AND.Checked = value; }
        }

        /// <summary>OR 検索</summary>
        public bool RadioButtonOR
        {
            get { return radioButton_OR.Checked; }
            set { radioButton_OR.Checked = value; }
        }

        /// <summary>大文字と小文字を区別する</summary>
        public bool CheckBoxCapital
        {
            get { return checkBox_Capital.Checked; }
            set { checkBox_Capital.Checked = value; }
        }

        /// <summary>全角と半角を区別する</summary>
        public bool CheckBoxType
        {
            get { return checkBox_Type.Checked; }
            set { checkBox_Type.Checked = value; }
        }
    }
}
