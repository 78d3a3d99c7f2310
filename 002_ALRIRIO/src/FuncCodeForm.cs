/*
 * Holds the shared state of a Windows Forms form with four tab pages of grids, tree views, text
 * boxes and buttons. That state covers the layout and counters for a paged printout, numeric
 * result codes, INI section and key names, bit masks for search settings and fixed column indexes
 * for a grid. Setting any of the twelve string properties only stores the text in a backing field,
 * since none of them has a getter. All of this is instance state of one form, so any member of the
 * class sees the same counters, flags and control references, and changing a constant's value
 * changes it everywhere it is compared.
 */
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.Class;

namespace ALRIRIO
{
    public partial class FuncCodeForm : Form
    {
        #region Fields
        /// <summary>
        /// State for the paged printout: a header item and data items, lists of integer x
        /// positions, a list of alignments and a list of comment strings. These are separate lists,
        /// so any code that walks them side by side relies on them having matching counts.
        /// </summary>
        private FuncCodeForm.PrintItem _headerItem;
        private List<int> _headerItemX;
        private string _invModelItem;
        private List<FuncCodeForm.PrintItem> _dataItems;
        private List<FuncCodeForm.Alignment> _dataItemAlignment;
        private List<string> _commentItems;
        private List<int> _dataItemsX;
        /// <summary>
        /// The line, page and data-line counters and the line height are kept as fields rather than
        /// locals, so their values persist between calls on the same form instance.
        /// </summary>
        private int _currentLine;
        private int _lineHeight;
        private int _currentPage;
        private int _maxPage;
        private Font _font;
        private Pen _thinPen;
        private Pen _thickPen;
        private FuncCodeForm.PrintStatus _status;
        private int _currentDataLine;
        private int _colPerLine;
        /// <summary>
        /// Result codes share one int space but some values overlap. RET_CONNECT_CANCEL and
        /// ERROR_PARAMETER are both 1, and ERROR_MAKEFILE, ERROR_NOT_FOUND and ERROR_MEM_ALLOC are
        /// all -1, so a returned value can only be read correctly against the constants of the call
        /// that produced it.
        /// </summary>
        private const int RET_CONNECT_CANCEL = 1;
        private const int ERROR_NOTHING = 0;
        private const int ERROR_MAKEFILE = -1;
        private const int ERROR_MAXBACKUP = -2;
        private const int ERROR_NOT_FOUND = -1;
        private const int ERROR_PASSWORD = 4;
        private const int ERROR_FUNCTION_ADDRESS = 29;
        private const int ERROR_WRITE = 30;
        private const int ERROR_DATA_LANGE_OVER = 31;
        private const int ERROR_FUNCTION_DATA_WRITTING = 32;
        private const int ERROR_PASSWORD_PROTECT = 33;
        private const int ERROR_PARAMETER = 1;
        private const int ERROR_CONNECT_CANCEL = 35;
        private const int ERROR_STATUS_01H = 36;
        private const int ERROR_NODISPLAY = 99;
        private const int RECODE_INV_ERR = 5;
        private const int RECODE_ROM_ERR = 6;
        /// <summary>
        /// These codes, -22 and -81 through -86, are negative and distinct from every positive code
        /// above, so a sign test alone separates them from codes 1 through 99.
        /// </summary>
        private const int ERROR_KISYU_READ = -22;
        private const int ERROR_TP_VERSION_NOT_MATCH = -81;
        private const int ERROR_TP_UNKNOWN_VERSION = -82;
        private const int ERROR_TP_FUNCTION_WRITE = -83;
        private const int ERROR_TP_EXISTFLAG_WRITE = -84;
        private const int ERROR_CAPA_READ = -85;
        private const int ERROR_INV_NO_FNC = -86;
        private ushort ATT_M14Value;
        private int m_nSelectedMotorIndex;
        /// <summary>
        /// Node kind values are 0, 1, 2 and 5. Nothing here uses 3 or 4, so a new node kind given 5
        /// would be confused with NORMAL_USER_DEFINITION_NODE.
        /// </summary>
        private const int FUNCTION_CODE_NODE = 0;
        private const int DEPTH_ONE_NODE = 1;
        private const int DEPTH_TWO_NODE = 2;
        private const int NORMAL_USER_DEFINITION_NODE = 5;
        /// <summary>
        /// Section and key names for INI lookups, grouped by section: UnitChange with three keys,
        /// then the KISYUINI_ groups for SpeedPrm, SpeedExFunc, SYSTEMINF and PasswordProtect.
        /// Editing one of these strings changes which entry is looked up.
        /// </summary>
        private const string INI_SECTION_UNITCHANGE = "UnitChange";
        private const string INI_KEY_TARGETFORMAT = "TargetFormat";
        private const string INI_KEY_ELEVATOR = "InputFuncCodeL31";
        private const string INI_KEY_SPEEDSETTING = "InputFuncCodeC21";
        private const string KISYUINI_SECTION_SPEEDPRM = "SpeedPrm";
        private const string KISYUINI_KEY_ELEPRM = "ElePrm";
        private const string KISYUINI_KEY_ROPING = "Roping";
        private const string KISYUINI_KEY_GEARRATIOM = "GearRatioM";
        private const string KISYUINI_KEY_GEARRATIOS = "GearRatioS";
        private const string KISYUINI_KEY_SHEAVEDIAMTR = "SheaveDiamtr";
        private const string KISYUINI_SECTION_SPEEDEXFUNC = "SpeedExFunc";
        private const string KISYUINI_KEY_MAXSPD = "MaxSpd";
        private const string KISYUINI_KEY_DIGITALTURN = "DigitalTurn";
        private const string KISYUINI_SECTION_SYSTEMINF = "SYSTEMINF";
        private const string KISYUINI_KEY_UNITCHANGE_INVERTER = "UNITCHANGE_INVERTER";
        private const string KISYUINI_KEY_DISPLAY_SPEEDCHANGE = "DISPLAY_SPEEDCHANGE";
        private const string KISYUINI_SECTION_PASSWORD_PROTECT = "PasswordProtect";
        private const string KISYUINI_KEY_FNCK221 = "FncK221";
        private const string KISYUINI_KEY_FNCK222 = "FncK222";
        private const string KISYUINI_KEY_FNCF00 = "FncF00";
        private const string KISYUINI_KEY_CUSTOMIZABLECOMMON = "CustomizableCommonInitial";
        /// <summary>
        /// CONVERSION_BUFFER_SIZE is 500, the same length as the marshaling size declared on
        /// saveFilePath.
        /// </summary>
        private const int CONVERSION_BUFFER_SIZE = 500;
        /// <summary>
        /// FLAG_OFF and FLAG_ON are 0 and 1, which equal INITIALIZATION and READING_FILE or
        /// SAVE_FILE below. Only the constant named at a given site says which meaning a 0 or 1
        /// carries.
        /// </summary>
        private const int FLAG_OFF = 0;
        private const int FLAG_ON = 1;
        private const int SEARCH_DIALOGUE_SETTING_BIG_SMALL = 1;
        private const int INITIALIZATION = 0;
        private const int READING_FILE = 1;
        private const int READING_INVERTER = 2;
        private const int SAVE_FILE = 1;
        private const int CANCEL_SAVE_FILE = -1;
        private const int DATA_SETTING_CLASS_COMBO_BOX = 1;
        private const int DATA_SETTING_CLASS_TEXT_BOX = 2;
        private const int COMBO_BOX = 1;
        private const int TEXT_BOX = 0;
        /// <summary>
        /// Shifting by eight moves a byte into the high half of a 16-bit value. For example, 0x12
        /// &lt;&lt; 8 gives 0x1200, and OR-ing a low byte of 0x34 then yields 0x1234.
        /// </summary>
        private const int BIT_SHIFT_EIGHT = 8;
        /// <summary>
        /// 32767 equals short.MaxValue (0x7FFF), the top of the signed 16-bit range.
        /// </summary>
        private const int CANCEL_VALUE = 32767;
        /// <summary>
        /// The cancel masks 1, 4 and 128 are single, distinct bits, so they can be OR-ed together
        /// and tested one at a time. For example, 1 | 128 gives 129, and 129 &amp; 4 is 0, so the 4
        /// bit reads as off.
        /// </summary>
        private const int MASK_CANCEL_999 = 1;
        private const int MASK_CANCEL_COMMUNICATION_VALUE = 128;
        private const int MASK_CANCEL_OFF = 4;
        /// <summary>
        /// Search options occupy bits 0, 1 and 2 of a byte, with values 1, 2 and 4.
        /// MASK_AND_SEARCH_RADIO_BUTTON sets bit 0, and the masks that follow clear bits again.
        /// </summary>
        private const int MASK_RADIO_BUTTON_SEARCH_TYPE = 1;
        private const int MASK_BIG_SMALL_DISTINCTION = 2;
        private const int MASK_FULL_HALF_DISTINCTION = 4;
        private const int MASK_AND_SEARCH_RADIO_BUTTON = 1;
        /// <summary>
        /// 254, 253 and 251 are 0xFE, 0xFD and 0xFB, each a full byte with one bit cleared. AND-ing
        /// with 254 clears bit 0, with 253 bit 1 and with 251 bit 2. For example, a state of 7 AND
        /// 253 gives 5, dropping the 2 bit and keeping the others.
        /// </summary>
        private const int MASK_OR_SEARCH_RADIO_BUTTON = 254;
        private const int MASK_BIG_SMALL_NOT_DISTINCTION = 253;
        private const int MASK_FULL_HALF_NOT_DISTINCTION = 251;
        private const int SEARCH_STRINGS_NUMBER = 16;
        private const int NOT_INCLUDED = -1;
        private const int ALL_DISCOVERY = 1;
        /// <summary>
        /// ERROR_MEM_ALLOC is the only public error constant here, and its value of -1 is shared
        /// with ERROR_MAKEFILE and ERROR_NOT_FOUND.
        /// </summary>
        public const int ERROR_MEM_ALLOC = -1;
        private DataGridViewCell latestSelectedCell;
        private int grid_no;
        private int codeNum;
        private bool isSaveFile;
        private string setValue;
        private bool isDispReadOnly;
        private bool isDispCommCode;
        private bool isDispHWAdjustment;
        private bool isRunComp;
        private string retrievalStr;
        private byte retrievalState;
        private string fileName;
        private string fileName_cmp;
        private string formName;
        private int formNumber;
        private byte byPrintFlg;
        private int nWrtFlg;
        private int bitArrayTargetUserDef;
        private int nAmpNo;
        private int nKisyu;
        private int nInitSetVal;
        private int nVolt;
        private int nCapa;
        /// <summary>
        /// ByValTStr with SizeConst 500 takes effect only when this string is marshaled as an
        /// inline fixed-length buffer. In that case, text longer than 499 characters is cut to
        /// leave room for the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 500)]
        private string saveFilePath;
        private WrapFuncCodeCollection funcCodeCollection;
        private UndoFuncCodeRowCollection stUndo;
        private const int FUNCSAFE_COMMUNICATION = 3;
        private const int COMBO_CHECK_SIZE = 15;
        private const int COMBO_VISIBLE_SIZE = 100;
        /// <summary>
        /// Each of these twelve properties is write-only: assigning a value stores it in the
        /// backing field and does nothing else, so callers cannot read the value back through the
        /// property.
        /// </summary>
        public string FileNameStr
        {
            set { this._fileNameStr = value; }
        }
        public string InvModelStr
        {
            set { this._invModelStr = value; }
        }
        public string InvModelCompStr
        {
            set { this._invModelCompStr = value; }
        }
        public string DefinitionFileStr
        {
            set { this._definitionFileStr = value; }
        }
        public string ReadDataStr
        {
            set { this._readDataStr = value; }
        }
        public string FNoStr
        {
            set { this._fNoStr = value; }
        }
        public string FunctionCodeNameStr
        {
            set { this._functionCodeNameStr = value; }
        }
        public string SetValueStr
        {
            set { this._setValueStr = value; }
        }
        public string FactorySettingStr
        {
            set { this._factorySettingStr = value; }
        }
        public string SourceStr
        {
            set { this._sourceStr = value; }
        }
        public string DestinationStr
        {
            set { this._destinationStr = value; }
        }
        public string CommentStr
        {
            set { this._commentStr = value; }
        }

