/*
 * Exports files over FTP through an IRIS.FTPUpload client rather than the shared _connection used
 * by the other connectors. Its flags require user name, password, server and proxy server, and
 * they rule out path browsing. GetFields returns two empty lists, so FTP exports carry no index
 * fields. Connect must succeed before Run, which uploads one file into the configured Path.
 */
using System;
using System.Collections.Generic;
using IRISConnect;

namespace ECMConnectors {
    public class FTP : AbstractExport {

        // Static properties
        protected const bool _userNameRequired = true;
        protected const bool _PasswordRequired = true;
        protected const bool _serverRequired = true;
        protected const bool _proxyServerRequired = true;
        protected const bool _browsablePath = false;
        protected const bool _contentTypeMustBeSelected = false;
        protected const bool _canExportToRootFolder = true;

        /// <summary>
        /// Created once in the constructor and reused across every Connect and DisConnect of this
        /// instance.
        /// </summary>
        protected IRIS.FTPUpload _myFTPClient;

        public override bool IsUserNameRequired() {
            return _userNameRequired;
        }

        public override bool IsPasswordRequired() {
            return _PasswordRequired;
        }

        public override bool IsBrowsablePath() {
            return _browsablePath;
        }

        public override bool IsProxyServerRequired() {
            return _proxyServerRequired;
        }

        public FTP() {
            _myFTPClient = new IRIS.FTPUpload();
        }

        public override bool CanExportToRootFolder() {
            return _canExportToRootFolder;
        }

        public override void GetPathNodes(ref List<PathNode> nodesLst, string pathID, string path) {
            
        }
        public override bool IsServerRequired() {
            return _serverRequired;
        }
        public override bool ContentTypeMustBeSelected() {
            return _contentTypeMustBeSelected;
        }
        public override void GetFields(out List<IndexField> optionalFields, out List<IndexField> mandatoryFields) {
            optionalFields = new List<IndexField>();
            mandatoryFields = new List<IndexField>();            
        }
        public override void Run(string filepath, string filename, ref ErrorMessage error, List<IndexField> idxfieldLst) {
            // Upload receives the file name, the target folder from the stored config and the
            // local path; a false return is turned into an exception.
            if (!_myFTPClient.Upload(filename, _config.Path, filepath)) {
                throw new Exception(null);
            }
        }
        public override void Connect(IConfig iconfig) {
            // The config is stored before any reconnect, so a later Run uploads to this config's
            // Path.
            _config = iconfig;
            // A second Connect closes the earlier session first, so an instance holds at most one
            // session.
            if (_connected) {
                DisConnect();
            }
            if (!_myFTPClient.Connect(_config.Server, _config.Username, _config.Password, _config.ProxyServer)) {
                throw new Exception(null);
            }
            // Set only after the client reports success; a failed Connect leaves _connected false.
            _connected = true;
        }
        public override List<string> GetContentTypes(string Path, string PathId) {
            throw new NotImplementedException();
        }
        public override void DisConnect() {
            _myFTPClient.DisConnect();
            // Cleared after the client disconnects, so a following Connect does not call
            // DisConnect again.
            _connected = false;
        }
    }
}
