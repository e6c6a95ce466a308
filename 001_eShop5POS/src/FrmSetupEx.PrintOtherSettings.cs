/*
 * Moves receipt-printing settings between this setup form's controls and the local "pos"
 * parameters kept in RetailGlobal.InitFile, and builds a text preview of a receipt.
 * GetPrintOtherSettings fills the controls from stored values. SetPrintOtherSettings validates the
 * line width, the column lengths and the image paths, and writes values back only once every check
 * has passed. SetPrintFooterSettings writes the footer text and many on/off flags without any
 * validation, storing each flag as "1" or "0". The custom widths 50 and 100 exist only when the
 * system parameters pos_open_sprint and pos_open_custprint equal "1"; otherwise those choices fall
 * back to the 40-character layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.IO;

using EVMETOR.MODEL;


using eShop5POS.BLL;
using eShop5POS.MODEL;

using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    /// <summary>
    /// POS打印设置界面
    /// </summary>
    public partial class FrmSetupEx : FrmBase
    {
        /// <summary>
        /// 设置小票打印的页脚信息
        /// </summary>
        private bool SetPrintFooterSettings()
        {
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer1", this.GetStringFormat(txtMoreFoot1, cbbFootAlign1),RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer2", this.GetStringFormat(txtMoreFoot2, cbbFootAlign2), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer3", this.GetStringFormat(txtMoreFoot3, cbbFootAlign3), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer4", this.GetStringFormat(txtMoreFoot4, cbbFootAlign4), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer5", this.GetStringFormat(txtMoreFoot5, cbbFootAlign5), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer6", this.GetStringFormat(txtMoreFoot6, cbbFootAlign6), RetailGlobal.InitFile);
            // Each on/off option is stored as the string "1" when its box is checked and "0"
            // otherwise.
            Gfunc.SetLocalSysParam("pos", "pos_prn_sum_source", chkPrtNoSpec.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_sum_amt", chkPrtAllAmt.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_change", chkPosPrtChange.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_dis_amt", chkIsPrtDis.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_real_amt", chkPrnRealAmt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_chg", chkPosPrintChg.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_sendamt", chkSendAmt.Checked ? "1" : "0", RetailGlobal.InitFile);
            // open_ticket_server takes three values: "1" with bill query selected, "2" with
            // sale-all selected, and "0" when the option is unchecked or its group box is
            // disabled. Inside this branch chkEleTicket is already checked, so each ternary gives
            // "1" or "2". If neither radio button is checked, nothing is written and the stored
            // value stays as it was.
            if (chkEleTicket.Checked && gbxEleTicket.Enabled)
            {
                if (rbBillQuery.Checked)
                {
                    Gfunc.SetLocalSysParam("pos", "open_ticket_server", chkEleTicket.Checked ? "1" : "0", RetailGlobal.InitFile);
                }
                else if (rbSaleAll.Checked)
                {
                    Gfunc.SetLocalSysParam("pos", "open_ticket_server", chkEleTicket.Checked ? "2" : "0", RetailGlobal.InitFile);
                }
            }
            else {
                Gfunc.SetLocalSysParam("pos", "open_ticket_server","0", RetailGlobal.InitFile);
            }
            Gfunc.SetLocalSysParam("pos", "pos_prn_other_zl", cbbPayOtherZh.Checked ? "1" : "0", RetailGlobal.InitFile);
            // The blank-line count comes straight from the NumericUpDown and is stored as its
            // text.
            Gfunc.SetLocalSysParam("pos", "emptyline", numEmptyline.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_evmetor", cbbPrtEVMETOR.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_giftcert", chkPrtGiftCert.Checked ? "1" : "0", RetailGlobal.InitFile);
            // The gift certificate print mode maps the radio buttons to "0" for text only, "1" for
            // text plus barcode and "2" for text plus QR code. If none of them is checked, it
            // falls back to "0".
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftcert_type", rdoJustText.Checked ? "0" : rdoTextAndBarCode.Checked ? "1" : rdoTextAndQrCode.Checked ? "2" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftvailddate", chkPrtGiftvailddate.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftweek", chkPrtGiftweek.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftuseamt", chkPrtGiftuseamt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftmemochk", chkPrtGiftmemo.Checked ? "1" : "0", RetailGlobal.InitFile);
            // The memo text is trimmed before it is stored, so any leading or trailing spaces
            // typed in the box are dropped.
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftmemotxt", txtPrtGiftmemo.Text.Trim(), RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_custinfo", chkPrtcustinfo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_custadd", chkPrtcustadd.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_custmemo", chkPrtcustmemo.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_certbags", chkPrtCertBags.Checked ? "1" : "0", RetailGlobal.InitFile);
            // No step here returns early, so the method always reports success.
            return true;
        }
        /// <summary>
        /// 获取小票打印的其他设置信息
        /// </summary>
        /// <returns>成功则为True，失败则为False</returns>
        private bool GetPrintOtherSettings()
        {
            //POS打印纸行长
            string ss = Gfunc.GetLocalSysParam("pos", "xp_prt_len", "40", RetailGlobal.InitFile);
            // Maps the stored width to a combo entry. "40" and "32" pick their labelled entries.
            // "50" shows 自定义01 only when pos_open_sprint is "1", and "100" shows 自定义02 only when
            // pos_open_custprint is "1"; without the matching parameter, both fall back to the
            // 40-character entry. Any other value, such as "48", is shown as the raw number.
            if (ss == "40")
                combPrtWidth.Text = "40个字符(大于70mm)";
            else if (ss == "32")
                combPrtWidth.Text = "32个字符(58mm)";
            else if (ss == "50" && RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1")
                combPrtWidth.Text = "自定义01";
            else if (ss == "50" && !(RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1"))
                combPrtWidth.Text = "40个字符(大于70mm)";
            else if (ss == "100")
            {
                bool isOpenCust = RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1";
                if (isOpenCust)
                {
                    combPrtWidth.Text = "自定义02";
                }
                else
                {
                    combPrtWidth.Text = "40个字符(大于70mm)";
                }
            }
            else
                combPrtWidth.Text = ss;

            //-------品名/编码:
            ss = Gfunc.GetLocalSysParam("pos", "xp_item_len", "18", RetailGlobal.InitFile);
            // The column lengths are read after the width entry has been set. If changing the
            // combo text raises combPrtWidth_SelectedIndexChanged, the presets it writes are
            // replaced here by the stored values. The defaults 18+6+8+8 add up to 40, the default
            // line width.
            emItemName.Text = ss;
            ss = Gfunc.GetLocalSysParam("pos", "xp_qty_len", "6", RetailGlobal.InitFile);
            emItemNum.Text = ss;
            ss = Gfunc.GetLocalSysParam("pos", "xp_prc_len", "8", RetailGlobal.InitFile);
            emItemPrice.Text = ss;
            ss = Gfunc.GetLocalSysParam("pos", "xp_cnt_len", "8", RetailGlobal.InitFile);
            emItemAmt.Text = ss;
            //-------提示（付款找零）
            ss = Gfunc.GetLocalSysParam("pos", "xp_info_len", "10", RetailGlobal.InitFile);
            // The payment-row defaults 10+20+10 also add up to 40, so with nothing stored both sum
            // checks in SetPrintOtherSettings pass.
            emPayTips.Text = ss;
            //-------付款找零
            ss = Gfunc.GetLocalSysParam("pos", "xp_payway_len", "20", RetailGlobal.InitFile);
            emPayName.Text = ss;
            //-------付款找零
            ss = Gfunc.GetLocalSysParam("pos", "xp_pay_len", "10", RetailGlobal.InitFile);
            emPayAmt.Text = ss;

            ss = Gfunc.GetLocalSysParam("pos", "xp_logo_addr", "", RetailGlobal.InitFile);
            txtLogoAddr.Text = ss;
            // The stored path is also given to the picture box, so the chosen image is previewed
            // next to its path.
            pbLogo.ImageLocation = ss;

            ss = Gfunc.GetLocalSysParam("pos", "xp_bimage_addr", "", RetailGlobal.InitFile);
            txtBImageAddr.Text = ss;
            pbBImage.ImageLocation = ss;

            // The item-name and payment-prompt boxes are forced on whatever is stored, which
            // matches SetPrintOtherSettings writing xp_item_print and xp_info_print as "1"
            // unconditionally.
            cbItemName.Checked = true;
            cbPayTips.Checked = true;
            //-------数量
            cbItemNum.Checked = Gfunc.GetLocalSysParam("pos", "xp_qty_print", "1", RetailGlobal.InitFile) == "1";
            //-------单价
            cbItemPrice.Checked = Gfunc.GetLocalSysParam("pos", "xp_prc_print", "1", RetailGlobal.InitFile) == "1";
            //-------小计
            cbItemAmt.Checked = Gfunc.GetLocalSysParam("pos", "xp_cnt_print", "1", RetailGlobal.InitFile) == "1";

            //-------付款找零
            cbPayName.Checked = Gfunc.GetLocalSysParam("pos", "xp_payway_print", "1", RetailGlobal.InitFile) == "1";
            //-------付款找零
            cbPayAmt.Checked = Gfunc.GetLocalSysParam("pos", "xp_pay_print", "1", RetailGlobal.InitFile) == "1";

            // The logo and bottom image default to off, unlike the column flags above, which
            // default to on.
            chkLogo.Checked = Gfunc.GetLocalSysParam("pos", "xp_logo_print", "0", RetailGlobal.InitFile) == "1";
            chkBImage.Checked = Gfunc.GetLocalSysParam("pos", "xp_bimage_print", "0", RetailGlobal.InitFile) == "1";
            //是否立即打印
            chkIsPrintAtOnce.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_atonce", "0", RetailGlobal.InitFile) == "1"; //是否立即打印
            //是否打印挂单小票
            chkIsPrtHangBill.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_gd", "1", RetailGlobal.InitFile) == "1"; //是否挂单小票
            //是否收银后打印
            chkIsPrtPiece.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_piece", "0", RetailGlobal.InitFile) == "1"; //是否收银后打印
            //打印整单取消小票
            chkPrtCancelAll.Checked = Gfunc.GetLocalSysParam("pos", "print_cancel_all", "0", RetailGlobal.InitFile) == "1"; //打印整单取消小票

            // The defaults "0" for immediate print and "1" for after-pay print leave exactly one
            // of the pair checked, the state the two CheckedChanged handlers below maintain.
            chkIsPrtAfterPay.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_after_pay", "1", RetailGlobal.InitFile) == "1";
            //小票份数
            nudBillPrtNum.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_prn_num", "1", RetailGlobal.InitFile), 1);
            //其它交款份数
            SavePayPrintNum.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_save_num", "1", RetailGlobal.InitFile), 1);
            //微微付商户号打印份
            numPrintWXFZFB.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_wxf_zfb_num", "1", RetailGlobal.InitFile), 1);
            //收付通商户号打印份数
            numPrintSISSPAY.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_sisspay_num", "1", RetailGlobal.InitFile), 1);
            //非接易收入打印份数
            numPrintFJYSR.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_fjypay_num", "1", RetailGlobal.InitFile), 1);
            //缴款打印消息份数
            JCPrintNum.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_jc_num", "1", RetailGlobal.InitFile), 1);
            //打印缓冲区
            numPrintBuffer.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_print_buffer", "0", RetailGlobal.InitFile), 1);
            //允许的输入数量小数位
            numDropDown.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "print_qty_dec_digit", "2", RetailGlobal.InitFile), 1);
            //允许的输入单价小数位
            numPrice.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "print_price_dec_digit", "2", RetailGlobal.InitFile), 2);
            //允许的输入金额小数位
            numAmt.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "print_amt_dec_digit", "2", RetailGlobal.InitFile), 2);
            // The four decimal-place settings default to 2 places each when nothing is stored.
            numSumAmt.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "print_sum_amt_dec_digit", "2", RetailGlobal.InitFile), 2);
            // There is no path that returns false; any exception from a control assignment
            // propagates to the caller.
            return true;
        }

        /// <summary>
        /// 设置小票打印的其他设置信息
        /// </summary>
        /// <returns>成功则为True,失败则为False</returns>
        private bool SetPrintOtherSettings()
        {

            // i receives each parsed integer in turn: first a typed custom width, then each column
            // length.
            int i;

            //POS打印纸行长
            string s = combPrtWidth.Text.Trim();
            // Resolves the combo text to a character width. The labelled entries give 40 or 32.
            // 自定义01 gives 50 and 自定义02 gives 100 only when pos_open_sprint or pos_open_custprint
            // respectively is "1"; otherwise each gives 40. Any other text must parse as an
            // integer: "48" gives 48, "0" is rejected and focus returns to the combo, and "abc" is
            // rejected as not a number.
            int width = 0;
            if (s == "40个字符(大于70mm)")
                width = 40;
            else if (s == "32个字符(58mm)")
                width = 32;
            else if (s == "自定义01"&&RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1")
                width = 50;
            else if (s == "自定义02" && RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1")
                width = 100;
            else if (s == "自定义01" && !(RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1"))
                width = 40;
            else if (s == "自定义02" && !(RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1"))
                width = 40;
            else if (int.TryParse(s,out i))
            {
                if (i == 0) 
                {
                    MessageBox.Show("小票打印纸行长必须大于零个字符,请重新录入！", RetailGlobal.AppTitle);
                    combPrtWidth.Focus();
                    return false;
                }
                width = i;
            }
            else
            {
                MessageBox.Show("小票打印纸行长必须是数字,请重新录入！", RetailGlobal.AppTitle);
                return false;
            }



            //-------品名/编码:
            s = emItemName.Text.Trim();
            // TryParse leaves i at 0 when the text is not a number, so "abc" fails the same zero
            // check as an empty box or "0". Each column check shows a message, focuses its box and
            // returns false at the first bad field, before anything has been written.
            int.TryParse(s,out i);
            if (s.Equals("") || i == 0)
            {
                MessageBox.Show("品名/编码的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emItemName.Focus();
                return false;
            }
            //rm.xp_item_len 	PF_XM品名编号打印长度	int	18	否	否	否	品名编码打印长度
            int xp_item_len = i;
            //-------数量:
            s = emItemNum.Text.Trim();
            int.TryParse(s, out i);
            if (s.Equals("") || i == 0)
            {
                MessageBox.Show("商品数量的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emItemNum.Focus();
                return false;
            }
            //rm.xp_qty_len 	PF_SL商品数量打印长度	int	6	否	否	否	数量打印长度
            int xp_qty_len = i;
            //-------单价:
            s = emItemPrice.Text.Trim();
            int.TryParse(s, out i);
            if (s.Equals("") || i == 0)
            {
                MessageBox.Show("商品价格的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emItemPrice.Focus();
                return false;
            }
            //rm.xp_prc_len 	PF_DJ商品价格打印长度	int	8	否	否	否	单价打印长度
            int xp_prc_len = i;
            //-------小计:
            s = emItemAmt.Text.Trim();
            int.TryParse(s, out i);
            if (s.Equals("") || i == 0)
            {
                MessageBox.Show("商品小计的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emItemAmt.Focus();
                return false;
            }
            //rm.xp_cnt_len 	PF_XJ商品小计打印长度	int	8	否	否	否	小计打印长度
            int xp_cnt_len = i;
            //-------提示（付款找零）
            s = emPayTips.Text.Trim();
            int.TryParse(s, out i);
            if (s.Equals("") || i == 0)
            {
                MessageBox.Show("提示（付款找零）的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emPayTips.Focus();
                return false;
            }
            //rm.xp_info_len 	PF_TS提示打印长度	int	10	否	否	否	提示打印长度（付款找零）
            int xp_info_len = i;
            //-------付款找零
            s = emPayName.Text.Trim();
            // The payment columns are checked the same way as the sale columns above.
            int.TryParse(s, out i);
            if (s.Equals("") || i == 0)
            {
                MessageBox.Show("付款、找零名称的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emPayName.Focus();
                return false;
            }
            //rm.xp_payway_len 	PF_FKZL付款找零名称打印长度	int	20	否	否	否	付款找零名称打印长度
            int xp_payway_len = i;
            //-------付款找零
            s = emPayAmt.Text.Trim();
            int.TryParse(s, out i);
            if (s.Equals("") || i == 0)
            {
                MessageBox.Show("付款、找零金额的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emPayAmt.Focus();
                return false;
            }
            //rm.xp_pay_len 	PF_FKZLJE付款找零金额打印场度	int	10	否	否	否	付款找零金额打印长度
            int xp_pay_len = i;
            // The four sale columns are meant to add up to the line width; for example, the
            // 32-character preset gives 14+6+6+6 = 32. A mismatch only asks for confirmation, with
            // No as the default button, and answering No abandons the save without writing
            // anything.
            if (xp_item_len + xp_qty_len + xp_cnt_len + xp_prc_len != width)
                if (MessageBox.Show("销售部分四项打印项目的长度之和不等于打印纸行长,按照当前设置保存吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return false;
            // The same rule applies to the three payment columns: the 32-character preset gives
            // 8+16+8 = 32, and the 50 preset gives 12+26+12 = 50.
            if (xp_info_len + xp_payway_len + xp_pay_len != width)
                if (MessageBox.Show("付款部分三项打印项目的长度之和不等于打印纸行长,按照当前设置保存吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return false;
            // An enabled logo needs a non-empty path to an existing file with an image extension.
            // The checks run in that order, so a missing file is reported before a wrong
            // extension.
            if (chkLogo.Checked == true)
            {
                if (txtLogoAddr.Text.Trim() == "")
                {
                    MessageBox.Show("需选择对应的Logo图标文件地址！", RetailGlobal.AppTitle);
                    txtLogoAddr.Focus();
                    return false;
                }
                if (!File.Exists(txtLogoAddr.Text.Trim()))
                {
                    MessageBox.Show("所选Logo图标文件不存在，请重新选择！", RetailGlobal.AppTitle);
                    txtLogoAddr.Focus();
                    return false;
                }
                else
                {
                    // The extension is the text after the last dot, upper-cased; for example,
                    // "C:\pos\logo.png" yields "PNG". Only BMP, JPG, JPEG, GIF and PNG are
                    // accepted.
                    string[] filesuffix_list = txtLogoAddr.Text.Trim().Split('.');
                    string filesuffix = filesuffix_list[filesuffix_list.Length - 1].ToUpper().Trim();
                    if (filesuffix != "BMP" && filesuffix != "JPG" && filesuffix != "JPEG" && filesuffix != "GIF" && filesuffix != "PNG")
                    {
                        MessageBox.Show("需选择图片格式的文件，请重新选择！", RetailGlobal.AppTitle);
                        txtLogoAddr.Focus();
                        return false;
                    }
                }
            }
            // The bottom image path goes through the same three checks as the logo, in the same
            // order.
            if (chkBImage.Checked == true)
            {
                if (txtBImageAddr.Text.Trim() == "")
                {
                    MessageBox.Show("需选择对应的二维码图标文件地址！", RetailGlobal.AppTitle);
                    txtBImageAddr.Focus();
                    return false;
                }
                if (!File.Exists(txtBImageAddr.Text.Trim()))
                {
                    MessageBox.Show("所选二维码图标文件不存在，请重新选择！", RetailGlobal.AppTitle);
                    txtBImageAddr.Focus();
                    return false;
                }
                else
                {
                    string[] filesuffix_list = txtBImageAddr.Text.Trim().Split('.');
                    string filesuffix = filesuffix_list[filesuffix_list.Length - 1].ToUpper().Trim();
                    if (filesuffix != "BMP" && filesuffix != "JPG" && filesuffix != "JPEG" && filesuffix != "GIF" && filesuffix != "PNG")
                    {
                        MessageBox.Show("需选择图片格式的文件，请重新选择！", RetailGlobal.AppTitle);
                        txtBImageAddr.Focus();
                        return false;
                    }
                }
            }

            // Every validation has finished before this first write, so a rejected save leaves all
            // of this method's stored values unchanged.
            Gfunc.SetLocalSysParam("pos", "xp_prt_len", width.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_item_len", xp_item_len.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_qty_len", xp_qty_len.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_prc_len", xp_prc_len.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_cnt_len", xp_cnt_len.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_info_len", xp_info_len.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_payway_len", xp_payway_len.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_pay_len", xp_pay_len.ToString(), RetailGlobal.InitFile);

            // These two flags are always written as "1", matching the item-name and prompt boxes
            // that GetPrintOtherSettings forces on.
            Gfunc.SetLocalSysParam("pos", "xp_item_print", "1", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_info_print", "1", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_qty_print", cbItemNum.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_prc_print", cbItemPrice.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_cnt_print", cbItemAmt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_payway_print", cbPayName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_pay_print", cbPayAmt.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "xp_logo_print", chkLogo.Checked ? "1" : "0", RetailGlobal.InitFile);
            // The image paths are saved trimmed even when their print flag is off, so the path is
            // still there when the option is next enabled.
            Gfunc.SetLocalSysParam("pos", "xp_logo_addr", txtLogoAddr.Text.Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_bimage_print", chkBImage.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_bimage_addr", txtBImageAddr.Text.Trim(), RetailGlobal.InitFile);
            //POS打印小票立即打印
            Gfunc.SetLocalSysParam("pos", "pos_prn_atonce", chkIsPrintAtOnce.Checked ? "1" : "0", RetailGlobal.InitFile);
            //POS打印挂单小票
            Gfunc.SetLocalSysParam("pos", "pos_prn_gd", chkIsPrtHangBill.Checked ? "1" : "0", RetailGlobal.InitFile);
            //POS打印收银后小票
            Gfunc.SetLocalSysParam("pos", "pos_prn_piece", chkIsPrtPiece.Checked ? "1" : "0", RetailGlobal.InitFile);
            //打印整单取消小票
            Gfunc.SetLocalSysParam("pos", "print_cancel_all", chkPrtCancelAll.Checked ? "1" : "0", RetailGlobal.InitFile);
            //销售完成后先打印小票再进行收银
            Gfunc.SetLocalSysParam("pos", "pos_prn_after_pay", chkIsPrtAfterPay.Checked ? "1" : "0", RetailGlobal.InitFile);
            //小票打印份数
            Gfunc.SetLocalSysParam("pos", "pos_prn_num", nudBillPrtNum.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_save_num", SavePayPrintNum.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_wxf_zfb_num", numPrintWXFZFB.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_sisspay_num", numPrintSISSPAY.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_fjypay_num", numPrintFJYSR.Value.ToString(), RetailGlobal.InitFile);
            //缴款打印小票份数
            Gfunc.SetLocalSysParam("pos", "pos_jc_num", this.JCPrintNum.Value.ToString(), RetailGlobal.InitFile);
            //打印缓冲区
            Gfunc.SetLocalSysParam("pos", "pos_print_buffer", numPrintBuffer.Value.ToString(), RetailGlobal.InitFile);
            //允许的输入数量小数位
            Gfunc.SetLocalSysParam("pos", "print_qty_dec_digit", numDropDown.Value.ToString(), RetailGlobal.InitFile);
            //允许的输入单价小数位
            Gfunc.SetLocalSysParam("pos", "print_price_dec_digit", numPrice.Value.ToString(), RetailGlobal.InitFile);
            //允许的输入金额小数位
            Gfunc.SetLocalSysParam("pos", "print_amt_dec_digit", numAmt.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "print_sum_amt_dec_digit", numSumAmt.Value.ToString(), RetailGlobal.InitFile);

            // Returns true only after every value above has been written.
            return true;
        }

        /// <summary>
        /// 小票打印纸行长变化时调整各个项目的默认长度
        /// </summary>

        private void combPrtWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads preset column lengths for the chosen width, and each preset fills both rows to
            // the full width. For 40 the rows are 18+6+8+8 and 10+20+10; for 32 they are 14+6+6+6
            // and 8+16+8. A typed custom number hits the default branch and leaves the lengths as
            // they are.
            switch (combPrtWidth.Text.Trim())
            {
                case "40个字符(大于70mm)":
                    emItemName.Text = "18";
                    emItemNum.Text = "6";
                    emItemPrice.Text = "8";
                    emItemAmt.Text = "8";
                    emPayTips.Text = "10";
                    emPayName.Text = "20";
                    emPayAmt.Text = "10";
                    break;
                case "32个字符(58mm)":
                    emItemName.Text = "14";
                    emItemNum.Text = "6";
                    emItemPrice.Text = "6";
                    emItemAmt.Text = "6";
                    emPayTips.Text = "8";
                    emPayName.Text = "16";
                    emPayAmt.Text = "8";
                    break;
                // The custom presets apply only when their system parameter is "1". Otherwise the
                // lengths stay unchanged, even though SetPrintOtherSettings will then save a width
                // of 40.
                case "自定义01":
                    if (RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1")
                    {
                        // Both rows add up to 50: 22+8+10+10 and 12+26+12.
                        emItemName.Text = "22";
                        emItemNum.Text = "8";
                        emItemPrice.Text = "10";
                        emItemAmt.Text = "10";
                        emPayTips.Text = "12";
                        emPayName.Text = "26";
                        emPayAmt.Text = "12";
                    }
                    break;
                case "自定义02":
                    bool isOpenCust = RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1";
                    if (isOpenCust)
                    {
                        // Both rows add up to 100: 44+16+20+20 and 24+52+24.
                        emItemName.Text = "44";
                        emItemNum.Text = "16";
                        emItemPrice.Text = "20";
                        emItemAmt.Text = "20";
                        emPayTips.Text = "24";
                        emPayName.Text = "52";
                        emPayAmt.Text = "24";
                    }
                    break;
                default: break;
            }
        }
        /// <summary>
        /// 立即打印
        /// </summary>
        private void chkIsPrintAtOnce_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two timing options mutually exclusive while always leaving one chosen.
            // Checking immediate print clears after-pay print, and unchecking it while after-pay
            // is also off turns after-pay back on. After this handler runs, exactly one of the two
            // boxes is checked.
            if (chkIsPrtAfterPay.Checked == true && chkIsPrintAtOnce.Checked == true)
                chkIsPrtAfterPay.Checked = false;
            if (chkIsPrtAfterPay.Checked == false && chkIsPrintAtOnce.Checked == false)
                chkIsPrtAfterPay.Checked = true;
        }
        /// <summary>
        /// P小票方式打印
        /// </summary>
        private void chkIsPrtAfterPay_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the handler above. If setting Checked in one handler raises the other, the
            // second handler finds exactly one box checked and changes nothing, so the two do not
            // loop.
            if (chkIsPrtAfterPay.Checked == true && chkIsPrintAtOnce.Checked == true)
                chkIsPrintAtOnce.Checked = false;
            if (chkIsPrtAfterPay.Checked == false && chkIsPrintAtOnce.Checked == false)
                chkIsPrintAtOnce.Checked = true;
        }

        #region 打印脚本预览
        /// <summary>
        /// 打印脚本预览
        /// </summary>
        private void PrintView()
        {
            // isOpenCust is assigned only in the 自定义02 branch.
            bool isOpenCust;
            // The preview width accepts both the combo labels and the raw numbers "40", "50" and
            // "100" that GetPrintOtherSettings may show. Any other text, including a typed width
            // such as "48" or the 32-character label, previews at 32 characters. The custom widths
            // again depend on the two system parameters and fall back to 40.
            if (combPrtWidth.Text.Trim().Equals("40个字符(大于70mm)") || combPrtWidth.Text.Trim().Equals("40"))
            {
                _printLen = 40;
            }
            else if (combPrtWidth.Text.Trim().Equals("自定义01") || combPrtWidth.Text.Trim().Equals("50"))
            {
                if (RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1")
                {
                    _printLen = 50;
                }
                else
                {
                    _printLen = 40;
                }
            }
            else if (combPrtWidth.Text.Trim().Equals("自定义02") || combPrtWidth.Text.Trim().Equals("100"))
            {
                isOpenCust= RetailGlobal.Bll.GetSysParm("pos_open_custprint")=="1";
                if (isOpenCust)
                {
                    _printLen = 100;
                }
                else
                {
                    _printLen = 40;
                }
            }
            else
            {
                _printLen = 32;
            }

            // The item-row column lengths are copied from the text boxes into the form's fields
            // before the line builders are called. The payment column boxes are not read here.
            _printItemLen = SIString.TryInt(emItemName.Text, 10);
            _printNumLen = SIString.TryInt(emItemNum.Text, 6);
            _printPrcLen = SIString.TryInt(emItemPrice.Text, 8);
            _printAmtLen = SIString.TryInt(emItemAmt.Text, 8);

            StringBuilder billHeader = new StringBuilder();
            List<PrintString> lstPrintString = new List<PrintString>();
            List<EVMETOR.MODEL.t_rm_saleflow> lstsaleflow = new List<EVMETOR.MODEL.t_rm_saleflow>();
            List<eShop5POS.MODEL.t_rm_payflow> lstpayflow = new List<eShop5POS.MODEL.t_rm_payflow>();

            // Header, payment and footer lines are built by separate methods, and their PrtSrt
            // strings are appended in that order, one per line.
            List<PrintString> lsth = PrintHeader();
            List<PrintString> lstp = PrintPayInfo();
            List<PrintString> lstt = PrintFooter();

            foreach (PrintString print in lsth)
            {
                billHeader.AppendLine(print.PrtSrt);
            }
            foreach (PrintString print in lstp)
            {
                billHeader.AppendLine(print.PrtSrt);
            }
            foreach (PrintString print in lstt)
            {
                billHeader.AppendLine(print.PrtSrt);
            }

            // The finished preview replaces the preview box's text rather than being added to it.
            this.txtPrintView.Text = billHeader.ToString();
        }
        #endregion
    }//end FrmSetupEx
}
