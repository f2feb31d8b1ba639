using System.Collections.Generic;
using IRISConnect;

namespace ECMConnectors {
    /// <summary>
    /// A connector that exports a file to a document store. The Is...Required flags tell which login details
    /// it needs; Connect opens it with a configuration, GetPathNodes browses the destination, Run uploads.
    /// </summary>
    public interface IExport {
        bool IsUserNameRequired();
        bool IsPasswordRequired();
        bool IsServerRequired();
        bool IsProxyServerRequired();
        bool IsBrowsablePath();
        bool ContentTypeMustBeSelected();
        bool CanExportToRootFolder();
        void Connect(IConfig iconfig);
        void GetPathNodes(ref List<PathNode> nodesLst, string pathID, string path);
        List<string> GetContentTypes(string Path, string PathId);
        void GetFields(out List<IndexField> optionalFields, out List<IndexField> mandatoryFields);
        void Run(string filepath, string filename, ref ErrorMessage error, List<IndexField> idxfieldLst);
        void DisConnect();
    }
}
