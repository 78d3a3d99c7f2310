/*
 * Holds the settings read from a model ini file: plurality flags, a selectable step list, single
 * function codes, function code groups and special function lists. It also holds compare, trace
 * monitor, execution cycle and user function settings, TP write values and logic version codes.
 * ReadFromFile opens one CIniReadCustom and hands it to every sub-object, then reads the scalar
 * keys itself. Every property is read-only. Until ReadFromFile runs, numbers are 0, flags false,
 * strings empty, and the objects are those created with their fields.
 */
using System.Windows.Forms;

namespace ALRIRIO{
    /// <summary>
	/// カスタマイズロジック起動時、またはカスタマイズロジックKisyuIni.indを書き換えた時に読み込むデータを管理するクラス
	/// </summary>
	public class CustomizableLogicKisyuIni {
        /// <summary>セクション:GENERIC</summary>
        private const string INI_SECTION_GENERIC = "GENERIC";			// セクション:GENERIC

        /// <summary>セクション:CAPACITY</summary>
        private const string INI_SECTION_CAPACITY = "CAPACITY";			// セクション:CAPACITY

        /// <summary>セクション:FACTORY</summary>
        private const string INI_SECTION_FACTORY = "FACTORY";			// セクション:FACTORY

        /// <summary>セクション:INIT</summary>
        private const string INI_SECTION_INIT = "INIT";					// セクション:INIT

        /// <summary>セクション:STARTSTOP</summary>
        private const string INI_SECTION_STARTSTOP = "STARTSTOP";		// セクション:STARTSTOP

        /// <summary>セクション:STEPSELECT</summary>
        private const string INI_SECTION_STEPSELECT = "STEPSELECT";		// セクション:STEPSELECT

        /// <summary>キー:PluralityRead</summary>
        private const string INI_KEY_PLURALITY_READ = "PluralityRead";	// キー:PluralityRead

        /// <summary>キー:PluralityWrite</summary>
        private const string INI_KEY_PLURALITY_WRITE = "PluralityWrite";// キー:PluralityWrite

        /// <summary>列挙項目リスト</summary>
        CustomizableLogicSelectableStepNumList m_stepNumList = new CustomizableLogicSelectableStepNumList();

        /// <summary>ファンクションコード:機種脚図形表示設定機種情報</summary>
        CustomizableLogicFunctionCode m_funcCapacity = new CustomizableLogicFunctionCode();

        /// <summary>ファンクションコード:機種脚枠プログラム工場設定</summary>
        CustomizableLogicFunctionCode m_funcFactory = new CustomizableLogicFunctionCode();

        /// <summary>ファンクションコード:データ初期化</summary>
        CustomizableLogicInitFunctionCode m_funcInit = new CustomizableLogicInitFunctionCode();

        /// <summary>ファンクションコード:RUNの起動元</summary>
        CustomizableLogicStartStopFunctionCode m_funcMode = new CustomizableLogicStartStopFunctionCode();

        /// <summary>ファンクションコードグループ:ステップ情報</summary>
        CustomizableLogicStepFunctionCodeGroup m_funcGroupStep = new CustomizableLogicStepFunctionCodeGroup();

        /// <summary>ファンクションコードグループ:出力情報</summary>
        CustomizableLogicOutputFunctionCodeGroup m_funcGroupOutput = new CustomizableLogicOutputFunctionCodeGroup();

        /// <summary>ファンクションコードグループ:モニタ情報</summary>
        CustomizableLogicMonitorFunctionCodeGroup m_funcGroupMonitor = new CustomizableLogicMonitorFunctionCodeGroup();

        /// <summary>ステップ指定ファンクションコード</summary>
        CustomizableLogicFunctionCode m_funcStepSelect = new CustomizableLogicFunctionCode();

        /// <summary>セクション:TPWRITE</summary>
        private const string INI_SECTION_TPWRITE = "TPWRITE";			// セクション:TPWRITE

        /// <summary>キー:TPu97Value</summary>
        private const string INI_KEY_TPu97VALUE = "TPu97Value";			// キー:TPu97Value

        /// <summary>キー:TPK222Value</summary>
        private const string INI_KEY_TPK222Value = "TPK222Value";		// キー:TPK222Value

