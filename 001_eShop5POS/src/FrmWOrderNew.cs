/*
 * Lists online orders for the POS, lets the cashier arrange their delivery or print a delivery
 * slip, and turns a chosen order into sale lines for the caller to settle. Load checks the server,
 * sets the date range and runs a search. A search builds an SQL WHERE fragment, and
 * BindWOrderMaster loads flat per-line rows into _dt, shows one row per order on the left and
 * binds the first order's lines on the right. Confirming copies the order header into private
 * fields and checks each line's item, batch, stock and mix rules before setting DialogResult OK,
 * so the caller reads the read-only properties only after OK. The delivery buttons re-read the
 * order through OnValicateDetails before opening the express or DaDa dialogs or posting to the
 * aggregated-delivery endpoint.
 */
namespace eShop5POS
{
    using eShop5POS.MODEL.WOrder;
    using eShop5POS.WebServicePosInfo;
    using EVMETOR.MODEL;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using PrintString = eShop5POS.Gfunc.PrintString;

    public class FrmWOrderNew : FrmBase
    {
        /// <summary>
        /// Flat result of GetWOrderNewByWhere, one row per order line with the order's header
        /// columns repeated on each row. The master grid shows a distinct projection of it, and
        /// BindWOrderDetail, btnOK_Click and btnSend_Click select rows from it by sheet_no, so it
        /// holds whatever the last search returned until the next search.
        /// </summary>
        private DataTable _dt;
        /// <summary>
        /// Set by btnOK_Click to true when paystatus is "1" and false when it is "0". Any other
        /// paystatus leaves the value from an earlier confirm.
        /// </summary>
        private bool _isPayed;
        /// <summary>
        /// True when the confirmed order's deal_type is "1". It is reset to false at the start of
        /// each confirm.
        /// </summary>
        private bool _isSendToHome;
        /// <summary>
        /// residual_amt of the confirmed order, parsed with SIString.TryDec and exposed as
        /// WResidualAmt.
        /// </summary>
        private decimal _wResidualAmt;
        /// <summary>
        /// Sum of sale_money over the confirmed order's lines, added up only when pay_type is "1"
        /// or "2"; otherwise it stays 0. Example: lines of 12.50 and 7.50 with pay_type "2" give
        /// 20.00.
        /// </summary>
        private decimal _orderAmt;
        /// <summary>
        /// Sale lines built by btnOK_Click and handed to the caller through lstSaleFlow. A fresh
        /// list is created on every confirm and every print. An abort part-way through a confirm
        /// leaves the lines added so far, except the mixed-item checks, which clear the list.
        /// </summary>
        private List<t_rm_saleflow> _lstSaleFlow;
        private bool IsPrintSend;
        /// <summary>
        /// Closed in FormClosing when it is not null.
        /// </summary>
        private FrmMask _frmMask;
        private IContainer components;
        private MyDataGridView dgvOrderMaster;
        private RadioButton rabAll;
        private RadioButton rabLocal;
        private BindingSource bindingSource1;
        private DateTimePicker dtpTo;
        private Label lbTo;
        private DataGridViewTextBoxColumn 品名;
        private DataGridViewTextBoxColumn 货号;
        private MyDataGridView dgvOrderDetail;
        private DataGridViewTextBoxColumn 数量;
        private DataGridViewTextBoxColumn 售价;
        private ButtonEx btnOK;
        private DateTimePicker dtpFrom;
        private Label lbFrom;
        private ButtonEx btnSerch;
        private TextBoxEx txtSearchKey;
        private Label label2;
        private ButtonEx btnCancel;
        private Label label3;
        private Panel panel1;
        private RadioButton radMethodSHSM;
        private RadioButton radMethodDDZT;
        private RadioButton radMethodAll;
        private Label label4;
        private PanelEx panelEx1;
        private Panel panel2;
        private ButtonEx btnSend;
        private Panel panel3;
        private LabelTitle labelTitle1;
        private Label label1;
        private Label label5;
        private ButtonEx btnExpress;
        private ButtonEx btnDaDa;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private ButtonEx btnRef;
        /// <summary>
        /// Index of the master row whose lines are bound in the detail grid. Starting at -1 makes
        /// the first selection always bind.
        /// </summary>
        private int _selectIndex = -1;
        /// <summary>
        /// Salesman code and name for the whole order, taken from the salesman dialog or from the
        /// first sale line's sale_man.
        /// </summary>
        private string _saleMan = string.Empty;
        private string _saleName = string.Empty;
        /// <summary>
        /// sheet_no of the order last confirmed or printed. PrintWOrder reads it for the slip
        /// header, so callers must set it before printing.
        /// </summary>
        private string _oldFlowNo = "";
        private string _oldCustName = "";
        private string _oldCustTel = "";
        /// <summary>
        /// pay_type of the confirmed order. The same column decides _operType and whether _orderAmt
        /// is added up.
        /// </summary>
        private string _payType = "";
        private string _wCardID = "";
        private string _wCardNO = "";
        private string _wVipName = "";
        private string _wOrderTel = "";
        private string _wOrderMan = "";
        private string _wAddress = "";
        private string _wMemo = "";
        private string _wDealTime = "";
        /// <summary>
        /// "SAV" by default and reset to it on each confirm. It becomes "WZF" when pay_type is "2".
        /// </summary>
        private string _operType = "SAV";
        /// <summary>
        /// Exposed through order_status. This class never changes it.
        /// </summary>
        private string _order_status = "2";
        /// <summary>
        /// Placeholder text for the search box, shown in silver. btnSerch_Click adds the
        /// order-number and phone filter only when the box text differs from it.
        /// </summary>
        private string TxtTitle = "";

        public FrmWOrderNew()
        {
            this.InitializeComponent();
        }

