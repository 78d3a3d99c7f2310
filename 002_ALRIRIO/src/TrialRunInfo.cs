/*
 * Loads trial run settings for the inverter at a given kyoku. readFromKisyuFile clears all state,
 * reads from XLoader.ini the function code number that holds the kisyu information, queries the
 * inverter for it, and checks that the resulting kisyu code allows trial runs. It then finds that
 * kisyu code's settings file and loads every function code group, the monitor and the drive item
 * table from it. Each failing stage returns its own ReadResult and leaves the later fields
 * cleared, and IsReaded also requires the settings file to still exist.
 */
using System.IO;
using System.Windows.Forms;

namespace ALRIRIO
{
	public class TrialRunInfo
	{
		public enum ReadResult
		{
			Succeeded,
			KisyuReadFailed,
			TrialRunDisableKisyu,
			PathNotExists,
		}

		public const int INVALID_KISYU = -1;
		private const string INI_XLOADER_PATH = "XLoader.ini";
		private const string INI_OPTIONAL_SECTION = "KISYUINF";
		/// <summary>
		/// Format and generation are written as single uppercase hex digits, so format 10 and
		/// generation 3 give KISYUID_FUNCCODEA3.
		/// </summary>
		private const string INI_KISYUID_KEY = "KISYUID_FUNCCODE{0:X}{1:X}";

		private TrialRunKisyu m_oKisyu = new TrialRunKisyu();
		private short m_sKyoku = -1;

		private int m_nKisyu = -1;
		private byte m_byFormart = 0;
		private byte m_byGeneration = 0;
		private string m_strFilePath = string.Empty;

		private FrequencyInstruction m_oFrequencyInstruction = new FrequencyInstruction();
		private FrequencyInstructionMaxFunc m_oFrequencyInstructionMaxFunc = new FrequencyInstructionMaxFunc();
		private InstructionSwitch m_oInstructionSwitch = new InstructionSwitch();
		private InstructionOperation m_oInstructionOperation = new InstructionOperation();
		private AlarmReset m_oAlarmReset = new AlarmReset();
		private TrialRunMonitor m_oMonitor = new TrialRunMonitor();
		private TrialRunDriveItems m_oDriveItems = new TrialRunDriveItems();

		#region Property
		public int Kisyu
		{
			get
			{
				return m_nKisyu;
			}
		}
		public bool IsReaded
		{
			get
			{
				return m_nKisyu != INVALID_KISYU && File.Exists(m_strFilePath);
			}
		}
		public FrequencyInstruction FrequencyInstruction
		{
			get
			{
				return m_oFrequencyInstruction;
			}
		}
		public FrequencyInstructionMaxFunc FrequencyInstructionMaxFunc
		{
			get
			{
				return m_oFrequencyInstructionMaxFunc;
			}
		}
		public InstructionSwitch InstructionSwitch
		{
			get
			{
				return m_oInstructionSwitch;
			}
		}
		public InstructionOperation InstructionOperation
		{
			get
			{
				return m_oInstructionOperation;
			}
		}
		public AlarmReset AlarmReset
		{
			get
			{
				return m_oAlarmReset;
			}
		}
		public TrialRunMonitor Monitor
		{
			get
			{
				return m_oMonitor;
			}
		}
		public TrialRunDriveItems DriveItems
		{
			get
			{
				return m_oDriveItems;
			}
		}
		#endregion
		public void clear()
		{
			m_byFormart = 0;
			m_byGeneration = 0;
			m_nKisyu = INVALID_KISYU;
			m_strFilePath = string.Empty;
			m_oKisyu.clear();
			m_oFrequencyInstruction.clear();
			m_oFrequencyInstructionMaxFunc.clear();
			m_oInstructionSwitch.clear();
			m_oInstructionOperation.clear();
			m_oMonitor.clear();
			m_oDriveItems.Clear();
		}

