/*
 * Hosts the logic-editing tab pages and keeps one dictionary from tree nodes to their pages, where
 * the dictionary holds every created page and TabPages holds only the pages currently shown.
 * Create and link methods register a page in the dictionary and subscribe to its UIMaskChange
 * event, which is re-raised from this control. Opening a program adds an already registered page
 * back to the visible tabs and selects it. Closing only removes the page from display;
 * DeleteProgram, Clear and Dispose tear pages down and drop them from the dictionary. Most other
 * operations either forward to the selected page or loop over every registered page and combine
 * the results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
	#region タブコントロールのカスタマイズ

	/// <summary>
	/// カスタムロジックタブコントロール
	/// </summary>
	public class CustomizableLogicTabControl : TabControl, ICustomizableLogicKeyInputControl
	{
        #region メンバー変数
        /// <summary>
        /// Signature of the event this control raises when a registered page reports a UI mask
        /// change; sender is this control, not the page.
        /// </summary>
        public delegate void UIMaskChangeEventHandler(object sender, EventArgs e);
        public event UIMaskChangeEventHandler UIMaskChange;

        /// <summary>
        /// Name of the wrapper element written by WriteXml; ReadXml does not read it and only
        /// iterates the "Tab" children inside it.
        /// </summary>
        public const string XML_TAG_TABS = "Tabs";      // XMLノード：ロジックタブグループ

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Owns every page created through this control, keyed by tree node, whether or not the
        /// page is shown. It is set to null in Dispose, which is why several properties test it for
        /// null.
        /// </summary>
        private Dictionary<CustomizableLogicTreeNode, CustomizableLogicTabPage> m_tabPageDictionary = new Dictionary<CustomizableLogicTreeNode,CustomizableLogicTabPage>();
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizableLogicTabControl()
        {
            InitializeComponent();
        }

        #region プロパティ

        /// <summary>
        /// プロパティ：親ウィンドウ
        /// </summary>
        [Browsable(false)]
        public CustomizableLogicForm CustomizableLogicForm
        {
            // Walks up the parent chain for the enclosing form, so it can be null while the
            // control is not placed on such a form.
            get { return CommonParts.ControlFunc.FindParentControl<CustomizableLogicForm>(this); }
        }

        /// <summary>
        /// 現在選択されているロジックタブ上のロジックタブページ
        /// </summary>
        [Browsable(false)]
        public CustomizableLogicTabPage SelectedCustomizableLogicTabPage
		{
			get
			{
                // 複数のアプリケーションのカスタマイズブロック含め全ブロック削除を実行する場合、SelectedIndexにデフォルト値「-1」を返してしまい、呼出し元でIndexOutOfRangeExceptionが発生するのを防ぐため追加
                if (TabPages.Count < 1 || this.SelectedIndex < 0)
                {
                    // Returning null here means every caller that forwards to the selected page
                    // silently does nothing when no tab is selected.
                    return null;
                }

				// The as-cast also yields null if the selected page is a plain TabPage rather than
				// a logic page.
				return TabPages[SelectedIndex] as CustomizableLogicTabPage;
			}
		}


		/// <summary>
		/// 現在表示されているロジックタブページの表示倍率
		/// </summary>
		[Browsable(false)]
		public int DisplayScale
		{
			get
			{
				// Falls back to 100 when no logic page is selected.
				return (SelectedCustomizableLogicTabPage != null) ? SelectedCustomizableLogicTabPage.DisplayScale : 100;
			}
		}


        /// <summary>
        /// グリッド線の表示を変更できるかどうか
        /// </summary>
		[Browsable(false)]
        public bool CanChangeGridLine
		{
			get
			{
                // Grid lines can be changed only while a logic page is selected.
                return (SelectedCustomizableLogicTabPage != null);
			}
		}


		/// <summary>
		/// 表示倍率を拡大する操作を行えるかどうか
		/// </summary>
		[Browsable(false)]
		public bool CanExpansionScale
		{
			get
			{
				return (SelectedCustomizableLogicTabPage != null) ? SelectedCustomizableLogicTabPage.CanExpansionScale : false;
			}
		}
		

		/// <summary>
		/// プロパティ：表示倍率を縮小する操作を行えるかどうか
		/// </summary>
		[Browsable(false)]
		public bool CanReductionScale
		{
			get
			{
				return (SelectedCustomizableLogicTabPage != null) ? SelectedCustomizableLogicTabPage.CanReductionScale : false;
			}
		}


		/// <summary>
		/// プロパティ：表示倍率をリセットする操作を行えるかどうか
		/// </summary>
		[Browsable(false)]
		public bool CanResetScale
		{
			get
			{
				return (SelectedCustomizableLogicTabPage != null) ? SelectedCustomizableLogicTabPage.CanResetScale : false;
			}
		}


		/// <summary>
		/// 機能記号を割付できるかどうかを判断するプロパティ
		/// </summary>
		[Browsable(false)]
		public bool CanAssignFunctionCode
		{
			get
			{
				// The dictionary is null only after Dispose.
				if (m_tabPageDictionary == null)
				{
					return false;
				}

				// True as soon as any registered page allows it, including pages that are closed
				// but not deleted; false for an empty dictionary.
				foreach (CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
				{
					if (tabPage.CanAssignFunctionCode)
					{
						return true;
					}
				}

				return false;
			}
		}


		/// <summary>
		/// ステップ番号を割付できるかどうかを判断するプロパティ
		/// </summary>
		[Browsable(false)]
		public bool CanAssignStepNo
		{
			get
			{
				if (m_tabPageDictionary == null)
				{
					return false;
				}

				// Same any-page rule as CanAssignFunctionCode: the first page that allows step
				// numbering returns true.
				foreach (CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
				{
					if (tabPage.CanAssignStepNo)
					{
						return true;
					}
				}

				return false;
			}
		}



		/// <summary>
		/// プロパティ：保存済みを示す状態か判断するプロパティ
		/// </summary>
		[Browsable(false)]
		public bool IsSaved
		{
			get
			{
				// A disposed control counts as saved.
				if (m_tabPageDictionary == null)
				{
					return true;
				}

				// All registered pages must be saved, hidden ones included; an empty dictionary
				// gives true.
				foreach (CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
				{
					if (!tabPage.IsSaved)
					{
						return false;
					}
				}

				return true;
			}
		}

		/// <summary>
		/// プロパティ：ロジック記号は自動割付済の状態か
		/// </summary>
		[Browsable(false)]
		public bool IsAssigned
		{
			get
			{
				if (m_tabPageDictionary == null)
				{
					return false;
				}

				foreach (CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
				{
					// Only pages that are step-number targets are checked, so an empty dictionary
					// or one without any such pages reports true.
					if ((tabPage.IsAssignStepNoTarget) && (!tabPage.IsAssigned))
					{
						return false;
					}
				}
				return true;
			}
		}

        #endregion

        #region メソッド


        /// <summary>
        /// カスタムロジックタブコントロールをクリアするメソッド
        /// </summary>
        public void Clear()
        {
            // Removes the visible tabs first, so each DeleteProgram call below finds its page
            // already off the display.
            TabPages.Clear();
            if (m_tabPageDictionary.Keys.Count > 0)
            {
                // フリーズ対策
                CustomizableLogicTreeNode[] treeNodes = new CustomizableLogicTreeNode[m_tabPageDictionary.Keys.Count];
                // DeleteProgram removes entries from the dictionary, and enumerating Keys directly
                // while that happens would throw, so the keys are copied into an array first.
                m_tabPageDictionary.Keys.CopyTo(treeNodes, 0);

                for (int i = 0; i < treeNodes.Length; i++)
                {
                    try
                    {
                        // Any exception from one deletion is swallowed so the remaining pages are
                        // still processed.
                        if ((m_tabPageDictionary.ContainsKey(treeNodes[i])) && (m_tabPageDictionary[treeNodes[i]] != null))
                        {
                            this.DeleteProgram(treeNodes[i]);
                        }
                    }
                    catch { }
                }
            }

            // Drops any entries left behind, for example by a deletion that threw.
            m_tabPageDictionary.Clear();
        }

		/// <summary>
		/// 指定した座標がタブのどこにあるかを調べるメソッド
		/// </summary>
		/// <param name="point">座標</param>
		/// <param name="bScreenPoint">指定した座標がスクリーン座標ならtrue、コントロール座標ならfalse。</param>
		/// <returns></returns>
		public int HitTest(Point point, bool bScreenPoint)
		{
			// Screen coordinates are converted to client coordinates because GetTabRect works in
			// client space.
			if (bScreenPoint)
			{
				point = PointToClient(point);
			}

			for (int i = 0; i < TabPages.Count; i++)
			{
				// Returns the index of the first tab header whose rectangle contains the point, or
				// -1 when the point is on no header, e.g. on the page body.
				if (GetTabRect(i).Contains(point))
				{
					return i;
				}
			}

			return -1;
		}


		/// <summary>
		/// キーボード操作の受け渡し処理メソッド
		/// </summary>
		/// <param name="msg">Windowsメッセージ</param>
		/// <param name="keyData">キーが押されたかどうかを示します。</param>
		/// <returns>親ウィンドウから制御を渡されたときはtrue。それ以外はfalse。</returns>
        public bool SendCmdKey(ref Message msg, Keys keyData)
        {
            // False is returned when no logic page is selected, so the caller keeps the key.
            bool bResult = false;

            if (SelectedCustomizableLogicTabPage != null)
            {
                bResult = SelectedCustomizableLogicTabPage.SendCmdKey(ref msg, keyData);
            }

            return bResult;
        }


        /// <summary>
        /// キーイベントの配送処理メソッド
        /// </summary>
        public void SendKeyEvent(KeyEventArgs e)
        {
            if (SelectedCustomizableLogicTabPage != null)
            {
                SelectedCustomizableLogicTabPage.SendKeyEvent(e);
            }
        }


        /// <summary>
        /// キータイマーを非アクティブにする処理メソッド
        /// </summary>
        public void Deactivate()
        {
            if (SelectedCustomizableLogicTabPage != null)
            {
                SelectedCustomizableLogicTabPage.Deactivate();
            }
        }


        /// <summary>
        /// コントロールIDを連番化する
        /// </summary>
        public void RenumberLayoutControlId()
        {
            // The global symbol and line counters restart, then each page renumbers in dictionary
            // enumeration order, so the resulting ids depend on that order and continue from one
            // page to the next.
            CustomizableLogicGlobal.SymbolId.Reset();
            CustomizableLogicGlobal.LineId.Reset();

            foreach (CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
            {
                tabPage.RenumberLayoutControlId();
            }
        }

		
		/// <summary>
		/// カスタムロジックプログラムのタブページを作成するメソッド
		/// </summary>
		/// <param name="tvnNode">ツリーノードオブジェクト</param>
		/// <returns>作成したタブページオブジェクト</returns>
        public CustomizableLogicProgramTabPage CreateProgramPage(CustomizableLogicProgramNode tvnNode)
		{
            // Creating a page always registers it, so it takes part in all aggregate checks even
            // before it is shown.
            CustomizableLogicProgramTabPage tabOperationPage = new CustomizableLogicProgramTabPage(tvnNode, this);
			RegisterTabPage(tabOperationPage);

			return tabOperationPage;
		}

        /// <summary>
        /// Same as CreateProgramPage for a function block node with its info; the new page is
        /// registered under the node the page itself reports.
        /// </summary>
        public CustomizableLogicFunctionBlockTabPage CreateFunctionBlockTabPage(CustomizableLogicFunctionBlockNode tvnFunctionBlock, CustomizableLogicFunctionBlockInfo fbInfo)
        {
            CustomizableLogicFunctionBlockTabPage tabFunctionBlock = new CustomizableLogicFunctionBlockTabPage(tvnFunctionBlock, this, fbInfo);
            RegisterTabPage(tabFunctionBlock);

            return tabFunctionBlock;
        }


        /// <summary>
        /// Registers an existing page under the given node; the indexer overwrites any page already
        /// stored for that node, and each registration adds one more UIMaskChange subscription on
        /// the page.
        /// </summary>
        public void LinkMasterFbTabPage(CustomizableLogicFunctionBlockNode tvnNode, CustomizableLogicTabPage tabPage)
        {
            this.RegisterTabPage(tvnNode, tabPage);
        }

		/// <summary>
		/// カスタムロジックプログラムを開くメソッド
		/// </summary>
		/// <param name="tvnNode">ツリーノードオブジェクト</param>
		/// <param name="bShowGridLine">グリッド線を表示するならtrue</param>
		/// <param name="nGridLineInterval">グリッド線の間隔</param>
		/// <returns>成功したらタブページオブジェクト。失敗したらnull。</returns>
        public CustomizableLogicTabPage OpenProgram(CustomizableLogicTreeNode tvnNode, bool bShowGridLine, int nGridLineInterval)
		{
			// A null node passes this check, but the ContainsKey lookup below throws for a null
			// key.
			if (tvnNode != null && tvnNode.IsAncestorLocked)
			{
				return null;
			}

			CustomizableLogicTabPage tabPage = null;

            // Only registered nodes can be opened here; an unknown node leaves tabPage null and
            // the method returns null.
            if (m_tabPageDictionary.ContainsKey(tvnNode))
            {
                // オープン済みのプログラムの場合
                tabPage = m_tabPageDictionary[tvnNode];
                if (!TabPages.Contains(tabPage))
                {
                    // Example: with MaxTab 10 and 10 tabs shown, the warning is formatted with 11
                    // and the page is returned but neither shown nor selected.
                    if (TabPages.Count < CustomizableLogicIni.LAYOUT.MaxTab)
                    {
                        TabPages.Add(tabPage);
                    }
                    else
                    {
                        Common.dispWarning(string.Format(CustomizableLogicResources.TabPage_MaxNumOver_Format, CustomizableLogicIni.LAYOUT.MaxTab + 1));
                        return tabPage;
                    }
                }
            }

            if (tabPage != null)
            {
		        // Grid settings are applied on every open, so a page reopened from the dictionary
		        // picks up the current settings.
		        tabPage.ShowGridLine(bShowGridLine, nGridLineInterval);
		        SelectedTab = tabPage;
		        // Selecting the tree node keeps the tree in step with the tab that was just
		        // activated.
		        tvnNode.Select();
            }

			return tabPage;
		}


        /// <summary>
        /// カスタムロジックプログラムを開くメソッド
        /// </summary>
        public void OpenProgram(CustomizableLogicTreeNode tvnNode)
        {
            // Delegates to the owning form, which decides how to open the node; nothing happens
            // when no such form is found.
            CustomizableLogicForm frmParent = CustomizableLogicFunc.FindParentForm(this);
            if (frmParent != null)
            {
                frmParent.OpenProgram(tvnNode);
            }
        }


		/// <summary>
		/// ツリーノードオブジェクトを検索するメソッド
		/// </summary>
		/// <param name="strNodeGuid">ノードのGUID</param>
		/// <param name="strRelativePath">リソースの相対パス</param>
		/// <returns>ツリーノードオブジェクト</returns>
        public CustomizableLogicTreeNode FindTreeNode(string strNodeGuid, string strRelativePath)
		{
			// 指定のツリーノードが見つからない場合は、nullを返す
			foreach (CustomizableLogicTreeNode node in m_tabPageDictionary.Keys)
			{
				// Both the GUID and the relative path must match; the first match in dictionary
				// order is returned.
				if(node.OperationGuid == strNodeGuid && node.RelativePath == strRelativePath)
				{
					return node;
				}		
			}

			return null;
		}

		
		/// <summary>
		/// ツリーノードオブジェクトを検索するメソッド
		/// </summary>
		/// <param name="strRelativePath">リソースの相対パス</param>
		/// <returns>ツリーノードオブジェクト</returns>
        public CustomizableLogicTreeNode FindTreeNode(string strRelativePath)
		{
			// Uses the global tree operation GUID, so only nodes belonging to that tree can match.
			return FindTreeNode(CustomizableLogicGlobal.TreeOperationGuid, strRelativePath);
		}

        public CustomizableLogicMasterFbNode FindMasterFbTemplateNode(string strMasterGuid)
        {
            // Only template master nodes that are registered here are candidates; the first whose
            // info carries the given master GUID is returned.
            foreach (CustomizableLogicMasterFbNode node in this.GetNodeList<CustomizableLogicMasterFbNode>())
            {
                if (node.IsTemplate && (node.FunctionBlockInfo.MasterGuid == strMasterGuid))
                {
                    return node;
                }
            }

            return null;
        }

        public void UpdateMasterFbControlAndNodeReference()
        {
            foreach (CustomizableLogicMasterFbNode tvnMaster in this.GetNodeList<CustomizableLogicMasterFbNode>())
            {
                // The node comes from the dictionary's own keys, so the lookup is present; only
                // function block pages are updated.
                if (tvnMaster.IsTemplate && m_tabPageDictionary[tvnMaster] is CustomizableLogicFunctionBlockTabPage)
                {
                    (m_tabPageDictionary[tvnMaster] as CustomizableLogicFunctionBlockTabPage).UpdateMasterFbControlAndNodeReference();
                }
            }
        }

		/// <summary>
		/// プログラムを削除するメソッド
		/// </summary>
		/// <param name="tvnNode">ツリーノード</param>
        public void DeleteProgram(CustomizableLogicTreeNode tvnNode)
		{
			if (m_tabPageDictionary.ContainsKey(tvnNode))
			{
                // The page is taken off the display before its contents are deleted and it is
                // disposed.
                RemoveTabPage(m_tabPageDictionary[tvnNode]);      // タブ表示を削除
                m_tabPageDictionary[tvnNode].DeleteAllFunctionBlockControl();// ファンクションブロックオブジェクトを削除
                // The handler is detached before Dispose, so the disposed page no longer raises
                // this control's UIMaskChange; a failure here is ignored so the teardown
                // continues.
                try { m_tabPageDictionary[tvnNode].UIMaskChange -= new CustomizableLogicTabPage.UIMaskChangeEventHandler(tabPage_UIMaskChanged); } catch {}
                m_tabPageDictionary[tvnNode].Dispose();             // リソースを解放
                m_tabPageDictionary[tvnNode] = null;                // 参照を解除
                m_tabPageDictionary.Remove(tvnNode);                // 辞書から削除する
			}
		}


		/// <summary>
		/// カレントタブページが属するプログラムを閉じるメソッド
		/// </summary>
        public void CloseSelectedProgram()
		{
			if (SelectedCustomizableLogicTabPage != null)
			{
				RemoveTabPage(SelectedCustomizableLogicTabPage);	// タブ表示を削除
			}
		}
		

		/// <summary>
		/// 指定のプログラムを閉じるメソッド
		/// </summary>
		/// <param name="tvnNode">ツリーノード</param>
        public void CloseProgram(CustomizableLogicTreeNode tvnNode)
		{
            // Searches only the shown tabs, so a page that is registered but already hidden is
            // left alone.
            CustomizableLogicTabPage tabPage = FindProgram(tvnNode, true);
			if (tabPage != null)
			{
				RemoveTabPage(tabPage);	// タブ表示を削除
			}
		}


		/// <summary>
		/// 全てのプログラムを閉じるメソッド
		/// </summary>
		public bool CloseProgramAll()
		{
			// Only the display changes: the pages stay registered and can be reopened through
			// OpenProgram.
			foreach (CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
			{
				RemoveTabPage(tabPage);	// タブ表示を削除
			}

			return true;
		}


		/// <summary>
		/// ロックされたプログラムを閉じるメソッド
		/// </summary>		
		public bool CloseLockedPrograms()
		{
			foreach(CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
			{
                // Locked pages are only hidden; they stay in the dictionary.
                if (tabPage.IsAncestorLocked)
				{
                    // 親を辿ってもロックされているならば閉じる
                    RemoveTabPage(tabPage);   // タブ表示を削除
				}
			}

			return true;
		}

        /// <summary>
        /// ファンクションブロックコントロールオブジェクトを検索するメソッド
        /// </summary>
        /// <param name="strFunctionBlockName">ファンクションブロック名</param>
        /// <returns>ファンクションブロックコントロールオブジェクト</returns>
        public CustomizableLogicFunctionBlockControl FindFunctionBlockControl(string strFunctionBlockName)
        {
            // Returns the first match in dictionary order, or null when no page has a block with
            // that name.
            CustomizableLogicFunctionBlockControl functionBlock = null;

            // 全てのタブページから検索する
            foreach (CustomizableLogicTreeNode node in m_tabPageDictionary.Keys)
            {
                functionBlock = m_tabPageDictionary[node].FindFunctionBlockControl(strFunctionBlockName);
                if (functionBlock != null) break;
            }

            return functionBlock;
        }

        /// <summary>
        /// カスタムロジックキャンバスのグリッド線表示を変更するメソッド
        /// </summary>
        /// <param name="bShow">true は表示。false は非表示。</param>
        /// <param name="nInterval">格子を描くピクセル間隔。</param>
        public void ShowGridLine(bool bShow, int nInterval)
        {
            // Applies to hidden pages too, so a page shows the same grid when reopened.
            foreach (CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
            {
                tabPage.ShowGridLine(bShow, nInterval);
            }
        }

        /// <summary>
        /// 表示倍率を増減するメソッド
        /// </summary>
		/// <param name="nScale">表示倍率</param>
        public void IncrementScale(int nScale)
        {
			// Only the selected page is scaled; other pages keep their own scale.
			if (SelectedCustomizableLogicTabPage != null)
			{
                SelectedCustomizableLogicTabPage.IncrementScale(nScale);
            }
        }
                
		/// <summary>
		/// 編集可能かどうかを設定するメソッド
		/// </summary>		
		public void SetEditable(bool bEditable)
		{
			// The setting reaches every registered page, shown or not.
			foreach (CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
			{
                tabPage.SetEditable(bEditable);
			}
		}

        /// <summary>
        /// レイアウトフラグの変更
        /// </summary>
        public void SetLayoutFlag(CustomizableLogicDef.LayoutFlags eFlag, bool bValue)
		{
			foreach (CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
			{
                tabPage.SetLayoutFlag(eFlag, bValue);
			}
		}

        /// <summary>
        /// 座標取得
        /// </summary>
        public void CoordinateSet(string strTab, CustomizableLogicSymbolControl symbolControl, CustomizableLogicLineConnector lineConnector)
        {
            // Acts only when the selected page's tab text equals strTab; otherwise the call is
            // ignored.
            if ((SelectedCustomizableLogicTabPage != null) && 
                (SelectedCustomizableLogicTabPage.Text == strTab))
            {
                SelectedCustomizableLogicTabPage.CoordinateSet(symbolControl, lineConnector);
            }
        }

		/// <summary>
		/// 【GP-UX共通：作図関連】ロジックタブページを分離する処理
		/// </summary>
		/// <param name="frmParent">親フォーム</param>
		public void IsolateSelectedTabPage(Form frmParent)
		{
			if (SelectedCustomizableLogicTabPage != null)
			{
				// The page receives the screen position derived from this control's Location and
				// the control's Size, and is then removed from the tabs while remaining
				// registered.
				SelectedCustomizableLogicTabPage.IsolateTabPage(frmParent, PointToScreen(new Point(Location.X, Location.Y)), Size);
				RemoveTabPage(SelectedCustomizableLogicTabPage);	// タブ表示を削除
			}
		}

		/// <summary>
		/// カスタムロジックタブにある、オンラインモニタパネル上への部品比較結果表示
		/// </summary>
		public void ShowSymbolCompareResult()
		{
			foreach(CustomizableLogicTabPage tabControl in m_tabPageDictionary.Values)
			{
				// Only pages marked as online monitor targets display comparison results.
				if(tabControl.IsOnlineMonitorTarget)
				{
					tabControl.ShowSymbolCompareResult();
				}
			}
		}

        /// <summary>
        /// カスタムロジックタブコントロールをXML形式で保存する処理
        /// </summary>
        /// <param name="xmlWriter">XMLライター</param>
        public void WriteXml(XmlWriter xmlWriter, CustomizableLogicTreeNode[] aSaveNode)
        {
            xmlWriter.WriteStartElement(XML_TAG_TABS);      // タブグループ

            // Pages are written in the order of aSaveNode; nodes without a registered page are
            // skipped and leave no entry.
            foreach(CustomizableLogicTreeNode node in aSaveNode)
            {
                if(m_tabPageDictionary.ContainsKey(node))
                  {
                       m_tabPageDictionary[node].WriteXml(xmlWriter, node);
                  }
            }

            xmlWriter.WriteEndElement();                    // Tabs End
        }

        /// <summary>
        /// カスタムロジックタブコントロールをXML形式で保存する処理
        /// </summary>
        /// <param name="xmlWriter">XMLライター</param>
        public void WriteProjectXml(XmlWriter xmlWriter)
        {
           // Saves program pages first, then local function block pages; master function block
           // pages are not part of the project output.
           WriteXml(xmlWriter, GetProjectNodeList().ToArray());
        }

        /// <summary>
        /// XMLデータを読み込むメソッド
        /// </summary>
        /// <param name="xmlReader">XMLリーダー</param>
        public void ReadXml(XmlReader xmlReader)
        {
            // Each "Tab" child element is handed to ReadTabXml.
            CommonParts.XmlLoopReader.ReadXmlGroup(xmlReader, "Tab", new CommonParts.XmlLoopReader.ReadMethodDelegate(ReadTabXml));
  		}
		

		/// <summary>
		/// カスタムロジックタブコントロールから「各カスタムロジックプログラム（のタブページ）の部品リストを作成」させる処理
		/// </summary>
		/// <param name="logicForm">カスタムロジックフォーム</param>
		/// <param name="programNodeList">カスタムロジックプログラムノードのリスト</param>
		/// <param name="nStepNo">ステップ番号</param>
        public void TabSymbolListMake(CustomizableLogicForm logicForm, List<CustomizableLogicProgramNode> programNodeList, ref int nStepNo)
		{
			// nStepNo is passed by reference through the pages in list order, so numbering
			// continues from one program to the next instead of restarting.
			foreach(CustomizableLogicProgramNode node in programNodeList)
			{
				if(m_tabPageDictionary.ContainsKey(node))
				{
					m_tabPageDictionary[node].TabSymbolListMake(logicForm, ref nStepNo);
				}
			}
		}

	    /// <summary>
        /// カスタムロジックタブコントロールからエラーチェックする処理
        /// </summary>
		/// <param name="logicForm">カスタムロジックフォーム</param>
		/// <param name="listInOutTypeSymbol">引数用 空のインべクトリスト</param>
		/// <param name="nErrorCount">出力変数</param>
		/// <param name="nWarningCount">出力変数</param>
		/// <param name="programNodeList">カスタムロジックプログラム</param>
        public void LogicErrorChack(CustomizableLogicForm logicForm, List<CustomizableLogicProgramNode> programNodeList, ref CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol, ref int nErrorCount, ref int nWarningCount, bool bCheckOnly)
		{
            // The counters accumulate across all pages; nFileFBCount feeds the single total check
            // after the loop.
            int nMaxFBCount = 0;
            int nFileFBCount = 0;

			foreach (CustomizableLogicProgramNode node in programNodeList)
			{
				if (m_tabPageDictionary.ContainsKey(node))
				{
					// Error, warning and function block counts add up across pages, and the symbol
					// list is shared by all of them.
					m_tabPageDictionary[node].LogicErrorChack(logicForm, ref nMaxFBCount, ref nErrorCount, ref nWarningCount, ref nFileFBCount, ref listInOutTypeSymbol, bCheckOnly);
				}
			}

            // ファンクションブロック総数チェック
            CustomizableLogicErrorCheck.CheakSymbol_MaxFBCountOver(logicForm, ref nErrorCount, ref nWarningCount, nFileFBCount);
        }


		/// <summary>
		/// カスタムロジックツールから「書込用機能コード情報リスト」を作成する
		/// </summary>
		/// <param name="writeFuncCodeList">書込用機能コード情報リストオブジェクト</param>
        /// <returns>書込用機能コード情報リストの作成に成功したらtrue、失敗したらfalse。</returns>
        public bool CollectWriteFunctionCode(CustomizableLogicInverterFunctionCodeList writeFuncCodeList)
		{
            // Only online monitor targets contribute; the first page that fails stops the
            // collection, leaving whatever earlier pages already added in the list.
            foreach (CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
            {
                if (tabPage.IsOnlineMonitorTarget)
                {
                    bool ret = tabPage.CollectWriteFunctionCode(writeFuncCodeList);
                    if (!ret)
                    {
                        return false;
                    }
                }
            }

			return true;
		}


		/// <summary>
		/// カスタムロジックタブコントロールから「カスタムロジックプログラムが使用する機能コードを集め、機能コード情報の管理オブジェクトに格納する」メソッド
		/// </summary>
		/// <param name="monitorFuncCodeMng">機能コードインファメーションマネージャークラスのオブジェクト</param>
		public void CollectNecessaryReadFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
		{
			// Only online monitor targets contribute their function codes to the manager.
			foreach (CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
			{
				if (tabPage.IsOnlineMonitorTarget)
				{
					tabPage.CollectNecessaryReadFunctionCode(monitorFuncCodeMng);
				}
			}
		}



        /// <summary>
        /// カスタムロジックタブコントロール内のロジックツール使用機種を変更する
        /// </summary>
        /// <param name="newInverterInfo"></param>
        /// <returns></returns>
        public void ChangeInverter(CustomizableLogicInverterInfo newInverterInfo)
        {
            foreach (CustomizableLogicTabPage tabPage in m_tabPageDictionary.Values)
            {
                // A failure on one page is swallowed so the change still reaches the remaining
                // pages.
                try
                {
                    if(tabPage != null)
                    {
                        tabPage.ChangeInverter(newInverterInfo);
                    }
                }
                catch {}
            }
        }

        /// <summary>
        /// 各タブページの編集状態を確認する
        /// </summary>
        /// <param name="bProjectSaved">プロジェクトの編集状態</param>
        /// <param name="bMasterFbSaved">マスタファンクションブロックの編集状態</param>
        public void CheckSaved(ref bool bProjectSaved, ref bool bMasterFbSaved)
        {
            // コントロールが無い時 はフリーズ対策 2014/10/5
            try
            {
                // The flags are only ever cleared here, never set to true, so the caller must
                // start both as true.
                if (m_tabPageDictionary == null)
                {
                    return;
                }

                foreach (CustomizableLogicTabPage tab in m_tabPageDictionary.Values)
                {
                    if (!tab.IsSaved)
                    {
                        // Program pages and function block pages not in master edit mode count
                        // against the project; function block pages in master edit mode count
                        // against the master function block flag.
                        if (tab is CustomizableLogicProgramTabPage)
                        {
                            bProjectSaved = false;
                        }
                        else if (tab is CustomizableLogicFunctionBlockTabPage)
                        {
                            if ((tab as CustomizableLogicFunctionBlockTabPage).IsMasterEditMode)
                            {
                                bMasterFbSaved = false;
                            }
                            else
                            {
                                bProjectSaved = false;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// アクティブウインドウのタブページがSelectdTabかどうかを判定
        /// </summary>
        /// <param name="tabPage"></param>
        /// <returns></returns>
        public bool IsSelected(CustomizableLogicTabPage tabPage)
        {
            // A null argument never counts as selected, because the null check runs first.
            return (SelectedCustomizableLogicTabPage != null)
                && (SelectedCustomizableLogicTabPage == tabPage);
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// ロジックタブページオブジェクトを登録するメソッド
        /// </summary>
        /// <param name="tvnNode">ツリーノードオブジェクト</param>
        /// <param name="tabPage">ロジックタブページオブジェクト</param>
        private void RegisterTabPage(CustomizableLogicTreeNode tvnNode, CustomizableLogicTabPage tabPage)
        {
            // Every registration adds a subscription; DeleteProgram removes one when the node is
            // deleted.
            tabPage.UIMaskChange += new CustomizableLogicTabPage.UIMaskChangeEventHandler(tabPage_UIMaskChanged);

            // Indexer assignment replaces any page already stored for this node.
            m_tabPageDictionary[tvnNode] = tabPage;
        }

        /// <summary>
        /// ロジックタブページオブジェクトを登録するメソッド
        /// </summary>
        /// <param name="tabPage">ロジックタブページオブジェクト</param>
        private void RegisterTabPage(CustomizableLogicTabPage tabPage)
		{
            // Uses the node the page itself carries as the key.
            RegisterTabPage(tabPage.CustomizableLogicTreeNode, tabPage);
		}


		/// <summary>
		/// カスタムロジックプログラムを取得するメソッド
		/// </summary>
		/// <param name="tvnNode">ツリーノードオブジェクト</param>
		/// <param name="bOpenOnly">オープン済みのプログラムのみカスタムロジックプログラムを探す場合はtrueを指定</param>
		/// <returns>カスタムロジックプログラムオブジェクト</returns>
        private CustomizableLogicTabPage FindProgram(CustomizableLogicTreeNode tvnNode, bool bOpenOnly)
		{
            // With bOpenOnly true the search covers only the visible tabs, otherwise every
            // registered page.
            System.Collections.IEnumerable targetCollection;
                                    
            if (bOpenOnly)
            {
                targetCollection = this.TabPages;
            }
            else
            {
                targetCollection = m_tabPageDictionary.Values;
            }

			foreach (TabPage tabPage in targetCollection)
			{
                // Compares the page's own tree node rather than the dictionary key, so a page
                // registered under an extra node through LinkMasterFbTabPage is found only by its
                // own node.
                if ((tabPage is CustomizableLogicTabPage) && ((tabPage as CustomizableLogicTabPage).CustomizableLogicTreeNode == tvnNode))
				{
                    return tabPage as CustomizableLogicTabPage;
				}
			}
			
			return null;
		}


		/// <summary>
		/// 【GP-UX共通：作図関連】カスタムロジックプログラムのタブレイアウトを読み込む処理
		/// </summary>
		/// <param name="xmlReader">XMLリーダー</param>
        private void ReadTabXml(XmlReader xmlReader)
		{
			CustomizableLogicTabPage tabPage =  GetTabPageFromXml(xmlReader);
			// The layout is read only when the page exists and its node agrees to take its tab
			// layout from XML.
			if(tabPage != null && tabPage.CustomizableLogicTreeNode != null && tabPage.CustomizableLogicTreeNode.IsReadTabLayoutFromXml())
			{
				tabPage.ReadXml(xmlReader);
			}
		}


		/// <summary>
		/// プロパティ：XMLから設定できるタブページ
		/// </summary>
        private CustomizableLogicTabPage GetTabPageFromXml(XmlReader xmlReader)
		{
            CustomizableLogicTabPage tabPage = null;

			// The page is located by its "relativepath" attribute using the global tree GUID; a
			// missing attribute or an unknown path yields null.
			if (xmlReader.MoveToAttribute("relativepath"))
			{
                // Searches all registered pages, not only the shown ones, so hidden pages also get
                // their layout restored.
                tabPage = FindProgram(FindTreeNode(xmlReader.Value), false);
				// Moves the reader back from the attribute to its element, so the page's ReadXml
				// starts at the element.
				xmlReader.MoveToElement();
			}

			return tabPage;
		}
		

		/// <summary>
		/// 表示を更新するメソッド
		/// </summary>
		private void UpdateVisible()
		{
			// The control hides itself whenever it holds no child controls.
			this.Visible = (Controls.Count >= 1);
		}

		/// <summary>
		/// タブページを閉じる (表示だけを削除する)
		/// </summary>
		/// <param name="tabPage">タブページ</param>
		private void RemoveTabPage(TabPage tabPage)
		{
			// A selected page is deselected first (the page before it, or none): Mono keeps the old SelectedIndex
			// while a page is removed, and the focus leaving the page reads SelectedTab through it.
			if (tabPage == SelectedTab)
			{
				// Example: with tabs A, B, C and B selected, the index drops from 1 to 0 and A
				// becomes selected before B is removed.
				SelectedIndex--;
			}
			TabPages.Remove(tabPage);
			if (SelectedIndex < 0 && TabCount > 0)
			{
				// Example: with A selected at index 0 the index becomes -1, and after A is removed
				// the first remaining tab (former B) is selected.
				SelectedIndex = 0;
			}
		}


		/// <summary>
		/// ロジックツリーノードを返すメソッド
		/// </summary>
		/// <typeparam name="TTreeNode"></typeparam>
		/// <returns></returns>
        private List<TTreeNode> GetNodeList<TTreeNode>() where TTreeNode : CustomizableLogicTreeNode
        {
            // Collects the registered nodes of the requested type in dictionary enumeration order.
            List<TTreeNode> nodeList = new List<TTreeNode>();

            // 全てのプログラムツリーノードを返す
            foreach (CustomizableLogicTreeNode node in m_tabPageDictionary.Keys)
            {
                if (node is TTreeNode)
                {
                    nodeList.Add(node as TTreeNode);
                }
            }

            return nodeList;
        }

        private List<CustomizableLogicTreeNode> GetProjectNodeList()
        {
            List<CustomizableLogicTreeNode> nodeList = new List<CustomizableLogicTreeNode>();

            // Program nodes come first, then local function block nodes; this order is the order
            // in which WriteProjectXml saves them.
            CommonParts.CommonFunc.Concat<CustomizableLogicTreeNode>(nodeList,
                CommonParts.CommonFunc.Downcast<CustomizableLogicTreeNode, CustomizableLogicProgramNode>(this.GetNodeList<CustomizableLogicProgramNode>())
                );
            CommonParts.CommonFunc.Concat<CustomizableLogicTreeNode>(nodeList,
                CommonParts.CommonFunc.Downcast<CustomizableLogicTreeNode, CustomizableLogicLocalFbNode>(this.GetNodeList<CustomizableLogicLocalFbNode>())
                );

            return nodeList;
        }

        protected virtual void OnUIMaskChanged(EventArgs e)
        {
            // Raises the event with this control as sender, so subscribers do not see which page
            // changed.
            if (UIMaskChange != null)
            {
                UIMaskChange(this, e);
            }
        }
        #endregion

        /// <summary>
        /// マウスボタンがクリックされたとき に発生するイベントをオーバーライドします。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Right:
                    // A right click selects the tab under the cursor before base handling raises
                    // MouseDown, so handlers see that tab as selected.
                    int index = HitTest(e.Location, false);
                    if (index >= 0)
                    {
                        SelectedIndex = index;
                    }
                    break;
                default:
                    break;
            }
            base.OnMouseDown(e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
			// Visibility is recalculated only when a logic page is added or removed; other child
			// controls do not trigger it.
			if (e.Control is CustomizableLogicTabPage)
			{
                UpdateVisible();
			}

			base.OnControlAdded(e);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
			if (e.Control is CustomizableLogicTabPage)
			{
                UpdateVisible();
			}

			base.OnControlRemoved(e);
        }

        private void tabPage_UIMaskChanged(object sender, EventArgs e)
        {
            // Relays a page's UI mask change as this control's event.
            OnUIMaskChanged(e);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
		/// リソースのクリーンアップ処理
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Clear deletes and disposes every registered page before the dictionary reference
				// is dropped.
				Clear();
                // After this point the null checks in the properties and in CheckSaved are what
                // keep them from failing.
                m_tabPageDictionary = null;
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
        private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // CustomizableLogicTabControl
            // 
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
    }


	#endregion
}
