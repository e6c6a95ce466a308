/*
 * Backs part of a setup form: it moves custom-panel entries down a grid, previews an RGB colour,
 * and loads and saves kitchen-printer, label-printer, print-field, function-key and pricing-scale
 * settings. Most settings go through Gfunc.GetLocalSysParam and Gfunc.SetLocalSysParam against
 * RetailGlobal.InitFile, under the "pos" or "PricingScale" section, with on/off switches stored as
 * "1" or "0". Each Init or Get method fills controls from stored values, and the matching Set
 * method reads those same controls back. A Set call therefore saves what the matching Init call
 * loaded unless the user edited it in between. Function keys are handled differently: they come
 * from RetailGlobal.Bll into the shared _keyUsed field, and SetCustomKeySettings writes them back
 * only while _keyNeedSavKey is set.
 */
using System;
using System.Collections.Generic;
using eShop5POS.MODEL;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using eShop5POS;
using System.Data.SQLite;
using Evmetor.Payments;
using EVMETOR.Common;

namespace eShop5POS
{
    public partial class FrmSetupEx_bak : FrmBase
    {
        #region 自定义面板点击移位

        /// <summary>
        /// Swaps the filepath and hdManageAd values of the current row with those of the row below,
        /// then moves the selection down. Repeated clicks therefore carry one entry step by step
        /// toward the bottom. The flow_no cells are not swapped, so each flow number stays with its
        /// row position.
        /// </summary>
        private void buttonExG6_Click(object sender, EventArgs e)
        {
            // Each guard leaves the grid untouched. The method stops when there is no selection,
            // when the current row is the last one, when the row below has no flow_no, or when the
            // current row lacks a filepath or hdManageAd value.
            if (dgvG.CurrentRow == null) { return; }
            if (dgvG.Rows.IndexOf(dgvG.CurrentRow) == dgvG.RowCount - 1) { return; }
            if (SIString.TryStr(dgvG.Rows[dgvG.CurrentRow.Index + 1].Cells["flow_no"].Value) == "") { return; }
            if (SIString.TryStr(dgvG.CurrentRow.Cells["filepath"].Value) == "") { return; }
            if (SIString.TryStr(dgvG.CurrentRow.Cells["hdManageAd"].Value) == "") { return; }
            // Both values are captured before any cell is overwritten, so the next row's values
            // can be copied up without losing the current ones.
            string url = dgvG.CurrentRow.Cells["filepath"].Value.ToString();
            string id = dgvG.CurrentRow.Cells["hdManageAd"].Value.ToString();
            dgvG.CurrentRow.Cells["filepath"].Value = dgvG.Rows[dgvG.CurrentRow.Index + 1].Cells["filepath"].Value;
            dgvG.CurrentRow.Cells["hdManageAd"].Value = dgvG.Rows[dgvG.CurrentRow.Index + 1].Cells["hdManageAd"].Value;
            dgvG.Rows[dgvG.CurrentRow.Index + 1].Cells["filepath"].Value = url;
            dgvG.Rows[dgvG.CurrentRow.Index + 1].Cells["hdManageAd"].Value = id;
            // This must stay the last step. Moving CurrentCell changes CurrentRow, and every line
            // above uses CurrentRow.Index + 1 to reach the neighbour row. For example, with the
            // selection on row 2, the swap uses rows 2 and 3 and the selection ends on row 3.
            dgvG.CurrentCell = dgvG[0, dgvG.CurrentRow.Index + 1];
        }
        #endregion

