/*
 * Loads the POS setup form's controls from the local initialization file named by
 * RetailGlobal.InitFile and writes them back, covering other options, security and logging, and
 * receipt header, detail and footer printing. Each Get method reads keys from the "pos",
 * "security" or "sys" section through Gfunc.GetLocalSysParam and sets check boxes, radio buttons,
 * numeric boxes and text. Each Set method reads the same controls and stores them with
 * Gfunc.SetLocalSysParam. Where a Get and a Set method cover the same group, they share key names
 * and value encodings: mostly "1"/"0", a few numeric codes, and "flag/delay" for shutdown. A
 * change to one side must be matched on the other. Every method here returns true unconditionally.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Cryptography;
using PubWShopFunc;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using ICSharpCode.SharpZipLib.Zip;

namespace eShop5POS
{
    public partial class FrmSetupEx_bak : FrmBase
    {
        /// <summary>
        /// 其他设置
        /// </summary>
        /// <returns></returns>
        private bool SetPosOtherSettings()
        {
            //用来做随机数计算
            Gfunc.SetLocalSysParam("pos", "random_num", this.ISrdmno.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            // Each check box in this method is stored under the "pos" section as "1" when checked
            // and "0" otherwise. The random_num write above uses the same form, so readers of
            // these keys compare against "1".
            Gfunc.SetLocalSysParam("pos", "black_white", this.IsBlackWhite.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "RetMsg_NoRMB", RetMsg_NoRMB.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "AllPayWAY", AllPayWAY.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            
            //声音提示文件
            Gfunc.SetLocalSysParam("pos", "TipVoiceFile", this.txtTipVoiceFile.Text.Trim(), RetailGlobal.InitFile);
            //是否启动声音播报
            Gfunc.SetLocalSysParam("pos", "AutoConSoundMsg", this.chkAutoSoundMsg.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "cbBarcodePrice", this.cbBarcodePrice.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            // The numeric box's decimal Value is stored as its text, so a value of 13 is written
            // as "13". Trim has no effect on a number's text.
            Gfunc.SetLocalSysParam("pos", "numBarcode", this.numBarcode.Value.ToString().Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "TTS", this.IsTTS.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            // Speeds outside -5..5 are reset to 0 on the control itself before saving, so 7 is
            // both shown and stored as 0. The bounds -5 and 5 pass through unchanged.
            if (TTSSpeed.Value > 5 || TTSSpeed.Value < -5)
            {
                TTSSpeed.Value = 0;
            }
            Gfunc.SetLocalSysParam("pos", "TTSSpeed", TTSSpeed.Value.ToString(), RetailGlobal.InitFile);
            // goods_account encodes a radio choice: "1" when radioSaleOrderby is checked, and "0"
            // for any other selection in its group.
            string goods_account="0";
            if (radioSaleOrderby.Checked)
            {
                 goods_account="1";
            }
            Gfunc.SetLocalSysParam("pos", "goods_account", goods_account, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "JalviNoPayVoiceFile", this.txtJalviNoPayVoiceFile.Text.Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "isJalviNoPaySuccessTip", this.isJalviNoPaySuccessTip.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            // IsNewPayKezhi is written only when SIString.TryBool on the check box's Tag gives
            // true; otherwise the value already in the file is left as it is. It is stored as
            // "TRUE"/"FALSE", unlike the "1"/"0" used by the other keys, so code reading it must
            // compare against those strings.
            if (SIString.TryBool(ckboxIsKezhi.Tag))
            {
                Gfunc.SetLocalSysParam("pos", "IsNewPayKezhi", ckboxIsKezhi.Checked ? "TRUE" : "FALSE", RetailGlobal.InitFile);
            }

            // cbNoItemtoOK and the seven cbAccount flags after it are each written independently
            // as "1"/"0". The trailing comments name the payment method that each numbered account
            // box stands for.
            Gfunc.SetLocalSysParam("pos", "cbNoItemtoOK", cbNoItemtoOK.Checked == true ? "1" : "0", RetailGlobal.InitFile);//支持按支付方式判断无商品进入结算功能
            Gfunc.SetLocalSysParam("pos", "cbAccount1", cbAccount1.Checked == true ? "1" : "0", RetailGlobal.InitFile);//现金支付方式
            Gfunc.SetLocalSysParam("pos", "cbAccount2", cbAccount2.Checked == true ? "1" : "0", RetailGlobal.InitFile);//微信支付方式
            Gfunc.SetLocalSysParam("pos", "cbAccount3", cbAccount3.Checked == true ? "1" : "0", RetailGlobal.InitFile);//支付宝支付方式
            Gfunc.SetLocalSysParam("pos", "cbAccount4", cbAccount4.Checked == true ? "1" : "0", RetailGlobal.InitFile);//礼券支付方式
            Gfunc.SetLocalSysParam("pos", "cbAccount5", cbAccount5.Checked == true ? "1" : "0", RetailGlobal.InitFile);//银行卡支付方式
            Gfunc.SetLocalSysParam("pos", "cbAccount6", cbAccount6.Checked == true ? "1" : "0", RetailGlobal.InitFile);//快钱支付方式
            Gfunc.SetLocalSysParam("pos", "cbAccount7", cbAccount7.Checked == true ? "1" : "0", RetailGlobal.InitFile);//优惠券支付方式

            // Every path returns true, so callers get no failure signal from this method.
            return true;
        }
        /// <summary>
        /// 安全管理
        /// </summary>
        /// <returns></returns>
        private bool GetSecuritySettings()
        {
            // Each box is cleared first and then checked only on an exact "1". Any other stored
            // text, such as "true" or " 1", shows as unchecked. The third argument passed to
            // GetLocalSysParam differs per key, so the defaults are not uniform.
            this.chkEnableLocalLog.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "syslog", "", RetailGlobal.InitFile) == "1")
            {
                this.chkEnableLocalLog.Checked = true;
            }
            this.chkEnableBillPrtLog.Checked = false;
            // billprintlog and billflowlog pass "1" as their default argument, while syslog passes
            // "" and posstartlog passes "0". The two bill logs therefore start checked where the
            // others start unchecked.
            if (Gfunc.GetLocalSysParam("pos", "billprintlog", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkEnableBillPrtLog.Checked = true;
            }
            this.chkEnableBillFlowLog.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "billflowlog", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkEnableBillFlowLog.Checked = true;
            }
            this.chkEnablePOSStartLog.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "posstartlog", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkEnablePOSStartLog.Checked = true;
            }

            this.chkAutoWdd.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_wdd_autodeal", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkAutoWdd.Checked = true;
            }


            this.chkUseFirstPCIMacAddress.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "usefirstpcimacaddr", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkUseFirstPCIMacAddress.Checked = true;
            }
            this.chk_IsKeepTaskbar.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "IsKeepTaskbar", "0", RetailGlobal.InitFile) == "1")
            {
                this.chk_IsKeepTaskbar.Checked = true;
            }
            // The memory cache box is shown and loaded only when RetailGlobal.IsMemoryCacheOpen is
            // set. Otherwise it is hidden and unchecked. SetSecuritySettings writes the box
            // whatever its visibility, so saving then stores memory_cache as "0".
            if (RetailGlobal.IsMemoryCacheOpen)
            {
                if (!this.chkMemoryCache.Visible)
                {
                    this.chkMemoryCache.Visible = true;
                }
                this.chkMemoryCache.Checked = false;
                if (Gfunc.GetLocalSysParam("security", "memory_cache", "0", RetailGlobal.InitFile) == "1")
                {
                    this.chkMemoryCache.Checked = true;
                }
            }
            else
            {
                this.chkMemoryCache.Checked = false;
                this.chkMemoryCache.Visible = false;
            }
            this.chk_windowskey.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile) == "1")
            {
                this.chk_windowskey.Checked = true;
            }

            // setup_speedup, sav_need_hx, xp_onekeylogin and explorer_addr_ck are read from the
            // "security" section, not "pos". SetSecuritySettings must use the same section names
            // for the values to round-trip.
            this.chk_SetupSpeedup.Checked = false;
            if (Gfunc.GetLocalSysParam("security", "setup_speedup", "0", RetailGlobal.InitFile) == "1")
            {
                this.chk_SetupSpeedup.Checked = true;
            }
            this.cbSavNeedHX.Checked = false;
            if (Gfunc.GetLocalSysParam("security", "sav_need_hx", "0", RetailGlobal.InitFile) == "1")
            {
                this.cbSavNeedHX.Checked = true;
            }
            this.chk_xpOneKeyLogin.Checked = false;
            if (Gfunc.GetLocalSysParam("security", "xp_onekeylogin", "0", RetailGlobal.InitFile) == "1")
            {
                this.chk_xpOneKeyLogin.Checked = true;
            }
            this.ckExplorerAddr.Checked = false;
            // The label text is replaced only when the flag is "1" and the stored address is
            // non-empty. In any other case the label keeps its current text, and
            // SetSecuritySettings writes that text back to explorer_addr_text.
            if (Gfunc.GetLocalSysParam("security", "explorer_addr_ck", "0", RetailGlobal.InitFile) == "1")
            {
                this.ckExplorerAddr.Checked = true;
            
                string url = Gfunc.GetLocalSysParam("security", "explorer_addr_text", "", RetailGlobal.InitFile);
                if (!string.IsNullOrEmpty(url)) this.lblExplorerAddr.Text = url;
            }
            

            // posshutdown holds "flag/delay". For example, "1/30" checks chkShutDownWhileExit and
            // puts 30 into delayedtime. A value with no slash, such as the default "0", is read as
            // a bare flag with a delay of 0.
            string strTmp = Gfunc.GetLocalSysParam("pos", "posshutdown", "0", RetailGlobal.InitFile);
            if (strTmp.IndexOf('/') != -1)
            {
                // The flag is taken as the first character and the delay as everything from index
                // 2, which assumes a one-character flag directly followed by the slash. For
                // example, "0/15" gives the flag "0" and the delay "15".
                var shutdownEnabled = strTmp.Substring(0, 1);
                var shutdownTime = strTmp.Substring(2);
                //将时间真实判断是否是数字,否则置零
                this.chkShutDownWhileExit.Checked = shutdownEnabled.Equals("1");
                // The delay has to fall within delayedtime's Minimum and Maximum, because
                // NumericUpDown.Value rejects values outside that range.
                this.delayedtime.Value = shutdownTime.TryDec();
            }
            else
            {
                // This reads the same key again. Since strTmp has no slash here, the result is the
                // same as strTmp.Equals("1").
                this.chkShutDownWhileExit.Checked = Gfunc.GetLocalSysParam("pos", "posshutdown", "0", RetailGlobal.InitFile).Equals("1");
                this.delayedtime.Value = 0;
            }

            // The fallback passed to TypeToInt matches each key's default, so a missing or
            // unparsable value gives 2 for systemrest and 5 for screensave. Both must fit the
            // ranges of their numeric boxes.
            this.nudSystemRest.Value = Gfunc.TypeToInt(Gfunc.GetLocalSysParam("pos", "systemrest", "2", RetailGlobal.InitFile), 2);
            this.nudScreenSaveTime.Value = Gfunc.TypeToInt(Gfunc.GetLocalSysParam("pos", "screensave", "5", RetailGlobal.InitFile), 5);

            //POS历史数据保存时间
            this.nudClearPosPersisDay.Value = Gfunc.GetLocalSysParam("sys", "ClearPosPersisDay", "0", RetailGlobal.InitFile).TryInt();
            //POS日志保存时间
            this.nudClearPosLogDay.Value = Gfunc.GetLocalSysParam("sys", "ClearPosLogDay", "0", RetailGlobal.InitFile).TryInt();
            return true;
        }
        /// <summary>
        /// 安全管理-设置
        /// </summary>
        /// <returns></returns>
        private bool SetSecuritySettings()
        {
            // The write order here does not matter, since every key is independent. Each key name
            // and section must match its read in GetSecuritySettings.
            Gfunc.SetLocalSysParam("pos", "syslog", this.chkEnableLocalLog.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "billprintlog", this.chkEnableBillPrtLog.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "billflowlog", this.chkEnableBillFlowLog.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "posstartlog", this.chkEnablePOSStartLog.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_wdd_autodeal", this.chkAutoWdd.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "usefirstpcimacaddr", this.chkUseFirstPCIMacAddress.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            // This always saves the combined form, for example "1/30" when checked with a delay of
            // 30 or "0/0" when unchecked. That is the shape GetSecuritySettings splits, so after
            // one save the no-slash branch is no longer taken.
            Gfunc.SetLocalSysParam("pos", "posshutdown", (this.chkShutDownWhileExit.Checked ? "1" : "0") + "/" + this.delayedtime.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "IsKeepTaskbar", this.chk_IsKeepTaskbar.Checked == true ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "windowskey", this.chk_windowskey.Checked == true ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "systemrest", this.nudSystemRest.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "screensave", this.nudScreenSaveTime.Value.ToString(), RetailGlobal.InitFile);

            // memory_cache is written from the box even while it is hidden. When the cache feature
            // is off, GetSecuritySettings has already unchecked it, so "0" is stored.
            Gfunc.SetLocalSysParam("security", "memory_cache", this.chkMemoryCache.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("security", "setup_speedup", this.chk_SetupSpeedup.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("security", "sav_need_hx", this.cbSavNeedHX.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("security", "xp_onekeylogin", this.chk_xpOneKeyLogin.Checked == true ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("security", "explorer_addr_ck", this.ckExplorerAddr.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            // The address text is saved even when ckExplorerAddr is unchecked. GetSecuritySettings
            // restores it into the label only while the flag is "1".
            Gfunc.SetLocalSysParam("security", "explorer_addr_text", this.lblExplorerAddr.Text.Trim(), RetailGlobal.InitFile);

            //POS历史数据保存时间
            Gfunc.SetLocalSysParam("sys", "ClearPosPersisDay", this.nudClearPosPersisDay.Value.ToString(), RetailGlobal.InitFile);
            //POS日志保存时间
            Gfunc.SetLocalSysParam("sys", "ClearPosLogDay", this.nudClearPosLogDay.Value.ToString(), RetailGlobal.InitFile);
            return true;
        }
        /// <summary>
        /// 打印表头
        /// </summary>
        private bool GetPrintHeaderSettings()
        {
            // headerline is converted with TryDec rather than Convert.ToDecimal. The result must
            // still lie within numHeaderline's range.
            string strTmp = Gfunc.GetLocalSysParam("pos", "headerline", "0", RetailGlobal.InitFile);
            this.numHeaderline.Value = strTmp.TryDec();
            this.txtTitle.Text = Gfunc.GetLocalSysParam("pos", "pos_prn_title", string.Empty, RetailGlobal.InitFile);
            // With an empty default, the big-font box is checked only when the stored value is
            // exactly "1". SetPrintHeaderSettings writes "1" or "0".
            this.cbxTitleBigFont.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_title_big", string.Empty, RetailGlobal.InitFile) == "1";

            //支持打印更多小票抬头信息
            strTmp = Gfunc.GetLocalSysParam("pos", "pos_prn_title1", string.Empty, RetailGlobal.InitFile);
            // SetStringFormat splits each stored extra title into its text box and alignment
            // combo. SetPrintHeaderSettings rebuilds the same four keys with GetStringFormat, so
            // the two helpers must agree on the stored layout.
            SetStringFormat(strTmp, this.txtMoreTitle1, this.cbbTitleAlign1);
            strTmp = Gfunc.GetLocalSysParam("pos", "pos_prn_title2", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strTmp, this.txtMoreTitle2, this.cbbTitleAlign2);
            strTmp = Gfunc.GetLocalSysParam("pos", "pos_prn_title3", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strTmp, this.txtMoreTitle3, this.cbbTitleAlign3);
            strTmp = Gfunc.GetLocalSysParam("pos", "pos_prn_title4", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strTmp, this.txtMoreTitle4, this.cbbTitleAlign4);

            // Each one-line if/else sets the box to whether the stored value equals "1". The
            // defaults vary: branch name, store name, salesman name, operator number and sheet
            // number default to "1", and the other fields default to "0".
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_branchno", "0", RetailGlobal.InitFile) == "1") { this.chkPosBranchNo.Checked = true; }
            else { this.chkPosBranchNo.Checked = false; }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_branchname", "1", RetailGlobal.InitFile) == "1") { this.chkPosBranchName.Checked = true; }
            else { this.chkPosBranchName.Checked = false; }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_storeno", "0", RetailGlobal.InitFile) == "1") { this.chkPosStoreNo.Checked = true; }
            else { this.chkPosStoreNo.Checked = false; }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_storename", "1", RetailGlobal.InitFile) == "1") { this.chkPosStoreName.Checked = true; }
            else { this.chkPosStoreName.Checked = false; }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_salemanno", "0", RetailGlobal.InitFile) == "1") { this.chkPosSaleManNo.Checked = true; }
            else { this.chkPosSaleManNo.Checked = false; }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_salemanname", "1", RetailGlobal.InitFile) == "1") { this.chkPosSaleManName.Checked = true; }
            else { this.chkPosSaleManName.Checked = false; }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_operno", "1", RetailGlobal.InitFile) == "1") { this.chkPosOperNo.Checked = true; }
            else { this.chkPosOperNo.Checked = false; }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_opername", "0", RetailGlobal.InitFile) == "1") { this.chkPosOperName.Checked = true; }
            else { this.chkPosOperName.Checked = false; }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_sheetno", "1", RetailGlobal.InitFile) == "1") { this.chkPosSheetNo.Checked = true; }
            else { this.chkPosSheetNo.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_lastsheetno", "0", RetailGlobal.InitFile) == "1") { this.chkLastFlowNo.Checked = true; }
            else this.chkLastFlowNo.Checked = false;

            // pos_prn_sheetno_code uses 0 for no code, 1 for a barcode (rbBarCode) and 2 for a QR
            // code (rbQCode). The key is read once per comparison. In the final branch only the
            // group is disabled, and both radio buttons keep whatever state they already had.
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_sheetno_code", "0", RetailGlobal.InitFile) == "1")
            {
                this.cbxFlowNoBarcode.Checked = true;
                this.gbFlowNoBarcode.Enabled = true;
                this.rbBarCode.Checked = true;
            }
            else if (Gfunc.GetLocalSysParam("pos", "pos_prn_sheetno_code", "0", RetailGlobal.InitFile) == "2")
            {
                this.cbxFlowNoBarcode.Checked = true;
                this.gbFlowNoBarcode.Enabled = true;
                this.rbQCode.Checked = true;
            }
            else
            {
                this.cbxFlowNoBarcode.Checked = false;
                this.gbFlowNoBarcode.Enabled = false;
            }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_rdmno", "0", RetailGlobal.InitFile) == "1") { this.chkPosRdmNo.Checked = true; }
            else { this.chkPosRdmNo.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_time", "1", RetailGlobal.InitFile) == "1") { this.chkPosTime.Checked = true; }
            else { this.chkPosTime.Checked = false; }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_timesecond", "0", RetailGlobal.InitFile) == "1") { this.chkPosTimeSecond.Checked = true; }
            else this.chkPosTimeSecond.Checked = false;

            //食品销售模式下的小票打印
            if (Gfunc.GetLocalSysParam("pos", "is_open_foodsale", "0", RetailGlobal.InitFile) == "1")
            {
                chxFoodCardNo.Visible = true;   //打印卡编号
                chxLCardNo.Visible = true;  //打印小卡
            }
            else
            {
                chxFoodCardNo.Visible = false;
                chxLCardNo.Visible = false;
            }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_foodcardno", "0", RetailGlobal.InitFile) == "1") { this.chxFoodCardNo.Checked = true; }
            else { this.chxFoodCardNo.Checked = false; }
            return true;
        }
        /// <summary>
        /// 打印表头
        /// </summary>
        private bool SetPrintHeaderSettings()
        {
            // The header line count is saved as the decimal's text, which GetPrintHeaderSettings
            // reads back with TryDec.
            Gfunc.SetLocalSysParam("pos", "headerline", this.numHeaderline.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title", this.txtTitle.Text.Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title_big", this.cbxTitleBigFont.Checked ? "1" : "0", RetailGlobal.InitFile);

            // GetStringFormat joins each text box and its alignment combo into the single value
            // that SetStringFormat splits when the settings are loaded.
            Gfunc.SetLocalSysParam("pos", "pos_prn_title1", GetStringFormat(this.txtMoreTitle1, this.cbbTitleAlign1), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title2", GetStringFormat(this.txtMoreTitle2, this.cbbTitleAlign2), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title3", GetStringFormat(this.txtMoreTitle3, this.cbbTitleAlign3), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title4", GetStringFormat(this.txtMoreTitle4, this.cbbTitleAlign4), RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_branchno", this.chkPosBranchNo.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_branchname", this.chkPosBranchName.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_storeno", this.chkPosStoreNo.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_storename", this.chkPosStoreName.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_salemanno", this.chkPosSaleManNo.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_salemanname", this.chkPosSaleManName.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_operno", this.chkPosOperNo.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_opername", this.chkPosOperName.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_sheetno", this.chkPosSheetNo.Checked == true ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_lastsheetno", this.chkLastFlowNo.Checked == true ? "1" : "0", RetailGlobal.InitFile);

            // A code is stored only when the box is checked and its group is enabled. Even then,
            // the value depends on chkPosSheetNo: with QR selected but sheet-number printing off,
            // "0" is stored, so the next load shows the code box unchecked. If neither radio
            // button is checked, this key is not written and keeps its previous value.
            if (this.cbxFlowNoBarcode.Checked && this.gbFlowNoBarcode.Enabled)
            {
                if (this.rbBarCode.Checked)
                {
                    Gfunc.SetLocalSysParam("pos", "pos_prn_sheetno_code", this.chkPosSheetNo.Checked == true ? "1" : "0", RetailGlobal.InitFile);
                }
                else if (this.rbQCode.Checked)
                {
                    Gfunc.SetLocalSysParam("pos", "pos_prn_sheetno_code", this.chkPosSheetNo.Checked == true ? "2" : "0", RetailGlobal.InitFile);
                }
            }
            else
            {
                // Unchecking the code box, or disabling its group, always stores "0", which the
                // next load reads as no code.
                Gfunc.SetLocalSysParam("pos", "pos_prn_sheetno_code", "0", RetailGlobal.InitFile);
            }

            Gfunc.SetLocalSysParam("pos", "pos_prn_rdmno", this.chkPosRdmNo.Checked == true ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_time", this.chkPosTime.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_timesecond", this.chkPosTimeSecond.Checked == true ? "1" : "0", RetailGlobal.InitFile);

            // The food card flag is saved regardless of whether food-sale mode made the box
            // visible.
            Gfunc.SetLocalSysParam("pos", "pos_prn_foodcardno", this.chxFoodCardNo.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            return true;
        }
        /// <summary>
        /// 打印明细
        /// </summary>
        /// <returns></returns>
        private bool GetPrintDetailSettings()
        {
            string strTmp;
            // The item name mode maps "2" to rbSubNO, "3" to rbNo, "4" to rbFullNo and "7" to
            // rbEnglishName. Any other value, including the default "1", selects rbSubName.
            strTmp = Gfunc.GetLocalSysParam("pos", "pos_prn_itemname", "1", RetailGlobal.InitFile);
            if (strTmp == "2") { this.rbSubNO.Checked = true; 
            }else if (strTmp == "3"){this.rbNo.Checked = true; 
            }else if (strTmp == "4"){this.rbFullNo.Checked = true; 
            }else if (strTmp == "7"){ this.rbEnglishName.Checked = true; //这里把7定义为英文名显示的标识
            } else{ this.rbSubName.Checked = true; }

            // Each detail flag is checked only on an exact "1". The defaults are "0" except
            // pos_prn_source, which defaults to printing the source.
            this.cbPrtCnLine.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_cnline", "0", RetailGlobal.InitFile) == "1";
            this.cbGifItem.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_gifeflag", "0", RetailGlobal.InitFile) == "1";
            this.cbItemNo.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_zbm", "0", RetailGlobal.InitFile) == "1";
            this.chkPrtSource.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_source", "1", RetailGlobal.InitFile) == "1";
            this.ckhPrtRowDicount.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_discount", "0", RetailGlobal.InitFile) == "1";
            this.chkIsPromotionFlag.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_promotionflag", "0", RetailGlobal.InitFile) == "1";
            // chkIsPrintPrice mirrors pos_prn_notprintprice directly, so it is checked exactly
            // when that key is "1". SetPrintDetailSettings writes it back with the same polarity.
            this.chkIsPrintPrice.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_notprintprice", "0", RetailGlobal.InitFile) == "1";
            //增加支持按规则判断：是否按基本信息档案的“SN序列号管理方式”开单挑出对用的SN
            this.chkBaseSNFlag.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_basesnflag", "0", RetailGlobal.InitFile) == "1";
            this.ckhPrtMemo.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_memo", "0", RetailGlobal.InitFile) == "1";

            return true;
        }
        /// <summary>
        /// 打印明细
        /// </summary>
        /// <returns></returns>
        private bool SetPrintDetailSettings()
        {
            string strTmp;
            // This is the reverse of the mapping in GetPrintDetailSettings. rbSubName, and the
            // case where no button is checked, both store "1". A stored code outside 1, 2, 3, 4
            // and 7, such as "5", is therefore written back as "1" after a load and save.
            if (this.rbSubNO.Checked) strTmp = "2";
            else if (this.rbNo.Checked) strTmp = "3";
            else if (this.rbFullNo.Checked) strTmp = "4";
            else if (this.rbEnglishName.Checked) strTmp = "7";  //这里把7定义为英文名显示的标识
            else strTmp = "1";
            Gfunc.SetLocalSysParam("pos", "pos_prn_itemname", strTmp, RetailGlobal.InitFile);

            // The remaining detail flags are written as "1"/"0" under the same key names
            // GetPrintDetailSettings reads. The order of the writes is not significant.
            Gfunc.SetLocalSysParam("pos", "pos_prn_cnline", this.cbPrtCnLine.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_gifeflag", this.cbGifItem.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_zbm", this.cbItemNo.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_source", this.chkPrtSource.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_discount", this.ckhPrtRowDicount.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_promotionflag", this.chkIsPromotionFlag.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_notprintprice", this.chkIsPrintPrice.Checked == true ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_memo", this.ckhPrtMemo.Checked == true ? "1" : "0", RetailGlobal.InitFile);

            // pos_prn_basesnflag is saved like the other flags, and its read in
            // GetPrintDetailSettings accepts only "1" as set.
            Gfunc.SetLocalSysParam("pos", "pos_prn_basesnflag", this.chkBaseSNFlag.Checked == true ? "1" : "0", RetailGlobal.InitFile);

            return true;
        }
        /// <summary>
        /// 打印表尾
        /// </summary>
        /// <returns></returns>
        private bool GetPrintFooterSettings()
        {
            string strTmp;

            //支持打印更多小票底部信息
            strTmp = Gfunc.GetLocalSysParam("pos", "pos_prn_footer1", string.Empty, RetailGlobal.InitFile);
            // The six footer lines use the same text and alignment handling as the header titles,
            // with keys pos_prn_footer1 to pos_prn_footer6.
            SetStringFormat(strTmp, this.txtMoreFoot1, this.cbbFootAlign1);
            strTmp = Gfunc.GetLocalSysParam("pos", "pos_prn_footer2", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strTmp, this.txtMoreFoot2, this.cbbFootAlign2);
            strTmp = Gfunc.GetLocalSysParam("pos", "pos_prn_footer3", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strTmp, this.txtMoreFoot3, this.cbbFootAlign3);
            strTmp = Gfunc.GetLocalSysParam("pos", "pos_prn_footer4", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strTmp, this.txtMoreFoot4, this.cbbFootAlign4);
            strTmp = Gfunc.GetLocalSysParam("pos", "pos_prn_footer5", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strTmp, this.txtMoreFoot5, this.cbbFootAlign5);
            strTmp = Gfunc.GetLocalSysParam("pos", "pos_prn_footer6", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strTmp, this.txtMoreFoot6, this.cbbFootAlign6);

            // Footer flags are checked only on an exact "1". Total amount and discount amount
            // default to "1", and the rest default to "0".
            this.chkPrtNoSpec.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_sum_source", "0", RetailGlobal.InitFile) == "1";
            this.chkPrtAllAmt.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_sum_amt", "1", RetailGlobal.InitFile) == "1";
            this.chkPosPrtChange.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_change", "0", RetailGlobal.InitFile) == "1";
            this.chkIsPrtDis.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_dis_amt", "1", RetailGlobal.InitFile) == "1";
            this.chkPrnRealAmt.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_real_amt", "0", RetailGlobal.InitFile) == "1";//实收打印
            this.chkPosPrintChg.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_chg", "0", RetailGlobal.InitFile) == "1";
            this.chkSendAmt.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_sendamt", "0", RetailGlobal.InitFile) == "1"; //配送费用打印

            // open_ticket_server uses 1 for the bill-query mode (rbBillQuery) and 2 for the sale
            // mode (rbSaleAll). Any other value disables the electronic ticket group and leaves
            // both radio buttons as they were.
            if (Gfunc.GetLocalSysParam("pos", "open_ticket_server", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkEleTicket.Checked = true;
                this.gbxEleTicket.Enabled = true;
                this.rbBillQuery.Checked = true;
            }
            else if (Gfunc.GetLocalSysParam("pos", "open_ticket_server", "0", RetailGlobal.InitFile) == "2")
            {
                this.chkEleTicket.Checked = true;
                this.gbxEleTicket.Enabled = true;
                this.rbSaleAll.Checked = true;
            }
            else
            {
                this.chkEleTicket.Checked = false;
                this.gbxEleTicket.Enabled = false;
            }

            this.cbbPayOtherZh.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_other_zl", "0", RetailGlobal.InitFile) == "1";

            strTmp = Gfunc.GetLocalSysParam("pos", "emptyline", "6", RetailGlobal.InitFile);
            // Unlike headerline, which goes through TryDec, this uses Convert.ToDecimal, so the
            // stored text must parse as a decimal in the current culture. The default "6" gives 6,
            // and the value must also fit numEmptyline's range.
            this.numEmptyline.Value = System.Convert.ToDecimal(strTmp);

            this.cbbPrtEVMETOR.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_evmetor", "1", RetailGlobal.InitFile) == "1";

            //打印卡券参数
            this.chkPrtGiftCert.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftcert", "1", RetailGlobal.InitFile) == "1";
            // The gift-certificate group and its sub-boxes are enabled from chkPrtGiftCert, so
            // that box must be loaded before these lines.
            this.grCoupon.Enabled = this.chkPrtGiftCert.Checked;
            // pos_prn_giftcert_type uses 0 for text only, 1 for text with barcode and 2 for text
            // with QR code. Any other stored value sets all three radio buttons unchecked.
            this.rdoJustText.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftcert_type", "0", RetailGlobal.InitFile) == "0";
            this.rdoTextAndBarCode.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftcert_type", "0", RetailGlobal.InitFile) == "1";
            this.rdoTextAndQrCode.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftcert_type", "0", RetailGlobal.InitFile) == "2";
            this.chkPrtGiftvailddate.Enabled =  this.chkPrtGiftCert.Checked;
            this.chkPrtGiftweek.Enabled = this.chkPrtGiftCert.Checked;
            this.chkPrtGiftuseamt.Enabled = this.chkPrtGiftCert.Checked;
            // The sub-box check states are loaded even when the boxes are disabled, so the saved
            // choices reappear once gift-certificate printing is turned on.
            this.chkPrtGiftvailddate.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftvailddate", "1", RetailGlobal.InitFile) == "1";
            this.chkPrtGiftweek.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftweek", "1", RetailGlobal.InitFile) == "1";
            this.chkPrtGiftuseamt.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftuseamt", "1", RetailGlobal.InitFile) == "1";

            this.chkPrtGiftmemo.Enabled = this.chkPrtGiftCert.Checked;
            this.txtPrtGiftmemo.Enabled = this.chkPrtGiftCert.Checked;
            this.chkPrtGiftmemo.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftmemochk", "1", RetailGlobal.InitFile) == "1";
            this.txtPrtGiftmemo.Text = Gfunc.GetLocalSysParam("pos", "pos_prn_giftmemotxt", "", RetailGlobal.InitFile);
            // ReadOnly is set to true only when the memo box is unchecked. Nothing here sets it
            // back to false, so when the box is checked, the text box keeps whatever ReadOnly
            // state it already had.
            if (!this.chkPrtGiftmemo.Checked)
            {
                this.txtPrtGiftmemo.ReadOnly = true;
            }
            // The customer info, address, memo and certificate bag flags all default to "0" and
            // are checked only on an exact "1".
            this.chkPrtcustinfo.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_custinfo", "0", RetailGlobal.InitFile) == "1";
            this.chkPrtcustadd.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_custadd", "0", RetailGlobal.InitFile) == "1";
            this.chkPrtcustmemo.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_custmemo", "0", RetailGlobal.InitFile) == "1";
            this.chkPrtCertBags.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_certbags", "0", RetailGlobal.InitFile) == "1";

            // As with the other methods here, the result is always true and carries no failure
            // signal.
            return true;
        }
    }
}
