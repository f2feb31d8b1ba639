/*
 * Tests pieces of the shared library in isolation: the language lookup and form-text setter, the
 * business-card text helper, the four settings dialogs and the scan settings control. TestLanguage
 * loads a resource set from this test assembly into AppGlobalVariable, so lookups return known
 * texts. SettingsDialogs also sets up a scanner feed folder, a fresh config file, the offered
 * languages and the USB scan helper before it builds the dialogs, and the dialog tests show them
 * without a message loop of their own, reading the results right after a button's PerformClick.
 */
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
            // The language is held in AppGlobalVariable, so each test loads it again; the
            // resources come from this assembly, not from the program.
            AppGlobalVariable.InitializeLanguage("en", "RendaLio.Tests.Languages.TestLanguage", typeof(SharedLibraryTests).Assembly);
            return AppGlobalVariable.Language;
        }

        [Fact]
        public void LanguageFindsTextByKeyAndShowsTheKeyWhenMissing()
        {
            LanguageManagement language = TestLanguage();

            Assert.Equal("Hello", language.FindText("MSG_Greeting"));
            // A key with no text comes back unchanged instead of as an empty string or an error.
            Assert.Equal("MSG_NotThere", language.FindText("MSG_NotThere"));
        }

        [Fact]
        public void LanguageSetsTheControlTextsOfAFormByName()
        {
            LanguageManagement language = TestLanguage();
            // Controls are matched by name, the form's name followed by an underscore and the
            // control's own part.
            using (Form form = new Form { Name = "TestForm", Text = "x" })
            {
                Panel panel = new Panel();
                Label label = new Label { Name = "TestForm_lblName", Text = "x" };
                Button button = new Button { Name = "TestForm_btnOK", Text = "x" };
                Label other = new Label { Name = "TestForm_lblOther", Text = "kept" };
                // A menu whose first item is a separator, ahead of the other controls.
                MenuStrip menu = new MenuStrip();
                // The menu item shares its name with the button, so one entry sets both.
                ToolStripMenuItem item = new ToolStripMenuItem { Name = "TestForm_btnOK", Text = "x" };
                menu.Items.Add(new ToolStripSeparator());
                menu.Items.Add(item);
                form.Controls.Add(menu);
                panel.Controls.Add(label);
                panel.Controls.Add(other);
                form.Controls.Add(panel);
                form.Controls.Add(button);

                // Nested controls in the panel and items of the menu strip are reached too, as the
                // label and item assertions show.
                language.SetPrimaryInterface(form);

                Assert.Equal("Test window", form.Text);
                Assert.Equal("Name", label.Text);
                Assert.Equal("OK", button.Text);
                // The resources hold no text for lblOther, so its own text stays.
                Assert.Equal("kept", other.Text);
                Assert.Equal("OK", item.Text);
            }
        }

        [Fact]
        public void BusinessCardMarkerIsFilledFromTheTextBetweenItsNeighbours()
        {
            BusinessCardInfo card = new BusinessCardInfo();
            // The suffix stands in the card text before the prefix too; the marker ends the line.
            Assert.Equal("Tel 555 0123", card.GetRightText("Fax 0123 0000\r\nTel 555 0123", "Tel_ABBYY_0123"));
            Assert.Equal("Tel 555 01", card.GetRightText("Tel 555 0123 0000", "Tel_ABBYY_"));
        }

        /// <summary>The settings dialogs of the shared library, with the scanner stand-in open.</summary>
        private static Form[] SettingsDialogs(string startLanguage)
        {
            TestLanguage();
            // Each call gets its own feed folder and config file, so the dialogs start from
            // default settings.
            ScannerFeed.Use(System.IO.Path.Combine(TestPaths.NewFolder(), "feed"));
            AppConfigDataAccess.InitializeAppConfig(System.IO.Path.Combine(TestPaths.NewFolder(), "App.cfg"));
            AppConfigEntity.AllSystemLanguages = new[] { "en", "zh-CN" };
            AppConfigDataAccess.AppConfig.StartLanguage = startLanguage;
            AppGlobalVariable.UsbScan = new NvUsbHelper();
            AppGlobalVariable.UsbScan.CheckDeviceExist();
            // The order matters: index 2, FrmScannOcrAppSetting, is the dialog the OCR language
            // test uses.
            return new Form[] { new FrmPicDirectAppSetting(), new FrmOcrDirectAppSetting(false), new FrmScannOcrAppSetting(), new FrmRendaLioAppSetting() };
        }

        [Fact]
        public void SettingsDialogsSaveWhenTheStoredLanguageIsNotOffered()
        {
            // "fr" is stored but not among AllSystemLanguages, so the language box has no matching
            // entry; each dialog must still save and keep "fr".
            foreach (Form dialog in SettingsDialogs("fr"))
            {
                using (dialog)
                {
                    // Shown without ShowDialog, so PerformClick returns at once and DialogResult
                    // can be read.
                    dialog.Show();
                    ((Button)dialog.Controls.Find("Frm_BtnSave", true)[0]).PerformClick();

                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    Assert.Equal("fr", AppConfigDataAccess.AppConfig.StartLanguage);
                }
            }
        }

        [Fact]
        public void ARejectedOcrLanguageCombinationChangesNoSetting()
        {
            // The OCR languages are read before any change so the final check can compare against
            // them.
            Form dialog = SettingsDialogs("en")[2];
            string[] stored = AppConfigDataAccess.AppConfig.ABBYYSetting.SelectedLanguages;
            using (dialog)
            using (Timer timer = new Timer { Interval = 200 })
            {
                // Arabic with another language is refused in a message box, which is closed.
                timer.Tick += delegate
                {
                    // A counted loop that breaks after one close, since closing a form changes
                    // Application.OpenForms.
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                        if (Application.OpenForms[i] is FrmMsgBox && Application.OpenForms[i].Visible)
                        {
                            Application.OpenForms[i].Close();
                            break;
                        }
                };
                dialog.Show();
                ((ComboBox)dialog.Controls.Find("cmbSystemLanguage", true)[0]).SelectedValue = "zh-CN";
                CheckedListBox list = (CheckedListBox)dialog.Controls.Find("checkedListBox1", true)[0];
                for (int i = 0; i < list.Items.Count; i++)
                {
                    string language = ((TextValueEntity)list.Items[i]).Value;
                    // Only Arabic and English are checked.
                    list.SetItemChecked(i, language == "Arabic" || language == "English");
                }
                // The message box is modal and blocks PerformClick, so the timer has to be running
                // before Save and is stopped once the click returns.
                timer.Start();
                ((Button)dialog.Controls.Find("Frm_BtnSave", true)[0]).PerformClick();
                timer.Stop();
                ((Button)dialog.Controls.Find("Frm_BtnClose", true)[0]).PerformClick();
            }

            Assert.Equal("en", AppConfigDataAccess.AppConfig.StartLanguage);
            Assert.Equal(stored, AppConfigDataAccess.AppConfig.ABBYYSetting.SelectedLanguages);
        }

        [Theory]
        [InlineData(0, 0, 0)]
        [InlineData(1, 1, 1)]
        public void ScanSettingControlRoundTripsEachChoice(int color, int dpi, int direction)
        {
            using (CtrScanSetting control = new CtrScanSetting())
            {
                // Each choice is written through the property and read back; both rows cover the
                // values 0 and 1.
                control.ScanSetting = new ScanSettingEntity { ScanColor = color, ScanDpi = dpi, ScanDirection = direction };

                ScanSettingEntity read = control.ScanSetting;

                Assert.Equal(color, read.ScanColor);
                Assert.Equal(dpi, read.ScanDpi);
                Assert.Equal(direction, read.ScanDirection);
            }
        }
    }
}
