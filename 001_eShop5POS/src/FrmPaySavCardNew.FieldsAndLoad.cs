using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 储值卡付款：字段、属性与初始化
    /// </summary>
    public partial class FrmPaySavCardNew : FrmBase
    {
        #region 字段
        private SavPayState _savPayState = SavPayState.PayAmt;
        private FrmMainNew _frmMain;
        private FrmMask _frmMask;
        private bool _needSpecial;
        private bool isInit = false;
        private bool _payStatic = true;
        private bool _isStore;
        private bool _isSavePlan;
        private bool _isPayAll;
        private bool _firPayAll;
        private string _savCardId = "";
        private string _savCardNo = "";
        private string _PayCardName = "";
        private string _specFlag;
        private string _specItemNo;
        private string _skCardId = "";
        private bool _openSkCard;
        private EVMETOR.MODEL.t_rm_vip_info _dbCardInfo;
        private string _lbMaxAmt_val = "0.00";
        private string _lbMaxAmtMoney;
        private string _tbxAmt_val = "0.00";
        private string _tbxAmtMoney;
        private string _lbRemainMoney;
        private decimal _savCardAmt;
        private decimal _realMoney;
        private decimal _realMoney2;
        private decimal _RemainMoney;
        private decimal _svpMoney;
        private decimal _savMoney;
        private decimal _specMoney;
        private decimal _specMoneySend;
        private List<EVMETOR.MODEL.t_rm_saleflow> _lstSaleFlow;
        private List<t_rm_tend_vip_info> _lstTendVipInfo;
        private List<t_rm_vip_specsav> _lstSpecSav = new List<t_rm_vip_specsav>();
        private List<t_rm_vip_specsav> _lstSpecSavSend = new List<t_rm_vip_specsav>();
        #endregion

        #region 属性
        /// <summary>
        /// 本次储值付款合计(通用+其它支付+专项+赠送)
        /// </summary>
        public decimal SavCardAmt { get { return _savCardAmt; } }

        public string SavCardId { get { return _savCardId; } }

        public string SavCardNo { get { return SIString.ToDBC(_savCardNo); } }

        public string PayCardName { get { return _PayCardName; } }

        /// <summary>
        /// 应付现金(本单实付)
        /// </summary>
        public decimal RealMoney { get { return _realMoney; } }

        /// <summary>
        /// 本次应付，付款后为实际扣款金额
        /// </summary>
        public decimal RealMoney2 { get { return _realMoney2; } }

        /// <summary>
        /// 付款后的卡余额
        /// </summary>
        public decimal RemainMoney { get { return SIString.TryDec(lbRemain.Text) + (_savPayState == SavPayState.PayAmt ? -_savMoney : _savMoney); } }

        public string RealPayCard { get; set; }

        public string SkCardId { get { return _skCardId; } }

        public bool OpenSkCard { get { return _openSkCard; } }

        public EVMETOR.MODEL.t_rm_vip_info DbCardInfo { get { return _dbCardInfo; } }

        public bool IsPayAll { get { return _isPayAll; } }

        public bool FirPayAll { get { return _firPayAll; } }

        private string CashierNo { get { return RetailGlobal.CashierNo; } }

        private string OperCashId { get { return RetailGlobal.BranchNo; } }
        #endregion

        /// <param name="savState">储值状态</param>
        /// <param name="maxPayAmt">最大付款金额</param>
        /// <param name="cardNo">储值卡号</param>
        /// <param name="rtnPayFlow">取消付款的付款流水</param>
        /// <param name="lstSaleFlow">商品流水</param>
        /// <param name="realMoney">应付现金</param>
        /// <param name="payNum">卡内流水号，取消用</param>
        public FrmPaySavCardNew(SavPayState savState, decimal maxPayAmt, string cardNo, t_rm_payflow rtnPayFlow, List<EVMETOR.MODEL.t_rm_saleflow> lstSaleFlow,
            decimal realMoney, int payNum, FrmMainNew frmMain = null, bool isSavePlan = false)
        {
            InitializeComponent();
            _frmMain = frmMain;
            if (savState == SavPayState.PayCancel && payNum > 0)
            {
                RetailGlobal.PayCardNum = payNum;
            }
            else
            {
                RetailGlobal.PayCardNum++;
            }
            lbSpecLstTotalAmt.Text = 0.0M.ToString(RetailGlobal.PosSaleAmtPoint);
            lbSpecLstTotalAmtSend.Text = 0.0M.ToString(RetailGlobal.PosSaleAmtPoint);
            _lbMaxAmt_val = _lbMaxAmtMoney = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            _tbxAmt_val = _tbxAmtMoney = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            _realMoney2 = maxPayAmt;
            _realMoney = realMoney;
            _savPayState = savState;
            _lstSaleFlow = lstSaleFlow;
            _isSavePlan = isSavePlan;
            _isPayAll = RetailGlobal.IsPayAll;
            if (_frmMain != null)
            {
                _lstTendVipInfo = _frmMain._lstTendVipInfo;
            }
            lbMaxAmt.Text = _lbMaxAmt_val;
            tbxAmt.Text = "默认付全款";
            tbxCardNo.Text = SIString.TryStr(cardNo).Trim();
            FillColumns(dgvSpecList);
            FillColumns(dgvSpecListSend);
            switch (_savPayState)
            {
                case SavPayState.PayAmt:
                    lbTitle.Text = "储值卡付款";
                    break;
                case SavPayState.PayCancel:
                    lbTitle.Text = "储值卡取消付款";
                    tbxCardNo.Enabled = false;
                    tbxAmt.Enabled = false;
                    decimal flowId = 0;
                    if (rtnPayFlow != null && decimal.TryParse(rtnPayFlow.other1, out flowId) && flowId > 0)
                    {
                        _tbxAmt_val = 0.0M.ToString(RetailGlobal.PosSaleAmtPoint);
                        SetSpecSaveList(flowId, maxPayAmt);
                    }
                    break;
                case SavPayState.BackAmt:
                    lbTitle.Text = "储值卡退款";
                    tbxAmt.Enabled = false;
                    if (_frmMain != null && !string.IsNullOrEmpty(_frmMain.ReturnSrcFlowNo))
                    {
                        SetSpecSaveList(_frmMain.ReturnSrcFlowNo);
                    }
                    break;
            }
        }

        private void FrmPaySavCard_Load(object sender, EventArgs e)
        {
            _needSpecial = true;
            if (!string.IsNullOrEmpty(tbxCardNo.Text.Trim()))
            {
                GetCardId();
            }
        }

        /// <summary>
        /// 勾选的专项/赠送储值行计入本次付款的专项储值明细；isBack 为退还
        /// </summary>
        private void getSpecSavFun(DataGridViewRow row, bool isBack = false)
        {
            if (row == null || !"1".Equals(SIString.TryStr(row.Cells["chk_item"].Value)))
            {
                return;
            }
            decimal payAmt = SIString.TryDec(row.Cells["available_amt"].Value);
            if (payAmt <= 0)
            {
                return;
            }
            t_rm_vip_specsav spec = new t_rm_vip_specsav()
            {
                flow_id = SIString.TryDec(row.Cells["flow_id"].Value),
                card_id = _savCardId,
                acc_num = SIString.TryDec(row.Cells["acc_num"].Value),
                dec_num = SIString.TryDec(row.Cells["dec_num"].Value),
                value_type = SIString.TryStr(row.Cells["value_type"].Value),
                check_flag = SIString.TryStr(row.Cells["check_flag"].Value),
                check_items = SIString.TryStr(row.Cells["check_items"].Value),
                pay_amt = isBack ? -payAmt : payAmt
            };
            if ("0".Equals(spec.value_type))
            {
                _lstSpecSav.Add(spec);
            }
            else
            {
                _lstSpecSavSend.Add(spec);
            }
        }

        /// <summary>
        /// 项目储值限定商品表；otherAmt 累加限定金额
        /// </summary>
        private DataTable GetDtTendVipInfo(ref decimal otherAmt)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("item_no"));
            dt.Columns.Add(new DataColumn("real_qty"));
            dt.Columns.Add(new DataColumn("sale_price"));
            dt.Columns.Add(new DataColumn("remain_qty"));
            dt.Columns.Add(new DataColumn("remain_amt"));
            foreach (t_rm_tend_vip_info tend in _lstTendVipInfo)
            {
                DataRow dr = dt.NewRow();
                dr[0] = tend.item_no;
                dr[1] = tend.real_qty;
                dr[2] = tend.sale_price;
                dr[3] = tend.remain_qty;
                dr[4] = tend.remain_qty * tend.sale_price;
                dt.Rows.Add(dr);
                otherAmt += Convert.ToDecimal(tend.limit_amt);
            }
            return dt;
        }

        /// <summary>
        /// 部类编码：按混合大类比较时取编码前半段
        /// </summary>
        private static string RtnDeptHalf(bool isMixFamily, string deptNo)
        {
            deptNo = SIString.TryStr(deptNo);
            return isMixFamily && deptNo.Length > 1 ? deptNo.Substring(0, deptNo.Length / 2) : deptNo;
        }
    }
}
