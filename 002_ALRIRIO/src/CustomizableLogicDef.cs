/*
 * Holds the constants that the customizable-logic code shares: pixel sizes of symbols, connectors
 * and toolbox items, input and output count limits and defaults, sentinel values for unset IDs and
 * numbers, signal-type codes, file extensions, password length bounds, and enumerations for tabs,
 * signals, branches, files, undo operations and function-block kinds. Several enums give one value
 * two names. Several Size fields repeat integer constants, because a Size cannot be const.
 */
using System.Drawing;

namespace ALRIRIO
{
    public static class CustomizableLogicDef
    {

        #region デフォルト値（定数）

        public const int SCALE_DEFAULT          = 100;  // 標準表示時の値
        public const int SCALE_RESET            = 0;

        /// <summary>
        /// An IN/OUT symbol is the 40-wide image plus the 60-wide signal-name area, 40 + 60 = 100,
        /// matching INOUT_SYMBOL_WIDTH; the image height of 20 equals the symbol height.
        /// </summary>
        public const int INOUT_SYMBOL_IMAGE_WIDTH           = 40;
        public const int INOUT_SYMBOL_IMAGE_HEIGHT          = 20;
        public const int INOUT_SYMBOL_SIGNAL_NAME_WIDTH     = 60;
        public const int INOUT_SYMBOL_SIGNAL_NAME_HEIGHT    = 10;
        public const int INOUT_SYMBOL_WIDTH                 = 100;
        public const int INOUT_SYMBOL_HEIGHT                = 20;

        /// <summary>
        /// A logic symbol stacks the 40-high image and the 20-high step-number area, 40 + 20 = 60 =
        /// LOGIC_SYMBOL_HEIGHT, at the image's full width of 100.
        /// </summary>
        public const int LOGIC_SYMBOL_IMAGE_WIDTH                   = 100;
        public const int LOGIC_SYMBOL_IMAGE_HEIGHT                  = 40;
        public const int LOGIC_SYMBOL_IMAGE_Y_CENTER                = 40;
        public const int LOGIC_SYMBOL_STEP_NO_WIDTH                 = 65;
        public const int LOGIC_SYMBOL_STEP_NO_HEIGHT                = 20;
        public const int LOGIC_SYMBOL_WIDTH                         = 100;
        public const int LOGIC_SYMBOL_HEIGHT                        = 60;
        /// <summary>
        /// Adding the 40-high monitor area to the normal 60 gives LOGIC_SYMBOL_MONITORING_HEIGHT of
        /// 100; the caption and value areas split the width as 40 + 60 = 100.
        /// </summary>
        public const int LOGIC_SYMBOL_MONITOR_AREA_HEIGHT           = 40;
        public const int LOGIC_SYMBOL_MONITOR_CAPTION_AREA_WIDTH    = 40;
        public const int LOGIC_SYMBOL_MONITOR_VALUE_AREA_WIDTH      = 60;
        public const int LOGIC_SYMBOL_MONITORING_HEIGHT             = 100;
        public const int LOGIC_SYMBOL_OUTPUT_VALUE_WIDTH            = 35;
        public const int LOGIC_SYMBOL_CONNECTOR_MERGIN_V            = 10;
        /// <summary>
        /// A logic symbol takes at most 3 inputs and defaults to 2 inputs and 1 output.
        /// </summary>
        public const int LOGIC_SYMBOL_IN_MAX                        = 3;
        public const int LOGIC_SYMBOL_IN_DEFAULT                    = 2;
        public const int LOGIC_SYMBOL_OUT_DEFAULT                   = 1;
        public const int LOGIC_SYMBOL_HEIGHT_APPENDIX3              = 20;

