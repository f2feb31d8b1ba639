using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RendaLio.Controls;
using RendaLio.DAL;
using RendaLio.DATA;
using RendaLio.Properties;

namespace RendaLio.MainForms
{
    /// <summary>
    /// 主窗体：名片列表，扫描/打开名片图片并识别为新名片，修改、删除、导出名片，系统设置。
    /// </summary>
    public partial class FrmMainUI : FrmBase
    {
        /// <summary>
        /// 名片列表。
        /// </summary>
        private FrmCardList frmCardList;
        /// <summary>
        /// 正在识别的名片图片，识别完成后与新名片一起保存。
        /// </summary>
        private Bitmap cardImage;

        public FrmMainUI()
        {
            InitializeComponent();
            this.Icon = Resources.App;
        }

        #region 事件处理部分
        private void FrmMainUI_Load(object sender, EventArgs e)
        {
            if (AppGlobalVariable.ABBYY != null)
            {
                AppGlobalVariable.ABBYY.OnRecognizeBusinessCardDone += new FREmbedHelper.RecognizeBusinessCardDoneHandle(ABBYY_OnRecognizeBusinessCardDone);
            }

            // Opens the scanner (without it every scanner call goes out with handle 0) and sends it
            // the stored scan settings, as the settings dialog does on Save.
            if (AppGlobalVariable.UsbScan != null && AppGlobalVariable.UsbScan.CheckDeviceExist())
            {
                ScanSettingEntity scanSetting = AppConfigDataAccess.AppConfig.RendaLioScanSetting;
                AppGlobalVariable.UsbScan.RunCommand(scanSetting.ScanColor == 1 ? MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_COLOR : MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_GRAY);
                AppGlobalVariable.UsbScan.RunCommand(scanSetting.ScanDpi == 1 ? MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_HIGH : MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_LOW);
                AppGlobalVariable.LeftRightScan = scanSetting.ScanDirection == 1;
            }

            // Closed before the card list creates its controls: the splash thread pumps the same
            // X connection, and a text box created meanwhile can wait for ever under Mono.
            ApplicationSplash.Close();

            // A DockPanel needs a theme that DockPanelSuite 3.1.1 does not ship (it throws under
            // Mono), so the card list is shown embedded in the main window. Its Load reads
            // ApplicationStart.MainUIForm, which is set by now.
            this.frmCardList = new FrmCardList();
            this.frmCardList.TopLevel = false;
            this.frmCardList.FormBorderStyle = FormBorderStyle.None;
            this.frmCardList.Dock = DockStyle.Fill;
            this.panelMain.Controls.Add(this.frmCardList);
            this.frmCardList.Show();
            this.Activate();
        }

        private void FrmMainUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The embedded list gets no closing event of its own; closing it saves its columns.
            if (this.frmCardList != null)
            {
                this.frmCardList.Close();
            }

            if (AppGlobalVariable.ABBYY != null)
            {
                AppGlobalVariable.ABBYY.OnRecognizeBusinessCardDone -= new FREmbedHelper.RecognizeBusinessCardDoneHandle(ABBYY_OnRecognizeBusinessCardDone);
            }
        }

        private void ScanCard_Click(object sender, EventArgs e)
        {
            this.RecognizeCard(false);
        }

        private void OpenImage_Click(object sender, EventArgs e)
        {
            this.RecognizeCard(true);
        }

        private void ExportCardInfo_Click(object sender, EventArgs e)
        {
            this.frmCardList.ExportCardInfo();
        }

        private void ModifyCard_Click(object sender, EventArgs e)
        {
            if (AppGlobalVariable.CardListDataGridView.CurrentRow != null)
            {
                this.ModifyCard((int)AppGlobalVariable.CardListDataGridView.CurrentRow.Cells[0].Value);
            }
        }

        private void DeleteCard_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = AppGlobalVariable.CardListDataGridView.SelectedRows;
            if (rows.Count <= 0 || MessageBoxHelper.ShowQuestion(this, "MSG_Delete_Card_Question", rows.Count.ToString()) != DialogResult.Yes)
            {
                return;
            }

            foreach (DataGridViewRow row in rows)
            {
                CardDataAccess.DeleteCard((int)row.Cells[0].Value);
            }

