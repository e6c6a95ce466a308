/*
 * Lets a cashier find a member card and edit the list of stored-value items attached to it. A card
 * is found either by the typed number (GetCardId) or by an IC card reader (CardNoInput). Both
 * paths end in SetVipInfo, which fills the labels, records _cardId and _cardNo, binds the server's
 * item table to dgGoods and enables delete, add and save; CleanDisplay undoes all of that. Delete
 * and add only change the bound DataTable in memory, and btnSave_Click then sends every grid row
 * to the server under _cardId. KeyDown maps function keys straight onto the same handlers the
 * buttons use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public partial class FrmVipValueCard : FrmBase
    {
        /// <summary>
        /// Internal card id of the loaded card. It is set by SetVipInfo and emptied by
        /// CleanDisplay, and btnSave_Click treats an empty value as "no card loaded".
        /// </summary>
        private string _cardId = "";
        /// <summary>
        /// Card face number of the loaded card. It keeps the real value even when the labels show
        /// asterisks.
        /// </summary>
        private string _cardNo = "";
        /// <summary>
        /// Set to false when each lookup starts and to true only after SetVipInfo has loaded a card
        /// completely.
        /// </summary>
        private bool isInit;
        /// <summary>
        /// Closed, with timer1 stopped, when the form closes.
        /// </summary>
        private FrmMask _frmMask;

        public string CardId
        {
            get { return _cardId; }
        }

        public string CardNo
        {
            // Returns the stored face number passed through SIString.ToDBC, not the raw field.
            get { return SIString.ToDBC(_cardNo); }
        }

        public FrmVipValueCard()
        {
            InitializeComponent();
        }

        private void FrmVipValueCard_Load(object sender, EventArgs e)
        {
            // Both buttons start hidden, and the checks below decide which to show: an IC card
            // type alone shows only read-card; an IC card type with BICInput shows read-card and
            // query; any other type shows only query.
            btnQuery.Visible = false;
            btnReadIC.Visible = false;

            if (RetailGlobal.IsVipNoInvisible)
            {
                // Masks the typed member number; SetVipInfo masks the display labels separately.
                tbxVipno.UseSystemPasswordChar = true;
            }


            // Clears the "label10" placeholder text set in the designer and disables the edit
            // buttons until a card is loaded.
            CleanDisplay();
            tbxVipno.Focus();
            btnReadIC.Visible = (RetailGlobal.VipSavCardType == "IC卡");
            if (RetailGlobal.VipSavCardType == "IC卡")
            {
                btnQuery.Visible = false;
            }
            if (RetailGlobal.VipSavCardType == "IC卡" && RetailGlobal.BICInput)
            {
                btnQuery.Visible = true;
            }
            if (RetailGlobal.VipSavCardType != "IC卡")
            {
                btnQuery.Visible = true;
            }
        }

        private void FrmVipValueCard_Activated(object sender, EventArgs e)
        {
        }

        private void FrmVipValueCard_KeyDown(object sender, KeyEventArgs e)
        {
            // The form has KeyPreview set, so these keys reach it before the focused control sees
            // them.
            if (e.KeyCode == Keys.F1)
            {
                // For IC cards F1 starts a card read; otherwise it only moves focus to the number
                // box.
                if (RetailGlobal.VipSavCardType == "IC卡")
                {
                    CardNoInput();
                }
                else
                {
                    tbxVipno.Focus();
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter triggers a lookup only from the number box, so Enter pressed in the grid
                // or on buttons does not.
                if (tbxVipno.Focused)
                {
                    GetCardId(false);
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                GetCardId(false);
            }
            else if (e.KeyCode == Keys.F3)
            {
                // The handlers called here ignore sender and e, so passing null is enough.
                btnDel_Click(null, null);
            }
            else if (e.KeyCode == Keys.F5)
            {
                btnItem_Click(null, null);

            }
            else if (e.KeyCode == Keys.F6)
            {
                btnSave_Click(null, null);
            }
            else if (e.KeyCode == Keys.F10)
            {
                buttonEx1_Click(null, null);
            }
        }

        private void tbxAcc_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void btnReadIC_Click(object sender, EventArgs e)
        {
            CardNoInput();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            GetCardId(false);
        }

        private void Print()
        {
            // Builds the two lines printed on the slip: the converted card number and the
            // displayed member name.
            string cardNo = string.Format("会员编号：{0}  ", CardNo);
            string vipName = string.Format("会员名称：{0} ", vip_name.Text);


            List<string> list = new List<string>();
            list.Add(cardNo);
            list.Add(vipName);
            BalanceBase bdll = BalanceFatory.GetBll(BalanceFatory.Balance);
            // Uses the balance object's own printer only when a printer name is configured and the
            // object reports _isPCBalance; every other case goes through the POS printer.
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bdll != null &&
                bdll._isPCBalance)
            {
                ((IPCPrinterCashDrawerBase) bdll).VipInfoPrint(list);
            }
            else
            {
                // Open, clear buffer, header, lines, send and close must run in this order on the
                // shared POS printer.
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader(string.Empty, false);
                Gfunc.PrintAtOnce(list);
                Gfunc.SendToPrint(true);
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }

        private bool CardNoInput()
        {
            isInit = false;
            string cardId = "";
            // The cashier confirms first; Cancel leaves the current display unchanged.
            if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle,
                MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) ==
                DialogResult.Cancel)
            {
                return false;
            }

            // Device.Null counts as having no reader, just like a null reference.
            if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is Device.Null)
            {
                MessageBox.Show(Language.GetString("#0441"),
                    RetailGlobal.AppTitle);
                return false;
            }

            try
            {
                // Handles pending window messages, such as the closing confirmation box, before
                // the reader call blocks.
                Application.DoEvents();
                cardId = RetailGlobal.CardReadWirter.GetCardId();
            }
            catch (Exception ex)
            {
                // A reader failure is shown and ends the read without touching the display.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return false;
            }

            // A null result is passed on to SetVipInfo, which reports it and clears the display.
            t_rm_vip_info vip = CommonMethod.GetVipInfoOther(cardId, 2, "", false);

            // An item_flag of "0" marks a card without item stored value, and such a card is
            // rejected here.
            if (vip != null && vip.item_flag == "0")
            {
                MessageBox.Show("该卡没有项目储值功能", RetailGlobal.AppTitle);
                CleanDisplay();
                return false;
            }

            SetVipInfo(vip, false);

            return true;
        }

        /// <summary>
        /// 初始会员信息显示
        /// </summary>
        /// <param name="vip"></param>
        /// <param name="isDec"></param>
        private void SetVipInfo(t_rm_vip_info vip, bool isDec)
        {
            // A missing member shows a message and resets the form, so a stale card is never left
            // on screen.
            if (vip == null)
            {
                MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                CleanDisplay();
                return;
            }

            //会员信息
            card_id.Text = vip.card_id;
            card_flowno.Text = vip.card_flowno;

            // The real id and number are saved before any masking, so saving still uses the true
            // values.
            _cardId = vip.card_id;
            _cardNo = vip.card_flowno;

            tbxVipno.Text = vip.card_flowno;

            // When numbers are hidden only the labels show asterisks, and tbxVipno relies on the
            // password char set in Load.
            if (RetailGlobal.IsVipNoInvisible)
            {
                card_id.Text = "*********";
                card_flowno.Text = "*********";
            }

            // card_status is a single char: '1', '2' and '3' have their own text, and any other
            // value shows as normal.
            switch (vip.card_status)
            {
                case '1':
                    card_status.Text = "无效";
                    break;
                case '2':
                    card_status.Text = "挂失";
                    break;
                case '3':
                    card_status.Text = "作废";
                    break;
                default:
                    card_status.Text = "正常";
                    break;
            }

            // Overrides any status text. For example, status '2' with use_num 0 displays the
            // over-use text, not the lost-card text.
            if (vip.use_num <= 0)
                card_status.Text = "超过使用次数";

            vip_name.Text = vip.vip_name.Trim();
            card_type.Text = vip.type_name.Trim();
            // Shows only the date part of the end date, such as 2025-03-01.
            end_date.Text = Convert.ToDateTime(vip.vip_end_date).ToString("yyyy-MM-dd");

            try
            {
                //查询会员项目
                this.showMessage("获取会员礼品信息......");
                // The checkbox decides whether expired items are included. Each lookup replaces
                // the DataSource with a new table, so edits made before it are discarded.
                DataTable dt = RetailGlobal.ServerBll.GetValueTendByVipNo(vip.card_id,chkExpired.Checked);
                dgGoods.DataSource = dt;
            }
            finally
            {
                this.showMessage("获取会员礼品信息结束......");
            }

            // Reached only after the table is bound. If the server call throws, the buttons keep
            // the state they had before.
            btnDel.Enabled = true;
            btnItem.Enabled = true;
            btnSave.Enabled = true;
            isInit = true;
        }

        /// <summary>
        /// 清除显示
        /// </summary>
        private void CleanDisplay()
        {
            //会员信息
            card_id.Text = string.Empty;
            vip_name.Text = string.Empty;
            card_type.Text = string.Empty;
            end_date.Text = string.Empty;
            card_status.Text = string.Empty;
            
            card_flowno.Text = string.Empty;
            tbxVipno.Text = string.Empty;

            _cardId = string.Empty;
            _cardNo = string.Empty;

            //会员商品列表
            DataTable dtGoods = this.dgGoods.DataSource as DataTable;
            // Rows are removed rather than the DataSource being dropped, so once a card has been
            // loaded the grid keeps its bound table.
            if (dtGoods != null)
            {
                // Walks backwards so that removing a row does not shift the index of rows still to
                // be visited.
                for (int i = dtGoods.Rows.Count - 1; i >= 0; i--)
                {
                    dtGoods.Rows.Remove(dtGoods.Rows[i]);
                }
            }

            btnDel.Enabled = false;
            btnItem.Enabled = false;
            btnSave.Enabled = false;

            tbxVipno.Focus();
        }

        /// <summary>
        /// 查询会员信息
        /// </summary>
        private void GetCardId(bool isDec)
        {
            isInit = false;
            // The text is trimmed, so input made only of spaces counts as empty.
            string no = tbxVipno.Text.Trim();
            if (string.IsNullOrEmpty(no))
            {
                MessageBox.Show("请输入会员卡号", RetailGlobal.AppTitle);
                return;
            }

            Boolean vip_is_value = false;
            // The typed text is normalised by CommonMethod.GetCardNo before the server lookup.
            no = CommonMethod.GetCardNo(no);
            try
            {
                this.showMessage("正在查询会员信息......");
                // The arguments 3, "", false and false are passed exactly as written to the list
                // query.
                DataTable dt =
                    RetailGlobal.ServerBll.GetListVipCard(no, 3, "", false,
                        false);

                if (dt != null && dt.Rows.Count > 0)
                {
                    // With several matching cards, IsVipJZFirst lets the card picked by
                    // GetVipInfoByRow win; otherwise the cashier chooses in FrmVipSelect.
                    if (dt.Rows.Count > 1)
                    {
                        t_rm_vip_info vip = CommonMethod.GetVipInfoByRow(no, dt, false, true);

                        if (RetailGlobal.IsVipJZFirst && vip != null)
                        {
                            no = vip.card_id;
                        }
                        else
                        {
                            // vip_is_value is always false at this point.
                            FrmVipSelect frm = new FrmVipSelect(dt, vip_is_value);
                            DialogResult dr = frm.ShowDialog();
                            if (dr == DialogResult.OK)
                            {
                                no = frm.CardNo;
                            }
                            else
                            {
                                // Cancelling the choice returns without clearing, so the
                                // previously loaded card stays on screen.
                                return;
                            }
                        }
                    }
                    else
                    {
                        // With exactly one match, its card_id is used directly.
                        no = dt.Rows[0]["card_id"].ToString();
                    }

                    //绑定会员相关的设置
                    t_rm_vip_info vipInfo = CommonMethod.GetVipInfoByRow(no, dt, true, true);
                    SetVipInfo(vipInfo, isDec);
                }
                else
                {
                    // If the list query found nothing, a second lookup by GetVipInfoOther is tried
                    // before reporting that the card does not exist.
                    t_rm_vip_info vip = CommonMethod.GetVipInfoOther(no, 2, "", true);
                    if (vip != null)
                    {
                        if (vip.item_flag == "0")
                        {
                            MessageBox.Show("该卡没有项目储值功能", RetailGlobal.AppTitle);
                            CleanDisplay();
                            return;
                        }

                        SetVipInfo(vip, isDec);
                        return;
                    }

                    MessageBox.Show("该会员卡不存在或者不是有效的项目储值卡！", RetailGlobal.AppTitle);
                    CleanDisplay();
                    return;
                }
            }
            finally
            {
                // Runs on every exit, including the early returns above.
                this.showMessage("查询会员信息结束......");
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                this.showMessage("正在删除项目......");

                DataTable dt = this.dgGoods.DataSource as DataTable;
                Int32 num = 0;
                // With no row selected nothing is removed, but the finally block still updates the
                // status text.
                if (dgGoods.CurrentRow == null)
                {
                    return;
                }

                // If the item number is empty, num stays 0 and the row is removed without asking
                // the server.
                string item_no = SIString.TryStr(dgGoods.CurrentRow.Cells["item_no"].Value);
                if (!String.IsNullOrEmpty(item_no))
                {
                    // A positive count from the server blocks the delete, for example for a
                    // default item or one with a limited count.
                    num = RetailGlobal.ServerBll.CheckDelTendVip(_cardId, item_no);
                }

                if (num > 0)
                {
                    MessageBox.Show("该项目为默认项目或者限定次数非 0 次，不能删除！", RetailGlobal.AppTitle);
                    return;
                }

                // Removal is local only and takes effect on the server at the next save. The
                // table row is taken from the grid row's bound item, so sorting does not change
                // which row is removed.
                dt.Rows.Remove(((DataRowView) dgGoods.CurrentRow.DataBoundItem).Row);
            }
            finally
            {
                this.showMessage("删除项目结束......");
            }
        }

        /// <summary>
        /// 增加项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItem_Click(object sender, EventArgs e)
        {
            if (!(dgGoods.DataSource is DataTable))
            {
                return;
            }
            FrmItemSelect frm = new FrmItemSelect();
            // The dialog result is not checked; the loop below uses whatever frm.ItemNoList holds
            // afterwards.
            frm.ShowDialog();

            //获取商品信息
            try
            {
                this.showMessage("正在获取项目商品信息......");

                // DataSource is only set in SetVipInfo, and the check above returns before any
                // card has been loaded. The F5 key calls this method directly, even while btnItem
                // is disabled.
                DataTable dt = (DataTable) dgGoods.DataSource;
                // Despite its name, this collects item numbers that are already in the list. For
                // example, "[A1],[B2]," becomes "[A1],[B2]" in the message.
                string card_id = string.Empty;
                foreach (string item_no in frm.ItemNoList)
                {
                    // Single quotes are doubled so an item number cannot break the filter string.
                    var list = RetailGlobal.Bll.GetItemInfoByOne(string.Format(" and A.item_no= '{0}'",
                        item_no.Trim().Replace("'", "''")), 0);

                    if (list.Count > 0)
                    {
                        var item = list[0];
                        // DataTable.Select uses the same quote doubling to find an existing row
                        // with this item number.
                        var find = dt.Select(string.Format("item_no='{0}'", item.item_no.Trim().Replace("'", "''"))).Length > 0;

                        if (find)
                        {
                            card_id += string.Format("[{0}],", item.item_no);
                        }
                        else
                        {
                            //添加行
                            DataRow newrow = dt.NewRow();
                            newrow["item_no"] = item.item_no;
                            newrow["item_name"] = item.item_name;
                            newrow["sale_price"] = item.sale_price;
                            // A new item is valid from the default date's day to the same day two
                            // years later; leave_qty and comments stay empty, and the grid shows
                            // "0" for an empty quantity.
                            newrow["date_begin"] = RetailGlobal.DefDateTime.Date;
                            newrow["date_end"] = RetailGlobal.DefDateTime.AddYears(2).Date;
                            dt.Rows.Add(newrow);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(card_id))
                {
                    MessageBox.Show("列表中已存在下列商品：" + card_id.TrimEnd(','), RetailGlobal.AppTitle);
                }
            }
            finally
            {
                this.showMessage("获取项目商品信息结束......");
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_cardId))
            {
                MessageBox.Show("请输入会员卡号", RetailGlobal.AppTitle);
                return;
            }

            // AllowUserToAddRows is false, so this counts only real item rows and not an empty
            // new-row line.
            if (dgGoods.Rows.Count <= 0)
            {
                MessageBox.Show("不能保存，必须要有项目！", RetailGlobal.AppTitle);
                return;
            }

            List<WebServicePosInfo.t_rm_tend_vip_info> gifs = new List<WebServicePosInfo.t_rm_tend_vip_info>();
            // Every grid row is sent, so the server receives the complete list for the card,
            // including additions, and the rows already removed are simply absent.
            foreach (DataGridViewRow r in dgGoods.Rows)
            {
                WebServicePosInfo.t_rm_tend_vip_info gif = new WebServicePosInfo.t_rm_tend_vip_info();
                gif.card_id = _cardId;
                gif.card_no = _cardNo;
                gif.item_no = SIString.TryStr(r.Cells["item_no"].Value).Trim();
                gif.sale_price = SIString.TryDec(r.Cells["sale_price"].Value, 0);
                gif.comments = SIString.TryStr(r.Cells["comments"].Value).Trim();
                if (!string.IsNullOrEmpty(gif.comments.Trim()))
                {
                    // The limit is on bytes in the system ANSI encoding, not on characters. Under
                    // a double-byte code page such as GBK, 21 Chinese characters make 42 bytes and
                    // are rejected.
                    byte[] text = Encoding.Default.GetBytes(gif.comments);
                    if (text.Length > 40)
                    {
                        MessageBox.Show(gif.item_no + "项目输入的备注超过长度限制，请重新输入！", RetailGlobal.AppTitle);
                        // The first row that is too long stops the save before anything is sent.
                        return;
                    }
                }

                // The flag and all limit and quantity fields are sent as zero for every row.
                gif.com_flag = "0";
                gif.limit_qty = 0;
                gif.real_qty = 0;
                gif.limit_amt = 0;
                // Empty or unparsable dates fall back to RetailGlobal.DefDateTime.
                gif.begin_date = SIString.TryDateTime(r.Cells["date_begin"].Value, RetailGlobal.DefDateTime);
                gif.end_date = SIString.TryDateTime(r.Cells["date_end"].Value, RetailGlobal.DefDateTime);
                gifs.Add(gif);
            }

            int rev = -1;
            try
            {
                this.showMessage("提交会员项目信息......");
                // rev stays -1 if nothing is returned, and any negative value is reported as
                // failure.
                rev = RetailGlobal.ServerBll.UpTendVipInfo(_cardId, gifs);
            }
            finally
            {
                this.showMessage("提交会员项目信息结束......");
            }

            if (rev < 0)
            {
                MessageBox.Show("保存失败！", RetailGlobal.AppTitle);
            }
            else
            {
                MessageBox.Show("保存成功！", RetailGlobal.AppTitle);
            }
        }

        private void dgGoods_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        private void dgGoods_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgGoods_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgGoods_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only the two date columns are checked; the other columns are either read-only or
            // free text.
            if (dgGoods.Columns[e.ColumnIndex].Name == "date_begin" || dgGoods.Columns[e.ColumnIndex].Name == "date_end")
            {
                DateTime d;
                // Empty text also fails the parse, so a date cell cannot be cleared. Setting
                // Cancel keeps the user in the cell.
                if (!DateTime.TryParse(e.FormattedValue.ToString(), out d))
                {
                    MessageBox.Show(Language.GetString("#0526"), RetailGlobal.AppTitle);
                    dgGoods.Rows[e.RowIndex].ErrorText = Language.GetString("#0526");
                    e.Cancel = true;
                }
            }
        }

        private void showMessage(string message)
        {
            // Pads the text to 36 characters so the status label keeps a steady width as the
            // message changes.
            labInfo.Text =  SIString.TryStr(message).PadRight(36);
        }

        private void FrmVipValueCard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops timer1 before closing the mask form.
            if (_frmMask != null)
            {
                timer1.Enabled = false;
                _frmMask.Close();
            }
        }

        private void FrmVipValueCard_Shown(object sender, EventArgs e)
        {
            //适应900宽度屏幕，同时使界面水平居中
            if (Screen.PrimaryScreen.Bounds.Width < 894)
            {
                // From the designer width of 919 this gives 819. The title becomes 803, the group
                // box 785, and the panel and grid 783 each.
                Width -= 100;
                labelTitle1.Width = Width-16;
                groupBox1.Width = Width-34;
                panel1.Width = Width-36;
                dgGoods.Width = Width-36;
                // Right-aligns Cancel to the grid. With the grid at left 14 its right edge is 797,
                // so the 92-wide button moves to left 705.
                btnCancel.Left = dgGoods.Right-btnCancel.Width;
                tbxVipno.Width -= 100;
                // The query and read-card buttons move left by the same 100 pixels the number box
                // shrank.
                btnQuery.Left -= 100;
                btnReadIC.Left -= 100;
                CenterToScreen();
            }
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            FrmKeyBoard frm=new FrmKeyBoard();
            frm.ShowDialog();
            // Only an OK result copies the keyboard's card number into the box and runs the same
            // lookup as the query button.
            if (frm.DialogResult == DialogResult.OK)
            {
                tbxVipno.Text = frm.cardNo;
                btnQuery_Click(null,null);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // While keyboard entry of member numbers is off, each tick clears anything typed into
            // the focused number box.
            if (!RetailGlobal.IsVipKeyInput && tbxVipno.Focused)
            {
                tbxVipno.Text = "";
            }
        }

    }
}
