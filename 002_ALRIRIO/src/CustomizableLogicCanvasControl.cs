/*
 * Hosts one tab's logic diagram as a scalable drawing surface, with symbol controls and the parts
 * of connection lines as child controls, while whole lines are tracked separately in m_lineList.
 * Mouse, keyboard and context-menu input all funnel into the same private operations (Copy, Paste,
 * Delete, MoveSelectedSymbols, Undo, Redo). Each editing operation records snapshots in an undo
 * operation committed to m_undoBuffer and then calls SetModify, which clears the saved and
 * assigned flags and raises UIMaskChange. Positions are kept by the drag group in 100% units and
 * converted to display pixels whenever SetScale changes the zoom percentage. XML loading reads
 * Scale, then Symbols, then Lines; each symbol is recorded by id so that line ends can be
 * reattached to it afterwards. Deleted symbols and lines can remain among the children, so most
 * queries skip items whose IsPossibleUndoDeleted is set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using CommonParts;
using Interface;
using ControlDesigner;
using System.Drawing.Printing;
namespace ALRIRIO
{
    /// <summary>
    /// カスタマイズロジックキャンバスコントロール機能クラスです。
    /// </summary>
    /// <remarks>
    /// コントロールの表示、削除、移動、コピーを制御します。<br></br>
    /// </remarks>
    public class CustomizableLogicCanvasControl : UserControl, ICustomizableLogicKeyInputControl
    {
        /// <summary>表示倍率（本文書では % で表した整数扱いと決めます）</summary>
        private int m_nDisplayScale = 100;
        /// <summary>グリッド間隔 (100%倍率基準の論理単位)</summary>
        private int m_nGridLineInterval100 = CustomizableLogicIni.LAYOUT.GridLength;
        /// <summary>ドラッグコントロールグループ</summary>
        private CustomizableLogicDraggableControlGroup m_draggableControlGroup = new CustomizableLogicDraggableControlGroup();
        /// <summary>キャンバスコントロール</summary>
        private CanvasControl m_canvas;
        /// <summary>線リスト</summary>
        private List<CustomizableLogicLine> m_lineList = new List<CustomizableLogicLine>();
        /// <summary>マウス右クリック座標（右クリックメニュー必要用）</summary>
        private Point m_mouseRightClickPoint = Point.Empty;
        /// <summary>マウス右クリックシンボル（右クリックメニュー必要用）</summary>
        private CustomizableLogicSymbolControl m_mouseRightClickControl;

        /// <summary>アンドゥバッファ</summary>
        private CustomizableLogicUndoBuffer m_undoBuffer = new CustomizableLogicUndoBuffer(CustomizableLogicIni.LAYOUT.RedoUndoCount);
        /// <summary>アンドゥ登録用</summary>
        private CustomizableLogicUndoOperation m_undoAddOperation;

        //ドラッグ移動系
        /// <summary>ドラッグコントロール選択状態格納用（Mouse Down〜Move用）</summary>
        private bool m_bDragControlSelected;
        /// <summary>コントロールドラッグ中状態（Mouse Down〜Up用）</summary>
        private bool m_bControlDragMoving;
        /// <summary>コントロール移動要求状態</summary>
        private bool m_bControlLocationMoved;

        //フラッグ系
        /// <summary>編集可能フラッグ　＝　true:可能</summary>
        private bool m_bEditable = true;
        /// <summary>更新状態フラッグ　＝　true:保存済 false:未保存</summary>
        private bool m_bSaved;
        /// <summary>アサインフラッグ　＝　true:アサイン済 false:未アサイン</summary>
        private bool m_bAssigned;

        /// <summary>コントロール配置情報復元用保持領域</summary>
        private ResumeInfo m_resumeInfo = new ResumeInfo();

        /// <summary>
        /// 何も選択されていないときの右クリックメニュー
        /// </summary>
        private ContextMenuStrip contextMenuStrip_Canvas;
        /// <summary>
        /// 何も選択されていないときの右クリックメニュー⇒貼り付け有効無効
        /// </summary>
        private ToolStripMenuItem menuItem_Canvas_Paste;
        /// <summary>
        /// 何も選択されていないときの右クリックメニュー⇒アンドゥ有効無効
        /// </summary>
        private ToolStripMenuItem menuItem_Canvas_Undo;
        /// <summary>
        /// 何も選択されていないときの右クリックメニュー⇒リドゥ有効無効
        /// </summary>
        private ToolStripMenuItem menuItem_Canvas_Redo;
        /// <summary>
        /// 何も選択されていないときの右クリックメニュー⇒貼り付け⇒アンドゥの間のセパレータ
        /// </summary>
        private ToolStripSeparator toolStripSeparator_Canvas1;

        /// <summary>シンボル右クリックメニュー</summary>
        private ContextMenuStrip contextMenuStrip_Symbol;
        /// <summary>シンボル右クリックメニュー⇒シンボル接続線作成</summary>
        private ToolStripMenuItem menuItem_Symbol_ConnectLine;
        /// <summary>シンボル右クリックメニュー⇒シンボル接続線作成⇒直前カットコピー１行目間の上の　セパレータ</summary>
        private ToolStripSeparator toolStripSeparator_Symbol1;
        /// <summary>シンボル右クリックメニュー⇒モニタ対象選択</summary>
        private ToolStripMenuItem menuItem_Symbol_MonitorSelect;
        /// <summary>シンボル右クリックメニュー⇒トレース対象選択</summary>
        private ToolStripMenuItem menuItem_Symbol_TraceSelect;
        /// <summary>
        /// シンボル右クリックメニュー⇒モニタ対象選択⇒トレース対象選択⇒線from⇒線before1⇒線before2間のセパレータ　ないよう
        /// </summary>
        private ToolStripSeparator toolStripSeparator_Symbol_Link;
        /// <summary>
        /// シンボル右クリックメニュー⇒モニタ対象選択⇒線from ないよう
        /// </summary>
        private ToolStripMenuItem menuItem_Symbol_LinkFrom;
        /// <summary>
        /// シンボル右クリックメニュー⇒モニタ対象選択⇒線from　⇒線to
        /// </summary>
        private ToolStripMenuItem menuItem_Symbol_LinkTo;
        /// <summary>シンボル右クリックメニュー⇒モニタ対象選択⇒トレース対象選択⇒直後カットコピー１行目間の上のセパレータ</summary>
        private ToolStripSeparator toolStripSeparator_Symbol2;
        /// <summary>シンボル右クリックメニュー⇒直後カットコピー１行目</summary>
        private ToolStripMenuItem menuItem_Symbol_Cut;
        /// <summary>シンボル右クリックメニュー⇒直後カットコピー２行目</summary>
        private ToolStripMenuItem menuItem_Symbol_Copy;
        /// <summary>シンボル右クリックメニュー⇒直後カットコピー３行目</summary>
        private ToolStripMenuItem menuItem_Symbol_Delete;
        /// <summary>シンボル右クリックメニュー⇒直後カットコピー３行目⇒ステップ番号設定間のセパレータ</summary>
        private ToolStripSeparator toolStripSeparator_Symbol3;
        /// <summary>シンボル右クリックメニュー⇒ステップ番号設定間</summary>
        private ToolStripMenuItem menuItem_Symbol_StepNoSetting;
        /// <summary>シンボル右クリックメニュー⇒ステップ番号設定間の下の＃プロパティ間のセパレータ</summary>
        private ToolStripSeparator toolStripSeparator_Symbol4;
        /// <summary>シンボル右クリックメニュー⇒＃直前セパレータ⇒＃プロパティ</summary>
        private ToolStripMenuItem menuItem_Symbol_Property;

        /// <summary>
        /// 接続線右クリックメニュー
        /// </summary>
        private ContextMenuStrip contextMenuStrip_Line;
        /// <summary>
        /// 接続線右クリックメニュー⇒直後カットコピー１行目
        /// </summary>
        private ToolStripMenuItem menuItem_Line_Cut;
        /// <summary>
        /// 接続線右クリックメニュー⇒直後カットコピー２行目
        /// </summary>
        private ToolStripMenuItem menuItem_Line_Copy;
        /// <summary>
        /// 接続線右クリックメニュー⇒直後カットコピー３行目
        /// </summary>
        private ToolStripMenuItem menuItem_Line_Delete;

        /// <summary>
        /// ツールボックスでシンボルが上を通過すると出る説明テキストの表示用オブジェクト
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;

        #region ■コンポーネント
        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Teardown runs only for managed disposal. Each step that touches another object is
            // guarded, so one failing release does not stop the remaining fields from being
            // dropped.
            if (disposing)
            {
                // The canvas is created in the constructor and nulled further down, so a second
                // Dispose call skips this block instead of disposing it twice.
                if (m_canvas != null)
                {
                    try
                    {
                        // Handlers are removed before the canvas is disposed, so the canvas keeps
                        // no delegate that points back at this control.
                        m_canvas.SelectRange -= Canvas_SelectRange;
                    }
                    catch
                    {
                    }
                    try
                    {
                        m_canvas.RequestVisibleRange -= Canvas_RequestVisibleRange;
                    }
                    catch
                    {
                    }
                    m_canvas.Dispose();
                }
                if (m_lineList != null)
                {
                    // The loop runs backwards because ReleaseLine removes each line from
                    // m_lineList, and a downward index stays valid while items are removed behind
                    // it.
                    for (int i = m_lineList.Count - 1; i >= 0; i--)
                    {
                        try
                        {
                            // ReleaseLine takes the connectors and straight segments out of
                            // Controls and disposes the line. An exception for one line is
                            // swallowed so the loop can move on to the next.
                            ReleaseLine(m_lineList[i]);
                        }
                        catch
                        {
                        }
                    }
                    // Clear drops any line whose release threw before ReleaseLine reached its own
                    // m_lineList.Remove call.
                    m_lineList.Clear();
                }
                // Fields are set to null after release so a repeated Dispose finds nothing left to
                // free behind the null checks below.
                m_canvas = null;
                if (m_draggableControlGroup != null)
                {
                    m_draggableControlGroup.Dispose();
                }
                m_draggableControlGroup = null;
                m_lineList = null;
                m_mouseRightClickControl = null;
                if (m_undoBuffer != null)
                {
                    // The undo history is emptied before the buffer reference is dropped.
                    m_undoBuffer.Clear();
                }
                m_undoBuffer = null;
                m_undoAddOperation = null;
                if (m_resumeInfo != null)
                {
                    // The resume dictionary holds symbol references only while ReadXml is running,
                    // but it is emptied here as well in case disposal happens mid-load.
                    if (m_resumeInfo.SymbolDictionary != null)
                    {
                        m_resumeInfo.SymbolDictionary.Clear();
                    }
                    m_resumeInfo.SymbolDictionary = null;
                }
                m_resumeInfo = null;
            }
            // components owns the three context menus and the tool tip created in
            // InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base UserControl disposal also disposes any child controls that are still
            // attached, which includes symbol controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// リソースの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicCanvasControl));
            this.contextMenuStrip_Symbol = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Symbol_ConnectLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Symbol1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Symbol_MonitorSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Symbol_TraceSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Symbol_Link = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Symbol_LinkFrom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Symbol_LinkTo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Symbol2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Symbol_Cut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Symbol_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Symbol_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Symbol3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Symbol_StepNoSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Symbol4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Symbol_Property = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_Line = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Line_Cut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Line_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Line_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_Canvas = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Canvas_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Canvas1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Canvas_Undo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Canvas_Redo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip_Symbol.SuspendLayout();
            this.contextMenuStrip_Line.SuspendLayout();
            this.contextMenuStrip_Canvas.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip_Symbol
            // 
            this.contextMenuStrip_Symbol.AccessibleDescription = null;
            this.contextMenuStrip_Symbol.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip_Symbol, "contextMenuStrip_Symbol");
            this.contextMenuStrip_Symbol.BackgroundImage = null;
            this.contextMenuStrip_Symbol.Font = null;
            this.contextMenuStrip_Symbol.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Symbol_ConnectLine,
            this.toolStripSeparator_Symbol1,
            this.menuItem_Symbol_MonitorSelect,
            this.menuItem_Symbol_TraceSelect,
            this.toolStripSeparator_Symbol_Link,
            this.menuItem_Symbol_LinkFrom,
            this.menuItem_Symbol_LinkTo,
            this.toolStripSeparator_Symbol2,
            this.menuItem_Symbol_Cut,
            this.menuItem_Symbol_Copy,
            this.menuItem_Symbol_Delete,
            this.toolStripSeparator_Symbol3,
            this.menuItem_Symbol_StepNoSetting,
            this.toolStripSeparator_Symbol4,
            this.menuItem_Symbol_Property});
            this.contextMenuStrip_Symbol.Name = "contextMenuStrip";
            this.toolTip.SetToolTip(this.contextMenuStrip_Symbol, resources.GetString("contextMenuStrip_Symbol.ToolTip"));
            this.contextMenuStrip_Symbol.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Symbol_Opening);
            // 
            // menuItem_Symbol_ConnectLine
            // 
            this.menuItem_Symbol_ConnectLine.AccessibleDescription = null;
            this.menuItem_Symbol_ConnectLine.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Symbol_ConnectLine, "menuItem_Symbol_ConnectLine");
            this.menuItem_Symbol_ConnectLine.BackgroundImage = null;
            this.menuItem_Symbol_ConnectLine.Name = "menuItem_Symbol_ConnectLine";
            this.menuItem_Symbol_ConnectLine.ShortcutKeyDisplayString = null;
            this.menuItem_Symbol_ConnectLine.Click += new System.EventHandler(this.menuItem_Symbol_ConnectLine_Click);
            // 
            // toolStripSeparator_Symbol1
            // 
            this.toolStripSeparator_Symbol1.AccessibleDescription = null;
            this.toolStripSeparator_Symbol1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_Symbol1, "toolStripSeparator_Symbol1");
            this.toolStripSeparator_Symbol1.Name = "toolStripSeparator_Symbol1";
            // 
            // menuItem_Symbol_MonitorSelect
            // 
            this.menuItem_Symbol_MonitorSelect.AccessibleDescription = null;
            this.menuItem_Symbol_MonitorSelect.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Symbol_MonitorSelect, "menuItem_Symbol_MonitorSelect");
            this.menuItem_Symbol_MonitorSelect.BackgroundImage = null;
            this.menuItem_Symbol_MonitorSelect.Name = "menuItem_Symbol_MonitorSelect";
            this.menuItem_Symbol_MonitorSelect.ShortcutKeyDisplayString = null;
            this.menuItem_Symbol_MonitorSelect.Click += new System.EventHandler(this.menuItem_Symbol_MonitorSelect_Click);
            // 
            // menuItem_Symbol_TraceSelect
            // 
            this.menuItem_Symbol_TraceSelect.AccessibleDescription = null;
            this.menuItem_Symbol_TraceSelect.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Symbol_TraceSelect, "menuItem_Symbol_TraceSelect");
            this.menuItem_Symbol_TraceSelect.BackgroundImage = null;
            this.menuItem_Symbol_TraceSelect.Name = "menuItem_Symbol_TraceSelect";
            this.menuItem_Symbol_TraceSelect.ShortcutKeyDisplayString = null;
            this.menuItem_Symbol_TraceSelect.Click += new System.EventHandler(this.menuItem_Symbol_TraceSelect_Click);
            // 
            // toolStripSeparator_Symbol_Link
            // 
            this.toolStripSeparator_Symbol_Link.AccessibleDescription = null;
            this.toolStripSeparator_Symbol_Link.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_Symbol_Link, "toolStripSeparator_Symbol_Link");
            this.toolStripSeparator_Symbol_Link.Name = "toolStripSeparator_Symbol_Link";
            // 
            // menuItem_Symbol_LinkFrom
            // 
            this.menuItem_Symbol_LinkFrom.AccessibleDescription = null;
            this.menuItem_Symbol_LinkFrom.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Symbol_LinkFrom, "menuItem_Symbol_LinkFrom");
            this.menuItem_Symbol_LinkFrom.BackgroundImage = null;
            this.menuItem_Symbol_LinkFrom.Name = "menuItem_Symbol_LinkFrom";
            this.menuItem_Symbol_LinkFrom.ShortcutKeyDisplayString = null;
            this.menuItem_Symbol_LinkFrom.Click += new System.EventHandler(this.menuItem_Symbol_LinkFrom_Click);
            // 
            // menuItem_Symbol_LinkTo
            // 
            this.menuItem_Symbol_LinkTo.AccessibleDescription = null;
            this.menuItem_Symbol_LinkTo.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Symbol_LinkTo, "menuItem_Symbol_LinkTo");
            this.menuItem_Symbol_LinkTo.BackgroundImage = null;
            this.menuItem_Symbol_LinkTo.Name = "menuItem_Symbol_LinkTo";
            this.menuItem_Symbol_LinkTo.ShortcutKeyDisplayString = null;
            this.menuItem_Symbol_LinkTo.Click += new System.EventHandler(this.menuItem_Symbol_LinkTo_Click);
            // 
            // toolStripSeparator_Symbol2
            // 
            this.toolStripSeparator_Symbol2.AccessibleDescription = null;
            this.toolStripSeparator_Symbol2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_Symbol2, "toolStripSeparator_Symbol2");
            this.toolStripSeparator_Symbol2.Name = "toolStripSeparator_Symbol2";
            // 
            // menuItem_Symbol_Cut
            // 
            this.menuItem_Symbol_Cut.AccessibleDescription = null;
            this.menuItem_Symbol_Cut.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Symbol_Cut, "menuItem_Symbol_Cut");
            this.menuItem_Symbol_Cut.BackgroundImage = null;
            this.menuItem_Symbol_Cut.Name = "menuItem_Symbol_Cut";
            this.menuItem_Symbol_Cut.ShortcutKeyDisplayString = null;
            this.menuItem_Symbol_Cut.Click += new System.EventHandler(this.menuItem_Symbol_Cut_Click);
            // 
            // menuItem_Symbol_Copy
            // 
            this.menuItem_Symbol_Copy.AccessibleDescription = null;
            this.menuItem_Symbol_Copy.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Symbol_Copy, "menuItem_Symbol_Copy");
            this.menuItem_Symbol_Copy.BackgroundImage = null;
            this.menuItem_Symbol_Copy.Name = "menuItem_Symbol_Copy";
            this.menuItem_Symbol_Copy.ShortcutKeyDisplayString = null;
            this.menuItem_Symbol_Copy.Click += new System.EventHandler(this.menuItem_Symbol_Copy_Click);
            // 
            // menuItem_Symbol_Delete
            // 
            this.menuItem_Symbol_Delete.AccessibleDescription = null;
            this.menuItem_Symbol_Delete.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Symbol_Delete, "menuItem_Symbol_Delete");
            this.menuItem_Symbol_Delete.BackgroundImage = null;
            this.menuItem_Symbol_Delete.Name = "menuItem_Symbol_Delete";
            this.menuItem_Symbol_Delete.ShortcutKeyDisplayString = null;
            this.menuItem_Symbol_Delete.Click += new System.EventHandler(this.menuItem_Symbol_Delete_Click);
            // 
            // toolStripSeparator_Symbol3
            // 
            this.toolStripSeparator_Symbol3.AccessibleDescription = null;
            this.toolStripSeparator_Symbol3.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_Symbol3, "toolStripSeparator_Symbol3");
            this.toolStripSeparator_Symbol3.Name = "toolStripSeparator_Symbol3";
            // 
            // menuItem_Symbol_StepNoSetting
            // 
            this.menuItem_Symbol_StepNoSetting.AccessibleDescription = null;
            this.menuItem_Symbol_StepNoSetting.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Symbol_StepNoSetting, "menuItem_Symbol_StepNoSetting");
            this.menuItem_Symbol_StepNoSetting.BackgroundImage = null;
            this.menuItem_Symbol_StepNoSetting.Name = "menuItem_Symbol_StepNoSetting";
            this.menuItem_Symbol_StepNoSetting.ShortcutKeyDisplayString = null;
            this.menuItem_Symbol_StepNoSetting.Click += new System.EventHandler(this.menuItem_Symbol_StepNoSetting_Click);
            // 
            // toolStripSeparator_Symbol4
            // 
            this.toolStripSeparator_Symbol4.AccessibleDescription = null;
            this.toolStripSeparator_Symbol4.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_Symbol4, "toolStripSeparator_Symbol4");
            this.toolStripSeparator_Symbol4.Name = "toolStripSeparator_Symbol4";
            // 
            // menuItem_Symbol_Property
            // 
            this.menuItem_Symbol_Property.AccessibleDescription = null;
            this.menuItem_Symbol_Property.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Symbol_Property, "menuItem_Symbol_Property");
            this.menuItem_Symbol_Property.BackgroundImage = null;
            this.menuItem_Symbol_Property.Name = "menuItem_Symbol_Property";
            this.menuItem_Symbol_Property.ShortcutKeyDisplayString = null;
            this.menuItem_Symbol_Property.Click += new System.EventHandler(this.menuItem_Symbol_Property_Click);
            // 
            // contextMenuStrip_Line
            // 
            this.contextMenuStrip_Line.AccessibleDescription = null;
            this.contextMenuStrip_Line.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip_Line, "contextMenuStrip_Line");
            this.contextMenuStrip_Line.BackgroundImage = null;
            this.contextMenuStrip_Line.Font = null;
            this.contextMenuStrip_Line.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Line_Cut,
            this.menuItem_Line_Copy,
            this.menuItem_Line_Delete});
            this.contextMenuStrip_Line.Name = "contextMenuStrip_Line";
            this.toolTip.SetToolTip(this.contextMenuStrip_Line, resources.GetString("contextMenuStrip_Line.ToolTip"));
            this.contextMenuStrip_Line.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Line_Opening);
            // 
            // menuItem_Line_Cut
            // 
            this.menuItem_Line_Cut.AccessibleDescription = null;
            this.menuItem_Line_Cut.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Line_Cut, "menuItem_Line_Cut");
            this.menuItem_Line_Cut.BackgroundImage = null;
            this.menuItem_Line_Cut.Name = "menuItem_Line_Cut";
            this.menuItem_Line_Cut.ShortcutKeyDisplayString = null;
            this.menuItem_Line_Cut.Click += new System.EventHandler(this.menuItem_Symbol_Cut_Click);
            // 
            // menuItem_Line_Copy
            // 
            this.menuItem_Line_Copy.AccessibleDescription = null;
            this.menuItem_Line_Copy.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Line_Copy, "menuItem_Line_Copy");
            this.menuItem_Line_Copy.BackgroundImage = null;
            this.menuItem_Line_Copy.Name = "menuItem_Line_Copy";
            this.menuItem_Line_Copy.ShortcutKeyDisplayString = null;
            this.menuItem_Line_Copy.Click += new System.EventHandler(this.menuItem_Symbol_Copy_Click);
            // 
            // menuItem_Line_Delete
            // 
            this.menuItem_Line_Delete.AccessibleDescription = null;
            this.menuItem_Line_Delete.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Line_Delete, "menuItem_Line_Delete");
            this.menuItem_Line_Delete.BackgroundImage = null;
            this.menuItem_Line_Delete.Name = "menuItem_Line_Delete";
            this.menuItem_Line_Delete.ShortcutKeyDisplayString = null;
            this.menuItem_Line_Delete.Click += new System.EventHandler(this.menuItem_Symbol_Delete_Click);
            // 
            // contextMenuStrip_Canvas
            // 
            this.contextMenuStrip_Canvas.AccessibleDescription = null;
            this.contextMenuStrip_Canvas.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip_Canvas, "contextMenuStrip_Canvas");
            this.contextMenuStrip_Canvas.BackgroundImage = null;
            this.contextMenuStrip_Canvas.Font = null;
            this.contextMenuStrip_Canvas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Canvas_Paste,
            this.toolStripSeparator_Canvas1,
            this.menuItem_Canvas_Undo,
            this.menuItem_Canvas_Redo});
            this.contextMenuStrip_Canvas.Name = "contextMenuStrip_Canvas";
            this.toolTip.SetToolTip(this.contextMenuStrip_Canvas, resources.GetString("contextMenuStrip_Canvas.ToolTip"));
            this.contextMenuStrip_Canvas.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Canvas_Opening);
            // 
            // menuItem_Canvas_Paste
            // 
            this.menuItem_Canvas_Paste.AccessibleDescription = null;
            this.menuItem_Canvas_Paste.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Canvas_Paste, "menuItem_Canvas_Paste");
            this.menuItem_Canvas_Paste.BackgroundImage = null;
            this.menuItem_Canvas_Paste.Name = "menuItem_Canvas_Paste";
            this.menuItem_Canvas_Paste.ShortcutKeyDisplayString = null;
            this.menuItem_Canvas_Paste.Click += new System.EventHandler(this.menuItem_Canvas_Paste_Click);
            // 
            // toolStripSeparator_Canvas1
            // 
            this.toolStripSeparator_Canvas1.AccessibleDescription = null;
            this.toolStripSeparator_Canvas1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_Canvas1, "toolStripSeparator_Canvas1");
            this.toolStripSeparator_Canvas1.Name = "toolStripSeparator_Canvas1";
            // 
            // menuItem_Canvas_Undo
            // 
            this.menuItem_Canvas_Undo.AccessibleDescription = null;
            this.menuItem_Canvas_Undo.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Canvas_Undo, "menuItem_Canvas_Undo");
            this.menuItem_Canvas_Undo.BackgroundImage = null;
            this.menuItem_Canvas_Undo.Name = "menuItem_Canvas_Undo";
            this.menuItem_Canvas_Undo.ShortcutKeyDisplayString = null;
            this.menuItem_Canvas_Undo.Click += new System.EventHandler(this.menuItem_Canvas_Undo_Click);
            // 
            // menuItem_Canvas_Redo
            // 
            this.menuItem_Canvas_Redo.AccessibleDescription = null;
            this.menuItem_Canvas_Redo.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Canvas_Redo, "menuItem_Canvas_Redo");
            this.menuItem_Canvas_Redo.BackgroundImage = null;
            this.menuItem_Canvas_Redo.Name = "menuItem_Canvas_Redo";
            this.menuItem_Canvas_Redo.ShortcutKeyDisplayString = null;
            this.menuItem_Canvas_Redo.Click += new System.EventHandler(this.menuItem_Canvas_Redo_Click);
            // 
            // toolTip
            // 
            this.toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_Popup);
            // 
            // CustomizableLogicCanvasControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = null;
            this.ContextMenuStrip = this.contextMenuStrip_Canvas;
            this.Font = null;
            this.Name = "CustomizableLogicCanvasControl";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.contextMenuStrip_Symbol.ResumeLayout(false);
            this.contextMenuStrip_Line.ResumeLayout(false);
            this.contextMenuStrip_Canvas.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region ■クラス定義

        /// <summary>
        /// 配置情報復元用保持クラスです。<br />
        /// </summary>
        private class ResumeInfo
        {
            /// <summary>シンボルコントロール辞書</summary>
            public Dictionary<long, CustomizableLogicSymbolControl> SymbolDictionary { get; set; }

            /// <summary>表示スケール格納</summary>
            public int DisplayScale { get; set; }

            /// <summary>
            /// コンストラクタです。<br />
            /// </summary>
            public ResumeInfo()
            {
                // The dictionary maps SymbolId to the symbol read from XML. AddLineFromXml looks
                // up line ends in it, so every symbol must be in it before the lines are read.
                this.SymbolDictionary = new Dictionary<long, CustomizableLogicSymbolControl>();
                // 100 is the unscaled percentage. ReadXmlElement overwrites this value when a
                // Scale element is present.
                this.DisplayScale = 100;
            }
        }
        #endregion

        #region ■メソッド

        #region ○コンストラクタ

        /// <summary>
        /// コンストラクタです。<br />
        /// </summary>
        /// <remarks>
        /// ユーザーコントロール準備処理を行います。
        /// </remarks>
        public CustomizableLogicCanvasControl()
        {
            // InitializeComponent must run first: the context menus and tool tip it builds are
            // assigned to symbols later by AddSymbolControl and SetToolTipText.
            InitializeComponent();

            //キャンバスコントロール初期化
            m_canvas = new CanvasControl(this);
            //グリッドラインの色設定
            m_canvas.GridLine.Color = CustomizableLogicIni.LAYOUT.GridLineRGB;
            // The display scale starts at 100, so the 100%-based interval can be used unconverted
            // here. SetScale and ShowGridLine convert it later.
            m_canvas.GridLine.Interval = m_nGridLineInterval100;

            //選択範囲変更イベント定義
            m_canvas.SelectRange += Canvas_SelectRange;
            // SelectRange delivers rubber-band rectangles to Canvas_SelectRange.
            // RequestVisibleRange lets the canvas ask which part of this control is currently
            // visible inside a scrolling parent.
            m_canvas.RequestVisibleRange += Canvas_RequestVisibleRange;

            //ドラッグコントロールグループ初期化
            m_draggableControlGroup.DraggableParent = this;
        }
        #endregion

        #region ○プロパティ

        /// <summary>
        /// 表示スケールを取得します。
        /// </summary>
        /// <value>表示スケール</value>
        public int DisplayScale
        {
            // Percentage value; 100 means unscaled, and UpdateDisplayScale keeps it within
            // ScaleMin and ScaleMax.
            get { return m_nDisplayScale; }
        }

        /// <summary>
        /// スケールを拡張できるかどうかを取得します。
        /// </summary>
        /// <value>以下のときに Ｔｒｕｅ　が帰る</value>
        /// <list type="bullet">
        ///     <item>表示スケール ＋ スケールの拡張量　＜＝　表示スケールの最大値</item>
        /// </list>
        public bool CanExpansionScale
        {
            // Checks one step ahead rather than the current value. For example, with an increment
            // of 20 and a maximum of 200, a scale of 180 gives 200 <= 200 and returns true, while
            // a scale of 200 gives 220 and returns false.
            get { return m_nDisplayScale + CustomizableLogicIni.LAYOUT.ScaleIncrement <= CustomizableLogicIni.LAYOUT.ScaleMax; }
        }

        /// <summary>
        /// スケールを縮小できるかどうかを取得します。
        /// </summary>
        /// <value>以下のときに　Ｔｒｕｅ　が帰る</value>
        /// <list type="bullet">
        ///     <item>表示スケール － スケールの縮小量　＞＝　表示スケールの最小値</item>
        /// </list>
        public bool CanReductionScale
        {
            // Mirror of CanExpansionScale. With an increment of 20 and a minimum of 40, a scale of
            // 60 gives 40 >= 40 and returns true, while a scale of 40 returns false.
            get { return m_nDisplayScale - CustomizableLogicIni.LAYOUT.ScaleIncrement >= CustomizableLogicIni.LAYOUT.ScaleMin; }
        }

        /// <summary>
        /// スケールをリセットできるかどうかを取得します。
        /// </summary>
        /// <value>以下のときに Ｔｒｕｅ　が帰る</value>
        /// <list type="bullet">
        ///     <item>表示スケールが　１００％　以外</item>
        /// </list>
        public bool CanResetScale
        {
            // 100 is also the value that SetScale(0) restores through UpdateDisplayScale.
            get { return m_nDisplayScale != 100; }
        }

        /// <summary>
        /// ファンクションコードがアサイン可能かどうかを取得します。
        /// </summary>
        /// <value>以下のときに　Ｔｒｕｅ　が帰る</value>
        /// <list type="bullet">
        ///     <item>ステップコントロールが存在</item>
        /// </list>
        public bool CanAssignFunctionCode
        {
            get
            {
                //条件：ステップコントロールが存在
                foreach (Control control in this.Controls)
                {
                    // Deleted step controls stay among the children, so they are excluded here. A
                    // canvas holding only deleted steps therefore reports false.
                    if (control is CustomizableLogicStepControl && !(control as CustomizableLogicStepControl).IsPossibleUndoDeleted)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// ステップ番号がアサイン可能かどうかを取得します。
        /// </summary>
        /// <value>以下のときに　Ｔｒｕｅ　が帰る</value>
        /// <list type="bullet">
        ///     <item>ステップコントロールが存在</item>
        /// </list>
        public bool CanAssignStepNo
        {
            get
            {
                // Step number assignment is allowed under exactly the same condition as function
                // code assignment.
                return CanAssignFunctionCode;
            }
        }

        /// <summary>
        /// 更新状態を取得します。
        /// </summary>
        /// <value>　Ｔｒｕｅ：保存済　Ｆａｌｓｅ：未保存</value>
        public bool IsSaved
        {
            // Set through SetLayoutFlag and forced to false by SetModify after every edit.
            get { return m_bSaved; }
        }

        /// <summary>
        /// アサイン状態を取得します。
        /// </summary>
        /// <value>　Ｔｒｕｅ：アサイン済　Ｆａｌｓｅ：未アサイン</value>
        public bool IsAssigned
        {
            get { return m_bAssigned; }
        }

        /// <summary>
        /// 編集可能状態を取得します。
        /// </summary>
        /// <value>　Ｔｒｕｅ：可能　Ｆａｌｓｅ：不可能</value>
        public bool IsEditable
        {
            get { return m_bEditable; }
        }

        /// <summary>
        /// カスタマイズロジックタブページ情報を取得します。
        /// </summary>
        /// <value>カスタマイズロジックタブページ情報</value>
        public CustomizableLogicTabPage ParentTabPage
        {
            // The parent chain is searched on every access and the result can be null when the
            // control is not hosted in a tab page. That is why the properties below test it before
            // use.
            get { return ControlFunc.FindParentControl<CustomizableLogicTabPage>(this); }
        }

        /// <summary>
        /// タブページの種類を取得します。
        /// </summary>
        /// <value>タブページの種類</value>
        public CustomizableLogicDef.TabPages TabPageType
        {
            get
            {
                if (ParentTabPage == null)
                {
                    // Unknown is reported when no tab page is found, rather than throwing.
                    return CustomizableLogicDef.TabPages.Unknown;
                }
                return ParentTabPage.Type;
            }
        }

        /// <summary>
        /// カスタマイズロジックタブページのタブを取得します。
        /// </summary>
        /// <value>カスタマイズロジックタブページの親タブ</value>
        public CustomizableLogicTabControl ParentTabControl
        {
            get
            {
                if (ParentTabPage == null)
                {
                    return null;
                }
                return ParentTabPage.ParentTabControl;
            }
        }

        /// <summary>
        /// カスタマイズロジックフォーム情報を取得します。
        /// </summary>
        /// <value>カスタマイズロジックフォーム情報</value>
        public CustomizableLogicForm CustomizableLogicForm
        {
            get
            {
                if (ParentTabPage == null)
                {
                    return null;
                }
                return ParentTabPage.CustomizableLogicForm;
            }
        }

        /// <summary>
        /// カスタマイズロジックツリービューノードを取得します。
        /// </summary>
        /// <value>カスタマイズロジックツリービューノード</value>
        public CustomizableLogicTreeNode CustomizableLogicTreeNode
        {
            get
            {
                if (ParentTabPage == null)
                {
                    return null;
                }
                return ParentTabPage.CustomizableLogicTreeNode;
            }
        }

        /// <summary>
        /// 接続線のコンテキストメニューストリップを取得します。
        /// </summary>
        /// <value>接続線のコンテキストメニューストリップ</value>
        public ContextMenuStrip ContextMenuStrip_Line
        {
            get { return contextMenuStrip_Line; }
        }

        /// <summary>
        /// タブページの選択状態を取得します。
        /// </summary>
        /// <value>　Ｔｒｕｅ：選択　　Ｆａｌｓｅ：非選択</value>
        public bool IsSelected
        {
            get
            {
                if (ParentTabPage == null)
                {
                    return false;
                }
                // Key handlers use this flag to ignore input while another tab page is showing.
                return ParentTabPage.IsSelected;
            }
        }

        /// <summary>
        /// 親スクロールコントロールを取得します。
        /// </summary>
        /// <value>親スクロールコントロール</value>
        private ScrollableControl ScrollableParentControl
        {
            // Null when the parent is not scrollable. Canvas_RequestVisibleRange then falls back
            // to reporting the whole control as visible.
            get { return this.Parent as ScrollableControl; }
        }

        /// <summary>
        /// ステップ番号付与対象タブページかどうかを取得します。<br />
        /// </summary>
        /// <value>　Ｔｒｕｅ：操作対象　　Ｆａｌｓｅ：対象外</value>
        private bool IsAssignStepNoTarget
        {
            get
            {
                if (ParentTabPage == null)
                {
                    return false;
                }
                // Gates the step-number menu item in contextMenuStrip_Symbol_Opening.
                return ParentTabPage.IsAssignStepNoTarget;
            }
        }

        /// <summary>
        /// オンラインモニタ対象タブページかどうかを取得します。
        /// </summary>
        /// <value>　Ｔｒｕｅ：操作対象　　Ｆａｌｓｅ：対象外</value>
        private bool IsOnlineMonitorTarget
        {
            get
            {
                if (ParentTabPage == null)
                {
                    return false;
                }
                // Gates the monitor and trace menu items in contextMenuStrip_Symbol_Opening.
                return ParentTabPage.IsOnlineMonitorTarget;
            }
        }
        #endregion

        #region ○イベント

        /// <summary>
        /// 編集状態の変更時に発生するイベントです。
        /// </summary>
        public event UIMaskChangeEventHandler UIMaskChange;

        /// <summary>
        /// 編集状態変更イベント用デリゲートです。
        /// </summary>
        public delegate void UIMaskChangeEventHandler(object sender, EventArgs e);

        /// <summary>
        /// 編集状態変更イベントを発生させます。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected virtual void OnUIMaskChanged(EventArgs e)
        {
            if (UIMaskChange != null)
            {
                // Raised by SetScale, SetLayoutFlag and SetModify, so subscribers can re-read
                // IsSaved, IsAssigned and the Can* scale properties.
                UIMaskChange(this, e);
            }
        }

        #endregion

        #region ●保護

        /// <summary>
        /// ロード時に描画系を有効にします。
        /// </summary>
        /// <param name="e">オプション引数です。</param>
        protected override void OnLoad(EventArgs e)
        {
            // UserPaint with Opaque and AllPaintingInWmPaint makes the control paint itself
            // without a separate background erase, which avoids flicker on a canvas with many
            // child controls.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
            base.OnLoad(e);
        }

        #region ・ＷｉｎＡＰＩ

        /// <summary>
        /// Intercepts the mouse wheel so that Ctrl+wheel zooms instead of scrolling. Every other
        /// message goes to the base implementation unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // WM_MOUSEWHEEL is the only message handled here.
                case 0x20A://WM_MOUSEWHEEL
                    //マウスが押下されていない場合
                    if (Control.MouseButtons == MouseButtons.None)
                    {
                        //コントロールキーが押下されていた場合
                        if (ControlFunc.IsModifierKeyDown(Keys.Control))
                        {
                            int nScaleValue = 0;
                            // The wheel delta sits in the high word of WParam, so the sign of the
                            // whole 32-bit value follows the delta's sign. Zero means no movement
                            // and does nothing.
                            if (m.WParam.ToInt32() == 0)
                            {
                                break;
                            }
                            else if (m.WParam.ToInt32() < 0)
                            {
                                // Rolling towards the user gives a negative delta and zooms out by
                                // one increment. The size of the delta is not used, so each
                                // message moves exactly one step.
                                nScaleValue = (-1 * CustomizableLogicIni.LAYOUT.ScaleIncrement);
                            }
                            else
                            {
                                nScaleValue = CustomizableLogicIni.LAYOUT.ScaleIncrement;
                            }
                            // The step is applied only if the result stays within range; it is
                            // never clamped. For example, at 190 with an increment of 20 and a
                            // maximum of 200, 210 is out of range and the notch is ignored.
                            if (m_nDisplayScale + nScaleValue >= CustomizableLogicIni.LAYOUT.ScaleMin && m_nDisplayScale + nScaleValue <= CustomizableLogicIni.LAYOUT.ScaleMax)
                            {
                                this.IncrementScale(nScaleValue);
                            }
                        }
                        else
                        {
                            // Without Ctrl the wheel goes to the base handler, so normal scrolling
                            // still works.
                            base.WndProc(ref m);
                        }
                    }
                    // When any mouse button is held during a wheel message, the message is
                    // dropped: there is neither a zoom nor a scroll.
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// サイズ変更時にドラッグ範囲変更処理をおこないます。
        /// </summary>
        /// <param name="e">オプション引数です。</param>
        protected override void OnResize(EventArgs e)
        {
            // Dragged controls are confined to the current client area. SetScale changes
            // this.Size, so the range follows each zoom through this override.
            m_draggableControlGroup.MovableRange = new Rectangle(Point.Empty, Size);
            base.OnResize(e);
        }

        /// <summary>
        /// ドラッグ進入時の処理です。
        /// </summary>
        /// <param name="drgevent">ドラッグイベント引数です。</param>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            //ドロップ効果の初期化
            drgevent.Effect = DragDropEffects.None;

            //ドロップ可能時
            if (CanDragDrop(drgevent.Data))
            {
                //ドロップ効果の設定
                drgevent.Effect = DragDropEffects.Copy;
            }

            // Effect is decided before the base call, so external DragEnter subscribers see the
            // final value.
            base.OnDragEnter(drgevent);
        }

        /// <summary>
        /// ドラッグドロップ時の処理です。
        /// </summary>
        /// <param name="drgevent">ドラッグイベント引数です。</param>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            //ドラッグデータの抽出
            CustomizableLogicToolBoxItem toolboxItem = ExtractDragData(drgevent.Data);

            //抽出情報有り
            if (toolboxItem != null)
            {
                //ドロップ可能な場合
                if (CanDragDrop(drgevent.Data))
                {
                    //ドロップシンボル作成
                    CustomizableLogicSymbolControl symbol;
                    // The order matters. The symbol is initialized, placed at the drop point in
                    // client pixels, and then AddSymbolControl registers it for dragging and undo
                    // and converts its position to 100% units. FixAddUndoBuffer then commits the
                    // pending add, so one drop becomes one undo step. The new symbol ends up as
                    // the only selection.
                    if (CreateDropSymbol(toolboxItem, out symbol))
                    {
                        //初期化
                        symbol.Initialize();

                        //ドロップ位置設定
                        symbol.Location = this.PointToClient(new Point(drgevent.X, drgevent.Y));

                        //コントロールの追加
                        AddSymbolControl(symbol, true);

                        //アサイン後レイアウト
                        symbol.OnAfterLayout();

                        //アンドゥバッファ終了
                        FixAddUndoBuffer();

                        //他の選択を解除し
                        ReleaseControlsSelection(null);

                        //追加シンボルの選択をする
                        SelectSymbol(symbol, true);

                        //操作後状態
                        SetModify();
                    }
                }
            }

            // The base call runs whether or not a symbol was created.
            base.OnDragDrop(drgevent);
        }

        /// <summary>
        /// クリック処理です。
        /// </summary>
        /// <param name="e">オプション引数です。</param>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }
        #endregion

        #region ●公開
        /// <summary>
        /// ショートカットキーの操作を処理します。
        /// </summary>
        /// <param name="msg">オプション引数です。</param>
        /// <param name="keyData">オプション引数です。</param>
        /// <returns>　Ｔｒｕｅ：処理済　Ｆａｌｓｅ：未処理</returns>
        /// <remarks>
        /// 本コントロールが選択状態のとき、押下ショートカットキーがシンボル移動キーの場合、<br></br>
        /// 選択したシンボルの移動を行います。<br></br>
        /// </remarks>
        public bool SendCmdKey(ref Message msg, Keys keyData)
        {
            // Only the tab currently showing reacts, so arrow keys sent to hidden canvases are
            // reported as unhandled.
            if (!this.IsSelected)
            {
                return false;
            }

            switch (keyData)
            {
                case Keys.Up:
                    {
                        // Each arrow press moves the selection by one grid length in 100% units.
                        // MoveSelectedSymbols converts this to display pixels.
                        MoveSelectedSymbols(0, -CustomizableLogicIni.LAYOUT.GridLength); return true;
                    }
                case Keys.Down:
                    {
                        MoveSelectedSymbols(0, CustomizableLogicIni.LAYOUT.GridLength); return true;
                    }
                case Keys.Left:
                    {
                        MoveSelectedSymbols(-CustomizableLogicIni.LAYOUT.GridLength, 0); return true;
                    }
                case Keys.Right:
                    {
                        MoveSelectedSymbols(CustomizableLogicIni.LAYOUT.GridLength, 0); return true;
                    }
                default:
                    {
                        // Returning false lets the caller give any other key its normal handling.
                        return false;
                    }
            }
        }

        /// <summary>
        /// キーイベントを送信します。
        /// </summary>
        /// <param name="e">キーイベント引数です。</param>
        /// <remarks>
        /// 本コントロールが選択状態のとき、カスタマイズロジックキャンバスコントロールで<br></br>
        /// 使用する一部のショートカットキーの操作を処理します。<br></br>
        /// <br></br>
        /// 処理対象のショートカットキー：<br></br>
        /// 　・　CTRL　+　C　：　コピー<br></br>
        /// 　・　CTRL　+　Ｆ　：　共通編集機能検索コール<br></br>
        /// 　・　CTRL　+　V　：　貼付<br></br>
        /// 　・　CTRL　+　Z　：　元に戻す<br></br>
        /// 　・　CTRL　+　Y　：　やり直し<br></br>
        /// 　・　CTRL　+　A　：　すべて選択<br></br>
        /// 　・　DELETE　：　削除<br></br>
        /// 　・　CTRL　+　W　：　無効<br></br>
        /// 　・　CTRL　+　X　：　無効<br></br>
        /// </remarks>
        public void SendKeyEvent(KeyEventArgs e)
        {
            if (!IsSelected)
            {
                // Handled stays false so the caller can pass the key elsewhere when this canvas is
                // not the visible one.
                e.Handled = false;
                return;
            }

            switch (e.KeyCode)
            {
                //コピー
                case Keys.C:
                    if (e.Control)
                    {
                        // The shared clipboard is emptied first so that items from an earlier copy
                        // do not mix with the new ones.
                        ClipClear();
                        Copy();
                        e.Handled = true;
                    }
                    break;
                //共通編集機能検索
                case Keys.F:
                    if (e.Control)
                    {
                        // The key is marked handled even when no form is found, so Ctrl+F never
                        // falls through.
                        if (CustomizableLogicForm != null)
                        {
                            CustomizableLogicForm.ShowSearchDialog();
                        }
                        e.Handled = true;
                    }
                    break;
                //貼付
                case Keys.V:
                    if (e.Control)
                    {
                        Paste();
                        e.Handled = true;
                    }
                    break;
                //元に戻す
                case Keys.Z:
                    if (e.Control)
                    {
                        Undo();
                        e.Handled = true;
                    }
                    break;
                //やり直し
                case Keys.Y:
                    if (e.Control)
                    {
                        Redo();
                        e.Handled = true;
                    }
                    break;
                //すべて選択
                case Keys.A:
                    if (e.Control)
                    {
                        SelectAllControls();
                        e.Handled = true;
                    }
                    break;
                //削除
                case Keys.Delete:
                    // Delete needs no modifier key. Delete() itself does nothing when editing is
                    // disabled, but the key is still consumed.
                    Delete();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// 非アクティブ化時に全ての選択を解除します。
        /// </summary>
        public void Deactivate()
        {
            // Leaves no selection behind when the canvas loses activation.
            ReleaseControlsSelection(null);
        }

        /// <summary>
        /// コントロールの配置情報を再採番します。
        /// </summary>
        /// <remarks>
        /// 本コントロールに配置されているシンボル・線情報の配置情報を再採番します。
        /// </remarks>
        public void RenumberLayoutControlId()
        {
            // Renumbering covers every symbol child, including deleted ones, and then every line
            // in m_lineList.
            foreach (Control control in this.Controls)
            {
                if (control is CustomizableLogicSymbolControl)
                {
                    (control as CustomizableLogicSymbolControl).RenumberSymbolId();
                }
            }
            foreach (CustomizableLogicLine line in m_lineList)
            {
                line.RenumberLineId();
            }
        }

        /// <summary>
        /// ＸＭＬを書き込みクラスに配置情報を書き込みます。
        /// </summary>
        /// <param name="xmlWriter">ＸＭＬを書き込みクラスです。</param>
        public void WriteXml(XmlWriter xmlWriter)
        {
            // Scale is written first, then Symbols, then Lines. Reading needs this order, because
            // line ends are reattached through symbols that must already be registered in the
            // resume dictionary.
            xmlWriter.WriteElementString(XML_TAG_SCALE, m_nDisplayScale.ToString());

            xmlWriter.WriteStartElement(XML_TAG_SYMBOLS);
            CustomizableLogicSymbolControl symbol = null;
            // The loop runs backwards because BringToFront places each newly added symbol at index
            // 0. Writing from the last index first means that reloading with AddSymbolControl,
            // which also brings each symbol to the front, restores the same stacking among
            // symbols.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                //対象ＩＤで検索
                symbol = this.Controls[i] as CustomizableLogicSymbolControl;
                // Symbols that were deleted but could still be restored by undo are left out of
                // the saved data.
                if (symbol != null && !symbol.IsPossibleUndoDeleted)
                {
                    symbol.WriteXml(xmlWriter);
                }
            }
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(XML_TAG_LINES);
            foreach (CustomizableLogicLine line in m_lineList)
            {
                // Lines follow the same rule: deleted lines are not saved.
                if (!line.IsPossibleUndoDeleted)
                {
                    line.WriteXml(xmlWriter);
                }
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// ＸＭＬを読み込みクラスから配置情報を読み込みます。
        /// </summary>
        /// <param name="xmlReader">ＸＭＬを読み込みクラスです。</param>
        /// <remarks>
        /// 指定されたＸＭＬを読み込みクラスから情報取得と同時に　<br></br>
        /// 線の配置を行います。<br></br>
        /// </remarks>
        public void ReadXml(XmlReader xmlReader)
        {
            // The dictionary is emptied before loading so ids from an earlier load cannot match,
            // and emptied again afterwards so it does not hold symbol references.
            m_resumeInfo.SymbolDictionary.Clear();
            // ReadXmlElement is called for each child element and dispatches on its tag name.
            XmlLoopReader.ReadXmlElement(xmlReader, ReadXmlElement);
            m_resumeInfo.SymbolDictionary.Clear();

            //保留モニタ・トレース対象登録
            foreach (CustomizableLogicMonitorControl control in this.GetControlList<CustomizableLogicMonitorControl>())
            {
                // Monitor and trace flags read from XML are re-registered with the form. Each flag
                // is replaced by the registration result, so a failed registration leaves it
                // false.
                if (control.Monitor)
                {
                    control.Monitor = CustomizableLogicForm.RegistMonitorTarget(control, false);
                }
                if (control.Trace)
                {
                    // When the monitor function code group needs a step selection, the trace flag
                    // is cleared instead of being registered.
                    if (!CustomizableLogicForm.KisyuIni.MonitorFunctionCodeGroup.IsNeededStepSelect)
                    {
                        control.Trace = CustomizableLogicForm.RegistTraceTarget(control, false);
                    }
                    else
                    {
                        control.Trace = false;
                    }
                }
            }
        }

        /// <summary>
        /// カスタマイズロジックタブページシンボルリストの作成を行います。
        /// </summary>
        /// <param name="logicForm">カスタマイズロジックフォーム情報</param>
        /// <param name="nStepNo">ステップ番号</param>
        public void TabSymbolListMake(CustomizableLogicForm logicForm, ref int nStepNo)
        {
            // Builds the form-wide ordered symbol list for this tab. Non-deleted symbols other
            // than comments are collected with grid-cell coordinates and then sorted.
            ArrayList saveOrderList = new ArrayList();
            foreach (Control controlSource in this.Controls)
            {
                CustomizableLogicSymbolControl symbol = controlSource as CustomizableLogicSymbolControl;
                if (symbol != null && !symbol.IsPossibleUndoDeleted && !(symbol is CustomizableLogicCommentControl))
                {
                    // The display location is converted to 100% grid coordinates and divided into
                    // whole cells. For example, with a grid length of 10, a converted point of
                    // (45, 30) becomes cell (4, 3) by integer division.
                    Point pGridPos = CustomizableLogicFunc.Convert_GridPoint(symbol.Location, DisplayScale);
                    int x = pGridPos.X / CustomizableLogicIni.LAYOUT.GridLength;
                    int y = pGridPos.Y / CustomizableLogicIni.LAYOUT.GridLength;

                    saveOrderList.Add(new CustomizableLogicSymbolLocation(x, y, symbol));
                }
            }
            // The ordering comes from the comparison implemented by
            // CustomizableLogicSymbolLocation.
            saveOrderList.Sort();
            foreach (object item in saveOrderList)
            {
                CustomizableLogicSymbolControl symbol = ((CustomizableLogicSymbolLocation)item).SymbolControl;
                // A null entry ends the whole method, not just the current item.
                if (symbol == null) return;
                if (symbol is CustomizableLogicInOutControl || symbol is CustomizableLogicBranchControl)
                {
                    // In/out and branch symbols are listed with -1, so they take no step number.
                    logicForm.TabSymbolList.AddTabSymbol(ParentTabPage, symbol, this, false, -1);
                }
                else if (symbol is CustomizableLogicStepControl)
                {
                    CustomizableLogicStepControl step = symbol as CustomizableLogicStepControl;
                    if (step is CustomizableLogicLogicControl)
                    {
                        // Only logic symbols use up a step number. nStepNo is passed by ref, so
                        // numbering continues across tabs. For example, entering with 5 and two
                        // logic symbols assigns 5 and 6 and hands 7 back to the caller.
                        logicForm.TabSymbolList.AddTabSymbol(ParentTabPage, step, this, false, nStepNo);
                        nStepNo++;
                    }
                    else if (step is CustomizableLogicFunctionBlockControl)
                    {
                        // A function block whose child tab cannot be found is skipped entirely.
                        CustomizableLogicFunctionBlockTabPage fbTabPage = CustomizableLogicFunc.GetFunctionBlockTabPageFromStepControl(step);
                        if (fbTabPage != null)
                        {
                            logicForm.TabSymbolList.AddTabSymbol(ParentTabPage, step, this, false, -1);
                            logicForm.TabSymbolList.SetFBSymbolToTabpage(symbol, fbTabPage);
                            // Recursing into the child FB tab at this point means its inner logic
                            // symbols receive numbers straight after the FB's position in the sort
                            // order.
                            fbTabPage.TabSymbolListMake(logicForm, ref nStepNo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ロジックチェック処理を行います。
        /// </summary>
        /// <param name="logicForm">カスタマイズロジックフォーム情報</param>
        /// <param name="nNestDepth">ネスト深度</param>
        /// <param name="nErrorCount">エラー数</param>
        /// <param name="nWarningCount">ワーニング数</param>
        /// <param name="nFBCount">ＦＢ数</param>
        /// <param name="listInOutTypeSymbol">In/Out形式シンボルリスト</param>
        /// <param name="bCheckOnly">チェックのみフラグ</param>
        public void LogicErrorChack(CustomizableLogicForm logicForm, ref int nNestDepth, ref int nErrorCount, ref int nWarningCount, ref int nFBCount, ref CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol, bool bCheckOnly)
        {
            // Symbols are taken from the form's tab symbol list, filtered to this tab, so
            // TabSymbolListMake must have run first. Comments and deleted symbols never reach
            // these checks.
            int nInCount = 0;
            foreach (CustomizableLogicTabSymbolItem item in logicForm.TabSymbolList.TabSymbolList)
            {
                CustomizableLogicTabPage tabPage = item.TabPage;
                CustomizableLogicSymbolControl symbol = item.SymbolControl;

                if (tabPage == this.ParentTabPage && symbol != null)
                {
                    // Every listed symbol gets the connection check and the overlap check,
                    // whatever its type.
                    CustomizableLogicErrorCheck.CheakSymbol_ConnectionInOut(logicForm, ref nErrorCount, ref nWarningCount, this, symbol, ref listInOutTypeSymbol); //１．シンボルを各タブの上下左右のどこかにつないで下さい
                    CustomizableLogicErrorCheck.CheakSymbol_TouchOtherObject(logicForm, ref nErrorCount, ref nWarningCount, this, symbol);   //下地レイヤ重なりエラー

                    if (symbol is CustomizableLogicInOutControl)
                    {
                        switch ((symbol as CustomizableLogicInOutControl).SymbolDetailType)
                        {
                            case CustomizableLogicInOutControl.SymbolDetailTypes.In:
                                nInCount++;
                                break;
                            case CustomizableLogicInOutControl.SymbolDetailTypes.Out:
                                CustomizableLogicErrorCheck.CheakSymbol_InOutNoLogicSymbol(logicForm, ref nErrorCount, ref nWarningCount, this, symbol); //２．IN/OUTシンボルにはロジックシンボル/FBが接続されていなければいけません
                                break;
                            case CustomizableLogicInOutControl.SymbolDetailTypes.FbIn:
                            case CustomizableLogicInOutControl.SymbolDetailTypes.FbOut:
                                // FB terminals placed outside an FB tab are reported, and the
                                // remaining FB terminal checks still run.
                                if (!(this.ParentTabPage is CustomizableLogicFunctionBlockTabPage))
                                {
                                    CustomizableLogicErrorCheck.CheakTab_FBInOutNotAdd(logicForm, ref nErrorCount, ref nWarningCount, this, symbol); //６．FB入力端子/FB出力端子はＦＢタブ以外に配置する事は出来ません。
                                }
                                CustomizableLogicErrorCheck.CheakSymbol_InOutFb_PluralExistence(logicForm, ref nErrorCount, ref nWarningCount, this, symbol, this.ParentTabPage); //[OUTPUT F-Bに登録されています。F-Bを複数登録することはできません
                                CustomizableLogicErrorCheck.CheakSymbol_OutputFbNoRange(logicForm, ref nErrorCount, ref nWarningCount, this, symbol);  //FB入力端子/FB出力端子に決められた番号以外の場所に設定されています。
                                break;
                            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn:
                            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut:
                                // Program link terminals are only valid on a program tab. The
                                // pair, duplicate and range checks run either way.
                                if (!(this.ParentTabPage is CustomizableLogicProgramTabPage))
                                {
                                    CustomizableLogicErrorCheck.CheakTab_ProgramLinkNotAdd(logicForm, ref nErrorCount, ref nWarningCount, this, symbol); //７．プログラム予備入力端子/プログラム予備出力端子はプログラムタブ以外に配置する事は出来ません。
                                }
                                CustomizableLogicErrorCheck.CheakSymbol_InOutLinkPairSearch(logicForm, ref nErrorCount, ref nWarningCount, this, symbol);  //(仮称)IN/OUTリンクシンボルのペア存在チェック
                                // Passing null here rather than the tab page makes the
                                // duplicate-link check differ from the FB link case below.
                                CustomizableLogicErrorCheck.CheakSymbol_InOutLink_PluralExistence(logicForm, ref nErrorCount, ref nWarningCount, this, symbol, null); //(仮称)IN/OUTリンクシンボルの複数リンク設定チェック
                                CustomizableLogicErrorCheck.CheakSymbol_InOutLink_NotRange(logicForm, ref nErrorCount, ref nWarningCount, this, symbol); //(仮称)IN/OUTリンクシンボルの存在範囲チェック
                                break;
                            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn:
                            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut:
                                // FB link terminals must sit on an FB tab. The pair, duplicate and
                                // range checks follow regardless.
                                if (!(this.ParentTabPage is CustomizableLogicFunctionBlockTabPage))
                                {
                                    CustomizableLogicErrorCheck.CheakTab_FBLinkNotAdd(logicForm, ref nErrorCount, ref nWarningCount, this, symbol); //８．(仮称)FBリンク入力端子/(仮称)FBリンク出力端子はＦＢタブ以外に配置する事は出来ません。
                                }
                                CustomizableLogicErrorCheck.CheakSymbol_InOutLinkPairSearch(logicForm, ref nErrorCount, ref nWarningCount, this, symbol); //(仮称)IN/OUTリンクシンボルのペア存在チェック
                                CustomizableLogicErrorCheck.CheakSymbol_InOutLink_PluralExistence(logicForm, ref nErrorCount, ref nWarningCount, this, symbol, this.ParentTabPage); //(仮称)IN/OUTリンクシンボルの複数リンク設定チェック
                                CustomizableLogicErrorCheck.CheakSymbol_InOutLink_NotRange(logicForm, ref nErrorCount, ref nWarningCount, this, symbol); //(仮称)IN/OUTリンクシンボルの存在範囲チェック
                                break;
                        }
                    }

                    if (symbol is CustomizableLogicFunctionBlockControl)
                    {
                        // nFBCount and nNestDepth are ref parameters shared with the recursion.
                        // nFBCount keeps counting across all nested tabs, while nNestDepth is
                        // raised on entry and lowered at the end of the block, so it tracks the
                        // current depth.
                        nFBCount++;
                        nNestDepth++;
                        // For example, with MaxNestFB set to 3, an FB found at depth 4 is reported
                        // and the checks of its inner tab are skipped.
                        if (nNestDepth > CustomizableLogicIni.CSTMINF.MaxNestFB)
                        {
                            CustomizableLogicErrorCheck.CheakSymbol_MaxFBNestOver(logicForm, ref nErrorCount, ref nWarningCount, this, symbol, CustomizableLogicIni.CSTMINF.MaxNestFB);//５．ＦＢのネストは{0}以上の深さに進むことは出来ません。
                            // continue skips the input/output line check and the recursion into
                            // this FB's tab.
                            continue;
                        }
                        // The count limit applies to the running total across all tabs visited so
                        // far, not only to this canvas.
                        if (nFBCount > CustomizableLogicIni.CSTMINF.MaxNumFB)
                        {
                            CustomizableLogicErrorCheck.CheakSymbol_MaxFBCountOver(logicForm, ref nErrorCount, ref nWarningCount, CustomizableLogicIni.CSTMINF.MaxNumFB);//ＦＢの数は{0}以上使用することは出来ません。
                            continue;
                        }

                        CustomizableLogicFunctionBlockControl fb = symbol as CustomizableLogicFunctionBlockControl;
                        if ((symbol as CustomizableLogicFunctionBlockControl).InList.Count == 0)
                        {
                            nInCount++;
                        }

                        CustomizableLogicErrorCheck.CheakSymbol_FBInputOutputCountError(logicForm, ref nErrorCount, ref nWarningCount, this, symbol);//９．ＦＢの入力（出力）線は（１）本以上引いて下さい。
                        CustomizableLogicFunctionBlockTabPage FBTabPage = CustomizableLogicFunc.GetFunctionBlockTabPageFromStepControl(fb);
                        if (FBTabPage != null)
                        {
                            logicForm.LogWriterDebug("FB-In(" + FBTabPage.LogOutputText + ")", 1);
                            // The same counters and symbol list are passed down, so errors found
                            // in nested FB tabs add to this caller's totals. Debug log entries
                            // mark where the nested check starts and ends.
                            FBTabPage.LogicErrorChack(logicForm, ref nNestDepth, ref nErrorCount, ref nWarningCount, ref nFBCount, ref listInOutTypeSymbol, bCheckOnly);
                            logicForm.LogWriterDebug("FB-Out(" + FBTabPage.LogOutputText + ")", 1);
                        }
                        nNestDepth--;
                    }
                    if (symbol is CustomizableLogicLogicControl)
                    {
                        CustomizableLogicLogicControl logic = symbol as CustomizableLogicLogicControl;
                        string strResult = "OK";
                        CustomizableLogicKisyuInfo kisyu = logicForm.InverterInfo.Kisyu;
                        // Logic symbols not supported by the current inverter model are reported.
                        // The outcome is logged for every logic symbol, whether OK or NG.
                        if (!logic.IsTargetKisyu(kisyu))
                        {
                            strResult = "NG";
                            CustomizableLogicErrorCheck.CheakSymbol_NotUsedSymbol(logicForm, ref nErrorCount, ref nWarningCount, this, symbol);  //機種に対するシンボル利用可能チェック
                        }
                        logicForm.LogWriterDebug("Symbol for inverter model : " + strResult + " : Symbol[" + symbol.SymbolName + "] InverterModel[" + kisyu.ToString() + "]", 1);

                        CustomizableLogicErrorCheck.CheakSymbol_SpecialFuncCode(logicForm, ref nErrorCount, ref nWarningCount, this, symbol);//F30、700番台の割り付けチェック

                        // Two specific setting numbers get an additional check, and each passes
                        // its own number through.
                        if (logic.Setting.No == "2201")
                        {
                            CustomizableLogicErrorCheck.CheakSymbol_SymbolMeasureInverseTransformDoubling(logicForm, ref nErrorCount, ref nWarningCount, this, symbol, "2201");
                        }
                        if (logic.Setting.No == "2202")
                        {
                            CustomizableLogicErrorCheck.CheakSymbol_SymbolMeasureConversionDoubling(logicForm, ref nErrorCount, ref nWarningCount, this, symbol, "2202");
                        }
                    }

                }
            }
            // Line checks walk the connector children rather than m_lineList, so a line with
            // several connectors is checked once per connector. Deleted lines are skipped.
            foreach (Control control in this.Controls)
            {
                if (control is CustomizableLogicLineConnector)
                {
                    CustomizableLogicLine line = (control as CustomizableLogicLineConnector).ParentLine;
                    if (line != null && !line.IsPossibleUndoDeleted)
                    {
                        CustomizableLogicErrorCheck.CheakLine_NonConnection(logicForm, ref nErrorCount, ref nWarningCount, this, (CustomizableLogicLineConnector)control);//線の非接続不正
                    }
                }
            }

            // An FB tab that contributed no symbols to the tab symbol list is reported as empty.
            if (this.ParentTabPage is CustomizableLogicFunctionBlockTabPage && !logicForm.TabSymbolList.IsSymbolTargeTab(this.ParentTabPage))
            {
                CustomizableLogicErrorCheck.CheakSymbol_FBLogicSymbolNotSet(logicForm, ref nErrorCount, ref nWarningCount, this); //１０．ＦＢ内にロジック記号・ＦＢがありません。
            }
            // Any selection made while running the checks is cleared at the end.
            this.ReleaseControlsSelection(null);
        }

        /// <summary>
        /// 編集機能のための、選択中のシンボルが存在するかどうかを判定します。
        /// </summary>
        /// <param name="bypass">判定対象外のシンボル</param>
        /// <returns>　Ｔｒｕｅ：選択中シンボルが存在する　Ｆａｌｓｅ：選択中シンボルが存在しない</returns>
        public bool IsAnySymbolSelected(CustomizableLogicSymbolControl bypass)
        {
            foreach (Control control in this.Controls)
            {
                // bypass lets a caller ask whether anything other than a given symbol is selected.
                if (control is CustomizableLogicSymbolControl && control != bypass && (control as CustomizableLogicSymbolControl).Selected)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 編集機能のための、選択中の接続線が存在するかどうかを判定します。
        /// </summary>
        /// <param name="bypass">判定対象外の接続線</param>
        /// <returns>　Ｔｒｕｅ：選択中接続線が存在する　Ｆａｌｓｅ：選択中接続線が存在しない</returns>
        public bool IsAnyLineSelected(CustomizableLogicLine bypass)
        {
            foreach (CustomizableLogicLine line in m_lineList)
            {
                // Lines report selection through IsFocused, not through a Selected property on
                // their parts.
                if (line != bypass && line.IsFocused)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// FBタブ内のＦＢ入力／出力端子を取得します。
        /// </summary>
        /// <param name="eInOutType">入力端子／出力端子</param>
        /// <returns>列挙値：FBタブ内のＦＢ入力／出力端子</returns>
        public Dictionary<int, CustomizableLogicInOutControl> GetFunctionBlockInOutControlDictionary(CustomizableLogicDef.InOutTypes eInOutType)
        {
            Dictionary<int, CustomizableLogicInOutControl> targets = new Dictionary<int, CustomizableLogicInOutControl>();
            foreach (CustomizableLogicInOutControl inOut in this.GetControlList<CustomizableLogicInOutControl>())
            {
                // Only live FB in/out terminals whose direction matches the requested type are
                // collected.
                if (!inOut.IsPossibleUndoDeleted && inOut.SymbolType == CustomizableLogicInOutControl.SymbolTypes.FbInOut && inOut.InOutType == eInOutType)
                {
                    // The dictionary is keyed by terminal number. If two terminals share a number,
                    // the one later in Controls order replaces the earlier one.
                    targets[inOut.FbInOutNo] = inOut;
                }
            }

            return targets;
        }

        /// <summary>
        /// インバータ割付リストを作成を行います。
        /// </summary>
        /// <param name="writeFuncCodeList">割付リスト</param>
        /// <returns>　Ｔｒｕｅ：成功　Ｆａｌｓｅ：失敗</returns>
        public bool CollectWriteFunctionCode(CustomizableLogicInverterFunctionCodeList writeFuncCodeList)
        {
            foreach (ICustomizableLogicWriteToInverterTarget target in this.GetControlList<ICustomizableLogicWriteToInverterTarget>())
            {
                // Only targets that report IsWriteTarget contribute to the list.
                if (target.IsWriteTarget)
                {
                    if (!target.CollectWriteFunctionCode(writeFuncCodeList))
                    {
                        // Collection stops at the first failure and reports false. Entries already
                        // added by earlier targets stay in the list.
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// モニタに必要なファンクションコードリストを作成（収集）を行います。
        /// </summary>
        /// <param name="monitorFuncCodeMng">ファンクションコードマネージャ</param>
        public void CollectNecessaryReadFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            // Every symbol child is asked, deleted ones included, since no IsPossibleUndoDeleted
            // filter is applied.
            foreach (CustomizableLogicSymbolControl control in this.GetControlList<CustomizableLogicSymbolControl>())
            {
                control.CollectNecessaryReadFunctionCode(monitorFuncCodeMng);
            }
        }

        /// <summary>
        /// 比較差異のあるシンボルが存在するかどうかを判定します。
        /// </summary>
        /// <returns>　Ｔｒｕｅ：存在する　Ｆａｌｓｅ：存在しない</returns>
        public bool IsCompareDifferenceSymbolExists()
        {
            foreach (CustomizableLogicSymbolControl symbol in this.GetControlList<CustomizableLogicSymbolControl>())
            {
                // Returns on the first live symbol that carries a comparison difference.
                if (!symbol.IsPossibleUndoDeleted && symbol.CompareDifference)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 全シンボルに比較結果を表示させます。
        /// </summary>
        public void ShowSymbolCompareResult()
        {
            foreach (CustomizableLogicSymbolControl symbol in this.GetControlList<CustomizableLogicSymbolControl>())
            {
                if (!symbol.IsPossibleUndoDeleted)
                {
                    symbol.ShowCompareResult();
                }
            }
        }

        /// <summary>
        /// 配置されているシンボルを位置順に並べたリストを取得します。
        /// </summary>
        /// <typeparam name="TSymbol">取得する対象のシンボル型</typeparam>
        /// <param name="bCollectPossibleUndoDeleted">削除済（アンドゥ可能）シンボルも含めるかどうか</param>
        /// <returns>位置順に並べたシンボル位置情報リスト</returns>
        public ArrayList GetSymbolListLocationOrder<TSymbol>(bool bCollectPossibleUndoDeleted) where TSymbol : CustomizableLogicSymbolControl
        {
            // This list is ordered by raw display-pixel location, unlike TabSymbolListMake, which
            // uses grid cells.
            ArrayList locationList = new ArrayList();
            try
            {
                foreach (TSymbol symbol in this.GetControlList<TSymbol>())
                {
                    if (bCollectPossibleUndoDeleted || !symbol.IsPossibleUndoDeleted)
                    {
                        locationList.Add(new CustomizableLogicSymbolLocation(symbol.Location.X, symbol.Location.Y, symbol));
                    }
                }
                // An exception while collecting or sorting is swallowed, and the list is returned
                // as built so far.
                locationList.Sort();
            }
            catch
            {
            }
            return locationList;
        }

        /// <summary>
        /// 検索対象シンボルを収集します。
        /// </summary>
        /// <param name="searchSymbolCollection">検索用シンボルコレクション</param>
        public void CollectSearchSymbol(CustomizableLogicSearchSymbolCollection searchSymbolCollection)
        {
            foreach (CustomizableLogicSymbolLocation location in this.GetSymbolListLocationOrder<CustomizableLogicSymbolControl>(false))
            {
                // Search registration follows location order and skips deleted symbols.
                searchSymbolCollection.Regist(ParentTabPage, location.SymbolControl);
            }
        }

        /// <summary>
        ///　選択中のシンボルを位置順に取得する
        /// </summary>
        /// <returns>作成した選択中シンボル一覧</returns>
        public List<CustomizableLogicSymbolControl> GetSelectedSymbolList()
        {
            List<CustomizableLogicSymbolControl> listSelected = new List<CustomizableLogicSymbolControl>();

            ArrayList massList = GetSymbolListLocationOrder<CustomizableLogicSymbolControl>(false);
            foreach (CustomizableLogicSymbolLocation block in massList)
            {
                // Entries without a symbol are passed through as null, together with the selected
                // symbols.
                if (block.SymbolControl == null || block.SymbolControl.Selected)
                {
                    listSelected.Add(block.SymbolControl);
                }
            }

            return listSelected;
        }

        /// <summary>
        /// カスタマイズロジック対象にのすべてのシンボルの機種情報を変更処理を行います。
        /// </summary>
        /// <param name="newInverterInfo">機種情報</param>
        public void ChangeInverter(CustomizableLogicInverterInfo newInverterInfo)
        {
            // One failing symbol does not stop the others from receiving the new inverter
            // information.
            foreach (CustomizableLogicSymbolControl symbolControl in this.GetControlList<CustomizableLogicSymbolControl>())
            {
                try
                {
                    if (symbolControl != null)
                    {
                        symbolControl.OnInverterChanged(newInverterInfo);
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region ●非公開
        /// <summary>
        /// 表示スケールを更新します。
        /// </summary>
        /// <param name="nScale">表示スケール</param>
        /// <retruns>変更可能　:　Ｔｒｕｅ</retruns>
        private bool UpdateDisplayScale(int nScale)
        {
            // 0 means reset to 100. Any other value is stored only if it lies within ScaleMin and
            // ScaleMax. For example, with limits of 50 and 200, 250 returns false and leaves the
            // scale as it was, while 0 sets 100 and returns true.
            bool cansel = false;
            if (nScale == 0)
            {
                m_nDisplayScale = 100;
                cansel = true;
            }
            else if (nScale >= CustomizableLogicIni.LAYOUT.ScaleMin && nScale <= CustomizableLogicIni.LAYOUT.ScaleMax)
            {
                m_nDisplayScale = nScale;
                cansel = true;
            }
            return cansel;
        }
        /// <summary>
        /// マウスイベントを登録します。
        /// </summary>
        /// <param name="control">マウスイベント登録対象コントロール</param>
        private void RegisterMouseEvents(Control control)
        {
            // All symbols and line parts share these three handlers, which identify the control
            // through sender.
            control.MouseDown += new MouseEventHandler(layoutObject_MouseDown);
            control.MouseUp += new MouseEventHandler(layoutObject_MouseUp);
            control.MouseMove += new MouseEventHandler(layoutObject_MouseMove);
        }

        /// <summary>
        /// ドラッグデータから格納オブジェクトを抽出します。
        /// </summary>
        /// <param name="data">ドラッグデータ</param>
        /// <returns>ツールボックスアイテム（対象外　＝　Ｎｕｌｌ）</returns>
        private CustomizableLogicToolBoxItem ExtractDragData(IDataObject data)
        {
            CustomizableLogicToolBoxItem toolboxItem = null;

            // Toolbox item types are tried in a fixed order, and the first type present in the
            // drag data wins.
            toolboxItem = ExtractTypedData<CustomizableLogicToolBoxInOut>(data);
            if (toolboxItem != null)
            {
                return toolboxItem;
            }
            toolboxItem = ExtractTypedData<CustomizableLogicToolBoxLogic>(data);
            if (toolboxItem != null)
            {
                return toolboxItem;
            }
            toolboxItem = ExtractTypedData<CustomizableLogicToolBoxMasterFb>(data);
            if (toolboxItem != null)
            {
                return toolboxItem;
            }
            toolboxItem = ExtractTypedData<CustomizableLogicToolBoxBranch>(data);
            if (toolboxItem != null)
            {
                return toolboxItem;
            }
            toolboxItem = ExtractTypedData<CustomizableLogicToolBoxComment>(data);
            if (toolboxItem != null)
            {
                return toolboxItem;
            }
            return null;
        }

        /// <summary>
        /// ドロップ可能かどうかを判定します。
        /// </summary>
        /// <param name="data">ドラッグデータ</param>
        /// <returns>　Ｔｒｕｅ：ドロップ可能　　Ｆａｌｓｅ：ドロップ不可</returns>
        private bool CanDragDrop(IDataObject data)
        {
            bool bResult = false;

            // A read-only canvas refuses every drop, so OnDragEnter shows no drop effect and
            // OnDragDrop creates nothing.
            if (m_bEditable)
            {
                //ドラッグデータ抽出
                CustomizableLogicToolBoxItem toolboxItem = ExtractDragData(data);

                if (toolboxItem != null)
                {
                    // Once editing is allowed, the toolbox item itself decides whether it can be
                    // dropped on this canvas.
                    bResult = toolboxItem.CanDrop(this);
                }
            }

            return bResult;
        }

        /// <summary>
        /// ドロップシンボル作成を行います。
        /// </summary>
        /// <param name="toolboxItem">ツールボックスオブジェクト（入力）</param>
        /// <param name="symbol">作成したシンボル（出力）</param>
        /// <returns>　Ｔｒｕｅ：正常　　Ｆａｌｓｅ：異常</returns>
        private bool CreateDropSymbol(CustomizableLogicToolBoxItem toolboxItem, out CustomizableLogicSymbolControl symbol)
        {
            // The toolbox item creates the control. A null result makes OnDragDrop skip adding
            // anything.
            symbol = toolboxItem.CreateLayoutControl(this);
            if (symbol != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// ドラッグ可能なコントロールをドラッググループから解除し、自コントロールから削除します。
        /// </summary>
        /// <param name="control">対象コントロール</param>
        private void ReleaseDraggableControl(Control control)
        {
            // A null argument is accepted, so callers such as ReleaseLine can pass connectors that
            // may not exist.
            if (control == null) return;

            if (m_draggableControlGroup != null)
            {
                // Only controls registered in the drag group have their LocationChange handler
                // removed and their group entry released. Other controls are still removed and
                // disposed below.
                if (m_draggableControlGroup[control] is CustomizableLogicDraggableControl)
                {
                    try
                    {
                        (m_draggableControlGroup[control] as CustomizableLogicDraggableControl).LocationChange -= draggableControl_LocationChange;
                    }
                    catch { }
                    m_draggableControlGroup.Release(control);
                }
            }

            try
            {
                // Removal comes before disposal so the control is no longer a child when it is
                // disposed. Setting the parameter to null affects only this local variable.
                this.Controls.Remove(control);
                control.Dispose();
                control = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 接続行為に演算する範囲を取得します。
        /// </summary>
        /// <param name="control">対象コントロール</param>
        /// <returns>演算範囲</returns>
        private Rectangle GetControlNearyRect(Control control)
        {
            // The control's client rectangle is mapped through screen coordinates into this
            // control's coordinates, then enlarged by half a grid at the current scale. Points
            // just outside a symbol therefore still count as near it.
            return CustomizableLogicFunc.ExtendRectangleByHarfGrid(this.RectangleToClient(control.RectangleToScreen(control.ClientRectangle)), m_nDisplayScale);
        }

        /// <summary>
        /// 選択状態を設定します。
        /// </summary>
        /// <param name="objTarget">対象情報</param>
        /// <param name="bSelected">状態（　Ｔｒｕｅ：選択　　Ｆａｌｓｅ：非選択）</param>
        private void SetSelected(object objTarget, bool bSelected)
        {
            // An object is treated either as a symbol or as a line part. Anything implementing
            // neither interface is ignored.
            ICustomizableLogicLayoutControl symbolControl = objTarget as ICustomizableLogicLayoutControl;
            ICustomizableLogicLinePartsControl linePartsControl = objTarget as ICustomizableLogicLinePartsControl;

            if (symbolControl != null)
            {
                symbolControl.Selected = bSelected;//コントロールに選択通知
                if (bSelected)
                {
                    // Selecting a symbol also moves input focus to it.
                    symbolControl.Instance.Select();//コントロールの選択処理
                }
            }
            else if (linePartsControl != null)
            {
                if (bSelected)
                {
                    linePartsControl.Selected = true;//コントロールに選択通知
                    if (bSelected)
                    {
                        linePartsControl.Instance.Select();//コントロールの選択処理
                    }
                    // After the part is marked selected, its parent line is told through
                    // SetSelected(false, part).
                    linePartsControl.ParentLine.SetSelected(false, linePartsControl);//線に選択解除通知
                }
                else
                {
                    linePartsControl.Selected = false;//コントロールに選択通知
                }
            }
        }

        /// <summary>
        /// 選択中の全てのコントロールの選択を解除します。
        /// </summary>
        /// <param name="bypass">オプション引数です。処理を回避するコントロールを指定します。</param>
        private void ReleaseControlsSelection(Control bypass)
        {
            // bypass keeps the pressed control untouched while everything else is deselected.
            ICustomizableLogicLayoutControl symbolControl = null;
            ICustomizableLogicLinePartsControl linePartsControl = null;

            List<CustomizableLogicLine> listReleseLine = new List<CustomizableLogicLine>();

            foreach (Control control in this.Controls)
            {
                if (control != bypass)
                {
                    symbolControl = control as ICustomizableLogicLayoutControl;
                    linePartsControl = control as ICustomizableLogicLinePartsControl;

                    if (symbolControl != null)
                    {
                        //シンボルの場合
                        SetSelected(symbolControl, false);
                        // Every symbol gets the symbol context menu back when its selection is
                        // released.
                        if (control is CustomizableLogicSymbolControl)
                        {
                            (control as CustomizableLogicSymbolControl).ContextMenuStrip = contextMenuStrip_Symbol;
                        }
                    }
                    else if (linePartsControl != null)
                    {
                        //線の場合
                        SetSelected(linePartsControl, false);

                        // A line owns several child parts, so each line is collected only once.
                        if (!listReleseLine.Contains(linePartsControl.ParentLine))
                        {
                            listReleseLine.Add(linePartsControl.ParentLine);
                        }
                    }
                }
            }

            foreach (CustomizableLogicLine item in listReleseLine)
            {
                // Lines are refreshed after the loop, once per line, rather than once per part.
                item.UpdateControl(true);
            }
        }

        /// <summary>
        /// 指定コントロール上の座標をビューの中央になるように移動します。ビュー表示座標を設定します。
        /// </summary>
        /// <param name="symbolControl">設定対象シンボルコントロール</param>
        /// <param name="lineConnector">設定対象線状コントロール</param>
        /// <remarks>
        /// 指定コントロール上の座標をビューの中央になるように移動します。シンボル対象、線対象のどちら<br />
        /// か一方の指定が有効です。<br />
        /// </remarks>
        public void CoordinateSet(CustomizableLogicSymbolControl symbolControl, CustomizableLogicLineConnector lineConnector)
        {
            // A symbol under a locked ancestor stops the method before any scrolling or selection
            // change.
            if (symbolControl != null && symbolControl.IsAncestorLocked)
            {
                return;
            }

            // The view is scrolled first, then the old selection is cleared, then the target is
            // selected. A connector makes its whole line selected, not just the part.
            ObjectCoordinateSetView(symbolControl, lineConnector);

            //他の選択を解除
            ReleaseControlsSelection(null);

            //シンボルコントロール及び配線コントロールの選択設定
            if (symbolControl != null)
            {
                symbolControl.Selected = true;
            }

            if (lineConnector != null)
            {
                lineConnector.ParentLine.SetSelected(true, null);
            }
        }

        /// <summary>
        /// シンボルコントロールを追加します。
        /// </summary>
        /// <param name="symbol">追加する対象のシンボルコントロール</param>
        /// <param name="bRegistUndoTarget">アンドゥ対象登録</param>
        public void AddSymbolControl(CustomizableLogicSymbolControl symbol, bool bRegistUndoTarget)
        {
            //マウスイベントの登録
            RegisterMouseEvents(symbol);

            //右クリックメニュー登録
            symbol.ContextMenuStrip = contextMenuStrip_Symbol;

            //ドラッグコントロールを加える
            RegistDraggableControl(symbol.Draggable);

            //アンドゥ登録
            if (bRegistUndoTarget)
            {
                // The snapshot joins the pending add operation in m_undoAddOperation. The caller
                // must call FixAddUndoBuffer to commit it as one undo step, as OnDragDrop does.
                CreateAddSnapshot(symbol);
            }

            //ドラッグコントロール登録後にスケールを100%で算出し、表示スケールに合うように変換を保持する
            symbol.Draggable.Scale100Top = CustomizableLogicFunc.Convert_GridPoint_OneAxis(symbol.Top, m_nDisplayScale);
            // Top and Left are display pixels and are converted back to 100% units. Width and
            // Height are copied unconverted, so they are read before SetScale resizes the symbol.
            symbol.Draggable.Scale100Left = CustomizableLogicFunc.Convert_GridPoint_OneAxis(symbol.Left, m_nDisplayScale);
            symbol.Draggable.Scale100Width = symbol.Size.Width;
            symbol.Draggable.Scale100Height = symbol.Size.Height;

            //論理サイズを越えて配置してたら内側に収める
            Point p = new Point(symbol.Draggable.Scale100Left + symbol.Draggable.Scale100Width - CustomizableLogicIni.LAYOUT.CanvasWidth, symbol.Draggable.Scale100Top + symbol.Draggable.Scale100Height - CustomizableLogicIni.LAYOUT.CanvasHeight);
            // Only the right and bottom edges are pulled inside the logical canvas. For example,
            // with a canvas width of 2000, a left of 1950 and a width of 100, the overflow is 50
            // and the left becomes 1900.
            if (p.X > 0) symbol.Draggable.Scale100Left -= p.X;
            if (p.Y > 0) symbol.Draggable.Scale100Top -= p.Y;

            // ScaleChange recomputes the display position from the 100% values, SetScale resizes
            // the symbol for the current zoom, and BringToFront stacks the new symbol above the
            // existing ones.
            symbol.Draggable.ScaleChange();
            //表示スケール変更
            symbol.SetScale(m_nDisplayScale);

            //部品を最前面配置
            symbol.BringToFront();
        }

        /// <summary>
        /// 線コントロールを追加します。
        /// </summary>
        /// <param name="line">追加する対象の線コントロール</param>
        /// <param name="bRegistUndoTarget">アンドゥ対象登録</param>
        public void AddLineControl(CustomizableLogicLine line, bool bRegistUndoTarget)
        {
            //線を構成するマウスイベントの登録
            foreach (CustomizableLogicLineConnector connector in line.Connectors)
            {
                // Every connector and straight segment gets the shared mouse handlers, so pressing
                // any part of a line selects it and can start a drag.
                RegisterMouseEvents(connector);
            }
            foreach (CustomizableLogicStraightLine straightLine in line.LineControls)
            {
                RegisterMouseEvents(straightLine);
            }

            //ラインコントロールを管理オブジェクトに加える
            m_lineList.Add(line);

            //アンドゥ登録
            if (bRegistUndoTarget)
            {
                // As with symbols, the add snapshot waits in the pending operation until
                // FixAddUndoBuffer is called.
                CreateAddSnapshot(line);
            }

            //コントロール生成時処理
            line.Create(this);
        }

        /// <summary>
        /// ドラッグ可能なコントロールを自コントロールに登録します。
        /// </summary>
        /// <param name="draggableControl">対象コントロール</param>
        public void RegistDraggableControl(CustomizableLogicDraggableControl draggableControl)
        {
            //コントロールを加える
            this.Controls.Add(draggableControl.Control);

            //記号図へのシンボルタイプリスト設定
            try
            {
                // Logic symbols have their special function code property list set when
                // registered. Any exception is swallowed so registration continues.
                var logicSymbol = draggableControl.Control as CustomizableLogicLogicControl;
                if (logicSymbol != null)
                {
                    // The child control is added before this call and before the tool tip and
                    // LocationChange handler are set up, so they act on an attached control.
                    logicSymbol.SetSpecialFunctionCodePropertyList(true);
                }
            }
            catch
            {

            }

            //ツールボックスの説明に設定したテキストを表示するツールチップを追加
            SetToolTipText(draggableControl.Control);

            //コントロールの位置移動イベントの登録
            draggableControl.LocationChange += new CustomizableLogicDraggableControl.LocationChangeEventHandler(draggableControl_LocationChange);

            //ドラッグコントロールグループに加える
            m_draggableControlGroup.Regist(draggableControl);
        }

        /// <summary>
        /// シンボルコントロールを解放します。
        /// </summary>
        /// <param name="symbol">対象コントロール</param>
        public void ReleaseSymbol(CustomizableLogicSymbolControl symbol)
        {
            // Unlike Delete<T>, which keeps the control so undo can restore it, this removes and
            // disposes the symbol permanently.
            if (symbol == null) return;

            symbol.Clear();
            // Clear and OnBeforeDelete(true) run while the symbol is still attached, before its
            // drag registration and child control are released.
            symbol.OnBeforeDelete(true);

            ReleaseDraggableControl(symbol);
        }

        /// <summary>
        /// 線コントロールを解放します。
        /// </summary>
        /// <param name="line">対象コントロール</param>
        public void ReleaseLine(CustomizableLogicLine line)
        {
            if (line == null) return;

            // All five connector slots are released through the drag group.
            // ReleaseDraggableControl ignores slots that are null.
            ReleaseDraggableControl(line.Connector1);
            ReleaseDraggableControl(line.Connector2);
            ReleaseDraggableControl(line.Connector3);
            ReleaseDraggableControl(line.Connector4);
            ReleaseDraggableControl(line.Connector5);

            try
            {
                // Straight segments are not drag-registered, so they are only removed from
                // Controls.
                this.Controls.Remove(line.LineFirst);
                this.Controls.Remove(line.LineSecond);
                this.Controls.Remove(line.LineThird);
            }
            catch
            {
            }

            // The line is disposed before being taken out of m_lineList.
            line.Dispose();

            //線リストから削除する
            if (m_lineList != null)
            {
                // m_lineList is null once Dispose has run, hence this check.
                m_lineList.Remove(line);
            }
        }

        /// <summary>
        /// 指定された座標の近傍に存在するシンボルコントロールを取得します。
        /// </summary>
        /// <param name="point">指定座標位置情報</param>
        /// <returns>指定座標の近傍に存在するシンボルコントロール</returns>
        public CustomizableLogicSymbolControl FindNearyStepControl(Point point)
        {
            // When several symbols' enlarged rectangles contain the point, the one latest in
            // Controls order wins, because later matches overwrite earlier ones.
            CustomizableLogicSymbolControl SymbolControl = null;
            foreach (Control control in this.Controls)
            {
                if (control is CustomizableLogicSymbolControl && !(control as CustomizableLogicSymbolControl).IsPossibleUndoDeleted)
                {
                    if (GetControlNearyRect(control).Contains(point))
                    {
                        SymbolControl = control as CustomizableLogicSymbolControl;
                    }
                }
            }
            return SymbolControl;
        }

        /// <summary>
        /// このタブページに対して割り当てたステップ番号情報を取得します。<br />
        /// </summary>
        /// <param name="nStepNoMin">（出力）最小のステップ番号</param>
        /// <param name="nStepNoMax">（出力）最大のステップ番号</param>
        /// <returns>要素数</returns>
        /// <remarks>
        /// このタブページにて割り当てた最小ステップ番号、最大ステップ番号、及び、割り当てたシンボル数<br />
        /// を返します。<br />
        /// </remarks>
        public int GetAssignedStepNoRange(out int nStepNoMin, out int nStepNoMax)
        {
            // The extremes start at the opposite limits. If nothing is counted, the caller gets
            // int.MaxValue and int.MinValue back, with a count of 0.
            int nCount = 0;
            nStepNoMin = int.MaxValue;
            nStepNoMax = int.MinValue;

            CustomizableLogicStepControl step = null;
            CustomizableLogicFunctionBlockControl fb = null;
            int nTempMin = Int32.MaxValue;
            int nTempMax = Int32.MinValue;

            foreach (Control control in this.Controls)
            {
                step = control as CustomizableLogicStepControl;
                if (step != null)
                {
                    fb = step as CustomizableLogicFunctionBlockControl;
                    if (fb != null)
                    {
                        //子ＦＢタブを探索する
                        CustomizableLogicFunctionBlockTabPage childFunctionBlockTabPage = CustomizableLogicFunc.GetFunctionBlockTabPageFromStepControl(fb);
                        if (childFunctionBlockTabPage != null)
                        {
                            // A child FB tab that assigned nothing returns MaxValue and MinValue,
                            // so the Min and Max calls leave this tab's extremes unchanged.
                            nCount += childFunctionBlockTabPage.GetAssignedStepNoRange(out nTempMin, out nTempMax);
                            nStepNoMin = Math.Min(nStepNoMin, nTempMin);
                            nStepNoMax = Math.Max(nStepNoMax, nTempMax);
                        }
                    }
                    else if (step.StepNo != -1 || step.StepNoUserAssign != -1)
                    {
                        // A step counts when either its automatic or its user-assigned number is
                        // set.
                        nCount++;

                        nStepNoMin = Math.Min(nStepNoMin, step.StepNo);
                        nStepNoMax = Math.Max(nStepNoMax, step.StepNo);
                    }
                }
            }
            return nCount;
        }
        /// <summary>
        /// 指定FB名称のＦＢコントロールを探索を行います。
        /// </summary>
        /// <param name="strFunctionBlockName">FB名称</param>
        /// <returns>該当なし：null</returns>
        public CustomizableLogicFunctionBlockControl FindFunctionBlockControl(string strFunctionBlockName)
        {
            foreach (CustomizableLogicFunctionBlockControl functionBlockControl in this.GetControlList<CustomizableLogicFunctionBlockControl>())
            {
                // Names are compared case-insensitively under the invariant culture. The first
                // live match is returned.
                if (!functionBlockControl.IsPossibleUndoDeleted && functionBlockControl.FunctionBlockName.Equals(strFunctionBlockName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return functionBlockControl;
                }
            }

            return null;
        }

        /// <summary>
        /// 全てのＦＢコントロールを削除を行います。
        /// </summary>
        public void DeleteAllFunctionBlockControl()
        {
            // 操作登録
            CustomizableLogicUndoOperation undoOperation = new CustomizableLogicUndoOperation(CustomizableLogicDef.UndoOperations.Delete);

            // ＦＢコントロール削除
            Delete(GetControlList<CustomizableLogicFunctionBlockControl>(), undoOperation);

            // アンドゥ操作の破棄
            undoOperation.RemoveIt();
        }
        #endregion

        #region ○共有ＩＤ（ファイル保存テーブルと兼用になるため、値を変更できません）
        /// <summary>表示スケール（格納用）の出力タグキー名称</summary>
        private const string XML_TAG_SCALE = "Scale";
        /// <summary>シンボルコントロール情報の出力タグキー名称</summary>
        private const string XML_TAG_SYMBOLS = "Symbols";
        /// <summary>線情報の出力タグキー名称</summary>
        private const string XML_TAG_LINES = "Lines";
        #endregion
        #region ○シンボル状態提供
        /// <summary>
        /// 指定したシンボルを選択状態にします。
        /// </summary>
        /// <param name="symbolControl">指定対象シンボルコントロール</param>
        /// <param name="bSelect">　Ｔｒｕｅ：選択　Ｆａｌｓｅ：非選択</param>
        public void SelectSymbol(CustomizableLogicSymbolControl symbolControl, bool bSelect)
        {
            // Delegates to SetSelected, so selecting also moves focus to the symbol.
            SetSelected(symbolControl, bSelect);
        }

        /// <summary>
        /// 指定した線を選択状態にします。
        /// </summary>
        /// <param name="line">指定対象の線</param>
        /// <param name="bSelect">　Ｔｒｕｅ：選択　　Ｆａｌｓｅ：非選択</param>
        /// <remarks>
        /// 指定した線コントロールを選択状態にします。
        /// <br></br>
        /// </remarks>
        public void SelectLine(CustomizableLogicLine line, bool bSelect)
        {
            // A line is selected through its first connector only. A line without one is left as
            // it is.
            if (line.Connector1 != null)
            {
                SetSelected(line.Connector1, bSelect);
            }
        }
        #endregion

        #region ○アンドゥリドゥ

        /// <summary>
        /// アンドゥ登録を行います。
        /// </summary>
        /// <param name="symbolList">登録対象シンボルリスト</param>
        /// <param name="lineList">登録対象配線線リスト</param>
        public void AddUndoTargets(List<CustomizableLogicSymbolControl> symbolList, List<CustomizableLogicLine> lineList)
        {
            // 追加対象シンボル登録
            foreach (CustomizableLogicSymbolControl symbol in symbolList)
            {
                // The targets gather in the pending add operation. The caller must call
                // FixAddUndoBuffer afterwards to commit them.
                CreateAddSnapshot(symbol);
            }

            // 追加対象線登録
            foreach (CustomizableLogicLine line in lineList)
            {
                CreateAddSnapshot(line);
            }
        }

        /// <summary>
        /// 配置情報の貼付アンドゥバッファを終了を行います。
        /// </summary>
        public void FixAddUndoBuffer()
        {
            //アンドゥオペレーション作成があったら終了
            if (m_undoAddOperation != null)
            {
                // The pending add operation is committed and then cleared, so the next
                // CreateAddSnapshot starts a new undo step. With nothing pending, this does
                // nothing.
                m_undoAddOperation.Fix();
                m_undoBuffer.AddOperation(m_undoAddOperation);
                m_undoAddOperation = null;
            }
        }
        #endregion

        #region ○ＦＢタブ
        /// <summary>
        /// ＦＢコントロールを取得します。
        /// </summary>
        /// <returns>配置されているＦＢコントロール一覧</returns>
        public List<CustomizableLogicFunctionBlockControl> GetFunctionBlockControlList()
        {
            // Includes deleted FB controls as well, because GetControlList does not filter them.
            return GetControlList<CustomizableLogicFunctionBlockControl>();
        }

        /// <summary>
        /// ＦＢ配置情報を取得します。
        /// </summary>
        /// <returns>配置されているＦＢ配置情報</returns>
        public List<CustomizableLogicFunctionBlockNode> GetFunctionBlockNodeList()
        {
            List<CustomizableLogicFunctionBlockNode> nodeList = new List<CustomizableLogicFunctionBlockNode>();

            foreach (CustomizableLogicFunctionBlockControl fb in GetFunctionBlockControlList())
            {
                // FB controls without a node are left out.
                if (fb.FunctionBlockNode != null)
                {
                    nodeList.Add(fb.FunctionBlockNode);
                }
            }

            return nodeList;
        }
        #endregion

        #region ○コントロールイベント

        #region ■キャンバスコントロール

        /// <summary>
        /// キャンバスコントロールで表示領域選択イベントに対するイベントです。
        /// </summary>
        /// <param name="sender">オプション引数です。</param>
        /// <param name="e">オプション引数です。</param>
        private void Canvas_SelectRange(object sender, CanvasControl.SelectRangeEventArgs e)
        {
            ICustomizableLogicLayoutControl symbolControl = null;
            ICustomizableLogicLinePartsControl linePartsControl = null;

            foreach (Control control in this.Controls)
            {
                symbolControl = control as ICustomizableLogicLayoutControl;
                linePartsControl = control as ICustomizableLogicLinePartsControl;

                // Only visible symbols are considered. A symbol must lie fully inside the range to
                // be selected; partial overlap does not count.
                if (symbolControl != null)
                {
                    //表示されているコントロールのみ
                    if (symbolControl.Instance.Visible)
                    {
                        //表示座標グループ範囲内
                        if (e.Range.Contains(new Rectangle(control.Location, control.Size)))
                        {
                            //シンボルならば対象
                            SetSelected(symbolControl, true);
                        }
                        else
                        {
                            //コントロールキー押下で選択継続でない場合
                            if (!CommonParts.ControlFunc.IsModifierKeyDown(Keys.Control))
                            {
                                // Holding Ctrl makes the selection additive: symbols outside the
                                // range keep their current state.
                                SetSelected(symbolControl, false);
                            }
                        }
                    }
                }
                else if (linePartsControl != null)
                {
                    //線コントロールの場合
                    if (linePartsControl.Instance.Visible)
                    {
                        //表示座標グループ範囲内
                        SelectLinesRange(linePartsControl, e.Range);
                    }
                }
            }
        }

        /// <summary>
        /// キャンバスコントロールからの表示範囲要求イベントです。
        /// </summary>
        /// <param name="sender">オプション引数です。</param>
        /// <param name="e">オプション引数です。</param>
        private void Canvas_RequestVisibleRange(object sender, CanvasControl.VisibleRangeEventArgs e)
        {
            if (ScrollableParentControl != null)
            {
                //親スクロールコントロールの表示範囲
                e.VisibleTopLeft = new Point(-this.Left, -this.Top);
                // When scrolled, Left and Top are negative inside the parent, so negating them
                // gives the visible origin. For example, a Left of -300 with a parent 500 wide
                // makes x from 300 to 800 visible.
                e.VisibleBottomRight = new Point(-this.Left + ScrollableParentControl.Width, -this.Top + ScrollableParentControl.Height);
                return;
            }

            //自コントロール全体
            e.VisibleTopLeft = Point.Empty;
            // Without a scrollable parent, the whole control is reported as visible.
            e.VisibleBottomRight = new Point(this.Width, this.Height);
        }

        #region ・線で使用

        /// <summary>
        /// 領域選択範囲から線状シンボルの両端の判定を行います。<br />
        /// </summary>
        /// <param name="linePartsControl">線状シンボルのコントロール</param>
        /// <param name="range">指定領域</param>
        /// <returns>　Ｔｒｕｅ：選択　Ｆａｌｓｅ：非選択</returns>
        private bool SelectLinesRange(ICustomizableLogicLinePartsControl linePartsControl, System.Drawing.Rectangle range)
        {
            //線の始点コントロール以外の場合は何もしない
            CustomizableLogicLineConnector connector = linePartsControl as CustomizableLogicLineConnector;
            // Only the start connector triggers the check, so each line is judged once. Every
            // connector must lie inside the range for the line to be selected.
            if (connector != null && connector.Kind == CustomizableLogicDef.LinePointKind.StartPoint)
            {
                //端点条件確認
                foreach (CustomizableLogicLineConnector item in connector.ParentLine.Connectors)
                {
                    //指定範囲の中に端点が入っていない
                    if (!range.Contains(ControlFunc.GetRectangle(item)))
                    {
                        //選択継続ではない場合
                        if (!CommonParts.ControlFunc.IsModifierKeyDown(Keys.Control))
                        {
                            // Holding Ctrl keeps a line that is already selected even when it is
                            // only partly inside the range.
                            connector.ParentLine.SetSelected(false, null);
                        }
                        return false;
                    }
                }
                //端点が全て指定範囲の中にあったら選択
                connector.ParentLine.SetSelected(true, null);
                return true;
            }
            return false;
        }
        #endregion

        #endregion

        #region ■キャッシュドラッグコントロール(Drag)
        /// <summary>
        /// 対象のドラッグコントロールの位置情報変更イベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void draggableControl_LocationChange(object sender, CustomizableLogicDraggableControl.LocationChangeEventArgs e)
        {
            // This flag is read and reset by layoutObject_MouseUp, which records a move undo step
            // only when a location actually changed.
            m_bControlLocationMoved = true;
        }


        #endregion

        #region ■レイアウトオブジェクト(Mouse)
        /// <summary>
        /// 配置コントロールのマウス押下イベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void layoutObject_MouseDown(object sender, MouseEventArgs e)
        {
            ISelectableContol selectableControl = sender as ISelectableContol;
            if (selectableControl != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // The drag flag is reset at each left press and set again by the first
                    // MouseMove.
                    m_bControlDragMoving = false;

                    //押下前の選択状態を保持
                    ICustomizableLogicLinePartsControl linePartsControl = selectableControl as ICustomizableLogicLinePartsControl;
                    if (linePartsControl != null)
                    {
                        // For a line part, the whole line's focus state decides whether it counts
                        // as already selected.
                        m_bDragControlSelected = linePartsControl.ParentLine.IsFocused;
                    }
                    else
                    {
                        m_bDragControlSelected = selectableControl.Selected;
                    }

                    //コントロールキー押下なしで未選択の場合は他の選択を解除
                    if (!CommonParts.ControlFunc.IsModifierKeyDown(Keys.Control) && !m_bDragControlSelected)
                    {
                        // Clicking an already selected item without Ctrl keeps the rest of the
                        // group selected, so several items can be dragged together.
                        ReleaseControlsSelection(sender as Control);
                    }

                    // Snapshots of every selected item are taken right after this, on each left
                    // press. They are committed on MouseUp only if something moved.
                    SetSelected(selectableControl, true);

                    //移動前のスナップショット作成
                    CreateMoveSnapshot();

                    // Capturing the mouse ensures MouseUp reaches this control even if the cursor
                    // leaves it during the drag.
                    selectableControl.Instance.Capture = true;
                }
                else if (e.Button == MouseButtons.Right && !selectableControl.Selected)
                {
                    // A right click on an unselected item replaces the selection. A right click on
                    // a selected item keeps the group, so menu commands apply to all of them.
                    ReleaseControlsSelection(null);
                    SetSelected(selectableControl, true);
                }
            }
        }

        /// <summary>
        /// 配置コントロールのマウス移動イベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void layoutObject_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !m_bControlDragMoving)
            {
                // The flag only records that the left button moved after the press.
                m_bControlDragMoving = true;
            }
        }

        /// <summary>
        /// 配置コントロールのマウス解放イベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void layoutObject_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                //移動があった場合はアンドゥ登録
                if (m_bControlLocationMoved)
                {
                    // The move is committed as one undo step using the snapshots taken on
                    // MouseDown.
                    FixMoveUndoBuffer();
                    m_bControlLocationMoved = false;
                    SetModify();
                }
                m_bControlDragMoving = false;
                // Both drag flags are cleared on every left release, whether or not a move
                // happened.
                m_bDragControlSelected = false;
            }
        }
        #endregion

        #region ■コンテキストメニュー
        /// <summary>
        /// シンボル右クリックメニューを開く際のイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void contextMenuStrip_Symbol_Opening(object sender, CancelEventArgs e)
        {
            // The cursor position is stored in screen coordinates. The connect-line handler
            // converts it later with PointToClient.
            m_mouseRightClickPoint = Cursor.Position;
            ContextMenuStrip menu = sender as ContextMenuStrip;
            m_mouseRightClickControl = (menu != null) ? menu.SourceControl as CustomizableLogicSymbolControl : null;

            //線選択中はシンボル用メニューを隠す
            bool bLineSelected = IsAnyLineSelected(null);
            // While any line is selected, symbol-only items are hidden, leaving cut, copy and
            // delete for the mixed selection.
            menuItem_Symbol_ConnectLine.Visible = !bLineSelected;
            toolStripSeparator_Symbol1.Visible = !bLineSelected;
            menuItem_Symbol_MonitorSelect.Visible = !bLineSelected;
            menuItem_Symbol_TraceSelect.Visible = !bLineSelected;
            toolStripSeparator_Symbol2.Visible = !bLineSelected;
            toolStripSeparator_Symbol3.Visible = !bLineSelected;
            menuItem_Symbol_StepNoSetting.Visible = !bLineSelected;
            toolStripSeparator_Symbol4.Visible = !bLineSelected;
            menuItem_Symbol_Property.Visible = !bLineSelected;

            // Connecting is offered only when editing is allowed and a connection point lies near
            // the right-click position.
            menuItem_Symbol_ConnectLine.Enabled = m_bEditable && m_mouseRightClickControl != null && m_mouseRightClickControl.GetNearyConnectInfo(this.PointToClient(m_mouseRightClickPoint)) != null;
            menuItem_Symbol_Cut.Enabled = m_bEditable;
            menuItem_Symbol_Copy.Enabled = m_bEditable;
            menuItem_Symbol_Delete.Enabled = m_bEditable;
            // Monitor and trace items depend both on the tab being an online-monitor target and on
            // what the symbol supports. Their check marks mirror the symbol's current state.
            menuItem_Symbol_MonitorSelect.Enabled = IsOnlineMonitorTarget && m_mouseRightClickControl.IsSupportMonitorSelect;
            menuItem_Symbol_MonitorSelect.Checked = m_mouseRightClickControl.IsMonitorSelected;
            menuItem_Symbol_TraceSelect.Enabled = IsOnlineMonitorTarget && m_mouseRightClickControl.IsSupportTraceSelect;
            menuItem_Symbol_TraceSelect.Checked = m_mouseRightClickControl.IsTraceSelected;
            menuItem_Symbol_StepNoSetting.Enabled = m_bEditable && IsAssignStepNoTarget && m_mouseRightClickControl.IsSupportStepNoSetting;
            menuItem_Symbol_Property.Enabled = m_mouseRightClickControl.IsSupportProperty;

            //リンクメニュー
            toolStripSeparator_Symbol_Link.Visible = !bLineSelected && m_mouseRightClickControl.IsVisibleLinkMenu;
            // The link group is shown only when no line is selected and the symbol asks for it.
            // Each jump item is then enabled by its own support flag.
            menuItem_Symbol_LinkFrom.Visible = !bLineSelected && m_mouseRightClickControl.IsVisibleLinkMenu;
            menuItem_Symbol_LinkTo.Visible = !bLineSelected && m_mouseRightClickControl.IsVisibleLinkMenu;
            menuItem_Symbol_LinkFrom.Enabled = m_mouseRightClickControl.IsSupportLinkFrom;
            menuItem_Symbol_LinkTo.Enabled = m_mouseRightClickControl.IsSupportLinkTo;
        }

        /// <summary>
        /// シンボル接続線作成メニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Symbol_ConnectLine_Click(object sender, EventArgs e)
        {
            if (m_mouseRightClickControl != null)
            {
                //右クリック位置に近い接続点
                CustomizableLogicConnectInfo connectInfo = m_mouseRightClickControl.GetNearyConnectInfo(this.PointToClient(m_mouseRightClickPoint));
                // Points that already have a connection are ignored, so a second line never starts
                // from an occupied point.
                if (connectInfo != null && !connectInfo.IsConnected)
                {
                    CustomizableLogicLine line;
                    // A left-side point becomes the line's end point, passed in the fourth
                    // argument. Any other side becomes the start point, passed in the second
                    // argument.
                    if (connectInfo.Direction == CustomizableLogicConnectInfo.Directions.Left)
                    {
                        //左側の接続点は線の終点とする
                        line = new CustomizableLogicLine(this, null, null, connectInfo.Location, connectInfo);
                    }
                    else
                    {
                        //それ以外は線の始点とする
                        line = new CustomizableLogicLine(this, connectInfo.Location, null, null, connectInfo);
                    }

                    // The new line is registered with an add snapshot and committed straight away
                    // as its own undo step.
                    AddLineControl(line, true);
                    FixAddUndoBuffer();
                    SetModify();
                }
            }
        }

        /// <summary>
        /// 切り取りメニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Symbol_Cut_Click(object sender, EventArgs e)
        {
            // Cut is clear, then copy, then delete. Copy and Delete each return early when editing
            // is disabled, so a read-only canvas neither copies nor deletes.
            ClipClear();
            Copy();
            Delete();
        }

        /// <summary>
        /// コピーメニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Symbol_Copy_Click(object sender, EventArgs e)
        {
            ClipClear();
            Copy();
        }

        /// <summary>
        /// 削除メニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Symbol_Delete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        /// <summary>
        /// モニタ対象選択メニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Symbol_MonitorSelect_Click(object sender, EventArgs e)
        {
            // Only monitor controls can be switched. Other symbols are ignored.
            if (this.CustomizableLogicForm != null && m_mouseRightClickControl is CustomizableLogicMonitorControl)
            {
                this.CustomizableLogicForm.SwitchMonitorTarget(m_mouseRightClickControl as CustomizableLogicMonitorControl);
            }
        }

        /// <summary>
        /// トレース対象選択メニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Symbol_TraceSelect_Click(object sender, EventArgs e)
        {
            if (this.CustomizableLogicForm != null && m_mouseRightClickControl is CustomizableLogicMonitorControl)
            {
                this.CustomizableLogicForm.SwitchTraceTarget(m_mouseRightClickControl as CustomizableLogicMonitorControl);
            }
        }

        /// <summary>
        /// ステップ番号設定メニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Symbol_StepNoSetting_Click(object sender, EventArgs e)
        {
            CustomizableLogicStepControl step = m_mouseRightClickControl as CustomizableLogicStepControl;
            if (step != null)
            {
                // Only step controls have a priority dialog. Other symbols do nothing.
                step.ShowProrityStepFixSettingDialog(this.CustomizableLogicForm, this);
            }
        }

        /// <summary>
        /// プロパティメニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Symbol_Property_Click(object sender, EventArgs e)
        {
            if (m_mouseRightClickControl != null)
            {
                m_mouseRightClickControl.ShowPropertyDialog();
            }
        }

        /// <summary>
        /// リンク元ジャンプメニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Symbol_LinkFrom_Click(object sender, EventArgs e)
        {
            if (m_mouseRightClickControl != null)
            {
                m_mouseRightClickControl.JumpLinkFrom();
            }
        }

        /// <summary>
        /// リンク先ジャンプメニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Symbol_LinkTo_Click(object sender, EventArgs e)
        {
            if (m_mouseRightClickControl != null)
            {
                m_mouseRightClickControl.JumpLinkTo();
            }
        }

        /// <summary>
        /// 接続線右クリックメニューを開く際のイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void contextMenuStrip_Line_Opening(object sender, CancelEventArgs e)
        {
            // The line menu's items reuse the symbol cut, copy and delete handlers, so they act on
            // the whole current selection.
            menuItem_Line_Cut.Enabled = m_bEditable;
            menuItem_Line_Copy.Enabled = m_bEditable;
            menuItem_Line_Delete.Enabled = m_bEditable;
        }

        /// <summary>
        /// キャンバス右クリックメニューを開く際のイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void contextMenuStrip_Canvas_Opening(object sender, CancelEventArgs e)
        {
            // The position is kept so that pasting from this menu places items where the right
            // click happened.
            m_mouseRightClickPoint = Cursor.Position;
            menuItem_Canvas_Paste.Enabled = m_bEditable && CustomizableLogicGlobal.Clipboard.CanPaste(this.CustomizableLogicForm);
            // Undo and redo are greyed out on a read-only canvas even when the buffer has steps to
            // offer.
            menuItem_Canvas_Undo.Enabled = m_bEditable && m_undoBuffer != null && m_undoBuffer.CanUndo;
            menuItem_Canvas_Redo.Enabled = m_bEditable && m_undoBuffer != null && m_undoBuffer.CanRedo;
        }

        /// <summary>
        /// キャンバス貼り付けメニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Canvas_Paste_Click(object sender, EventArgs e)
        {
            // The stored screen point is converted to client pixels. Paste(Point) then converts it
            // to grid units.
            Paste(this.PointToClient(m_mouseRightClickPoint));
        }

        /// <summary>
        /// キャンバス元に戻すメニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Canvas_Undo_Click(object sender, EventArgs e)
        {
            Undo();
        }

        /// <summary>
        /// キャンバスやり直しメニューのクリックイベントです。
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_Canvas_Redo_Click(object sender, EventArgs e)
        {
            Redo();
        }
        #endregion

        #region ドラッグ or 選択からの移動
        /// <summary>
        /// 線が削除・コピーの対象かどうかを判定する
        /// </summary>
        /// <param name="linePartsControl">線のパーツの指定</param>
        /// <returns>判定結果　　true：対象　false：対象外 </returns>
        private bool IsDeleteOrCopyTarget(ICustomizableLogicLinePartsControl linePartsControl)
        {
            bool bCanEffectiveUnderline = false;

            //線の始点コントロール以外の場合は何もしない
            CustomizableLogicLineConnector connector = linePartsControl as CustomizableLogicLineConnector;
            // Only a line's start connector counts, so each line is selected for deletion or copy
            // once, and only while the whole line is focused.
            if (connector != null && connector.Kind == CustomizableLogicDef.LinePointKind.StartPoint)
            {
                bCanEffectiveUnderline = connector.ParentLine.IsFocused;
            }

            return bCanEffectiveUnderline;
        }

        #endregion

        #region コントロール座標移動
        /// <summary>
        /// 配置対象のコントロールが見えるまで移動させる
        /// </summary>
        /// <param name="symbolControl">シンボルコントロール(いらなければnull)</param>
        /// <param name="lineConnector">線接続部品(いらなければnull)</param>
        private void ObjectCoordinateSetView(CustomizableLogicSymbolControl symbolControl, CustomizableLogicLineConnector lineConnector)
        {
            CustomizableLogicTabPage parent = this.Parent as CustomizableLogicTabPage;
            if (parent != null)
            {
                Point p = Point.Empty;
                // If both arguments are given, the symbol's centre replaces the line's, because it
                // is assigned later.
                if (lineConnector != null)
                {
                    CustomizableLogicLine line = lineConnector.ParentLine;
                    p = new Point(line.Location.X + (line.Size.Width / 2), line.Location.Y + (line.Size.Height / 2));
                }
                if (symbolControl != null)
                {
                    p = new Point(symbolControl.Location.X + (symbolControl.Size.Width / 2), symbolControl.Location.Y + (symbolControl.Size.Height / 2));
                }
                int nParentSwidth = parent.Size.Width / 2;
                int nParentHeight = parent.Size.Height / 2;

                // The target centre is offset by half the parent's size and clamped at zero. For
                // example, a centre of (800, 600) in a 400×300 parent gives (600, 450), while a
                // centre of (100, 600) gives (0, 450).
                int nX = ((p.X - nParentSwidth) < 0) ? 0 : p.X - nParentSwidth;
                int nY = ((p.Y - nParentHeight) < 0) ? 0 : p.Y - nParentHeight;
                // The scroll point passes through Convert_ViewPoint with the current scale before
                // being applied.
                parent.AutoScrollPosition = CustomizableLogicFunc.Convert_ViewPoint(new Point(nX, nY), m_nDisplayScale);
            }
        }
        #endregion

        #region コントロール読み込み
        /// <summary>
        /// 要素読み込み
        /// </summary>
        /// <param name="xmlReader">要素読み込みオブジェクト</param>
        private void ReadXmlElement(XmlReader xmlReader)
        {
            string name = xmlReader.Name;
            // Tags other than the three handled here are ignored.
            switch (name)
            {
                case XML_TAG_SCALE:
                    // A non-numeric value falls back to 100, which is passed as the second
                    // argument. The value is stored in m_resumeInfo.DisplayScale.
                    m_resumeInfo.DisplayScale = ConversionFunc.toInt(xmlReader.ReadElementString(), 100);
                    break;
                case XML_TAG_SYMBOLS:
                    // Each Symbol child is passed to AddSymbolFromXml, and each Line child under
                    // Lines to AddLineFromXml.
                    XmlLoopReader.ReadXmlGroup(xmlReader, "Symbol", AddSymbolFromXml);
                    break;
                case XML_TAG_LINES:
                    XmlLoopReader.ReadXmlGroup(xmlReader, "Line", AddLineFromXml);
                    break;
            }
        }

        /// <summary>
        /// シンボルコントロールを読み込んで配置します。
        /// </summary>
        /// <param name="xmlReader">ＸＭＬ読込クラス</param>
        /// <remarks>
        /// Ｘｍｌから読み込んだ　Ｓｙｍｂｏｌ　タグ要素からシンボル配置情報を求めて、配置コントロールに追加します。
        /// </remarks>
        private void AddSymbolFromXml(XmlReader xmlReader)
        {
            //シンボルコントロールの生成
            CustomizableLogicSymbolControl symbolControl = CreateSymbolFromXml(xmlReader);
            // An unknown or missing type attribute yields null, and that element adds nothing.
            if (symbolControl != null)
            {
                //初期化
                symbolControl.Initialize();
                //コントロールの追加
                AddSymbolControl(symbolControl, false);

                //Ｘｍｌから情報を取得
                symbolControl.ReadXml(xmlReader);

                //再度初期化
                symbolControl.Initialize();

                //ドラッグコントロールに100%での現在情報で初期値を登録
                symbolControl.Draggable.Scale100Location = symbolControl.Location;
                // AddSymbolControl computed the 100% values before ReadXml moved the symbol. They
                // are overwritten here from the loaded location and size, which are taken as
                // already being at 100%.
                symbolControl.Draggable.Scale100Width = symbolControl.Size.Width;
                symbolControl.Draggable.Scale100Height = symbolControl.Size.Height;

                // Keyed by the loaded id. If two symbols share an id, the later one replaces the
                // earlier, and lines then attach to it.
                m_resumeInfo.SymbolDictionary[symbolControl.SymbolId] = symbolControl;

                // As in RegistDraggableControl, logic symbols refresh their special function code
                // list, here with false. Errors are swallowed.
                try
                {
                    var logicSymbol = symbolControl as CustomizableLogicLogicControl;
                    if (logicSymbol != null)
                    {
                        logicSymbol.SetSpecialFunctionCodePropertyList(false);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Ｘｍｌからシンボルコントロールを作成します。
        /// </summary>
        /// <param name="xmlReader">ＸＭＬ読込クラス</param>
        /// <returns>シンボルコントロール</returns>
        private CustomizableLogicSymbolControl CreateSymbolFromXml(XmlReader xmlReader)
        {
            CustomizableLogicSymbolControl symbolControl = null;
            // Attribute access moves the reader onto the attribute. MoveToElement below returns it
            // to the element so the symbol's own ReadXml starts from the element node.
            if (xmlReader.MoveToAttribute("type"))
            {
                switch (xmlReader.Value)
                {
                    case "InOut":
                        symbolControl = new CustomizableLogicInOutControl(CustomizableLogicDef.InOutTypes.In);
                        break;
                    case "Logic":
                        symbolControl = new CustomizableLogicLogicControl(null);
                        break;
                    case "FunctionBlock":
                        symbolControl = new CustomizableLogicFunctionBlockControl(new CustomizableLogicFunctionBlockInfo(false));
                        break;
                    case "Branch":
                        symbolControl = new CustomizableLogicBranchControl(CustomizableLogicDef.BranchTypes.UR);
                        break;
                    case "Comment":
                        symbolControl = new CustomizableLogicCommentControl();
                        break;
                }
                xmlReader.MoveToElement();
            }
            return symbolControl;
        }

        /// <summary>
        /// 線コントロールを読み込んで配置します。
        /// </summary>
        /// <param name="xmlReader">ＸＭＬ読込クラス</param>
        /// <remarks>
        /// Ｘｍｌから読み込んだ　Ｌｉｎｅ　タグ要素から線状情報を求めて、配置コントロールに追加します。
        /// </remarks>
        private void AddLineFromXml(XmlReader xmlReader)
        {
            // The line starts with no points or connections. Its ReadXml fills it in, and it is
            // added without an undo snapshot because loading is not an edit.
            CustomizableLogicLine line = new CustomizableLogicLine(this, null, null, null, null);

            //Ｘｍｌから情報を取得
            line.ReadXml(xmlReader);

            //コントロールの追加
            AddLineControl(line, false);

            //配線の始点・終点の接続を再構築
            ResumeConnect(line.Connector1);
            // Only the first and fifth connectors, the line's two ends, are reattached to symbols.
            ResumeConnect(line.Connector5);
        }

        /// <summary>
        /// 線状シンボルとシンボルコントロールを現在の接続状態で接続します。
        /// <para>線状シンボル情報のレジューム接続ＩＤを用いて、レジューム辞書情報からシンボルコントロールを引き出して</para>
        /// <para>シンボルコントロールへ線状シンボルの接続を行います。</para>
        /// </summary>
        /// <param name="connector">線状シンボルコントロール</param>
        private void ResumeConnect(CustomizableLogicLineConnector connector)
        {
            // An id missing from the resume dictionary leaves that end unconnected, without
            // raising an error.
            if (m_resumeInfo.SymbolDictionary.ContainsKey(connector.ResumeSymbolId))
            {
                m_resumeInfo.SymbolDictionary[connector.ResumeSymbolId].Connect(connector.ResumeConnectType, connector.ResumeConnectIndex, connector);
            }
        }

        #endregion

        #region コントロール移動
        /// <summary>
        /// 選択されているコントロールを移動させます。
        /// </summary>
        /// <param name="nMoveX">移動するシンボルのＰｏｉｎｔ－Ｘ座標</param>
        /// <param name="nMoveY">移動するシンボルのＰｏｉｎｔ－Ｙ座標</param>
        private void MoveSelectedSymbols(int nMoveX, int nMoveY)
        {
            //モード状態で操作不可
            if (!m_bEditable) return;

            //アンドゥ作成
            CreateMoveSnapshot();
            //アンドゥバッファ書き込み
            FixMoveUndoBuffer();

            // The snapshot and the move undo step are created before the move, so the recorded
            // operation holds the positions from before this step. The grid offset is then
            // converted from 100% units to display pixels.
            int nTempMoveX = CustomizableLogicFunc.ConvertInt(nMoveX, m_nDisplayScale);
            // Both offsets are passed to MulipleMove by ref, so the drag group can write values
            // back.
            int nTempMoveY = CustomizableLogicFunc.ConvertInt(nMoveY, m_nDisplayScale);

            //選択シンボルを移動する
            m_draggableControlGroup.MulipleMove(ref nTempMoveX, ref nTempMoveY);

            //編集状態
            SetModify();
        }
        #endregion

        #region クリップボード
        /// <summary>
        /// クリップボードを消去します。
        /// </summary>
        private void ClipClear()
        {
            CustomizableLogicGlobal.Clipboard.Clear();
        }
        #endregion

        #region コントロール操作
        /// <summary>
        /// 削除を行います。
        /// </summary>
        private void Delete()
        {
            //モード状態で操作不可
            if (!m_bEditable) return;

            // Deletion does not remove the controls. It snapshots them into one undo operation and
            // calls OnBeforeDelete, so undo can restore them in place.
            ICustomizableLogicLayoutControl symbolControl = null;
            ICustomizableLogicLinePartsControl linePartsControl = null;

            //シンボルと線リストを整理する
            List<CustomizableLogicSymbolControl> listSymbolTarget = new List<CustomizableLogicSymbolControl>();
            List<CustomizableLogicLine> listLineTarget = new List<CustomizableLogicLine>();
            foreach (Control control in this.Controls)
            {
                symbolControl = control as ICustomizableLogicLayoutControl;
                linePartsControl = control as ICustomizableLogicLinePartsControl;

                // Only layout controls whose instance is a symbol are collected. Selected line
                // parts go through the line branch instead.
                if (symbolControl != null && symbolControl.Instance is CustomizableLogicSymbolControl)
                {
                    if (symbolControl.Selected)
                    {
                        //シンボルの場合
                        listSymbolTarget.Add(symbolControl.Instance as CustomizableLogicSymbolControl);
                    }

                }
                else if (linePartsControl != null)
                {
                    // A line is included once, through its start connector, and only while the
                    // whole line is focused.
                    if (IsDeleteOrCopyTarget(linePartsControl))
                    {
                        //線の条件
                        if (!listLineTarget.Contains(linePartsControl.ParentLine))
                        {
                            listLineTarget.Add(linePartsControl.ParentLine);
                        }
                    }
                }
            }

            // 操作登録
            CustomizableLogicUndoOperation undoOperation = new CustomizableLogicUndoOperation(CustomizableLogicDef.UndoOperations.Delete);

            // シンボル削除
            Delete(listSymbolTarget, undoOperation);
            // 接続線削除
            Delete(listLineTarget, undoOperation);

            // アンドゥバッファ書き込み
            undoOperation.Fix();
            // The symbols and lines end up in a single operation, so one undo restores both
            // together. The operation is recorded even when nothing was selected.
            m_undoBuffer.AddOperation(undoOperation);

            // The canvas is marked modified even if the lists were empty.
            this.SetModify();
        }

        /// <summary>
        /// 指定シンボルを削除を行います。
        /// </summary>
        /// <typeparam name="T">指定シンボルの型を指定</typeparam>
        /// <param name="deleteControlList">シンボルレイアウトコントロールのリスト</param>
        /// <param name="undoOperation">アンドゥ操作</param>
        /// <remarks>
        /// シンボルレイアウトコントロールのリストのシンボルを削除し、アンドゥ操作に登録します。<br />
        /// <br />
        /// Ｔ型を指定する際は、Where指定を指定して、ＣｕｓｔｏｍｉｚａｂｌｅＬｏｇｉｃ　のシンボルコントロールに限定します。
        /// </remarks>
        private void Delete<T>(List<T> deleteControlList, CustomizableLogicUndoOperation undoOperation) where T : CustomizableLogicSymbolControl
        {
            foreach (var deleteControl in deleteControlList)
            {
                // The snapshot is taken before deselection and OnBeforeDelete, so undo restores
                // the state from before the delete.
                deleteControl.CreateSnapshot();
                SetSelected(deleteControl, false);
                undoOperation.AddTarget(deleteControl);
                // false is passed here, whereas ReleaseSymbol passes true when it disposes a
                // symbol permanently.
                deleteControl.OnBeforeDelete(false);
            }
        }

        /// <summary>
        /// 指定接続線を削除を行います。
        /// </summary>
        /// <param name="deleteLineList">選択接続線リスト</param>
        /// <param name="undoOperation">アンドゥ操作情報</param>
        private void Delete(List<CustomizableLogicLine> deleteLineList, CustomizableLogicUndoOperation undoOperation)
        {
            foreach (CustomizableLogicLine line in deleteLineList)
            {
                // Lines are only snapshotted and added to the operation. No further call is made
                // on them here.
                line.CreateSnapshot();
                undoOperation.AddTarget(line);
            }
        }

        /// <summary>
        /// 選択されているシンボルと線をクリップボードに複製します。
        /// </summary>
        private void Copy()
        {
            //モード状態で操作不可
            if (!m_bEditable) return;

            // The clipboard records this form as its source, so CanPaste can compare it with the
            // form being pasted into.
            ICustomizableLogicLayoutControl symbolControl = null;
            ICustomizableLogicLinePartsControl linePartsControl = null;

            //格納元識別用
            CustomizableLogicGlobal.Clipboard.SourceProject = this.CustomizableLogicForm;

            foreach (Control control in this.Controls)
            {
                symbolControl = control as ICustomizableLogicLayoutControl;
                linePartsControl = control as ICustomizableLogicLinePartsControl;

                if (symbolControl != null)
                {
                    if (symbolControl.Selected)
                    {
                        //シンボルの場合
                        if (symbolControl.Instance is CustomizableLogicSymbolControl)
                        {
                            // Symbols are added together with the current scale, while lines are
                            // added without it. The final Copy call then duplicates the collected
                            // items at that scale.
                            CustomizableLogicGlobal.Clipboard.Add(symbolControl.Instance as CustomizableLogicSymbolControl, m_nDisplayScale);
                        }
                    }
                }
                else if (linePartsControl != null)
                {
                    // Uses the same rule as Delete: one entry per focused line, taken from its
                    // start connector.
                    if (IsDeleteOrCopyTarget(linePartsControl))
                    {
                        //線の条件
                        CustomizableLogicGlobal.Clipboard.Add(linePartsControl.ParentLine);
                    }
                }
            }

            //複製
            CustomizableLogicGlobal.Clipboard.Copy(m_nDisplayScale);
        }

        /// <summary>
        /// 対象にクリップボードに格納されているシンボル情報と線情報を配置をします。
        /// </summary>
        private void Paste()
        {
            //不正操作防止
            if (!m_bEditable) return;

            // Without a target point, the clipboard chooses the placement itself; null is passed.
            if (CustomizableLogicGlobal.Clipboard.CanPaste(this.CustomizableLogicForm))
            {
                // The old selection is cleared before pasting, so only the pasted items can end up
                // selected.
                ReleaseControlsSelection(null);
                CustomizableLogicGlobal.Clipboard.Paste(this, null, m_nDisplayScale);

                //編集状態
                SetModify();
            }
        }

        /// <summary>
        /// 対象にクリップボードに格納されているシンボル情報と線情報を配置をします。
        /// 指定座標を基点として配置を行います。
        /// </summary>
        /// <param name="p">貼り付け位置（表示座標）</param>
        private void Paste(Point p)
        {
            //不正操作防止
            if (!m_bEditable) return;

            if (CustomizableLogicGlobal.Clipboard.CanPaste(this.CustomizableLogicForm))
            {
                // The client-pixel point is converted to 100% grid coordinates before being handed
                // to the clipboard.
                Point pGridPoint = CustomizableLogicFunc.Convert_GridPoint(p, m_nDisplayScale);
                ReleaseControlsSelection(null);
                CustomizableLogicGlobal.Clipboard.Paste(this, pGridPoint, m_nDisplayScale);

                //編集状態
                SetModify();
            }
        }

        #endregion
        #region 表示座標関連
        /// <summary>
        /// 選択中のシンボルと線の移動前スナップショットを作成します。
        /// </summary>
        private void CreateMoveSnapshot()
        {
            // Both child controls and lines are offered. Only undo targets that are currently
            // selected actually take a snapshot.
            foreach (Control control in this.Controls)
            {
                CreateMoveSnapshot(control);
            }
            foreach (CustomizableLogicLine line in m_lineList)
            {
                CreateMoveSnapshot(line);
            }
        }

        /// <summary>
        /// 移動オブジェクトシンボルのスナップショットを作成します
        /// </summary>
        /// <param name="objTarget">対象情報</param>
        private void CreateMoveSnapshot(object objTarget)
        {
            ICustomizableLogicUndoTarget undoTarget = objTarget as ICustomizableLogicUndoTarget;
            if (undoTarget != null)
            {
                // Unselected items are left alone, so the move undo step covers only what can move
                // with the selection.
                if (undoTarget.Selected)
                {
                    undoTarget.CreateSnapshot();
                }
            }
        }
        /// <summary>
        /// 移動操作をアンドゥバッファに登録します
        /// </summary>
        private void FixMoveUndoBuffer()
        {
            // 操作登録
            CustomizableLogicUndoOperation undoOperation = new CustomizableLogicUndoOperation(CustomizableLogicDef.UndoOperations.Move);

            // 移動対象シンボル抽出
            foreach (Control control in this.Controls)
            {
                // Every child and every line is offered. FixMoveUndoBuffer(undoOperation,
                // objTarget) keeps only the selected, live undo targets.
                FixMoveUndoBuffer(undoOperation, control);
            }

            // 移動対象線抽出
            foreach (CustomizableLogicLine line in m_lineList)
            {
                FixMoveUndoBuffer(undoOperation, line);
            }

            // アンドゥバッファ書き込み
            undoOperation.Fix();
            // The operation is committed even if no target qualified.
            m_undoBuffer.AddOperation(undoOperation);
        }

        /// <summary>
        /// アンドゥ登録をおこないます。
        /// </summary>
        /// <param name="undoOperation">アンドゥ登録対象</param>
        /// <param name="objTarget">アンドゥスナップショット対象</param>
        private void FixMoveUndoBuffer(CustomizableLogicUndoOperation undoOperation, object objTarget)
        {
            ICustomizableLogicUndoTarget undoTarget = objTarget as ICustomizableLogicUndoTarget;
            if (undoTarget != null)
            {
                if (undoTarget.Selected)
                {
                    // This return only ends the check for the current object. The calling loop
                    // continues with the next one.
                    if (undoTarget.IsPossibleUndoDeleted) return;
                    //移動対象を登録
                    undoOperation.AddTarget(undoTarget);
                }
            }
        }
        #endregion


        #region アンダー選択系の処理まとめ




        #region アンドゥスナップショット
        /// <summary>
        /// アンドゥによるコントロール追加のスナップショットを作成をおこないします。
        /// </summary>
        /// <param name="objTarget">追加対象情報</param>
        /// <remarks>
        /// アンドゥによるコントロール追加のスナップショットを作成をおこないます。<br></br>
        /// オブジェクトはアンドゥ対象である場合にスナップショットを作成します。
        /// </remarks>
        private void CreateAddSnapshot(object objTarget)
        {
            // Objects that are not undo targets are ignored.
            ICustomizableLogicUndoTarget undoTarget = objTarget as ICustomizableLogicUndoTarget;
            if (undoTarget != null)
            {
                //対象がのバッファが無ければ生成する
                if (m_undoAddOperation == null)
                {
                    // The pending add operation is created lazily. Later calls add to the same one
                    // until FixAddUndoBuffer commits it.
                    m_undoAddOperation = new CustomizableLogicUndoOperation(CustomizableLogicDef.UndoOperations.Add);
                }

                //対象のスナップショットの複製
                undoTarget.CreateSnapshot();
                //コントロールの追加
                m_undoAddOperation.AddTarget(undoTarget);
            }
        }
        #endregion

        #region アンドゥ、リドゥ操作
        /// <summary>
        /// 編集機能「元に戻す」を押下したアンドゥ操作を処理します。
        /// </summary>
        private void Undo()
        {
            // Selection is cleared and the canvas marked modified only when the buffer actually
            // undid something.
            if (m_undoBuffer.Undo())
            {
                ReleaseControlsSelection(null);
                SetModify();
            }
        }

        /// <summary>
        /// 編集機能「やり直し」を押下したリドゥ操作を処理します。
        /// </summary>
        private void Redo()
        {
            if (m_undoBuffer.Redo())
            {
                ReleaseControlsSelection(null);
                SetModify();
            }
        }
        #endregion

        #region 全選択
        /// <summary>
        /// キャンバスの全てのコントロールを選択します。
        /// </summary>
        private void SelectAllControls()
        {
            // The range goes two grids past every edge of the canvas, so items touching the border
            // are still fully inside. The range is built in 100% canvas units and converted to display pixels.
            int nMove = CustomizableLogicIni.LAYOUT.GridLength * 2;
            // For example, with a grid length of 10, nMove is 20, so the 100% range runs from
            // (-20, -20) to (CanvasWidth + 20, CanvasHeight + 20) before conversion.
            Point pTopLeft = CustomizableLogicFunc.Convert_ViewPoint(new Point(-nMove, -nMove), m_nDisplayScale);
            Point pBottomRight = CustomizableLogicFunc.Convert_ViewPoint(new Point(CustomizableLogicIni.LAYOUT.CanvasWidth + nMove, CustomizableLogicIni.LAYOUT.CanvasHeight + nMove), m_nDisplayScale);

            // The call reuses the rubber-band path, so hidden symbols stay unselected, and lines
            // are selected only when all their connectors fall inside.
            this.Canvas_SelectRange(this, new CanvasControl.SelectRangeEventArgs(pTopLeft, pBottomRight));
        }
        #endregion

        #endregion

        #endregion

        #region ○補助

        /// <summary>
        /// 指定のステップ番号が利用されているか確認します
        /// </summary>
        /// <param name="listPriorityNo">参照設定データリスト</param>
        /// <param name="nTarget">チェック対象ステップ番号（優先順位）</param>
        /// <returns>一致要素　=　－１は該当無し）</returns>
        private int IsPriorityContain(List<CustomizableLogicStepInfo> listPriorityNo, int nTarget)
        {
            if (listPriorityNo != null)
            {
                foreach (CustomizableLogicStepInfo priorityNo in listPriorityNo)
                {
                    if (priorityNo.StepNoOrPriority == nTarget)
                    {
                        // The matched value itself is returned, not its position in the list. For
                        // example, a target of 5 found in the list returns 5. A null list or no
                        // match returns -1.
                        return priorityNo.StepNoOrPriority;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 型Ｔを取得して、配置されている対象Ｔをリストに返します。
        /// </summary>
        /// <typeparam name="TType">取得する対象の型（whereで扱えるのはインターフェースか基底クラス、かつ、参照型）</typeparam>
        /// <returns>リザルト対象型Ｔのコントロールを格納したリスト</returns>
        public List<TType> GetControlList<TType>() where TType : class
        {
            List<TType> ret = new List<TType>();
            foreach (Control control in this.Controls)
            {
                // Results follow Controls order, topmost first, and include deleted controls as
                // well.
                if (control is TType)
                {
                    ret.Add(control as TType);
                }
            }

            return ret;
        }

        /// <summary>
        /// デバックログを出力します。
        /// </summary>
        /// <param name="strMessage">ログ出力内容文字列</param>
        private void WriteDebugLog(string strMessage)
        {
            // Nothing is logged when the canvas is not inside a form.
            if (this.CustomizableLogicForm != null)
            {
                this.CustomizableLogicForm.LogWriterDebug(strMessage, 1);
            }
        }

        /// <summary>
        /// 指定フラグの値を更新処理を行います。
        /// </summary>
        /// <param name="bValue">更新対象フラグ</param>
        /// <param name="bNewValue">更新フラグ値</param>
        /// <param name="strFlagName">更新対象フラグ名称</param>
        private void UpdateFlag(ref bool bValue, bool bNewValue, string strFlagName)
        {
            //差し変わる場合のみ、ログを出力する。
            if (bValue != bNewValue)
            {
                //ロックされていない場合のみ出力する
                if (ParentTabPage != null && !ParentTabPage.IsAncestorLocked)
                {
                    string strTab = (ParentTabPage != null) ? ParentTabPage.Text : "???";
                    // A change is logged only when a tab page exists and is not under a locked
                    // ancestor.
                    WriteDebugLog(string.Format(CustomizableLogicResources.Debug_Canvas_ChangeFlag, strTab, strFlagName, bNewValue));
                }
            }
            // The flag is assigned in every case. Only the logging depends on the checks above.
            bValue = bNewValue;
        }

        /// <summary>
        /// ドロップデータから指定された型の情報を抽出します。
        /// </summary>
        /// <remarks>
        /// ドロップデータから指定された型Ｔの情報を抽出を行います。<br></br>
        /// またＴ型の指定は参照型である必要があります。
        /// </remarks>
        /// <typeparam name="TypeT">指定型</typeparam>
        /// <param name="data">抽出対象データ</param>
        /// <returns>指定型の情報が存在する場合はオブジェクト、対象型でない場合はＮｕｌｌを返します。</returns>
        private static TypeT ExtractTypedData<TypeT>(IDataObject data) where TypeT : class
        {
            // The type is used as the data format. A missing or mismatched entry yields null
            // through the as cast.
            return data.GetData(typeof(TypeT)) as TypeT;
        }
        #endregion

        /// <summary>
        /// The text is refreshed just before the tip appears, so a changed ToolTipText on the
        /// control is what gets shown.
        /// </summary>
        private void toolTip_Popup(object sender, PopupEventArgs e)
        {
            //e.AssociatedControlを指定することで、ToolTipを動的に変更できる
            SetToolTipText(e.AssociatedControl);
        }


        /// <summary>
        /// コントロールに対してツールチップのテキストを格納します。
        /// </summary>
        /// <param name="control">格納対象コントロール</param>
        private void SetToolTipText(Control control)
        {
            IToolTipSupportedControl toolTipCon = control as IToolTipSupportedControl;
            if (toolTipCon != null && !string.IsNullOrEmpty(toolTipCon.ToolTipText))
            {
                // The text is set on the control's Instance. Controls with empty or missing text
                // keep whatever tip they already had.
                toolTip.SetToolTip(toolTipCon.Instance, toolTipCon.ToolTipText);
            }
        }

        /// <summary>
        /// グリッドラインの表示状態と表示間隔を設定します。
        /// </summary>
        /// <param name="bShow">　Ｔｒｕｅ：表示する　　Ｆａｌｓｅ：表示しない</param>
        /// <param name="nInterval">表示間隔</param>
        public void ShowGridLine(bool bShow, int nInterval)
        {
            m_canvas.GridLine.Visible = bShow;
            // nInterval is in 100% units and is scaled for display.
            m_canvas.GridLine.Interval = CustomizableLogicFunc.ConvertInt(nInterval, m_nDisplayScale);
            m_canvas.Refresh();
            // The 100% value is kept so that SetScale can rescale the grid after later zoom
            // changes.
            m_nGridLineInterval100 = nInterval;
        }

        #region ○表示スケール変更

        /// <summary>
        /// 指定値分、表示スケールをインクリメント・デクリメントします。
        /// </summary>
        /// <param name="nScale">スケール値【増減】</param>
        /// <remarks>
        /// 指定された値を表示スケールに加えます。<br></br>
        /// もし、指定した値が０の場合、表示スケールを１００％にします。<br></br>
        /// </remarks>
        public void IncrementScale(int nScale)
        {
            if (nScale == 0)
            {
                // 0 resets the zoom to 100 through UpdateDisplayScale.
                this.SetScale(0);
                return;
            }

            // A sum outside ScaleMin..ScaleMax is rejected by UpdateDisplayScale, and nothing
            // changes.
            this.SetScale(m_nDisplayScale + nScale);
            return;
        }
        /// <summary>
        /// 指定値で表示スケールを変更を行います。
        /// </summary>
        /// <param name="nScale">スケール値</param>
        /// <remarks>
        /// 指定された値でスケール状態を更新し、自コントロールに<br></br>
        /// 格納されているすべてのシンボルコントロールと線に対して変更処理を指示します。<br></br>
        /// また、選択中のシンボルの範囲を求めて、その中央が表示されるよう<br></br>
        /// キャンバスのサイズの変更とスクロール位置の再設定を行います。
        /// </remarks>
        public void SetScale(int nScale)
        {
            // An invalid scale returns early, before any redraw and without raising UIMaskChange.
            if (!UpdateDisplayScale(nScale))
            {
                return;
            }

            // A wait cursor is shown and painting is suspended for the whole rescale. EndUpdate
            // sits in the finally block so painting resumes even after an exception.
            using (new WaitCursor())
            {
                try
                {
                    //UI切替操作
                    ControlFunc.BeginUpdate(this);

                    //全域にまたがる座標情報
                    int nTopMax = int.MaxValue;
                    // These hold the bounding box of the selected symbols in 100% units. The
                    // starting values act as markers meaning that nothing selected has been found
                    // yet.
                    int nLeftMax = int.MaxValue;
                    int nRightMax = int.MinValue;
                    int nBottomMax = int.MinValue;

                    //シンボルコントロール全要素分取得
                    foreach (Control control in this.Controls)
                    {
                        //シンボルコントロールの場合
                        if (control is CustomizableLogicSymbolControl)
                        {
                            (control as CustomizableLogicSymbolControl).SetScale(m_nDisplayScale);
                        }
                        // GetAdvanced returns null for controls that are not draggable symbols, so
                        // line parts and other children are skipped here.
                        CustomizableLogicDraggableSymbol draggableSymbol = m_draggableControlGroup.GetAdvanced<CustomizableLogicDraggableSymbol>(control);
                        if (draggableSymbol != null)
                        {
                            draggableSymbol.ScaleChange();
                            ISelectableContol selectControl = control as ISelectableContol;
                            // Only selected symbols widen the box used to re-centre the view after
                            // the zoom.
                            if (selectControl != null && selectControl.Selected)
                            {
                                if (nTopMax > draggableSymbol.Scale100Top)
                                {
                                    nTopMax = draggableSymbol.Scale100Top;
                                }
                                if (nBottomMax < draggableSymbol.Scale100Bottom)
                                {
                                    nBottomMax = draggableSymbol.Scale100Bottom;
                                }
                                if (nLeftMax > draggableSymbol.Scale100Left)
                                {
                                    nLeftMax = draggableSymbol.Scale100Left;
                                }
                                if (nRightMax < draggableSymbol.Scale100Right)
                                {
                                    nRightMax = draggableSymbol.Scale100Right;
                                }
                            }
                        }
                    }
                    //接続線コントロール全要素分取得
                    foreach (CustomizableLogicLine line in m_lineList)
                    {
                        // Every line recomputes its display geometry for the new scale, whether
                        // selected or not.
                        line.ScaleChange();
                    }

                    //キャンバスサイズの変更
                    this.Size = CustomizableLogicFunc.ConvertSize(CustomizableLogicIni.LAYOUT.GetCanvasSize(), m_nDisplayScale);
                    // The grid interval is rescaled from its stored 100% value, just after the
                    // canvas is resized from the logical canvas size.
                    m_canvas.GridLine.Interval = CustomizableLogicFunc.ConvertInt(m_nGridLineInterval100, m_nDisplayScale);

                    //キャンバスが表示されている箇所の再設定
                    CustomizableLogicTabPage tabpage = this.Parent as CustomizableLogicTabPage;
                    // Re-centring happens only when at least one selected symbol was found.
                    if (nTopMax != Int32.MaxValue || nLeftMax != Int32.MaxValue || nRightMax != Int32.MinValue || nBottomMax != Int32.MinValue)
                    {
                        //左と右を抜き出して、範囲の中点（半分）を求める
                        int nMoveX = ((CustomizableLogicFunc.ConvertInt(nLeftMax + nRightMax, m_nDisplayScale) / 2) > tabpage.Size.Width / 2) ? (CustomizableLogicFunc.ConvertInt(nLeftMax + nRightMax, m_nDisplayScale) / 2) - tabpage.Size.Width / 2 : tabpage.Size.Width / 2 - tabpage.Size.Width / 2;
                        int nMoveY = ((CustomizableLogicFunc.ConvertInt(nTopMax + nBottomMax, m_nDisplayScale) / 2) > tabpage.Size.Height / 2) ? (CustomizableLogicFunc.ConvertInt(nTopMax + nBottomMax, m_nDisplayScale) / 2) - tabpage.Size.Height / 2 : tabpage.Size.Height / 2 - tabpage.Size.Height / 2;
                        // AutoScrollPosition takes positive offsets here, and the tab page handles
                        // the scroll.
                        tabpage.AutoScrollPosition = new Point(nMoveX, nMoveY);
                    }
                    // The canvas is redrawn while updates are still suspended. EndUpdate in the
                    // finally block then restores normal painting.
                    m_canvas.Refresh();
                }
                finally
                {
                    //UI切替復旧
                    ControlFunc.EndUpdate(this);
                }
            }

            //編集状態を通知
            OnUIMaskChanged(new EventArgs());
        }
        #endregion

        #region ○編集モード変更
        /// <summary>
        /// 編集可能かどうかの状態を設定します。
        /// </summary>
        /// <param name="bEditable">　Ｔｒｕｅ：編集可能　　Ｆａｌｓｅ：編集不可</param>
        public void SetEditable(bool bEditable)
        {
            //更新
            m_bEditable = bEditable;
            //ドラッグコントロールグループの操作抑制指定変更（状態がこの値でドラッグを抑制する）
            m_draggableControlGroup.SetDragLock(!m_bEditable);
        }
        #endregion
        #region ○フラッグ操作通知

        /// <summary>
        /// フラグ状態の更新を行います。
        /// </summary>
        /// <param name="eFlag">フラグ種類</param>
        /// <param name="bValue">更新値</param>
        public void SetLayoutFlag(CustomizableLogicDef.LayoutFlags eFlag, bool bValue)
        {
            // The flags are a bit set, so a single call can update both Saved and Assigned.
            if ((eFlag & CustomizableLogicDef.LayoutFlags.Saved) == CustomizableLogicDef.LayoutFlags.Saved)
            {
                UpdateFlag(ref m_bSaved,
                           bValue,
                           CustomizableLogicResources.FlagName_Saved);

            }
            // UIMaskChange is raised after the updates even when neither flag actually changed.
            if ((eFlag & CustomizableLogicDef.LayoutFlags.Assigned) == CustomizableLogicDef.LayoutFlags.Assigned)
            {
                UpdateFlag(ref m_bAssigned,
                           bValue,
                           CustomizableLogicResources.FlagName_Assigned);

            }

            //編集状態を通知
            OnUIMaskChanged(new EventArgs());
        }

        /// <summary>
        /// 編集された状態に更新し、編集状態を通知します。
        /// </summary>
        /// <remarks>
        /// 未保存・未アサイン状態にし、検索用シンボルのキャッシュをクリアします。
        /// </remarks>
        public void SetModify()
        {
            //未保存・未アサイン状態にする
            UpdateFlag(ref m_bSaved, false, CustomizableLogicResources.FlagName_Saved);
            // Any edit invalidates both states at once: the layout counts as unsaved and needs
            // reassigning.
            UpdateFlag(ref m_bAssigned, false, CustomizableLogicResources.FlagName_Assigned);

            //検索用シンボルのキャッシュクリア
            if (CustomizableLogicForm != null)
            {
                // Symbols may have been added, moved or deleted, so the form's cached search
                // results are dropped.
                CustomizableLogicForm.ClearSearchSymbolCollection();
            }

            // If focus was on a control that is now gone or disabled, for example a symbol just
            // deleted, the form is asked to move focus elsewhere.
            if (ActiveControl == null || !ActiveControl.Enabled)
            {
                if (CustomizableLogicForm != null)
                {
                    CustomizableLogicForm.EscapeFocus();
                }
            }

            //編集状態を通知
            OnUIMaskChanged(new EventArgs());
        }
        #endregion

        #endregion
    }
}
