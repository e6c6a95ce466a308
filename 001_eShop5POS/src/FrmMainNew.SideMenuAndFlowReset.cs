/*
 * Renders the sale screen's total-amount panel, routes the touch keypad and side-menu buttons of
 * the main sale form to its operations, and keeps the numbering and money fields of the current
 * sale and payment lines consistent. The paint handler draws optional diagonal background lines,
 * then splits the formatted total at its decimal point so the fraction is drawn smaller beside the
 * integer part. ResetSaleFlowId and ResetSaleFlowData renumber _listSaleFlow from 1 and link each
 * suit_flag "N" line to the latest "Y" line; ResetSaleFlowData also recomputes each line's amounts
 * from price and quantity. The keypad handler replays digits and editing keys through
 * FrmMain_KeyDown. Both click handlers reset the idle counter _intIdle first, resolve function
 * codes through GetKeyFunc, and run the result with CallKeyFunc after their switch.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS.PosFrm;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using System.Text;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Data.SqlClient;
using Encoding = System.Text.Encoding;

namespace eShop5POS
{
    /// <summary>
    /// 销售界面（与页面2.0对应）
    /// </summary>
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 售价界面

        /// <summary>
        /// 画图
        /// </summary>
        private void pl_lbTotalAmt_Paint(object sender, PaintEventArgs e)
        {
            //若设定背景斜线么是否为""
            int line = SIString.TryInt(RetailGlobal.ControlLine, 1);
            //若背景斜线==非空 获取背景斜线颜色
            if (line > 0)
            {
                string lineText = RetailGlobal.ControlLineRGB.Replace("RGB", "").Replace("(", "").Replace(")", "");
                //默认字体色
                Color colors = pl_lbTotalAmt.ForeColor;
                using (Pen pen = new Pen(colors, line))
                {//绘制背景斜线
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    // The ControlLine setting (1 when it cannot be parsed) only decides whether
                    // lines are drawn at all; the width given to the Pen constructor is replaced
                    // by this fixed 1.5 before any line is drawn.
                    pen.Width = 1.5f;
                    // Seventy lines are drawn, each from the bottom edge at x = spacing*i to the
                    // left edge at y = height - spacing*i - |angle-45|*i. With spacing 10 and
                    // angle 45, the i=3 line runs from (30,H) to (0,H-30), a 45-degree stroke.
                    // With angle 60 it ends at (0,H-75) and is steeper; angle 30 gives the same
                    // result, because only the distance from 45 counts.
                    for (int i = 1; i <= 70; i++)
                    {
                        e.Graphics.DrawLine(pen, new Point(Convert.ToInt32(RetailGlobal.ControlLineSpacing) * i + 0, e.ClipRectangle.Height), new Point(0, e.ClipRectangle.Height - Convert.ToInt32(RetailGlobal.ControlLineSpacing) * i - (Math.Abs(Convert.ToInt32(RetailGlobal.ControlLineAngle) - 45) * i)));
                    }
                }
            }

            // The total is split at the first '.' so the integer and fractional parts can be drawn
            // in different fonts; for example "123.45" gives "123" and "45". A value with no
            // point, or with its point at index 0, takes the else branch and is drawn in one piece
            // at the top-left.
            string pricesstring = pl_lbTotalAmt_val.ToString();
            int d_loca = pricesstring.IndexOf('.'); //取小数点位置
            if (d_loca > 0)
            {
                string str1 = pricesstring.Substring(0, d_loca);
                string str2 = pricesstring.Substring(d_loca + 1);
                //是否显示小数点
                if (_blAmtHavePoint)
                {
                    // With _blAmtHavePoint the integer part keeps a trailing point ("123.");
                    // otherwise a trailing space takes its place, so the fraction lands at about
                    // the same x either way.
                    str1 += ".";
                }
                else
                {
                    str1 += " ";
                }

                //具体实现
                Font drawFont1 = new Font("Arial", 15, FontStyle.Bold, GraphicsUnit.World);
                using (SolidBrush drawBrush11 = new SolidBrush(pl_lbTotalAmt.ForeColor))
                {
                    float width1 = e.Graphics.MeasureString(str1, pl_lbTotalAmt.Font).Width;

                    // width2 measures the integer string in the smaller fraction font; together
                    // with width1 it sets the left offset below.
                    float width2 = e.Graphics.MeasureString(str1, drawFont1).Width;

                    float height0 = e.Graphics.MeasureString(str1, pl_lbTotalAmt.Font).Height;

                    // The text is shifted right by half the leftover width, and the offset is
                    // clamped at 0 when the text is wider than the panel. With a 200-wide panel,
                    // width1 = 120 and width2 = 40, the offset is 20.
                    float widhtOffset = (pl_lbTotalAmt.Width - width1 - width2) / 2;
                    if (widhtOffset < 0)
                    {
                        widhtOffset = 0;
                    }

                    e.Graphics.DrawString(str1, pl_lbTotalAmt.Font, drawBrush11, widhtOffset, 0);
                    // On a primary screen 800 pixels wide or less, the fraction uses an 11-unit
                    // font and smaller nudges. In both cases it starts just left of the integer
                    // part's end (x minus 3 or 5), and its top sits a few units above the vertical
                    // middle of the integer text (height0/2 minus 6 or 7), which gives it a raised
                    // look.
                    if (Screen.PrimaryScreen.Bounds.Width <= 800)
                    {
                        drawFont1 = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.World);
                        e.Graphics.DrawString(str2, drawFont1, drawBrush11, widhtOffset + width1 - 3, height0 / 2 - 6);
                    }
                    else
                    {
                        e.Graphics.DrawString(str2, drawFont1, drawBrush11, widhtOffset + width1 - 5, height0 / 2 - 7);
                    }
                }
            }
            else
            {
                using (SolidBrush drawBrush2 = new SolidBrush(pl_lbTotalAmt.ForeColor))
                {
                    e.Graphics.DrawString(pl_lbTotalAmt_val.ToString(), pl_lbTotalAmt.Font, drawBrush2, 0f, 0f);
                }
            }
        }

        #endregion

        private void ResetSaleFlowId()
        {
            int i = 1;
            int suitId = 0;
            foreach (t_rm_saleflow item in _listSaleFlow)
            {
                item.flow_id = i;
                if (item.suit_flag == "Y")
                {
                    // The header's flow_id is captured after the header has been renumbered, so
                    // its children reference the new numbering.
                    suitId = item.flow_id;
                }
                else if (item.suit_flag == "N" && suitId > 0)
                {
                    item.parent_flowid = suitId;
                }

                i += 1;
            }
        }

        /// <summary>
        /// Does the same renumbering and suit linking as ResetSaleFlowId, and also recomputes
        /// source_money, sale_money and pref_amt for every line. It returns without doing anything
        /// when the list is null.
        /// </summary>
        private void ResetSaleFlowData()
        {
            int i = 1;
            int suitId = 0;
            if (_listSaleFlow == null)
            {
                return;
            }
            foreach (t_rm_saleflow item in _listSaleFlow)
            {
                item.flow_id = i;
                if (item.suit_flag == "Y")
                {
                    suitId = item.flow_id;
                }
                else if (item.suit_flag == "N" && suitId > 0)
                {
                    item.parent_flowid = suitId;
                }

                #region 当为退货时, 并且勾选 退货按扫描凭据 时，所退货品的售价要原出售价

                // The number of decimal places comes from the second character of
                // RetailGlobal.PosSaleAmtPointF, read as a digit, so a setting whose second
                // character is 2 rounds to two places. Math.Round without a mode rounds midpoints
                // to even, so 0.125 becomes 0.12. For price 10 and quantity 3, source_money
                // becomes 30.
                item.source_money = Math.Round(item.source_price * item.sale_qnty,
                    Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                // On a return made against a scanned sheet, the line keeps the sale_money it
                // already carries when that amount is non-zero. A zero amount is recomputed from
                // sale_price like any other line.
                if (CurSaleWay == PosSaleWay.Return && IsReturnBySheet && item.sale_money != 0)
                {
                    item.sale_money = item.sale_money;
                }
                else
                {
                    item.sale_money = Math.Round(item.sale_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }
                #endregion
                // pref_amt is (source_price - sale_price) * sale_qnty; source 10, sale 8 and
                // quantity 3 give 6. It is based on sale_price even when a return-by-sheet line
                // kept its earlier sale_money.
                item.pref_amt = Math.Round((item.source_price - item.sale_price) * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                i += 1;

                #region  生鲜称重交易【生鲜重量小数点位数】

                // When IsWeightXSW is on, fresh items that have no spec_flag and a sell_way other
                // than 'C' are re-rounded to RetailGlobal.WeightXSW places, with midpoints rounded
                // away from zero.
                if (item.IsFreshItem && string.IsNullOrEmpty(item.spec_flag) && item.sell_way != 'C' &&
                    RetailGlobal.IsWeightXSW)
                {
                    var saleMoney = Math.Round(item.sale_money, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                    // For the 散称破0四 barcode type, the amount is recomputed from price times
                    // quantity instead of re-rounding the already rounded sale_money. This matters
                    // because rounding twice can differ: a raw 1.2451 rounds to 1.25 at two places
                    // and then to 1.3 at one place, while the raw value rounds straight to 1.2.
                    // This branch also replaces a sale_money kept for a return by sheet.
                    if (item.BarcodeType == EnumBarcodeType.散称破0四)
                    {
                        saleMoney = Math.Round(item.sale_price * item.sale_qnty,
                            RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                    }
                    item.sale_money = saleMoney;

                    var sourceMoney = Math.Round(item.source_money, RetailGlobal.WeightXSW);
                    if (item.BarcodeType == EnumBarcodeType.散称破0四)
                    {
                        sourceMoney = Math.Round(item.source_price * item.sale_qnty, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                    }
                    item.source_money = sourceMoney;
                }
                #endregion
            }
        }

        private void ResetPayFlowId()//原收款流水赋值
        {
            int i = 1;
            foreach (t_rm_payflow item in _listPayFlow)
            {
                item.flow_id = i;
                i += 1;
            }
        }

       /// <summary>
        /// 助记码查询
        /// </summary>
        private void uC_Code1_OnCodeChange(object sender, EventArgs e)
        {
            // The trimmed mnemonic text is stored in _strItemRem for the item paging query below.
            _strItemRem = uC_Code1.CodeValue.Trim();
            try
            {
                // When no item matches the code, focus returns to the code box with its text
                // selected, so the next keystrokes replace the unmatched code instead of adding to
                // it. The item page is reloaded in either case.
                int countExactItem = RetailGlobal.Bll.GetDataItemByZJMCount(_strItemRem);
                if (countExactItem < 1)
                {
                    //获得焦点
                    if (!uC_Code1.Focused)
                        uC_Code1.Focus();
                    //选中文本
                    uC_Code1.txtCode.SelectAll();
                }
                _searchflag = true;
                // Both branches run after _searchflag is set and start at page 1; NoPageZJM only
                // changes the first ItemPage argument.
                if (RetailGlobal.NoPageZJM)
                {
                    ItemPage(false, true, 1);//不带分页查询【不按首字母查其他品类】
                }
                else
                {
                    ItemPage(true, true, 1);//默认
                }
            }
            catch (Exception exc)
            {
                // A failure from the count query or from the paging call is rethrown to the
                // event's caller; nothing is shown to the user here.
                throw exc;
            }

        }


        /// <summary>
        /// 点亮按钮函数
        /// </summary>
        private void picSaleFunc_Click(object sender, EventArgs e)
        {
            // Resets the idle counter so a keypad press counts as activity, and leaves the LOOK
            // state through ResetSaleState before the key is handled.
            _intIdle = 0;
            if (_posState == PosOpState.LOOK)
            {
                ResetSaleState(false, false);
            }
            string keyTag = string.Empty;

            // Only PictureBox and Label senders are handled; any other sender, or a blank Tag,
            // ends the click with no effect.
            PictureBox ttt = sender as PictureBox;
            if (ttt == null)
            {
                Label ttt1 = sender as Label;
                if (ttt1 == null)
                {
                    return;
                }
                keyTag = SIString.TryStr(ttt1.Tag).Trim();
            }
            else
            {
                keyTag = SIString.TryStr(ttt.Tag).Trim();
            }
            if (keyTag == string.Empty)
            {
                return;
            }

            t_rm_function butFunc = null;
            switch (keyTag.ToLower())
            {
                // The digit, dot, enter, backspace and exit tags are replayed as key presses
                // through FrmMain_KeyDown with a null sender, so they follow the same path as the
                // physical keyboard.
                case "0":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0));
                    break;
                case "1":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad1));
                    break;
                case "2":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad2));
                    break;
                case "3":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad3));
                    break;
                case "4":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad4));
                    break;
                case "5":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad5));
                    break;
                case "6":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad6));
                    break;
                case "7":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad7));
                    break;
                case "8":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad8));
                    break;
                case "9":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad9));
                    break;
                case "dot":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Decimal));
                    break;
                // The "div" tag sends NumPad0 twice, so one tap enters two zeros.
                case "div":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0));
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0));
                    break;
                case "enter":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Return));
                    break;
                case "backspace":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Back));
                    break;
                // Clears the pending input and refreshes the cursor text directly, without going
                // through the key handler.
                case "reset"://取消
                    _inputText = string.Empty;
                    SetCursorText();
                    this.ShowMessage("取消输入！");
                    break;
                case "exit":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Escape));
                    break;
                case "tot":
                    butFunc = GetKeyFunc("tot");
                    break;
                case "num":
                    butFunc = GetKeyFunc("num");
                    break;
                case "dct":
                    butFunc = GetKeyFunc("dct");
                    break;
                case "prc":
                    butFunc = GetKeyFunc("prc");
                    break;
                // The "send" tag is looked up under the function code "giv".
                case "send":
                    butFunc = GetKeyFunc("giv");
                    break;
                case "can":
                    butFunc = GetKeyFunc("can");
                    break;
                case "gdj":
                    butFunc = GetKeyFunc("gdj");
                    break;
                case "ret":
                    butFunc = GetKeyFunc("ret");
                    break;
                case "vip":
                    butFunc = GetKeyFunc("vip");
                    break;
                case "dou":
                    butFunc = GetKeyFunc("dou");
                    break;
                case "mmo":
                    butFunc = GetKeyFunc("mmo");
                    break;
                case "tchc":
                    butFunc = GetKeyFunc("tchc");
                    break;
                // Opens the other-functions window without blocking, but not while the form is in
                // the PAY state.
                case "qt":
                    if (_posState == PosOpState.PAY)
                    {
                        this.ShowMessage(Language.GetString("#0022"));
                        return;
                    }
                    FrmOtherFunc frmTemp = new FrmOtherFunc(this);
                    frmTemp.Show();
                    break;
            }

            // Every tag except "qt" whose case left butFunc null is looked up again by its own
            // lowercase text, including the digit and key tags already replayed above. So if a
            // function is configured under that code, it runs after the key press. A "send" tag
            // whose "giv" lookup returned null is retried as "send".
            if (butFunc == null && keyTag.ToLower() != "qt")
            {
                butFunc = GetKeyFunc(keyTag.ToLower());
            }
            if (butFunc != null)
            {
                CallKeyFunc(butFunc);
            }
        }


        /// <summary>
        /// Dispatches a side-menu ButtonForPos click by its caption: the first space-separated
        /// token of the Tag picks the case. Some cases call their operation directly; others only
        /// pick a t_rm_function through GetKeyFunc, which CallKeyFunc runs after the switch.
        /// Captions that match no case, and cases with empty bodies, do nothing. Any exception,
        /// including one caused by a sender that is not a ButtonForPos, is shown in a message box.
        /// </summary>
        private void ListFunc_Click(object sender, EventArgs e)
        {
            try
            {
                _intIdle = 0;
                Control labFunc = sender as ButtonForPos;
                string funCode = SIString.TryStr(labFunc.Tag).Split(' ')[0].Replace(" ", string.Empty);
                t_rm_function butFunc = null;

                #region  右边功能开发顺序

                switch (funCode)
                {

                    case "好友邦会员":
                        {
                            break;
                        }
                    case "增值服务":
                        VASQuery();
                        break;
                    case "租借服务":
                        RentQuery();
                        break;
                    case "接待":
                        break;
                    case "接待记录":


                        break;
                    case "会员查询":
                        VipQuery();
                        break;
                    case "商品查询":
                        ItemQuery();
                        break;
                    case "商品促销查询":
                        PromotionPlanQuery();
                        break;
                    case "交易查询":
                        butFunc = GetKeyFunc("lok");
                        break;
                    case "收银对账":
                        CashAccount();
                        break;
                    case "库存查询":
                        StockQuery(false);
                        break;
                    case "项目储值":
                        ValueTend();
                        break;
                    case "更改仓库":
                        {
                            ChangeStock();
                        }
                        break;
                    case "更改密码":

                        ChangePwd();
                        break;
                    case "数据下载":
                        FunKeyDWN();
                        break;
                    case "开钱箱":
                        FunKeyOPD();
                        break;
                    case "会员交易":
                        VipBillQuery();
                        break;
                    case "自编码":
                        butFunc = GetKeyFunc("zbm");
                        break;
                    case "非交易":
                        butFunc = GetKeyFunc("fjy");
                        break;
                    case "切换键盘":


                        break;
                    case "计次充值":
                        JiCiRecharge();
                        break;
                    case "计次消费":
                        JiCiConsume();
                        break;
                    case "套餐充值":
                        JiCiPackageRecharge();
                        break;
                    case "套餐退单":
                        JiCiPackageRetOrder();
                        break;
                    case "蛋糕订货":
                        ChangeCusOrderStatus();
                        break;
                    case "蛋糕取货":
                        // When RetailGlobal.OpenCustOrder is on, the cake pickup case and the
                        // three deposit cases below call their CustFunc variants instead of the
                        // default ones.
                        if (RetailGlobal.OpenCustOrder) CusPickUpCustFunc(); else CusPickUp();
                        break;

                    case "订金收取":
                        {
                            if (RetailGlobal.OpenCustOrder)
                            {
                                DepositCollectCustFunc();
                            }
                            else
                            {
                                DepositCollect();
                            }
                            break;
                        }
                    case "订金查询":
                        {
                            if (RetailGlobal.OpenCustOrder)
                            {
                                DepositQueryCustFunc();
                            }
                            else
                            {
                                DepositQuery();
                            }
                            break;
                        }
                    case "订金返还":
                        {
                            if (RetailGlobal.OpenCustOrder)
                            {
                                DepositReturnCustFunc();
                            }
                            else
                            {
                                DepositReturn();
                            }
                            break;
                        }
                    case "线上积分订单":
                        OLScoreOrder();
                        break;
                    case "抽奖异常处理":
                        LotteryLoss();
                        break;

                    case "换货":
                        butFunc = GetKeyFunc("cha");
                        break;
                    case "退货":
                        butFunc = GetKeyFunc("ret");
                        break;
                    case "取重":
                        // Weighing clears _isOpenCusOrderFlow before taking a weight, and
                        // continuous weighing does the same before it starts.
                        _isOpenCusOrderFlow = false;
                        butFunc = GetKeyFunc("wgt");
                        break;
                    case "连称":
                        _isOpenCusOrderFlow = false;
                        FunKeyContiueWGT();
                        break;
                    case "赠送":
                        butFunc = GetKeyFunc("giv");
                        break;
                    case "挂账回款":
                        FunKeyGsh();
                        break;
                    case "外送":
                        FunKeyCSD();
                        break;
                    case "数据恢复":
                        RecoverySaleData();
                        break;
                    case "日志查询":
                        LogDataQuery();
                        break;
                    case "寄存":
                        FunKeyJCModeSelect();
                        // With SalesCtrlDB on, storing (and pickup below) then sets the global
                        // SaleMan to the fixed code "9999" and calls SetSaleMan.
                        if (RetailGlobal.SalesCtrlDB)
                        {
                            RetailGlobal.SaleMan = "9999";
                            SetSaleMan();
                        }
                        break;
                    case "取货":
                        FunKeyJTH();
                        if (RetailGlobal.SalesCtrlDB)
                        {
                            RetailGlobal.SaleMan = "9999";
                            SetSaleMan();
                        }
                        break;
                    case "要货单":
                        FunKeyDm();
                        break;
                    case "缴款单":
                        FunKeyJK();
                        break;
                    case "微订单":
                        FunKeyWRD();
                        break;
                    case "扫码购订单":
                        FunKeySMG();
                        break;
                    case "外卖单":
                        FunKeyCH();
                        break;
                    case "预售单":
                        FunKeyPdjFlow();
                        break;
                    case "核销":
                        FunKeyCAVFlow();
                        break;
                    case "发票信息":
                        break;
                    case "绿地会员":
                        break;
                    case "电子秤":
                        FunKeyDZC();
                        break;
                    case "折扣券":
                        FunKeyZKQ();
                        break;
                    case "商品领取":
                        GiftVipGoods(false);
                        break;
                    case "批次修改":
                        {
                            // 调价单 and 调货单 below share GoToChangeSalePrice and are told apart by
                            // the argument "0" or "1".
                            ItemBarCodeModify(CurSaleWay);//更改批次
                            break;
                        }
                    case "赠品领取":
                        GiftVipCumalativeFullGiftGoods(false);
                        break;
                    case "结算":
                        butFunc = GetKeyFunc("tot");
                        break;
                    case "数量":
                        butFunc = GetKeyFunc("num");
                        break;
                    case "折扣":
                        butFunc = GetKeyFunc("dct");
                        break;
                    case "挂单":
                        butFunc = GetKeyFunc("gdj");
                        break;
                    case "单价":
                        butFunc = GetKeyFunc("prc");
                        break;
                    case "会员":
                        butFunc = GetKeyFunc("vip");
                        break;
                    case "营业员":
                        butFunc = GetKeyFunc("dou");
                        break;
                    case "删除":
                        butFunc = GetKeyFunc("can");
                        break;
                    case "一键登录":
                        FunKeyLogin();
                        break;
                    case "网络切换":
                        ChangeNet();
                        break;
                    case "重启服务":
                        FunReset();
                        break;
                    case "清零":
                        BalanceQL();
                        break;
                    case "去皮":
                        BalanceQp();
                        break;
                    case "调价单":
                        {
                            GoToChangeSalePrice("0");
                            break;
                        }
                    case "调货单":
                        {
                            GoToChangeSalePrice("1");
                            break;
                        }
                    case "客至功能":
                        // Each 客至 case runs only when KzMemberFactory.EnableNewPayKeZhi is on, and
                        // passes its own caption to KezhiFunc; otherwise the click does nothing.
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至功能");
                        }
                        break;
                    case "客至会员":
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至会员");
                        }
                        break;
                    case "领用券":
                        LeadingCertifiCate();
                        break;
                    case "回到桌面":
                        // A local windowskey parameter of "1" leaves the window as it is; any
                        // other value minimizes the form.
                        if (Gfunc.GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile)
                            == "1") break;
                        this.WindowState = FormWindowState.Minimized;
                        break;
                    case "恢复商品售价":
                        RecoverGoodsSalePrice();
                        break;
                    case "银联卡":
                        //增加授权判断
                        if (string.IsNullOrEmpty(RetailGlobal.Vafunc18))
                        {
                            MessageBox.Show("银联增值功能未注册", RetailGlobal.AppTitle);
                            return;
                        }
                        else
                        {
                            // A registered union-pay function still needs FunCheck18 to pass on
                            // the server. On failure the handler shows the error text if there is
                            // one, or a generic message otherwise, and returns before the card
                            // operation starts.
                            string errInfo = String.Empty;
                            bool flag = RetailGlobal.ServerBll.FunCheck18(ref errInfo);
                            if (!flag)
                            {
                                string showMsg = string.IsNullOrWhiteSpace(errInfo)
                                    ? "增值服务验证不通过。"
                                    : string.Format("增值服务验证不通过，原因：{0}", errInfo);
                                // _needSpecial is cleared before every MessageBox in this handler,
                                // including the one in the catch block.
                                _needSpecial = false;
                                MessageBox.Show(showMsg, RetailGlobal.AppTitle);
                                return;
                            }
                        }
                        //兼容银联卡为菜单功能的配置
                        var ti = new eShop5POS.Commen.UnionPay();
                        string message = string.Empty;
                        // UnionPay.Other reports failure through its message argument. On failure
                        // the message is shown, the input is cleared, and the handler returns.
                        if (!ti.Other(ref message))
                        {
                            this.ShowMessage(message);
                            this.ClearInput();
                            return;
                        }
                        break;
                    case "助记码":
                        break;
                    case "客至寄存":
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至寄存");
                        }
                        break;
                    case "客至取货":
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至取货");
                        }
                        break;
                    case "客至订单自提":
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至订单自提");
                        }
                        break;
                    case "客至自提退货":
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至自提退货");
                        }
                        break;
                    case "客至测试":
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至测试");
                        }
                        break;

                    case "券包销售":
                        CertBagSale();
                        break;
                    case "预包装":
                        PrePackage();
                        break;
                    case "屏幕保护":

                        // Locking the screen is refused while the sale has lines or the form is
                        // paying. When IsExitHangBill is on, it is also refused while the cashier
                        // still has hung bills, and their count is filled into message #0515.
                        if (this.bindingSaleFlow.Count > 0)
                        {
                            this.ShowMessage(Language.GetString("#0360"));
                            return;
                        }
                        if (_posState == PosOpState.PAY)
                        {
                            this.ShowMessage(Language.GetString("#0022"));
                            return;
                        }

                        if (RetailGlobal.IsExitHangBill)
                        {
                            int hungFlowCnt = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                            if (0 < hungFlowCnt)
                            {
                                _needSpecial = false;
                                MessageBox.Show(
                                    string.Format(Language.GetString("#0515"), hungFlowCnt), RetailGlobal.AppTitle);
                                return;
                            }
                        }

                        FrmLoginLock login = new FrmLoginLock();
                        login.LoginParm = "LOCK";
                        _intIdle = 0;
                        // The idle timer is stopped while the lock dialog is open, so idle
                        // handling cannot run underneath it, and is restarted once the dialog
                        // closes.
                        timerIdle.Enabled = false;
                        _needSpecial = false;
                        login.ShowDialog();
                        timerIdle.Enabled = true;

                        break;
                    case "电信商户翼支付":
                        FrmSYZChoose fsyzc = new FrmSYZChoose();
                        fsyzc.ShowDialog();
                        break;
                    case "屏蔽打印":
                        FunKeyVEL();
                        break;
                   
                    case "打印测试":
                        //测试打印小票
                        FuncTestPrint();
                        break;

                }
                #endregion
                // This runs after any case that ends with break. Cases that return early, such as
                // a refused screen lock or a failed union-pay check, skip it.
                if (butFunc != null)
                {
                    CallKeyFunc(butFunc);
                }

            }
            catch (Exception ex)
            {
                _needSpecial = false;
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }
    }
}