		public ReadResult readFromKisyuFile(short sKyoku)
		{
			// Clearing first leaves the path empty until the checks pass, so after any failure
			// IsReaded is false.
			this.clear();

			m_sKyoku = sKyoku;

			m_oKisyu.readFromFile();

			if (!this.getKisyuFromInverter())
			{
				return ReadResult.KisyuReadFailed;
			}

			if (!this.checkTrialRunEnabled())
			{
				return ReadResult.TrialRunDisableKisyu;
			}

			m_strFilePath = PrdAdaptor.GetFileNameByKisyuCode(m_nKisyu);

			if (!File.Exists(m_strFilePath))
			{
				return ReadResult.PathNotExists;
			}

			this.readFromFile();

			return ReadResult.Succeeded;
		}

		private bool getKisyuFromInverter()
		{
			bool bResult = false;

			try
			{
				// This code must be read first: its top nibble is the format and the next nibble
				// is the generation, and these select the optional and ID function codes read
				// next. Example: 0xA312 gives format 10 and generation 3.
				ushort usKisyuInfo = PrdAdaptor.ReadFuncCode(m_sKyoku, m_oKisyu.FuncNo);
				CIniReadCustom oLoaderIniRead = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));

				ushort usOptionInfo = 0;
				int nFormat = 0;
				int nGeneration = 0;
				// A failure in either extra read falls back to 0 instead of stopping the kisyu
				// conversion.
				try
				{
					nFormat = (usKisyuInfo >> 12) & 0x000f;
					nGeneration = (usKisyuInfo >> 8) & 0x000f;

					usOptionInfo = PrdAdaptor.ReadFuncCode(m_sKyoku, API.GetOptionalFuncCodeType(nFormat,nGeneration));
				}
				catch
				{
					usOptionInfo = 0;
				}

				ushort usKisyuId = 0;
				try
				{
					string strKey = string.Format(INI_KISYUID_KEY, nFormat, nGeneration);
					usKisyuId = PrdAdaptor.ReadFuncCode(m_sKyoku, oLoaderIniRead.GetIniString(INI_OPTIONAL_SECTION, strKey));
				}
				catch
				{
					usKisyuId = 0;
				}

				// The conversion also fills m_byFormart and m_byGeneration by reference, and an
				// INVALID_KISYU result means failure.
				m_nKisyu = PrdAdaptor.ConvertInverterKisyuCodeToApply(usKisyuInfo, ref m_byFormart, ref m_byGeneration, usOptionInfo, usKisyuId);
				bResult = m_nKisyu != INVALID_KISYU;
			}
			catch
			{
			}

			return bResult;
		}

		private bool checkTrialRunEnabled()
		{
			bool bResult = false;

			// Only the low byte of the kisyu code is passed, and a missing info record counts as
			// trial runs disabled.
			using (MainDoc oMainDoc = new MainDoc())
			{
				InvInfo oInvInfo = oMainDoc.getSettingInfo().getInvInfo((byte)m_nKisyu, 0);
				if (oInvInfo != null)
				{
					// 試運転可能な機種か
					bResult = oInvInfo.m_kisyuInfo.bTrialRunEnable == 1;
				}
			}

			return bResult;
		}

		/// <summary>
		/// Every section reads from the same file, and exceptions from the readers propagate out of
		/// readFromKisyuFile to its caller.
		/// </summary>
		private void readFromFile()
		{
			TrialRunInifile oIniReader = new TrialRunInifile(m_strFilePath);
			m_oFrequencyInstruction.readFromFile(oIniReader);
			m_oFrequencyInstructionMaxFunc.readFromFile(oIniReader);
			m_oInstructionSwitch.readFromFile(oIniReader);
			m_oInstructionOperation.readFromFile(oIniReader);
			m_oAlarmReset.readFromFile(oIniReader);
			m_oMonitor.readFromFile(oIniReader);
			m_oDriveItems.readFromFile(oIniReader);
		}
	}
}
