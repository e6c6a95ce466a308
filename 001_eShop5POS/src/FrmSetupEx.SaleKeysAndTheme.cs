/*
 * Builds the list of function-key names for the setup form and runs the form's theme-colour, style
 * and payment-check controls. GetSaleKeys gathers names from global flags and system parameters,
 * and as a side effect can add checkboxes to tabPage4. It removes names taken by custom keys, may
 * append the bound key text, and merges any names not yet known into the table from
 * GetOtherFuncKey. IsPayOpen asks IsPaymentEnabled about three pay types. The click handlers keep
 * one colour radio button and one highlighted SmartLabel in step, and the other handlers enable
 * dependent controls or restore default values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using System.Linq;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        /// <summary>
        /// Returns the table loaded by GetOtherFuncKey, with one new row for each collected name it
        /// does not already hold. Rows already in the table, and their is_show values, are left
        /// alone. Each call that passes the IsGaltevo_vip or IsUseScaleAPI branch adds fresh
        /// checkboxes to tabPage4.
        /// </summary>
        private System.Data.DataTable GetSaleKeys()
        {
            // The order of names here matters, because the merge at the end numbers them in
            // reverse to produce row_no.
            List<string> funs = new List<string>();

            if (RetailGlobal.IsGaltevo_vip)
            {
                funs.Add("绿地会员");
                // The checkbox goes into the next free cell of a three-column grid, found by
                // counting the checkboxes already on tabPage4.
                CheckBox cBox = new CheckBox();
                cBox.Name = "cbGaltevo";
                cBox.Text = "绿地会员";

                Point loca = new Point();
                int checkBoxSum = 0;
                // Every CheckBox on the tab is counted, including any added earlier by this
                // method, so each new box lands in the cell after the last one.
                foreach (Control control in this.tabPage4.Controls)
                {
                    if (control is CheckBox)
                    {
                        checkBoxSum++;
                    }
                }
                //三个一行
                int checkBoxY = checkBoxSum / 3;
                // Example: with 7 existing checkboxes, row is 7/3 = 2 and column is 7%3 = 1, so
                // the box goes at (213, 2*43+30 = 116).
                int checkBoxX = checkBoxSum % 3;

                loca.Y = checkBoxY * 43 + 30;
                if (checkBoxX == 0)
                {
                    loca.X = 32;
                }
                if (checkBoxX == 1)
                {
                    loca.X = 213;
                }
                if (checkBoxX == 2)
                {
                    loca.X = 394;
                }

                cBox.Location = loca;
                this.tabPage4.Controls.Add(cBox);
            }
            funs.Add("线上积分订单");
            funs.Add("订金返还");
            funs.Add("订金查询");
            funs.Add("订金收取");
            funs.Add("商品促销查询");
            funs.Add("扫码购订单");
            funs.Add("屏蔽打印");
            if (RetailGlobal.Jstaxs_taxticket)
                funs.Add("发票信息");
            if (RetailGlobal.IsVelrevia_vip)
                funs.Add("好友邦会员");
            funs.Add("增值服务");
            funs.Add("租借服务");
            funs.Add("核销");
            funs.Add("预售单");
            funs.Add("券包销售");
            funs.Add("外卖单");
            funs.Add("助记码");
            funs.Add("会员查询");
            funs.Add("商品查询");
            funs.Add("交易查询");
            funs.Add("收银对账");
            funs.Add("库存查询");
            funs.Add("项目储值");
            funs.Add("更改仓库");
            funs.Add("更改密码");
            funs.Add("非交易");
            funs.Add("蛋糕取货");
            funs.Add("蛋糕订货");
            funs.Add("挂账回款");
            funs.Add("寄存");
            funs.Add("取货");
            funs.Add("退货");
            funs.Add("换货");
            funs.Add("赠送");
            // This refreshes the global IsCustSend flag from SaleParm "cust_send", which defaults
            // to "0". Other code reading RetailGlobal.IsCustSend sees the new value after this
            // call.
            RetailGlobal.IsCustSend = Gfunc.GetDicValue(RetailGlobal.SaleParm, "cust_send", "0") == "1";
            if (RetailGlobal.IsCustSend)
            {
                funs.Add("外送");
            }
            // The parameter is trimmed before the compare, so " 1 " also turns on the recovery
            // key.
            if (RetailGlobal.Bll.GetSysParm("cashier_rec_data").Trim() == "1")
            {
                funs.Add("数据恢复");
            }
            funs.Add("取重");
            funs.Add("要货单");
            funs.Add("缴款单");
            funs.Add("微订单");
            funs.Add("一键登录");
            funs.Add("商品领取");
            funs.Add("赠品领取");
            funs.Add("赠品领取");
            funs.Add("重启服务");
            funs.Add("数据下载");
            funs.Add("开钱箱");
            funs.Add("会员交易");
            funs.Add("批次修改");
            if (RetailGlobal.Bll.GetSystemVarValue("open_pos_pd") == "1")
            {
                funs.Add("存货盘点单");
            }
            funs.Add("领用券");
            funs.Add("折扣券");
            funs.Add("电子秤");
            if (KzMemberFactory.EnableNewPayKeZhi)
            {
                funs.Add("客至管理");
            }

            if (RetailGlobal.IsUseScaleAPI)
            {
                funs.Add("清零");
                funs.Add("去皮");
                // Adds two boxes in turn. The second is counted after the first has been added, so
                // they fill two cells in a row, wrapping to a new row when needed.
                for (int j = 0; j < 2; j++)
                {
                    CheckBox cBox = new CheckBox();
                    cBox.Name = j == 0 ? "cbQingLing" : "cbQuPi";
                    cBox.Text = j == 0 ? "清零" : "去皮";

                    Point loca = new Point();
                    int checkBoxSum = 0;
                    foreach (Control control in this.tabPage4.Controls)
                    {
                        if (control is CheckBox)
                        {
                            checkBoxSum++;
                        }
                    }
                    //三个一行
                    int checkBoxY = checkBoxSum / 3;
                    int checkBoxX = checkBoxSum % 3;

                    loca.Y = checkBoxY * 43 + 30;
                    if (checkBoxX == 0)
                    {
                        loca.X = 32;
                    }
                    if (checkBoxX == 1)
                    {
                        loca.X = 213;
                    }
                    if (checkBoxX == 2)
                    {
                        loca.X = 394;
                    }

                    cBox.Location = loca;
                    this.tabPage4.Controls.Add(cBox);
                }
            }
            if (RetailGlobal.IsChangeSalePrice)
            {
                funs.Add("调价单");
            }
            if (RetailGlobal.IsTakeGoods)
            {
                funs.Add("调货单");
            }
            // When custom keys exist, the seven basic keys are added first. Any name that a custom
            // key also uses is then removed, so a basic key appears only when custom keys exist
            // and it is not one of them.
            DataTable dtDiy = RetailGlobal.Bll.GetFuncKeysDiyDt();//自定义功能键
            if (dtDiy.Rows.Count > 0)
            {
                funs.Add("数量");
                funs.Add("删除");
                funs.Add("单价");
                funs.Add("折扣");
                funs.Add("挂单");
                funs.Add("会员");
                funs.Add("营业员");

                for (int i = 0; i < dtDiy.Rows.Count; i++)
                {
                    // Spaces are stripped from func_name before matching. List.Remove drops only
                    // the first matching entry and does nothing when the name is absent.
                    funs.Remove(SIString.TryStr(dtDiy.Rows[i]["func_name"].ToString().Replace(" ", "")));
                }
            }
            // Key text is appended only when the primary screen is taller than 600 pixels. The
            // suffixed string is then the fun_name used in the merge below, so the stored names
            // depend on screen height.
            int height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            if (height > 600)
            {
                DataTable dtKey = RetailGlobal.Bll.GetFuncKeysDt();//系统功能键
                if (dtKey.Rows.Count > 0)
                {
                    for (int i = 0; i < funs.Count; i++)
                    {
                        // Filters a copy of dtKey down to the rows whose func_name equals the
                        // current name, and only the first such row's pos_key is used.
                        DataTable dv = new DataView(dtKey.Copy(), "func_name='" + funs[i] + "'", "", DataViewRowState.CurrentRows).ToTable();
                        // Example: pos_key "F5" turns "退货" into "退货 F5". A pos_key containing
                        // "&&", or no matching row, still gives "退货 " with a trailing space.
                        funs[i] = funs[i] + " " + ((dv.Rows.Count) > 0 ? (dv.Rows[0]["pos_key"].ToString().Trim().Contains("&&") ? "" : dv.Rows[0]["pos_key"].ToString().Trim()) : "");
                    }
                }
            }

            // Names added from here on are appended after the suffix step, so they never carry key
            // text.
            funs.Add("回到桌面");
            funs.Add("恢复商品售价");
            if (RetailGlobal.Bll.GetSysParm("union_pay") == "1" && Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1")
            {
                funs.Add("银联卡");
            }
            funs.Add("屏幕保护");

            //电信翼支付
            if (RetailGlobal.syz_yzf)
                funs.Add("电信商户翼支付");
            funs.Add("辅助功能");
            funs.Add("订金管理");
            funs.Add("更多");
            System.Data.DataTable otherFunDT = new System.Data.DataTable();
            otherFunDT.TableName = "otherFun";
            otherFunDT.Columns.Add("row_no", typeof(int));
            otherFunDT.Columns.Add("fun_name", typeof(string));
            otherFunDT.Columns.Add("is_show", typeof(string));

            // The table loaded here replaces the one built above and is the one returned. The rows
            // added below assume it has the row_no, fun_name and is_show columns.
            DataTable dtAllFunInfo = RetailGlobal.Bll.GetOtherFuncKey();
            otherFunDT = dtAllFunInfo;
            // Walks funs from last to first, so i is the reverse index. Example: with 60 names,
            // funs[59] gets row_no 0 and funs[0] gets row_no 59.
            for (int i = 0; i < funs.Count; i++)
            {
                // A name already present, matched exactly including any key suffix, is skipped.
                // New names start with is_show set to "0".
                if (otherFunDT.Select("fun_name='" + funs[funs.Count - i - 1] + "'").Length <= 0)
                {
                    DataRow newRow = otherFunDT.NewRow();
                    newRow["row_no"] = i;
                    newRow["fun_name"] = funs[funs.Count - i - 1];
                    newRow["is_show"] = "0";
                    otherFunDT.Rows.Add(newRow);
                }
            }
            // Only the DefaultView is sorted and Rows keeps its insertion order, so callers must
            // read through DefaultView to see the row_no order.
            otherFunDT.DefaultView.Sort = "row_no asc";
            return otherFunDT;
        }

        /// <summary>
        /// 判断是否开启支付
        /// </summary>
        /// <returns>是否</returns>
        private bool IsPayOpen()
        {
            // All three checks always run. The result is true when at least one pay type is
            // configured.
            bool b = IsPaymentEnabled("zfb");
            bool b2 = IsPaymentEnabled("wxf");
            bool b3 = IsPaymentEnabled("spay");

            if (b || b2 || b3)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Trims and lower-cases the type name first, so the match ignores case and surrounding
        /// spaces. A type outside the three cases reaches the final return and counts as enabled.
        /// </summary>
        private bool IsPaymentEnabled(string payType)
        {
            switch (payType.Trim().ToLower())
            {
                case "zfb":
                    {
                        // When Alipay_version is "1.0", only UserPID and MD5Key are checked.
                        // Otherwise, alipay_UseAuthoriza "0" requires appid, public key and
                        // private key, and any other value requires appid alone.
                        if (RetailGlobal.Alipay_version != "1.0")
                        {
                            if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                            {
                                if (!string.IsNullOrEmpty(RetailGlobal.Alipay_appid) && !string.IsNullOrEmpty(RetailGlobal.Alipay_public_key) && !string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
                                    return true;
                                else
                                    return false;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                                    return true;
                                else
                                    return false;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(RetailGlobal.UserPID) && !string.IsNullOrEmpty(RetailGlobal.MD5Key))
                                return true;
                            else
                                return false;
                        }
                    }
                case "wxf":
                    {
                        if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                        {
                            return false;
                        }
                        // Leaving the switch here falls through to the final return true.
                        break;
                    }
                case "spay":
                    {
                        if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno) ||
                            string.IsNullOrEmpty(RetailGlobal.SPay_sisspayapi))
                        {
                            return false;
                        }
                        // Both SPay_shopno and SPay_sisspayapi must be non-empty, or the check
                        // returns false first.
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// 打开音频文件业务逻辑
        /// </summary>
        private void btnJalviNoPayVoiceFile_Click(object sender, EventArgs e)
        {
            // Only .wav files are offered. If the dialog is cancelled or returns an empty name,
            // txtJalviNoPayVoiceFile keeps its current text.
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "WAV文件(*.wav)|*.wav";
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(openFileDlg.FileName))
                {
                    return;
                }
                txtJalviNoPayVoiceFile.Text = openFileDlg.FileName;
            }
        }

        /// <summary>
        /// The clicked label's Tag, "0" to "5", picks the radio button from rdColorDefault to
        /// rdColorBlack. The loop then highlights every SmartLabel in panel4 whose Tag equals it
        /// and resets the rest. A Tag outside that range checks no radio but still clears any label
        /// whose Tag differs.
        /// </summary>
        private void ThemeColor_Click(object sender, EventArgs e)
        {
            SmartLabel label = sender as SmartLabel;
            if (label == null)
                return;
            if (string.IsNullOrEmpty(label.Tag.ToString()))
                return;
            String value = label.Tag.ToString();
            if ("0"==value)
            {
                rdColorDefault.Checked = true;
            }
            else if ("1" == value)
            {
                rdColorGreen.Checked = true;
            }
            else if ("2" == value)
            {
                rdColorPink.Checked = true;
            }
            else if ("3" == value)
            {
                rdColorBlue.Checked = true;
            }
            else if ("4" == value)
            {
                rdColorYellow.Checked = true;
            }
            else if ("5" == value)
            {
                rdColorBlack.Checked = true;
            }

            foreach (object ctrl in panel4.Controls)
            {
                if (!(ctrl is SmartLabel))
                    continue;

                SmartLabel smartLabel = ctrl as SmartLabel;
                if(value != smartLabel.Tag.ToString())
                {
                    smartLabel.Selected = false;
                    smartLabel.BorderStyle = BorderStyle.None;
                    // An unselected label gets its border colour back from its own BaseColor, so
                    // the frame blends into the swatch.
                    smartLabel.BorderColor = smartLabel.BaseColor;
                }
                else
                {
                    smartLabel.Selected = true;
                    smartLabel.BorderStyle = BorderStyle.FixedSingle;
                    smartLabel.BorderColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Draws a red border with a Graphics object from CreateGraphics. That drawing is not kept,
        /// so the next repaint of the label removes it.
        /// </summary>
        private void DrawColorBorder(object e)
        {
            var label = e as SmartLabel;
            if (label == null)
                return;
            Graphics smartLabelGraphics = label.CreateGraphics();
            ControlPaint.DrawBorder(smartLabelGraphics, label.ClientRectangle, Color.Red,
                    ButtonBorderStyle.Solid);
            smartLabelGraphics.Dispose();
        }

        /// <summary>
        /// Checking enables gbxEleTicket and selects rbBillQuery. Unchecking disables the group and
        /// clears both radio options.
        /// </summary>
        private void chkEleTicket_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEleTicket.Checked)
            {
                this.gbxEleTicket.Enabled = true;
                this.rbBillQuery.Checked = true;
            }
            else
            {
                this.gbxEleTicket.Enabled = false;
                this.rbBillQuery.Checked = false;
                this.rbSaleAll.Checked = false;
            }
        }

        #region 颜色选择
        /// <summary>
        /// Green swatch. The five handlers in this region share one pattern: check one radio, give
        /// its label a white single border, and clear the other four, setting their border colours
        /// to fixed RGB values. The pairs are smartLabel2 green, smartLabel1 pink, smartLabel5
        /// blue, smartLabel3 yellow and smartLabel4 black. These handlers leave rdColorDefault as
        /// it is.
        /// </summary>
        private void smartLabel2_Click(object sender, EventArgs e)
        {
            rdColorGreen.Checked = true;
            this.smartLabel2.Selected = true;
            this.smartLabel2.BorderStyle = BorderStyle.FixedSingle;
            this.smartLabel2.BorderColor = Color.White;

            rdColorPink.Checked = false;
            this.smartLabel1.Selected = false;
            this.smartLabel1.BorderStyle = BorderStyle.None;
            this.smartLabel1.BorderColor = Color.FromArgb(254, 63, 148);

            rdColorBlue.Checked = false;
            this.smartLabel5.Selected = false;
            this.smartLabel5.BorderStyle = BorderStyle.None;
            this.smartLabel5.BorderColor = Color.FromArgb(33, 137, 234);

            rdColorYellow.Checked = false;
            this.smartLabel3.Selected = false;
            this.smartLabel3.BorderStyle = BorderStyle.None;
            this.smartLabel3.BorderColor = Color.FromArgb(230, 148, 26);

            rdColorBlack.Checked = false;
            this.smartLabel4.Selected = false;
            this.smartLabel4.BorderStyle = BorderStyle.None;
            this.smartLabel4.BorderColor = Color.FromArgb(54, 54, 52);
        }

        /// <summary>
        /// Pink swatch, with the same pattern as smartLabel2_Click.
        /// </summary>
        private void smartLabel1_Click(object sender, EventArgs e)
        {
            rdColorPink.Checked = true;
            this.smartLabel1.Selected = true;
            this.smartLabel1.BorderStyle = BorderStyle.FixedSingle;
            this.smartLabel1.BorderColor = Color.White;

            rdColorGreen.Checked = false;
            this.smartLabel2.Selected = false;
            this.smartLabel2.BorderStyle = BorderStyle.None;
            this.smartLabel2.BorderColor = Color.FromArgb(101,173, 63);

            rdColorBlue.Checked = false;
            this.smartLabel5.Selected = false;
            this.smartLabel5.BorderStyle = BorderStyle.None;
            this.smartLabel5.BorderColor = Color.FromArgb(33, 137, 234);

            rdColorYellow.Checked = false;
            this.smartLabel3.Selected = false;
            this.smartLabel3.BorderStyle = BorderStyle.None;
            this.smartLabel3.BorderColor = Color.FromArgb(230, 148, 26);

            rdColorBlack.Checked = false;
            this.smartLabel4.Selected = false;
            this.smartLabel4.BorderStyle = BorderStyle.None;
            this.smartLabel4.BorderColor = Color.FromArgb(54, 54, 52);
        }

        /// <summary>
        /// Blue swatch, with the same pattern as smartLabel2_Click.
        /// </summary>
        private void smartLabel5_Click(object sender, EventArgs e)
        {
            rdColorBlue.Checked = true;
            this.smartLabel5.Selected = true;
            this.smartLabel5.BorderStyle = BorderStyle.FixedSingle;
            this.smartLabel5.BorderColor = Color.White;

            rdColorGreen.Checked = false;
            this.smartLabel2.Selected = false;
            this.smartLabel2.BorderStyle = BorderStyle.None;
            this.smartLabel2.BorderColor = Color.FromArgb(101, 173, 63);

            rdColorPink.Checked = false;
            this.smartLabel1.Selected = false;
            this.smartLabel1.BorderStyle = BorderStyle.None;
            this.smartLabel1.BorderColor = Color.FromArgb(254, 63, 148);

            rdColorYellow.Checked = false;
            this.smartLabel3.Selected = false;
            this.smartLabel3.BorderStyle = BorderStyle.None;
            this.smartLabel3.BorderColor = Color.FromArgb(230, 148, 26);

            rdColorBlack.Checked = false;
            this.smartLabel4.Selected = false;
            this.smartLabel4.BorderStyle = BorderStyle.None;
            this.smartLabel4.BorderColor = Color.FromArgb(54, 54, 52);
        }

        /// <summary>
        /// Yellow swatch, with the same pattern as smartLabel2_Click.
        /// </summary>
        private void smartLabel3_Click(object sender, EventArgs e)
        {
            rdColorYellow.Checked = true;
            this.smartLabel3.Selected = true;
            this.smartLabel3.BorderStyle = BorderStyle.FixedSingle;
            this.smartLabel3.BorderColor = Color.White;

            rdColorGreen.Checked = false;
            this.smartLabel2.Selected = false;
            this.smartLabel2.BorderStyle = BorderStyle.None;
            this.smartLabel2.BorderColor = Color.FromArgb(101, 173, 63);

            rdColorPink.Checked = false;
            this.smartLabel1.Selected = false;
            this.smartLabel1.BorderStyle = BorderStyle.None;
            this.smartLabel1.BorderColor = Color.FromArgb(254, 63, 148);
            
            rdColorBlue.Checked = false;
            this.smartLabel5.Selected = false;
            this.smartLabel5.BorderStyle = BorderStyle.None;
            this.smartLabel5.BorderColor = Color.FromArgb(33, 137, 234);

            rdColorBlack.Checked = false;
            this.smartLabel4.Selected = false;
            this.smartLabel4.BorderStyle = BorderStyle.None;
            this.smartLabel4.BorderColor = Color.FromArgb(54, 54, 52);
        }

        /// <summary>
        /// Black swatch, with the same pattern as smartLabel2_Click.
        /// </summary>
        private void smartLabel4_Click(object sender, EventArgs e)
        {
            rdColorBlack.Checked = true;
            this.smartLabel4.Selected = true;
            this.smartLabel4.BorderStyle = BorderStyle.FixedSingle;
            this.smartLabel4.BorderColor = Color.White;

            rdColorGreen.Checked = false;
            this.smartLabel2.Selected = false;
            this.smartLabel2.BorderStyle = BorderStyle.None;
            this.smartLabel2.BorderColor = Color.FromArgb(101, 173, 63);

            rdColorPink.Checked = false;
            this.smartLabel1.Selected = false;
            this.smartLabel1.BorderStyle = BorderStyle.None;
            this.smartLabel1.BorderColor = Color.FromArgb(254, 63, 148);

            rdColorBlue.Checked = false;
            this.smartLabel5.Selected = false;
            this.smartLabel5.BorderStyle = BorderStyle.None;
            this.smartLabel5.BorderColor = Color.FromArgb(33, 137, 234);

            rdColorYellow.Checked = false;
            this.smartLabel3.Selected = false;
            this.smartLabel3.BorderStyle = BorderStyle.None;
            this.smartLabel3.BorderColor = Color.FromArgb(230, 148, 26);
        }


        #endregion


        private void cbxSBType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The port list is disabled only when the selected type's text is exactly this one
            // model entry. Any other selection enables it.
            cbxSBPort.Enabled = cbxSBType.Text != "中科英泰ACS-S500";
        }

        private void ckbOpenJSF_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps btnJSFSetting usable only while ckbOpenJSF is checked.
            if (ckbOpenJSF.Checked)
            {
                btnJSFSetting.Enabled = true;
            }
            else
            {
                btnJSFSetting.Enabled = false;
            }
        }

        private void smartItemColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            DialogResult dr = colorDialog.ShowDialog();
            // Any result other than Cancel applies the chosen colour.
            if (dr != DialogResult.Cancel)
            {
                // Base colour and border colour are set to the same value, so the swatch shows no
                // separate frame.
                this.smartItemColor.BaseColor = colorDialog.Color;
                this.smartItemColor.BorderColor = colorDialog.Color;
            }
        }

        private void smartClsColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            DialogResult dr = colorDialog.ShowDialog();
            if (dr != DialogResult.Cancel)
            {
                // Works like smartItemColor_Click, but for the category colour swatch.
                this.smartClsColor.BaseColor = colorDialog.Color;
                this.smartClsColor.BorderColor = colorDialog.Color;
            }
        }

        private void linkBackDefautStyle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Font sizes are copied from GDefaultParam and cast to decimal. NumericUpDown throws
            // ArgumentOutOfRangeException if a value lies outside its Minimum and Maximum.
            nmUDFontSize.Value = (decimal)GDefaultParam._DefaultItemNameFont.Size;
            nmRIFontSize.Value = (decimal)GDefaultParam._DefaultItemPriceFont.Size;
            nmRCFontSize.Value = (decimal)GDefaultParam._DefaultClsFont.Size;
            nmLSFontSize.Value = (decimal)GDefaultParam._DefaultGridFont.Size;
            // The layout grid resets to 4 rows and 5 columns.
            nmURow.Value = new decimal(4);
            nuMCol.Value = new decimal(5);
        }

        private void linkBackDefautMainColor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Restores both swatches to the default item and category colours, with base and
            // border kept equal as in the colour dialogs.
            smartItemColor.BaseColor = GDefaultParam._DefaultItemColor;
            smartItemColor.BorderColor = GDefaultParam._DefaultItemColor;
            smartClsColor.BaseColor = GDefaultParam._DefaultClsColor;
            smartClsColor.BorderColor = GDefaultParam._DefaultClsColor;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here, and only on an explicit
            // dispose. The base form then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
