/*
 * Runs function code assignment over a list of step entries, each pairing a number with its tab
 * page and step control, and each sortable by that number. AssignFunctionCode runs the normal pass
 * and the input/output pass over every entry, then both again, stopping after the first pass that
 * reports failure. Log output is hidden while a step under a locked ancestor is processed. Step
 * number range errors are logged for each step, while a CustomizableLogicKisyuException stops the
 * whole run with a logged message.
 */
using System;
using System.Collections.Generic;

namespace ALRIRIO{
	/// <summary>
	/// ステップ情報(ソート機能付き)
	/// </summary>
	public class CustomizableLogicStepInfo : IComparable
	{
		/// <summary>ステップ番号又はプライオリティ</summary>
		private int m_nStepNoOrPriority;
		/// <summary>タブページ</summary>
		private CustomizableLogicTabPage m_tabPage;
		/// <summary>回路</summary>	
		private CustomizableLogicStepControl m_stepControl;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="nStepNoOrPriority">ステップ番号又はプライオリティ</param>
		/// <param name="tabPage">タブページ</param>
		/// <param name="stepControl">回路</param>
		public CustomizableLogicStepInfo(int nStepNoOrPriority, CustomizableLogicTabPage tabPage, CustomizableLogicStepControl stepControl)
		{
			m_nStepNoOrPriority = nStepNoOrPriority;
			m_tabPage = tabPage;
			m_stepControl = stepControl;
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~CustomizableLogicStepInfo()
		{
			// 参照型はnull設定を行う
			m_tabPage = null;
			m_stepControl = null;
		}

		/// <summary>ステップ番号又はプライオリティ取得</summary>
		public int StepNoOrPriority { get { return m_nStepNoOrPriority; } }
		/// <summary>タブページ取得</summary>
		public CustomizableLogicTabPage TabPage { get { return m_tabPage; } }
		/// <summary>回路取得</summary>
		public CustomizableLogicStepControl StepControl { get { return m_stepControl; } }

		/// <summary>
		/// 比較メソッド
		/// </summary>
		/// <param name="obj">比較対象</param>
		/// <returns>-1:自身の方が小さい、0:同じ、1:自身の方が大きい</returns>
		public int CompareTo(Object obj)
		{
			// A null argument sorts before this entry, and an object of any other type throws
			// instead of being compared.
			if (obj == null) return 1;

			if (!(this.GetType() == obj.GetType()))
				throw new ArgumentException("別の型とは比較できません。", "obj");

			// Entries are ordered by the number alone, so equal numbers compare as 0 and their
			// order after List.Sort is not fixed.
			return this.StepNoOrPriority.CompareTo(((CustomizableLogicStepInfo)obj).StepNoOrPriority);
		}
	}


	/// <summary>
	/// ステップ情報リストクラス
	/// 本クラスを経由してファンクションコードの割付を行う
	/// </summary>
	public class CustomizableLogicStepInfoList : List<CustomizableLogicStepInfo>
	{
		/// <summary>
		/// 割付
		/// </summary>
		/// <param name="form">上位フォーム</param>
		public bool AssignFunctionCode(CustomizableLogicKisyuIni kisyuIni, CustomizableLogicForm form)
		{
			bool ret = true;

			try
			{
				// The order is Phase1, Phase2, Phase1, Phase2, and each call runs only if the
				// previous one returned true; for example, if the first Phase2 returns false, the
				// second Phase1 and Phase2 never run and false is returned.
				ret = this.AssignFunctionCode(AssingnPhases.Phase1, kisyuIni, form);
				if (ret == true)
				{
					ret = this.AssignFunctionCode(AssingnPhases.Phase2, kisyuIni, form);
					if (ret == true)
					{
						ret = this.AssignFunctionCode(AssingnPhases.Phase1, kisyuIni, form);
						if (ret == true)
						{
							ret = this.AssignFunctionCode(AssingnPhases.Phase2, kisyuIni, form);
						}
					}
				}
			}
			catch (CustomizableLogicKisyuException ex)
			{
				ret = false;
				// API.TouchPanel_Connect_Check chooses between the two message formats; both are
				// filled with ex.Kisyu.KisyuCode and GenerationCode.
				if (API.TouchPanel_Connect_Check() == 1)
				{
					form.LogWriterError(string.Format(CustomizableLogicResources.FunctionCodeAssign_InvalidKisyu_TP, ex.Kisyu.KisyuCode, ex.Kisyu.GenerationCode));
				}
				else
				{
					form.LogWriterError(string.Format(CustomizableLogicResources.FunctionCodeAssign_InvalidKisyu, ex.Kisyu.KisyuCode, ex.Kisyu.GenerationCode));
				}
			}
			return ret;
		}

