/*
 * Loads and saves the settings dialog's pricing-scale, function-shortcut and product-shortcut
 * pages. A pressed key is checked against the shared _keyUsed map and the product grid before it
 * is bound to a function button. Product shortcut cells are checked against each other and against
 * _keyUsed, so the two kinds of shortcut cannot collide. GetPluKeysSettings fills the grid from
 * the business layer, and SetPluKeysSettings writes its keyed rows back. Save and btnSave_Click
 * call the page savers in a fixed order and stop at the first one that returns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.MODEL;

namespace eShop5POS
{
	public partial class FrmSetupEx_bak : FrmBase
	{
		/// <summary>
		/// Writes the scale page to the PricingScale section of the local init file. It returns
		/// false only when the send-rate check fails; any exception thrown while writing is
		/// swallowed and true is still returned, so the save chain goes on.
		/// </summary>
		private bool SetPricingScaleSettings()
		{
			try
			{
				//电子秤设置
				if (SIString.TryInt(txtGetRate.Text, 150) < SIString.TryInt(txtSleepTime.Text, 80))
				{
					// The check parses both boxes with the same TryInt calls used for saving. For
					// example, rate "120" and wait "150" stop here, before anything is written.
					System.Windows.Forms.MessageBox.Show("指令发送频率必须大于端口等待时间", RetailGlobal.AppTitle); return false;
				}
				// Each checkbox is stored as "1" or "0". The combo values below are stored as
				// their raw text.
				Gfunc.SetLocalSysParam("PricingScale", "ds982", this.chkDS982.Checked ? "1" : "0", RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "getweight", this.chkPricingScale.Checked ? "1" : "0", RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "pos_auto_get_weight",
									   this.chkIsAuto.Checked ? "1" : "0", RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "pos_continuity_get_weight",
									   this.chkContinuity.Checked ? "1" : "0", RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "pos_is_showwgt",
									   this.chkShowWgt.Checked ? "1" : "0", RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "pos_is_viva8217",
									   this.chbVIVA8217.Checked ? "1" : "0", RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "pos_is_AcsAa5a",
									   this.chbAcsAa5a.Checked ? "1" : "0", RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "pos_is_Tcs200",
					this.cbxTCS200.Checked ? "1" : "0", RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "pos_is_TcsDigit",
					this.rbdigit3.Checked ? "1" : "0", RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "com_machine", this.combMachine.Text, RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "com_port", this.combPort.Text, RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "com_databit", this.combDatabit.Text, RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "comb_baudrate", this.combBaudrate.Text, RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "comb_stopbit", this.combStopbit.Text, RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "comb_check", this.combCheck.Text, RetailGlobal.InitFile);
				Gfunc.SetLocalSysParam("PricingScale", "comb_buf", this.combBuf.Text, RetailGlobal.InitFile);

				//发送指令频率
				int getRate = SIString.TryInt(txtGetRate.Text, 150);
				// Clamping happens only after the rate-versus-wait check. For example, rate "50"
				// with wait "30" passes the check, and 100 is stored as the rate.
				if (getRate < 100)
				{
					getRate = 100;
				}
				Gfunc.SetLocalSysParam("PricingScale", "pos_getweight_rate", getRate.ToString(), RetailGlobal.InitFile);
				//电子秤端口等待时间
				int getSleep = SIString.TryInt(txtSleepTime.Text, 80);
				// The wait time has a floor of 20. An entered "10" is stored as 20, after it has
				// already been compared with the rate.
				if (getSleep < 20)
				{
					getSleep = 20;
				}
				Gfunc.SetLocalSysParam("PricingScale", "pos_getweight_sleep", getSleep.ToString(), RetailGlobal.InitFile);
			}
			catch (Exception)
			{

			}
			return true;
		}
		/// <summary>
		/// Binds the pressed key to the function button. The Tag holds "funcId|name", and _keyUsed
		/// maps key names to the function using them. A second entry keyed funcId + "&amp;&amp;"
		/// records that function's latest assignment. Every accepted change sets _keyNeedSavKey.
		/// </summary>
		void SetKeys(Button funcBtn, Keys key, string tabType)
		{
			// Modifiers, Escape, NumLock, both digit rows, Decimal and the arrow keys are dropped
			// silently. The tip shown after a binding tells the user to move between functions
			// with the arrow keys.
			if (key == Keys.Shift || key == Keys.ControlKey || key == Keys.Control ||
				key == Keys.Alt || key == Keys.Escape || key == Keys.NumLock ||
                (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                || (key >= Keys.D0 && key <= Keys.D9) ||
				key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right ||key==Keys.Decimal)
				return;
			// When ParseKeyCode gives no name, Return becomes "ENTER" and any other key falls back
			// to its Keys enum name, for example "F5".
			string funcName = Gfunc.ParseKeyCode(false, key);
			if (funcName == "")
			{
				if (key == Keys.Return)
				{
					funcName = "ENTER";
				}
				else
				{
					funcName = key.ToString();
				}
			}
			if (funcName == ".")
			{
				string strMsg = string.Format("提示信息：当前按键“{0}”不可用作快捷键，请选择其它按键！", funcName);
				showTips(tabType, strMsg, false);
				return;
			}
			// Trim is applied only for this comparison, so a padded apostrophe is also rejected.
			if (funcName.Trim() == "\'")
			{
				string strMsg = string.Format("提示信息：当前按键“{0}”不可用作快捷键，请选择其它按键！", funcName);
				showTips(tabType, strMsg, false);
				return;
			}
			// Index 1 is read, so the Tag must contain at least one '|'.
			string[] ss = funcBtn.Tag.ToString().Split('|');
			//按键 文字（显示按键的文字）
			string funcId = ss[0];
			string oldFuncName = ss[1];
			string lowerFuncName = funcBtn.Text.ToLower();
			// Delete unbinds the function. The entry keyed by the button's lower-cased caption is
			// removed, and the "&&" entry is set to a copy with an empty pos_key, so the function
			// is kept with no key.
			if (key == Keys.Delete)
			{
				lblTips.Text = "提示信息：已取消快捷键";
                t_rm_function fmy2 = null;
                fmy2 = new t_rm_function();
                fmy2.func_id = funcId;
                fmy2.func_name = oldFuncName;
                fmy2.func_udname = oldFuncName;
                fmy2.pos_key ="";
                if (_keyUsed.ContainsKey(lowerFuncName))
                {
                    _keyUsed.Remove(lowerFuncName);
                }
                if (_keyUsed.ContainsKey(funcId + "&&"))
                {
                    _keyUsed[funcId + "&&"] = fmy2;
                }
                else
                {
                    _keyUsed.Add(funcId + "&&", fmy2);
                }

				funcBtn.Text = "";
                funcBtn.Focus();
               _keyNeedSavKey = true;

				return;
			}
			// A key already held by another function is refused with a tip. Pressing the key the
			// function already owns returns with no change.
			if (_keyUsed.ContainsKey(funcName))
			{
				if (_keyUsed[funcName].func_id != funcId)
				{
					string strMsg = string.Format("提示信息：当前按键已经被“{0}”使用，请选择其它按键！",
												  new object[]{_keyUsed[funcName].func_name });
					showTips(tabType, strMsg, false);
				}
				
				return;
			}
			// The loop compares plu_key with the pressed key name, so it catches a product whose
			// shortcut text equals that key.
			if (funcId != "")
			{
				// Product shortcuts in the grid are checked case-insensitively. Rows without an
				// item number are skipped, since they are blank padding rows.
				foreach (DataGridViewRow row in dGVplukeys.Rows)
				{
					if (SIString.TryStr(row.Cells["item_no"].Value).Trim() == string.Empty)
						continue;
					if (SIString.TryStr(row.Cells["plu_key"].Value).Trim().ToLower() ==
						funcName.Trim().ToLower())
					{
						string strMsg = string.Format("提示信息：当前按键“{0}”已经在商品自定义中被商品“{1}”使用，请选择其它按键！", funcName,
													  SIString.TryStr(row.Cells["item_name"].Value).Trim());
						showTips(tabType, strMsg, true);
						return;
					}
				}
			}
			// The caption "后台屏蔽" marks a function blocked in the back office, and such a function
			// cannot take a key here.
			if (funcBtn.Text == "后台屏蔽")
			{
				string strMsg = "提示信息：后台[POS功能设置]应先定义该功能键或使该键可用！";
				showTips(tabType, strMsg, false);

				return;
			}

			t_rm_function fmy = null;
			fmy = new t_rm_function();
			fmy.func_id = funcId;
			fmy.func_name = oldFuncName;
			fmy.func_udname = oldFuncName;
			fmy.pos_key = funcName;
			// The old binding, keyed by the caption in lower case, is dropped before the new key
			// is added. This keeps one key per function in _keyUsed.
			if (_keyUsed.ContainsKey(lowerFuncName))
				_keyUsed.Remove(lowerFuncName);
			if (_keyUsed.ContainsKey(funcId + "&&"))
			{
				_keyUsed[funcId + "&&"] = fmy;
			}
			// Add cannot collide here, because any existing funcName entry has already caused a
			// return above.
			_keyUsed.Add(funcName, fmy);
			funcBtn.Text = funcName;
            funcBtn.Focus();
            string strMsg1 = "提示信息：按方向键选择功能！";
            showTips(tabType, strMsg1, false);
			_keyNeedSavKey = true;
		}
		/// <summary>
		/// Every button wired to this handler reports its tips under the "saleShortcutKey" page.
		/// </summary>
		void btnKeyPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			SetKeys((System.Windows.Forms.Button)sender, e.KeyCode, "saleShortcutKey");
		}
		/// <summary>
		/// Rebuilds _plukey from the business layer's product shortcuts, copying each entry into a
		/// new object. It then pads the list with blank rows up to 100 so the grid offers free rows
		/// to edit. A list of 100 or more entries is not padded.
		/// </summary>
		private bool GetPluKeysSettings()
		{
			_plukey.Clear();

			// 载入商品快捷键
			t_sys_plukey mode = null;
			foreach (KeyValuePair<string, t_sys_plukey> kv in RetailGlobal.Bll.GetPluKey())
			{
				mode = new t_sys_plukey();
				mode.item_no = kv.Value.item_no.ToString();
				mode.item_name = kv.Value.item_name.ToString();
				mode.plu_key = kv.Value.plu_key.ToString();
				mode.memo = kv.Value.memo;
				_plukey.Add(mode);
			}
			int i;
			if (_plukey.Count < 100)
			{
				for (i = _plukey.Count; i < 100; i++)
				{
					mode = new t_sys_plukey();
					mode.item_no = string.Empty;
					mode.item_name = string.Empty;
					mode.plu_key = string.Empty;
					mode.memo = string.Empty;
					_plukey.Add(mode);
				}
			}

			// Binding the list lets the grid edit the _plukey objects directly. The DisplayIndex
			// calls only reorder the columns on screen, not their Cells[] indexes.
			dGVplukeys.DataSource = _plukey;
			dGVplukeys.Columns["item_no"].DisplayIndex = 0;
			dGVplukeys.Columns["item_name"].DisplayIndex = 1;
			dGVplukeys.Columns["plu_key"].DisplayIndex = 2;
			dGVplukeys.Columns["memo"].DisplayIndex = 3;
			dGVplukeys.Refresh();
			return true;
		}

		/// <summary>
		/// Collects the grid rows whose first cell is non-empty and whose plu_key is non-empty,
		/// then hands the whole list to SetPluKey. Rows that have an item but no key are dropped.
		/// </summary>
		private bool SetPluKeysSettings()
		{
			List<t_sys_plukey> listPlu = new List<t_sys_plukey>();
			t_sys_plukey mode;

			// 保存商品快捷键
			for (int i = 0; i < dGVplukeys.RowCount; i++)
			{
				if (dGVplukeys.Rows[i].Cells[0].Value != null && dGVplukeys.Rows[i].Cells[0].Value.ToString() != string.Empty)
				{
					mode = new t_sys_plukey();
					mode.item_no = SIString.TryStr(dGVplukeys.Rows[i].Cells["item_no"].Value);
					mode.item_name = SIString.TryStr(dGVplukeys.Rows[i].Cells["item_name"].Value);
					mode.plu_key = SIString.TryStr(dGVplukeys.Rows[i].Cells["plu_key"].Value);
					// Only a null memo is replaced. Any other value is stored through ToString.
					if (dGVplukeys.Rows[i].Cells[3].Value == null)
					{
						mode.memo = string.Empty;
					}
					else
					{
						mode.memo = dGVplukeys.Rows[i].Cells["memo"].Value.ToString();
					}
					if (!string.IsNullOrEmpty(mode.plu_key))
						listPlu.Add(mode);
				}
			}
			RetailGlobal.Bll.SetPluKey(listPlu);
			return true;
		}

		/// <summary>
		/// Draws a 1-based number in each row header, using the header's text colour. Row index 0
		/// shows "1" at 20 px right and 5 px down from the row's top-left corner.
		/// </summary>
		private void dGVplukeys_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			using (SolidBrush b = new SolidBrush(this.dGVplukeys.RowHeadersDefaultCellStyle.ForeColor))
			{
				string rowId = e.RowIndex.ToString();
				int rowNum = 0;
				rowNum = Convert.ToInt32(rowId) + 1;
				string showRowIndex = rowNum.ToString();
				e.Graphics.DrawString(showRowIndex, e.InheritedRowStyle.Font, b,
				e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 5);
			}
		}

		/// <summary>
		/// Validates an edited item_no or plu_key cell. Every rejection writes an empty string back
		/// into the cell. That fires this handler again, and the empty-value check then ends it at
		/// once.
		/// </summary>
		private void dGVplukeys_cellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			if (e.ColumnIndex == dGVplukeys.Columns["item_no"].Index)
			{
				if (dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == string.Empty)
					return;
				
				// An item number may appear in only one row. A duplicate is cleared with message
				// #0345 before the item lookup.
				string itemNo = dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
				for (int i = 0; i < dGVplukeys.Rows.Count; i++)
				{
					// A row whose cell is null is skipped, so the duplicate scan goes on to the
					// later rows.
					if (dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value == null || dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == string.Empty)
						continue;

					if (dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value.ToString() == itemNo && i != e.RowIndex)
					{
						System.Windows.Forms.MessageBox.Show(string.Format(Language.GetString("#0345"), itemNo), RetailGlobal.AppTitle);
						dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
						return;
					}
				}

				EVMETOR.MODEL.t_rm_saleflow mode = null;
				// Looks up the item for the current branch with quantity 0m. When nothing is
				// found, the cell is cleared; otherwise, item_name is filled from the result.
				mode = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, itemNo, 0m, RetailGlobal.PrtItemName.Equals("4"), RetailGlobal.VipPriceType);
				if (mode == null)
				{
					System.Windows.Forms.MessageBox.Show(string.Format(Language.GetString("#0021"), itemNo), RetailGlobal.AppTitle);
					dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
				}
				else
				{
					dGVplukeys.Rows[e.RowIndex].Cells["item_name"].Value = mode.item_name;
				}
			}

			if (e.ColumnIndex == dGVplukeys.Columns["plu_key"].Index)
			{
				if (dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == string.Empty)
					return;

				// A shortcut is checked in this order: not in another row (exact match), no
				// numeric characters, not a function key in _keyUsed, and no listed special
				// characters. The first failure clears the cell.
				string pluKey = dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
				for (int i = 0; i < dGVplukeys.Rows.Count; i++)
				{
					if (dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value == null || dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == string.Empty)
						continue;

					if (dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value.ToString() == pluKey && i != e.RowIndex)
					{
						System.Windows.Forms.MessageBox.Show(string.Format(Language.GetString("#0346"), pluKey), RetailGlobal.AppTitle);
						dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
						return;
					}
				}
				foreach (char c in pluKey)
				{
					// Char.IsNumber also matches non-ASCII numerals such as full-width digits.
					// This matches SetKeys, which never binds digit keys to functions.
					if (Char.IsNumber(c))
					{
						System.Windows.Forms.MessageBox.Show(string.Format(Language.GetString("#0347")), RetailGlobal.AppTitle);
						dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
						return;
					}
				}
                //商品快捷码不可与自定义功能键冲突
                if (_keyUsed.ContainsKey(pluKey))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("快捷键[{0}]已被自定义功能[{1}]使用，请选择其他按键！", pluKey, _keyUsed[pluKey].func_name), RetailGlobal.AppTitle);
                    dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                    return;
                }
                string strSpecs = "[ ] / 。 、";
                if (CommonMethod.IsSpecialChar(pluKey, strSpecs))
                {
                    System.Windows.Forms.MessageBox.Show(@"商品快捷键中不能包含以下特殊字符[]/。、", RetailGlobal.AppTitle);
                    dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                }
			}
		}

        private void tvMain_KeyDown(object sender, KeyEventArgs e)
        {
            // On the custom-keys node, Right moves focus from the tree to btnDel.
            if (tvMain.SelectedNode.Name == "tvCustomKeys" && e.KeyCode == Keys.Right)
            {
                btnDel.Focus();
            }
        }
		/// <summary>
		/// 添加字符串格式
		/// </summary>
		/// <param name="strValue">输入字符串，可能存在\9格式</param>
		/// <param name="txtBox">用于显示的输入框</param>
		/// <param name="dlList">用于选择字符串格式下拉列表</param>
		public void SetStringFormat(string strValue, TextBoxEx txtBox, ComboBox dlList)
		{
			// An empty input clears the box, and the steps below then set the box from the trimmed
			// value.
			if (string.IsNullOrEmpty(strValue))
			{
				txtBox.Text = string.Empty;
			}
			strValue = SIString.TryStr(strValue).Trim();
			int index = strValue.IndexOf("/");
			if (index < 0)
			{
				txtBox.Text = strValue;
				dlList.SelectedIndex = 0;
				return;
			}
			// Splits "text/digit" by dropping the last two characters for the text and reading the
			// last character as the alignment. For example, "Total/2" gives "Total" and index 1,
			// and "Total/3" gives index 2. Any other digit selects index 0.
			string strPart1 = strValue.Substring(0, strValue.Length - 2);
			string strPart2 = strValue.Substring(strValue.Length - 1, 1);
			txtBox.Text = strPart1;
			if (strPart2 == "2")
			{
				dlList.SelectedIndex = 1;
				return;
			}
			if (strPart2 == "3")
			{
				dlList.SelectedIndex = 2;
				return;
			}
			dlList.SelectedIndex = 0;
		}

		/// <summary>
		/// 获取字符串格式
		/// </summary>
		/// <param name="txtBox">输入字符串</param>
		/// <param name="dlList">选择字符串格式</param>
		/// <returns></returns>
		public string GetStringFormat(TextBoxEx txtBox, ComboBox dlList)
		{
			// This is the inverse of SetStringFormat. "居中" (centre) gives 2 and "居右" (right) gives
			// 3. Any other choice gives 1, which SetStringFormat reads back as index 0.
			string strFormat = string.Empty;
			if (dlList.Text.Trim() == "居中")
			{
				strFormat = "2";
			}
			else if (dlList.Text.Trim() == "居右")
			{
				strFormat = "3";
			}
			else
			{
				strFormat = "1";
			}

			return txtBox.Text.Trim() + @"/" + strFormat;
		}

		/// <summary>
		/// Runs the POS page savers in order, or only the balance saver for the balance setup type.
		/// Each saver returns false to stop the chain, and savers that already ran keep what they
		/// wrote. This list is shorter than btnSave_Click's, and no message is shown.
		/// </summary>
		private void Save()
		{
			if (_setType == Convert.ToInt32(PosSetType.POSSetType))
			{
				if (!SetGeneralSettings())
					return;
				if (!SetPosOtherSettings())
					return;				
				if (!SetPrintHeaderSettings())
					return;
				if (!SetPrintDetailSettings())
					return;
				if (!SetPrintFooterSettings())
					return;
				if (!SetPrintOtherSettings())
					return;
				if (!SetPosPrinterSettings())
					return;
				if (!SetCardRWSettings())
					return;
				if (!SetCalculatePriceSettings())
					return;
				if (!SaveDoulb())
					return;
				if (!SetCustomKeySettings())
					return;
				if (!SetPluKeysSettings())
					return;
				if (!SetSecuritySettings())
					return;
				if (!SetPricingScaleSettings())
					return;
				if (!SetPluKeyItem())//设置商品锁定快捷键
					return;
				if (!setDiykeySettings())//设置自定义功能按键
					return;
                if(!SetKitchenPrinterSetting())
                    return;
                if(!SetLabelPrinterSetting())
                    return;
                if (!SetLabelPrintFormat())
					return;
				if (!SetKitchenDetailFormat())
					return;
				if (!SaveUnionPaySet())
					return;

				if (!SaveAutoDownPic())
					return;

				if (!SavePCScalesType())
					return;
				if (!setDiyPaykeySettings())
					return;
			}
			else if (_setType == Convert.ToInt32(PosSetType.BaSetType))
			{
				if (!SetBalanceSettings())
					return;
			}
		}
		/// <summary>
		/// Same chain as Save, plus the OSD, JSF, face-recognition, other-key and YBZ label savers.
		/// Only when every step returns true does it show the re-login notice and close the dialog
		/// with OK.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			if (_setType == Convert.ToInt32(PosSetType.POSSetType))
			{
				if (!SetGeneralSettings())
					return;
				if (!SetPosOtherSettings())
					return;
				if (!SetPrintHeaderSettings())
					return;
				if (!SetPrintDetailSettings())
					return;
				if (!SetPrintFooterSettings())
					return;
				if (!SetPrintOtherSettings())
					return;
				if (!SetPosPrinterSettings())
					return;
				if (!SetCardRWSettings())
					return;
				if (!SetCalculatePriceSettings())
					return;
				if (!SaveDoulb())
					return;
				if (!SetCustomKeySettings())
					return;
				if (!SetPluKeysSettings())
					return;
				if (!SetSecuritySettings())
					return;
				if (!SetPricingScaleSettings())
					return;
				if (!SetPluKeyItem())//设置商品锁定快捷键
					return;
				if (!setDiykeySettings())//设置自定义功能按键
					return;
                if (!SetKitchenPrinterSetting())//厨房打印机保存
                    return;
                if (!SetLabelPrinterSetting())
                    return;
                if (!SetLabelPrintFormat())
					return;
				if (!SetKitchenDetailFormat())
					return;
				if (!SaveUnionPaySet())
					return;

				if (!SaveAutoDownPic())
					return;

				if (!SavePCScalesType())
					return;

				if (!SaveOsdSet())  //保存Osd视频设置信息
					return;
				if (!SaveJSFSet())
					return;
				if (!setDiyPaykeySettings())
					return;
				if (!SaveFaceRecognition())
					return;
				if (!SetOtherKeySettings())
					return;

				if (!SetLabelPrintFormatOfYBZ())
					return;

			}
			else if (_setType == Convert.ToInt32(PosSetType.BaSetType))
			{
				if (!SetBalanceSettings())
					return;
			}
			MessageBox.Show("系统设置已经修改，重新登录将生效！", RetailGlobal.AppTitle);
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Fills the 5 quick buttons from flow_id 30–34 and the 10 vertical hot buttons from
		/// flow_id 40–49. When the table is empty or has no flow_id "30" row, the defaults are used
		/// instead. Both branches return false.
		/// </summary>
		private bool Getdiykeysetting()
		{
			DataTable diykeytables = RetailGlobal.Bll.GetFuncKeysDiyDt();
			bool existDiy = diykeytables.Rows.OfType<DataRow>().ToList().Exists(x => SIString.TryStr(x["flow_id"]) == "30");
            
			if (diykeytables.Rows.Count <= 0 || !existDiy)
			{
                RefreshDefautDiyKey();
			}
			else
			{
				ArrayList keylis = new ArrayList();
				for (int i = 0; i < diykeytables.Rows.Count; i++)
				{
					string flowid = "1";
					string funcid = "num";
					flowid = SIString.TryStr(diykeytables.Rows[i]["flow_id"]);
					funcid = SIString.TryStr(diykeytables.Rows[i]["func_id"]).ToLower();
					if (!keylis.Contains(funcid))
					{
						keylis.Add(funcid);
					}
					switch (flowid)
					{
						case "30":
							// The caption joins func_name and pos_key with no separator. An empty
							// func_id falls back to the slot's default id in the Tag.
							buttonForPos1.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            buttonForPos1.Tag = string.IsNullOrEmpty(funcid) ? "lok" : funcid;
							break;
						case "31":
							buttonForPos2.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            buttonForPos2.Tag = string.IsNullOrEmpty(funcid) ? "vipq" : funcid;
							break;
						case "32":
							buttonForPos3.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            buttonForPos3.Tag = string.IsNullOrEmpty(funcid) ? "dwn" : funcid;
							break;
						case "33":
							buttonForPos4.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            buttonForPos4.Tag = string.IsNullOrEmpty(funcid) ? "caa" : funcid;
							break;
						case "34":
							buttonForPos5.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            buttonForPos5.Tag = string.IsNullOrEmpty(funcid) ? "stq" : funcid;
							break;
						case "40":
							btnVerHot1.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            btnVerHot1.Tag = string.IsNullOrEmpty(funcid) ? "num" : funcid;
							break;
						case "41":
							btnVerHot2.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            btnVerHot2.Tag = string.IsNullOrEmpty(funcid) ? "can" : funcid;
							break;
						case "42":
							btnVerHot3.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            btnVerHot3.Tag = string.IsNullOrEmpty(funcid) ? "prc" : funcid;
							break;
						case "43":
							btnVerHot4.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            btnVerHot4.Tag = string.IsNullOrEmpty(funcid) ? "dct" : funcid;
							break;
						case "44":
							btnVerHot5.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            btnVerHot5.Tag = string.IsNullOrEmpty(funcid) ? "giv" : funcid;
							break;
						case "45":
							btnVerHot6.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            btnVerHot6.Tag = string.IsNullOrEmpty(funcid) ? "mmo" : funcid;
							break;
						case "46":
							btnVerHot7.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            btnVerHot7.Tag = string.IsNullOrEmpty(funcid) ? "tchc" : funcid;
							break;
						case "47":
							btnVerHot8.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            btnVerHot8.Tag = string.IsNullOrEmpty(funcid) ? "gdj" : funcid;
							break;
						case "48":
							btnVerHot9.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            btnVerHot9.Tag = string.IsNullOrEmpty(funcid) ? "ord" : funcid;
							break;
						case "49":
							btnVerHot10.MyText = GetKeyFunc(funcid).func_name + GetKeyFunc(funcid).pos_key;
                            btnVerHot10.Tag = string.IsNullOrEmpty(funcid) ? "opu" : funcid;
							break;
					}
				}
			}
			//如果没有设置功能和按键设置默认值。
			return false;
		}
        /// <summary>
        /// Picks up to 9 ids from keybtns that are not in arr, in list order. Each pick is added to
        /// arr as well, so the caller's list is changed. For example, arr {num, prc} yields can,
        /// dct, giv, mmo, tchc, jc, qh, ret, vip. When fewer than 9 are free, fewer are returned.
        /// </summary>
        public List<string> GetDefautVerHot(ArrayList arr)
        {
            var keybtns = new[] { "num", "can", "prc", "dct", "giv", "mmo", "tchc", "jc", "qh", "ret", "vip", "gdj", "zjm", "wrd", "vipq", "lok" };
            List<string> keyarr = new List<string>();
            int index = 0;
            for (int i = 0; i < 9; i++)//只要9个快捷键
            {
                for (int j = index; j < keybtns.Length; j++)
                {
                    if (!arr.Contains(keybtns[j]))
                    {
                        if (!keyarr.Contains(keybtns[j]))
                        {
                            arr.Add(keybtns[j]);
                            keyarr.Add(keybtns[j]);
                            // The next pass restarts at j. That id is now in arr and is skipped,
                            // so ids earlier in the list are never revisited.
                            index = j;
                            break;
                        }
                    }
                }
            }
            return keyarr;
        }
        /// <summary>
        /// Sets each of the 15 buttons to a fixed caption plus its function's pos_key in lower
        /// case, and sets its Tag to the default function id.
        /// </summary>
        public void RefreshDefautDiyKey()
        {
            #region 功能提示的默认值
            buttonForPos1.MyText = string.Format("交易记录 {0}",SIString.TryStr( GetKeyFunc("lok").pos_key).ToLower());
            buttonForPos1.Tag = "lok";
            buttonForPos2.MyText = string.Format("会员查询 {0}", SIString.TryStr(GetKeyFunc("vipq").pos_key).ToLower());
            buttonForPos2.Tag = "vipq";
            buttonForPos3.MyText = string.Format("数据下载 {0}", SIString.TryStr(GetKeyFunc("dwn").pos_key).ToLower());
            buttonForPos3.Tag = "dwn";
            buttonForPos4.MyText = string.Format("收银对账 {0}", SIString.TryStr(GetKeyFunc("caa").pos_key).ToLower());
            buttonForPos4.Tag = "caa";
            buttonForPos5.MyText = string.Format("库存查询 {0}", SIString.TryStr(GetKeyFunc("stq").pos_key).ToLower());
            buttonForPos5.Tag = "stq";

            btnVerHot1.MyText = string.Format("数量 {0}", SIString.TryStr(GetKeyFunc("num").pos_key).ToLower());
            btnVerHot1.Tag = "num";
            btnVerHot2.MyText = string.Format("删除 {0}", SIString.TryStr(GetKeyFunc("can").pos_key).ToLower());
            btnVerHot2.Tag = "can";
            btnVerHot3.MyText = string.Format("单价 {0}", SIString.TryStr(GetKeyFunc("prc").pos_key).ToLower());
            btnVerHot3.Tag = "prc";
            btnVerHot4.MyText = string.Format("折扣 {0}", SIString.TryStr(GetKeyFunc("dct").pos_key).ToLower());
            btnVerHot4.Tag = "dct";
            btnVerHot5.MyText = string.Format("赠送 {0}", SIString.TryStr(GetKeyFunc("giv").pos_key).ToLower());
            btnVerHot5.Tag = "giv";
            btnVerHot6.MyText = string.Format("做法 {0}", SIString.TryStr(GetKeyFunc("mmo").pos_key).ToLower());
            btnVerHot6.Tag = "mmo";
            btnVerHot7.MyText = string.Format("套餐换项 {0}", SIString.TryStr(GetKeyFunc("tchc").pos_key).ToLower());
            btnVerHot7.Tag = "tchc";
            btnVerHot8.MyText = string.Format("挂单 {0}", SIString.TryStr(GetKeyFunc("gdj").pos_key).ToLower());
            btnVerHot8.Tag = "gdj";
            btnVerHot9.MyText = string.Format("蛋糕订货 {0}", SIString.TryStr(GetKeyFunc("ord").pos_key).ToLower());
            btnVerHot9.Tag = "ord";
            btnVerHot10.MyText = string.Format("蛋糕取货 {0}", SIString.TryStr(GetKeyFunc("opu").pos_key).ToLower());
            btnVerHot10.Tag = "opu";
            #endregion
        }

        private void linkReDefatHot_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Answering No leaves the page as it is. Yes resets only the button captions and Tags;
            // nothing is stored until a save runs.
            if (MessageBox.Show("是否将本页设置恢复到默认？","确认",MessageBoxButtons.YesNo)==System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            RefreshDefautDiyKey();
        }
	}
}