        /// <summary>
        /// 调单色效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbRed_Leave(object sender, EventArgs e)
        {
            // Each of the three colour text boxes recalculates the preview when it loses focus, so
            // a value is checked only after the user leaves the box.
            ResetColor();
        }
        private void tbGreen_Leave(object sender, EventArgs e)
        {
            ResetColor();
        }
        private void tbBlue_Leave(object sender, EventArgs e)
        {
            ResetColor();
        }
        /// <summary>
        /// Reads the three channel boxes and paints lbColor with the resulting colour. Any channel
        /// outside 0–255 is forced to 255 and written back to its box, so the box always shows the
        /// value actually used. For example, entering red "300", green "10" and blue "-4" gives the
        /// colour (255, 10, 255), and the red and blue boxes are rewritten to "255".
        /// </summary>
        private void ResetColor()
        {
            short red = SIString.TryShort(tbRed.Text.Trim());
            short green = SIString.TryShort(tbGreen.Text.Trim());
            short blue = SIString.TryShort(tbBlue.Text.Trim());
            if (red < 0 || red > 255)
            {
                red = 255;
                tbRed.Text = red.ToString();
            }
            if (green < 0 || green > 255)
            {
                green = 255;
                tbGreen.Text = green.ToString();
            }
            if (blue < 0 || blue > 255)
            {
                blue = 255;
                tbBlue.Text = blue.ToString();
            }
            // The short values widen implicitly to the int parameters of Color.FromArgb. The
            // checks above keep each channel in the 0–255 range that this call accepts.
            lbColor.BackColor = Color.FromArgb(red, green, blue);
        }