		/// <summary>
		/// 割付処理Phase Enum
		/// </summary>
		enum AssingnPhases
		{
			/// <summary>回路通常割付け</summary>
			Phase1,
			/// <summary>回路入出力割付け</summary>
			Phase2
		}

		/// <summary>
		/// 割付処理(処理順個別指定)
		/// </summary>
		/// <param name="ePhase">処理方法</param>
		/// <param name="form">上位フォーム</param>
		private bool AssignFunctionCode(AssingnPhases ePhase, CustomizableLogicKisyuIni kisyuIni, CustomizableLogicForm form)
		{
			bool ret = true;
			// Every entry is processed even after a failure; a failing step only makes the overall
			// result false.
			foreach (CustomizableLogicStepInfo stepInfo in this)
			{
				if (stepInfo.StepControl.IsAncestorLocked == true)
				{
					// Hiding starts for each entry and is paired with LogOutputNotDisplayEnd in
					// the finally block, so it ends even when a phase throws.
					form.LogOutputNotDisplayStart();		// 非表示
				}

				try
				{
					switch (ePhase)
					{
						// 回路通常割付け
						case AssingnPhases.Phase1:
							if (AssignFunctionCode_Phase1(kisyuIni, stepInfo.StepControl, form) != true)
							{
								ret = false;
							}
							break;

						// 回路入出力割付け
						case AssingnPhases.Phase2:
							if (AssignFunctionCode_Phase2(stepInfo.StepControl, form) != true)
							{
								ret = false;
							}
							break;
					}
				}
				finally
				{
					// The lock state is read again here, so Start and End stay paired only while
					// IsAncestorLocked keeps returning the same value.
					if (stepInfo.StepControl.IsAncestorLocked == true)
					{
						form.LogOutputNotDisplayEnd();
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// 割付処理 割付Phase.1
		/// <para>回路通常割付</para>
		/// </summary>
		/// <param name="stepControl">シンボル</param>
		/// <param name="form">上位フォーム</param>
		private bool AssignFunctionCode_Phase1(CustomizableLogicKisyuIni kisyuIni, CustomizableLogicStepControl stepControl, CustomizableLogicForm form)
		{
			bool ret = false;
			try
			{
				// Only step number range errors are caught here, logged with the number and its
				// allowed range, and the result then stays false. Other exceptions pass through,
				// including CustomizableLogicKisyuException, which the public AssignFunctionCode
				// handles.
				ret = stepControl.AssignFunctionCode(kisyuIni);
			}
			catch (CustomizableLogicStepNoException ex)
			{
				form.LogWriterError(string.Format(CustomizableLogicResources.FunctionCodeAssign_StepNoRangeOver, ex.StepNo, ex.StepNoMin, ex.StepNoMax));
			}
			return ret;
		}

		/// <summary>
		/// 割付処理 割付Phase.2
		/// <para>入出力回路割付</para>
		/// </summary>
		/// <param name="stepControl">シンボル</param>
		/// <param name="form">上位フォーム</param>
		private bool AssignFunctionCode_Phase2(CustomizableLogicStepControl stepControl, CustomizableLogicForm form)
		{
			// Nothing is caught here; exceptions reach the public AssignFunctionCode, which
			// handles only CustomizableLogicKisyuException.
			return stepControl.SetInOutFunctionCode();
		}
	}
}
