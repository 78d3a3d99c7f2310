/*
 * Holds per-model settings: analog and digital label definitions, realtime sampling counts,
 * trace-back bank items, and the model record KISYUINF that refers to them. The analog and digital
 * containers preallocate fixed arrays of empty items and keep separate count fields. InvInfo
 * builds a KISYUINF for one model number by reading keys from XLoader.ini in the application
 * directory. It fills in the codes, support flags, file name and trace maximum, and leaves the
 * analog, digital, realtime and trace-back references null.
 */
using System;

public class ANALOGITEM
{
	public byte byIndex;
	public string szName;
	public byte byFuncCodeKind;
	public byte byFuncCodeNo;
	public UInt16 wDataFormat;
	public byte bySourcePointer;
	public String szUnitName ;
	public Int16 nSign ;
	public float fMinTrgData ;
	public float fMaxTrgData ;
	public int isHighSampling;
	public ConversionFormula conversionFormula;
	//ビットマスク
	public UInt16 wBitMask;
	// ビットシフト（シフトの方向、ビット数）
	public SByte szBitShift;
	// トリガ検出時のトリガ値（XORかORか）
	public UInt16 wTrgOrValue;

	public ANALOGITEM()
	{
		// A new item always has a ConversionFormula object, so callers can fill it in without a
		// null check.
		conversionFormula = new ConversionFormula();
	}
};

public class ANALOGUEINF
{
	public int nNumofItem  ;
	public ANALOGITEM[] astAnalogItem ;

	public ANALOGUEINF()
	{
		// Fixed capacity of 50 items, each created up front; nNumofItem is not set here.
		astAnalogItem = new ANALOGITEM[50];
		for(int i=0 ; i<50 ; i++)
		{
			astAnalogItem[i] = new ANALOGITEM();
		}
	}
};

public class DIGITALITEM
{
	public byte byIndex;
	public string szName;
	public byte byFuncCodeKind;
	public byte byFuncCodeNo;
	public byte byFileNo;
	public byte byBitPosi;
};

public class DIGITALBLOCK
{
	public string szBlockName;
	public int nNumofItem;
	public DIGITALITEM[] astDigitaItem;

	public DIGITALBLOCK()
	{
		astDigitaItem = new DIGITALITEM[30];
		for(int i=0 ; i<30 ; i++)
		{
			astDigitaItem[i] = new DIGITALITEM();
		}
	}
};

public class DIGITALINF
{
	public int nNumofBlock;
	public DIGITALBLOCK[] astDigitalBlock;

	public DIGITALINF()
	{
		// Sixteen blocks of 30 items each are created up front, so every slot is non-null before
		// any data is loaded.
		astDigitalBlock = new DIGITALBLOCK[16];
		for(int i=0 ; i < 16 ; i++)
		{
			astDigitalBlock[i] = new DIGITALBLOCK();
		}
	}
};

/// <summary>
/// REALTIMEの各数値情報（SENSORIFは除く）
/// </summary>
public class REALTIMEINF
{
	//REALTIMEのｻﾝﾌﾟﾘﾝｸﾞﾃﾞｰﾀ数
	public int nNumOfRealMaxData;
	//REALTIMEのﾄﾘｶﾞﾃﾞｰﾀ数
	public int nNumOfRealMaxPreTrigData;
	//機種別CPUで取得するｱﾅﾛｸﾞﾗﾍﾞﾙﾃﾞｰﾀの項目数
	public int nNumOfGet_AnalogCh;
	//機種別CPUで取得するﾃﾞｼﾞﾀﾙﾗﾍﾞﾙのﾌﾞﾛｯｸ数
	public int nNumOfGet_DigitalCh;
	//機種別によるﾄﾚｰｽ画面のｱﾅﾛｸﾞのﾗﾝﾌﾟ表示ﾁｬﾝﾈﾙ数
	public int nNumOfDisp_AnalogCh;
	//机種別によるﾄﾚｰｽ画面のﾃﾞｼﾞﾀﾙのﾗﾝﾌﾟ表示ﾁｬﾝﾈﾙ数
	public int nNumOfDisp_DigitalCh;
	//サンプリング最大数
	public int nNumOfSamplingData;
	//ROM番号
	public int[] nRomNo;
	//FnT0160で監視パラメータ番号が更新された際のサンプリング対象
	public int[] nUSB_SamplingIndex;
	public int[] nRS485_SamplingIndex;
};

public class TRACE_BACK_BANK_ITEM
{
	public string name;
	public byte funcKind;
	public byte funcNo;
	public ushort dataFormatNo;
	public byte bank;
};

public class TRACE_BACK_BANK_INFO
{
	public byte funcKind_BankNo;
	public byte funcNo_BankNo;
	public TRACE_BACK_BANK_ITEM[] items;
};

