/*
 * Holds one row of the step assignment table: the tab page or step control the row stands for, its
 * assignment kind, and the text shown in each column. CustomizableLogicAssignList.Add builds these
 * rows after turning -1 numbers and a zero reserved count into empty strings, and later updates
 * them through the Column_ setters. The index is stored one-based, and the list finds rows either
 * by that index or by step control reference.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using weifen = WeifenLuo.WinFormsUI.Docking;

namespace ALRIRIO
{
	public class CustomizableLogicAssign
	{
		/// <summary>
		/// 割付方法
		/// </summary>
		public enum Types : sbyte
		{
			/// <summary>
			/// No row of this kind is ever stored, because Add returns early for it; GetAssignType
			/// returns it as its not-found result.
			/// </summary>
			Non = 0,
			ProgramTab = 1,					// プログラム
			ProgramTabReturn = 2,			// プログラム(開始Step無しのため、表示しない)
			FBTab = 3,						// 機能ブロック部
			FBTabReturn = 4,				// 機能ブロック部(戻りタブ)
			FB = 5,							// 機能ブロックコール
			Step = 6,						// 回路ブロック
		}

		private CustomizableLogicStepControl m_stepControl;
		private CustomizableLogicTabPage m_tabPage;
		/// <summary>
		/// One-based row number fixed when the row is created; it is not renumbered if other rows
		/// are later removed.
		/// </summary>
		private int m_index;
		private CustomizableLogicAssign.Types m_assignType;
		/// <summary>
		/// Display label for the kind, such as "PG" or "Call FB"; circuit (Step) rows keep an empty
		/// string.
		/// </summary>
		private string m_type;
		private string m_name;
		/// <summary>
		/// Step numbers, priority and reserved count are kept as text, with an empty string meaning
		/// unset, so lookups in the list compare them as strings.
		/// </summary>
		private string m_stepNoDefault;
		private string m_stepNoAuto;
		private string m_priority;
		private string m_stepNoUser;
		private bool m_fix;
		private string m_ReservedStepCount;
		/// <summary>
		/// Starts false on every new row; SetStepNoAutoAssinPass and SetStepNoAutoAssinNoPass
		/// change it.
		/// </summary>
		private bool m_autoAssginPass;

		public CustomizableLogicTabPage Column_TabPage
		{
			get
			{
				return m_tabPage;
			}
			set
			{
				m_tabPage = value;
			}
		}

		public CustomizableLogicStepControl Column_StepControl
		{
			get
			{
				return m_stepControl;
			}
			set
			{
				m_stepControl = value;
			}
		}

		public int Column_Index
		{
			get
			{
				return m_index;
			}
			set
			{
				m_index = value;
			}
		}

		public string Column_Type
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
			}
		}

		public CustomizableLogicAssign.Types Column_AssignType
		{
			get
			{
				return m_assignType;
			}
			set
			{
				m_assignType = value;
			}
		}

		public string Column_Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		public string Column_StepNoDefault
		{
			get
			{
				return m_stepNoDefault;
			}
			set
			{
				m_stepNoDefault = value;
			}
		}

		public string Column_StepNoAutoAssign
		{
			get
			{
				return m_stepNoAuto;
			}
			set
			{
				m_stepNoAuto = value;
			}
		}

		public string Column_Priority
		{
			get
			{
				return m_priority;
			}
			set
			{
				m_priority = value;
			}
		}

		public string Column_StepNoUserAssign
		{
			get
			{
				return m_stepNoUser;
			}
			set
			{
				m_stepNoUser = value;
			}
		}

		public bool Column_Fix
		{
			get
			{
				return m_fix;
			}
			set
			{
				m_fix = value;
			}
		}

		public string Column_ReservedStepCount
		{
			get
			{
				return m_ReservedStepCount;
			}
			set
			{
				m_ReservedStepCount = value;
			}
		}

		public bool Column_autoAssginPassFlg
		{
			get
			{
				return m_autoAssginPass;
			}
			set
			{
				m_autoAssginPass = value;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CustomizableLogicAssign(int index, CustomizableLogicAssign.Types assignType, CustomizableLogicTabPage tabPage, CustomizableLogicStepControl stepControl, string type, string name, string priority,
			string stepNoUser, string stepNoAuto, string stepNoDefault, bool fix, string ReservedStepCount)
		{
			// Example: the first row is built while the list is empty, so it receives 0 and stores
			// 1, and GetAssign(1) then finds it.
			m_index = index + 1;						// 0スタートで設定されるため、1スタートに変更
			m_assignType = assignType;
			m_type = type;
			m_name = name;
			m_priority = priority;
			m_stepNoUser = stepNoUser;
			m_stepNoAuto = stepNoAuto;
			m_stepNoDefault = stepNoDefault;
			m_fix = fix;
			m_ReservedStepCount = ReservedStepCount;
			m_tabPage = tabPage;
			m_stepControl = stepControl;
			m_autoAssginPass = false;
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~CustomizableLogicAssign()
		{
			// 参照型はnull設定を行う
			m_stepControl = null;
			m_tabPage = null;
		}
	}
}
