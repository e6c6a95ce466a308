/*
 * Takes a deposit or pickup number in a borderless dialog, then resolves it into a list of
 * sale-flow lines for the caller. The constructor uses isJC and isALLJCItem to pick the deposit or
 * pickup wording. Enter runs btnOk_Click, which discards hint text and can swap a WeChat-store
 * code for a card number through WeChatStoreHelper; it stores the trimmed text in _flowNo before
 * closing. GetLstDialogJCByLike (deposit) and GetLstDialogJTHByLike (pickup) then read FlowNo,
 * query through RetailGlobal's BLL objects and open FrmJCSelect, leaving the chosen lines in
 * _lstReturnFlow and its remark in diymemo. Status text goes to _frmMain, or to _frmMainNew when
 * _frmMain is null, so one of them has to be assigned first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using eShop5POS.Commen;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;

#pragma warning disable SH10016, SH10004, SH10005, SH10020, SH10023, SH10024, SH10027, SH10042, SH10048, SH10050, SH10051, SH10060, SH10062, SH10067, SH10070, SH10076, SH10081, SH10086, SH10093, SH10101, SH10102, SH10104, SH10108, SH10109, SH10110, SH10111, SH10113, 10124
namespace eShop5POS
{
    /// <summary>
    /// 用于直接输入寄存或提货单号的页面
    /// </summary>
    public partial class FrmRetInputCusNo : FrmBase
    {
        /// <summary>
        ///判断是否旧界面
        /// </summary>
        public FrmMain _frmMain;
        /// <summary>
        /// Main-window reference used when _frmMain is null; every message and member lookup checks
        /// _frmMain first and falls back to this one.
        /// </summary>
        public FrmMainNew _frmMainNew;

        /// <summary>
        /// Set by btnOk_Click and later overwritten by the query methods with the mapped random
        /// number or the selected source number, so FlowNo can differ from what was typed.
        /// </summary>
        private string _flowNo = "";
        /// <summary>
        /// 获取用户输入的单号。
        /// </summary>
        public string FlowNo => _flowNo;

        /// <summary>
        /// Starts true; btnCancel_Click sets it to false before closing.
        /// </summary>
        protected bool _isCancel = true;
        /// <summary>
        /// 获取用户是否取消操作。
        /// </summary>
        public bool IsCancel => _isCancel;

        /// <summary>
        /// True for deposit mode and false for pickup mode. It is fixed at construction and decides
        /// the title, the hint text and whether the WeChat-store checkbox can appear.
        /// </summary>
        public bool IsJC { get; private set; }

        /// <summary>
        /// When IsJC is also set, the box is prefilled on load and made read-only.
        /// GetLstDialogJCByLike then accepts only inputs of at least 19 characters.
        /// </summary>
        public bool isALLJCItem { get; private set; }
        /// <summary>
        /// Remark copied from FrmJCSelect.diymemo each time that dialog returns OK.
        /// </summary>
        public string diymemo
        {
            get;set;
        }
        /// <summary>
        /// Output of the query methods. It becomes a new empty list when nothing is selectable;
        /// otherwise it holds the FrmJCSelect result converted from t_rm_saleflow_jc with
        /// ExtForJc.To.
        /// </summary>
        public System.Collections.Generic.List<t_rm_saleflow> _lstReturnFlow = new System.Collections.Generic.List<t_rm_saleflow>();

        public FrmRetInputCusNo(bool isJC,bool isALLJCItem)
        {
            this.IsJC = isJC;
            this.isALLJCItem = isALLJCItem;

            // Must run before the mode-specific texts below, which overwrite the designer
            // defaults.
            InitializeComponent();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;

            if (this.IsJC)
            {
                this.lbTitle.Text = "寄存";
                this.label1.Text = "单号[F3]：";
                this.label2.Text = "";
                // Hint text is stored as the box's real text and shown gray. btnOk_Click, the
                // KeyDown handler and both click handlers compare against these exact strings to
                // clear it, so any wording change must be made in all of them.
                this.mtbxFlowNo.Text = "可根据寄存小票单号、会员卡号、手机号查询";
                if (isALLJCItem)
                {
                    this.mtbxFlowNo.Text = "只能根据寄存小票单号查询";
                }
                this.mtbxFlowNo.ForeColor = System.Drawing.Color.Gray ;
                this.ckbWCS.Visible = false;
                this.ckbWCS.Checked = false;
                // Centers the keypad in the panel: with the designer widths 424 and 398, Left
                // becomes (424 - 398) / 2 = 13.
                smartNumKeyBoard1.Left = (panel1.Width - smartNumKeyBoard1.Width) / 2;
            }
            else
            {
                this.lbTitle.Text = "取货";
               
                this.label2.Text = "";
                this.mtbxFlowNo.Text = "可根据寄存小票单号、会员卡号、手机号查询"; 
                  this.mtbxFlowNo.ForeColor = System.Drawing.Color.LightGray;
                // The WeChat-store checkbox is shown only in pickup mode and only when
                // RetailGlobal.InputWcsCardNo is on; deposit mode hides and unchecks it.
                if (RetailGlobal.InputWcsCardNo)
                {
                    this.ckbWCS.Visible = true;
                }
            }
        }

    
        private void FrmRetInputCusNo_Load(object sender, EventArgs e)
        {
            // Clears any earlier result, so a dialog closed without valid input leaves FlowNo
            // empty.
            _flowNo = "";
            if (isALLJCItem && IsJC)
            {
                // Replaces the hint with a number from Gfunc.GetFlowNo(); because the box is then
                // read-only, the cashier can only confirm or cancel.
                this.mtbxFlowNo.Text = Gfunc.GetFlowNo();
                this.mtbxFlowNo.ReadOnly = true;
            }
        }

        /// <summary>
        /// Reached from FrmRetInputCusNo_KeyDown on Return. The form closes only when the trimmed
        /// text is non-empty; otherwise it stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // If only hint text is left, the box is cleared and nothing is submitted, so the hint
            // is never taken as a number.
            if (this.mtbxFlowNo.Text == "可根据寄存小票单号、会员卡号、手机号查询" || mtbxFlowNo.Text == "只能根据寄存小票单号查询")
            {
                mtbxFlowNo.Text = "";
                return;
            }

            // With the checkbox ticked, the typed code is exchanged for a card number. On success
            // memo holds that number and replaces the box text; on failure memo holds the error to
            // show, and the box is emptied.
            if (ckbWCS.Checked)
            {
                string memo = string.Empty;
                if (!WeChatStoreHelper.WeiXinGetCardNo(mtbxFlowNo.Text.Trim(), ref memo))
                {
                    System.Windows.Forms.MessageBox.Show(memo, RetailGlobal.AppTitle);
                    mtbxFlowNo.Text = "";
                    return;
                }
                else
                {
                    mtbxFlowNo.Text = memo;
                }
            }

            _flowNo = this.mtbxFlowNo.Text.Trim();
            if (_flowNo.Length > 0)
            {
                Close();
            }
        }

        /// <summary>
        /// Also reached through the KeyDown handler on Escape. Clears RetailGlobal.BlSaleInstead
        /// before closing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            RetailGlobal.BlSaleInstead = false;
            this._isCancel = false;
            Close();
        }

        private void FrmRetInputFlowNo_Activated(object sender, EventArgs e)
        {
            // Reapplied on each activation, so the input method editor stays closed for the number
            // box after the user switches windows.
            this.mtbxFlowNo.ImeMode = ImeMode.Close;
        }

        /// <summary>
        /// 寄存操作--模糊查询
        /// </summary>
        public bool GetLstDialogJCByLike()
        {
            // An empty FlowNo means the dialog ended without a submitted number; the method
            // reports this and stops before any query.
            if (this.FlowNo == "")
            {
                if (_frmMain != null)
                    _frmMain.ShowMessage("请输入正确的小票单号!");
                else if (_frmMainNew != null)
                    _frmMainNew.ShowMessage("请输入正确的小票单号!");
                return false;
            }

            // When random numbers are both printed and enabled, the typed number is mapped to the
            // real flow number before any lookup.
            if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
            {
                _flowNo = RetailGlobal.Bll.GetFlowNo(this.FlowNo, true);//随机挂单号
            }

            // For example, a 13-character card number entered in all-item mode fails here and
            // returns false with a message box.
            if (isALLJCItem && this.FlowNo.Length < 19)
            {
                MessageBox.Show("全商品寄存模式下只允许以小票号寄存", RetailGlobal.AppTitle);
                return false;
            }
            // Taken after the random-number mapping, so the detail, deposit-data and card lookups
            // below use the mapped value even after _flowNo changes.
            string flowNo = this.FlowNo;

            // These details are fetched before the all-item branch but are only read in the
            // slip-number branch after it.
            System.Data.DataTable dtJCFlowDetails = new System.Data.DataTable();
            //先查寄存表中的明细
            dtJCFlowDetails = RetailGlobal.Bll.GetSaleFlowDetails(flowNo);
            #region 全额商品寄存
            // This block always returns true, whether or not the selection dialog is confirmed; on
            // cancel _lstReturnFlow is emptied.
            if (this.isALLJCItem)
            {
                //查询一次数据库
                System.Data.DataTable dt = RetailGlobal.ServerBll.GetSaleFlowByFlow(_flowNo);
                // The placeholder row is added when dt is null or empty; a null result is replaced
                // by a table holding the placeholder columns. The row is filled from the main form's current member, and
                // the name and mobile are blanked when no card is attached.
                if (dt == null || dt.Rows.Count == 0)
                {
                    if (dt == null)
                    {
                        dt = new System.Data.DataTable();
                        dt.Columns.Add("flow_id", typeof(int));
                        dt.Columns.Add("flow_no", typeof(string));
                        dt.Columns.Add("rdm_no", typeof(string));
                        dt.Columns.Add("oper_date", typeof(DateTime));
                        dt.Columns.Add("cashier_no", typeof(string));
                        dt.Columns.Add("sale_amount", typeof(decimal));
                        dt.Columns.Add("card_id", typeof(string));
                        dt.Columns.Add("vip_name", typeof(string));
                        dt.Columns.Add("mobile", typeof(string));
                    }
                    DataRow row = dt.NewRow();
                    // Builds one zero-amount sale row with the current cashier, so FrmJCSelect has
                    // a row to show when the server finds no sale for this number.
                    row["flow_id"] = 1;
                    row["flow_no"] = _flowNo;
                    row["rdm_no"] = _flowNo;
                    row["oper_date"] = DateTime.Now;
                    row["cashier_no"] = RetailGlobal.CashierNo;
                    row["sale_amount"] = 0;
                    row["card_id"] = _frmMain != null ? _frmMain.VipInfo.card_id : _frmMainNew.VipInfo.card_id;
                    row["vip_name"] = _frmMain != null ? _frmMain.VipInfo.vip_name : _frmMainNew.VipInfo.vip_name;
                    row["mobile"] = _frmMain != null ? _frmMain.VipInfo.mobile : _frmMainNew.VipInfo.mobile;
                    if (_frmMain != null && _frmMain.VipInfo.card_id == "")
                    {
                        row["vip_name"] = "";
                        row["mobile"] = "";
                    }
                    else if (_frmMainNew != null && _frmMainNew.VipInfo.card_id == "")
                    {
                        row["vip_name"] = "";
                        row["mobile"] = "";
                    }
                    dt.Rows.Add(row);
                    
                }
                // The true flag and the null last argument match the other deposit calls; the
                // pickup path passes false and the typed number instead.
                FrmJCSelect fjs = new FrmJCSelect(null, true, dt, isALLJCItem,null);//默认传空flowno
                DialogResult dr = fjs.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // On OK the selected source slip number replaces _flowNo and is mapped again
                    // when random numbers are on.
                    this._flowNo = fjs.ReturnSrcFlowNo;//寄存信息查询完毕，获取真正小票号，继续执行付款操作
                    diymemo = fjs.diymemo;
                    if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                    {
                        this._flowNo = RetailGlobal.Bll.GetFlowNo(this.FlowNo, true);//随机挂单号
                    }
                    this._lstReturnFlow = ExtForJc.To<t_rm_saleflow_jc, t_rm_saleflow>(fjs.GetListSaleFlow());
                    return true;
                }
                else
                {
                    this._lstReturnFlow = new System.Collections.Generic.List<t_rm_saleflow>();//无可退项目
                    return true;
                }
            }

            
            #endregion      
            // The slip-number path is taken only when local deposit details exist; otherwise the
            // input is treated as a member card further down.
            if (dtJCFlowDetails != null && dtJCFlowDetails.Rows.Count > 0)
            {
                this._lstReturnFlow = ExtForJc.To<t_rm_saleflow_jc, t_rm_saleflow>(RetailGlobal.Bll.GetJCData(flowNo));

                if (this._lstReturnFlow == null || this._lstReturnFlow.Count == 0 && !this.isALLJCItem)
                {
                    return true;
                }

                // When the server has no sale rows for the slip, the method returns true with an
                // empty list, so the caller sees success with nothing to deposit.
                System.Data.DataTable dt = RetailGlobal.ServerBll.GetSaleFlowByFlow(_flowNo);
                if (dt == null || dt.Rows.Count == 0)
                {
                    this._lstReturnFlow = new System.Collections.Generic.List<t_rm_saleflow>();
                    return true;
                }

                if (dt.Rows.Count > 0)
                {

                    FrmJCSelect fjs = new FrmJCSelect(null, true,dt,isALLJCItem,null);
                    DialogResult dr = fjs.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        this._flowNo = fjs.ReturnSrcFlowNo;//寄存信息查询完毕，获取真正小票号，继续执行付款操作
                        diymemo = fjs.diymemo;
                        if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                        {
                            this._flowNo = RetailGlobal.Bll.GetFlowNo(this.FlowNo, true);//随机挂单号
                        }
                        this._lstReturnFlow = ExtForJc.To<t_rm_saleflow_jc, t_rm_saleflow>(fjs.GetListSaleFlow());
                        return true;
                    }
                    else
                    {
                        this._lstReturnFlow = new System.Collections.Generic.List<t_rm_saleflow>();//无可退项目
                        return true;
                    }
                }
            }
            //根据会员卡号操作
            string cardno = string.Empty;
            // Card path: looks up member cards that match the input. A single match is used
            // directly, several open FrmVipSelect, and no match either takes the new prepaid path
            // or fails.
            System.Data.DataTable ckType = RetailGlobal.ServerBll.GetListVipCard(flowNo,0, "", false, false);
            if (ckType != null && ckType.Rows.Count > 0)
            {
                var isKZ = false;

                if (ckType.Rows.Count == 1)
                {
                    cardno = SIString.TryStr(ckType.Rows[0]["card_id"]).Trim();
                    // isKZ is true only when the row's isKZ column trims to "1".
                    isKZ = ckType.Rows[0]["isKZ"].ToString().Trim().Equals("1") ? true : false;
                }
                else
                {
                    // Clears _needSpecial on whichever main form is set before the member picker
                    // opens.
                    FrmVipSelect frmVip = new FrmVipSelect(ckType,false);
                    if (_frmMain != null)
                        _frmMain._needSpecial = false;
                    else
                        _frmMainNew._needSpecial = false;
                    DialogResult dr = frmVip.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        cardno = frmVip.CardNo;
                        // Single quotes are doubled for the DataTable.Select filter, so a card id
                        // O'1 becomes card_id='O''1'. A null CardNo becomes an empty id.
                        DataRow[] drs = ckType.Select(string.Format(" card_id='{0}' ", (cardno ?? "").Replace("'", "''")));
                        if (drs != null && drs.Length> 0)
                        {
                            isKZ = drs[0]["isKZ"].ToString().Trim().Equals("1") ? true : false;
                        }
                    }                  
                    else
                    {
                        // Cancelling the member picker ends the whole lookup with false.
                        return false;
                    }
                }
                //可提取会员卡需用页面输入的真实卡号去匹配会员卡表
                if (isKZ) cardno = flowNo;
                // For isKZ cards, the typed input replaces the picked card id before GetJcList,
                // which then queries by KZ card instead of by member card.
                return GetJcList(cardno, isKZ);
            }
            else
            {
                // With KzMemberFactory.EnableNewPayKeZhi on, an input that matches no card is
                // still tried as a KZ card number.
                if (KzMemberFactory.EnableNewPayKeZhi)
                {
                    return GetJcList(flowNo, true);
                }

                if (_frmMain != null)
                    _frmMain.ShowMessage(string.Format("会员卡{0}不存在或无效！", flowNo));
                else
                    _frmMainNew.ShowMessage(string.Format("会员卡{0}不存在或无效！", flowNo));

                return false; //如果再服务器没有查到会员卡
            }
        }

        /// <summary>
        /// Lists the card's server sales from the last seven days, including today, and lets the
        /// cashier pick. Returns false when nothing is found; otherwise returns true, even if
        /// FrmJCSelect is cancelled.
        /// </summary>
        private bool GetJcList(string card_id, bool isKZ)
        {
            //先查询历史范围内的可寄存原始单据，指定销售日期(当天到6天之前)
            DateTime oday = DateTime.Today;
            // The window runs from six days before today at 00:00:00 to today at 23:59:59.997,
            // which is seven calendar days.
            string beginDate = oday.AddDays(-6.0).ToString("yyyy-MM-dd") + " 00:00:00";
            string endDate = oday.ToString("yyyy-MM-dd") + " 23:59:59.997";

            //根据卡号操作
            System.Data.DataTable dt = new System.Data.DataTable();
            // Without a server connection dt stays an empty table, so the method reports no sales
            // and returns false.
            if (RetailGlobal.IsConnectonServer)
            {
                if (isKZ)
                {
                    dt = RetailGlobal.ServerBll.GetSaleFlowByKZVips(RetailGlobal.BranchNo, card_id, beginDate, endDate);

                }
                else
                {
                    dt = RetailGlobal.ServerBll.GetSaleFlowByVips(RetailGlobal.BranchNo, card_id, beginDate, endDate);
                }
            }
            if (dt == null || dt.Rows.Count == 0)
            {
                if (_frmMain != null)
                    _frmMain.ShowMessage(string.Format("会员卡{0}不存在销售记录或无有效可寄存项！", card_id));
                else
                    _frmMainNew.ShowMessage(string.Format("会员卡{0}不存在销售记录或无有效可寄存项！", card_id));
                return false;
            }
            if (dt.Rows.Count > 0)
            {

                // If this dialog is cancelled, _flowNo, diymemo and _lstReturnFlow keep their
                // earlier values and the method still returns true.
                FrmJCSelect fjs = new FrmJCSelect(null, true, dt, isALLJCItem,null);
                DialogResult dr = fjs.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    this._flowNo = fjs.ReturnSrcFlowNo;//寄存信息查询完毕，获取真正小票号，继续执行付款操作
                    diymemo = fjs.diymemo;
                    this._lstReturnFlow = ExtForJc.To<t_rm_saleflow_jc, t_rm_saleflow>(fjs.GetListSaleFlow());
                }
            }
            else
            {
                this._lstReturnFlow = new System.Collections.Generic.List<t_rm_saleflow>();//无可寄存项目
                return false;
            }
            return true;
        }

        /// <summary>
        /// 取货操作--模糊查询
        /// </summary>
        public bool GetLstDialogJTHByLike()
        {
            // Declared outside the try so the outer finally can pick its message from the row
            // count.
            System.Data.DataTable dt = new System.Data.DataTable();
            if (this.FlowNo == "")
            {
                if (_frmMain != null)
                    _frmMain.ShowMessage("请输入正确的小票单号!");
                else
                    _frmMainNew.ShowMessage("请输入正确的小票单号!");
                return false;
            }

            try
            {
                if (_frmMain != null)
                    _frmMain.ShowMessage("开始取货查询....");
                else
                    _frmMainNew.ShowMessage("开始取货查询....");

                if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                { 
                    if (_frmMain != null)
                        _frmMain.ShowMessage("随机小票号查询....");
                    else
                        _frmMainNew.ShowMessage("随机小票号查询....");

                    _flowNo = RetailGlobal.Bll.GetFlowNo(this.FlowNo, true);//随机挂单号
                }
                string storeno = string.Empty;
                // storeno is passed only when nLimitGetLuggege is off; otherwise it stays empty
                // for IsJCSheetNO.
                if (!RetailGlobal.nLimitGetLuggege)
                {
                    storeno = RetailGlobal.StoreNo;

                    if (_frmMain != null)
                        _frmMain.ShowMessage("跨店寄存取货查询....");
                    else
                        _frmMainNew.ShowMessage("跨店寄存取货查询....");
                }
                // The inner finally posts the end-of-query status even when IsJCSheetNO throws.
                try
                {
                    if (_frmMain != null)
                        _frmMain.ShowMessage("根据寄存单号，会员卡号，会员手机 查询寄存商品....");
                    else
                        _frmMainNew.ShowMessage("根据寄存单号，会员卡号，会员手机 查询寄存商品....");
                    // Per its status message, this matches the input against slip number, member
                    // card and member phone, with EnRandomNum passed along.
                    dt = RetailGlobal.Bll.IsJCSheetNO(storeno, this.FlowNo, RetailGlobal.EnRandomNum);//会员模糊搜索
                }
                finally
                {
                    if (_frmMain != null)
                        _frmMain.ShowMessage("寄存商品查询结束....");
                    else
                        _frmMainNew.ShowMessage("寄存商品查询结束....");
                }
                if (dt == null || dt.Rows.Count == 0)
                {
                    if (_frmMain != null)
                        _frmMain.ShowMessage(string.Format("小票单号{0}不存在或无有效可提取项！", this.FlowNo));
                    else
                        _frmMainNew.ShowMessage(string.Format("小票单号{0}不存在或无有效可提取项！", this.FlowNo));
                    return false;
                }
                if (dt != null && dt.Rows.Count > 0) {
                    if (dt.Rows.Count > 0)
                    {
                        if (_frmMain != null)
                            _frmMain.ShowMessage(string.Format("条件[{0}]查询得到[{1}]个寄存单据信息", this.FlowNo, dt.Rows.Count));
                        else
                            _frmMainNew.ShowMessage(string.Format("条件[{0}]查询得到[{1}]个寄存单据信息", this.FlowNo, dt.Rows.Count));

                        // Unlike the deposit calls, this passes false and the typed number, and on
                        // OK it keeps _flowNo rather than replacing it with a source number.
                        FrmJCSelect fjs = new FrmJCSelect(null, false, dt, isALLJCItem,this.FlowNo);
                        DialogResult dr = fjs.ShowDialog();
                        if (dr == DialogResult.OK)
                        {
                            diymemo = fjs.diymemo;
                            this._lstReturnFlow = ExtForJc.To<t_rm_saleflow_jc, t_rm_saleflow>(fjs.GetListSaleFlow());
                        }
                    }
                    else
                    {
                        this._lstReturnFlow = new System.Collections.Generic.List<t_rm_saleflow>();//无可退项目
                        return false;
                    }
                    return true;
                }

                return false;
            }
            finally
            {
                // Runs after every return, including the early false return and exceptions. When
                // no rows were found, the not-found message is posted again here.
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (_frmMain != null)
                        _frmMain.ShowMessage("已结束取货查询....");
                    else
                        _frmMainNew.ShowMessage("已结束取货查询....");
                }
                else
                {
                    if (_frmMain != null)
                        _frmMain.ShowMessage(string.Format("小票单号{0}不存在或无有效可提取项！", this.FlowNo));
                    else
                        _frmMainNew.ShowMessage(string.Format("小票单号{0}不存在或无有效可提取项！", this.FlowNo));
                }

            }
        }

        /// <summary>
        /// Shows a card-number prompt while the WeChat-store box is ticked and a slip-number prompt
        /// otherwise.
        /// </summary>
        private void ckbWCS_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbWCS.Checked)
            {
                label1.Text = "卡号：";
            }
            else
            {
                label1.Text = "小票单号：";
            }
        }

        private void FrmRetInputCusNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press, not just Enter, removes the hint text and turns the text black, so
            // typing starts from an empty box.
            this.mtbxFlowNo.Text = this.mtbxFlowNo.Text.Replace("可根据寄存小票单号、会员卡号、手机号查询", "").Replace("只能根据寄存小票单号查询", "");
            this.mtbxFlowNo.ForeColor = System.Drawing.Color.Black;
            switch (e.KeyCode)
            {
                case Keys.Return:
                    btnOk_Click(null, null);                   
                    break;
                case Keys.Escape:
                    btnCancel_Click(null, null);
                    break;
                // F3 and F4 match the shortcuts shown in label1 and the checkbox caption; F4
                // toggles the checkbox even while it is hidden.
                case Keys.F3:
                    this.mtbxFlowNo.Focus();
                    this.mtbxFlowNo.SelectAll();
                     break;
                case Keys.F4:
                    this.ckbWCS.Checked = !this.ckbWCS.Checked;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Puts focus back on the number box after a keypad press.
        /// </summary>
        private void smartNumKeyBoard1_Click(object sender, EventArgs e)
        {
            mtbxFlowNo.Focus();
        }

        /// <summary>
        /// Clears the hint only when the box already has focus; any exception is swallowed.
        /// </summary>
        private void mtbxFlowNo_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.mtbxFlowNo.Focused)
                {
                    if (this.mtbxFlowNo.Text == "可根据寄存小票单号、会员卡号、手机号查询" || mtbxFlowNo.Text == "只能根据寄存小票单号查询")
                    {
                        this.mtbxFlowNo.Text = "";
                        this.mtbxFlowNo.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Clears the hint on a mouse click but leaves the color gray; the next key press turns it
        /// black through the KeyDown handler.
        /// </summary>
        private void mtbxFlowNo_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.mtbxFlowNo.Text == "可根据寄存小票单号、会员卡号、手机号查询" || mtbxFlowNo.Text == "只能根据寄存小票单号查询")
            {
                this.mtbxFlowNo.Text = string.Empty;
                this.mtbxFlowNo.ForeColor = System.Drawing.Color.Gray;
            }
        }
    }
}
