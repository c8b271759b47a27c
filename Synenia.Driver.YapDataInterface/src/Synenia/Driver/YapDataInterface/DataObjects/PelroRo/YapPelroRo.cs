/*
 * Typed access to report e-mail settings stored through ApplicationSettingsBase. Each property
 * reads and writes the base indexer under a key spelled exactly like the property. When no
 * configured value exists, the settings system converts the text in the property's
 * DefaultSettingValue attribute to the property type. Code reaches the values through the single
 * static Default instance, so every reader in the process shares one object and sees a setter's
 * change at once.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
    /// <summary>
    /// PelroRo settings: the SMTP server and addresses of the report e-mail, and whether it is sent.
    /// Application-scoped: under Mono, user-scoped values in the program's .config are overlaid with
    /// these built-in defaults.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.1.0.0")]
    internal sealed class YapPelroRo : global::System.Configuration.ApplicationSettingsBase
    {
        
        /// <summary>
        /// Created once, when the type is first used. Synchronized flags the instance for locked
        /// access and returns that same object, which is why the cast back to YapPelroRo succeeds.
        /// </summary>
        private static YapPelroRo defaultInstance = ((YapPelroRo)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new YapPelroRo())));
        
        /// <summary>
        /// Shared by all callers; no other instance of the class is created in this file.
        /// </summary>
        public static YapPelroRo Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Sender_EmailAddress
        {
            get
            {
                // The key must match a declared setting name, because ApplicationSettingsBase
                // throws SettingsPropertyNotFoundException for an unknown key. Renaming the
                // property without changing this string therefore breaks it.
                return ((string)(this["Sender_EmailAddress"]));
            }
            set
            {
                // Assigns the value only in memory for this instance; nothing in this file writes
                // it back to the configuration file.
                this["Sender_EmailAddress"] = value;
            }
        }
        
        /// <summary>
        /// Like the other string settings here, the server address is returned exactly as stored,
        /// with no trimming or validation.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_Address
        {
            get
            {
                return ((string)(this["SMTP_Address"]));
            }
            set
            {
                this["SMTP_Address"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_Login
        {
            get
            {
                return ((string)(this["SMTP_Login"]));
            }
            set
            {
                this["SMTP_Login"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_Pass
        {
            get
            {
                return ((string)(this["SMTP_Pass"]));
            }
            set
            {
                this["SMTP_Pass"] = value;
            }
        }
        
        /// <summary>
        /// Kept as text with the default "25", the standard SMTP port; any code that uses it has to
        /// parse it to a number.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public string SMTP_Port
        {
            get
            {
                return ((string)(this["SMTP_Port"]));
            }
            set
            {
                this["SMTP_Port"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YapNET PelroRo")]
        public string Sender_EmailTopic
        {
            get
            {
                return ((string)(this["Sender_EmailTopic"]));
            }
            set
            {
                this["Sender_EmailTopic"] = value;
            }
        }
        
        /// <summary>
        /// The two admin addresses are separate settings, and each holds a single string rather
        /// than a list.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Admin1_EmailAddress
        {
            get
            {
                return ((string)(this["Admin1_EmailAddress"]));
            }
            set
            {
                this["Admin1_EmailAddress"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Admin2_EmailAddress
        {
            get
            {
                return ((string)(this["Admin2_EmailAddress"]));
            }
            set
            {
                this["Admin2_EmailAddress"] = value;
            }
        }
        
        /// <summary>
        /// The settings system converts the default text "False" to false, so the flag reads false
        /// until a configured value says otherwise.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EmailSendStatus
        {
            get
            {
                return ((bool)(this["EmailSendStatus"]));
            }
            set
            {
                this["EmailSendStatus"] = value;
            }
        }
    }
}
