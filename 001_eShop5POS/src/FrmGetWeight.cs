/*
 * Shows one sale line on a borderless dialog and polls a connected scale on a timer, displaying
 * the net weight, a stability lamp and the line total, and returns the accepted weight as text in
 * ItemWeight. Each tick reads the weight either through the generic scale API (GetPCScaleAPI) or
 * through the BalanceFatory driver, then hands the number to DisplayWeight, which updates the
 * labels, ItemWeight and the stable flag _WD. The lamp panels repaint from the string flags _WD,
 * _LW and _PZ. OK closes only on a parseable, stable, non-negative weight, and Cancel empties
 * ItemWeight. F1–F5 and the buttons send zero and tare commands to whichever scale backend is
 * configured.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Balance;

namespace eShop5POS
{
    public partial class FrmGetWeight : FrmBase
    {
        private int _equalTime;
        /// <summary>
        /// Previous raw reading. DisplayWeight compares each new reading with it to decide
        /// stability, then overwrites it.
        /// </summary>
        private decimal _curWeight;
        /// <summary>
        /// Last reading written to the log, so that a log line is written only when the weight
        /// changes.
        /// </summary>
        private decimal _lastnum;

        //是否已稳定重量
        public string _WD = "1";
        /// <summary>
        /// Zero and tare lamp flags, "1" meaning lit. Only GetPCScaleAPI sets them, so they stay
        /// "0" when the driver path is used.
        /// </summary>
        public string _LW = "0";
        public string _PZ = "0";
        /// <summary>
        /// Formatted by GetPCScaleAPI to three decimals or replaced by under/overload text.
        /// DisplayWeight also overwrites net with the value it shows.
        /// </summary>
        public string tare = "0.000";
        public string net = "0.000";
        //容差值
        private decimal _allowValue = 0.002M;

        /// <summary>
        /// Result read after the dialog closes. It holds the shown weight as text, the
        /// under/overload text after such a reading, or "" after Cancel.
        /// </summary>
        public string ItemWeight = "";

        /// <summary>
        /// Sale line whose item_name and sale_price are displayed and used for the amount.
        /// </summary>
        EVMETOR.MODEL.t_rm_saleflow _salelfow;

        /// <summary>
        /// Turning off the cross-thread check lets scale callbacks touch controls without Invoke.
        /// </summary>
        public FrmGetWeight(EVMETOR.MODEL.t_rm_saleflow salelfow)
        {
            //线程访问控件
            Control.CheckForIllegalCrossThreadCalls = false;

            InitializeComponent();

            _salelfow = salelfow;

            //显示称重头信息
            this.timerIsmart.Interval = Commen.BalanceFatory.Fresh_Time;
            this.timerIsmart.Enabled = true;
        }

        private void FrmGetWeight_Load(object sender, EventArgs e)
        {
            // Price is shown with two decimals, e.g. 12.5 gives "12.50".
            lbItemName.Text = _salelfow.item_name;
            lbPrice.Text = _salelfow.sale_price.ToString("##0.00");
        }

        /// <summary>
        /// Invoke needs a window handle, so readings that arrive before the handle exists, or after
        /// it is gone, are dropped. DisplayWeight then runs on the UI thread.
        /// </summary>
        private void BalanceFatory_OnWgtChange(decimal wgt)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new dlgGetWgt(this.DisplayWeight), new object[] { wgt });
            }
        }
        /// <summary>
        /// Marshals a scale error onto the UI thread in the same way and drops it while no handle
        /// exists.
        /// </summary>
        private void BalanceFatory_OnError(string msg)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new dlgGetWgtErr(DisplayError), new object[] { msg });
            }
        }

        public delegate void dlgGetWgt(decimal wgt);
        /// <summary>
        /// Turns one raw reading into the shown net weight, the amount, ItemWeight and the
        /// stability flag.
        /// </summary>
        public void DisplayWeight(decimal weight)
        {
            try
            {
                if (weight != _lastnum)
                {
                    RetailGlobal.Bll.WriteOtherLog(string.Format("称重变化：{0}   上次记录：{1}",weight.ToString(),_lastnum));
                    _lastnum = weight;
                }

                decimal net = 0;
                string wd = "0";
                net = weight;
                decimal diff=_allowValue;
                // A reading counts as stable when it lies within ±_allowValue of the previous one.
                // For example, with a previous reading of 1.250 and a tolerance of 0.002, 1.251 is
                // stable and 1.255 is not.
                if (_curWeight == net || (net <= _curWeight + diff && net >= _curWeight - diff))
                {
                    wd = "1";//稳定
                    
                }
                else
                {
                    wd = "0";
                }
                // The raw value is stored before any doubling, so stability is always judged on
                // unscaled readings.
                _curWeight = net;

                if (RetailGlobal.IsQtyMultiply)
                {
                    // With quantity doubling on, a raw 0.250 is shown as 0.500. A price of 12.00
                    // then gives an amount of "6.000".
                    net *= 2;
                }
                this.net = net.ToString();
                //商品金额
                lbAmt.Text = (net * _salelfow.sale_price).ToString("##0.000");
                lbNet.Text = this.net;
                ItemWeight = this.net;
                // With the scale API, GetPCScaleAPI has already set _WD from the device's own
                // stable bit, so the tolerance result is used only for the driver path.
                if (!RetailGlobal.IsUseScaleAPI)
                {
                    _WD = wd;
                }
                // Repaints the stability lamp now, so the lamp matches the new _WD.
                this.plWd.Refresh();

                ShowMessage("请确认重量！");
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteOtherLog(string.Format("取重失败：{0} ", ex.ToString()));
                ShowMessage("取重失败:" + ex.Message);
            }
            
        }
        public delegate void dlgGetWgtErr(string msg);
        /// <summary>
        /// The driver's message is not shown; only a fixed failure notice is displayed.
        /// </summary>
        public void DisplayError(string msg)
        {
            ShowMessage("取重失败! #01");
        }

        /// <summary>
        /// Draws an 11-pixel circle inset 7 pixels in the 25-pixel panel. It is red while _WD is
        /// "1" and white otherwise. The zero and tare lamps below follow the same pattern with _LW
        /// and _PZ.
        /// </summary>
        private void plWd_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rc = new Rectangle(7, 7, 11, 11);
            using (Pen p = new Pen(Color.Black))
            {
                SolidBrush bh = null;

                if (this._WD == "1")
                {
                    bh = new SolidBrush(Color.Red);
                }
                else
                {
                    bh = new SolidBrush(Color.White);
                }

                e.Graphics.FillEllipse(bh, rc);
                e.Graphics.DrawEllipse(p, rc);
            }

        }

        private void plLw_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rc = new Rectangle(7, 7, 11, 11);
            using (Pen p = new Pen(Color.Black))
            {
                SolidBrush bh = null;

                if (this._LW == "1")
                {
                    bh = new SolidBrush(Color.Red);
                }
                else
                {
                    bh = new SolidBrush(Color.White);
                }

                e.Graphics.FillEllipse(bh, rc);
                e.Graphics.DrawEllipse(p, rc);
            }

        }

        private void plPz_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rc = new Rectangle(7, 7, 11, 11);
            using (Pen p = new Pen(Color.Black))
            {
                SolidBrush bh = null;

                if (this._PZ == "1")
                {
                    bh = new SolidBrush(Color.Red);
                }
                else
                {
                    bh = new SolidBrush(Color.White);
                }

                e.Graphics.FillEllipse(bh, rc);
                e.Graphics.DrawEllipse(p, rc);
            }

        }

        /// <summary>
        /// Runs on the UI thread each interval, so it can write labels directly.
        /// </summary>
        private void timer_ismart_Tick(object sender, EventArgs e)
        {
            try
            {
                decimal net = 0;
                if (RetailGlobal.IsUseScaleAPI)
                {
                    object net_obj;
                    int re=0;
                    GetPCScaleAPI(ref re, out net_obj);
                    // GetPCScaleAPI reports -1 for underload and -2 for overload. The tick then
                    // shows that text and leaves ItemWeight non-numeric, so OK refuses it.
                    if (re == -1)
                    {
                        lbNet.Text = "取重欠载";
                        ItemWeight = "取重欠载";
                        ShowMessage("取重欠载！！！");
                        return;
                    }
                    else if (re == -2)
                    {
                        lbNet.Text = "取重过载";
                        ItemWeight = "取重过载";
                        ShowMessage("取重过载！！！");
                        return;
                    }
                    // On a normal reading the value comes back as the "##0.000" text built by
                    // GetPCScaleAPI, which parses back to a decimal.
                    net =decimal.Parse(net_obj.ToString());
                    DisplayWeight(net);
                }
                else
                {
                    string sValue = string.Empty;
                    // GetData fills net when it returns true. When it returns false, sValue tells
                    // underload ("-1") or overload ("-2") apart from any other failure.
                    if (Commen.BalanceFatory.GetData(Commen.BalanceFatory.Balance, ref net, ref sValue))
                    {
                        DisplayWeight(net);
                    }
                    else
                    {
                        if (sValue == "-1")
                        {
                            lbNet.Text = "取重欠载";
                            ItemWeight = "取重欠载";
                            ShowMessage("取重欠载！！！");
                        }
                        else if (sValue == "-2")
                        {
                            lbNet.Text = "取重过载";
                            ItemWeight = "取重过载";
                            ShowMessage("取重过载！！！");
                        }
                        else
                        {
                            ShowMessage("取重失败!");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage("取重失败:" + ex.Message);
            }
        }

        /// <summary>
        /// Checks run in order: numeric weight, then stable, then non-negative. The first check
        /// that fails shows its message and keeps the dialog open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal num = 0;
            if (!decimal.TryParse(ItemWeight, out num))
            {
                ShowMessage("取重失败,重量为零或请等待稳定后重试!");
                return;
            }
            if (_WD != "1")
            {
                ShowMessage("取重失败,重量为零或请等待稳定后重试!");
                return;
            }
            // A net below zero, e.g. "-0.005" after a tare, is refused even when the reading is
            // stable.
            if (num < 0)
            {
                ShowMessage("净重为负数,不允许销售!");
                return;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel is also the form's CancelButton, so Escape comes here too. Clearing
            // ItemWeight marks the dialog as ending without a weight.
            ItemWeight = "";
            Close();
        }

        private void btnQP_Click(object sender, EventArgs e)
        {
            FunKeyAQP();
        }

        private void btnQPP_Click(object sender, EventArgs e)
        {
            FunKeyCLP();
        }

        private void btnQL_Click(object sender, EventArgs e)
        {
            FunKeyCLE();
        }

        /// <summary>
        /// Every status message goes through here with a "提示：" prefix.
        /// </summary>
        private void ShowMessage(string Message)
        {
            lbMessage.Text = "提示：" + Message;
        }

        /// <summary>
        /// Zeroes the scale. The API path logs the returned code and shows success. The driver path
        /// supports only TLDISMART and DIGI5800 and compares the driver result with
        /// PCScaleBalance.Success.
        /// </summary>
        private void FunKeyCLE()
        {
            if (RetailGlobal.IsUseScaleAPI)
            {
                int rlt = RetailGlobal.EvmetorBalanceFactory.SetZero();
                RetailGlobal.Bll.WriteInfoLog(string.Format("通用PC称接口进行清零：" + rlt.ToString()));

                ShowMessage("清零成功!");
                return;
            }

            // Any other configured scale type gets a not-supported message and no command is sent.
            if (Commen.BalanceFatory.Balance != Commen.BalanceType.TLDISMART && Commen.BalanceFatory.Balance != Commen.BalanceType.DIGI5800)
            {
                string s = "当前计价秤不支持清零功能!";
                ShowMessage(s);
                return;
            }

            int result = 0;
            string errorMsg = string.Empty;
            switch (Commen.BalanceFatory.Balance)
            {
                case Commen.BalanceType.DIGI5800:
                    decimal Weight = 0.0M;

                    string sValue = string.Empty;
                    // A weight is read from the DIGI5800 before the zero command is issued.
                    Commen.BalanceFatory.GetData(Commen.BalanceType.DIGI5800, ref Weight, ref sValue);
                    if (RetailGlobal.IsQtyMultiply)
                    {
                        Weight *= 2;
                    }
                    // DIGI5800 is zeroed through its driver's zero command: 240 when the scale takes
                    // it, otherwise 0 and a failure is shown.
                    result = Commen.BalanceFatory.SetWieght(Commen.BalanceType.DIGI5800) ? Commen.PCScaleBalance.Success : 0;
                    RetailGlobal.Bll.WriteInfoLog(string.Format("DIGI5800称接口进行清零：" + result.ToString()));
                    break;
                case Commen.BalanceType.TLDISMART:
                    result = Commen.TLDISMART.send_zero_stdcall();
                    RetailGlobal.Bll.WriteInfoLog(string.Format("TLDISMARTPC称接口进行清零：" + result.ToString()));
                    break;
            }

            if (result != Commen.PCScaleBalance.Success)
            {
                ShowMessage(Convert.ToString(result) + " 清零失败!");
                return;
            }
            else
            {
                ShowMessage("清零成功!");
            }
        }

        /// <summary>
        /// Clears the tare. The API path calls SetTare and logs the code. The driver path accepts
        /// TLDISMART and DIGI5800 but only issues a command for TLDISMART.
        /// </summary>
        private void FunKeyCLP()
        {
            if (RetailGlobal.IsUseScaleAPI)
            {
                int rlt = RetailGlobal.EvmetorBalanceFactory.SetTare();
                RetailGlobal.Bll.WriteInfoLog(string.Format("通用PC称接口进行清皮：" + rlt.ToString()));

                ShowMessage("去皮成功!");
                return;
            }

            if (Commen.BalanceFatory.Balance != Commen.BalanceType.TLDISMART && Commen.BalanceFatory.Balance != Commen.BalanceType.DIGI5800)
            {
                string s = "当前计价秤不支持去皮功能!";
                ShowMessage(s);
                return;
            }

            int result = 0;
            string errorMsg = string.Empty;

            // Buffer with capacity 20 that the TLDISMART call can write the net weight text into.
            StringBuilder netWeight = new StringBuilder(20);
            switch (Commen.BalanceFatory.Balance)
            {
                case Commen.BalanceType.TLDISMART:
                    result = Commen.TLDISMART.clear_tare_stdcall(netWeight);
                    RetailGlobal.Bll.WriteInfoLog(string.Format("TLDISMARTPC称接口进行清皮：" + result.ToString()));
                    break;
            }

            if (result != Commen.PCScaleBalance.Success)
            {
                ShowMessage(Convert.ToString(result) + " 清皮失败!");
                return;
            }
            else
            {
                ShowMessage("清皮成功! ");
            }
        }

        //按键清皮
        private void FunKeyAQP()
        {
        }

        //用秤清皮
        private void FunKeyYQP()
        {

        }

        /// <summary>
        /// Stops polling once the form is closed, so no tick reaches the disposed labels.
        /// </summary>
        private void FrmGetWeight_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerIsmart.Enabled = false;
        }

        private void FrmGetWeight_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// 通用PC称API取重量
        /// </summary>
        /// <param name="rnt">-1欠载 -2过载</param>
        private void GetPCScaleAPI(ref int rnt,out object e)
        {
            // Starts at 0 (normal). It becomes -1 on underload and -2 on overload.
            rnt = 0;
            EVMETORWeightData value = RetailGlobal.EvmetorBalanceFactory.GetWeight();
            if (value != null)
            {
                // On a successful read, the lamp flags come from the device's stable, zero and
                // tare bits, and the weights are formatted with three decimals. Under/overload
                // text then replaces both weights.
                if (value._isSuecess)
                {
                    _WD = value._isWD ? "1" : "0";
                    _LW = value._isLW ? "1" : "0";
                    _PZ = value._isPZ ? "1" : "0";

                    net = value._net.ToString("##0.000");
                    tare = value._trae.ToString("##0.000");
                    if (value._isUnderLoad)
                    {
                        net = "欠载";
                        tare = "欠载";
                        rnt = -1;
                    }
                    else if (value._isOverLoad)
                    {
                        net = "过载";
                        tare = "过载";
                        rnt = -2;
                    }
                }
                else
                {
                    // On a failed read, all lamps are cleared and the weights become "0.000"
                    // unless underload or overload is flagged.
                    if (value._isUnderLoad)
                    {
                        net = "欠载";
                        tare = "欠载";
                        rnt = -1;
                    }
                    else if (value._isOverLoad)
                    {
                        net = "过载";
                        tare = "过载";
                        rnt = -2;
                    }
                    else
                    {
                        net = "0.000";
                        tare = "0.000";
                    }

                    _WD = "0";
                    _LW = "0";
                    _PZ = "0";
                }
            }
            else
            {
                // With no result at all, all flags are cleared and both weights are zero.
                _WD = "0";
                _LW = "0";
                _PZ = "0";
                net = "0.000";
                tare = "0.000";
            }
            // The caller parses this text, so on a normal read it must stay a "##0.000" number.
            e = net;
            bool iscontinue = RetailGlobal.IsContinue;
        }

        private void FrmGetWeight_KeyDown(object sender, KeyEventArgs e)
        {
            // Function keys call the button handlers directly. Those handlers ignore their sender
            // and args, so null is passed.
            switch (e.KeyCode)
            {
                 case Keys.F1:
                    this.btnQL_Click(null, null);
                    break;
                case Keys.F2:
                    this.btnQPP_Click(null, null);
                    break;
                case Keys.F3:
                    this.btnQP_Click(null, null);
                    break;
                case Keys.F4:
                    this.btnCancel_Click(null, null);
                    break;
                case Keys.F5:
                    this.btnOk_Click(null, null);
                    break;
                default:
                    break;
            }
        }

    }
}
