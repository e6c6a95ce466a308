/*
 * Moves receipt-printing settings between this form's controls and the "pos" section of the local
 * init file (RetailGlobal.InitFile), using Gfunc.GetLocalSysParam and Gfunc.SetLocalSysParam.
 * GetPrintOtherSettings fills the layout controls from stored values. SetPrintOtherSettings checks
 * the paper width, column lengths and image files, and writes only after every check passes.
 * SetPrintFooterSettings writes footer text and print flags with no checks. The width combo's
 * handler fills in preset column lengths, and the two checkbox handlers keep the print-timing pair
 * mutually exclusive. PrintView turns the current control values into a plain-text preview.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmSetupEx_bak : eShop5POS.FrmBase
    {
        /// <summary>
        /// Writes each footer line and each print-flag control to its own init-file key, storing
        /// checkboxes as "1" or "0". Nothing here is validated, and every path returns true.
        /// </summary>
        private bool SetPrintFooterSettings()
        {
            // Each footer key gets the text box paired with its alignment combo, formatted through
            // GetStringFormat; text box N goes with cbbFootAlignN.
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer1", GetStringFormat(txtMoreFoot1, cbbFootAlign1), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer2", GetStringFormat(txtMoreFoot2, cbbFootAlign2), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer3", GetStringFormat(txtMoreFoot3, cbbFootAlign3), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer4", GetStringFormat(txtMoreFoot4, cbbFootAlign4), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer5", GetStringFormat(txtMoreFoot5, cbbFootAlign5), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer6", GetStringFormat(txtMoreFoot6, cbbFootAlign6), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_sum_source", chkPrtNoSpec.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_sum_amt", chkPrtAllAmt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_change", chkPosPrtChange.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_dis_amt", chkIsPrtDis.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_real_amt", chkPrnRealAmt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_chg", chkPosPrintChg.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_sendamt", chkSendAmt.Checked ? "1" : "0", RetailGlobal.InitFile);

            // The electronic-ticket mode is saved as "1" for the bill-query radio and "2" for the
            // sale-all radio, but only when the box is checked and its group is enabled. Inside
            // this branch chkEleTicket.Checked is already true, so the inner ternaries never yield
            // "0". If neither radio is checked here, no value is written and the earlier stored
            // value stays.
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
            else
            {
                // The box is unchecked or the group is disabled, so the mode is forced to "0"
                // whatever the radios show.
                Gfunc.SetLocalSysParam("pos", "open_ticket_server", "0", RetailGlobal.InitFile);
            }
            Gfunc.SetLocalSysParam("pos", "pos_prn_other_zl", cbbPayOtherZh.Checked ? "1" : "0", RetailGlobal.InitFile);
            // NumericUpDown.Value is a decimal, so the stored text is its decimal string form.
            Gfunc.SetLocalSysParam("pos", "emptyline", numEmptyline.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_evmetor", cbbPrtEVMETOR.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftcert", chkPrtGiftCert.Checked ? "1" : "0", RetailGlobal.InitFile);
            // Checks the radios in order and stores "0" for the first, "1" for the second and "2"
            // for the third. If none is checked, the last fallback also gives "0".
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftcert_type", rdoJustText.Checked ? "0" : (rdoTextAndBarCode.Checked ? "1" : (rdoTextAndQrCode.Checked ? "2" : "0")), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftvailddate", chkPrtGiftvailddate.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftweek", chkPrtGiftweek.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftuseamt", chkPrtGiftuseamt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftmemochk", chkPrtGiftmemo.Checked ? "1" : "0", RetailGlobal.InitFile);
            // The memo text is trimmed before it is stored, so leading and trailing spaces are
            // lost on the next load.
            Gfunc.SetLocalSysParam("pos", "pos_prn_giftmemotxt", txtPrtGiftmemo.Text.Trim(), RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_custinfo", chkPrtcustinfo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_custadd", chkPrtcustadd.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_custmemo", chkPrtcustmemo.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_certbags", chkPrtCertBags.Checked ? "1" : "0", RetailGlobal.InitFile);
            return true;
        }

        /// <summary>
        /// Loads the printer-width and column-length settings into the layout controls, along with
        /// the image paths, print flags, copy counts and decimal digits. The third argument of each
        /// GetLocalSysParam call is the value used here when the key yields nothing. The method
        /// always returns true.
        /// </summary>
        private bool GetPrintOtherSettings()
        {
            // Turns the stored width into combo text. "50" and "100" show their custom preset
            // names only when the server parameter for each one is "1"; otherwise the 40-character
            // preset is shown. For example, a stored "100" with pos_open_custprint off shows the
            // 40 preset, and saving again then writes 40. Any other value, such as "36", is put
            // into the combo text as typed. SetPrintOtherSettings parses it later in its default
            // branch.
            string temp = Gfunc.GetLocalSysParam("pos", "xp_prt_len", "40", RetailGlobal.InitFile);
            if (temp == "40")
            {
                combPrtWidth.Text = "40个字符(大于70mm)";
            }
            else if (temp == "32")
            {
                combPrtWidth.Text = "32个字符(58mm)";
            }
            else if (temp == "50")
            {
                if (RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1")
                {
                    combPrtWidth.Text = "自定义01";
                }
                else
                {
                    combPrtWidth.Text = "40个字符(大于70mm)";
                }
            }
            else if (temp == "100")
            {
                bool sysbool = RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1" ? true : false;
                if (sysbool == true)
                {

                    combPrtWidth.Text = "自定义02";
                }
                else
                {
                    combPrtWidth.Text = "40个字符(大于70mm)";
                }
            }
            else
            {
                combPrtWidth.Text = temp;
            }

            // Column lengths go into the text boxes as raw strings. They are checked as integers
            // only on save, in SetPrintOtherSettings.
            temp = Gfunc.GetLocalSysParam("pos", "xp_item_len", "18", RetailGlobal.InitFile);
            emItemName.Text = temp;
            temp = Gfunc.GetLocalSysParam("pos", "xp_qty_len", "6", RetailGlobal.InitFile);
            emItemNum.Text = temp;
            temp = Gfunc.GetLocalSysParam("pos", "xp_prc_len", "8", RetailGlobal.InitFile);
            emItemPrice.Text = temp;
            temp = Gfunc.GetLocalSysParam("pos", "xp_cnt_len", "8", RetailGlobal.InitFile);
            emItemAmt.Text = temp;
            temp = Gfunc.GetLocalSysParam("pos", "xp_info_len", "10", RetailGlobal.InitFile);
            emPayTips.Text = temp;
            temp = Gfunc.GetLocalSysParam("pos", "xp_payway_len", "20", RetailGlobal.InitFile);
            emPayName.Text = temp;
            temp = Gfunc.GetLocalSysParam("pos", "xp_pay_len", "10", RetailGlobal.InitFile);
            emPayAmt.Text = temp;
            // The path is copied both to the text box and to the PictureBox's ImageLocation, so
            // the preview image loads from the same path that will be saved.
            temp = Gfunc.GetLocalSysParam("pos", "xp_logo_addr", "", RetailGlobal.InitFile);
            txtLogoAddr.Text = temp;
            pbLogo.ImageLocation = temp;
            temp = Gfunc.GetLocalSysParam("pos", "xp_bimage_addr", "", RetailGlobal.InitFile);
            txtBImageAddr.Text = temp;
            pbBImage.ImageLocation = temp;

            // These two columns are always shown as checked. SetPrintOtherSettings writes their
            // print keys as "1" without reading any checkbox, so both sides agree.
            cbItemName.Checked = true;
            cbPayTips.Checked = true;

            // A flag counts as on only when the stored text is exactly "1". Any other text, such
            // as "true", loads as unchecked.
            cbItemNum.Checked = Gfunc.GetLocalSysParam("pos", "xp_qty_print", "1", RetailGlobal.InitFile) == "1" ? true : false;
            cbItemPrice.Checked = Gfunc.GetLocalSysParam("pos", "xp_prc_print", "1", RetailGlobal.InitFile) == "1" ? true : false;
            cbItemAmt.Checked = Gfunc.GetLocalSysParam("pos", "xp_cnt_print", "1", RetailGlobal.InitFile) == "1" ? true : false;
            cbPayName.Checked = Gfunc.GetLocalSysParam("pos", "xp_payway_print", "1", RetailGlobal.InitFile) == "1" ? true : false;
            cbPayAmt.Checked = Gfunc.GetLocalSysParam("pos", "xp_pay_print", "1", RetailGlobal.InitFile) == "1" ? true : false;
            chkLogo.Checked = Gfunc.GetLocalSysParam("pos", "xp_logo_print", "0", RetailGlobal.InitFile) == "1" ? true : false;
            chkBImage.Checked = Gfunc.GetLocalSysParam("pos", "xp_bimage_print", "0", RetailGlobal.InitFile) == "1" ? true : false;
            chkIsPrintAtOnce.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_atonce", "0", RetailGlobal.InitFile) == "1" ? true : false;
            chkIsPrtHangBill.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_gd", "1", RetailGlobal.InitFile) == "1" ? true : false;
            chkIsPrtPiece.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_piece", "0", RetailGlobal.InitFile) == "1" ? true : false;
            chkPrtCancelAll.Checked = Gfunc.GetLocalSysParam("pos", "print_cancel_all", "0", RetailGlobal.InitFile) == "1" ? true : false;
            chkIsPrtAfterPay.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_after_pay", "1", RetailGlobal.InitFile) == "1" ? true : false;
            // Counts and digit settings are parsed with SIString.TryInt, whose second argument is
            // not always the same as the stored default. For pos_print_buffer it is 1 against a
            // stored default of "0", and for print_qty_dec_digit it is 1 against "2". Setting
            // NumericUpDown.Value outside the control's Minimum..Maximum throws
            // ArgumentOutOfRangeException, so a stored value outside that range fails this load.
            nudBillPrtNum.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_prn_num", "1", RetailGlobal.InitFile), 1);
            SavePayPrintNum.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_save_num", "1", RetailGlobal.InitFile), 1);
            numPrintWXFZFB.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_wxf_zfb_num", "1", RetailGlobal.InitFile), 1);
            numPrintSISSPAY.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_sisspay_num", "1", RetailGlobal.InitFile), 1);
            numPrintFJYSR.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_fjypay_num", "1", RetailGlobal.InitFile), 1);
            JCPrintNum.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_jc_num", "1", RetailGlobal.InitFile), 1);
            numPrintBuffer.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_print_buffer", "0", RetailGlobal.InitFile), 1);
            numDropDown.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "print_qty_dec_digit", "2", RetailGlobal.InitFile), 1);
            numPrice.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "print_price_dec_digit", "2", RetailGlobal.InitFile), 2);
            numAmt.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "print_amt_dec_digit", "2", RetailGlobal.InitFile), 2);
            numSumAmt.Value = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "print_sum_amt_dec_digit", "2", RetailGlobal.InitFile), 2);

            return true;
        }

        /// <summary>
        /// Validates the width, the seven column lengths and the optional image files, and then
        /// saves. Any failed check, or a No answer to a sum warning, shows a message and returns
        /// false before anything is written. Because of this, a rejected save leaves the init file
        /// unchanged.
        /// </summary>
        private bool SetPrintOtherSettings()
        {
            int len;
            // The 32 starting value is replaced in every switch branch that does not return.
            int intPrtLen = 32;
            string temp = combPrtWidth.Text.Trim();
            bool sysbool = false;

            switch (temp)
            {
                case "40个字符(大于70mm)":
                    intPrtLen = 40;
                    break;
                case "32个字符(58mm)":
                    intPrtLen = 32;
                    break;
                // The custom presets become 50 or 100 only when their server parameter is "1".
                // Otherwise they save as 40, the same fallback that GetPrintOtherSettings and
                // PrintView use.
                case "自定义01":
                    if (RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1")
                    {
                        intPrtLen = 50;
                    }
                    else
                    {
                        intPrtLen = 40;
                    }
                    break;
                case "自定义02":
                     sysbool = RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1" ? true : false;
                     if (sysbool == true)
                     {
                         intPrtLen = 100;
                     }
                     else
                     {
                         intPrtLen = 40;
                     }
                    break;
                // Text typed into the combo must parse as an integer and must not be zero. For
                // example, "36" saves as 36. Only the zero case moves focus back to the combo.
                default:
                    if (int.TryParse(temp, out len))
                    {
                        if (len == 0)
                        {
                            MessageBox.Show("小票打印纸行长必须大于零个字符,请重新录入！", RetailGlobal.AppTitle);
                            combPrtWidth.Focus();
                            return false;
                        }
                        intPrtLen = len;
                    }
                    else
                    {
                        MessageBox.Show("小票打印纸行长必须是数字,请重新录入！", RetailGlobal.AppTitle);
                        return false;
                    }
                    break;
            }

            // Each column length follows the same pattern. When TryParse fails, len is set to 0,
            // so "abc", "" and "0" are all rejected with a message and focus on the field.
            // TryParse assigns len on every call, so the reused variable never carries an earlier
            // field's value.
            temp = emItemName.Text.Trim();
            int.TryParse(temp, out len);
            if (temp.Equals("") || len == 0)
            {
                MessageBox.Show("品名/编码的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emItemName.Focus();
                return false;
            }
            int intItemName = len;

            temp = emItemNum.Text.Trim();
            int.TryParse(temp, out len);
            if (temp.Equals("") || len == 0)
            {
                MessageBox.Show("商品数量的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emItemNum.Focus();
                return false;
            }
            int intItemNum = len;

            temp = emItemPrice.Text.Trim();
            int.TryParse(temp, out len);
            if (temp.Equals("") || len == 0)
            {
                MessageBox.Show("商品价格的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emItemPrice.Focus();
                return false;
            }
            int intItemPrc = len;

            temp = emItemAmt.Text.Trim();
            int.TryParse(temp, out len);
            if (temp.Equals("") || len == 0)
            {
                MessageBox.Show("商品小计的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emItemAmt.Focus();
                return false;
            }
            int intItemCnt = len;

            temp = emPayTips.Text.Trim();
            int.TryParse(temp, out len);
            if (temp.Equals("") || len == 0)
            {
                MessageBox.Show("提示（付款找零）的打印长度必须大于零,请重新录入！",RetailGlobal.AppTitle);
                emPayTips.Focus();
                return false;
            }
            int intPayInfo = len;

            temp = emPayName.Text.Trim();
            int.TryParse(temp, out len);
            if (temp.Equals("") || len == 0)
            {
                MessageBox.Show("付款、找零名称的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emPayName.Focus();
                return false;
            }
            int intPayName = len;

            temp = emPayAmt.Text.Trim();
            int.TryParse(temp, out len);
            if (temp.Equals("") || len == 0)
            {
                MessageBox.Show("付款、找零金额的打印长度必须大于零,请重新录入！", RetailGlobal.AppTitle);
                emPayAmt.Focus();
                return false;
            }
            int intPayAmt = len;

            // Item columns must add up to the width. For 40, 18+6+8+8=40 passes silently, while
            // 20+6+8+8=42 brings up a Yes/No prompt with No as the default, and No cancels the
            // save. Yes keeps the mismatched lengths.
            if ((intItemName + intItemNum + intItemCnt + intItemPrc) != intPrtLen)
            {
                DialogResult result = MessageBox.Show("销售部分四项打印项目的长度之和不等于打印纸行长,按照当前设置保存吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo,
                     MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.No) return false;
            }
            // The same check for the three payment columns, for example 10+20+10=40 at width 40.
            if ((intPayInfo + intPayName + intPayAmt) != intPrtLen)
            {
                DialogResult result = MessageBox.Show("付款部分三项打印项目的长度之和不等于打印纸行长,按照当前设置保存吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo,
                     MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.No) return false;
            }
            // The logo path is checked only when logo printing is on, and an unchecked box saves
            // whatever path text is present. The file must exist, and its extension, taken as the
            // text after the last '.', uppercased and trimmed, must be BMP, JPG, JPEG, GIF or PNG.
            // For example, "logo.Png" gives "PNG" and passes. A path with no dot yields the whole
            // path as the extension and is rejected.
            if (chkLogo.Checked == true)
            {
                string sFile = txtLogoAddr.Text.Trim();
                if (sFile == "")
                {
                    MessageBox.Show("需选择对应的Logo图标文件地址！", RetailGlobal.AppTitle);
                    txtLogoAddr.Focus();
                    return false;
                }
                if (!System.IO.File.Exists(sFile))
                {
                    MessageBox.Show("所选Logo图标文件不存在，请重新选择！", RetailGlobal.AppTitle);
                    txtLogoAddr.Focus();
                    return false;
                }
                string[] sTemp = sFile.Split('.');
                string sExt = sTemp[sTemp.Length - 1].ToUpper().Trim();
                if (sExt != "BMP" && sExt != "JPG" && sExt != "JPEG" && sExt != "GIF" && sExt != "PNG")
                {
                    MessageBox.Show("需选择图片格式的文件，请重新选择！", RetailGlobal.AppTitle);
                    txtLogoAddr.Focus();
                    return false;
                }
            }

            // The second image goes through the same three checks as the logo. Its messages call
            // it the QR-code image.
            if (chkBImage.Checked == true)
            {
                string sFile = txtBImageAddr.Text.Trim();
                if (sFile == "")
                {
                    MessageBox.Show("需选择对应的二维码图标文件地址！", RetailGlobal.AppTitle);
                    txtBImageAddr.Focus();
                    return false;
                }
                if (!System.IO.File.Exists(sFile))
                {
                    MessageBox.Show("所选二维码图标文件不存在，请重新选择！", RetailGlobal.AppTitle);
                    txtBImageAddr.Focus();
                    return false;
                }
                string[] sTemp = sFile.Split('.');
                string sExt = sTemp[sTemp.Length - 1].ToUpper().Trim();
                if (sExt != "BMP" && sExt != "JPG" && sExt != "JPEG" && sExt != "GIF" && sExt != "PNG")
                {
                    MessageBox.Show("需选择图片格式的文件，请重新选择！", RetailGlobal.AppTitle);
                    txtBImageAddr.Focus();
                    return false;
                }
            }

            // Every check has passed at this point, so all layout keys are written together from
            // the parsed integers and control states.
            Gfunc.SetLocalSysParam("pos", "xp_prt_len", intPrtLen.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_item_len", intItemName.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_qty_len", intItemNum.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_prc_len", intItemPrc.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_cnt_len", intItemCnt.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_info_len", intPayInfo.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_payway_len", intPayName.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_pay_len", intPayAmt.ToString(), RetailGlobal.InitFile);
            // The item-name and info columns are always stored as printed, matching the forced
            // checkboxes in GetPrintOtherSettings.
            Gfunc.SetLocalSysParam("pos", "xp_item_print", "1", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_info_print", "1", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_qty_print", cbItemNum.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_prc_print", cbItemPrice.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_cnt_print", cbItemAmt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_payway_print", cbPayName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_pay_print", cbPayAmt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_logo_print", chkLogo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_logo_addr", txtLogoAddr.Text.Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_bimage_print", chkBImage.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_bimage_addr", txtBImageAddr.Text.Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_atonce", chkIsPrintAtOnce.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_gd", chkIsPrtHangBill.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_piece", chkIsPrtPiece.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "print_cancel_all", chkPrtCancelAll.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_after_pay", chkIsPrtAfterPay.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            // Copy counts and digit settings are stored as the decimal string of each
            // NumericUpDown value. GetPrintOtherSettings parses them back with SIString.TryInt.
            Gfunc.SetLocalSysParam("pos", "pos_prn_num", nudBillPrtNum.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_save_num", SavePayPrintNum.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_wxf_zfb_num", numPrintWXFZFB.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_sisspay_num", numPrintSISSPAY.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_fjypay_num", numPrintFJYSR.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_jc_num", JCPrintNum.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_print_buffer", numPrintBuffer.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "print_qty_dec_digit", numDropDown.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "print_price_dec_digit", numPrice.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "print_amt_dec_digit", numAmt.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "print_sum_amt_dec_digit", numSumAmt.Value.ToString(), RetailGlobal.InitFile);

            return true;
        }
        /// <summary>
        /// Fills all seven column lengths with a preset whose sums match its width. 40 gives
        /// 18+6+8+8 and 10+20+10. 32 gives 14+6+6+6 and 8+16+8. Custom 01 gives 22+8+10+10 and
        /// 12+26+12, which is 50. Custom 02 gives 44+16+20+20 and 24+52+24, which is 100. The
        /// lengths can still be edited afterwards.
        /// </summary>
        private void combPrtWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            string temp = combPrtWidth.Text.Trim();
            switch (temp)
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
                // When pos_open_sprint is not "1", the fields are left as they were, but
                // SetPrintOtherSettings will save the width as 40. The sum check may then prompt.
                case "自定义01":
                    if (RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1")
                    {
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
                     bool sysbool = RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1" ? true : false;
                     if (sysbool == true)
                     {
                         emItemName.Text = "44";
                         emItemNum.Text = "16";
                         emItemPrice.Text = "20";
                         emItemAmt.Text = "20";
                         emPayTips.Text = "24";
                         emPayName.Text = "52";
                         emPayAmt.Text = "24";
                     }
                    
                    break;
                // Any other combo text leaves the column lengths untouched.
                default:
                    break;
            }
        }

        /// <summary>
        /// Together with chkIsPrtAfterPay_CheckedChanged, keeps exactly one of the two timing boxes
        /// checked. Checking this box clears the other, and unchecking it checks the other.
        /// Changing the other box raises that box's handler, which sees a consistent pair and
        /// changes nothing more.
        /// </summary>
        private void chkIsPrintAtOnce_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIsPrtAfterPay.Checked && chkIsPrintAtOnce.Checked) chkIsPrtAfterPay.Checked = false;
            if (!chkIsPrtAfterPay.Checked && !chkIsPrintAtOnce.Checked) chkIsPrtAfterPay.Checked = true;
        }

        /// <summary>
        /// Mirror of chkIsPrintAtOnce_CheckedChanged with the roles swapped. For example,
        /// unchecking after-pay while at-once is off checks at-once again, so the pair can never
        /// both be off.
        /// </summary>
        private void chkIsPrtAfterPay_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIsPrtAfterPay.Checked && chkIsPrintAtOnce.Checked) chkIsPrintAtOnce.Checked = false;
            if (!chkIsPrtAfterPay.Checked && !chkIsPrintAtOnce.Checked) chkIsPrintAtOnce.Checked = true;
        }

        /// <summary>
        /// Builds the text preview from the current control values. The width accepts a preset name
        /// or the bare numbers "40", "50" and "100". The custom widths fall back to 40 when their
        /// server parameter is off, and any other text becomes 32. For example, a typed "36"
        /// previews at 32, although SetPrintOtherSettings would save 36.
        /// </summary>
        private void PrintView()
        {
            bool sysbool;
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
                sysbool = RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1" ? true : false;
                if (sysbool == true)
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
            // The item-column lengths are parsed with fallbacks 10, 6, 8 and 8 and assigned to the
            // instance fields before the header, payment and footer builders are called below. The
            // payment-column text boxes are not read here.
            _printItemLen = SIString.TryInt(emItemName.Text,10);
            _printNumLen = SIString.TryInt(emItemNum.Text,6);
            _printPrcLen = SIString.TryInt(emItemPrice.Text, 8);
            _printAmtLen = SIString.TryInt(emItemAmt.Text, 8);

            StringBuilder sb = new StringBuilder();

            List<PrintString> lstPrint = new List<PrintString>();
            List<t_rm_saleflow> lstSale = new List<t_rm_saleflow>();
            List<t_rm_payflow> lstPay = new List<t_rm_payflow>();
            List<PrintString> lstHeader = PrintHeader();
            List<PrintString> lstPayInfo = PrintPayInfo();
            List<PrintString> lstFooter = PrintFooter();
            // The preview joins header, payment-info and footer lines in that order, each PrtSrt
            // on its own line. No sale-item lines are added here.
            foreach (PrintString ps in lstHeader)
            {
                sb.AppendLine(ps.PrtSrt);
            }
            foreach (PrintString ps in lstPayInfo)
            {
                sb.AppendLine(ps.PrtSrt);
            }
            foreach (PrintString ps in lstFooter)
            {
                sb.AppendLine(ps.PrtSrt);
            }

            // Replaces the whole preview text on each call, so nothing from an earlier preview
            // remains.
            txtPrintView.Text = sb.ToString();

        }
    }
}
