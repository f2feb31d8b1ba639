/*
 * Drives FrEngineHelper's background worker through recognition and export of one drawn page.
 * NewHelper sets up the log and app settings first, then fills in the helper's engine, image path,
 * languages and export target, and saves a 1200 by 300 page with one line of text. Run subscribes
 * to the progress and done events, starts the worker and collects each reported mode. Mode 2 is
 * the recognising stage where a test can cancel, -1 carries an error message, 100 ends a run and
 * 101 a cancel. Stages collapses repeated reports so tests can compare the sequence of stages.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;
using FREngine;
using RendaLio.DAL;
using RendaLio.DATA;
using ScannOCR;
using Xunit;

namespace RendaLio.Tests
{
    /// <summary>
    /// ScannOCR's FrEngineHelper: GetEngineObject (stubs/FREngine) refuses its licence; behind it the
    /// test hands over the tesseract stand-in engine itself.
    /// </summary>
    public class FrEngineHelperTests
    {
        private const string PageText = "Quarterly report 2026";

        private static FrEngineHelper NewHelper(string folder, FileExportFormatEnum format, string ext, IEngine engine)
        {
            // As ScannOCR starts: the log first, then the settings.
            Log4NetHelper.InitLog4NetHelper(Path.Combine(folder, "Log.cfg"));
            // The settings load once per process, and later helpers reuse them, but each helper
            // gets a fresh ABBYYSettingEntity whose SelectedLanguages become the recognition
            // languages.
            if (AppConfigDataAccess.AppConfig == null)
                AppConfigDataAccess.InitializeAppConfig(Path.Combine(folder, "App.cfg"));
            AppConfigDataAccess.AppConfig.ABBYYSetting = new ABBYYSettingEntity();

            FrEngineHelper helper = new FrEngineHelper();
            helper.CurrentFREngine = engine;
            // With a null engine, HasEngineExist is false and the worker must obtain an engine
            // itself through GetEngineObject, whose licence refusal the last test checks.
            helper.HasEngineExist = engine != null;
            helper.RecognizeImagePath = Path.Combine(folder, "page.bmp");
            helper.RecognizeLanguages = AppConfigDataAccess.AppConfig.ABBYYSetting.SelectedLanguages;
            helper.ExportFilePath = Path.Combine(folder, "export" + ext);
            helper.ExportFileFormat = format;
            using (Bitmap page = new Bitmap(1200, 300, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(page))
                using (Font font = new Font(FontFamily.GenericSansSerif, 60, GraphicsUnit.Pixel))
                {
                    g.Clear(Color.White);
                    g.DrawString(PageText, font, Brushes.Black, 40, 100);
                }
                page.Save(helper.RecognizeImagePath, ImageFormat.Bmp);
            }
            return helper;
        }

        /// <summary>Runs the helper's worker to its end; the modes it reported, in order.</summary>
        private static List<int> Run(FrEngineHelper helper, bool cancelWhileRecognising)
        {
            string error;
            return Run(helper, cancelWhileRecognising, out error);
        }

        private static List<int> Run(FrEngineHelper helper, bool cancelWhileRecognising, out string error)
        {
            List<int> modes = new List<int>();
            string reported = null;
            // Only OnRecognizeDone sets this event, so it must fire on success, error and cancel
            // alike.
            ManualResetEvent done = new ManualResetEvent(false);
            helper.OnProcessedPercentage += (mode, percentage, message) =>
            {
                // Progress may be raised off the test thread, so additions to the list are locked.
                lock (modes) modes.Add(mode);
                if (mode == -1)
                    reported = message;
                // Cancelling inside a mode-2 report stops the worker during recognition, before
                // any export.
                if (mode == 2 && cancelWhileRecognising)
                    helper.CancellationPending = true;
            };
            helper.OnRecognizeDone += () => done.Set();
            helper.RunWorkerAsync();
            // Two minutes covers a full recognition; a worker that never raises OnRecognizeDone
            // fails here instead of hanging.
            Assert.True(done.WaitOne(120000), "the worker did not finish");
            // This is the message of the last mode -1 report, or null if no error was reported.
            error = reported;
            return modes;
        }

        private static int[] Stages(List<int> modes)
        {
            // Only adjacent repeats merge: modes 0, 1, 1, 2, 2, 2, 3, 100 become 0, 1, 2, 3, 100,
            // but a stage reported again later would appear twice.
            List<int> stages = new List<int>();
            foreach (int mode in modes)
                if (stages.Count == 0 || stages[stages.Count - 1] != mode)
                    stages.Add(mode);
            return stages.ToArray();
        }

        [Theory]
        [InlineData(FileExportFormatEnum.FEF_RTF, ".doc")]
        [InlineData(FileExportFormatEnum.FEF_XLS, ".xls")]
        [InlineData(FileExportFormatEnum.FEF_TextUnicodeDefaults, ".txt")]
        public void ExportsThePagesTextInTheChosenFormat(FileExportFormatEnum format, string ext)
        {
            FrEngineHelper helper = NewHelper(TestPaths.NewFolder(), format, ext, new TesseractEngine());

            List<int> modes = Run(helper, false);

            // Repeated progress reports of one stage count once.
            Assert.Equal(new[] { 0, 1, 2, 3, 100 }, Stages(modes));
            string path = helper.ExportFilePath;
            // FEF_RTF writes RTF text starting with {\rtf1, even though the file is named .doc.
            if (format == FileExportFormatEnum.FEF_RTF)
            {
                string rtf = File.ReadAllText(path, Encoding.ASCII);
                Assert.StartsWith(@"{\rtf1", rtf);
                Assert.Contains(PageText, rtf);
            }
            else if (format == FileExportFormatEnum.FEF_XLS)
            {
                XmlDocument book = new XmlDocument();
                book.Load(path);
                // FEF_XLS writes an XML spreadsheet, so the file loads as XML and its root's
                // namespace names the spreadsheet schema.
                Assert.Equal("urn:schemas-microsoft-com:office:spreadsheet", book.DocumentElement.NamespaceURI);
                Assert.Contains(PageText, book.DocumentElement.InnerText);
            }
            else
            {
                byte[] bytes = File.ReadAllBytes(path);
                // The text format starts with FF FE, the UTF-16 little-endian byte order mark, and
                // the whole file decodes with Encoding.Unicode.
                Assert.Equal(new byte[] { 0xFF, 0xFE }, new[] { bytes[0], bytes[1] });
                Assert.Contains(PageText, Encoding.Unicode.GetString(bytes));
            }
        }

        [Fact]
        public void CancelWhileRecognisingReports101AndWritesNothing()
        {
            FrEngineHelper helper = NewHelper(TestPaths.NewFolder(), FileExportFormatEnum.FEF_RTF, ".doc", new TesseractEngine());

            List<int> modes = Run(helper, true);

            // A cancel ends with 101 as the last report; no error, no 100 and no export file may
            // follow.
            Assert.Equal(101, modes[modes.Count - 1]);
            Assert.DoesNotContain(-1, modes);
            Assert.DoesNotContain(100, modes);
            Assert.False(File.Exists(helper.ExportFilePath));
        }

        [Fact]
        public void WithoutAnEngineTheRefusedLicenceIsReportedAsAnError()
        {
            FrEngineHelper helper = NewHelper(TestPaths.NewFolder(), FileExportFormatEnum.FEF_RTF, ".doc", null);

            string error;
            List<int> modes = Run(helper, false, out error);

            // The stand-in's refusal (HRESULT 0x80040001) as the runtime words it, not a missing library.
            Assert.Equal(new[] { 0, -1 }, modes.ToArray());
            // The message must equal the runtime's own text for that HRESULT, so the worker
            // reports the exception message unchanged.
            Assert.Equal(Marshal.GetExceptionForHR(unchecked((int)0x80040001)).Message, error);
            // After the failure the helper holds no engine and is no longer busy.
            Assert.False(helper.HasEngineExist);
            Assert.Null(helper.CurrentFREngine);
            Assert.False(helper.IsBusy);
            Assert.False(File.Exists(helper.ExportFilePath));
        }
    }
}