        /// <summary>キー:TPK220Value</summary>
        private const string INI_KEY_TPK220Value = "TPK220Value";		// キー:TPK220Value

        /// <summary>キー:AvoidVerify</summary>
        private const string INI_KEY_AVOIDVERIFY = "AvoidVerify";		// キー:AvoidVerify

        /// <summary>キー:SourceHeader</summary>
        private const string INI_KEY_SOURCEHEADER = "SourceHeader";		// キー:SourceHeader

        /// <summary>キー:SourceStartFuncNo</summary>
        private const string INI_KEY_SOURCESTARTFUNCNO = "SourceStartFuncNo";	// キー:SourceStartFuncNo

        /// <summary>キー:SourceEndFuncNo</summary>
        private const string INI_KEY_SOURCEENDFUNCNO = "SourceEndFuncNo";	// キー:SourceEndFuncNo

        /// <summary>キー:DestHeader</summary>
        private const string INI_KEY_DESTHEADER = "DestHeader";			// キー:DestHeader

        /// <summary>キー:DestStartFuncNo</summary>
        private const string INI_KEY_DESTSTARTFUNCNO = "DestStartFuncNo";	// キー:DestStartFuncNo

        /// <summary>キー:DestEndFuncNo</summary>
        private const string INI_KEY_DESTENDFUNCNO = "DestEndFuncNo";	// キー:DestEndFuncNo

        /// <summary>セクション:TPFUNCTION</summary>
        private const string INI_SECTION_TPFUNCTION = "TPFunction";		// セクション:TPFUNCTION

        /// <summary>キー:Initial</summary>
        private const string INI_KEY_TPINITIAL = "Initial";				// キー:Initial

        /// <summary>セクション:TPLOGING</summary>
        private const string INI_SECTION_TPLOGGING = "TPLoging";		// セクション:TPLOGGING

        /// <summary>キー:TPLOGGING</summary>
        private const string INI_KEY_LOGGING = "Logging";				// キー:TPLOGGING

        /// <summary>セクション:LOGIC_VERSION_H</summary>
        private const string INI_SECTION_LOGIC_VERSION_H = "LOGIC_VERSION_H";	// セクション:LOGIC_VERSION_H

        /// <summary>セクション:LOGIC_VERSION_L</summary>
        private const string INI_SECTION_LOGIC_VERSION_L = "LOGIC_VERSION_L";	// セクション:LOGIC_VERSION_L

        /// <summary>PluralityRead</summary>
        bool m_bPluralityRead; 

        /// <summary>PluralityWrite</summary>
        bool m_bPluralityWrite; 

        /// <summary>ファンクションコード:スペシャルファンクション変換マニュアルモード</summary>
        CustomizableLogicSpecialFunctionConversionManualList m_specialFuncConversionManualList = new CustomizableLogicSpecialFunctionConversionManualList();

        /// <summary>ファンクションコード:スペシャルファンクション変換オートモード</summary>
        CustomizableLogicSpecialFunctionConversionAutoList m_specialFuncConversionAutoList = new CustomizableLogicSpecialFunctionConversionAutoList();

        /// <summary>ファンクションコード:スペシャルファンクションインバータ書き込み</summary>
        CustomizableLogicSpecialFunctionCodeWriteList m_specialFuncWriteList = new CustomizableLogicSpecialFunctionCodeWriteList();

        /// <summary>ファンクションコード:スペシャルファンクション切り替えスイッチ</summary>
        CustomizableLogicSpecialFunctionCodeSwitchList m_specialFuncSwitchList = new CustomizableLogicSpecialFunctionCodeSwitchList();

        /// <summary>タブ毎比較設定</summary>
        CustomizableLogicCompareSetting m_compareSetting = new CustomizableLogicCompareSetting();

        /// <summary>トレースモニタ設定</summary>
        CustomizableLogicTraceMonitorSetting m_traceMonitorSetting = new CustomizableLogicTraceMonitorSetting();

        /// <summary>実行周期表示設定</summary>
        CustomizableLogicExecutionCycleDisplaySetting m_executionCycleDisplaySetting = new CustomizableLogicExecutionCycleDisplaySetting();

