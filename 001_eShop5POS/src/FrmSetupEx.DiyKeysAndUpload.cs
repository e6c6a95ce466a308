/*
 * Shows, edits, saves and syncs the setup form's customizable POS shortcut buttons, its item-key
 * grid, and the settings file it shares with a server. On load, Getdiykeysetting reads the stored
 * key table and maps each row's flow id to a button: ids 1–8 go to buttonForPos1–8 and ids 21–29
 * go to btnVerHot1–9. Each button keeps its function code in Tag and shows the name and key from
 * GetKeyFunc; when no layout is stored, RefreshDefautDiyKey supplies the built-in one. The button
 * Tags are the shared state: the click handler and the reset link write them, and
 * setDiykeySettings reads them back, rejects duplicates and persists the table. Upload sends the
 * saved settings file plus the key tables, and download overwrites them locally and then reloads
 * the form's settings.
 */
using eShop5POS.Commen;
using eShop5POS.MODEL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        /// <summary>
        /// Fills the seventeen shortcut buttons from the stored function-key table, with a pass for
        /// older data that has no ninth vertical key.
        /// </summary>
        private bool Getdiykeysetting()
        {
            DataTable dt = RetailGlobal.Bll.GetFuncKeysDiyDt();
            // A row with flow id 21 is the marker that a custom layout has been stored. Without it
            // the table counts as absent, even if it has other rows.
            var islhygb = (dt != null) && dt.Rows.OfType<DataRow>().ToList()
                 .Exists(x => { return SIString.TryStr(x["flow_id"]) == "21"; });
            if (dt != null && dt.Rows.Count > 0 && islhygb)
            {
                string key;
                string flow_id;
                // Collects each distinct function code read from the table, including codes of
                // rows the switch below skips. GetDefautVerHot later uses this list to avoid
                // repeating a code.
                ArrayList arr = new ArrayList();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    flow_id = "1";
                    key = "num";
                    flow_id = SIString.TryStr(dt.Rows[i]["flow_id"]);
                    // Codes are lowercased so they match the lowercase default codes and the Tag
                    // values setDiykeySettings writes back.
                    key = SIString.TryStr(dt.Rows[i]["func_id"]).ToLower();
                    if (!arr.Contains(key))
                    {
                        arr.Add(key);
                    }
                    // Each case joins func_name and pos_key with no separator for the label. Tag
                    // takes the stored code, or that slot's default code when the stored one is
                    // empty, so a slot never ends up with an empty Tag from this path.
                    switch (flow_id)
                    {
                        case "1":
                            this.buttonForPos1.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.buttonForPos1.Tag = string.IsNullOrEmpty(key) ? "ret" : key;
                            break;
                        case "2":
                            this.buttonForPos2.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.buttonForPos2.Tag = string.IsNullOrEmpty(key) ? "vip" : key;
                            break;
                        case "3":
                            this.buttonForPos3.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.buttonForPos3.Tag = string.IsNullOrEmpty(key) ? "gdj" : key;
                            break;
                        case "4":
                            this.buttonForPos4.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.buttonForPos4.Tag = string.IsNullOrEmpty(key) ? "zjm" : key;
                            break;
                        case "5":
                            this.buttonForPos5.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.buttonForPos5.Tag = string.IsNullOrEmpty(key) ? "wrd" : key;
                            break;
                        case "6":
                            this.buttonForPos6.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.buttonForPos6.Tag = string.IsNullOrEmpty(key) ? "vipq" : key;
                            break;
                        case "7":
                            this.buttonForPos7.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.buttonForPos7.Tag = string.IsNullOrEmpty(key) ? "lok" : key;
                            break;
                        case "8":
                            this.buttonForPos8.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.buttonForPos8.Tag = string.IsNullOrEmpty(key) ? "chk" : key;
                            break;
                        case "21":
                            this.btnVerHot1.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.btnVerHot1.Tag = string.IsNullOrEmpty(key) ? "num" : key;
                            break;
                        case "22":
                            this.btnVerHot2.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.btnVerHot2.Tag = string.IsNullOrEmpty(key) ? "can" : key;
                            break;
                        case "23":
                            this.btnVerHot3.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.btnVerHot3.Tag = string.IsNullOrEmpty(key) ? "prc" : key;
                            break;
                        case "24":
                            this.btnVerHot4.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.btnVerHot4.Tag = string.IsNullOrEmpty(key) ? "dct" : key;
                            break;
                        case "25":
                            this.btnVerHot5.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.btnVerHot5.Tag = string.IsNullOrEmpty(key) ? "giv" : key;
                            break;
                        case "26":
                            this.btnVerHot6.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.btnVerHot6.Tag = string.IsNullOrEmpty(key) ? "mmo" : key;
                            break;
                        case "27":
                            this.btnVerHot7.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.btnVerHot7.Tag = string.IsNullOrEmpty(key) ? "tchc" : key;
                            break;
                        case "28":
                            this.btnVerHot8.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.btnVerHot8.Tag = string.IsNullOrEmpty(key) ? "jc" : key;
                            break;
                        case "29":
                            this.btnVerHot9.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                            this.btnVerHot9.Tag = string.IsNullOrEmpty(key) ? "qh" : key;
                            break;
                        default:
                            // Any other flow id is not shown on a button, but its code was already
                            // added to arr above.
                            continue;
                    }
                }
                // Tables saved before the ninth vertical slot existed have no flow id 29. For
                // those, the vertical buttons are refilled with default codes that are not yet in
                // use.
                var isjcgb = dt.Rows.OfType<DataRow>().ToList()
                    .Exists(x => { return SIString.TryStr(x["flow_id"]) == "29"; });
                //兼容旧数据，提前保存设置过不是默认值的订制快捷键，为寄存取回
                if (!isjcgb)
                {
                    // Returns, in default order, codes not in arr, and adds them to arr as a side
                    // effect.
                    List<string> verhot = GetDefautVerHot(arr);
                    // verhot[0] goes to btnVerHot1, verhot[1] to btnVerHot2, and so on. Example:
                    // if arr already holds every default code except jc and qh, verhot is [jc,
                    // qh], so btnVerHot1 becomes jc, btnVerHot2 becomes qh, and the loop stops at
                    // 23.
                    for (int i = 21; i < 30; i++)
                    {
                        flow_id = i.ToString();
                        // GetDefautVerHot can return fewer than nine ids if the default list runs
                        // out; the remaining keys then keep the values loaded above.
                        if (i - 21 >= verhot.Count) break;
                        key = verhot[i - 21];
                        // Same slot-to-button mapping and empty-key defaults as the first switch.
                        switch (flow_id)
                        {
                            case "21":
                                this.btnVerHot1.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                                this.btnVerHot1.Tag = string.IsNullOrEmpty(key) ? "num" : key;
                                break;
                            case "22":
                                this.btnVerHot2.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                                this.btnVerHot2.Tag = string.IsNullOrEmpty(key) ? "can" : key;
                                break;
                            case "23":
                                this.btnVerHot3.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                                this.btnVerHot3.Tag = string.IsNullOrEmpty(key) ? "prc" : key;
                                break;
                            case "24":
                                this.btnVerHot4.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                                this.btnVerHot4.Tag = string.IsNullOrEmpty(key) ? "dct" : key;
                                break;
                            case "25":
                                this.btnVerHot5.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                                this.btnVerHot5.Tag = string.IsNullOrEmpty(key) ? "giv" : key;
                                break;
                            case "26":
                                this.btnVerHot6.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                                this.btnVerHot6.Tag = string.IsNullOrEmpty(key) ? "mmo" : key;
                                break;
                            case "27":
                                this.btnVerHot7.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                                this.btnVerHot7.Tag = string.IsNullOrEmpty(key) ? "tchc" : key;
                                break;
                            case "28":
                                this.btnVerHot8.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                                this.btnVerHot8.Tag = string.IsNullOrEmpty(key) ? "jc" : key;
                                break;
                            case "29":
                                this.btnVerHot9.MyText = GetKeyFunc(key).func_name + GetKeyFunc(key).pos_key;
                                this.btnVerHot9.Tag = string.IsNullOrEmpty(key) ? "qh" : key;
                                break;
                            default:
                                continue;
                        }
                    }
                }
            }
            else
            {
                // Covers a null table, an empty table, or a table with no flow 21 row.
                this.RefreshDefautDiyKey();
            }
            // Returns false on every path, so callers cannot use the result to tell loaded from
            // defaulted.
            return false;
        }
        /// <summary>
        /// 获取默认值
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public List<string> GetDefautVerHot(ArrayList arr)
        {
            //已选过的不获取
            string[] qlist = { "num", "can", "prc", "dct", "giv", "mmo", "tchc", "jc", "qh"
                ,"ret","vip","gdj","zjm","wrd","vipq","lok"};
            // Picks up to nine codes from qlist: first the nine vertical defaults, then the eight
            // top-row codes, skipping any already in arr or already chosen.
            List<string> verhot = new List<string>();
            // Index where the next scan starts. Scanning never goes back, because every earlier
            // entry was either taken or already in arr.
            int pos = 0;
            for (int i = 0; i < 9; i++)
            {
                for (int j = pos; j < qlist.Length; j++)
                {
                    // The verhot check matters only on the first pass. After that, each chosen
                    // code is also in arr.
                    if (arr.Contains(qlist[j]) == false && verhot.Contains(qlist[j]) == false)
                    {
                        // Changes the caller's list, so after the call arr holds the original
                        // codes plus every code returned.
                        arr.Add(qlist[j]);
                        verhot.Add(qlist[j]);
                        // The next pass starts at the code just taken. That code now fails the arr
                        // test, so the scan moves past it.
                        pos = j;
                        break;
                    }
                }
            }
            // Can hold fewer than nine codes. Example: if arr holds all sixteen qlist codes except
            // jc and qh, the first two passes return jc and qh and the other seven find nothing.
            return verhot;
        }

        /// <summary>
        /// 恢复到默认设置
        /// </summary>
        public void RefreshDefautDiyKey()
        {
            // Each label is the Chinese caption, a space, then the lowercased key from GetKeyFunc,
            // and each Tag is the slot's fixed default code. Only the buttons change;
            // setDiykeySettings writes the table.
            this.buttonForPos1.MyText = string.Format("退货 {0}", SIString.TryStr(GetKeyFunc("ret").pos_key).ToLower());
            this.buttonForPos1.Tag = "ret";
            this.buttonForPos2.MyText = string.Format("会员 {0}", SIString.TryStr(GetKeyFunc("vip").pos_key).ToLower());
            this.buttonForPos2.Tag = "vip";
            this.buttonForPos3.MyText = string.Format("挂/取单 {0}", SIString.TryStr(GetKeyFunc("gdj").pos_key).ToLower());
            this.buttonForPos3.Tag = "gdj";
            this.buttonForPos4.MyText = string.Format("助记码 {0}", SIString.TryStr(GetKeyFunc("zjm").pos_key).ToLower());
            this.buttonForPos4.Tag = "zjm";
            this.buttonForPos5.MyText = string.Format("微订单 {0}", SIString.TryStr(GetKeyFunc("wrd").pos_key).ToLower());
            this.buttonForPos5.Tag = "wrd";
            this.buttonForPos6.MyText = string.Format("会员查询 {0}", SIString.TryStr(GetKeyFunc("vipq").pos_key).ToLower());
            this.buttonForPos6.Tag = "vipq";
            this.buttonForPos7.MyText = string.Format("交易查询 {0}", SIString.TryStr(GetKeyFunc("lok").pos_key).ToLower());
            this.buttonForPos7.Tag = "lok";
            this.buttonForPos8.MyText = string.Format("键盘 {0}", SIString.TryStr(GetKeyFunc("chk").pos_key).ToLower());
            this.buttonForPos8.Tag = "chk";
            this.btnVerHot1.MyText = string.Format("数量 {0}", SIString.TryStr(GetKeyFunc("num").pos_key).ToLower());
            this.btnVerHot1.Tag = "num";
            this.btnVerHot2.MyText = string.Format("删除 {0}", SIString.TryStr(GetKeyFunc("can").pos_key).ToLower());
            this.btnVerHot2.Tag = "can";
            this.btnVerHot3.MyText = string.Format("单价 {0}", SIString.TryStr(GetKeyFunc("prc").pos_key).ToLower());
            this.btnVerHot3.Tag = "prc";
            this.btnVerHot4.MyText = string.Format("折扣 {0}", SIString.TryStr(GetKeyFunc("dct").pos_key).ToLower());
            this.btnVerHot4.Tag = "dct";
            this.btnVerHot5.MyText = string.Format("赠送 {0}", SIString.TryStr(GetKeyFunc("giv").pos_key).ToLower());
            this.btnVerHot5.Tag = "giv";
            this.btnVerHot6.MyText = string.Format("做法 {0}", SIString.TryStr(GetKeyFunc("mmo").pos_key).ToLower());
            this.btnVerHot6.Tag = "mmo";
            this.btnVerHot7.MyText = string.Format("套餐换项 {0}", SIString.TryStr(GetKeyFunc("tchc").pos_key).ToLower());
            this.btnVerHot7.Tag = "tchc";
            this.btnVerHot8.MyText = string.Format("寄存 {0}", SIString.TryStr(GetKeyFunc("jc").pos_key).ToLower());
            this.btnVerHot8.Tag = "jc";
            this.btnVerHot9.MyText = string.Format("取货 {0}", SIString.TryStr(GetKeyFunc("qh").pos_key).ToLower());
            this.btnVerHot9.Tag = "qh";
        }
        /// <summary>
        /// Asks for confirmation, then resets all seventeen buttons to their defaults. Answering No
        /// leaves them as they are.
        /// </summary>
        private void linkReDefatHot_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (MessageBox.Show("是否将本页设置恢复到默认？", "确认", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            this.RefreshDefautDiyKey();
            return;
        }
        /// <summary>
        /// Reads sender as a ButtonForPos, so it updates whichever button of that type raised the
        /// click, not only buttonForPos1.
        /// </summary>
        private void buttonForPos1_Click(object sender, EventArgs e)
        {
            FrmkeyDiy frmkeyDiy = new FrmkeyDiy();
            // Only an OK result with a non-empty retrun_key changes the button. Cancelling or
            // returning an empty key leaves its text and Tag as they were.
            DialogResult result = frmkeyDiy.ShowDialog();
            if (result == DialogResult.OK)
            {
                string retrun_key = frmkeyDiy.retrun_key;
                if (!string.IsNullOrEmpty(retrun_key))
                {
                    // The label gets the key appended only when the function has one. A function
                    // found under an "&&" entry still gets a trailing space, because GetKeyFunc
                    // gives those a single-space pos_key.
                    if (!string.IsNullOrEmpty(GetKeyFunc(retrun_key).pos_key))
                    {
                        ((ButtonForPos)sender).MyText = GetKeyFunc(retrun_key).func_name + GetKeyFunc(retrun_key).pos_key;
                        ((ButtonForPos)sender).Tag = string.IsNullOrEmpty(retrun_key) ? "tot" : retrun_key;
                    }
                    else
                    {
                        ((ButtonForPos)sender).MyText = GetKeyFunc(retrun_key).func_name;
                        ((ButtonForPos)sender).Tag = string.IsNullOrEmpty(retrun_key) ? "tot" : retrun_key;
                    }
                }
            }
        }
        /// <summary>
        /// Turns the button Tags back into function-key rows and saves them, failing without saving
        /// anything when two buttons share a function.
        /// </summary>
        private bool setDiykeySettings()
        {
            #region 序号  12345678退货
            //会员挂/取单微单会员查询交易查询键盘主菜单功能20相同功能不得多次设置
            List<t_rm_function_diy> funlist = new List<t_rm_function_diy>();
            t_rm_function_diy diy = null;
            // Runs 1 through 30, but only ids 1–8 and 21–29 have a case, so seventeen rows are
            // built. Ids 9–20 and 30 hit default and are skipped.
            for (int i = 1; i <= 30; i++)
            {
                diy = new t_rm_function_diy();
                diy.flow_id = SIString.TryStr(i);
                string keytag = "num";
                switch (i)
                {
                    // Tags are lowercased, and an empty Tag falls back to the slot's default code.
                    // The flow ids saved here are the same ones Getdiykeysetting maps back to
                    // buttons.
                    case 1: keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos1.Tag).ToLower()) ? "ret" : SIString.TryStr(this.buttonForPos1.Tag).ToLower(); break;
                    case 2: keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos2.Tag).ToLower()) ? "vip" : SIString.TryStr(this.buttonForPos2.Tag).ToLower(); break;
                    case 3: keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos3.Tag).ToLower()) ? "gdj" : SIString.TryStr(this.buttonForPos3.Tag).ToLower(); break;
                    case 4: keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos4.Tag).ToLower()) ? "zjm" : SIString.TryStr(this.buttonForPos4.Tag).ToLower(); break;
                    case 5: keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos5.Tag).ToLower()) ? "wrd" : SIString.TryStr(this.buttonForPos5.Tag).ToLower(); break;
                    case 6: keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos6.Tag).ToLower()) ? "vipq" : SIString.TryStr(this.buttonForPos6.Tag).ToLower(); break;
                    case 7: keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos7.Tag).ToLower()) ? "lok" : SIString.TryStr(this.buttonForPos7.Tag).ToLower(); break;
                    case 8: keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos8.Tag).ToLower()) ? "chk" : SIString.TryStr(this.buttonForPos8.Tag).ToLower(); break;
                    case 21: keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot1.Tag).ToLower()) ? "num" : SIString.TryStr(this.btnVerHot1.Tag).ToLower(); break;
                    case 22: keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot2.Tag).ToLower()) ? "can" : SIString.TryStr(this.btnVerHot2.Tag).ToLower(); break;
                    case 23: keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot3.Tag).ToLower()) ? "prc" : SIString.TryStr(this.btnVerHot3.Tag).ToLower(); break;
                    case 24: keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot4.Tag).ToLower()) ? "dct" : SIString.TryStr(this.btnVerHot4.Tag).ToLower(); break;
                    case 25: keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot5.Tag).ToLower()) ? "giv" : SIString.TryStr(this.btnVerHot5.Tag).ToLower(); break;
                    case 26: keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot6.Tag).ToLower()) ? "mmo" : SIString.TryStr(this.btnVerHot6.Tag).ToLower(); break;
                    case 27: keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot7.Tag).ToLower()) ? "tchc" : SIString.TryStr(this.btnVerHot7.Tag).ToLower(); break;
                    case 28: keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot8.Tag).ToLower()) ? "jc" : SIString.TryStr(this.btnVerHot8.Tag).ToLower(); break;
                    case 29: keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot9.Tag).ToLower()) ? "qh" : SIString.TryStr(this.btnVerHot9.Tag).ToLower(); break;
                    default: continue;
                }

                // func_name and pos_key below come from the function list matching this code; the
                // row stores them together with the trimmed code.
                diy.func_id = keytag.Trim();
                //历遍所有功能，找到快捷键对应的功能名
                diy.func_name = GetKeyFunc(keytag).func_name;
                diy.pos_key = GetKeyFunc(keytag).pos_key;
                // Detects duplicates by comparing trimmed codes against rows already built.
                // Example: if btnVerHot1 and buttonForPos1 both hold "num", the first is accepted
                // and the second triggers the message.
                t_rm_function_diy olddiy = funlist.Find(o => o.func_id == keytag.Trim());
                //避免功能键被重复添加
                if (olddiy != null)
                {
                    // Returns at the first duplicate, before SetDiyKey or the ini flag, so the
                    // stored table and the flag stay as they were.
                    MessageBox.Show("功能键【" + diy.func_name + "】设置重复，请重新设置！", RetailGlobal.AppTitle);
                    return false;
                }
                else
                {
                    funlist.Add(diy);
                }
            }

            #endregion

            //保存
            RetailGlobal.Bll.SetDiyKey(funlist);
            //标记快捷键已设置过
            SIIniFile.SetLocalSysParam("pos", "is_manually_edit_sales_shortcuts", "1", Application.StartupPath + "\\sxebakPOS.ini");

            // Reached only after both the save and the ini flag write. The saved table always
            // includes flow ids 21 and 29, so the next load takes the custom path and skips the
            // old-data pass.
            return true;
        }
        /// <summary>
        /// Rebuilds the whole item-key list from the grid and hands it to the business layer in one
        /// call.
        /// </summary>
        public bool SetPluKeyItem()
        {
            List<t_sys_plukey_item> pis = new List<t_sys_plukey_item>();
            foreach (DataGridViewRow dr in this.dgvItem.Rows)
            {
                string item_no = SIString.TryStr(dr.Cells["item_no"].Value).Trim();
                string item_name = SIString.TryStr(dr.Cells["item_name"].Value).Trim();
                string memo = SIString.TryStr(dr.Cells["memo"].Value).Trim();
                // Rows with a blank code or name after trimming are dropped without notice. A
                // blank memo is kept as an empty string.
                if (item_no == string.Empty || item_name == string.Empty)
                {
                    continue;
                }
                t_sys_plukey_item pi = new t_sys_plukey_item();
                pi.item_no = item_no;
                pi.item_name = item_name;
                pi.memo = memo;
                // Each saved item is tagged with the current store number, not a value from the
                // grid.
                pi.branch_no = RetailGlobal.StoreNo;
                pis.Add(pi);
            }
            // Passes the list even when it is empty. The method returns true whatever the grid
            // held.
            RetailGlobal.Bll.SetPluKeyItem(pis);
            return true;
        }
        /// <summary>
        /// 获取功能键对应的功能键
        /// </summary>
        /// <param name="funcName"></param>
        /// <returns></returns>
        private t_rm_function GetKeyFunc(string funcName)
        {
            // Linear scan over the global function map. The first entry whose func_id matches
            // wins.
            foreach (KeyValuePair<string, t_rm_function> v in RetailGlobal.FunKeys)
            {
                // Case-insensitive match: the stored id is trimmed and lowercased, while funcName
                // is only lowercased, so surrounding spaces in funcName prevent a match.
                if (SIString.TryStr(v.Value.func_id).Trim().ToLower() == funcName.ToLower())
                {
                    // For entries whose dictionary key contains "&&", a new object is returned
                    // with the requested id, the stored names and a single-space pos_key. The
                    // stored key text is never shown for these.
                    if (v.Key.Contains("&&"))
                    {
                        return new t_rm_function()
                        {
                            func_id = funcName,
                            func_name = v.Value.func_name,
                            func_udname = v.Value.func_udname,
                            pos_key = " "
                        };
                    }
                    // Returns the instance held in FunKeys itself, so any change a caller makes to
                    // it is seen by later lookups.
                    return v.Value;
                }
            }
            // Returns null when no function has the given id.
            return null;
        }
        /// <summary>
        /// Handling this event shows the cell's error message in a box with the app title.
        /// </summary>
        private void dGVplukeys_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, RetailGlobal.AppTitle);
        }

        private void btnVouchers_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves locally first, then uploads the settings file for the current setup type. For the
        /// POS type, it also uploads the item-key and function-key tables.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要将当前设置上传到服务器吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Save runs before the existence check, so the check sees the file that Save just
                // wrote, if any.
                Save();
                // The POS type needs InitFile and the other setup type needs BaSetting. If the one
                // needed is missing after Save, nothing is uploaded.
                if ((!File.Exists(RetailGlobal.InitFile) && _setType == Convert.ToInt32(PosSetType.POSSetType))
                    || (!File.Exists(RetailGlobal.BaSetting) && _setType == Convert.ToInt32(PosSetType.BaSetType)))
                {
                    MessageBox.Show("请先保存", RetailGlobal.AppTitle);
                    return;
                }

                // Any _setType other than the POS type reads BaSetting.
                string iniFilePath = _setType == Convert.ToInt32(PosSetType.POSSetType) ? RetailGlobal.InitFile : RetailGlobal.BaSetting;
                using (FileStream fs = new FileStream(iniFilePath, FileMode.Open, FileAccess.Read))
                {
                    string error = "";
                    // Reads the whole file into a buffer the size of the file and sends it as one
                    // block.
                    byte[] fsByte = new byte[fs.Length];
                    fs.Read(fsByte, 0, fsByte.Length);
                    // A false result only records an error message. The key-table uploads below
                    // still run.
                    bool b = RetailGlobal.ServerBll.UploadPosSettings(RetailGlobal.BranchNo, RetailGlobal.PosId, fsByte, _setType, RetailGlobal.CashierNo);
                    if (b == false)
                    {
                        error = "参数设置失败！";
                    }
                    // Key tables are uploaded only for the POS setup type, under the store number
                    // joined with the POS id.
                    if (_setType == Convert.ToInt32(PosSetType.POSSetType))
                    {
                        string posNo = (RetailGlobal.BranchNo + RetailGlobal.PosId);
                        try
                        {
                            DataTable dt = RetailGlobal.Bll.GetPluKeyDt();
                            // Sets each table's name before it is sent. A table with no rows is
                            // not uploaded.
                            dt.TableName = "t_sys_plukey";
                            if (dt.Rows.Count > 0)
                            {
                                RetailGlobal.ServerBll.UploadPosPluKey(dt, posNo);
                            }
                            DataTable dtfunckey = RetailGlobal.Bll.GetFuncKeysDt();
                            dtfunckey.TableName = "t_rm_function";
                            if (dtfunckey.Rows.Count > 0)
                            {
                                RetailGlobal.ServerBll.UploadPosFuncKey(dtfunckey, posNo);
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception here is added to any earlier error text. The message
                            // box below then shows both.
                            error = error + "\n" + "快捷键设置失败：" + ex.Message;
                        }
                    }
                    // Shows success only when the settings upload returned true and no key-table
                    // step threw.
                    if (string.IsNullOrEmpty(error))
                    {
                        MessageBox.Show("设置成功", RetailGlobal.AppTitle);
                    }
                    else
                    {
                        MessageBox.Show(error, RetailGlobal.AppTitle);
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick a stored terminal setup and replaces the local settings file and key
        /// tables with it.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Asks the server for stored setups using this terminal's PosId and an empty second
            // argument. No rows means there is nothing to offer.
            DataTable dt = RetailGlobal.ServerBll.GetPosInfoList(RetailGlobal.PosId, "");
            if (dt == null || dt.Rows.Count <= 0)
            {
                MessageBox.Show("当前暂无设置信息", RetailGlobal.AppTitle);
                return;
            }
            FrmPosSelect frmPosSelect = new FrmPosSelect(dt);
            frmPosSelect.ShowDialog();
            // An empty PosId after the dialog closes means no selection was made, and nothing
            // changes.
            if (!string.IsNullOrEmpty(frmPosSelect.PosId))
            {
                if (MessageBox.Show("获取将覆盖本地设置,确定要从服务器获取设置吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The selected id is split as four characters of store number and four of POS
                    // number. Example: "12345678" gives "1234" and "5678". An id shorter than
                    // eight characters makes Substring throw.
                    string storeno = frmPosSelect.PosId.Substring(0, 4);
                    string posNo = frmPosSelect.PosId.Substring(4, 4);
                    // Always written to InitFile, whatever setup type this form was opened for.
                    byte[] file = RetailGlobal.ServerBll.GetPosSetting(storeno, posNo);
                    // Create truncates any existing file, so only the downloaded bytes remain.
                    using (FileStream fs = new FileStream(RetailGlobal.InitFile, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(file, 0, file.Length);
                        fs.Flush();
                    }
                    //自定义快捷键
                    try
                    {
                        // Each local key table is replaced only when the server returns rows. An
                        // empty or null result keeps the local table.
                        DataTable funcdt = RetailGlobal.ServerBll.GetPosFuncKey(storeno + posNo);
                        if (funcdt != null && funcdt.Rows.Count > 0)
                        {
                            RetailGlobal.Bll.SetFuncKeys(funcdt);
                        }
                        DataTable dtplukey = RetailGlobal.ServerBll.GetPosPluKey(storeno + posNo);
                        if (dtplukey != null && dtplukey.Rows.Count > 0)
                        {
                            RetailGlobal.Bll.SetPluKeys(dtplukey);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here returns before the reload, but InitFile has already been
                        // overwritten with the downloaded bytes.
                        MessageBox.Show("服务获取数据出错：" + ex.Message, RetailGlobal.AppTitle);
                        return;
                    }
                    // These calls run only after the file and key tables are written, so anything
                    // they read locally sees the downloaded data.
                    GetGeneralSettings();
                    GetPosOtherSettings();
                    GetPrintHeaderSettings();
                    GetPrintDetailSettings();
                    GetPrintFooterSettings();
                    GetPrintOtherSettings();
                    GetPosPrinterSettings();
                    GetCardRWSettings();
                    GetCalculatePriceSettings();
                    InitDouble();
                    GetCustomKeySettings();
                    GetPluKeysSettings();
                    GetSecuritySettings();
                    GetPricingScaleSettings();

                    InitKitchenPrinter();
                    InitLabelPrintFormatOfYBZ();
                    InitLabelPrinterSetting();
                    InitLabelPrintFormat();
                    InitKitchenDetailFormat();
                    // Shown only when every step above finished without the key-table step
                    // failing.
                    MessageBox.Show("获取设置信息成功！", RetailGlobal.AppTitle);
                }
            }
        }
    }
}
