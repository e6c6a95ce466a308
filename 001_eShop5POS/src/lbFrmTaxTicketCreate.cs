/*
 * Collects buyer, seller and signer details for a tax invoice, checks them, asks the TaxTicketBll
 * layer to issue it, then shows the issued and next ticket numbers and prints. The constructor
 * pre-fills the tax rate and the payer, checker and seller fields from server settings, and the
 * Load handler fills the ticket-type list. btnCreate_Click does the general checks, calls
 * CheckSpecialTicketSet for stricter rules, then builds the Ticket and RptTaxTicketMasterDTO it
 * passes to the issue call. After a successful issue, ResetFrm clears only the per-sale fields, so
 * the seller, payer and checker values carry over to the next invoice.
 */
using eShop5POS.BLL;
using eShop5POS.Common;
using eShop5POS.MODEL;
using eShop5POS.MODEL.TaxTicket;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class lbFrmTaxTicketCreate : FrmBase
    {
        /// <summary>
        /// Closed in the FormClosing handler when it is set.
        /// </summary>
        FrmMask _frmMask;

        public lbFrmTaxTicketCreate()
        {
            InitializeComponent();

            try
            {
                // If fetching the settings throws, the error is only logged and the form opens
                // with blank seller fields and no tax rate selected, which the create checks then
                // reject.
                WebServicePosInfo.TaxTicketSetDTO dto = RetailGlobal.ServerBll.GetTaxTicketSet();
                InitTaxTicketSet(dto);
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.Message, "TaxTicket");
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clears the buyer, payee, memo and flow-number fields; payer, checker and seller
            // values stay on the instance.
            ResetFrm();
            this.Close();
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            try
            {
                TaxTicketBll bll = new TaxTicketBll();

                // The offline check runs before any field check, so no field message appears while
                // disconnected.
                if (!RetailGlobal.IsConnectonServer)
                {
                    MessageBox.Show("断网状态,操作不可行", RetailGlobal.AppTitle);
                    return;
                }

                // SelectedItem is null until a rate is chosen, so this check must come before the
                // ToString call on the next lines.
                if (cbxTax.SelectedItem == null || string.IsNullOrEmpty(cbxTax.SelectedItem.ToString()))
                {
                    MessageBox.Show("请填写发票税率", RetailGlobal.AppTitle);
                    return;
                }

                string flowNo = txtFlowNo.Text.Trim();
                string taxRate = cbxTax.SelectedItem.ToString();

                string buyer = txtBuyer.Text.Trim();
                string buyerCode = txtBuyerCode.Text.Trim();
                string buyerBank = txtBuyerBank.Text.Trim();
                string buyerAccount = txtBuyerAccount.Text.Trim();
                string buyerAddr = txtBuyerAddr.Text.Trim();
                string buyerPhone = txtBuyerPhone.Text.Trim();

                string payeeName = txtPayee.Text.Trim();
                string payerName = txtPayer.Text.Trim();
                string checkerName = txtChecker.Text.Trim();

                string salerBank = txtSalerBank.Text.Trim();
                string salerAcount = txtSalerAccount.Text.Trim();
                string salerAddr = txtSalerAddr.Text.Trim();
                string salerPhone = txtSalerPhone.Text.Trim();

                string memo = txtMemo.Text.Trim();

                // SelectedValue comes from the "id" column set in InitCmbTicket, so it is "41" or
                // "0" as text; an empty value falls back to "41". Choosing the special invoice row
                // gives "0", which turns on the extra checks in CheckSpecialTicketSet.
                string ticketType = (string.IsNullOrEmpty(cmbTicketType.SelectedValue.ToString()) ? "41" : cmbTicketType.SelectedValue.ToString().Trim());

                if (string.IsNullOrEmpty(flowNo))
                {
                    MessageBox.Show("请填写单据号", RetailGlobal.AppTitle);
                    return;
                }

                if (string.IsNullOrEmpty(buyer))
                {
                    MessageBox.Show("请填写购方", RetailGlobal.AppTitle);
                    return;
                }

                if (string.IsNullOrEmpty(taxRate))
                {
                    MessageBox.Show("请填写发票税率", RetailGlobal.AppTitle);
                    return;
                }

                if (taxRate.Length > 2)
                {
                    MessageBox.Show("税率不能超过两位长度", RetailGlobal.AppTitle);
                    return;
                }

                // The accepted set matches the cbxTax items in the designer; for example "13"
                // passes and becomes fpsl 13 below.
                if (taxRate != "0" && taxRate!="3" && taxRate !="4"&& taxRate!="5" && taxRate !="6" && taxRate!="10" && taxRate!="13"&& taxRate!="16")
                {
                    MessageBox.Show("税率合法数据【0,3,4,5,6,10,13,16】", RetailGlobal.AppTitle);
                    return;
                }

                // Shows its own message on failure, so only return here.
                if (!CheckSpecialTicketSet(ticketType))
                {
                    return;
                }
                // Bank and account, and address and phone, are joined with one space; bank "X"
                // with an empty account gives "X ". The values are already trimmed strings, so the
                // null fallbacks never change them.
                Ticket ticket = new Ticket
                {
                    djhm = flowNo ?? string.Empty,
                    gfmc = buyer ?? string.Empty,
                    gfsh = buyerCode ?? string.Empty,
                    gfyh = (buyerBank ?? "") + " " + (buyerAccount ?? ""),
                    gfdz = (buyerAddr ?? "") + " " + (buyerPhone ?? ""),
                    fpsl = Convert.ToInt32(taxRate),
                    fpbz = memo ?? string.Empty,
                    kprm = payerName ?? string.Empty,
                    fhrm = checkerName ?? string.Empty,
                    skrm = payeeName ?? string.Empty,
                    xfdz = (salerAddr ?? "") + " " + (salerPhone ?? ""),
                    xfyh = (salerBank ?? "") + " " + (salerAcount ?? ""),
                    fpzl = Convert.ToInt32(ticketType)

                };

                // Carries the flow number and the seller and signer fields for the issue call,
                // alongside the Ticket.
                eShop5POS.WebServicePosInfo.RptTaxTicketMasterDTO dto = new WebServicePosInfo.RptTaxTicketMasterDTO
                {
                    sale_flow_no = flowNo,
                    payer = payerName,
                    checker = checkerName,
                    saler_addr = salerAddr,
                    saler_tel = salerPhone,
                    saler_bank = salerBank,
                    saler_account = salerAcount,
                    memo = memo
                };

                // On failure the entered data is kept, so the user can correct it and press Enter
                // again.
                var result = bll.EvmetorCreateTicket(ticket, dto);
                if (!result.Success)
                {
                    MessageBox.Show(result.Message);
                    Gfunc.WriteErrorLog($"反馈异常:{result.Message}");
                    return;
                }

                // Data is cast to a list; if it holds another type the cast throws and the catch
                // below reports it.
                List<WebServicePosInfo.RptTaxTicketMasterDTO> taxDomains = (List<WebServicePosInfo.RptTaxTicketMasterDTO>)result.Data;

                // Queries stock for the same ticket type so the message can show the next ticket
                // number; a null fphm shows as blank.
                eShop5POS.BLL.JSTAXSStock stock = bll.QueryTicket(ticketType);
                MessageBox.Show($"当前票号：{string.Join(",", taxDomains.Select(p => p.ticket_no).ToArray())},下一张发票号：{stock.fphm ?? ""}", RetailGlobal.AppTitle);

                // The form is cleared before printing, so the ticket is already issued and the
                // fields are empty even if printing fails next.
                ResetFrm();

                //打印
                string msg = string.Empty;
                // msg is filled by reference with the print error text used in the message below.
                if (!bll.EvmetorTicketPrintByDTO(taxDomains, ref msg))
                {

                    MessageBox.Show($"开票成功,打印失败！{msg}", RetailGlobal.AppTitle);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Every exception in the create path, including Convert and cast failures, is
                // logged under "TaxTicket" and shown to the user.
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.Message, "TaxTicket");
                MessageBox.Show("操作失败:" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void lbFrmTaxTicketCreate_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 to F12 match the hints in the label texts; Enter and Escape run the same handlers
            // as the two buttons, which are passed null sender and args.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    btnCancel_Click(null, null);
                    break;
                case Keys.F1:
                    txtFlowNo.Focus();
                    // Only the flow-number box selects its text, so a new number typed after F1
                    // replaces the old one.
                    txtFlowNo.SelectAll();
                    break;
                case Keys.F2:
                    cbxTax.Focus();
                    break;
                case Keys.F3:
                    txtBuyerCode.Focus();
                    break;
                case Keys.F4:
                    txtBuyer.Focus();
                    break;
                case Keys.F5:
                    txtBuyerBank.Focus();
                    break;
                case Keys.F6:
                    txtBuyerAccount.Focus();
                    break;
                case Keys.F7:
                    txtBuyerAddr.Focus();
                    break;
                case Keys.F8:
                    txtBuyerPhone.Focus();
                    break;
                case Keys.F9:
                    txtPayee.Focus();
                    break;
                case Keys.F10:
                    txtPayer.Focus();
                    break;
                case Keys.F11:
                    txtChecker.Focus();
                    break;
                case Keys.F12:
                    txtSalerBank.Focus();
                    break;
                case Keys.Enter:
                    btnCreate_Click(null, null);
                    break;
            }
        }
        /// <summary>
        /// 基础信息初始化
        /// </summary>
        /// <param name="dto"></param>
        private void InitTaxTicketSet(WebServicePosInfo.TaxTicketSetDTO dto)
        {

            // A null dto leaves every field as the designer set it.
            if (dto != null)
            {
                // Selects the first rate, then tries the server rate: the stored rate is a
                // fraction, so 0.13 × 100 → 13 → "13" matches that list item.
                cbxTax.SelectedIndex = 0;
                cbxTax.SelectedItem = Convert.ToInt32(dto.tax * 100).ToString();
                txtPayer.Text = dto.payer ?? string.Empty;
                txtChecker.Text = dto.checker ?? string.Empty;
                txtSalerBank.Text = dto.saler_bank ?? string.Empty;
                txtSalerAccount.Text = dto.saler_account ?? string.Empty;
                txtSalerAddr.Text = dto.saler_addr ?? string.Empty;
                txtSalerPhone.Text = dto.saler_tel ?? string.Empty;
            }
        }

        /// <summary>
        /// 窗体重置
        /// </summary>
        private void ResetFrm()
        {
            // Payer, checker and the four seller fields are not cleared, so values loaded from
            // settings or typed once carry over to the next invoice.
            txtFlowNo.Text = string.Empty;
            txtBuyerCode.Text = string.Empty;
            txtBuyer.Text = string.Empty;
            txtBuyerBank.Text = string.Empty;
            txtBuyerAccount.Text = string.Empty;
            txtBuyerAddr.Text = string.Empty;
            txtBuyerPhone.Text = string.Empty;
            txtPayee.Text = string.Empty;
            txtMemo.Text = string.Empty;
        }

        private void lbFrmTaxTicketCreate_Load(object sender, EventArgs e)
        {
            // Filled on Load rather than in the constructor, so cmbTicketType has its data source
            // before btnCreate_Click reads SelectedValue.
            InitCmbTicket();
        }

        private void lbFrmTaxTicketCreate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                this._frmMask.Close();
            }
        }
        private void InitCmbTicket()
        {
            // Builds a two-column table: id 41 for the roll general invoice and id 0 for the
            // special invoice. The id is Int32, so SelectedValue.ToString() gives "41" or "0",
            // which btnCreate_Click passes to Convert.ToInt32 for fpzl.
            DataTable dtNotice = new DataTable();
            DataColumn dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "id";

            dtNotice.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "name";

            dtNotice.Columns.Add(dc);

            DataRow dr = dtNotice.NewRow();
            dr["id"] = 41;
            dr["name"] = "增值税普通发票（卷式）";

            dtNotice.Rows.Add(dr);

            if (true)
            {
                dr = dtNotice.NewRow();
                dr["id"] = 0;
                dr["name"] = "增值税专用发票";

                dtNotice.Rows.Add(dr);
            }


            // The first row, id 41, is the initial selection once the data is bound.
            cmbTicketType.DataSource = dtNotice;
            cmbTicketType.DisplayMember = "name";
            cmbTicketType.ValueMember = "id";
        }


        /// <summary>
        /// Returns true at once for any type other than "0". For type "0", the fields are checked
        /// in a fixed order: buyer tax number, bank, account, address and phone, then payer and
        /// checker, then seller address, phone, bank and account. The first empty field shows its
        /// message and returns false; if none is empty the method returns true.
        /// </summary>
        private bool CheckSpecialTicketSet(string ticketType)
        {
            if (ticketType == "0")
            {
                string flowNo = txtFlowNo.Text.Trim();
                string taxRate = cbxTax.SelectedItem.ToString();

                string buyer = txtBuyer.Text.Trim();
                string buyerCode = txtBuyerCode.Text.Trim();
                string buyerBank = txtBuyerBank.Text.Trim();
                string buyerAccount = txtBuyerAccount.Text.Trim();
                string buyerAddr = txtBuyerAddr.Text.Trim();
                string buyerPhone = txtBuyerPhone.Text.Trim();

                string payeeName = txtPayee.Text.Trim();
                string payerName = txtPayer.Text.Trim();
                string checkerName = txtChecker.Text.Trim();

                string salerBank = txtSalerBank.Text.Trim();
                string salerAcount = txtSalerAccount.Text.Trim();
                string salerAddr = txtSalerAddr.Text.Trim();
                string salerPhone = txtSalerPhone.Text.Trim();

                string memo = txtMemo.Text.Trim();

                // The buyer name and flow number were checked by the caller, so this check starts
                // with the buyer tax number.
                if (string.IsNullOrEmpty(buyerCode))
                {
                    MessageBox.Show("请填写购方税号", RetailGlobal.AppTitle);
                    return false;
                }

                if (string.IsNullOrEmpty(buyerBank))
                {
                    MessageBox.Show("请填写购方开户行", RetailGlobal.AppTitle);
                    return false;
                }

                if (string.IsNullOrEmpty(buyerAccount))
                {
                    MessageBox.Show("请填写购方账号", RetailGlobal.AppTitle);
                    return false;
                }

                if (string.IsNullOrEmpty(buyerAddr))
                {
                    MessageBox.Show("请填写购方地址", RetailGlobal.AppTitle);
                    return false;
                }

                if (string.IsNullOrEmpty(buyerPhone))
                {
                    MessageBox.Show("请填写购方电话", RetailGlobal.AppTitle);
                    return false;
                }

                if (string.IsNullOrEmpty(payerName))
                {
                    MessageBox.Show("请填写开票人", RetailGlobal.AppTitle);
                    return false;
                }

                if (string.IsNullOrEmpty(checkerName))
                {
                    MessageBox.Show("请填写复核人", RetailGlobal.AppTitle);
                    return false;
                }


                if (string.IsNullOrEmpty(salerAddr))
                {
                    MessageBox.Show("请填写销方地址", RetailGlobal.AppTitle);
                    return false;
                }

                if (string.IsNullOrEmpty(salerPhone))
                {
                    MessageBox.Show("请填写销方电话", RetailGlobal.AppTitle);
                    return false;
                }

                if (string.IsNullOrEmpty(salerBank))
                {
                    MessageBox.Show("请填写销方开户行", RetailGlobal.AppTitle);
                    return false;
                }

                if (string.IsNullOrEmpty(salerAcount))
                {
                    MessageBox.Show("请填写销方账号", RetailGlobal.AppTitle);
                    return false;
                }

            }
            return true;

        }

    }
}
