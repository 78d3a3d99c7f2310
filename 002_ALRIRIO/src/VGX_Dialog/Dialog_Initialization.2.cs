namespace VGX_Dialog
{
    public partial class Dialog_Initialization
    {
        /// <summary>
        /// ダイアログ表示前の初期化
        /// </summary>
        /// <param name="bCustomizableOnly">カスタマイズ機能のある機種だけ選択可能にする(VGI-238)</param>
        /// <returns>false:機種がない、または定義体が見つからない</returns>
        public bool InitDialog(bool bCustomizableOnly)
        {
            m_bCustomizableOnly = bCustomizableOnly;
            return (comboBox_Type.Items.Count > 0) && (filePath != "");
        }
    }
}
