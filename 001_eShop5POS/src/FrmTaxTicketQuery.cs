/*
 * Windows Forms dialog for looking up tax invoices, with one tab for issued invoices and one for
 * voided ones. Each tab's search reads its keyword box, turns the grey hint text into an empty
 * keyword, asks RetailGlobal.ServerBll for matching records and binds a projection of them to that
 * tab's grid. On load, both grids are first bound to empty tables so their columns exist and can
 * be given headers and widths by name. On the issued tab, the selected row can be voided through
 * TaxTicketBll, and the issued search then reruns. Double-clicking a row in either grid opens
 * FrmTaxTicketDetail, and form-level key handling maps Enter, Esc, Delete and F3 onto these
 * actions for the current tab.
 */
namespace eShop5POS
{
    using eShop5POS.BLL;
    using eShop5POS.WebServicePosInfo;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class FrmTaxTicketQuery : FrmBase
    {
        /// <summary>
        /// Closed in FormClosing only when it is non-null; nothing in this class assigns it.
        /// </summary>
        private FrmMask _frmMask;
        private ButtonEx btnDestroy;
        private ButtonEx btnDestroyCancel;
        private ButtonEx btnDestroySearch;
        private ButtonEx btnEscByCreated;
        private ButtonEx btnSearchByCreated;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDestroySearchKey;
        private System.Windows.Forms.TabPage Destroy;
        /// <summary>
        /// The tab's Name "Created" is compared as a string in FrmTaxTicketQuery_KeyDown, so
        /// renaming the page changes which search Enter runs.
        /// </summary>
        private System.Windows.Forms.TabPage Created;
        private System.Windows.Forms.TabControl tabTicketQuery;
        private System.Windows.Forms.DataGridView gv_destroy;
        private System.Windows.Forms.DataGridView gv_Created;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private TextBoxEx txtCreatedSearchKey;
        private TextBoxEx txtDestroySearchKey;

        public FrmTaxTicketQuery()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Voids the invoice selected in the issued-invoices grid. Delete reaches this only from the
        /// issued-invoices tab, and it always acts on gv_Created, never on gv_destroy.
        /// </summary>
        private void btnDestroy_Click(object sender, EventArgs e)
        {
            if (this.gv_Created.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择行", RetailGlobal.AppTitle);
                return;
            }
            // Cell 0 is sale_flow_no once a search has bound the grid, because
            // btnSearchByCreated_Click projects that property first.
            string saleFlowNo = this.gv_Created.SelectedRows[0].Cells[0].Value.ToString();
            if (string.IsNullOrWhiteSpace(saleFlowNo))
            {
                MessageBox.Show("请选择行", RetailGlobal.AppTitle);
            }
            else
            {
                string errMsg = string.Empty;
                // The call returns false on failure and fills errMsg through the ref parameter,
                // and that text is shown to the user as-is.
                if (!new TaxTicketBll().EvmetorDestroyTicket(saleFlowNo, ref errMsg))
                {
                    MessageBox.Show(errMsg, RetailGlobal.AppTitle);
                }
                else
                {
                    MessageBox.Show("作废成功", RetailGlobal.AppTitle);
                    // Reruns the issued-invoice search with whatever keyword is currently in the
                    // box, so the grid is rebound from fresh server data.
                    this.btnSearchByCreated_Click(null, null);
                }
            }
        }

        private void btnDestroyCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Searches voided invoices by keyword; an empty keyword is passed through to
        /// FindDestroyByKey rather than being rejected here.
        /// </summary>
        private void btnDestroySearch_Click(object sender, EventArgs e)
        {
            string key = this.txtDestroySearchKey.Text.Trim();
            // The hint text is shown while the box is empty and unfocused, so it has to be turned
            // back into an empty keyword or it would be sent as a query.
            if (!string.IsNullOrWhiteSpace(key) && (key == "可输入流水号、发票代码、发票号关键字进行查询"))
            {
                key = string.Empty;
            }
            // A null result from the server becomes an empty array, so the grid is rebound to zero
            // rows instead of failing in the projection.
            RptTaxTicketMasterDTO[] raw = RetailGlobal.ServerBll.FindDestroyByKey(key ?? string.Empty) ?? new List<RptTaxTicketMasterDTO>().ToArray();
            // The anonymous projection sets the grid's column order to sale_flow_no, ticket_code,
            // ticket_no, destroy_date, payer, which is the order the index-based cell reads in
            // gv_destroy_CellDoubleClick see.
            this.gv_destroy.DataSource = (from p in raw select new { p.sale_flow_no, p.ticket_code, p.ticket_no, p.destroy_date, p.payer }).ToList();
        }

        private void btnEscByCreated_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnSearchByCreated_Click(object sender, EventArgs e)
        {
            string key = this.txtCreatedSearchKey.Text.Trim();
            if (!string.IsNullOrWhiteSpace(key) && (key == "可输入流水号、发票代码、发票号关键字进行查询"))
            {
                key = string.Empty;
            }
            // Same flow as the voided search, but against FindUnDestroyByKey, and it shows
            // oper_date instead of destroy_date.
            RptTaxTicketMasterDTO[] raw = RetailGlobal.ServerBll.FindUnDestroyByKey(key ?? string.Empty) ?? new List<RptTaxTicketMasterDTO>().ToArray();
            // After this binding the columns run sale_flow_no, ticket_code, ticket_no, oper_date,
            // payer; btnDestroy_Click and gv_Created_CellDoubleClick read cells by these
            // positions.
            this.gv_Created.DataSource = (from p in raw select new { p.sale_flow_no, p.ticket_code, p.ticket_no, p.oper_date, p.payer }).ToList();
        }

        private void FrmTaxTicketQuery_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._frmMask != null)
            {
                this._frmMask.Close();
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so this sees keys before the focused control
        /// does.
        /// </summary>
        private void FrmTaxTicketQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter picks the search by the selected tab's Name, while Delete and F3 below
                // pick by SelectedIndex, where index 0 is the "Created" page.
                if (this.tabTicketQuery.SelectedTab.Name == "Created")
                {
                    this.btnSearchByCreated_Click(null, null);
                }
                else
                {
                    this.btnDestroySearch_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                base.Close();
            }
            else if (e.KeyCode == Keys.Delete && this.tabTicketQuery.SelectedIndex == 0 && !this.txtCreatedSearchKey.ContainsFocus)
            {
                this.btnDestroy_Click(null, null);
            }
            else if (e.KeyCode == Keys.F3)
            {
                if (this.tabTicketQuery.SelectedIndex == 0)
                {
                    this.txtCreatedSearchKey.Focus();
                    this.txtCreatedSearchKey.SelectAll();
                }
                else
                {
                    this.txtDestroySearchKey.Focus();
                    this.txtDestroySearchKey.SelectAll();
                }
            }
        }

