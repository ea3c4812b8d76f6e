/*
 * Holds four application-scoped SQL Server connection strings for the project's default settings,
 * read through one synchronized instance. Each getter looks up its value by key in the
 * ApplicationSettingsBase store, which yields the configuration file's value or, if that is
 * absent, the default in the attribute. Three defaults name one catalog and one names another.
 */
namespace Sandough.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// A single instance is built once by the static initializer and wrapped by Synchronized,
        /// so threads that share Default take turns on a lock.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.\\server_cyvelin;Initial Catalog=user_sandogh_1;user id=sa;password=PLACEHOLDER;" +
            "Integrated Security=false")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string user1ConnectionString1 {
            get {
                // The string key must equal the property name, or the lookup throws
                // SettingsPropertyNotFoundException when it is read.
                return ((string)(this["user1ConnectionString1"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.\\server_cyvelin;Initial Catalog=useracount;user id=sa;password=PLACEHOLDER;Inte" +
            "grated Security=false")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string user1ConnectionString2 {
            get {
                // Unlike its siblings, this default targets a different catalog, so code reading
                // this key talks to a separate database.
                return ((string)(this["user1ConnectionString2"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.\\SERVER_CYVELIN;Initial Catalog=user_sandogh_1;user id=sa;password=PLACEHOLDER;" +
            "Integrated Security=false")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string user1ConnectionString {
            get {
                // Same catalog as user1ConnectionString1, and SQL Server instance names are not
                // case-sensitive, so both defaults reach the same database.
                return ((string)(this["user1ConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.\\server_cyvelin;Initial Catalog=user_sandogh_1;Persist Security Info=Tru" +
            "e;User ID=sa;Password=PLACEHOLDER")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string constringserver {
            get {
                // Persist Security Info=True keeps the password in the connection's
                // ConnectionString after it opens; the other three entries leave it at the default
                // of false.
                return ((string)(this["constringserver"]));
            }
        }
    }
}
