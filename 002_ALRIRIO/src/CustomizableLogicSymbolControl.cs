/*
 * Base WinForms picture-box control for a logic-diagram symbol: it holds IN and OUT
 * connection-info lists, a symbol ID, the check-completed and compare-difference flags, and a drag
 * helper, and it reaches its canvas, tab page and main form by walking up the parent controls.
 * Placement, connection lookup, XML save/load and undo/redo all go through the IN and OUT lists,
 * which are joined on demand with IN entries first and OUT entries after them. Subclasses supply
 * the name, inner type, image, connectors and clone, and extend behaviour through the empty
 * virtual "Appendix" and event hooks that the public undo, XML and move methods call last.
 * CreateSnapshot must run before CopySnapshot, and undo/redo methods act only when handed a symbol
 * snapshot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using CommonParts;
using Interface;

namespace ALRIRIO
{
	/// <summary>
	/// システムシンボルのコントロールを管理する
	/// </summary>
	public abstract class CustomizableLogicSymbolControl : PictureBox, ICustomizableLogicLayoutControl, ISelectableContol, ICustomizableLogicKeyInputControl, IToolTipSupportedControl, ICustomizableLogicUndoTarget
	{
		/// <summary>XMLタグ：シンボル</summary>
		public const string XML_TAG_SYMBOL = "Symbol";

		/// <summary>XMLタグ：シンボルID</summary>
		public const string XML_TAG_SYMBOL_ID = "SymbolID";

		/// <summary>XMLタグ：チェック済み表示</summary>
		public const string XML_TAG_CHECK_COMPLETED = "CheckCompleted";

		/// <summary>XMLアトリビュート：タイプ</summary>
		public const string XML_ATTRIBUTE_TYPE = "type";

		/// <summary>XMLタグ：位置</summary>
		private const string XML_TAG_LOCATION = "Location";

		/// <summary>
		/// シンボル名称
		/// </summary>
		public abstract string SymbolName { get; }

		/// <summary>
		/// 内部タイプ
		/// </summary>
		protected abstract string InnerType { get; }

		/// <summary>
		/// 初期化する
		/// </summary>
		public abstract void Initialize();

		/// <summary>
		/// クローンを作成する
		/// </summary>
		/// <returns>クローン</returns>
		public abstract CustomizableLogicSymbolControl CreateClone();

		/// <summary>
		/// コネクタを作成する
		/// </summary>
		protected abstract void CreateConnector();

		/// <summary>
		/// 画像を読み込む
		/// </summary>
		protected abstract void LoadImage();

		/// <summary>
		/// シンボルID
		/// </summary>
		private long m_lSymbolId = -1;

		/// <summary>
		/// DragListener
		/// </summary>
		private CustomizableLogicDraggableSymbol m_draggable = null;

		/// <summary>
		/// IN情報リスト
		/// </summary>
		protected CustomizableLogicConnectInfoList m_inList = new CustomizableLogicConnectInfoList(CustomizableLogicConnectInfo.Types.In);

		/// <summary>
		/// OUT情報リスト
		/// </summary>
		protected CustomizableLogicConnectInfoList m_outList = new CustomizableLogicConnectInfoList(CustomizableLogicConnectInfo.Types.Out);

		/// <summary>
		/// チェック完了フラグ
		/// </summary>
		private bool m_bCheckCompleted = false;

		/// <summary>
		/// 比較差分フラグ
		/// </summary>
		private bool m_bCompareDifference = false;

		/// <summary>
		/// シンボルの説明
		/// </summary>
		protected string m_strExplanation = string.Empty;

		/// <summary>
		/// Undoスナップショット
		/// </summary>
		private CustomizableLogicSymbolUndoSnapshot m_undoSnapshot = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		protected CustomizableLogicSymbolControl()
		{
			// The drag helper is built with this control, so it exists for the whole life of the
			// symbol; Dispose later sets it to null.
			m_draggable = new CustomizableLogicDraggableSymbol(this);
			// StretchImage makes the symbol image fill the control size, so the image follows the
			// control when the display scale changes its size.
			this.SizeMode = PictureBoxSizeMode.StretchImage;
			// The same configured background colour is restored by ShowCompareResult when the
			// compare-difference flag is false.
			this.BackColor = CustomizableLogicIni.LAYOUT.SymbolBackRGB;
		}

		/// <summary>
		/// DragListenerを取得する
		/// </summary>
		public CustomizableLogicDraggableSymbol Draggable
		{
			get
			{
				return m_draggable;
			}
		}

		/// <summary>
		/// シンボルIDを取得する
		/// </summary>
		public long SymbolId
		{
			get
			{
				// Stays -1 until RenumberSymbolId assigns a number or ReadXmlElement parses one
				// from a SymbolID element.
				return m_lSymbolId;
			}
		}

		/// <summary>
		/// チェック完了を取得/設定する
		/// </summary>
		public bool CheckCompleted
		{
			get
			{
				return m_bCheckCompleted;
			}
			set
			{
				// The hook runs on every assignment, including one that sets the same value again,
				// and also when ReadXmlElement loads the flag.
				m_bCheckCompleted = value;
				OnCheckCompletedChanged();
			}
		}

		/// <summary>
		/// IN情報リストを取得する
		/// </summary>
		public CustomizableLogicConnectInfoList InList
		{
			get
			{
				return m_inList;
			}
		}

		/// <summary>
		/// OUT情報リストを取得する
		/// </summary>
		public CustomizableLogicConnectInfoList OutList
		{
			get
			{
				return m_outList;
			}
		}

		/// <summary>
		/// 比較差分を取得/設定する
		/// </summary>
		public bool CompareDifference
		{
			get
			{
				return m_bCompareDifference;
			}
			set
			{
				m_bCompareDifference = value;
			}
		}

		/// <summary>
		/// プログラム名を取得する
		/// </summary>
		public string ProgramName
		{
			get
			{
				// Without a canvas or tab page the name is empty instead of throwing, which keeps
				// SymbolPath and ToString usable on a symbol not yet placed.
				if (TabPage == null)
				{
					return string.Empty;
				}
				return TabPage.LogOutputText;
			}
		}

		/// <summary>
		/// シンボルパスを取得する
		/// </summary>
		public string SymbolPath
		{
			get
			{
				// Joins program name and symbol name with a backslash; for a program shown as "P1"
				// and a symbol named "AND" this gives "P1\AND", and with no tab page it gives
				// "\AND".
				return string.Format("{0}\\{1}", ProgramName, SymbolName);
			}
		}

		/// <summary>
		/// インバータ情報を取得する
		/// </summary>
		public CustomizableLogicInverterInfo InverterInfo
		{
			get
			{
				// Both this property and KisyuIni return null when the symbol is not inside a
				// canvas or the canvas has no form, so callers must check for null.
				if (CustomizableLogicForm == null)
				{
					return null;
				}
				return CustomizableLogicForm.InverterInfo;
			}
		}	// InverterInfo

		/// <summary>
		/// 機種依存情報を取得する
		/// </summary>
		public CustomizableLogicKisyuIni KisyuIni
		{
			get
			{
				if (CustomizableLogicForm == null)
				{
					return null;
				}
				return CustomizableLogicForm.KisyuIni;
			}
		}	// KisyuIni

		/// <summary>
		/// モニタ選択対象をサポートしているかどうかを取得する
		/// </summary>
		public virtual bool IsSupportMonitorSelect
		{
			get
			{
				// The support and selection properties below all return false in the base class; a
				// symbol type opts in by overriding them.
				return false;
			}
		}

		/// <summary>
		/// モニタ選択対象かを取得する
		/// </summary>
		public virtual bool IsMonitorSelected
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// トレース選択対象をサポートしているかどうかを取得する
		/// </summary>
		public virtual bool IsSupportTraceSelect
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// トレース選択対象かを取得する
		/// </summary>
		public virtual bool IsTraceSelected
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// プロパティ表示対象かを取得する
		/// </summary>
		public virtual bool IsSupportProperty
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// ステップ番号設定対象をかを取得する
		/// </summary>
		public virtual bool IsSupportStepNoSetting
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// リンク元ジャンプがサポートされているかどうかを取得する
		/// </summary>
		public virtual bool IsSupportLinkFrom
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// リンク先ジャンプがサポートされているかどうかを取得する
		/// </summary>
		public virtual bool IsSupportLinkTo
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// リンクメニュー項目を表示することが可能かどうかを取得する
		/// </summary>
		public virtual bool IsVisibleLinkMenu
		{
			get
			{
				// The link menu is shown when either jump direction is supported, so overriding
				// one of the two support properties is enough to show it.
				return IsSupportLinkFrom || IsSupportLinkTo;
			}
		}

		#region implements ICustomizableLayoutControl members

		/// <summary>
		/// コントロールのインスタンスを取得する
		/// 外部向けにシンボルの基点となるコントロールを返却するために必要。
		/// </summary>
		public Control Instance
		{
			get
			{
				return this;
			}
		}

		#endregion	// implements ICustomizableLayoutControl members

		#region implements ISelectableContol members

		/// <summary>
		/// 選択状態を取得/設定する
		/// </summary>
		public bool Selected
		{
			get
			{
				// Selection is stored only as the border style: a single fixed border means
				// selected, so setting BorderStyle elsewhere also changes Selected.
				return (this.BorderStyle == BorderStyle.FixedSingle);
			}
			set
			{
				this.BorderStyle = (value) ? BorderStyle.FixedSingle : BorderStyle.None;
			}
		}

		#endregion	// implements ISelectableContol members

		#region implements IToolTipSupportedControl members

		/// <summary>
		/// ツールチップテキストを取得する
		/// </summary>
		public string ToolTipText
		{
			get
			{
				// Lines from GetToolTipTextList are joined with newline characters; the base list
				// is empty, which gives an empty tooltip text.
				return CommonFunc.Join("\n", GetToolTipTextList());
			}
		}
		#endregion	// implements IToolTipSupportedControl members

		#region implements interface ICustomizableLogicUndoTarget

		/// <summary>
		/// シンボルが直接削除を元に戻すことができるかどうかを取得する
		/// </summary>
		public bool IsPossibleUndoDeleted
		{
			get
			{
				// A symbol counts as deletable-with-undo either when its tab page says so or when
				// it is both hidden and disabled, which is exactly the state DeletePossibleUndo
				// and UndoAdd leave it in.
				return IsTabPagePossibleUndoDeleted || (!this.Visible && !this.Enabled);
			}
		}

		/// <summary>
		/// AncestorLockedを取得する
		/// </summary>
		public bool IsAncestorLocked
		{
			get
			{
				return IsTabPageAncestorLocked;
			}
		}

		#endregion	// implements interface ICustomizableLogicUndoTarget

		#region properties

		/// <summary>
		/// キャンバスを取得する
		/// </summary>
		protected CustomizableLogicCanvasControl CanvasControl
		{
			get
			{
				// シンボルがPanelに属する場合にも正しく取得するため親をたどって探す
				return CommonParts.ControlFunc.FindParentControl<CustomizableLogicCanvasControl>(this);
			}
		}

		/// <summary>
		/// キャンバスから表示倍率を取得する
		/// </summary>
		protected int DisplayScale
		{
			get
			{
				// When the symbol has no canvas, 100 percent is used, so grid conversions in
				// CreateSnapshot and the undo methods still work with unscaled coordinates.
				if (CanvasControl == null)
				{
					return 100;
				}
				return CanvasControl.DisplayScale;
			}
		}

		/// <summary>
		/// メインフォームを取得する
		/// </summary>
		protected CustomizableLogicForm CustomizableLogicForm
		{
			get
			{
				if (CanvasControl == null)
				{
					return null;
				}
				return CanvasControl.CustomizableLogicForm;
			}
		}

		/// <summary>
		/// タブページを取得する
		/// </summary>
		protected CustomizableLogicTabPage TabPage
		{
			get
			{
				if (CanvasControl == null)
				{
					return null;
				}
				return CanvasControl.ParentTabPage;
			}
		}

		/// <summary>
		/// 編集可能状態を表示するかどうかを取得する
		/// </summary>
		public bool IsEditable
		{
			get
			{
				// False both when the symbol has no canvas and when the canvas is not editable.
				return CanvasControl != null && CanvasControl.IsEditable;
			}
		}

		/// <summary>
		/// タブページが直接削除を元に戻すことができるかどうかを取得する
		/// </summary>
		protected virtual bool IsTabPagePossibleUndoDeleted
		{
			get
			{
				// Any exception raised while asking the tab page is swallowed and the result stays
				// false; the AncestorLocked property below follows the same pattern.
				bool bResult = false;
				try
				{
					bResult = (TabPage == null) ? false : TabPage.IsPossibleUndoDeleted;
				}
				catch
				{
				}
				return bResult;
			}
		}

		/// <summary>
		/// タブページのAncestorLockedを取得する
		/// </summary>
		protected virtual bool IsTabPageAncestorLocked
		{
			get
			{
				bool bResult = false;
				try
				{
					bResult = (TabPage == null) ? false : TabPage.IsAncestorLocked;
				}
				catch
				{
				}
				return bResult;
			}
		}
		#endregion	// properties

		/// <summary>
		/// 位置から最寄のコネクト情報を取得する
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public CustomizableLogicConnectInfo GetNearyConnectInfo(Point point)
		{
			// Scans every IN and OUT entry and returns the nearest one that is not yet connected,
			// or null when the lists are empty or every entry is connected.
			CustomizableLogicConnectInfo connectInfo = null;
			Point topLeft = Point.Empty;
			Point curTopLeft = Point.Empty;
			int nDistance = 0;
			// Starting at int.MaxValue makes the first unconnected entry always become the current
			// best.
			int nCalcDistance = int.MaxValue;
			bool bSelected = false;

			foreach (CustomizableLogicConnectInfo temp in GetInOutConnectInfoList())
			{
				// Entries that already have a connection are never candidates, so a line end can
				// only snap to a free connector.
				if (temp.IsConnected)
				{
					continue;
				}

				bSelected = false;
				nDistance = (int)CustomizableLogicFunc.GetDistance(temp.Location, point);
				// A candidate replaces the current best only when its distance is strictly
				// smaller; for distances 12, 5, 9 the entry at 5 is returned.
				if (nCalcDistance > nDistance)
				{
					bSelected = true;
				}
				else if (nCalcDistance == nDistance && curTopLeft.X < topLeft.X)
				{
					bSelected = true;
				}

				if (bSelected)
				{
					nCalcDistance = nDistance;
					curTopLeft = topLeft;
					connectInfo = temp;
				}
			}
			return connectInfo;
		}	// GetNearyConnectInfo

		/// <summary>
		/// コネクト情報リストを取得する
		/// </summary>
		/// <param name="eConnectType">コネクト情報区分</param>
		/// <returns>コネクト情報リスト</returns>
		public CustomizableLogicConnectInfoList GetConnectInfoList(CustomizableLogicConnectInfo.Types eConnectType)
		{
			// For a type outside In, Out and InOut the result stays null, which GetConnectInfo
			// treats as no entry.
			CustomizableLogicConnectInfoList infoList = null;
			switch (eConnectType)
			{
				case CustomizableLogicConnectInfo.Types.In:
					infoList = m_inList;
					break;
				case CustomizableLogicConnectInfo.Types.Out:
					infoList = m_outList;
					break;
				// InOut returns a freshly built combined list, not a stored one, so adding to it
				// does not change m_inList or m_outList.
				case CustomizableLogicConnectInfo.Types.InOut:
					infoList = GetInOutConnectInfoList();
					break;
			}
			return infoList;
		}	// GetConnectInfoList

		/// <summary>
		/// コネクト情報を取得する
		/// </summary>
		/// <param name="eConnectType">コネクト情報区分</param>
		/// <param name="nConnectIndex">コネクト情報リストインデックス</param>
		/// <returns>コネクト情報</returns>
		public CustomizableLogicConnectInfo GetConnectInfo(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex)
		{
			CustomizableLogicConnectInfo connectInfo = null;
			CustomizableLogicConnectInfoList infoList = GetConnectInfoList(eConnectType);
			// Indexes are checked against the chosen list, so -1 or a value at or past Count
			// yields null instead of an exception.
			if (infoList != null && nConnectIndex >= 0 && nConnectIndex < infoList.Count)
			{
				connectInfo = infoList[nConnectIndex];
			}
			return connectInfo;
		}	// GetConnectInfo

		/// <summary>
		/// IN/OUT情報リストを取得する
		/// </summary>
		/// <returns></returns>
		public CustomizableLogicConnectInfoList GetInOutConnectInfoList()
		{
			// IN entries are added first and OUT entries after them, so with 2 IN and 1 OUT
			// entries the InOut index 2 refers to OUT index 0; callers that store InOut indexes
			// depend on this order.
			CustomizableLogicConnectInfoList inOutList = new CustomizableLogicConnectInfoList(CustomizableLogicConnectInfo.Types.InOut);
			inOutList.AddRange(m_inList.ToArray());
			inOutList.AddRange(m_outList.ToArray());
			return inOutList;
		}	// GetInOutConnectInfoList

		/// <summary>
		/// 指定コネクタのシンボルのコネクト情報にコネクトする
		/// </summary>
		/// <param name="eConnectType">コネクト情報区分</param>
		/// <param name="nConnectIndex">コネクト情報リストインデックス</param>
		/// <param name="connector">コネクタ</param>
		/// <returns>true - 接続成功, false - 接続失敗</returns>
		public bool Connect(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex, CustomizableLogicLineConnector connector)
		{
			bool bResult = false;
			// When the type and index resolve to no entry, nothing is connected and false is
			// returned; the boolean result otherwise comes from the connect info itself.
			CustomizableLogicConnectInfo connectInfo = GetConnectInfo(eConnectType, nConnectIndex);
			if (connectInfo != null)
			{
				bResult = connectInfo.Connect(connector);
			}
			return bResult;
		}	// Connect

		/// <summary>
		/// すべてのコネクト情報のコネクタのイメージを更新する
		/// </summary>
		public void UpdateConnectorImage()
		{
			foreach (CustomizableLogicConnectInfo connectInfo in GetConnectInfoList(CustomizableLogicConnectInfo.Types.InOut))
			{
				connectInfo.UpdateConnectorImage();
			}
		}	// UpdateConnectorImage

		/// <summary>
		/// シンボルIDを再採番する
		/// </summary>
		public void RenumberSymbolId()
		{
			// Takes the next number from the global ID source, replacing any ID loaded from XML;
			// WriteXmlElement then saves the new value.
			m_lSymbolId = CustomizableLogicGlobal.SymbolId.GetNext();
		}	// RenumberSymbolId

		/// <summary>
		/// シンボル及びラインを前面に移動する
		/// </summary>
		public void BringToFrontWithLine()
		{
			// The symbol is raised first and its lines after, so the lines end up drawn above the
			// symbol body.
			this.BringToFront();
			m_inList.BringToFrontWithLine();
			m_outList.BringToFrontWithLine();
		}	// BringToFrontWithLine

		/// <summary>
		/// コネクトシンボルを取得する
		/// </summary>
		/// <param name="eConnectType">コネクト情報区分</param>
		/// <param name="nConnectIndex">コネクト情報リストインデックス</param>
		/// <returns>コネクトシンボル</returns>
		public CustomizableLogicSymbolControl GetConnectSymbol(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex)
		{
			CustomizableLogicSymbolControl connectSymbol = null;
			CustomizableLogicConnectInfo connectInfo = GetConnectInfo(eConnectType, nConnectIndex);
			if (connectInfo != null)
			{
				// Returns the symbol on the other side of the connection, or null when the index
				// is invalid or nothing is connected there.
				connectSymbol = connectInfo.ConnectedSymbol;
			}
			return connectSymbol;
		}	// GetConnectSymbol

		/// <summary>
		/// 対象シンボルのあるプログラムを開き、シンボルへ移動する
		/// </summary>
		public void JumpTo()
		{
			// Does nothing when the symbol is not on a tab page of a form, for example a clone not
			// yet placed.
			if (CustomizableLogicForm == null || TabPage == null)
			{
				return;
			}
			// The program is opened through its tree node first, and only then does the tab page
			// scroll to this symbol.
			CustomizableLogicForm.OpenProgram(TabPage.CustomizableLogicTreeNode);
			TabPage.CoordinateSet(this, null);
		}	// JumpTo

		/// <summary>
		/// キャンバスに登録されているコネクト情報をクリアする
		/// </summary>
		public virtual void Clear()
		{
			// Only the two connection lists are cleared; Dispose calls this before releasing the
			// image and the canvas reference.
			m_inList.Clear();
			m_outList.Clear();
		}	// Clear

		/// <summary>
		/// シンボルとの接続可能範囲であるかどうかを取得する
		/// </summary>
		/// <param name="point">論理座標</param>
		/// <param name="nScale">表示倍率</param>
		/// <param name="info">接続可能なコネクト情報</param>
		/// <returns>true - 接続可能な範囲である, false - それ以外</returns>
		public virtual bool CanConnection(Point point, int nScale, out CustomizableLogicConnectInfo info)
		{
			info = null;
			// The test area is the given point widened by half a grid step at the given scale, so
			// a drop close to a connector still hits it.
			Rectangle rect = CustomizableLogicFunc.ExtendPointByHarfGrid(point, nScale);
			// IN entries are checked before OUT entries, so when the area covers one of each, the
			// IN entry is returned.
			info = m_inList.GetInfoInnerRectangle(rect);
			if (info == null)
			{
				info = m_outList.GetInfoInnerRectangle(rect);
			}
			return info != null;
		}	// CanConnection

		/// <summary>
		/// 表示倍率を設定する
		/// </summary>
		/// <param name="nScale">表示倍率</param>
		public virtual void SetScale(int nScale)
		{
			// The base class only rescales connector positions; subclasses that own extra child
			// controls override this to scale them too.
			m_inList.SetScale(nScale);
			m_outList.SetScale(nScale);
		}	// SetScale

		/// <summary>
		/// プロパティダイアログを表示する
		/// </summary>
		public virtual void ShowPropertyDialog()
		{
		}	// ShowPropertyDialog

		/// <summary>
		/// ラインコネクト画像を取得する
		/// </summary>
		/// <param name="connectInfo">収束先のコネクト情報</param>
		/// <returns>ラインコネクト画像</returns>
		public virtual Image GetLineConnectorImage(CustomizableLogicConnectInfo connectInfo)
		{
			// The image choice depends only on IsNormalOpenConnector, which is always true in the
			// base class.
			return CustomizableLogicGlobal.GetLineConnectorImage(CustomizableLogicDef.ConnectorImages.Normal, IsNormalOpenConnector(connectInfo));
		}

		/// <summary>
		/// 信号の種類を取得する
		/// </summary>
		/// <param name="eConnectType">コネクト情報区分</param>
		/// <param name="nConnectIndex">コネクト情報リストインデックス</param>
		/// <returns>信号の種類</returns>
		public virtual CustomizableLogicDef.SignalTypes GetSignalType(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex)
		{
			return CustomizableLogicDef.SignalTypes.None;
		}	// GetSignalType

		/// <summary>
		/// ノーマルオープンコネクタかどうかを取得する
		/// </summary>
		/// <param name="connectInfo">コネクタを表示するコネクト情報</param>
		/// <returns>true - ノーマルオープンコネクタ</returns>
		public virtual bool IsNormalOpenConnector(CustomizableLogicConnectInfo connectInfo)
		{
			return true;
		}	// IsNormalOpenConnector

		#region monitor

		/// <summary>
		/// 入力ファンクションコード指定が必要な場合の値を取得する
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="nIndex">コネクト情報リストインデックス</param>
		/// <param name="nStepNo">出力ステップNo</param>
		/// <param name="strFunctionCode">出力ファンクションコード</param>
		/// <param name="bNonrmalOpen">ノーマルオープン</param>
		/// <param name="usValue">ファンクションコード値</param>
		/// <returns>true - 値を取得した, false - 取得しなかった</returns>
		public virtual bool GetInputFunctionCodeValue(CustomizableLogicSymbolControl sender, int nIndex, int nStepNo, string strFunctionCode, bool bNonrmalOpen, out ushort usValue)
		{
			// The out value is set to 0 even when false is returned, since C# requires an out
			// parameter to be assigned before the method returns.
			usValue = 0;
			return false;
		}	// GetInputFunctionCodeValue

		/// <summary>
		/// 出力ファンクションコードセットが必要かどうかを取得する
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="nStepNo">出力ステップNo</param>
		/// <returns>true - 出力ファンクションコードセットをする必要がある</returns>
		public virtual bool SetOutputFunctionCode(CustomizableLogicSymbolControl sender, int nStepNo)
		{
			return false;
		}	// SetOutputFunctionCode

		/// <summary>
		/// モニタ上必要なファンクションコードの読込を収集する
		/// </summary>
		/// <param name="monitorFuncCodeMng">モニタファンクションコード集合</param>
		public virtual void CollectNecessaryReadFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
		{
		}	// CollectNecessaryReadFunctionCode

		#endregion	// monitor

		#region compare

		/// <summary>
		/// 比較結果を表示する
		/// </summary>
		public virtual void ShowCompareResult()
		{
			// The background shows the compare-difference colour only while the flag is set, and
			// switches back to the normal symbol colour otherwise.
			this.BackColor = m_bCompareDifference ? CustomizableLogicIni.LAYOUT.CompareDifferenceRGB : CustomizableLogicIni.LAYOUT.SymbolBackRGB;
			// The image is loaded again after the colour change so that the subclass can redraw
			// for the new compare state.
			LoadImage();
		}	// ShowCompareResult

		#endregion	// compare

		#region search

		/// <summary>
		/// シンボル内を検索して検索にヒットするかどうかを取得する
		/// </summary>
		/// <param name="search">検索情報</param>
		/// <param name="strResultString">結果欄に表示する文字列</param>
		/// <returns>true - 検索対象である, false - それ以外</returns>
		public virtual bool IsSeatchTarget(ICustomizableLogicSearch search, out string strResultString)
		{
			// Both outputs are fixed in the base class: an empty result string and no hit, so only
			// symbol types that override this appear in search results.
			strResultString = string.Empty;
			return false;
		}	// IsSeatchTarget

		#endregion	// search

		#region LINK

		/// <summary>
		/// リンク元ジャンプを実行する
		/// </summary>
		public virtual void JumpLinkFrom()
		{
		}	// JumpLinkFrom

		/// <summary>
		/// リンク先ジャンプを実行する
		/// </summary>
		public virtual void JumpLinkTo()
		{
		}	// JumpLinkTo

		#endregion	// LINK

		/// <summary>
		/// XML要素を書き込む
		/// </summary>
		/// <param name="xmlWriter">XMLライター</param>
		public void WriteXml(XmlWriter xmlWriter)
		{
			// Each symbol becomes one Symbol element holding its own data, then its IN connector
			// list, then its OUT connector list.
			xmlWriter.WriteStartElement(XML_TAG_SYMBOL);
			// The type attribute is written first inside WriteXmlElement; XmlWriter accepts
			// attributes only before child content, so an override that adds attributes must write
			// them before calling the base method.
			WriteXmlElement(xmlWriter);
			m_inList.WriteXml(xmlWriter);
			m_outList.WriteXml(xmlWriter);
			xmlWriter.WriteEndElement();
		}	// WriteXml

		/// <summary>
		/// XMLを読み込む
		/// </summary>
		/// <param name="xmlReader">XMLリーダ</param>
		public void ReadXml(XmlReader xmlReader)
		{
			// Each child element is passed to ReadXmlElement, and the finished hook runs only
			// after the whole Symbol element has been read.
			XmlLoopReader.ReadXmlElement(xmlReader, new XmlLoopReader.ReadMethodDelegate(ReadXmlElement));
			OnReadXmlFinished();
		}	// ReadXml

		/// <summary>
		/// 操作のスナップショットを作成する
		/// </summary>
		public void CreateSnapshot()
		{
			// Any earlier snapshot is discarded, so each call starts a new record for the
			// operation about to begin.
			m_undoSnapshot = null;
			m_undoSnapshot = new CustomizableLogicSymbolUndoSnapshot(this);
			// 配置以前の位置を記憶する
			m_undoSnapshot.BeforeLocation = CustomizableLogicFunc.Convert_GridPoint(this.Location, DisplayScale);
			// Every IN and OUT entry is registered so that undo can restore each connection.
			foreach (CustomizableLogicConnectInfo connectInfo in GetInOutConnectInfoList())
			{
				m_undoSnapshot.RegistConnectInfo(connectInfo);
			}
			// The subclass hook runs last, after location and connections are recorded, and
			// receives the same snapshot object.
			CreateSnapshotAppendix(m_undoSnapshot);
		}	// CreateSnapshot

		/// <summary>
		/// スナップショットのコピーを生成する
		/// </summary>
		/// <returns>スナップショットのコピー</returns>
		public CustomizableLogicUndoSnapshot CopySnapshot()
		{
			// CreateSnapshot must have been called first, because this copies the stored snapshot
			// field.
			return m_undoSnapshot.CreateCopy();
		}

		/// <summary>
		/// 直接削除を元に戻すを実施する
		/// </summary>
		/// <param name="undoSnapshot">スナップショット</param>
		public void DeletePossibleUndo(CustomizableLogicUndoSnapshot undoSnapshot)
		{
			CustomizableLogicSymbolUndoSnapshot symbolSnapshot = undoSnapshot as CustomizableLogicSymbolUndoSnapshot;
			if (symbolSnapshot != null)
			{
				// Hiding and disabling together is what IsPossibleUndoDeleted checks, so the
				// symbol stays in place and can be shown again by UndoDelete.
				this.Visible = false;
				this.Enabled = false;
				// Connections are cut through the snapshot, which keeps the information needed to
				// reconnect them later.
				symbolSnapshot.Disconnect();

				DeletePossibleUndoAppendix(symbolSnapshot);
			}
		}	// DeletePossibleUndo

		/// <summary>
		/// 移動を元に戻すを実行する
		/// </summary>
		/// <param name="undoSnapshot">スナップショット</param>
		public void UndoMove(CustomizableLogicUndoSnapshot undoSnapshot)
		{
			CustomizableLogicSymbolUndoSnapshot symbolSnapshot = undoSnapshot as CustomizableLogicSymbolUndoSnapshot;
			if (symbolSnapshot != null)
			{
				// Connections are restored before the symbol moves back, using the freshly joined
				// IN/OUT list in the same order that CreateSnapshot registered.
				symbolSnapshot.Reconnect(GetInOutConnectInfoList());
				// Both the 100 percent location held by the drag helper and the on-screen location
				// are set; updating only one would leave dragging and saving out of step with what
				// is displayed.
				m_draggable.Scale100Location = symbolSnapshot.BeforeLocation;
				this.Location = CustomizableLogicFunc.ConvertPoint(symbolSnapshot.BeforeLocation, DisplayScale);

				UndoMoveAppendix(symbolSnapshot);
			}
		}	// UndoMove

		/// <summary>
		/// 追加を元に戻すを実行する
		/// </summary>
		/// <param name="undoSnapshot">スナップショット</param>
		public void UndoAdd(CustomizableLogicUndoSnapshot undoSnapshot)
		{
			// PossibleUndoDeleteと同一
			DeletePossibleUndo(undoSnapshot);
			// The hook receives null when the snapshot is not a symbol snapshot, although the hide
			// step above is skipped in that case.
			UndoAddAppendix(undoSnapshot as CustomizableLogicSymbolUndoSnapshot);
		}	// UndoAdd

		/// <summary>
		/// 削除を元に戻すを実行する
		/// </summary>
		/// <param name="undoSnapshot">スナップショット</param>
		public void UndoDelete(CustomizableLogicUndoSnapshot undoSnapshot)
		{
			CustomizableLogicSymbolUndoSnapshot symbolSnapshot = undoSnapshot as CustomizableLogicSymbolUndoSnapshot;
			if (symbolSnapshot != null)
			{
				// Showing and enabling again clears the state that made IsPossibleUndoDeleted true
				// through the symbol itself.
				this.Visible = true;
				this.Enabled = true;
				symbolSnapshot.Reconnect(GetInOutConnectInfoList());

				UndoDeleteAppendix(symbolSnapshot);
			}
		}	// UndoDelete

		/// <summary>
		/// バッファからのスナップショットの削除を通知する
		/// </summary>
		/// <param name="eOperation">操作</param>
		/// <param name="undoSnapshot">スナップショット</param>
		public void OnBufferRemoved(CustomizableLogicDef.UndoOperations eOperation, CustomizableLogicUndoSnapshot undoSnapshot)
		{
			// Since && binds tighter than ||, the symbol is released from the canvas when a
			// dropped Add snapshot has Using equal to UsedUndo, or when a dropped Delete snapshot
			// has any other Using value.
			if (eOperation == CustomizableLogicDef.UndoOperations.Add && undoSnapshot.Using == CustomizableLogicUndoSnapshot.Usings.UsedUndo || eOperation == CustomizableLogicDef.UndoOperations.Delete && undoSnapshot.Using != CustomizableLogicUndoSnapshot.Usings.UsedUndo)
			{
				// Without a canvas nothing is released, but the subclass hook below still runs.
				if (CanvasControl != null)
				{
					CanvasControl.ReleaseSymbol(this);
				}
			}
			// The hook runs whatever the operation and receives null when the snapshot is not a
			// symbol snapshot.
			OnBufferRemovedAppendix(eOperation, undoSnapshot as CustomizableLogicSymbolUndoSnapshot);
		}	// OnBufferRemoved

		/// <summary>
		/// 移動をしたことを通知する
		/// </summary>
		/// <param name="undoSnapshot">スナップショット</param>
		public void OnMoved(CustomizableLogicUndoSnapshot undoSnapshot)
		{
			CustomizableLogicSymbolUndoSnapshot symbolSnapshot = undoSnapshot as CustomizableLogicSymbolUndoSnapshot;
			if (symbolSnapshot != null)
			{
				// The position after the move is stored in grid units at the current scale,
				// matching BeforeLocation, so undo and redo can convert it back at any later
				// scale.
				symbolSnapshot.AfterLocation = CustomizableLogicFunc.Convert_GridPoint(this.Location, DisplayScale);
				foreach (CustomizableLogicConnectInfo connectInfo in GetInOutConnectInfoList())
				{
					// Connections after the move are registered separately from those taken in
					// CreateSnapshot, so undo and redo each restore their own state.
					symbolSnapshot.RedoRegistConnectInfo(connectInfo);
				}

				OnMovedAppendix(undoSnapshot as CustomizableLogicSymbolUndoSnapshot);
			}
		}	// OnMoved

		/// <summary>
		/// 移動をやり直すを実行する
		/// </summary>
		/// <param name="undoSnapshot">スナップショット</param>
		public void RedoMove(CustomizableLogicUndoSnapshot undoSnapshot)
		{
			CustomizableLogicSymbolUndoSnapshot symbolSnapshot = undoSnapshot as CustomizableLogicSymbolUndoSnapshot;
			if (symbolSnapshot != null)
			{
				// Mirrors UndoMove with the after-move data: reconnect first, then update the drag
				// helper and the on-screen position.
				symbolSnapshot.RedoReconnect(GetInOutConnectInfoList());
				m_draggable.Scale100Location = symbolSnapshot.AfterLocation;
				this.Location = CustomizableLogicFunc.ConvertPoint(symbolSnapshot.AfterLocation, DisplayScale);

				RedoMoveAppendix(symbolSnapshot);
			}
		}	// RedoMove

		#region implements ICustomizableLogicKeyInputControl members

		/// <summary>
		/// コマンドキーを送信する
		/// </summary>
		/// <param name="msg">Windowsメッセージ構造</param>
		/// <param name="keyData">コマンドキー</param>
		/// <returns>true - 処理済み, false - 未処理</returns>
		public virtual bool SendCmdKey(ref Message msg, Keys keyData)
		{
			// Key handling is forwarded to the canvas; when the symbol has no canvas the key is
			// reported as not handled.
			bool bResult = false;
			if (CanvasControl != null)
			{
				bResult = CanvasControl.SendCmdKey(ref msg, keyData);
			}
			return bResult;
		}	// SendCmdKey

		/// <summary>
		/// キー入力を送信する
		/// </summary>
		/// <param name="e">キーイベント引数</param>
		public virtual void SendKeyEvent(KeyEventArgs e)
		{
			if (CanvasControl != null)
			{
				CanvasControl.SendKeyEvent(e);
			}
		}	// SendKeyEvent

		#endregion	// implements ICustomizableLogicKeyInputControl members

		/// <summary>
		/// 文字列表現を返却する
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Adds the symbol path to the base control text, which helps tell symbols apart in
			// logs and debugging.
			return string.Format("{0}, SymbolPath: {1}", base.ToString(), SymbolPath);
		}

		/// <summary>
		/// 変更ありをセットする
		/// </summary>
		protected void SetModify()
		{
			// Without a canvas the modified mark is silently skipped.
			if (CanvasControl != null)
			{
				CanvasControl.SetModify();
			}
		}	// SetModify

		/// <summary>
		/// 画像を再設定する
		/// </summary>
		/// <param name="newImage">新画像</param>
		protected virtual void SetImage(Image newImage)
		{
			this.Image = newImage;
		}	// SetImage

		/// <summary>
		/// XML要素を書き込む
		/// </summary>
		/// <param name="xmlWriter">XMLライター</param>
		protected virtual void WriteXmlElement(XmlWriter xmlWriter)
		{
			// The type attribute holds InnerType, which subclasses define for their symbol kind.
			xmlWriter.WriteAttributeString(XML_ATTRIBUTE_TYPE, InnerType);
			xmlWriter.WriteElementString(XML_TAG_SYMBOL_ID, CustomizableLogicIdManager.ToString(m_lSymbolId));
			// The location is written from the drag helper's 100 percent position, not from the
			// current on-screen location, so the saved value does not depend on the display scale.
			xmlWriter.WriteElementString(XML_TAG_LOCATION, ConversionFunc.toString(Draggable.Scale100Location));

			// テンプレートコピー時は情報を残さない
			if (!CustomizableLogicGlobal.TreeNodeCopyPaste && !CustomizableLogicGlobal.FbSymbolCopyPaste)
			{
				// The check flag is written only outside tree-node and function-block copy-paste;
				// a pasted copy has no CheckCompleted element, so its flag keeps the default
				// false.
				xmlWriter.WriteElementString(XML_TAG_CHECK_COMPLETED, m_bCheckCompleted.ToString());
			}
		}	// WriteXmlElement

		/// <summary>
		/// XML要素を読み込む
		/// </summary>
		/// <param name="xmlReader">XMLリーダ</param>
		protected virtual void ReadXmlElement(XmlReader xmlReader)
		{
			// Only the listed element names are handled here; other names are left to overrides
			// that call this base method.
			switch (xmlReader.Name)
			{
				case XML_TAG_SYMBOL_ID:
					// The saved ID is restored as is, so a loaded symbol keeps its number until
					// RenumberSymbolId is called.
					m_lSymbolId = CustomizableLogicIdManager.Parse(xmlReader.ReadElementString());
					break;
				case XML_TAG_LOCATION:
					// The current location is passed as fallback for text that
					// ConversionFunc.toPoint cannot convert.
					this.Location = ConversionFunc.toPoint(xmlReader.ReadElementString(), this.Location);
					break;
				case XML_TAG_CHECK_COMPLETED:
					// Setting the property instead of the field makes the check-completed hook run
					// during loading; false is used as fallback for unreadable text.
					CheckCompleted = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
					break;
				case "Connectors":
					// Connectors are created before the list is read, so the read data has entries
					// to fill.
					CreateConnector();
					ReadConnectorListXml(xmlReader);
					break;
			}
		}	// ReadXmlElement

		#region toolTip

		/// <summary>
		/// ツールチップテキストリストを取得する
		/// </summary>
		/// <returns>ツールチップテキストリスト</returns>
		protected virtual List<string> GetToolTipTextList()
		{
			return new List<string>();
		}	// GetToolTipTextList

		/// <summary>
		/// デバッグ用ツールチップテキストリストを取得する
		/// </summary>
		/// <returns>デバッグ用ツールチップテキストリスト</returns>
		protected virtual List<string> GetDebugToolTipTextList()
		{
			return new List<string>()
			{
				"***** Debug Information *****",
				"<CustomizableLogicSymbolControl>",
				string.Format("SymbolID: {0}", m_lSymbolId),
				string.Format("SymbolPath: {0}", SymbolPath),
				string.Format("Location: {0}", ConversionFunc.toString(this.Location)),
				string.Format("CheckCompleted: {0}", m_bCheckCompleted),
				string.Format("CompareDifference: {0}", m_bCompareDifference),
			};
		}	// GetDebugToolTipTextList

		#endregion	// toolTip

		/// <summary>
		/// リソースを解放する
		/// </summary>
		/// <param name="disposing">マネージ オブジェクトとアンマネージ オブジェクトの両方を解放する場合は true、アンマネージ オブジェクトのみを解放する場合は false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Connection lists and the image are released before the canvas is told to drop
				// this symbol.
				Clear();
				SetImage(null);
				// The canvas is found by walking parents, so this must happen before base.Dispose,
				// which detaches the control from its parent.
				if (CanvasControl != null)
				{
					CanvasControl.ReleaseSymbol(this);
				}
				m_draggable = null;
				m_undoSnapshot = null;
			}
			base.Dispose(disposing);
		}	// Dispose

		#region private methods

		/// <summary>
		/// コネクタ情報リストXMLを読み込む
		/// </summary>
		/// <param name="xmlReader"></param>
		private void ReadConnectorListXml(XmlReader xmlReader)
		{
			// Without a type attribute, the Connectors element is not read at all.
			if (xmlReader.MoveToAttribute(XML_ATTRIBUTE_TYPE))
			{
				CustomizableLogicConnectInfoList connectInfoList = null;
				// Only the exact values "IN" and "OUT" choose a list; any other value leaves the
				// list null and nothing is read.
				switch (xmlReader.Value)
				{
					case "IN":
						connectInfoList = m_inList;
						break;
					case "OUT":
						connectInfoList = m_outList;
						break;
				}
				// The reader is moved back from the attribute to its element, so the list's
				// ReadXml starts on the Connectors element.
				xmlReader.MoveToElement();
				if (connectInfoList != null)
				{
					connectInfoList.ReadXml(xmlReader);
				}
			}
		}	// ReadConnectorListXml

		#endregion	// private methods

		#region for event appendix

		/// <summary>
		/// 配置後に呼ばれるイベントの追加実装用
		/// </summary>
		/// <param name="nDisplayScale">表示倍率</param>
		public virtual void OnAfterPaste(int nDisplayScale)
		{
		}

		/// <summary>
		/// 削除される前に呼ばれるイベントの追加実装用
		/// </summary>
		/// <param name="bRelease">リソース解放するかどうか</param>
		public virtual void OnBeforeDelete(bool bRelease)
		{
		}

		/// <summary>
		/// チェック完了が変わったときに呼ばれるイベントの追加実装用
		/// </summary>
		protected virtual void OnCheckCompletedChanged()
		{
		}

		/// <summary>
		/// XMLの読み込み完了時呼ばれるイベントを実装するためのメソッド
		/// </summary>
		protected virtual void OnReadXmlFinished()
		{
		}//OnReadXmlFinished

		/// <summary>
		/// スナップショットを作成する時に呼出して使用するメソッド
		/// </summary>
		/// <param name="symbolSnapshot"></param>
		protected virtual void CreateSnapshotAppendix(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
		{
		}

		/// <summary>
		/// 直接元に戻すを実行する時に呼出して使用するメソッド
		/// </summary>
		/// <param name="symbolSnapshot"></param>
		protected virtual void DeletePossibleUndoAppendix(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
		{
		}

		/// <summary>
		/// 移動を元に戻す時に呼出して使用するメソッド
		/// </summary>
		/// <param name="symbolSnapshot"></param>
		public virtual void UndoMoveAppendix(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
		{
		}

		/// <summary>
		/// 追加を元に戻す時に呼出して使用するメソッド
		/// </summary>
		/// <param name="symbolSnapshot"></param>
		protected virtual void UndoAddAppendix(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
		{
		}

		/// <summary>
		/// 削除を元に戻す時に呼出して使用するメソッド
		/// </summary>
		/// <param name="symbolSnapshot"></param>
		protected virtual void UndoDeleteAppendix(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
		{
		}

		/// <summary>
		/// バッファから削除する時に呼出して使用するメソッド
		/// </summary>
		/// <param name="eOperation"></param>
		/// <param name="symbolSnapshot"></param>
		protected virtual void OnBufferRemovedAppendix(CustomizableLogicDef.UndoOperations eOperation, CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
		{
		}

		/// <summary>
		/// 移動した時に呼出して使用するメソッド
		/// </summary>
		/// <param name="symbolSnapshot"></param>
		protected virtual void OnMovedAppendix(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
		{
		}

		/// <summary>
		/// 移動をやり直す時に呼出して使用するメソッド
		/// </summary>
		/// <param name="symbolSnapshot"></param>
		protected virtual void RedoMoveAppendix(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
		{
		}

		/// <summary>
		/// ファイルからプログラムを読み込んでレイアウト展開した後に
		/// 呼ばれるイベント（追加実装用）
		/// </summary>
		public virtual void OnAfterLayout()
		{
		}

		/// <summary>
		/// インバータ情報が変わったときに呼び出される
		/// </summary>
		/// <param name="newInverterInfo">新規インバータ情報</param>
		public virtual void OnInverterChanged(CustomizableLogicInverterInfo newInverterInfo)
		{
		}

		#endregion	// for event appendix
	}
}