        private FuncCodeForm.SECRET_DECODE_STATE stateSecretDecode;
        private FuncCodeForm.SECRET_FUNCSAFE_STATE stateSecretFuncSafe;
        /// <summary>
        /// The mode constants are public, with VG5_MODE as 1 and VGX_MODE as 0, so other classes
        /// can compare against them without duplicating the numbers.
        /// </summary>
        public const string CODE_VG_MODE = "n80";
        public const int VG5_MODE = 1;
        public const int VGX_MODE = 0;
        /// <summary>
        /// NOT_INITIALIZE is -1, outside the 0 and 1 used by the mode constants, so a value holding
        /// it stays distinguishable from either mode.
        /// </summary>
        private const int NOT_INITIALIZE = -1;
        private int y97Flg;
        /// <summary>
        /// Each INI constant here pairs a file name, section or key: XLoader.ini, then WriteEEPROM
        /// with StorageSelect, and TouchPanel with TPTimeoutIndex.
        /// </summary>
        private const string INI_XLOADER_PATH = "XLoader.ini";
        private const string INI_EEPROML_SECTION = "WriteEEPROM";
        private const string INI_STORAGE_SELECT_KEY = "StorageSelect";
        private AlarmCodeXml m_AlarmCodeXML;
        private const string INI_TOUCHPANEL_SECTION = "TouchPanel";
        private const string INI_TPTIMEOUT_KEY = "TPTimeoutIndex";
        private double m_dL327Setting;
        private double m_dL329Setting;
        private double m_dL331Setting;
        private double m_dL332Setting;
        #endregion

