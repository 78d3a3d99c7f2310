using System.Drawing;

namespace ALRIRIO
{
	/// <summary>
	/// ログ情報
	/// </summary>
	public class CustomizableLogicLog
	{
		/// <summary>
		/// ログ区分
		/// </summary>
		public enum LogTypes : sbyte
		{
			/// <summary>
			/// Underlying type is sbyte; None is 0, and the rest follow in order as 1 to 4.
			/// </summary>
			None = 0,
			Information,
			Error,
			Warning,
			Debug,
			/// <summary>
			/// トレース出力のみ(出力ウィンドウには表示しない):ファンクションコードの書込・モニタ値
			/// </summary>
			Write,
			/// <summary>
			/// トレース出力のみ(出力ウィンドウには表示しない):処理の追跡
			/// </summary>
			Trace,
			/// <summary>
			/// トレース出力のみ(出力ウィンドウには表示しない):ロジック接続の追跡
			/// </summary>
			LogicTrace,
			/// <summary>情報(Informationと同じ)</summary>
			Info = Information,
			/// <summary>通常のお知らせ(Informationと同じ)</summary>
			Normal = Information,
			/// <summary>比較結果の概要(Informationと同じ)</summary>
			SIMPLE = Information,
			/// <summary>比較結果の詳細(Informationと同じ。ログレベルで表示を切り替える)</summary>
			DETAIL = Information,
			/// <summary>致命的なエラー(Errorと同じ)</summary>
			Fatal = Error,
		}

		#region プロパティ
		/// <summary>
		/// ログメッセージ
		/// </summary>
		private string m_strMessage = string.Empty;
		/// <summary>
		/// ログメッセージを取得する
		/// </summary>
		public string Message
		{
			get
			{
				return m_strMessage;
			}
		}

		/// <summary>
		/// ログ区分
		/// </summary>
		private LogTypes m_eLogType;
		/// <summary>
		/// ログ区分を取得する
		/// </summary>
		public LogTypes LogType
		{
			get
			{
				return m_eLogType;
			}
		}

		/// <summary>
		/// ログレベル
		/// </summary>
		private int m_nLogLevel;
		/// <summary>
		/// ログレベルを取得する
		/// </summary>
		public int LogLevel
		{
			get
			{
				return m_nLogLevel;
			}
		}

		/// <summary>
		/// ログコード
		/// </summary>
		private string m_strLogCode = string.Empty;
		/// <summary>
		/// ログコードを取得する
		/// </summary>
		public string LogCode
		{
			get
			{
				return m_strLogCode;
			}
		}

		/// <summary>
		/// キャンバス
		/// </summary>
		private CustomizableLogicCanvasControl m_canvasControl;
		/// <summary>
		/// キャンバスを取得する
		/// </summary>
		public CustomizableLogicCanvasControl Canvas
		{
			get
			{
				return m_canvasControl;
			}
		}

		/// <summary>
		/// シンボル
		/// </summary>
		private CustomizableLogicSymbolControl m_symbol;
		/// <summary>
		/// シンボルを取得する
		/// </summary>
		public CustomizableLogicSymbolControl Symbol
		{
			get
			{
				return m_symbol;
			}
		}

		/// <summary>
		/// 信号線コネクタ
		/// </summary>
		private CustomizableLogicLineConnector m_lineConnector;
		/// <summary>
		/// 信号線コネクタを取得する
		/// </summary>
		public CustomizableLogicLineConnector LineConnector
		{
			get
			{
				return m_lineConnector;
			}
		}

		/// <summary>
		/// 信号線
		/// </summary>
		private CustomizableLogicLine m_line;
		/// <summary>
		/// 信号線を取得する
		/// </summary>
		public CustomizableLogicLine Line
		{
			get
			{
				return m_line;
			}
		}

		/// <summary>
		/// アイコンイメージを取得する
		/// </summary>
		public Image Icon
		{
			get
			{
				// None, and any value outside the enum, gets NoIcon.
				Image icon = CustomizableLogicResources.NoIcon;
				switch (m_eLogType)
				{
					case LogTypes.Error:
						icon = CustomizableLogicResources.Error;
						break;
					case LogTypes.Warning:
						icon = CustomizableLogicResources.Warning;
						break;
					case LogTypes.Information:
						icon = CustomizableLogicResources.Information;
						break;
					case LogTypes.Debug:
						icon = CustomizableLogicResources.Debug;
						break;
				}
				return icon;
			}
		}