        #region 小票打印
        /// <summary>
        /// Builds four identical printer lists and then selects the saved printer and paper style
        /// for each kitchen slot. The method always returns true.
        /// </summary>
        private bool InitKitchenPrinter()
        {
            // Clearing the lists first means calling this method again rebuilds them instead of
            // appending a second copy of every printer.
            cbxKitchenPrinter1.Items.Clear();
            cbxKitchenPrinter2.Items.Clear();
            cbxKitchenPrinter3.Items.Clear();
            cbxKitchenPrinter4.Items.Clear();

            // "NONE" is added first in every list, and it is also the stored default, so an
            // unconfigured slot shows the first entry.
            cbxKitchenPrinter1.Items.Add("NONE");
            cbxKitchenPrinter2.Items.Add("NONE");
            cbxKitchenPrinter3.Items.Add("NONE");
            cbxKitchenPrinter4.Items.Add("NONE");

            // Every installed printer name is added to all four lists, so any printer can be
            // chosen for any slot.
            foreach (string MyPrintDocument in PrinterSettings.InstalledPrinters)
            {
                cbxKitchenPrinter1.Items.Add(MyPrintDocument);
                cbxKitchenPrinter2.Items.Add(MyPrintDocument);
                cbxKitchenPrinter3.Items.Add(MyPrintDocument);
                cbxKitchenPrinter4.Items.Add(MyPrintDocument);
            }

            //能不能从本地文件中取倒打印机名称
            cbxKitchenPrinter1.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print1", "NONE", RetailGlobal.InitFile);
            // Paper style defaults to "58mm" when the file has no value for a slot.
            cbxKitchenStyle1.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print1_style", "58mm", RetailGlobal.InitFile);

            cbxKitchenPrinter2.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print2", "NONE", RetailGlobal.InitFile);
            cbxKitchenStyle2.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print2_style", "58mm", RetailGlobal.InitFile);

            cbxKitchenPrinter3.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print3", "NONE", RetailGlobal.InitFile);
            cbxKitchenStyle3.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print3_style", "58mm", RetailGlobal.InitFile);

            cbxKitchenPrinter4.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print4", "NONE", RetailGlobal.InitFile);
            cbxKitchenStyle4.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print4_style", "58mm", RetailGlobal.InitFile);

            // The two flags read differently. Single print counts as on for any stored value
            // except "0", while food_printlast is on only for exactly "1".
            ckbSinglePrint.Checked = Gfunc.GetLocalSysParam("pos", "kitchen_single_print", "0", RetailGlobal.InitFile) == "0" ? false : true;
            ckbfoodprintlast.Checked = Gfunc.GetLocalSysParam("pos", "food_printlast", "0", RetailGlobal.InitFile) == "1";
            // The count is shown as raw stored text, defaulting to "5". It is not parsed here.
            txtfoodprintlastnum.Text = Gfunc.GetLocalSysParam("pos", "food_printlast_num", "5", RetailGlobal.InitFile);
            return true;
        }
        /// <summary>
        /// Writes each slot's printer and style text, plus the three kitchen flags, back under the
        /// same keys InitKitchenPrinter reads. The slots are written in the order 1, 2, 4, 3, which
        /// does not matter because each write uses its own key. The method always returns true.
        /// </summary>
        private bool SetKitchenPrinterSetting()
        {
            Gfunc.SetLocalSysParam("pos", "kitchen_print1", cbxKitchenPrinter1.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "kitchen_print1_style", cbxKitchenStyle1.Text, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "kitchen_print2", cbxKitchenPrinter2.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "kitchen_print2_style", cbxKitchenStyle2.Text, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "kitchen_print4", cbxKitchenPrinter4.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "kitchen_print4_style", cbxKitchenStyle4.Text, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "kitchen_print3", cbxKitchenPrinter3.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "kitchen_print3_style", cbxKitchenStyle3.Text, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "kitchen_single_print", ckbSinglePrint.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "food_printlast", ckbfoodprintlast.Checked ? "1" : "0", RetailGlobal.InitFile);
            // The count is stored as the trimmed text exactly as typed. No numeric check is made
            // here.
            Gfunc.SetLocalSysParam("pos", "food_printlast_num", txtfoodprintlastnum.Text.Trim(), RetailGlobal.InitFile);
            return true;
        }
        #endregion
        #region 标签打印页面
        /// <summary>
        /// Loads the label printer's model, port, paper height and width, and row height into the
        /// page. The printer-name fields are shown only for a USB port.
        /// </summary>
        private void InitLabelPrinterSetting()
        {
            // The name label and box start hidden and are revealed only by the port check at the
            // end of the method.
            lblSBPrinterName.Visible = false;
            txtSBPrinterName.Visible = false;
            // Installed printers fill the model list. Unlike the kitchen lists, this list is not
            // cleared first.
            foreach (string MyPrintDocument in PrinterSettings.InstalledPrinters)
            {
                cbxSBType.Items.Add(MyPrintDocument);
            }

            string pname = Gfunc.GetLocalSysParam("pos", "label_printer_name", "", RetailGlobal.InitFile);
            string pmodel = Gfunc.GetLocalSysParam("pos", "label_printer_model", "NONE", RetailGlobal.InitFile);
            string pport = Gfunc.GetLocalSysParam("pos", "label_printer_port", "NONE", RetailGlobal.InitFile);
            // Defaults apply when a key is missing: height "37", width "60", row height "25", and
            // "NONE" for model and port.
            string pheight = Gfunc.GetLocalSysParam("pos", "label_print_height", "37", RetailGlobal.InitFile);
            string pwidth = Gfunc.GetLocalSysParam("pos", "label_print_width", "60", RetailGlobal.InitFile);
            string prowh = Gfunc.GetLocalSysParam("pos", "label_print_rowheight", "25", RetailGlobal.InitFile);
            txtSBPrinterName.Text = pname;
            cbxSBType.Text = pmodel;
            cbxSBPort.Text = pport;

            txtSBPaperH.Text = pheight;
            txtSBPaperW.Text = pwidth;
            txtSBFontH.Text = prowh;
            // The port comparison ignores case, so a stored "usb" or "USB" both show the
            // printer-name fields.
            if (pport.Equals("usb", StringComparison.CurrentCultureIgnoreCase))
            {
                lblSBPrinterName.Visible = true;
                txtSBPrinterName.Visible = true;
            }
        }
        /// <summary>
        /// Validates the label-printer inputs and then saves them. All checks run before any write,
        /// so a rejected form leaves every stored value unchanged. The method returns false after
        /// showing a message, or true once everything is saved.
        /// </summary>
        private bool SetLabelPrinterSetting()
        {
            string pname = txtSBPrinterName.Text.Trim();
            string pport = cbxSBPort.Text.Trim();
            string pmodel = cbxSBType.Text.Trim();
            string pheight = txtSBPaperH.Text.Trim();
            string pwidth = txtSBPaperW.Text.Trim();
            string prowh = txtSBFontH.Text.Trim();
            // Only a port text of exactly "USB" requires a driver name. With that port and an
            // empty name, the method refuses to save.
            if (pport.Equals("USB") && string.IsNullOrEmpty(pname))
            {
                MessageBox.Show("请设置USB口打印机的驱动名称!", RetailGlobal.AppTitle);
                return false;
            }
            bool isInt = true;
            int i;
            // Each numeric box must be empty or parse as an int. For example, "37" passes, ""
            // passes, and "37.5" or "abc" is rejected with its own message. The parsed value in i
            // is not used.
            isInt = int.TryParse(pheight, out i);
            if (!isInt && pheight.Trim() != "")
            {
                MessageBox.Show("标签纸高度不是正确的数字!", RetailGlobal.AppTitle);
                return false;
            }
            isInt = int.TryParse(pwidth.Trim(), out i);
            if (!isInt && pwidth.Trim() != "")
            {
                MessageBox.Show("标签纸宽度不是正确的数字!", RetailGlobal.AppTitle);
                return false;
            }
            isInt = int.TryParse(prowh.Trim(), out i);
            if (!isInt && prowh.Trim() != "")
            {
                MessageBox.Show("打印字体行高不是正确的数字!", RetailGlobal.AppTitle);
                return false;
            }
            Gfunc.SetLocalSysParam("pos", "label_printer_name", pname, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "label_printer_model", pmodel, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "label_printer_port", pport, RetailGlobal.InitFile);
            // An empty height, width or row height is saved as "0" instead of as an empty string.
            Gfunc.SetLocalSysParam("pos", "label_print_height", pheight == "" ? "0" : pheight, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "label_print_width", pwidth == "" ? "0" : pwidth, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "label_print_rowheight", prowh == "" ? "0" : prowh, RetailGlobal.InitFile);
            return true;
        }
        /// <summary>
        /// Sets each label-content checkbox from its stored flag. A box is checked only when the
        /// value is exactly "1". Most fields default to on, while the big sheet number and card
        /// number default to off.
        /// </summary>
        public void InitLabelPrintFormat()
        {
            //非遁标签打印信息
            chkLSheetNoBig.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_shtnobig", "0", RetailGlobal.InitFile) == "1";
            chkLSheetNo.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_shtno", "1", RetailGlobal.InitFile) == "1";
            chkLItemName.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_iname", "1", RetailGlobal.InitFile) == "1";
            chkLPrice.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_price", "1", RetailGlobal.InitFile) == "1";
            chkLQty.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_qty", "1", RetailGlobal.InitFile) == "1";
            chkLDate.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_date", "1", RetailGlobal.InitFile) == "1";
            chkLBranch.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_branch", "1", RetailGlobal.InitFile) == "1";
            txtLBranch.Text = Gfunc.GetLocalSysParam("pos", "lbl_head_branch", "门店:", RetailGlobal.InitFile);
            chkLMethod.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_method", "1", RetailGlobal.InitFile) == "1";            
            // The branch header text turns black only when it differs from the default "门店:". When
            // the default is kept, the box retains the colour it already had.
            if (txtLBranch.Text != "门店:")
            {
                txtLBranch.ForeColor = Color.Black;
            }
            chkLTel.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_tel", "1", RetailGlobal.InitFile) == "1";
            chxLCardNo.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_cardno", "0", RetailGlobal.InitFile) == "1";
        }
        /// <summary>
        /// 初始化厨房详情格式
        /// </summary>
        public void InitKitchenDetailFormat()
        {
            // Each kitchen detail field is shown as checked only for a stored "1", and every field
            // defaults to "1" when its key is absent.
            cbKitchenFlowNo.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_FlowNo", "1", RetailGlobal.InitFile) == "1";
            cbKitchenItemName.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_ItemName", "1", RetailGlobal.InitFile) == "1";
            cbKitchenQty.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_Qty", "1", RetailGlobal.InitFile) == "1";
            cbKitchenMemo.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_Memo", "1", RetailGlobal.InitFile) == "1";
            cbKitchenTime.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_Time", "1", RetailGlobal.InitFile) == "1";
            cbKitchenBranchNo.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_BranchNo", "1", RetailGlobal.InitFile) == "1";
            cbKitchenBranchName.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_BranchName", "1", RetailGlobal.InitFile) == "1";
            cbKitchenSaleMan.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_SaleMan", "1", RetailGlobal.InitFile) == "1";
        }
        /// <summary>
        /// Writes each label-content checkbox as "1" or "0", and the trimmed branch header text,
        /// under the keys InitLabelPrintFormat reads. The method always returns true.
        /// </summary>
        public bool SetLabelPrintFormat()
        {
            Gfunc.SetLocalSysParam("pos", "lbl_prt_shtnobig", chkLSheetNoBig.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_shtno", chkLSheetNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_iname", chkLItemName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_price", chkLPrice.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_qty", chkLQty.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_date", chkLDate.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_branch", chkLBranch.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_head_branch", txtLBranch.Text.Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_method", chkLBranch.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_tel", chkLTel.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_method", chkLMethod.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_cardno", chxLCardNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            return true;
        }

        /// <summary>
        /// 初始化一倍重标签打印格式
        /// </summary>
        public void InitLabelPrintFormatOfYBZ()
        {
            //商品编码,商品名称,条码,商品单价,数量,会员卡号,会员卡名称,消费金额
            chkYItemNo.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_itemno", "1", RetailGlobal.InitFile) == "1";
            // Loads the flags for this label format. Card number, card name and the predate option
            // default to off, and the other fields default to on.
            chkYItemName.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_itemname", "1", RetailGlobal.InitFile) == "1";
            chkYPrice.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_price", "1", RetailGlobal.InitFile) == "1";
            chkYQty.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_qty", "1", RetailGlobal.InitFile) == "1";
            chkYCardNo.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_cardno", "0", RetailGlobal.InitFile) == "1";
            chkYCardName.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_cardname", "0", RetailGlobal.InitFile) == "1";
            chkYAmount.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_amount", "1", RetailGlobal.InitFile) == "1";
            chkPreDate.Checked = Gfunc.GetLocalSysParam("pos", "label_print_predate", "0", RetailGlobal.InitFile) == "1";
        }

        /// <summary>
        /// 保存一倍重标签格式
        /// </summary>
        /// <returns></returns>
        public bool SetLabelPrintFormatOfYBZ()
        {
            // Any exception from a write is logged through Gfunc.WriteErrorLog and turned into a
            // false result. Writes that finished before the failure stay saved.
            try
            {
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_itemno", chkYItemNo.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_itemname", chkYItemName.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_price", chkYPrice.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_qty", chkYQty.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_cardno", chkYCardNo.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_cardname", chkYCardName.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_amount", chkYAmount.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "label_print_predate", chkPreDate.Checked ? "1" : "0", RetailGlobal.InitFile);
                return true;
            }
            catch (Exception err)
            {
                Gfunc.WriteErrorLog(err.Message);
                return false;
            }
        }

        /// <summary>
        /// 保存厨打详情格式
        /// </summary>
        /// <returns></returns>
        public bool SetKitchenDetailFormat()
        {
            // Mirrors InitKitchenDetailFormat key for key, storing each checkbox as "1" or "0".
            // The method always returns true.
            Gfunc.SetLocalSysParam("pos", "Kitchen_FlowNo", cbKitchenFlowNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_ItemName", cbKitchenItemName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_Qty", cbKitchenQty.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_Memo", cbKitchenMemo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_Time", cbKitchenTime.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_BranchNo", cbKitchenBranchNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_BranchName", cbKitchenBranchName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_SaleMan", cbKitchenSaleMan.Checked ? "1" : "0", RetailGlobal.InitFile);
            return true;
        }
        #endregion
        #region 自定义面板
        /// <summary>
        /// Shows the current function-key binding on every key button in the tab pages of
        /// tabControlNav1 and in tpSaleKey, tpTotKey and tpGeneralKey. A key button is any control
        /// whose exact type matches btnDel's type and that has a Tag. First every such button is
        /// reset to "未设置". Then, for each entry in _keyUsed, buttons whose Tag function id matches
        /// the entry's func_id, ignoring case, get the entry's key text. The method always returns
        /// true.
        /// </summary>
        private bool GetCustomKeySettings()
        {
            // The three tip labels are blanked so no message from an earlier edit stays visible
            // after a reload.
            lblTips.Text = "";
            lblTotTips.Text = "";
            lblGeneralTips.Text = "";
            // 首先获取
            _keyUsed = RetailGlobal.Bll.GetFuncKeys(false);

            foreach (TabPage t in tabControlNav1.TabPages)
            {
                foreach (Control c in t.Controls)
                {
                    // The type test uses GetType equality, so a control of a derived button type
                    // is not treated as a key button.
                    if (c.GetType() == btnDel.GetType() && c.Tag != null)
                    {
                        c.Text = "未设置";
                    }
                }
            }
            foreach (Control c in tpSaleKey.Controls)
            {
                if (c.GetType() == btnDel.GetType() && c.Tag != null)
                {
                    c.Text = "未设置";
                }
            }
            foreach (Control c in tpTotKey.Controls)
            {
                if (c.GetType() == btnDel.GetType() && c.Tag != null)
                {
                    c.Text = "未设置";
                }
            }
            foreach (Control c in tpGeneralKey.Controls)
            {
                if (c.GetType() == btnDel.GetType() && c.Tag != null)
                {
                    c.Text = "未设置";
                }
            }
            // 操作界面操作
            foreach (KeyValuePair<string, t_rm_function> kv in _keyUsed)
            {
                foreach (TabPage t in tabControlNav1.TabPages)
                {
                    foreach (Control c in t.Controls)
                    {
                        if (c.GetType() == btnDel.GetType() && c.Tag != null)
                        {
                            // The Tag must hold at least two '|'-separated parts, with the
                            // function id first; a Tag with no '|' makes tag[1] throw. keyName is
                            // read but not used in this method.
                            string[] tag = c.Tag.ToString().Split('|');
                            string funcId = tag[0];
                            string keyName = tag[1];
                            if (funcId.ToLower() == kv.Value.func_id.ToLower())
                            {
                                // A key name containing "&&" puts the button back to "未设置". Any
                                // other key name is shown in lowercase, and the break stops
                                // scanning the rest of this page's controls for the current entry.
                                if (kv.Key.Contains("&&"))
                                {
                                    c.Text = "未设置";
                                }
                                else
                                {
                                    c.Text = kv.Key.ToLower();
                                    break;   //只允许有一个组合键
                                }
                            }

                        }
                    }
                }
            }
            // From here _keyUsed is loaded with GetFuncKeys(true) for the sale, total and general
            // pages, instead of the false argument used for the navigation pages.
            _keyUsed = RetailGlobal.Bll.GetFuncKeys(true);
            foreach (KeyValuePair<string, t_rm_function> kv in _keyUsed)
            {
                foreach (Control c in tpSaleKey.Controls)
                {
                    if (c.GetType() == btnDel.GetType() && c.Tag != null)
                    {
                        string[] tag = c.Tag.ToString().Split('|');
                        string funcId = tag[0];
                        string keyName = tag[1];
                        if (funcId.ToLower() == kv.Value.func_id.ToLower())
                        {
                            if (kv.Key.Contains("&&"))
                            {
                                c.Text = "未设置";
                            }
                            else
                            {
                                c.Text = kv.Key.ToLower();
                                break;   //只允许有一个组合键
                            }
                        }
                    }
                }
            }
            _keyUsed = RetailGlobal.Bll.GetFuncKeys(true);
            foreach (KeyValuePair<string, t_rm_function> kv in _keyUsed)
            {
                foreach (Control c in tpTotKey.Controls)
                {
                    if (c.GetType() == btnDel.GetType() && c.Tag != null)
                    {
                        string[] tag = c.Tag.ToString().Split('|');
                        string funcId = tag[0];
                        string keyName = tag[1];
                        if (funcId.ToLower() == kv.Value.func_id.ToLower())
                        {
                            if (kv.Key.Contains("&&"))
                            {
                                c.Text = "未设置";
                            }
                            else
                            {
                                c.Text = kv.Key.ToLower();
                                break;   //只允许有一个组合键
                            }
                        }
                    }
                }
            }
            _keyUsed = RetailGlobal.Bll.GetFuncKeys(true);
            foreach (KeyValuePair<string, t_rm_function> kv in _keyUsed)
            {
                foreach (Control c in tpGeneralKey.Controls)
                {
                    if (c.GetType() == btnDel.GetType() && c.Tag != null)
                    {
                        string[] tag = c.Tag.ToString().Split('|');
                        string funcId = tag[0];
                        string keyName = tag[1];
                        if (funcId.ToLower() == kv.Value.func_id.ToLower())
                        {
                            if (kv.Key.Contains("&&"))
                            {
                                c.Text = "未设置";
                            }
                            else
                            {
                                c.Text = kv.Key.ToLower();
                                break;   //只允许有一个组合键
                            }
                        }
                    }
                }
            }
            // This final reload leaves _keyUsed holding the GetFuncKeys(true) result. That
            // dictionary is the one SetCustomKeySettings later passes to SetFuncKey.
            _keyUsed = RetailGlobal.Bll.GetFuncKeys(true);

            return true;
        }
        /// <summary>
        /// Saves _keyUsed through RetailGlobal.Bll.SetFuncKey only when _keyNeedSavKey is set. If
        /// nothing changed, the method returns true without writing.
        /// </summary>
        private bool SetCustomKeySettings()
        {
            if (_keyNeedSavKey)
            {
                try
                {
                    RetailGlobal.Bll.SetFuncKey(_keyUsed);
                }
                catch (Exception err)
                {
                    // On failure the flag stays set, so the next save attempt tries again. The
                    // method returns false after showing the error text.
                    MessageBox.Show("没有正确保存功能键设置！\n" + err.Message, RetailGlobal.AppTitle);
                    return false;
                }
                // The flag is cleared only after a successful save, which prevents writing the
                // same keys twice.
                _keyNeedSavKey = false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Loads every pricing-scale option from the "PricingScale" section into the page. Each
        /// flag counts as on only for a stored "1", with a default of "0". The whole body is
        /// wrapped in a try with an empty catch, so a failure partway leaves the remaining controls
        /// unfilled, yet the method still returns true.
        /// </summary>
        private bool GetPricingScaleSettings()
        {
            try
            {
                string ds982 = "";
                ds982 = Gfunc.GetLocalSysParam("PricingScale", "ds982", "0", RetailGlobal.InitFile);
                if (ds982 == "1")
                {
                    chkDS982.Checked = true;
                }
                else
                {
                    chkDS982.Checked = false;
                }
                string IsEnable = "";
                IsEnable = Gfunc.GetLocalSysParam("PricingScale", "getweight", "0", RetailGlobal.InitFile);
                if (IsEnable == "1")
                {
                    chkPricingScale.Checked = true;
                }
                else
                {
                    chkPricingScale.Checked = false;
                }

                string IsAuto = "";
                IsAuto = Gfunc.GetLocalSysParam("PricingScale", "pos_auto_get_weight", "0", RetailGlobal.InitFile);
                // Automatic weighing controls whether the continuity option can be changed.
                // chkContinuity is enabled only when pos_auto_get_weight is "1", although its
                // checked state is still loaded below either way.
                if (IsAuto == "1")
                {
                    chkIsAuto.Checked = true;
                    chkContinuity.Enabled = true;
                }
                else
                {
                    chkIsAuto.Checked = false;
                    chkContinuity.Enabled = false;
                }
                IsAuto = Gfunc.GetLocalSysParam("PricingScale", "pos_continuity_get_weight", "0", RetailGlobal.InitFile);
                if (IsAuto == "1")
                {
                    chkContinuity.Checked = true;
                }
                else
                {
                    chkContinuity.Checked = false;
                }
                IsAuto = Gfunc.GetLocalSysParam("PricingScale", "pos_is_showwgt", "0", RetailGlobal.InitFile);
                if (IsAuto == "1")
                {
                    chkShowWgt.Checked = true;
                }
                else
                {
                    chkShowWgt.Checked = false;
                }

                string machine = "";
                machine = Gfunc.GetLocalSysParam("PricingScale", "com_machine", "", RetailGlobal.InitFile);
                combMachine.Text = machine;

                string chbViva = "";
                chbViva = Gfunc.GetLocalSysParam("PricingScale", "pos_is_viva8217", "0", RetailGlobal.InitFile);
                if (chbViva == "1")
                {
                    chbVIVA8217.Checked = true;
                    // The machine handler is called directly, with null sender and arguments,
                    // after the checkbox is set. It therefore runs with the loaded flag already
                    // applied, and it runs again for each enabled protocol flag below.
                    combMachine_SelectedValueChanged(null, null);
                }
                else
                {
                    chbVIVA8217.Checked = false;
                }

                string chbAcs = "";
                chbAcs = Gfunc.GetLocalSysParam("PricingScale", "pos_is_AcsAa5a", "0", RetailGlobal.InitFile);
                if (chbAcs == "1")
                {
                    chbAcsAa5a.Checked = true;
                    combMachine_SelectedValueChanged(null, null);
                }
                else
                {
                    chbAcsAa5a.Checked = false;
                }
                
                string cbxTCS200Value = "";
                cbxTCS200Value = Gfunc.GetLocalSysParam("PricingScale", "pos_is_Tcs200", "0", RetailGlobal.InitFile);
                if (cbxTCS200Value == "1")
                {
                    cbxTCS200.Checked = true;
                    combMachine_SelectedValueChanged(null, null);
                }
                else
                {
                    cbxTCS200.Checked = false;
                }

                string rbTCS3 = "";
                rbTCS3 = Gfunc.GetLocalSysParam("PricingScale", "pos_is_TcsDigit", "0", RetailGlobal.InitFile);
                // The two digit radio buttons are set explicitly in both branches. A stored "1"
                // selects 3 digits, and any other value selects 2.
                if (rbTCS3 == "1")
                {
                    rbdigit3.Checked = true;
                    rbdigit2.Checked = false;
                    combMachine_SelectedValueChanged(null, null);
                }
                else 
                {
                    rbdigit3.Checked = false;
                    rbdigit2.Checked = true;
                }
                //通讯端口设置
                machine = Gfunc.GetLocalSysParam("PricingScale", "com_port", "", RetailGlobal.InitFile);
                combPort.Text = machine;

                machine = Gfunc.GetLocalSysParam("PricingScale", "com_databit", "", RetailGlobal.InitFile);
                combDatabit.Text = machine;

                machine = Gfunc.GetLocalSysParam("PricingScale", "comb_baudrate", "", RetailGlobal.InitFile);
                combBaudrate.Text = machine;

                machine = Gfunc.GetLocalSysParam("PricingScale", "comb_stopbit", "", RetailGlobal.InitFile);
                combStopbit.Text = machine;

                machine = Gfunc.GetLocalSysParam("PricingScale", "comb_check", "", RetailGlobal.InitFile);
                combCheck.Text = machine;

                machine = Gfunc.GetLocalSysParam("PricingScale", "comb_buf", "", RetailGlobal.InitFile);
                combBuf.Text = machine;

                // The weight read rate defaults to "150" and the sleep time to "80". Both are
                // placed in the boxes as raw text without parsing.
                machine = Gfunc.GetLocalSysParam("PricingScale", "pos_getweight_rate", "150", RetailGlobal.InitFile);
                txtGetRate.Text = machine;

                machine = Gfunc.GetLocalSysParam("PricingScale", "pos_getweight_sleep", "80", RetailGlobal.InitFile);
                txtSleepTime.Text = machine;

            }
            catch (Exception)
            {
            }
            return true;
        }
    }
}
