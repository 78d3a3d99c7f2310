/*
 * Shows monitor values as a drawing label with the configured monitor value colour as foreground,
 * plus the caller's background and alignment.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// ロジック　基幹のモニタ値を表示するためのラベルクラス
    /// </summary>
    internal class CustomizableLogicMonitorValueLabel : CustomizableLogicDrawingLabel
    {
        public CustomizableLogicMonitorValueLabel(Color backColor, ContentAlignment eTextAlign)
            : base(backColor)
        {
            ForeColor = CustomizableLogicIni.MONITOR.MonitorValueRGB;
            TextAlign = eTextAlign;
        }
    }
}
