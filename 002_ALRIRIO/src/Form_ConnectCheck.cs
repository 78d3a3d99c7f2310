/*
 * Holds, for each symbol, its connection information together with the list of symbols gathered
 * for that connection, and keeps these entries in a list searched by symbol reference. Entries
 * arrive through two AddRow overloads: one wraps the three values in a new entry with no checks,
 * and the other adds a prebuilt entry only when both its symbol and its connection information are
 * set. A static flag on the list class is shared by every instance.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
	/// <summary>
	/// シンボルの接続指定情報(構造・取得データあり）
	/// </summary>
	public class CustomizableLogicSymbolConnect
	{
		/// <summary>
		/// シンボル
		/// </summary>
		private CustomizableLogicSymbolControl m_symbolControl;

		/// <summary>
		/// 接続指定情報
		/// </summary>
		private CustomizableLogicConnectInfo m_connectInfo;

		/// <summary>
		/// 接続指定の為の取得シンボル一覧
		/// </summary>
		private List<CustomizableLogicSymbolControl> m_symbolGoesBackList;

		/// <summary>
		/// シンボル取得
		/// </summary>
		public CustomizableLogicSymbolControl SymbolControl
		{
			get
			{
				return m_symbolControl;
			}
			set
			{
				 m_symbolControl = value;
			}
		}
		/// <summary>
		/// 接続指定情報取得
		/// </summary>
		public CustomizableLogicConnectInfo ConnectInfo
		{
			get
			{
				return m_connectInfo;
			}
			set
			{
				 m_connectInfo = value;
			}
		}
		/// <summary>
		/// 接続指定の為の取得シンボル一覧
		/// </summary>
		public List<CustomizableLogicSymbolControl> SymbolGoesBackList
		{
			get
			{
				return m_symbolGoesBackList;
			}
			set
			{
				 m_symbolGoesBackList = value;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="symbolControl">シンボル</param>
		/// <param name="connectInfo">接続指定情報</param>
		/// <param name="symbolGoesBackList">接続指定の為の取得シンボル一覧</param>
		public CustomizableLogicSymbolConnect(CustomizableLogicSymbolControl symbolControl , CustomizableLogicConnectInfo connectInfo , List<CustomizableLogicSymbolControl> symbolGoesBackList)
		{
			// The connection field is still unset when this runs, so the else branch stores all
			// three arguments, whether they are null or not.
			if(symbolControl != null && m_connectInfo != null)
			{
				//処理なし
			}
			else
			{
			m_symbolControl = symbolControl;
			m_connectInfo = connectInfo;
			m_symbolGoesBackList = symbolGoesBackList;
			}
		}
	}

	/// <summary>
	/// シンボルの接続指定情報(一覧クラス)
	/// </summary>
	public class CustomizableLogicSymbolConnectList
	{
		/// <summary>
		/// 内部ロジック回収
		/// </summary>
		private static bool m_bAcceptLogicConnectOwn;


		/// <summary>
		/// シンボルの接続指定情報
		/// </summary>
		private List<CustomizableLogicSymbolConnect> m_logicSymbolConnect = new List<CustomizableLogicSymbolConnect>();

		/// <summary>回路の接続取得</summary>
		public List<CustomizableLogicSymbolConnect> SymbolConnectList { get { return m_logicSymbolConnect; } }

		/// <summary>
		/// 内部ロジック回収
		/// </summary>
		public static bool AcceptLogicConnectOwn
		{
			get
			{
				return m_bAcceptLogicConnectOwn;
			}
			set
			{
				// Static storage: setting this changes the value seen by every list in the
				// application domain.
				m_bAcceptLogicConnectOwn = value;
			}
		}
		/// <summary>
		/// 行データ追加
		/// </summary>
		/// <param name="symbolControl">シンボル</param>
		/// <param name="connectInfo">接続指定情報</param>
		/// <param name="symbolGoesBackList">接続指定の為の取得シンボル一覧</param>
		public void AddRow(CustomizableLogicSymbolControl symbolControl, CustomizableLogicConnectInfo connectInfo, List<CustomizableLogicSymbolControl> symbolGoesBackList)
		{
			// This path has no null check, unlike the overload that takes a prebuilt entry.
			m_logicSymbolConnect.Add(new CustomizableLogicSymbolConnect(symbolControl, connectInfo, symbolGoesBackList));
		}

		/// <summary>
		/// 行データ追加
		/// </summary>
		/// <param name="symbolConnect">追加オブジェクト</param>
		public void AddRow(CustomizableLogicSymbolConnect symbolConnect)
		{
			// An entry missing its symbol or its connection information is dropped without any
			// notice.
			if(symbolConnect.SymbolControl != null && symbolConnect.ConnectInfo != null)
			{
				m_logicSymbolConnect.Add(symbolConnect);
			}
		}

		/// <summary>
		/// 指定したシンボルに該当する一行を返す
		/// </summary>
		/// <param name="symbolControl">シンボル</param>
		/// <returns>CustomizableLogicSymbolConnect: 指定したシンボルに対応するマスタ行、存在しない場合は(null)</returns>
		public CustomizableLogicSymbolConnect GetTargetSymbolRow(CustomizableLogicSymbolControl symbolControl)
		{
			// Returns the first entry whose symbol is the same reference; an entry added later for
			// the same symbol is never returned.
			foreach (CustomizableLogicSymbolConnect it in m_logicSymbolConnect)
			{
				if (symbolControl == it.SymbolControl)
				{
					return it;
				}
			}
			return null;
		}
	}
}
