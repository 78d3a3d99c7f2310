/*
 * Builds the toolbox tabs: one page per signal type, held in a dictionary, plus at most one
 * function block page. The Create methods must run before Initialize, because Initialize only
 * configures pages that already exist and silently skips tab settings that have no page. Adding
 * and deleting function blocks and switching projects are forwarded to these pages, and each tab
 * change repaints the enclosing toolbox.
 */
using System.Windows.Forms;

using Interface;

namespace ALRIRIO
{
    /// <summary>
    /// ツールボックスタブコントロールのクラス
    /// </summary>
    public class CustomizableLogicToolBoxTabControl : TabControl
    {
        /// <summary>
        /// 機能ブロックのタブページ。
        /// </summary>
        private CustomizableLogicToolBoxTabPage m_functionBlockTabPage;

        /// <summary>
        /// 親コンテナ。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 信号種別ごとのタブページ。
        /// </summary>
        private System.Collections.Generic.Dictionary<CustomizableLogicDef.SignalTypes, CustomizableLogicToolBoxTabPage> m_tabPageDictionary =
            new System.Collections.Generic.Dictionary<CustomizableLogicDef.SignalTypes, CustomizableLogicToolBoxTabPage>();

        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public CustomizableLogicToolBoxTabControl()
        {
            InitializeComponent();
        }

        // ***********************************************
        // public プロパティ
        // ***********************************************

        /// <summary>
        /// 親のツールボックスを返す。
        /// </summary>
        public CustomizableLogicToolBox ParentToolBox
        {
            get
            {
                // The parent chain is searched on every access rather than cached, so the result
                // follows the control if it is moved to another parent.
                return CommonParts.ControlFunc.FindParentControl<CustomizableLogicToolBox>(this);
            }
        }

        // ***********************************************
        // public メソッド
        // ***********************************************

        /// <summary>
        /// レイアウトを調整する。
        /// </summary>
        public void AdjustLayout()
        {
            // Only pages of the toolbox page type are adjusted; any other TabPage in TabPages is
            // skipped.
            foreach (TabPage tabPage in TabPages)
            {
                if (tabPage is CustomizableLogicToolBoxTabPage)
                {
                    ((CustomizableLogicToolBoxTabPage)tabPage).AdjustLayout();
                }
            }
        }

        /// <summary>
        /// 条件式ボックスのタブページを作成する
        /// </summary>
        /// <param name="eFunctionType">ファンクションの型</param>
        /// <param name="strText">タブのタイトル</param>
        public void CreateStepFunctionTabPage(CustomizableLogicDef.SignalTypes eFunctionType, string strText)
        {
            // A second call for the same type is ignored, so the page keeps the title from the
            // first call.
            if (!m_tabPageDictionary.ContainsKey(eFunctionType))
            {
                // The same page object is both stored and shown, so later Initialize and
                // SwitchProject calls reach the visible tab.
                m_tabPageDictionary[eFunctionType] = new CustomizableLogicToolBoxTabPage(strText);
                this.TabPages.Add(m_tabPageDictionary[eFunctionType]);
            }
        }

        /// <summary>
        /// 機能ブロックのタブページを作成する
        /// </summary>
        public void CreateFunctionBlockTabPage()
        {
            // The null check keeps a single function block page no matter how often this is
            // called.
            if (m_functionBlockTabPage == null)
            {
                m_functionBlockTabPage = new CustomizableLogicToolBoxTabPage(
                    CustomizableLogicResources.ToolBox_FunctionBlock);
                this.TabPages.Add(m_functionBlockTabPage);
            }
        }

        /// <summary>
        /// コントロールの設定を初期化する。
        /// </summary>
        /// <param name="setting">コントロールの設定</param>
        public void Initialize(CustomizableLogicStepFunction setting)
        {
            // Each tab entry is matched to its page by FunctionType; entries whose type was never
            // created with CreateStepFunctionTabPage are skipped.
            foreach (CustomizableLogicStepFunctionTab tabInfo in setting.TabList)
            {
                if (m_tabPageDictionary.ContainsKey(tabInfo.FunctionType))
                {
                    m_tabPageDictionary[tabInfo.FunctionType].SetStepFunction(tabInfo);
                }
            }

            if (m_functionBlockTabPage != null)
            {
                // The function block page is set up after the step function pages and only if it
                // was created.
                m_functionBlockTabPage.SetFunctionBlock();
            }
        }

        /// <summary>
        /// 機能ブロックを追加する。
        /// </summary>
        /// <param name="eFbType">機能ブロックの型</param>
        /// <param name="fbInfo">機能ブロック情報</param>
        /// <param name="form">フォーム</param>
        /// <param name="tvnLocalFb">ローカル機能ブロック</param>
        public void AddFunctionBlock(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo, 
            CustomizableLogicForm form, CustomizableLogicLocalFbNode tvnLocalFb)
        {
            if (m_functionBlockTabPage != null)
            {
                m_functionBlockTabPage.AddFunctionBlock(eFbType, fbInfo, form, tvnLocalFb);
                // After adding, the function block page is selected, which raises
                // OnSelectedIndexChanged when this changes the current tab.
                SelectedTab = m_functionBlockTabPage;
            }
        }

        /// <summary>
        /// 機能ブロックを削除する。
        /// </summary>
        /// <param name="eFbType">機能ブロックの型</param>
        /// <param name="fbInfo">機能ブロック情報</param>
        /// <param name="form">フォーム</param>
        /// <param name="tvnFunctionBlock">機能ブロック</param>
        public void DeleteFunctionBlock(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo, 
            CustomizableLogicForm form, CustomizableLogicFunctionBlockNode tvnFunctionBlock)
        {
            if (m_functionBlockTabPage != null)
            {
                // If no function block page exists, the request has no effect.
                m_functionBlockTabPage.DeleteFunctionBlock(eFbType, fbInfo, form);
            }
        }

        /// <summary>
        /// フォームを切り替える。
        /// </summary>
        /// <param name="form">フォーム</param>
        public void SwitchProject(CustomizableLogicForm form)
        {
            // The signal type pages are switched first, then the function block page.
            foreach (CustomizableLogicToolBoxTabPage tabPage in m_tabPageDictionary.Values)
            {
                tabPage.SwitchProject(form);
            }
            if (m_functionBlockTabPage != null)
            {
                m_functionBlockTabPage.SwitchProject(form);
            }
        }

        /// <summary>
        /// 選択中のタブが変更された。
        /// </summary>
        /// <param name="e">イベントパラメータ</param>
        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            // The parent toolbox is invalidated before the base class raises SelectedIndexChanged
            // to handlers.
            ParentToolBox.Invalidate();
            base.OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// 評価後に未使用になったリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed, and only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ***********************************************
        // private メソッド
        // ***********************************************

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
