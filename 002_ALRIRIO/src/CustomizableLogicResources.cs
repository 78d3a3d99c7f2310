#pragma warning disable 1591

namespace ALRIRIO {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CustomizableLogicResources {
        
        /// <summary>
        /// The one ResourceManager shared by all lookups. It stays null until the ResourceManager
        /// getter first runs; after that this class never resets it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Optional culture passed to every GetString and GetObject call. It is null by default,
        /// and then ResourceManager uses the calling thread's CurrentUICulture, so the language
        /// follows the thread unless Culture is set.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor does nothing and every member is static, so no instance is ever needed.
        /// The attribute keeps code analysis from reporting the constructor as uncalled.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CustomizableLogicResources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation: the manager is built only when a resource is first asked for, so
                // loading the class does no resource work.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the manifest name of the embedded resources in this
                    // assembly. A mismatch does not fail here; it shows up as
                    // MissingManifestResourceException on the first GetString or GetObject that
                    // finds nothing for any culture.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ALRIRIO.CustomizableLogicResources", typeof(CustomizableLogicResources).Assembly);
                    // The field gets the manager only after it is fully constructed. Later reads
                    // see a non-null reference and skip construction.
                    resourceMan = temp;
                }
                // After the first call, every property reuses this same instance and the resource
                // sets it has already loaded, so repeated lookups do not reload the resources from
                // the assembly.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、
        ///   すべての検索リソースの現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns whatever was last set, which may be null. Null means lookups follow the
                // thread's UI culture, not a fixed one.
                return resourceCulture;
            }
            set {
                // Affects only lookups made after this assignment. Strings and bitmaps that
                // callers already fetched keep their old language. Assigning null brings back the
                // thread-culture behaviour for every property at once.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every string property below follows this pattern: the key literal equals the property
        /// name, the lookup runs on each read, and the result is the text stored for the nearest
        /// matching culture.
        /// </summary>
        internal static string ArgumentException_NotComparisonModel {
            get {
                // When no culture level holds this key, GetString returns null rather than
                // throwing. Callers that format or concatenate the result then meet that null.
                // Culture fallback, for example with culture ja-JP: the ja-JP resources are tried
                // first, then ja, then the neutral resources in this assembly.
                return ResourceManager.GetString("ArgumentException_NotComparisonModel", resourceCulture);
            }
        }
        
        internal static string ArgumentException_NotComparisonNull {
            get {
                // Lookup is case-sensitive, because this class does not set
                // ResourceManager.IgnoreCase. The literal must match the resource entry's casing
                // exactly.
                return ResourceManager.GetString("ArgumentException_NotComparisonNull", resourceCulture);
            }
        }
        
        internal static string ArgumentException_NotNull {
            get {
                // Each read repeats the dictionary lookup. A caller that needs this text many
                // times, for example in a loop, gets the same string each time unless Culture
                // changes in between.
                return ResourceManager.GetString("ArgumentException_NotNull", resourceCulture);
            }
        }
        
        internal static string Assign_AutomaticAssignmentStart {
            get {
                // Assign_ entries start here. They are grouped only by name prefix; the getters
                // share nothing except the manager and the culture field.
                return ResourceManager.GetString("Assign_AutomaticAssignmentStart", resourceCulture);
            }
        }
        
        internal static string Assign_DataGrid_AssignType {
            get {
                // The Assign_DataGrid_ getters each return independent text. Nothing here ties
                // them to particular grid columns or fixes their order; whoever reads them decides
                // that.
                return ResourceManager.GetString("Assign_DataGrid_AssignType", resourceCulture);
            }
        }
        
        internal static string Assign_DataGrid_Fixed {
            get {
                return ResourceManager.GetString("Assign_DataGrid_Fixed", resourceCulture);
            }
        }
        
        internal static string Assign_DataGrid_Name {
            get {
                return ResourceManager.GetString("Assign_DataGrid_Name", resourceCulture);
            }
        }
        
        internal static string Assign_DataGrid_No {
            get {
                return ResourceManager.GetString("Assign_DataGrid_No", resourceCulture);
            }
        }
        
        internal static string Assign_DataGrid_Priority {
            get {
                return ResourceManager.GetString("Assign_DataGrid_Priority", resourceCulture);
            }
        }
        
        internal static string Assign_DataGrid_ReservedStepCount {
            get {
                return ResourceManager.GetString("Assign_DataGrid_ReservedStepCount", resourceCulture);
            }
        }
        
        internal static string Assign_DataGrid_StepNoAuto {
            get {
                // The three StepNo keys (Auto, Default, User) are separate resource entries. Each
                // must exist on its own, or its getter returns null.
                return ResourceManager.GetString("Assign_DataGrid_StepNoAuto", resourceCulture);
            }
        }
        
        internal static string Assign_DataGrid_StepNoDefault {
            get {
                return ResourceManager.GetString("Assign_DataGrid_StepNoDefault", resourceCulture);
            }
        }
        
        internal static string Assign_DataGrid_StepNoUser {
            get {
                return ResourceManager.GetString("Assign_DataGrid_StepNoUser", resourceCulture);
            }
        }
        
        internal static string Assign_DataGrid_Type {
            get {
                return ResourceManager.GetString("Assign_DataGrid_Type", resourceCulture);
            }
        }
        
        internal static string Assign_FormCancel {
            get {
                return ResourceManager.GetString("Assign_FormCancel", resourceCulture);
            }
        }
        
        internal static string Assign_InputSignal {
            get {
                return ResourceManager.GetString("Assign_InputSignal", resourceCulture);
            }
        }
        
        internal static string Assign_InputTerminal {
            get {
                return ResourceManager.GetString("Assign_InputTerminal", resourceCulture);
            }
        }
        
        internal static string Assign_LayoutRead {
            get {
                return ResourceManager.GetString("Assign_LayoutRead", resourceCulture);
            }
        }
        
        internal static string Assign_NoSetting_ErrorNegativeNum {
            get {
                // ErrorNegativeNum and ErrorNegativeNumAndZero are distinct keys. Choosing which
                // message fits a given value is left to the caller, because this getter only
                // returns text.
                return ResourceManager.GetString("Assign_NoSetting_ErrorNegativeNum", resourceCulture);
            }
        }
        
        internal static string Assign_NoSetting_ErrorNegativeNumAndZero {
            get {
                return ResourceManager.GetString("Assign_NoSetting_ErrorNegativeNumAndZero", resourceCulture);
            }
        }
        
        internal static string Assign_OutputSignal {
            get {
                return ResourceManager.GetString("Assign_OutputSignal", resourceCulture);
            }
        }
        
        internal static string Assign_OutputTerminal {
            get {
                return ResourceManager.GetString("Assign_OutputTerminal", resourceCulture);
            }
        }
        
        internal static string Assign_StepCountFormat_Plural {
            get {
                // The Plural and Single entries are looked up separately. Picking one by count,
                // for example Single for 1 and Plural for 2 or more, is the caller's job; this
                // getter applies no count logic.
                return ResourceManager.GetString("Assign_StepCountFormat_Plural", resourceCulture);
            }
        }
        
        internal static string Assign_StepCountFormat_Single {
            get {
                return ResourceManager.GetString("Assign_StepCountFormat_Single", resourceCulture);
            }
        }
        
        internal static string Assign_StepNo {
            get {
                return ResourceManager.GetString("Assign_StepNo", resourceCulture);
            }
        }
        
        internal static string Assign_StepNosetting_ErrorNegativeNum {
            get {
                return ResourceManager.GetString("Assign_StepNosetting_ErrorNegativeNum", resourceCulture);
            }
        }
        
        internal static string Assign_StepNosetting_ErrorNotFind {
            get {
                // ErrorNotFind and ErrorNotFound are two different keys, and each resolves only to
                // its own entry. The key literal must keep the property's exact spelling for the
                // lookup to succeed.
                return ResourceManager.GetString("Assign_StepNosetting_ErrorNotFind", resourceCulture);
            }
        }
        
        internal static string Assign_StepNosetting_ErrorNotFound {
            get {
                return ResourceManager.GetString("Assign_StepNosetting_ErrorNotFound", resourceCulture);
            }
        }
        
        internal static string Assign_StepNosetting_ErrorNotOverlap {
            get {
                return ResourceManager.GetString("Assign_StepNosetting_ErrorNotOverlap", resourceCulture);
            }
        }
        
        internal static string Assign_StepNosetting_ErrorOnlyPositiveint {
            get {
                return ResourceManager.GetString("Assign_StepNosetting_ErrorOnlyPositiveint", resourceCulture);
            }
        }
        
        internal static string Assign_StepNosetting_ErrorZero {
            get {
                return ResourceManager.GetString("Assign_StepNosetting_ErrorZero", resourceCulture);
            }
        }
        
        internal static string Assign_StepNosetting_StepNoStatus {
            get {
                return ResourceManager.GetString("Assign_StepNosetting_StepNoStatus", resourceCulture);
            }
        }
        
        internal static string Assign_window_name {
            get {
                // The key literal keeps the property name's mixed casing. Because lookup is
                // case-sensitive, the resource entry must use the same casing.
                return ResourceManager.GetString("Assign_window_name", resourceCulture);
            }
        }
        
        internal static string AssignFunctionCode_CheckError {
            get {
                // AssignFunctionCode_ getters begin here. They use the same GetString pattern,
                // with the same null result for a missing key.
                return ResourceManager.GetString("AssignFunctionCode_CheckError", resourceCulture);
            }
        }
        
        internal static string AssignFunctionCode_End {
            get {
                return ResourceManager.GetString("AssignFunctionCode_End", resourceCulture);
            }
        }
        
        internal static string AssignFunctionCode_Error {
            get {
                return ResourceManager.GetString("AssignFunctionCode_Error", resourceCulture);
            }
        }
        
        internal static string AssignFunctionCode_Error_Check {
            get {
                return ResourceManager.GetString("AssignFunctionCode_Error_Check", resourceCulture);
            }
        }
        
        internal static string AssignFunctionCode_Error_StepNo {
            get {
                return ResourceManager.GetString("AssignFunctionCode_Error_StepNo", resourceCulture);
            }
        }
        
        internal static string AssignFunctionCode_Kisyu_Unknown {
            get {
                // The key keeps the property's own wording. Renaming the property without renaming
                // the resource entry, or the reverse, makes this getter return null.
                return ResourceManager.GetString("AssignFunctionCode_Kisyu_Unknown", resourceCulture);
            }
        }
        
        internal static string AssignFunctionCode_SelectNormalOpen {
            get {
                return ResourceManager.GetString("AssignFunctionCode_SelectNormalOpen", resourceCulture);
            }
        }
        
        internal static string AssignFunctionCode_Start {
            get {
                return ResourceManager.GetString("AssignFunctionCode_Start", resourceCulture);
            }
        }
        
        internal static string AssignFunctionCode_Step {
            get {
                return ResourceManager.GetString("AssignFunctionCode_Step", resourceCulture);
            }
        }
        
        internal static string AssignFunctionCode_StepNoNotAssigned {
            get {
                return ResourceManager.GetString("AssignFunctionCode_StepNoNotAssigned", resourceCulture);
            }
        }
        
        internal static string Blank_Asterisk {
            get {
                // The value is returned exactly as stored, with no trimming or substitution.
                return ResourceManager.GetString("Blank_Asterisk", resourceCulture);
            }
        }
        
        internal static string Clipboard_CannotPaste_Locked {
            get {
                // Returns text only. Any decision about whether pasting is allowed is made by the
                // caller, not by this getter.
                return ResourceManager.GetString("Clipboard_CannotPaste_Locked", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Close {
            // Bitmap properties follow this pattern: GetObject fetches the stored object for the
            // chosen culture, then it is cast to Bitmap.
            get {
                // GetObject is used instead of GetString because the entry is not a string.
                // Calling GetString on a non-string resource throws InvalidOperationException.
                object obj = ResourceManager.GetObject("Close", resourceCulture);
                // If the key is absent at every culture level, obj is null, and casting null to
                // Bitmap gives null rather than an exception. If the entry holds some other type,
                // the cast throws InvalidCastException.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Comment {
            get {
                // Image lookups honour the same Culture override as strings, so a satellite
                // assembly may supply a different image for a given culture.
                object obj = ResourceManager.GetObject("Comment", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Common_CannotUseChar_Format {
            get {
                // Names ending in _Format return the stored text as is. Any placeholders in it are
                // filled by the caller, not here.
                return ResourceManager.GetString("Common_CannotUseChar_Format", resourceCulture);
            }
        }
        
        internal static string Common_DeleteConfirm_Format {
            get {
                return ResourceManager.GetString("Common_DeleteConfirm_Format", resourceCulture);
            }
        }
        
        internal static string Common_FunctionCode_ReadFailed {
            get {
                // Common_FunctionCode_ getters come in read and write pairs. Each entry is looked
                // up independently, so one side can be present while the other is missing.
                return ResourceManager.GetString("Common_FunctionCode_ReadFailed", resourceCulture);
            }
        }
        
        internal static string Common_FunctionCode_ReadSucceeded {
            get {
                return ResourceManager.GetString("Common_FunctionCode_ReadSucceeded", resourceCulture);
            }
        }
        
        internal static string Common_FunctionCode_WriteFailed {
            get {
                return ResourceManager.GetString("Common_FunctionCode_WriteFailed", resourceCulture);
            }
        }
        
        internal static string Common_FunctionCode_WriteSucceeded {
            get {
                return ResourceManager.GetString("Common_FunctionCode_WriteSucceeded", resourceCulture);
            }
        }
        
        internal static string Common_RangeOver_Format {
            get {
                // Common_RangeOver_Format and Common_RangeOverWithName_Format are separate
                // entries. A caller switching between them must supply whatever arguments each
                // stored text expects.
                return ResourceManager.GetString("Common_RangeOver_Format", resourceCulture);
            }
        }
        
        internal static string Common_RangeOverWithName_Format {
            get {
                return ResourceManager.GetString("Common_RangeOverWithName_Format", resourceCulture);
            }
        }
        
        internal static string Common_ReadFailed {
            get {
                return ResourceManager.GetString("Common_ReadFailed", resourceCulture);
            }
        }
        
        internal static string Common_Save_ForLockingProject {
            get {
                return ResourceManager.GetString("Common_Save_ForLockingProject", resourceCulture);
            }
        }
        
        internal static string Common_SaveChange_Format {
            get {
                // Common_SaveChange_Format, Common_SaveChange_Format_Locked and
                // Common_SaveChange_Format2 are three independent keys. None of them falls back to
                // another when it is missing.
                return ResourceManager.GetString("Common_SaveChange_Format", resourceCulture);
            }
        }
        
        internal static string Common_SaveChange_Format_Locked {
            get {
                return ResourceManager.GetString("Common_SaveChange_Format_Locked", resourceCulture);
            }
        }
        
        internal static string Common_SaveChange_Format2 {
            get {
                return ResourceManager.GetString("Common_SaveChange_Format2", resourceCulture);
            }
        }
        
        internal static string Common_Stop_Confirm {
            get {
                return ResourceManager.GetString("Common_Stop_Confirm", resourceCulture);
            }
        }
        
        internal static string Common_StringLengthOver_Format {
            get {
                return ResourceManager.GetString("Common_StringLengthOver_Format", resourceCulture);
            }
        }
        
        internal static string Common_WriteFailed {
            get {
                return ResourceManager.GetString("Common_WriteFailed", resourceCulture);
            }
        }
        
        internal static string Communicating_AnyForms {
            get {
                // The Communicating_ getters read from the same manager as everything else. The
                // string returned depends only on the key and the culture, not on any state in
                // this class.
                return ResourceManager.GetString("Communicating_AnyForms", resourceCulture);
            }
        }
        
        internal static string Communicating_CustomizableLogic {
            get {
                return ResourceManager.GetString("Communicating_CustomizableLogic", resourceCulture);
            }
        }
        
        internal static string Communicating_CustomizableLogic2 {
            get {
                // The trailing digit is part of the key literal. Communicating_CustomizableLogic
                // and Communicating_CustomizableLogic2 are unrelated lookups as far as this class
                // is concerned.
                return ResourceManager.GetString("Communicating_CustomizableLogic2", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Compare {
            get {
                // This bitmap shares its key prefix with the Compare_ strings below, but GetObject
                // and GetString read different entries, so each must exist separately.
                object obj = ResourceManager.GetObject("Compare", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Compare_Cancel {
            get {
                return ResourceManager.GetString("Compare_Cancel", resourceCulture);
            }
        }
        
        internal static string Compare_DestinationLocked {
            get {
                return ResourceManager.GetString("Compare_DestinationLocked", resourceCulture);
            }
        }
        
        internal static string Compare_Difference_Format {
            get {
                return ResourceManager.GetString("Compare_Difference_Format", resourceCulture);
            }
        }
        
        internal static string Compare_Equal_Format {
            get {
                return ResourceManager.GetString("Compare_Equal_Format", resourceCulture);
            }
        }
        
        internal static string Compare_ExecuteTime_Format {
            get {
                return ResourceManager.GetString("Compare_ExecuteTime_Format", resourceCulture);
            }
        }
        
        internal static string Compare_FuncCode_PwLocked {
            get {
                return ResourceManager.GetString("Compare_FuncCode_PwLocked", resourceCulture);
            }
        }
        
        internal static string Compare_Locked {
            get {
                return ResourceManager.GetString("Compare_Locked", resourceCulture);
            }
        }
        
        internal static string Compare_NotAssigned {
            get {
                return ResourceManager.GetString("Compare_NotAssigned", resourceCulture);
            }
        }
        
        internal static string Compare_ReadFromInverter_Failed {
            // The _TP variant that follows is looked up independently of this getter. Each of the
            // pair must be present in the resources to return text.
            get {
                return ResourceManager.GetString("Compare_ReadFromInverter_Failed", resourceCulture);
            }
        }
        
        internal static string Compare_ReadFromInverter_Failed_TP {
            get {
                return ResourceManager.GetString("Compare_ReadFromInverter_Failed_TP", resourceCulture);
            }
        }
        
        internal static string Compare_ResultDeference_Any_Format {
            get {
                // Compare_ResultDeference_Any_Format and Compare_ResultDeference_One_Format are
                // separate keys. Choosing one by how many differences there are is left to the
                // caller.
                return ResourceManager.GetString("Compare_ResultDeference_Any_Format", resourceCulture);
            }
        }
        
        internal static string Compare_ResultDeference_One_Format {
            get {
                return ResourceManager.GetString("Compare_ResultDeference_One_Format", resourceCulture);
            }
        }
        
        internal static string Compare_ResultEqual {
            get {
                return ResourceManager.GetString("Compare_ResultEqual", resourceCulture);
            }
        }
        
        internal static string Compare_Start_Format {
            get {
                return ResourceManager.GetString("Compare_Start_Format", resourceCulture);
            }
        }
        
        internal static string Compare_TargetName_Format {
            get {
                return ResourceManager.GetString("Compare_TargetName_Format", resourceCulture);
            }
        }
        
        internal static string Compare_TP {
            get {
                return ResourceManager.GetString("Compare_TP", resourceCulture);
            }
        }
        
        internal static string Compare_Unused {
            get {
                return ResourceManager.GetString("Compare_Unused", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap CompareResult {
            // Bitmap lookup as above: a missing entry yields null, which a caller assigning it to
            // an image property receives unchanged.
            get {
                object obj = ResourceManager.GetObject("CompareResult", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CompareResultFile_Column_Destination {
            get {
                // CompareResultFile_ getters return column, header and name text. They keep no
                // memory of earlier calls and impose no order in which they must be read.
                return ResourceManager.GetString("CompareResultFile_Column_Destination", resourceCulture);
            }
        }
        
        internal static string CompareResultFile_Column_FuncCode {
            get {
                return ResourceManager.GetString("CompareResultFile_Column_FuncCode", resourceCulture);
            }
        }
        
        internal static string CompareResultFile_Column_Source {
            get {
                return ResourceManager.GetString("CompareResultFile_Column_Source", resourceCulture);
            }
        }
        
        internal static string CompareResultFile_DefaultName_Format {
            get {
                return ResourceManager.GetString("CompareResultFile_DefaultName_Format", resourceCulture);
            }
        }
        
        internal static string CompareResultFile_Filter_Format {
            get {
                return ResourceManager.GetString("CompareResultFile_Filter_Format", resourceCulture);
            }
        }
        
        internal static string CompareResultFile_Header_DateTime {
            get {
                return ResourceManager.GetString("CompareResultFile_Header_DateTime", resourceCulture);
            }
        }
        
        internal static string CompareResultFile_Header_Destination {
            get {
                return ResourceManager.GetString("CompareResultFile_Header_Destination", resourceCulture);
            }
        }
        
        internal static string CompareResultFile_Header_Result {
            get {
                return ResourceManager.GetString("CompareResultFile_Header_Result", resourceCulture);
            }
        }
        
        internal static string CompareResultFile_Header_Source {
            get {
                return ResourceManager.GetString("CompareResultFile_Header_Source", resourceCulture);
            }
        }
        
        internal static string CompareResultFile_TimeFormat {
            // A value such as a date or time pattern is returned as stored. Applying it to a value
            // happens in the caller, under whatever culture the caller uses.
            get {
                return ResourceManager.GetString("CompareResultFile_TimeFormat", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap CompareToFile {
            get {
                object obj = ResourceManager.GetObject("CompareToFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CompareToInverter {
            get {
                object obj = ResourceManager.GetObject("CompareToInverter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap connecter_connected_noselect {
            get {
                object obj = ResourceManager.GetObject("connecter_connected_noselect", resourceCulture);
                // The four connecter_ images are four separate resource entries. The connected and
                // selected state they are named for is not tracked here; the caller picks which
                // getter to read.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap connecter_connected_selected {
            get {
                object obj = ResourceManager.GetObject("connecter_connected_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap connecter_noconnect_noselect {
            get {
                object obj = ResourceManager.GetObject("connecter_noconnect_noselect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap connecter_noconnect_selected {
            get {
                object obj = ResourceManager.GetObject("connecter_noconnect_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ConnectLineIcon {
            get {
                object obj = ResourceManager.GetObject("ConnectLineIcon", resourceCulture);
                // ConnectLineIcon, connectlineicon_connected and ConnectLineIcon_Err differ in
                // casing and suffix. Lookup is case-sensitive, so each literal must match its
                // resource entry exactly.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap connectlineicon_connected {
            get {
                object obj = ResourceManager.GetObject("connectlineicon_connected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ConnectLineIcon_Err {
            get {
                object obj = ResourceManager.GetObject("ConnectLineIcon_Err", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Debug {
            get {
                object obj = ResourceManager.GetObject("Debug", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Debug_Canvas_ChangeFlag {
            get {
                // The Debug_ strings are ordinary resources. No build configuration or flag in
                // this class limits when they can be read.
                return ResourceManager.GetString("Debug_Canvas_ChangeFlag", resourceCulture);
            }
        }
        
        internal static string Debug_MasterFbOpen {
            get {
                return ResourceManager.GetString("Debug_MasterFbOpen", resourceCulture);
            }
        }
        
        internal static string Debug_MasterFbSave {
            get {
                return ResourceManager.GetString("Debug_MasterFbSave", resourceCulture);
            }
        }
        
        internal static string Debug_ProjectTree_ChangeFlag {
            get {
                return ResourceManager.GetString("Debug_ProjectTree_ChangeFlag", resourceCulture);
            }
        }
        
        internal static string Dialog_Property {
            get {
                return ResourceManager.GetString("Dialog_Property", resourceCulture);
            }
        }
        
        internal static string DisplayScale_Format {
            get {
                return ResourceManager.GetString("DisplayScale_Format", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Error {
            get {
                // Bitmap and string resources share one key namespace within the resource set.
                // Error here is an image key, distinct from any string key with a similar prefix.
                object obj = ResourceManager.GetObject("Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ExecutionCycle_Unknown {
            get {
                return ResourceManager.GetString("ExecutionCycle_Unknown", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap FbSymbolLocked {
            get {
                object obj = ResourceManager.GetObject("FbSymbolLocked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string FileOpen_TargetUsed_Format {
            get {
                // FileOpen_TargetUsed_Format and FileSave_TargetUsed_Format are separate keys,
                // each resolved on its own.
                return ResourceManager.GetString("FileOpen_TargetUsed_Format", resourceCulture);
            }
        }
        
        internal static string FileSave_TargetUsed_Format {
            get {
                return ResourceManager.GetString("FileSave_TargetUsed_Format", resourceCulture);
            }
        }
        
        internal static string FlagName_Assigned {
            get {
                return ResourceManager.GetString("FlagName_Assigned", resourceCulture);
            }
        }
        
        internal static string FlagName_Saved {
            get {
                return ResourceManager.GetString("FlagName_Saved", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Folder {
            get {
                object obj = ResourceManager.GetObject("Folder", resourceCulture);
                // Folder, FolderLocked and FolderOpen are three independent image lookups. Which
                // one to show is decided by the caller.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FolderLocked {
            get {
                object obj = ResourceManager.GetObject("FolderLocked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FolderOpen {
            get {
                object obj = ResourceManager.GetObject("FolderOpen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Form_CompareINV {
            get {
                // The INV and TP Form_ pairs below are independent entries. A missing TP entry
                // does not fall back to the INV text, or the other way round.
                return ResourceManager.GetString("Form_CompareINV", resourceCulture);
            }
        }
        
        internal static string Form_CompareTP {
            get {
                return ResourceManager.GetString("Form_CompareTP", resourceCulture);
            }
        }
        
        internal static string Form_TargetINV {
            get {
                return ResourceManager.GetString("Form_TargetINV", resourceCulture);
            }
        }
        
        internal static string Form_TargetTP {
            get {
                return ResourceManager.GetString("Form_TargetTP", resourceCulture);
            }
        }
        
        internal static string Form_Text_Format {
            get {
                return ResourceManager.GetString("Form_Text_Format", resourceCulture);
            }
        }
        
        internal static string Form_WriteINV {
            get {
                return ResourceManager.GetString("Form_WriteINV", resourceCulture);
            }
        }
        
        internal static string Form_WriteTP {
            get {
                return ResourceManager.GetString("Form_WriteTP", resourceCulture);
            }
        }
        
        internal static string FunctionBlock_CalledDeleteConfirm_Format {
            get {
                // FunctionBlock_ getters begin here. Each read fetches the text fresh, so a
                // Culture change between two reads can return different languages.
                return ResourceManager.GetString("FunctionBlock_CalledDeleteConfirm_Format", resourceCulture);
            }
        }
        
        internal static string FunctionBlock_Changed_Copy {
            get {
                return ResourceManager.GetString("FunctionBlock_Changed_Copy", resourceCulture);
            }
        }
        
        internal static string FunctionBlock_Changed_Drop {
            get {
                return ResourceManager.GetString("FunctionBlock_Changed_Drop", resourceCulture);
            }
        }
        
        internal static string FunctionBlock_Changed_TabPageClosing {
            get {
                return ResourceManager.GetString("FunctionBlock_Changed_TabPageClosing", resourceCulture);
            }
        }
        
        internal static string FunctionBlock_CreateNew {
            get {
                return ResourceManager.GetString("FunctionBlock_CreateNew", resourceCulture);
            }
        }
        
        internal static string FunctionBlock_DefaultName_Format {
            get {
                return ResourceManager.GetString("FunctionBlock_DefaultName_Format", resourceCulture);
            }
        }
        
        internal static string FunctionBlock_Deleted_Format {
            get {
                return ResourceManager.GetString("FunctionBlock_Deleted_Format", resourceCulture);
            }
        }
        
        internal static string FunctionBlock_InOutDeleteConfirm_Format {
            get {
                return ResourceManager.GetString("FunctionBlock_InOutDeleteConfirm_Format", resourceCulture);
            }
        }
        
        internal static string FunctionBlock_MasterFB_AttestsFailed {
            get {
                return ResourceManager.GetString("FunctionBlock_MasterFB_AttestsFailed", resourceCulture);
            }
        }
        
        internal static string FunctionBlock_Name_Exists {
            get {
                return ResourceManager.GetString("FunctionBlock_Name_Exists", resourceCulture);
            }
        }
        
        internal static string FunctionBlock_Name_InvalidChar {
            get {
                return ResourceManager.GetString("FunctionBlock_Name_InvalidChar", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap FunctionCode {
            get {
                object obj = ResourceManager.GetObject("FunctionCode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string FunctionCode_CalculationCoefficientKaExponential {
            get {
                // The Ka, Kb and Kc mantissa and exponent entries are six separate keys. This
                // class does not combine them or check that a set is complete.
                return ResourceManager.GetString("FunctionCode_CalculationCoefficientKaExponential", resourceCulture);
            }
        }
        
        internal static string FunctionCode_CalculationCoefficientKaMantissa {
            get {
                return ResourceManager.GetString("FunctionCode_CalculationCoefficientKaMantissa", resourceCulture);
            }
        }
        
        internal static string FunctionCode_CalculationCoefficientKbExponential {
            get {
                return ResourceManager.GetString("FunctionCode_CalculationCoefficientKbExponential", resourceCulture);
            }
        }
        
        internal static string FunctionCode_CalculationCoefficientKbMantissa {
            get {
                return ResourceManager.GetString("FunctionCode_CalculationCoefficientKbMantissa", resourceCulture);
            }
        }
        
        internal static string FunctionCode_CalculationCoefficientKcExponential {
            get {
                return ResourceManager.GetString("FunctionCode_CalculationCoefficientKcExponential", resourceCulture);
            }
        }
        
        internal static string FunctionCode_CalculationCoefficientKcMantissa {
            get {
                return ResourceManager.GetString("FunctionCode_CalculationCoefficientKcMantissa", resourceCulture);
            }
        }
        
        internal static string FunctionCode_ConversionFactorError {
            get {
                return ResourceManager.GetString("FunctionCode_ConversionFactorError", resourceCulture);
            }
        }
        
        internal static string FunctionCode_ConversionPointX1 {
            get {
                // The X1 to X3 and Y1 to Y3 getters each return one stored string. The digit in
                // the key only names the entry and is not computed.
                return ResourceManager.GetString("FunctionCode_ConversionPointX1", resourceCulture);
            }
        }
        
        internal static string FunctionCode_ConversionPointX2 {
            get {
                return ResourceManager.GetString("FunctionCode_ConversionPointX2", resourceCulture);
            }
        }
        
        internal static string FunctionCode_ConversionPointX3 {
            get {
                return ResourceManager.GetString("FunctionCode_ConversionPointX3", resourceCulture);
            }
        }
        
        internal static string FunctionCode_ConversionPointY1 {
            get {
                return ResourceManager.GetString("FunctionCode_ConversionPointY1", resourceCulture);
            }
        }
        
        internal static string FunctionCode_ConversionPointY2 {
            get {
                return ResourceManager.GetString("FunctionCode_ConversionPointY2", resourceCulture);
            }
        }
        
        internal static string FunctionCode_ConversionPointY3 {
            get {
                return ResourceManager.GetString("FunctionCode_ConversionPointY3", resourceCulture);
            }
        }
        
        internal static string FunctionCode_ConversionPrisetError {
            get {
                return ResourceManager.GetString("FunctionCode_ConversionPrisetError", resourceCulture);
            }
        }
        
        internal static string FunctionCode_ConversionReferenceError {
            get {
                return ResourceManager.GetString("FunctionCode_ConversionReferenceError", resourceCulture);
            }
        }
        
        internal static string FunctionCode_Info {
            get {
                return ResourceManager.GetString("FunctionCode_Info", resourceCulture);
            }
        }
        
        internal static string FunctionCode_Info95 {
            get {
                // FunctionCode_Info95 has its own entry apart from FunctionCode_Info. The number
                // is part of the literal key and carries no meaning inside this class.
                return ResourceManager.GetString("FunctionCode_Info95", resourceCulture);
            }
        }
        
        internal static string FunctionCode_Name {
            get {
                return ResourceManager.GetString("FunctionCode_Name", resourceCulture);
            }
        }
        
        internal static string FunctionCode_SymbolAndInfo_Format {
            get {
                return ResourceManager.GetString("FunctionCode_SymbolAndInfo_Format", resourceCulture);
            }
        }
        
        internal static string FunctionCode_Value {
            get {
                return ResourceManager.GetString("FunctionCode_Value", resourceCulture);
            }
        }
        
        internal static string FunctionCodeAssign_InvalidKisyu {
            get {
                // The FunctionCodeAssign_ entries include numbered Failed1 to Failed3 keys. Each
                // is looked up alone, and nothing here requires all three to exist.
                return ResourceManager.GetString("FunctionCodeAssign_InvalidKisyu", resourceCulture);
            }
        }
        
        internal static string FunctionCodeAssign_InvalidKisyu_TP {
            get {
                return ResourceManager.GetString("FunctionCodeAssign_InvalidKisyu_TP", resourceCulture);
            }
        }
        
        internal static string FunctionCodeAssign_Logic_Failed1 {
            get {
                return ResourceManager.GetString("FunctionCodeAssign_Logic_Failed1", resourceCulture);
            }
        }
        
        internal static string FunctionCodeAssign_Logic_Failed2 {
            get {
                return ResourceManager.GetString("FunctionCodeAssign_Logic_Failed2", resourceCulture);
            }
        }
        
        internal static string FunctionCodeAssign_Logic_Failed3 {
            get {
                return ResourceManager.GetString("FunctionCodeAssign_Logic_Failed3", resourceCulture);
            }
        }
        
        internal static string FunctionCodeAssign_Logic_Skip {
            get {
                return ResourceManager.GetString("FunctionCodeAssign_Logic_Skip", resourceCulture);
            }
        }
        
        internal static string FunctionCodeAssign_StepNoRangeOver {
            get {
                return ResourceManager.GetString("FunctionCodeAssign_StepNoRangeOver", resourceCulture);
            }
        }
        
        internal static string FunctionCodeAssign_Succeeded {
            get {
                return ResourceManager.GetString("FunctionCodeAssign_Succeeded", resourceCulture);
            }
        }
        
        internal static string FunctionCodeNumberFormat {
            get {
                // The value is returned unchanged. Using it as a number pattern, if it is one, is
                // up to the caller.
                return ResourceManager.GetString("FunctionCodeNumberFormat", resourceCulture);
            }
        }
        
        internal static string GridLineInterval_Pixel {
            get {
                return ResourceManager.GetString("GridLineInterval_Pixel", resourceCulture);
            }
        }
        
        internal static string InfoMsg_PassProtect {
            get {
                return ResourceManager.GetString("InfoMsg_PassProtect", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Information {
            get {
                // Information is an image key, unrelated to the LogType_Information string key
                // further down.
                object obj = ResourceManager.GetObject("Information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string InOut_Label_From {
            get {
                // The InOut_Label_ getters return labels independently. InOut_Label_Range_Format
                // is the only one of them whose name marks it as a format pattern.
                return ResourceManager.GetString("InOut_Label_From", resourceCulture);
            }
        }
        
        internal static string InOut_Label_Input {
            get {
                return ResourceManager.GetString("InOut_Label_Input", resourceCulture);
            }
        }
        
        internal static string InOut_Label_Output {
            get {
                return ResourceManager.GetString("InOut_Label_Output", resourceCulture);
            }
        }
        
        internal static string InOut_Label_Range_Format {
            get {
                return ResourceManager.GetString("InOut_Label_Range_Format", resourceCulture);
            }
        }
        
        internal static string InOut_Label_To {
            get {
                return ResourceManager.GetString("InOut_Label_To", resourceCulture);
            }
        }
        
        internal static string InternalError_ClosedFBSaveRequest {
            get {
                // The InternalError_ entries are plain text lookups. Reading one raises no error
                // and records nothing; only a missing resource set can make the call throw.
                return ResourceManager.GetString("InternalError_ClosedFBSaveRequest", resourceCulture);
            }
        }
        
        internal static string InternalError_FuncFileIsNull {
            get {
                return ResourceManager.GetString("InternalError_FuncFileIsNull", resourceCulture);
            }
        }
        
        internal static string InternalError_FuncFileNameGetFailed {
            get {
                return ResourceManager.GetString("InternalError_FuncFileNameGetFailed", resourceCulture);
            }
        }
        
        internal static string InternalError_FuncFileNotFound {
            get {
                return ResourceManager.GetString("InternalError_FuncFileNotFound", resourceCulture);
            }
        }
        
        internal static string InternalError_FuncFileReadFailed {
            get {
                return ResourceManager.GetString("InternalError_FuncFileReadFailed", resourceCulture);
            }
        }
        
        internal static string InternalError_Layout_ReadXmlFailed {
            get {
                return ResourceManager.GetString("InternalError_Layout_ReadXmlFailed", resourceCulture);
            }
        }
        
        internal static string InternalError_WrapFuncCodeCollection_MemoryError {
            get {
                return ResourceManager.GetString("InternalError_WrapFuncCodeCollection_MemoryError", resourceCulture);
            }
        }
        
        internal static string Inverter_AccessFailed {
            get {
                // The Inverter_ getters come in plain and _TP pairs, each backed by its own
                // resource entry.
                return ResourceManager.GetString("Inverter_AccessFailed", resourceCulture);
            }
        }
        
        internal static string Inverter_AccessFailed_TP {
            get {
                return ResourceManager.GetString("Inverter_AccessFailed_TP", resourceCulture);
            }
        }
        
        internal static string Inverter_KisyuUnknown_Format {
            get {
                return ResourceManager.GetString("Inverter_KisyuUnknown_Format", resourceCulture);
            }
        }
        
        internal static string Inverter_KisyuUnknown_Format_TP {
            get {
                return ResourceManager.GetString("Inverter_KisyuUnknown_Format_TP", resourceCulture);
            }
        }
        
        internal static string Inverter_RomVersionReadFailed {
            get {
                return ResourceManager.GetString("Inverter_RomVersionReadFailed", resourceCulture);
            }
        }
        
        internal static string Inverter_RomVersionReadFailed_TP {
            get {
                return ResourceManager.GetString("Inverter_RomVersionReadFailed_TP", resourceCulture);
            }
        }
        
        internal static string InverterInfo_Format {
            get {
                return ResourceManager.GetString("InverterInfo_Format", resourceCulture);
            }
        }
        
        internal static string KisyuCode_Format {
            get {
                // KisyuCode_Format and KisyuNameAndCode_Format are distinct keys. The name in the
                // property is used unchanged as the lookup key.
                return ResourceManager.GetString("KisyuCode_Format", resourceCulture);
            }
        }
        
        internal static string KisyuNameAndCode_Format {
            get {
                return ResourceManager.GetString("KisyuNameAndCode_Format", resourceCulture);
            }
        }
        
        internal static string Label_ConnectINV {
            get {
                return ResourceManager.GetString("Label_ConnectINV", resourceCulture);
            }
        }
        
        internal static string Label_ConnectTP {
            get {
                return ResourceManager.GetString("Label_ConnectTP", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap LocalFb {
            get {
                // LocalFb and LocalFbLocked are independent images. Lock state is not tracked
                // here.
                object obj = ResourceManager.GetObject("LocalFb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LocalFbLocked {
            get {
                object obj = ResourceManager.GetObject("LocalFbLocked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Lock_LockCheck_CharactersCount {
            get {
                // The Lock_ getters cover both the lock and unlock flows. Each key is separate, so
                // the lock and unlock texts can differ per culture.
                return ResourceManager.GetString("Lock_LockCheck_CharactersCount", resourceCulture);
            }
        }
        
        internal static string Lock_LockCheck_DifferentPassword {
            get {
                return ResourceManager.GetString("Lock_LockCheck_DifferentPassword", resourceCulture);
            }
        }
        
        internal static string Lock_LockCheck_KindRestrictions {
            get {
                return ResourceManager.GetString("Lock_LockCheck_KindRestrictions", resourceCulture);
            }
        }
        
        internal static string Lock_LockDialog_Explanation1 {
            get {
                return ResourceManager.GetString("Lock_LockDialog_Explanation1", resourceCulture);
            }
        }
        
        internal static string Lock_LockDialog_Explanation1_MasterFB {
            get {
                // Lock_LockDialog_Explanation1_MasterFB is its own entry, not a variant built from
                // Lock_LockDialog_Explanation1.
                return ResourceManager.GetString("Lock_LockDialog_Explanation1_MasterFB", resourceCulture);
            }
        }
        
        internal static string Lock_LockDialog_Explanation2 {
            get {
                return ResourceManager.GetString("Lock_LockDialog_Explanation2", resourceCulture);
            }
        }
        
        internal static string Lock_LockTitle {
            get {
                return ResourceManager.GetString("Lock_LockTitle", resourceCulture);
            }
        }
        
        internal static string Lock_NotOperation {
            get {
                return ResourceManager.GetString("Lock_NotOperation", resourceCulture);
            }
        }
        
        internal static string Lock_UnlockCheck_DifferentPassword {
            get {
                return ResourceManager.GetString("Lock_UnlockCheck_DifferentPassword", resourceCulture);
            }
        }
        
        internal static string Lock_UnlockDialog_Explanation1 {
            get {
                return ResourceManager.GetString("Lock_UnlockDialog_Explanation1", resourceCulture);
            }
        }
        
        internal static string Lock_UnlockTitle {
            get {
                return ResourceManager.GetString("Lock_UnlockTitle", resourceCulture);
            }
        }
        
        internal static string Locked_FB {
            get {
                return ResourceManager.GetString("Locked_FB", resourceCulture);
            }
        }
        
        internal static string Locked_Symbol {
            get {
                return ResourceManager.GetString("Locked_Symbol", resourceCulture);
            }
        }
        
        internal static string Locked_TabPage {
            get {
                return ResourceManager.GetString("Locked_TabPage", resourceCulture);
            }
        }
        
        internal static string LogType_Debug {
            get {
                // The LogType_ getters return display text only. Any mapping from a log level to
                // one of these strings is done by the caller.
                return ResourceManager.GetString("LogType_Debug", resourceCulture);
            }
        }
        
        internal static string LogType_Error {
            get {
                return ResourceManager.GetString("LogType_Error", resourceCulture);
            }
        }
        
        internal static string LogType_Information {
            get {
                return ResourceManager.GetString("LogType_Information", resourceCulture);
            }
        }
        
        internal static string LogType_Warning {
            get {
                return ResourceManager.GetString("LogType_Warning", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap MasterFb {
            get {
                // MasterFb and MasterFbLocked are separate images; MasterFb_ReadFailed and
                // MasterFb_WriteFailed are separate strings with the same prefix.
                object obj = ResourceManager.GetObject("MasterFb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MasterFb_ReadFailed {
            get {
                return ResourceManager.GetString("MasterFb_ReadFailed", resourceCulture);
            }
        }
        
        internal static string MasterFb_WriteFailed {
            get {
                return ResourceManager.GetString("MasterFb_WriteFailed", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap MasterFbLocked {
            get {
                object obj = ResourceManager.GetObject("MasterFbLocked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Menu_Format {
            get {
                return ResourceManager.GetString("Menu_Format", resourceCulture);
            }
        }
        
        internal static string Menu_Format_TopNum2 {
            get {
                // Menu_Format_TopNum2 is a separate key from Menu_Format. This getter applies
                // neither pattern itself.
                return ResourceManager.GetString("Menu_Format_TopNum2", resourceCulture);
            }
        }
        
        internal static string Menu_FunctionBlockInput {
            get {
                return ResourceManager.GetString("Menu_FunctionBlockInput", resourceCulture);
            }
        }
        
        internal static string Menu_FunctionBlockInput_Format {
            get {
                return ResourceManager.GetString("Menu_FunctionBlockInput_Format", resourceCulture);
            }
        }
        
        internal static string Menu_FunctionBlockOutput {
            get {
                return ResourceManager.GetString("Menu_FunctionBlockOutput", resourceCulture);
            }
        }
        
        internal static string Menu_FunctionBlockOutput_Format {
            get {
                return ResourceManager.GetString("Menu_FunctionBlockOutput_Format", resourceCulture);
            }
        }
        
        internal static string Menu_Input_Format {
            get {
                return ResourceManager.GetString("Menu_Input_Format", resourceCulture);
            }
        }
        
        internal static string Menu_None_Name {
            get {
                return ResourceManager.GetString("Menu_None_Name", resourceCulture);
            }
        }
        
        internal static string Menu_Normal_Close {
            get {
                // Menu_Normal_Close and Menu_Normal_Open are a pair of independent entries. Which
                // one appears in a menu is decided outside this class.
                return ResourceManager.GetString("Menu_Normal_Close", resourceCulture);
            }
        }
        
        internal static string Menu_Normal_Open {
            get {
                return ResourceManager.GetString("Menu_Normal_Open", resourceCulture);
            }
        }
        
        internal static string Menu_Output_Format {
            get {
                return ResourceManager.GetString("Menu_Output_Format", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Monitor {
            get {
                // The Monitor_ getters begin with this image key. The strings that follow share
                // the prefix but not the entry.
                object obj = ResourceManager.GetObject("Monitor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Monitor_Button_Start {
            get {
                return ResourceManager.GetString("Monitor_Button_Start", resourceCulture);
            }
        }
        
        internal static string Monitor_Button_Stop {
            get {
                return ResourceManager.GetString("Monitor_Button_Stop", resourceCulture);
            }
        }
        
        internal static string Monitor_Exception {
            get {
                return ResourceManager.GetString("Monitor_Exception", resourceCulture);
            }
        }
        
        internal static string Monitor_Kisyu_Unknown_Format {
            get {
                return ResourceManager.GetString("Monitor_Kisyu_Unknown_Format", resourceCulture);
            }
        }
        
        internal static string Monitor_MaxNumOver {
            get {
                return ResourceManager.GetString("Monitor_MaxNumOver", resourceCulture);
            }
        }
        
        internal static string Monitor_PleaseSelect {
            get {
                return ResourceManager.GetString("Monitor_PleaseSelect", resourceCulture);
            }
        }
        
        internal static string Monitor_Progress {
            get {
                return ResourceManager.GetString("Monitor_Progress", resourceCulture);
            }
        }
        
        internal static string Monitor_Start {
            get {
                return ResourceManager.GetString("Monitor_Start", resourceCulture);
            }
        }
        
        internal static string Monitor_Stopped {
            get {
                return ResourceManager.GetString("Monitor_Stopped", resourceCulture);
            }
        }
        
        internal static string Monitor_Stopping {
            get {
                return ResourceManager.GetString("Monitor_Stopping", resourceCulture);
            }
        }
        
        internal static string Monitor_TimerCount {
            get {
                // Monitor_TimerCount returns stored text only. No timer value is read or counted
                // here.
                return ResourceManager.GetString("Monitor_TimerCount", resourceCulture);
            }
        }
        
        internal static string Monitor_U00ReadFailed_Format {
            get {
                // The U00 in the key is part of the literal name and is used as it stands for the
                // lookup.
                return ResourceManager.GetString("Monitor_U00ReadFailed_Format", resourceCulture);
            }
        }
        
        internal static string Monitor_U00Stopped {
            get {
                return ResourceManager.GetString("Monitor_U00Stopped", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap NoIcon {
            get {
                object obj = ResourceManager.GetObject("NoIcon", resourceCulture);
                // NoIcon is fetched like any other image. A missing entry gives null, not an empty
                // bitmap.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Output {
            get {
                object obj = ResourceManager.GetObject("Output", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Output_Delimiter {
            get {
                // A value used as a delimiter is returned exactly as stored, including any
                // whitespace, because GetString does no trimming.
                return ResourceManager.GetString("Output_Delimiter", resourceCulture);
            }
        }
        
        internal static string Output_End {
            get {
                return ResourceManager.GetString("Output_End", resourceCulture);
            }
        }
        
        internal static string Output_Error {
            get {
                return ResourceManager.GetString("Output_Error", resourceCulture);
            }
        }
        
        internal static string Output_Input {
            get {
                return ResourceManager.GetString("Output_Input", resourceCulture);
            }
        }
        
        internal static string Output_LogicCheck_End {
            get {
                return ResourceManager.GetString("Output_LogicCheck_End", resourceCulture);
            }
        }
        
        internal static string Output_LogicCheck_Start {
            get {
                return ResourceManager.GetString("Output_LogicCheck_Start", resourceCulture);
            }
        }
        
        internal static string Output_LogicCheckFormat_Debug {
            get {
                // The Output_LogicCheckFormat_ getters each return one stored pattern for a
                // different kind of message. The caller picks the variant and fills it in.
                return ResourceManager.GetString("Output_LogicCheckFormat_Debug", resourceCulture);
            }
        }
        
        internal static string Output_LogicCheckFormat_End {
            get {
                return ResourceManager.GetString("Output_LogicCheckFormat_End", resourceCulture);
            }
        }
        
        internal static string Output_LogicCheckFormat_Error {
            get {
                return ResourceManager.GetString("Output_LogicCheckFormat_Error", resourceCulture);
            }
        }
        
        internal static string Output_LogicCheckFormat_Tab {
            get {
                return ResourceManager.GetString("Output_LogicCheckFormat_Tab", resourceCulture);
            }
        }
        
        internal static string Output_LogicCheckFormat_Warning {
            get {
                return ResourceManager.GetString("Output_LogicCheckFormat_Warning", resourceCulture);
            }
        }
        
        internal static string Output_LogicCheckFormatCode {
            get {
                return ResourceManager.GetString("Output_LogicCheckFormatCode", resourceCulture);
            }
        }
        
        internal static string Output_LogicCheckFormatTime {
            get {
                return ResourceManager.GetString("Output_LogicCheckFormatTime", resourceCulture);
            }
        }
        
        internal static string Output_LogicCheckSeparator {
            get {
                // Returned as stored. If the entry is a separator line, its length and characters
                // come entirely from the resource file.
                return ResourceManager.GetString("Output_LogicCheckSeparator", resourceCulture);
            }
        }
        
        internal static string Output_Output {
            get {
                return ResourceManager.GetString("Output_Output", resourceCulture);
            }
        }
        
        internal static string Output_So_Format {
            get {
                return ResourceManager.GetString("Output_So_Format", resourceCulture);
            }
        }
        
        internal static string Output_SoWithNo_Format {
            get {
                return ResourceManager.GetString("Output_SoWithNo_Format", resourceCulture);
            }
        }
        
        internal static string Output_Start {
            get {
                return ResourceManager.GetString("Output_Start", resourceCulture);
            }
        }
        
        internal static string Output_TimeFormat_LogTime {
            get {
                // The time pattern is returned as text. Formatting a timestamp with it, and under
                // which culture, is done by the caller.
                return ResourceManager.GetString("Output_TimeFormat_LogTime", resourceCulture);
            }
        }
        
        internal static string Output_Warning {
            get {
                return ResourceManager.GetString("Output_Warning", resourceCulture);
            }
        }
        
        internal static string OutputSelection_Cl_Format {
            get {
                // OutputSelection_Cl_Format and OutputSelection_None are independent entries, each
                // resolved separately.
                return ResourceManager.GetString("OutputSelection_Cl_Format", resourceCulture);
            }
        }
        
        internal static string OutputSelection_None {
            get {
                return ResourceManager.GetString("OutputSelection_None", resourceCulture);
            }
        }
        
        internal static string OutputText_FBInOutNotAdd {
            get {
                // The OutputText_ getters begin here. This is the largest run of keys, and every
                // one follows the same GetString pattern with a null result when missing.
                return ResourceManager.GetString("OutputText_FBInOutNotAdd", resourceCulture);
            }
        }
        
        internal static string OutputText_FBInOutNotDoubling {
            get {
                return ResourceManager.GetString("OutputText_FBInOutNotDoubling", resourceCulture);
            }
        }
        
        internal static string OutputText_FBInOutNotSetInProgram {
            get {
                return ResourceManager.GetString("OutputText_FBInOutNotSetInProgram", resourceCulture);
            }
        }
        
        internal static string OutputText_FBInputMismatch {
            get {
                return ResourceManager.GetString("OutputText_FBInputMismatch", resourceCulture);
            }
        }
        
        internal static string OutputText_FBLinkNotAdd {
            get {
                return ResourceManager.GetString("OutputText_FBLinkNotAdd", resourceCulture);
            }
        }
        
        internal static string OutputText_FbNotStepNo {
            get {
                return ResourceManager.GetString("OutputText_FbNotStepNo", resourceCulture);
            }
        }
        
        internal static string OutputText_FBOutputMismatch {
            get {
                return ResourceManager.GetString("OutputText_FBOutputMismatch", resourceCulture);
            }
        }
        
        internal static string OutputText_FBSymbolNotSet {
            get {
                return ResourceManager.GetString("OutputText_FBSymbolNotSet", resourceCulture);
            }
        }
        
        internal static string OutputText_FBUnconnectedInputNo {
            get {
                return ResourceManager.GetString("OutputText_FBUnconnectedInputNo", resourceCulture);
            }
        }
        
        internal static string OutputText_FBUnconnectedOutputNo {
            get {
                return ResourceManager.GetString("OutputText_FBUnconnectedOutputNo", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutFBLink_DoublingOutput {
            get {
                // The InOutFBLink and InOutPGLink groups mirror each other by name, but each key
                // is its own entry. Nothing makes one group fall back to the other.
                return ResourceManager.GetString("OutputText_InOutFBLink_DoublingOutput", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutFBLink_NoRange {
            get {
                return ResourceManager.GetString("OutputText_InOutFBLink_NoRange", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutFBLink_NotAdd {
            get {
                return ResourceManager.GetString("OutputText_InOutFBLink_NotAdd", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutFBLink_NotPairInput {
            get {
                return ResourceManager.GetString("OutputText_InOutFBLink_NotPairInput", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutFBLink_NotPairOutput {
            get {
                return ResourceManager.GetString("OutputText_InOutFBLink_NotPairOutput", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutNoLogicSymbol {
            get {
                return ResourceManager.GetString("OutputText_InOutNoLogicSymbol", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutNotSetting {
            get {
                return ResourceManager.GetString("OutputText_InOutNotSetting", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutPGLink_DoublingInput {
            get {
                return ResourceManager.GetString("OutputText_InOutPGLink_DoublingInput", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutPGLink_DoublingOutput {
            get {
                return ResourceManager.GetString("OutputText_InOutPGLink_DoublingOutput", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutPGLink_NoRange {
            get {
                return ResourceManager.GetString("OutputText_InOutPGLink_NoRange", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutPGLink_NotAdd {
            get {
                return ResourceManager.GetString("OutputText_InOutPGLink_NotAdd", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutPGLink_NotPairInput {
            get {
                return ResourceManager.GetString("OutputText_InOutPGLink_NotPairInput", resourceCulture);
            }
        }
        
        internal static string OutputText_InOutPGLink_NotPairOutput {
            get {
                return ResourceManager.GetString("OutputText_InOutPGLink_NotPairOutput", resourceCulture);
            }
        }
        
        internal static string OutputText_InputStepSymbolNeeded {
            get {
                return ResourceManager.GetString("OutputText_InputStepSymbolNeeded", resourceCulture);
            }
        }
        
        internal static string OutputText_LineUnconnected {
            get {
                return ResourceManager.GetString("OutputText_LineUnconnected", resourceCulture);
            }
        }
        
        internal static string OutputText_LineUnconnected_KA0 {
            get {
                // OutputText_LineUnconnected_KA0 has its own entry; the suffix is part of the
                // literal key.
                return ResourceManager.GetString("OutputText_LineUnconnected_KA0", resourceCulture);
            }
        }
        
        internal static string OutputText_LocationDoubling {
            get {
                return ResourceManager.GetString("OutputText_LocationDoubling", resourceCulture);
            }
        }
        
        internal static string OutputText_MaxFBCountOver {
            get {
                return ResourceManager.GetString("OutputText_MaxFBCountOver", resourceCulture);
            }
        }
        
        internal static string OutputText_MaxFBNestOver {
            get {
                return ResourceManager.GetString("OutputText_MaxFBNestOver", resourceCulture);
            }
        }
        
        internal static string OutputText_NotInput {
            get {
                return ResourceManager.GetString("OutputText_NotInput", resourceCulture);
            }
        }
        
        internal static string OutputText_NotUsedFunctionCodeProperty {
            get {
                return ResourceManager.GetString("OutputText_NotUsedFunctionCodeProperty", resourceCulture);
            }
        }
        
        internal static string OutputText_NotUsedInOut {
            get {
                return ResourceManager.GetString("OutputText_NotUsedInOut", resourceCulture);
            }
        }
        
        internal static string OutputText_NotUsedSymbol {
            get {
                return ResourceManager.GetString("OutputText_NotUsedSymbol", resourceCulture);
            }
        }
        
        internal static string OutputText_OutputFbNoRange {
            get {
                return ResourceManager.GetString("OutputText_OutputFbNoRange", resourceCulture);
            }
        }
        
        internal static string OutputText_OutputNoDoubling {
            get {
                return ResourceManager.GetString("OutputText_OutputNoDoubling", resourceCulture);
            }
        }
        
        internal static string OutputText_OutputNoRange {
            get {
                // OutputText_OutputNoRange and OutputText_OutputNotRange are two distinct keys.
                // Each returns only its own text, or null when missing.
                return ResourceManager.GetString("OutputText_OutputNoRange", resourceCulture);
            }
        }
        
        internal static string OutputText_OutputNotRange {
            get {
                return ResourceManager.GetString("OutputText_OutputNotRange", resourceCulture);
            }
        }
        
        internal static string OutputText_Overlaps {
            get {
                return ResourceManager.GetString("OutputText_Overlaps", resourceCulture);
            }
        }
        
        internal static string OutputText_PriorityMaxOver {
            get {
                return ResourceManager.GetString("OutputText_PriorityMaxOver", resourceCulture);
            }
        }
        
        internal static string OutputText_ProjectLogicSymbolNotSet {
            get {
                return ResourceManager.GetString("OutputText_ProjectLogicSymbolNotSet", resourceCulture);
            }
        }
        
        internal static string OutputText_RelationLoopCountPassOver {
            get {
                // Each read repeats the lookup, so code that builds many messages from these
                // getters does one dictionary lookup per read.
                return ResourceManager.GetString("OutputText_RelationLoopCountPassOver", resourceCulture);
            }
        }
        
        internal static string OutputText_ReservedStepCount {
            get {
                return ResourceManager.GetString("OutputText_ReservedStepCount", resourceCulture);
            }
        }
        
        internal static string OutputText_SameStepLoop {
            get {
                return ResourceManager.GetString("OutputText_SameStepLoop", resourceCulture);
            }
        }
        
        internal static string OutputText_SameSymbolLoop {
            get {
                return ResourceManager.GetString("OutputText_SameSymbolLoop", resourceCulture);
            }
        }
        
        internal static string OutputText_SpecialFuncConversionDoubling {
            get {
                return ResourceManager.GetString("OutputText_SpecialFuncConversionDoubling", resourceCulture);
            }
        }
        
        internal static string OutputText_SpecialFuncNotSelectFuncCode {
            get {
                return ResourceManager.GetString("OutputText_SpecialFuncNotSelectFuncCode", resourceCulture);
            }
        }
        
        internal static string OutputText_SpecialFuncWriteUsedByPlurality {
            get {
                return ResourceManager.GetString("OutputText_SpecialFuncWriteUsedByPlurality", resourceCulture);
            }
        }
        
        internal static string OutputText_StepNoAlreadyUsed {
            get {
                // The OutputText_StepNo getters are four separate keys, each resolved
                // independently under the current Culture.
                return ResourceManager.GetString("OutputText_StepNoAlreadyUsed", resourceCulture);
            }
        }
        
        internal static string OutputText_StepNoMaxOver {
            get {
                return ResourceManager.GetString("OutputText_StepNoMaxOver", resourceCulture);
            }
        }
        
        internal static string OutputText_StepNoRepeats {
            get {
                return ResourceManager.GetString("OutputText_StepNoRepeats", resourceCulture);
            }
        }
        
        internal static string OutputText_StepNoUserMaxOver {
            get {
                return ResourceManager.GetString("OutputText_StepNoUserMaxOver", resourceCulture);
            }
        }
        
        internal static string OutputText_SymbolMeasureConversionDoubling {
            get {
                return ResourceManager.GetString("OutputText_SymbolMeasureConversionDoubling", resourceCulture);
            }
        }
        
        internal static string OutputText_SymbolMeasureInverseTransformDoubling {
            get {
                return ResourceManager.GetString("OutputText_SymbolMeasureInverseTransformDoubling", resourceCulture);
            }
        }
        
        internal static string OutputText_Terminal {
            get {
                return ResourceManager.GetString("OutputText_Terminal", resourceCulture);
            }
        }
        
        internal static string OutputText_TypeMismatch {
            get {
                return ResourceManager.GetString("OutputText_TypeMismatch", resourceCulture);
            }
        }
        
        internal static string OutputText_TypeMismatch_OutInside {
            get {
                return ResourceManager.GetString("OutputText_TypeMismatch_OutInside", resourceCulture);
            }
        }
        
        internal static string OutputText_TypeMismatchInOut {
            get {
                // OutputText_TypeMismatchInOut and OutputText_TypeMismatchInOutFormat are separate
                // entries. Only the name of the second marks it as a pattern to be filled.
                return ResourceManager.GetString("OutputText_TypeMismatchInOut", resourceCulture);
            }
        }
        
        internal static string OutputText_TypeMismatchInOutFormat {
            get {
                return ResourceManager.GetString("OutputText_TypeMismatchInOutFormat", resourceCulture);
            }
        }
        
        internal static string OutputText_TypeMismatchLogicFormat {
            get {
                return ResourceManager.GetString("OutputText_TypeMismatchLogicFormat", resourceCulture);
            }
        }
        
        internal static string OutputText_Unconnected {
            get {
                return ResourceManager.GetString("OutputText_Unconnected", resourceCulture);
            }
        }
        
        internal static string OutputText_UnconnectedFormat {
            get {
                return ResourceManager.GetString("OutputText_UnconnectedFormat", resourceCulture);
            }
        }
        
        internal static string Parameter_BelowLowerLimit_Format {
            get {
                // The Parameter_ limit messages are separate entries for below and above.
                // Comparing a value with its limits happens in the caller.
                return ResourceManager.GetString("Parameter_BelowLowerLimit_Format", resourceCulture);
            }
        }
        
        internal static string Parameter_ExceedsUpperLimit_Format {
            get {
                return ResourceManager.GetString("Parameter_ExceedsUpperLimit_Format", resourceCulture);
            }
        }
        
        internal static string Parameter_FuncCodeNumberNotChange {
            get {
                return ResourceManager.GetString("Parameter_FuncCodeNumberNotChange", resourceCulture);
            }
        }
        
        internal static string Parameter_FuncCodeNumberNotChosen {
            get {
                return ResourceManager.GetString("Parameter_FuncCodeNumberNotChosen", resourceCulture);
            }
        }
        
        internal static string Parameter_FuncCodeTypeNotChosen {
            get {
                return ResourceManager.GetString("Parameter_FuncCodeTypeNotChosen", resourceCulture);
            }
        }
        
        internal static string Parameter_Invalid_Format {
            get {
                return ResourceManager.GetString("Parameter_Invalid_Format", resourceCulture);
            }
        }
        
        internal static string Parameter1 {
            get {
                // Parameter1 and Parameter2 are independent keys. The digit is part of each name.
                return ResourceManager.GetString("Parameter1", resourceCulture);
            }
        }
        
        internal static string Parameter2 {
            get {
                return ResourceManager.GetString("Parameter2", resourceCulture);
            }
        }
        
        internal static string Priority_Label_Format {
            get {
                return ResourceManager.GetString("Priority_Label_Format", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Program {
            get {
                // Program is an image key, separate from the Program_ string keys that follow.
                object obj = ResourceManager.GetObject("Program", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Program_DefaultName_Format {
            get {
                return ResourceManager.GetString("Program_DefaultName_Format", resourceCulture);
            }
        }
        
        internal static string Program_Name_Exists {
            get {
                return ResourceManager.GetString("Program_Name_Exists", resourceCulture);
            }
        }
        
        internal static string ProjectFile_Filter_Format {
            get {
                // A filter pattern is returned as stored. Its syntax is whatever the consuming
                // dialog expects; nothing here checks it.
                return ResourceManager.GetString("ProjectFile_Filter_Format", resourceCulture);
            }
        }
        
        internal static string ProjectFile_Size_LimitOver {
            get {
                return ResourceManager.GetString("ProjectFile_Size_LimitOver", resourceCulture);
            }
        }
        
        internal static string Property_ConversionNoRead {
            get {
                return ResourceManager.GetString("Property_ConversionNoRead", resourceCulture);
            }
        }
        
        internal static string Property_FunctionCodeEmpty {
            get {
                return ResourceManager.GetString("Property_FunctionCodeEmpty", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Search {
            get {
                // Search is an image key. The Search_ strings below are separate entries.
                object obj = ResourceManager.GetObject("Search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Search_Item_NotFound {
            get {
                return ResourceManager.GetString("Search_Item_NotFound", resourceCulture);
            }
        }
        
        internal static string Search_LinkFrom_NotFound {
            get {
                return ResourceManager.GetString("Search_LinkFrom_NotFound", resourceCulture);
            }
        }
        
        internal static string Search_LinkTo_NotFound {
            get {
                return ResourceManager.GetString("Search_LinkTo_NotFound", resourceCulture);
            }
        }
        
        internal static string Search_ResiultString_LinkInOut {
            get {
                // The key literal repeats the property name exactly. The resource entry must keep
                // this same spelling for the lookup to return text.
                return ResourceManager.GetString("Search_ResiultString_LinkInOut", resourceCulture);
            }
        }
        
        internal static string Search_ResiultString_Symbol {
            get {
                return ResourceManager.GetString("Search_ResiultString_Symbol", resourceCulture);
            }
        }
        
        internal static string SearchDialog_Opening1 {
            get {
                return ResourceManager.GetString("SearchDialog_Opening1", resourceCulture);
            }
        }
        
        internal static string SelectedSignal_OpenClose_Format {
            get {
                return ResourceManager.GetString("SelectedSignal_OpenClose_Format", resourceCulture);
            }
        }
        
        internal static string Setting_NotExists {
            get {
                return ResourceManager.GetString("Setting_NotExists", resourceCulture);
            }
        }
        
        internal static string SignalName_NormalClose_Format {
            get {
                return ResourceManager.GetString("SignalName_NormalClose_Format", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap StepNo {
            get {
                // StepNo is an image key, distinct from StepNo_Label_Format and the
                // StepNoSettingDialog_ strings.
                object obj = ResourceManager.GetObject("StepNo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StepNo_Label_Format {
            get {
                return ResourceManager.GetString("StepNo_Label_Format", resourceCulture);
            }
        }
        
        internal static string StepNoRange_Label_Format {
            get {
                return ResourceManager.GetString("StepNoRange_Label_Format", resourceCulture);
            }
        }
        
        internal static string StepNoSettingDialog_Opening1 {
            get {
                return ResourceManager.GetString("StepNoSettingDialog_Opening1", resourceCulture);
            }
        }
        
        internal static string StepNoSettingDialog_Opening2 {
            get {
                return ResourceManager.GetString("StepNoSettingDialog_Opening2", resourceCulture);
            }
        }
        
        internal static string StringFormat {
            get {
                // StringFormat is an ordinary string resource. Its name does not make this getter
                // apply any formatting.
                return ResourceManager.GetString("StringFormat", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Tab {
            get {
                object obj = ResourceManager.GetObject("Tab", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TabPage_MasterEditMode_Format {
            get {
                // The TabPage_ getters return patterns. Any limit named in them is not enforced by
                // this class.
                return ResourceManager.GetString("TabPage_MasterEditMode_Format", resourceCulture);
            }
        }
        
        internal static string TabPage_MaxNumOver_Format {
            get {
                return ResourceManager.GetString("TabPage_MaxNumOver_Format", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ToolBox {
            get {
                object obj = ResourceManager.GetObject("ToolBox", resourceCulture);
                // ToolBox is an image key, while the ToolBox_ strings below are labels. Both go
                // through the same manager.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ToolBox_Analog {
            get {
                return ResourceManager.GetString("ToolBox_Analog", resourceCulture);
            }
        }
        
        internal static string ToolBox_Branch {
            get {
                return ResourceManager.GetString("ToolBox_Branch", resourceCulture);
            }
        }
        
        internal static string ToolBox_Branch_DR {
            get {
                // The ToolBox_Branch suffixes DR, UDR and UR are kept as they stand in the keys.
                // Each is a separate entry.
                return ResourceManager.GetString("ToolBox_Branch_DR", resourceCulture);
            }
        }
        
        internal static string ToolBox_Branch_UDR {
            get {
                return ResourceManager.GetString("ToolBox_Branch_UDR", resourceCulture);
            }
        }
        
        internal static string ToolBox_Branch_UR {
            get {
                return ResourceManager.GetString("ToolBox_Branch_UR", resourceCulture);
            }
        }
        
        internal static string ToolBox_Comment {
            get {
                return ResourceManager.GetString("ToolBox_Comment", resourceCulture);
            }
        }
        
        internal static string ToolBox_Digital {
            get {
                return ResourceManager.GetString("ToolBox_Digital", resourceCulture);
            }
        }
        
        internal static string ToolBox_DigitalAnalog {
            get {
                return ResourceManager.GetString("ToolBox_DigitalAnalog", resourceCulture);
            }
        }
        
        internal static string ToolBox_FunctionBlock {
            get {
                return ResourceManager.GetString("ToolBox_FunctionBlock", resourceCulture);
            }
        }
        
        internal static string ToolBox_In {
            get {
                return ResourceManager.GetString("ToolBox_In", resourceCulture);
            }
        }
        
        internal static string ToolBox_InOut {
            get {
                return ResourceManager.GetString("ToolBox_InOut", resourceCulture);
            }
        }
        
        internal static string ToolBox_LinkFbIn {
            get {
                // The four ToolBox_Link getters (FbIn, FbOut, ProgramIn, ProgramOut) are
                // independent lookups.
                return ResourceManager.GetString("ToolBox_LinkFbIn", resourceCulture);
            }
        }
        
        internal static string ToolBox_LinkFbOut {
            get {
                return ResourceManager.GetString("ToolBox_LinkFbOut", resourceCulture);
            }
        }
        
        internal static string ToolBox_LinkProgramIn {
            get {
                return ResourceManager.GetString("ToolBox_LinkProgramIn", resourceCulture);
            }
        }
        
        internal static string ToolBox_LinkProgramOut {
            get {
                return ResourceManager.GetString("ToolBox_LinkProgramOut", resourceCulture);
            }
        }
        
        internal static string ToolBox_LocalFb {
            get {
                return ResourceManager.GetString("ToolBox_LocalFb", resourceCulture);
            }
        }
        
        internal static string ToolBox_MasterFb {
            get {
                return ResourceManager.GetString("ToolBox_MasterFb", resourceCulture);
            }
        }
        
        internal static string ToolBox_Out {
            get {
                return ResourceManager.GetString("ToolBox_Out", resourceCulture);
            }
        }
        
        internal static string TP_Log {
            get {
                // TP_Log is looked up with the same case-sensitive key rule as all the others.
                return ResourceManager.GetString("TP_Log", resourceCulture);
            }
        }
        
        internal static string Trace_AnalogCountOver {
            get {
                // The Trace_ getters begin here. The Analog and Digital CountOver texts are
                // separate entries, and this class applies no count limits.
                return ResourceManager.GetString("Trace_AnalogCountOver", resourceCulture);
            }
        }
        
        internal static string Trace_AnalogInput_Format {
            get {
                return ResourceManager.GetString("Trace_AnalogInput_Format", resourceCulture);
            }
        }
        
        internal static string Trace_AnalogOutput_Format {
            get {
                return ResourceManager.GetString("Trace_AnalogOutput_Format", resourceCulture);
            }
        }
        
        internal static string Trace_AnalogTimer_Format {
            get {
                return ResourceManager.GetString("Trace_AnalogTimer_Format", resourceCulture);
            }
        }
        
        internal static string Trace_DifferenceInverter {
            get {
                // Trace_DifferenceInverter and its _TP variant are independent. A missing _TP
                // entry gives null rather than the other text.
                return ResourceManager.GetString("Trace_DifferenceInverter", resourceCulture);
            }
        }
        
        internal static string Trace_DifferenceInverter_TP {
            get {
                return ResourceManager.GetString("Trace_DifferenceInverter_TP", resourceCulture);
            }
        }
        
        internal static string Trace_DigitalBlock_Format {
            get {
                return ResourceManager.GetString("Trace_DigitalBlock_Format", resourceCulture);
            }
        }
        
        internal static string Trace_DigitalCountOver {
            get {
                return ResourceManager.GetString("Trace_DigitalCountOver", resourceCulture);
            }
        }
        
        internal static string Trace_DigitalInput_Format {
            get {
                return ResourceManager.GetString("Trace_DigitalInput_Format", resourceCulture);
            }
        }
        
        internal static string Trace_DigitalOutput_Format {
            get {
                return ResourceManager.GetString("Trace_DigitalOutput_Format", resourceCulture);
            }
        }
        
        internal static string Trace_FileNotExists {
            get {
                // Trace_FileNotExists returns text only. No file is checked here.
                return ResourceManager.GetString("Trace_FileNotExists", resourceCulture);
            }
        }
        
        internal static string Trace_Import_Format {
            get {
                return ResourceManager.GetString("Trace_Import_Format", resourceCulture);
            }
        }
        
        internal static string Trace_MaxNumOver {
            get {
                return ResourceManager.GetString("Trace_MaxNumOver", resourceCulture);
            }
        }
        
        internal static string Trace_PleaseSelect {
            get {
                return ResourceManager.GetString("Trace_PleaseSelect", resourceCulture);
            }
        }
        
        internal static string Trace_Save_Format {
            get {
                return ResourceManager.GetString("Trace_Save_Format", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap TraceMonitor {
            get {
                // TraceMonitor and Tree are image keys fetched with GetObject. A wrong stored type
                // throws InvalidCastException on the cast.
                object obj = ResourceManager.GetObject("TraceMonitor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Tree {
            get {
                object obj = ResourceManager.GetObject("Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Tree_LocalFb {
            get {
                // The Tree_ getters return node labels. Tree_Project and Tree_Project_Format are
                // different keys.
                return ResourceManager.GetString("Tree_LocalFb", resourceCulture);
            }
        }
        
        internal static string Tree_Main {
            get {
                return ResourceManager.GetString("Tree_Main", resourceCulture);
            }
        }
        
        internal static string Tree_MasterFb {
            get {
                return ResourceManager.GetString("Tree_MasterFb", resourceCulture);
            }
        }
        
        internal static string Tree_ProgramComposition {
            get {
                return ResourceManager.GetString("Tree_ProgramComposition", resourceCulture);
            }
        }
        
        internal static string Tree_Project {
            get {
                return ResourceManager.GetString("Tree_Project", resourceCulture);
            }
        }
        
        internal static string Tree_Project_Format {
            get {
                return ResourceManager.GetString("Tree_Project_Format", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap U00Start {
            get {
                // U00Start and U00Stop are image keys. The matching U00Start_ and U00Stop_ strings
                // are separate entries looked up by GetString.
                object obj = ResourceManager.GetObject("U00Start", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string U00Start_Already {
            get {
                // The Already, Confirm, Failed_Read, Failed_Write, Kisyu_Unknown and Succeeded
                // entries form a parallel set under U00Start_ and U00Stop_. Each of the twelve
                // keys must exist on its own.
                return ResourceManager.GetString("U00Start_Already", resourceCulture);
            }
        }
        
        internal static string U00Start_Confirm {
            get {
                return ResourceManager.GetString("U00Start_Confirm", resourceCulture);
            }
        }
        
        internal static string U00Start_Failed_Read {
            get {
                return ResourceManager.GetString("U00Start_Failed_Read", resourceCulture);
            }
        }
        
        internal static string U00Start_Failed_Write {
            get {
                return ResourceManager.GetString("U00Start_Failed_Write", resourceCulture);
            }
        }
        
        internal static string U00Start_Kisyu_Unknown {
            get {
                return ResourceManager.GetString("U00Start_Kisyu_Unknown", resourceCulture);
            }
        }
        
        internal static string U00Start_Succeeded {
            get {
                return ResourceManager.GetString("U00Start_Succeeded", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap U00Stop {
            get {
                object obj = ResourceManager.GetObject("U00Stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string U00Stop_Already {
            get {
                return ResourceManager.GetString("U00Stop_Already", resourceCulture);
            }
        }
        
        internal static string U00Stop_Confirm {
            get {
                return ResourceManager.GetString("U00Stop_Confirm", resourceCulture);
            }
        }
        
        internal static string U00Stop_Failed_Read {
            get {
                return ResourceManager.GetString("U00Stop_Failed_Read", resourceCulture);
            }
        }
        
        internal static string U00Stop_Failed_Write {
            get {
                return ResourceManager.GetString("U00Stop_Failed_Write", resourceCulture);
            }
        }
        
        internal static string U00Stop_Kisyu_Unknown {
            get {
                return ResourceManager.GetString("U00Stop_Kisyu_Unknown", resourceCulture);
            }
        }
        
        internal static string U00Stop_Succeeded {
            get {
                return ResourceManager.GetString("U00Stop_Succeeded", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap UserFunction {
            get {
                // UserFunction is an image key. The UserFunction_ strings that follow are text
                // entries.
                object obj = ResourceManager.GetObject("UserFunction", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string UserFunction_ModifyClose_Confirm {
            get {
                // The Modify confirm getters are three separate keys, for closing, reading from
                // CSV and reading from the inverter, plus a _TP variant of the last one.
                return ResourceManager.GetString("UserFunction_ModifyClose_Confirm", resourceCulture);
            }
        }
        
        internal static string UserFunction_ModifyReadFromCsv_Confirm {
            get {
                return ResourceManager.GetString("UserFunction_ModifyReadFromCsv_Confirm", resourceCulture);
            }
        }
        
        internal static string UserFunction_ModifyReadFromInverter_Confirm {
            get {
                return ResourceManager.GetString("UserFunction_ModifyReadFromInverter_Confirm", resourceCulture);
            }
        }
        
        internal static string UserFunction_ModifyReadFromInverter_Confirm_TP {
            get {
                return ResourceManager.GetString("UserFunction_ModifyReadFromInverter_Confirm_TP", resourceCulture);
            }
        }
        
        internal static string UserFunction_Progress_Reading {
            get {
                return ResourceManager.GetString("UserFunction_Progress_Reading", resourceCulture);
            }
        }
        
        internal static string UserFunction_ReadFromInverter_Confirm {
            get {
                return ResourceManager.GetString("UserFunction_ReadFromInverter_Confirm", resourceCulture);
            }
        }
        
        internal static string UserFunction_ReadFromInverter_Confirm_TP {
            get {
                return ResourceManager.GetString("UserFunction_ReadFromInverter_Confirm_TP", resourceCulture);
            }
        }
        
        internal static string UserFunction_ReadFromInverter_Failed {
            get {
                return ResourceManager.GetString("UserFunction_ReadFromInverter_Failed", resourceCulture);
            }
        }
        
        internal static string UserFunction_ReadFromInverter_Failed_TP {
            get {
                return ResourceManager.GetString("UserFunction_ReadFromInverter_Failed_TP", resourceCulture);
            }
        }
        
        internal static string UserFunction_ReadFromInverter_Kisyu_Missmatch {
            get {
                // The key literal is used as it stands. The resource entry must carry the same
                // spelling for this getter to return text.
                return ResourceManager.GetString("UserFunction_ReadFromInverter_Kisyu_Missmatch", resourceCulture);
            }
        }
        
        internal static string UserFunction_ReadFromInverter_Succeeded {
            get {
                return ResourceManager.GetString("UserFunction_ReadFromInverter_Succeeded", resourceCulture);
            }
        }
        
        internal static string UserFunction_ReadFromInverter_Succeeded_TP {
            get {
                return ResourceManager.GetString("UserFunction_ReadFromInverter_Succeeded_TP", resourceCulture);
            }
        }
        
        internal static string UserFunction_ReadINV {
            get {
                return ResourceManager.GetString("UserFunction_ReadINV", resourceCulture);
            }
        }
        
        internal static string UserFunction_ReadTP {
            get {
                return ResourceManager.GetString("UserFunction_ReadTP", resourceCulture);
            }
        }
        
        internal static string UserFunction_SettingValueINV {
            get {
                // The INV and TP getters for SettingValue, Target, Read and Write are each single
                // lookups. No pairing between them is enforced here.
                return ResourceManager.GetString("UserFunction_SettingValueINV", resourceCulture);
            }
        }
        
        internal static string UserFunction_SettingValueTP {
            get {
                return ResourceManager.GetString("UserFunction_SettingValueTP", resourceCulture);
            }
        }
        
        internal static string UserFunction_TargetINV {
            get {
                return ResourceManager.GetString("UserFunction_TargetINV", resourceCulture);
            }
        }
        
        internal static string UserFunction_TargetTP {
            get {
                return ResourceManager.GetString("UserFunction_TargetTP", resourceCulture);
            }
        }
        
        internal static string UserFunction_WriteINV {
            get {
                return ResourceManager.GetString("UserFunction_WriteINV", resourceCulture);
            }
        }
        
        internal static string UserFunction_WriteToInverter_Confirm {
            get {
                return ResourceManager.GetString("UserFunction_WriteToInverter_Confirm", resourceCulture);
            }
        }
        
        internal static string UserFunction_WriteToInverter_Confirm_TP {
            get {
                return ResourceManager.GetString("UserFunction_WriteToInverter_Confirm_TP", resourceCulture);
            }
        }
        
        internal static string UserFunction_WriteToInverter_Failed {
            get {
                return ResourceManager.GetString("UserFunction_WriteToInverter_Failed", resourceCulture);
            }
        }
        
        internal static string UserFunction_WriteToInverter_Failed_TP {
            get {
                return ResourceManager.GetString("UserFunction_WriteToInverter_Failed_TP", resourceCulture);
            }
        }
        
        internal static string UserFunction_WriteToInverter_Succeeded {
            get {
                return ResourceManager.GetString("UserFunction_WriteToInverter_Succeeded", resourceCulture);
            }
        }
        
        internal static string UserFunction_WriteToInverter_Succeeded_TP {
            get {
                return ResourceManager.GetString("UserFunction_WriteToInverter_Succeeded_TP", resourceCulture);
            }
        }
        
        internal static string UserFunction_WriteToInverter_ValueError {
            get {
                // The ValueError getters return message text. Validating values is done by the
                // caller.
                return ResourceManager.GetString("UserFunction_WriteToInverter_ValueError", resourceCulture);
            }
        }
        
        internal static string UserFunction_WriteToInverter_ValueError_TP {
            get {
                return ResourceManager.GetString("UserFunction_WriteToInverter_ValueError_TP", resourceCulture);
            }
        }
        
        internal static string UserFunction_WriteToInverter1st_Confirm {
            get {
                // The 1st in the key is part of the literal name. This entry is separate from
                // UserFunction_WriteToInverter_Confirm.
                return ResourceManager.GetString("UserFunction_WriteToInverter1st_Confirm", resourceCulture);
            }
        }
        
        internal static string UserFunction_WriteToInverter1st_Confirm_TP {
            get {
                return ResourceManager.GetString("UserFunction_WriteToInverter1st_Confirm_TP", resourceCulture);
            }
        }
        
        internal static string UserFunction_WriteTP {
            get {
                return ResourceManager.GetString("UserFunction_WriteTP", resourceCulture);
            }
        }
        
        internal static string UserFunctionDialog_Opening1 {
            get {
                return ResourceManager.GetString("UserFunctionDialog_Opening1", resourceCulture);
            }
        }
        
        internal static string UserFunctionDialog_Opening2 {
            get {
                return ResourceManager.GetString("UserFunctionDialog_Opening2", resourceCulture);
            }
        }
        
        internal static string UserFunctionFile_DefaultName_Format {
            get {
                // The default-name and filter patterns are returned unformatted. The caller
                // supplies any values they reference.
                return ResourceManager.GetString("UserFunctionFile_DefaultName_Format", resourceCulture);
            }
        }
        
        internal static string UserFunctionFile_Filter_Format {
            get {
                return ResourceManager.GetString("UserFunctionFile_Filter_Format", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Warning {
            get {
                object obj = ResourceManager.GetObject("Warning", resourceCulture);
                // Warning is an image key, distinct from the Output_Warning and LogType_Warning
                // strings.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WriteToInverter {
            get {
                object obj = ResourceManager.GetObject("WriteToInverter", resourceCulture);
                // WriteToInverter is an image key. The WriteToInverter_ strings below share its
                // prefix but are separate entries.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string WriteToInverter_Cancel {
            get {
                return ResourceManager.GetString("WriteToInverter_Cancel", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Cancel_TP {
            get {
                return ResourceManager.GetString("WriteToInverter_Cancel_TP", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_CollectFailed {
            get {
                return ResourceManager.GetString("WriteToInverter_CollectFailed", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_CollectFailed_TP {
            get {
                return ResourceManager.GetString("WriteToInverter_CollectFailed_TP", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Confirm {
            get {
                return ResourceManager.GetString("WriteToInverter_Confirm", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Confirm_K222Protect {
            get {
                // WriteToInverter_Confirm_K222Protect keeps its suffix as part of the literal key
                // and is independent of WriteToInverter_Confirm.
                return ResourceManager.GetString("WriteToInverter_Confirm_K222Protect", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Confirm_TP {
            get {
                return ResourceManager.GetString("WriteToInverter_Confirm_TP", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Exception {
            get {
                return ResourceManager.GetString("WriteToInverter_Exception", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Failed_Runnning {
            get {
                // The key literal matches the property name character for character. Changing one
                // without the other makes the lookup return null.
                return ResourceManager.GetString("WriteToInverter_Failed_Runnning", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Failed_Runnning_TP {
            get {
                return ResourceManager.GetString("WriteToInverter_Failed_Runnning_TP", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Failed_Write {
            get {
                return ResourceManager.GetString("WriteToInverter_Failed_Write", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Failed_Write_TP {
            get {
                return ResourceManager.GetString("WriteToInverter_Failed_Write_TP", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_FailedDataGetError {
            get {
                return ResourceManager.GetString("WriteToInverter_FailedDataGetError", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_FailedTPNotCorrespondence {
            get {
                return ResourceManager.GetString("WriteToInverter_FailedTPNotCorrespondence", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_FailedTPVersionRead {
            get {
                return ResourceManager.GetString("WriteToInverter_FailedTPVersionRead", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_FuncCode_PwLocked {
            get {
                return ResourceManager.GetString("WriteToInverter_FuncCode_PwLocked", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Kisyu_Missmatch {
            get {
                return ResourceManager.GetString("WriteToInverter_Kisyu_Missmatch", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Kisyu_Missmatch_TP {
            get {
                return ResourceManager.GetString("WriteToInverter_Kisyu_Missmatch_TP", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Kisyu_Unknown {
            get {
                return ResourceManager.GetString("WriteToInverter_Kisyu_Unknown", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Kisyu_Unknown_TP {
            get {
                return ResourceManager.GetString("WriteToInverter_Kisyu_Unknown_TP", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_LogicVersionH_NotExists {
            get {
                // LogicVersionH and LogicVersionL are two separate entries, each resolved under
                // the current Culture.
                return ResourceManager.GetString("WriteToInverter_LogicVersionH_NotExists", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_LogicVersionL_NotExists {
            get {
                return ResourceManager.GetString("WriteToInverter_LogicVersionL_NotExists", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Progress_Writing {
            get {
                return ResourceManager.GetString("WriteToInverter_Progress_Writing", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Succeeded {
            get {
                return ResourceManager.GetString("WriteToInverter_Succeeded", resourceCulture);
            }
        }
        
        internal static string WriteToInverter_Succeeded_TP {
            get {
                return ResourceManager.GetString("WriteToInverter_Succeeded_TP", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Zoom_100 {
            get {
                // The three Zoom_ images are separate resource entries. Zoom levels are not
                // tracked here; the caller picks which image to show.
                object obj = ResourceManager.GetObject("Zoom_100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Zoom_Minus {
            get {
                object obj = ResourceManager.GetObject("Zoom_Minus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Zoom_Plus {
            get {
                // Last bitmap getter; same pattern: null if missing, InvalidCastException if the
                // stored object is not a Bitmap.
                object obj = ResourceManager.GetObject("Zoom_Plus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
