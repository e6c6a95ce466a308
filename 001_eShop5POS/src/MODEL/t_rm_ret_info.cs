/*
 * Carries the state of one return: whether it is tied to an original sale, the source flow number,
 * reason, refund pay way and stored-value card, the original item and payment tables, and
 * member-card data for the Kezhi layer. Most members start non-null: strings start empty,
 * ReturnPayWay starts as "RMB", SaleDt is an empty DataTable and PayDt an empty list. PayWayDt
 * starts null, and the explicit It_rm_ret_info.PayWayDt keeps that null away from interface
 * callers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;

namespace eShop5POS.MODEL
{
    /// <summary>
    /// Serializing this object includes SaleDt and both lists, so their element types must also be
    /// serializable for it to succeed.
    /// </summary>
    [Serializable]
    public class t_rm_ret_info : It_rm_ret_info
    {
        #region class Properties

        /// <summary>
        /// 按销售单退货
        /// </summary>
        private bool _isReturnBySheet = false;

        /// <summary>
        /// 退货源流水号
        /// </summary>
        private string _returnSrcFlowNo = "";

        /// <summary>
        /// 退货备注原因
        /// </summary>
        private string _returnMemo = "";

        /// <summary>
        /// 退货返款介质   原付款方式
        /// </summary>
        private string _returnPayWay = "RMB";

        /// <summary>
        /// 原付款储值卡号，若原实际付款为现金，为空
        /// </summary>
        private string _returnSavCardNo = "";

        /// <summary>
        /// 小票品种表
        /// </summary>
        private DataTable _saleDt = new DataTable();

        /// <summary>
        /// 小票付款表
        /// </summary>
        private List<t_rm_saleflow> _payDt = new List<t_rm_saleflow>();

        /// <summary>
        /// 退货后返还的餐券券码
        /// </summary>
        private string _rdmNo = string.Empty;

        /// <summary>
        /// Interface view of PayWayDt that converts each t_rm_payflow to It_rm_payflow through
        /// ExtensionMethod.Get. It has only a getter, so code using the interface cannot replace
        /// PayWayDt.
        /// </summary>
        System.Collections.Generic.List<EVMETOR.ESHOP5.Kezhi.It_rm_payflow> It_rm_ret_info.PayWayDt
        {
            get
            {
                List<t_rm_payflow> val = this.PayWayDt;
                if (val == null)
                {
                    // An empty list stands in only for this conversion; the PayWayDt property
                    // itself stays null.
                    val = new List<t_rm_payflow>();
                }
                return ExtensionMethod.Get<t_rm_payflow, It_rm_payflow>(val);
            }
        }

        /// <summary>
        /// 客至会卡号
        /// </summary>
        private string _kzNo = string.Empty;

        /// <summary>
        /// 客至会卡手机号
        /// </summary>
        private string _kzMobile = string.Empty;

        /// <summary>
        /// 按销售单退货
        /// </summary>
        public bool IsReturnBySheet
        {
            get
            {
                return this._isReturnBySheet;
            }
            set
            {
                this._isReturnBySheet = value;
            }
        }

        /// <summary>
        /// 退货源流水号
        /// </summary>
        public string ReturnSrcFlowNo
        {
            get
            {
                return this._returnSrcFlowNo;
            }
            set
            {
                this._returnSrcFlowNo = value;
            }
        }

        /// <summary>
        /// 退货备注原因
        /// </summary>
        public string ReturnMemo
        {
            get
            {
                return this._returnMemo;
            }
            set
            {
                this._returnMemo = value;
            }
        }

        /// <summary>
        /// 退货返款介质   原付款方式
        /// </summary>
        public string ReturnPayWay
        {
            get
            {
                return this._returnPayWay;
            }
            set
            {
                this._returnPayWay = value;
            }
        }

        /// <summary>
        /// 原付款储值卡号，若原实际付款为现金，为空
        /// </summary>
        public string ReturnSavCardNo
        {
            get
            {
                return this._returnSavCardNo;
            }
            set
            {
                this._returnSavCardNo = value;
            }
        }

        /// <summary>
        /// 小票品种表
        /// </summary>
        public DataTable SaleDt
        {
            // The setter accepts any value, including null, which replaces the empty table created
            // at construction.
            get
            {
                return this._saleDt;
            }
            set
            {
                this._saleDt = value;
            }
        }

        /// <summary>
        /// 小票付款表
        /// </summary>
        public List<t_rm_saleflow> PayDt
        {
            // As with SaleDt, assigning null here removes the empty list this object started with.
            get
            {
                return this._payDt;
            }
            set
            {
                this._payDt = value;
            }
        }

        /// <summary>
        /// 退货后返还的餐券券码
        /// </summary>
        public string RdmNo
        {
            get
            {
                return this._rdmNo;
            }
            set
            {
                this._rdmNo = value;
            }
        }

        /// <summary>
        /// 原付款方式
        /// </summary>
        public List<t_rm_payflow> PayWayDt
        {
            // No initialiser, so this is null until assigned, unlike PayDt.
            get;
            set;
        }

        #region 客至会属性

        /// <summary>
        /// 客至会卡号
        /// </summary>
        public string KzNo
        {
            // Starts as string.Empty, so an object with no member card reads as "" rather than
            // null.
            get
            {
                return this._kzNo;
            }
            set
            {
                this._kzNo = value;
            }
        }

        /// <summary>
        /// 客至会卡手机号
        /// </summary>
        public string KzMobile
        {
            // Also starts as string.Empty and is not checked against KzNo.
            get
            {
                return this._kzMobile;
            }
            set
            {
                this._kzMobile = value;
            }
        }
        /// <summary>
        /// 退货客至扣减退款
        /// </summary>
        public decimal KzAmt { get; set; }
        #endregion

        #endregion
    }
}
