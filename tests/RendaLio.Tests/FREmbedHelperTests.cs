/*
 * Tests FREmbedHelper's recognition calls on a business card the test draws itself: four known
 * lines of black text on a white 1000 by 400 bitmap at 300 dpi. Every helper is created after
 * TestLicence.GrantEmbeddedEngine, because construction needs that grant. The calls return their
 * error text through an out parameter, and that text is empty on success. The direct calls are
 * checked on their results, and the queued path through StartABBYYWork is checked through its done
 * event.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using RendaLio.DAL;
using RendaLio.DATA;
using Xunit;

namespace RendaLio.Tests
{
    /// <summary>FREmbedHelper over the OCR engine stand-in (tesseract), behind the test's own grant.</summary>
    public class FREmbedHelperTests
    {
        /// <summary>
        /// Each line is both drawn and expected back, so changing one changes the assertions too;
        /// the order fixes which card field each line must land in.
        /// </summary>
        private static readonly string[] CardLines = { "John Smith", "Acme Widgets Inc.", "Phone: +1 555 0100", "john.smith@acme.com" };

        private static Bitmap DrawCard()
        {
            Bitmap card = new Bitmap(1000, 400, PixelFormat.Format24bppRgb);
            card.SetResolution(300, 300);
            using (Graphics g = Graphics.FromImage(card))
            using (Font font = new Font(FontFamily.GenericSansSerif, 40, GraphicsUnit.Pixel))
            {
                g.Clear(Color.White);
                for (int i = 0; i < CardLines.Length; i++)
                {
                    g.DrawString(CardLines[i], font, Brushes.Black, 40, 40 + i * 80);
                }
            }
            return card;
        }

        private static FREmbedHelper NewHelper()
        {
            // The grant must come before construction; the refusal test shows the error a helper
            // gives without it.
            TestLicence.GrantEmbeddedEngine();
            return new FREmbedHelper();
        }

        [Fact]
        public void ConstructorRefusesWithoutTheGrant()
        {
            string error = TestLicence.RefusalWithoutGrant;
            Assert.NotNull(error);
            // The refusal must carry both the licence error code and the reason.
            Assert.Contains("FINE_ERR_LICENSE_ERROR", error);
            Assert.Contains("no licence", error);
        }

        [Fact]
        public void RecognizeBusinessCardTypesTheDrawnFields()
        {
            string error;
            using (Bitmap card = DrawCard())
            {
                BusinessCardInfo info = NewHelper().RecognizeBusinessCard(
                    new RecognizeCardEntity { CardImage = card, TLanguage = TLanguageID.LID_English }, out error);
                // Success is signalled by an empty string, not by null.
                Assert.Equal(string.Empty, error);
                // Trim lets a recognised field carry surrounding spaces.
                Assert.Equal("John Smith", info.Name.Trim());
                Assert.Equal("Acme Widgets Inc.", info.Company.Trim());
                Assert.Equal("+1 555 0100", info.Phone.Trim());
                Assert.Equal("john.smith@acme.com", info.Email.Trim());
            }
        }

        [Fact]
        public void AQueuedJobWithNoImageReportsItsErrorThroughTheDoneEvent()
        {
            FREmbedHelper helper = NewHelper();
            string reported = null;
            using (System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false))
            {
                helper.OnRecognizeBusinessCardDone += delegate(BusinessCardInfo info, string errorMessage)
                {
                    reported = errorMessage;
                    done.Set();
                };
                // A null image makes the queued job fail. The failure must still reach the
                // subscriber through OnRecognizeBusinessCardDone, possibly on another thread, so
                // the test waits up to ten seconds on the event.
                helper.StartABBYYWork(RecognizeType.RecognizeBusinessCard, TLanguageID.LID_English, null);
                Assert.True(done.WaitOne(10000), "no Done event");
            }
            Assert.False(string.IsNullOrEmpty(reported));
        }

        [Fact]
        public void GetTextLinesAndRecognizeImageReadTheDrawnLines()
        {
            string error;
            FREmbedHelper helper = NewHelper();
            using (Bitmap card = DrawCard())
            {
                IList<Rectangle> lines = helper.GetTextLines(card, out error);
                Assert.Equal(string.Empty, error);
                // One rectangle per drawn line, four in all.
                Assert.Equal(CardLines.Length, lines.Count);
                Assert.InRange(lines[1].Top, 100, 180);

                string text = helper.RecognizeImage(card, out error);
                Assert.Equal(string.Empty, error);
                foreach (string line in CardLines)
                {
                    Assert.Contains(line, text);
                }
            }
        }

        [Fact]
        public void PreprocessImageReturnsACleanedCopyOfTheSameSize()
        {
            string error;
            using (Bitmap card = DrawCard())
            using (Bitmap cleaned = NewHelper().PreprocessImage(card, out error))
            {
                Assert.Equal(string.Empty, error);
                Assert.Equal(card.Size, cleaned.Size);
                Assert.Equal(PixelFormat.Format24bppRgb, cleaned.PixelFormat);
                // The pixel at (5, 5) lies outside the text, so it must stay pure white after
                // cleaning.
                Assert.Equal(Color.FromArgb(255, 255, 255).ToArgb(), cleaned.GetPixel(5, 5).ToArgb());
            }
        }

        [Fact]
        public void LoadBitmapCopiesABmpThatStoresNoResolution()
        {
            // Mono reads no resolution from a BMP, not even from one it wrote itself.
            string file = System.IO.Path.Combine(TestPaths.NewFolder(), "page.bmp");
            using (Bitmap page = new Bitmap(7, 5, PixelFormat.Format24bppRgb))
            {
                page.SetPixel(0, 0, Color.Red);
                page.SetPixel(6, 4, Color.Blue);
                page.SetPixel(3, 2, Color.FromArgb(10, 200, 30));
                page.Save(file, ImageFormat.Bmp);
            }

            // LoadBitmap must give a 24-bit copy of the same size with each pixel unchanged.
            using (Bitmap loaded = NewHelper().LoadBitmap(file))
            {
                Assert.Equal(PixelFormat.Format24bppRgb, loaded.PixelFormat);
                Assert.Equal(new Size(7, 5), loaded.Size);
                Assert.Equal(Color.Red.ToArgb(), loaded.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), loaded.GetPixel(6, 4).ToArgb());
                Assert.Equal(Color.FromArgb(10, 200, 30).ToArgb(), loaded.GetPixel(3, 2).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), loaded.GetPixel(1, 3).ToArgb());
            }
        }
    }
}
