/*
 * Tree control for a customizable-logic project. It has two top-level nodes: a project node, which
 * holds the main program folder and the local FB folder, and a master FB folder beside it.
 * Initialize clears and rebuilds these nodes. WriteXml and ReadXml store the project, program and
 * local FB sections under a Tree element; master FBs are saved to their own files through
 * SaveMasterFb. Each node kind has its own context menu, and the handlers edit the nodes through
 * the shared clipboard and dialogs, then call SetModify. SetModify clears the saved and assigned
 * flags and raises UIMaskChange. Deleted nodes can be parked in a hidden child tree so they can be
 * restored later.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using CommonParts;
using CustomControl;

namespace ALRIRIO
{
    /// <summary>
    /// カスタマイズ・ロジックのツリー（システムツリー）を持つためのコントロールです。
    /// </summary>
    public class CustomizableLogicTreeView : ExtensionTreeView
    {

        #region 定数及び列挙型の宣言

        /// <summary>
        /// システムツリーを示す XML タグです。
        /// </summary>
        public const string XML_TAG_TREE = "Tree";

        /// <summary>
        /// ツリーのイメージです。
        /// </summary>
        public enum Images : sbyte
        {
            /// <summary>
            /// フォルダアイコン。
            /// </summary>
            Folder = 0,
            /// <summary>
            /// フォルダオープンアイコン。
            /// </summary>
            FolderOpen,
            /// <summary>
            /// フォルダロックアイコン。
            /// </summary>
            FolderLocked,
            /// <summary>
            /// プログラムアイコン。
            /// </summary>
            Program,
            /// <summary>
            /// ローカル FB アイコン。
            /// </summary>
            LocalFb,
            /// <summary>
            /// ローカル FB ロックアイコン。
            /// </summary>
            LocalFbLocked,
            /// <summary>
            /// マスタ FB アイコン。
            /// </summary>
            MasterFb,
            /// <summary>
            /// マスタ FB ロックアイコン。
            /// </summary>
            MasterFbLocked
        }

        #endregion

        #region イベントハンドラデリゲートの宣言

        /// <summary>
        /// ノードダブルクリック(プログラムを開く)イベントハンドラです。
        /// </summary>
        /// <param name="sender">このメソッドを呼び出したオブジェクト。</param>
        /// <param name="e">CustomizableLogicTreeNodeEventArgs</param>
        public delegate void OpenProgramEventHandler(object sender, CustomizableLogicTreeNodeEventArgs e);

        /// <summary>
        /// プロジェクトUIマスク変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">このメソッドを呼び出したオブジェクト。</param>
        /// <param name="e">EventArgs</param>
        public delegate void UIMaskChangeEventHandler(object sender, EventArgs e);

        #endregion

        #region イベントの宣言

        /// <summary>
        /// ノードダブルクリック(プログラムを開く)イベントです。
        /// </summary>
        public event OpenProgramEventHandler OpenProgram;

        /// <summary>
        /// プロジェクトUIマスク変更イベントです。
        /// </summary>
        public event UIMaskChangeEventHandler UIMaskChange;

        #endregion

        #region フィールドの宣言

        /// <summary>
        /// カスタマイズ・ロジック・タブコントロールです。
        /// </summary>
        private CustomizableLogicTabControl m_tabControl;

        /// <summary>
        /// プロジェクトノードです。
        /// </summary>
        private CustomizableLogicProjectNode m_tvnProject;

        /// <summary>
        /// メインプログラムフォルダノードです。
        /// </summary>
        private CustomizableLogicProgramMainNode m_tvnProgramMain;

        /// <summary>
        /// ローカル FB フォルダノードです。
        /// </summary>
        private CustomizableLogicLocalFbRootNode m_tvnLocalFbRoot;

        /// <summary>
        /// マスタ FB フォルダノードです。
        /// </summary>
        private CustomizableLogicMasterFbRootNode m_tvnMasterFbRoot;

        /// <summary>
        /// 保存されているかどうかを示します。
        /// </summary>
        private bool m_bSaved;

        /// <summary>
        /// ロジックに割り当てられているかどうかを示します。
        /// </summary>
        private bool m_bAssigned;

        /// <summary>
        /// ダブルクリックされたかどうかを示します。
        /// </summary>
        private bool m_bDoubleClicked;

        /// <summary>
        /// ツリー表示用のイメージリストオブジェクトのインデックス一覧
        /// </summary>
        private Dictionary<Images, int> m_imageIndexDictionary = new Dictionary<Images, int>();

        /// <summary>
        /// クリップボードオブジェクトです。
        /// </summary>
        private CustomizableLogicXmlNodeClipboard m_clipboard = new CustomizableLogicXmlNodeClipboard();

        /// <summary>
        /// 編集可能かどうかを示します。
        /// </summary>
        private bool m_bEditable = true;

        /// <summary>
        /// アンドゥ機構のためのツリー
        /// </summary>
        private TreeView m_undoTreeView = new TreeView();

        /// <summary>
        /// undoのノードとその親ノードを格納しておくディクショナリ
        /// </summary>
        private Dictionary<CustomizableLogicTreeNode, TreeNode> m_undoParentNodeDictionary = new Dictionary<CustomizableLogicTreeNode, TreeNode>();

        #endregion

        #region プロパティの定義

        /// <summary>
        /// カスタマイズ・ロジックを保持する、カスタマイズ・ロジック・タブコントロールを取得または設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(null)]
        public CustomizableLogicTabControl CustomizableLogicTabControl
        {
            get
            {
                return m_tabControl;
            }
            set
            {
                // The tab control is not null-checked by Initialize, the lock handlers or the cut
                // and close paths. It must be assigned before Initialize(true) runs, because the
                // new program is opened through it.
                m_tabControl = value;
            }
        }

        /// <summary>
        /// プロジェクト名を取得します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string ProjectName
        {
            get
            {
                // Before Initialize has created the project node, the getter returns an empty
                // string and the setter drops the value without any effect.
                if (m_tvnProject != null)
                {
                    return m_tvnProject.ProjectName;
                }
                return string.Empty;
            }
            set
            {
                if (m_tvnProject != null)
                {
                    m_tvnProject.ProjectName = value;
                }
            }
        }

        /// <summary>
        /// メインプログラムフォルダ ノードを取得します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public CustomizableLogicProgramMainNode ProgramMainNode
        {
            get
            {
                return m_tvnProgramMain;
            }
        }

        /// <summary>
        /// ローカル FB フォルダ ノードを取得します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public CustomizableLogicLocalFbRootNode LocalFbRootNode
        {
            get
            {
                return m_tvnLocalFbRoot;
            }
        }

        /// <summary>
        /// マスタ FB フォルダ ノードを取得します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public CustomizableLogicMasterFbRootNode MasterFbRootNode
        {
            get
            {
                return m_tvnMasterFbRoot;
            }
        }

        /// <summary>
        /// スタートアッププログラム ノードを取得します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public CustomizableLogicProgramNode StartupProgram
        {
            get
            {
                // Returns null until Initialize has built the main program folder. The startup
                // program itself is chosen by the folder node.
                if (m_tvnProgramMain == null)
                {
                    return null;
                }
                return m_tvnProgramMain.StartupProgram;
            }
        }

        /// <summary>
        /// 保存されているかどうかをを示します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsSaved
        {
            get
            {
                // This flag changes only through UpdateFlag, which SetLayoutFlag and SetModify
                // call. Any edit routed through SetModify therefore makes it false.
                return m_bSaved;
            }
        }

        /// <summary>
        /// ロジックに割り当てられているかどうかを示します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsAssigned
        {
            get
            {
                return m_bAssigned;
            }
        }

        /// <summary>
        /// プロジェクトにロックが掛かっているかを示します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsProjectLocked
        {
            get
            {
                // A missing project node counts as unlocked. This lets the read-only checks in the
                // dialogs run before Initialize without failing.
                if (m_tvnProject == null)
                {
                    return false;
                }
                return m_tvnProject.IsLocked;
            }
        }

        /// <summary>
        /// カスタマイズ・ロジック・フォームを取得します。
        /// </summary>
        private CustomizableLogicForm CustomizableLogicForm
        {
            get
            {
                // Resolved through the tab control on every read, so it is null whenever no tab
                // control is attached. WriteDebugLog, CanLockOtherDialogClose and the project
                // dialog test for that null before using it.
                if (m_tabControl == null)
                {
                    return null;
                }
                return m_tabControl.CustomizableLogicForm;
            }
        }

        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// CustomizableLogicTreeView オブジェクトのインスタンスを初期化します。
        /// </summary>
        public CustomizableLogicTreeView()
        {
            // Creates the context menus and the image list first. The hidden undo tree is attached
            // afterwards, so it is never one of the designer's items.
            InitializeComponent();

            // Undo機構のためのツリーの初期化です。
            // メンバではなく子要素として追加することで、undo対象のノードの削除時に、メンバ変数を
            // 子ノードから削除しようとして失敗する問題の解決を試みます。
            m_undoTreeView.Enabled = false;
            // Disabled and hidden, so nodes parked here by DeletePossibleUndo still have a
            // TreeView but are never drawn and never receive user input.
            m_undoTreeView.Visible = false;
            // As a child control it belongs to this control's Controls collection, so WinForms
            // disposes it together with this tree.
            Controls.Add(m_undoTreeView);
        }

        #endregion

        #region メソッドの定義

        #region カスタマイズ・ロジック・ツリーで公開しているメソッド

        /// <summary>
        /// ツリーを初期化し、ノードを Load します。
        /// </summary>
        /// <param name="bCreateNew">新規作成したプロジェクトかどうかを指定します。</param>
        public void Initialize(bool bCreateNew)
        {
            // 一旦クリアする。
            Clear();

            // Clears imageList and registers every icon again, so repeated Initialize calls do not
            // pile up images. The index dictionary is filled before any node is added and asks for
            // its image.
            LoadImage();

            // プロジェクトを作成する
            m_tvnProject = new CustomizableLogicProjectNode();
            // The project node becomes the first root of the tree. Root nodes go through AddNode
            // so that their icon is set right after insertion.
            m_tvnProject.Text = CustomizableLogicResources.Tree_Project;
            m_tvnProject.ContextMenuStrip = this.contextMenuStrip_Project;
            AddNode(m_tvnProject);

            // The main program folder sits under the project node. Its own menu offers New and
            // Paste, and ChidlenContextMenuStrip gives the program menu to the programs created
            // beneath it.
            m_tvnProgramMain = new CustomizableLogicProgramMainNode();
            m_tvnProgramMain.Text = CustomizableLogicResources.Tree_Main;
            m_tvnProgramMain.ContextMenuStrip = this.contextMenuStrip_ProgramMain;
            m_tvnProgramMain.ChidlenContextMenuStrip = this.contextMenuStrip_Program;
            m_tvnProject.AddNode(m_tvnProgramMain);

            // ローカル FB フォルダ
            m_tvnLocalFbRoot = new CustomizableLogicLocalFbRootNode();
            // The local FB folder sits under the project node with no menu of its own. Its
            // children get the local FB menu. CreateMasterFbRoot then adds the master FB folder as
            // a second root, not under the project.
            m_tvnLocalFbRoot.Text = CustomizableLogicResources.Tree_LocalFb;
            m_tvnLocalFbRoot.ChidlenContextMenuStrip = this.contextMenuStrip_LocalFb;
            m_tvnProject.AddNode(m_tvnLocalFbRoot);

            // マスタ FB フォルダ
            CreateMasterFbRoot();

            // 新規作成の場合は、マスタFBを読み込んでメインプログラムを作成する。
            if (bCreateNew == true)
            {
                // マスタFBを読み込む。
                LoadMasterFb();

                // For a new project, master FBs are loaded first. Then one program is created
                // under the folder's default child name and opened in a tab. If CreateProgram
                // refuses, for example because no slot is free, no tab is opened.
                CustomizableLogicProgramNode tvnTemp = CreateNewProgram(m_tvnProgramMain.DefaultChildName);
                if (tvnTemp != null)
                {
                    m_tabControl.OpenProgram(tvnTemp);
                }
            }
        }

        /// <summary>
        /// 編集可能かどうかを設定します。。
        /// </summary>
        /// <param name="bEditable">編集可能の場合は true。それ以外の場合は false。</param>
        public void SetEditable(bool bEditable)
        {
            // Only stores the flag. It is read when the project property dialog and the master FB
            // property dialog decide whether to open read-only.
            m_bEditable = bEditable;
        }

        /// <summary>
        /// フラグを設定します。
        /// </summary>
        /// <param name="eFlag">種類。複数の場合はビット演算で指定。</param>
        /// <param name="bValue">値。</param>
        public void SetLayoutFlag(CustomizableLogicDef.LayoutFlags eFlag, bool bValue)
        {
            // Each flag is tested bit by bit. For example, Saved|Assigned with true sets both
            // fields, and Saved alone leaves m_bAssigned untouched. UIMaskChange is raised
            // afterwards even if neither field actually changed.
            if ((eFlag & CustomizableLogicDef.LayoutFlags.Saved) == CustomizableLogicDef.LayoutFlags.Saved)
            {
                UpdateFlag(ref m_bSaved, bValue, CustomizableLogicResources.FlagName_Saved);
            }
            if ((eFlag & CustomizableLogicDef.LayoutFlags.Assigned) == CustomizableLogicDef.LayoutFlags.Assigned)
            {
                UpdateFlag(ref m_bAssigned, bValue, CustomizableLogicResources.FlagName_Assigned);
            }

            OnUIMaskChanged(new EventArgs());
        }

        /// <summary>
        /// プロジェクトが編集された状態にします。
        /// </summary>
        public void SetModify()
        {
            // Any edit makes the project both unsaved and no longer assigned. Each flag is logged
            // only when its value really flips.
            UpdateFlag(ref m_bSaved, false, CustomizableLogicResources.FlagName_Saved);
            UpdateFlag(ref m_bAssigned, false, CustomizableLogicResources.FlagName_Assigned);

            OnUIMaskChanged(new EventArgs());
        }

        /// <summary>
        /// 指定された種類のイメージに関連付けられたインデックスを取得します。
        /// </summary>
        /// <param name="eImage">イメージの種類。</param>
        /// <returns>イメージのインデックス。登録されていない場合は-1。</returns>
        public int GetImageIndex(Images eImage)
        {
            // Returns -1 for an image that LoadImage has not registered yet. Callers need this
            // lookup because the enum values are not the image list positions (see LoadImage).
            int nResult = -1;
            if (m_imageIndexDictionary.ContainsKey(eImage))
            {
                nResult = m_imageIndexDictionary[eImage];
            }
            return nResult;
        }

        /// <summary>
        /// マスタFBを作成して登録します。
        /// </summary>
        /// <param name="tvnParent">親ノードの TreeNode オブジェクト。ルートの場合は null 。</param>
        /// <param name="fbInfo">ファンクションブロックの情報。</param>
        /// <param name="eAddFbType">追加するFBの種類。</param>
        /// <param name="source">レイアウトのxml。</param>
        /// <returns>作成したレイアウトFBノード。読み込めなかった場合はnull。</returns>
        public CustomizableLogicFunctionBlockNode AddMasterFb(CustomizableLogicTreeNode tvnParent, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicDef.FbTypes eAddFbType, System.Text.StringBuilder source)
        {
            //数を合わせるため、FBノードにキャストして利用する
            int nDepth = 0;
            if (tvnParent is CustomizableLogicFunctionBlockNode)
            {
                nDepth = (tvnParent as CustomizableLogicFunctionBlockNode).Depth;
            }

            CustomizableLogicMasterFbNode fbNode = null;
            // Marks the parent as being in a drop or paste while the XML is read, and clears the
            // mark again further below. The mark is set only when the parent is the master FB
            // folder or a master FB node. For any other parent both calls do nothing.
            SetMasterFbDropOrPasteProcessing(tvnParent, true);
            // ReadFromXml appends the parsed block as a new child of the parent. The code then
            // takes that child as the parent's LastChildNode, so it relies on the new node being
            // appended at the end.
            if (CustomizableLogicFunctionBlockNode.ReadFromXml(tvnParent as ICustomizableLogicXmlNodeParent, source) == true)
            {
                // If the appended node is not a master FB node, fbNode stays null. The rest of the
                // update is skipped and null is returned.
                fbNode = tvnParent.LastChildNode as CustomizableLogicMasterFbNode;

                // ここから追加処理
                if (fbNode != null)
                {
                    // マスタFBの場合は、モードに応じて、更新する。
                    bool bFbNameChanged = false;
                    // Caller-supplied info that differs from the parsed info replaces it, name
                    // included. For example, pasting a program under the master folder passes the
                    // dialog's info here. bFbNameChanged then tells UpdateFunctionBlock to keep
                    // that name on the top node and rename only nested blocks.
                    if (fbInfo != null && fbInfo.Equals(fbNode.FunctionBlockInfo) == false)
                    {
                        fbNode.FunctionBlockInfo.CopyFrom(fbInfo);
                        fbNode.FunctionBlockName = fbInfo.Name;
                        bFbNameChanged = true;
                    }

                    // Only a MasterFbCopy gets new master GUIDs, and nested master FBs are
                    // registered again for it. The layout XML is then taken from the updated node,
                    // so the propagation below uses the new GUIDs and names rather than the
                    // caller's original text.
                    if (eAddFbType == CustomizableLogicDef.FbTypes.MasterFbCopy)
                    {
                        // 複製の場合は、複製したFBを含む子要素の全てのマスタGUIDを新規に取得する。
                        UpdateFunctionBlock(fbNode, true, bFbNameChanged);

                        // 再度保存領域を読み込む。
                        source = fbNode.GetLayoutXml();
                    }

                    // 上書きの場合
                    CustomizableLogicMasterFbNode fbNodeOwner = tvnParent as CustomizableLogicMasterFbNode;
                    // When the parent is itself a master FB node, every other node sharing its
                    // master GUID reads the same layout as well. All instances of one master
                    // therefore gain the same child. The parent is skipped because ReadFromXml has
                    // already added the child to it.
                    if (fbNodeOwner != null)
                    {
                        // 同じマスタIDを持つ他のマスタFBの場合は、プロパティが変更されている可能性もあるため、上書きを行う。
                        foreach (CustomizableLogicMasterFbNode fbNodeSub in m_tvnMasterFbRoot.GetMasterFbNodeList(fbNodeOwner.FunctionBlockInfo.MasterGuid))
                        {
                            // 自身の場合は不要。
                            if (fbNodeSub != fbNodeOwner)
                            {
                                CustomizableLogicFunctionBlockNode.ReadFromXml(fbNodeSub, source);
                            }
                        }
                    }

                    // レイアウト読込済みに設定。
                    fbNode.SetLayoutReaded(true);

                    // 参照中の場合はフラグを更新
                    m_tvnMasterFbRoot.UpdateMasterFbLink();

                    // 変更状態に設定。
                    SetModify();
                }

            }

            SetMasterFbDropOrPasteProcessing(tvnParent, false);

            // Null when ReadFromXml failed or the new last child was not a master FB node. In both
            // cases the modified flag is left as it was.
            return fbNode;
        }

        /// <summary>
        /// ローカルFBを作成して登録します。
        /// </summary>
        /// <param name="tvnParent">親ノードの TreeNode オブジェクト。ルートの場合は null 。</param>
        /// <param name="fbInfo">ファンクションブロックの情報。</param>
        /// <param name="eAddFbType">追加するFBの種類。</param>
        /// <param name="source">レイアウトのxml。</param>
        /// <returns>作成したレイアウトFBノード。読み込めなかった場合はnull。</returns>
        public CustomizableLogicLocalFbNode AddLocalFb(ICustomizableLogicXmlNodeParent tvnParent, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicDef.FbTypes eAddFbType, System.Text.StringBuilder source)
        {
            CustomizableLogicLocalFbNode fbNode = null;
            // Parses the layout into the given parent, which here is the local FB folder or a
            // program. The result is then fetched as the parent instance's last child.
            if (CustomizableLogicFunctionBlockNode.ReadFromXml(tvnParent, source) == true)
            {
                // Every block in the new subtree, the top node included, gets a fresh local name.
                // GUIDs are kept because bMasterFbCopy is false.
                fbNode = tvnParent.Instance.LastChildNode as CustomizableLogicLocalFbNode;

                // ここから追加処理
                UpdateFunctionBlock(fbNode, false, false);

                // 変更状態に設定。
                SetModify();
            }
            return fbNode;
        }

        /// <summary>
        /// ファンクションブロックノードを更新(GUID,ファンクション名等の再定義)
        /// </summary>
        /// <param name="tvnFunctionBlock">FuncitionBlockNode</param>
        /// <param name="bMasterFbCopy">マスターFB複製？</param>
        /// <param name="bFbSourceIsProgram">FBのソースがプログラムか(この場合改名しない)</param>
        private void UpdateFunctionBlock(CustomizableLogicFunctionBlockNode tvnFunctionBlock, bool bMasterFbCopy, bool bFbSourceIsProgram)
        {
            // Builds the list of FB nodes below the given block. The block itself is put first, so
            // it is renamed and notified before any nested block.
            List<CustomizableLogicFunctionBlockNode> fbNodeList = ControlFunc.GetChildNodeList<CustomizableLogicFunctionBlockNode>(tvnFunctionBlock, 0);
            fbNodeList.Insert(0, tvnFunctionBlock);
            foreach (CustomizableLogicFunctionBlockNode fbNode in fbNodeList)
            {
                // 名称
                if (bFbSourceIsProgram == false || fbNode != tvnFunctionBlock)
                {
                    // The name is kept only for the top node when its name came from the caller.
                    // Every other node gets the first free local name derived from its current
                    // name. Because the used-name dictionary is rebuilt on each call, later nodes
                    // in the list see names already assigned in this loop.
                    fbNode.FunctionBlockName = GetNextLocalFbName(fbNode.FunctionBlockName);
                }

                // 複製の場合は、マスタGUIDを新規に取得する。
                if (bMasterFbCopy == true)
                {
                    // Each node in the subtree gets its own new master GUID, so the copy no longer
                    // shares identity with the master it came from.
                    fbNode.FunctionBlockInfo.IssueNewMasterGuid();
                }

                //ツリーを更新
                fbNode.ResetRelativePath();

                // FbInfo の変更通知。
                fbNode.OnFunctionBlockInfoChanged(new EventArgs());
            }

            // マスタFBにリンクさせる。
            if (bMasterFbCopy == true)
            {
                // Runs in a second pass, after every GUID in the subtree has been renewed, so
                // links and registrations use the new GUIDs. Master FB nodes register their link
                // first.
                foreach (CustomizableLogicFunctionBlockNode fbNode in fbNodeList)
                {
                    // マスタFBはマスタIDで紐付け。
                    if (fbNode is CustomizableLogicMasterFbNode)
                    {
                        (fbNode as CustomizableLogicMasterFbNode).RegistLinkedNode();
                    }

                    //ルート直属のFB以外は全て登録する。
                    if (fbNode.Parent != m_tvnMasterFbRoot)
                    {
                        //複製をマスターFBとして登録する
                        AddMasterFb(fbNode.FunctionBlockInfo, CustomizableLogicDef.FbTypes.MasterFbCopy, fbNode.GetLayoutXml());
                    }
                }
            }
        }

        /// <summary>
        /// ローカルFBを作成して登録します。
        /// </summary>
        /// <param name="fbInfo">ファンクションブロックの情報。</param>
        /// <param name="eAddFbType">追加するFBの種類。</param>
        /// <param name="source">レイアウトのxml。</param>
        /// <returns>作成したレイアウトFBノード。読み込めなかった場合はnull。</returns>
        public CustomizableLogicFunctionBlockNode AddLocalFb(CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicDef.FbTypes eAddFbType, System.Text.StringBuilder source)
        {
            // Convenience overload that adds the block under the local FB folder. It fails with an
            // exception if Initialize has not created that folder yet.
            return AddLocalFb(m_tvnLocalFbRoot, fbInfo, eAddFbType, source);
        }

        /// <summary>
        /// マスタFBを作成して登録します。
        /// </summary>
        /// <param name="fbInfo">ファンクションブロックの情報。</param>
        /// <param name="eAddFbType">追加するFBの種類。</param>
        /// <param name="source">レイアウトのxml。</param>
        /// <returns>作成したレイアウトFBノード。読み込めなかった場合はnull。</returns>
        public CustomizableLogicFunctionBlockNode AddMasterFb(CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicDef.FbTypes eAddFbType, System.Text.StringBuilder source)
        {
            // Convenience overload that adds the block under the master FB folder, so the
            // owner-propagation branch of the main overload never runs.
            return AddMasterFb(m_tvnMasterFbRoot, fbInfo, eAddFbType, source);
        }

        /// <summary>
        /// プログラムノードを優先度の順番で取得します。
        /// </summary>
        /// <returns>プログラムノードリスト。格納されていない場合は0件のリストです。</returns>
        public List<CustomizableLogicProgramNode> GetProgramNodeListPriorityOrder()
        {
            // The list is always new, so callers may change it freely. It stays empty until
            // Initialize has created the main program folder.
            List<CustomizableLogicProgramNode> nodeList = new List<CustomizableLogicProgramNode>();

            if (m_tvnProgramMain != null)
            {
                nodeList.AddRange(m_tvnProgramMain.GetNodeListPriorityOrder());
            }

            return nodeList;
        }

        /// <summary>
        /// ローカルFBノードを表示の順番で取得します。
        /// </summary>
        /// <returns>FBノードリスト。格納されていない場合は0件のリストです。</returns>
        public List<CustomizableLogicFunctionBlockNode> GetLocalFbNodeListDisplayOrder()
        {
            List<CustomizableLogicFunctionBlockNode> nodeList = new List<CustomizableLogicFunctionBlockNode>();

            // AddRange only runs once GetChildNodeList has returned. If collecting the nodes
            // throws, the exception is swallowed and the list comes back empty rather than partly
            // filled.
            try
            {
                if (m_tvnLocalFbRoot != null)
                {
                    nodeList.AddRange(ControlFunc.GetChildNodeList<CustomizableLogicFunctionBlockNode>(m_tvnLocalFbRoot, 0));
                }
            }
            catch
            {
            }

            return nodeList;
        }

        /// <summary>
        /// マスタFB機能を保持しているツリーにマスタFBの情報を読み込みます。
        /// </summary>
        public void LoadMasterFb()
        {
            // CTURSTの場合、マスタFBがないこともあるため、生成してから読み込む。
            CreateMasterFbRoot();

            // 変更前に操作シーケンス番号を更新
            CustomizableLogicGlobal.UpdateTreeOperationGuid();

            // The folder is created first if it is missing, and the tree operation GUID is updated
            // before the master FBs are loaded into the folder.
            m_tvnMasterFbRoot.LoadMasterFb();
        }

        /// <summary>
        /// 指定した名前が使用可能かどうかを示します。
        /// </summary>
        /// <param name="strFunctionBlockName">ファンクションブロック名称。</param>
        /// <param name="bypass">チェックの対象外とするノード。チェック対象全体の場合は null。</param>
        /// <param name="bFbNameUpperCase">ファンクションブロック名称称大文字フラグ。buildタイプはtrue。</param>
        /// <param name="bWithoutMasterFbReference">マスタFBの参照を除外するかどうか。</param>
        /// <returns>使用可能な場合は true。それ以外の場合は false</returns>
        public bool IsUsableFunctionBlockName(string strFunctionBlockName, CustomizableLogicFunctionBlockNode bypass, bool bFbNameUpperCase, bool bWithoutMasterFbReference)
        {
            // Combines the names held by the master FB folder, optionally leaving out master FB
            // references, with the names held by the local FB folder. Either folder is skipped if
            // it does not exist yet.
            Dictionary<string, CustomizableLogicFunctionBlockNode> dicUsedFunctionBlocks = new Dictionary<string, CustomizableLogicFunctionBlockNode>();
            if (m_tvnMasterFbRoot != null)
            {
                dicUsedFunctionBlocks.Copy(m_tvnMasterFbRoot.GetFunctionBlockList(bFbNameUpperCase, bWithoutMasterFbReference), false);
            }
            if (m_tvnLocalFbRoot != null)
            {
                dicUsedFunctionBlocks.Copy(m_tvnLocalFbRoot.GetFunctionBlockList(bFbNameUpperCase, false), false);
            }

            // 渡された名称を一応大文字化する。
            string strFbName = (bFbNameUpperCase == true) ? strFunctionBlockName.ToUpper() : strFunctionBlockName;
            // The name is upper-cased when bFbNameUpperCase is set, to match the keys built with
            // the same flag. For example, "abc" is looked up as "ABC". A hit is still allowed when
            // it belongs to bypass, so a block can keep its own name. With bypass null, any hit
            // makes the name unusable.
            if (dicUsedFunctionBlocks.ContainsKey(strFbName) == true && dicUsedFunctionBlocks[strFbName] != bypass)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// XML を格納します。
        /// </summary>
        /// <param name="xmlWriter">XmlWriter オブジェクト。</param>
        public void WriteXml(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(XML_TAG_TREE);
            {
                // Export する内容を出力する。
                WriteXmlElement(xmlWriter);
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// XML を読み込みます。
        /// </summary>
        /// <param name="xmlReader">XmlReader オブジェクト。</param>
        public void ReadXml(XmlReader xmlReader)
        {
            // ReadSubtree limits parsing to the current element. When it is disposed, the outer
            // reader is left at the end of that element, ready for the caller to continue.
            using (XmlReader xr = xmlReader.ReadSubtree())
            {
                XmlLoopReader.ReadXmlElement(xr, new XmlLoopReader.ReadMethodDelegate(ReadXmlElement));
            }
        }

        /// <summary>
        /// マスタFBを全て保存します。
        /// </summary>
        public void SaveMasterFb()
        {
            // Requires the master FB folder to exist. Initialize and LoadMasterFb both create it.
            m_tvnMasterFbRoot.SaveMasterFb();
        }

        /// <summary>
        /// 渡されたノードの削除を試行します。
        /// undo操作が呼ばれた場合は、復帰できるように対象ノードの親情報等を保存しつつ削除します。
        /// </summary>
        /// <param name="tvnNode">操作対象ノード</param>
        /// <returns>成功したかどうか(true:成功 false:失敗)</returns>
        public bool DeletePossibleUndo(CustomizableLogicTreeNode tvnNode)
        {
            // Stays false unless the node was actually moved. Any exception during the move is
            // swallowed and also yields false.
            bool bRet = false;

            try
            {
                //存在確認
                if (tvnNode.TreeView == this && tvnNode.Parent != null)
                {
                    //Undo用のツリーに移動する
                    m_undoParentNodeDictionary[tvnNode] = tvnNode.Parent;
                    tvnNode.Parent.Nodes.Remove(tvnNode);
                    // Moving the whole node into the hidden tree keeps its subtree and state
                    // together, so UndoDelete can put it back in one piece.
                    m_undoTreeView.Nodes.Add(tvnNode);

                    bRet = true;
                }
            }
            catch
            {
                // ignored
            }

            return bRet;
        }

        /// <summary>
        /// 指定されたノードを削除する前にある場所にに戻します。
        /// </summary>
        /// <param name="tvnNode">undoしたいノード</param>
        /// <returns>成功したかどうか(true:成功 false:失敗)</returns>
        public bool UndoDelete(CustomizableLogicTreeNode tvnNode)
        {
            bool bRet = false;

            try
            {
                //存在確認
                if (tvnNode.TreeView == m_undoTreeView && m_undoParentNodeDictionary.ContainsKey(tvnNode) && 
                    m_undoParentNodeDictionary.ContainsKey(tvnNode) && m_undoParentNodeDictionary[tvnNode] != null &&
                    m_undoParentNodeDictionary[tvnNode].TreeView == this)
                {
                    //元の親ノードに戻す
                    m_undoTreeView.Nodes.Remove(tvnNode);
                    // Nodes.Add appends, so the restored node ends up as the parent's last child
                    // rather than at its old position among its siblings.
                    m_undoParentNodeDictionary[tvnNode].Nodes.Add(tvnNode);

                    // Dropping the entry means a second UndoDelete on the same node fails until it
                    // is parked again.
                    m_undoParentNodeDictionary.Remove(tvnNode);

                    bRet = true;
                }
            }
            catch
            {
                // ignored
            }

            return bRet;
        }

        #endregion

        #region プロジェクト

        /// <summary>
        /// プロジェクトプロパティを表示します。
        /// </summary>
        /// <returns>OK が押された場合は true。それ以外の場合は false。</returns>
        public bool ShowProjectPropertyDialog()
        {
            bool bResult = false;
            // Does nothing and returns false without a form or inverter info. This can happen
            // before the tab control is attached.
            if (CustomizableLogicForm != null && CustomizableLogicForm.InverterInfo != null)
            {
                using (CustomizableLogicProjectPropertyDialog form = new CustomizableLogicProjectPropertyDialog(m_tvnProject, CustomizableLogicForm.InverterInfo))
                {
                    // The dialog opens read-only when editing is disabled through SetEditable or
                    // when the project is locked.
                    form.ReadOnly = (m_bEditable == false || IsProjectLocked == true);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // The inverter is changed first. The versions are then written through a
                        // fresh read of CustomizableLogicForm.InverterInfo, so they land on
                        // whatever info object is current after ChangeInverter.
                        if (form.IsInverterChanged == true)
                        {
                            CustomizableLogicForm.ChangeInverter(form.InverterInfo);
                        }

                        CustomizableLogicForm.InverterInfo.LogicVersionH = form.VersionHigh;
                        CustomizableLogicForm.InverterInfo.LogicVersionL = form.VersionLow;
                        bResult = true;
                        SetModify();
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// プロジェクトのロックアイコンを更新します。
        /// </summary>
        public void UpdateIconProjectLocked()
        {
            // Refreshes the project icon first. When locked, it collapses only the project node
            // and the master FB folder, which hides their children. When unlocked, ExpandAll opens
            // every node in the tree. The master FB folder must exist here.
            m_tvnProject.UpdateImage();
            if (IsProjectLocked == true)
            {
                m_tvnProject.Collapse();
                m_tvnMasterFbRoot.Collapse();
            }
            else
            {
                ExpandAll();
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ツリーをクリアします。
        /// </summary>
        private void Clear()
        {
            // The node fields are dropped before the nodes are cleared, so properties such as
            // ProjectName and IsProjectLocked fall back to their empty results. The clipboard is
            // emptied so that it cannot hold nodes from the old tree.
            m_tvnMasterFbRoot = null;
            m_tvnLocalFbRoot = null;
            m_tvnProgramMain = null;
            m_tvnProject = null;
            m_clipboard.Clear();

            // Only the root nodes are told that the tree is being cleared. Any handling of their
            // descendants is up to OnTreeViewClear.
            foreach (TreeNode baseNode in Nodes)
            {
                if (baseNode is CustomizableLogicTreeNode)
                {
                    (baseNode as CustomizableLogicTreeNode).OnTreeViewClear();
                }
            }

            Nodes.Clear();
        }

        /// <summary>
        /// ツリー表示用のイメージリストオブジェクトに、
        /// CustomizableLogicResources で定義されているイメージを登録します。
        /// </summary>
        private void LoadImage()
        {
            // ImageCollection.Add returns the position it used, so insertion order decides the
            // indices. This gives Folder 0, FolderOpen 1, Program 2, LocalFb 3, MasterFb 4,
            // FolderLocked 5, LocalFbLocked 6 and MasterFbLocked 7. FolderLocked is 2 as an enum
            // value but 5 in the list, which is why GetImageIndex must be used.
            imageList.Images.Clear();
            m_imageIndexDictionary[Images.Folder] = imageList.Images.Add(CustomizableLogicResources.Folder, System.Drawing.Color.Transparent);
            m_imageIndexDictionary[Images.FolderOpen] = imageList.Images.Add(CustomizableLogicResources.FolderOpen, System.Drawing.Color.Transparent);
            m_imageIndexDictionary[Images.Program] = imageList.Images.Add(CustomizableLogicResources.Program, System.Drawing.Color.Transparent);
            m_imageIndexDictionary[Images.LocalFb] = imageList.Images.Add(CustomizableLogicResources.LocalFb, System.Drawing.Color.Transparent);
            m_imageIndexDictionary[Images.MasterFb] = imageList.Images.Add(CustomizableLogicResources.MasterFb, System.Drawing.Color.Transparent);
            m_imageIndexDictionary[Images.FolderLocked] = imageList.Images.Add(CustomizableLogicResources.FolderLocked, System.Drawing.Color.Transparent);
            m_imageIndexDictionary[Images.LocalFbLocked] = imageList.Images.Add(CustomizableLogicResources.LocalFbLocked, System.Drawing.Color.Transparent);
            m_imageIndexDictionary[Images.MasterFbLocked] = imageList.Images.Add(CustomizableLogicResources.MasterFbLocked, System.Drawing.Color.Transparent);
        }

        /// <summary>
        /// 指定のノードを追加します。
        /// </summary>
        /// <param name="node">追加したいTreeNode</param>
        private void AddNode(CustomizableLogicTreeNode node)
        {
            // The node is inserted as a root first and only then asked to update its image.
            Nodes.Add(node);
            node.UpdateImage();
        }

        /// <summary>
        /// プログラムツリーノードをメインプログラムノードに新規作成して登録します。
        /// </summary>
        /// <param name="strProgramName">プログラム名称。</param>
        /// <returns>作成したプログラムノード。作成できなかった場合は null。</returns>
        private CustomizableLogicProgramNode CreateNewProgram(string strProgramName)
        {
            // CreateProgram returns null when it cannot create the program. The folder is expanded
            // and the project marked modified only when a program was actually created.
            CustomizableLogicProgramNode tvnResult = m_tvnProgramMain.CreateProgram(strProgramName);
            if (tvnResult != null)
            {
                m_tvnProgramMain.Expand();
                SetModify();
            }
            return tvnResult;
        }

        /// <summary>
        /// マスタFBフォルダノードを作成します。
        /// </summary>
        private void CreateMasterFbRoot()
        {
            // Creates the folder only once, so the several callers may call this freely. The
            // folder becomes a root next to the project node, with one menu for itself and another
            // for its child master FBs.
            if (m_tvnMasterFbRoot == null)
            {
                m_tvnMasterFbRoot = new CustomizableLogicMasterFbRootNode();
                m_tvnMasterFbRoot.Text = CustomizableLogicResources.Tree_MasterFb;

                m_tvnMasterFbRoot.ContextMenuStrip = this.contextMenuStrip_MasterFbRoot;
                m_tvnMasterFbRoot.ChidlenContextMenuStrip = this.contextMenuStrip_MasterFb;
                AddNode(m_tvnMasterFbRoot);
            }
        }

        /// <summary>
        /// 指定された親ノードのドロップ・ペースト中のフラグを変更します。
        /// </summary>
        /// <param name="tvnParent">親ノードの TreeNode オブジェクト。ルートの場合は null 。</param>
        /// <param name="bValue">設定する値。</param>
        /// <returns>ドロップまたはペースト中の場合は true。それ以外の場合は false。</returns>
        public static bool SetMasterFbDropOrPasteProcessing(CustomizableLogicTreeNode tvnParent, bool bValue)
        {
            // Returns false and changes nothing when the parent is null or neither the master FB
            // folder nor a master FB node. A null parent gives null from both `as` casts.
            bool bResult = false;
            CustomizableLogicMasterFbRootNode tvnMasterFbRoot = tvnParent as CustomizableLogicMasterFbRootNode;
            if (tvnMasterFbRoot != null)
            {
                bResult = tvnMasterFbRoot.SetDropOrPaseteProcessing(bValue);
            }
            else
            {
                CustomizableLogicMasterFbNode tvnMasterFbNode = tvnParent as CustomizableLogicMasterFbNode;
                if (tvnMasterFbNode != null)
                {
                    bResult = tvnMasterFbNode.SetDropOrPaseteProcessing(bValue);
                }
            }
            return bResult;
        }

        /// <summary>
        /// マスタFBを保存します。
        /// </summary>
        /// <param name="fbNode">対象となるマスタFBノード。</param>
        /// <returns>保存に成功した場合は true。それ以外の場合は false。</returns>
        public static bool SaveMasterFb(CustomizableLogicMasterFbNode fbNode)
        {
            bool bResult = false;

            // FBインスタンスがない場合や、ファイル名が変更されている場合がある。
            // Key がマスタIDのファイル名を取得する。
            bool bWriteToFile = false;
            // The global registry is looked up by master GUID, not by name, so a block that has
            // been renamed is still matched to its registered entry.
            CustomizableLogicMasterFbInfo fbInstance = CustomizableLogicGlobal.GetMasterFb(fbNode.FunctionBlockInfo.MasterGuid);
            if (fbInstance != null)
            {
                // インスタンスがある場合は、名称変更を確認する。
                fbInstance.CopyFrom(fbNode.FunctionBlockInfo);
                // Copying the node's info into the registered entry lets that entry see the name
                // change. The file is renamed before the save; if the rename fails, an error is
                // shown and nothing is written, so the method returns false.
                if (fbInstance.IsFunctionBlockNameChanged == true)
                {
                    //名前の変わったファイルに対して処理
                    if (fbNode.FunctionBlockInfo.RenameFunctionBlockFile(fbInstance.FileType) == true)
                    {
                        bWriteToFile = true;
                    }
                    else
                    {
                        // エラー通知(名称変更ができないパターンは、同時にファイル削除もできないため、致命的エラーにしている。)
                        Common.dispError(string.Format(CustomizableLogicResources.MasterFb_WriteFailed, fbNode.FunctionBlockName));
                    }
                }
                else
                {
                    bWriteToFile = true;
                }
            }
            else
            {
                // A block that is not registered yet counts as new and is always written. The
                // toolbox entry is created once the write has succeeded.
                bWriteToFile = true;
            }

            // ファイルに出す場合。
            if (bWriteToFile == true)
            {
                // ファイルの更新
                if (fbNode.SaveAsMasterFb(CustomizableLogicIni.CSTMINF.GetMasterFBFilePath(fbNode.FunctionBlockName, fbNode.FileType)) == true)
                {
                    // グローバル領域に登録
                    if (fbInstance == null)
                    {
                        // A new master FB gets a toolbox entry through the toolbox instance, if
                        // one exists. An existing master only has the properties of its toolbox
                        // item refreshed.
                        CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
                        if (toolBox != null)
                        {
                            toolBox.AddMasterFb(fbNode.FunctionBlockInfo);
                        }
                    }
                    else
                    {
                        if (fbInstance.ToolBoxItem != null)
                        {
                            fbInstance.ToolBoxItem.UpdateProperty(fbNode.FunctionBlockInfo);
                        }
                    }

                    // Clears the node's property-changed state only after a successful write, so a
                    // failed save leaves the block marked as needing a save.
                    fbNode.ResetPropertyChanged();

                    bResult = true;
                }
                else
                {
                    Common.dispError(string.Format(CustomizableLogicResources.MasterFb_WriteFailed, fbNode.FunctionBlockName));
                }
            }
            return bResult;
        }

        /// <summary>
        /// マスタFBフォルダ上に、FBを作成します。
        /// </summary>
        /// <param name="tvnParent">親ノード。</param>
        /// <param name="fbInfo">ファンクションブロックの情報。</param>
        /// <param name="nDepth">階層の深さ。最上位の場合は1。最深部を超える場合は0以下。</param>
        /// <returns>作成したノード。</returns>
        private CustomizableLogicFunctionBlockNode CreateMasterFb(CustomizableLogicTreeNode tvnParent, CustomizableLogicFunctionBlockInfo fbInfo, int nDepth)
        {
            // Create returns null when the block cannot be created, and the parent and the
            // modified flag are then left as they were. The New menu passes depth 1 for a block
            // directly under the folder.
            CustomizableLogicMasterFbNode fbNode = CustomizableLogicMasterFbNode.Create(tvnParent, fbInfo, nDepth);
            if (fbNode != null)
            {
                // 新規作成の場合は、読込済みにする。
                fbNode.SetLayoutReaded(true);

                // A block built from a dialog has no file to load, so it counts as already read.
                // The parent is expanded so that the new block is visible.
                tvnParent.Expand();
                SetModify();
            }
            return fbNode;
        }

        /// <summary>
        /// ローカルFBの新規の名称を取得します。
        /// </summary>
        /// <param name="strMasterFbName">マスタFBの名称</param>
        /// <returns>取得した名称。</returns>
        private string GetNextLocalFbName(string strMasterFbName)
        {
            // Counters are tried from 1 upward, and the first generated name that is free wins. It
            // is checked upper-cased, against master FBs including references and against local
            // FBs. For example, if counter 1 gives a name already in use and counter 2 a free one,
            // the counter-2 name is returned.
            for (int nCount = 1; nCount <= Int32.MaxValue; nCount++)
            {
                string strName = CustomizableLogicFunc.ToLocalFbName(strMasterFbName, nCount);
                if (IsUsableFunctionBlockName(strName, null, true, false) == true)
                {
                    return strName;
                }
            }
            return string.Empty;
        }

        #endregion

        #region XML 入出力

        /// <summary>
        /// プロジェクトの内容を XML に出力します。
        /// </summary>
        /// <param name="xmlWriter">XmlWriter オブジェクト。</param>
        private void WriteXmlElement(XmlWriter xmlWriter)
        {
            // プロジェクトの内容
            m_tvnProject.WriteXml(xmlWriter);

            // メインプログラムの内容
            m_tvnProgramMain.WriteXml(xmlWriter);

            // ローカルFBの内容
            m_tvnLocalFbRoot.WriteXml(xmlWriter);
        }

        /// <summary>
        /// XML の内容を読み込みます。
        /// </summary>
        /// <param name="xmlReader">XmlReader オブジェクト。</param>
        private void ReadXmlElement(XmlReader xmlReader)
        {
            // Dispatches on the element name, so section order in the XML does not matter, and
            // unknown elements are skipped. The three node fields must already exist, so
            // Initialize has to run before ReadXml.
            switch (xmlReader.Name)
            {
                case "Project":
                    // プロジェクトの内容
                    m_tvnProject.ReadXml(xmlReader);
                    break;

                case "Programs":
                    // メインプログラムの内容
                    m_tvnProgramMain.ReadXml(xmlReader);
                    break;

                case "FunctionBlocks":
                    // ローカルFBの内容
                    m_tvnLocalFbRoot.ReadXml(xmlReader);
                    break;
            }
        }

        #endregion

        #region ログ出力

        /// <summary>
        /// デバッグログを描画します。
        /// </summary>
        /// <param name="strMessage">通知されたメッセージや、アクションなどを表すメッセージ。</param>
        private void WriteDebugLog(string strMessage)
        {
            // Logging is skipped silently while no form is reachable through the tab control.
            if (CustomizableLogicForm != null)
            {
                CustomizableLogicForm.LogWriterDebug(strMessage, 1);
            }
        }

        /// <summary>
        /// フラグを更新します。
        /// </summary>
        /// <param name="bValue">変更前の値を受け取るための参照渡し。</param>
        /// <param name="bNewValue">変更する値を渡します。</param>
        /// <param name="strFlagName">フラグの名称。</param>
        private void UpdateFlag(ref bool bValue, bool bNewValue, string strFlagName)
        {
            // Only a real change is logged; the assignment itself happens every time. SetModify
            // therefore logs once when the project becomes dirty, not on every later edit.
            if (bValue != bNewValue)
            {
                WriteDebugLog(string.Format(CustomizableLogicResources.Debug_ProjectTree_ChangeFlag, strFlagName, bNewValue));
            }
            bValue = bNewValue;
        }

        #endregion

        #region ロック

        /// <summary>
        /// ロック操作を行うために必要な条件が揃っているかどうか。
        /// ロック操作を行うための諸々のダイアログが開いていないか、通信中ではないか。を確認する。
        /// </summary>
        /// <returns>okならtrue</returns>
        private bool CanLockOtherDialogClose()
        {
            // Denied when no form is reachable. Otherwise the conditions are checked in order:
            // monitoring, the step number dialog, then the user function dialog. The first one
            // that applies shows its warning, so at most one warning appears.
            bool bRet = false;
            if (CustomizableLogicForm != null)
            {
                if (CustomizableLogicForm.IsMonitoring == true)
                {
                    // 演算中のロック操作は不可
                    Common.dispWarning(CustomizableLogicResources.Communicating_CustomizableLogic);
                }
                else if(CustomizableLogicForm.IsStepNoSettingDialogOpening)
                {
                    // キャンセルの動作をする他ダイアログ表示中はロック不可
                    Common.dispWarning(CustomizableLogicResources.StepNoSettingDialog_Opening1);
                }
                else if (CustomizableLogicForm.IsUserFunctionDialogOpening)
                {
                    // キャンセルの動作をする他ダイアログ表示中はロック不可
                    Common.dispWarning(CustomizableLogicResources.UserFunctionDialog_Opening1);
                }
                else
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        #endregion

        #region イベント通知メソッド

        /// <summary>
        /// ノードダブルクリック(プログラムを開く)のイベントを発生させます。
        /// </summary>
        /// <param name="e">CustomizableLogicTreeNodeEventArgs。</param>
        protected virtual void OnOpenProgram(CustomizableLogicTreeNodeEventArgs e)
        {
            // The event is raised only with a subscriber and a node whose CanOpenProgram agrees.
            // Double-click and every Open menu item come through here, so they share this filter.
            if (OpenProgram != null && e.Node != null && e.Node.CanOpenProgram() == true)
            {
                OpenProgram(this, e);
            }
        }

        /// <summary>
        /// プロジェクトUIマスク変更のイベントを発生させます。
        /// </summary>
        /// <param name="e">EventArgs。</param>
        protected virtual void OnUIMaskChanged(EventArgs e)
        {
            // Raised after every flag update, even when no value changed, so listeners should
            // refresh their UI state without assuming a change.
            if (UIMaskChange != null)
            {
                UIMaskChange(this, e);
            }
        }

        #endregion

        #endregion

        #region 基本教示ツリーのイベントハンドラ

        /// <summary>
        /// ノードのマウスクリックイベントを処理します。
        /// </summary>
        /// <param name="e">イベント引数。</param>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            // A right-click selects the node under the pointer. The menu handlers act on
            // SelectedNode, so without this they would act on the previously selected node instead
            // of the clicked one.
            if (e.Button == MouseButtons.Right)
            {
                SelectedNode = e.Node;
            }
            base.OnNodeMouseClick(e);
        }

        /// <summary>
        /// ノードのマウスダブルクリックイベントを処理します。
        /// </summary>
        /// <param name="e">イベント引数。</param>
        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            // Only a left double-click on a program or FB node opens it. Folders and the project
            // node just fall through to the base handling.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // クリックされたノードの種類に応じて、ダブルクリック(プログラムを開く)のイベントを発生させます。
                    if (e.Node is CustomizableLogicProgramNode || e.Node is CustomizableLogicFunctionBlockNode)
                    {
                        OnOpenProgram(new CustomizableLogicTreeNodeEventArgs(e.Node as CustomizableLogicTreeNode));
                    }
                    break;
            }
            base.OnNodeMouseDoubleClick(e);
        }

        protected override void OnNodeMouseHover(TreeNodeMouseHoverEventArgs e)
        {
            base.OnNodeMouseHover(e);
        }

        /// <summary>
        /// マウスボタンが押されたイベントを処理します。
        /// </summary>
        /// <param name="e">イベント引数。</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A double-click is recorded at mouse-down. The flag stays set until the next
            // mouse-down replaces it.
            m_bDoubleClicked = (e.Clicks == 2);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// 展開される前に発生するイベントを処理します。
        /// </summary>
        /// <param name="e">イベント引数。</param>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            // While the last mouse-down was a double-click, expansion is cancelled, so
            // double-clicking a node to open it does not also expand it.
            e.Cancel = m_bDoubleClicked;
            base.OnBeforeExpand(e);
        }

        /// <summary>
        /// 折りたたまれる前に発生するイベントを処理します。
        /// </summary>
        /// <param name="e">イベント引数。</param>
        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            // Collapsing is cancelled the same way, so a double-click on an expanded node keeps it
            // open.
            e.Cancel = m_bDoubleClicked;
            base.OnBeforeCollapse(e);
        }

        #endregion

        #region プロジェクトのメニューイベント

        /// <summary>
        /// プロジェクトのコンテキストメニューストリップが表示される前に発生するイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void contextMenuStrip_Project_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Exactly one of Lock and Unlock is enabled. The Open item disabled here belongs to
            // the program nodes' menu, so a locked project also blocks opening programs from that
            // menu.
            if (m_tvnProject.IsLocked == true)
            {
                menuItem_Project_PasswordLock.Enabled = false;
                menuItem_Project_PasswordUnlock.Enabled = true;
                menuItem_Program_Open.Enabled = false;
            }
            else
            {
                menuItem_Project_PasswordLock.Enabled = true;
                menuItem_Project_PasswordUnlock.Enabled = false;
                menuItem_Program_Open.Enabled = true;
            }
        }

        /// <summary>
        /// [プロパティ]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [プロパティ]メニューをプロジェクトのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_Project_Property_Click(object sender, EventArgs e)
        {
            ShowProjectPropertyDialog();
        }

        /// <summary>
        /// [プロジェクトにパスワードを掛ける]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void menuItem_Project_PasswordLock_Click(object sender, EventArgs e)
        {
            // Returns quietly without a project, a form, or when monitoring or a conflicting
            // dialog makes locking impossible.
            if (m_tvnProject == null)
            {
                return;
            }

            if (CustomizableLogicForm == null)
            {
                return;
            }

            if (CanLockOtherDialogClose() == false)
            {
                return;
            }

            // The dialog works on the project node. Lock state is checked on the node after OK, so
            // a dialog that closes with OK but sets no lock leads to no further action.
            using (CustomizableLogicPasswordLockDialog form = new CustomizableLogicPasswordLockDialog(CustomizableLogicDef.LockTargetTypes.Project, m_tvnProject))
            {
                //プロジェクトのロック操作
                if (form.ShowDialog() == DialogResult.OK && m_tvnProject.IsLocked == true)
                {
                    // The project must be saved with the lock before the UI reacts. Only then are
                    // all tabs closed, the toolbox hidden and the tree collapsed.
                    if (CustomizableLogicForm.SaveProjectForLocked() == true)
                    {
                        // 全プログラムを全て閉じる。
                        m_tabControl.CloseProgramAll();

                        // ツールボックスを非表示にする。
                        CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
                        if (toolBox != null)
                        {
                            toolBox.Hide();
                        }

                        // 各ノードへの通達は、UpdateIconProjectLocked内の再帰的処理にお任せ。
                        UpdateIconProjectLocked();
                    }
                    else
                    {
                        // 保存に失敗した場合はロック情報を破棄する
                        m_tvnProject.Comm = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// [プロジェクトのパスワードはずし]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void menuItem_Project_PasswordUnlock_Click(object sender, EventArgs e)
        {
            // Uses the same monitoring and dialog checks as locking before showing the unlock
            // dialog.
            if (CanLockOtherDialogClose() == false)
            {
                return;
            }

            using (CustomizableLogicPasswordUnlockDialog form = new CustomizableLogicPasswordUnlockDialog(CustomizableLogicDef.LockTargetTypes.Project, m_tvnProject))
            {
                // After a successful unlock, the toolbox is shown again, the tree expanded, and
                // the startup program, if any, reopened in a tab.
                if (form.ShowDialog() == DialogResult.OK && m_tvnProject.IsLocked == false)
                {
                    // ツールボックスを表示する。(復活する)
                    CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
                    if (toolBox != null)
                    {
                        toolBox.Show();
                    }

                    //ツリー内のプロジェクトアイコンを更新(開)
                    UpdateIconProjectLocked();

                    //スタートアッププログラムタブを開く
                    if (StartupProgram != null)
                    {
                        m_tabControl.OpenProgram(StartupProgram);
                    }
                }
            }
        }

        /// <summary>
        /// マスタFB編集メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// マスタFBフォルダノードがない場合は作成します。
        /// </remarks>
        private void menuItem_Project_MasterFbEdit_Click(object sender, EventArgs e)
        {
            // Only makes sure the master FB folder exists; an existing folder is left unchanged.
            CreateMasterFbRoot();
        }

        #endregion

        #region プログラムフォルダのメニューイベント

        /// <summary>
        /// プログラムフォルダのコンテキストメニューストリップが表示される前に発生するイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void contextMenuStrip_ProgramMain_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Paste is enabled for any non-empty clipboard once a program can be created. Locked
            // FB sources are refused later, in the paste handler itself.
            menuItem_ProgramMain_New.Enabled = m_tvnProgramMain.CanCreateProgram;
            menuItem_ProgramMain_Paste.Enabled = (m_clipboard.IsEmpty == false && m_tvnProgramMain.CanCreateProgram == true);
        }

        /// <summary>
        /// [新規作成]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [新規作成]メニューをメインプログラムノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_ProgramMain_New_Click(object sender, EventArgs e)
        {
            // The child number is advanced before the dialog opens, and rolled back on cancel so
            // that a cancelled dialog uses up no number. On OK the project is marked modified even
            // if creating the program failed.
            m_tvnProgramMain.MoveNextChildNo();
            using (CustomizableLogicProgramNewDialog newForm = new CustomizableLogicProgramNewDialog(m_tvnProgramMain))
            {
                if (newForm.ShowDialog() == DialogResult.OK)
                {
                    CustomizableLogicProgramNode tvnNew = CreateNewProgram(newForm.ProgramName);
                    if (tvnNew != null)
                    {
                        // 解説
                        tvnNew.Explanation = newForm.Explanation;
                    }
                    SetModify();
                }
                else
                {
                    m_tvnProgramMain.UndoChildNo();
                }
            }
        }

        /// <summary>
        /// [貼付け]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [貼付け]メニューをメインプログラムノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_ProgramMain_Paste_Click(object sender, EventArgs e)
        {
            // A cut or copied FB that is locked cannot be pasted as a program. A warning is shown
            // and the clipboard is left unchanged.
            if (m_clipboard.IsEmpty == false)
            {
                if ((m_clipboard.SourceType == CustomizableLogicXmlNodeClipboard.SourceTypes.LocalFbNode
                     || m_clipboard.SourceType == CustomizableLogicXmlNodeClipboard.SourceTypes.MasterFbNode)
                    && m_clipboard.IsLocked == true)
                {
                    //ロック中のFBはプログラム配下への貼り付けを不可にする
                    Common.dispWarning(CustomizableLogicResources.Clipboard_CannotPaste_Locked);
                    return;
                }

                // Follows the same child-number advance and rollback as New, so cancelling a paste
                // uses up no number either.
                m_tvnProgramMain.MoveNextChildNo();
                using (CustomizableLogicProgramNewDialog newForm = new CustomizableLogicProgramNewDialog(m_tvnProgramMain))
                {
                    if (newForm.ShowDialog() == DialogResult.OK)
                    {
                        using (CustomizableLogicXmlNodeClipboard.CopyPasteMode cpm = new CustomizableLogicXmlNodeClipboard.CopyPasteMode())
                        {
                            // Inside the copy-paste scope, the clipboard layout is parsed as a new
                            // program appended under the folder. It is then picked up as the
                            // folder's last child.
                            CustomizableLogicProgramNode.ReadFromXml(m_tvnProgramMain, m_clipboard.LayoutXml);
                            CustomizableLogicProgramNode tvnProgram = m_tvnProgramMain.LastChildNode as CustomizableLogicProgramNode;
                            if (tvnProgram != null)
                            {
                                // The pasted program takes the name and explanation from the
                                // dialog instead of those stored in the clipboard layout.
                                tvnProgram.Text = newForm.ProgramName;
                                tvnProgram.Explanation = newForm.Explanation;

                                // ここから追加処理
                                foreach (CustomizableLogicFunctionBlockNode fbNode in tvnProgram.GetFunctionBlockNodeList())
                                {
                                    // Each FB inside the pasted program gets a fresh local name
                                    // but keeps its GUID, so local names do not clash with the
                                    // source program. The relative paths are reset once afterwards
                                    // for the whole program.
                                    this.UpdateFunctionBlock(fbNode, false, false);
                                }

                                // ファンクションブロック名称を全て更新。
                                tvnProgram.ResetRelativePath();

                                // 変更状態に設定。
                                SetModify();
                            }
                        }
                    }
                    else
                    {
                        m_tvnProgramMain.UndoChildNo();
                    }
                }
            }
        }

        #endregion

        #region プログラムノードのメニューイベント

        /// <summary>
        /// プログラムノードのコンテキストメニューストリップが表示される前に発生するイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void contextMenuStrip_Program_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Priority can only be changed when the folder allows it, which depends on the folder,
            // not on the selected program.
            menuItem_Program_Priority.Enabled = m_tvnProgramMain.CanChangePriority;
        }

        /// <summary>
        /// [開く]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [開く]メニューをプログラムノードのコンテキストメニューストリップから呼び出します。
        /// ダブルクリックされたのと同様のプログラムを開く動作を行います。
        /// </remarks>
        private void menuItem_Program_Open_Click(object sender, EventArgs e)
        {
            // Opening from the menu goes through OnOpenProgram with the selected program, just
            // like a double-click.
            CustomizableLogicProgramNode tvnProgram = SelectedNode as CustomizableLogicProgramNode;
            if (tvnProgram != null)
            {
                OnOpenProgram(new CustomizableLogicTreeNodeEventArgs(tvnProgram));
            }
        }

        /// <summary>
        /// [切り取り]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [切り取り]メニューをプログラムノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_Program_Cut_Click(object sender, EventArgs e)
        {
            CustomizableLogicProgramNode tvnProgram = SelectedNode as CustomizableLogicProgramNode;
            if (tvnProgram != null)
            {
                // Cut only places the program in the clipboard; no node is removed here. The
                // project is still marked modified.
                m_clipboard.Set(CustomizableLogicXmlNodeClipboard.Operations.Cut, CustomizableLogicXmlNodeClipboard.SourceTypes.ProgramNode, tvnProgram);
                SetModify();
            }
        }

        /// <summary>
        /// [コピー]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [コピー]メニューをプログラムノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_Program_Copy_Click(object sender, EventArgs e)
        {
            CustomizableLogicProgramNode tvnProgram = SelectedNode as CustomizableLogicProgramNode;
            if (tvnProgram != null)
            {
                // Copy leaves the tree untouched, so unlike Cut the project is not marked
                // modified.
                m_clipboard.Set(CustomizableLogicXmlNodeClipboard.Operations.Copy, CustomizableLogicXmlNodeClipboard.SourceTypes.ProgramNode, tvnProgram);
            }
        }

        /// <summary>
        /// [削除]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [削除]メニューをプログラムノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_Program_Delete_Click(object sender, EventArgs e)
        {
            CustomizableLogicProgramNode tvnProgram = SelectedNode as CustomizableLogicProgramNode;
            if (tvnProgram != null)
            {
                // The program is deleted only after the user confirms. Delete receives this tree,
                // and the project is marked modified afterwards.
                if (Common.dispInfoOKCancel(string.Format(CustomizableLogicResources.Common_DeleteConfirm_Format, tvnProgram.Text)) == DialogResult.OK)
                {
                    tvnProgram.Delete(this);
                    SetModify();
                }
            }
        }


        /// <summary>
        /// [優先度設定]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [優先度設定]メニューをプログラムノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_Program_Priority_Click(object sender, EventArgs e)
        {
            CustomizableLogicProgramNode tvnProgram = SelectedNode as CustomizableLogicProgramNode;
            if (tvnProgram != null)
            {
                // The dialog is given both the folder and the selected program. The project is
                // marked modified only on OK.
                using (CustomizableLogicProgramPriorityDialog priForm = new CustomizableLogicProgramPriorityDialog(m_tvnProgramMain, tvnProgram))
                {
                    if (priForm.ShowDialog() == DialogResult.OK)
                    {
                        SetModify();
                    }
                }
            }
        }

        /// <summary>
        /// [プロパティ]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [プロパティ]メニューをプログラムノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_Program_Property_Click(object sender, EventArgs e)
        {
            CustomizableLogicProgramNode tvnProgram = SelectedNode as CustomizableLogicProgramNode;
            if (tvnProgram != null)
            {
                using (CustomizableLogicProgramPropertyDialog form = new CustomizableLogicProgramPropertyDialog(m_tvnProgramMain, tvnProgram))
                {
                    // The project is marked modified even when the dialog is cancelled, as long as
                    // it reports a priority change.
                    if (form.ShowDialog() == DialogResult.OK || form.IsPriorityChanged)
                    {
                        SetModify();
                    }
                }
            }
        }

        #endregion

        #region ローカルFBフォルダのメニューイベント

        /// <summary>
        /// ローカルFBフォルダのコンテキストメニューストリップが表示される前に発生するイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void contextMenuStrip_LocalFb_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Items are toggled only when a local FB is selected. For any other selection they
            // keep the states they had when the menu last opened.
            CustomizableLogicLocalFbNode tvnLocalFb = SelectedNode as CustomizableLogicLocalFbNode;
            if (tvnLocalFb != null)
            {
                if(tvnLocalFb.IsLocked == true)
                {
                    menuItem_LocalFb_Lock.Enabled = false;
                    menuItem_LocalFb_Unlock.Enabled = true;
                    menuItem_LocalFb_Open.Enabled = false;
                }
                else
                {
                    menuItem_LocalFb_Lock.Enabled = true;
                    menuItem_LocalFb_Unlock.Enabled = false;
                    menuItem_LocalFb_Open.Enabled = true;
                }
            }
        }

        /// <summary>
        /// [開く]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [開く]メニューをローカルFBノードのコンテキストメニューストリップから呼び出します。
        /// ダブルクリックされたのと同様のプログラムを開く動作を行います。
        /// </remarks>
        private void menuItem_LocalFb_Open_Click(object sender, EventArgs e)
        {
            // Opening from the menu goes through OnOpenProgram, just like a double-click, so
            // CanOpenProgram still applies.
            CustomizableLogicFunctionBlockNode tvnFunctionBlock = SelectedNode as CustomizableLogicFunctionBlockNode;
            if (tvnFunctionBlock != null)
            {
                OnOpenProgram(new CustomizableLogicTreeNodeEventArgs(tvnFunctionBlock));
            }
        }

        /// <summary>
        /// [切り取り]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [切り取り]メニューをローカルFBノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_LocalFb_Cut_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// [コピー]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [コピー]メニューをローカルFBノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_LocalFb_Copy_Click(object sender, EventArgs e)
        {
            // Copy stores the local FB in the clipboard as a local FB source. A paste into the
            // program folder refuses it if it is locked.
            CustomizableLogicLocalFbNode tvnLocalFb = SelectedNode as CustomizableLogicLocalFbNode;
            if (tvnLocalFb != null)
            {
                m_clipboard.Set(CustomizableLogicXmlNodeClipboard.Operations.Copy, CustomizableLogicXmlNodeClipboard.SourceTypes.LocalFbNode, tvnLocalFb);
            }
        }

        /// <summary>
        /// [貼付け]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [貼付け]メニューをローカルFBノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_LocalFb_Paste_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// [削除]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [削除]メニューをローカルFBノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_LocalFb_Delete_Click(object sender, EventArgs e)
        {
            CustomizableLogicFunctionBlockNode tvnFunctionBlock = SelectedNode as CustomizableLogicFunctionBlockNode;

            // 親が節点ノードの場合のみ削除
            if (tvnFunctionBlock != null && tvnFunctionBlock.Parent is CustomizableLogicTreeNode)
            {
                if (Common.dispInfoOKCancel(string.Format(CustomizableLogicResources.Common_DeleteConfirm_Format, tvnFunctionBlock.Text)) == DialogResult.OK)
                {
                    tvnFunctionBlock.Delete(this);
                    SetModify();
                }
            }
        }

        /// <summary>
        /// [登録]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void menuItem_LocalFb_Regist_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// [プロパティ]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [プロパティ]メニューをローカルFBノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_LocalFb_Property_Click(object sender, EventArgs e)
        {
            CustomizableLogicFunctionBlockNode tvnFunctionBlock = SelectedNode as CustomizableLogicFunctionBlockNode;
            if (tvnFunctionBlock != null)
            {
                using (CustomizableLogicFunctionBlockPropertyDialog form = new CustomizableLogicFunctionBlockPropertyDialog(tvnFunctionBlock))
                {
                    // A locked local FB opens read-only. On OK, listeners are told that the FB
                    // info changed before the project is marked modified.
                    form.ReadOnly = tvnFunctionBlock.IsLocked;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        tvnFunctionBlock.OnFunctionBlockInfoChanged(new EventArgs());
                        SetModify();
                    }
                }
            }
        }

        /// <summary>
        /// [ロック]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void menuItem_LocalFb_Lock_Click(object sender, EventArgs e)
        {
            // Returns quietly unless a local FB is selected and locking is currently possible.
            CustomizableLogicLocalFbNode tvnLocalFb = SelectedNode as CustomizableLogicLocalFbNode;

            if (tvnLocalFb == null)
            {
                // nullでおしまい
                return;
            }

            if (CanLockOtherDialogClose() == false)
            {
                return;
            }

            using (CustomizableLogicPasswordLockDialog form = new CustomizableLogicPasswordLockDialog(CustomizableLogicDef.LockTargetTypes.LocalFb, tvnLocalFb))
            {
                // Once the lock has taken effect, the FB's tab is closed, listeners are notified,
                // and the node is collapsed and its icon refreshed.
                if (form.ShowDialog() == DialogResult.OK && tvnLocalFb.IsLocked == true)
                {
                    m_tabControl.CloseProgram(tvnLocalFb);
                    tvnLocalFb.OnFunctionBlockInfoChanged(new EventArgs());
                    tvnLocalFb.Collapse();
                    tvnLocalFb.UpdateImage();
                }
            }
        }

        /// <summary>
        /// [ロックを外す]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void menuItem_LocalFb_Unlock_Click(object sender, EventArgs e)
        {
            CustomizableLogicLocalFbNode tvnLocalFb = SelectedNode as CustomizableLogicLocalFbNode;

            if (tvnLocalFb == null)
            {
                // nullでおしまい
                return;
            }

            if (CanLockOtherDialogClose() == false)
            {
                return;
            }

            using (CustomizableLogicPasswordUnlockDialog form = new CustomizableLogicPasswordUnlockDialog(CustomizableLogicDef.LockTargetTypes.LocalFb, tvnLocalFb))
            {
                //ロック解除操作を行う
                if (form.ShowDialog() == DialogResult.OK && tvnLocalFb.IsLocked == false)
                {
                    // After an unlock, listeners are notified, the node is expanded and its icon
                    // switches back from the locked one.
                    tvnLocalFb.OnFunctionBlockInfoChanged(new EventArgs());
                    tvnLocalFb.Expand();
                    tvnLocalFb.UpdateImage();
                }
            }
        }

        #endregion

        #region マスタFBフォルダのメニューイベント

        /// <summary>
        /// マスタFBフォルダのコンテキストメニューストリップが表示される前に発生するイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void contextMenuStrip_MasterFbRoot_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // New depends on the folder's own limit. Paste is enabled for any non-empty clipboard,
            // whatever the source type.
            menuItem_MasterFbRoot_New.Enabled = m_tvnMasterFbRoot.CanCreateMasterFb;
            menuItem_MasterFbRoot_Paste.Enabled = (m_clipboard.IsEmpty == false);
        }

        /// <summary>
        /// [新規作成]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [新規作成]メニューをマスタFBフォルダのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_MasterFbRoot_New_Click(object sender, System.EventArgs e)
        {
            // A locked project blocks creating master FBs and shows a warning instead.
            if (m_tvnProject.IsLocked == true)
            {
                Common.dispWarning(CustomizableLogicResources.Lock_NotOperation);
            }
            else
            {
                // The child number is advanced for the dialog and rolled back on cancel.
                // CreateMasterFbRoot does nothing when the folder already exists.
                m_tvnMasterFbRoot.MoveNextChildNo();

                using (CustomizableLogicFunctionBlockPropertyDialog newForm = new CustomizableLogicFunctionBlockPropertyDialog(m_tvnMasterFbRoot))
                {
                    if (newForm.ShowDialog() == DialogResult.OK)
                    {
                        CreateMasterFbRoot();
                        CreateMasterFb(m_tvnMasterFbRoot, newForm.CreateFunctionBlockInfo(), 1);
                    }
                    else
                    {
                        m_tvnMasterFbRoot.UndoChildNo();
                    }
                }
            }
        }

        /// <summary>
        /// [貼付け]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [貼付け]メニューをマスタFBフォルダのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_MasterFbRoot_Paste_Click(object sender, System.EventArgs e)
        {
            // A locked project blocks pasting and shows a warning. An empty clipboard makes the
            // click do nothing.
            if (m_tvnProject.IsLocked == true)
            {
                Common.dispWarning(CustomizableLogicResources.Lock_NotOperation);
            }
            else if (m_clipboard.IsEmpty == false)
            {
                // Stays null unless a program is being pasted. AddMasterFb then keeps the info
                // parsed from the clipboard layout.
                CustomizableLogicFunctionBlockInfo tempInfo = null;

                // プログラムを貼り付ける場合は、FBの情報を入力する。
                if (m_clipboard.SourceType == CustomizableLogicXmlNodeClipboard.SourceTypes.ProgramNode)
                {
                    // A program has no FB info of its own, so the user enters it first. Cancelling
                    // the dialog rolls back the child number and stops the paste.
                    m_tvnMasterFbRoot.MoveNextChildNo();
                    using (CustomizableLogicFunctionBlockPropertyDialog newForm = new CustomizableLogicFunctionBlockPropertyDialog(m_tvnMasterFbRoot))
                    {
                        if (newForm.ShowDialog() == DialogResult.OK)
                        {
                            tempInfo = newForm.CreateFunctionBlockInfo();
                        }
                        else
                        {
                            m_tvnMasterFbRoot.UndoChildNo();
                            return;
                        }
                    }
                }

                // Pasting uses type Paste, not MasterFbCopy, so the pasted block keeps the master
                // GUIDs from its source.
                using (new CustomizableLogicXmlNodeClipboard.CopyPasteMode())
                {
                    AddMasterFb(tempInfo, CustomizableLogicDef.FbTypes.Paste, m_clipboard.LayoutXml);
                }
            }
        }

        #endregion

        #region マスタFB参照ノードのメニューイベント

        /// <summary>
        /// マスタFB参照ノードのコンテキストメニューストリップが表示される前に発生するイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void contextMenuStrip_MasterFb_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Save needs a template that has unsaved changes and is unlocked. Cut and Delete need
            // an unlocked template. Lock, Unlock and Open are toggled only when a master FB is
            // selected.
            CustomizableLogicMasterFbNode tvnMasterFb = SelectedNode as CustomizableLogicMasterFbNode;
            menuItem_MasterFb_Save.Enabled = (tvnMasterFb != null && tvnMasterFb.IsTemplate == true && tvnMasterFb.IsNeedSave == true && tvnMasterFb.IsLocked == false);
            menuItem_MasterFb_Cut.Enabled = (tvnMasterFb != null && tvnMasterFb.IsTemplate == true && tvnMasterFb.IsLocked == false);
            menuItem_MasterFb_Delete.Enabled = (tvnMasterFb != null && tvnMasterFb.IsTemplate == true && tvnMasterFb.IsLocked == false);
            
            if (tvnMasterFb != null)
            {
                if (tvnMasterFb.IsLocked == true)
                {
                    menuItem_MasterFb_Lock.Enabled = false;
                    menuItem_MasterFb_Unlock.Enabled = true;
                    menuItem_MasterFb_Open.Enabled = false;
                }
                else
                {
                    menuItem_MasterFb_Lock.Enabled = true;
                    menuItem_MasterFb_Unlock.Enabled = false;
                    menuItem_MasterFb_Open.Enabled = true;
                }
            }
        }

        /// <summary>
        /// [開く]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [開く]メニューをマスタFB参照ノードのコンテキストメニューストリップから呼び出します。
        /// ダブルクリックされたのと同様のプログラムを開く動作を行います。
        /// </remarks>
        private void menuItem_MasterFb_Open_Click(object sender, EventArgs e)
        {
            // Opening from the menu goes through OnOpenProgram like a double-click, so
            // CanOpenProgram still decides.
            CustomizableLogicFunctionBlockNode tvnFunctionBlock = SelectedNode as CustomizableLogicFunctionBlockNode;
            if (tvnFunctionBlock != null)
            {
                OnOpenProgram(new CustomizableLogicTreeNodeEventArgs(tvnFunctionBlock));
            }
        }

        /// <summary>
        /// [保存]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [保存]メニューをマスタFB参照ノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_MasterFb_Save_Click(object sender, EventArgs e)
        {
            // The node must open successfully. Its layout is then read again so that the newest
            // file content is used before saving.
            var master = SelectedNode as CustomizableLogicMasterFbNode;
            if (master != null
                && master.Open())
            {
                // 最新のファイルにする。
                if (master.ReadLayout() == false)
                {
                    Common.dispError(String.Format(CustomizableLogicResources.MasterFb_WriteFailed, master.FunctionBlockName));
                    return;
                }

                // 紐しているマスタFBも保存
                foreach (CustomizableLogicMasterFbNode fbNode in master.CollectSaveNode())
                {
                    SaveMasterFb(fbNode);
                }
                SetModify();
            }
        }

        /// <summary>
        /// [切り取り]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [切り取り]メニューをマスタFB参照ノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_MasterFb_Cut_Click(object sender, EventArgs e)
        {
            // The layout has to be read first so that the clipboard can capture its XML. A failed
            // read ends the cut silently.
            CustomizableLogicMasterFbNode tvnTemplate = SelectedNode as CustomizableLogicMasterFbNode;
            if (tvnTemplate != null)
            {
                // LayoutXmlを取得するために読み込む。
                if (tvnTemplate.ReadLayout() == false)
                {
                    return;
                }

                // クリップボードにテンプレートを設定する。
                m_clipboard.Set(CustomizableLogicXmlNodeClipboard.Operations.Cut, CustomizableLogicXmlNodeClipboard.SourceTypes.MasterFbNode, tvnTemplate);
                SetModify();
            }
        }

        /// <summary>
        /// [コピー]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [コピー]メニューをマスタFB参照ノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_MasterFb_Copy_Click(object sender, EventArgs e)
        {
            // Like Cut, the layout is read first for its XML. Copy does not mark the project
            // modified.
            CustomizableLogicMasterFbNode tvnTemplate = SelectedNode as CustomizableLogicMasterFbNode;
            if (tvnTemplate != null)
            {
                // LayoutXmlを取得するために読み込む。
                if (tvnTemplate.ReadLayout() == false)
                {
                    return;
                }
                // クリップボードにテンプレートを設定する。
                m_clipboard.Set(CustomizableLogicXmlNodeClipboard.Operations.Copy, CustomizableLogicXmlNodeClipboard.SourceTypes.MasterFbNode, tvnTemplate);
            }
        }

        /// <summary>
        /// [貼付け]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [貼付け]メニューをマスタFB参照ノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_MasterFb_Paste_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// [削除]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [削除]メニューをマスタFB参照ノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_MasterFb_Delete_Click(object sender, EventArgs e)
        {
            // A block is deleted only when its parent is a CustomizableLogicTreeNode, and only
            // after the user confirms.
            CustomizableLogicFunctionBlockNode tvnFunctionBlock = SelectedNode as CustomizableLogicFunctionBlockNode;

            // 親が節点ノードの場合のみ削除
            if (tvnFunctionBlock != null && tvnFunctionBlock.Parent is CustomizableLogicTreeNode)
            {
                if (Common.dispInfoOKCancel(string.Format(CustomizableLogicResources.Common_DeleteConfirm_Format, tvnFunctionBlock.Text)) == DialogResult.OK)
                {
                    tvnFunctionBlock.Delete(this);
                    SetModify();
                }
            }
        }

        /// <summary>
        /// [プロパティ]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// [プロパティ]メニューをマスタFB参照ノードのコンテキストメニューストリップから呼び出します。
        /// </remarks>
        private void menuItem_MasterFb_Property_Click(object sender, EventArgs e)
        {
            // The layout is read before the dialog opens. A failed read cancels without a message.
            CustomizableLogicMasterFbNode tvnMasterFb = SelectedNode as CustomizableLogicMasterFbNode;
            if (tvnMasterFb != null)
            {
                if (tvnMasterFb.ReadLayout() == false)
                {
                    return;
                }

                using (CustomizableLogicFunctionBlockPropertyDialog form = new CustomizableLogicFunctionBlockPropertyDialog(tvnMasterFb))
                {
                    // 編集不可、テンプレート未使用、ロック済みの場合は、ReadOnly 。
                    form.ReadOnly = !(m_bEditable == true && tvnMasterFb.IsTemplate == true && tvnMasterFb.IsLocked == false);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // 表示を変更する。
                        m_tvnMasterFbRoot.UpdateMasterFbProperty(tvnMasterFb.FunctionBlockInfo);
                        // 変更状態にする
                        SetModify();
                    }
                }
            }
        }

        /// <summary>
        /// [ロック]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void menuItem_MasterFb_Lock_Click(object sender, EventArgs e)
        {
            CustomizableLogicMasterFbNode tvnMasterFb = SelectedNode as CustomizableLogicMasterFbNode;

            if (tvnMasterFb == null)
            {
                // nullでおしまい
                return;
            }

            if (CanLockOtherDialogClose() == false)
            {
                return;
            }

            using (CustomizableLogicPasswordLockDialog form = new CustomizableLogicPasswordLockDialog(CustomizableLogicDef.LockTargetTypes.MasterFb, tvnMasterFb))
            {
                //ロック操作を行う
                if (form.ShowDialog() == DialogResult.OK && tvnMasterFb.IsLocked == true)
                {
                    // The lock is copied to every node with the same master GUID, so all instances
                    // are closed, collapsed and shown as locked together.
                    foreach (CustomizableLogicMasterFbNode fbNode in m_tvnMasterFbRoot.GetMasterFbNodeList(tvnMasterFb.FunctionBlockInfo.MasterGuid))
                    {
                        fbNode.Comm = tvnMasterFb.Comm;
                        m_tabControl.CloseProgram(fbNode);
                        fbNode.OnFunctionBlockInfoChanged(new EventArgs());
                        fbNode.Collapse();
                        fbNode.UpdateImage();
                        fbNode.OnAfterPropertyChanged();
                    }
                    
                    // ロックファイルを保存するため、強制的に保存処理を実行。
                    menuItem_MasterFb_Save_Click(this.menuItem_MasterFb_Save, new EventArgs());
                }
            }
        }

        /// <summary>
        /// [ロックを外す]メニューがクリックされたイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void menuItem_MasterFb_Unlock_Click(object sender, EventArgs e)
        {
            CustomizableLogicMasterFbNode tvnMasterFb = SelectedNode as CustomizableLogicMasterFbNode;

            if (tvnMasterFb == null)
            {
                // nullでおしまい
                return;
            }

            if (CanLockOtherDialogClose() == false)
            {
                return;
            }

            using (CustomizableLogicPasswordUnlockDialog form = new CustomizableLogicPasswordUnlockDialog(CustomizableLogicDef.LockTargetTypes.MasterFb, tvnMasterFb))
            {
                //ロック解除操作を行う
                if (form.ShowDialog() == DialogResult.OK && tvnMasterFb.IsLocked == false)
                {
                    // The lock is cleared on every node with the same master GUID, and those nodes
                    // are expanded again.
                    foreach (CustomizableLogicMasterFbNode fbNode in m_tvnMasterFbRoot.GetMasterFbNodeList(tvnMasterFb.FunctionBlockInfo.MasterGuid))
                    {
                        fbNode.Comm = string.Empty;
                        fbNode.OnFunctionBlockInfoChanged(new EventArgs());
                        fbNode.Expand();
                        fbNode.UpdateImage();
                        fbNode.OnAfterPropertyChanged();
                    }

                    // ロックファイルを保存するため、強制的に保存処理を実行。
                    menuItem_MasterFb_Save_Click(this.menuItem_MasterFb_Save, new EventArgs());
                }
            }
        }

        #endregion

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clear drops the node fields, the clipboard contents and the nodes before the tab
                // control reference and the image dictionary are released.
                Clear();
                m_tabControl = null;
                if (m_imageIndexDictionary != null)
                {
                    m_imageIndexDictionary.Clear();
                }
                m_imageIndexDictionary = null;
            }
            if (disposing && (components != null))
            {
                // components owns the context menus and the image list, so they are disposed here.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Container handed to every context menu and the image list when they are created, so they
        /// can be disposed together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_ProgramMain;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ProgramMain_New;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Program;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Program_Open;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Program_Delete;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Program_Property;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_LocalFb;
        private System.Windows.Forms.ToolStripMenuItem menuItem_LocalFb_Open;
        private System.Windows.Forms.ToolStripMenuItem menuItem_LocalFb_Copy;
        /// <summary>
        /// Filled by LoadImage and assigned as this tree's ImageList. Node icons use the indices
        /// that LoadImage recorded.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Program_Cut;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Program_Copy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Program1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Program2;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Program_Priority;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Program3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Project;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Project_Property;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_LocalFb1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_LocalFb2;
        private System.Windows.Forms.ToolStripMenuItem menuItem_LocalFb_Property;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_MasterFb;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Open;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Save;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_MasterFbRoot;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFbRoot_New;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFb1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFb2;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Property;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_ProgramMain1;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ProgramMain_Paste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFbRoot1;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFbRoot_Paste;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Cut;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Copy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFb3;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Project_PasswordLock;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Project_PasswordUnlock;
        private System.Windows.Forms.ToolStripMenuItem menuItem_LocalFb_Lock;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_LocalFb3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Project;
        private System.Windows.Forms.ToolStripMenuItem menuItem_LocalFb_Unlock;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFb4;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Lock;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Unlock;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicTreeView));
            this.contextMenuStrip_ProgramMain = new System.Windows.Forms.ContextMenuStrip(components);
            this.menuItem_ProgramMain_New = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_ProgramMain1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_ProgramMain_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_Program = new System.Windows.Forms.ContextMenuStrip(components);
            this.menuItem_Program_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Program1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Program_Cut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Program_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Program_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Program2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Program_Priority = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Program3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Program_Property = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_LocalFb = new System.Windows.Forms.ContextMenuStrip(components);
            this.menuItem_LocalFb_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_LocalFb1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_LocalFb_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_LocalFb2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_LocalFb_Lock = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_LocalFb_Unlock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_LocalFb3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_LocalFb_Property = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip_Project = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Project_PasswordLock = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Project_PasswordUnlock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Project = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Project_Property = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_MasterFb = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_MasterFb_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_MasterFb1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_MasterFb_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_MasterFb2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_MasterFb_Cut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_MasterFb_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_MasterFb_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_MasterFb3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_MasterFb_Lock = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_MasterFb_Unlock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_MasterFb4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_MasterFb_Property = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_MasterFbRoot = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_MasterFbRoot_New = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_MasterFbRoot1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_MasterFbRoot_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_ProgramMain.SuspendLayout();
            this.contextMenuStrip_Program.SuspendLayout();
            this.contextMenuStrip_LocalFb.SuspendLayout();
            this.contextMenuStrip_Project.SuspendLayout();
            this.contextMenuStrip_MasterFb.SuspendLayout();
            this.contextMenuStrip_MasterFbRoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip_ProgramMain
            // 
            this.contextMenuStrip_ProgramMain.AccessibleDescription = null;
            this.contextMenuStrip_ProgramMain.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip_ProgramMain, "contextMenuStrip_ProgramMain");
            this.contextMenuStrip_ProgramMain.BackgroundImage = null;
            this.contextMenuStrip_ProgramMain.Font = null;
            this.contextMenuStrip_ProgramMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_ProgramMain_New,
            this.toolStripSeparator_ProgramMain1,
            this.menuItem_ProgramMain_Paste});
            this.contextMenuStrip_ProgramMain.Name = "contextMenuStrip1";
            this.contextMenuStrip_ProgramMain.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_ProgramMain_Opening);
            // 
            // menuItem_ProgramMain_New
            // 
            this.menuItem_ProgramMain_New.AccessibleDescription = null;
            this.menuItem_ProgramMain_New.AccessibleName = null;
            resources.ApplyResources(this.menuItem_ProgramMain_New, "menuItem_ProgramMain_New");
            this.menuItem_ProgramMain_New.BackgroundImage = null;
            this.menuItem_ProgramMain_New.Name = "menuItem_ProgramMain_New";
            this.menuItem_ProgramMain_New.ShortcutKeyDisplayString = null;
            this.menuItem_ProgramMain_New.Click += new System.EventHandler(this.menuItem_ProgramMain_New_Click);
            // 
            // toolStripSeparator_ProgramMain1
            // 
            this.toolStripSeparator_ProgramMain1.AccessibleDescription = null;
            this.toolStripSeparator_ProgramMain1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_ProgramMain1, "toolStripSeparator_ProgramMain1");
            this.toolStripSeparator_ProgramMain1.Name = "toolStripSeparator_ProgramMain1";
            // 
            // menuItem_ProgramMain_Paste
            // 
            this.menuItem_ProgramMain_Paste.AccessibleDescription = null;
            this.menuItem_ProgramMain_Paste.AccessibleName = null;
            resources.ApplyResources(this.menuItem_ProgramMain_Paste, "menuItem_ProgramMain_Paste");
            this.menuItem_ProgramMain_Paste.BackgroundImage = null;
            this.menuItem_ProgramMain_Paste.Name = "menuItem_ProgramMain_Paste";
            this.menuItem_ProgramMain_Paste.ShortcutKeyDisplayString = null;
            this.menuItem_ProgramMain_Paste.Click += new System.EventHandler(this.menuItem_ProgramMain_Paste_Click);
            // 
            // contextMenuStrip_Program
            // 
            this.contextMenuStrip_Program.AccessibleDescription = null;
            this.contextMenuStrip_Program.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip_Program, "contextMenuStrip_Program");
            this.contextMenuStrip_Program.BackgroundImage = null;
            this.contextMenuStrip_Program.Font = null;
            this.contextMenuStrip_Program.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Program_Open,
            this.toolStripSeparator_Program1,
            this.menuItem_Program_Cut,
            this.menuItem_Program_Copy,
            this.menuItem_Program_Delete,
            this.toolStripSeparator_Program2,
            this.menuItem_Program_Priority,
            this.toolStripSeparator_Program3,
            this.menuItem_Program_Property});
            this.contextMenuStrip_Program.Name = "contextMenuStrip_Program";
            this.contextMenuStrip_Program.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Program_Opening);
            // 
            // menuItem_Program_Open
            // 
            this.menuItem_Program_Open.AccessibleDescription = null;
            this.menuItem_Program_Open.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Program_Open, "menuItem_Program_Open");
            this.menuItem_Program_Open.BackgroundImage = null;
            this.menuItem_Program_Open.Name = "menuItem_Program_Open";
            this.menuItem_Program_Open.ShortcutKeyDisplayString = null;
            this.menuItem_Program_Open.Click += new System.EventHandler(this.menuItem_Program_Open_Click);
            // 
            // toolStripSeparator_Program1
            // 
            this.toolStripSeparator_Program1.AccessibleDescription = null;
            this.toolStripSeparator_Program1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_Program1, "toolStripSeparator_Program1");
            this.toolStripSeparator_Program1.Name = "toolStripSeparator_Program1";
            // 
            // menuItem_Program_Cut
            // 
            this.menuItem_Program_Cut.AccessibleDescription = null;
            this.menuItem_Program_Cut.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Program_Cut, "menuItem_Program_Cut");
            this.menuItem_Program_Cut.BackgroundImage = null;
            this.menuItem_Program_Cut.Name = "menuItem_Program_Cut";
            this.menuItem_Program_Cut.ShortcutKeyDisplayString = null;
            this.menuItem_Program_Cut.Click += new System.EventHandler(this.menuItem_Program_Cut_Click);
            // 
            // menuItem_Program_Copy
            // 
            this.menuItem_Program_Copy.AccessibleDescription = null;
            this.menuItem_Program_Copy.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Program_Copy, "menuItem_Program_Copy");
            this.menuItem_Program_Copy.BackgroundImage = null;
            this.menuItem_Program_Copy.Name = "menuItem_Program_Copy";
            this.menuItem_Program_Copy.ShortcutKeyDisplayString = null;
            this.menuItem_Program_Copy.Click += new System.EventHandler(this.menuItem_Program_Copy_Click);
            // 
            // menuItem_Program_Delete
            // 
            this.menuItem_Program_Delete.AccessibleDescription = null;
            this.menuItem_Program_Delete.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Program_Delete, "menuItem_Program_Delete");
            this.menuItem_Program_Delete.BackgroundImage = null;
            this.menuItem_Program_Delete.Name = "menuItem_Program_Delete";
            this.menuItem_Program_Delete.ShortcutKeyDisplayString = null;
            this.menuItem_Program_Delete.Click += new System.EventHandler(this.menuItem_Program_Delete_Click);
            // 
            // toolStripSeparator_Program2
            // 
            this.toolStripSeparator_Program2.AccessibleDescription = null;
            this.toolStripSeparator_Program2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_Program2, "toolStripSeparator_Program2");
            this.toolStripSeparator_Program2.Name = "toolStripSeparator_Program2";
            // 
            // menuItem_Program_Priority
            // 
            this.menuItem_Program_Priority.AccessibleDescription = null;
            this.menuItem_Program_Priority.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Program_Priority, "menuItem_Program_Priority");
            this.menuItem_Program_Priority.BackgroundImage = null;
            this.menuItem_Program_Priority.Name = "menuItem_Program_Priority";
            this.menuItem_Program_Priority.ShortcutKeyDisplayString = null;
            this.menuItem_Program_Priority.Click += new System.EventHandler(this.menuItem_Program_Priority_Click);
            // 
            // toolStripSeparator_Program3
            // 
            this.toolStripSeparator_Program3.AccessibleDescription = null;
            this.toolStripSeparator_Program3.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_Program3, "toolStripSeparator_Program3");
            this.toolStripSeparator_Program3.Name = "toolStripSeparator_Program3";
            // 
            // menuItem_Program_Property
            // 
            this.menuItem_Program_Property.AccessibleDescription = null;
            this.menuItem_Program_Property.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Program_Property, "menuItem_Program_Property");
            this.menuItem_Program_Property.BackgroundImage = null;
            this.menuItem_Program_Property.Name = "menuItem_Program_Property";
            this.menuItem_Program_Property.ShortcutKeyDisplayString = null;
            this.menuItem_Program_Property.Click += new System.EventHandler(this.menuItem_Program_Property_Click);
            // 
            // contextMenuStrip_LocalFb
            // 
            this.contextMenuStrip_LocalFb.AccessibleDescription = null;
            this.contextMenuStrip_LocalFb.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip_LocalFb, "contextMenuStrip_LocalFb");
            this.contextMenuStrip_LocalFb.BackgroundImage = null;
            this.contextMenuStrip_LocalFb.Font = null;
            this.contextMenuStrip_LocalFb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_LocalFb_Open,
            this.toolStripSeparator_LocalFb1,
            this.menuItem_LocalFb_Copy,
            this.toolStripSeparator_LocalFb2,
            this.menuItem_LocalFb_Lock,
            this.menuItem_LocalFb_Unlock,
            this.toolStripSeparator_LocalFb3,
            this.menuItem_LocalFb_Property});
            this.contextMenuStrip_LocalFb.Name = "contextMenuStrip_LocalFb";
            this.contextMenuStrip_LocalFb.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_LocalFb_Opening);
            // 
            // menuItem_LocalFb_Open
            // 
            this.menuItem_LocalFb_Open.AccessibleDescription = null;
            this.menuItem_LocalFb_Open.AccessibleName = null;
            resources.ApplyResources(this.menuItem_LocalFb_Open, "menuItem_LocalFb_Open");
            this.menuItem_LocalFb_Open.BackgroundImage = null;
            this.menuItem_LocalFb_Open.Name = "menuItem_LocalFb_Open";
            this.menuItem_LocalFb_Open.ShortcutKeyDisplayString = null;
            this.menuItem_LocalFb_Open.Click += new System.EventHandler(this.menuItem_LocalFb_Open_Click);
            // 
            // toolStripSeparator_LocalFb1
            // 
            this.toolStripSeparator_LocalFb1.AccessibleDescription = null;
            this.toolStripSeparator_LocalFb1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_LocalFb1, "toolStripSeparator_LocalFb1");
            this.toolStripSeparator_LocalFb1.Name = "toolStripSeparator_LocalFb1";
            // 
            // menuItem_LocalFb_Copy
            // 
            this.menuItem_LocalFb_Copy.AccessibleDescription = null;
            this.menuItem_LocalFb_Copy.AccessibleName = null;
            resources.ApplyResources(this.menuItem_LocalFb_Copy, "menuItem_LocalFb_Copy");
            this.menuItem_LocalFb_Copy.BackgroundImage = null;
            this.menuItem_LocalFb_Copy.Name = "menuItem_LocalFb_Copy";
            this.menuItem_LocalFb_Copy.ShortcutKeyDisplayString = null;
            this.menuItem_LocalFb_Copy.Click += new System.EventHandler(this.menuItem_LocalFb_Copy_Click);
            // 
            // toolStripSeparator_LocalFb2
            // 
            this.toolStripSeparator_LocalFb2.AccessibleDescription = null;
            this.toolStripSeparator_LocalFb2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_LocalFb2, "toolStripSeparator_LocalFb2");
            this.toolStripSeparator_LocalFb2.Name = "toolStripSeparator_LocalFb2";
            // 
            // menuItem_LocalFb_Lock
            // 
            this.menuItem_LocalFb_Lock.AccessibleDescription = null;
            this.menuItem_LocalFb_Lock.AccessibleName = null;
            resources.ApplyResources(this.menuItem_LocalFb_Lock, "menuItem_LocalFb_Lock");
            this.menuItem_LocalFb_Lock.BackgroundImage = null;
            this.menuItem_LocalFb_Lock.Name = "menuItem_LocalFb_Lock";
            this.menuItem_LocalFb_Lock.ShortcutKeyDisplayString = null;
            this.menuItem_LocalFb_Lock.Click += new System.EventHandler(this.menuItem_LocalFb_Lock_Click);
            // 
            // menuItem_LocalFb_Unlock
            // 
            this.menuItem_LocalFb_Unlock.AccessibleDescription = null;
            this.menuItem_LocalFb_Unlock.AccessibleName = null;
            resources.ApplyResources(this.menuItem_LocalFb_Unlock, "menuItem_LocalFb_Unlock");
            this.menuItem_LocalFb_Unlock.BackgroundImage = null;
            this.menuItem_LocalFb_Unlock.Name = "menuItem_LocalFb_Unlock";
            this.menuItem_LocalFb_Unlock.ShortcutKeyDisplayString = null;
            this.menuItem_LocalFb_Unlock.Click += new System.EventHandler(this.menuItem_LocalFb_Unlock_Click);
            // 
            // toolStripSeparator_LocalFb3
            // 
            this.toolStripSeparator_LocalFb3.AccessibleDescription = null;
            this.toolStripSeparator_LocalFb3.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_LocalFb3, "toolStripSeparator_LocalFb3");
            this.toolStripSeparator_LocalFb3.Name = "toolStripSeparator_LocalFb3";
            // 
            // menuItem_LocalFb_Property
            // 
            this.menuItem_LocalFb_Property.AccessibleDescription = null;
            this.menuItem_LocalFb_Property.AccessibleName = null;
            resources.ApplyResources(this.menuItem_LocalFb_Property, "menuItem_LocalFb_Property");
            this.menuItem_LocalFb_Property.BackgroundImage = null;
            this.menuItem_LocalFb_Property.Name = "menuItem_LocalFb_Property";
            this.menuItem_LocalFb_Property.ShortcutKeyDisplayString = null;
            this.menuItem_LocalFb_Property.Click += new System.EventHandler(this.menuItem_LocalFb_Property_Click);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuStrip_Project
            // 
            this.contextMenuStrip_Project.AccessibleDescription = null;
            this.contextMenuStrip_Project.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip_Project, "contextMenuStrip_Project");
            this.contextMenuStrip_Project.BackgroundImage = null;
            this.contextMenuStrip_Project.Font = null;
            this.contextMenuStrip_Project.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Project_PasswordLock,
            this.menuItem_Project_PasswordUnlock,
            this.toolStripSeparator_Project,
            this.menuItem_Project_Property});
            this.contextMenuStrip_Project.Name = "contextMenuStrip_Project";
            this.contextMenuStrip_Project.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Project_Opening);
            // 
            // menuItem_Project_PasswordLock
            // 
            this.menuItem_Project_PasswordLock.AccessibleDescription = null;
            this.menuItem_Project_PasswordLock.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Project_PasswordLock, "menuItem_Project_PasswordLock");
            this.menuItem_Project_PasswordLock.BackgroundImage = null;
            this.menuItem_Project_PasswordLock.Name = "menuItem_Project_PasswordLock";
            this.menuItem_Project_PasswordLock.ShortcutKeyDisplayString = null;
            this.menuItem_Project_PasswordLock.Click += new System.EventHandler(this.menuItem_Project_PasswordLock_Click);
            // 
            // menuItem_Project_PasswordUnlock
            // 
            this.menuItem_Project_PasswordUnlock.AccessibleDescription = null;
            this.menuItem_Project_PasswordUnlock.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Project_PasswordUnlock, "menuItem_Project_PasswordUnlock");
            this.menuItem_Project_PasswordUnlock.BackgroundImage = null;
            this.menuItem_Project_PasswordUnlock.Name = "menuItem_Project_PasswordUnlock";
            this.menuItem_Project_PasswordUnlock.ShortcutKeyDisplayString = null;
            this.menuItem_Project_PasswordUnlock.Click += new System.EventHandler(this.menuItem_Project_PasswordUnlock_Click);
            // 
            // toolStripSeparator_Project
            // 
            this.toolStripSeparator_Project.AccessibleDescription = null;
            this.toolStripSeparator_Project.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_Project, "toolStripSeparator_Project");
            this.toolStripSeparator_Project.Name = "toolStripSeparator_Project";
            // 
            // menuItem_Project_Property
            // 
            this.menuItem_Project_Property.AccessibleDescription = null;
            this.menuItem_Project_Property.AccessibleName = null;
            resources.ApplyResources(this.menuItem_Project_Property, "menuItem_Project_Property");
            this.menuItem_Project_Property.BackgroundImage = null;
            this.menuItem_Project_Property.Name = "menuItem_Project_Property";
            this.menuItem_Project_Property.ShortcutKeyDisplayString = null;
            this.menuItem_Project_Property.Click += new System.EventHandler(this.menuItem_Project_Property_Click);
            // 
            // contextMenuStrip_MasterFb
            // 
            this.contextMenuStrip_MasterFb.AccessibleDescription = null;
            this.contextMenuStrip_MasterFb.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip_MasterFb, "contextMenuStrip_MasterFb");
            this.contextMenuStrip_MasterFb.BackgroundImage = null;
            this.contextMenuStrip_MasterFb.Font = null;
            this.contextMenuStrip_MasterFb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_MasterFb_Open,
            this.toolStripSeparator_MasterFb1,
            this.menuItem_MasterFb_Save,
            this.toolStripSeparator_MasterFb2,
            this.menuItem_MasterFb_Cut,
            this.menuItem_MasterFb_Copy,
            this.menuItem_MasterFb_Delete,
            this.toolStripSeparator_MasterFb3,
            this.menuItem_MasterFb_Lock,
            this.menuItem_MasterFb_Unlock,
            this.toolStripSeparator_MasterFb4,
            this.menuItem_MasterFb_Property});
            this.contextMenuStrip_MasterFb.Name = "contextMenuStrip_MasterFb";
            this.contextMenuStrip_MasterFb.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_MasterFb_Opening);
            // 
            // menuItem_MasterFb_Open
            // 
            this.menuItem_MasterFb_Open.AccessibleDescription = null;
            this.menuItem_MasterFb_Open.AccessibleName = null;
            resources.ApplyResources(this.menuItem_MasterFb_Open, "menuItem_MasterFb_Open");
            this.menuItem_MasterFb_Open.BackgroundImage = null;
            this.menuItem_MasterFb_Open.Name = "menuItem_MasterFb_Open";
            this.menuItem_MasterFb_Open.ShortcutKeyDisplayString = null;
            this.menuItem_MasterFb_Open.Click += new System.EventHandler(this.menuItem_MasterFb_Open_Click);
            // 
            // toolStripSeparator_MasterFb1
            // 
            this.toolStripSeparator_MasterFb1.AccessibleDescription = null;
            this.toolStripSeparator_MasterFb1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_MasterFb1, "toolStripSeparator_MasterFb1");
            this.toolStripSeparator_MasterFb1.Name = "toolStripSeparator_MasterFb1";
            // 
            // menuItem_MasterFb_Save
            // 
            this.menuItem_MasterFb_Save.AccessibleDescription = null;
            this.menuItem_MasterFb_Save.AccessibleName = null;
            resources.ApplyResources(this.menuItem_MasterFb_Save, "menuItem_MasterFb_Save");
            this.menuItem_MasterFb_Save.BackgroundImage = null;
            this.menuItem_MasterFb_Save.Name = "menuItem_MasterFb_Save";
            this.menuItem_MasterFb_Save.ShortcutKeyDisplayString = null;
            this.menuItem_MasterFb_Save.Click += new System.EventHandler(this.menuItem_MasterFb_Save_Click);
            // 
            // toolStripSeparator_MasterFb2
            // 
            this.toolStripSeparator_MasterFb2.AccessibleDescription = null;
            this.toolStripSeparator_MasterFb2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_MasterFb2, "toolStripSeparator_MasterFb2");
            this.toolStripSeparator_MasterFb2.Name = "toolStripSeparator_MasterFb2";
            // 
            // menuItem_MasterFb_Cut
            // 
            this.menuItem_MasterFb_Cut.AccessibleDescription = null;
            this.menuItem_MasterFb_Cut.AccessibleName = null;
            resources.ApplyResources(this.menuItem_MasterFb_Cut, "menuItem_MasterFb_Cut");
            this.menuItem_MasterFb_Cut.BackgroundImage = null;
            this.menuItem_MasterFb_Cut.Name = "menuItem_MasterFb_Cut";
            this.menuItem_MasterFb_Cut.ShortcutKeyDisplayString = null;
            this.menuItem_MasterFb_Cut.Click += new System.EventHandler(this.menuItem_MasterFb_Cut_Click);
            // 
            // menuItem_MasterFb_Copy
            // 
            this.menuItem_MasterFb_Copy.AccessibleDescription = null;
            this.menuItem_MasterFb_Copy.AccessibleName = null;
            resources.ApplyResources(this.menuItem_MasterFb_Copy, "menuItem_MasterFb_Copy");
            this.menuItem_MasterFb_Copy.BackgroundImage = null;
            this.menuItem_MasterFb_Copy.Name = "menuItem_MasterFb_Copy";
            this.menuItem_MasterFb_Copy.ShortcutKeyDisplayString = null;
            this.menuItem_MasterFb_Copy.Click += new System.EventHandler(this.menuItem_MasterFb_Copy_Click);
            // 
            // menuItem_MasterFb_Delete
            // 
            this.menuItem_MasterFb_Delete.AccessibleDescription = null;
            this.menuItem_MasterFb_Delete.AccessibleName = null;
            resources.ApplyResources(this.menuItem_MasterFb_Delete, "menuItem_MasterFb_Delete");
            this.menuItem_MasterFb_Delete.BackgroundImage = null;
            this.menuItem_MasterFb_Delete.Name = "menuItem_MasterFb_Delete";
            this.menuItem_MasterFb_Delete.ShortcutKeyDisplayString = null;
            this.menuItem_MasterFb_Delete.Click += new System.EventHandler(this.menuItem_MasterFb_Delete_Click);
            // 
            // toolStripSeparator_MasterFb3
            // 
            this.toolStripSeparator_MasterFb3.AccessibleDescription = null;
            this.toolStripSeparator_MasterFb3.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_MasterFb3, "toolStripSeparator_MasterFb3");
            this.toolStripSeparator_MasterFb3.Name = "toolStripSeparator_MasterFb3";
            // 
            // menuItem_MasterFb_Lock
            // 
            this.menuItem_MasterFb_Lock.AccessibleDescription = null;
            this.menuItem_MasterFb_Lock.AccessibleName = null;
            resources.ApplyResources(this.menuItem_MasterFb_Lock, "menuItem_MasterFb_Lock");
            this.menuItem_MasterFb_Lock.BackgroundImage = null;
            this.menuItem_MasterFb_Lock.Name = "menuItem_MasterFb_Lock";
            this.menuItem_MasterFb_Lock.ShortcutKeyDisplayString = null;
            this.menuItem_MasterFb_Lock.Click += new System.EventHandler(this.menuItem_MasterFb_Lock_Click);
            // 
            // menuItem_MasterFb_Unlock
            // 
            this.menuItem_MasterFb_Unlock.AccessibleDescription = null;
            this.menuItem_MasterFb_Unlock.AccessibleName = null;
            resources.ApplyResources(this.menuItem_MasterFb_Unlock, "menuItem_MasterFb_Unlock");
            this.menuItem_MasterFb_Unlock.BackgroundImage = null;
            this.menuItem_MasterFb_Unlock.Name = "menuItem_MasterFb_Unlock";
            this.menuItem_MasterFb_Unlock.ShortcutKeyDisplayString = null;
            this.menuItem_MasterFb_Unlock.Click += new System.EventHandler(this.menuItem_MasterFb_Unlock_Click);
            // 
            // toolStripSeparator_MasterFb4
            // 
            this.toolStripSeparator_MasterFb4.AccessibleDescription = null;
            this.toolStripSeparator_MasterFb4.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_MasterFb4, "toolStripSeparator_MasterFb4");
            this.toolStripSeparator_MasterFb4.Name = "toolStripSeparator_MasterFb4";
            // 
            // menuItem_MasterFb_Property
            // 
            this.menuItem_MasterFb_Property.AccessibleDescription = null;
            this.menuItem_MasterFb_Property.AccessibleName = null;
            resources.ApplyResources(this.menuItem_MasterFb_Property, "menuItem_MasterFb_Property");
            this.menuItem_MasterFb_Property.BackgroundImage = null;
            this.menuItem_MasterFb_Property.Name = "menuItem_MasterFb_Property";
            this.menuItem_MasterFb_Property.ShortcutKeyDisplayString = null;
            this.menuItem_MasterFb_Property.Click += new System.EventHandler(this.menuItem_MasterFb_Property_Click);
            // 
            // contextMenuStrip_MasterFbRoot
            // 
            this.contextMenuStrip_MasterFbRoot.AccessibleDescription = null;
            this.contextMenuStrip_MasterFbRoot.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip_MasterFbRoot, "contextMenuStrip_MasterFbRoot");
            this.contextMenuStrip_MasterFbRoot.BackgroundImage = null;
            this.contextMenuStrip_MasterFbRoot.Font = null;
            this.contextMenuStrip_MasterFbRoot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_MasterFbRoot_New,
            this.toolStripSeparator_MasterFbRoot1,
            this.menuItem_MasterFbRoot_Paste});
            this.contextMenuStrip_MasterFbRoot.Name = "contextMenuStrip_MasterFbRoot";
            this.contextMenuStrip_MasterFbRoot.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_MasterFbRoot_Opening);
            // 
            // menuItem_MasterFbRoot_New
            // 
            this.menuItem_MasterFbRoot_New.AccessibleDescription = null;
            this.menuItem_MasterFbRoot_New.AccessibleName = null;
            resources.ApplyResources(this.menuItem_MasterFbRoot_New, "menuItem_MasterFbRoot_New");
            this.menuItem_MasterFbRoot_New.BackgroundImage = null;
            this.menuItem_MasterFbRoot_New.Name = "menuItem_MasterFbRoot_New";
            this.menuItem_MasterFbRoot_New.ShortcutKeyDisplayString = null;
            this.menuItem_MasterFbRoot_New.Click += new System.EventHandler(this.menuItem_MasterFbRoot_New_Click);
            // 
            // toolStripSeparator_MasterFbRoot1
            // 
            this.toolStripSeparator_MasterFbRoot1.AccessibleDescription = null;
            this.toolStripSeparator_MasterFbRoot1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator_MasterFbRoot1, "toolStripSeparator_MasterFbRoot1");
            this.toolStripSeparator_MasterFbRoot1.Name = "toolStripSeparator_MasterFbRoot1";
            // 
            // menuItem_MasterFbRoot_Paste
            // 
            this.menuItem_MasterFbRoot_Paste.AccessibleDescription = null;
            this.menuItem_MasterFbRoot_Paste.AccessibleName = null;
            resources.ApplyResources(this.menuItem_MasterFbRoot_Paste, "menuItem_MasterFbRoot_Paste");
            this.menuItem_MasterFbRoot_Paste.BackgroundImage = null;
            this.menuItem_MasterFbRoot_Paste.Name = "menuItem_MasterFbRoot_Paste";
            this.menuItem_MasterFbRoot_Paste.ShortcutKeyDisplayString = null;
            this.menuItem_MasterFbRoot_Paste.Click += new System.EventHandler(this.menuItem_MasterFbRoot_Paste_Click);
            // 
            // CustomizableLogicTreeView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.ImageList = this.imageList;
            this.LineColor = System.Drawing.Color.Black;
            this.ShowRootLines = false;
            this.contextMenuStrip_ProgramMain.ResumeLayout(false);
            this.contextMenuStrip_Program.ResumeLayout(false);
            this.contextMenuStrip_LocalFb.ResumeLayout(false);
            this.contextMenuStrip_Project.ResumeLayout(false);
            this.contextMenuStrip_MasterFb.ResumeLayout(false);
            this.contextMenuStrip_MasterFbRoot.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
