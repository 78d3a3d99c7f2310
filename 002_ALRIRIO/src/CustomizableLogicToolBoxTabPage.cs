/*
 * Tool box tab page that fills itself with one group list. Its public methods all forward to that
 * list: step function groups, function block additions and removals, project switches and layout
 * adjustment. The parent tab control is found by walking up the control tree, and the tool box is
 * reached through it.
 */
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// カスタマイズロジック用ツールボックスタブページ
    /// </summary>
    public class CustomizableLogicToolBoxTabPage : TabPage
    {
        #region 変数

        /// <summary>
        /// Created with the page and docked to fill it; every group operation goes through this
        /// list.
        /// </summary>
        private CustomizableLogicToolBoxGroupList m_groupList = new CustomizableLogicToolBoxGroupList();
        #endregion
        #region コンストラクタ

        public CustomizableLogicToolBoxTabPage(string strText)
            : base(strText)
		{
			// タブページに表示項目追加
			m_groupList.Dock = DockStyle.Fill;
			Controls.Add(m_groupList);
		}
        #endregion

        #region プロパティ

        public CustomizableLogicToolBoxTabControl ParentTabControl
        {
			// Searches the parent chain on each access, so this is null until the page is placed
			// inside a CustomizableLogicToolBoxTabControl.
			get { return CommonParts.ControlFunc.FindParentControl<CustomizableLogicToolBoxTabControl>(this); }
		}

		public CustomizableLogicToolBox ParentToolBox
        {
            get
            {
                // Returns null when the page is not yet inside a tool box tab control.
                if (this.ParentTabControl == null) return null;
                return this.ParentTabControl.ParentToolBox;
            }
        }

        private Control.ControlCollection Groups
        {
            get { return this.Controls; }
        }

        private CustomizableLogicToolBoxBlock LastGroup
        {
            get
            {
                if (Groups.Count < 1) return null;
                // Returns the last child control only if it is a CustomizableLogicToolBoxBlock;
                // any other control, or an empty collection, gives null.
                return Groups[Groups.Count - 1] as CustomizableLogicToolBoxBlock;
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// レイアウトの調整
        /// </summary>
        public void AdjustLayout()
        {
            m_groupList.AdjustLayout();
        }

        /// <summary>
        /// 機能ブロック枠の描画
        /// </summary>
        /// <param name="settingTab">機能ブロック情報</param>
        public void SetStepFunction(CustomizableLogicStepFunctionTab settingTab)
        {
			// Each group of the tab is added to the list in the order of settingTab.GroupList.
			foreach (CustomizableLogicStepFunctionGroup setting in settingTab.GroupList)
            {
				m_groupList.SetStepFunction(setting);
            }
        }

		/// <summary>
		/// ファンクションブロックの描画
		/// </summary>
		public void SetFunctionBlock()
		{
			m_groupList.SetFunctionBlock();
		}

		/// <summary>
		/// ファンクションブロックを追加する
		/// </summary>
		/// <param name="eFbType">FB種類</param>
		/// <param name="fbInfo">FB情報</param>
		/// <param name="form">フォーム</param>
		/// <param name="tvnLocalFb">ローカルFBノード</param>
		public void AddFunctionBlock(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicForm form, CustomizableLogicLocalFbNode tvnLocalFb)
        {
            m_groupList.AddFunctionBlock(eFbType, fbInfo, form, tvnLocalFb);
        }

        /// <summary>
        /// ファンクションブロックを削除する
        /// </summary>
        /// <param name="eFbType">FB種類</param>
        /// <param name="fbInfo">FB情報</param>
        /// <param name="form">フォーム</param>
        public void DeleteFunctionBlock(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicForm form)
        {
            m_groupList.DeleteFunctionBlock(eFbType, fbInfo, form);
        }

        /// <summary>
        /// プロジェクト切り替えをツールボックスに知らせ、プログラムファイルのFBを読み込む
        /// </summary>
        /// <param name="form">フォーム</param>
        public void SwitchProject(CustomizableLogicForm form)
        {
            m_groupList.SwitchProject(form);
        }
        #endregion

        #region

        /// <summary>
        /// レイアウトを調整する
        /// </summary>
        /// <param name="nControlIndex">コントロールのインデックス</param>
        private void AdjustLayout(int nControlIndex)
        {
            // A control that is not a block is left untouched.
            CustomizableLogicToolBoxBlock block = this.Controls[nControlIndex] as CustomizableLogicToolBoxBlock;
            if (block != null)
            {
                // The block spans the full page width and then lays out its own contents for that
                // width.
                block.Left = 0;
                block.Width = this.Width;
                block.AdjustLayout();
                // Every block after the first is placed directly below the control before it; for
                // example, if the previous control ends at y 120, the block's Top becomes 120. The
                // first block keeps its Top.
                if (nControlIndex >= 1)
                {
                    block.Top = this.Controls[nControlIndex - 1].Bottom;
                }
            }
        }
        #endregion
    }
}
