/*
 * Supplies the INI entry name that the base class reads this function code number from.
 */
namespace ALRIRIO
{
	public class InstructionOperation : TrialRunFuncCode
	{
		protected override string IniEntryFuncNo
		{
			get
			{
				return "Instruction_Operation";
			}
		}
	}
}
