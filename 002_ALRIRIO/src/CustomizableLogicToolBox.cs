/*
 * Dockable tool box window that wraps the logic tool box tab control. It passes project switches
 * and master function block additions or removals on to that control. Initialize builds the
 * digital, analog and digital-analog step function pages and then the function block page. Each
 * change ends with Invalidate, and OnPaint runs AdjustLayout before painting, so the layout is
 * redone on every repaint. GetInstance reaches the window through the first open MainForm, and
 * DOCK_WINDOW_NAME both names the layout file and identifies the window to the docking library.
 */
using System.Windows.Forms;
using System;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;

namespace ALRIRIO
{
    /// <summary>
    /// カスタマイズロジック画面用ツールボックスのドッキングウィンドウ
    /// </summary>
    /// <remarks>
    /// 開くタイミングによっては表示が崩れるので位置情報をXMLファイルに記録する。
    /// </remarks>
    public partial class CustomizableLogicToolBox : DockContent
    {
        /// <summary>
        /// Used both as the docking persist string and as the base name of the layout file, so the
        /// two always match.
        /// </summary>
        public const string DOCK_WINDOW_NAME = "CstmLogicToolBox";
        #region プロパティ

        public static string LayoutFilePath
        {
            // Resolves to CstmLogicToolBox.xml in the folder the application was started from.
            get { return Path.Combine(Application.StartupPath, CustomizableLogicToolBox.DOCK_WINDOW_NAME + ".xml"); }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizableLogicToolBox()
        {
            this.InitializeComponent();
        }
        #endregion

        #region 機能
        /// <summary>
        /// ツールボックスを表示する。
        /// </summary>
        public void Initialize()
        {
            // The three step function pages are created in this order, then the function block
            // page, and only afterwards is the global step function data passed to the tab
            // control.
            this.tabControl.CreateStepFunctionTabPage(
                CustomizableLogicDef.SignalTypes.Digital,
                CustomizableLogicResources.ToolBox_Digital);

            this.tabControl.CreateStepFunctionTabPage(
                CustomizableLogicDef.SignalTypes.Analog,
                CustomizableLogicResources.ToolBox_Analog);

            this.tabControl.CreateStepFunctionTabPage(
                CustomizableLogicDef.SignalTypes.DigitalAnalog,
                CustomizableLogicResources.ToolBox_DigitalAnalog);

            this.tabControl.CreateFunctionBlockTabPage();

            this.tabControl.Initialize(CustomizableLogicGlobal.StepFunction);
            this.Invalidate();
        }

        /// <summary>
        /// マスタFBを登録する
        /// </summary>
        /// <param name="fbInfo">FB情報</param>
        public void AddMasterFb(CustomizableLogicFunctionBlockInfo fbInfo)
        {
            // Master function blocks belong to no form and no local node, so both are passed as
            // null.
            this.AddFunctionBlock(
                CustomizableLogicDef.FbTypes.MasterFbTemplate,
                fbInfo,
                null,
                null);
        }

        /// <summary>
        /// マスタFBを削除する
        /// </summary>
        /// <param name="fbInfo">FB情報</param>
        public void DeleteMasterFb(CustomizableLogicFunctionBlockInfo fbInfo)
        {
            this.DeleteFunctionBlock(
                CustomizableLogicDef.FbTypes.MasterFbTemplate,
                fbInfo,
                null,
                null);
        }

        /// <summary>
        /// プロジェクト切り替えをツールボックスに知らせ、プログラムファイルのFBを読み込む
        /// </summary>
        /// <param name="form">フォーム</param>
        public void SwitchProject(CustomizableLogicForm form)
        {
            this.tabControl.SwitchProject(form);
            this.Invalidate();
        }

        /// <summary>
        /// CstmLogicToolBoxインスタンスを調べる
        /// </summary>
        /// <returns>CstmLogicToolBoxのインスタンス</returns>
        public static CustomizableLogicToolBox GetInstance()
        {
            // Returns the tool box of the first open MainForm; when no MainForm is open, the
            // result is null and callers must check for it.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is MainForm)
                {
                    return (frm as MainForm).GetToolBoxInstance();
                }
            }
            return null;
        }
        #endregion

        #region オーバーライド

        /// <summary>
        /// (ドッキングウィンドウ用)DockStateを取得する為の文字列
        /// </summary>
        /// <returns>識別文字列</returns>
        protected override string GetPersistString()
        {
            // The docking library matches saved layout entries against this string when it
            // restores the window.
            return CustomizableLogicToolBox.DOCK_WINDOW_NAME;
        }
        #endregion

        #region イベント
        private void AdjustLayout()
        {
            // The window's own layout runs first, then the tab pages arrange their groups for the
            // resulting size.
            this.PerformLayout();
            this.tabControl.AdjustLayout();
        }

        private void AddFunctionBlock(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicForm form, CustomizableLogicLocalFbNode tvnLocalFb)
        {
            this.tabControl.AddFunctionBlock(eFbType, fbInfo, form, tvnLocalFb);
            this.Invalidate();
        }

        private void DeleteFunctionBlock(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicForm form, CustomizableLogicFunctionBlockNode tvnFunctionBlock)
        {
            this.tabControl.DeleteFunctionBlock(eFbType, fbInfo, form, tvnFunctionBlock);
            this.Invalidate();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Layout is adjusted on every paint, so any Invalidate, including the ones after Add,
            // Delete and SwitchProject, also relays out the tab pages.
            this.AdjustLayout();

            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // A resize only invalidates; the following paint does the actual relayout through
            // OnPaint.
            this.Invalidate();
            base.OnResize(e);
        }
        #endregion

        #region Disposeメソッド
        /// <summary>
        /// リソースの解放
        /// </summary>
        /// <param name="disposing">破棄フラグ</param>
        protected override void Dispose(bool disposing)
        {
            // managedなインスタンスの破棄
            if (disposing)
            {
                // Frees designer components only when called from Dispose(); the base class then
                // disposes the tab control with the other child controls.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
