/*
 * Loads per-model trace definitions into SettingInfo. The model count and the InvInfo list come
 * from the loader ini in the application directory. Each later read* method then allocates one
 * definition object per model, stores it both in its own array and in that model's m_kisyuInfo,
 * and fills it from the model file that PrdAdaptor resolves by model index. readInvInfo has to run
 * first, because the other readers size their arrays from m_nNumofKisyuInf and index m_invInfo.
 * The analog, real-time and trace-back readers pass the file name to setter methods as a native
 * ANSI string, while the digital reader parses the ini keys itself.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace WaveTraceData__CS
{
	/// <summary>
	/// 機種情報（XLoader.ini）と機種ファイルのトレース定義の読み込み
	/// </summary>
	public partial class SettingInfo
	{
		private const string DigitalSection = "DIGITALINF";

		private const string TBMDigitalSection = "TBMDIGITALINF";

		private const string DigitalKey = "Digital";

		private static string LoaderIniPath
		{
			get { return Path.Combine(Utility.GetApplicationDirectoryPath(), InvInfo.LoaderIni); }
		}

		/// <summary>
		/// A missing key and non-numeric text both give 0, so a missing count makes the caller's
		/// loop run zero times.
		/// </summary>
		private static int ReadInt(string file, string section, string key)
		{
			int value;
			return int.TryParse(Utility.ReadStringFromIniFile(file, section, key), out value) ? value : 0;
		}

		/// <summary>機種ファイル名を sbyte* にして処理を呼ぶ</summary>
		private unsafe void WithModelFile(int kisyu, Action<IntPtr> action)
		{
			// The unmanaged ANSI copy lives only while action runs, and the finally frees it even
			// if action throws, so a callback must not keep the pointer.
			IntPtr fileName = Marshal.StringToHGlobalAnsi(PrdAdaptor.GetFileNameByKisyuCode(kisyu));
			try
			{
				action(fileName);
			}
			finally
			{
				Marshal.FreeHGlobal(fileName);
			}
		}

		/// <summary>XLoader.ini [KISYUINF] の機種情報を読み込む</summary>
		public unsafe void readInvInfo()
		{
			int count = ReadInt(LoaderIniPath, InvInfo.Section, InvInfo.KeyHead + "Count");
			m_invInfo = new InvInfo[count];
			for (int i = 0; i < count; i++)
			{
				m_invInfo[i] = new InvInfo(&i);
			}
			m_nNumofKisyuInf = count;
		}

		/// <summary>アナログ信号の定義（機種ファイル [ANALOGUEINF]、トレースバックは [TBMANALOGUEINF]）</summary>
		public unsafe void readAnalogSourceInfo(TraceMode mode)
		{
			m_stAnalogueInf = new ANALOGUEINF[m_nNumofKisyuInf];
			string section = (mode == TraceMode.TBM) ? TBMAnalogSection : AnalogSection;
			for (int i = 0; i < m_nNumofKisyuInf; i++)
			{
				ANALOGUEINF analog = new ANALOGUEINF();
				m_stAnalogueInf[i] = analog;
				m_invInfo[i].m_kisyuInfo.pstAnalogInf = analog;
				WithModelFile(i, file =>
				{
					// The count from the file is clamped to the fixed item array, so it never runs
					// past astAnalogItem. For example, Analog=20 with a 16-slot array passes 16.
					int count = Math.Min(ReadInt(new string((sbyte*)file), section, AnalogKey), analog.astAnalogItem.Length);
					setAnalogSourceInfo(analog, (sbyte*)file, &count, mode);
				});
			}
		}

		/// <summary>
		/// デジタル信号の定義（機種ファイル [DIGITALINF]、トレースバックは [TBMDIGITALINF]）。
		/// Digital=ブロック数、Digital{b}_Name、Digital{b}_NumofItem、
		/// Digital{b}_{i}_Name/_FncKind/_FncNo/_FileNo/_BitPosi。
		/// </summary>
		public void readDigitalSourceInfo(TraceMode mode)
		{
			m_stDigitalInf = new DIGITALINF[m_nNumofKisyuInf];
			string section = (mode == TraceMode.TBM) ? TBMDigitalSection : DigitalSection;
			for (int i = 0; i < m_nNumofKisyuInf; i++)
			{
				DIGITALINF digital = new DIGITALINF();
				m_stDigitalInf[i] = digital;
				m_invInfo[i].m_kisyuInfo.pstDigitalInf = digital;
				string file = PrdAdaptor.GetFileNameByKisyuCode(i);
				// Blocks are clamped to astDigitalBlock the same way, and a missing or non-numeric
				// count leaves the model with no blocks.
				digital.nNumofBlock = Math.Min(ReadInt(file, section, DigitalKey), digital.astDigitalBlock.Length);
				for (int b = 0; b < digital.nNumofBlock; b++)
				{
					DIGITALBLOCK block = digital.astDigitalBlock[b];
					// Keys are built by position. For example, block 1, item 2 reads
					// "Digital1_2_Name", "Digital1_2_FncKind" and so on.
					string blockKey = DigitalKey + b.ToString() + "_";
					block.szBlockName = Utility.ReadStringFromIniFile(file, section, blockKey + "Name");
					block.nNumofItem = Math.Min(ReadInt(file, section, blockKey + "NumofItem"), block.astDigitaItem.Length);
					for (int n = 0; n < block.nNumofItem; n++)
					{
						DIGITALITEM item = block.astDigitaItem[n];
						string itemKey = blockKey + n.ToString() + "_";
						// The item records its own slot position, which is independent of anything
						// in the file.
						item.byIndex = (byte)n;
						item.szName = Utility.ReadStringFromIniFile(file, section, itemKey + "Name");
						// FncKind is text such as "F", converted by GetAnalogAddress; an unknown
						// or empty value gives 0. The byte casts here and below keep only the low
						// 8 bits of each number.
						item.byFuncCodeKind = (byte)GetAnalogAddress(Utility.ReadStringFromIniFile(file, section, itemKey + "FncKind"));
						item.byFuncCodeNo = (byte)ReadInt(file, section, itemKey + "FncNo");
						item.byFileNo = (byte)ReadInt(file, section, itemKey + "FileNo");
						item.byBitPosi = (byte)ReadInt(file, section, itemKey + "BitPosi");
					}
				}
			}
		}

		/// <summary>
		/// 機種に依らない最大データ数・最大プリトリガ数（XLoader.ini の [REALTIMEINF] など）
		/// </summary>
		public void ReadTraceInfo(TraceMode mode)
		{
			string section, key;
			// Any mode other than HIM or TBM uses the real-time section and key.
			switch (mode)
			{
				case TraceMode.HIM:
					section = HIMTraceSection;
					key = HIMTraceKey;
					break;
				case TraceMode.TBM:
					section = TBMTraceSection;
					key = TBMTraceKey;
					break;
				default:
					section = RTMTraceSection;
					key = RTMTraceKey;
					break;
			}
			// These limits come from the loader ini, not from a model file, so they are shared by
			// all models. A missing key gives 0.
			m_stTraceInf.nNumOfMaxData = ReadInt(LoaderIniPath, section, key + "_NumofMaxData");
			m_stTraceInf.nNumOfMaxPreTrgData = ReadInt(LoaderIniPath, section, key + "_NumofMaxPreTrigData");
		}

		/// <summary>機種ごとのトレース数値情報（機種ファイル）</summary>
		public unsafe void readRealTimeTraceInfo(TraceMode mode)
		{
			m_stRealTimeInf = new REALTIMEINF[m_nNumofKisyuInf];
			for (int i = 0; i < m_nNumofKisyuInf; i++)
			{
				REALTIMEINF trace = new REALTIMEINF();
				m_stRealTimeInf[i] = trace;
				m_invInfo[i].m_kisyuInfo.pstRealtimeInf = trace;
				WithModelFile(i, file => setRealTimeTraceInfo(trace, (sbyte*)file, mode));
			}
		}

		/// <summary>機種ごとのトレースバックバンク項目（機種ファイル [TRACEBACKBANKINF]）</summary>
		public unsafe void readTraceBackBankSetting()
		{
			m_stTraceBackBankInfo = new TRACE_BACK_BANK_INFO[m_nNumofKisyuInf];
			for (int i = 0; i < m_nNumofKisyuInf; i++)
			{
				TRACE_BACK_BANK_INFO info = new TRACE_BACK_BANK_INFO();
				m_stTraceBackBankInfo[i] = info;
				m_invInfo[i].m_kisyuInfo.pstTraceBackBankInfo = info;
				WithModelFile(i, file => setTraceBackBankInfo(info, (sbyte*)file));
			}
		}

		/// <summary>機能コードの頭文字（"F" など）を区分番号にする。不明・空は 0。</summary>
		public int GetAnalogAddress(string fncKind)
		{
			byte addressH = 0;
			PrdParaFuncCode.GetAddressH(fncKind, ref addressH);
			return addressH;
		}

		/// <summary>
		/// 取り込んだカスタマイズ拡張波形定義が指定機種のものか。機種 0xFF は機種を問わない。
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool isMatchCstmzRtmWaveKisyu(byte byKisyuCode, byte byGenerationCode)
		{
			// The 0xFF wildcard accepts any generation as well as any model.
			if (byKisyuCode == byte.MaxValue)
			{
				return true;
			}
			return m_byCstmzKisyuCode == byKisyuCode && m_byCstmzGenerationCode == byGenerationCode;
		}
	}
}
