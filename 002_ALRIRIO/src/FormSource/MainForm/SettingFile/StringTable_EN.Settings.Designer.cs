namespace ALRIRIO.FormSource.MainForm.SettingFile {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class StringTable_EN_Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static StringTable_EN_Settings defaultInstance = ((StringTable_EN_Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new StringTable_EN_Settings())));
        
        public static StringTable_EN_Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Parameter files")]
        public string OpenDlg_Filter_Parameter_Files {
            get {
                return ((string)(this["OpenDlg_Filter_Parameter_Files"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("All files")]
        public string OpenDlg_Filter_All_Files {
            get {
                return ((string)(this["OpenDlg_Filter_All_Files"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("All PC loader files|*.fnx; *.rtm; *.him")]
        public string OpenDlg_Filter_All_Loader_Files {
            get {
                return ((string)(this["OpenDlg_Filter_All_Loader_Files"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CSV format(*.CSV)")]
        public string SaveDlg_Filter_CSVFile {
            get {
                return ((string)(this["SaveDlg_Filter_CSVFile"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Function Data (*.FNX)")]
        public string SaveDlg_Filter_FuncCodeFile {
            get {
                return ((string)(this["SaveDlg_Filter_FuncCodeFile"]));
            }
        }
    }
}
