/*
 * Runs ScannOCR's main window through its own buttons and checks the canvas pixels. StartMainUI
 * installs a WindowsFormsSynchronizationContext, loads config, language and the engine grant from
 * a fresh folder, then builds the scanner and engine helpers and shows the form. Close must follow
 * each StartMainUI, because the static previousContext holds only one saved context. Field and
 * Mouse use reflection to reach private fields and protected mouse handlers. WaitForCanvasImage
 * pumps messages until the canvas shows a new image.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RendaLio.Controls;
using RendaLio.DAL;
using ScannOCR;
using Xunit;

namespace RendaLio.Tests
{
    /// <summary>
    /// ScannOCR's main window behind the test's grant of the embedded engine's licence: a page from the
    /// scanner stand-in, and an opened page rotated, cropped and restored in the canvas.
    /// </summary>
    public class ScannOCRTests
    {
        /// <summary>A 300 x 200 page: left half red, right half blue.</summary>
        private static Bitmap DrawPage()
        {
            // The 24-bit page is cleared blue, then columns 0 to 149 are painted red, so any x
            // below 150 is red.
            Bitmap page = new Bitmap(300, 200, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.Blue);
                g.FillRectangle(Brushes.Red, 0, 0, 150, 200);
            }
            return page;
        }

        /// <summary>
        /// GetField searches only the runtime type of owner, so a wrong name gives null and
        /// GetValue then throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// A second StartMainUI without a Close between them would overwrite this value and lose
        /// the first saved context.
        /// </summary>
        private static SynchronizationContext previousContext;

        private static void Close(FrmMainUI form)
        {
            form.Close();
            // Restoring the context after closing keeps later tests on this thread off the
            // window's context.
            SynchronizationContext.SetSynchronizationContext(previousContext);
        }

        /// <summary>Starts the window as ScannOCR's ApplicationStart does, with the grant first.</summary>
        private static FrmMainUI StartMainUI(string folder)
        {
            // The workers report back through the window's own context, not xunit's.
            previousContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Log4NetHelper.InitLog4NetHelper(Path.Combine(folder, "Log.cfg"));
            AppConfigDataAccess.AppConfig = null;
            AppConfigDataAccess.InitializeAppConfig(Path.Combine(folder, "App.cfg"));
            AppGlobalVariable.InitializeLanguage("en", "ScannOCR.Languages.Language", typeof(FrmMainUI).Assembly);
            // The grant comes before FREmbedHelper is created, in the order the summary above
            // gives.
            TestLicence.GrantEmbeddedEngine();
            AppGlobalVariable.UsbScan = new NvUsbHelper();
            AppGlobalVariable.ABBYY = new FREmbedHelper();
            FrmMainUI form = new FrmMainUI();
            form.Show();
            // One pass of the message loop lets the messages queued by Show be handled before the
            // test reads the form.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The loop ends when an image other than other is shown, or after 30 seconds. In that case
        /// it can return null or other unchanged, so callers assert on the result.
        /// </summary>
        private static Image WaitForCanvasImage(ImageCanvas canvas, Image other)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while ((canvas.Image == null || canvas.Image == other) && watch.Elapsed.TotalSeconds < 30)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return canvas.Image;
        }

        private static void AssertColour(Color expected, Image image, int x, int y)
        {
            // The cast assumes the canvas holds a Bitmap.
            Color c = ((Bitmap)image).GetPixel(x, y);
            // Each channel may differ by less than 40; for expected red (255,0,0), a pixel of
            // (220,30,30) passes.
            Assert.True(Math.Abs(c.R - expected.R) < 40 && Math.Abs(c.G - expected.G) < 40 && Math.Abs(c.B - expected.B) < 40,
                string.Format("pixel ({0},{1}) is {2}, expected {3}", x, y, c, expected));
        }

        [Fact]
        public void APageFedToTheScannerAppearsInTheCanvas()
        {
            string folder = TestPaths.NewFolder();
            ScannerFeed.Use(Path.Combine(folder, "feed"));
            FrmMainUI form = StartMainUI(folder);
            try
            {
                ImageCanvas canvas = Field<ImageCanvas>(form, "picImage");
                // Scanning is started before the page is fed.
                Field<ToolStripButton>(form, "FrmMainUI_Text_Start_Scan").PerformClick();
                using (Bitmap page = DrawPage())
                {
                    ScannerFeed.Feed(page);
                }

                // Passing null as other means any first image ends the wait.
                Image shown = WaitForCanvasImage(canvas, null);

                Assert.NotNull(shown);
                Assert.Equal(new Size(300, 200), shown.Size);
                AssertColour(Color.Red, shown, 20, 100);
                AssertColour(Color.Blue, shown, 280, 100);
                // The recognize button is expected to be enabled once a page is shown.
                Assert.True(Field<ToolStripButton>(form, "FrmMainUI_tsbtnRecognizer").Enabled);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void AnOpenedPageIsRotatedCroppedAndRestored()
        {
            string folder = TestPaths.NewFolder();
            string file = Path.Combine(folder, "page.png");
            using (Bitmap page = DrawPage())
            {
                page.Save(file, ImageFormat.Png);
            }
            FrmMainUI form = StartMainUI(folder);
            try
            {
                ImageCanvas canvas = Field<ImageCanvas>(form, "picImage");
                Assert.True(Field<ToolStripButton>(canvas, "CtrImageCanvas_openToolStripButton").Enabled);

                // What the Open button does once its file dialog returns the file (Mono's file
                // dialog itself hangs now and then under Xvfb).
                canvas.Image = (Image)AppGlobalVariable.ABBYY.LoadBitmap(file);
                Image opened = WaitForCanvasImage(canvas, null);
                Assert.Equal(new Size(300, 200), opened.Size);

                // Rotate right: the red left half comes to the top.
                Field<ToolStripButton>(canvas, "CtrImageCanvas_tsbtnRotateRight").PerformClick();
                // Rotating right swaps 300 x 200 to 200 x 300, and the red columns 0 to 149 become
                // rows 0 to 149. That makes (100,20) red and (100,280) blue.
                Assert.Equal(new Size(200, 300), canvas.Image.Size);
                AssertColour(Color.Red, canvas.Image, 100, 20);
                AssertColour(Color.Blue, canvas.Image, 100, 280);

                // Drag from just below and right of the centre past the bottom-right corner, then crop:
                // what is left is the blue lower right quarter.
                PictureBox box = Field<PictureBox>(canvas, "picImage");
                // The drag starts just past the centre and ends beyond the box's client area, so
                // the selection reaches the image's lower right corner.
                Point from = new Point(box.ClientSize.Width / 2 + 5, box.ClientSize.Height / 2 + 10);
                Point to = new Point(box.ClientSize.Width + 50, box.ClientSize.Height + 50);
                // A plain click selects nothing, so cropping then leaves the page as it is.
                Mouse(box, "OnMouseDown", from);
                Mouse(box, "OnMouseUp", from);
                Field<ToolStripButton>(canvas, "CtrImageCanvas_cutToolStripButton").PerformClick();
                Assert.Equal(new Size(200, 300), canvas.Image.Size);
                Mouse(box, "OnMouseDown", from);
                // Capture is held only while the move is sent, as during a real drag with the
                // button down.
                box.Capture = true;
                Mouse(box, "OnMouseMove", to);
                box.Capture = false;
                Mouse(box, "OnMouseUp", to);
                Field<ToolStripButton>(canvas, "CtrImageCanvas_cutToolStripButton").PerformClick();
                Image cropped = canvas.Image;
                // Ranges rather than exact sizes allow for how the box's client coordinates map
                // onto the 200 x 300 image. Roughly half of each side remains, minus the offset
                // from the centre.
                Assert.InRange(cropped.Width, 80, 100);
                Assert.InRange(cropped.Height, 120, 150);
                // Both corners are blue, so the crop lies wholly below row 150 of the rotated
                // page.
                AssertColour(Color.Blue, cropped, 2, 2);
                AssertColour(Color.Blue, cropped, cropped.Width - 2, cropped.Height - 2);

                // Undo brings the rotated page back.
                Field<ToolStripButton>(canvas, "CtrImageCanvas_tsbtnResolve").PerformClick();
                // Undo gives back the rotated 200 x 300 page, not the 300 x 200 page as opened.
                Assert.Equal(new Size(200, 300), canvas.Image.Size);
                AssertColour(Color.Red, canvas.Image, 100, 20);
            }
            finally
            {
                Close(form);
            }
        }

        private static void Mouse(Control control, string handler, Point at)
        {
            // Calls the named protected handler directly, without real input, with a single left
            // click at the given point and no wheel delta.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
        }
    }
}
