namespace Sandough.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.\\server_cyvelin;Initial Catalog=user_sandogh_1;user id=sa;password=YOUR_PASSWORD" +
            ";Integrated Security=false")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string user1ConnectionString1 {
            get {
                return ((string)(this["user1ConnectionString1"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.\\server_cyvelin;Initial Catalog=useracount;user id=sa;password=YOUR_PASSWORD;I" +
            "ntegrated Security=false")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string user1ConnectionString2 {
            get {
                return ((string)(this["user1ConnectionString2"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.\\SERVER_CYVELIN;Initial Catalog=user_sandogh_1;user id=sa;password=YOUR_PASSWORD" +
            ";Integrated Security=false")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string user1ConnectionString {
            get {
                return ((string)(this["user1ConnectionString"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.\\test;Initial Catalog=user_sandogh_1;Persist Security Info=True;User " +
            "ID=sa;Password=YOUR_PASSWORD")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string constringserver {
            get {
                return ((string)(this["constringserver"]));
            }
        }
    }
}
