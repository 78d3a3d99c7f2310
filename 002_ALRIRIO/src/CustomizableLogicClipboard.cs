/*
 * Collects selected symbols and lines from one form's canvas and pastes clones of them back into
 * that same form. Add gathers the originals. Copy links each line end to a copied symbol and
 * widens a shared bounding box from every item's original position. Paste clones all items, moves
 * them so the box's top-left lands on the target point, and registers them as undo targets. Call
 * Add for every item, then Copy, before Paste; Clear resets the items, the box, the paste shift
 * and the source form together.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

namespace ALRIRIO
{
    /// <summary>
    /// コピーボードの処理クラスです。
    /// </summary>
    public class CustomizableLogicClipboard
    {
        #region メンバー変数

        /// <summary>
        /// Keyed by the original control, so adding the same symbol again replaces its copy source
        /// instead of making a second entry; FindSymbolSource also looks up line ends here.
        /// </summary>
        private Dictionary<CustomizableLogicSymbolControl, CustomizableLogicSymbolCopySource> m_symbolSourceDictionary = new Dictionary<CustomizableLogicSymbolControl, CustomizableLogicSymbolCopySource>();  // コピー用のシンボル情報一覧
        private List<CustomizableLogicLineCopySource> m_lineSourceList = new List<CustomizableLogicLineCopySource>();  // コピー用ラインコントロール一覧

        /// <summary>
        /// Holds each symbol once, in the order it was first added; Paste indexes it using the
        /// dictionary's count, so the two must stay the same size.
        /// </summary>
        private List<CustomizableLogicSymbolControl> m_symbolOrder = new List<CustomizableLogicSymbolControl>();  // シンボルの順番（貼付け時、コントロールの前後関係を保つため）

        /// <summary>
        /// The top and left minima start at int.MaxValue and the bottom and right maxima at
        /// int.MinValue, so the first item compared always replaces them; after that they only move
        /// outward until Clear.
        /// </summary>
        private int m_nMostTop = int.MaxValue;  // 一番上の座標
        private int m_nMostLeft = int.MaxValue;  // 一番左の座標

        private int m_nMostBottom = int.MinValue;  // 一番下の座標
        private int m_nMostRight = int.MinValue;  // 一番右の座標

        /// <summary>
        /// Grows by one GridLength for each paste without a cursor point and is reset only by
        /// Clear, so repeated pastes step diagonally: with GridLength 10 the first lands 10 down
        /// and right of the original, the second 20.
        /// </summary>
        private int m_nShiftTop;  // 貼付けの下シフト量
        private int m_nShiftLeft;  // 貼付けの右シフト量
        
        /// <summary>
        /// Compared by reference in CanPaste; Clear sets it to null, which blocks pasting until it
        /// is set again.
        /// </summary>
        private CustomizableLogicForm m_frmSourceProject;  // コピー元のフォーム

        #endregion

        #region プロパティ

        /// <summary>
        /// クリップボードに値が入っていないかどうかを取得します。
        /// </summary>
        private bool IsEmpty
        {
            get
            {
                // Empty only when neither a symbol nor a line has been added.
                return m_symbolSourceDictionary.Count == 0 && m_lineSourceList.Count == 0;
            }
        }

        /// <summary>
        /// コピー元のフォームを取得または設定します。
        /// </summary>
        public CustomizableLogicForm SourceProject
        {
            get { return m_frmSourceProject; }
            set { m_frmSourceProject = value; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// コピーの情報をすべてクリアします。
        /// </summary>
        public void Clear()
        {
            m_symbolSourceDictionary.Clear();
            m_symbolOrder.Clear();
            m_lineSourceList.Clear();
            m_nMostTop = int.MaxValue;
            m_nMostLeft = int.MaxValue;
            m_nMostBottom = int.MinValue;
            m_nMostRight = int.MinValue;
            m_nShiftTop = 0;
            m_nShiftLeft = 0;
            m_frmSourceProject = null;
        }

        /// <summary>
        /// 指定したプロジェクトに、コピーした内容が貼付け可能かどうかを判定します。
        /// </summary>
        /// <param name="frmDestinationProject">貼付け先のプロジェクト</param>
        /// <returns>True:貼付け可能、False:貼付け不可能</returns>
        public bool CanPaste(CustomizableLogicForm frmDestinationProject)
        {
            bool bResult = false;

            // An empty clipboard never pastes, even into the source form.
            if (!IsEmpty)
            {
                // Pasting is allowed only back into the very form instance the items were copied
                // from; a null source never matches.
                bResult = (m_frmSourceProject != null) && (m_frmSourceProject == frmDestinationProject);
            }

            return bResult;
        }

        /// <summary>
        /// コピーするシンボルを情報一覧に追加します。
        /// </summary>
        /// <param name="symbol">コピーするシンボル</param>
        /// <param name="nScale">スケール</param>
        public void Add(CustomizableLogicSymbolControl symbol, Int32 nScale)
        {
            CustomizableLogicSymbolCopySource copySource = new CustomizableLogicSymbolCopySource(symbol, nScale);
            // The indexer assignment overwrites an existing entry instead of throwing on a
            // duplicate key, so the latest scale wins.
            m_symbolSourceDictionary[symbol] = copySource;

            // Without this check a re-added symbol would appear twice in the order list and be
            // pasted twice.
            if (!m_symbolOrder.Contains(symbol))
            {
                m_symbolOrder.Add(symbol);
            }
        }

        /// <summary>
        /// コピーするラインを情報一覧に追加します。
        /// </summary>
        /// <param name="line">コピーするライン</param>
        public void Add(CustomizableLogicLine line)
        {
            CustomizableLogicLineCopySource lineSource = new CustomizableLogicLineCopySource(line);
            // Lines are not deduplicated, so adding the same line twice yields two pasted copies.
            m_lineSourceList.Add(lineSource);
        }

        /// <summary>
        /// コピーを実行します。
        /// </summary>
        /// <param name="nScale">スケール</param>
        public void Copy(int nScale)
        {
            // ラインをコピー
            foreach (CustomizableLogicLineCopySource lineSource in m_lineSourceList)
            {
                // Connector1 and Connector5 serve as the line's two ends; an end attached to a
                // symbol that is not in the clipboard gets a null source.
                lineSource.Symbol1.Source = FindSymbolSource(lineSource.Line.Connector1);
                lineSource.Symbol1.SetConnectInfo(lineSource.Line.Connector1);
                lineSource.Symbol2.Source = FindSymbolSource(lineSource.Line.Connector5);
                lineSource.Symbol2.SetConnectInfo(lineSource.Line.Connector5);

                // Built only after both end symbols and their connection info are set.
                lineSource.CreateSource();

                // Line edges are converted by Convert_GridPoint_OneAxis at the current scale,
                // while symbols below use their stored OriginalLocation100; both feed the same
                // extents.
                int nLineTop = CustomizableLogicFunc.Convert_GridPoint_OneAxis(lineSource.OriginalLine.TopCenterPoint, nScale);
                int nLineLeft = CustomizableLogicFunc.Convert_GridPoint_OneAxis(lineSource.OriginalLine.LeftCenterPoint, nScale);

                if (nLineTop < m_nMostTop)
                {
                    m_nMostTop = nLineTop;
                }

                if (nLineLeft < m_nMostLeft)
                {
                    m_nMostLeft = nLineLeft;
                }

                // Uses Math.Max where top and left use explicit comparisons; either way the box
                // only widens.
                m_nMostBottom = Math.Max(m_nMostBottom, CustomizableLogicFunc.Convert_GridPoint_OneAxis(lineSource.OriginalLine.Bottom, nScale));
                m_nMostRight = Math.Max(m_nMostRight, CustomizableLogicFunc.Convert_GridPoint_OneAxis(lineSource.OriginalLine.Right, nScale));
            }

            // シンボルをコピー
            foreach (CustomizableLogicSymbolCopySource symbolSource in m_symbolSourceDictionary.Values)
            {
                // 一時的にコントロールを作ってコピーを実施
                symbolSource.CreateSource().Initialize();

                int symbolTop = symbolSource.OriginalLocation100.Y;
                int symbolLeft = symbolSource.OriginalLocation100.X;

                if (symbolTop < m_nMostTop)
                {
                    m_nMostTop = symbolTop;
                }

                if (symbolLeft < m_nMostLeft)
                {
                    m_nMostLeft = symbolLeft;
                }

                // The bottom-right corner from CalcOriginalBottomRightLocation100 extends the box;
                // it is computed again for the X coordinate on the next line.
                m_nMostBottom = Math.Max(m_nMostBottom, symbolSource.CalcOriginalBottomRightLocation100().Y);
                m_nMostRight = Math.Max(m_nMostRight, symbolSource.CalcOriginalBottomRightLocation100().X);
            }
        }

        /// <summary>
        /// 貼付けを実施します。
        /// </summary>
        /// <param name="canvas">キャンバス</param>
        /// <param name="p">カーソルのポイント</param>
        /// <param name="nScale">スケール</param>
        public void Paste(CustomizableLogicCanvasControl canvas, Nullable<Point> p, int nScale)
        {
            // Without a cursor point the paste goes to the box's own top-left plus the accumulated
            // shift; e.g. box top 50, left 30 and GridLength 10 give a first target of top 60,
            // left 40 and a second of 70, 50.
            if (p == null)
            {
                m_nShiftTop += CustomizableLogicIni.LAYOUT.GridLength;
                m_nShiftLeft += CustomizableLogicIni.LAYOUT.GridLength;
                Paste(canvas, m_nMostTop + m_nShiftTop, m_nMostLeft + m_nShiftLeft, nScale, false);
            }
            else
            {
                // A cursor point becomes the new top-left directly and leaves the accumulated
                // shift unchanged.
                Point point = p.Value;
                Paste(canvas, point.Y, point.X, nScale, true);
            }
        }


        /// <summary>
        /// 貼付けを実施します。
        /// </summary>
        /// <param name="canvas">キャンバス</param>
        /// <param name="nTop">貼付けを実施する座標(上)</param>
        /// <param name="nLeft">貼付けを実施する座標(左)</param>
        /// <param name="nScale">スケール</param>
        /// <param name="bMousePointSet">貼付けコントロールのロケーションがマウスポインタにセットされていればTrue</param>
        private void Paste(CustomizableLogicCanvasControl canvas,
                                int nTop, int nLeft,
                                int nScale, bool bMousePointSet)
        {
            List<CustomizableLogicSymbolControl> symbolControls = new List<CustomizableLogicSymbolControl>();
            List<CustomizableLogicLine> lineControls = new List<CustomizableLogicLine>();

            // How far the box's top-left moves: the target minus the original minima.
            Point pointDisplacement = new Point(nLeft - m_nMostLeft, nTop - m_nMostTop);
            
            // How far the moved box's right and bottom edges would pass the canvas size; e.g. left
            // 100, right 180, target left 950 and CanvasWidth 1000 give displacement 850, a right
            // edge of 1030 and deviation 30, so nLeft becomes 920.
            Point pointDeviation = new Point(
                                          m_nMostRight + pointDisplacement.X - CustomizableLogicIni.LAYOUT.CanvasWidth,
                                          m_nMostBottom + pointDisplacement.Y - CustomizableLogicIni.LAYOUT.CanvasHeight);

            // シンボルをキャンバス右下で貼付けたときに、キャンバスをはみ出さないように位置を調整する
            if(pointDeviation.X > 0)
            {
                // Only an overshoot past the right or bottom edge moves the target back; a paste
                // that starts left of or above zero is not adjusted here.
                nLeft -= pointDeviation.X;
            }

            if(pointDeviation.Y > 0)
            {
                nTop -= pointDeviation.Y;
            }

            // シンボルの貼付け
            for (int i = m_symbolSourceDictionary.Count; i > 0; --i)
            {
                // Walks m_symbolOrder from the last added symbol to the first, the order the note
                // above relies on to keep the controls' front/back relation.
                CustomizableLogicSymbolCopySource source = m_symbolSourceDictionary[m_symbolOrder[i - 1]];
                CustomizableLogicSymbolControl control = source.CreateClone();
                control.Initialize();

                // Each clone keeps its offset inside the box, its original position minus the box
                // minima, converted to view coordinates at nScale; e.g. a symbol at X 120 in a box
                // starting at 100 keeps an offset of 20 before conversion.
                int shiftX = CustomizableLogicFunc.Convert_ViewPoint_OneAxis(source.OriginalLocation100.X - m_nMostLeft, nScale);
                int shiftY = CustomizableLogicFunc.Convert_ViewPoint_OneAxis(source.OriginalLocation100.Y - m_nMostTop, nScale);

                // The target corner, possibly pulled back above, is converted separately and the
                // offset added, so every clone moves by the same amount.
                control.Location = new Point(
                                            CustomizableLogicFunc.Convert_ViewPoint_OneAxis(nLeft, nScale) + shiftX,
                                            CustomizableLogicFunc.Convert_ViewPoint_OneAxis(nTop, nScale) + shiftY);
                control.SetScale(nScale);
                // Selected before being added to the canvas, and collected for undo registration
                // at the end.
                canvas.SelectSymbol(control, true);
                canvas.AddSymbolControl(control, false);
                symbolControls.Add(control);
                // Called last, once the clone has its location, scale and place on the canvas.
                control.OnAfterPaste(nScale);
            }

            // ラインの貼付け
            for (int i = m_lineSourceList.Count; i > 0; --i)
            {
                CustomizableLogicLineCopySource source = m_lineSourceList[i - 1];  // ラインはコントロールの順番を特に気にしなくていい
                // The clone is built against the canvas; ScaleChange runs before Move, so the line
                // is rescaled before it is shifted.
                CustomizableLogicLine control = source.CreateClone(canvas);

                control.ScaleChange();
                int dispX, dispY;
                if(!bMousePointSet)
                {
                    dispX = nLeft - m_nMostLeft;
                    dispY = nTop - m_nMostTop;
                }
                else
                {
                    dispX = nLeft - m_nMostLeft;
                    dispY = nTop - m_nMostTop;
                }

                // Move receives the displacement both converted to view coordinates and as raw
                // values; it uses the possibly adjusted nLeft and nTop, so lines shift by the same
                // amount as the symbols.
                control.Move(CustomizableLogicFunc.Convert_ViewPoint_OneAxis(dispX, nScale),
                                CustomizableLogicFunc.Convert_ViewPoint_OneAxis(dispY, nScale),
                                dispX,
                                dispY);
                canvas.SelectLine(control, true);
                canvas.AddLineControl(control, false);
                lineControls.Add(control);

                // Reconnects the pasted line's two ends through the end info captured in Copy;
                // symbols are pasted before lines, so their clones already exist when this runs.
                source.Symbol1.Connect(control.Connector1);
                source.Symbol2.Connect(control.Connector5);
            }

            // 貼付け後はその他アクションを中止し、貼り付けていたコントロールをアンドゥ対象とする
            canvas.AddUndoTargets(symbolControls, lineControls);
            // Follows AddUndoTargets, so it fixes the controls just registered for undo.
            canvas.FixAddUndoBuffer();
        }

        /// <summary>
        /// クリップボード内のIO信号と指定されたコネクタが接続しているかを確認し、接続している場合、そのシンボルを返します。
        /// </summary>
        /// <param name="connector">コネクタ</param>
        /// <returns>接続しているIO信号、接続していない場合はnull</returns>
        private CustomizableLogicSymbolCopySource FindSymbolSource(CustomizableLogicLineConnector connector)
        {
            // Stays null for a null connector, an unconnected connector, or a symbol that was
            // never added to the clipboard.
            CustomizableLogicSymbolCopySource symbolSource = null;

            if (connector != null)
            {
                if (connector.ConnectedSymbol != null)
                {
                    if (m_symbolSourceDictionary.ContainsKey(connector.ConnectedSymbol))
                    {
                        symbolSource = m_symbolSourceDictionary[connector.ConnectedSymbol];
                    }
                }
            }

            return symbolSource;
        }

        #endregion
    }
}
