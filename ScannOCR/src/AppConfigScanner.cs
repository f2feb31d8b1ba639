namespace ScannOCR
{
    /// <summary>
    /// Values of ScanSettingEntity.ScanColor that FrmMainUI compares with; any other value scans in colour.
    /// </summary>
    public static class AppConfigScannerScanColor
    {
        public const int 灰度扫描 = 0;
    }

    /// <summary>
    /// Values of ScanSettingEntity.ScanDpi that FrmMainUI compares with; any other value scans at the low resolution.
    /// </summary>
    public static class AppConfigScannerScanDpi
    {
        public const int 高DPI扫描 = 1;
    }

    /// <summary>
    /// Values of ScanSettingEntity.ScanDirection that FrmMainUI compares with; any other value only mirrors the page.
    /// </summary>
    public static class AppConfigScannerScanDirection
    {
        public const int 左右 = 1;
    }
}
