// Stand-in for the IRISConnect SDK's connection to a document service. Instead of a service it works on a local
// folder tree whose root the environment variable IRISCONNECT_ROOT names (default: <LocalApplicationData>/IRISConnect).
// - Each connector plug-in (the assembly file name it is opened with, e.g. irisconnect.dropbox.dll) is one folder
//   under the root, named in lower case without "irisconnect." and ".dll": dropbox, irisnext, evernote, ...
// - Folders are collections (node type "Collection"); a node's ID is its path below the service folder, '/'-separated.
// - IRISNext: the top-level folders are the databases, chosen with SetParameter("database", name). A database's
//   object types are listed in its file ".objecttypes", one "name|content|container type" a line
//   (without that file: "Collection|collection").
// - The folder ".jobs" of a service holds its import jobs, one folder each; GetNodes(":jobs") lists them.
// - A folder's index fields are listed in its file ".fields", one "name" or "name|mandatory" a line.
// - Run copies the file into the chosen folder (or job) and writes its index values, content type and database into
//   the sidecar file "<file name>.index" (XML) beside it.
// The stand-in checks no login and no software key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace IRISConnect
{
    public class Connection
    {
        private const string JobsID = ":jobs";
        private const string JobsFolder = ".jobs";
        private const string CollectionType = "Collection";

        private readonly string _serviceFolder;
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private bool _connected;
        private ErrorMessage _lastError = new ErrorMessage(ErrorCode.ERROR_CODE_NONE, "");

        public Connection(string assemblyFileName)
        {
            string root = Environment.GetEnvironmentVariable("IRISCONNECT_ROOT");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IRISConnect");
            string service = assemblyFileName.ToLowerInvariant();
            if (service.StartsWith("irisconnect.")) service = service.Substring("irisconnect.".Length);
            if (service.EndsWith(".dll")) service = service.Substring(0, service.Length - ".dll".Length);
            _serviceFolder = Path.Combine(root, service);
        }

        public void ClearLastError()
        {
            _lastError = new ErrorMessage(ErrorCode.ERROR_CODE_NONE, "");
        }

        public ErrorMessage GetLastError()
        {
            return _lastError;
        }

        private bool Fail(ErrorCode code, string message)
        {
            _lastError = new ErrorMessage(code, message);
            return false;
        }

        private bool CheckConnected()
        {
            return _connected || Fail(ErrorCode.ERROR_CODE_NOT_CONNECTED, "Not connected.");
        }

        /// <summary>Keeps a parameter (server, username, password, softwarekey, ...). "database" must name an existing database.</summary>
        public bool SetParameter(string name, string value)
        {
            if (string.Equals(name, "database", StringComparison.OrdinalIgnoreCase)
                && (string.IsNullOrEmpty(value) || value.StartsWith(".") || !Directory.Exists(Path.Combine(_serviceFolder, value))))
                return Fail(ErrorCode.ERROR_CODE_NOT_FOUND, "Database not found: " + value);
            _parameters[name] = value;
            return true;
        }

        public bool Connect()
        {
            ClearLastError();
            if (!Directory.Exists(_serviceFolder))
                return Fail(ErrorCode.ERROR_CODE_NOT_FOUND, "Service not found: " + _serviceFolder);
            _connected = true;
            return true;
        }

        public void Disconnect()
        {
            _connected = false;
            _parameters.Remove("database");
        }

        // The folder of a node ID: "" is the chosen database (or the service's top), ":jobs/..." lies in .jobs.
        private string FolderOf(string id)
        {
            if (id == "")
            {
                string database;
                return _parameters.TryGetValue("database", out database) ? Path.Combine(_serviceFolder, database) : _serviceFolder;
            }
            if (id == JobsID || id.StartsWith(JobsID + "/"))
                id = JobsFolder + id.Substring(JobsID.Length);
            return Path.Combine(_serviceFolder, id);
        }

        private static string[] SubFolders(string folder)
        {
            return Directory.GetDirectories(folder).Select(Path.GetFileName)
                .Where(name => !name.StartsWith(".")).OrderBy(name => name, StringComparer.Ordinal).ToArray();
        }

        public Database[] GetDatabases()
        {
            if (!CheckConnected()) return new Database[0];
            return SubFolders(_serviceFolder).Select(name => new Database { name = name, ID = name }).ToArray();
        }

        /// <summary>The collections in the node with this ID ("" the top; ":jobs" the import jobs).</summary>
        public Node[] GetNodes(string id)
        {
            if (!CheckConnected()) return new Node[0];
            string folder = FolderOf(id);
            if (id == JobsID && !Directory.Exists(folder)) return new Node[0];
            if (!Directory.Exists(folder))
            {
                Fail(ErrorCode.ERROR_CODE_NOT_FOUND, "Node not found: " + id);
                return new Node[0];
            }
            string prefix = id == "" ? (_parameters.ContainsKey("database") ? _parameters["database"] + "/" : "") : id + "/";
            return SubFolders(folder).Select(name => new Node {
                name = name, ID = prefix + name, type = id == JobsID ? "ImportJob" : CollectionType }).ToArray();
        }

        /// <summary>The chosen database's object types: all for "", else those a node of that type may hold.</summary>
        public ObjectType[] GetObjectTypes(string containerType)
        {
            if (!CheckConnected()) return new ObjectType[0];
            string file = Path.Combine(FolderOf(""), ".objecttypes");
            string[] lines = File.Exists(file) ? File.ReadAllLines(file) : new[] { CollectionType + "|collection" };
            List<ObjectType> types = new List<ObjectType>();
            foreach (string line in lines)
            {
                string[] parts = line.Split('|');
                if (parts[0].Trim() == "") continue;
                string container = parts.Length > 2 ? parts[2].Trim() : "";
                if (containerType == "" || containerType == container)
                    types.Add(new ObjectType { name = parts[0].Trim(), content = parts.Length > 1 ? parts[1].Trim() : "" });
            }
            return types.ToArray();
        }

        /// <summary>The index fields of the node with this ID (a database's name names the database).</summary>
        public IndexField[] GetIndexFields(string id)
        {
            if (!CheckConnected()) return new IndexField[0];
            string folder = FolderOf(id);
            if (!Directory.Exists(folder))
            {
                Fail(ErrorCode.ERROR_CODE_NOT_FOUND, "Node not found: " + id);
                return new IndexField[0];
            }
            string file = Path.Combine(folder, ".fields");
            if (!File.Exists(file)) return new IndexField[0];
            return File.ReadAllLines(file).Where(line => line.Trim() != "").Select(line => line.Split('|'))
                .Select(parts => new IndexField(parts[0].Trim(), "", parts.Length > 1 && parts[1].Trim() == "mandatory")).ToArray();
        }

        /// <summary>
        /// Uploads the file at filepath under the name filename as the configuration XML says (its pathID, content type,
        /// database, index fields, and the flags overwrite, createPath and importJob).
        /// </summary>
        public bool Run(bool importJob, string configXml, string filepath, string filename)
        {
            ClearLastError();
            if (!CheckConnected()) return false;
            XmlDocument config = new XmlDocument();
            config.LoadXml(configXml);
            XmlElement export = config.DocumentElement;
            string pathID = export["pathID"].InnerText;
            if (importJob && !pathID.StartsWith(JobsID + "/"))
                return Fail(ErrorCode.ERROR_CODE_NOT_FOUND, "Not an import job: " + pathID);
            string folder = FolderOf(pathID);
            if (!Directory.Exists(folder))
            {
                if (!bool.Parse(export.GetAttribute("createPath")))
                    return Fail(ErrorCode.ERROR_CODE_NOT_FOUND, "Node not found: " + pathID);
                Directory.CreateDirectory(folder);
            }
            string target = Path.Combine(folder, filename);
            bool overwrite = bool.Parse(export.GetAttribute("overwrite"));
            if (File.Exists(target) && !overwrite)
                return Fail(ErrorCode.ERROR_CODE_ALREADY_EXISTS, "File exists: " + pathID + "/" + filename);
            try
            {
                File.Copy(filepath, target, overwrite);
                XmlDocument index = new XmlDocument();
                XmlElement root = index.CreateElement("index");
                index.AppendChild(root);
                root.SetAttribute("file", filename);
                root.SetAttribute("contentType", export["contentType"].InnerText);
                root.SetAttribute("database", export["database"].InnerText);
                root.SetAttribute("importJob", importJob.ToString());
                foreach (XmlElement field in export["fields"].ChildNodes)
                    root.AppendChild(index.ImportNode(field, true));
                index.Save(target + ".index");
            }
            catch (Exception ex)
            {
                return Fail(ErrorCode.ERROR_CODE_IO, ex.Message);
            }
            return true;
        }
    }
}
