using System;
using System.Collections.Generic;
using System.Xml;
using IRISConnect;

namespace ECMConnectors {
    /// <summary>
    /// Base of the connectors that work through an IRISConnect plug-in (named by its assembly file name): it
    /// opens and closes the connection, walks the node tree, reads index fields and runs the upload with a
    /// configuration XML.
    /// </summary>
    public abstract class AbstractExport : IExport {
        protected Connection _connection;
        protected IConfig _config;
        protected bool _connected = false;
        // Node type of every node ID listed so far (GetContentTypes reads it).
        protected Dictionary<string, string> _pathID_Type = new Dictionary<string, string>();

        public abstract bool IsUserNameRequired();
        public abstract bool IsPasswordRequired();
        public abstract bool IsServerRequired();
        public abstract bool IsProxyServerRequired();
        public abstract bool IsBrowsablePath();
        public abstract bool ContentTypeMustBeSelected();
        public abstract bool CanExportToRootFolder();
        public abstract void Connect(IConfig iconfig);
        public abstract void GetPathNodes(ref List<PathNode> nodesLst, string pathID, string path);
        public abstract List<string> GetContentTypes(string Path, string PathId);
        public abstract void GetFields(out List<IndexField> optionalFields, out List<IndexField> mandatoryFields);
        public abstract void Run(string filepath, string filename, ref ErrorMessage error, List<IndexField> idxfieldLst);
        public abstract void DisConnect();

        /// <summary>
        /// Keeps the configuration, closes an open connection and opens the plug-in with the configuration's
        /// login details. Throws with the connection's error when it fails.
        /// </summary>
        protected void _connect(IConfig iconfig, string assemblyFileName) {
            _config = iconfig;
            if (_connected) {
                _disConnect();
            }
            _connection = new Connection(assemblyFileName);
            _connection.SetParameter("server", _config.Server);
            _connection.SetParameter("username", _config.Username);
            _connection.SetParameter("password", _config.Password);
            _connection.SetParameter("proxyserver", _config.ProxyServer);
            if (!_connection.Connect()) {
                throw new Exception(_connection.GetLastError());
            }
            _connected = true;
        }

        protected void _disConnect() {
            if (null != _connection) {
                _connection.Disconnect();
            }
            _connected = false;
        }

        /// <summary>
        /// Uploads the local file filepath as filename with the configuration XML; importJob hands it to the
        /// import job the XML names. Throws with the connection's error when it fails.
        /// </summary>
        protected void _run(bool importJob, string filepath, string filename, XmlDocument xmldoc, string assemblyFileName, string softwareKey) {
            if (!_connected) {
                throw new Exception(assemblyFileName + ": not connected");
            }
            _connection.SetParameter("softwarekey", softwareKey);
            if (!_connection.Run(importJob, xmldoc.OuterXml, filepath, filename)) {
                throw new Exception(_connection.GetLastError());
            }
        }

        /// <summary>
        /// Adds the nodes whose type typesToInclude names (and typesToExclude does not) to nodesLst, recording
        /// each one's type in _pathID_Type. levels counts the levels to list: above 1, each node's children are
        /// read and added the same way below it. path is the nodes' parent path, for error messages.
        /// </summary>
        protected void _recursNodes(Node[] nodes, ref List<PathNode> nodesLst, string path, int levels, string[] typesToInclude, string[] typesToExclude) {
            foreach (Node node in nodes) {
                if (Array.IndexOf(typesToInclude, node.type) < 0 || Array.IndexOf(typesToExclude, node.type) >= 0) {
                    continue;
                }
                PathNode pathNode = new PathNode(node.name, node.ID);
                nodesLst.Add(pathNode);
                _pathID_Type[node.ID] = node.type;
                if (1 < levels) {
                    _connection.ClearLastError();
                    Node[] children = _connection.GetNodes(node.ID);
                    if (_connection.GetLastError() != null && (_connection.GetLastError().code != ErrorCode.ERROR_CODE_NONE)) {
                        throw new Exception(path + "/" + node.name + ": " + _connection.GetLastError().message);
                    }
                    _recursNodes(children, ref pathNode.Children, path + "/" + node.name, levels - 1, typesToInclude, typesToExclude);
                }
            }
        }

        /// <summary>
        /// Reads the index fields of the node (or database) pathID into the two lists.
        /// </summary>
        protected void _getFields(ref List<IndexField> optionalFields, ref List<IndexField> mandatoryFields, string pathID) {
            _connection.ClearLastError();
            IndexField[] fields = _connection.GetIndexFields(pathID);
            if (_connection.GetLastError() != null && (_connection.GetLastError().code != ErrorCode.ERROR_CODE_NONE)) {
                throw new Exception(_connection.GetLastError());
            }
            foreach (IndexField field in fields) {
                if (field.mandatory) {
                    mandatoryFields.Add(field);
                } else {
                    optionalFields.Add(field);
                }
            }
        }

        /// <summary>
        /// The database of a path: its first segment ("Sales/Invoices" gives "Sales").
        /// </summary>
        protected string _getDatabasePathID(string path) {
            int slash = path.IndexOf('/');
            return (-1 < slash) ? path.Substring(0, slash) : path;
        }

        protected XmlDocument _constructConfigXml(IConfig config, bool overwrite, bool createPath, bool importJob, List<IndexField> idxfieldLst) {
            return _constructConfigXml(config, overwrite, createPath, importJob, idxfieldLst, "");
        }

        protected XmlDocument _constructConfigXml(IConfig config, bool overwrite, bool createPath, bool importJob, List<IndexField> idxfieldLst, string contentType) {
            return _constructConfigXml(config, overwrite, createPath, importJob, idxfieldLst, contentType, "");
        }

        /// <summary>
        /// The configuration XML of an upload: the flags, the configuration's path and path ID, the content type,
        /// the database (an import job's) and the index fields with their values.
        /// </summary>
        protected XmlDocument _constructConfigXml(IConfig config, bool overwrite, bool createPath, bool importJob, List<IndexField> idxfieldLst, string contentType, string databaseID) {
            XmlDocument xmldoc = new XmlDocument();
            XmlElement export = xmldoc.CreateElement("export");
            xmldoc.AppendChild(export);
            export.SetAttribute("overwrite", overwrite.ToString());
            export.SetAttribute("createPath", createPath.ToString());
            export.SetAttribute("importJob", importJob.ToString());
            export.AppendChild(xmldoc.CreateElement("path")).InnerText = config.Path;
            export.AppendChild(xmldoc.CreateElement("pathID")).InnerText = config.PathID;
            export.AppendChild(xmldoc.CreateElement("contentType")).InnerText = contentType;
            export.AppendChild(xmldoc.CreateElement("database")).InnerText = databaseID;
            XmlElement fields = (XmlElement)export.AppendChild(xmldoc.CreateElement("fields"));
            if (null != idxfieldLst) {
                foreach (IndexField idxfield in idxfieldLst) {
                    XmlElement field = (XmlElement)fields.AppendChild(xmldoc.CreateElement("field"));
                    field.SetAttribute("name", idxfield.name);
                    field.InnerText = idxfield.value ?? "";
                }
            }
            return xmldoc;
        }
    }
}
