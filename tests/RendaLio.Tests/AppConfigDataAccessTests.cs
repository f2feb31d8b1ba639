/*
 * Checks that InitializeAppConfig writes a missing config file with defaults (ScanColor 1), and
 * that values changed in memory and saved are read back after a reload from that file.
 */
using System.IO;
using RendaLio.DAL;
using Xunit;

namespace RendaLio.Tests
{
    public class AppConfigDataAccessTests
    {
        [Fact]
        public void MissingFileIsWrittenWithDefaultsAndAChangeIsReadBack()
        {
            string path = Path.Combine(TestPaths.NewFolder(), "Config", "App.cfg");

            // The path's Config folder is not created by the test, and the file must still appear.
            AppConfigDataAccess.InitializeAppConfig(path);
            Assert.True(File.Exists(path));
            Assert.Equal(1, AppConfigDataAccess.AppConfig.PicDirectScanSetting.ScanColor);

            AppConfigDataAccess.AppConfig.PicDirectScanSetting.ScanColor = 0;
            AppConfigDataAccess.AppConfig.StartLanguage = "zh-CN";
            AppConfigDataAccess.Save();

            // Nulling the shared static object leaves the saved file as the only source of the
            // values checked next.
            AppConfigDataAccess.AppConfig = null;
            AppConfigDataAccess.InitializeAppConfig(path);
            Assert.Equal(0, AppConfigDataAccess.AppConfig.PicDirectScanSetting.ScanColor);
            Assert.Equal("zh-CN", AppConfigDataAccess.AppConfig.StartLanguage);
        }
    }
}
