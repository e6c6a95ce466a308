/*
 * Shows a modal selection dialog for goods lines in one of two modes, deposit or pickup, chosen by
 * the constructor's isJC flag. The constructor stores the mode and the incoming lines, and
 * FrmJCSelect_Load builds the grid columns. Bind_Data then fetches the lines through
 * RetailGlobal.Bll and binds bindingSource1 to listItems, so the grid edits those same entity
 * objects in place. The user ticks item_flag and enters BarcodeQty, a batch and a serial.
 * btnOk_Click or btnAll_Click checks every ticked line through CheckSaleFlag and
 * CheckItemStockQty, and in pickup mode with DetainGoods on also checks unpaid credit. They then
 * set DialogResult to OK, and the caller reads the lines back with GetListSaleFlow and the memo
 * with diymemo.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using EVMETOR.MODEL;
using System.Linq;
using eShop5POS.BLL;

namespace eShop5POS
{
    /// <summary>
    /// One dialog serves both deposit and pickup; _isJC, set once in the constructor, decides the
    /// titles, the column set, the data queries and whether the batch, stock, credit and password
    /// checks run.
    /// </summary>
    public class FrmJCSelect : FrmBase
    {

        /// <summary>
        /// 正式批次与临时批次冲突校验标识
        /// </summary>
        public const string TMPPC = "TMPPC";
        /// <summary>
        /// True for deposit mode and false for pickup mode; only the constructor assigns it, and
        /// every later branch on it reads that value.
        /// </summary>
        public bool _isJC = false;

        private FrmMask _frmMask;
        //商品数据表
        static public string _itemNo = "";
        static public string _itemName = "";
        static public string _brachNo = "";
        /// <summary>
        /// The constructor overwrites this static on each new dialog. In pickup mode it is the key
        /// that Bind_Data and gvVipList_RowEnter pass to the lookup of deposited lines.
        /// </summary>
        static public string _flowNo = "";

        //会员查询处理数据
        private DataTable dt;
        /// <summary>
        /// When true in deposit mode, Bind_Data keeps the list passed to the constructor instead of
        /// calling GetJCData. CellValueChanged then keeps BarcodeQty at least 1 and copies it into
        /// sale_qnty, and btnAddItem can be shown.
        /// </summary>
        private bool isALLJCItem = false;
        //单据表头
        private DataGridViewTextBoxColumn Column1;
        /// <summary>
        /// These fields hold the receipt-list columns that SetGridViewColumns1 creates for
        /// gvVipList in deposit mode; SetGridViewColumns and FrmJCSelect_Load use local variables
        /// with the same names, so these fields never hold the item grid's columns.
        /// </summary>
        private DataGridViewTextBoxColumn Column0;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column21;
        private DataGridViewTextBoxColumn Column22;
        private DataGridViewTextBoxColumn Column23;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn tbxColFlowId;

        /// <summary>
        /// Assigned in SetGridViewColumns1 as the centred style for the receipt list's flow_id
        /// column.
        /// </summary>
        private DataGridViewCellStyle cellstyle;


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label1;
        private ButtonEx btnOk;
        private ButtonEx btnCancel;
        private ButtonEx btnAll;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Label label2;
        private Label lbJC;
        private DataGridView gvVipList;
        private BindingSource bindingVipList;
        private PanelEx panelEx1;
        private ButtonEx btnBarcodeSelect;
        private ButtonEx btnItemSnEx;
        private Panel panel1;
        private LabelTitle lbTitle;
        private LabelEx lbInfo;
        private ButtonEx btnAddItem;
        private ButtonEx buttonEx1;
    
        private Label label3;
        private Label lbnowsaleman;
        private ButtonEx buttonEx2;

        /// <summary>
        /// 得到取货选中的单据
        /// </summary>
        /// <returns></returns>
        public List<t_rm_saleflow_jc> GetListSaleFlow()
        {
            // When serial numbers are mandatory, the serial entered on each ticked line (item_sn)
            // is copied into Item_Sn_No so that the returned entities carry it in that field.
            this.listItems.ForEach(r =>
            {
                if (r.item_flag == "1"
                    && RetailGlobal.IsMustItemSn
                    && !string.IsNullOrEmpty(r.item_sn))
                {
                    r.Item_Sn_No = r.item_sn;
                }
            });
            // Returns the list object the grid is bound to, not a copy. It still holds the
            // unticked lines, whose item_flag is "0".
            return this.listItems;
        }


        /// <summary>
        /// 标识，界面中需要显示　寄存　还是　取货
        /// </summary>
        public string _strMes = "";

        /// <summary>
        /// Holds the item_no of every line whose item_barcode was non-blank when the lines were
        /// loaded. btnOk_Click and btnAll_Click use it to tell batch-managed items from others.
        /// Batches edited later in the grid do not change membership. The list is only ever added
        /// to, so an item can appear more than once, which does not affect Contains.
        /// </summary>
        ArrayList _arrList = new ArrayList();
        /// <summary>
        /// The receipt number of the current gvVipList row. The constructor seeds it from the first
        /// dtVip row, and gvVipList_RowEnter refreshes it; deposit-mode loading and
        /// btnAddItem_Click use it as the receipt for the lines.
        /// </summary>
        public string ReturnSrcFlowNo = "";
        /// <summary>
        /// The card_id of the first loaded pickup line, assuming all lines share one card.
        /// InputCardPass uses it to decide whether a card password must be entered.
        /// </summary>
        public string CardNo = "";
        /// <summary>
        /// 实体类集合
        /// </summary>
        private List<t_rm_saleflow_jc> listItems = new List<t_rm_saleflow_jc>();

        /// <summary>
        /// 返回的实体类集合
        /// </summary>
        public List<t_rm_saleflow_jc> _lstReturnFlow = new List<t_rm_saleflow_jc>();


        #region 取货备注

        /// <summary>
        /// The memo text entered through buttonEx2_Click; it is only replaced when the memo dialog
        /// is not cancelled, and it is stored trimmed.
        /// </summary>
        public string diymemo = "";

        /// <summary>
        /// 数据源变更时重置选择状态并标记需录入序列号的商品
        /// </summary>
        private void dataGridView1_DataSourceChanged(object sender, EventArgs e)
        {
            // The serial button starts disabled and is enabled again below only if at least one
            // row's item needs a serial on deposit or pickup.
            btnItemSnEx.Enabled = false;
            // This handler is attached to both the grid and bindingSource1. When only
            // bindingSource1 has changed and the grid is not yet bound, this guard skips the whole
            // pass; the styling below needs real grid rows.
            if (dataGridView1.DataSource != null && dataGridView1.RowCount > 0)
            {
                var listSales = bindingSource1.DataSource as List<t_rm_saleflow_jc>;
                for (int i = 0; i < listSales.Count; i++)
                {
                    var r = listSales[i];
                    // Normalises the serial fields so that later string comparisons in
                    // CheckSaleFlag never meet null; a missing flag becomes "0".
                    r.Item_Sn_Flag = r.Item_Sn_Flag.TryStr("0");
                    r.Item_Sn_No = r.Item_Sn_No.TryStr();
                    // Each rebinding clears every tick and entered quantity. Reloading lines, as
                    // gvVipList_RowEnter does, discards the user's earlier selections.
                    r.item_flag = "0";
                    r.BarcodeQty = 0;
                    if (RetailGlobal.IsMustItemSn )
                    {
                        // This runs one item lookup per row, so a long list means as many calls.
                        // The row index i is used for the grid row as well, which holds because
                        // the item grid's columns are not sortable, so rows stay in list order.
                        var query_flag = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, r.item_no, r.sale_qnty,
                            RetailGlobal.PrtItemName.Equals("4"), "0", true);
                        if (query_flag != null)
                        {
                            r.Item_Sn_Flag = query_flag.Item_Sn_Flag.TryStr("0");
                            // The item_sn column exists only when IsMustItemSn is on, which this
                            // branch already requires. Marked cells turn silver and bold so the
                            // cashier can see which lines need a serial.
                            if (ItemSnBLL.IsItemSnFlagAsJc(query_flag))
                            {
                                dataGridView1.Rows[i].Cells["item_sn"].Style.BackColor = Color.Silver;
                                dataGridView1.Rows[i].Cells["item_sn"].Style.Font = new Font("宋体", 12, FontStyle.Bold);
                                btnItemSnEx.Enabled = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// 寄存/取货商品选择
        /// </summary>
        /// <param name="listItem"></param>
        /// <param name="isJC">寄存的标识</param>
        /// <param name="dtVip"></param>
        /// <param name="isALLJCItem"></param>
        public FrmJCSelect(List<t_rm_saleflow_jc> listItem, bool isJC, DataTable dtVip, bool isALLJCItem, string flowNo = null)
            : base()
        {
            // Fields are stored before InitializeComponent runs. When listItem is null, the empty
            // list created at declaration is kept. dtVip must not be null, because its Rows are
            // read below.
            _isJC = isJC;
            _flowNo = flowNo;
            dt = dtVip;
            this.isALLJCItem = isALLJCItem;
            if (listItem != null)
            {
                listItems = listItem;
            }
            InitializeComponent();
            if (dtVip.Rows.Count > 0)
            {
                // Seeds the receipt number from the first receipt row so that Bind_Data can load
                // that receipt's lines in deposit mode; an empty table leaves it blank.
                ReturnSrcFlowNo = dtVip.Rows[0]["flow_no"].ToString().Trim();
            }
            else
            {
                ReturnSrcFlowNo = "";
            }
            // Deposit mode shows the receipt list above the item grid, so the grid is moved down
            // to y=201 and the deposit-only hint label is shown.
            if (_isJC)
            {
                lbTitle.Text = "寄存商品选择";
                _strMes = "寄存";
                btnAll.Text = "全寄存(F5)";
                label1.Text = "提示:确定寄存数量后 F3 键更改“选择”标识，勾选“选择”标识才能寄存。";
                lbJC.Visible = true;
                gvVipList.Visible = true;
                dataGridView1.Location = new Point(dataGridView1.Location.X, 201);
            }
            else
            {
                // Pickup mode builds the batch-managed item set from the lines passed in, before
                // Bind_Data replaces them with freshly queried lines and adds to the same set.
                foreach (t_rm_saleflow ts in listItems)
                {
                    if (ts.item_barcode.ToString().Trim() != "")
                    {
                        _arrList.Add(ts.item_no);
                    }
                }
                lbTitle.Text = "提货商品选择";
                _strMes = "提取";
                btnAll.Text = "全提(F5)";
                label1.Text = "提示:确定提取数量后 F3 键更改“选择”标识，勾选“选择”标识才能提取。";
                // Pickup mode hides the receipt list, so the item grid moves up under the title
                // bar and grows to fill the space.
                gvVipList.Visible = false;
                dataGridView1.Location = new Point(dataGridView1.Location.X, 50);
                dataGridView1.Size = new Size(776, 404);
            }

            // The serial button is hidden unless serials are mandatory, and in all cases it starts
            // disabled until a row that needs a serial is found.
            if (!RetailGlobal.IsMustItemSn)
            {
                btnItemSnEx.Visible = false;
            }
            btnItemSnEx.Enabled = false;
            
            #region PW-231提货时增加档案修改功能

            // Shows the current salesperson as "[code]name" from RetailGlobal.SaleMan;
            // buttonEx1_Click changes it.
            label3.Visible = true;
            lbnowsaleman.Visible = true;
            buttonEx1.Visible = true;
            lbnowsaleman.Text = "[" + RetailGlobal.SaleMan + "]" + RetailGlobal.Bll.GetSalerName(RetailGlobal.SaleMan);  
            #endregion

        }

        /// <summary>
        /// 创建会员数据对应GridView列
        /// </summary>
        private void SetGridViewColumns1()
        {
            // Used only in deposit mode. These columns bind by DataPropertyName to the columns of
            // the receipt table passed as dtVip, so the names must match that table.
            Column1 = new DataGridViewTextBoxColumn();
            Column0 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn();
            Column21 = new DataGridViewTextBoxColumn();
            Column22 = new DataGridViewTextBoxColumn();
            Column23 = new DataGridViewTextBoxColumn();
            Column3 = new DataGridViewTextBoxColumn();
            Column4 = new DataGridViewTextBoxColumn();
            DataGridViewCellStyle style = new DataGridViewCellStyle();

            tbxColFlowId = new DataGridViewTextBoxColumn();
            // The header text comes from the localisation table instead of a literal.
            tbxColFlowId.HeaderText = Language.GetString("#0157");
            tbxColFlowId.Name = "flow_id";
            tbxColFlowId.DataPropertyName = "flow_id";
            tbxColFlowId.ReadOnly = true;
            tbxColFlowId.SortMode = DataGridViewColumnSortMode.NotSortable;
            tbxColFlowId.Width = 40;
            tbxColFlowId.Resizable = DataGridViewTriState.False;
            cellstyle = new DataGridViewCellStyle();
            cellstyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tbxColFlowId.DefaultCellStyle = cellstyle;

            Column1.DataPropertyName = "flow_no";
            Column1.FillWeight = 220F;
            Column1.HeaderText = "流水号";
            Column1.Name = "flow_no";
            Column1.ReadOnly = true;
            Column1.Width = 130;

            Column0.DataPropertyName = "rdm_no";
            Column0.HeaderText = "小票号";
            Column0.Name = "rdm_no";
            Column0.ReadOnly = true;
            Column0.Width = 130;

            Column2.DataPropertyName = "oper_date";
            Column2.FillWeight = 200F;
            Column2.HeaderText = "操作时间";
            Column2.Name = "oper_date";
            Column2.ReadOnly = true;
            Column2.Width = 120;
            //新增字段 会员ID 姓名 手机号
            Column21.DataPropertyName = "card_id";
            Column21.FillWeight = 200F;
            Column21.HeaderText = "会员id";
            Column21.Name = "card_id";
            Column21.ReadOnly = true;
            Column21.Width = 70;

            Column22.DataPropertyName = "vip_name";
            Column22.FillWeight = 200F;
            Column22.HeaderText = "姓名";
            Column22.Name = "vip_name";
            Column22.ReadOnly = true;
            Column22.Width = 80;

            Column23.DataPropertyName = "mobile";
            Column23.FillWeight = 200F;
            Column23.HeaderText = "手机号";
            Column23.Name = "mobile";
            Column23.ReadOnly = true;
            Column23.Width = 90;

            Column3.DataPropertyName = "cashier_no";
            Column3.FillWeight = 200F;
            Column3.HeaderText = "收银员";
            Column3.Name = "cashier_no";
            Column3.ReadOnly = true;

            Column4.DataPropertyName = "sale_amount";
            // Receipt amounts are shown right-aligned with two decimals (N2).
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            style.Format = "N2";
            Column4.DefaultCellStyle = style;
            Column4.HeaderText = "单据金额";
            Column4.Name = "sale_amount";
            Column4.ReadOnly = true;
            Column4.Width = 120;

            this.gvVipList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            this.gvVipList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;

            this.gvVipList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gvVipList.RowHeadersVisible = false;
            // AutoGenerateColumns is turned off below, so only these nine columns appear even if
            // the receipt table carries more.
            this.gvVipList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { 
                                                                                            tbxColFlowId,
                                                                                            Column1, Column0, Column2, Column21, Column22, Column23, Column3,
                                                                                            Column4  });
            this.gvVipList.MultiSelect = false;
            this.gvVipList.AutoGenerateColumns = false;
            this.gvVipList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//整行选中
            this.gvVipList.CellBorderStyle = DataGridViewCellBorderStyle.None;

            //根据随机小票开关是否启用处理
            if (RetailGlobal.EnRandomNum)
            {
                Column0.Visible = true;
            }
            else
            {
                Column0.Visible = false;
                Column1.HeaderText = "小票号";
            }
        }

        /// <summary>
        /// 创建寄存单据对应GridView列
        /// </summary>
        private void SetGridViewColumns()
        {
            // Used in pickup mode. It adds deposit-slip columns such as card_no, cust_name and
            // cust_tel to gvVipList. The constructor hides that grid in pickup mode, so these
            // columns only matter if it is shown again.
            DataGridViewCellStyle style = null;

            DataGridViewTextBoxColumn Column1 = new DataGridViewTextBoxColumn();
            Column1.HeaderText = "流水号";
            Column1.Name = "flow_no";
            Column1.DataPropertyName = "flow_no";
            Column1.ReadOnly = true;
            Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column1.Width = 130;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column1.DefaultCellStyle = style;

            DataGridViewTextBoxColumn Column2 = new DataGridViewTextBoxColumn();
            Column2.HeaderText = "寄存号";
            Column2.Name = "card_no";
            Column2.DataPropertyName = "card_no";
            Column2.ReadOnly = true;
            Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column2.Width = 100;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column2.DefaultCellStyle = style;

            DataGridViewTextBoxColumn Column3 = new DataGridViewTextBoxColumn();
            Column3.HeaderText = "寄存人名称";
            Column3.Name = "cust_name";
            Column3.DataPropertyName = "cust_name";
            Column3.ReadOnly = true;
            Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column3.Width = 100;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column3.DefaultCellStyle = style;

            DataGridViewTextBoxColumn Column4 = new DataGridViewTextBoxColumn();
            Column4.HeaderText = "寄存人电话";
            Column4.Name = "cust_tel";
            Column4.DataPropertyName = "cust_tel";
            Column4.ReadOnly = true;
            Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column4.Width = 100;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column4.DefaultCellStyle = style;

            DataGridViewTextBoxColumn Column5 = new DataGridViewTextBoxColumn();
            Column5.HeaderText = "备注";
            Column5.Name = "memo";
            Column5.DataPropertyName = "memo";
            Column5.ReadOnly = true;
            Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column5.Width = 310;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column5.DefaultCellStyle = style;

            this.gvVipList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            this.gvVipList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;

            this.gvVipList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gvVipList.RowHeadersVisible = false;
            this.gvVipList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { 
                                                                                            Column1, Column2, Column3, Column4, Column5 });
            this.gvVipList.AutoGenerateColumns = false;
            this.gvVipList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//整行选中
            this.gvVipList.CellBorderStyle = DataGridViewCellBorderStyle.None;
        }


        /// <summary>
        /// 绑定数据
        /// </summary>
        protected void Bind_Data()
        {
            // Pickup mode queries deposited lines by _flowNo; deposit mode loads the lines of
            // ReturnSrcFlowNo. Either way the result ends up in listItems and bindingSource1, so
            // the grid edits those objects.
            if (!_isJC)
            {
                // With nLimitGetLuggege off, the query is limited to this store (StoreNo). With it
                // on, a cross-store query runs that can refuse the member through allow_go_on.
                if (!RetailGlobal.nLimitGetLuggege)
                {
                    //获取提货单
                    try
                    {
                        showMessage("根据寄存单号，会员卡号，会员手机 查询本店寄存商品....");
                        listItems = RetailGlobal.Bll.GetListJCSaleFlow(RetailGlobal.StoreNo, _flowNo, RetailGlobal.EnRandomNum);
                    }
                    finally
                    {
                        // The finally block makes sure the status label leaves the "querying" text
                        // even if the query throws; the exception itself still propagates.
                        showMessage("寄存商品查询结束....");
                    }
                }
                else
                {
                    //获取提货单（按寄存门店）
                    bool allow_go_on = true;
                    try
                    {
                        showMessage("根据寄存单号，会员卡号，会员手机 查询寄存商品....");
                        listItems = RetailGlobal.Bll.GetListJCSaleFlowNLimitBranchNo(_flowNo, ref allow_go_on, RetailGlobal.EnRandomNum);

                    }
                    finally
                    {
                        showMessage("寄存商品查询结束....");
                    }
                    // The region rule refused the member: the grid is emptied and DialogResult is
                    // set to Cancel, so the caller sees a cancelled selection.
                    if (!allow_go_on)
                    {
                        listItems = new List<t_rm_saleflow_jc>();
                        this.bindingSource1.DataSource = listItems;
                        MessageBox.Show("会员按区域管理开启了，当前会员不属于此区域下，不允许跨店取货！");
                        this.DialogResult = DialogResult.Cancel;
                        return;
                    }
                }

                if (listItems.Count > 0)
                {
                    // Reports the query key and the number of lines found in the status label.
                    showMessage(string.Format("条件[{0}]得到[{1}]条商品寄存明细", _flowNo, listItems.Count));

                    // The card number is taken from the first line only; InputCardPass later
                    // checks the password against that card.
                    t_rm_saleflow tt = listItems[0];
                    string cardid = tt.card_id;
                    CardNo = cardid;
                }
                // Fresh lines start unticked with a quantity of 0, so each must be ticked and
                // given a quantity before btnOk_Click accepts it.
                foreach (t_rm_saleflow rs in listItems)
                {
                    rs.item_flag = "0";
                    rs.BarcodeQty = 0;

                }
            }
            else
            {
                if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                {
                    // When random receipt numbers are both printed and enabled, ReturnSrcFlowNo is
                    // passed through GetFlowNo before the lookup.
                    ReturnSrcFlowNo = RetailGlobal.Bll.GetFlowNo(ReturnSrcFlowNo, true);
                }

                // In all-items deposit mode the lines passed to the constructor, plus any added
                // with btnAddItem, are kept instead of being reloaded.
                if (!isALLJCItem)
                {
                    listItems = RetailGlobal.Bll.GetJCData(ReturnSrcFlowNo);
                }
            }
            // Assigning the source raises bindingSource1.DataSourceChanged. During Load the grid
            // is not bound yet, so the handler's guard skips the reset until FrmJCSelect_Load
            // binds the grid.
            this.bindingSource1.DataSource = listItems;
            // The batch-managed set is extended from the loaded lines. In pickup mode the
            // constructor already added the passed lines, so items may repeat, which Contains
            // ignores.
            foreach (t_rm_saleflow ts in listItems)
            {
                if (ts.item_barcode.ToString().Trim() != "")
                {
                    _arrList.Add(ts.item_no);
                }
            }
        }

        /// <summary>
        /// Builds the item grid's columns, wires its events and loads the data. The final column
        /// order fixes the indexes used elsewhere: 1 is item_flag (F3 toggle), 3 is item_no and 4
        /// is item_name (the focus targets in btnOk_Click and btnAll_Click).
        /// </summary>
        private void FrmJCSelect_Load(object sender, EventArgs e)
        {
            DataGridViewCellStyle style = null;

            #region   flow_id
            DataGridViewTextBoxColumn tbxColFlowId = new DataGridViewTextBoxColumn();
            tbxColFlowId.HeaderText = Language.GetString("#0157");
            tbxColFlowId.Name = "flow_id";
            tbxColFlowId.DataPropertyName = "flow_id";
            tbxColFlowId.ReadOnly = true;
            tbxColFlowId.SortMode = DataGridViewColumnSortMode.NotSortable;
            tbxColFlowId.Width = 40;
            tbxColFlowId.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tbxColFlowId.DefaultCellStyle = style;
            #endregion

            #region 选择
            // The checkbox maps the string item_flag: ticked writes "1" and unticked writes "0".
            // These are the exact values that btnOk_Click and GetListSaleFlow test.
            DataGridViewCheckBoxColumn Column0 = new DataGridViewCheckBoxColumn();
            Column0.HeaderText = "选择";
            Column0.Name = "item_flag";
            Column0.DataPropertyName = "item_flag";
            Column0.TrueValue = "1";
            Column0.FalseValue = "0";
            Column0.ReadOnly = false;
            Column0.Width = 35;
            Column0.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column0.Resizable = DataGridViewTriState.False;

            // This reuses the style object created for the flow_id column, so both columns share
            // one DataGridViewCellStyle instance.
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Column0.DefaultCellStyle = style;
            #endregion
            #region 小票单号

            DataGridViewTextBoxColumn Column1 = new DataGridViewTextBoxColumn();
            Column1.HeaderText = "小票单号";
            Column1.Name = "flow_no";
            Column1.DataPropertyName = "flow_no";
            Column1.ReadOnly = true;
            Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column1.Width = 130;
            Column1.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column1.DefaultCellStyle = style;
            //根据随机小票开关是否启用处理-修改流水号
            if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
            {
                Column1.Visible = false;
            }

            #endregion
            #region 款号
            DataGridViewTextBoxColumn Column2 = new DataGridViewTextBoxColumn();
            Column2.HeaderText = Language.GetString("#0151");
            Column2.Name = "item_no";
            Column2.DataPropertyName = "item_no";
            Column2.ReadOnly = true;
            Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column2.Width = 90;
            Column2.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column2.DefaultCellStyle = style;

            #endregion
            #region 货品名称
            DataGridViewTextBoxColumn Column3 = new DataGridViewTextBoxColumn();
            Column3.HeaderText = Language.GetString("#0152");
            Column3.Name = "item_name";
            Column3.DataPropertyName = "item_name";
            Column3.ReadOnly = true;
            Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column3.Width = 230;
            Column3.Resizable = DataGridViewTriState.True;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column3.DefaultCellStyle = style;

            #endregion
            #region 寄存价格
            DataGridViewTextBoxColumn Column4 = new DataGridViewTextBoxColumn();
            Column4.Name = "sale_price";
            Column4.DataPropertyName = "sale_price";
            // The price header and width depend on the mode; the deposit header comes from the
            // localisation table.
            if (_isJC)
            {
                Column4.HeaderText = Language.GetString("#0153");
                Column4.Width = 50;
            }
            else
            {
                Column4.HeaderText = "本单售价";
                Column4.Width = 80;

            }
            Column4.ReadOnly = true;
            Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column4.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The price display format comes from the POS price-decimals setting.
            style.Format = RetailGlobal.PosSalePrcPoint;
            Column4.DefaultCellStyle = style;
            #endregion
            #region 营业员
            DataGridViewTextBoxColumn Column8 = new DataGridViewTextBoxColumn();
            Column8.HeaderText = "营业员";
            Column8.Name = "sale_man";
            Column8.DataPropertyName = "sale_man";
            Column8.ReadOnly = true;
            Column8.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column8.Width = 70;
            Column8.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column8.DefaultCellStyle = style;
            #endregion
            #region 会员卡
            DataGridViewTextBoxColumn Column9 = new DataGridViewTextBoxColumn();
            Column9.HeaderText = "会员卡";
            Column9.Name = "card_id";
            Column9.DataPropertyName = "card_id";
            Column9.ReadOnly = true;
            Column9.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column9.Width = 180;
            Column9.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column9.DefaultCellStyle = style;
            #endregion
            #region 寄存人名称
            DataGridViewTextBoxColumn Column10 = new DataGridViewTextBoxColumn();
            Column10.HeaderText = "寄存人名称";
            Column10.Name = "cust_name";
            Column10.DataPropertyName = "cust_name";
            Column10.ReadOnly = true;
            Column10.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column10.Width = 80;
            Column10.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column10.DefaultCellStyle = style;
            #endregion
            #region 寄存电话
            DataGridViewTextBoxColumn Column11 = new DataGridViewTextBoxColumn();
            Column11.HeaderText = "寄存电话";
            Column11.Name = "cust_tel";
            Column11.DataPropertyName = "cust_tel";
            Column11.ReadOnly = true;
            Column11.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column11.Width = 120;
            Column11.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column11.DefaultCellStyle = style;
            #endregion
            #region 可提货数量
            DataGridViewTextBoxColumn Column5 = new DataGridViewTextBoxColumn();
            // The headers use _strMes, which the constructor has already set, so they read as the
            // deposit or pickup wording.
            Column5.HeaderText = "可" + _strMes + "数量";
            Column5.Name = "sale_qnty";
            Column5.DataPropertyName = "sale_qnty";
            Column5.ReadOnly = true;
            Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column5.Width = 80;
            Column5.Resizable = DataGridViewTriState.False;
            Column5.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Column5.DefaultCellStyle.Format = RetailGlobal.PosSaleNumPoint;
            #endregion
            #region 提取数量
            // This is the only editable quantity column, bound to BarcodeQty. Text that cannot be
            // parsed is caught by dataGridView1_DataError and reset to "0".
            DataGridViewTextBoxColumn Column7 = new DataGridViewTextBoxColumn();
            Column7.HeaderText = _strMes + "数量";
            Column7.Name = "BarcodeQty";
            Column7.DataPropertyName = "BarcodeQty";
            Column7.ReadOnly = false;
            Column7.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column7.Width = 70;
            Column7.Resizable = DataGridViewTriState.False;
            Column7.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Column7.DefaultCellStyle.Format = RetailGlobal.PosSaleNumPoint;
            #endregion
            #region 批次号

            // The batch column is editable, but dataGridView1_EditingControlShowing locks it on
            // rows whose batch is blank.
            DataGridViewTextBoxColumn Column12 = new DataGridViewTextBoxColumn();
            Column12.HeaderText = "批次号";
            Column12.Name = "item_barcode";
            Column12.DataPropertyName = "item_barcode";
            Column12.ReadOnly = false;
            Column12.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column12.Width = 150;
            Column12.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column12.DefaultCellStyle = style;

            #endregion
            #region 序列号
            // The serial column is read-only; serials are only written through the dialog in
            // CheckSaleFlag.
            DataGridViewTextBoxColumn Column20 = new DataGridViewTextBoxColumn();
            Column20.HeaderText = "序列号";
            Column20.Name = "item_sn";
            Column20.DataPropertyName = "item_sn";
            Column20.ReadOnly = true;
            Column20.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column20.Width = 150;
            Column20.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Column20.DefaultCellStyle = style;
            #endregion

            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            this.dataGridView1.ColumnHeadersDefaultCellStyle = columnHeaderStyle;

            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.RowHeadersVisible = false;

            // Pickup mode also shows the depositor's name and phone; deposit mode leaves them out.
            // The first five columns are the same in both modes, so indexes 1, 3 and 4 hold in
            // both.
            dataGridView1.Columns.Clear();
            if (!_isJC)
            {
                this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { 
                                                                                                tbxColFlowId,
                                                                                                Column0, Column1, Column2, Column3, Column5, Column7,
                                                                                                Column12, Column8, Column9, Column10, Column11, Column4 });
            }
            else
            {
                this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { 
                                                                                                tbxColFlowId,
                                                                                                Column0, Column1, Column2, Column3, Column5, Column7,
                                                                                                Column12, Column8, Column9, Column4 });
            }
            // The serial column is appended last and only when serials are mandatory.
            // dataGridView1_DataSourceChanged styles Cells["item_sn"] only under the same
            // condition.
            if (RetailGlobal.IsMustItemSn)
            {
                dataGridView1.Columns.AddRange(new DataGridViewColumn[]{
                                                                       Column20
                                         });
            }
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//整行选中
            // EditOnEnter starts editing as soon as an editable cell becomes current, so
            // quantities and batches can be typed without pressing F2 first.
            this.dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridView1.ScrollBars = ScrollBars.Both;//重新设置滚动条
            this.dataGridView1.SelectionChanged += new EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.DataSourceChanged += new EventHandler(this.dataGridView1_DataSourceChanged);
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            // Attaching the data-source handler to bindingSource1 as well means that replacing its
            // list, as gvVipList_RowEnter does, also resets the ticks and re-marks the serial
            // cells.
            this.bindingSource1.DataSourceChanged += new EventHandler(this.dataGridView1_DataSourceChanged);//增加刷新事件

            #region 根据寄存或取货设置单据列表
            if (_isJC)
            {
                // The receipt list gets receipt columns in deposit mode and deposit-slip columns
                // in pickup mode.
                SetGridViewColumns1();
            }
            else
            {
                SetGridViewColumns();
                dataGridView1.Width = 835;
            }

            #endregion

            // The order matters. Bind_Data fills bindingSource1 while the grid is still unbound,
            // and binding the grid last raises its DataSourceChanged when rows exist, so the reset
            // and serial styling reach real rows.
            Bind_Data();
            bindingVipList.DataSource = dt;
            gvVipList.DataSource = bindingVipList;
            dataGridView1.DataSource = bindingSource1;

            //全部商品寄存时，增添商品按钮显示
            if (RetailGlobal.JcAllItem && _isJC && isALLJCItem)
            {
                btnAddItem.Visible = true;
            }
            else
            {
                btnAddItem.Visible = false;
            }
        }


        #region 选择标识与数量联动
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            // Header cells report index -1 and are skipped.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            DataGridViewRow r = dataGridView1.Rows[e.RowIndex];
            DataGridViewColumn c = dataGridView1.Columns[e.ColumnIndex];
            DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Ticking a line whose available quantity is exactly 1 fills in a quantity of 1.
            // Ticking a line with more available leaves the quantity for the cashier to type; for
            // example, sale_qnty 3 keeps BarcodeQty 0, which btnOk_Click rejects until a quantity
            // is entered. Unticking always sets the quantity back to 0.
            if (c.Name == "item_flag" && !isALLJCItem)
            {
                if (cell.Value.TryStr() == "1")
                {
                    decimal qty = r.Cells["sale_qnty"].Value.TryDec();
                    if (qty == 1)
                    {
                        r.Cells["BarcodeQty"].Value = 1m;
                        // CommitEdit pushes the value into the bound entity straight away, so
                        // btnOk_Click sees it even while the cell is still being edited.
                        dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                }
                else
                {
                    r.Cells["BarcodeQty"].Value = 0m;
                    dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            // In all-items deposit mode, quantities below 1 become 1, and sale_qnty is overwritten
            // with the entered quantity. Available then equals requested, so the check in
            // btnOk_Click that the quantity does not exceed sale_qnty always passes. Writing the
            // value raises this event again, but by then it is at least 1, so the loop stops.
            if (isALLJCItem && _isJC && c.Name == "BarcodeQty")
            {
                if (dataGridView1.Rows[e.RowIndex].Cells["BarcodeQty"].Value.TryInt() < 1)
                {
                    dataGridView1.Rows[e.RowIndex].Cells["BarcodeQty"].Value = "1";
                    dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }

                dataGridView1.Rows[e.RowIndex].Cells["sale_qnty"].Value = dataGridView1.Rows[e.RowIndex].Cells["BarcodeQty"].Value;
            }

        }

        #endregion
        private void FrmJCSelect_Activated(object sender, EventArgs e)
        {
            if (dataGridView1 != null && dataGridView1.Rows.Count > 0)
            {
                // Column 3 is item_no, so the first row is selected with a read-only cell current,
                // keeping EditOnEnter from opening an editor at once.
                dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[3];
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            //重新绑定以刷新界面上选择的情况
            this.bindingSource1.DataSource = listItems;
            //获取当选中商品的数量
            bool bo_AllowQtyF2 = false;
            // The grid edits these same entity objects, so ticks and quantities typed into the
            // grid are already in the list.
            List<t_rm_saleflow_jc> listTemp = bindingSource1.DataSource as List<t_rm_saleflow_jc>;
            // Counts every row, ticked or not, so it stays equal to the grid row index used for
            // the focus jumps.
            var nlstrow = 0;
            ArrayList arrFlowNo = new ArrayList();
            ArrayList arrFlowNo2 = new ArrayList();

            // Per flow number, the first dictionary sums price × quantity taken now and the second
            // sums the value left behind. For example, lines of receipt A at 10 × 2 and 5 × 1 give
            // 25 in the first one. arrFlowNo keeps the receipt numbers in order of first
            // appearance.
            Dictionary<string, decimal> dirdetainFlowNo = new Dictionary<string, decimal>();
            Dictionary<string, decimal> dirdetainFlowNo2= new Dictionary<string, decimal>();

            foreach (t_rm_saleflow_jc saleflow in listTemp)
            {
                // Only ticked lines are checked; unticked ones only add to the value left behind
                // below.
                if (saleflow.item_flag == "1")
                {
                    //判断有条码商品并且 为临时批次 是不允许的
                    if (!_isJC)
                    {
                        // Pickup rule: a batch-managed item needs a real batch, neither blank nor
                        // the temporary marker, and an item outside the set must have a blank
                        // batch. Each failure focuses the row's item_name cell and stops.
                        if (_arrList.Contains(saleflow.item_no))
                        {
                            if (saleflow.item_barcode.TryStr().Trim() == "" || saleflow.item_barcode.TryStr().Trim().ToUpper() == TMPPC)
                            {
                                if (saleflow.item_barcode.TryStr().Trim().ToUpper() == TMPPC)
                                {
                                    MessageBox.Show("所选商品[" + saleflow.item_name + "]为批次商品，请重新输入正式批次号！", RetailGlobal.AppTitle);
                                }
                                else
                                {
                                    MessageBox.Show("所选商品[" + saleflow.item_name + "]为批次商品，请重新输入对应批次号！", RetailGlobal.AppTitle);
                                }
                                dataGridView1.CurrentCell = dataGridView1.Rows[nlstrow].Cells[4];
                                dataGridView1.Focus();
                                return;
                            }
                        }
                        if (!_arrList.Contains(saleflow.item_no) && saleflow.item_barcode.TryStr().Trim() != "")
                        {
                            MessageBox.Show("所选商品[" + saleflow.item_name + "]不是批次商品，请清除对应批次号！", RetailGlobal.AppTitle);
                            dataGridView1.CurrentCell = dataGridView1.Rows[nlstrow].Cells[4];
                            dataGridView1.Focus();
                            return;
                        }
                    }
                    // The quantity must satisfy 0 < BarcodeQty <= sale_qnty; for example, 3
                    // against 2 available is refused.
                    if (saleflow.BarcodeQty <= 0)
                    {

                        MessageBox.Show("所选商品[" + saleflow.item_name + "]对应" + _strMes + "数量需大于 0 ！", RetailGlobal.AppTitle);
                        dataGridView1.CurrentCell = dataGridView1.Rows[nlstrow].Cells[3];
                        dataGridView1.Focus();
                        return;
                    }
                    if (saleflow.BarcodeQty > saleflow.sale_qnty)
                    {
                        MessageBox.Show("所选商品[" + saleflow.item_name + "]对应" + _strMes + "数量不能大于可" + _strMes + "数量 ！", RetailGlobal.AppTitle);
                        dataGridView1.CurrentCell = dataGridView1.Rows[nlstrow].Cells[3];
                        dataGridView1.Focus();
                        return;
                    }

                    // Serial check: with serials required, the cashier is prompted to enter or
                    // confirm a serial for this line; returning false stops the whole
                    // confirmation.
                    if (!CheckSaleFlag(saleflow))
                    {
                        dataGridView1.CurrentCell = dataGridView1.Rows[nlstrow].Cells[3];
                        dataGridView1.Focus();
                        return;
                    }

                    //判断 标识列取货的数量是否小于等于可提数

                    if (CheckItemStockQty(0, saleflow))
                    {
                        // Set as soon as one ticked line passes every check; if it stays false,
                        // nothing usable was chosen.
                        bo_AllowQtyF2 = true;
                        #region 被挂账单据留存
                        if (RetailGlobal.DetainGoods && !_isJC)
                        {
                            if (dirdetainFlowNo.ContainsKey(saleflow.flow_no.Trim()))
                            {
                                dirdetainFlowNo[saleflow.flow_no.Trim()] = dirdetainFlowNo[saleflow.flow_no.Trim()] + saleflow.sale_price * saleflow.BarcodeQty;
                            }
                            else
                            {
                                arrFlowNo.Add(saleflow .flow_no.Trim());
                                dirdetainFlowNo.Add(saleflow.flow_no.Trim(), saleflow.sale_price * saleflow.BarcodeQty);
                            }

                            #region  留存比例大于0

                            // A partly taken line adds its remainder to the value left behind;
                            // taking 1 of 3 at price 10 adds 20.
                            if (saleflow.BarcodeQty < saleflow.sale_qnty)
                            {
                                if (dirdetainFlowNo2.ContainsKey(saleflow.flow_no.Trim()))
                                {
                                    dirdetainFlowNo2[saleflow.flow_no.Trim()] = dirdetainFlowNo2[saleflow.flow_no.Trim()] + (saleflow.sale_price * (saleflow.sale_qnty - saleflow.BarcodeQty));
                                }
                                else
                                {
                                    arrFlowNo2.Add(saleflow.flow_no.Trim());
                                    dirdetainFlowNo2.Add(saleflow.flow_no.Trim(), saleflow.sale_price * (saleflow.sale_qnty - saleflow.BarcodeQty));
                                }
                            } 
                            #endregion
                        }
                        #endregion
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1.Rows[nlstrow].Cells[3];
                        dataGridView1.Focus();
                        return;
                    }


                }
                else
                {
                    #region 被挂账单据留存
                    // An unticked line counts its full available value as left behind.
                    if (RetailGlobal.DetainGoods && !_isJC)
                    {
                        if (dirdetainFlowNo2.ContainsKey(saleflow.flow_no.Trim()))
                        {
                            dirdetainFlowNo2[saleflow.flow_no.Trim()] = dirdetainFlowNo2[saleflow.flow_no.Trim()] + (saleflow.sale_price * saleflow.sale_qnty);
                        }
                        else
                        {
                            arrFlowNo2.Add(saleflow.flow_no.Trim());
                            dirdetainFlowNo2.Add(saleflow.flow_no.Trim(), saleflow.sale_price * saleflow.sale_qnty);
                        }
                    }
                    #endregion
                }
                nlstrow++;
            }
            if (!bo_AllowQtyF2)
            {
                MessageBox.Show("无可" + _strMes + "商品，请重新选择 ！", RetailGlobal.AppTitle);
                return;
            }

            #region 被挂账单据留存 统计对应单据下的挂账回款情况
            // Builds a filter of the form " and pay_flag='0' and flow_no in ('A','B')", doubling
            // single quotes inside each number. The list is never empty here, because at least one
            // ticked line passed and was added.
            if (RetailGlobal.DetainGoods  && !_isJC)
            {
                string sqlstr = " and pay_flag='0' ";
                string strFlowNoStr = "";
                #region 逐一匹配参数，组成flow_no查询语句

                for (int i = 0; i < arrFlowNo.Count; i++)
                {
                    strFlowNoStr += (strFlowNoStr == "" ? "" : ",") + "'" + arrFlowNo[i].ToString().Replace("'", "''") + "'";
                }
                sqlstr += " and flow_no in (" + strFlowNoStr + ")";
                #endregion
                // This local table hides the field of the same name inside this block.
                DataTable dt = RetailGlobal.ServerBll.GetGZHCustomer(sqlstr);
                //如果单号存在挂账，则判断挂账金额是否已经回款，未全部回款不允许结账
                if (dt.Rows.Count > 0)
                {
                    //提实付金额既是需要回款的金额
                    bool allow_assets = false;
                    string msg = "本次所提商品对应单号存在未回款金额，请先进行对应单号回款操作或留存大于等于未回款金额等值商品后再操作，挂账未回款明细如下：\r\n";
                    // For each returned receipt that is being taken now, the value taken plus the
                    // value from GetPosLuggageJTHByFlowNo (limit_qty × sale_price per row) is
                    // compared with pay_amt + pay_amount. For example, taking 300 with payments of
                    // 100 and 150 gives 300 > 250, which blocks. The message shows sale_amt −
                    // pay_amt, and the loop stops at the first receipt that blocks.
                    foreach (DataRow r in dt.Rows)
                    {
                        string flow_no = r["flow_no"].ToString().Trim();//单号
                        decimal sale_amt = r["sale_amt"].ToString().TryDec();//单据金额
                        decimal pay_amt = r["pay_amt"].TryDec();//单号回款金额
                        decimal pay_amount = r["pay_amount"].TryDec();//单号累计回款金额
                        decimal pay_amount_diff = sale_amt - pay_amt;
                        if (dirdetainFlowNo.ContainsKey(flow_no))
                        {
                            //提取过程中退货产生的挂账，暂不校验
                            DataTable dianLuggage = RetailGlobal.ServerBll.GetPosLuggageJTHByFlowNo(flow_no);
                            decimal assetsjth=0;
                            decimal assets = 0;
                            //现有提的单子中包含该单号的商品
                            assets = dirdetainFlowNo[flow_no];
                            if (dianLuggage !=null && dianLuggage.Rows.Count > 0  )
                            {
                                foreach (DataRow rs in dianLuggage.Rows)
                                {
                                   assetsjth+= rs["limit_qty"].ToString().TryDec() * rs["sale_price"].ToString().TryDec();
                                }
                            }

                            if (assets + assetsjth > pay_amt + pay_amount)
                            {
                                allow_assets = true;
                                msg += "单号【" + flow_no + "】存在【" + pay_amount_diff.ToString("0.00") + "元】未回款金额\r\n";
                                break;
                            }
                        }
                    }
                    if (allow_assets)
                    {
                        MessageBox.Show(msg, RetailGlobal.AppTitle);
                        return;
                    }
                };

            } 
            #endregion

            // After all checks pass, the cashier confirms. In pickup mode the card password
            // follows; DialogResult OK closes the dialog.
            if (MessageBox.Show("是否确认" + _strMes + "所选商品？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                //检查该小票对应卡号是否开启密码验证功能
                if (!_isJC && !this.InputCardPass())
                {
                    return;
                }
                DialogResult = DialogResult.OK;
            }
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            // Select-all path: every line is ticked with its full available quantity before
            // checking, so after a failed check the lines stay ticked at full quantity.
            ArrayList arrFlowNo = new ArrayList();
            ArrayList arrFlowNo2 = new ArrayList();
            Dictionary<string, decimal> dirdetainFlowNo = new Dictionary<string, decimal>();
            Dictionary<string, decimal> dirdetainFlowNo2 = new Dictionary<string, decimal>();
            if (MessageBox.Show("确认是否" + _strMes + "整单商品？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // With no rows, the confirmation does nothing and the dialog stays open.
                if (this.dataGridView1 != null && this.dataGridView1.Rows.Count > 0)
                {
                    List<t_rm_saleflow_jc> listTemp = bindingSource1.DataSource as List<t_rm_saleflow_jc>;
                    listTemp.ForEach(r =>
                    {
                        r.item_flag = "1";
                        r.BarcodeQty= r.sale_qnty;
                    });
                    int nlstrow = 0;
                    // The quantity range check from btnOk_Click is left out because BarcodeQty
                    // equals sale_qnty here; the batch, serial and stock checks run in the same
                    // order as there.
                    foreach (t_rm_saleflow_jc saleflow in listTemp)
                    {
                        //判断有条码商品并且 为临时批次 是不允许的
                        if (!_isJC)
                        {
                            if (_arrList.Contains(saleflow.item_no))
                            {
                                
                                if (saleflow.item_barcode.TryStr().Trim() == "" || saleflow.item_barcode.TryStr().Trim().ToUpper() == TMPPC)
                                {
                                    if (saleflow.item_barcode.TryStr().Trim().ToUpper() == TMPPC)
                                    {
                                        MessageBox.Show("所选商品[" + saleflow.item_name + "]为批次商品，请重新输入正式批次号！", RetailGlobal.AppTitle);
                                    }
                                    else
                                    {
                                        MessageBox.Show("商品[" + saleflow.item_name + "]为批次商品，请重新输入对应批次号！", RetailGlobal.AppTitle);
                                    }
                                    dataGridView1.CurrentCell = dataGridView1.Rows[nlstrow].Cells[4];
                                    dataGridView1.Focus();
                                    return;
                                }
                            }
                            if (!_arrList.Contains(saleflow.item_no) && saleflow.item_barcode.TryStr().Trim() != "")
                            {
                                MessageBox.Show("商品[" + saleflow.item_name + "]不是批次商品，请清除对应批次号！", RetailGlobal.AppTitle);
                                dataGridView1.CurrentCell = dataGridView1.Rows[nlstrow].Cells[4];
                                dataGridView1.Focus();
                                return;
                            }
                        }
                        #region 被挂账单据留存
                        // The taken value is recorded before the serial and stock checks. Nothing
                        // is recorded as left behind because every line is taken in full.
                        if (RetailGlobal.DetainGoods  && !_isJC)
                        {
                            if (dirdetainFlowNo.ContainsKey(saleflow.flow_no.Trim()))
                            {
                                dirdetainFlowNo[saleflow.flow_no.Trim()] = dirdetainFlowNo[saleflow.flow_no.Trim()] + (saleflow.sale_price * saleflow.BarcodeQty);
                            }
                            else
                            {
                                arrFlowNo.Add(saleflow.flow_no.Trim());
                                dirdetainFlowNo.Add(saleflow.flow_no.Trim(), saleflow.sale_price * saleflow.BarcodeQty);
                            }
                        }
                        #endregion
                        // CheckSaleFlag and CheckItemStockQty show their own messages, so a
                        // failure returns here without another prompt.
                        if (!CheckSaleFlag(saleflow))
                        {
                            return;
                        }
                        if (!CheckItemStockQty(0, saleflow))
                        {
                            return;
                        }

                        //选中指定行
                        this.bindingSource1.ResetItem(nlstrow);
                        dataGridView1.CurrentCell = dataGridView1.Rows[nlstrow].Cells[3];
                        nlstrow++;
                    }

                    #region 被挂账单据留存 统计对应单据下的挂账回款情况
                    // The same unpaid-credit check as in btnOk_Click, applied to every receipt in
                    // the list.
                    if (RetailGlobal.DetainGoods && !_isJC)
                    {
                        string sqlstr = " and pay_flag='0' ";
                        string strFlowNoStr = "";
                        #region 逐一匹配参数，组成flow_no查询语句

                        for (int i = 0; i < arrFlowNo.Count; i++)
                        {
                            strFlowNoStr += (strFlowNoStr == "" ? "" : ",") + "'" + arrFlowNo[i].ToString().Replace("'", "''") + "'";
                        }
                        sqlstr += " and flow_no in (" + strFlowNoStr + ")";
                        #endregion
                        DataTable dt = RetailGlobal.ServerBll.GetGZHCustomer(sqlstr);
                        //如果单号存在挂账，则判断挂账金额是否已经回款，未全部回款不允许结账
                        if (dt.Rows.Count > 0)
                        {
                            //提实付金额既是需要回款的金额
                            bool allow_assets = false;
                            string msg = "本次所提商品对应单号存在未回款金额，请先进行对应单号回款操作或留存大于等于未回款金额等值商品后再操作，挂账未回款明细如下：\r\n";
                            foreach (DataRow r in dt.Rows)
                            {
                                string flow_no = r["flow_no"].ToString().Trim();//单号
                                decimal sale_amt = r["sale_amt"].ToString().TryDec();//单据金额
                                decimal pay_amt = r["pay_amt"].TryDec();//单号回款金额
                                decimal pay_amount = r["pay_amount"].TryDec();//单号累计回款金额
                                decimal pay_amount_diff = sale_amt - pay_amt;
                                if (dirdetainFlowNo.ContainsKey(flow_no))
                                {
                                    //提取过程中退货产生的挂账，暂不校验
                                    DataTable dianLuggage = RetailGlobal.ServerBll.GetPosLuggageJTHByFlowNo(flow_no);
                                    decimal assetsjth = 0;
                                    decimal assets = 0;
                                    if (dianLuggage != null && dianLuggage.Rows.Count > 0)
                                    {
                                        foreach (DataRow rs in dianLuggage.Rows)
                                        {
                                            assetsjth += rs["limit_qty"].ToString().TryDec() * rs["sale_price"].ToString().TryDec();
                                        }
                                    }
                                    //现有提的单子中包含该单号的商品
                                    assets = dirdetainFlowNo[flow_no];
                                    if (assets + assetsjth  > pay_amt + pay_amount )
                                    {
                                        allow_assets = true;
                                        msg += "单号【" + flow_no + "】存在【" + pay_amount_diff.ToString("0.00") + "元】未回款金额\r\n";
                                        break;
                                    }
                                }
                            }
                            if (allow_assets)
                            {
                                MessageBox.Show(msg, RetailGlobal.AppTitle);
                                return;
                            }
                        }
                    }

                    #endregion

                    //检查该小票对应卡号是否开启密码验证功能
                    if (!_isJC && !this.InputCardPass())
                    {
                        return;
                    }
                    // listTemp is normally the same object as listItems; the assignment keeps
                    // GetListSaleFlow returning the list that was checked.
                    listItems = listTemp;
                    DialogResult = DialogResult.OK;
                }
            }
        }

        //检查会员密码
        private bool InputCardPass()
        {
            // Returns false only when the card has a non-empty card_pass and the cashier cancels
            // the password dialog. It returns true in deposit mode, without a card number, with
            // IsQHPwd off, or when no card record is found.
            string cardid = CardNo;
            if (!_isJC)//检查该小票对应卡号是否开启密码验证功能
            {
                if (!string.IsNullOrEmpty(cardid) && RetailGlobal.IsQHPwd)
                {
                    DataTable dt = RetailGlobal.ServerBll.GetSingleAllVipCard(cardid, 0, RetailGlobal.VipdctType);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        string card_pass = Convert.ToString(dt.Rows[0]["card_pass"]);
                        if (!string.IsNullOrEmpty(card_pass))
                        {
                            FrmInputPwd ft = new FrmInputPwd(card_pass);
                            DialogResult df = ft.ShowDialog();
                            if (df == DialogResult.Cancel)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }
        private void FrmJCSelect_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see keys before the grid. F3 toggles Cells[1], the
            // item_flag checkbox, between "0" and any other value ("1" becomes "0"), and the write
            // raises CellValueChanged so the quantity follows the tick.
            if (e.KeyCode == Keys.F3)
            {
                if (dataGridView1 != null && dataGridView1.Rows.Count > 0)
                {
                    dataGridView1.CurrentCell = dataGridView1.CurrentRow.Cells[1];
                    if (dataGridView1.CurrentRow.Cells[1].Value.ToString().Equals("0"))
                    {
                        dataGridView1.CurrentRow.Cells[1].Value = "1";
                    }
                    else
                    {
                        dataGridView1.CurrentRow.Cells[1].Value = "0";
                    }
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter runs the same confirmation as the OK button.
                btnOk.Focus();
                btnOk_Click(null, null);
            }
            else if (e.KeyCode == Keys.F5)
            {
                // F5 runs select-all only while that button is visible.
                if (this.btnAll.Visible)
                    btnAll_Click(null, null);
            }
            else if (e.KeyCode == Keys.F1)
            {
                // F1, F2 and F4 call the handlers directly, so they run whether or not the
                // matching button is visible or enabled.
                this.btnItemSnEx_Click(null, null);
            }
            else if (e.KeyCode == Keys.F2)
            {
                this.btnBarcodeSelect_Click(null, null);
            }
            else if (e.KeyCode == Keys.F4)
            {
                this.btnAddItem_Click(null, null);
            }

        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only BarcodeQty parse errors are handled: the current row's quantity goes back to
            // "0" and the cashier is told to type a number.
            if (dataGridView1 != null && dataGridView1.Rows.Count > 0 && dataGridView1.Columns[e.ColumnIndex].Name == "BarcodeQty")
            {
                dataGridView1.CurrentRow.Cells[e.ColumnIndex].Value = "0";
                MessageBox.Show("请输入正确的" + _strMes + "数量(数字)！", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 校验当前取货商品的库存是否足够
        /// </summary>
        /// <param name="countQty">当前单据中已经选择的 数量</param>
        /// <param name="saleflow">当前行</param>
        /// <returns></returns>
        private bool CheckItemStockQty(decimal countQty, t_rm_saleflow saleflow)
        {
            // Returns true to allow the line and false to block it. Every path that is not a
            // shortage allows: the check turned off, the server unreachable, deposit mode, or any
            // exception caught below.
            try
            {
                string msg = String.Empty;

                if (RetailGlobal.ChkStockQty)
                {
                    #region 是套餐

                    // A line that is neither a combo nor a stock item (both flags "0") skips the
                    // stock check.
                    if (saleflow.combine_sta.Equals("0") && saleflow.item_stock.Equals("0"))
                    {
                        return true;
                    }


                    #endregion

                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        if (!_isJC)
                        {
                            //是否提示非库存商品 否 默认是销售
                            if (RetailGlobal.IsNonStockAlert || (!RetailGlobal.IsNonStockSale))
                            {
                                decimal stock_qty = 0;
                                //是否只是普通商品
                                string strItemSaleway = RetailGlobal.ServerBll.GetItemSupSaleWay(RetailGlobal.BranchNo, saleflow.item_no);
                                // An ordinary item has a sale way containing A, B, E or F and a
                                // combo status containing 0, 2 or 3. Available stock is server
                                // stock minus quantity not yet uploaded; for example, 10 − 3 = 7,
                                // so taking 8 is a shortage.
                                if (strItemSaleway.IndexOfAny(new char[] { 'A', 'B', 'E', 'F' }) >= 0 && saleflow.combine_sta.IndexOfAny(new char[] { '0', '2', '3' }) >= 0)
                                {//是普通商品
                                    stock_qty = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, saleflow.item_no);
                                    decimal un_qty = RetailGlobal.Bll.GetUnUploadQty(saleflow.item_no);
                                    stock_qty = stock_qty - un_qty;

                                    if ((countQty + saleflow.BarcodeQty) > stock_qty)
                                    {
                                        // When selling without stock is not allowed, a shortage
                                        // blocks. Otherwise, with the alert on, the cashier
                                        // chooses OK to go on or Cancel to block, and Cancel is
                                        // the default button.
                                        if (!RetailGlobal.IsNonStockSale)//是否提示非库存商品 否 不默认是销售
                                        {
                                            // The first message variant also reports countQty;
                                            // callers in the dialog pass 0, so they get the
                                            // shorter message.
                                            if (countQty > 0)//支持暂缓提货
                                            {
                                                msg = string.Format("商品[{0}]在{1}的库存为：{2},本单已销售数量为：{3},库存不足,不允许提取！",
                                                            saleflow.item_no, RetailGlobal.StoreNo,
                                                            stock_qty.ToString("0.00"), countQty.ToString("0.00"));

                                                MessageBox.Show(msg, RetailGlobal.AppTitle);
                                            }
                                            else
                                            {
                                                msg = string.Format("商品[{0}]在{1}的库存为：{2},库存不足,不允许提取！",
                                                            saleflow.item_no, RetailGlobal.StoreNo, stock_qty.ToString("0.00"));

                                                MessageBox.Show(msg, RetailGlobal.AppTitle);
                                            }
                                            return false;
                                        }
                                        else //是否提示非库存商品 是 不默认是销售
                                        {
                                            if (RetailGlobal.IsNonStockAlert)
                                            {
                                                msg = string.Format("请注意：商品[{0}]在[{1}]的库存为：{2}, 已不足以提取！",
                                                    saleflow.item_no, RetailGlobal.StoreNo, stock_qty.ToString("0.00"));
                                                if (MessageBox.Show(msg, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                                                    return false;
                                                return true;
                                            }
                                        }
                                    }
                                }
                                else if (saleflow.combine_sta.IndexOf('1') >= 0)// 是套餐
                                {
                                    string mesager = string.Empty;

                                    stock_qty = RetailGlobal.ServerBll.GetItemDaysum(RetailGlobal.StoreNo, saleflow.item_no);//当前日结数
                                    // From here stock_qty holds the number of combos being taken
                                    // (BarcodeQty + countQty), not a stock figure.
                                    stock_qty = saleflow.BarcodeQty + countQty;//当前数+已选择数
                                    var listsplie = RetailGlobal.Bll.GetListCombsplit(saleflow.item_no);
                                    foreach (eShop5POS.MODEL.t_bd_item_combsplit item in listsplie)
                                    {
                                        string strItemNo = item.item_no;//成分货号
                                        decimal itemqty = item.item_qty;//成分数量

                                        //成分库存
                                        decimal stockqty = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, strItemNo);
                                        //成分可售
                                        decimal un_qty = RetailGlobal.Bll.GetUnUploadQty(strItemNo);
                                        stockqty = stockqty - un_qty;

                                        // Each component needs combos × component quantity. For
                                        // example, 2 combos needing 3 each gives 6 against 5
                                        // available, a shortage. When selling without stock is not
                                        // allowed, shortages are gathered into one message;
                                        // otherwise each one is only shown as a notice.
                                        if (stock_qty * itemqty > stockqty)
                                        {
                                            if (!RetailGlobal.IsNonStockSale)
                                            {
                                                if (mesager != string.Empty)
                                                {
                                                    mesager += "[" + strItemNo + "]" + "的库存为：" + stockqty.ToString("0.00") + "；";
                                                }
                                                else
                                                {
                                                    mesager += "商品[" + saleflow.item_no + "]的成分商品:[" + strItemNo + "]" + "的库存为：" + stockqty.ToString("0.00") + "；";
                                                }
                                            }
                                            else
                                            {
                                                msg = string.Format("请注意：商品[{0}]的成分商品:[{1}]在[{2}]的库存为：{3} ,库存不足本单提取!",
                                                    saleflow.item_no, strItemNo, RetailGlobal.StoreNo, stockqty.ToString("0.00"));
                                                MessageBox.Show(msg, RetailGlobal.AppTitle);
                                            }
                                        }
                                    }
                                    // Any gathered shortage blocks the line; the OK/Cancel result
                                    // of this message box is not used.
                                    if (!RetailGlobal.IsNonStockSale)//是否提示非库存商品 否 不默认是销售
                                    {
                                        if (mesager != string.Empty)
                                        {
                                            mesager += "库存不足,不允许提取!";
                                            MessageBox.Show(mesager, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                            return false;
                                        }
                                    }
                                }

                            }
                        }
                        return true;
                    }
                    else
                        return true;
                }
                else
                    return true;
            }
            catch
            {
                // Any exception during the check lets the line through.
                return true;
            }

        }
        private void btnBarcodeSelect_Click(object sender, EventArgs e)
        {
            // A row must be selected, and its batch must already be non-blank; lines loaded
            // without a batch cannot be given one here.
            if (dataGridView1.SelectedRows.Count <= 0)
            {
                MessageBox.Show("请先选择需要修改批次的商品！");
                return;
            }
            if (string.IsNullOrEmpty(Convert.ToString(dataGridView1.SelectedRows[0].Cells["item_barcode"].Value).Trim()))
            {
                MessageBox.Show("该商品不是批次商品，不能选择批次！");
                return;
            }
            // The row index is taken before the dialog opens, so the result is written back to
            // that row.
            int rowindex = dataGridView1.CurrentCell.RowIndex;
            _itemNo = Convert.ToString(dataGridView1.SelectedRows[0].Cells["item_no"].Value);
            _brachNo = RetailGlobal.StoreNo;
            _itemName = Convert.ToString(dataGridView1.SelectedRows[0].Cells["item_name"].Value);
            FrmSheetBarCodeSelect frm = new FrmSheetBarCodeSelect();
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // The temporary batch marker is refused, as btnOk_Click would reject it for a
                // batch-managed item.
                if (FrmSheetBarCodeSelect.barcode.ToUpper() == TMPPC)
                {
                    MessageBox.Show("该批次是临时批次号，请选择正式批次号！");
                    return;
                }
                dataGridView1.Rows[rowindex].Cells["item_barcode"].Value = FrmSheetBarCodeSelect.barcode;
            }
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, each time doing one item lookup for the current row
            // to decide whether the serial button is enabled.
            if (dataGridView1.SelectedRows.Count <= 0)
            {
                return;
            }
            //获取当前数据源信息
            var listSales = bindingSource1.DataSource as List<t_rm_saleflow_jc>;
            ExtForJc.To<t_rm_saleflow_jc, t_rm_saleflow>(listSales);
            // The current cell's row index is used as the list index, which holds because the item
            // grid cannot be sorted.
            var row = listSales[dataGridView1.CurrentCell.RowIndex];
            //获取当前货品item_sn
            var query_sn = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, row.item_no, row.sale_qnty,
                            RetailGlobal.PrtItemName.Equals("4"), "0", true);
            // If the lookup finds nothing, the button keeps its previous state.
            if (query_sn == null)
            {
                return;
            }
            row.Item_Sn_Flag = query_sn.Item_Sn_Flag.TryStr("0");
            row.Item_Sn_No = row.Item_Sn_No.TryStr();
            // The button is enabled only when the current row's item needs a serial on deposit or
            // pickup.
            if (ItemSnBLL.IsItemSnFlagAsJc(query_sn))
            {   //序列号录入
                btnItemSnEx.Enabled = true;
                return;
            }
            btnItemSnEx.Enabled = false;

         
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dataGridView1 == null || dataGridView1.Rows.Count <= 0)
            {
                return;
            }
            // When editing starts on a row whose batch is blank, its batch cell becomes read-only
            // and stays so, so only lines loaded with a batch can have one typed in.
            if (string.IsNullOrEmpty(Convert.ToString(dataGridView1.SelectedRows[0].Cells["item_barcode"].Value).Trim()))
            {
                dataGridView1.SelectedRows[0].Cells["item_barcode"].ReadOnly = true;
            }
        }

        /// <summary>
        /// 序列号档案校验 实现商品寄存商品序列号的功能
        /// </summary>
        /// <returns>true 往下走 false 终止运行往下运行</returns>
        private bool CheckSaleFlag(t_rm_saleflow_jc saleflow, bool replace = false)
        {
            // With serials not mandatory, a line passes at once when it is not flagged for serials
            // or already carries a stored serial; that stored serial is copied into item_sn. A
            // flagged line without one falls through to the dialog below.
            if (!RetailGlobal.IsMustItemSn)//未开启了序列号录入
            {
                //已录入过序列号
                if (saleflow.Item_Sn_Flag.TryStr().Trim() != "1"||
                    !string.IsNullOrEmpty(saleflow.Item_Sn_No))
                {
                    saleflow.item_sn = saleflow.Item_Sn_No.TryStr();
                    return true;
                }
            }

            DialogResult dr = DialogResult.None;
            bool isSnNotNull = true;//存取商品寄存时的序列号是否非空

            var criteria = this.listItems;
            // True when any loaded line carries a serial stored at deposit time; only then must an
            // entered serial match a stored one.
            isSnNotNull = criteria.Exists(t => !string.IsNullOrEmpty(t.Item_Sn_No));//序列号不为空

            // Pickup needs loaded lines to check serials against.
            if (!this._isJC)
            {
                if (criteria == null || criteria.Count <= 0)
                {
                    MessageBox.Show("请先选择需要取货的商品再输入序列号！", RetailGlobal.AppTitle, MessageBoxButtons.OK);
                    return false;
                }
            }

            if (criteria.Count > 0)
            {
                // The dialog works on a copy, so cancelling leaves the real line unchanged until a
                // serial is accepted.
                t_rm_saleflow_jc item = saleflow.Clone() as t_rm_saleflow_jc;
                bool exist = false;
                // An already entered serial is accepted without the dialog if it matches a stored
                // serial for the same receipt and item, or if no stored serials exist. A replace
                // call (from the F1 button) always reopens the dialog.
                if (!string.IsNullOrEmpty(item.item_sn))//如果已存在序列号，先验证(商品序列号的情况下)
                {
                    exist = criteria.Exists(t => t.flow_no == item.flow_no && t.item_no == item.item_no && t.Item_Sn_No == item.item_sn);
                    if (!isSnNotNull)
                        exist = true;

                    if (exist && !replace)
                    {
                        return true;
                    }
                }
                do
                {
                    // A result other than OK ends the check; only DialogResult.None counts as
                    // success.
                    dr = ItemSnBLL.SnDialogByJc(item);
                    if (dr == DialogResult.OK)
                    {
                        //是否存在序列号录入判断 并且成功判断 提取时序列号相同判断
                        string item_sn = item.item_sn;
                        if (isSnNotNull)
                        {
                            // With stored serials, the entered one must equal a stored Item_Sn_No
                            // on the same receipt and item.
                            exist = criteria.Exists(t => t.flow_no == item.flow_no && t.item_no == item.item_no && t.Item_Sn_No == item_sn);
                        }
                        else
                            exist = true;

                        // A serial already set as item_sn on any line of the same item, this one
                        // included, counts as a duplicate.
                        var exist_item = criteria.Exists(t => t.item_no == item.item_no && t.item_sn == item_sn);
                        // It is accepted when it matches and is not a duplicate, or whenever
                        // serials are not mandatory. In the second case it is also saved as
                        // Item_Sn_No. For example, with stored S1 and S2, entering S3 is refused
                        // and entering an unused S1 is accepted.
                        if ((exist && !exist_item) || !RetailGlobal.IsMustItemSn)
                        {
                            saleflow.item_sn = item_sn;//录入成功则赋值，退出
                            if (!RetailGlobal.IsMustItemSn)
                            {
                                saleflow.Item_Sn_No = item_sn;
                            }
                            return true;
                        }

                        string msg = string.Empty;
                        if (exist_item)
                            msg = string.Format("商品所输入的序列号在当前列表中存在，是否重新录入？");
                        else
                            msg = string.Format("商品所输入的序列号在单据中不存在，是否重新录入？");

                        // Yes reopens the dialog for another try; No leaves the loop and the
                        // method returns false.
                        if (MessageBox.Show(msg, RetailGlobal.AppTitle,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            continue;
                        }
                        else
                            break;
                    }
                    else
                        return dr == DialogResult.None;

                } while (true);

                return false;
            }

            // Reached in deposit mode when no lines are loaded; the line passes.
            return true;
        }

        //考虑左侧是否存在会员信息
        private void gvVipList_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering a receipt row reloads the item grid. In deposit mode the lines come from
            // that row's flow_no; in pickup mode the query still uses _flowNo, and only
            // ReturnSrcFlowNo changes.
            if (e.RowIndex > -1)
            {
                if (gvVipList.Rows.Count > 0)
                {
                    ReturnSrcFlowNo = gvVipList.Rows[e.RowIndex].Cells["flow_no"].Value.ToString();
                }
                else
                {
                    ReturnSrcFlowNo = "";
                }
                if (!_isJC)
                {
                    if (!RetailGlobal.nLimitGetLuggege)
                    {
                        listItems = RetailGlobal.Bll.GetListJCSaleFlow(RetailGlobal.StoreNo, _flowNo, RetailGlobal.EnRandomNum);
                    }
                    else
                    {
                        bool allow_go_on = true;
                        try
                        {
                            showMessage("根据单号查询寄存商品....");
                            listItems = RetailGlobal.Bll.GetListJCSaleFlowNLimitBranchNo(_flowNo, ref allow_go_on, RetailGlobal.EnRandomNum);

                        }
                        finally
                        {
                            showMessage("寄存商品查询结束....");
                        }
                        // Unlike Bind_Data, a refused member here only empties the grid and shows
                        // the message; the dialog stays open.
                        if (!allow_go_on)
                        {
                            listItems = new List<t_rm_saleflow_jc>();
                            this.bindingSource1.DataSource = listItems;
                            MessageBox.Show("会员按区域管理开启了，当前会员不属于此区域下，不允许跨店取货！");
                            return;
                        }
                    }
                    // The card number is cleared first, so an empty result leaves no card for
                    // InputCardPass.
                    CardNo = String.Empty;
                    if (listItems.Count > 0)
                    {
                        t_rm_saleflow tt = listItems[0];
                        string cardid = tt.card_id;
                        CardNo = cardid;
                    }
                    foreach (t_rm_saleflow rs in listItems)
                    {
                        rs.item_flag = "0";
                        rs.BarcodeQty = 0;
                    }
                    foreach (t_rm_saleflow ts in listItems)
                    {
                        if (ts.item_barcode.ToString().Trim() != "")
                        {
                            _arrList.Add(ts.item_no);
                        }
                    }
                }
                else
                {
                    if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                    {
                        ReturnSrcFlowNo = RetailGlobal.Bll.GetFlowNo(ReturnSrcFlowNo, true);
                    }
                    if (!isALLJCItem)
                    {
                        listItems = RetailGlobal.Bll.GetJCData(ReturnSrcFlowNo);
                    }
                }

                // Rebinding raises DataSourceChanged, which clears all ticks and quantities and
                // re-marks the serial cells.
                this.bindingSource1.DataSource = listItems;

            }
        }

        private void btnItemSnEx_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count <= 0)
            {
                MessageBox.Show("请先选择需要修改序列号的商品！");
                return;
            }

            var listSales = bindingSource1.DataSource as List<t_rm_saleflow_jc>;
            var itemSale = listSales[dataGridView1.CurrentCell.RowIndex];
            // Passing replace=true forces the serial dialog even when the line already has a valid
            // serial. ResetItem redraws the row so the new serial shows.
            if (CheckSaleFlag(itemSale, true))
            {
                bindingSource1.ResetItem(dataGridView1.CurrentCell.RowIndex);
            }
        }


        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="msg"></param>
        protected void showMessage(string msg)
        {
            // Right-padding to 60 characters means shorter messages fully overwrite the label's
            // previous text.
            lbInfo.Text = msg.TryStr().PadRight(60);
        }

        private void FrmJCSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The mask form is closed only if one was set.
            if (this._frmMask != null)
            {
                this._frmMask.Close();
            }

        }

        private void btnAddItem_Click(object sender, EventArgs e)
        {
            // The new line takes the item chosen in FrmItemQuery. Its card comes from the current
            // receipt row, which must exist, and its receipt is ReturnSrcFlowNo. Quantity and
            // available quantity both start at 1, matching the rule in CellValueChanged that keeps
            // them equal in this mode.
            t_rm_saleflow_jc sale = new t_rm_saleflow_jc();

            FrmItemQuery f = new FrmItemQuery();
            DialogResult dr = f.ShowDialog();

            if (dr == DialogResult.OK)
            {
                sale.item_no = f.itemF5;
                sale.card_id = gvVipList.CurrentRow.Cells["card_id"].Value.ToString();
                sale.flow_no = ReturnSrcFlowNo;

                sale.item_name = RetailGlobal.Bll.GetItemName(sale.item_no);
                sale.BarcodeQty = 1;
                sale.sale_qnty = 1;
                bindingSource1.Add(sale);
            }

        }

        #region PW-231提货时增加档案修改功能
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            FrmInputSaler saler = new FrmInputSaler();
            DialogResult dr = saler.ShowDialog();
            // The dialog's values are read before its result is checked, but they are only used
            // when the cashier did not cancel.
            string saleman = saler.SaleMan;
            string saleName = saler.SaleName;

            if (dr== DialogResult.Cancel)
            {
                return;
            }
            // This changes the global salesperson, not only this dialog's label, so later sales
            // use the new code as well.
            RetailGlobal.SaleMan = saleman;
            lbnowsaleman.Text = "[" + RetailGlobal.SaleMan + "]" + RetailGlobal.Bll.GetSalerName(RetailGlobal.SaleMan);
        }
        #endregion

        #region  PK-148-（取貨時增加）取貨備注欄位新增
        private void buttonEx2_Click(object sender, EventArgs e)
        {
            // The memo dialog's title follows the mode and it opens with the current memo; a
            // cancelled dialog leaves diymemo unchanged.
            FrmMemo frm = new FrmMemo(_isJC ? "寄存" : "取货", diymemo);
            frm.ShowDialog();

            if (!frm.IsCancel)
            {
                this.diymemo = frm.MemoValue.Trim();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. KeyPreview sends keys to FrmJCSelect_KeyDown, AcceptButton is btnOk,
        /// and btnCancel's DialogResult closes the dialog as cancelled. AllowNew=false on
        /// bindingSource1 keeps the grid from offering a blank new row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmJCSelect));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.btnAll = new ButtonEx(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.lbJC = new System.Windows.Forms.Label();
            this.gvVipList = new System.Windows.Forms.DataGridView();
            this.bindingVipList = new System.Windows.Forms.BindingSource(this.components);
            this.panelEx1 = new PanelEx(this.components);
            this.lbTitle = new LabelTitle(this.components);
            this.btnItemSnEx = new ButtonEx(this.components);
            this.btnBarcodeSelect = new ButtonEx(this.components);
            this.lbInfo = new LabelEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonEx2 = new ButtonEx(this.components);
            this.buttonEx1 = new ButtonEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.lbnowsaleman = new System.Windows.Forms.Label();
            this.btnAddItem = new ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVipList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingVipList)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 215);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(834, 246);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 9F);
            this.label1.Location = new System.Drawing.Point(12, 470);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(423, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "提示:确定提货数量后 F3 键更改“提货”标识，勾选“提货”标识才能提货。";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOk
            // 
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(674, 473);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(76, 37);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(756, 473);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 37);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnAll
            // 
            this.btnAll.ForeColor = System.Drawing.Color.Transparent;
            this.btnAll.Location = new System.Drawing.Point(597, 473);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(72, 37);
            this.btnAll.TabIndex = 1;
            this.btnAll.Text = "全提(F5)";
            this.btnAll.UseVisualStyleBackColor = true;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // bindingSource1
            // 
            this.bindingSource1.AllowNew = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(-3, 464);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(837, 2);
            this.label2.TabIndex = 19;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbJC
            // 
            this.lbJC.Font = new System.Drawing.Font("宋体", 9F);
            this.lbJC.ForeColor = System.Drawing.Color.Red;
            this.lbJC.Location = new System.Drawing.Point(12, 490);
            this.lbJC.Name = "lbJC";
            this.lbJC.Size = new System.Drawing.Size(249, 20);
            this.lbJC.TabIndex = 20;
            this.lbJC.Text = "（只能寄存商品类型为‘普通类型’的商品）";
            this.lbJC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbJC.Visible = false;
            // 
            // gvVipList
            // 
            this.gvVipList.AllowUserToAddRows = false;
            this.gvVipList.AllowUserToDeleteRows = false;
            this.gvVipList.AllowUserToOrderColumns = true;
            this.gvVipList.AllowUserToResizeRows = false;
            this.gvVipList.BackgroundColor = System.Drawing.Color.White;
            this.gvVipList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvVipList.Location = new System.Drawing.Point(0, 58);
            this.gvVipList.Name = "gvVipList";
            this.gvVipList.RowTemplate.Height = 23;
            this.gvVipList.Size = new System.Drawing.Size(834, 158);
            this.gvVipList.TabIndex = 22;
            this.gvVipList.Visible = false;
            this.gvVipList.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvVipList_RowEnter);
            // 
            // panelEx1
            // 
            this.panelEx1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lbTitle);
            this.panelEx1.Controls.Add(this.btnItemSnEx);
            this.panelEx1.Controls.Add(this.btnBarcodeSelect);
            this.panelEx1.DisplayBorder = DisplayBorder.Hide;
            this.panelEx1.IsFastTot = false;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.RoundeStyle = RoundStyle.None;
            this.panelEx1.Size = new System.Drawing.Size(834, 50);
            this.panelEx1.TabIndex = 23;
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(662, 50);
            this.lbTitle.TabIndex = 24;
            this.lbTitle.Text = "提货商品选择";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnItemSnEx
            // 
            this.btnItemSnEx.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnItemSnEx.ForeColor = System.Drawing.Color.Transparent;
            this.btnItemSnEx.Location = new System.Drawing.Point(662, 0);
            this.btnItemSnEx.Name = "btnItemSnEx";
            this.btnItemSnEx.Size = new System.Drawing.Size(86, 50);
            this.btnItemSnEx.TabIndex = 23;
            this.btnItemSnEx.Text = "序列号(F1)";
            this.btnItemSnEx.UseVisualStyleBackColor = true;
            this.btnItemSnEx.Click += new System.EventHandler(this.btnItemSnEx_Click);
            // 
            // btnBarcodeSelect
            // 
            this.btnBarcodeSelect.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnBarcodeSelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnBarcodeSelect.Location = new System.Drawing.Point(748, 0);
            this.btnBarcodeSelect.Name = "btnBarcodeSelect";
            this.btnBarcodeSelect.Size = new System.Drawing.Size(86, 50);
            this.btnBarcodeSelect.TabIndex = 22;
            this.btnBarcodeSelect.Text = "批次选择(F2)";
            this.btnBarcodeSelect.UseVisualStyleBackColor = true;
            this.btnBarcodeSelect.Click += new System.EventHandler(this.btnBarcodeSelect_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.BackColor = System.Drawing.Color.Transparent;
            this.lbInfo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lbInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbInfo.ForeColor = System.Drawing.Color.Blue;
            this.lbInfo.IsMatchLbl = false;
            this.lbInfo.Location = new System.Drawing.Point(3, 520);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.RoundeStyle = RoundStyle.None;
            this.lbInfo.Size = new System.Drawing.Size(480, 22);
            this.lbInfo.TabIndex = 24;
            this.lbInfo.Text = "\r\n";
            this.lbInfo.UserProperty = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonEx2);
            this.panel1.Controls.Add(this.buttonEx1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lbnowsaleman);
            this.panel1.Controls.Add(this.btnAddItem);
            this.panel1.Controls.Add(this.panelEx1);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Controls.Add(this.gvVipList);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lbJC);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnAll);
            this.panel1.Controls.Add(this.lbInfo);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(837, 553);
            this.panel1.TabIndex = 24;
            // 
            // buttonEx2
            // 
            this.buttonEx2.BackColor = System.Drawing.SystemColors.Control;
            this.buttonEx2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(518, 473);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(73, 37);
            this.buttonEx2.TabIndex = 29;
            this.buttonEx2.Text = "修改备注";
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.BackColor = System.Drawing.SystemColors.Control;
            this.buttonEx1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(435, 473);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(78, 37);
            this.buttonEx1.TabIndex = 28;
            this.buttonEx1.Text = "营业员";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(565, 520);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 29);
            this.label3.TabIndex = 27;
            this.label3.Text = "当前营业员:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbnowsaleman
            // 
            this.lbnowsaleman.ForeColor = System.Drawing.Color.Fuchsia;
            this.lbnowsaleman.Location = new System.Drawing.Point(642, 520);
            this.lbnowsaleman.Name = "lbnowsaleman";
            this.lbnowsaleman.Size = new System.Drawing.Size(106, 29);
            this.lbnowsaleman.TabIndex = 26;
            this.lbnowsaleman.Text = "[9999]默认营业员";
            this.lbnowsaleman.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAddItem
            // 
            this.btnAddItem.ForeColor = System.Drawing.Color.Transparent;
            this.btnAddItem.Location = new System.Drawing.Point(756, 512);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(75, 37);
            this.btnAddItem.TabIndex = 25;
            this.btnAddItem.Text = "增添商品(F4)";
            this.btnAddItem.UseVisualStyleBackColor = true;
            this.btnAddItem.Visible = false;
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // FrmJCSelect
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(857, 573);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmJCSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Activated += new System.EventHandler(this.FrmJCSelect_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmJCSelect_FormClosing);
            this.Load += new System.EventHandler(this.FrmJCSelect_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmJCSelect_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVipList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingVipList)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
