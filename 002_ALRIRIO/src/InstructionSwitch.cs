/*
 * Reads the instruction switch function code and up to four selectable items, each captioned by
 * its own INI entry, and exposes the enabled ones for data binding. An item is kept only when its
 * caption is non-empty, so the list may hold fewer than four entries, while each entry keeps its
 * own value from 0 to 3.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO
{
	public class InstructionSwitch : TrialRunFuncCode
	{
		private List<InstructionSwitchItem> m_oItemList = new List<InstructionSwitchItem>(4);

		public BindingSource BindingSource
		{
			get
			{
				// Each access wraps the list in a new BindingSource; DISPLAY_MEMBER and
				// VALUE_MEMBER name the Caption and Value properties for a bound control.
				return new BindingSource(m_oItemList, string.Empty);
			}
		}

		protected override string IniEntryFuncNo
		{
			get
			{
				return "Instruction_Switch";
			}
		}
		/// <summary>
		/// Empties the list so a later read does not append duplicate items.
		/// </summary>
		public override void clear()
		{
			base.clear();
			m_oItemList.Clear();
		}
		internal override void readFromFile(TrialRunInifile oIniReader)
		{
			base.readFromFile(oIniReader);
			this.addItem(oIniReader, 0);
			this.addItem(oIniReader, 1);
			this.addItem(oIniReader, 2);
			this.addItem(oIniReader, 3);
		}
		private void addItem(TrialRunInifile oIniReader, ushort usValue)
		{
			InstructionSwitchItem oNewItem = new InstructionSwitchItem(oIniReader, usValue);
			if (oNewItem.IsEnabled)
			{
				m_oItemList.Add(oNewItem);
			}
		}
	}

	public class InstructionSwitchItem
	{
		private static class IniEntry
		{
			public const string ITEM = "Instruction_Switch_Item{0}";
		}

		public const string DISPLAY_MEMBER = "Caption";
		public const string VALUE_MEMBER = "Value";

		private ushort m_usValue;
		private string m_strCaption = string.Empty;

		internal InstructionSwitchItem(TrialRunInifile oIniReader, ushort usValue)
		{
			m_strCaption = oIniReader.GetMyIniString(string.Format(IniEntry.ITEM, usValue));
			m_usValue = usValue;
		}

		public string Caption
		{
			get
			{
				return m_strCaption;
			}
		}

		public ushort Value
		{
			get
			{
				return m_usValue;
			}
		}

		public bool IsEnabled
		{
			get
			{
				return !string.IsNullOrEmpty(m_strCaption);
			}
		}
	}
}