		/// <summary>
		/// ログ区分文字列を取得する
		/// </summary>
		public string LogTypeString
		{
			get
			{
				// None, and any value outside the enum, gives an empty string.
				string str = string.Empty;
				switch (m_eLogType)
				{
					case LogTypes.Error:
						str = CustomizableLogicResources.LogType_Error;
						break;
					case LogTypes.Warning:
						str = CustomizableLogicResources.LogType_Warning;
						break;
					case LogTypes.Information:
						str = CustomizableLogicResources.LogType_Information;
						break;
					case LogTypes.Debug:
						str = CustomizableLogicResources.LogType_Debug;
						break;
				}
				return str;
			}
		}
		#endregion	// プロパティ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="str">ログメッセージ</param>
		/// <param name="logType">ログ区分</param>
		/// <param name="logLevel">ログレベル</param>
		/// <param name="logCode">ログコード</param>
		/// <param name="canvas">ログを管理しているキャンバス</param>
		/// <param name="symbol">ログを管理しているシンボル</param>
		/// <param name="lineConnector">ログを管理している信号線コネクタ</param>
		/// <param name="line">ログを管理している信号線</param>
		public CustomizableLogicLog(string str, LogTypes logType, int logLevel, string logCode, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol, CustomizableLogicLineConnector lineConnector, CustomizableLogicLine line)
		{
			// Every other constructor chains here, passing null for the canvas, symbol, connector
			// or line it does not take.
			m_strMessage = str;
			m_eLogType = logType;
			m_nLogLevel = logLevel;
			m_strLogCode = logCode;
			m_canvasControl = canvas;
			m_symbol = symbol;
			m_lineConnector = lineConnector;
			m_line = line;
		}	// CustomizableLogicLog

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="str">ログメッセージ</param>
		/// <param name="logType">ログ区分</param>
		/// <param name="logLevel">ログレベル</param>
		/// <param name="logCode">ログコード</param>
		/// <param name="canvas">ログを管理しているキャンバス</param>
		/// <param name="symbol">ログを管理しているシンボル</param>
		public CustomizableLogicLog(string str, LogTypes logType, int logLevel, string logCode, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
			: this(str, logType, logLevel, logCode, canvas, symbol, null, null)
		{
		}	// CustomizableLogicLog

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="str">ログメッセージ</param>
		/// <param name="logType">ログ区分</param>
		/// <param name="logLevel">ログレベル</param>
		/// <param name="logCode">ログコード</param>
		/// <param name="canvas">ログを管理しているキャンバス</param>
		/// <param name="lineConnector">ログを管理している信号線コネクタ</param>
		public CustomizableLogicLog(string str, LogTypes logType, int logLevel, string logCode, CustomizableLogicCanvasControl canvas, CustomizableLogicLineConnector lineConnector)
			: this(str, logType, logLevel, logCode, canvas, null, lineConnector, null)
		{
		}	// CustomizableLogicLog

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="str">ログメッセージ</param>
		/// <param name="logType">ログ区分</param>
		/// <param name="logLevel">ログレベル</param>
		/// <param name="logCode">ログコード</param>
		/// <param name="canvas">ログを管理しているキャンバス</param>
		public CustomizableLogicLog(string str, LogTypes logType, int logLevel, string logCode, CustomizableLogicCanvasControl canvas)
			: this(str, logType, logLevel, logCode, canvas, null, null, null)
		{
		}	// CustomizableLogicLog

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="str">ログメッセージ</param>
		/// <param name="logType">ログ区分</param>
		/// <param name="logLevel">ログレベル</param>
		/// <param name="logCode">ログコード</param>
		public CustomizableLogicLog(string str, LogTypes logType, int logLevel, string logCode)
			: this(str, logType, logLevel, logCode, null, null, null, null)
		{
			// Sets the same value the chained constructor already stored.
			m_strMessage = str;
		}	// CustomizableLogicLog

		/// <summary>
		/// 文字列表現を返却する
		/// </summary>
		public override string ToString()
		{
			// Only the message is shown; the type, level and code are left out.
			return m_strMessage;
		}	// ToString
	}	// CustomizableLogicLog
}
