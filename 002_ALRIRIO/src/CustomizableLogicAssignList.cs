/*
 * Keeps the ordered rows of the step assignment table and answers queries over them. Add sorts a
 * tab page or step control into an assignment kind, formats its numbers as display text and
 * appends a row. The other methods scan the rows in order and match either by the one-based
 * Column_Index or by step control reference, returning the first hit or updating the matching
 * rows. Callers fill the list with Add, adjust rows through ChengeStepControlData, SetStepNoAuto
 * and the pass-flag setters, then read results through the Get, Contains and Is methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using ALRIRIO;
using weifen = WeifenLuo.WinFormsUI.Docking;

namespace ALRIRIO
{
	/// <summary>
	/// 割付リスト一覧
	/// </summary>
	public class CustomizableLogicAssignList : ICloneable
	{
		/// <summary>
		/// Rows stay in insertion order; each Column_Index is derived from the row count at
		/// insertion and is never renumbered.
		/// </summary>
		private List<CustomizableLogicAssign> m_listAssign = new List<CustomizableLogicAssign>();

		/// <summary>
		/// 割付データ一覧
		/// </summary>
		public List<CustomizableLogicAssign> AssignData
		{
			get
			{
				// Returns the live list, so anything the caller changes alters this object's rows
				// directly.
				return m_listAssign;
			}
		}

		/// <summary>
		/// データ一覧クリア
		/// </summary>
		public void Clear()
		{
			// Because indexes come from the row count, numbering restarts at 1 with the next Add.
			m_listAssign.Clear();
		}

		/// <summary>
		/// クローンコピー
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// MemberwiseClone is shallow: the copy shares the same row list, so Add or Clear on
			// either object affects both.
			return this.MemberwiseClone();
		}

		/// <summary>
		/// 行データ追加
		/// </summary>
		/// <param name="tabPage">タブページ</param>
		/// <param name="stepControl">回路・FBコール</param>
		/// <param name="bRetrun">戻りタイプ</param>
		/// <param name="nStepNoDefault">ステップ番号(デフォルト値)</param>
		public void Add(CustomizableLogicTabPage tabPage, CustomizableLogicStepControl stepControl, bool bRetrun, int nStepNoDefault)
		{
			string type = "";
			string name = "";
			string priority = "";
			string stepNoUser = "";
			string stepNoAuto = "";
			string stepNoDefault = "";
			bool fix = false;
			string ReservedStepCount = "";
			CustomizableLogicAssign.Types assigntype = CustomizableLogicAssign.Types.Non;

			// 割付種類取得
			if (stepControl == null)
			{
				// With no step control, the row describes the tab page itself, and bRetrun chooses
				// the return-marker kind for program and function block tabs.
				if(tabPage is CustomizableLogicProgramTabPage)
				{
					name = (tabPage as CustomizableLogicProgramTabPage).Text;
					if (bRetrun == true)
					{
						assigntype = CustomizableLogicAssign.Types.ProgramTabReturn;
					}
					else
					{
						assigntype = CustomizableLogicAssign.Types.ProgramTab;
					}
				}
				else if(tabPage is CustomizableLogicFunctionBlockTabPage)
				{
					name = (tabPage as CustomizableLogicFunctionBlockTabPage).Text;
					if(bRetrun == true)
					{
						assigntype = CustomizableLogicAssign.Types.FBTabReturn;
					}
					else
					{
						assigntype = CustomizableLogicAssign.Types.FBTab;
					}
				}
				else
				{
					assigntype = CustomizableLogicAssign.Types.Non;
				}
			}
			else if (stepControl is CustomizableLogicFunctionBlockControl)
			{
				assigntype = CustomizableLogicAssign.Types.FB;
			}
			else if (stepControl is CustomizableLogicLogicControl)
			{
				assigntype = CustomizableLogicAssign.Types.Step;
			}
			else
			{
				assigntype = CustomizableLogicAssign.Types.Non;
			}

			// 割付種類が無い場合は追加しない
			if (assigntype == CustomizableLogicAssign.Types.Non)
			{
				// A tab page or control of any other type leaves the kind as Non, and nothing is
				// added.
				return;
			}

			// 割付タイプで処理分岐
			switch(assigntype)
			{
				case CustomizableLogicAssign.Types.ProgramTab:
					type = "PG";
					break;

				case CustomizableLogicAssign.Types.ProgramTabReturn:
					type = "PG(Return)";
					// A program tab return stops here, so no row of this kind is ever stored.
					return;

				case CustomizableLogicAssign.Types.FBTab:
					type = "FB";
					break;

				case CustomizableLogicAssign.Types.FBTabReturn:
					type = "End of FB";
					break;

				// FB calls and circuits share this branch; only the FB call gets a type label, and
				// both take their column values from the live step control.
				case CustomizableLogicAssign.Types.FB:
				case CustomizableLogicAssign.Types.Step:
					if(assigntype == CustomizableLogicAssign.Types.FB)
					{
						type = "Call FB";
					}

					name = stepControl.SymbolName;
					priority = stepControl.Priority.ToString();
					// A value of -1 means unset and is shown as an empty cell; for example,
					// Priority -1 gives "", while Priority 3 gives "3".
					if(priority == (-1).ToString())
					{
						priority = "";
					}
					stepNoUser = stepControl.StepNoUserAssign.ToString();
					if (stepNoUser == (-1).ToString())
					{
						stepNoUser = "";
					}
					stepNoAuto = stepControl.StepNo.ToString();
					if (stepNoAuto == (-1).ToString())
					{
						stepNoAuto = "";
					}

					// The default step number comes from the caller instead of from the control,
					// and the same -1-to-empty rule applies.
					stepNoDefault = nStepNoDefault.ToString();
					if (stepNoDefault == (-1).ToString())
					{
						stepNoDefault = "";
					}
					fix = stepControl.StepNoFixed;

					ReservedStepCount = stepControl.ReservedStepCount.ToString();
					// A reserved count of 0 is also shown as empty; GetReservedStepCount converts
					// these strings back to numbers.
					if (ReservedStepCount == 0.ToString())
					{
						ReservedStepCount = "";
					}

					break;
			}

			// 追加
			CustomizableLogicAssign tmpAssign = new CustomizableLogicAssign(m_listAssign.Count, assigntype, tabPage, stepControl, type, name, priority, stepNoUser, stepNoAuto, stepNoDefault, fix, ReservedStepCount);

			// 一つ前のデータがプログラム開始か調べる(5001 or 5002又は0001 or 0002)
			int nback = m_listAssign.Count - 1;
			// nback is the position of the last row; -1 means the list is empty, and the new row
			// is simply appended.
			if (nback < 0)
			{
				m_listAssign.Add(tmpAssign);
			}
			else
			{
				CustomizableLogicAssign tmpBackAssign = m_listAssign[m_listAssign.Count - 1];
				if (tmpAssign.Column_AssignType == CustomizableLogicAssign.Types.ProgramTab && tmpBackAssign.Column_AssignType == CustomizableLogicAssign.Types.ProgramTabReturn && tmpBackAssign.Column_TabPage == tmpAssign.Column_TabPage)
				{
					// 一つ前を削除し、追加しない
					m_listAssign.RemoveAt(nback);
				}
				else
				{
					m_listAssign.Add(tmpAssign);
				}
			}
		}

		/// <summary>
		/// 割付回路情報を変更する
		/// </summary>
		/// <param name="stepControl">回路</param>
		/// <param name="priorityNo">優先型番号</param>
		/// <param name="stepNoUser">ステップ番号</param>
		/// <param name="fix">固定フラグ</param>
		public void ChengeStepControlData(CustomizableLogicStepControl stepControl, int priorityNo, int stepNoUser, bool fix)
		{
			// Every row for this control is updated, not just the first. The values go through
			// ToString only, so -1 is stored as "-1" here instead of becoming an empty cell as in
			// Add.
			for (int i = 0; i < m_listAssign.Count; i++)
			{
				if (stepControl == m_listAssign[i].Column_StepControl)
				{
					m_listAssign[i].Column_Priority = priorityNo.ToString();
					m_listAssign[i].Column_StepNoUserAssign = stepNoUser.ToString();
					m_listAssign[i].Column_Fix = fix;
				}
			}
		}

		/// <summary>
		/// 自動割付ステップ番号の設定
		/// </summary>
		/// <param name="stepControl">回路</param>
		/// <param name="stepNoAuto">自動割付ステップ番号</param>
		public void SetStepNoAuto(CustomizableLogicStepControl stepControl, int stepNoAuto)
		{
			for (int i = 0; i < m_listAssign.Count; i++)
			{
				if (stepControl == m_listAssign[i].Column_StepControl)
				{
					// Only the first row for the control is updated, and the method then returns.
					m_listAssign[i].Column_StepNoAutoAssign = stepNoAuto.ToString();
					return;
				}
			}
		}

		/// <summary>
		/// 自動割付チェックフラグ設定
		/// </summary>
		/// <param name="stepControl">回路</param>
		public void SetStepNoAutoAssinPass(CustomizableLogicStepControl stepControl)
		{
			// Marks every row that refers to this control; SetStepNoAutoAssinNoPass clears the
			// same rows, and IsStepNoAutoAssinPass reads the first of them.
			for (int i = 0; i < m_listAssign.Count; i++)
			{
				if (stepControl == m_listAssign[i].Column_StepControl)
				{
					m_listAssign[i].Column_autoAssginPassFlg = true;
				}
			}

		}

		/// <summary>
		/// 自動割付チェックフラグ設定
		/// </summary>
		/// <param name="stepControl">回路</param>
		public void SetStepNoAutoAssinNoPass(CustomizableLogicStepControl stepControl)
		{
			for (int i = 0; i < m_listAssign.Count; i++)
			{
				if (stepControl == m_listAssign[i].Column_StepControl)
				{
					m_listAssign[i].Column_autoAssginPassFlg = false;
				}
			}
		}
		/// <summary>
		/// 指定行の割付情報を返す
		/// </summary>
		/// <param name="nIndex">行 1 or 2 or ...</param>
		public CustomizableLogicAssign GetAssign(int nIndex)
		{
			// Matches the stored one-based Column_Index, not the list position, and returns null
			// when no row has that number, such as 0.
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				if (nIndex == assign.Column_Index)
				{
					return assign;
				}
			}
			return null;
		}

		/// <summary>
		/// 指定行のタブページ情報を返す
		/// </summary>
		/// <param name="nIndex">行 1 or 2 or ...</param>
		public CustomizableLogicTabPage GetTabPage(int nIndex)
		{
			List<CustomizableLogicTabPage> listTabPage = new List<CustomizableLogicTabPage>();
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				if (nIndex == assign.Column_Index)
				{
					return assign.Column_TabPage;
				}
			}
			return null;
		}

		/// <summary>
		/// 指定回路が属するタブページ情報を返す
		/// </summary>
		/// <param name="stepContro">回路</param>
		public CustomizableLogicTabPage GetTabPage(CustomizableLogicStepControl stepContro)
		{
			List<CustomizableLogicTabPage> listTabPage = new List<CustomizableLogicTabPage>();
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				// Matches the control by reference and returns the tab page of its first row, or
				// null when the control has no row.
				if (stepContro == assign.Column_StepControl)
				{
					return assign.Column_TabPage;
				}
			}
			return null;
		}

		/// <summary>
		/// 指定行の回路情報を返す
		/// </summary>
		/// <param name="nIndex">行 1 or 2 or ...</param>
		public CustomizableLogicStepControl GetStepControl(int nIndex)
		{
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				if (nIndex == assign.Column_Index)
				{
					return assign.Column_StepControl;
				}
			}
			return null;
		}

		/// <summary>
		/// 指定行の割付タイプを返す
		/// </summary>
		/// <param name="nIndex">行 1 or 2 or ...</param>
		public CustomizableLogicAssign.Types GetAssignType(int nIndex)
		{
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				if (nIndex == assign.Column_Index)
				{
					return assign.Column_AssignType;
				}
			}
			// Non doubles as the not-found result, because no stored row carries that kind.
			return CustomizableLogicAssign.Types.Non;
		}

		/// <summary>
		/// 指定したタブページに属する回路のインデックス一覧を返す
		/// </summary>
		/// <param name="tabPage">タブページ</param>
		public List<int> GetFollowerIndexList(CustomizableLogicTabPage tabPage)
		{
			List<int> list = new List<int>();
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				if (assign.Column_TabPage == tabPage)
				{
					// Only circuit and FB call rows are collected; the tab's own PG or FB marker
					// rows are left out even though they share the tab page.
					if (assign.Column_AssignType == CustomizableLogicAssign.Types.Step || assign.Column_AssignType == CustomizableLogicAssign.Types.FB)
					{
						list.Add(assign.Column_Index);
					}
				}
			}
			return list;
		}

		/// <summary> 
		/// 指定した機能ブロック部の、開始Stepと戻りページ行インデックス一覧を取得する 
		/// </summary>
		/// <param name="tabPage">タブページ</param>
		public List<int> GetFBTabIndexList(CustomizableLogicTabPage tabPage)
		{
			List<int> list = new List<int>();
			// A tab page that is not a function block tab gives an empty list without any scan.
			if (tabPage is CustomizableLogicFunctionBlockTabPage)
			{
				foreach (CustomizableLogicAssign assign in m_listAssign)
				{
					if (tabPage == assign.Column_TabPage)
					{
						if (assign.Column_AssignType == CustomizableLogicAssign.Types.FBTab || assign.Column_AssignType == CustomizableLogicAssign.Types.FBTabReturn)
						{
							// 行Indexを追加。
							list.Add(assign.Column_Index);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// 渡されたタブと同じ階層にある機能ブロック部の開始Stepもしくは、戻りページタブのインデックス
		/// を返す
		/// </summary>
		/// <param name="tabPage"></param>
		/// <returns>対象が見つからなければnull</returns>
		public int? GetFBTabIndex(CustomizableLogicTabPage tabPage)
		{
			if (tabPage is CustomizableLogicFunctionBlockTabPage)
			{
				foreach (CustomizableLogicAssign assign in m_listAssign)
				{
					if (tabPage == assign.Column_TabPage)
					{
						if (assign.Column_AssignType == CustomizableLogicAssign.Types.FBTab || assign.Column_AssignType == CustomizableLogicAssign.Types.FBTabReturn)
						{
							// Returns the first FBTab or FBTabReturn row of this tab in list
							// order; null when the tab is not a function block tab or has neither
							// kind of row.
							return assign.Column_Index;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 指定したステップ番号がデータ一覧に含まれているか調べる
		/// </summary>
		/// <param name="nNo">ステップ番号</param>
		/// <returns></returns>
		public bool ContainsStepNoUser(string nNo)
		{
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				// Ordinal string equality: "5" and "05" do not match, and an empty string matches
				// any row whose user step number is unset, tab rows included.
				if (nNo == assign.Column_StepNoUserAssign)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 指定したステップ番号がデータ一覧に含まれているか調べる
		/// </summary>
		/// <param name="nNo">ステップ番号</param>
		/// <param name="stepControl">回路・FBコール(この回路はチェックしない)</param>
		/// <returns></returns>
		public bool ContainsStepNoUser(string nNo, CustomizableLogicStepControl stepControl)
		{
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				// Rows of the given control are skipped, so that control's own current number
				// never counts as a match.
				if (stepControl == assign.Column_StepControl)
				{
					// チェックしない
					continue;
				}

				if (nNo == assign.Column_StepNoUserAssign)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 指定したステップ番号がデータ一覧に含まれているか調べる
		/// </summary>
		/// <param name="nNo">ステップ番号</param>
		/// <returns></returns>
		public bool ContainsStepNoAuto(string nNo)
		{
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				// Uses the same string matching as ContainsStepNoUser, but against the
				// auto-assigned column.
				if (nNo == assign.Column_StepNoAutoAssign)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 指定した回路の省略時のステップ番号が未設定であるか調べる
		/// </summary>
		/// <param name="stepControl">回路</param>
		/// <returns></returns>
		public bool IsStepNoDefaultEmpty(CustomizableLogicStepControl stepControl)
		{
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				if (stepControl == assign.Column_StepControl)
				{
					// Only the first row for the control decides; a control with no row gives
					// false rather than true.
					if (assign.Column_StepNoDefault == "")
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 指定した回路の自動設定ステップ番号が未設定であるか調べる
		/// </summary>
		/// <param name="stepControl">回路</param>
		/// <returns></returns>
		public bool IsStepNoAutoEmpty(CustomizableLogicStepControl stepControl)
		{
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				if (stepControl == assign.Column_StepControl)
				{
					// As in IsStepNoDefaultEmpty, the first matching row decides, and a control
					// with no row gives false.
					if (assign.Column_StepNoAutoAssign == "")
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 指定した回路の自動割付チェックフラグが設定されているか調べる
		/// </summary>
		/// <param name="stepControl">回路</param>
		/// <returns></returns>
		public bool IsStepNoAutoAssinPass(CustomizableLogicStepControl stepControl)
		{
			// Returns the pass flag of the first row for the control, or false when the control
			// has no row.
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				if (stepControl == assign.Column_StepControl && stepControl.SymbolId == assign.Column_StepControl.SymbolId)
				{
					if (assign.Column_autoAssginPassFlg == true)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 指定した優先型番号がデータ一覧に含まれているか調べる
		/// </summary>
		/// <param name="nNo">優先型番号</param>
		/// <returns></returns>
		public bool ContainsPriorityNo(string nNo)
		{
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				// Unset priorities (-1) were stored as "" by Add, so passing an empty string
				// matches those rows and every tab row.
				if (nNo == assign.Column_Priority)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 指定した回路の割付情報がリストに含まれているか
		/// </summary>
		/// <param name="control">回路</param>
		public bool ContainsStepControl(CustomizableLogicStepControl control)
		{
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				if (control == assign.Column_StepControl)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 指定したステップ番号が既に決定・固定されているか
		/// </summary>
		/// <param name="nNo">ステップ番号</param>
		/// <returns></returns>
		public bool StepNoUserAssignFixed(string nNo)
		{
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				// The first row holding this user step number decides the result; later rows with
				// the same number are not examined.
				if (nNo == assign.Column_StepNoUserAssign)
				{
					if (assign.Column_Fix == true)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 割付回路数を返す
		/// </summary>
		/// <returns>割付回路数</returns>
		public int GetStepCount()
		{
			int stepCount = 0;

			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				// Counts circuit rows only; FB call rows are left out here but included in
				// GetReservedStepCount.
				if (assign.Column_AssignType == CustomizableLogicAssign.Types.Step)
				{
					stepCount++;
				}
			}

			return stepCount;
		}

		/// <summary>
		/// 割付回路数(回路占有数)を返す
		/// </summary>
		/// <returns>割付回路数</returns>
		public int GetReservedStepCount()
		{
			int stepCount = 0;

			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				if (assign.Column_AssignType == CustomizableLogicAssign.Types.Step || assign.Column_AssignType == CustomizableLogicAssign.Types.FB)
				{
					// FB call rows add to the total as well; blank cells stand for a count of 0
					// from Add, and ConversionFunc.toInt receives 0 as its second argument.
					stepCount += ConversionFunc.toInt(assign.Column_ReservedStepCount, 0);
				}
			}

			return stepCount;
		}

		/// <summary>
		/// 制限付きの場合、名称を空にする
		/// </summary>
		public void HiddenNameLocked()
		{
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				switch(assign.Column_AssignType)
				{
					case CustomizableLogicAssign.Types.ProgramTab:
					case CustomizableLogicAssign.Types.ProgramTabReturn:
					case CustomizableLogicAssign.Types.FBTab:
					case CustomizableLogicAssign.Types.FBTabReturn:
					case CustomizableLogicAssign.Types.Step:
						// Tab marker rows and circuit rows follow the lock of their own tab page,
						// so Column_TabPage must not be null for these kinds.
						if(assign.Column_TabPage.IsAncestorLocked == true)
						{
							assign.Column_Name = string.Empty;
						}
						break;

					case CustomizableLogicAssign.Types.FB:
						// An FB call row follows the lock of the function block tab it calls
						// instead, and is left unchanged when the cast or that tab is null.
						CustomizableLogicFunctionBlockControl userControl = assign.Column_StepControl as CustomizableLogicFunctionBlockControl;
						if (userControl != null && userControl.FunctionBlockTabPage != null && userControl.FunctionBlockTabPage.IsAncestorLocked == true)
						{
							assign.Column_Name = string.Empty;
						}
						break;
				}
			}
		}

		/// <summary>
		/// ステップ番号の最大を取得
		/// </summary>
		public int GetMaxStepNo()
		{
			// bfirst lets the first decided step number win whatever its value, and with no
			// decided rows the result stays -1; for example, decided numbers 12, 7 and 30 give 30.
			int nMax = -1;
			bool bfirst = true;

			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				// Tab rows, which have no control, and controls whose step number is not decided
				// are skipped.
				if (assign != null && assign.Column_StepControl != null && assign.Column_StepControl.IsStepNoDecided == true)
				{
					// 一つ目は無条件
					if (bfirst == true || nMax < assign.Column_StepControl.StepNo)
					{
						nMax = assign.Column_StepControl.StepNo;
						bfirst = false;
					}
				}
			}

			return nMax;
		}

		/// <summary>
		/// ファンクションコード割付対象になる回路一覧を取得する
		/// </summary>
		public CustomizableLogicStepInfoList GetFunctonCodeAssignTargetList()
		{
			CustomizableLogicStepInfoList list = new CustomizableLogicStepInfoList();

			//割付回路データからAssignTypeがStepでSTEP番号決定済みのものを全て抽出
			foreach (CustomizableLogicAssign assign in m_listAssign)
			{
				// Reads StepNo from the live control rather than the stored text column and keeps
				// list order; FB call rows are not included.
				if (assign.Column_AssignType == CustomizableLogicAssign.Types.Step && assign.Column_StepControl.StepNo != -1)
				{
					list.Add(new CustomizableLogicStepInfo(assign.Column_StepControl.StepNo, assign.Column_TabPage, assign.Column_StepControl));
				}
			}

			return list;
		}

	}
}
