/*
 * Lists the choices of an InstructionSwitch in a data-bound combo box and reports the chosen
 * item's value. Setting TargetFunction first clears the old list, then binds the display and value
 * members and the data source to the switch's BindingSource. WriteValue reads the selection back.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO
{
	/// <summary>
	/// 指令切替の選択肢（試運転情報の Instruction_Switch_Item0..3）を並べるコンボボックス
	/// </summary>
	public class InstructionSwitchComboBox : ComboBox
	{
		private InstructionSwitch m_oTargetFunction = null;

		/// <summary>
		/// 選択肢の元になる指令切替。設定すると選択肢を作り直す（null で空にする）
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public InstructionSwitch TargetFunction
		{
			get
			{
				return m_oTargetFunction;
			}
			set
			{
				// resetItems also sets m_oTargetFunction to null, so the new value has to be
				// stored after this call and not before it.
				this.resetItems();
				m_oTargetFunction = value;
				if (m_oTargetFunction != null)
				{
					this.DisplayMember = InstructionSwitchItem.DISPLAY_MEMBER;
					this.ValueMember = InstructionSwitchItem.VALUE_MEMBER;
					this.DataSource = m_oTargetFunction.BindingSource;
				}
			}
		}

		/// <summary>
		/// インバータに書き込む値（選択中の項目の値。未選択は 0）
		/// </summary>
		[Browsable(false)]
		public ushort WriteValue
		{
			get
			{
				InstructionSwitchItem oItem = this.SelectedItem as InstructionSwitchItem;
				// Returns 0 both when nothing is selected and when the selected item is not an
				// InstructionSwitchItem.
				return (oItem != null) ? oItem.Value : (ushort)0;
			}
		}

		/// <summary>
		/// 選択肢を空にする
		/// </summary>
		public void resetItems()
		{
			m_oTargetFunction = null;
			// DataSource is cleared before Items.Clear because WinForms does not allow the Items
			// collection of a bound combo box to be changed.
			this.DataSource = null;
			this.Items.Clear();
		}
	}
}