        public const int FUNCTION_BLOCK_SYMBOL_STEP_NO_HEIGHT           = 20;
        public const int FUNCTION_BLOCK_SYMBOL_WIDTH                    = 120;
        public const int FUNCTION_BLOCK_SYMBOL_LINE_WIDTH               = 3;
        public const int FUNCTION_BLOCK_SYMBOL_LINE_MERGIN              = 1;
        /// <summary>
        /// The output value area starts at 79 and is 30 wide, so it ends at 109, inside the box's
        /// right edge at 112 and the overall width of 120.
        /// </summary>
        public const int FUNCTION_BLOCK_SYMBOL_BOX_RIGHT                = 112;
        public const int FUNCTION_BLOCK_SYMBOL_BOX_WIDTH                = 101;
        public const int FUNCTION_BLOCK_SYMBOL_OUTPUT_VALUE_WIDTH       = 30;
        public const int FUNCTION_BLOCK_SYMBOL_OUTPUT_VALUE_HEIGHT      = 10;
        public const int FUNCTION_BLOCK_SYMBOL_OUTPUT_VALUE_LEFT        = 79;
        public const int FUNCTION_BLOCK_SYMBOL_NAME_WIDTH               = 50;
        public const int FUNCTION_BLOCK_SYMBOL_CONNECTOR_MERGIN_V       = 10;
        public const int FUNCTION_BLOCK_SYMBOL_CONNECTOR_MERGIN_H       = 8;
        public const int FUNCTION_BLOCK_SYMBOL_CONNECTOR_INTERVAL_V     = 20;
        public const int FUNCTION_BLOCK_SYMBOL_CAPTION_MERGIN_H         = 20;
        public const int FUNCTION_BLOCK_SYMBOL_CAPTION_MERGIN_V         = 8;
        public const int FUNCTION_BLOCK_SYMBOL_CAPTION_TOP              = 28;
        /// <summary>
        /// Both minimum counts are 0, so a block with no inputs or no outputs is within range; the
        /// defaults are 2 inputs and 1 output.
        /// </summary>
        public const int FUNCTION_BLOCK_IN_MIN                          = 0;
        public const int FUNCTION_BLOCK_IN_DEFAULT                      = 2;
        public const int FUNCTION_BLOCK_OUT_MIN                         = 0;
        public const int FUNCTION_BLOCK_IN_OUT_NO_MIN                   = 1;
        public const int FUNCTION_BLOCK_OUT_DEFAULT                     = 1;
        public const int FUNCTION_BLOCK_SYMBOL_DRAWN_CONNECT_MIN        = 2;

        /// <summary>
        /// These width and height pairs match the Size fields below: branch 40x20 and connector
        /// 10x10.
        /// </summary>
        public const int BRANCH_SYMBOL_WIDTH    = 40;
        public const int BRANCH_SYMBOL_HEIGHT   = 20;

        public const int LINE_CONNECTOR_WIDTH   = 10;
        public const int LINE_CONNECTOR_HEIGHT  = 10;

        public const int TOOLBOX_ITEM_WIDTH                     = 70;
        public const int TOOLBOX_ITEM_HEIGHT                    = 40;
        public const int TOOLBOX_FUNCTION_BLOCK_NAME_MERGIN_V   = 3;
        public const int TOOLBOX_FUNCTION_BLOCK_NAME_MERGIN_H   = 7;

        /// <summary>
        /// The {0} placeholder is filled through string.Format.
        /// </summary>
        public const string PROJECT_NAME_DEFAULT_FORMAT = "CstmLogicPrj{0}";
        /// <summary>
        /// Logic version bounds, from 0 up to 9999.
        /// </summary>
        public const int PROJECT_LOGIC_VERSION_HIGH     = 9999;
        public const int PROJECT_LOGIC_VERSION_LOW      = 0;
        public const int PROGRAM_INOUT_NO_MIN           = 1;

        /// <summary>
        /// The -1 values mark an unset ID, index, step number or priority; because STEP_NO_MIN is
        /// 1, -1 can never be a valid step number. ID_DISABLE is a long, unlike the others.
        /// </summary>
        public const long ID_DISABLE                = -1L;
        public const int INDEX_DISABLE              = -1;
        public const int STEP_NO_EMPTY              = -1;
        public const int STEP_NO_MIN                = 1;
        public const int PRIORITY_EMPTY             = -1;
        /// <summary>
        /// An output selection of 0 means none, and valid selections start at 1.
        /// </summary>
        public const int OUTPUT_SELECTION_EMPTY     = 0;
        public const int OUTPUT_SELECTION_MIN       = 1;
        public const int RESERVED_STEP_COUNT_EMPTY  = 0;

        /// <summary>
        /// String signal-type codes; "DA" is the two single codes joined, parallel to
        /// SignalTypes.DigitalAnalog.
        /// </summary>
        public const string SIGNAL_TYPE_DIGITAL         = "D";
        public const string SIGNAL_TYPE_ANALOG          = "A";
        public const string SIGNAL_TYPE_DIGITAL_ANALOG  = "DA";

        /// <summary>
        /// Extensions carry no leading dot; comparison-result and user-function files share "csv",
        /// while the encrypted project and function-block files have their own extensions.
        /// </summary>
        public const string PROJECT_FILE_EXT                    = "cmx";
        public const string FUNCTION_BLOCK_FILE_EXT             = "xml";
        public const string COMPARE_RESULT_FILE_EXT             = "csv";
        public const string USER_FUNCTION_FILE_EXT              = "csv";
        public const string ENCRIPTED_PROJECT_FILE_EXT          = "cml";
        public const string ENCRIPTED_FUNCTION_BLOCK_FILE_EXT   = "dtl";

