/*
 * Builds a help dialog listing the fixed F1–F12 keys and the configured function keys, split into
 * a sales list and a checkout list. On load it reads RetailGlobal.FunKeys, filling it through
 * RetailGlobal.Bll.GetFuncKeys(false) first if it is null. Each kept entry becomes a padded text
 * cell, and cells go five to a row into one of two strings shown in lblHelpFunc. The OK button
 * (also Enter and Esc) closes with Cancel, while the minimise button and F4 close with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 帮助窗口提示
    /// </summary>
    public partial class FrmHelpInfo : Form
    {
        public FrmHelpInfo()
        {
            InitializeComponent();
            // Lets the form's KeyDown see F4 before the focused button handles it.
            this.KeyPreview = true;
            this.Icon = global::eShop5POS.Properties.Resources.Main64;
            lbMainVersionName.Text = RetailGlobal.TradeName;
        }

        private void FrmHelpInfo_Load(object sender, EventArgs e)
        {
            lblVersionID.Text = "版本ID:" + Gfunc.GetVersion();
            string HelpDesc = string.Empty;
            string strFuncKey = string.Empty;
            string strUsedFuncKey = string.Empty;

            HelpDesc += "<F1>: 帮助            \t<F2>: 复制上一行        \t<F3>: 回到桌面        \t<F4>: 会员查询\r\n";
            HelpDesc += "<F5>: 商品查询        \t<F6>: 库存查询          \t<F7>: 更改仓库        \t<F8>: 收银对账\r\n";
            HelpDesc += "<F9>: 更改密码       \t<F10>: 查看消息         \t<F11>: 屏幕保护       \t<F12>: 系统设置";
            this.lblHelpInfo.Text = HelpDesc;

            int iPos = 0;
            int iUPos = 0;
            strFuncKey = "[销售快捷键]\r\n\r\n";
            strUsedFuncKey = "\n[结算快捷键]\r\n\r\n";
            // Loads the function keys only on first use; later opens reuse the cached dictionary.
            if (RetailGlobal.FunKeys == null)
            {
                RetailGlobal.Bll.GetFuncKeys(false);
            }
            foreach (KeyValuePair<string, t_rm_function> kv in RetailGlobal.FunKeys)
            {
                t_rm_function funcObj = kv.Value;
                // These ids are dropped from both lists. Because this test runs first, hkd and usd
                // never reach the checkout test below.
                if (funcObj.func_id.Equals("cha")
                    || funcObj.func_id.Equals("wsh")
                    || funcObj.func_id.Equals("cut")
                    || funcObj.func_id.Equals("hkd")
                    || funcObj.func_id.Equals("usd")
                    || funcObj.func_id.Equals("nti"))
                    continue;
                // Only keys that are a single character after trimming are listed.
                if (string.IsNullOrEmpty(funcObj.pos_key.Trim()) || funcObj.pos_key.Trim().Length >1)
                    continue;
                string keyStr = string.Empty;
                // prc goes to the checkout list under a fixed label unless its name is longer than
                // 8 characters. It is not in the id test below, so the else branch also adds it to
                // the sales list.
                if (funcObj.func_id.Equals("prc"))
                {
                    iUPos++;
                    if (funcObj.func_name.Length > 8)
                    {
                        keyStr = funcObj.pos_key + " " + funcObj.func_name.Substring(0, 8);
                    }
                    else
                    {
                        keyStr = funcObj.pos_key + " 整单议价";
                    }
                    // Pads the cell to 14 bytes rather than 14 characters, so Chinese text lines
                    // up when the default encoding stores it in two bytes. For example, "A 整单议价"
                    // has 6 characters and 10 bytes, so the width is 14 - 10 + 6 = 10 and 4 spaces
                    // are added. A cell already over 14 bytes gets a width below its length and is
                    // left as it is.
                    keyStr = keyStr.PadRight(14 - System.Text.Encoding.Default.GetByteCount(keyStr) + keyStr.Length, ' ');
                    // The first cell of each row (counts 1, 6, 11…) is indented, and after every
                    // fifth cell a blank line ends the row.
                    if (iUPos % 5 == 1)
                    {
                        strUsedFuncKey = strUsedFuncKey + "    " + keyStr + " \t";
                    }
                    else
                    {
                        strUsedFuncKey = strUsedFuncKey + keyStr + " \t";
                    }
                    if (iUPos % 5 == 0)
                    {
                        strUsedFuncKey += "\r\n\r\n";
                    }
                }
                // Payment-type ids, and any id starting with "#", go to the checkout list. It
                // shares the iUPos counter with prc, so the rows stay five wide.
                if (funcObj.func_id.Equals("cdt")
                 || funcObj.func_id.Equals("csc")
                   || funcObj.func_id.Equals("rmb")
                    || funcObj.func_id.Equals("fkf")
                    || funcObj.func_id.Equals("gwq")
                      || funcObj.func_id.Equals("hkd")
                    || funcObj.func_id.Equals("opd")
                    || funcObj.func_id.Equals("usd")
                     || funcObj.func_id.Equals("sco")
                    || funcObj.func_id.Equals("vel")
                       || funcObj.func_id.Equals("gua")
                    || funcObj.func_id.Equals("yzf")
                    || funcObj.func_id.Equals("spay")
                    || funcObj.func_id.Equals("zfb")
                    || funcObj.func_id.Equals("wxf")
                    || funcObj.func_id.Substring(0,1)=="#")
                {
                    iUPos++;
                    if (funcObj.func_name.Length > 8)
                    {
                        keyStr = funcObj.pos_key + " " + funcObj.func_name.Substring(0, 8);
                    }
                    else
                    {
                        keyStr = funcObj.pos_key + " " + funcObj.func_name;
                    }
                    keyStr = keyStr.PadRight(14 - System.Text.Encoding.Default.GetByteCount(keyStr) + keyStr.Length, ' ');
                    if (iUPos % 5 == 1)
                    {
                        strUsedFuncKey = strUsedFuncKey + "    " + keyStr + " \t";
                    }
                    else
                    {
                        strUsedFuncKey = strUsedFuncKey + keyStr + " \t";
                    }
                    if (iUPos % 5 == 0)
                    {
                        strUsedFuncKey += "\r\n\r\n";
                    }
                }
                else
                {
                    // Every other entry goes to the sales list, which has its own counter, iPos,
                    // so the two lists wrap rows independently.
                    iPos++;
                    if (funcObj.func_name.Length > 8)
                    {
                        keyStr = funcObj.pos_key + " " + funcObj.func_name.Substring(0, 8);
                    }
                    else
                    {
                        keyStr = funcObj.pos_key + " " + funcObj.func_name;
                    }
                    keyStr = keyStr.PadRight(14 - System.Text.Encoding.Default.GetByteCount(keyStr) + keyStr.Length, ' ');
                    if (iPos % 5 == 1)
                    {
                        strFuncKey = strFuncKey + "    " + keyStr + " \t";
                    }
                    else
                    {
                        strFuncKey = strFuncKey + keyStr + " \t";
                    }
                    if (iPos % 5 == 0)
                    {
                        strFuncKey += "\r\n\r\n";
                    }
                }
            }
            // The sales list comes first, then an extra line break, then the checkout list.
            this.lblHelpFunc.Text = strFuncKey + "\r\n" + strUsedFuncKey;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnMixSize_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmHelpInfo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4)
            {
                // Sets OK so the caller sees the same result as from the minimise button.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }
    }
}
