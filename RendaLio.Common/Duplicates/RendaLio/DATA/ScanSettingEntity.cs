/*
 * Holds three int scan options, colour, DPI and direction, which the constructor sets to 1 each.
 * They are plain ints, not the MSDC enums, so nothing checks their range. AppConfigEntity keeps
 * four separate instances and lowers one instance's colour to 0.
 */
namespace RendaLio.DATA
{
    public class ScanSettingEntity
    {
        #region 私有变量...
        private int scanColor;
        public int ScanColor
        {
            get { return scanColor; }
            set { scanColor = value; }
        }

        private int scanDpi;
        public int ScanDpi
        {
            get { return scanDpi; }
            set { scanDpi = value; }
        }

        private int scanDirection;
        public int ScanDirection
        {
            get { return scanDirection; }
            set { scanDirection = value; }
        }
        #endregion

        #region 构造函数...
        public ScanSettingEntity()
        {
            ScanColor = 1;
            ScanDpi = 1;
            ScanDirection = 1;
        }
        #endregion
    }
}