        /// <summary>
        /// Lock password length bounds, 4 to 12 characters.
        /// </summary>
        public const int LOCK_PASSWORD_LENGTH_MIN = 4;
        public const int LOCK_PASSWORD_LENGTH_MAX = 12;

        #endregion

        #region 列挙型

        ///<summary>編集対象タブページ種別</summary>
        public enum TabPages : ushort
        {
            /// <summary>
            /// Main has the same value as Program, 0x0001, so the two compare equal and cannot be
            /// told apart at run time.
            /// </summary>
            Unknown = 0x0000,

            Program         = 0x0001,   // ロジックタブページ
            FunctionBlock   = 0x0002,   // ファンクションブロック
            Main            = Program,  // メインのロジックタブページ(Programと同じ)
        }

        ///<summary>信号種別</summary>
        public enum SignalTypes : sbyte
        {
            /// <summary>
            /// DigitalAnalog's value 3 equals Digital | Analog (1 | 2), although the enum carries
            /// no Flags attribute.
            /// </summary>
            None            =  0,    // 信号なし
            Digital         =  1,    // デジタル信号
            Analog          =  2,    // アナログ信号
            DigitalAnalog   =  3,    // デジタル信号・アナログ信号
        }


        ///<summary>ブランチタイプ種別</summary>
        public enum BranchTypes : sbyte
        {
            UR  = 0,    // ブランチタイプ：上→右
            DR  = 1,    // ブランチタイプ：下→右
            UDR = 2,    // ブランチタイプ：上下→右
        }

        ///<summary>適合性用データの読み込みタイプ</summary>
        public enum CompareTargets : sbyte
        {
            Inverter    = 0,    // インバータからの読み込み：デバイス比較
            File        = 1,    // ファイルからの読み込み
            Keypad      = 2,    // キーパッドからの読み込み
        }

        ///<summary>コネクタ画像の種別を示します</summary>
        public enum ConnectorImages : sbyte
        {
            /// <summary>
            /// Only four distinct values exist; each color name is an alias of a state, so Gray ==
            /// Normal, Orange == MonitorSelect and so on.
            /// </summary>
            Normal          = 0,    // 通常
            MonitorSelect   = 1,    // 選択中
            TraceSelect     = 2,    // トレース選択中
            Monitoring      = 3,    // 監視中
            Gray            = Normal,           // 通常の色(Normalと同じ)
            Orange          = MonitorSelect,    // 選択中の色(MonitorSelectと同じ)
            Blue            = TraceSelect,      // トレース選択中の色(TraceSelectと同じ)
            Magenta         = Monitoring,       // 監視中の色(Monitoringと同じ)
        }

        ///<summary>ロジックファイルの種別を表します</summary>
        public enum FileTypes : sbyte
        {
            /// <summary>
            /// Project and function-block files each have an encrypted and an unencrypted kind,
            /// numbered 1 to 4, with 0 for a file not yet identified.
            /// </summary>
            Unknown                 = 0,    // 未確認
            EncriptedProject        = 1,    // 暗号化プロジェクト
            NotEncriptedProject     = 2,    // 暗号化されていないプロジェクト
            EncriptedFb             = 3,    // 暗号化ファンクションブロック
            NotEncriptedFb          = 4,    // 暗号化されていないファンクションブロック
        }

        ///<summary>シンボルの入力／出力種別を表します</summary>
        public enum InOutTypes : sbyte
        {
            /// <summary>
            /// The plain In/Out values 0 and 1 are followed by link variants for programs (2, 3)
            /// and for function blocks (4, 5).
            /// </summary>
            In              = 0,    // 入力（IN）
            Out             = 1,    // 出力（OUT）
            LinkProgramIn   = 2,    // プログラム：リンク入力
            LinkProgramOut  = 3,    // プログラム：リンク出力
            LinkFbIn        = 4,    // FB：リンク入力
            LinkFbOut       = 5,    // FB：リンク出力
        }

        ///<summary>言語種別です</summary>
        public enum Languages : sbyte
        {
            ja_jp   = 0,    // 日本語
            en      = 1,    // 英語
        }

        ///<summary>レイアウトの状態を表します</summary>
        public enum LayoutFlags : ushort
        {
            /// <summary>
            /// Only two distinct bits exist, 0x0001 and 0x0002; Dirty and
            /// FunctionCodeAssignSucceeded are second names for them and add no new bits.
            /// </summary>
            Saved       = 0x0001,   // レイアウト情報のメモリ展開完了    
            Assigned    = 0x0002,   // レイアウトを1セル/1信号に固定
            Dirty       = Saved,    // 変更あり(Savedを落とすと変更あり)
            FunctionCodeAssignSucceeded = Assigned, // ファンクションコード割付済み(Assignedと同じ)
        }

