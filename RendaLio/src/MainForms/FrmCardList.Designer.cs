namespace RendaLio.MainForms
{
    using System.Windows.Forms;
    partial class FrmCardList
    {
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.DataGridView dataGridViewCardList;
        private System.Windows.Forms.ToolStripTextBox txtCurrentPage;
        private System.Windows.Forms.ToolStripLabel txtTotalPage;
        private System.Windows.Forms.ToolStripTextBox tstxtSearchKey;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn cNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn eNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mobileDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn telDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn faxDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn postCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn emailDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn positionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn departmentDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn companyDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn webSiteDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn address1DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn address2DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn commentDataGridViewTextBoxColumn;
        private ToolStripButton FrmMainUI_tsbtnExportCardInfo;
        private ToolStripSeparator toolStripSeparator2;
        private ContextMenuStrip contextMenuMain;
        private ToolStripButton FrmCardList_tsbtnCloseSearch;
        private ToolStripButton FrmCardList_firstPage;
        private ToolStripSeparator s0;
        private ToolStripButton FrmCardList_prevPage;
        private ToolStripButton FrmCardList_nextPage;
        private ToolStripSeparator s1;
        private ToolStripButton FrmCardList_lastPage;
        private ToolStripSeparator s2;
        private ToolStripButton FrmCardList_tsbtnSearch;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCardList));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.FrmMainUI_tsbtnExportCardInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.FrmCardList_firstPage = new System.Windows.Forms.ToolStripButton();
            this.s0 = new System.Windows.Forms.ToolStripSeparator();
            this.FrmCardList_prevPage = new System.Windows.Forms.ToolStripButton();
            this.FrmCardList_nextPage = new System.Windows.Forms.ToolStripButton();
            this.s1 = new System.Windows.Forms.ToolStripSeparator();
            this.FrmCardList_lastPage = new System.Windows.Forms.ToolStripButton();
            this.s2 = new System.Windows.Forms.ToolStripSeparator();
            this.FrmCardList_tsbtnCloseSearch = new System.Windows.Forms.ToolStripButton();
            this.FrmCardList_tsbtnSearch = new System.Windows.Forms.ToolStripButton();
            this.tstxtSearchKey = new System.Windows.Forms.ToolStripTextBox();
            this.txtCurrentPage = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.txtTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.dataGridViewCardList = new System.Windows.Forms.DataGridView();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobileDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.telDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.faxDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.postCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emailDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.positionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.departmentDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.companyDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.webSiteDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.address1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.address2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.commentDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCardList)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FrmMainUI_tsbtnExportCardInfo,
            this.toolStripSeparator2,
            this.FrmCardList_firstPage,
            this.s0,
            this.FrmCardList_prevPage,
            this.FrmCardList_nextPage,
            this.s1,
            this.FrmCardList_lastPage,
            this.s2,
            this.FrmCardList_tsbtnCloseSearch,
            this.FrmCardList_tsbtnSearch,
            this.tstxtSearchKey,
            this.txtCurrentPage,
            this.toolStripLabel1,
            this.txtTotalPage});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(795, 32);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // FrmMainUI_tsbtnExportCardInfo
            // 
            this.FrmMainUI_tsbtnExportCardInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmMainUI_tsbtnExportCardInfo.Enabled = false;
            this.FrmMainUI_tsbtnExportCardInfo.Image = ((System.Drawing.Image)(resources.GetObject("FrmMainUI_tsbtnExportCardInfo.Image")));
            this.FrmMainUI_tsbtnExportCardInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmMainUI_tsbtnExportCardInfo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.FrmMainUI_tsbtnExportCardInfo.Name = "FrmMainUI_tsbtnExportCardInfo";
            this.FrmMainUI_tsbtnExportCardInfo.Size = new System.Drawing.Size(60, 29);
            this.FrmMainUI_tsbtnExportCardInfo.Text = "导出名片";
            this.FrmMainUI_tsbtnExportCardInfo.Visible = false;
            this.FrmMainUI_tsbtnExportCardInfo.Click += new System.EventHandler(this.FrmMainUI_tsbtnExportCardInfo_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 32);
            // 
            // FrmCardList_firstPage
            // 
            this.FrmCardList_firstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FrmCardList_firstPage.Image = ((System.Drawing.Image)(resources.GetObject("FrmCardList_firstPage.Image")));
            this.FrmCardList_firstPage.Name = "FrmCardList_firstPage";
            this.FrmCardList_firstPage.RightToLeftAutoMirrorImage = true;
            this.FrmCardList_firstPage.Size = new System.Drawing.Size(23, 29);
            this.FrmCardList_firstPage.Text = "Move first";
            this.FrmCardList_firstPage.Click += new System.EventHandler(this.firstPage_Click);
            // 
            // s0
            // 
            this.s0.Name = "s0";
            this.s0.Size = new System.Drawing.Size(6, 32);
            // 
            // FrmCardList_prevPage
            // 
            this.FrmCardList_prevPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FrmCardList_prevPage.Image = ((System.Drawing.Image)(resources.GetObject("FrmCardList_prevPage.Image")));
            this.FrmCardList_prevPage.Name = "FrmCardList_prevPage";
            this.FrmCardList_prevPage.RightToLeftAutoMirrorImage = true;
            this.FrmCardList_prevPage.Size = new System.Drawing.Size(23, 29);
            this.FrmCardList_prevPage.Text = "Move previous";
            this.FrmCardList_prevPage.Click += new System.EventHandler(this.prevPage_Click);
            // 
            // FrmCardList_nextPage
            // 
            this.FrmCardList_nextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FrmCardList_nextPage.Image = ((System.Drawing.Image)(resources.GetObject("FrmCardList_nextPage.Image")));
            this.FrmCardList_nextPage.Name = "FrmCardList_nextPage";
            this.FrmCardList_nextPage.RightToLeftAutoMirrorImage = true;
            this.FrmCardList_nextPage.Size = new System.Drawing.Size(23, 29);
            this.FrmCardList_nextPage.Text = "Move next";
            this.FrmCardList_nextPage.Click += new System.EventHandler(this.nextPage_Click);
            // 
            // s1
            // 
            this.s1.Name = "s1";
            this.s1.Size = new System.Drawing.Size(6, 32);
            // 
            // FrmCardList_lastPage
            // 
            this.FrmCardList_lastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FrmCardList_lastPage.Image = ((System.Drawing.Image)(resources.GetObject("FrmCardList_lastPage.Image")));
            this.FrmCardList_lastPage.Name = "FrmCardList_lastPage";
            this.FrmCardList_lastPage.RightToLeftAutoMirrorImage = true;
            this.FrmCardList_lastPage.Size = new System.Drawing.Size(23, 29);
            this.FrmCardList_lastPage.Text = "Move last";
            this.FrmCardList_lastPage.Click += new System.EventHandler(this.lastPage_Click);
            // 
            // s2
            // 
            this.s2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.s2.Name = "s2";
            this.s2.Size = new System.Drawing.Size(6, 32);
            // 
            // FrmCardList_tsbtnCloseSearch
            // 
            this.FrmCardList_tsbtnCloseSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.FrmCardList_tsbtnCloseSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmCardList_tsbtnCloseSearch.Image = ((System.Drawing.Image)(resources.GetObject("FrmCardList_tsbtnCloseSearch.Image")));
            this.FrmCardList_tsbtnCloseSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmCardList_tsbtnCloseSearch.Name = "FrmCardList_tsbtnCloseSearch";
            this.FrmCardList_tsbtnCloseSearch.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.FrmCardList_tsbtnCloseSearch.Size = new System.Drawing.Size(56, 29);
            this.FrmCardList_tsbtnCloseSearch.Text = "取消";
            this.FrmCardList_tsbtnCloseSearch.Click += new System.EventHandler(this.FrmCardList_tsbtnCloseSearch_Click);
            // 
            // FrmCardList_tsbtnSearch
            // 
            this.FrmCardList_tsbtnSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.FrmCardList_tsbtnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmCardList_tsbtnSearch.Image = ((System.Drawing.Image)(resources.GetObject("FrmCardList_tsbtnSearch.Image")));
            this.FrmCardList_tsbtnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmCardList_tsbtnSearch.Name = "FrmCardList_tsbtnSearch";
            this.FrmCardList_tsbtnSearch.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.FrmCardList_tsbtnSearch.Size = new System.Drawing.Size(56, 29);
            this.FrmCardList_tsbtnSearch.Text = "查询";
            this.FrmCardList_tsbtnSearch.Click += new System.EventHandler(this.tsbtnSearch_Click);
            // 
            // tstxtSearchKey
            // 
            this.tstxtSearchKey.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tstxtSearchKey.AutoSize = false;
            this.tstxtSearchKey.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tstxtSearchKey.Name = "tstxtSearchKey";
            this.tstxtSearchKey.Size = new System.Drawing.Size(160, 32);
            this.tstxtSearchKey.Leave += new System.EventHandler(this.tstxtSearchKey_Leave);
            // 
            // txtCurrentPage
            // 
            this.txtCurrentPage.AccessibleName = "Position";
            this.txtCurrentPage.CausesValidation = false;
            this.txtCurrentPage.Font = new System.Drawing.Font("Tahoma", 12F);
            this.txtCurrentPage.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.txtCurrentPage.Name = "txtCurrentPage";
            this.txtCurrentPage.Size = new System.Drawing.Size(32, 29);
            this.txtCurrentPage.Text = "0";
            this.txtCurrentPage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCurrentPage.Leave += new System.EventHandler(this.txtCurrentPage_Leave);
            this.txtCurrentPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCurrentPage_KeyPress);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 11F);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(15, 32);
            this.toolStripLabel1.Text = "/";
            // 
            // txtTotalPage
            // 
            this.txtTotalPage.Font = new System.Drawing.Font("Tahoma", 11F);
            this.txtTotalPage.Name = "txtTotalPage";
            this.txtTotalPage.Size = new System.Drawing.Size(16, 29);
            this.txtTotalPage.Text = "0";
            // 
            // dataGridViewCardList
            // 
            this.dataGridViewCardList.AllowUserToAddRows = false;
            this.dataGridViewCardList.AllowUserToDeleteRows = false;
            this.dataGridViewCardList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCardList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.cNameDataGridViewTextBoxColumn,
            this.eNameDataGridViewTextBoxColumn,
            this.mobileDataGridViewTextBoxColumn,
            this.telDataGridViewTextBoxColumn,
            this.faxDataGridViewTextBoxColumn,
            this.postCodeDataGridViewTextBoxColumn,
            this.emailDataGridViewTextBoxColumn,
            this.positionDataGridViewTextBoxColumn,
            this.departmentDataGridViewTextBoxColumn,
            this.companyDataGridViewTextBoxColumn,
            this.webSiteDataGridViewTextBoxColumn,
            this.address1DataGridViewTextBoxColumn,
            this.address2DataGridViewTextBoxColumn,
            this.commentDataGridViewTextBoxColumn});
            this.dataGridViewCardList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCardList.Location = new System.Drawing.Point(0, 32);
            this.dataGridViewCardList.Name = "dataGridViewCardList";
            this.dataGridViewCardList.ReadOnly = true;
            this.dataGridViewCardList.RowHeadersWidth = 4;
            this.dataGridViewCardList.RowTemplate.Height = 23;
            this.dataGridViewCardList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCardList.Size = new System.Drawing.Size(795, 472);
            this.dataGridViewCardList.TabIndex = 1;
            this.dataGridViewCardList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCardList_CellDoubleClick);
            this.dataGridViewCardList.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewCardList_ColumnHeaderMouseClick);
            this.dataGridViewCardList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewCardList_MouseUp);
            this.dataGridViewCardList.SelectionChanged += new System.EventHandler(this.dataGridViewCardList_SelectionChanged);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn.Frozen = true;
            this.idDataGridViewTextBoxColumn.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.ReadOnly = true;
            this.idDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.idDataGridViewTextBoxColumn.Visible = false;
            // 
            // cNameDataGridViewTextBoxColumn
            // 
            this.cNameDataGridViewTextBoxColumn.DataPropertyName = "CName";
            this.cNameDataGridViewTextBoxColumn.Frozen = true;
            this.cNameDataGridViewTextBoxColumn.HeaderText = "姓名";
            this.cNameDataGridViewTextBoxColumn.Name = "cNameDataGridViewTextBoxColumn";
            this.cNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.cNameDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // eNameDataGridViewTextBoxColumn
            // 
            this.eNameDataGridViewTextBoxColumn.DataPropertyName = "EName";
            this.eNameDataGridViewTextBoxColumn.HeaderText = "英文名";
            this.eNameDataGridViewTextBoxColumn.Name = "eNameDataGridViewTextBoxColumn";
            this.eNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.eNameDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // mobileDataGridViewTextBoxColumn
            // 
            this.mobileDataGridViewTextBoxColumn.DataPropertyName = "Mobile";
            this.mobileDataGridViewTextBoxColumn.HeaderText = "手机";
            this.mobileDataGridViewTextBoxColumn.Name = "mobileDataGridViewTextBoxColumn";
            this.mobileDataGridViewTextBoxColumn.ReadOnly = true;
            this.mobileDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // telDataGridViewTextBoxColumn
            // 
            this.telDataGridViewTextBoxColumn.DataPropertyName = "Tel";
            this.telDataGridViewTextBoxColumn.HeaderText = "座机";
            this.telDataGridViewTextBoxColumn.Name = "telDataGridViewTextBoxColumn";
            this.telDataGridViewTextBoxColumn.ReadOnly = true;
            this.telDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // faxDataGridViewTextBoxColumn
            // 
            this.faxDataGridViewTextBoxColumn.DataPropertyName = "Fax";
            this.faxDataGridViewTextBoxColumn.HeaderText = "传真";
            this.faxDataGridViewTextBoxColumn.Name = "faxDataGridViewTextBoxColumn";
            this.faxDataGridViewTextBoxColumn.ReadOnly = true;
            this.faxDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // postCodeDataGridViewTextBoxColumn
            // 
            this.postCodeDataGridViewTextBoxColumn.DataPropertyName = "PostCode";
            this.postCodeDataGridViewTextBoxColumn.HeaderText = "邮编";
            this.postCodeDataGridViewTextBoxColumn.Name = "postCodeDataGridViewTextBoxColumn";
            this.postCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.postCodeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.postCodeDataGridViewTextBoxColumn.Visible = false;
            // 
            // emailDataGridViewTextBoxColumn
            // 
            this.emailDataGridViewTextBoxColumn.DataPropertyName = "Email";
            this.emailDataGridViewTextBoxColumn.HeaderText = "电子邮箱";
            this.emailDataGridViewTextBoxColumn.Name = "emailDataGridViewTextBoxColumn";
            this.emailDataGridViewTextBoxColumn.ReadOnly = true;
            this.emailDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // positionDataGridViewTextBoxColumn
            // 
            this.positionDataGridViewTextBoxColumn.DataPropertyName = "Position";
            this.positionDataGridViewTextBoxColumn.HeaderText = "职位";
            this.positionDataGridViewTextBoxColumn.Name = "positionDataGridViewTextBoxColumn";
            this.positionDataGridViewTextBoxColumn.ReadOnly = true;
            this.positionDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // departmentDataGridViewTextBoxColumn
            // 
            this.departmentDataGridViewTextBoxColumn.DataPropertyName = "Department";
            this.departmentDataGridViewTextBoxColumn.HeaderText = "部门";
            this.departmentDataGridViewTextBoxColumn.Name = "departmentDataGridViewTextBoxColumn";
            this.departmentDataGridViewTextBoxColumn.ReadOnly = true;
            this.departmentDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // companyDataGridViewTextBoxColumn
            // 
            this.companyDataGridViewTextBoxColumn.DataPropertyName = "Company";
            this.companyDataGridViewTextBoxColumn.HeaderText = "公司";
            this.companyDataGridViewTextBoxColumn.Name = "companyDataGridViewTextBoxColumn";
            this.companyDataGridViewTextBoxColumn.ReadOnly = true;
            this.companyDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // webSiteDataGridViewTextBoxColumn
            // 
            this.webSiteDataGridViewTextBoxColumn.DataPropertyName = "WebSite";
            this.webSiteDataGridViewTextBoxColumn.HeaderText = "网站";
            this.webSiteDataGridViewTextBoxColumn.Name = "webSiteDataGridViewTextBoxColumn";
            this.webSiteDataGridViewTextBoxColumn.ReadOnly = true;
            this.webSiteDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.webSiteDataGridViewTextBoxColumn.Visible = false;
            // 
            // address1DataGridViewTextBoxColumn
            // 
            this.address1DataGridViewTextBoxColumn.DataPropertyName = "Address1";
            this.address1DataGridViewTextBoxColumn.HeaderText = "公司地址";
            this.address1DataGridViewTextBoxColumn.Name = "address1DataGridViewTextBoxColumn";
            this.address1DataGridViewTextBoxColumn.ReadOnly = true;
            this.address1DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.address1DataGridViewTextBoxColumn.Visible = false;
            // 
            // address2DataGridViewTextBoxColumn
            // 
            this.address2DataGridViewTextBoxColumn.DataPropertyName = "Address2";
            this.address2DataGridViewTextBoxColumn.HeaderText = "家庭地址";
            this.address2DataGridViewTextBoxColumn.Name = "address2DataGridViewTextBoxColumn";
            this.address2DataGridViewTextBoxColumn.ReadOnly = true;
            this.address2DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.address2DataGridViewTextBoxColumn.Visible = false;
            // 
            // commentDataGridViewTextBoxColumn
            // 
            this.commentDataGridViewTextBoxColumn.DataPropertyName = "Comment";
            this.commentDataGridViewTextBoxColumn.HeaderText = "备注";
            this.commentDataGridViewTextBoxColumn.Name = "commentDataGridViewTextBoxColumn";
            this.commentDataGridViewTextBoxColumn.ReadOnly = true;
            this.commentDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.commentDataGridViewTextBoxColumn.Visible = false;
            // 
            // FrmCardList
            // 
            this.AllowEndUserDocking = false;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(795, 504);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.Controls.Add(this.dataGridViewCardList);
            this.Controls.Add(this.toolStrip1);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmCardList";
            this.Text = "名片列表";
            this.Load += new System.EventHandler(this.FrmCardList_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCardList_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCardList)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
