/*
 * Supplies the pay form's button icons, payment-side helpers and the painting of the
 * remaining-amount label. Two lookup methods map trimmed button keys to resource images:
 * GetInitPayPicBoxImg is used when the screen is built and GetPicBoxImg gives a second set. Other
 * helpers open the cash drawer, detect sales with more than one salesman, run an external payment
 * program through an INI file, and query member points. A small top-up offer is loaded by
 * ShowSmallReserve into _saveAmt, _sendAmt and _planNo, and btnSmallReserve_Click later reads
 * those fields. A timer can close the form, after a count of ticks, once payment has ended.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmPayNew : FrmBase, EVMETOR.ESHOP5.Kezhi.IFrmPay
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only created when the designer adds components, so it can be null
            // here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Drawing.Image GetPicBoxImg(string imgFlag)
        {
            System.Drawing.Image img = null;
           
            // Trim is called before the match, so " 1 " selects the same image as "1". A null
            // imgFlag throws NullReferenceException at this call.
            switch (imgFlag.Trim())
            {
                    case ".":
                        // Every digit key and the ".", "00", "{backspace}" and "reset" keys share
                        // one image in this set. Only the function and payment keys get distinct
                        // images.
                        img = global::eShop5POS.Properties.Resources.键盘新;
                     break;
                 case "0":
                        img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "00":
                    img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "1":
                    img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "2":
                    img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "3":
                    img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "4":
                    img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "5":
                    img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "6":
                    img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "7":
                    img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "8":
                    img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "9":
                    img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "{backspace}":
                    img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "reset":
                    img = global::eShop5POS.Properties.Resources.键盘新;
                    break;
                case "enter":
                    img = global::eShop5POS.Properties.Resources.现金新;
                    break;
                case "pes":
                    img = global::eShop5POS.Properties.Resources.退出新;
                    break;
                case "aca":
                    img = global::eShop5POS.Properties.Resources.取消新;
                    break;
                case "ads":
                    img = global::eShop5POS.Properties.Resources.折扣新;
                    break;
                case "apr":
                    img = global::eShop5POS.Properties.Resources.议价新;
                    break;
                case "zfb":
                    img = global::eShop5POS.Properties.Resources.支付宝_正常;
                    break;
                case "zfb2":
                    img = global::eShop5POS.Properties.Resources.支付宝_不可用;
                    break;
                case "wxf":
                    img = global::eShop5POS.Properties.Resources.微信_正常;
                    break;
                case "wxf2":
                    img = global::eShop5POS.Properties.Resources.微信_不可用;
                    break;
                case "csc":
                    img = global::eShop5POS.Properties.Resources.PDown_储蓄卡;
                    break;
                case "cdt":
                    img = global::eShop5POS.Properties.Resources.银行卡1;
                    break;
                case "spay":
                    img = global::eShop5POS.Properties.Resources.扫码付_正常;
                    break;
                case "spay2":
                    img = global::eShop5POS.Properties.Resources.扫码付_不可用;
                    break;
                case "gwq":
                    img = global::eShop5POS.Properties.Resources.购物券1;
                    break;
                // Unknown keys yield null, so callers must handle a missing image.
                default:
                    img = null;
                    break;
            }
            return img;
        }

        /// <summary>
        /// 判断是否多个导购销售商品
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <returns></returns>
        private bool DiffSaleItem(System.Collections.Generic.List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow)
        {
            // A null or empty list counts as a single salesman.
            if (listSaleFlow == null)
            {
                return false;
            }
            if (listSaleFlow.Count <= 0)
            {
                return false;
            }

            // Holds the last sale_man value seen. It starts empty, so the first row never returns
            // true.
            string tempSaleMan = "";

            foreach (EVMETOR.MODEL.t_rm_saleflow obj in listSaleFlow)
            {
                // True only when both the stored and the current names are non-empty and differ.
                // For example "A","A","B" returns true at the third row. Any row, including an
                // empty one, replaces the stored name, so "A","","B" returns false because the
                // empty row resets the comparison.
                if (tempSaleMan != "" && obj.sale_man != "" &&
                     obj.sale_man != tempSaleMan)
                {
                    return true;
                }
                else
                {
                    tempSaleMan = obj.sale_man;
                }
            }

            return false;
        }

        /// <summary>
        /// 打开钱箱
        /// </summary>
        /// <param name="isTotStatus">是否总结状态</param>
        private void OpenCashbox(bool isTotStatus)
        {
            string usrId = RetailGlobal.CashierNo;
            // In the summary state (isTotStatus true) the drawer opens without the permission
            // check. Otherwise PosCheckGrant must succeed for the current cashier, and its message
            // is shown on refusal.
            if (!isTotStatus && !Gfunc.PosCheckGrant(ref usrId, PosGrant.OpenDraw, ref _msgString))
            {
                ShowMessage(_msgString);
                return;
            }

            Gfunc.OpenCash();
        }

        /// <summary>
        /// 调用翼支付调用新版iSPOS支付通道Sissyzfpay.exe方法
        /// </summary>
        /// <param name="PosOpState">操作状态0：销售 1：退货</param>
        /// <param name="FlowNo">专柜小票号，也是本交易的订单号</param>
        /// <param name="PayAmt">消费金额，单位为元，精确到小数点后两位</param> 
        /// <returns>-1:支付失败  0:无须交易  1:支付成功</returns>
        private short FunKeyyzf1(string PosOpState, string FlowNo, decimal PayAmt, string AliFlowNo)
        {
            string fileFullName;
            System.Diagnostics.ProcessStartInfo p;
            System.Diagnostics.Process objExe;
            string filePath = System.Windows.Forms.Application.StartupPath + "\\Sissyzfpay.ini";
            string PayFlag = string.Empty;

            // A zero amount returns 0 ("no transaction needed") before any INI file is written or
            // any program starts. Negative amounts continue.
            if (PayAmt == 0)
            {
                ShowMessage("支付金额为0，无须交易！");
                return 0;
            }

            try
            {
                // The previous INI is deleted so that a PayFlag left by an earlier run is not read
                // back as this payment's result. A failed delete is only logged, and execution
                // continues.
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }
            }
            catch (System.Exception)
            {
                Gfunc.WriteYZFStartEndLog("翼支付删除配置文件失败！");
            }

            // These keys form the request to the external program: app name, demo flag, branch
            // name and number, operation state, flow number, amount and the extra flow number from
            // AliFlowNo.
            eShop5POS.Commen.SIIniFile.SetLocalSysParam("Sissyzfpay", "AppName", "eShop5", filePath);
            eShop5POS.Commen.SIIniFile.SetLocalSysParam("Sissyzfpay", "DemoFlag", RetailGlobal.IsDemo ? "1" : "0", filePath);
            eShop5POS.Commen.SIIniFile.SetLocalSysParam("Sissyzfpay", "CusName", RetailGlobal.BranchName, filePath);
            eShop5POS.Commen.SIIniFile.SetLocalSysParam("Sissyzfpay", "BranchNo", RetailGlobal.BranchNo, filePath);
            eShop5POS.Commen.SIIniFile.SetLocalSysParam("Sissyzfpay", "PosOpState", PosOpState, filePath);
            eShop5POS.Commen.SIIniFile.SetLocalSysParam("Sissyzfpay", "FlowNo", FlowNo, filePath);
            eShop5POS.Commen.SIIniFile.SetLocalSysParam("Sissyzfpay", "PayAmt", PayAmt.ToString(), filePath);
            eShop5POS.Commen.SIIniFile.SetLocalSysParam("Sissyzfpay", "yzfFlowNo", AliFlowNo, filePath);
            fileFullName = System.Windows.Forms.Application.StartupPath + "\\Sissyzfpay.exe";
            // The INI is written before this check, so a missing executable still leaves a filled
            // request file behind and returns -1.
            if (!System.IO.File.Exists(fileFullName))
            {
                ShowMessage("没有翼支付服务程序Sissyzfpay.exe！");
                Gfunc.WriteYZFStartEndLog("没有翼支付服务程序Sissyzfpay.exe！");
                return -1;
            }

            ShowMessage("正在等待翼支付交易，请稍等.....");
            // The arguments are joined by single spaces in a fixed order. The receiving program
            // reads them by position, so the order must not change.
            string cmdLine = string.Empty;
            cmdLine += RetailGlobal.KeySerial;                    //Key序列号
            cmdLine = cmdLine + ' ' + RetailGlobal.yzfpay_appid;  //翼支付：渠道唯一标识id
            cmdLine = cmdLine + ' ' + RetailGlobal.yzfpay_key;    //翼支付：渠道唯一对称密钥
            cmdLine = cmdLine + ' ' + RetailGlobal.yzfpay_cs;     //翼支付：当以上6个参数符合要求时，为0，否则为1，为1时，将会采用内部字符串，发往服务器进行确认！
            cmdLine = cmdLine + ' ' + RetailGlobal.vafunc;        //翼支付：是否验证服务器函数软件授权
            cmdLine = cmdLine + ' ' + RetailGlobal.jykey;         //翼支付：校验商场端是否授权的密码
            Gfunc.WriteYZFStartEndLog("翼支付服务程序开始处理");

            // The string "0" means a sale. A sale goes through _frmMain.OpenPortCbs, while any
            // other value starts the process directly and blocks until it exits.
            if (PosOpState == "0")
            {
                // Invoke runs OpenPortCbs on the thread that owns this form and waits for it to
                // return, so the call is made from the UI thread even when FunKeyyzf1 runs on
                // another thread.
                this.Invoke((System.EventHandler)((s, ex) =>
                    {
                        _frmMain.OpenPortCbs(fileFullName, cmdLine, false, false);
                    }));
            }
            else
            {
                p = new System.Diagnostics.ProcessStartInfo();
                p.FileName = fileFullName;
                p.Arguments = cmdLine;
                objExe = new System.Diagnostics.Process();
                objExe.StartInfo = p;
                _frmMain._needSpecial = false;
                objExe.Start();
                // WaitForExit blocks the calling thread until the external program ends, so the
                // result read below is the one written by this run.
                objExe.WaitForExit();
            }

            Gfunc.WriteYZFStartEndLog("翼支付服务程序结束处理");
            // A missing PayFlag defaults to "0" and is treated as failure. Any other value is
            // treated as success.
            PayFlag = Commen.SIIniFile.GetLocalSysParam("Sissyzfpay", "PayFlag", "0", filePath);

            if (PayFlag == "0")
            {
                ShowMessage(Language.GetString("#0068"));
                Gfunc.WriteYZFStartEndLog("翼支付付款时出现错误,支付失败!"); 
                return -1;
            }

            Gfunc.WriteYZFStartEndLog("翼支付付款,支付成功!"); 
            // ReturnMemo is copied only when the main form's current sale way is Sale. This check
            // uses _frmMain.CurSaleWay, not the PosOpState argument.
            if (_frmMain.CurSaleWay == PosSaleWay.Sale)
            {
                //不是退货 
                _frmMain._otherPayMemo = Commen.SIIniFile.GetLocalSysParam("Sissyzfpay", "ReturnMemo", "0", filePath);
            }

            return 1;
        }

        private void timersale_Tick(object sender, EventArgs e)
        {
            // The counter increases on every tick, whatever the state, and is reset only when the
            // form closes through this path.
            _frmMain._frmsale++;
         
             // Auto-close applies only when the IsPayAmtCloseToT setting is on and the main form
             // is in the CHG state. A threshold of 0 or less disables both the countdown and the
             // close.
             if (RetailGlobal.IsPayAmtCloseToT && _frmMain._posState == PosOpState.CHG)
            {
                if (_frmMain._frmsale <= RetailGlobal.IsPayAmtCloseToTtime && RetailGlobal.IsPayAmtCloseToTtime > 0)
                {
                    // The remaining count is the threshold minus the ticks so far. For example, a
                    // threshold of 5 at tick 3 shows 2.
                    ShowMessage(string.Format("等待{0}秒后关闭付款界面......", RetailGlobal.IsPayAmtCloseToTtime - _frmMain._frmsale));
                }

                if (_frmMain._frmsale > RetailGlobal.IsPayAmtCloseToTtime && RetailGlobal.IsPayAmtCloseToTtime > 0)
                {
                    // Past the threshold the form stays open until isPayEnd is set, and this check
                    // repeats on each later tick.
                    if (!isPayEnd)
                    {
                        return;
                    }
                    // The sale state is reset and the counter zeroed before the timer stops and
                    // the form closes.
                    _frmMain.ResetSaleState();
                    _frmMain._frmsale = 0;
                    this.timersale.Enabled = false;
                    this.Close();
                }
            }
        }

        private void FrmPay_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // _needSpecial is cleared on every close, matching the clear done before the direct
            // process start in FunKeyyzf1.
            _frmMain._needSpecial = false;
        }

        /// <summary>
        /// 构建销售及付款Dataset
        /// </summary>
        public System.Data.DataSet GenSaleAndPayFlowDs(string flowNo, string stockNo, string counterNo, string salesMan, string shiftNo,
            string posId, string operid, EVMETOR.MODEL.t_rm_vip_info vip, System.Collections.Generic.List<EVMETOR.MODEL.t_rm_saleflow> listSaleflow, System.Collections.Generic.List<MODEL.t_rm_payflow> listPayflow)
        {
            System.Data.DataSet ds = null;

            // The empty table layout must be fetched first, because FillSaleAndPayFlowData2Ds
            // writes the flow header, member and sale/pay rows into that DataSet.
            ds = RetailGlobal.Bll.GetSaleAndPayFlowTableArchitecture();
            RetailGlobal.Bll.FillSaleAndPayFlowData2Ds(ds, flowNo, stockNo, counterNo, salesMan, shiftNo, posId, operid, vip, listSaleflow, listPayflow);

            return ds;
        }

        /// <summary>
        /// 根据dataset单据，取会员的当前积分
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="isStore">是否标记销售单</param>
        /// <param name="isOnline"></param>
        /// <returns></returns>
        public decimal GetVipCurConsumeAcc(System.Data.DataSet ds, bool isStore, ref bool isOnline)
        {
            decimal curPoint = 0m;

            // When not connected to the server, isOnline becomes false and the result is 0.
            if (RetailGlobal.IsConnectonServer)
            {
                try
                {
                    curPoint = RetailGlobal.ServerBll.GetVipCurConsumeAcc(ds, isStore);
                    if (ds != null)
                    {
                        // The DataSet is disposed after a successful server call, so callers must
                        // not use ds afterwards. If the call throws, ds is not disposed.
                        ds.Dispose();
                    }
                    // An exception from the server call is swallowed: the result stays 0 and
                    // isOnline keeps the value the caller passed in.
                    isOnline = true;
                }
                catch (Exception)
                { }
            }
            else
            {
                isOnline = false;

            }

            return curPoint;
        }

        /// <summary>
        /// Icons used when the pay screen is first built. This set covers more keys than
        /// GetPicBoxImg (for example "velrevia", "usd", "vip"), and several of those share SysDefPay. An
        /// unknown key returns null.
        /// </summary>
        private System.Drawing.Image GetInitPayPicBoxImg(string imgFlag)
        {
            System.Drawing.Image img = null;

            // Like GetPicBoxImg, the key is trimmed and matched exactly and case-sensitively. Here
            // each digit and edit key has its own image.
            switch (imgFlag.Trim())
            {
                case ".":
                    img = global::eShop5POS.Properties.Resources.PDown__;
                    break;
                case "0":
                    img = global::eShop5POS.Properties.Resources.PDown_0;
                    break;
                case "00":
                    img = global::eShop5POS.Properties.Resources.PDown_00;
                    break;
                case "1":
                    img = global::eShop5POS.Properties.Resources.PDown_1;
                    break;
                case "2":
                    img = global::eShop5POS.Properties.Resources.PDown_2;
                    break;
                case "3":
                    img = global::eShop5POS.Properties.Resources.PDown_3;
                    break;
                case "4":
                    img = global::eShop5POS.Properties.Resources.PDown_4;
                    break;
                case "5":
                    img = global::eShop5POS.Properties.Resources.PDown_5;
                    break;
                case "6":
                    img = global::eShop5POS.Properties.Resources.PDown_6;
                    break;
                case "7":
                    img = global::eShop5POS.Properties.Resources.PDown_7;
                    break;
                case "8":
                    img = global::eShop5POS.Properties.Resources.PDown_8;
                    break;
                case "9":
                    img = global::eShop5POS.Properties.Resources.PDown_9;
                    break;
                case "{backspace}":
                    img = global::eShop5POS.Properties.Resources.PDown_退格;
                    break;
                case "reset":
                    img = global::eShop5POS.Properties.Resources.PDown_重输;
                    break;
                case "enter":
                    img = global::eShop5POS.Properties.Resources.PDown_现金;
                    break;
                case "pes":
                    img = global::eShop5POS.Properties.Resources.PDown_退出;
                    break;
                case "aca":
                    img = global::eShop5POS.Properties.Resources.PDown_取消;
                    break;
                case "ads":
                    img = global::eShop5POS.Properties.Resources.PDown_折扣;
                    break;
                case "apr":
                    img = global::eShop5POS.Properties.Resources.PDown_议价;
                    break;
                case "zfb":
                    img = global::eShop5POS.Properties.Resources.支付宝新;
                    break;
                case "zfb2":
                    img = global::eShop5POS.Properties.Resources.支付宝_不可用;
                    break;
                case "wxf":
                    img = global::eShop5POS.Properties.Resources.微信新;
                    break;
                case "wxf2":
                    img = global::eShop5POS.Properties.Resources.微信_不可用;
                    break;
                case "csc":
                    img = global::eShop5POS.Properties.Resources.储蓄卡Img;
                    break;
                case "velrevia":
                    img = global::eShop5POS.Properties.Resources.储蓄卡Img;
                    break;
                case "cdt":
                    img = global::eShop5POS.Properties.Resources.银行卡新;
                    break;
                case "spay":
                    img = global::eShop5POS.Properties.Resources.扫码付新;
                    break;
                case "spay2":
                    img = global::eShop5POS.Properties.Resources.扫码付_不可用;
                    break;
                case "gwq":
                    img = global::eShop5POS.Properties.Resources.购物券新;
                    break;
                case "hkd":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                case "jd":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                case "bd":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                case "chg":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                case "dz":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                case "el":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                case "lep":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                case "mt":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                case "usd":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                case "cek":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                case "vip":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                case "gzh":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                case "kzp":
                    img = global::eShop5POS.Properties.Resources.SysDefPay;
                    break;
                default:
                    img = null;
                    break;
            }
            return img;
        }

        private void ShowSmallReserve()
        {
            try
            {
                bool savePlan = RetailGlobal.PosVipsavePlan;

                // The remaining amount shown on the label is the amount the server uses to pick
                // the best top-up plan.
                decimal saleAmt = Convert.ToDecimal(this.pl_lbRemainAmt_val);
                decimal saveAmt = 0;
                decimal sendAmt = 0;

                // An empty or null plan id means no plan applies, and the button stays as it was.
                string reId = RetailGlobal.ServerBll.GetBsetSmallReserve(saleAmt, _frmMain.VipInfo.card_id, _frmMain.VipInfo.card_type, RetailGlobal.BranchNo, savePlan, ref saveAmt, ref sendAmt);
                if (!string.IsNullOrEmpty(reId))
                {
                    //取整
                    _saveAmt = Math.Round(saveAmt, 0, MidpointRounding.AwayFromZero);     //充值金额
                    _sendAmt = Math.Round(sendAmt, 1, MidpointRounding.AwayFromZero);     //赠送金额
                    _planNo = reId.Trim();
                    this.btnSmallReserve.Visible = true;
                    this.btnSmallReserve.TopLeftText = "充" + this._saveAmt + "¥";
                    this.btnSmallReserve.BottomRightText = "赠" + this._sendAmt + "¥";
                    this.btnSmallReserve.BaseColor = _frmMain._bColor;
                    this.btnSmallReserve.BorderColor = _frmMain._bColor;
                    this.btnSmallReserve.TopLeftTxtColor = Color.White;
                    this.btnSmallReserve.BottomRightTxtColor = Color.White;

                    // The input box moves to 6 pixels right of the button and shrinks by the same
                    // amount (button width + 6), so its right edge stays put.
                    this.txtPayInput.Left = this.btnSmallReserve.Right + 6;
                    this.txtPayInput.Width -= this.btnSmallReserve.Width + 6;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a non-numeric label value or a server error, is only
                // logged, and the pay screen continues without the offer.
                Gfunc.WriteErrorLog(string.Format("{0}:{1}", ex.Message, ex.StackTrace));
            }
        }

        private void btnSmallReserve_Click(object sender, EventArgs e)
        {
            try
            {
                string reCardId = string.Empty;
                // A member without a card id must first get a card from the card-making dialog. An
                // empty CardId from that dialog means the operator cancelled.
                if (string.IsNullOrEmpty(_frmMain.VipInfo.card_id))
                {
                    FrmMakeVipCard frmMake = new FrmMakeVipCard(true);
                    frmMake.ShowDialog();
                    string tempCardId = frmMake.CardId;
                    if (string.IsNullOrEmpty(tempCardId))
                    {
                        MessageBox.Show("取消发卡！", RetailGlobal.AppTitle);
                        return;
                    }
                    reCardId = tempCardId;
                }
                else
                {
                    reCardId = _frmMain.VipInfo.card_id;
                }

                // The dialog receives the plan amounts stored by ShowSmallReserve.
                FrmSavCardAdd frmSavCard = new FrmSavCardAdd(reCardId, _saveAmt, _sendAmt);
                DialogResult dlgas = frmSavCard.ShowDialog();
                if (dlgas == DialogResult.OK)
                {
                    // After a successful top-up, member data is reloaded only if the server
                    // answers and the card id is non-empty.
                    if (RetailGlobal.ServerBll.TestConnection() &&
                        !SIString.TryStr(reCardId).Trim().Equals(""))
                    {
                        EVMETOR.MODEL.t_rm_vip_info vipInfo = Commen.CommonMethod.GetVipInfo(reCardId, 2, "");
                        // The stored-value payment runs only while an amount is still unpaid. The
                        // reloaded member replaces _frmMain._vipInfo only when its card_status
                        // equals '0' and use_num is positive, and FunKeyCSC runs either way.
                        if (vipInfo != null && _frmMain.BalanceAllPayAmt > 0)
                        {
                            if (vipInfo.card_status.Equals('0') && vipInfo.use_num > 0)
                            {
                                _frmMain._vipInfo = vipInfo;
                            }
                            FunKeyCSC();
                        }
                    }
                }
                else
                {
                    // Any dialog result other than OK is reported as a failed top-up.
                    MessageBox.Show("储值卡充值失败！", RetailGlobal.AppTitle);
                    return;
                }
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("{0}:{1}", ex.Message, ex.StackTrace));
                MessageBox.Show("小额储值失败：" + ex.Message + "，请联系管理员！", RetailGlobal.AppTitle);
                return;
            }

        }

        private void pl_lbRemainAmt_Paint(object sender, PaintEventArgs e)
        {
            // The line width comes from ControlLine, defaulting to 1. A value of 0 or less turns
            // off the hatch lines.
            int controlLine = SIString.TryInt(RetailGlobal.ControlLine, 1);

            if (controlLine > 0)
            {
                // "RGB(255,0,0)" becomes "255,0,0" and then the color (255,0,0). An empty or short
                // value keeps the label's fore color.
                string controlLineRgb = RetailGlobal.ControlLineRGB.Replace("RGB", "").Replace("(", "").Replace(")", "");

                Color controlLineRgbColor = pl_lbRemainAmt.ForeColor;
                if (controlLineRgb != "")
                {
                    string[] rgbt = controlLineRgb.Split(',');
                    if (rgbt.Length >= 3)
                    {
                        controlLineRgbColor = System.Drawing.Color.FromArgb(Convert.ToInt32(rgbt[0]), Convert.ToInt32(rgbt[1]), Convert.ToInt32(rgbt[2]));
                    }
                }
                System.Drawing.Pen p1 = new System.Drawing.Pen(controlLineRgbColor, controlLine);
                try
                {
                    for (int i = 1; i <= 70; i++)
                    {
                        p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                        e.Graphics.DrawLine(p1, new System.Drawing.Point(Convert.ToInt32(RetailGlobal.ControlLineSpacing) * i, e.ClipRectangle.Height),
                            new System.Drawing.Point(0, e.ClipRectangle.Height - Convert.ToInt32(RetailGlobal.ControlLineSpacing) * i - (Math.Abs(Convert.ToInt32(RetailGlobal.ControlLineAngle) - 45) * i)));
                    }
                }
                finally
                {
                    if (p1 != null)
                        ((IDisposable)p1).Dispose();
                }
            }
            //尾数直接控制
            string value = pl_lbRemainAmt_val.ToString();
            int divPosition = value.IndexOf('.');

            // The integer part and the fraction are drawn separately, with the fraction in a
            // smaller bold font. A value whose '.' is at index 0 or that has no '.' is drawn whole
            // at the top-left.
            if (divPosition > 0)
            {
                string intValue = value.Substring(0, divPosition);
                // _blAmtHavePoint decides whether the point itself is shown. A space keeps a
                // similar width when it is not.
                if (_frmMain._blAmtHavePoint)
                {
                    intValue += ".";
                }
                else
                {
                    intValue += " ";
                }
                string dotValue = value.Substring(divPosition + 1);
                float widthint = e.Graphics.MeasureString(intValue, pl_lbRemainAmt.Font).Width;
                float heighint = e.Graphics.MeasureString(intValue, pl_lbRemainAmt.Font).Height;
                float widthdot = e.Graphics.MeasureString(dotValue, pl_lbRemainAmt.Font).Width;

                // The total width of both parts is centered in the label and clamped at 0. For
                // example, a label 200 wide with parts 120 and 40 gives x = 20.
                float x = (pl_lbRemainAmt.Width - widthint - widthdot) / 2;
                if (x < 0)
                {
                    x = 0;
                }

                System.Drawing.Font fintDot = new Font("Arial", 17, System.Drawing.FontStyle.Bold);
                System.Drawing.SolidBrush myBrush = new System.Drawing.SolidBrush(pl_lbRemainAmt.ForeColor);
                try
                {
                    e.Graphics.DrawString(intValue, pl_lbRemainAmt.Font, myBrush, x, 0);
                    // The fraction starts 7 pixels before the end of the integer part and sits
                    // higher, at half the integer text height minus 12.
                    e.Graphics.DrawString(dotValue, fintDot, myBrush, x + widthint - 7, heighint / 2 - 12);
                }
                finally
                {
                    if (myBrush != null)
                        ((IDisposable)myBrush).Dispose();
                }
            }
            else
            {
                System.Drawing.SolidBrush myBrush = new System.Drawing.SolidBrush(pl_lbRemainAmt.ForeColor);
                try
                {
                    e.Graphics.DrawString(pl_lbRemainAmt_val.ToString(), pl_lbRemainAmt.Font, myBrush, 0, 0);
                }
                finally
                {
                    if (myBrush != null)
                        ((IDisposable)myBrush).Dispose();
                }
            }
           
        }

        private void pic_cdt_Click(object sender, EventArgs e)
        {
            // Each click flips blPicCdtSel and swaps the background between the normal and the
            // selected image.
            if (blPicCdtSel)
            {
                this.pic_cdt.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_unionpay;
                blPicCdtSel = false;
            }
            else
            {
                this.pic_cdt.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_unionpay_select;
                blPicCdtSel = true;
            }
        }

        /// <summary>
        ///是否关闭标准付款窗：如果启用了以下非标支付时，则关闭写死标准付款窗
        /// </summary>
        private bool IsCLoseStandardPayQWindow(string key)
        {
            bool r = false;
            // The key must match exactly and case-sensitively. Each listed key returns its
            // configured switch: for system parameters only the value "1" gives true. Any other
            // key returns false.
            switch (key)
            {
                case "HBP":  //商城积分
                    r = RetailGlobal.Bll.GetSysParm("hbp_pay") == "1" ? true : false;
                    break;
                case "LDF":
                    r = RetailGlobal.IsGaltevo_vip;
                    break;
                case "LDC":
                    r = RetailGlobal.IsGaltevo_vip;
                    break;
                case "DBQ":
                    r = RetailGlobal.Bll.GetSysParm("store_play") == "1" ? true : false;
                    break;
                case "GARVEDEX":  //积分
                    r = RetailGlobal.GARVEDEXVipOpen;
                    break;
                default:
                    r = false;
                    break;
            }
            return r;
        }

        /// <summary>
        ///现金按键触发，客户会员信息处理流程，根据curFlowNo当前Pos流水
        /// </summary>
        private bool GetCustPayProc(string curFlowNo)
        {
            return true;
        }

        private bool CheckSavUseOtherAccount(FrmPaySavCardNew savPay, string payCardNo, decimal remainMoney)
        {
            bool openSkCard = savPay.OpenSkCard;
            // The card check applies only when the card was read by swiping. Otherwise true is
            // returned without comparing anything.
            if (openSkCard)//如果是刷卡读取的信息
            {
                string tempSkCardId = savPay.SkCardId.Trim();
                // Both ids are trimmed before comparison. Any difference stops the settlement with
                // a message, and the swiped card's details are logged.
                if (tempSkCardId != payCardNo.Trim())
                {
                    MessageBox.Show(string.Format("储值卡结算进行刷卡操作，刷卡读取的card_id:{0}和结账时的card_id:{1}不符合，请重新刷卡！", tempSkCardId, payCardNo.Trim()), RetailGlobal.AppTitle);
                    EVMETOR.MODEL.t_rm_vip_info tempSkCardInfo = savPay.DbCardInfo;
                    Gfunc.WriteErrorLog(string.Format("储值卡结算进行刷卡操作,刷卡读取的card_id:{0}和结账时的card_id:{1}不符合，停止交易.", tempSkCardId, payCardNo.Trim()));
                    if (tempSkCardInfo == null)
                    {
                        Gfunc.WriteErrorLog(string.Format("会员刷卡后的会员信息为空."));
                    }
                    else
                    {
                        string residual_amt = tempSkCardInfo.residual_amt;
                        string vipname = tempSkCardInfo.vip_name;
                        string social_id = tempSkCardInfo.social_id;
                        string card_id = tempSkCardInfo.card_id;
                        string card_flowno = tempSkCardInfo.card_flowno;
                        decimal now_acc_num = tempSkCardInfo.now_acc_num;
                        // remainMoney appears only in this log line, as the balance after
                        // settlement.
                        Gfunc.WriteErrorLog(string.Format("会员刷卡后的会员信息为.会员卡id为{0},卡号为{1},储值卡名称{2},结算前的储值卡余额{3},其结算后的金额为{4},当前积分为{5}", card_id, card_flowno, vipname, residual_amt, remainMoney, now_acc_num));
                    }
                    return false;
                }
            }
            return true;
        }
    }
}
