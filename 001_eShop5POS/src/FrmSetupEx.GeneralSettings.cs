/*
 * Moves point-of-sale terminal settings between the setup form's controls and the "pos" section of
 * the local settings file RetailGlobal.InitFile. GetGeneralSettings reads values into the
 * general-settings controls, and SetGeneralSettings writes most of those controls back under the
 * same keys. GetPosOtherSettings fills a further group of controls; one option there is also
 * governed by the new_pay_kezhi entry of RetailGlobal.SaleParm. On/off options are stored as the
 * strings "1" and "0", choices among radio buttons as small numeric codes, and colours as "R,G,B"
 * text. All three methods return true on every path that reaches their end, so a renamed key must
 * be changed in both the read and the write method to keep a value round-tripping.
 */
using System;
using System.Windows.Forms;
using eShop5POS.Commen;

using AutoPosAPI;

using System.Drawing;
using System.Drawing.Printing;
using EVMETOR.Common;
using System.ServiceModel;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        /// <summary>
        /// Copies stored "pos" settings into the general-settings controls; returns true whenever
        /// it reaches its end. Exceptions from the colour parsing are caught, but the other
        /// conversions are not wrapped in a try block.
        /// </summary>
        private bool GetGeneralSettings()
        {
            //启用学习模式
            this.chkEnableStudyMode.Checked = false;
            // Every on/off option below follows one pattern: clear the box, then tick it only if
            // the stored text equals "1" exactly. Any other text, such as "0", "true" or " 1",
            // leaves it unticked. The third argument is the default passed for the key, "0" for
            // most options and "1" for a few.
            if (Gfunc.GetLocalSysParam("pos", "studyDisplay", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkEnableStudyMode.Checked = true;
            }

            this.chkNotAllowDot.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "int_quantity", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkNotAllowDot.Checked = true;
            }
            this.chkEAN13Check.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "check_ean13", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkEAN13Check.Checked = true;
            }
            // This box is ticked without reading any stored value. Its key, money_descri, is only
            // written, in SetGeneralSettings.
            this.chkCusPlayShowAmt.Checked = true;
            this.chkOpenDrawerAftPay.Checked = false;
            // Passes "1" as the default for this key, unlike the "0" passed for the options above.
            if (Gfunc.GetLocalSysParam("pos", "open_drawer", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkOpenDrawerAftPay.Checked = true;
            }
            this.chkChooseDisPrcWay.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_pricetype", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkChooseDisPrcWay.Checked = true;
            }
            this.chkChooseDisPrcWay2.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_total_pricetype", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkChooseDisPrcWay2.Checked = true;
            }
            // The stored maximum count of held bills is converted by TypeToInt with 0 as its
            // fallback argument.
            string val = Gfunc.GetLocalSysParam("pos", "gd_maxnumber", "0", RetailGlobal.InitFile);
            this.nudMaxHungBills.Value = Gfunc.TypeToInt(val, 0);
            this.chkItemNotExistComfirm.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "item_nofound_prompt", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkItemNotExistComfirm.Checked = true;
            }
            
            this.chkSaleNumAdd.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "sum_item", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkSaleNumAdd.Checked = true;
            }
            this.chkShowNum.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_show_num_notweight", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkShowNum.Checked = true;
            }
            this.chkDelItemByPlu.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_del_item_type", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkDelItemByPlu.Checked = true;
            }
            
            this.chkBanExitWithHungBill.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_gd_exit", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkBanExitWithHungBill.Checked = true;
            }

            this.chkItemStockQty.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_chk_stock_qty", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkItemStockQty.Checked = true;
            }
            this.chkDisplayMinPrice.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_display_minprice", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkDisplayMinPrice.Checked = true;
            }
            this.chkAddWeight.Checked = false;
            // Must come after chkSaleNumAdd is loaded: the box is enabled only when that option is
            // on, while its own checked state still follows pos_no_add_weight.
            this.chkAddWeight.Enabled = this.chkSaleNumAdd.Checked;
            if (Gfunc.GetLocalSysParam("pos", "pos_no_add_weight", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkAddWeight.Checked = true;
            }
            this.chkQtyToKg.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_qty_to_kg", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkQtyToKg.Checked = true;
            }
            this.chkNoInputDec.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_no_input_dec", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkNoInputDec.Checked = true;
            }
            this.chkAutoKB.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_auto_kb_sale", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkAutoKB.Checked = true;
            }
            this.chkDelItemCleanVip.Checked = false;
            // Passes "1" as the default for pos_delitem_cleanvip.
            if (Gfunc.GetLocalSysParam("pos", "pos_delitem_cleanvip", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkDelItemCleanVip.Checked = true;
            }
            this.ckNoshowItemNo.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_not_show_itemno", "0", RetailGlobal.InitFile) == "1")
            {
                this.ckNoshowItemNo.Checked = true;
            }
            this.chkVipMustFirst.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_vip_must_fisrt", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkVipMustFirst.Checked = true;
            }
            this.chkKeyInput.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_keyboard_input", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkKeyInput.Checked = true;
            }
            this.chkSynchEveryDay.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_syncheveryday", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkSynchEveryDay.Checked = true;
            }
            this.chkIsCXItem.Checked = false;
            // display_cx_item, display_zh_item and display_pay_pic all pass "1" as their default.
            if (Gfunc.GetLocalSysParam("pos", "display_cx_item", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkIsCXItem.Checked = true;
            }
            this.chkShowZHSP.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "display_zh_item", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkShowZHSP.Checked = true;
            }
            this.chkPicPay.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "display_pay_pic", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkPicPay.Checked = true;
            }
            
            this.chkScanPrintVip.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "print_scanshop_vip", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkScanPrintVip.Checked = true;
            }
            this.chkShowItemNo.Checked = false;
            // The box is ticked when pos_no_itemno is "1", and SetGeneralSettings writes "1" when
            // it is ticked. The key and the box name point in opposite directions, but the mapping
            // is direct in both methods.
            if (Gfunc.GetLocalSysParam("pos", "pos_no_itemno", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkShowItemNo.Checked = true;
            }

            this.chkSyncCXSP.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_sync_cxsp", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkSyncCXSP.Checked = true;
            }

            chkShowItemSub.Checked = false;
            // The control is referenced without "this." here and in the section below. That is
            // only a style difference; the meaning is the same.
            if (Gfunc.GetLocalSysParam("pos", "pos_show_itemsub", "1", RetailGlobal.InitFile) == "1")
            {
                chkShowItemSub.Checked = true;
            }

            this.chkSaleItemMsg.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "saleitem_msg", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkSaleItemMsg.Checked = true;
            }
            this.chkGifSaleItemNum.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "gifitem_num", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkGifSaleItemNum.Checked = true;
            }
            // 商品界面显示控制
            chkDisplaySaleprice.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "display_saleprice", "1", RetailGlobal.InitFile) == "1")
            {
                chkDisplaySaleprice.Checked = true;
            }
            chkItemStock.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "display_stockqty", "0", RetailGlobal.InitFile) == "1")
            {
                chkItemStock.Checked = true;
            }
            chkItemBarCode.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "itembarcode_select", "0", RetailGlobal.InitFile) == "1")
            {
                chkItemBarCode.Checked = true;
            }
            chkCustScanPay.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "customer_scanPay", "0", RetailGlobal.InitFile) == "1")
            {
                chkCustScanPay.Checked = true;
            }

            chkToTClose.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_payamt_closeToT", "0", RetailGlobal.InitFile) == "1")
            {
                chkToTClose.Checked = true;
            }
            // Each numeric timer setting passes the same number both as the default to
            // GetLocalSysParam and as the fallback argument to TypeToInt, for example 5 here and
            // 10 or 30 below.
            val = Gfunc.GetLocalSysParam("pos", "pos_payamt_closeToTtiem", "5", RetailGlobal.InitFile);
            nudToTCloseTiem.Value = Gfunc.TypeToInt(val, 5);

            chkSavePay.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_payamt_savepay", "0", RetailGlobal.InitFile) == "1")
            {
                chkSavePay.Checked = true;
            }

            val = Gfunc.GetLocalSysParam("pos", "pos_sale_getMsgTime", "10", RetailGlobal.InitFile);
            nudGetNoticeTiem.Value = Gfunc.TypeToInt(val, 10);
            val = Gfunc.GetLocalSysParam("pos", "pos_item_getTime", "30", RetailGlobal.InitFile);
            // SetGeneralSettings never stores pos_item_getTime below 15, so a saved value read
            // back here is at least 15. The 30 here is only the default passed.
            nudItemGetTime.Value = Gfunc.TypeToInt(val, 30);
            val = Gfunc.GetLocalSysParam("pos", "pos_sale_checkNetTime", "10", RetailGlobal.InitFile);
            nudCheckNetTime.Value = Gfunc.TypeToInt(val, 10);

            val = Gfunc.GetLocalSysParam("pos", "testConnectionTimeout", "10", RetailGlobal.InitFile);
            numberTestConnectionTimeout.Value = Gfunc.TypeToInt(val, 10);

            // The day count is shown as raw text without any numeric check. SetGeneralSettings
            // stores it back trimmed.
            this.txtDays.Text = Gfunc.GetLocalSysParam("pos", "cx_item_days", "30", RetailGlobal.InitFile);
            // Convert.ToDecimal is applied directly, so stored text that is not a number raises a
            // FormatException out of this method. An empty string raises it as well.
            upTop.Value = Convert.ToDecimal(Gfunc.GetLocalSysParam("pos", "cx_item_topn", "30", RetailGlobal.InitFile));

            // The meaning is inverted: the box is ticked when pos_item_default is "0".
            // SetGeneralSettings writes "0" when it is ticked, so the pair stays consistent.
            cbdefaultShow.Checked = (Gfunc.GetLocalSysParam("pos", "pos_item_default", "1", RetailGlobal.InitFile) == "0");
            // Read here, but pos_start_oldfrommain is not written by SetGeneralSettings.
            chkOldFrmMain.Checked = (Gfunc.GetLocalSysParam("pos", "pos_start_oldfrommain", "0", RetailGlobal.InitFile) == "1");

            // The class display mode uses these codes: "2" selects rdbClsSmall, "1" selects
            // rdbClsBig, and any other value, including "0" or garbage, selects rdbClsAll.
            // SetGeneralSettings writes the same codes back.
            string strClassShowType = Gfunc.GetLocalSysParam("pos", "pos_cls_showtype", "0", RetailGlobal.InitFile);
            if (strClassShowType == "2")
            {
                rdbClsSmall.Checked = true;
            }
            else if (strClassShowType == "1")
            {
                rdbClsBig.Checked = true;
            }
            else
            {
                rdbClsAll.Checked = true;
            }

            // Product ordering uses these codes: "2" is price descending, "1" is price ascending,
            // and anything else falls back to ordering by item.
            string strItemOrderType = Gfunc.GetLocalSysParam("pos", "pos_item_ordershowtype", "0", RetailGlobal.InitFile);
            if (strItemOrderType == "2")
            {
                rdbItemOrderByPriceDesc.Checked = true;
            }
            else if (strItemOrderType == "1")
            {
                rdbItemOrderByPriceAsc.Checked = true;
            }
            else
            {
                rdbItemOrderByItem.Checked = true;
            }

            // The colour is stored as "R,G,B" text. For example, "255,128,0" becomes
            // Color.FromArgb(255, 128, 0).
            Color itemColor = GDefaultParam._DefaultItemColor;
            string itemcolordef = Gfunc.GetLocalSysParam("pos", "pos_form_itemcolor", "", RetailGlobal.InitFile);

            try
            {
                // Splitting an empty string yields one empty element, so an unset key takes the
                // default colour. Parts beyond the third, such as an alpha value, are ignored.
                string[] arrItemcolor = itemcolordef.Split(new char[] { ',' });
                if (arrItemcolor.Length >= 3)
                {
                    smartItemColor.BaseColor = Color.FromArgb(int.Parse(arrItemcolor[0]), int.Parse(arrItemcolor[1]), int.Parse(arrItemcolor[2]));
                }
                else
                {
                    smartItemColor.BaseColor = itemColor;
                }
            }
            catch
            {
                smartItemColor.BaseColor = itemColor;
            }
            // The border always uses the default colour, whatever base colour was stored.
            smartItemColor.BorderColor = itemColor;

            itemColor = GDefaultParam._DefaultClsColor;
            string clscolordef = Gfunc.GetLocalSysParam("pos", "pos_form_itemclscolor", "", RetailGlobal.InitFile);

            try
            {
                // The class colour is parsed by the same rules as the item colour above, with
                // GDefaultParam._DefaultClsColor as the fallback.
                string[] arrItemcolor = clscolordef.Split(new char[] { ',' });
                if (arrItemcolor.Length >= 3)
                {
                    smartClsColor.BaseColor = Color.FromArgb(int.Parse(arrItemcolor[0]), int.Parse(arrItemcolor[1]), int.Parse(arrItemcolor[2]));
                }
                else
                {
                    smartClsColor.BaseColor = itemColor;
                }
            }
            catch
            {
                smartClsColor.BaseColor = itemColor;
            }
            smartClsColor.BorderColor = itemColor;

            // Picks a font-size default from the primary screen's working-area height. A height of
            // 600 or less gives 9, 601–768 gives 10, and anything taller gives 12.
            string fSizeDef = "8";
            if (Screen.PrimaryScreen.WorkingArea.Height <= 600)
            {
                fSizeDef = "9";
            }
            else if (Screen.PrimaryScreen.WorkingArea.Height <= 768)
            {
                fSizeDef = "10";
            }
            else
            {
                fSizeDef = "12";
            }
            // This overwrites the height-based choice, so the default passed for pos_item_fontsize
            // is always "12".
            fSizeDef = "12";
            string strtemp = Gfunc.GetLocalSysParam("pos", "pos_item_fontsize", fSizeDef, RetailGlobal.InitFile);
            nmUDFontSize.Value = strtemp.TryDec();

            string rowSizeDef = Gfunc.GetLocalSysParam("pos", "pos_item_row", "3", RetailGlobal.InitFile);
            nmURow.Value = rowSizeDef.TryDec();

            string colSizeDef = Gfunc.GetLocalSysParam("pos", "pos_item_col", "6", RetailGlobal.InitFile);
            nuMCol.Value = colSizeDef.TryDec();

            // Each of these three font sizes passes the value just read for the previous one as
            // its default. This chains item → ls → rc → ri, so a stored item size of 14 is what
            // gets passed on for ls.
            strtemp = Gfunc.GetLocalSysParam("pos", "pos_ls_fontsize", strtemp, RetailGlobal.InitFile);
            nmLSFontSize.Value = strtemp.TryDec();

            strtemp = Gfunc.GetLocalSysParam("pos", "pos_rc_fontsize", strtemp, RetailGlobal.InitFile);
            nmRCFontSize.Value = strtemp.TryDec();

            strtemp = Gfunc.GetLocalSysParam("pos", "pos_ri_fontsize", strtemp, RetailGlobal.InitFile);
            nmRIFontSize.Value = strtemp.TryDec();

            // Fills the path text box with the eShop4INI folder under the program's startup
            // directory. Nothing is read from the settings file for it.
            txtCopyIni.Text = System.Windows.Forms.Application.StartupPath + "\\eShop4INI";

            return true;
        }

        /// <summary>
        /// 设置通用设置
        /// </summary>
        /// <returns></returns>
        private bool SetGeneralSettings()
        {
            // Writes each general-settings control to the "pos" section. Ticked boxes are stored
            // as "1" and unticked as "0", matching the exact "1" test that GetGeneralSettings uses
            // when reading. Returns true unconditionally.
            Gfunc.SetLocalSysParam("pos", "studyDisplay", chkEnableStudyMode.Checked ? "1" : "0", RetailGlobal.InitFile);


            Gfunc.SetLocalSysParam("pos", "int_quantity", chkNotAllowDot.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "check_ean13", chkEAN13Check.Checked ? "1" : "0", RetailGlobal.InitFile);
            // money_descri is written from chkCusPlayShowAmt, but GetGeneralSettings ticks that
            // box without reading this key.
            Gfunc.SetLocalSysParam("pos", "money_descri", chkCusPlayShowAmt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "open_drawer", chkOpenDrawerAftPay.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_pricetype", chkChooseDisPrcWay.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_total_pricetype", chkChooseDisPrcWay2.Checked ? "1" : "0", RetailGlobal.InitFile);
            // Decimal values from the numeric controls are stored through ToString, which uses the
            // current culture's number format.
            Gfunc.SetLocalSysParam("pos", "gd_maxnumber", nudMaxHungBills.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "item_nofound_prompt", chkItemNotExistComfirm.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "sum_item", chkSaleNumAdd.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_show_num_notweight", chkShowNum.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_del_item_type", chkDelItemByPlu.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_gd_exit", chkBanExitWithHungBill.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_chk_stock_qty", chkItemStockQty.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_display_minprice", chkDisplayMinPrice.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_no_add_weight", chkAddWeight.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_qty_to_kg", chkQtyToKg.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_no_input_dec", chkNoInputDec.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_delitem_cleanvip", chkDelItemCleanVip.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_auto_kb_sale", chkAutoKB.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_not_show_itemno", ckNoshowItemNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_vip_must_fisrt", chkVipMustFirst.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_keyboard_input", chkKeyInput.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_syncheveryday", chkSynchEveryDay.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "display_cx_item", chkIsCXItem.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "display_zh_item", chkShowZHSP.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "display_pay_pic", chkPicPay.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "print_scanshop_vip", chkScanPrintVip.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_no_itemno", chkShowItemNo.Checked ? "1" : "0", RetailGlobal.InitFile);

            // Maps the colour-scheme radio buttons to the codes 0, 1, 2, 6, 7, 8 and 99. The first
            // ticked button in this order wins, and "0" is kept if none is ticked.
            string strColorChoose = "0";
            if (rdColorDefault.Checked)
            {
                strColorChoose = "0";
            }
            else if (rdColorGreen.Checked)
            {
                strColorChoose = "1";
            }
            else if (rdColorPink.Checked)
            {
                strColorChoose = "2";
            }
            else if (rdColorBlue.Checked)
            {
                strColorChoose = "6";
            }
            else if (rdColorYellow.Checked)
            {
                strColorChoose = "7";
            }
            else if (rdColorBlack.Checked)
            {
                strColorChoose = "8";
            }
            else if (rdColorDiy.Checked)
            {
                strColorChoose = "99";
            }
            // pos_color_choose is written here but not read in GetGeneralSettings.
            Gfunc.SetLocalSysParam("pos", "pos_color_choose", strColorChoose, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_sync_cxsp", chkSyncCXSP.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_show_itemsub", chkShowItemSub.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "saleitem_msg", chkSaleItemMsg.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "gifitem_num", chkGifSaleItemNum.Checked ? "1" : "0", RetailGlobal.InitFile);
            // 商品界面显示控制
            Gfunc.SetLocalSysParam("pos", "display_saleprice", chkDisplaySaleprice.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "display_stockqty", chkItemStock.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "itembarcode_select", chkItemBarCode.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "customer_scanPay", chkCustScanPay.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_payamt_closeToT", chkToTClose.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_payamt_savepay", chkSavePay.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_payamt_closeToTtiem", nudToTCloseTiem.Value.ToString(), RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_sale_getMsgTime", nudGetNoticeTiem.Value.ToString(), RetailGlobal.InitFile);
            // The item refresh time is clamped to a minimum of 15. A control value of 10 is stored
            // as "15", while 30 is stored unchanged. int.Parse needs the decimal's text to be a
            // whole number, for example "10" rather than "10.5".
            string val = nudItemGetTime.Value.ToString();
            if (int.Parse(val) < 15)
            {
                val = "15";
            }
            Gfunc.SetLocalSysParam("pos", "pos_item_getTime", val, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_sale_checkNetTime", nudCheckNetTime.Value.ToString(), RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "testConnectionTimeout", numberTestConnectionTimeout.Value.ToString(), RetailGlobal.InitFile);

            // Stored as trimmed free text. GetGeneralSettings reads it back as text, and nothing
            // here checks that it is a number.
            Gfunc.SetLocalSysParam("pos", "cx_item_days", this.txtDays.Text.Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "cx_item_topn", upTop.Value.ToString(), RetailGlobal.InitFile);
            // The inverted mapping: ticked writes "0" and unticked writes "1", mirroring the ==
            // "0" test in GetGeneralSettings.
            Gfunc.SetLocalSysParam("pos", "pos_item_default", cbdefaultShow.Checked ? "0" : "1", RetailGlobal.InitFile);

            // rdbClsBig is checked before rdbClsSmall; if neither is ticked, "0" (all classes) is
            // written. These are the same codes GetGeneralSettings decodes.
            string strClsType = "0";
            if (rdbClsBig.Checked)
            {
                strClsType = "1";
            }
            else if (rdbClsSmall.Checked)
            {
                strClsType = "2";
            }
            Gfunc.SetLocalSysParam("pos", "pos_cls_showtype", strClsType, RetailGlobal.InitFile);

            // Descending is tested first and gives "2", ascending gives "1", and anything else
            // gives "0". These match the codes decoded by GetGeneralSettings.
            string strItemOrderType = "0";
            if (rdbItemOrderByPriceDesc.Checked)
            {
                strItemOrderType = "2";
            }
            else if (rdbItemOrderByPriceAsc.Checked)
            {
                strItemOrderType = "1";
            }
            Gfunc.SetLocalSysParam("pos", "pos_item_ordershowtype", strItemOrderType, RetailGlobal.InitFile);

            // Only R, G and B are saved, so any alpha in the chosen colour is dropped. For
            // example, a base colour of (255, 128, 0) is stored as "255,128,0", which
            // GetGeneralSettings can parse back.
            string strItemColor = smartItemColor.BaseColor.R.ToString() + "," + smartItemColor.BaseColor.G.ToString() + "," + smartItemColor.BaseColor.B.ToString();
            Gfunc.SetLocalSysParam("pos", "pos_form_itemcolor", strItemColor, RetailGlobal.InitFile);

            string strClsColor = smartClsColor.BaseColor.R.ToString() + "," + smartClsColor.BaseColor.G.ToString() + "," + smartClsColor.BaseColor.B.ToString();
            // Calling ToString on an existing string returns the same text, so the stored value
            // equals strClsColor.
            Gfunc.SetLocalSysParam("pos", "pos_form_itemclscolor", strClsColor.ToString(), RetailGlobal.InitFile);

            // The row and column counts are stored next to the font size. GetGeneralSettings reads
            // them back through TryDec.
            Gfunc.SetLocalSysParam("pos", "pos_item_fontsize", this.nmUDFontSize.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_item_row", nmURow.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_item_col", nuMCol.Value.ToString(), RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_ls_fontsize", this.nmLSFontSize.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_rc_fontsize", this.nmRCFontSize.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_ri_fontsize", this.nmRIFontSize.Value.ToString(), RetailGlobal.InitFile);

            return true;
        }

        /// <summary>
        /// 读取其他设置
        /// </summary>
        /// <returns></returns>
        private bool GetPosOtherSettings()
        {
            // Fills the remaining POS option controls from the "pos" section and returns true
            // unconditionally. Each flag is ticked only when its stored text equals "1" exactly.
            ISrdmno.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "random_num", "0", RetailGlobal.InitFile) == "1")
            {
                ISrdmno.Checked = true;
            }
            IsBlackWhite.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "black_white", "0", RetailGlobal.InitFile) == "1")
            {
                IsBlackWhite.Checked = true;
            }
            RetMsg_NoRMB.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "RetMsg_NoRMB", "0", RetailGlobal.InitFile) == "1")
            {
                RetMsg_NoRMB.Checked = true;
            }
            AllPayWAY.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "AllPayWAY", "0", RetailGlobal.InitFile) == "1")
            {
                AllPayWAY.Checked = true;
            }

            // The voice file paths are shown as stored, with "" passed as the default.
            txtTipVoiceFile.Text = Gfunc.GetLocalSysParam("pos", "TipVoiceFile", "", RetailGlobal.InitFile);
            chkAutoSoundMsg.Checked = Gfunc.GetLocalSysParam("pos", "AutoConSoundMsg", "0", RetailGlobal.InitFile) == "1";
            isJalviNoPaySuccessTip.Checked = Gfunc.GetLocalSysParam("pos", "isJalviNoPaySuccessTip", "0", RetailGlobal.InitFile) == "1";
            txtJalviNoPayVoiceFile.Text = Gfunc.GetLocalSysParam("pos", "JalviNoPayVoiceFile", "", RetailGlobal.InitFile);

            cbBarcodePrice.Checked = Gfunc.GetLocalSysParam("pos", "cbBarcodePrice", "0", RetailGlobal.InitFile) == "1";
            // The barcode number is read with "10" as its default and converted through TryDec.
            numBarcode.Value = Gfunc.GetLocalSysParam("pos", "numBarcode", "10", RetailGlobal.InitFile).TryDec();

            // The speed control starts disabled and is enabled only when TTS is "1". This keeps
            // the control's enabled state tied to the checkbox at load time.
            IsTTS.Checked = false;
            TTSSpeed.Enabled = false;
            if (Gfunc.GetLocalSysParam("pos", "TTS", "0", RetailGlobal.InitFile) == "1")
            {
                IsTTS.Checked = true;
                TTSSpeed.Enabled = true;
            }
            string strval = string.Empty;
            // The speed value is loaded even when TTS is off, so it is kept in the disabled
            // control.
            strval = Gfunc.GetLocalSysParam("pos", "TTSSpeed", "0", RetailGlobal.InitFile);
            TTSSpeed.Value = Gfunc.TypeToInt(strval, 0);

            // Exactly one of the two radio buttons is ticked: "1" selects sales ordering, and any
            // other value selects class ordering.
            if (Gfunc.GetLocalSysParam("pos", "goods_account", "0", RetailGlobal.InitFile) == "1")
            {
                radioSaleOrderby.Checked = true;
            }
            else
            {
                radioClsOrderby.Checked = true;
            }
            //新支付
            bool isNewPayKezhi = false;
            // This option is governed by the new_pay_kezhi entry in the RetailGlobal.SaleParm
            // dictionary, not by the local settings file.
            string paramKezhi = Gfunc.GetDicValue(RetailGlobal.SaleParm, "new_pay_kezhi", "0");
            // The empty check comes before Trim. The option counts as on if the trimmed value is
            // "1" or TryBool reports true for it.
            if (!string.IsNullOrEmpty(paramKezhi))
            {
                if (paramKezhi.Trim() == "1" || paramKezhi.TryBool())
                {
                    isNewPayKezhi = true;
                }
            }
            // The raw parameter text is kept on the checkbox's Tag, even when it does not turn the
            // option on.
            this.ckboxIsKezhi.Tag = paramKezhi;
            //以eshop的new_pay_kezhi参数为准：开启时该选项可用，未开启时不可用。
            if (isNewPayKezhi)
            {
                this.ckboxIsKezhi.Visible = true;
                // Unlike the other flags, the local IsNewPayKezhi value is compared, ignoring
                // case, against "TRUE" rather than "1". The "0" default passed here never matches,
                // so an unset key leaves the box unticked.
                if (Gfunc.GetLocalSysParam("pos", "IsNewPayKezhi", "0", RetailGlobal.InitFile).ToUpper() == "TRUE")
                {
                    this.ckboxIsKezhi.Checked = true;
                }
                else
                {
                    this.ckboxIsKezhi.Checked = false;
                }

            }
            else
            {
                // When the sale parameter is off, the box is hidden and forced unticked, whatever
                // IsNewPayKezhi holds locally.
                this.ckboxIsKezhi.Visible = false;
                this.ckboxIsKezhi.Checked = false;
            }
            //如果没有明细不允许提现金额按钮收银
            if (Gfunc.GetLocalSysParam("pos", "cbNoItemtoOK", "0", RetailGlobal.InitFile) == "1")
            {
                cbNoItemtoOK.Checked = true;
            }
            else
            {
                cbNoItemtoOK.Checked = false;
            }
            // The seven cbAccount options pass "1" as their default, and each is ticked only when
            // its stored value is exactly "1".
            if (Gfunc.GetLocalSysParam("pos", "cbAccount1", "1", RetailGlobal.InitFile) == "1")
            {
                cbAccount1.Checked = true;
            }
            else
            {
                cbAccount1.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "cbAccount2", "1", RetailGlobal.InitFile) == "1")
            {
                cbAccount2.Checked = true;
            }
            else
            {
                cbAccount2.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "cbAccount3", "1", RetailGlobal.InitFile) == "1")
            {
                cbAccount3.Checked = true;
            }
            else
            {
                cbAccount3.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "cbAccount4", "1", RetailGlobal.InitFile) == "1")
            {
                cbAccount4.Checked = true;
            }
            else
            {
                cbAccount4.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "cbAccount5", "1", RetailGlobal.InitFile) == "1")
            {
                cbAccount5.Checked = true;
            }
            else
            {
                cbAccount5.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "cbAccount6", "1", RetailGlobal.InitFile) == "1")
            {
                cbAccount6.Checked = true;
            }
            else
            {
                cbAccount6.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "cbAccount7", "1", RetailGlobal.InitFile) == "1")
            {
                cbAccount7.Checked = true;
            }
            else
            {
                cbAccount7.Checked = false;
            }
            return true;
        }
    }
}
