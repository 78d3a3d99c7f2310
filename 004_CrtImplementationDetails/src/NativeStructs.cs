/*
 * Describes, as fixed byte layouts, the native memory that the wrappers read and write through
 * pointers. SPrdSdSy_Data is one function-code entry. SPrdPara_Data is the header at the start of
 * the large parameter block, and three tables of those entries follow it at fixed offsets.
 * CDataFormatFacade and NotFoundFuncCodeList are small blocks that the collection allocates or
 * points into. Every field offset is written out explicitly and nothing is aligned, so a field's
 * position never depends on the fields before it, and the constants here must match the byte
 * ranges the fields take up.
 */
using System.Runtime.InteropServices;

/// <summary>
/// One function-code entry of the native parameter table (8429 bytes, packed). The offsets the
/// wrappers read raw stay where they are: +8 the code text, +138 the second hex-display byte,
/// +8427 the password-compare attribute. Texts are UTF-8, NUL-terminated.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 8429)]
public unsafe struct SPrdSdSy_Data
{
        /// <summary>
        /// Buffer lengths in bytes. Each fixed buffer below takes exactly this many bytes, so
        /// changing one moves the end of that buffer and must be checked against the next
        /// FieldOffset.
        /// </summary>
        public const int CODE_SIZE = 130;
        public const int NAME_SIZE = 256;
        public const int UNIT_SIZE = 64;
        public const int LOCKCODE_SIZE = 16;
        public const int INFO_SIZE = 2048;
        public const int LIST_SIZE = 5500;
        public const int UNLOCK_MAX = 32;

        [FieldOffset(0)] public int nChangeFlg;
        [FieldOffset(4)] public ushort nZokusei;
        [FieldOffset(6)] public byte byDecimal;
        [FieldOffset(7)] public byte byHexFlg;
        /// <summary>
        /// Declared as sbyte, unlike the byte text buffers. The definition loader writes it through
        /// the raw address entry + 8 rather than through this field.
        /// </summary>
        [FieldOffset(8)] public fixed sbyte szCode[CODE_SIZE];
        [FieldOffset(138)] public byte byHexDispFlg;
        [FieldOffset(139)] public ushort nDataFormat;
        [FieldOffset(141)] public double dFuncDefaultVal;
        [FieldOffset(149)] public double dFuncDefaultVal_JP;
        [FieldOffset(157)] public double dFuncDefaultVal_JE;
        [FieldOffset(165)] public double dFuncDefaultVal_CN;
        [FieldOffset(173)] public double dFuncDefaultVal_EN;
        [FieldOffset(181)] public double dFuncDefaultVal_UX;
        [FieldOffset(189)] public double dFuncDefaultVal_Mitavik;
        [FieldOffset(197)] public double dFuncDefaultVal_max;
        [FieldOffset(205)] public double dFuncDefaultVal_min;
        [FieldOffset(213)] public double dFuncDisplayStep;
        [FieldOffset(221)] public double dFuncValue;
        [FieldOffset(229)] public double dFuncValue_CSV;
        [FieldOffset(237)] public double dFuncReadvalue;
        [FieldOffset(245)] public double dComparisonValue;
        /// <summary>
        /// The display, run-change, read-only and print flags are signed bytes. The loader fills
        /// them through (sbyte) casts of parsed integers.
        /// </summary>
        [FieldOffset(253)] public sbyte byDispFlg;
        [FieldOffset(254)] public sbyte byNoChangableWhileDrivingFlg;
        [FieldOffset(255)] public sbyte byReadOnlyFlg;
        [FieldOffset(256)] public sbyte byPrintFlg;
        [FieldOffset(257)] public byte byDataCopy;
        [FieldOffset(258)] public byte byCancelBitArray;
        [FieldOffset(259)] public byte byUserDefineBitArray;
        [FieldOffset(260)] public byte byErrorFlg;
        [FieldOffset(261)] public byte byCommunicationFlg;
        [FieldOffset(262)] public byte byZokuseiReadFlg;
        [FieldOffset(263)] public byte byTuningFlg;
        [FieldOffset(264)] public byte byLockedFlg;
        [FieldOffset(265)] public byte byComparisonFlg;
        [FieldOffset(266)] public byte byPWZokuseiFlg;
        [FieldOffset(267)] public byte nOperationCode;
        [FieldOffset(268)] public int nErrorCode;
        [FieldOffset(272)] public int nEditTypeFlg;
        [FieldOffset(276)] public int nListNum;
        [FieldOffset(280)] public int nNumOfUnlockValue;
        [FieldOffset(284)] public short nSecret;
        /// <summary>
        /// Holds up to UNLOCK_MAX values, counted by nNumOfUnlockValue. The buffer is 32 × 8 = 256
        /// bytes, so 286 + 256 = 542, which is where szName starts.
        /// </summary>
        [FieldOffset(286)] public fixed double dLockedBuf[UNLOCK_MAX];
        [FieldOffset(542)] public fixed byte szName[NAME_SIZE];
        [FieldOffset(798)] public fixed byte szUnit[UNIT_SIZE];
        [FieldOffset(862)] public fixed byte szLockCode[LOCKCODE_SIZE];
        [FieldOffset(878)] public fixed byte szInfomation[INFO_SIZE];
        /// <summary>
        /// The list buffer runs 2926 + 5500 = 8426 bytes, so it stays clear of byPWCompZokuseiFlg
        /// at 8427.
        /// </summary>
        [FieldOffset(2926)] public fixed byte szListContents[LIST_SIZE];
        /// <summary>
        /// The last named field sits at 8427, inside the 8429-byte entry size that ENTRY_SIZE
        /// repeats for table arithmetic.
        /// </summary>
        [FieldOffset(8427)] public byte byPWCompZokuseiFlg;
}

