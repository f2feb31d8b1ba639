/*
 * Feeds a known page to the scanner through ScannerFeed and reads it back with NvUsbHelper's
 * polling calls, checking every pixel. The loop keeps the order the scanner needs: GetDeviceState
 * for the status, then GetDeviceDataInfo while scanning, and ReadScanImageData only once data is
 * ready. ReadScanImageData takes the image so far and returns it with the next strip added.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using RendaLio.DAL;
using RendaLio.DATA;
using Xunit;

namespace RendaLio.Tests
{
    public class NvUsbHelperTests
    {
        /// <summary>
        /// A page fed to the scanner comes back through the calls of the programs' scan loops, strip by
        /// strip, and shows as fed after their turn for the default direction; grey mode gives it in grey.
        /// </summary>
        [Theory]
        [InlineData(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_COLOR)]
        [InlineData(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_GRAY)]
        public void FedPageIsReadBackPixelForPixel(MSDC_VENDOR_COMMAND_ENUM mode)
        {
            // Each run feeds from its own folder, so no earlier page is read.
            ScannerFeed.Use(TestPaths.NewFolder());
            NvUsbHelper scanner = new NvUsbHelper();
            Assert.True(scanner.CheckDeviceExist());
            Assert.True(scanner.RunCommand(mode));

            Bitmap page = new Bitmap(150, 90, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            for (int y = 0; y < page.Height; y++)
                for (int x = 0; x < page.Width; x++)
                    page.SetPixel(x, y, Color.FromArgb(x * 7 % 256, y * 13 % 256, x * y % 256));
            string file = ScannerFeed.Feed(page);

            Bitmap image = null;
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 20000)
            {
                Assert.True(scanner.GetDeviceState());
                // Idle before any data means the scan has not begun and polling continues; idle
                // after data means the page is complete. The 20-second limit bounds both cases.
                if (scanner.Status == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_IDEL)
                {
                    if (image != null)
                        break;
                    continue;
                }
                Assert.Equal(MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_SCAN, scanner.Status);
                Assert.True(scanner.GetDeviceDataInfo());
                if (scanner.DataInfo.Status == MSDC_VENDOR_DATA_STATUS_ENUM.MSDC_VENDOR_DATA_STATUS_NOT_READY)
                    continue;
                Bitmap strip;
                Assert.True(scanner.ReadScanImageData(image, out strip));
                image = strip;
            }
            Assert.NotNull(image);
            // The scan consumes the fed file, so it no longer exists afterwards.
            Assert.False(File.Exists(file));

            // As the programs do: their UI turns a clone of the read image.
            image = (Bitmap)image.Clone();
            // Rotate90FlipX brings the strip-wise image back to the fed orientation, so its size
            // must then equal the page's 150 by 90.
            image.RotateFlip(RotateFlipType.Rotate90FlipX);
            Assert.Equal(page.Size, image.Size);
            for (int y = 0; y < page.Height; y++)
                for (int x = 0; x < page.Width; x++)
                {
                    Color fed = page.GetPixel(x, y), back = image.GetPixel(x, y);
                    if (mode == MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_GRAY)
                    {
                        // Grey uses the 299/587/114 weighting, and +500 rounds to the nearest
                        // integer; for (70, 39, 30): (20930 + 22893 + 3420 + 500) / 1000 = 47.
                        int grey = (299 * fed.R + 587 * fed.G + 114 * fed.B + 500) / 1000;
                        fed = Color.FromArgb(grey, grey, grey);
                    }
                    Assert.Equal(fed.ToArgb(), back.ToArgb());
                }
        }
    }
}