        private bool isTraceBackMode;
        private bool isExistMode;
        private int m_nCustomizableOnly;
        private int m_nK221ProtectValue;
        /// <summary>
        /// Import warnings use bits 1, 2, 4 and 8, so several can be carried in one int. For
        /// example, the kisyu and volt warnings together give 1 | 8 = 9, and 9 &amp; 2 being 0
        /// shows the capacity bit is not set.
        /// </summary>
        private const int IMPORT_WARNING_KISYU = 1;
        private const int IMPORT_WARNING_CAPA = 2;
        private const int IMPORT_WARNING_VERSION = 4;
        private const int IMPORT_WARNING_VOLT = 8;
        /// <summary>
        /// components follows the Windows Forms designer pattern: an IContainer that holds
        /// non-control components so they can be disposed with the form.
        /// </summary>
        private IContainer components;
        private ComboBox comboBox_INV;
        private Button button_Close;
        private ContextMenuStrip LET_DataGridView_MenuStrip;
        private ToolStripMenuItem Init_ToolStripMenuItem;
        private ToolStripMenuItem User1ToolStripMenuItem;
        private ToolStripMenuItem User2ToolStripMenuItem;
        private ToolStripMenuItem User3ToolStripMenuItem;
        private ToolStripMenuItem UserReleaseToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private Label label_INV;
        private TabPage ATT_tabPage;
        private GroupBox ATT_groupBox_MotorConstant;
        private Label ATT_label_Current;
        private Label ATT_label_Capacity;
        private Label ATT_label_Number;
        private Label ATT_label2_Current;
        private Label ATT_label2_Capacity;
        private Label ATT_label2_Number;
        private TextBox ATT_textBox_Current;
        private TextBox ATT_textBox_Capacity;
        private TextBox ATT_textBox_Number;
        private Label ATT_label2_Frequency;
        private Label ATT_label_Frequency;
        private TextBox ATT_textBox_Frequency;
        private TextBox ATT_textBox_ProcessingContent;
        private GroupBox ATT_GroupBox_Note;
        private Label ATT_label_Note;
        private GroupBox ATT_groupBox_Operation;
        private Button ATT_button_Start;
        private GroupBox ATT_groupBox_RotationDirection;
        private RadioButton ATT_radioButton_RotationDirection3;
        private RadioButton ATT_radioButton_RotationDirection2;
        private RadioButton ATT_radioButton_RotationDirection1;
        private GroupBox ATT_groupBox_TuningResult;
        private DataGridView ATT_dataGridView;
        private Label ATT_label_ObjectMotor;
        private Label ATT_label_OperationSelect;
        private ComboBox ATT_comboBox_OperationSelect;
        private TabPage LET_tabPage;
        private Label LET_FuncCodeLabel;
        private TextBox LET_SettingtextBox;
        private Button LET_button_Print;
        private Button LET_button_Detailed;
        private Button LET_button_Init;
        private Button LET_button_FuncInfo;
        private Button LET_button_Setting;
        private Button LET_button_Shipment;
        private Button LET_button_Writ;
        private Button LET_button_Read;
        private TreeView LET_treeView_FuncCode;
        private TabControl FuncCode_tabControl;
        private Label ATT_label_ProcessingContent;
        private TabPage FIT_TabPage;
        private Label FIT_label_Info;
        private GroupBox FIT_groupBox_Comment;
        private RichTextBox FIT_richTextBox_Comment;
        private GroupBox FIT_groupBox_Property;
        private Label FIT_label_SaveFileData;
        private Label FIT_label_SaveFile;
        private Label FIT_label_NowFileData;
        private Label FIT_label_NowFile;
        private Label FIT_label_ReadDateData;
        private Label FIT_label_ReadDate;
        private Label FIT_label_Capacity;
        private Label FIT_label_Voltage;
        private Label FIT_label_TypeData;
        private Label FIT_label_Type;
        private Label FIT_label_FileNameData;
        private Label FIT_label_FileName;
        private ToolStripMenuItem User4ToolStripMenuItem;
        private ToolStripMenuItem User5ToolStripMenuItem;
        private Panel panel1;
        private DataGridView LET_dataGridView;
        private Button LET_button_Comp;
        private Label FIT_label_Region;
        private Button FIT_button_Setting;
        private Label FIT_label_RegionData;
        private Label FIT_label_CapacityData;
        private Label FIT_label_VoltageData;
        private CustomColumn customColumn1;
        private ContextMenuStrip LET_TreeView_MenuStrip;
        private ToolStripMenuItem NameChange_MToolStripMenuItem;
        private Label LET_label_CompParam_Different;
        private Label LET_label_CompParam_Editing;
        private Label LET_label_CompParam_Target;
        private Label LET_label_CompParam_Colon2;
        private Label LET_label_CompParam_Colon1;
        private Label LET_label_CompParam_Point;
        private Label LET_label_CompParam_DifferentNum;
        private Label FIT_LabelCurrentRatingSwitch;
        private ComboBox FIT_comboBoxCurrentRaitingSwitch;
        private ToolStripMenuItem SendUserDef_MToolStripMenuItem;
        private TextBox LET_Text_CompParam_TargetName;
        private TextBox LET_Text_CompParam_EditingName;
        private ContextMenuStrip LET_TreeView_MenuStrip_Err;
        private ToolStripMenuItem ErrClear_ToolStripMenuItem;
        private DataGridViewTextBoxColumn ATT_FuncCodeName;
        private DataGridViewTextBoxColumn ATT_BeforeTuningColumn;
        private DataGridViewTextBoxColumn ATT_AfterTuningColumn;
        private DataGridViewTextBoxColumn ATT_CommColumn;
        private Button button_AllSave;
        private TextBox ATT_textBox_ObjectMotor;
        private Label label1;
        private TextBox ATT_textBox_Voltage;
        private Label ATT_label_Voltage;
        private TextBox ATT_textBox_Motor;
        private Label label2;
        private Label label3;
        private TabPage SPD_tabPage;
        private Label SPD_label_ElevatorConst;
        private DataGridView SPD_dataGridView_Result;
        private TextBox SPD_textBox_ElevatorConst;
        private GroupBox SPD_groupBox_Sheave;
        private Button SPD_button_Apply;
        private Button SPD_button_Setting;
        private Label SPD_label_SheaveDiameter;
        private Label SPD_label_SheaveUnit;
        private TextBox SPD_textBox_SheaveDiameter;
        private Label SPD_label_GearShaft;
        private Label SPD_label_GearMotor;
        private Label SPD_label_Suspension;
        private TextBox SPD_textBox_GearShaft;
        private TextBox SPD_textBox_GearMotor;
        private ComboBox SPD_comboBox_Suspension;
        private GroupBox SPD_groupBox_Setting;
        private RadioButton SPD_radioButton_Elevator;
        private RadioButton SPD_radioButton_Sheave;
        private TextBox SPD_textBox_SheaveElevator;
        private Label SPD_texbox_SheaveElevator;
        private DataGridViewTextBoxColumn SPD_dataGridViewCol_FunctionCode;
        private DataGridViewTextBoxColumn SPD_dataGridViewCol_FunctionCodeName;
        private DataGridViewTextBoxColumn SPD_dataGridViewCol_Before;
        private DataGridViewTextBoxColumn SPD_dataGridViewCol_After;
        private DataGridViewTextBoxColumn LET_ChangeColmun;
        private DataGridViewTextBoxColumn LET_NoColmun;
        private DataGridViewTextBoxColumn LET_FunctionCodeColmun;
        private CustomColumn LET_SettingColmun;
        private DataGridViewTextBoxColumn Column_CmpVal;
        private DataGridViewTextBoxColumn Column_ErrorCode;
        private DataGridViewTextBoxColumn LET_SetAreaColmun;
        private DataGridViewTextBoxColumn LET_FactoryValColmun;
        private DataGridViewTextBoxColumn LET_MinValColmun;
        private DataGridViewTextBoxColumn LET_MaxValColmun;
        private DataGridViewTextBoxColumn LET_CWidthColmun;
        private DataGridViewTextBoxColumn LET_UnitColmun;
        private DataGridViewTextBoxColumn LET_DriveCngColmun;
        private DataGridViewTextBoxColumn LET_ReadOnlyColmun;
        private DataGridViewTextBoxColumn LET_DatCpyColmun;
        private DataGridViewTextBoxColumn LET_CancelFlgColmun;
        private DataGridViewTextBoxColumn LET_DatFmtColmun;
        private DataGridViewTextBoxColumn LET_HexadecimalColmun;
        private DataGridViewTextBoxColumn LED_CompColmun;
        private DataGridViewTextBoxColumn Column_ChangeValue;
        private DataGridViewTextBoxColumn Column_ChangeFlg;

