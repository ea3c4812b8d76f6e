/*
 * Exposes two application-scoped connection-string settings through one shared, synchronized
 * instance. Each getter reads its value by key from the ApplicationSettingsBase store, which
 * yields the configuration file's value or else the default given in the attribute.
 */
namespace Sandough.Forms {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so that concurrent reads from several threads go through
        /// a lock, and the static initializer builds it once for the whole program.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=server1;user id=sa;password=PLACEHOLDER;Initial Catalog=user1;Integrated Sec" +
            "urity=False")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string user1ConnectionString {
            get {
                // The indexer key must match the property name exactly, or the read fails at run
                // time with a SettingsPropertyNotFoundException.
                return ((string)(this["user1ConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=server1;user id=sa;password=PLACEHOLDER;Initial Catalog=user1;Integrated Sec" +
            "urity=False")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string user1ConnectionString1 {
            get {
                // No setter exists because the setting is application-scoped, so its value changes
                // only through the configuration file.
                return ((string)(this["user1ConnectionString1"]));
            }
        }
    }
}