            this.frmCardList.InitCardList();
        }

        private void Setting_Click(object sender, EventArgs e)
        {
            string oldLanguage = AppConfigDataAccess.AppConfig.StartLanguage;

            using (FrmRendaLioAppSetting frmSetting = new FrmRendaLioAppSetting())
            {
                if (frmSetting.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // A changed interface language is loaded and applied to the open windows at once.
            if (oldLanguage != AppConfigDataAccess.AppConfig.StartLanguage)
            {
                AppGlobalVariable.CurrentCultureName = AppConfigDataAccess.AppConfig.StartLanguage;
                AppGlobalVariable.InitializeLanguage(typeof(FrmMainUI).Assembly, "RendaLio.Languages.Language");
                AppGlobalVariable.Language.SetPrimaryInterface(this);
            }
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Raised on the engine's pool thread, so the result is passed on to the UI thread.
        /// </summary>
        private void ABBYY_OnRecognizeBusinessCardDone(BusinessCardInfo cardInfo, string errorMessage)
        {
            this.BeginInvoke(new FREmbedHelper.RecognizeBusinessCardDoneHandle(this.RecognizeBusinessCardDone), cardInfo, errorMessage);
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// 修改名片
        /// </summary>
        /// <param name="id">名片Id</param>
        public void ModifyCard(int id)
        {
            CardEntity card = CardDataAccess.GetCardById(id);
            if (!card.Id.HasValue)
            {
                return;
            }

            // SaveCard rewrites both image files, so both are passed back as they are.
            Image image1 = LoadImage(card.ImageName1);
            Image image2 = LoadImage(card.ImageName2);
            using (FrmCardInfo frmCardInfo = new FrmCardInfo())
            {
                frmCardInfo.Card = card;
                frmCardInfo.CardImage = image1;
                if (frmCardInfo.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            card.EditDate = DateTime.Now;
            card.ABCIndex = GetABCIndex(card.CName);
            CardDataAccess.SaveCard(card, image1, image2);
            this.frmCardList.InitCardList();
        }

        /// <summary>
        /// 扫描名片（或打开名片图片）并开始识别，识别结果由 RecognizeBusinessCardDone 处理。
        /// </summary>
        private void RecognizeCard(bool justOpenImage)
        {
            using (FrmScanImage frmScanImage = new FrmScanImage())
            {
                frmScanImage.JustOpenImage = justOpenImage;
                if (frmScanImage.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                this.cardImage = (Bitmap)frmScanImage.Image;
            }

            AppGlobalVariable.ABBYY.StartABBYYWork(RecognizeType.RecognizeBusinessCard, AppConfigDataAccess.AppConfig.SelectedRecognizeLanguage1, this.cardImage);
        }

        /// <summary>
        /// 识别完成：用识别出的字段新建名片，确认后与名片图片一起保存。
        /// </summary>
        private void RecognizeBusinessCardDone(BusinessCardInfo cardInfo, string errorMessage)
        {
            AppGlobalFunction.ExitWaitCursor();

            if (cardInfo == null)
            {
                MessageBoxHelper.ShowError(this, "MSG_Recognize_Card_Error", errorMessage);
                return;
            }

            // Each engine field ends with a line break per line; a multi-line field is kept on one
            // line, except the card's whole text.
            CardEntity card = new CardEntity();
            card.CName = OneLine(cardInfo.Name);
            card.Mobile = OneLine(cardInfo.Mobile);
            card.Tel = OneLine(cardInfo.Phone);
            card.Fax = OneLine(cardInfo.Fax);
            card.Email = OneLine(cardInfo.Email);
            card.Position = OneLine(cardInfo.Job);
            card.Company = OneLine(cardInfo.Company);
            card.WebSite = OneLine(cardInfo.Web);
            card.Address1 = OneLine(cardInfo.Address);
            card.AllText = cardInfo.Text.Trim();

            using (FrmCardInfo frmCardInfo = new FrmCardInfo())
            {
                frmCardInfo.Card = card;
                frmCardInfo.CardImage = this.cardImage;
                if (frmCardInfo.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            card.ImageName1 = Guid.NewGuid().ToString("N") + ".bmp";
            card.EditDate = DateTime.Now;
            card.ABCIndex = GetABCIndex(card.CName);
            CardDataAccess.SaveCard(card, this.cardImage, null);
            this.frmCardList.InitCardList();
        }

        /// <summary>
        /// 读取名片图片；没有图片时返回 null。文件读入内存，不保持打开，SaveCard 才能替换它。
        /// </summary>
        private static Image LoadImage(string imageName)
        {
            string path = AppGlobalVariable.GetImagePath(imageName);
            if (string.IsNullOrEmpty(imageName) || !File.Exists(path))
            {
                return null;
            }

            using (Image image = Image.FromFile(path))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// 名片的索引字母：姓名的第一个字母或数字（大写），其他字符为 "#"。
        /// </summary>
        private static string GetABCIndex(string name)
        {
            char first = string.IsNullOrEmpty(name) ? '#' : char.ToUpper(name[0]);
            return ((first >= 'A' && first <= 'Z') || (first >= '0' && first <= '9')) ? first.ToString() : "#";
        }

        private static string OneLine(string text)
        {
            return text.Replace("\r\n", " ").Trim();
        }
        #endregion
    }
}
