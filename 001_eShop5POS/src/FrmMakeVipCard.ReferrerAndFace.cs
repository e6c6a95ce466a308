/*
 * Event handlers for the member-card form handle the baby details, card-number reading, the
 * referrer lookup, binding and querying a face ID, the status label and disposal. Most handlers
 * read switches on RetailGlobal (server connection, card reader, face settings, system parameters)
 * and then write results into the form's text boxes, so later handlers and the save path see them.
 * Server-backed steps call showMessage before and after, with the closing message in a finally
 * block. Fields shared with the rest of the class, such as isInit and faceDate, are set here.
 */
using System;
using System.Data;

using System.Windows.Forms;
using System.Drawing;


using EVMETOR.MODEL;
using eShop5POS.Commen;

using FaceRecognition;
using FaceRecognition.Model;

namespace eShop5POS
{
    /// <summary>
    /// 会员制卡
    /// </summary>
    public partial class FrmMakeVipCard : Form
    {
        /// <summary>
        /// 宝宝姓名
        /// </summary>
        private void txtBabyName_TextChanged(object sender, EventArgs e)
        {
            // The helper code box is recomputed from the baby name on every edit, so it always
            // follows the latest name.
            txtZJM.Text = SIString.GetSpellCode(txtBabyName.Text);
        }
        //是否有宝宝改变触发
        private void cbxIsBirth_SelectedValueChanged(object sender, EventArgs e)
        {
            // Only the exact text "是" enables the baby fields; any other selection, including
            // empty, clears and disables them.
            if (cbxIsBirth.Text == "是")
            {
                txtBabyName.Enabled = true;
                cbxBabySex.Enabled = true;
                txtZJM.Enabled = true;
                DateBabyBirthday.Enabled = true;
            }
            else
            {
                // Name and helper code are emptied and the birthday picker is unchecked before
                // disabling, so no stale baby data stays on the form when the answer is no; the
                // sex selection is left as it is.
                txtBabyName.Text = "";
                txtZJM.Text = "";
                txtBabyName.Enabled = false;
                cbxBabySex.Enabled = false;
                txtZJM.Enabled = false;
                DateBabyBirthday.Checked = false;
                DateBabyBirthday.Enabled = false;
            }
        }

        /// <summary>
        /// 读取卡号按钮事件
        /// </summary>
        private void btnReadIC_Click(object sender, System.EventArgs e)
        {
            // The server connection is checked before the reader is touched, because the card read
            // ends in a server query through btnQuery_Click.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            CardNoInput();
        }

        /// <summary>
        /// 卡号输入
        /// </summary>
        private bool CardNoInput()
        {
            // isInit is cleared before the user is prompted, so it is false even when the prompt
            // is cancelled or the reader is missing.
            isInit = false;
            var strCardNo = "";
            if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle, 
                MessageBoxButtons.OKCancel, MessageBoxIcon.None,
                 MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
            {
                return false;
            }
            // A null reader and the placeholder Device.Null type are both refused, so GetCardId is
            // only called on a real device.
            if (RetailGlobal.CardReadWirter == null || 
                RetailGlobal.CardReadWirter is eShop5POS.Device.Null)
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return false;
            }
            try
            {
                // DoEvents lets pending window messages run, so the form repaints after the
                // confirmation box closes and before the reader call blocks.
                Application.DoEvents();
                strCardNo = RetailGlobal.CardReadWirter.GetCardId();
                tbxCardNo.Text = strCardNo;
                // The query runs with null sender and args, so btnQuery_Click must not rely on
                // them; the method returns true only if both the read and the query finish without
                // throwing.
                btnQuery_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 卡名称键盘录入事件
        /// </summary>
        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace, which always passes so a full field can still be
            // shortened.
            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }
            // Once the text holds 20 or more characters every other key is swallowed; for example,
            // at 20 characters typing "a" is rejected but backspace still works.
            if (txtName.Text.Length >= 20)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 卡名称更改事件
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Like the baby name, the member name refreshes its own helper code field on each
            // change.
            txtVipZJM.Text = SIString.GetSpellCode(txtName.Text);
        }

