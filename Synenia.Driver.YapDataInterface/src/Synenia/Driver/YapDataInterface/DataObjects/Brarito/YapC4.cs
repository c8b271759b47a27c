/*
 * Exposes four user-scoped application settings through one shared instance: a WMI number, a WMI
 * label text ID, a traceability switch and a traceability file path. Each property reads or writes
 * the ApplicationSettingsBase indexer under its own name, so each string key must match its
 * setting name. The value in each DefaultSettingValue attribute applies until a user value is
 * saved.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.1.0.0")]
    internal sealed class YapC4 : global::System.Configuration.ApplicationSettingsBase
    {
        
        /// <summary>
        /// Synchronized wraps the single instance so several threads can read and write the
        /// settings, and Default always returns this same object.
        /// </summary>
        private static YapC4 defaultInstance = ((YapC4)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new YapC4())));
        
        public static YapC4 Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1234567890123456789")]
        public string WMINumber
        {
            get
            {
                return ((string)(this["WMINumber"]));
            }
            set
            {
                this["WMINumber"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int WMILabelTextID
        {
            get
            {
                // The indexer returns object, so this cast expects an int; the default "3" is
                // converted to the int 3 when the setting is loaded.
                return ((int)(this["WMILabelTextID"]));
            }
            set
            {
                this["WMILabelTextID"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TraceabilityEnable
        {
            get
            {
                return ((bool)(this["TraceabilityEnable"]));
            }
            set
            {
                this["TraceabilityEnable"] = value;
            }
        }
        
        /// <summary>
        /// The default is a fixed Windows path on drive D, and a saved user-level value replaces
        /// it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("D:\\YapDRVService\\Config\\Traceability_PLU_List.txt")]
        public string TraceabilityFilePath
        {
            get
            {
                return ((string)(this["TraceabilityFilePath"]));
            }
            set
            {
                this["TraceabilityFilePath"] = value;
            }
        }
    }
}
