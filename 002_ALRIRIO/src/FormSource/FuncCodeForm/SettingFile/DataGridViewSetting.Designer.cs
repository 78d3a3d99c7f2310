namespace ALRIRIO.FormSource.FuncCodeForm.SettingFile {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class DataGridViewSetting : global::System.Configuration.ApplicationSettingsBase {
        
        private static DataGridViewSetting defaultInstance = ((DataGridViewSetting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DataGridViewSetting())));
        
        public static DataGridViewSetting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DispListFlg {
            get {
                return ((int)(this["DispListFlg"]));
            }
            set {
                this["DispListFlg"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Flg_Print {
            get {
                return ((bool)(this["Flg_Print"]));
            }
            set {
                this["Flg_Print"] = value;
            }
        }
    }
}
