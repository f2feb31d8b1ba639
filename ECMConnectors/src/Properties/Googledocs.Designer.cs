namespace ECMConnectors.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Googledocs : global::System.Configuration.ApplicationSettingsBase {
        
        private static Googledocs defaultInstance = ((Googledocs)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Googledocs())));
        
        public static Googledocs Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection server {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["server"]));
            }
            set {
                this["server"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection username {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["username"]));
            }
            set {
                this["username"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection password {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["password"]));
            }
            set {
                this["password"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection path {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["path"]));
            }
            set {
                this["path"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection pathid {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["pathid"]));
            }
            set {
                this["pathid"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool rememberPsw {
            get {
                return ((bool)(this["rememberPsw"]));
            }
            set {
                this["rememberPsw"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool askforConfirmPath {
            get {
                return ((bool)(this["askforConfirmPath"]));
            }
            set {
                this["askforConfirmPath"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection contentType
        {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["contentType"]));
            }
            set {
                this["contentType"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string proxyServer
        {
            get {
                return ((string)(this["proxyServer"]));
            }
            set {
                this["proxyServer"] = value;
            }
        }
    }
}
