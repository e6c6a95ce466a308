/*
 * Looks up a member card by the typed card number or by a face id, fills the edit form from the
 * matching server row, and writes the card id onto a physical card through the global card
 * reader/writer. GetCardId does the lookup and sets the shared isInit, _cardId and _cardNo fields.
 * MakeCard calls GetCardId when isInit is false and goes on only when the lookup passed
 * validation. The query button runs the lookup and leaves the field groups locked; the edit button
 * checks the cashier's grant and unlocks them. Key-up handlers strip special characters from the
 * card fields, and the sales person button resolves a sales person id.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using FaceRecognition.Model;
using System.Data.SQLite;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public partial class FrmMakeVipCard : Form
    {
        /// <summary>
        /// Reads the raw number from txtCardNO when isMake is true, otherwise from tbxCardNo, and
        /// queries the server by face id or by card number. When several rows match, it picks one;
        /// it then checks the card's status and copies the chosen row into the form controls. Every
        /// early return leaves isInit false. The try blocks have only finally clauses, so
        /// exceptions from the server calls or the date conversions leave this method and reach the
        /// caller.
        /// </summary>
        private void GetCardId(bool isMake, bool isFaceQuery = false, 
            string faceId = "")
        {
            // Cleared first so that any failed or cancelled lookup leaves isInit false, which
            // MakeCard checks before writing a card.
            isInit = false;
            string cardNo;
            if (isMake)
            {
                cardNo = txtCardNO.Text.Trim();
            }
            else
            {
                cardNo = tbxCardNo.Text.Trim();
            }
            cardNo = Commen.CommonMethod.GetCardNo(cardNo);
            #region 获取会员卡号
            try
            {
                showMessage("正在获取会员信息......");
                DataTable dt = null;
                // On the face path the typed number is not used for the query, but cardNo is still
                // passed to GetVipInfoByRow below.
                if (isFaceQuery)
                {
                    dt = RetailGlobal.ServerBll.GetSingleAllVipCardOnlyFaceId(faceId, 0, "", 
                        !Commen.JalviNoJSFHelper.isDragonfly);
                }
                else
                {
                    dt = RetailGlobal.ServerBll.GetListVipCard(cardNo, 0, "",
                        false, false);
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    t_rm_vip_info vipInfo;
                    // With several rows, GetVipInfoByRow is first called with its third argument
                    // false. If IsVipJZFirst is on and that returns a record, its card_id is taken
                    // without asking. Otherwise the operator chooses from a dialog.
                    if (dt.Rows.Count > 1)
                    {
                        vipInfo = Commen.CommonMethod.GetVipInfoByRow(cardNo, dt, 
                            false, true);

                        if (RetailGlobal.IsVipJZFirst && vipInfo != null)
                        {
                            cardNo = vipInfo.card_id;
                        }
                        else
                        {
                            // Cancelling the dialog clears the ids and the input box and returns,
                            // so isInit stays false.
                            FrmVipSelect frm = new FrmVipSelect(dt, false);
                            frm.TopMost = true;
                            DialogResult frmResult = frm.ShowDialog();
                            if (frmResult == DialogResult.OK)
                            {
                                cardNo = frm.CardNo;
                            }
                            else
                            {
                                _cardId = "";
                                _cardNo = "";
                                tbxCardNo.Text = "";
                                tbxCardNo.Focus();
                                return;
                            }
                        }
                    }
                    else
                    {
                        // With exactly one row, its card_id is used directly.
                        cardNo = dt.Rows[0]["card_id"].ToString();
                    }

                    // Resolves the final record for the chosen cardNo, this time with the third
                    // argument true.
                    vipInfo = Commen.CommonMethod.GetVipInfoByRow(cardNo, dt, true, true);

                    if (vipInfo == null)
                    {
                        MessageBox.Show(Language.GetString("#0112"),
                           RetailGlobal.AppTitle);
                        _cardId = "";
                        _cardNo = "";
                        return;
                    }
                    // Only status '0' with a positive use_num passes. For example, status '0' with
                    // use_num 3 continues, while use_num 0 or status '1' shows message #0115 and
                    // clears the ids.
                    if (vipInfo.card_status != '0' || vipInfo.use_num <= 0)
                    {
                        MessageBox.Show(Language.GetString("#0115"),
                            RetailGlobal.AppTitle);
                        _cardId = "";
                        _cardNo = "";
                        return;
                    }
                    // Reached only after both the null check and the status check have passed.
                    isInit = true; //查询会员无误

                    _cardId = vipInfo.card_id;
                    _cardNo = vipInfo.card_flowno;
                    if (!string.IsNullOrEmpty(_cardId))
                    {
                        // Single quotes are doubled so the DataTable.Select filter stays valid; a
                        // card id A'1 becomes the filter card_id='A''1'.
                        DataRow[] dtRows = dt.Select(string.Format(" card_id='{0}' ", _cardId.Replace("'", "''")));
                        if (dtRows != null && dtRows.Length > 0)
                        {
                            // wx_face_id takes precedence over Faceid. faceDate.FaceID and face_id
                            // are set only when wx_face_id is empty and Faceid holds a value.
                            if (dt.Columns.Contains("wx_face_id")
                                && dtRows[0]["wx_face_id"] != null
                                && dtRows[0]["wx_face_id"].ToString() != "")
                            {
                                txtWxFaceId.Text = "已记录";
                                jsf_faceid = dtRows[0]["wx_face_id"].ToString();
                            }
                            else if (dt.Columns.Contains("Faceid")
                                && dtRows[0]["Faceid"] != null
                                && dtRows[0]["Faceid"].ToString() != "")
                            {
                                txtWxFaceId.Text = "已记录";
                                faceDate.FaceID = dtRows[0]["Faceid"].ToString();
                                face_id = dtRows[0]["Faceid"].ToString();
                            }
                            else
                            {
                                txtWxFaceId.Text = "未记录";
                            }

                            // Checked separately from the block above. When both wx_face_id and
                            // ali_face_id are present, jsf_faceid ends up holding the ali_face_id
                            // value because it is assigned last.
                            if (dt.Columns.Contains("ali_face_id")
                                && dtRows[0]["ali_face_id"] != null
                                && dtRows[0]["ali_face_id"].ToString() != "")
                            {
                                txtAliFaceId.Text = "已记录";
                                jsf_faceid = dtRows[0]["ali_face_id"].ToString();
                            }
                            else
                            {
                                txtAliFaceId.Text = "未记录";
                            }

                            // With IsOpenJsf on, the marker text is replaced by the stored id
                            // itself. btnEdit_Click unlocks a face box only when its text is
                            // neither empty nor the not-recorded marker.
                            if (RetailGlobal.IsOpenJsf)
                            {
                                if (dt.Columns.Contains("wx_face_id")
                                    && dtRows[0]["wx_face_id"] != null
                                    && dtRows[0]["wx_face_id"].ToString() != "")
                                {
                                    txtWxFaceId.Text = dtRows[0]["wx_face_id"].ToString();
                                }
                                if (dt.Columns.Contains("ali_face_id")
                                    && dtRows[0]["ali_face_id"] != null
                                    && dtRows[0]["ali_face_id"].ToString() != "")
                                {
                                    txtAliFaceId.Text = dtRows[0]["ali_face_id"].ToString();
                                }
                            }

                            // These columns are read without a Contains check, so the row is
                            // expected to carry all of them.
                            cmbCardType.SelectedValue = dtRows[0]["card_type"].ToString();
                            txtCardID.Text = dtRows[0]["card_id"].ToString();
                            txtCardNO.Text = dtRows[0]["card_no"].ToString();
                            txtName.Text = dtRows[0]["vip_name"].ToString();
                            txtPwd.Text = dtRows[0]["card_pass"].ToString();
                            txtPwd2.Text = dtRows[0]["card_pass"].ToString();
                            txtTel.Text = dtRows[0]["vip_tel"].ToString();
                            txtMobile.Text = dtRows[0]["mobile"].ToString();
                            txtEmail.Text = dtRows[0]["vip_email"].ToString();
                            cmbSex.Text = dtRows[0]["vip_sex"].ToString();
                            txtTax.Text = dtRows[0]["vip_tax"].ToString();
                            dateInDate.Value = dtRows[0]["oper_date"].ToString().TryDateTime(RetailGlobal.DefDateTime);
                            // The stored bth_flag value is used directly as the combo box index.
                            cmbBthFlag.SelectedIndex = dtRows[0]["bth_flag"].ToString().TryInt();
                            // An empty birthday leaves the picker at whatever value it already
                            // held.
                            if (dtRows[0]["birthday"].ToString() != "")
                                dateBirthday.Value = Convert.ToDateTime(dtRows[0]["birthday"].ToString());
                            txtFatherCard.Text = dtRows[0]["father_card"].ToString();
                            if (dtRows[0]["sale_id"].ToString() != "")
                            {
                                txtSaleID.Text = dtRows[0]["sale_id"].ToString();
                            }
                            _cardPw = dtRows[0]["card_pass"].ToString();
                            txtAddress.Text = dtRows[0]["vip_add"].ToString();
                            txtUseNum.Text = dtRows[0]["use_num"].ToString();
                            txtOperName.Text = dtRows[0]["oper_id"].ToString();
                            txtOperBranch.Text = dtRows[0]["branch_no"].ToString();
                            // Convert.ToDateTime throws on an empty or malformed value, and the
                            // exception leaves this method because the enclosing try has only a
                            // finally.
                            dateVipStart.Value = Convert.ToDateTime(dtRows[0]["vip_start_date"].ToString());
                            dateVipEnd.Value = Convert.ToDateTime(dtRows[0]["vip_end_date"].ToString());
                            dateSavStart.Value = Convert.ToDateTime(dtRows[0]["sav_start_date"].ToString());
                            dateSavEnd.Value = Convert.ToDateTime(dtRows[0]["sav_end_date"].ToString());
                            // vip_credentials is stored starting at 1 and the combo box index
                            // starts at 0. A value of "2" selects index 1, and a missing value
                            // defaults to 1, which selects index 0.
                            cmbIDType.SelectedIndex = dtRows[0]["vip_credentials"].ToString().TryInt(1) - 1;
                            txtSocialID.Text = dtRows[0]["social_id"].TryStr();
                            txtBZ.Text = dtRows[0]["memo"].ToString();
                            txtVipZJM.Text = dtRows[0]["vip_zjm"].TryStr();
                            txtReferrer_id.Text = dtRows[0]["referrer_id"].TryStr();
                            // The referrer box stays editable only while no referrer is recorded.
                            txtReferrer_id.Enabled = txtReferrer_id.Text.Trim().TryStr() == string.Empty;
                        }

                        //母婴销售时查询母婴特性信息
                        string tradeVersions = RetailGlobal.Bll.GetSysParm("TradeVersions").Trim(); //当前版本
                        // When TradeVersions is "2", the baby fields are cleared before the fetch
                        // so values from an earlier member do not remain if the server returns
                        // nothing.
                        if (tradeVersions == "2")   //母婴销售
                        {
                            cbxBabySex.SelectedIndex = 0; //初始值
                            cbxBrand.SelectedIndex = 0;
                            txtBabyName.Text = "";
                            cbxBabySex.Text = "";
                            this.DateBabyBirthday.Text = string.Empty; 
                            txtPowderedMilk1.Text = "";
                            txtPowderedMilk2.Text = "";
                            txtPowderedMilk3.Text = "";
                        
                            WebServicePosInfo.t_rm_vip_info_spec_mombaby MombabyModel = null;
                            // This try only guarantees the closing status message; a failure in
                            // GetMombabySpecInfo still leaves the method.
                            try
                            {
                                showMessage("正在获取孕婴特性信息......");
                                MombabyModel = RetailGlobal.ServerBll.GetMombabySpecInfo(_cardId);
                              
                            }
                            finally
                            {
                                showMessage("获取孕婴特性信息结束......");
                            }

                            if (MombabyModel != null)
                            {
                                txtBabyName.Text = MombabyModel.BabyName;
                                // Any value other than "M" is shown as 女.
                                cbxBabySex.Text = MombabyModel.BabySex == "M" ? "男" : "女";
                                if (MombabyModel.BabyBirthday != null)
                                {
                                    this.DateBabyBirthday.Value = Convert.ToDateTime(MombabyModel.BabyBirthday.ToString());
                                }
                                // The brand is matched by SelectedValue, so the combo box's value
                                // member must hold the stored brand codes.
                                cbxBrand.SelectedValue = MombabyModel.DiaperBrand;
                                txtPowderedMilk1.Text = MombabyModel.FirstMilkBrand;
                                txtPowderedMilk2.Text = MombabyModel.SecondMilkBrand;
                                txtPowderedMilk3.Text = MombabyModel.ThirdMilkBrand;
                                txtMotherName.Text = MombabyModel.MotherName;
                                if (MombabyModel.PreBirthDate != null)
                                {
                                    this.DatePreDate.Value = Convert.ToDateTime(MombabyModel.PreBirthDate.ToString());
                                }

                                // Only "1" is shown as 是; any other value, including null, is
                                // shown as 否.
                                cbxIsBirth.Text = MombabyModel.BirthFlag == "1" ? "是" : "否";
                                txtZJM.Text = MombabyModel.BabyZJM;
                                txtMotherName.Text = MombabyModel.MotherName;
                            }
                        }
                    }
                }
                else
                {
                    // No rows at all: a message is shown, the input and ids are cleared, and focus
                    // returns to the query box.
                    MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                    tbxCardNo.Text = "";
                    _cardId = "";
                    _cardNo = "";
                    tbxCardNo.Focus();
                    return;
                }
            }
            finally
            {
                // Runs on every exit, including the early returns and exceptions.
                showMessage("查询会员信息结束......");
            }
            #endregion
        }
        /// <summary>
        /// 发卡功能
        /// </summary>
        private void MakeCard()//生成卡
        {
            // A lookup run from here reads the number from txtCardNO.
            if (!isInit)
            {
                GetCardId(true);
            }
            if (!isInit)
            {
                return;
            }
            try
            {
                #region 检查发卡标志
                try
                {
                    RetailGlobal.Bll.LogInfo("开始检查会员发卡状态：" + this.CardId);
                    showMessage("正在检查会员发卡状态......");

                    // GetOneVipComflag is called twice, so two server requests are made. A trimmed
                    // value of "1" marks the card as already issued.
                    if (!string.IsNullOrEmpty(RetailGlobal.ServerBll.GetOneVipComflag(this.CardId))
                        && RetailGlobal.ServerBll.GetOneVipComflag(this.CardId).Trim() == "1")
                    {
                        MessageBox.Show("会员卡 " + this.CardNo.Trim()
                            + " 已发过卡，不能再发卡！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                finally
                {
                    showMessage("检查会员发卡状态结束......");
                }
                #endregion

                #region 物理重置初始密码
                RetailGlobal.Bll.LogInfo("重置初始密码SetIcrwPass");
                // A false result stops the process before anything on the server is changed.
                if (!RetailGlobal.CardReadWirter.SetIcrwPass())
                {
                    MessageBox.Show("发卡失败", RetailGlobal.AppTitle);
                    return;
                }
                #endregion

                #region 重新读卡，检查卡状态
                RetailGlobal.Bll.LogInfo("开始初始读卡，检查卡状态GetCardId");
                // If nothing is read, the used-card check is skipped and the process goes straight
                // to updating the server flag.
                string readCarId = RetailGlobal.CardReadWirter.GetCardId();
                RetailGlobal.Bll.LogInfo("开始初始读卡，读取到卡号：" + readCarId);
                if (!string.IsNullOrEmpty(readCarId) && readCarId.Trim() != "")
                {
                    try
                    {
                        RetailGlobal.Bll.LogInfo("检查会员卡内信息是否有效：" + readCarId);
                        showMessage("检查会员卡内信息是否有效......");

                        // A true result means the read id already belongs to a member, and the
                        // operator must confirm overwriting it.
                        if (RetailGlobal.ServerBll.CheckVipCardId(readCarId))
                        {
                            RetailGlobal.Bll.LogInfo("当前卡已被使用：" + readCarId);
                            DialogResult usedRet = MessageBox.Show("当前卡已被使用，卡号是："
                                + readCarId.Trim() + "，是否覆盖当前信息？",
                                RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (usedRet != DialogResult.Yes)
                            {
                                return;
                            }
                            RetailGlobal.Bll.LogInfo("当前卡已被使用，覆盖当前信息：" + readCarId);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed check does not stop the process on its own; the operator still
                        // decides whether to overwrite.
                        RetailGlobal.Bll.LogInfo("检查会员卡内信息是否有效报错：" + ex.ToString());
                        DialogResult usedRet = MessageBox.Show("检测卡内信息发生异常，卡内信息为："
                            + readCarId.Trim() + "，是否覆盖当前信息？",
                            RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (usedRet != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    finally
                    {
                        RetailGlobal.Bll.LogInfo("检查会员卡内信息结束");
                        showMessage("检查会员卡内信息结束......");
                    }
                }
                #endregion

                #region 更新服务器发卡标志
                try
                {
                    showMessage("正在更新会员发卡状态......");
                    RetailGlobal.Bll.LogInfo("正在更新会员发卡状态：" + this.CardId);
                    // A false result stops the process before anything is written to the card.
                    if (!RetailGlobal.ServerBll.UpdateComFlag(this.CardId))
                    {
                        MessageBox.Show("更新发卡标志失败，请重新发卡！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                finally
                {
                    RetailGlobal.Bll.LogInfo("更新会员发卡状态结束：" + this.CardId);
                    showMessage("更新会员发卡状态结束......");
                }
                #endregion

                #region 发卡
                try
                {
                    showMessage("正在写卡......");
                    RetailGlobal.Bll.LogInfo("开始写卡：" + this.CardId);

                    // The password is written first and then the card id, as the log lines record.
                    // Exceptions from either call reach the outer catch.
                    RetailGlobal.CardReadWirter.MakCard(this.CardId);
                    RetailGlobal.Bll.LogInfo("更新读写密码完成：" + this.CardId);
                    RetailGlobal.CardReadWirter.SetCardId(this.CardId);
                    RetailGlobal.Bll.LogInfo("更新卡号完成：" + this.CardId);
                }
                finally
                {
                    RetailGlobal.Bll.LogInfo("写卡结束：" + this.CardId);
                    showMessage("写卡结束......");
                }
                #endregion
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.LogInfo("写卡发生异常：" + ex.ToString());
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            // Reached only when no step returned early or threw.
            MessageBox.Show("发卡成功！", RetailGlobal.AppTitle);
        }
       

        /// <summary>
        /// Disables make and edit, runs the lookup from tbxCardNo, then enables them again from the
        /// contents of txtCardID. GetCardId fills that box on success but does not clear it on
        /// failure.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            btnMake.Enabled = false;
            btnEdit.Enabled = false;
 
            GetCardId(false);
            if (txtCardID.Text.Trim() != "" && txtCardID.Text != null)
            {
                btnMake.Enabled = true;
                    // Editing is allowed unless the system parameter pos_vip_edit_end is "1".
                    btnEdit.Enabled = RetailGlobal.Bll.GetSysParm("pos_vip_edit_end") != "1";
            }
            // After a query the detail groups stay read-only until btnEdit_Click unlocks them.
            groupBox1.Enabled = false;
            groupBox3.Enabled = false;
            //母婴销售时查询母婴特性信息
            string tradeVersions = RetailGlobal.Bll.GetSysParm("TradeVersions").Trim(); //当前版本
            if (tradeVersions == "2")   //母婴销售
            {
                groupBox4.Enabled = false;
            }
        }
        private void btnMake_Click(object sender, EventArgs e)
        {
            MakeCard();
        }
        /// <summary>
        /// Requires a queried card and the GModVip grant. On refusal, PosCheckGrant returns false
        /// and fills rStr with the message shown; posNo is passed by reference.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (txtCardID.Text.Trim() == "")
            {
                MessageBox.Show("请先查询会员卡，然后再进行修改操作！", RetailGlobal.AppTitle);
                return;
            }
            string posNo = RetailGlobal.CashierNo;
            string rStr = string.Empty;
            if (!Gfunc.PosCheckGrant(ref posNo, PosGrant.GModVip, ref rStr))
            {
                MessageBox.Show(rStr, RetailGlobal.AppTitle);
                return;
            }


            // ChangVipType decides whether the card type can be changed.
            cmbCardType.Enabled = RetailGlobal.ChangVipType;//卡类型是否可以更改


            txtCardID.Enabled = false;
            btnSend.Enabled = true;
            groupBox1.Enabled = true;
            groupBox3.Enabled = true;
            //开启金纯系列人脸设备后允许修改人脸编号
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                // Because of the else-if, at most one face box is unlocked. The wx box is unlocked
                // only for the two listed device types and only when it holds a real id rather
                // than the not-recorded marker. The ali branch does not test the device type.
                bool isJsfDevice = RetailGlobal.father.FaceDeviceType == ModelTypeNew.FACE_JSL || RetailGlobal.father.FaceDeviceType == ModelTypeNew.FACE_JSCAPP;
                if (isJsfDevice && !"未记录".Equals(txtWxFaceId.Text.Trim())&& !string.IsNullOrEmpty(txtWxFaceId.Text.Trim()))
                {
                    txtWxFaceId.ReadOnly = false;
                    //金纯设备开启微信支付宝人脸的时候 要允许操作会员修改人脸信息
                    txtWxFaceId.Enabled = true;
                }
                else if (!"未记录".Equals(txtAliFaceId.Text.Trim()) && !string.IsNullOrEmpty(txtAliFaceId.Text.Trim()))
                {
                    txtAliFaceId.ReadOnly = false;
                    //金纯设备开启微信支付宝人脸的时候 要允许操作会员修改人脸信息
                    txtAliFaceId.Enabled = true;
                }
            }
            //母婴销售时查询母婴特性信息
            string tradeVersions = RetailGlobal.Bll.GetSysParm("TradeVersions").Trim(); //当前版本
            // The baby group is unlocked only when TradeVersions is "2", matching the query that
            // filled it.
            if (tradeVersions == "2")   //母婴销售
            {
                groupBox4.Enabled = true;
            }
            // 营业员
            if (!RetailGlobal.Bll.CheckSalesPerson(RetailGlobal.CashierNo, RetailGlobal.BranchNo))
            {
                txtSaleID.Enabled = false;
                btnSelectSaleMan.Visible = false;
            }
            else
            {
                txtSaleID.Enabled = true;
                btnSelectSaleMan.Visible = true;
            }
        }



        private void txtName_Click(object sender, EventArgs e)
        {
            txtName.SelectAll();
        }



        private void txtCardNO_Leave(object sender, EventArgs e)
        {
        }

        private void txtCardNO_TextChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Strips special characters on every key-up. Assigning Text moves the caret, so it is put
        /// back at the end whenever the text changed, and typing continues there.
        /// </summary>
        private void txtCardID_KeyUp(object sender, KeyEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtCardID.Text))
            {
                string tmpStr = txtCardID.Text.Trim();
                txtCardID.Text = SIString.ReplaceSpecialStr(txtCardID.Text.Trim());
                if (!tmpStr.Equals(txtCardID.Text.Trim()))
                {
                    txtCardID.SelectionStart = txtCardID.Text.Length;
                }
            }
        }

        /// <summary>
        /// Same stripping as the card id box, applied to the card number box.
        /// </summary>
        private void txtCardNO_KeyUp(object sender, KeyEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtCardNO.Text))
            {
                string tmpStr = txtCardNO.Text.Trim();
                txtCardNO.Text = SIString.ReplaceSpecialStr(txtCardNO.Text.Trim());
                if (!tmpStr.Equals(txtCardNO.Text.Trim()))
                {
                    txtCardNO.SelectionStart = txtCardNO.Text.Length;
                }
            }
        }

        /// <summary>
        /// Looks up sales people matching the typed id at this branch. With several matches a
        /// picker dialog decides and a cancel changes nothing. With exactly one, the first column
        /// of its row is used. With none, or a null table, the field is cleared and a message is
        /// shown.
        /// </summary>
        private void btnSelectSaleMan_Click(object sender, EventArgs e)
        {
            DataTable salemans = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, txtSaleID.Text.Trim());
            if (salemans != null && salemans.Rows.Count > 1)
            {
                FrmSalerList frmSaler = new FrmSalerList(salemans);
                frmSaler.TopMost = true;
                DialogResult frmResult = frmSaler.ShowDialog();
                if (frmResult == DialogResult.OK)
                {
                    txtSaleID.Text = frmSaler.SaleMan;
                }
            }
            else if (salemans != null && salemans.Rows.Count == 1)
            {
                txtSaleID.Text = salemans.Rows[0][0].ToString();
            }
            else
            {
                MessageBox.Show("输入的营业员没有在本门店共享或不存在", RetailGlobal.AppTitle);
                txtSaleID.Clear();
                txtSaleID.Focus();
            }
        }

    }
}
