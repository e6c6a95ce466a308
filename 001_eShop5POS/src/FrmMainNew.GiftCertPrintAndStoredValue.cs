/*
 * Prints coupon blocks and receipt images, and runs the project stored-value card flow: consuming,
 * recharging and returning against a member card. Every print path first asks BalanceFatory for
 * the active balance device. When it reports _isPCBalance, output goes through its
 * IPCPrinterCashDrawerBase interface; otherwise it goes to the RetailGlobal.PosPrinter device.
 * ValueTend checks rights, the server connection, an empty sale list and the card and its status,
 * then lets the operator pick an action. The return action stores the card in _vipInfo and calls
 * ReturnTend. ReturnTend either posts a return against an existing sheet to the server and local
 * store and prints it through TendPrint, or switches the main screen into return mode for manual
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using System.IO;
using eShop5POS.Common;
using System.Threading;
using eShop5POS.Device;
using eShop5POS.Commen;
using EVMETOR.ESHOP5.Kezhi;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew : System.Windows.Forms.Form, IFrmMain
    {
        /// <summary>
        /// Prints the configured bottom image only when the balance device is a PC balance, the
        /// XPPrintBottom option is on and the file at XPPrintBottomAddr exists; in every other case
        /// the method does nothing.
        /// </summary>
        private void PrintBottomImageEventHandler()
        {
            //发送小票行里面的图片到打印机
            eShop5POS.Commen.BalanceBase balanceBll = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);
            if (balanceBll != null && balanceBll._isPCBalance)
            {
                if (RetailGlobal.XPPrintBottom && File.Exists(RetailGlobal.XPPrintBottomAddr))
                {
                    ((balanceBll as IPCPrinterCashDrawerBase)).PrintLineToImage(RetailGlobal.XPPrintBottomAddr, true);
                }
            }
        }

        /// <summary>
        /// Turns each row of PosPrinter.Coupon into a block of text lines, sends it to the printer,
        /// and, for one specific printer name, also renders the certificate number as a barcode or
        /// QR image and prints that image.
        /// </summary>
        private void PrintGiftCertEventHandler()
        {
            //当前打印机非Window驱动的时候，适应小票打印机广告
            if (!RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                eShop5POS.Commen.BalanceBase balanceBll = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);
                DataTable dtCoupon = RetailGlobal.PosPrinter.Coupon;
                // A missing or empty coupon table returns before the image directory is touched.
                if (dtCoupon == null || dtCoupon.Rows.Count == 0)
                {
                    return;
                }

                //存放打印图片的地址 无需删除，因为监控画面不知道什么时候删除
                List<String> barcodeList = new List<String>();

                //打印图片的地址 路径若不存在则自动创建
                String strFilePath = Environment.CurrentDirectory + "\\" + "Coupons" + "\\";
                // CreateDirectory is only reached when the folder is absent; image files written
                // into it are later named after the certificate number.
                if (Directory.Exists(strFilePath) == false)
                {
                    Directory.CreateDirectory(strFilePath);//创建图片存放目录
                }

                // These three header lines are added once, before the loop. Because prt is cleared
                // at the end of each row, they go out only with the first coupon's block.
                List<PrintString> prt = new List<PrintString>();
                prt.Add(new PrintString(" ", RetailGlobal.PrtLen, TextAlign.Left));                                                                //空行
                prt.Add(new PrintString("购物券", RetailGlobal.PrtLen, TextAlign.Center, RetailGlobal.PrtBigFont));//大字体
                prt.Add(new PrintString("您本单消费获得以下购物券：", RetailGlobal.PrtLen, TextAlign.Left));

                String imgAddr = "";
                foreach (DataRow dr in dtCoupon.Rows)
                {
                    //券说明
                    string memo = dr["memo"].ToString().Trim();
                    //金额
                    string gift_money = dr["gift_money"].ToString().Trim();
                    //卡号
                    string giftcert_no = dr["giftcert_no"].ToString().Trim();
                    //类型
                    string cert_type = dr["cert_type"].ToString().Trim() == "2" ? "折" : "元";

                    prt.Add(new PrintString("券号【" + giftcert_no + "】", RetailGlobal.PrtLen, TextAlign.Left));//卡号
                    prt.Add(new PrintString("说明【" + memo + "】", RetailGlobal.PrtLen, TextAlign.Left));//说明
                    prt.Add(new PrintString("面额【" + gift_money + cert_type + "】", RetailGlobal.PrtLen, TextAlign.Left));//面额

                    if (RetailGlobal.PrtGiftVaildDate)
                    {
                        //有效期
                        string giftcert_day = dr["giftcert_day"].ToString().Trim();
                        prt.Add(new PrintString("有效期【" + giftcert_day + "】", RetailGlobal.PrtLen, TextAlign.Left));
                    }
                    if (RetailGlobal.PrtGiftWeek)
                    {
                        //使用日
                        string week = dr["week"].ToString().Trim();//星期一：1   输出：1,     星期二:1,2 输出:1,2
                        // The stored value is expected to end with a comma. For example, "1,2,"
                        // becomes "星期1,2". A value with no comma after its first character, such
                        // as "1" or an empty string, prints the invalid label instead.
                        if (!string.IsNullOrEmpty(week) && week.IndexOf(",") > 0)
                        {
                            //去掉最后一个,
                            week = "星期" + week.Substring(0, week.Length - 1);
                        }
                        else
                        {
                            week = "无效";
                        }
                        prt.Add(new PrintString("使用日【" + week + "】", RetailGlobal.PrtLen, TextAlign.Left));
                    }
                    if (RetailGlobal.PrtGiftUseAmt)
                    {
                        //最低使用消费额
                        string consume_amt = dr["consume_amt"].ToString().Trim();

                        // An empty or zero amount prints as unlimited. Any other value must parse
                        // as a decimal and is rounded to two places, so "20.126" prints as
                        // "20.13元".
                        if (string.IsNullOrEmpty(consume_amt))
                        {
                            consume_amt = "不限制";
                        }
                        else if (decimal.Parse(consume_amt) == 0)
                        {
                            consume_amt = "不限制";
                        }
                        else
                        {
                            consume_amt = Math.Round(decimal.Parse(consume_amt), 2).ToString() + "元";
                        }
                        prt.Add(new PrintString("最低使用消费额【" + consume_amt + "】", RetailGlobal.PrtLen, TextAlign.Left));
                    }

                    // Wraps the free-text footer into lines of at most PrtLen bytes in the default
                    // ANSI encoding, so double-byte characters count as two columns.
                    if (RetailGlobal.ChkPrtGiftmemo)
                    {
                        //服务中心的打印尾
                        int length = System.Text.Encoding.Default.GetByteCount(RetailGlobal.TxtPrtGiftmemo);//全部总长度
                        byte[] bs = System.Text.Encoding.Default.GetBytes(RetailGlobal.TxtPrtGiftmemo);
                        int js = RetailGlobal.PrtLen; int start = 0; string strPrint = "";
                        // Each pass cuts one chunk of js bytes. If the decoded chunk ends in '?',
                        // the cut is taken to have split a multi-byte character, and js shrinks by
                        // one byte until it no longer does. For example, with PrtLen 32 and a
                        // 70-byte text that has no split, this yields chunks of 32, 32 and the
                        // remaining 6 bytes.
                        while (length > js)
                        {
                            strPrint = Encoding.Default.GetString(bs, start, js);
                            while (strPrint.EndsWith("?"))
                            {
                                js--;//总数
                                strPrint = Encoding.Default.GetString(bs, start, js);
                            }
                            length -= js;
                            start += js;
                            prt.Add(new PrintString(strPrint, RetailGlobal.PrtLen, TextAlign.Left));

                            // js is reset because the previous chunk may have been shortened.
                            js = RetailGlobal.PrtLen;
                        }
                        strPrint = Encoding.Default.GetString(bs, start, length);
                        prt.Add(new PrintString(strPrint, RetailGlobal.PrtLen, TextAlign.Left));
                    }

                    // With a printer name set and a PC balance device, the whole block goes out in
                    // one call. Otherwise each line is written to the POS printer separately.
                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && balanceBll != null && balanceBll._isPCBalance)
                    {
                        (balanceBll as IPCPrinterCashDrawerBase).PrintOutDatail(prt);
                    }
                    else
                    {
                        foreach (PrintString p in prt)
                        {
                            // The newline is appended to the PrintString object itself, so the
                            // list must be cleared afterwards rather than reused.
                            p.PrtSrt = p.PrtSrt + "\n";
                            // Lines built with the big-font argument, such as the title, go
                            // through PrintOutBig.
                            if (p.IsBigSize)
                            {
                                RetailGlobal.PosPrinter.PrintOutBig(p.PrtSrt);
                            }
                            else
                            {
                                RetailGlobal.PosPrinter.PrintOut(p.PrtSrt);
                            }
                            // BufferPrtNum acts as a per-line pause in milliseconds. Zero or less
                            // means no pause.
                            if (RetailGlobal.BufferPrtNum > 0)
                            {
                                Thread.Sleep(RetailGlobal.BufferPrtNum);
                            }
                        }
                    }
                    // The list is cleared after each coupon, so the next coupon's block starts
                    // empty.
                    prt.Clear();

                    // The foreach keeps iterating the table captured in dtCoupon, so replacing the
                    // property here does not stop the loop. A later call of this handler finds an
                    // empty table and returns early.
                    RetailGlobal.PosPrinter.Coupon = new DataTable();

                    //发送打印机里面的图片
                    //先将图片存放到本地然后再发送数据到打印机
                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && RetailGlobal.PrinterName == "托利多ISMART/FreshWay")
                    {
                        // The image file is named after the certificate number, so printing the
                        // same number again overwrites the earlier file.
                        imgAddr = strFilePath + giftcert_no + ".bmp";

                        //生成卡号条形码
                        if (RetailGlobal.PrtGiftCertType == "1")
                        {
                            //条码
                            BarCode.CreateBarCode(giftcert_no, imgAddr, 170, 150, ZXing.BarcodeFormat.CODE_128);
                        }
                        else if (RetailGlobal.PrtGiftCertType == "2")
                        {
                            //二维码
                            QrCode.CreateQrCode(giftcert_no, imgAddr, 150, 150);
                        }
                        else
                        {
                            // Any other type skips only the image; the text block for this coupon
                            // has already been printed.
                            continue;
                        }

                        ((balanceBll as IPCPrinterCashDrawerBase)).PrintLineToImage(imgAddr, false);
                    }
                }
            }
        }

        /// <summary>
        /// 过时：只在测试时使用
        /// </summary>
        [Obsolete("只在测试时使用！")]
        private void FuncTestPrint()
        {
            // Reads a fixed local file and passes it to UnionPay.UnionFilePrint with false as its
            // second argument.
            string strFile = "C:\\gmc\\QrPay.txt";
            UnionPay pay = new UnionPay();
            pay.UnionFilePrint(strFile, false);
        }
        /// <summary>
        /// 项目储值消费
        /// </summary>
        public void ValueTend()
        {
            //验证权限检查
            string checkNo = RetailGlobal.CashierNo;
            string errInfo = "";
            // The cashier must hold the project stored-value grant. PosCheckGrant may change
            // checkNo and fills errInfo with the message shown on refusal.
            if (!Gfunc.PosCheckGrant(ref checkNo, PosGrant.XMStored, ref errInfo))
            {
                _needSpecial = false;
                MessageBox.Show(errInfo, RetailGlobal.AppTitle);
                return;
            }
            //提交状态检查(连接服务器检查)
            if (!RetailGlobal.IsConnectonServer)
            {
                ShowMessage("断网情况下不能使用项目储值！");
                return;
            }
            //储值主总单置位
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage("当前已有商品销售，不能项目储值操作！");
                return;
            }
            //检查会员储值支付方式并取得其代码
            string tendPayWCode = "";
            // The CFP payment method must be set up for this flow. tendPayWCode is filled in and
            // formatted into the message when the check fails.
            if (!RetailGlobal.Bll.IsPaymentAccFlag("CFP", ref tendPayWCode))
            {
                ShowMessage(string.Format(Language.GetString("#00701"), tendPayWCode));
                return;
            }

            // Any open customer-order flow is switched off before the card is read.
            if (_isOpenCusOrderFlow)
            {
                _isOpenCusOrderFlow = false;
            }
            //读取会员卡号
            string cardNo = string.Empty;
            string errStr = "";
            EVMETOR.MODEL.t_rm_vip_info vipInfo = null;
            //会员卡输入方式
            if (RetailGlobal.IsVipMultiType)
            {
                this._needSpecial = false;
                if (MessageBox.Show(Language.GetString("#01994"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    RetailGlobal.VipCardType = "磁卡或条码卡";
                }
                else
                {
                    RetailGlobal.VipCardType = "IC卡";
                }
            }

            // The IC path reads the card id from the card reader after an OK confirmation. Every
            // other setup uses the manual input dialog, which can also return the member record
            // directly.
            if (RetailGlobal.VipSavCardType.ToUpper() == "IC卡" && !RetailGlobal.BICInput)
            {
                this._needSpecial = false;
                if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel) return;

                //检查会员储值支付方式并取得其代码
                if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is Null)
                {
                    this._needSpecial = false;
                    MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                    return;
                }

                // A read error is only shown. cardNo stays empty and the empty-card check below
                // ends the method.
                try
                {
                    Application.DoEvents();
                    cardNo = RetailGlobal.CardReadWirter.GetCardId();
                }
                catch (Exception err)
                {
                    this._needSpecial = false;
                    MessageBox.Show(err.Message, RetailGlobal.AppTitle);
                }
            }
            else
            {
                using (FrmInputVip frmInVip = new FrmInputVip("项目储值-会员卡信息输入"))
                {
                    this._needSpecial = false;
                    DialogResult dr = frmInVip.ShowDialog();
                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        cardNo = frmInVip.CardNo;//会员卡号
                        vipInfo = frmInVip.InVip;
                    }
                    else
                    {
                        return;
                    }
                }
            }

            if (cardNo == string.Empty)
            {
                ShowMessage(Language.GetString("#01996"));
                ClearInput();
                return;
            }
            // This literal is compared as a marker value in place of a card number, and it is
            // rejected like a missing card.
            if (cardNo == "断网状态")
            {
                ShowMessage(Language.GetString("#0111"));
                ClearInput();
                return;
            }

            //储值消费
            EVMETOR.MODEL.t_rm_vip_info vip = (vipInfo == null) ? eShop5POS.Commen.CommonMethod.GetVipInfo(cardNo, 3, RetailGlobal.VipdctType) : vipInfo;
            if (vip == null)
            {
                ShowMessage("此卡不是有效项目储值卡， 不能用作消费！");
                ClearInput();
                return;
            }
            // Only card_status '0' continues. '1', '2' and any other status each show their own
            // message and clear the input.
            switch (vip.card_status)
            {
                case '0':
                    // Zero or negative use_num on an active card blocks the operation.
                    if (vip.use_num <= 0)
                    {
                        ShowMessage(Language.GetString("#01997"));
                        ClearInput();
                        return;
                    }
                    //项目储值时如果卡的类型为打折，则不能输入金额
                    if (vip.discount > 1 && vip.sale_way == "0")
                    {
                        ShowMessage(Language.GetString("#01998"));
                        ClearInput();
                        return;
                    }
                    break;
                case '1':
                    ShowMessage(Language.GetString("#01999"));
                    ClearInput();
                    return;
                case '2':
                    ShowMessage(Language.GetString("#0200"));
                    ClearInput();
                    return;
                default:
                    ShowMessage(Language.GetString("#02001"));
                    ClearInput();
                    return;
            }
            if (vip.vip_end_date != null)
            {
                // TimeSpan.Days drops the fractional part, so only an end date at least one whole
                // day before DefDateTime is refused. An end date ten hours earlier gives Days = 0
                // and passes.
                if ((Convert.ToDateTime(vip.vip_end_date) - RetailGlobal.DefDateTime).Days < 0)
                {
                    ShowMessage(Language.GetString("#814"));
                    ClearInput();
                    return;
                }
            }
            using (FrmTendValueSelect frmValueSelect = new FrmTendValueSelect())
            {
                this._needSpecial = false;
                DialogResult dr = frmValueSelect.ShowDialog();
                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    // SelectRestult 0 consumes, 1 recharges and 2 returns. Any other value, or a
                    // cancelled dialog, does nothing.
                    switch (frmValueSelect.SelectRestult)
                    {
                        case 0:
                            #region 储值消费

                            // When TendPass is on, the operator password must be confirmed before
                            // the consumption list opens.
                            if (RetailGlobal.TendPass)
                            {
                                FrmJiCiConsumeValidate Validate = new FrmJiCiConsumeValidate();
                                Validate.Text = "项目储值消费-验证操作员密码";
                                Validate.ShowDialog();
                                if (!(Validate.isOper))
                                {
                                    MessageBox.Show("验证失败，禁止操作！", RetailGlobal.AppTitle);
                                    return;
                                }
                            }

                            //记账时如果退货选错退货方式，当选择项目储值时需要重刷营业员
                            if (string.IsNullOrEmpty(RetailGlobal.SaleMan) || RetailGlobal.SaleMan == "9999")
                            {
                                if (RetailGlobal.PSaleManInput && this.bindingSaleFlow.Count == 0)
                                {
                                    //退货不按小票退货 
                                    if (this.CurSaleWay != PosSaleWay.Return || !_IsReturnBySheet)
                                    {
                                        FrmInputSaler frmInSaler = new FrmInputSaler();
                                        this._needSpecial = false;
                                        DialogResult drInSaler = frmInSaler.ShowDialog();
                                        string saleMan = frmInSaler.SaleMan;
                                        string Name = frmInSaler.SaleName;
                                        //取消
                                        if (drInSaler == System.Windows.Forms.DialogResult.Cancel)
                                        {
                                            ShowMessage(@"取消输入营业员");
                                            ClearInput();
                                            return;
                                        }
                                        RetailGlobal.SaleMan = saleMan;
                                        SetSaleMan();
                                        string workSaleMan = Language.GetString("#0172") + "[" + saleMan + "]" + Name;
                                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, workSaleMan, workSaleMan, 1);
                                        ShowMessage(workSaleMan);
                                        ClearInput();
                                    }
                                }
                            }
                            // An empty salesperson falls back to "9999", so the consumption form
                            // and log always see a value.
                            if (string.IsNullOrEmpty(RetailGlobal.SaleMan))
                            {
                                RetailGlobal.SaleMan = "9999";
                            }
                            SetSaleMan();

                            FrmTendSaleList frmResultT = new FrmTendSaleList(vip);
                            this._needSpecial = false;
                            if (frmResultT.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                ShowMessage("已完成储值消费！");
                            }
                            else
                            {
                                ShowMessage("已取消储值消费！");
                            }
                            // With salesperson entry enabled, the salesperson is reset to "9999"
                            // after the consumption, so the next sale asks again.
                            if (RetailGlobal.PSaleManInput)
                            {
                                RetailGlobal.SaleMan = "9999";
                                SetSaleMan();
                            }
                            #endregion
                            break;
                        case 1:
                            #region 储值充值
                            // Recharging needs a separate card-add grant, checked against the
                            // current cashier.
                            checkNo = RetailGlobal.CashierNo;
                            if (!Gfunc.PosCheckGrant(ref checkNo, PosGrant.CardAdd, ref errStr))
                            {
                                this._needSpecial = false;
                                MessageBox.Show(errStr, RetailGlobal.AppTitle);
                                return;
                            }
                            // The recharge dialog's result is not used here.
                            using (FrmTendRecharge frmsav = new FrmTendRecharge(vip))
                            {
                                this._needSpecial = false;
                                DialogResult drsav = frmsav.ShowDialog();
                            }
                            #endregion
                            break;
                        case 2:
                            #region 储值退货
                            // Returning needs the return grant. The card is then handed to
                            // ReturnTend through _vipInfo, which ReturnTend reads as
                            // VipInfo.card_id.
                            checkNo = RetailGlobal.CashierNo;
                            if (!Gfunc.PosCheckGrant(ref checkNo, PosGrant.Return, ref errStr))
                            {
                                this._needSpecial = false;
                                MessageBox.Show(errStr, RetailGlobal.AppTitle);
                                return;
                            }
                            _vipInfo = vip;
                            ReturnTend();

                            #endregion
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles a project stored-value return. The sheet-based branch validates the original
        /// sheet, rebuilds the selected lines as return lines, books them on the server and
        /// locally, and prints a "B" slip. The other branch only puts the main screen into
        /// tend-return mode.
        /// </summary>
        private void ReturnTend()
        {
            if (!RetailGlobal.IsConnectonServer)
            {
                ShowMessage("断网情况下不能使用项目储值！");
                return;
            }

            //校验操作员密码
            if (RetailGlobal.TendPass)
            {
                FrmJiCiConsumeValidate Validate = new FrmJiCiConsumeValidate();
                Validate.Text = "项目储值退货-验证操作员密码";
                Validate.ShowDialog();
                if (!(Validate.isOper))
                {
                    MessageBox.Show("验证失败，禁止操作！", RetailGlobal.AppTitle);
                    return;
                }
            }

            this._needSpecial = false;
            //记账退货
            if (MessageBox.Show("请问是否按单退货?", RetailGlobal.AppTitle, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                FrmRetInputFlowNo frmRet = new FrmRetInputFlowNo();
                this._needSpecial = false;
                frmRet.ShowDialog();
                // An empty flow number from the dialog, including a cancelled one, stops the
                // return.
                _returnSrcFlowNo = frmRet.FlowNo;
                //判断输入的单号是否正确
                if (this.ReturnSrcFlowNo == "")
                {
                    ShowMessage("请输入正确的退货单号!");
                    return;
                }
                //处理单号随机功能（目前弱网版使用,连网版不支持小票随机功能）
                if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                {
                    this._returnSrcFlowNo = RetailGlobal.Bll.GetFlowNo(this._returnSrcFlowNo, true);
                }
                // The sheet must be a project-consumption sheet, and it must belong to the card
                // taken from ValueTend.
                if (RetailGlobal.Bll.IsTendSheetNO(ReturnSrcFlowNo) == false)
                {
                    if (RetailGlobal.IsConnectonServer)
                    {
                        ShowMessage("该单号不是项目消费单号，请输入正确的退货单号!");
                        return;
                    }
                    else
                    {
                        ShowMessage("该单号不是项目消费单号或目前是断网情况，无法取得退货单号!");
                        return;
                    }
                }

                //输入会员卡至少买过一次能退货
                if (RetailGlobal.Bll.IsTendVipSheetNO(ReturnSrcFlowNo, VipInfo.card_id) == false)
                {
                    if (RetailGlobal.IsConnectonServer)
                    {
                        ShowMessage("该单号不是输入会员所消费的单号，请输入正确的退货单号!");
                        return;
                    }
                    else
                    {
                        ShowMessage("该单号不是输入会员所消费的单号或目前是断网情况，无法取得退货单号!");
                        return;
                    }
                }

                //按退货单,退货消费明细

                List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow = RetailGlobal.Bll.GetListRetSaleFlow(RetailGlobal.StoreNo, ReturnSrcFlowNo);
                List<EVMETOR.MODEL.t_rm_saleflow> listReSaleFlow = new List<EVMETOR.MODEL.t_rm_saleflow>();
                List<eShop5POS.MODEL.t_rm_payflow> listPayFlow = new List<eShop5POS.MODEL.t_rm_payflow>();
                EVMETOR.MODEL.t_rm_vip_info vip = null;
                // This table is sent to the server's ReturnTend. Only item_no, real_qty,
                // sale_price and memo are filled per row; remain_qty and remain_amt stay unset.
                DataTable retRvipinfo = new DataTable();
                retRvipinfo.TableName = "t_rm_vip_info";
                retRvipinfo.Columns.Add("item_no");
                retRvipinfo.Columns.Add("real_qty");
                retRvipinfo.Columns.Add("sale_price");
                retRvipinfo.Columns.Add("remain_qty");
                retRvipinfo.Columns.Add("remain_amt");
                retRvipinfo.Columns.Add("memo");

                // Running total of the returned money, used as both sale and pay amount of the
                // single payment line.
                decimal returnFlowNoPayMk = 0;
                FrmReturnSelectPLU frmSelPlu = new FrmReturnSelectPLU(listSaleFlow, 2);
                this._needSpecial = false;
                DialogResult grdr = frmSelPlu.ShowDialog();
                if (grdr == System.Windows.Forms.DialogResult.OK)
                {
                    StringBuilder strItems = new StringBuilder();
                    DiffSaleItem(listSaleFlow);
                    int flowId = 1;
                    int k = 0;
                    // Counts lines with item_flag "0". If every line has it, the method returns
                    // without writing anything.
                    foreach (EVMETOR.MODEL.t_rm_saleflow saleFlow in listSaleFlow)
                    {
                        if (saleFlow.item_flag.Equals("0"))
                        {
                            k++;
                        }
                    }
                    if (k == listSaleFlow.Count)
                    {
                        return;
                    }
                    foreach (EVMETOR.MODEL.t_rm_saleflow saleFlow in listSaleFlow)
                    {
                        //选择一笔退出
                        if (saleFlow.item_flag.Equals("0") || saleFlow.sale_qnty < 0)
                        {
                            continue;
                        }
                        //查询出退货流水中此商品的售价、会员价 作为退货商品的售价 
                        EVMETOR.MODEL.t_rm_saleflow sale = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, saleFlow.item_no, saleFlow.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0");
                        // Lines whose item lookup returns null are dropped silently and do not
                        // advance flowId.
                        if (sale != null)
                        {
                            // The member record comes from the first line that yields an item;
                            // later lines are assumed to share that card.
                            if (vip == null)
                            {
                                vip = eShop5POS.Commen.CommonMethod.GetVipInfo(saleFlow.card_id, 0, RetailGlobal.VipdctType);
                            }
                            // The digit count is the second character of the format setting, so
                            // "F2" rounds to 2 places. The original sheet's source and sale prices
                            // are reused instead of current prices.
                            sale.source_price = Math.Round(saleFlow.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            sale.sale_price = Math.Round(saleFlow.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            // For quantity 2, source price 30 and sale price 25, sale_money is 50
                            // and pref_amt is 2 × (30 − 25) = 10.
                            sale.sale_money = Math.Round(sale.sale_qnty * sale.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            sale.spec_flag = saleFlow.spec_flag;
                            sale.pref_amt = Math.Round(sale.sale_qnty * (sale.source_price - sale.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            sale.counter_no = saleFlow.counter_no;
                            sale.sale_man = saleFlow.sale_man;
                            sale.sell_way = Convert.ToChar(PosSaleWay.Return);
                            sale.card_id = saleFlow.card_id;
                            sale.card_no = saleFlow.card_no;
                            sale.item_barcode = saleFlow.item_barcode;
                            sale.spec_sheet_no = saleFlow.spec_sheet_no;
                            sale.memo = saleFlow.memo;
                            // The global salesperson is overwritten on every line, so the last
                            // returned line's salesperson is the one saved and printed.
                            RetailGlobal.SaleMan = saleFlow.sale_man;
                            // flow_id numbers only the kept lines, 1, 2, 3 and so on, in order.
                            sale.flow_id = flowId;
                            returnFlowNoPayMk += sale.sale_money;
                            listReSaleFlow.Add(sale);

                            //退货商品
                            DataRow dr = retRvipinfo.NewRow();
                            dr["item_no"] = saleFlow.item_no;
                            dr["real_qty"] = saleFlow.sale_qnty;
                            dr["sale_price"] = sale.sale_price;
                            dr["memo"] = saleFlow.memo;
                            retRvipinfo.Rows.Add(dr);
                            flowId = flowId + 1;
                        }
                    }

                    // When no line produced a member record, nothing is saved or printed.
                    if (vip == null)
                    {
                        return;
                    }
                    //退货付款
                    eShop5POS.MODEL.t_rm_payflow payFlow = new eShop5POS.MODEL.t_rm_payflow();
                    payFlow.flow_id = 1;
                    payFlow.pay_way = "CFP";
                    payFlow.coin_no = "RMB";
                    payFlow.coin_rate = 1;
                    payFlow.sale_amount = returnFlowNoPayMk;
                    payFlow.pay_amount = returnFlowNoPayMk;
                    payFlow.pay_card = vip.card_id;
                    payFlow.convert_amt = returnFlowNoPayMk * 1;
                    payFlow.sell_way = Convert.ToChar(PosSaleWay.Return);
                    payFlow.vip_no = vip.card_flowno;
                    payFlow.card_id = vip.card_id;
                    payFlow.card_no = vip.card_flowno;
                    payFlow.oper_id = RetailGlobal.CashierNo;
                    payFlow.oper_date = RetailGlobal.DefDateTime;
                    payFlow.memo = "项目储值退货";
                    payFlow.voucher_no = ReturnSrcFlowNo;
                    listPayFlow.Add(payFlow);

                    //写数据
                    string strFlowNo = Gfunc.GetFlowNo();
                    // In study mode nothing is sent or saved, but the completion message and slip
                    // are still produced.
                    if (!RetailGlobal.IsStudyFlag)
                    {
                        // The server call comes first. The local bill is saved only when the
                        // server accepts the return, so a server failure leaves no local record.
                        if (RetailGlobal.ServerBll.ReturnTend(RetailGlobal.BranchNo, strFlowNo.Trim(), RetailGlobal.CashierNo, RetailGlobal.SaleMan, vip.card_id, vip.card_flowno, retRvipinfo))
                        {
                            RetailGlobal.Bll.SavePosBill(strFlowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(), RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, vip, listReSaleFlow, listPayFlow);
                        }
                        else
                        {
                            // TestConnection decides which message is shown: a refused return, or
                            // a lost connection.
                            if (RetailGlobal.ServerBll.TestConnection())
                            {
                                ShowMessage("项目储值退货失败！");
                                return;
                            }
                            else
                            {
                                ShowMessage("断网情况下不能项目储值退货！");
                                return;
                            }
                        }

                        // The flow number is advanced, and the flow logs are written, only after a
                        // successful save.
                        Gfunc.SetFlowNo();
                        Gfunc.WriteSaleFlowLog(listReSaleFlow);
                        Gfunc.WritePayFlowLog(listPayFlow);
                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "数据保存成功!", "付款数据保存成功,交易完毕。", LogErrorLevel.Debug);
                    }
                    ShowMessage("已完成储值退货！");
                    //打印 b退
                    TendPrint(strFlowNo, vip.card_flowno, vip.vip_name, listReSaleFlow, "B");
                }
            }
            else
            {
                // Clears any earlier return context and falls back to the sale way before the
                // state checks below.
                _returnMemo = string.Empty;
                _returnPayWay = "RMB";
                this._returnSrcFlowNo = string.Empty;
                this._IsReturnBySheet = false;
                this._returnSavCardNo = string.Empty;
                this._curSaleWay = PosSaleWay.Sale;

                if (this._posState != PosOpState.PLU && this.CurSaleWay != PosSaleWay.Sale)
                {
                    ShowMessage(Language.GetString("#0126"));
                    return;
                }
                if (bindingSaleFlow.Count > 0)
                {
                    ShowMessage(Language.GetString("#0127"));
                    return;
                }
                ClearInput();
                ShowMessage(Language.GetString("#0156"));
                string checkNo = RetailGlobal.CashierNo;
                // A refused return grant leaves the screen in sale mode with the message shown.
                if (!Gfunc.PosCheckGrant(ref checkNo, PosGrant.Return, ref _msgString))
                {
                    ShowMessage(_msgString);
                    ClearInput();
                    return;
                }
                // Switches the screen into return mode and loads the card's stored-value items
                // from the server for manual selection.
                this._curSaleWay = PosSaleWay.Return;
                this.IsTendReturnState = true;
                this.VipSaleTendList = RetailGlobal.ServerBll.GetSaleTendItem(VipInfo.card_id);
            }
        }

        /// <summary>
        /// 打印项目储值消费、退货小票AorB
        /// </summary>
        /// <param name="strFlowNo"></param>
        /// <param name="cardId"></param>
        /// <param name="cardName"></param>
        /// <param name="listSaleFlow"></param>
        /// <param name="AorB"></param>
        private void TendPrint(string strFlowNo, string cardId,string cardName, List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow,string AorB)
        {
            // Builds the slip as plain text lines. "A" marks a consumption slip; any other value,
            // as used with "B", prints a return slip with negative quantities.
            List<string> lineList = new List<string>();

            //缩印单
            if (AorB.Equals("A"))
            {
                lineList.Add(new PrintString("项目储值[消费]", RetailGlobal.PrtLen, TextAlign.Center).PrtSrt);
            }
            else
            {
                lineList.Add(new PrintString("项目储值[退货]", RetailGlobal.PrtLen, TextAlign.Center).PrtSrt);
            }

            string strBranch = "分  店：" + RetailGlobal.BranchNo;
            //项目储值小票打印店名
            if (RetailGlobal.PrtVipSavBranch)
            {
                string name = RetailGlobal.BranchName;
                strBranch += string.Format("[{0}]", name);
            }
            lineList.Add(strBranch);

            lineList.Add(string.Format("收银员：{0}   营业员：{1}", RetailGlobal.CashierNo, RetailGlobal.SaleMan));
            lineList.Add(string.Format("单  号：{0}", strFlowNo));
            // The divider is PrtLen dashes long; a negative PrtLen gives an empty line instead of
            // an exception.
            lineList.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')).PrtSrt);

            // The quantity column takes the width left after the item-name column. For example,
            // PrtLen 32 and ItemLen 20 leave 12 columns.
            int prtNumLen = RetailGlobal.PrtLen - RetailGlobal.ItemLen;
            lineList.Add(Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left) + Gfunc.PrintStrAlign("数量", prtNumLen, TextAlign.Right));
            foreach (EVMETOR.MODEL.t_rm_saleflow sale in listSaleFlow)
            {
                if (AorB.Equals("A"))
                {
                    lineList.Add(Gfunc.PrintStrAlign(sale.item_name, RetailGlobal.ItemLen, TextAlign.Left) + Gfunc.PrintStrAlign(sale.sale_qnty.ToString("0.00"), prtNumLen, TextAlign.Right));
                }
                else
                {
                    // On return slips the quantity gets a leading minus sign, so 2 prints as
                    // "-2.00".
                    lineList.Add(Gfunc.PrintStrAlign(sale.item_name, RetailGlobal.ItemLen, TextAlign.Left) + Gfunc.PrintStrAlign("-" + sale.sale_qnty.ToString("0.00"), prtNumLen, TextAlign.Right));
                }
            }
            lineList.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')).PrtSrt);

            lineList.Add(string.Format("会员卡号：{0}", cardId));

            //项目储值小票会员名称
            if (RetailGlobal.PrtVipSavName)
            {
                lineList.Add(string.Format("会员名称：{0}", cardName));
            }

            lineList.Add(string.Format("时间：{0}", RetailGlobal.DefDateTime));

            BalanceBase balanceBll = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);
            // A PC balance device with a printer name takes the whole list and the method ends
            // there; otherwise the POS printer is opened and closed around the print.
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && balanceBll != null && balanceBll._isPCBalance)
            {
                (balanceBll as IPCPrinterCashDrawerBase).BackPrint(lineList);
                return;
            }

            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            // The window print buffer is cleared before the header, lines and footer are queued.
            // SendToPrint then sends them together before the printer is closed.
            Gfunc.ListWinPrtStrClear();//打印窗体数据清除
            Gfunc.PrintHeader("", true);
            Gfunc.PrintAtOnce(lineList);
            Gfunc.PrintFooter();
            Gfunc.SendToPrint(true);
            RetailGlobal.PosPrinter.ClosePrinter();
            
        }

    
    }
}
