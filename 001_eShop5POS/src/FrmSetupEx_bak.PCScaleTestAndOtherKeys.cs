/*
 * Runs hardware tests for the configured PC scale model and handles the setup form's device,
 * skin-color, face, OSD, one-key-login and function-key options. TestPcSet picks a driver branch
 * from the scale type and test name; 240 is the only result code it reports as success. Most
 * options are stored as "1"/"0" strings through Gfunc.Get/SetLocalSysParam under the "pos" section
 * of RetailGlobal.InitFile: Init methods load a flag into a checkbox, and Save methods write it
 * back. Cashier function keys go through DataTables with row_no, fun_name and is_show columns.
 * GetOtherFuncDt and GetOtherKeySettings connect those rows to the checkboxes on tabControlNav1 by
 * the checkbox caption.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using eShop5POS.Device;
using eShop5POS.Properties;
using eShop5POS.Commen;
using EVMETOR.ESHOP5.Kezhi;


namespace eShop5POS
{
    public partial class FrmSetupEx_bak : FrmBase
    {
        #region  PC设置面板
        /// <summary>
        /// Runs one hardware check ("PrintTest", "DispTest", "ScaleTest" or "CashBoxTest") for the
        /// scale type whose numeric id is given as a string. It then shows a single success or
        /// failure box. Any other test name, or a type with no branch, leaves iret at 0 and reports
        /// failure.
        /// </summary>
        private void TestPcSet(string pcTypeId, string testTypeName)
        {
            // Result code for the whole test. Driver calls store their return value here, and
            // branches whose calls return nothing assign 240 themselves.
            int iret = 0;

            // int.Parse throws on a non-numeric id, which the catch below reports as a failure
            // with the exception text.
            try
            {
                PCScalesTypeEnum pcScaleTypeId = (PCScalesTypeEnum)int.Parse(pcTypeId);
                switch (pcScaleTypeId)
                {
                    case PCScalesTypeEnum.TLDISMART:
                        if (testTypeName == "PrintTest")
                        {
                            TLDISMART.OpenPrinter_stdcall();
                            TLDISMART.PrintText_stdcall(new StringBuilder("测试托利多打印成功!"), 24);
                            if (cbbIsFreshWay.Checked)// 判断弹性打印
                            {
                                TLDISMART.PrintText_stdcall(new StringBuilder("  \n  \n  \n  \n  \n  \n"), 24);
                                // Only the first BeginPrint_stdcall result is kept in iret; the
                                // extra call's return value is discarded.
                                iret = TLDISMART.BeginPrint_stdcall();
                                TLDISMART.BeginPrint_stdcall(); //托利多7型打印FreshWay在线运行专用要求
                            }
                            else
                            {
                                iret = TLDISMART.BeginPrint_stdcall();
                            }
                            // The printer is closed whatever BeginPrint returned, so a failed
                            // print still releases the device.
                            TLDISMART.ClosePrinterEx_stdcall();
                        }
                        else if (testTypeName == "DispTest")
                        {
                            iret = TLDISMART.ShowDisplayText_stdcall(1, 1, 24, new StringBuilder("Test Display Success!"));
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            // The 32-byte buffer is thrown away; only the return code decides the
                            // outcome.
                            iret = TLDISMART.read_standard_stdcall(new byte[32]);
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                            iret = TLDISMART.OpenCashDrawerEx_stdcall();
                        }
                        break;
                    case PCScalesTypeEnum.DIGI5800:
                        if (testTypeName == "PrintTest")
                        {
                            DIGI5800.OpenPrinter();
                            iret = DIGI5800.PrintText("测试寺冈打印!", 24);
                            DIGI5800.ClosePrinterEx();
                        }
                        else if (testTypeName == "DispTest")
                        {
                            string dispText = "测试寺冈客显!";
                            iret = DIGI5800.ShowDisplayText(1, 1, 24, dispText);
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            byte[] buffer = new byte[50];
                            iret = DIGI5800.read_standard(buffer);
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                            iret = DIGI5800.OpenCashDrawerEx();
                        }
                        break;
                    case PCScalesTypeEnum.ACS_L:
                        // PrintTest and CashBoxTest have empty bodies for ACS_L, so they always
                        // end in the failure message.
                        if (testTypeName == "PrintTest")
                        {
                        }
                        else if (testTypeName == "DispTest")
                        {
                            string strNO = string.Empty;
                            // Sends fixed sample amounts to the display. strNO receives whatever
                            // the driver writes back, but it is not used.
                            iret = ACS_L.DisplayText(0.0354m, 65.46m, 5.24m, -34.30m, ref strNO);
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            string strdata = string.Empty;
                            iret = ACS_L.GetDataInfo("10", ref strdata);
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                        }
                        break;
                    case PCScalesTypeEnum.BizerXC100:
                        if (testTypeName == "PrintTest")
                        {
                            // Init is attempted only when not yet initialised. Success is then
                            // judged by IsInit after the attempt, not by a return code, so an
                            // already-initialised printer passes at once.
                            if (!BizerXC100Printer.IsInit) { BizerXC100Printer.Init(); }
                            if (BizerXC100Printer.IsInit) { iret = 240; }
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            if (!BizerXC100Scale.IsInit) { BizerXC100Scale.Init(); }
                            if (BizerXC100Scale.IsInit) { iret = 240; }
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                            // The drawer call returns nothing checked here, so the test counts as
                            // passed unless Open throws.
                            BizerXC100CashDrawer.Open();
                            iret = 240;
                        }
                        break;
                    case PCScalesTypeEnum.BizerKH800:
                        if (testTypeName == "PrintTest")
                        {
                            if (!BizerKH800Printer.IsInit) { BizerKH800Printer.Init(); }
                            if (BizerKH800Printer.IsInit) { iret = 240; }
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            if (!BizerKH800Scale.IsInit) { BizerKH800Scale.Init(); }
                            if (BizerKH800Scale.IsInit) { iret = 240; }
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                            BizerKH800CashDrawer.Open();
                            iret = 240;
                        }
                        break;
                    case PCScalesTypeEnum.ZKYT:
                        if (testTypeName == "PrintTest")
                        {
                            ZKYT.PrintText(new StringBuilder("测试中科英泰ACS-S363打印"), 24);
                            // 240 is set whether or not the printer produced output; only an
                            // exception turns this into a failure.
                            ZKYT.BeginPrint();
                            iret = 240;
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            iret = ZKYT.read_standard(new byte[32]);
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                            iret = ZKYT.OpenCashDrawerEx();
                        }
                        break;
                    case PCScalesTypeEnum.ZKYT_ACS_S313:
                        if (testTypeName == "PrintTest")
                        {
                            // Each print or drawer test opens the serial channel with fixed
                            // arguments 5 and "38400" and closes it afterwards. The scale test
                            // instead opens a separate AD channel (2, 9600) and does not close it
                            // here.
                            ZKYT_ACS_S313.OpenSComm(5, "38400");
                            ZKYT_ACS_S313.PrnCnEn("测试中科英泰ACS-S313打印", 32);
                            ZKYT_ACS_S313.CloseSComm();
                            iret = 240;
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            ZKYT_ACS_S313.OpenADCom(2, 9600);
                            iret = ZKYT_ACS_S313.read_standard(new byte[32]);
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                            ZKYT_ACS_S313.OpenSComm(5, "38400");
                            ZKYT_ACS_S313.PrnOpenDrawer();
                            ZKYT_ACS_S313.CloseSComm();
                            iret = 240;
                        }
                        break;
                    case PCScalesTypeEnum.MS1300:
                    case PCScalesTypeEnum.MS1500:
                        if (testTypeName == "ScaleTest")
                        {
                            int devtype = 0;
                            // The two models map to driver device codes 2 and 1; the shared branch
                            // passes the matching code to OpenDeviceEx.
                            if (pcScaleTypeId == PCScalesTypeEnum.MS1300) { devtype = 2; }
                            else if (pcScaleTypeId == PCScalesTypeEnum.MS1500) { devtype = 1; }

                            // The port number is taken from the combo text and made zero-based.
                            // For example, "com3" becomes "COM3", then "3", and 3 - 1 = 2 is
                            // passed. Baud rate comes from combBaudrate as an integer.
                            MsScale.OpenDeviceEx(devtype, SIString.TryInt(combPort.Text.ToUpper().Replace("COM", "")) - 1, SIString.TryInt(combBaudrate.Text));
                            double pWeight = 0.0;
                            int pUnitPrice = 0;

                            // For this driver a ReadWeight return of 0 means a good read, and it
                            // is translated into the 240 success code.
                            if (MsScale.ReadWeight(ref pWeight, ref pUnitPrice) == 0)
                            {
                                iret = 240;
                            }
                        }
                        break;
                    // These types and NONE run no test, so iret stays 0 and the failure message is
                    // shown.
                    case PCScalesTypeEnum.DIBALCS1100:
                        break;
                    case PCScalesTypeEnum.XK3190_A15:
                        break;
                    case PCScalesTypeEnum.HSCS:
                        break;
                    case PCScalesTypeEnum.TCS_15:
                        break;
                    case PCScalesTypeEnum.NONE:
                        break;
                }

                if (iret != 240)
                { MessageBox.Show("测试失败!", RetailGlobal.AppTitle); }
                else
                { MessageBox.Show("测试成功!", RetailGlobal.AppTitle); }
            }
            catch (Exception ex)
            {
                MessageBox.Show("测试失败!" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Builds the list of selectable scale types as string id/name pairs. Rows stay in the
        /// order added, with NONE first under id "99", not sorted by id.
        /// </summary>
        private DataTable getPCData()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("type_id");
            dt.Columns.Add("type_name");

            DataRow dr = dt.NewRow();
            dr["type_id"] = "99";
            dr["type_name"] = "NONE";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["type_id"] = "1";
            dr["type_name"] = "托利多ISMART/FreshWay";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["type_id"] = "10";
            dr["type_name"] = "中科英泰ACS-S313";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["type_id"] = "2";
            dr["type_name"] = "寺冈RM-5800/RM-5801";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["type_id"] = "3";
            dr["type_name"] = "太航ACS-L";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["type_id"] = "4";
            dr["type_name"] = "迪宝CS1100";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["type_id"] = "5";
            dr["type_name"] = "维肯XK3190-A15";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["type_id"] = "6";
            dr["type_name"] = "碧彩XC100";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["type_id"] = "13";
            dr["type_name"] = "碧彩KH800";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["type_id"] = "7";
            dr["type_name"] = "好事特";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["type_id"] = "8";
            dr["type_name"] = "建宇TCS-15系列";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["type_id"] = "9";
            dr["type_name"] = "中科英泰ACS-S363";
            dt.Rows.Add(dr);

            return dt;
        }
        #endregion


        //***********设置按钮等隐藏与否如下************************
        private void radeWeight_CheckedChanged(object sender, EventArgs e)
        {
            // The PC scale list and the scale setup button are shown alternately: one is visible
            // exactly when the other is hidden.
            lstPCSet.Visible = radeWeight.Checked;
            btnSetPCScale.Visible = !radeWeight.Checked;
        }

        private void combDisplayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The edit button is disabled only for this one displayer entry; every other choice
            // re-enables it.
            if (combDisplayer.Text.Equals("中科英泰WIN3000(CD110)"))
                btnDisplayerEdit.Enabled = false;
            else
                btnDisplayerEdit.Enabled = true;
        }
        #region 功能快捷

        private void btnDownKey_Click(object sender, EventArgs e)
        {
            // Answering No stops before any server call, so local keys stay untouched.
            if (MessageBox.Show("获取将覆盖本地功能快捷，确定要从服务器获取设置吗？", RetailGlobal.AppTitle,
                              MessageBoxButtons.YesNo) == DialogResult.No) return;

            try
            {
                DataTable dt;
                // Both templates are requested by the name "系统默认". An empty or null result leaves
                // the matching local key set unchanged rather than clearing it.
                dt = RetailGlobal.ServerBll.GetPosFuncKey("系统默认");
                if (dt != null && dt.Rows.Count > 0) //如果有系统默认的用那个模板
                {
                    RetailGlobal.Bll.SetFuncKeys(dt);
                }
                dt = RetailGlobal.ServerBll.GetPosPluKey("系统默认");
                if (dt != null && dt.Rows.Count > 0) //如果有系统默认的用那个模板
                {
                    RetailGlobal.Bll.SetPluKeys(dt);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("服务获取数据出错：" + er.Message, RetailGlobal.AppTitle);
                // Returning here skips the reload below, so the form keeps showing the settings it
                // had before the attempt.
                return;
            }

            // The key lists are reloaded only after both downloads finished without an exception.
            // Success is reported even when neither template had any rows.
            GetCustomKeySettings();
            GetPluKeysSettings();
            MessageBox.Show("获取功能快捷设置信息成功！", RetailGlobal.AppTitle);
        }
        #endregion

        #region  更换皮肤色调部分
        private void rdColorDiy_Click(object sender, EventArgs e)
        {
            ColorDialog MyDialog = new ColorDialog();
            MyDialog.AllowFullOpen = true;
            MyDialog.FullOpen = true;
            // The saved colour is an "R,G,B" string such as "12,34,56". Any value that does not
            // split into exactly three parts is ignored, and the dialog opens with its own default
            // colour.
            string diycolor = Gfunc.GetLocalSysParam("pos", "pos_color_diy", "", RetailGlobal.InitFile);
            string[] diycolors = diycolor.Split(',');
            if (diycolors.Length == 3)
            {
                int r = SIString.TryInt(diycolors[0]);
                int g = SIString.TryInt(diycolors[1]);
                int b = SIString.TryInt(diycolors[2]);
                // The preview box shows the stored colour even if the dialog is later cancelled.
                pbdiycolor.BackColor = Color.FromArgb(r, g, b);
                MyDialog.Color = Color.FromArgb(r, g, b);
            }
            DialogResult result1 = MyDialog.ShowDialog();

            if (result1 == DialogResult.OK)
            {
                Color color = MyDialog.Color;
                pbdiycolor.BackColor = color;

                string colorStr = color.R.ToString() + "," + color.G.ToString() + "," + color.B.ToString();
                // Only the RGB parts are saved; alpha is not kept. Cancelling the dialog leaves
                // the stored value unchanged.
                Gfunc.SetLocalSysParam("pos", "pos_color_diy", colorStr, RetailGlobal.InitFile);
            }
        }

        #endregion
        #region 托利多客显
        private void IsTTS_CheckedChanged(object sender, EventArgs e)
        {
            // The speed setting can be used only while speech output is turned on.
            if (IsTTS.Checked)
            {
                TTSSpeed.Enabled = true;
            }
            else
            {
                TTSSpeed.Enabled = false;
            }
        }
        #endregion
        #region 一键登录展示器浏览器地址
        private void chk_xpOneKeyLogin_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // This box and ckExplorerAddr are mutually exclusive. Checking one unchecks the other,
            // which raises that box's handler, but that handler acts only on a checked box, so the
            // calls do not loop.
            if (cb.Checked)
            {
                ckExplorerAddr.Checked = false;
                lblExplorerAddr.Text = string.Empty;
                lblExplorerAddr.Enabled = false;
            }
        }

        private void ckExplorerAddr_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb.Checked)
            {
                chk_xpOneKeyLogin.Checked = false;
                lblExplorerAddr.Text = string.Empty;
                // Both handlers clear the address label, but only the explorer-address mode
                // enables it for input.
                lblExplorerAddr.Enabled = true;
            }
        }
        #endregion
        #region 人脸识别
        public void InitFaceRecognition()
        {
            // The flag is "1" for on; a missing key defaults to "0". The button state is set
            // explicitly because assigning the same Checked value raises no CheckedChanged event.
            chkUseFace.Checked = Gfunc.GetLocalSysParam("pos", "is_UseFace", "0", RetailGlobal.InitFile) == "1";
            if (chkUseFace.Checked)
            {
                btnFaceSet.Enabled = true;
            }
            else
            {
                btnFaceSet.Enabled = false;
            }
        }

        public bool SaveFaceRecognition()
        {
            // Always returns true; the write result is not checked.
            Gfunc.SetLocalSysParam("pos", "is_UseFace", (chkUseFace.Checked ? "1" : "0"), RetailGlobal.InitFile);
            return true;
        }

        private void chkUseFace_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUseFace.Checked)
            {
                btnFaceSet.Enabled = true;
            }
            else
            {
                btnFaceSet.Enabled = false;
            }
        }

        private void btnFaceSet_Click(object sender, EventArgs e)
        {
            // Passes the form's current position and size so the settings window can be placed
            // relative to this form.
            FaceRecognition.FaceMarager.OpenSetting(new FaceRecognition.Model.ParentCtrlInfo() { Locatoion = this.Location, Size = this.Size });
        }
        #endregion

        #region OSD设置
        private void chkOSDused_CheckedChanged(object sender, EventArgs e)
        {
            if (chkOSDused.Checked)
            {
                btnOsdSet.Enabled = true;
            }
            else
            {
                btnOsdSet.Enabled = false;
            }
        }

        private void btnOsdSet_Click(object sender, EventArgs e)
        {
            FrmOSD frm = new FrmOSD();
            frm.ShowDialog();
        }

        public void InitOsdSet()
        {
            // The same load pattern as the face option: "1" means enabled, and the button is
            // synced by hand in case Checked did not change.
            chkOSDused.Checked = Gfunc.GetLocalSysParam("pos", "pos_OSD_used", "0", RetailGlobal.InitFile) == "1";
            if (chkOSDused.Checked)
            {
                btnOsdSet.Enabled = true;
            }
            else
            {
                btnOsdSet.Enabled = false;
            }

        }

        public bool SaveOsdSet()
        {
            // The flag is written before re-initialising. A failure in InitOSDParameters therefore
            // leaves the new flag saved, clears RetailGlobal.DevOSDWriter and returns false.
            Gfunc.SetLocalSysParam("pos", "pos_OSD_used", (chkOSDused.Checked ? "1" : "0"), RetailGlobal.InitFile);
            try
            {
                OSDFunction.InitOSDParameters();
            }
            catch (Exception)
            {
                RetailGlobal.DevOSDWriter = null;
                return false;
            }
            return true;
        }

        #endregion

        #region 慧眼识人
        private void btnJSFSetting_Click(object sender, EventArgs e)
        {
            FaceRecognition.FaceManagerBase.OpenSetting();
        }

        public void InitJSFSet()
        {
            ckbOpenJSF.Checked = Gfunc.GetLocalSysParam("pos", "pos_open_jsf", "0", RetailGlobal.InitFile) == "1";
            if (ckbOpenJSF.Checked)
            {
                btnJSFSetting.Enabled = true;
            }
            else
            {
                btnJSFSetting.Enabled = false;
            }
        }

        public bool SaveJSFSet()
        {
            // A missing device type defaults to "AliDragonfly", which needs no sub-app id. Any
            // other non-empty type requires RetailGlobal.WSubAppID before the feature can be
            // enabled.
            string modelName = Gfunc.GetLocalSysParam("pos", "pos_jsf_DeviceType", "AliDragonfly", RetailGlobal.InitFile);
            //如果修改设置小程序，并未配置子公众号
            if (!string.IsNullOrEmpty(modelName) && modelName != "AliDragonfly" && string.IsNullOrEmpty(RetailGlobal.WSubAppID) && ckbOpenJSF.Checked)
            {
                // Unchecks the box and stores "0" before returning false. For example, with type
                // "X", an empty WSubAppID and the box checked, the feature ends up saved as off.
                ckbOpenJSF.Checked = false;
                Gfunc.SetLocalSysParam("pos", "pos_open_jsf", "0", RetailGlobal.InitFile);
                MessageBox.Show("请在产品总部移动支付设置中填写【子公众号（小程序）】才可启用慧眼识人", RetailGlobal.AppTitle);
                return false;
            }

            Gfunc.SetLocalSysParam("pos", "pos_open_jsf", (ckbOpenJSF.Checked ? "1" : "0"), RetailGlobal.InitFile);
            return true;
        }
        #endregion

        #region 收银机功能设置
        /// <summary>
        /// Saves the current checkbox states from the tabs as the function-key table; always
        /// returns true.
        /// </summary>
        public bool SetOtherKeySettings()
        {
            DataTable dt = GetOtherFuncDt();
            RetailGlobal.Bll.SetOtherFuncKey(dt);
            return true;
        }

        /// <summary>
        /// Saves the built-in default table instead of the on-screen state; always returns true.
        /// </summary>
        public bool SetOtherKeySettingsDefault()
        {
            DataTable dt = GetDefaultKeys();
            RetailGlobal.Bll.SetOtherFuncKeyDefault(dt);
            return true;
        }

        private DataTable GetDefaultKeys()
        {
            // Visible defaults are numbered first and hidden ones continue the count. With 40
            // visible names, the six hidden names get row_no 40 to 45.
            List<string> lstShow = GetDefaultList(true);
            List<string> lstHide = GetDefaultList(false);

            DataTable dt = new DataTable();
            dt.Columns.Add("row_no");
            dt.Columns.Add("fun_name");
            dt.Columns.Add("is_show");

            int num = 0;
            foreach (string str in lstShow)
            {
                DataRow dr = dt.NewRow();
                dr["row_no"] = num;
                dr["fun_name"] = str;
                dr["is_show"] = "1";
                dt.Rows.Add(dr);
                num++;
            }
            foreach (string str in lstHide)
            {
                DataRow dr = dt.NewRow();
                dr["row_no"] = num;
                dr["fun_name"] = str;
                dr["is_show"] = "0";
                dt.Rows.Add(dr);
                num++;
            }
            return dt;
        }


        /// <summary>
        /// Returns the default visible function names when isShow is true, and a fixed list of six
        /// hidden names otherwise. The visible list depends on server and local parameters read at
        /// call time.
        /// </summary>
        private List<string> GetDefaultList(bool isShow)
        {
            List<string> list = new List<string>();
            if (isShow)
            {
                list.Add("项目储值");
                list.Add("批次修改");
                list.Add("要货单");
                list.Add("缴款单");
                list.Add("商品领取");
                list.Add("领用券");
                list.Add("折扣券");
                list.Add("赠品领取");
                list.Add("套餐换项");
                list.Add("助记码");
                list.Add("赠送");
                list.Add("换货");
                list.Add("退货");
                list.Add("寄存");
                list.Add("取货");
                list.Add("蛋糕订货");
                list.Add("非交易");
                list.Add("订金管理");
                list.Add("电子秤");
                list.Add("微订单");
                list.Add("扫码购订单");
                list.Add("线上积分订单");
                list.Add("数据下载");
                list.Add("一键登录");
                list.Add("开钱箱");
                list.Add("挂单");
                // The union-pay key is added only when both the server parameter and the local
                // IsUseUnionPay flag are "1".
                if (RetailGlobal.Bll.GetSysParm("union_pay") == "1")
                {
                    if (Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1")
                    {
                        list.Add("银联卡");
                    }
                }
                list.Add("网络切换");
                list.Add("辅助功能");
                list.Add("充值");
                list.Add("蛋糕取货");
                list.Add("挂账回款");
                if (KzMemberFactory.EnableNewPayKeZhi)
                {
                    list.Add("客至管理");
                }

                // Refreshes the global RetailGlobal.IsCustSend flag from the sale parameters as a
                // side effect, then adds the delivery key only when it is "1".
                RetailGlobal.IsCustSend = Gfunc.GetDicValue(RetailGlobal.SaleParm, "cust_send", "0") == "1";
                if (RetailGlobal.IsCustSend)
                {
                    list.Add("外送");
                }
                list.Add("领购券");
                list.Add("交易查询");
                list.Add("商品促销查询");
                // The three card-related keys are offered only when TradeVersions, after trimming,
                // is exactly "M".
                if (RetailGlobal.Bll.GetSysParm("TradeVersions").Trim() == "M")
                {
                    list.Add("发卡");
                    list.Add("换卡");
                    list.Add("会员余额");
                }
                list.Add("会员交易");
                list.Add("更多");

                #region 如果功能键盘默认有相关功能的，则不再作为更多项
                DataTable dtDiy = RetailGlobal.Bll.GetFuncKeysDiyDt();
                // When custom function keys exist, seven basic keys are added. Then every name
                // that already appears on the function keyboard, with spaces removed, is dropped.
                // For example, a func_name of "会 员" removes "会员". List.Remove drops only the first
                // match and ignores names not in the list.
                if (dtDiy.Rows.Count > 0)
                {
                    list.Add("数量");
                    list.Add("删除");
                    list.Add("单价");
                    list.Add("折扣");
                    list.Add("会员");
                    list.Add("营业员");
                    list.Add("做法");
                    for (int i = 0; i < dtDiy.Rows.Count; i++)
                    {
                        list.Remove(SIString.TryStr(dtDiy.Rows[i]["func_name"].ToString().Replace(" ", "")));
                    }
                }
                #endregion
            }
            else
            {
                list.Add("外卖单");
                list.Add("券包销售");
                list.Add("预售单");
                list.Add("恢复商品售价");
                list.Add("取重");
                list.Add("商品备注");
            }
            return list;
        }

        /// <summary>
        /// Reads only checkboxes that are direct children of each tab page, in tab and control
        /// order. Each caption becomes fun_name, so captions are the key GetOtherKeySettings
        /// matches on later.
        /// </summary>
        public DataTable GetOtherFuncDt()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("row_no");
            dt.Columns.Add("fun_name");
            dt.Columns.Add("is_show");

            int iRow = 0;
            foreach (TabPage tp in tabControlNav1.TabPages)
            {
                foreach (Control c in tp.Controls)
                {
                    if (c is CheckBox)
                    {
                        DataRow drNew = dt.NewRow();
                        drNew["row_no"] = iRow;
                        drNew["fun_name"] = c.Text;
                        drNew["is_show"] = (((CheckBox)c).Checked ? "1" : "0");
                        dt.Rows.Add(drNew);
                        iRow++;
                    }
                }
            }
            return dt;
        }

        public void GetOtherKeySettings()
        {
            // Checkboxes with no matching row keep their current state.
            DataTable dt = GetSaleKeys();
            try
            {
                foreach (TabPage tp in tabControlNav1.TabPages)
                {
                    foreach (Control c in tp.Controls)
                    {
                        if (c is CheckBox)
                        {
                            // An exact name match is preferred; otherwise the saved names are
                            // matched by prefix with LIKE, and single quotes are doubled so a quote
                            // in the caption cannot break the filter. If several rows match, the
                            // first one decides the box.
                            DataRow[] drs = dt.Select("fun_name = '" + c.Text.Replace("'", "''") + "'");
                            if (drs.Length == 0)
                                drs = dt.Select("fun_name like '" + c.Text.Replace("'", "''") + "%'");
                            if (drs.Length > 0)
                            {
                                // Only the exact string "1" checks the box; any other value
                                // unchecks it.
                                bool isChecked = drs[0]["is_show"].ToString() == "1" ? true : false;
                                ((CheckBox)c).Checked = isChecked;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error stops the loop, so boxes already updated keep their new state and the
                // rest keep their old one.
                System.Windows.Forms.MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        #endregion
    }
}
