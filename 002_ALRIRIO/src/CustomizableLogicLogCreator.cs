/*
 * Builds the entries reported by the customizable-logic checks. Each public static factory fixes a
 * four-digit code, a log type and a level. It takes the message from CustomizableLogicResources,
 * filling placeholders with string.Format when it has parameters, and hands these to the private
 * constructor. The stored values are then read back through get-only properties. The factories
 * share no state and need no call order, and each one calls OutputFormatSet before constructing.
 * The two factories at the end skip this class and return a CustomizableLogicLog bound to a canvas
 * and a symbol instead.
 */
using System;

namespace ALRIRIO
{
	/// <summary>
	/// カスタマイズロジックのチェックログ生成クラス
	/// </summary>
	internal class CustomizableLogicLogCreator
	{
				
		#region メンバ変数

		/// <summary>ログ種類</summary>
		private CustomizableLogicLog.LogTypes m_logType;

		/// <summary>ログレベル</summary>
		private int m_logLevel;

		/// <summary>メッセージ</summary>
		private string m_strMessage;

		/// <summary>コード</summary>
		private string m_strCode;
				
		#endregion

		#region プロパティ

		/// <summary>
		/// ログ種類を取得する
		/// </summary>
		public CustomizableLogicLog.LogTypes LogTypes
		{
			// Only the constructor assigns these fields, so an instance reports the same type,
			// level, code and message for its whole life.
			get { return this.m_logType; }
		}

		/// <summary>
		/// ログレベルを取得する
		/// </summary>
		public int LogLevel
		{
			// Every factory in this class passes 0, so this reads 0 for each instance built here.
			get { return this.m_logLevel; }
		}

		/// <summary>
		/// メッセージを取得する
		/// </summary>
		public string Message
		{
			// Holds the finished text: any placeholders in the resource string have already been
			// filled by the factory that built the instance.
			get { return this.m_strMessage; }
		}

