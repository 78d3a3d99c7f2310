namespace ALRIRIO.FormSource.FuncCodeForm.SettingFile {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0" +
        ".0.0")]
    internal sealed partial class FuncCodeFormStringTable_EN : global::System.Configuration.ApplicationSettingsBase {
        
        private static FuncCodeFormStringTable_EN defaultInstance = ((FuncCodeFormStringTable_EN)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new FuncCodeFormStringTable_EN())));
        
        public static FuncCodeFormStringTable_EN Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Finished")]
        public string commEnd {
            get {
                return ((string)(this["commEnd"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("It is dealing with cancellation.")]
        public string commCancel {
            get {
                return ((string)(this["commCancel"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Close (&C)")]
        public string buttonClose {
            get {
                return ((string)(this["buttonClose"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Comparison source")]
        public string HeaderName_ComparisonSourcee {
            get {
                return ((string)(this["HeaderName_ComparisonSourcee"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Setting value")]
        public string HeaderName_Setting {
            get {
                return ((string)(this["HeaderName_Setting"]));
            }
        }
    }
}
