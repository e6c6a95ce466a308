/*
 * Moves the POS settings form's values between its controls and the local settings file named by
 * RetailGlobal.InitFile. Gfunc.GetLocalSysParam reads a key from a section, with a default for
 * absent keys, and Gfunc.SetLocalSysParam writes it back. Each Get method fills its tab's
 * controls, and the matching Set method writes those controls back key for key. Most flags are
 * stored as "1" or "0". Since a Set method writes the controls' current state over the stored
 * keys, the matching Get method must have filled them first, or the controls' initial values would
 * be saved. Every method here returns true.
 */
using System;
using System.IO.Ports;
using System.Drawing.Printing;
using System.Windows.Forms;
using PubPromotionFunc;
using PubWShopForm;

namespace eShop5POS
{
    /// <summary>
    /// pos配置 修改类
    /// </summary>
    public partial class FrmSetupEx : FrmBase
    {
        #region pos设置

        /// <summary>
        /// 设置pos其他配置
        /// </summary>
        /// <returns></returns>
        private bool SetPosOtherSettings()
        {
            // Copies the POS tab into the "pos" section: a checkbox becomes "1" or "0", a text box
            // is saved trimmed and a numeric control is saved as its Value text.
            Gfunc.SetLocalSysParam("pos", "random_num", this.ISrdmno.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "black_white", this.IsBlackWhite.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "RetMsg_NoRMB", this.RetMsg_NoRMB.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "AllPayWAY", this.AllPayWAY.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "TipVoiceFile", this.txtTipVoiceFile.Text.Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "AutoConSoundMsg", this.chkAutoSoundMsg.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "cbBarcodePrice", this.cbBarcodePrice.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "numBarcode", this.numBarcode.Value.ToString().Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "TTS", this.IsTTS.Checked ? "1" : "0", RetailGlobal.InitFile);

            // Speech speed must lie in -5..5, and both ends are kept. A value outside it, such as
            // 8 or -6, is reset to 0 on the control itself, so the form then shows 0 and "0" is
            // what gets saved.
            if (TTSSpeed.Value > 5 || TTSSpeed.Value < -5)
            {
                TTSSpeed.Value = 0;
            }
            Gfunc.SetLocalSysParam("pos", "TTSSpeed", this.TTSSpeed.Value.ToString(), RetailGlobal.InitFile);
            // goods_account sets the order of sale lines: "1" only when radioSaleOrderby is
            // checked, otherwise "0", the order in which lines were added.
            string saleOrderby = "0";   //0按新增序列排序
            if (this.radioSaleOrderby.Checked == true)  //1按货号
            {
                saleOrderby = "1";
            }
            Gfunc.SetLocalSysParam("pos", "goods_account", saleOrderby, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "JalviNoPayVoiceFile", this.txtJalviNoPayVoiceFile.Text.Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "isJalviNoPaySuccessTip", this.isJalviNoPaySuccessTip.Checked ? "1" : "0", RetailGlobal.InitFile);
            // IsNewPayKezhi is written only when the checkbox's Tag converts to true through
            // SIString.TryBool; otherwise the stored key is left as it is. This key uses
            // "TRUE"/"FALSE" rather than "1"/"0", so whatever reads it must compare those strings.
            if (SIString.TryBool(this.ckboxIsKezhi.Tag))
                Gfunc.SetLocalSysParam("pos", "IsNewPayKezhi", this.ckboxIsKezhi.Checked ? "TRUE" : "FALSE", RetailGlobal.InitFile);

            // cbNoItemtoOK and the seven cbAccount flags are each stored under a key named after
            // their checkbox.
            Gfunc.SetLocalSysParam("pos", "cbNoItemtoOK", this.cbNoItemtoOK.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "cbAccount1", this.cbAccount1.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "cbAccount2", this.cbAccount2.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "cbAccount3", this.cbAccount3.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "cbAccount4", this.cbAccount4.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "cbAccount5", this.cbAccount5.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "cbAccount6", this.cbAccount6.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "cbAccount7", this.cbAccount7.Checked ? "1" : "0", RetailGlobal.InitFile);
            // There is no path that returns false, so a caller cannot tell from the result whether
            // anything was written.
            return true;
        }

        #endregion

        #region 安全性设置

