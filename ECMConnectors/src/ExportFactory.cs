/*
 * Maps an export type name to a new connector instance, matching the name without regard to case
 * against nine fixed keys.
 */
using System;

namespace ECMConnectors {
    public class ExportFactory {
        /// <summary>
        /// Each call returns a fresh object. For example, "Dropbox" and "dropbox" both upper-case
        /// to "DROPBOX" and yield a new Dropbox. A null name throws NullReferenceException at the
        /// first ToUpper.
        /// </summary>
        public static IExport GetExport(string ExportType) {
            if ("SHAREPOINT" == ExportType.ToUpper()) {
                return new ECMConnectors.SharePoint();
            }
            if ("DROPBOX" == ExportType.ToUpper()) {
                return new ECMConnectors.Dropbox();
            }
            if ("IRISNEXT" == ExportType.ToUpper()) {
                return new ECMConnectors.IRISNext();
            }
            if ("GOOGLEDOCS" == ExportType.ToUpper()) {
                return new ECMConnectors.GoogleDocs();
            }
            if ("EVERNOTE" == ExportType.ToUpper()) {
                return new ECMConnectors.Evernote();
            }
            if ("THEREFORE" == ExportType.ToUpper()) {
                return new ECMConnectors.Therefore();
            }
            if ("BOX" == ExportType.ToUpper()) {
                return new ECMConnectors.Box();
            }
            if ("FTP" == ExportType.ToUpper()) {
                return new ECMConnectors.FTP();
            }
            if ("SKYDRIVE" == ExportType.ToUpper()) {
                return new ECMConnectors.SkyDrive();
            }         

            // Unknown names, including an empty string, end here; the exception message is the
            // name exactly as given.
            throw new ArgumentException(ExportType);
        }
    }
}
