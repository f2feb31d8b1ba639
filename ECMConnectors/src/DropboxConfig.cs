/*
 * Stores and restores a Dropbox export configuration in the user-scoped Properties.Dropbox
 * settings. Server, user name, path, path ID, content type and password are StringCollections
 * holding one entry per configuration ID. They are read with GetValue and written with
 * Extender.SetValue, so several configurations can sit side by side. rememberPsw,
 * askforConfirmPath and proxyServer are single values shared by all configurations. The password
 * is encrypted with the crypto key on Save and decrypted on Load, so both must be given the same
 * key.
 */
using System.Collections.Generic;
using ECMConnectors.ECMConfig;

namespace ECMConnectors {
    public class DropboxConfig : Config {
        public DropboxConfig(string configID, string cryptoKey)
            : base(configID, cryptoKey) {
        }

        public DropboxConfig(string configID, string path, string server, string password, string username, string pathid, bool rememberPsw, string cryptoKey, bool askforConfirmPath, string contentType, string proxyServer)
            : base(configID, path, server, password, username, pathid, rememberPsw, cryptoKey, askforConfirmPath, contentType, proxyServer) {
        }

        /// <summary>
        /// Removes only the entries keyed by configID from the six per-configuration collections,
        /// then saves. The shared flags and the proxy server keep their values.
        /// </summary>
        public static void ResetFactorySettings(string configID) {
            ECMConnectors.Properties.Dropbox.Default.server = Extender.Remove(configID, ECMConnectors.Properties.Dropbox.Default.server);
            ECMConnectors.Properties.Dropbox.Default.username = Extender.Remove(configID, ECMConnectors.Properties.Dropbox.Default.username);
            ECMConnectors.Properties.Dropbox.Default.path = Extender.Remove(configID, ECMConnectors.Properties.Dropbox.Default.path);
            ECMConnectors.Properties.Dropbox.Default.pathid = Extender.Remove(configID, ECMConnectors.Properties.Dropbox.Default.pathid);
            ECMConnectors.Properties.Dropbox.Default.contentType = Extender.Remove(configID, ECMConnectors.Properties.Dropbox.Default.contentType);
            ECMConnectors.Properties.Dropbox.Default.password = Extender.Remove(configID, ECMConnectors.Properties.Dropbox.Default.password);
            ECMConnectors.Properties.Dropbox.Default.Save();
        }

        public override void Save() {
            // The base Save runs first. The Dropbox settings are then updated and written out by
            // the single Save call at the end.
            base.Save();
            ECMConnectors.Properties.Dropbox.Default.server = Extender.SetValue(_configID, ECMConnectors.Properties.Dropbox.Default.server, _server);
            ECMConnectors.Properties.Dropbox.Default.username = Extender.SetValue(_configID, ECMConnectors.Properties.Dropbox.Default.username, _username);
            ECMConnectors.Properties.Dropbox.Default.path = Extender.SetValue(_configID, ECMConnectors.Properties.Dropbox.Default.path, _path);
            ECMConnectors.Properties.Dropbox.Default.pathid = Extender.SetValue(_configID, ECMConnectors.Properties.Dropbox.Default.pathid, _pathID);
            // These two flags and the proxy server below are not keyed by _configID, so saving any
            // configuration overwrites them for every configuration.
            ECMConnectors.Properties.Dropbox.Default.rememberPsw = RememberPsw;
            ECMConnectors.Properties.Dropbox.Default.askforConfirmPath = AskforConfirmPath;
            ECMConnectors.Properties.Dropbox.Default.contentType = Extender.SetValue(_configID, ECMConnectors.Properties.Dropbox.Default.contentType, ContentType);
            ECMConnectors.Properties.Dropbox.Default.proxyServer = _proxyServer;
            // The stored entry is the EncryptString result. Load reverses it with DecryptString
            // and the same _cryptoKey.
            ECMConnectors.Properties.Dropbox.Default.password = Extender.SetValue(_configID, ECMConnectors.Properties.Dropbox.Default.password, IRIS.Common.Encryption.EncryptString(_password, _cryptoKey));

            ECMConnectors.Properties.Dropbox.Default.Save();
        
        }


        /// <summary>
        /// Always true, matching the Dropbox export, which needs no user name, password or server.
        /// </summary>
        public override bool MinimumRequiredLoginInfoFilled() {
            return true;
        }

        /// <summary>
        /// No base Load is called; every field is set here from the settings entries for _configID.
        /// </summary>
        public override void Load() {
            
            _server = ECMConnectors.Properties.Dropbox.Default.server.GetValue(_configID);
            _proxyServer = ECMConnectors.Properties.Dropbox.Default.proxyServer;
            _username = ECMConnectors.Properties.Dropbox.Default.username.GetValue(_configID);
            _path = ECMConnectors.Properties.Dropbox.Default.path.GetValue(_configID);
            _pathID =ECMConnectors.Properties.Dropbox.Default.pathid.GetValue(_configID);
            RememberPsw = ECMConnectors.Properties.Dropbox.Default.rememberPsw;
            AskforConfirmPath = ECMConnectors.Properties.Dropbox.Default.askforConfirmPath;
            _contentType = ECMConnectors.Properties.Dropbox.Default.contentType.GetValue(_configID);
            _password = IRIS.Common.Encryption.DecryptString(ECMConnectors.Properties.Dropbox.Default.password.GetValue(_configID), _cryptoKey);

        }
    }
}