        #region Consts
        /// <summary>
        /// Grid column indexes run from 0 through 20 with no gaps. They follow the same order as
        /// the 21 column fields declared just above, from LET_ChangeColmun to Column_ChangeFlg, so
        /// a column added, removed or moved on one side must be matched on the other.
        /// </summary>
        public const byte COLMUN_CHANGE = 0;
        public const byte COLMUN_NO = 1;
        public const byte COLMUN_FUNCCODE = 2;
        public const byte COLMUN_SETTING = 3;
        public const byte COLMUN_CMPSETVAL = 4;
        public const byte COLMUN_ERROR_CODE = 5;
        public const byte COLMUN_SETAREA = 6;
        public const byte COLMUN_FACTORYVAL = 7;
        public const byte COLMUN_MINVAL = 8;
        public const byte COLMUN_MAXVAL = 9;
        public const byte COLMUN_CWIDTH = 10;
        public const byte COLMUN_UNIT = 11;
        public const byte COLMUN_DRIVECNG = 12;
        public const byte COLMUN_READONLY = 13;
        public const byte COLMUN_DATCPY = 14;
        public const byte COLMUN_CANCELFLG = 15;
        public const byte COLMUN_DATFMT = 16;
        public const byte COLMUN_HEXADECIMAL = 17;
        public const byte COLMUN_COMP = 18;
        public const byte COLMUN_CHANGEVAL = 19;
        public const byte COLMUN_CHANGEFLG = 20;
        #endregion

        private const int COLUMNS_HEADER_WIDTH = 10;
        private const int COLUMNS_HEADER_HEIGHT = 7;

        private bool m_bCellUpdating;
    }
}
