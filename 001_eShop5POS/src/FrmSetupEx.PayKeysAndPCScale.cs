/*
 * Configures two groups of settings on the POS setup form: the captions and stored function IDs of
 * four customizable payment buttons, and the pricing-scale type together with the printer,
 * customer-display, weighing and cash-drawer options it locks or unlocks. Payment buttons are
 * loaded by Getdiypaykeysetting, edited one at a time through buttonForPosForPay_Click, and
 * written back by setDiyPaykeySettings; each button's Tag carries the function ID between these
 * steps, and all three resolve IDs through GetPayKeyFunc or GetKeyFunc. For the scale,
 * InitPCDefalutSaclesType fills and preselects lstPCSet and replays lstPCSet_SelectedIndexChanged
 * so the tabs match the stored type. SavePCScalesType writes the scale type and related flags to
 * the local INI file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using EVMETOR.Balance;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
		//付款方式的显示名
		private bool Getdiypaykeysetting()
        {
            // With the payment option open, four buttons are laid out 132 px apart at x = 13, 145,
            // 277, 409; otherwise the first two are hidden and buttonForPos9 and buttonForPos12
            // move left into slots 13 and 145.
            if (IsPayOpen())
            {
                buttonForPos10.Visible = true;
                buttonForPos11.Visible = true;
                buttonForPos10.Location = new Point(13, 31);
                buttonForPos11.Location = new Point(145, 31);
                buttonForPos9.Location = new Point(277, 31);
                buttonForPos12.Location = new Point(409, 31);
            }
            else
            {
                buttonForPos10.Visible = false;
                buttonForPos11.Visible = false;
                buttonForPos9.Location = new Point(13, 31);
                buttonForPos12.Location = new Point(145, 31);
            }
            // Each row of the custom table maps a flow_id slot to a func_id; with no rows, the
            // four buttons keep fixed default captions and their Tags are left unchanged.
            DataTable dt = RetailGlobal.Bll.GetPayFuncKeysDiyDt();
            if (dt.Rows.Count <= 0)
            {
                buttonForPos10.MyText = "支付宝";
                buttonForPos11.MyText = "微信";
                buttonForPos9.MyText = "银行卡";
                buttonForPos12.MyText = "储值卡";
            }
            else
            {
                // Slots map to buttons as flow_id 9 → buttonForPos10, 10 → buttonForPos11, 11 →
                // buttonForPos9, 12 → buttonForPos12, the same mapping setDiyPaykeySettings uses
                // when saving, so a load–save cycle keeps each button in its slot.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string flowid = "1";
                    string funcid = "zfb";
                    string funcname = "";
                    flowid = SIString.TryStr(dt.Rows[i]["flow_id"]);
                    // func_id is lowercased here, so the later "!crd" and "!wxf" checks match
                    // regardless of the stored case.
                    funcid = SIString.TryStr(dt.Rows[i]["func_id"]).ToLower();
                    // The bank-card and WeChat IDs get fixed Chinese captions instead of the
                    // function's stored name; every other ID takes its caption from GetKeyFunc.
                    if (funcid.ToLower() == "!crd")
                    {
                        funcname = "银行卡";
                    }
                    else if (funcid.ToLower() == "!wxf")
                    {
                        funcname = "微信";
                    }
                    else
                    {
                        funcname = GetKeyFunc(funcid).func_name;
                    }
                    // A flow_id outside 9–12 matches no case, so that row changes no button. When
                    // func_id is empty, the Tag falls back to the slot's default key, such as
                    // "crd" for slot 11.
                    switch (flowid)
                    {
                        case "9":
                            buttonForPos10.MyText = funcname;
                            buttonForPos10.Tag = string.IsNullOrEmpty(funcid) ? "zfb" : funcid;
                            break;
                        case "10":
                            buttonForPos11.MyText = funcname;
                            buttonForPos11.Tag = string.IsNullOrEmpty(funcid) ? "wxf" : funcid;
                            break;
                        case "11":
                            buttonForPos9.MyText = funcname;
                            buttonForPos9.Tag = string.IsNullOrEmpty(funcid) ? "crd" : funcid;
                            break;
                        case "12":
                            buttonForPos12.MyText = funcname;
                            buttonForPos12.Tag = string.IsNullOrEmpty(funcid) ? "sav" : funcid;
                            break;
                    }
                }
            }
            // The result is false on every path, so callers cannot use it to tell whether custom
            // rows were found.
            return false;
        }
		//付款方式的
		private bool setDiyPaykeySettings()
        {
            // Builds one t_rm_function_diy per payment slot from the button Tags, rejects
            // duplicates, and hands the list to SetPayDiyKey. Nothing is saved when a duplicate is
            // found.
            List<t_rm_function_diy> diykeys = new List<t_rm_function_diy>();
            t_rm_function_diy diykey = null;
            // i runs 1..4 and flow_id = i + 8, giving slots "9" to "12"; for example, i = 3 gives
            // flow_id "11", read from buttonForPos9.
            for (int i = 1; i <= 4; i++)
            {
                diykey = new t_rm_function_diy();
                diykey.flow_id = SIString.TryStr(i + 8);
                string keytag = "zfb";
                switch (i)
                {
                    case 1:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(buttonForPos10.Tag).ToLower()) ? "zfb" : SIString.TryStr(buttonForPos10.Tag).ToLower();
                        break;
                    case 2:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(buttonForPos11.Tag).ToLower()) ? "wxf" : SIString.TryStr(buttonForPos11.Tag).ToLower();
                        break;
                    case 3:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(buttonForPos9.Tag).ToLower()) ? "crd" : SIString.TryStr(buttonForPos9.Tag).ToLower();
                        break;
                    case 4:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(buttonForPos12.Tag).ToLower()) ? "sav" : SIString.TryStr(buttonForPos12.Tag).ToLower();
                        break;
                }
                // Normalizes every key to exactly one leading "!": a default "zfb" becomes "!zfb",
                // and a Tag already holding " !crd " becomes "!crd".
                keytag = "!" + keytag.Trim().TrimStart('!');
                diykey.func_id = keytag.Trim();
                // Slots whose key matches no payment function are skipped silently: they are
                // neither checked for duplicates nor saved.
                t_rm_function func = GetPayKeyFunc(keytag);

                if (func != null)
                {
                    diykey.func_name = func.func_name;
                    diykey.pos_key = func.pos_key;

                    // The duplicate search runs before Add, so the second slot holding the same
                    // key triggers the message, and the method returns false before SetPayDiyKey
                    // is called.
                    var tmpfun = diykeys.Find(o => o.func_id == keytag.Trim());
                    if (tmpfun != null)
                    {
                        MessageBox.Show("功能键【" + diykey.func_name + "】设置重复，请重新设置！", RetailGlobal.AppTitle);
                        return false;
                    }
                    diykeys.Add(diykey);
                }
            }

            // Only slots that resolved to a function reach here, so the saved list can hold fewer
            // than four entries.
            RetailGlobal.Bll.SetPayDiyKey(diykeys);
            return true;
        }

        //功能键（key=“key,zfb&&derb”时会查出两个alipay的function，但key只需要取其中一个，因为两个function物理上是相同records）
        private t_rm_function GetPayKeyFunc(string funcName)
        {
            // Returns the first entry in dictionary enumeration order whose trimmed, lowercased
            // func_id equals the lowercased argument; the argument itself is not trimmed, so
            // surrounding spaces in it prevent a match.
            foreach (KeyValuePair<string, t_rm_function> kvp in RetailGlobal.PayFunKeys)
            {
                if (SIString.TryStr(kvp.Value.func_id).Trim().ToLower() == funcName.ToLower())
                {
                    if (kvp.Key.Contains("&&"))
                    {
                        // The synthetic copy has pos_key set to a single space, which
                        // string.IsNullOrEmpty treats as non-empty, so buttonForPosForPay_Click
                        // takes its named-caption branch for such keys.
                        return new t_rm_function() { func_id = funcName, func_name = kvp.Value.func_name, func_udname = kvp.Value.func_udname, pos_key = " " };
                    }
                    return kvp.Value;
                }
            }
            return null;
        }

        private void buttonForPosForPay_Click(object sender, EventArgs e)
        {
            // One handler serves every payment button: the clicked button arrives as sender and
            // only it is updated.
            FrmPayKeyDiy payKeyDiy = new FrmPayKeyDiy();
            DialogResult result = payKeyDiy.ShowDialog();
            if (result == DialogResult.OK)
            {
                // A Cancel result or an empty key leaves the button's caption and Tag as they
                // were.
                string returnKey = payKeyDiy.retrun_key;
                if (!string.IsNullOrEmpty(returnKey))
                {
                    // GetPayKeyFunc is called again for each use rather than once, so every call
                    // repeats the dictionary scan.
                    if (GetPayKeyFunc(returnKey) != null && !string.IsNullOrEmpty(GetPayKeyFunc(returnKey).pos_key))
                    {
                        string funcname = "";
                        // Uses the same fixed captions for bank card and WeChat as
                        // Getdiypaykeysetting, so a button looks the same whether it was just
                        // picked or reloaded from storage.
                        if (returnKey.ToLower() == "!crd")
                        {
                            funcname = "银行卡";
                        }
                        else if (returnKey.ToLower() == "!wxf")
                        {
                            funcname = "微信";
                        }
                        else
                        {
                            funcname = GetPayKeyFunc(returnKey).func_name;
                        }
                        ((ButtonForPos)sender).MyText = funcname;
                        ((ButtonForPos)sender).Tag = (string.IsNullOrEmpty(returnKey) ? "tot" : returnKey);
                    }
                    else
                    {
                        ((ButtonForPos)sender).MyText = GetPayKeyFunc(returnKey) != null ? GetPayKeyFunc(returnKey).func_name : "";
                        ((ButtonForPos)sender).Tag = (string.IsNullOrEmpty(returnKey) ? "tot" : returnKey);
                    }

                }
            }
        }



        /// <summary>
        /// Selecting the API-based scale option opens its protocol settings right away; the radio's
        /// checked state is saved by SavePCScalesType as is_use_PCScaleAPI.
        /// </summary>
        private void radEvmetor_Click(object sender, EventArgs e)
        {
            if (radEvmetor.Checked)
            {
                btnSetPCScale_Click(null, null);
            }
        }

		//弹出计价秤通讯协议设置窗体
        private void btnSetPCScale_Click(object sender, EventArgs e)
        {
            // The factory's SetSettings shows the scale library's own configuration window; this
            // form keeps none of its values.
            EvmetorBalanceFatory fatory = new EvmetorBalanceFatory();
            fatory.SetSettings();
        }

		//初始化打印字体大小
        private void InitPrinterFontSize()
        {
            decimal size = 9;
            // GetLocalSysParam returns "9" when the key is absent. When the stored text is not a
            // number, decimal.TryParse writes 0 into size.
            decimal.TryParse(eShop5POS.Gfunc.GetLocalSysParam("pos", "print_fontsize", "9", RetailGlobal.InitFile), out size);
            this.numFontSize.Value = size;
        }

		//计价秤类型变化处理
        private void lstPCSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returning in design mode keeps the designer from running the INI reads and
            // BalanceFatory calls below.
            if (this.DesignMode)
            {
                return;
            }

            if (lstPCSet.SelectedItem == null)
            {
                return;
            }

            // type_id is a string code; "99" means no pricing scale, and the two switches below
            // key all behavior off this code.
            string sacle_EQ_Type = ((DataRowView)lstPCSet.SelectedItem)["type_id"].ToString().Trim();
            // oldPCSet is never assigned "99" in this method, so choosing 99 right after any other
            // type here always triggers the reset notice in case "99".
            if (sacle_EQ_Type != "99")
            {
                this.oldPCSet = sacle_EQ_Type;
            }
            #region
            //重置控件属性

            foreach (Control c in tpPrinter.Controls)
            {
                c.Enabled = true;
            }
            foreach (Control c in tpDisplayer.Controls)
            {
                c.Enabled = true;
            }
            foreach (Control c in tpWeight.Controls)
            {
                c.Enabled = true;
            }
            foreach (Control c in tpCashBox.Controls)
            {
                c.Enabled = true;
            }
            // Every tab is re-enabled and btnMht hidden first, so the locks from a previously
            // selected type do not carry over; the switches below then disable controls per type.
            btnMht.Visible = false;

            // Type 4 raises the receipt font to at least 16. For example, with 12 stored, choosing
            // type 4 shows 16, and choosing type 1 afterwards reloads 12 from the INI file.
            if (sacle_EQ_Type == "4")
            {
                if (this.numFontSize.Value < 16)
                {
                    this.numFontSize.Value = 16;
                }
            }
            else
            {
                InitPrinterFontSize();
            }
            #endregion
            // Sets defaults per scale type: printer and display names copy the list text,
            // combMachine shows the driver name from BalanceFatory, and some types also fix ports
            // or reload serial settings.
            switch (sacle_EQ_Type)
            {
                case "1":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    combMachine.Text = BalanceFatory.GetBll(BalanceType.TLDISMART).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = true;
                    break;

                case "2":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    combMachine.Text = BalanceFatory.GetBll(BalanceType.DIGI5800).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = true;
                    chkDS982.Enabled = true;
                    btnMht.Visible = true;
                    cbbIsFreshWay.Visible = false;
                    break;

                case "3":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    combMachine.Text = BalanceFatory.GetBll(BalanceType.ACS_L).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    break;

                case "4":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    combMachine.Text = BalanceFatory.GetBll(BalanceType.DIBALCS1100).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    break;

                case "5":
                case "8":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    // Types 5 and 8 share one block and differ only in the balance driver, chosen
                    // by the ternary.
                    combMachine.Text = BalanceFatory.GetBll((sacle_EQ_Type == "5") ? BalanceType.SSCC : BalanceType.SSCC_NEW).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    // Serial settings come from the PricingScale section, with defaults COM3, 9600
                    // baud, parity N, 8 data bits, 1 stop bit and a 1024 buffer when a key is
                    // missing.
                    combPort.Text = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "com_port", "COM3", RetailGlobal.InitFile);
                    combBaudrate.Text = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "comb_baudrate", "9600", RetailGlobal.InitFile);
                    combCheck.Text = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "comb_check", "N", RetailGlobal.InitFile);
                    combDatabit.Text = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "com_databit", "8", RetailGlobal.InitFile);
                    combStopbit.Text = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "comb_stopbit", "1", RetailGlobal.InitFile);
                    combBuf.Text = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "scale_buf", "1024", RetailGlobal.InitFile);
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    break;

                case "6":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    combMachine.Text = BalanceFatory.GetBll(BalanceType.BizerXC100).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    chkWinPriner.Checked = false;
                    btnMht.Visible = true;
                    cbbIsFreshWay.Visible = false;
                    break;

                case "9":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    // Types 9 and 10 set fixed ports instead of reading the INI file, and clear
                    // the display with "NONE".
                    combPrintPort.Text = "COM4";
                    combDisplayer.Text = "NONE";
                    combPort.Text = "COM3";
                    combMachine.Text = BalanceFatory.GetBll(BalanceType.ZKYT).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    btnMht.Visible = false;
                    cbbIsFreshWay.Visible = false;
                    break;

                case "10":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = "NONE";
                    combPrintPort.Text = "COM5";
                    combPort.Text = "COM2";
                    combMachine.Text = BalanceFatory.GetBll(BalanceType.ZKYT_ACS_S313).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    btnMht.Visible = false;
                    cbbIsFreshWay.Visible = false;
                    break;

                case "11":
                case "12":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    combMachine.Text = BalanceFatory.GetBll((sacle_EQ_Type == "11") ? BalanceType.DIBAL1200BLE : BalanceType.DIBAL1200BLE_C).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    combPort.Text = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "com_port", "COM3", RetailGlobal.InitFile);
                    combBaudrate.Text = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "comb_baudrate", "9600", RetailGlobal.InitFile);
                    combCheck.Text = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "comb_check", "N", RetailGlobal.InitFile);
                    combDatabit.Text = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "com_databit", "8", RetailGlobal.InitFile);
                    combStopbit.Text = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "comb_stopbit", "1", RetailGlobal.InitFile);
                    combBuf.Text = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "scale_buf", "1024", RetailGlobal.InitFile);
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    cbbIsFreshWay.Visible = false;
                    // Of all the types, only 11 and 12 disable btnDelWgt in this first switch.
                    btnDelWgt.Enabled = false;
                    break;
                case "99"://无计价秤时重置为NONE
                    // Leaving a real scale for type 99 puts combMachine back on its first entry,
                    // turns off automatic weighing and warns the user.
                    if (this.oldPCSet != "99")
                    {
                        combMachine.SelectedIndex = 0;
                        chkIsAuto.Checked = false;
                        MessageBox.Show("计价秤类型被重置为NONE，请注意", RetailGlobal.AppTitle);
                    }
                    break;
                case "13":
                    combPrintName.Text = lstPCSet.Text.Trim();
                    combDisplayer.Text = lstPCSet.Text.Trim();
                    combMachine.Text = BalanceFatory.GetBll(BalanceType.BizerKH800).GetName();
                    chkIsAuto.Checked = true;
                    chkContinuity.Visible = true;
                    cbbDisplayer.Visible = false;
                    chkWinPriner.Checked = false;
                    chkDS982.Checked = false;
                    chkDS982.Enabled = false;
                    btnMht.Visible = true;
                    cbbIsFreshWay.Visible = false;
                    break;
                default:

                    break;
            }

            // This second switch applies locks after the defaults above. Types 10, 11 and 12 reach
            // default and stay fully editable, while type 7, which has no case above, still gets
            // locked here.
            switch (sacle_EQ_Type)
            {
                case "1":
                case "2":
                case "3":
                case "4":
                case "6":
                case "7":
                case "9":
                case "13":
                    {
                        //除Windows打印机其它不可用，设计为要么爱打印小票的上面选，要么后面自己修改！
                        //只有文字打印机使用此打印机时WinPrint才不可选,其它的可选。
                        if (sacle_EQ_Type == "1")
                        {
                            // Type 1 also clears the Windows-printer option, and the printer-tab
                            // loop below disables that checkbox too.
                            chkWinPriner.Checked = false;
                        }
                        // Types 3 and 7 disable only the printer name, port, add, edit and test
                        // controls, leaving the rest of the printer tab usable.
                        if (sacle_EQ_Type == "3" || sacle_EQ_Type == "7")
                        {
                            label21.Enabled = false;
                            label22.Enabled = false;
                            combPrintName.Enabled = false;
                            combPrintPort.Enabled = false;
                            btnPrinterAdd.Enabled = false;
                            btnPrinterEdit.Enabled = false;
                            btnPrintTest.Enabled = false;
                        }
                        else
                        {
                            // Each control is first disabled and then checked against the
                            // exceptions, so cbbIsFreshWay (type 1) and cbbIsLeftBlank (type 4)
                            // end up enabled. The test button is never disabled.
                            foreach (Control c in tpPrinter.Controls)
                            {
                                if (c.Name != "btnPrintTest")
                                {
                                    c.Enabled = false;
                                }
                                if (c.Name == "cbbIsFreshWay" && sacle_EQ_Type == "1")
                                {
                                    c.Enabled = true;
                                }
                                if (c.Name == "cbbIsLeftBlank" && sacle_EQ_Type=="4")
                                {
                                    c.Enabled = true;
                                }
                            }
                        }

                        // Only the display, weight and cash-drawer test controls stay usable, plus
                        // chkContinuity, so continuous weighing can still be switched on any
                        // locked type.
                        foreach (Control c in tpDisplayer.Controls)
                        {
                            if (c.Name != "btnDispTest")
                            {
                                c.Enabled = false;
                            }
                        }
                        foreach (Control c in tpWeight.Controls)
                        {
                            if (!(c.Name == "btnWeightText" || c.Name == "chkContinuity"))
                            {
                                c.Enabled = false;
                            }
                        }
                        foreach (Control c in tpCashBox.Controls)
                        {
                            if (c.Name != "btnTest")
                            {
                                c.Enabled = false;
                            }
                        }

                        // Types 2 and 9 undo the display-tab lock for the display selection, port,
                        // add/edit buttons, their labels and cbbDisplayer.
                        if (sacle_EQ_Type.Equals("2") || sacle_EQ_Type == "9")
                        {
                            //显示屏选择框
                            this.combDisplayer.Enabled = true;
                            this.combCustPort.Enabled = true;
                            this.btnDisplayerAdd.Enabled = true;
                            this.btnDisplayerEdit.Enabled = true;
                            //label for_combDisplayer
                            this.label28.Enabled = true;
                            //label for_combCustPort
                            this.label27.Enabled = true;

                            this.cbbDisplayer.Visible = true;
                            this.cbbDisplayer.Enabled = true;
                        }
                    }
                    break;
                case "5":
                case "8":
                    {//设置找到的打印机为默认打印机
                        // These statements sit inside the loop, so they run once per printer-tab
                        // control and not at all if the tab has no controls. combMachine,
                        // btnDelWgt and btnWeightText end up disabled for types 5 and 8.
                        foreach (Control c in tpPrinter.Controls)
                        {
                            if (c.Name == "chkWinPriner")
                            { ((CheckBox)c).Checked = true; }
                            combMachine.Enabled = false;
                            btnDelWgt.Enabled = false;
                            btnWeightText.Enabled = false;
                        }
                    }
                    break;
                case "99":
                    {
                        // Type 99 re-enables all four tabs, the same state the reset at the top of
                        // the method left them in.
                        foreach (Control c in tpPrinter.Controls)
                        {
                            c.Enabled = true;
                        }
                        foreach (Control c in tpDisplayer.Controls)
                        {
                            c.Enabled = true;
                        }
                        foreach (Control c in tpWeight.Controls)
                        {
                            c.Enabled = true;
                        }
                        foreach (Control c in tpCashBox.Controls)
                        {
                            c.Enabled = true;
                        }

                    }
                    break;
                default:
                    break;
            }
        }

        #region 保存

        /// <summary>
        /// With no scale row selected, the scale type is left as stored and the other settings
        /// are still saved. Always returns true.
        /// </summary>
        public bool SavePCScalesType()
        {//箱子电子秤
            // The scale type is taken from the selected DataRowView's type_id column, the same
            // code lstPCSet_SelectedIndexChanged switches on.
            DataRowView typeID = (lstPCSet.SelectedItem as DataRowView);

            if (typeID != null)
            {
                // Written under pos/pc_scalestype in RetailGlobal.InitFile, the key
                // InitPCDefalutSaclesType reads to preselect the list.
                eShop5POS.Gfunc.SetLocalSysParam("pos", "pc_scalestype", typeID.Row["type_id"].ToString().Trim(), RetailGlobal.InitFile);
            }
            // Each checkbox is stored as "1" or "0"; the loader treats only "1" as checked, so any
            // other stored value reads back as unchecked.
            eShop5POS.Gfunc.SetLocalSysParam("PricingScale", "pos_continuity_get_weight", this.chkContinuity.Checked ? "1" : "0", RetailGlobal.InitFile);
            eShop5POS.Gfunc.SetLocalSysParam("PricingScale", "pos_is_showwgt", this.chkShowWgt.Checked ? "1" : "0", RetailGlobal.InitFile);
            eShop5POS.Gfunc.SetLocalSysParam("pos", "pc_isds982", this.chkDS982.Checked ? "1" : "0", RetailGlobal.InitFile);
            eShop5POS.Gfunc.SetLocalSysParam("pos", "pc_isFreshWay", this.cbbIsFreshWay.Checked ? "1" : "0", RetailGlobal.InitFile);
            eShop5POS.Gfunc.SetLocalSysParam("pos", "is_use_PCScaleAPI", this.radEvmetor.Checked ? "1" : "0", RetailGlobal.InitFile);
            eShop5POS.Gfunc.SetLocalSysParam("pos", "dibal_leftBlank", this.cbbIsLeftBlank.Checked ? "1" : "0", RetailGlobal.InitFile);
            return true;
        }

        /// <summary>
        /// Binds the scale-type list, restores the saved checkboxes and then reselects the saved
        /// type so the tab locks are reapplied. It should run before lstPCSet_SelectedIndexChanged
        /// is relied on, since it supplies the list's data rows.
        /// </summary>
        private void InitPCDefalutSaclesType()
        {
            string str = "";
            DataTable dt = getPCData();

            // When a row is removed, the next row shifts into index i, so i-- makes the loop check
            // that index again; with four rows and a match at index 1, the row formerly at index 2
            // is examined next.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (SIString.TryStr(dt.Rows[i]["type_name"]) == "好事特PC秤" || SIString.TryStr(dt.Rows[i]["type_name"]) == "好事特")
                {
                    dt.Rows.RemoveAt(i);
                    i--;
                }
            }
            // Data binding must come before the selection search below, which reads type_id from
            // the bound rows.
            lstPCSet.DataSource = dt;
            lstPCSet.DisplayMember = "type_name";
            lstPCSet.ValueMember = "type_id";
            //箱子电子秤
            str = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "pos_continuity_get_weight", "0", RetailGlobal.InitFile);
            chkContinuity.Checked = (str == "1");
            str = eShop5POS.Gfunc.GetLocalSysParam("PricingScale", "pos_is_showwgt", "0", RetailGlobal.InitFile);
            chkShowWgt.Checked = (str == "1");
            str = eShop5POS.Gfunc.GetLocalSysParam("pos", "pc_isds982", "0", RetailGlobal.InitFile);
            chkDS982.Checked = (str.Equals("1"));
            str = eShop5POS.Gfunc.GetLocalSysParam("pos", "pc_isFreshWay", "0", RetailGlobal.InitFile);
            this.cbbIsFreshWay.Checked = (str == "1");
            str = eShop5POS.Gfunc.GetLocalSysParam("pos", "is_use_PCScaleAPI", "0", RetailGlobal.InitFile);
            this.radEvmetor.Checked = (str == "1");
            // The weighing-mode radios decide which control is shown: the scale list when
            // radeWeight is checked, and the protocol-settings button otherwise.
            this.lstPCSet.Visible = (this.radeWeight.Checked);
            this.btnSetPCScale.Visible = !(this.radeWeight.Checked);
            // dibal_leftBlank and pc_scalestype are read here through SIIniFile from the file
            // sxebakPOS.ini in the startup folder, not through Gfunc from RetailGlobal.InitFile
            // like the other values. When pc_scalestype is missing, the type defaults to "99".
            string BakPath = Application.StartupPath + "\\sxebakPOS.ini";
            this.cbbIsLeftBlank.Checked = (SIIniFile.GetLocalSysParam("pos", "dibal_leftBlank", "0", BakPath) == "1");
            string scale_EQ_Type = string.Empty;
            scale_EQ_Type = SIIniFile.GetLocalSysParam("pos", "pc_scalestype", "99", BakPath);
            this.cbxTCS200.Checked = eShop5POS.Gfunc.GetLocalSysParam("pos", "pos_is_Tcs200", "0", RetailGlobal.InitFile) == "1";
            // pos_is_TcsDigit chooses between the two digit radios: "0" checks rbdigit2 and "1"
            // checks rbdigit3. Any other stored value leaves both of them unchecked here.
            this.rbdigit2.Checked = eShop5POS.Gfunc.GetLocalSysParam("pos", "pos_is_TcsDigit", "0", RetailGlobal.InitFile) == "0";
            this.rbdigit3.Checked = eShop5POS.Gfunc.GetLocalSysParam("pos", "pos_is_TcsDigit", "0", RetailGlobal.InitFile) == "1";
            // An exception anywhere in this block is caught and discarded, so loading continues
            // with whatever the steps before it had already set.
            try
            {
                // Clearing the selection first means a saved type missing from the list leaves
                // nothing selected instead of keeping the first row.
                lstPCSet.SelectedIndex = -1;
                for (int i = 0; i < lstPCSet.Items.Count; i++)
                {
                    if (((DataRowView)lstPCSet.Items[i])["type_id"].ToString().Trim() == scale_EQ_Type.Trim())
                    {
                        lstPCSet.SelectedIndex = i;
                        break;
                    }
                }

                // For type 99 only the POS printer settings are loaded, and the method returns
                // without replaying the selection handler, so the tabs keep their unlocked state.
                if (scale_EQ_Type == "99")
                {
                    GetPosPrinterSettings();
                    return;
                }
                // The handlers are called directly with null arguments so that the locks and
                // defaults for the saved type are applied even if setting SelectedIndex did not
                // trigger them.
                lstPCSet_SelectedIndexChanged(null, null);
                combDisplayer_SelectedIndexChanged(null, null);
            }
            catch
            {

            }
        }
        #endregion
    }
}