        /// <summary>
        /// 获取安全选项
        /// </summary>
        /// <returns></returns>
        private bool GetSecuritySettings()
        {

            //是否开启本地日志
            this.chkEnableLocalLog.Checked = false;
            // Each checkbox is cleared first and set only when the stored text is exactly "1", so
            // any other text, such as "true" or " 1", reads as off. syslog's default is "", so a
            // missing key also means off.
            if (Gfunc.GetLocalSysParam("pos", "syslog", "", RetailGlobal.InitFile) == "1")
            {
                this.chkEnableLocalLog.Checked = true;
            }

            this.chkEnableBillPrtLog.Checked = false;
            // billprintlog and billflowlog default to "1", so when their keys are absent both logs
            // show as enabled. The other log flags default to "0".
            if (Gfunc.GetLocalSysParam("pos", "billprintlog", "1", RetailGlobal.InitFile) == "1") //小票打印日志
            {
                this.chkEnableBillPrtLog.Checked = true;
            }

            this.chkEnableBillFlowLog.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "billflowlog", "1", RetailGlobal.InitFile) == "1") //小票生成日志
            {
                this.chkEnableBillFlowLog.Checked = true;
            }

            this.chkEnablePOSStartLog.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "posstartlog", "0", RetailGlobal.InitFile) == "1") //开机关机日志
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

            // The memory-cache option is shown only when RetailGlobal.IsMemoryCacheOpen is true,
            // and its value comes from the "security" section. When the option is hidden it is
            // forced unchecked, so SetSecuritySettings then stores memory_cache as "0".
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

            //启用开机加速
            this.chk_SetupSpeedup.Checked = false;
            if (Gfunc.GetLocalSysParam("security", "setup_speedup", "0", RetailGlobal.InitFile) == "1")
            {
                this.chk_SetupSpeedup.Checked = true;
            }
            //提货销售时销售单必须开立销售小票
            this.cbSavNeedHX.Checked = false;
            if (Gfunc.GetLocalSysParam("security", "sav_need_hx", "0", RetailGlobal.InitFile) == "1")
            {
                this.cbSavNeedHX.Checked = true;
            }

            //淘宝窗口开机一键登录
            this.chk_xpOneKeyLogin.Checked = false;
            if (Gfunc.GetLocalSysParam("security", "xp_onekeylogin", "0", RetailGlobal.InitFile) == "1")
            {
                this.chk_xpOneKeyLogin.Checked = true;
            }

            //登录后锁定资源管理器地址栏
            this.ckExplorerAddr.Checked = false;
            if (Gfunc.GetLocalSysParam("security", "explorer_addr_ck", "0", RetailGlobal.InitFile) == "1")
            {
                this.ckExplorerAddr.Checked = true;
                // The address text is loaded only when the lock flag is "1" and the stored text is
                // non-empty. Otherwise the label keeps whatever text it already has, and
                // SetSecuritySettings later saves that text, trimmed, under explorer_addr_text.
                string explorerAddr = Gfunc.GetLocalSysParam("security", "explorer_addr_text", "", RetailGlobal.InitFile);
                if (!string.IsNullOrEmpty(explorerAddr))
                {
                    this.lblExplorerAddr.Text = explorerAddr;
                }
            }

            // posshutdown holds either "flag/delay", as SetSecuritySettings writes it, or a bare
            // flag. The parse takes the flag from the first character and the delay from
            // everything after the second character, so it expects the slash at index 1. For
            // example, "1/30" gives flag "1" and delay "30".
            if (Gfunc.GetLocalSysParam("pos", "posshutdown", "0", RetailGlobal.InitFile).IndexOf('/') != -1)
            {
                string shutdown = Gfunc.GetLocalSysParam("pos", "posshutdown", "0", RetailGlobal.InitFile);

                string falg = shutdown.Substring(0, 1);
                string delayed = shutdown.Substring(2);
              
                this.chkShutDownWhileExit.Checked = falg.Equals("1");//退出POS时关闭计算机
                // The delay text goes through SIString.TryDec. "1/30" leaves the shutdown checkbox
                // on and 30 in delayedtime.
                this.delayedtime.Value = SIString.TryDec(delayed);
            }
            else {

                // With no slash, such as "1", the whole value is compared to "1" and the delay is
                // set to 0. The next save rewrites the key in the slash form, "1/0".
                this.chkShutDownWhileExit.Checked = Gfunc.GetLocalSysParam("pos", "posshutdown", "0", RetailGlobal.InitFile).Equals("1");//退出POS时关闭计算机
                this.delayedtime.Value = 0;
            }  

            // Gfunc.TypeToInt gets the same fallback as the default: 2 for systemrest and 5 for
            // screensave. Assigning a NumericUpDown.Value outside the control's Minimum..Maximum
            // throws ArgumentOutOfRangeException, so stored numbers must fit the ranges the
            // controls allow.
            this.nudSystemRest.Value = Gfunc.TypeToInt(Gfunc.GetLocalSysParam("pos", "systemrest", "2", RetailGlobal.InitFile), 2);
            this.nudScreenSaveTime.Value = Gfunc.TypeToInt(Gfunc.GetLocalSysParam("pos", "screensave", "5", RetailGlobal.InitFile), 5);

            // The two cleanup day counts live in the "sys" section and default to 0.
            this.nudClearPosPersisDay.Value = SIString.TryInt(Gfunc.GetLocalSysParam("sys", "ClearPosPersisDay", "0", RetailGlobal.InitFile));
            this.nudClearPosLogDay.Value = SIString.TryInt(Gfunc.GetLocalSysParam("sys", "ClearPosLogDay", "0", RetailGlobal.InitFile));
            return true;
        }

        /// <summary>
        /// 设置安全性
        /// </summary>
        /// <returns></returns>
        private bool SetSecuritySettings()
        {
            // Every security-tab control is written, with no conditions, across the "pos",
            // "security" and "sys" sections; each key matches the one GetSecuritySettings reads.
            Gfunc.SetLocalSysParam("pos", "syslog", this.chkEnableLocalLog.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "billprintlog", this.chkEnableBillPrtLog.Checked ? "1" : "0", RetailGlobal.InitFile); //小票打印日志
            Gfunc.SetLocalSysParam("pos", "billflowlog", this.chkEnableBillFlowLog.Checked ? "1" : "0", RetailGlobal.InitFile); //小票生成日志
            Gfunc.SetLocalSysParam("pos", "posstartlog", this.chkEnablePOSStartLog.Checked ? "1" : "0", RetailGlobal.InitFile); //开机关机日志
            Gfunc.SetLocalSysParam("pos", "pos_wdd_autodeal", this.chkAutoWdd.Checked ? "1" : "0", RetailGlobal.InitFile);//自动处理网单
            Gfunc.SetLocalSysParam("pos", "usefirstpcimacaddr", this.chkUseFirstPCIMacAddress.Checked ? "1" : "0", RetailGlobal.InitFile);
            // The flag and delay are joined into the "flag/delay" form that GetSecuritySettings
            // splits. For example, checked with a delay of 30 gives "1/30", and unchecked with no
            // delay gives "0/0".
            Gfunc.SetLocalSysParam("pos", "posshutdown", (this.chkShutDownWhileExit.Checked ? "1" : "0") + "/" + this.delayedtime.Value.ToString(), RetailGlobal.InitFile);//退出POS时关闭计算机
            Gfunc.SetLocalSysParam("pos", "IsKeepTaskbar", this.chk_IsKeepTaskbar.Checked ? "1" : "0", RetailGlobal.InitFile);//维持任务栏

            Gfunc.SetLocalSysParam("pos", "windowskey", this.chk_windowskey.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "systemrest", this.nudSystemRest.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "screensave", this.nudScreenSaveTime.Value.ToString(), RetailGlobal.InitFile);
            // This is written even while the checkbox is hidden; in that case GetSecuritySettings
            // has left it unchecked, so "0" is stored.
            Gfunc.SetLocalSysParam("security", "memory_cache", this.chkMemoryCache.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("security", "setup_speedup", this.chk_SetupSpeedup.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("security", "sav_need_hx", this.cbSavNeedHX.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("security", "xp_onekeylogin", this.chk_xpOneKeyLogin.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("security", "explorer_addr_ck", this.ckExplorerAddr.Checked ? "1" : "0", RetailGlobal.InitFile);
            // The label text is saved whatever explorer_addr_ck is, so the address survives
            // turning the lock off and on again.
            Gfunc.SetLocalSysParam("security", "explorer_addr_text", this.lblExplorerAddr.Text.Trim(), RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("sys", "ClearPosPersisDay", this.nudClearPosPersisDay.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("sys", "ClearPosLogDay", this.nudClearPosLogDay.Value.ToString(), RetailGlobal.InitFile);
            return true;
        }
        #endregion

        #region 小票表头设置

        /// <summary>
        /// 获取小票表头初始化配置
        /// </summary>
        /// <returns></returns>
        private bool GetPrintHeaderSettings()
        {
            // The number of header lines is parsed with SIString.TryDec into numHeaderline and
            // defaults to "0".
            string strValue = Gfunc.GetLocalSysParam("pos", "headerline", "0", RetailGlobal.InitFile);
            this.numHeaderline.Value = SIString.TryDec(strValue);

            this.txtTitle.Text = Gfunc.GetLocalSysParam("pos", "pos_prn_title", string.Empty, RetailGlobal.InitFile);
            // The large-font title is on only when the stored text is "1"; the empty default means
            // off.
            this.cbxTitleBigFont.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_title_big", string.Empty, RetailGlobal.InitFile) == "1";

            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_title1", string.Empty, RetailGlobal.InitFile);
            // Each extra title line is a single stored string, handed to SetStringFormat with its
            // text box and alignment combo. SetPrintHeaderSettings rebuilds the same key with
            // GetStringFormat from the same pair, so the two helpers must stay symmetric or titles
            // will change on every save.
            SetStringFormat(strValue, this.txtMoreTitle1, this.cbbTitleAlign1);

            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_title2", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, this.txtMoreTitle2, this.cbbTitleAlign2);

            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_title3", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, this.txtMoreTitle3, this.cbbTitleAlign3);

            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_title4", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, this.txtMoreTitle4, this.cbbTitleAlign4);

            // For each header flag, "1" checks the box and anything else unchecks it. Branch name,
            // store name, salesman name, operator number, sheet number and time default to on; the
            // rest default to off.
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_branchno", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkPosBranchNo.Checked = true;
            }
            else { this.chkPosBranchNo.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_branchname", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkPosBranchName.Checked = true;
            }
            else { this.chkPosBranchName.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_storeno", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkPosStoreNo.Checked = true;
            }
            else { this.chkPosStoreNo.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_storename", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkPosStoreName.Checked = true;
            }
            else { this.chkPosStoreName.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_salemanno", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkPosSaleManNo.Checked = true;
            }
            else { this.chkPosSaleManNo.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_salemanname", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkPosSaleManName.Checked = true;
            }
            else { this.chkPosSaleManName.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_operno", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkPosOperNo.Checked = true;
            }
            else { this.chkPosOperNo.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_opername", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkPosOperName.Checked = true;
            }
            else { this.chkPosOperName.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_sheetno", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkPosSheetNo.Checked = true;
            }
            else { this.chkPosSheetNo.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_lastsheetno", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkLastFlowNo.Checked = true;
            }
            else { this.chkLastFlowNo.Checked = false; }

            // pos_prn_sheetno_code: "1" selects a barcode and "2" a QR code. Either one checks
            // cbxFlowNoBarcode and enables its group. Any other value unchecks the box and
            // disables the group, but leaves both radio buttons as they were. The key is read
            // twice.
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_sheetno_code", "0", RetailGlobal.InitFile) == "1")//条码
            {
                this.cbxFlowNoBarcode.Checked = true;
                this.gbFlowNoBarcode.Enabled = true;
                this.rbBarCode.Checked = true;
            }
            else if (Gfunc.GetLocalSysParam("pos", "pos_prn_sheetno_code", "0", RetailGlobal.InitFile) == "2")//二维码
            {
                this.cbxFlowNoBarcode.Checked = true;
                this.gbFlowNoBarcode.Enabled = true;
                this.rbQCode.Checked = true;
            }
            else { this.cbxFlowNoBarcode.Checked = false; this.gbFlowNoBarcode.Enabled = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_rdmno", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkPosRdmNo.Checked = true;
            }
            else { this.chkPosRdmNo.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_time", "1", RetailGlobal.InitFile) == "1")
            {
                this.chkPosTime.Checked = true;
            }
            else { this.chkPosTime.Checked = false; }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_timesecond", "0", RetailGlobal.InitFile) == "1")
            {
                this.chkPosTimeSecond.Checked = true;
            }
            else { this.chkPosTimeSecond.Checked = false; }

            // The food-sale module flag only controls whether the two card-number checkboxes are
            // visible. chxFoodCardNo's checked state is still loaded from its own key below.
            if (Gfunc.GetLocalSysParam("pos", "is_open_foodsale", "0", RetailGlobal.InitFile) == "1")//套餐管理模块启用状态取得
            {
                this.chxFoodCardNo.Visible = true;
                this.chxLCardNo.Visible = true;
            }
            else
            {
                this.chxFoodCardNo.Visible = false;
                this.chxLCardNo.Visible = false;
            }

            if (Gfunc.GetLocalSysParam("pos", "pos_prn_foodcardno", "0", RetailGlobal.InitFile) == "1")
            {
                this.chxFoodCardNo.Checked = true;
            }
            else { this.chxFoodCardNo.Checked = false; }

            return true;
        }

        /// <summary>
        /// 设置小票表头设置
        /// </summary>
        /// <returns></returns>
        private bool SetPrintHeaderSettings()
        {
            // Writes the header tab back under the same keys GetPrintHeaderSettings reads.
            Gfunc.SetLocalSysParam("pos", "headerline", this.numHeaderline.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title", this.txtTitle.Text.Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title_big", this.cbxTitleBigFont.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_title1", GetStringFormat(this.txtMoreTitle1, this.cbbTitleAlign1), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title2", GetStringFormat(this.txtMoreTitle2, this.cbbTitleAlign2), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title3", GetStringFormat(this.txtMoreTitle3, this.cbbTitleAlign3), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title4", GetStringFormat(this.txtMoreTitle4, this.cbbTitleAlign4), RetailGlobal.InitFile);


            Gfunc.SetLocalSysParam("pos", "pos_prn_branchno", chkPosBranchNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_branchname", chkPosBranchName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_storeno", chkPosStoreNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_storename", chkPosStoreName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_salemanno", chkPosSaleManNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_salemanname", chkPosSaleManName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_operno", chkPosOperNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_opername", chkPosOperName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_sheetno", chkPosSheetNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_lastsheetno", chkLastFlowNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            // The code key is written only while the checkbox is checked and its group is enabled,
            // and the value also depends on chkPosSheetNo: barcode gives "1" and QR gives "2", but
            // with sheet-number printing off it is "0". For example, QR selected with sheet number
            // unchecked saves "0", and the next load shows the code option off. If neither radio
            // button is checked, nothing is written and the old value stays.
            if (this.cbxFlowNoBarcode.Checked && this.gbFlowNoBarcode.Enabled)
            {
                if (this.rbBarCode.Checked)
                {
                    Gfunc.SetLocalSysParam("pos", "pos_prn_sheetno_code", this.chkPosSheetNo.Checked ? "1" : "0", RetailGlobal.InitFile);
                }
                else if (this.rbQCode.Checked)
                {
                    Gfunc.SetLocalSysParam("pos", "pos_prn_sheetno_code", this.chkPosSheetNo.Checked ? "2" : "0", RetailGlobal.InitFile);
                }
            }
            else { Gfunc.SetLocalSysParam("pos", "pos_prn_sheetno_code", "0", RetailGlobal.InitFile); }

            Gfunc.SetLocalSysParam("pos", "pos_prn_rdmno", chkPosRdmNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_time", chkPosTime.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_timesecond", chkPosTimeSecond.Checked ? "1" : "0", RetailGlobal.InitFile);
            // Saved even when chxFoodCardNo is hidden because the food-sale module is off.
            Gfunc.SetLocalSysParam("pos", "pos_prn_foodcardno", chxFoodCardNo.Checked ? "1" : "0", RetailGlobal.InitFile);

            return true;
        }

        #endregion

        #region 详细商品设置

        /// <summary>
        /// 获取小票详情设置
        /// </summary>
        /// <returns></returns>
        private bool GetPrintDetailSettings()
        {
            // Item-name codes map to radio buttons: "2" rbSubNO, "3" rbNo, "4" rbFullNo and "7"
            // rbEnglishName. Any other value, including the default "1", selects rbSubName.
            string value = Gfunc.GetLocalSysParam("pos", "pos_prn_itemname", "1", RetailGlobal.InitFile);
            if (value == "2")
            {
                this.rbSubNO.Checked = true;
            }
            else if (value == "3")
            {
                this.rbNo.Checked = true;
            }
            else if (value == "4")
            {
                this.rbFullNo.Checked = true;
            }
            else if (value == "7")
            {
                this.rbEnglishName.Checked = true;
            }
            else { this.rbSubName.Checked = true; }

            // For each remaining detail flag, "1" means checked. Only chkPrtSource defaults to on.
            this.cbPrtCnLine.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_cnline", "0", RetailGlobal.InitFile) == "1";
            this.cbGifItem.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_gifeflag", "0", RetailGlobal.InitFile) == "1";
            this.cbItemNo.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_zbm", "0", RetailGlobal.InitFile) == "1";
            this.chkPrtSource.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_source", "1", RetailGlobal.InitFile) == "1";
            this.ckhPrtRowDicount.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_discount", "0", RetailGlobal.InitFile) == "1";
            this.chkIsPromotionFlag.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_promotionflag", "0", RetailGlobal.InitFile) == "1";
            // chkIsPrintPrice is bound to the key pos_prn_notprintprice. Checked means "1" both
            // when loading and when saving.
            this.chkIsPrintPrice.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_notprintprice", "0", RetailGlobal.InitFile) == "1";
            this.chkBaseSNFlag.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_basesnflag", "0", RetailGlobal.InitFile) == "1";
            this.ckhPrtMemo.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_memo", "0", RetailGlobal.InitFile) == "1";

            return true;
        }

        /// <summary>
        /// 设置小票详情设置
        /// </summary>
        /// <returns></returns>
        private bool SetPrintDetailSettings()
        {
            // Reverses the mapping in GetPrintDetailSettings and falls back to "1". So a stored
            // code outside the list, such as "5", loads as rbSubName and is saved back as "1".
            string itemname;
            if (rbSubNO.Checked)
            {
                itemname = "2";
            }
            else if (rbNo.Checked)
            {
                itemname = "3";
            }
            else if (rbFullNo.Checked)
            {
                itemname = "4";
            }
            else if (rbEnglishName.Checked)
            {
                itemname = "7";
            }
            else
            {
                itemname = "1";
            }

            // Each flag has its own key, so the order of these writes does not matter.
            Gfunc.SetLocalSysParam("pos", "pos_prn_itemname", itemname, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_cnline", this.cbPrtCnLine.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_gifeflag", this.cbGifItem.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_zbm", this.cbItemNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_source", this.chkPrtSource.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_discount", this.ckhPrtRowDicount.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_promotionflag", this.chkIsPromotionFlag.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_notprintprice", this.chkIsPrintPrice.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_memo", this.ckhPrtMemo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_basesnflag", this.chkBaseSNFlag.Checked ? "1" : "0", RetailGlobal.InitFile);
            return true;
        }

        #endregion

        #region 小票表尾设置

        /// <summary>
        /// 获取小票表尾设置
        /// </summary>
        /// <returns></returns>
        private bool GetPrintFooterSettings()
        {
            // The six footer lines are stored and loaded the same way as the extra header titles,
            // each one through SetStringFormat with its text box and alignment combo.
            string strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_footer1", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, this.txtMoreFoot1, this.cbbFootAlign1);

            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_footer2", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, this.txtMoreFoot2, this.cbbFootAlign2);

            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_footer3", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, this.txtMoreFoot3, this.cbbFootAlign3);

            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_footer4", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, this.txtMoreFoot4, this.cbbFootAlign4);

            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_footer5", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, this.txtMoreFoot5, this.cbbFootAlign5);

            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_footer6", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, this.txtMoreFoot6, this.cbbFootAlign6);

            // Footer flags: "1" means checked. Total amount and discount default to on; the others
            // default to off.
            this.chkPrtNoSpec.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_sum_source", "0", RetailGlobal.InitFile) == "1";
            this.chkPrtAllAmt.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_sum_amt", "1", RetailGlobal.InitFile) == "1";
            this.chkPosPrtChange.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_change", "0", RetailGlobal.InitFile) == "1";
            this.chkIsPrtDis.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_dis_amt", "1", RetailGlobal.InitFile) == "1";//是否打印折扣
            this.chkPrnRealAmt.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_real_amt", "0", RetailGlobal.InitFile) == "1";//是否打印实收金额
            this.chkPosPrintChg.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_chg", "0", RetailGlobal.InitFile) == "1";

            this.chkSendAmt.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_sendamt", "0", RetailGlobal.InitFile) == "1";

            // open_ticket_server: "1" selects rbBillQuery and "2" selects rbSaleAll, and both
            // check the box and enable the group. Any other value unchecks the box and disables
            // the group, leaving the radio buttons as they were.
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

            // 支付方式名称是否打印中文
            this.cbbPayOtherZh.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_other_zl", "0", RetailGlobal.InitFile) == "1";

            // 小票结尾行数：取值范围 0 -1000，缺省为6
            strValue = Gfunc.GetLocalSysParam("pos", "emptyline", "6", RetailGlobal.InitFile);
            // The stored text must parse as a decimal, because Convert.ToDecimal throws
            // FormatException on anything else. The result must also fit numEmptyline's range, or
            // assigning Value throws.
            this.numEmptyline.Value = Convert.ToDecimal(strValue);

            // 小票底部是否打印SISS
            this.cbbPrtEVMETOR.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_evmetor", "1", RetailGlobal.InitFile) == "1";

            // 是否打印礼品卡
            this.chkPrtGiftCert.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftcert", "1", RetailGlobal.InitFile) == "1";
            // Whether the coupon group is enabled follows the gift-certificate flag as loaded
            // here, which defaults to on.
            this.grCoupon.Enabled = this.chkPrtGiftCert.Checked;
            string type = Gfunc.GetLocalSysParam("pos", "pos_prn_giftcert_type", "0", RetailGlobal.InitFile);
            // The print type is "0" for text only, "1" for text plus barcode and "2" for text plus
            // QR code. Each radio button gets its own comparison, so any other value, such as "3",
            // leaves all three unchecked.
            this.rdoJustText.Checked = (type == "0");
            this.rdoTextAndBarCode.Checked = (type == "1");
            this.rdoTextAndQrCode.Checked = (type == "2");


            // 礼品卡打印设置
            this.chkPrtGiftvailddate.Enabled = this.chkPrtGiftCert.Checked;
            // The gift sub-options are enabled only when gift-certificate printing is on, but
            // their checked states, all defaulting to "1", are loaded either way.
            this.chkPrtGiftweek.Enabled = this.chkPrtGiftCert.Checked;
            this.chkPrtGiftuseamt.Enabled = this.chkPrtGiftCert.Checked;
            this.chkPrtGiftvailddate.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftvailddate", "1", RetailGlobal.InitFile) == "1";
            this.chkPrtGiftweek.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftweek", "1", RetailGlobal.InitFile) == "1";
            this.chkPrtGiftuseamt.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftuseamt", "1", RetailGlobal.InitFile) == "1";
            this.chkPrtGiftmemo.Enabled = this.chkPrtGiftCert.Checked;
            this.txtPrtGiftmemo.Enabled = this.chkPrtGiftCert.Checked;
            this.chkPrtGiftmemo.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_giftmemochk", "1", RetailGlobal.InitFile) == "1";
            // The gift memo text defaults to empty and is loaded even while its box is disabled.
            this.txtPrtGiftmemo.Text = Gfunc.GetLocalSysParam("pos", "pos_prn_giftmemotxt", "", RetailGlobal.InitFile);

            // The memo box is made read-only when the memo checkbox is off at load; this method
            // never sets ReadOnly back to false.
            if (!this.chkPrtGiftmemo.Checked)
            {
                this.txtPrtGiftmemo.ReadOnly = true;
            }

            // 是否打印会员信息
            this.chkPrtcustinfo.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_custinfo", "0", RetailGlobal.InitFile) == "1";

            // 是否打印会员住址
            this.chkPrtcustadd.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_custadd", "0", RetailGlobal.InitFile) == "1";

            // 是否打印会员备注
            this.chkPrtcustmemo.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_custmemo", "0", RetailGlobal.InitFile) == "1";

            // 是否打印送货包装清单
            this.chkPrtCertBags.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_certbags", "0", RetailGlobal.InitFile) == "1";
            // Like the other loaders, this returns true whatever values it found.
            return true;
        }

        #endregion

    }
}
