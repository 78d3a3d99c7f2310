/*
 * An INI reader bound to one section, "TrialRun" unless another is given, so callers pass only
 * entry names.
 */
namespace ALRIRIO
{
	class TrialRunInifile : CIniReadCustom
	{
		private string m_strSection = DEFAULT_SECTION;
		private const string DEFAULT_SECTION = "TrialRun";

		public TrialRunInifile(string strIniFileName) : this(strIniFileName, DEFAULT_SECTION)
		{
		}

		public TrialRunInifile(string strIniFileName, string strSection) : base(strIniFileName)
		{
			m_strSection = strSection;
		}

		public string GetMyIniString(string strEntry)
		{
			return GetIniString(m_strSection, strEntry);
		}
		public int GetMyIniInt(string strEntry, int nDefault)
		{
			return GetIniInt(m_strSection, strEntry, nDefault);
		}
		/// <summary>
		/// In an unchecked context the cast keeps the low 16 bits, so 65537 becomes 1 and -1
		/// becomes 65535.
		/// </summary>
		public ushort GetMyIniUInt16(string strEntry, ushort usDefault)
		{
			return (ushort)GetMyIniInt(strEntry, usDefault);
		}
	}
}
