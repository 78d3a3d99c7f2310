/*
 * Describes, byte for byte, the native blocks that wrappers reach through raw offsets and that are
 * allocated below 2 GiB, which is why every pointer field inside them is an int address. Explicit
 * layouts pin each field to its offset and let differently named fields share one position.
 * Sequential layouts use Pack = 1, so no padding is inserted between fields. Fixed buffers keep
 * arrays inline, and the two table structs expose them as typed entries through a ref indexer.
 */
using System.Runtime.InteropServices;

//============================================================
// ネイティブ側の構造体（C++/CLI 版のネイティブ部分）
// 各ラッパーが生のオフセットで読み書きする位置に合わせて定義している。
// これらのブロックは Module1.New / FileLoadLib.memend.dra で 2GiB 未満に確保され、
// アドレスは int で受け渡しされる。
//============================================================

/// <summary>
/// アナログトレースデータ管理（WrapTraceData がオフセットで参照する）
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 196)]
public unsafe struct tagTRC_DATA
{
    [FieldOffset(0)] public int totalByte;
    [FieldOffset(4)] public int maxIndex;
    /// <summary>
    /// Bytes 8–9 and 26–27 belong to no field, so from here on the ints sit at offsets that are not
    /// multiples of four.
    /// </summary>
    [FieldOffset(10)] public int chMaxSize;      // 1ch あたりの最大サンプル数
    [FieldOffset(14)] public int sampleCount;    // 取得済みサンプル数
    [FieldOffset(18)] public int startIdx;
    [FieldOffset(22)] public int endIdx;
    [FieldOffset(28)] public int fp1;
    [FieldOffset(32)] public int fp2;
    [FieldOffset(36)] public int frameLen;
    [FieldOffset(40)] public int status;         // RtmDoc.TraceBackStatus
    /// <summary>
    /// Eight ints at 44–75, followed by visibleAnalogNum at 76–79.
    /// </summary>
    [FieldOffset(44)] public fixed int digital[8];
    [FieldOffset(76)] public int visibleAnalogNum;
    /// <summary>
    /// Nine ints each: anlg at 80–115, viewAnlg at 116–151 and backAnlg at 152–187.
    /// </summary>
    [FieldOffset(80)] public fixed int anlg[9];      // ch1..ch8 と chd(デジタル)の読込バッファ
    [FieldOffset(116)] public fixed int viewAnlg[9]; // 画面表示用
    [FieldOffset(152)] public fixed int backAnlg[9]; // 退避用
    [FieldOffset(188)] public int saveCount;
    [FieldOffset(192)] public int orandFlag;
}

/// <summary>
/// デジタルデータ領域（154 バイト）
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 154)]
public struct tagDGT_DATA
{
    /// <summary>
    /// Thirty-six ints take 144 bytes; the declared Size adds ten trailing bytes to reach 154.
    /// </summary>
    public int nMaxSize, nGetCount, nStartIndex, nEndIndex;
    /// <summary>
    /// Per-channel buffer addresses, held as int because the blocks lie below 2 GiB.
    /// </summary>
    public int pCh1Buffer, pCh2Buffer, pCh3Buffer, pCh4Buffer, pCh5Buffer, pCh6Buffer, pCh7Buffer, pCh8Buffer;
    public int pCh9Buffer, pCh10Buffer, pCh11Buffer, pCh12Buffer, pCh13Buffer, pCh14Buffer, pCh15Buffer, pCh16Buffer;
    public int pCh1ViewBuffer, pCh2ViewBuffer, pCh3ViewBuffer, pCh4ViewBuffer, pCh5ViewBuffer, pCh6ViewBuffer, pCh7ViewBuffer, pCh8ViewBuffer;
    public int pCh9ViewBuffer, pCh10ViewBuffer, pCh11ViewBuffer, pCh12ViewBuffer, pCh13ViewBuffer, pCh14ViewBuffer, pCh15ViewBuffer, pCh16ViewBuffer;
}

/// <summary>
/// デジタルグリッチ領域（90 バイト）
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 90)]
public struct tagGGT_DATA
{
    /// <summary>
    /// Twenty ints take 80 bytes; Size pads the struct to 90.
    /// </summary>
    public int nMaxSize, nGetCount, nStartIndex, nEndIndex;
    public int pCh1Buffer, pCh2Buffer, pCh3Buffer, pCh4Buffer, pCh5Buffer, pCh6Buffer, pCh7Buffer, pCh8Buffer;
    public int pCh9Buffer, pCh10Buffer, pCh11Buffer, pCh12Buffer, pCh13Buffer, pCh14Buffer, pCh15Buffer, pCh16Buffer;
}

