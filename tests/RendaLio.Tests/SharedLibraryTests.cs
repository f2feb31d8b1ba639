using System.Data.Language;
using System.Windows.Forms;
using RendaLio.Controls;
using RendaLio.DAL;
using RendaLio.DATA;
using Xunit;

namespace RendaLio.Tests
{
    public class SharedLibraryTests
    {
        private static LanguageManagement TestLanguage()
        {
            AppGlobalVariable.InitializeLanguage("en", "RendaLio.Tests.Languages.TestLanguage", typeof(SharedLibraryTests).Assembly);
            return AppGlobalVariable.Language;
        }

        [Fact]
        public void LanguageFindsTextByKeyAndShowsTheKeyWhenMissing()
        {
            LanguageManagement language = TestLanguage();

            Assert.Equal("Hello", language.FindText("MSG_Greeting"));
            Assert.Equal("MSG_NotThere", language.FindText("MSG_NotThere"));
        }

        [Fact]
        public void LanguageSetsTheControlTextsOfAFormByName()
        {
            LanguageManagement language = TestLanguage();
            using (Form form = new Form { Name = "TestForm", Text = "x" })
            {
                Panel panel = new Panel();
                Label label = new Label { Name = "TestForm_lblName", Text = "x" };
                Button button = new Button { Name = "TestForm_btnOK", Text = "x" };
                Label other = new Label { Name = "TestForm_lblOther", Text = "kept" };
                panel.Controls.Add(label);
                panel.Controls.Add(other);
                form.Controls.Add(panel);
                form.Controls.Add(button);

                language.SetPrimaryInterface(form);

                Assert.Equal("Test window", form.Text);
                Assert.Equal("Name", label.Text);
                Assert.Equal("OK", button.Text);
                Assert.Equal("kept", other.Text);
            }
        }

        [Theory]
        [InlineData(0, 0, 0)]
        [InlineData(1, 1, 1)]
        public void ScanSettingControlRoundTripsEachChoice(int color, int dpi, int direction)
        {
            using (CtrScanSetting control = new CtrScanSetting())
            {
                control.ScanSetting = new ScanSettingEntity { ScanColor = color, ScanDpi = dpi, ScanDirection = direction };

                ScanSettingEntity read = control.ScanSetting;

                Assert.Equal(color, read.ScanColor);
                Assert.Equal(dpi, read.ScanDpi);
                Assert.Equal(direction, read.ScanDirection);
            }
        }
    }
}
