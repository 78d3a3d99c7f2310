using System;

namespace ALRIRIO
{
	/// <summary>
	/// ラインコピー元クラス
	/// </summary>
	internal class CustomizableLogicLineCopySource
	{
		/// <summary>
		/// ライン
		/// </summary>
		private CustomizableLogicLine m_line = null;

		/// <summary>
		/// ライン原本
		/// </summary>
		private CustomizableLogicLine m_original = null;

		/// <summary>
		/// ライン原点
		/// </summary>
		private CustomizableLogicLine m_source = null;

		/// <summary>
		/// シンボル1（コピー元）
		/// </summary>
		private ConnectedSymbol m_symbol1 = new ConnectedSymbol();

		/// <summary>
		/// シンボル2（コピー先）
		/// </summary>
		private ConnectedSymbol m_symbol2 = new ConnectedSymbol();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="line">ライン</param>
		public CustomizableLogicLineCopySource(CustomizableLogicLine line)
		{
			// Until CreateSource runs, Line and OriginalLine refer to the same line; CreateSource
			// and CreateClone later repoint Line while OriginalLine stays on the line that was
			// copied.
			m_line = line;
			m_original = m_line;
		}

		/// <summary>
		/// ラインを取得する
		/// </summary>
		public CustomizableLogicLine Line
		{
			get
			{
				return m_line;
			}
		}

		/// <summary>
		/// オリジナルラインを取得する
		/// </summary>
		public CustomizableLogicLine OriginalLine
		{
			get
			{
				return m_original;
			}
		}

		/// <summary>
		/// シンボル１を取得する
		/// </summary>
		public ConnectedSymbol Symbol1
		{
			get
			{
				return m_symbol1;
			}
			set
			{
				m_symbol1 = value;
			}
		}

		/// <summary>
		/// シンボル２を取得する
		/// </summary>
		public ConnectedSymbol Symbol2
		{
			get
			{
				return m_symbol2;
			}
			set
			{
				m_symbol2 = value;
			}
		}

		/// <summary>
		/// 原点を作成する
		/// </summary>
		/// <returns></returns>
		public CustomizableLogicLine CreateSource()
		{
			// The source clone is made once per copy; repeated calls return the same source, so
			// every paste clones from one detached line instead of the live original.
			if (m_source == null)
			{
				m_source = m_original.CreateClone();
				// From here on Line is the detached source rather than the original, until
				// CreateClone replaces it again.
				m_line = m_source;
			}
			return m_source;
		}

		/// <summary>
		/// クローンを作成する
		/// </summary>
		/// <param name="canvas">属するキャンバス</param>
		/// <returns></returns>
		public CustomizableLogicLine CreateClone(CustomizableLogicCanvasControl canvas)
		{
			// CreateSource must run first; m_source is null until then and this call would throw.
			m_line = m_source.CreateClone(canvas);
			return m_line;
		}

		/// <summary>
		/// コネクト情報クラス
		/// </summary>
		public class ConnectedSymbol
		{
			/// <summary>
			/// シンボルコピー元
			/// </summary>
			private CustomizableLogicSymbolCopySource m_source = null;

			/// <summary>
			/// コネクト区分
			/// </summary>
			private CustomizableLogicConnectInfo.Types m_eConnectType;

			/// <summary>
			/// コネクトインデックス
			/// </summary>
			private int m_nConnectIndex = -1;

			/// <summary>
			/// シンボルコピー元を取得/設定する
			/// </summary>
			public CustomizableLogicSymbolCopySource Source
			{
				get
				{
					return m_source;
				}
				set
				{
					m_source = value;
				}
			}

			/// <summary>
			/// コネクト区分を取得/設定する
			/// </summary>
			public CustomizableLogicConnectInfo.Types ConnectType
			{
				get
				{
					return m_eConnectType;
				}
				set
				{
					m_eConnectType = value;
				}
			}

			/// <summary>
			/// コネクトインデックスを取得/設定する
			/// </summary>
			public int ConnectIndex
			{
				get
				{
					return m_nConnectIndex;
				}
				set
				{
					m_nConnectIndex = value;
				}
			}

			/// <summary>
			/// コネクト情報をセットする
			/// </summary>
			/// <param name="connector"></param>
			public void SetConnectInfo(CustomizableLogicLineConnector connector)
			{
				// A connector with no symbol leaves the previous type and index untouched, so the
				// index stays -1 if it was never set.
				if (connector != null && connector.ConnectedSymbol != null)
				{
					// コネクト情報（コネクト先）をコピーする
					m_eConnectType = connector.ConnectInfo.Type;
					m_nConnectIndex = connector.ConnectInfo.Index;
				}
			}

			/// <summary>
			/// コネクト指定したコネクタのシンボルのコネクト情報にコネクトする
			/// </summary>
			/// <param name="connector">コネクタ</param>
			/// <returns>true - 接続成功, false - 接続失敗</returns>
			public bool Connect(CustomizableLogicLineConnector connector)
			{
				bool bResult = false;
				// With no source symbol no connection is attempted and the result is false.
				if (m_source != null && m_source.Symbol != null)
				{
					bResult = m_source.Symbol.Connect(m_eConnectType, m_nConnectIndex, connector);
					// Runs whether or not the connection succeeded, so the symbol and its lines
					// are raised in either case.
					m_source.Symbol.BringToFrontWithLine();
				}
				return bResult;
			}
		}	// ConnectedSymbol

	}	// CustomizableLogicLineCopySource
}