        public FrmWOrderNew(DateTime dtStart, DateTime dtEnd)
        {
            this.InitializeComponent();
            // Binds the current branch's orders between the pickers' dates, each widened to a
            // whole day (00:00:00 to 23:59:59). Load later resets the pickers to the current month
            // and searches again.
            this.BindWOrderMaster(RetailGlobal.BranchNo, string.Format(" and A.oper_date between '{0}' and '{1}'", this.dtpFrom.Value.Year.ToString("00") + "-" + this.dtpFrom.Value.Month.ToString("00") + "-" + this.dtpFrom.Value.Day.ToString("00") + " 00:00:00", this.dtpTo.Value.Year.ToString("00") + "-" + this.dtpTo.Value.Month.ToString("00") + "-" + this.dtpTo.Value.Day.ToString("00") + " 23:59:59"));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A Cancel result tells the caller that no order was chosen for settlement.
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Opens the express-delivery dialog for the selected order, prefilled with any delivery
        /// already recorded on it. Orders with deal_type 0 are refused. Orders already sent through
        /// DaDa (type 3) go to the DaDa handler instead.
        /// </summary>
        private void btnExpress_Click(object sender, EventArgs e)
        {
            DataTable dt;
            // Works on rows re-read from the database rather than on _dt, so a delivery recorded
            // since the last search is seen.
            if (this.OnValicateDetails(out dt))
            {
                bool flag = false;
                // Every field is read from the first returned row. The delivery columns are
                // assumed to repeat on every line of the order.
                string orderno = SIString.TryStr(dt.Rows[0]["sheet_no"]);
                int delivery_type = SIString.TryInt(dt.Rows[0]["delivery_type"], 0);
                string other_express_no = SIString.TryStr(dt.Rows[0]["other_express_no"]);
                string express_company = SIString.TryStr(dt.Rows[0]["express_company"]);
                string other_express_company_name = SIString.TryStr(dt.Rows[0]["other_express_company_name"]);
                string delivery_man = SIString.TryStr(dt.Rows[0]["delivery_man"]);
                string delivery_man_name = SIString.TryStr(dt.Rows[0]["delivery_man_name"]);
                int deal_type = SIString.TryInt(dt.Rows[0]["deal_type"], 0);
                // The message treats deal_type 0 as an in-store pickup order that needs no
                // delivery.
                if (deal_type == 0)
                {
                    MessageBox.Show("此[" + orderno + "]微订单为门店自提单据，不需要配送！", RetailGlobal.AppTitle);
                }
                else
                {
                    UpdateOrderDeliverParam param = new UpdateOrderDeliverParam();
                    param.orderno = orderno;
                    // A positive delivery_type means a delivery is already recorded. flag = true
                    // tells FrmWOrderExpress to show that existing delivery. Type 1 carries a
                    // numeric express company id and type 2 a numeric delivery-man id. A value
                    // that fails long.TryParse leaves that field null.
                    if (delivery_type > 0)
                    {
                        flag = true;
                        param.delivery_type = delivery_type;
                        param.other_express_no = other_express_no;
                        long xpcompany = 0L;
                        long psuser = 0L;
                        if ((delivery_type == 1) && long.TryParse(express_company, out xpcompany))
                        {
                            param.express_company = new long?(xpcompany);
                            param.other_express_company_name = other_express_company_name;
                        }
                        else if ((delivery_type == 2) && long.TryParse(delivery_man, out psuser))
                        {
                            param.delivery_man = new long?(psuser);
                            param.delivery_man_name = delivery_man_name;
                        }
                        // Type 3 is passed to btnDaDa_Click, which opens the DaDa dialog for type
                        // 3, so the two handlers do not bounce back and forth. Types 4 and above
                        // fall through and open the express dialog with only delivery_type and
                        // other_express_no filled.
                        if (delivery_type == 3)
                        {
                            MessageBox.Show("此[" + orderno + "]微订单已经由达达配送，不能多次配送！", RetailGlobal.AppTitle);
                            this.btnDaDa_Click(sender, e);
                            return;
                        }
                    }
                    // Also reached when nothing is recorded yet (delivery_type 0 or below). In
                    // that case flag is false and the parameters hold only orderno.
                    new FrmWOrderExpress(param, flag).ShowDialog();
                }
            }
        }

        /// <summary>
        /// Shared guard for the delivery buttons. It returns true with dt holding fresh rows for
        /// the current master row. Otherwise it shows a message and returns false, and dt is an
        /// empty table.
        /// </summary>
        private bool OnValicateDetails(out DataTable dt)
        {
            dt = new DataTable();
            if ((this.dgvOrderMaster == null) || (this.dgvOrderMaster.Rows.Count == 0))
            {
                MessageBox.Show("没有需处理的微订单！", RetailGlobal.AppTitle);
                return false;
            }
            // CurrentRow is read directly. Callers reach this only after the Rows.Count check
            // above has passed.
            int rowInx = this.dgvOrderMaster.CurrentRow.Index;
            if (rowInx < 0)
            {
                MessageBox.Show("请先选择对应的微订单！", RetailGlobal.AppTitle);
                return false;
            }
            string sheetNo = string.Empty;
            sheetNo = this.dgvOrderMaster.Rows[rowInx].Cells[0].Value.ToString();
            // An empty branch number is the same value the all-stores search option passes. The
            // quotes in sheetNo are doubled before it is placed in the SQL literal.
            dt = RetailGlobal.Bll.GetWOrderNewByWhere("", "and A.sheet_no='" + sheetNo.Replace("'", "''") + "'");
            // No row means the order no longer matches the query. The message says it was already
            // handled on another POS or store and asks the user to search again.
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("此[" + sheetNo + "]微订单已在其它POS机或门店处理完成，请点击查询后重新选择要处理的订单！", RetailGlobal.AppTitle);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Records a delivery on the server. A false result shows the server's message. An
        /// exception is logged with its full text, shown with its message only, and returns false,
        /// so callers only need to check the bool.
        /// </summary>
        public bool UpdateOrderDeliver(UpdateOrderDeliverDTO orderDeliver)
        {
            string msg = string.Empty;
            bool bOk = false;
            try
            {
                // msg is filled by the server call and is shown only when the call reports
                // failure.
                bOk = RetailGlobal.ServerBll.UpdateOrderDeliver(orderDeliver, out msg);
                if (!bOk)
                {
                    MessageBox.Show(msg, RetailGlobal.AppTitle);
                }
                return bOk;
            }
            catch (Exception err)
            {
                RetailGlobal.Bll.LogInfo(string.Format("订单[{0}]更新状态时发生异常：{1}!", orderDeliver.orderno, err.ToString()));
                MessageBox.Show(string.Format("订单[{0}]更新状态时发生异常：{1}!", orderDeliver.orderno, err.Message));
                return false;
            }
        }

        /// <summary>
        /// Aggregated-delivery button. With no delivery recorded, it asks for confirmation, pushes
        /// the order through PushCandaoOrder and, on success, records delivery type 4 on the
        /// server. With type 4 already recorded, it queries the delivery status instead. Types 1
        /// and 2 are redirected to the express handler, and type 3 and other types are refused.
        /// </summary>
        private void btnRef_Click(object sender, EventArgs e)
        {
            DataTable dt;
            if (this.OnValicateDetails(out dt))
            {
                CandaoUrlReturn retu;
                // delivery_type, sheet_no and deal_type come from the first re-read row, as in
                // btnExpress_Click.
                int delivery_type = SIString.TryInt(dt.Rows[0]["delivery_type"], 0);
                string orderno = SIString.TryStr(dt.Rows[0]["sheet_no"]);
                int deal_type = SIString.TryInt(dt.Rows[0]["deal_type"], 0);
                if (deal_type == 0)
                {
                    MessageBox.Show("此[" + orderno + "]微订单为门店自提单据，不需要配送！", RetailGlobal.AppTitle);
                }
                else
                {
                    // Every positive type returns inside the switch, so only orders with nothing
                    // recorded reach the push confirmation below.
                    if (delivery_type > 0)
                    {
                        switch (delivery_type)
                        {
                            case 1:
                            case 2:
                                MessageBox.Show(string.Format("此[{0}]微订单已经由快递或配送员配送，不能多次配送！", orderno), RetailGlobal.AppTitle);
                                this.btnExpress_Click(sender, e);
                                return;

                            case 3:
                                MessageBox.Show(string.Format("此[{0}]微订单已经由达达进行配送，不能多次配送！", orderno), RetailGlobal.AppTitle);
                                return;

                            case 4:
                                // A null result means PushCandaoOrderStatus has already logged and
                                // shown the exception, so nothing more is shown here.
                                retu = this.PushCandaoOrderStatus(RetailGlobal.WxShopId, orderno);
                                if (retu != null)
                                {
                                    // "0000" is the only errorCode treated as success. Any other
                                    // code is shown together with errorMessage.
                                    if (retu.errorCode != "0000")
                                    {
                                        MessageBox.Show(string.Format("订单[{2}]已发起配送，查询订单状态失败({0})：{1}！", retu.errorCode, retu.errorMessage, orderno));
                                    }
                                    else if (retu.data == null)
                                    {
                                        MessageBox.Show(string.Format("订单[{0}]已发起配送，无需再次配送!", orderno));
                                    }
                                    else
                                    {
                                        string nowStatus = "";
                                        // Turns driverStatus into a label for the log and the
                                        // message box. A code with no case here, such as 3, leaves
                                        // the label empty.
                                        switch (retu.data.driverStatus)
                                        {
                                            case 1:
                                                nowStatus = "待推送";
                                                break;

                                            case 2:
                                                nowStatus = "待接单";
                                                break;

                                            case 4:
                                                nowStatus = "待转派";
                                                break;

                                            case 5:
                                                nowStatus = "已分配";
                                                break;

                                            case 6:
                                                nowStatus = "已到店";
                                                break;

                                            case 7:
                                                nowStatus = "配送中";
                                                break;

                                            case 8:
                                                nowStatus = "转派中";
                                                break;

                                            case 9:
                                                nowStatus = "门店自送";
                                                break;

                                            case 10:
                                                nowStatus = "已送达";
                                                break;

                                            case 15:
                                                nowStatus = "已取消";
                                                break;

                                            case -1:
                                                nowStatus = "呼叫失败";
                                                break;

                                            case -2:
                                                nowStatus = "配送异常";
                                                break;

                                            case -3:
                                                nowStatus = "取消失败";
                                                break;

                                            case -4:
                                                nowStatus = "分配超时";
                                                break;

                                            case -5:
                                                nowStatus = "取餐超时";
                                                break;

                                            case -100:
                                                nowStatus = "未知状态";
                                                break;
                                        }
                                        // The same text goes to the log and to the screen, so the
                                        // log keeps a record of each status query.
                                        RetailGlobal.Bll.LogInfo(string.Format("订单[{0}]已发起配送，当前配送状态：{1}!", orderno, nowStatus));
                                        MessageBox.Show(string.Format("订单[{0}]已发起配送，当前配送状态：{1}!", orderno, nowStatus));
                                    }
                                }
                                return;

                            default:
                                MessageBox.Show("此[" + orderno + "]微订单已经由其他方式配送，不能多次配送！", RetailGlobal.AppTitle);
                                return;
                        }
                    }
                    // Answering No leaves the order untouched on both sides.
                    if (MessageBox.Show("微订单[" + orderno + "]是否进行聚合配送？", "确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // A null result means the push threw, and PushCandaoOrder has already
                        // logged and shown the error.
                        retu = this.PushCandaoOrder(RetailGlobal.WxShopId, orderno);
                        if (retu != null)
                        {
                            string alertInfo = "";
                            switch (retu.errorCode)
                            {
                                case "0000":
                                    alertInfo = "订单推送成功!";
                                    // Records the push on the server as delivery type 4 with zero
                                    // ids. The next click on this order then takes the type 4
                                    // status-query branch instead of pushing again.
                                    UpdateOrderDeliverDTO o2odeliver = new UpdateOrderDeliverDTO();
                                    o2odeliver.orderno = orderno;
                                    o2odeliver.delivery_type = 4;
                                    o2odeliver.other_express_company_name = "聚合配送";
                                    o2odeliver.express_company = new long?(0L);
                                    o2odeliver.delivery_man = new long?(0L);
                                    o2odeliver.delivery_man_name = "";
                                    // If recording fails, UpdateOrderDeliver has already shown the
                                    // server's message. The method returns before the success
                                    // alert even though the push itself succeeded.
                                    bool bPosOrder = this.UpdateOrderDeliver(o2odeliver);
                                    if (!bPosOrder)
                                    {
                                        return;
                                    }
                                    break;

                                // "0007" is treated as already pushed. Nothing is recorded on the
                                // server in this case.
                                case "0007":
                                    alertInfo = "订单已发起配送，无需再次配送!";
                                    break;

                                default:
                                    alertInfo = string.Format("订单推送失败({0})：{1}！", retu.errorCode, retu.errorMessage);
                                    break;
                            }
                            MessageBox.Show(alertInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints a delivery slip for one order. drs[0] supplies the header fields and is read
        /// without a check, so callers must pass at least one row; the null and length check
        /// further down only guards the item list. _oldFlowNo must already hold the order number.
        /// </summary>
        public void PrintWOrder(DataRow[] drs)
        {
            List<string> printLines = new List<string>();
            // The header lines go into printLines and the item table into listDetail.
            // PrintVipDecAtOnce receives both lists.
            string caption = "==========发货凭证==========";
            string line1 = string.Format("微订单号:{0}", this._oldFlowNo.Trim());
            string line2 = string.Format("客户姓名:{0}", drs[0]["orderman"].ToString().Trim());
            string line3 = string.Format("联系电话:{0}", drs[0]["ordertel"].ToString().Trim());
            string line4 = string.Format("地    址:{0}", drs[0]["send_address"].ToString().Trim());
            string line5 = string.Format("下单日期:{0}", Convert.ToDateTime(drs[0]["oper_date"]).ToString("yyyy-MM-dd  HH:mm:ss"));
            string line6 = "签    收:";
            printLines.Add(caption);
            printLines.Add(line1);
            printLines.Add(line2);
            printLines.Add(line3);
            // The address is wrapped by byte count in Encoding.Default, not by character count,
            // because the printer width RetailGlobal.PrtLen is measured in bytes and a double-byte
            // character takes two.
            int mycount = Encoding.Default.GetByteCount(line4);
            byte[] bytearray = Encoding.Default.GetBytes(line4);
            int PE = RetailGlobal.PrtLen;
            int j = 0;
            // Each pass cuts PrtLen bytes and the header resets PE to the full width for the next
            // pass. Example with PrtLen 32: a 50-byte address gives a 32-byte first line (31 if
            // byte 32 begins a double-byte character) and a last line of the remaining 18 (or 19)
            // bytes.
            for (string str = ""; mycount > PE; PE = RetailGlobal.PrtLen)
            {
                str = Encoding.Default.GetString(bytearray, j, PE);
                // A chunk that ends in the middle of a double-byte character decodes to a trailing
                // '?'. Dropping one byte at a time moves that character to the next line. A real
                // '?' at the end of a chunk is also moved.
                while (str.EndsWith("?"))
                {
                    PE--;
                    str = Encoding.Default.GetString(bytearray, j, PE);
                }
                mycount -= PE;
                j += PE;
                new PrintString(str, RetailGlobal.PrtLen, TextAlign.Left);
                printLines.Add(str);
            }
            // The loop stops once at most PrtLen bytes remain, so this last piece holds between 1
            // and PrtLen bytes and is never empty for the labelled address line.
            string lastLine = Encoding.Default.GetString(bytearray, j, mycount);
            new PrintString(lastLine, RetailGlobal.PrtLen, TextAlign.Left);
            printLines.Add(lastLine);
            printLines.Add(line5);
            printLines.Add(line6);
            // The memo is parsed by SplitMemo, and each entry it returns is printed as a numbered
            // remark line.
            string memo = drs[0]["memo"].ToString().Trim();
            List<string> memoList = this.SplitMemo(memo);
            // i runs from Count to 2*Count-1, so index runs from 0 to Count-1 and num5 from 1 to
            // Count. Example: three memo entries print as remarks 1, 2 and 3 in list order.
            for (int i = memoList.Count; i < (memoList.Count + memoList.Count); i++)
            {
                int num5 = (i + 1) - memoList.Count;
                int index = i - memoList.Count;
                // Each remark is wrapped with the same byte-width rule as the address.
                string memoInfo = string.Format("备注" + num5 + ":{0}", memoList[index]);
                if (memoList[index].Length > 0)
                {
                    mycount = Encoding.Default.GetByteCount(memoInfo);
                    bytearray = Encoding.Default.GetBytes(memoInfo);
                    int length = RetailGlobal.PrtLen;
                    int startIndex = 0;
                    for (string memoPrintText = ""; mycount > length; length = RetailGlobal.PrtLen)
                    {
                        memoPrintText = Encoding.Default.GetString(bytearray, startIndex, length);
                        while (memoPrintText.EndsWith("?"))
                        {
                            length--;
                            memoPrintText = Encoding.Default.GetString(bytearray, startIndex, length);
                        }
                        mycount -= length;
                        startIndex += length;
                        new PrintString(memoPrintText, RetailGlobal.PrtLen, TextAlign.Left);
                        printLines.Add(memoPrintText);
                    }
                    string text = Encoding.Default.GetString(bytearray, startIndex, mycount);
                    new PrintString(text, RetailGlobal.PrtLen, TextAlign.Left);
                    printLines.Add(text);
                }
            }
            List<string> listDetail = new List<string>();
            // The quantity column gets half of the width left after the item-name column. Example:
            // PrtLen 32 and ItemLen 20 give 6 characters, right-aligned.
            int tmpLen = (RetailGlobal.PrtLen - RetailGlobal.ItemLen) / 2;
            listDetail.Add(string.Format("{0}{1}", Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign("数量", tmpLen, TextAlign.Right)));
            // One table row per order line: the item name padded to ItemLen, then the quantity
            // with two decimals.
            if ((drs != null) && (drs.Length > 0))
            {
                foreach (DataRow dr in drs)
                {
                    string item_name = SIString.TryStr(dr["item_name"]);
                    decimal real_qty = SIString.TryDec(dr["real_qty"]);
                    listDetail.Add(string.Format("{0}{1}", Gfunc.PrintStrAlign(item_name, RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign(real_qty.ToString("0.00"), tmpLen, TextAlign.Right)));
                }
            }
            // Open, clear, header, body, send, close must run in this order. ListWinPrtStrClear
            // empties the shared print buffer so an earlier slip's lines are not sent again.
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            Gfunc.ListWinPrtStrClear();
            Gfunc.PrintHeader(string.Empty, false);
            Gfunc.PrintVipDecAtOnce(printLines, listDetail);
            Gfunc.SendToPrint(true);
            RetailGlobal.PosPrinter.ClosePrinter();
        }

        /// <summary>
        /// Shows the quantity and price columns with two decimals. BindWOrderDetail stores every
        /// value as a string, so Convert.ToDecimal parses text here, and the text must be numeric.
        /// </summary>
        private void dgvOrderDetail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                DataGridView gv = (DataGridView) sender;
                // The columns are found by the designer names 数量 and 售价. Renaming those columns
                // changes which cells this handler formats.
                if ((e.ColumnIndex == gv.Columns["数量"].Index) && (e.Value != null))
                {
                    e.Value = Convert.ToDecimal(e.Value).ToString("0.00");
                }
                if ((e.ColumnIndex == gv.Columns["售价"].Index) && (e.Value != null))
                {
                    e.Value = Convert.ToDecimal(e.Value).ToString("0.00");
                }
            }
        }

        private void dgvOrderMaster_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                DataGridView gv = (DataGridView) sender;
            }
        }

        /// <summary>
        /// Reloads _dt for one branch and a WHERE fragment, then rebuilds both grids. A null result
        /// leaves the grids as they were.
        /// </summary>
        private void BindWOrderMaster(string branchNo, string strwhere)
        {
            this._dt = RetailGlobal.Bll.GetWOrderNewByWhere(branchNo, strwhere);
            if (this._dt != null)
            {
                // These names must match the DataPropertyName of the master grid's columns set in
                // InitializeComponent.
                string[] headers = new string[] { "sheet_no", "orderman", "ordertel", "oper_date", "dealtime", "branch_no", "branch_name", "card_id", "send_address", "dealTypeName", "payTypeName", "payStatusName", "memo" };
                // ToTable(true, ...) keeps distinct rows over these columns, so each order
                // collapses to one row as long as its lines agree on all of them.
                DataTable dtMaster = this._dt.DefaultView.ToTable(true, headers);
                this.dgvOrderMaster.DataSource = dtMaster;
                string sheetNo = "";
                // With no orders, sheetNo stays empty, the detail grid binds with no rows and the
                // delivery buttons are hidden.
                if ((dtMaster != null) && (dtMaster.Rows.Count > 0))
                {
                    sheetNo = dtMaster.Rows[0]["sheet_no"].ToString();
                }
                // Binding the first order here covers the case where SelectionChanged skips a
                // rebind because the new first row has the same index as the old selection.
                this.BindWOrderDetail(sheetNo);
            }
        }

        /// <summary>
        /// Rebuilds the detail grid for one sheet_no from _dt and shows or hides the three delivery
        /// buttons.
        /// </summary>
        private void BindWOrderDetail(string sheet_no)
        {
            bool SelfShop = false;
            DataTable dtDetail = new DataTable();
            string[] headers = new string[] { "item_name", "real_qty", "item_no", "price" };
            foreach (string s in headers)
            {
                dtDetail.Columns.Add(new DataColumn(s));
            }
            // Selects from the cached _dt, so detail rows reflect the last search, not the current
            // database.
            DataRow[] drs = this._dt.Select(string.Format(" sheet_no='{0}' ", sheet_no));
            foreach (DataRow r in drs)
            {
                // Any line with deal_type "1", the value the home-delivery search filter uses,
                // makes the order count as a delivery order.
                if (SIString.TryStr(r["deal_type"], "0") == "1")
                {
                    SelfShop = true;
                }
                DataRow row = dtDetail.NewRow();
                foreach (string s in headers)
                {
                    row[s] = r[s].ToString();
                }
                dtDetail.Rows.Add(row);
            }
            // Showing or hiding the delivery buttons also controls F6 and F7, which
            // FrmWOrderNew_KeyDown only honours when the buttons are visible.
            if (SelfShop)
            {
                this.btnExpress.Visible = true;
                this.btnDaDa.Visible = true;
                this.btnRef.Visible = true;
            }
            else
            {
                this.btnExpress.Visible = false;
                this.btnDaDa.Visible = false;
                this.btnRef.Visible = false;
            }
            this.dgvOrderDetail.DataSource = dtDetail;
        }

        /// <summary>
        /// Converts the selected order into sale lines for the caller and sets DialogResult OK when
        /// every check passes. Each early return leaves DialogResult unset, so the dialog stays
        /// open and the cashier can pick again.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A new list on every attempt, so lines from an earlier aborted attempt are not
            // carried over.
            this._lstSaleFlow = new List<t_rm_saleflow>();
            if ((this.dgvOrderMaster == null) || (this.dgvOrderMaster.Rows.Count == 0))
            {
                MessageBox.Show("没有需处理的微订单！", RetailGlobal.AppTitle);
            }
            else
            {
                // Relies on the master grid having a current row once it has rows.
                int rowInx = this.dgvOrderMaster.CurrentRow.Index;
                if (rowInx < 0)
                {
                    MessageBox.Show("请先选择对应的微订单！", RetailGlobal.AppTitle);
                }
                else
                {
                    // Cells[0] is the sheet_no column, because Column1 is added first in
                    // InitializeComponent.
                    this._oldFlowNo = this.dgvOrderMaster.Rows[rowInx].Cells[0].Value.ToString();
                    this._orderAmt = 0;
                    this._operType = "SAV";
                    this._isSendToHome = false;
                    // All of the order's lines come from the cached _dt. The database is
                    // re-checked only after the lines are built.
                    DataRow[] drs = this._dt.Select(string.Format(" sheet_no='{0}' ", this._oldFlowNo));
                    bool b_order = false;
                    // pay_type "1" or "2" turns on _orderAmt. "2" also sets _operType to "WZF".
                    if ((SIString.TryStr(drs[0]["pay_type"]) == "1") || (SIString.TryStr(drs[0]["pay_type"]) == "2"))
                    {
                        b_order = true;
                        if (SIString.TryStr(drs[0]["pay_type"]) == "2")
                        {
                            this._operType = "WZF";
                        }
                    }
                    // Answering No on either prompt returns without a result. A paystatus other
                    // than "0" or "1" skips both prompts and keeps the previous _isPayed.
                    if (SIString.TryStr(drs[0]["paystatus"]) == "1")
                    {
                        if (MessageBox.Show("此[" + this._oldFlowNo + "]微订单已付款，点击是将自动结算交易，是否继续？", "", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                        this._isPayed = true;
                    }
                    else if (SIString.TryStr(drs[0]["paystatus"]) == "0")
                    {
                        if (MessageBox.Show("此[" + this._oldFlowNo + "]微订单未付款，需进行付款结算，是否继续？", "", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                        this._isPayed = false;
                    }
                    // deal_type "1" marks the order for delivery, matching the home-delivery
                    // search filter.
                    if (SIString.TryStr(drs[0]["deal_type"]) == "1")
                    {
                        this._isSendToHome = true;
                    }
                    this._payType = SIString.TryStr(drs[0]["pay_type"]);
                    this._wCardID = SIString.TryStr(drs[0]["card_id"]);
                    this._wCardNO = SIString.TryStr(drs[0]["card_no"]);
                    this._wVipName = SIString.TryStr(drs[0]["vip_name"]);
                    // residual_amt is read as text and parsed by SIString.TryDec.
                    this._wResidualAmt = SIString.TryDec(drs[0]["residual_amt"].ToString());
                    this._wOrderMan = SIString.TryStr(drs[0]["orderman"]);
                    this._wOrderTel = SIString.TryStr(drs[0]["ordertel"]);
                    this._wAddress = SIString.TryStr(drs[0]["send_address"]);
                    string memoTmp = SIString.TryStr(drs[0]["memo"]);
                    // Keeps only the part after the last '|'. Example: "a|b|c" gives "c", and a
                    // memo with no '|' is kept whole.
                    string[] pmo = memoTmp.Split(new char[] { '|' });
                    if (pmo.Length >= 1)
                    {
                        this._wMemo = (pmo[pmo.Length - 1].ToString() != "") ? pmo[pmo.Length - 1].ToString() : "";
                    }
                    // dealtime must parse as a date. It is reformatted to minutes for the caller.
                    this._wDealTime = Convert.ToDateTime(drs[0]["dealtime"].ToString()).ToString("yyyy-MM-dd HH:mm");
                    foreach (DataRow row in drs)
                    {
                        // Looks up the item's current sale data for this branch. Passing the line
                        // quantity lets the lookup work on the ordered amount.
                        t_rm_saleflow mode_item = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, row["item_no"].ToString(), Convert.ToDecimal(row["real_qty"].ToString()), RetailGlobal.PrtItemName.Equals("4"), RetailGlobal.VipPriceType);
                        // Only the line with item_no "o2oyunfei" may lack a catalog item. Any
                        // other missing item aborts the confirm.
                        if ((row["item_no"].ToString().Trim() != "o2oyunfei") && (mode_item == null))
                        {
                            MessageBox.Show("商品[" + row["item_name"].ToString() + "]不存在或您没有该商品的销售权限,该笔微订单不允许结算");
                            return;
                        }
                        // Amounts, prices and quantities come from the order row. For a line
                        // without a catalog item, combine_sta falls back to item_flag and
                        // source_price to 0.
                        t_rm_saleflow sflow = new t_rm_saleflow {
                            flow_id = Convert.ToInt32(row["flow_id"].ToString()),
                            item_brand = row["item_brand"].ToString(),
                            item_clsno = row["item_clsno"].ToString(),
                            item_flag = row["item_flag"].ToString(),
                            item_name = row["item_name"].ToString(),
                            item_no = row["item_no"].ToString(),
                            item_saleflag = row["sale_flag"].ToString(),
                            combine_sta = (mode_item == null) ? row["item_flag"].ToString() : mode_item.combine_sta,
                            item_subname = row["item_subname"].ToString(),
                            item_subno = row["item_subno"].ToString(),
                            measure_type = row["measure_type"].ToString(),
                            source_price = (mode_item == null) ? SIString.TryDec(0) : SIString.TryDec(mode_item.sale_price),
                            sale_money = Convert.ToDecimal(row["amt"].ToString()),
                            sale_price = Convert.ToDecimal(row["price"].ToString()),
                            sale_qnty = Convert.ToDecimal(row["real_qty"].ToString())
                        };
                        // last_item_name is built by ItemNameFormat from the item number and name.
                        sflow.last_item_name = RetailGlobal.Bll.ItemNameFormat(sflow.item_no, sflow.item_name);
                        sflow.sell_way = 'A';
                        sflow.in_price = Convert.ToDecimal(row["in_price"].ToString());
                        sflow.cost_price = Convert.ToDecimal(row["in_price"].ToString());
                        // The DataRow indexer returns DBNull rather than null for a missing value,
                        // and DBNull formats as an empty string.
                        sflow.sale_man = string.Format("{0}", row["sale_id"] ?? "");
                        // Catalog values replace stock_type, item_stock and combine_sta when the
                        // item exists, so the stock checks below use current item settings.
                        if (mode_item != null)
                        {
                            sflow.stock_type = mode_item.stock_type;
                            sflow.item_stock = mode_item.item_stock;
                            sflow.combine_sta = mode_item.combine_sta;
                        }
                        // Stock type "P" needs a batch. A single batch is verified without a
                        // dialog. Otherwise the cashier picks one, and cancelling aborts the whole
                        // confirm.
                        if (sflow.stock_type == "P")
                        {
                            FrmItemBarCodeSelect barCodeSelect = new FrmItemBarCodeSelect(sflow, PosSaleWay.Sale, this._lstSaleFlow, false);
                            // The batch picker is given the lines built so far, so it can see
                            // batches already used by this order.
                            switch (barCodeSelect.GetBatchCount())
                            {
                                case 1:
                                {
                                    if (!barCodeSelect.OneBatchVerification())
                                    {
                                        return;
                                    }
                                    sflow.item_barcode = barCodeSelect._itemBarCode;
                                    sflow.produce_date = barCodeSelect._produceDate;
                                    sflow.valid_date = barCodeSelect._validDate;
                                    break;
                                }
                                // Covers every batch count other than one, including zero, and
                                // shows the picker dialog.
                                default:
                                {
                                    if (barCodeSelect.ShowDialog() != DialogResult.OK)
                                    {
                                        return;
                                    }
                                    sflow.item_barcode = barCodeSelect._itemBarCode;
                                    sflow.produce_date = barCodeSelect._produceDate;
                                    sflow.valid_date = barCodeSelect._validDate;
                                    break;
                                }
                            }
                        }
                        // The line quantity is checked against stock once the batch is known.
                        if (!this.CheckItemStockQty(sflow.sale_qnty, sflow))
                        {
                            return;
                        }
                        // A combine_sta "A" item sells only if it has component elements and at
                        // least one has a positive item_qty. Either failure clears the list and
                        // aborts.
                        if (!string.IsNullOrEmpty(sflow.combine_sta) && sflow.combine_sta.Equals("A"))
                        {
                            List<MODEL.t_bd_item_element> list = RetailGlobal.Bll.GetItemElements(RetailGlobal.BranchNo, sflow.item_no);
                            if (list.Count <= 0)
                            {
                                MessageBox.Show("商品[" + sflow.item_name + "]为未定义成分商品的混售商品,不能销售！\r\n注：后台的混售商品成分设置模块设置该商品！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this._lstSaleFlow.Clear();
                                return;
                            }
                            // tmpmark stays true when every element has a null or non-positive
                            // item_qty.
                            bool tmpmark = true;
                            foreach (MODEL.t_bd_item_element item in list)
                            {
                                if (item.item_qty != null)
                                {
                                    if (item.item_qty > 0M)
                                    {
                                        tmpmark = false;
                                        break;
                                    }
                                }
                            }
                            if (tmpmark)
                            {
                                MessageBox.Show("商品[" + sflow.item_name + "]为未设置成分商品或成分比例的混售商品,不能销售！\r\n注：请到后台的混售商品成分设置中设置对应的成分商品或成分比例！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this._lstSaleFlow.Clear();
                                return;
                            }
                        }
                        // A line is added only after the item, batch, stock and mix checks have
                        // all passed.
                        this._lstSaleFlow.Add(sflow);
                        // Only orders with pay_type "1" or "2" add up _orderAmt, so for any other
                        // pay_type OrderAmt stays 0.
                        if (b_order)
                        {
                            this._orderAmt += sflow.sale_money;
                        }
                    }
                    // Re-reads the order just before finishing, so an order another POS settled
                    // while the batch and stock dialogs were open is not settled twice. On failure
                    // the built lines remain, but no result is set.
                    DataTable dtTmp = RetailGlobal.Bll.GetWOrderNewByWhere("", "and A.sheet_no='" + this._oldFlowNo.Replace("'", "''") + "'");
                    if (dtTmp.Rows.Count <= 0)
                    {
                        MessageBox.Show("此[" + this._oldFlowNo + "]微订单已在其它POS机或门店处理完成，请点击查询后重新选择要处理的订单！", RetailGlobal.AppTitle);
                    }
                    else if (RetailGlobal.SalesCtrlDB)
                    {
                        FrmInputSaler saler = new FrmInputSaler();
                        if (saler.ShowDialog() == DialogResult.Cancel)
                        {
                            if (this._lstSaleFlow.Count > 0)
                            {
                                this._saleMan = this._lstSaleFlow[0].sale_man;
                            }
                            if (!string.IsNullOrEmpty(this._saleMan))
                            {
                                this._saleName = RetailGlobal.Bll.GetSaleManName(this._saleMan);
                            }
                        }
                        else
                        {
                            // Overwrites every line's sale_id-based salesman with the one chosen.
                            this._lstSaleFlow.ForEach(p => p.sale_man = saler.SaleMan);
                            this._saleMan = saler.SaleMan;
                            this._saleName = saler.SaleName;
                            base.DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        // Without salesman control, the first line's salesman stands for the whole
                        // order, and its name is looked up when the code is not empty.
                        if (this._lstSaleFlow.Count > 0)
                        {
                            this._saleMan = this._lstSaleFlow[0].sale_man;
                        }
                        if (!string.IsNullOrEmpty(this._saleMan))
                        {
                            this._saleName = RetailGlobal.Bll.GetSaleManName(this._saleMan);
                        }
                        base.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// Prints the delivery slip for the selected order. It sets _oldFlowNo first because
        /// PrintWOrder reads it, and it leaves lstSaleFlow as an empty list.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            this._lstSaleFlow = new List<t_rm_saleflow>();
            if ((this.dgvOrderMaster == null) || (this.dgvOrderMaster.Rows.Count == 0))
            {
                MessageBox.Show("没有需处理的微订单！", RetailGlobal.AppTitle);
            }
            else
            {
                int rowInx = this.dgvOrderMaster.CurrentRow.Index;
                if (rowInx < 0)
                {
                    MessageBox.Show("请选择一笔订单进行操作！", RetailGlobal.AppTitle);
                }
                else
                {
                    // Cells[0] is sheet_no, as in btnOK_Click.
                    this._oldFlowNo = this.dgvOrderMaster.Rows[rowInx].Cells[0].Value.ToString();
                    DataRow[] drs = this._dt.Select(string.Format(" sheet_no='{0}' ", this._oldFlowNo));
                    this.PrintWOrder(drs);
                }
            }
        }

        /// <summary>
        /// Turns a memo of the form "first||second" into remark entries. Any other number of "||"
        /// parts gives an empty list. The part of second before its last comma is split on '|', the
        /// text after that comma is one entry, and first is split on the full-width comma '，'.
        /// Whitespace-only pieces are dropped.
        /// </summary>
        public List<string> SplitMemo(string memo)
        {
            StringBuilder sb = new StringBuilder();
            List<string> memoLs = new List<string>();
            // Example: "A，B||x|y,z" gives x, y, z, A, B, with the second part's entries first.
            string[] strs = memo.Split(new string[] { "||" }, StringSplitOptions.None);
            if (strs.Length == 2)
            {
                // If the second part has no comma, none of it is used, and only the first part's
                // entries are returned.
                if (strs[1].LastIndexOf(",") >= 0)
                {
                    string tmp = strs[1].Substring(0, strs[1].LastIndexOf(","));
                    string[] strs2 = tmp.Split(new char[] { '|' });
                    foreach (string m in strs2)
                    {
                        if (!string.IsNullOrWhiteSpace(m))
                        {
                            sb.AppendLine(m);
                            memoLs.Add(m);
                        }
                    }
                    // Everything after the last comma becomes a single entry, even if it contains
                    // '|'.
                    string pass = strs[1].Substring(strs[1].LastIndexOf(",") + 1);
                    if (!string.IsNullOrWhiteSpace(pass))
                    {
                        sb.AppendLine(pass);
                        memoLs.Add(pass);
                    }
                }
                foreach (string s in strs[0].Split(new char[] { '，' }))
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        sb.AppendLine(s);
                        memoLs.Add(s);
                    }
                }
            }
            // Only memoLs is returned. The StringBuilder filled alongside it is not returned or
            // read.
            return memoLs;
        }

        /// <summary>
        /// Builds the WHERE fragment from the search box, the pickup/delivery choice and the date
        /// pickers, then reloads the grids. The all-stores option passes an empty branch number.
        /// </summary>
        private void btnSerch_Click(object sender, EventArgs e)
        {
            StringBuilder sbStrWhere = new StringBuilder();
            // The key matches any part of sheet_no or ordertel. Quotes are doubled before the key
            // goes into the LIKE literals.
            if (this.txtSearchKey.Text != this.TxtTitle)
            {
                sbStrWhere.AppendFormat(" and ( A.sheet_no like '%{0}%'", this.txtSearchKey.Text.Replace("'", "''"));
                sbStrWhere.AppendFormat(" or A.ordertel like '%{0}%'", this.txtSearchKey.Text.Replace("'", "''"));
                sbStrWhere.AppendFormat(" )", new object[0]);
            }
            // The pickup option filters deal_type '0' and the delivery option deal_type '1'. The
            // All option adds no filter.
            if (this.radMethodDDZT.Checked)
            {
                sbStrWhere.Append(" and A.deal_type='0' ");
            }
            else if (this.radMethodSHSM.Checked)
            {
                sbStrWhere.Append(" and A.deal_type='1' ");
            }
            // Built from the pickers' year, month and day, so the time of day on the picker is
            // ignored and the whole end day is included.
            string dateFrom = this.dtpFrom.Value.Year.ToString("00") + "-" + this.dtpFrom.Value.Month.ToString("00") + "-" + this.dtpFrom.Value.Day.ToString("00") + " 00:00:00";
            string dateTo = this.dtpTo.Value.Year.ToString("00") + "-" + this.dtpTo.Value.Month.ToString("00") + "-" + this.dtpTo.Value.Day.ToString("00") + " 23:59:59";
            sbStrWhere.AppendFormat(" and A.oper_date between '{0}' and '{1}'",  dateFrom,  dateTo);
            // The current-store option limits results to RetailGlobal.BranchNo. An empty value is
            // what OnValicateDetails also passes when it reads any branch.
            string branchNo = "";
            if (this.rabLocal.Checked)
            {
                branchNo = RetailGlobal.BranchNo;
            }
            // Focus moves to the grid so Enter or S acts on the result right away.
            this.BindWOrderMaster(branchNo, sbStrWhere.ToString());
            this.dgvOrderMaster.Focus();
        }

        /// <summary>
        /// Rebinds the detail grid only when the current row index changes, which avoids rebuilding
        /// it on repeated selection events for the same row.
        /// </summary>
        private void dgvOrderMaster_SelectionChanged(object sender, EventArgs e)
        {
            if ((this.dgvOrderMaster != null) && (this.dgvOrderMaster.Rows.Count != 0) && this.dgvOrderMaster.CurrentRow != null)   // Mono selects before it sets the current row
            {
                int i_current = this.dgvOrderMaster.CurrentRow.Index;
                // _selectIndex is not reset by a new search. BindWOrderMaster already binds the
                // first row, so a new list whose current row index is unchanged still shows the
                // right lines.
                if (i_current != this._selectIndex)
                {
                    this._selectIndex = i_current;
                    string sheetNo = this.dgvOrderMaster.Rows[i_current].Cells[0].Value.ToString();
                    this.BindWOrderDetail(sheetNo);
                }
            }
        }

        /// <summary>
        /// Grid shortcuts: Enter confirms, Escape cancels and S prints. The form also sees these
        /// keys first because KeyPreview is on.
        /// </summary>
        private void dgvOrderMaster_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so Shift+S or Ctrl+Enter do not match these cases.
            switch (e.KeyData)
            {
                case Keys.Return:
                    this.btnOK_Click(null, null);
                    break;

                case Keys.Escape:
                    base.DialogResult = DialogResult.Cancel;
                    break;

                case Keys.S:
                    this.btnSend_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// Any key turns the text from placeholder silver to black. Escape closes the form. Enter
        /// is left to the form-level handler, which runs the search.
        /// </summary>
        private void txtSearchKey_KeyDown(object sender, KeyEventArgs e)
        {
            this.txtSearchKey.ForeColor = Color.Black;
            switch (e.KeyCode)
            {
                case Keys.Return:
                    break;

                // Close without setting DialogResult. It is the same Escape the form handler maps
                // to Cancel.
                case Keys.Escape:
                    base.Close();
                    break;

                default:
                    this.txtSearchKey.Focus();
                    break;
            }
        }

        /// <summary>
        /// Returns true when the line may be sold against current stock, false after telling the
        /// cashier why not. The stock used is server stock minus local sales not yet uploaded. Any
        /// exception inside returns true, so a failed lookup lets the line through.
        /// </summary>
        private bool CheckItemStockQty(decimal countQty, t_rm_saleflow saleflow)
        {
            string inf = "";
            try
            {
                // With stock checking off, every line passes.
                if (!RetailGlobal.ChkStockQty)
                {
                    return true;
                }
                // bComb4 is true when the item has a master item different from itself. Stock is
                // then read from the master item.
                string master_item_no = RetailGlobal.Bll.GetMasterItemNoForComb4(saleflow.item_no);
                bool bComb4 = master_item_no != saleflow.item_no;
                string cashSaler = RetailGlobal.CashierNo;
                // Only lines whose combine_sta or item_stock is not "0", or whose item has a
                // master item, are checked further. The rest pass.
                if ((!saleflow.combine_sta.Equals("0") || !saleflow.item_stock.Equals("0")) || bComb4)
                {
                    // Stock is checked only when the server answers and either out-of-stock alerts
                    // are on or selling below stock is forbidden. An unreachable server lets the
                    // line pass.
                    if (RetailGlobal.ServerBll.TestConnection() && (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale))
                    {
                        decimal stockQty = 0M;
                        string SupSaleWay = RetailGlobal.ServerBll.GetItemSupSaleWay(RetailGlobal.BranchNo, saleflow.item_no);
                        // Supply ways A, B, E and F with combine_sta 0, 2, 3 or 4 are checked
                        // against the item's own stock. combine_sta containing '1' is checked
                        // against its components below. Other combinations pass.
                        if ((SupSaleWay.IndexOfAny(new char[] { 'A', 'B', 'E', 'F' }) >= 0) && (saleflow.combine_sta.IndexOfAny(new char[] { '0', '2', '3', '4' }) >= 0))
                        {
                            // Batch items ("P") use the stock and unuploaded quantity of the
                            // chosen item_barcode, so the batch must be set before this call.
                            if (saleflow.stock_type == "P")
                            {
                                stockQty = RetailGlobal.ServerBll.GetItemBarcodeStockQty(RetailGlobal.StoreNo, master_item_no, saleflow.item_barcode);
                            }
                            else
                            {
                                stockQty = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, master_item_no);
                            }
                            // Local sales not yet uploaded are subtracted, so sales made on this
                            // POS since the last upload count against the stock.
                            decimal notUpdateQty = 0M;
                            if (saleflow.stock_type == "P")
                            {
                                notUpdateQty = RetailGlobal.Bll.GetUnUploadBarcodeQty(master_item_no, saleflow.item_barcode);
                            }
                            else
                            {
                                notUpdateQty = RetailGlobal.Bll.GetUnUploadQty(master_item_no);
                            }
                            // For a master-item line, the unuploaded master quantity is divided by
                            // main_qty per unit. Example: stock 10, unuploaded 4, main_qty 2 gives
                            // 10 - 2 = 8, so a quantity of 9 is short.
                            if (bComb4)
                            {
                                decimal main_qty = RetailGlobal.Bll.GetMasterItemQtyForComb4(saleflow.item_no);
                                notUpdateQty /= main_qty;
                            }
                            // stockQty is from here on the quantity actually available.
                            stockQty -= notUpdateQty;
                            // With selling below stock forbidden, the line is refused with message
                            // #0020 (positive quantity) or #0019. With it allowed but alerts on,
                            // the cashier must confirm and hold the GMinusSale grant. With it
                            // allowed and alerts off, the line passes.
                            if (countQty > stockQty)
                            {
                                if (!RetailGlobal.IsNonStockSale)
                                {
                                    if (countQty > 0M)
                                    {
                                        inf = string.Format((saleflow.stock_type != "P") ? Language.GetString("#0020") : ("批次号[" + saleflow.item_barcode + "]的" + Language.GetString("#0020")), new object[] { saleflow.item_no, RetailGlobal.StoreNo, stockQty.ToString("0.00"), countQty.ToString("0.00") });
                                        MessageBox.Show(inf, RetailGlobal.AppTitle);
                                    }
                                    else
                                    {
                                        inf = string.Format((saleflow.stock_type != "P") ? Language.GetString("#0019") : ("批次号[" + saleflow.item_barcode + "]的" + Language.GetString("#0019")), saleflow.item_no, RetailGlobal.StoreNo, stockQty.ToString("0.00"));
                                        MessageBox.Show(inf, RetailGlobal.AppTitle);
                                    }
                                    return false;
                                }
                                // Only reached when selling below stock is allowed.
                                if (RetailGlobal.IsNonStockAlert)
                                {
                                    inf = string.Format("请注意：{3}商品[{0}]在[{1}]的库存为：{2}, 已不足销售！",  saleflow.item_no,  RetailGlobal.StoreNo,  stockQty.ToString("0.00"),  (saleflow.stock_type != "P") ? "" : ("批次号[" + saleflow.item_barcode + "]的"));
                                    if (MessageBox.Show(inf, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                                    {
                                        return false;
                                    }
                                    // PosCheckGrant may change cashSaler, and inf carries its
                                    // refusal text for the message below.
                                    if (Gfunc.PosCheckGrant(ref cashSaler, PosGrant.GMinusSale, ref inf))
                                    {
                                        return true;
                                    }
                                    MessageBox.Show(inf, RetailGlobal.AppTitle);
                                    return false;
                                }
                            }
                        }
                        else if (saleflow.combine_sta.IndexOf('1') >= 0)
                        {
                            // Messages for the combination check: one for a refused sale and one
                            // for an alert, each listing every short component.
                            string msg_for_alert = string.Empty;
                            string msg_for_none = string.Empty;
                            decimal daysum = RetailGlobal.ServerBll.GetItemDaysum(RetailGlobal.StoreNo, saleflow.item_no);
                            daysum = countQty;
                            // Each split component must have sale quantity × item_qty in stock,
                            // after local unuploaded sales. Example: selling 2 of an item whose
                            // component needs 3 each requires 6 of that component.
                            List<MODEL.t_bd_item_combsplit> list = RetailGlobal.Bll.GetListCombsplit(saleflow.item_no);
                            foreach (MODEL.t_bd_item_combsplit comsplit in list)
                            {
                                string subitemno = comsplit.item_no;
                                decimal subitemqty = comsplit.item_qty;
                                decimal itemStock = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, subitemno);
                                decimal not_updateQty = RetailGlobal.Bll.GetUnUploadQty(subitemno);
                                itemStock -= not_updateQty;
                                // All short components are collected before deciding, so one
                                // message lists every shortfall.
                                if ((daysum * subitemqty) > itemStock)
                                {
                                    if (!RetailGlobal.IsNonStockSale)
                                    {
                                        if (msg_for_none != string.Empty)
                                        {
                                            msg_for_none = msg_for_none + "[" + subitemno + "]的库存为：" + itemStock.ToString("0.00") + "；";
                                        }
                                        else
                                        {
                                            msg_for_none = msg_for_none + "商品[" + saleflow.item_no + "]的成分商品:[" + subitemno + "]的库存为：" + itemStock.ToString("0.00") + "；";
                                        }
                                    }
                                    if (RetailGlobal.IsNonStockAlert)
                                    {
                                        if (msg_for_alert != string.Empty)
                                        {
                                            msg_for_alert = msg_for_alert + "[" + subitemno + "]的库存为：" + itemStock.ToString("0.00") + "；";
                                        }
                                        else
                                        {
                                            msg_for_alert = msg_for_alert + "商品[" + saleflow.item_no + "]的成分商品:[" + subitemno + "]的库存为：" + itemStock.ToString("0.00") + "；";
                                        }
                                    }
                                }
                            }
                            // Refusal takes precedence over the alert. The OK/Cancel choice here
                            // is ignored, and the line is refused either way.
                            if (!RetailGlobal.IsNonStockSale && (msg_for_none != string.Empty))
                            {
                                msg_for_none = msg_for_none + "库存不足,不允许销售!";
                                MessageBox.Show(msg_for_none, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                                return false;
                            }
                            // An alert needs the cashier's OK and then the GMinusSale grant.
                            // Without any shortfall the method falls through to true.
                            if (RetailGlobal.IsNonStockAlert && (msg_for_alert != string.Empty))
                            {
                                msg_for_alert = msg_for_alert + "库存不足本单销售!";
                                if (MessageBox.Show(msg_for_alert, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                                {
                                    return false;
                                }
                                if (!Gfunc.PosCheckGrant(ref cashSaler, PosGrant.GMinusSale, ref inf))
                                {
                                    return false;
                                }
                                return true;
                            }
                        }
                    }
                }
                return true;
            }
            catch
            {
                return true;
            }
        }

        private void dgvOrderMaster_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.RowIndex > -1) && (e.ColumnIndex > -1))
            {
                string sheetNo = Convert.ToString(this.dgvOrderMaster.Rows[e.RowIndex].Cells["sheet_no"].Value);
                if (!string.IsNullOrEmpty(sheetNo))
                {
                    this.btnOK_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Form-level shortcuts, received before the focused control because KeyPreview is on.
        /// </summary>
        private void FrmWOrderNew_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.F2:
                    this.txtSearchKey.Focus();
                    this.txtSearchKey.SelectAll();
                    break;

                // Toggles the store scope. Setting rabAll as the opposite keeps exactly one option
                // checked.
                case Keys.F3:
                    this.rabLocal.Checked = !this.rabLocal.Checked;
                    this.rabAll.Checked = !this.rabLocal.Checked;
                    break;

                // Cycles the deal-type filter: All, then pickup, then delivery, then All again.
                // The new filter applies on the next search.
                case Keys.F4:
                    if (this.radMethodAll.Checked)
                    {
                        this.radMethodDDZT.Checked = true;
                    }
                    else if (this.radMethodDDZT.Checked)
                    {
                        this.radMethodSHSM.Checked = true;
                    }
                    else
                    {
                        this.radMethodAll.Checked = true;
                    }
                    break;

                // Enter confirms when the grid has focus and marks the key handled. Anywhere else
                // it runs the search and moves focus to the grid.
                case Keys.Return:
                    if (this.dgvOrderMaster.Focused)
                    {
                        this.btnOK_Click(null, null);
                        e.Handled = true;
                    }
                    else
                    {
                        this.btnSerch_Click(null, null);
                        this.dgvOrderMaster.Focus();
                    }
                    break;

                case Keys.Escape:
                    base.DialogResult = DialogResult.Cancel;
                    break;

                // Arrow keys move the grid's selection while focus is in the search fields, then
                // give the grid focus.
                case Keys.Up:
                case Keys.Down:
                    this.GridUpDown(e.KeyData);
                    this.dgvOrderMaster.Focus();
                    break;

                case Keys.F5:
                    this.btnSend_Click(null, null);
                    break;

                // F6 and F7 act only when BindWOrderDetail has shown the delivery buttons for the
                // current order.
                case Keys.F6:
                    if (this.btnDaDa.Visible)
                    {
                        this.btnDaDa_Click(sender, e);
                    }
                    break;

                case Keys.F7:
                    if (this.btnExpress.Visible)
                    {
                        this.btnExpress_Click(sender, e);
                    }
                    break;
            }
        }

        /// <summary>
        /// Moves the master grid's current row up or down one row, keeping the column and stopping
        /// at either end. It runs only when the grid is not focused, since a focused grid handles
        /// arrows itself.
        /// </summary>
        private void GridUpDown(Keys keyData)
        {
            // The not-focused test comes first, and the null and row checks guard the CurrentCell
            // access.
            if (!this.dgvOrderMaster.Focused && (((this.dgvOrderMaster != null) && (this.dgvOrderMaster.Rows.Count > 0)) && (this.dgvOrderMaster.CurrentCell != null)))
            {
                int rowIndex = this.dgvOrderMaster.CurrentCell.RowIndex;
                int colIndex = this.dgvOrderMaster.CurrentCell.ColumnIndex;
                if (keyData == Keys.Up)
                {
                    if (rowIndex > 0)
                    {
                        this.dgvOrderMaster.CurrentCell = this.dgvOrderMaster.Rows[rowIndex - 1].Cells[colIndex];
                    }
                }
                else if ((keyData == Keys.Down) && (rowIndex < (this.dgvOrderMaster.Rows.Count - 1)))
                {
                    this.dgvOrderMaster.CurrentCell = this.dgvOrderMaster.Rows[rowIndex + 1].Cells[colIndex];
                }
                // Called directly so the detail grid follows the move. The index check in
                // SelectionChanged prevents a double rebind.
                this.dgvOrderMaster_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// Without a server connection the form shows message #0111 and closes. Otherwise it resets
        /// the search box and the date range, then searches.
        /// </summary>
        private void FrmWOrderNew_Load(object sender, EventArgs e)
        {
            // TestConnection gates the whole form, because delivery and stock actions need the
            // server.
            if (RetailGlobal.ServerBll.TestConnection())
            {
                this.txtSearchKey.Text = this.TxtTitle;
                this.txtSearchKey.ForeColor = Color.Silver;
                // From the first of this month to now (set as values: Mono's picker parses Text only in its own format).
                this.dtpFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                // The range ends at today, and the search widens the end date to 23:59:59.
                this.dtpTo.Value = DateTime.Now;
                // Runs the same search as the button with the defaults just set.
                this.btnSerch_Click(null, null);
            }
            else
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                base.Close();
            }
        }

        /// <summary>
        /// Every activation, including a return from a child dialog such as the express or DaDa
        /// form, resets the search box to the placeholder and drops any typed key.
        /// </summary>
        private void FrmWOrder_Activated(object sender, EventArgs e)
        {
            this.txtSearchKey.Focus();
            this.txtSearchKey.Text = this.TxtTitle;
            this.txtSearchKey.ForeColor = Color.Silver;
        }

        /// <summary>
        /// Restores the placeholder when the box is left empty, so the search skips the key filter.
        /// </summary>
        private void txtSearchKey_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtSearchKey.Text))
            {
                this.txtSearchKey.Text = this.TxtTitle;
                this.txtSearchKey.ForeColor = Color.Silver;
            }
        }

        /// <summary>
        /// Clicking a placeholder box clears it for typing. A typed key is kept.
        /// </summary>
        private void txtSearchKey_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.txtSearchKey.Text.Equals(this.TxtTitle))
            {
                this.txtSearchKey.Text = string.Empty;
                this.txtSearchKey.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// These getters expose what btnOK_Click filled in. They are meaningful only after the
        /// dialog returns OK.
        /// </summary>
        public string SaleMan
        {
            get
            {
                return this._saleMan;
            }
        }

        public string SaleName
        {
            get
            {
                return this._saleName;
            }
        }

        public string OldFlowNo
        {
            get
            {
                return this._oldFlowNo;
            }
        }

        public string OldCustName
        {
            get
            {
                return this._oldCustName;
            }
        }

        public string OldCustTel
        {
            get
            {
                return this._oldCustTel;
            }
        }

        /// <summary>
        /// False until a confirm reads paystatus "1".
        /// </summary>
        public bool IsPayed
        {
            get
            {
                return this._isPayed;
            }
        }

        public bool IsSendToHome
        {
            get
            {
                return this._isSendToHome;
            }
        }

        public string PayType
        {
            get
            {
                return this._payType;
            }
        }

        public string WCardID
        {
            get
            {
                return this._wCardID;
            }
        }

        public string WCardNO
        {
            get
            {
                return this._wCardNO;
            }
        }

        public string WVipName
        {
            get
            {
                return this._wVipName;
            }
        }

        /// <summary>
        /// Exposes _wResidualAmt, parsed from residual_amt during a confirm.
        /// </summary>
        public decimal WResidualAmt
        {
            get
            {
                return this._wResidualAmt;
            }
        }

        public string WOrderTel
        {
            get
            {
                return this._wOrderTel;
            }
        }

        public string WOrderMan
        {
            get
            {
                return this._wOrderMan;
            }
        }

        public string WAddress
        {
            get
            {
                return this._wAddress;
            }
        }

        public string WMemo
        {
            get
            {
                return this._wMemo;
            }
        }

        public string WDealTime
        {
            get
            {
                return this._wDealTime;
            }
        }

        public string OperType
        {
            get
            {
                return this._operType;
            }
        }

        /// <summary>
        /// 0 unless pay_type was "1" or "2".
        /// </summary>
        public decimal OrderAmt
        {
            get
            {
                return this._orderAmt;
            }
        }

        /// <summary>
        /// Returns the form's list itself, so the caller and the form share the same list object
        /// until the next confirm or print replaces it.
        /// </summary>
        public List<t_rm_saleflow> lstSaleFlow
        {
            get
            {
                return this._lstSaleFlow;
            }
        }

        /// <summary>
        /// Always "2" in this class.
        /// </summary>
        public string order_status
        {
            get
            {
                return this._order_status;
            }
        }

        /// <summary>
        /// Opens the DaDa delivery dialog. Type 3 reopens it for the existing DaDa order. Types 1
        /// and 2 are redirected to the express dialog. Any other recorded type (such as 4, aggregated
        /// delivery) is refused with a warning.
        /// </summary>
        private void btnDaDa_Click(object sender, EventArgs e)
        {
            // Relies on OnValicateDetails for a fresh read of the order.
            DataTable dt;
            if (this.OnValicateDetails(out dt))
            {
                bool flag = false;
                int delivery_type = SIString.TryInt(dt.Rows[0]["delivery_type"], 0);
                string orderno = SIString.TryStr(dt.Rows[0]["sheet_no"]);
                int deal_type = SIString.TryInt(dt.Rows[0]["deal_type"], 0);
                if (deal_type == 0)
                {
                    MessageBox.Show("此[" + orderno + "]微订单为门店自提单据，不需要配送！", RetailGlobal.AppTitle);
                }
                else
                {
                    // flag = true tells FrmWOrderDaDa that a delivery is already recorded.
                    if (delivery_type > 0)
                    {
                        flag = true;
                        switch (delivery_type)
                        {
                            // The DaDa dialog receives the re-read rows, so it can show the
                            // current delivery data.
                            case 3:
                            {
                                FrmWOrderDaDa da = new FrmWOrderDaDa(orderno, dt, flag);
                                da.ShowDialog();
                                return;
                            }
                            case 1:
                            case 2:
                                MessageBox.Show("此[" + orderno + "]微订单已经由快递或配送员配送，不能多次配送！", RetailGlobal.AppTitle);
                                this.btnExpress_Click(sender, e);
                                return;
                        }
                        MessageBox.Show("此[" + orderno + "]微订单已经由其他方式配送，不能多次配送！", RetailGlobal.AppTitle);
                        return;
                    }
                    // Nothing recorded yet (delivery_type 0 or below): the DaDa dialog opens with
                    // flag false for a new delivery.
                    FrmWOrderDaDa wd = new FrmWOrderDaDa(orderno, dt, flag);
                    wd.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Closes the mask form, if one is set, together with this dialog.
        /// </summary>
        private void FrmWOrderNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._frmMask != null)
            {
                this._frmMask.Close();
            }
        }

        /// <summary>
        /// Posts the order to the aggregated-delivery endpoint and returns the parsed reply. Any
        /// exception, such as an HTTP failure or unparsable JSON, is logged in full, shown to the
        /// cashier and turned into null. Callers then treat null as already reported.
        /// </summary>
        public CandaoUrlReturn PushCandaoOrder(string shopId, string orderno)
        {
            string url = string.Empty;
            string exePath = Application.StartupPath + @"\sxebakPOS.ini";
            try
            {
                CandaoUrlReturn myDeserializedClass = new CandaoUrlReturn();
                // The member_code_test flag in sxebakPOS.ini in the startup folder picks the test
                // default. A candao_url set in the init file overrides both defaults.
                if (Gfunc.GetLocalSysParam("weixin", "member_code_test", "false", exePath) == "true")
                {
                    url = string.Format(Gfunc.GetLocalSysParam("pos", "candao_url", "https://teststoreapi.shop.example", RetailGlobal.InitFile) + "/OperAtion/C?Operation=PushCandaoOrder&shopid={0}&orderno={1}&branchno={2}", shopId, orderno, RetailGlobal.BranchNo);
                }
                else
                {
                    url = string.Format(Gfunc.GetLocalSysParam("pos", "candao_url", "https://shopapi.shop.example", RetailGlobal.InitFile) + "/OperAtion/C?Operation=PushCandaoOrder&shopid={0}&orderno={1}&branchno={2}", shopId, orderno, RetailGlobal.BranchNo);
                }
                // The body carries only the order number. The shop, order and branch numbers also
                // go in the query string.
                string jsonStr = "{\"code\":\"" + orderno + "\"}";
                RetailGlobal.Bll.LogInfo(string.Format("推送新订单{0}到聚合配送 开始：url:{1}", orderno, url));
                string json = eShop5POS.Common.HttpHelper.Post(url, jsonStr, null);
                RetailGlobal.Bll.LogInfo(string.Format("推送新订单{0}的聚合配送返回结果：url:{1} data: {2}", new object[] { orderno, url, json }));
                // The raw reply is logged before parsing, so a reply that fails to parse can still
                // be read in the log.
                myDeserializedClass = Newtonsoft.Json.JsonConvert.DeserializeObject<CandaoUrlReturn>(json);
                return myDeserializedClass;
            }
            catch (Exception err)
            {
                // The log gets the full exception and the URL, while the cashier sees only the
                // message.
                RetailGlobal.Bll.LogInfo(string.Format("推送新订单{0}到聚合配送失败：{1} url:{2}", orderno, err.ToString(), url));
                MessageBox.Show(string.Format("推送新订单[{0}]到聚合配送失败:{1}", orderno, err.Message));
                return null;
            }
        }

        /// <summary>
        /// Asks the same endpoint for an order's aggregated-delivery status, with status=0 and
        /// without a branch number. Base URL choice, logging, parsing and null-on-exception follow
        /// PushCandaoOrder.
        /// </summary>
        public CandaoUrlReturn PushCandaoOrderStatus(string shopId, string orderno)
        {
            string url = string.Empty;
            string exePath = Application.StartupPath + @"\sxebakPOS.ini";
            try
            {
                CandaoUrlReturn myDeserializedClass = new CandaoUrlReturn();
                if (Gfunc.GetLocalSysParam("weixin", "member_code_test", "false", exePath) == "true")
                {
                    // Same test-flag and candao_url rule as PushCandaoOrder.
                    url = string.Format(Gfunc.GetLocalSysParam("pos", "candao_url", "https://teststoreapi.shop.example", RetailGlobal.InitFile) + "/OperAtion/C?Operation=PushCandaoOrderStatus&shopid={0}&orderno={1}&status=0", shopId, orderno);
                }
                else
                {
                    url = string.Format(Gfunc.GetLocalSysParam("pos", "candao_url", "https://shopapi.shop.example", RetailGlobal.InitFile) + "/OperAtion/C?Operation=PushCandaoOrderStatus&shopid={0}&orderno={1}&status=0", shopId, orderno);
                }
                string jsonStr = "{\"code\":\"" + orderno + "\"}";
                RetailGlobal.Bll.LogInfo(string.Format("查询订单{0}的聚合配送状态开始：url:{1}", orderno, url));
                string json = eShop5POS.Common.HttpHelper.Post(url, jsonStr, null);
                RetailGlobal.Bll.LogInfo(string.Format("查询订单{0}的聚合配送返回结果：url:{1} data: {2}", new object[] { orderno, url, json }));
                myDeserializedClass = Newtonsoft.Json.JsonConvert.DeserializeObject<CandaoUrlReturn>(json);
                return myDeserializedClass;
            }
            catch (Exception err)
            {
                RetailGlobal.Bll.LogInfo(string.Format("查询订单{0}的聚合配送状态失败：{1} url:{2}", orderno, err.ToString(), url));
                MessageBox.Show(string.Format("查询订单[{0}]的聚合配送状态失败:{1}", orderno, err.Message));
                return null;
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the binding source and the
        /// custom buttons and text box created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The master grid columns bind by DataPropertyName to the names
        /// BindWOrderMaster projects, with sheet_no first so Cells[0] is the order number. The
        /// detail columns named 数量 and 售价 are looked up by dgvOrderDetail_CellFormatting. The DaDa
        /// and express buttons start hidden until BindWOrderDetail shows them. KeyPreview lets
        /// FrmWOrderNew_KeyDown see keys first, and btnCancel is the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.dgvOrderMaster = new MyDataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column12 = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.Column11 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column13 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.rabAll = new RadioButton();
            this.rabLocal = new RadioButton();
            this.bindingSource1 = new BindingSource(this.components);
            this.dtpTo = new DateTimePicker();
            this.lbTo = new Label();
            this.品名 = new DataGridViewTextBoxColumn();
            this.货号 = new DataGridViewTextBoxColumn();
            this.dgvOrderDetail = new MyDataGridView();
            this.数量 = new DataGridViewTextBoxColumn();
            this.售价 = new DataGridViewTextBoxColumn();
            this.btnOK = new ButtonEx(this.components);
            this.dtpFrom = new DateTimePicker();
            this.lbFrom = new Label();
            this.btnSerch = new ButtonEx(this.components);
            this.txtSearchKey = new TextBoxEx(this.components);
            this.label2 = new Label();
            this.btnCancel = new ButtonEx(this.components);
            this.label3 = new Label();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.radMethodSHSM = new RadioButton();
            this.radMethodDDZT = new RadioButton();
            this.radMethodAll = new RadioButton();
            this.label4 = new Label();
            this.panelEx1 = new PanelEx(this.components);
            this.label5 = new Label();
            this.panel2 = new Panel();
            this.btnSend = new ButtonEx(this.components);
            this.panel3 = new Panel();
            this.btnRef = new ButtonEx(this.components);
            this.btnDaDa = new ButtonEx(this.components);
            this.btnExpress = new ButtonEx(this.components);
            this.labelTitle1 = new LabelTitle(this.components);
            ((ISupportInitialize)(this.dgvOrderMaster)).BeginInit();
            ((ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((ISupportInitialize)(this.dgvOrderDetail)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvOrderMaster
            // 
            this.dgvOrderMaster.AllowUserToAddRows = false;
            this.dgvOrderMaster.AllowUserToDeleteRows = false;
            this.dgvOrderMaster.AllowUserToOrderColumns = true;
            this.dgvOrderMaster.AllowUserToResizeRows = false;
            this.dgvOrderMaster.BackgroundColor = Color.White;
            this.dgvOrderMaster.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvOrderMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOrderMaster.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrderMaster.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column12,
            this.Column10,
            this.Column11,
            this.Column5,
            this.Column13,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9});
            this.dgvOrderMaster.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvOrderMaster.Location = new Point(4, 133);
            this.dgvOrderMaster.MultiSelect = false;
            this.dgvOrderMaster.Name = "dgvOrderMaster";
            this.dgvOrderMaster.ReadOnly = true;
            this.dgvOrderMaster.RowHeadersVisible = false;
            this.dgvOrderMaster.RowTemplate.Height = 23;
            this.dgvOrderMaster.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderMaster.Size = new Size(405, 381);
            this.dgvOrderMaster.TabIndex = 10;
            this.dgvOrderMaster.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvOrderMaster_CellFormatting);
            this.dgvOrderMaster.SelectionChanged += new EventHandler(this.dgvOrderMaster_SelectionChanged);
            this.dgvOrderMaster.KeyDown += new KeyEventHandler(this.dgvOrderMaster_KeyDown);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "sheet_no";
            this.Column1.HeaderText = "微订单号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 120;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "orderman";
            this.Column2.HeaderText = "客户姓名";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 80;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "ordertel";
            this.Column3.HeaderText = "客户电话";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 80;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "oper_date";
            this.Column4.HeaderText = "下单时间";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.DataPropertyName = "dealtime";
            this.Column12.HeaderText = "配送/取货时间";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.Width = 130;
            // 
            // Column10
            // 
            this.Column10.DataPropertyName = "branch_no";
            this.Column10.HeaderText = "门店编码";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Width = 80;
            // 
            // Column11
            // 
            this.Column11.DataPropertyName = "branch_name";
            this.Column11.HeaderText = "门店名称";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Width = 130;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "card_id";
            this.Column5.HeaderText = "会员ID";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.DataPropertyName = "memo";
            this.Column13.HeaderText = "备注";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.Width = 180;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "send_address";
            this.Column6.HeaderText = "地址";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 250;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "dealTypeName";
            this.Column7.HeaderText = "取货方式";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "payTypeName";
            this.Column8.HeaderText = "支付方式";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.DataPropertyName = "payStatusName";
            this.Column9.HeaderText = "是否付款";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // rabAll
            // 
            this.rabAll.AutoSize = true;
            this.rabAll.Location = new Point(97, 6);
            this.rabAll.Name = "rabAll";
            this.rabAll.Size = new Size(71, 16);
            this.rabAll.TabIndex = 6;
            this.rabAll.Text = "所有门店";
            this.rabAll.UseVisualStyleBackColor = true;
            // 
            // rabLocal
            // 
            this.rabLocal.AutoSize = true;
            this.rabLocal.Checked = true;
            this.rabLocal.Location = new Point(4, 6);
            this.rabLocal.Name = "rabLocal";
            this.rabLocal.Size = new Size(71, 16);
            this.rabLocal.TabIndex = 5;
            this.rabLocal.TabStop = true;
            this.rabLocal.Text = "当前门店";
            this.rabLocal.UseVisualStyleBackColor = true;
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "yyyy-MM-dd";
            this.dtpTo.Format = DateTimePickerFormat.Custom;
            this.dtpTo.Location = new Point(179, 57);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new Size(89, 21);
            this.dtpTo.TabIndex = 2;
            // 
            // lbTo
            // 
            this.lbTo.AutoSize = true;
            this.lbTo.Location = new Point(161, 62);
            this.lbTo.Name = "lbTo";
            this.lbTo.Size = new Size(17, 12);
            this.lbTo.TabIndex = 35;
            this.lbTo.Text = "至";
            // 
            // 品名
            // 
            this.品名.DataPropertyName = "item_name";
            this.品名.FillWeight = 203.0457F;
            this.品名.HeaderText = "品名";
            this.品名.Name = "品名";
            this.品名.ReadOnly = true;
            this.品名.Width = 120;
            // 
            // 货号
            // 
            this.货号.DataPropertyName = "item_no";
            this.货号.FillWeight = 116.6716F;
            this.货号.HeaderText = "货号";
            this.货号.Name = "货号";
            this.货号.ReadOnly = true;
            this.货号.Width = 109;
            // 
            // dgvOrderDetail
            // 
            this.dgvOrderDetail.AllowUserToAddRows = false;
            this.dgvOrderDetail.AllowUserToDeleteRows = false;
            this.dgvOrderDetail.AllowUserToOrderColumns = true;
            this.dgvOrderDetail.AllowUserToResizeRows = false;
            this.dgvOrderDetail.BackgroundColor = Color.White;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvOrderDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOrderDetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrderDetail.Columns.AddRange(new DataGridViewColumn[] {
            this.货号,
            this.品名,
            this.数量,
            this.售价});
            this.dgvOrderDetail.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvOrderDetail.Location = new Point(415, 133);
            this.dgvOrderDetail.MultiSelect = false;
            this.dgvOrderDetail.Name = "dgvOrderDetail";
            this.dgvOrderDetail.ReadOnly = true;
            this.dgvOrderDetail.RowHeadersVisible = false;
            this.dgvOrderDetail.RowTemplate.Height = 23;
            this.dgvOrderDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderDetail.Size = new Size(374, 381);
            this.dgvOrderDetail.TabIndex = 11;
            this.dgvOrderDetail.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvOrderDetail_CellFormatting);
            // 
            // 数量
            // 
            this.数量.DataPropertyName = "real_qty";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.数量.DefaultCellStyle = dataGridViewCellStyle3;
            this.数量.FillWeight = 43.21155F;
            this.数量.HeaderText = "数量";
            this.数量.Name = "数量";
            this.数量.ReadOnly = true;
            this.数量.Width = 60;
            // 
            // 售价
            // 
            this.售价.DataPropertyName = "price";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.售价.DefaultCellStyle = dataGridViewCellStyle4;
            this.售价.FillWeight = 37.07114F;
            this.售价.HeaderText = "售价";
            this.售价.Name = "售价";
            this.售价.ReadOnly = true;
            this.售价.Width = 80;
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = Color.Transparent;
            this.btnOK.Location = new Point(604, 526);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 44);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确认(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "yyyy-MM-dd";
            this.dtpFrom.Format = DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new Point(67, 57);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new Size(92, 21);
            this.dtpFrom.TabIndex = 1;
            // 
            // lbFrom
            // 
            this.lbFrom.AutoSize = true;
            this.lbFrom.Location = new Point(4, 63);
            this.lbFrom.Name = "lbFrom";
            this.lbFrom.Size = new Size(65, 12);
            this.lbFrom.TabIndex = 33;
            this.lbFrom.Text = "日    期：";
            // 
            // btnSerch
            // 
            this.btnSerch.ForeColor = Color.Transparent;
            this.btnSerch.Location = new Point(699, 55);
            this.btnSerch.Name = "btnSerch";
            this.btnSerch.Size = new Size(76, 28);
            this.btnSerch.TabIndex = 4;
            this.btnSerch.Text = "查询(Enter)";
            this.btnSerch.UseVisualStyleBackColor = true;
            this.btnSerch.Click += new EventHandler(this.btnSerch_Click);
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.ForeColor = SystemColors.WindowText;
            this.txtSearchKey.Location = new Point(388, 57);
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new Size(292, 21);
            this.txtSearchKey.TabIndex = 3;
            this.txtSearchKey.TextMargin = new Padding(0);
            this.txtSearchKey.MouseClick += new MouseEventHandler(this.txtSearchKey_MouseClick);
            this.txtSearchKey.KeyDown += new KeyEventHandler(this.txtSearchKey_KeyDown);
            this.txtSearchKey.Leave += new EventHandler(this.txtSearchKey_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new Point(274, 63);
            this.label2.Name = "label2";
            this.label2.Size = new Size(119, 12);
            this.label2.TabIndex = 29;
            this.label2.Text = "订单号/手机号[F2]：";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.Transparent;
            this.btnCancel.Location = new Point(693, 526);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(81, 44);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(328, 92);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 12);
            this.label3.TabIndex = 41;
            this.label3.Text = "取货方式：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.radMethodSHSM);
            this.panel1.Controls.Add(this.radMethodDDZT);
            this.panel1.Controls.Add(this.radMethodAll);
            this.panel1.Location = new Point(388, 84);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(287, 28);
            this.panel1.TabIndex = 42;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.Gray;
            this.label1.Location = new Point(223, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 25;
            this.label1.Text = "F4切换";
            // 
            // radMethodSHSM
            // 
            this.radMethodSHSM.AutoSize = true;
            this.radMethodSHSM.Location = new Point(137, 6);
            this.radMethodSHSM.Name = "radMethodSHSM";
            this.radMethodSHSM.Size = new Size(71, 16);
            this.radMethodSHSM.TabIndex = 9;
            this.radMethodSHSM.Text = "送货上门";
            this.radMethodSHSM.UseVisualStyleBackColor = true;
            // 
            // radMethodDDZT
            // 
            this.radMethodDDZT.AutoSize = true;
            this.radMethodDDZT.Location = new Point(56, 6);
            this.radMethodDDZT.Name = "radMethodDDZT";
            this.radMethodDDZT.Size = new Size(71, 16);
            this.radMethodDDZT.TabIndex = 8;
            this.radMethodDDZT.Text = "到店自提";
            this.radMethodDDZT.UseVisualStyleBackColor = true;
            // 
            // radMethodAll
            // 
            this.radMethodAll.AutoSize = true;
            this.radMethodAll.Checked = true;
            this.radMethodAll.Location = new Point(3, 6);
            this.radMethodAll.Name = "radMethodAll";
            this.radMethodAll.Size = new Size(47, 16);
            this.radMethodAll.TabIndex = 7;
            this.radMethodAll.TabStop = true;
            this.radMethodAll.Text = "所有";
            this.radMethodAll.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(4, 92);
            this.label4.Name = "label4";
            this.label4.Size = new Size(65, 12);
            this.label4.TabIndex = 43;
            this.label4.Text = "订单范围：";
            // 
            // panelEx1
            // 
            this.panelEx1.BackgroundColor = Color.FromArgb(15, 186, 255);
            this.panelEx1.BorderColor = Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = DockStyle.None;
            this.panelEx1.Controls.Add(this.label5);
            this.panelEx1.Controls.Add(this.rabAll);
            this.panelEx1.Controls.Add(this.rabLocal);
            this.panelEx1.DisplayBorder = DisplayBorder.Hide;
            this.panelEx1.IsFastTot = false;
            this.panelEx1.Location = new Point(63, 84);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.RoundeStyle = RoundStyle.None;
            this.panelEx1.Size = new Size(235, 28);
            this.panelEx1.TabIndex = 44;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = Color.Gray;
            this.label5.Location = new Point(187, 8);
            this.label5.Name = "label5";
            this.label5.Size = new Size(41, 12);
            this.label5.TabIndex = 39;
            this.label5.Text = "F3切换";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel2.BackColor = Color.FromArgb(226, 226, 226);
            this.panel2.Location = new Point(1, 117);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(793, 10);
            this.panel2.TabIndex = 113;
            // 
            // btnSend
            // 
            this.btnSend.ForeColor = Color.Transparent;
            this.btnSend.Location = new Point(21, 526);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(81, 44);
            this.btnSend.TabIndex = 12;
            this.btnSend.Text = "打印(F5)";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.White;
            this.panel3.Controls.Add(this.btnRef);
            this.panel3.Controls.Add(this.btnDaDa);
            this.panel3.Controls.Add(this.btnExpress);
            this.panel3.Controls.Add(this.labelTitle1);
            this.panel3.Controls.Add(this.txtSearchKey);
            this.panel3.Controls.Add(this.btnSend);
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.panelEx1);
            this.panel3.Controls.Add(this.btnSerch);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.dtpFrom);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Controls.Add(this.dgvOrderMaster);
            this.panel3.Controls.Add(this.dgvOrderDetail);
            this.panel3.Controls.Add(this.dtpTo);
            this.panel3.Controls.Add(this.lbFrom);
            this.panel3.Controls.Add(this.lbTo);
            this.panel3.Location = new Point(8, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(794, 583);
            this.panel3.TabIndex = 0;
            // 
            // btnRef
            // 
            this.btnRef.ForeColor = Color.Transparent;
            this.btnRef.Location = new Point(311, 526);
            this.btnRef.Name = "btnRef";
            this.btnRef.Size = new Size(94, 44);
            this.btnRef.TabIndex = 117;
            this.btnRef.Text = "聚合配送";
            this.btnRef.UseVisualStyleBackColor = true;
            this.btnRef.Click += new EventHandler(this.btnRef_Click);
            // 
            // btnDaDa
            // 
            this.btnDaDa.ForeColor = Color.Transparent;
            this.btnDaDa.Location = new Point(413, 526);
            this.btnDaDa.Name = "btnDaDa";
            this.btnDaDa.Size = new Size(94, 44);
            this.btnDaDa.TabIndex = 116;
            this.btnDaDa.Text = "达达配送(F6)";
            this.btnDaDa.UseVisualStyleBackColor = true;
            this.btnDaDa.Visible = false;
            this.btnDaDa.Click += new EventHandler(this.btnDaDa_Click);
            // 
            // btnExpress
            // 
            this.btnExpress.ForeColor = Color.Transparent;
            this.btnExpress.Location = new Point(515, 526);
            this.btnExpress.Name = "btnExpress";
            this.btnExpress.Size = new Size(81, 44);
            this.btnExpress.TabIndex = 13;
            this.btnExpress.Text = "快递(F7)";
            this.btnExpress.UseVisualStyleBackColor = true;
            this.btnExpress.Visible = false;
            this.btnExpress.Click += new EventHandler(this.btnExpress_Click);
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = Color.FromArgb(153, 153, 153);
            this.labelTitle1.BorderStyle = BorderStyle.FixedSingle;
            this.labelTitle1.Dock = DockStyle.Top;
            this.labelTitle1.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = Color.White;
            this.labelTitle1.Location = new Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new Size(794, 50);
            this.labelTitle1.TabIndex = 115;
            this.labelTitle1.Text = "微订单";
            this.labelTitle1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmWOrderNew
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(810, 599);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmWOrderNew";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Activated += new EventHandler(this.FrmWOrder_Activated);
            this.FormClosing += new FormClosingEventHandler(this.FrmWOrderNew_FormClosing);
            this.Load += new EventHandler(this.FrmWOrderNew_Load);
            this.KeyDown += new KeyEventHandler(this.FrmWOrderNew_KeyDown);
            ((ISupportInitialize)(this.dgvOrderMaster)).EndInit();
            ((ISupportInitialize)(this.bindingSource1)).EndInit();
            ((ISupportInitialize)(this.dgvOrderDetail)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
