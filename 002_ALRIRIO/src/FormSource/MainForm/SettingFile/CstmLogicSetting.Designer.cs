namespace ALRIRIO.FormSource.MainForm.SettingFile {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class CstmLogicSetting : global::System.Configuration.ApplicationSettingsBase {
        
        private static CstmLogicSetting defaultInstance = ((CstmLogicSetting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new CstmLogicSetting())));
        
        public static CstmLogicSetting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastCstmLogicSettingFileName {
            get {
                return ((string)(this["LastCstmLogicSettingFileName"]));
            }
            set {
                this["LastCstmLogicSettingFileName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LastDisplayTab {
            get {
                return ((int)(this["LastDisplayTab"]));
            }
            set {
                this["LastDisplayTab"] = value;
            }
        }
    }
}
