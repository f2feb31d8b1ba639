// Stand-in for the FineReader engine object (FREngine.IEngine) that GetEngineObject would hand out
// once licensed. The native stand-in never licenses one, so tests hand this engine to the programs
// themselves. Its documents recognise their image files through Debian's tesseract command
// (/usr/bin/tesseract) and export the text as plain RTF, SpreadsheetML 2003 or UTF-16 text.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace FREngine
{
    public class TesseractEngine : IEngine
    {
        public FRDocument CreateFRDocument()
        {
            return new TesseractDocument();
        }

        public IDocumentProcessingParams CreateDocumentProcessingParams()
        {
            return new ProcessingParams();
        }

        class ProcessingParams : IDocumentProcessingParams, IPageProcessingParams, IRecognizerParams
        {
            public string Languages = "English";
            public IPageProcessingParams PageProcessingParams { get { return this; } }
            public IRecognizerParams RecognizerParams { get { return this; } }
            public void SetPredefinedTextLanguage(string languages) { Languages = languages; }
        }

        class TextResult : IPlainText
        {
            public string Text { get; set; }
        }

        /// <summary>The engine's cancel result (E_ABORT), thrown when a progress handler sets Cancel.</summary>
        const int E_ABORT = unchecked((int)0x80004004);

        // Engine language names that tesseract knows under another name; any other name, or one
        // whose data is not installed, is read as English.
        static readonly Dictionary<string, string> TesseractNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "English", "eng" }, { "ChinesePRC", "chi_sim" }, { "ChineseTaiwan", "chi_tra" }, { "German", "deu" },
            { "French", "fra" }, { "Spanish", "spa" }, { "Italian", "ita" }, { "Russian", "rus" }, { "Japanese", "jpn" },
            { "Korean", "kor" }, { "Dutch", "nld" }, { "PortugueseStandard", "por" }, { "Arabic", "ara" }
        };
        static List<string> installedLanguages;

        static string TesseractLanguages(string languages)
        {
            if (installedLanguages == null)
                installedLanguages = new List<string>(RunTesseract("--list-langs").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            List<string> codes = new List<string>();
            foreach (string name in (languages ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string code;
                if (TesseractNames.TryGetValue(name.Trim(), out code) && installedLanguages.Contains(code) && !codes.Contains(code))
                    codes.Add(code);
            }
            if (codes.Count == 0)
                codes.Add("eng");
            return string.Join("+", codes.ToArray());
        }

        static string RunTesseract(string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo("tesseract", arguments);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.StandardOutputEncoding = Encoding.UTF8;
            using (Process p = Process.Start(psi))
            {
                p.ErrorDataReceived += delegate { };
                p.BeginErrorReadLine();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new COMException("tesseract failed (exit code " + p.ExitCode + ")", unchecked((int)0x80004005));
                return output;
            }
        }

        class TesseractDocument : FRDocument
        {
            readonly List<string> pages = new List<string>();
            string text = string.Empty;

            public event IFRDocumentEvents_OnProgressEventHandler OnProgress;

            void Progress(int percentage)
            {
                bool cancel = false;
                if (OnProgress != null)
                    OnProgress(this, percentage, ref cancel);
                if (cancel)
                    throw new COMException("The operation was cancelled by the user.", E_ABORT);
            }

            public void AddImageFile(string imageFilePath, object preprocessingParams, object sourceParams)
            {
                if (!File.Exists(imageFilePath))
                    throw new FileNotFoundException("Image file not found.", imageFilePath);
                pages.Add(Path.GetFullPath(imageFilePath));
            }

            public void Process(IDocumentProcessingParams documentProcessingParams)
            {
                ProcessingParams p = documentProcessingParams as ProcessingParams;
                string languages = TesseractLanguages(p != null ? p.Languages : "English");
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < pages.Count; i++)
                {
                    Progress(i * 100 / pages.Count);
                    sb.Append(RunTesseract("\"" + pages[i] + "\" stdout -l " + languages).Replace("\f", ""));
                }
                Progress(100);
                text = sb.ToString().Replace("\r\n", "\n").Trim('\n').Replace("\n", "\r\n");
            }

            public void Export(string fileName, FileExportFormatEnum exportFormat, object exportParams)
            {
                Progress(0);
                string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
                switch (exportFormat)
                {
                    case FileExportFormatEnum.FEF_RTF:
                        StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs22 ");
                        foreach (string line in lines)
                        {
                            foreach (char c in line)
                            {
                                if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                                else if (c < 128) rtf.Append(c);
                                else rtf.Append(@"\u").Append((int)(short)c).Append('?');
                            }
                            rtf.Append("\\par\r\n");
                        }
                        rtf.Append('}');
                        File.WriteAllText(fileName, rtf.ToString(), Encoding.ASCII);
                        break;
                    case FileExportFormatEnum.FEF_XLS:
                        // SpreadsheetML 2003: one row a text line, which spreadsheet programs open.
                        XmlWriterSettings settings = new XmlWriterSettings();
                        settings.Indent = true;
                        using (XmlWriter w = XmlWriter.Create(fileName, settings))
                        {
                            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
                            w.WriteStartDocument();
                            w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                            w.WriteStartElement("", "Workbook", ss);
                            w.WriteAttributeString("xmlns", "ss", null, ss);
                            w.WriteStartElement("", "Worksheet", ss);
                            w.WriteAttributeString("ss", "Name", ss, "Sheet1");
                            w.WriteStartElement("", "Table", ss);
                            foreach (string line in lines)
                            {
                                w.WriteStartElement("", "Row", ss);
                                w.WriteStartElement("", "Cell", ss);
                                w.WriteStartElement("", "Data", ss);
                                w.WriteAttributeString("ss", "Type", ss, "String");
                                w.WriteString(line);
                                w.WriteEndElement();
                                w.WriteEndElement();
                                w.WriteEndElement();
                            }
                            w.WriteEndDocument();
                        }
                        break;
                    case FileExportFormatEnum.FEF_TextUnicodeDefaults:
                        File.WriteAllText(fileName, text, Encoding.Unicode);
                        break;
                    default:
                        throw new COMException("Export format not supported: " + exportFormat, unchecked((int)0x80070057));
                }
                Progress(100);
            }

            public IPlainText PlainText
            {
                get { return new TextResult { Text = text }; }
            }

            public void Close()
            {
                pages.Clear();
            }
        }
    }
}
