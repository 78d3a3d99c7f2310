/*
 * Lays out and paginates a printout of the function-code grid, reached either through a printer
 * dialog or a maximized print preview. Print and PrintPreview each build a PrintDocument and
 * attach the same three handlers. pd_BeginPrint resets the shared page state and creates the font
 * and pens, pd_PrintPage draws one page per call, and pd_EndPrint disposes the drawing objects.
 * Each page runs a row-by-row state machine in _status: file header, data header, data rows,
 * comment, then finished. On the second row of page one it calls MakePrintData and GetMaxPage,
 * which fill the column positions, the row texts and the page total that later pages reuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ALRIRIO
{
    public partial class FuncCodeForm : Form
    {
        /// <summary>
        /// 印刷処理
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="printerSettings"></param>
        public void Print(PageSettings pageSettings, PrinterSettings printerSettings)
        {
            // PrintDocumentにイベントハンドラを追加
            PrintDocument pd = new PrintDocument();
            // The caller's page and printer settings are copied onto the document before any
            // dialog opens, so the dialog starts from them.
            pd.DefaultPageSettings = pageSettings;
            pd.PrinterSettings = printerSettings;
            // All three handlers read and write the same form fields, so only one print or preview
            // job at a time gives consistent output.
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.EndPrint += new PrintEventHandler(pd_EndPrint);

            // プリンタを選択するダイアログを表示する
            PrintDialog dlg = new PrintDialog();
            // Attaching the document lets the dialog write the chosen printer and options into
            // pd.PrinterSettings, which pd.Print() then uses.
            dlg.Document = pd;
            // Any result other than OK, such as Cancel, skips printing, and the dialog is still
            // disposed below.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // "OK"ボタンがクリックされたとき、印刷を開始する
                pd.Print();
            }
            // 印刷ダイアログを閉じた後に、Disposeを行うこと
            dlg.Dispose();
        }

        /// <summary>
        /// 印刷プレビュー処理
        /// </summary>
        /// <param name="pageSettings">設定したいPageSettings</param>
        public void PrintPreview(PageSettings pageSettings, PrinterSettings printerSettings)
        {
            // PrintDocumentを作成する
            PrintDocument pd = new PrintDocument();
            pd.DefaultPageSettings = pageSettings;
            pd.PrinterSettings = printerSettings;
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.EndPrint += new PrintEventHandler(pd_EndPrint);
            // Building the preview renders the whole document once, running BeginPrint, every
            // PrintPage and EndPrint. A later pd.Print() runs the cycle again, and that is why
            // pd_BeginPrint resets every counter.
            PrintPreviewDialog preview = new PrintPreviewDialog();
            // The wheel handler is attached before the dialog is shown, so it is active for the
            // whole preview session.
            preview.MouseWheel += new MouseEventHandler(PrintPreviewDialog_MouseWheel);
            preview.Document = pd;
            preview.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            preview.ShowIcon = false;

            // If this returns OK, pd.Print() runs a second full job on the same document.
            // pd_BeginPrint reinitializes the state, so the counters left over from the preview do
            // not carry over.
            if (preview.ShowDialog() == DialogResult.OK)
            {
                // "OK"ボタンがクリックされたとき、印刷を開始する
                pd.Print();
            }
            // 印刷プレビューを閉じる時に、Disposeを行うこと
            preview.Dispose();
        }

        /// <summary>
        /// 印刷開始ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            // プロパティの初期化
            _currentLine = -1;
            // With _currentLine at -1 (set just above), the first row slot of page one matches no
            // header case and stays blank. The increment at the end of the loop then moves it to 0
            // for the next slot.
            _currentPage = 1;
            // _maxPage stays 1 until GetMaxPage replaces it while the first page is drawn.
            _maxPage = 1;
            // The font and both pens live only for the length of one job and are disposed in
            // pd_EndPrint, so every drawing method here must run between BeginPrint and EndPrint.
            _font = new Font("ＭＳ ゴシック", 9, FontStyle.Regular);
            _thinPen = new Pen(Brushes.Black, 1);
            _thickPen = new Pen(Brushes.Black, 2);
            // Each printed row is the font height plus 5 units of spacing. Both pd_PrintPage's
            // rows-per-page count and DrawFooter's vertical position depend on this value.
            _lineHeight = _font.Height + 5;
            // The state machine always starts with the file header. _currentDataLine is the index
            // into _dataItems of the next data row to draw.
            _status = FuncCodeForm.PrintStatus.HeaderDrawing;
            _currentDataLine = 0;
            _colPerLine = 0;
            UpdateFileInfo();
        }

        /// <summary>
        /// 印刷完了ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pd_EndPrint(object sender, PrintEventArgs e)
        {
            // プロパティのDispose
            _font.Dispose();
            // These three disposals match the three objects created in pd_BeginPrint.
            _thinPen.Dispose();
            _thickPen.Dispose();
        }

        /// <summary>
        /// 印刷実行ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            //余白を考慮した各位置を計算
            int left = e.MarginBounds.Left + COLUMNS_HEADER_WIDTH;
            int top = e.MarginBounds.Top;
            int right = e.MarginBounds.Right;
            int bottom = e.MarginBounds.Bottom;
            // The number of rows per page is the printable height divided by the row height, minus
            // one. For example, a height of 1000 with a _lineHeight of 17 gives 58 - 1 = 57 rows.
            int pagePerLine = e.MarginBounds.Height / _lineHeight;
            pagePerLine--;

            // 印刷完了時にはTrueにして次ページを出力しない
            bool isNewPage = false;
            // isNewPage is set true only when the comment section ends. Despite its name, it stops
            // further pages.
            string data = "";
            // 1行ずつ印刷
            for (int LineCount = 0; LineCount < pagePerLine; LineCount++)
            {
                // 描画位置
                int dest = top + LineCount * _lineHeight;

                // Each loop slot draws at most one row for the current _status, and the
                // step-by-step counter _currentLine selects which row of that section comes next.
                // State changes set _currentLine to -1, and the increment after the switch makes
                // it 0 for the next slot.
                switch (_status)
                {
                    // 見出し出力
                    case FuncCodeForm.PrintStatus.HeaderDrawing:
                        // Row 0 of the file header, which in practice is the second slot of page
                        // one, builds all print data from this page's Graphics and MarginBounds.
                        // The result is reused on every later page.
                        if (_currentLine == 0)
                        {
                            MakeCommentString(e, this.FIT_richTextBox_Comment.Text, left);
                            // MakePrintData must run before GetMaxPage, because GetMaxPage counts
                            // the _dataItems list that MakePrintData fills.
                            MakePrintData(e);
                            _maxPage = GetMaxPage(e, top, pagePerLine);

                            // Ruled lines are drawn through the vertical middle of their row slot,
                            // at dest plus half a row height.
                            e.Graphics.DrawLine(_thickPen, e.MarginBounds.Left, dest + (_lineHeight / 2), e.MarginBounds.Right, dest + (_lineHeight / 2));
                        }
                        else if (_currentLine == 1)
                        {
                            // 「ファイル名」
                            data = _fileNameStr + this.FIT_Label_FileNameData;
                            // The label control is concatenated here, so the text comes from the
                            // control's string conversion.
                            e.Graphics.DrawString(data, _font, Brushes.Black, left, dest);
                        }
                        else if (_currentLine == 2)
                        {
                            // 「インバータモデル」
                            data = _invModelStr + _invModelItem;
                            e.Graphics.DrawString(data, _font, Brushes.Black, left, dest);
                        }
                        else if (_currentLine == 3)
                        {
                            // 「使用定義ファイル」
                            data = _definitionFileStr + this.FIT_Label_NowFileData;
                            e.Graphics.DrawString(data, _font, Brushes.Black, left, dest);
                        }
                        else if (_currentLine == 4)
                        {
                            // 「読出日時」
                            data = _readDataStr + this.FIT_Label_ReadDateData;
                            e.Graphics.DrawString(data, _font, Brushes.Black, left, dest);
                        }
                        else if (_currentLine == 5)
                        {
                            // This closing rule ends the four file-information rows above.
                            e.Graphics.DrawLine(_thickPen, e.MarginBounds.Left, dest + (_lineHeight / 2), e.MarginBounds.Right, dest + (_lineHeight / 2));
                        }
                        else if (_currentLine == 6)
                        {
                            // Switching here uses up slot 6 without drawing, which leaves a blank
                            // row before the data header.
                            _status = FuncCodeForm.PrintStatus.DataHeaderDrawing;
                            _currentDataLine = 0;
                            _currentLine = -1;
                        }
                        break;
                    // データ前見出し出力
                    case FuncCodeForm.PrintStatus.DataHeaderDrawing:
                        if (_currentLine == 0)
                        {
                            // On pages with 4 or fewer rows, continue skips the _currentLine
                            // increment, so the slot is spent without drawing and the same row is
                            // tried again in the next slot.
                            if ((pagePerLine - 4) <= 0)
                            {
                                continue;
                            }
                            e.Graphics.DrawLine(_thickPen, e.MarginBounds.Left, dest + (_lineHeight / 2), e.MarginBounds.Right, dest + (_lineHeight / 2));
                        }
                        else if (_currentLine == 1)
                        {
                            // Each header text is drawn left-aligned at its own X position, which
                            // MakePrintData computed as a percentage of the printable width.
                            for (int i = 0; i < _headerItem._text.Length; i++)
                            {
                                data = _headerItem._text[i];
                                e.Graphics.DrawString(data, _font, Brushes.Black, _headerItemX[i], dest);
                            }
                        }
                        else if (_currentLine == 2)
                        {
                            // 「線」
                            e.Graphics.DrawLine(_thinPen, e.MarginBounds.Left, dest + (_lineHeight / 2), e.MarginBounds.Right, dest + (_lineHeight / 2));
                            // A thin rule closes the data header. With no data rows the job goes
                            // straight to the comment section, and otherwise _currentLine is left
                            // as it is because DataDrawing does not read it.
                            if (_dataItems.Count <= 0)
                            {
                                // ファンクション項目が無い場合、機能比較のみであるので「コメント」へ
                                _status = FuncCodeForm.PrintStatus.CommentDrawing;
                                _currentLine = -1;
                            }
                            else
                            {
                                // ファンクション項目が有る場合、「データ」へ
                                _status = FuncCodeForm.PrintStatus.DataDrawing;
                            }
                        }
                        break;
                    // 対象項目出力
                    case FuncCodeForm.PrintStatus.DataDrawing:
                        // DataDrawing ignores _currentLine and draws one _dataItems entry per
                        // slot, so page breaks fall wherever the slots run out.
                        for (int i = 0; i < _dataItems[_currentDataLine]._text.Length; i++)
                        {
                            data = _dataItems[_currentDataLine]._text[i];
                            // Columns whose alignment is neither Left nor Right are not drawn.
                            switch (_dataItemAlignment[i])
                            {
                                case FuncCodeForm.Alignment.Left:
                                    e.Graphics.DrawString(data, _font, Brushes.Black, _dataItemsX[i], dest);
                                    break;
                                case FuncCodeForm.Alignment.Right:
                                    // Right-aligned text is shifted left by its measured width, so
                                    // its right edge lands on _dataItemsX[i].
                                    e.Graphics.DrawString(data, _font, Brushes.Black, _dataItemsX[i] - (int)e.Graphics.MeasureString(data, _font).Width, dest);
                                    break;
                            }
                        }
                        _currentDataLine++;
                        // After the last entry the comment section starts. The -1 followed by the
                        // loop increment gives it a blank first row.
                        if (_dataItems.Count <= _currentDataLine)
                        {
                            // 全項目出力が完了した場合、コメント出力へ
                            _status = FuncCodeForm.PrintStatus.CommentDrawing;
                            _currentLine = -1;
                        }
                        break;
                    // コメント出力
                    case FuncCodeForm.PrintStatus.CommentDrawing:
                        // Comment row 0 draws nothing and acts as a spacer.
                        if (_currentLine == 0)
                        {
                        }
                        else if (_currentLine == 1)
                        {
                            // The comment heading starts at the margin, not at the shifted left
                            // column. With no comment lines the job ends right after it.
                            e.Graphics.DrawString(_commentStr, _font, Brushes.Black, e.MarginBounds.Left, dest);
                            if (0 >= _commentItems.Count)
                            {
                                _status = FuncCodeForm.PrintStatus.NoDrawing;
                                isNewPage = true;
                            }
                        }
                        else
                        {
                            // Comment lines begin at _currentLine 2, so index = _currentLine - 2.
                            // With 2 lines, rows 2 and 3 draw indices 0 and 1, and at row 3 the
                            // test 2 < 3 ends the job.
                            e.Graphics.DrawString(_commentItems[_currentLine - 2], _font, Brushes.Black, left, dest);
                            if (_commentItems.Count < _currentLine)
                            {
                                _status = FuncCodeForm.PrintStatus.NoDrawing;
                                isNewPage = true;
                            }
                        }
                        break;
                    // 印刷完了
                    default:
                        // Once the state is NoDrawing, the rest of the page's slots draw nothing,
                        // but _currentLine keeps counting.
                        break;
                }

                // 描画行数
                _currentLine++;
            }

            // フッター描画
            DrawFooter(e);

            // 改ページ設定
            if (isNewPage)
            {
                // HasMorePages = false makes this page the last one of the job.
                e.HasMorePages = false;
            }
            else
            {
                // 改ページごとにカウントアップ
                _currentPage++;
                // When a page ends in the middle of the data rows, the next page starts again at
                // the data header: thick rule, column titles and thin rule. Then it resumes at
                // _currentDataLine.
                if (_status == FuncCodeForm.PrintStatus.DataDrawing)
                {
                    _status = FuncCodeForm.PrintStatus.DataHeaderDrawing;
                    // The value is 0 rather than -1, so the repeated data header starts on the
                    // first slot with no blank row.
                    _currentLine = 0;
                }
                // 次のページ有り
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// フッター描画
        /// </summary>
        /// <param name="e"></param>
        private void DrawFooter(PrintPageEventArgs e)
        {
            // The footer text is current page over total pages. _maxPage is set on page one by
            // GetMaxPage.
            string data = _currentPage + "/" + _maxPage;
            int xValue = e.MarginBounds.Left;
            // The footer is centered in the margin width. With Left 100, Width 650 and a text
            // width of 30, x = 100 + 310 = 410.
            xValue += (e.MarginBounds.Width - (int)e.Graphics.MeasureString(data, _font).Width) / 2;
            // The footer sits one row height above the bottom margin, in the slot that
            // pd_PrintPage leaves unused through its pagePerLine decrement.
            int yValue = e.MarginBounds.Bottom - _lineHeight;
            e.Graphics.DrawString(data, _font, Brushes.Black, xValue, yValue);
        }

        /// <summary>
        /// 最大ページ数の算出
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int GetMaxPage(PrintPageEventArgs e, int top, int pagePerLine)
        {
            // The method estimates the page total by taking one row at a time from the page's
            // remaining capacity. A new page is counted whenever count reaches 0.
            int count = pagePerLine;
            int max = 1;

            // Data前項目
            int i = 7;
            // The rows before the data are counted as 7 rows here.
            for (int j = 0; j < i; j++)
            {
                count -= 1;
                if (count <= 0)
                {
                    max += 1;
                    count = pagePerLine;
                }
            }

            // Data項目
            i = _dataItems.Count;
            // The data section adds 3 rows to the item count, one for the titles and two for
            // rules.
            i += 3;// 見出し行、線2分
            for (int j = 0; j < i; j++)
            {
                count -= 1;
                if (count <= 0)
                {
                    max += 1;
                    count = pagePerLine;
                    // After a break inside the data section, the new page's capacity is reduced by
                    // 3 for the data header that pd_PrintPage repeats at the top of each continued
                    // page.
                    count -= 3;
                }
            }

            // コメント項目
            i = 1;
            // This loop counts the one comment heading row.
            for (int j = 0; j < i; j++)
            {
                count -= 1;
                if (count <= 0)
                {
                    max += 1;
                    count = pagePerLine;
                }
            }

            i = _commentItems.Count;
            // Each comment line counts as a row, plus one more row at the end. For example, with
            // pagePerLine 57, 100 data items and no comment lines, the counts reach 0 twice, so
            // the method returns 3.
            i += 1;// ※終了線
            for (int j = 0; j < i; j++)
            {
                count -= 1;
                if (count <= 0)
                {
                    max += 1;
                    count = pagePerLine;
                }
            }

            return max;
        }

        /// <summary>
        /// 印刷アイテム作成
        /// </summary>
        /// <param name="e"></param>
        private void MakePrintData(PrintPageEventArgs e)
        {
            // _colNum starts as the grid column count of 5, but every layout branch below
            // overwrites it. _colPerLine is always set to 1, so each PrintItem is sized _colNum.
            int _colNum = 0;

            const byte No = 1;
            const byte FuncName = 2;
            const byte SetValue = 3;
            const byte FactorySetting = 7;
            const byte DataSetValue = 4;

            // Grid cell indices are read in the order 1, 2, 3, 7, 4. As a result, item._text[3]
            // holds grid column 7 and item._text[4] holds grid column 4.
            List<byte> ColmnNoList = new List<byte>();

            ColmnNoList.Add(No);
            ColmnNoList.Add(FuncName);
            ColmnNoList.Add(SetValue);
            ColmnNoList.Add(FactorySetting);
            ColmnNoList.Add(DataSetValue);
            _colNum = ColmnNoList.Count;

            bool isComparisonNode = false;
            // The comparison layout is chosen only when the selected tree node is at level 1 and
            // is named "ComparisonNode".
            if (this.LET_treeView_FuncCode.SelectedNode.Level == 1 && this.LET_treeView_FuncCode.SelectedNode.Name == "ComparisonNode")
            {
                isComparisonNode = true;
            }

            // 各見出しX座標設定
            float unitLength = e.MarginBounds.Width;
            // unitLength is one percent of the printable width, so a column placed at 8 units on a
            // 650-wide page starts 52 units in.
            unitLength /= 100;

            _headerItemX = new List<int>();

            if (isComparisonNode)
            {
                // A nonzero byPrintFlg picks the multi-column detailed layout, and zero picks the
                // four-column simple layout.
                if (byPrintFlg != 0)
                {
                    //詳細
                    _headerItem = new FuncCodeForm.PrintItem(9);
                    // The detailed comparison layout repeats a three-column group (number, source,
                    // destination) three times across the page.
                    _headerItem._text[0] = _fNoStr;
                    _headerItem._text[1] = _sourceStr;
                    _headerItem._text[2] = _destinationStr;
                    _headerItem._text[3] = _fNoStr;
                    _headerItem._text[4] = _sourceStr;
                    _headerItem._text[5] = _destinationStr;
                    _headerItem._text[6] = _fNoStr;
                    _headerItem._text[7] = _sourceStr;
                    _headerItem._text[8] = _destinationStr;
                    _colNum = 9;

                    this._colPerLine = 1;
                    // The three groups start at 0, 34 and 68 percent of the width. Every X here
                    // also adds COLUMNS_HEADER_WIDTH.
                    _headerItemX.Add(e.MarginBounds.Left + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 8) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 18.5f) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 34) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 42) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 52.5f) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 68) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 76) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 86.5f) + COLUMNS_HEADER_WIDTH);
                }
                else
                {
                    //簡易
                    _headerItem = new FuncCodeForm.PrintItem(4);
                    _headerItem._text[0] = _fNoStr;
                    _headerItem._text[1] = _functionCodeNameStr;
                    _headerItem._text[2] = _sourceStr;
                    _headerItem._text[3] = _destinationStr;
                    _colNum = 4;

                    this._colPerLine = 1;                           // 改行あたりBodyItem数
                    _headerItemX.Add(e.MarginBounds.Left + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 10));
                    // The last two simple-layout columns are measured back from the right margin,
                    // so they stay near the right edge on any paper width.
                    _headerItemX.Add(e.MarginBounds.Right - (int)(unitLength * 20) - COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Right - (int)(unitLength * 10) - COLUMNS_HEADER_WIDTH);
                }
            }
            else
            {
                if (byPrintFlg != 0)
                {
                    //詳細
                    _headerItem = new FuncCodeForm.PrintItem(10);
                    // The detailed normal layout repeats a number and set-value pair five times.
                    _headerItem._text[0] = _fNoStr;
                    _headerItem._text[1] = _setValueStr;
                    _headerItem._text[2] = _fNoStr;
                    _headerItem._text[3] = _setValueStr;
                    _headerItem._text[4] = _fNoStr;
                    _headerItem._text[5] = _setValueStr;
                    _headerItem._text[6] = _fNoStr;
                    _headerItem._text[7] = _setValueStr;
                    _headerItem._text[8] = _fNoStr;
                    _headerItem._text[9] = _setValueStr;
                    _colNum = 10;

                    this._colPerLine = 1;
                    _headerItemX.Add(e.MarginBounds.Left + COLUMNS_HEADER_WIDTH);
                    // The pairs start at 0, 22, 43, 64 and 85 percent, each value 5 percent after
                    // its number. Only the first pair adds COLUMNS_HEADER_WIDTH.
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 5) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 22));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 27));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 43));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 48));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 64));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 69));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 85));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 90));
                }
                else
                {
                    //簡易
                    _headerItem = new FuncCodeForm.PrintItem(4);
                    _headerItem._text[0] = _fNoStr;
                    _headerItem._text[1] = _functionCodeNameStr;
                    _headerItem._text[2] = _setValueStr;
                    // The fourth simple column takes its title from _factorySettingStr. Its data
                    // comes from item._text[3], which holds grid column 7.
                    _headerItem._text[3] = _factorySettingStr;
                    _colNum = 4;

                    this._colPerLine = 1;
                    _headerItemX.Add(e.MarginBounds.Left + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(unitLength * 10));
                    _headerItemX.Add(e.MarginBounds.Right - (int)(unitLength * 27) - COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Right - (int)(unitLength * 14) - COLUMNS_HEADER_WIDTH);
                }
            }

            //共通項目
            string inverterModel = "";
            // Any nonzero return from getCurrentInverterModel is treated as failure, and the model
            // text becomes empty.
            if (funcCodeCollection.getCurrentInverterModel(out inverterModel) != 0)
            {
                inverterModel = "";
            }

            if (isComparisonNode)
            {
                string inv_name = funcCodeCollection.getCmpInverterName();
                string fileName = funcCodeCollection.getCmpFileName();
                // In comparison mode the compared inverter name is appended after
                // _invModelCompStr. If that name is empty, the compared file name is used instead.
                string temp = inv_name != "" ? inv_name : fileName;
                _invModelItem = inverterModel + _invModelCompStr + temp;
            }
            else
            {
                _invModelItem = inverterModel;
            }

            // 対象項目を格納
            List<PrintItem> drawedItems = new List<PrintItem>();
            // Rows hidden in the grid are skipped, so the printout follows the grid's current
            // filtering.
            foreach (DataGridViewRow row in this.LET_dataGridView.Rows)
            {
                // 表示項目以外は印刷対象外
                if (!row.Visible)
                {
                    continue;
                }

                // 印刷対象項目生成
                PrintItem item = new PrintItem(ColmnNoList.Count);
                for (int i = 0; i < ColmnNoList.Count; i++)
                {
                    string itemText = "";
                    // A cell whose Value is null prints as an empty string. Otherwise its
                    // formatted display text is used.
                    if (row.Cells[ColmnNoList[i]].Value != null)
                    {
                        itemText = row.Cells[ColmnNoList[i]].FormattedValue.ToString();

                        if (row.Cells[ColmnNoList[i]].GetType() == typeof(ALRIRIO.Class.DataGridViewCustomComboBoxCell))
                        {
                            // For custom combo-box cells, only the text before the first ':' is
                            // kept, trimmed, and then cut at the first space. For example, "A B:C"
                            // becomes "A B" and then "A".
                            string[] splists = itemText.Split(':');
                            splists[0] = splists[0].Trim();
                            splists = splists[0].Split(' ');
                            itemText = splists[0];
                        }
                    }

                    // 比較の場合、インデントなし
                    if (!isComparisonNode && (ColmnNoList[i] == No))
                    {
                        // In the normal layout the number column gets a one-character prefix: "*"
                        // when cell 0 holds "*", otherwise a space, so numbers stay aligned.
                        try
                        {
                            if ((row.Cells[0].Value.ToString()) == "*")
                            {
                                itemText = "*" + itemText;
                            }
                            else
                            {
                                itemText = " " + itemText;
                            }
                        }
                        catch
                        {
                            // If cell 0's Value is null, ToString throws and this catch applies
                            // the space prefix instead.
                            itemText = " " + itemText;
                        }
                    }
                    item._text[i] = itemText;
                }
                drawedItems.Add(item);
            }

            // 各行のX座標格納
            _dataItemsX = new List<int>();
            _dataItemAlignment = new List<Alignment>();

            if (isComparisonNode)
            {
                if (byPrintFlg != 0)
                {
                    // 印刷対象項目数算出
                    int maxLinePerPage = e.MarginBounds.Height / _lineHeight;
                    // Each column block of the detailed layout starts with the page's row count
                    // minus 12 rows. For example, 52 rows per page gives 40.
                    maxLinePerPage -= 12;

                    // X座標格納
                    _dataItemsX.Add(_headerItemX[0]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[1] + (int)e.Graphics.MeasureString(_headerItem._text[1], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[2] + (int)e.Graphics.MeasureString(_headerItem._text[2], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[3]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[4] + (int)e.Graphics.MeasureString(_headerItem._text[4], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[5] + (int)e.Graphics.MeasureString(_headerItem._text[5], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[6]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[7] + (int)e.Graphics.MeasureString(_headerItem._text[7], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[8] + (int)e.Graphics.MeasureString(_headerItem._text[8], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);

                    _dataItems = new List<PrintItem>();

                    // X項目格納
                    string[,] NoList1 = new string[this.LET_dataGridView.Rows.Count, 3];
                    string[,] NoList2 = new string[this.LET_dataGridView.Rows.Count, 3];
                    string[,] NoList3 = new string[this.LET_dataGridView.Rows.Count, 3];

                    for (int h = 0; h < this.LET_dataGridView.Rows.Count; h++)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            NoList1[h, i] = "";
                            NoList2[h, i] = "";
                            NoList3[h, i] = "";
                        }
                    }

                    int drawingcount = 0;
                    int drawStartNo = 0;
                    int ListCount = 0;
                    int drawJudge = 0;

                    foreach (PrintItem item in drawedItems)
                    {
                        if (drawingcount < maxLinePerPage)
                        {
                            // Items fill a block column by column. Using 40 as the block height,
                            // items 0-39 go to rows 0-39 of group 0, items 40-79 go to group 1 and
                            // items 80-119 go to group 2.
                            NoList1[drawStartNo + ListCount, 0] = item._text[0];
                            NoList2[drawStartNo + ListCount, 0] = item._text[2];
                            NoList3[drawStartNo + ListCount, 0] = item._text[4];
                        }
                        else if (drawingcount < maxLinePerPage * 2)
                        {
                            NoList1[drawStartNo + ListCount, 1] = item._text[0];
                            NoList2[drawStartNo + ListCount, 1] = item._text[2];
                            NoList3[drawStartNo + ListCount, 1] = item._text[4];
                        }
                        else if (drawingcount < maxLinePerPage * 3)
                        {
                            NoList1[drawStartNo + ListCount, 2] = item._text[0];
                            NoList2[drawStartNo + ListCount, 2] = item._text[2];
                            NoList3[drawStartNo + ListCount, 2] = item._text[4];
                        }
                        drawingcount++;
                        ListCount++;

                        // When the first block is full after 120 items in that example, later
                        // blocks start at row 40 and are 8 rows taller, at 48 rows. Later full
                        // blocks move the start down by the current height.
                        if (drawingcount == maxLinePerPage * 3 && drawJudge == 0)
                        {
                            drawingcount = 0;
                            drawJudge++;
                            drawStartNo = maxLinePerPage;
                            maxLinePerPage = maxLinePerPage + 8;
                            ListCount = 0;
                        }
                        else if (drawingcount == maxLinePerPage * 3)
                        {
                            drawingcount = 0;
                            drawJudge++;
                            drawStartNo = drawStartNo + maxLinePerPage;
                            ListCount = 0;
                        }
                        else if (ListCount == maxLinePerPage)
                        {
                            ListCount = 0;
                        }

                    }

                    //インスタンスの格納
                    for (int i = 0; i < maxLinePerPage + drawStartNo && i < this.LET_dataGridView.Rows.Count; i++)
                    {
                        PrintItem item = new PrintItem(_colNum * _colPerLine);

                        item._text[0] = NoList1[i, 0];
                        // Each group shows the item's number together with grid columns 3 and 4,
                        // which are _text[2] and _text[4], matching the source and destination
                        // titles.
                        item._text[1] = NoList2[i, 0];
                        item._text[2] = NoList3[i, 0];
                        item._text[3] = NoList1[i, 1];
                        item._text[4] = NoList2[i, 1];
                        item._text[5] = NoList3[i, 1];
                        item._text[6] = NoList1[i, 2];
                        item._text[7] = NoList2[i, 2];
                        item._text[8] = NoList3[i, 2];

                        _dataItems.Add(item);
                    }
                }
                else
                {
                    //簡易

                    // X座標格納
                    _dataItemsX.Add(_headerItemX[0]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[1]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[2] + (int)e.Graphics.MeasureString(_headerItem._text[2], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[3] + (int)e.Graphics.MeasureString(_headerItem._text[3], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);

                    // 項目格納
                    _dataItems = new List<PrintItem>();
                    foreach (PrintItem item in drawedItems)
                    {
                        PrintItem dat = new PrintItem(_colNum * _colPerLine);
                        dat._text[0] = item._text[0];
                        dat._text[1] = item._text[1];
                        dat._text[2] = item._text[2];
                        // This copies grid column 4 (_text[4]), not column 7, as the fourth
                        // column, which is the destination value in comparison mode.
                        dat._text[3] = item._text[4];

                        // 項目格納
                        _dataItems.Add(dat);
                    }
                }
            }
            else
            {
                if (byPrintFlg != 0)
                {
                    // 印刷対象項目数算出
                    int maxLinePerPage = e.MarginBounds.Height / _lineHeight;
                    // This uses the same block height rule as the comparison layout: rows per page
                    // minus 12, and 8 more rows after the first full block.
                    maxLinePerPage -= 12;

                    //詳細


                    // X座標格納
                    _dataItemsX.Add(_headerItemX[0]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[1] + (int)e.Graphics.MeasureString(_headerItem._text[1], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[2]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[3] + (int)e.Graphics.MeasureString(_headerItem._text[3], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[4]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[5] + (int)e.Graphics.MeasureString(_headerItem._text[5], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[6]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[7] + (int)e.Graphics.MeasureString(_headerItem._text[7], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[8]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[9] + (int)e.Graphics.MeasureString(_headerItem._text[9], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);


                    // 項目格納
                    _dataItems = new List<PrintItem>();

                    // Only two values per group are kept, the number in NoList1 and grid column 3
                    // in NoList2, across five groups.
                    string[,] NoList1 = new string[this.LET_dataGridView.Rows.Count, 5];
                    string[,] NoList2 = new string[this.LET_dataGridView.Rows.Count, 5];

                    //NoList1、NoList2配列を初期化する。
                    for (int h = 0; h < this.LET_dataGridView.Rows.Count; h++)

                    {
                        // Xのリセット
                        for (int i = 0; i < 5; i++)
                        {
                            NoList1[h, i] = "";
                            NoList2[h, i] = "";
                        }
                    }

                    int drawingcount = 0;
                    int drawStartNo = 0;
                    int drawJudge = 0;
                    int ListCount = 0;

                    foreach (PrintItem item in drawedItems)
                    {
                        if (drawingcount < maxLinePerPage)
                        {
                            NoList1[drawStartNo + ListCount, 0] = item._text[0];
                            NoList2[drawStartNo + ListCount, 0] = item._text[2];
                        }
                        else if (drawingcount < maxLinePerPage * 2)
                        {
                            NoList1[drawStartNo + ListCount, 1] = item._text[0];
                            NoList2[drawStartNo + ListCount, 1] = item._text[2];
                        }
                        else if (drawingcount < maxLinePerPage * 3)
                        {
                            NoList1[drawStartNo + ListCount, 2] = item._text[0];
                            NoList2[drawStartNo + ListCount, 2] = item._text[2];
                        }
                        else if (drawingcount < maxLinePerPage * 4)
                        {
                            NoList1[drawStartNo + ListCount, 3] = item._text[0];
                            NoList2[drawStartNo + ListCount, 3] = item._text[2];
                        }
                        else if (drawingcount < maxLinePerPage * 5)
                        {
                            NoList1[drawStartNo + ListCount, 4] = item._text[0];
                            NoList2[drawStartNo + ListCount, 4] = item._text[2];
                        }
                        drawingcount++;
                        ListCount++;

                        // A block is full after 5 × maxLinePerPage items, five groups deep instead
                        // of three. Otherwise the filling works exactly like the comparison
                        // version above.
                        if (drawingcount == maxLinePerPage * 5 && drawJudge == 0)
                        {
                            drawingcount = 0;
                            drawJudge++;
                            drawStartNo = maxLinePerPage;
                            maxLinePerPage = maxLinePerPage + 8;
                            ListCount = 0;
                        }
                        else if (drawingcount == maxLinePerPage * 5)
                        {
                            drawingcount = 0;
                            drawJudge++;
                            drawStartNo = drawStartNo + maxLinePerPage;
                            ListCount = 0;
                        }
                        else if (ListCount == maxLinePerPage)
                        {
                            ListCount = 0;
                        }
                    }

                    //インスタンスの格納
                    for (int i = 0; i < maxLinePerPage + drawStartNo && i < this.LET_dataGridView.Rows.Count; i++)
                    {
                        PrintItem item = new PrintItem(_colNum * _colPerLine);

                        item._text[0] = NoList1[i, 0];
                        item._text[1] = NoList2[i, 0];
                        item._text[2] = NoList1[i, 1];
                        item._text[3] = NoList2[i, 1];
                        item._text[4] = NoList1[i, 2];
                        item._text[5] = NoList2[i, 2];
                        item._text[6] = NoList1[i, 3];
                        item._text[7] = NoList2[i, 3];
                        item._text[8] = NoList1[i, 4];
                        item._text[9] = NoList2[i, 4];

                        // 項目格納
                        _dataItems.Add(item);
                    }


                }
                else
                {
                    //簡易
                    // X座標格納
                    _dataItemsX.Add(_headerItemX[0]);
                    _dataItemAlignment.Add(Alignment.Left);
                    // The simple normal layout mirrors the simple comparison one: left-aligned
                    // number and name columns, then two right-aligned value columns.
                    _dataItemsX.Add(_headerItemX[1]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[2] + (int)e.Graphics.MeasureString(_headerItem._text[2], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[3] + (int)e.Graphics.MeasureString(_headerItem._text[3], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);

                    // 項目格納
                    _dataItems = new List<PrintItem>();
                    foreach (PrintItem item in drawedItems)
                    {
                        PrintItem dat = new PrintItem(_colNum * _colPerLine);
                        dat._text[0] = item._text[0];
                        dat._text[1] = item._text[1];
                        dat._text[2] = item._text[2];
                        // The fourth column comes from _text[3], which holds grid column 7, under
                        // the factory-setting title.
                        dat._text[3] = item._text[3];

                        // 項目格納
                        _dataItems.Add(dat);
                    }

                }
            }
        }
    }
}
