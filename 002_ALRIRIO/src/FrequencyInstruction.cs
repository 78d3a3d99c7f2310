/*
 * Supplies the INI entry name that the base class reads this function code number from.
 */
namespace ALRIRIO
{
	public class FrequencyInstruction : TrialRunFuncCode
	{
		protected override string IniEntryFuncNo
		{
			get
			{
				return "Frequency_Instruction";
			}
		}
	}
}
