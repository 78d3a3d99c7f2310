using System;
using System.Windows.Forms;

namespace ALRIRIO.FormSource.CustomizedLogic.IncwerweWrite
{
    /// <summary>
    /// 書き込み停止ボタンクリック時のハンドラ
    /// </summary>
    public delegate void INVWriteStpButtonClickedHandler(Object sender, EventArgs e);
}
