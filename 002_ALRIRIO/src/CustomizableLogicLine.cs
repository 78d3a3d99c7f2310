/*
 * Draws one connection on a logic canvas as an orthogonal path: horizontal from end point 1 to
 * point 2, vertical from point 2 to point 4, then horizontal from point 4 to end point 5. Five
 * draggable handles sit on those points and on the vertical run's midpoint. ConnectLineCalc
 * derives the full point set, the segment lengths and the 100% copies from whichever points are
 * known, and ConnectLineResize with ConnecterReSet pushes that geometry into the segment and
 * handle controls. Handle drags come back through DragMove into MoveConnector. Zoom, undo and redo
 * rebuild view points from the stored 100% copies, and XML reading depends on the element order
 * WriteXml uses.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace ALRIRIO
{
    public class CustomizableLogicLine : IDisposable, ICustomizableLogicUndoTarget, Interface.ISelectable
    {
        public const string XML_TAG_LINE = "Line";
        /// <summary>
        /// Indexes into m_aLineControl: L1 is the first horizontal run from point 1, L2 the
        /// vertical run from point 2, and L3 the last horizontal run ending at point 5.
        /// </summary>
        private const int
            LINE_CONTROL_COUNT = 3,
            L1 = 0,
            L2 = 1,
            L3 = 2;
        /// <summary>
        /// Indexes into m_aConnector. C1 and C5 are the line's ends and the only handles whose
        /// terminal links are released, saved and paired. C2 and C4 sit on the corners at points 2
        /// and 4, and C3 sits halfway along the vertical run.
        /// </summary>
        private const int
            CONNECTOR_COUNT = 5,
            C1 = 0,
            C2 = 1,
            C3 = 2,
            C4 = 3,
            C5 = 4;
        private const int
            P1 = 0,
            P2 = 1,
            P3 = 4;
        private const Int16 CONNECTOR_ICON_SIZE = 10;
        private const string XML_TAG_LINE_ID = "LineID";
        private const string XML_TAG_POINTS = "Points";
        private const string XML_TAG_CONNECTORS = "Connectors";
        
        /// <summary>
        /// May be null; DisplayScale, the key forwarding and OnBufferRemoved all check for that
        /// before using it.
        /// </summary>
        private CustomizableLogicCanvasControl m_canvas = null;
        /// <summary>
        /// Stays -1 until RenumberLineId or ReadXml assigns a value; the constructor never sets it,
        /// so a new or cloned line carries -1.
        /// </summary>
        private long m_lLineId = -1;
        private CustomizableLogicStraightLine[] m_aLineControl = new CustomizableLogicStraightLine[LINE_CONTROL_COUNT];
        private CustomizableLogicLineConnector[] m_aConnector = new CustomizableLogicLineConnector[CONNECTOR_COUNT];
        /// <summary>
        /// Holds all eight parts, the three segments followed by the five handles, so that
        /// selection, redraw and logical deletion treat them alike; Dispose empties it.
        /// </summary>
        private List<ICustomizableLogicLinePartsControl> m_linePartsList = new List<ICustomizableLogicLinePartsControl>();
        /// <summary>
        /// Scale-independent (100%) copies of points 1, 2 and 5. Point 4 has none, because whenever
        /// the path is rebuilt from stored points it takes point 2's X and point 5's Y.
        /// </summary>
        private Point
            m_pointBase1_100,
            m_pointBase2_100,
            m_pointBase5_100;
        /// <summary>
        /// Current corners in view coordinates at the canvas's present scale; these are what the
        /// segment and handle controls are laid out from.
        /// </summary>
        private Point
            m_pointBase1,
            m_pointBase2,
            m_pointBase4,
            m_pointBase5;
        /// <summary>
        /// Signed run lengths: point2.X − point1.X, point4.Y − point2.Y and point5.X − point4.X.
        /// They are negative when the path runs leftward or upward, which ConnectLineResize
        /// compensates for on the horizontal runs.
        /// </summary>
        private int
            m_nBase1_length,
            m_nBase2_length,
            m_nBase3_length;
        /// <summary>
        /// Last handle centres that MoveConnector or StraightlineRefresh acted on, so repeated
        /// events at an unchanged position do nothing. They start at (0,0).
        /// </summary>
        private Point
            m_pointResume1,
            m_pointResume2,
            m_pointResume3,
            m_pointResume4,
            m_pointResume5;
        /// <summary>
        /// Cursor telling ReadPointXml and ReadConnectorXml which handle the next XML element
        /// belongs to; -1 means no further element is expected.
        /// </summary>
        private int m_nConnectorIndex = -1;
        /// <summary>
        /// Set by CreateSnapshot and read by CopySnapshot, which needs it to be non-null.
        /// </summary>
        private CustomizableLogicLineUndoSnapshot m_undoSnapshot = null;

        /// <summary>
        /// Builds the geometry first, then the three segments from it, then the five handles, then
        /// places the handles, and only then hooks a terminal, because Connect needs Connector1 or
        /// Connector5 to exist. point4 is handed to ConnectLineCalc as its point5, so it is the far
        /// end of the line.
        /// </summary>
        public CustomizableLogicLine(
            CustomizableLogicCanvasControl canvas,
            Point? point1,
            Point? point2,
            Point? point4,
            CustomizableLogicConnectInfo connectinfo)
        {
            m_canvas = canvas;
            CustomizableLogicConnectInfo connectInfoIn = null;
            CustomizableLogicConnectInfo connectInfoOut = null;
            // Only a line started from one end attaches to that end's terminal. A start-only line
            // takes connectinfo for Connector1 when it faces Right, Bottom or Top, and an end-only
            // line takes it for Connector5 only when it faces Left; any other combination draws
            // the line without connecting it.
            if (point1 != null && point4 == null && connectinfo != null)
            {
                if (connectinfo.Direction == CustomizableLogicConnectInfo.Directions.Right
                    || connectinfo.Direction == CustomizableLogicConnectInfo.Directions.Bottom
                    || connectinfo.Direction == CustomizableLogicConnectInfo.Directions.Top)
                {
                    connectInfoIn = connectinfo;
                }
            }
            else if (point1 == null && point4 != null && connectinfo != null)
            {
                if (connectinfo.Direction == CustomizableLogicConnectInfo.Directions.Left)
                {
                    connectInfoOut = connectinfo;
                }
            }
            // The same info is passed as both input and output. ConnectLineCalc reads infoIn only
            // when just point1 is given and infoOut only when just the end point is given, so
            // those two cases need a non-null connectinfo.
            ConnectLineCalc(point1, point2, point4, connectinfo, connectinfo);
            // Each segment starts from its computed anchor and signed length; only
            // ConnectLineResize later switches the anchors for right-to-left paths.
            m_aLineControl[L1] = new CustomizableLogicStraightLine(
                ControlDesigner.StraightLine.LineTypes.Horizontal, m_pointBase1, m_nBase1_length, LineWidth, this);
            m_aLineControl[L2] = new CustomizableLogicStraightLine(
                ControlDesigner.StraightLine.LineTypes.Vertical, m_pointBase2, m_nBase2_length, LineWidth, this);
            m_aLineControl[L3] = new CustomizableLogicStraightLine(
                ControlDesigner.StraightLine.LineTypes.Horizontal, m_pointBase4, m_nBase3_length, LineWidth, this);
            // Each segment forwards mouse movement so that hovering re-places the handles, and
            // each shares the canvas's line context menu.
            foreach (CustomizableLogicStraightLine line in m_aLineControl)
            {
                m_linePartsList.Add(line);
                line.MouseMove += new MouseEventHandler(ConnectLine_MouseMove);
                line.ContextMenuStrip = m_canvas.ContextMenuStrip_Line;
                line.Visible = true;
            }
            m_aConnector[C1] = new CustomizableLogicLineConnector(
                CustomizableLogicLineConnector.Kinds.Connect1, this);
            m_aConnector[C2] = new CustomizableLogicLineConnector(
                CustomizableLogicLineConnector.Kinds.Connect2, this);
            m_aConnector[C3] = new CustomizableLogicLineConnector(
                CustomizableLogicLineConnector.Kinds.Connect3, this);
            m_aConnector[C4] = new CustomizableLogicLineConnector(
                CustomizableLogicLineConnector.Kinds.Connect4, this);
            m_aConnector[C5] = new CustomizableLogicLineConnector(
                CustomizableLogicLineConnector.Kinds.Connect5, this);
            // Each handle reports drags through DragMove, which ends in MoveConnector, and uses
            // the same context menu as the segments.
            foreach (CustomizableLogicLineConnector picture in m_aConnector)
            {
                m_linePartsList.Add(picture);
                picture.DragMove += new CustomizableLogicLineConnector.DragMoveEventHandler(ConnectPicture_DragMove);
                picture.ContextMenuStrip = m_canvas.ContextMenuStrip_Line;
                UpdateControl(true);
                
            }
            // Runs once all five handles exist, because handle 3 is placed from the already placed
            // handles 2 and 4.
            ConnecterReSet();
            if (connectInfoIn != null)
            {
                connectInfoIn.Connect(Connector1);
            }
            if (connectInfoOut != null)
            {
                connectInfoOut.Connect(Connector5);
            }
        }

        public long LineId
        {
            get
            {
                return m_lLineId;
            }
        }
        #region IFocusable メンバ

        /// <summary>
        /// True as soon as any one of the eight parts is selected. With the list empty, as after
        /// Dispose, it is false.
        /// </summary>
        public bool IsFocused
        {
            get
            {
                foreach (ICustomizableLogicLinePartsControl control in m_linePartsList)
                {
                    if (control.Selected)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #endregion
        #region 座標変更用プロパティ

        /// <summary>
        /// Returns the live array rather than a copy, so callers see slots that Dispose has set to
        /// null.
        /// </summary>
        public CustomizableLogicLineConnector[] Connectors
        {
            get
            {
                return m_aConnector;
            }
        }

        public CustomizableLogicLineConnector Connector1
        {

            get
            {
                return m_aConnector[C1];
            }
        }

        public CustomizableLogicLineConnector Connector2
        {
            get
            {
                return m_aConnector[C2];
            }
        }

        public CustomizableLogicLineConnector Connector3
        {

            get
            {
                return m_aConnector[C3];
            }
        }

        public CustomizableLogicLineConnector Connector4
        {

            get
            {
                return m_aConnector[C4];
            }
        }

        public CustomizableLogicLineConnector Connector5
        {

            get
            {
                return m_aConnector[C5];
            }
        }


        /// <summary>
        /// Centre of handle 1; MoveConnector compares this value with the remembered one and feeds
        /// it back into ConnectLineResize.
        /// </summary>
        public Point LocationPoint1
        {
            get
            {
                return m_aConnector[C1].CenterLocation;
            }
        }

        public Point LocationPoint2
        {
            get
            {
                return m_aConnector[C2].CenterLocation;
            }
        }

        public Point LocationPoint3
        {
            get
            {
                return m_aConnector[C3].CenterLocation;
            }
        }

        public Point LocationPoint4
        {
            get
            {
                return m_aConnector[C4].CenterLocation;
            }
        }
        public Point LocationPoint5
        {
            get
            {
                return m_aConnector[C5].CenterLocation;
            }
        }
        public CustomizableLogicStraightLine[] LineControls
        {
            get
            {
                return m_aLineControl;
            }
        }
        public CustomizableLogicStraightLine LineFirst
        {
            get
            {
                return m_aLineControl[L1];
            }
        }
        public CustomizableLogicStraightLine LineSecond
        {
            get
            {
                return m_aLineControl[L2];
            }
        }
        public CustomizableLogicStraightLine LineThird
        {
            get
            {
                return m_aLineControl[L3];
            }
        }
        /// <summary>
        /// Smaller of the two end handles' centre Y values, where the centre is Location.Y plus
        /// half the Height; the corner and middle handles are not considered. For example, ends at
        /// Y 40 and 90 with height 10 give 45.
        /// </summary>
        public int TopCenterPoint
        {
            get
            {
                Point point1 = this.Connector1.Location;
                point1.Y += this.Connector1.Height / 2;
                Point point2 = this.Connector5.Location;
                point2.Y += this.Connector5.Height / 2;
                if (point1.Y < point2.Y)
                {
                    return point1.Y;
                }
                return point2.Y;
            }
        }
        /// <summary>
        /// Same rule as TopCenterPoint on the X axis: handle Location.X plus half its Width, taking
        /// the smaller of the two ends.
        /// </summary>
        public int LeftCenterPoint
        {
            get
            {
                Point point1 = this.Connector1.Location;
                point1.X += this.Connector1.Width / 2;
                Point point2 = this.Connector5.Location;
                point2.X += this.Connector5.Width / 2;
                if (point1.X < point2.X)
                {
                    return point1.X;
                }
                return point2.X;
            }
        }
        /// <summary>
        /// The bounding edges come from the two end handles only, so a middle run dragged outside
        /// them is not included in Top, Left, Bottom or Right.
        /// </summary>
        public int Top
        {
            get
            {
                int top = this.Connector1.Location.Y;
                if (top > this.Connector5.Location.Y)
                {
                    top = this.Connector5.Location.Y;
                }
                return top;
            }
        }
        public int Left
        {
            get
            {
                int left = this.Connector1.Location.X;
                if (left > this.Connector5.Location.X)
                {
                    left = this.Connector5.Location.X;
                }
                return left;
            }
        }
        /// <summary>
        /// Lower edge of the lower end handle. For example, handle 1 at Y 40 and handle 5 at Y 90,
        /// both 10 high, give max(50, 100) = 100.
        /// </summary>
        public int Bottom
        {
            get
            {
                int top = this.Connector1.Location.Y + this.Connector1.Height;
                int bottom = this.Connector5.Location.Y + this.Connector5.Height;
                if (top > bottom)
                {
                    return top;
                }
                return bottom;
            }
        }
        public int Right
        {
            get
            {
                int left = this.Connector1.Location.X + this.Connector1.Width;
                int right = this.Connector5.Location.X + this.Connector5.Width;
                if (left > right)
                {
                    return left;
                }
                return right;
            }
        }
        public Point Location
        {
            get
            {
                return new Point(this.Left, this.Top);
            }
        }
        /// <summary>
        /// Spans the end handles' outer edges. For example, Left 95, Right 305, Top 45 and Bottom
        /// 155 give 210 × 110.
        /// </summary>
        public Size Size
        {
            get
            {
                return new Size(this.Right - this.Left, this.Bottom - this.Top);
            }
        }
        #endregion
        #region ISelectable 実装
        /// <summary>
        /// Reading is true when any part is selected; writing applies the value to every part, with
        /// no part left out.
        /// </summary>
        public bool Selected
        {
            get
            {
                return IsFocused;
            }
            set
            {
                SetSelected(value, null);
            }
        }
        /// <summary>
        /// 削除の Undo の可否を返す
        /// </summary>
        /// <returns>Undo 可能の場合は true, それ以外は false</returns>
        public bool IsPossibleUndoDeleted
        {
            // A line can be restored by undo exactly when it is logically deleted as judged by
            // IsLogicalDeleted.
            get
            {
                return IsLogicalDeleted;
            }
        }
        #endregion
        #region プライベートプロパティ
        private int GridLength
        {
            get
            {
                return CustomizableLogicIni.LAYOUT.GridLength;
            }
        }
        private Int16 LineWidth
        {
            get
            {
                return (Int16)CustomizableLogicIni.LAYOUT.LineWidth;
            }
        }
        /// <summary>
        /// Falls back to 100, the scale the *_100 fields are stored at, when the line has no
        /// canvas.
        /// </summary>
        private int DisplayScale
        {
            get
            {
                if (m_canvas == null)
                {
                    return 100;
                }
                return m_canvas.DisplayScale;
            }
        }
        /// <summary>
        /// 論理的に削除したオブジェクトかどうかを判定する
        /// </summary>
        /// <returns>論理的に削除したオブジェクトなら true, それ以外は false</returns>
        private bool IsLogicalDeleted
        {
            get
            {
                //タブページ自体が論理的に削除されているなら true
                if (m_canvas != null && m_canvas.ParentTabPage != null && m_canvas.ParentTabPage.IsPossibleUndoDeleted)
                {
                    return true;
                }
                //まだどれかのラインパーツが見えているなら false
                foreach (ICustomizableLogicLinePartsControl control in m_linePartsList)
                {
                    if (control.Instance.Visible || control.Instance.Enabled)
                    {
                        return false;
                    }
                }
                // Also reached when the parts list is empty, as after Dispose, so a disposed line
                // reports itself as deleted.
                return true;
            }
        }
        #endregion
        #region パブリック メソッド

        /// <summary>
        /// 表示可能な状態で生成する
        /// </summary>
        /// <param name="canvas">ラインのキャンパス</param>
        public void Create(CustomizableLogicCanvasControl canvas)
        {
            // Segments create their controls on the given canvas and handles register their drag
            // helpers with it. BringToFront then stacks the handles above the segments.
            m_aLineControl[L1].Create(canvas);
            m_aLineControl[L2].Create(canvas);
            m_aLineControl[L3].Create(canvas);
            foreach (CustomizableLogicLineConnector picture in m_aConnector)
            {
                canvas.RegistDraggableControl(picture.Draggable);
            }
            BringToFront();
        }

        /// <summary>
        /// 拡大縮小率が変わった場合に呼ぶ
        /// </summary>
        public void ScaleChange()
        {
            // Uses the scale the canvas currently reports.
            ScaleChange(DisplayScale);
        }
        /// <summary>
        /// 拡大縮小率が変わった場合に呼ぶ
        /// </summary>
        public void ScaleChange(int nScale)
        {
            // Handles are rescaled first, so that the centring ConnecterReSet does inside
            // ConnectLineResize, which subtracts half of each handle's size, sees them after the
            // change.
            foreach (CustomizableLogicLineConnector picture in m_aConnector)
            {
                picture.ConnecterScaleChange(nScale);
            }
            // View points are rebuilt from the 100% copies rather than scaled from the old view
            // points, so the result depends only on the stored copies and the new scale and not on
            // earlier zoom steps. Point 4 is then re-derived inside ConnectLineCalc.
            m_pointBase1 = CustomizableLogicFunc.Convert_ViewPoint(m_pointBase1_100, nScale);
            m_pointBase2 = CustomizableLogicFunc.Convert_ViewPoint(m_pointBase2_100, nScale);
            m_pointBase5 = CustomizableLogicFunc.Convert_ViewPoint(m_pointBase5_100, nScale);
            ConnectLineResize(m_pointBase1, m_pointBase2, m_pointBase5);
        }
        
        /// <summary>
        /// 1, 2, 3, 4, 5 を指定できる。他はｔ起動点とみなして1を指定したこととなる。
        /// </summary>
        /// <param name="point1">端点1</param>
        /// <param name="point2">端点2</param>
        /// <param name="point5">端点5</param>
        /// <param name="infoIn">入力部の端子</param>
        /// <param name="infoOut">出力部の端子</param>
        public void ConnectLineCalc(Point? point1, Point? point2, Point? point5
            , CustomizableLogicConnectInfo infoIn, CustomizableLogicConnectInfo infoOut)
        {
            // Start-only case: the far end is placed two grid lengths away in the direction the
            // start terminal faces. With GridLength 10 and point 1 at (100,50), Right gives points
            // 2 and 4 at (110,50) and point 5 at (120,50). Top keeps point 2 at (100,50) and puts
            // points 4 and 5 at (100,30), so both horizontal runs have length 0 and the vertical
            // run is -20.
            if(point1 != null && point2 == null && point5 == null)
            {
                m_pointBase1 = CustomizableLogicFunc.Convert_ViewPointWithGrid(point1.Value, DisplayScale);
                switch (infoIn.Direction)
                {
                case CustomizableLogicConnectInfo.Directions.Right:
                    m_pointBase2 = new Point(m_pointBase1.X + GridLength, m_pointBase1.Y);
                    m_pointBase4 = new Point(m_pointBase1.X + GridLength, m_pointBase1.Y);
                    m_pointBase5 = new Point(m_pointBase1.X + GridLength * 2, m_pointBase1.Y);
                    break;
                case CustomizableLogicConnectInfo.Directions.Top:
                    m_pointBase2 = new Point(m_pointBase1.X, m_pointBase1.Y);
                    m_pointBase4 = new Point(m_pointBase1.X, m_pointBase1.Y - GridLength * 2);
                    m_pointBase5 = new Point(m_pointBase1.X, m_pointBase1.Y - GridLength * 2);
                    break;
                case CustomizableLogicConnectInfo.Directions.Bottom:
                    m_pointBase2 = new Point(m_pointBase1.X, m_pointBase1.Y);
                    m_pointBase4 = new Point(m_pointBase1.X, m_pointBase1.Y + GridLength * 2);
                    m_pointBase5 = new Point(m_pointBase1.X, m_pointBase1.Y + GridLength * 2);
                    break;
                case CustomizableLogicConnectInfo.Directions.Left:
                    m_pointBase2 = new Point(m_pointBase1.X - GridLength, m_pointBase1.Y);
                    m_pointBase4 = new Point(m_pointBase1.X - GridLength, m_pointBase1.Y);
                    m_pointBase5 = new Point(m_pointBase1.X - GridLength * 2, m_pointBase1.Y);
                    break;
                // Any other direction leaves points 2, 4 and 5 as they were, yet the lengths and
                // 100% copies below are still recomputed from them.
                default:
                    //設定の必要無し
                    break;
                }
            }
            else if(point1 == null && point2 == null && point5 != null)
            {
                // End-only case, mirroring the start-only one: point 1 goes two grid lengths from
                // point 5 on the side its terminal faces. For example, Left with point 5 at
                // (200,80) and GridLength 10 puts point 1 at (180,80) and points 2 and 4 at
                // (190,80).
                m_pointBase5 = CustomizableLogicFunc.Convert_ViewPointWithGrid(point5.Value, DisplayScale);
                switch (infoOut.Direction)
                {
                case CustomizableLogicConnectInfo.Directions.Left:
                    m_pointBase1 = new Point(m_pointBase5.X - GridLength * 2, m_pointBase5.Y);
                    m_pointBase2 = new Point(m_pointBase5.X - GridLength, m_pointBase5.Y);
                    m_pointBase4 = new Point(m_pointBase5.X - GridLength, m_pointBase5.Y);
                    break;
                case CustomizableLogicConnectInfo.Directions.Top:
                    m_pointBase1 = new Point(m_pointBase5.X, m_pointBase5.Y - GridLength * 2);
                    m_pointBase2 = new Point(m_pointBase5.X, m_pointBase5.Y - GridLength);
                    m_pointBase4 = new Point(m_pointBase5.X, m_pointBase5.Y - GridLength);
                    break;
                case CustomizableLogicConnectInfo.Directions.Bottom:
                    m_pointBase1 = new Point(m_pointBase5.X, m_pointBase5.Y + GridLength * 2);
                    m_pointBase2 = new Point(m_pointBase5.X, m_pointBase5.Y + GridLength);
                    m_pointBase4 = new Point(m_pointBase5.X, m_pointBase5.Y + GridLength);
                    break;
                case CustomizableLogicConnectInfo.Directions.Right:
                    m_pointBase1 = new Point(m_pointBase5.X + GridLength * 2, m_pointBase5.Y);
                    m_pointBase2 = new Point(m_pointBase5.X + GridLength, m_pointBase5.Y);
                    m_pointBase4 = new Point(m_pointBase5.X + GridLength, m_pointBase5.Y);
                    break;
                default:
                    //設定の必要無し
                    break;
                }
            }
            else if(point1 != null && point2 == null && point5 != null)
            {
                // Both ends known: the vertical run sits halfway across at point 1's height. Point
                // 1 (100,50) and point 5 (300,150) give point 2 (200,50) and point 4 (200,150),
                // each run 100 long; the integer division truncates toward zero.
                m_pointBase1 = CustomizableLogicFunc.Convert_ViewPointWithGrid(point1.Value, DisplayScale);
                m_pointBase5 = CustomizableLogicFunc.Convert_ViewPointWithGrid(point5.Value, DisplayScale);
                m_pointBase2 = new Point((m_pointBase1.X + m_pointBase5.X) / 2, m_pointBase1.Y);
                m_pointBase4 = new Point(m_pointBase2.X, m_pointBase5.Y);
            }
            else if(point1 != null && point2 != null && point5 != null)
            {
                // All three points given: point 2 is kept as passed, including its Y, and only
                // point 4 is derived.
                m_pointBase1 = CustomizableLogicFunc.Convert_ViewPointWithGrid(point1.Value, DisplayScale);
                m_pointBase2 = CustomizableLogicFunc.Convert_ViewPointWithGrid(point2.Value, DisplayScale);
                m_pointBase5 = CustomizableLogicFunc.Convert_ViewPointWithGrid(point5.Value, DisplayScale);
                m_pointBase4 = new Point(m_pointBase2.X, m_pointBase5.Y);
            }
            else
            {
                // Any other combination, such as point 2 without both ends or no points at all,
                // changes nothing, including the lengths and the 100% copies.
                return;
            }
            // Lengths are measured in view coordinates, so they change with the zoom while the
            // 100% copies do not.
            m_nBase1_length = PointRangeX(m_pointBase1, m_pointBase2);
            m_nBase2_length = PointRangeY(m_pointBase2, m_pointBase4);
            m_nBase3_length = PointRangeX(m_pointBase4, m_pointBase5);
            
            // The 100% copies are refreshed after every successful calculation, which is what lets
            // ScaleChange, CreateClone and the undo hooks rebuild the line later.
            m_pointBase1_100 = CustomizableLogicFunc.Convert_GridPoint(m_pointBase1, DisplayScale);
            m_pointBase2_100 = CustomizableLogicFunc.Convert_GridPoint(m_pointBase2, DisplayScale);
            m_pointBase5_100 = CustomizableLogicFunc.Convert_GridPoint(m_pointBase5, DisplayScale);
        }
        
        /// <summary>
        /// Clone を作る
        /// </summary>
        /// <param name="canvasLabel">複製先のキャンパス</param>
        /// <returns>複製したライン</returns>
        public CustomizableLogicLine CreateClone(CustomizableLogicCanvasControl canvasLabel)
        {
            // Passes the three stored 100% points, converted to the target canvas's scale, through
            // the constructor's all-points case. Because no connect info is given, the clone is
            // attached to no terminal, and its id stays -1 until renumbered.
            return new CustomizableLogicLine(
                canvasLabel
                , CustomizableLogicFunc.Convert_ViewPoint(m_pointBase1_100,canvasLabel.DisplayScale)
                , CustomizableLogicFunc.Convert_ViewPoint(m_pointBase2_100, canvasLabel.DisplayScale)
                , CustomizableLogicFunc.Convert_ViewPoint(m_pointBase5_100, canvasLabel.DisplayScale)
                , null);
        }
        /// <summary>
        /// Clone を作る
        /// </summary>
        /// <returns>複製したライン</returns>
        public CustomizableLogicLine CreateClone()
        {
            // Clones onto this line's own canvas at that canvas's scale.
            return CreateClone(m_canvas);
        }
        
        /// <summary>
        /// 端子のポジションが変わったら呼ぶ
        /// </summary>
        public void StraightlineRefresh(bool midpointOccur)
        {
            // Only the end handles are checked; if neither centre has moved since the last
            // refresh, the call does nothing. Otherwise the base points are read back from the
            // handles themselves.
            if(m_pointResume1 != this.Connector1.CenterLocation
                || m_pointResume5 != this.Connector5.CenterLocation)
            {
                m_pointBase1 = Connector1.CenterLocation;
                m_pointBase1_100 = CustomizableLogicFunc.Convert_GridPoint(m_pointBase1, DisplayScale);
                m_pointBase5 = Connector5.CenterLocation;
                m_pointBase5_100 = CustomizableLogicFunc.Convert_GridPoint(m_pointBase5, DisplayScale);
                // With midpointOccur, handle 2's centre is kept as point 2. Without it,
                // ConnectLineCalc puts point 2 at the halfway X on point 1's height, and any
                // custom middle position is lost.
                if (midpointOccur)
                {
                    m_pointBase2 = Connector2.CenterLocation;
                    m_pointBase2_100 = CustomizableLogicFunc.Convert_GridPoint(m_pointBase2, DisplayScale);
                    ConnectLineResize(m_pointBase1, m_pointBase2, m_pointBase5);
                }
                else
                {
                    ConnectLineResize(m_pointBase1, null, m_pointBase5);
                }
                // Remembered so that a repeat call with the same end positions is a no-op.
                m_pointResume1 = this.Connector1.CenterLocation;
                m_pointResume5 = this.Connector5.CenterLocation;
            }
        }
        /// <summary>
        /// Translates the line by a view delta and a separate 100% delta, which the caller must
        /// keep consistent with each other. Nothing is recalculated: the stored points, the
        /// segments and all five handles are shifted in place.
        /// </summary>
        public void Move(int nMoveLengthX, int nMoveLengthY, int nMoveLengthX100, int nMoveLengthY100)
        {
            //座標の移動
            m_pointBase1_100 = new Point(m_pointBase1_100.X + nMoveLengthX100, m_pointBase1_100.Y + nMoveLengthY100);
            m_pointBase2_100 = new Point(m_pointBase2_100.X + nMoveLengthX100, m_pointBase2_100.Y + nMoveLengthY100);
            m_pointBase5_100 = new Point(m_pointBase5_100.X + nMoveLengthX100, m_pointBase5_100.Y + nMoveLengthY100);
            m_pointBase1= new Point(m_pointBase1.X + nMoveLengthX, m_pointBase1.Y + nMoveLengthY);
            m_pointBase2 = new Point(m_pointBase2.X + nMoveLengthX, m_pointBase2.Y + nMoveLengthY);
            // Point 4 has no 100% copy, so only its view position moves.
            m_pointBase4 = new Point(m_pointBase4.X + nMoveLengthX, m_pointBase4.Y + nMoveLengthY);
            m_pointBase5 = new Point(m_pointBase5.X + nMoveLengthX, m_pointBase5.Y + nMoveLengthY);

            //線・端子（接続部）の移動
            m_aLineControl[L1].LineMove(nMoveLengthX, nMoveLengthY);
            m_aLineControl[L2].LineMove(nMoveLengthX, nMoveLengthY);
            m_aLineControl[L3].LineMove(nMoveLengthX, nMoveLengthY);
            m_aConnector[C1].Location = new Point(m_aConnector[C1].Location.X + nMoveLengthX, m_aConnector[C1].Location.Y + nMoveLengthY);
            m_aConnector[C2].Location = new Point(m_aConnector[C2].Location.X + nMoveLengthX, m_aConnector[C2].Location.Y + nMoveLengthY);
            m_aConnector[C3].Location = new Point(m_aConnector[C3].Location.X + nMoveLengthX, m_aConnector[C3].Location.Y + nMoveLengthY);
            m_aConnector[C4].Location = new Point(m_aConnector[C4].Location.X + nMoveLengthX, m_aConnector[C4].Location.Y + nMoveLengthY);
            m_aConnector[C5].Location = new Point(m_aConnector[C5].Location.X + nMoveLengthX, m_aConnector[C5].Location.Y + nMoveLengthY);
        }
        /// <summary>
        /// 自身に属するパーツのフォーカスを変更する
        /// </summary>
        /// <param name="bSelected">フォーカスを付ける場合は true, 外す場合は false</param>
        /// <param name="bypass">自身に属するパーツのうち、フォーカスを変更しないパーツ</param>
        public void SetSelected(bool bSelected, ICustomizableLogicLinePartsControl bypass)
        {
            // Redraw is paused while each part changes state and resumed in finally, so a part
            // that throws still leaves the line redrawing. The bypass part keeps whatever state it
            // already has.
            try
            {
                UpdateControl(false);
                foreach (ICustomizableLogicLinePartsControl control in m_linePartsList)
                {
                    if (control != bypass)
                    {
                        control.Selected = bSelected;
                    }
                }
            }
            finally
            {
                UpdateControl(true);
            }
        }
        /// <summary>
        /// 自身に属するパーツのコントロールの UpdateControl を呼び出す
        /// </summary>
        /// <param name="bRedraw">再描画する場合は true</param>
        public void UpdateControl(bool bRedraw)
        {
            // Forwards the flag to every part; SetSelected and SetLogicalDeleted use false then
            // true around batches of changes.
            foreach (ICustomizableLogicLinePartsControl control in m_linePartsList)
            {
                control.UpdateControl(bRedraw);
            }        
        }
        /// <summary>
        /// 指定した端子とペアになる端子を取得する
        /// </summary>
        /// <param name="connector">端子</param>
        /// <returns>ペアになる端子。なければ null</returns>
        public CustomizableLogicLineConnector GetPairConnector(CustomizableLogicLineConnector connector)
        {
            // Only the two ends pair with each other; the corner and middle handles yield null.
            CustomizableLogicLineConnector other = null;
            switch (connector.Kind)
            {
            case CustomizableLogicLineConnector.Kinds.Connect1:
                other = m_aConnector[C5];
                break;
            case CustomizableLogicLineConnector.Kinds.Connect5:
                other = m_aConnector[C1];
                break;
            default:
                //変わりなし
                break;
            }
            return other;
        }

        /// <summary>
        /// 線の ID を発番し直す
        /// </summary>
        public void RenumberLineId()
        {
            // Takes the next value from the shared line id source, replacing -1 or any loaded id.
            m_lLineId = CustomizableLogicGlobal.LineId.GetNext();
        }
        #endregion
        #region IDispose メンバ
        /// <summary>
        /// Terminal links are released first, while Connector1 and Connector5 still exist. Every
        /// part is then unhooked, disposed and its array slot set to null, so a second call finds
        /// nothing left, and the null checks let it pass.
        /// </summary>
        public void Dispose()
        {

            ConnectLinkRelease();
            // From here on IsFocused reports false and IsLogicalDeleted reports true.
            m_linePartsList.Clear();
            if (m_aLineControl != null)
            {
                for (int i = 0; i < m_aLineControl.Length; i++)
                {
                    if (m_aLineControl[i] != null)
                    {
                        try
                        {
                            m_aLineControl[i].MouseMove -= new MouseEventHandler(ConnectLine_MouseMove);
                        }
                        catch
                        {
                            //ライン作成直後に親コントロールごと削除した場合などに発生することがある
                            //イベントで発生した場合はログに出さなくても処理上問題は無い
                        }
                        m_aLineControl[i].Dispose();
                        m_aLineControl[i] = null;
                    }
                }
            }
            if (m_aConnector != null)
            {
                for (int i = 0; i < m_aConnector.Length; i++)
                {
                    if (m_aConnector[i] != null)
                    {
                        try
                        {
                            m_aConnector[i].DragMove -= new CustomizableLogicLineConnector.DragMoveEventHandler(ConnectPicture_DragMove);
                        }
                        catch
                        {
                            //ライン作成直後に親コントロールごと削除した場合などに発生することがある
                            //イベントで発生した場合はログに出さなくても処理上問題は無い
                        }
                        m_aConnector[i].Dispose();
                        m_aConnector[i] = null;
                    }
                }
            }
        }
        #endregion

        #region パブリック メソッド

        #region キーメッセージ処理

        /// <summary>
        /// Key handling is delegated to the owning canvas; without a canvas the key counts as
        /// unhandled.
        /// </summary>
        public virtual bool SendCmdKey(ref Message msg, Keys keyData)
        {
            bool bRet = false;
            if (m_canvas != null)
            {
                bRet = m_canvas.SendCmdKey(ref msg, keyData);
            }
            return bRet;
        }
        /// <summary>
        /// Without a canvas the event is dropped.
        /// </summary>
        public virtual void SendKeyEvent(KeyEventArgs e)
        {
            if (m_canvas != null)
            {
                m_canvas.SendKeyEvent(e);
            }
        }
        #endregion

        #region XML 処理
        /// <summary>
        /// XML ファイルを書き込む
        /// </summary>
        /// <param name="xmlWriter">XML ファイルを書き込むためのライタ</param>
        public void WriteXml(XmlWriter xmlWriter)
        {
            // Writes Line containing LineID, then Points with the data of handles 1, 2 and 5 in
            // that order, then Connectors with the data of handles 1 and 5. ReadPointXml and
            // ReadConnectorXml expect exactly these orders.
            xmlWriter.WriteStartElement(XML_TAG_LINE);

            // ラインID </LineID>
            xmlWriter.WriteElementString(
                XML_TAG_LINE_ID,
                CustomizableLogicIdManager.ToString(m_lLineId));
            
            // 座標 <Points>
            xmlWriter.WriteStartElement(XML_TAG_POINTS);

            // Handles 3 and 4 are not written; on load they are re-derived from points 2 and 5.
            m_aConnector[C1].WritePointXml(xmlWriter);
            m_aConnector[C2].WritePointXml(xmlWriter);
            m_aConnector[C5].WritePointXml(xmlWriter);

            xmlWriter.WriteEndElement();

            // 端子 <Connectors>
            xmlWriter.WriteStartElement(XML_TAG_CONNECTORS);

            m_aConnector[C1].WriteConnectorXml(xmlWriter);
            m_aConnector[C5].WriteConnectorXml(xmlWriter);

            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();
        }
        /// <summary>
        /// XML ファイルを読み込む
        /// </summary>
        /// <param name="xmlReader">XML ファイルを読み込むためのリーダー</param>
        public void ReadXml(XmlReader xmlReader)
        {
            
            // Each child element goes to ReadXmlElement. Afterwards the path is rebuilt from the
            // loaded handles' centres, keeping handle 2 as the middle point.
            CommonParts.XmlLoopReader.ReadXmlElement(xmlReader, ReadXmlElement);
            StraightlineRefresh(true);
        }

        /// <summary>
        /// 100% 拡大率の端子の中央位置を取得する
        /// </summary>
        /// <param name="connector">端子</param>
        /// <returns>100% 拡大率の端子の中央位置。取得できない場合は Point.Empty（(0,0)）</returns>
        public Point GetCenterLocation100(CustomizableLogicLineConnector connector)
        {
            // Handles 3 and 4 have no stored 100% position and get Point.Empty.
            Point pt = Point.Empty;
            switch (connector.Kind)
            {
            case CustomizableLogicLineConnector.Kinds.Connect1:
                pt = m_pointBase1_100;
                break;
            case CustomizableLogicLineConnector.Kinds.Connect2:
                pt = m_pointBase2_100;
                break;
            case CustomizableLogicLineConnector.Kinds.Connect5:
                pt = m_pointBase5_100;
                break;
            default:
                //設定不要
                break;
            }
            return pt;
        }
        /// <summary>
        /// 端子の中央位置を設定する
        /// </summary>
        /// <param name="connector">端子</param>
        /// <param name="location">端子の中央位置</param>
        public void SetCenterLocation(CustomizableLogicLineConnector connector, Point location)
        {
            // Stores only the view point. The 100% copy and the drawn controls stay as they are
            // until a later ConnectLineResize recalculates both. Handles 3 and 4 are ignored
            // because they are derived.
            switch (connector.Kind)
            {
            case CustomizableLogicLineConnector.Kinds.Connect1:
                m_pointBase1 = location;
                break;
            case CustomizableLogicLineConnector.Kinds.Connect2:
                m_pointBase2 = location;
                break;
            case CustomizableLogicLineConnector.Kinds.Connect3:
            case CustomizableLogicLineConnector.Kinds.Connect4:
                //設定不要
                break;
            case CustomizableLogicLineConnector.Kinds.Connect5:
                m_pointBase5 = location;
                break;
            default:
                //設定不要
                break;
            }
        }

        /// <summary>
        /// Redraws from the current view points 1, 2 and 5, for example after SetCenterLocation or
        /// once connectors have been read.
        /// </summary>
        public void ConnectLineResize()
        {
            ConnectLineResize(m_pointBase1, m_pointBase2, m_pointBase5);
        }
        
        /// <summary>
        /// Moves a handle by a distance given at 100%. When zoomed, its top-left Location is
        /// converted to 100%; the delta plus a fixed correction is added, and the result is
        /// converted back. The correction, applied equally to X and Y, is -1 above 100%, -4 below
        /// and 0 at 100%. At 200%, a 100% position of (50,50) moved by (10,0) becomes the view
        /// equivalent of (59,49).
        /// </summary>
        public void MoveWithScale(CustomizableLogicLineConnector connector, int nMoveX100, int nMoveY100)
        {
            //現在座標(拡大倍率分)
            Point orgPoint;
            if (DisplayScale != 100)
            {
                orgPoint = CustomizableLogicFunc.Convert_GridPoint(connector.Location, DisplayScale);
            }
            else
            {
                orgPoint = connector.Location;
            }
            //丸め誤差分(等倍scaleの移動距離から伸縮後scaleの移動距離を算出するときに誤差を算出)
            int moveX100 = (DisplayScale != 100 ? (DisplayScale > 100 ? -1 : -4) : 0);
            Point movePoint = new Point(
                orgPoint.X + nMoveX100 + moveX100,
                orgPoint.Y + nMoveY100 + moveX100);

            // At 100% no conversion is done in either direction and the sum is used as is.
            connector.Location =(DisplayScale != 100 ?
                CustomizableLogicFunc.Convert_ViewPoint(movePoint, DisplayScale) : movePoint);
        }

        #endregion
        #region ICustomizableLogicUndoTarget メンバ

        /// <summary>
        /// Records the 100% copies of points 1, 2 and 5 as the before state, so UndoMove can
        /// restore them at whatever zoom applies later, and registers every handle with the
        /// snapshot.
        /// </summary>
        public void CreateSnapshot()
        {
            //生成済みのものがあればそれも削除しておく
            m_undoSnapshot = null;
            m_undoSnapshot = new CustomizableLogicLineUndoSnapshot(this);
            m_undoSnapshot.Connector1BeforeLocation = m_pointBase1_100;
            m_undoSnapshot.Connector2BeforeLocation = m_pointBase2_100;
            m_undoSnapshot.Connector5BeforeLocation = m_pointBase5_100;
            foreach (CustomizableLogicLineConnector connector in m_aConnector)
            {
                m_undoSnapshot.RegistConnector(connector);
            }
        }
        /// <summary>
        /// CreateSnapshot must have run first; otherwise m_undoSnapshot is null here.
        /// </summary>
        public CustomizableLogicUndoSnapshot CopySnapshot()
        {
            return m_undoSnapshot.CreateCopy();
        }
        /// <summary>
        /// Logically deletes the line by hiding and disabling every part, then lets the snapshot
        /// disconnect terminals. A snapshot of another type is ignored.
        /// </summary>
        public void DeletePossibleUndo(CustomizableLogicUndoSnapshot undoSnapshot)
        {
            CustomizableLogicLineUndoSnapshot snapshot = undoSnapshot as CustomizableLogicLineUndoSnapshot;
            if (snapshot != null)
            {
                SetLogicalDeleted(true);
                snapshot.Disconnect();
            }
        }
        /// <summary>
        /// Reconnects through the snapshot, then rebuilds the path from the before positions
        /// converted to the current scale, so undo places the line correctly even if the zoom
        /// changed since the move.
        /// </summary>
        public void UndoMove(CustomizableLogicUndoSnapshot undoSnapshot)
        {
            CustomizableLogicLineUndoSnapshot snapshot = undoSnapshot as CustomizableLogicLineUndoSnapshot;
            if (snapshot != null)
            {
                snapshot.Reconnect();
                ConnectLineResize(
                    CustomizableLogicFunc.Convert_ViewPoint(snapshot.Connector1BeforeLocation, DisplayScale)
                    , CustomizableLogicFunc.Convert_ViewPoint(snapshot.Connector2BeforeLocation, DisplayScale)
                    , CustomizableLogicFunc.Convert_ViewPoint(snapshot.Connector5BeforeLocation, DisplayScale));
            }
        }
        /// <summary>
        /// Undoing an add is the same as a deletion that can itself be undone.
        /// </summary>
        public void UndoAdd(CustomizableLogicUndoSnapshot undoSnapshot)
        {
            DeletePossibleUndo(undoSnapshot);
        }
        /// <summary>
        /// Shows and enables every part again, then restores the terminal links through the
        /// snapshot.
        /// </summary>
        public void UndoDelete(CustomizableLogicUndoSnapshot undoSnapshot)
        {
            CustomizableLogicLineUndoSnapshot snapshot = undoSnapshot as CustomizableLogicLineUndoSnapshot;
            if (snapshot != null)
            {
                SetLogicalDeleted(false);
                snapshot.Reconnect();
            }
        }
        /// <summary>
        /// Releases the line from the canvas when the dropped entry is an Add that was undone or a
        /// Delete that was not, the two cases in which the entry leaves the line in its deleted
        /// state.
        /// </summary>
        public void OnBufferRemoved(CustomizableLogicDef.UndoOperations eOperation, CustomizableLogicUndoSnapshot undoSnapshot)
        {
            if ((eOperation == CustomizableLogicDef.UndoOperations.Add
                    && undoSnapshot.Using == CustomizableLogicUndoSnapshot.Usings.UsedUndo)
                || (eOperation == CustomizableLogicDef.UndoOperations.Delete
                    && undoSnapshot.Using != CustomizableLogicUndoSnapshot.Usings.UsedUndo))
            {
                if (m_canvas != null)
                {
                    m_canvas.ReleaseLine(this);
                }
            }
        }
        /// <summary>
        /// Fills the after side of the snapshot with the current 100% copies and registers each
        /// handle for redo, which RedoMove later replays.
        /// </summary>
        public void OnMoved(CustomizableLogicUndoSnapshot undoSnapshot)
        {
            CustomizableLogicLineUndoSnapshot snapshot = undoSnapshot as CustomizableLogicLineUndoSnapshot;
            if (snapshot != null)
            {
                snapshot.Connector1AfterLocation = this.m_pointBase1_100;
                snapshot.Connector2AfterLocation = this.m_pointBase2_100;
                snapshot.Connector5AfterLocation = this.m_pointBase5_100;
                foreach (CustomizableLogicLineConnector connector in m_aConnector)
                {
                    snapshot.RedoRegistConnector(connector);
                }
            }
        }

        /// <summary>
        /// Mirrors UndoMove with the after positions and the redo links.
        /// </summary>
        public void RedoMove(CustomizableLogicUndoSnapshot undoSnapshot)
        {
            CustomizableLogicLineUndoSnapshot snapshot = undoSnapshot as CustomizableLogicLineUndoSnapshot;
            if (snapshot != null)
            {
                snapshot.RedoReconnect();
                ConnectLineResize(
                    CustomizableLogicFunc.Convert_ViewPoint(snapshot.Connector1AfterLocation, DisplayScale)
                    , CustomizableLogicFunc.Convert_ViewPoint(snapshot.Connector2AfterLocation, DisplayScale)
                    , CustomizableLogicFunc.Convert_ViewPoint(snapshot.Connector5AfterLocation, DisplayScale));
            }
        }

        #endregion
        #endregion

        #region プライベート メソッド
        /// <summary>
        /// 端子の接続を外す
        /// </summary>
        private void ConnectLinkRelease()
        {
            // Only the two end handles carry terminal links here. The null checks let this run
            // after Dispose has cleared the array.
            if (Connector1 != null && Connector1.ConnectInfo != null)
            {
                Connector1.ConnectInfo.Disconnect();
            }
            if (Connector5 != null && Connector5.ConnectInfo != null)
            {
                Connector5.ConnectInfo.Disconnect();
            }
        }

        /// <summary>
        /// 線をリサイズさせる
        /// </summary>
        /// <param name="point1">ラインの始点</param>
        /// <param name="point2">ラインの中間点</param>
        /// <param name="point5">ラインの終点</param>
        private void ConnectLineResize(Point point1, Point? point2, Point? point5)
        {
            // Recalculates through ConnectLineCalc with no connect info. Every caller supplies
            // point 1 and point 5, so only the halfway case and the three-point case apply.
            ConnectLineCalc(point1, point2, point5, null, null);
            // When the path runs right to left, the horizontal lengths are negative, so those runs
            // are anchored at their right-hand points with the length negated. Point 1 (300,50)
            // and point 5 (100,150) give point 2 (200,50), point 4 (200,150) and lengths -100,
            // 100, -100; the first run is drawn from (200,50) and the last from (100,150), each
            // 100 long.
            if (m_pointBase1.X > m_pointBase5.X)
            {
                m_aLineControl[L1].StraightLineResize(ControlDesigner.StraightLine.LineTypes.Horizontal, m_pointBase2, m_nBase1_length * -1, LineWidth);
                m_aLineControl[L2].StraightLineResize(ControlDesigner.StraightLine.LineTypes.Vertical, m_pointBase2, m_nBase2_length, LineWidth);
                m_aLineControl[L3].StraightLineResize(ControlDesigner.StraightLine.LineTypes.Horizontal, m_pointBase5, m_nBase3_length * -1, LineWidth);
            }
            else
            {
                m_aLineControl[L1].StraightLineResize(ControlDesigner.StraightLine.LineTypes.Horizontal, m_pointBase1, m_nBase1_length, LineWidth);
                m_aLineControl[L2].StraightLineResize(ControlDesigner.StraightLine.LineTypes.Vertical, m_pointBase2, m_nBase2_length, LineWidth);
                m_aLineControl[L3].StraightLineResize(ControlDesigner.StraightLine.LineTypes.Horizontal, m_pointBase4, m_nBase3_length, LineWidth);
            }
            // Handles follow the new points after the segments have been resized.
            ConnecterReSet();
        }

        /// <summary>
        /// 線を最前面に持ってくる
        /// </summary>
        public void BringToFront()
        {
            // Segments go up first so every handle ends above them. Among the handles, the last
            // one raised, handle 1, ends on top, followed by 5 and then 2.
            m_aLineControl[L1].BringToFront();
            m_aLineControl[L2].BringToFront();
            m_aLineControl[L3].BringToFront();
            m_aConnector[C3].BringToFront();
            m_aConnector[C4].BringToFront();
            m_aConnector[C2].BringToFront();
            m_aConnector[C5].BringToFront();
            m_aConnector[C1].BringToFront();
        }
        /// <summary>
        /// 端子1の位置合わせ
        /// </summary>
        /// <param name="location">端子の位置</param>
        /// <param name="lineWidth">線の太さ</param>
        private void LocationConnect1(Point location, int lineWidth)
        {
            // Turns a centre point into the handle's top-left corner by subtracting half its size;
            // with a 10×10 handle, centre (100,50) becomes (95,45).
            Point pt = new Point(
                location.X - m_aConnector[C1].Width / 2,
                location.Y - m_aConnector[C1].Height / 2);
            m_aConnector[C1].Location = pt;
        }
        /// <summary>
        /// 端子2の位置合わせ
        /// </summary>
        /// <param name="location">端子の位置</param>
        /// <param name="lineWidth">線の太さ</param>
        private void LocationConnect2(Point location, int lineWidth)
        {
            // Same centring as for handle 1, applied to handle 2's own size.
            Point pt = new Point(
                location.X - m_aConnector[C2].Width / 2,
                location.Y - m_aConnector[C2].Height / 2);
            m_aConnector[C2].Location = pt;
        }
        /// <summary>
        /// 端子3の位置合わせ
        /// </summary>
        private void LocationConnect3()
        {
            // Uses the already placed top-left corners of handles 2 and 4, so it must run after
            // both. The handle lines up with handle 2 horizontally and sits halfway between the
            // two vertically.
            Point pt = new Point(
                m_aConnector[C2].Location.X,
                (m_aConnector[C2].Location.Y + m_aConnector[C4].Location.Y) / 2);
            m_aConnector[C3].Location = pt;
        }
        /// <summary>
        /// 端子4の位置合わせ
        /// </summary>
        /// <param name="location">端子の位置</param>
        /// <param name="lineWidth">線の太さ</param>
        private void LocationConnect4(Point location, int lineWidth)
        {
            // Same centring as for handle 1, applied to handle 4.
            Point pt = new Point(
                location.X - m_aConnector[C4].Width / 2,
                location.Y - m_aConnector[C4].Height / 2);
            m_aConnector[C4].Location = pt;
        }
        /// <summary>
        /// 端子5の位置合わせ
        /// </summary>
        /// <param name="location">端子の位置</param>
        /// <param name="lineWidth">線の太さ</param>
        private void LocationConnect5(Point location, int lineWidth)
        {
            // Same centring as for handle 1, applied to handle 5.
            Point pt = new Point(
                location.X - m_aConnector[C5].Width / 2,
                location.Y - m_aConnector[C5].Height / 2);
            m_aConnector[C5].Location = pt;
        }
        /// <summary>
        /// 2点間の長さ (X方向)
        /// </summary>
        private int PointRangeX(Point point1, Point point2)
        {
            // Signed: positive when the second point lies to the right of the first.
            return point2.X - point1.X;
        }
        /// <summary>
        /// 2点間の長さ (Y方向)
        /// </summary>
        private int PointRangeY(Point point1, Point point2)
        {
            // Signed: positive when the second point lies below the first.
            return point2.Y - point1.Y;
        }
        /// <summary>
        /// 端子の座標を再設定する
        /// </summary>
        private void ConnecterReSet()
        {
            // Handle 3 is placed last because it is computed from handles 2 and 4.
            LocationConnect1(m_pointBase1, LineWidth);
            LocationConnect5(m_pointBase5, LineWidth);
            LocationConnect2(m_pointBase2, LineWidth);
            LocationConnect4(m_pointBase4, LineWidth);
            LocationConnect3();
        }
        /// <summary>
        /// ラインのマウスオーバー時に端子の再設定と再描写を行う
        /// </summary>
        private void ConnectLine_MouseMove(object sender, MouseEventArgs e)
        {
            // Hovering a segment re-places all handles from the stored points without
            // recalculating the path.
            ConnecterReSet();
        }

        /// <summary>
        /// 端子1から端子5までをスムーズに移動できるように端子間のラインの再設定を行う
        /// </summary>
        /// <param name="connector">移動した端子</param>
        private void MoveConnector(CustomizableLogicLineConnector connector)
        {
            // Each case rebuilds the path only if the dragged handle's centre differs from the one
            // last handled, then records it, so drag events without movement change nothing.
            switch (connector.Kind)
            {
            case CustomizableLogicLineConnector.Kinds.Connect1:
                {
                    if (m_pointResume1 != this.LocationPoint1)
                    {
                        // Dragging either end recentres the vertical run halfway between the ends,
                        // dropping any custom middle position.
                        ConnectLineResize(this.LocationPoint1, null, this.LocationPoint5);
                        ConnecterReSet();
                        m_pointResume1 = this.LocationPoint1;
                    }
                }
                break;
            case CustomizableLogicLineConnector.Kinds.Connect5:
                {
                    if (m_pointResume5 != this.LocationPoint5)
                    {
                        ConnectLineResize(this.LocationPoint1, null, this.LocationPoint5);
                        ConnecterReSet();
                        m_pointResume5 = this.LocationPoint5;
                    }
                }
                break;
            case CustomizableLogicLineConnector.Kinds.Connect2:
                {
                    if (m_pointResume2 != this.LocationPoint2)
                    {
                        // Dragging the corner at point 2 moves point 1 vertically to the handle's
                        // height and uses the handle's X for the vertical run.
                        Point point2 = this.LocationPoint2;
                        Point pointX = m_pointBase1;
                        pointX.Y = point2.Y;
                        ConnectLineResize(pointX, point2, this.LocationPoint5);
                        ConnecterReSet();
                        m_pointResume2 = this.LocationPoint2;
                    }
                }
                break;
            case CustomizableLogicLineConnector.Kinds.Connect4:
                {
                    if (m_pointResume4 != this.LocationPoint4)
                    {
                        // Dragging the corner at point 4 takes its X for the vertical run and its
                        // Y for point 5, leaving point 1 where it is.
                        Point point2 = m_pointBase2;
                        Point point4 = this.LocationPoint4;
                        Point point5 = m_pointBase5;
                        point2.X = point4.X;
                        point5.Y = point4.Y;
                        ConnectLineResize(this.LocationPoint1, point2, point5);
                        ConnecterReSet();
                        m_pointResume4 = this.LocationPoint4;
                    }
                }
                break;
            case CustomizableLogicLineConnector.Kinds.Connect3:
                {
                    // Only horizontal movement of the middle handle counts: it shifts the vertical
                    // run's X, and vertical drags are ignored.
                    if (m_pointResume3.X != this.LocationPoint3.X)
                    {
                        Point point2 = m_pointBase2;
                        Point point3 = this.LocationPoint3;
                        point2.X = point3.X;
                        ConnectLineResize(this.LocationPoint1, point2, this.LocationPoint5);
                        ConnecterReSet();
                        m_pointResume3 = this.LocationPoint3;
                    }
                }
                break;
            default:
                break;
            }
            // Raised after every drag event, whether or not the path changed.
            this.BringToFront();
            return;
        }

        /// <summary>
        /// XML ファイルの要素を読み込む
        /// </summary>
        /// <param name="xmlReader">XML ファイルの要素を読み込むリーダー</param>
        private void ReadXmlElement(XmlReader xmlReader)
        {
            // Dispatches on the element name; unknown elements are not read here.
            string name = xmlReader.Name;
            if (name == XML_TAG_LINE_ID)
            {
                // ラインID
                m_lLineId = CustomizableLogicIdManager.Parse(xmlReader.ReadElementString());
            }
            else if (name == XML_TAG_POINTS)
            {
                // 座標
                m_nConnectorIndex = CONNECTOR_COUNT > 0 ? 0 : -1;
                // Every Point child goes to ReadPointXml, which advances the cursor itself; with
                // the count fixed at five, the cursor starts at handle 1.
                CommonParts.XmlLoopReader.ReadXmlGroup(xmlReader, "Point", ReadPointXml);
            }
            else if (name == XML_TAG_CONNECTORS)
            {
                // 端子
                m_nConnectorIndex = CONNECTOR_COUNT > 0 ? 0 : -1;
                CommonParts.XmlLoopReader.ReadXmlGroup(xmlReader, "Connector", ReadConnectorXml);

                // Connectors are the last group WriteXml emits, so the path is resized once they
                // have been read.
                ConnectLineResize();
            }
        }

        /// <summary>
        /// XML ファイルの座標を読み込む
        /// </summary>
        /// <param name="xmlReader">XML ファイルの座標を読み込むリーダー</param>
        private void ReadPointXml(XmlReader xmlReader)
        {
            // Points are assigned to handles 1, 2 and 5 in turn. After the third, the cursor is -1
            // and any further Point element is skipped.
            switch (m_nConnectorIndex)
            {
            case C1:
                m_aConnector[m_nConnectorIndex].ReadXml(xmlReader);
                m_nConnectorIndex = C2;
                break;
            case C2:
                m_aConnector[m_nConnectorIndex].ReadXml(xmlReader);
                m_nConnectorIndex = C5;
                break;
            case C5:
                m_aConnector[m_nConnectorIndex].ReadXml(xmlReader);
                m_nConnectorIndex = -1;
                break;
            }
        }

        /// <summary>
        /// XML ファイルの端子を読み込む
        /// </summary>
        /// <param name="xmlReader">XML ファイルの端子を読み込むリーダー</param>
        private void ReadConnectorXml(XmlReader xmlReader)
        {
            // Only handles 1 and 5 are read, in that order; any extra Connector element is
            // skipped.
            switch (m_nConnectorIndex)
            {
            case C1:
                m_aConnector[m_nConnectorIndex].ReadXml(xmlReader);
                m_nConnectorIndex = C5;
                break;
            case C5:
                m_aConnector[m_nConnectorIndex].ReadXml(xmlReader);
                m_nConnectorIndex = -1;
                break;
            }
        }
        /// <summary>
        /// Hides and disables every part together, which is the state IsLogicalDeleted tests for.
        /// Deletion also clears selection, and redraw is paused until finally.
        /// </summary>
        private void SetLogicalDeleted(bool bDelete)
        {
            try
            {
                UpdateControl(false);
                foreach (ICustomizableLogicLinePartsControl control in m_linePartsList)
                {
                    control.Instance.Visible = !bDelete;
                    control.Instance.Enabled = !bDelete;
                    if (bDelete)
                    {
                        control.Selected = false;
                    }
                }
            }
            finally
            {
                UpdateControl(true);
            }

        }
        #endregion
        #region ConnectPictureイベント
        
        private void ConnectPicture_DragMove(Object sender, EventArgs e)
        {
            // Events from anything other than a line handle are ignored.
            CustomizableLogicLineConnector connectPicture = sender as CustomizableLogicLineConnector;
            if (connectPicture != null)
            {
                //ドラッグ時にラインの端からスタートしていれば線を移動させる
                MoveConnector(connectPicture);
            }
        }
        #endregion
    }
}
