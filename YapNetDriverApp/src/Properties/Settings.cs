/*
 * Typed, read-only access to the driver app's application-scoped settings. Each property looks up
 * its key in the settings store and casts the result. When the configuration file gives no value,
 * the value in the property's DefaultSettingValue attribute is used. All callers share one
 * instance through Default.
 */
namespace Synenia.Driver.YapNetDriverApp.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.1.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        
        /// <summary>
        /// Synchronized wraps the new instance for use from several threads; the static initializer
        /// runs once, so every caller of Default gets this same object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Debug mode: launch the debugger at start and wait for a key at the end.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DebugMode
        {
            get
            {
                // The indexer returns object, so the cast relies on the stored value having the
                // property's type. Application scope gives no setter, so a change means editing
                // the config file.
                return ((bool)(this["DebugMode"]));
            }
        }
        
        /// <summary>
        /// Input format (YapDataFileTypes): 1 YapNET, 2 SM_ETH, 3 Brarito_DigiScales_V1, 4 Brarito_InScalesInSklad_V1, 5 Brarito_DigiScales_V2, 6 PelroRo_V1.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int DataType
        {
            get
            {
                // The value is returned as configured; nothing here checks that it lies in the 1
                // to 6 range listed above.
                return ((int)(this["DataType"]));
            }
        }
        
        /// <summary>
        /// Number of retries after a communication error.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int ErrorRenewalCount
        {
            get
            {
                // Same default as YapArgs.KomunikacjaIloscPonowien, which is a fixed field there
                // and is not read from appSettings.
                return ((int)(this["ErrorRenewalCount"]));
            }
        }
        
        /// <summary>
        /// Pause before a retry, in milliseconds.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int ErrorTimeSleep
        {
            get
            {
                // Default 1000 equals YapArgs.KomunikacjaCzasPrzerwyPrzyPonowieniu, which is one
                // second in milliseconds.
                return ((int)(this["ErrorTimeSleep"]));
            }
        }
        
        /// <summary>
        /// Send to the scales one at a time.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScaleQueueDataStatus
        {
            get
            {
                // The default False applies whenever the config file has no value for this key.
                return ((bool)(this["ScaleQueueDataStatus"]));
            }
        }
        
        /// <summary>
        /// Show the status window.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool VisualInterface
        {
            get
            {
                // The default False applies whenever the config file has no value for this key.
                return ((bool)(this["VisualInterface"]));
            }
        }
    }
}
