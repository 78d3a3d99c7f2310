/*
 * Holds, for one named drive signal, the instruction mask and mask pattern used when writing
 * commands, and the monitor mask and expected value used when reading status, all read from
 * "<name>_..." entries of the trial run INI section.
 */
namespace ALRIRIO
{
	public class TrialRunDriveItem
	{
		#region 定数定義
		private static class IniEntry
		{
			public const string INSTRUCTION_MASK = "{0}_Instruction_Mask";
			public const string INSTRUCTION_MASKPATTERN = "{0}_Instruction_MaskPattern";
			public const string MONITOR_MASK = "{0}_Monitor_Mask";
			public const string MONITOR_ANDVAL = "{0}_Monitor_AndVal";
		}
		#endregion 定数定義

		private ushort m_usInstructionMask;
		private ALRIRIO.TrialRunDef.MaskPattern m_eInstructionMaskPattern;
		private ushort m_usMonitorMask;
		private ushort m_usMonitorAndVal;

		internal TrialRunDriveItem(TrialRunInifile oIniReader, string strName)
		{
			m_usInstructionMask = oIniReader.GetMyIniUInt16(string.Format(IniEntry.INSTRUCTION_MASK, strName), 0);
			// A missing or invalid pattern entry gives -1, which is cast to the enum unchanged.
			m_eInstructionMaskPattern = (TrialRunDef.MaskPattern)oIniReader.GetMyIniInt(string.Format(IniEntry.INSTRUCTION_MASKPATTERN, strName), -1);
			m_usMonitorMask = oIniReader.GetMyIniUInt16(string.Format(IniEntry.MONITOR_MASK, strName), 0);
			m_usMonitorAndVal = oIniReader.GetMyIniUInt16(string.Format(IniEntry.MONITOR_ANDVAL, strName), 0);
		}

		#region Property
		public ushort InstructionMask
		{
			get
			{
				return m_usInstructionMask;
			}
		}
		public ALRIRIO.TrialRunDef.MaskPattern InstructionMaskPattern
		{
			get
			{
				return m_eInstructionMaskPattern;
			}
		}
		public ushort MonitorMask
		{
			get
			{
				return m_usMonitorMask;
			}
		}
		public ushort MonitorAndVal
		{
			get
			{
				return m_usMonitorAndVal;
			}
		}
		#endregion

		/// <summary>
		/// Example: mask 0x0006 and AndVal 0x0002: status 0x0003 masks to 0x0002, giving true,
		/// while 0x0007 masks to 0x0006, giving false.
		/// </summary>
		public bool parseMonitorValue(ushort usValue)
		{
			return (usValue & this.MonitorMask) == m_usMonitorAndVal;
		}
	}
}