public class KISYUINF
{
	public byte byIndex;
	// 機種コード
	public byte byKisyuCode;
	// 世代コード
	public byte byGenerationCode;
	// 機能コードサポートの有無
	public int bFuncCodeEnable;
	// ﾘｱﾙﾄﾚｰｽの有無
	public int bRealTraceEnable;
	// ﾋｽﾄﾘﾄﾚｰｽの有無
	public int bHistTraceEnable;
	// ﾄﾚｰｽﾊﾞｯｸの有無
	public int bTraceBackEnable;
	// 試運転の有無
	public int bTrialRunEnable;
	// 機種別固有ﾌｧｲﾙ名
	public String szFileName;
	// ｱﾅﾛｸﾞﾗﾍﾞﾙ情報
	public ANALOGUEINF pstAnalogInf;
	// ﾃﾞｼﾞﾀﾙﾗﾍﾞﾙ情報
	public DIGITALINF pstDigitalInf;
	// ﾘｱﾙﾀｲﾑ情報
	public REALTIMEINF pstRealtimeInf;
	// ﾄﾚｰｽﾊﾞｯｸで取得するﾊﾞﾝｸ番号情報
	public TRACE_BACK_BANK_INFO pstTraceBackBankInfo;
	// ﾄﾚｰｽ最大設定数
	public byte byTraceMaxSet;
};

/// <summary>
/// ｱﾅﾛｸﾞ・ﾃﾞｼﾞﾀﾙﾘｱﾙﾀｲﾑﾍｯﾀﾞｰ情報各数値
/// </summary>
public class TRACEINF
{
	// ﾄﾚｰｽ格納最大個数
	public int nNumOfMaxData;
	// ﾄﾘｶﾞﾃﾞｰﾀ最大個数
	public int nNumOfMaxPreTrgData;
};

public class InvInfo : IDisposable
{
	public const string LoaderIni = "XLoader.ini";
	public const string Section = "KISYUINF";
	public const string KeyHead = "KisyuInf";

	public KISYUINF m_kisyuInfo;

	private InvInfo()
	{
	}
	/// <summary>
	/// Reads one model entry; index must point to a valid int, whose value is read but never
	/// written.
	/// </summary>
	public unsafe InvInfo(int * index)
	{
		m_kisyuInfo = new KISYUINF();
		int nTrial; //"試運転"情報一時格納用

		string szAppPath;
		string szKey;
		// Key prefix built from the model number: index 3 gives "KisyuInf3_", so the model code is
		// read from key "KisyuInf3_KisyuCode" in section KISYUINF.
		szKey = KeyHead + (*index).ToString() + "_";

		; // インデックス
		// The byte cast keeps only the low 8 bits, so an index of 256 is stored as 0.
		m_kisyuInfo.byIndex = (byte)(*index);
		szAppPath = Utility.GetApplicationDirectoryPath();
		szAppPath = szAppPath + "\\" + LoaderIni;
		; // 機種コード
		// byte.Parse throws if the text read is not an integer from 0 to 255, so each required key
		// must be present and valid for construction to succeed.
		m_kisyuInfo.byKisyuCode = byte.Parse(Utility.ReadStringFromIniFile(szAppPath, Section, szKey + "KisyuCode"));
		; // 世代コード
		m_kisyuInfo.byGenerationCode = byte.Parse(Utility.ReadStringFromIniFile(szAppPath, Section, szKey + "GenerationCode"));
		; // 機能コードサポートの有無
		m_kisyuInfo.bFuncCodeEnable = byte.Parse(Utility.ReadStringFromIniFile(szAppPath, Section, szKey + "FuncCodeEnable"));
		; // リアルトレースサポートの有無
		m_kisyuInfo.bRealTraceEnable = byte.Parse(Utility.ReadStringFromIniFile(szAppPath, Section, szKey + "RealEnable"));
		; // ヒストリトレースサポートの有無
		m_kisyuInfo.bHistTraceEnable = byte.Parse(Utility.ReadStringFromIniFile(szAppPath, Section, szKey + "HistEnable"));
		; // トレースバックサポートの有無
		m_kisyuInfo.bTraceBackEnable = byte.Parse(Utility.ReadStringFromIniFile(szAppPath, Section, szKey + "TraceBackEnable"));
		; // 機種別固有CSVファイル名
		m_kisyuInfo.szFileName = Utility.ReadStringFromIniFile(szAppPath, Section, szKey + "FileName");
		; // 試運転サポートの有無 -express独自-
		nTrial = 0;
		byte temp = 0;
		// TrialRunEnable is optional: a missing or non-numeric value falls back to 0 instead of
		// throwing.
		if(byte.TryParse(Utility.ReadStringFromIniFile(szAppPath, Section, szKey + "TrialRunEnable"), out temp))
		{
			nTrial = temp;
		}
		else
		{
			nTrial = 0;
		}
		m_kisyuInfo.bTrialRunEnable = nTrial;

		// The label and realtime structures are left null by this constructor;
		// pstTraceBackBankInfo is not assigned either and keeps its default null.
		m_kisyuInfo.pstAnalogInf = null;
		m_kisyuInfo.pstDigitalInf = null;
		m_kisyuInfo.pstRealtimeInf = null;
		; // トレース最大設定回数
		// Like the other required keys, MaxSet throws on a missing or out-of-range value.
		m_kisyuInfo.byTraceMaxSet = byte.Parse(Utility.ReadStringFromIniFile(szAppPath, Section, szKey + "MaxSet"));
	}

	protected virtual void Dispose(bool disposing)
	{
	}
	public void Dispose()
	{
		// Dispose(bool) releases nothing here; suppressing finalization follows the standard
		// dispose pattern for derived classes that override it.
		Dispose(true);
		GC.SuppressFinalize(this);
	}
};
