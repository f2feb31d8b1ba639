using System;
using System.Collections.Generic;
using System.IO;
using ECMConnectors;
using IRISConnect;

namespace ECMExample {
    /// <summary>
    /// Picks a connector by name, connects with a configuration, lists the destination's folders and uploads a
    /// file into the chosen one (the root folder when none is named). The IRIS SDK stand-in (stubs/IRIS) keeps
    /// the document stores in a local folder tree under IRISCONNECT_ROOT.
    /// </summary>
    public static class Program {
        public static int Main(string[] args) {
            if (args.Length < 2) {
                Console.WriteLine("Usage: ECMExample.exe <connector> <file> [folder] [server] [username] [password]");
                Console.WriteLine("Connectors: SharePoint, Dropbox, IRISNext, GoogleDocs, Evernote, Therefore, Box, FTP, SkyDrive");
                return 1;
            }
            string file = args[1];
            string folder = args.Length > 2 ? args[2] : "";
            string server = args.Length > 3 ? args[3] : "";
            string username = args.Length > 4 ? args[4] : "";
            string password = args.Length > 5 ? args[5] : "";

            try {
                IExport export = ExportFactory.GetExport(args[0]);
                // DropboxConfig serves here as a configuration held in memory only (it is not saved).
                export.Connect(new DropboxConfig("example", folder, server, password, username, "", false, "example", false, "", ""));

                string pathID = folder;
                if (export.IsBrowsablePath()) {
                    List<PathNode> nodes = new List<PathNode>();
                    export.GetPathNodes(ref nodes, "", "");
                    Console.WriteLine("Folders:");
                    pathID = Print(nodes, "", folder);
                    if (null == pathID) {
                        Console.WriteLine("Folder not listed: " + folder);
                        return 2;
                    }
                }
                string contentType = "";
                if (export.ContentTypeMustBeSelected()) {
                    List<string> contentTypes = export.GetContentTypes(folder, pathID);
                    contentType = contentTypes.Count > 0 ? contentTypes[0] : "";
                    Console.WriteLine("Content type: " + contentType);
                }

                export.Connect(new DropboxConfig("example", folder, server, password, username, pathID, false, "example", false, contentType, ""));
                ErrorMessage error = null;
                export.Run(Path.GetFullPath(file), Path.GetFileName(file), ref error, new List<IndexField>());
                export.DisConnect();
                Console.WriteLine("Uploaded " + Path.GetFileName(file) + " to " + args[0] + ":/" + folder);
                return 0;
            } catch (Exception ex) {
                Console.WriteLine("Failed: " + ex.Message);
                return 3;
            }
        }

        // Prints the nodes as paths and returns the ID of the node whose path is folder ("" for the root folder).
        private static string Print(List<PathNode> nodes, string parent, string folder) {
            string found = ("" == folder) ? "" : null;
            foreach (PathNode node in nodes) {
                string path = parent + node.Name;
                Console.WriteLine("  " + path + (node.IsJob ? "  [import job]" : ""));
                if (path == folder && (node.IsJob || "" != node.ID)) {
                    found = node.ID;
                }
                string child = Print(node.Children, path + "/", folder);
                if (null == found) {
                    found = child;
                }
            }
            return found;
        }
    }
}
