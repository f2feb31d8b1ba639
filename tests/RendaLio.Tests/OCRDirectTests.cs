/*
 * Runs the OCRDirect forms in-process. Start repeats the program's startup in a fresh folder,
 * setting the scanner feed, log, settings, UI language, scanner helper and engine helper in that
 * order. The main-form test reaches the form's private worker, handler, queue and engine field by
 * reflection. It keeps the original handler's licence failure, then lets the worker recognise
 * queued pages with TesseractEngine until cancelled. The text is expected both on the clipboard
 * and pasted into the focused text box. The other tests check that the settings dialog saves the
 * checked languages and that a failing engine load surfaces as a COMException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using FREngine;
using OCRDirect;
using RendaLio.Controls;
using RendaLio.DAL;
using RendaLio.DATA;
using Xunit;

namespace RendaLio.Tests
{
    public class OCRDirectTests
    {
        /// <summary>
        /// Binding flags for the private instance members these tests reach into.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>What OCRDirect's start sets up, with the settings file in a fresh folder.</summary>
        private static string Start()
        {
            string folder = TestPaths.NewFolder();
            ScannerFeed.Use(Path.Combine(folder, "Feed"));
            Log4NetHelper.InitLog4NetHelper(Path.Combine(folder, "Log.cfg"));
            AppConfigDataAccess.InitializeAppConfig(Path.Combine(folder, "App.cfg"));
            // The language list and start language must be set before InitializeLanguage, which
            // loads the form texts from the OCRDirect assembly; the settings test expects English
            // button text.
            AppConfigEntity.AllSystemLanguages = new string[] { "en", "zh-CN" };
            AppConfigDataAccess.AppConfig.StartLanguage = "en";
            AppGlobalVariable.InitializeLanguage("en", "OCRDirect.Languages.Language", typeof(FrmMainUI).Assembly);
            AppGlobalVariable.UsbScan = new NvUsbHelper();
            // The grant must precede creating FREmbedHelper.
            TestLicence.GrantEmbeddedEngine();
            AppGlobalVariable.ABBYY = new FREmbedHelper();
            return folder;
        }

        private static void WaitFor(Func<bool> done, int seconds)
        {
            // Pumps form messages every 20 ms so the forms keep handling events while the test
            // waits. It returns when done() is true or time runs out, without failing, so the
            // caller's asserts decide.
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!done() && DateTime.UtcNow < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void AFedPageIsRecognisedAndItsTextPastedIntoTheActiveWindow()
        {
            Start();
            AppConfigDataAccess.AppConfig.ABBYYSetting = new ABBYYSettingEntity { SelectedLanguages = new string[] { "English" } };

            using (Form target = new Form { Text = "target", StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(300, 300, 400, 200) })
            using (FrmMainUI form = new FrmMainUI())
            {
                TextBox box = new TextBox { Multiline = true, Dock = DockStyle.Fill };
                target.Controls.Add(box);

                // The engine loader (stubs/FREngine) refuses its licence, so the form's own loop stops
                // at its start; behind that the test hands the form the stand-in engine and lets the
                // form recognise each page its scan loop queues.
                BackgroundWorker worker = (BackgroundWorker)typeof(FrmMainUI).GetField("bgWorkRecognize", Private).GetValue(form);
                MethodInfo doWork = typeof(FrmMainUI).GetMethod("bgWorkRecognize_DoWork", Private);
                MethodInfo recognize = typeof(FrmMainUI).GetMethod("RecognizeImageData", Private);
                System.Collections.Generic.Queue<Bitmap> queue = (System.Collections.Generic.Queue<Bitmap>)typeof(FrmMainUI).GetProperty("ImageData", Private).GetValue(form, null);
                // The original handler is detached and then invoked inside the new one, so its
                // exception is caught there instead of ending the worker.
                worker.DoWork -= (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), form, doWork);
                Exception refusal = null;
                worker.DoWork += delegate(object sender, DoWorkEventArgs e)
                {
                    // Reflection wraps the handler's exception in TargetInvocationException; the
                    // inner exception is kept for the COMException assertion.
                    try { doWork.Invoke(form, new object[] { sender, e }); }
                    catch (TargetInvocationException ex) { refusal = ex.InnerException; }
                    // Setting the private engine field after the refusal makes RecognizeImageData
                    // use TesseractEngine for every queued page.
                    typeof(FrmMainUI).GetField("CurrentFREngine", Private).SetValue(form, new TesseractEngine());
                    // Loops until the worker is cancelled, polling an empty queue every 100 ms.
                    while (!worker.CancellationPending)
                    {
                        if (queue.Count > 0) recognize.Invoke(form, new object[] { queue.Dequeue() });
                        else Thread.Sleep(100);
                    }
                };

                form.Show();
                target.Show();
                target.Activate();
                // Focus goes to the text box so the pasted text lands in it.
                box.Focus();
                // With no window manager under Xvfb, keys go to the window under the pointer.
                Cursor.Position = new Point(target.Left + target.Width / 2, target.Top + target.Height / 2);

                using (Bitmap page = new Bitmap(1000, 240))
                using (Graphics g = Graphics.FromImage(page))
                using (Font font = new Font("DejaVu Sans", 40))
                {
                    g.Clear(Color.White);
                    g.DrawString("SCANNED PAGE 42", font, Brushes.Black, 40, 70);
                    ScannerFeed.Feed(page);
                }

                // Allows up to a minute for the scan loop to pick up the page, recognise it and
                // paste; the clipboard is read before the form closes.
                WaitFor(() => box.Text.Contains("PAGE"), 60);
                string clipboard = Clipboard.GetText();
                form.Close();

                Assert.IsType<COMException>(refusal);
                // The text must be both on the clipboard and in the box, showing it was copied and
                // then pasted.
                Assert.Contains("SCANNED PAGE 42", clipboard);
                Assert.Contains("SCANNED PAGE 42", box.Text);
            }
        }

        [Fact]
        public void TheSettingsDialogSavesTheCheckedOcrLanguages()
        {
            string folder = Start();

            using (FrmOcrDirectAppSetting dialog = new FrmOcrDirectAppSetting(false))
            {
                dialog.Show();
                // The language list sits inside the dialog's private CtrABBYYSetting control, and
                // each item's Value is a language name.
                CheckedListBox list = (CheckedListBox)typeof(CtrABBYYSetting).GetField("checkedListBox1", Private)
                    .GetValue(typeof(FrmOcrDirectAppSetting).GetField("ctrABBYYSetting1", Private).GetValue(dialog));
                for (int i = 0; i < list.Items.Count; i++)
                {
                    string language = ((TextValueEntity)list.Items[i]).Value;
                    // Exactly German and French end up checked, and every other item is unchecked.
                    list.SetItemChecked(i, language == "German" || language == "French");
                }
                Button save = (Button)typeof(FrmOcrDirectAppSetting).GetField("Frm_BtnSave", Private).GetValue(dialog);

                Assert.Equal("Save", save.Text);
                save.PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }

            // Reloading the settings file checks what Save wrote to disk; the languages must come
            // back in the order French, German.
            AppConfigDataAccess.InitializeAppConfig(Path.Combine(folder, "App.cfg"));
            Assert.Equal(new string[] { "French", "German" }, AppConfigDataAccess.AppConfig.ABBYYSetting.SelectedLanguages);
        }

        [Fact]
        public void AnArabicEngineThatFailsToLoadStopsTheRecognition()
        {
            Start();
            // With Arabic selected, selectEngineAndStart must throw, and the COMException arrives
            // wrapped by the reflection call.
            AppConfigDataAccess.AppConfig.ABBYYSetting = new ABBYYSettingEntity { SelectedLanguages = new string[] { "Arabic" } };
            using (FrmMainUI form = new FrmMainUI())
            {
                TargetInvocationException e = Assert.Throws<TargetInvocationException>(
                    () => typeof(FrmMainUI).GetMethod("selectEngineAndStart", Private).Invoke(form, null));
                Assert.IsType<COMException>(e.InnerException);
            }
        }
    }
}
