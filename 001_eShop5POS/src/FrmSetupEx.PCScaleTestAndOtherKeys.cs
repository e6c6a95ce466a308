/*
 * Runs the setup form's hardware and option handlers: one-click tests of the chosen scale/printer
 * model, the scale model list, and check boxes that enable their settings buttons. Face
 * recognition, OSD and the JSF feature each have an Init method that loads a "1"/"0" flag from
 * RetailGlobal.InitFile into a check box, and a Save method that writes it back. Function-key
 * visibility moves between check boxes on the tab pages of tabControlNav1 and DataTables with
 * row_no, fun_name and is_show columns. GetOtherKeySettings loads the tables into the boxes,
 * GetOtherFuncDt and SetOtherKeySettings read them back, and GetDefaultKeys builds the default
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using EVMETOR.ESHOP5.Kezhi;
using SIString = eShop5POS.SIString;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        /// <summary>
        /// Runs one device test for the given model id and test name, and shows a single success or
        /// failure message. Each branch sets iResult, and only the value 240 counts as success. Any
        /// other value, including the starting 0, reports failure. Unknown test names and models
        /// with no branch leave iResult at 0, so they also report failure.
        /// </summary>
        private void TestPcSet(string pcTypeId, string testTypeName)
        {
            // pcTypeId must be a numeric string, because int.Parse runs before the try and a bad
            // id throws to the caller. A number that matches no enum member falls to the default
            // branch.
            PCScalesTypeEnum pcType = (PCScalesTypeEnum)(int.Parse(pcTypeId));

            // Stays 0 unless a branch sets it, so any path that sets nothing ends in the failure
            // message.
            int iResult = 0;
            try
            {
                switch (pcType)
                {
                    case PCScalesTypeEnum.TLDISMART:
                        if (testTypeName == "PrintTest")
                        {
                            TLDISMART.OpenPrinter_stdcall();
                            TLDISMART.PrintText_stdcall(new StringBuilder("测试托利多打印成功!"), 24);
                            // With the FreshWay box checked, six blank lines are queued and
                            // BeginPrint is called twice. Only the first call's return value
                            // decides the result.
                            if (cbbIsFreshWay.Checked)
                            {
                                TLDISMART.PrintText_stdcall(new StringBuilder("  \n  \n  \n  \n  \n  \n"), 24);
                                iResult = TLDISMART.BeginPrint_stdcall();
                                TLDISMART.BeginPrint_stdcall();
                            }
                            else
                            {
                                iResult = TLDISMART.BeginPrint_stdcall();
                            }
                            // The printer is closed after every print test on this path, so each
                            // test starts from an opened printer.
                            TLDISMART.ClosePrinterEx_stdcall();
                        }
                        else if (testTypeName == "DispTest")
                        {
                            iResult = TLDISMART.ShowDisplayText_stdcall(1, 1, 24, new StringBuilder("Test Display Success!"));
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            // The read fills a fresh 32-byte buffer that is thrown away; only the
                            // return code is judged.
                            iResult = TLDISMART.read_standard_stdcall(new byte[32]);
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                            iResult = TLDISMART.OpenCashDrawerEx_stdcall();
                        }
                        break;
                    case PCScalesTypeEnum.DIGI5800:
                        if (testTypeName == "PrintTest")
                        {
                            DIGI5800.OpenPrinter();
                            iResult = DIGI5800.PrintText("测试寺冈打印!", 24);
                            DIGI5800.ClosePrinterEx();
                        }
                        else if (testTypeName == "DispTest")
                        {
                            String testStr = "测试寺冈客显!";
                            iResult = DIGI5800.ShowDisplayText(1, 1, 24, testStr);
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            // This model reads into a 50-byte buffer, and again only the return
                            // code matters.
                            byte[] buffer = new byte[50];
                            iResult = DIGI5800.read_standard(buffer);
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                            iResult = DIGI5800.OpenCashDrawerEx();
                        }
                        break;
                    case PCScalesTypeEnum.ACS_L:
                        // This model has no print or cash-drawer action, so those tests leave
                        // iResult at 0 and report failure.
                        if (testTypeName == "PrintTest")
                        {
                        }
                        else if (testTypeName == "DispTest")
                        {
                            string outStr = string.Empty;
                            // The display test sends four fixed decimal values rather than text;
                            // success again depends on the return code being 240.
                            iResult = ACS_L.DisplayText(0.354m, -6.546m, 5.24m, -34.30m, ref outStr);
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            string outStr = string.Empty;
                            iResult = ACS_L.GetDataInfo("10", ref outStr);
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                        }
                        break;
                    case PCScalesTypeEnum.BizerXC100:
                        if (testTypeName == "PrintTest")
                        {
                            // Init is called only when the printer is not yet initialised. Success
                            // is judged by IsInit afterwards, so nothing is printed; a printer
                            // that was already initialised passes at once.
                            if (!BizerXC100Printer.IsInit)
                            {
                                BizerXC100Printer.Init();
                            }
                            if (BizerXC100Printer.IsInit)
                            {
                                iResult = 240;
                            }
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            if (!BizerXC100Scale.IsInit)
                            {
                                BizerXC100Scale.Init();
                            }
                            if (BizerXC100Scale.IsInit)
                            {
                                iResult = 240;
                            }
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                            // The drawer call returns no code, so reaching the next line without
                            // an exception counts as success.
                            BizerXC100CashDrawer.Open();
                            iResult = 240;
                        }
                        break;
                    case PCScalesTypeEnum.BizerKH800:
                        if (testTypeName == "PrintTest")
                        {
                            // Works the same way as the XC100 printer: success means IsInit is
                            // true after an optional Init.
                            if (!BizerKH800Printer.IsInit)
                            {
                                BizerKH800Printer.Init();
                            }
                            if (BizerKH800Printer.IsInit)
                            {
                                iResult = 240;
                            }
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            if (!BizerKH800Scale.IsInit)
                            {
                                BizerKH800Scale.Init();
                            }
                            if (BizerKH800Scale.IsInit)
                            {
                                iResult = 240;
                            }
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                            BizerKH800CashDrawer.Open();
                            iResult = 240;
                        }
                        break;
                    case PCScalesTypeEnum.ZKYT:
                        if (testTypeName == "PrintTest")
                        {
                            // The print result is not checked, so the test passes whenever
                            // PrintText and BeginPrint return without throwing.
                            ZKYT.PrintText(new StringBuilder("测试中科英泰ACS-S363打印"), 24);
                            ZKYT.BeginPrint();
                            iResult = 240;
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            iResult = ZKYT.read_standard(new byte[32]);
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                            iResult = ZKYT.OpenCashDrawerEx();
                        }
                        break;
                    case PCScalesTypeEnum.ZKYT_ACS_S313:
                        if (testTypeName == "PrintTest")
                        {
                            // The printer port is opened with fixed arguments for each print, then
                            // closed again, and success is set without checking the calls.
                            ZKYT_ACS_S313.OpenSComm(5, "38400");
                            ZKYT_ACS_S313.PrnCnEn("测试中科英泰ACS-S313打印", 32);
                            ZKYT_ACS_S313.CloseSComm();
                            iResult = 240;
                        }
                        else if (testTypeName == "ScaleTest")
                        {
                            // The scale's AD port is opened with fixed arguments, and the read's
                            // return code decides the result.
                            ZKYT_ACS_S313.OpenADCom(2, 9600);
                            iResult = ZKYT_ACS_S313.read_standard(new byte[32]);
                        }
                        else if (testTypeName == "CashBoxTest")
                        {
                            // The cash drawer is driven through the printer port, which is opened
                            // and closed around the call, like the print test.
                            ZKYT_ACS_S313.OpenSComm(5, "38400");
                            ZKYT_ACS_S313.PrnOpenDrawer();
                            ZKYT_ACS_S313.CloseSComm();
                            iResult = 240;
                        }
                        break;
                    case PCScalesTypeEnum.MS1300:
                    case PCScalesTypeEnum.MS1500:
                        // Only the scale test is handled for these two models. Print, display and
                        // cash-drawer tests report failure.
                        if (testTypeName == "ScaleTest")
                        {
                            int intType = 0;
                            if (pcType == PCScalesTypeEnum.MS1300)
                            {
                                intType = 2;
                            }
                            else if (pcType == PCScalesTypeEnum.MS1500)
                            {
                                intType = 1;
                            }
                            // The port number comes from the port combo box: "COM3" gives 3, minus
                            // 1 gives 2. The baud rate is parsed from its combo box, and intType
                            // is 2 for MS1300 and 1 for MS1500.
                            MsScale.OpenDeviceEx(intType, SIString.TryInt(combPort.Text.ToUpper().Replace("COM", "")) - 1, SIString.TryInt(combBaudrate.Text));
                            double weight = 0;
                            int status = 0;
                            // A ReadWeight return of 0 is turned into the shared success value
                            // 240. The weight and status it reads are not used.
                            if (MsScale.ReadWeight(ref weight, ref status) == 0)
                            {
                                iResult = 240;
                            }
                        }
                        break;
                    // These models and NONE run no test, so the message that follows is always
                    // "failure".
                    case PCScalesTypeEnum.DIBALCS1100:
                        break;
                    case PCScalesTypeEnum.XK3190_A15:
                        break;
                    case PCScalesTypeEnum.COMMON:
                        break;
                    case PCScalesTypeEnum.TCS_15:
                        break;
                    case PCScalesTypeEnum.NONE:
                        break;
                    default:
                        break;
                }

                // A single message covers all branches; the application title is used as the
                // caption.
                if (iResult != 240)
                {
                    MessageBox.Show("测试失败!", RetailGlobal.AppTitle);
                }
                else
                {
                    MessageBox.Show("测试成功!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("测试失败!" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Builds the list of scale models as a two-column table. type_id holds the numeric id as a
        /// string and type_name holds the display name. Rows are added in display order, not id
        /// order: 99 (NONE) first, then 1, 10, 2, 3, 4, 5, 6, 13, 7, 8, 9.
        /// </summary>
        private DataTable getPCData()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("type_id");
            dt.Columns.Add("type_name");
            DataRow dr1 = dt.NewRow();
            dr1["type_id"] = "99";//type id
            dr1["type_name"] = "NONE";
            dt.Rows.Add(dr1);
            DataRow dr2 = dt.NewRow();
            dr2["type_id"] = "1";//type id
            dr2["type_name"] = "托利多ISMART/FreshWay";
            dt.Rows.Add(dr2);

            DataRow dr3 = dt.NewRow();
            dr3["type_id"] = "10";//type id
            dr3["type_name"] = "中科英泰ACS-S313";
            dt.Rows.Add(dr3);

            DataRow dr4 = dt.NewRow();
            dr4["type_id"] = "2";//type id
            dr4["type_name"] = "寺冈RM-5800/RM-5801";
            dt.Rows.Add(dr4);

            DataRow dr5 = dt.NewRow();
            dr5["type_id"] = "3";//type id
            dr5["type_name"] = "太航ACS-L";
            dt.Rows.Add(dr5);

            DataRow dr6 = dt.NewRow();
            dr6["type_id"] = "4";//type id
            dr6["type_name"] = "迪宝CS1100";
            dt.Rows.Add(dr6);

            DataRow dr7 = dt.NewRow();
            dr7["type_id"] = "5";//type id
            dr7["type_name"] = "维肯XK3190-A15";
            dt.Rows.Add(dr7);

            DataRow dr8 = dt.NewRow();
            dr8["type_id"] = "6";//type id
            dr8["type_name"] = "碧彩XC100";
            dt.Rows.Add(dr8);

            DataRow dr_9 = dt.NewRow();
            dr_9["type_id"] = "13";//type id
            dr_9["type_name"] = "碧彩KH800";
            dt.Rows.Add(dr_9);

            DataRow dr9 = dt.NewRow();
            dr9["type_id"] = "7";//type id
            dr9["type_name"] = "好事特";
            dt.Rows.Add(dr9);


            DataRow dr10 = dt.NewRow();
            dr10["type_id"] = "8";//type id
            dr10["type_name"] = "建宇TCS-15系列";
            dt.Rows.Add(dr10);

            DataRow dr11 = dt.NewRow();
            dr11["type_id"] = "9";//type id
            dr11["type_name"] = "中科英泰ACS-S363";
            dt.Rows.Add(dr11);

            return dt;
        }

        /// <summary>
        /// Either the model list or the scale-setup button is visible, never both: checking the
        /// weight option shows the list and hides the button.
        /// </summary>
        private void radeWeight_CheckedChanged(object sender, EventArgs e)
        {
            lstPCSet.Visible = radeWeight.Checked;
            btnSetPCScale.Visible = !radeWeight.Checked;
        }

        /// <summary>
        /// The display edit button is disabled for exactly one display name and enabled for all
        /// others; the match is an exact, case-sensitive string compare.
        /// </summary>
        private void combDisplayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (combDisplayer.Text.Equals("中科英泰WIN3000(CD110)"))
            {
                btnDisplayerEdit.Enabled = false;
            }
            else
            {
                btnDisplayerEdit.Enabled = true;
            }
        }
        
        /// <summary>
        /// After the user confirms, downloads the function-key and PLU-key tables for a fixed
        /// profile name from the server and stores them locally.
        /// </summary>
        private void btnDownKey_Click(object sender, EventArgs e)
        {
            // Answering No cancels the download before any server call.
            if (MessageBox.Show("获取将覆盖本地功能快捷，确定要从服务器获取设置吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            try
            {
                DataTable dt = RetailGlobal.ServerBll.GetPosFuncKey("系统默认");
                // A table is stored only if it is non-null and has rows, so an empty server answer
                // leaves the local keys of that kind unchanged.
                if (dt != null && dt.Rows.Count > 0)
                {
                    RetailGlobal.Bll.SetFuncKeys(dt);
                }
                DataTable dt2 = RetailGlobal.ServerBll.GetPosPluKey("系统默认");
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    RetailGlobal.Bll.SetPluKeys(dt2);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("服务获取数据出错：" + ex.Message, RetailGlobal.AppTitle);
                return;
            }

            // Both reload calls run even when both server tables were empty, and the success
            // message is shown in that case too.
            GetCustomKeySettings();
            GetPluKeysSettings();

            MessageBox.Show("获取功能快捷设置信息成功！", RetailGlobal.AppTitle);
        }
        /// <summary>
        /// 传统外观自定义配色
        /// </summary>
        private void rdColorDiy_Click(object sender, EventArgs e)
        {
            //选择颜色
            ColorDialog cd = new ColorDialog();
            // Opens the colour dialog fully expanded so the custom-colour area is visible at once.
            cd.AllowFullOpen = true;
            cd.FullOpen = true;
            string value = Gfunc.GetLocalSysParam("pos", "pos_color_diy", "", RetailGlobal.InitFile);
            // The colour is stored as "R,G,B", for example "12,200,34". Only a value with exactly
            // three parts sets the preview and the dialog's starting colour.
            string[] values = value.Split(',');
            //赋初始颜色
            if (values.Length == 3)
            {
                int r = SIString.TryInt(values[0]);
                int g = SIString.TryInt(values[1]);
                int b = SIString.TryInt(values[2]);
                // Color.FromArgb throws ArgumentException if any part is outside 0–255, and
                // nothing in this method catches it.
                pbdiycolor.BackColor = Color.FromArgb(r, g, b);
                cd.Color = Color.FromArgb(r, g, b);
            }
            DialogResult dr = cd.ShowDialog();
            // Only OK saves anything. Cancel leaves both the preview and the stored value as they
            // were.
            if (dr == DialogResult.OK)
            {
                Color color = cd.Color;
                pbdiycolor.BackColor = color;
                // Alpha is dropped, so the saved string always has exactly three numbers in the
                // format read above.
                String color_value = color.R.ToString() + "," + color.G.ToString() + "," + color.B.ToString();
                Gfunc.SetLocalSysParam("pos", "pos_color_diy", color_value, RetailGlobal.InitFile);
            }

        }

        /// <summary>
        /// The TTS speed control is usable only while TTS is switched on.
        /// </summary>
        private void IsTTS_CheckedChanged(object sender, EventArgs e)
        {
            if (IsTTS.Checked)
                TTSSpeed.Enabled = true;
            else
                TTSSpeed.Enabled = false;
        }

        /// <summary>
        /// One-key login and the explorer address option are mutually exclusive. Checking this box
        /// clears the other box and empties and disables the address text. Unchecking the other box
        /// runs its handler, but that handler acts only on Checked, so the two handlers do not
        /// loop.
        /// </summary>
        private void chk_xpOneKeyLogin_CheckedChanged(object sender, EventArgs e)
        {
            var chk = sender as CheckBox;
            if (chk.Checked)
            {
                this.ckExplorerAddr.Checked = false;
                this.lblExplorerAddr.Text = string.Empty;
                this.lblExplorerAddr.Enabled = false;
            }
        }

        /// <summary>
        /// Checking the address option turns one-key login off and enables an emptied address box.
        /// Unchecking it does nothing, so the address box stays enabled.
        /// </summary>
        private void ckExplorerAddr_CheckedChanged(object sender, EventArgs e)
        {
            var chk = sender as CheckBox;
            if (chk.Checked)
            {
                this.chk_xpOneKeyLogin.Checked = false;
                this.lblExplorerAddr.Text = string.Empty;
                this.lblExplorerAddr.Enabled = true;
            }
        }

        /// <summary>
        /// Loads the face-recognition flag. Only a stored "1" checks the box, and a missing key
        /// defaults to "0". The settings button follows the box.
        /// </summary>
        public void InitFaceRecognition()
        {
            chkUseFace.Checked = Gfunc.GetLocalSysParam("pos", "is_UseFace", "0", RetailGlobal.InitFile) == "1";
            if (this.chkUseFace.Checked)
            {
                this.btnFaceSet.Enabled = true;
            }
            else
            {
                this.btnFaceSet.Enabled = false;
            }
        }
        /// <summary>
        /// Writes the check box as "1" or "0", always returns true, and does not validate or start
        /// anything.
        /// </summary>
        public bool SaveFaceRecognition()
        {
            Gfunc.SetLocalSysParam("pos", "is_UseFace", this.chkUseFace.Checked ? "1":"0", RetailGlobal.InitFile);
            return true;
        }

        private void chkUseFace_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkUseFace.Checked)
            {
                this.btnFaceSet.Enabled = true;
            }
            else
            {
                this.btnFaceSet.Enabled = false;
            }
        }

        private void btnFaceSet_Click(object sender, EventArgs e)
        {
            // Passes the form's position and size so the settings window can be placed relative to
            // this form.
            FaceRecognition.FaceMarager.OpenSetting(new FaceRecognition.Model.ParentCtrlInfo() {Locatoion=this.Location,Size=this.Size});
        }

        private void chkOSDused_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkOSDused.Checked)
            {
                this.btnOsdSet.Enabled = true;
            }
            else
            {
                this.btnOsdSet.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the OSD settings as a modal dialog, so the setup form waits until it closes.
        /// </summary>
        private void btnOsdSet_Click(object sender, EventArgs e)
        {
            FrmOSD osdFrm = new FrmOSD();
            osdFrm.ShowDialog();
        }

        /// <summary>
        /// Loads the OSD flag the same way as the face flag: only "1" checks the box, and the
        /// settings button follows it.
        /// </summary>
        public void InitOsdSet()
        {
            chkOSDused.Checked = Gfunc.GetLocalSysParam("pos", "pos_OSD_used", "0", RetailGlobal.InitFile) == "1";
            if (this.chkOSDused.Checked)
            {
                this.btnOsdSet.Enabled = true;
            }
            else
            {
                this.btnOsdSet.Enabled = false;
            }
        }
        /// <summary>
        /// Saves the flag first and then rebuilds the OSD parameters. If that fails, the saved flag
        /// is kept, RetailGlobal.DevOSDWriter is cleared and false is returned.
        /// </summary>
        public bool SaveOsdSet()
        {
            Gfunc.SetLocalSysParam("pos", "pos_OSD_used", this.chkOSDused.Checked ? "1" : "0", RetailGlobal.InitFile);
            try
            {
                //创建OSD实例
                Device.OSDFunction.InitOSDParameters();
            }
            catch (Exception)
            {
                RetailGlobal.DevOSDWriter = null;
                return false;
            }
            return true;
        }

        private void btnJSFSetting_Click(object sender, EventArgs e)
        {
            FaceRecognition.FaceManagerBase.OpenSetting();
        }

        /// <summary>
        /// Loads the JSF flag: only a stored "1" checks the box, and the settings button follows
        /// it.
        /// </summary>
        public void InitJSFSet()
        {
            ckbOpenJSF.Checked = Gfunc.GetLocalSysParam("pos", "pos_open_jsf", "0", RetailGlobal.InitFile) == "1";
            if (this.ckbOpenJSF.Checked)
            {
                this.btnJSFSetting.Enabled = true;
            }
            else
            {
                this.btnJSFSetting.Enabled = false;
            }
        }
        /// <summary>
        /// Saves the JSF flag. Enabling is refused when a device type other than the default is set
        /// and no sub app id is configured.
        /// </summary>
        public bool SaveJSFSet()
        {
            string jsfType = Gfunc.GetLocalSysParam("pos", "pos_jsf_DeviceType", "AliDragonfly", RetailGlobal.InitFile);
            // A missing device-type key reads as "AliDragonfly" and passes this check. All four
            // conditions must hold to block the save, so unchecking always saves.
            if (!string.IsNullOrEmpty(jsfType) && jsfType != "AliDragonfly" && 
                string.IsNullOrEmpty(RetailGlobal.WSubAppID) && this.ckbOpenJSF.Checked)
            {
                // When blocked, the box is cleared and "0" is stored before the message, so the
                // stored and displayed states match and the method returns false.
                this.ckbOpenJSF.Checked = false;
                Gfunc.SetLocalSysParam("pos", "pos_open_jsf", "0", RetailGlobal.InitFile);
                MessageBox.Show("请在产品总部移动支付设置中填写【子公众号（小程序）】才可启用慧眼识人", RetailGlobal.AppTitle);
                return false;
            }
            Gfunc.SetLocalSysParam("pos", "pos_open_jsf", this.ckbOpenJSF.Checked ? "1" : "0", RetailGlobal.InitFile);
            return true;
        }
        /// <summary>
        /// 保存当前控件已选到本地
        /// </summary>
        /// <returns></returns>
        public bool SetOtherKeySettings()
        {
            // The current check-box states on the tab pages become the stored table, one row per
            // check box.
            DataTable dtShow = this.GetOtherFuncDt();
            RetailGlobal.Bll.SetOtherFuncKey(dtShow);
            return true;
        }
        /// <summary>
        /// 设置为默认
        /// </summary>
        /// <returns></returns>
        public bool SetOtherKeySettingsDefault()
        {
            // Replaces the stored table with the default list built below, regardless of the
            // current check boxes.
            DataTable dtDefault = this.GetDefaultKeys();
            RetailGlobal.Bll.SetOtherFuncKeyDefault(dtDefault);
            return true;
        }

        /// <summary>
        /// Builds the default visibility table: all shown entries come first with is_show "1", then
        /// the hidden ones with "0". row_no runs on across both lists, so if 40 names are shown,
        /// the hidden ones get 40 to 45.
        /// </summary>
        private DataTable GetDefaultKeys()
        {
            List<string> showList = GetDefaultList(true);
            List<string> noList = GetDefaultList(false);
            DataTable dtDefault = new DataTable();
            dtDefault.Columns.Add("row_no");
            dtDefault.Columns.Add("fun_name");
            dtDefault.Columns.Add("is_show");
            int row_no = 0;
            foreach (var fun_name in showList)
            {
                DataRow row = dtDefault.NewRow();
                row["row_no"] = row_no;
                row["fun_name"] = fun_name;
                row["is_show"] = "1";
                dtDefault.Rows.Add(row);
                row_no++;
            }
            foreach (var fun_name in noList)
            {
                DataRow row = dtDefault.NewRow();
                row["row_no"] = row_no;
                row["fun_name"] = fun_name;
                row["is_show"] = "0";
                dtDefault.Rows.Add(row);
                row_no++;
            }
            return dtDefault;
        }

        /// <summary>
        /// Returns the default names that are shown (isShow true) or hidden (false). The shown list
        /// depends on system and sales parameters, and building it also sets
        /// RetailGlobal.IsCustSend.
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
                // The union-pay key is added only when the server parameter and the local setting
                // are both "1".
                if (RetailGlobal.Bll.GetSysParm("union_pay") == "1" && Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1")
                    list.Add("银联卡");
                list.Add("网络切换");
                list.Add("辅助功能");
                list.Add("充值");
                list.Add("蛋糕取货");
                list.Add("挂账回款");
                if (KzMemberFactory.EnableNewPayKeZhi)
                    list.Add("客至管理");
                // Writes the global IsCustSend flag as a side effect, so building defaults also
                // refreshes that flag from the sales parameters.
                RetailGlobal.IsCustSend = Gfunc.GetDicValue(RetailGlobal.SaleParm, "cust_send", "0") == "1";
                if (RetailGlobal.IsCustSend)
                    list.Add("外送");
                list.Add("领购券");
                list.Add("交易查询");
                list.Add("商品促销查询");
                // These three member-card keys are added only when the TradeVersions parameter,
                // after trimming, is "M".
                if (RetailGlobal.Bll.GetSysParm("TradeVersions").Trim() == "M")
                {
                    //发卡、换卡、会员余额
                    list.Add("发卡");
                    list.Add("换卡");
                    list.Add("会员余额");
                }
                list.Add("会员交易");
                list.Add("更多");

                DataTable dt = RetailGlobal.Bll.GetFuncKeysDiyDt();
                // If any custom function keys exist, seven basic keys join the list. Each custom
                // key's name, with spaces removed, is then taken out of the list. List.Remove
                // removes only the first match and ignores names that are not present, and it can
                // also remove keys added earlier than these seven.
                if (dt.Rows.Count > 0)
                {
                    list.Add("数量");
                    list.Add("删除");
                    list.Add("单价");
                    list.Add("折扣");
                    list.Add("会员");
                    list.Add("营业员");
                    list.Add("做法");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        list.Remove(SIString.TryStr(dt.Rows[i]["func_name"].ToString().Replace(" ", "")));
                    }
                }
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
        /// Reads the check boxes that sit directly on each tab page, in tab order and then control
        /// order. Each box gives one row: its text as fun_name and "1" or "0" for its state. Boxes
        /// nested inside other containers are not visited.
        /// </summary>
        public DataTable GetOtherFuncDt()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("row_no");
            dt.Columns.Add("fun_name");
            dt.Columns.Add("is_show");
            int row_no = 0;
            foreach (TabPage tabPage in this.tabControlNav1.TabPages)
            {
                foreach (Control ctrl in tabPage.Controls)
                {
                    if (ctrl is CheckBox)
                    {
                        DataRow row = dt.NewRow();
                        row["row_no"] = row_no;
                        row["fun_name"] = ctrl.Text;
                        row["is_show"] = (ctrl as CheckBox).Checked ? "1" : "0";
                        dt.Rows.Add(row);
                        row_no++;
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// 从本地加载信息到控件上显示
        /// </summary>
        public void GetOtherKeySettings()
        {
            // The saved table is read once and then matched against every check box on every tab
            // page.
            DataTable dtOtherKeys = this.GetSaleKeys();
            try
            {
                foreach (TabPage tabPage in this.tabControlNav1.TabPages)
                {
                    foreach (Control ctrl in tabPage.Controls)
                    {
                        if (ctrl is CheckBox)
                        {
                            // An exact name match is preferred; otherwise a prefix LIKE with
                            // quotes doubled is used and the first matching row wins. Checkboxes
                            // with no match keep their current state.
                            DataRow[] drs = dtOtherKeys.Select("fun_name = '" + ctrl.Text.Replace("'", "''") + "'");
                            if (drs.Length == 0)
                                drs = dtOtherKeys.Select("fun_name like '" + ctrl.Text.Replace("'", "''") + "%'");
                            if (drs.Length > 0) 
                            {
                                // Only the first matching row is used; is_show "1" checks the box,
                                // and any other value clears it.
                                bool isShow = drs[0]["is_show"].ToString() == "1";
                                (ctrl as CheckBox).Checked = isShow;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On an error the message is shown and the loop stops. Boxes set before the error
                // keep their new state, and the rest keep their old state.
                MessageBox.Show(e.Message, RetailGlobal.AppTitle);
            }
        }
    }
}
