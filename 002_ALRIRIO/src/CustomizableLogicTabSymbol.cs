/*
 * Records, in insertion order, the tab moves and placed symbols of a logic connection diagram and
 * answers queries over them for step numbering and validation. AddTabSymbol classifies each tab
 * move or symbol into a CustomizableLogicTabSymbolItem, copying step numbers, priority, in/out
 * numbers and the logic property type from the control, and discards anything classed as
 * Types.Non. The lookup methods scan this one list, matching tabs and controls by reference and
 * returning either the first hit or a filtered list. Some read the copies kept in the item, others
 * read the control's current properties. GetStepTargetTab gathers step symbols, recursing through
 * function block tabs, for the fixed-number and priority queries, while the counting and Doubling
 * methods detect repeated numbers, codes and special settings.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    #region 型定義 class CustomizableLogicTabSymbolItem - ロジック連結図操作用構造体
    /// <summary>
    /// ロジック連結図操作用構造体
    /// </summary>
    public class CustomizableLogicTabSymbolItem
    {
        #region フィールド_private - Private field
        /// <summary>
        /// Set by AddTabSymbol to the list count before the item is appended.
        /// </summary>
        private int m_index;
        private Types m_objectType;
        private CustomizableLogicTabPage m_tabPage;
        /// <summary>
        /// AddTabSymbol leaves this null. SetFBSymbolToTabpage fills it for a function block
        /// symbol, so GetFBSymbolByTabpage can map the block's own tab back to the symbol.
        /// </summary>
        private CustomizableLogicTabPage m_fbtabPage;
        private CustomizableLogicCanvasControl m_canvasControl;
        private CustomizableLogicSymbolControl m_symbolControl;
        /// <summary>
        /// Default step number supplied by the caller of AddTabSymbol. GetStepTargetTab keeps a
        /// symbol only when this is above zero or exactly -1.
        /// </summary>
        private int m_stepNoDefault;
        /// <summary>
        /// Copies of the step control's StepNo, Priority, StepNoUserAssign and StepNoFixed, taken
        /// when the item is added. For items that are not FB or Step they stay at -1 or false.
        /// </summary>
        private int m_stepNoAuto;
        private int m_priority;
        private int m_stepNoUser;
        private bool m_fix;
        private bool m_autoAssginPass;
        /// <summary>
        /// Filled only for logic controls and null for every other item. The special-setting
        /// duplicate checks read this copy, not the control.
        /// </summary>
        private CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes? m_logicCustomPropertyType;
        private CustomizableLogicInOutControl.SymbolDetailTypes? m_inoutDetailTypes;
        /// <summary>
        /// Holds FbInOutNo, StepNo or ConnectNo depending on the detail type. It is 0 when the
        /// detail type matches none of those cases or the item is not an in/out symbol.
        /// </summary>
        private int m_inoutNo;
        /// <summary>
        /// AddTabSymbol passes null here.
        /// </summary>
        private CustomizableLogicSymbolControl m_inoutMoveSymbolControl;
        #endregion フィールド_private
        #region プロパティ_public - Public Property
        /// <summary>
        /// インデックス
        /// </summary>
        /// <value>インデックス</value>
        public int Index
        {
            get { return (m_index); }
            set { m_index = value; }
        }
        /// <summary>
        /// 操作種類
        /// </summary>
        /// <value>操作種類</value>
        public Types ObjectType
        {
            get { return (m_objectType); }
            set { m_objectType = value; }
        }
        /// <summary>
        ///  電源投入処理等のタブ
        /// </summary>
        /// <value>電源投入処理等のタブ</value>
        public CustomizableLogicTabPage TabPage
        {
            get { return (m_tabPage); }
            set { m_tabPage = value; }
        }
        /// <summary>
        /// FBのシンボルのタブ
        /// </summary>
        /// <value>FBのシンボルのタブ</value>
        public CustomizableLogicTabPage FBTabPage
        {
            get { return (m_fbtabPage); }
            set { m_fbtabPage = value; }
        }
        /// <summary>
        /// キャンバス
        /// </summary>
        /// <value>キャンバス</value>
        public CustomizableLogicCanvasControl Canvas
        {
            get { return (m_canvasControl); }
            set { m_canvasControl = value; }
        }
        /// <summary>
        /// ロジック記号
        /// </summary>
        /// <value>ロジック記号</value>
        public CustomizableLogicSymbolControl SymbolControl
        {
            get { return (m_symbolControl); }
            set { m_symbolControl = value; }
        }
        /// <summary>
        /// ステップ番号本体
        /// </summary>
        /// <value>ステップ番号本体</value>
        public int StepNoDefault
        {
            get { return (m_stepNoDefault); }
            set { m_stepNoDefault = value; }
        }
        /// <summary>
        /// ステップ番号自動再割付
        /// </summary>
        /// <value>ステップ番号自動再割付</value>
        public int StepNoAuto
        {
            get { return (m_stepNoAuto); }
            set { m_stepNoAuto = value; }
        }
        /// <summary>
        /// ステップ番号再割付打切状況
        /// </summary>
        /// <value>ステップ番号再割付打切状況</value>
        public int Priority
        {
            get { return (m_priority); }
            set { m_priority = value; }
        }
        /// <summary>
        /// ステップ番号割付指示
        /// </summary>
        /// <value>ステップ番号割付指示</value>
        public int StepNoUser
        {
            get { return (m_stepNoUser); }
            set { m_stepNoUser = value; }
        }
        /// <summary>
        /// ステップ番号固定指示
        /// </summary>
        /// <value>ステップ番号固定指示</value>
        public bool Fix
        {
            get { return (m_fix); }
            set { m_fix = value; }
        }
        /// <summary>
        /// 自動再割付抑制を通過しているか
        /// </summary>
        /// <value>自動再割付抑制を通過しているか</value>
        public bool AutoAssginPassFlg
        {
            get { return (m_autoAssginPass); }
            set { m_autoAssginPass = value; }
        }
        /// <summary>
        /// ロジック機能ブロック種類
        /// </summary>
        /// <value>ロジック機能ブロック種類</value>
        public CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes? LogicCustomPropertyType
        {
            get { return (m_logicCustomPropertyType); }
            set { m_logicCustomPropertyType = value; }
        }
        /// <summary>
        /// シンボル詳細タイプ
        /// </summary>
        /// <value>シンボル詳細タイプ</value>
        public CustomizableLogicInOutControl.SymbolDetailTypes? InOutDetailTypes
        {
            get { return (m_inoutDetailTypes); }
            set { m_inoutDetailTypes = value; }
        }
        /// <summary>
        /// シンボルインデック
        /// </summary>
        /// <value>シンボルインデック</value>
        public int InOutNo
        {
            get { return (m_inoutNo); }
            set { m_inoutNo = value; }
        }
        /// <summary>
        /// 送受信関連をまとめるパネル
        /// </summary>
        /// <value>送受信関連をまとめるパネル</value>
        public CustomizableLogicSymbolControl InOutMoveSymbolControl
        {
            get { return (m_inoutMoveSymbolControl); }
            set { m_inoutMoveSymbolControl = value; }
        }
        #endregion プロパティ_public
        #region コンストラクタ Constructor

        /// <summary>
        /// ロジック連結図操作用構造体コンストラクタ
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="objectType">操作内容</param>
        /// <param name="tabPage">タブ</param>
        /// <param name="fBtabPage">ファンクションブロックタブ</param>
        /// <param name="CanvasControl">キャンバス</param>
        /// <param name="symbolControl">記号コントロール</param>
        /// <param name="stepNoDefault">ステップ番号本体</param>
        /// <param name="stepNoAuto">ステップ番号自動再割付</param>
        /// <param name="priority">ステップ番号再割付打切状況</param>
        /// <param name="stepNoUser">ステップ番号割付指示</param>
        /// <param name="fix">ステップ番号固定指示</param>
        /// <param name="autoAssginPass">自動再割付抑制を通過しているか</param>
        /// <param name="logicCustomPropertyType">ロジック機能ブロック種類</param>
        /// <param name="inoutDetailTypes">入出力記号詳細種類</param>
        /// <param name="inoutNo">入出力記号番号</param>
        /// <param name="inoutMoveSymbolControl">記号コントロール</param>
        public CustomizableLogicTabSymbolItem(int index, Types objectType, CustomizableLogicTabPage tabPage, CustomizableLogicTabPage fBtabPage, CustomizableLogicCanvasControl CanvasControl, CustomizableLogicSymbolControl symbolControl,
                                              int stepNoDefault, int stepNoAuto, int priority, int stepNoUser, bool fix, bool autoAssginPass,
                                              CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes? logicCustomPropertyType, CustomizableLogicInOutControl.SymbolDetailTypes? inoutDetailTypes, int inoutNo, CustomizableLogicSymbolControl inoutMoveSymbolControl)
        {
            // Copies every argument to its field without checks, so null controls and tabs are
            // accepted.
            m_index = index;
            m_objectType = objectType;
            m_tabPage = tabPage;
            m_fbtabPage = fBtabPage;
            m_canvasControl = CanvasControl;
            m_symbolControl = symbolControl;
            m_stepNoDefault = stepNoDefault;
            m_stepNoAuto = stepNoAuto;
            m_priority = priority;
            m_stepNoUser = stepNoUser;
            m_fix = fix;
            m_autoAssginPass = autoAssginPass;
            m_logicCustomPropertyType = logicCustomPropertyType;
            m_inoutDetailTypes = inoutDetailTypes;
            m_inoutNo = inoutNo;
            m_inoutMoveSymbolControl = inoutMoveSymbolControl;
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~CustomizableLogicTabSymbolItem()
        {
            // Drops the references to tabs and controls when the item is finalized. It disposes
            // nothing.
            m_tabPage = null;
            m_fbtabPage = null;
            m_canvasControl = null;
            m_symbolControl = null;
            m_inoutMoveSymbolControl = null;
        }
        #endregion コンストラクタ

        #region enum Types

        /// <summary>
        /// 操作種類
        /// </summary>
        public enum Types : sbyte
        {
            /// <summary>
            /// なし
            /// </summary>
            Non = 0,
            /// <summary>
            /// プログラムタブ移動
            /// </summary>
            ProgramTab,
            /// <summary>
            /// プログラムタブ戻り
            /// </summary>
            ProgramTabReturn,
            /// <summary>
            /// ファンクションブロックタブ移動
            /// </summary>
            FBTab,
            /// <summary>
            /// ファンクションブロックタブ戻り
            /// </summary>
            FBTabReturn,
            /// <summary>
            /// ファンクションブロック記号配置
            /// </summary>
            FB,
            /// <summary>
            /// ロジック記号配置
            /// </summary>
            Step,
            /// <summary>
            /// 分岐記号配置
            /// </summary>
            Branch,
            /// <summary>
            /// 入出力記号配置
            /// </summary>
            InOut,
        }
        #endregion
    }
    #endregion 型定義 - ロジック連結図操作用クラス

    #region 型定義 - ロジック連結図操作用クラス - class CustomizableLogicTabSymbolList
    /// <summary>
    /// ロジック連結図操作用クラス
    /// </summary>
    public class CustomizableLogicTabSymbolList
    {

        #region フィールド_private - Private field
        /// <summary>
        /// One store for all tabs. Queries walk it in insertion order, so lookups that return a
        /// single result return the earliest matching item.
        /// </summary>
        private List<CustomizableLogicTabSymbolItem> m_tabSymbolList = new List<CustomizableLogicTabSymbolItem>();
        #endregion フィールド_private

        #region プロパティ_public - Public Proterty
        /// <summary>
        /// ロジック連結図操作用リスト
        /// </summary>
        /// <value>ロジック連結図操作用リスト</value>
        public List<CustomizableLogicTabSymbolItem> TabSymbolList
        {
            // Returns the list itself, so callers can change its contents without going through
            // AddTabSymbol.
            get { return (m_tabSymbolList); }
        }
        #endregion プロパティ_public

        #region メソッド_public - Public method
        /// <summary>
        /// リストをクリアーする
        /// </summary>
        public void Clear()
        {
            m_tabSymbolList.Clear();
        }

        /// <summary>
        /// リストに要素を追加する
        /// </summary>
        /// <param name="tabPageTarget">追加したいタブページ</param>
        /// <param name="symbolControlTarget">追加したいシンボルコントロールもしくは、Null</param>
        /// <param name="canvasControlTarget">キャンバスコントロール</param>
        /// <param name="bRetrun">ファンクションブロック移動で、戻りシンボルの場合はTrue -> 通常はFalse</param>
        /// <param name="stepNoDefault">ステップ番号本体</param>

        public void AddTabSymbol(CustomizableLogicTabPage tabPageTarget, CustomizableLogicSymbolControl symbolControlTarget, CustomizableLogicCanvasControl canvasControlTarget, bool bRetrun, int stepNoDefault)
        {
            // The new item's index is the count before appending. For example, a list holding 3
            // items gives the new item index 3.
            int nIndex = m_tabSymbolList.Count;

            CustomizableLogicTabSymbolItem.Types objectType = CustomizableLogicTabSymbolItem.Types.Non;
            CustomizableLogicTabPage tabPage = tabPageTarget;
            // No function block tab is known when adding. SetFBSymbolToTabpage supplies it
            // afterwards.
            CustomizableLogicTabPage fBtabPage = null;
            CustomizableLogicCanvasControl CanvasControl = canvasControlTarget;
            CustomizableLogicSymbolControl symbolControl = symbolControlTarget;
            int stepNoDefault2 = stepNoDefault;
            // These defaults remain only for items that are not FB or Step. Those two types take
            // their values from the step control below.
            int stepNoAuto = -1;							// 処理時に上書きされる値なので適当な値
            int stepNoUser = -1;							// 処理時に上書きされる値なので適当な値
            int priority = -1;								// 処理時に上書きされる値なので適当な値
            bool fix = false;								// 処理時に上書きされる値なので適当な値
            bool autoAssginPass = false;					// 処理時に上書きされる値なので適当な値
            CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes? logicCustomPropertyType = null;		// ロジック機能ブロック種類
            CustomizableLogicInOutControl.SymbolDetailTypes? inoutDetailTypes = null;							// 入出力記号詳細種類
            int inoutNo = 0;
            CustomizableLogicSymbolControl inoutMoveSymbolControl = null;


            // シンボル種類振り分け
            if (symbolControlTarget == null)
            {
                // 入出力関連ボタン
                if (tabPageTarget is CustomizableLogicProgramTabPage)
                {
                    // プログラムタブ移動

                    if (bRetrun)
                    {
                        // With no symbol, the tab type and bRetrun decide the kind. A program tab
                        // gives ProgramTab or ProgramTabReturn, and a function block tab gives
                        // FBTab or FBTabReturn.
                        objectType = CustomizableLogicTabSymbolItem.Types.ProgramTabReturn;
                    }
                    else
                    {

                        objectType = CustomizableLogicTabSymbolItem.Types.ProgramTab;
                    }
                }
                else if (tabPageTarget is CustomizableLogicFunctionBlockTabPage)
                {
                    // ファンクションブロックタブ移動
                    if (bRetrun)
                    {
                        objectType = CustomizableLogicTabSymbolItem.Types.FBTabReturn;
                    }
                    else
                    {
                        objectType = CustomizableLogicTabSymbolItem.Types.FBTab;
                    }
                }
                else
                {
                    // そのタブ内で記号の移動　・ サイズ変更　・ コピー等の記憶
                    objectType = CustomizableLogicTabSymbolItem.Types.Non;
                }
            }
            else
            {
                // FBブロック
                if (symbolControlTarget is CustomizableLogicFunctionBlockControl)
                {
                    // The type tests are tried in order (function block, logic, branch, in/out),
                    // and the first one that matches decides the kind.
                    objectType = CustomizableLogicTabSymbolItem.Types.FB;
                }
                // ロジックブロック
                else if (symbolControlTarget is CustomizableLogicLogicControl)
                {
                    objectType = CustomizableLogicTabSymbolItem.Types.Step;
                }
                // 分岐ブロック
                else if (symbolControlTarget is CustomizableLogicBranchControl)
                {
                    objectType = CustomizableLogicTabSymbolItem.Types.Branch;
                }
                // 入出力ブロック
                else if (symbolControlTarget is CustomizableLogicInOutControl)
                {
                    objectType = CustomizableLogicTabSymbolItem.Types.InOut;
                }
                else
                {
                    // そのタブ内で記号の移動　・ サイズ変更　・ コピー等の記憶
                    objectType = CustomizableLogicTabSymbolItem.Types.Non;
                }
            }

            // とくにすることがない場合はここで終了
            if (objectType == CustomizableLogicTabSymbolItem.Types.Non)
            {
                // Moves, resizes, copies and unrecognized tabs or controls are not recorded, so
                // AddTabSymbol never stores a Non item.
                return;
            }

            // StepNo情報の取得
            switch (objectType)
            {
                case CustomizableLogicTabSymbolItem.Types.InOut:
                    // In/out items keep the detail type plus the number that identifies the symbol
                    // for that kind. Other items keep a null detail type and 0.
                    CustomizableLogicInOutControl inoutControl = symbolControlTarget as CustomizableLogicInOutControl;
                    if (inoutControl != null)
                    {
                        // FbIn and FbOut take FbInOutNo, In and Out take StepNo, and the four Link
                        // kinds take ConnectNo. Any other detail type leaves inoutNo at 0.
                        switch (inoutControl.SymbolDetailType)
                        {
                            case CustomizableLogicInOutControl.SymbolDetailTypes.FbIn:
                            case CustomizableLogicInOutControl.SymbolDetailTypes.FbOut:
                                inoutNo = inoutControl.FbInOutNo;
                                break;
                            case CustomizableLogicInOutControl.SymbolDetailTypes.In:
                            case CustomizableLogicInOutControl.SymbolDetailTypes.Out:
                                inoutNo = inoutControl.StepNo;
                                break;
                            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn:
                            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut:
                            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn:
                            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut:
                                inoutNo = inoutControl.ConnectNo;
                                break;

                        }
                        inoutDetailTypes = inoutControl.SymbolDetailType;
                    }
                    break;
                case CustomizableLogicTabSymbolItem.Types.FB:
                case CustomizableLogicTabSymbolItem.Types.Step:
                    // FB and Step items must be step controls. If this cast fails, the method
                    // returns and nothing is added.
                    CustomizableLogicStepControl stepControl = symbolControlTarget as CustomizableLogicStepControl;
                    if (stepControl != null)
                    {
                        priority = stepControl.Priority;
                        stepNoUser = stepControl.StepNoUserAssign;
                        stepNoAuto = stepControl.StepNo;
                        fix = stepControl.StepNoFixed;
                        CustomizableLogicLogicControl logicControl = stepControl as CustomizableLogicLogicControl;
                        if (logicControl != null)
                        {
                            // Only logic controls carry a custom property type, so function block
                            // items keep null here.
                            logicCustomPropertyType = logicControl.Setting.CustomPropertyType;
                        }
                    }
                    else
                    {
                        return;
                    }
                    break;
            }


            // Branch items reach this point with all the defaults above. Only their tab, canvas,
            // control and default step number carry information.
            CustomizableLogicTabSymbolItem listItem = new CustomizableLogicTabSymbolItem(nIndex, objectType, tabPage, fBtabPage, CanvasControl, symbolControl,
                                                                                       stepNoDefault2, stepNoAuto, priority, stepNoUser, fix, autoAssginPass,
                                                                                       logicCustomPropertyType, inoutDetailTypes, inoutNo, inoutMoveSymbolControl);

            m_tabSymbolList.Add(listItem);

        }

        /// <summary>
        /// ロジック連結図操作用リストからロジック連結図操作用クラスへ
        /// </summary>
        /// <returns>ロジック連結図操作用クラス</returns>
        public CustomizableLogicAssignList GetAssignList()
        {
            CustomizableLogicAssignList ret = new CustomizableLogicAssignList();
            for (int nCtr = 0; nCtr < m_tabSymbolList.Count; nCtr++)
            {
                CustomizableLogicStepControl stepControl = m_tabSymbolList[nCtr].SymbolControl as CustomizableLogicStepControl;
                // Tab moves, whose symbol is null, and step controls are passed on. Any other
                // symbol is skipped.
                if (m_tabSymbolList[nCtr].SymbolControl == null || stepControl != null)
                {
                    bool bRetun = false;
                    // Only the two Return kinds set the return flag. Forward tab moves and symbols
                    // pass false.
                    if (m_tabSymbolList[nCtr].ObjectType == CustomizableLogicTabSymbolItem.Types.FBTabReturn || m_tabSymbolList[nCtr].ObjectType == CustomizableLogicTabSymbolItem.Types.ProgramTabReturn)
                    {
                        bRetun = true;
                    }
                    // For tab moves stepControl is null, so the assign list receives a tab page
                    // with no control.
                    ret.Add(m_tabSymbolList[nCtr].TabPage, stepControl, bRetun, m_tabSymbolList[nCtr].StepNoDefault);
                }
            }
            return (ret);
        }

        /// <summary>
        /// リスト要素に対応するシンボルのファンクションブロック配置タブページを設定する
        /// </summary>
        /// <param name="symbolControl">対象シンボル</param>
        /// <param name="functionBlockTabPage">ファンクションブロックタブページ</param>
        public void SetFBSymbolToTabpage(CustomizableLogicSymbolControl symbolControl, CustomizableLogicFunctionBlockTabPage functionBlockTabPage)
        {
            for (int nCtr = 0; nCtr < m_tabSymbolList.Count; nCtr++)
            {
                // Only the first item holding this control receives the tab. Later duplicates of
                // the same control are left unchanged.
                if (symbolControl == m_tabSymbolList[nCtr].SymbolControl)
                {
                    m_tabSymbolList[nCtr].FBTabPage = functionBlockTabPage;
                    break;
                }
            }
        }

        /// <summary>
        /// ファンクションブロック配置タブページからリスト要素に対応するシンボルを返す
        /// </summary>
        /// <param name="functionBlockTabPage">ファンクションブロックタブページ</param>
        /// <returns>ファンクションブロックコントロール</returns>
        public CustomizableLogicFunctionBlockControl GetFBSymbolByTabpage(CustomizableLogicTabPage functionBlockTabPage)
        {

            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                // Matches the first item whose FBTabPage is this tab. The result is null when
                // nothing matches or that item's symbol is not a function block control.
                if (functionBlockTabPage == symbolItem.FBTabPage)
                {
                    return (symbolItem.SymbolControl as CustomizableLogicFunctionBlockControl);
                }
            }

            return (null);
        }

        /// <summary>
        /// シンボルに対応する配置タブページを返す
        /// </summary>
        /// <param name="symbolControl">シンボルコントロール</param>
        /// <returns>タブページ</returns>
        public CustomizableLogicTabPage GetTabpageBySymbol(CustomizableLogicSymbolControl symbolControl)
        {
            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                // Returns the tab of the first item holding this control, or null when the control
                // was never recorded.
                if (symbolControl == symbolItem.SymbolControl)
                {
                    return (symbolItem.TabPage);
                }
            }
            return (null);
        }

        /// <summary>
        /// シンボルに対応する配置キャンバスコントロールを返す
        /// </summary>
        /// <param name="symbolControl">シンボルコントロール</param>
        /// <returns>キャンバスコントロール</returns>
        public CustomizableLogicCanvasControl GetCanvasBySymbol(CustomizableLogicSymbolControl symbolControl)
        {
            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                // Returns the canvas of the first item holding this control, or null when the
                // control was never recorded.
                if (symbolControl == symbolItem.SymbolControl)
                {
                    return (symbolItem.Canvas);
                }
            }
            return (null);
        }

        /// <summary>
        /// 入出力記号のリストを得る
        /// </summary>
        /// <param name="symbolDetailTypes">シンボル詳細種類</param>
        /// <param name="nInOutNo">入出力番号</param>
        /// <returns></returns>
        public List<CustomizableLogicInOutControl> GetInOutSymbolList(CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes, int nInOutNo)
        {
            List<CustomizableLogicInOutControl> inoutSymbolList = new List<CustomizableLogicInOutControl>();

            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                if (symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut)
                {
                    // Searches every tab. The detail type is nullable, so items without one never
                    // match. The number compared is the one copied at add time, not the control's
                    // current number.
                    if (symbolItem.InOutDetailTypes == symbolDetailTypes && symbolItem.InOutNo == nInOutNo)
                    {
                        inoutSymbolList.Add(symbolItem.SymbolControl as CustomizableLogicInOutControl);
                    }
                }
            }
            return (inoutSymbolList);
        }

        /// <summary>
        /// 登録記号リストを返す
        /// </summary>
        /// <param name="tabPage">タブ</param>
        /// <returns></returns>
        public List<CustomizableLogicSymbolControl> GetSymbolByTabpage(CustomizableLogicTabPage tabPage)
        {
            List<CustomizableLogicSymbolControl> stepSymbolList = new List<CustomizableLogicSymbolControl>();

            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                if (symbolItem.SymbolControl != null)
                {
                    // Collects only placed symbols, meaning FB, Step, InOut and Branch items on
                    // exactly this tab, in insertion order. Tab-move items have a null symbol and
                    // are excluded by the check above.
                    if (symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.FB ||
                        symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.Step ||
                        symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut ||
                        symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.Branch)
                    {
                        if (tabPage == symbolItem.TabPage)
                        {
                            stepSymbolList.Add(symbolItem.SymbolControl);
                        }
                    }
                }
            }

            return (stepSymbolList);
        }

        /// <summary>
        /// FBの入出力記号のリストを得る
        /// </summary>
        /// <param name="symbolDetailTypes">シンボル詳細種類</param>
        /// <param name="nInOutNo">入出力番号</param>
        /// <param name="tabPage">タブ</param>
        /// <returns></returns>
        public List<CustomizableLogicInOutControl> GetInOutSymbolListInFB(CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes, int nInOutNo, CustomizableLogicTabPage tabPage)
        {
            List<CustomizableLogicInOutControl> inoutSymbolList = new List<CustomizableLogicInOutControl>();



            // Only function block tabs are searched. Any other tab, including null, gives an empty
            // list.
            if (tabPage is CustomizableLogicFunctionBlockTabPage)
            {
                foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
                {
                    if (symbolItem.TabPage == tabPage)
                    {
                        if (symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut)
                        {
                            // Matches on the detail type and number copied when the item was
                            // added.
                            if (symbolItem.InOutDetailTypes == symbolDetailTypes && symbolItem.InOutNo == nInOutNo)
                            {
                                inoutSymbolList.Add(symbolItem.SymbolControl as CustomizableLogicInOutControl);
                            }
                        }
                    }
                }
            }

            return (inoutSymbolList);
        }

        /// <summary>
        /// ステップ記号のリストを返す
        /// </summary>
        /// <param name="tabPage">タブ</param>
        /// <returns></returns>
        public List<CustomizableLogicStepControl> GetStepByTabpage(CustomizableLogicTabPage tabPage)
        {
            List<CustomizableLogicStepControl> stepSymbolList = new List<CustomizableLogicStepControl>();

            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                if (symbolItem.SymbolControl != null)
                {
                    // Only FB and Step items count as step symbols here; branches and in/out
                    // symbols are left out.
                    if (symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.FB ||
                        symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.Step)
                    {
                        if (tabPage == symbolItem.TabPage)
                        {
                            // FB and Step items were added only after a successful cast to
                            // CustomizableLogicStepControl, which this cast relies on.
                            stepSymbolList.Add(symbolItem.SymbolControl as CustomizableLogicStepControl);
                        }
                    }
                }
            }

            return (stepSymbolList);
        }

        /// <summary>
        /// ネストされたタブのシンボルのリストを返す
        /// </summary>
        /// <param name="tabPage">タブページ</param>
        /// <returns>ネストされたタブのシンボルのリスト</returns>
        public List<CustomizableLogicStepControl> GetStepTargetTabNest(CustomizableLogicTabPage tabPage)
        {

            List<CustomizableLogicStepControl> symbolList = new List<CustomizableLogicStepControl>();
            List<CustomizableLogicStepControl> newSymbolList = new List<CustomizableLogicStepControl>();

            // The symbols placed directly on the tab come first. Then, for each function block in
            // that order, come the symbols of its child tab and their own nested tabs, depth
            // first. For example, tab A holds step S1 and block F1, and F1's tab holds S2: the
            // result is S1, F1, S2.
            symbolList = GetStepByTabpage(tabPage);
            foreach (CustomizableLogicStepControl stepControl in symbolList)
            {
                if (stepControl is CustomizableLogicFunctionBlockControl)
                {
                    CustomizableLogicTabPage childTabPage = CustomizableLogicFunc.GetFunctionBlockTabPageFromStepControl(stepControl);
                    // A block with no child tab found contributes only itself.
                    if (childTabPage != null)
                    {
                        newSymbolList.AddRange(GetStepTargetTabNest(childTabPage));
                    }
                }
            }
            foreach (CustomizableLogicStepControl stepControl in newSymbolList)
            {
                symbolList.Add(stepControl);
            }

            return (symbolList);
        }

        /// <summary>
        /// ステップ記号の固定Noを返す
        /// </summary>
        /// <param name="tabPage">タブ</param>
        /// <param name="nStepNoDefault">対象ステップNo</param>
        /// <returns></returns>
        public List<CustomizableLogicStepControl> GetStepTargetTab(CustomizableLogicTabPage tabPage, int nStepNoDefault)
        {

            List<CustomizableLogicStepControl> stepTargetTabList = new List<CustomizableLogicStepControl>();
            List<CustomizableLogicStepControl> stepSymbolList = new List<CustomizableLogicStepControl>();

            // Function block tabs are searched together with their nesting. For any other tab, the
            // tab is not used as a filter, and every FB and Step item in the whole list is taken.
            if (tabPage is CustomizableLogicFunctionBlockTabPage)
            {
                stepSymbolList = GetStepTargetTabNest(tabPage);
            }
            else
            {
                foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
                {
                    if (symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.FB ||
                        symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.Step)
                    {
                        stepSymbolList.Add(symbolItem.SymbolControl as CustomizableLogicStepControl);
                    }
                }
            }

            foreach (CustomizableLogicStepControl stepControl in stepSymbolList)
            {
                int nStepNo = GetSymbolDefaultStepNo(stepControl);
                // Keeps symbols whose default step number is positive or -1.
                // GetSymbolDefaultStepNo also returns -1 for a control not in the list, so such
                // controls are kept as well. For example, defaults 0, 3 and -1 keep only the last
                // two.
                if (nStepNo > 0 || nStepNo == -1)
                {
                    stepTargetTabList.Add(stepControl);
                }
            }
            return (stepTargetTabList);
        }

        /// <summary>
        /// 記号コントロールの規定値のStepNoを返す
        /// </summary>
        /// <param name="stepControl">記号コントロール</param>
        /// <returns>StepNo</returns>
        public int GetSymbolDefaultStepNo(CustomizableLogicStepControl stepControl)
        {
            // Returns the first matching item's default, or -1 when the control is not in the
            // list. The caller cannot tell this apart from a stored default of -1.
            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                if (stepControl == symbolItem.SymbolControl)
                {
                    return (symbolItem.StepNoDefault);
                }
            }
            // A return of -1 passes the filter in GetStepTargetTab.
            return (-1);
        }

        /// <summary>
        /// 指定ステップ番号に固定された記号コントロールを返す
        /// </summary>
        /// <param name="nStepNoAuto">記号コントロールの規定値のStepNo</param>
        /// <param name="tabPage">タブ</param>
        /// <returns>記号コントロール</returns>
        public CustomizableLogicStepControl GetFixedSymbolTargetTab(int nStepNoAuto, CustomizableLogicTabPage tabPage)
        {
            List<CustomizableLogicStepControl> stepSymbolTargetTabList = GetStepTargetTab(tabPage, 0);

            foreach (CustomizableLogicStepControl stepControl in stepSymbolTargetTabList)
            {
                // Reads the controls' current properties. The symbol must be fixed, and its
                // user-assigned number must equal nStepNoAuto; a user-assigned number of -1 never
                // matches, even when -1 is asked for.
                if (stepControl.StepNoUserAssign != -1 && stepControl.StepNoUserAssign == nStepNoAuto && stepControl.StepNoFixed == true)
                {
                    return (stepControl);
                }
            }
            return (null);
        }

        /// <summary>
        /// 指定優先度以上の固定されていない記号コントロールのリストを返す
        /// </summary>
        /// <param name="priorityNo">記号コントロールのStepNo（Priority）</param>
        /// <param name="tabPage">タブ</param>
        /// <returns>記号コントロールのリスト</returns>
        public List<CustomizableLogicStepControl> GetPrioritySymbolTargetTab(int priorityNo, CustomizableLogicTabPage tabPage)	// 1プログラムタブ内
        {
            List<CustomizableLogicStepControl> prioritySymbolTargetTabList = new List<CustomizableLogicStepControl>();
            List<CustomizableLogicStepControl> stepSymbolTargetTabList = new List<CustomizableLogicStepControl>();
            stepSymbolTargetTabList = GetStepTargetTab(tabPage, 0);
            foreach (CustomizableLogicStepControl stepControl in stepSymbolTargetTabList)
            {
                // Takes unfixed symbols whose current priority is at least priorityNo, ignoring
                // priority -1. For example, priorityNo 3 with priorities 2, 3, 5 and -1 keeps
                // those with 3 and 5.
                if (stepControl.Priority != -1 && stepControl.Priority >= priorityNo && stepControl.StepNoFixed == false)
                {
                    prioritySymbolTargetTabList.Add(stepControl);
                }
            }
            return (prioritySymbolTargetTabList);
        }

        /// <summary>
        /// FB記号の個別入出力記号のカウントを返す
        /// </summary>
        /// <param name="symbolDetailTypes">シンボル詳細種類</param>
        /// <param name="nFbInOutNo">入出力番号</param>
        /// <param name="tabPage">FBタブ</param>
        /// <returns></returns>
        public int GetTargetInOutFbCount(CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes, int nFbInOutNo, CustomizableLogicTabPage tabPage)
        {
            // Counts in/out symbols with the given detail type and function block in/out number. A
            // null tab counts across all tabs.
            int count = 0;

            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                if (symbolItem.SymbolControl != null)
                {
                    if (symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut)
                    {
                        // AddTabSymbol gives the InOut kind only to CustomizableLogicInOutControl
                        // symbols, and the comparison below dereferences this cast without a
                        // check.
                        CustomizableLogicInOutControl inOutControl = symbolItem.SymbolControl as CustomizableLogicInOutControl;

                        // Reads the control's current detail type and number rather than the copy
                        // kept in the item.
                        if (inOutControl.SymbolDetailType == symbolDetailTypes && inOutControl.FbInOutNo == nFbInOutNo)
                        {
                            if (tabPage == null || symbolItem.TabPage == tabPage)
                            {
                                count++;
                            }
                        }
                    }
                }
            }
            return (count);
        }

        /// <summary>
        /// 出力数を得る
        /// </summary>
        /// <returns></returns>
        public int GetOutCount()
        {
            int count = 0;

            // Counts symbols whose current detail type is Out, across every tab in the list.
            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                if (symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut)
                {
                    CustomizableLogicInOutControl inOutControl = symbolItem.SymbolControl as CustomizableLogicInOutControl;

                    if (inOutControl != null)
                    {
                        if (inOutControl.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out)
                        {
                            count++;
                        }
                    }
                }
            }
            return (count);
        }

        /// <summary>
        /// 送受信の記号のカウントを返す
        /// </summary>
        /// <param name="symbolDetailTypes">シンボル詳細種類</param>
        /// <param name="nConnectNo">入出力番号</param>
        /// <param name="tabPage">FBタブ</param>
        /// <returns></returns>
        public int GetTargetInOutLinkCount(CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes, int nConnectNo, CustomizableLogicTabPage tabPage)
        {
            int count = 0;

            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                if (symbolItem.SymbolControl != null)
                {
                    if (symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut)
                    {
                        CustomizableLogicInOutControl inOutControl = symbolItem.SymbolControl as CustomizableLogicInOutControl;

                        // Same counting as GetTargetInOutFbCount, but it matches ConnectNo, the
                        // number shared by link symbols. A null tab counts across all tabs.
                        if (inOutControl.SymbolDetailType == symbolDetailTypes && inOutControl.ConnectNo == nConnectNo)
                        {
                            if (tabPage == null || symbolItem.TabPage == tabPage)
                            {
                                count++;
                            }
                        }
                    }
                }
            }
            return (count);
        }

        /// <summary>
        /// ステップ記号の重複するステップ番号を返す
        /// </summary>
        /// <returns></returns>
        public int GetStepNoDoubling()
        {
            // -1 is returned when no two logic symbols share a step number. The scan compares
            // every pair, so its work grows with the square of the list length.
            int nStepNo = -1;

            foreach (CustomizableLogicTabSymbolItem symbolItem1 in m_tabSymbolList)
            {
                // 対象の記号
                if (symbolItem1.ObjectType == CustomizableLogicTabSymbolItem.Types.Step)
                {
                    CustomizableLogicLogicControl logicControl1 = symbolItem1.SymbolControl as CustomizableLogicLogicControl;
                    // Logic symbols with step number -1 are skipped as the first of a pair. A
                    // match below therefore never reports -1.
                    if (logicControl1 != null && logicControl1.StepNo != -1)
                    {
                        foreach (CustomizableLogicTabSymbolItem symbolItem2 in m_tabSymbolList)
                        {
                            // 対象の記号
                            if (symbolItem2.ObjectType == CustomizableLogicTabSymbolItem.Types.Step)
                            {
                                CustomizableLogicLogicControl logicControl2 = symbolItem2.SymbolControl as CustomizableLogicLogicControl;
                                if (logicControl2 != null)
                                {
                                    // Pairs are compared by reference, so the same control
                                    // recorded twice is not reported as a duplicate.
                                    if (logicControl1 != logicControl2)
                                    {
                                        if (logicControl1.StepNo == logicControl2.StepNo)
                                        {
                                            // Returns at the first pair found in list order. For
                                            // example, logic symbols numbered 1, 2, 2 and 4, 4
                                            // give 2.
                                            return (logicControl1.StepNo);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return (nStepNo);
        }

        /// <summary>
        /// バイナリーファイル判別用ロジック記号ステップ番号取得
        /// </summary>
        /// <param name="tabPage">リスト</param>
        /// <returns></returns>
        public bool IsLogicTargeTab(CustomizableLogicTabPage tabPage)	// 1プログラムタブ内
        {
            // Uses the same candidate set as GetStepTargetTab. For a tab that is not a function
            // block tab, that means logic symbols anywhere in the list.
            List<CustomizableLogicStepControl> stepSymbolList = GetStepTargetTab(tabPage, 0);

            foreach (CustomizableLogicStepControl stepControl in stepSymbolList)
            {
                if (stepControl is CustomizableLogicLogicControl)
                {
                    return (true);
                }
            }
            return (false);
        }
        /// <summary>
        /// バイナリーファイル判別用制御記号ステップ番号取得
        /// </summary>
        /// <param name="tabPage">リスト</param>
        /// <returns></returns>
        public bool IsSymbolTargeTab(CustomizableLogicTabPage tabPage)	// 1プログラムタブ内
        {
            // Returns true when any FB, logic, in/out or branch symbol is placed directly on this
            // tab. Nested function block tabs are not searched.
            List<CustomizableLogicSymbolControl> symbolList = GetSymbolByTabpage(tabPage);

            foreach (CustomizableLogicSymbolControl symbol in symbolList)
            {
                if (symbol is CustomizableLogicLogicControl ||
                    symbol is CustomizableLogicFunctionBlockControl ||
                    symbol is CustomizableLogicInOutControl ||
                    symbol is CustomizableLogicBranchControl)
                {
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// ロジック記号が存在するか
        /// </summary>
        /// <returns></returns>
        public bool IsLogic()
        {
            // Checks the whole list regardless of tab. Any Step item counts.
            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                // 対象の記号
                if (symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.Step)
                {
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// 特殊機能設定（機能コード書込）の特殊機能コードが重複していないか
        /// </summary>
        /// <returns></returns>
        public bool IsLogicSpecialWriteFuncCodeDoubling(string strFunctionCode)
        {
            int nCount = 0;

            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                // 対象の記号
                if (symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.Step)
                {
                    // The property type comes from the copy taken when the item was added, while
                    // the code compared below is read from the control now.
                    if (symbolItem.LogicCustomPropertyType == CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite)
                    {
                        CustomizableLogicLogicControl logic = symbolItem.SymbolControl as CustomizableLogicLogicControl;
                        if (logic != null)
                        {
                            if (logic.SpecialFunctionCode == strFunctionCode)
                            {
                                nCount++;
                            }
                        }
                    }
                }
            }

            // True means at least two function-code-write blocks use the same code. One match or
            // none gives false.
            if (nCount >= 2)
            {
                return (true);
            }

            return (false);

        }

        /// <summary>
        /// 特殊機能設定（変換）が重複していないか
        /// </summary>
        /// <returns></returns>
        public bool IsLogicSpecialConversionDoubling()
        {
            int nCount = 0;

            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                // 対象の記号
                if (symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.Step)
                {
                    // Counts every conversion block in the list, whatever its settings. Two or
                    // more give true.
                    if (symbolItem.LogicCustomPropertyType == CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion)
                    {
                        CustomizableLogicLogicControl logic = symbolItem.SymbolControl as CustomizableLogicLogicControl;
                        if (logic != null)
                        {
                            nCount++;
                        }
                    }
                }
            }

            if (nCount >= 2)
            {
                return (true);
            }

            return (false);

        }

        /// <summary>
        /// 特定ブロックが指定数以上使用されているか
        /// </summary>
        /// <returns></returns>
        public bool IsLogicDoubling(string strFunctionCode, int nCount)
        {
            int count = 0;

            foreach (CustomizableLogicTabSymbolItem symbolItem in m_tabSymbolList)
            {
                // 対象の記号
                if (symbolItem.ObjectType == CustomizableLogicTabSymbolItem.Types.Step)
                {
                    CustomizableLogicLogicControl logic = symbolItem.SymbolControl as CustomizableLogicLogicControl;
                    if (logic != null)
                    {
                        // Compares the logic block's Setting.No with the given code using ordinal
                        // string equality.
                        if (logic.Setting.No == strFunctionCode)
                        {
                            count++;
                        }
                    }

                }
            }

            // A threshold of 0 or less gives true even with no matches. For example, nCount 2 with
            // three matching blocks gives true, and with one block gives false.
            if (count >= nCount)
            {
                return (true);
            }

            return (false);

        }
        #endregion メソッド_public
    }
    #endregion 型定義 - ロジック連結図操作用クラス - class CustomizableLogicTabSymbolList
}
