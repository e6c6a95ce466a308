/*
 * Implements function-key handlers on the main POS form: delivery upload, switching the stock
 * location, manual batch entry, JSF face binding and payment query, building the sale and pay
 * DataSet, looking up VIP consumption, rent and VAS queries, count-card recharge and consumption,
 * pulling a pdj flow into the current sale, and deposit refund. Most handlers first run guards on
 * shared form state (_posState, CurSaleWay, bindingSaleFlow, _listSaleFlow) and on RetailGlobal
 * flags, showing a message and returning on the first failure. Before a modal window opens,
 * _needSpecial is cleared. JSFPayQuery works on a background task, writes _vipInfo, _vipSaleState
 * and RetailGlobal.IsNewVip, and sets _jsfAutoResetEvent when the task ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using EVMETOR.ESHOP5.Kezhi;

using EVMETOR.MODEL;
using System.Threading.Tasks;
using System.Linq;
using System.Text;
using eShop5POS.Commen;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 外送上传
        /// <summary>
        /// Runs a chain of guards, then picks one of two delivery paths. Except for the first
        /// guard, each failing guard shows a message and stops the chain.
        /// </summary>
        public void FunKeyCSD()
        {
            // When the IsCustSend flag is off, the key does nothing: no message is shown and the
            // input is not cleared.
            if (!RetailGlobal.IsCustSend)
            {
                return;
            }
            // In return mode this shows a message and returns, so the remaining
            // checks and the upload do not run.
            if (CurSaleWay == PosSaleWay.Return)
            {
                this.ShowMessage("退货状态，此功能键无效!");
                return;
            }
            // The connection test runs before the study-mode and IsJC checks, so an offline till
            // reports only the offline message.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                this.ShowMessage("该功能必须在联网下才可使用！");
                ClearInput();
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("练习模式下该功能不能使用！", RetailGlobal.AppTitle);
                ClearInput();
                return;
            }
            // A single line in _listSaleFlow with IsJC set to true is enough to block the key,
            // whatever the other lines hold.
            if (_listSaleFlow.Exists(t => t.IsJC == true))
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("寄存下该外送功能不能使用！", RetailGlobal.AppTitle);
                ClearInput();
                return;
            }
            // For example, PLU state with three lines calls AddWsData. PLU state with no lines, or
            // any other state, calls QueryAndSaveWsData.
            if (_posState == PosOpState.PLU && this.bindingSaleFlow.Count > 0)
            {
                AddWsData();
            }
            else
            {
                QueryAndSaveWsData();
            }

        }
        #endregion

        #region 改变门店
        /// <summary>
        /// 改变门店仓位
        /// </summary>
        public void ChangeStock()
        {
            // Continues only in PLU state with an empty sale. For example, PLU state with one line
            // shows message #0559 and returns.
            if (_posState != PosOpState.PLU || this.bindingSaleFlow.Count > 0)
            {
                this.ShowMessage(Language.GetString("#0559"));
                return;
            }
            if (this._posState == PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0559"));
                return;
            }

            // The grant check starts from the current cashier number. It receives that number and
            // _msgString by ref, and _msgString supplies the text shown when the check fails.
            string operid = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref operid, PosGrant.ChgStockNo, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }


            // The selection form is filled with the stock list for the current branch, with the
            // flag argument set to false.
            DataTable dt = RetailGlobal.Bll.GetStockList(RetailGlobal.BranchNo, false);
            FrmStockSelect frm = new FrmStockSelect(dt);
            _needSpecial = false;

            // Only an OK result changes RetailGlobal.StoreNo and refreshes the store display
            // through SetStoreInfo. Cancelling leaves the store unchanged.
            DialogResult dlgResult = frm.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                RetailGlobal.StoreNo = frm.StockNO;
                SetStoreInfo();
            }
        }

        #endregion


        /// <summary>
        /// Returns true only when batch barcode, produce date and valid date were copied into
        /// saleflow. On every false path saleflow is left as it was. The CurSaleWay and
        /// _listSaleFlow parameters share names with the form's members, and these parameters are
        /// what gets passed to the batch form.
        /// </summary>
        bool CanInputBarcode(t_rm_saleflow saleflow, PosSaleWay CurSaleWay, List<t_rm_saleflow> _listSaleFlow)
        {
            DialogResult select = MessageBox.Show("该商品未找到批次信息，是否手动输入批次号? ", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
            if (select == DialogResult.Yes)
            {
                //录入批次
                FrmItemBarCodeSelect frm = new FrmItemBarCodeSelect(saleflow, CurSaleWay, _listSaleFlow, false);
                // With exactly one batch, the batch is checked by OneBatchVerification and no
                // dialog is shown. Any other count opens the selection dialog.
                if (frm.GetBatchCount() == 1)
                {
                    if (frm.OneBatchVerification())
                    {
                        saleflow.item_barcode = frm._itemBarCode;
                        saleflow.produce_date = frm._produceDate;
                        saleflow.valid_date = frm._validDate;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // The operator picks the batch here. Only an OK result copies the three batch
                    // fields.
                    _needSpecial = false;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        saleflow.item_barcode = frm._itemBarCode;
                        saleflow.produce_date = frm._produceDate;
                        saleflow.valid_date = frm._validDate;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                
            }
            else
            {
                return false;
            }
        }
        #region 结算
        /// <summary>
        /// Runs only when JSF is both enabled and initialised. After the commit, IsNewVip goes back
        /// to false; JSFPayQuery sets it to true when it creates a VIP.
        /// </summary>
        public void JSFVipCommit(t_rm_vip_info vip)
        {
            if (!RetailGlobal.IsOpenJsf || !RetailGlobal.IsJSFInitSuccess)
                return;
            Commen.JalviNoJSFHelper.JSFVipCommit(vip);
            RetailGlobal.IsNewVip = false;
        }

        /// <summary>
        /// Starts a fire-and-forget task and returns at once. The finally block sets
        /// _jsfAutoResetEvent after any outcome, including the early returns and caught exceptions
        /// inside the task. When the guard below returns before the task starts, the event is not
        /// set by this call.
        /// </summary>
        public void JSFPayQuery(t_rm_vip_info vipinfo2)
        {
            if (!RetailGlobal.IsOpenJsf || !RetailGlobal.IsJSFInitSuccess)
                return;

            Task.Factory.StartNew(() =>
            {
                try
                {
                    // The payment query result drives everything that follows. When status is
                    // false, the task does nothing but signal the event.
                    var model = RetailGlobal.father.PayQuery();
                    if (model.status)
                    {
                        // The code source depends on isDragonfly: when it is false the code comes
                        // from MsgData, and when it is true it comes from UidOrFaceCode.
                        string jsfcode = "";
                        if (!Commen.JalviNoJSFHelper.isDragonfly)
                        {
                            jsfcode = model.MsgData;
                        }

                        if (Commen.JalviNoJSFHelper.isDragonfly)
                        {
                            jsfcode = model.UidOrFaceCode;
                        }

                        // An empty code ends the task without binding, though the finally block
                        // still signals the event.
                        if (string.IsNullOrEmpty(jsfcode))
                        {
                            return;
                        }

                        //先查一次服务器有没有相关人脸信息，如果有，则本单不进行绑定
                        var cardid = RetailGlobal.ServerBll.GetCardIdByJsfID(jsfcode, !Commen.JalviNoJSFHelper.isDragonfly);

                        // When the server already maps this code to a card, the task neither binds
                        // nor creates a VIP.
                        if (!string.IsNullOrWhiteSpace(cardid))
                        {
                            return;
                        }

                        //如果会员ok，则直接绑定
                        if (vipinfo2 != null && !string.IsNullOrWhiteSpace(vipinfo2.card_id))
                        {
                            // Binds the code to the current VIP's card with an empty phone. The
                            // flag argument is the inverse of isDragonfly, matching the lookup
                            // call above.
                            RetailGlobal.ServerBll.BindFaceId(vipinfo2.card_id, jsfcode, !Commen.JalviNoJSFHelper.isDragonfly, "", true);
                        }
                        //否则，如果，会员不ok，需要下载会员信息,收银员设置允许创建会员的情况下，创建新会员
                        else
                        {
                            // This placeholder instance is replaced only when MakeVipByFace is
                            // set. Otherwise nothing is created or sent.
                            WebServicePosInfo.t_rm_vip_info vv = new WebServicePosInfo.t_rm_vip_info();
                            if (RetailGlobal.MakeVipByFace)//处理当前会员
                            {
                                {
                                    // Builds a VIP record from the face code and pushes it to the
                                    // server. A return value of 0 from SendVipInfo is treated as
                                    // success.
                                    vv = Commen.JalviNoJSFHelper.JSFCreateNewVip(jsfcode, "");

                                    int strMsg = RetailGlobal.ServerBll.SendVipInfo(vv);
                                    if (strMsg == 0)
                                    {
                                        // Reloads the new VIP by card id to make it the current
                                        // sale's VIP. Only the first sale line receives its
                                        // card_id. IsNewVip becomes true whenever the send
                                        // returned 0, even if this reload returns null.
                                        var vip = CommonMethod.GetVipInfo(vv.card_id, 0, RetailGlobal.VipdctType);
                                        if (vip != null)
                                        {
                                            _vipInfo = vip;
                                            _vipSaleState = true;
                                            if (_listSaleFlow.Count > 0)
                                            {
                                                _listSaleFlow[0].card_id = vip.card_id;
                                            }
                                        }

                                        RetailGlobal.IsNewVip = true;
                                    }
                                }
                            }
                        }
                    }

                }
                catch (Exception)
                {

                }
                finally
                {
                    // Signalling here in finally means a thread waiting on this event is released
                    // whether the query succeeded, returned early or threw.
                    _jsfAutoResetEvent.Set();
                }


            });



        }
        #endregion
        /// <summary>
        /// Prompts the operator to bind a face code and, when isDragonfly is set, a mobile number
        /// to the VIP. For example, with isDragonfly true, ali_faceid set and mobile empty, the
        /// early returns do not fire, bNoneBinding is false and bNoneBindingMS is true, so only the
        /// phone prompt appears. With isDragonfly false and wx_faceid empty, only the face prompt
        /// appears.
        /// </summary>
        private void BindFaceId(t_rm_vip_info vip)
        {
            // Same JSF enable-and-initialised gate as the other JSF methods. When it fails, no
            // prompt is shown.
            if (!RetailGlobal.IsOpenJsf || !RetailGlobal.IsJSFInitSuccess)
                return;

            //云微信
            if (!Commen.JalviNoJSFHelper.isDragonfly && !string.IsNullOrEmpty(vip.wx_faceid))
                return;
            //云支付宝,必须同时绑定手机号和支付宝
            if (Commen.JalviNoJSFHelper.isDragonfly && !string.IsNullOrEmpty(vip.ali_faceid) && !string.IsNullOrEmpty(vip.mobile))
                return;

            //表示一个都没有绑定,提示绑定
            var bNoneBinding = (!Commen.JalviNoJSFHelper.isDragonfly && string.IsNullOrEmpty(vip.wx_faceid))
                || (Commen.JalviNoJSFHelper.isDragonfly && string.IsNullOrEmpty(vip.ali_faceid));

            //表示还没有绑定手机号,提示绑定
            var bNoneBindingMS = Commen.JalviNoJSFHelper.isDragonfly && string.IsNullOrEmpty(vip.mobile);
            // Becomes true only when the face dialog is not confirmed. It then suppresses the
            // phone prompt further down.
            var bCancelBindValue = false;

            //是否弹出提示
            var bIsAllowTips = Gfunc.GetLocalSysParam("pos", "pos_jsf_notips", "0", RetailGlobal.InitFile) == "1";
            if (bNoneBinding && !bIsAllowTips)
            {
                var result = MessageBox.Show("是否要绑定人脸信息？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None,
       MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    FrmJsfFace frm = new FrmJsfFace();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            var jsfcode = frm.InputText;

                            if (string.IsNullOrEmpty(jsfcode))
                            {
                                MessageBox.Show("无法获取到人脸信息，请重试！", RetailGlobal.AppTitle);
                                return;
                            }

                            //先查一次服务器有没有相关人脸信息，如果有，则提示当前会员无法绑定，因为一份人脸信息只可以绑到定一个会员
                            var cardid = RetailGlobal.ServerBll.GetCardIdByJsfID(jsfcode, !Commen.JalviNoJSFHelper.isDragonfly);
                            // Card numbers are compared after ToUpper, so a code already bound to
                            // this same card, in any letter case, may be bound again. Only a
                            // different card blocks the binding.
                            if (!string.IsNullOrEmpty(cardid) && !vip.card_id.ToUpper().Equals(cardid.ToUpper()))
                            {
                                MessageBox.Show($"您的人脸信息已绑定卡号为{cardid}的卡，暂无法绑定，请先解绑！", RetailGlobal.AppTitle);
                                return;
                            }

                            string phone = "";
                            //支付宝需要绑定手机号
                            if (Commen.JalviNoJSFHelper.isDragonfly && string.IsNullOrEmpty(vip.mobile))
                            {
                                using (FrmJSFBindMobile frmPhone = new FrmJSFBindMobile())
                                {
                                    if (frmPhone.ShowDialog() == DialogResult.OK)
                                    {
                                        phone = frmPhone.Mobile;
                                    }
                                }
                                bNoneBindingMS = false;
                            }

                            // Returns a success flag that picks which message the operator sees.
                            var result2 = RetailGlobal.ServerBll.BindFaceId(vip.card_id, jsfcode, !Commen.JalviNoJSFHelper.isDragonfly, phone, true);
                            if (result2)
                            {
                                MessageBox.Show("人脸信息绑定成功！", RetailGlobal.AppTitle);
                            }
                            else
                            {
                                MessageBox.Show("人脸信息绑定失败！", RetailGlobal.AppTitle);
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception raised by the lookup or the bind call inside the try
                            // is reported as a binding failure rather than being rethrown.
                            MessageBox.Show("人脸信息绑定失败！", RetailGlobal.AppTitle);
                        }
                    }
                    else
                    {
                        bCancelBindValue = true;
                    }
                }
            }

            // A confirmed or declined face prompt leaves this path open. Only a cancelled face
            // dialog skips the phone-only prompt.
            if (!bCancelBindValue)
            {
                if (bNoneBindingMS && !bIsAllowTips)
                {
                    var result2 = MessageBox.Show("是否要绑定手机号？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None,
MessageBoxDefaultButton.Button1);
                    if (result2 == DialogResult.Yes)
                    {
                        string phone = "";
                        using (FrmJSFBindMobile frmPhone = new FrmJSFBindMobile())
                        {
                            if (frmPhone.ShowDialog() == DialogResult.OK)
                            {
                                phone = frmPhone.Mobile;
                            }
                        }
                        // An empty phone, for example from a cancelled phone form, makes no server
                        // call and shows no message.
                        if (!string.IsNullOrEmpty(phone))
                        {
                            // Binds the phone alone by passing an empty face code.
                            var result = RetailGlobal.ServerBll.BindFaceId(vip.card_id, "", !Commen.JalviNoJSFHelper.isDragonfly, phone, true);
                            if (result)
                            {
                                MessageBox.Show("绑定手机号成功！", RetailGlobal.AppTitle);
                            }
                            else
                            {
                                MessageBox.Show("绑定手机号失败！", RetailGlobal.AppTitle);
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Gets the table layout from the Bll first, then fills it with the flow identifiers, the
        /// VIP, and the sale and pay lines. The filled set is what GetVipCurConsumeAcc accepts.
        /// </summary>
        public DataSet GenSaleAndPayFlowDs(string flowNo, string stockNo, string counterNo, string salesMan,
   string shiftNo, string posId, string operid, t_rm_vip_info vip, List<t_rm_saleflow> listSaleflow, List<MODEL.t_rm_payflow> listPayflow)
        {
            DataSet SaleAndPayFlowDS = null;
            SaleAndPayFlowDS = RetailGlobal.Bll.GetSaleAndPayFlowTableArchitecture();
            RetailGlobal.Bll.FillSaleAndPayFlowData2Ds(SaleAndPayFlowDS, flowNo, stockNo, counterNo,
salesMan, shiftNo, posId, operid, vip, listSaleflow, listPayflow);
            return SaleAndPayFlowDS;
        }


        /// <summary>
        /// Returns 0 when offline or when the server call throws. isOnline becomes true only after
        /// a successful call and false only when offline; on an exception it keeps the caller's
        /// value. The DataSet is disposed only on success. For example, with no server connection
        /// the result is 0 and isOnline is false.
        /// </summary>
        public decimal GetVipCurConsumeAcc(DataSet ds, bool isStore, ref bool isOnline)
        {
            decimal result = 0;
            if (RetailGlobal.IsConnectonServer)
            {
                try
                {
                    result = RetailGlobal.ServerBll.GetVipCurConsumeAcc(ds, isStore);
                    if (ds != null)
                    {
                        ds.Dispose();
                    }
                    isOnline = true;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                isOnline = false;
            }
            return result;
        }

        #region 租赁查询
        /// <summary>
        /// 租赁查询
        /// </summary>
        public void RentQuery()
        {
            // Checks the connection before the pay state, so an offline till never reaches the
            // state message.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (_posState == PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return;
            }
            // Opens the rent service form modally. Nothing here reads its result.
            FrmRentService frm = new FrmRentService();
            _needSpecial = false;
            DialogResult dlgResult = frm.ShowDialog();

        }
        #endregion

        #region 增值服务查询
        /// <summary>
        /// 增值服务查询
        /// </summary>
        public void VASQuery()
        {
            // Same connection and pay-state guards as RentQuery, in the same order, before the VAS
            // form opens modally.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (_posState == PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return;
            }
            FrmVASQuery frm = new FrmVASQuery();
            _needSpecial = false;
            DialogResult dlgResult = frm.ShowDialog();
        }
        #endregion

        #region 彩票挂失
        /// <summary>
        /// 彩票挂失
        /// </summary>
        public void LotteryLoss()
        {
        }

        #endregion

        #region 计次                                                                                                                                                                                                                                                                                                                                                                        

        /// <summary>
        /// 计次充值
        /// </summary>
        public void JiCiRecharge()
        {
            // The grant check for JCRecharge runs before the connection test. A refusal shows the
            // msg text that the check filled in.
            string operid = RetailGlobal.CashierNo;
            string msg = "";
            if (!Gfunc.PosCheckGrant(ref operid, PosGrant.JCRecharge, ref msg))
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            FrmJiCiRecharge frm = new FrmJiCiRecharge();
            _needSpecial = false;
            DialogResult dlgResult = frm.ShowDialog();
        }
        /// <summary>
        /// 计次消费
        /// </summary>
        public void JiCiConsume()
        {
            // Same order as JiCiRecharge, but it checks the JCSale grant and opens the consumption
            // form.
            string operid = RetailGlobal.CashierNo;
            string msg = "";
            if (!Gfunc.PosCheckGrant(ref operid, PosGrant.JCSale, ref msg))
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            FrmJiCiConsume frm = new FrmJiCiConsume();
            _needSpecial = false;
            DialogResult dlgResult = frm.ShowDialog();
        }
        /// <summary>
        /// 计次套餐充值
        /// </summary>
        private void JiCiPackageRecharge()
        {

        }
        /// <summary>
        /// 计次套餐退款
        /// </summary>
        private void JiCiPackageRetOrder()
        {
        }
        #endregion
        #region 批多件
        /// <summary>
        /// Loads a pdj flow into the current sale by replaying each row through FunKeyPLU and then
        /// overwriting quantity, price, discount and salesman on each resulting line. Requires a
        /// connection, no study mode and PLU state.
        /// </summary>
        public void FunKeyPdjFlow()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                this.ShowMessage("培训模式下不允许使用该键!");
                return;
            }
            if (this._posState != PosOpState.PLU)
            {
                this.ShowMessage("当前销售状态不是正常销售，不能使用该键!");
                return;
            }
            FrmQueryPdjFlow frm = new FrmQueryPdjFlow();
            _needSpecial = false;
            frm.ShowDialog();
            if (frm.IsCancel == false && frm.SaleflowList != null)
            {
                // The trimmed flow number is recorded once. For example, loading "PD01 " twice
                // leaves a single "PD01" in _pdjFlowNoList.
                if (!_pdjFlowNoList.Contains(frm.PdjFlowNo.Trim()))
                {
                    _pdjFlowNoList.Add(frm.PdjFlowNo.Trim());
                }

                // Weight display is switched off while rows are replayed. The original value is
                // restored only if it was true to begin with.
                bool isDisplayWgt = false;
                if (BalanceFatory.IsDisplayWgt)
                {
                    isDisplayWgt = BalanceFatory.IsDisplayWgt;
                    BalanceFatory.IsDisplayWgt = false;
                }

                // Starts as an empty VIP object, so card_no below comes from this empty instance
                // when no VIP is found. Reading SaleflowList[0] requires the list to have at least
                // one row.
                t_rm_vip_info vipInfo = new t_rm_vip_info();
                if (!string.IsNullOrEmpty(frm.SaleflowList[0].card_id))
                {
                    t_rm_vip_info foundVip = CommonMethod.GetVipInfo(frm.SaleflowList[0].card_id, 0, RetailGlobal.VipdctType);
                    if (foundVip != null)
                    {
                        vipInfo = foundVip;
                        _vipInfo = vipInfo;
                        _vipSaleState = true;
                        this.SetVip();
                    }
                }
                List<t_rm_saleflow> temp = new List<t_rm_saleflow>();
                foreach (var saleflow in frm.SaleflowList)
                {
                    // Feeds the item number through the normal PLU key path. A return of 0 means a
                    // line was added and made current. Rows that fail are skipped.
                    InputText = saleflow.item_no;
                    if (FunKeyPLU(false) == 0)
                    {
                        t_rm_saleflow curFlow = this.bindingSaleFlow.Current as t_rm_saleflow;
                        if (curFlow != null)
                        {
                            // The quantity always comes from the pdj row. The price is overridden
                            // only when is_saleprice is set.
                            curFlow.sale_qnty = saleflow.sale_qnty;
                            if (saleflow.is_saleprice == true)
                            {
                                curFlow.is_saleprice = true;
                                curFlow.sale_price = saleflow.sale_price;
                                curFlow.sale_money = curFlow.sale_price * curFlow.sale_qnty;
                                // For example, source 10.00, sale 8.50 and qnty 3 give sale_money
                                // 25.50, pref_amt Round(3 × 1.50, 2) = 4.50 and spec_flag "pc".
                                curFlow.pref_amt = Math.Round(curFlow.sale_qnty * (curFlow.source_price - curFlow.sale_price), 2);
                                curFlow.spec_flag = (curFlow.sale_price == curFlow.source_price) ? string.Empty : "pc";
                                curFlow.spec_sheet_no = string.Empty;
                            }
                            //判断是否赠送
                            if (saleflow.sell_way == 'C')
                            {
                                // A row with sell_way 'C' becomes a free line: price and money are
                                // 0, and pref_amt is the full source value. For example, qnty 2 at
                                // source 5.25 gives pref_amt 10.50.
                                curFlow.is_saleprice = true;
                                curFlow.sell_way = 'C';
                                curFlow.sale_price = 0;
                                curFlow.sale_money = 0;
                                curFlow.pref_amt = Math.Round(curFlow.sale_qnty * curFlow.source_price, 2);
                                curFlow.spec_flag = string.Empty;
                                curFlow.spec_sheet_no = string.Empty;

                            }
                            else
                            {
                                // Non-free lines get their amounts recomputed from whatever price
                                // the line now holds. For example, when sale_price equals
                                // source_price, pref_amt is 0 and spec_flag is empty.
                                curFlow.sale_money = curFlow.sale_price * curFlow.sale_qnty;
                                curFlow.pref_amt = Math.Round(curFlow.sale_qnty * (curFlow.source_price - curFlow.sale_price), 2);
                                curFlow.spec_flag = (curFlow.sale_price == curFlow.source_price) ? string.Empty : "pc";
                                curFlow.spec_sheet_no = string.Empty;
                            }


                            // RetailGlobal.SaleMan is overwritten for each row, so the last
                            // replayed row's salesman stays global after the loop.
                            curFlow.sale_man = saleflow.sale_man;
                            curFlow.card_id = saleflow.card_id;
                            curFlow.card_no = vipInfo.card_flowno;
                            RetailGlobal.SaleMan = saleflow.sale_man;
                            SetSaleMan();

                            // Each line is cloned and then removed from the binding straight away.
                            // The clones are added back after the loop, so the grid ends with them
                            // in the list's order.
                            temp.Add(curFlow.Clone() as t_rm_saleflow);
                            this.bindingSaleFlow.RemoveCurrent();
                        }
                    }
                }
                temp.ForEach(p => { this.bindingSaleFlow.Add(p); });
                // Moves to the last line, redraws the grid and recalculates totals only after all
                // clones are re-added, so the totals include the edited amounts.
                this.bindingSaleFlow.MoveLast();
                this.GvSaleFlow.Refresh();
                this.SetTotalAmt();


                if (isDisplayWgt)
                {
                    BalanceFatory.IsDisplayWgt = isDisplayWgt;
                }
            }
        }
        #endregion

        #region 客订单
        /// <summary>
        /// 订金收取
        /// </summary>
        public void DepositCollectCustFunc()
        {
            // Guards run in this order: connection, return mode, study mode, pay state and, last,
            // an existing sale with goods.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (this.CurSaleWay == PosSaleWay.Return)
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("退货状态下订金收取不可用！", RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("订金收取在培训模式下不可用", RetailGlobal.AppTitle);
                return;
            }
            if (this._posState == PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return;
            }

            // With one or more lines already in the sale, the operator only sees a message. No
            // deposit form is opened here.
            bool bHasGoods = this.bindingSaleFlow.Count > 0 ? true : false;
            if (bHasGoods)
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("已有商品在销售，不能订金收取操作！", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 订金查询
        /// </summary>
        public void DepositQueryCustFunc()
        {
        }

        /// <summary>
        /// 客订单
        /// </summary>
        private void FunKeyORDCustFunc()
        {
        }

        /// <summary>
        /// 客户自提
        /// </summary>
        public void CusPickUpCustFunc()
        {
        }
        #endregion
        /// <summary>
        /// 订金返还
        /// </summary>
        public void DepositReturnCustFunc()
        {
            // Runs the same guard sequence as DepositCollectCustFunc, with refund wording in the
            // messages.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (this.CurSaleWay == PosSaleWay.Return)
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("退货状态下订金返还不可用！", RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("订金返还在培训模式下不可用", RetailGlobal.AppTitle);
                return;
            }
            if (this._posState == PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return;
            }

            bool bHasGoods = this.bindingSaleFlow.Count > 0 ? true : false;
            if (bHasGoods)
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("已有商品在销售，不能订金返还操作！", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 订金返还
        /// </summary>
        public void DepositReturn()
        {
            // Refunds a deposit. It resolves the deposit number on the server, confirms with the
            // operator, saves the refund to the server and then locally, updates the deposit
            // status, advances the flow number and prints a slip. The guards match
            // DepositReturnCustFunc, but here a sale with goods also returns.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (this.CurSaleWay == PosSaleWay.Return)
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("退货状态下订金返还不可用！", RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("订金返还在培训模式下不可用", RetailGlobal.AppTitle);
                return;
            }
            if (this._posState == PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return;
            }

            bool bHasGoods = this.bindingSaleFlow.Count > 0 ? true : false;
            if (bHasGoods)
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("已有商品在销售，不能订金返还操作！", RetailGlobal.AppTitle);
                return;
            }

            FrmRetInputFlowNo _frmRetInputFlowNo = new FrmRetInputFlowNo();
            _needSpecial = false;
            _frmRetInputFlowNo.ShowDialog();
            string orderFlowNo = _frmRetInputFlowNo.FlowNo;
            // Continues only when IsCancel reports true. A false value ends with the cancellation
            // message.
            if (!_frmRetInputFlowNo.IsCancel)
            {
                ShowMessage("订金返还操作取消");
                return;
            }
            if (orderFlowNo == "")
            {
                ShowMessage("请输入正确的订金单号!");
                return;
            }
            // The number may be partial. It must match exactly one "DJ" row: no rows gives an
            // error, and several rows ask for the full number.
            DataTable dtable = RetailGlobal.ServerBll.GetDepositQuery(RetailGlobal.BranchNo, orderFlowNo, "DJ");
            if (dtable == null || dtable.Rows.Count <= 0)
            {
                MessageBox.Show("请输入正确的订金单号!", RetailGlobal.AppTitle);
                return;
            }
            if (dtable.Rows.Count > 1)
            {
                MessageBox.Show("查询出有多条记录，请录入完整订金单号来返还订金", RetailGlobal.AppTitle);
                return;
            }
            // The full flow_no from the server row replaces the typed text for the rest of the
            // refund.
            orderFlowNo = dtable.Rows[0]["flow_no"].ToString();

            FrmDepositCollect frm = new FrmDepositCollect(true, orderFlowNo);

            DialogResult dlgResult = frm.ShowDialog();

            if (dlgResult == DialogResult.OK)
            {
                // Answering No aborts before anything is saved.
                DialogResult result = MessageBox.Show("确认前请选择付款方式，确认是否已选择付款方式操作退款？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                {
                    return;
                }
                WebServicePosInfo.t_rm_salespe_info model = new WebServicePosInfo.t_rm_salespe_info();
                model = frm.CusOrder;
                // The original pay way is kept for the pay record, while the order model sent to
                // the server is marked "RDJ".
                string spepayway = model.pay_way;
                model.pay_way = "RDJ";
                bool resultdj = true;
                string flowNo = Gfunc.GetFlowNo();
                // Builds a one-row pay table for the server with untyped columns. It is named
                // "DepositCollect" after the row is added.
                DataTable dt = new DataTable("");
                dt.Columns.Add(new DataColumn("flow_id"));
                dt.Columns.Add(new DataColumn("flow_no"));
                dt.Columns.Add(new DataColumn("branch_no"));
                dt.Columns.Add(new DataColumn("sell_way"));
                dt.Columns.Add(new DataColumn("sale_amount"));
                dt.Columns.Add(new DataColumn("pay_way"));
                dt.Columns.Add(new DataColumn("coin_no"));
                dt.Columns.Add(new DataColumn("coin_rate"));
                dt.Columns.Add(new DataColumn("pay_amount"));
                dt.Columns.Add(new DataColumn("oper_date"));
                dt.Columns.Add(new DataColumn("oper_id"));
                dt.Columns.Add(new DataColumn("counter_no"));
                dt.Columns.Add(new DataColumn("sale_man"));
                dt.Columns.Add(new DataColumn("cashier_no"));
                dt.Columns.Add(new DataColumn("memo"));
                dt.Columns.Add(new DataColumn("pay_flag"));
                dt.Columns.Add(new DataColumn("com_flag"));
                dt.Columns.Add(new DataColumn("other1"));
                dt.Columns.Add(new DataColumn("pay_card"));
                DataRow dr = dt.NewRow();
                dr["flow_id"] = 1;
                dr["flow_no"] = flowNo;
                // The server row takes its branch from StoreNo, while the local payflow below uses
                // BranchNo.
                dr["branch_no"] = RetailGlobal.StoreNo.Trim();
                dr["sell_way"] = "B";
                // The row uses sell_way "B", currency RMB at rate 1.00, and the same value for
                // sale_amount and pay_amount.
                dr["sale_amount"] = model.sale_amt;
                dr["pay_way"] = spepayway;
                dr["coin_no"] = "RMB";
                dr["coin_rate"] = 1.00m;
                dr["pay_amount"] = model.sale_amt;
                dr["oper_date"] = RetailGlobal.Bll.GetOperDataTime();
                dr["oper_id"] = RetailGlobal.CashierNo.Trim();
                dr["counter_no"] = RetailGlobal.CounterNo.Trim();
                dr["sale_man"] = RetailGlobal.SaleMan.Trim();
                dr["cashier_no"] = RetailGlobal.CashierNo.Trim();
                dr["memo"] = "#订金返还";
                dr["pay_flag"] = 1;
                dr["com_flag"] = 1;
                dr["other1"] = "";
                dr["pay_card"] = frm.PayCard;
                dt.Rows.Add(dr);
                dt.TableName = "DepositCollect";
                // The server save comes first. The local payflow is written only after it
                // succeeds, and a failure returns before any local write, status update or
                // printing.
                resultdj = RetailGlobal.ServerBll.SaveDepositCollect(model, dt);
                if (resultdj)
                {
                    // Mirrors the server row as a local payflow, with fresh random and
                    // operation-time values and empty card and VIP numbers.
                    MODEL.t_rm_payflow flow = new MODEL.t_rm_payflow();
                    flow.rdm_no = Gfunc.GetRandNo();
                    flow.flow_no = flowNo;
                    flow.flow_id = 1;
                    flow.branch_no = RetailGlobal.BranchNo.Trim();
                    flow.counter_no = RetailGlobal.CounterNo.Trim();
                    flow.sale_man = RetailGlobal.SaleMan.Trim();
                    flow.oper_id = RetailGlobal.CashierNo.Trim();
                    flow.sell_way = 'B';
                    flow.pay_way = spepayway;
                    flow.coin_rate = 1.00m;
                    flow.sale_amount = model.sale_amt;
                    flow.pay_amount = model.sale_amt;
                    flow.card_id = "";
                    flow.vip_no = "";
                    flow.memo = "#订金返还";
                    flow.oper_date = RetailGlobal.Bll.GetOperDataTime();
                    RetailGlobal.Bll.SaveDepositCollect(flow);
                }
                else
                {
                    MessageBox.Show("订金返还保存失败！", RetailGlobal.AppTitle);
                    return;
                }
                // Runs only after SaveDepositCollect succeeded, so the deposit status is
                // updated and the flow number advanced only when the server save returned true.
                // It passes both the original deposit order number and the new refund flow number.
                RetailGlobal.ServerBll.UpdateDepositStatus(orderFlowNo, flowNo, 0, RetailGlobal.CashierNo);
                Gfunc.SetFlowNo();
                List<String> reprintInfo = new List<string>();
                List<String> bottomInfo = new List<string>();
                string printStr;
                // The total is formatted with the POS amount format, and it is the same string
                // padded into the first line of the slip body.
                string total = model.sale_amt.ToString(RetailGlobal.PosSaleAmtPoint);
                string fenDian = "分店：" + RetailGlobal.BranchName;
                string cashierName = "收银员：" + RetailGlobal.CashierName;
                string time = RetailGlobal.DefDateTime.ToString("yyyy.MM.dd HH:mm") + "\r\n";
                printStr = "订金返还：";

                // The PadLeft width is PrtLen minus the byte counts of label and total under
                // Encoding.Default. For example, if the label counts 10 bytes, "100.00" counts 6
                // and PrtLen is 32, the width is 16, so 10 spaces go before the total.
                printStr = printStr + total.PadLeft(RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(printStr) - System.Text.Encoding.Default.GetByteCount(total), ' ');
                // The reprint lines hold branch and cashier, then the refund flow number, then the
                // time with a trailing line break. The bottom lines carry the amount and the
                // customer fields from the order.
                reprintInfo.Add(fenDian + "   " + cashierName);
                reprintInfo.Add(flowNo);
                reprintInfo.Add(time);

                bottomInfo.Add(printStr);
                bottomInfo.Add("客户编码:" + model.temp_cust_no);
                bottomInfo.Add("客户名称:" + model.cust_name);
                bottomInfo.Add("客户电话:" + model.cust_tel);
                bottomInfo.Add("联系人:" + model.cust_man);
                bottomInfo.Add("客户备注1:" + model.cust_other1);
                bottomInfo.Add("客户备注2:" + model.cust_other2);


                BalanceBase bEquipment = BalanceFatory.GetBll(BalanceFatory.Balance);
                // A PC balance device with a configured printer prints the slip itself and ends
                // the method. Otherwise the POS printer path runs below.
                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bEquipment != null && bEquipment._isPCBalance)
                {
                    ((IPCPrinterCashDrawerBase)bEquipment).FJYPrint(flowNo, reprintInfo, bottomInfo);
                    return;
                }
                // The order matters: open the printer, clear the text buffer, add the header, add
                // the body, send, and close.
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader(flowNo, false);
                Gfunc.PrintFJYAtOnce(reprintInfo, bottomInfo);
                Gfunc.SendToPrint(true);
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }
    }
}
