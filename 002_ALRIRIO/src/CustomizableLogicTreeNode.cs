/*
 * Provides a base class for the nodes of the logic tree, along with the undo/redo classes of the
 * logic editor. Each node finds its tree view, tab control and form from the WinForms control
 * hierarchy when asked for them. It also keeps its icon in step with its expand state and refuses
 * to expand while it is locked. Undo works in layers: a buffer holds operations newest first, and
 * each operation applies one kind of action to a list of data entries. Each entry pairs a target
 * with a snapshot copied from that target when the entry is created. Line and symbol snapshots
 * record connector links before and after an edit, so that the undo side and the redo side can
 * each be restored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using WeifenLuo.WinFormsUI.Docking;

namespace ALRIRIO
{
    /// <summary>
    /// Derived classes supply the collapsed and expanded icons and may override the lock state, the
    /// default relative path, deletion and the function-block hooks. The defaults in this class
    /// accept no drops, add no blocks, list no function blocks and read the tab layout from XML.
    /// </summary>
    public abstract class CustomizableLogicTreeNode : CustomControl.ExtensionTreeNode
    {
        /// <summary>
        /// Exposed read-only through OperationGuid; nothing in this class assigns it, so it stays
        /// empty unless a derived class sets it.
        /// </summary>
        protected string m_strOperationGuid = string.Empty;
        /// <summary>
        /// While this is empty, RelativePath falls back to DefaultRelativePath; ResetRelativePath
        /// returns the node to that state.
        /// </summary>
        protected string m_strRelativePath  = string.Empty;

        protected string m_strComm          = string.Empty;

        /// <summary>
        /// Cleared by OnTreeViewClear; while it is null, IsTabPageSaved reports false.
        /// </summary>
        protected CustomizableLogicTabPage m_tabPage                     = null;
        private   ContextMenuStrip         m_chidlenContextMenuStrip     = null;

        #region XML Tag
        public const string XML_TAG_COMM = "Comm";
        #endregion

        /// <summary>
        /// Used by PathSeparator only while the node is not attached to a TreeView.
        /// </summary>
        private const string  PATH_SEPARATOR_DEFAULT = "\\";

        #region Properties

        protected abstract CustomizableLogicTreeView.Images CollapsedImage  {get;}
        protected abstract CustomizableLogicTreeView.Images ExpandedImage   {get;}

        public string OperationGuid
        {
            get
            {
                return this.m_strOperationGuid;
            }
        }

        /// <summary>
        /// A stored value wins; an empty stored value defers to DefaultRelativePath, which is empty
        /// in this base class.
        /// </summary>
        public string RelativePath
        {
            get
            {
                if(string.IsNullOrEmpty(this.m_strRelativePath))
                {
                    return this.DefaultRelativePath;
                }
                else
                {
                    return this.m_strRelativePath;
                }
            }
        }

        public ContextMenuStrip ChidlenContextMenuStrip
        {
            get
            {
                return this.m_chidlenContextMenuStrip;
            }
            set
            {
                this.m_chidlenContextMenuStrip = value;
            }
        }

        /// <summary>
        /// Uses TreeView directly when it is a CustomizableLogicTreeView, otherwise falls back to
        /// CommonParts.ControlFunc.FindParentControl starting from the TreeView. Any exception is
        /// swallowed and yields null, so callers such as UpdateImage and
        /// CustomizableLogicTabControl check for null.
        /// </summary>
        public CustomizableLogicTreeView CustomizableLogicTreeView
        {
            get
            {
                CustomizableLogicTreeView control = null;

                try
                {
                    control = this.TreeView as CustomizableLogicTreeView;
                    if (control == null && this.TreeView != null)
                    {
                        control = CommonParts.ControlFunc.FindParentControl<CustomizableLogicTreeView>(this.TreeView);    
                    }
                }
                catch
                {   // Ignore all exceptions
                }

                return control;
            }
        }

        public CustomizableLogicTabPage CustomizableLogicTabPage
        {
            get
            {
                return this.m_tabPage;
            }
        }

        /// <summary>
        /// False whenever no tab page is attached, which includes every node after OnTreeViewClear.
        /// </summary>
        public bool IsTabPageSaved
        {
            get
            {
                if (this.m_tabPage == null) return false;
                return this.m_tabPage.IsSaved;
            }
        }

        /// <summary>
        /// Null both when there are no children and when the last child is a TreeNode of another
        /// type.
        /// </summary>
        public CustomizableLogicTreeNode LastChildNode
        {
            get 
            {
                if (this.Nodes.Count < 1) return null;
                return this.Nodes[this.Nodes.Count - 1] as CustomizableLogicTreeNode;
            }
        }

        /// <summary>
        /// 子孫ノードのうち指定した型のものを取得します。nDepth: 0=全階層, n=n階層まで
        /// </summary>
        public List<T> GetChildNodeList<T>(int nDepth) where T : TreeNode
        {
            return CommonParts.ControlFunc.GetChildNodeList<T>(this, nDepth);
        }

        public string  Comm
        {
            get
            {
                return m_strComm;
            }
            set
            {
                this.m_strComm = value;
            }
        }

        /// <summary>
        /// Base nodes are never locked; overrides of this property drive IsAncestorLocked,
        /// OnBeforeExpand and CanOpenProgram.
        /// </summary>
        public virtual bool IsLocked
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Recurses upward while the parent is also a CustomizableLogicTreeNode, OR-ing each
        /// IsLocked, and stops at the root or at the first parent of another type. Example: a child
        /// with an unlocked parent and a locked grandparent gives false || (false || true) = true.
        /// </summary>
        public virtual bool IsAncestorLocked
        {
            get
            {
                if (this.Parent != null && 
                    this.Parent is CustomizableLogicTreeNode)
                {
                    CustomizableLogicTreeNode parent = this.Parent as CustomizableLogicTreeNode;
                    return this.IsLocked || parent.IsAncestorLocked;
                }
                else
                {
                    return this.IsLocked;
                }
            }
        }

        /// <summary>
        /// Null whenever the tree view cannot be resolved; DeleteProgram relies on this to do
        /// nothing in that case.
        /// </summary>
        protected CustomizableLogicTabControl CustomizableLogicTabControl
        {
            get
            {
                if (this.CustomizableLogicTreeView == null)
                {
                    return null;
                }
                return this.CustomizableLogicTreeView.CustomizableLogicTabControl;
            }
        }

        /// <summary>
        /// Prefers the form reached through the tab control and searches upward from the TreeView
        /// only when no tab control is found. Exceptions are swallowed and give null, which
        /// WriteDebugLog treats as "do not log".
        /// </summary>
        protected CustomizableLogicForm CustomizableLogicForm
        {
            get
            {
                CustomizableLogicForm logicForm = null;

                try
                {
                    if( this.CustomizableLogicTabControl != null )
                    {
                        logicForm = this.CustomizableLogicTabControl.CustomizableLogicForm;
                    }    
                    else if( this.TreeView != null )
                    {
                        logicForm = CommonParts.ControlFunc.FindParentControl<CustomizableLogicForm>(this.TreeView);
                    }
                }
                catch
                {   // Ignore all exceptions
                }

                return logicForm;
            }
        }

        /// <summary>
        /// Returns the TreeView's own separator, the same one FullPath uses, so GetRelativePath
        /// strips prefixes consistently; a detached node falls back to a backslash.
        /// </summary>
        protected string PathSeparator
        {
            get
            {
                if (TreeView == null)
                {
                    return CustomizableLogicTreeNode.PATH_SEPARATOR_DEFAULT; 
                }
                return TreeView.PathSeparator;
            }
        }

        /// <summary>
        /// Override this to provide the path that RelativePath reports when none has been stored.
        /// </summary>
        protected virtual string DefaultRelativePath
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The child is added before UpdateImage runs, because the image lookup goes through
        /// CustomizableLogicTreeView, which needs node.TreeView, and TreeView stays null until the
        /// node is inside a tree. A child added to a detached parent keeps its old image until it
        /// is next expanded or collapsed.
        /// </summary>
        public void AddNode(CustomizableLogicTreeNode node)
        {
            this.Nodes.Add(node);
            node.UpdateImage();
        }

        public void UpdateImage()
        {
            if (this.CustomizableLogicTreeView != null)
            {
                // The image is picked from the current IsExpanded state. SelectedImageIndex gets
                // the same value so that selecting the node does not swap its icon. Nothing
                // changes when no tree view is found.
                this.ImageIndex = this.CustomizableLogicTreeView.GetImageIndex(this.IsExpanded ? this.ExpandedImage : this.CollapsedImage);
                this.SelectedImageIndex = this.ImageIndex;
            }
        }

        public void ResetRelativePath()
        {
            this.m_strRelativePath = string.Empty;
        }

        #region Debug

        /// <summary>
        /// Joins the lines from GetDebugToolTipTextList with newlines into ToolTipText; derived
        /// classes add lines by overriding that method.
        /// </summary>
        public void UpdateDebugToolTipText()
        {
            string strDebugToolTipText = string.Empty;

            strDebugToolTipText += CommonParts.CommonFunc.Join
            (
                "\n",
                this.GetDebugToolTipTextList()
            );

            this.ToolTipText = strDebugToolTipText;
        }

        #endregion

        /// <summary>
        /// Drops the tab page and child context menu references for this node and, depth first, for
        /// every CustomizableLogicTreeNode below it; children of other types and their subtrees are
        /// skipped.
        /// </summary>
        public virtual void OnTreeViewClear()
        {
            this.m_tabPage = null;
            this.m_chidlenContextMenuStrip = null;

            foreach (TreeNode node in this.Nodes)
            {
                if (node is CustomizableLogicTreeNode)
                {
                    (node as CustomizableLogicTreeNode).OnTreeViewClear();
                }
            }
        }

        public virtual bool CanDropFunctionBlock(CustomizableLogicToolBoxFunctionBlock toolBoxFunctionBlock)
        { 
            return false; 
        }

        public virtual List<CustomizableLogicFunctionBlockNode>  GetFunctionBlockNodeList()
        { 
            return new List<CustomizableLogicFunctionBlockNode>(); 
        }

        /// <summary>
        /// The sender argument is not used; deletion always goes through the static Delete with
        /// this node.
        /// </summary>
        public virtual bool Delete(object sender)
        { 
            return Delete(this); 
        }

        public virtual CustomizableLogicFunctionBlockNode AddFunctionBlock(CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicDef.FbTypes eAddFbType, StringBuilder source)
        { 
            return null; 
        }

        public virtual bool IsReadTabLayoutFromXml()
        { 
            return true; 
        }

        /// <summary>
        /// Only this node's own IsLocked is checked here, not its ancestors.
        /// </summary>
        public virtual bool CanOpenProgram()
        {
            if (this.IsLocked) return false;
            return true;
        }

        #endregion

        /// <summary>
        /// Appends FullPath to the base TreeNode text to identify the node in debug output.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, FullPath: {1}", base.ToString(), this.FullPath);
        }

        /// <summary>
        /// DeleteProgram runs first, while the node is still in the tree, because it reaches the
        /// tab control through the tree view. A child node then has its subtree references cleared
        /// and is removed from its parent. A root node is removed from TreeView.Nodes without
        /// OnTreeViewClear. Removal exceptions are swallowed, and the result is true on every path.
        /// </summary>
        public static bool Delete(CustomizableLogicTreeNode tvnNode)
        {
            bool bSuccess = true;

            tvnNode.DeleteProgram();

            if (tvnNode.Parent != null)
            {
                try{
                    tvnNode.OnTreeViewClear();
                    tvnNode.Parent.Nodes.Remove(tvnNode);
                }catch{}
                bSuccess = true;
            }
            else if(tvnNode.TreeView != null)
            {
                try{
                    tvnNode.TreeView.Nodes.Remove(tvnNode);
                }catch{}
                bSuccess = true;
            }

            return bSuccess;
        }

        /// <summary>
        /// Strips the base node's FullPath when this node's FullPath starts with it, and keeps the
        /// separator that follows. Example: FullPath Root\A\B with base Root\A gives \B. A null or
        /// non-matching base returns the full path unchanged.
        /// </summary>
        protected string  GetRelativePath(TreeNode tvnBase)
        {
            string strRelativePath = this.FullPath;
            if (tvnBase != null &&
                this.FullPath.IndexOf(tvnBase.FullPath) == 0)
            {
                strRelativePath = this.FullPath.Remove(0, tvnBase.FullPath.Length);
            }

            return strRelativePath;
        }

        /// <summary>
        /// Sent to the form's LogWriterDebug with level 1, and dropped when no form can be
        /// resolved.
        /// </summary>
        protected void WriteDebugLog(string strMessage)
        {
            if(this.CustomizableLogicForm != null) 
            { 
                this.CustomizableLogicForm.LogWriterDebug(strMessage, 1); 
            }
        }

        /// <summary>
        /// The entries of this base class come first in the list, and overrides can append their
        /// own entries after calling this method.
        /// </summary>
        protected virtual List<string> GetDebugToolTipTextList()
        {
            List<string> strDebugToolTipTextList = new List<string>
            (
                new string[]
                {
                    @"***** Debug Information *****",
                    @"[CustomizableLogicTreeNode]", 
                    string.Format("OperetionGuid: {0}",      this.m_strOperationGuid),
                    string.Format("RelativePath: {0}",       this.RelativePath),
                    string.Format("IsLocked: {0} ",          this.IsLocked),
                    string.Format("IsAncestorLocked: {0} ",  this.IsAncestorLocked)
                }
            );

            return strDebugToolTipTextList;
        }

        #region Event Handler

        /// <summary>
        /// Asks the tab control to delete this node's program; does nothing when no tab control can
        /// be resolved.
        /// </summary>
        protected virtual void DeleteProgram()
        {
            if (this.CustomizableLogicTabControl != null)
            {
                this.CustomizableLogicTabControl.DeleteProgram(this);
            }
        }

        #region Overrides

        /// <summary>
        /// Refreshes the icon from the new expand state before passing the event on.
        /// </summary>
        public override void OnAfterExpand(TreeViewEventArgs e)
        {
            this.UpdateImage();
            base.OnAfterExpand(e);
        }

        public override void OnAfterCollapse(TreeViewEventArgs e)
        {
            this.UpdateImage();
            base.OnAfterCollapse(e);
        }

        /// <summary>
        /// A locked node cancels the expansion, and a cancel set earlier is kept as it is. The base
        /// handler still runs even when the expansion is cancelled.
        /// </summary>
        public override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            if (!e.Cancel)
            {
                if (this.IsLocked)
                {
                    e.Cancel = true;
                }
            }

            base.OnBeforeExpand(e);
        }

        #endregion

        #endregion

        /// <summary>
        /// Protected, so only derived node types can be constructed.
        /// </summary>
        protected CustomizableLogicTreeNode()
        {
        }
    }

    #region // Undo/Redo
    /// <summary>
    /// Undo snapshot of a line. The first dictionary maps each registered connector to the
    /// ConnectInfo it held at registration time, possibly null, for undo; the second does the same
    /// for redo. The before and after locations are positions that callers set for the numbered
    /// connectors.
    /// </summary>
    public class CustomizableLogicLineUndoSnapshot : CustomizableLogicUndoSnapshot
    {
        private CustomizableLogicLine m_line;

        private Point m_beforeLocation1 = Point.Empty;
        private Point m_beforeLocation2 = Point.Empty;
        private Point m_beforeLocation5 = Point.Empty;
        private Dictionary<CustomizableLogicLineConnector, CustomizableLogicConnectInfo> m_connectorDictionary = new Dictionary<CustomizableLogicLineConnector, CustomizableLogicConnectInfo>();

        private Point m_afterLocation1 = Point.Empty;
        private Point m_afterLocation2 = Point.Empty;
        private Point m_afterLocation5 = Point.Empty;
        private Dictionary<CustomizableLogicLineConnector, CustomizableLogicConnectInfo> m_connectorDictionary2 = new Dictionary<CustomizableLogicLineConnector, CustomizableLogicConnectInfo>();

        #region Properties

        public Point Connector1BeforeLocation
        {
            get
            {
                return m_beforeLocation1;
            }
            set
            {
                m_beforeLocation1 = value;
            }
        }

        public Point Connector2BeforeLocation
        {
            get
            {
                return m_beforeLocation2;
            }
            set
            {
                m_beforeLocation2 = value;
            }
        }

        public Point Connector5BeforeLocation
        {
            get
            {
                return m_beforeLocation5;
            }
            set
            {
                m_beforeLocation5 = value;
            }
        }

        public Point Connector1AfterLocation
        {
            get
            {
                return m_afterLocation1;
            }
            set
            {
                m_afterLocation1 = value;
            }
        }

        public Point Connector2AfterLocation
        {
            get
            {
                return m_afterLocation2;
            }
            set
            {
                m_afterLocation2 = value;
            }
        }

        public Point Connector5AfterLocation
        {
            get
            {
                return m_afterLocation5;
            }
            set
            {
                m_afterLocation5 = value;
            }
        }

        #endregion

        public CustomizableLogicLineUndoSnapshot(CustomizableLogicLine line)
        {
            this.m_line = line;
        }

        #region Methods

        /// <summary>
        /// Registering the same connector again overwrites its earlier entry with its current
        /// ConnectInfo.
        /// </summary>
        public void RegistConnector(CustomizableLogicLineConnector connector)
        {
            RegistConnector(this.m_connectorDictionary, connector);
        }

        /// <summary>
        /// Breaks each registered connector's current link, not the recorded one, and leaves the
        /// dictionaries untouched so that Reconnect can restore them.
        /// </summary>
        public void Disconnect()
        {
            foreach (CustomizableLogicLineConnector connector in this.m_connectorDictionary.Keys)
            {
                if (connector.ConnectInfo != null)
                {
                    connector.ConnectInfo.Disconnect();
                }
            }
        }

        public void Reconnect()
        {
            Reconnect(this.m_connectorDictionary);
        }

        public void RedoRegistConnector(CustomizableLogicLineConnector connector)
        {
            RegistConnector(this.m_connectorDictionary2, connector);
        }

        public void RedoReconnect()
        {
            Reconnect(this.m_connectorDictionary2);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The connector dictionary goes into a new container, but its keys and ConnectInfo values
        /// are shared references.
        /// </summary>
        public override CustomizableLogicUndoSnapshot CreateCopy()
        {
            CustomizableLogicLineUndoSnapshot snapshotCopy = new CustomizableLogicLineUndoSnapshot(this.m_line);

            snapshotCopy.m_beforeLocation1     = this.m_beforeLocation1;
            snapshotCopy.m_beforeLocation2     = this.m_beforeLocation2;
            snapshotCopy.m_beforeLocation5     = this.m_beforeLocation5;
            snapshotCopy.m_connectorDictionary = new Dictionary<CustomizableLogicLineConnector, CustomizableLogicConnectInfo>(this.m_connectorDictionary);

            snapshotCopy.m_afterLocation1      = this.m_afterLocation1;
            snapshotCopy.m_afterLocation2      = this.m_afterLocation2;
            snapshotCopy.m_afterLocation5      = this.m_afterLocation5;

            return snapshotCopy;
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// A null value records that the connector was free, which Reconnect later turns into a
        /// disconnect.
        /// </summary>
        private static void RegistConnector(Dictionary<CustomizableLogicLineConnector, CustomizableLogicConnectInfo> snappedConnectorDictionary, CustomizableLogicLineConnector connector)
        {
            snappedConnectorDictionary[connector] = connector.ConnectInfo;
        }

        /// <summary>
        /// For each connector, a recorded ConnectInfo that no longer points at it is connected
        /// back, and a recorded null breaks any current link. Links that already match are left
        /// untouched.
        /// </summary>
        private static void Reconnect(Dictionary<CustomizableLogicLineConnector, CustomizableLogicConnectInfo> snappedConnectorDictionary)
        {
            CustomizableLogicConnectInfo connectInfo = null;

            foreach (CustomizableLogicLineConnector connector in snappedConnectorDictionary.Keys)
            {
                connectInfo = snappedConnectorDictionary[connector];
                if (connectInfo != null)
                {
                    if (connectInfo.LineConnector != connector)
                    {
                        connectInfo.Connect(connector);
                    }
                }
                else
                {
                    if (connector.ConnectInfo != null)
                    {
                        connector.ConnectInfo.Disconnect();
                    }
                }
            }
        }

        #endregion
    }
    /// <summary>
    /// Undo snapshot of a symbol. It maps each registered ConnectInfo to the line connector it was
    /// linked to, for both the undo and redo sides, and also holds the before and after positions,
    /// the monitor and trace flags and a target node set by callers.
    /// </summary>
    public class CustomizableLogicSymbolUndoSnapshot : CustomizableLogicUndoSnapshot
    {
        private CustomizableLogicSymbolControl m_symbol;

        private Point m_beforeLocation = Point.Empty;
        private Dictionary<CustomizableLogicConnectInfo, CustomizableLogicLineConnector> m_connectInfoDictionary =
            new Dictionary<CustomizableLogicConnectInfo, CustomizableLogicLineConnector>();

        private Point m_afterLocation = Point.Empty;
        private Dictionary<CustomizableLogicConnectInfo, CustomizableLogicLineConnector> m_connectInfoDictionary2 =
            new Dictionary<CustomizableLogicConnectInfo, CustomizableLogicLineConnector>();

        private bool m_bMonitorSelected = false;
        private bool m_bTraceSelected = false;
        CustomizableLogicTreeNode tvnTargetNode;

        #region Properties

        public CustomizableLogicSymbolControl SymbolControl
        {
            get
            {
                return m_symbol;
            }
        }

        public Point BeforeLocation
        {
            get
            {
                return m_beforeLocation;
            }
            set
            {
                m_beforeLocation = value;
            }
        }

        public Point AfterLocation
        {
            get
            {
                return m_afterLocation;
            }
            set
            {
                m_afterLocation = value;
            }
        }

        public bool MonitorSelected
        {
            get
            {
                return m_bMonitorSelected;
            }
            set
            {
                m_bMonitorSelected = value;
            }
        }

        public bool TraceSelected
        {
            get
            {
                return m_bTraceSelected;
            }
            set
            {
                m_bTraceSelected = value;
            }
        }

        public CustomizableLogicTreeNode TargetNode
        {
            get
            {
                return tvnTargetNode;
            }
            set
            {
                tvnTargetNode = value;
            }
        }

        #endregion              
        
        #region Constructors

        public CustomizableLogicSymbolUndoSnapshot(CustomizableLogicSymbolControl symbol)
        {
            this.m_symbol = symbol;
        }

        #endregion

        #region Methods

        public void RegistConnectInfo(CustomizableLogicConnectInfo connectInfo)
        {
            RegistConnectInfo(this.m_connectInfoDictionary, connectInfo);
        }

        /// <summary>
        /// Unlike the line snapshot, this calls Disconnect on every registered ConnectInfo
        /// directly.
        /// </summary>
        public void Disconnect()
        {
            foreach (CustomizableLogicConnectInfo connectInfo in this.m_connectInfoDictionary.Keys)
            {
                connectInfo.Disconnect();
            }
        }

        /// <summary>
        /// Undo restores links from the first dictionary and aligns lines to BeforeLocation;
        /// RedoReconnect uses the second dictionary and AfterLocation.
        /// </summary>
        public void Reconnect(CustomizableLogicConnectInfoList connectInfoList)
        {
            Reconnect(this.m_connectInfoDictionary, connectInfoList, m_beforeLocation);
        }

        public void RedoRegistConnectInfo(CustomizableLogicConnectInfo connectInfo)
        {
            RegistConnectInfo(this.m_connectInfoDictionary2, connectInfo);
        }

        public void RedoReconnect(CustomizableLogicConnectInfoList connectInfoList)
        {
            Reconnect(this.m_connectInfoDictionary2, connectInfoList, m_afterLocation);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Both dictionaries go into new containers whose keys and values are shared references;
        /// locations and flags are copied by value.
        /// </summary>
        public override CustomizableLogicUndoSnapshot CreateCopy()
        {
            CustomizableLogicSymbolUndoSnapshot snapshotCopy = new CustomizableLogicSymbolUndoSnapshot(this.m_symbol);

            snapshotCopy.m_beforeLocation = this.m_beforeLocation;
            snapshotCopy.m_connectInfoDictionary = new Dictionary<CustomizableLogicConnectInfo, CustomizableLogicLineConnector>(this.m_connectInfoDictionary);

            snapshotCopy.m_afterLocation  = this.m_afterLocation;
            snapshotCopy.m_connectInfoDictionary2 = new Dictionary<CustomizableLogicConnectInfo, CustomizableLogicLineConnector>(this.m_connectInfoDictionary2);

            snapshotCopy.m_bMonitorSelected = this.m_bMonitorSelected;
            snapshotCopy.m_bTraceSelected = this.m_bTraceSelected;

            return snapshotCopy;
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Records the connector that is currently linked; a null value marks the ConnectInfo as
        /// free.
        /// </summary>
        private static void RegistConnectInfo(Dictionary<CustomizableLogicConnectInfo, CustomizableLogicLineConnector> snappedConnectInfoDictionary, CustomizableLogicConnectInfo connectInfo)
        {
            snappedConnectInfoDictionary[connectInfo] = connectInfo.LineConnector;
        }

        /// <summary>
        /// Only entries that are in both the supplied list and the dictionary are touched, and
        /// every touched entry has its line realigned to the snapped position afterwards.
        /// </summary>
        private static void Reconnect(Dictionary<CustomizableLogicConnectInfo, CustomizableLogicLineConnector> snappedConnectInfoDictionary, CustomizableLogicConnectInfoList connectInfoList, Point snappedLocation)
        {
            CustomizableLogicLineConnector lineConnector = null;
            foreach (CustomizableLogicConnectInfo connectInfo in connectInfoList)
            {
                if (snappedConnectInfoDictionary.ContainsKey(connectInfo))
                {
                    lineConnector = snappedConnectInfoDictionary[connectInfo];
                    if (lineConnector != null)
                    {
                        if (connectInfo.LineConnector != lineConnector)
                        {
                            connectInfo.Connect(lineConnector);
                        }
                    }
                    else
                    {
                        if (connectInfo.LineConnector != null)
                        {
                            connectInfo.Disconnect();
                        }
                    }
                    AdjustConnectedLine(connectInfo, snappedLocation);
                }
            }
        }

        /// <summary>
        /// Measures how far the symbol's Draggable Scale100Left/Scale100Top is from the snapped
        /// location and moves the attached line connector by the opposite amount, then refreshes
        /// the line. Example: Scale100Left 130 with a snapped X of 100 gives an offset of 30 and
        /// MoveWithScale(-30, ...). It is skipped for zero offsets or a missing symbol, connector
        /// or line.
        /// </summary>
        private static void AdjustConnectedLine(CustomizableLogicConnectInfo connectInfo, Point snappedLocation)
        {
            if (connectInfo.ParentSymbol != null &&
                connectInfo.LineConnector != null &&
                connectInfo.LineConnector.ParentLine != null)
            {
                int nOffsetX = connectInfo.ParentSymbol.Draggable.Scale100Left - snappedLocation.X;
                int nOffsetY = connectInfo.ParentSymbol.Draggable.Scale100Top  - snappedLocation.Y;

                if (nOffsetX != 0 || nOffsetY != 0)
                {
                    connectInfo.LineConnector.MoveWithScale(-nOffsetX, -nOffsetY);
                    connectInfo.LineConnector.ParentLine.StraightlineRefresh(false);
                }
            }
        }

        #endregion
    }
    /// <summary>
    /// Keeps operations newest first at index 0. m_nUndoPointer counts how many of the newest ones
    /// are undone, so list[pointer] is the next undo and list[pointer - 1] is the next redo.
    /// </summary>
    public class CustomizableLogicUndoBuffer
    {
        private int m_nUndoPointer = 0;
        private List<CustomizableLogicUndoOperation> m_operationList = new List<CustomizableLogicUndoOperation>();
        /// <summary>
        /// Upper bound on the list length: AdjustBuffer trims until the count is below this value,
        /// then one insert brings it back to at most this value.
        /// </summary>
        private int m_nBufferSize = 1;

        #region Properties

        public bool CanUndo
        {
            get
            {
                return this.CurrentUndoOperation != null;
            }
        }

        public bool CanRedo
        {
            get
            {
                return this.CurrentRedoOperation != null;
            }
        }

        #endregion

        #region Property

        #region Not Depend Member Variables
        private bool IsBufferEmpty
        {
            get
            {
                return m_operationList.Count <= 0;
            }
        }

        private bool IsBufferFull
        {
            get
            {
                return m_operationList.Count >= m_nBufferSize;
            }
        }
        #endregion

        #region Depend on m_operationList Member Variable
        private CustomizableLogicUndoOperation LatestOperation
        {
            get
            {
                if (this.IsBufferEmpty) return null;
                return this.m_operationList[0];
            }
            set
            {
                this.m_operationList[0] = value;
            }
        }

        private CustomizableLogicUndoOperation OldestOperation
        {
            get
            {
                if (this.IsBufferEmpty) return null;
                return this.m_operationList[this.m_operationList.Count - 1];
            }
            set
            {
                this.m_operationList[this.m_operationList.Count - 1] = value;
            }
        }
        #endregion

        #region Depend on m_operationList and m_nUndoPointer Member Variables
        /// <summary>
        /// Example: list [C, B, A] with pointer 1 (C undone) gives B as the next undo and C as the
        /// next redo; pointer 3 leaves nothing to undo.
        /// </summary>
        private CustomizableLogicUndoOperation CurrentUndoOperation
        {
            get
            {
                if (this.m_nUndoPointer < 0 || this.m_nUndoPointer >= this.m_operationList.Count) return null;
                return this.m_operationList[this.m_nUndoPointer];
            }
        }

        private CustomizableLogicUndoOperation CurrentRedoOperation
        {
            get
            {
                if (this.m_nUndoPointer < 1 || this.m_nUndoPointer > this.m_operationList.Count) return null;
                return this.m_operationList[this.m_nUndoPointer - 1];
            }
        }
        #endregion

        #endregion

        #region Constructors

        public CustomizableLogicUndoBuffer(int nBufferSize)
        {
            this.m_nBufferSize = nBufferSize;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Empty operations and operations already in the list are ignored. Otherwise the undone
        /// operations are discarded first, so a new edit ends the redo chain; then the oldest are
        /// trimmed and the new operation takes index 0.
        /// </summary>
        public void AddOperation(CustomizableLogicUndoOperation undoOperation)
        {
            if (undoOperation.IsEmpty)
            {
                return;
            }
            else if (this.m_operationList.Contains(undoOperation))
            {
                return;
            }

            AdjustBuffer();

            this.m_operationList.Insert(0, undoOperation);
        }

        /// <summary>
        /// Advancing the pointer toward older entries marks the operation as undone; false means
        /// nothing was left to undo.
        /// </summary>
        public bool Undo()
        {
            bool bStatus = false;

            if (this.CurrentUndoOperation != null)
            {
                this.CurrentUndoOperation.Undo();
                this.m_nUndoPointer++;
                bStatus = true;
            }

            return bStatus;
        }

        /// <summary>
        /// Reapplies the most recently undone operation and moves the pointer back toward index 0.
        /// </summary>
        public bool Redo()
        {
            bool bStatus = false;

            if (this.CurrentRedoOperation != null)
            {
                this.CurrentRedoOperation.Redo();
                this.m_nUndoPointer--;
                bStatus = true;
            }

            return bStatus;
        }

        /// <summary>
        /// Each operation is notified through RemoveIt before the list is emptied.
        /// </summary>
        public void Clear()
        {
            foreach (CustomizableLogicUndoOperation undoOperation in this.m_operationList)
            {
                undoOperation.RemoveIt();
            }

            this.m_operationList.Clear();
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Removes the m_nUndoPointer newest (undone) entries from the front, notifying each one,
        /// then drops the oldest entries until the count is below m_nBufferSize. Example: with size
        /// 3, list [C, B, A] and pointer 1, C is dropped, giving [B, A] and pointer 0; no trim is
        /// needed, and the caller then inserts D to give [D, B, A].
        /// </summary>
        private void AdjustBuffer()
        {
            while (this.m_nUndoPointer > 0)
            {
                if (this.LatestOperation != null)
                {
                    this.LatestOperation.RemoveIt();
                    this.m_operationList.Remove(this.LatestOperation);
                }

                this.m_nUndoPointer--;
            }

            while (this.IsBufferFull)
            {
                this.OldestOperation.RemoveIt();
                this.m_operationList.Remove(this.OldestOperation);
            }
        }

        #endregion
    }
    /// <summary>
    /// Pairs one undo target with a snapshot copied at construction and maps each operation kind
    /// onto the target's callbacks.
    /// </summary>
    public class CustomizableLogicUndoData
    {
        private ICustomizableLogicUndoTarget m_undoTarget;
        private CustomizableLogicUndoSnapshot m_undoSnapshot;

        #region Properties

        public CustomizableLogicUndoSnapshot Snapshot
        {
            get
            {
                return m_undoSnapshot;
            }
        }

        #endregion

        #region Constructors

        public CustomizableLogicUndoData(ICustomizableLogicUndoTarget undoTarget)
        {
            this.m_undoTarget = undoTarget;
            // Copying here freezes the target's state as it was when AddTarget created this entry.
            this.m_undoSnapshot = undoTarget.CopySnapshot();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calls the target's undo callback for the kind; a kind not listed calls nothing but still
        /// marks the snapshot UsedUndo.
        /// </summary>
        public void Undo(CustomizableLogicDef.UndoOperations eOperation)
        {
            switch (eOperation)
            {
            case CustomizableLogicDef.UndoOperations.Move:
                this.m_undoTarget.UndoMove(this.m_undoSnapshot);
                break;

            case CustomizableLogicDef.UndoOperations.Add:
                this.m_undoTarget.UndoAdd(this.m_undoSnapshot);
                break;

            case CustomizableLogicDef.UndoOperations.Delete:
                this.m_undoTarget.UndoDelete(this.m_undoSnapshot);
                break;
            }

            this.m_undoSnapshot.Using = CustomizableLogicUndoSnapshot.Usings.UsedUndo;
        }

        /// <summary>
        /// Redoing an add is the same as undoing a delete, and redoing a delete the same as undoing
        /// an add, so those two calls are swapped here; Move has its own RedoMove.
        /// </summary>
        public void Redo(CustomizableLogicDef.UndoOperations eOperation)
        {
            switch (eOperation)
            {
            case CustomizableLogicDef.UndoOperations.Move:
                this.m_undoTarget.RedoMove(this.m_undoSnapshot);
                break;

            case CustomizableLogicDef.UndoOperations.Add:
                this.m_undoTarget.UndoDelete(this.m_undoSnapshot);
                break;

            case CustomizableLogicDef.UndoOperations.Delete:
                this.m_undoTarget.UndoAdd(this.m_undoSnapshot);
                break;
            }

            this.m_undoSnapshot.Using = CustomizableLogicUndoSnapshot.Usings.UsedRedo;
        }

        /// <summary>
        /// Commits a finished operation on the target: a move calls OnMoved, a delete calls
        /// DeletePossibleUndo and an add needs nothing.
        /// </summary>
        public void Fix(CustomizableLogicDef.UndoOperations eOperation)
        {
            switch (eOperation)
            {
            case CustomizableLogicDef.UndoOperations.Move:
                this.m_undoTarget.OnMoved(this.m_undoSnapshot);
                break;

            case CustomizableLogicDef.UndoOperations.Add:
                break;

            case CustomizableLogicDef.UndoOperations.Delete:
                this.m_undoTarget.DeletePossibleUndo(this.m_undoSnapshot);
                break;
            }
        }

        /// <summary>
        /// Tells the target, together with the operation kind, that its snapshot has left the
        /// buffer.
        /// </summary>
        public void RemoveIt(CustomizableLogicDef.UndoOperations eOperation)
        {
            this.m_undoTarget.OnBufferRemoved(eOperation, this.m_undoSnapshot);
        }

        #endregion
    }

    /// <summary>
    /// Base class for per-target snapshots. CreateCopy returns a new snapshot of the same kind, and
    /// CustomizableLogicUndoData sets Using after each undo or redo.
    /// </summary>
    public abstract class CustomizableLogicUndoSnapshot
    {
        #region Enumarations

        /// <summary>
        /// A Using of snapshot
        /// </summary>
        public enum Usings : sbyte
        {
            /// <summary>Not used</summary>
            NoUse,

            /// <summary>Not recalled now</summary>
            UsedUndo,

            /// <summary>Recalled now</summary>
            UsedRedo,
        }

        #endregion

        #region Abstract Methods

        public abstract CustomizableLogicUndoSnapshot CreateCopy();

        #endregion

        private Usings m_eUsing;

        #region Properties

        public Usings Using
        {
            get
            {
                return m_eUsing;
            }
            set
            {
                m_eUsing = value;
            }
        }

        #endregion

        protected CustomizableLogicUndoSnapshot()
        {
        }
    }

    /// <summary>
    /// One user action: a single operation kind applied to every target added through AddTarget, in
    /// insertion order, for Undo, Redo and Fix alike.
    /// </summary>
    public class CustomizableLogicUndoOperation
    {
        private CustomizableLogicDef.UndoOperations m_eOperation;
        private List<CustomizableLogicUndoData> m_dataList = new List<CustomizableLogicUndoData>();

        #region Properties

        public bool IsEmpty
        {
            get
            {
                return this.m_dataList.Count <= 0;
            }
        }

        #endregion

        #region Constructors

        public CustomizableLogicUndoOperation(CustomizableLogicDef.UndoOperations eOperation)
        {
            this.m_eOperation = eOperation;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The snapshot reflects the target's state at this call, so the target is added before it
        /// is changed.
        /// </summary>
        public CustomizableLogicUndoData AddTarget(ICustomizableLogicUndoTarget undoTarget)
        {
            CustomizableLogicUndoData undoData = new CustomizableLogicUndoData(undoTarget);

            this.m_dataList.Add(undoData);
            return undoData;
        }

        public void Fix()
        {
            foreach (CustomizableLogicUndoData undoData in this.m_dataList)
            {
                undoData.Fix(this.m_eOperation);
            }
        }

        public void Undo()
        {
            foreach (CustomizableLogicUndoData undoData in this.m_dataList)
            {
                undoData.Undo(this.m_eOperation);
            }
        }

        public void Redo()
        {
            foreach (CustomizableLogicUndoData undoData in this.m_dataList)
            {
                undoData.Redo(this.m_eOperation);
            }
        }

        /// <summary>
        /// After every target is notified the list is cleared, so the operation then reports
        /// IsEmpty and a later AddOperation ignores it.
        /// </summary>
        public void RemoveIt()
        {
            foreach (CustomizableLogicUndoData undoData in this.m_dataList)
            {
                undoData.RemoveIt(this.m_eOperation);
            }

            this.m_dataList.Clear();
        }

        #endregion
    }
    #endregion // Undo/Redo
}
