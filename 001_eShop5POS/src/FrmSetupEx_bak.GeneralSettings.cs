/*
 * Loads and saves the POS terminal's local settings for a setup form, moving values between
 * WinForms controls and the "pos" section of the parameter file named by RetailGlobal.InitFile.
 * GetGeneralSettings and GetPosOtherSettings read keys through Gfunc.GetLocalSysParam and fill
 * checkboxes, numeric spinners, radio buttons, text boxes and colour pickers. SetGeneralSettings
 * writes the general controls back through Gfunc.SetLocalSysParam. Most flags are stored as the
 * strings "1" and "0", but a few keys are inverted, remapped or use "TRUE", so each key's encoding
 * must match on the read and write sides. The parameter file and the form's controls are the only
 * state these methods share.
 */
namespace eShop5POS
{
    using BLL;
    using eShop5POS.Commen;
    using Microsoft.Win32;
    using EVMETOR.UnionPay;
    using System;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.IO.Ports;
    using System.Media;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Web.Script.Serialization;
    using System.Web.Services.Description;
    using System.Windows.Forms;
    using System.Timers;

    public partial class FrmSetupEx_bak : FrmBase
    {
        
        /// <summary>
        /// Fills the general-settings controls from the local parameter file. Each flag has the
        /// same shape: the box is cleared first, then checked only when the stored text equals "1"
        /// exactly, so "true", " 1" or "yes" all load as unchecked. The third argument passed with
        /// each key is its default; most are "0", and a few are "1". Numbers go through
        /// Gfunc.TypeToInt with a matching fallback before they reach a NumericUpDown. Assigning
        /// NumericUpDown.Value outside Minimum..Maximum throws ArgumentOutOfRangeException, so a
        /// stored number outside the spinner's range stops the load partway.
        /// </summary>
        private bool GetGeneralSettings()
        {
            chkEnableStudyMode.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "studyDisplay", "0", RetailGlobal.InitFile) == "1")
            {
                chkEnableStudyMode.Checked = true;
            }
            chkNotAllowDot.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "int_quantity", "0", RetailGlobal.InitFile) == "1")
            {
                chkNotAllowDot.Checked = true;
            }
            chkEAN13Check.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "check_ean13", "0", RetailGlobal.InitFile) == "1")
            {
                chkEAN13Check.Checked = true;
            }
            chkCusPlayShowAmt.Checked = true;
            chkOpenDrawerAftPay.Checked = false;
            // Unlike most flags here, open_drawer is passed "1" as its default, so the box follows
            // that default whenever the key yields it.
            if (Gfunc.GetLocalSysParam("pos", "open_drawer", "1", RetailGlobal.InitFile) == "1")
            {
                chkOpenDrawerAftPay.Checked = true;
            }
            chkChooseDisPrcWay.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_pricetype", "0", RetailGlobal.InitFile) == "1")
            {
                chkChooseDisPrcWay.Checked = true;
            }
            chkChooseDisPrcWay2.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_total_pricetype", "0", RetailGlobal.InitFile) == "1")
            {
                chkChooseDisPrcWay2.Checked = true;
            }
            // The maximum hung-bill count is kept as text. TypeToInt turns it into an int with 0
            // as the fallback, so "5" shows 5 in the spinner.
            string dms = Gfunc.GetLocalSysParam("pos", "gd_maxnumber", "0", RetailGlobal.InitFile);
            nudMaxHungBills.Value = Gfunc.TypeToInt(dms, 0);
            chkItemNotExistComfirm.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "item_nofound_prompt", "1", RetailGlobal.InitFile) == "1")
            {
                chkItemNotExistComfirm.Checked = true;
            }
            chkSaleNumAdd.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "sum_item", "0", RetailGlobal.InitFile) == "1")
            {
                chkSaleNumAdd.Checked = true;
            }
            chkShowNum.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_show_num_notweight", "0", RetailGlobal.InitFile) == "1")
            {
                chkShowNum.Checked = true;
            }
            chkDelItemByPlu.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_del_item_type", "0", RetailGlobal.InitFile) == "1")
            {
                chkDelItemByPlu.Checked = true;
            }
            chkBanExitWithHungBill.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_gd_exit", "0", RetailGlobal.InitFile) == "1")
            {
                chkBanExitWithHungBill.Checked = true;
            }
            chkItemStockQty.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_chk_stock_qty", "0", RetailGlobal.InitFile) == "1")
            {
                chkItemStockQty.Checked = true;
            }
            chkDisplayMinPrice.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_display_minprice", "0", RetailGlobal.InitFile) == "1")
            {
                chkDisplayMinPrice.Checked = true;
            }
            chkAddWeight.Checked = false;
            // The enabled state is copied from chkSaleNumAdd, which was loaded a few lines above.
            // This line must stay after that block, or it would copy the box's earlier state. It
            // sets only the initial enabled state; the stored pos_no_add_weight value is applied
            // below regardless of it.
            chkAddWeight.Enabled = this.chkSaleNumAdd.Checked;
            if (Gfunc.GetLocalSysParam("pos", "pos_no_add_weight", "0", RetailGlobal.InitFile) == "1")
            {
                chkAddWeight.Checked = true;
            }
            chkQtyToKg.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_qty_to_kg", "0", RetailGlobal.InitFile) == "1")
            {
                chkQtyToKg.Checked = true;
            }
            chkNoInputDec.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_no_input_dec", "0", RetailGlobal.InitFile) == "1")
            {
                chkNoInputDec.Checked = true;
            }
            chkAutoKB.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_auto_kb_sale", "0", RetailGlobal.InitFile) == "1")
            {
                chkAutoKB.Checked = true;
            }
            chkDelItemCleanVip.Checked = false;
            // This flag is passed "1" as its default, unlike its neighbours.
            if (Gfunc.GetLocalSysParam("pos", "pos_delitem_cleanvip", "1", RetailGlobal.InitFile) == "1")
            {
                chkDelItemCleanVip.Checked = true;
            }
            ckNoshowItemNo.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_not_show_itemno", "0", RetailGlobal.InitFile) == "1")
            {
                ckNoshowItemNo.Checked = true;
            }
            chkVipMustFirst.Checked = false;
            // The key spelling "pos_vip_must_fisrt" is matched exactly by SetGeneralSettings.
            // Changing the spelling on only one side would stop the saved value from loading.
            if (Gfunc.GetLocalSysParam("pos", "pos_vip_must_fisrt", "0", RetailGlobal.InitFile) == "1")
            {
                chkVipMustFirst.Checked = true;
            }
            chkKeyInput.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_keyboard_input", "0", RetailGlobal.InitFile) == "1")
            {
                chkKeyInput.Checked = true;
            }
            chkSynchEveryDay.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_syncheveryday", "0", RetailGlobal.InitFile) == "1")
            {
                chkSynchEveryDay.Checked = true;
            }
            chkIsCXItem.Checked = false;
            // These display flags (display_cx_item, display_zh_item, display_pay_pic) are all
            // passed "1" as their default.
            if (Gfunc.GetLocalSysParam("pos", "display_cx_item", "1", RetailGlobal.InitFile) == "1")
            {
                chkIsCXItem.Checked = true;
            }
            chkShowZHSP.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "display_zh_item", "1", RetailGlobal.InitFile) == "1")
            {
                chkShowZHSP.Checked = true;
            }
            chkPicPay.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "display_pay_pic", "1", RetailGlobal.InitFile) == "1")
            {
                chkPicPay.Checked = true;
            }
            chkScanPrintVip.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "print_scanshop_vip", "0", RetailGlobal.InitFile) == "1")
            {
                chkScanPrintVip.Checked = true;
            }
            chkShowItemNo.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_no_itemno", "1", RetailGlobal.InitFile) == "1")
            {
                chkShowItemNo.Checked = true;
            }
            chkSyncCXSP.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_sync_cxsp", "1", RetailGlobal.InitFile) == "1")
            {
                chkSyncCXSP.Checked = true;
            }
            chkShowItemSub.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_show_itemsub", "1", RetailGlobal.InitFile) == "1")
            {
                chkShowItemSub.Checked = true;
            }
            chkSaleItemMsg.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "saleitem_msg", "0", RetailGlobal.InitFile) == "1")
            {
                chkSaleItemMsg.Checked = true;
            }
            chkGifSaleItemNum.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "gifitem_num", "0", RetailGlobal.InitFile) == "1")
            {
                chkGifSaleItemNum.Checked = true;
            }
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
            // The auto-close delay uses 5 both as the default passed to the file read and as the
            // TypeToInt fallback. Unparsable text therefore also lands on 5.
            string tToTime = Gfunc.GetLocalSysParam("pos", "pos_payamt_closeToTtiem", "5", RetailGlobal.InitFile);
            nudToTCloseTiem.Value = Gfunc.TypeToInt(tToTime, 5);
            chkSavePay.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_payamt_savepay", "0", RetailGlobal.InitFile) == "1")
            {
                chkSavePay.Checked = true;
            }
            // The three timing spinners below use the same value as the file default and the
            // TypeToInt fallback: notice fetch 10, item fetch 30 and network check 10. On save,
            // SetGeneralSettings raises an item fetch time below 15 up to 15.
            string sgetMsgtime = Gfunc.GetLocalSysParam("pos", "pos_sale_getMsgTime", "10", RetailGlobal.InitFile);
            nudGetNoticeTiem.Value = Gfunc.TypeToInt(sgetMsgtime, 10);
            string sgetitemTime = Gfunc.GetLocalSysParam("pos", "pos_item_getTime", "30", RetailGlobal.InitFile);
            nudItemGetTime.Value = Gfunc.TypeToInt(sgetitemTime, 30);
            string sCheckNetTime = Gfunc.GetLocalSysParam("pos", "pos_sale_checkNetTime", "10", RetailGlobal.InitFile);
            nudCheckNetTime.Value = Gfunc.TypeToInt(sCheckNetTime, 10);
            // The connection-test timeout follows the same pattern, with 10 as both the default
            // and the fallback.
            string strConTimout = Gfunc.GetLocalSysParam("pos", "testConnectionTimeout", "10", RetailGlobal.InitFile);
            numberTestConnectionTimeout.Value = Gfunc.TypeToInt(strConTimout, 10);
            // The promotion day count goes into a text box unparsed. Whatever text is stored is
            // shown as-is, and it is saved back trimmed.
            txtDays.Text = Gfunc.GetLocalSysParam("pos", "cx_item_days", "30", RetailGlobal.InitFile);
            // This read uses Convert.ToDecimal instead of TypeToInt. Non-numeric stored text
            // throws FormatException here instead of falling back, and a number outside the
            // spinner's range throws on assignment.
            upTop.Value = Convert.ToDecimal(Gfunc.GetLocalSysParam("pos", "cx_item_topn", "30", RetailGlobal.InitFile));
            // The encoding is inverted: the box is checked when the stored value is "0". With the
            // default "1" it loads unchecked. SetGeneralSettings writes "0" for checked to keep
            // the two sides consistent.
            cbdefaultShow.Checked = (Gfunc.GetLocalSysParam("pos", "pos_item_default", "1", RetailGlobal.InitFile) == "0");
            chkOldFrmMain.Checked = Gfunc.GetLocalSysParam("pos", "pos_start_oldfrommain", "0", RetailGlobal.InitFile) == "1";
            // Category display mode: "2" selects the small layout and "1" the big one. Any other
            // text, including the default "0", selects rdbClsAll. SetGeneralSettings writes back
            // the same three codes.
            string clsShowType = Gfunc.GetLocalSysParam("pos", "pos_cls_showtype", "0", RetailGlobal.InitFile);
            if (clsShowType == "2")
            {
                this.rdbClsSmall.Checked = true;
            }
            else if (clsShowType == "1")
            {
                this.rdbClsBig.Checked = true;
            }
            else
            {
                this.rdbClsAll.Checked = true;
            }
            // Item order mode uses the same scheme: "2" means price descending, "1" means price
            // ascending, and any other value means order by item. The save side mirrors these
            // codes.
            string itemordertype = Gfunc.GetLocalSysParam("pos", "pos_item_ordershowtype", "0", RetailGlobal.InitFile);
            if (itemordertype == "2")
            {
                rdbItemOrderByPriceDesc.Checked = true;
            }
            else if (itemordertype == "1")
            {
                rdbItemOrderByPriceAsc.Checked = true;
            }
            else
            {
                rdbItemOrderByItem.Checked = true;
            }
            // The item colour is stored as "R,G,B" text; for example, "255,128,0" becomes
            // Color.FromArgb(255,128,0). Only the first three parts are used, so "10,20,30,40"
            // ignores the 40. The default empty string splits into one element, which fails the
            // length test and falls back to the default colour.
            Color defColor = GDefaultParam._DefaultItemColor;
            string localColor = Gfunc.GetLocalSysParam("pos", "pos_form_itemcolor", "", RetailGlobal.InitFile);
            try
            {
                string[] cols = localColor.Split(new char[] { ',' });
                if (cols.Length >= 3)
                {
                    this.smartItemColor.BaseColor = Color.FromArgb(int.Parse(cols[0]), int.Parse(cols[1]), int.Parse(cols[2]));
                }
                else
                {
                    this.smartItemColor.BaseColor = defColor;
                }
            }
            catch
            {
                this.smartItemColor.BaseColor = defColor;
            }
            // The border is always the default colour, whatever base colour was loaded.
            this.smartItemColor.BorderColor = defColor;
            // The same parse-and-fallback logic is repeated for the category colour, using its own
            // default and key.
            defColor = GDefaultParam._DefaultClsColor;
            localColor = Gfunc.GetLocalSysParam("pos", "pos_form_itemclscolor", "", RetailGlobal.InitFile);
            try
            {
                string[] cols = localColor.Split(new char[] { ',' });
                if (cols.Length >= 3)
                {
                    this.smartClsColor.BaseColor = Color.FromArgb(int.Parse(cols[0]), int.Parse(cols[1]), int.Parse(cols[2]));
                }
                else
                {
                    this.smartClsColor.BaseColor = defColor;
                }
            }
            catch
            {
                this.smartClsColor.BaseColor = defColor;
            }
            this.smartClsColor.BorderColor = defColor;
            string strFontSize = "8";
            string sRow, sCol;
            Rectangle r = Screen.PrimaryScreen.WorkingArea;
            if (r.Height <= 600)
            {
                strFontSize = "9";
            }
            else if (Screen.PrimaryScreen.WorkingArea.Height <= 768)
            {
                strFontSize = "10";
            }
            else
            {
                strFontSize = "12";
            }
            strFontSize = "12";
            // The item grid font size is read with "12" as the default and passed through
            // SIString.TryDec into the spinner.
            strFontSize = Gfunc.GetLocalSysParam("pos", "pos_item_fontsize", strFontSize, RetailGlobal.InitFile);
            this.nmUDFontSize.Value = SIString.TryDec(strFontSize);
            // The item grid layout is read with 3 rows and 6 columns as defaults.
            sRow = Gfunc.GetLocalSysParam("pos", "pos_item_row", "3", RetailGlobal.InitFile);
            this.nmURow.Value = SIString.TryDec(sRow);
            sCol = Gfunc.GetLocalSysParam("pos", "pos_item_col", "6", RetailGlobal.InitFile);
            this.nuMCol.Value = SIString.TryDec(sCol);
            // The three list font sizes are read in a chain, each passing the previously read
            // value as its default. For example, if pos_item_fontsize is "14", "14" is passed as
            // the default for pos_ls_fontsize. Whatever that read returns then becomes the default
            // for pos_rc_fontsize, and so on. Reordering these reads changes which default each
            // key gets.
            strFontSize = Gfunc.GetLocalSysParam("pos", "pos_ls_fontsize", strFontSize, RetailGlobal.InitFile);
            this.nmLSFontSize.Value = SIString.TryDec(strFontSize);
            strFontSize = Gfunc.GetLocalSysParam("pos", "pos_rc_fontsize", strFontSize, RetailGlobal.InitFile);
            this.nmRCFontSize.Value = SIString.TryDec(strFontSize);
            strFontSize = Gfunc.GetLocalSysParam("pos", "pos_ri_fontsize", strFontSize, RetailGlobal.InitFile);
            this.nmRIFontSize.Value = SIString.TryDec(strFontSize);
            // The copy path is not read from the file. It is always shown as the eShop4INI folder
            // under the application's startup directory.
            txtCopyIni.Text = Application.StartupPath + @"\eShop4INI";
            // Every path that does not throw ends here with true.
            return true;
        }

        /// <summary>
        /// 功能：通用设置参数（界面2个选项卡中的设置）保存到本地参数文件中
        /// </summary>
        /// <returns></returns>
        private bool SetGeneralSettings()
        {
            // Each checkbox is written as "1" or "0", the exact text GetGeneralSettings tests
            // against. Each key is written by its own call, in the order below.
            Gfunc.SetLocalSysParam("pos", "studyDisplay", chkEnableStudyMode.Checked ? "1" : "0"
    , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "int_quantity", chkNotAllowDot.Checked ? "1" : "0"
                , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "check_ean13", chkEAN13Check.Checked ? "1" : "0"
        , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "money_descri", chkCusPlayShowAmt.Checked ? "1" : "0"
    , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "open_drawer", chkOpenDrawerAftPay.Checked ? "1" : "0"
    , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_pricetype", chkChooseDisPrcWay.Checked ? "1" : "0"
        , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_total_pricetype", chkChooseDisPrcWay2.Checked ? "1" : "0"
    , RetailGlobal.InitFile);

            // Spinner values are saved with decimal.ToString(). GetGeneralSettings reads them back
            // through TypeToInt.
            Gfunc.SetLocalSysParam("pos", "gd_maxnumber", nudMaxHungBills.Value.ToString()
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "item_nofound_prompt", chkItemNotExistComfirm.Checked ? "1" : "0"
    , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "sum_item", chkSaleNumAdd.Checked ? "1" : "0"
    , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_show_num_notweight", chkShowNum.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_del_item_type", chkDelItemByPlu.Checked ? "1" : "0"
    , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_gd_exit", chkBanExitWithHungBill.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_chk_stock_qty", chkItemStockQty.Checked ? "1" : "0"
, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_display_minprice", chkDisplayMinPrice.Checked ? "1" : "0"
            , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_no_add_weight", chkAddWeight.Checked ? "1" : "0"
    , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_qty_to_kg", chkQtyToKg.Checked ? "1" : "0"
    , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_no_input_dec", chkNoInputDec.Checked ? "1" : "0"
, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_delitem_cleanvip", chkDelItemCleanVip.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_auto_kb_sale", chkAutoKB.Checked ? "1" : "0"
            , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_not_show_itemno", ckNoshowItemNo.Checked ? "1" : "0"
    , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_vip_must_fisrt", chkVipMustFirst.Checked ? "1" : "0"
    , RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_keyboard_input", chkKeyInput.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_syncheveryday", chkSynchEveryDay.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "display_cx_item", chkIsCXItem.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "display_zh_item", chkShowZHSP.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "display_pay_pic", chkPicPay.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "print_scanshop_vip", chkScanPrintVip.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_no_itemno", chkShowItemNo.Checked ? "1" : "0"
                , RetailGlobal.InitFile);

            // The colour radio buttons map to codes 0, 1, 2, 6, 7, 8 and 99, which are not
            // contiguous, so the numbers must be kept as written. The checks run in order, and the
            // first checked button wins. If none is checked, "0" is saved.
            string clsColor = "0";
            if (this.rdColorDefault.Checked) clsColor = "0";
            else if (this.rdColorGreen.Checked) clsColor = "1";
            else if (this.rdColorPink.Checked) clsColor = "2";
            else if (this.rdColorBlue.Checked) clsColor = "6";
            else if (this.rdColorYellow.Checked) clsColor = "7";
            else if (this.rdColorBlack.Checked) clsColor = "8";
            else if (this.rdColorDiy.Checked) clsColor = "99";
      

            Gfunc.SetLocalSysParam("pos", "pos_color_choose", clsColor, 
                RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_sync_cxsp", chkSyncCXSP.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_show_itemsub", chkShowItemSub.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "saleitem_msg", chkSaleItemMsg.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "gifitem_num", chkGifSaleItemNum.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "display_saleprice", chkDisplaySaleprice.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "display_stockqty", chkItemStock.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "itembarcode_select", chkItemBarCode.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "customer_scanPay", chkCustScanPay.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_payamt_closeToT", chkToTClose.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_payamt_savepay", chkSavePay.Checked ? "1" : "0"
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_payamt_closeToTtiem", nudToTCloseTiem.Value.ToString()
, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_sale_getMsgTime", nudGetNoticeTiem.Value.ToString()
, RetailGlobal.InitFile);

            // The item fetch interval has a floor of 15. A spinner value of 10 is saved as "15",
            // while 30 is saved unchanged. int.Parse requires the spinner text to be a plain
            // integer.
            string itemgetTime = nudItemGetTime.Value.ToString();
            if (int.Parse(itemgetTime) < 15)
            {
                itemgetTime = "15";
            }
            Gfunc.SetLocalSysParam("pos", "pos_item_getTime", itemgetTime
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_sale_checkNetTime", nudCheckNetTime.Value.ToString()
, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "testConnectionTimeout", numberTestConnectionTimeout.Value.ToString()
, RetailGlobal.InitFile);

            // The day count is saved as the trimmed text box contents with no numeric check, so
            // any typed text reaches the file.
            Gfunc.SetLocalSysParam("pos", "cx_item_days", txtDays.Text.Trim(), RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "cx_item_topn", upTop.Value.ToString(), RetailGlobal.InitFile);
            // This write inverts the flag, saving "0" when the box is checked. It must stay paired
            // with the inverted comparison in GetGeneralSettings.
            Gfunc.SetLocalSysParam("pos", "pos_item_default", cbdefaultShow.Checked ? "0" : "1", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_start_oldfrommain", chkOldFrmMain.Checked ? "1" : "0", RetailGlobal.InitFile);

            // Category display mode is written as "1" for big and "2" for small. When neither is
            // checked, "0" is written, which the loader's fallback branch shows as rdbClsAll.
            string clsShowType = "0";
            if (this.rdbClsBig.Checked)
            {
                clsShowType = "1";
            }
            else if (this.rdbClsSmall.Checked)
            {
                clsShowType = "2";
            }
            Gfunc.SetLocalSysParam("pos", "pos_cls_showtype", clsShowType, RetailGlobal.InitFile);

            // Item order mode is written as "2" for price descending and "1" for price ascending.
            // Otherwise "0" is written, matching the loader's default branch.
            string itemOrderShowType = "0";
            if (this.rdbItemOrderByPriceDesc.Checked)
            {
                itemOrderShowType = "2";
            }
            else if (this.rdbItemOrderByPriceAsc.Checked)
            {
                itemOrderShowType = "1";
            }
            Gfunc.SetLocalSysParam("pos", "pos_item_ordershowtype", itemOrderShowType, RetailGlobal.InitFile);

            // The colour is saved as "R,G,B" decimal text; for example, Color (255,128,0) becomes
            // "255,128,0". The alpha channel is dropped, and the loader rebuilds an opaque colour
            // from the three parts.
            string colors = this.smartItemColor.BaseColor.R.ToString() + "," + this.smartItemColor.BaseColor.G.ToString() + "," + this.smartItemColor.BaseColor.B.ToString();
            Gfunc.SetLocalSysParam("pos", "pos_form_itemcolor", colors.ToString(), RetailGlobal.InitFile);

            // The category colour is saved the same way under its own key.
            string clscolors = smartClsColor.BaseColor.R.ToString() + "," + this.smartClsColor.BaseColor.G.ToString() + "," + this.smartClsColor.BaseColor.B.ToString();
            Gfunc.SetLocalSysParam("pos", "pos_form_itemclscolor", clscolors.ToString(), RetailGlobal.InitFile);

            // Font sizes, rows and columns are saved as the spinners' decimal text. The loader
            // feeds them back through SIString.TryDec.
            Gfunc.SetLocalSysParam("pos", "pos_item_fontsize", this.nmUDFontSize.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_item_row", this.nmURow.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_item_col", this.nuMCol.Value.ToString(), RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_ls_fontsize", this.nmLSFontSize.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_rc_fontsize", this.nmRCFontSize.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_ri_fontsize", this.nmRIFontSize.Value.ToString(), RetailGlobal.InitFile);
            // Every path that does not throw ends here with true.
            return true;
        }

        /// <summary>
        /// 功能：从本地参数文件中读取其它设置参数（界面2个选项卡中的设置）
        /// </summary>
        /// <returns></returns>
        private bool GetPosOtherSettings()
        {
            // Loads the remaining settings with the same rule: a box is checked only when the
            // stored text is exactly "1".
            this.ISrdmno.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "random_num", "0", RetailGlobal.InitFile) == "1")
            {
                this.ISrdmno.Checked = true;
            }

            this.IsBlackWhite.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "black_white", "0", RetailGlobal.InitFile) == "1")
            {
                this.IsBlackWhite.Checked = true;
            }

            this.RetMsg_NoRMB.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "RetMsg_NoRMB", "0", RetailGlobal.InitFile) == "1")
            {
                this.RetMsg_NoRMB.Checked = true;
            }

            this.AllPayWAY.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "AllPayWAY", "0", RetailGlobal.InitFile) == "1")
            {
                this.AllPayWAY.Checked = true;
            }

            // Both voice file paths are shown as raw text with an empty default. This code does no
            // path check.
            this.txtTipVoiceFile.Text = Gfunc.GetLocalSysParam("pos", "TipVoiceFile", "", RetailGlobal.InitFile);
            chkAutoSoundMsg.Checked = Gfunc.GetLocalSysParam("pos", "AutoConSoundMsg", "0", RetailGlobal.InitFile) == "1";
            isJalviNoPaySuccessTip.Checked = Gfunc.GetLocalSysParam("pos", "isJalviNoPaySuccessTip", "0", RetailGlobal.InitFile) == "1";
            txtJalviNoPayVoiceFile.Text = Gfunc.GetLocalSysParam("pos", "JalviNoPayVoiceFile", "", RetailGlobal.InitFile);
            cbBarcodePrice.Checked = Gfunc.GetLocalSysParam("pos", "cbBarcodePrice", "0", RetailGlobal.InitFile) == "1";
            // The barcode length is passed "10" as its default and goes through SIString.TryDec
            // into the spinner.
            numBarcode.Value = SIString.TryDec(Gfunc.GetLocalSysParam("pos", "numBarcode", "10", RetailGlobal.InitFile));
            // TTSSpeed starts disabled and is enabled only when the TTS flag is "1", so the speed
            // control's enabled state matches the checkbox at load time.
            IsTTS.Checked = false;
            TTSSpeed.Enabled = false;
            if (Gfunc.GetLocalSysParam("pos", "TTS", "0", RetailGlobal.InitFile) == "1")
            {
                IsTTS.Checked = true;
                TTSSpeed.Enabled = true;
            }
            string tTTSSpeed = string.Empty;
            tTTSSpeed = Gfunc.GetLocalSysParam("pos", "TTSSpeed", "0", RetailGlobal.InitFile);
            // The speech speed uses 0 as both the file default and the TypeToInt fallback, and it
            // is applied even while the speed control is disabled.
            TTSSpeed.Value = Gfunc.TypeToInt(tTTSSpeed, 0);

            // The goods_account value "1" selects the sales-order radio button. Any other value,
            // including the default "0", selects the category-order button.
            if (Gfunc.GetLocalSysParam("pos", "goods_account", "0", RetailGlobal.InitFile) == "1")
            {
                radioSaleOrderby.Checked = true;
            }
            else
            {
                radioClsOrderby.Checked = true;
            }

            bool isShowKezhi = false;        //刷卡消费壳资
            //读配置 是否有刷卡消费壳资
            string strKezhi = Gfunc.GetDicValue(RetailGlobal.SaleParm, "new_pay_kezhi", "0");
            if (!string.IsNullOrEmpty(strKezhi))
            { 
                if (strKezhi.Trim() == "1" || SIString.TryBool(strKezhi))
                {
                    isShowKezhi = true; 
                }
            }
            // Tag keeps the raw dictionary text, untrimmed, even when it is empty or off.
            ckboxIsKezhi.Tag = strKezhi;
            if (isShowKezhi)
            {   //显示
                ckboxIsKezhi.Visible = true;
                // This flag is stored as text and compared with "TRUE" after ToUpper, so "True" or
                // "true" checks the box, but "1" does not. This encoding differs from the "1"/"0"
                // flags elsewhere.
                if (Gfunc.GetLocalSysParam("pos", "IsNewPayKezhi", "0", RetailGlobal.InitFile).ToUpper() == "TRUE")
                {
                    this.ckboxIsKezhi.Checked = true;
                }
                else
                {
                    ckboxIsKezhi.Checked = false;
                }
            }
            else
            {   //隐藏
                // When the feature is off, the box is both hidden and unchecked, so it never reads
                // as checked while out of view.
                ckboxIsKezhi.Visible = false;
                ckboxIsKezhi.Checked = false;
            }

            // This block and the account blocks below set both the checked and unchecked states
            // explicitly instead of clearing the box first.
            if (Gfunc.GetLocalSysParam("pos", "cbNoItemtoOK", "0", RetailGlobal.InitFile) == "1")
            {
                cbNoItemtoOK.Checked = true;
            }
            else
            {
                cbNoItemtoOK.Checked = false;
            }

            // The seven account checkboxes are each passed "1" as their default. Each is unchecked
            // only when its own key returns something other than "1".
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

            // Every path that does not throw ends here with true.
            return true;
        }
    }
}
