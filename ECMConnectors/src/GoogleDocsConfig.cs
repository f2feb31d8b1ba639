/*
 * Stores and restores a Google Docs export configuration in the user-scoped Properties.Googledocs
 * settings. Server, user name, path, path ID, content type and password are StringCollections with
 * one entry per configuration ID. They are read through GetValue and written through
 * Extender.SetValue. rememberPsw, askforConfirmPath and proxyServer hold one value for all
 * configurations. The password is encrypted with the crypto key when saved and decrypted with it
 * when loaded, so the same key must be used both ways.
 */
using System.Collections.Generic;
using ECMConnectors.ECMConfig;

namespace ECMConnectors {
    public class GoogleDocsConfig : Config {
        public GoogleDocsConfig(string configID, string cryptoKey)
            : base(configID, cryptoKey) {
        }

        public GoogleDocsConfig(string configID, string path, string server, string password, string username, string pathid, bool rememberPsw, string cryptoKey, bool askforConfirmPath, string contentType, string proxyServer)
            : base(configID, path, server, password, username, pathid, rememberPsw, cryptoKey, askforConfirmPath, contentType, proxyServer) {
        }

        /// <summary>
        /// Removes only the configID entries from the six keyed collections and saves. The shared
        /// flags and the proxy server are left as they are.
        /// </summary>
        public static void ResetFactorySettings(string configID) {
            ECMConnectors.Properties.Googledocs.Default.server = Extender.Remove(configID, ECMConnectors.Properties.Googledocs.Default.server);
            ECMConnectors.Properties.Googledocs.Default.username = Extender.Remove(configID, ECMConnectors.Properties.Googledocs.Default.username);
            ECMConnectors.Properties.Googledocs.Default.path = Extender.Remove(configID, ECMConnectors.Properties.Googledocs.Default.path);
            ECMConnectors.Properties.Googledocs.Default.pathid = Extender.Remove(configID, ECMConnectors.Properties.Googledocs.Default.pathid);
            ECMConnectors.Properties.Googledocs.Default.contentType = Extender.Remove(configID, ECMConnectors.Properties.Googledocs.Default.contentType);
            ECMConnectors.Properties.Googledocs.Default.password = Extender.Remove(configID, ECMConnectors.Properties.Googledocs.Default.password);
            ECMConnectors.Properties.Googledocs.Default.Save();
        }

        public override void Save() {
            // Base settings are saved first. The Googledocs settings are then changed in memory
            // and written once by the final Save.
            base.Save();
            ECMConnectors.Properties.Googledocs.Default.server = Extender.SetValue(_configID, ECMConnectors.Properties.Googledocs.Default.server, _server);
            ECMConnectors.Properties.Googledocs.Default.username = Extender.SetValue(_configID, ECMConnectors.Properties.Googledocs.Default.username, _username);
            ECMConnectors.Properties.Googledocs.Default.path = Extender.SetValue(_configID, ECMConnectors.Properties.Googledocs.Default.path, _path);
            ECMConnectors.Properties.Googledocs.Default.pathid = Extender.SetValue(_configID, ECMConnectors.Properties.Googledocs.Default.pathid, _pathID);
            // Not keyed by _configID: saving any configuration sets these two flags and the proxy
            // server for all of them.
            ECMConnectors.Properties.Googledocs.Default.rememberPsw = RememberPsw;
            ECMConnectors.Properties.Googledocs.Default.askforConfirmPath = AskforConfirmPath;
            ECMConnectors.Properties.Googledocs.Default.contentType = Extender.SetValue(_configID, ECMConnectors.Properties.Googledocs.Default.contentType, ContentType);
            ECMConnectors.Properties.Googledocs.Default.proxyServer = _proxyServer;
            // Stores the EncryptString result; Load decrypts it with the same _cryptoKey.
            ECMConnectors.Properties.Googledocs.Default.password = Extender.SetValue(_configID, ECMConnectors.Properties.Googledocs.Default.password, IRIS.Common.Encryption.EncryptString(_password, _cryptoKey));

            ECMConnectors.Properties.Googledocs.Default.Save();
        }

        public override bool MinimumRequiredLoginInfoFilled() {

            // Both the password and the user name must be non-empty. For example, user name "a"
            // with an empty password gives false. A null field throws instead of returning false.
            return ( (0 < _password.Length) && (0 < _username.Length));

        }

        /// <summary>
        /// Sets every field itself from the settings entries for _configID without calling a base
        /// Load.
        /// </summary>
        public override void Load() {

            _server = ECMConnectors.Properties.Googledocs.Default.server.GetValue(_configID);
            _proxyServer = ECMConnectors.Properties.Googledocs.Default.proxyServer;
            _username = ECMConnectors.Properties.Googledocs.Default.username.GetValue(_configID);
            _path = ECMConnectors.Properties.Googledocs.Default.path.GetValue(_configID);
            _pathID = ECMConnectors.Properties.Googledocs.Default.pathid.GetValue(_configID);
            RememberPsw = ECMConnectors.Properties.Googledocs.Default.rememberPsw;
            AskforConfirmPath = ECMConnectors.Properties.Googledocs.Default.askforConfirmPath;
            _contentType = ECMConnectors.Properties.Googledocs.Default.contentType.GetValue(_configID);
            _password = IRIS.Common.Encryption.DecryptString(ECMConnectors.Properties.Googledocs.Default.password.GetValue(_configID), _cryptoKey);

        }
        
    }
}
