/*
 * Drives part of the settings form: the tax-receipt layout grid, two print options, a tip-sound
 * file picker, the two assignable payment shortcut buttons, and the pricing-scale model list.
 * Payment buttons keep their function id in Tag: Getdiypaykeysetting fills it from stored rows,
 * buttonForPosForPay_Click changes it from a picker dialog, and setDiyPaykeySettings reads it back
 * to save. For scales, InitPCDefalutSaclesType binds lstPCSet and selects the stored model, which
 * runs lstPCSet_SelectedIndexChanged to fill fields and lock controls; SavePCScalesType writes the
 * choice back. Settings pass through Gfunc local parameters in RetailGlobal.InitFile, and the
 * selection handler remembers the last real model in the oldPCSet field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.DAL;
using eShop5POS.MODEL;
using ICSharpCode.SharpZipLib.Zip;
using EVMETOR.Balance;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public partial class FrmSetupEx_bak : FrmBase
    {

        /// <summary>
        /// Adds a blank entry to the line of the selected grid row. It finds the highest line_id
        /// among rows with that line, adds a row with that value plus one, re-sorts the table,
        /// rebinds the grid and moves focus to the new row.
        /// </summary>
        private void btnTaxAdd_Click(object sender, EventArgs e)
        {

            int maxLineId = 0;
            int lineno;
            int area_no;
            int i;
            int rowindex = -1;
            int pos = 0;

            // The row of the first selected cell decides which line and area the new entry joins.
            rowindex = dgvTax.SelectedCells[0].OwningRow.Index;
            if (rowindex < 0)
                return;

            lineno = (int)dgvTax.Rows[rowindex].Cells["line"].Value;
            area_no = (int)dgvTax.Rows[rowindex].Cells["area_no"].Value;

            // pos ends as the grid index of the row holding the highest line_id of that line. It
            // stays 0 if no row of the line has a line_id above 0.
            for (i = 0; i < dgvTax.Rows.Count; i++)
            {
                if ((int)dgvTax.Rows[i].Cells["line"].Value == lineno)
                {
                    int tmpInt = (int)dgvTax.Rows[i].Cells["line_id"].Value;
                    if (tmpInt > maxLineId)
                    {
                        maxLineId = tmpInt;
                        pos = i;
                    }
                }
            }

            DataTable dt = dgvTax.DataSource as DataTable;

            DataRow newRow;
            newRow = dt.NewRow();
            newRow["area_no"] = area_no;
            newRow["line"] = lineno;
            newRow["line_id"] = maxLineId + 1;
            // Defaults for the new entry: property 1, empty name and description, center flag 1,
            // length 0.
            newRow["line_property"] = 1;
            newRow["line_name"] = "";
            newRow["line_describe"] = "";
            newRow["line_center"] = 1;
            newRow["line_length"] = 0;

            dt.Rows.Add(newRow);

            // Sorting through DefaultView and ToTable gives a new table ordered by line and then
            // line_id, with the new row directly after its line's former last entry. That new
            // table is what gets bound back to the grid.
            DataView dv;
            dv = dt.DefaultView;
            dv.Sort = "line,line_id Asc";
            dt = dv.ToTable();

            dgvTax.DataSource = dt;
            // pos is an index from the grid before sorting, so pos + 1 is the new row only if the
            // grid was already in line, line_id order. Focus goes to the fourth column of that
            // row.
            dgvTax.CurrentCell = dgvTax.Rows[pos + 1].Cells[3];

        }

        /// <summary>
        /// Clears the stored tax layout through the business layer, then reloads the grid with
        /// DgvTaxReset. If the delete reports false, it shows an error message and leaves the grid
        /// unchanged.
        /// </summary>
        private void btnTaxReset_Click(object sender, EventArgs e)
        {
            if (RetailGlobal.Bll.DelTableSetupTax() == false)
            {
                MessageBox.Show("获取默认值错误", RetailGlobal.AppTitle);
                return;
            }

            DgvTaxReset();
        }

        /// <summary>
        /// Prints a sample tax receipt from made-up sales and payments, so the current layout can
        /// be checked without a real sale.
        /// </summary>
        private void btnTaxPreview_Click(object sender, EventArgs e)
        {

            // A grid with rows but no stored setup means the layout has not been saved yet. The
            // user is told to save first, and nothing is printed.
            if (dgvTax.Rows.Count > 0 && !RetailGlobal.Bll.HasValueTaxSetup())
            {
                MessageBox.Show("请先保存打印格式设置！", RetailGlobal.AppTitle);
                return;
            }

            var errMsg = new List<string>();

            // Six sample items share one item number. Item i (0 to 5) has source price i + 0.80,
            // quantity 1, and sale price and money i + 1.00.
            var saleflows = new List<EVMETOR.MODEL.t_rm_saleflow>();
            EVMETOR.MODEL.t_rm_saleflow saleflow;
            for (int i = 0; i < 6; i++)
            {
                saleflow = new EVMETOR.MODEL.t_rm_saleflow();
                saleflow.flow_id = i + 1;
                saleflow.item_no = "01010001";
                saleflow.item_name = "测试商品" + (i + 1);
                // For example, i = 0 gives 0.80 source and 1.00 sale price, and i = 5 gives 5.80
                // and 6.00, so the sale money adds up to 21.00.
                saleflow.source_price = Convert.ToDecimal(i + 0.80m);
                saleflow.sale_qnty = Convert.ToDecimal(1.00m);
                saleflow.sale_price = Convert.ToDecimal(i + 1.00m);
                saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
                saleflows.Add(saleflow);
            }

            // Two payment rows under flow number 100000001, with sell_way A for 49.30 and D for
            // 0.70, 50.00 in all.
            var payflows = new List<t_rm_payflow>();
            t_rm_payflow payflow = new t_rm_payflow();
            payflow.sell_way = 'A';
            payflow.pay_way = "RMB";
            payflow.pay_amount = Convert.ToDecimal(49.30);
            payflow.flow_no = "100000001";
            payflows.Add(payflow);

            t_rm_payflow payflow1 = new t_rm_payflow();
            payflow1.sell_way = 'D';
            payflow1.pay_way = "RMB";
            payflow1.pay_amount = Convert.ToDecimal(00.70);
            payflow1.flow_no = "100000001";
            payflows.Add(payflow1);

            // The sample data goes to the shared receipt printer with the first flag false and the
            // same flow number as the payments.
            Gfunc.TaxPrint(false, saleflows, payflows, "100000001", ref errMsg);
            return;
        }

        /// <summary>
        /// Ties the immediate-print option to chkTax. Checking chkTax writes pos_prn_atonce = 0 to
        /// the settings file, then unchecks and disables chkIsPrintAtOnce.
        /// </summary>
        private void chkTax_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTax.Checked)
            {
                // The parameter is written right away, when the box changes, and does not wait for
                // a later save.
                Gfunc.SetLocalSysParam("pos", "pos_prn_atonce", "0", RetailGlobal.InitFile);
                this.chkIsPrintAtOnce.Checked = false;
                this.chkIsPrintAtOnce.Enabled = false;
            }
            else
            {
                // Unchecking only enables chkIsPrintAtOnce again. Its earlier checked state is not
                // restored.
                this.chkIsPrintAtOnce.Enabled = true;
            }
        }

        /// <summary>
        /// The gift memo text can be edited only while its checkbox is ticked.
        /// </summary>
        private void chkPrtGiftmemo_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPrtGiftmemo.Checked)
                txtPrtGiftmemo.ReadOnly = false;
            else
                txtPrtGiftmemo.ReadOnly = true;
        }

        /// <summary>
        /// Lets the user pick a WAV file for the tip sound and shows its full path in
        /// txtTipVoiceFile.
        /// </summary>
        private void btnTipVoiceFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The dialog opens in the sound folder under the application base directory if that
            // folder exists, and in the base directory otherwise.
            if (Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sound")))
            {
                openFileDialog.InitialDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sound")
                ;
            }
            else { openFileDialog.InitialDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory); }
            openFileDialog.Filter = "WAV文件(*.wav)|*.wav";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The text box changes only when the dialog returns OK with a file name.
                // Cancelling keeps the old path.
                if (!string.IsNullOrEmpty(openFileDialog.FileName))
                {
                    this.txtTipVoiceFile.Text = openFileDialog.FileName;
                }
            }
        }
        /// <summary>
        /// Sets the captions and Tags of the two payment shortcut buttons from the stored custom
        /// pay-key rows. Row flow_id 50 goes to btnAutoPay1 and 51 to btnAutoPay2.
        /// </summary>
        private bool Getdiypaykeysetting()
        {
            DataTable dt = RetailGlobal.Bll.GetPayFuncKeysDiyDt();
            // isexit is true when some row has flow_id "50". Without such a row the stored data is
            // ignored as a whole.
            var isexit = dt != null && dt.Rows.OfType<DataRow>().ToList().Exists((DataRow x) => SIString.TryStr(x["flow_id"]) == "50");
            // In the fallback only the two captions are reset, and the buttons' Tags stay as they
            // are.
            if (dt.Rows.Count <= 0 || !isexit)
            {
                this.btnAutoPay1.MyText = "储值卡";
                this.btnAutoPay2.MyText = "扫码付";
                return false;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string flow_id = "1";
                string keytag = "zfb";
                string keyname = "";
                flow_id = SIString.TryStr(dt.Rows[i]["flow_id"]);
                keytag = SIString.TryStr(dt.Rows[i]["func_id"]).ToLower();
                // func_id values !crd and !wxf get fixed captions. Any other id takes its caption
                // from the func_name that GetKeyFunc returns.
                if (keytag.ToLower() == "!crd") { keyname = "银行卡"; }
                else if (keytag.ToLower() == "!wxf") { keyname = "微信"; }
                else { keyname = GetKeyFunc(keytag).func_name; }
                // Only flow_id 50 and 51 map to buttons, and other rows are skipped. If several
                // rows share an id, the last one wins.
                switch (flow_id)
                {
                    case "50":
                        this.btnAutoPay1.MyText = keyname;
                        // An empty func_id falls back to the tag "csc" on the first button and
                        // "spay" on the second.
                        this.btnAutoPay1.Tag = (string.IsNullOrEmpty(keytag)) ? "csc" : keytag;
                        break;
                    case "51":
                        this.btnAutoPay2.MyText = keyname;
                        this.btnAutoPay2.Tag = (string.IsNullOrEmpty(keytag)) ? "spay" : keytag;
                        break;
                    default:
                        break;
                }
            }
            return false;
        }


        /// <summary>
        /// Saves the two payment buttons' Tags as custom pay-key rows with flow_id 50 and 51. It
        /// returns false, and saves nothing, if both buttons resolve to the same function.
        /// </summary>
        private bool setDiyPaykeySettings()
        {
            List<t_rm_function_diy> payDiyKeys = new List<t_rm_function_diy>();
            t_rm_function_diy payDiyKey = null;
            string keytag = "zfb";
            // The loop runs from 50 to 55, but only 50 and 51 are handled. The other ids hit
            // continue before any lookup.
            for (int i = 50; i <= 55; i++)
            {
                payDiyKey = new t_rm_function_diy();
                payDiyKey.flow_id = i.ToString();
                switch (i)
                {
                    case 50:
                        // The Tag is lowercased, and an empty Tag becomes "csc" for button 1 or
                        // "spay" for button 2.
                        keytag = (string.IsNullOrEmpty(SIString.TryStr(btnAutoPay1.Tag).ToLower())) ? "csc" : SIString.TryStr(btnAutoPay1.Tag).ToLower();
                        break;
                    case 51:
                        keytag = (string.IsNullOrEmpty(SIString.TryStr(btnAutoPay2.Tag).ToLower())) ? "spay" : SIString.TryStr(btnAutoPay2.Tag).ToLower();
                        break;
                    default:
                        continue;
                }
                // The tag is normalised to a single leading "!". For example, "zfb" and "!!zfb"
                // both become "!zfb", so the duplicate check and the lookup see one form.
                keytag = @"!" + keytag.Trim().TrimStart(new char[] { '!' });
                payDiyKey.func_id = keytag.Trim();
                // A tag that matches no known pay function is dropped without a message, so only
                // resolvable keys are saved.
                t_rm_function t = GetPayKeyFunc(keytag);
                if (t != null)
                {
                    payDiyKey.func_name = t.func_name;
                    payDiyKey.pos_key = t.pos_key;
                    // A second button with the same func_id as one already in the list stops the
                    // save, and nothing has been written yet.
                    var exist = payDiyKeys.Find(o => o.func_id == keytag.Trim());
                    if (exist != null)
                    {
                        MessageBox.Show("功能键【" + payDiyKey.func_name + "】设置重复，请重新设置！", RetailGlobal.AppTitle);
                        return false;
                    }
                    payDiyKeys.Add(payDiyKey);
                }
            }
            // The list handed over may hold none, one or two entries, depending on how many tags
            // resolved.
            RetailGlobal.Bll.SetPayDiyKey(payDiyKeys);
            return true;
        }

        /// <summary>
        /// Looks up a pay function by id in RetailGlobal.PayFunKeys, matching the stored func_id
        /// trimmed and without regard to case. It returns null when nothing matches.
        /// </summary>
        private t_rm_function GetPayKeyFunc(string funcName)
        {
            foreach (var dic in RetailGlobal.PayFunKeys)
            {
                // Only the stored id is trimmed. funcName is only lowercased, so stray spaces in
                // the argument prevent a match.
                if (SIString.TryStr(dic.Value.func_id).Trim().ToLower() == funcName.ToLower())
                {
                    // For an entry whose key contains "&&", a new object is returned. It has the
                    // caller's id, the stored names and pos_key set to a single space. Other
                    // matches return the stored instance itself.
                    if (dic.Key.Contains("&&"))
                    {
                        return new t_rm_function()
                        {
                            func_id = funcName,
                            func_name = dic.Value.func_name,
                            func_udname = dic.Value.func_udname,
                            pos_key = " "
                        };
                    }
                    return dic.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Handles a payment shortcut button, with the clicked button as sender. It opens the
        /// pay-key picker and, on OK, puts the chosen function's caption and id on that button.
        /// </summary>
        private void buttonForPosForPay_Click(object sender, EventArgs e)
        {
            FrmPayKeyDiy frr = new FrmPayKeyDiy();
            var rs = frr.ShowDialog();
            if (rs != DialogResult.OK) { return; }
            string keytag;
            // An empty result from the picker leaves the button unchanged.
            keytag = frr.retrun_key;
            if (string.IsNullOrEmpty(keytag)) { return; }
            // A known function with a non-empty pos_key gets the same captions as on load: fixed
            // text for !crd and !wxf, func_name otherwise. The " " pos_key from "&&" entries
            // counts as non-empty here. If the function is unknown, the caption is blank, but the
            // id is still stored in Tag.
            if ((GetPayKeyFunc(keytag) != null) && !string.IsNullOrEmpty(GetPayKeyFunc(keytag).pos_key))
            {
                string txt = "";
                if (keytag.ToLower() == "!crd") { txt = "银行卡"; }
                else if (keytag.ToLower() == "!wxf") { txt = "微信"; }
                else { txt = GetPayKeyFunc(keytag).func_name; }
                ((ButtonForPos)sender).MyText = txt;
                ((ButtonForPos)sender).Tag = (string.IsNullOrEmpty(keytag)) ? "tot" : keytag;
            }
            else
            {
                ((ButtonForPos)sender).MyText = (GetPayKeyFunc(keytag) != null) ? GetPayKeyFunc(keytag).func_name : "";
                ((ButtonForPos)sender).Tag = (string.IsNullOrEmpty(keytag)) ? "tot" : keytag;
            }
        }

        /// <summary>
        /// Opening the scale settings as soon as this option is chosen.
        /// </summary>
        private void radEvmetor_Click(object sender, EventArgs e)
        {
            if (radEvmetor.Checked)
                btnSetPCScale_Click(null, null);
        }

        /// <summary>
        /// The scale model is configured through the factory's own settings routine instead of
        /// through this form's fields.
        /// </summary>
        private void btnSetPCScale_Click(object sender, EventArgs e)
        {
            new EvmetorBalanceFatory().SetSettings();
        }

        /// <summary>
        /// Shows the receipt font size from print_fontsize, passing "9" as the default when the key
        /// is missing.
        /// </summary>
        private void InitPrinterFontSize()
        {
            decimal tmpfontsize = 9;
            // If the stored text does not parse, TryParse sets tmpfontsize to 0, not 9, and that
            // is the value given to numFontSize.
            decimal.TryParse(Gfunc.GetLocalSysParam("pos", "print_fontsize", "9", RetailGlobal.InitFile), out tmpfontsize);
            this.numFontSize.Value = tmpfontsize;
        }

        /// <summary>
        /// Applies a pricing-scale model from lstPCSet. It fills the printer, displayer, scale and
        /// port fields for that model, then disables the tab-page controls that the model fixes.
        /// </summary>
        private void lstPCSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs for real selections and also when called directly with null arguments
            // during initialisation, so it relies only on the current selection.
            if (this.DesignMode) { return; }
            if (lstPCSet.SelectedItem == null) { return; }
            // staid is the selected row's type_id, trimmed. "99" stands for no scale model.
            string staid = ((DataRowView)(lstPCSet.SelectedItem))["type_id"].ToString().Trim();
            // oldPCSet keeps the last model other than 99, so the 99 case below can tell whether
            // the user is leaving a real model.
            if (staid != "99")
            {
                oldPCSet = staid;
            }
            // Every control on the four tab pages is enabled first. This clears the lockdown of
            // the previous model, and without it controls disabled for one model would stay
            // disabled after switching to another.
            foreach (Control ctrl in this.tpPrinter.Controls)
            {
                ctrl.Enabled = true;
            }
            foreach (Control ctrl in this.tpDisplayer.Controls)
            {
                ctrl.Enabled = true;
            }
            foreach (Control ctrl in this.tpWeight.Controls)
            {
                ctrl.Enabled = true;
            }
            foreach (Control ctrl in this.tpCashBox.Controls)
            {
                ctrl.Enabled = true;
            }
            // btnMht starts hidden, and only models 2, 6 and 13 show it again.
            this.btnMht.Visible = false;
            // Model 4 raises the font size to at least 16 and never lowers it. Every other model
            // reloads the stored size.
            if (staid == "4")
            {
                if (this.numFontSize.Value < 16)
                {
                    this.numFontSize.Value = 16;
                }
            }
            else
            {
                InitPrinterFontSize();
            }

            // Fills the fields for each model. Printer and displayer names usually copy the list
            // text, and the scale name comes from the BalanceFatory implementation that matches
            // the model.
            switch (staid)
            {
                case "1":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    // GetBll returns the scale implementation for the BalanceType, and only its
                    // display name is used here.
                    BalanceBase DigiLR45x = BalanceFatory.GetBll(BalanceType.TLDISMART);
                    combMachine.Text = DigiLR45x.GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = true;
                    break;
                case "2":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    BalanceBase DigiP556 = BalanceFatory.GetBll(BalanceType.DIGI5800);
                    combMachine.Text = DigiP556.GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = true;
                    chkDS982.Enabled = true;
                    this.btnMht.Visible = true;
                    cbbIsFreshWay.Visible = false;
                    break;
                case "3":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    BalanceBase GetAcs_L = BalanceFatory.GetBll(BalanceType.ACS_L);
                    combMachine.Text = GetAcs_L.GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    break;
                case "4":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    BalanceBase gibalcs1100= BalanceFatory.GetBll(BalanceType.DIBALCS1100);
                    combMachine.Text = gibalcs1100.GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    break;
                case "5":
                case "8":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    // Models 5 and 8 share one block and differ only in the BalanceType passed to
                    // the factory.
                    combMachine.Text = BalanceFatory.GetBll(staid == "5" ? BalanceType.EVMETOR_R800 : BalanceType.EVMETOR_HM_27R).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    // The serial settings come from the PricingScale section, with defaults COM3,
                    // 9600 baud, parity N, 8 data bits, 1 stop bit and a 1024 buffer.
                    combPort.Text = Gfunc.GetLocalSysParam("PricingScale", "com_port", "COM3", RetailGlobal.InitFile);
                    combBaudrate.Text = Gfunc.GetLocalSysParam("PricingScale", "comb_baudrate", "9600", RetailGlobal.InitFile);
                    combCheck.Text = Gfunc.GetLocalSysParam("PricingScale", "comb_check", "N", RetailGlobal.InitFile);
                    combDatabit.Text = Gfunc.GetLocalSysParam("PricingScale", "com_databit", "8", RetailGlobal.InitFile);
                    combStopbit.Text = Gfunc.GetLocalSysParam("PricingScale", "comb_stopbit", "1", RetailGlobal.InitFile);
                    combBuf.Text = Gfunc.GetLocalSysParam("PricingScale", "scale_buf", "1024", RetailGlobal.InitFile);
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    break;
                case "6":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    combMachine.Text = BalanceFatory.GetBll(BalanceType.BizerXC100).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    chkWinPriner.Checked = false;
                    btnMht.Visible = true;
                    cbbIsFreshWay.Visible = false;
                    break;
                // Models 9 and 10 use fixed ports and no displayer instead of stored values. Model
                // 9 uses COM4 for printing and COM3 for the scale, and model 10 uses COM5 and
                // COM2.
                case "9":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combPrintPort.Text = "COM4";
                    combDisplayer.Text = "NONE";
                    combPort.Text = "COM3";
                    combMachine.Text = BalanceFatory.GetBll(BalanceType.ZKYT).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    btnMht.Visible = false;
                    cbbIsFreshWay.Visible = false;
                    break;
                case "10":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = "NONE";
                    combPrintPort.Text = "COM5";
                    combPort.Text = "COM2";
                    combMachine.Text = BalanceFatory.GetBll(BalanceType.ZKYT_ACS_S313).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    btnMht.Visible = false;
                    cbbIsFreshWay.Visible = false;
                    break;
                case "11":
                case "12":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    // Models 11 and 12 use the same stored serial settings as 5 and 8, and they
                    // also disable btnDelWgt.
                    combMachine.Text = (staid == "11") ?
                        BalanceFatory.GetBll(BalanceType.EVMETOR_AOST).GetName()
                        : BalanceFatory.GetBll(BalanceType.GDL_300B).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    combPort.Text = Gfunc.GetLocalSysParam("PricingScale", "com_port", "COM3", RetailGlobal.InitFile);
                    combBaudrate.Text = Gfunc.GetLocalSysParam("PricingScale", "comb_baudrate", "9600", RetailGlobal.InitFile);
                    combCheck.Text = Gfunc.GetLocalSysParam("PricingScale", "comb_check", "N", RetailGlobal.InitFile);
                    combDatabit.Text = Gfunc.GetLocalSysParam("PricingScale", "com_databit", "8", RetailGlobal.InitFile);
                    combStopbit.Text = Gfunc.GetLocalSysParam("PricingScale", "comb_stopbit", "1", RetailGlobal.InitFile);
                    combBuf.Text = Gfunc.GetLocalSysParam("PricingScale", "scale_buf", "1024", RetailGlobal.InitFile);
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    btnDelWgt.Enabled = false;
                    break;
                case "13":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    combMachine.Text = BalanceFatory.GetBll(BalanceType.BizerKH800).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkWinPriner.Checked = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    btnMht.Visible = true;
                    cbbIsFreshWay.Visible = false;
                    break;
                // The warning shows only when leaving a real model, because oldPCSet is assigned
                // only values other than 99 here. In that case the machine list goes back to its
                // first entry and automatic mode is turned off.
                case "99":
                    if (oldPCSet != "99")
                    {
                        combMachine.SelectedIndex = 0;
                        chkIsAuto.Checked = false;
                        MessageBox.Show("计价秤类型被重置为NONE，请注意", RetailGlobal.AppTitle);
                    }
                    break;
                default:
                    break;
            }
            // Locks the fields each model fixes. Models 10, 11 and 12 have no case here, so their
            // tab pages stay fully enabled.
            switch (staid)
            {
                case "1"://泰龙udsmart
                case "2":
                case "3":
                case "4":
                case "6":
                // Model 7 has no case in the filling switch above, so choosing it only applies
                // this lockdown.
                case "7":
                case "9":
                case "13":
                    if (staid.Equals("1"))
                    {
                        chkWinPriner.Checked = false;
                    }
                    // Models 3 and 7 disable only the printer name, port and printer buttons. The
                    // rest of the printer page stays usable.
                    if (staid.Equals("3") || staid.Equals("7"))
                    {
                        label21.Enabled = false;
                        label22.Enabled = false;
                        combPrintName.Enabled = false;
                        combPrintPort.Enabled = false;
                        btnPrinterAdd.Enabled = false;
                        btnPrinterEdit.Enabled = false;
                        btnPrintTest.Enabled = false;
                    }
                    else
                    {
                        // The printer page is disabled except btnPrintTest. cbbIsFreshWay stays
                        // enabled for model 1 and cbbIsLeftBlank for model 4.
                        foreach (Control ctrl in this.tpPrinter.Controls)
                        {
                            if (ctrl.Name != "btnPrintTest")
                            {
                                ctrl.Enabled = false;
                            }
                            if (ctrl.Name == "cbbIsFreshWay" && staid == "1")
                                ctrl.Enabled = true;
                            if (ctrl.Name == "cbbIsLeftBlank" && staid == "4")
                                ctrl.Enabled = true;
                        }
                    }
                    foreach (Control ctrl in this.tpDisplayer.Controls)
                    {
                        if (ctrl.Name != "btnDispTest")
                        {
                            ctrl.Enabled = false;
                        }
                    }
                    // On the weight page only the weight test button and chkContinuity stay
                    // usable.
                    foreach (Control ctrl in this.tpWeight.Controls)
                    {
                        if (ctrl.Name != "btnWeightText" && ctrl.Name != "chkContinuity")
                        {
                            ctrl.Enabled = false;
                        }
                    }
                    foreach (Control ctrl in this.tpCashBox.Controls)
                    {
                        if (ctrl.Name != "btnTest")
                        {
                            ctrl.Enabled = false;
                        }
                    }
                    // Models 2 and 9 switch the displayer choice, its port and its buttons back on
                    // after the page-wide disable above.
                    if (staid.Equals("2") || staid.Equals("9"))
                    {
                        this.combDisplayer.Enabled = true;
                        this.combCustPort.Enabled = true;
                        this.btnDisplayerAdd.Enabled = true;
                        this.btnDisplayerEdit.Enabled = true;
                        this.label28.Enabled = true;
                        this.label27.Enabled = true;
                        cbbDisplayer.Visible = true;
                        cbbDisplayer.Enabled = true;
                    }
                    break;
                // Models 5 and 8 tick chkWinPriner and disable the machine list, btnDelWgt and the
                // weight test button. The other printer controls stay enabled.
                case "5":
                case "8":
                    foreach (Control ctrl in this.tpPrinter.Controls)
                    {
                        if (ctrl.Name == "chkWinPriner")
                        {
                            ((CheckBox)ctrl).Checked = true;
                        }
                        this.combMachine.Enabled = false;
                        this.btnDelWgt.Enabled = false;
                        this.btnWeightText.Enabled = false;
                    }
                    break;
                // With no model, every control is enabled again, matching the state set at the
                // start of this method.
                case "99":
                    foreach (Control ctrl in this.tpPrinter.Controls)
                    {
                        ctrl.Enabled = true;
                    }
                    foreach (Control ctrl in this.tpDisplayer.Controls)
                    {
                        ctrl.Enabled = true;
                    }
                    foreach (Control ctrl in this.tpWeight.Controls)
                    {
                        ctrl.Enabled = true;
                    }
                    foreach (Control ctrl in this.tpCashBox.Controls)
                    {
                        ctrl.Enabled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the chosen model and the scale options to the settings file. With no item
        /// selected, the model is left as stored and the other options are still written.
        /// </summary>
        public bool SavePCScalesType()
        {
            // With no selected item, pc_scalestype keeps its stored value.
            DataRowView drv = lstPCSet.SelectedItem as DataRowView;
            if (drv != null)
                Gfunc.SetLocalSysParam("pos", "pc_scalestype", drv.Row["type_id"].ToString().Trim(), RetailGlobal.InitFile);
            // Each checkbox is saved as "1" or "0", the same form InitPCDefalutSaclesType reads
            // back.
            Gfunc.SetLocalSysParam("PricingScale", "pos_continuity_get_weight", chkContinuity.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("PricingScale", "pos_is_showwgt", chkShowWgt.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pc_isds982", chkDS982.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pc_isFreshWay", cbbIsFreshWay.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "is_use_PCScaleAPI", radEvmetor.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "dibal_leftBlank", cbbIsLeftBlank.Checked ? "1" : "0", RetailGlobal.InitFile);
            return true;
        }

        /// <summary>
        /// Binds lstPCSet to the scale types from getPCData, loads the stored scale flags into the
        /// checkboxes, then selects the stored model so its fields and lockdown are applied.
        /// </summary>
        private void InitPCDefalutSaclesType()
        {
            string str = "";
            DataTable dt = getPCData();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows whose type_name equals either of two fixed names are taken out before
                // binding, so they cannot be selected.
                if (SIString.TryStr(dt.Rows[i]["type_name"]) == "好事特PC秤" || SIString.TryStr(dt.Rows[i]["type_name"]) == "好事特")
                {
                    dt.Rows.RemoveAt(i);
                    // Stepping i back keeps the row that moved into index i from being skipped.
                    // For example, with rows A, B, C, D where B and C match, removing B at 1
                    // brings C to 1, and the i-- makes the loop check it.
                    i--;
                }
            }
            // The list shows type_name, and its value is type_id, the key compared with the stored
            // model below.
            this.lstPCSet.DataSource = dt;
            this.lstPCSet.DisplayMember = "type_name";
            this.lstPCSet.ValueMember = "type_id";
            // Every flag counts as checked only when the stored value is exactly "1", and a
            // missing key gives "0".
            str = Gfunc.GetLocalSysParam("PricingScale", "pos_continuity_get_weight", "0", RetailGlobal.InitFile);
            chkContinuity.Checked = str == "1" ? true : false;
            str = Gfunc.GetLocalSysParam("PricingScale", "pos_is_showwgt", "0", RetailGlobal.InitFile);
            chkShowWgt.Checked = str == "1" ? true : false;
            str = Gfunc.GetLocalSysParam("pos", "pc_isds982", "0", RetailGlobal.InitFile);
            chkDS982.Checked = str.Equals("1");
            str = Gfunc.GetLocalSysParam("pos", "pc_isFreshWay", "0", RetailGlobal.InitFile);
            cbbIsFreshWay.Checked = str == "1" ? true : false;
            str = Gfunc.GetLocalSysParam("pos", "is_use_PCScaleAPI", "0", RetailGlobal.InitFile);
            radEvmetor.Checked = str == "1" ? true : false;
            // The model list is shown only when radeWeight is checked, and the settings button
            // only when it is not.
            this.lstPCSet.Visible = this.radeWeight.Checked;
            btnSetPCScale.Visible = !this.radeWeight.Checked;


            // dibal_leftBlank and pc_scalestype are read here from sxebakPOS.ini in the startup
            // folder by path, while the other values and SavePCScalesType use
            // RetailGlobal.InitFile.
            string sInifilePath = System.Windows.Forms.Application.StartupPath + @"\sxebakPOS.ini";
            cbbIsLeftBlank.Checked = SIIniFile.GetLocalSysParam("pos", "dibal_leftBlank", "0", sInifilePath) == "1";
            string shtmt = string.Empty;

            shtmt = SIIniFile.GetLocalSysParam("pos", "pc_scalestype", "99", sInifilePath);
            cbxTCS200.Checked = Gfunc.GetLocalSysParam("pos", "pos_is_Tcs200", "0", RetailGlobal.InitFile) == "1";
            // A stored pos_is_TcsDigit of "0" checks rbdigit2 and "1" checks rbdigit3. Any other
            // value leaves both unchecked.
            rbdigit2.Checked = Gfunc.GetLocalSysParam("pos", "pos_is_TcsDigit", "0", RetailGlobal.InitFile) == "0";
            rbdigit3.Checked = Gfunc.GetLocalSysParam("pos", "pos_is_TcsDigit", "0", RetailGlobal.InitFile) == "1";

            // An exception anywhere in the selection step is caught and ignored, and the form
            // keeps whatever state it had reached.
            try
            {
                // The selection is cleared first, so a stored id missing from the list leaves
                // nothing selected.
                lstPCSet.SelectedIndex = -1;
                for (int i = 0; i < lstPCSet.Items.Count; i++)
                {
                    if (((DataRowView)lstPCSet.Items[i])["type_id"].ToString().Trim() == shtmt.Trim())
                    {
                        // Setting SelectedIndex raises lstPCSet's SelectedIndexChanged, so the
                        // model handler already runs once during this search.
                        lstPCSet.SelectedIndex = i;
                        break;
                    }
                }
                // With no stored model, the printer settings are loaded through
                // GetPosPrinterSettings. Otherwise the model handler and then the displayer
                // handler are called directly, and this call order matters because the model
                // handler sets combDisplayer first.
                if (shtmt == "99")
                {
                    GetPosPrinterSettings();
                }
                else
                {
                    lstPCSet_SelectedIndexChanged(null, null);
                    combDisplayer_SelectedIndexChanged(null, null);
                }
            }
            catch
            { }
        }

    }
}
