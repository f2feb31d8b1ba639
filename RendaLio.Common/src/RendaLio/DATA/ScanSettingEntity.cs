/*
 * Holds three integer scan settings, color, DPI and direction. No range is checked, so any int can
 * be stored.
 */
namespace RendaLio.DATA
{
    public class ScanSettingEntity
    {
        private int scanColor;
        private int scanDpi;
        private int scanDirection;

        public int ScanColor
        {
            get { return scanColor; }
            set { scanColor = value; }
        }

        public int ScanDpi
        {
            get { return scanDpi; }
            set { scanDpi = value; }
        }

        public int ScanDirection
        {
            get { return scanDirection; }
            set { scanDirection = value; }
        }

        public ScanSettingEntity()
        {
            // Each setting starts at 1 unless the caller changes it.
            ScanColor = 1;
            ScanDpi = 1;
            ScanDirection = 1;
        }
    }
}
