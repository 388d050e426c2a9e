namespace PortUsageAnalyzer_CUC.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.apptools.example/Applications/CxN/PortUsageAnalyzer/PortUsageAnalyze" +
            "r.html")]
        public string AppHomePage {
            get {
                return ((string)(this["AppHomePage"]));
            }
            set {
                this["AppHomePage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\")]
        public string CSVFolderLocation {
            get {
                return ((string)(this["CSVFolderLocation"]));
            }
            set {
                this["CSVFolderLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\")]
        public string JpegFileLoation {
            get {
                return ((string)(this["JpegFileLoation"]));
            }
            set {
                this["JpegFileLoation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\")]
        public string RawServerReportLocation {
            get {
                return ((string)(this["RawServerReportLocation"]));
            }
            set {
                this["RawServerReportLocation"] = value;
            }
        }
    }
}
