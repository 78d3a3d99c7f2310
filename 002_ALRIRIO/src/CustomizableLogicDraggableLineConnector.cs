/*
 * Adds snapping to the draggable wrapper for a line end point. A move of the connector on its own
 * marks it as moved and tells the connector to redraw its line; group moves do neither. When such
 * a drag ends, a Connect1 or Connect5 end that belongs to a line looks for the nearest symbol on
 * its canvas and that symbol's nearest connection point. It drops its old connection if that point
 * differs, then connects and snaps to the new point when the direction fits.
 */
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// ドラッグ可能な線の端子。単独で移動したら線に通知して線を引き直す
    /// (一括移動のときはCustomizableLogicDraggableControlGroupが移動後にまとめて引き直す)。
    /// 線の始点・終点をシンボルの接続点の近くで離すとその接続点につなぎ、離れたところで離すと接続を外す
    /// </summary>
    public class CustomizableLogicDraggableLineConnector : CustomizableLogicDraggableControl
    {
        /// <summary>ドラッグ中に単独で移動したかどうか</summary>
        private bool m_bMoved = false;

        public CustomizableLogicDraggableLineConnector(CustomizableLogicLineConnector control)
            : base(control)
        {
        }

        /// <summary>
        /// 線の端子
        /// </summary>
        public new CustomizableLogicLineConnector Control
        {
            get { return base.Control as CustomizableLogicLineConnector; }
        }

        protected override void OnMoved(int nMoveX, int nMoveY, bool bMultipleMove)
        {
            if (!bMultipleMove && Control != null)
            {
                m_bMoved = true;
                Control.OnDragMoved(EventArgs.Empty);
            }
        }

        protected override void OnDragStart(object sender, MouseEventArgs e)
        {
            m_bMoved = false;
            base.OnDragStart(sender, e);
        }

        protected override void OnDragEnd(object sender, MouseEventArgs e)
        {
            base.OnDragEnd(sender, e);
            if (m_bMoved)
            {
                m_bMoved = false;
                ConnectToNearyConnectInfo();
            }
        }

        /// <summary>
        /// 線の始点・終点を近くの接続点(始点は右・上・下向き、終点は左向き)につなぎ直す
        /// </summary>
        private void ConnectToNearyConnectInfo()
        {
            CustomizableLogicLineConnector connector = Control;
            if (connector == null || connector.ParentLine == null
                || (connector.Kind != CustomizableLogicLineConnector.Kinds.Connect1 && connector.Kind != CustomizableLogicLineConnector.Kinds.Connect5))
            {
                return;
            }
            CustomizableLogicCanvasControl canvas = CommonParts.ControlFunc.FindParentControl<CustomizableLogicCanvasControl>(connector);
            if (canvas == null)
            {
                return;
            }
            CustomizableLogicSymbolControl symbol = canvas.FindNearyStepControl(connector.CenterLocation);
            CustomizableLogicConnectInfo connectInfo = (symbol != null) ? symbol.GetNearyConnectInfo(connector.CenterLocation) : null;
            if (connectInfo != null)
            {
                // Connect5 ends attach only to left-facing points, and Connect1 ends only to
                // points facing any other way. A mismatch counts as no point found.
                bool bLeft = (connectInfo.Direction == CustomizableLogicConnectInfo.Directions.Left);
                if (bLeft != (connector.Kind == CustomizableLogicLineConnector.Kinds.Connect5))
                {
                    connectInfo = null;
                }
            }
            // An existing, different connection is dropped even when no new point is found, so
            // letting go away from any symbol detaches the line end.
            if (connector.ConnectInfo != null && connector.ConnectInfo != connectInfo)
            {
                connector.ConnectInfo.Disconnect();
            }
            // The end snaps only if Connect accepts it; it then moves to the point's location and
            // OnDragMoved redraws its line.
            if (connectInfo != null && connectInfo.Connect(connector))
            {
                connector.CenterLocation = connectInfo.Location;
                connector.OnDragMoved(EventArgs.Empty);
            }
        }
    }
}