        /// <summary>ユーザファンクション一時書き込み</summary>
        CustomizableLogicUserFunctionSetting m_userFunctionSetting = new CustomizableLogicUserFunctionSetting();

        /// <summary>キー:IsROMVersion</summary>
        private const string INI_KEY_ISROMVRESION = "IsROMVersion";	// キー:IsROMVersion

        /// <summary>キー:OtherVersion</summary>
        private const string INI_KEY_OTHERVERSION = "OtherVersion";	// キー:OtherVersion

        /// <summary>IsROMVersion</summary>
        bool m_bIsRomVersion;

        /// <summary>OtherVersion</summary>
        int m_nOtherVersion;

        /// <summary>TPu97Value</summary>
        private int m_nTPu97Value;

        /// <summary>TPK222Value</summary>
        private int m_nTPK222Value;

        /// <summary>AvoidVerify</summary>
        private int m_nAvoidVerify;

        /// <summary>SourceHeader</summary>
        private string m_strSourceHeader = "";

        /// <summary>SourceStartFuncNo</summary>
        private int m_nSourceStartFuncNo;

        /// <summary>SourceEndFuncNo</summary>
        private int m_nSourceEndFuncNo;

        /// <summary>DestHeader</summary>
        private string m_strDestHeader = "";

        /// <summary>DestStartFuncNo</summary>
        private int m_nDestStartFuncNo;

        /// <summary>DestEndFuncNo</summary>
        private int m_nDestEndFuncNo;

        /// <summary>TPK220Value</summary>
        private int m_nTPK220Value;

        /// <summary>INIFILE:Initial</summary>
        private string m_strTPInitial = "";

        /// <summary>INIFILE:TPLogging</summary>
        private int m_nTPLogging;

        /// <summary>LogicVersionH</summary>
        private CustomizableLogicFunctionCode m_funcLogicVersionH = new CustomizableLogicFunctionCode();

        /// <summary>LogicVersionL</summary>
        private CustomizableLogicFunctionCode m_funcLogicVersionL = new CustomizableLogicFunctionCode();

        /// <summary>
        /// 列挙項目リスト
        /// </summary>
        public CustomizableLogicSelectableStepNumList StepNumList{
            // Like the other object-valued properties, this returns the instance created with the
            // field. ReadFromFile reads into that instance and never replaces it, so a reference
            // obtained before a reread is the one that gets updated.
            get { return m_stepNumList; }
        }

        /// <summary>
        /// PluralityRead
        /// </summary>
        public bool CanPluralityRead{
            // True only when GENERIC/PluralityRead is exactly 1; a value of 2, or the default 0
            // passed for the key, gives false.
            get {return m_bPluralityRead;}
        }

        /// <summary>
        /// PluralityWrite
        /// </summary>
        public bool CanPluralityWrite{
            // Same rule as CanPluralityRead, applied to GENERIC/PluralityWrite.
            get { return m_bPluralityWrite; }
        }

        /// <summary>
        /// ファンクションコード:機種脚図形表示設定機種情報
        /// </summary>
        public CustomizableLogicFunctionCode CapacityFuncCode{
            // Filled from the CAPACITY section by passing that section name to the shared
            // CustomizableLogicFunctionCode reader.
            get { return m_funcCapacity; }
        }

        /// <summary>
        /// ファンクションコード:機種脚枠プログラム工場設定
        /// </summary>
        public CustomizableLogicFunctionCode FactoryFuncCode{
            // Filled from the FACTORY section with the same CustomizableLogicFunctionCode type as
            // CapacityFuncCode.
            get { return m_funcFactory; }
        }

        /// <summary>
        /// ファンクションコード:データ初期化
        /// </summary>
        public CustomizableLogicInitFunctionCode InitFuncCode{
            // Filled from the INIT section; this one uses its own
            // CustomizableLogicInitFunctionCode type rather than CustomizableLogicFunctionCode.
            get { return m_funcInit; }
        }

        /// <summary>
        /// ファンクションコード:RUNの起動元
        /// </summary>
        public CustomizableLogicStartStopFunctionCode ModeFuncCode{
            // Filled from the STARTSTOP section through CustomizableLogicStartStopFunctionCode.
            get { return m_funcMode; }
        }

