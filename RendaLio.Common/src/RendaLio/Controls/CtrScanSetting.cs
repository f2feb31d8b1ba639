/*
 * Shows scan options as radio-button pairs (colour, resolution, direction) and converts between
 * them and a ScanSettingEntity. Setting ScanSetting checks buttons, where 1 picks colour, high
 * resolution or left-right and any other value picks the partner button; reading it builds a new
 * entity from the checked buttons.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using RendaLio.DAL;
using RendaLio.DATA;

namespace RendaLio.Controls
{
    public partial class CtrScanSetting : CtrBase
    {
        public CtrScanSetting()
        {
            InitializeComponent();
        }

        private void CtrScanSetting_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 唯颜色设置
        /// </summary>
        public void ShowColorOption(bool isShow)
        {
            // Only the colour button is hidden; gray stays visible, and a colour button that is
            // already checked stays checked.
            this.CtrScanSetting_rbtnColor.Visible = isShow;
        }

        public ScanSettingEntity ScanSetting
        {
            get
            {
                ScanSettingEntity dest = new ScanSettingEntity();
                // Each field is assigned only when its 0 option is checked; otherwise it keeps the
                // value the new entity is constructed with.
                if (this.CtrScanSetting_rbtnGray.Checked)
                    dest.ScanColor = 0;
                if (this.CtrScanSetting_rbtnLowDpi.Checked)
                    dest.ScanDpi = 0;
                if (this.CtrScanSetting_rbtnTopBottomScan.Checked)
                    dest.ScanDirection = 0;

                return dest;
            }
            set
            {
                // A null value leaves every button as it was. Each pair shares a group box, so
                // checking one button unchecks its partner.
                if (value != null)
                {
                    if (value.ScanColor == 1)
                    {
                        this.CtrScanSetting_rbtnColor.Checked = true;
                    }
                    else
                    {
                        this.CtrScanSetting_rbtnGray.Checked = true;
                    }
                    // The resolution group is hidden and disabled by the designer, yet its buttons
                    // are still set here and read by the getter.
                    if (value.ScanDpi == 1)
                    {
                        this.CtrScanSetting_rbtnHighDpi.Checked = true;
                    }
                    else
                    {
                        this.CtrScanSetting_rbtnLowDpi.Checked = true;
                    }
                    if (value.ScanDirection ==1)
                    {
                        this.CtrScanSetting_rbtnLeftRightScan.Checked = true;
                    }
                    else
                    {
                        this.CtrScanSetting_rbtnTopBottomScan.Checked = true;
                    }
                }
            }
        }
    }
}
