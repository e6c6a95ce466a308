/*
 * Runs a modal dialog where the user picks how a web order ships, by courier company or by
 * delivery staff, and enters a tracking number, then saves the choice to the online store service
 * and to the local server. On load, SetInfo shows the order number, fills both drop-down lists
 * behind a waiting box, and then restores any delivery details already held in the passed
 * parameter. The pair of radio buttons decides which combo box is visible, and F2 to F5, Enter and
 * Esc act as shortcuts for the on-screen controls. Confirm checks the visible selection, sends the
 * remote update, copies the returned details into a DTO for the local update, and closes with OK
 * only when both updates succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using eShop5POS.MODEL.WOrder;
using eShop5POS.UI;
using eShop5POS.WebServicePosInfo;

namespace eShop5POS
{
    public partial class FrmWOrderExpress : FrmBase
    {
        /// <summary>
        /// Read-only mode: when true, SetInfo disables every input and the OK button, and KeyDown
        /// ignores every key except Esc.
        /// </summary>
        private bool isShow;
        /// <summary>
        /// Caller-owned parameter object; btnOK_Click writes the user's choices straight into it,
        /// before validation, so a rejected attempt still leaves it changed.
        /// </summary>
        UpdateOrderDeliverParam orderParam;
        /// <summary>
        /// Replaced by the out value of the remote update in btnOK_Click, then used as the source
        /// for the local DTO.
        /// </summary>
        ExpressInfo expressInfo;
        public FrmWOrderExpress(UpdateOrderDeliverParam _orderParam = null,bool _isShow=false)
        {
            InitializeComponent();
            // isShow is stored only together with a non-null parameter, so passing null leaves the
            // dialog editable.
            if (_orderParam != null)
            {
                this.orderParam = _orderParam;
                this.isShow = _isShow;
            }
        }

        /// <summary>
        /// 重载表单信息
        /// </summary>
        private void SetInfo()
        {
            if (isShow)
            {
                radDeliveryType1.Enabled = false;
                radDeliveryType2.Enabled = false;
                cboBoxDeliveryType1.Enabled = false;
                cboBoxDeliveryType2.Enabled = false;
                txtBoxExpressNo.Enabled = false;
                btnOK.Enabled = false;
                slDeliveryType.Text = "配送方式：";
            }
            labOrder.Text = string.Format("订单编号：{0} ", orderParam.orderno);
            // The waiting box runs InitDropItems, so both combo boxes are bound before the code
            // below tries to select saved values in them.
            using (FrmWaitingBox frmWaiting = new FrmWaitingBox(InitDropItems, "正在初始化下拉列表，请稍后......"))
            {
                frmWaiting.ShowDialog(this);
            }
            
            //判断是否有快递信息
            if (orderParam != null && orderParam.delivery_type > 0)
            {
                // delivery_type 1 selects courier; any other positive value, for example 2,
                // selects delivery staff.
                radDeliveryType1.Checked = orderParam.delivery_type == 1 ? true : false ;
                radDeliveryType2.Checked = !radDeliveryType1.Checked;
                // Setting Checked to a value it already has raises no CheckedChanged, for example
                // radDeliveryType1, which starts checked. This direct call makes sure the labels
                // and visible combo box still match the restored choice.
                radDeliveryType_CheckedChanged(radDeliveryType1.Checked ? radDeliveryType1 : radDeliveryType2, null);
                //判断快递方式
                if (radDeliveryType1.Checked)
                {
                    slDeliver.Text = "快递公司：";

                    // Selecting by Id only takes effect if that Id is among the items bound by
                    // InitDropItems.
                    cboBoxDeliveryType1.SelectedValue = orderParam.express_company;
                    cboBoxDeliveryType1.SelectedText = orderParam.other_express_company_name;
                }
                //判断配送方式
                else if (radDeliveryType2.Checked)
                {
                    slDeliver.Text = "配送员：";
                    cboBoxDeliveryType2.SelectedValue = orderParam.delivery_man;
                }
                txtBoxExpressNo.Text = orderParam.other_express_no;
            }else
            {
                // With no saved delivery details, the dialog starts in courier mode.
                radDeliveryType1.Checked = true;
            }
        }

        private void InitDropItems(object sender,EventArgs e)
        {
            //快递公司初始化
            List<ExpressCompany> lstExpress = new List<ExpressCompany>();
            string message = string.Empty;
            // If the company list fails to load, the error is shown and the combo box stays
            // unbound, so its Tag stays null and radDeliveryType_CheckedChanged later reports the
            // list as empty.
            if (!WeChatStoreHelper.GetExpressCompany(out lstExpress,out message))
            {
                MessageBox.Show(message, RetailGlobal.AppTitle);
            }
            else
            {
                // An empty list is still bound below after the warning, so the combo box ends up
                // with no items rather than stale ones.
                if (lstExpress == null || lstExpress.Count <= 0)
                {
                    MessageBox.Show("快递公司列表没有获取到，请在微商城添加快递公司信息。",RetailGlobal.AppTitle);
                }
                // Binding goes through Invoke so the control updates run on the thread that owns
                // the form.
                this.Invoke(new Action(()=>
                {
                    cboBoxDeliveryType1.DataSource = lstExpress;
                    cboBoxDeliveryType1.DisplayMember = "expressname";
                    cboBoxDeliveryType1.ValueMember = "Id";
                    cboBoxDeliveryType1.Tag = lstExpress;
                }));
            }

            //配送员初始化
            List<DeliveryStaff> lstStaff = new List<DeliveryStaff>();
            message = string.Empty;
            if (!WeChatStoreHelper.GetDeliveryStaff(out lstStaff, out message))
            {
                MessageBox.Show(message, RetailGlobal.AppTitle);
                // Returning here leaves the staff combo box unbound, with a null Tag.
                return;
            }
            if (lstStaff == null || lstStaff.Count <= 0)
            {
                MessageBox.Show("配送员列表没有获取到，请在微商城添加配送员信息。", RetailGlobal.AppTitle);
            }
            this.Invoke(new Action(()=>
            {
                cboBoxDeliveryType2.DataSource = lstStaff;
                cboBoxDeliveryType2.DisplayMember = "staff_name";
                cboBoxDeliveryType2.ValueMember = "Id";
                cboBoxDeliveryType2.Tag = lstStaff;
            }));
            
        }
        #region 窗口事件
        //窗口加载事件
        private void FrmWOrderExpress_Load(object sender, EventArgs e)
        {
            SetInfo();
        }
        //获取当前按下的键，并进行响应
        private void FrmWOrderExpress_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so these keys arrive here before the focused control
            // sees them. KeyData must match exactly, so Shift+Enter or Ctrl+F2 do nothing.
            switch (e.KeyData)
            {
                case Keys.F2:
                    if (isShow) return;
                    radDeliveryType1.Checked = true;
                    radDeliveryType2.Checked = false;
                    // Called directly for the same reason as in SetInfo: if the radio was already
                    // checked, no event fires.
                    radDeliveryType_CheckedChanged(radDeliveryType1, e);
                    break;
                case Keys.F3:
                    if (isShow) return;
                    radDeliveryType1.Checked = false;
                    radDeliveryType2.Checked = true;
                    radDeliveryType_CheckedChanged(radDeliveryType2, e);
                    break;
                case Keys.F4:
                    if (isShow) return;
                    if (radDeliveryType1.Checked)
                    {
                        cboBoxDeliveryType1.Focus();
                    }
                    else if (radDeliveryType2.Checked)
                    {
                        cboBoxDeliveryType2.Focus();
                    }
                    break;
                case Keys.F5:
                    if (isShow) return;
                    txtBoxExpressNo.Focus();
                    txtBoxExpressNo.SelectAll();
                    break;
                // Esc is the only key still handled in read-only mode.
                case Keys.Escape:
                    this.btnCancel_Click(sender, e);
                    break;
                case Keys.Enter:
                    if (isShow) return;
                    this.btnOK_Click(sender, e);
                    break;
            }
        }
        //窗口关闭事件
        private void FrmWOrderExpress_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        #endregion
        #region 操作事件
        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //配送、快递
            orderParam.delivery_type = radDeliveryType1.Checked ? 1 : 2;
            // For delivery type 1 only the courier fields are written, and for type 2 only
            // delivery_man, so the field for the other mode keeps whatever value the caller passed
            // in.
            if (orderParam.delivery_type == 1)
            {
                // SelectedValue is read as long? via "as", so a null or non-long value leaves
                // express_company null; the guard below rejects that case as well.
                orderParam.express_company = cboBoxDeliveryType1.SelectedValue as long?;
                orderParam.other_express_company_name = cboBoxDeliveryType1.Text.Trim();
                // A null express_company compares false against 0, so it is tested separately.
                if (orderParam.express_company == null || orderParam.express_company <= 0)
                {
                    MessageBox.Show("没有选择快递公司,请选择快递公司后配送。", RetailGlobal.AppTitle);
                    return;
                }
            }
            else if (orderParam.delivery_type == 2)
            {
                // Same rule as for express_company: a null delivery_man is rejected by the guard
                // below.
                orderParam.delivery_man = cboBoxDeliveryType2.SelectedValue as long?;
                if (orderParam.delivery_man == null || orderParam.delivery_man <= 0)
                {
                    MessageBox.Show("没有选择配送员,请选择配送员后配送。", RetailGlobal.AppTitle);
                    return;
                }
            }
            

            // Every successful confirm marks the order with isotherexpress = 1 and the trimmed
            // tracking number, which may be empty.
            orderParam.isotherexpress = 1;
            orderParam.other_express_no = txtBoxExpressNo.Text.Trim();

            string message = string.Empty;
            expressInfo = new ExpressInfo();
            OrderDeliverStatus resultStatus = OrderDeliverStatus.None;
            // The remote update must succeed before anything is written locally. On failure its
            // message is shown and the dialog stays open.
            if (!WeChatStoreHelper.UpdateOrderDeliver(orderParam, out resultStatus, out expressInfo, out message))
            {
                MessageBox.Show(message, RetailGlobal.AppTitle);
                return;
            }
            // The local record is built from the details the service returned, not from
            // orderParam, so the local copy matches what the store accepted.
            UpdateOrderDeliverDTO orderDTO = new UpdateOrderDeliverDTO();
            orderDTO.orderno = expressInfo.orderno;
            orderDTO.delivery_type = expressInfo.delivery_type;
            orderDTO.delivery_man = expressInfo.delivery_man;
            orderDTO.delivery_man_name = expressInfo.delivery_man_name;
            orderDTO.express_company = expressInfo.express_company;
            orderDTO.other_express_company_name = expressInfo.express_company_name;
            orderDTO.other_express_no = expressInfo.express_no;
            if (!RetailGlobal.ServerBll.UpdateOrderDeliver(orderDTO, out message))
            {
                MessageBox.Show(message, RetailGlobal.AppTitle);
                return;
            }
            // The status returned by the remote call only chooses the success message. IsDeliver
            // and IsExpress report a shipment through staff or courier, and any other value gets
            // the generic success text.
            switch (resultStatus)
            {
                case OrderDeliverStatus.IsDeliver:
                    MessageBox.Show("线上订单已通过配送员发货，本地微订单信息已更新！", RetailGlobal.AppTitle);
                    break;
                case OrderDeliverStatus.IsExpress:
                    MessageBox.Show("线上订单已通过快递发货，本地微订单信息已更新！", RetailGlobal.AppTitle);
                    break;
                default:
                    MessageBox.Show("微订单信息更新成功！", RetailGlobal.AppTitle);
                    break;
            }
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the modal dialog with Cancel without touching orderParam, even in read-only
            // mode.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// 配送、快递方式切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radDeliveryType_CheckedChanged(object sender, EventArgs e)
        {
            // The handler reads the radios' current state, not the sender, so it gives the same
            // result whichever radio raised it. Switching radios raises it twice, once for each
            // button.
            if (radDeliveryType1.Checked)
            {
                slDeliver.Text = "选择快递公司：";
                this.cboBoxDeliveryType1.Visible = true;
                this.cboBoxDeliveryType2.Visible = false;
                // The Tag holds the list bound in InitDropItems. It is null if loading failed or
                // was skipped, and then the empty-list warning is shown.
                List<ExpressCompany> lstExpress = cboBoxDeliveryType1.Tag as List<ExpressCompany>;
                if (lstExpress == null || lstExpress.Count == 0)
                {
                    MessageBox.Show("快递公司信息为空,请在微商城增加快递公司信息。", RetailGlobal.AppTitle);
                }
            }
            else if (radDeliveryType2.Checked)
            {
                slDeliver.Text = "选择配送员：";
                this.cboBoxDeliveryType1.Visible = false;
                this.cboBoxDeliveryType2.Visible = true;
                List<DeliveryStaff> lstStaff = cboBoxDeliveryType2.Tag as List<DeliveryStaff>;
                if (lstStaff == null || lstStaff.Count == 0)
                {
                    MessageBox.Show("配送员信息为空,请在微商城增加配送员信息。", RetailGlobal.AppTitle);
                }
            }
        }
        #endregion
    }
}
