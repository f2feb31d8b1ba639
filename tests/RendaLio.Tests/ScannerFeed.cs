using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;

namespace RendaLio.Tests
{
    /// <summary>Puts pages into the scanner stand-in (stubs/NvUSB): its feed folder is NVUSB_FEED_DIR.</summary>
    public static class ScannerFeed
    {
        private static int count;

        /// <summary>Makes <paramref name="folder"/> the stand-in's feed folder.</summary>
        public static void Use(string folder)
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("NVUSB_FEED_DIR", folder);
        }

        /// <summary>Saves the page as BMP into the feed folder (written as .tmp, then renamed) and returns its path.</summary>
        public static string Feed(Bitmap page)
        {
            string folder = Environment.GetEnvironmentVariable("NVUSB_FEED_DIR");
            string name = Path.Combine(folder, DateTime.UtcNow.Ticks.ToString("D19") + "-" + Interlocked.Increment(ref count).ToString("D6"));
            page.Save(name + ".tmp", ImageFormat.Bmp);
            File.Move(name + ".tmp", name + ".bmp");
            return name + ".bmp";
        }
    }
}
