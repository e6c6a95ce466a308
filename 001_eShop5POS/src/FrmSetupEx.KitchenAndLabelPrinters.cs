/*
 * Members of the setup form that move settings between its controls and the local parameter file
 * named by RetailGlobal.InitFile, plus a grid-row swap and a color preview. Each Init or Get
 * method reads keys with Gfunc.GetLocalSysParam, giving a default for missing keys, and fills
 * check boxes, combo boxes and text boxes. The matching Set method writes the same keys back with
 * Gfunc.SetLocalSysParam and stores check boxes as "1" or "0". Function keys work differently:
 * they come from RetailGlobal.Bll into the shared _keyUsed dictionary, and SetCustomKeySettings
 * writes that dictionary back only while _keyNeedSavKey is set. Only SetLabelPrinterSetting checks
 * its input, and it can reject it before anything is written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using eShop5POS.MODEL;
using EVMETOR.Common;
using System.Drawing.Printing;
namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        #region 商品信息中，自定义的全部的字段


        /// <summary>
        /// Swaps the filepath and hdManageAd cells of the selected row with the row below it, then
        /// moves the selection down one row, so repeated clicks carry the same values further down.
        /// The other cells of both rows stay where they are. Every guard below returns without
        /// changing anything.
        /// </summary>
        private void buttonExG6_Click(object sender, EventArgs e)
        {
            if (dgvG.CurrentRow == null)
            {
                return;
            }
            // The last grid row has no row below it to swap with, so indexing Index + 1 would go
            // out of range.
            if (dgvG.Rows.IndexOf(dgvG.CurrentRow) == dgvG.RowCount - 1)//当前行为商品信息中最后一行
            {
                return;
            }
            // A row below with an empty flow_no stops the swap. The values can therefore only move
            // into rows that hold a flow number.
            if (SIString.TryStr(dgvG.Rows[dgvG.CurrentRow.Index + 1].Cells["flow_no"].Value) == "")//判断是否最后一个商品信息
            {
                return;
            }
            if (SIString.TryStr(dgvG.CurrentRow.Cells["filepath"].Value) == "")//当前字段无数据时，不执行交换操作
            {
                return;
            }
            if (SIString.TryStr(dgvG.CurrentRow.Cells["hdManageAd"].Value) == "")//当前字段无数据时，不执行交换操作
            {
                return;
            }
            // Both values are copied into locals before the current row is overwritten. Without
            // these copies, the next row's old values would be lost.
            string path = dgvG.CurrentRow.Cells["filepath"].Value.ToString();
            string hdManageAd = dgvG.CurrentRow.Cells["hdManageAd"].Value.ToString();
            dgvG.CurrentRow.Cells["filepath"].Value = dgvG.Rows[dgvG.CurrentRow.Index + 1].Cells["filepath"].Value;
            dgvG.CurrentRow.Cells["hdManageAd"].Value = dgvG.Rows[dgvG.CurrentRow.Index + 1].Cells["hdManageAd"].Value;
            dgvG.Rows[dgvG.CurrentRow.Index + 1].Cells["filepath"].Value = path;
            dgvG.Rows[dgvG.CurrentRow.Index + 1].Cells["hdManageAd"].Value = hdManageAd;
            // The right-hand side is evaluated before CurrentCell changes, so Index + 1 still
            // refers to the row that received the swapped values. Column 0 of that row becomes the
            // current cell.
            dgvG.CurrentCell = dgvG[0, dgvG.CurrentRow.Index + 1];
        }

        #endregion

        /// <summary>
        /// The red, green and blue boxes all share ResetColor on leaving focus, so the preview
        /// updates once the user leaves a box.
        /// </summary>
        private void tbRed_Leave(object sender, EventArgs e)
        {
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
        /// 设置商品行颜色
        /// </summary>
        private void ResetColor()
        {
            // Builds the lbColor preview from the three text boxes. Any channel outside 0 to 255
            // is replaced by 255 and written back into its box. For example, red "300", green "10"
            // and blue "-4" become 255, 10 and 255, and the boxes show "255", "10" and "255".
            short r = SIString.TryShort(tbRed.Text.Trim());
            short g = SIString.TryShort(tbGreen.Text.Trim());
            short b = SIString.TryShort(tbBlue.Text.Trim());
            if (r < 0 || r > 255)
            {
                r = 255;
                tbRed.Text = r.ToString();
            }
            if (g < 0 || g > 255)
            {
                g = 255;
                tbGreen.Text = g.ToString();
            }
            if (b < 0 || b > 255)
            {
                b = 255;
                tbBlue.Text = b.ToString();
            }
            // All three values are in range at this point, so Color.FromArgb gets valid
            // components.
            lbColor.BackColor = Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// 加载厨房打印机列表
        /// </summary>
        /// <returns></returns>
        private bool InitKitchenPrinter()
        {
            //小票打印机
            cbxKitchenPrinter1.Items.Clear();
            // Each of the four kitchen printer lists is rebuilt from scratch. "NONE" comes first,
            // followed by every printer that PrinterSettings.InstalledPrinters reports. Clearing
            // first keeps repeated calls from duplicating entries.
            cbxKitchenPrinter2.Items.Clear();
            cbxKitchenPrinter3.Items.Clear();
            cbxKitchenPrinter4.Items.Clear();

            cbxKitchenPrinter1.Items.Add("NONE");
            cbxKitchenPrinter2.Items.Add("NONE");
            cbxKitchenPrinter3.Items.Add("NONE");
            cbxKitchenPrinter4.Items.Add("NONE");
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                cbxKitchenPrinter1.Items.Add(printer);
                cbxKitchenPrinter2.Items.Add(printer);
                cbxKitchenPrinter3.Items.Add(printer);
                cbxKitchenPrinter4.Items.Add(printer);
            }

            //读取厨房打印机设置
            cbxKitchenPrinter1.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print1", "NONE",RetailGlobal.InitFile);
            cbxKitchenStyle1.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print1_style", "58mm", RetailGlobal.InitFile);
            cbxKitchenPrinter2.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print2", "NONE", RetailGlobal.InitFile);
            cbxKitchenStyle2.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print2_style", "58mm", RetailGlobal.InitFile);
            cbxKitchenPrinter3.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print3", "NONE", RetailGlobal.InitFile);
            cbxKitchenStyle3.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print3_style", "58mm", RetailGlobal.InitFile);
            cbxKitchenPrinter4.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print4", "NONE", RetailGlobal.InitFile);
            cbxKitchenStyle4.Text = Gfunc.GetLocalSysParam("pos", "kitchen_print4_style", "58mm", RetailGlobal.InitFile);
            // The two flags are parsed differently. Single print is checked for any stored value
            // except "0", while the print-last flag is checked only for exactly "1". A stored "2"
            // would check the first and not the second.
            ckbSinglePrint.Checked = Gfunc.GetLocalSysParam("pos", "kitchen_single_print", "0", RetailGlobal.InitFile) != "0";
            ckbfoodprintlast.Checked = Gfunc.GetLocalSysParam("pos", "food_printlast", "0", RetailGlobal.InitFile) == "1";
            // The count is put into the box as stored text and is not parsed here. It defaults to
            // "5".
            txtfoodprintlastnum.Text = Gfunc.GetLocalSysParam("pos", "food_printlast_num", "5", RetailGlobal.InitFile);
            
                // This method always reports success; nothing in it returns false.
                return true;
        }

        /// <summary>
        /// 保存厨房打印机设置
        /// </summary>
        /// <returns></returns>
        private bool SetKitchenPrinterSetting()
        {
            //打印机
            Gfunc.SetLocalSysParam("pos", "kitchen_print1", cbxKitchenPrinter1.Text,RetailGlobal.InitFile);
            // Writes back the same keys that InitKitchenPrinter reads. The printer and style combo
            // texts are stored as they are, including "NONE".
            Gfunc.SetLocalSysParam("pos", "kitchen_print1_style", cbxKitchenStyle1.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "kitchen_print2", cbxKitchenPrinter2.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "kitchen_print2_style", cbxKitchenStyle2.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "kitchen_print4", cbxKitchenPrinter4.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "kitchen_print4_style", cbxKitchenStyle4.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "kitchen_print3", cbxKitchenPrinter3.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "kitchen_print3_style", cbxKitchenStyle3.Text, RetailGlobal.InitFile);
            // Check boxes are stored as "1" or "0". Both parse rules in InitKitchenPrinter read
            // these values back correctly.
            Gfunc.SetLocalSysParam("pos", "kitchen_single_print", ckbSinglePrint.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "food_printlast", ckbfoodprintlast.Checked ? "1" : "0", RetailGlobal.InitFile);
            // The print-last count is trimmed but not checked for being a number before it is
            // stored.
            Gfunc.SetLocalSysParam("pos", "food_printlast_num", txtfoodprintlastnum.Text.Trim(), RetailGlobal.InitFile);
            return true;
        }

        /// <summary>
        /// 初始化标签打印机设置
        /// </summary>
        private void InitLabelPrinterSetting()
        {
            // The driver-name label and box start hidden. They are shown again further down only
            // when the stored port is USB.
            lblSBPrinterName.Visible = false;
            txtSBPrinterName.Visible = false;

            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                // Installed printer names are appended to the model list, so a stored model can
                // match a real printer name.
                cbxSBType.Items.Add(printer);
            }

            //读取标签打印机参数
            string prtName = Gfunc.GetLocalSysParam("pos", "label_printer_name", "",RetailGlobal.InitFile);
            string prtModel = Gfunc.GetLocalSysParam("pos", "label_printer_model", "NONE", RetailGlobal.InitFile);
            string prtPort = Gfunc.GetLocalSysParam("pos", "label_printer_port", "NONE", RetailGlobal.InitFile);
            string labelH = Gfunc.GetLocalSysParam("pos", "label_print_height", "37", RetailGlobal.InitFile);
            string labelW = Gfunc.GetLocalSysParam("pos", "label_print_width", "60", RetailGlobal.InitFile);
            string labelFontH = Gfunc.GetLocalSysParam("pos", "label_print_rowheight", "25", RetailGlobal.InitFile);

            txtSBPrinterName.Text = prtName;
            cbxSBType.Text = prtModel;
            cbxSBPort.Text = prtPort;
            txtSBPaperH.Text = labelH;
            txtSBPaperW.Text = labelW;
            txtSBFontH.Text = labelFontH;

            // This comparison ignores case, so stored values of "usb" and "USB" both reveal the
            // driver-name fields.
            if (prtPort.Equals("usb",StringComparison.CurrentCultureIgnoreCase))
            {
                lblSBPrinterName.Visible = true;
                txtSBPrinterName.Visible = true;
            }
        }

        /// <summary>
        /// 保存标签打印机设置
        /// </summary>
        /// <returns></returns>
        private bool SetLabelPrinterSetting()
        {
            // Every field is trimmed once here. All three checks below run before any value is
            // written, so a rejected save leaves every stored label-printer key unchanged.
            string prtName = txtSBPrinterName.Text.Trim();
            string prtPort = cbxSBPort.Text.Trim();
            string prtModel = cbxSBType.Text.Trim();
            string labelH = txtSBPaperH.Text.Trim();
            string labelW = txtSBPaperW.Text.Trim();
            string labelFontH = txtSBFontH.Text.Trim();

            // A USB port needs a driver name. This test matches "USB" exactly, so other casings of
            // the port skip it.
            if (prtPort.Equals("USB") && string.IsNullOrEmpty(prtName))
            {
                MessageBox.Show("请设置USB口打印机的驱动名称!", RetailGlobal.AppTitle);
                return false;
            }

            bool isOk = true;
            int size = 0;

            // The parsed size is thrown away; TryParse is used only to test the text. Blank text
            // is accepted, so only non-empty text that does not parse, such as "3a", is rejected.
            isOk = int.TryParse(labelH, out size);
            if (!isOk && labelH.Trim() != "")
            {
                MessageBox.Show("标签纸高度不是正确的数字!", RetailGlobal.AppTitle);
                return false;
            }

            isOk = int.TryParse(labelW.Trim(), out size);
            if (!isOk && labelW.Trim() != "")
            {
                MessageBox.Show("标签纸宽度不是正确的数字!", RetailGlobal.AppTitle);
                return false;
            }

            isOk = int.TryParse(labelFontH.Trim(), out size);
            if (!isOk && labelFontH.Trim() != "")
            {
                MessageBox.Show("打印字体行高不是正确的数字!", RetailGlobal.AppTitle);
                return false;
            }

            Gfunc.SetLocalSysParam("pos", "label_printer_name", prtName, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "label_printer_model", prtModel, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "label_printer_port", prtPort,RetailGlobal.InitFile);
            // A blank height, width or row height is stored as "0" instead of an empty string. For
            // example, a blank width box saves label_print_width=0.
            Gfunc.SetLocalSysParam("pos", "label_print_height", labelH == "" ? "0" : labelH, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "label_print_width", labelW == "" ? "0" : labelW, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "label_print_rowheight", labelFontH == "" ? "0" : labelFontH, RetailGlobal.InitFile);

            return true;
        }

        /// <summary>
        /// 初始化标签打印的格式
        /// </summary>
        public void InitLabelPrintFormat()
        {
            // Every label field flag is stored as "1" or "0". The sheet-number-large and
            // card-number flags default to off, and the rest default to on.
            this.chkLSheetNoBig.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_shtnobig", "0", RetailGlobal.InitFile) == "1";
            this.chkLSheetNo.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_shtno", "1", RetailGlobal.InitFile) == "1";
            this.chkLItemName.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_iname", "1", RetailGlobal.InitFile) == "1";
            this.chkLPrice.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_price", "1", RetailGlobal.InitFile) == "1";
            this.chkLQty.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_qty", "1", RetailGlobal.InitFile) == "1";
            this.chkLDate.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_date", "1", RetailGlobal.InitFile) == "1";
            this.chkLBranch.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_branch", "1", RetailGlobal.InitFile) == "1";
            this.txtLBranch.Text = Gfunc.GetLocalSysParam("pos", "lbl_head_branch", "门店:", RetailGlobal.InitFile);
            this.chkLMethod.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_method", "1", RetailGlobal.InitFile) == "1";

            // The fore color is set to black only when the stored heading differs from the default
            // "门店:". Otherwise the box keeps the color it already had.
            if (this.txtLBranch.Text != "门店:")
            {
                this.txtLBranch.ForeColor = System.Drawing.Color.Black;
            }

            this.chkLTel.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_tel", "1", RetailGlobal.InitFile) == "1";
            this.chxLCardNo.Checked = Gfunc.GetLocalSysParam("pos", "lbl_prt_cardno", "0", RetailGlobal.InitFile) == "1";
        }

        /// <summary>
        /// 初始化厨打的格式
        /// </summary>
        public void InitKitchenDetailFormat()
        {
            // Each kitchen ticket field is on unless its key holds something other than "1".
            // Missing keys default to "1".
            this.cbKitchenFlowNo.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_FlowNo", "1", RetailGlobal.InitFile) == "1";
            this.cbKitchenItemName.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_ItemName", "1", RetailGlobal.InitFile) == "1";
            this.cbKitchenQty.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_Qty", "1", RetailGlobal.InitFile) == "1";
            this.cbKitchenMemo.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_Memo", "1", RetailGlobal.InitFile) == "1";
            this.cbKitchenTime.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_Time", "1", RetailGlobal.InitFile) == "1";
            this.cbKitchenBranchNo.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_BranchNo", "1", RetailGlobal.InitFile) == "1";
            this.cbKitchenBranchName.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_BranchName", "1", RetailGlobal.InitFile) == "1";
            this.cbKitchenSaleMan.Checked = Gfunc.GetLocalSysParam("pos", "Kitchen_SaleMan", "1", RetailGlobal.InitFile) == "1";
        }

        /// <summary>
        /// 保存标签打印的格式
        /// </summary>
        public bool SetLabelPrintFormat()
        {
            // Writes each label-format check box as "1" or "0", plus the trimmed branch heading,
            // under the keys that InitLabelPrintFormat reads.
            Gfunc.SetLocalSysParam("pos", "lbl_prt_shtnobig", this.chkLSheetNoBig.Checked ? "1" : "0",RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_shtno", this.chkLSheetNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_iname", this.chkLItemName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_price", this.chkLPrice.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_qty", this.chkLQty.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_date", this.chkLDate.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_branch", this.chkLBranch.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_head_branch", this.txtLBranch.Text.Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_method", this.chkLBranch.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_tel", this.chkLTel.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_method", this.chkLMethod.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "lbl_prt_cardno", this.chxLCardNo.Checked ? "1" : "0", RetailGlobal.InitFile);

            return true;
        }

        /// <summary>
        /// Loads the YBZ label field flags. Card number, card name and the label_print_predate flag
        /// default to off, and the others default to on.
        /// </summary>
        public void InitLabelPrintFormatOfYBZ()
        {
            this.chkYItemNo.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_itemno", "1", RetailGlobal.InitFile) == "1";
            this.chkYItemName.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_itemname", "1", RetailGlobal.InitFile) == "1";
            this.chkYPrice.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_price", "1", RetailGlobal.InitFile) == "1";
            this.chkYQty.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_qty", "1", RetailGlobal.InitFile) == "1";
            this.chkYCardNo.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_cardno", "0", RetailGlobal.InitFile) == "1";
            this.chkYCardName.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_cardname", "0", RetailGlobal.InitFile) == "1";
            this.chkYAmount.Checked = Gfunc.GetLocalSysParam("pos", "lbl_ybz_amount", "1", RetailGlobal.InitFile) == "1";
            this.chkPreDate.Checked = Gfunc.GetLocalSysParam("pos", "label_print_predate", "0", RetailGlobal.InitFile) == "1";
        }

        /// <summary>
        /// Saves the YBZ flags under the keys InitLabelPrintFormatOfYBZ reads.
        /// </summary>
        public bool SetLabelPrintFormatOfYBZ()
        {
            try
            {
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_itemno", this.chkYItemNo.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_itemname", this.chkYItemName.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_price", this.chkYPrice.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_qty", this.chkYQty.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_cardno", this.chkYCardNo.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_cardname", this.chkYCardName.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "lbl_ybz_amount", this.chkYAmount.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "label_print_predate", this.chkPreDate.Checked ? "1" : "0", RetailGlobal.InitFile);

                return true;
            }
            catch (Exception ex)
            {
                // If any write throws, the error message is logged and the method returns false.
                // Keys written before the failing one keep their new values.
                Gfunc.WriteErrorLog(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 保存厨打的格式
        /// </summary>
        public bool SetKitchenDetailFormat()
        {
            // Saves the kitchen ticket field flags under the same keys InitKitchenDetailFormat
            // reads, as "1" or "0". This method always returns true.
            Gfunc.SetLocalSysParam("pos", "Kitchen_FlowNo", this.cbKitchenFlowNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_ItemName", this.cbKitchenItemName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_Qty", this.cbKitchenQty.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_Memo", this.cbKitchenMemo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_Time", this.cbKitchenTime.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_BranchNo", this.cbKitchenBranchNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_BranchName", this.cbKitchenBranchName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "Kitchen_SaleMan", this.cbKitchenSaleMan.Checked ? "1" : "0", RetailGlobal.InitFile);

            return true;
        }

        /// <summary>
        /// 读取自定义功能键设置
        /// </summary>
        /// <returns></returns>
        private bool GetCustomKeySettings()
        {
            // Refreshes the function-key buttons. Every tagged button of btnDel's type is first
            // reset to "未设置". Each entry of _keyUsed is then matched to a button by func_id, and
            // that button shows the entry's key text.
            lblTips.Text = "";
            lblTotTips.Text = "";
            lblGeneralTips.Text = "";

            // The first pass uses GetFuncKeys(false) for the pages of tabControlNav1. The three
            // keyboard pages below are filled from GetFuncKeys(true).
            _keyUsed = RetailGlobal.Bll.GetFuncKeys(false);
            foreach (TabPage tp in tabControlNav1.TabPages)
            {
                foreach (Control control in tp.Controls)
                {
                    // A button takes part only if it has exactly btnDel's runtime type and a
                    // non-null Tag. This leaves other controls on the pages untouched.
                    if (control.GetType() == btnDel.GetType() && control.Tag != null)
                    {
                        control.Text = "未设置";
                    }
                }
            }
            foreach (Control control in tpSaleKey.Controls)
            {
                if (control.GetType() == btnDel.GetType() && control.Tag != null)
                {
                    control.Text = "未设置";
                }
            }
            foreach (Control control in tpTotKey.Controls)
            {
                if (control.GetType() == btnDel.GetType() && control.Tag != null)
                {
                    control.Text = "未设置";
                }
            }
            foreach (Control control in tpGeneralKey.Controls)
            {
                if (control.GetType() == btnDel.GetType() && control.Tag != null)
                {
                    control.Text = "未设置";
                }
            }

            //灰色背景键盘设置，
            foreach (KeyValuePair<string, t_rm_function> item in _keyUsed)
            {
                foreach (TabPage tp in tabControlNav1.TabPages)
                {
                    foreach (Control control in tp.Controls)
                    {
                        if (control.GetType() == btnDel.GetType() && control.Tag != null)
                        {
                            // The Tag must hold the function id, a '|' and a second part. A Tag
                            // without '|' would fail at the index [1].
                            string[] sPKey = control.Tag.ToString().Split('|');
                            string func_id = sPKey[0];
                            string strKeyBoard = sPKey[1];

                            // Function ids are compared in lower case, so "F_SALE" in a Tag
                            // matches "f_sale" in the model.
                            if (func_id.ToLower() == item.Value.func_id.ToLower())
                            {
                                // An entry whose key contains "&&" puts "未设置" back on the button.
                                // Matching entries run in dictionary order, so the last matching
                                // entry decides the text. For example, "f5" followed by "ctrl&&f5"
                                // for the same function ends at "未设置".
                                if (item.Key.Contains("&&"))//组合键忽略
                                {
                                    control.Text = "未设置";
                                }
                                else
                                {
                                    control.Text = item.Key.ToLower();
                                    // This break leaves only the loop over the current page's
                                    // controls. The remaining pages are still scanned for the same
                                    // entry.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            //主功能键设置
            _keyUsed = RetailGlobal.Bll.GetFuncKeys(true);
            foreach (KeyValuePair<string, MODEL.t_rm_function> item in _keyUsed)
            {
                foreach (Control control in tpSaleKey.Controls)
                {
                    if (control.GetType() == btnDel.GetType() && control.Tag != null)
                    {
                        string[] sPKey = control.Tag.ToString().Split('|');
                        string func_id = sPKey[0];
                        string strKeyBoard = sPKey[1];

                        if (func_id.ToLower() == item.Value.func_id.ToLower())
                        {
                            if (item.Key.Contains("&&"))//组合键忽略
                            {
                                control.Text = "未设置";
                            }
                            else
                            {
                                control.Text = item.Key.ToLower();
                                break;
                            }
                        }
                    }
                }
            }

            //合计键盘功能键设置
            _keyUsed = RetailGlobal.Bll.GetFuncKeys(true);

            // The total-key page repeats the sale-page matching against a freshly loaded
            // GetFuncKeys(true) result.
            foreach (KeyValuePair<string, MODEL.t_rm_function> item in _keyUsed)
            {
                foreach (Control control in tpTotKey.Controls)
                {
                    if (control.GetType() == btnDel.GetType() && control.Tag != null)
                    {
                        string[] sPKey = control.Tag.ToString().Split('|');
                        string func_id = sPKey[0];
                        string strKeyBoard = sPKey[1];
                        if (func_id.ToLower() == item.Value.func_id.ToLower())
                        {
                            if (item.Key.Contains("&&"))//组合键忽略
                            {
                                control.Text = "未设置";
                            }
                            else
                            {
                                control.Text = item.Key.ToLower();
                                break;
                            }
                        }
                    }
                }
            }

            //系统功能键设置
            _keyUsed = RetailGlobal.Bll.GetFuncKeys(true);

            // The general-key page repeats the same matching.
            foreach (KeyValuePair<string, MODEL.t_rm_function> item in _keyUsed)
            {
                foreach (Control control in tpGeneralKey.Controls)
                {
                    if (control.GetType() == btnDel.GetType() && control.Tag != null)
                    {
                        string[] sPKey = control.Tag.ToString().Split('|');
                        string func_id = sPKey[0];
                        string strKeyBoard = sPKey[1];
                        if (func_id.ToLower() == item.Value.func_id.ToLower())
                        {
                            if (item.Key.Contains("&&"))//组合键忽略
                            {
                                control.Text = "未设置";
                            }
                            else
                            {
                                control.Text = item.Key.ToLower();
                                break;
                            }
                        }
                    }
                }
            }

            // The dictionary is loaded once more, so _keyUsed ends up holding a fresh
            // GetFuncKeys(true) result. SetCustomKeySettings later saves this dictionary.
            _keyUsed = RetailGlobal.Bll.GetFuncKeys(true);
            return true;
        }

        /// <summary>
        /// 保存自定义功能键设置
        /// </summary>
        /// <returns></returns>
        private bool SetCustomKeySettings()
        {
            // Nothing is written unless _keyNeedSavKey is set, so an unchanged key setup costs no
            // save call.
            if (_keyNeedSavKey)
            {
                try
                {
                    RetailGlobal.Bll.SetFuncKey(_keyUsed);
                }
                catch (Exception ex)
                {
                    // On failure the message is shown and false is returned. _keyNeedSavKey stays
                    // set, so the next save tries again.
                    MessageBox.Show("没有正确保存功能键设置！\n" + ex.Message, RetailGlobal.AppTitle);
                    return false;
                }
                // The flag is cleared only after SetFuncKey returns without an exception.
                _keyNeedSavKey = false;
            }
            return true;
        }

        /// <summary>
        /// Loads the pricing-scale settings from the "PricingScale" section. An exception on any
        /// read is swallowed: controls after the failing read keep their previous values, and the
        /// method still returns true.
        /// </summary>
        private bool GetPricingScaleSettings()
        {
            try
            {
                string isUseDS982;
                isUseDS982 = Gfunc.GetLocalSysParam("PricingScale", "ds982", "0", RetailGlobal.InitFile);
                if (isUseDS982 == "1")
                {
                    chkDS982.Checked = true;
                }
                else
                {
                    chkDS982.Checked = false;
                }
                string isUse;
                isUse = Gfunc.GetLocalSysParam("PricingScale", "getweight", "0", RetailGlobal.InitFile);
                if (isUse == "1")
                    chkPricingScale.Checked = true;
                else
                    chkPricingScale.Checked = false;
                string isAuto;
                // The continuity check box is enabled only when automatic weighing is stored as
                // "1". Its checked state is restored separately just below.
                isAuto = Gfunc.GetLocalSysParam("PricingScale", "pos_auto_get_weight", "0", RetailGlobal.InitFile);
                if (isAuto == "1")
                {
                    chkIsAuto.Checked = true;
                    chkContinuity.Enabled = true;
                }
                else
                {
                    chkIsAuto.Checked = false;
                    chkContinuity.Enabled = false;
                }
                isAuto = Gfunc.GetLocalSysParam("PricingScale", "pos_continuity_get_weight", "0", RetailGlobal.InitFile);
                if (isAuto == "1")
                    chkContinuity.Checked = true;
                else
                    chkContinuity.Checked = false;
                isAuto = Gfunc.GetLocalSysParam("PricingScale", "pos_is_showwgt", "0", RetailGlobal.InitFile);
                if (isAuto == "1")
                    chkShowWgt.Checked = true;
                else
                    chkShowWgt.Checked = false;
                // The machine text is set before the protocol flags below. Each flag that is on
                // then runs combMachine_SelectedValueChanged with this text and that check box
                // already in place.
                isUse = Gfunc.GetLocalSysParam("PricingScale", "com_machine", "", RetailGlobal.InitFile);
                combMachine.Text = isUse;

                string istcs;
                istcs = Gfunc.GetLocalSysParam("PricingScale", "pos_is_viva8217", "0", RetailGlobal.InitFile);
                if (istcs == "1")
                {
                    chbVIVA8217.Checked = true;
                    // The handler is called with null sender and args once for each active flag.
                    // If several flags are "1", it runs several times, each time seeing the check
                    // boxes set so far.
                    combMachine_SelectedValueChanged(null, null);

                }
                else
                {
                    chbVIVA8217.Checked = false;
                }
                string aa5a;
                aa5a = Gfunc.GetLocalSysParam("PricingScale", "pos_is_AcsAa5a", "0", RetailGlobal.InitFile);
                if (aa5a == "1")
                {
                    chbAcsAa5a.Checked = true;
                    combMachine_SelectedValueChanged(null, null);

                }
                else
                {
                    chbAcsAa5a.Checked = false;
                }
                string tcs200;
                tcs200 = Gfunc.GetLocalSysParam("PricingScale", "pos_is_Tcs200", "0", RetailGlobal.InitFile);
                if (tcs200 == "1")
                {
                    cbxTCS200.Checked = true;
                    combMachine_SelectedValueChanged(null, null);

                }
                else
                {
                    cbxTCS200.Checked = false;
                }
                string isdigit;
                isdigit = Gfunc.GetLocalSysParam("PricingScale", "pos_is_TcsDigit", "0", RetailGlobal.InitFile);
                // The digit setting maps to two radio buttons. "1" selects rbdigit3, and any other
                // value, including the default "0", selects rbdigit2.
                if (isdigit == "1")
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
                // The serial port settings are filled only after all the handler calls above, so
                // those calls still see whatever port values were in the combos before. Every
                // serial value defaults to an empty string.
                isUse = Gfunc.GetLocalSysParam("PricingScale", "com_port", "", RetailGlobal.InitFile);
                combPort.Text = isUse;

                isUse = Gfunc.GetLocalSysParam("PricingScale", "com_databit", "", RetailGlobal.InitFile);
                combDatabit.Text = isUse;

                isUse = Gfunc.GetLocalSysParam("PricingScale", "comb_baudrate", "", RetailGlobal.InitFile);
                combBaudrate.Text = isUse;

                isUse = Gfunc.GetLocalSysParam("PricingScale", "comb_stopbit", "", RetailGlobal.InitFile);
                combStopbit.Text = isUse;

                isUse = Gfunc.GetLocalSysParam("PricingScale", "comb_check", "", RetailGlobal.InitFile);
                combCheck.Text = isUse;

                isUse = Gfunc.GetLocalSysParam("PricingScale", "comb_buf", "", RetailGlobal.InitFile);
                combBuf.Text = isUse;

                // The read rate and the sleep time are placed in the boxes as text without
                // parsing. They default to "150" and "80".
                isUse = Gfunc.GetLocalSysParam("PricingScale", "pos_getweight_rate", "150", RetailGlobal.InitFile);
                txtGetRate.Text = isUse;

                isUse = Gfunc.GetLocalSysParam("PricingScale", "pos_getweight_sleep", "80", RetailGlobal.InitFile);
                txtSleepTime.Text = isUse;


            }
            catch (Exception)
            {
            }

            return true;
        }
    }
}