        /// <summary>
        /// ファンクションコード:ステップ指定
        /// </summary>
        public CustomizableLogicFunctionCode StepSelectFunctionCode {
            // Filled from the STEPSELECT section with a plain CustomizableLogicFunctionCode.
            get { return m_funcStepSelect; }
        }

        /// <summary>
        /// ファンクションコードグループ:ステップ情報
        /// </summary>
        public CustomizableLogicStepFunctionCodeGroup StepFunctionCodeGroup{
            // The groups receive only the reader, with no section name, so the section each one
            // reads is chosen inside the group class.
            get { return m_funcGroupStep; }
        }

        /// <summary>
        /// ファンクションコードグループ:出力情報
        /// </summary>
        public CustomizableLogicOutputFunctionCodeGroup OutputFunctionCodeGroup{
            get { return m_funcGroupOutput; }
        }

        /// <summary>
        /// ファンクションコードグループ:モニタ情報
        /// </summary>
        public CustomizableLogicMonitorFunctionCodeGroup MonitorFunctionCodeGroup{
            get { return m_funcGroupMonitor; }
        }

        /// <summary>
        /// ファンクションコード:スペシャルファンクション変換マニュアルモード
        /// </summary>
        public CustomizableLogicSpecialFunctionConversionManualList SpecialFuncConversionManualList {
            // Each special function list likewise receives only the reader and picks its own
            // section inside its class.
            get { return m_specialFuncConversionManualList; }
        }

        /// <summary>
        /// ファンクションコード:スペシャルファンクション変換オートモード
        /// </summary>
        public CustomizableLogicSpecialFunctionConversionAutoList SpecialFuncConversionAutoList {
            get { return m_specialFuncConversionAutoList; }
        }

        /// <summary>
        /// ファンクションコード:スペシャルファンクションインバータ書き込み
        /// </summary>
        public CustomizableLogicSpecialFunctionCodeWriteList SpecialFunctionCodeWriteList {
            get { return m_specialFuncWriteList; }
        }

        /// <summary>
        /// ファンクションコード:スペシャルファンクション切り替えスイッチ
        /// </summary>
        public CustomizableLogicSpecialFunctionCodeSwitchList SpecialFunctionCodeSwitchList {
            get { return m_specialFuncSwitchList; }
        }

        /// <summary>
        /// タブ比較設定
        /// </summary>
        public CustomizableLogicCompareSetting CompareSeting {
            // Filled by the compare setting's own ReadFromFile from the shared reader.
            get { return m_compareSetting; }
        }

        /// <summary>
        /// トレースモニタ設定
        /// </summary>
        public CustomizableLogicTraceMonitorSetting TraceMonitorSeting {
            // Filled by its own ReadFromFile from the shared reader; the section it uses is
            // decided in that class.
            get { return m_traceMonitorSetting; }
        }

        /// <summary>
        /// 実行周期設定
        /// </summary>
        public CustomizableLogicExecutionCycleDisplaySetting ExecutionCycleDisplaySetting {
            // Read in the same way, from the shared reader, by the execution cycle setting's own
            // ReadFromFile.
            get { return m_executionCycleDisplaySetting; }
        }

        /// <summary>
        /// ユーザファンクション一時書き込み
        /// </summary>
        public CustomizableLogicUserFunctionSetting UserFunctionSetting {
            // Read by the user function setting's own ReadFromFile after the execution cycle
            // setting.
            get { return m_userFunctionSetting; }
        }

        /// <summary>
        /// IsROMVersion
        /// </summary>
        public bool IsROMVersion{
            // True only when key IsROMVersion in section STEPNUM equals 1; any other number gives
            // false.
            get { return m_bIsRomVersion; }
        }

        /// <summary>
        /// OtherVersion
        /// </summary>
        public int OtherVersion{
            // Read as a plain int from section STEPNUM, with 0 passed as the default.
            get { return m_nOtherVersion; }
        }

        /// <summary>
        /// TPu97Value
        /// </summary>
        public int TPu97Value{
            // Read from section TPWRITE with 0 passed as the default; the same holds for
            // TPK222Value, TPK220Value and AvoidVerify.
            get { return m_nTPu97Value; }
        }

