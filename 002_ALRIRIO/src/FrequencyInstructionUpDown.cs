/*
 * A numeric spinner whose built-in Minimum and Maximum are opened to the full decimal range, while
 * a separate soft range in UpDownMinimum and UpDownMaximum governs the arrow buttons. Up and down
 * clamp to the soft bounds when a step would leave them and otherwise defer to the normal step.
 * Typed or programmatic values outside the soft range are still accepted, and IsRangeover reports
 * them.
 */
using System.Windows.Forms;

namespace ALRIRIO
{
	public class FrequencyInstructionUpDown : NumericUpDown
	{
		private decimal m_decUpDownMinimum = decimal.MinValue;
		private decimal m_decUpDownMaximum = decimal.MaxValue;

		public FrequencyInstructionUpDown()
		{
			// Opening the built-in limits keeps Value assignments from being rejected by the base
			// range, so range handling rests on the soft bounds.
			this.Minimum = decimal.MinValue;
			this.Maximum = decimal.MaxValue;
		}

		public decimal IncrementValue
		{
			get
			{
				return this.Value + this.Increment;
			}
		}
		public decimal DecrementValue
		{
			get
			{
				return this.Value - this.Increment;
			}
		}

		public int DecimalPlaces
		{
			get
			{
				return base.DecimalPlaces;
			}
			set
			{
				if (base.DecimalPlaces != value)
				{
					base.DecimalPlaces = value;
				}
			}
		}

		public decimal Increment
		{
			get
			{
				return base.Increment;
			}
			set
			{
				if (base.Increment != value)
				{
					base.Increment = value;
				}
			}
		}

		public decimal UpDownMinimum
		{
			get
			{
				return m_decUpDownMinimum;
			}
			set
			{
				m_decUpDownMinimum = value;
			}
		}

		public decimal UpDownMaximum
		{
			get
			{
				return m_decUpDownMaximum;
			}
			set
			{
				m_decUpDownMaximum = value;
			}
		}

		public bool IsRangeover
		{
			get
			{
				return this.Value < m_decUpDownMinimum || this.Value > m_decUpDownMaximum;
			}
		}

		public void setValueSafety(double dValue)
		{
			setValueSafety((decimal)dValue);
		}
		public void setValueSafety(decimal decValue)
		{
			try
			{
				this.Value = decValue;
			}
			catch
			{
			}
		}

		#region NumericUpDown Members
		/// <summary>
		/// Example: Value 59, Increment 2, UpDownMaximum 60: IncrementValue 61 exceeds the maximum,
		/// so Value becomes 60 and the base step is skipped.
		/// </summary>
		public override void UpButton()
		{
			if (adjustValue(IncrementValue))
			{
				return;
			}
			base.UpButton();
		}

		public override void DownButton()
		{
			if (adjustValue(DecrementValue))
			{
				return;
			}
			base.DownButton();
		}
		#endregion NumericUpDown Members

		/// <summary>
		/// Returns true when it clamped, which tells the caller to skip the base step.
		/// </summary>
		private bool adjustValue(decimal decValue)
		{
			if (m_decUpDownMaximum < decValue)
			{
				this.Value = m_decUpDownMaximum;
				return true;
			}
			else if (decValue < m_decUpDownMinimum)
			{
				this.Value = m_decUpDownMinimum;
				return true;
			}
			return false;
		}
	}
}
