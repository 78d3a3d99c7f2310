/*
 * Lets the user tick which of five user-defined lists to write, and returns the choice as a bit
 * mask. OK is built with no dialog result and closes only through its click handler, which refuses
 * an empty selection. A dialog that ends with OK therefore reports at least one bit.
 */
using System;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// 書込むユーザ定義リスト (1～5) の選択。NSelectUserDef はリスト n をビット 1 &lt;&lt; (n-1) で表す
    /// (WrapFuncCode.getUserDefineBitArray と同じ並び)。1 つも選ばないと閉じない。
    /// </summary>
    public class Dialog_SelectWriteUserDef : Form
    {
        private const int USER_DEFINE_COUNT = 5;

        private readonly CheckBox[] checkBox_User;

        /// <param name="flg">未使用 (呼び出し側は false)</param>
        /// <param name="userDefineNames">リストの名前 (カンマ区切り 5 つ)</param>
        public Dialog_SelectWriteUserDef(bool flg, string userDefineNames)
        {
            // userDefineNames must not be null. If it doesn't split into exactly five parts, every
            // box falls back to "User1" to "User5"; for example, "A,B,C" gives three parts and all
            // default names.
            string[] names = userDefineNames.Split(',');
            checkBox_User = new CheckBox[USER_DEFINE_COUNT];
            for (int i = 0; i < USER_DEFINE_COUNT; i++)
            {
                string name = (names.Length == USER_DEFINE_COUNT) ? names[i] : "User" + (i + 1);
                checkBox_User[i] = DialogLayout.NewCheckBox(name, false);
            }
            Button button_OK = DialogLayout.NewButton(Resources.Str_ButtonOK, DialogResult.None);
            button_OK.Click += button_OK_Click;
            DialogLayout.Build(this, Resources.Str_INVWriteUserCode, checkBox_User,
                button_OK, DialogLayout.NewButton(Resources.Str_ButtonCancel, DialogResult.Cancel));
            // Enter goes through the same handler, so it can't bypass the empty-selection check.
            AcceptButton = button_OK;
        }

        /// <summary>選んだリストのビット</summary>
        public int NSelectUserDef
        {
            get
            {
                int bits = 0;
                for (int i = 0; i < USER_DEFINE_COUNT; i++)
                {
                    if (checkBox_User[i].Checked)
                    {
                        // Box i sets bit i; for example, ticking lists 1 and 3 gives 1 | 4 = 5.
                        bits |= 1 << i;
                    }
                }
                return bits;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (NSelectUserDef == 0)
            {
                Common.dispWarning(Resources.WarnMsg_ProhibitNoSelectUserDefine);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
