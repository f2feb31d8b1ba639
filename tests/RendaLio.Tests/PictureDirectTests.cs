using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PictureDirect;
using RendaLio.Controls;
using RendaLio.DAL;
using RendaLio.DATA;
using Xunit;

namespace RendaLio.Tests
{
    /// <summary>PictureDirect with the scanner stand-in (stubs/NvUSB) and the Win32 stand-in (stubs/Win32).</summary>
    public class PictureDirectTests
    {
        /// <summary>The program that has the focus: takes the picture on the clipboard when Ctrl+V comes.</summary>
        private class PasteTarget : Form
        {
            public Image Pasted;

            public PasteTarget()
            {
                KeyPreview = true;
                StartPosition = FormStartPosition.Manual;
                Location = new Point(300, 300);
                Controls.Add(new TextBox());
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                if (e.Control && e.KeyCode == Keys.V)
                    Pasted = ClipboardPicture();
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// The picture on the clipboard. Mono's Clipboard.GetImage gives none back (its X11 clipboard
        /// hands out no images), so it is read from the store of Mono's X11 driver.
        /// </summary>
        private static Image ClipboardPicture()
        {
            object store = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11")
                .GetField("Clipboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return (Image)store.GetType().GetMethod("GetImage").Invoke(store, null);
        }

        /// <summary>Settings and language as ApplicationStart loads them; the scanner feed in the folder.</summary>
        private static string Prepare(string folder)
        {
            ScannerFeed.Use(Path.Combine(folder, "feed"));
            string config = Path.Combine(folder, "Config", "App.cfg");
            AppConfigDataAccess.InitializeAppConfig(config);
            AppConfigEntity.AllSystemLanguages = new[] { "en", "zh-CN" };
            AppGlobalVariable.InitializeLanguage(AppConfigDataAccess.AppConfig.StartLanguage, "PictureDirect.Languages.Language", typeof(FrmMainUI).Assembly);
            AppGlobalVariable.UsbScan = new NvUsbHelper();
            return config;
        }

        private static bool PumpUntil(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Red top left, blue top right, green bottom half.</summary>
        private static Bitmap Page()
        {
            Bitmap page = new Bitmap(40, 30);
            using (Graphics g = Graphics.FromImage(page))
            {
                g.FillRectangle(Brushes.Red, 0, 0, 20, 15);
                g.FillRectangle(Brushes.Blue, 20, 0, 20, 15);
                g.FillRectangle(Brushes.Lime, 0, 15, 40, 15);
            }
            return page;
        }

        private static void AssertColor(Color expected, Color actual)
        {
            Assert.True(Math.Abs(expected.R - actual.R) < 8 && Math.Abs(expected.G - actual.G) < 8 && Math.Abs(expected.B - actual.B) < 8,
                expected + " expected, " + actual + " found");
        }

        [Fact]
        public void AFedPageGoesToTheClipboardAndIsPastedIntoTheFocusedProgram()
        {
            Prepare(TestPaths.NewFolder());
            using (FrmMainUI main = new FrmMainUI())
            using (PasteTarget target = new PasteTarget())
            {
                main.Show();
                try
                {
                    Assert.Equal("Auto scan", Find<Label>(main, "lblMessage").Text);
                    target.Show();
                    target.Activate();
                    target.Controls[0].Focus();
                    // With no window manager under Xvfb, keys go to the window under the pointer.
                    Cursor.Position = new Point(target.Left + target.Width / 2, target.Top + target.Height / 2);
                    PumpUntil(() => false, 1);
                    Clipboard.Clear();

                    using (Bitmap page = Page())
                        ScannerFeed.Feed(page);
                    Assert.True(PumpUntil(() => target.Pasted != null), "nothing was pasted");
                }
                finally
                {
                    main.Close();
                }

                // The default (left-right) feed turned back: the page as fed.
                Bitmap pasted = (Bitmap)target.Pasted;
                Assert.Equal(new Size(40, 30), pasted.Size);
                AssertColor(Color.Red, pasted.GetPixel(5, 5));
                AssertColor(Color.Blue, pasted.GetPixel(35, 5));
                AssertColor(Color.Lime, pasted.GetPixel(20, 25));
            }
        }

        [Fact]
        public void SettingsChoicesAreSavedAndSentToTheScannerAtTheNextStart()
        {
            string folder = TestPaths.NewFolder();
            string config = Prepare(folder);
            AppGlobalVariable.UsbScan.CheckDeviceExist();
            using (FrmPicDirectAppSetting dialog = new FrmPicDirectAppSetting())
            {
                dialog.Show();
                Find<RadioButton>(dialog, "CtrScanSetting_rbtnGray").Checked = true;
                Find<RadioButton>(dialog, "CtrScanSetting_rbtnLowDpi").Checked = true;
                Find<RadioButton>(dialog, "CtrScanSetting_rbtnTopBottomScan").Checked = true;
                Find<ComboBox>(dialog, "cmbSystemLanguage").SelectedValue = "zh-CN";
                Find<Button>(dialog, "Frm_BtnSave").PerformClick();
            }

            AppConfigDataAccess.InitializeAppConfig(config);
            ScanSettingEntity saved = AppConfigDataAccess.AppConfig.PicDirectScanSetting;
            Assert.Equal(new[] { 0, 0, 0 }, new[] { saved.ScanColor, saved.ScanDpi, saved.ScanDirection });
            Assert.Equal("zh-CN", AppConfigDataAccess.AppConfig.StartLanguage);

            // The scanner back in colour, so only the start can make the page grey.
            AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_COLOR);
            Prepare(folder);
            Bitmap picture = null;
            using (FrmMainUI main = new FrmMainUI())
            {
                main.Show();
                try
                {
                    Assert.Equal("自动扫描", Find<Label>(main, "lblMessage").Text);
                    Clipboard.Clear();
                    using (Bitmap page = Page())
                        ScannerFeed.Feed(page);
                    Assert.True(PumpUntil(() => (picture = (Bitmap)ClipboardPicture()) != null), "no picture on the clipboard");
                }
                finally
                {
                    main.Close();
                }
            }
            // Top-bottom feed: the page's columns come as rows, not turned back, and mirrored: its top
            // left (red) at the top right, its bottom half (green) on the left; grey.
            Assert.Equal(new Size(30, 40), picture.Size);
            AssertColor(Color.FromArgb(76, 76, 76), picture.GetPixel(25, 5));
            AssertColor(Color.FromArgb(150, 150, 150), picture.GetPixel(5, 5));
            NvUsbHelper scanner = new NvUsbHelper();
            scanner.CheckDeviceExist();
            scanner.GetDeviceDataInfo();
            Assert.Equal(MSDC_VENDOR_DPI_ENUM.MSDC_VENDOR_DPI_L, scanner.DataInfo.Dpi);
        }
    }
}
