using System;
using System.Collections.Concurrent;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using Newtonsoft.Json;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 界面事件
        /// <summary>
        /// 定时器：无操作锁屏、检测网络、查询平台消息、消息闪烁、时钟
        /// </summary>
        private void timerIdle_Tick(object sender, EventArgs e)
        {
            try
            {
                _intIdle++;
                _testNetIdle++;
                _checkNetIdle++;
                if (_intIdle > RetailGlobal.ScreenTime && RetailGlobal.ScreenTime > 0)
                {
                    timerIdle.Enabled = false;
                    if (!_autoPos)
                    {
                        FrmLoginLock fll = new FrmLoginLock();
                        fll.LoginParm = "SCREEN";
                        fll.TopMost = true;
                        _needSpecial = false;
                        fll.ShowDialog();
                    }
                    _intIdle = 0;
                    timerIdle.Enabled = true;
                }
                if (_checkNetIdle > RetailGlobal.CheckNetTime * 60 && RetailGlobal.CheckNetTime > 0)
                {
                    BeginInvoke(new MethodInvoker(SetConectStatus));
                }
                if (_testNetIdle > _testNetWorkTime && _testNetWorkTime > 0)
                {
                    if (RetailGlobal.IsGetMsgByThread)
                        new Thread(getMsg).Start();
                    else
                        BeginInvoke(new MethodInvoker(getMsg));
                }
                if (lbMsgInfo.Text.Length > 0 && lbMsgInfo.Visible)
                {
                    lbMsgInfo.ForeColor = lbMsgInfo.ForeColor == Color.Red ? Color.Yellow : Color.Red;
                }
                lbTime.Text = RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
            }
        }

        /// <summary>
        /// 外卖单：取新订单数与未处理数("新,总")显示到消息栏
        /// </summary>
        private void timer_CHOrder_Tick(object sender, EventArgs e)
        {
            if (!RetailGlobal.IsConnectonServer)
                return;
            try
            {
                string[] orderCount = RetailGlobal.ServerBll.CheckNewChOrderNew(RetailGlobal.BranchNo).Split(',');
                ChOrderCount = Convert.ToInt32(orderCount[0]);
                _ChOrderCount_total = Convert.ToInt32(orderCount[1]);
            }
            catch
            {
                ChOrderCount = 0;
                _ChOrderCount_total = 0;
            }
            if (ChOrderCount > 0)
            {
                string str = string.Format("新消息[F10]:外卖单:新订单[{0}],未处理[{1}]", ChOrderCount, _ChOrderCount_total);
                lbMsgInfo.Text = str.Length > 20 ? str.Substring(0, 20) + "..." : str;
            }
        }

        /// <summary>
        /// 微订单自动打印：不在打小票时取队首，最多试三次，打成后出队
        /// </summary>
        private void timer_AutoPrint_Tick(object sender, EventArgs e)
        {
            if (!RetailGlobal.WddAutoDeal)
                return;
            if (autoPrintQueue == null)
                autoPrintQueue = new ConcurrentQueue<eShop5POS.MODEL.AutoPrint>();
            eShop5POS.MODEL.AutoPrint printModel;
            if (!SystemRestTime.IsFree() || !autoPrintQueue.TryPeek(out printModel))
                return;
            for (int i = 0; i < 3; i++)
            {
                if (AutoPrintBill(printModel))
                {
                    for (int tryCount = 0; tryCount < 4 && !autoPrintQueue.TryDequeue(out printModel); tryCount++)
                    {
                    }
                    break;
                }
            }
        }

        private bool AutoPrintBill(eShop5POS.MODEL.AutoPrint printModel)
        {
            // 已结单或已打印的微订单不再打印
            if (RetailGlobal.IsConnectonServer && !RetailGlobal.ServerBll.CheckWOrderAllowPrinted(printModel.sheet_no))
            {
                RetailGlobal.Bll.WriteInfoLog(string.Format("微订单：{0} 已经处理或者打印，不再进行自动打印机", printModel.sheet_no));
                return true;
            }
            try
            {
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader(string.Empty, false);
                Gfunc.PrintVipDecAtOnce(printModel.Header, printModel.Detail);
                Gfunc.SendToPrint(false);
                RetailGlobal.PosPrinter.ClosePrinter();
                return true;
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(ex.Message);
                return false;
            }
        }

        private void lbMsgInfo_Click(object sender, EventArgs e)
        {
            GetMsgHandler();
        }

        /// <summary>
        /// 打开消息：调价/推广、外卖单、系统消息、微订单，或消息选择
        /// </summary>
        public void GetMsgHandler()
        {
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            _needSpecial = false;
            DateTime today = DateTime.Today;
            if (Price || PromotionProject)
            {
                new FrmUpdatePrice(true, false).ShowDialog();
            }
            else if (lbMsgInfo.Text.Contains("外卖单"))
            {
                FunKeyCH(today, DateTime.Now);
            }
            else if (MsgOrWorderOrPrice == 0 || (MsgOrWorderOrPrice == 1 && MsgCount > 0))
            {
                new FrmSysMsg().ShowDialog();
            }
            else if (MsgOrWorderOrPrice == 1)
            {
                if (_WorderCount_total > 0)
                    FunKeyWRD(today, DateTime.Now);
                else if (_ChOrderCount_total > 0)
                    FunKeyCH(today, DateTime.Now);
            }
            else
            {
                new FrmMsgSelect(this).ShowDialog();
            }
            if (MsgOrWorderOrPrice >= 1)
            {
                getMsg();
            }
        }

        /// <summary>
        /// 其它功能列表选中一项，按该功能名执行
        /// </summary>
        private void lbxFunc_SelectedValueChanged(object sender, EventArgs e)
        {
            if (lbxFunc.SelectedItem == null)
                return;
            using (ButtonForPos fun = new ButtonForPos())
            {
                fun.Tag = lbxFunc.SelectedItem.ToString();
                ListFunc_Click(fun, e);
            }
        }

        /// <summary>
        /// 标签切成小圆角
        /// </summary>
        private void lbWddNumFunc_Paint(object sender, PaintEventArgs e)
        {
            Label myLabel = sender as Label;
            if (myLabel == null || !myLabel.Visible)
                return;
            float w = myLabel.Width;
            float h = myLabel.Height;
            GraphicsPath gp = new GraphicsPath();
            gp.AddLines(new[]
            {
                new PointF(1, 0), new PointF(w - 1, 0), new PointF(w, 1), new PointF(w, h - 1),
                new PointF(w - 1, h), new PointF(1, h), new PointF(0, h - 1), new PointF(0, 1)
            });
            myLabel.Region = new Region(gp);
        }

        private void plItemPredict_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(228, 228, 228)))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, plItemPredict.Width - 1, plItemPredict.Height - 1);
            }
        }

        /// <summary>
        /// 选中的行变了才刷新搭配商品
        /// </summary>
        private void GvSaleFlow_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= bindingSaleFlow.Count || _currentrow == e.RowIndex)
                return;
            t_rm_saleflow dr = bindingSaleFlow[e.RowIndex] as t_rm_saleflow;
            if (dr == null)
                return;
            GetMatchItemInfo(dr);
            _currentrow = e.RowIndex;
        }

        private void FrmMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (RetailGlobal.IsUseKLDScanner && !RetailGlobal.FunKeys.ContainsKey(e.KeyChar.ToString()) && e.KeyChar >= ' ')
            {
                SetCursorText();
            }
        }

        private void FrmMain_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && !GvSaleFlow.Focused && RetailGlobal.IsDoubleModule)
            {
                SendSellDataToViceOrEndSell();
            }
        }

        /// <summary>
        /// 商品/会员信息页切换
        /// </summary>
        private void btnMessage_Click(object sender, EventArgs e)
        {
            ButtonForPos btn = sender as ButtonForPos;
            DisplayMsg(btn == null || btn.Name.Equals("btnItem") ? "ITEM" : "VIP", false);
        }

        /// <summary>
        /// 当前商品的促销活动：显示在促销栏，开语音时播报
        /// </summary>
        public void itemMessage()
        {
            if (!RetailGlobal.UseTTS && !RetailGlobal.IsSaleitemMsg)
                return;
            t_rm_saleflow current = _listSaleFlow == null || _listSaleFlow.Count == 0 ? null : bindingSaleFlow.Current as t_rm_saleflow;
            if (current == null)
            {
                if (RetailGlobal.IsSaleitemMsg)
                    lblcxmgess.Text = "";
                return;
            }
            string levelcode = _vipSaleState ? VipInfo.card_type : string.Empty;
            if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
            {
                levelcode = MemberKeZhi.levelCode;
            }
            // 按会员等级缓存促销方案
            if (listMasterMage == null || oldcardType != levelcode.Trim())
            {
                listMasterMage = RetailGlobal.Bll.GetPromoteMasterMage(RetailGlobal.BranchNo, levelcode.Trim());
                oldcardType = levelcode.Trim();
            }
            string planName = string.Empty;
            string message = SaleFormRules.GetItemMessage(listMasterMage, current, ref planName);
            if (string.IsNullOrEmpty(message))
                return;
            if (RetailGlobal.IsSaleitemMsg)
                lblcxmgess.Text = planName + message;
            if (RetailGlobal.UseTTS)
                PlaySounds(message, RetailGlobal.TTSSpeed);
        }

        /// <summary>
        /// 语音播报
        /// </summary>
        public static void PlaySounds(string soundsText, int speed)
        {
            FrmMainNew.PlaySounds(soundsText, speed);
        }
        #endregion

        #region 环境检查
        private bool _showWarnForm;
        private bool _isPluginOffline;

        /// <summary>
        /// 读环境检查的提示时间、提示信息、插件离线与是否显示提示；读不到时用默认值
        /// </summary>
        private void GetResultField()
        {
            int time = 200;
            bool warnform = true;
            bool isPluginOffline = false;
            string warnMsg = "系统异常!";
            try
            {
                FieldInfo[] fields = SIEnvironment.Instance.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (var f in fields.Where(t => t.GetCustomAttributesData().Any(a => typeof(JsonIgnoreAttribute).IsAssignableFrom(a.Constructor.DeclaringType))))
                {
                    if (f.FieldType == typeof(int))
                        time = (int)f.GetValue(SIEnvironment.Instance);
                    else if (f.FieldType == typeof(string))
                        warnMsg = (string)f.GetValue(SIEnvironment.Instance);
                    else if (f.FieldType == typeof(bool))
                        isPluginOffline = (bool)f.GetValue(SIEnvironment.Instance);
                }
                foreach (var f in fields.Where(t => t.GetCustomAttributesData().Any(a => typeof(EvnInfoHelperAttribute).IsAssignableFrom(a.Constructor.DeclaringType))))
                {
                    if (f.FieldType == typeof(bool))
                        warnform = (bool)f.GetValue(SIEnvironment.Instance);
                }
            }
            catch { }
            _showWarnTime = time;
            _showWarnForm = warnform;
            _showWarnMsg = warnMsg;
            _isPluginOffline = isPluginOffline;
        }

        /// <summary>
        /// 执行环境检查(EvnInfoHelper 标记的方法)
        /// </summary>
        private void CheckResult()
        {
            MethodInfo[] mi = SIEnvironment.Instance.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo check = mi.Where(t => t.GetCustomAttributesData().Any(a => typeof(EvnInfoHelperAttribute).IsAssignableFrom(a.Constructor.DeclaringType)))
                .FirstOrDefault(t => t.ReturnType == typeof(void));
            check.Invoke(SIEnvironment.Instance, null);
        }

        /// <summary>
        /// 环境检查的提示，倒计时后自动关闭
        /// </summary>
        private void SpecialInfoShow()
        {
            plinfo_lbmes.Text = _showWarnMsg;
            plinfo.Location = new Point((Screen.PrimaryScreen.Bounds.Width - 300) / 2, (Screen.PrimaryScreen.Bounds.Height - 120) / 2);
            plinfo.Visible = true;
            plinfo.BringToFront();
            for (int s = _showWarnTime; s > 0; s--)
            {
                plinfo_lbdown.Text = s.ToString() + "秒后提示自动关闭";
                Application.DoEvents();
                Thread.Sleep(1000);
            }
            plinfo.Visible = false;
        }
        #endregion

        #region 其它
        public void SetScreenForLastSheet()
        {
            lbLastSheetText.Text = string.IsNullOrEmpty(_lastSheetInfo.sheet_no) ? "暂无数据" : _lastSheetInfo.sheet_no;
            lbLastAmtText.Text = _lastSheetInfo.amt.ToString(RetailGlobal.PosSaleAmtPoint);
            lbLastChgText.Text = _lastSheetInfo.chgAmt.ToString(RetailGlobal.PosSaleAmtPoint);
        }

        /// <summary>
        /// 打开钱箱：非结算时要开钱箱权限
        /// </summary>
        public void OpenCashbox(bool isTotStatus = false)
        {
            string usrId = RetailGlobal.CashierNo;
            if (!isTotStatus && !Gfunc.PosCheckGrant(ref usrId, PosGrant.OpenDraw, ref _msgString))
            {
                ShowMessage(_msgString);
                return;
            }
            Gfunc.OpenCash();
        }

        /// <summary>
        /// 计价秤清零
        /// </summary>
        public void BalanceQL()
        {
            if (RetailGlobal.IsUseScaleAPI)
            {
                RetailGlobal.EvmetorBalanceFactory.SetZero();
                ShowMessage("清零成功!");
                return;
            }
            int result;
            if (BalanceFatory.Balance == BalanceType.DIGI5800)
            {
                decimal wgt = 0;
                string wgts = string.Empty;
                BalanceFatory.GetData(BalanceType.DIGI5800, ref wgt, ref wgts);
                result = BalanceFatory.SetWieght(BalanceType.DIGI5800) ? 240 : 0;
            }
            else if (BalanceFatory.Balance == BalanceType.TLDISMART)
            {
                result = TLDISMART.send_zero_stdcall();
            }
            else
            {
                ShowMessage("当前计价秤不支持清零功能!");
                return;
            }
            ShowMessage(result == 240 ? "清零成功!" : result + " 清零失败!");
        }

        /// <summary>
        /// 计价秤去皮
        /// </summary>
        public void BalanceQp()
        {
            if (RetailGlobal.IsUseScaleAPI)
            {
                RetailGlobal.EvmetorBalanceFactory.SetTare();
                ShowMessage("去皮成功!");
                return;
            }
            if (BalanceFatory.Balance != BalanceType.TLDISMART && BalanceFatory.Balance != BalanceType.DIGI5800)
            {
                ShowMessage("当前计价秤不支持去皮功能!");
                return;
            }
            int result = BalanceFatory.Balance == BalanceType.TLDISMART ? TLDISMART.clear_tare_stdcall(new System.Text.StringBuilder(20)) : 0;
            ShowMessage(result == 240 ? "清皮成功! " : result + " 清皮失败!");
        }

        /// <summary>
        /// 调价单("0")/调货单("1")：启动调价客户端
        /// </summary>
        public void GoToChangeSalePrice(string PXOrDY)
        {
            if (RetailGlobal.Bll.GetSysParm("ChangeSalePrice") != "1" && RetailGlobal.Bll.GetSysParm("TakeGoods") != "1")
                return;
            bool createdNew;
            using (Mutex singleton = new Mutex(true, "EVMETOR.FOOD.Client", out createdNew))
            {
            }
            if (!createdNew)
            {
                _needSpecial = false;
                MessageBox.Show("程序已开启，进程为SISS.FOOD.Client！", RetailGlobal.AppTitle);
                return;
            }
            string[] args =
            {
                RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.Bll.GetSysParm("ChangeSalePriceSN"), RetailGlobal.Bll.GetSysParm("ChangeSalePriceSP"),
                RetailGlobal.Bll.GetSysParm("ChangeSalePriceDBU"), RetailGlobal.Bll.GetSysParm("ChangeSalePriceDBP"), RetailGlobal.Bll.GetSysParm("ChangeSalePriceDBN"), PXOrDY
            };
            System.Diagnostics.Process.Start(Application.StartupPath + @"\ChangesalePrice\EVMETOR.FOOD.Client.exe", string.Join(",", args));
        }
        #endregion
    }
}
