/*
 * Reads a function code's format number from the FuncCodeCommon section, under an entry named
 * after the function code number: for number N the entry is "N_Format".
 */
using ALRIRIO.Class.CINIread;
using System.Windows.Forms;

namespace ALRIRIO
{
	public class FuncCodeCommon
	{
		#region 定数定義
		private class IniSection
		{
			public const string FUNCCODECOMMON = "FuncCodeCommon";
		}
		private class IniEntry
		{
			public const string FORMAT = "{0}_Format";
		}
		#endregion 定数定義

		private ushort m_usFormat;

		public FuncCodeCommon()
		{
		}

		internal FuncCodeCommon(cIni oIniReader, string strFuncNo)
		{
			readFromFile(oIniReader, strFuncNo);
		}

		#region Property
		public ushort Format
		{
			get
			{
				return m_usFormat;
			}
		}
		#endregion Property

		#region Method
		internal void readFromFile(cIni oIniReader, string strFuncNo)
		{
			// TryParse leaves the format at 0 when the entry is missing, empty or not a valid
			// ushort.
			ushort.TryParse(oIniReader.GetIniString(IniSection.FUNCCODECOMMON, string.Format(IniEntry.FORMAT, strFuncNo)), out m_usFormat);
		}
		#endregion Method
	}
}