/// <summary>
/// Header of the whole parameter set. The block allocated for it is SIZE bytes: the header in
/// [0,6957), then three tables of 5000 SPrdSdSy_Data: not in the comparison target at 6957, not
/// in this set (origin) at 42151961, and this set's own codes at 84296961.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public unsafe struct SPrdPara_Data
{
        /// <summary>
        /// Total bytes allocated for one parameter set. It equals OFFSET_ALL + MAX_FUNCCODE ×
        /// ENTRY_SIZE = 84296961 + 5000 × 8429, so the own-code table ends exactly at the end of
        /// the block.
        /// </summary>
        public const uint SIZE = 126441961u;
        public const int MAX_FUNCCODE = 5000;
        public const int ENTRY_SIZE = 8429;
        /// <summary>
        /// Table start offsets. Each table spans 5000 × 8429 = 42,145,000 bytes. For example,
        /// 42151961 + 42,145,000 = 84296961, which is where the own-code table begins.
        /// </summary>
        public const int OFFSET_TARGET_NOT_EXIST = 6957;
        public const int OFFSET_ORIGIN_NOT_EXIST = 42151961;
        public const int OFFSET_ALL = 84296961;
        /// <summary>
        /// Lies inside the header range [0, 6957). The collection places its NotFoundFuncCodeList
        /// here, so the not-found count lives in the same native block as the header.
        /// </summary>
        public const int OFFSET_NOTFOUND_LIST = 6900;
        public const int CMP_NAME_SIZE = 80;

        /// <summary>
        /// The header fields use packed explicit offsets, with ints at odd positions such as 31 and
        /// 35. They must only be reached through these fields or the same raw offsets.
        /// </summary>
        [FieldOffset(0)] public int nModelCode;
        [FieldOffset(4)] public int nRegion;
        [FieldOffset(8)] public double dMaxFrequency;
        [FieldOffset(16)] public double dCapacity;
        [FieldOffset(24)] public ushort nKisyuCode;
        [FieldOffset(26)] public ushort nVoltage;
        [FieldOffset(28)] public ushort nCapacity;
        [FieldOffset(30)] public byte byCopyMode;
        [FieldOffset(31)] public int nSizeAllFuncCode;
        [FieldOffset(35)] public int nSizeUsualFuncCode;
        [FieldOffset(39)] public int nSizeSecretFuncCode;
        [FieldOffset(43)] public int nSizeSpecialFuncCode;
        [FieldOffset(47)] public int nUserCancelFlg;
        [FieldOffset(51)] public int nSizeAllCommData;
        [FieldOffset(55)] public int nSizeEndCommData;
        [FieldOffset(59)] public int nCountryCode;
        [FieldOffset(63)] public int nTreeSelectedIdx;
        [FieldOffset(67)] public int nNumOfFuncCode_init;
        [FieldOffset(71)] public int nNumOfFuncCode_TargetNotExist;
        [FieldOffset(75)] public int nNumOfFuncCode_OriginNotExist;
        [FieldOffset(79)] public int nFunctionKind;
        /// <summary>比較したインバータの名前 (接続一覧の表示、UTF-8)</summary>
        [FieldOffset(83)] public fixed byte szCmpInverterName[CMP_NAME_SIZE];
}

/// <summary>データフォーマット変換オブジェクト (12 bytes, opaque; only stored and released)</summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
public struct CDataFormatFacade
{
}

/// <summary>インポート時に見つからなかったファンクションコードの一覧 (count; the entries are kept managed)</summary>
[StructLayout(LayoutKind.Sequential)]
public struct NotFoundFuncCodeList
{
        /// <summary>
        /// Number of not-found entries. The collection rewrites it to the length of its managed
        /// list each time that list is cleared or added to.
        /// </summary>
        public int _allSum;
}
