using System;
using System.Runtime.InteropServices;
using FREngine;

namespace ScannOCR
{
    public partial class FrEngineHelper
    {
        /// <summary>
        /// Recognises RecognizeImagePath in RecognizeLanguages with CurrentFREngine and exports the
        /// text to ExportFilePath in ExportFileFormat. Progress modes: 1 before recognition, 2
        /// recognising, 3 exporting, then 100 when done or 101 when cancelled. The document is
        /// released here, before UnloadEngine runs. Without a loaded engine there is nothing to do.
        /// </summary>
        private void RecognizerAndExportData()
        {
            if (CurrentFREngine == null)
                return;
            if (OnProcessedPercentage != null)
                OnProcessedPercentage(1, 0, string.Empty);
            FRDocument document = CurrentFREngine.CreateFRDocument();
            try
            {
                document.AddImageFile(RecognizeImagePath, null, null);
                IDocumentProcessingParams processingParams = CurrentFREngine.CreateDocumentProcessingParams();
                processingParams.PageProcessingParams.RecognizerParams.SetPredefinedTextLanguage(string.Join(",", RecognizeLanguages ?? new string[0]));

                document.OnProgress += Document_RecognitionOnProgress;
                document.Process(processingParams);
                document.OnProgress -= Document_RecognitionOnProgress;

                document.OnProgress += Document_ExportOnProgress;
                document.Export(ExportFilePath, ExportFileFormat, null);
                document.OnProgress -= Document_ExportOnProgress;

                if (OnProcessedPercentage != null)
                    OnProcessedPercentage(100, 100, string.Empty);
            }
            catch (Exception) when (CancellationPending)
            {
                // The engine stops with an error once a progress handler passes cancel back.
                if (OnProcessedPercentage != null)
                    OnProcessedPercentage(101, 0, string.Empty);
            }
            finally
            {
                document.Close();
                ReleaseComObject(document);
            }
        }
    }
}