        ///<summary>ロック対象の種別を表します</summary>
        public enum LockTargetTypes : sbyte
        {
            Project     = 0,    // プロジェクト
            LocalFb     = 1,    // ローカルFB
            MasterFb    = 2,    // マスタFB
        }

        ///<summary>ツールボックスの選択種別</summary>
        public enum ToolBoxTypes : sbyte
        {
            StepFunction    = 0,    // ステップ機能
            FunctionBlock   = 1,    // ファンクションブロック
        }

        ///<summary>アンドゥで行った操作を示します。</summary>
        public enum UndoOperations : sbyte
        {
            /// <summary>
            /// Nothing is 0, which is also the default value of any uninitialized field of this
            /// enum type.
            /// </summary>
            Nothing = 0,    // なし
            Move = 1,       // 移動
            Add = 2,        // 追加
            Delete = 3,     // 削除
        }

        ///<summary>ファンクションブロックのタイプを表します</summary>
        public enum FbTypes : ushort
        {
            /// <summary>
            /// The values 1, 2, 3, 4 and 8 are not all single bits, since 3 is 1 | 2, so a bit-mask
            /// test would confuse MasterFbCopy with MasterFbTemplate | MasterFbReference.
            /// </summary>
            Unknown          = 0,       // 未確認
            MasterFbTemplate = 1,       // 1: マスターFBの実体を持つ
            MasterFbReference=2,        // 2: 他ファイルのマスターFBの実体を参照している
            MasterFbCopy     =3,        // 3: 他ファイルのマスターFBの複写を持つ
            LocalFbInstance  = 4,       // 4: ローカルFB、ロジック上で使用している
            LocalFbCopy      = 8,       // 8: ローカルFB、他ロジックのローカルFBから複写された
            Paste            = MasterFbCopy,    // 貼り付け(マスターFBの複写として追加する)
        }

        ///<summary>線の端点の種別(線の端子の種別を指す)</summary>
        public static class LinePointKind
        {
            /// <summary>
            /// A line's start point is the connector of kind Connect1.
            /// </summary>
            public const CustomizableLogicLineConnector.Kinds StartPoint = CustomizableLogicLineConnector.Kinds.Connect1;  // 始点
        }
        
        #endregion

        #region その他の定数プロパティ

        /// <summary>
        /// C# allows const only for built-in types and strings, so these Size values are static
        /// readonly; their numbers repeat the integer constants above and must be changed together.
        /// </summary>
        public static readonly Size INOUT_SYMBOL_SIGNAL_NAME_SIZE =     new Size(60, 10);   // 入出力(IN,OUT)の信号名域のサイズ
        public static readonly Size INOUT_SYMBOL_SIZE = new Size(100, 20);  // 入出力(IN,OUT)シンボルのサイズ

        public static readonly Size LOGIC_SYMBOL_STEP_NO_SIZE = new Size(65, 20);  // ステップNo.表示域のサイズ
        public static readonly Size LOGIC_SYMBOL_SIZE = new Size(100, 60);  // ロジック演算シンボルのサイズ
        /// <summary>
        /// 100x100 is LOGIC_SYMBOL_WIDTH by LOGIC_SYMBOL_MONITORING_HEIGHT.
        /// </summary>
        public static readonly Size LOGIC_SYMBOL_MONITORING_SIZE = new Size(100, 100);  // ロジック演算シンボル：モニタ表示時のサイズ
        public static readonly Size LOGIC_SYMBOL_OUTPUT_VALUE_SIZE = new Size(35, 20);  // ロジック演算シンボル：出力値表示域のサイズ

        /// <summary>
        /// The width 120 is FUNCTION_BLOCK_SYMBOL_WIDTH and the height 20 is
        /// FUNCTION_BLOCK_SYMBOL_STEP_NO_HEIGHT.
        /// </summary>
        public static readonly Size FUNCTION_BLOCK_SYMBOL_STEP_NO_SIZE = new Size(120, 20);  // ファンクションブロックのステップNo.表示域のサイズ

        /// <summary>
        /// These are the nine characters Windows forbids in file names; readonly fixes only the
        /// array reference, so its elements can still be overwritten.
        /// </summary>
        public static readonly char[] FUNCTION_BLOCK_NAME_INVALID_CHARS = new char[] { '\\', '/', ':', '?', '"', '<', '>', '|', '*' };  // ファンクションブロックの使用できない文字一覧
        
        public static readonly Size BRANCH_SYMBOL_SIZE = new Size(40, 20);  // 分岐シンボルのサイズ
        
        public static readonly Size LINE_CONNECTOR_SIZE = new Size(10, 10);  // コネクタ画像のサイズ

        public static readonly Size TOOLBOX_ITEM_SIZE = new Size(70, 40);  // ツールボックスアイテムのサイズ

        #endregion
    }
}
