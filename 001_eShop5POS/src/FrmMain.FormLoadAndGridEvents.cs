/*
 * Builds the cashier main form's sale-line grids, runs the form's load, activate and close
 * handling, and reacts to grid events. On load, FrmMain_Load first calls FrmMainLoadInitDefault,
 * which reads settings from RetailGlobal, binds the temporary sale and pay rows to bindingSaleFlow
 * and bindingPayFlow, and starts timers, background threads and scale events. A scale thread
 * reports weights through events, and these are passed to the UI thread by Invoke before
 * DisplayWeight or DisplayError updates the labels. Both sale grids share bindingSaleFlow, so
 * paging buttons, cell formatting and the scale amount all read the same current row. On closing,
 * a still-open sale, unreconciled stored-value card payments or a No answer to the confirmation
 * cancel the close; otherwise scale, second-display and idle handling are stopped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using EVMETOR.Common;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using eShop5POS.Download;
using eShop5POS.BLL;
using ViceController;
using eShop5POS.Properties;
using EVMETOR.ESHOP5.Kezhi;
using System.IO;
using eShop5POS.Kezhi;
 
namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 详单初始化-设置样式
        /// <summary>
        /// 设置商品数据GridView样式
        /// </summary>
        void SetGridViewColumns()
        {
            // One style object is built per column and reused by nothing else, so changing one
            // column's colours or alignment does not affect the others; the single font object is
            // shared by every column and by the header style.
            DataGridViewCellStyle defaultCellStyle = null;
            Font hcfont = new Font("Arial", 3f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

            DataGridViewTextBoxColumn flowNo = new DataGridViewTextBoxColumn();
            flowNo.HeaderText = "行号";
            flowNo.Name = "flow_id";
            flowNo.DataPropertyName = "flow_id";
            flowNo.ReadOnly = true;
            flowNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            flowNo.Width = 50;
            flowNo.Resizable = DataGridViewTriState.False;
            defaultCellStyle = new DataGridViewCellStyle();
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = _colorGridBackGround;
            defaultCellStyle.ForeColor = this.ForeColor;
            defaultCellStyle.SelectionBackColor = _colorGridRowSelected;
            defaultCellStyle.SelectionForeColor = this.ForeColor;
            defaultCellStyle.Font = hcfont;
            flowNo.DefaultCellStyle = defaultCellStyle;

            DataGridViewTextBoxColumn itemName = new DataGridViewTextBoxColumn();
            itemName.HeaderText = "品名";
            itemName.Name = "item_name";
            itemName.DataPropertyName = "last_item_name";
            itemName.ReadOnly = true;
            itemName.SortMode = DataGridViewColumnSortMode.NotSortable;
            itemName.Resizable = DataGridViewTriState.False;
            defaultCellStyle = new DataGridViewCellStyle();
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = _colorGridBackGround;
            defaultCellStyle.ForeColor = this.ForeColor;
            defaultCellStyle.SelectionBackColor = _colorGridRowSelected;
            defaultCellStyle.SelectionForeColor = this.ForeColor;
            defaultCellStyle.Font = hcfont;
            defaultCellStyle.WrapMode = DataGridViewTriState.True;
            itemName.DefaultCellStyle = defaultCellStyle;
            itemName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn qnty = new DataGridViewTextBoxColumn();
            qnty.HeaderText = "数量";
            qnty.Name = "sale_qnty";
            qnty.DataPropertyName = "sale_qnty";
            qnty.ReadOnly = true;
            qnty.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Proportional widths are taken from the grid width minus the row-number column; at
            // this point flowNo.Width is still 50, e.g. a 550 px grid gives (550 - 50) * 0.12 = 60
            // px for the quantity column.
            qnty.Width = (int)((GvSaleFlow.Width - flowNo.Width) * 0.12m);
            qnty.Resizable = DataGridViewTriState.False;
            defaultCellStyle = new DataGridViewCellStyle();
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            defaultCellStyle.BackColor = _colorGridBackGround;
            defaultCellStyle.ForeColor = this.ForeColor;
            defaultCellStyle.SelectionBackColor = _colorGridRowSelected;
            defaultCellStyle.SelectionForeColor = this.ForeColor;
            defaultCellStyle.Format = RetailGlobal.PosSaleNumPoint;
            defaultCellStyle.Font = hcfont;
            qnty.DefaultCellStyle = defaultCellStyle;
            // With Fill mode this width acts only as a starting value; the space finally taken is
            // decided by the fill sizing together with the MinimumWidth set further down.
            qnty.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn source_price = new DataGridViewTextBoxColumn();
            source_price.HeaderText = "原价";
            source_price.Name = "source_price";
            source_price.DataPropertyName = "source_price";
            source_price.ReadOnly = true;
            source_price.SortMode = DataGridViewColumnSortMode.NotSortable;
            source_price.Width = (int)((GvSaleFlow.Width - flowNo.Width) * 0.13m);
            source_price.Resizable = DataGridViewTriState.False;
            defaultCellStyle = new DataGridViewCellStyle();
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            defaultCellStyle.BackColor = _colorGridBackGround;
            defaultCellStyle.ForeColor = this.ForeColor;
            defaultCellStyle.SelectionBackColor = _colorGridRowSelected;
            defaultCellStyle.SelectionForeColor = this.ForeColor;
            defaultCellStyle.Format = RetailGlobal.PosSalePrcPoint;
            defaultCellStyle.Font = hcfont;
            source_price.DefaultCellStyle = defaultCellStyle;
            // source_price is configured here like the other price column, but only the five
            // columns passed to AddRange below are placed in the grids.
            source_price.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            DataGridViewTextBoxColumn salePrice = new DataGridViewTextBoxColumn();
            salePrice.HeaderText = "售价";
            salePrice.Name = "sale_price";
            salePrice.DataPropertyName = "sale_price";
            salePrice.ReadOnly = true;
            salePrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            salePrice.Width = (int)((GvSaleFlow.Width - flowNo.Width) * 0.13m);
            salePrice.Resizable = DataGridViewTriState.False;
            defaultCellStyle = new DataGridViewCellStyle();
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            defaultCellStyle.BackColor = _colorGridBackGround;
            defaultCellStyle.ForeColor = this.ForeColor;
            defaultCellStyle.SelectionBackColor = _colorGridRowSelected;
            defaultCellStyle.SelectionForeColor = this.ForeColor;
            defaultCellStyle.Format = RetailGlobal.PosSalePrcPoint;
            defaultCellStyle.Font = hcfont;
            salePrice.DefaultCellStyle = defaultCellStyle;
            salePrice.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            DataGridViewTextBoxColumn amount = new DataGridViewTextBoxColumn();
            amount.HeaderText = "小计";
            amount.Name = "sale_money";
            amount.DataPropertyName = "sale_money";
            amount.ReadOnly = true;
            amount.SortMode = DataGridViewColumnSortMode.NotSortable;
            amount.Resizable = DataGridViewTriState.False;
            defaultCellStyle = new DataGridViewCellStyle();
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            defaultCellStyle.BackColor = _colorGridBackGround;
            defaultCellStyle.ForeColor = this.ForeColor;
            defaultCellStyle.SelectionBackColor = _colorGridRowSelected;
            defaultCellStyle.SelectionForeColor = this.ForeColor;
            defaultCellStyle.Format = RetailGlobal.PosSaleAmtPoint;
            defaultCellStyle.Font = hcfont;
            amount.DefaultCellStyle = defaultCellStyle;
            // AllCells sizing makes the subtotal column grow to fit its widest value across all
            // rows, not just the rows in view.
            amount.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            // The row-number width is narrowed to 43 before the minimum widths are worked out, so
            // the minimums use a slightly larger base than the widths above; e.g. a 543 px grid
            // gives (543 - 43) * 0.3 = 150 px minimum for the item name.
            flowNo.Width = 43;
            itemName.MinimumWidth = (int)((GvSaleFlow.Width - flowNo.Width) * 0.3m);
            qnty.MinimumWidth = (int)((GvSaleFlow.Width - flowNo.Width) * 0.13m);
            salePrice.MinimumWidth = (int)((GvSaleFlow.Width - flowNo.Width) * 0.17m);
            amount.MinimumWidth = (int)((GvSaleFlow.Width - flowNo.Width) * 0.22m);

            GvSaleFlow.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 4);
            columnHeaderStyle.Font = hcfont;
            GvSaleFlow.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            GvSaleFlow.BorderStyle = BorderStyle.None;
            GvSaleFlow.ColumnHeadersVisible = false;
            GvSaleFlow.RowHeadersVisible = false;
            // The grid is configured with hidden headers and no row headers, so the columns show
            // only data; the column order here is the on-screen order.
            GvSaleFlow.Columns.AddRange(new DataGridViewColumn[] { flowNo, itemName, qnty, salePrice, amount });
            // Turning off AutoGenerateColumns keeps the bound t_rm_saleflow list from adding a
            // column for every property; only the columns above are shown, matched through
            // DataPropertyName.
            GvSaleFlow.AutoGenerateColumns = false;
            GvSaleFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GvSaleFlow.Enabled = true;
            GvSaleFlow.CellBorderStyle = DataGridViewCellBorderStyle.None;
            GvSaleFlow.BackgroundColor = _colorGridBackGround;
            GvSaleFlow.GridColor = _colorGridBackGround;

            // The second grid reuses the same header style object, so the property assignments
            // below set values it already holds.
            GvSaleFlowNt.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 4);
            columnHeaderStyle.Font = hcfont;
            GvSaleFlowNt.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            GvSaleFlowNt.BorderStyle = BorderStyle.None;
            GvSaleFlowNt.ColumnHeadersVisible = false;
            GvSaleFlowNt.RowHeadersVisible = false;
            // Clones are required because a WinForms DataGridViewColumn can belong to only one
            // grid at a time; adding the same instances again would throw.
            GvSaleFlowNt.Columns.AddRange(new DataGridViewColumn[] { (DataGridViewColumn)flowNo.Clone(), (DataGridViewColumn)itemName.Clone(), (DataGridViewColumn)qnty.Clone(), (DataGridViewColumn)salePrice.Clone(), (DataGridViewColumn)amount.Clone() });
            GvSaleFlowNt.AutoGenerateColumns = false;
            GvSaleFlowNt.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GvSaleFlowNt.Enabled = true;
            GvSaleFlowNt.CellBorderStyle = DataGridViewCellBorderStyle.None;
            GvSaleFlowNt.BackgroundColor = _colorGridBackGround;
            GvSaleFlowNt.GridColor = _colorGridBackGround;
        }

        #endregion

        #region 初始化及退出处理
        /// <summary>
        /// Runs the load steps in a fixed order: data and state set-up first, then control set-up,
        /// then the keyboard or item panel, and only then the location timers.
        /// </summary>
        public void FrmMain_Load(object sender, EventArgs e)
        {
            // If this step fails it shows a message and closes the form, but the rest of this
            // handler still runs afterwards.
            FrmMainLoadInitDefault();
            if (RetailGlobal.WddAutoDeal)
            {
                // The auto-print timer ticks every 60 * 1000 = 60000 ms, i.e. once a minute, and
                // only when auto-processing is switched on.
                timer_AutoPrint.Interval = 60 * 1000;
                timer_AutoPrint.Enabled = true;
            }
            InitControls();

            if (!RetailGlobal.Va25)
            {
                // Random.Next(0, 9) returns 0 to 8, and five of those nine values are even, so the
                // flag is true in about 5 of 9 loads.
                _blChangeLocation = new Random().Next(0,9)%2==0;
            }
                // The item panel width is recorded before either keyboard layout is applied, so it
                // holds the width as laid out by InitControls.
                _plItemSize = plItem.Width;
            if (RetailGlobal.IsSelectKeyboard)
                ChangeKeyBoard();
            else
                ChangeItemSelect();
            timer_changelocation.Start();
            timer_changepaylocation.Start();
        }

        /// <summary>
        /// 主界面加载初始化数据
        /// </summary>
        private void FrmMainLoadInitDefault()
        {
            try
            {
                // TouchMode is read from the local settings file with default "0"; only an exact
                // "0" hides the non-touch panel, and any other value shows it.
                if (Gfunc.GetLocalSysParam("pos", "TouchMode", "0", RetailGlobal.InitFile) == "0")
                    plNotouch.Visible = false;
                else
                    plNotouch.Visible = true;
                
                RetailGlobal.Bll.SetBranchCashierStyle();

                tblClsAndItem.Dock = DockStyle.Fill;
                tblClsAndItem.Visible = true;
                tblNum.Dock = DockStyle.Fill;
                // Because tblClsAndItem was just made visible, the numeric panel always starts
                // hidden; the two panels share the same fill area and are shown one at a time.
                tblNum.Visible = !tblClsAndItem.Visible;                     

                SetBtnKey();
                
                // Both status labels, for the touch and non-touch layouts, are set together so
                // either layout shows the same network state.
                if (RetailGlobal.IsConnectonServer)
                {
                    lblStatus.Text = "联网";
                    lblStatus.ForeColor = System.Drawing.Color.Green;
                    lblStatusNt.Text = "联网";
                    lblStatusNt.ForeColor = System.Drawing.Color.Green;
                }
                else
                {
                    lblStatus.Text = "断网";
                    lblStatus.ForeColor = System.Drawing.Color.Red;
                    lblStatusNt.Text = "断网";
                    lblStatusNt.ForeColor = System.Drawing.Color.Red;
                }

                if (!RetailGlobal.OpenFoodSale)
                {
                    // Without food-card sales, the member name label is widened into the space
                    // left by the two hidden food-card labels.
                    lbVipName.Size = new Size(313, 18);
                    lbFoodCardTips.Visible = false;
                    lbFoodCard.Visible = false;
                }

                if (RetailGlobal.EnableVipShowRetAmt)
                {
                    lbVipRetAmt.Visible = false;
                }
                else
                {
                    lbVipRetAmt.Visible = true;
                }

                ResetOtherFunc();

                ResetSaleCursor();
                ResetPayCursor();

                // The temporary sale and pay rows are reloaded on start-up, so an unfinished sale
                // stored earlier reappears in the grid.
                _listSaleFlow = RetailGlobal.Bll.GetTempSaleRow();
                _listPayFlow = RetailGlobal.Bll.GetTempPayRow();

                bindingSaleFlow.DataSource = _listSaleFlow;
                // Both sale grids use the same BindingSource, so they always show the same rows
                // and share one current position.
                GvSaleFlow.DataSource = bindingSaleFlow;
                GvSaleFlowNt.DataSource = bindingSaleFlow;

                bindingPayFlow.DataSource = _listPayFlow;

                // ResetSaleState runs only after the lists are bound, so anything it reads from
                // the bindings sees the restored rows.
                ResetSaleState(true, false);
                Gfunc.SetFlowNo();

                //加载声音文件
                if (RetailGlobal.TipVoiceFile != string.Empty && File.Exists(RetailGlobal.TipVoiceFile))
                {
                    // Loading starts in the background with a 20 second timeout; any exception
                    // while setting the file or starting the load is ignored, so a bad sound file
                    // never stops the form from loading.
                    try
                    {
                        tipSoundPlayer.SoundLocation = (RetailGlobal.TipVoiceFile);
                        tipSoundPlayer.LoadTimeout = 20000;
                        tipSoundPlayer.LoadAsync();
                    }
                    catch
                    {
                    }
                }

                // 加载付款成功声音文件
                if (RetailGlobal.IsJalviNoPaySuccessTip)
                {
                    InitJalviNoPaySuccessVoice(JalviNoPaySoundPlayer);
                }

                // The interval is set in minutes; e.g. SaleGetMsgTime = 5 gives 5 * 60 * 1000 =
                // 300000 ms. A value of 0 or less, or a system setting other than "是", leaves the
                // timer off.
                if (RetailGlobal.Bll.GetSystemVarValue("pos_n_chorder") == "是" && RetailGlobal.SaleGetMsgTime > 0)
                {
                    timer_CHOrder.Interval = RetailGlobal.SaleGetMsgTime * 60 * 1000;
                    timer_CHOrder.Enabled = true;
                }
                timerIdle.Enabled = true;
                timer_cursor.Start();

                // The start-up log entry is written only when IsLock is false.
                if (!IsLock)
                {
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "开始进入系统", "开始进入系统", 2);
                }

                // The download worker is created once for the whole program: it starts only if no
                // thread exists yet, the interval is positive and the new download mode is off.
                if (RetailGlobal.threadDataCheck == null && RetailGlobal.ItemPriceGetTime > 0 && !GfuncDownload.Down.New_Download)
                {
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "启用了自动下载 " + string.Format("下载间隔:{0}", RetailGlobal.ItemPriceGetTime), "", 2);
                    RetailGlobal.threadDataCheck = new Thread(new ThreadStart(RetailGlobal.workDataCheck.doWork));
                    // As a background thread it does not keep the process alive after the form
                    // closes.
                    RetailGlobal.threadDataCheck.IsBackground = true;
                    RetailGlobal.threadDataCheck.Start();
                }

                if (RetailGlobal.IsHiddenEvmetorLogo)
                {
                    picProductName.Visible = false;
                    picLogo.Visible = false;
                }

                if (BalanceFatory.IsDisplayWgt)
                {
                    // The scale API is initialised only when the weight display is on and the API
                    // mode is chosen.
                    if (RetailGlobal.IsUseScaleAPI)
                    {
                        RetailGlobal.EvmetorBalanceFactory.Init();
                    }
                    lblWeight.Text = "重量：0.00";
                    if (!RetailGlobal.IsShowWeight)
                    {
                        // The weight events are subscribed only when IsShowWeight is false; the
                        // closing handler unsubscribes under the same condition, so the two must
                        // be changed together.
                        lblWeight.Visible = BalanceFatory.IsDisplayWgt;
                        lblMoney.Visible = BalanceFatory.IsDisplayWgt;
                        BalanceFatory.OnWgtChange += new BalanceFatory.dlgWgtChange(BalanceFatory_OnWgtChange);
                        BalanceFatory.OnError += new BalanceFatory.dlgError(BalanceFatory_OnError);
                        // The scale thread object is kept in _threadBalance and created only once,
                        // so reloading the form reuses it.
                        if (_threadBalance == null)
                        {
                            _threadBalance = new Thread(BalanceFatory.DoWork);
                            _threadBalance.IsBackground = true;
                        }
                        // Start is called only when the thread is not already Running.
                        if (_threadBalance.ThreadState != System.Threading.ThreadState.Running)
                        {
                            _threadBalance.Start();
                        }
                    }

                }

                // Calls the message button handler with btnItem as the sender to set up the item
                // area on start-up.
                btnMessage_Click(btnItem, null);
                // Promotion messages are loaded once and kept in listMasterMage; when the new
                // KeZhi payment mode is on, that list is also passed to KezhiGetPromotions.
                if (listMasterMage == null && RetailGlobal.IsSaleitemMsg)
                {
                    listMasterMage = RetailGlobal.Bll.GetPromoteMasterMage(RetailGlobal.BranchNo, "");
                    if (KzMemberFactory.EnableNewPayKeZhi)
                    {
                        eShop5POS.Kezhi.KzMemberConvertFactory.KezhiGetPromotions(this, listMasterMage);
                    }
                }


                // Only the part before the first '/' is checked, e.g. "1/..." enables the
                // member-day class discounts and "0/..." does not.
                if (RetailGlobal.Vipday_discount.Split('/')[0].ToString() == "1")
                {
                    var lstVipDayClsDis = RetailGlobal.Bll.GetVipDayClsDiscount();
                    // The shared list is cleared and refilled in place rather than replaced, so
                    // any code holding the same list object sees the new entries.
                    _lstVipDayClsDis.Clear();
                    _lstVipDayClsDis.AddRange(lstVipDayClsDis);
                }


                // A saved check document with a sheet number puts the form into PosStatus.PD and
                // calls InitUI(true); with no sheet number the object is dropped to null.
                _checkNo = RetailGlobal.Bll.GetTempCheckNoDTO();
                if (_checkNo != null && !string.IsNullOrEmpty(_checkNo.sheet_no))
                {
                    _posStatus = PosStatus.PD;
                    InitUI(true);
                }
                else
                    _checkNo = null;

                
            }
            catch (Exception ex)
            {
                // _needSpecial is cleared so the Deactivate event raised by the message box and by
                // closing does not send a clear command to the customer display.
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0002") + "\r\n" + ex.Message, RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
            }
        }

        /// <summary>
        /// Loads the payment-success sound into the given player in the background with a 20 second
        /// timeout; if the file is missing, only an error log entry is written and the player is
        /// left as it was.
        /// </summary>
        private void InitJalviNoPaySuccessVoice(System.Media.SoundPlayer soundPlayer)
        {
            if (System.IO.File.Exists(RetailGlobal.JalviNoPayVoiceFile))
            {
                soundPlayer.SoundLocation = (RetailGlobal.JalviNoPayVoiceFile);
                soundPlayer.LoadTimeout = 20000;
                soundPlayer.LoadAsync();

            }
            else
            {
                Gfunc.WriteErrorLog("自定义扫码付提示音文件未找到！");
            }

        }


        
        /// <summary>
        /// 天平读取重量
        /// </summary>
        void BalanceFatory_OnWgtChange(decimal wgt)
        {
            // Weight events come from the scale thread; Invoke runs DisplayWeight on the UI thread
            // and waits for it, and the event is skipped while the window handle does not exist
            // yet.
            if (this.IsHandleCreated)
            {
                this.Invoke(new FrmMainNew.dlgDisplayWgt(DisplayWeight), wgt);
            }
        }

        //天平出错
        void BalanceFatory_OnError(string msg)
        {
            // Same hand-off as for weights: the error text is shown on the UI thread, and nothing
            // happens before the handle exists.
            if (this.IsHandleCreated)
            {
                this.Invoke(new FrmMainNew.dlgDisplayErr(DisplayError), msg);
            }
        }

        //天平显示重量(通王电子天平)
        public void DisplayWeight(decimal weight)
        {
            // Computes the amount for the current line: for a weighed item (measure_type "1") it
            // is weight times sale price, e.g. 0.500 * 12.00 = 6.00; for other items, or an empty
            // list, the amount stays "0.00".
            lblMoney.Visible = true;
            bool flag = true;
            string amounts = "0.00";
            t_rm_saleflow data = null;
            if (_listSaleFlow == null || _listSaleFlow.Count == 0)
                flag = false;
            else
                data = bindingSaleFlow.Current as t_rm_saleflow;
            //判断是否需要重量乘以2
            if (RetailGlobal.IsQtyMultiply)
            {
                // With IsQtyMultiply on, the reading is doubled before it is stored and shown,
                // e.g. 0.25 becomes 0.50.
                weight = weight * 2;
            }
            // _weight keeps the last weight shown, after any doubling.
            _weight = weight;
            if (flag)
            {
                if (data.measure_type == "1")
                {
                    amounts = (weight * data.sale_price).ToString(RetailGlobal.PosSaleAmtPoint);
                }
                // In continuous mode the single-line amount is replaced by the total sale_money of
                // all weighed lines, e.g. two weighed lines of 6.00 and 3.50 show 9.50.
                if (RetailGlobal.IsContinue)
                {

                    decimal amtsum = 0;
                    foreach (t_rm_saleflow da in _listSaleFlow)
                    {
                        if (da.measure_type == "1")
                            amtsum = amtsum + da.sale_money;
                    }
                    amounts = amtsum.ToString(RetailGlobal.PosSaleAmtPoint);
                }
            }
            //重量
            lblWeight.Text = string.Format("{0}{1}", lblWeight.Tag.ToString(), weight);
            lblMoney.Text = string.Format("{0}{1}", lblMoney.Tag.ToString(), amounts);

            lblWgt2.Text = string.Format("{0}{1}", lblWgt2.Tag.ToString(), weight);
            lblmoney2.Text = string.Format("{0}{1}", lblmoney2.Tag.ToString(), amounts);
           
        }

        //天平错误返回
        public void DisplayError(string msg)
        {
            // The error message replaces the weight text and the amount label is hidden; the next
            // weight reading makes it visible again.
            lblWeight.Text = msg;
            lblMoney.Visible = false;
        }

        //加强模式处理
        public bool InitDouble()
        {
            // Only runs when the enhanced second display is enabled, and always returns true.
            if (RetailGlobal.IsDoubleModule)
            {
                RetailGlobal.Bll.WriteInfoLog("start InitDouble");
                ViceManager viceMan = ViceManager.GetViceManager();
                // The second display is started only if it is not already on; it is given the
                // start-up folder and the current process id and name, and the out message is not
                // checked.
                if (!viceMan.IsOn)
                {
                    Process cur = Process.GetCurrentProcess();
                    string msg;
                    viceMan.InitVice(Application.StartupPath, "ESHOP5", "notNull", "notNull", "notNull", "notNull", "notNull", cur.Id, cur.ProcessName, out msg, 0);
                }
                // The lock number is sent and the second screen is shown every time, even if it
                // was already running.
                viceMan.SendLockNo(RetailGlobal.LockNo);
                ViceManager.GetViceManager().ShowViceFrom();
                RetailGlobal.Bll.WriteInfoLog("end InitDouble");
            }
            return true;
        }

        private void FrmMain_Deactivate(object sender, EventArgs e)
        {
            // The cursor is hidden while the form is inactive; FrmMain_Activated shows it again.
            HideCursor();
            if (_needSpecial)
            {
                // The customer display clear command is sent only while _needSpecial is set.
                RetailGlobal.PosDisplay.SendClearCmd(_posState);
            }
        }

        private void FrmMain_Activated(object sender, EventArgs e)
        {
            ShowCursor();
            // Re-entering the form arms the display clear again, except in the change-giving state
            // (CHG).
            if (_posState != PosOpState.CHG)
                _needSpecial = true;
            // Totals are recomputed each time the form regains focus.
            SetTotalAmt();
        }

        //退出处理
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {

          

            // A sale with lines still open blocks exit: the login parameter is cleared, a message
            // is shown and the close is cancelled.
            if (bindingSaleFlow.Count > 0)
            {
                _frmLogin.LoginParm = "";
                ShowMessage(Language.GetString("#0313"));
                e.Cancel = true;
            }
            else
            {
                
                bool exsit;
                // When stored-value payments need reconciling, exit is refused while any
                // unreconciled stored-value card payment exists.
                if (RetailGlobal.SavNeedHX)
                {
                    exsit = RetailGlobal.Bll.IsExistsNoHXSavPay();
                    if (exsit)
                    {
                        MessageBox.Show("存在异常储值卡付款记录，不允许退出系统，请核销后再退出！", RetailGlobal.AppTitle);
                        e.Cancel = true;

                        return;
                    }
                }

                {
                    string y = "请确认是否退出？\n  <是>--[{0}] 收银员换班重新登录\n  <否>--留在系统";
                    string x = string.Format(y, RetailGlobal.CashierNo);
                    // Cleared before the dialog so the Deactivate raised when the message box
                    // takes focus does not clear the customer display.
                    _needSpecial = false;
                    if (MessageBox.Show(x, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Scale shutdown is only needed when the weight display is on and the scale
                    // thread was created during load.
                    if (BalanceFatory.IsDisplayWgt && _threadBalance != null)
                    {
                        // For the ACSSY scale type, the current sale line is sent to the scale
                        // once more through ShowPriceVIVA before it is shut down.
                        if (BalanceFatory.Balance == BalanceType.ACSSY)
                        {
                            var data = bindingSaleFlow.Current as t_rm_saleflow;
                            var bll = new PosBll();
                            var m = BalanceFatory.GetBll(BalanceFatory.Balance);
                            var s = (ACSSY)m;
                            bll.ShowPriceVIVA(data, s.SendData);
                        }

                        // IsExit is set on BalanceFatory before the event handlers are removed.
                        BalanceFatory.IsExit = true;
                        if (!RetailGlobal.IsShowWeight)
                        {
                            // Unsubscribed under the same IsShowWeight condition used for
                            // subscribing in load, so each handler is removed only if it was
                            // added.
                            BalanceFatory.OnWgtChange -= BalanceFatory_OnWgtChange;
                            BalanceFatory.OnError -= BalanceFatory_OnError;
                        }
                    }
                    ViceManager.GetViceManager().Close();
                    // The idle counter is reset and the idle timer stopped so no idle action fires
                    // while the form is closing.
                    _intIdle = 0;
                    timerIdle.Enabled = false;

                    if (RetailGlobal.IsUseScaleAPI)
                    {
                        RetailGlobal.EvmetorBalanceFactory.PCScaleClose();
                    }
                }
            }
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Pending window messages are processed before the temporary sale data is deleted.
            Application.DoEvents();

            RetailGlobal.Bll.DeleteTempData();
            
        }

        #endregion

        #region 明细区相关事件
        /// <summary>
        /// Shows return lines (sell_way 'B') with a minus sign in the quantity and subtotal
        /// columns; other columns and other sale types are left to the column format.
        /// </summary>
        private void GvSaleFlow_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            this.ImeMode = ImeMode.Close;
            // Rows are read from _listSaleFlow by grid row index, which matches because the grid
            // is bound to that list through bindingSaleFlow.
            if (_listSaleFlow.Count() <= 0)
                return;
            if (GvSaleFlow.Columns[e.ColumnIndex].Name == "sale_qnty" || GvSaleFlow.Columns[e.ColumnIndex].Name == "sale_money")
            {
                t_rm_saleflow sf = _listSaleFlow[e.RowIndex];
                if (sf == null)
                    return;
                if (sf.sell_way == 'B')
                {
                    // An empty cell becomes "0.00"; since zero is not positive it is shown as is,
                    // without a minus sign.
                    if (e.Value == null)
                        e.Value = "0.00";
                    // Positive values are re-rendered with two decimals, e.g. 3 becomes "-3.00";
                    // FormattingApplied stops the grid from applying the column format on top.
                    if (((object)e.Value).TryDec() > 0m)
                    {
                        e.Value = "-" + ((object)e.Value.ToString()).TryDec().ToString("0.00");
                        e.FormattingApplied = true;
                    }
                }
            }
        }

        private void GvPayFlow_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void GvSaleFlow_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // All paint parts except Focus are drawn, so the selected row never shows the dotted
            // focus rectangle.
            e.PaintParts = DataGridViewPaintParts.Background
                | DataGridViewPaintParts.Border
                | DataGridViewPaintParts.ContentBackground
                | DataGridViewPaintParts.ContentForeground
                | DataGridViewPaintParts.ErrorIcon
                | DataGridViewPaintParts.SelectionBackground;
        }

        private void btnSaleUp_Click(object sender, EventArgs e)
        {
            if (bindingSaleFlow.Count == 0)
                return;
            // Integer division gives the number of rows per page, e.g. 320 px / 40 px = 8 rows.
            int PageRowCount = GvSaleFlow.Height / _rowSize.Height;
            //启动超市计价功能控制，格子度小于0
            if (PageRowCount < 0)
                PageRowCount = 8;

            // If every row fits on one page the position goes to the first row, and the
            // calculation below then also ends there.
            if (bindingSaleFlow.Count <= PageRowCount)
                bindingSaleFlow.MoveFirst();

            // Pages up by a full page, e.g. from row 20 to row 12; any result of 0 or less goes to
            // the first row.
            int position = bindingSaleFlow.Position - PageRowCount;
            if (position > 0)
            {
                bindingSaleFlow.Position = position;
            }
            else
                bindingSaleFlow.MoveFirst();
            GvSaleFlow.Refresh();

            // With the enhanced second display, the new current line is sent to it when the grid
            // itself does not have focus.
            if (!GvSaleFlow.Focused && RetailGlobal.IsDoubleModule)//使用加强版双显
            {
                SendSellDataToViceOrEndSell();
            }
        }

        private void btnSaleDown_Click(object sender, EventArgs e)
        {
            if (bindingSaleFlow.Count == 0)
                return;

            // Same page size as paging up, e.g. 320 px / 40 px = 8 rows.
            int PageRowCount = GvSaleFlow.Height / _rowSize.Height;
            //启动超市计价功能控制，格子度小于0
            if (PageRowCount < 0)
                PageRowCount = 8;

            if (bindingSaleFlow.Count <= PageRowCount)
                bindingSaleFlow.MoveLast();

            // Pages down by a full page if that index exists, e.g. row 2 to row 10 with 15 rows;
            // from row 10, 18 is past the end, so the position goes to the last row, 14.
            int position = bindingSaleFlow.Position + PageRowCount;
            if (bindingSaleFlow.Count > position)
            {
                bindingSaleFlow.Position = position;
            }
            else
                bindingSaleFlow.MoveLast();
            GvSaleFlow.Refresh();

            if (!GvSaleFlow.Focused && RetailGlobal.IsDoubleModule)//使用加强版双显
            {
                SendSellDataToViceOrEndSell();
            }
        }

        private void GvPayFlow_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Same paint parts as the sale grid: everything except the focus rectangle.
            e.PaintParts = DataGridViewPaintParts.Background
                | DataGridViewPaintParts.Border
                | DataGridViewPaintParts.ContentBackground
                | DataGridViewPaintParts.ContentForeground
                | DataGridViewPaintParts.ErrorIcon
                | DataGridViewPaintParts.SelectionBackground;
        }
        #endregion

        private void tblPanelBalance_VisibleChanged(object sender, EventArgs e)
        {

        }

        private void all_MouseClick(object sender, MouseEventArgs e)
        {

            if (_posState == PosOpState.PAY &&
               _posState == PosOpState.CHG &&
               !_isCHG &&
               _posState == PosOpState.CHG
               )
                ResetSaleState();
            // Whatever the state check above decides, _isCHG is cleared after every click on the
            // controls wired to this handler.
            _isCHG = false;
        }

        //放在透明panel,倒置bindingSaleFlow.Position错误
        private void GvSaleFlow_Paint(object sender, PaintEventArgs e)
        {
            // In study mode the grid background is tiled with the study image; otherwise in
            // automatic mode it is tiled with the auto image, and study mode wins if both are set.
            if (RetailGlobal.IsStudyFlag)
            {
                // One tile more than fits is drawn, so the last partial tile is covered, e.g. a
                // 500 px grid with 120 px tiles draws 500 / 120 + 1 = 5 tiles covering 600 px.
                int imgHeight = GvSaleFlow.Height / Properties.Resources.sale_study_bac.Height + 1;
                for (int i = 0; i < imgHeight; i++)
                {
                    e.Graphics.DrawImage(Properties.Resources.sale_study_bac, new Point(0, i * Properties.Resources.sale_study_bac.Height));
                }
            }
            else if (_autoPos)
            {
                int imgHeight = GvSaleFlow.Height / Properties.Resources.sale_auto_bac.Height + 1;
                for (int i = 0; i < imgHeight; i++)
                {
                    e.Graphics.DrawImage(Properties.Resources.sale_auto_bac, new Point(0, i * Properties.Resources.sale_auto_bac.Height));
                }
            }
        }
    }
}