/// <summary>
/// LTRS メモリテーブル（ポインタとしてのみ扱われる）
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct LTRSMEMTBL
{
    public int nSize;
}

/// <summary>
/// トレースバックバンク読込情報（WrapTraceBackBankReadInfo のオフセットに合わせる）
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 3328)]
public unsafe struct stTRACE_BACK_BANK_READ_INFO
{
    [FieldOffset(0)] public short BankNo;
    [FieldOffset(2)] public byte FuncKind_BankNo;
    [FieldOffset(3)] public byte FuncNo_BankNo;
    [FieldOffset(4)] public int MaxItem;
    /// <summary>
    /// The 255-entry arrays sit back to back: bytes at 8 and 263, shorts at 518–1027 and doubles at
    /// 1028–3067. K82Setting follows at 3068 and Bank_Items at 3072–3326, inside the 3328-byte
    /// size.
    /// </summary>
    [FieldOffset(8)] public fixed byte FuncKind_Items[255];
    [FieldOffset(263)] public fixed byte FuncNo_Items[255];
    [FieldOffset(518)] public fixed short DataFormatNo[255];
    [FieldOffset(1028)] public fixed double RecData[255];
    [FieldOffset(3068)] public int K82Setting;
    [FieldOffset(3072)] public fixed byte Bank_Items[255];
}

