/*
 * Tests the launcher toolbar. StartLauncher builds a fresh folder holding the English and Chinese
 * satellite resource assemblies, loads the launcher and program config files from it and sets the
 * language, the same order of steps startup uses; a toolbar form is then opened on that state.
 * Buttons are looked up among the form's direct children, and a program that is not installed has
 * no button at all. Clicks are made by raising MouseClick on the button. The tests cover button
 * layout, hiding the toolbar while a launched program runs, and the settings dialog writing the
 * language into both config files.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RendaLio.DAL;
using TalviNex;
using TalviNex.DATA;
using Xunit;

namespace RendaLio.Tests
{
    public class TalviNexTests
    {
        /// <summary>
        /// Loads the settings and the language as TalviNex's ApplicationStart.DoStartup does, in a
        /// fresh folder that holds the launcher's English and Chinese satellites.
        /// </summary>
        private static string StartLauncher()
        {
            string folder = TestPaths.NewFolder();
            foreach (string culture in new[] { "en", "zh-CN" })
            {
                Directory.CreateDirectory(Path.Combine(folder, culture));
                // Only these two cultures are copied, so the folder offers exactly en and zh-CN,
                // as the settings test asserts.
                File.Copy(Path.Combine(TestPaths.OutputFolder, culture, "TalviNex.resources.dll"), Path.Combine(folder, culture, "TalviNex.resources.dll"));
            }
            Assembly launcher = typeof(FrmMainUI).Assembly;
            LauncherConfig.InitializeLauncherConfig(Path.Combine(folder, @"Config\TalviNex.cfg"));
            AppConfigDataAccess.InitializeAppConfig(Path.Combine(folder, @"Config\App.cfg"));
            // The language list is built from the launcher assembly and this folder, after both
            // config files are loaded.
            LauncherConfig.InitAllLanguageList(launcher, folder);
            // The stored start language becomes the current culture before the language resources
            // are loaded.
            AppGlobalVariable.CurrentCultureName = LauncherConfig.AppConfig.StartLanguage;
            AppGlobalVariable.InitializeLanguage(launcher, "TalviNex.Languages.Language");
            return folder;
        }

        private static Control Button(Form form, string name)
        {
            // Direct children only; SingleOrDefault gives null when the button was not created.
            return form.Controls.Find(name, false).SingleOrDefault();
        }

        /// <summary>A left click on a toolbar button, through the control's own MouseClick event.</summary>
        private static void Click(Control button)
        {
            // OnMouseClick is protected, so it is called through reflection to raise the button's
            // MouseClick handlers.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        [Fact]
        public void ButtonsArePlacedForInstalledProgramsOnly()
        {
            string folder = StartLauncher();
            // Program files exist for PictureDirect.exe and ScannOCR.exe but not for RendaLio.exe.
            File.WriteAllText(Path.Combine(folder, "PictureDirect.exe"), "");
            File.WriteAllText(Path.Combine(folder, "ScannOCR.exe"), "");
            // Installed (AppExist): App1, App3 and App5; App3's program file is missing.
            LauncherConfigEntity config = LauncherConfig.AppConfig;
            config.App1.AppName = Path.Combine(folder, "PictureDirect.exe");
            config.App2.AppExist = false;
            config.App3.AppName = Path.Combine(folder, "RendaLio.exe");
            config.App4.AppExist = false;
            config.App5.AppName = Path.Combine(folder, "ScannOCR.exe");

            using (FrmMainUI form = new FrmMainUI())
            {
                form.Show();
                Application.DoEvents();

                Assert.Null(Button(form, "FrmLauncer_btnExOCRDirect"));
                Assert.Null(Button(form, "FrmLauncer_btnExScanNStitch"));
                // Buttons start at x = 126 and sit 56 pixels apart in App order: 126, 182 and 238
                // for the three installed programs.
                Assert.Equal(new System.Drawing.Point(126, 6), Button(form, "FrmLauncer_btnExPictureDirect").Location);
                Assert.Equal(new System.Drawing.Point(182, 6), Button(form, "FrmLauncer_btnExRendaLio").Location);
                Assert.Equal(new System.Drawing.Point(238, 6), Button(form, "FrmLauncer_btnExScanNOCR").Location);
                Assert.True(Button(form, "FrmLauncer_btnExPictureDirect").Enabled);
                // App3 gets a button, but it is disabled because its program file is missing.
                Assert.False(Button(form, "FrmLauncer_btnExRendaLio").Enabled);
                Assert.True(Button(form, "FrmLauncer_btnExScanNOCR").Enabled);
                // Three buttons: FormBg_3, the settings button right after the last one.
                Assert.Equal(374, form.Width);
                // The settings button follows the last program button at 238 + 56 = 294.
                Assert.Equal(294, Button(form, "FrmLauncer_btnExSetting").Left);
            }
        }

        [Fact]
        public void LaunchedProgramHidesTheToolbarUntilItExits()
        {
            StartLauncher();
            LauncherConfigEntity config = LauncherConfig.AppConfig;
            // Only App1 stays installed; its program is /bin/sleep.
            config.App1.AppName = "/bin/sleep";
            config.App2.AppExist = config.App3.AppExist = config.App4.AppExist = config.App5.AppExist = false;

            using (FrmMainUI form = new FrmMainUI())
            {
                form.Show();
                Application.DoEvents();
                // The argument "2" makes sleep run for two seconds.
                config.App1.StartParam = "2";

                Click(Button(form, "FrmLauncer_btnExPictureDirect"));

                // The toolbar hides as soon as the program starts.
                Assert.False(form.Visible);
                DateTime until = DateTime.Now.AddSeconds(20);
                // Pumps messages for up to 20 seconds, so the program's exit can reach the form
                // and show it again.
                while (!form.Visible && DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.True(form.Visible);
                // AppPath is cleared once the program has ended, and the button is usable again.
                Assert.Null(form.AppPath);
                Assert.True(Button(form, "FrmLauncer_btnExPictureDirect").Enabled);
            }
        }

        [Fact]
        public void SettingsDialogSavesTheLanguageToBothFilesAndSwitchesTheTooltips()
        {
            string folder = StartLauncher();
            Assert.Equal(new[] { "en", "zh-CN" }, RendaLio.DATA.AppConfigEntity.AllSystemLanguages);

            using (FrmMainUI form = new FrmMainUI())
            using (Timer timer = new Timer { Interval = 200 })
            {
                form.Show();
                Application.DoEvents();
                // The tooltip component is a private field of the form.
                ToolTip toolTip = (ToolTip)typeof(FrmMainUI).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Control pictureDirect = Button(form, "FrmLauncer_btnExPictureDirect");
                Assert.Equal("Picture Direct", toolTip.GetToolTip(pictureDirect));

                // Chooses Chinese in the modal dialog and saves.
                timer.Tick += delegate
                {
                    // The settings dialog is modal and blocks the click below, so the timer acts
                    // inside its loop and stops on the first sight of it so it acts only once.
                    FrmLauncherSetting dialog = Application.OpenForms.OfType<FrmLauncherSetting>().FirstOrDefault();
                    if (dialog != null && dialog.Visible)
                    {
                        timer.Stop();
                        ((ComboBox)dialog.Controls.Find("cmbSystemLanguage", true)[0]).SelectedValue = "zh-CN";
                        ((Button)dialog.Controls.Find("Frm_BtnSave", true)[0]).PerformClick();
                        // If Save leaves the dialog open, it is closed so that the blocked click
                        // can return.
                        if (dialog.Visible)
                        {
                            dialog.Close();
                        }
                    }
                };
                timer.Start();
                Click(Button(form, "FrmLauncer_btnExSetting"));

                // The language is written into both the program's App.cfg and the launcher's
                // TalviNex.cfg.
                Assert.Contains("<StartLanguage>zh-CN</StartLanguage>", File.ReadAllText(Path.Combine(folder, "Config", "App.cfg")));
                Assert.Contains("<StartLanguage>zh-CN</StartLanguage>", File.ReadAllText(Path.Combine(folder, "Config", "TalviNex.cfg")));
                // The tooltips switch to the Chinese text while the toolbar is still open.
                Assert.Equal("图片直通", toolTip.GetToolTip(pictureDirect));
            }
        }

        [Fact]
        public void SettingsDialogSavesWhenTheStoredLanguageIsNotOffered()
        {
            string folder = StartLauncher();
            // "fr" is not among the offered languages, so the dialog's box has no matching entry.
            LauncherConfig.AppConfig.StartLanguage = "fr";
            using (FrmLauncherSetting dialog = new FrmLauncherSetting())
            {
                dialog.Show();
                ((Button)dialog.Controls.Find("Frm_BtnSave", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            // Saving still succeeds and keeps "fr" in the launcher config.
            Assert.Contains("<StartLanguage>fr</StartLanguage>", File.ReadAllText(Path.Combine(folder, "Config", "TalviNex.cfg")));
        }
    }
}
