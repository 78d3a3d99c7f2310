/*
 * Models one connection terminal on a logic symbol: its kind, its side and offset on the parent
 * symbol, the line connector attached to it, and its XML form. It also runs the relation search,
 * which walks wired lines from a terminal to the logic symbols or program inputs and outputs at
 * the far end. The offset is kept twice, as an unscaled baseline and a scaled copy, so SetScale
 * recomputes from the baseline on every call. Connect and Disconnect keep the terminal and its
 * connector pointing at each other. The public GetReferenceConnectInfoList seeds a path of visited
 * symbols and hands off to a private recursive search. That search dispatches on the kind of each
 * symbol it reaches and re-enters itself through GetTargetSymbolInfoList, GetConnectinfoList and
 * GetFBExitConnectInfoList, carrying the path list for loop detection.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
    // CustomizableLogicConnectInfo
    public class CustomizableLogicConnectInfo
    {
        // 유형.
        #region 유형. [Types]
        public enum Types : sbyte
        {
            In = 0,
            Out = 1,
            /// <summary>
            /// InOut has no text form, so ToString returns an empty string for it. At function
            /// block terminals the relation search only acts on In and Out, so an InOut terminal
            /// there adds nothing.
            /// </summary>
            InOut = 2
        }
        #endregion
        // 방향.
        #region 방향. [Directions]
        public enum Directions : sbyte
        {
            /// <summary>
            /// Side of the parent symbol the terminal sits on; Move can change it after
            /// construction.
            /// </summary>
            Top = 0,
            Bottom = 1,
            Left = 2,
            Right = 3
        }
        #endregion

        // Connect XML Tag.
        #region Connect XML Tag. [XML_TAG_CONNECTOR]
        public const string XML_TAG_CONNECTOR = "Connector";
        /// <summary>
        /// Text forms returned by ToString(Types); no constant exists for InOut.
        /// </summary>
        public const string TYPE_IN = "IN";
        public const string TYPE_OUT = "OUT";
        /// <summary>
        /// Child element that holds the attached line's id; WriteXml writes it and ReadXmlElement
        /// matches it by name.
        /// </summary>
        private const string XML_TAG_LINE_ID = "LineID";
        #endregion

        // Variable.
        #region Variable. [m_eType, m_parent, m_nMonitor, m_connector, m_nIndex, m_eDirection, m_distance, m_distanceDefault, m_lConnectedLineId]
        private Types m_eType;                              // 유형.
        /// <summary>
        /// Zero-based position among the parent's terminals of this type. No exposes it one-based,
        /// and the search passes it to a function block to find the matching inner in/out control.
        /// </summary>
        private int m_nIndex = -1;                          // Index.
        /// <summary>
        /// May be null; Location, SignalType, IsNormalOpen and the public search each fall back to
        /// a fixed result in that case.
        /// </summary>
        private CustomizableLogicSymbolControl m_parent;    // 부모 Symbol.
        // Direction. (방향.)
        private Directions m_eDirection = Directions.Left;
        // Distance. (거리.)
        private Point m_distance = Point.Empty;
        // Distance Default. (기본 거리.)
        private Point m_distanceDefault = Point.Empty;
        /// <summary>
        /// Only stored and returned by the Monitor property here.
        /// </summary>
        private bool m_nMonitor;                            // 감시여부.
        /// <summary>
        /// Null while no line is attached. IsConnected, ConnectedConnectInfo and the relation
        /// search all read the terminal's wiring through this reference.
        /// </summary>
        private CustomizableLogicLineConnector m_connector; // 연결자.
        /// <summary>
        /// Stays -1 until ReadXml finds a LineID element; then it holds the parsed id of the line
        /// recorded for this terminal.
        /// </summary>
        private long m_lConnectedLineId = -1;
        #endregion

        // 생성자.
        #region 생성자. [CustomizableLogicConnectInfo()]
        /// <summary>
        /// CustomizableLogicConnectInfo를 초기화합니다.
        /// </summary>
        /// <param name="nIndex">Index.</param>
        /// <param name="eType">유형.</param>
        /// <param name="eDirection">방향.</param>
        /// <param name="parent">부모 Symbol.</param>
        public CustomizableLogicConnectInfo(int nIndex, Types eType, Directions eDirection, CustomizableLogicSymbolControl parent, Point distance)
        {
            m_nIndex = nIndex;
            m_eType = eType;
            m_eDirection = eDirection;
            m_parent = parent;
            // Adjust. (조정.)
            m_distance = distance;
            // The given distance becomes both the current and the unscaled offset, so a later
            // SetScale scales this value rather than an already-scaled one.
            m_distanceDefault = m_distance;
        }
        #endregion

        // Index Property
        #region Index Property. [Index]
        public int Index
        {
            get { return m_nIndex; }
        }
        #endregion

        // No Property
        #region No Property. [No]
        public int No
        {
            // One-based number, e.g. index 0 gives 1; the search uses it in its debug text.
            get { return (m_nIndex + 1); }
        }
        #endregion

        // Type Property
        #region Type Property. [Type]
        public Types Type
        {
            get { return m_eType; }
        }
        #endregion

        // Direction Property.
        #region Direction Property. [Direction]
        public Directions Direction
        {
            get { return m_eDirection; }
        }
        #endregion 

        // Local Point Property.
        #region Local Point Property. [LocalPoint]
        public Point LocalPoint
        {
            // Offset from the parent's location at the current scale, not the unscaled baseline.
            get { return m_distance; }
        }
        #endregion

        // Location Property.
        #region Location Property. [Location]
        public Point Location
        {
            get 
            {
                if (m_parent == null)
                {
                    return Point.Empty;
                }
                // Absolute position is the parent's location plus the scaled offset, e.g. a parent
                // at (100, 40) with offset (0, 12) gives (100, 52).
                return new Point((m_parent.Location.X + m_distance.X), (m_parent.Location.Y + m_distance.Y));
            }
        }
        #endregion   

        // Monitor Property.
        #region Monitor Property. [Monitor]
        /// <summary>
        /// Monitor 여부.
        /// </summary>
        public bool Monitor
        {
            set { m_nMonitor = value; }
            get { return m_nMonitor; }
        }
        #endregion

        // ParentSymbol Property.
        #region ParentSymbol Property. [ParentSymbol]
        public CustomizableLogicSymbolControl ParentSymbol
        {
            get { return m_parent; }
        }
        #endregion  

        // IsConnected Property.
        #region IsConnected Property. [IsConnected]
        public bool IsConnected
        {
            // True as soon as a connector is attached, even when that connector has no pair at the
            // other end; ConnectedConnectInfo also needs PairConnector.
            get { return (m_connector != null); }
        }
        #endregion   

        // LineConnector Property.
        #region LineConnector Property. [LineConnector]
        public CustomizableLogicLineConnector LineConnector
        {
            get { return m_connector; }
        }
        #endregion

        // SignalType Property.
        #region SignalType Property. [SignalType]
        /// <summary>
        /// Signal Type. (Signal Type.)
        /// </summary>
        public CustomizableLogicDef.SignalTypes SignalType
        {
            get 
            {
                if (m_parent == null)
                {
                    return CustomizableLogicDef.SignalTypes.None;
                }
                // The parent decides the signal type from this terminal's type and zero-based
                // index.
                return m_parent.GetSignalType(m_eType, m_nIndex);
            }
        }
        #endregion

        // IsNormalOpen Property.
        #region IsNormalOpen Property. [IsNormalOpen]
        public bool IsNormalOpen
        {
            get 
            {
                if (m_parent == null)
                {
                    // A terminal without a parent counts as normally open.
                    return true;
                }
                return m_parent.IsNormalOpenConnector(this);
            }
        }
        #endregion

        // ConnectedConnectInfo Property.
        #region ConnectedConnectInfo Property. [ConnectedConnectInfo]
        public CustomizableLogicConnectInfo ConnectedConnectInfo
        {
            get 
            {
                // Goes from this connector to the connector at the other end of the line and
                // returns that end's terminal; a missing link on either side gives null.
                if (m_connector == null || m_connector.PairConnector == null)
                {
                    return null;
                }
                return m_connector.PairConnector.ConnectInfo;
            }
        }
        #endregion

        // ConnectedSymbol Property.
        #region ConnectedSymbol Property. [ConnectedSymbol]
        public CustomizableLogicSymbolControl ConnectedSymbol
        {
            get 
            {
                if (ConnectedConnectInfo == null)
                {
                    return null;
                }
                // Null when the far end has no terminal; otherwise the symbol that owns it.
                return ConnectedConnectInfo.ParentSymbol;
            }
        }
        #endregion

        // Clear.
        #region Clear. [Clear()]
        /// <summary>
        /// Clear.
        /// </summary>
        public void Clear()
        {
            // Clearing only detaches the connector; index, type, position and monitor flag stay as
            // they are.
            Disconnect();
        }
        #endregion

        // SetScale.
        #region SetScale. [SetScale()]
        /// <summary>
        /// SetScale.
        /// </summary>
        public void SetScale(int nScale)
        {
            // Scaling starts from m_distanceDefault each time, so calling SetScale twice with the
            // same scale gives the same offset instead of compounding.
            m_distance = CustomizableLogicFunc.ConvertPoint(m_distanceDefault, nScale);
        }
        #endregion 

        // Move.
        #region Move. [Move()]
        /// <summary>
        /// Move.
        /// </summary>
        public void Move(Directions eDirection, Point distance)
        {
            m_eDirection = eDirection;
            m_distance = distance;
            // Move resets the baseline as well, so the new distance counts as unscaled and a later
            // SetScale scales it.
            m_distanceDefault = m_distance;
        }
        #endregion 

        // Connect.
        #region Connect. [Connect()]
        /// <summary>
        /// Connect.
        /// </summary>
        public bool Connect(CustomizableLogicLineConnector connector)
        {
            bool bReturn = false;
            // A terminal takes only one connector. If one is already attached, it is kept and
            // false is returned.
            if(m_connector == null)
            {
                m_connector = connector;
                // The back-reference lets the connector find this terminal; the argument must not
                // be null, since it is dereferenced here.
                m_connector.ConnectInfo = this;
                bReturn = true;
            }
            return bReturn;
        }
        #endregion 

        // Disconnect.
        #region Disconnect. [Disconnect()]
        /// <summary>
        /// Disconnect.
        /// </summary>
        public void Disconnect()
        {
            if (m_connector != null)
            {
                // The connector's back-reference is cleared before the terminal drops its own
                // reference. The connector object itself is left to its owner.
                m_connector.ConnectInfo = null;
                m_connector = null;
            }
        }
        #endregion 

        // UpdateConnectorImage.
        #region UpdateConnectorImage. [UpdateConnectorImage()]
        /// <summary>
        /// UpdateConnectorImage.
        /// </summary>
        public void UpdateConnectorImage()
        {
            if (LineConnector != null)
            {
                // Asks the attached connector to redraw itself; nothing happens when none is
                // attached.
                LineConnector.UpdateControl(true);
            }
        }
        #endregion 

        // BringToFrontWithLine.
        #region BringToFrontWithLine. [BringToFrontWithLine()]
        public void BringToFrontWithLine()
        {
            if (m_connector != null && m_connector.ParentLine != null)
            {
                // Raises the whole attached line, not just the connector, above other controls.
                m_connector.ParentLine.BringToFront();
            }
        }
        #endregion

        // GetReferenceConnectInfo.
        #region GetReferenceConnectInfo. [GetReferenceConnectInfoList()]
        public CustomizableLogicSymbolConnectList GetReferenceConnectInfoList(bool bDirectionRight, CustomizableLogicForm logicForm, ref CustomizableLogicSymbolControl loopSymbol)
        {
            // Returns null before any search when there is no parent or nothing at the far end of
            // the line; loopSymbol is left unchanged in that case.
            if (m_parent == null || ConnectedConnectInfo == null || ConnectedConnectInfo.ParentSymbol == null)
            {
                return null;
            }

            string strDebug = "[" + (bDirectionRight ? "Right" : "Left") + "]";
            logicForm.LogWriterDebug("Relation Search Start (Direction:" + strDebug + ") [" + m_parent.ProgramName + "\\" + m_parent.SymbolName + ":" + this.No.ToString() + "]", 1);

            CustomizableLogicSymbolConnectList inConnectInfo = new CustomizableLogicSymbolConnectList();
            List<CustomizableLogicSymbolControl> symbolGoesBackList = new List<CustomizableLogicSymbolControl>();

            // The path starts with this terminal's own symbol, so a line that leads back to it is
            // caught as a loop.
            symbolGoesBackList.Add(this.ParentSymbol);
            inConnectInfo.AddRow(ConnectedConnectInfo.ParentSymbol, ConnectedConnectInfo, symbolGoesBackList);
            // The seed row holds the symbol at the far end of this terminal's line, its terminal
            // there, and the path list.
            return GetReferenceConnectInfoList(inConnectInfo, bDirectionRight, logicForm, ref loopSymbol);
        }
        #endregion

        // WriteXml.
        #region WriteXml. [WriteXml()]
        /// <summary>
        /// WriteXml.
        /// </summary>
        public void WriteXml(XmlWriter xmlWriter)
        {
            // Unconnected terminals write nothing, so absence of the element on read means no
            // line.
            if (m_connector != null)
            {
                xmlWriter.WriteStartElement(XML_TAG_CONNECTOR);
                xmlWriter.WriteElementString(XML_TAG_LINE_ID, CustomizableLogicIdManager.ToString(m_connector.LineId));
                xmlWriter.WriteEndElement();
            }
        }
        #endregion 

        // ReadXml.
        #region ReadXml. [ReadXml()]
        /// <summary>
        /// ReadXml.
        /// </summary>
        public void ReadXml(XmlReader xmlReader)
        {
            // XmlLoopReader calls ReadXmlElement for the elements read, which picks out the line
            // id.
            XmlLoopReader.ReadXmlElement(xmlReader, ReadXmlElement);
        }
        #endregion 

        // ToString.
        #region ToString. [ToString()]
        public static string ToString(Types eType)
        {
            // Any value other than In or Out, including InOut, yields the empty string.
            string strReturn = string.Empty;
            switch (eType)
            {
                case Types.In:
                    strReturn = TYPE_IN;
                    break;
                case Types.Out:
                    strReturn = TYPE_OUT;
                    break;
            }
            return strReturn;
        }
        #endregion

        // GetReferenceConnectInfoList 
        #region private CustomizableLogicSymbolConnectList GetReferenceConnectInfoList(CustomizableLogicSymbolConnectList symbolConnectList, bool bDirectionRight, CustomizableLogicForm logicForm, ref CustomizableLogicSymbolControl SymbolGoesBack)
        private CustomizableLogicSymbolConnectList GetReferenceConnectInfoList(CustomizableLogicSymbolConnectList symbolConnectList, bool bDirectionRight, CustomizableLogicForm logicForm, ref CustomizableLogicSymbolControl loopSymbol)
        {
            string strDebug = " " + (bDirectionRight ? "->" : "<-");
            // Right follows signal flow from outputs into inputs, so entering a function block
            // uses its In side; searching left walks back and uses Out. The type is only used when
            // entering a block.
            Types eTargetType = Types.In;
            if (bDirectionRight)
            {
                strDebug = " ->";
                eTargetType = Types.In;
            }
            else
            {
                strDebug = " <-";
                eTargetType = Types.Out;
            }

            // Collects the end symbols reached from every row of the input list.
            CustomizableLogicSymbolConnectList returnList = new CustomizableLogicSymbolConnectList();

            foreach (CustomizableLogicSymbolConnect nextInfo in symbolConnectList.SymbolConnectList)
            {
                CustomizableLogicSymbolControl nextSymbol = nextInfo.SymbolControl;
                CustomizableLogicConnectInfo nextConnectInfo = nextInfo.ConnectInfo;

                // Rows missing a symbol or a terminal are skipped without ending the search.
                if (nextSymbol == null || nextConnectInfo == null)
                {
                    continue;
                }

                List<CustomizableLogicSymbolControl> symbolGoesBackList = nextInfo.SymbolGoesBackList;
                // Each row carries the symbols already visited on its own path; meeting one of
                // them again means the wiring leads back on itself.
                if (symbolGoesBackList.Contains(nextSymbol))
                {
                    // With AcceptLogicConnectOwn set, returning to a logic symbol ends the path at
                    // that symbol and counts it as a result instead of a loop.
                    if (CustomizableLogicSymbolConnectList.AcceptLogicConnectOwn && nextSymbol is CustomizableLogicLogicControl)
                    {
                        symbolGoesBackList.Add(nextSymbol);
                        returnList.AddRow(symbolConnectList.GetTargetSymbolRow(nextSymbol));
                        continue;
                    }
                    else
                    {
                        // Otherwise the revisited symbol is reported through loopSymbol and this
                        // level returns null. A nested call's null is dropped by AddListToOneSide,
                        // so the loop reaches the top-level caller only through loopSymbol.
                        loopSymbol = nextSymbol;
                        return null;    // Loop (reference circulation line.)
                    }

                }
                // The symbol is recorded before dispatch so every deeper step on this path sees it
                // as visited.
                symbolGoesBackList.Add(nextSymbol);
                string strDebugConnect = nextSymbol.ProgramName + "\\" + nextSymbol.SymbolName + ":" + nextInfo.ConnectInfo.Type.ToString() + nextInfo.ConnectInfo.No.ToString();
                // A logic symbol ends the path and is added to the result as one reference.
                if (nextSymbol is CustomizableLogicLogicControl)
                {
                    logicForm.LogWriterDebug("Relation Search End" + strDebug + "Logic[" + strDebugConnect + "]", 1);
                    returnList.AddRow(symbolConnectList.GetTargetSymbolRow(nextSymbol));
                }
                else if (nextSymbol is CustomizableLogicCommentControl)
                {
                    // A comment symbol is neither added nor expanded, so a path reaching one ends
                    // with no result.
                    logicForm.LogWriterDebug("Relation Search -Comment[" + strDebugConnect + "]", 1);
                }
                else if (nextSymbol is CustomizableLogicBranchControl)
                {
                    logicForm.LogWriterDebug("Relation Search |Branch[" + strDebugConnect + "]", 1);
                    // A branch is transparent: the search continues from all its terminals on the
                    // far side, each with its own copy of the path.
                    this.AddListToOneSide(returnList, this.GetTargetSymbolInfoList(nextSymbol, bDirectionRight, logicForm, ref loopSymbol, symbolGoesBackList));
                }
                else if (nextSymbol is CustomizableLogicFunctionBlockControl)
                {
                    logicForm.LogWriterDebug("Relation Search |FB[" + strDebugConnect + "]", 1);

                    // Arriving at a block input while searching right, or at a block output while
                    // searching left, goes inside the block. For example, right onto input index 0
                    // continues from the inner In control for index 0 and then from that control's
                    // outputs.
                    if ((bDirectionRight && nextConnectInfo.Type == Types.In) || (!bDirectionRight && nextConnectInfo.Type == Types.Out))
                    {
                        CustomizableLogicSymbolControl targetControl = (nextSymbol as CustomizableLogicFunctionBlockControl).GetFunctionBlockInOutControl(eTargetType, nextInfo.ConnectInfo.Index);
                        this.AddListToOneSide(returnList, this.GetTargetSymbolInfoList(targetControl, bDirectionRight, logicForm, ref loopSymbol, symbolGoesBackList));
                    }
                    else if ((bDirectionRight && nextConnectInfo.Type == Types.Out) || (!bDirectionRight && nextConnectInfo.Type == Types.In))
                    {
                        // Arriving on the other side follows the line attached to that same block
                        // terminal to its far end.
                        this.AddListToOneSide(returnList, this.GetConnectinfoList(nextConnectInfo, bDirectionRight, logicForm, ref loopSymbol, symbolGoesBackList));
                    }
                }
                else if (nextSymbol is CustomizableLogicInOutControl)
                {
                    CustomizableLogicInOutControl nextInOut = (nextSymbol as CustomizableLogicInOutControl);
                    if (nextInOut != null)
                    {
                        switch (nextInOut.SymbolDetailType)
                        {
                            case CustomizableLogicInOutControl.SymbolDetailTypes.In:
                                {
                                    // A program input ends a left search as a result. Searching
                                    // right it is only logged, and the path stops without a
                                    // result.
                                    if (bDirectionRight)
                                    {
                                        logicForm.LogWriterDebug("Relation Search |Input[PG][" + strDebugConnect + "]", 1);
                                    }
                                    else
                                    {
                                        logicForm.LogWriterDebug("Relation Search End" + strDebug + "Input[PG][" + strDebugConnect + "]", 1);
                                        returnList.AddRow(symbolConnectList.GetTargetSymbolRow(nextSymbol));
                                    }
                                    break;
                                }
                            case CustomizableLogicInOutControl.SymbolDetailTypes.Out:
                                {
                                    // A program output is the mirror case: it ends a right search
                                    // as a result and is only logged on a left search.
                                    if (bDirectionRight)
                                    {
                                        logicForm.LogWriterDebug("Relation Search End" + strDebug + "Output[PG][" + strDebugConnect + "]", 1);
                                        returnList.AddRow(symbolConnectList.GetTargetSymbolRow(nextSymbol));
                                    }
                                    else
                                    {
                                        logicForm.LogWriter(" |Output[PG](" + strDebugConnect + ")", CustomizableLogicLog.LogTypes.LogicTrace, 2);
                                        logicForm.LogWriterDebug("Relation Search |Output[PG][" + strDebugConnect + "]", 1);
                                    }
                                    break;
                                }
                            case CustomizableLogicInOutControl.SymbolDetailTypes.FbIn:
                                {
                                    logicForm.LogWriterDebug("Relation Search |Input[FB][" + strDebugConnect + "]", 1);
                                    // Inside a block, an FbIn control searched right continues
                                    // from its own outputs. Searched left, it leaves through the
                                    // outer block's matching input terminal.
                                    if (bDirectionRight)
                                    {
                                        this.AddListToOneSide(returnList, this.GetTargetSymbolInfoList(nextInOut, bDirectionRight, logicForm, ref loopSymbol, symbolGoesBackList));
                                    }
                                    else
                                    {
                                        this.AddListToOneSide(returnList, this.GetFBExitConnectInfoList(nextInOut, bDirectionRight, logicForm, ref loopSymbol, symbolGoesBackList));
                                    }

                                    break;
                                }
                            case CustomizableLogicInOutControl.SymbolDetailTypes.FbOut:
                                {
                                    logicForm.LogWriterDebug("Relation Search |Output[FB][" + strDebugConnect + "]", 1);
                                    // An FbOut control searched right leaves through the outer
                                    // block's matching output terminal. Searched left, it
                                    // continues back from its own inputs.
                                    if (bDirectionRight)
                                    {
                                        this.AddListToOneSide(returnList, this.GetFBExitConnectInfoList(nextInOut, bDirectionRight, logicForm, ref loopSymbol, symbolGoesBackList));
                                    }
                                    else
                                    {
                                        this.AddListToOneSide(returnList, this.GetTargetSymbolInfoList(nextInOut, bDirectionRight, logicForm, ref loopSymbol, symbolGoesBackList));
                                    }
                                    break;
                                }
                            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn:
                                {
                                    logicForm.LogWriterDebug("Relation Search |Input[PGLink][" + strDebugConnect + "]", 1);
                                    // A program link input is only crossed on a left search. The
                                    // search jumps to every LinkProgramOut with the same ConnectNo
                                    // and continues from each; on a right search the path ends
                                    // here.
                                    if (bDirectionRight == false)
                                    {
                                        List<CustomizableLogicInOutControl> nextSymbolList = logicForm.TabSymbolList.GetInOutSymbolList(
                                            CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut,
                                            nextInOut.ConnectNo
                                            );
                                        foreach (CustomizableLogicInOutControl nextDetailInOut in nextSymbolList)
                                        {
                                            this.AddListToOneSide(returnList, this.GetTargetSymbolInfoList(nextDetailInOut, bDirectionRight, logicForm, ref loopSymbol, symbolGoesBackList));
                                        }
                                    }
                                    break;
                                }
                            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut:
                                {
                                    logicForm.LogWriterDebug("Relation Search |Output[PGLink][" + strDebugConnect + "]", 1);
                                    // A program link output is crossed only on a right search. The
                                    // search jumps to every LinkProgramIn sharing its ConnectNo.
                                    if (bDirectionRight == true)
                                    {
                                        List<CustomizableLogicInOutControl> nextSymbolList = logicForm.TabSymbolList.GetInOutSymbolList(
                                            CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn,
                                            nextInOut.ConnectNo
                                            );
                                        foreach (CustomizableLogicInOutControl nextDetailInOut in nextSymbolList)
                                        {
                                            this.AddListToOneSide(returnList, this.GetTargetSymbolInfoList(nextDetailInOut, bDirectionRight, logicForm, ref loopSymbol, symbolGoesBackList));
                                        }
                                    }
                                    break;
                                }
                            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn:
                                {
                                    logicForm.LogWriterDebug("Relation Search |Input[FBLink][" + strDebugConnect + "]", 1);
                                    // Block links match like program links, but only among symbols
                                    // on the same tab page as the current symbol.
                                    if (bDirectionRight == false)
                                    {
                                        List<CustomizableLogicInOutControl> nextSymbolList = logicForm.TabSymbolList.GetInOutSymbolListInFB(
                                            CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut,
                                            nextInOut.ConnectNo,
                                            logicForm.TabSymbolList.GetTabpageBySymbol(nextSymbol)
                                            );
                                        foreach (CustomizableLogicInOutControl nextDetailInOut in nextSymbolList)
                                        {
                                            this.AddListToOneSide(returnList, this.GetTargetSymbolInfoList(nextDetailInOut, bDirectionRight, logicForm, ref loopSymbol, symbolGoesBackList));
                                        }
                                    }
                                    break;
                                }
                            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut:
                                {
                                    logicForm.LogWriterDebug("Relation Search |Output[FBLink][" + strDebugConnect + "]", 1);
                                    // Mirror of the block link input case, crossed only on a right
                                    // search.
                                    if (bDirectionRight == true)
                                    {
                                        List<CustomizableLogicInOutControl> nextSymbolList = logicForm.TabSymbolList.GetInOutSymbolListInFB(
                                            CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn,
                                            nextInOut.ConnectNo,
                                            logicForm.TabSymbolList.GetTabpageBySymbol(nextSymbol)
                                            );
                                        foreach (CustomizableLogicInOutControl nextDetailInOut in nextSymbolList)
                                        {
                                            this.AddListToOneSide(returnList, this.GetTargetSymbolInfoList(nextDetailInOut, bDirectionRight, logicForm, ref loopSymbol, symbolGoesBackList));
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
            // May be empty when every path ended at comments or pass-through symbols.
            return returnList;
        }
        #endregion

        // AddListToOneSide
        #region private CustomizableLogicSymbolConnectList AddListToOneSide(CustomizableLogicSymbolConnectList origin, CustomizableLogicSymbolConnectList addition)
        private CustomizableLogicSymbolConnectList AddListToOneSide(CustomizableLogicSymbolConnectList origin, CustomizableLogicSymbolConnectList addition)
        {
            // A null addition, including one from a nested loop, leaves origin unchanged and is
            // returned as is.
            if (addition == null)
            {
                return origin;
            }
            if (origin == null)
            {
                // A null origin gives null, which the callers here never pass, since each builds
                // origin with new.
                return null;
            }

            foreach (CustomizableLogicSymbolConnect newConnect in addition.SymbolConnectList)
            {
                // Rows are appended as they are, keeping their own path lists.
                origin.AddRow(newConnect);
            }
            return origin;
        }
        #endregion

        // GetTargetSymbolInfoList.
        #region private CustomizableLogicSymbolConnectList GetTargetSymbolInfoList(CustomizableLogicSymbolControl symbolControl, bool bDirectionRight, CustomizableLogicForm logicForm, ref CustomizableLogicSymbolControl SymbolGoesBack);
        /// <summary>
        /// 대상 Symbol의 Connect Info 목록을 구합니다.
        /// </summary>
        /// <param name="symbolControl">대상 Symbol</param>
        /// <param name="bDirectionRight">방향(default: Right)</param>
        /// <returns>Connect Info 목록</returns>
        private CustomizableLogicSymbolConnectList GetTargetSymbolInfoList(CustomizableLogicSymbolControl symbolControl, bool bDirectionRight, CustomizableLogicForm logicForm, ref CustomizableLogicSymbolControl SymbolGoesBack, List<CustomizableLogicSymbolControl> symbolGoesBackList)
        {
            // No symbol (e.g. a block without a matching inner control) gives null, which
            // AddListToOneSide ignores.
            if (symbolControl == null)
            {
                return null;
            }
            CustomizableLogicSymbolConnectList returnInfo = new CustomizableLogicSymbolConnectList();
            CustomizableLogicConnectInfoList connectInfoList = null;
            if (bDirectionRight)
            {
                // A right search leaves through outputs, a left search through inputs.
                connectInfoList = symbolControl.OutList;
            }
            else
            {
                connectInfoList = symbolControl.InList;
            }
            
            foreach (CustomizableLogicConnectInfo nextInfo in connectInfoList)
            {
                // Terminals without a line to another symbol are skipped.
                if (nextInfo == null || nextInfo.ConnectedConnectInfo == null || nextInfo.ConnectedConnectInfo.ParentSymbol == null)
                {
                    continue;
                }
                // Each terminal gets its own copy of the path, so sibling paths do not see each
                // other's visits. For example, a branch whose two outputs both reach one logic
                // symbol is not flagged as a loop.
                List<CustomizableLogicSymbolControl> symbolGoesBackListOne = new List<CustomizableLogicSymbolControl>();
                foreach (CustomizableLogicSymbolControl nextOne in symbolGoesBackList)
                {
                    symbolGoesBackListOne.Add(nextOne);
                }
                returnInfo.AddRow(nextInfo.ConnectedConnectInfo.ParentSymbol, nextInfo.ConnectedConnectInfo, symbolGoesBackListOne);
            }
            // All far-side rows are searched together in one recursive step.
            return GetReferenceConnectInfoList(returnInfo, bDirectionRight, logicForm, ref SymbolGoesBack);
        }
        #endregion

        // GetFBExitConnectInfoList
        #region private CustomizableLogicSymbolConnectList GetFBExitConnectInfoList(CustomizableLogicSymbolControl symbolControl, bool bDirectionRight, CustomizableLogicForm logicForm, ref CustomizableLogicSymbolControl SymbolGoesBack)
        /// <summary>
        /// FB의 Exit Connect Info 목록을 구합니다.
        /// </summary>
        /// <param name="inOutControl">대상 Symbol</param>
        /// <param name="bDirectionRight">방향(default: Right)</param>
        private CustomizableLogicSymbolConnectList GetFBExitConnectInfoList(CustomizableLogicInOutControl inOutControl, bool bDirectionRight, CustomizableLogicForm logicForm, ref CustomizableLogicSymbolControl SymbolGoesBack, List<CustomizableLogicSymbolControl> symbolGoesBackList)
        {
            if (inOutControl == null)
            {
                return null;
            }
            CustomizableLogicSymbolConnectList returnInfo = new CustomizableLogicSymbolConnectList();
            // Only block in/out controls lead out of a block; any other control gives an empty
            // list.
            if (inOutControl.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbIn ||
                inOutControl.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbOut)
            {
                // The tab page holding the control identifies the block symbol that owns that
                // page.
                CustomizableLogicTabPage tabPage = logicForm.TabSymbolList.GetTabpageBySymbol(inOutControl);
                if (tabPage != null)
                {
                    CustomizableLogicFunctionBlockControl fbControl = logicForm.TabSymbolList.GetFBSymbolByTabpage(tabPage);
                    if (fbControl != null)
                    {
                        // FbInOutNo is one-based. For example, 2 on a block with 3 outputs selects
                        // OutList[1], while 0 or 4 only logs an NG line.
                        int index = inOutControl.FbInOutNo;
                        CustomizableLogicConnectInfo searchConnect = null;
                        if (inOutControl.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbOut)
                        {
                            if (index > 0 && fbControl.FunctionBlockOutCount >= index)
                            {
                                searchConnect = fbControl.OutList[index - 1];
                            }
                            else
                            {
                                logicForm.LogWriterDebug("Relation Search  NG  |Output[FB] NotFoundFbOutputTerminal", 1);
                            }
                        }
                        else if (inOutControl.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbIn)
                        {
                            if (index > 0 && fbControl.FunctionBlockInCount >= index)
                            {
                                searchConnect = fbControl.InList[index - 1];
                            }
                            else
                            {
                                logicForm.LogWriterDebug("Relation Search  NG  |Input[FB] NotFoundFbInputTerminal", 1);
                            }
                        }
                        if (searchConnect != null)
                        {
                            // The line on the outer block terminal is followed directly. The path
                            // list is shared and not copied, so symbols seen inside the block
                            // still count for loop checks outside it.
                            AddListToOneSide(returnInfo, GetConnectinfoList(searchConnect, bDirectionRight, logicForm, ref SymbolGoesBack, symbolGoesBackList));
                        }
                    }
                }
            }
            // Empty when the page, block or terminal cannot be found, so the path ends with no
            // result.
            return returnInfo;
        }
        #endregion 

        // GetConnectinfoList.
        #region private CustomizableLogicSymbolConnectList GetConnectinfoList(CustomizableLogicConnectInfo connectInfo, bool bDirectionRight, CustomizableLogicForm logicForm, ref CustomizableLogicSymbolControl SymbolGoesBack)
        /// <summary>
        /// 대상 Symbol의 Connect Info 목록을 구합니다.
        /// </summary>
        /// <param name="connectInfo">대상 Connect Info</param>
        /// <param name="bDirectionRight">방향(default: Right)</param>
        /// <returns>Connect Info 목록</returns>
        private CustomizableLogicSymbolConnectList GetConnectinfoList(CustomizableLogicConnectInfo connectInfo, bool bDirectionRight, CustomizableLogicForm logicForm, ref CustomizableLogicSymbolControl SymbolGoesBack, List<CustomizableLogicSymbolControl> symbolGoesBackList)
        {
            CustomizableLogicSymbolConnectList returnInfo = new CustomizableLogicSymbolConnectList();
            // The row reuses the caller's path list as is rather than a copy.
            if (connectInfo != null && connectInfo.ConnectedConnectInfo != null && connectInfo.ConnectedConnectInfo.ParentSymbol != null)
            {
                returnInfo.AddRow(connectInfo.ConnectedConnectInfo.ParentSymbol, connectInfo.ConnectedConnectInfo, symbolGoesBackList);
            }
            // An empty row list still goes through the search and yields an empty result.
            return GetReferenceConnectInfoList(returnInfo, bDirectionRight, logicForm, ref SymbolGoesBack);
        }
        #endregion

        // PRIVATE METHODS.
        private void ReadXmlElement(XmlReader xmlReader)
        {
            string tagName = xmlReader.Name;
            // Only the LineID element is read; other element names are passed over here.
            if (tagName == XML_TAG_LINE_ID)
            {
                // The id is stored as text-parsed by CustomizableLogicIdManager, the counterpart
                // of its ToString used in WriteXml.
                m_lConnectedLineId = CustomizableLogicIdManager.Parse(xmlReader.ReadElementString());
            }
        }
    }
}