/// <summary>サンプリング周期（ActualMaxFrequency の位置に重なる）</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct stADRINF
{
    public double dSamplePeriod;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct stADRINF_TBL
{
    /// <summary>
    /// Eight doubles (64 bytes) are read through the indexer as eight 8-byte stADRINF entries, so
    /// valid indices are 0–7.
    /// </summary>
    private fixed double buf[8];
    public ref stADRINF this[int i] { get { fixed (double* p = buf) return ref ((stADRINF*)p)[i]; } }
}

/// <summary>チャンネルごとの対象インバータと機能コード</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct stINVCH
{
    /// <summary>
    /// Pack = 1 keeps each entry at 6 bytes (4 + 1 + 1), matching the 24 * 6 table.
    /// </summary>
    public int lInvNo;
    public byte cChType;   // 機能コードの区分（アドレス上位）
    public byte cOffset;   // 機能コード番号
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct stINVCH_TBL
{
    /// <summary>
    /// Twenty-four 6-byte stINVCH entries, 144 bytes in all.
    /// </summary>
    private fixed byte buf[24 * 6];
    public ref stINVCH this[int i] { get { fixed (byte* p = buf) return ref ((stINVCH*)p)[i]; } }
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct stPFE_INVMGRNO
{
    /// <summary>
    /// 4 + 2 + 144 = 150 bytes, the amount added to the command's Size after offset 706.
    /// </summary>
    public int lIndMgrNo;
    public ushort wNmax;
    public stINVCH_TBL astAnalogCh;
}

/// <summary>
/// トレースコマンド。0〜705 は WrapTraceCommand の生オフセット、名前付きフィールドは TrgAccess 用。
/// 同じ意味のものは同じ位置に重ねている（lTraceAddr＝CommandType、LoadAccessKind＝TraceType、
/// lCommId＝CommunicationID[0]、astAdrInf_Count＝NumberOfRS485No、astAdrInf＝ActualMaxFrequency）。
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 706 + 150)]
public unsafe struct stTRACECOMMANDPRM
{
    [FieldOffset(0)] public int lTraceAddr;
    /// <summary>
    /// lCommId and CommunicationID[0] share offset 4; the array spans 4–99 and RS485No 100–195.
    /// </summary>
    [FieldOffset(4)] public int lCommId;
    [FieldOffset(4)] public fixed int CommunicationID[24];
    [FieldOffset(100)] public fixed int RS485No[24];
    [FieldOffset(196)] public int TargetInverterType;
    [FieldOffset(200)] public uint MaxTraceBufferSize;
    [FieldOffset(204)] public int HistricalTraceInverterIndex;
    [FieldOffset(208)] public int HistNumOfMaxData;
    [FieldOffset(212)] public int NumberOfAnalog;
    [FieldOffset(216)] public int NumberOfDigital;
    [FieldOffset(220)] public int astAdrInf_Count;
    [FieldOffset(224)] public int RS485ReferenceIndex;
    /// <summary>
    /// Bytes 232–235 belong to no field.
    /// </summary>
    [FieldOffset(228)] public int lSamplingTime_us;          // 採取周期（µs）
    [FieldOffset(236)] public int LoadAccessKind;
    [FieldOffset(240)] public int pTraceBackBankReadInfo;    // stTRACE_BACK_BANK_READ_INFO のアドレス
    [FieldOffset(244)] public int pLTRS;
    [FieldOffset(248)] public int IsAutoTrace;
    [FieldOffset(252)] public int IsBufferFull;
    [FieldOffset(256)] public ushort STR;
    /// <summary>
    /// Eight doubles at 258–321, ending right where MaxFrequencyFormat starts.
    /// </summary>
    [FieldOffset(258)] public stADRINF_TBL astAdrInf;
    [FieldOffset(322)] public ushort MaxFrequencyFormat;
    [FieldOffset(324)] public byte MaxFrequencyCode;
    [FieldOffset(325)] public byte MaxFrequencyNo;
    /// <summary>
    /// 112 shorts at 326–549, then 24 shorts of ChType up to 597 and three 24-byte arrays up to
    /// 669; bytes 670–675 belong to no field.
    /// </summary>
    [FieldOffset(326)] public fixed short DataFormats[112];
    [FieldOffset(550)] public fixed short ChType[24];
    [FieldOffset(598)] public fixed byte FuncCodeAddress[24];
    [FieldOffset(622)] public fixed byte FuncCodeNumber[24];
    [FieldOffset(646)] public fixed byte FuncCodeBitPosition[24];
    [FieldOffset(676)] public short TraceBackBank;
    /// <summary>
    /// BitMask spans 678–693 and BitShift 694–705, ending at 706, where PFE_INVMgrNo begins.
    /// </summary>
    [FieldOffset(678)] public fixed ushort BitMask[8];
    [FieldOffset(694)] public fixed sbyte BitShift[12];
    [FieldOffset(706)] public stPFE_INVMGRNO PFE_INVMgrNo;
}

/// <summary>
/// トレースデータヘッダ（RTM ファイル変換用）
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct TRACEDATA_HEAD_RTM
{
    /// <summary>
    /// With Pack = 1 the header is 292 bytes: two shorts, then 24-entry arrays of shorts, floats,
    /// shorts and floats.
    /// </summary>
    public short nNumOfAnalogCh;
    public short nNumOfDigitalCh;
    public fixed short nYVolteOffset16[24];
    public fixed float nYVoltZoom[24];
    public fixed short nYLogicBias[24];
    public fixed float nYLogicZoom[24];
}

/// <summary>
/// モニタ波形情報（サンプリングコードと時間軸コード）
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct MONITORWAVE_RTM
{
    public byte dataLength;
    public byte byDigitalBit;
}

/// <summary>
/// 接続機器テーブルの 1 件（32 件で 1 テーブル）
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct stConnectedSetData
{
    /// <summary>
    /// With Pack = 1 one entry is 79 bytes, so the 32-entry table takes 2528 bytes, which fits in
    /// the 2544-byte block ReadKyoku allocates.
    /// </summary>
    public int bCheck;
    public int nID;
    public int nState;
    public byte byKisyuCode;
    public byte byGenerationCode;
    public fixed sbyte name[65];
}

namespace Trgdefine
{
    /// <summary>
    /// トリガ条件（TrgAdaptor.WriteSourceInf で設定される）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct Trigger
    {
        /// <summary>
        /// Pack = 1 gives 76 bytes: five scalars in 12 bytes, then two arrays of 16 shorts.
        /// </summary>
        public short nATrgCh;      // アナログトリガ ch（-1: なし）
        public short nDataType;    // 1: 符号付き
        public float fTrgValue;    // トリガレベル（生データ単位）
        public short nATrgType;    // 0: 立上り 1: 立下り その他: 両エッジ
        public short nPreTrg;      // プリトリガ点数
        public fixed short nDTrgCh[16];
        public fixed short nDTrgType[16];
    }
}
