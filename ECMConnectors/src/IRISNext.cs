/*
 * Connects exports to an IRISNext server through irisconnect.IRISNext.dll. There a target is
 * picked per database and is either a folder node or an import job. The connection has one current
 * database, set with SetParameter("database", ...), so each method that reads nodes, object types
 * or fields sets it first. Browsing the root walks all databases, lists their import jobs and
 * records each job's database in _impJobId_DB. Run uses that map to choose between a job export
 * and a folder export, and fills it by a root browse when the configured PathID is not yet there.
 */
using System;
using System.Collections.Generic;
using IRISConnect;
using System.Xml;

namespace ECMConnectors {
    public class IRISNext : AbstractExport {
        // Dictionary to remember ImpJobId's database.
        private Dictionary<string, string> _impJobId_DB = new Dictionary<string, string>(); 
        protected const string _assemblyFileName = "irisconnect.IRISNext.dll";
        protected const string _softwareKey = "L2nyYMghnwGkqGee+5pajQ==";

        // Static properties
        protected const bool _userNameRequired = true;
        protected const bool _PasswordRequired = true;
        protected const bool _serverRequired = true;
        protected const bool _proxyServerRequired = false;
        protected const bool _browsablePath = true;
        protected const bool _contentTypeMustBeSelected = true;
        protected const bool _canExportToRootFolder = false; // No Export to Root Folder

        public override bool IsUserNameRequired() {
            return _userNameRequired;
        }
        public override bool IsPasswordRequired() {
            return _PasswordRequired;
        }
        public override bool IsProxyServerRequired() {
            return _proxyServerRequired;
        }
        public override bool IsBrowsablePath() {
            return _browsablePath;
        }

        public override bool CanExportToRootFolder() {
            return _canExportToRootFolder;
        }

        protected void _run(string filepath, string filename, XmlDocument xmldoc) {
            // The first flag is true exactly when the configured PathID is a recorded import job.
            _run(_impJobId_DB.ContainsKey(_config.PathID), filepath, filename, xmldoc, _assemblyFileName, _softwareKey);
        }

        /// <summary>
        /// GetObjectTypes is called with an empty argument, so the result reflects the database
        /// last made current on the connection. Types whose content is "binary", in any letter
        /// case, are dropped; the names of the rest are returned.
        /// </summary>
        protected void _getNonBinaryObjTypes(out List<string> typesToInclude, string database) {
            typesToInclude = new List<string> ();
            ObjectType[] objTypes = _connection.GetObjectTypes("");
            foreach (ObjectType objType in objTypes) {
                if ("binary".ToUpper() != objType.content.ToUpper()) {
                    typesToInclude.Add(objType.name);
                }
            }
        }

        /// <summary>
        /// Throws on a reported error, so a failing job lookup aborts the whole root listing.
        /// </summary>
        private void _getImpJobs(out Node[] nodes) {
            
            // Retrieving nodes that represent import jobs
            _connection.ClearLastError();
            nodes = _connection.GetNodes(":jobs");
            if (_connection.GetLastError() != null && (_connection.GetLastError().code != ErrorCode.ERROR_CODE_NONE)) {
                throw new Exception(_connection.GetLastError());
            }
        }
        
