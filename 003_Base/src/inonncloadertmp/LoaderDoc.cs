/*
 * Wraps native trace structures in managed objects and forwards trace operations to native
 * functions on Module1. Each Wrap class allocates one block through Module1.New in its constructor
 * and reads and writes its fields at fixed byte offsets. Dispose releases the block through
 * Module1.delete and then nulls the pointer. WrapTraceCommand creates a WrapLTRS and a
 * WrapTraceBackBankReadInfo and writes their addresses into its own block, so native code that
 * receives the command pointer can reach both. TrgAdaptor passes that pointer to Module1 through
 * SendCommand, IsTraceStart, ReadTraceInfo and similar methods, and turns native int results into
 * bool by comparing them with zero.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Xml.Serialization;
using inonncloadertmp;

namespace inonncloadertmp
{
	/// <summary>
	/// Owns one LTRSMEMTBL block for the life of the object; this class gives no field accessors
	/// and exposes the block only as a raw pointer.
	/// </summary>
	public class WrapLTRS : IDisposable
	{
		public unsafe WrapLTRS()
		{
			this.data = (LTRSMEMTBL*)Module1.New((uint)sizeof(LTRSMEMTBL));
		}

		/// <summary>
		/// Returns the stored pointer itself, so it is null after Dispose and must not be kept past
		/// the owner's lifetime.
		/// </summary>
		public unsafe LTRSMEMTBL* GetReference()
		{
			LTRSMEMTBL* result = this.data;
			return result;
		}

		private unsafe void Free()
		{
			// Deleting only a non-null pointer and then nulling the field means a repeated Free
			// skips Module1.delete on the second call.
			LTRSMEMTBL* ptr = this.data;
			bool flag = ptr != null;
			if (flag)
			{
				Module1.delete((void*)ptr);
			}
			this.data = (LTRSMEMTBL*)null;
		}

		private void Destroy()
		{
			this.Free();
		}

		/// <summary>
		/// Both branches end in Free, so the disposing and non-disposing paths release the same
		/// block; the flag only decides whether the call goes through Destroy.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
			else
			{
				this.Free();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Dispose(true) has already released the block, so finalization has nothing further to
			// do for this object.
			GC.SuppressFinalize(this);
		}

		private unsafe LTRSMEMTBL* data;

	}//WrapLTRS

	/// <summary>
	/// Maps a stTRACE_BACK_BANK_READ_INFO block by offsets: a short at 0, bytes at 2 and 3, an int
	/// count at 4, then arrays from 8, 263, 518 and 1028, an int at 3068 and bank bytes from 3072.
	/// The gaps between array starts leave 255 slots each, e.g. 263 - 8 = 255 bytes and (3068 -
	/// 1028) / 8 = 255 doubles.
	/// </summary>
	public class WrapTraceBackBankReadInfo : IDisposable
	{
		public unsafe WrapTraceBackBankReadInfo()
		{
			this.data = (stTRACE_BACK_BANK_READ_INFO*)Module1.New((uint)sizeof(stTRACE_BACK_BANK_READ_INFO));
		}

		public unsafe stTRACE_BACK_BANK_READ_INFO* GetReference()
		{
			stTRACE_BACK_BANK_READ_INFO* result = this.data;
			return result;
		}

		/// <summary>
		/// Write-only; the short occupies the first two bytes of the block.
		/// </summary>
		public unsafe short BankNo
		{
			set
			{
				*(short*)this.data = value;
			}
		}

		public unsafe byte FuncKind_BankNo
		{
			set
			{
				*((byte*)this.data + 2) = value;
			}
		}

		public unsafe byte FuncNo_BankNo
		{
			set
			{
				*((byte*)this.data + 3) = value;
			}
		}

		/// <summary>
		/// Int at byte 4, directly after the two single-byte fields at 2 and 3.
		/// </summary>
		public unsafe int MaxItem
		{
			get
			{
				return *(int*)((byte*)this.data + 4);
			}
			set
			{
				*(int*)((byte*)this.data + 4) = value;
			}
		}

		/// <summary>
		/// Byte i of the area at offset 8; there is no bounds check, and an i of 255 or more lands
		/// in the FuncNo area that starts at 263.
		/// </summary>
		[SpecialName]
		public unsafe byte get_FuncKind_Items(int i)
		{
			return *((byte*)this.data + 8 + i);
		}

		[SpecialName]
		public unsafe void set_FuncKind_Items(int i, byte value)
		{
			*((byte*)this.data + 8 + i) = value;
		}

		[SpecialName]
		public unsafe byte get_FuncNo_Items(int i)
		{
			return *((byte*)this.data + 263 + i);
		}

		[SpecialName]
		public unsafe void set_FuncNo_Items(int i, byte value)
		{
			*((byte*)this.data + 263 + i) = value;
		}

		/// <summary>
		/// The byte is widened to a short and stored in two-byte slots from 518, so i = 2 writes
		/// offset 522; this class has no matching getter.
		/// </summary>
		[SpecialName]
		public unsafe void set_DataFormatNo_Items(int i, byte value)
		{
			*(short*)((byte*)this.data + 518 + i * 2) = value;
		}

		/// <summary>
		/// Bank bytes start at 3072, right after the four-byte K82Setting value.
		/// </summary>
		[SpecialName]
		public unsafe byte get_Bank_Items(int i)
		{
			return *((byte*)this.data + 3072 + i);
		}

		[SpecialName]
		public unsafe void set_Bank_Items(int i, byte value)
		{
			*((byte*)this.data + 3072 + i) = value;
		}

		/// <summary>
		/// Read-only double indexer named RecData; slot i is at 1028 + 8 * i, so i = 3 reads offset
		/// 1052.
		/// </summary>
		[IndexerName("RecData")]
		public unsafe double this[int i]
		{
			get
			{
				return *(double*)((byte*)this.data + 1028 + i * 8);
			}
		}

		/// <summary>
		/// Read-only int at 3068, between the end of the RecData doubles and the bank bytes.
		/// </summary>
		public unsafe int K82Setting
		{
			get
			{
				return *(int*)((byte*)this.data + 3068);
			}
		}

		/// <summary>
		/// Same release pattern as WrapLTRS: either branch ends in Free, which nulls the pointer
		/// after deleting it.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
			else
			{
				this.Free();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe void Free()
		{
			stTRACE_BACK_BANK_READ_INFO* ptr = this.data;
			bool flag = ptr != null;
			if (flag)
			{
				Module1.delete((void*)ptr);
			}
			this.data = (stTRACE_BACK_BANK_READ_INFO*)null;
		}

		private void Destroy()
		{
			this.Free();
		}

		private unsafe stTRACE_BACK_BANK_READ_INFO* data;
	}//WrapTraceBackBankReadInfo

	/// <summary>
	/// Owns the stTRACECOMMANDPRM block that is handed to native command functions, together with
	/// the two wrappers whose addresses it embeds; its properties map fixed offsets from 0, the
	/// command type, up to 694, the bit shifts.
	/// </summary>
	public class WrapTraceCommand : IDisposable
	{
		/// <summary>
		/// コマンド領域、LTRS、トレースバックバンク読込情報を確保する。アドレスは 2GiB 未満で、
		/// int のオフセット 244（LTRS）と 240（バンク読込情報）に置く。
		/// </summary>
		public unsafe WrapTraceCommand(TraceMode mode, string invName)
		{
			this.data = (stTRACECOMMANDPRM*)Module1.New((uint)sizeof(stTRACECOMMANDPRM));
			this.ltrs = new WrapLTRS();
			this.traceBackBankReadInfo = new WrapTraceBackBankReadInfo();
			this.data->pLTRS = (int)this.ltrs.GetReference();
			this.data->pTraceBackBankReadInfo = (int)this.traceBackBankReadInfo.GetReference();
			// HIM maps to Histrical (0), TBM to TraceBack (2), and every other mode to RealTime
			// (1).
			this.TraceType = mode == TraceMode.HIM ? Trace.Histrical : (mode == TraceMode.TBM ? Trace.TraceBack : Trace.RealTime);
			// Defaults of 4 analog and 8 digital channels go into the block at offsets 212 and
			// 216; callers can overwrite them through these properties.
			this.NumberOfAnalog = 4;
			this.NumberOfDigital = 8;
		}

		/// <summary>
		/// アプリケーションフォルダ（末尾に区切り文字を含む）
		/// </summary>
		public unsafe string ApplicationDirectoryPath
		{
			get
			{
				// Converts the native byte buffer back through
				// Utility.UnmanagedStringA2ManagedString.
				return Utility.UnmanagedStringA2ManagedString(this.pathApplicationDirectory);
			}
			set
			{
				// Releases the previous buffer before the field is pointed at a new allocation.
				Module1.delete((void*)this.pathApplicationDirectory, 1u);
				// A null value is treated as an empty string; the text is encoded as UTF-8, so the
				// path C:\App\ gives 7 bytes and an 8-byte allocation.
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value ?? string.Empty);
				this.pathApplicationDirectory = (sbyte*)Module1.New((uint)bytes.Length + 1);
				// Copies exactly bytes.Length bytes into the start of the new buffer.
				Marshal.Copy(bytes, 0, (IntPtr)this.pathApplicationDirectory, bytes.Length);
			}
		}

		public unsafe stTRACECOMMANDPRM* GetReference()
		{
			stTRACECOMMANDPRM* result = this.data;
			return result;
		}

		/// <summary>
		/// Reads the LTRS address back from offset 244 of the command block, where the constructor
		/// stored it, rather than from the ltrs field.
		/// </summary>
		public unsafe LTRSMEMTBL* GetLTRSReference()
		{
			return *(LTRSMEMTBL**)((byte*)this.data + 244);
		}

		/// <summary>
		/// Write-only int at offset 0 of the block.
		/// </summary>
		public unsafe int CommandType
		{
			set
			{
				*(int*)this.data = value;
			}
		}

		/// <summary>
		/// Int slot i at 4 + 4 * i; the RS485No area starts at 100, so 24 slots fit before it, e.g.
		/// i = 23 reads offset 96.
		/// </summary>
		[SpecialName]
		public unsafe int get_CommunicationID(int i)
		{
			return *(int*)((byte*)this.data + 4 + i * 4);
		}

		[SpecialName]
		public unsafe void set_CommunicationID(int i, int value)
		{
			*(int*)((byte*)this.data + 4 + i * 4) = value;
		}

		/// <summary>
		/// Ints from 100 up to TargetInverterType at 196, which is 24 slots; i = 1 uses offset 104.
		/// </summary>
		[SpecialName]
		public unsafe int get_RS485No(int i)
		{
			return *(int*)((byte*)this.data + 100 + i * 4);
		}

		[SpecialName]
		public unsafe void set_RS485No(int i, int value)
		{
			*(int*)((byte*)this.data + 100 + i * 4) = value;
		}

		public unsafe int TargetInverterType
		{
			get
			{
				return *(int*)((byte*)this.data + 196);
			}
		}

		/// <summary>
		/// Unsigned int at 200, directly after TargetInverterType.
		/// </summary>
		public unsafe uint MaxTraceBufferSize
		{
			get
			{
				return *(uint*)((byte*)this.data + 200);
			}
			set
			{
				*(uint*)((byte*)this.data + 200) = value;
			}
		}

		public unsafe int HistricalTraceInverterIndex
		{
			get
			{
				return *(int*)((byte*)this.data + 204);
			}
		}

		public unsafe int HistricalTraceMaxSizePerCh
		{
			get
			{
				return *(int*)((byte*)this.data + 204);
			}
		}

		public unsafe int NumberOfAnalog
		{
			get
			{
				return *(int*)((byte*)this.data + 212);
			}
			set
			{
				*(int*)((byte*)this.data + 212) = value;
			}
		}

		public unsafe int NumberOfDigital
		{
			get
			{
				return *(int*)((byte*)this.data + 216);
			}
			set
			{
				*(int*)((byte*)this.data + 216) = value;
			}
		}

		public unsafe int NumberOfRS485No
		{
			get
			{
				return *(int*)((byte*)this.data + 220);
			}
			set
			{
				*(int*)((byte*)this.data + 220) = value;
			}
		}

		public unsafe int RS485ReferenceIndex
		{
			get
			{
				return *(int*)((byte*)this.data + 224);
			}
		}

		/// <summary>
		/// Int at 236; the constructor sets it from TraceMode, and the nested Trace class names its
		/// values.
		/// </summary>
		public unsafe int TraceType
		{
			get
			{
				return *(int*)((byte*)this.data + 236);
			}
			set
			{
				*(int*)((byte*)this.data + 236) = value;
			}
		}

		public WrapLTRS LTRS
		{
			get
			{
				return this.ltrs;
			}
		}

		public WrapTraceBackBankReadInfo TraceBackBankReadInfo
		{
			get
			{
				return this.traceBackBankReadInfo;
			}
		}

		/// <summary>
		/// Stored as the int 1 or 0; the getter is true only for exactly 1, so any other nonzero
		/// value written by native code reads as false.
		/// </summary>
		public unsafe bool IsAutoTrace
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return *(int*)((byte*)this.data + 248) == 1;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				*(int*)((byte*)this.data + 248) = (value ? 1 : 0);
			}
		}

		/// <summary>
		/// Uses the same 1/0 encoding as IsAutoTrace, at offset 252.
		/// </summary>
		public unsafe bool IsBufferFull
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return *(int*)((byte*)this.data + 252) == 1;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				*(int*)((byte*)this.data + 252) = (value ? 1 : 0);
			}
		}

		/// <summary>
		/// Read-only ushort at 256; the doubles that follow begin at 258, which is not a multiple
		/// of 8.
		/// </summary>
		public unsafe ushort STR
		{
			get
			{
				return *(ushort*)((byte*)this.data + 256);
			}
		}

		/// <summary>
		/// Doubles at 258 + 8 * i up to the ushort at 322, which is 64 bytes or 8 slots; i = 7 uses
		/// offset 314.
		/// </summary>
		[SpecialName]
		public unsafe double get_ActualMaxFrequency(int i)
		{
			return *(double*)((byte*)this.data + 258 + i * 8);
		}

		[SpecialName]
		public unsafe void set_ActualMaxFrequency(int i, double value)
		{
			*(double*)((byte*)this.data + 258 + i * 8) = value;
		}

		/// <summary>
		/// Packed fields: a ushort at 322, then single bytes at 324 and 325.
		/// </summary>
		public unsafe ushort MaxFrequencyFormat
		{
			get
			{
				return *(ushort*)((byte*)this.data + 322);
			}
		}

		public unsafe byte MaxFrequencyCode
		{
			get
			{
				return *((byte*)this.data + 324);
			}
		}

		public unsafe byte MaxFrequencyNo
		{
			get
			{
				return *((byte*)this.data + 325);
			}
		}

		/// <summary>
		/// Read-only shorts from 326 up to the ChType area at 550, which is 112 slots.
		/// </summary>
		[SpecialName]
		public unsafe short get_DataFormats(int i)
		{
			return *(short*)((byte*)this.data + 326 + i * 2);
		}

		/// <summary>
		/// Shorts from 550 up to 598, which is 24 slots; i = 1 uses offset 552.
		/// </summary>
		[SpecialName]
		public unsafe short get_ChType(int i)
		{
			return *(short*)((byte*)this.data + 550 + i * 2);
		}

		[SpecialName]
		public unsafe void set_ChType(int i, short value)
		{
			*(short*)((byte*)this.data + 550 + i * 2) = value;
		}

		/// <summary>
		/// Bytes from 598; the FuncCodeNumber area at 622 leaves 24 slots, and FuncCodeNumber in
		/// turn has 24 before 646.
		/// </summary>
		[SpecialName]
		public unsafe byte get_FuncCodeAddress(int i)
		{
			return *((byte*)this.data + 598 + i);
		}

		[SpecialName]
		public unsafe void set_FuncCodeAddress(int i, byte value)
		{
			*((byte*)this.data + 598 + i) = value;
		}

		[SpecialName]
		public unsafe byte get_FuncCodeNumber(int i)
		{
			return *((byte*)this.data + 622 + i);
		}

		[SpecialName]
		public unsafe void set_FuncCodeNumber(int i, byte value)
		{
			*((byte*)this.data + 622 + i) = value;
		}

		/// <summary>
		/// Bytes from 646; the next field, TraceBackBank, is at 676.
		/// </summary>
		[SpecialName]
		public unsafe byte get_FuncCodeBitPosition(int i)
		{
			return *((byte*)this.data + 646 + i);
		}

		[SpecialName]
		public unsafe void set_FuncCodeBitPosition(int i, byte value)
		{
			*((byte*)this.data + 646 + i) = value;
		}

		/// <summary>
		/// Write-only short at 676.
		/// </summary>
		public unsafe short TraceBackBank
		{
			set
			{
				*(short*)((byte*)this.data + 676) = value;
			}
		}

		/// <summary>
		/// Ushorts from 678 up to the BitShift bytes at 694, which is 8 slots.
		/// </summary>
		[SpecialName]
		public unsafe ushort get_BitMask(int i)
		{
			return *(ushort*)((byte*)this.data + 678 + i * 2);
		}

		[SpecialName]
		public unsafe void set_BitMask(int i, ushort value)
		{
			*(ushort*)((byte*)this.data + 678 + i * 2) = value;
		}

		/// <summary>
		/// Indexer named BitShift over signed bytes from 694, so a stored shift can be negative.
		/// </summary>
		[IndexerName("BitShift")]
		public unsafe sbyte this[int i]
		{
			get
			{
				return *((sbyte*)this.data + 694 + i);
			}
			set
			{
				*((sbyte*)this.data + 694 + i) = value;
			}
		}

		/// <summary>
		/// Int at 208, just before NumberOfAnalog at 212.
		/// </summary>
		public unsafe int HistNumOfMaxData
		{
			get
			{
				return *(int*)((byte*)this.data + 208);
			}
			set
			{
				*(int*)((byte*)this.data + 208) = value;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
			else
			{
				this.Free();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe void Free()
		{
			stTRACECOMMANDPRM* ptr2 = this.data;
			bool flag4 = ptr2 != null;
			if (flag4)
			{
				// The block is released with an explicit size of 706, and the path buffer with 1,
				// the same size the path setter passes.
				Module1.delete((void*)ptr2, 706u);
				this.data = (stTRACECOMMANDPRM*)null;
			}
			// Each pointer is nulled after its delete, so a second Dispose skips both releases.
			sbyte* ptr = this.pathApplicationDirectory;
			bool flag3 = ptr != null;
			if (flag3)
			{
				Module1.delete((void*)ptr, 1u);
				this.pathApplicationDirectory = (sbyte*)null;
			}
		}

		private void Destroy()
		{
			this.Free();
		}

		private WrapLTRS ltrs;

		private WrapTraceBackBankReadInfo traceBackBankReadInfo;

		private unsafe sbyte* pathApplicationDirectory;

		/// <summary>
		/// Public raw pointer to the command block; it holds the same value that GetReference
		/// returns and is nulled by Free.
		/// </summary>
		public unsafe stTRACECOMMANDPRM* data;

		/// <summary>
		/// Named command codes from 0 to 6.
		/// </summary>
		public class Type
		{
			public const int Stop = 0;
			public const int Write = 1;
			public const int On = 2;
			public const int Start = 3;
			public const int ForcedTermination = 4;
			public const int Read = 5;
			public const int TraceBackBankWrite = 6;
		}

		/// <summary>
		/// Trace kinds stored in TraceType; the constructor chooses among 0, 1 and 2, and never
		/// sets ReHistrical (3).
		/// </summary>
		public class Trace
		{
			public const int Histrical = 0;
			public const int RealTime = 1;
			public const int TraceBack = 2;
			public const int ReHistrical = 3;
		}
	}

	public partial class TrgAdaptor
	{
		/// <summary>
		/// Static, so it needs no adaptor; waits through Module1.Sleep(100u), then calls TrgInit
		/// and EndThread in that order.
		/// </summary>
		static public void EndTraceThread()
		{
			Module1.Sleep(100u);
			Module1.TrgInit();
			Module1.EndThread();
		}

		/// <summary>
		/// Starts with id and code at -1 and marked closed; the three data objects are stored as
		/// given, with no null check.
		/// </summary>
		public TrgAdaptor(WrapTraceData data, WrapTraceDigitalDataArea digitalDataArea, WrapTraceDigitalGritchArea digitalGritchArea)
		{
			this.id = -1;
			this.code = -1;
			this.isOpen = false;
			this.data = data;
			this.digitalDataArea = digitalDataArea;
			this.digitalGritchArea = digitalGritchArea;
		}

		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		/// <summary>
		/// Read-only; Open(int) is the only member here that changes it.
		/// </summary>
		public int Code
		{
			get
			{
				return this.code;
			}
		}

		public bool IsOpen
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.isOpen;
			}
		}

		public void Open(int code)
		{
			// The code is recorded before Open() runs, so it is already set when that call starts.
			this.code = code;
			this.Open();
		}

		/// <summary>
		/// Leaves the fields at their defaults (0, false, null) instead of the -1 values that the
		/// public constructor sets.
		/// </summary>
		private TrgAdaptor()
		{
		}

		public unsafe void SetWaveInfForPrintMcnType(short nTraceType, sbyte* pszAmpType)
		{
			Module1.setWaveInfForPrintMcnType(nTraceType, pszAmpType);
		}

		public int deleteIDTraceArea_RTM(int nIDno, int nMonitorType)
		{
			int result = Module1.DeleteIDTraceArea_RTM(nIDno, nMonitorType);
			return result;
		}

		public int getBnkStsArea(uint ulMaxTraceBufferSize)
		{
			return Module1.GetBnkStsArea(ulMaxTraceBufferSize);
		}

		/// <summary>
		/// Passes the ID, the caller's buffer pointer and the size straight through and returns the
		/// native int unchanged.
		/// </summary>
		public unsafe int getTraceDataArea_RTM(int nIDno, tagTRC_DATA* pszIdMem, uint ulMaxTraceBufferSize)
		{
			int result = Module1.GetTraceDataArea_RTM(nIDno, pszIdMem, ulMaxTraceBufferSize);
			return result;
		}

		public unsafe ushort* GetBankBuff()
		{
			return Module1.getBankBuff();
		}

		public unsafe int trgDigitalMemSeparation_RTM(tagTRC_DATA* pstTRCDATA_AREA, int nCh, tagDGT_DATA* pstTRCDATA_D_AREA, tagGGT_DATA* pstTRCDATA_G_AREA)
		{
			int result = Module1.TrgDigitalMemSeparation_RTM(pstTRCDATA_AREA, nCh, pstTRCDATA_D_AREA, pstTRCDATA_G_AREA);
			return result;
		}

		public unsafe void SetWaveInfForPrintTimeStamp(short nTraceType, sbyte* pszTimeStamp)
		{
			Module1.setWaveInfForPrintTimeStamp(nTraceType, pszTimeStamp);
		}

		public unsafe void SetWaveInfForPrintFileName(short nTraceType, sbyte* pszFileName)
		{
			Module1.setWaveInfForPrintFileName(nTraceType, pszFileName);
		}

		public unsafe void SetWaveInfForPrintGraph(short nTraceType, sbyte* pszXTime, sbyte* pszSamplingTime, short* pnTriggerCondition, short* pnFilterCondition)
		{
			Module1.setWaveInfForPrintGraph(nTraceType, pszXTime, pszSamplingTime, pnTriggerCondition, pnFilterCondition);
		}

		public unsafe void SetWaveInfForPrintTrgInf_RTM(short nTraceType, short nCh, short bADType, int bTrg, short nTriggerCondition, short nFilterCondition, short nlpf, int bAndOr, short nPer, sbyte* nRealVal, sbyte* pszUnit)
		{
			Module1.setWaveInfForPrintTrgInf_RTM(nTraceType, nCh, bADType, bTrg, nTriggerCondition, nFilterCondition, nlpf, bAndOr, nPer, nRealVal, pszUnit);
		}

		/// <summary>
		/// Does nothing when the adaptor is not open; otherwise isOpen becomes true when
		/// TrgNetClose(id) returns 0 and false for any other result.
		/// </summary>
		public void Close()
		{
			bool flag = !this.isOpen;
			if (!flag)
			{
				bool flag2 = Module1.TrgNetClose(this.id) == 0;
				if (flag2)
				{
					this.isOpen = true;
				}
				else
				{
					this.isOpen = false;
				}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsRunningThread()
		{
			// Any nonzero native result counts as true.
			return Module1.IsRunningThread() != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetadaptorNmaxValtoINV(int nAmpNo, ushort* wNmax)
		{
			return Module1.TrgGetNmaxValtoINV(nAmpNo, wNmax) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetadaptorINVModel(int nAmpNo, sbyte* pszInverterType)
		{
			return Module1.TrgGetINVModel(nAmpNo, pszInverterType) != 0;
		}

		public int GetadaptorROMNo(int nAmpNo)
		{
			return Module1.TrgGetROMNo(nAmpNo);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SendCommand(WrapTraceCommand traceCommand)
		{
			// The command block also carries the LTRS and bank-read-info addresses set in the
			// WrapTraceCommand constructor; a nonzero native result means true.
			return Module1.MultiInvTraceCommand(traceCommand.GetReference()) != 0;
		}

		public void ResetOffRingBuffSts()
		{
			// Passes the fixed value 13 to ResetTriggerStatusBit.
			Module1.ResetTriggerStatusBit(13);
		}

		public void SetTraceStopFlg(int traceType)
		{
			// traceType is narrowed to short; in the default unchecked context, a value outside
			// the short range wraps, so 65536 becomes 0.
			Module1.setTraceStopFlg((short)traceType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ExistTraceThread()
		{
			return Module1.ExistThread() != 0;
		}

		public int GetTriggerStatus()
		{
			return Module1.GetTriggerStatus();
		}

		public ushort GetRealTimeTraceStatus()
		{
			return Module1.getStatus();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsTraceStart(WrapTraceCommand traceCommand, [MarshalAs(UnmanagedType.U1)] bool bInitial, [MarshalAs(UnmanagedType.U1)] bool bCancel)
		{
			// The native call already returns bool, so its result is passed back without
			// conversion, and both flags are forwarded unchanged.
			return Module1.IsTraceStart(traceCommand.GetReference(), bInitial, bCancel);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetHistricalSample(WrapTraceCommand traceCommand)
		{
			return Module1.GetHistricalSample(traceCommand.GetReference());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ReHistricalCommand(WrapTraceCommand traceCommand)
		{
			return Module1.ReHistricalCommand(traceCommand.GetReference());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ReadTraceInfo(WrapTraceCommand traceCommand)
		{
			return Module1.ReadTraceInfo(traceCommand.GetReference());
		}

		public unsafe void WriteSourceInf(short nATrgCh, short nDataType, float fTrgValue, short nATrgType, short nPreTrg, short* pnDTrgCh, short* pnDTrgType)
		{
			// Inserts the fixed values 0 after nATrgCh, 0 after nDataType and 9 after nPreTrg; the
			// digital trigger arrays are passed through as pointers.
			Module1.WriteSourceInf(nATrgCh, 0, nDataType, 0, fTrgValue, nATrgType, nPreTrg, 9, pnDTrgCh, pnDTrgType);
		}

		public void deleteBnkStsArea()
		{
			Module1.DeleteBnkStsArea();
		}

		/// <summary>
		/// Free has no body, so neither branch releases anything.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				this.Free();
			}
		}

		private void Free()
		{
		}

		private int id;

		private int code;

		private bool isOpen;

		private WrapTraceData data;

		private WrapTraceDigitalDataArea digitalDataArea;

		private WrapTraceDigitalGritchArea digitalGritchArea;

		public bool bInitial;

		private int idValue;
	}
}
