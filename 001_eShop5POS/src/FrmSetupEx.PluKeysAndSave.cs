/*
 * Saves the setup form's settings and manages the sale shortcut keys and the item (PLU) shortcut
 * grid. Pricing-scale options and serial-port values are written to the "PricingScale" group of
 * RetailGlobal.InitFile. Function-key assignment and item-key validation share the _keyUsed
 * dictionary, which is keyed by key text, so a key claimed by a function is refused for an item
 * and the reverse. The grid is bound to _plukey by GetPluKeysSettings, and SetKeys and
 * SetPluKeysSettings read the grid rows, so it should be loaded first. Save and btnSave_Click run
 * the per-tab setters in a fixed order and stop at the first one that returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS.MODEL;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using System.Text;
using System.Linq;
using AutoPosAPI;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        #region 称重设置

        // 称重设置
        private bool SetPricingScaleSettings()
        {
            // Any exception thrown inside this block is caught, and the method still returns true,
            // so a failed write does not stop the save chain.
            try {
                // The check uses the values as typed, before the floors below are applied. For
                // example, rate 90 with wait 100 is rejected, and returning false stops Save at
                // this step.
                if (txtGetRate.Text.TryInt(150) < txtSleepTime.Text.TryInt(80)) {
                    MessageBox.Show("指令发送频率必须大于端口等待时间", RetailGlobal.AppTitle);
                    return false;
                }

                // Each checkbox is stored as "1" or "0" under the "PricingScale" group of the
                // local init file.
                Gfunc.SetLocalSysParam("PricingScale", "ds982", this.chkDS982.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("PricingScale", "getweight", chkPricingScale.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("PricingScale", "pos_auto_get_weight", chkIsAuto.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("PricingScale", "pos_continuity_get_weight", chkContinuity.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("PricingScale", "pos_is_showwgt", chkShowWgt.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("PricingScale", "pos_is_viva8217", chbVIVA8217.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("PricingScale", "pos_is_AcsAa5a", chbAcsAa5a.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("PricingScale", "pos_is_Tcs200", cbxTCS200.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("PricingScale", "pos_is_TcsDigit", rbdigit3.Checked ? "1" : "0", RetailGlobal.InitFile);

                // The serial-port settings are stored as the combo boxes' text, unchanged.
                Gfunc.SetLocalSysParam("PricingScale", "com_machine", combMachine.Text, RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("PricingScale", "com_port", combPort.Text, RetailGlobal.InitFile);   // 设置端口号
                Gfunc.SetLocalSysParam("PricingScale", "com_databit", combDatabit.Text, RetailGlobal.InitFile);    // 数据位
                Gfunc.SetLocalSysParam("PricingScale", "comb_baudrate", combBaudrate.Text, RetailGlobal.InitFile); // 波特率
                Gfunc.SetLocalSysParam("PricingScale", "comb_stopbit", combStopbit.Text, RetailGlobal.InitFile);    // 停止位
                Gfunc.SetLocalSysParam("PricingScale", "comb_check", combCheck.Text, RetailGlobal.InitFile);    // 校验
                Gfunc.SetLocalSysParam("PricingScale", "comb_buf", combBuf.Text, RetailGlobal.InitFile); // 输入/出缓冲区大小

                // The rate has a floor of 100. For example, rate 50 with wait 30 passes the check
                // above and is stored as 100.
                int getRate = txtGetRate.Text.TryInt(150);
                if (getRate < 100) {
                    getRate = 100;
                }

                Gfunc.SetLocalSysParam("PricingScale", "pos_getweight_rate", getRate.ToString(), RetailGlobal.InitFile);    // 指令发送频率

                // The wait has a floor of 20. For example, an entered 10 is stored as 20.
                int sleepTime = txtSleepTime.Text.TryInt(80);
                if (sleepTime < 20) {
                    sleepTime = 20;
                }
                Gfunc.SetLocalSysParam("PricingScale", "pos_getweight_sleep", sleepTime.ToString(), RetailGlobal.InitFile);
            }
            catch (Exception) {
            }

            return true;
        }

        #endregion


        #region 系统设置


        #region 销售按键

        // 设置当前按键
        private void SetKeys(Button funcBtn, Keys key, string tabType)
        {
            #region 判断能否使用
            // Modifier keys, Esc, NumLock, digit keys, arrow keys and Decimal are ignored with no
            // tip, so the button keeps its current key.
            if (key == Keys.Shift) {
                return;
            }
            if (key == Keys.ControlKey || key == Keys.Control) {
                return;
            }
            if (key == Keys.Alt) {
                return;
            }
            if (key == Keys.Escape) {
                return;
            }

            if (key == Keys.NumLock) {
                return;
            }
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9)// 小键盘
            {
                return;
            }
            if (key >= Keys.D0 && key <= Keys.D9)// 数字键
            {
                return;
            }

            if (key == Keys.Up || key == Keys.Down) {
                return;
            }
            if (key == Keys.Left || key == Keys.Right) {
                return;
            }
            if (key == Keys.Decimal) {
                return;
            }
            #endregion

            // desckey is both the text shown on the button and the key used in _keyUsed. When
            // ParseKeyCode returns "", Return becomes "ENTER" and any other key uses its Keys enum
            // name.
            string desckey = Gfunc.ParseKeyCode(false, key);
            if (desckey == "") {
                if (key == Keys.Return) {
                    desckey = "ENTER";
                }
                else {
                    desckey = key.ToString();
                }
            }

            // 本程序不能用"."
            string tips;
            // A key described as "." or "'" is refused with a tip on the current tab.
            if (desckey == ".") {
                tips = string.Format("提示信息：当前按键“{0}”不可用作快捷键，请选择其它按键！", desckey);
                this.showTips(tabType, tips, false);
                return;
            }

            if (desckey.Trim() == "'") {
                tips = string.Format("提示信息：当前按键“{0}”不可用作快捷键，请选择其它按键！", desckey);
                this.showTips(tabType, tips, false);
                return;
            }

            // The button Tag must hold "id|name". A Tag with no '|' leaves one element, and tag[1]
            // then throws.
            string[] tag = funcBtn.Tag.ToString().Split('|');
            string funcID = tag[0];
            string funcName = tag[1];
            // This is the button's current key text, lowercased. It is the entry removed from
            // _keyUsed when the key is cleared or replaced.
            string custfunName = funcBtn.Text.ToLower();

            #region 删除按键
            // Delete clears the assignment. It removes the old key entry and stores a record with
            // an empty pos_key under funcID + "&&", adding that record if none exists yet.
            if (key == Keys.Delete) {
                this.lblTips.Text = "提示信息：已取消快捷键";
                t_rm_function fuc1 = null;
                fuc1 = new t_rm_function();
                fuc1.func_id = funcID;
                fuc1.func_name = funcName;
                fuc1.func_udname = funcName;
                fuc1.pos_key = "";
                if (_keyUsed.ContainsKey(custfunName)) {
                    _keyUsed.Remove(custfunName);
                }

                if (_keyUsed.ContainsKey(funcID + "&&")) {
                    _keyUsed[funcID + "&&"] = fuc1;
                }
                else {
                    _keyUsed.Add(funcID + "&&", fuc1);
                }

                funcBtn.Text = "";
                funcBtn.Focus();
                _keyNeedSavKey = true;
                return;
            }
            #endregion

            #region 设置按键
            // If another function already owns this key, a tip names that function. If this same
            // function owns it, nothing changes. Either way the method returns here, so the Add
            // further down never meets an existing key.
            if (_keyUsed.ContainsKey(desckey)) {
                if (_keyUsed[desckey].func_id != funcID) {
                    tips = string.Format("提示信息：当前按键已经被“{0}”使用，请选择其它按键！", _keyUsed[desckey].func_name);
                    this.showTips(tabType, tips, false);
                }
                return;
            }
            #endregion

            #region 判断商品快捷键是否可用
            // The item grid is compared case-insensitively, and only rows that have an item_no
            // count, so a function cannot take a key already given to an item.
            if (funcID != "") {
                foreach (DataGridViewRow row in dGVplukeys.Rows) {
                    if (!(row.Cells["item_no"].Value.TryStr().Trim() == string.Empty)) {
                        if (row.Cells["plu_key"].Value.TryStr().Trim().ToLower() == desckey.Trim().ToLower()) {
                            string tips1;
                            tips1 = string.Format("提示信息：当前按键“{0}”已经在商品自定义中被商品“{1}”使用，请选择其它按键！", desckey, row.Cells["item_name"].Value.TryStr().Trim());
                            this.showTips(tabType, tips1, true);
                            return;
                        }
                    }
                }
            }


            // This button text marks a function that the back office has not enabled, so no key
            // can be bound to it.
            if (funcBtn.Text == "后台屏蔽") {
                string msg = "提示信息：后台[POS功能设置]应先定义该功能键或使该键可用！";
                this.showTips(tabType, msg, false);
                return;
            }
            #endregion

            // The new record carries the function id and name plus the chosen key text.
            t_rm_function fuc = null;
            fuc = new t_rm_function();
            fuc.func_id = funcID;
            fuc.func_name = funcName;
            fuc.func_udname = funcName;
            fuc.pos_key = desckey;

            // The previous key of this function is released before the new one is added.
            if (_keyUsed.ContainsKey(custfunName)) {
                _keyUsed.Remove(custfunName);
            }

            // The "&&" record is only updated here when an earlier Delete created it. It is not
            // added on this path.
            if (_keyUsed.ContainsKey(funcID + "&&")) {
                _keyUsed[funcID + "&&"] = fuc;
            }

            _keyUsed.Add(desckey, fuc);

            funcBtn.Text = desckey;
            funcBtn.Focus();
            string tip = "提示信息：按方向键选择功能！";
            this.showTips(tabType, tip, false);
            // Marks that key assignments have changed.
            _keyNeedSavKey = true;
        }

        private void btnKeyPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Every key pressed on a function button is routed to SetKeys. "saleShortcutKey"
            // selects where showTips shows its messages.
            this.SetKeys((System.Windows.Forms.Button)sender, e.KeyCode, "saleShortcutKey");
        }


        #endregion

        #region 系统快捷键设置

        private bool GetPluKeysSettings()
        {
            // The list is rebuilt from the business layer on each call, so edits in the grid that
            // were not saved are discarded.
            _plukey.Clear();
            t_sys_plukey items = null;

            foreach (var item in RetailGlobal.Bll.GetPluKey()) {
                items = new t_sys_plukey();
                // Values are read through ToString, so each stored item_no, item_name and plu_key
                // must be non-null.
                items.item_no = item.Value.item_no.ToString();
                items.item_name = item.Value.item_name.ToString();
                items.plu_key = item.Value.plu_key.ToString();
                items.memo = item.Value.memo;
                _plukey.Add(items);
            }

            int rownum = 0;
            // The grid is padded with blank rows to 100. For example, 37 stored keys get 63 blank
            // rows. A list of 100 or more is neither padded nor trimmed.
            if (_plukey.Count < 100) {
                for (rownum = _plukey.Count; rownum < 100; rownum++) {
                    items = new t_sys_plukey();
                    items.item_no = string.Empty;
                    items.item_name = string.Empty;
                    items.plu_key = string.Empty;
                    items.memo = string.Empty;
                    _plukey.Add(items);
                }
            }

            // The grid is bound to _plukey. The DisplayIndex calls fix the column order as item
            // number, name, key, memo.
            dGVplukeys.DataSource = _plukey;
            dGVplukeys.Columns["item_no"].DisplayIndex = 0;
            dGVplukeys.Columns["item_name"].DisplayIndex = 1;
            dGVplukeys.Columns["plu_key"].DisplayIndex = 2;
            dGVplukeys.Columns["memo"].DisplayIndex = 3;
            dGVplukeys.Refresh();
            return true;
        }

        // 商品快捷键设置
        private bool SetPluKeysSettings()
        {
            // Only rows whose first cell is non-empty and whose plu_key is non-empty reach
            // SetPluKey. An item with no key is dropped.
            List<t_sys_plukey> plukey = new List<t_sys_plukey>();
            t_sys_plukey tItem = null;
            for (int i = 0, j = this.dGVplukeys.RowCount; i < j; i++) {
                if (dGVplukeys.Rows[i].Cells[0].Value != null && dGVplukeys.Rows[i].Cells[0].Value.ToString() != string.Empty) {
                    tItem = new t_sys_plukey();
                    tItem.item_no = dGVplukeys.Rows[i].Cells["item_no"].Value.TryStr();
                    tItem.item_name = dGVplukeys.Rows[i].Cells["item_name"].Value.TryStr();
                    tItem.plu_key = dGVplukeys.Rows[i].Cells["plu_key"].Value.TryStr();
                    // A null memo cell is stored as an empty string.
                    if (dGVplukeys.Rows[i].Cells[3].Value == null) {
                        tItem.memo = string.Empty;
                    }
                    else {
                        tItem.memo = dGVplukeys.Rows[i].Cells["memo"].Value.ToString();
                    }

                    if (!string.IsNullOrEmpty(tItem.plu_key)) {
                        plukey.Add(tItem);
                    }
                }
            }

            RetailGlobal.Bll.SetPluKey(plukey);
            return true;
        }

        private void dGVplukeys_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the 1-based row number in the row header, 20 px right and 5 px down from the
            // row's corner. For example, RowIndex 0 draws "1".
            using (SolidBrush b = new SolidBrush(this.dGVplukeys.RowHeadersDefaultCellStyle.ForeColor)) {
                string index = e.RowIndex.ToString();
                int rolew = 0;
                rolew = Convert.ToInt32(index) + 1;
                string lineNo = rolew.ToString();
                e.Graphics.DrawString(lineNo, e.InheritedRowStyle.Font, b, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 5);
            }
        }

        private void dGVplukeys_cellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex below zero is not a data row, so it is ignored.
            if (e.RowIndex < 0) {
                return;
            }

            // In the item-number column, a blank value is accepted as is. A value duplicated in
            // another row, or one with no matching item, is cleared.
            if (e.ColumnIndex == dGVplukeys.Columns["item_no"].Index) {
                // 商品编码    
                if (dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == string.Empty) {
                    return;
                }

                string tempvalue = dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                for (int i = 0, j = this.dGVplukeys.Rows.Count; i < j; i++) {
                    if (dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value == null || dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value.ToString() == string.Empty) {
                        continue;
                    }

                    // The match is an exact string compare. Clearing the cell raises this handler
                    // again, where the blank-value guard returns at once.
                    if (dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value.ToString() == tempvalue && i != e.RowIndex) {
                        System.Windows.Forms.MessageBox.Show(string.Format(Language.GetString("#0345"), tempvalue), RetailGlobal.AppTitle);
                        dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                        return;
                    }
                }

               EVMETOR.MODEL.t_rm_saleflow itemInfo = null;
                // Looks the item up for the current branch. The last two arguments pass the
                // PrtItemName == "4" flag and the VIP price type.
                itemInfo = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, tempvalue, 0, RetailGlobal.PrtItemName.Equals("4"), RetailGlobal.VipPriceType);
                if (itemInfo == null) {
                   System.Windows.Forms.MessageBox.Show(string.Format(Language.GetString("#0021"), tempvalue), RetailGlobal.AppTitle);
                    dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                    return;
                }

                // Fills in the name. The change then raised for item_name matches neither column
                // branch, so nothing more happens.
                dGVplukeys.Rows[e.RowIndex].Cells["item_name"].Value = itemInfo.item_name;
                return;
            }

            if (e.ColumnIndex == dGVplukeys.Columns["plu_key"].Index) {
                //快捷键
                if (dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == string.Empty) {
                    return;
                }

                string tempvalue = dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                // The duplicate check in the key column is an exact, case-sensitive compare,
                // unlike the case-insensitive grid scan in SetKeys.
                for (int i = 0, j = this.dGVplukeys.Rows.Count; i < j; i++) {
                    if (dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value == null || dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value.ToString() == string.Empty) {
                        continue;
                    }

                    if (dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value.ToString() == tempvalue && i != e.RowIndex) {
                        System.Windows.Forms.MessageBox.Show(string.Format(Language.GetString("#0346"), tempvalue), RetailGlobal.AppTitle);
                        dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                        return;
                    }
                }

                // char.IsNumber is true for any Unicode numeric character, fullwidth digits
                // included. One such character rejects the whole key.
                foreach (char c in tempvalue) {
                    if (char.IsNumber(c))// 可含有中文数字
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format(Language.GetString("#0347")), RetailGlobal.AppTitle); //"不能是数字!
                        dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                        return;
                    }
                }

                // An exact match against a key already held by a custom function is refused and
                // names that function.
                if (_keyUsed.ContainsKey(tempvalue)) {
                    System.Windows.Forms.MessageBox.Show(string.Format("快捷键[{0}]已被自定义功能[{1}]使用，请选择其他按键！", tempvalue, _keyUsed[tempvalue].func_name), RetailGlobal.AppTitle);
                    dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                    return;
                }

                // These characters are refused in item keys, checked through
                // CommonMethod.IsSpecialChar.
                string badkeys = "[ ] / 。 、"; //不可用的按键
                if (CommonMethod.IsSpecialChar(tempvalue, badkeys)) {
                    System.Windows.Forms.MessageBox.Show(string.Format("商品快捷键中不能包含以下特殊字符[]/。、"), RetailGlobal.AppTitle);
                    dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                    return;
                }
            }
        }
        #endregion

        private void tvMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Right while the custom-keys node is selected moves focus to btnDel.
            if (tvMain.SelectedNode.Name == "tvCustomKeys" && e.KeyCode == Keys.Right) {
                btnDel.Focus();
            }
        }

        public void SetStringFormat(string strValue, TextBoxEx txtBox, ComboBox dlList)
        {
            if (string.IsNullOrEmpty(strValue)) {
                txtBox.Text = string.Empty;
            }
            // The value is trimmed before parsing. A value with no "/" fills the text box whole
            // and selects alignment index 0.
            strValue = strValue.TryStr().Trim();
            int HasCharIndex = strValue.IndexOf("/");
            if (HasCharIndex < 0) {
                txtBox.Text = strValue;
                dlList.SelectedIndex = 0;
                return;
            }
            // Expects "text/N" with a single digit after the slash. For example, "Shop/2" gives
            // the text "Shop" and "2", so index 1 is selected.
            string firstStr = strValue.Substring(0, strValue.Length - 2);
            string secondStr = strValue.Substring(strValue.Length - 1, 1);
            txtBox.Text = firstStr;
            if (secondStr == "2") {
                dlList.SelectedIndex = 1;
                return;
            }
            if (secondStr == "3") {
                dlList.SelectedIndex = 2;
                return;
            }
            // "1", or any digit other than 2 or 3, selects index 0.
            dlList.SelectedIndex = 0;
        }

        public string GetStringFormat(TextBoxEx txtBox, ComboBox dlList)
        {
            string str = string.Empty;
            // This is the reverse of SetStringFormat: 居中 maps to 2, 居右 to 3, anything else to 1.
            // For example, "Shop" with 居中 gives "Shop/2", which SetStringFormat reads back as
            // index 1.
            if (dlList.Text.Trim() == "居中") {
                str = "2";
            }
            else if (dlList.Text.Trim() == "居右") {
                str = "3";
            }
            else {
                str = "1";
            }
            return txtBox.Text.Trim() + "/" + str;
        }

        #region 保存设置

        // 保存设置
        private void Save()
        {
            // Runs the setters in order and stops at the first one that returns false. Steps
            // already run are not undone here. Unlike btnSave_Click, this path shows no message
            // and leaves DialogResult unset.
            if (_setType == Convert.ToInt32(PosSetType.POSSetType)) {
                if (!this.SetGeneralSettings()) {
                    return;
                }

                if (!this.SetPosOtherSettings()) {
                    return;
                }

                if (!this.SetPrintHeaderSettings()) {
                    return;
                }

                if (!this.SetPrintDetailSettings()) {
                    return;
                }

                if (!this.SetPrintFooterSettings()) {
                    return;
                }

                if (!this.SetPrintOtherSettings()) {
                    return;
                }

                if (!this.SetPosPrinterSettings()) {
                    return;
                }
                if (!this.SetCardRWSettings()) {
                    return;
                }

                if (!this.SetCalculatePriceSettings()) {
                    return;
                }

                if (!this.SaveDoulb()) {
                    return;
                }

                if (!this.SetCustomKeySettings()) {
                    return;
                }

                if (!this.SetPluKeysSettings()) {
                    return;
                }

                if (!SetSecuritySettings()) {
                    return;
                }

                // This step returns false only when the scale rate is below the port wait.
                if (!SetPricingScaleSettings()) {
                    return;
                }

                if (!this.SetPluKeyItem()) {
                    return;
                }

                if (!this.setDiykeySettings()) {
                    return;
                }

                if (!this.SetKitchenPrinterSetting()) {
                    return;
                }

                if (!this.SetLabelPrinterSetting()) {
                    return;
                }

                if (!this.SetLabelPrintFormat()) {
                    return;
                }

                if (!this.SetKitchenDetailFormat()) {
                    return;
                }

                if (!this.SaveUnionPaySet()) {
                    return;
                }

                if (!this.SaveAutoDownPic()) {
                    return;
                }

                if (!this.SavePCScalesType()) {
                    return;
                }

                if (!this.setDiyPaykeySettings()) {
                    return;
                }
            }

            else if (_setType == Convert.ToInt32(PosSetType.BaSetType)) {
                if (!this.SetBalanceSettings()) {
                    return;
                }
            }
        }
        #endregion

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Runs the same chain as Save, stopping at the first false, plus five more steps: OSD,
            // JSF, face recognition, other keys and the YBZ label format.
            if (_setType == Convert.ToInt32(PosSetType.POSSetType)) {
                if (!this.SetGeneralSettings()) {
                    return;
                }

                if (!this.SetPosOtherSettings()) {
                    return;
                }

                if (!this.SetPrintHeaderSettings()) {
                    return;
                }

                if (!this.SetPrintDetailSettings()) {
                    return;
                }

                if (!this.SetPrintFooterSettings()) {
                    return;
                }

                if (!this.SetPrintOtherSettings()) {
                    return;
                }

                if (!this.SetPosPrinterSettings()) {
                    return;
                }
                if (!this.SetCardRWSettings()) {
                    return;
                }

                if (!this.SetCalculatePriceSettings()) {
                    return;
                }

                if (!this.SaveDoulb()) {
                    return;
                }

                if (!this.SetCustomKeySettings()) {
                    return;
                }

                if (!this.SetPluKeysSettings()) {
                    return;
                }

                if (!SetSecuritySettings()) {
                    return;
                }

                if (!SetPricingScaleSettings()) {
                    return;
                }

                if (!this.SetPluKeyItem()) {
                    return;
                }

                if (!this.setDiykeySettings()) {
                    return;
                }
                if (!this.SetKitchenPrinterSetting()) {
                    return;
                }

                if (!this.SetLabelPrinterSetting()) {
                    return;
                }

                if (!this.SetLabelPrintFormat()) {
                    return;
                }

                if (!this.SetKitchenDetailFormat()) {
                    return;
                }

                if (!this.SaveUnionPaySet()) {
                    return;
                }

                if (!this.SaveAutoDownPic()) {
                    return;
                }

                if (!this.SavePCScalesType()) {
                    return;
                }

                // The OSD, JSF, face-recognition, other-key and YBZ label steps run only on this
                // button path, not in Save.
                if (!this.SaveOsdSet()) {
                    return;
                }

                if (!this.SaveJSFSet()) {
                    return;
                }

                if (!this.setDiyPaykeySettings()) { return; }

                if (!SaveFaceRecognition()) {
                    return;
                }

                if (!SetOtherKeySettings()) {
                    return;
                }

                if (!SetLabelPrintFormatOfYBZ()) { return; }
            }

            else if (_setType == Convert.ToInt32(PosSetType.BaSetType)) {
                if (!this.SetBalanceSettings()) {
                    return;
                }
            }
            // Reached only when no step returned false, including when _setType matches neither
            // type. Setting DialogResult to OK closes the form when it is shown modally.
            MessageBox.Show("系统设置已经修改，重新登录将生效！", RetailGlobal.AppTitle);
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
