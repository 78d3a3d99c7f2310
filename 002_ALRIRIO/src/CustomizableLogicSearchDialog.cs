/*
 * Modeless search window for a project form. The user types a search string, ticks one or more
 * target kinds, and then either steps to the next or previous match or lists all matches in a
 * grid. The dialog itself implements ICustomizableLogicSearch and is passed to the project form's
 * SearchSymbol and SearchAllSymbols, which read the criteria through its properties. Before each
 * search the criteria are copied into the shared CustomizableLogicIni.SEARCH settings, whose
 * recent-string list feeds the combo box. The buttons stay disabled until CanSearch holds, and
 * double-click or Enter on a result row jumps to that symbol.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO
{
    public partial class CustomizableLogicSearchDialog : CustomizableLogicModelessDialog, ICustomizableLogicSearch
    {
        public CustomizableLogicSearchDialog(CustomizableLogicForm frmProject)
            : base(frmProject)
        {
            InitializeComponent();
            // Without this the grid would add a column for each public property of the bound
            // result objects; only the three designer columns, matched by DataPropertyName, are
            // shown.
            dataGridView_SearchResult.AutoGenerateColumns = false;

            // Restores the last saved criteria; setting the controls raises their change events,
            // which run UpdateUIMask before the form is loaded.
            CopyFrom(CustomizableLogicIni.SEARCH);
        }

        #region ICustomizableLogSearch implements
        public string SearchString
        {
            get { return comboBox_SearchString.Text; }
        }
        public bool IsSearchStepNo
        {
            get { return checkBox_StepNo.Checked; }
        }
        public bool IsSearchLogicName
        {
            get { return checkBox_LogicName.Checked; }
        }
        public bool IsSearchLogicNo
        {
            get { return checkBox_LogicNo.Checked; }
        }
        public bool IsSearchInOutNo
        {
            get { return checkBox_InOutNo.Checked; }
        }
        public bool IsSearchInOutName
        {
            get { return checkBox_InOutName.Checked; }
        }
        public bool IsSearchLinkNo
        {
            get { return checkBox_LinkNo.Checked; }
        }
        public bool IsSearchComment
        {
            get { return checkBox_Comment.Checked; }
        }
        /// <summary>
        /// True as soon as any one of the seven target check boxes is ticked; with none ticked no
        /// search can run.
        /// </summary>
        private bool IsSearchTargetSelected
        {
            get
            {
                if (checkBox_StepNo.Checked) return true;
                if (checkBox_LogicName.Checked) return true;
                if (checkBox_LogicNo.Checked) return true;
                if (checkBox_InOutNo.Checked) return true;
                if (checkBox_InOutName.Checked) return true;
                if (checkBox_LinkNo.Checked) return true;
                if (checkBox_Comment.Checked) return true;
                return false;
            }
        }
        /// <summary>
        /// Needs both a non-empty search string and at least one target, e.g. text "X1" with no box
        /// ticked gives false, and all three search buttons stay disabled.
        /// </summary>
        private bool CanSearch
        {
            get
            {
                return (!string.IsNullOrEmpty(comboBox_SearchString.Text) &&
                         IsSearchTargetSelected);
            }
        }
        #endregion

        #region Search result methods

        /// <summary>
        /// 検索結果リスト
        /// </summary>
        private List<CustomizableLogicSearchResult> SearchResultList
        {
            // Null when nothing is bound or the source is not a result list, so callers check for
            // null before indexing.
            get { return dataGridView_SearchResult.DataSource as List<CustomizableLogicSearchResult>; }
        }

        /// <summary>
        /// 検索結果をクリア
        /// </summary>
        public void ClearSearchResult()
        {
            // The bound list is emptied in place before the grid is detached; when nothing is
            // bound only the detach runs, which has no effect.
            if (SearchResultList != null)
            {
                SearchResultList.Clear();
            }
            dataGridView_SearchResult.DataSource = null;
        }
        #endregion

        #region Public methods

        public void CopyFrom(ICustomizableLogicSearch source)
        {
            comboBox_SearchString.Text = source.SearchString;
            checkBox_StepNo.Checked = source.IsSearchStepNo;
            checkBox_LogicName.Checked = source.IsSearchLogicName;
            checkBox_LogicNo.Checked = source.IsSearchLogicNo;
            checkBox_InOutNo.Checked = source.IsSearchInOutNo;
            checkBox_InOutName.Checked = source.IsSearchInOutName;
            checkBox_LinkNo.Checked = source.IsSearchLinkNo;
            checkBox_Comment.Checked = source.IsSearchComment;
        }

        public static CustomizableLogicSearchDialog FindOpenForm(CustomizableLogicForm frmProject)
        {
            return _FindOpenForm<CustomizableLogicSearchDialog>(frmProject);
        }

        /// <summary>
        /// Reuses the dialog already found for this project form, restoring it if minimized and
        /// bringing it to the front; otherwise creates a new one owned by the project form.
        /// </summary>
        public static CustomizableLogicSearchDialog ShowOrActive(CustomizableLogicForm frmProject)
        {
            CustomizableLogicSearchDialog frmSearchDlg = FindOpenForm(frmProject);

            if (frmSearchDlg != null)
            {
                if (frmSearchDlg.WindowState == FormWindowState.Minimized)
                {
                    frmSearchDlg.WindowState = FormWindowState.Normal;
                }

                frmSearchDlg.Activate();
            }
            else
            {
                frmSearchDlg = new CustomizableLogicSearchDialog(frmProject);
                frmSearchDlg.Show(frmProject);
            }

            return frmSearchDlg;
        }

        public static void ChangeVisible(CustomizableLogicForm frmProject)
        {
            _ChangeVisible<CustomizableLogicSearchDialog>(frmProject);
        }

        public static void Close(CustomizableLogicForm frmProject)
        {
            _Close<CustomizableLogicSearchDialog>(frmProject);
        }

        /// <summary>
        /// 検索結果をクリア
        /// </summary>
        public static void ClearSearchResult(CustomizableLogicForm frmProject)
        {
            // Lets callers clear results without holding the dialog; does nothing when no search
            // dialog is found for the project.
            CustomizableLogicSearchDialog frmSearch = FindOpenForm(frmProject);
            if (frmSearch != null)
            {
                frmSearch.ClearSearchResult();
            }
        }

        #endregion

        #region Event processing

        protected override void OnLoad(EventArgs e)
        {
            // Recent strings are loaded into the drop-down before the buttons are enabled or
            // disabled for the restored criteria.
            UpdataSearchRecent();
            UpdateUIMask();

            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Drops the result rows so no list stays bound once the window is closed.
            this.ClearSearchResult();

            base.OnFormClosed(e);
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            SearchSymbol(true);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            SearchSymbol(false);
        }

        private void button_Search_Click(object sender, EventArgs e)
        {
            using (new CommonParts.WaitCursor())
            {
                // Saving first stores the criteria and may add the string to the recent list
                // before the project form runs the search.
                SaveSearchSetting();

                List<CustomizableLogicSearchResult> lstResult = m_frmProject.SearchAllSymbols(this);
                // A null result and an empty list are handled the same way: the grid is cleared
                // and the not-found message shows the typed string.
                if ((lstResult != null) && (lstResult.Count >= 1))
                {
                    dataGridView_SearchResult.DataSource = lstResult;
                }
                else
                {
                    dataGridView_SearchResult.DataSource = null;
                    Common.dispInfoOK(string.Format(CustomizableLogicResources.Search_Item_NotFound, comboBox_SearchString.Text));
                }
            }
        }

        private void comboBox_SearchString_TextChanged(object sender, EventArgs e)
        {
            UpdateUIMask();
        }

        private void checkBox_SearchTarget_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIMask();
        }

        private void dataGridView_SearchResult_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header double-clicks give a row index of -1, which GetResultRow rejects, so nothing
            // happens.
            JumpTo(e.RowIndex);
        }

        private void dataGridView_SearchResult_KeyDown(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            switch (keyCode)
            {
                case Keys.Enter:
                    JumpTo();
                    // Marks the key as used so the grid does not also act on Enter after the jump.
                    e.Handled = true;
                    break;
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Runs after every text or check change so the Next, Prev and Search buttons follow
        /// CanSearch.
        /// </summary>
        private void UpdateUIMask()
        {
            button_Next.Enabled = CanSearch;
            button_Prev.Enabled = CanSearch;
            button_Search.Enabled = CanSearch;
        }

        private void UpdataSearchRecent()
        {
            // Rebuilt from scratch each time so the drop-down mirrors the saved recent strings,
            // with no entries left over from earlier loads.
            comboBox_SearchString.Items.Clear();
            foreach (string sSearchString in CustomizableLogicIni.SEARCH.GetRecent())
            {
                comboBox_SearchString.Items.Add(sSearchString);
            }
        }
        #endregion

        #region Private methods
        private void SearchSymbol(bool bFindNext)
        {
            using (new CommonParts.WaitCursor())
            {
                // If the criteria now differ from the saved ones, the listed results belong to an
                // older search and are removed from the grid.
                if (!CustomizableLogicIni.SEARCH.Equals(this))
                {
                    dataGridView_SearchResult.DataSource = null;
                }

                SaveSearchSetting();
                // bFindNext sets the direction: true from the Next button, false from Prev; a null
                // control means no match was found in that direction.
                CustomizableLogicSymbolControl control = m_frmProject.SearchSymbol(this, bFindNext);
                if (control != null)
                {
                    control.JumpTo();
                }
                else
                {
                    Common.dispInfoOK(string.Format(CustomizableLogicResources.Search_Item_NotFound, comboBox_SearchString.Text));
                }
            }
        }

        private CustomizableLogicSearchResult GetResultRow(int nRowIndex)
        {
            CustomizableLogicSearchResult result = null;

            // Valid only for 0 <= index < Count; e.g. with three results, index 3 or -1 returns
            // null.
            if (SearchResultList != null && 0 <= nRowIndex && nRowIndex < SearchResultList.Count)
            {
                result = SearchResultList[nRowIndex];
            }

            return result;
        }

        private void JumpTo(int nRowIndex)
        {
            CustomizableLogicSearchResult result = GetResultRow(nRowIndex);
            if (result != null)
            {
                result.JumpToSymbol();
            }
        }

        private void JumpTo()
        {
            // CurrentRow is null when the grid has no rows, so Enter on an empty grid does
            // nothing.
            if (dataGridView_SearchResult.CurrentRow != null)
            {
                JumpTo(dataGridView_SearchResult.CurrentRow.Index);
            }
        }

        private void SaveSearchSetting()
        {
            // The shared settings object takes the dialog's current criteria first, so later
            // searches and a reopened dialog see them.
            CustomizableLogicIni.SEARCH.CopyFrom(this);

            // The ini file is written and the drop-down refreshed only when AddRecent returns
            // true.
            if (CustomizableLogicIni.SEARCH.AddRecent(comboBox_SearchString.Text))
            {
                CustomizableLogicIni.SEARCH.Write(CustomizableLogicIni.GetIniReader());
                UpdataSearchRecent();
            }
        }
        #endregion
    }
}
