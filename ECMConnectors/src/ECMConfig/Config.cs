namespace ECMConnectors.ECMConfig {
    /// <summary>
    /// Base of the connectors' settings classes. Each configuration ID keeps its own values; the password is
    /// kept encrypted with the crypto key given to the constructor.
    /// </summary>
    public abstract class Config : IConfig {
        protected string _configID;
        protected string _cryptoKey;
        protected string _path = "";
        protected string _server = "";
        protected string _password = "";
        protected string _username = "";
        protected string _pathID = "";
        protected string _contentType = "";
        protected string _proxyServer = "";

        public Config(string configID, string cryptoKey) {
            _configID = configID;
            _cryptoKey = cryptoKey;
        }

        public Config(string configID, string path, string server, string password, string username, string pathid, bool rememberPsw, string cryptoKey, bool askforConfirmPath, string contentType, string proxyServer)
            : this(configID, cryptoKey) {
            _path = path;
            _server = server;
            _password = password;
            _username = username;
            _pathID = pathid;
            RememberPsw = rememberPsw;
            AskforConfirmPath = askforConfirmPath;
            _contentType = contentType;
            _proxyServer = proxyServer;
        }

        public string Server { get { return _server; } }
        public string Username { get { return _username; } }
        public string Password { get { return _password; } }
        public string ProxyServer { get { return _proxyServer; } }
        public string Path { get { return _path; } }
        public string PathID { get { return _pathID; } }
        public string ContentType { get { return _contentType; } }
        public bool RememberPsw { get; set; }
        public bool AskforConfirmPath { get; set; }

        /// <summary>
        /// Saving is done by the settings class of each connector; the base keeps nothing of its own.
        /// </summary>
        public virtual void Save() {
        }

        public abstract void Load();

        public abstract bool MinimumRequiredLoginInfoFilled();
    }
}
