/*
 * Abstract base for tool box entries: a 70x40 PictureBox that starts a copy drag of itself on a
 * left click. While the drag runs it shows a border, and it removes the border when the drag is
 * dropped or cancelled. CanDrop checks the target canvas's page type against the allowed page
 * types. Subclasses supply the image and the symbol control created on drop.
 */
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// ツールボックス項目クラス[インタフェース]
    /// </summary>
    public abstract class CustomizableLogicToolBoxItem : PictureBox
    {
        #region 変数

        /// <summary>
        /// Display name given to the constructor, returned as the default tooltip text.
        /// </summary>
        private string m_strItemName = String.Empty;
        /// <summary>
        /// Set of tab page types this item may be dropped on; the one-argument constructor allows
        /// all three.
        /// </summary>
        private CustomizableLogicDef.TabPages m_eCanDropTabPage = CustomizableLogicDef.TabPages.Main | CustomizableLogicDef.TabPages.Program | CustomizableLogicDef.TabPages.FunctionBlock;
        #endregion

        /// <summary>
        /// ツールボックス項目クラスのコンストラクタ
        /// </summary>
        /// <param name="strItemName">項目名称</param>
        /// <param name="eCanDropTabPage">ドロップ可能タブページ</param>
        protected CustomizableLogicToolBoxItem(string strItemName, CustomizableLogicDef.TabPages eCanDropTabPage)
        {
            this.m_strItemName = strItemName;
            this.m_eCanDropTabPage = eCanDropTabPage;
            // Every item starts at 70x40; function block drawing and its name area sizes depend on
            // this size.
            this.Size = new System.Drawing.Size(70, 40);
            this.SizeMode = PictureBoxSizeMode.CenterImage;
        }

        /// <summary>
        /// ツールボックス項目クラスのコンストラクタ
        /// </summary>
        /// <param name="strItemName">項目名称</param>
        protected CustomizableLogicToolBoxItem(string strItemName)
            : this(strItemName, CustomizableLogicDef.TabPages.Main | CustomizableLogicDef.TabPages.Program | CustomizableLogicDef.TabPages.FunctionBlock)
        {
        }

        #region プロパティ
        /// <summary>
        /// ツールチップに表示する文字列
        /// </summary>
        public virtual string ToolTipText
        {
            get { return this.m_strItemName; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 選択中フラグ欲設定
        /// </summary>
        /// <param name="bSelected">選択中フラグ</param>
        public virtual void SetSelected(bool bSelected)
        {
            // The border doubles as the mark for a selected item or one being dragged.
            this.BorderStyle = bSelected ? BorderStyle.FixedSingle : BorderStyle.None;
        }
        #endregion

        #region 抽象メソッド
        /// <summary>
        /// レイアウトコントロールを作成する
        /// </summary>
        /// <param name="canvasControl">キャンバスコントロール</param>
        public abstract CustomizableLogicSymbolControl CreateLayoutControl(CustomizableLogicCanvasControl canvasControl);

        /// <summary>
        /// 画像の読込
        /// </summary>
        protected abstract void LoadImage();
        #endregion
        #region 仮想メソッド

        /// <summary>
        /// ドロップ可能か
        /// </summary>
        /// <param name="canvasControl">キャンバスコントロール</param>
        /// <returns>true：可能, false：不可</returns>
        public virtual bool CanDrop(CustomizableLogicCanvasControl canvasControl)
        {
            // Passes only when every bit of the canvas page type is in the allowed set. For
            // example, with only Program allowed, a Main page gives Main & Program, which is not
            // Main, so the drop is refused.
            return ((canvasControl.TabPageType & this.m_eCanDropTabPage) == canvasControl.TabPageType);
        }
        #endregion

        #region 機能

        /// <summary>
        /// ツールチップのテキスト更新
        /// </summary>
        protected void UpdateToolTipText()
        {
            // The tooltip belongs to the nearest containing CustomizableLogicToolBoxBlock; when
            // there is none, nothing is updated.
            CustomizableLogicToolBoxBlock block = CommonParts.ControlFunc.FindParentControl<CustomizableLogicToolBoxBlock>(this);
            if (block != null)
            {
                block.SetToolTipText(this);
            }
        }
        #endregion

        #region オーバーライド

        /// <summary>
        /// マウスボタンが押された時に
        /// ドラッグ中の項目を示す引数を作成する
        /// </summary>
        /// <param name="e">対象マウスイベント情報</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // DoDragDrop does not return until the drag ends, so the border stays visible for the
            // whole drag and base handling runs only afterwards.
            if (e.Button == MouseButtons.Left)
            {
                // ドラッグ中項目の外枠を表示
                this.SetSelected(true);

                // ドラッグ処理の開始
                this.DoDragDrop(this, DragDropEffects.Copy);
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        /// ドラッグ処理中の外枠表示制御
        /// </summary>
        /// <param name="qcdevent">ドラッグイベント情報</param>
        protected override void OnQueryContinueDrag(QueryContinueDragEventArgs qcdevent)
        {
            // The border is cleared whether the item was dropped or the drag was cancelled.
            if ((qcdevent.Action == DragAction.Drop) || (qcdevent.Action == DragAction.Cancel))
            {
                this.SetSelected(false);
            }

            base.OnQueryContinueDrag(qcdevent);
        }
        #endregion
    }
}
