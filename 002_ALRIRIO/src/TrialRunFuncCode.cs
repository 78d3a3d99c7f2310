/*
 * Base class for settings identified by a function code number. A subclass names the INI entry,
 * and readFromFile reads the number from that entry and then looks up the number's format in the
 * common section. IsReaded becomes true once a non-empty number has been read.
 */
using ALRIRIO.Class.CINIread;
using System.Windows.Forms;

namespace ALRIRIO
{
	public abstract class TrialRunFuncCode
	{
		protected string m_strFuncNo = string.Empty;
		protected ushort m_usFormat = 0;

		#region Property
		protected abstract string IniEntryFuncNo
		{
			get;
		}

		public string FuncNo
		{
			get
			{
				return m_strFuncNo;
			}
		}
		public ushort Format
		{
			get
			{
				return m_usFormat;
			}
		}
		public bool IsReaded
		{
			get
			{
				return !string.IsNullOrEmpty(m_strFuncNo);
			}
		}
		#endregion

		public virtual void clear()
		{
			m_strFuncNo = string.Empty;
			m_usFormat = 0;
		}
		#region override
		public override string ToString()
		{
			return string.Format("FuncNo:{0} / Format:{1}", m_strFuncNo, m_usFormat);
		}
		#endregion override

		internal virtual void readFromFile(TrialRunInifile oIniReader)
		{
			this.clear();

			m_strFuncNo = oIniReader.GetMyIniString(this.IniEntryFuncNo);
			this.m_usFormat = (new FuncCodeCommon(oIniReader, m_strFuncNo)).Format;
		}
	}
}
