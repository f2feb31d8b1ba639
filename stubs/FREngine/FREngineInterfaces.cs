// Stand-in for the FineReader engine's COM interop types (FREngine): the engine, its document,
// the document's progress event and the recognition language setting, as the suite calls them.
namespace FREngine
{
    /// <summary>The engine GetEngineObject hands out.</summary>
    public interface IEngine
    {
        FRDocument CreateFRDocument();
        IDocumentProcessingParams CreateDocumentProcessingParams();
    }

    public interface IDocumentProcessingParams
    {
        IPageProcessingParams PageProcessingParams { get; }
    }

    public interface IPageProcessingParams
    {
        IRecognizerParams RecognizerParams { get; }
    }

    public interface IRecognizerParams
    {
        /// <summary>Engine language names (e.g. "English", "ChinesePRC"), separated by commas.</summary>
        void SetPredefinedTextLanguage(string languages);
    }

    public interface IPlainText
    {
        string Text { get; }
    }

    /// <summary>Raised while a document recognises or exports; setting Cancel stops the operation.</summary>
    public delegate void IFRDocumentEvents_OnProgressEventHandler(FRDocument Sender, int Percentage, ref bool Cancel);

    /// <summary>A document of the engine: image pages in, recognised text out.</summary>
    public interface FRDocument
    {
        event IFRDocumentEvents_OnProgressEventHandler OnProgress;
        /// <summary>Adds the image file as a page; the two parameter objects may be null.</summary>
        void AddImageFile(string imageFilePath, object preprocessingParams, object sourceParams);
        /// <summary>Recognises every page; a null processing parameter means English.</summary>
        void Process(IDocumentProcessingParams documentProcessingParams);
        /// <summary>Writes the recognised text to the file in the given format; exportParams may be null.</summary>
        void Export(string fileName, FileExportFormatEnum exportFormat, object exportParams);
        IPlainText PlainText { get; }
        void Close();
    }
}
