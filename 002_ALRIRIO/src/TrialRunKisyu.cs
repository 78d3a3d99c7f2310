/*
 * Reads the kisyu function code number and its format from the TrialRun section of XLoader.INI in
 * the application's startup folder.
 */
using ALRIRIO.Class.CINIread;
using System.Windows.Forms;
using System.IO;

namespace ALRIRIO
{
	public class TrialRunKisyu : TrialRunFuncCode
	{
		private const string FILENAME = "XLoader.INI";
		private string FilePath
		{
			get
			{
				return Path.Combine(Application.StartupPath, FILENAME);
			}
		}
		public void readFromFile()
		{
			TrialRunInifile oIniFile = new TrialRunInifile(this.FilePath);
			base.readFromFile(oIniFile);
		}

		protected override string IniEntryFuncNo
		{
			get
			{
				return "Kisyu";
			}
		}
	}
}
