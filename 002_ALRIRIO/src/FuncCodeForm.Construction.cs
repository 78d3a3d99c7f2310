/*
 * Builds and runs one function code window for an inverter. The constructor sets the starting
 * state, fonts and FIT tab layout. CreateNewWindow then copies another window's function code
 * collection and builds the events, grid, tree and tabs in a fixed order. The display helpers turn
 * a value and a numeric format code into text. IsDispSecret compares each code's secret level with
 * the window's decode state, and the error dialogs use it to decide which codes to list;
 * ChangeTraceBackMode turns an already built window into a read-only viewer.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ALRIRIO.Class;

namespace ALRIRIO
{
    /// <summary>
    /// ファンクションコードウィンドウ.
    /// </summary>
	public partial class FuncCodeForm : Form
	{
        /// <summary>
        /// 表示するファイル名.
        /// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 500)]
		private string szFileNameString = "";
		/// <summary>
		/// 初期状態.
		/// </summary>
		private int nInitState = -1;

		private double m_dBeforeElevator = double.NaN;

		/** オートチューニング情報. */
		private AutoTuningInfo						autoInfo = new AutoTuningInfo();
		/// <summary>
		/// These label prefixes are plain English literals, while _commentStr below is read from
		/// the resource file.
		/// </summary>
		private string                              _fileNameStr                        = "File Name : ";
		private string                              _invModelStr                        = "Inverter Model : ";
		private string                              _invModelCompStr                    = "  /At the comparison destination : ";
		private string                              _definitionFileStr                  = "Definition File : ";
		private string                              _readDataStr                        = "Read Data : ";
		private string                              _fNoStr                             = "FNo.";
		private string                              _functionCodeNameStr                = "Function Code Name";
		private string                              _setValueStr                        = "Set Value";
		private string                              _factorySettingStr                  = "Factory Setting";
		private string                              _sourceStr                          = "Source";
		private string                              _destinationStr                     = "Destination";
        private string                              _commentStr                         = ALRIRIO.Properties.Resources.Str_Comment;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
		public FuncCodeForm()
		{
			Icon = ALRIRIO.Properties.Resources.idr_sdp;
			InitializeComponent();
			grid_no					= 0;
			nWrtFlg					= 0;
			retrievalState			= 1;
			retrievalStr			= "";
			nAmpNo					= 0;
			nKisyu					= 0;
			nInitSetVal				= 0;
			nVolt					= 0;
			nCapa					= 0;
			byPrintFlg				= 0;
			bitArrayTargetUserDef	= 0;
			isDispReadOnly			= false;
			isDispCommCode			= false;
			// The undo buffer is sized with COLUMNS_HEADER_WIDTH at construction, before any
			// function codes are loaded.
			stUndo					= new UndoFuncCodeRowCollection(COLUMNS_HEADER_WIDTH);
			latestSelectedCell		= null;
			// Starting at NO means IsDispSecret lets only codes with secret level 0 through until
			// the state is changed or copied from another window.
			stateSecretDecode		= SECRET_DECODE_STATE.NO;
			this.DoubleBuffered		= true;
			isTraceBackMode			= false;
			funcCodeCollection		= null;

			// A check result of 0 labels the combo box as an inverter target, and any other result
			// labels it as a touch panel target.
			if( TouchPanel_Connect_Check() == 0 ){ label_INV.Text = ALRIRIO.Properties.Resources.Str_InvTarget; }
			else{ label_INV.Text = ALRIRIO.Properties.Resources.Str_TPTarget; }

			/// 各コントロールのフォントを統一
			Control[] fontTargets =
			{
				FuncCode_tabControl, LET_tabPage, LET_treeView_FuncCode,
				LET_label_CompParam_Editing, LET_label_CompParam_Colon1, LET_Text_CompParam_EditingName,
				LET_label_CompParam_Target, LET_label_CompParam_Colon2, LET_Text_CompParam_TargetName,
				LET_label_CompParam_Different, LET_label_CompParam_DifferentNum, LET_label_CompParam_Point,
				LET_button_Read, LET_button_Writ, LET_SettingtextBox, LET_button_Shipment, LET_button_Setting,
				LET_button_FuncInfo, LET_button_Init, LET_button_Detailed, LET_button_Print, LET_button_Comp,
				label_INV, comboBox_INV, button_Close,
				FIT_TabPage, FIT_button_Setting, FIT_LabelCurrentRatingSwitch, FIT_comboBoxCurrentRaitingSwitch,
				FIT_groupBox_Property, FIT_label_FileName, FIT_label_FileNameData, FIT_label_Type, FIT_label_TypeData,
				FIT_label_Region, FIT_label_RegionData, FIT_label_Voltage, FIT_label_VoltageData,
				FIT_label_Capacity, FIT_label_CapacityData, FIT_label_NowFile, FIT_label_NowFileData,
				FIT_label_ReadDate, FIT_label_ReadDateData, FIT_label_SaveFile, FIT_label_SaveFileData,
				FIT_label_Info, FIT_groupBox_Comment, FIT_richTextBox_Comment
			};
			// Each listed control gets its own new 9 pt regular font, overriding whatever the
			// designer set.
			foreach( Control ctrl in fontTargets )
			{
				ctrl.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular);
			}

			/// FITタブのラベル配置
			int labelX = 16;
			// Label and data columns start at x 16 and 97; rows step 30 px from y 55 to 175, while
			// NowFileData (232) and SaveFileData (300) sit below their labels (215 and 282) so
			// long paths get their own line.
			int dataX = 97;
			FIT_label_FileName.Location		= new Point(labelX, 55);
			FIT_label_FileNameData.Location	= new Point(dataX, 55);
			FIT_label_Type.Location			= new Point(labelX, 85);
			FIT_label_TypeData.Location		= new Point(dataX, 85);
			FIT_label_Region.Location		= new Point(labelX, 115);
			FIT_label_RegionData.Location	= new Point(dataX, 115);
			FIT_label_Voltage.Location		= new Point(labelX, 145);
			FIT_label_VoltageData.Location	= new Point(dataX, 145);
			FIT_label_Capacity.Location		= new Point(labelX, 175);
			FIT_label_CapacityData.Location	= new Point(dataX, 175);
			FIT_label_NowFile.Location		= new Point(labelX, 215);
			FIT_label_NowFileData.Location	= new Point(dataX, 232);
			FIT_label_ReadDate.Location		= new Point(labelX, 257);
			FIT_label_ReadDateData.Location	= new Point(dataX, 257);
			FIT_label_SaveFile.Location		= new Point(labelX, 282);
			FIT_label_SaveFileData.Location	= new Point(dataX, 300);
			FIT_richTextBox_Comment.Size	= new Size(346, 286);
		}

		/// <summary>
		/// ファンクションコードをディスプレイ用の文字列に変換する
		/// (「4.400」などの写像表記)
		/// </summary>
		/// <param name="value">ファンクションコードの値</param>
		/// <param name="format">ファンクションコードの表示形式</param>
		/// <returns>ディスプレイ用の文字列</returns>
		private string ToDispString(double value, ushort format)
		{
			// Every display conversion in this window goes through the MEGA rules; the VG7 rules
			// are reached only by calling ToDispString_VG7 directly.
			return ToDispString_MEGA(value, format);
		}

        /// <summary>
        /// トレースバックモード変更.
        /// </summary>
		public void ChangeTraceBackMode()
		{
			// The flag is set first, then the tabs, cells and buttons are narrowed to a view-only
			// window.
			isTraceBackMode = true;
			
			/// タブをLETだけにする
			FuncCode_tabControl.TabPages.Clear();
			// All other tabs are dropped, leaving only the LET page visible.
			FuncCode_tabControl.TabPages.Add(LET_tabPage);

			/// コンボボックスを削除して、文字列表現に修正
			foreach(DataGridViewRow row in LET_dataGridView.Rows)
			{
				// Combo box cells in column 3 are swapped for text cells that hold the code's
				// current value as a string, fetched by the same index as the grid row. Edit type
				// 3 is then recorded for that code.
				if(row.Cells[3] is DataGridViewCustomComboBoxCell)
				{
					string str = funcCodeCollection.getFuncCode(row.Index).getValue().ToString();
					row.Cells[3] = new DataGridViewTextBoxCell();
					row.Cells[3].Value = str;
					funcCodeCollection.getFuncCode(row.Index).setEditTypeFlg(3);
				}
			}

			LET_dataGridView.ReadOnly = true;

			// The normal grid handlers are detached first, so in this mode only the double-click
			// handler below reacts to the grid.
			RemoveDataGridViewEvent();
			LET_dataGridView.DoubleClick += new EventHandler(LET_dataGridView_TraceBackMode_CellDoubleClick);
			LET_button_Read.Enabled			= false;
			LET_button_Writ.Enabled			= false;
			LET_button_Shipment.Enabled		= false;
			LET_button_Setting.Enabled		= false;
			LET_button_Init.Enabled			= false;
			// Reading, writing, shipment, setting, init and target switching are all disabled, so
			// the displayed values cannot be changed or sent.
			comboBox_INV.Enabled			= false;
		}
	
		/// <summary>
		/// ファンクションコードをディスプレイ用の文字列に変換する
		/// (「4.400」などの写像表記)
		/// </summary>
		/// <param name="value">ファンクションコードの値</param>
		/// <param name="format">ファンクションコードの表示形式</param>
		/// <returns>ディスプレイ用の文字列</returns>
		private string ToDispString_VG7(double value, ushort format)
		{
			string ret ="";	

			// The format code picks the number of decimals; any unlisted code falls to default and
			// shows no decimals.
			switch ( format )
			{
			case 2:	/* FFn.n */
			case 6:	/* FFn.n Pr */
			case 25:
				ret = value.ToString("0.0");
				break;
			case 3:	/* FFn.nn */
			case 7:	/* FFn.nn Pr */
				ret = value.ToString("0.00");
				break;
			case 4:	/* FFn.nnn */
			case 8:	/* FFn.nnn Pr */
				ret = value.ToString("0.000");
				break;
            case 1:
                ret = value.ToString();
                break;
			case 12:
				// Format 12 picks decimals by magnitude; for example 5.123 gives "5.12", -45.67
				// gives "-45.7", and 123.4 gives "123".
				if( Math.Abs(value) < 10.0 ){	/* < 10.0 */
					ret = value.ToString("0.00");
				}else if( Math.Abs(value) < 100.0 ){	/* <100.0 */
					ret = value.ToString("0.0");
				}else{
					ret = value.ToString("0");
				}
				break;
			case 13:

				// Format 13 compares the signed value, so every negative value takes the
				// two-decimal branch.
				if( value < 100.0 ){				/* < 100.0 */
					ret = value.ToString("0.00");
				}else if( value < 1000.0 ){	/* < 1000.0 */
					ret = value.ToString("0.0");
				}else{
					ret = value.ToString("0");
				}
				break;

			case 101:

				// Format 101 adds a third tier; for example 3.14159 gives "3.142", 31.4159 gives
				// "31.42", 314.159 gives "314.2", and 3141.59 gives "3142".
				if( value < 10.0 ){					/* < 10.0 */
					ret = value.ToString("0.000");
				}else if( value < 100.0 ){			/* < 100.0 */
					ret = value.ToString("0.00");
				}else if( value < 1000.0 ){	/* < 1000.0 */
					ret = value.ToString("0.0");
				}else{
					ret = value.ToString("0");
				}
				break;

			/* 16進数表記 */
			case 9:
			case 14:
			case 15:
			case 21:
			case 26:
			case 27:
			case 29:
			case 32:
			case 33:
			case 34:
			case 125:
			case 126:
			case 127:

				// The value is expected to be whole, because its text form is parsed as an int;
				// for example 255 becomes "0xFF".
				int i = int.Parse(value.ToString());
				ret = "0x" + i.ToString("X");
				break;
			case 0:
			default:
				ret = value.ToString("0");
				break;
			}
			return ret;
		}
	
		/// <summary>
		/// ファンクションコードをディスプレイ用の文字列に変換する
		/// (「4.400」などの写像表記)
		/// </summary>
		/// <param name="value">ファンクションコードの値</param>
		/// <param name="format">ファンクションコードの表示形式</param>
		/// <returns>ディスプレイ用の文字列</returns>
		public string ToDispString_MEGA(double value, ushort format)
		{
			// pn serves both as the clamped result for negative inputs and as the rounding step
			// for large values.
			double pn;

			string ret = "";	
			switch( format )
			{
			case 1:
			case 2:
			case 10:
			case 20:
			case 29:
			case 35:
			case 75:
				// These formats show the value rounded to a whole number, for example 12.6 gives
				// "13".
				ret = value.ToString("0");
				break;
			case 3:
			case 4:
				ret = value.ToString("0.0");
				break;
			case 5:
			case 6:
			case 11:
			case 22:
			case 23:
				ret = value.ToString("0.00");
				break;
			case 7:
			case 8:
				ret = value.ToString("0.000");
				break;

			case 45:

				// Format 45 shows negatives as "0.000" and loses one decimal per decade; for
				// example 5.5 gives "5.500", 55.5 gives "55.50", 555.5 gives "555.5", and 5555
				// gives "5555".
				if( value < 0 ){					/* < 0  */
					pn = 0;
					ret = pn.ToString("0.000");
				}else if( value < 10.0 ){			/* < 10  */
					ret = value.ToString("0.000");
				}else if( value < 100.0 ){			/* < 100 */
					ret = value.ToString("0.00");
				}else if( value < 1000.0 ){	/* < 1000 */
					ret = value.ToString("0.0");
				}else{
					ret = value.ToString("0");
				}
				break;

			case 19:
				// The decimals for format 19 depend on the collection's capacity value, not on the
				// value itself: below 13 it shows two decimals, otherwise one.
				if( funcCodeCollection.getCapacity() < 13 ){
					ret = value.ToString("0.00");
				}else{
					ret = value.ToString("0.0");
				}
				break;

			case 24:
			case 37:

				// Negatives are shown as "0.00". From 9999.5 upward the value is rounded to the
				// nearest ten; for example 12344 becomes (12344+5)/10 = 1234.9, truncated to 1234,
				// times 10 gives "12340".
				if( value < 0 ){					/* < 0 */
					pn = 0;
					ret = pn.ToString("0.00");
				}else if( value < 100 ){			/* < 100 */
					ret = value.ToString("0.00");
				}else if( value < 1000.0 ){	/* < 1000 */
					ret = value.ToString("0.0");
				}else if( value >= 9999.5 ){ /* >= 9999.5 */
					pn = 10.0;
					value = (int)( (value + pn/2 ) /pn) * pn;
					ret = value.ToString("0");
				}else{
					ret = value.ToString("0");
				}
				break;

			case 93:

				// Format 93 rounds to tens from 9999.5 and to hundreds from 99995; for example
				// 12345 gives "12350", and 123456 becomes (123456+50)/100 = 1235.06, truncated to
				// 1235, giving "123500". From 999950 upward there is no rounding.
				if( value < 0 ){
					pn = 0;
					ret = pn.ToString("0.00");
				}else if( value < 1000 ){			//< 1000
					ret = value.ToString("0.0");
				}else if( value < 9999.5 ){//< 9999.5
					ret = value.ToString("0");
				}else if( value < 99995 ){    // < 99995
					pn = 10.0;
					value = (int)( (value + pn/2 ) /pn) * pn;
					ret = value.ToString("0");
				}else if( value < 999950 ){    // < 999950
					pn = 100.0;
					value = (int)( (value + pn/2 ) /pn) * pn;
					ret = value.ToString("0");
				}else{
					ret = value.ToString("0");
				}
				break;

			case 12:	/* n.nnn ( <10) */
				// The thresholds sit just below 10 and 100 so rounding never overflows the chosen
				// width; for example 9.996 would print "10.00" with two decimals, so it takes the
				// next branch and prints "10.0".
				if( Math.Abs(value) < 9.995 ){	/* < 9.995 */
					ret = value.ToString("0.00");
				}else if( Math.Abs(value) < 99.5 ){	/* < 99.5 */
					ret = value.ToString("0.0");
				}else{								/* >= 99.5 */
					if( Math.Abs(value) < 999.5 ){
						ret = value.ToString("0");
					}else{
						pn = 10.0;
						// The int cast truncates toward zero, so negatives subtract half a step
						// instead of adding it; for example -1234 becomes (-1234-5)/10 = -123.9,
						// truncated to -123, giving "-1230".
						if(value < 0){
							value = (int)( (value - pn /2 ) /pn) * pn;
						}else{
							value = (int)( (value + pn /2 ) /pn) * pn;
						}
						ret = value.ToString("0");
					}
				}
				break;

			case 73:	/* 符号付き整数表記 */
				// Format 73 formats the magnitude and then prepends the sign itself; for example
				// -12 gives "12" and then "-12".
				pn = value;
				if( pn < 0 ){
					pn = pn * (-1);
				}
				ret = pn.ToString("0");
				if( value < 0 ){
					ret = "-" + ret;
				}
				break;
			default:
				// Unknown formats use ToString with no format string, so all of the double's
				// digits are shown.
				ret = value.ToString();
				break;
			}
			return(ret);
		}


		/// <summary>
		/// HEXで表記するかどうか判定する
		/// </summary>
		/// <param name="funcCode">走査対象のファンクションコード</param>
		/// <returns>16進数表記するかどうか</returns>
		private bool IsHexDisp(WrapFuncCode funcCode)
		{
			// Only a hex flag of exactly 1 counts as hex; any other value means decimal.
			return (funcCode.getHexFlg() == 1);
		}

        /// <summary>
        /// デストラクタ.
        /// </summary>
		~FuncCodeForm()
		{
			// autoInfo always exists, but the collection exists only after a successful
			// CreateNewWindow, so it is disposed only when not null.
			autoInfo.Dispose();
			if( null != funcCodeCollection ){ funcCodeCollection.Dispose(); }
		}

        /// <summary>
        /// ファンクションコードリストを取得する.
        /// </summary>
        /// <returns>ファンクションコードリスト.</returns>
		public WrapFuncCodeCollection getFuncCodeCollection()
		{
			return funcCodeCollection;
		}
        /// <summary>
        /// ディスプレイ上の現在のファンクションコードセルを返す.
        /// </summary>
        /// <returns>ディスプレイ上の現在のファンクションコードセル.</returns>
		public DataGridViewCell GetDataGridCurrentCell()
		{
			return LET_dataGridView.CurrentCell;
		}
        /// <summary>
        /// 新規ウィンドウ生成.
        /// </summary>
        /// <param name="copy">コピー元のウィンドウ.</param>
		public int CreateNewWindow(FuncCodeForm copy)
		{
			stateSecretDecode = copy.stateSecretDecode;

			// 機能コード配列の作成
            try
            {   
			    // The collection is built as a copy of the source window's collection. If that
			    // fails, a memory warning is shown and -1 is returned before any events, grid or
			    // tree are set up.
			    funcCodeCollection = new WrapFuncCodeCollection(copy.getFuncCodeCollection()); 
            }
            catch (Exception)
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FuncMemError);
                return -1;
            }
			// ユーザーパラメータ情報だけを表示するノードの作成
			Init_LET_TreeView_UserNode();
			// Grid and tab events are attached before the grid is filled by
			// CreateFuncCodeDataGridView, so their handlers must tolerate being called while setup
			// is still running.
			SetDataGridViewEvent();
			SetTubEvent();
			this.Text = FormTitle;
			UpdateTargetInverterList();
			CreateFuncCodeDataGridView();
			this.Set_UserDefineName();
			// Both the current-file and save-file labels start with the copied collection's path.
			FIT_Label_NowFileData = funcCodeCollection.getFilePath();
			FIT_Label_SaveFileData = funcCodeCollection.getFilePath();
			if (FIT_label_NowFileData.Width > FIT_groupBox_Property.Width && FIT_Label_SaveFileData.Length >= 50)
			{
			    // Splits the path into 25-character lines; paths shorter than 50 characters are
			    // left on one line.
			    FIT_Label_SaveFileData = FIT_Label_SaveFileData.Substring(0, 25) + Environment.NewLine + FIT_Label_SaveFileData.Substring(25,25) + Environment.NewLine + FIT_Label_SaveFileData.Substring(50);
			}
			// The comment box shows the comment stored in the copied collection.
			FIT_richTextBox_Comment.Text = funcCodeCollection.getComment();

			// 文字列読込み
			LET_DataGridView_Columns_DispInit();
			LET_DataGridView_Print_Init();
			
			LET_MakeTree_GroupNode();	//　機能コードのグループのノードの作成
            LET_MakeTree_CommNode();    // 共通パラメタのノード作成
			// The tree must have at least one root node by this point, because the first node is
			// selected directly.
			LET_treeView_FuncCode.SelectedNode = LET_treeView_FuncCode.Nodes[0];
			LET_treeView_FuncCode.Focus();
			// Everything is hidden first, the tree is expanded, and then FilterAllList makes the
			// rows for the current selection visible again.
			FilterAllInvisible();
			LET_treeView_FuncCode.ExpandAll();
			FilterAllList();
			Init_LET_TreeView();

			// This window shows only the LET and FIT pages; the SPD and ATT pages are removed.
			FuncCode_tabControl.TabPages.Remove(SPD_tabPage);
			FuncCode_tabControl.TabPages.Remove(ATT_tabPage);
			
			// The target-change handler is attached only after UpdateTargetInverterList has filled
			// the combo box earlier in this method.
			comboBox_INV.SelectedValueChanged += (comboBox_INV_SelectedValueChanged);
			
			this.LET_Init_DataGridView_Header();
			// When a touch panel is connected, initialization is disabled.
			if (this.TouchPanel_Connect_Check() == 1) { LET_button_Init.Enabled = false; }
			
			// The new window selects column 0 of the row that was current in the source window,
			// which relies on both grids having the same rows.
			DataGridViewCell activeCell = copy.GetDataGridCurrentCell();
			if (activeCell != null)
			{
			    LET_dataGridView.CurrentCell = LET_dataGridView[0 , activeCell.RowIndex];
			}
			// 0 means the window was built; -1 means the collection could not be copied.
			return 0;
        }
        /// <summary>
        /// 静粛化判定.
        /// </summary>
        /// <param name="secret">静粛化状態</param>
        /// <returns>静粛化判定</returns>
		private bool IsDispSecret(short secret)
		{
			// A higher decode state shows more secret levels; for example a code with secret level
			// 1 is hidden under NO, shown under DECODE_1, and every level is shown under DECODE_2.
			// Any other state throws.
			switch( stateSecretDecode)
			{
			case SECRET_DECODE_STATE.NO:
				return (secret==0);
			case SECRET_DECODE_STATE.DECODE_1:
				return (secret<=1);
			case SECRET_DECODE_STATE.DECODE_2:
				return true;
			default:
				throw new ArgumentException();
			}
		}
        private void dispFileReadError(bool mode)
        {
            funcCodeCollection.getVGModel(CODE_VG_MODE);
            ErrorDialog_WriteReadErr errDialog = new ErrorDialog_WriteReadErr(ALRIRIO.Properties.Resources.Str_ErrorFileRead);
            // Lists every code whose error flag is nonzero and whose secret level is visible in
            // the current decode state.
            foreach (WrapFuncCode funcCode in funcCodeCollection.getFuncCodes())
            {
                if ((funcCode.getErrorFlg() != 0) && this.IsDispSecret(funcCode.getSecret()))
                { errDialog.setFileReadErr(funcCode.getCode(), funcCode.getName(), funcCode.getErrorCode()); }
            }
            // When mode is true, codes that exist only on the comparison side are also checked
            // with the same filter.
            if (mode)
            {
                foreach (WrapFuncCode funcCode in funcCodeCollection.getOriginNoExistFuncCode())
                {
                    if ((funcCode.getErrorFlg() != 0) && this.IsDispSecret(funcCode.getSecret()))
                    { errDialog.setFileReadErr(funcCode.getCode(), funcCode.getName(), funcCode.getErrorCode()); }
                }
            }
            // The dialog is shown only if at least one error was added; otherwise it is disposed
            // without appearing.
            if (errDialog.WriteReadErr_count() > 0)
            { errDialog.ShowDialog(); }
            else
            { errDialog.Dispose(); }
        }
        /// <summary>
        /// 不正定義ファイルエラーリスト表示ダイアログ表示.
        /// 機能コードをリスト化した際にエラーが発生したコードが１つでもあれば、表示する
        /// </summary>
        private void dispErrorCreateList()
        {
            ErrorDialog_WriteReadErr errDialog = new ErrorDialog_WriteReadErr(ALRIRIO.Properties.Resources.DialogTitle_DefineFileError);
            foreach (WrapFuncCode funcCode in funcCodeCollection.getFuncCodes())
            {
                // Only flag value 1 is collected here, and the flag is reset to 0 once it is
                // recorded, so a second call does not list the same code again.
                if (funcCode.getErrorFlg() == 1)
                {
                    errDialog.PushReadDefineFileError(funcCode.getCode(), funcCode.getName(), String.Format(ALRIRIO.Properties.Resources.WarnMsg_ListCreateError, funcCode.getCode()));
                    funcCode.setErrorFlg(0);
                }
            }
            if (errDialog.IsErrorExist())
            {
                // A general warning comes first, and then the dialog with the individual codes.
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_InvalidDefineFile_InvalidFuncCode);
                errDialog.ShowDialog();
            }
            else
            {
                errDialog.Dispose();
            }
        }

        /// <summary>
        /// エラーノードの判定
        /// </summary>
        /// <param name="nodeName">ノードの名前</param>
        /// <returns></returns>
        private bool isErrorNode(string nodeName)
        {
            // Only an exact, case-sensitive match of the node name counts as an error node.
            return nodeName == "InvErrNode";
        }

		/// <summary>
		/// ユーザ定義変数をインバータに書込む
		/// </summary>
        /// <param name="user_no">対象ユーザパラメータ番号</param>
        /// <param name="user_name">対象ユーザパラメータの名称</param>
        private void WriteUserDefToInverter(int user_no, String user_name)
		{
            /// ユーザー定義ボタンでの、書き込み警告ダイアログを実行
            if (Common.dispInfoOKCancel(String.Format(ALRIRIO.Properties.Resources.InfoMsg_Send_UserDefine_Confirmation, user_name)) == DialogResult.Cancel)
			{ return; }

			// Only rows currently visible in the grid are sent, which reflects the tree filter in
			// effect when the button is pressed. Column 1 holds the code, and its value must not
			// be null.
			ArrayList functions = new ArrayList();
            /// 表示中の行のコードを集める
            for (int no_cnt = 0; no_cnt < LET_dataGridView.RowCount; no_cnt++)
            {
				if(LET_dataGridView.Rows[no_cnt].Visible)
				{
					string code = LET_dataGridView.Rows[no_cnt].Cells[1].Value.ToString();
					functions.Add(code);
				}
			}

			// The wait cursor is shown only while the blocking write runs, and the result is
			// reported afterwards.
			Cursor.Current = Cursors.WaitCursor;
			bool retval = funcCodeCollection.writeUserDefToInverter(functions);
			Cursor.Current = Cursors.Default;

			if (!retval){ Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_Send_UserDefine_NG);}
			else{ Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_Send_UserDefine_OK);}

			functions.Clear();
			functions = null;
		}


        /// <summary>
        /// 文字列が数値かどうか判定する
        /// </summary>
        /// <param name="initial">判定する文字列</param>
        private bool isVG5Node(string initial)
        {
            int test;
            // True only when the whole string parses as an int; for example "12" gives true and
            // "E01" gives false.
            return int.TryParse(initial, out test);
        }

		/// <summary>
		/// トレースバック判定
		/// </summary>
        public bool IsTraceBackMode
        {
            // Write-only; it sets the same flag that ChangeTraceBackMode sets.
            set
            {
                isTraceBackMode = value;
            }
        }
		/// <summary>
		/// 機能コード存在判定
		/// </summary>
        public bool IsExistMode
        {
            set
            {
                isExistMode = value;
            }

        }
		/// <summary>
		/// 静粛化状態判定(DECODE_1)
		/// </summary>
		/// <returns></returns>
		public bool isDecodeSecretCode1()
		{
			// True only while the decode state is exactly DECODE_1, not DECODE_2.
			if( stateSecretDecode != SECRET_DECODE_STATE.DECODE_1) { return false; }
			return true;
		}
       /// <summary>
        /// 静粛化状態判定(DECODE_2)
        /// </summary>
        public bool isDecodeSecretCode2()
        {
            if (stateSecretDecode != SECRET_DECODE_STATE.DECODE_2) { return false; }
            return true;
        }

    }
}