        /// <summary>
        /// TPK222Value
        /// </summary>
        public int TPK222Value{
            get { return m_nTPK222Value; }
        }

        /// <summary>
        /// AvoidVerify
        /// </summary>
        public int AvoidVerify{
            get { return m_nAvoidVerify; }
        }

        /// <summary>
        /// SourceHeader
        /// </summary>
        public string SourceHeader{
            // Read from TPWRITE through GetIniString; unlike the numeric keys, no default value is
            // passed.
            get { return m_strSourceHeader; }
        }

        /// <summary>
        /// SourceStartFuncNo
        /// </summary>
        public int SourceStartFuncNo {
            // Start and end numbers are plain ints; nothing here requires the start to be at or
            // below the end.
            get { return m_nSourceStartFuncNo; }
        }

        /// <summary>
        /// SourceEndFuncNo
        /// </summary>
        public int SourceEndFuncNo{
            // The default passed for this key is 69, while DestEndFuncNo gets 0. So with neither
            // key present, the source range is 0..69 and the destination range 0..0.
            get { return m_nSourceEndFuncNo; }
        }

        /// <summary>
        /// DestHeader
        /// </summary>
        public string DestHeader{
            // Read from TPWRITE in the same way as SourceHeader, with no default passed.
            get { return m_strDestHeader; }
        }

        /// <summary>
        /// DestStartFuncNo
        /// </summary>
        public int DestStartFuncNo {
            // Read from TPWRITE with 0 passed as the default, like SourceStartFuncNo.
            get { return m_nDestStartFuncNo; }
        }

        /// <summary>
        /// DestEndFuncNo
        /// </summary>
        public int DestEndFuncNo{
            get { return m_nDestEndFuncNo; }
        }

        /// <summary>
        /// TPK220Value
        /// </summary>
        public int TPK220Value{
            get { return m_nTPK220Value; }
        }

        /// <summary>
        /// INIFILE:Initial
        /// </summary>
        public string TPInitial{
            // Read from the Initial key of section TPFunction.
            get{ return m_strTPInitial;}
        }

        /// <summary>
        /// INIFILE:TPLogging
        /// </summary>
        public bool TPLogging {
            // Any nonzero value counts as on: 1 or 2 give true, and only 0 gives false.
            get { return (0==m_nTPLogging)?false:true; }
        }

        /// <summary>
        /// LogicVersionHFC
        /// </summary>
        public CustomizableLogicFunctionCode LogicVersionHFuncCode {
            // Filled from section LOGIC_VERSION_H with a plain CustomizableLogicFunctionCode.
            get { return m_funcLogicVersionH; }
        }

        /// <summary>
        /// LogicVersionLFC
        /// </summary>
        public CustomizableLogicFunctionCode LogicVersionLFuncCode {
            // Filled from section LOGIC_VERSION_L, the counterpart of LogicVersionHFuncCode.
            get { return m_funcLogicVersionL; }
        }

