/*
 * Shows a function block as a symbol on the logic canvas. The symbol keeps its own copy of the
 * block's info: name, IN and OUT counts, explanation and master GUID. It binds to a function block
 * tree node and subscribes to that node's info-change event, so that edits to the block recopy the
 * info and rebuild the connectors and bitmap. The image is drawn into a bitmap in this order: the
 * body, then the name or a lock image, then the IN/OUT stubs, the step number and any monitor
 * values. When saved, the symbol writes the node's relative path and the info; when loaded, it
 * rebinds by that path or by master GUID. On copy it captures the node's layout XML, and on paste
 * it adds a new block to the tree from that XML. For monitoring, each OUT is mapped to the block's
 * inner OUT control, and the monitor codes of whatever is connected there are borrowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Xml;


namespace ALRIRIO
{
    /// <summary>ファンクションブロック記号コントロールクラス  </summary>
    public class CustomizableLogicFunctionBlockControl : CustomizableLogicStepControl, ICustomizableLogicFunctionBlock
    {
        #region 定数(public)

        /// <summary>内部タイプ</summary>
        public const string INNER_TYPE = "FunctionBlock";

        #endregion

        #region 定数(private)

        /// <summary>XMLタグ - ノード相対パス</summary>
        private const string XML_TAG_NODE_RELATIVE_PATH = "RelativePath";

        /// <summary>ディレクトリ探索列挙子リストインデックス - WA00</summary>
        private const int INDEX_MONITOR_WA00 = 0;
        /// <summary>ディレクトリ探索列挙子リストインデックス - WA04</summary>
        private const int INDEX_MONITOR_WA04 = 1;

        #endregion
        #region 変数(private)

        /// <summary>ファンクションブロックノード</summary>
        private CustomizableLogicFunctionBlockNode m_tvnFunctionBlock = null;
        /// <summary>ファンクションブロック情報</summary>
        private CustomizableLogicFunctionBlockInfo m_fbInfo = new CustomizableLogicFunctionBlockInfo(false);
        /// <summary>ソース</summary>
        private StringBuilder m_source = null;
        /// <summary>マスターFBの相対パス</summary>
        private string m_strMasterFbRelativePath = string.Empty;

        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        /// <param name="fbInfo">ファンクションブロック情報</param>
        public CustomizableLogicFunctionBlockControl(CustomizableLogicFunctionBlockInfo fbInfo)
            : base()
        {
            // ファンクションブロック情報をコピー(1回目)
            m_fbInfo.CopyFrom(fbInfo);
        }

        #endregion

        #region プロパティ(public)
        #region ファンクションブロックノード

        /// <summary>ファンクションブロックノードを取得・設定します。</summary>
        public CustomizableLogicFunctionBlockNode FunctionBlockNode
        {
            get
            {
                // Holds null while no node is bound, for example after a failed path lookup on
                // load or after Dispose.
                return m_tvnFunctionBlock;
            }
            set
            {
                // Assigning goes through SetFunctionBlockNode, so a non-null node also
                // resubscribes the change event, recopies the info and re-runs Initialize;
                // assigning null only unhooks the old node.
                SetFunctionBlockNode(value);
            }
        }
        #endregion
        #region ファンクションブロックページ

        /// <summary>ファンクションブロックページを取得します。</summary>
        public CustomizableLogicFunctionBlockTabPage FunctionBlockTabPage
        {
            get
            {
                // Yields null both when no node is bound and when the node's tab page is not a
                // function block tab page, because of the "as" cast below; every caller in this
                // class checks for null before use.
                if (m_tvnFunctionBlock == null)
                {
                    return null;
                }
                else
                {
                    return (m_tvnFunctionBlock.CustomizableLogicTabPage as CustomizableLogicFunctionBlockTabPage);
                }
            }
        }
        #endregion
        #region ファンクションブロック名

        /// <summary>ファンクションブロック名を取得・設定します。</summary>
        public string FunctionBlockName
        {
            get
            {
                return m_fbInfo.Name;
            }
            set
            {
                m_fbInfo.Name = value;
            }
        }
        #endregion
        #region IN数

        /// <summary>IN数を取得・設定します。</summary>
        public int FunctionBlockInCount
        {
            get
            {
                return m_fbInfo.InCount;
            }
            set
            {
                m_fbInfo.InCount = value;
            }
        }
        #endregion
        #region OUT数

        /// <summary>OUT数を取得・設定します。</summary>
        public int FunctionBlockOutCount
        {
            get
            {
                return m_fbInfo.OutCount;
            }
            set
            {
                m_fbInfo.OutCount = value;
            }
        }
        #endregion
        #region 説明

        /// <summary>説明を取得・設定します。</summary>
        public string FunctionBlockExplanation
        {
            get
            {
                return m_fbInfo.Explanation;
            }
            set
            {
                m_fbInfo.Explanation = value;
            }
        }
        #endregion
        #region シンボル名

        /// <summary>シンボル名を取得します。</summary>
        public override string SymbolName
        {
            get
            {
                if (m_fbInfo == null)
                {
                    return string.Empty;
                }
                else
                {
                    // When an ancestor of the block's tab page is locked, the real block name is
                    // hidden and the resource text for a locked block is shown instead.
                    if (FunctionBlockTabPage != null && FunctionBlockTabPage.IsAncestorLocked)
                    {
                        return CustomizableLogicResources.Locked_FB;
                    }
                    else
                    {
                        return m_fbInfo.Name;
                    }
                }
            }
        }
        #endregion
        #region モニタ対象サポートフラグ

        /// <summary>モニタ対象サポートフラグを取得します。</summary>
        public override bool IsSupportMonitorSelect
        {
            get
            {
                // Monitor selection is offered only for blocks with at least one OUT, because the
                // monitor values are read per OUT connector.
                return (m_fbInfo != null) && (1 <= m_fbInfo.OutCount);
            }
        }
        #endregion
        #region プロパティサポートフラグ

        /// <summary>プロパティサポートフラグを取得します。</summary>
        public override bool IsSupportProperty
        {
            get
            {
                return true;
            }
        }
        #endregion
        #endregion
        #region プロパティ(protected)
        #region 内部タイプ

        /// <summary>内部タイプを取得します。</summary>
        protected override string InnerType
        {
            get
            {
                return INNER_TYPE;
            }
        }
        #endregion
        #region ステップNo.ラベルサイズ

        /// <summary>ステップNo.ラベルサイズを取得します。</summary>
        protected override Size StepNoLabelSize
        {
            get
            {
                return CustomizableLogicDef.FUNCTION_BLOCK_SYMBOL_STEP_NO_SIZE;
            }
        }
        #endregion
        #region ステップNo.テキスト

        /// <summary>ステップNo.テキストを取得します。</summary>
        protected override string StepNoText
        {
            get
            {
                string str = string.Empty;

                // Three cases decide the label. Once the processing order is checked, the label
                // shows the step range assigned inside the block. Before that, a fixed step shows
                // the user-assigned number, and an unfixed step shows the priority. If the
                // relevant value is -1, the label stays empty.
                if (CheckCompleted)
                {
                    // 処理順確定
                    str = this.GetStepNoText();
                }
                else
                {
                    if (m_bStepNoFixed)
                    {
                        // ステップNo.確定
                        if (m_nStepNoUserAssign != -1)
                        {
                            // The range format is reused, with a blank/asterisk resource as the
                            // second value in place of an end number.
                            str = string.Format(CustomizableLogicResources.StepNoRange_Label_Format, m_nStepNoUserAssign, CustomizableLogicResources.Blank_Asterisk);
                        }
                    }
                    else
                    {
                        // ステップNo.未確定
                        if (m_nPriority != -1)
                        {
                            str = string.Format(CustomizableLogicResources.Priority_Label_Format, m_nPriority);
                        }
                    }
                }

                return str;
            }
        }
        #endregion
        #region ステップNo.ラベルフォント

        /// <summary>ステップNo.ラベルフォントを取得します。</summary>
        protected override CustomizableLogicFontManager StepNoLabelFont
        {
            get
            {
                return CustomizableLogicIni.LAYOUT.GetFbStepNoFont();
            }
        }
        #endregion
        #region 縦サイズ100%換算

        /// <summary>縦サイズ100%換算を取得します。</summary>
        private int Height100
        {
            get
            {
                // The taller of the IN and OUT counts sets the height, with a floor of 2 rows. For
                // example, IN 3 and OUT 1 give max(3,1,2)=3, so 20+20*2+20 = 80; a block with 0 or
                // 1 connectors is still 60 high.
                int nMaxCount = Math.Max(Math.Max(m_fbInfo.InCount, m_fbInfo.OutCount), 2);

                // Connector rows lie 20 apart starting at y=30 (see GetConnectPointY), so the last
                // row sits 10 above the bottom; with 3 rows the last line is at 70 of 80.
                return (20 + (20 * (nMaxCount - 1)) + 20);
            }
        }
        #endregion
        #region ボディ高さ

        /// <summary>ボディ高さを取得します。</summary>
        private int BoxHeight
        {
            get
            {
                // The body starts at y=20 (DrawBody), so subtracting 20 and two more pixels keeps
                // it inside the bitmap; at Height100 80 this gives 58, so the body spans y 20 to
                // 78.
                return (this.Height100 - 20 - 1 - 1);
            }
        }
        #endregion
        #region 名称(ファンクションブロック名)- 高さ

        /// <summary>名称(ファンクションブロック名)の高さを取得します。</summary>
        private int NameHeight
        {
            get
            {
                // Sizes the name label that starts at y=28; at Height100 80 it is 44 high, ending
                // at 72, inside the body's bottom edge at 78.
                return (this.Height100 - 16 - 20);
            }
        }
        #endregion
        #region ノード相対パス

        /// <summary>ノード相対パスを取得します。</summary>
        private string NodeRelativePath
        {
            get
            {
                if (m_tvnFunctionBlock == null)
                {
                    return string.Empty;
                }
                else
                {
                    return m_tvnFunctionBlock.RelativePath;
                }
            }
        }
        #endregion
        #region 相対パス

        /// <summary>相対パスを取得します。</summary>
        private string RelativePath
        {
            get
            {
                // A non-empty master FB path set by ChangeMasterFbRelativePath takes priority over
                // the bound node's own path; this value is what WriteXmlElement saves and what the
                // debug tooltip shows.
                if (string.IsNullOrEmpty(m_strMasterFbRelativePath))
                {
                    return this.NodeRelativePath;
                }
                else
                {
                    return m_strMasterFbRelativePath;
                }
            }
        }
        #endregion
        #endregion

        #region メソッド(public)
        #region GetFunctionBlockInOutControl - ファンクションブロックIN/OUT制御インスタンスを取得します。

        /// <summary>ファンクションブロックIN/OUT制御インスタンスを取得します。</summary>
        /// <param name="eConnectType">接続タイプ</param>
        /// <param name="nConnectIndex">接続番号(0始まり)</param>
        /// <returns>ファンクションブロックIN/OUT制御インスタンス</returns>
        public CustomizableLogicInOutControl GetFunctionBlockInOutControl(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex)
        {
            if (FunctionBlockTabPage != null)
            {
                Dictionary<int, CustomizableLogicInOutControl> dicFbInOutControl = null;
                // Only IN and OUT connect types map to a dictionary of the block's inner IN/OUT
                // controls; any other type returns null at once.
                switch (eConnectType)
                {
                    case CustomizableLogicConnectInfo.Types.In:
                        dicFbInOutControl = FunctionBlockTabPage.GetFunctionBlockInOutControlDictionary(CustomizableLogicDef.InOutTypes.In);
                        break;
                    case CustomizableLogicConnectInfo.Types.Out:
                        dicFbInOutControl = FunctionBlockTabPage.GetFunctionBlockInOutControlDictionary(CustomizableLogicDef.InOutTypes.Out);
                        break;
                    default:
                        return null;
                }
                // Connect indexes start at 0, but the inner IN/OUT controls are keyed from 1, so
                // connector 0 looks up key 1 and connector 2 looks up key 3.
                int nFbInOutControlIndex = nConnectIndex + 1;
                // A missing key, such as a connector beyond the inner controls that exist, falls
                // through to null rather than throwing.
                if (dicFbInOutControl != null && dicFbInOutControl.ContainsKey(nFbInOutControlIndex))
                {
                    return dicFbInOutControl[nFbInOutControlIndex];
                }
            }
            return null;
        }
        #endregion
        #region UpdateMasterFbNodeReference - マスターFBノードの参照を更新します。

        /// <summary>マスターFBノードの参照を更新します。</summary>
        public void UpdateMasterFbNodeReference()
        {
            if (this.TabPage != null && this.TabPage.ParentTabControl != null)
            {
                // Rebinds by master GUID through the parent tab control's template lookup; if no
                // template is found, the null result unhooks the current node and leaves the last
                // copied info in place.
                this.SetFunctionBlockNode(this.TabPage.ParentTabControl.FindMasterFbTemplateNode(m_fbInfo.MasterGuid));
            }
        }
        #endregion
        #region ChangeMasterFbRelativePath - マスターFBの相対パスを変更します。

        /// <summary>マスターFBの相対パスを変更します。</summary>
        /// <param name="tvnMasterFbReference">マスターFB参照ノード</param>
        public void ChangeMasterFbRelativePath(CustomizableLogicMasterFbNode tvnMasterFbReference)
        {
            // Looks for the child whose GUID matches this block's master GUID under the given
            // reference node; if none matches, the override is cleared so RelativePath falls back
            // to the bound node's path.
            CustomizableLogicMasterFbNode tvnChildMasterFbReference = tvnMasterFbReference.FindChildNode(m_fbInfo.MasterGuid);
            if (tvnChildMasterFbReference != null)
            {
                m_strMasterFbRelativePath = tvnChildMasterFbReference.RelativePath;
            }
            else
            {
                m_strMasterFbRelativePath = string.Empty;
            }
        }
        #endregion
        #region GetUsedMasterFbNode - 使用したマスターFBノードを取得します。

        /// <summary>使用したマスターFBノードを取得します。</summary>
        public CustomizableLogicMasterFbNode GetUsedMasterFbNode()
        {
            CustomizableLogicMasterFbNode tvnMasterFb = null;
            if (this.TabPage != null)
            {
                // Gives a result only when this symbol sits on a tab page whose tree node is a
                // master FB node; otherwise null.
                tvnMasterFb = this.TabPage.CustomizableLogicTreeNode as CustomizableLogicMasterFbNode;
            }
            return tvnMasterFb;
        }
        #endregion
        #region Initialize - 初期化します。

        /// <summary>初期化します。</summary>
        public override void Initialize()
        {
            // Width is fixed at 120 at 100% scale, while the height follows the IN/OUT counts, so
            // Initialize must run again whenever those counts change.
            this.Draggable.Scale100Width = 120;
            this.Draggable.Scale100Height = this.Height100;

            // The view size is the 100% size scaled to the current display scale.
            this.Size = CustomizableLogicFunc.Convert_ViewPoint(this.Draggable.Scale100Size, this.DisplayScale);
            // The connectors must be built before LoadImage, because DrawFunctionBlock draws one
            // stub per entry in m_inList and m_outList.
            this.CreateConnector();
            this.LoadImage();
        }
        #endregion
        #region ShowPropertyDialog - プロパティダイアログを表示します。

        /// <summary>プロパティダイアログを表示します。</summary>
        public override void ShowPropertyDialog()
        {
            using (CustomizableLogicFunctionBlockPropertyDialog dlg = new CustomizableLogicFunctionBlockPropertyDialog(this))
            {
                // The dialog is opened read-only from the symbol; the using block disposes it
                // after it closes.
                dlg.ReadOnly = true;
                dlg.ShowDialog();
            }
        }
        #endregion
        #region CreateClone - 複製を作成します。

        /// <summary>複製を作成します。</summary>
        /// <returns>複製</returns>
        public override CustomizableLogicSymbolControl CreateClone()
        {
            // The constructor copies m_fbInfo into the clone's own info object, so the clone does
            // not share this symbol's info instance.
            CustomizableLogicFunctionBlockControl clone = new CustomizableLogicFunctionBlockControl(m_fbInfo);

            if (m_tvnFunctionBlock != null)
            {
                // CopyPasteMode sets the global copy/paste flag for the duration of the layout
                // capture, and its Dispose clears the flag again even if GetLayoutXml throws.
                using (new CustomizableLogicFunctionBlockControl.CopyPasteMode())
                {
                    // The captured layout XML is what OnAfterPaste later passes to
                    // AddFunctionBlock to create the pasted block's contents.
                    clone.m_source = m_tvnFunctionBlock.GetLayoutXml();
                }
            }
            else
            {
                // With no bound node, the clone receives the same StringBuilder reference this
                // symbol holds, which may itself be null.
                clone.m_source = m_source;
            }

            return clone;
        }
        #endregion
        #region ShowCompareResult - コンペア結果を表示します。

        /// <summary>コンペア結果を表示します。</summary>
        public override void ShowCompareResult()
        {
            if (FunctionBlockTabPage != null)
            {
                // The difference flag is taken from whether any symbol inside the block's tab page
                // differs, so a block is marked when its contents differ. Without a tab page, no
                // compare result is shown at all.
                CompareDifference = FunctionBlockTabPage.IsCompareDifferenceSymbolExists();
                base.ShowCompareResult();
            }
        }
        #endregion
        #region IsSeatchTarget - 検索対象かどうかを取得します。

        /// <summary>検索対象かどうかを取得する</summary>
        /// <param name="search">検索対象</param>
        /// <param name="strResultString">[OUT] 検索一覧表示文字列</param>
        /// <returns>検索対象かどうか</returns>
        public override bool IsSeatchTarget(ICustomizableLogicSearch search, out string strResultString)
        {
            // Matches from the base class, such as the step number, win first and keep the result
            // string the base set.
            if (base.IsSeatchTarget(search, out strResultString))
            {
                return true;
            }

            // The block name is searched only when logic-name search is enabled; on a match, the
            // name itself becomes the list text.
            if (search.IsSearchLogicName && (m_fbInfo != null && CustomizableLogicFunc.SearchString(m_fbInfo.Name, search.SearchString)))
            {
                strResultString = m_fbInfo.Name;
                return true;
            }

            return false;
        }
        #endregion
        #region CollectMonitorFunctionCode - モニタ制御コードを収集します。

        /// <summary>モニタ制御コードを収集します。</summary>
        /// <param name="monitorFuncCodeMng">モニタファンクションコードマネージャ</param>
        /// <returns>成功したか</returns>
        public override bool CollectMonitorFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            // A symbol whose deletion may still be undone is left out of monitoring, and success
            // is reported without touching the code list.
            if (IsPossibleUndoDeleted)
            {
                // ファンクションブロックの削除が起こりうるケースは、モニタ対象にならない
                try
                {
                }
                catch
                {
                }

                return true;
            }

            // Two code slots are reserved per OUT connector, one for the WA00 code and one for the
            // WA04 code, filled by SetMonitorFunctionCode at 2*index and 2*index+1.
            m_monitorFuncCodeList.Clear(m_outList.Count * 2);

            foreach (CustomizableLogicConnectInfo connectInfo in m_outList)
            {
                // Each OUT entry has Type Out (set in SetConnectPoint), so this resolves the
                // block's inner OUT control with the same index plus one.
                CustomizableLogicInOutControl fbOutControl = this.GetFunctionBlockInOutControl(connectInfo.Type, connectInfo.Index);
                if (fbOutControl != null)
                {
                    // ファンクションブロックOUT制御の接続先のモニタファンクションコードを取得する
                    this.SetMonitorFunctionCode(connectInfo.Index, fbOutControl);
                }
            }

            // The base class then registers the slots gathered above with the manager.
            return base.CollectMonitorFunctionCode(monitorFuncCodeMng);
        }
        #endregion
        #region DisplayMonitorValue - モニタ値を表示します。

        /// <summary>モニタ値を表示します。</summary>
        /// <param name="monitorFuncCodeMng">モニタファンクションコードマネージャ</param>
        public override void DisplayMonitorValue(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            // Blocks without OUTs have nothing to display and keep their current image.
            if (m_outList.Count <= 0)
            {
                return;
            }
            PrdParaMonFuncList monitorValueList = this.GetMonitorFuncList(monitorFuncCodeMng);

            if (monitorValueList == null)
            {
                return;
            }
            // The array is indexed by connector Index, which SetConnectPoint assigns as 0 to
            // Count-1, so every slot is within range.
            string[] monitorValues = new string[m_outList.Count];
            foreach (CustomizableLogicConnectInfo connectInfo in m_outList)
            {
                // Values arrive in pairs per OUT, in the same layout as the code list. For
                // example, OUT 1 reads list entries 2 and 3, and both are handed to
                // GetOutputMonitorValue with the WA00 selector.
                int nIndex = connectInfo.Index * 2;
                // モニタ値を取得する
                monitorValues[connectInfo.Index] = GetOutputMonitorValue(INDEX_MONITOR_WA00, monitorValueList[nIndex].Value, monitorValueList[nIndex + 1].Value);
            }
            // 画像を設定する
            this.SetImage(this.DrawFunctionBlock(monitorValues));
        }
        #endregion
        #region AssignFunctionCode - 制御コードを割り当てます。

        /// <summary>制御コードを割り当てます。</summary>
        /// <param name="kisyuIni">機種に依存する設定情報</param>
        /// <returns>成功したか</returns>
        public override bool AssignFunctionCode(CustomizableLogicKisyuIni kisyuIni)
        {
            return true;
        }
        #endregion
        #region SetInOutFunctionCode - IN/OUTの制御コードを割り当てます。

        /// <summary>IN/OUTの制御コードを割り当てる。</summary>
        /// <returns>成功したか</returns>
        public override bool SetInOutFunctionCode()
        {
            return true;
        }
        #endregion
        #region OnBeforePropertyChanged - プロパティ変更の前の処理

        /// <summary>プロパティ変更の前の処理</summary>
        public void OnBeforePropertyChanged()
        {
        }
        #endregion
        #region OnAfterPropertyChanged - プロパティ変更の後の処理

        /// <summary>プロパティ変更の後の処理</summary>
        public void OnAfterPropertyChanged()
        {
        }
        #endregion
        #region Dispose - すべてのリソースを破棄します。

        /// <summary>すべてのリソースを破棄します。</summary>
        /// <param name="disposing">Dispose()が呼び出された場合はtrue、ファイナライザにより破棄処理が行われている場合はfalse。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is removed before the references are dropped, so the node does not
                // keep calling into a disposed symbol.
                if (m_tvnFunctionBlock != null)
                {
                    try
                    {
                        m_tvnFunctionBlock.FunctionBlockInfoChange -= new EventHandler(tvnFunctionBlock_FunctionBlockInfoChanged);
                    }
                    catch
                    {
                    }
                }
                // After this point, members that read m_fbInfo or the node must not be used on
                // this instance.
                m_fbInfo = null;
                m_tvnFunctionBlock = null;
                m_source = null;
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region メソッド(protected)
        #region CreateConnector - 接続点を作成します。

        /// <summary>接続点を作成します。</summary>
        protected override void CreateConnector()
        {
            // IN connectors sit on the left edge at x=0 and OUT connectors on the right at x=119,
            // one pixel inside the 120-wide bitmap.
            this.SetConnectPoint(ref m_inList, 0, m_fbInfo.InCount);
            this.SetConnectPoint(ref m_outList, 119, m_fbInfo.OutCount);
        }
        #endregion
        #region LoadImage - リソースからロードした画像を設定します。

        /// <summary>リソースからロードした画像を設定します。</summary>
        protected override void LoadImage()
        {
            // Draws the block without monitor values; DisplayMonitorValue later redraws it with
            // values.
            this.SetImage(this.DrawFunctionBlock(null));
        }
        #endregion
        #region WriteXmlElement - 保存のタグを書き出します。

        /// <summary>保存のタグを書き出します。</summary>
        /// <param name="xmlWriter">XMLライター</param>
        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            base.WriteXmlElement(xmlWriter);

            // The relative path is written before the info elements, so on load the node is bound
            // before the saved info elements are read.
            xmlWriter.WriteElementString(XML_TAG_NODE_RELATIVE_PATH, this.RelativePath);      // ノード相対パス 
            m_fbInfo.WriteXmlElement(xmlWriter);                // ファンクションブロック情報
        }
        #endregion
        #region ReadXmlElement - 保存のタグを読み込みます。

        /// <summary>保存のタグを読み込みます。</summary>
        /// <param name="xmlReader">XMLリーダー</param>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            string strName = xmlReader.Name;

            // Elements are dispatched by name: the path element first, then anything m_fbInfo
            // recognises, and the rest goes to the base class.
            if (strName == XML_TAG_NODE_RELATIVE_PATH)
            {
                // The saved path is resolved against the canvas's parent tab control; if nothing
                // is found there, or the node found is not a function block, null is bound.
                this.SetFunctionBlockNode(FindFunctionBlockNode(xmlReader.ReadElementString()));
            }
            else if (m_fbInfo.ReadXmlElement(xmlReader))
            {
                // Once an info element has been read and a master GUID is known, a symbol on a
                // master FB page is bound to that master's template node.
                if (this.TabPage != null && this.TabPage.ParentTabControl != null && !string.IsNullOrEmpty(m_fbInfo.MasterGuid))
                {
                    CustomizableLogicMasterFbNode tvnMasterFb = this.TabPage.CustomizableLogicTreeNode as CustomizableLogicMasterFbNode;
                    // This binding is skipped while the master FB node is in the middle of a drop
                    // or paste, when OnAfterPaste creates the node instead.
                    if (tvnMasterFb != null && tvnMasterFb.IsDropOrPaseteProcessing == false)
                    {
                        this.SetFunctionBlockNode(this.TabPage.ParentTabControl.FindMasterFbTemplateNode(m_fbInfo.MasterGuid));
                    }
                }
            }
            else
            {
                base.ReadXmlElement(xmlReader);
            }
        }
        #endregion
        #region GetDebugToolTipTextList - デバッグ時のツールチップに表示するテキスト一覧を取得します。

        /// <summary>デバッグ時のツールチップに表示するテキスト一覧を取得する</summary>
        /// <returns>デバッグ時のツールチップに表示するテキスト一覧</returns>
        protected override List<string> GetDebugToolTipTextList()
        {
            // Extends the base tooltip lines with this block's path, GUID, name and counts, under
            // a class-name header.
            List<string> listText = base.GetDebugToolTipTextList();

            listText.Add("<CustomizableLogicFunctionBlockControl>");
            listText.Add(string.Format("NodeRelativePath: {0}", this.RelativePath));
            listText.Add(string.Format("MasterGuid: {0}", m_fbInfo.MasterGuid));
            listText.Add(string.Format("FunctionBlockName: {0}", m_fbInfo.Name));
            listText.Add(string.Format("InCount: {0}", m_fbInfo.InCount));
            listText.Add(string.Format("OutCount: {0}", m_fbInfo.OutCount));

            return listText;
        }
        #endregion
        #region SearchStepNo - ステップNo.を検索します。

        /// <summary>ステップNo.を検索します。</summary>
        /// <param name="strSearch">検索文字列</param>
        /// <returns>検索結果</returns>
        protected override bool SearchStepNo(string strSearch)
        {
            // Once the order is checked, a search hits if the text matches any number in the
            // block's assigned step range, which is used only when at least one step is assigned.
            if (this.CheckCompleted)
            {
                if (this.FunctionBlockTabPage != null)
                {
                    int nBeginIndex = 0, nEndIndex = 0;
                    // 割り当てられたステップNo.の範囲を取得する
                    if (this.FunctionBlockTabPage.GetAssignedStepNoRange(out nBeginIndex, out nEndIndex) >= 1)
                    {
                        // ステップNo.の範囲で検索する
                        if (CustomizableLogicFunc.SearchNumberRange(nBeginIndex, nEndIndex, strSearch))
                        {
                            return true;
                        }
                    }
                }
            }
            else if (m_bStepNoFixed && CustomizableLogicFunc.SearchNumber(m_nStepNoUserAssign, strSearch))
            {
                // Before checking, only a fixed user-assigned step number is searched; a priority
                // is never matched.
                return true;
            }
            return false;
        }
        #endregion
        #endregion

        #region メソッド(private)
        #region SetConnectPoint - 接続点を設定します。

        /// <summary>接続点を設定します。</summary>
        /// <param name="list">接続情報リスト</param>
        /// <param name="nX">X座標</param>
        /// <param name="nCount">数</param>
        private void SetConnectPoint(ref CustomizableLogicConnectInfoList list, int nX, int nCount)
        {
            // The list is first cut down to nCount, then only the missing entries are appended, so
            // entries that are kept stay unchanged.
            list.ReduceCount(nCount);
            while (list.Count < nCount)
            {
                CustomizableLogicConnectInfo.Types eType = CustomizableLogicConnectInfo.Types.In;
                CustomizableLogicConnectInfo.Directions eDirection = CustomizableLogicConnectInfo.Directions.Left;

                // The list is passed by ref, so comparing it to m_outList by reference tells which
                // list is being filled; it decides between IN/left and OUT/right.
                if (list == m_outList)
                {
                    eType = CustomizableLogicConnectInfo.Types.Out;
                    eDirection = CustomizableLogicConnectInfo.Directions.Right;
                }
                // Each new entry's Index equals its position. Its point is set at 100% scale and
                // then converted to the display scale; for example, OUT 1 at 100% lies at (119,
                // 50).
                list.Add(new CustomizableLogicConnectInfo(list.Count, eType, eDirection, this, CustomizableLogicFunc.Convert_ViewPoint(new Point(nX, this.GetConnectPointY(list.Count)), this.DisplayScale)));
            }
        }
        #endregion
        #region GetConnectPointY - 接続点Yを取得します。

        /// <summary>接続点Yを取得する</summary>
        /// <param name="nIndex">接続情報インデックス</param>
        /// <returns>接続点Y</returns>
        private int GetConnectPointY(int nIndex)
        {
            // Rows start at y=30 and step by 20; index 0 gives 30 and index 2 gives 70, the same
            // rows DrawInOut and DrawMonitorValue use.
            return (10 + (nIndex * 20) + 20);
        }
        #endregion
        #region DrawFunctionBlock - ファンクションブロック記号を描画します。

        /// <summary>ファンクションブロック記号を描画します。</summary>
        /// <param name="astrMonitorValue">モニタ値配列</param>
        /// <returns>描画したビットマップ</returns>
        private Bitmap DrawFunctionBlock(string[] astrMonitorValue)
        {
            // The bitmap is always drawn at 100% size, 120 by Height100; scaling to the view is
            // left to the control's size set in Initialize.
            Bitmap bitmap = new Bitmap(120, this.Height100);

            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                using (Pen pen = new Pen(Color.Black, 3f))
                {
                    // The body is painted first, so the name, stubs, step number and values drawn
                    // after it appear on top of its fill.
                    this.DrawBody(graphics, pen);     // ボディ

                    // A locked bound node shows the lock image in place of the name; with no node
                    // bound, the name is drawn.
                    if (m_tvnFunctionBlock != null && m_tvnFunctionBlock.IsLocked)
                    {
                        this.DrawLockImage(graphics);
                    }
                    else
                    {
                        this.DrawFunctionBlockName(bitmap);
                    }
                    // IN stubs run from x 0 to 8 up to the body's left edge at 9, and OUT stubs
                    // run from 112 to 120, just right of the body's right edge at 110.
                    this.DrawInOut(graphics, pen, m_inList, 0, 8);
                    this.DrawInOut(graphics, pen, m_outList, 112, 120);
                    this.DrawStepNo(bitmap);
                    // Values are drawn only when an array is given; LoadImage passes null and
                    // DisplayMonitorValue passes one value per OUT.
                    if (astrMonitorValue != null)
                    {
                        this.DrawMonitorValue(bitmap, astrMonitorValue);
                    }
                }
            }

            return bitmap;
        }
        #endregion
        #region DrawBody - ボディを描画します。

        /// <summary>ボディを描画します。</summary>
        /// <param name="graphics">描画インスタンス</param>
        /// <param name="pen">ペン</param>
        private void DrawBody(Graphics graphics, Pen pen)
        {
            // The rectangle runs from x 9 to 110 and from y 20 down by BoxHeight; the 3-pixel pen
            // outline is centred on these edges.
            Point point = new Point(9, 20);
            Size size = new Size(101, this.BoxHeight);
            Rectangle rect = new Rectangle(point, size);

            // The fill colour comes from the layout settings, and the brush is disposed right
            // after filling.
            using (Brush brush = new SolidBrush(CustomizableLogicIni.LAYOUT.SymbolBackRGB))
            {
                graphics.FillRectangle(brush, rect);
            }

            graphics.DrawRectangle(pen, rect);
        }
        #endregion
        #region DrawFunctionBlockName - ファンクションブロック名を描画します。

        /// <summary>ファンクションブロック名を描画します。</summary>
        /// <param name="bitmap">ビットマップ</param>
        private void DrawFunctionBlockName(Bitmap bitmap)
        {
            CustomizableLogicFunctionBlockNameLabel labelName = new CustomizableLogicFunctionBlockNameLabel();
            labelName.Location = new Point(20, 28);
            labelName.Size = new Size(50, this.NameHeight);
            // A font is derived from the layout's FB name font onto the label and released with
            // DeleteFont once the text is drawn, before the label is disposed.
            labelName.Font = CustomizableLogicIni.LAYOUT.GetLayoutFbNameFont().ChangeFont(labelName.Font);
            labelName.DrawToBitmap(bitmap, m_fbInfo.Name);
            CustomizableLogicFontManager.DeleteFont(labelName.Font);
            labelName.Dispose();
            labelName = null;
        }
        #endregion
        #region DrawLockImage - ロック画像を描画します。

        /// <summary>ロック画像を描画します。</summary>
        /// <param name="graphics">描画インスタンス</param>
        private void DrawLockImage(Graphics graphics)
        {
            Point point = new Point(20, 28);

            // The lock image is placed at the same point, (20, 28), as the name label it replaces.
            graphics.DrawImage(CustomizableLogicResources.FbSymbolLocked, point);
        }
        #endregion
        #region DrawInOut - INまたはOUTを描画します。

        /// <summary>INまたはOUTを描画する</summary>
        /// <param name="graphics">グラフィックス</param>
        /// <param name="pen">ペン</param>
        /// <param name="list">接続情報リスト</param>
        /// <param name="nStartX">始点X</param>
        /// <param name="nEndX">終点X</param>
        private void DrawInOut(Graphics graphics, Pen pen, CustomizableLogicConnectInfoList list, int nStartX, int nEndX)
        {
            foreach (CustomizableLogicConnectInfo connectInfo in list)
            {
                // Each stub is drawn on the row of its connector Index, so it lines up with the
                // connect point from SetConnectPoint.
                int y = this.GetConnectPointY(connectInfo.Index);
                graphics.DrawLine(pen, nStartX, y, nEndX, y);
            }
        }
        #endregion
        #region DrawMonitorValue - モニタ値を描画します。

        /// <summary>モニタ値を描画します。</summary>
        /// <param name="bitmap">ビットマップ</param>
        /// <param name="astrMonitorValue">モニタ値配列</param>
        private void DrawMonitorValue(Bitmap bitmap, string[] astrMonitorValue)
        {
            foreach (CustomizableLogicConnectInfo connectInfo in m_outList)
            {
                // Each label is placed 5 above its row. For example, OUT 0 on row 30 gets top 25,
                // so the 10-high label is centred on the stub line.
                this.DrawMonitorValue(bitmap, this.GetConnectPointY(connectInfo.Index) - 5, astrMonitorValue[connectInfo.Index]);
            }
        }
        #endregion
        #region DrawMonitorValue - モニタ値を描画します。

        /// <summary>モニタ値を描画します。</summary>
        /// <param name="bitmap">ビットマップ</param>
        /// <param name="nTop">ラベルの上端</param>
        /// <param name="strMonitorValue">モニタ値</param>
        private void DrawMonitorValue(Bitmap bitmap, int nTop, string strMonitorValue)
        {
            CustomizableLogicMonitorValueLabel labelMonitorValue = new CustomizableLogicMonitorValueLabel(this.BackColor, ContentAlignment.MiddleRight);
            // The label spans x 79 to 109 and is right-aligned, so the value ends just inside the
            // body's right edge at 110.
            labelMonitorValue.Location = new Point(79, nTop);
            labelMonitorValue.Width = 30;
            labelMonitorValue.Height = 10;
            // As with the name label, the derived font is released with DeleteFont once drawing is
            // done.
            labelMonitorValue.Font = CustomizableLogicIni.LAYOUT.GetFbMonitorValueFont().ChangeFont(labelMonitorValue.Font);
            labelMonitorValue.DrawToBitmap(bitmap, strMonitorValue);
            CustomizableLogicFontManager.DeleteFont(labelMonitorValue.Font);
            labelMonitorValue.Dispose();
            labelMonitorValue = null;
        }
        #endregion
        #region FindFunctionBlockNode - ファンクションブロックノードを検索します。

        /// <summary>ファンクションブロックノードを検索します。</summary>
        /// <param name="strRelativePath">ノード相対パス</param>
        /// <returns>ファンクションブロックノード</returns>
        private CustomizableLogicFunctionBlockNode FindFunctionBlockNode(string strRelativePath)
        {
            if (CanvasControl != null && CanvasControl.ParentTabControl != null)
            {
                // The lookup uses the canvas's parent tab control, not the tab page's; a node that
                // is not a function block node comes back as null from the cast.
                return CanvasControl.ParentTabControl.FindTreeNode(strRelativePath) as CustomizableLogicFunctionBlockNode;
            }
            return null;
        }
        #endregion
        #region GetStepNoText - ステップNo.テキストを取得します。

        /// <summary>ステップNo.テキストを取得します。</summary>
        /// <returns>ステップNo.テキスト</returns>
        private string GetStepNoText()
        {
            string csStepNo = string.Empty;

            if (this.FunctionBlockTabPage != null)
            {
                int nBeginIndex = 0, nEndIndex = 0;
                // 割り当てられたステップNo.の範囲を取得する
                if (this.FunctionBlockTabPage.GetAssignedStepNoRange(out nBeginIndex, out nEndIndex) >= 1)
                {
                    // A block assigned a single step shows that one number; otherwise, begin and
                    // end are shown with the range format, for example steps 12 to 15.
                    if (nBeginIndex == nEndIndex)
                    {
                        csStepNo = string.Format(CustomizableLogicResources.StepNo_Label_Format, nBeginIndex);
                    }
                    else
                    {
                        csStepNo = string.Format(CustomizableLogicResources.StepNoRange_Label_Format, nBeginIndex, nEndIndex);
                    }
                }
            }

            return csStepNo;
        }
        #endregion
        #region SetFunctionBlockNode - ファンクションブロックノードを設定します。

        /// <summary>ファンクションブロックノードを設定します。</summary>
        /// <param name="tvnFunctionBlock">ファンクションブロックノード</param>
        private void SetFunctionBlockNode(CustomizableLogicFunctionBlockNode tvnFunctionBlock)
        {
            // 参照を破棄
            if (m_tvnFunctionBlock != null)
            {
                // The old handler is removed before the reference is replaced, so a node swap
                // never leaves two subscriptions or a stale one.
                m_tvnFunctionBlock.FunctionBlockInfoChange -= new EventHandler(tvnFunctionBlock_FunctionBlockInfoChanged);
            }

            m_tvnFunctionBlock = tvnFunctionBlock;
            // For a non-null node, the node's current info is copied in and Initialize rebuilds
            // the size, connectors and image from the new counts.
            if (m_tvnFunctionBlock != null)
            {
                m_tvnFunctionBlock.FunctionBlockInfoChange += new EventHandler(tvnFunctionBlock_FunctionBlockInfoChanged);

                // ファンクションブロック情報をコピー(2回目)
                m_fbInfo.CopyFrom(m_tvnFunctionBlock.FunctionBlockInfo);

                // 初期化
                this.Initialize();

                // After binding, the node's tab page is pointed back at this symbol; any exception
                // raised while doing so is discarded and the binding stays in place.
                try
                {
                    CustomizableLogicFunctionBlockTabPage tabPage = m_tvnFunctionBlock.CustomizableLogicTabPage as CustomizableLogicFunctionBlockTabPage;
                    if (tabPage != null)
                    {
                        tabPage.FunctionBlockSymbol = this;
                    }
                }
                catch
                {
                }
            }
        }
        #endregion
        #region SetMonitorFunctionCode - ファンクションブロックIN/OUT制御にモニタ対象のモニタファンクションコードを設定する。

        /// <summary>ファンクションブロックIN/OUT制御にモニタ対象のモニタファンクションコードを設定する。</summary>
        /// <param name="nConnectIndex">接続番号(0始まり)</param>
        /// <param name="fbOutControl">ファンクションブロックOUT制御</param>
        private void SetMonitorFunctionCode(int nConnectIndex, CustomizableLogicInOutControl fbOutControl)
        {
            // モニタ対象の情報を探す
            List<CustomizableLogicConnectInfo> monitorIndexList = new List<CustomizableLogicConnectInfo>();
            // Follows the inner OUT control's connection to whatever monitorable symbols it feeds,
            // looking from their IN side.
            List<CustomizableLogicMonitorFunctionCode> connectedList = GetConnectedMonitorFunctionCodeList(this.CustomizableLogicForm, fbOutControl, CustomizableLogicConnectInfo.Types.In, ref monitorIndexList);

            // Only the first connected code is used; if nothing is connected, the two slots keep
            // what Clear left in them.
            if (connectedList != null && 1 <= connectedList.Count)
            {
                // 最初のモニタファンクションコードを得る
                int nMonitorFuncCodeIndex = nConnectIndex * 2;
                // The slots for connector i are 2i and 2i+1. For example, OUT 1 fills slot 2 with
                // the WA00 code and slot 3 with the WA04 code.
                m_monitorFuncCodeList[nMonitorFuncCodeIndex].Code = connectedList[0].WA00FunctionCode;
                m_monitorFuncCodeList[nMonitorFuncCodeIndex + 1].Code = connectedList[0].WA04FunctionCode;
            }
        }
        #endregion
        #region OnDoubleClick - DoubleClickイベントを発生させます。

        /// <summary>DoubleClickイベントを発生させます。</summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnDoubleClick(EventArgs e)
        {
            // The block's program opens only for an unlocked node. A missing canvas, a missing
            // parent tab control or a missing node all lead to the deleted-block warning naming
            // the block.
            if (this.CanvasControl != null && this.CanvasControl.ParentTabControl != null && m_tvnFunctionBlock != null)
            {
                if (!m_tvnFunctionBlock.IsLocked)
                {
                    this.CanvasControl.ParentTabControl.OpenProgram(m_tvnFunctionBlock);
                }
            }
            else
            {
                // FBが削除されている場合
                Common.dispWarning(string.Format(CustomizableLogicResources.FunctionBlock_Deleted_Format, m_fbInfo.Name));
            }
            // The base handler runs in every case, after the open or the warning.
            base.OnDoubleClick(e);
        }
        #endregion
        #region OnAfterPaste - 貼り付けの後の処理

        /// <summary>貼り付けの後の処理</summary>
        /// <param name="nDisplayScale">表示倍率</param>
        public override void OnAfterPaste(int nDisplayScale)
        {
            if (this.TabPage != null && this.TabPage.CustomizableLogicTreeNode != null)
            {
                // A paste onto a master FB page creates a master FB copy, and any other page gets
                // a local FB copy. Both are built from m_fbInfo and the layout XML captured by
                // CreateClone, and the new node is bound to this symbol.
                if (this.TabPage.CustomizableLogicTreeNode is CustomizableLogicMasterFbNode)
                {
                    // マスターFBからの貼り付けを行う場合
                    this.SetFunctionBlockNode(this.TabPage.CustomizableLogicTreeNode.AddFunctionBlock(m_fbInfo, CustomizableLogicDef.FbTypes.MasterFbCopy, m_source));
                }
                else
                {
                    // ローカルFBからの貼り付けを行う場合
                    this.SetFunctionBlockNode(this.TabPage.CustomizableLogicTreeNode.AddFunctionBlock(m_fbInfo, CustomizableLogicDef.FbTypes.LocalFbCopy, m_source));
                }
            }
            // Scaling to the target display scale runs even when no tab page or tree node was
            // found and no block was created.
            this.Draggable.ScaleChange(nDisplayScale);

            base.OnAfterPaste(nDisplayScale);
        }
        #endregion
        #region OnBeforeDelete - 削除の前の処理

        /// <summary>削除の前の処理</summary>
        /// <param name="bRelease">モニタ対象を解除するか</param>
        public override void OnBeforeDelete(bool bRelease)
        {
            // The block node's deletion is run only when release is requested, before the base
            // deletion work.
            if (bRelease && this.FunctionBlockNode != null)
            {
                this.FunctionBlockNode.Delete(this);
            }

            base.OnBeforeDelete(bRelease);
        }
        #endregion
        #region DeletePossibleUndoAppendix - 元に戻す可能性がある削除の付録

        /// <summary>元に戻す可能性がある削除の付録を制御</summary>
        /// <param name="symbolSnapshot">元に戻す操作用のシンボル情報スナップショット</param>
        protected override void DeletePossibleUndoAppendix(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
        {
            // The base snapshot work runs first, then the node records its own deletion in the
            // same snapshot.
            base.DeletePossibleUndoAppendix(symbolSnapshot);

            if (this.FunctionBlockNode != null)
            {
                this.FunctionBlockNode.DeletePossibleUndo(symbolSnapshot);
            }
        }
        #endregion
        #region UndoDeleteAppendix - 元に戻す削除の付録

        /// <summary>元に戻す削除の付録</summary>
        /// <param name="symbolSnapshot">元に戻す操作用のシンボル情報スナップショット</param>
        protected override void UndoDeleteAppendix(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
        {
            // The mirror of DeletePossibleUndoAppendix: the base restores first, then the node
            // restores from the same snapshot.
            base.UndoDeleteAppendix(symbolSnapshot);

            if (this.FunctionBlockNode != null)
            {
                this.FunctionBlockNode.UndoDelete(symbolSnapshot);
            }
        }
        #endregion
        #endregion
        #region イベント
        #region tvnFunctionBlock_FunctionBlockInfoChanged - FunctionBlockInfoChangeイベント

        /// <summary>FunctionBlockInfoChangeイベント</summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void tvnFunctionBlock_FunctionBlockInfoChanged(object sender, EventArgs e)
        {
            // ファンクションブロック情報をコピー(3回目)
            m_fbInfo.CopyFrom(m_tvnFunctionBlock.FunctionBlockInfo);
            // シンボル制御を初期化
            this.Initialize();
            // After the info is recopied and Initialize rebuilds the symbol, a symbol that still
            // has an OUT is released as a monitor target, because its connectors may have changed.
            if (this.IsSupportMonitorSelect && this.CustomizableLogicForm != null)
            {
                this.CustomizableLogicForm.ReleaseMonitorTarget(this);
            }
        }
        #endregion
        #endregion

        #region クラス(public)
        #region コピー・貼り付けモード

        /// <summary>コピー・貼り付けモード</summary>
        public class CopyPasteMode : IDisposable
        {
            #region コンストラクタ

            /// <summary>コンストラクタ</summary>
            public CopyPasteMode()
            {
                // FBシンボルコピー・貼り付け
                CustomizableLogicGlobal.FbSymbolCopyPaste = true;
            }
            #endregion

            #region メソッド
            #region Dispose - すべてのリソースを破棄します。

            /// <summary>すべてのリソースを破棄します。</summary>
            public void Dispose()
            {
                // FBシンボルコピー・貼り付け
                CustomizableLogicGlobal.FbSymbolCopyPaste = false;
            }
            #endregion
            #endregion
        }
        #endregion
        #endregion
    }
}