        /// <summary>
        /// Resolves whatever was typed or scanned into a referrer's card ID. The code goes through
        /// GetCardNo first, then the server lookup, a choice when several members match, a second
        /// info lookup, and a card status check. Only an active card is written back into
        /// txtReferrer_id; every failure path empties and refocuses the box instead.
        /// </summary>
        private void btnReferrer_id_Click(object sender, EventArgs e)
        {
            try
            {
                string idCode = string.Empty; //id码
                idCode = txtReferrer_id.Text;
                //解析二维码
                idCode = CommonMethod.GetCardNo(idCode);
                try
                {
                    showMessage("正在获取推荐人会员信息......");
                    // The finally block below updates the status label on every exit, including
                    // the early returns and thrown exceptions inside this block.
                    DataTable dt = RetailGlobal.ServerBll.GetListVipCard(idCode, 0, "", false, false);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        /*---------------处理会员选择----------------*/
                        if (dt.Rows.Count > 1)
                        {
                            // With several matches, a record picked by GetVipInfoByRow is used
                            // directly only when IsVipJZFirst is on; otherwise the selection
                            // dialog decides, and cancelling it clears the referrer.
                            t_rm_vip_info jsDad = CommonMethod.GetVipInfoByRow(idCode, dt, false, true);
                            if (RetailGlobal.IsVipJZFirst && jsDad != null)
                            {
                                idCode = jsDad.card_id;
                            }
                            else
                            {
                                FrmVipSelect frm = new FrmVipSelect(dt,false);
                                frm.TopMost = true;
                                DialogResult result = frm.ShowDialog();
                                if (result == DialogResult.OK)
                                {
                                    idCode = frm.CardNo;
                                }
                                else
                                {
                                    txtReferrer_id.Text = "";
                                    txtReferrer_id.Focus();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            idCode = dt.Rows[0]["card_id"].ToString();
                        }
                        // Info is read a second time with different flags for the chosen card ID;
                        // a null result is reported the same way as no rows at all.
                        t_rm_vip_info vipInfo = CommonMethod.GetVipInfoByRow(idCode, dt, true, true);
                        if (vipInfo == null)
                        {
                            MessageBox.Show(string.Format(Language.GetString("#0112"), new object[0]), RetailGlobal.AppTitle);
                            txtReferrer_id.Text = "";
                            txtReferrer_id.Focus();
                            return;
                        }

                        //检查会员卡状态是否正常
                        if (!vipInfo.card_status.Equals('0')) //不为正常状态。[(0、正常，1、无效，2、挂失，3、作废，4、黑名单)]
                        {
                            // Any status other than '0' blocks the referrer. Codes 1 to 4 map to
                            // their labels, and any other code keeps the default label set here.
                            string bl = "无效";

                            switch (vipInfo.card_status)
                            {
                                case '1':
                                    bl = "无效";
                                    break;
                                case '2':
                                    bl = "挂失";
                                    break;
                                case '3':
                                    bl = "作废";
                                    break;
                                case '4':
                                    bl = "黑名单";
                                    break;
                            }
                            MessageBox.Show(string.Format(Language.GetString("#0115"), bl), RetailGlobal.AppTitle);
                            txtReferrer_id.Text = "";
                            txtReferrer_id.Focus();
                            return;
                        }
                        // The box is overwritten with the resolved card ID, so a scanned or
                        // partial code becomes the real card number.
                        txtReferrer_id.Text = idCode;
                        txtReferrer_id.Focus();
                    }
                    else
                    {
                        MessageBox.Show(string.Format(Language.GetString("#0112"), new object[0]), RetailGlobal.AppTitle);
                        txtReferrer_id.Text = "";
                        txtReferrer_id.Focus();
                        return;
                    }
                }
                finally
                {
                    showMessage("获取推荐人会员信息结束......");
                }

            }
            catch (Exception ex)
            {
                // Exceptions from parsing, lookup or the dialogs end here after the status label
                // has been updated.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 身份证号码 键入
        /// </summary>
        private void txtCardID_TextChanged(object sender, EventArgs e)
        {

            //设置身份证等同会员卡卡号
            if (RetailGlobal.VipIdeqTel)
            {
                //会员卡号等同手机号，修改会员手机号
                txtCardNO.Text = txtCardID.Text;
                // While VipIdeqTel is on, both the card number and the mobile field mirror each
                // keystroke in txtCardID.
                txtMobile.Text = txtCardID.Text;
            }
        }
        /// <summary>
        /// 获取人脸信息
        /// </summary>
        private void btnGetFaceId_Click(object sender, EventArgs e)
        {
            // Two face paths exist. The first is used when the JSF feature is both enabled and
            // initialised; otherwise the IsUseFace path runs; if neither applies, only a message
            // is shown.
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)//开启慧眼识人，且已经初始化成功
            {
                try
                {
                    txtName.Focus();//使输入框立刻失焦，触发可能的输比Wx、alifaceID的输入
                    FrmJsfFace jsfRF = new FrmJsfFace();
                    // Any dialog result other than OK leaves the form unchanged.
                    DialogResult diresult = jsfRF.ShowDialog();

                    if (diresult == DialogResult.OK)
                    {
                        string faceID = jsfRF.InputText;
                        if (string.IsNullOrEmpty(faceID))
                        {
                            MessageBox.Show("慧眼识人人脸识别会员查询异常", RetailGlobal.AppTitle);
                            return;
                        }
                        //检查该人脸ID是否已被绑定过
                        string cardId = RetailGlobal.ServerBll.GetCardIdByJsfID(faceID, !JalviNoJSFHelper.isDragonfly);
                        // A face ID already tied to a card is refused and its card number shown,
                        // so one face is never bound to two members. The lookup's second argument
                        // is the negation of isDragonfly.
                        if (!string.IsNullOrEmpty(cardId))
                        {
                            MessageBox.Show(string.Format("慧眼识人识别该人脸ID已绑定会员，卡号[{0}]", cardId.Trim()), RetailGlobal.AppTitle);
                            return;
                        }
                        //赋值

                        if (RetailGlobal.father != null)
                        {
                            // Only the two XML7016 device types write into the WeChat face field;
                            // every other type writes into the Ali face field.
                            if (RetailGlobal.father.FaceDeviceType == ModelTypeNew.XML7016_WX
                                || RetailGlobal.father.FaceDeviceType == ModelTypeNew.XML7016_DOUBLE)
                            {
                                txtWxFaceId.Text = faceID;//微信只有一个摄像头，格式和阿里蜻蜓一样，都监听这一个
                            }
                            else
                            {
                                txtAliFaceId.Text = faceID;
                            }

                            // When the card ID can still be edited, a new 12-digit card number is
                            // generated from the current time in yyMMddHHmmss form. It is copied
                            // to txtCardNO, so two cards made within the same second would get the
                            // same number.
                            if (txtCardID.Enabled)//能输入卡号，手机号
                            {
                                txtCardID.Text = DateTime.Now.ToString("yyMMddHHmmss");
                                txtCardNO.Text = txtCardID.Text;
                                if (JalviNoJSFHelper.isDragonfly)
                                {
                                    //蜻蜓，让用户绑手机号
                                    using (FrmJSFBindMobile frm = new FrmJSFBindMobile())
                                    {
                                        if (frm.ShowDialog() == DialogResult.OK)
                                        {
                                            txtMobile.Text = frm.Mobile;
                                        }
                                    }
                                }
                            }
                            else if (string.IsNullOrEmpty(txtMobile.Text) && JalviNoJSFHelper.isDragonfly)
                            {
                                //平台号为空，且新发，蜻蜓，弹出框提示用户绑定手机号
                                using (FrmJSFBindMobile frm = new FrmJSFBindMobile())
                                {
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        txtMobile.Text = frm.Mobile;
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("慧眼识人人脸识别会员查询异常,无法获取设备类型.", RetailGlobal.AppTitle);
                            return;
                        }

                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("慧眼识人人脸识别会员查询异常，异常信息：" + ex.Message, RetailGlobal.AppTitle);
                    Gfunc.WriteErrorLog("慧眼识人人脸识别会员查询异常，异常信息：" + ex.Message);
                }
            }
            else if (RetailGlobal.IsUseFace)//启用人脸识别功能
            {
                try
                {
                    // Without a registration, three successful captures are allowed: the counter
                    // is checked here while it is 0, 1 or 2, and it rises only after a face was
                    // found.
                    if (!RetailGlobal.IsFaceRegister)
                    {
                        if (RetailGlobal.TryFaceTimes > 2)
                        {
                            MessageBox.Show("人脸识别功能试用次数已用完！", RetailGlobal.AppTitle);
                            return;
                        }
                    }
                    //参数，新会员信息也有该参数
                    ParentCtrlInfo pctrl = new ParentCtrlInfo();
                    pctrl.Size = this.Size; //父窗体的大小
                    pctrl.Locatoion = this.Location; //父窗体的位置
                    //调用人脸识别匹配会员信息
                    try
                    {
                        showMessage("正在获取人脸识别信息......");
                        // The result goes into the faceDate field rather than a local, so it stays
                        // available to the rest of the form after this handler returns.
                        faceDate = FaceMarager.SelectFaceData(pctrl, true);
                    }
                    finally
                    {
                        showMessage("获取人脸识别信息结束......");
                    }
                    //判断是否查询到人脸识别信息
                    if (faceDate == null || faceDate.FaceID == null)
                    {
                        MessageBox.Show("未查询到平台上的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }
                    //成功赋值 人脸识别ID
                    if (!RetailGlobal.IsFaceRegister)
                    {
                        RetailGlobal.TryFaceTimes++;
                    }
                    // This path stores a fixed marker in the WeChat face field instead of an ID;
                    // the real data stays in faceDate.
                    txtWxFaceId.Text = "已记录";
                }
                catch (Exception ex)
                {
                    // Errors on this path are only logged, with no message to the user, unlike the
                    // JSF path.
                    Gfunc.WriteErrorLog("人脸识别会员查询异常，异常信息：" + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("未开启人脸识别功能！", RetailGlobal.AppTitle);
            }
        }

        //显示消息
        private void showMessage(string message)
        {
            // TryStr turns the input into a string first, and PadRight only pads, so messages of
            // 36 characters or more are shown whole.
            lblMsg.Text = SIString.TryStr(message).PadRight(36);
        }

        //自动去掉无效的卡号
        private void timer1_Tick(object sender, EventArgs e)
        {
            // While keyboard entry of member cards is off, anything in tbxCardNo is wiped on each
            // tick whenever that box has focus, so its text must be used before the next tick.
            MyDelegateUI delegateUI = new MyDelegateUI(delegate ()
            {
                if (!RetailGlobal.IsVipKeyInput)
                {
                    if (tbxCardNo.Focused)
                    {
                        tbxCardNo.Text = "";
                    }
                }
            });
            // Invoke needs a window handle, so ticks that come before the handle exists are
            // skipped.
            if (this.IsHandleCreated)
            {
                tbxCardNo.Invoke(delegateUI);
            }
        }

        /// <summary>
        /// 用户缴款
        /// </summary>　　
        private void btnPayCard_Click(object sender, EventArgs e)
        {
            // A non-blank card ID is trimmed and passed to the top-up form; otherwise the form
            // opens with no card.
            if (!string.IsNullOrEmpty(txtCardID.Text.Trim()))
            {
                FrmSavCardAdd frmSavCardAdd = new FrmSavCardAdd(txtCardID.Text.Trim());
                frmSavCardAdd.ShowDialog();
            }
            else
            {
                FrmSavCardAdd frmSavCardAdd = new FrmSavCardAdd();
                frmSavCardAdd.ShowDialog();
            }
        }
        /// <summary>
        /// Looks up an existing member by face through the JSF feature and fills the form through
        /// GetCardId. The make and edit buttons stay disabled unless a card ID comes back, and the
        /// detail groups are locked whatever the result.
        /// </summary>
        private void btnFaceQuery_Click(object sender, EventArgs e)
        {
            //是否开启慧眼识人
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                try
                {
                    FrmJsfFace jsfRF = new FrmJsfFace();
                    DialogResult result = jsfRF.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        string faceID = jsfRF.InputText;
                        if (string.IsNullOrEmpty(faceID))
                        {
                            MessageBox.Show("慧眼识人人脸识别会员查询异常", RetailGlobal.AppTitle);
                            return;
                        }
                        if (RetailGlobal.father != null)
                        {
                            //界面赋值
                            btnMake.Enabled = false;
                            btnEdit.Enabled = false;
                            GetCardId(false, true, faceID);
                            if (txtCardID.Text.Trim() != "" && txtCardID.Text != null)
                            {
                                btnMake.Enabled = true;
                                // Edit is re-enabled unless the system parameter pos_vip_edit_end
                                // is exactly "1".
                                btnEdit.Enabled = RetailGlobal.Bll.GetSysParm("pos_vip_edit_end") == "1" ? false : true;
                            }
                            //禁用页面控件
                            groupBox1.Enabled = false;
                            // groupBox1 and groupBox3 are always locked after a face query;
                            // groupBox4 is locked only when TradeVersions, trimmed, equals "2".
                            groupBox3.Enabled = false;
                            string tradeVersion = RetailGlobal.Bll.GetSysParm("TradeVersions").Trim();
                            if (tradeVersion == "2")
                            {
                                groupBox4.Enabled = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("慧眼识人人脸识别会员查询异常,无法获取设备类型.", RetailGlobal.AppTitle);
                            return;
                        }

                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("慧眼识人人脸识别会员查询异常，异常信息：" + ex.Message, RetailGlobal.AppTitle);
                    Gfunc.WriteErrorLog("慧眼识人人脸识别会员查询异常，异常信息：" + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("慧眼识人暂未开启或未初始化!", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose; when disposing is
            // false, this override does nothing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // as FrmBase: Mono's Form.Dispose(false) on the finalizer thread lays out the owner, which may be gone
            if (disposing)
                base.Dispose(disposing);
        }
    }
}
