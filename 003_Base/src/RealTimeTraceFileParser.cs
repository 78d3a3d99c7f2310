/*
 * Reads and writes inverter trace captures as Shift_JIS text. A CSV layout is handled here in
 * full, while the .RT1/.HT1/.TB1 formats go through ReadRTX and WriteRTX; Read also accepts the
 * .RTM/.HIM extensions. Read and Write first pick a header identifier from the TraceMode, then
 * dispatch on the upper-cased last four characters of the path. Parsed values and values to be
 * saved both live in the RtmWaveInfo, WrapTraceData and digital buffer objects given to the
 * constructor: the Create helpers serialise from them and the Read helpers parse back into them.
 * ReadCSV returns only empty strings, so CSV results reach callers through those objects. The CSV
 * writer puts each section at a fixed line position and ReadCSV reads those exact positions, so
 * adding or removing a row in any Create helper shifts everything ReadCSV reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

public partial class RealTimeTraceFileParser
{
	/// <summary>
	/// CSV拡張子
	/// </summary>
	public const string ExtentionCSV = ".CSV";

	/// <summary>
	/// トレースモニター拡張子
	/// </summary>
	public const string ExtentionRTX = ".RT1";

	/// <summary>
	/// 歴史的トレースモニター拡張子
	/// </summary>
	public const string ExtentionHTX = ".HT1";

	/// <summary>
	/// トレースバック拡張子
	/// </summary>
	public const string ExtentionTBX = ".TB1";

	/// <summary>
	/// トレースモニター拡張子(旧形式)
	/// </summary>
	public const string ExtentionRTM = ".RTM";

	/// <summary>
	/// 歴史的トレースモニター拡張子(旧形式)
	/// </summary>
	public const string ExtentionHIM = ".HIM";

	/// <summary>
	/// 読込エラー
	/// </summary>
	private static readonly string ReadErrorMsg =
		"Failed to load the trace file.";

	/// <summary>
	/// 書込エラー
	/// </summary>
	private static readonly string SaveErrorMsg =
		"Failed to load the trace file.";

	/// <summary>
	/// トレースモニターCSVコード識別子
	/// </summary>
	private const string IdentifierRTX = "[REALTIMETRACE]";

	/// <summary>
	/// 歴史的トレースモニターCSVコード識別子
	/// </summary>
	private const string IdentifierHIX = "[HISTRICALTRACE]";

	/// <summary>
	/// トレースバックCSVコード識別子
	/// </summary>
	private const string IdentifierTBX = "[TRACEBACK]";

	#region 設定値行コメント

	/// <summary>
	/// 基本情報コメント行
	/// </summary>
	private const string BaseInfomationTag = "BaseInfo";

	/// <summary>
	/// チャンネル情報コメント行
	/// </summary>
	private const string ChannelInfomationTag = "ChannelInfo";

	/// <summary>
	/// バンク情報コメント行
	/// </summary>
	private const string BankInfomationTag = "BankInfo";

	/// <summary>
	/// チャンネル情報(アナログ)コメント行
	/// </summary>
	private const string ChannelInfomationAnalogTag = "ChannelInfoAnalog";

	/// <summary>
	/// チャンネル情報(デジタル)コメント行
	/// </summary>
	private const string ChannelInfomationDigitalTag = "ChannelInfoDigital";

	/// <summary>
	/// グラフ表示条件コメント行
	/// </summary>
	private const string WaveDispInfomationTag = "WaveDisp";

	/// <summary>
	/// グラフ各チャンネル表示条件コメント行
	/// </summary>
	private const string WaveDispInfomationChannelTag = "WaveDispChannel";

	/// <summary>
	/// トレースデータコメント行
	/// </summary>
	private const string WaveDispInfomationDataTag = "WaveDispData";

	/// <summary>
	/// ファイルコメントタグ
	/// </summary>
	private const string FileInfoTag = "Comment";

	/// <summary>
	/// 基本情報コメント行
	/// </summary>
	/// <remarks>切替えを実装する場合、Eをつけて切り替えられるようにすること</remarks>
	private const string BaseInfoLineComment =
		"インバータモデル,サンプリング時間（低速）,サンプリング1,サンプリング時間（高速）,サンプリング2,プリトリガ位置,トリガ検出条件,ファイルへの保存";

	/// <summary>
	/// 基本情報コメント行
	/// </summary>
	private const string E_BaseInfoLineComment =
		"Inverter model,Sampling time(Low),Sampling time 1,Sampling time(High) ,Sampling time 2, Pre-trigger points, Detection conditions of Trigger, Auto save";

	#region 基本情報コメント

	/// <summary>
	/// サンプリング時間
	/// </summary>
	private const string SamplingTime = "サンプリング時間";
	/// <summary>
	/// プリトリガ位置
	/// </summary>
	private const string PretriggerTime = "プリトリガ位置";
	/// <summary>
	/// トリガー検出条件
	/// </summary>
	private const string ConditionsOfTrigger = "トリガ検出条件";
	/// <summary>
	/// 自動保存
	/// </summary>
	private const string AutoSave = "ファイルへの保存";

	/// <summary>
	/// サンプリング時間
	/// </summary>
	private const string ESamplingTime = "Sampling time";
	/// <summary>
	/// プリトリガ位置
	/// </summary>
	private const string EPretriggerTime = "Pre-trigger points";
	/// <summary>
	/// トリガー検出条件
	/// </summary>
	private const string EConditionsOfTrigger = "Detection conditions of Trigger";
	/// <summary>
	/// 自動保存
	/// </summary>
	private const string EAutoSave = "Auto save";
	#endregion

	/// <summary>
	/// チャンネル情報行
	/// </summary>
	private const string ChannelInfoComment =
		"アナログチャンネル数,デジタルチャンネル数";

	/// <summary>
	/// チャンネル情報行
	/// </summary>
	private const string E_ChannelInfoComment =
		"Number of Analog Ch, Number of Digital Ch";
	#region チャンネル情報コメント
	/// <summary>
	/// アナログチャンネル数
	/// </summary>
	private const string AnalogNum = "アナログチャンネル数";
	/// <summary>
	/// デジタルチャンネル数
	/// </summary>
	private const string DigitalNum = "デジタルチャンネル数";

	/// <summary>
	/// アナログチャンネル数
	/// </summary>
	private const string EAnalogNum = "Number of Analog Ch";
	/// <summary>
	/// デジタルチャンネル数
	/// </summary>
	private const string EDigitalNum = "Number of Digital Ch";
	#endregion

	/// <summary>
	/// バンク情報コメント行
	/// </summary>
	private const string BankInfoComment =
		"バンクステータス,トリガ発生日,トリガ発生時刻,アラームコード,サンプリング時間（高速）,サンプリング時間（低速）,自局／他局,トリガ前ポイント数(高速),トリガ前ポイント数(低速),トリガ後ポイント数(高速),トリガ後ポイント数(低速)";

	/// <summary>
	/// バンク情報コメント行
	/// </summary>
	private const string E_BankInfoComment =
		"Bank status,Alarm generation day,Alarm generation time,Alarm code,Sampling time(High),Sampling time(Low),Own station/Other station,Pre-trigger points(High),Pre-trigger points(Low),Post-trigger points(High),Post-trigger points(Low)";

	/// <summary>
	/// チャンネル情報(アナログ)コメント行
	/// </summary>
	private const string AnalogChannelInfomationComment =
		"チャンネル情報,対象インバータ,信号,信号インデックス,表示設定,フィルタ設定,手動フィルタ時定数,トリガ設定,トリガレベル,トリガエッジ,高速CH";

	/// <summary>
	/// チャンネル情報(アナログ)コメント行
	/// </summary>
	private const string E_AnalogChannelInfomationComment =
		"Channel information,Select Inverter,Signal,Signal index,Visible setting,Filter setting,Time constant,Trigger setting,Trigger level,Trigger Edge,High";

	#region チャンネル情報コメント

	/// <summary>
	/// 波形種別
	/// </summary>
	private const string Information = "波形種別";
	/// <summary>
	/// 対象インバータ
	/// </summary>
	private const string Inverter = "対象インバータ";
	/// <summary>
	/// 選択信号ブロック
	/// </summary>
	private const string SignalBlock = "選択信号ブロック";
	/// <summary>
	/// 信号選択
	/// </summary>
	private const string Signal = "信号選択";
	/// <summary>
	/// 信号選択インデックス
	/// </summary>
	private const string SignalIndex = "信号選択インデックス";
	/// <summary>
	/// 表示設定
	/// </summary>
	private const string Visible = "表示設定";
	/// <summary>
	/// フィルタ設定
	/// </summary>
	private const string Filter = "フィルタ設定";
	/// <summary>
	/// 手動フィルタ時定数
	/// </summary>
	private const string TimeConstant = "手動フィルタ時定数";
	/// <summary>
	/// トリガ設定
	/// </summary>
	private const string Trigger = "トリガ設定";
	/// <summary>
	/// トリガレベル
	/// </summary>
	private const string TriggerLevel = "トリガレベル";
	/// <summary>
	/// トリガーエッジ
	/// </summary>
	private const string TriggerEdge = "トリガエッジ";

	/// <summary>
	/// 波形種別
	/// </summary>
	private const string EInformation = "Wave shape classification";
	/// <summary>
	/// 対象インバータ
	/// </summary>
	private const string EInverter = "Select Inverter";
	/// <summary>
	/// 選択信号ブロック
	/// </summary>
	private const string ESignalBlock = "Select Signal block";
	/// <summary>
	/// 信号選択
	/// </summary>
	private const string ESignal = "Signal";
	/// <summary>
	/// 信号選択インデックス
	/// </summary>
	private const string ESignalIndex = "Signal index";
	/// <summary>
	/// 表示設定
	/// </summary>
	private const string EVisible = "Visible setting";
	/// <summary>
	/// フィルタ設定
	/// </summary>
	private const string EFilter = "Filter setting";
	/// <summary>
	/// 手動フィルタ時定数
	/// </summary>
	private const string ETimeConstant = "Time constant";
	/// <summary>
	/// トリガ設定
	/// </summary>
	private const string ETrigger = "Trigger setting";
	/// <summary>
	/// トリガレベル
	/// </summary>
	private const string ETriggerLevel = "Trigger level";
	/// <summary>
	/// トリガーエッジ
	/// </summary>
	private const string ETriggerEdge = "Trigger Edge";

	#endregion

	/// <summary>
	/// チャンネル情報(デジタル)コメント行
	/// </summary>
	private const string DigitalChannelInfomationComment =
		"チャンネル情報,対象インバータ,信号ブロック,ブロック選択,信号選択,表示設定,トリガ設定";

	/// <summary>
	/// チャンネル情報(デジタル)コメント行
	/// </summary>
	private const string E_DigitalChannelInfomationComment =
		"Channel information,Select Inverter,Signal block,Select signal block,Select signal,Visible setting,Trigger setting";

	/// <summary>
	/// グラフ表示条件コメント行
	/// </summary>
	private const string WaveDispInfomationComment =
		"データ数,1グリッドの時間";

	/// <summary>
	/// グラフ表示条件コメント行
	/// </summary>
	private const string E_WaveDispInfomationComment =
		"Number of data,Timeframe per 1 Div";

	#region グラフ表示条件コメント
	/// <summary>
	/// データ数
	/// </summary>
	private const string data = "データ数";
	/// <summary>
	/// 1グリッドの時間
	/// </summary>
	private const string Div = "1グリッドの時間";
	/// <summary>
	/// データ数
	/// </summary>
	private const string Edata = "Number of data";
	/// <summary>
	/// 1グリッドの時間
	/// </summary>
	private const string EDiv = "Timeframe per 1 Div";
	#endregion

	/// <summary>
	/// グラフ各チャンネル表示条件コメント行
	/// </summary>
	private const string WaveDispChannelComment = "Ch";

	/// <summary>
	/// グラフ各チャンネル表示条件(Y軸)コメント行
	/// </summary>
	private const string WaveDispYBiasComment = "Y軸";

	/// <summary>
	/// グラフ各チャンネル表示条件スケールコメント行
	/// </summary>
	private const string WaveDispXBiasComment = "X軸";

	/// <summary>
	/// グラフ各チャンネル表示条件振幅コメント行
	/// </summary>
	private const string WaveDispAmplitudeComment = "振幅";
	/// <summary>
	/// グラフ各チャンネル表示条件スケールコメント行
	/// </summary>
	private const string WaveDispScaleComment = "スケール";
	/// <summary>
	/// グラフ各チャンネル表示条件カーソルA
	/// </summary>
	private const string WaveDispCursolAComment = "カーソルA";
	/// <summary>
	/// グラフ各チャンネル表示条件カーソルB
	/// </summary>
	private const string WaveDispCursolBComment = "カーソルB";
	/// <summary>
	/// グラフ各チャンネル表示条件カーソルAB
	/// </summary>
	private const string WaveDispCursolABComment = "カーソルAB";

	/// <summary>
	/// 波形表示設定コメント行
	/// </summary>
	private const string E_WaveDispChannelComment = "Ch";

	/// <summary>
	/// 波形表示(Y-axis)設定Y軸コメント行
	/// </summary>
	private const string E_WaveDispYBiasComment = "Y-axis";

	/// <summary>
	/// 波形表示(X-axis)設定スケールコメント行
	/// </summary>
	private const string E_WaveDispXBiasComment = "X-axis";

	/// <summary>
	/// 波形表示設定振幅コメント行
	/// </summary>
	private const string E_WaveDispAmplitudeComment = "Amplitude";
	/// <summary>
	/// 波形表示設定スケールコメント行
	/// </summary>
	private const string E_WaveDispScaleComment = "Scale";
	/// <summary>
	/// 波形表示設定カーソルA
	/// </summary>
	private const string E_WaveDispCursolAComment = "Cursor A";
	/// <summary>
	/// 波形表示設定カーソルB
	/// </summary>
	private const string E_WaveDispCursolBComment = "Cursor B";
	/// <summary>
	/// 波形表示設定カーソルAB
	/// </summary>
	private const string E_WaveDispCursolABComment = "Cursor AB";

	/// <summary>
	/// 拡張子の長さ
	/// </summary>
	private const int ExtentionLength = 4;

	/// <summary>
	/// 時刻の初期値
	/// </summary>
	private const string defaulttime = "0001/01/01 00:00:00";

	/// <summary>
	/// 時刻なしの表示
	/// </summary>
	private const string nottime = "----/--/-- --:--:--";

	#endregion
	#region Enum
	#region RTX設定部分
	/// <summary>
	/// 基本行コメント行
	/// </summary>
	private enum BaseInfoLine
	{
		/// <summary>
		/// インバータモデル
		/// </summary>
		InvModel,
		/// <summary>
		/// サンプリング時間(低速)
		/// </summary>
		SamplingTime,
		/// <summary>
		/// サンプリングインデックス(低速)
		/// </summary>
		SamplingIndex,
		/// <summary>
		/// サンプリング時間(高速)
		/// </summary>
		HighSamplingTime,
		/// <summary>
		/// サンプリングインデックス(高速)
		/// </summary>
		HighSamplingIndex,
		/// <summary>
		/// プリトリガ位置
		/// </summary>
		PreTriggerPosition,
		/// <summary>
		/// トリガー条件
		/// </summary>
		TriggerCondition,
		/// <summary>
		/// 自動保存の有無
		/// </summary>
		SaveFileFlg
	}

	/// <summary>
	/// チャンネル数
	/// </summary>
	private enum NumOfChannel
	{
		/// <summary>
		/// アナログチャンネル数
		/// </summary>
		Analog,
		/// <summary>
		/// デジタルチャンネル数
		/// </summary>
		Digital
	}

	/// <summary>
	/// バンク情報、バンクステータス
	/// </summary>
	private enum BankInfomation
	{
		/// <summary>
		/// バンクステータス
		/// </summary>
		BankStatus,
		/// <summary>
		/// 日付
		/// </summary>
		Day,
		/// <summary>
		/// 時刻
		/// </summary>
		Time,
		/// <summary>
		/// アラームコード
		/// </summary>
		Alarm,
		/// <summary>
		/// サンプリング時間(低速)
		/// </summary>
		Sampling1,
		/// <summary>
		/// サンプリング時間(高速)
		/// </summary>
		Sampling2,
		/// <summary>
		/// ターゲット(自局/他局設定)
		/// </summary>
		Target,
		/// <summary>
		/// トリガ前ポイント数(高速)
		/// </summary>
		Trigger_High_before,
		/// <summary>
		/// トリガ前ポイント数(低速)
		/// </summary>
		Trigger_Low_before,
		/// <summary>
		/// トリガ後ポイント数(高速)
		/// </summary>
		Trigger_High_after,
		/// <summary>
		/// トリガ後ポイント数(低速)
		/// </summary>
		Trigger_Low_after,

	}
	/// <summary>
	/// チャンネル情報
	/// </summary>
	private enum ChannelInfomation
	{
		/// <summary>
		/// 波形種別
		/// </summary>
		Type,
		/// <summary>
		/// 対象インバータ
		/// </summary>
		TargetInverter,
		/// <summary>
		/// 信号名
		/// </summary>
		SignalName,
		/// <summary>
		/// 選択信号ブロック
		/// </summary>
		SignalBlock,
		/// <summary>
		/// 信号選択
		/// </summary>
		Signal,
		/// <summary>
		/// 信号選択インデックス
		/// </summary>
		SignalIndex,
		/// <summary>
		/// 表示設定
		/// </summary>
		Visible,
		/// <summary>
		/// フィルタ設定
		/// </summary>
		FilterFlg,
		/// <summary>
		/// 手動フィルタ時定数
		/// </summary>
		Lpf,
		/// <summary>
		/// トリガ設定
		/// </summary>
		TriggerFlg,
		/// <summary>
		/// トリガレベル
		/// </summary>
		TriggerLevel,
		/// <summary>
		/// トリガーエッジ
		/// </summary>
		TriggerEdge,
	}
	/// <summary>
	/// アナログチャンネル情報
	/// </summary>
	private enum AnalogChannelInfomation
	{
		/// <summary>
		/// チャンネル番号
		/// </summary>
		Number,
		/// <summary>
		/// 対象インバータ
		/// </summary>
		TargetInverter,
		/// <summary>
		/// 選択信号ブロック
		/// </summary>
		SignalName,
		/// <summary>
		/// 信号選択
		/// </summary>
		SignalIndex,
		/// <summary>
		/// 表示設定
		/// </summary>
		Visible,
		/// <summary>
		/// フィルタ設定
		/// </summary>
		FilterFlg,
		/// <summary>
		/// 手動フィルタ時定数
		/// </summary>
		Lpf,
		/// <summary>
		/// トリガ設定
		/// </summary>
		TriggerFlg,
		/// <summary>
		/// トリガレベル
		/// </summary>
		TriggerLevel,
		/// <summary>
		/// トリガーエッジ
		/// </summary>
		TriggerEdge,
		/// <summary>
		/// 歴史的トレースモニター用サンプリング1
		/// </summary>
		HighSampling
	}
	/// <summary>
	/// デジタルチャンネル情報
	/// </summary>
	private enum DigitalChannelInfomation
	{
		/// <summary>
		/// チャンネル番号
		/// </summary>
		Number,
		/// <summary>
		/// 対象インバータ
		/// </summary>
		TargetInverter,
		/// <summary>
		/// 選択信号ブロック
		/// </summary>
		SignalBlock,
		/// <summary>
		/// 信号ブロック選択
		/// </summary>
		SelectBlock,
		/// <summary>
		/// 信号選択
		/// </summary>
		SelectSignal,
		/// <summary>
		/// 表示設定
		/// </summary>
		Visible,
		/// <summary>
		/// トリガ設定
		/// </summary>
		TriggerFlg,
	}
	/// <summary>
	/// 波形表示設定
	/// </summary>
	private enum WaveDisp
	{
		/// <summary>
		/// データ数
		/// </summary>
		NumOfData,
		/// <summary>
		/// 1目盛あたりの表示時間
		/// </summary>
		TimePerGrid
	}
	/// <summary>
	/// 波形表示チャンネルごとの設定
	/// </summary>
	private enum WaveDispChannel
	{
		/// <summary>
		/// チャンネル
		/// </summary>
		Channel,
		/// <summary>
		/// Ｙ軸オフセット
		/// </summary>
		Y_Bias,
		/// <summary>
		/// Ｘ軸オフセット
		/// </summary>
		X_Bias,
		/// <summary>
		/// 表示振幅倍率
		/// </summary>
		Amplitude,
		/// <summary>
		/// 表示時間軸スケール
		/// </summary>
		Scale,
	}
	/// <summary>
	/// 波形表示設定
	/// </summary>
	private enum WaveDataItems
	{
		/// <summary>
		/// Ｙ軸幅
		/// </summary>
		Y_Bias,
		/// <summary>
		/// Ｘ軸幅
		/// </summary>
		X_Bias,
		/// <summary>
		/// 表示振幅倍率
		/// </summary>
		Amplitude,
		/// <summary>
		/// 表示時間軸スケール
		/// </summary>
		Scale,
		/// <summary>
		///  データ開始
		/// </summary>
		DataStart
	}

	#endregion
	#endregion
	#region 変数
	/// <summary>
	/// RT波形情報
	/// </summary>
	private RtmWaveInfo rtmWave;
	/// <summary>
	/// トレース保存データクラス
	/// </summary>
	private WrapTraceData traceData;
	/// <summary>
	/// トレース保存デジタルデータクラス
	/// </summary>
	private WrapTraceDigitalDataArea traceDigitalData;
	/// <summary>
	/// トレース保存デジタルデータ
	/// </summary>
	private WrapTraceDigitalGritchArea traceDigitalGritch;

	/// <summary>
	/// トレースモニター、歴史的トレースモニター識別文字列
	/// </summary>
	private string Identifier = null;


	/// <summary>
	/// Backing store for Path: the file last handled by ReadCSV, WriteCSV or EWriteCSV. IsCorrect
	/// takes the extension from this value, so it has to be assigned before validation runs.
	/// </summary>
	private string dtn;
	/// <summary>
	/// ファイル名
	/// </summary>
	public string Path
	{
		get
		{
			return this.dtn;
		}
		set
		{
			this.dtn = value;
		}
	}
	#endregion

	#region メソッド
	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="waveInfo">RT波形情報</param>
	/// <param name="traceData">トレース保存データクラス</param>
	/// <param name="traceDigitalData">トレース保存デジタルデータクラス</param>
	/// <param name="traceDigitalGritch">トレース保存デジタルデータ</param>
	public RealTimeTraceFileParser(
		RtmWaveInfo waveInfo,
		WrapTraceData traceData,
		WrapTraceDigitalDataArea traceDigitalData,
		WrapTraceDigitalGritchArea traceDigitalGritch)
	{
		// Starts as an empty path. ReadCSV, WriteCSV and EWriteCSV overwrite it before IsCorrect
		// or File.WriteAllLines use it.
		this.dtn = "";
		// These four objects are where parsed data lands and where the writers read from, so
		// callers must look at these same instances to see what Read loaded.
		this.rtmWave = waveInfo;
		this.traceData = traceData;
		this.traceDigitalData = traceDigitalData;
		this.traceDigitalGritch = traceDigitalGritch;
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	private RealTimeTraceFileParser()
	{
	}

	/// <summary>
	/// ファイルを読み込む
	/// </summary>
	/// <param name="path">ファイル名</param>
	/// <param name="mode"></param>
	/// <returns></returns>
	public string[] Read(string path, TraceMode mode)
	{
		// The default result is eleven empty strings. The CSV branch and an unmatched extension
		// return an array of this shape, and the trace-format branches check element 0 of their
		// result for "err" or "true".
		string[] strDatas = new string[11] { "", "", "", "", "", "", "", "", "", "", "" };
		if (path.Length < 4)
		{
			new System.ArgumentException(RealTimeTraceFileParser.ReadErrorMsg);
		}
		//拡張子を調べる
		string extention = path.Substring(path.Length - 4, 4).ToUpper();

		// Identifier must be set before any reader or writer runs, because IsCorrect compares the
		// CSV's first cell to it and CreateHeader writes it. A mode other than RTM, HIM or TBM
		// keeps the value from an earlier call, or null on a new instance.
		switch (mode)
		{
			case TraceMode.RTM:
				this.Identifier = IdentifierRTX;
				break;
			case TraceMode.HIM:
				this.Identifier = IdentifierHIX;
				break;
			case TraceMode.TBM:
				this.Identifier = IdentifierTBX;
				break;
		}
		// CSV is matched first and parsed entirely in this class. Here the mode matters only
		// through Identifier, so reading a CSV that was saved under a different mode makes ReadCSV
		// throw ArgumentException.
		if (extention == ExtentionCSV)
		{
			strDatas = this.ReadCSV(path);
		}
		else if ((extention == ExtentionRTX) || (extention == ExtentionRTM))
		{
			// Each trace-format branch reads once with 0 as the third argument and then looks at
			// element 0: "err" triggers a second read with ALERT_DOWNVERSION, "true" a second read
			// with ALERT_UPVERSION, and any other value is returned unchanged. The second read's
			// array replaces the first.
			strDatas = this.ReadRTX(path, TraceMode.RTM, 0);
			if (strDatas[0] == "err")
			{
				strDatas = this.ReadRTX(path, TraceMode.RTM, (int)WRAP_RTREADERROR.ALERT_DOWNVERSION);
			}
			else if (strDatas[0] == "true")
			{
				strDatas = this.ReadRTX(path, TraceMode.RTM, (int)WRAP_RTREADERROR.ALERT_UPVERSION);
			}
		}
		else if ((extention == ExtentionHTX) || (extention == ExtentionHIM))
		{
			// Same two-pass pattern as the .RT1/.RTM branch, using TraceMode.HIM for both the .HT1
			// and the legacy .HIM extension.
			strDatas = this.ReadRTX(path, TraceMode.HIM, 0);
			if (strDatas[0] == "err")
			{
				strDatas = this.ReadRTX(path, TraceMode.HIM, (int)WRAP_RTREADERROR.ALERT_DOWNVERSION);
			}
			else if (strDatas[0] == "true")
			{
				strDatas = this.ReadRTX(path, TraceMode.HIM, (int)WRAP_RTREADERROR.ALERT_UPVERSION);
			}
		}
		else if (extention == ExtentionTBX)
		{
			// Only .TB1 reaches this branch; no legacy extension is mapped to TraceMode.TBM here.
			strDatas = this.ReadRTX(path, TraceMode.TBM, 0);
			if (strDatas[0] == "err")
			{
				strDatas = this.ReadRTX(path, TraceMode.TBM, (int)WRAP_RTREADERROR.ALERT_DOWNVERSION);
			}
			else if (strDatas[0] == "true")
			{
				strDatas = this.ReadRTX(path, TraceMode.TBM, (int)WRAP_RTREADERROR.ALERT_UPVERSION);
			}
		}
		else
		{
			new System.ArgumentException(RealTimeTraceFileParser.ReadErrorMsg);
		}
		// For CSV input the loaded values are already in rtmWave, traceData and the digital
		// buffers, and the returned array carries no data.
		return strDatas;
	}
	/// <summary>
	/// ファイルを書き込む
	/// </summary>
	/// <param name="path">ファイルパス</param>
	/// <param name="mode"></param>
	/// <param name="startPos">表示開始位置</param>
	/// <param name="endPos">表示終了位置</param>
	/// <param name="cursolA">カーソルA</param>
	/// <param name="cursolB">カーソルB</param>
	/// <param name="data">トレースデータ</param>
	/// <param name="count">データ数</param>
	/// <param name="size">バンクサイズ</param>
	/// <param name="language">言語</param>
	/// <param name="autosave">自動保存</param>
	/// <param name="starttime">開始時刻</param>
	/// <param name="triggertime">トリガー時刻</param>
	/// <param name="fileinfo">コメント</param>
	/// <returns></returns>
	public int Write(
		string path,
		TraceMode mode, int startPos, int endPos,
		int cursolA, int cursolB, string[] data,
		int count, int size, string language, int autosave,
		string starttime, string triggertime, string fileinfo)
	{
		if (path.Length < 4)
		{
			new System.ArgumentException(RealTimeTraceFileParser.ReadErrorMsg);
		}
		int ret;
		//拡張子を調べる
		string extention = path.Substring(path.Length - 4, 4).ToUpper();

		// Same mode-to-identifier mapping as Read. CreateHeader and ECreateHeader write Identifier
		// as the first cell, which is what IsCorrect and EqualTraceFile look for later.
		switch (mode)
		{
			case TraceMode.RTM:
				this.Identifier = IdentifierRTX;
				break;
			case TraceMode.HIM:
				this.Identifier = IdentifierHIX;
				break;
			case TraceMode.TBM:
				this.Identifier = IdentifierTBX;
				break;
		}

		// Writing dispatches on the extension alone. The legacy .RTM and .HIM extensions, which
		// Read accepts, reach the final else branch here and yield 0.
		if (extention == ExtentionCSV)
		{
			// Only the exact lowercase string "us" selects English row labels; any other value,
			// including null, produces Japanese labels. Both CSV writers return a bool, which is
			// mapped to 1 on success and 0 when the file write fails.
			if (language == "us")
			{
				ret = this.EWriteCSV(path, cursolA, cursolB, data, starttime, triggertime, fileinfo) ? 1 : 0;
			}
			else
			{
				ret = this.WriteCSV(path, cursolA, cursolB, data, starttime, triggertime, fileinfo) ? 1 : 0;
			}
		}
		else if (extention == ExtentionRTX)
		{
			// The .RT1 branch passes the caller's count, size and autosave through, and WriteRTX's
			// result is returned unchanged.
			ret =  this.WriteRTX(path, startPos, endPos, data, count, size, autosave, starttime, triggertime, fileinfo);
		}
		else if (extention == ExtentionHTX)
		{
			// Historical traces pass 0 for autosave whatever the caller supplied.
			ret = this.WriteRTX(path, startPos, endPos, data, count, size, 0, starttime, triggertime, fileinfo);
		}
		else if (extention == ExtentionTBX)
		{
			// Traceback files pass 0 for count, size and autosave.
			ret = this.WriteRTX(path, startPos, endPos, data, 0, 0, 0, starttime, triggertime, fileinfo);
		}
		else
		{
			new System.ArgumentException(RealTimeTraceFileParser.ReadErrorMsg);
			// An unrecognised extension writes nothing and reports 0, the same value a failed CSV
			// write reports.
			ret = 0;
		}
		return ret;
	}

	/// <summary>
	/// 指定ファイルがトレースファイルと同一か
	/// </summary>
	/// <param name="path">比較ファイル</param>
	/// <param name="mode"></param>
	/// <returns>真：同一 偽：相違</returns>
	public static bool EqualTraceFile(string path, TraceMode mode)
	{
		// Static check that does not use Identifier; it takes the identifier constant for the
		// given mode directly.
		bool ret = false;

		//拡張子を調べる
		string extention = System.IO.Path.GetExtension(path);
		// GetExtension keeps the leading dot, so the comparisons are against ".CSV", ".RTM" and
		// ".HIM". A path with no extension gives an empty string and still goes on to the file
		// read.
		extention = extention.ToUpper();
		// A CSV is never treated as a trace file, even when its first line starts with a trace
		// identifier.
		if (extention == RealTimeTraceFileParser.ExtentionCSV)
		{
			//CSVファイルはトレースファイルではない
			return false;
		}

		string[] srtLines = null;
		// ファイルを読み込む
		try
		{
			// The whole file is loaded only to inspect its first line. Any exception, such as a
			// missing file or an access error, makes the method return false instead of
			// propagating.
			srtLines = System.IO.File.ReadAllLines(path, Encoding.GetEncoding("Shift_JIS"));
		}
		catch (Exception)
		{
			return false;
		}
		switch (mode)
		{
			case TraceMode.RTM:
				{
					string fileIdentifier = IdentifierRTX;

					if ((srtLines.Length > 0 && srtLines[0].StartsWith(fileIdentifier, StringComparison.Ordinal)) || (extention == RealTimeTraceFileParser.ExtentionRTM))
					{
						ret = true;
					}
				}
				break;
			case TraceMode.HIM:
				{
					string fileIdentifier = IdentifierHIX;
					if ((srtLines.Length > 0 && srtLines[0].StartsWith(fileIdentifier, StringComparison.Ordinal)) || (extention == RealTimeTraceFileParser.ExtentionHIM))
					{
						ret = true;
					}
				}
				break;
			case TraceMode.TBM:
				{
					string fileIdentifier = IdentifierTBX;

					if (srtLines.Length > 0 && srtLines[0].StartsWith(fileIdentifier, StringComparison.Ordinal))
					{
						ret = true;
					}
				}
				break;
		}

		// Any TraceMode other than the three handled leaves ret false.
		return ret;
	}

	/// <summary>
	/// ファイルが正しいフォーマットか求める
	/// </summary>
	/// <param name="line">検査ファイル内容</param>
	/// <returns></returns>
	private bool IsCorrect(string line)
	{
		// The check uses dtn, so ReadCSV must assign the path before calling this. A path whose
		// extension is not .CSV is rejected immediately.
		string extention = System.IO.Path.GetExtension(this.dtn);
		extention = extention.ToUpper();
		if (extention != ExtentionCSV)
		{
			return false;
		}
		// Only the first comma-separated cell of the header line is compared; the time cells after
		// it are not checked. For example, a line beginning "[TRACEBACK]," passes only when
		// Identifier was set from TraceMode.TBM.
		string[] datas = line.Split(',');

		if (datas.Length <= 0)
		{
			return false;
		}
		if (datas[0] != this.Identifier)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 基本情報の行を読み込む
	/// </summary>
	/// <param name="line">読み込む行</param>
	private void ReadBaseInfo(string line)
	{
		// The line must carry the eight BaseInfoLine fields in enum order: model, low sampling
		// time, its index, high sampling time, its index, pre-trigger position, trigger condition
		// and save flag.
		string[] datas = line.Split(',');

		int count = System.Enum.GetNames(typeof(BaseInfoLine)).Length;
		if (datas.Length != count)
		{
			new System.ArgumentException();
		}
		//波形情報に代入
		RTM_WAVEINF waveInf = this.rtmWave.m_stRtmWaveInf;

		waveInf.INVModel = Convert.ToString(datas[(int)BaseInfoLine.InvModel]);         //インバータ機種

		waveInf.nSamplingTime = Convert.ToDouble(datas[(int)BaseInfoLine.SamplingTime]);        //標準サンプリング時間
		// The sampling index is parsed as a double and truncated toward zero, so "3.7" stores 3.
		// The high-speed index below goes through Convert.ToInt16, which rejects "3.7" with
		// FormatException.
		waveInf.nSamplingIndex = (int)Convert.ToDouble(datas[(int)BaseInfoLine.SamplingIndex]);         //サンプリングインデックス

		waveInf.nHighSamplingTime = Convert.ToDouble(datas[(int)BaseInfoLine.HighSamplingTime]);    //高速サンプリング
		waveInf.nHighSamplingIndex = Convert.ToInt16(datas[(int)BaseInfoLine.HighSamplingIndex]);  //高速サンプリングインデックス

		// The Int16 and Byte conversions throw OverflowException outside their ranges; for
		// example, a trigger condition of "256" fails.
		waveInf.nNumOfPreTrig = Convert.ToInt16(datas[(int)BaseInfoLine.PreTriggerPosition]);       //プリトリガー位置
		waveInf.byTrgCondition = Convert.ToByte(datas[(int)BaseInfoLine.TriggerCondition]);       //トリガ検出条件
		waveInf.bySaveKind = Convert.ToByte(datas[(int)BaseInfoLine.SaveFileFlg]);          //ファイルへの保存
	}

	/// <summary>
	/// チャンネル情報の行を読み込む
	/// </summary>
	/// <param name="line">読み込む行</param>
	private void ReadChannelInfo(string line)
	{
		// The line must hold exactly the analog channel count followed by the digital channel
		// count, in NumOfChannel order.
		string[] datas = line.Split(',');

		int count = System.Enum.GetNames(typeof(NumOfChannel)).Length;
		if (datas.Length != count)
		{
			new System.ArgumentException();
		}
		//波形情報に代入
		RTM_WAVEINF waveInf = this.rtmWave.m_stRtmWaveInf;

		waveInf.nNumOfAnalogCh = Convert.ToInt16(datas[(int)NumOfChannel.Analog]);          //アナログチャンネル数
		waveInf.nNumOfDigitalCh = Convert.ToInt16(datas[(int)NumOfChannel.Digital]);             //デジタルチャンネル数
	}
	/// <summary>
	/// Splits a bank line into its comma-separated cells and returns them as they are for the
	/// caller to interpret. No field is converted or stored on this instance.
	/// </summary>
	private string[] ReadBankInfo(string line)
	{
		string[] datas = line.Split(',');
		int count = System.Enum.GetNames(typeof(NumOfChannel)).Length;
		if (datas.Length != count)
		{
			new System.ArgumentException();
		}
		return datas;
	}
	/// <summary>
	/// アナログチャンネル情報の行を読み込む
	/// </summary>
	/// <param name="lines">読み込む行</param>
	private void ReadAnnalogChannelInfo(string[] lines)
	{
		// Each of the eight lines carries the eleven AnalogChannelInfomation fields. Field 0, the
		// channel number, is never read, so a line's position, not its own number, decides which
		// channel it fills.
		int count = System.Enum.GetNames(typeof(AnalogChannelInfomation)).Length;
		//アナログ8Chの設定があるか
		if (lines.Length != 8)
		{
			new System.ArgumentException();
		}

		// Lines are used by position 0 to 7, and line i fills astAnalogCh[i].
		for (int i = 0; i < 8; i++)
		{
			string[] datas = lines[i].Split(',');

			if (datas.Length != count)
			{
				new System.ArgumentException();
			}
			ANALOG_WAVEINF aInfo = this.rtmWave.m_stRtmWaveInf.astAnalogCh[i];

		    // The signal name is stored verbatim with no unescaping. LPF is parsed as a double and
		    // narrowed to float, while the trigger level goes straight through Convert.ToSingle.
		    aInfo.nInvNo = Convert.ToInt16(datas[(int)AnalogChannelInfomation.TargetInverter]);
		    aInfo.szWaveName = datas[(int)AnalogChannelInfomation.SignalName];
		    aInfo.byItem = Convert.ToByte(datas[(int)AnalogChannelInfomation.SignalIndex]);
		    aInfo.bDispFlg = Convert.ToByte(datas[(int)AnalogChannelInfomation.Visible]);
		    aInfo.byFunc = Convert.ToByte(datas[(int)AnalogChannelInfomation.FilterFlg]);
		    aInfo.fLpf = (float)Convert.ToDouble(datas[(int)AnalogChannelInfomation.Lpf]);
		    aInfo.bTrgFlg = Convert.ToByte(datas[(int)AnalogChannelInfomation.TriggerFlg]);
		    aInfo.fTrgValue = Convert.ToSingle(datas[(int)AnalogChannelInfomation.TriggerLevel]);
		    aInfo.byTrgEdge = Convert.ToByte(datas[(int)AnalogChannelInfomation.TriggerEdge]);
		    // HighSampling is the last field and exists only in this per-line layout. ReadCSV has
		    // no matching row, so a CSV load leaves isHighSampling as it was.
		    aInfo.isHighSampling = Convert.ToByte(datas[(int)AnalogChannelInfomation.HighSampling]);
		}


	}
	/// <summary>
	/// デジタルチャンネル情報の行を読み込む
	/// </summary>
	/// <param name="lines">読み込む行</param>
	private void ReadDigitalChannelInfo(string[] lines)
	{
		// Digital lines use the seven DigitalChannelInfomation fields. As with analog lines the
		// leading number is skipped, and line i fills astDigitalCh[i] for i from 0 to 15.
		int count = System.Enum.GetNames(typeof(DigitalChannelInfomation)).Length;
		//デジタル16Chの設定があるか
		if (lines.Length != 16)
		{
			new System.ArgumentException();
		}

		for (int i = 0; i < 16; i++)
		{
			string[] datas = lines[i].Split(',');

			if (datas.Length != count)
			{
				new System.ArgumentException();
			}
			DIGITAL_WAVEINF dInfo = this.rtmWave.m_stRtmWaveInf.astDigitalCh[i];
			dInfo.nInvNo = Convert.ToInt16(datas[(int)DigitalChannelInfomation.TargetInverter]);
			// The SignalBlock column supplies the name string, while SelectBlock and SelectSignal
			// supply the numeric block and item.
			dInfo.szWaveName = datas[(int)DigitalChannelInfomation.SignalBlock];
			dInfo.byBlock = Convert.ToByte(datas[(int)DigitalChannelInfomation.SelectBlock]);
			dInfo.byItem = Convert.ToByte(datas[(int)DigitalChannelInfomation.SelectSignal]);
			dInfo.bDispFlg = Convert.ToByte(datas[(int)DigitalChannelInfomation.Visible]);
			dInfo.bTrgFlg = Convert.ToByte(datas[(int)DigitalChannelInfomation.TriggerFlg]);
		}
	}
	/// <summary>
	/// グラフ表示条件の行を読み込む
	/// </summary>
	/// <param name="line"></param>
	private void ReadWaveDisp(string line)
	{
		// Expects two cells: the sample count, which goes to traceData.Count, and the
		// time-per-division code, which is stored as byGraphTime.
		string[] datas = line.Split(',');

		int count = System.Enum.GetNames(typeof(WaveDisp)).Length;
		if (datas.Length != count)
		{
			new System.ArgumentException();
		}
		GRAPH_POSITIONINF graphPos = this.rtmWave.getGraphPosInf();

		// Convert.ToUInt32 rejects a negative count with OverflowException.
		this.traceData.Count = Convert.ToUInt32(datas[(int)WaveDisp.NumOfData]);
		graphPos.byGraphTime = Convert.ToByte(datas[(int)WaveDisp.TimePerGrid]);
	}
	/// <summary>
	/// グラフ各チャンネル設定を読み込む
	/// </summary>
	/// <param name="lines">設定行配列</param>
	private void ReadWaveDispChannel(string[] lines)
	{
		//配列の数チェック(ヘッダ＋Ｙ軸＋Ｘ軸＋振幅＋スケール)
		int count = System.Enum.GetNames(typeof(WaveDispChannel)).Length;
		if (lines.Length != count)
		{
			new System.ArgumentException();
		}
		GRAPH_POSITIONINF graphPos = this.rtmWave.getGraphPosInf();

		RTM_WAVEINF waveInf;
		short ch;
		string[] datas;

		datas = lines[0].Split(',');
		// A slot i below the analog count is analog channel i and goes to array index i. The next
		// nNumOfDigitalCh slots are digital and go to index i - analog + 8. With 3 analog and 2
		// digital, slots 0-2 fill indices 0-2, slots 3-4 fill indices 8-9, and slots 5-7 are
		// skipped. The value is taken from datas[i + 1] because cell 0 holds the row label.
		for (int i = 0; i < 8; i++)
		{
			waveInf = this.rtmWave.m_stRtmWaveInf;
			ch = waveInf.nNumOfAnalogCh;
			if ((i) < ch)
			{
				graphPos.nChYBias[i] = Convert.ToInt16(datas[i + 1]);
			}
			else if ((i) < (waveInf.nNumOfDigitalCh + ch))
			{
				graphPos.nChYBias[i - ch + 8] = Convert.ToInt16(datas[i + 1]);
			}
		}

		datas = lines[1].Split(',');
		for (int i = 0; i < 8; i++)
		{
			waveInf = this.rtmWave.m_stRtmWaveInf;
			ch = waveInf.nNumOfAnalogCh;
			if ((i) < ch)
			{
				// X bias is parsed as a signed Int16 and reinterpreted as ushort, so "-1" is
				// stored as 65535, and a value above 32767 throws OverflowException.
				graphPos.nChXBias[(i)] = (ushort)Convert.ToInt16(datas[i + 1]);
			}
			else if ((i) < (waveInf.nNumOfDigitalCh + ch))
			{
				graphPos.nChXBias[i - ch + 8] = (ushort)Convert.ToInt16(datas[i + 1]);
			}
		}
		datas = lines[2].Split(',');
		for (int i = 0; i < 8; i++)
		{
			waveInf = this.rtmWave.m_stRtmWaveInf;
			ch = waveInf.nNumOfAnalogCh;
			if ((i) < ch)
			{
				// Amplitude is parsed as a double and narrowed to float.
				graphPos.nChZoom[i] = (float)Convert.ToDouble(datas[i + 1]);
			}
			else if ((i) < (waveInf.nNumOfDigitalCh + ch))
			{
				graphPos.nChZoom[i - ch + 8] = (float)Convert.ToDouble(datas[i + 1]);
			}
		}

		datas = lines[3].Split(',');
		for (int i = 0; i < 8; i++)
		{
			waveInf = this.rtmWave.m_stRtmWaveInf;
			ch = waveInf.nNumOfAnalogCh;
			if ((i) < ch)
			{
				// Scale is parsed as a float, truncated to uint and masked to the low 16 bits, so
				// "1234.7" is stored as 1234.
				graphPos.fChScale[i] = (ushort)((uint)Convert.ToSingle(datas[i + 1]) & 0xFFFF);
			}
			else if ((i) < (waveInf.nNumOfDigitalCh + ch))
			{
				graphPos.fChScale[i - ch + 8] = (ushort)((uint)Convert.ToSingle(datas[i + 1]) & 0xFFFF);
			}
		}
	}
	/// <summary>
	/// トレースデータを読み込む
	/// </summary>
	/// <param name="lines">行</param>
	/// <param name="startIndex">開始位置</param>
	/// <param name="indexFileinfo">終了位置</param>
	private void ReadWaveData(string[] lines, int startIndex, int indexFileinfo)
	{
		// Data rows run from startIndex up to two lines before the comment tag, which leaves out
		// the blank line the writer puts before the tag. With data starting at 41 and the tag at
		// 1045, count is 1003. If SearchTag finds no tag it returns 0, count becomes negative, and
		// no rows are read.
		int count = indexFileinfo - startIndex - 1;
		string[] datas;
		short ch;
		for (int i = 0; i < count; i++)
		{
			// Cell 0 is the time column and is ignored; channel values start at cell 1. File row i
			// always goes to sample index i, whatever its time value.
			datas = lines[i + startIndex].Split(',');
			ch = this.rtmWave.m_stRtmWaveInf.nNumOfAnalogCh;
			// The column layout depends on the analog count: analog values come first, then
			// digital bits packed into ChdData with the first digital column as bit 0. With one to
			// three analog channels the digital columns run up to cell 8 and the higher bits are
			// ORed with 0. With four analog channels no digital data is read. Any other count,
			// including 0, treats cells 1 to 8 as bits 0 to 7.
			if (ch == 1)
			{
				this.traceData.set_Ch1Data(i, Convert.ToInt32(datas[1]));
				this.traceData.set_ChdData(i, Convert.ToInt32(datas[2]));

				// With one analog channel, cells 2 to 8 become bits 0 to 6 and bit 7 stays clear.
				// A cell value other than 0 or 1 is shifted whole, so a "3" in cell 3 ORs in 6 and
				// sets bit 2 as well as bit 1.
				int dataDigital = Convert.ToInt32(datas[3]) << 1;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[4]) << 2;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[5]) << 3;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[6]) << 4;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[7]) << 5;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[8]) << 6;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(0) << 7;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);
			}
			else if (ch == 2)
			{
				// Two analog channels: cells 3 to 8 give bits 0 to 5. For a row
				// "0.000,100,200,1,0,1,0,0,1" ChdData becomes 1 + 4 + 32 = 37.
				this.traceData.set_Ch1Data(i, Convert.ToInt32(datas[1]));
				this.traceData.set_Ch2Data(i, Convert.ToInt32(datas[2]));

				this.traceData.set_ChdData(i, Convert.ToInt32(datas[3]));

				int dataDigital = Convert.ToInt32(datas[4]) << 1;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[5]) << 2;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[6]) << 3;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[7]) << 4;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[8]) << 5;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(0) << 6;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(0) << 7;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);
			}
			else if (ch == 3)
			{
				// Three analog channels: cells 4 to 8 give bits 0 to 4. Bits 5 to 7 are ORed with
				// zero, so they keep whatever cell 4 set.
				this.traceData.set_Ch1Data(i, Convert.ToInt32(datas[1]));
				this.traceData.set_Ch2Data(i, Convert.ToInt32(datas[2]));
				this.traceData.set_Ch3Data(i, Convert.ToInt32(datas[3]));

				this.traceData.set_ChdData(i, Convert.ToInt32(datas[4]));
				int dataDigital = Convert.ToInt32(datas[5]) << 1;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[6]) << 2;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[7]) << 3;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[8]) << 4;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(0) << 5;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(0) << 6;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(0) << 7;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

			}
			else if (ch == 4)
			{
				// Four analog channels fill all four analog buffers and set no digital value for
				// the row.
				this.traceData.set_Ch1Data(i, Convert.ToInt32(datas[1]));
				this.traceData.set_Ch2Data(i, Convert.ToInt32(datas[2]));
				this.traceData.set_Ch3Data(i, Convert.ToInt32(datas[3]));

				this.traceData.set_Ch4Data(i, Convert.ToInt32(datas[4]));

			}
			else
			{
				// With no analog channels, or more than four, cells 1 to 8 map straight to bits 0
				// to 7.
				this.traceData.set_ChdData(i, Convert.ToInt32(datas[1]));

				int dataDigital = Convert.ToInt32(datas[2]) << 1;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[3]) << 2;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[4]) << 3;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[5]) << 4;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[6]) << 5;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[7]) << 6;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);

				dataDigital = Convert.ToInt32(datas[8]) << 7;
				this.traceData.set_ChdData(i, this.traceData.get_ChdData(i) | dataDigital);
			}
		}
	}
	/// <summary>
	/// CSVファイルを読込
	/// </summary>
	/// <param name="path"></param>
	/// <returns></returns>
	private string[] ReadCSV(string path)
	{
		// The path is stored first because IsCorrect reads the extension from dtn.
		dtn = path;
		string[] lines;
		int i;
		// This array is returned without being filled; CSV results go into the shared objects
		// instead.
		string[] strDatas = new string[11] { "", "", "", "", "", "", "", "", "", "", "" };

		// The file is read with Shift_JIS, the encoding WriteCSV uses. I/O exceptions propagate to
		// the caller.
		lines = System.IO.File.ReadAllLines(dtn, Encoding.GetEncoding("Shift_JIS"));
		if (lines.Length <= 0)
		{
			new System.ArgumentException(RealTimeTraceFileParser.ReadErrorMsg);
		}
		// A wrong header throws ArgumentException with the read error message, before any shared
		// object has been changed.
		if (!this.IsCorrect(lines[0]))
		{
			throw new System.ArgumentException(RealTimeTraceFileParser.ReadErrorMsg);
		}
		RTM_WAVEINF wf = this.rtmWave.m_stRtmWaveInf;

		//開始時刻
		string[] time = lines[0].Split(',');

		// Header cells are Identifier, label, start time, label and trigger time. The nottime
		// placeholder that CreateHeader writes for an unset trigger time is turned back into
		// defaulttime. A header with fewer than five cells throws IndexOutOfRangeException.
		wf.Starttime = time[2];
		if (0 == time[4].CompareTo(nottime))
		{
			wf.Triggertime = defaulttime;
		}
		else
		{
			wf.Triggertime = time[4];
		}
		//基本情報
		wf.nSamplingTime = Convert.ToDouble(lines[2].Split(',')[1]);
		// Only four base values are restored. The model and the high-speed sampling fields are not
		// in the CSV, so they keep the values rtmWave already had.
		wf.nNumOfPreTrig = Convert.ToInt16(lines[3].Split(',')[1]);
		wf.byTrgCondition = Convert.ToByte(lines[4].Split(',')[1]);
		wf.bySaveKind= Convert.ToByte(lines[5].Split(',')[1]);
		
		//チャンネル情報
		wf.nNumOfAnalogCh = Convert.ToInt16(lines[8].Split(',')[1]);          //アナログチャンネル数
		wf.nNumOfDigitalCh = Convert.ToInt16(lines[9].Split(',')[1]);             //デジタルチャンネル数
		ANALOG_WAVEINF aInfo;
		DIGITAL_WAVEINF dInfo;
		// Rows 14 to 23 each start with a label, so slot i (1 to 8 here) is cell i. Row 12 (slot
		// names) and row 13 (analog or digital words) are not read, because each slot's kind is
		// worked out from the counts just parsed.
		string[] saveInverter = lines[14].Split(',');
		string[] saveSignal = lines[16].Split(',');
		string[] saveVisible = lines[18].Split(',');
		string[] saveFilter = lines[19].Split(',');
		string[] saveTrigger = lines[21].Split(',');
		string[] saveTriggerLevel = lines[22].Split(',');
		string[] saveTriggerEdge = lines[23].Split(',');
		string[] saveBlock = lines[15].Split(',');
		string[] saveItem = lines[17].Split(',');
		string[] saveLpf = lines[20].Split(',');
		for (i = 1; i <= 8; i++)
		{
			RTM_WAVEINF wave = this.rtmWave.m_stRtmWaveInf;
			short numOfAnalog = wave.nNumOfAnalogCh;
			if ((i - 1) < numOfAnalog)
			{
				aInfo = wave.astAnalogCh[i - 1];

				aInfo.nInvNo = Convert.ToInt16(saveInverter[i]);             //対象インバータ
				aInfo.szWaveName = saveSignal[i];               //信号名

				aInfo.byItem = Convert.ToByte(saveItem[i]);                  //波形アイテム数
				aInfo.bDispFlg = Convert.ToByte(saveVisible[i]);                //表示設定
				aInfo.byFunc = Convert.ToByte(saveFilter[i]);                       //フィルタ設定
				aInfo.fLpf = (float)Convert.ToDouble(saveLpf[i]);                  //時定数

				aInfo.bTrgFlg = Convert.ToByte(saveTrigger[i]);                 //トリガ設定
				aInfo.fTrgValue = Convert.ToSingle(saveTriggerLevel[i]);      //トリガ値
				// The analog trigger edge is restored. The digital edge that the writer also puts
				// in row 23 is not read back.
				aInfo.byTrgEdge = Convert.ToByte(saveTriggerEdge[i]);                   //トリガ範囲
			}
			else if ((i - 1) < (wave.nNumOfDigitalCh + numOfAnalog))
			{
				dInfo = wave.astDigitalCh[i - 1 - numOfAnalog];

				dInfo.nInvNo = Convert.ToInt16(saveInverter[i]);                //対象インバータ
				dInfo.szWaveName = saveSignal[i];                   //信号名

				// Digital slots restore the block (row 15) and the item (row 17) but no filter,
				// LPF or trigger level, which matches the blank cells the writer emits for digital
				// slots.
				dInfo.byBlock = Convert.ToByte(saveBlock[i]);    //ブロック指定

				dInfo.byItem = Convert.ToByte(saveItem[i]);                     //信号ブロック数
				dInfo.bDispFlg = Convert.ToByte(saveVisible[i]);                    //表示設定
				dInfo.bTrgFlg = Convert.ToByte(saveTrigger[i]);                 //トリガ設定

			}
		}
		//波形表示
		this.traceData.Count = (uint)Convert.ToInt16(lines[26].Split(',')[1]);
		// Row 26 holds the sample count, parsed through Int16, so a count above 32767 throws
		// OverflowException. Row 27, cell 1, holds the time-per-division code.
		this.rtmWave.getGraphPosInf().byGraphTime = Convert.ToByte(lines[27].Split(',')[(int)WaveDisp.TimePerGrid]);

		//波形表示軸
		string[] dispChgName = new string[24];
		// Copies only rows 31 to 34 (Y bias, X bias, amplitude, scale). Row 30 with the slot names
		// and the cursor rows 35 to 37 are not read back. The target array has 24 slots, but only
		// the first four are filled and used.
		System.Array.Copy(lines, 31, dispChgName, 0, (int)WaveDataItems.DataStart);
		this.ReadWaveDispChannel(dispChgName);

		//波形表示データ
		this.traceData.CreateChannelBuffer((int)this.traceData.Count * 4);
		// Buffers are sized from the count just read: the analog buffer gets four entries per
		// sample, one for each possible analog channel, and each digital buffer gets one per
		// sample. They must exist before ReadWaveData writes into them.
		this.traceDigitalData.CreateBuffer((int)this.traceData.Count);
		this.traceDigitalGritch.CreateBuffer((int)this.traceData.Count);

		// Finds the comment section tag. Its position marks the end of the trace rows, so the
		// number of data rows in the file, not Count, decides how many samples are read.
		int indexFileinfo = this.SearchTag(FileInfoTag, lines);
		// Row 40 is the data header with the channel names, so reading starts at 41.
		this.ReadWaveData(lines, 41, indexFileinfo);

		string fileinfo = "";
		uint index = 0;
		// Skips the tag line and the comment label line. Every remaining line is the free-text
		// comment, joined back together with CRLF, so a comment written with line breaks comes
		// back as one multi-line string.
		indexFileinfo = indexFileinfo + 2;
		if (indexFileinfo < lines.Length)
		{
			do
			{
				if (index == 0)
				{
					fileinfo = lines[indexFileinfo].ToString();
				}
				else
				{
					fileinfo = fileinfo + "\r\n" + lines[indexFileinfo].ToString();
				}
				index++;
				indexFileinfo++;
			}
			while (indexFileinfo < lines.Length);
		}
		// If there is no line after the comment label, Fileinfo is set to an empty string.
		wf.Fileinfo = fileinfo;
		return strDatas;
	}
	/// <summary>
	/// CSVを書込
	/// </summary>
	/// <param name="path">保存パス</param>
	/// <param name="cursolA">カーソルA表示位置</param>
	/// <param name="cursolB">カーソルB表示位置</param>
	/// <param name="data">表示データ</param>
	/// <param name="starttime">トレース開始時刻</param>
	/// <param name="triggertime">トリガ時刻</param>
	/// <param name="fileinfo">コメント</param>
	/// <returns></returns>
	private bool WriteCSV(string path, int cursolA, int cursolB, string[] data,
		string starttime, string triggertime, string fileinfo)
	{
		// Records the target path before anything is written.
		dtn = path;
        List<string> contents = new List<string>();

        //識別文字列
        contents.Add(CreateHeader(starttime, triggertime));

		// Each section is a tag line from ToTag followed by its data. Several Create helpers take
		// contents, append all their rows except the last directly, and return the last row for
		// this method to add. The call order here therefore fixes the line numbers ReadCSV depends
		// on.
		contents.Add(ToTag(BaseInfomationTag));
		//基本情報
		contents.Add(CreateBaseInfo(contents));

		contents.Add("");

		contents.Add(ToTag(ChannelInfomationTag));
		//チャンネル情報
		contents.Add(CreateChannelInfo(contents));

		contents.Add("");

		// The per-slot channel section reuses the ChannelInfo tag, so the file holds two identical
		// tag lines. SearchTag is only used for the Comment tag, which appears once.
		contents.Add(ToTag(ChannelInfomationTag));
		//チャンネル、アナログ情報
		contents.Add(CreateAnnalogChannelInfo(contents));

		
		contents.Add("");

		contents.Add(ToTag(WaveDispInfomationTag));
		//グラフ情報
		contents.Add(CreateWaveDisp(contents));

		contents.Add("");

		// CreateWaveDispChannel returns eight rows joined by newlines as a single list item. Once
		// written they become eight file lines (30 to 37), which ReadCSV relies on.
		contents.Add(ToTag(WaveDispInfomationChannelTag));
		//グラフチャンネル情報
		contents.Add(CreateWaveDispChannel(cursolA, cursolB));
		
		contents.Add("");

		// The trace data also arrives as one multi-line item: a header row, then one row per
		// sample.
		contents.Add(ToTag(WaveDispInfomationDataTag));
		//波形情報
		contents.Add(CreateWaveData(data));

		contents.Add("");

		// The comment section is the tag, a label line, then the user text. ReadCSV skips the
		// first two to reach the text.
		contents.Add(ToTag(FileInfoTag));
		contents.Add(CreateFileHeader());
		contents.Add(CreateFileInfo(fileinfo));

		try
		{
			// File.WriteAllLines replaces any existing file. Any exception, such as an access
			// error, is reported as false instead of propagating.
			System.IO.File.WriteAllLines(dtn, contents.ToArray(), Encoding.GetEncoding("Shift_JIS"));
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// CSVを書込(英語用)
	/// </summary>
	/// <param name="path">保存パス</param>
	/// <param name="cursolA">カーソルA表示位置</param>
	/// <param name="cursolB">カーソルB表示位置</param>
	/// <param name="data">表示データ</param>
	/// <param name="starttime">トレース開始時刻</param>
	/// <param name="triggertime">トリガ時刻</param>
	/// <param name="fileinfo">コメント</param>
	/// <returns></returns>
	private bool EWriteCSV(string path, int cursolA, int cursolB, string[] data,
		string starttime, string triggertime, string fileinfo)
	{
		// English counterpart of WriteCSV with the same row layout and line positions, so ReadCSV
		// reads either language. Only the labels differ, and the trace rows come from the same
		// CreateWaveData.
		dtn = path;
        List<string> contents = new List<string>();
                                                    
        //識別文字列
        contents.Add(ECreateHeader(starttime, triggertime));

        contents.Add(ToTag(BaseInfomationTag));
        //基本情報
		contents.Add(ECreateBaseInfo(contents));

		contents.Add("");

		contents.Add(ToTag(ChannelInfomationTag));
		//チャンネル情報
		contents.Add(ECreateChannelInfo(contents));

		contents.Add("");

		contents.Add(ToTag(ChannelInfomationTag));
		//チャンネル、アナログ情報
		contents.Add(ECreateAnnalogChannelInfo(contents));

		contents.Add("");

		contents.Add(ToTag(WaveDispInfomationTag));
		//グラフ情報
		contents.Add(ECreateWaveDisp(contents));

		contents.Add("");

		contents.Add(ToTag(WaveDispInfomationChannelTag));
		//グラフチャンネル情報
		contents.Add(ECreateWaveDispChannel(cursolA, cursolB));

		contents.Add("");

		contents.Add(ToTag(WaveDispInfomationDataTag));
		//波形情報
		contents.Add(CreateWaveData(data));

		contents.Add("");

		contents.Add(ToTag(FileInfoTag));
		// English comment label. ReadCSV skips this line by position, so its text does not matter
		// when reading.
		contents.Add(ECreateFileHeader());
		contents.Add(ECreateFileInfo(fileinfo));

		try
		{
			System.IO.File.WriteAllLines(dtn, contents.ToArray(), Encoding.GetEncoding("Shift_JIS"));
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// 識別データの生成
	/// </summary>
	/// <returns></returns>
	private string CreateHeader(string starttime, string triggertime)
	{
		// Builds the first file line: Identifier, a label, the start time, a label and the trigger
		// time, placed in cells 2 and 4 where ReadCSV looks for them.
		List<string> header = new List<string>();
		header.Add(Identifier);
		header.Add("トレース開始時刻");
		header.Add(starttime);
		header.Add("トリガ発生時刻");
		// A trigger time equal to defaulttime is written as the nottime placeholder, which ReadCSV
		// maps back. String.CompareTo is culture-sensitive, and a null triggertime throws
		// NullReferenceException.
		if (0 == triggertime.CompareTo(defaulttime))
		{
			header.Add(nottime);
		}
		else
		{
			header.Add(triggertime);
		}

		return string.Join(",", header.ToArray());
	}
	/// <summary>
	/// 識別データの生成(英語)
	/// </summary>
	/// <returns></returns>
	private string ECreateHeader(string starttime, string triggertime)
	{
		List<string> header = new List<string>();
		// Same cells as CreateHeader with English labels; the start and trigger times stay in
		// cells 2 and 4.
		header.Add(Identifier);
		header.Add("Trace start time");
		header.Add(starttime);
		header.Add("Trigger generation time");
		if (0 == triggertime.CompareTo(defaulttime))
		{
			header.Add(nottime);
		}
		else
		{
			header.Add(triggertime);
		}
		return string.Join(",", header.ToArray());
	}
	/// <summary>
	/// 基本情報データの生成
	/// </summary>
	/// <returns></returns>
	private string CreateBaseInfo(List<string> contents)
	{
		List<string> sList = new List<string>();
		RTM_WAVEINF waveinf = this.rtmWave.m_stRtmWaveInf;


		sList.Add(SamplingTime);
		double value = waveinf.nSamplingTime;       //サンプリング時間
		sList.Add(value.ToString());
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		sList.Add(PretriggerTime);
		short data2 = waveinf.nNumOfPreTrig;     //プリトリガ-位置
		sList.Add(data2.ToString());
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();
		
		sList.Add(ConditionsOfTrigger);
		byte data1 = waveinf.byTrgCondition; //トリガ検出条件
		sList.Add(data1.ToString());
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();
		
		sList.Add(AutoSave);
		byte data3 = waveinf.bySaveKind;    //保存
		sList.Add(data3.ToString());

		return string.Join(",", sList.ToArray());
	}
	/// <summary>
	/// 基本情報データの生成(英語)
	/// </summary>
	/// <returns></returns>
	private string ECreateBaseInfo(List<string> contents)
	{
		// English labels, with the same four rows in the same order as CreateBaseInfo.
		List<string> sList = new List<string>();
		RTM_WAVEINF waveinf = this.rtmWave.m_stRtmWaveInf;


		sList.Add(ESamplingTime);
		double value = waveinf.nSamplingTime;             //サンプリング時間
		sList.Add(value.ToString());
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		sList.Add(EPretriggerTime);
		short data2 = waveinf.nNumOfPreTrig;      //プリトリガ-位置
		sList.Add(data2.ToString());
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		sList.Add(EConditionsOfTrigger);
		byte data1 = waveinf.byTrgCondition;    //トリガ検出条件
		sList.Add(data1.ToString());
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		sList.Add(EAutoSave);
		byte data3 = waveinf.bySaveKind;        //保存
		sList.Add(data3.ToString());

		return string.Join(",", sList.ToArray());
	}

	/// <summary>
	/// チャンネル情報の生成
	/// </summary>
	/// <returns></returns>
	private string CreateChannelInfo(List<string> contents)
	{
		List<string> sList = new List<string>();
		RTM_WAVEINF waveinf = this.rtmWave.m_stRtmWaveInf;


		sList.Add(AnalogNum);
		short na = waveinf.nNumOfAnalogCh;              //アナログチャンネル数
		sList.Add(na.ToString());
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();
		
		sList.Add(DigitalNum);
		short nd = waveinf.nNumOfDigitalCh;             //デジタルチャンネル数
		sList.Add(nd.ToString());

		return string.Join(",", sList.ToArray());
	}
	/// <summary>
	/// チャンネル情報の生成(英語)
	/// </summary>
	/// <returns></returns>
	private string ECreateChannelInfo(List<string> contents)
	{
		// English counterpart of CreateChannelInfo with the same two rows.
		List<string> sList = new List<string>();
		RTM_WAVEINF waveinf = this.rtmWave.m_stRtmWaveInf;


		sList.Add(EAnalogNum);
		short na = waveinf.nNumOfAnalogCh;              //アナログチャンネル数
		sList.Add(na.ToString());
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		sList.Add(EDigitalNum);
		short nd = waveinf.nNumOfDigitalCh;             //デジタルチャンネル数
		sList.Add(nd.ToString());

		return string.Join(",", sList.ToArray());
	}

	/// <summary>
	/// アナログチャンネル情報の生成
	/// </summary>
	/// <returns></returns>
	private string CreateAnnalogChannelInfo(List<string> contents)
	{
		List<string> sList = new List<string>();
		RTM_WAVEINF waveinf;

		int countAnalog = 0, i;

		//チャンネル名の生成
		sList.Add("Ch");
		// Once the analog slots are passed, countAnalog equals the analog count, so i -
		// countAnalog numbers the digital channels from 0. With 1 analog and 2 digital this gives
		// A-Ch1, D-Ch1, D-Ch2 and five blanks. If the counts add up to more than 8, the extra
		// digital channels are cut off.
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;  
			
			if (i < waveinf.nNumOfAnalogCh)
			{
				sList.Add("A-Ch" + (i + 1));
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				sList.Add("D-Ch" + (i - countAnalog + 1));
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//波形種別の生成
		sList.Add(Information);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				sList.Add("アナログ");
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				sList.Add("ディジタル");
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//インバータ番号の生成
		sList.Add(Inverter);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				short invNo = waveinf.astAnalogCh[i].nInvNo;             //対象インバータ
				sList.Add(invNo.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				short invNo = dInfo.nInvNo;  
				
				sList.Add(invNo.ToString());
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//デジタルブロック選択の生成
		sList.Add(SignalBlock);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				// Analog slots have no block, so a blank cell is written to keep the columns
				// aligned.
				sList.Add("");
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				byte block = dInfo.byBlock;
				sList.Add(block.ToString());
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//信号名の生成
		sList.Add(Signal);
		countAnalog = 0;
		string data1;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				// Removes the two-character text backslash followed by n (not a real newline) from
				// signal names, so a name stored as Motor, backslash, n, Speed is written as
				// MotorSpeed. The English writer puts a space there instead.
				data1 = waveinf.astAnalogCh[i].szWaveName.Replace("\\n", "");    //信号名
				sList.Add(data1.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				data1 = dInfo.szWaveName.Replace("\\n", "");
				sList.Add(data1.ToString());
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//信号選択の生成
		sList.Add(SignalIndex); 
		countAnalog = 0;
		byte data;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				data = waveinf.astAnalogCh[i].byItem;             //信号選択
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				data = dInfo.byItem;
				sList.Add(data.ToString());
			}
			else
			{
				sList.Add("");
			}

		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//表示設定の生成
		sList.Add(Visible);          
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				data = waveinf.astAnalogCh[i].bDispFlg;                 //表示設定
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				data = dInfo.bDispFlg;
				sList.Add(data.ToString());
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//フィルタ設定の生成
		sList.Add(Filter);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				// Filter, time constant and trigger level apply only to analog slots. Digital
				// slots get blank cells, and ReadCSV never reads these rows for digital channels.
				data = waveinf.astAnalogCh[i].byFunc;       //フィルタ設定
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				sList.Add("");
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//なまし時定数生成
		sList.Add(TimeConstant);
		countAnalog = 0;
		float data3;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				data3 = waveinf.astAnalogCh[i].fLpf;                  //時定数
				sList.Add(data3.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				sList.Add("");
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//トリガ設定の生成
		sList.Add(Trigger);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				data = waveinf.astAnalogCh[i].bTrgFlg;
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				data = dInfo.bTrgFlg;
				sList.Add(data.ToString());
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//トリガーレベルの生成
		sList.Add(TriggerLevel);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				float data4 = waveinf.astAnalogCh[i].fTrgValue;      //トリガ値
				sList.Add(data4.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				sList.Add("");
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//トリガーエッジの生成
		sList.Add(TriggerEdge);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				data = waveinf.astAnalogCh[i].byTrgEdge;                   //トリガ範囲
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				// Digital slots write byTrgEdge cast to byte, but ReadCSV does not restore it for
				// digital channels.
				data = (byte)dInfo.byTrgEdge;
				sList.Add(data.ToString());
			}
			else
			{
				sList.Add("");
			}
		}

		// The trigger-edge row is returned instead of appended, which completes the section.
		return string.Join(",", sList.ToArray());
	}
	/// <summary>
	/// アナログチャンネル情報の生成(英語)
	/// </summary>
	/// <returns></returns>
	private string ECreateAnnalogChannelInfo(List<string> contents)
	{
		// English version of CreateAnnalogChannelInfo with the same twelve rows and slot rules.
		// Only the labels, the Analog/Digital words and the signal-name replacement differ.
		List<string> sList = new List<string>();
		RTM_WAVEINF waveinf;
		int countAnalog = 0, i;

		//チャンネル名の生成
		sList.Add("Ch");
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				sList.Add("A-Ch" + (i + 1));
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				sList.Add("D-Ch" + (i - countAnalog + 1));
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//波形種別の生成
		sList.Add(EInformation);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				sList.Add("Analog");
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				sList.Add("Digital");
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//インバータ番号の生成
		sList.Add(EInverter);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				short data = waveinf.astAnalogCh[i].nInvNo;             //対象インバータ
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				short data = dInfo.nInvNo;
				sList.Add(data.ToString());
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//デジタルブロック選択の生成
		sList.Add(ESignalBlock);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				sList.Add("");
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				byte data = dInfo.byBlock;
				sList.Add(data.ToString());
      }
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//信号名の生成
		sList.Add(ESignal);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				// Here the backslash-n text in names becomes a space, so Motor, backslash, n,
				// Speed is written as Motor Speed.
				string data = waveinf.astAnalogCh[i].szWaveName.Replace("\\n", " ");    //信号名
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{

				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				string data = dInfo.szWaveName.Replace("\\n", " ");
				sList.Add(data.ToString());
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//信号選択の生成
		sList.Add(ESignalIndex);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				byte data = waveinf.astAnalogCh[i].byItem;             //信号選択
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				byte data = dInfo.byItem;
				sList.Add(data.ToString());
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//表示設定の生成
		sList.Add(EVisible);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				byte data = waveinf.astAnalogCh[i].bDispFlg;                 //表示設定
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				byte data = dInfo.bDispFlg;
				sList.Add(data.ToString());
			}
			else
			{
				sList.Add("");
			}

		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//フィルタ設定の生成
		sList.Add(EFilter);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				// byFunc is widened to short before formatting, which gives the same text as a
				// byte would.
				short data = waveinf.astAnalogCh[i].byFunc;       //フィルタ設定
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				sList.Add("");
			}
			else
			{
				sList.Add("");
			}
        }
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//なまし時定数生成
		sList.Add(ETimeConstant);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				float data = waveinf.astAnalogCh[i].fLpf;                  //時定数
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				sList.Add("");
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//トリガ設定の生成
		sList.Add(ETrigger);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				byte data = waveinf.astAnalogCh[i].bTrgFlg;
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				byte data = dInfo.bTrgFlg;
				sList.Add(data.ToString());
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//トリガーレベルの生成
		sList.Add(ETriggerLevel);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				float data = waveinf.astAnalogCh[i].fTrgValue;      //トリガ値
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				sList.Add("");
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		//トリガーエッジの生成
		sList.Add(ETriggerEdge);
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			waveinf = this.rtmWave.m_stRtmWaveInf;
			if (i < waveinf.nNumOfAnalogCh)
			{
				byte data = waveinf.astAnalogCh[i].byTrgEdge;                   //トリガ範囲
				sList.Add(data.ToString());
				countAnalog = countAnalog + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				DIGITAL_WAVEINF dInfo = waveinf.astDigitalCh[i - countAnalog];
				byte data = dInfo.byTrgEdge;
				sList.Add(data.ToString());
			}
			else
			{
				sList.Add("");
			}
		}
	

		return string.Join(",", sList.ToArray());
	}
	/// <summary>
	/// グラフ表示設定生成
	/// </summary>
	/// <returns></returns>
	private string CreateWaveDisp(List<string> contents)
	{
		List<string> sList = new List<string>();
		GRAPH_POSITIONINF gpi = this.rtmWave.getGraphPosInf();

		sList.Add(data);
		uint num = this.traceData.Count;
		sList.Add(num.ToString());
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();
		
		sList.Add(Div);
		byte time = gpi.byGraphTime;
		sList.Add(time.ToString());

		return string.Join(",", sList.ToArray());
	}
	/// <summary>
	/// グラフ表示設定生成(英語)
	/// </summary>
	/// <returns></returns>
	private string ECreateWaveDisp(List<string> contents)
	{
		// English counterpart of CreateWaveDisp with the same two rows.
		List<string> sList = new List<string>();
		GRAPH_POSITIONINF gpi = this.rtmWave.getGraphPosInf();

		sList.Add(Edata);
		uint num = this.traceData.Count;
		sList.Add(num.ToString());
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();
		
		sList.Add(EDiv);
		byte time = gpi.byGraphTime;
		sList.Add(time.ToString());

		return string.Join(",", sList.ToArray());
	}

	/// <summary>
	/// トレースデータの生成
	/// </summary>
	/// <returns></returns>
	private string CreateWaveData(string[] data)
	{
		List<string> sList;
		int i;
		RTM_WAVEINF waveinf;
		short ch;
		int analogCount;
		// Writes exactly traceData.Count sample rows, reading buffer entries 0 to Count-1.
		uint num = this.traceData.Count;

		List<string> contents = new List<string>();

		// index counts samples relative to the trigger. It starts at 0 in RTM and HIM modes and at
		// 1 - nNumOfPreTrig in traceback mode; with nNumOfPreTrig 3 the first row gets -2 and the
		// fourth row gets 1.
		int index = 0;
		if (this.rtmWave.Mode == TraceMode.TBM)
		{
			index = 1 - this.rtmWave.m_stRtmWaveInf.nNumOfPreTrig;

		}

		// The header row begins with an empty cell above the time column, followed by the eight
		// slot names in the same analog-then-digital order as the settings rows.
		sList = new List<string>();
		sList.Add("");

		//header追加
		analogCount = 0;
		for (i = 0; i < 8; i++)
		{
			//表示したいチャンネルの判別
			waveinf = this.rtmWave.m_stRtmWaveInf;

			if (i < waveinf.nNumOfAnalogCh)
			{
				sList.Add("A-Ch" + (i + 1));
				analogCount = analogCount + 1;
			}
			else if (i < waveinf.nNumOfDigitalCh + analogCount)
			{
				sList.Add("D-Ch" + (i - analogCount + 1));
			}
			else
			{
				sList.Add("");
			}
		}
		contents.Add(string.Join(",", sList.ToArray()));
		sList.Clear();

		// Time is nSamplingTime times index, formatted to three decimals. With a sampling time of
		// 0.5 and index starting at -2, the rows read -1.000, -0.500, 0.000 and 0.500.
		// ReadWaveData ignores this cell.
		for (i = 0; i < num; i++)
		{
			//時間
			double time = this.rtmWave.m_stRtmWaveInf.nSamplingTime * index;
			sList.Add(time.ToString("0.000"));
			//トレースデータ取得
			ch = this.rtmWave.m_stRtmWaveInf.nNumOfAnalogCh;
			// The column layout mirrors ReadWaveData: analog values first, then digital bits from
			// bit 0 upward. This fills eight value cells for one to three analog channels and for
			// any count outside 1 to 4. Four analog channels give four cells and no digital bits.
			if (ch == 1)
			{
				sList.Add(this.traceData.get_Ch1Data(i).ToString());
				// Bit 0 of ChdData is the first digital column, and each later column shifts one
				// more bit. For a ChdData of 37 the seven digital cells are 1,0,1,0,0,1,0.
				sList.Add((this.traceData.get_ChdData(i) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 1) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 2) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 3) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 4) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 5) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 6) & 0x01).ToString());
			}
			else if (ch == 2)
			{
				sList.Add(this.traceData.get_Ch1Data(i).ToString());
				sList.Add(this.traceData.get_Ch2Data(i).ToString());
				sList.Add((this.traceData.get_ChdData(i) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 1) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 2) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 3) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 4) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 5) & 0x01).ToString());
			}
			else if (ch == 3)
			{
				sList.Add(this.traceData.get_Ch1Data(i).ToString());
				sList.Add(this.traceData.get_Ch2Data(i).ToString());
				sList.Add(this.traceData.get_Ch3Data(i).ToString());
				sList.Add((this.traceData.get_ChdData(i) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 1) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 2) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 3) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 4) & 0x01).ToString());
			}
			else if (ch == 4)
			{
				sList.Add(this.traceData.get_Ch1Data(i).ToString());
				sList.Add(this.traceData.get_Ch2Data(i).ToString());
				sList.Add(this.traceData.get_Ch3Data(i).ToString());
				sList.Add(this.traceData.get_Ch4Data(i).ToString());
			}
			else
			{
				sList.Add((this.traceData.get_ChdData(i) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 1) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 2) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 3) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 4) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 5) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 6) & 0x01).ToString());
				sList.Add(((this.traceData.get_ChdData(i) >> 7) & 0x01).ToString());
			}
			//表示してないトレースデータはから文字列にしておく
			waveinf = this.rtmWave.m_stRtmWaveInf;
			// Appends one blank cell for each slot not covered by the analog and digital counts;
			// with 2 analog and 4 digital, 2 blanks follow the eight value cells. When the counts
			// reach or exceed 8, nothing is added.
			int emptyDataCh = 8 - waveinf.nNumOfDigitalCh - waveinf.nNumOfAnalogCh;
			if (0 < emptyDataCh)
			{
				uint cnt = (uint)emptyDataCh;
				do
				{
					sList.Add("");
					cnt--;
				}
				while (cnt > 0);
			}
			contents.Add(string.Join(",", sList.ToArray()));
			sList.Clear();
			index++;
		}
		// Rows are joined with Environment.NewLine into a single string, which becomes many file
		// lines when written.
		return string.Join(Environment.NewLine, contents.ToArray());
	}
	/// <summary>
	/// ファイル情報
	/// </summary>
	/// <returns></returns>
	private string CreateFileHeader()
	{
		// Label line placed between the Comment tag and the user text. ReadCSV skips it by
		// position.
		List<string> sList = new List<string>();
		sList.Add("コメント"); //コメント
		return string.Join(",", sList.ToArray());
	}
	/// <summary>
	/// ファイル情報
	/// </summary>
	/// <returns></returns>
	private string ECreateFileHeader()
	{
		List<string> sList = new List<string>();
		sList.Add("Comments"); //コメント
		return string.Join(",", sList.ToArray());
	}
	/// <summary>
	/// ファイル情報
	/// </summary>
	/// <returns></returns>
	private string CreateFileInfo(string fileinfo)
	{
		List<string> sList;

		sList = new List<string>();
		// The comment text is passed through as one cell. Any line breaks in it become extra file
		// lines, which ReadCSV joins back together.
		sList.Add(fileinfo);
		return string.Join(",", sList.ToArray());
	}
	/// <summary>
	/// ファイル情報(英語)
	/// </summary>
	/// <returns></returns>
	private string ECreateFileInfo(string fileinfo)
	{
		List<string> sList;

		sList = new List<string>();
		sList.Add(fileinfo);
		return string.Join(",", sList.ToArray());
	}
	/// <summary>
	/// バンク情報の生成
	/// </summary>
	/// <returns></returns>
	private string CreateBankInfo(string[] data)
	{
		List<string> sList;
		int i;

		// Joins the given cells with commas in the order supplied, adding no label and no
		// escaping. An empty array yields an empty string.
		sList = new List<string>();
		for (i = 0; i < data.Length; i++)
		{
			sList.Add(data[i]);
		}

		return string.Join(",", sList.ToArray());
	}
	/// <summary>
	/// チャンネル情報(デジタル)の生成
	/// </summary>
	/// <returns></returns>
	private string CreateDigitalChannelInfo()
	{
		List<string> sList;
		DIGITAL_WAVEINF dInfo;
		int i;
		// Builds sixteen lines, one for every astDigitalCh entry whatever nNumOfDigitalCh is. Each
		// line starts with a numbered Japanese label, followed by the inverter, name, block, item,
		// visibility and byTrgEdge, and the lines are joined with Environment.NewLine.
		string[] retA = new string[16];

		for (i = 0; i < 16; i++)
		{
			sList = new List<string>();
			dInfo = this.rtmWave.m_stRtmWaveInf.astDigitalCh[i];

			sList.Add(("デジタル" + (i + 1)));
			short data1 = dInfo.nInvNo;                 //対象インバータ
			sList.Add(data1.ToString());

			sList.Add(dInfo.szWaveName);   //信号ブロック

			byte data2 = dInfo.byBlock;                //ブロック選択
			sList.Add(data2.ToString());
			byte data3 = dInfo.byItem;                      //信号選択
			sList.Add(data3.ToString());

			int data4 = dInfo.bDispFlg;                     //表示設定
			sList.Add(data4.ToString());
			byte data5 = dInfo.byTrgEdge;                   //トリガ
			sList.Add(data5.ToString());
			retA[i] = string.Join(",", sList.ToArray());
		}
		return string.Join(Environment.NewLine, retA);
	}
	/// <summary>
	/// チャンネル情報(デジタル)の生成(英語)
	/// </summary>
	/// <returns></returns>
	private string ECreateDigitalChannelInfo()
	{
		List<string> sList;
		DIGITAL_WAVEINF dInfo;
		int i;
		// English counterpart of CreateDigitalChannelInfo, labelling each line "Digital n" and
		// keeping the same sixteen lines and field order.
		string[] retA = new string[16];

		for (i = 0; i < 16; i++)
		{
			sList = new List<string>();
			dInfo = this.rtmWave.m_stRtmWaveInf.astDigitalCh[i];

			sList.Add(("Digital " + (i + 1)));
			short data1 = dInfo.nInvNo;                 //対象インバータ
			sList.Add(data1.ToString());

			sList.Add(dInfo.szWaveName);    //信号ブロック

			byte data2 = dInfo.byBlock;                //ブロック選択
			sList.Add(data2.ToString());
			byte data3 = dInfo.byItem;                      //信号選択
			sList.Add(data3.ToString());

			int data4 = dInfo.bDispFlg;                     //表示設定
			sList.Add(data4.ToString());
			byte data5 = dInfo.byTrgEdge;                   //トリガ
			sList.Add(data5.ToString());
			retA[i] = string.Join(",", sList.ToArray());
		}
		return string.Join(Environment.NewLine, retA);
	}
	/// <summary>
	/// グラフ表示条件(英語)の生成
	/// </summary>
	/// <param name="cursolA"></param>
	/// <param name="cursolB"></param>
	/// <returns></returns>
	private string ECreateWaveDispChannel(int cursolA, int cursolB)
	{
		// English counterpart of CreateWaveDispChannel with the same eight rows, slot mapping and
		// cursor rules; only the row labels differ.
		List<string> ret = new List<string>();
		int countAnalog;
		int i;

		List<string> sChannel = new List<string>();
		sChannel.Add("Ch");

		short numOfAnalog;
		GRAPH_POSITIONINF gpi;
		List<string> sXbias, sAmplitude, sScale,
			sCursolA, sCursolB, sCursolAB;

		List<string> sYbiasHeaader = new List<string>();
		sYbiasHeaader.Add(E_WaveDispYBiasComment);

		sXbias = new List<string>();
		sXbias.Add(E_WaveDispXBiasComment);


		sAmplitude = new List<string>();
		sAmplitude.Add(E_WaveDispAmplitudeComment);


		sScale = new List<string>();
		sScale.Add(E_WaveDispScaleComment);

		sCursolA = new List<string>();
		sCursolA.Add(E_WaveDispCursolAComment);

		sCursolB = new List<string>();
		sCursolB.Add(E_WaveDispCursolBComment);

		sCursolAB = new List<string>();
		sCursolAB.Add(E_WaveDispCursolABComment);

		gpi = this.rtmWave.getGraphPosInf();
		countAnalog = 0;
		for (i = 0; i < 8; i++)
		{
			RTM_WAVEINF waveinf = this.rtmWave.m_stRtmWaveInf;
			int channel;

			if (i < waveinf.nNumOfAnalogCh)
			{
				sChannel.Add("A-Ch" + (i + 1));
				countAnalog = countAnalog + 1;
				channel = i;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				int count = i - countAnalog;
				sChannel.Add("D-Ch" + (count + 1));
				channel = count + 8;
			}
			else
			{
				sChannel.Add("");
				continue;
			}
			//Ｙ軸情報の取得
			short sYOffset = gpi.nChYBias[channel];
			sYbiasHeaader.Add(sYOffset.ToString());

			//Ｘ軸情報の取得
			ushort sXOffset = gpi.nChXBias[channel];
			sXbias.Add(sXOffset.ToString());

			//振幅倍率の取得
			float sAmplitudeValue = gpi.nChZoom[channel];
			sAmplitude.Add(sAmplitudeValue.ToString());

			//表示サイズの取得
			ushort sScaleValue = gpi.fChScale[channel];
			sScale.Add(sScaleValue.ToString());
		}
		numOfAnalog = this.rtmWave.m_stRtmWaveInf.nNumOfAnalogCh;

		if (numOfAnalog == 1)
		{
			sCursolA.Add(this.traceData.get_Ch1Data(cursolA).ToString());
			sCursolB.Add(this.traceData.get_Ch1Data(cursolB).ToString());
			sCursolAB.Add((this.traceData.get_Ch1Data(cursolA) - this.traceData.get_Ch1Data(cursolB)).ToString());
		}
		else if (numOfAnalog == 2)
		{
			sCursolA.Add(this.traceData.get_Ch1Data(cursolA).ToString());
			sCursolA.Add(this.traceData.get_Ch2Data(cursolA).ToString());

			sCursolB.Add(this.traceData.get_Ch1Data(cursolB).ToString());
			sCursolB.Add(this.traceData.get_Ch2Data(cursolB).ToString());

			sCursolAB.Add((this.traceData.get_Ch1Data(cursolA) - this.traceData.get_Ch1Data(cursolB)).ToString());
			sCursolAB.Add((this.traceData.get_Ch2Data(cursolA) - this.traceData.get_Ch2Data(cursolB)).ToString());

		}
		else if (numOfAnalog == 3)
		{
			sCursolA.Add(this.traceData.get_Ch1Data(cursolA).ToString());
			sCursolA.Add(this.traceData.get_Ch2Data(cursolA).ToString());
			sCursolA.Add(this.traceData.get_Ch3Data(cursolA).ToString());

			sCursolB.Add(this.traceData.get_Ch1Data(cursolB).ToString());
			sCursolB.Add(this.traceData.get_Ch2Data(cursolB).ToString());
			sCursolB.Add(this.traceData.get_Ch3Data(cursolB).ToString());

			sCursolAB.Add((this.traceData.get_Ch1Data(cursolA) - this.traceData.get_Ch1Data(cursolB)).ToString());
			sCursolAB.Add((this.traceData.get_Ch2Data(cursolA) - this.traceData.get_Ch2Data(cursolB)).ToString());
			sCursolAB.Add((this.traceData.get_Ch3Data(cursolA) - this.traceData.get_Ch3Data(cursolB)).ToString());
		}
		else if (numOfAnalog == 4)
		{
			sCursolA.Add(this.traceData.get_Ch1Data(cursolA).ToString());
			sCursolA.Add(this.traceData.get_Ch2Data(cursolA).ToString());
			sCursolA.Add(this.traceData.get_Ch3Data(cursolA).ToString());
			sCursolA.Add(this.traceData.get_Ch4Data(cursolA).ToString());

			sCursolB.Add(this.traceData.get_Ch1Data(cursolB).ToString());
			sCursolB.Add(this.traceData.get_Ch2Data(cursolB).ToString());
			sCursolB.Add(this.traceData.get_Ch3Data(cursolB).ToString());
			sCursolB.Add(this.traceData.get_Ch4Data(cursolB).ToString());

			sCursolAB.Add((this.traceData.get_Ch1Data(cursolA) - this.traceData.get_Ch1Data(cursolB)).ToString());
			sCursolAB.Add((this.traceData.get_Ch2Data(cursolA) - this.traceData.get_Ch2Data(cursolB)).ToString());
			sCursolAB.Add((this.traceData.get_Ch3Data(cursolA) - this.traceData.get_Ch3Data(cursolB)).ToString());
			sCursolAB.Add((this.traceData.get_Ch4Data(cursolA) - this.traceData.get_Ch4Data(cursolB)).ToString());
		}

		ret.Add(string.Join(",", sChannel.ToArray()));

		ret.Add(string.Join(",", sYbiasHeaader.ToArray()));

		ret.Add(string.Join(",", sXbias.ToArray()));

		ret.Add(string.Join(",", sAmplitude.ToArray()));

		ret.Add(string.Join(",", sScale.ToArray()));

		ret.Add(string.Join(",", sCursolA.ToArray()));

		ret.Add(string.Join(",", sCursolB.ToArray()));

		ret.Add(string.Join(",", sCursolAB.ToArray()));

		return string.Join(Environment.NewLine, ret.ToArray());
	}

	/// <summary>
	/// グラフ表示条件の生成
	/// </summary>
	/// <param name="cursolA"></param>
	/// <param name="cursolB"></param>
	/// <returns></returns>
	private string CreateWaveDispChannel(int cursolA, int cursolB)
	{
		// Builds eight rows (slot names, Y bias, X bias, amplitude, scale, cursor A, cursor B, and
		// A minus B), each starting with a label cell, and returns them as one newline-joined
		// string.
		List<string> ret = new List<string>();
		int countAnalog;
		int i;

		List<string> sChannel = new List<string>();
		sChannel.Add("Ch");

		short numOfAnalog;
		GRAPH_POSITIONINF gpi;
		List<string> sXbias, sAmplitude, sScale,
			sCursolA, sCursolB, sCursolAB;

		List<string> sYbiasHeaader = new List<string>();
		sYbiasHeaader.Add(WaveDispYBiasComment);

		sXbias = new List<string>();
		sXbias.Add(WaveDispXBiasComment);


		sAmplitude = new List<string>();
		sAmplitude.Add(WaveDispAmplitudeComment);


		sScale = new List<string>();
		sScale.Add(WaveDispScaleComment);

		sCursolA = new List<string>();
		sCursolA.Add(WaveDispCursolAComment);

		sCursolB = new List<string>();
		sCursolB.Add(WaveDispCursolBComment);

		sCursolAB = new List<string>();
		sCursolAB.Add(WaveDispCursolABComment);

		gpi = this.rtmWave.getGraphPosInf();
		countAnalog = 0;
		// Analog slot i reads the display arrays at index i, and digital channel d reads them at
		// index d + 8, the same mapping ReadWaveDispChannel uses when storing. An unused slot adds
		// a blank only to the name row and skips the other four rows via continue, so those rows
		// have fewer cells. Reading back still works because used slots always come first.
		for (i = 0; i < 8; i++)
		{
			RTM_WAVEINF waveinf = this.rtmWave.m_stRtmWaveInf;
			int channel;

			if (i < waveinf.nNumOfAnalogCh)
			{
				sChannel.Add("A-Ch" + (i + 1));
				countAnalog = countAnalog + 1;
				channel = i;
			}
			else if (i < waveinf.nNumOfDigitalCh + countAnalog)
			{
				int count = i - countAnalog;
				sChannel.Add("D-Ch" + (count + 1));
				channel = count + 8;
			}
			else
			{
				sChannel.Add("");
				continue;
			}
			//Ｙ軸情報の取得
			short sYOffset = gpi.nChYBias[channel];
			sYbiasHeaader.Add(sYOffset.ToString());

			//Ｘ軸情報の取得
			ushort sXOffset = gpi.nChXBias[channel];
			sXbias.Add(sXOffset.ToString());

			//振幅倍率の取得
			float sAmplitudeValue = gpi.nChZoom[channel];
			sAmplitude.Add(sAmplitudeValue.ToString());

			//表示サイズの取得
			ushort sScaleValue = gpi.fChScale[channel];
			sScale.Add(sScaleValue.ToString());
		}
		// Cursor rows list only analog channels 1 to numOfAnalog (at most 4), taking the samples
		// at cursolA and cursolB from traceData. The AB row is A minus B; for example, 120 at A
		// and 100 at B gives 20. With 0 or more than 4 analog channels the cursor rows hold only
		// their labels, and ReadCSV never reads these rows back.
		numOfAnalog = this.rtmWave.m_stRtmWaveInf.nNumOfAnalogCh;

		if (numOfAnalog == 1)
		{
			sCursolA.Add(this.traceData.get_Ch1Data(cursolA).ToString());
			sCursolB.Add(this.traceData.get_Ch1Data(cursolB).ToString());
			sCursolAB.Add((this.traceData.get_Ch1Data(cursolA) - this.traceData.get_Ch1Data(cursolB)).ToString());
		}
		else if (numOfAnalog == 2)
		{
			sCursolA.Add(this.traceData.get_Ch1Data(cursolA).ToString());
			sCursolA.Add(this.traceData.get_Ch2Data(cursolA).ToString());

			sCursolB.Add(this.traceData.get_Ch1Data(cursolB).ToString());
			sCursolB.Add(this.traceData.get_Ch2Data(cursolB).ToString());

			sCursolAB.Add((this.traceData.get_Ch1Data(cursolA) - this.traceData.get_Ch1Data(cursolB)).ToString());
			sCursolAB.Add((this.traceData.get_Ch2Data(cursolA) - this.traceData.get_Ch2Data(cursolB)).ToString());

		}
		else if (numOfAnalog == 3)
		{
			sCursolA.Add(this.traceData.get_Ch1Data(cursolA).ToString());
			sCursolA.Add(this.traceData.get_Ch2Data(cursolA).ToString());
			sCursolA.Add(this.traceData.get_Ch3Data(cursolA).ToString());

			sCursolB.Add(this.traceData.get_Ch1Data(cursolB).ToString());
			sCursolB.Add(this.traceData.get_Ch2Data(cursolB).ToString());
			sCursolB.Add(this.traceData.get_Ch3Data(cursolB).ToString());

			sCursolAB.Add((this.traceData.get_Ch1Data(cursolA) - this.traceData.get_Ch1Data(cursolB)).ToString());
			sCursolAB.Add((this.traceData.get_Ch2Data(cursolA) - this.traceData.get_Ch2Data(cursolB)).ToString());
			sCursolAB.Add((this.traceData.get_Ch3Data(cursolA) - this.traceData.get_Ch3Data(cursolB)).ToString());
		}
		else if (numOfAnalog == 4)
		{
			sCursolA.Add(this.traceData.get_Ch1Data(cursolA).ToString());
			sCursolA.Add(this.traceData.get_Ch2Data(cursolA).ToString());
			sCursolA.Add(this.traceData.get_Ch3Data(cursolA).ToString());
			sCursolA.Add(this.traceData.get_Ch4Data(cursolA).ToString());

			sCursolB.Add(this.traceData.get_Ch1Data(cursolB).ToString());
			sCursolB.Add(this.traceData.get_Ch2Data(cursolB).ToString());
			sCursolB.Add(this.traceData.get_Ch3Data(cursolB).ToString());
			sCursolB.Add(this.traceData.get_Ch4Data(cursolB).ToString());

			sCursolAB.Add((this.traceData.get_Ch1Data(cursolA) - this.traceData.get_Ch1Data(cursolB)).ToString());
			sCursolAB.Add((this.traceData.get_Ch2Data(cursolA) - this.traceData.get_Ch2Data(cursolB)).ToString());
			sCursolAB.Add((this.traceData.get_Ch3Data(cursolA) - this.traceData.get_Ch3Data(cursolB)).ToString());
			sCursolAB.Add((this.traceData.get_Ch4Data(cursolA) - this.traceData.get_Ch4Data(cursolB)).ToString());
		}

		ret.Add(string.Join(",", sChannel.ToArray()));

		ret.Add(string.Join(",", sYbiasHeaader.ToArray()));

		ret.Add(string.Join(",", sXbias.ToArray()));

		ret.Add(string.Join(",", sAmplitude.ToArray()));

		ret.Add(string.Join(",", sScale.ToArray()));

		ret.Add(string.Join(",", sCursolA.ToArray()));

		ret.Add(string.Join(",", sCursolB.ToArray()));

		ret.Add(string.Join(",", sCursolAB.ToArray()));

		return string.Join(Environment.NewLine, ret.ToArray());
	}
	/// <summary>
	/// Wraps a section name in the tag form, so BaseInfo becomes &lt;#BaseInfo&gt;. SearchTag looks
	/// for the same form.
	/// </summary>
	private string ToTag(string tagName)
	{
		return "<#" + tagName + ">";
	}

	private int SearchTag(string tag, string[] lines)
	{
		Regex regex = new Regex(string.Format("<#{0}>", tag));
		int i = 0;
		string s;

		if (0 < lines.Length)
		{
			do
			{
				s = lines[i];
				if (!s.Contains(",") && regex.IsMatch(s))
				{
					return i;
				}
				i++;
			} while (i < lines.Length);
		}
		return 0;
	}

	/// <summary>
	/// サンプリング時間変換
	/// </summary>
	/// <returns></returns>
	private unsafe int getSamplingTime(MONITORWAVE_RTM* gstWaveInf)
	{
		// Maps dataLength codes 0 to 7 to 1, 2, 5, 10, 20, 50, 100 and 200; for example, code 4
		// returns 20. Any other code keeps the initial 50. The field is read through the pointer,
		// so the caller must pass a valid one.
		int ret = 50;
		switch (gstWaveInf->dataLength)
		{
			case 0:
				ret = 1;
				break;
			case 1:
				ret = 2;
				break;
			case 2:
				ret = 5;
				break;
			case 3:
				ret = 10;
				break;
			case 4:
				ret = 20;
				break;
			case 5:
				ret = 50;
				break;
			case 6:
				ret = 100;
				break;
			case 7:
				ret = 200;
				break;
			default:
				break;
		}
		return ret;
	}
	/// <summary>
	/// 波形表示軸生成
	/// </summary>
	/// <param name="gstWaveInf"></param>
	/// <returns></returns>
	private unsafe int getXTime(MONITORWAVE_RTM* gstWaveInf)
	{
		// Maps byDigitalBit codes 0 to 15 to values from 1000 up to 3600000; for example, code 9
		// gives 300000. An unknown code keeps the initial 1000, the same result as code 0.
		int x = 1000;

		switch (gstWaveInf->byDigitalBit)
		{
			case 0:
				x = 1000;
				break;
			case 1:
				x = 2000;
				break;
			case 2:
				x = 5000;
				break;
			case 3:
				x = 10000;
				break;
			case 4:
				x = 20000;
				break;
			case 5:
				x = 30000;
				break;
			case 6:
				x = 40000;
				break;
			case 7:
				x = 50000;
				break;
			case 8:
				x = 60000;
				break;
			case 9:
				x = 300000;
				break;
			case 10:
				x = 600000;
				break;
			case 11:
				x = 1200000;
				break;
			case 12:
				x = 1800000;
				break;
			case 13:
				x = 2400000;
				break;
			case 14:
				x = 3000000;
				break;
			case 15:
				x = 3600000;
				break;
			default:
				break;
		}
		return x;
	}
	#endregion
}