        public override void GetPathNodes(ref List<PathNode> nodesLst, string pathID, string path) {
            // An empty pathID means the root: one node per database, plus the import jobs found in
            // every database.
            if ("" == pathID) {
                
                // Get databases
                _connection.ClearLastError();
                Database[] databases = _connection.GetDatabases();
                if (_connection.GetLastError() != null && (_connection.GetLastError().code != ErrorCode.ERROR_CODE_NONE)) {
                    throw new Exception(_connection.GetLastError());
                }
                
                foreach (Database database in databases) {
                    // Each database is made current before its nodes, object types and jobs are
                    // read.
                    if (!_connection.SetParameter("database", database.name)) {
                        throw new Exception(_connection.GetLastError());
                    }
                    // Get collections per database
                    _connection.ClearLastError();
                    Node[] nodes = _connection.GetNodes("");
                    // An error here leaves this database out of the list instead of throwing.
                    if ( (_connection.GetLastError() == null || (_connection.GetLastError().code == ErrorCode.ERROR_CODE_NONE))) {
                        
                        List<string> objTypes;
                        _getNonBinaryObjTypes(out objTypes, database.name);
                        
                        // retrieve and add imp jobs (if there are any)
                        Node[] impJobs;
                        _getImpJobs(out impJobs);

                        foreach (Node impJob in impJobs) {
                            // Jobs are fetched once per database, so the same ID can come up
                            // again. It is listed once, and the first database recorded for it
                            // is kept.
                            if (!nodesLst.Exists(n => n.IsJob && n.ID == impJob.ID)) {
                                nodesLst.Add(new PathNode(impJob.name, impJob.ID, true));
                            }
                            if (!_impJobId_DB.ContainsKey(impJob.ID)) {
                                // The database ID, not its name, is what Run later passes into the
                                // configuration XML for this job.
                                _impJobId_DB.Add(impJob.ID, database.ID);
                            }
                        }

                        // Database nodes carry an empty ID. The jobs found so far sit at the top
                        // level of nodesLst, ahead of this database's node.
                        PathNode node = new PathNode(database.name, "");
                        nodesLst.Add(node);

                        // The folders of this database are written into the database node's own
                        // Children, not into nodesLst.
                        _recursNodes(nodes, ref node.Children, "", 1, objTypes.ToArray(), new string[0]);
                    }
                }
            } else {

                

                    // For a sub-path, the database is the first segment of path. For example,
                    // "Archive/Invoices/2020" gives "Archive", and a path with no slash is used
                    // whole.
                    string database = path;
                
                    if (-1 < database.IndexOf('/')) {
                        database = database.Remove(database.IndexOf('/'), database.Length - database.IndexOf('/'));
                    }

                    if (!_connection.SetParameter("database", database)) {
                        throw new Exception(_connection.GetLastError());
                    }
                    _connection.ClearLastError();

                    Node[] nodes = _connection.GetNodes(pathID);
                    if (_connection.GetLastError() != null && (_connection.GetLastError().code != ErrorCode.ERROR_CODE_NONE)) {
                        throw new Exception(_connection.GetLastError());
                    }

                        List<string> objTypes;
                        _getNonBinaryObjTypes(out objTypes, database);
                        // Children of the chosen node are appended to the caller's list, with the
                        // same kind of type-name list as at the root.
                        _recursNodes(nodes, ref nodesLst, "", 2, objTypes.ToArray(), new string[0]);
            }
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
            // _getDatabasePathID works on the configured Path. Its result is made current and is
            // then also passed to _getFields.
            string database = _getDatabasePathID(_config.Path);
            if (!_connection.SetParameter("database", database)) {
                throw new Exception(_connection.GetLastError());
            }
            _getFields(ref optionalFields, ref mandatoryFields, database);

        }
        public override void Run(string filepath, string filename, ref ErrorMessage error, List<IndexField> idxfieldLst) {

            // An unknown PathID triggers a full root browse of every database just to fill
            // _impJobId_DB; the resulting node list is discarded.
            if (!_impJobId_DB.ContainsKey(_config.PathID)) {
                List<PathNode> children = new List<PathNode>();
                GetPathNodes(ref children, "", ""); // Populates _impJobId_DB.
            }

            // A job target sets the fourth flag to true and adds the job's recorded database ID.
            // Any other target is exported to a folder with only the content type.
            if (_impJobId_DB.ContainsKey(_config.PathID)) {
                _run(filepath, filename, _constructConfigXml(_config, false, false, true, idxfieldLst, _config.ContentType, _impJobId_DB[_config.PathID]));
            } else {
                _run(filepath, filename, _constructConfigXml(_config, false, false, false, idxfieldLst, _config.ContentType));
            }
        }
        public override void Connect(IConfig iconfig) {
            _connect(iconfig, _assemblyFileName); 
        }
        public override List<string> GetContentTypes(string Path, string PathId) {
            List<string> retList = new List<string>();
            // An empty PathId returns an empty list without touching the connection.
            if (0 < PathId.Length) {

                // Same first-segment rule as GetPathNodes: "Archive/Invoices" selects "Archive".
                string database = Path;
                if (-1 < database.IndexOf('/')) {
                    database = database.Remove(database.IndexOf('/'), database.Length - database.IndexOf('/'));
                }

                if (!_connection.SetParameter("database", database)) {
                    throw new Exception(_connection.GetLastError());
                }
                // Only IDs present in the base _pathID_Type map yield types, and that map's value
                // is what GetObjectTypes receives; any other ID also returns an empty list.
                if (_pathID_Type.ContainsKey(PathId)) {
                    ObjectType[] types = _connection.GetObjectTypes(_pathID_Type[PathId]);
                    foreach (ObjectType type in types) {
                        retList.Add(type.name);
                    }
                }
            }
            return retList;
        }
        public override void DisConnect() {
            _disConnect();
        }
    }
}
