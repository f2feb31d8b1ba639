/*
 * Runs exports to a Dropbox target through the shared AbstractExport machinery, using the
 * connector assembly irisconnect.dropbox.dll. Constant flags tell callers that no user name,
 * password, server or proxy is needed, that paths can be browsed and that files may go to the root
 * folder. Connect loads the assembly. GetPathNodes, GetFields and Run then go through _connection.
 * Run hands the built configuration XML to the base _run, together with the assembly name and the
 * software key.
 */
using System;
using System.Collections.Generic;
using IRISConnect;
using System.Xml;

namespace ECMConnectors {
    public class Dropbox : AbstractExport {
        protected const string _assemblyFileName = "irisconnect.dropbox.dll";
        protected const string _softwareKey = "dwczeaGivmyuScBM5r85gQ==";

        // Static properties
        protected const bool _userNameRequired = false;
        protected const bool _PasswordRequired = false;
        protected const bool _serverRequired = false;
        protected const bool _proxyServerRequired = false;
        protected const bool _browsablePath = true;
        protected const bool _contentTypeMustBeSelected = false;
        /// <summary>
        /// Evernote keeps this false; Dropbox allows an export straight into the top folder.
        /// </summary>
        protected const bool _canExportToRootFolder = true;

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

        public override bool CanExportToRootFolder() {
            return _canExportToRootFolder;
        }

        /// <summary>
        /// Supplies the fixed arguments for the base _run: false as the first flag, plus the
        /// assembly name and software key. Run then only has to build the XML.
        /// </summary>
        protected void _run(string filepath, string filename, XmlDocument xmldoc) {
            _run(false, filepath, filename, xmldoc, _assemblyFileName, _softwareKey);
        }
        
        public override void GetPathNodes(ref List<PathNode> nodesLst, string pathID, string path) {
            // Clearing first means that any error read back afterwards belongs to this GetNodes
            // call. A non-null error whose code is anything other than ERROR_CODE_NONE becomes an
            // exception.
            _connection.ClearLastError();
            Node[] nodes = _connection.GetNodes(pathID);
            if (_connection.GetLastError() != null && (_connection.GetLastError().code != ErrorCode.ERROR_CODE_NONE)) {
                throw new Exception(_connection.GetLastError());
            }
            
            // The nodes are appended to the caller's list through _recursNodes rather than
            // replacing its contents.
            _recursNodes(nodes, ref nodesLst, "", 2, new string[] { "Collection" }, new string[0]);
        }
        public override bool IsServerRequired() {
            return _serverRequired;
        }
        public override bool ContentTypeMustBeSelected() {
            return _contentTypeMustBeSelected;
        }
        public override void GetFields(out List<IndexField> optionalFields, out List<IndexField> mandatoryFields)
        {
            mandatoryFields = new List<IndexField>();
            optionalFields = new List<IndexField>();
            // Fields are looked up for the configured PathID, not for any path passed in by a
            // caller.
            _getFields(ref optionalFields, ref mandatoryFields, _config.PathID);
        }
        /// <summary>
        /// The XML comes from the stored config and the index fields, with all three flags false
        /// and no content type.
        /// </summary>
        public override void Run(string filepath, string filename, ref ErrorMessage error, List<IndexField> idxfieldLst) {
            _run(filepath, filename, _constructConfigXml(_config, false, false, false, idxfieldLst));
        }
        /// <summary>
        /// Call this before the methods that read nodes, fields or run exports, since they all use
        /// _connection.
        /// </summary>
        public override void Connect(IConfig iconfig) {
            _connect(iconfig, _assemblyFileName); 
        }
        public override List<string> GetContentTypes(string Path, string PathId) {
            throw new NotImplementedException();
        }
        public override void DisConnect() {
            _disConnect();
        }
    }
}
