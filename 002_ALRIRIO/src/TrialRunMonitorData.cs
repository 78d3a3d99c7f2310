/*
 * Holds one status sample together with frequency and drive values for the trial run display;
 * assigning Status decodes the flags and the instruction switch position from it.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    public class TrialRunMonitorData
    {
        private ushort m_usStatus;
        private int m_nInstructionSwitch;
        private bool m_bOkDriveOpe;
        private bool m_bOkFrequencyInst;

		#region Property
		public ushort Status
		{
			get
			{
				return m_usStatus;
			}
			set
			{
				m_usStatus = value;
				checkStatus();
			}
		}
        public double Frequency_Value
        {
            get;
            set;
        }
        public double Frequency_MaxValue
        {
            get;
            set;
        }
        public double Frequency_Step
        {
            get;
            set;
        }
        public int Frequency_DecimalPlaces
        {
            get;
            set;
        }
        public Dictionary<string, bool> Drive
        {
            get;
            set;
        }

        public ushort InstructionSwitch
        {
            get
            {
				return (ushort)m_nInstructionSwitch;
            }
        }
        public bool IsOkDriveOpe
        {
            get
            {
				return m_bOkDriveOpe;
            }
        }
        public bool IsOkFrequencyInst
        {
            get
            {
				return m_bOkFrequencyInst;
            }
        }
		#endregion

		/// <summary>
		/// Bit 0x08 marks drive operation OK and bit 0x10 marks frequency instruction OK, while the
		/// switch position is taken from bits 3 and 4, the same two bits.
		/// </summary>
		private void checkStatus()
		{
			this.m_bOkDriveOpe = (this.m_usStatus & 0x08) == 0x08;
			this.m_bOkFrequencyInst = (this.m_usStatus & 0x10) == 0x10;

			m_nInstructionSwitch = (this.m_usStatus >> 3) & 0x03;
			// Values 1 and 2 are swapped and 0 and 3 are kept, so status 0x08 gives a raw 1,
			// reported as 2.
			if (m_nInstructionSwitch == 1 || m_nInstructionSwitch == 2)
			{
				// 値1と2は入れ替えて扱う
				if (m_nInstructionSwitch == 1)
				{
					m_nInstructionSwitch = 2;
				}
				else
				{
					m_nInstructionSwitch = 1;
				}
			}
		}
    }
}
