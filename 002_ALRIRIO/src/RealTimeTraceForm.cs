/*
 * Prints a trace report for this form. Print and PrintPreview each build a PrintDocument wired to
 * pd_BeginPrint, pd_PrintPage and pd_EndPrint, then show the standard print or preview dialog.
 * pd_BeginPrint records which analog and digital channels are displayed, resets the paging
 * counters and creates the shared font; pd_EndPrint disposes that font. pd_PrintPage moves a
 * running logical line number through a fixed layout (header fields, the graph image, a channel
 * table of trigger settings and cursor values, then the comment) and carries that number and a
 * heading-repeat flag over to the next page. GetMaxPage estimates the page total for the footer,
 * and PrintPreviewDialog_MouseWheel lets the mouse wheel page through the preview.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using System.Drawing.Drawing2D;
using VGX_RTM_Dialog;

using System.Collections.Generic;
using System.Resources;
namespace ALRIRIO
{
    /// <summary>
    /// RealTimeTraceForm の概要の説明です。
    /// </summary>
    public partial class RealTimeTraceForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// A logical line of the report layout rather than a row on the paper. It keeps counting
        /// across pages, jumps by the graph's height at the graph, and is compared with the section
        /// start lines that pd_PrintPage computes.
        /// </summary>
        private int _currentLine;        //current line number
        /// <summary>
        /// Font height plus 5 pixels of spacing; for example, a 12 px font gives rows 17 px apart.
        /// </summary>
        private int _lineHeight;         //line height. get value in pd_BeginPrint method
        /// <summary>
        /// Starts at 1 in pd_BeginPrint and is advanced before a further page is requested, so
        /// DrawFooter always shows the number of the page being drawn.
        /// </summary>
        private int _currentPage;        //current page num
        private int _maxPage;            //get value in pd_PrintPage method
        /// <summary>
        /// Usable rows per page: the margin height divided by _lineHeight, less one row kept free
        /// for the footer.
        /// </summary>
        private int _pagePerLine;        //how many lines printing in one page
        /// <summary>
        /// Half of _pagePerLine, rounded down; the graph image is scaled to fit a band of this many
        /// rows.
        /// </summary>
        private int _graphLine;           //how many lines printing graph
        /// <summary>
        /// Rebuilt in ascending channel order at every print start. A channel's position in this
        /// list, not its channel number, decides which report line it is printed on.
        /// </summary>
        private List<int> _validAnalogCh;  //analog ch index whose value is valid(collect wave is checked) in all ch
        private List<int> _validDigitalCh; //digital ch index whose value is valid(collect wave is checked) in all ch
        /// <summary>
        /// Set once the channel table heading has been drawn and left set afterwards, so each
        /// following page repeats the heading on its first row.
        /// </summary>
        private bool _isTriggerInfoDrawing;
        private bool _isChannelInfoDrawing;
        /// <summary>
        /// Created in pd_BeginPrint and disposed in pd_EndPrint, so it can be used only during a
        /// print or preview run.
        /// </summary>
        private Font _font;             //font object

        /// <summary>
        /// Selects the trace type text printed on the first report line: RTM and HIM each have
        /// their own text, and any other mode prints the trace back text.
        /// </summary>
        private readonly TraceMode traceMode;

        public const int ANALOG_CH_MAX = 4;                 // 画面トレースモードのCH数
        private const string ANA_CH_TEXT = "A-CH";          // ラジオボタン名
        private int nAnalog_Ch_Ini_Max;
        private const string CH_TEXT = "CH";

        /// <summary>
        /// These write-only properties supply the caption texts that pd_PrintPage and the heading
        /// helpers print beside or above the values. traceMode chooses which of TraceTypeRealTime,
        /// TraceTypeHistorical and TraceTypeTraceBack is printed as the value on the first row.
        /// </summary>
        public string TraceType { set { _traceType = value; } }                 //Realtime trace/Historical trace/Trace back
        public string TraceTypeRealTime { set { _traceTypeRealTime = value; } }
        public string TraceTypeHistorical { set { _traceTypeHistorical = value; } }
        public string TraceTypeTraceBack { set { _traceTypeTraceBack = value; } }
        public string FileName { set { _fileName = value; } }
        public string InvModel { set { _InvModel = value; } }                   //sofeware model type
        public string PrintTime { set { _printTime = value; } }                 //print time
        public string stringStartTime { set { _startTime = value; } }           //trace start time
        public string stringtriggerTime { set { _triggerTime = value; } }       //time when triggered happen
        public string AlarmTime { set { _alarmTime = value; } }
        public string SamplingTime { set { _samplingTime = value; } }           //sampling time
        public string TimePerDiv { set { _timePerDiv = value; } }               //time per piece
        public string Channel { set { _channel = value; } }
        public string Filter { set { _filter = value; } }
        public string TriggerCondition { set { _triggerCondition = value; } }
        public string OrAnd { set { _orAnd = value; } }
        public string LineColor { set { _lineColor = value; } }
        public string MonitorName { set { _monitorName = value; } }
        public string CursorA { set { _cursorA = value; } }                     //cursorA value
        public string CursorB { set { _cursorB = value; } }                     //cursorB value
        public string CursorAB { set { _cursorAB = value; } }                   //cursorAB value
        public string InvNo { set { _invNo = value; } }                         //display connect Inv No

        public const int DIGITAL_CH_MAX = 8;                // 画面トレースモードのCH数
        private const string DIG_CH_TEXT = "D-CH";          // ラジオボタン名
        private int nDigital_Ch_Ini_Max;

        private const string BUTTON_MIN_TEXT = "＿";    //画面一番下へ
        private const string BUTTON_MAX_TEXT = "□";    //画面元に戻す

        public const int VIEW_CH_MAX = 24;                // 画面トレースモードのCH数
        
        // インスタンス
        private RtmDoc doc = null;
        private RtmWaveInfo rtm = null;
        private SettingInfo setting;
 
        private ANALOG_WAVEINF[] analog = null;
        private DIGITAL_WAVEINF[] digital = null;
        private GRAPH_POSITIONINF graphPos = null;
        private GRAPH_LINEINF graphLine = null;
        private GraphAdaptor adaptor = null;

        private bool isTracing = false;         // Real Time Trace状態

        // AutoTrace処理
        private bool bAutoTraceFlg = false;     // AutoTrace中フラグ

        private bool isDraw;
        private bool bDiscontinuousFlg = false; // 不連続処理中フラグ
        private short sCount = 0;                               // データ吸い上げ用コマンド要求回数
        

        private int savefile_no;
        private Int64 size;
        private int m_nChgCnt = 0;				//サンプリング周期の分周値
        private bool m_nColorType;
        private Color titleColor = Color.FromArgb(255, 255, 200);

        private const int DEFAULT_WIDTH = 1023;	            // 初期Formサイズ
        private const int DEFAULT_HEIGHT = 768;               // 初期Formサイズ
        private const int MIN_GRAPH_WIDTH = 300;	    // グラフ拡大機能での
        private const short GRAPH_CYCLE_TIME = 50;	    // 50ms
        
        private bool isSaved;
        private bool isDrawView;                     //画面色付

        // トレースデータ保存用
        private string sSaveFileName;
        
        // Realtime Trace, Historical Trace情報
        private DateTime StartTime;
        private DateTime TriggerTime;

        bool Key_flg = false;//刻み幅変更によるYGraph調整時に使用
        // init_flg
        // Formの初回表示時の処理の制御
        private bool init_flg = false;

        private ConnectInfo connect;            //接続Inv情報（DLL）
        private int connect_type;
        private bool m_bCancel;
        private bool isFileOpen;
        private string sFilePath;

        private double nSampleTime = 0;                 //サンプリング周期
        private WrapTraceDigitalDataArea gstDigitalData = null;

        private WrapTraceData gstSTraceTbl = null;
        private WrapTraceCommand m_stTraceComandPrm = null;
		
        private bool m_bGraphFirstFlg = false;
        // トレース表示位置
        private const int MNT_GRP_TOP_POSITION = 0;
        private const int MNT_GRP_LEFT_POSITION = 0;
        private bool m_bGrpMouseDown = false;
        
        private int m_nGraphTime;
        private uint m_unScPos = 0;
        private int nOldXPos;
        private uint m_nNumOfData = 0;
        /// <summary>
        /// Loaded from a file path relative to the process working directory when the form is
        /// constructed, so construction fails if that file cannot be opened there.
        /// </summary>
        private Cursor cur = new Cursor("CURSORE.CUR");

		// 描画制御
        private const float GRID_SIZE = 50f;				// グリッド描画（アナログ）

        // INIファイル
        private const string INI_XLOADER_PATH = "XLoader.ini";

        private const string INI_SECTION_REALTIMEINF = "REALTIMEINF";           // @@@
        private const string INI_SECTION_HISTORICALINF = "HISTORICALINF";       // @@@

        private const string INI_KEY_REALTIMEDIV = "RealtimeInf_DivSetting";          // @@@
        private const string INI_KEY_HISTORICALDIV = "HistoricalInf_DivSetting";      // @@@

        private RadioButton[] radioCh;

        #region 描画用

        private bool zoomChanged;
        private decimal oldValue;
        #endregion

        private ChMonSetting[] A_ChMonSetting;
        private ChMonSetting[] D_ChMonSetting;
        private ChViewSetting[] A_ChSetting;
        private ChViewSetting[] D_ChSetting;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl_Setting;
        private System.Windows.Forms.TabPage tabPage_Graph;
        private System.Windows.Forms.TextBox textBox_Title;
        private System.Windows.Forms.TextBox textBox_traceStatus;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_Copy;
        private System.Windows.Forms.GroupBox groupBox_Graph;
        private System.Windows.Forms.Button button_ResetLinePos;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDown_scale;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDown_zoom;
        private System.Windows.Forms.Label label_Graph_MagSelect;
        private System.Windows.Forms.NumericUpDown numericUpDown_YPos;
        private System.Windows.Forms.Label label_Graph_XSelect;
        private System.Windows.Forms.GroupBox groupBox_SelectCH;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBox_range;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label_TraceTime;
        private System.Windows.Forms.HScrollBar hScrollBar_GageG;
        private System.Windows.Forms.HScrollBar hScrollBar_GrphMove;
        private System.Windows.Forms.VScrollBar vScrollBar_GrphMove;
        private System.Windows.Forms.Timer timer_RTM;
        private System.Windows.Forms.Button button_YGraphAdjust;
        private System.Windows.Forms.VScrollBar vScrollBar_GageH;
        private System.Windows.Forms.TabPage tabPage_Mon;
        private System.Windows.Forms.GroupBox groupBox_CursorValue;
        private System.Windows.Forms.Label label_CursorAB;
        private System.Windows.Forms.Label label_CursorB;
        private System.Windows.Forms.Label label_CursorA;

        private System.Windows.Forms.NumericUpDown numericUpDown_XPos;
        private System.Windows.Forms.Label label_Graph_YSelect;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button button_Resize;
        private System.Windows.Forms.GroupBox groupBox_Mon_Spr;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton radioButton_D_CH_3;
        private System.Windows.Forms.RadioButton radioButton_D_CH_2;
        private System.Windows.Forms.RadioButton radioButton_D_CH_1;
        private System.Windows.Forms.RadioButton radioButton_A_CH_4;
        private System.Windows.Forms.RadioButton radioButton_A_CH_3;
        private System.Windows.Forms.RadioButton radioButton_A_CH_2;
        private System.Windows.Forms.RadioButton radioButton_A_CH_1;
        private System.Windows.Forms.RadioButton radioButton_D_CH_8;
        private System.Windows.Forms.RadioButton radioButton_D_CH_7;
        private System.Windows.Forms.RadioButton radioButton_D_CH_6;
        private System.Windows.Forms.RadioButton radioButton_D_CH_5;
        private System.Windows.Forms.RadioButton radioButton_D_CH_4;
        private AxGRPVGLDRLib.AxGrpVGLdr axGrpVGLdr1;
        private System.Windows.Forms.Button button_RtmDetailInfo;
        private System.Windows.Forms.GroupBox groupBox_Start_Stop;
        private System.Windows.Forms.Button button_Start_Stop;
        private System.Windows.Forms.TextBox textBox_GagePos;
        private System.Windows.Forms.Timer timer_AutoTrace;
        private System.Windows.Forms.TabPage tabPage_Bank;
        private System.Windows.Forms.ComboBox comboBox_Bank;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button button_ReadTraceBackWaveInfo;
        private System.Windows.Forms.GroupBox groupBox_Cur;
        private System.Windows.Forms.RadioButton radioButton_Disp_Horizontal;
        private System.Windows.Forms.RadioButton radioButton_Disp_Vertical;
        private System.Windows.Forms.TextBox textBox_Time_AB;
        private System.Windows.Forms.TextBox textBox_Time_B;
        private System.Windows.Forms.TextBox textBox_Time_A;
        private System.Windows.Forms.RadioButton radioButton_CurA;
        private System.Windows.Forms.RadioButton radioButton_Disp_Nothing;
        private System.Windows.Forms.RadioButton radioButton_CurAB;
        private System.Windows.Forms.RadioButton radioButton_CurB;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton_5Part;
        private System.Windows.Forms.RadioButton radioButton_4Part;
        private System.Windows.Forms.GroupBox groupBox_GridSubAxis;
        private System.Windows.Forms.Button button_FuncCodeInfo;
        private System.Windows.Forms.Panel panel_GraphTab;
        private RadioButton radioButton_A_CH_8;
        private RadioButton radioButton_A_CH_7;
        private RadioButton radioButton_A_CH_6;
        private RadioButton radioButton_A_CH_5;
        private RadioButton radioButton_D_CH_16;
        private RadioButton radioButton_D_CH_14;
        private RadioButton radioButton_D_CH_15;
        private RadioButton radioButton_D_CH_13;
        private RadioButton radioButton_D_CH_12;
        private RadioButton radioButton_D_CH_11;
        private RadioButton radioButton_D_CH_10;
        private RadioButton radioButton_D_CH_9;
        private System.Windows.Forms.Panel panel_GraphTabBack;
        private System.Windows.Forms.VScrollBar vScrollBar_MonTab;
        private System.Windows.Forms.Panel panel_MonTab;
        private System.Windows.Forms.Panel panel_MonTabBack;
        private System.Windows.Forms.Button button_TraceBackUpdate;
        private System.Windows.Forms.Button button_DetectPeak;
        private System.Windows.Forms.Label label2;
        private AxGRPVGLDRLib.AxGrpVGLdr axGrpVGLdr2;
        private System.Windows.Forms.Button button_ReLoad;
        private System.Windows.Forms.Button button_ColorSetting;

        private RtmDoc doc2 = null;
        private RtmWaveInfo rtm2 = null;
        private GraphAdaptor adaptor2 = null;
        
        private System.Windows.Forms.TabPage tabPage_FileInfo;
        private System.Windows.Forms.Label label_Time;
        private System.Windows.Forms.Label label_TraceDay;
        private System.Windows.Forms.Label label_TriggerTime;
        private System.Windows.Forms.Label label_TriggerDay;
        private System.Windows.Forms.Label label_TriggerTimeView;
        private System.Windows.Forms.Label label_TriggerDayView;
        private System.Windows.Forms.Label label_TraceTimeView;
        private System.Windows.Forms.Label label_TraceDayView;
        private System.Windows.Forms.Button update_button;
        private System.Windows.Forms.RichTextBox richTextBox_fileinfo;
        private System.Windows.Forms.Label _Comment;
        private System.Windows.Forms.VScrollBar vScrollBar_GraphTab;
        private System.Windows.Forms.Label Sampling_Label;
        private LOGFONT logfont = new LOGFONT();
        
        private System.Windows.Forms.Button button_Import;

        private System.Windows.Forms.Button button_Settings;

        /// <summary>
        /// Shows the print dialog for a new document that uses the given page and printer settings.
        /// Only an OK result starts printing, which runs the BeginPrint, PrintPage and EndPrint
        /// handlers in that order. The dialog is disposed whether or not printing ran.
        /// </summary>
        public void Print(System.Drawing.Printing.PageSettings pageSettings, System.Drawing.Printing.PrinterSettings printerSettings)
        {
            System.Drawing.Printing.PrintDocument printdoc = new System.Drawing.Printing.PrintDocument();
            printdoc.DefaultPageSettings = pageSettings;
            printdoc.PrinterSettings = printerSettings;
            printdoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
            printdoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.pd_BeginPrint);
            printdoc.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.pd_EndPrint);

            System.Windows.Forms.PrintDialog printForm = new PrintDialog();
            printForm.Document = printdoc;

            if (printForm.ShowDialog() == DialogResult.OK)
            {
                printdoc.Print();
            }

            printForm.Dispose();
        }

        /// <summary>
        /// Sets up the document the same way as Print, but shows it in a maximized preview dialog.
        /// Building the preview already runs the print handlers once; an OK result from the dialog
        /// prints again, and that run starts afresh from pd_BeginPrint.
        /// </summary>
        public void PrintPreview(System.Drawing.Printing.PageSettings pageSettings, System.Drawing.Printing.PrinterSettings printerSettings)
        {
            System.Drawing.Printing.PrintDocument printdoc = new System.Drawing.Printing.PrintDocument();
            printdoc.DefaultPageSettings = pageSettings;
            printdoc.PrinterSettings = printerSettings;
            printdoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
            printdoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.pd_BeginPrint);
            printdoc.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.pd_EndPrint);

            System.Windows.Forms.PrintPreviewDialog printPreview = new PrintPreviewDialog();
            // Lets the mouse wheel move between preview pages; see PrintPreviewDialog_MouseWheel.
            printPreview.MouseWheel += new System.Windows.Forms.MouseEventHandler(PrintPreviewDialog_MouseWheel);
            printPreview.Document = printdoc;
            printPreview.WindowState = FormWindowState.Maximized;
            printPreview.ShowIcon = false;
            if (printPreview.ShowDialog() == DialogResult.OK)
            {
                printdoc.Print();
            }

            printPreview.Dispose();
        }
          
        /// <summary>
        /// Resets all paging state before each run. This matters because a preview followed by
        /// printing runs the same handlers twice on one document, and the second run must not
        /// continue from where the first stopped.
        /// </summary>
        private void pd_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            _validAnalogCh = new List<int>();
            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                ANALOG_WAVEINF info = rtm.getAnalogWaveInf(i);
                // Only channels whose bDispFlg is nonzero are listed, so a channel whose display
                // is off gets no row in the table. For example, with analog channels 0 and 2
                // displayed the list is {0, 2}.
                if (info.bDispFlg != 0)
                {
                    _validAnalogCh.Add(i);
                }
            }

            _validDigitalCh = new List<int>();
            for (int i = 0; i < DIGITAL_CH_INI_MAX; i++)
            {
                DIGITAL_WAVEINF info = rtm.getDigitalWaveInf(i);
                if (info.bDispFlg != 0)
                {
                    _validDigitalCh.Add(i);
                }
            }
            _currentLine = 0;
            _currentPage = 1;
            _maxPage = 1;

            _font = new Font("ＭＳ ゴシック", 9, FontStyle.Regular);
            // The 5 px gap applies to every row, so it affects both the text rows and the height
            // of the graph band.
            _lineHeight = _font.Height + 5;
            _isTriggerInfoDrawing = false;
            _isChannelInfoDrawing = false;
        }

        /// <summary>
        /// Releases the font created in pd_BeginPrint once every page of this run has been
        /// produced.
        /// </summary>
        private void pd_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            _font.Dispose();
        }

        /// <summary>
        /// Called once per page. Each of the _pagePerLine rows draws the logical line that
        /// _currentLine points at and then advances it, so the values left in _currentLine and
        /// _isTriggerInfoDrawing decide where the next page resumes.
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int left = e.MarginBounds.Left;
            int top = e.MarginBounds.Top;
            // One hundredth of the printable width, so the column positions below are percentages
            // of it. With a 700 px width, scale is 7 and the filter column tcX sits at left + 70.
            float scale = e.MarginBounds.Width / 100f;
            string temp = "";

            //value of the number of rows and columns that can print in one page
            _pagePerLine = e.MarginBounds.Height / _lineHeight;
            _pagePerLine = _pagePerLine - 1;
            _graphLine = (int)(_pagePerLine / 2);
            int graphBegin = 9;
            // The section starts follow from the graph size and the channel counts. With 57 rows
            // per page, a 28-row graph, 2 analog and 3 digital channels: triggerTitle is 38,
            // analogBegin 39, digitalBegin 41, commentBegin 44 and commentTextBegin 45.
            int triggerTitle = graphBegin + _graphLine + 1;
            int analogBegin = triggerTitle + 1;
            int digitalBegin = analogBegin + _validAnalogCh.Count;
            int commentBegin = digitalBegin + _validDigitalCh.Count;
            int commentTextBegin = commentBegin + 1;

            int chX = left;
            // Header values start a fixed 200 px in from the left margin, while the table columns
            // below scale with the page width.
            int flX = left + 200;  // text left part width
            // tcY holds an x position, the left margin, and is used as the channel name column of
            // the table.
            int tcY = left;
            int tcX = left + (int)((float)scale * 10);
            int oaX = left + (int)((float)scale * 20);
            int lcX = left + (int)((float)scale * 40);
            int mnY = left + (int)((float)scale * 10);
            int mnX = left + (int)((float)scale * 16);
            // caX, cbX, cabX and inX start as the left edges of the cursor A, cursor B, cursor A-B
            // and Inv No headings, at 52, 65, 77 and 90 percent of the width. The heading branch
            // then moves them to the right ends of those headings so that values can be
            // right-aligned.
            int caX = left + (int)((float)scale * 52);
            int cbX = left + (int)((float)scale * 65);
            int cabX = left + (int)((float)scale * 77);
            int inX = left + (int)((float)scale * 90);
            
            int moveY;

            // draw direct , print A-CH and D-CH info
            for (int i = 0; i < _pagePerLine; i++)
            {
                // The row position comes from i, not from _currentLine, so a logical line carried
                // over from the previous page is drawn at the top of the new page.
                moveY = top + i * _lineHeight;

                if (_currentLine == 0)
                {
                    // The page total is estimated here because _pagePerLine and _graphLine are
                    // known only once the first PrintPageEventArgs arrives.
                    _maxPage = GetMaxPage(e);

                    switch (traceMode)
                    {
                        case TraceMode.RTM:
                            temp = _traceTypeRealTime;
                            break;

                        case TraceMode.HIM:
                            temp = _traceTypeHistorical;
                            break;

                        default:
                            temp = _traceTypeTraceBack;
                            break;
                    }
                    e.Graphics.DrawString(_traceType, _font, Brushes.Black, (float)left, (float)moveY);
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)flX, (float)moveY);
                }
                else if (_currentLine == 1)
                {
                    //import時はメイン画面のタイトルバーから取得するように変えます
                    e.Graphics.DrawString(_fileName, _font, Brushes.Black, (float)left, (float)moveY);
                    // The form's own caption text is printed as the file name value.
                    e.Graphics.DrawString(this.Text, _font, Brushes.Black, (float)flX, (float)moveY);

                }
                else if (_currentLine == 2)
                {
                    e.Graphics.DrawString(_InvModel, _font, Brushes.Black, (float)left, (float)moveY);
                    temp = doc.GetInvModel();
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)flX, (float)moveY);
                }
                else if (_currentLine == 3)
                {
                    e.Graphics.DrawString(_printTime, _font, Brushes.Black, (float)left, (float)moveY);
                    // The print time is read when this row is drawn, so a preview and a later
                    // print of it show different times.
                    temp = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)flX, (float)moveY);
                }
                else if (_currentLine == 4)
                {
                    e.Graphics.DrawString(_startTime, _font, Brushes.Black, (float)left, (float)moveY);
                    temp = StartTime.ToString("yyyy/MM/dd HH:mm:ss");
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)flX, (float)moveY);
                }
                else if (_currentLine == 5)
                {
                    e.Graphics.DrawString(_triggerTime, _font, Brushes.Black, (float)left, (float)moveY);
                    // A TriggerTime still equal to default(DateTime) is treated as unset and
                    // prints an empty value rather than 0001/01/01.
                    if (TriggerTime.CompareTo(new DateTime()) == 0)
                    {
                        temp = "";
                    }
                    else
                    {
                        temp = TriggerTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)flX, (float)moveY);
                }
                else if (_currentLine == 6)
                {
                    e.Graphics.DrawString(_samplingTime, _font, Brushes.Black, (float)left, (float)moveY);
                    // The sampling period is followed by the unit text from the resources.
                    temp = rtm.m_stRtmWaveInf.nSamplingTime + Properties.Resources.Str_sampling_unit_ms;
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)flX, (float)moveY);
                }
                else if (_currentLine == 7)
                {
                    e.Graphics.DrawString(_timePerDiv, _font, Brushes.Black, (float)left, (float)moveY);
                    // The time-per-division value is the current text of the range combo box with
                    // "/DIV" appended.
                    e.Graphics.DrawString(comboBox_range.Text+"/DIV", _font, Brushes.Black, (float)flX, (float)moveY);
                    moveY += _lineHeight;
 
                }
                else if (_currentLine == graphBegin)
                {
                    //graph 描画
                    #region Adjust image printing size
                    System.Drawing.Image graphImage = adaptor.GetGraphImage(); // to get actual size of graph
                                                                               
                    double convPageHeight;                                              
                                                                               
                    double ratio;
                    double graphPrintLineHeight = (double)(_graphLine * _lineHeight);
                    // Scales the graph image so its height fills the band of _graphLine rows, and
                    // the width follows the same ratio.
                    ratio = graphPrintLineHeight / (double)graphImage.Height;

                    double convPageWidth = (double)graphImage.Width * ratio;
                    convPageHeight = (double)graphImage.Height * ratio;
                    double convPrintTopY = 0;
                    // If the height fit makes the image wider than the margins, it is rescaled to
                    // the margin width and centred vertically in the band. For example, an 800 x
                    // 400 image in a 476 px band gives ratio 1.19 and width 952. With a 700 px
                    // margin width that is too wide, so the ratio becomes 0.875, the size 700 x
                    // 350, and the top offset (476 - 350) / 2 = 63.
                    if (e.MarginBounds.Width < convPageWidth)
                    {
                        ratio = (double)e.MarginBounds.Width / (double)graphImage.Width;
                        convPageWidth = (double)graphImage.Width * ratio;
                        convPageHeight = (double)graphImage.Height * ratio;
                        convPrintTopY = (graphPrintLineHeight - convPageHeight) / 2.0;
                    }
                    #endregion
                    
                    e.Graphics.DrawImage(graphImage, left, moveY + (int)convPrintTopY, (int)convPageWidth, (int)convPageHeight);
                    
                    // The image is disposed right after it is drawn, so this code treats each
                    // GetGraphImage result as its own.
                    graphImage.Dispose();
                    _currentLine += _graphLine;

                    i += _graphLine;
                }
                else if (_currentLine == triggerTitle || (i == 0 && _isTriggerInfoDrawing))
                {
                    // データトリガと入力モニタの見出し
                    if (_isTriggerInfoDrawing)
                    {
                        _isTriggerInfoDrawing = false;
                        _currentLine--;
                    }
                    DrawTriggerInfoHeader(e, moveY, tcY, tcX, oaX, lcX);
                    DrawChannelInfoHeader(e, moveY, tcY, mnY, mnX, caX, cbX, cabX, inX);
                    // These positions are locals rebuilt on each page, so the shift here affects
                    // only the data rows of the same page. Each of the four right-aligned columns
                    // ends 5 px short of the right end of its heading text.
                    tcY = tcY + 5;
                    tcX = tcX + 5;
                    oaX = oaX + 5;
                    lcX = lcX + 5;
                    caX = caX + (int)e.Graphics.MeasureString(_cursorA, _font).Width - 5;
                    cbX = cbX + (int)e.Graphics.MeasureString(_cursorB, _font).Width - 5;
                    cabX = cabX + (int)e.Graphics.MeasureString(_cursorAB, _font).Width - 5;
                    inX = inX + (int)e.Graphics.MeasureString(_invNo, _font).Width - 5;
                    _isTriggerInfoDrawing = true;
                }
                else if (analogBegin <= _currentLine && _currentLine < digitalBegin)
                {
                    // A-CH(トリガ)
                    int currentIndex = _validAnalogCh[_currentLine - analogBegin];
                    temp = A_WaveDetailsSetting.GetChStr(currentIndex + 1);
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)tcY, (float)moveY);
                    // A byFunc of 0 prints the no-filter text; any other value prints the
                    // formatted low-pass value fLpf.
                    if (rtm.getAnalogWaveInf(currentIndex).byFunc == 0)
                    {
                        temp = A_WaveDetailsSetting.GetFilterNothingStr();
                    }
                    else
                    {
                        temp = A_WaveDetailsSetting.GetFilterStr(rtm.getAnalogWaveInf(currentIndex).fLpf);
                    }

                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)tcX, (float)moveY);
                    // Edge values other than HighEdge and LowEdge, including NotUse, print the
                    // not-used text.
                    switch(rtm.getAnalogWaveInf(currentIndex).byTrgEdge)
                    {
                        case (int)TriggerEdge.HighEdge:
                            temp = A_WaveDetailsSetting.GetTriggerHighEdgeStr();
                            break;

                        case (int)TriggerEdge.LowEdge:
                            temp = A_WaveDetailsSetting.GetTriggerLowEdgeStr();
                            break;

                        default://(int)TriggerEdge.NotUse
                            temp = A_WaveDetailsSetting.GetTriggerNoUseStr();
                            break;
                    }
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)oaX, (float)moveY);
                    // The AND/OR condition is a single trace-wide setting, so the same word is
                    // repeated on every channel row.
                    if (rtm.m_stRtmWaveInf.byTrgCondition != 0)
                    {
                        temp = "AND";
                    }
                    else
                    {
                        temp = "OR";
                    }
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)lcX, (float)moveY);
                    
                    // A-CH(モニタ)
                    temp = A_ChMonSetting[currentIndex].GraphDataA.Text;
                    // Each cursor value is drawn ending at its shifted column edge by subtracting
                    // its measured width, which right-aligns it under its heading.
                    SizeF strSize = e.Graphics.MeasureString(temp, _font);
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)(caX - strSize.Width), (float)moveY);
                    temp = A_ChMonSetting[currentIndex].GraphDataB.Text;
                    strSize = e.Graphics.MeasureString(temp, _font);
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)(cbX - strSize.Width), (float)moveY);
                    temp = A_ChMonSetting[currentIndex].GraphDataAB.Text;
                    strSize = e.Graphics.MeasureString(temp, _font);
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)(cabX - strSize.Width), (float)moveY);
                    // The Inv No column shows the connection number stored for this analog
                    // channel, right-aligned in the same way.
                    temp = rtm.m_stRtmWaveInf.astAnalogCh[currentIndex].nConnectNo.ToString();
                    strSize = e.Graphics.MeasureString(temp, _font);
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)(inX - strSize.Width), (float)moveY);
                }
                else if (digitalBegin <= _currentLine && _currentLine < commentBegin)
                {
                    // D-CH(トリガ)
                    int currentIndex = _validDigitalCh[_currentLine - digitalBegin];
                    temp = D_WaveDetailsSetting.GetChStr(currentIndex + 1);
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)tcY, (float)moveY);
                    // Digital rows have nothing in the filter column, so an empty string is drawn
                    // there.
                    temp = "";
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)tcX, (float)moveY);
                    // Digital triggers add the level conditions High and Low to the two edges; any
                    // other value prints the not-used text.
                    switch (rtm.getDigitalWaveInf(currentIndex).byTrgEdge)
                    {
                        case (int)D_TriggerEdge.HighEdge:
                            temp = D_WaveDetailsSetting.GetTriggerHighEdgeStr();
                            break;

                        case (int)D_TriggerEdge.LowEdge:
                            temp = D_WaveDetailsSetting.GetTriggerLowEdgeStr();
                            break;

                        case (int)D_TriggerEdge.High:
                            temp = D_WaveDetailsSetting.GetTriggerHighStr();
                            break;

                        case (int)D_TriggerEdge.Low:
                            temp = D_WaveDetailsSetting.GetTriggerLowStr();
                            break;

                        default:
                            temp = D_WaveDetailsSetting.GetTriggerNoUseStr();
                            break;
                    }
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)oaX, (float)moveY);
                    if (rtm.m_stRtmWaveInf.byTrgCondition != 0)
                    {
                        temp = "AND";
                    }
                    else
                    {
                        temp = "OR";
                    }
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)lcX, (float)moveY);

                    // D-CH(モニタ)
                    temp = D_ChMonSetting[currentIndex].GraphDataA.Text;
                    SizeF dstrSize = e.Graphics.MeasureString(temp, _font);
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)(caX - dstrSize.Width), (float)moveY);
                    temp = D_ChMonSetting[currentIndex].GraphDataB.Text;
                    dstrSize = e.Graphics.MeasureString(temp, _font);
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)(cbX - dstrSize.Width), (float)moveY);
                    // Digital rows print no A-B cursor value.
                    temp = "";
                    dstrSize = e.Graphics.MeasureString(temp, _font);
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)(cabX - dstrSize.Width), (float)moveY);
                    temp = rtm.m_stRtmWaveInf.astDigitalCh[currentIndex].nConnectNo.ToString();
                    dstrSize = e.Graphics.MeasureString(temp, _font);
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)(inX - dstrSize.Width), (float)moveY);


                    // _isChannelInfoDrawing is cleared when the last listed digital channel has
                    // been printed.
                    if (currentIndex == _validDigitalCh[_validDigitalCh.Count - 1])
                    {
                        _isChannelInfoDrawing = false;
                    }
                }
                else if (_currentLine == commentBegin)
                {
                    // comment
                    e.Graphics.DrawString(_comment, _font, Brushes.Black, (float)(tcY - 5), (float)moveY);
                }
                else if (_currentLine == commentTextBegin)
                {
                    // コメント
                    temp = richTextBox_fileinfo.Text;
                    // The whole text of richTextBox_fileinfo is drawn starting at this single row.
                    e.Graphics.DrawString(temp, _font, Brushes.Black, (float)tcY, (float)moveY);
                }
                // Lines past commentTextBegin match no branch, so the rest of the last page stays
                // blank.
                _currentLine += 1;
            }

            // draw page number at the foot
            DrawFooter(e);

            //judge if need next page
            if (_currentLine < commentTextBegin)
            {
                // A further page is requested only while the logical line has not yet reached
                // commentTextBegin. The page number is advanced first so the next footer shows it.
                _currentPage++;
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Centres "current/max", for example "2/3", horizontally within the margins on the last
        /// row above the bottom margin, which is the row _pagePerLine leaves free.
        /// </summary>
        private void DrawFooter(System.Drawing.Printing.PrintPageEventArgs e)
        {
            string footer = _currentPage + "/" + _maxPage;
            int footerLeft = e.MarginBounds.Left;
            footerLeft += (e.MarginBounds.Width - (int)e.Graphics.MeasureString(footer, _font).Width) / 2;
            int footerTop = e.MarginBounds.Bottom - _lineHeight;
            e.Graphics.DrawString(footer, _font, Brushes.Black, (float)footerLeft, (float)footerTop);
        }

        /// <summary>
        /// The caller passes the x positions of the channel, filter, trigger and AND/OR columns
        /// (left, 10, 20 and 40 percent of the width) into chX, flX, tcX and oaX in that order. The
        /// parameter names therefore differ from the caller's variable names.
        /// </summary>
        private void DrawTriggerInfoHeader(System.Drawing.Printing.PrintPageEventArgs e, int y, /* Graph, Analog, Digital, comment */ int chX, int flX, int tcX, int oaX  /* For Trigger */)
        {
            e.Graphics.DrawString(_channel, _font, Brushes.Black, (float)chX, (float)y);
            e.Graphics.DrawString(_filter, _font, Brushes.Black, (float)flX, (float)y);
            e.Graphics.DrawString(_triggerCondition, _font, Brushes.Black, (float)tcX, (float)y);
            e.Graphics.DrawString(_orAnd, _font, Brushes.Black, (float)oaX, (float)y);
        }

        /// <summary>
        /// Draws the cursor A, cursor B, cursor A-B and Inv No captions at caX, cbX, cabX and inX
        /// on the heading row.
        /// </summary>
        private void DrawChannelInfoHeader(System.Drawing.Printing.PrintPageEventArgs e, int y, /* Graph, Analog, Digital, comment */ int chX, int lcX, int mnX, int caX, int cbX, int cabX, int inX  /* For MON signal names */)
        {
            e.Graphics.DrawString(_cursorA, _font, Brushes.Black, (float)caX, (float)y);
            e.Graphics.DrawString(_cursorB, _font, Brushes.Black, (float)cbX, (float)y);
            e.Graphics.DrawString(_cursorAB, _font, Brushes.Black, (float)cabX, (float)y);
            e.Graphics.DrawString(_invNo, _font, Brushes.Black, (float)inX, (float)y);
        }

        /// <summary>
        /// Estimates the page count by simulating how many rows each section uses. Each row lowers
        /// remainPart, and reaching zero opens a new page with a full remainPart. It counts its own
        /// section sizes rather than the exact logical lines of pd_PrintPage, so the footer total
        /// depends on the two staying in step.
        /// </summary>
        private int GetMaxPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            int remainPart = _pagePerLine;//rows left print
            int toPrint;

            int maxPage = 1;

            //1. measure the size of common part for all printing files
            toPrint = 5;        //印刷確定
            // Six rows are counted for the header fields.
            toPrint += 1;		//非表示部分TraceType, FileName, InvModel, PrintTime,triggerTime印字確定
            for (int i = 0; i < toPrint; i++)
            {
                remainPart -= 1;
                if (remainPart <= 0)
                {
                    maxPage++;
                    remainPart = _pagePerLine;
                }
            }

            //グラフ画像に対する見込み量
            toPrint = _graphLine;
            //見出しサイズ	
            toPrint += 1;
            // The graph band plus one heading row.
            for (int i = 0; i < toPrint; i++)
            {
                remainPart -= 1;
                if (remainPart <= 0)
                {
                    maxPage++;
                    remainPart = _pagePerLine;
                }
            }

            //デジタル，アナログＣｈの見込み量
            toPrint = _validAnalogCh.Count + _validDigitalCh.Count;

            //見出しサイズ
            toPrint += 1;

            // The channel rows plus one heading row. After a page break, one row is taken back for
            // the heading that repeats there.
            for (int i = 0; i < toPrint; i++)
            {
                remainPart -= 1;
                if (remainPart <= 0)
                {

                    maxPage++;
                    remainPart = _pagePerLine;
                    remainPart -= 1;//見出しを印刷するので見出し分をマイナスする。

                }
            }
            // コメントの印字サイズ
            toPrint = 1;		//＜Ｃｈコメントの見込み量はＣｈの印字見込み量に含まれるので、考慮しない＞
            // One row for the comment caption.
            for (int i = 0; i < toPrint; i++)
            {
                remainPart -= 1;
                if (remainPart <= 0)
                {
                    maxPage++;
                    remainPart = _pagePerLine;
                }
            }


            //備考文字の印字サイズ
            toPrint = _validAnalogCh.Count + _validDigitalCh.Count;	//＜Ｃｈ備考文字の見込み量はＣｈの印字見込み量に含まれるので、考慮しない＞
            //見出しサイズ
            toPrint += 1;

            // A second block of channel-count rows plus a heading, again reserving the repeated
            // heading row after a break.
            for (int i = 0; i < toPrint; i++)
            {
                remainPart -= 1;
                if (remainPart <= 0)
                {
                    maxPage++;
                    remainPart = _pagePerLine;
                    remainPart -= 1;//見出しを印刷するので見出し分をマイナスする。
                }
            }
            // If the last break left a page holding only its repeated heading, that page is
            // dropped. For example, 57 rows, a 28-row graph and 5 channels leave remainPart at 57
            // - 6 - 29 - 6 - 1 - 6 = 9, so maxPage stays 1.
            if (remainPart == (_pagePerLine - 1))
            {
                maxPage--;
            }

            return maxPage;
        }

        private void PrintPreviewDialog_MouseWheel(object sender, MouseEventArgs e)
        {
            PrintPreviewDialog dlg = (PrintPreviewDialog)sender;
            // Turns each 120-unit wheel notch into one preview page: Delta -120 (wheel toward the
            // user) gives +1 and Delta 120 gives -1. Integer division drops partial steps smaller
            // than 120.
            int delta = e.Delta / -120;
            // A step that would go before the first page is ignored; for example, from StartPage
            // 0, scrolling up keeps delta at 0.
            if (dlg.PrintPreviewControl.StartPage + delta < 0)
            {
                delta = 0;
            }
            dlg.PrintPreviewControl.StartPage = dlg.PrintPreviewControl.StartPage + delta;
        }
    }
}
