/*
 * Supplies a DockPanelSuite theme that holds a skin and takes every pane part from another theme
 * except the pane caption, which it replaces with its own painter. The constructor copies each
 * factory from the given default theme's extender and then installs CaptionFactory. The dock panel
 * calls that factory for each pane, and each Caption reads its colours and font from the skin of
 * the panel's current theme when it measures and paints.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace ALRIRIO
{
    /// <summary>
    /// DockPanelSuite 3.x のテーマ。デザイナーのスキン(色)を持ち、ツールウィンドウのキャプションをその色で描く。
    /// ほかの部品は DockPanel の既定のもの
    /// </summary>
    internal class DockTheme : ThemeBase
    {
        /// <summary>
        /// defaultTheme must already carry its factories, because each one is copied by reference
        /// onto this theme's Extender; a factory reassigned on defaultTheme's extender afterwards
        /// is not picked up here.
        /// </summary>
        public DockTheme(ThemeBase defaultTheme, DockPanelSkin skin)
        {
            Skin = skin;
            DockPanelExtender from = defaultTheme.Extender;
            Extender.AutoHideStripFactory = from.AutoHideStripFactory;
            Extender.AutoHideWindowFactory = from.AutoHideWindowFactory;
            Extender.DockIndicatorFactory = from.DockIndicatorFactory;
            Extender.DockOutlineFactory = from.DockOutlineFactory;
            Extender.DockPaneFactory = from.DockPaneFactory;
            Extender.DockPaneSplitterControlFactory = from.DockPaneSplitterControlFactory;
            Extender.DockPaneStripFactory = from.DockPaneStripFactory;
            Extender.DockWindowFactory = from.DockWindowFactory;
            Extender.FloatWindowFactory = from.FloatWindowFactory;
            Extender.PaneIndicatorFactory = from.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = from.PanelIndicatorFactory;
            Extender.WindowSplitterControlFactory = from.WindowSplitterControlFactory;
            // Set last, this is the one factory not taken from defaultTheme, so every pane caption
            // becomes a Caption below.
            Extender.DockPaneCaptionFactory = new CaptionFactory();
        }

        private class CaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane)
            {
                return new Caption(pane);
            }
        }

        /// <summary>
        /// キャプション(スキンのツールウィンドウのキャプション色でタイトルを描く)
        /// </summary>
        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane)
            {
                // ResizeRedraw repaints the whole caption on resize so the gradient spans the new
                // width; double buffering with all painting in WM_PAINT suits OnPaint, which
                // covers the full client area.
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
                // Repaint when the pane gains or loses activation, because OnPaint picks the
                // active or inactive gradient from IsActivated.
                pane.IsActivatedChanged += (sender, e) => Invalidate();
            }

            private DockPaneStripSkin StripSkin
            {
                // Reads the skin of whatever theme the owning DockPanel holds at call time, so it
                // is this DockTheme's skin only while that panel uses this theme.
                get { return DockPane.DockPanel.Theme.Skin.DockPaneStripSkin; }
            }

            protected override int MeasureHeight()
            {
                // Caption height is the font's line height plus 6 pixels; a 13-pixel font gives
                // 19.
                return StripSkin.TextFont.Height + 6;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                DockPaneStripToolWindowGradient skin = StripSkin.ToolWindowGradient;
                TabGradient gradient = DockPane.IsActivated ? skin.ActiveCaptionGradient : skin.InactiveCaptionGradient;
                // LinearGradientBrush throws on an empty rectangle, so the fill is skipped while
                // the caption has zero width or height; the text is still drawn.
                if (ClientRectangle.Width > 0 && ClientRectangle.Height > 0)
                {
                    using (Brush brush = new LinearGradientBrush(ClientRectangle, gradient.StartColor, gradient.EndColor, gradient.LinearGradientMode))
                    {
                        e.Graphics.FillRectangle(brush, ClientRectangle);
                    }
                }
                // Text sits at the left, centred vertically, and ends in an ellipsis when it is
                // wider than the caption.
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, StripSkin.TextFont, ClientRectangle, gradient.TextColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
