/*
 * Builds the list of sale function keys shown on the settings form and handles the theme, colour
 * and style controls beside it. GetSaleKeys gathers key names from global flags and system
 * parameters and adds matching checkboxes to tabPage4 in a three-column grid. On screens taller
 * than 600 pixels it appends each key's configured shortcut to its name, then merges the names
 * into the stored function-key table and returns it. IsPayOpen asks IsPaymentEnabled whether any
 * of three payment types has its required settings filled in. The theme handlers keep one radio
 * button and one highlighted SmartLabel in step, and the remaining handlers enable dependent
 * controls or restore default fonts and colours.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.Commen;
using EVMETOR.Common;

namespace eShop5POS
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public partial class FrmSetupEx_bak : FrmBase
    {
        /// <summary>
        /// Returns the table from GetOtherFuncKey with a row added for each collected name it does
        /// not already hold. Each call also adds new checkboxes to tabPage4 whenever the related
        /// flags are on, so the tab's checkbox count grows with every call.
        /// </summary>
        private DataTable GetSaleKeys()
        {
            // The order names are added here decides the row_no given to new rows in the final
            // loop, which walks this list backwards.
            List<string> lstName = new List<string>();

            if (RetailGlobal.IsGaltevo_vip)
            {
                lstName.Add("绿地会员");

                // When this flag is on, the key gets a checkbox on tabPage4 as well as an entry in
                // the list.
                CheckBox cbGaltevoVip = new CheckBox();
                cbGaltevoVip.Name = "cbGaltevo";
                cbGaltevoVip.Text = "绿地会员";

                Point location = new Point();

                int checkNo = 0;
                // Every CheckBox already on the tab counts, so the new box takes the next free
                // cell of a three-column grid.
                foreach (Control control in this.tabPage4.Controls)
                {
                    if (control is CheckBox)
                    {
                        checkNo++;
                    }
                }

                // Worked example: with 7 checkboxes already present, nH = 2 and nY = 1, so Y =
                // 2*43+30 = 116 and X = 399-186 = 213, which is row three, middle column.
                int nH = checkNo/3;
                int nY = checkNo%3;

                location.Y = (nH)*43 + 30;

                // The three column X positions work out to 32, 213 and 394 pixels.
                if (nY == 0)
                {
                    location.X = 218 - 186;
                }
                else if (nY == 1)
                {
                    location.X = 399 - 186;
                }
                else if (nY == 2)
                {
                    location.X = 580 - 186;
                }

                cbGaltevoVip.Location = location;
                this.tabPage4.Controls.Add(cbGaltevoVip);
            }

            lstName.Add("线上积分订单");
            lstName.Add("订金返还");
            lstName.Add("订金查询");
            lstName.Add("订金收取");
            lstName.Add("商品促销查询");
            lstName.Add("扫码购订单");
            lstName.Add("屏蔽打印");
            if (RetailGlobal.Jstaxs_taxticket)
            {
                lstName.Add("发票信息");
            }

            //好友邦会员
            if (RetailGlobal.IsVelrevia_vip)
            {
                lstName.Add("好友邦会员");
            }


            lstName.Add("增值服务");
            lstName.Add("租借服务");
            lstName.Add("核销");
            lstName.Add("预售单");
            lstName.Add("券包销售");
            lstName.Add("外卖单");
            lstName.Add("助记码");
            lstName.Add("会员查询");
            lstName.Add("商品查询");
            lstName.Add("交易查询");
            lstName.Add("收银对账");
            lstName.Add("库存查询");
            lstName.Add("项目储值");
            lstName.Add("更改仓库");
            lstName.Add("更改密码");
            lstName.Add("非交易");
            lstName.Add("蛋糕取货");
            lstName.Add("蛋糕订货");
            lstName.Add("挂账回款");
            lstName.Add("寄存");
            lstName.Add("取货");
            lstName.Add("退货");
            lstName.Add("换货");
            lstName.Add("赠送");
            // Recomputes the global IsCustSend from the sale parameter "cust_send", which counts
            // as off ("0") when missing, and stores it for later use.
            RetailGlobal.IsCustSend = Gfunc.GetDicValue(RetailGlobal.SaleParm, "cust_send", "0") == "1";
            if (RetailGlobal.IsCustSend)
            {
                lstName.Add("外送");
            }
            // The value is trimmed before the compare, so surrounding spaces around "1" still
            // enable the key.
            if (RetailGlobal.Bll.GetSysParm("cashier_rec_data").Trim()=="1")
            {
                lstName.Add("数据恢复");
            }
            lstName.Add("取重");

            //pos要货单
            lstName.Add("要货单");
            lstName.Add("缴款单");
            lstName.Add("微订单");
            lstName.Add("一键登录");
            lstName.Add("商品领取");
            lstName.Add("赠品领取");
            lstName.Add("赠品领取");
            lstName.Add("重启服务");
            lstName.Add("数据下载");
            lstName.Add("开钱箱");
            lstName.Add("会员交易");
            lstName.Add("批次修改");
            if (RetailGlobal.Bll.GetSystemVarValue("open_pos_pd")=="1")
                lstName.Add("存货盘点单");

            lstName.Add("领用券");


            //pos支持折扣券
            lstName.Add("折扣券");
            lstName.Add("电子秤");
            if (KzMemberFactory.EnableNewPayKeZhi) //客至机器人
                lstName.Add("客至管理");
            var sxpayClient = BalanceFatory.Balance;

            #region 是否启用了称API
            if (RetailGlobal.IsUseScaleAPI)
            {
                lstName.Add("清零");
                lstName.Add("去皮");

                #region 动态添加控件
                // Adds two checkboxes, one per scale key. The count is redone on each pass, so the
                // second box lands in the cell right after the first.
                for (int i = 0; i < 2; i++)
                {
                    CheckBox newCheckBox = new CheckBox();
                    newCheckBox.Name = (i == 0 ? "cbQingLing" : "cbQuPi");
                    newCheckBox.Text = (i == 0 ? "清零" : "去皮");

                    Point location = new Point();

                    int checkNo = 0;
                    foreach (Control control in this.tabPage4.Controls)
                    {
                        if (control is CheckBox)
                        {
                            checkNo++;
                        }
                    }

                    int nH = checkNo / 3;
                    int nY = checkNo % 3;

                    location.Y = (nH) * 43 + 30;

                    if (nY == 0)
                    {
                        location.X = 218 - 186;
                    }
                    else if (nY == 1)
                    {
                        location.X = 399 - 186;
                    }
                    else if (nY == 2)
                    {
                        location.X = 580 - 186;
                    }

                    newCheckBox.Location = location;
                    this.tabPage4.Controls.Add(newCheckBox);
                }
                #endregion
            }
            #endregion


            if (RetailGlobal.IsChangeSalePrice)
                lstName.Add("调价单");

            if (RetailGlobal.IsTakeGoods)
            {
                lstName.Add("调货单");
            }

            //判断是否自定义存在

            DataTable dtDiy = RetailGlobal.Bll.GetFuncKeysDiyDt();

            // When a custom key layout exists, seven basic sale keys join the list, and then every
            // name in that layout is removed. Spaces are stripped from func_name first.
            // List.Remove drops only the first matching entry and does nothing when the name is
            // absent.
            if (dtDiy.Rows.Count > 0)
            {
                lstName.Add("数量");
                lstName.Add("删除");
                lstName.Add("单价");
                lstName.Add("折扣");
                lstName.Add("挂单");
                lstName.Add("会员");
                lstName.Add("营业员");
                for (int i = 0; i < dtDiy.Rows.Count; i++)
                {
                    lstName.Remove(SIString.TryStr(dtDiy.Rows[i]["func_name"].ToString().Replace(" ", "")));
                }
            }

            // Shortcut labels are appended only when the primary screen is more than 600 pixels
            // tall. On smaller screens the names stay bare.
            int height = Screen.PrimaryScreen.Bounds.Height;

            if (height > 600)
            {
                DataTable dtKeys = RetailGlobal.Bll.GetFuncKeysDt();
                if (dtKeys.Rows.Count > 0)
                {
                    for (int i = 0; i < lstName.Count; i++)
                    {
                        // Filters a copy of the key table down to rows whose func_name equals this
                        // entry, building a fresh table for each name.
                        DataTable dtCopy = new DataView(dtKeys.Copy(), "func_name='" + lstName[(i)] + "'", "",
                            DataViewRowState.CurrentRows).ToTable();
                        // Example: "退货" with pos_key "F5" becomes "退货 F5". When there is no
                        // matching row, or pos_key contains "&&", it becomes "退货 " with a trailing
                        // space. Stored rows are matched on this changed text.
                        lstName[(i)] = lstName[i] + " " +
                                       (dtCopy.Rows.Count > 0
                                           ? dtCopy.Rows[0]["pos_key"].ToString().Trim().Contains("&&")
                                               ? ""
                                               : dtCopy.Rows[0]["pos_key"].ToString().Trim()
                                           : "");
                    }
                }
            }
            // Names added from here on never get a shortcut suffix, because the suffix loop has
            // already run.
            lstName.Add("回到桌面");
            lstName.Add("恢复商品售价");
            #region 银联卡支付按钮判断，是否启用银联卡
            // The union-pay key needs both the server parameter and the local ini setting
            // "IsUseUnionPay" to be "1".
            if (RetailGlobal.Bll.GetSysParm("union_pay") == "1" &&
                Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1")
            {
                lstName.Add("银联卡");
            }
            #endregion
            lstName.Add("屏幕保护");

            #region 电信接口相关
            if (RetailGlobal.syz_yzf)
            {
                lstName.Add("电信商户翼支付");
            }
            #endregion

            lstName.Add("辅助功能");
            lstName.Add("订金管理");
            lstName.Add("更多");


            //验证顺序是否修改过，没有的话加入，存在的话按所排序

            DataTable otherFun = new DataTable();
            otherFun.TableName = "otherFun";
            otherFun.Columns.Add("row_no", Type.GetType("System.Int32"));
            otherFun.Columns.Add("fun_name", Type.GetType("System.String"));
            otherFun.Columns.Add("is_show", Type.GetType("System.String"));
            // The table returned here is the one extended below. It must already hold the row_no,
            // fun_name and is_show columns, because new rows write to them.
            DataTable dt = RetailGlobal.Bll.GetOtherFuncKey();
            otherFun = dt;


            // Walks the list from the end, so the last name ("更多") is checked with i = 0 and gets
            // row_no 0. In a list of n names, the first one gets row_no n-1.
            for (int i = 0; i < lstName.Count; i++)
            {
                // A row is added only when no row with this exact name exists yet. A name that
                // appears twice in the list therefore yields one row, and stored rows keep their
                // own row_no and is_show.
                if (otherFun.Select("fun_name='" + lstName[(lstName.Count - i) - 1] + "'").Length <= 0)
                {
                    DataRow dr = otherFun.NewRow();
                    dr["row_no"] = i;
                    dr["fun_name"] = lstName[(lstName.Count - i) - 1];
                    // New keys start hidden ("0") until the user turns them on.
                    dr["is_show"] = "0";
                    otherFun.Rows.Add(dr);
                }
            }
            // The sort applies only to DefaultView. Rows keeps insertion order, so callers must
            // read or bind through the view to see keys ordered by row_no.
            otherFun.DefaultView.Sort = "row_no asc";
            return otherFun;
        }

        /// <summary>
        /// True when at least one of the payment types "zfb", "wxf" or "spay" passes
        /// IsPaymentEnabled.
        /// </summary>
        private bool IsPayOpen()
        {
            bool flagalipay = IsPaymentEnabled("zfb");
            bool flagWx = IsPaymentEnabled("wxf");
            bool flagSpay = IsPaymentEnabled("spay");
            if (flagalipay || flagWx || flagSpay)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks that the settings a payment type needs are non-empty. The type is trimmed and
        /// lower-cased first, and any unrecognised type falls through to true.
        /// </summary>
        private bool IsPaymentEnabled(string payType)
        {
            switch (payType.Trim().ToLower())
            {
                case "zfb":
                    // When Alipay_version is anything other than "1.0": if "alipay_UseAuthoriza"
                    // is "0", the app id and both keys are required, and for any other value only
                    // the app id is required. When Alipay_version is "1.0", UserPID and MD5Key are
                    // required instead.
                    if (RetailGlobal.Alipay_version != "1.0")
                    {
                        if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                        {
                            if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid) ||
                                string.IsNullOrEmpty(RetailGlobal.Alipay_public_key) ||
                                string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(RetailGlobal.UserPID) || string.IsNullOrEmpty(RetailGlobal.MD5Key))
                        {
                            return false;
                        }
                    }

                    break;
                case "wxf":
                    // Only the sub-merchant id is checked for this type.
                    if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                    {
                        return false;
                    }

                    break;
                case "spay":
                    // Both the shop number and the API setting must be present.
                    if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno) ||
                        string.IsNullOrEmpty(RetailGlobal.SPay_sisspayapi))
                    {
                        return false;
                    }
                    break;
            }


            return true;
        }

        /// <summary>
        /// 语音文件
        /// </summary>
        private void btnJalviNoPayVoiceFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog findFileDialog = new OpenFileDialog();
            //只能选择wav
            findFileDialog.Filter = "WAV文件(*.wav)|*.wav";
            // The chosen path goes into the text box only on OK with a non-empty file name. On
            // cancel the box keeps its previous value, and the filter offers only .wav files.
            if (findFileDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(findFileDialog.FileName))
            {
                txtJalviNoPayVoiceFile.Text = findFileDialog.FileName;
            }
        }


        /// <summary>
        /// Shared click handler for the theme labels. The label's Tag ("0" to "5") selects the
        /// matching colour radio button. Any other tag leaves the radios alone but still updates
        /// the borders.
        /// </summary>
        void ThemeColor_Click(object sender, System.EventArgs e)
        {
            SmartLabel sender_sl = sender as SmartLabel;
            // Returns when the sender is not a SmartLabel or its Tag text is empty.
            if (sender_sl == null || string.IsNullOrEmpty(sender_sl.Tag.ToString()))
                return;

            string theme = sender_sl.Tag.ToString();
            if ("0".Equals(theme))
                rdColorDefault.Checked = true;
            else if ("1".Equals(theme))
                rdColorGreen.Checked = true;
            else if ("2".Equals(theme))
                rdColorPink.Checked = true;
            else if ("3".Equals(theme))
                rdColorBlue.Checked = true;
            else if ("4".Equals(theme))
                rdColorYellow.Checked = true;
            else if ("5".Equals(theme))
                rdColorBlack.Checked = true;

            SmartLabel sl_item = null;
            // Only SmartLabels in panel4 take part. Each is compared with the clicked theme by its
            // Tag string.
            foreach (object obj in panel4.Controls)
            {
                if (!(obj is SmartLabel))
                    continue;

                sl_item = obj as SmartLabel;
                if (theme != sl_item.Tag.ToString())
                {
                    // Labels that were not clicked are deselected, and their border colour goes
                    // back to their own BaseColor so no highlight is left behind.
                    sl_item.Selected = false;
                    sl_item.BorderStyle = BorderStyle.None;
                    sl_item.BorderColor = sl_item.BaseColor;//用于选中后移除的时候将选中样式的背景颜色恢复成原来的颜色
                }
                else
                {
                    // The clicked label is marked by a white single-line border.
                    sl_item.Selected = true;
                    sl_item.BorderStyle = BorderStyle.FixedSingle;
                    sl_item.BorderColor = Color.White;
                }
            }

        }

        #region 设置白色边框
        /// <summary>
        /// Draws a red border straight onto the label's surface through CreateGraphics. The drawing
        /// is not part of the label's paint cycle, so the next repaint of the label clears it.
        /// </summary>
        private void DrawColorBorder(Object e)
        {
            SmartLabel sl = e as SmartLabel;
            if (sl == null)
                return;

            // The Graphics object is disposed right after drawing because CreateGraphics hands
            // ownership to the caller.
            Graphics g = sl.CreateGraphics();
            ControlPaint.DrawBorder(g, sl.ClientRectangle, Color.Red, ButtonBorderStyle.Solid);
            g.Dispose();
        }
        #endregion

        #region 电子小票打印
        /// <summary>
        /// 电子小票打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEleTicket_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the option on enables its group and selects rbBillQuery by default. Turning
            // it off disables the group and clears both radio buttons.
            if (chkEleTicket.Checked)
            {
                gbxEleTicket.Enabled = true;
                rbBillQuery.Checked = true;
            }
            else
            {
                gbxEleTicket.Enabled = false;
                rbBillQuery.Checked = false;
                rbSaleAll.Checked = false;
            }
        }
        #endregion

        #region 主题颜色

        /// <summary>
        /// 浅绿色主题
        /// </summary>
        private void smartLabel2_Click(object sender, EventArgs e)
        {
            // Each theme label handler selects its own radio button and gives its label a white
            // border. It then unchecks the other four radios and resets their labels' borders to
            // fixed RGB colours. Those colours are repeated in every handler, so changing one
            // label's colour means editing it in all four places. These handlers never touch
            // rdColorDefault.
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
        /// 浅粉色主题
        /// </summary>
        private void smartLabel1_Click(object sender, EventArgs e)
        {
            // Same pattern for the pink label (smartLabel1); the reset colours of the other labels
            // match those in the other handlers.
            rdColorPink.Checked = true;

            this.smartLabel1.Selected = true;
            this.smartLabel1.BorderStyle = BorderStyle.FixedSingle;
            this.smartLabel1.BorderColor = Color.White;

            rdColorGreen.Checked = false;
            this.smartLabel2.Selected = false;
            this.smartLabel2.BorderStyle = BorderStyle.None;
            this.smartLabel2.BorderColor = Color.FromArgb(101, 173, 63);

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
        /// 蓝色主题时
        /// </summary>
        private void smartLabel5_Click(object sender, EventArgs e)
        {
            // Same pattern for the blue label (smartLabel5).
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
        /// 橙黄色主题时
        /// </summary>
        private void smartLabel3_Click(object sender, EventArgs e)
        {
            // Same pattern for the yellow label (smartLabel3).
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
        /// 黑色主题时
        /// </summary>
        private void smartLabel4_Click(object sender, EventArgs e)
        {
            // Same pattern for the black label (smartLabel4).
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
            // The port box is disabled only when the selected type text exactly equals this one
            // model name. Every other choice, including an empty one, leaves it enabled.
            cbxSBPort.Enabled = cbxSBType.Text != "中科英泰ACS-S500";
        }

        #region 客至JSF


        /// <summary>
        /// JSF选择控制
        /// </summary>
        private void ckbOpenJSF_CheckedChanged(object sender, EventArgs e)
        {
            // The settings button is enabled only while the checkbox is checked.
            if (ckbOpenJSF.Checked) //开启状态参数可以设置
            {
                btnJSFSetting.Enabled = true;
            }
            else
            {
                btnJSFSetting.Enabled = false;
            }
        }

        #endregion

        /// <summary>
        /// 商品颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void smartItemColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();

            DialogResult dr = cd.ShowDialog();

            // Any result other than Cancel applies the chosen colour. Fill and border are set
            // together so the swatch shows one solid colour.
            if (dr != DialogResult.Cancel)
            {
                this.smartItemColor.BaseColor = cd.Color;
                this.smartItemColor.BorderColor = cd.Color;
            }
        }

        /// <summary>
        /// 品类颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void smartClsColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();

            DialogResult dr = cd.ShowDialog();

            if (dr != DialogResult.Cancel)
            {
                // Same handling as the item colour swatch, for the category swatch.
                this.smartClsColor.BaseColor = cd.Color;
                this.smartClsColor.BorderColor = cd.Color;
            }
        }

        /// <summary>
        /// 默认风格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkBackDefautStyle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //根据系统变量获取
            this.nmUDFontSize.Value = (decimal)GDefaultParam._DefaultItemNameFont.Size;
            // Default font sizes are float values cast to decimal. NumericUpDown throws
            // ArgumentOutOfRangeException when a value falls outside its Minimum to Maximum range.
            this.nmRIFontSize.Value = (decimal)GDefaultParam._DefaultItemPriceFont.Size;
            this.nmRCFontSize.Value = (decimal)GDefaultParam._DefaultClsFont.Size;
            this.nmLSFontSize.Value = (decimal)GDefaultParam._DefaultGridFont.Size;
            // The grid layout resets to the fixed default of 4 rows and 5 columns.
            this.nmURow.Value = 4;
            this.nuMCol.Value = 5;
        }

        /// <summary>
        /// 默认主题颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkBackDefautMainColor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Restores the item and category swatches to the default colours, setting fill and
            // border together as the colour pickers do.
            this.smartItemColor.BaseColor = GDefaultParam._DefaultItemColor;
            this.smartItemColor.BorderColor = GDefaultParam._DefaultItemColor;
            this.smartClsColor.BaseColor = GDefaultParam._DefaultClsColor;
            this.smartClsColor.BorderColor = GDefaultParam._DefaultClsColor;
        }

        /// <summary>
        /// 清理使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: the designer's component container is released only on an
            // explicit dispose, and the base form always runs its own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
