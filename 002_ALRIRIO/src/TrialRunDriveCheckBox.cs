/*
 * A check box bound to one named drive instruction. setInstructionMaskInfo looks up its mask and
 * mask pattern in the drive item table, updateChecked mirrors monitored states into Checked, and
 * maskInstructionValue writes the check state into an outgoing instruction word. The effective
 * Enabled state combines the caller's request with the mask pattern, so a NotUse entry stays
 * disabled. Pair controls form a group in which checking one unchecks the others, and masking one
 * also applies the masks of the others. Colors and a bold font follow the enabled and checked
 * state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ALRIRIO
{
    public class TrialRunDriveCheckBox : CheckBox
    {
		#region 定数定義
		static public class InvokePropertyName
		{
			public const string Enabled = "Enabled";
		}
		static public class InvokeMethodName
		{
			public const string setInstructionMaskInfo = "setInstructionMaskInfo";
			public const string updateChecked = "updateChecked";
			public const string maskInstructionValue = "maskInstructionValue";
		}
		#endregion 定数定義

		private string m_strInstructionName = string.Empty;
		/// <summary>
		/// The Enabled value last requested by callers; base.Enabled is derived from it together
		/// with the mask pattern.
		/// </summary>
		private bool m_bInternalEnabled = false;
		private Color m_crNormalForeColor = Color.Empty;
		private Color m_crNormalBackColor = Color.Empty;
		private Color m_crCheckedForeColor = Color.Empty;
		private Color m_crCheckedBackColor = Color.Empty;
		private Color m_crDisabledBackColor = Color.Empty;
		private Color m_crDisabledCheckedBackColor = Color.Empty;

		private TrialRunDriveCheckBox[] m_aoPairControl = null;
		private ushort m_usMaskValue = 0;
		private TrialRunDef.MaskPattern m_eMaskPattern;

		public bool m_bCheckedBoldFont = false;

		public TrialRunDriveCheckBox()
		{
			this.m_crNormalForeColor = this.ForeColor;
			this.m_crNormalBackColor = this.BackColor;
		}

		#region Property
		/// <summary>
		/// Hides Control.Enabled: setting it stores the request and recomputes base.Enabled, so
		/// reading it back can give false after setting true when the pattern is NotUse.
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				m_bInternalEnabled = value;
				updateEnabled();
			}
		}
		public bool IsNotUse
		{
			get
			{
				return m_eMaskPattern == TrialRunDef.MaskPattern.NotUse;
			}
		}
		#region Color通知
		public string InstructionName
		{
			get
			{
				return m_strInstructionName;
			}
			set
			{
				m_strInstructionName = value;
			}
		}

		public Color NormalForeColor
		{
			get
			{
				return m_crNormalForeColor;
			}
			set
			{
				m_crNormalForeColor = value;
			}
		}
		public Color NormalBackColor
		{
			get
			{
				return m_crNormalBackColor;
			}
			set
			{
				m_crNormalBackColor = value;
			}
		}
		public Color CheckedForeColor
		{
			get
			{
				return m_crCheckedForeColor;
			}
			set
			{
				m_crCheckedForeColor = value;
			}
		}
		public Color CheckedBackColor
		{
			get
			{
				return m_crCheckedBackColor;
			}
			set
			{
				m_crCheckedBackColor = value;
			}
		}
		public Color DisabledBackColor
		{
			get
			{
				return m_crDisabledBackColor;
			}
			set
			{
				m_crDisabledBackColor = value;
			}
		}
		public Color DisabledCheckedBackColor
		{
			get
			{
				return m_crDisabledCheckedBackColor;
			}
			set
			{
				m_crDisabledCheckedBackColor = value;
			}
		}
		public bool CheckedBoldFont
		{
			get
			{
				return m_bCheckedBoldFont;
			}
			set
			{
				m_bCheckedBoldFont = value;
			}
		}
		public ushort MaskValue
		{
			get
			{
				return m_usMaskValue;
			}
		}
#endregion
#endregion

		public void maskInstructionValue(ref ushort usValue)
		{
			maskInstructionValue(ref usValue, true);
		}

		public virtual void setPairControl(TrialRunDriveCheckBox[] aoPairControl)
		{
			m_aoPairControl = aoPairControl;
		}

		public void setInstructionMaskInfo(TrialRunDriveItems oDriveItems)
		{
			// Starts from NotUse so that an instruction name absent from the table leaves the box
			// disabled.
			m_eMaskPattern = TrialRunDef.MaskPattern.NotUse;
			TrialRunDriveItem oDriveItem = null;
			if (oDriveItems.TryGetValue(this.InstructionName, out oDriveItem))
			{
				m_usMaskValue = oDriveItem.InstructionMask;
				m_eMaskPattern = oDriveItem.InstructionMaskPattern;
			}
			updateEnabled();
		}

		public void updateChecked(Dictionary<string, bool> oMonitorValue)
		{
			if (this.IsNotUse)
			{
				return;
			}

			// Names missing from the monitor dictionary leave Checked unchanged. Otherwise the box
			// is enabled while Checked is set, and the earlier requested state is restored
			// afterwards if that step changed it.
			bool isChecked = false;
			if (oMonitorValue.TryGetValue(this.InstructionName, out isChecked))
			{
				bool isEnabled = m_bInternalEnabled;
				if (!this.Enabled)
				{
					this.Enabled = true;
				}
				this.Checked = isChecked;
				if (m_bInternalEnabled != isEnabled)
				{
					this.Enabled = isEnabled;
				}
			}
		}

		/// <summary>
		/// A disabled box changes only its back color, and an empty configured color leaves the
		/// current color untouched. The font is rebuilt on every call and is bold only when
		/// CheckedBoldFont and Checked are both true.
		/// </summary>
		protected virtual void updateControlStyle()
		{
			Font orgFont = this.Font;
			Color crTargetForeColor = Color.Empty;
			Color crTargetBackColor = Color.Empty;
			if (this.Enabled)
			{
				crTargetForeColor = this.Checked ? m_crCheckedForeColor : m_crNormalForeColor;
				crTargetBackColor = this.Checked ? m_crCheckedBackColor : m_crNormalBackColor;
			}
			else
			{
				crTargetBackColor = this.Checked ? m_crDisabledCheckedBackColor : m_crDisabledBackColor;
			}

			if (crTargetForeColor != Color.Empty)
			{
				this.ForeColor = crTargetForeColor;
			}
			if (crTargetBackColor != Color.Empty)
			{
				this.BackColor = crTargetBackColor;
			}
			this.Font = new Font(orgFont, (this.m_bCheckedBoldFont && this.Checked) ? FontStyle.Bold : FontStyle.Regular);
		}

		private void updateEnabled()
		{
			base.Enabled = !this.IsNotUse && m_bInternalEnabled;
		}

		/// <summary>
		/// Example with mask 0x0004: under OnOrOff a checked box turns 0x0001 into 0x0005 and an
		/// unchecked box clears bit 2. ForceOff only clears the bit when checked and never sets it,
		/// and other patterns leave the word unchanged. A disabled box, including a NotUse one,
		/// changes nothing and also skips its pairs.
		/// </summary>
		private void maskInstructionValue(ref ushort usValue, bool bMaskPairControl)
		{
			if (!this.Enabled)
			{
				return;
			}

			bool bOnValue = false;
			bool bOffValue = false;
			switch (m_eMaskPattern)
			{
			case TrialRunDef.MaskPattern.OnOrOff:
				bOnValue = this.Checked;
				bOffValue = !this.Checked;
				break;
			case TrialRunDef.MaskPattern.ForceOff:
				bOffValue = this.Checked;
				break;
			default:
				break;
			}
			if (bOnValue)
			{
				usValue |= m_usMaskValue;
			}
			if (bOffValue)
			{
				usValue &= (ushort)~m_usMaskValue;
			}

			// Pairs are called with false so they do not pass the call on to their own pairs.
			if (m_aoPairControl != null & bMaskPairControl)
			{
				foreach (TrialRunDriveCheckBox oPairControl in m_aoPairControl)
				{
					oPairControl.maskInstructionValue(ref usValue, false);
				}
			}
		}
		protected override void OnEnabledChanged(EventArgs e)
		{
			this.updateControlStyle();
			base.OnEnabledChanged(e);
		}
		protected override void OnCheckedChanged(EventArgs e)
		{
			this.updateControlStyle();

			// Unchecking the pairs re-enters their OnCheckedChanged, but because they become
			// unchecked they go no further.
			if (m_aoPairControl != null && this.Checked)
			{
				foreach (TrialRunDriveCheckBox oPairControl in m_aoPairControl)
				{
					oPairControl.Checked = false;
				}
			}

			base.OnCheckedChanged(e);
		}

    }
}
