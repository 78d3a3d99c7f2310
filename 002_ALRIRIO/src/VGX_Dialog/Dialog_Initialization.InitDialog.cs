/*
 * Prepares Dialog_Initialization before it is shown. It records the customizable-only flag and
 * looks up the definition file for the model selected in comboBox_Type. The full path is stored in
 * filePath, and the file name in label_NowFileData.
 */
using System.Text;

namespace VGX_Dialog
{
    public partial class Dialog_Initialization
    {
        /// <summary>
        /// ダイアログ表示前の初期化。選択中の機種の基本情報ファイル(定義体)を取得する
        /// </summary>
        /// <param name="bCustomizableOnly">カスタマイズ機能のある機種だけ選択可能にする</param>
        /// <returns>false:機種がない、または定義体が見つからない</returns>
        public bool InitDialog(bool bCustomizableOnly)
        {
            m_bCustomizableOnly = bCustomizableOnly;
            // With no model selected there is nothing to look up, and the flag is still recorded.
            if (comboBox_Type.SelectedIndex < 0)
            {
                return false;
            }

            byte[] s = new byte[500];
            int ret;
            unsafe
            {
                // The 500-byte buffer is pinned and passed as a char pointer for the lookup to
                // fill.
                fixed (byte* c = s) ret = ALRIRIO.API.Loader_Func_File_Search_Get(comboBox_Type.SelectedIndex, (char*)c);
            }
            // Only return code 13 makes this method return false.
            if (ret == 13/*wERR_FILE_MISSING*/)
            {
                return false;
            }
            filePath = Encoding.Default.GetString(s).Split('\0')[0];
            // Keeps the part after the last backslash, so "C:\a\b.csv" shows "b.csv".
            string[] temp = filePath.Split('\\');
            temp = temp[temp.Length - 1].Split('\0');
            label_NowFileData.Text = temp[0];
            return true;
        }
    }
}
