/*
 * Moves the POS weighing-scale serial settings and the second-screen display settings between this
 * form's controls and local parameters in the "pos" section of RetailGlobal.InitFile.
 * GetCalculatePriceSettings and InitDouble fill the controls, and SetCalculatePriceSettings and
 * SaveDoulb write the same keys back, so each pair must stay in step on key names and value
 * formats. The two scale buttons copy the serial fields onto static BalanceFatory properties
 * before they ask it to act. combMachine_SelectedValueChanged switches controls on and off for the
 * chosen scale model, and uses _isInit and _selIsmart to apply one model's preset and to offer to
 * undo it. The playlist and advertisement grids (dgvB, dgvG) are stored as '&'-terminated entries
 * tagged [hd] or [bd].
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS.Commen;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        /// <summary>
        /// The model list is filled before any stored value is applied, so the saved model name can
        /// match an item. Each combo then takes its stored text, with the fourth argument as the
        /// fallback. If that text trims to empty, item 0 is selected. The method returns true on
        /// every path that reaches the end.
        /// </summary>
        private bool GetCalculatePriceSettings()
        {
            // Clearing first keeps repeated loads from duplicating entries, and "NONE" sits at
            // index 0, so every SelectedIndex = 0 fallback on combMachine lands on it.
            combMachine.Items.Clear();
            combMachine.Items.Add("NONE");
            foreach (string tem in BalanceFatory.GetListName())
            {
                combMachine.Items.Add(tem);
            }
            combPort.Text = Gfunc.GetLocalSysParam("pos", "weight_com_port", "NONE", RetailGlobal.InitFile);
            if (SIString.TryStr(combPort.Text).Trim() == string.Empty)
            {
                combPort.SelectedIndex = 0;
            }
            combBaudrate.Text = Gfunc.GetLocalSysParam("pos", "weight_com_bond", "1200", RetailGlobal.InitFile);
            if (SIString.TryStr(combBaudrate.Text).Trim() == string.Empty)
            {
                combBaudrate.SelectedIndex = 0;
            }
            combBuf.Text = Gfunc.GetLocalSysParam("pos", "weight_com_buf", "255", RetailGlobal.InitFile);
            if (SIString.TryStr(combBuf.Text).Trim() == string.Empty)
            {
                combBuf.SelectedIndex = 0;
            }
            combCheck.Text = Gfunc.GetLocalSysParam("pos", "weight_com_check", "NONE", RetailGlobal.InitFile);
            if (SIString.TryStr(combCheck.Text).Trim() == string.Empty)
            {
                combCheck.SelectedIndex = 0;
            }
            combDatabit.Text = Gfunc.GetLocalSysParam("pos", "weight_com_databit", "6", RetailGlobal.InitFile);
            if (SIString.TryStr(combDatabit.Text).Trim() == string.Empty)
            {
                combDatabit.SelectedIndex = 0;
            }
            combStopbit.Text = Gfunc.GetLocalSysParam("pos", "weight_com_stopbit", "1", RetailGlobal.InitFile);
            if (SIString.TryStr(combStopbit.Text).Trim() == string.Empty)
            {
                combStopbit.SelectedIndex = 0;
            }
            string temStr = string.Empty;

            // 计价秤类型名称含托利多ISMART时统一换成托利多ISMART/FreshWay
            temStr = Gfunc.GetLocalSysParam("pos", "weight_com_machine" , "NONE", RetailGlobal.InitFile);
            if (temStr.Contains("托利多ISMART"))
            {
                temStr = "托利多ISMART/FreshWay";
            }
            combMachine.Text = temStr;              
            if (SIString.TryStr(combMachine.Text).Trim() == string.Empty)
            {
                combMachine.SelectedIndex = 0;
            }
            // Checkbox flags are stored as "1"/"0". Any value other than "1", including an
            // unexpected string, loads as unchecked.
            chkPricingScale.Checked = Gfunc.GetLocalSysParam("pos", "pos_get_weight", "0", RetailGlobal.InitFile) == "1";
            chkIsAuto.Checked = Gfunc.GetLocalSysParam("pos", "pos_auto_get_weight", "0", RetailGlobal.InitFile) == "1";
            chkShowWgt.Checked = Gfunc.GetLocalSysParam("pos", "pos_is_showwgt", "0", RetailGlobal.InitFile) == "1";
            chbVIVA8217.Checked = Gfunc.GetLocalSysParam("pos", "pos_is_viva8217", "0", RetailGlobal.InitFile) == "1";
            // The handler is called with null arguments so the enabled and visible state of the
            // serial fields and option checkboxes matches the model now in combMachine.Text.
            combMachine_SelectedValueChanged(null, null);
            chbAcsAa5a.Checked = Gfunc.GetLocalSysParam("pos", "pos_is_AcsAa5a", "0", RetailGlobal.InitFile) == "1";
            combMachine_SelectedValueChanged(null, null);
            cbxTCS200.Checked = Gfunc.GetLocalSysParam("pos", "pos_is_Tcs200", "0", RetailGlobal.InitFile) == "1";
            // One key drives both radio buttons: "0" checks rbdigit2 and "1" checks rbdigit3. Any
            // other stored value leaves both unchecked.
            rbdigit2.Checked = Gfunc.GetLocalSysParam("pos", "pos_is_TcsDigit", "0", RetailGlobal.InitFile) == "0";
            rbdigit3.Checked = Gfunc.GetLocalSysParam("pos", "pos_is_TcsDigit", "0", RetailGlobal.InitFile) == "1";
            combMachine_SelectedValueChanged(null, null);
            // These two boxes hold raw text here. The range checks (at least 100 and at least 20,
            // with the wait no larger than the interval) run only in the two button handlers.
            txtGetRate.Text = Gfunc.GetLocalSysParam("pos", "pos_getweight_rate", "150", RetailGlobal.InitFile);
            txtSleepTime.Text = Gfunc.GetLocalSysParam("pos", "pos_getweight_sleep", "80", RetailGlobal.InitFile);
            return true;
        }

        /// <summary>
        /// Writes every scale control back under the keys that GetCalculatePriceSettings reads.
        /// Text fields are stored as typed, without the range checks the buttons apply.
        /// </summary>
        private bool SetCalculatePriceSettings()
        {
            Gfunc.SetLocalSysParam("pos", "weight_com_port", combPort.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_bond", combBaudrate.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_buf", combBuf.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_check", combCheck.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_databit", combDatabit.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_stopbit", combStopbit.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_machine", combMachine.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_get_weight", chkPricingScale.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_auto_get_weight", chkIsAuto.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_continuity_get_weight", chkContinuity.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_is_showwgt", chkShowWgt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_is_viva8217", chbVIVA8217.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_is_AcsAa5a", chbAcsAa5a.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_is_Tcs200", cbxTCS200.Checked ? "1" : "0", RetailGlobal.InitFile);
            // Only rbdigit3 is stored, as "1" or "0". On reload "0" checks rbdigit2, so the two
            // radio buttons round-trip through one key.
            Gfunc.SetLocalSysParam("pos", "pos_is_TcsDigit", rbdigit3.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_getweight_rate", txtGetRate.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_getweight_sleep", txtSleepTime.Text, RetailGlobal.InitFile);
            return true;
        }

        /// <summary>
        /// Copies the serial fields into BalanceFatory, checks the two timing values, resolves the
        /// model, and calls SetWieght for it. Conversion errors, such as a non-numeric data-bit
        /// text or an empty parity text, land in the empty catch, so the click then shows nothing.
        /// </summary>
        private void btnDelWgt_Click(object sender, EventArgs e)
        {
            try
            {
                BalanceFatory.PrinterPort = combPort.Text;
                BalanceFatory.ByteSize = Convert.ToByte(combDatabit.Text);
                BalanceFatory.BaudRate = SIString.TryInt(combBaudrate.Text);
                BalanceFatory.StopBits = Convert.ToByte(combStopbit.Text);
                // Parity is passed as the first character of the combo text, e.g. "NONE" gives
                // 'N'. Substring throws on empty text, which the catch absorbs.
                BalanceFatory.Cparity = Convert.ToChar(combCheck.Text.Substring(0, 1));
                BalanceFatory.IsVIVA8217 = chbVIVA8217.Checked;
                BalanceFatory.IsACSAa5a = chbAcsAa5a.Checked;
                BalanceFatory.IsTCS200 = cbxTCS200.Checked;
                BalanceFatory.IsTCSDigit = rbdigit3.Checked;

                int timeRes = SIString.TryInt(txtGetRate.Text);
                // An interval below 100 is reset to "100" in the box, and the click stops after
                // the message. The user must click again to proceed with the corrected value.
                if (timeRes < 100)
                {
                    timeRes = 100;
                    txtGetRate.Text = "100";
                    MessageBox.Show("输入的指令发送频率小于最小值：100，请重新输入!", RetailGlobal.AppTitle);
                    return;
                }
                BalanceFatory.Fresh_Time = timeRes;

                int timeRes1 = SIString.TryInt(txtSleepTime.Text);
                // The wait time has a floor of 20 and behaves the same way: the box is reset, a
                // message is shown, and the method returns.
                if (timeRes1 < 20)
                {
                    timeRes1 = 20;
                    txtSleepTime.Text = "20";
                    MessageBox.Show("输入的端口等待时间小于最小值：20，请重新输入!", RetailGlobal.AppTitle);
                    return;
                }
                // The wait per read may not exceed the interval between reads. For example,
                // interval 150 with wait 80 passes, while interval 100 with wait 120 is rejected
                // before BalanceFatory is told anything about timing.
                if (timeRes1 > timeRes)
                {
                    MessageBox.Show("“每次取重的等待时间”不能大于“多久取一次重”的时间间隔，请重新输入!", RetailGlobal.AppTitle);
                    return;

                }

                // Both timings are parsed again from the text boxes. By this point they have
                // passed the checks above, so they equal timeRes and timeRes1.
                BalanceFatory.Fresh_Time = SIString.TryInt(txtGetRate.Text);
                BalanceFatory.Sleep_Time = SIString.TryInt(txtSleepTime.Text);

               
                // GetEnums maps the display name to a BalanceType. NONE, including the "NONE" list
                // entry, ends the click without touching the scale.
                BalanceType balanceType = BalanceFatory.GetEnums(combMachine.Text);

                if (balanceType == BalanceType.NONE)
                {
                    return;
                }
                BalanceFatory.SetWieght(balanceType);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Tests a reading. If a row is selected in lstPCSet and its type_id is neither "99" nor
        /// "7", the test goes to TestPcSet with "ScaleTest". Otherwise the serial fields are
        /// applied to BalanceFatory and one GetData read is tried.
        /// </summary>
        private void btnWeightText_Click(object sender, EventArgs e)
        {
            DataRowView oneRow = lstPCSet.SelectedItem as DataRowView;
            // The two flags are set before the branch, so BalanceFatory carries the current
            // checkbox state on both paths.
            BalanceFatory.IsTCS200 = cbxTCS200.Checked;
            BalanceFatory.IsTCSDigit = rbdigit3.Checked;
            if (oneRow != null && oneRow.Row["type_id"].ToString().Trim() != "99" && oneRow.Row["type_id"].ToString().Trim() != "7")
            {
                TestPcSet(oneRow.Row["type_id"].ToString().Trim(), "ScaleTest");
            }
            else
            {
                // memo collects a hint that is appended to any failure message when a timing value
                // is above its advisory maximum.
                string memo = "";
                try
                {
                    BalanceFatory.PrinterPort = combPort.Text;
                    BalanceFatory.ByteSize = Convert.ToByte(combDatabit.Text);
                    BalanceFatory.BaudRate = SIString.TryInt(combBaudrate.Text);
                    BalanceFatory.StopBits = Convert.ToByte(combStopbit.Text);
                    BalanceFatory.Cparity = Convert.ToChar(combCheck.Text.Substring(0, 1));
                    BalanceFatory.IsVIVA8217 = chbVIVA8217.Checked;
                    BalanceFatory.IsACSAa5a = chbAcsAa5a.Checked;
                    BalanceFatory.IsTCS200 = cbxTCS200.Checked;
                    BalanceFatory.IsTCSDigit = rbdigit3.Checked;

                    int timeRes = SIString.TryInt(txtGetRate.Text);
                    // Below the floor of 100 the test stops, as in btnDelWgt_Click. Above 999 the
                    // code only warns and carries on: 1500 shows the warning, runs the test, and
                    // adds the interval hint if the read fails.
                    if (timeRes < 100)
                    {
                        MessageBox.Show("多久取一次重的时间间隔不能小于：100，请重新输入!", RetailGlobal.AppTitle);
                        timeRes = 100;
                        txtGetRate.Text = "100";
                        return;
                    }
                    else if (timeRes > 999) { MessageBox.Show("请注意:多久取一次重的时间间隔设置大于最大值(999)", RetailGlobal.AppTitle); memo = " 可能是多久取一次重的时间间隔设置过大"; }
                    BalanceFatory.Fresh_Time = timeRes;

                    int timeRes1 = SIString.TryInt(txtSleepTime.Text);
                    // The wait time has a floor of 20 and a soft maximum of 100. If both values
                    // are high (interval 1500, wait 150), both warnings appear and memo holds only
                    // the wait-time hint, because it is assigned last.
                    if (timeRes1 < 20)
                    {
                        MessageBox.Show("每次取重的等待时间不能小于：20，请重新输入!", RetailGlobal.AppTitle);
                        timeRes1 = 20;
                        txtSleepTime.Text = "20";
                        return;
                    }
                    else if (timeRes1 > 100) { MessageBox.Show("请注意:每次取重的等待时间设置大于最大值(100)", RetailGlobal.AppTitle); memo = " 可能是每次取重的等待时间设置过大"; }
                    // This check comes after the soft-maximum warnings, so interval 150 with wait
                    // 200 shows the wait warning and then this refusal.
                    if (timeRes1 > timeRes)
                    {
                        MessageBox.Show("“每次取重的等待时间”不能大于“多久取一次重”的时间间隔，请重新输入!", RetailGlobal.AppTitle);
                        return;
                    }
                    // Unlike btnDelWgt_Click, Fresh_Time is set from the already checked timeRes
                    // rather than parsed again.
                    BalanceFatory.Sleep_Time = timeRes1;

                    BalanceType balanceType = BalanceFatory.GetEnums(combMachine.Text);
                    if (balanceType == BalanceType.NONE)
                    {
                        return;
                    }
                    decimal weight = 0;
                    string outValue = string.Empty;
                    // GetData fills weight through ref and returns whether the read worked.
                    // outValue is filled as well but not shown here.
                    if (BalanceFatory.GetData(balanceType, ref weight, ref outValue))
                    {
                        MessageBox.Show("测试成功！输出： " + weight.ToString(), RetailGlobal.AppTitle);
                    }
                    else
                    {
                        MessageBox.Show("测试失败！" + memo, RetailGlobal.AppTitle);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions, including conversion failures from the serial fields, are
                    // reported with their message and any memo hint, rather than silently dropped
                    // as in btnDelWgt_Click.
                    MessageBox.Show("测试失败！" + ex.Message + memo, RetailGlobal.AppTitle);
                }
            }
        }

        /// <summary>
        /// Matches the first three models by exact text and the last two by substring, and enables
        /// or shows the controls that fit each one. The fourth branch runs only while _isInit is
        /// true. It applies presets and records them in _selIsmart. The block after the chain
        /// offers to undo those presets once the selection moves to another model.
        /// </summary>
        private void combMachine_SelectedValueChanged(object sender, EventArgs e)
        {
            // These literals must equal the item text supplied by BalanceFatory.GetListName. A
            // label that differs even slightly falls through to the final else.
            if (combMachine.Text == "托力多ACS-SY(VIVA)")
            {
                combPrintPort.Enabled = true;
                combPrintName.Enabled = true;
                combBuf.Enabled = true;
                combStopbit.Enabled = true;
                combCheck.Enabled = true;
                combBaudrate.Enabled = true;
                combDatabit.Enabled = true;
                combPort.Enabled = true;
                // Each of the first three branches shows only its own option: chbVIVA8217 here,
                // chbAcsAa5a in the next, and cbxTCS200 with the digit radio buttons and gbDigit
                // in the third.
                chbVIVA8217.Visible = true;
                chbAcsAa5a.Visible = false;
                chkDS982.Enabled = false; // 寺冈数字传输
                cbxTCS200.Visible = false;
                rbdigit2.Visible = false;
                rbdigit3.Visible = false;
                gbDigit.Visible = false;
            }
            else if (combMachine.Text == "大华ACS-Aa-5a")
            {
                combPrintPort.Enabled = true;
                combPrintName.Enabled = true;
                combBuf.Enabled = true;
                combStopbit.Enabled = true;
                combCheck.Enabled = true;
                combBaudrate.Enabled = true;
                combDatabit.Enabled = true;
                combPort.Enabled = true;
                chbVIVA8217.Visible = false;
                chbAcsAa5a.Visible = true;
                chkDS982.Enabled = false; // 寺冈数字传输
                cbxTCS200.Visible = false;
                rbdigit2.Visible = false;
                rbdigit3.Visible = false;
                gbDigit.Visible = false;
            }
            else if (combMachine.Text == "TCS-200 大华计价秤")
            {
                combPrintPort.Enabled = true;
                combPrintName.Enabled = true;
                combBuf.Enabled = true;
                combStopbit.Enabled = true;
                combCheck.Enabled = true;
                combBaudrate.Enabled = true;
                combDatabit.Enabled = true;
                combPort.Enabled = true;
                chbVIVA8217.Visible = false;
                chbAcsAa5a.Visible = false;
                cbxTCS200.Visible = true;
                rbdigit2.Visible = true;
                rbdigit3.Visible = true;
                gbDigit.Visible = true;
                chkDS982.Enabled = false; // 寺冈数字传输
            }
            else if (combMachine.Text.Contains("托利多ISMART") && _isInit == true)
            {
                combPrintPort.Enabled = true;
                // Setting _selIsmart lets the block after the chain detect a later switch away
                // from this model and offer to revert the presets.
                _selIsmart = true;
                combBuf.Enabled = true;
                combStopbit.Enabled = true;
                combCheck.Enabled = true;
                combBaudrate.Enabled = true;
                combDatabit.Enabled = true;
                combPort.Enabled = true;
                chkIsAuto.Checked = true;
                cbDouble.Checked = true;
                chkDS982.Enabled = false; // 寺冈数字传输
                cbxTCS200.Visible = false;
                rbdigit2.Visible = false;
                rbdigit3.Visible = false;
                gbDigit.Visible = false;
                int index = 0;
                // IndexOf returns -1 when the item is missing, and setting SelectedIndex to -1
                // clears the combo's selection instead of throwing.
                index = combPrintName.Items.IndexOf("托利多ISMART");
                combPrintName.SelectedIndex = index;
                index = combPrtWidth.Items.IndexOf("32个字符(58mm)");
                combPrtWidth.SelectedIndex = index;
                // Called directly so the width handler runs for the newly selected width, since it
                // is not known here whether setting SelectedIndex already raised it.
                combPrtWidth_SelectedIndexChanged(null, null);
                MessageBox.Show("您当前选择的计价秤类型为\"托利多ISMART\"，已为您初始化如下设置："
                    + "\r\n【计价秤】--商品自动从计价秤中读取重量"
                    + "\r\n【双屏】--是否双屏"
                    + "\r\n【打印机】--名称型号"
                    + "\r\n【小票其它】--小票总宽", RetailGlobal.AppTitle);
            }
            else if (combMachine.Text.Contains("寺冈RM-5800/RM-5801"))
            {
                chkIsAuto.Checked = true;
                cbDouble.Checked = true;
                combBuf.SelectedIndex = 2;
                combBuf.Enabled = false;
                combStopbit.Enabled = false;
                combCheck.Enabled = false;
                combBaudrate.Enabled = false;
                combBaudrate.SelectedIndex = 4;
                combDatabit.Enabled = false;
                combDatabit.SelectedIndex = 2;
                combPort.Enabled = false;
                // This is the only branch that enables chkDS982. Every other branch disables it.
                chkDS982.Enabled = true; // 寺冈数字传输
                cbxTCS200.Visible = false;
                rbdigit2.Visible = false;
                rbdigit3.Visible = false;
                gbDigit.Visible = false;
                int index = combPrintName.Items.IndexOf("寺冈RM-5800/RM-5801");
                combPrintName.SelectedIndex = index;
                combPrintName.Enabled = false;
                combPrintPort.Enabled = false;
            }
            else
            {
                combPrintPort.Enabled = true;
                combPrintName.Enabled = true;
                combBuf.Enabled = true;
                combStopbit.Enabled = true;
                combCheck.Enabled = true;
                combBaudrate.Enabled = true;
                combDatabit.Enabled = true;
                combPort.Enabled = true;
                chbVIVA8217.Visible = false;
                chbAcsAa5a.Visible = false;
                chkDS982.Enabled = false; // 寺冈数字传输
                cbxTCS200.Visible = false;
                rbdigit2.Visible = false;
                rbdigit3.Visible = false;
                gbDigit.Visible = false;
            }

            // Runs only after a preset was applied (_selIsmart) and the model no longer contains
            // the substring. The flag is cleared before the prompt, so the question is asked once
            // per switch away. Yes clears auto-read and the double screen, sets the printer name
            // to "NONE", and sets the 40-character width.
            if (!combMachine.Text.Contains("托利多ISMART") && _isInit == true && _selIsmart == true)
            {
                int index = 0;
                _selIsmart = false;
                if (MessageBox.Show("是否需清空\"托利多ISMART\"对应的如下初始化设置："
                    + "\r\n【计价秤】--商品自动从计价秤中读取重量"
                    + "\r\n【双屏】--是否双屏"
                    + "\r\n【打印机】--名称型号"
                    + "\r\n【小票其它】--小票总宽", RetailGlobal.AppTitle, MessageBoxButtons.YesNo)
                    == DialogResult.Yes)
                {
                    chkIsAuto.Checked = false;
                    cbDouble.Checked = false;
                    index = combPrintName.Items.IndexOf("NONE");
                    combPrintName.SelectedIndex = index;
                    index = combPrtWidth.Items.IndexOf("40个字符(大于70mm)");
                    combPrtWidth.SelectedIndex = index;
                    combPrtWidth_SelectedIndexChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Loads the second-screen settings: the double-screen and picture-box flags, background
        /// colour, optional custom size, and the playlist and advertisement grids. The grids are
        /// appended to, not cleared, so rows already present remain.
        /// </summary>
        private bool InitDouble()
        {
            // 是否开启双屏
            cbDouble.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "double_module", "0", RetailGlobal.InitFile) == "1")
            {
                cbDouble.Checked = true;
            }
            // 是否调用顾客屏程序(画中画)
            cbxUsePicBox.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "use_picbox", "0", RetailGlobal.InitFile) == "1")
            {
                cbxUsePicBox.Checked = true;
            }
           
            // 背景色
            string strColor = Gfunc.GetLocalSysParam("pos", "color_red", "199", RetailGlobal.InitFile);
            tbRed.Text = strColor; 
            int r = Convert.ToInt16(strColor);
            strColor = Gfunc.GetLocalSysParam("pos", "color_green", "219", RetailGlobal.InitFile);
            tbGreen.Text = strColor;
            int g = Convert.ToInt16(strColor);
            strColor = Gfunc.GetLocalSysParam("pos", "color_blue", "242", RetailGlobal.InitFile);
            tbBlue.Text = strColor;
            int b = Convert.ToInt16(strColor);
            lbColor.BackColor = Color.FromArgb(r, g, b);

            // 自定义宽高
            strColor = Gfunc.GetLocalSysParam("pos", "double_set_wh", "0", RetailGlobal.InitFile);
            // The width and height boxes are filled only when the custom-size flag is "1".
            // Otherwise they keep their current text and are disabled.
            if (strColor == "1")
            {
                cbWH.Checked = true;
                tbWidth.Enabled = true;
                tbHeight.Enabled = true;
                tbWidth.Text = Gfunc.GetLocalSysParam("pos", "double_set_width", "800", RetailGlobal.InitFile);
                tbHeight.Text = Gfunc.GetLocalSysParam("pos", "double_set_height", "600", RetailGlobal.InitFile);
            }
            else
            {
                cbWH.Checked = false;
                tbWidth.Enabled = false;
                tbHeight.Enabled = false;
            }

            // 播放列表
            string strPlayerList = Gfunc.GetLocalSysParam("pos", "player_list", "", RetailGlobal.InitFile);
            int posChar = 0;
            posChar = strPlayerList.IndexOf('&');
            string C_2 = "";
            while (posChar >= 0)
            {
                C_2 = strPlayerList.Substring(0, posChar);
                // IndexOf must be greater than 0, so an entry that starts with a tag (an empty
                // name) is not treated as tagged. It falls to the else branch with its full text.
                if (C_2.IndexOf("[hd]") > 0)
                {
                    // 总部统一管理列表
                    dgvB.Rows.Add(new string[] { dgvB.RowCount.ToString(), C_2.Substring(0, C_2.IndexOf("[hd]")), "是" });
                }
                else if (C_2.IndexOf("[bd]") > 0)
                {
                    // 本门店管理列表
                    dgvB.Rows.Add(new string[] { dgvB.RowCount.ToString(), C_2.Substring(0, C_2.IndexOf("[bd]")), "否" });
                }
                else
                {
                    // An entry with no tag takes its managed flag from
                    // RetailGlobal.IsUnifySetAdvertise.
                    string strManageListFlag = RetailGlobal.IsUnifySetAdvertise ? "是" : "否";
                    dgvB.Rows.Add(new string[] { dgvB.RowCount.ToString(), C_2, strManageListFlag });
                }
                strPlayerList = strPlayerList.Substring(posChar + 1);
                posChar = strPlayerList.IndexOf('&');
            }

            // 广告列表
            string strAdvertise = Gfunc.GetLocalSysParam("pos", "adp_list", "", RetailGlobal.InitFile);
            posChar = strAdvertise.IndexOf('&');
            while (posChar >= 0)
            {
                C_2 = strAdvertise.Substring(0, posChar);
                if (C_2.IndexOf("[hd]") > 0)
                {
                    dgvG.Rows.Add(new string[] { dgvG.RowCount.ToString(), C_2.Substring(0, C_2.IndexOf("[hd]")), "是" });
                }
                else if (C_2.IndexOf("[bd]") > 0)
                {
                    dgvG.Rows.Add(new string[] { dgvG.RowCount.ToString(), C_2.Substring(0, C_2.IndexOf("[bd]")), "否" });
                }
                else
                {
                    string strManageListFlag = RetailGlobal.IsUnifySetAdvertise ? "是" : "否";
                    dgvG.Rows.Add(new string[] { dgvG.RowCount.ToString(), C_2, strManageListFlag });
                }
                strAdvertise = strAdvertise.Substring(posChar + 1);
                posChar = strAdvertise.IndexOf('&');
            }

            // 根据是否总部统一管理禁用对应的编辑按钮
            if (RetailGlobal.IsUnifySetAdvertise)
            {
                buttonExBUpdate.Enabled = true;
                buttonExB1.Enabled = true;
                buttonExB2.Enabled = true;
                buttonExGUpdate.Enabled = true;
                buttonExG8.Enabled = true;
                buttonExG7.Enabled = true;
            }
            else
            {
                buttonExBUpdate.Enabled = false;
                buttonExB1.Enabled = true;
                buttonExB2.Enabled = true;
                buttonExGUpdate.Enabled = false;
                buttonExG8.Enabled = true;
                buttonExG7.Enabled = true;
            }
            return true;
        }

        /// <summary>
        /// Writes the second-screen settings back. Colour and size texts are stored as typed, and
        /// the size is stored even when cbWH is unchecked. Both grids are rebuilt in the format
        /// InitDouble parses.
        /// </summary>
        private bool SaveDoulb()
        {
            Gfunc.SetLocalSysParam("pos", "double_module", cbDouble.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "use_picbox", cbxUsePicBox.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "color_red", tbRed.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "color_green", tbGreen.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "color_blue", tbBlue.Text, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "double_set_wh", cbWH.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "double_set_width", tbWidth.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "double_set_height", tbHeight.Text, RetailGlobal.InitFile);

            string strPlayerList = string.Empty;
            string strAdvertise = string.Empty;
            // Rows whose name cell is empty or null (such as a blank row from buttonExG8_Click)
            // are skipped. "是" becomes [hd] and any other flag becomes [bd], so an untagged entry
            // loaded from an older value is saved tagged. For example, rows ("a.mp4", "是") and
            // ("b.avi", "否") give "a.mp4[hd]&b.avi[bd]&".
            for (int i = 0; i < dgvB.RowCount; i++)
            {
                if (SIString.TryStr(dgvB.Rows[i].Cells["filename"].Value) != "")
                {
                    if (SIString.TryStr(dgvB.Rows[i].Cells["hdManageList"].Value) == "是")
                    {
                        strPlayerList = strPlayerList + dgvB.Rows[i].Cells["filename"].Value.ToString().Trim() + "[hd]" + "&";
                    }
                    else
                    {
                        strPlayerList = strPlayerList + dgvB.Rows[i].Cells["filename"].Value.ToString().Trim() + "[bd]" + "&";
                    }
                }
            }
            for (int i = 0; i < dgvG.RowCount; i++)
            {
                if (SIString.TryStr(dgvG.Rows[i].Cells["filepath"].Value) != "")
                {
                    if (SIString.TryStr(dgvG.Rows[i].Cells["hdManageAd"].Value) == "是")
                    {
                        strAdvertise = strAdvertise + dgvG.Rows[i].Cells["filepath"].Value.ToString().Trim() + "[hd]" + "&";
                    }
                    else
                    {
                        strAdvertise = strAdvertise + dgvG.Rows[i].Cells["filepath"].Value.ToString().Trim() + "[bd]" + "&";
                    }
                }
            }

            Gfunc.SetLocalSysParam("pos", "player_list", strPlayerList, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "adp_list", strAdvertise, RetailGlobal.InitFile);
            return true;
        }

        /// <summary>
        /// Mirrors the enabling done in InitDouble, so the size boxes are editable only while
        /// custom size is checked.
        /// </summary>
        private void cbWH_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWH.Checked)
            {
                tbWidth.Enabled = true;
                tbHeight.Enabled = true;
            }
            else
            {
                tbWidth.Enabled = false;
                tbHeight.Enabled = false;
            }
        }

        /// <summary>
        /// Appends the chosen video file as a store-managed ("否") row numbered with the current
        /// RowCount, then moves the selection onto it. Cancelling the dialog adds nothing.
        /// </summary>
        private void buttonExB1_Click(object sender, EventArgs e)
        {
            string oc_file;
            OpenFileDialog file = new OpenFileDialog();
            file.Filter = "MPG Files(*.MPG)|*.MPG|WMV Files(*.WMV)|*.WMV" + @"|AVI Files(*.AVI)|*.AVI|All Files(*.*)|*.*";
            if (file.ShowDialog() == DialogResult.OK)
            {
                oc_file = file.FileName;
                string[] row = { dgvB.RowCount.ToString(), oc_file, "否" };
                dgvB.Rows.Add(row);
                dgvB.CurrentCell = dgvB[0, dgvB.RowCount - 1];
            }
        }

        /// <summary>
        /// A row with an empty flow_id is ignored. When advertising is managed centrally, rows
        /// flagged "是" cannot be removed. Numbers in the other rows are not renumbered after
        /// removal.
        /// </summary>
        private void buttonExB2_Click(object sender, EventArgs e)
        {
            if (dgvB.CurrentRow != null)
            {
                if (SIString.TryStr(dgvB.CurrentRow.Cells["flow_id"].Value) == "")
                {
                    return;
                }
                if (RetailGlobal.IsUnifySetAdvertise == true && SIString.TryStr(dgvB.CurrentRow.Cells["hdManageList"].Value) == "是")
                {
                    MessageBox.Show("总部统一管理双屏播放及广告列表，不允许删除总部统一管理的数据！", RetailGlobal.AppTitle);
                    return;
                }
                dgvB.Rows.Remove(dgvB.CurrentRow);
            }
        }

        /// <summary>
        /// Moves the current playlist entry up by swapping only its filename and flag with the row
        /// above. flow_id stays in place, so the numbering column keeps its order, and the
        /// selection follows the moved entry. Row 0 and rows with empty cells are left alone.
        /// </summary>
        private void buttonExB4_Click(object sender, EventArgs e)
        {
            if (dgvB.CurrentRow == null)
            {
                return;
            }
            if (dgvB.Rows.IndexOf(dgvB.CurrentRow) <= 0)
            {
                return;
            }
            if (SIString.TryStr(dgvB.CurrentRow.Cells["flow_id"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(dgvB.CurrentRow.Cells["filename"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(dgvB.CurrentRow.Cells["hdManageList"].Value) == "")
            {
                return;
            }
            string tempValue = SIString.TryStr(dgvB.CurrentRow.Cells["filename"].Value);
            string tempValue2 = SIString.TryStr(dgvB.CurrentRow.Cells["hdManageList"].Value);
            dgvB.CurrentRow.Cells["filename"].Value = dgvB.Rows[dgvB.CurrentRow.Index - 1].Cells["filename"].Value;
            dgvB.CurrentRow.Cells["hdManageList"].Value = dgvB.Rows[dgvB.CurrentRow.Index - 1].Cells["hdManageList"].Value;
            dgvB.Rows[dgvB.CurrentRow.Index - 1].Cells["filename"].Value = tempValue;
            dgvB.Rows[dgvB.CurrentRow.Index - 1].Cells["hdManageList"].Value = tempValue2;
            dgvB.CurrentCell = dgvB[0, dgvB.CurrentRow.Index - 1];
        }

        /// <summary>
        /// Moves the entry down the same way. The next row must have a flow_id, which stops a swap
        /// into a blank trailing row, and the last row cannot move.
        /// </summary>
        private void buttonExB3_Click(object sender, EventArgs e)
        {
            if (dgvB.CurrentRow == null)
            {
                return;
            }
            if (dgvB.Rows.IndexOf(dgvB.CurrentRow) == dgvB.RowCount - 1)
            {
                return;
            }
            if (SIString.TryStr(dgvB.Rows[dgvB.CurrentRow.Index + 1].Cells["flow_id"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(dgvB.CurrentRow.Cells["filename"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(dgvB.CurrentRow.Cells["hdManageList"].Value) == "")
            {
                return;
            }
            string tempValue = dgvB.CurrentRow.Cells["filename"].Value.ToString();
            string tempValue2 = SIString.TryStr(dgvB.CurrentRow.Cells["hdManageList"].Value);
            dgvB.CurrentRow.Cells["filename"].Value = dgvB.Rows[dgvB.CurrentRow.Index + 1].Cells["filename"].Value;
            dgvB.CurrentRow.Cells["hdManageList"].Value = dgvB.Rows[dgvB.CurrentRow.Index + 1].Cells["hdManageList"].Value;
            dgvB.Rows[dgvB.CurrentRow.Index + 1].Cells["filename"].Value = tempValue;
            dgvB.Rows[dgvB.CurrentRow.Index + 1].Cells["hdManageList"].Value = tempValue2;
            dgvB.CurrentCell = dgvB[0, dgvB.CurrentRow.Index + 1];
        }

        /// <summary>
        /// Adds an empty, store-managed advertisement row for the path to be typed into the grid.
        /// If left empty, SaveDoulb skips it.
        /// </summary>
        private void buttonExG8_Click(object sender, EventArgs e)
        {
            string[] row = { dgvG.RowCount.ToString(), "", "否" };
            dgvG.Rows.Add(row);
            dgvG.CurrentCell = dgvG[0, dgvG.RowCount - 1];
        }

        /// <summary>
        /// Same rules as buttonExB2_Click, keyed on flow_no and hdManageAd: rows with no number are
        /// ignored, and centrally managed rows are protected while the unified flag is on.
        /// </summary>
        private void buttonExG7_Click(object sender, EventArgs e)
        {
            if (dgvG.CurrentRow != null)
            {
                if (SIString.TryStr(dgvG.CurrentRow.Cells["flow_no"].Value) == "")
                {
                    return;
                }
                if (RetailGlobal.IsUnifySetAdvertise == true && SIString.TryStr(dgvG.CurrentRow.Cells["hdManageAd"].Value) == "是")
                {
                    MessageBox.Show("总部统一管理双屏播放及广告列表，不允许删除总部统一管理的数据！", RetailGlobal.AppTitle);
                    return;
                }
                dgvG.Rows.Remove(dgvG.CurrentRow);
            }
        }

        /// <summary>
        /// Moves the current advertisement up by swapping filepath and hdManageAd with the row
        /// above, leaving flow_no in place. The selection follows the entry, and the first row or
        /// rows with empty cells are not moved.
        /// </summary>
        private void buttonExG5_Click(object sender, EventArgs e)
        {
            if (dgvG.CurrentRow == null)
            {
                return;
            }
            if (dgvG.Rows.IndexOf(dgvG.CurrentRow) <= 0)
            {
                return;
            }
            if (SIString.TryStr(dgvG.CurrentRow.Cells["flow_no"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(dgvG.CurrentRow.Cells["filepath"].Value) == "")
            {
                return;
            }
            if (SIString.TryStr(dgvG.CurrentRow.Cells["hdManageAd"].Value) == "")
            {
                return;
            }
            string tempValue = SIString.TryStr(dgvG.CurrentRow.Cells["filepath"].Value);
            string tempValue2 = SIString.TryStr(dgvG.CurrentRow.Cells["hdManageAd"].Value);
            dgvG.CurrentRow.Cells["filepath"].Value = dgvG.Rows[dgvG.CurrentRow.Index - 1].Cells["filepath"].Value;
            dgvG.CurrentRow.Cells["hdManageAd"].Value = dgvG.Rows[dgvG.CurrentRow.Index - 1].Cells["hdManageAd"].Value;
            dgvG.Rows[dgvG.CurrentRow.Index - 1].Cells["filepath"].Value = tempValue;
            dgvG.Rows[dgvG.CurrentRow.Index - 1].Cells["hdManageAd"].Value = tempValue2;
            dgvG.CurrentCell = dgvG[0, dgvG.CurrentRow.Index - 1];
        }
    }
}
