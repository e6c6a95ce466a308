/*
 * Shows a lookup dialog that lists items with their stock from the server for a search key and
 * records the chosen item code in itemF5. On Load, SearchData fetches a DataTable by store, key
 * and cashier and binds it to dgItem. SetCloumns then chooses the visible columns, their headers,
 * order and sort modes. A pick is made with Enter, double-click or OK. Standalone, the form closes
 * and sets DialogResult OK only when RetailGlobal.JcAllItem is true. Opened from a
 * FrmDmSheetDetail, the code is passed to its AddItem, and Enter in the grid keeps this form open.
 * The search box shows a grey placeholder, TxtTitle, which the handlers strip, restore or ignore
 * so that it never acts as a key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmItemStockQuery : FrmBase
    {
        private List<t_bd_item_info> _listItem = new List<t_bd_item_info>();
        /// <summary>
        /// Code of the chosen item, read by the caller after the form closes. The Enter paths
        /// upper-case it, while double-click and OK store it as shown. btnSerch_Click resets it to
        /// empty before each search.
        /// </summary>
        public string itemF5 = string.Empty;
        /// <summary>
        /// True for the two standalone constructors. It is false only when the form is opened from
        /// a FrmDmSheetDetail, where picks are forwarded to that form.
        /// </summary>
        private bool IsClose = true;
        /// <summary>
        /// Placeholder text for the search box. Several handlers compare the box against it by
        /// exact equality, so when cbNolike_CheckedChanged swaps the wording it rewrites the box
        /// text too, keeping the two equal.
        /// </summary>
        private string TxtTitle = "可输入货号、助记码、自编码、商品名、类别编码、品牌编码关键字进行查询";
        /// <summary>
        /// Set only by the third constructor and left null by the other two; it is dereferenced
        /// only on paths where IsClose is false.
        /// </summary>
        private FrmDmSheetDetail frmDmSheetDetail;

        private FrmMask _frmMask = null;

        /// <summary>
        /// Starts with the grey placeholder, so the first search on Load runs with an empty key.
        /// </summary>
        public FrmItemStockQuery()
        {
            InitializeComponent();

            this.txtSearchKey.Text = TxtTitle;
            this.txtSearchKey.ForeColor = Color.Silver;
        }

        /// <summary>
        /// Pre-fills the box with itemNo in the normal colour, so the first search on Load uses
        /// that code as its key.
        /// </summary>
        public FrmItemStockQuery(string itemNo)
        {
            InitializeComponent();

            this.txtSearchKey.Text = itemNo;
        }

        /// <summary>
        /// With IsClose false, Enter in the grid forwards each code to frm.AddItem and leaves this
        /// form open for further picks.
        /// </summary>
        public FrmItemStockQuery(FrmDmSheetDetail frm)
        {
            IsClose = false;
            frmDmSheetDetail = frm;
            InitializeComponent();

            this.txtSearchKey.Text = TxtTitle;
            this.txtSearchKey.ForeColor = Color.Silver;
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void FrmItemStockQuery_Load(object sender, EventArgs e)
        {
            // Offline, this hides the price-refresh link. F9 still reaches labUpdatePrice_Click,
            // which repeats the same check itself.
            if (!RetailGlobal.IsConnectonServer)
            {
                labUpdatePrice.Visible = false;
            }
            // Without name-only search, the checkbox is hidden and unchecked and the box widens
            // from 278 to 377. The box starts at x 76, so it then ends at 453, just short of
            // cbNolike at 462.
            if (!RetailGlobal.QueryItemName)
            {
                ckBoxItemName.Visible = false;
                ckBoxItemName.Checked = false;
                this.txtSearchKey.Width = 377;
            }
            else
            {
                ckBoxItemName.Visible = true;
                ckBoxItemName.Checked = true;
                this.txtSearchKey.Width = 278;
            }
            // SearchData reads the box itself; with the placeholder still showing, this query runs
            // with an empty key.
            this.SearchData(txtSearchKey.Text.Trim());
        }

        /// <summary>
        /// 显示表格列
        /// </summary>
        private void SetCloumns()
        {
            // If the server check fails, the method returns before any column is hidden, so the
            // grid keeps every bound column with its default header.
            if(!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            // Every column is hidden first, so only the names turned on below appear. Each name
            // used below must exist in the bound table: a missing name yields null from the
            // indexer, and the property access then throws.
            for (int i = 0; i < this.dgItem.ColumnCount; i++)
            {
                this.dgItem.Columns[i].Visible = false;
            }
            this.dgItem.Columns["item_no"].Visible = true;
            dgItem.Columns["item_subno"].Visible = true;
            dgItem.Columns["item_rem"].Visible = true;
            dgItem.Columns["item_name"].Visible = true;
            dgItem.Columns["sale_price"].Visible = true;
            dgItem.Columns["vip_price"].Visible = true;
            dgItem.Columns["price"].Visible = true;
            var data = RetailGlobal.Bll.GetCashierInfo(RetailGlobal.CashierNo, RetailGlobal.BranchNo);//获取店员信息
            if (data != null)
            {
                // Only a first character of "1" keeps the cost price column visible. Substring
                // needs price_grant to hold at least one character. A null cashier record leaves
                // the column visible.
                var priceGrant = data.price_grant.Substring(0, 1);//为1标明有查看进价权限
                if (priceGrant != "1")
                {
                    dgItem.Columns["price"].Visible = false;
                }
            }
            dgItem.Columns["base_price"].Visible = false;
            dgItem.Columns["item_subname"].Visible = true;
            dgItem.Columns["item_clsno"].Visible = true;
            dgItem.Columns["item_size"].Visible = true;
            dgItem.Columns["product_area"].Visible = true;
            dgItem.Columns["main_supcust"].Visible = true;
            dgItem.Columns["unit_no"].Visible = true;
            // Pattern and size columns appear only for trade version "2", or for "7" with
            // IsSizeColorOpen. The same test guards their header captions below.
            if (RetailGlobal.TradeVersions == "2" || (RetailGlobal.TradeVersions == "7" && RetailGlobal.IsSizeColorOpen))
            {
                dgItem.Columns["pro_code5"].Visible = true;
                dgItem.Columns["pro_code6"].Visible = true;
            }
            dgItem.Columns["stock_qty"].Visible = true;

            // 添加描述
            dgItem.Columns["item_no"].HeaderCell.Value = "商品编码";
            // Display order puts item_no at 1, item_name at 2, stock_qty at 3 (set further down),
            // then sale_price 4, vip_price 5, price 6, item_rem 7, item_subno 8, base_price 9,
            // item_subname 10 and item_clsno 11.
            dgItem.Columns["item_no"].Width = 150;
            dgItem.Columns["item_no"].DisplayIndex = 1;
            dgItem.Columns["item_name"].HeaderCell.Value = "商品名称";
            dgItem.Columns["item_name"].Width = 300;
            dgItem.Columns["item_name"].DisplayIndex = 2;
            dgItem.Columns["sale_price"].HeaderCell.Value = "零售价";
            dgItem.Columns["sale_price"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgItem.Columns["sale_price"].DisplayIndex = 4;
            dgItem.Columns["vip_price"].HeaderCell.Value = "会员价";
            dgItem.Columns["vip_price"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgItem.Columns["vip_price"].DisplayIndex = 5;
            dgItem.Columns["price"].HeaderCell.Value = "进价";
            dgItem.Columns["price"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgItem.Columns["price"].DisplayIndex = 6;
            dgItem.Columns["item_rem"].HeaderCell.Value = "助记码";
            dgItem.Columns["item_rem"].DisplayIndex = 7;
            dgItem.Columns["item_subno"].HeaderCell.Value = "自编码";
            dgItem.Columns["item_subno"].Width = 100;
            dgItem.Columns["item_subno"].DisplayIndex = 8;
            dgItem.Columns["base_price"].HeaderCell.Value = "批发价";
            dgItem.Columns["base_price"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgItem.Columns["base_price"].DisplayIndex = 9;
            dgItem.Columns["item_subname"].HeaderCell.Value = "商品简称";
            dgItem.Columns["item_subname"].Width = 150;
            dgItem.Columns["item_subname"].DisplayIndex = 10;
            dgItem.Columns["item_clsno"].HeaderCell.Value = "类别";
            dgItem.Columns["item_clsno"].DisplayIndex = 11;
            dgItem.Columns["item_size"].HeaderCell.Value = "规格";
            dgItem.Columns["product_area"].HeaderCell.Value = "原产地";
            dgItem.Columns["main_supcust"].HeaderCell.Value = "主供应商";
            dgItem.Columns["unit_no"].HeaderCell.Value = "单位";
            if (RetailGlobal.TradeVersions == "2" || (RetailGlobal.TradeVersions == "7" && RetailGlobal.IsSizeColorOpen))
            {
                // The caption comes from SaleParm, with a built-in default. A stored value
                // beginning "1/" loses those two characters, so "1/X" becomes "X".
                string flower = Gfunc.GetDicValue(RetailGlobal.SaleParm, "item_pro_code5", "花色");
                if (flower.StartsWith("1/"))
                    flower = flower.Substring(2);
                dgItem.Columns["pro_code5"].HeaderCell.Value = flower;
                string size = Gfunc.GetDicValue(RetailGlobal.SaleParm, "item_pro_code6", "尺码");
                if (size.StartsWith("1/"))
                    size = size.Substring(2);
                dgItem.Columns["pro_code6"].HeaderCell.Value = size;
            }

            dgItem.Columns["stock_qty"].HeaderCell.Value = "库存";
            dgItem.Columns["stock_qty"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgItem.Columns["stock_qty"].DisplayIndex = 3;

            // Only these eight columns sort when their header is clicked; the loop below makes
            // every other column NotSortable.
            List<string> allowSortNames = new List<string>() //支持排序的列
            {
                "item_no", "item_name", "sale_price", "vip_price", "price", "item_rem", "item_subno","stock_qty",
            };
            List<string> allNames = new List<string>();//所有的列
            dgItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;//禁止自动调整列宽

            foreach (DataGridViewColumn column in dgItem.Columns)
            {
                allNames.Add(column.Name);
                if (allowSortNames.Contains(column.Name))//可排序列
                {
                    column.SortMode = DataGridViewColumnSortMode.Automatic;
                }
                else
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            dgItem.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            {
                // A branch trade type of "8" hides the main supplier column, overriding the
                // Visible set earlier because this step runs last.
                string type = RetailGlobal.Bll.GetTradeType(RetailGlobal.BranchNo);

                if (type.Equals("8"))
                {
                    dgItem.Columns["main_supcust"].Visible = false;
                }
            }
        }

        /// <summary>
        /// 查数据
        /// </summary>
        private void SearchData(string ItemNO)
        {
            _listItem.Clear();
            _listItem.Add(new t_bd_item_info());

            // The query key is read from the text box here, not from the argument; the grey
            // placeholder counts as an empty key.
            DataTable dt = RetailGlobal.ServerBll.GetItemStockQueryByKey(RetailGlobal.StoreNo.Trim(), txtSearchKey.Text.Equals(TxtTitle) ? string.Empty : txtSearchKey.Text.Trim(), RetailGlobal.CashierNo);
            // Binding a new table can regenerate the grid's columns, so SetCloumns runs after
            // every bind to reapply visibility, headers and sort modes.
            dgItem.DataSource = dt;

            this.SetCloumns();
        }

        /// <summary>
        /// 表格键盘事件
        /// </summary>
        private void dgItem_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                case Keys.Return:
                    // Enter takes item_no from the current row, upper-cased, or empty when the
                    // cell is null. Standalone, the form closes, and DialogResult becomes OK only
                    // when JcAllItem is set. In add mode, the code, even an empty one, goes to
                    // AddItem and the form stays open.
                    if (this.dgItem.CurrentRow != null)
                    {
                        if (this.dgItem.CurrentRow.Index >= 0)
                        {
                            if (this.dgItem.Rows[this.dgItem.CurrentRow.Index].Cells["item_no"].Value != null)
                            {
                                itemF5 = this.dgItem.Rows[this.dgItem.CurrentRow.Index].Cells["item_no"].Value.ToString().ToUpper();
                            }
                            else
                            {
                                itemF5 = string.Empty;
                            }
                        }
                        else
                        {
                            itemF5 = string.Empty;
                        }

                        if (IsClose)
                        {
                            if (RetailGlobal.JcAllItem)
                            {
                                this.DialogResult = DialogResult.OK;
                            }
                            this.Close();
                        }
                        else
                        {
                            frmDmSheetDetail.AddItem(itemF5);
                        }
                    }
                    break;
                case Keys.F5:
                    btnSerch_Click(null, null);
                    break;
                // Arrow keys fall through so the grid moves its own selection.
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    //不往下走了
                    break;
                // Any other key sends focus to the search box, so the user can start a new key
                // from the grid.
                default:
                    {
                        this.txtSearchKey.Focus();
                        break;
                    }
            }
        }

        private void dgItem_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event at all stops the grid from showing its default error dialog for
            // cells that cannot be formatted.
            e.Cancel = false;
        }

        //双击
        private void dgItem_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on header cells report index -1 and are ignored. Unlike Enter, a double-click
            // closes the form even in add mode, after the code is forwarded.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                string code = Convert.ToString(this.dgItem.Rows[e.RowIndex].Cells["item_no"].Value);
                if (!string.IsNullOrEmpty(code))
                {
                    itemF5 = code;
                    if (!IsClose)
                    {
                        frmDmSheetDetail.AddItem(itemF5);
                    }

                    if (RetailGlobal.JcAllItem)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    this.Close();
                }
            }
        }

        /// <summary>
        /// 名称、助记符、货号编号输入框献盘事件
        /// </summary>
        private void txtSearchKey_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key pressed in the box first removes the placeholder and turns the text black,
            // so typing starts on a clean key.
            this.txtSearchKey.Text = this.txtSearchKey.Text.Replace(TxtTitle, "");
            this.txtSearchKey.ForeColor = Color.Black;
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                // Up and Down move the grid selection without leaving the box; the first press
                // with no current row selects row 0. The key is marked handled only when the
                // selection actually moves, so at the first or last row it reaches the text box.
                case Keys.Up:
                    if (dgItem.Rows.Count <= 0)
                    {
                        return;
                    }
                    if (dgItem.CurrentRow == null)
                    {
                        dgItem.CurrentCell = dgItem[0, 0];
                        return;
                    }
                    if (dgItem.CurrentRow.Index == 0)
                    {
                        return;
                    }
                    dgItem.CurrentCell = dgItem[0, dgItem.CurrentRow.Index - 1];
                    e.Handled = true;
                    return;
                case Keys.Down:
                    if (dgItem.Rows.Count <= 0)
                    {
                        return;
                    }
                    if (dgItem.CurrentRow == null)
                    {
                        dgItem.CurrentCell = dgItem[0, 0];
                        return;
                    }
                    if (dgItem.Rows.Count == (dgItem.CurrentRow.Index + 1))
                    {
                        return;
                    }
                    dgItem.CurrentCell = dgItem[0, dgItem.CurrentRow.Index + 1];
                    e.Handled = true;
                    return;
                // When a row is selected its code is recorded, but the form closes only if the box
                // is empty. Otherwise, with the box still focused, a search runs instead. For
                // example, with "cola" typed, itemF5 is set and then cleared again by
                // btnSerch_Click, and the list is re-queried.
                case Keys.Return:
                    if (this.dgItem.SelectedRows.Count > 0 && this.dgItem.SelectedRows[0] != null)
                    {
                        this.itemF5 = this.dgItem.SelectedRows[0].Cells["item_no"].Value.ToString().ToUpper();
                        if (txtSearchKey.Text == "")
                        {
                            dgItem.Focus();

                            if (RetailGlobal.JcAllItem)
                            {
                                this.DialogResult = DialogResult.OK;
                            }
                            Close();
                        }
                    }
                    if (txtSearchKey.Focused)
                    {
                        this.btnSerch_Click(sender, e);
                    }
                    break;
                // Ignored here because KeyPreview is on, so the form-level KeyDown has already run
                // the search for F5.
                case Keys.F5: //查询
                    break;
                default:
                    {
                        this.txtSearchKey.Focus();
                        break;
                    }
            }
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        private void btnSerch_Click(object sender, EventArgs e)
        {
            // Clearing itemF5 keeps a code from the previous list from surviving a new search.
            // After binding, focus moves to the grid only if a row is selected; otherwise it stays
            // in the box.
            itemF5 = string.Empty;
            string itemNo = this.txtSearchKey.Text.Trim();
            if (itemNo.Equals(TxtTitle))
            {
                this.txtSearchKey.Text = string.Empty;
                itemNo = string.Empty;
            }
            this.SearchData(itemNo);
            if (dgItem.SelectedRows.Count > 0)
            {
                this.dgItem.Focus();
            }
        }

        /// <summary>
        /// Each activation focuses the grid, so arrows and Enter act on rows straight away.
        /// </summary>
        private void FrmItemStockQuery_Activated(object sender, EventArgs e)
        {
            this.dgItem.Focus();
        }

        private void txtSearchKey_Leave(object sender, EventArgs e)
        {
            // Restores the grey placeholder when the user leaves the box empty;
            // txtSearchKey_MouseClick is its counterpart and clears it.
            if (string.IsNullOrEmpty(this.txtSearchKey.Text))
            {
                this.txtSearchKey.Text = TxtTitle;
                this.txtSearchKey.ForeColor = Color.Silver;
            }
        }

        private void txtSearchKey_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.txtSearchKey.Text.Equals(TxtTitle))
            {
                this.txtSearchKey.Text = string.Empty;
                this.txtSearchKey.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// When the button itself is clicked, its designer DialogResult of Cancel is applied to the
        /// form before this handler runs. This handler replaces it with OK only when JcAllItem is
        /// set, and with no valid selection the form still closes as Cancel. Calls from F6 skip
        /// that button step.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.dgItem.SelectedRows.Count > 0 && this.dgItem.SelectedRows[0].Index > -1)
            {
                string code = Convert.ToString(this.dgItem.Rows[this.dgItem.SelectedRows[0].Index].Cells["item_no"].Value);
                if (!string.IsNullOrEmpty(code))
                {
                    itemF5 = code;
                    if (!IsClose)
                    {
                        frmDmSheetDetail.AddItem(itemF5);
                    }

                    if (RetailGlobal.JcAllItem)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    this.Close();
                }
            }
        }

        /// <summary>
        /// 更新商品价格
        /// 最多更新列表中前100条商品
        /// </summary>
        private void labUpdatePrice_Click(object sender, EventArgs e)
        {
            // This guard also covers F9, which still works while the link is hidden.
            if (!RetailGlobal.IsConnectonServer)
            {
                MessageBox.Show("当前处于离线状态，不能更新价格！", RetailGlobal.AppTitle);
                return;
            }

            //表t_pc_branch_price的ds数据结构（临时表，ds扔到主库做价格校验用）
            DataTable dst = new DataTable();
            // One-column table of item codes, named t_pc_branch_price, that is sent to the server
            // for price checking.
            dst.TableName = "t_pc_branch_price";
            dst.Columns.Add("item_no", Type.GetType("System.String"));

            //获取查询到的商品列表
            DataTable dtMerge = dgItem.DataSource as DataTable;
            List<t_bd_item_info> lst = DataFormatter.ToList<t_bd_item_info>(dtMerge);

            if (lst != null && lst.Count > 0)
            {
                List<t_bd_item_info> lstBpi = new List<t_bd_item_info>();
                if (lst != null && lst.Count > 0)
                {
                    // At most the first 100 rows in grid order are sent; with 250 rows, rows 0 to
                    // 99 go. GetRange copies those entries, while smaller lists are used as they
                    // are.
                    if (lst.Count > 100)
                        lstBpi = lst.GetRange(0, 100);
                    else
                        lstBpi = lst;
                }
                foreach (var bdi in lstBpi)
                {
                    //表t_pc_branch_price的ds数据
                    DataRow dr = dst.NewRow();
                    dr["item_no"] = bdi.item_no;
                    dst.Rows.Add(dr);
                }

                try
                {
                    // Disabling the form blocks input during the server round trip. The finally
                    // block re-enables it even when the call throws.
                    Enabled = false;
                    DataTable dtPrice = RetailGlobal.ServerBll.BranchPriceValidate_Verify(dst);
                    // The rows returned by the server are passed to the local Bll, and the list is
                    // then re-queried so the grid shows the new prices. An empty result changes
                    // nothing and shows no message.
                    if (dtPrice != null && dtPrice.Rows.Count > 0)
                    {
                        RetailGlobal.Bll.BranchPriceValidateVerify(dtPrice);

                        //用查询条件再查询一次，这样界面价格才能更新
                        SearchData(txtSearchKey.Text.Trim());

                        labUpdatePrice.Text = "再次更新价格(F9)";//文字不影响查询
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, RetailGlobal.AppTitle);
                }
                finally
                {
                    Enabled = true;
                }
            }
            else
            {
                MessageBox.Show("商品列表为空，请先查询商品信息，然后才能更新价格！", RetailGlobal.AppTitle);
            }
        }

        private void FrmItemStockQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this handler sees keys before the focused grid or text box
            // does. F5 here therefore searches whatever control has focus.
            if (e.KeyCode == Keys.F5)
            {
                btnSerch_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Setting DialogResult on a modal form closes it. The grid and box handlers also
                // call Close on Escape.
                this.DialogResult = DialogResult.Cancel;
            }
            else if (e.KeyCode == Keys.F1)
            {
                txtSearchKey.Focus();
            }
            else if (e.KeyCode == Keys.F2)
            {
                this.cbNolike.Checked = !this.cbNolike.Checked;
            }
            else if (e.KeyCode == Keys.F3)
            {
                this.ckBoxItemName.Checked = !this.ckBoxItemName.Checked;
            }
            else if (e.KeyCode == Keys.F6)
            {
                btnOK_Click(null, null);//确认
            }
            else if (e.KeyCode == Keys.F9)
            {
                labUpdatePrice_Click(null, null);//即时更新价格
            }
            else if (e.KeyCode == Keys.F10)
            {
                btnKeyPad_Click(null, null);//弹出屏幕键盘
            }
        }

        private void FrmItemStockQuery_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
                _frmMask.Close();
        }
        #region 弹出屏幕键盘
        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            FrmKeyPad frmKeyPad = new FrmKeyPad();
            frmKeyPad.ShowDialog();

            // On OK, the keypad's cardNo replaces the search key and a search runs immediately.
            if (frmKeyPad.DialogResult == DialogResult.OK)
            {
                txtSearchKey.Text = frmKeyPad.cardNo;
                btnSerch_Click(null, null); //查询
            }
        }
        #endregion

        private void cbNolike_CheckedChanged(object sender, EventArgs e)
        {
            // When ItemSearchPrice is on, toggling exact search switches the placeholder to or
            // from the wording that mentions price, overwriting whatever is in the box. When
            // ItemSearchPrice is off, the box and TxtTitle are left unchanged.
            if (cbNolike.Checked)
            {
                if (RetailGlobal.ItemSearchPrice)
                {
                    TxtTitle = "可输入货号、助记码、自编码、商品名、类别编码、品牌编码关键字和售价进行查询";
                    txtSearchKey.Text = TxtTitle;
                }
            }
            else
            {
                if (RetailGlobal.ItemSearchPrice)
                {
                    TxtTitle = "可输入货号、助记码、自编码、商品名、类别编码、品牌编码关键字进行查询";
                    txtSearchKey.Text = TxtTitle;
                }
            }
        }
    }
}
