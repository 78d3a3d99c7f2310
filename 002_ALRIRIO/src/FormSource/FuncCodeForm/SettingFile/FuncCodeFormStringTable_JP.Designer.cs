namespace ALRIRIO.FormSource.FuncCodeForm.SettingFile {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0" +
        ".0.0")]
    internal sealed partial class FuncCodeFormStringTable_JP : global::System.Configuration.ApplicationSettingsBase {
        
        private static FuncCodeFormStringTable_JP defaultInstance = ((FuncCodeFormStringTable_JP)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new FuncCodeFormStringTable_JP())));
        
        public static FuncCodeFormStringTable_JP Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("完了しました")]
        public string commEnd {
            get {
                return ((string)(this["commEnd"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("キャンセル処理中です")]
        public string commCancel {
            get {
                return ((string)(this["commCancel"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("閉じる(&C)")]
        public string buttonClose {
            get {
                return ((string)(this["buttonClose"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("比較元設定値")]
        public string HeaderName_ComparisonSourcee {
            get {
                return ((string)(this["HeaderName_ComparisonSourcee"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("設定値")]
        public string HeaderName_Setting {
            get {
                return ((string)(this["HeaderName_Setting"]));
            }
        }
    }
}