		/// <summary>
		/// コードを取得する
		/// </summary>
		public string Code
		{
			// Four-digit text such as "0050". Several factories share a code, so pair it with
			// LogTypes or Message when telling entries apart.
			get { return this.m_strCode; }
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="logTypes">ログ種類</param>
		/// <param name="logLevel">ログレベル</param>
		/// <param name="strCode">コード</param>
		/// <param name="strMessage">メッセージ</param>
		private CustomizableLogicLogCreator(CustomizableLogicLog.LogTypes logTypes, int logLevel, string strCode, string strMessage)
		{
			// The parameter order is type, level, code, message, while the fields are written
			// message before code. Callers must pass the code third and the text fourth, because
			// both are strings and a swap would still compile.
			this.m_logType = logTypes;
			this.m_logLevel = logLevel;
			this.m_strMessage = strMessage;
			this.m_strCode = strCode;
		}

		#endregion

		#region 公開メソッド

		#region 論理チェック

		/// <summary>
		/// ラベルが部品上に重なっている情報
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_Overlaps()
		{
			// Code 0050 is also used by _OutputText_LocationDoubling, which is a Warning with a
			// different message; this one is an Info entry.
			string strCode = "0050";
			var logType = CustomizableLogicLog.LogTypes.Info;
			int logLevel = 0;

			// Called before construction in every log-check factory. It only looks up a resource
			// string chosen by log type and does not touch the instance being built.
			CustomizableLogicLogCreator.OutputFormatSet(logType);

			// The message is the resource text as is, with no placeholders filled.
			return new CustomizableLogicLogCreator(
				    logType
				  , logLevel
				  , strCode
				  , CustomizableLogicResources.OutputText_Overlaps);
		}

		/// <summary>
		/// 使用したゲインを重複使用しています。情報
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ配列</param>
		public static CustomizableLogicLogCreator _OutputText_SpecialFuncWriteUsedByPlurality(string[] strInfo)
		{
			string strCode = "0040";
			var logType = CustomizableLogicLog.LogTypes.Info;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			// A string[] is accepted as the params object[] of string.Format, so strInfo[0] fills
			// {0}, strInfo[1] fills {1}, and so on. For example, {"A","B"} against "{0}/{1}" gives
			// "A/B". Too few elements for the placeholders throws FormatException, and a null
			// array throws ArgumentNullException.
			return new CustomizableLogicLogCreator(
				  logType
				, logLevel
				, strCode
				, string.Format(CustomizableLogicResources.OutputText_SpecialFuncWriteUsedByPlurality, strInfo));
		}

		/// <summary>
		/// [端部無し線が存在しています。]警告
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_LineUnconnected()
		{
			string strCode = "0001";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;
			
			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(
				  logType
				, logLevel
				, strCode
				, CustomizableLogicResources.OutputText_LineUnconnected);
		}

		/// <summary>
		/// 線が重なって表示されています。警告
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_LocationDoubling()
		{
			// Shares code 0050 with _OutputText_Overlaps; here the type is Warning.
			string strCode = "0050";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(
				  logType
				, logLevel
				, strCode
				, CustomizableLogicResources.OutputText_LocationDoubling);
		}

		/// <summary>
		/// [未接続です。(部品名)(入力NO)(入出力名)]エラー(入力)/警告(出力)
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		/// <param name="bInput">入力フラグ</param>
		public static CustomizableLogicLogCreator _OutputText_Unconnected(string strInfo, bool bInput)
		{
			// Code 0100 is the same for both directions, so only the log type tells an unconnected
			// input from an unconnected output.
			string strCode = "0100";
			var logType = CustomizableLogicLog.LogTypes.Warning; // 出力ならば警告
			if (bInput)
				logType = CustomizableLogicLog.LogTypes.Error;	// 入力ならばエラー

			int logLevel = 0;
						
			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(
				  logType
				, logLevel
				, strCode
				, string.Format(CustomizableLogicResources.OutputText_Unconnected, strInfo));
		}

		/// <summary>
		/// 夜間處理機器ｶﾞ行われません。情報
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_LineUnconnected_KA0(string strLogicName)
		{
			// Info entry with code 0110; strLogicName is placed into {0} of the resource text.
			string strCode = "0110";
			var logType = CustomizableLogicLog.LogTypes.Info; 
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(
				  logType
				, logLevel
				, strCode
				, string.Format(CustomizableLogicResources.OutputText_LineUnconnected_KA0,strLogicName));
		}

		/// <summary>
		/// [入出力が対になっていません。（部品名）]警告
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_FBInputMismatch()
		{
			// Code 0105 is shared with _OutputText_FBOutputMismatch. Both are Warnings, so only
			// the message text tells them apart.
			string strCode = "0105";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(
				  logType
				, logLevel
				, strCode
				, CustomizableLogicResources.OutputText_FBInputMismatch);
		}

		/// <summary>
		/// ファンクションの出力が対になっていません。(部品名)(配列NO)(出力NO)]警告
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_FBOutputMismatch()
		{
			// Same code and type as the input-side factory above; only the resource text differs.
			string strCode = "0105";
			CustomizableLogicLog.LogTypes logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(
				  logType
				, logLevel
				, strCode
				, CustomizableLogicResources.OutputText_FBOutputMismatch);
		}

		/// <summary>
		/// [ﾌｧﾝｸｼｮﾝの数が最大数を超えています。（部品名）(上限値)]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_MaxFBCountOver(string strInfo)
		{
			string strCode = "0010";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(
				  logType
				, logLevel
				, strCode
				, string.Format(CustomizableLogicResources.OutputText_MaxFBCountOver, strInfo));
		}

		/// <summary>
		/// [ﾌｧﾝｸｼｮﾝのネスト数が最大数を超えています。（最大ネスト数）]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_MaxFBNestOver(string strInfo)
		{
			string strCode = "0015";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(
				  logType
				, logLevel
				, strCode
				, string.Format(CustomizableLogicResources.OutputText_MaxFBNestOver, strInfo));
		}
		
		/// <summary>
		/// [ﾌｧﾝｸｼｮﾝの記号が設定されていません。（X座標 , Y座標）]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_FBLogicSymbolNotSet(string strInfo)
		{
			// Formats OutputText_FBSymbolNotSet with strInfo as {0}, so the X and Y coordinates
			// must arrive already written into that string.
			string strCode = "0020";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(
				  logType
				, logLevel
				, strCode
				, string.Format(CustomizableLogicResources.OutputText_FBSymbolNotSet, strInfo));
		}

		/// <summary>
		/// [使用していないDI/O(DO)（(部品名)(入出力NO)）があります。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_NotUsedInOut(string strInfo)
		{
			string strCode = "0030";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(
				  logType
				, logLevel
				, strCode
				, string.Format(CustomizableLogicResources.OutputText_NotUsedInOut, strInfo));
		}

		/// <summary>
		/// [使用していない記号（（部品名）(ﾌｧﾝｸｼｮﾝ記号)(設定値(第一ﾊﾟﾗﾒｰﾀ))(設定値(第二ﾊﾟﾗﾒｰﾀ)))があります。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_NotUsedSymbol(string strInfo)
		{
			// Code 0035 takes preformatted text. The 0036 factory below builds the same kind of
			// message from a symbol object instead.
			string strCode = "0035";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(
				     logType
				   , logLevel
				   , strCode
				   , string.Format(CustomizableLogicResources.OutputText_NotUsedSymbol, strInfo));
		}

		/// <summary>
		/// [使用していない記号（（部品名）(ﾌｧﾝｸｼｮﾝ記号)(設定値(第一ﾊﾟﾗﾒｰﾀ))(設定値(第二ﾊﾟﾗﾒｰﾀ)))があります。]警告
		/// </summary>
		/// <param name="logicSymbol">対象のロジック記号</param>
		public static CustomizableLogicLogCreator _OutputText_NotUsedFunctionCodeProperty(CustomizableLogicLogicControl logicSymbol)
		{
			string strCode = "0036";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			// Unlike 0035, the caller hands over the symbol itself, and the four placeholders are
			// filled here. {0} is SymbolName, {1} is SpecialFunctionCode, and {2} and {3} are
			// Parameter1 and Parameter2, each cast to uint. A null logicSymbol throws
			// NullReferenceException at the first member read.
			return new CustomizableLogicLogCreator(
				  logType
				, logLevel
				, strCode
				, string.Format(
					CustomizableLogicResources.OutputText_NotUsedFunctionCodeProperty
					, logicSymbol.SymbolName
					, logicSymbol.SpecialFunctionCode
					, (uint)logicSymbol.Parameter1
					, (uint)logicSymbol.Parameter2));
		}

		/// <summary>
		/// [使用している記号の変換が重複しています。警告
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_SpecialFuncConversionDoubling()
		{
			// Code 0045 with fixed text. Codes 0046 and 0047 below are the inverse-transform and
			// conversion variants, each with its own resource.
			string strCode = "0045";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
											     , logLevel
											     , strCode
												 , CustomizableLogicResources.OutputText_SpecialFuncConversionDoubling);
		}

