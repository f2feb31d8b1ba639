/*
 * Exercises the export connectors end to end against a folder tree named by IRISCONNECT_ROOT.
 * ExportFactory picks a connector by name, and Connect hands it a DropboxConfig that carries the
 * target path, server, credentials, path ID and content type. GetPathNodes, GetFields,
 * GetContentTypes and Run then browse, describe and upload against that tree. Each test builds its
 * own tree, so the order is always: set the root, create folders and marker files, then Connect
 * before any browse or upload. Uploads are checked together with the XML index written beside
 * them. Config persistence and a real FTP upload are tested on their own.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Xml;
using ECMConnectors;
using IRISConnect;
using Xunit;

namespace RendaLio.Tests
{
    public class ECMConnectorsTests
    {
        // A fresh folder tree for the IRIS stand-in's connection, named by IRISCONNECT_ROOT.
        private static string NewIrisRoot()
        {
            // The environment variable is process-wide, so every connector built later in the
            // process reads this tree; that is why each test takes its own fresh root.
            string root = TestPaths.NewFolder();
            Environment.SetEnvironmentVariable("IRISCONNECT_ROOT", root);
            return root;
        }

        private static string NewFile(string text)
        {
            // Each call gets its own folder, so two uploads in one test never share a source file;
            // the upload name is passed to Run separately, so scan.pdf never reaches the target.
            string file = Path.Combine(TestPaths.NewFolder(), "scan.pdf");
            File.WriteAllText(file, text);
            return file;
        }

        /// <summary>
        /// Loads the index a connector writes next to an uploaded file, at the same path with
        /// ".index" appended, and returns its root element; Load throws if no index was written.
        /// </summary>
        private static XmlElement ReadIndex(string file)
        {
            XmlDocument index = new XmlDocument();
            index.Load(file + ".index");
            return index.DocumentElement;
        }

        [Fact]
        public void ExportFactoryGivesEachConnectorByNameInAnyCaseAndRejectsAnUnknownName()
        {
            foreach (string name in new[] { "SharePoint", "Dropbox", "IRISNext", "GoogleDocs", "Evernote", "Therefore", "Box", "FTP", "SkyDrive" })
            {
                // Lower-casing each name checks that the lookup ignores case: "dropbox" must still
                // give a type whose class name is exactly "Dropbox".
                Assert.Equal(name, ExportFactory.GetExport(name.ToLower()).GetType().Name);
            }
            // An unknown name must throw ArgumentException rather than return null, and the
            // message must name what was asked for.
            ArgumentException error = Assert.Throws<ArgumentException>(() => ExportFactory.GetExport("Fax"));
            Assert.Contains("Fax", error.Message);
        }

        [Fact]
        public void DropboxIsBrowsedAndAFileUploadedWithItsIndexValuesIntoTheChosenFolder()
        {
            string root = NewIrisRoot();
            Directory.CreateDirectory(Path.Combine(root, "dropbox", "Invoices", "2024"));
            Directory.CreateDirectory(Path.Combine(root, "dropbox", "Photos"));
            // One field per line: a "|mandatory" suffix puts a field in the mandatory list and a
            // bare name in the optional list, as the GetFields asserts below expect.
            File.WriteAllText(Path.Combine(root, "dropbox", "Invoices", "2024", ".fields"), "Customer|mandatory\nNote\n");

            IExport export = ExportFactory.GetExport("Dropbox");
            // An empty path starts browsing at the top of the tree. The positions are
            // configuration ID, path, server, password, user name, path ID, and later content type
            // and proxy, as the config test's Load asserts confirm.
            export.Connect(new DropboxConfig("browse", "", "", "", "", "", false, "key", false, "", ""));
            List<PathNode> nodes = new List<PathNode>();
            export.GetPathNodes(ref nodes, "", "");
            // Top nodes come back as Invoices then Photos, and their children are already filled,
            // so nodes[0].Children holds the 2024 folder without a second call.
            Assert.Equal(new[] { "Invoices", "Photos" }, nodes.ConvertAll(n => n.Name));
            PathNode year = Assert.Single(nodes[0].Children);
            Assert.Equal("2024", year.Name);

            // Reconnecting with the browsed path and the node's ID selects the upload target;
            // GetFields then reads that folder's .fields file.
            export.Connect(new DropboxConfig("browse", "Invoices/2024", "", "", "", year.ID, false, "key", false, "", ""));
            List<IndexField> optional, mandatory;
            export.GetFields(out optional, out mandatory);
            Assert.Equal("Customer", Assert.Single(mandatory).name);
            Assert.Equal("Note", Assert.Single(optional).name);
            // Only the filled mandatory field is passed to Run, and its value must show up in the
            // index as a field element named Customer.
            mandatory[0].value = "ACME";
            ErrorMessage error = null;
            export.Run(NewFile("invoice"), "invoice.pdf", ref error, mandatory);
            export.DisConnect();

            // The file is stored under the name given to Run, invoice.pdf, with its content
            // unchanged.
            string uploaded = Path.Combine(root, "dropbox", "Invoices", "2024", "invoice.pdf");
            Assert.Equal("invoice", File.ReadAllText(uploaded));
            Assert.Equal("ACME", ReadIndex(uploaded).SelectSingleNode("field[@name='Customer']").InnerText);
        }

        [Fact]
        public void IRISNextListsDatabasesCollectionsAndImportJobsAndUploadsToACollectionAndToAJob()
        {
            string root = NewIrisRoot();
            string sales = Path.Combine(root, "irisnext", "Sales");
            Directory.CreateDirectory(Path.Combine(sales, "Invoices"));
            // Import jobs live under .jobs and are listed ahead of the databases, which is why
            // nodes[0] is the job.
            Directory.CreateDirectory(Path.Combine(root, "irisnext", ".jobs", "Nightly"));
            // Each line holds name, kind and parent; GetContentTypes is expected to give Invoice
            // and Photo, not Collection itself.
            File.WriteAllText(Path.Combine(sales, ".objecttypes"), "Collection|collection\nInvoice|document|Collection\nPhoto|binary|Collection\n");

            IExport export = ExportFactory.GetExport("IRISNext");
            // A content type must be chosen, which is why the upload Connect below passes
            // "Invoice" in the content type position.
            Assert.True(export.ContentTypeMustBeSelected());
            export.Connect(new DropboxConfig("iris", "", "local", "secret", "user", "", false, "key", false, "", ""));
            List<PathNode> nodes = new List<PathNode>();
            export.GetPathNodes(ref nodes, "", "");
            Assert.Equal(2, nodes.Count);
            Assert.True(nodes[0].IsJob);
            Assert.Equal("Nightly", nodes[0].Name);
            Assert.Equal("Sales", nodes[1].Name);
            PathNode invoices = Assert.Single(nodes[1].Children);
            Assert.Equal("Invoices", invoices.Name);
            Assert.Equal(new List<string> { "Invoice", "Photo" }, export.GetContentTypes("Sales/Invoices", invoices.ID));

            export.Connect(new DropboxConfig("iris", "Sales/Invoices", "local", "secret", "user", invoices.ID, false, "key", false, "Invoice", ""));
            ErrorMessage error = null;
            export.Run(NewFile("to collection"), "a.pdf", ref error, new List<IndexField>());
            // The chosen content type is written as the contentType attribute of the index root.
            Assert.Equal("Invoice", ReadIndex(Path.Combine(sales, "Invoices", "a.pdf")).GetAttribute("contentType"));

            // A new connector uploads to the job without browsing first: Run lists the jobs itself.
            export = ExportFactory.GetExport("IRISNext");
            // Path and ID are the job's from the earlier browse, but this fresh connector has
            // never called GetPathNodes.
            export.Connect(new DropboxConfig("iris", "Nightly", "local", "secret", "user", nodes[0].ID, false, "key", false, "", ""));
            export.Run(NewFile("to job"), "b.pdf", ref error, new List<IndexField>());
            XmlElement index = ReadIndex(Path.Combine(root, "irisnext", ".jobs", "Nightly", "b.pdf"));
            // A job upload marks its index importJob="True" and records the database, Sales, the
            // only one in this tree.
            Assert.Equal("True", index.GetAttribute("importJob"));
            Assert.Equal("Sales", index.GetAttribute("database"));
        }

        [Fact]
        public void ConfigsAreSavedLoadedAndResetPerConfigurationIdWithThePasswordEncrypted()
        {
            // Two random IDs keep these settings apart from other runs and show that resetting one
            // ID leaves the other intact.
            string a = Guid.NewGuid().ToString("N"), b = Guid.NewGuid().ToString("N");
            // Non-ASCII letters and '=' in the values make Save and Load round-trip text that is
            // not plain ASCII.
            new DropboxConfig(a, "Kunden/Ä=1", "srv", "pä=ss", "anna", "id1", true, "key", false, "Invoice", "proxy:8080").Save();
            new DropboxConfig(b, "Other", "srv2", "pw2", "bert", "id2", true, "key", false, "", "").Save();

            DropboxConfig loaded = new DropboxConfig(a, "key");
            loaded.Load();
            Assert.Equal(new[] { "Kunden/Ä=1", "srv", "pä=ss", "anna", "id1", "Invoice" },
                new[] { loaded.Path, loaded.Server, loaded.Password, loaded.Username, loaded.PathID, loaded.ContentType });
            // The stored password is not the plain text.
            object settings = typeof(DropboxConfig).Assembly.GetType("ECMConnectors.Properties.Dropbox").GetProperty("Default").GetValue(null);
            StringCollection passwords = (StringCollection)settings.GetType().GetProperty("password").GetValue(settings);
            Assert.DoesNotContain("pä=ss", string.Join("\n", new List<string>(System.Linq.Enumerable.Cast<string>(passwords))));

            // Only configuration a is reset: its Path and Password load as empty strings, while b
            // still loads pw2.
            DropboxConfig.ResetFactorySettings(a);
            loaded.Load();
            Assert.Equal("", loaded.Path);
            Assert.Equal("", loaded.Password);
            DropboxConfig other = new DropboxConfig(b, "key");
            other.Load();
            Assert.Equal("pw2", other.Password);
            // b is reset as well, so its saved settings do not outlive the test.
            DropboxConfig.ResetFactorySettings(b);

            // GoogleDocsConfig keeps its own settings under the same ID; with user name and
            // password filled the minimum login check passes, and after a reset it fails.
            new GoogleDocsConfig(a, "Docs", "", "geheim", "anna", "d1", true, "key", true, "", "").Save();
            GoogleDocsConfig docs = new GoogleDocsConfig(a, "key");
            docs.Load();
            Assert.Equal("geheim", docs.Password);
            Assert.True(docs.MinimumRequiredLoginInfoFilled());
            GoogleDocsConfig.ResetFactorySettings(a);
            docs.Load();
            Assert.False(docs.MinimumRequiredLoginInfoFilled());
        }

        [Fact]
        public void FtpUploadsAFileToTheServer()
        {
            // The FTP server .ci/run starts (.ci/vsftpd.conf: anonymous upload into the folder "upload").
            string server = Environment.GetEnvironmentVariable("ECM_TEST_FTP") ?? "ftp://127.0.0.1:2121/";
            // A random file name keeps repeated runs from colliding on the server.
            string name = Guid.NewGuid().ToString("N") + ".txt";

            IExport export = ExportFactory.GetExport("FTP");
            export.Connect(new DropboxConfig("ftp", "upload", server, "test@", "anonymous", "", false, "key", false, "", ""));
            ErrorMessage error = null;
            // Null is passed for the index fields, so the FTP connector must upload with no index.
            export.Run(NewFile("over ftp"), name, ref error, null);
            export.DisConnect();

            using (WebClient client = new WebClient())
            {
                client.Credentials = new NetworkCredential("anonymous", "test@");
                // The upload is proven by downloading the same path with the same anonymous
                // credentials; the server's trailing '/' is trimmed before joining.
                Assert.Equal("over ftp", client.DownloadString(server.TrimEnd('/') + "/upload/" + name));
            }
        }
    }
}
