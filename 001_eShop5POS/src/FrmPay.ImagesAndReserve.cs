/*
 * Holds helper members of the payment form, covering key and payment-method images, salesperson
 * checks, the cash drawer, an external payment helper, the auto-close countdown, building sale and
 * pay flow data, the member's running spend total, the small stored-value top-up offer, and custom
 * painting of the remaining amount. The external payment helper and this form talk through an INI
 * file in the startup folder: the form writes the request, starts the helper, waits for it, and
 * then reads back a result flag and a receipt memo. Most members read or change state on the main
 * sale form (_frmMain) and on RetailGlobal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using Evmetor.Payments;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.IO;
using System.Drawing.Drawing2D;
using System.Text;
using eShop5POS.MODEL;
using eShop5POS.BLL;
using eShop5POS.Commen;
using eShop5POS.Properties;

namespace eShop5POS {
    public partial class FrmPay: FrmBase, IFrmPay {
        #region 图片
        /// <summary>
        /// 获取支付方式图片
        /// </summary>
        private System.Drawing.Image GetPicBoxImg(string imgFlag) {
            // imgFlag must not be null, because Trim is called on it. Every keypad key from "." to
            // "reset" shares one image, and an unknown code yields null.
            System.Drawing.Image img = null;
            switch(imgFlag.Trim()) {
                case ".":
                case "0":
                case "00":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                case "{backspace}":
                case "reset": img = Properties.Resources.键盘新; break;
                case "enter": img = Properties.Resources.现金新; break;
                case "pes": img = Properties.Resources.退出新; break;
                case "aca": img = Properties.Resources.取消新; break;
                case "ads": img = Properties.Resources.折扣新; break;
                case "apr": img = Properties.Resources.议价新; break;
                case "zfb": img = Properties.Resources.支付宝_正常; break;
                case "zfb2": img = Properties.Resources.支付宝_不可用; break;
                case "wxf": img = Properties.Resources.微信_正常; break;
                case "wxf2": img = Properties.Resources.微信_不可用; break;
                case "csc": img = Properties.Resources.PDown_储蓄卡; break;
                case "cdt": img = Properties.Resources.银行卡1; break;
                case "spay": img = Properties.Resources.扫码付_正常; break;
                case "spay2": img = Properties.Resources.扫码付_不可用; break;
                case "gwq": img = Properties.Resources.购物券1; break;
                default: img = null; break;
            }
            return img;
        }
        #endregion
        #region 判断促销类型
        /// <summary>
        /// 是否有两种以上不同的营业员
        /// </summary>
        private bool DiffSaleItem( List<t_rm_saleflow> listSaleFlow ) {
            // A null or empty list counts as a single salesperson.
            if( listSaleFlow == null )
                return false;
            if( listSaleFlow.Count <= 0 )
                return false;

            // sm holds the previous row's sale_man, so each row is compared only with the row just
            // before it. For example, with "A","A","B" the third row differs from "A" and the
            // method returns true. A row is compared only when sm is not empty, so the first row
            // is never compared.
            string sm = "";
            foreach( var model in listSaleFlow ) {
                if( sm != "" && model.sale_man != "" && model.sale_man != sm ) {
                    return true;
                }
                sm = model.sale_man;
            }
            return false;
        }
        #endregion
        #region 收银机状态
        private void OpenCashbox( bool isTotStatus ) {
            // PosCheckGrant takes cashierNo by ref, so a local copy is passed and
            // RetailGlobal.CashierNo is left unchanged.
            string cashierNo = RetailGlobal.CashierNo;
            // When isTotStatus is true the grant check is skipped and the drawer opens directly.
            // Otherwise a failed check shows the reason that was left in _msgString.
            if( !isTotStatus && !Gfunc.PosCheckGrant( ref cashierNo, PosGrant.OpenDraw, ref _msgString ) ) {
                ShowMessage( _msgString );
                return;
            }
            Gfunc.OpenCash();
        }
        #endregion
        #region 翼支付
        private short FunKeyyzf1( string PosOpState, string FlowNo, decimal PayAmt, string AliFlowNo ) {
            string FilePath = System.Windows.Forms.Application.StartupPath + @"\Sissyzfpay.ini";     //翼支付配置文件
            string TradeReturn = string.Empty;
            // Returns 0 for a zero amount, -1 when the helper is missing or reports failure, and 1
            // on success.
            if( PayAmt == 0 ) {
                ShowMessage( "支付金额为0，无须交易！" );
                return 0;
            }
            //删除翼支付配置文件     
            try {
                // The old file is deleted so a PayFlag left over from an earlier trade cannot be
                // read as this trade's result. A failed delete is only logged, and the steps below
                // still run.
                if( File.Exists( FilePath ) ) {
                    File.Delete( FilePath );
                }
            }
            catch( Exception ex ) {
                Gfunc.WriteYZFStartEndLog( "翼支付删除配置文件失败！" );
            }
            //写配置文件
            SIIniFile.SetLocalSysParam( "Sissyzfpay", "AppName", "eShop5", FilePath );
            SIIniFile.SetLocalSysParam( "Sissyzfpay", "DemoFlag", RetailGlobal.IsDemo ? "1" : "0", FilePath );
            SIIniFile.SetLocalSysParam( "Sissyzfpay", "CusName", RetailGlobal.BranchName, FilePath );
            SIIniFile.SetLocalSysParam( "Sissyzfpay", "BranchNo", RetailGlobal.BranchNo, FilePath );
            SIIniFile.SetLocalSysParam( "Sissyzfpay", "PosOpState", PosOpState, FilePath );  //0:短款,1:销售,3:退货
            SIIniFile.SetLocalSysParam( "Sissyzfpay", "FlowNo", FlowNo, FilePath );
            SIIniFile.SetLocalSysParam( "Sissyzfpay", "PayAmt", PayAmt + "", FilePath );     //支付金额
            SIIniFile.SetLocalSysParam( "Sissyzfpay", "yzfFlowNo", AliFlowNo, FilePath );    //支付宝流水号
            string FileName = System.Windows.Forms.Application.StartupPath + @"\Sissyzfpay.exe";

            // The request file has already been written at this point, even if the helper turns
            // out to be missing.
            if( !File.Exists( FileName ) ) {
                ShowMessage( "没有翼支付服务程序Sissyzfpay.exe！" );
                Gfunc.WriteYZFStartEndLog( "没有翼支付服务程序Sissyzfpay.exe！" );
                return -1;
            }
            ShowMessage( "正在等待翼支付交易，请稍等....." );

            // The helper's arguments are six RetailGlobal values joined by single spaces, in a
            // fixed order.
            string CmdLine = string.Empty;
            CmdLine += RetailGlobal.KeySerial;
            CmdLine = CmdLine + " " + RetailGlobal.yzfpay_appid;
            CmdLine = CmdLine + " " + RetailGlobal.yzfpay_key;
            CmdLine = CmdLine + " " + RetailGlobal.yzfpay_cs;
            CmdLine = CmdLine + " " + RetailGlobal.vafunc;
            CmdLine = CmdLine + " " + RetailGlobal.jykey;

            Gfunc.WriteYZFStartEndLog( "翼支付服务程序开始处理" );
            // For state "0" the helper is not started here. AutoClosePosfun is run through Invoke
            // on the form's thread, and PayFlag is still read from the file afterwards.
            if( PosOpState == "0" ) {
                //客户别
                this.Invoke( new EventHandler( AutoClosePosfun ) );
            }
            else {
                ProcessStartInfo proc = new ProcessStartInfo();
                proc.FileName = FileName;
                proc.Arguments = CmdLine;
                Process procss = new Process();
                procss.StartInfo = proc;
                // _needSpecial is cleared before the helper takes over the screen.
                // FrmPay_FormClosing clears it as well.
                _frmMain._needSpecial = false;
                procss.Start();
                // WaitForExit blocks the calling thread until the helper ends, so the form does
                // not respond while the trade is in progress.
                procss.WaitForExit();//等待外部程序退出后才能往下执行   
            }
            Gfunc.WriteYZFStartEndLog( "翼支付服务程序结束处理" );

            // A missing PayFlag defaults to "0", so a helper that writes no result counts as a
            // failure.
            TradeReturn = SIIniFile.GetLocalSysParam( "Sissyzfpay", "PayFlag", "0", FilePath );
            if( TradeReturn == "0" ) {
                ShowMessage( Language.GetString( "#0068" ) );
                Gfunc.WriteYZFStartEndLog( "翼支付付款时出现错误,支付失败!" );
                return -1;
            }
            Gfunc.WriteYZFStartEndLog( "翼支付付款,支付成功!" );
            // The receipt memo is kept only for a normal sale, not for other sale ways.
            if( _frmMain.CurSaleWay == PosSaleWay.Sale ) {
                _frmMain._otherPayMemo = SIIniFile.GetLocalSysParam( "Sissyzfpay", "ReturnMemo", "0", FilePath );  //小票信息
            }

            return 1;
        }
        #endregion
        #region 控制关闭付款界面
        /// <summary>
        /// 控制关闭付款界面
        /// </summary>
        private void timersale_Tick( object sender, EventArgs e ) {
            // The tick counter goes up on every tick, even when auto-close is off or the state is
            // not CHG.
            _frmMain._frmsale++;
            if( RetailGlobal.IsPayAmtCloseToT && _frmMain._posState == PosOpState.CHG ) {
                if( _frmMain._frmsale <= RetailGlobal.IsPayAmtCloseToTtime && RetailGlobal.IsPayAmtCloseToTtime > 0 ) {
                    // Shows how many ticks are left. For example, with IsPayAmtCloseToTtime 5 and
                    // _frmsale 2 the message shows 3.
                    ShowMessage( string.Format( "等待{0}秒后关闭付款界面......", RetailGlobal.IsPayAmtCloseToTtime - _frmMain._frmsale ) );
                }
                // The limit has to be positive for the countdown or the close to happen, so a
                // value of 0 turns auto-close off.
                if( _frmMain._frmsale > RetailGlobal.IsPayAmtCloseToTtime && RetailGlobal.IsPayAmtCloseToTtime > 0 ) {
                    // If payment has not finished, the timer stays on and keeps counting, and the
                    // form closes on the first tick after isPayEnd becomes true.
                    if( !isPayEnd )
                        return;
                    // The sale state and the counter are reset and the timer is stopped before
                    // Close, so the next payment starts counting from zero.
                    _frmMain.ResetSaleState();
                    _frmMain._frmsale = 0;
                    timersale.Enabled = false;
                    Close();
                }
            }
        }
        #endregion
        #region 窗口关闭
        /// <summary>
        /// 窗口关闭
        /// </summary>
        private void FrmPay_FormClosing( object sender, FormClosingEventArgs e ) {
            _frmMain._needSpecial = false;
        }
        #endregion
        #region 生成正销售流水
        /// <summary>
        /// 生成正销售流水
        /// </summary>
        public DataSet GenSaleAndPayFlowDs( string flowNo, string stockNo, string counterNo, string salesMan, string shiftNo, string posId,
            string operid, t_rm_vip_info vip, List<t_rm_saleflow> listSaleflow, List<eShop5POS.MODEL.t_rm_payflow> listPayflow ) {
            DataSet ds = null;
            // Gets an empty DataSet with the sale and pay flow tables, then fills it with the
            // header values and both lists.
            ds = RetailGlobal.Bll.GetSaleAndPayFlowTableArchitecture();
            RetailGlobal.Bll.FillSaleAndPayFlowData2Ds( ds, flowNo, stockNo, counterNo, salesMan, shiftNo, posId,
                operid, vip, listSaleflow, listPayflow );
            return ds;
        }
        #endregion
        #region 获取会员消费累计已超销售金额,并返回会员当前消费累计金额

        /// <summary>
        /// 获取会员消费累计已超销售金额,并返回会员当前消费累计金额
        /// isStore 是否门店超销
        /// </summary>
        public decimal GetVipCurConsumeAcc( DataSet ds, bool isStore, ref bool isOnline ) {
            // Returns 0 when offline or when the server call throws.
            decimal curConsumeAcc = 0;
            if( RetailGlobal.IsConnectonServer ) {
                try {
                    // Only the server path is used. There is no local total.
                    curConsumeAcc = RetailGlobal.ServerBll.GetVipCurConsumeAcc( ds, isStore );
                    // On success the DataSet passed in is disposed here, so callers must not use
                    // it after this call. When offline it is left as it is.
                    if( ds != null ) ds.Dispose();
                    isOnline = true;
                }
                catch( Exception ) {
                }
            }
            else {
                isOnline = false;
            }
            return curConsumeAcc;
        }
        #endregion
        #region 图片
        /// <summary>
        /// 获取支付方式图片
        /// </summary>
        private System.Drawing.Image GetInitPayPicBoxImg( string imgFlag ) {
            System.Drawing.Image img = null;
            // Like GetPicBoxImg, but each keypad key has its own image. "csc" and "velrevia" share
            // a stored-value card image, the thirteen codes from "hkd" to "kzp" share the default
            // payment image, and unknown codes give null.
            switch( imgFlag.Trim() ) {
                case ".": img = Properties.Resources.PDown__; break;
                case "0": img = Properties.Resources.PDown_0; break;
                case "00": img = Properties.Resources.PDown_00; break;
                case "1": img = Properties.Resources.PDown_1; break;
                case "2": img = Properties.Resources.PDown_2; break;
                case "3": img = Properties.Resources.PDown_3; break;
                case "4": img = Properties.Resources.PDown_4; break;
                case "5": img = Properties.Resources.PDown_5; break;
                case "6": img = Properties.Resources.PDown_6; break;
                case "7": img = Properties.Resources.PDown_7; break;
                case "8": img = Properties.Resources.PDown_8; break;
                case "9": img = Properties.Resources.PDown_9; break;
                case "{backspace}": img = Properties.Resources.PDown_退格; break;
                case "reset": img = Properties.Resources.PDown_重输; break;
                case "enter": img = Properties.Resources.PDown_现金; break;
                case "pes": img = Properties.Resources.PDown_退出; break;
                case "aca": img = Properties.Resources.PDown_取消; break;
                case "ads": img = Properties.Resources.PDown_折扣; break;
                case "apr": img = Properties.Resources.PDown_议价; break;
                case "zfb": img = Properties.Resources.支付宝新; break;
                case "zfb2": img = Properties.Resources.支付宝_不可用; break;
                case "wxf": img = Properties.Resources.微信新; break;
                case "wxf2": img = Properties.Resources.微信_不可用; break;
                case "csc":
                case "velrevia": img = Properties.Resources.储蓄卡Img; break;
                case "cdt": img = Properties.Resources.银行卡新; break;
                case "spay": img = Properties.Resources.扫码付新; break;
                case "spay2": img = Properties.Resources.扫码付_不可用; break;
                case "gwq": img = Properties.Resources.购物券新; break;
                case "hkd":
                case "jd":
                case "bd":
                case "chg":
                case "dz":
                case "el":
                case "lep":
                case "mt":
                case "usd":
                case "cek":
                case "vip":
                case "gzh":
                case "kzp":
                    img = Properties.Resources.SysDefPay; break;
                default:
                    img = null; break;
            }
            return img;
        }
        #endregion
        #region  自动充值
        /// <summary>
        /// 显示小额储值
        /// </summary>
        private void ShowSmallReserve() {
            try {
                // The plan setting, remaining amount, current card and branch are sent to the
                // server. On a match, the server fills saveAmt and sendAmt and returns a plan
                // number.
                bool plansetStore = RetailGlobal.PosVipsavePlan;
                // pl_lbRemainAmt_val must convert to a decimal, or the exception is logged and no
                // offer is shown.
                decimal orgAmt = Convert.ToDecimal( pl_lbRemainAmt_val );
                decimal saveAmt = 0;
                decimal sendAmt = 0;
                string planNo = RetailGlobal.ServerBll.GetBsetSmallReserve( orgAmt, _frmMain.VipInfo.card_id, _frmMain.VipInfo.card_type, RetailGlobal.BranchNo, plansetStore, ref saveAmt, ref sendAmt );
                // An empty plan number means no plan applies, and the button stays hidden.
                if( !string.IsNullOrEmpty( planNo ) ) {
                    // The top-up is rounded to whole units and the bonus to one decimal, with
                    // halves rounded away from zero. For example, 12.5 becomes 13 and 3.25 becomes
                    // 3.3.
                    _saveAmt = Math.Round( saveAmt , 0 , MidpointRounding.AwayFromZero );
                    _sendAmt = Math.Round( sendAmt , 1 , MidpointRounding.AwayFromZero );
                    _planNo = planNo.Trim();
                    btnSmallReserve.Visible = true;
                    btnSmallReserve.TopLeftText = "充" + _saveAmt + "¥";
                    btnSmallReserve.BottomRightText = "赠" + _sendAmt + "¥";
                    btnSmallReserve.BaseColor = _frmMain._bColor;
                    btnSmallReserve.BorderColor = _frmMain._bColor;
                    btnSmallReserve.TopLeftTxtColor = Color.White;
                    btnSmallReserve.BottomRightTxtColor = Color.White;
                    // The payment input box is moved to start 6 pixels right of the button and
                    // shrunk by the button width plus 6, so that its right edge stays where it
                    // was.
                    txtPayInput.Left = btnSmallReserve.Right + 6;
                    txtPayInput.Width = txtPayInput.Width - btnSmallReserve.Width - 6;
                }
            }
            catch( Exception ex ) {
                Gfunc.WriteErrorLog( string.Format( "{0}:{1}", ex.Message, ex.StackTrace ) );
            }
        }
        /// <summary>
        /// 小额储值
        /// </summary>
        private void btnSmallReserve_Click( object sender , EventArgs e ) {
            try {
                string cardid = string.Empty;
                // A member without a card id is first issued a card in a dialog. An empty CardId
                // from that dialog means the issue was cancelled, and the top-up stops.
                if( string.IsNullOrEmpty( _frmMain.VipInfo.card_id ) ) {
                    //弹出发卡界面
                    var vipCard = new FrmMakeVipCard( true );
                    vipCard.ShowDialog();
                    string rtnStr = vipCard.CardId;
                    if( string.IsNullOrEmpty( rtnStr ) ) {
                        MessageBox.Show( "取消发卡！" , RetailGlobal.AppTitle );
                        return;
                    }
                    cardid = rtnStr;
                }
                else {
                    cardid = _frmMain.VipInfo.card_id;
                }
                //储值卡充值
                var savRecharge = new FrmSavCardAdd( cardid , _saveAmt , _sendAmt );
                var rst = savRecharge.ShowDialog();
                if( rst == DialogResult.OK ) {
                    // After a successful recharge, the card is reloaded only when the server
                    // answers and the card id is not blank.
                    if( RetailGlobal.ServerBll.TestConnection() && !SIString.TryStr( cardid ).Trim().Equals( "" ) ) {
                        var vipInfo = CommonMethod.GetVipInfo( cardid , 2 , "" );
                        // Payment continues only if the card info was found and there is still an
                        // amount to pay.
                        if( vipInfo != null && _frmMain.BalanceAllPayAmt > 0 ) {
                            // The current member is replaced only when card_status equals '0' and
                            // use_num is positive, but FunKeyCSC runs in either case.
                            if( vipInfo.card_status.Equals( '0' ) && vipInfo.use_num > 0 ) {
                                _frmMain._vipInfo = vipInfo;
                            }
                            FunKeyCSC();
                        }
                    }
                }
                else {
                    // Any result other than OK, including the cashier cancelling, is reported as a
                    // failed recharge.
                    MessageBox.Show( "储值卡充值失败！" , RetailGlobal.AppTitle );
                    return;
                }
            }
            catch( Exception ex ) {
                Gfunc.WriteErrorLog( string.Format( "{0}:{1}" , ex.Message , ex.StackTrace ) );
                MessageBox.Show( string.Format( "小额储值失败：{0}，请联系管理员！" , ex.Message ) , RetailGlobal.AppTitle );
            }
        }
        #endregion
        #region 支付金额显示器控制
        private void pl_lbRemainAmt_Paint( object sender, PaintEventArgs e ) {
            // A line width of zero or less skips the background lines, and only the amount text is
            // drawn.
            int ControlLineWidth = SIString.TryInt( RetailGlobal.ControlLine , 1 );
            if( ControlLineWidth > 0 ) {
                #region 杂点部分
                string rgb = string.Empty;
                // The colour setting is read in the form "RGB(r,g,b)". For example, "RGB(255,0,0)"
                // becomes "255,0,0" and gives red. With fewer than three parts, the label's fore
                // colour is used. A part that is not a number throws.
                rgb = RetailGlobal.ControlLineRGB.Replace( "RGB" , "" ).Replace( "(" , "" ).Replace( ")" , "" );

                Color ControlLinecolor = pl_lbRemainAmt.ForeColor;
                if( rgb != "" ) {
                    string[] str1 = rgb.Split( new char[] { ',' } );
                    if( str1.Length >= 3 ) {
                        ControlLinecolor = Color.FromArgb( Convert.ToInt32( str1[ 0 ] ) , Convert.ToInt32( str1[ 1 ] ) , Convert.ToInt32( str1[ 2 ] ) );
                    }
                }
                System.Drawing.Pen pen = new System.Drawing.Pen( ControlLinecolor , ControlLineWidth );
                try {
                    for( int i = 1; i <= 70; i++ ) {
                        pen.DashStyle = DashStyle.Solid;
                        e.Graphics.DrawLine(
                           pen ,
                                new System.Drawing.Point( Convert.ToInt32( RetailGlobal.ControlLineSpacing ) * i , e.ClipRectangle.Height ) ,
                                new System.Drawing.Point( 0 , e.ClipRectangle.Height - Convert.ToInt32( RetailGlobal.ControlLineSpacing ) * i - Math.Abs( Convert.ToInt32( RetailGlobal.ControlLineAngle ) - 45 ) * i )
                        );
                    }
                }
                finally {
                    if( pen != null )
                        pen.Dispose();
                }
                #endregion
            }
            string strValue = pl_lbRemainAmt_val.ToString();
            // posit > 0 means there is a digit before the point. A value without a point, or one
            // starting with it, is drawn whole at the top-left by the else branch.
            int posit = strValue.IndexOf( '.' );
            if( posit > 0 ) {
                string fontvalue = strValue.Substring( 0 , posit );
                // The separator is drawn as "." or as a space, depending on _blAmtHavePoint.
                // Either way it is measured as part of the integer text.
                if( _frmMain._blAmtHavePoint )
                    fontvalue += ".";
                else
                    fontvalue += " ";
                string fontvalue1 = strValue.Substring( posit + 1 );

                //得到字体的宽度
                float valuewidthway1 = e.Graphics.MeasureString( fontvalue , pl_lbRemainAmt.Font ).Width;
                System.Drawing.SizeF size = e.Graphics.MeasureString( fontvalue , pl_lbRemainAmt.Font );
                float valueHightway1 = size.Height;
                float valueHightway2 = e.Graphics.MeasureString( fontvalue1 , pl_lbRemainAmt.Font ).Width;
                // The pair is centred horizontally. valueHightway2 holds the width of the decimal
                // digits, and a negative offset (text wider than the label) is clamped to 0. For
                // example, "12.50" is split into "12." and "50".
                float point = ( pl_lbRemainAmt.Width - valuewidthway1 - valueHightway2 ) / 2;
                if( point < 0 ) point = 0;

                System.Drawing.Font Font = new System.Drawing.Font( "Arial" , 17.0F , FontStyle.Bold );
                System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush( pl_lbRemainAmt.ForeColor );
                try {
                    e.Graphics.DrawString( fontvalue , pl_lbRemainAmt.Font , sb , point , 0 );
                    // The decimals are drawn in a fixed 17pt bold Arial font, pulled 7 pixels left
                    // into the integer text and placed relative to half of the integer's line
                    // height.
                    e.Graphics.DrawString( fontvalue1 , Font , sb , point + valuewidthway1 - 7 , valueHightway1 / 2 - 12 );
                }
                finally {
                    if( sb != null )
                        sb.Dispose();
                }
            }
            else {
                System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush( pl_lbRemainAmt.ForeColor );
                try {
                    e.Graphics.DrawString( pl_lbRemainAmt_val.ToString() , pl_lbRemainAmt.Font , sb , 0 , 0 );
                }
                finally {
                    if( sb != null )
                        sb.Dispose();
                }
            }
        }
        #endregion
        #region 银联
        private void pic_cdt_Click( object sender, EventArgs e ) {
            // Each click flips blPicCdtSel and shows the selected or unselected bank card image to
            // match.
            if( blPicCdtSel ) {
                pic_cdt.BackgroundImage = Resources.newpay_unionpay;
                blPicCdtSel = false;
                return;
            }
            else {
                pic_cdt.BackgroundImage = Resources.newpay_unionpay_select;
                blPicCdtSel = true;
                return;
            }
        }
        #endregion

        #region 是否关闭窗口去现金  是：不能关闭 否：可以关闭
        /// <summary>
        /// 是否关闭窗口去现金  是：不能关闭 否：可以关闭
        /// </summary>
        private bool IsCLoseStandardPayQWindow( string key ) {
            // A true result means the payment window must stay open rather than close for cash.
            // Keys are compared case-sensitively, and unknown keys give false.
            bool IsCloseStandWindow = false;
            switch( key ) {
                case "HBP"://客户别不能关闭窗口去给现金
                    // HBP and DBQ read a system parameter each time the method is called, and only
                    // the value "1" counts as on.
                    IsCloseStandWindow = RetailGlobal.Bll.GetSysParm( "hbp_pay" ) == "1";
                    break;
                case "LDF":
                case "LDC"://会员客户不能关闭窗口去给现金
                    IsCloseStandWindow = RetailGlobal.IsGaltevo_vip;
                    break;
                case "DBQ":
                    IsCloseStandWindow = RetailGlobal.Bll.GetSysParm( "store_play" ) == "1";
                    break;
                case "GARVEDEX":
                    IsCloseStandWindow = RetailGlobal.GARVEDEXVipOpen;
                    break;
                default:
                    IsCloseStandWindow = false;
                    break;
            }
            return IsCloseStandWindow;
        }
        /// <summary>
        /// 可回答窗口
        /// </summary>
        private bool GetCustPayProc( string curFlowNo ) {

            return true;
        }
        #endregion
        #region 储值卡使用的不相同账户对应的卡
        /// <summary>
        /// 储值卡使用的不相同账户对应的卡
        /// </summary>
        bool CheckSavUseOtherAccount( FrmPaySavCard savPay , string payCardNo , decimal remainMoney ) {
            // When no card swipe was done in the stored-value dialog, there is nothing to compare
            // and the check passes.
            bool rst = savPay.OpenSkCard;
            if( rst ) {
                string tmpVipcardid = savPay.SkCardId.Trim();
                // The swiped card id and the card id used at checkout are compared after trimming.
                // A mismatch shows a message, is logged, and makes the method return false so the
                // trade stops.
                if( tmpVipcardid != payCardNo.Trim() ) {
                    MessageBox.Show( string.Format( "储值卡结算进行刷卡操作，刷卡读取的card_id:{0}和结账时的card_id:{1}不符合，请重新刷卡！" , tmpVipcardid , payCardNo.Trim() ) , RetailGlobal.AppTitle );

                    var vipInfo = savPay.DbCardInfo;
                    Gfunc.WriteErrorLog( string.Format( "储值卡结算进行刷卡操作,刷卡读取的card_id:{0}和结账时的card_id:{1}不符合，停止交易." , tmpVipcardid , payCardNo.Trim() ) );
                    if( vipInfo == null ) {
                        Gfunc.WriteErrorLog( string.Format( "会员刷卡后的会员信息为空." ) );
                    }
                    else {
                        string old_amt = vipInfo.residual_amt;
                        string vip_name = vipInfo.vip_name;
                        string social_id = vipInfo.social_id;
                        string card_id = vipInfo.card_id;        //会员卡id,就是ASVIP
                        string cardno = vipInfo.card_flowno;     //会员卡编号就是实际印的卡号
                        decimal acc_num = vipInfo.now_acc_num;   //会员积分
                        // remainMoney is logged as the balance after settlement, next to the
                        // balance the card had before it.
                        Gfunc.WriteErrorLog( string.Format( "会员刷卡后的会员信息为.会员卡id为{0},卡号为{1},储值卡名称{2},结算前的储值卡余额{3},其结算后的金额为{4},当前积分为{5}" , card_id , cardno , vip_name , old_amt , remainMoney , acc_num ) );
                    }
                    return false;
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Frees the designer's components container, if one was created, before the base class
        /// disposes the form.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
