/*
 * Loads, validates, tests and saves the settings for the pricing scale's serial link and for the
 * customer display (double screen) on the advanced setup form. Every value is stored as a string
 * in the "pos" section of the local parameter file named by RetailGlobal.InitFile.
 * GetCalculatePriceSettings and InitDouble fill the controls from that file, and
 * SetCalculatePriceSettings and SaveDoulb write the same keys back, so a key renamed in one must
 * also be renamed in the other. The two scale buttons copy the serial controls into static
 * properties of BalanceFatory before asking it to configure or read the scale.
 * combMachine_SelectedValueChanged shows, hides and presets controls for particular machine names,
 * shares the _isInit and _selIsmart flags with the rest of the form, and the grid buttons edit the
 * rows that SaveDoulb turns into '&'-separated playlist strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 系统高级设置
    /// </summary>
	public partial class FrmSetupEx_bak : FrmBase
	{
        /// <summary>
        /// Fills the scale controls from the parameter file and returns true when it completes. The
        /// machine list is rebuilt on each call with NONE at index 0, so the machine box's
        /// SelectedIndex = 0 fallback selects NONE. The fallbacks only trigger when a stored value
        /// exists but is blank, because a missing key already yields the default passed to
        /// GetLocalSysParam.
        /// </summary>
        private bool GetCalculatePriceSettings()
        {
            //计价秤
            this.combMachine.Items.Clear();
            this.combMachine.Items.Add("NONE");
            // combMachine.Text is later passed to BalanceFatory.GetEnums, so a stored machine name
            // is expected to match one of these entries.
            var arrBalanceName = eShop5POS.Commen.BalanceFatory.GetListName();

            foreach (string blName in arrBalanceName)
            {
                this.combMachine.Items.Add(blName);
            }

            // Each serial setting is restored by its text. If the stored text is blank, the first
            // item of that list is selected instead; for example, an empty weight_com_bond selects
            // combBaudrate's item 0 rather than the 1200 default.
            this.combPort.Text = Gfunc.GetLocalSysParam("pos", "weight_com_port", "NONE", eShop5POS.RetailGlobal.InitFile);
            if (SIString.TryStr(combPort.Text).Trim() == string.Empty)
                combPort.SelectedIndex = 0;

            this.combBaudrate.Text = Gfunc.GetLocalSysParam("pos", "weight_com_bond", "1200", eShop5POS.RetailGlobal.InitFile);
            if (SIString.TryStr(combBaudrate.Text).Trim() == string.Empty)
                combBaudrate.SelectedIndex = 0;

            this.combBuf.Text = Gfunc.GetLocalSysParam("pos", "weight_com_buf", "255", eShop5POS.RetailGlobal.InitFile);
            if (SIString.TryStr(combBuf.Text).Trim() == string.Empty)
                combBuf.SelectedIndex = 0;

            this.combCheck.Text = Gfunc.GetLocalSysParam("pos", "weight_com_check", "NONE", eShop5POS.RetailGlobal.InitFile);
            if (SIString.TryStr(combCheck.Text).Trim() == string.Empty)
                combCheck.SelectedIndex = 0;

            this.combDatabit.Text = Gfunc.GetLocalSysParam("pos", "weight_com_databit", "6", eShop5POS.RetailGlobal.InitFile);
            if (SIString.TryStr(combDatabit.Text).Trim() == string.Empty)
                combDatabit.SelectedIndex = 0;

            this.combStopbit.Text = Gfunc.GetLocalSysParam("pos", "weight_com_stopbit", "1", eShop5POS.RetailGlobal.InitFile);
            if (SIString.TryStr(combStopbit.Text).Trim() == string.Empty)
                combStopbit.SelectedIndex = 0;
            string balCome = string.Empty;
            balCome = Gfunc.GetLocalSysParam("pos", "weight_com_machine", "NONE", eShop5POS.RetailGlobal.InitFile);
            // Any stored name containing this substring is normalized to the combined entry. That
            // way the Text assignment below selects that entry, and the substring tests in
            // combMachine_SelectedValueChanged still match.
            if (balCome.Contains("托利多ISMART"))
                balCome = "托利多ISMART/FreshWay";

            this.combMachine.Text = balCome;
            if (SIString.TryStr(combMachine.Text).Trim() == string.Empty)
                combMachine.SelectedIndex = 0;

            // Flags are stored as "1" or "0". Any other value, including a blank one, leaves the
            // box unchecked.
            this.chkPricingScale.Checked = (Gfunc.GetLocalSysParam("pos", "pos_get_weight", "0", eShop5POS.RetailGlobal.InitFile) == "1");
            this.chkIsAuto.Checked = (Gfunc.GetLocalSysParam("pos", "pos_auto_get_weight", "0", eShop5POS.RetailGlobal.InitFile) == "1");
            this.chkShowWgt.Checked = (Gfunc.GetLocalSysParam("pos", "pos_is_showwgt", "0", eShop5POS.RetailGlobal.InitFile) == "1");
            this.chbVIVA8217.Checked = (Gfunc.GetLocalSysParam("pos", "pos_is_viva8217", "0", eShop5POS.RetailGlobal.InitFile) == "1");
            // The selection handler is re-run after each model-specific flag is loaded, so the
            // visibility of chbVIVA8217, chbAcsAa5a and the TCS-200 controls matches the loaded
            // machine. The preset branch that sets _selIsmart only fires here if _isInit is
            // already true; otherwise such a name falls into the generic branch.
            this.combMachine_SelectedValueChanged(null, null);
            this.chbAcsAa5a.Checked = (Gfunc.GetLocalSysParam("pos", "pos_is_AcsAa5a", "0", eShop5POS.RetailGlobal.InitFile) == "1");
            this.combMachine_SelectedValueChanged(null, null);

            //----@逻辑制
            this.cbxTCS200.Checked = (Gfunc.GetLocalSysParam("pos", "pos_is_Tcs200", "0", eShop5POS.RetailGlobal.InitFile) == "1");
            // Both radio buttons read the same key. "0", which is also the default, checks
            // rbdigit2 and "1" checks rbdigit3; any other stored value leaves both unchecked, and
            // the next save then writes "0".
            this.rbdigit2.Checked = (Gfunc.GetLocalSysParam("pos", "pos_is_TcsDigit", "0", eShop5POS.RetailGlobal.InitFile)) == "0";
            this.rbdigit3.Checked = (Gfunc.GetLocalSysParam("pos", "pos_is_TcsDigit", "0", eShop5POS.RetailGlobal.InitFile)) == "1";

            this.combMachine_SelectedValueChanged(null, null);

            // These two timings are only displayed here. Their range checks (rate at least 100,
            // sleep at least 20, sleep not above rate) happen in the two button handlers, not on
            // load or save.
            this.txtGetRate.Text = Gfunc.GetLocalSysParam("pos", "pos_getweight_rate", "150", eShop5POS.RetailGlobal.InitFile);

            this.txtSleepTime.Text = Gfunc.GetLocalSysParam("pos", "pos_getweight_sleep", "80", eShop5POS.RetailGlobal.InitFile);

            return true;
        }

        /// <summary>
        /// Writes each scale control back under the key GetCalculatePriceSettings reads and returns
        /// true when done. Text is stored as entered with no range checks, and checkboxes become
        /// "1" or "0".
        /// </summary>
        private bool SetCalculatePriceSettings()
        {
            //计价秤
            Gfunc.SetLocalSysParam("pos", "weight_com_port", this.combPort.Text, eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_bond", this.combBaudrate.Text, eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_buf", this.combBuf.Text, eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_check", this.combCheck.Text, eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_databit", this.combDatabit.Text, eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_stopbit", this.combStopbit.Text, eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_machine", this.combMachine.Text, eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_get_weight", (this.chkPricingScale.Checked ? "1" : "0"), eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_auto_get_weight", (this.chkIsAuto.Checked ? "1" : "0"), eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_continuity_get_weight", (this.chkContinuity.Checked ? "1" : "0"), eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_is_showwgt", (this.chkShowWgt.Checked ? "1" : "0"), eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_is_viva8217", (this.chbVIVA8217.Checked ? "1" : "0"), eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_is_AcsAa5a", (this.chbAcsAa5a.Checked ? "1" : "0"), eShop5POS.RetailGlobal.InitFile);

            //---@逻辑制
            Gfunc.SetLocalSysParam("pos", "pos_is_Tcs200", (this.cbxTCS200.Checked ? "1" : "0"), eShop5POS.RetailGlobal.InitFile);
            // Only rbdigit3 is persisted: checked gives "1", anything else gives "0", which on
            // reload checks rbdigit2.
            Gfunc.SetLocalSysParam("pos", "pos_is_TcsDigit", (this.rbdigit3.Checked ? "1" : "0"), eShop5POS.RetailGlobal.InitFile);


            Gfunc.SetLocalSysParam("pos", "pos_getweight_rate", this.txtGetRate.Text, eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_getweight_sleep", this.txtSleepTime.Text, eShop5POS.RetailGlobal.InitFile);

            return true;
        }

        /// <summary>
        /// Pushes the current serial settings into BalanceFatory's static properties and, if the
        /// machine name maps to a real type, calls SetWieght for it. Any exception, such as
        /// Convert.ToByte failing on non-numeric data-bit or stop-bit text, is caught and ends the
        /// handler without a message.
        /// </summary>
        private void btnDelWgt_Click(object sender, EventArgs e)
        {
            try
            {
                Commen.BalanceFatory.PrinterPort = this.combPort.Text;
                Commen.BalanceFatory.ByteSize = Convert.ToByte(this.combDatabit.Text);
                Commen.BalanceFatory.BaudRate = SIString.TryInt(this.combBaudrate.Text);
                Commen.BalanceFatory.StopBits = Convert.ToByte(this.combStopbit.Text);
                // Parity is passed as the first character of the selected text; for example,
                // "NONE" gives 'N'. An empty text makes Substring throw, which the catch absorbs.
                Commen.BalanceFatory.Cparity = Convert.ToChar(this.combCheck.Text.Substring(0, 1));
                Commen.BalanceFatory.IsVIVA8217 = this.chbVIVA8217.Checked;
                Commen.BalanceFatory.IsACSAa5a = this.chbAcsAa5a.Checked;
                //---@逻辑制
                Commen.BalanceFatory.IsTCS200 = this.cbxTCS200.Checked;
                Commen.BalanceFatory.IsTCSDigit = this.rbdigit3.Checked;
                int dGetRateTime = SIString.TryInt(this.txtGetRate.Text);
                // A rate under 100 is rewritten as "100" in the box, and the handler then returns
                // without calling SetWieght, so the user must click again. The serial properties
                // assigned above stay set.
                if (dGetRateTime < 100)
                {
                    dGetRateTime = 100;
                    this.txtGetRate.Text = "100";
                    MessageBox.Show("输入的指令发送频率小于最小值：100，请重新输入!", eShop5POS.RetailGlobal.AppTitle);
                    return;
                }
                // Fresh_Time is assigned before the sleep checks, so a rejected sleep value still
                // leaves the new rate in BalanceFatory.
                Commen.BalanceFatory.Fresh_Time = dGetRateTime;
                int dSleepTime = SIString.TryInt(this.txtSleepTime.Text);
                if (dSleepTime < 20)
                {
                    dSleepTime = 20;
                    this.txtSleepTime.Text = "20";
                    MessageBox.Show("输入的端口等待时间小于最小值：20，请重新输入!", eShop5POS.RetailGlobal.AppTitle);
                    return;
                }
                // The wait per read must fit inside the read interval. A rate of 150 with a sleep
                // of 80 passes; a rate of 150 with a sleep of 160 is rejected here.
                if (dSleepTime > dGetRateTime)
                {
                    MessageBox.Show("“每次取重的等待时间”不能大于“多久取一次重”的时间间隔，请重新输入!", eShop5POS.RetailGlobal.AppTitle);
                    return;
                }
                // Both timings are re-read from the boxes after validation. Because the boxes are
                // unchanged on this passing path, these equal dGetRateTime and dSleepTime.
                Commen.BalanceFatory.Fresh_Time = SIString.TryInt(this.txtGetRate.Text);
                Commen.BalanceFatory.Sleep_Time = SIString.TryInt(this.txtSleepTime.Text);

                #region 获取称枚举
                // GetEnums maps the displayed machine name to a BalanceType, and a NONE result
                // ends the handler without configuring a scale.
                eShop5POS.Commen.BalanceType iEdit = eShop5POS.Commen.BalanceFatory.GetEnums(this.combMachine.Text);

                if (iEdit == Commen.BalanceType.NONE)
                {
                    return;
                }
                #endregion

                // SetWieght receives only the type. The port, timing and flag values reach it
                // through the static properties assigned above, so those assignments must come
                // first.
                Commen.BalanceFatory.SetWieght(iEdit);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs a scale read test. When lstPCSet has a selected row whose type_id is neither 99 nor
        /// 7, the test is delegated to TestPcSet with "ScaleTest". Otherwise the serial settings on
        /// this page are pushed into BalanceFatory, GetData is called, and the weight read or a
        /// failure is shown in a message box.
        /// </summary>
        private void btnWeightText_Click(object sender, EventArgs e)
        {
            DataRowView dr = lstPCSet.SelectedItem as DataRowView;

            // The TCS flags are set before branching, so the TestPcSet path also sees the current
            // checkbox and radio state.
            Commen.BalanceFatory.IsTCS200 = this.cbxTCS200.Checked;
            Commen.BalanceFatory.IsTCSDigit = this.rbdigit3.Checked;
            if (dr != null && dr.Row["type_id"].ToString().Trim() != "99" && dr.Row["type_id"].ToString().Trim() != "7")
            {
                TestPcSet(dr.Row["type_id"].ToString().Trim(), "ScaleTest");
            }
            else
            {
                // strTimeTrip collects a hint about oversized timings that is appended to the
                // failure messages. It stays empty when both timings are within their upper
                // limits.
                string strTimeTrip = "";
                try
                {
                    // Same property push as in btnDelWgt_Click. Conversion failures here are
                    // reported by the catch at the end rather than swallowed.
                    Commen.BalanceFatory.PrinterPort = this.combPort.Text;
                    Commen.BalanceFatory.ByteSize = Convert.ToByte(this.combDatabit.Text);
                    Commen.BalanceFatory.BaudRate = SIString.TryInt(this.combBaudrate.Text);
                    Commen.BalanceFatory.StopBits = Convert.ToByte(this.combStopbit.Text);
                    Commen.BalanceFatory.Cparity = Convert.ToChar(this.combCheck.Text.Substring(0, 1));
                    Commen.BalanceFatory.IsVIVA8217 = this.chbVIVA8217.Checked;
                    Commen.BalanceFatory.IsACSAa5a = this.chbAcsAa5a.Checked;
                    //---@逻辑制
                    Commen.BalanceFatory.IsTCS200 = this.cbxTCS200.Checked;
                    Commen.BalanceFatory.IsTCSDigit = this.rbdigit3.Checked;

                    int dGetRateTime = SIString.TryInt(this.txtGetRate.Text);
                    // The lower bounds of 100 and 20 block the test and reset the box, so a second
                    // click is needed; the upper bounds only warn.
                    if (dGetRateTime < 100)
                    {
                        MessageBox.Show("多久取一次重的时间间隔不能小于：100，请重新输入!", eShop5POS.RetailGlobal.AppTitle);
                        dGetRateTime = 100;
                        this.txtGetRate.Text = "100";
                        return;
                    }
                    
                    // A rate above 999 only warns and records a hint; the test still runs.
                    if (dGetRateTime > 999)
                    {
                        MessageBox.Show("请注意:多久取一次重的时间间隔设置大于最大值(999)", eShop5POS.RetailGlobal.AppTitle);
                        strTimeTrip = " 可能是多久取一次重的时间间隔设置过大";
                    }
                    // As in btnDelWgt_Click, the rate reaches BalanceFatory before the sleep
                    // checks, so a later rejection leaves Fresh_Time updated but Sleep_Time
                    // unchanged.
                    Commen.BalanceFatory.Fresh_Time = dGetRateTime;
                    int dSleepTime = SIString.TryInt(this.txtSleepTime.Text);
                    if (dSleepTime < 20)
                    {
                        MessageBox.Show("每次取重的等待时间不能小于：20，请重新输入!", eShop5POS.RetailGlobal.AppTitle);
                        dSleepTime = 20;
                        this.txtSleepTime.Text = "20";
                        return;
                    }
                    
                    if (dSleepTime > 100)
                    {
                        MessageBox.Show("请注意:每次取重的等待时间设置大于最大值(100)", eShop5POS.RetailGlobal.AppTitle);
                        // If both timings exceed their upper limits, this hint replaces the rate
                        // hint, because each assignment overwrites strTimeTrip.
                        strTimeTrip = " 可能是每次取重的等待时间设置过大";
                    }
                    // Example: a rate of 100 with a sleep of 120 first warns that 120 exceeds 100,
                    // then is rejected here because the wait may not be longer than the interval.
                    if (dSleepTime > dGetRateTime)
                    {
                        MessageBox.Show("“每次取重的等待时间”不能大于“多久取一次重”的时间间隔，请重新输入!", eShop5POS.RetailGlobal.AppTitle);
                        return;
                    }
                    Commen.BalanceFatory.Sleep_Time = dSleepTime;

                    #region 获取称枚举
                    eShop5POS.Commen.BalanceType iEdit = eShop5POS.Commen.BalanceFatory.GetEnums(this.combMachine.Text);

                    if (iEdit == Commen.BalanceType.NONE)
                    {
                        return;
                    }
                    #endregion
                    decimal dResult = 0;
                    string msg = string.Empty;
                    // GetData fills dResult with the weight through its ref parameter. On success
                    // the decimal is shown with its default formatting; on failure only the timing
                    // hint is appended.
                    if (eShop5POS.Commen.BalanceFatory.GetData(iEdit, ref dResult, ref msg))
                    {
                        MessageBox.Show("测试成功！输出： " + dResult.ToString(), eShop5POS.RetailGlobal.AppTitle);
                    }
                    else
                    {
                        MessageBox.Show("测试失败！" + strTimeTrip, eShop5POS.RetailGlobal.AppTitle);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the conversions above or from BalanceFatory are reported
                    // with their message plus any timing hint.
                    MessageBox.Show("测试失败！" + ex.Message + strTimeTrip, eShop5POS.RetailGlobal.AppTitle);
                }
            }
        }

        /// <summary>
        /// Adjusts the scale page for the selected machine name. The first three branches match
        /// exact names and reveal only that model's own option box. The next two match substrings
        /// and also preset auto-weighing, double screen and printer choices, and the last branch
        /// restores the generic layout. It is also called with null arguments from
        /// GetCalculatePriceSettings, so it must not use sender or e.
        /// </summary>
        private void combMachine_SelectedValueChanged(object sender, EventArgs e)
        {
            if (combMachine.Text == "托力多ACS-SY(VIVA)")
            {
                this.combPrintPort.Enabled = true;
                this.combPrintName.Enabled = true;

                this.combBuf.Enabled = true;
                this.combStopbit.Enabled = true;
                this.combCheck.Enabled = true;
                this.combBaudrate.Enabled = true;
                this.combDatabit.Enabled = true;
                this.combPort.Enabled = true;
                this.chbVIVA8217.Visible = true;
                this.chbAcsAa5a.Visible = false;
                this.chkDS982.Enabled = false;
                this.cbxTCS200.Visible = false;
                this.rbdigit2.Visible = false;
                this.rbdigit3.Visible = false;
                this.gbDigit.Visible = false;
            }
            else if (combMachine.Text == "大华ACS-Aa-5a")
            {
                this.combPrintPort.Enabled = true;
                this.combPrintName.Enabled = true;

                this.combBuf.Enabled = true;
                this.combStopbit.Enabled = true;
                this.combCheck.Enabled = true;
                this.combBaudrate.Enabled = true;
                this.combDatabit.Enabled = true;
                this.combPort.Enabled = true;
                this.chbVIVA8217.Visible = false;
                this.chbAcsAa5a.Visible = true;
                this.chkDS982.Enabled = false;
                this.cbxTCS200.Visible = false;
                this.rbdigit2.Visible = false;
                this.rbdigit3.Visible = false;
                this.gbDigit.Visible = false;
            }
            else if (combMachine.Text == "TCS-200 大华计价秤")//大华 逻辑制
            {
                this.combPrintPort.Enabled = true;
                this.combPrintName.Enabled = true;

                this.combBuf.Enabled = true;
                this.combStopbit.Enabled = true;
                this.combCheck.Enabled = true;
                this.combBaudrate.Enabled = true;
                this.combDatabit.Enabled = true;
                this.combPort.Enabled = true;
                this.chbVIVA8217.Visible = false;
                this.chbAcsAa5a.Visible = false;
                this.cbxTCS200.Visible = true;
                this.rbdigit2.Visible = true;
                this.rbdigit3.Visible = true;
                this.gbDigit.Visible = true;
                this.chkDS982.Enabled = false;
            }
            else if (combMachine.Text.Contains("托利多ISMART") && _isInit)
            {
                // This branch does not touch chbVIVA8217, chbAcsAa5a or combPrintName.Enabled, so
                // they keep whatever state the previous selection gave them.
                this.combPrintPort.Enabled = true;
                _selIsmart = true;
                this.combBuf.Enabled = true;
                this.combStopbit.Enabled = true;
                this.combCheck.Enabled = true;
                this.combBaudrate.Enabled = true;
                this.combDatabit.Enabled = true;
                this.combPort.Enabled = true;

                this.chkIsAuto.Checked = true;
                this.cbDouble.Checked = true;

                this.chkDS982.Enabled = false;
                this.cbxTCS200.Visible = false;
                this.rbdigit2.Visible = false;
                this.rbdigit3.Visible = false;
                this.gbDigit.Visible = false;

                //打印机
                int pIndex = combPrintName.Items.IndexOf("托利多ISMART");
                combPrintName.SelectedIndex = pIndex;

                int pWidth = combPrtWidth.Items.IndexOf("32个字符(58mm)");
                combPrtWidth.SelectedIndex = pWidth;
                // Called directly because assigning an unchanged SelectedIndex raises no
                // SelectedIndexChanged event, and the width-dependent settings must be applied
                // either way.
                combPrtWidth_SelectedIndexChanged(null, null);

                MessageBox.Show("您当前选择的计价秤类型为\"托利多ISMART\"，已为您初始化如下设置：\r\n【计价秤】--商品自动从计价秤中读取重量\r\n【双屏】--是否双屏\r\n【打印机】--名称型号\r\n【小票其它】--小票总宽", eShop5POS.RetailGlobal.AppTitle);

            }
            else if (combMachine.Text.Contains("寺冈RM-5800/RM-5801"))
            {
                this.chkIsAuto.Checked = true;
                this.cbDouble.Checked = true;

                // These fixed indices pick entries by position in the designer-defined item lists
                // of combBuf, combBaudrate and combDatabit. Reordering those lists therefore
                // changes the values forced for this model. The boxes are disabled so the user
                // cannot alter them.
                this.combBuf.SelectedIndex = 2;

                this.combBuf.Enabled = false;
                this.combStopbit.Enabled = false;
                this.combCheck.Enabled = false;
                this.combBaudrate.Enabled = false;
                this.combBaudrate.SelectedIndex = 4;
                this.combDatabit.Enabled = false;
                this.combDatabit.SelectedIndex = 2;
                this.combPort.Enabled = false;

                this.chkDS982.Enabled = true;

                this.cbxTCS200.Visible = false;
                this.rbdigit2.Visible = false;
                this.rbdigit3.Visible = false;
                this.gbDigit.Visible = false;

                // The printer is locked to the entry with the same name. If that entry is absent,
                // pIndex is -1 and the selection is cleared while the box is disabled.
                int pIndex = combPrintName.Items.IndexOf("寺冈RM-5800/RM-5801");
                combPrintName.SelectedIndex = pIndex;
                combPrintName.Enabled = false;
                combPrintPort.Enabled = false;
            }
            else
            {
                // The generic branch re-enables everything the fixed-setting branch disabled and
                // hides every model-specific option.
                this.combPrintPort.Enabled = true;
                this.combPrintName.Enabled = true;

                this.combBuf.Enabled = true;
                this.combStopbit.Enabled = true;
                this.combCheck.Enabled = true;
                this.combBaudrate.Enabled = true;
                this.combDatabit.Enabled = true;
                this.combPort.Enabled = true;
                this.chbVIVA8217.Visible = false;
                this.chbAcsAa5a.Visible = false;
                this.chkDS982.Enabled = false;
                this.cbxTCS200.Visible = false;
                this.rbdigit2.Visible = false;
                this.rbdigit3.Visible = false;
                this.gbDigit.Visible = false;
            }

            // Runs after the branch above when the user moves away from the preset model.
            // _selIsmart is cleared first, so the question is asked once per departure. For
            // example, switching straight to the fixed-setting model checks chkIsAuto and cbDouble
            // in its branch, and answering Yes here unchecks them again.
            if (!combMachine.Text.Contains("托利多ISMART") && _isInit && _selIsmart)
            {
                _selIsmart = false;
                if (MessageBox.Show("是否需清空\"托利多ISMART\"对应的如下初始化设置：\r\n【计价秤】--商品自动从计价秤中读取重量\r\n【双屏】--是否双屏\r\n【打印机】--名称型号\r\n【小票其它】--小票总宽", eShop5POS.RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.chkIsAuto.Checked = false;
                    this.cbDouble.Checked = false;

                    //打印机
                    int pIndex = combPrintName.Items.IndexOf("NONE");
                    // Yes also resets the printer to the NONE entry and the print width to the
                    // 40-character entry, re-applying the width settings through the same direct
                    // call as above.
                    combPrintName.SelectedIndex = pIndex;

                    int pWidth = combPrtWidth.Items.IndexOf("40个字符(大于70mm)");
                    combPrtWidth.SelectedIndex = pWidth;
                    combPrtWidth_SelectedIndexChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Fills the double-screen page from the parameter file and returns true when it completes.
        /// Each flag is reset to unchecked first and set only when its stored value is exactly "1".
        /// </summary>
        private bool InitDouble()
        {
            this.cbDouble.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "double_module", "0", eShop5POS.RetailGlobal.InitFile) == "1")
            {
                this.cbDouble.Checked = true;
            }

            this.cbxUsePicBox.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "use_picbox", "0", eShop5POS.RetailGlobal.InitFile) == "1")
            {
                this.cbxUsePicBox.Checked = true;
            }

            string value;

            // The background colour is rebuilt from three stored channels, defaulting to 199, 219
            // and 242. Convert.ToInt16 throws on non-numeric text, and Color.FromArgb throws
            // ArgumentException for a channel outside 0-255; neither is caught here.
            value = Gfunc.GetLocalSysParam("pos", "color_red", "199", eShop5POS.RetailGlobal.InitFile);
            this.tbRed.Text = value;
            short iRed = Convert.ToInt16(value);

            value = Gfunc.GetLocalSysParam("pos", "color_green", "219", eShop5POS.RetailGlobal.InitFile);
            this.tbGreen.Text = value;
            short iGreen = Convert.ToInt16(value);

            value = Gfunc.GetLocalSysParam("pos", "color_blue", "242", eShop5POS.RetailGlobal.InitFile);
            this.tbBlue.Text = value;
            short iBlue = Convert.ToInt16(value);

            this.lbColor.BackColor = Color.FromArgb(iRed, iGreen, iBlue);



            // Width and height are only read when double_set_wh is "1". Otherwise the boxes keep
            // their current text and are disabled, and SaveDoulb still writes that text to the
            // width and height keys.
            value = Gfunc.GetLocalSysParam("pos", "double_set_wh", "0", eShop5POS.RetailGlobal.InitFile);
            if (value == "1")
            {
                this.cbWH.Checked = true;
                this.tbWidth.Enabled = true;
                this.tbHeight.Enabled = true;
                this.tbWidth.Text = Gfunc.GetLocalSysParam("pos", "double_set_width", "800", eShop5POS.RetailGlobal.InitFile);
                this.tbHeight.Text = Gfunc.GetLocalSysParam("pos", "double_set_height", "600", eShop5POS.RetailGlobal.InitFile);
            }
            else
            {
                this.cbWH.Checked = false;
                this.tbWidth.Enabled = false;
                this.tbHeight.Enabled = false;
            }

            string strPlayerList;
            string strAdpList;
            string strTemp;
            string strHdManage;

            // player_list holds '&'-terminated entries, each a file name followed by "[hd]" (shown
            // as 是) or "[bd]" (否). For example, "a.mpg[hd]&b.wmv[bd]&" yields rows a.mpg/是 and
            // b.wmv/否. Text after the last '&' is never read, and an entry without a marker takes
            // 是 or 否 from IsUnifySetAdvertise.
            strPlayerList = Gfunc.GetLocalSysParam("pos", "player_list", "", eShop5POS.RetailGlobal.InitFile);

            int iPos;
            iPos = strPlayerList.IndexOf("&");
            while (iPos >= 0)
            {
                strTemp = strPlayerList.Substring(0, iPos);
                // The test is > 0, not >= 0, so a marker at position 0 does not count as one. An
                // entry of just "[hd]" therefore becomes a file name of "[hd]".
                if (strTemp.IndexOf("[hd]") > 0)
                {
                    // The first column gets the row count before the add, numbering rows in the
                    // order they are read.
                    this.dgvB.Rows.Add(this.dgvB.RowCount.ToString(), strTemp.Substring(0, strTemp.IndexOf("[hd]")), "是");
                }
                else if (strTemp.IndexOf("[bd]") > 0)
                {
                    this.dgvB.Rows.Add(this.dgvB.RowCount.ToString(), strTemp.Substring(0, strTemp.IndexOf("[bd]")), "否");
                }
                else
                {
                    strHdManage = eShop5POS.RetailGlobal.IsUnifySetAdvertise ? "是" : "否";
                    this.dgvB.Rows.Add(this.dgvB.RowCount.ToString(), strTemp, strHdManage);
                }
                // The consumed entry and its '&' are cut off, so the loop ends once no '&'
                // remains.
                strPlayerList = strPlayerList.Substring(iPos + 1);
                iPos = strPlayerList.IndexOf("&");
            }

            // adp_list uses the same format and rules, but fills dgvG instead of dgvB.
            strAdpList = Gfunc.GetLocalSysParam("pos", "adp_list", "", eShop5POS.RetailGlobal.InitFile);

            iPos = strAdpList.IndexOf("&");
            while (iPos >= 0)
            {
                strTemp = strAdpList.Substring(0, iPos);
                if (strTemp.IndexOf("[hd]") > 0)
                {
                    this.dgvG.Rows.Add(this.dgvG.RowCount.ToString(), strTemp.Substring(0, strTemp.IndexOf("[hd]")), "是");
                }
                else if (strTemp.IndexOf("[bd]") > 0)
                {
                    this.dgvG.Rows.Add(this.dgvG.RowCount.ToString(), strTemp.Substring(0, strTemp.IndexOf("[bd]")), "否");
                }
                else
                {
                    strHdManage = eShop5POS.RetailGlobal.IsUnifySetAdvertise ? "是" : "否";
                    this.dgvG.Rows.Add(this.dgvG.RowCount.ToString(), strTemp, strHdManage);
                }
                strAdpList = strAdpList.Substring(iPos + 1);
                iPos = strAdpList.IndexOf("&");
            }

            // When the headquarters-managed mode is off, only the two update buttons are disabled.
            // Add and delete stay available in both modes, and deleting rows marked 是 is blocked
            // separately in buttonExB2_Click and buttonExG7_Click.
            if (eShop5POS.RetailGlobal.IsUnifySetAdvertise)
            {
                this.buttonExBUpdate.Enabled = true;
                this.buttonExB1.Enabled = true;
                this.buttonExB2.Enabled = true;
                this.buttonExGUpdate.Enabled = true;
                this.buttonExG8.Enabled = true;
                this.buttonExG7.Enabled = true;
            }
            else
            {
                this.buttonExBUpdate.Enabled = false;
                this.buttonExB1.Enabled = true;
                this.buttonExB2.Enabled = true;
                this.buttonExGUpdate.Enabled = false;
                this.buttonExG8.Enabled = true;
                this.buttonExG7.Enabled = true;
            }

            return true;
        }

        /// <summary>
        /// Writes the double-screen page back under the keys InitDouble reads and returns true when
        /// it completes. Colours and sizes are stored exactly as typed.
        /// </summary>
        private bool SaveDoulb()
        {
            Gfunc.SetLocalSysParam("pos", "double_module", (this.cbDouble.Checked ? "1" : "0"), eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "use_picbox", (this.cbxUsePicBox.Checked ? "1" : "0"), eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "color_red", this.tbRed.Text, eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "color_green", this.tbGreen.Text, eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "color_blue", this.tbBlue.Text, eShop5POS.RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "double_set_wh", (this.cbWH.Checked ? "1" : "0"), eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "double_set_width", this.tbWidth.Text, eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "double_set_height", this.tbHeight.Text, eShop5POS.RetailGlobal.InitFile);

            // Rebuilds both lists in grid order. Rows with an empty file cell are skipped, and
            // every kept entry is trimmed and written with an explicit marker: "[hd]&" when its
            // management cell is 是, otherwise "[bd]&". Rows a.mpg/是 and b.wmv/否 give
            // "a.mpg[hd]&b.wmv[bd]&", so an unmarked entry loaded by InitDouble comes back marked.
            string strPlayerList = string.Empty;
            string strAdpList = string.Empty;
            for (int i = 0; i < dgvB.RowCount; i++)
            {
                if (SIString.TryStr(this.dgvB.Rows[i].Cells["filename"].Value) != "")
                {
                    if ((SIString.TryStr(this.dgvB.Rows[i].Cells["hdManageList"].Value) == "是"))
                    {
                        strPlayerList = strPlayerList + this.dgvB.Rows[i].Cells["filename"].Value.ToString().Trim() + "[hd]&";
                    }
                    else
                    {
                        strPlayerList = strPlayerList + this.dgvB.Rows[i].Cells["filename"].Value.ToString().Trim() + "[bd]&";
                    }
                }
            }

            for (int i = 0; i < dgvG.RowCount; i++)
            {
                if (SIString.TryStr(this.dgvG.Rows[i].Cells["filepath"].Value) != "")
                {
                    if ((SIString.TryStr(this.dgvG.Rows[i].Cells["hdManageAd"].Value) == "是"))
                    {
                        strAdpList = strAdpList + this.dgvG.Rows[i].Cells["filepath"].Value.ToString().Trim() + "[hd]&";
                    }
                    else
                    {
                        strAdpList = strAdpList + this.dgvG.Rows[i].Cells["filepath"].Value.ToString().Trim() + "[bd]&";
                    }
                }
            }
            Gfunc.SetLocalSysParam("pos", "player_list", strPlayerList, eShop5POS.RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "adp_list", strAdpList, eShop5POS.RetailGlobal.InitFile);

            return true;
        }

        /// <summary>
        /// Only enables or disables the size boxes; their text is kept either way.
        /// </summary>
        private void cbWH_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbWH.Checked)
            {
                this.tbWidth.Enabled = true;
                this.tbHeight.Enabled = true;
            }
            else
            {
                this.tbWidth.Enabled = false;
                this.tbHeight.Enabled = false;
            }
        }

        /// <summary>
        /// Adds the chosen video file as a new dgvB row, numbered by the current row count and
        /// marked 否 so it counts as locally managed. The current cell then moves to the last row,
        /// and cancelling the dialog changes nothing.
        /// </summary>
        private void buttonExB1_Click(object sender, EventArgs e)
        {
            string strPath;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "MPG Files(*.MPG)|*.MPG|WMV Files(*.WMV)|*.WMV|AVI Files(*.AVI)|*.AVI|All Files(*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                strPath = dlg.FileName;

                string[] Values = new string[] { this.dgvB.RowCount.ToString(), strPath, "否" };
                this.dgvB.Rows.Add(Values);

                this.dgvB.CurrentCell = this.dgvB[0, this.dgvB.RowCount - 1];
            }
        }

        /// <summary>
        /// Deletes the current dgvB row. Rows with an empty flow_id are ignored, and in
        /// headquarters-managed mode a row marked 是 is refused with a message.
        /// </summary>
        private void buttonExB2_Click(object sender, EventArgs e)
        {
            if (this.dgvB.CurrentRow != null)
            {
                if (SIString.TryStr(this.dgvB.CurrentRow.Cells["flow_id"].Value) == "")
                {
                    return;
                }
                if (eShop5POS.RetailGlobal.IsUnifySetAdvertise && SIString.TryStr(this.dgvB.CurrentRow.Cells["hdManageList"].Value) == "是")
                {
                    MessageBox.Show("总部统一管理双屏播放及广告列表，不允许删除总部统一管理的数据！", eShop5POS.RetailGlobal.AppTitle);
                    return;
                }
                this.dgvB.Rows.Remove(this.dgvB.CurrentRow);
            }
        }

        /// <summary>
        /// Moves the current dgvB entry up one place by swapping its filename and hdManageList
        /// cells with the row above. flow_id is not swapped, so the numbering column stays in order
        /// while the content moves. Nothing happens on the first row, or when the current row lacks
        /// a flow_id, file name or marker.
        /// </summary>
        private void buttonExB4_Click(object sender, EventArgs e)
        {
            if (this.dgvB.CurrentRow == null)
            {
                return;
            }
            if (this.dgvB.Rows.IndexOf(this.dgvB.CurrentRow) <= 0)
            {
                return;
            }
            if (SIString.TryStr(this.dgvB.CurrentRow.Cells["flow_id"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(this.dgvB.CurrentRow.Cells["filename"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(this.dgvB.CurrentRow.Cells["hdManageList"].Value) == "")
            {
                return;
            }

            string strPath = SIString.TryStr(this.dgvB.CurrentRow.Cells["filename"].Value);
            string strHdManage = SIString.TryStr(this.dgvB.CurrentRow.Cells["hdManageList"].Value);
            this.dgvB.CurrentRow.Cells["filename"].Value = this.dgvB.Rows[this.dgvB.CurrentRow.Index - 1].Cells["filename"].Value;
            this.dgvB.CurrentRow.Cells["hdManageList"].Value = this.dgvB.Rows[this.dgvB.CurrentRow.Index - 1].Cells["hdManageList"].Value;
            this.dgvB.Rows[this.dgvB.CurrentRow.Index - 1].Cells["filename"].Value = strPath;
            this.dgvB.Rows[this.dgvB.CurrentRow.Index - 1].Cells["hdManageList"].Value = strHdManage;
            // Moving the current cell with the entry keeps it selected, so repeated clicks keep
            // moving it up.
            this.dgvB.CurrentCell = this.dgvB[0, this.dgvB.CurrentRow.Index - 1];
        }

        /// <summary>
        /// Moves the current dgvB entry down one place the same way, swapping only filename and
        /// hdManageList with the next row. It stops on the last row and when the next row's flow_id
        /// is empty, which keeps an entry from being swapped into a blank row.
        /// </summary>
        private void buttonExB3_Click(object sender, EventArgs e)
        {
            if (this.dgvB.CurrentRow == null)
            {
                return;
            }
            if (this.dgvB.Rows.IndexOf(this.dgvB.CurrentRow) == this.dgvB.RowCount - 1)
            {
                return;
            }

            if (SIString.TryStr(this.dgvB.Rows[this.dgvB.CurrentRow.Index + 1].Cells["flow_id"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(this.dgvB.CurrentRow.Cells["filename"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(this.dgvB.CurrentRow.Cells["hdManageList"].Value) == "")
            {
                return;
            }

            string strPath = this.dgvB.CurrentRow.Cells["filename"].Value.ToString();
            string strHdManage = SIString.TryStr(this.dgvB.CurrentRow.Cells["hdManageList"].Value);
            this.dgvB.CurrentRow.Cells["filename"].Value = this.dgvB.Rows[this.dgvB.CurrentRow.Index + 1].Cells["filename"].Value;
            this.dgvB.CurrentRow.Cells["hdManageList"].Value = this.dgvB.Rows[this.dgvB.CurrentRow.Index + 1].Cells["hdManageList"].Value;
            this.dgvB.Rows[this.dgvB.CurrentRow.Index + 1].Cells["filename"].Value = strPath;
            this.dgvB.Rows[this.dgvB.CurrentRow.Index + 1].Cells["hdManageList"].Value = strHdManage;
            this.dgvB.CurrentCell = this.dgvB[0, this.dgvB.CurrentRow.Index + 1];
        }

        /// <summary>
        /// Adds an empty dgvG row, numbered by the row count and marked 否, for the user to fill in.
        /// SaveDoulb skips it while its filepath cell is empty.
        /// </summary>
        private void buttonExG8_Click(object sender, EventArgs e)
        {
            string[] Values = new string[] { this.dgvG.RowCount.ToString(), "", "否" };
            this.dgvG.Rows.Add(Values);

            this.dgvG.CurrentCell = this.dgvG[0, this.dgvG.RowCount - 1];
        }

        /// <summary>
        /// Deletes the current dgvG row under the same rules as buttonExB2_Click, using the flow_no
        /// and hdManageAd cells.
        /// </summary>
        private void buttonExG7_Click(object sender, EventArgs e)
        {
            if (this.dgvG.CurrentRow != null)
            {
                if (SIString.TryStr(this.dgvG.CurrentRow.Cells["flow_no"].Value) == "")
                {
                    return;
                }
                if (eShop5POS.RetailGlobal.IsUnifySetAdvertise && SIString.TryStr(this.dgvG.CurrentRow.Cells["hdManageAd"].Value) == "是")
                {
                    MessageBox.Show("总部统一管理双屏播放及广告列表，不允许删除总部统一管理的数据！", eShop5POS.RetailGlobal.AppTitle);
                    return;
                }
                this.dgvG.Rows.Remove(this.dgvG.CurrentRow);
            }
        }

        /// <summary>
        /// Moves the current dgvG entry up by swapping filepath and hdManageAd with the row above
        /// while flow_no stays in place. The guards are the same as in buttonExB4_Click.
        /// </summary>
        private void buttonExG5_Click(object sender, EventArgs e)
        {
            if (this.dgvG.CurrentRow == null)
            {
                return;
            }
            if (this.dgvG.Rows.IndexOf(this.dgvG.CurrentRow) <= 0)
            {
                return;
            }
            if (SIString.TryStr(this.dgvG.CurrentRow.Cells["flow_no"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(this.dgvG.CurrentRow.Cells["filepath"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(this.dgvG.CurrentRow.Cells["hdManageAd"].Value) == "")
            {
                return;
            }

            string strPath = SIString.TryStr(this.dgvG.CurrentRow.Cells["filepath"].Value);
            string strHdManage = SIString.TryStr(this.dgvG.CurrentRow.Cells["hdManageAd"].Value);
            this.dgvG.CurrentRow.Cells["filepath"].Value = this.dgvG.Rows[this.dgvG.CurrentRow.Index - 1].Cells["filepath"].Value;
            this.dgvG.CurrentRow.Cells["hdManageAd"].Value = this.dgvG.Rows[this.dgvG.CurrentRow.Index - 1].Cells["hdManageAd"].Value;
            this.dgvG.Rows[this.dgvG.CurrentRow.Index - 1].Cells["filepath"].Value = strPath;
            this.dgvG.Rows[this.dgvG.CurrentRow.Index - 1].Cells["hdManageAd"].Value = strHdManage;
            this.dgvG.CurrentCell = this.dgvG[0, this.dgvG.CurrentRow.Index - 1];
        }
	}
}