        /// <summary>
        /// ファイルから読み込む
        /// </summary>
        /// <param name="strFilePath">ファイルパス</param>
        public void ReadFromFile(string strFilePath) {
            // One reader serves every step below, and none of the steps passes a value read
            // earlier into a later one. Calling ReadFromFile again rereads every field from the
            // given path.
            CIniReadCustom reader = new CIniReadCustom(strFilePath);
            // Parsed with 0 as the default, so only an explicit 1 enables each flag.
            m_bPluralityRead = (1 == reader.GetIniInt(INI_SECTION_GENERIC, INI_KEY_PLURALITY_READ, 0));
            m_bPluralityWrite = (1 == reader.GetIniInt(INI_SECTION_GENERIC, INI_KEY_PLURALITY_WRITE, 0));

            // The step list takes the whole reader and locates its entries itself.
            m_stepNumList.ReadFromFile(reader);

            // The same CustomizableLogicFunctionCode type is reused for CAPACITY, FACTORY,
            // STEPSELECT and the two logic version sections; only the section name passed differs.
            m_funcCapacity.ReadFromFile(reader, INI_SECTION_CAPACITY);
            m_funcFactory.ReadFromFile(reader, INI_SECTION_FACTORY);
            m_funcInit.ReadFromFile(reader, INI_SECTION_INIT);
            m_funcMode.ReadFromFile(reader, INI_SECTION_STARTSTOP);
            m_funcStepSelect.ReadFromFile(reader, INI_SECTION_STEPSELECT);
            // The three groups, unlike the single codes above, get no section name.
            m_funcGroupStep.ReadFromFile(reader);
            m_funcGroupOutput.ReadFromFile(reader);
            m_funcGroupMonitor.ReadFromFile(reader);

            // スペシャルファンクション変換:マニュアルモード
            m_specialFuncConversionManualList.ReadFromFile(reader);

            // スペシャルファンクション変換:オートモード
            m_specialFuncConversionAutoList.ReadFromFile(reader);

            // スペシャルファンクション変換:インバータ書き込み
            m_specialFuncWriteList.ReadFromFile(reader);

            // スペシャルファンクション変換:切り替えスイッチ
            m_specialFuncSwitchList.ReadFromFile(reader);

            // タブ比較設定
            m_compareSetting.ReadFromFile(reader);

            // トレースモニタ設定
            m_traceMonitorSetting.ReadFromFile(reader);

            // 実行周期
            m_executionCycleDisplaySetting.ReadFromFile(reader);

            // The scalar keys that follow are read after every sub-object and stored directly in
            // the fields behind the properties.
            m_userFunctionSetting.ReadFromFile(reader);

            // キー:IsROMVersion
            m_bIsRomVersion = (1 == reader.GetIniInt("STEPNUM", INI_KEY_ISROMVRESION, 0));	// キー:IsROMVersion

            // キー:OtherVersion
            m_nOtherVersion = reader.GetIniInt("STEPNUM", INI_KEY_OTHERVERSION, 0);	// キー:OtherVersion

            // セクション:TPWRITE
            // キー:TPu97Value
            m_nTPu97Value = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_TPu97VALUE, 0);	// キー:TPu97Value
            // キー:TPK222Value
            m_nTPK222Value = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_TPK222Value, 0);	// キー:TPK222Value
            // キー:TPK220Value
            m_nTPK220Value = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_TPK220Value, 0);	// キー:TPK220Value
            // キー:AvoidVerify
            m_nAvoidVerify = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_AVOIDVERIFY, 0);	// キー:AvoidVerify
            // キー:SourceHeader
            m_strSourceHeader = reader.GetIniString(INI_SECTION_TPWRITE, INI_KEY_SOURCEHEADER);	// キー:SourceHeader
            // キー:SourceStartFuncNo
            m_nSourceStartFuncNo = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_SOURCESTARTFUNCNO, 0);	// キー:SourceStartFuncNo
            // キー:SourceEndFuncNo
            m_nSourceEndFuncNo = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_SOURCEENDFUNCNO, 69);	// キー:SourceEndFuncNo
            // キー:DestHeader
            m_strDestHeader = reader.GetIniString(INI_SECTION_TPWRITE, INI_KEY_DESTHEADER);	// キー:DestHeader
            // キー:DestStartFuncNo
            m_nDestStartFuncNo = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_DESTSTARTFUNCNO, 0);	// キー:DestStartFuncNo
            // キー:DestEndFuncNo
            m_nDestEndFuncNo = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_DESTENDFUNCNO, 0);	// キー:DestEndFuncNo

            // セクション:TPFUNCTION
            // キー:Initial
            m_strTPInitial = reader.GetIniString(INI_SECTION_TPFUNCTION, INI_KEY_TPINITIAL);	// キー:Initial

            // セクション:TPLOGGING
            // キー:Initial
            m_nTPLogging = reader.GetIniInt(INI_SECTION_TPLOGGING, INI_KEY_TPINITIAL, 0);			// キー:Initial

            // セクション:LOGIC_VERSION_H
            m_funcLogicVersionH.ReadFromFile(reader, INI_SECTION_LOGIC_VERSION_H); // セクション:LOGIC_VERSION_H

            // セクション:LOGIC_VERSION_L
            m_funcLogicVersionL.ReadFromFile(reader, INI_SECTION_LOGIC_VERSION_L); // セクション:LOGIC_VERSION_L
        }
    }
}
