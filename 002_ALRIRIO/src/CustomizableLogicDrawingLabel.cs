/*
 * Renders text into a caller-supplied bitmap through a fixed-size label that cuts long text with
 * an ellipsis. The font size can be changed while the family and style stay the same.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    internal class CustomizableLogicDrawingLabel : Label
    {
        public CustomizableLogicDrawingLabel(Color backColor)
        {
            AutoSize = false;
            //TextにSpaceが入ると正常な表示が出来ないので、WordWrapをしない設定ならば
            //部分表示(...)を行う設定とした。
            AutoEllipsis = true;
            BackColor = backColor;
        }

        /// <summary>
        /// 文字列セット
        /// </summary>
        public void DrawToBitmap(Bitmap bitmap, string strText)
        {
            Text = strText;
            // Paints at the label's own Location and Size, so the text lands on the bitmap where
            // the label sits.
            DrawToBitmap(bitmap, new Rectangle(Location, Size));
        }

        public void SetFontSize(float fFontSize)
        {
            Font oldFont = Font;
            Font = new Font(oldFont.FontFamily, fFontSize, oldFont.Style);
        }
    }
}
