/*
 * A table of drive signal definitions keyed by a fixed list of fifteen names and loaded from the
 * trial run INI; parseMonitorValue decodes one status word into an on/off flag for each name.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
	public class TrialRunDriveItems : Dictionary<string, TrialRunDriveItem>
	{
		public Dictionary<string, bool> parseMonitorValue(ushort usValue)
		{
			Dictionary<string, bool> retVal = new Dictionary<string, bool>();

			foreach (string strName in Keys)
			{
				if (this.ContainsKey(strName))
				{
					retVal[strName] = this[strName].parseMonitorValue(usValue);
				}
			}

			return retVal;
		}

		internal void readFromFile(TrialRunInifile oIniReader)
		{
			// Clearing first makes a reload replace the table rather than merge with it; every
			// name gets an entry even when its INI keys are missing, with zero masks.
			this.Clear();
			addNewItem(oIniReader, "FWD");
			addNewItem(oIniReader, "REV");
			addNewItem(oIniReader, "STOP");
			addNewItem(oIniReader, "X1");
			addNewItem(oIniReader, "X2");
			addNewItem(oIniReader, "X3");
			addNewItem(oIniReader, "X4");
			addNewItem(oIniReader, "X5");
			addNewItem(oIniReader, "X6");
			addNewItem(oIniReader, "X7");
			addNewItem(oIniReader, "X8");
			addNewItem(oIniReader, "X9");
			addNewItem(oIniReader, "XF");
			addNewItem(oIniReader, "XR");
			addNewItem(oIniReader, "RESET");
		}
		private void addNewItem(TrialRunInifile oIniReader, string strName)
		{
			TrialRunDriveItem oNewItem = new TrialRunDriveItem(oIniReader, strName);
			this[strName] = oNewItem;
		}
	}
}
