/*
 * Hosts one logic canvas inside a tab of the logic editor, bound to a tree node whose text becomes
 * the tab caption. Most public members pass straight through to the canvas. Once the canvas
 * reference is null, which Dispose causes, they instead return a fixed default: false, null, an
 * empty collection, 100 for the scale, or true for IsSaved. Mask changes from the canvas are
 * raised again as this page's UIMaskChange, and node renames reach the caption through UpdateText.
 * IsolateTabPage hands the canvas to a floating window, and that window's close handler adds the
 * canvas back and may reopen the program.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// カスタマイズロジック画面用タブページクラス[インタフェース]
    /// </summary>
    public class CustomizableLogicTabPage : TabPage, ICustomizableLogicKeyInputControl
    {
        #region 定数
        /// <summary>
        /// XMLタグ名([TabPage]node)
        /// </summary>
        public const string XML_TAG_TAB = "Tab";

        /// <summary>
        /// XML属性名([TabPage]nodeid)
        /// </summary>
        public const string XML_ATTRIBUTE_NODEID = "nodeid";

        /// <summary>
        /// XML属性名([TabPage]relativepath)
        /// </summary>
        public const string XML_ATTRIBUTE_RELATIVEPATH = "relativepath";
        #endregion

        #region DEF
        /// <summary>
        /// UIマスクイベント用デリゲート[イベントハンドラ]
        /// </summary>
        public delegate void UIMaskChangeEventHandler(object sender, EventArgs e);
        #endregion

        #region 平場
        /// <summary>
        /// Floating window that holds the canvas while the page is isolated; IsolateTabPage sets it
        /// and frmFloating_FormClosed reads IsOpenTabPage from it.
        /// </summary>
        private CustomizableLogicFloatingTab m_frmFloating;
        /// <summary>
        /// Created together with the page and placed in it by the constructor; only Dispose sets it
        /// to null, and every null check below depends on that.
        /// </summary>
        private CustomizableLogicCanvasControl m_canvasControl = new CustomizableLogicCanvasControl();
        /// <summary>
        /// Page type, fixed at construction and exposed by Type.
        /// </summary>
        private CustomizableLogicDef.TabPages m_eType;
        /// <summary>
        /// Tab control given at construction, kept apart from the WinForms Parent property and
        /// cleared in Dispose; the floating close handler uses Parent, not this field.
        /// </summary>
        private CustomizableLogicTabControl m_parent;
        /// <summary>
        /// False by default, so ScrollToControl keeps the current scroll position until a caller
        /// sets AutoScrollControlIntoView to true.
        /// </summary>
        private bool m_bAutoScrollControlIntoView;
        /// <summary>
        /// Protected so derived pages can read the node; the lock state, the caption and the reopen
        /// request all come from it, and it is null after Dispose.
        /// </summary>
        protected CustomizableLogicTreeNode m_tvnNode;
        #endregion

        /// <summary>
        /// UIマスクイベント変更時に発生するイベントハンドラ
        /// </summary>
        public event UIMaskChangeEventHandler UIMaskChange;

        #region コンストラクタ
        /// <summary>
        /// プログラムタブページクラスのコンストラクタ
        /// </summary>
        /// <param name="eType">タブページタイプ</param>
        /// <param name="tvnNode">ツリーノード情報</param>
        /// <param name="parent">親となるタブコントロール</param>
        protected CustomizableLogicTabPage(CustomizableLogicDef.TabPages eType, CustomizableLogicTreeNode tvnNode, CustomizableLogicTabControl parent) : base(tvnNode.Text)
        {
            // tvnNode must not be null: the base call above already read its Text for the first
            // caption, and its TextChanged event is subscribed below.
            this.m_eType = eType;
            this.m_tvnNode = tvnNode;
            this.m_parent = parent;

            // The canvas sits at the origin and takes its size from the layout settings. With
            // AutoScroll on, a canvas larger than the page gives the page scrollbars instead of
            // being clipped.
            this.m_canvasControl.Location = Point.Empty;
            this.m_canvasControl.Size = CustomizableLogicIni.LAYOUT.GetCanvasSize();
            // Lets canvas mask changes reach this page's own UIMaskChange subscribers; Dispose
            // removes this handler again.
            this.m_canvasControl.UIMaskChange += new CustomizableLogicCanvasControl.UIMaskChangeEventHandler(canvasControl_UIMaskChanged);

            this.Controls.Add((Control)this.m_canvasControl);
            this.AutoScroll = true;
            this.BorderStyle = BorderStyle.FixedSingle;

            // Keeps the tab caption in step when the node is renamed, through tvnNode_TextChanged
            // and UpdateText.
            this.m_tvnNode.TextChanged += new EventHandler(tvnNode_TextChanged);
        }

        /// <summary>
        /// 隠しコンストラクタ
        /// </summary>
        private CustomizableLogicTabPage()
            : base()
        {
        }
        #endregion
        #region プロパティ
        /// <summary>
        /// タブページタイプ
        /// </summary>
        public CustomizableLogicDef.TabPages Type
        {
            get { return this.m_eType; }
        }

        /// <summary>
        /// ツリーノード情報
        /// </summary>
        public CustomizableLogicTreeNode CustomizableLogicTreeNode
        {
            get { return this.m_tvnNode; }
        }

        /// <summary>
        /// 親タブコントロール
        /// </summary>
        public CustomizableLogicTabControl ParentTabControl
        {
            get { return this.m_parent; }
        }

        /// <summary>
        /// フォーム
        /// </summary>
        public CustomizableLogicForm CustomizableLogicForm
        {
            get
            {
                // Returns null when there is no tab control, either because none was given or
                // because Dispose cleared the field; callers must handle null.
                if (this.ParentTabControl == null) return null;

                return this.ParentTabControl.CustomizableLogicForm;
            }
        }

        /// <summary>
        /// タブ位置(-1:未開始、0～:2.x以降使用インデックス値)
        /// </summary>
        public int TabPageIndex
        {
            get
            {
                // Returns -1 both when there is no tab control and when IndexOf does not find this
                // page in that control's TabPages.
                if (this.ParentTabControl == null) return -1;

                return this.ParentTabControl.TabPages.IndexOf(this);
            }
        }

        /// <summary>
        /// 拡大縮小率
        /// </summary>
        public int DisplayScale
        {
            get
            {
                // 100 is returned as a neutral scale once the canvas is gone, so display code
                // still gets a usable number.
                if (this.m_canvasControl == null) return 100;

                return this.m_canvasControl.DisplayScale;
            }
        }

        /// <summary>
        /// 縮小率を上げられるか
        /// </summary>
        public bool CanExpansionScale
        {
            get
            {
                if (this.m_canvasControl == null) return false;

                return this.m_canvasControl.CanExpansionScale;
            }
        }

        /// <summary>
        /// 縮小率を下げられるか
        /// </summary>
        public bool CanReductionScale
        {
            get
            {
                if (this.m_canvasControl == null) return false;

                return this.m_canvasControl.CanReductionScale;
            }
        }

        /// <summary>
        /// 縮小率をリセットできるか
        /// </summary>
        public bool CanResetScale
        {
            get
            {
                if (this.m_canvasControl == null) return false;

                return this.m_canvasControl.CanResetScale;
            }
        }

        /// <summary>
        /// 機能コードを割り当てるか
        /// </summary>
        public bool CanAssignFunctionCode
        {
            get
            {
                if (this.m_canvasControl == null) return false;

                return this.m_canvasControl.CanAssignFunctionCode;
            }
        }

        /// <summary>
        /// ステップNoを割り当てられるか
        /// </summary>
        public bool CanAssignStepNo
        {
            get
            {
                if (this.m_canvasControl == null) return false;

                return this.m_canvasControl.CanAssignStepNo;
            }
        }

        /// <summary>
        /// 保存済みか
        /// </summary>
        public bool IsSaved
        {
            get
            {
                // A page without a canvas reports itself as saved, so a disposed page never counts
                // as holding unsaved changes.
                if (this.m_canvasControl == null) return true;
                return this.m_canvasControl.IsSaved;
            }
        }

        /// <summary>
        /// 機能コードを割り当てられるか
        /// </summary>
        public bool IsAssigned
        {
            get
            {
                if (this.m_canvasControl == null) return false;
                return this.m_canvasControl.IsAssigned;
            }
        }

        /// <summary>
        /// オンモニタ対象か
        /// </summary>
        public virtual bool IsOnlineMonitorTarget
        {
            // The base page is never an online monitor target; derived pages override this to opt
            // in.
            get { return false; }
        }

        /// <summary>
        /// 元に戻すで復元が必要な削除対象か
        /// </summary>
        public virtual bool IsPossibleUndoDeleted
        {
            // The base page is never marked for undo restoration, so WriteXml writes it; derived
            // pages that return true are left out of the saved XML.
            get { return false; }
        }
        /// <summary>
        /// 祖先が編集ロック状態か
        /// </summary>
        public virtual bool IsAncestorLocked
        {
            // True when the node itself is locked or any ancestor reports a lock; false when the
            // node is null, as after Dispose.
            get { return (this.m_tvnNode != null && (this.m_tvnNode.IsLocked || this.m_tvnNode.IsAncestorLocked)); }
        }

        /// <summary>
        /// 選択中か
        /// </summary>
        public bool IsSelected
        {
            get
            {
                if (this.ParentTabControl == null) return false;

                return this.ParentTabControl.IsSelected(this);
            }
        }

        /// <summary>
        /// AutoScrollControlIntoView(ScrollToControl)を実施するか
        /// </summary>
        public bool AutoScrollControlIntoView
        {
            get { return this.m_bAutoScrollControlIntoView; }
            set { this.m_bAutoScrollControlIntoView = value; }
        }

        /// <summary>
        /// 出力用文字列
        /// </summary>
        public string LogOutputText
        {
            get
            {
                // Locked pages log a fixed resource text instead of their caption, so a locked
                // page's name does not appear in the log output.
                if (IsAncestorLocked)
                {
                    return CustomizableLogicResources.Locked_TabPage;
                }
                return this.Text;
            }
        }
        /// <summary>
        /// キャンバスコントロール
        /// </summary>
        protected CustomizableLogicCanvasControl CanvasControl
        {
            get { return this.m_canvasControl; }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// ステップNo割り当てが必要な子要素を持つか
        /// </summary>
        public virtual bool IsAssignStepNoTarget
        {
            get { return false; }
        }

        /// <summary>
        /// グリッド線の表示
        /// </summary>
        /// <param name="bShow">表示フラグ</param>
        /// <param name="nInterval">間隔</param>
        public void ShowGridLine(bool bShow, int nInterval)
        {
            if (this.m_canvasControl == null) return;

            this.m_canvasControl.ShowGridLine(bShow, nInterval);
        }

        /// <summary>
        /// 拡大縮小率を増減
        /// </summary>
        /// <param name="nScale">拡大縮小率増減値</param>
        public void IncrementScale(int nScale)
        {
            if (this.m_canvasControl == null) return;

            this.m_canvasControl.IncrementScale(nScale);
        }

        /// <summary>
        /// 編集可否設定
        /// </summary>
        /// <param name="bEditable">編集可能フラグ</param>
        public void SetEditable(bool bEditable)
        {
            if (this.m_canvasControl == null) return;

            this.m_canvasControl.SetEditable(bEditable);
        }

        /// <summary>
        /// LayoutFlag設定
        /// </summary>
        /// <param name="eFlag">LayoutFlags</param>
        /// <param name="bValue">設定値</param>
        public void SetLayoutFlag(CustomizableLogicDef.LayoutFlags eFlag, bool bValue)
        {
            if (this.m_canvasControl == null) return;

            // The filter runs before the canvas sees the flag, so a derived page can replace
            // eFlag. The base filter leaves it unchanged.
            SetLayoutFlagFilter(ref eFlag);
            this.m_canvasControl.SetLayoutFlag(eFlag, bValue);
        }

        /// <summary>
        /// 座標求め直し
        /// </summary>
        /// <param name="symbolControl">シンボルコントロール</param>
        /// <param name="lineConnector">ライン接続情報</param>
        public void CoordinateSet(CustomizableLogicSymbolControl symbolControl, CustomizableLogicLineConnector lineConnector)
        {
            if (this.m_canvasControl == null) return;

            this.m_canvasControl.CoordinateSet(symbolControl, lineConnector);
        }

        /// <summary>
        /// ページを独立させる
        /// </summary>
        /// <param name="frmParent">フロート時のオーナーウィンドウ</param>
        /// <param name="location">位置</param>
        /// <param name="size">サイズ</param>
        public void IsolateTabPage(Form frmParent, Point location, Size size)
        {
            // frmParent must not be null, because its MdiParent is read below; the floating window
            // is owned by frmParent and joins the same MDI parent.
            this.m_frmFloating = null;

            // The canvas instance is passed to the floating window. The close handler adds it back
            // to this page, which is why that handler is attached before Show.
            this.m_frmFloating = new CustomizableLogicFloatingTab(this.m_canvasControl);
            this.m_frmFloating.FormClosed += new FormClosedEventHandler(frmFloating_FormClosed);
            this.m_frmFloating.Location = location;
            this.m_frmFloating.Size = size;
            this.m_frmFloating.Owner = frmParent;
            this.m_frmFloating.MdiParent = frmParent.MdiParent;
            this.m_frmFloating.Show();
        }

        /// <summary>
        /// シンボルコンペアツール 差異表示の確認終了後の表示
        /// </summary>
        public void ShowSymbolCompareResult()
        {
            if (this.m_canvasControl == null) return;

            this.m_canvasControl.ShowSymbolCompareResult();
        }

        /// <summary>
        /// ファンクションブロックシンボルコントロールの検索
        /// </summary>
        /// <param name="strFunctionBlockName">検索するFB名称</param>
        /// <returns>見つかったシンボル。見つからない場合はnull。</returns>
        public CustomizableLogicFunctionBlockControl FindFunctionBlockControl(string strFunctionBlockName)
        {
            if (this.m_canvasControl == null) return null;

            return this.m_canvasControl.FindFunctionBlockControl(strFunctionBlockName);
        }

        /// <summary>
        /// ファンクションブロックシンボルを全削除
        /// </summary>
        public void DeleteAllFunctionBlockControl()
		{
            if (this.m_canvasControl == null) return;

			this.m_canvasControl.DeleteAllFunctionBlockControl();
		}

        /// <summary>
        /// コマンドキーの送信
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <param name="keyData">キー情報</param>
        /// <returns>true：検知対象, false:非検知対象</returns>
        public bool SendCmdKey(ref Message msg, Keys keyData)
        {
            if (this.m_canvasControl == null) return false;

            return this.m_canvasControl.SendCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// キー操作イベントを親から発生させた時の処理
        /// </summary>
        /// <param name="e">キー情報</param>
        public void SendKeyEvent(KeyEventArgs e)
        {
            if (this.m_canvasControl == null) return;

            this.m_canvasControl.SendKeyEvent(e);
        }

        /// <summary>
        /// 非アクティブ化
        /// </summary>
        public void Deactivate()
        {
            if (this.m_canvasControl == null) return;

            this.m_canvasControl.Deactivate();
        }

        /// <summary>
        /// ファンクションブロック一覧の取得
        /// </summary>
        /// <returns>ファンクションブロックノードリスト</returns>
        public List<CustomizableLogicFunctionBlockNode> GetFunctionBlockNodeList()
        {
            if (this.m_canvasControl == null) return new List<CustomizableLogicFunctionBlockNode>();

            return this.m_canvasControl.GetFunctionBlockNodeList();
        }

        /// <summary>
        /// レイアウトコントロールのIDを連番にする
        /// </summary>
        public void RenumberLayoutControlId()
        {
            if (this.m_canvasControl == null) return;

            this.m_canvasControl.RenumberLayoutControlId();
        }

        /// <summary>
        /// XMLファイルの構成を書く
        /// </summary>
        /// <param name="xmlWriter">XmlWriter</param>
        /// <param name="tvnNode">ツリーノード情報</param>
        public virtual void WriteXml(XmlWriter xmlWriter, CustomizableLogicTreeNode tvnNode)
        {
            if (this.m_canvasControl == null) return;

            // A page flagged for undo restoration writes nothing, so the output has no Tab element
            // for it at all.
            if (this.IsPossibleUndoDeleted) return;

            // The output is one Tab element carrying the relativepath attribute of the given node,
            // not of m_tvnNode, with the canvas XML nested inside it.
            xmlWriter.WriteStartElement(XML_TAG_TAB);
            xmlWriter.WriteAttributeString(XML_ATTRIBUTE_RELATIVEPATH, tvnNode.RelativePath);

            this.m_canvasControl.WriteXml(xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// XMLファイルの解析
        /// </summary>
        /// <param name="xmlReader">XmlReader</param>
        public virtual void ReadXml(XmlReader xmlReader)
        {
            if (this.m_canvasControl == null) return;

            this.m_canvasControl.ReadXml(xmlReader);
        }

        /// <summary>
        /// 使用シンボル一覧を作成する
        /// </summary>
        /// <param name="logicForm">フォーム</param>
        /// <param name="nStepNo">ステップ番号</param>
        public void TabSymbolListMake(CustomizableLogicForm logicForm, ref int nStepNo)
        {
            if (this.m_canvasControl == null) return;

            // The page first adds an entry for itself with the fourth argument false. The canvas
            // then adds its symbols and advances nStepNo. A function block page adds a second
            // entry for itself with that argument true, so the canvas entries sit between the two
            // page entries.
            logicForm.TabSymbolList.AddTabSymbol(this, null, null, false, -1);
            this.m_canvasControl.TabSymbolListMake(logicForm, ref nStepNo);
            if (this is CustomizableLogicFunctionBlockTabPage)
            {
                logicForm.TabSymbolList.AddTabSymbol(this, null, null, true, -1);
            }
        }

        /// <summary>
        /// ロジックチェック
        /// </summary>
        /// <param name="logicForm">フォーム</param>
        /// <param name="nNestDepth">ネスト段数</param>
        /// <param name="nErrorCount">エラー件数</param>
        /// <param name="nWarningCount">警告件数</param>
        /// <param name="nFBCount">FB挿入数</param>
        /// <param name="listInOutTypeSymbol">入出力種類シンボル一覧</param>
        /// <param name="bCheckOnly">チェック限定か。falseはチェック時にModbusアドレス算出等を行う</param>
        public void LogicErrorChack(CustomizableLogicForm logicForm, ref int nNestDepth, ref int nErrorCount, ref int nWarningCount, ref int nFBCount, ref CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol, bool bCheckOnly)
        {
			// While log output is on, a locked page registers itself as the form's
			// LockedTabPageKeeping before its canvas is checked.
			if (logicForm.IsLogOutput && this.m_tvnNode.IsLocked)
			{
			    logicForm.LockedTabPageKeeping = this;
			}

            // Without a canvas, the counters and the symbol list pass back unchanged.
            if (this.m_canvasControl != null)
            {
				this.m_canvasControl.LogicErrorChack(logicForm, ref nNestDepth, ref nErrorCount, ref nWarningCount, ref nFBCount, ref listInOutTypeSymbol, bCheckOnly);
			}

			// The reference is cleared only when logging is off and the form still points at this
			// page; when logging is on it stays set after this method returns.
			if (!logicForm.IsLogOutput
			    && logicForm.LockedTabPageKeeping == this)
			{
			    logicForm.LockedTabPageKeeping = null;
			}
		}

		/// <summary>
		/// ファイル情報出力
		/// </summary>
		/// <param name="logicForm">ロジックフォーム</param>
    	public void OutputTabPageLog(CustomizableLogicForm logicForm)
		{
			OutputTabPageLog(logicForm, this);
		}

		/// <summary>
		/// 指定したファンクションブロックの入出力設定制御の取得
		/// Modbusアドレスがキー(I/Oフォームで割当可能な入出力設定ダイアログになっている場合のみ処理)
		/// </summary>
		/// <param name="eInOutType">割当種類</param>
		/// <returns>割当情報のDictionary(Key:)</returns>
		public Dictionary<int, CustomizableLogicInOutControl> GetFunctionBlockInOutControlDictionary(CustomizableLogicDef.InOutTypes eInOutType)
		{
			if (this.m_canvasControl == null)
			{
				return new Dictionary<int, CustomizableLogicInOutControl>();
			}
			// CanvasControl returns the same field checked just above.
			return this.CanvasControl.GetFunctionBlockInOutControlDictionary(eInOutType);
		}

		/// <summary>
		/// <para>書く機能コードリストの収集</para>
		/// <para>オンモニタ中はgrpQueueに登録も行う</para>
		/// </summary>
		/// <param name="writeFuncCodeList">書く機能コードリスト</param>
		/// <returns>true：出力ワークフラグを持つシンボルが1つでも存在する, false：空</returns>
		public bool CollectWriteFunctionCode(CustomizableLogicInverterFunctionCodeList writeFuncCodeList)
		{
			if (this.m_canvasControl == null)
				return false;

			return this.m_canvasControl.CollectWriteFunctionCode(writeFuncCodeList);
		}

		/// <summary>
		/// <para>読む機能コードリストの収集</para>
		/// <para>流動中はgrpQueueに登録は行わない</para>
		/// </summary>
		/// <param name="monitorFuncCodeMng">書く機能コードリスト</param>
		public void CollectNecessaryReadFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
		{
			if (this.m_canvasControl == null)
				return;

			this.m_canvasControl.CollectNecessaryReadFunctionCode(monitorFuncCodeMng);
		}

        /// <summary>
        /// 検索シンボルを集計する。
        /// </summary>
        /// <param name="searchSymbolCollection">検索対象シンボル格納コレクション</param>
        public void CollectSearchSymbol(CustomizableLogicSearchSymbolCollection searchSymbolCollection)
        {
            if (this.m_canvasControl == null)
                return;

            this.m_canvasControl.CollectSearchSymbol(searchSymbolCollection);
        }

        /// <summary>
        /// 選択中状態のシンボルの取得
        /// </summary>
        /// <returns>選択中シンボルのリスト</returns>
        public List<CustomizableLogicSymbolControl> GetSelectedSymbolList()
        {
            // Unlike GetFunctionBlockNodeList, this returns null rather than an empty list when
            // there is no canvas, so callers must check for null.
            List<CustomizableLogicSymbolControl> resultList = null;

            if (this.m_canvasControl != null)
            {
                resultList = this.m_canvasControl.GetSelectedSymbolList();
            }

            return resultList;
        }
        #endregion

        #region インバータ種別変更

        /// <summary>
        /// インバータ種別変更
        /// </summary>
        /// <param name="newInverterInfo">新しいインバータ情報</param>
        public void ChangeInverter(CustomizableLogicInverterInfo newInverterInfo)
        {
            try
            {
                // Any exception thrown by the canvas is caught and discarded, so the caller gets
                // no error from this call.
                if (this.m_canvasControl != null)
                {
                    this.m_canvasControl.ChangeInverter(newInverterInfo);
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// 保存前の検証処理
        /// </summary>
        /// <returns>true:正常、false:異常</returns>
        public virtual bool SaveAndValidate()
        {
            // The base page always passes validation; derived pages override this to block saving.
            return true;
        }

		#region privateメソッド


		/// <summary>
		/// ファイル情報出力
		/// </summary>
		/// <param name="logicForm">ロジックフォーム</param>
		/// <param name="tabPage">タブページ</param>
		private void OutputTabPageLog(CustomizableLogicForm logicForm, CustomizableLogicTabPage tabPage)
		{
			// Both branches log the same Information message built from the page's LogOutputText;
			// only the first one attaches the canvas to the log entry.
			if (this.m_canvasControl != null)
			{
				logicForm.LogWriter(
					new CustomizableLogicLog(
						string.Format(CustomizableLogicResources.Output_LogicCheckFormat_Tab, tabPage.LogOutputText),
						CustomizableLogicLog.LogTypes.Information,
						1,
						string.Empty,
						m_canvasControl));
			}
			else
			{
				logicForm.LogWriter(
					new CustomizableLogicLog(
						string.Format(CustomizableLogicResources.Output_LogicCheckFormat_Tab, tabPage.LogOutputText),
						CustomizableLogicLog.LogTypes.Information,
						1,
						string.Empty));
			}
		}
		#endregion

		#region protectedメソッド
		/// <summary>
		/// <para>UIマスク変更イベントを発生させる。</para>
		/// </summary>
		/// <param name="e">イベント情報</param>
		protected virtual void OnUIMaskChanged(EventArgs e)
        {
            // Raised only when at least one handler is attached; the sender is this page.
            if (this.UIMaskChange != null)
            {
                UIMaskChange(this, e);
            }
        }

		/// <summary>
		/// スクロール位置の調整
		/// 自身が有効時はもとのまま、無効時は0,0になるように実施する。
		/// </summary>
		/// <param name="activeControl">対象コントロール</param>
		/// <returns>スクロール位置</returns>
		protected override Point ScrollToControl(Control activeControl)
		{
			Point pt;
			// When the flag is off, the method returns the current AutoScrollPosition, which is
			// minus the scroll values, so focusing a child does not move the view. For example,
			// with scroll values 120 and 300 it returns (-120, -300), which is the position the
			// page already has.
			if (this.m_bAutoScrollControlIntoView)
			{
				pt = base.ScrollToControl(activeControl);
			}
			else
			{
				pt = new Point(-this.HorizontalScroll.Value, -this.VerticalScroll.Value);
			}
			return pt;
		}

		/// <summary>
		/// LayoutFlag設定前にタブページ毎に上書き可能
		/// </summary>
		/// <param name="eFlag">LayoutFlag</param>
		protected virtual void SetLayoutFlagFilter(ref CustomizableLogicDef.LayoutFlags eFlag)
        {
        }

        /// <summary>
        /// タブ表示状態の更新
        /// </summary>
        protected virtual void UpdateText()
        {
            // Without a node, for example after Dispose, the caption is left as it is.
            if (this.m_tvnNode == null)
            {
                return;
            }

            // タブに設定する文字列
            this.Text = this.m_tvnNode.Text;
        }
		#endregion

		#region Disposeメソッド
		/// <summary>
		/// リソースの解放
		/// </summary>
		/// <param name="disposing">破棄フラグ</param>
		protected override void Dispose(bool disposing)
        {
            // managedなインスタンスの破棄
            if (disposing)
            {
                // Handlers are detached before the objects are disposed, and the references are
                // then set to null. After that the forwarding members return their defaults
                // instead of touching disposed objects, and failures while removing a handler are
                // ignored.
                if (this.m_canvasControl != null)
                {
                    try
                    {
                        this.m_canvasControl.UIMaskChange -= new CustomizableLogicCanvasControl.UIMaskChangeEventHandler(this.canvasControl_UIMaskChanged);
                    }
                    catch
                    {
                    }
                    this.m_canvasControl.Dispose();
                    this.m_canvasControl = null;
                }
                if (this.m_tvnNode != null)
                {
                    try
                    {
                        this.m_tvnNode.TextChanged -= new EventHandler(this.tvnNode_TextChanged);
                    }
                    catch
                    {
                    }
                    this.m_tvnNode = null;
                }
                // Only the reference is dropped here; the tab control itself is not disposed by
                // the page.
                this.m_parent = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region イベントハンドラ
        private void tvnNode_TextChanged(object sender, EventArgs e)
        {
            this.UpdateText();
        }

        /// <summary>
        /// A fresh EventArgs is raised with this page as sender, so subscribers see the page rather
        /// than the canvas.
        /// </summary>
        private void canvasControl_UIMaskChanged(object sender, EventArgs e)
        {
            this.OnUIMaskChanged(new EventArgs());
        }

        private void frmFloating_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Adding the canvas to this page's Controls makes the page its parent again after the
            // floating window closes.
            this.Controls.Add(this.m_canvasControl);
            if (this.m_frmFloating.IsOpenTabPage)
            {
                // Reopening uses the WinForms Parent; if the page is not hosted directly by a
                // CustomizableLogicTabControl, nothing is reopened.
                CustomizableLogicTabControl parent = this.Parent as CustomizableLogicTabControl;
                if (parent != null)
                {
                    parent.OpenProgram(this.m_tvnNode);
                }
            }
        }
        #endregion

    }
}
