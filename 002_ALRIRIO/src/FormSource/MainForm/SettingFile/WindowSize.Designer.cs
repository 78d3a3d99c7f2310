namespace ALRIRIO.FormSource.MainForm.SettingFile {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class WindowSize : global::System.Configuration.ApplicationSettingsBase {
        
        private static WindowSize defaultInstance = ((WindowSize)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new WindowSize())));
        
        public static WindowSize Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("380, 380")]
        public global::System.Drawing.Size FuncCodeInfoForm_size {
            get {
                return ((global::System.Drawing.Size)(this["FuncCodeInfoForm_size"]));
            }
            set {
                this["FuncCodeInfoForm_size"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("790, 730")]
        public global::System.Drawing.Size MainForm_size {
            get {
                return ((global::System.Drawing.Size)(this["MainForm_size"]));
            }
            set {
                this["MainForm_size"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point FuncCodeInfoForm_StatePos {
            get {
                return ((global::System.Drawing.Point)(this["FuncCodeInfoForm_StatePos"]));
            }
            set {
                this["FuncCodeInfoForm_StatePos"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point MainForm_StatePos {
            get {
                return ((global::System.Drawing.Point)(this["MainForm_StatePos"]));
            }
            set {
                this["MainForm_StatePos"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WindowState {
            get {
                return ((bool)(this["WindowState"]));
            }
            set {
                this["WindowState"] = value;
            }
        }
    }
}
