/*
 * Provides a grid dialog for editing the step number, priority, fixed flag and reserved step count
 * of each entry of a CustomizableLogicForm before automatic assignment. The constructor builds the
 * columns. It then calls UpdateData, which runs the form's AssignStepFunction, clones the form's
 * AssignList and binds the clone to the grid, so edits change only the copy. ListSaveData later
 * writes the copy into each entry's step control. Cell events set per-cell read-only styling,
 * check typed numbers through CellCheck, and spread Fix checkbox changes between FB tab rows and
 * their follower rows. Closing compares the copy against the step controls and offers to save any
 * differences.
 */
using CommonParts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ALRIRIO
{
	/// <summary>
	/// Modeless-capable dialog tied to one CustomizableLogicForm, which the static FindOpenForm
	/// looks up through ParentCustomizableLogicForm.
	/// </summary>
	public class CustomizableLogicStepNoSettingDialog : Form
	{
		/// <summary>
		/// Selects which range checks CellCheck applies: StepNo for the user step number column,
		/// Priority for the priority column, ReservedStepCount for the reserved count column.
		/// </summary>
		public enum RowType : sbyte
		{
			StepNo,
			Priority,
			ReservedStepCount
		}
		/// <summary>
		/// Column names double as DataPropertyName, so each must match a property of the bound
		/// assign items. The methods below use the same text as literal strings rather than these
		/// constants, so a rename must change both.
		/// </summary>
		private const string DGV_COLUMN_INDEX = "Column_Index";
		private const string DGV_COLUMN_TYPE = "Column_Type";
		private const string DGV_COLUMN_NAME = "Column_Name";
		private const string DGV_COLUMN_PRIORITY = "Column_Priority";
		private const string DGV_COLUMN_STEPNO_USER = "Column_StepNoUserAssign";
		private const string DGV_COLUMN_STEPNO_AUTO = "Column_StepNoAutoAssign";
		private const string DGV_COLUMN_STEPNO_DEFAULT = "Column_StepNoDefault";
		private const string DGV_COLUMN_FIX = "Column_Fix";
		private const string DGV_COLUMN_ASSIGN_TYPE = "Column_AssignType";
		private const string DGV_COLUMN_TABPAGE = "Column_TabPage";
		private const string DGV_COLUMN_STEPCONTROL = "Column_Stepcontrol";
		/// <summary>
		/// Passed to the step-number context menu's Initialize together with the form's
		/// MaxNumOfStep.
		/// </summary>
		private const int nStepNoGroupRange = 20;
		/// <summary>
		/// Owning form. Its AssignList supplies the data, and its step controls receive the values
		/// saved by ListSaveData.
		/// </summary>
		private CustomizableLogicForm m_form;
		/// <summary>
		/// Clone of the form's AssignList that is bound to the grid. It is cleared and replaced on
		/// every UpdateData, so unsaved grid edits are lost on reload.
		/// </summary>
		private CustomizableLogicAssignList m_assignlist;
		/// <summary>
		/// These style objects are shared by every cell they are assigned to, so a ForeColor set
		/// through one cell's Style changes all cells holding the same instance.
		/// </summary>
		private DataGridViewCellStyle defaultCellStyle;
		private DataGridViewCellStyle readOnlyCellStyle;
		/// <summary>
		/// Second reference to dataGridView_StepPrioritySetting; both names reach the same grid.
		/// </summary>
		private DataGridView m_dgv;
		/// <summary>
		/// Re-entry guard set while CellValueChanged spreads a Fix change. It stops the Fix values
		/// written by ChengeDataGridViewFixed from starting another round of spreading, and it
		/// keeps CurrentCellDirtyStateChanged from committing meanwhile.
		/// </summary>
		private bool m_bCheckBoxControl;
		private IContainer components;
		private Label label_Explanation;
		private Button button_AutoAssign;
		private Button button_Cancel;
		private TextBox textBox_StepStatus;
		private DataGridView dataGridView_StepPrioritySetting;
		private Button button_LayoutReadIn;
		private CustomizableLogicStepNoContextMenuStrip contextMenuStrip_StepNo;
		private Button button_AllFixCancel;
		private const string DGV_COLUMN_RESERVED_STEP_COUNT = "Column_ReservedStepCount";
		/// <summary>
		/// Read only by the constructor, which passes it as the check-only flag of the first
		/// UpdateData.
		/// </summary>
		private bool m_CheckOnly = true;
		/// <summary>
		/// Background colours applied to the Name and Fix cells by SetDataGridViewCellReadOnly,
		/// depending on whether a locked ancestor exists.
		/// </summary>
		private Color cellColorDefault = Color.White;
		private Color cellColorReadOnly = Color.LightGray;
		/// <summary>
		/// Target cell for a context-menu choice: X holds a column index and Y a row index, as used
		/// by contextMenuStrip_StepNo_MenuItemClick.
		/// </summary>
		private Point m_pointCellContextMenu = Point.Empty;
		/// <summary>
		/// Compared by FindOpenForm to decide which dialog belongs to a given form.
		/// </summary>
		public CustomizableLogicForm ParentCustomizableLogicForm
		{
			get
			{
				return this.m_form;
			}
		}
		/// <summary>
		/// Order matters: InitializeComponent creates the grid, m_dgv must point to it before
		/// ColumnControl, and the columns must exist before UpdateData binds data, because
		/// AutoGenerateColumns is turned off.
		/// </summary>
		public CustomizableLogicStepNoSettingDialog(CustomizableLogicForm form)
		{
			this.InitializeComponent();
			this.m_form = form;
			this.m_dgv = this.dataGridView_StepPrioritySetting;
			// Nests the form's FileName inside two resource format strings to build the caption.
			base.Text = string.Format(CustomizableLogicResources.Assign_window_name, string.Format(CustomizableLogicResources.Form_Text_Format, form.FileName));
			this.ColumnControl();
			int nErrorCount = 0;
			int nWarningCount = 0;
			// The first load uses the check-only and startup flags; the error and warning counts
			// it returns are not used here.
			this.UpdateData(this.m_CheckOnly, true, ref nErrorCount, ref nWarningCount);
			this.defaultCellStyle = new DataGridViewCellStyle();
			this.readOnlyCellStyle = new DataGridViewCellStyle();
			this.readOnlyCellStyle.BackColor = Color.LightGray;
		}

		/// <summary>
		/// Adds the columns in display order. Default step number visibility comes from the ini
		/// setting. AssignType is hidden but is still read by code to decide styling per entry
		/// type.
		/// </summary>
		private void ColumnControl()
		{
			// Without this the grid would add a column for every public property of the bound
			// items.
			this.dataGridView_StepPrioritySetting.AutoGenerateColumns = false;
			this.AddColumnText("Column_Index", CustomizableLogicResources.Assign_DataGrid_No, true, true, 40);
			this.AddColumnText("Column_Type", CustomizableLogicResources.Assign_DataGrid_Type, true, true, 80);
			this.AddColumnText("Column_Name", CustomizableLogicResources.Assign_DataGrid_Name, true, true, 200);
			this.AddColumnText("Column_StepNoDefault", CustomizableLogicResources.Assign_DataGrid_StepNoDefault, false, CustomizableLogicIni.CSTMINF.IsDefaultStepNoView(), 100);
			this.AddColumnText("Column_StepNoAutoAssign", CustomizableLogicResources.Assign_DataGrid_StepNoAuto, false, true, 100);
			this.AddColumnCheck("Column_Fix", CustomizableLogicResources.Assign_DataGrid_Fixed, false, true, 100);
			this.AddColumnText("Column_StepNoUserAssign", CustomizableLogicResources.Assign_DataGrid_StepNoUser, false, true, 100);
			this.AddColumnText("Column_Priority", CustomizableLogicResources.Assign_DataGrid_Priority, false, true, 100);
			this.AddColumnText("Column_AssignType", CustomizableLogicResources.Assign_DataGrid_AssignType, true, false, 70);
			this.AddColumnText("Column_ReservedStepCount", CustomizableLogicResources.Assign_DataGrid_ReservedStepCount, false, true, 90);
			this.dataGridView_StepPrioritySetting.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.dataGridView_StepPrioritySetting.AllowUserToResizeRows = false;
			this.dataGridView_StepPrioritySetting.RowHeadersWidth = 45;
		}

		/// <summary>
		/// Sets FillWeight and Width to the same number, so the relative widths stay the same if
		/// the grid is switched to fill mode.
		/// </summary>
		private void AddColumnText(string strName, string strHeader, bool bReadOnly, bool bVisible, int nWidth)
		{
			DataGridViewColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
			dataGridViewColumn.DataPropertyName = strName;
			dataGridViewColumn.Name = strName;
			dataGridViewColumn.HeaderText = strHeader;
			dataGridViewColumn.ReadOnly = bReadOnly;
			dataGridViewColumn.Visible = bVisible;
			dataGridViewColumn.FillWeight = (float)nWidth;
			dataGridViewColumn.Width = nWidth;
			this.dataGridView_StepPrioritySetting.Columns.Add(dataGridViewColumn);
		}

		/// <summary>
		/// Same as AddColumnText but with a checkbox column; the Fix cells it creates hold bool
		/// values that other methods cast directly.
		/// </summary>
		private void AddColumnCheck(string strName, string strHeader, bool bReadOnly, bool bVisible, int nWidth)
		{
			DataGridViewColumn dataGridViewColumn = new DataGridViewCheckBoxColumn();
			dataGridViewColumn.DataPropertyName = strName;
			dataGridViewColumn.Name = strName;
			dataGridViewColumn.HeaderText = strHeader;
			dataGridViewColumn.ReadOnly = bReadOnly;
			dataGridViewColumn.Visible = bVisible;
			dataGridViewColumn.FillWeight = (float)nWidth;
			dataGridViewColumn.Width = nWidth;
			this.dataGridView_StepPrioritySetting.Columns.Add(dataGridViewColumn);
		}

		/// <summary>
		/// Runs assignment on the form, rebinds the grid to a fresh clone of the form's list, and
		/// returns AssignStepFunction's result. The counts are filled through ref. Binding raises
		/// DataBindingComplete, which restyles every row before UpdateUIMask runs.
		/// </summary>
		private CustomizableLogicForm.AssignResults UpdateData(bool bCheckOnly, bool bStartup, ref int nErrorCount, ref int nWarningCount)
		{
			CustomizableLogicForm.AssignResults result = this.m_form.AssignStepFunction(bCheckOnly, bStartup, ref nErrorCount, ref nWarningCount);
			// Unbinds first, so the grid does not show the old list while it is being cleared.
			this.dataGridView_StepPrioritySetting.DataSource = null;
			if (this.m_assignlist != null)
			{
				this.m_assignlist.Clear();
			}
			this.m_assignlist = null;
			// A clone keeps grid edits away from the form's own list until ListSaveData copies
			// them across.
			this.m_assignlist = (CustomizableLogicAssignList)this.m_form.AssignList.Clone();
			this.m_assignlist.HiddenNameLocked();
			this.dataGridView_StepPrioritySetting.DataSource = this.m_assignlist.AssignData;
			this.UpdateUIMask();
			// The button is enabled only if at least one row has Fix checked.
			this.button_AllFixCancel.Enabled = !this.Check_FixCheckBox_AllOff();
			return result;
		}

		/// <summary>
		/// Refreshes sorting, the Name and Fix styling of the selected rows, and the status text.
		/// It runs after every validated cell as well as after each rebind.
		/// </summary>
		private void UpdateUIMask()
		{
			foreach (DataGridViewColumn item in this.dataGridView_StepPrioritySetting.Columns)
			{
				item.SortMode = DataGridViewColumnSortMode.Automatic;
			}
			// A row with several selected cells is restyled once per cell; the result is the same
			// each time.
			foreach (DataGridViewCell item2 in this.m_dgv.SelectedCells)
			{
				this.SetDataGridViewCellReadOnly("Column_Name", item2.RowIndex, false);
				this.SetDataGridViewCellReadOnly("Column_Fix", item2.RowIndex, false);
			}
			// The status text shows the step count of the clone, the reserved total of all rows
			// (selected rows included, since the flag is false), and the form's maximum.
			this.textBox_StepStatus.Text = string.Format(CustomizableLogicResources.Assign_StepNosetting_StepNoStatus, this.m_assignlist.GetStepCount().ToString(), this.GetReservedStepCount(false).ToString(), this.m_form.MaxNumOfStep.ToString());
			this.BringToFront();
		}

		/// <summary>
		/// When Fix is checked, Priority becomes read-only and the user step number is styled as
		/// editable; when unchecked, the reverse. The editable branch can still leave a cell
		/// read-only depending on entry type and locks.
		/// </summary>
		private void SetDataGridViewCellReadOnlyByCheckBox(int nRowIndex, bool bCheck)
		{
			if (bCheck)
			{
				this.SetDataGridViewCellReadOnly("Column_Priority", nRowIndex, true);
				this.SetDataGridViewCellReadOnly("Column_StepNoUserAssign", nRowIndex, false);
			}
			else
			{
				this.SetDataGridViewCellReadOnly("Column_Priority", nRowIndex, false);
				this.SetDataGridViewCellReadOnly("Column_StepNoUserAssign", nRowIndex, true);
			}
		}

		/// <summary>
		/// With bCheck true the cell is always greyed and read-only. With false the result depends
		/// on the column, the row's AssignType and whether the row's tab page has a locked
		/// ancestor. Types not listed in a column's switch leave the cell unchanged, and columns
		/// not named below fall through to an editable default style.
		/// </summary>
		private void SetDataGridViewCellReadOnly(string strColumnName, int nRowIndex, bool bCheck)
		{
			if (bCheck)
			{
				this.m_dgv[strColumnName, nRowIndex].Style = this.readOnlyCellStyle;
				this.m_dgv[strColumnName, nRowIndex].ReadOnly = true;
				return;
			}
			// The row's index is looked up in the form's AssignList, not in the clone; rows with
			// index 0 or less skip the lock checks.
			CustomizableLogicAssign.Types types = (CustomizableLogicAssign.Types)this.m_dgv["Column_AssignType", nRowIndex].Value;
			int num = (int)this.m_dgv["Column_Index", nRowIndex].Value;
			CustomizableLogicTabPage customizableLogicTabPage = null;
			CustomizableLogicStepControl customizableLogicStepControl = null;
			if (num > 0)
			{
				customizableLogicTabPage = this.m_form.AssignList.GetAssign(num).Column_TabPage;
				customizableLogicStepControl = this.m_form.AssignList.GetAssign(num).Column_StepControl;
				// A locked ancestor greys every number column whatever the entry type. Name and
				// Fix are handled further down with their own lock rules.
				if (customizableLogicTabPage != null && customizableLogicTabPage.IsAncestorLocked && (strColumnName == "Column_Priority" || strColumnName == "Column_StepNoUserAssign" || strColumnName == "Column_ReservedStepCount" || strColumnName == "Column_StepNoAutoAssign" || strColumnName == "Column_StepNoDefault"))
				{
					this.m_dgv[strColumnName, nRowIndex].Style = this.readOnlyCellStyle;
					this.m_dgv[strColumnName, nRowIndex].ReadOnly = true;
					this.m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Gray;
					return;
				}
			}
			// Tab and tab-return rows never get an editable priority; only FB and Step rows do.
			if ("Column_Priority" == strColumnName)
			{
				switch (types)
				{
				case CustomizableLogicAssign.Types.ProgramTab:
				case CustomizableLogicAssign.Types.ProgramTabReturn:
				case CustomizableLogicAssign.Types.FBTab:
				case CustomizableLogicAssign.Types.FBTabReturn:
					this.m_dgv[strColumnName, nRowIndex].Style = this.readOnlyCellStyle;
					this.m_dgv[strColumnName, nRowIndex].ReadOnly = true;
					this.m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Gray;
					return;
				case CustomizableLogicAssign.Types.FB:
				case CustomizableLogicAssign.Types.Step:
					if (bCheck)
					{
						this.m_dgv[strColumnName, nRowIndex].Style = this.readOnlyCellStyle;
						this.m_dgv[strColumnName, nRowIndex].ReadOnly = true;
						this.m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Gray;
						return;
					}
					this.m_dgv[strColumnName, nRowIndex].Style = this.defaultCellStyle;
					this.m_dgv[strColumnName, nRowIndex].ReadOnly = false;
					this.m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Black;
					return;
				default:
					return;
				}
			}
			// Same rule as for priority: only FB and Step rows can get an editable user step
			// number.
			if ("Column_StepNoUserAssign" == strColumnName)
			{
				switch (types)
				{
				case CustomizableLogicAssign.Types.ProgramTab:
				case CustomizableLogicAssign.Types.ProgramTabReturn:
				case CustomizableLogicAssign.Types.FBTab:
				case CustomizableLogicAssign.Types.FBTabReturn:
					this.m_dgv[strColumnName, nRowIndex].Style = this.readOnlyCellStyle;
					this.m_dgv[strColumnName, nRowIndex].ReadOnly = true;
					this.m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Gray;
					return;
				case CustomizableLogicAssign.Types.FB:
				case CustomizableLogicAssign.Types.Step:
					if (bCheck)
					{
						this.m_dgv[strColumnName, nRowIndex].Style = this.readOnlyCellStyle;
						this.m_dgv[strColumnName, nRowIndex].ReadOnly = true;
						this.m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Gray;
						return;
					}
					this.m_dgv[strColumnName, nRowIndex].Style = this.defaultCellStyle;
					this.m_dgv[strColumnName, nRowIndex].ReadOnly = false;
					this.m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Black;
					return;
				default:
					return;
				}
			}
			// Only Step rows get the editable style here. DataBindingComplete then sets ReadOnly
			// on these two columns for every row anyway, so the style is the only visible
			// difference.
			if ("Column_StepNoAutoAssign" == strColumnName || "Column_StepNoDefault" == strColumnName)
			{
				switch (types)
				{
				case CustomizableLogicAssign.Types.ProgramTab:
				case CustomizableLogicAssign.Types.ProgramTabReturn:
				case CustomizableLogicAssign.Types.FBTab:
				case CustomizableLogicAssign.Types.FBTabReturn:
				case CustomizableLogicAssign.Types.FB:
					this.m_dgv[strColumnName, nRowIndex].Style = this.readOnlyCellStyle;
					this.m_dgv[strColumnName, nRowIndex].ReadOnly = true;
					return;
				case CustomizableLogicAssign.Types.Step:
					this.m_dgv[strColumnName, nRowIndex].Style = this.defaultCellStyle;
					this.m_dgv[strColumnName, nRowIndex].ReadOnly = false;
					return;
				default:
					return;
				}
			}
			// Both FB and Step rows may carry a reserved step count; tab rows may not.
			if ("Column_ReservedStepCount" == strColumnName)
			{
				switch (types)
				{
				case CustomizableLogicAssign.Types.ProgramTab:
				case CustomizableLogicAssign.Types.ProgramTabReturn:
				case CustomizableLogicAssign.Types.FBTab:
				case CustomizableLogicAssign.Types.FBTabReturn:
					this.m_dgv[strColumnName, nRowIndex].Style = this.readOnlyCellStyle;
					this.m_dgv[strColumnName, nRowIndex].ReadOnly = true;
					this.m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Gray;
					return;
				case CustomizableLogicAssign.Types.FB:
				case CustomizableLogicAssign.Types.Step:
					this.m_dgv[strColumnName, nRowIndex].Style = this.defaultCellStyle;
					this.m_dgv[strColumnName, nRowIndex].ReadOnly = false;
					this.m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Black;
					return;
				default:
					return;
				}
			}
			// Greys the Name background when the tab page has a locked ancestor, or when the row's
			// step control is a function block control whose FunctionBlockNode has a locked
			// ancestor. Only the cell's own BackColor changes; ReadOnly is left as it is.
			if ("Column_Name" == strColumnName)
			{
				if ((customizableLogicTabPage != null && customizableLogicTabPage.IsAncestorLocked) || (customizableLogicStepControl != null && customizableLogicStepControl is CustomizableLogicFunctionBlockControl && (customizableLogicStepControl as CustomizableLogicFunctionBlockControl).FunctionBlockNode != null && (customizableLogicStepControl as CustomizableLogicFunctionBlockControl).FunctionBlockNode.IsAncestorLocked))
				{
					this.m_dgv[strColumnName, nRowIndex].Style.BackColor = this.cellColorReadOnly;
					return;
				}
				this.m_dgv[strColumnName, nRowIndex].Style.BackColor = this.cellColorDefault;
				return;
			}
			// The Fix checkbox is locked only by a locked tab-page ancestor, not by a locked
			// function block node.
			if ("Column_Fix" == strColumnName)
			{
				if (customizableLogicTabPage != null && customizableLogicTabPage.IsAncestorLocked)
				{
					this.m_dgv[strColumnName, nRowIndex].Style.BackColor = this.cellColorReadOnly;
					this.m_dgv[strColumnName, nRowIndex].ReadOnly = true;
					return;
				}
				this.m_dgv[strColumnName, nRowIndex].Style.BackColor = this.cellColorDefault;
				this.m_dgv[strColumnName, nRowIndex].ReadOnly = false;
				return;
			}
			this.m_dgv[strColumnName, nRowIndex].Style = this.defaultCellStyle;
			this.m_dgv[strColumnName, nRowIndex].ReadOnly = false;
		}

		/// <summary>
		/// Sets Fix on every row whose Index equals nIndex. Each write raises CellValueChanged, so
		/// callers inside the propagation hold m_bCheckBoxControl to stop it cascading.
		/// </summary>
		private void ChengeDataGridViewFixed(int nIndex, bool bCheck)
		{
			for (int i = 0; i < this.m_dgv.RowCount; i++)
			{
				if ((int)this.m_dgv.Rows[i].Cells["Column_Index"].Value == nIndex)
				{
					this.m_dgv.Rows[i].Cells["Column_Fix"].Value = bCheck;
				}
			}
		}

		/// <summary>
		/// Returns true when no row has Fix checked, which includes a grid with zero rows.
		/// </summary>
		private bool Check_FixCheckBox_AllOff()
		{
			for (int i = 0; i < this.m_dgv.RowCount; i++)
			{
				if ((bool)this.m_dgv.Rows[i].Cells["Column_Fix"].Value)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns true when a problem is found and shows a message for each one. Only rows with
		/// Fix checked and a non-blank user step number are parsed. Example: two fixed rows both
		/// holding "5": the first adds 5 to the list, the second triggers the overlap warning. "0"
		/// and "-3" warn without entering the list, and "x" shows the only-positive error. Fixed
		/// Step or FB rows left blank produce one shared not-found warning after the loop.
		/// </summary>
		private bool CheckListOrder()
		{
			bool result = false;
			bool flag = false;
			List<int> list = new List<int>();
			for (int i = 0; i < this.m_dgv.RowCount; i++)
			{
				CustomizableLogicAssign.Types types = (CustomizableLogicAssign.Types)this.m_dgv["Column_AssignType", i].Value;
				// Records a fixed Step or FB row whose user step number is empty; the warning is
				// shown once after the loop.
				if ((bool)this.m_dgv["Column_Fix", i].Value && (types == CustomizableLogicAssign.Types.Step || types == CustomizableLogicAssign.Types.FB) && (this.m_dgv["Column_StepNoUserAssign", i].Value == null || (string)this.m_dgv["Column_StepNoUserAssign", i].Value == ""))
				{
					flag = true;
				}
				int num;
				if ((bool)this.m_dgv["Column_Fix", i].Value && this.m_dgv["Column_StepNoUserAssign", i].Value != null && !((string)this.m_dgv["Column_StepNoUserAssign", i].Value == ""))
				{
					if (int.TryParse(CommonParts.CommonFunc.ToString(this.m_dgv["Column_StepNoUserAssign", i].Value), out num))
					{
						if (num == 0)
						{
							result = true;
							Common.dispWarning(CustomizableLogicResources.Assign_StepNosetting_ErrorZero);
						}
						else if (num < 0)
						{
							result = true;
							Common.dispWarning(CustomizableLogicResources.Assign_StepNosetting_ErrorNegativeNum);
						}
						// Only positive numbers are tracked, so duplicate zeros or negatives are
						// reported once each as zero or negative rather than as overlaps.
						if (num > 0)
						{
							if (list.Contains(num))
							{
								result = true;
								Common.dispWarning(string.Format(CustomizableLogicResources.Assign_StepNosetting_ErrorNotOverlap, num));
							}
							else
							{
								list.Add(num);
							}
						}
					}
					else
					{
						result = true;
						Common.dispError(CustomizableLogicResources.Assign_StepNosetting_ErrorOnlyPositiveint);
					}
				}
			}
			if (flag)
			{
				result = true;
				Common.dispWarning(CustomizableLogicResources.Assign_StepNosetting_ErrorNotFind);
			}
			return result;
		}

		/// <summary>
		/// Copies priority, user step number, Fix and reserved count from each FB or Step row into
		/// the matching step control in the form's AssignList. Blank priority and user numbers
		/// become -1, and a blank reserved count becomes 0; the same fallbacks are passed to toInt
		/// for text it cannot convert. It returns false when a row's positive index has no entry in
		/// the form's list. An exception is logged and the method still returns true.
		/// </summary>
		private bool ListSaveData()
		{
			try
			{
				List<CustomizableLogicTabPage> list = new List<CustomizableLogicTabPage>();
				for (int i = 0; i < this.m_dgv.RowCount; i++)
				{
					int num = (int)this.m_dgv["Column_Index", i].Value;
					// Rows with index 0 or less have no entry to write to and are skipped.
					if (num > 0)
					{
						CustomizableLogicAssign assign = this.m_form.AssignList.GetAssign(num);
						if (assign == null)
						{
							Common.dispError(CustomizableLogicResources.Assign_StepNosetting_ErrorNotFound);
							bool result = false;
							return result;
						}
						// Only FB and Step rows are written; tab rows carry no editable values.
						switch (assign.Column_AssignType)
						{
						case CustomizableLogicAssign.Types.FB:
						case CustomizableLogicAssign.Types.Step:
						{
							CustomizableLogicStepControl column_StepControl = assign.Column_StepControl;
							if (column_StepControl != null)
							{
								if (this.m_dgv["Column_Priority", i].Value != null && (string)this.m_dgv["Column_Priority", i].Value != "")
								{
									column_StepControl.Priority = ConversionFunc.toInt(CommonParts.CommonFunc.ToString(this.m_dgv["Column_Priority", i].Value), -1);
								}
								else
								{
									column_StepControl.Priority = -1;
								}
								if (this.m_dgv["Column_StepNoUserAssign", i].Value != null && (string)this.m_dgv["Column_StepNoUserAssign", i].Value != "")
								{
									column_StepControl.StepNoUserAssign = ConversionFunc.toInt(CommonParts.CommonFunc.ToString(this.m_dgv["Column_StepNoUserAssign", i].Value), -1);
								}
								else
								{
									column_StepControl.StepNoUserAssign = -1;
								}
								if ((bool)this.m_dgv["Column_Fix", i].Value)
								{
									column_StepControl.StepNoFixed = true;
								}
								else
								{
									column_StepControl.StepNoFixed = false;
								}
								if (this.m_dgv["Column_ReservedStepCount", i].Value != null && (string)this.m_dgv["Column_ReservedStepCount", i].Value != "")
								{
									column_StepControl.ReservedStepCount = ConversionFunc.toInt(CommonParts.CommonFunc.ToString(this.m_dgv["Column_ReservedStepCount", i].Value), 0);
								}
								else
								{
									column_StepControl.ReservedStepCount = 0;
								}
								// Collects each touched tab page once, so SetLayoutFlag runs once
								// per page rather than once per row.
								if (assign.Column_TabPage != null && !list.Contains(assign.Column_TabPage))
								{
									list.Add(assign.Column_TabPage);
								}
							}
							break;
						}
						}
					}
				}
				using (List<CustomizableLogicTabPage>.Enumerator enumerator = list.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						CustomizableLogicTabPage current = enumerator.Current;
						// Every touched tab page gets the Dirty and FunctionCodeAssignSucceeded
						// flags passed to SetLayoutFlag with false.
						current.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Dirty | CustomizableLogicDef.LayoutFlags.FunctionCodeAssignSucceeded, false);
					}
					return true;
				}
			}
			catch
			{
				this.m_form.LogWriterDebug("StepNo.AssignWindows:SaveDataError", 1);
			}
			return true;
		}

		/// <summary>
		/// Returns an empty string when the text is blank or valid; otherwise it returns the
		/// message to show. Upper bounds are checked first, then lower bounds. Example with
		/// MaxNumOfStep 100: StepNo "150" gives the max-over message, while "0" passes the first
		/// switch and fails the second with the zero-or-negative message. Reserved counts may be 0,
		/// but step numbers and priorities must be at least 1.
		/// </summary>
		private string CellCheck(string strTemp, CustomizableLogicStepNoSettingDialog.RowType rowType)
		{
			if (string.IsNullOrEmpty(strTemp))
			{
				return string.Empty;
			}
			int num;
			if (!int.TryParse(strTemp, out num))
			{
				return CustomizableLogicResources.Assign_StepNosetting_ErrorOnlyPositiveint;
			}
			switch (rowType)
			{
			case CustomizableLogicStepNoSettingDialog.RowType.StepNo:
				if (num > this.m_form.MaxNumOfStep)
				{
					return string.Format(CustomizableLogicResources.OutputText_StepNoUserMaxOver, this.m_form.MaxNumOfStep);
				}
				break;
			case CustomizableLogicStepNoSettingDialog.RowType.Priority:
				if (num > CustomizableLogicIni.CSTMINF.MaxPriority)
				{
					return string.Format(CustomizableLogicResources.OutputText_PriorityMaxOver, CustomizableLogicIni.CSTMINF.MaxPriority);
				}
				break;
			case CustomizableLogicStepNoSettingDialog.RowType.ReservedStepCount:
				// Adds the new value to the reserved counts of the rows without a selected cell
				// and to the clone's step count. Example: entering 10 with 30 reserved elsewhere,
				// 70 steps and a maximum of 100 gives 110, and the message shows 110 and 100.
				if (num + this.GetReservedStepCount(true) + this.m_assignlist.GetStepCount() > this.m_form.MaxNumOfStep)
				{
					int reservedStepCount = this.GetReservedStepCount(true);
					int stepCount = this.m_assignlist.GetStepCount();
					return string.Format(CustomizableLogicResources.OutputText_ReservedStepCount, (num + reservedStepCount + stepCount).ToString(), this.m_form.MaxNumOfStep.ToString());
				}
				break;
			}
			CustomizableLogicStepNoSettingDialog.RowType rowType2 = rowType;
			switch (rowType2)
			{
			case CustomizableLogicStepNoSettingDialog.RowType.StepNo:
			case CustomizableLogicStepNoSettingDialog.RowType.Priority:
				if (num < 1)
				{
					return CustomizableLogicResources.Assign_NoSetting_ErrorNegativeNumAndZero;
				}
				break;
			case CustomizableLogicStepNoSettingDialog.RowType.ReservedStepCount:
				if (num < 0)
				{
					return CustomizableLogicResources.Assign_NoSetting_ErrorNegativeNum;
				}
				break;
			}
			return string.Empty;
		}

		/// <summary>
		/// Sums the reserved step count text of the rows, with blank or unconvertible text counting
		/// as 0. With bExcludeTargetRow true, any row that has a selected cell is left out, so the
		/// row being edited is not counted twice. Cost grows with rows times selected cells.
		/// </summary>
		private int GetReservedStepCount(bool bExcludeTargetRow)
		{
			int num = 0;
			for (int i = 0; i < this.m_dgv.RowCount; i++)
			{
				bool flag = false;
				foreach (DataGridViewCell item in this.m_dgv.SelectedCells)
				{
					if (item.RowIndex == i)
					{
						flag = true;
					}
				}
				// The non-short-circuit & gives the same result as && here, because both operands
				// are plain bools.
				if (!(flag & bExcludeTargetRow))
				{
					num += ConversionFunc.toInt((string)this.m_dgv.Rows[i].Cells["Column_ReservedStepCount"].Value, 0);
				}
			}
			return num;
		}

		/// <summary>
		/// Scans Application.OpenForms and returns the first dialog of this type whose parent is
		/// formTarget, or null if none is found.
		/// </summary>
		public static CustomizableLogicStepNoSettingDialog FindOpenForm(CustomizableLogicForm formTarget)
		{
			CustomizableLogicStepNoSettingDialog customizableLogicStepNoSettingDialog = null;
			foreach (Form openForm in Application.OpenForms)
			{
				customizableLogicStepNoSettingDialog = (openForm as CustomizableLogicStepNoSettingDialog);
				if (customizableLogicStepNoSettingDialog != null && customizableLogicStepNoSettingDialog.ParentCustomizableLogicForm == formTarget)
				{
					return customizableLogicStepNoSettingDialog;
				}
			}
			return null;
		}

		/// <summary>
		/// Reports whether a dialog of this type is open for any form.
		/// </summary>
		public static bool FindOpenForm()
		{
			foreach (Form openForm in Application.OpenForms)
			{
				if (openForm as CustomizableLogicStepNoSettingDialog != null)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Turns the reload, auto-assign and cancel buttons on or off together; the clear-all-fixes
		/// button is not affected.
		/// </summary>
		public void UpdateButtonMask(bool bEnabled)
		{
			this.button_LayoutReadIn.Enabled = bEnabled;
			this.button_AutoAssign.Enabled = bEnabled;
			this.button_Cancel.Enabled = bEnabled;
		}

		/// <summary>
		/// Runs after each binding. For every row with a parsable index it colours the Index, Type
		/// and Name cells LightSalmon when the row's step control SymbolId appears in the form's
		/// AssignErrorList, then applies the read-only rules and alignments. FB and Step rows
		/// inside a tab page that has an FB tab index get a right-aligned Fix checkbox; all other
		/// rows get a centred one.
		/// </summary>
		private void dataGridView_StepPrioritySetting_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			for (int i = 0; i < this.m_dgv.RowCount; i++)
			{
				int num;
				if (int.TryParse(CommonParts.CommonFunc.ToString(this.m_dgv.Rows[i].Cells["Column_Index"].Value), out num))
				{
					CustomizableLogicStepControl stepControl = this.m_assignlist.GetStepControl(num);
					if (stepControl != null)
					{
						using (List<CustomizableLogicStepInfo>.Enumerator enumerator = this.m_form.AssignErrorList.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								CustomizableLogicStepInfo current = enumerator.Current;
								if (current.StepControl.SymbolId == stepControl.SymbolId)
								{
									this.m_dgv.Rows[i].Cells["Column_Name"].Style.BackColor = Color.LightSalmon;
									this.m_dgv.Rows[i].Cells["Column_Type"].Style.BackColor = Color.LightSalmon;
									this.m_dgv.Rows[i].Cells["Column_Index"].Style.BackColor = Color.LightSalmon;
								}
							}
						}
					}
					this.SetDataGridViewCellReadOnly("Column_Name", i, false);
					this.SetDataGridViewCellReadOnly("Column_Fix", i, false);
					// The Fix value decides which of Priority and the user step number is locked,
					// matching SetDataGridViewCellReadOnlyByCheckBox.
					this.SetDataGridViewCellReadOnly("Column_Priority", i, (bool)this.m_dgv.Rows[i].Cells["Column_Fix"].Value);
					this.SetDataGridViewCellReadOnly("Column_StepNoUserAssign", i, !(bool)this.m_dgv.Rows[i].Cells["Column_Fix"].Value);
					this.SetDataGridViewCellReadOnly("Column_StepNoAutoAssign", i, false);
					this.SetDataGridViewCellReadOnly("Column_StepNoDefault", i, false);
					this.SetDataGridViewCellReadOnly("Column_ReservedStepCount", i, false);
					// These two columns end up read-only on every row, overriding what the calls
					// just above set.
					this.m_dgv["Column_StepNoAutoAssign", i].ReadOnly = true;
					this.m_dgv["Column_StepNoDefault", i].ReadOnly = true;
					this.m_dgv.Rows[i].Cells["Column_Index"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
					this.m_dgv.Rows[i].Cells["Column_Priority"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
					this.m_dgv.Rows[i].Cells["Column_StepNoUserAssign"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
					this.m_dgv.Rows[i].Cells["Column_StepNoAutoAssign"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
					this.m_dgv.Rows[i].Cells["Column_StepNoDefault"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
					this.m_dgv.Rows[i].Cells["Column_ReservedStepCount"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
					CustomizableLogicAssign.Types assignType = this.m_assignlist.GetAssignType(num);
					CustomizableLogicAssign.Types types = assignType;
					if (types == CustomizableLogicAssign.Types.FB || types == CustomizableLogicAssign.Types.Step)
					{
						CustomizableLogicTabPage tabPage = this.m_assignlist.GetTabPage(num);
						if (this.m_assignlist.GetFBTabIndex(tabPage).HasValue)
						{
							this.m_dgv.Rows[i].Cells["Column_Fix"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
						}
						else
						{
							this.m_dgv.Rows[i].Cells["Column_Fix"].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
						}
					}
					else
					{
						this.m_dgv.Rows[i].Cells["Column_Fix"].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
					}
				}
			}
		}

		private void dataGridView_StepPrioritySetting_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
		}

		/// <summary>
		/// A checkbox edit normally stays pending until the cell loses focus. Committing it here
		/// makes CellValueChanged fire on the click itself. This is skipped while the Fix spreading
		/// is running.
		/// </summary>
		private void dataGridView_StepPrioritySetting_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (this.dataGridView_StepPrioritySetting.CurrentCellAddress.X == this.dataGridView_StepPrioritySetting.Columns["Column_Fix"].Index && this.dataGridView_StepPrioritySetting.IsCurrentCellDirty && !this.m_bCheckBoxControl)
			{
				this.dataGridView_StepPrioritySetting.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		/// <summary>
		/// Any cell change re-locks Priority or the user step number from the row's Fix value. A
		/// user change to Fix then spreads: an FBTab row copies its value to every follower row. A
		/// Step row in a tab page with FB tab rows clears those FB tab rows when unchecked, and
		/// checks them once every other follower is fixed. Example: followers 3, 4 and 5 with 3 and
		/// 5 fixed; checking 4 checks the FB tab rows, but with 5 unfixed nothing more changes.
		/// </summary>
		private void dataGridView_StepPrioritySetting_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
			{
				return;
			}
			this.SetDataGridViewCellReadOnlyByCheckBox(e.RowIndex, (bool)this.m_dgv.Rows[e.RowIndex].Cells["Column_Fix"].Value);
			if (this.dataGridView_StepPrioritySetting.Columns[e.ColumnIndex].Name == "Column_Fix" && !this.m_bCheckBoxControl)
			{
				// Set before any Fix writes below, so the CellValueChanged events they raise do
				// not start spreading again.
				this.m_bCheckBoxControl = true;
				List<int> list = new List<int>();
				List<int> list2 = new List<int>();
				int num;
				if (!int.TryParse(CommonParts.CommonFunc.ToString(this.m_dgv.Rows[e.RowIndex].Cells["Column_Index"].Value), out num))
				{
					return;
				}
				CustomizableLogicAssign.Types assignType = this.m_assignlist.GetAssignType(num);
				switch (assignType)
				{
				case CustomizableLogicAssign.Types.FBTab:
				{
					list2 = this.m_assignlist.GetFollowerIndexList(this.m_assignlist.GetTabPage(num));
					bool bCheck = (bool)this.m_dgv.Rows[e.RowIndex].Cells["Column_Fix"].Value;
					using (List<int>.Enumerator enumerator = list2.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							int current = enumerator.Current;
							this.ChengeDataGridViewFixed(current, bCheck);
						}
						break;
					}
				}
				case CustomizableLogicAssign.Types.Step:
				{
					CustomizableLogicTabPage tabPage = this.m_assignlist.GetTabPage(num);
					list = this.m_assignlist.GetFBTabIndexList(tabPage);
					if (list.Count > 0)
					{
						list2 = this.m_assignlist.GetFollowerIndexList(this.m_assignlist.GetTabPage(num));
						if (!(bool)this.m_dgv.Rows[e.RowIndex].Cells["Column_Fix"].Value)
						{
							// Saves the followers' Fix values, clears the FB tab rows, and then
							// writes the saved values back, so the followers end with the values
							// they had before the FB tab rows were cleared.
							Dictionary<int, bool> dictionary = new Dictionary<int, bool>();
							using (List<int>.Enumerator enumerator2 = list2.GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									int current2 = enumerator2.Current;
									for (int i = 0; i < this.m_dgv.RowCount; i++)
									{
										if ((int)this.m_dgv.Rows[i].Cells["Column_Index"].Value == current2)
										{
											dictionary[current2] = (bool)this.m_dgv.Rows[i].Cells["Column_Fix"].Value;
										}
									}
								}
							}
							using (List<int>.Enumerator enumerator3 = list.GetEnumerator())
							{
								while (enumerator3.MoveNext())
								{
									int current3 = enumerator3.Current;
									this.ChengeDataGridViewFixed(current3, false);
								}
							}
							using (Dictionary<int, bool>.Enumerator enumerator4 = dictionary.GetEnumerator())
							{
								while (enumerator4.MoveNext())
								{
									KeyValuePair<int, bool> current4 = enumerator4.Current;
									this.ChengeDataGridViewFixed(current4.Key, current4.Value);
								}
							}
						}
						if ((bool)this.m_dgv.Rows[e.RowIndex].Cells["Column_Fix"].Value)
						{
							bool flag = true;
							using (List<int>.Enumerator enumerator3 = list2.GetEnumerator())
							{
								while (enumerator3.MoveNext())
								{
									int current3 = enumerator3.Current;
									for (int j = 0; j < this.m_dgv.RowCount; j++)
									{
										// Skips the edited row itself (index num), whose new value
										// is already known to be checked.
										if ((int)this.m_dgv.Rows[j].Cells["Column_Index"].Value == current3 && (int)this.m_dgv.Rows[j].Cells["Column_Index"].Value != num && !(bool)this.m_dgv.Rows[j].Cells["Column_Fix"].Value)
										{
											flag = false;
										}
									}
								}
							}
							if (flag)
							{
								using (List<int>.Enumerator enumerator2 = list.GetEnumerator())
								{
									while (enumerator2.MoveNext())
									{
										int current2 = enumerator2.Current;
										this.ChengeDataGridViewFixed(current2, true);
									}
									break;
								}
							}
						}
					}
					break;
				}
				}
				// Refreshes the clear-all-fixes button after the spread, then releases the guard.
				this.button_AllFixCancel.Enabled = !this.Check_FixCheckBox_AllOff();
				this.m_bCheckBoxControl = false;
			}
		}

		/// <summary>
		/// Checks only real rows whose current cell the user has changed. Priority, user step
		/// number and reserved count go through CellCheck. On failure the row shows the message as
		/// ErrorText, a warning appears, and e.Cancel keeps the bad text in the cell being edited.
		/// </summary>
		private void dataGridView_StepPrioritySetting_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
			{
				return;
			}
			if (e.RowIndex != this.m_dgv.NewRowIndex && this.m_dgv.IsCurrentCellDirty)
			{
				if (this.m_dgv.Columns[e.ColumnIndex].Name == "Column_Priority")
				{
					string text = this.CellCheck(CommonParts.CommonFunc.ToString(e.FormattedValue), CustomizableLogicStepNoSettingDialog.RowType.Priority);
					if (text != "")
					{
						this.m_dgv.Rows[e.RowIndex].ErrorText = text;
						Common.dispWarning(text);
						e.Cancel = true;
					}
				}
				if (this.m_dgv.Columns[e.ColumnIndex].Name == "Column_StepNoUserAssign")
				{
					string text2 = this.CellCheck(CommonParts.CommonFunc.ToString(e.FormattedValue), CustomizableLogicStepNoSettingDialog.RowType.StepNo);
					if (text2 != "")
					{
						this.m_dgv.Rows[e.RowIndex].ErrorText = text2;
						Common.dispWarning(text2);
						e.Cancel = true;
					}
				}
				if (this.m_dgv.Columns[e.ColumnIndex].Name == "Column_ReservedStepCount")
				{
					string text3 = this.CellCheck(CommonParts.CommonFunc.ToString(e.FormattedValue), CustomizableLogicStepNoSettingDialog.RowType.ReservedStepCount);
					if (text3 != "")
					{
						this.m_dgv.Rows[e.RowIndex].ErrorText = text3;
						Common.dispWarning(text3);
						e.Cancel = true;
					}
				}
			}
		}

		/// <summary>
		/// Clears the row error left by a failed validation and refreshes the status text, since a
		/// reserved count may have changed.
		/// </summary>
		private void dataGridView_StepPrioritySetting_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			this.m_dgv.Rows[e.RowIndex].ErrorText = null;
			this.UpdateUIMask();
		}

		/// <summary>
		/// The guard is not set here, so each cleared Fix runs the full CellValueChanged handling,
		/// which also refreshes this button's Enabled state.
		/// </summary>
		private void button_AllFixCancel_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < this.m_dgv.RowCount; i++)
			{
				this.m_dgv.Rows[i].Cells["Column_Fix"].Value = false;
			}
		}

		/// <summary>
		/// Delete blanks every selected cell that is editable and holds a string. Checkbox cells
		/// and null cells are left alone. Values written here bypass CellValidating, so a blank
		/// cell is later treated as -1 or 0 on save.
		/// </summary>
		private void dataGridView_StepPrioritySetting_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				foreach (DataGridViewCell item in this.dataGridView_StepPrioritySetting.SelectedCells)
				{
					int columnIndex = item.ColumnIndex;
					int rowIndex = item.RowIndex;
					if (rowIndex >= 0 && columnIndex >= 0 && !this.m_dgv[columnIndex, rowIndex].ReadOnly && this.m_dgv[columnIndex, rowIndex].Value is string)
					{
						this.m_dgv[columnIndex, rowIndex].Value = "";
					}
				}
			}
		}

		/// <summary>
		/// Validation runs first, and a problem found there aborts the click. After the user
		/// confirms and the save succeeds, UpdateData runs a full assignment (not check-only, not
		/// startup) and rebinds, and the result is reported by case. Results not listed show no
		/// message. The finally block re-enables the buttons on every path, including the early
		/// return.
		/// </summary>
		private void button_AutoAssign_Click(object sender, EventArgs e)
		{
			try
			{
				this.UpdateButtonMask(false);
				if (this.CheckListOrder())
				{
					return;
				}
				if (Common.dispInfoOKCancel(CustomizableLogicResources.Assign_AutomaticAssignmentStart) == DialogResult.OK && this.ListSaveData())
				{
					int nErrorCount = 0;
					int nWarningCount = 0;
					// nErrorCount and nWarningCount are filled by AssignStepFunction inside
					// UpdateData and are used in the failure messages.
					switch (this.UpdateData(false, false, ref nErrorCount, ref nWarningCount))
					{
					case CustomizableLogicForm.AssignResults.Succeeded:
						Common.dispInfoOK(CustomizableLogicResources.AssignFunctionCode_End);
						break;
					case CustomizableLogicForm.AssignResults.Failed_NotLogicSymbol:
						Common.dispWarning(CustomizableLogicResources.OutputText_ProjectLogicSymbolNotSet);
						break;
					case CustomizableLogicForm.AssignResults.Failed_ErrorCheck:
						Common.dispWarning(string.Format(CustomizableLogicResources.AssignFunctionCode_Error_Check, nErrorCount.ToString(), nWarningCount.ToString()));
						break;
					case CustomizableLogicForm.AssignResults.Failed_StepNoAssign:
					case CustomizableLogicForm.AssignResults.Failed_FunctionCodeAssign:
						Common.dispWarning(string.Format(CustomizableLogicResources.AssignFunctionCode_Error_StepNo, nErrorCount.ToString(), nWarningCount.ToString()));
						break;
					}
				}
			}
			finally
			{
				this.UpdateButtonMask(true);
			}
		}

		/// <summary>
		/// After confirmation, reloads with the check-only and startup flags, the same as at
		/// construction. This replaces the clone and discards unsaved grid edits.
		/// </summary>
		private void button_LayoutReadIn_Click(object sender, EventArgs e)
		{
			this.UpdateButtonMask(false);
			if (Common.dispInfoOKCancel(CustomizableLogicResources.Assign_LayoutRead) == DialogResult.OK)
			{
				int nErrorCount = 0;
				int nWarningCount = 0;
				this.UpdateData(true, true, ref nErrorCount, ref nWarningCount);
			}
			this.UpdateButtonMask(true);
		}

		private void button_EmptyStepList_Click(object sender, EventArgs e)
		{
			this.ShowContextMenuStrip_StepNo(new Point(4, 4));
		}

		/// <summary>
		/// Rebuilds the menu items from the step limit, the group range and the current clone each
		/// time. It then stores the cell that a choice will write to and opens the menu at the
		/// mouse pointer.
		/// </summary>
		private void ShowContextMenuStrip_StepNo(Point p)
		{
			this.contextMenuStrip_StepNo.Initialize(this.m_form.MaxNumOfStep, nStepNoGroupRange, true, this.m_assignlist);
			this.m_pointCellContextMenu = p;
			this.contextMenuStrip_StepNo.Show(Control.MousePosition);
		}

		/// <summary>
		/// Decides whether the grid differs from the step controls. Blank user numbers and
		/// priorities are compared as "-1" and blank reserved counts as "0", the same values
		/// ListSaveData writes. Yes validates and saves, keeping the form open on failure; No
		/// closes without saving; Cancel keeps the form open.
		/// </summary>
		private void CustomizableLogicStepNoSettingDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			bool flag = false;
			foreach (CustomizableLogicAssign assignDatum in this.m_assignlist.AssignData)
			{
				CustomizableLogicStepControl column_StepControl = assignDatum.Column_StepControl;
				if (column_StepControl != null)
				{
					string text;
					if (assignDatum.Column_StepNoUserAssign == "")
					{
						text = (-1).ToString();
					}
					else
					{
						text = assignDatum.Column_StepNoUserAssign;
					}
					// Compares text, not numbers: "7" equals the control's 7, but "007" counts as
					// a change.
					if (text != column_StepControl.StepNoUserAssign.ToString())
					{
						flag = true;
					}
					string text2;
					if (assignDatum.Column_Priority == "")
					{
						text2 = (-1).ToString();
					}
					else
					{
						text2 = assignDatum.Column_Priority;
					}
					if (text2 != column_StepControl.Priority.ToString())
					{
						flag = true;
					}
					if (assignDatum.Column_Fix != column_StepControl.StepNoFixed)
					{
						flag = true;
					}
					string text3;
					if (assignDatum.Column_ReservedStepCount == "")
					{
						text3 = 0.ToString();
					}
					else
					{
						text3 = assignDatum.Column_ReservedStepCount;
					}
					if (text3 != column_StepControl.ReservedStepCount.ToString())
					{
						flag = true;
					}
				}
			}
			if (flag)
			{
				switch (Common.dispInfoYesNoCancel(CustomizableLogicResources.Assign_FormCancel))
				{
				case DialogResult.Yes:
					if (this.CheckListOrder())
					{
						e.Cancel = true;
						return;
					}
					if (!this.ListSaveData())
					{
						e.Cancel = true;
						return;
					}
					return;
				case DialogResult.Cancel:
					e.Cancel = true;
					return;
				default:
					return;
				}
			}
		}

		private void button_Cancel_Click(object sender, EventArgs e)
		{
			// Goes through FormClosing, so the unsaved-change prompt also applies here.
			base.Close();
		}

		/// <summary>
		/// Fix cells in rows other than FBTab, FB or Step get only their background painted, so no
		/// checkbox is drawn for them.
		/// </summary>
		private void dataGridView_StepPrioritySetting_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
			{
				return;
			}
			if (this.m_dgv.Columns[e.ColumnIndex].Name == "Column_Fix" && e.Value.GetType() == typeof(bool))
			{
				CustomizableLogicAssign.Types types = (CustomizableLogicAssign.Types)this.m_dgv["Column_AssignType", e.RowIndex].Value;
				switch (types)
				{
				case CustomizableLogicAssign.Types.FBTab:
				case CustomizableLogicAssign.Types.FB:
				case CustomizableLogicAssign.Types.Step:
					return;
				}
				e.PaintBackground(e.CellBounds, true);
				e.Handled = true;
			}
		}

		private void contextMenuStrip_StepNo_MenuItemClick(object sender, CustomizableLogicStepNoContextMenuStrip.MenuItemEventArgs e)
		{
			// Writes the chosen item's Tag text into the cell recorded when the menu opened; X is
			// the column and Y is the row.
			this.m_dgv[this.m_pointCellContextMenu.X, this.m_pointCellContextMenu.Y].Value = CommonParts.CommonFunc.ToString(e.MenuItem.Tag);
		}

		/// <summary>
		/// The step-number menu opens only for user step number cells that are currently editable.
		/// It is shown directly instead of being assigned to e.ContextMenuStrip.
		/// </summary>
		private void dataGridView_StepPrioritySetting_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
			{
				return;
			}
			if (this.m_dgv.Columns[e.ColumnIndex].Name == "Column_StepNoUserAssign")
			{
				if (!this.m_dgv["Column_StepNoUserAssign", e.RowIndex].ReadOnly)
				{
					this.ShowContextMenuStrip_StepNo(new Point(e.ColumnIndex, e.RowIndex));
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The context menu was created with components as its container, so it is disposed
			// here with it.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls, applies localized resources and wires every grid and button event
		/// handled above. The grid does not allow adding or deleting rows. The Cancel button is
		/// both the form's CancelButton and returns DialogResult.Cancel, so Esc also triggers the
		/// closing check.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CustomizableLogicStepNoSettingDialog));
			this.label_Explanation = new Label();
			this.button_AutoAssign = new Button();
			this.button_Cancel = new Button();
			this.textBox_StepStatus = new TextBox();
			this.dataGridView_StepPrioritySetting = new DataGridView();
			this.button_LayoutReadIn = new Button();
			this.button_AllFixCancel = new Button();
			this.contextMenuStrip_StepNo = new CustomizableLogicStepNoContextMenuStrip(this.components);
			((ISupportInitialize)this.dataGridView_StepPrioritySetting).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.label_Explanation, "label_Explanation");
			this.label_Explanation.Name = "label_Explanation";
			componentResourceManager.ApplyResources(this.button_AutoAssign, "button_AutoAssign");
			this.button_AutoAssign.Name = "button_AutoAssign";
			this.button_AutoAssign.UseVisualStyleBackColor = true;
			this.button_AutoAssign.Click += new EventHandler(this.button_AutoAssign_Click);
			componentResourceManager.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.DialogResult = DialogResult.Cancel;
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
			componentResourceManager.ApplyResources(this.textBox_StepStatus, "textBox_StepStatus");
			this.textBox_StepStatus.Name = "textBox_StepStatus";
			this.textBox_StepStatus.ReadOnly = true;
			this.textBox_StepStatus.TabStop = false;
			this.dataGridView_StepPrioritySetting.AllowUserToAddRows = false;
			this.dataGridView_StepPrioritySetting.AllowUserToDeleteRows = false;
			componentResourceManager.ApplyResources(this.dataGridView_StepPrioritySetting, "dataGridView_StepPrioritySetting");
			this.dataGridView_StepPrioritySetting.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_StepPrioritySetting.Name = "dataGridView_StepPrioritySetting";
			this.dataGridView_StepPrioritySetting.RowTemplate.Height = 21;
			this.dataGridView_StepPrioritySetting.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridView_StepPrioritySetting_CellBeginEdit);
			this.dataGridView_StepPrioritySetting.CellContextMenuStripNeeded += new DataGridViewCellContextMenuStripNeededEventHandler(this.dataGridView_StepPrioritySetting_CellContextMenuStripNeeded);
			this.dataGridView_StepPrioritySetting.CellPainting += new DataGridViewCellPaintingEventHandler(this.dataGridView_StepPrioritySetting_CellPainting);
			this.dataGridView_StepPrioritySetting.CellValidated += new DataGridViewCellEventHandler(this.dataGridView_StepPrioritySetting_CellValidated);
			this.dataGridView_StepPrioritySetting.CellValidating += new DataGridViewCellValidatingEventHandler(this.dataGridView_StepPrioritySetting_CellValidating);
			this.dataGridView_StepPrioritySetting.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView_StepPrioritySetting_CellValueChanged);
			this.dataGridView_StepPrioritySetting.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridView_StepPrioritySetting_CurrentCellDirtyStateChanged);
			this.dataGridView_StepPrioritySetting.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_StepPrioritySetting_DataBindingComplete);
			this.dataGridView_StepPrioritySetting.KeyDown += new KeyEventHandler(this.dataGridView_StepPrioritySetting_KeyDown);
			componentResourceManager.ApplyResources(this.button_LayoutReadIn, "button_LayoutReadIn");
			this.button_LayoutReadIn.Name = "button_LayoutReadIn";
			this.button_LayoutReadIn.UseVisualStyleBackColor = true;
			this.button_LayoutReadIn.Click += new EventHandler(this.button_LayoutReadIn_Click);
			componentResourceManager.ApplyResources(this.button_AllFixCancel, "button_AllFixCancel");
			this.button_AllFixCancel.Name = "button_AllFixCancel";
			this.button_AllFixCancel.UseVisualStyleBackColor = true;
			this.button_AllFixCancel.Click += new EventHandler(this.button_AllFixCancel_Click);
			this.contextMenuStrip_StepNo.ImageScalingSize = new Size(24, 24);
			this.contextMenuStrip_StepNo.Name = "contextMenuStrip_StepNo";
			componentResourceManager.ApplyResources(this.contextMenuStrip_StepNo, "contextMenuStrip_StepNo");
			this.contextMenuStrip_StepNo.MenuItemClick += new CustomizableLogicStepNoContextMenuStrip.MenuItemEventHandler(this.contextMenuStrip_StepNo_MenuItemClick);
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			base.Controls.Add(this.button_AllFixCancel);
			base.Controls.Add(this.textBox_StepStatus);
			base.Controls.Add(this.button_Cancel);
			base.Controls.Add(this.button_LayoutReadIn);
			base.Controls.Add(this.label_Explanation);
			base.Controls.Add(this.button_AutoAssign);
			base.Controls.Add(this.dataGridView_StepPrioritySetting);
			base.Name = "CustomizableLogicStepNoSettingDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			base.FormClosing += new FormClosingEventHandler(this.CustomizableLogicStepNoSettingDialog_FormClosing);
			((ISupportInitialize)this.dataGridView_StepPrioritySetting).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
