/*
 * Shows the stored cards as a read-only, paged grid in a docked document window and exports the
 * selected cards to files. Paging, the search keyword and the sort order live in shared
 * AppGlobalVariable fields; each toolbar or grid handler changes one of them and then calls
 * InitCardList, which recounts the pages, reloads the grid and enables or disables the paging
 * buttons. Which columns are visible is read from the saved config on load, can be changed through
 * a right-click menu on the column headers, and is saved again when the form closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RendaLio.DAL;
using RendaLio.DATA;

namespace RendaLio.MainForms
{
    public partial class FrmCardList : RendaLio.Controls.FrmDockContentBase
    {
        /// <summary>
        /// 排序时要使用的参数列的名称
        /// </summary>
        private string[] sortColumnName = new string[] { "Id", "CName", "EName", "Mobile", "Tel", "Fax", "PostCode", "Email", "[Position]", "Department", "Company", "WebSite", "Address1", "Address2", "Comment" };

        public FrmCardList()
        {
            InitializeComponent();
            // Keeps binding to a list of CardEntity from adding extra columns for properties that
            // have no designer column, such as the image names used in export.
            this.dataGridViewCardList.AutoGenerateColumns = false;

            // Publishes this grid through a shared global, so code outside this form can reach it.
            AppGlobalVariable.CardListDataGridView = this.dataGridViewCardList;
        }

        #region 事件处理部分
        private void FrmCardList_Load(object sender, EventArgs e)
        {
            // SelectedColumn is a comma-separated list of DataPropertyName values, in the same
            // format that FrmCardList_FormClosing writes, e.g. "CName,Mobile,Email".
            string[] displayColumns = AppConfigDataAccess.AppConfig.SelectedColumn.Split(',');

            // Starts at 1 to skip column 0, the hidden Id column. Every other column's designer
            // Visible setting is replaced by the saved list.
            for (int i = 1; i < this.dataGridViewCardList.Columns.Count; i++)
            {
                DataGridViewColumn column = this.dataGridViewCardList.Columns[i];

                if (column.DataPropertyName == "Id")
                {
                    continue;
                }

                // A column is shown only if its exact DataPropertyName appears in the saved list;
                // an empty list hides every column except Id.
                column.Visible = Array.IndexOf<string>(displayColumns, column.DataPropertyName) >= 0;
            }

            this.InitCardList();
        }

        /// <summary>
        /// 取消查询事件
        /// </summary>
        private void FrmCardList_tsbtnCloseSearch_Click(object sender, EventArgs e)
        {
            // Clears the shared keyword and reloads. The current page index is left unchanged, and
            // InitCardList's empty-page fallback moves it back if needed.
            AppGlobalVariable.SearchKeyWord = string.Empty;
            this.InitCardList();
        }

        /// <summary>
        /// 查询事件
        /// </summary>
        private void tsbtnSearch_Click(object sender, EventArgs e)
        {
            // The keyword is stored lowercased and trimmed, e.g. "  Wang " becomes "wang".
            AppGlobalVariable.SearchKeyWord = tstxtSearchKey.Text.ToLower().Trim();
            this.InitCardList();
        }

        /// <summary>
        /// 首页事件
        /// </summary>
        private void firstPage_Click(object sender, EventArgs e)
        {
            AppGlobalVariable.CurrentPageIndex = 1;
            this.InitCardList();
        }

        /// <summary>
        /// 尾页事件
        /// </summary>
        private void lastPage_Click(object sender, EventArgs e)
        {
            // Jumps to the page count shown in the label; when there are no cards this sets the
            // index to 0.
            AppGlobalVariable.CurrentPageIndex = Convert.ToInt32(this.txtTotalPage.Text);
            this.InitCardList();
        }

        /// <summary>
        /// 上一页事件
        /// </summary>
        private void prevPage_Click(object sender, EventArgs e)
        {
            // Guards the lower bound, so clicking on page 1 does nothing and no reload happens.
            if (AppGlobalVariable.CurrentPageIndex > 1)
            {
                AppGlobalVariable.CurrentPageIndex = AppGlobalVariable.CurrentPageIndex - 1;
                this.InitCardList();
            }
        }

        /// <summary>
        /// 下一页事件
        /// </summary>
        private void nextPage_Click(object sender, EventArgs e)
        {
            // Guards the upper bound against the page count last written by InitCardList.
            if (AppGlobalVariable.CurrentPageIndex < Convert.ToInt32(this.txtTotalPage.Text))
            {
                AppGlobalVariable.CurrentPageIndex = AppGlobalVariable.CurrentPageIndex + 1;
                this.InitCardList();
            }
        }

        /// <summary>
        /// 搜索框离开事件
        /// </summary>
        private void tstxtSearchKey_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// DataGridView上双击事件
        /// </summary>
        private void dataGridViewCardList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header double-click, which is ignored.
            if (e.RowIndex != -1)
            {
                // Cell 0 is the hidden Id column bound to CardEntity.Id, so the cast to int relies
                // on that column staying first.
                int id = (int)this.dataGridViewCardList.Rows[e.RowIndex].Cells[0].Value;

                ApplicationStart.MainUIForm.ModifyCard(id);
            }
        }

        /// <summary>
        /// 标题头点击事件
        /// </summary>
        private void dataGridViewCardList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on a real column header change the sort; clicks on the row header
            // area report -1.
            if (e.Button != MouseButtons.Left || e.ColumnIndex == -1)
            {
                return;
            }

            // The column Tag holds this column's current direction. The first click sets "Desc",
            // and each later click flips between "Asc" and "Desc".
            DataGridViewColumn clickedColumn = this.dataGridViewCardList.Columns[e.ColumnIndex];

            if (clickedColumn.Tag == null)
            {
                clickedColumn.Tag = "Desc";
            }
            else
            {
                clickedColumn.Tag = (clickedColumn.Tag.ToString() == "Asc") ? "Desc" : "Asc";
            }

            // sortColumnName is indexed by the grid column index, so its 15 entries must stay in
            // the same order as the designer's columns. Clicking the Position column gives
            // "[Position] Desc".
            string sortExpression = sortColumnName[e.ColumnIndex] + " " + clickedColumn.Tag.ToString();

            // Finds any earlier condition for the same column by its lowercased name prefix, so
            // that column has at most one entry in the list.
            string destOrder = sortColumnName[e.ColumnIndex].ToLower();
            string previousOrder = string.Empty;
            foreach (string order in AppGlobalVariable.OrderConditions)
            {
                if (order.ToLower().StartsWith(destOrder))
                {
                    previousOrder = order;
                    break;
                }
            }

            if (!string.IsNullOrEmpty(previousOrder))
            {
                AppGlobalVariable.OrderConditions.Remove(previousOrder);
            }

            // Putting the new expression first makes the column clicked last the primary sort key,
            // with earlier conditions kept behind it, e.g. ["Mobile Asc", "CName Desc"].
            AppGlobalVariable.OrderConditions.Insert(0, sortExpression);

            this.InitCardList();
        }

        /// <summary>
        /// 鼠标抬起事件
        /// </summary>
        /// <remarks>创建右键菜单</remarks>
        private void dataGridViewCardList_MouseUp(object sender, MouseEventArgs e)
        {
            // Opens the menu only for a right click on a column header: a hit with a column but no
            // row.
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo info = this.dataGridViewCardList.HitTest(e.X, e.Y);
                if (info.ColumnIndex != -1 && info.RowIndex == -1)
                {
                    // The menu is built once, on the first header right-click, and reused
                    // afterwards. Each item is tagged with its column, and checking it toggles
                    // that column's visibility.
                    if (null == this.contextMenuMain)
                    {
                        this.contextMenuMain = new ContextMenuStrip();

                        for (int i = 1; i < this.dataGridViewCardList.Columns.Count; i++)
                        {
                            DataGridViewColumn column = this.dataGridViewCardList.Columns[i];

                            if (column.DataPropertyName == "Id")
                            {
                                continue;
                            }

                            ToolStripMenuItem item = new ToolStripMenuItem();
                            item.Text = column.HeaderText;
                            item.CheckOnClick = true;
                            // Checked state is copied from the column only when the item is
                            // created; after that, the CheckOnClick items keep their own state in
                            // step with the columns.
                            item.Checked = column.Visible;
                            item.CheckedChanged += new EventHandler(this.tsItem_CheckedChanged);
                            item.Tag = column;
                            this.contextMenuMain.Items.Add(item);
                        }
                    }

                    this.contextMenuMain.Show(this.dataGridViewCardList.PointToScreen(e.Location));
                }
            }
        }

        /// <summary>
        /// 菜单选项
        /// </summary>
        private void tsItem_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            DataGridViewColumn column = item.Tag as DataGridViewColumn;
            // Hiding a column here also affects what FrmCardList_FormClosing saves.
            column.Visible = item.Checked;
        }

        /// <summary>
        /// 输入当前页检查是否为数字
        /// </summary>
        private void txtCurrentPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace, which is let through so digits can be deleted.
            if (e.KeyChar != 8)
            {
                // Setting Handled suppresses the key, so only the digits 0 to 9 reach the box.
                e.Handled = "0123456789".IndexOf(char.ToUpper(e.KeyChar)) < 0;
            }
        }

        /// <summary>
        /// 当前页输入控件失去焦点时移到该页
        /// </summary>
        private void txtCurrentPage_Leave(object sender, EventArgs e)
        {
            // Clamp the typed page into 1..total. Empty or "0" becomes 1, and "9" with 5 pages
            // becomes 5, as does a number too long for an int.
            int typedPage;
            bool isPage = int.TryParse(this.txtCurrentPage.Text, out typedPage);
            if (string.IsNullOrEmpty(this.txtCurrentPage.Text) || (isPage && typedPage <= 0))
            {
                this.txtCurrentPage.Text = "1";
            }
            else if (!isPage || typedPage > Convert.ToInt32(this.txtTotalPage.Text))
            {
                this.txtCurrentPage.Text = this.txtTotalPage.Text;
            }

            // When the total is 0, any positive entry is replaced by "0", so the index becomes 0.
            AppGlobalVariable.CurrentPageIndex = Convert.ToInt32(this.txtCurrentPage.Text);
            this.InitCardList();
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// 初始化名片数据
        /// </summary>
        public void InitCardList()
        {
            IList<CardEntity> cards = new List<CardEntity>();

            // Page count is the card count divided by AppGlobalVariable.PageCount, rounded up,
            // e.g. 23 cards with PageCount 10 gives 2 full pages plus a remainder of 3, so 3
            // pages.
            int cardCount = CardDataAccess.GetAllCardCount();
            int pageCount = cardCount / AppGlobalVariable.PageCount;
            if (cardCount % AppGlobalVariable.PageCount > 0)
            {
                pageCount = pageCount + 1;
            }

            this.txtTotalPage.Text = pageCount.ToString();
            // Shows the requested page index before loading; the empty-page fallback below may
            // lower it and rewrite this text.
            this.txtCurrentPage.Text = AppGlobalVariable.CurrentPageIndex.ToString();

            cards = CardDataAccess.GetAllCard();
            // If a page after the first comes back empty, steps back one page and reloads. The
            // recursion stops at page 1 or at the first page with rows.
            if (AppGlobalVariable.CurrentPageIndex > 1 && cards.Count == 0)
            {
                --AppGlobalVariable.CurrentPageIndex;
                this.InitCardList();
                return;
            }

            dataGridViewCardList.DataSource = cards;

            // With no cards, all paging controls are disabled and the position box shows "0".
            if (pageCount <= 0)
            {
                this.FrmCardList_firstPage.Enabled = false;
                this.FrmCardList_prevPage.Enabled = false;
                this.FrmCardList_nextPage.Enabled = false;
                this.FrmCardList_lastPage.Enabled = false;
                txtCurrentPage.Enabled = false;
                txtCurrentPage.Text = "0";
            }
            else if (AppGlobalVariable.CurrentPageIndex >= 1 && AppGlobalVariable.CurrentPageIndex <= pageCount)
            {
                this.FrmCardList_firstPage.Enabled = true;
                this.FrmCardList_prevPage.Enabled = true;
                this.FrmCardList_nextPage.Enabled = true;
                this.FrmCardList_lastPage.Enabled = true;
                txtCurrentPage.Enabled = true;

                // On page 1, first and previous are disabled; on the last page, next and last are
                // disabled. With a single page, all four end up disabled.
                if (AppGlobalVariable.CurrentPageIndex == 1)
                {
                    this.FrmCardList_firstPage.Enabled = false;
                    this.FrmCardList_prevPage.Enabled = false;
                }

                if (AppGlobalVariable.CurrentPageIndex == pageCount)
                {
                    this.FrmCardList_nextPage.Enabled = false;
                    this.FrmCardList_lastPage.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 获取导出的名片数据
        /// </summary>
        /// <returns>名片列表</returns>
        public IList<CardEntity> GetExportData()
        {
            // Returns null rather than an empty list when nothing is selected; ExportCardInfo
            // checks for that null.
            if (this.dataGridViewCardList.SelectedRows == null || this.dataGridViewCardList.SelectedRows.Count <= 0)
            {
                return null;
            }

            IList<CardEntity> cards = new List<CardEntity>();
            for (int i = 0; i < this.dataGridViewCardList.SelectedRows.Count; i++)
            {
                // DataBoundItem is the CardEntity bound to that row, because the grid's DataSource
                // is the list set in InitCardList.
                cards.Add(this.dataGridViewCardList.SelectedRows[i].DataBoundItem as CardEntity);
            }

            return cards;
        }
        #endregion

        private void FrmCardList_FormClosing(object sender, FormClosingEventArgs e)
        {
            string columns = string.Empty;

            // Builds the comma-joined list of visible columns that FrmCardList_Load reads,
            // skipping the Id column, e.g. "CName,Mobile,Email," trimmed to "CName,Mobile,Email".
            for (int i = 1; i < this.dataGridViewCardList.Columns.Count; i++)
            {
                DataGridViewColumn column = this.dataGridViewCardList.Columns[i];

                if (column.DataPropertyName == "Id")
                {
                    continue;
                }

                if (!column.Visible)
                {
                    continue;
                }

                columns = columns + column.DataPropertyName + ",";
            }

            AppConfigDataAccess.AppConfig.SelectedColumn = columns.TrimEnd(',');
            // Saves the config on every close, so column choices persist between sessions.
            AppConfigDataAccess.Save();
        }

        private void FrmMainUI_tsbtnExportCardInfo_Click(object sender, EventArgs e)
        {
            this.ExportCardInfo();
        }

        /// <summary>
        /// 导出名片信息
        /// </summary>
        public void ExportCardInfo()
        {
            FrmCardExport frmCardExport = new FrmCardExport();
            // The export format is chosen first; the selected cards and the target folder are read
            // only after that dialog returns OK.
            if (frmCardExport.ShowDialog(this) == DialogResult.OK)
            {
                IList<CardEntity> cards = this.GetExportData();
                if (cards != null)
                {
                    FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                    if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        string basePath = folderBrowserDialog.SelectedPath;
                        foreach (var item in cards)
                        {
                            // Replaces each character that Windows forbids in file names with "_",
                            // e.g. "A/B:C" becomes "A_B_C", so the card name can be used as a file
                            // or folder name.
                            string baseName = item.CName.Replace("\\", "_").Replace("/", "_")
                                .Replace("?", "_").Replace("\"", "_").Replace("*", "_")
                                .Replace(":", "_").Replace("<", "_").Replace(">", "_").Replace("|", "_");
                            // In vCard mode this path gets a ".vcf" extension; in text mode it
                            // becomes a folder named after the card.
                            string targetPath = Path.Combine(basePath, baseName);
                            string imageFile1 = AppGlobalVariable.GetImagePath(item.ImageName1);
                            string imageFile2 = AppGlobalVariable.GetImagePath(item.ImageName2);

                            if (frmCardExport.IsExportvCard)
                            {
                                // VCF
                                StringBuilder sw = new StringBuilder();
                                sw.AppendLine("BEGIN:VCARD");
                                // Builds a vCard 2.1 record. N leaves the family name empty and
                                // puts the whole CName in the given-name part.
                                sw.AppendLine("VERSION:2.1");

                                sw.AppendLine("N:;" + item.CName);
                                sw.AppendLine("FN:" + item.CName);
                                sw.AppendLine("NICKNAME:" + item.EName);
                                sw.AppendLine("ORG:" + item.Company + ";" + item.Department);
                                sw.AppendLine("TITLE:" + item.Position);
                                sw.AppendLine("TEL;WORK;VOICE:" + item.Tel);
                                sw.AppendLine("TEL;CELL;VOICE:" + item.Mobile);
                                sw.AppendLine("TEL;WORK;FAX:" + item.Fax);
                                // ADR has seven semicolon-separated parts: PO box, extended
                                // address, street, locality, region, postal code and country. Here
                                // Address1 is the street and PostCode the postal code.
                                sw.AppendLine("ADR;WORK:;;" + item.Address1 + ";;;" + item.PostCode + ";");
                                sw.AppendLine("ADR;HOME;POSTAL;PARCEL:;;" + item.Address2 + ";;;" + item.PostCode + ";");
                                sw.AppendLine("URL;WORK:" + item.WebSite);
                                sw.AppendLine("EMAIL;PREF;INTERNET:" + item.Email);
                                sw.Append("END:VCARD");

                                using (FileStream fs = System.IO.File.OpenWrite(targetPath + ".vcf"))
                                {
                                    using (StreamWriter writer = new StreamWriter(fs))
                                    {
                                        writer.Write(sw.ToString());
                                    }
                                }

                                // WriteAllText replaces the file's whole content with the same
                                // text written in Encoding.Default.
                                System.IO.File.WriteAllText(targetPath + ".vcf", sw.ToString(), Encoding.Default);
                            }
                            else
                            {
                                // 文本
                                StringBuilder sw = new StringBuilder(100);
                                // Each line is a localized label looked up through
                                // Language.FindText, then a space, then the field value. In
                                // Comment, six spaces are added before each line break.
                                sw.Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblName") + " ").AppendLine(item.CName)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblEName") + " ").AppendLine(item.EName)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblMobile") + " ").AppendLine(item.Mobile)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblTel") + " ").AppendLine(item.Tel)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblFax") + " ").AppendLine(item.Fax)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblZipCode") + " ").AppendLine(item.PostCode)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblDepartment") + " ").AppendLine(item.Department)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblJobs") + " ").AppendLine(item.Position)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblEmail") + " ").AppendLine(item.Email)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblCompany") + " ").AppendLine(item.Company)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblWebSite") + " ").AppendLine(item.WebSite)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblAddress1") + " ").AppendLine(item.Address1)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblAddress2") + " ").AppendLine(item.Address2)
                                    .Append(AppGlobalVariable.Language.FindText("FrmCardInfo_lblComment") + " ").AppendLine(item.Comment.Replace("\n", "      \r\n"));

                                // Each card gets its own folder containing a UTF-8 .txt file and
                                // up to two card images.
                                if (!System.IO.Directory.Exists(targetPath))
                                {
                                    System.IO.Directory.CreateDirectory(targetPath);
                                }

                                System.IO.File.WriteAllText(Path.Combine(targetPath, baseName + ".txt"), sw.ToString(), Encoding.UTF8);
                                if (System.IO.File.Exists(imageFile1))
                                {
                                    // Copies overwrite any file with the same name, so cards with
                                    // the same sanitized name share one folder and replace each
                                    // other's files.
                                    System.IO.File.Copy(imageFile1, Path.Combine(targetPath, baseName + " - Card Photo 1.bmp"), true);
                                }

                                if (System.IO.File.Exists(imageFile2))
                                {
                                    System.IO.File.Copy(imageFile2, Path.Combine(targetPath, baseName + " - Card Photo 2.bmp"), true);
                                }
                            }
                        }

                        // Shown once after every selected card has been written.
                        MessageBoxHelper.ShowInformation(this, "MSG_Export_Card_Successfully");
                    }
                    folderBrowserDialog.Dispose();
                }
            }
            frmCardExport.Dispose();
        }

        private void dataGridViewCardList_SelectionChanged(object sender, EventArgs e)
        {
            // Mirrors the selection state to the main form's export menu item and export toolbar
            // button, so export is offered only while at least one row is selected.
            this.FrmMainUI_tsbtnExportCardInfo.Enabled = this.dataGridViewCardList.SelectedRows.Count > 0;
            ApplicationStart.MainUIForm.exportToolStripMenuItem.Enabled = this.FrmMainUI_tsbtnExportCardInfo.Enabled;
            ApplicationStart.MainUIForm.FrmMainUI_tsbtnExportCardInfo.Enabled = this.FrmMainUI_tsbtnExportCardInfo.Enabled;
        }
    }
}
