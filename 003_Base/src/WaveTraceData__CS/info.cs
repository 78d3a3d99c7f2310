/*
 * Holds per-model setting tables, indexed by kisyu code, that are read from INI files: analog
 * items, digital blocks, trace limits and trace-back bank items. It also appends entries from a
 * customized realtime waveform file onto the loaded analog and digital tables. The arrays
 * m_invInfo, m_stAnalogueInf, m_stDigitalInf and m_stRealTimeInf are used in parallel: a
 * code-based lookup indexes them directly, and a name-based lookup finds the m_invInfo slot whose
 * file name matches and then reads the other array at that same slot. MainDoc creates one
 * SettingInfo and calls readInvInfo on it at once, so the tables are loaded before any caller gets
 * the instance. The import result is a flag set in which bit 12 (4096) marks failure and the lower
 * bits mark warnings.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
namespace WaveTraceData__CS
{
	public partial class SettingInfo : IDisposable
	{
		/// <summary>
		/// Values 1, 2 and 4 are bits that can be ORed onto Succeeded, so 1|4 = 5 reports both an
		/// analog overflow and a model mismatch. Values from 4096 up have bit 12 set and count as
		/// failures. The Err names are aliases that share the same numbers.
		/// </summary>
		public enum CstmzRtmWaveInfoImportResult
		{
			Succeeded = 0,
			AnalogCountOver = 1,
			DigitalCountOver = 2,
			DifferenceInverter = 4,
			Failed = 4096,
			FileNotFound = 4097,
			FileReadFailed = 4098,
			ErrAnalogCountOver = AnalogCountOver,
			ErrDigitalCountOver = DigitalCountOver,
			ErrModelDifference = DifferenceInverter,
			ErrFileNotExists = FileNotFound,
			ErrImportFailed = FileReadFailed
		}

		/// <summary>
		/// DateTime.MinValue means no customized file is currently imported;
		/// isImportCstmzRtmWaveInfo tests for it.
		/// </summary>
		private DateTime m_dtCstmzRtmWaveInfoFile;

		private string m_strCstmzProjectName;

		/// <summary>
		/// byte.MaxValue means no kisyu has been taken from an imported file; the constructor sets
		/// it, and a failed import sets it again.
		/// </summary>
		private byte m_byCstmzKisyuCode;

		private byte m_byCstmzGenerationCode;

		/// <summary>
		/// Indexed by kisyu code; only indexes below m_nNumofKisyuInf are read by the code-based
		/// lookups.
		/// </summary>
		private InvInfo[] m_invInfo;

		private ANALOGUEINF[] m_stAnalogueInf;

		private DIGITALINF[] m_stDigitalInf;

		private REALTIMEINF[] m_stRealTimeInf;

		private TRACE_BACK_BANK_INFO[] m_stTraceBackBankInfo;

		/// <summary>
		/// Number of valid kisyu entries; every code-based lookup returns null for a code at or
		/// above this count.
		/// </summary>
		private int m_nNumofKisyuInf;

		/// <summary>
		/// Section and key names used in the INI files that the readers below read.
		/// </summary>
		private const string AnalogSection = "ANALOGUEINF";

		private const string TBMAnalogSection = "TBMANALOGUEINF";

		private const string AnalogKey = "Analog";

		private const string RTMTraceSection = "REALTIMEINF";

		private const string HIMTraceSection = "HISTORICALINF";

		private const string TBMTraceSection = "TRACEBACKINF";

		private const string RTMTraceKey = "RealtimeInf";

		private const string HIMTraceKey = "HistoricalInf";

		private const string TBMTraceKey = "TracebackInf";

		private const string SamplingSection = "SAMPLINGINF";

		private const string SamplingKey = "Sampling";

		private const string SamplingSectionRtm = "SAMPLINGINF_RTM";

		private readonly TRACEINF m_stTraceInf;

		/// <summary>
		/// Reads only entry 0, so it reports that entry's item capacity, not the number of items
		/// loaded; it is 0 when no tables exist.
		/// </summary>
		public int AnalogItemMaxNum
		{
			get
			{
				ANALOGUEINF[] stAnalogueInf = m_stAnalogueInf;
				if (stAnalogueInf != null && stAnalogueInf.Length >= 1)
				{
					return stAnalogueInf[0].astAnalogItem.Length;
				}
				return 0;
			}
		}

		public int DigitalBlockMaxNum
		{
			get
			{
				DIGITALINF[] stDigitalInf = m_stDigitalInf;
				if (stDigitalInf != null && stDigitalInf.Length >= 1)
				{
					return stDigitalInf[0].astDigitalBlock.Length;
				}
				return 0;
			}
		}

		public DateTime CstmzRtmWaveInfoFileTime => m_dtCstmzRtmWaveInfoFile;

		public string CstmzProjectName => m_strCstmzProjectName;

		public byte CstmzKisyuCode => m_byCstmzKisyuCode;

		public byte CstmzGenerationCode => m_byCstmzGenerationCode;

		/// <summary>
		/// Sets the same "nothing imported" values that a failed import restores.
		/// </summary>
		public SettingInfo()
		{
			m_nNumofKisyuInf = 0;
			m_stTraceInf = new TRACEINF();
			m_dtCstmzRtmWaveInfoFile = DateTime.MinValue;
			m_strCstmzProjectName = string.Empty;
			m_byCstmzKisyuCode = byte.MaxValue;
			m_byCstmzGenerationCode = 0;
		}

		private void destroy()
		{
		}

		/// <summary>
		/// byGenerationCode is not used; only the kisyu code selects the entry, and it must be
		/// below m_nNumofKisyuInf.
		/// </summary>
		public InvInfo getInvInfo(byte byKisyuCode, byte byGenerationCode)
		{
			if (byKisyuCode < m_nNumofKisyuInf)
			{
				return m_invInfo[byKisyuCode];
			}
			return null;
		}

		/// <summary>
		/// An entry matches when its file name, upper-cased and split at '.', has at least two
		/// parts and the first part equals kisyu upper-cased. For example, "ABC.ini" matches "abc",
		/// but a name with no dot never matches. The first match wins, and the result is null when
		/// nothing matches.
		/// </summary>
		public InvInfo getInvInfoWithKisyu(string kisyu)
		{
			InvInfo result = null;
			for (int num = 0; num < m_nNumofKisyuInf; num++)
			{
				string[] array = m_invInfo[num].m_kisyuInfo.szFileName.ToUpper().Split(new char[1]
				{
					'.'
				});
				if (array.Length >= 2 && array[0].Equals(kisyu.ToUpper()))
				{
					result = m_invInfo[num];
					break;
				}
			}
			return result;
		}

		public ANALOGUEINF getAnalogSourceInfo(byte byKisyuCode, byte byGenerationCode)
		{
			if (byKisyuCode < m_nNumofKisyuInf)
			{
				return m_stAnalogueInf[byKisyuCode];
			}
			return null;
		}

		/// <summary>
		/// Uses the same file-name match as getInvInfoWithKisyu, then returns the analog entry at
		/// the matched index. It relies on m_invInfo and m_stAnalogueInf sharing one order.
		/// </summary>
		public ANALOGUEINF getAnalogSourceInfoWithKisyu(string kisyu)
		{
			int num = 0;
			if (0 < m_nNumofKisyuInf)
			{
				while (true)
				{
					string[] array = m_invInfo[num].m_kisyuInfo.szFileName.ToUpper().Split(new char[1]
					{
						'.'
					});
					if (array.Length >= 2 && array[0].Equals(kisyu.ToUpper()))
					{
						break;
					}
					num++;
					if (num >= m_nNumofKisyuInf)
					{
						return null;
					}
				}
				return m_stAnalogueInf[num];
			}
			return null;
		}

		public DIGITALINF getDigitalSourceInfo(byte byKisyuCode, byte byGenerationCode)
		{
			if (byKisyuCode < m_nNumofKisyuInf)
			{
				return m_stDigitalInf[byKisyuCode];
			}
			return null;
		}

		/// <summary>
		/// Same match as above, and returns the digital entry at the matched index.
		/// </summary>
		public DIGITALINF getDigitalSourceInfoWithKisyu(string kisyu)
		{
			int num = 0;
			if (0 < m_nNumofKisyuInf)
			{
				while (true)
				{
					string[] array = m_invInfo[num].m_kisyuInfo.szFileName.ToUpper().Split(new char[1]
					{
						'.'
					});
					if (array.Length >= 2 && array[0].Equals(kisyu.ToUpper()))
					{
						break;
					}
					num++;
					if (num >= m_nNumofKisyuInf)
					{
						return null;
					}
				}
				return m_stDigitalInf[num];
			}
			return null;
		}

		public REALTIMEINF getRealTimeTraceInfo(byte byKisyuCode, byte byGenerationCode)
		{
			if (byKisyuCode < m_nNumofKisyuInf)
			{
				return m_stRealTimeInf[byKisyuCode];
			}
			return null;
		}

		/// <summary>
		/// Unlike the code-based lookups, i is not checked against m_nNumofKisyuInf, so an index
		/// outside the array throws.
		/// </summary>
		public byte getbyKisyuCode(int i)
		{
			return m_invInfo[i].m_kisyuInfo.byKisyuCode;
		}

		public byte getbyGenerationCode(int i)
		{
			return m_invInfo[i].m_kisyuInfo.byGenerationCode;
		}

		public byte getbyTraceMaxSet(int i)
		{
			return m_invInfo[i].m_kisyuInfo.byTraceMaxSet;
		}

		/// <summary>
		/// Returns the bank info held inside the model's own kisyu info, not the
		/// m_stTraceBackBankInfo array.
		/// </summary>
		public TRACE_BACK_BANK_INFO getTraceBackBankSetting(byte byKisyuCode, byte byGenerationCode)
		{
			InvInfo invInfo = (byKisyuCode >= m_nNumofKisyuInf) ? null : m_invInfo[byKisyuCode];
			if (invInfo == null)
			{
				return null;
			}
			return invInfo.m_kisyuInfo.pstTraceBackBankInfo;
		}

		public CstmzRtmWaveInfoImportResult importCstmzRtmWaveInfo(TraceMode eTraceMode, [MarshalAs(UnmanagedType.U1)] bool bReloadSourceInfo, [MarshalAs(UnmanagedType.U1)] bool bImportAnalog, [MarshalAs(UnmanagedType.U1)] bool bImportDigital)
		{
			// Passes byte.MaxValue and 0, the same values that mean "no kisyu" in the constructor,
			// as the code pair to compare against.
			return importCstmzRtmWaveInfo(eTraceMode, bReloadSourceInfo, bImportAnalog, bImportDigital, byte.MaxValue, 0);
		}

		/// <summary>
		/// Only RTM mode is accepted; any other mode, or a missing file, returns FileNotFound and
		/// leaves the stored file data unchanged. When the file exists, the result starts at
		/// FileReadFailed and stays there if Load fails. After a successful Load it becomes
		/// Succeeded, and the analog and digital steps and the model check then change it.
		/// </summary>
		public CstmzRtmWaveInfoImportResult importCstmzRtmWaveInfo(TraceMode eTraceMode, [MarshalAs(UnmanagedType.U1)] bool bReloadSourceInfo, [MarshalAs(UnmanagedType.U1)] bool bImportAnalog, [MarshalAs(UnmanagedType.U1)] bool bImportDigital, byte byKisyuCode, byte byGenerationCode)
		{
			CstmzRtmWaveInfoImportResult result = CstmzRtmWaveInfoImportResult.FileNotFound;
			if (eTraceMode != TraceMode.RTM)
			{
				return CstmzRtmWaveInfoImportResult.FileNotFound;
			}
			if (File.Exists(CstmzRtmWaveInfo.GetFilePath()))
			{
				result = CstmzRtmWaveInfoImportResult.FileReadFailed;
				// Rereads the RTM analog and digital tables before new items are appended to them.
				if (bReloadSourceInfo)
				{
					readAnalogSourceInfo(TraceMode.RTM);
					readDigitalSourceInfo(TraceMode.RTM);
				}
				CstmzRtmWaveInfo cstmzRtmWaveInfo = new CstmzRtmWaveInfo();
				if (cstmzRtmWaveInfo.Load())
				{
					result = CstmzRtmWaveInfoImportResult.Succeeded;
					DateTime lastWriteTime = File.GetLastWriteTime(CstmzRtmWaveInfo.GetFilePath());
					m_dtCstmzRtmWaveInfoFile = lastWriteTime;
					m_strCstmzProjectName = cstmzRtmWaveInfo.ProjectName;
					m_byCstmzKisyuCode = cstmzRtmWaveInfo.Kisyu;
					m_byCstmzGenerationCode = cstmzRtmWaveInfo.Generation;
					if (bImportAnalog)
					{
						byte generation = cstmzRtmWaveInfo.Generation;
						byte kisyu = cstmzRtmWaveInfo.Kisyu;
						// The kisyu read from the file, not the byKisyuCode argument, chooses the
						// table to extend. A kisyu at or above the count skips the analog step and
						// reports no error.
						ANALOGUEINF analogInfo = (kisyu >= m_nNumofKisyuInf) ? null : m_stAnalogueInf[kisyu];
						if (analogInfo != null)
						{
							// Assigned with '=' while the digital and mismatch results are ORed.
							// Example: an analog overflow plus a model mismatch gives 1|4 = 5, and
							// bit 12 stays clear.
							result = importCstmzRtmWaveAnalogInfo(analogInfo, cstmzRtmWaveInfo);
						}
					}
					if (bImportDigital)
					{
						byte generation2 = cstmzRtmWaveInfo.Generation;
						byte kisyu2 = cstmzRtmWaveInfo.Kisyu;
						DIGITALINF digitalInfo = (kisyu2 >= m_nNumofKisyuInf) ? null : m_stDigitalInf[kisyu2];
						if (digitalInfo != null)
						{
							result |= importCstmzRtmWaveDigitalInfo(digitalInfo, cstmzRtmWaveInfo);
						}
					}
					if (!isMatchCstmzRtmWaveKisyu(byKisyuCode, byGenerationCode))
					{
						result |= CstmzRtmWaveInfoImportResult.DifferenceInverter;
					}
				}
				// Bit 12 is set here only when the result is still FileReadFailed (4098). In that
				// case the file time, project name and codes return to the constructor values, so
				// isImportCstmzRtmWaveInfo reports false.
				if ((((int)result >> 12) & 1) != 0)
				{
					m_dtCstmzRtmWaveInfoFile = DateTime.MinValue;
					m_strCstmzProjectName = string.Empty;
					m_byCstmzKisyuCode = byte.MaxValue;
					m_byCstmzGenerationCode = 0;
				}
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool isImportCstmzRtmWaveInfo()
		{
			return m_dtCstmzRtmWaveInfoFile != DateTime.MinValue;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsCstmzRtmWaveInfoImportSucceeded(CstmzRtmWaveInfoImportResult eResult)
		{
			// Shifts right by 12 and tests the lowest bit. For example, 4098 >> 12 = 1 gives
			// false, and 5 >> 12 = 0 gives true, so warnings alone still count as success.
			return (((int)eResult >> 12) & 1) == 0;
		}

		public TRACEINF getTraceInfo()
		{
			return m_stTraceInf;
		}

		/// <summary>
		/// *index is the item count, and zero leaves analog unchanged. Items 0 to count-1 are read
		/// from keys Analog0_, Analog1_ and so on, and written into the existing astAnalogItem
		/// entries, so that array must already hold at least count entries. Modes other than RTM,
		/// HIM and TBM leave section null. fileName is read as a null-terminated byte string.
		/// </summary>
		private unsafe void setAnalogSourceInfo(ANALOGUEINF analog, sbyte* fileName, int* index, TraceMode mode)
		{
			int count = *index;
			if (count != 0)
			{
				string section = null;
				switch (mode)
				{
				case TraceMode.RTM:
				case TraceMode.HIM:
					section = "ANALOGUEINF";
					break;
				case TraceMode.TBM:
					section = "TBMANALOGUEINF";
					break;
				}
				analog.nNumofItem = count;
				int num = 0;
				if (0 < *index)
				{
					string iniFile = new string(fileName);
					while (true)
					{
						ANALOGITEM item = analog.astAnalogItem[num];
						item.byIndex = (byte)num;
						string keyPrefix = "Analog" + num.ToString() + "_";
						item.szName = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "Name");
						string fncKind = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "FncKind");
						switch (mode)
						{
						case TraceMode.RTM:
						case TraceMode.HIM:
							// RTM and HIM give FncKind as text that GetAnalogAddress maps, while
							// TBM gives it as a plain number; an empty TBM value becomes 0.
							item.byFuncCodeKind = (byte)GetAnalogAddress(fncKind);
							break;
						case TraceMode.TBM:
							item.byFuncCodeKind = (string.IsNullOrEmpty(fncKind) ? ((byte)0) : byte.Parse(fncKind));
							break;
						}
						string fncNo = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "FncNo");
						// Empty values default to 0. Non-empty text is parsed with Parse, so text
						// that is not a number or does not fit the type throws.
						item.byFuncCodeNo = (byte)((!string.IsNullOrEmpty(fncNo)) ? byte.Parse(fncNo) : 0);
						string dataFormat = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "DataFormat");
						item.wDataFormat = (ushort)((!string.IsNullOrEmpty(dataFormat)) ? ushort.Parse(dataFormat) : 0);
						string sourcePointer = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "SourcePointer");
						item.bySourcePointer = (byte)((!string.IsNullOrEmpty(sourcePointer)) ? byte.Parse(sourcePointer) : 0);
						item.szUnitName = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "UnitName");
						string signText = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "Sign");
						byte sign = (byte)((!string.IsNullOrEmpty(signText)) ? byte.Parse(signText) : 0);
						item.nSign = sign;
						// MinTrgVal takes priority, and MinValue is read only when MinTrgVal is
						// empty; MaxTrgVal and MaxValue below follow the same order.
						string minValue = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "MinTrgVal");
						if (string.IsNullOrEmpty(minValue))
						{
							minValue = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "MinValue");
						}
						item.fMinTrgData = (float)((!string.IsNullOrEmpty(minValue)) ? double.Parse(minValue) : 0.0);
						string maxValue = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "MaxTrgVal");
						if (string.IsNullOrEmpty(maxValue))
						{
							maxValue = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "MaxValue");
						}
						item.fMaxTrgData = (float)((!string.IsNullOrEmpty(maxValue)) ? double.Parse(maxValue) : 0.0);
						string sampling = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "Sampling");
						item.isHighSampling = ((!string.IsNullOrEmpty(sampling) && int.Parse(sampling) != 0) ? 1 : 0);
						string formula = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "ConversionFormula");
						// A new ConversionFormula is created for each item; the customized-file
						// import later calls Set on the one stored here.
						ConversionFormula conversionFormula = new ConversionFormula();
						item.conversionFormula = conversionFormula;
						conversionFormula.Set(formula);
						// Sign 1 turns on the formula's minus flag; any other sign value turns it
						// off.
						byte minus = (byte)((sign == 1) ? 1u : 0u);
						item.conversionFormula.SetMinus(minus != 0);
						string bitMask = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "BitMask");
						// TryParse is used here, so a missing or invalid mask becomes 65535 (all
						// 16 bits) and a missing or invalid shift becomes 0, without throwing.
						if (!ushort.TryParse(bitMask, out item.wBitMask))
						{
							item.wBitMask = 65535;
						}
						if (!sbyte.TryParse(Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "BitShift"), out item.szBitShift))
						{
							item.szBitShift = 0;
						}
						num = num + 1;
						if (num >= *index)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The mode picks the section and key prefix. HIM uses HISTORICALINF, RTM uses REALTIMEINF,
		/// and TBM or any other mode uses TRACEBACKINF. Empty counts default to 0.
		/// </summary>
		private unsafe void setRealTimeTraceInfo(REALTIMEINF trace, sbyte* fileName, TraceMode mode)
		{
			string iniFile = new string(fileName);
			string keyPrefix;
			string section;
			if (mode == TraceMode.HIM)
			{
				keyPrefix = "HistoricalInf" + "_";
				section = "HISTORICALINF";
			}
			else if (mode == TraceMode.RTM)
			{
				keyPrefix = "RealtimeInf" + "_";
				section = "REALTIMEINF";
			}
			else
			{
				keyPrefix = "TracebackInf" + "_";
				section = "TRACEBACKINF";
			}
			string maxData = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "NumofMaxData");
			trace.nNumOfRealMaxData = ((!string.IsNullOrEmpty(maxData)) ? int.Parse(maxData) : 0);
			string maxPreTrigData = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "NumofMaxPreTrigData");
			trace.nNumOfRealMaxPreTrigData = ((!string.IsNullOrEmpty(maxPreTrigData)) ? int.Parse(maxPreTrigData) : 0);
			string getAnalogCh = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "NumofGet_AnalogCh");
			trace.nNumOfGet_AnalogCh = ((!string.IsNullOrEmpty(getAnalogCh)) ? int.Parse(getAnalogCh) : 0);
			string getDigitalCh = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "NumofGet_DigitalCh");
			trace.nNumOfGet_DigitalCh = ((!string.IsNullOrEmpty(getDigitalCh)) ? int.Parse(getDigitalCh) : 0);
			string dispAnalogCh = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "NumofDisp_AnalogCh");
			trace.nNumOfDisp_AnalogCh = ((!string.IsNullOrEmpty(dispAnalogCh)) ? int.Parse(dispAnalogCh) : 0);
			string dispDigitalCh = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "NumofDisp_DigitalCh");
			trace.nNumOfDisp_DigitalCh = ((!string.IsNullOrEmpty(dispDigitalCh)) ? int.Parse(dispDigitalCh) : 0);
			string samplingSection;
			// Sampling settings come from SAMPLINGINF_RTM for RTM only; every other mode reads
			// SAMPLINGINF.
			if (mode == TraceMode.RTM)
			{
				samplingSection = "SAMPLINGINF_RTM";
			}
			else
			{
				samplingSection = "SAMPLINGINF";
			}
			string samplingData = Utility.ReadStringFromIniFile(iniFile, samplingSection, "Sampling_Time_Data");
			int samplingCount = trace.nNumOfSamplingData = ((!string.IsNullOrEmpty(samplingData)) ? int.Parse(samplingData) : 0);
			// With a count of 0, the three sampling arrays are not reallocated and keep whatever
			// they held before.
			if (samplingCount != 0)
			{
				trace.nRomNo = new int[samplingCount];
				trace.nUSB_SamplingIndex = new int[samplingCount];
				trace.nRS485_SamplingIndex = new int[samplingCount];
				for (int num = 0; num < trace.nNumOfSamplingData; num++)
				{
					string romNoKey = "Sampling_Time_" + num.ToString() + "_ROM_No";
					string romNo = Utility.ReadStringFromIniFile(iniFile, samplingSection, romNoKey);
					trace.nRomNo[num] = ((!string.IsNullOrEmpty(romNo)) ? int.Parse(romNo) : 0);
					string usbKey = "Sampling_Time_" + num.ToString() + "_USB";
					string usb = Utility.ReadStringFromIniFile(iniFile, samplingSection, usbKey);
					int usbIndex = 5;
					if (!string.IsNullOrEmpty(usb))
					{
						usbIndex = int.Parse(usb);
						// The cast to uint makes negative values very large, so only 0 to 7 are
						// kept. For example, -1 becomes 4294967295 and falls back to 5, and 9 also
						// falls back to 5. A missing entry is 5 as well. The RS485 index below
						// follows the same rule.
						if ((uint)usbIndex > 7u)
						{
							usbIndex = 5;
						}
					}
					trace.nUSB_SamplingIndex[num] = usbIndex;
					string rs485Key = "Sampling_Time_" + num.ToString() + "_RS485";
					string rs485 = Utility.ReadStringFromIniFile(iniFile, samplingSection, rs485Key);
					int rs485Index = 5;
					if (!string.IsNullOrEmpty(rs485))
					{
						rs485Index = int.Parse(rs485);
						if ((uint)rs485Index > 7u)
						{
							rs485Index = 5;
						}
					}
					trace.nRS485_SamplingIndex[num] = rs485Index;
				}
			}
		}

		/// <summary>
		/// The bank-number location is fixed to function kind "K" (mapped by GetAnalogAddress) and
		/// number 74. Items are read from keys TBMItem1_ onward and stored at index num-1. The
		/// items array is always replaced, so a count of 0 leaves it empty, and a negative count
		/// throws when the array is created.
		/// </summary>
		private unsafe void setTraceBackBankInfo(TRACE_BACK_BANK_INFO traceBackBankInfo, sbyte* fileName)
		{
			int num = 0;
			string iniFile = new string(fileName);
			string section = "TRACEBACKBANKINF";
			string itemKey = "TBMItem";
			traceBackBankInfo.funcKind_BankNo = (byte)GetAnalogAddress("K");
			traceBackBankInfo.funcNo_BankNo = 74;
			string itemList = Utility.ReadStringFromIniFile(iniFile, section, "TBMItem_List");
			int itemCount = (!string.IsNullOrEmpty(itemList)) ? int.Parse(itemList) : 0;
			traceBackBankInfo.items = new TRACE_BACK_BANK_ITEM[itemCount];
			for (num = 1; num <= itemCount; num++)
			{
				traceBackBankInfo.items[num - 1] = new TRACE_BACK_BANK_ITEM();
				TRACE_BACK_BANK_ITEM bankItem = traceBackBankInfo.items[num - 1];
				string keyPrefix = itemKey + num.ToString() + "_";
				bankItem.name = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "Name");
				bankItem.funcKind = (byte)GetAnalogAddress(Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "FncKind"));
				string fncNo = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "FncNo");
				bankItem.funcNo = (byte)((!string.IsNullOrEmpty(fncNo)) ? byte.Parse(fncNo) : 0);
				string dataFormat = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "DataFormat");
				bankItem.dataFormatNo = (ushort)((!string.IsNullOrEmpty(dataFormat)) ? ushort.Parse(dataFormat) : 0);
				string bank = Utility.ReadStringFromIniFile(iniFile, section, keyPrefix + "Bank");
				bankItem.bank = (byte)((!string.IsNullOrEmpty(bank)) ? byte.Parse(bank) : 0);
			}
		}

		/// <summary>
		/// Appends each list entry after the info.nNumofItem items already present. When the array
		/// is full it returns AnalogCountOver, keeping the items appended so far. Example: with
		/// capacity 16, 14 loaded items and 3 new entries, two are appended, the count reaches 16,
		/// and the third returns AnalogCountOver.
		/// </summary>
		private CstmzRtmWaveInfoImportResult importCstmzRtmWaveAnalogInfo(ANALOGUEINF info, CstmzRtmWaveInfo rtmWaveInfo)
		{
			foreach (CstmzRtmWaveAnalog current in rtmWaveInfo.AnalogList)
			{
				ANALOGITEM[] array = info.astAnalogItem;
				int nNumofItem = info.nNumofItem;
				if (nNumofItem >= array.Length)
				{
					return CstmzRtmWaveInfoImportResult.AnalogCountOver;
				}
				ANALOGITEM item = array[nNumofItem];
				item.byIndex = (byte)nNumofItem;
				item.szName = current.Name;
				item.byFuncCodeKind = (byte)GetAnalogAddress(current.FncKind);
				item.byFuncCodeNo = current.GetByteFncNo();
				item.wDataFormat = current.DataFormat;
				// A source pointer of 0 is used for every imported item, whereas the INI reader
				// reads it from the file.
				item.bySourcePointer = 0;
				item.nSign = current.Sign;
				item.fMinTrgData = current.MinTrgVal;
				item.fMaxTrgData = current.MaxTrgVal;
				item.isHighSampling = current.Sampling;
				// Calls Set on the formula already stored in the slot, so each slot must already
				// hold a ConversionFormula.
				item.conversionFormula.Set(current.ConversionFormula);
				byte b = (byte)((item.nSign == 1) ? 1u : 0u);
				item.conversionFormula.SetMinus(b != 0);
				item.wBitMask = current.BitMask;
				item.szBitShift = current.BitShift;
				item.wTrgOrValue = current.TrgOrValue;
				info.nNumofItem++;
			}
			return CstmzRtmWaveInfoImportResult.Succeeded;
		}

		/// <summary>
		/// Appends each digital entry after block.nNumofItem and returns DigitalCountOver once
		/// astDigitaItem is full; it takes FncKind as text mapped by GetAnalogAddress.
		/// </summary>
		private CstmzRtmWaveInfoImportResult importCstmzRtmWaveDigitalInfo(DIGITALBLOCK block, CstmzRtmWaveDigitalBlock digitalBlock)
		{
			foreach (CstmzRtmWaveDigital current in digitalBlock.DigitalList)
			{
				DIGITALITEM[] array = block.astDigitaItem;
				int nNumofItem = block.nNumofItem;
				if (nNumofItem >= array.Length)
				{
					return CstmzRtmWaveInfoImportResult.DigitalCountOver;
				}
				DIGITALITEM item = array[nNumofItem];
				item.byIndex = (byte)nNumofItem;
				item.szName = current.Name;
				item.byFuncCodeKind = (byte)GetAnalogAddress(current.FncKind);
				item.byFuncCodeNo = current.GetByteFncNo();
				item.byFileNo = current.FileNo;
				item.byBitPosi = current.BitPosi;
				block.nNumofItem++;
			}
			return CstmzRtmWaveInfoImportResult.Succeeded;
		}

		/// <summary>
		/// Appends one block per entry at info.nNumofBlock and returns DigitalCountOver when
		/// astDigitalBlock is full. Blocks appended before that point stay counted.
		/// </summary>
		private CstmzRtmWaveInfoImportResult importCstmzRtmWaveDigitalInfo(DIGITALINF info, CstmzRtmWaveInfo rtmWaveInfo)
		{
			foreach (CstmzRtmWaveDigitalBlock current in rtmWaveInfo.DigitalBlockList)
			{
				DIGITALBLOCK[] array = info.astDigitalBlock;
				int nNumofBlock = info.nNumofBlock;
				if (nNumofBlock >= array.Length)
				{
					return CstmzRtmWaveInfoImportResult.DigitalCountOver;
				}
				DIGITALBLOCK block = array[nNumofBlock];
				block.szBlockName = current.Name;
				// Resets the block's item count before filling it, so the block's earlier items
				// are not kept.
				block.nNumofItem = 0;
				importCstmzRtmWaveDigitalInfo(block, current);
				info.nNumofBlock++;
			}
			return CstmzRtmWaveInfoImportResult.Succeeded;
		}

		/// <summary>
		/// Dispose(true) calls destroy, which has no body, so disposing releases nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				destroy();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Builds one SettingInfo and loads its model info in the constructor; callers share that
	/// instance through getSettingInfo.
	/// </summary>
	public class MainDoc : IDisposable
	{
		private SettingInfo m_info;

		public MainDoc()
		{
			m_info = new SettingInfo();
			m_info.readInvInfo();
		}

		public SettingInfo getSettingInfo()
		{
			return m_info;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// A serializable record pairing an inverter's identity with the display, trigger and scaling
	/// settings of one analog waveform.
	/// </summary>
	[Serializable]
	public class ANALOG_WAVEINF
	{
		public short nInvNo;

		public short nConnectNo;

		public byte byKisyuCode;

		public byte byGenerationCode;

		public string szInvName;

		public byte byItem;

		public string szWaveName;

		public string szUnitName;

		public short nDataFomat;

		public short nSign;

		public byte byFuncCodeKind;

		public byte byFuncCodeNo;

		public byte bDispFlg;

		public byte byFunc;

		public float fLpf;

		public byte bTrgFlg;

		public float fTrgValue;

		public byte byTrgEdge;

		public int isHighSampling;

		public ConversionFormula conversionFormula;

		public ushort wBitMask;

		public sbyte szBitShift;
	}
	/// <summary>
	/// A serializable record pairing an inverter's identity with the block, item, bit position,
	/// display and trigger settings of one digital waveform.
	/// </summary>
	[Serializable]
	public class DIGITAL_WAVEINF
	{
		public short nInvNo;

		public short nConnectNo;

		public byte byKisyuCode;

		public byte byGenerationCode;

		public string szInvName;

		public byte byBlock;

		public byte byItem;

		public string szWaveName;

		public byte byFileNo;

		public byte byBitPosi;

		public byte bDispFlg;

		public byte bTrgFlg;

		public byte byTrgEdge;
	}
	[Serializable]
	public class AUTO_TRACEINF
	{
		public int bAuto;

		public long tStartTime;

		public int bSave;

		public int bSaveSize;

		public string szSaveFile;

		public short nSaveSize;

		public short nSaveSizeAll;
	}
	[Serializable]
	public class GRAPH_LINEINF
	{
		public uint[] dwChLineColor;

		public short[] nChLineKind;

		public short[] nChLineThickness;

		public uint dwGridLineColor;

		public short nGridLineKind;

		public short nGridLineThickness;

		public uint dwCurALineColor;

		public short nCurALineKind;

		public short nCurALineThickness;

		public uint dwCurBLineColor;

		public short nCurBLineKind;

		public short nCurBLineThickness;

		public uint dwGrpBackColor;

		public short nGridSubAxisLineNum;

		public uint dwCurtriggerLineColor;

		public short nCurtriggerLineKind;

		public short nCurtriggerLineThickness;

		/// <summary>
		/// The three per-channel arrays are created with 24 entries each and are indexed by
		/// channel.
		/// </summary>
		public GRAPH_LINEINF()
		{
			dwChLineColor = new uint[24];
			nChLineKind = new short[24];
			nChLineThickness = new short[24];
		}
	}
	[Serializable]
	public class GRAPH_POSITIONINF
	{
		public short[] nChYBias;

		public ushort[] nChXBias;

		public float[] nChZoom;

		public ushort[] fChScale;

		public byte byGraphTime;

		/// <summary>
		/// The four per-channel arrays are created with 24 entries each, the same channel count
		/// used by GRAPH_LINEINF.
		/// </summary>
		public GRAPH_POSITIONINF()
		{
			nChYBias = new short[24];
			nChXBias = new ushort[24];
			nChZoom = new float[24];
			fChScale = new ushort[24];
		}
	}
}