		/// <summary>
		/// [使用している記号の逆変換が重複しています。警告
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_SymbolMeasureInverseTransformDoubling()
		{
			string strCode = "0046";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
				, logLevel
				, strCode
				, CustomizableLogicResources.OutputText_SymbolMeasureInverseTransformDoubling);
		}

		/// <summary>
		/// [使用している記号の変換が重複しています。警告
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_SymbolMeasureConversionDoubling()
		{
			string strCode = "0047";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
				, logLevel
				, strCode
				, CustomizableLogicResources.OutputText_SymbolMeasureConversionDoubling);
		}

		#endregion

		#region 接続チェック

		/// <summary>
		/// [同じ配置記号で配線がループしています。]警告
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_SameSymbolLoop()
		{
			// Warning variant of code 0201. _OutputText_SameLogicLoop below uses the same code and
			// the same resource text but is an Info entry.
			string strCode = "0201";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;
			
			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , CustomizableLogicResources.OutputText_SameSymbolLoop);
		}

		/// <summary>
		/// [同一配置記号だけの接続がありました。 記号を離して配置することを推奨します]
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_SameLogicLoop()
		{
			// Shares code 0201 and OutputText_SameSymbolLoop with the factory above, so LogTypes
			// is the only value that differs between their results.
			string code = "0201";
			var logType = CustomizableLogicLog.LogTypes.Info; // 情報
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , code
												 , CustomizableLogicResources.OutputText_SameSymbolLoop);
		}

		/// <summary>
		/// [型が｢(部品名)｣の入出力に差異があります。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_TypeMismatchInOut(string[] strInfo)
		{
			string strCode = "0205";
			var logType = CustomizableLogicLog.LogTypes.Warning; // エラーではなく警告にしておく．入力対が接続されている場合を考慮できるから
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			// Only the first two elements are read: strInfo[0] fills {0} and strInfo[1] fills {1}.
			// Extra elements are ignored, and an array shorter than two throws
			// IndexOutOfRangeException before any formatting.
			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_TypeMismatchInOut, strInfo[0], strInfo[1]));
		}

		/// <summary>
		/// [範囲外の入出力が参照されています。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_OutputNotRange(string strInfo)
		{
			// Like 0205, this is a Warning; strInfo fills {0} of OutputText_OutputNotRange.
			string strCode = "0210";
			var logType = CustomizableLogicLog.LogTypes.Warning; // エラーではなく警告にしておく．入力対が接続されている場合を考慮できるから
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
													, logLevel, strCode
													, string.Format(CustomizableLogicResources.OutputText_OutputNotRange, strInfo));
		}

		/// <summary>
		/// [入出力とファンクションの入出力が対になっていません。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_FBInOutNotDoubling(string[] strInfo)
		{
			string strCode = "0220";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			// As in _OutputText_TypeMismatchInOut, only strInfo[0] and strInfo[1] are read, so the
			// array needs at least two elements.
			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_FBInOutNotDoubling, strInfo[0], strInfo[1]));
		}

		/// <summary>
		/// [出力ｱﾄﾞﾚｽがファンクションの範囲外を参照しています。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_OutputFbNoRange(string[] strInfo)
		{
			string strCode = "0225";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			// Here the whole array is passed, unlike in 0205 and 0220. Every element is available
			// to the placeholders, and the element count must cover the highest one the resource
			// uses.
			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_OutputFbNoRange, strInfo));
		}

		/// <summary>
		/// [入出力に記号が設定されていません。]警告
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_InOutNoLogicSymbol()
		{
			// Fixed text with no parameters, code 0230.
			string strCode = "0230";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , CustomizableLogicResources.OutputText_InOutNoLogicSymbol);
		}
		
		/// <summary>
		/// [入出力が設定されていません。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_OutputNotSelect(string strInfo)
		{
			string strCode = "0305";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			// The text comes from OutputText_InOutNotSetting, with strInfo as {0}.
			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_InOutNotSetting, strInfo));
		}
		
		/// <summary>
		/// [入出力ファンクションが配置されていません。特別機能を設定してください]
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_FBInOutNotAdd()
		{
			// Code 0310, fixed text with no parameters.
			string strCode = "0310";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , CustomizableLogicResources.OutputText_FBInOutNotAdd);
		}
		
		/// <summary>
		/// 標準ロジック記号（歩進記号?）が必要です
		/// </summary>
		/// <param name="connectInfo">接続対の許可情報</param>
		/// <param name="connectedSymbol">接続先の記号</param>
		public static CustomizableLogicLogCreator _OutputText_InputStepSymbolNeeded(CustomizableLogicConnectInfo connectInfo, CustomizableLogicSymbolControl connectedSymbol)
		{
			string strCode = "0320";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			// {0} is the parent symbol's name and {2} the connected symbol's name. A null
			// connectInfo, ParentSymbol or connectedSymbol throws NullReferenceException.
			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_InputStepSymbolNeeded
																, connectInfo.ParentSymbol.SymbolName
																, connectInfo.Index + 1
																, connectedSymbol.SymbolName));
		}


		#endregion

		#region 歩進チェック

		/// <summary>
		/// [同じ歩進NOがすでに使われています。歩進NOは重複しない｡]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_StepNoRepeats(string strInfo)
		{
			// Code 0700; the repeated step number reaches the text through strInfo as {0}.
			string strCode = "0700";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_StepNoRepeats, strInfo));
		}
		
		/// <summary>
		/// [歩進NOの最大値（4096）を超えています。歩進NOの最大値を超えた場合、歩進可能数が減る｡]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_StepNoMaxOver(string strInfo)
		{
			// Code 0710; strInfo fills {0} of OutputText_StepNoMaxOver.
			string strCode = "0710";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_StepNoMaxOver, strInfo));
		}

		/// <summary>
		/// [入出力用PG連携ファンクションの入出力が対になっていません。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_InOutPGLink_NotPairOutput(string strInfo)
		{
			// Codes 0900 and 0901 split the P/G link pairing check by side: this one uses the
			// NotPairOutput resource, and 0901 uses the NotPairInput one.
			string strCode = "0900";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_InOutPGLink_NotPairOutput, strInfo));
		}
		
		/// <summary>
		/// [入出力用PG連携ファンクションの入出力が対になっていません。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_InOutPGLink_NotPairInput(string strInfo)
		{
			string strCode = "0901";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_InOutPGLink_NotPairInput, strInfo));
		}
		
		/// <summary>
		/// [入出力用PG連携ファンクションの入出力に同じアドレスを使用しています。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_InOutPGLink_DoublingOutput(string strInfo)
		{
			// Code 0902 for a repeated output address; strInfo fills {0}.
			string strCode = "0902";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_InOutPGLink_DoublingOutput, strInfo));
		}

		/// <summary>
		/// [入出力用PG連携ファンクション（P/Gリンク）が配置されていません。特別機能を設定してください]
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_InOutPGLink_NotAdd()
		{
			// Code 0903, fixed text with no parameters.
			string strCode = "0903";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , CustomizableLogicResources.OutputText_InOutPGLink_NotAdd);
		}

		/// <summary>
		/// [入出力用F連携ファンクションの入力が対になっていません。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_InOutFBLink_NotPairInput(string strInfo)
		{
			// Codes 0930 to 0933 mirror the P/G link set 0900 to 0903 for the F link: input
			// pairing, output pairing, repeated output address, and not placed.
			string strCode = "0930";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_InOutFBLink_NotPairInput, strInfo));
		}
		
		/// <summary>
		/// [入出力用F連携ファンクションの出力が対になっていません。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_InOutFBLink_NotPairOutput(string strInfo)
		{
			string strCode = "0931";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_InOutFBLink_NotPairOutput, strInfo));
		}
		
		/// <summary>
		/// [入出力用F連携ファンクションの出力に同じアドレスを使用しています。]警告
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_InOutFBLink_DoublingOutput(string strInfo)
		{
			string strCode = "0932";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_InOutFBLink_DoublingOutput, strInfo));
		}

		/// <summary>
		/// [入出力用F連携ファンクション（F連携）が配置されていません。特別機能を設定してください]警告
		/// </summary>
		public static CustomizableLogicLogCreator _OutputText_InOutFBLink_NotAdd()
		{
			string strCode = "0933";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , CustomizableLogicResources.OutputText_InOutFBLink_NotAdd);
		}

		/// <summary>
		/// ファンクションの出力記号(出力記号名) (歩進記号名)が既に使用されています。
		/// </summary>
		/// <param name="strInfo">メッセージ文言用パラメータ</param>
		public static CustomizableLogicLogCreator _OutputText_StepNoAlreadyUsed(string strInfo)
		{
			// Code 0705 sits in the step-number range beside 0700 and 0710, although it is
			// declared last in this region.
			string strCode = "0705";
			var logType = CustomizableLogicLog.LogTypes.Warning;
			int logLevel = 0;

			CustomizableLogicLogCreator.OutputFormatSet(logType);

			return new CustomizableLogicLogCreator(logType
												 , logLevel
												 , strCode
												 , string.Format(CustomizableLogicResources.OutputText_StepNoAlreadyUsed, strInfo));
		}

		#endregion

		#region フォーマット作成



		/// <summary>
		/// [機種が不明です。]警告 「論理名称機器の設定」で機種を指定してください。
		/// </summary>
		public static CustomizableLogicLog _AssignFunctionCode_Kisyu_Unknown(CustomizableLogicCanvasControl canvasControl, CustomizableLogicSymbolControl symbol)
		{
			// Unlike the factories above, this returns a finished CustomizableLogicLog. It passes
			// no numeric code (string.Empty) and does not call OutputFormatSet. The canvas and
			// symbol are handed on with the entry.
			string strMessage = CustomizableLogicResources.AssignFunctionCode_Kisyu_Unknown;
			CustomizableLogicLog.LogTypes logTypes = CustomizableLogicLog.LogTypes.Warning;
			int iLogLevel = 0;
						
			// The CustomizableLogicLog constructor takes the message first, then type, level and
			// code; this differs from this class's own constructor order.
			return new CustomizableLogicLog(strMessage, logTypes, iLogLevel, string.Empty, canvasControl, symbol);
		}

		/// <summary>
		/// [歩進番号が割り振られていません。]警告 未割り当ての歩進記号に対して割り振りします。
		/// </summary>
		public static CustomizableLogicLog _AssignFunctionCode_StepNoNotAssigned(CustomizableLogicCanvasControl canvasControl, CustomizableLogicSymbolControl symbol)
		{
			// Same shape as _AssignFunctionCode_Kisyu_Unknown: Warning, level 0, empty code, and
			// the given canvas and symbol. Only the message resource differs.
			string strMessage = CustomizableLogicResources.AssignFunctionCode_StepNoNotAssigned;
			CustomizableLogicLog.LogTypes logTypes = CustomizableLogicLog.LogTypes.Warning;
			int iLogLevel = 0;
			
			return new CustomizableLogicLog(strMessage, logTypes, iLogLevel, string.Empty, canvasControl, symbol);
		}

		#endregion

		#endregion

		#region プライベートメソッド

		/// <summary>
		/// ログ種類によって出力フォーマット
		/// </summary>
		/// <param name="logType">ログ種類</param>
		/// <returns>出力フォーマットの管理名(文字列)</returns>
		private static string OutputFormatSet(CustomizableLogicLog.LogTypes logType)
		{
			// Starts empty, but every path through the switch replaces it with a resource string.
			string strOutputFormat = "";

			// Error and Warning each map to their own format. Any other value, Info included,
			// takes the default branch and gets the Error format.
			switch (logType)
			{
				case CustomizableLogicLog.LogTypes.Error:
					strOutputFormat = CustomizableLogicResources.Output_LogicCheckFormat_Error;
					break;

				case CustomizableLogicLog.LogTypes.Warning:
					strOutputFormat = CustomizableLogicResources.Output_LogicCheckFormat_Warning;
					break;

				default:    // エラー
					strOutputFormat = CustomizableLogicResources.Output_LogicCheckFormat_Error;
					break;
			}

			// The result is the resource text itself, not a formatted message.
			return strOutputFormat;
		}

		#endregion
	}
}
