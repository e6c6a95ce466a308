using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Common;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 功能键(对话框)
        /// <summary>
        /// 系统设置
        /// </summary>
        public void SysSetUp()
        {
            if (CheckPayStateAndGrant(PosGrant.PosSysAdmin))
            {
                _needSpecial = false;
                new FrmSysSetup().ShowDialog();
            }
        }

        /// <summary>
        /// 修改登录密码(须联网)
        /// </summary>
        public void ChangePwd()
        {
            if (!CheckPayStateAndGrant(PosGrant.ChgOperPwd))
                return;
            _needSpecial = false;
            if (!ThreadPosOnline.IsOnline || !RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            new FrmChangePwd().ShowDialog();
        }

        private bool CheckPayStateAndGrant(PosGrant grant)
        {
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            string operId = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref operId, grant, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 更改仓库(无商品时)
        /// </summary>
        public void ChangeStock()
        {
            if (_posState != PosOpState.PLU || bindingSaleFlow.Count > 0)
            {
                ShowMessage(Language.GetString("#0559"));
                return;
            }
            string operid = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref operid, PosGrant.ChgStockNo, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            FrmStockSelect frm = new FrmStockSelect(RetailGlobal.Bll.GetStockList(RetailGlobal.BranchNo, false));
            _needSpecial = false;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                RetailGlobal.StoreNo = frm.StockNO;
                SetStoreInfo();
            }
        }

        /// <summary>
        /// 联网/断网销售切换
        /// </summary>
        public void ChangeNet()
        {
            string question = RetailGlobal.IsConnectonServer ? "当前为联网状态，确认转为断网销售？" : "当前为断网状态，确认转为联网销售？";
            if (MessageBox.Show(question, RetailGlobal.AppTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            if (RetailGlobal.IsConnectonServer)
            {
                RetailGlobal.NoConnecton = true;
                SetConectStatus();
            }
            else
            {
                RetailGlobal.NoConnecton = false;
                if (RetailGlobal.ServerBll.TestConnectionBD())
                {
                    SetConectStatus();
                }
                else
                {
                    RetailGlobal.NoConnecton = true;
                    MessageBox.Show("联网销售失败！请检查网络是否畅通。", RetailGlobal.AppTitle);
                }
            }
        }

        /// <summary>
        /// 线上积分订单
        /// </summary>
        public void OLScoreOrder()
        {
            if (CheckServer())
                new FrmOLScoreOrder().ShowDialog();
        }

        private bool CheckServer()
        {
            if (RetailGlobal.ServerBll.TestConnection())
                return true;
            _needSpecial = false;
            MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
            return false;
        }

        /// <summary>
        /// 要货单(dy)与缴款单(jk)：须有权限且联网
        /// </summary>
        public void FunKeyDm()
        {
            if (CheckSheetFunc(PosGrant.ViewDmSheet))
            {
                _isOpenCusOrderFlow = false;
                _needSpecial = false;
                new FrmDmSheet().ShowDialog();
            }
        }

        public void FunKeyJK()
        {
            if (CheckSheetFunc(PosGrant.JKSheet))
            {
                _needSpecial = false;
                new FrmJKSheet().ShowDialog();
            }
        }

        private bool CheckSheetFunc(PosGrant grant)
        {
            string opUserCode = RetailGlobal.CashierNo;
            string opUserPwd = "";
            if (!Gfunc.PosCheckGrant(ref opUserCode, grant, ref opUserPwd))
                return false;
            if (RetailGlobal.ServerBll.TestConnection())
                return true;
            _needSpecial = false;
            MessageBox.Show("无法连接到服务器，暂时不能使用该功能", RetailGlobal.AppTitle);
            return false;
        }

        /// <summary>
        /// 发票信息：开具、作废、打印、库存与查询税控发票
        /// </summary>
        public void FunKeyRTTFlow()
        {
            _needSpecial = false;
            new FrmTaxTicket().ShowDialog();
        }

        /// <summary>
        /// 存货盘点单：按暂存的盘点单进入盘点状态
        /// </summary>
        public void FunKeyPosCR()
        {
            if (_posState != PosOpState.PLU || bindingSaleFlow.Count > 0)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            _checkNo = RetailGlobal.Bll.GetTempCheckNoDTO();
            if (_checkNo == null || string.IsNullOrEmpty(_checkNo.sheet_no))
            {
                _checkNo = null;
                ShowMessage("没有存货盘点单！");
                return;
            }
            _posStatus = PosStatus.PD;
            InitUI(true);
        }

        /// <summary>
        /// 开钱箱(非交易)，记操作日志
        /// </summary>
        public void FunKeyOPD()
        {
            RetailGlobal.OperLogger.WriteLog(new LoggerModel
            {
                sheetNo = Gfunc.GetFlowNo(true),
                operType = "OPD",
                money = 0M,
                operId = RetailGlobal.CashierNo,
                strMemo = "",
                itemNo = "",
                salePrice = 0M,
                isGenFlowNo = true
            });
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "开钱箱", "开钱箱", 1);
            OpenCashbox();
            ShowMessage(Language.GetString("#0175"));
            ClearInput();
        }

        /// <summary>
        /// 订金收取、返还(客订单定制)：只做状态检查
        /// </summary>
        public void DepositCollectCustFunc()
        {
            CheckDepositCustFunc("订金收取");
        }

        public void DepositReturnCustFunc()
        {
            CheckDepositCustFunc("订金返还");
        }

        private void CheckDepositCustFunc(string funcName)
        {
            if (!CheckServer())
                return;
            _needSpecial = false;
            if (CurSaleWay == PosSaleWay.Return)
                MessageBox.Show("退货状态下" + funcName + "不可用！", RetailGlobal.AppTitle);
            else if (RetailGlobal.IsStudyFlag)
                MessageBox.Show(funcName + "在培训模式下不可用", RetailGlobal.AppTitle);
            else if (_posState == PosOpState.PAY)
                ShowMessage(Language.GetString("#0022"));
            else if (bindingSaleFlow.Count > 0)
                MessageBox.Show("已有商品在销售，不能" + funcName + "操作！", RetailGlobal.AppTitle);
        }

        /// <summary>
        /// 订金查询、客户自提(客订单定制)：本版无内容
        /// </summary>
        public void DepositQueryCustFunc()
        {
        }

        public void CusPickUpCustFunc()
        {
        }

        /// <summary>
        /// 蛋糕订货：有商品时进入订货；无商品时开关订货状态(退货时只开)
        /// </summary>
        public void ChangeCusOrderStatus()
        {
            string grantCashierNo = RetailGlobal.CashierNo;
            string msg = "";
            if (!Gfunc.PosCheckGrant(ref grantCashierNo, PosGrant.OrderItem, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            _needSpecial = false;
            if (_listSaleFlow.Count > 0)
            {
                _isOpenCusOrderFlow = true;
                FunKeyORD();
            }
            else if (CurSaleWay == PosSaleWay.Return)
            {
                _isOpenCusOrderFlow = true;
                ShowMessage(Language.GetString("#9005"));
            }
            else if (!_isOpenCusOrderFlow)
            {
                _isOpenCusOrderFlow = true;
                ShowMessage(Language.GetString("#9001"));
            }
            else if (MessageBox.Show("当前是处于蛋糕订货状态，是否取消蛋糕订货？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                _isOpenCusOrderFlow = false;
                ShowMessage(Language.GetString("#900"));
            }
        }

        /// <summary>
        /// 修改当前商品的批次
        /// </summary>
        public void ItemBarCodeModify(PosSaleWay curSaleWay)
        {
            string loginName = RetailGlobal.CashierNo;
            string passWord = "";
            if (!Gfunc.PosCheckGrant(ref loginName, PosGrant.PCUpdate, ref passWord))
            {
                _needSpecial = false;
                MessageBox.Show(passWord, RetailGlobal.AppTitle);
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }
            t_rm_saleflow row = bindingSaleFlow.Current as t_rm_saleflow;
            if (row.stock_type == "B")
            {
                ShowMessage("当前商品为标准商品类型，操作无效！");
                return;
            }
            if (CurSaleWay == PosSaleWay.Sale && _IsReturnBySheet && row.sell_way == 'B')
            {
                ShowMessage("当前商品为换货状态，操作无效！");
                return;
            }
            if (_isOpenCusOrderFlow)
            {
                ShowMessage("当前处于蛋糕订货状态，不允许修改批次信息！");
                return;
            }
            using (FrmItemBarCodeSelect frm = new FrmItemBarCodeSelect(row, curSaleWay, _listSaleFlow, false))
            {
                bool ok;
                if (frm.GetBatchCount() == 1)
                {
                    ok = frm.OneBatchVerification();
                }
                else
                {
                    _needSpecial = false;
                    ok = frm.ShowDialog() == DialogResult.OK;
                }
                if (ok)
                {
                    row.item_barcode = frm._itemBarCode;
                    row.produce_date = frm._produceDate;
                    row.valid_date = frm._validDate;
                }
            }
            bindingSaleFlow.ResetCurrentItem();
            DisplayMsg("ITEM", true);
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
        }

        /// <summary>
        /// 挂账回款：选挂账单(须联网、无商品)，按回款金额进入付款
        /// </summary>
        public bool FunKeyGsh()
        {
            if (CurSaleWay == PosSaleWay.Return)
            {
                ShowMessage("退货状态，此功能键无效!");
                return false;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                ShowMessage("该功能必须在联网下才可使用！");
                ClearInput();
                return false;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                MessageBox.Show("练习模式下该功能不能使用！", RetailGlobal.AppTitle);
                ClearInput();
                return false;
            }
            if (_posState != PosOpState.PLU || bindingSaleFlow.Count != 0)
            {
                ShowMessage("销售状态下且无商品时才可使用！");
                ClearInput();
                return false;
            }
            string opUserCode = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref opUserCode, PosGrant.GZHKAccount, ref _msgString))
            {
                ShowMessage("挂账回款取消！");
                ClearInput();
                return false;
            }
            _isOpenCusOrderFlow = false;
            FrmGZCusFlow frmGZCF = new FrmGZCusFlow(this);
            _needSpecial = false;
            if (frmGZCF.ShowDialog() != DialogResult.OK)
            {
                ShowMessage("取消挂账回款操作!");
                return false;
            }
            DtGzPay = frmGZCF.DtGzPay;
            if (gz_flow_no == string.Empty)
            {
                return false;
            }
            DataTable dtGCF = RetailGlobal.ServerBll.GetGZCustomerFlow(new StringBuilder().AppendFormat(" and flow_no in({0}) ", gz_flow_no).ToString());
            if (dtGCF == null || dtGCF.Rows.Count == 0)
            {
                ShowMessage("选择的挂账单号无效,请重新输入！");
                ClearInput();
                return false;
            }
            decimal tempAmt = 0;
            foreach (DataRow row in DtGzPay.Rows)
            {
                tempAmt += SIString.TryDec(row["pay_amt0"]);
            }
            if (tempAmt <= 0)
            {
                return false;
            }
            SetPosState(PosOpState.PAY);
            if (!string.IsNullOrEmpty(frmGZCF.Card_Id))
            {
                // 挂账会员只显示，不按会员价销售
                t_rm_vip_info vipInfo = Commen.CommonMethod.GetVipInfo(frmGZCF.Card_Id, 0, RetailGlobal.VipdctType);
                if (vipInfo != null)
                {
                    _vipInfo = vipInfo;
                    _vipSaleState = false;
                    SetVip();
                }
            }
            _saleTotalAmt = tempAmt;
            CalcBalancePayAmt();
            ClearInput();
            IsGZHK = true;
            using (FrmPay frmPay = new FrmPay(this, tempAmt))
            {
                _needSpecial = false;
                frmPay.ShowDialog();
            }
            return false;
        }
        #endregion
    }
}
