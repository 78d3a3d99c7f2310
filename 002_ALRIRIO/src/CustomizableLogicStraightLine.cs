/*
 * A straight-line control that draws one segment of a logic line on the canvas. It takes its
 * colour from the layout settings. It passes focus queries and key input to the owning line, and
 * when there is no owning line it returns false or does nothing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    public class CustomizableLogicStraightLine : ControlDesigner.StraightLine,
        ICustomizableLogicLinePartsControl, Interface.ISelectableContol
    {
        public enum Kinds : sbyte
        {
            First = 0,
            Second = 1,
            Third = 2
        }

        /// <summary>
        /// Owning line. It may be null, so every delegating member checks it first.
        /// </summary>
        private CustomizableLogicLine m_line;
        private bool m_bSelected = false;
        /// <summary>
        /// Stored by UpdateControl and passed back to it each time Selected changes.
        /// </summary>
        private bool m_bRedraw = true;

        public CustomizableLogicStraightLine(
          ControlDesigner.StraightLine.LineTypes type,
          Point pointLocation,
          int Length,
          short sLineWidth,
          CustomizableLogicLine line)
            : base(type, pointLocation, Length, sLineWidth)
        {
            this.BackColor = CustomizableLogicIni.LAYOUT.LineRGB;
            this.m_line = line;
        }

        public void Create(CustomizableLogicCanvasControl canvas)
        {
            // The segment appears on the canvas only after this adds it to the canvas controls.
            canvas.Controls.Add(this);
        }

        // 線の移動
        public void LineMove(int nMoveLengthX, int nMoveLengthY)
        {
            // Shifts by offsets, not to an absolute point. For example, (10, 5) moved by (3, -2)
            // goes to (13, 3).
            Location = new Point(Location.X + nMoveLengthX, Location.Y + nMoveLengthY);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region ICustomizableLogicLinePartsControl メンバ

        public Control Instance
        {
            get { return this; }
        }

        public bool Selected
        {
            get { return m_bSelected; }
            set
            {
                m_bSelected = value;
                UpdateControl(m_bRedraw);
            }
        }

        public bool IsFocused
        {
            get
            {
                if (this.m_line == null)
                {
                    return false;
                }
                return m_line.IsFocused;
            }
        }

        public CustomizableLogicLine ParentLine
        {
            get { return m_line; }
        }

        /// <summary>
        /// Only records the flag. It draws nothing itself.
        /// </summary>
        public void UpdateControl(bool bRedraw)
        {
            m_bRedraw = bRedraw;
        }

        /// <summary>
        /// Returns false when there is no owning line. Otherwise it returns whatever the line
        /// reports.
        /// </summary>
        public bool SendCmdKey(ref Message msg, Keys keyData)
        {
            bool nRet = false;

            if (m_line != null)
            {
                nRet = m_line.SendCmdKey(ref msg, keyData);
            }

            return nRet;
        }

        public void SendKeyEvent(KeyEventArgs e)
        {
            if (m_line != null)
            {
                m_line.SendKeyEvent(e);
            }
        }
        #endregion
    }
}