        private void FrmTaxTicketQuery_Load(object sender, EventArgs e)
        {
            this.InitCreateColumn();
            this.InitDestroyColumn();
        }

        private void gv_Created_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.gv_Created.SelectedRows.Count == 0)
            {
                return;
            }
            // Passes the third cell as the first constructor argument and the second cell as the
            // second; with the search projection these are ticket_no and ticket_code.
            string saleFlowNo = this.gv_Created.SelectedRows[0].Cells[2].Value.ToString();
            string ticketNo = this.gv_Created.SelectedRows[0].Cells[1].Value.ToString();
            new FrmTaxTicketDetail(saleFlowNo, ticketNo).ShowDialog();
        }

        private void gv_destroy_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.gv_destroy.SelectedRows.Count == 0)
            {
                return;
            }
            string saleFlowNo = this.gv_destroy.SelectedRows[0].Cells[2].Value.ToString();
            string ticketNo = this.gv_destroy.SelectedRows[0].Cells[1].Value.ToString();
            new FrmTaxTicketDetail(saleFlowNo, ticketNo).ShowDialog();
        }

        /// <summary>
        /// Binds an empty DataTable so the grid generates named columns, then sets each column's
        /// header, width and style by name; a later search replaces this binding.
        /// </summary>
        private void InitCreateColumn()
        {
            DataGridViewCellStyle cellStyleEvenRow = new DataGridViewCellStyle();
            cellStyleEvenRow.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyleEvenRow.Format = "N2";
            DataTable dt = new DataTable();
            if (dt.Columns.Count <= 0)
            {
                dt.Columns.Add("sale_flow_no");
                dt.Columns.Add("ticket_no");
                dt.Columns.Add("ticket_code");
                dt.Columns.Add("payer");
                dt.Columns.Add("oper_date");
            }
            this.gv_Created.DataSource = dt;
            this.gv_Created.Columns["sale_flow_no"].HeaderText = "流水号";
            // 0x9b is 155 pixels.
            this.gv_Created.Columns["sale_flow_no"].Width = 0x9b;
            // One style object is assigned to every column, so the date Format set on oper_date's
            // DefaultCellStyle at the end applies to all five columns.
            this.gv_Created.Columns["sale_flow_no"].DefaultCellStyle = cellStyleEvenRow;
            this.gv_Created.Columns["ticket_no"].HeaderText = "发票号";
            this.gv_Created.Columns["ticket_no"].Width = 120;
            this.gv_Created.Columns["ticket_no"].DefaultCellStyle = cellStyleEvenRow;
            this.gv_Created.Columns["ticket_code"].HeaderText = "发票代码";
            this.gv_Created.Columns["ticket_code"].Width = 120;
            this.gv_Created.Columns["ticket_code"].DefaultCellStyle = cellStyleEvenRow;
            this.gv_Created.Columns["payer"].HeaderText = "购方";
            this.gv_Created.Columns["payer"].Width = 100;
            this.gv_Created.Columns["payer"].DefaultCellStyle = cellStyleEvenRow;
            this.gv_Created.Columns["oper_date"].HeaderText = "开票时间";
            this.gv_Created.Columns["oper_date"].Width = 120;
            this.gv_Created.Columns["oper_date"].DefaultCellStyle = cellStyleEvenRow;
            this.gv_Created.Columns["oper_date"].DefaultCellStyle.Format = "yyyy/MM/dd HH:mm:ss";
        }

        /// <summary>
        /// Voided-invoice counterpart of InitCreateColumn; it differs only in the destroy_date
        /// column and its header.
        /// </summary>
        private void InitDestroyColumn()
        {
            DataTable dt = new DataTable();
            DataGridViewCellStyle cellStyleEvenRow = new DataGridViewCellStyle();
            cellStyleEvenRow.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyleEvenRow.Format = "N2";
            if (dt.Columns.Count <= 0)
            {
                dt.Columns.Add("sale_flow_no");
                dt.Columns.Add("ticket_no");
                dt.Columns.Add("ticket_code");
                dt.Columns.Add("payer");
                dt.Columns.Add("destroy_date");
            }
            this.gv_destroy.DataSource = dt;
            this.gv_destroy.Columns["sale_flow_no"].HeaderText = "流水号";
            this.gv_destroy.Columns["sale_flow_no"].Width = 0x9b;
            this.gv_destroy.Columns["sale_flow_no"].DefaultCellStyle = cellStyleEvenRow;
            this.gv_destroy.Columns["ticket_no"].HeaderText = "发票号";
            this.gv_destroy.Columns["ticket_no"].Width = 120;
            this.gv_destroy.Columns["ticket_no"].DefaultCellStyle = cellStyleEvenRow;
            this.gv_destroy.Columns["ticket_code"].HeaderText = "发票代码";
            this.gv_destroy.Columns["ticket_code"].Width = 120;
            this.gv_destroy.Columns["ticket_code"].DefaultCellStyle = cellStyleEvenRow;
            this.gv_destroy.Columns["payer"].HeaderText = "购方";
            this.gv_destroy.Columns["payer"].Width = 100;
            this.gv_destroy.Columns["payer"].DefaultCellStyle = cellStyleEvenRow;
            this.gv_destroy.Columns["destroy_date"].HeaderText = "作废时间";
            this.gv_destroy.Columns["destroy_date"].Width = 120;
            this.gv_destroy.Columns["destroy_date"].DefaultCellStyle = cellStyleEvenRow;
            // This changes the style object shared by all five gv_destroy columns, not just
            // destroy_date's.
            this.gv_destroy.Columns["destroy_date"].DefaultCellStyle.Format = "yyyy/MM/dd HH:mm:ss";
        }

        /// <summary>
        /// Clears the box only when it still holds the hint text, so a real keyword stays when
        /// focus returns.
        /// </summary>
        private void txtCreatedSearchKey_GotFocus(object sender, EventArgs e)
        {
            string seach = this.txtCreatedSearchKey.Text;
            if (!string.IsNullOrWhiteSpace(seach) && (seach == "可输入流水号、发票代码、发票号关键字进行查询"))
            {
                this.txtCreatedSearchKey.Text = "";
            }
        }

        /// <summary>
        /// Restores the hint whenever the box is left empty or holds only whitespace; the search
        /// handlers map it back to an empty keyword.
        /// </summary>
        private void txtCreatedSearchKey_LostFocus(object sender, EventArgs e)
        {
            string seach = this.txtCreatedSearchKey.Text;
            if (string.IsNullOrWhiteSpace(seach))
            {
                this.txtCreatedSearchKey.Text = "可输入流水号、发票代码、发票号关键字进行查询";
            }
        }

        private void txtDestroySearchKey_GotFocus(object sender, EventArgs e)
        {
            string seach = this.txtDestroySearchKey.Text;
            if (!string.IsNullOrWhiteSpace(seach) && (seach == "可输入流水号、发票代码、发票号关键字进行查询"))
            {
                this.txtDestroySearchKey.Text = "";
            }
        }

        private void txtDestroySearchKey_LostFocus(object sender, EventArgs e)
        {
            string seach = this.txtDestroySearchKey.Text;
            if (string.IsNullOrWhiteSpace(seach))
            {
                this.txtDestroySearchKey.Text = "可输入流水号、发票代码、发票号关键字进行查询";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two tab pages, with the issued page at index 0 and the voided page at index 1,
        /// which matches the SelectedIndex checks in KeyDown. The form has no border, so the Cancel
        /// buttons and Esc are the shown ways to close it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabTicketQuery = new System.Windows.Forms.TabControl();
            this.Created = new System.Windows.Forms.TabPage();
            this.btnDestroy = new ButtonEx(this.components);
            this.gv_Created = new System.Windows.Forms.DataGridView();
            this.btnEscByCreated = new ButtonEx(this.components);
            this.btnSearchByCreated = new ButtonEx(this.components);
            this.txtCreatedSearchKey = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.Destroy = new System.Windows.Forms.TabPage();
            this.btnDestroyCancel = new ButtonEx(this.components);
            this.btnDestroySearch = new ButtonEx(this.components);
            this.txtDestroySearchKey = new TextBoxEx(this.components);
            this.lblDestroySearchKey = new System.Windows.Forms.Label();
            this.gv_destroy = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.tabTicketQuery.SuspendLayout();
            this.Created.SuspendLayout();
            ((ISupportInitialize) this.gv_Created).BeginInit();
            this.Destroy.SuspendLayout();
            ((ISupportInitialize) this.gv_destroy).BeginInit();
            this.panel1.SuspendLayout();
            base.SuspendLayout();

            this.tabTicketQuery.Controls.Add(this.Created);
            this.tabTicketQuery.Controls.Add(this.Destroy);
            this.tabTicketQuery.ImeMode = ImeMode.NoControl;
            this.tabTicketQuery.Location = new Point(0, 0x36);
            this.tabTicketQuery.Name = "tabTicketQuery";
            this.tabTicketQuery.SelectedIndex = 0;
            this.tabTicketQuery.Size = new Size(0x2a9, 0x161);
            this.tabTicketQuery.TabIndex = 0x4a;
            this.Created.BackColor = Color.White;
            this.Created.Controls.Add(this.btnDestroy);
            this.Created.Controls.Add(this.gv_Created);
            this.Created.Controls.Add(this.btnEscByCreated);
            this.Created.Controls.Add(this.btnSearchByCreated);
            this.Created.Controls.Add(this.txtCreatedSearchKey);
            this.Created.Controls.Add(this.label2);
            this.Created.Location = new Point(4, 0x16);
            this.Created.Name = "Created";
            this.Created.Padding = new Padding(3);
            this.Created.Size = new Size(0x2a1, 0x147);
            this.Created.TabIndex = 0;
            this.Created.Text = "已开发票";
            this.btnDestroy.ForeColor = Color.Transparent;
            this.btnDestroy.Location = new Point(0x1e1, 4);
            this.btnDestroy.Name = "btnDestroy";
            this.btnDestroy.Size = new Size(0x59, 0x2c);
            this.btnDestroy.TabIndex = 0x18;
            this.btnDestroy.Text = "作废(Delete)";
            this.btnDestroy.UseVisualStyleBackColor = true;
            this.btnDestroy.Click += new EventHandler(this.btnDestroy_Click);
            this.gv_Created.AllowUserToAddRows = false;
            this.gv_Created.AllowUserToDeleteRows = false;
            this.gv_Created.AllowUserToResizeRows = false;
            this.gv_Created.BackgroundColor = Color.White;
            this.gv_Created.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gv_Created.Location = new Point(6, 0x38);
            this.gv_Created.Name = "gv_Created";
            this.gv_Created.RowTemplate.Height = 0x17;
            this.gv_Created.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gv_Created.Size = new Size(660, 0x108);
            this.gv_Created.TabIndex = 0x17;
            this.gv_Created.CellDoubleClick += new DataGridViewCellEventHandler(this.gv_Created_CellDoubleClick);
            this.btnEscByCreated.ForeColor = Color.Transparent;
            this.btnEscByCreated.Location = new Point(0x240, 4);
            this.btnEscByCreated.Name = "btnEscByCreated";
            this.btnEscByCreated.Size = new Size(0x59, 0x2c);
            this.btnEscByCreated.TabIndex = 0x16;
            this.btnEscByCreated.Text = "取消(Esc)";
            this.btnEscByCreated.UseVisualStyleBackColor = true;
            this.btnEscByCreated.Click += new EventHandler(this.btnEscByCreated_Click);
            this.btnSearchByCreated.ForeColor = Color.Transparent;
            this.btnSearchByCreated.Location = new Point(0x182, 4);
            this.btnSearchByCreated.Name = "btnSearchByCreated";
            this.btnSearchByCreated.Size = new Size(0x59, 0x2c);
            this.btnSearchByCreated.TabIndex = 0x16;
            this.btnSearchByCreated.Text = "查询(Enter)";
            this.btnSearchByCreated.UseVisualStyleBackColor = true;
            this.btnSearchByCreated.Click += new EventHandler(this.btnSearchByCreated_Click);
            this.txtCreatedSearchKey.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txtCreatedSearchKey.ForeColor = Color.Silver;
            this.txtCreatedSearchKey.Location = new Point(0x5b, 0x11);
            this.txtCreatedSearchKey.Name = "txtCreatedSearchKey";
            this.txtCreatedSearchKey.Size = new Size(0x114, 0x15);
            this.txtCreatedSearchKey.TabIndex = 0x15;
            this.txtCreatedSearchKey.Text = "可输入流水号、发票代码、发票号关键字进行查询";
            this.txtCreatedSearchKey.TextMargin = new Padding(0);
            this.txtCreatedSearchKey.GotFocus += new EventHandler(this.txtCreatedSearchKey_GotFocus);
            this.txtCreatedSearchKey.LostFocus += new EventHandler(this.txtCreatedSearchKey_LostFocus);
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label2.Location = new Point(8, 20);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x4d, 12);
            this.label2.TabIndex = 20;
            this.label2.Text = "关键字[F3]：";
            this.Destroy.BackColor = Color.FromArgb(0xee, 0xee, 0xee);
            this.Destroy.Controls.Add(this.btnDestroyCancel);
            this.Destroy.Controls.Add(this.btnDestroySearch);
            this.Destroy.Controls.Add(this.txtDestroySearchKey);
            this.Destroy.Controls.Add(this.lblDestroySearchKey);
            this.Destroy.Controls.Add(this.gv_destroy);
            this.Destroy.Location = new Point(4, 0x16);
            this.Destroy.Name = "Destroy";
            this.Destroy.Padding = new Padding(3);
            this.Destroy.Size = new Size(0x2a1, 0x147);
            this.Destroy.TabIndex = 1;
            this.Destroy.Text = "作废发票";
            this.btnDestroyCancel.ForeColor = Color.Transparent;
            this.btnDestroyCancel.Location = new Point(0x23f, 4);
            this.btnDestroyCancel.Name = "btnDestroyCancel";
            this.btnDestroyCancel.Size = new Size(0x59, 0x2c);
            this.btnDestroyCancel.TabIndex = 0x21;
            this.btnDestroyCancel.Text = "取消(Esc)";
            this.btnDestroyCancel.UseVisualStyleBackColor = true;
            this.btnDestroyCancel.Click += new EventHandler(this.btnDestroyCancel_Click);
            this.btnDestroySearch.ForeColor = Color.Transparent;
            this.btnDestroySearch.Location = new Point(0x1d2, 4);
            this.btnDestroySearch.Name = "btnDestroySearch";
            this.btnDestroySearch.Size = new Size(0x59, 0x2c);
            this.btnDestroySearch.TabIndex = 0x22;
            this.btnDestroySearch.Text = "查询(Enter)";
            this.btnDestroySearch.UseVisualStyleBackColor = true;
            this.btnDestroySearch.Click += new EventHandler(this.btnDestroySearch_Click);
            this.txtDestroySearchKey.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txtDestroySearchKey.ForeColor = Color.Silver;
            this.txtDestroySearchKey.Location = new Point(80, 0x10);
            this.txtDestroySearchKey.Name = "txtDestroySearchKey";
            this.txtDestroySearchKey.Size = new Size(0x11f, 0x15);
            this.txtDestroySearchKey.TabIndex = 0x20;
            this.txtDestroySearchKey.Text = "可输入流水号、发票代码、发票号关键字进行查询";
            this.txtDestroySearchKey.TextMargin = new Padding(0);
            this.txtDestroySearchKey.GotFocus += new EventHandler(this.txtDestroySearchKey_GotFocus);
            this.txtDestroySearchKey.LostFocus += new EventHandler(this.txtDestroySearchKey_LostFocus);
            this.lblDestroySearchKey.AutoSize = true;
            this.lblDestroySearchKey.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblDestroySearchKey.Location = new Point(8, 20);
            this.lblDestroySearchKey.Name = "lblDestroySearchKey";
            this.lblDestroySearchKey.Size = new Size(0x4d, 12);
            this.lblDestroySearchKey.TabIndex = 0x1f;
            this.lblDestroySearchKey.Text = "关键字[F3]：";
            this.gv_destroy.AllowUserToAddRows = false;
            this.gv_destroy.AllowUserToDeleteRows = false;
            this.gv_destroy.AllowUserToResizeRows = false;
            this.gv_destroy.BackgroundColor = Color.White;
            this.gv_destroy.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gv_destroy.Location = new Point(6, 0x35);
            this.gv_destroy.Name = "gv_destroy";
            this.gv_destroy.RowTemplate.Height = 0x17;
            this.gv_destroy.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gv_destroy.Size = new Size(660, 0x10d);
            this.gv_destroy.TabIndex = 30;
            this.gv_destroy.CellDoubleClick += new DataGridViewCellEventHandler(this.gv_destroy_CellDoubleClick);

            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.tabTicketQuery);
            this.panel1.Location = new Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x2a9, 0x197);
            this.panel1.TabIndex = 0x4b;

            this.labelTitle1.BackColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.labelTitle1.BorderStyle = BorderStyle.FixedSingle;
            this.labelTitle1.Dock = DockStyle.Top;
            this.labelTitle1.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.labelTitle1.ForeColor = Color.White;
            this.labelTitle1.Location = new Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new Size(0x2a9, 50);
            this.labelTitle1.TabIndex = 0x4b;
            this.labelTitle1.Text = "发票查询";
            this.labelTitle1.TextAlign = ContentAlignment.MiddleCenter;

            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x2b5, 0x1a4);
            base.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            base.KeyPreview = true;
            base.Name = "FrmTaxTicketQuery";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "发票查询";
            base.FormClosing += new FormClosingEventHandler(this.FrmTaxTicketQuery_FormClosing);
            base.Load += new EventHandler(this.FrmTaxTicketQuery_Load);
            base.KeyDown += new KeyEventHandler(this.FrmTaxTicketQuery_KeyDown);
            this.tabTicketQuery.ResumeLayout(false);
            this.Created.ResumeLayout(false);
            this.Created.PerformLayout();
            ((ISupportInitialize) this.gv_Created).EndInit();
            this.Destroy.ResumeLayout(false);
            this.Destroy.PerformLayout();
            ((ISupportInitialize) this.gv_destroy).EndInit();
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
