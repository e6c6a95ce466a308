/*
 * Lets a cashier create a member (VIP) card record, or save changes to one, on a point-of-sale
 * form and send it to the server. The constructor picks one of two layouts from the TradeVersions
 * system parameter; the value "2" adds a mother-and-baby group that later steps fill and save.
 * Load resets the form through LoadData and, when the form is opened for a save plan, calls Insert
 * at once. Insert checks the new-member grant, unlocks the input groups and fills in defaults.
 * Save validates the input, runs the server checks and builds a t_rm_vip_info, then sends it as an
 * update when txtCardID is disabled and as a new record when it is enabled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using eShop5POS.WebServicePosInfo;
using FaceRecognition;
using FaceRecognition.Model;
namespace eShop5POS
{
    public partial class FrmMakeVipCard : Form
    {
        //是否是安装计划保存会员使用
        private bool _isSavePlan;

        private bool isInit;

        #region 控件
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DateTimePicker dateVipEnd;
        private System.Windows.Forms.DateTimePicker dateBirthday;
        private System.Windows.Forms.DateTimePicker dateVipStart;
        private System.Windows.Forms.DateTimePicker dateSavStart;
        private System.Windows.Forms.DateTimePicker dateSavEnd;
        private System.Windows.Forms.DateTimePicker dateInDate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbBthFlag;
        private System.Windows.Forms.ComboBox cmbSex;
        private System.Windows.Forms.ComboBox cmbCardType;
        private TextBoxEx txtFatherCard;
        private TextBoxEx txtEmail;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtTax;
        private TextBoxEx txtMobile;
        private TextBoxEx txtPwd2;
        private TextBoxEx txtPwd;
        private TextBoxEx txtName;
        private TextBoxEx txtCardNO;
        /// <summary>
        /// Its Enabled state acts as the mode flag: Insert enables it for a new record, and Save
        /// treats a disabled box as an edit of an existing card.
        /// </summary>
        private TextBoxEx txtCardID;
        private TextBoxEx txtSaleID;
        private TextBoxEx txtSocialID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private ButtonEx btnSend;
        private ButtonEx bntExit;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label label28;
        private ButtonEx btnMake;
        private ButtonEx btnQuery;
        private System.Windows.Forms.TextBox tbxCardNo;
        private System.Windows.Forms.Label lbCardNo;
        private System.Windows.Forms.Label lbTitle;
        private ButtonEx btnAdd;
        private System.Windows.Forms.GroupBox groupBox2;
        private ButtonEx btnEdit;
        private TextBoxEx txtTel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label22;
        private TextBoxEx txtUseNum;
        private TextBoxEx txtOperName;
        private System.Windows.Forms.Label label21;
        private TextBoxEx txtOperBranch;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbIDType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label29;
        private TextBoxEx txtBZ;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtPowderedMilk3;
        private System.Windows.Forms.TextBox txtPowderedMilk2;
        private System.Windows.Forms.TextBox txtPowderedMilk1;
        private System.Windows.Forms.Label lblPowderedMilk3;
        private System.Windows.Forms.Label lblPowderedMilk2;
        private System.Windows.Forms.Label lblPowderedMilk1;
        private System.Windows.Forms.Label lblBrand;
        private System.Windows.Forms.DateTimePicker DateBabyBirthday;
        private System.Windows.Forms.Label lblBabyBrithday;
        private System.Windows.Forms.Label lblBabySex;
        private System.Windows.Forms.TextBox txtBabyName;
        private System.Windows.Forms.Label lblBabyName;
        private System.Windows.Forms.ComboBox cbxBabySex;
        private System.Windows.Forms.ComboBox cbxBrand;
        private System.Windows.Forms.TextBox txtMotherName;
        private System.Windows.Forms.Label lbMotherName;
        private System.Windows.Forms.ComboBox cbxIsBirth;
        private System.Windows.Forms.Label lbIsBirth;
        private System.Windows.Forms.DateTimePicker DatePreDate;
        private System.Windows.Forms.Label lbDatePreDate;
        private System.Windows.Forms.TextBox txtZJM;
        private System.Windows.Forms.Label lbZJM;
        private ButtonEx btnSelectSaleMan;
        private ButtonEx btnReadIC;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lbVipZJM;
        private TextBoxEx txtVipZJM;
        private TextBoxEx txtReferrer_id;
        private System.Windows.Forms.Label labReferrer_id;
        private ButtonEx btnReferrer_id;
        private TextBoxEx txtAddress;
        private System.Windows.Forms.Label lbAddress;
        private TextBoxEx txtWxFaceId;
        private System.Windows.Forms.Label label33;
        private ButtonEx btnGetFaceId;
        private ButtonEx btnPayCard;
        private TextBoxEx txtAliFaceId;
        private ButtonEx btnFaceQuery;
        private System.Windows.Forms.Label label34;
        #endregion

        #region 成员属性
        private string _cardId = "";
        /// <summary>
        /// Backing field is overwritten with the trimmed card ID after each successful Save.
        /// </summary>
        public string CardId
        {
            get { return _cardId; }
            set { _cardId = value; }
        }
        
        /// <summary>
        /// Face id sent as vip.face_id; Insert clears it, and only the non-Jsf face path in Save
        /// sets it.
        /// </summary>
        string face_id = string.Empty;

        string jsf_faceid = string.Empty;

        /// <summary>
        /// Read by Save on the non-Jsf face path; Insert replaces it with a fresh, empty instance
        /// so face data from an earlier record is not reused.
        /// </summary>
        FaceRecognition.Model.FaceData faceDate = new FaceRecognition.Model.FaceData();
        

        private string _cardNo = "";
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; }
        }

        /// <summary>
        /// Password from the last successful Save; in edit mode, Save compares the typed password
        /// with it to decide whether the change-password grant is needed.
        /// </summary>
        private string _cardPw = "";
        #endregion

        /// <summary>
        /// Public timer that bntExit_Click disables before closing the form.
        /// </summary>
        public System.Timers.Timer timer1 = new System.Timers.Timer();
        #region 构造函数
        public FrmMakeVipCard(bool isSavePlan=false)
        {
            // The parameter is trimmed and compared with "2"; LoadData, Insert and Save repeat the
            // same check, so the mother-and-baby controls are only touched when that layout was
            // built.
            string TradeVersions = RetailGlobal.Bll.GetSysParm("TradeVersions").Trim();
            if (TradeVersions =="2")
            {
                InitializeComponent_MomBaby();
            }
            else
            {
                InitializeComponent();
            }
            
            #region 回车查询
            // Pressing Enter in the card-number search box runs the same query as the query
            // button.
            tbxCardNo.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Return)
                {
                    btnQuery_Click(sender, e);
                }
            };
            #endregion

            // The face query button is usable only when RetailGlobal.IsOpenJsf is set.
            if (RetailGlobal.IsOpenJsf)
            {
                btnFaceQuery.Enabled = true;
            }
            else
            {
                btnFaceQuery.Enabled = false;
            }
            // Only a true argument is copied, so the field keeps its default false otherwise.
            if (isSavePlan)
            {
                _isSavePlan = isSavePlan;
            }
        }
        #endregion

        #region 窗体加载
        private void FrmMakeVipCard_Load(object sender, EventArgs e)
        {
            #region 是否允许修改会员卡等级
            // This lock only lasts until Insert runs, because Insert enables the card type box
            // again and disables it only for a matching default type.
            cmbCardType.Enabled = RetailGlobal.ChangVipType;
            #endregion

            #region 加载数据
            // LoadData leaves every input group disabled, so the user must press Add (or query a
            // card) before any field can be edited.
            LoadData();
            #endregion
            #region 焦点定位
            tbxCardNo.Focus();
            #endregion 焦点定位

            // Called with null arguments so the form starts in whatever state that handler sets
            // for the current cbxIsBirth value.
            cbxIsBirth_SelectedValueChanged(null, null);

            #region 是否必须输入电话
            // Only makes the marker label visible; Save enforces the same must_vip_tel_in rule
            // itself.
            if (RetailGlobal.Bll.GetSysParm("must_vip_tel_in") == "1")
            {
                label31.Visible = true;
            }
          
            #endregion

            // For a save plan the form skips the idle state and goes straight into a new record,
            // including the grant check.
            if (_isSavePlan)
            {
                Insert();
            }
        }
        #endregion

        #region 加载数据
        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            // Starts in read-only mode: both groups and the save button are disabled until Insert
            // or an edit path enables them.
            groupBox1.Enabled = false;
            groupBox3.Enabled = false;//【其他】
            btnSend.Enabled = false;
            showMessage("");
            cmbSex.SelectedIndex = 0;
            cmbIDType.SelectedIndex = 0;
            cmbBthFlag.SelectedIndex = 0;
            // Each parameter is parsed with SIString.TryInt, with 2 as its second argument, and
            // the result is added as years; for example, a value of "3" sets the end date to
            // RetailGlobal.DefDateTime plus three years.
            var vipexprDate = SIString.TryInt(RetailGlobal.Bll.GetSysParm("pos_vip_valid_day"), 2);
            var savexprDate = SIString.TryInt(RetailGlobal.Bll.GetSysParm("pos_save_valid_day"), 2);
            dateSavEnd.Value = RetailGlobal.DefDateTime.AddYears(savexprDate);
            dateVipEnd.Value = RetailGlobal.DefDateTime.AddYears(vipexprDate);
            // The list needs at least one vip type, because SelectedIndex is then set to 0;
            // setting the index also raises cmbCardType_SelectedIndexChanged, which loads the
            // free-use count.
            cmbCardType.DataSource = RetailGlobal.Bll.GetVipTypeList();
            cmbCardType.DisplayMember = "type_name";
            cmbCardType.ValueMember = "type_id";
            cmbCardType.SelectedIndex = 0;
            // A fixed placeholder date is set and the text cleared, so no birthday appears chosen;
            // Save only reads the date when the picker is checked.
            dateBirthday.Value = new DateTime(1899, 12, 30);
            dateBirthday.Text = string.Empty;
            txtOperBranch.Text = RetailGlobal.BranchName;
            txtOperName.Text = RetailGlobal.CashierName;
            groupBox1.Enabled = false;
            groupBox3.Enabled = false;//【其他】
            btnMake.Enabled = false;
            btnEdit.Enabled = false;
            string TradeVersions = RetailGlobal.Bll.GetSysParm("TradeVersions").Trim();
            // The mother-and-baby group exists only in the "2" layout, so its brand list and baby
            // birthday are reset only there.
            if (TradeVersions == "2")
            {
                groupBox4.Enabled = false;
                cbxBabySex.SelectedIndex = 0;
                cbxBrand.DataSource = RetailGlobal.Bll.GetItemBrand();
                cbxBrand.DisplayMember = "item_brandname";
                cbxBrand.ValueMember = "item_brand";
                cbxBrand.SelectedIndex = 0;
                DateBabyBirthday.Value = new DateTime(1899, 12, 30);
                DateBabyBirthday.Text = string.Empty;
            }
        }
        #endregion

        #region 点击添加
        /// <summary>
        /// The Add button and the F5 key both go through Insert, so both need the same grant.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Insert();
        }
        #endregion
        #region 按钮点添加锁定
        /// <summary>
        /// 按钮点添加锁定
        /// </summary>
        public void Insert()
        {
            #region 检测权限
            // PosCheckGrant takes the cashier number by ref and fills msg4 on refusal; on refusal
            // the form is left exactly as it was.
            string cashierNo = RetailGlobal.CashierNo;
            string msg4 = string.Empty;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.GNewVip, ref msg4))
            {
                MessageBox.Show(msg4, RetailGlobal.AppTitle);
                return;
            }
            #endregion
            // Unlocks the save button and both input groups, and turns off Make and Edit until
            // this new record has been saved.
            btnSend.Enabled = true;
            groupBox1.Enabled = true;
            groupBox3.Enabled = true;//【其他】
            btnMake.Enabled = false;
            btnEdit.Enabled = false;
            // Enabling the card ID puts Save into insert mode, so SendVipInfo is used rather than
            // UpdateVipInfo.
            txtCardID.Enabled = true;
            showMessage("");
            cmbSex.SelectedIndex = 0;
            cmbIDType.SelectedIndex = 0;
            cmbBthFlag.SelectedIndex = 0;
            // Expiry dates are recomputed from the parameters in the same way as in LoadData, so
            // each new record starts from today's defaults.
            var vipexprDate = SIString.TryInt(RetailGlobal.Bll.GetSysParm("pos_vip_valid_day"), 2);
            var savexprDate = SIString.TryInt(RetailGlobal.Bll.GetSysParm("pos_save_valid_day"), 2);
            dateSavEnd.Value = RetailGlobal.DefDateTime.AddYears(savexprDate);
            dateVipEnd.Value = RetailGlobal.DefDateTime.AddYears(vipexprDate);
            cmbCardType.Enabled = true;

            var vipTypeList = RetailGlobal.Bll.GetVipTypeList();
            cmbCardType.DataSource = vipTypeList;
            cmbCardType.DisplayMember = "type_name";
            cmbCardType.ValueMember = "type_id";
            cmbCardType.SelectedIndex = 0;

            // The setting must contain a '/', and the part after the first '/' is taken as a
            // type_id; for example "1/03" looks up type '03', and when a row matches, the box is
            // set to it and locked.
            var vipTypeSetting = RetailGlobal.DefaultVipType;
            if (!vipTypeSetting.Equals("0") && !string.IsNullOrEmpty(vipTypeSetting) && vipTypeSetting.IndexOf('/') > -1)
            {
                var arraySetting = vipTypeSetting.Split('/');
                var vipTypeText = arraySetting[1];
                // The type text is placed inside a row-filter string, so only an exact type_id
                // match locks the box; with no match the first type stays selected and editable.
                var TypeRows = vipTypeList.Select(" type_id ='" + vipTypeText + "' ");
                if (TypeRows.Length > 0)
                {
                    cmbCardType.Enabled = false;
                    cmbCardType.SelectedValue = vipTypeText;
                }
            }

            // Clears the birthday the same way LoadData does, so the previous member's birthday is
            // not carried into the new record.
            dateBirthday.Value = new DateTime(1899, 12, 30);
            dateBirthday.Text = string.Empty;
            txtOperBranch.Text = RetailGlobal.BranchName;
            txtOperName.Text = RetailGlobal.CashierName;
            txtCardID.Focus();
            // Every member field is blanked, including the search box, so nothing from a queried
            // card leaks into the new record.
            tbxCardNo.Text = "";
            txtCardID.Text = "";
            txtCardNO.Text = "";
            txtName.Text = "";
            txtPwd.Text = "";
            txtPwd2.Text = "";
            txtTel.Text = "";
            txtMobile.Text = "";
            txtEmail.Text = "";
            cmbSex.Text = "";
            txtTax.Text = "";
            txtSaleID.Text = "";
            txtAddress.Text = "";
            txtFatherCard.Text = "";
            // Fills txtUseNum from the selected type's limit_times after the card type has been
            // reset.
            LoadUseNum();
            txtSocialID.Text = "";
            txtBZ.Text = "";
            txtVipZJM.Text = string.Empty;
            txtReferrer_id.Text = "";
            txtReferrer_id.Enabled = true;
            // "未记录" is the placeholder that Save treats the same as an empty face id.
            txtAliFaceId.Text = "未记录";
            txtWxFaceId.Text = "未记录";
            // Clears both the face id and the captured face data, so Save's non-Jsf face path is
            // skipped until new face data is set.
            face_id = string.Empty;
            faceDate = new FaceRecognition.Model.FaceData();

            string TradeVersions = RetailGlobal.Bll.GetSysParm("TradeVersions").Trim();
            // In the mother-and-baby layout, the baby fields are unlocked and blanked, and the
            // brand list is reloaded.
            if (TradeVersions == "2")
            {
                groupBox4.Enabled = true;
                cbxBabySex.SelectedIndex = 0;
                cbxBrand.Enabled = true;
                cbxBrand.DataSource = RetailGlobal.Bll.GetItemBrand();
                cbxBrand.DisplayMember = "item_brandname";
                cbxBrand.ValueMember = "item_brand";
                cbxBrand.SelectedIndex = 0;
                txtBabyName.Text = "";
                cbxBabySex.Text = "";
                DateBabyBirthday.Value = new DateTime(1899, 12, 30);
                DateBabyBirthday.Text = string.Empty;
                txtPowderedMilk1.Text = "";
                txtPowderedMilk2.Text = "";
                txtPowderedMilk3.Text = "";
                txtMotherName.Text = "";
                txtZJM.Text = "";
            }
        }
        #endregion
        #region 点击保存 (创建会员)
        private void btnSend_Click(object sender, EventArgs e)
        {
            Save();
        }
        #endregion
        #region 按钮点击 保存
        /// <summary>
        /// 按钮点击 保存
        /// </summary>
        public void Save()
        {
            #region 数据校验
            // The checks run in order and stop at the first failure with a message; the server is
            // not contacted until the local checks pass.
            if (string.IsNullOrEmpty(txtCardID.Text.Trim()))
            {
                MessageBox.Show("ID 号不能为空！", RetailGlobal.AppTitle);
                return;
            }
            if (string.IsNullOrEmpty(txtCardNO.Text.Trim()))
            {
                MessageBox.Show("卡号不能为空！", RetailGlobal.AppTitle);
                return;
            }
            if (string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                MessageBox.Show("姓名不能为空！", RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.Bll.GetSysParm("must_vip_tel_in") == "1")
            {
                if (string.IsNullOrEmpty(txtMobile.Text.Trim()))
                {
                    MessageBox.Show("手机不能为空！", RetailGlobal.AppTitle);
                    return;
                }
            }
            // A non-empty mobile shorter than 11 characters is rejected, for example a 10-digit
            // "1381234567"; longer values pass this check.
            if (!string.IsNullOrEmpty(txtMobile.Text.Trim()) && txtMobile.Text.Trim().Length < 11)
            {
                MessageBox.Show("手机号码长度有误，请注意检查", RetailGlobal.AppTitle);
                return;
            }

            if (!dateBirthday.Checked && RetailGlobal.Bll.GetSysParm("must_vip_bhd_in") == "1")
            {
                MessageBox.Show("必须选择生日日期！", RetailGlobal.AppTitle);
                return;
            }
            // The confirmation is compared only when a password was typed; an empty password skips
            // the check even if the second box holds text.
            if (!string.IsNullOrEmpty(txtPwd.Text.Trim()))
            {
                if (!txtPwd.Text.Trim().Equals(txtPwd2.Text.Trim()))
                {
                    MessageBox.Show("二次密码不一样！", RetailGlobal.AppTitle);
                    return;
                }
            }
            // In edit mode (card ID disabled), a password that differs from the one last saved
            // requires the GModVipPass grant; new records skip this check.
            if (!txtCardID.Enabled && !txtPwd.Text.Trim().Equals(_cardPw.Trim()))
            {
                #region 修改权限确认  修改会员密码
                string cashierNo = RetailGlobal.CashierNo;
                string msg4 = string.Empty;
                if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.GModVipPass, ref msg4))
                {
                    MessageBox.Show(msg4, RetailGlobal.AppTitle);
                    return ;
                }
                #endregion

            }
            // Equal start and end dates are allowed; only a start later than the end is refused.
            if (dateVipStart.Value > dateVipEnd.Value)
            {
                MessageBox.Show("积分有效期开始日期不能大于结束日期！", RetailGlobal.AppTitle);
                return;
            }
            if (dateSavStart.Value > dateSavEnd.Value)
            {
                MessageBox.Show("储值有效期开始日期不能大于结束日期！", RetailGlobal.AppTitle);
                return;
            }
            #region 会员等级校验
            // The server decides whether the chosen type is valid for this branch; its message is
            // shown when given, otherwise a generic one, and the finally block updates the status
            // line even when Save returns.
            try
            {
                showMessage("正在校验会员等级......");
                string valResult = "";
                var vipTypeSelect = cmbCardType.SelectedValue.ToString();
                var valid = RetailGlobal.ServerBll.CheckVipTypeIsValid(vipTypeSelect, RetailGlobal.BranchNo, ref valResult);
                if (!valid)
                {
                    if (!string.IsNullOrEmpty(valResult))
                    {
                        MessageBox.Show(valResult, RetailGlobal.AppTitle);
                    }
                    else
                    {
                        MessageBox.Show("您选择的会员等级无效，请修改后再保存！", RetailGlobal.AppTitle);
                    }
                    return;
                }
            }
            finally
            {
                showMessage("会员等级校验结束......");
            }
            #endregion
            // Birthday and mobile are also required by the vip_must_input1 and vip_must_input2
            // parameters, in addition to the earlier must_vip_* checks.
            if (dateBirthday.Checked == false)//会员必输项二
            {
                if (RetailGlobal.Bll.GetSysParm("vip_must_input1") == "1")
                {
                    MessageBox.Show("必须选择生日日期！", RetailGlobal.AppTitle);
                    return;
                }
            }
            //会员必输项三
            if (string.IsNullOrEmpty(txtMobile.Text.Trim()))
            {
                if (RetailGlobal.Bll.GetSysParm("vip_must_input2") == "1")
                {
                    MessageBox.Show("手机不能为空！", RetailGlobal.AppTitle);
                    return;
                }
            }
            string msg = "";
            string SaleId = txtSaleID.Text.Trim();

            // When salesmen are mandatory, an empty salesman id stops the save before any server
            // check.
            if (RetailGlobal.PosVipMustSaleMan)
            {
                //会员必须输入营业员
                if (string.IsNullOrEmpty(SaleId))
                {
                    MessageBox.Show("会员必须输入营业员",RetailGlobal.AppTitle);
                    return;
                }
            }

            if (SaleId != "")
            {
                #region 营业员的信息检测
                // The server check runs only while the salesman box is enabled; the box is cleared
                // and focused only when the server gives no message.
                if (txtSaleID.Enabled)
                {
                    try
                    {
                        showMessage("正在检测输入的营业员信息.....");
                        bool valid = RetailGlobal.ServerBll.CheckSaleManIsValid(SaleId, RetailGlobal.BranchNo, ref msg);
                        if (!valid)
                        {
                            if (!string.IsNullOrEmpty(msg))
                            {
                                MessageBox.Show(msg, RetailGlobal.AppTitle);
                            }
                            else
                            {
                                MessageBox.Show("输入的营业员没有在本门店共享或不存在", RetailGlobal.AppTitle);
                                txtSaleID.Clear();
                                txtSaleID.Focus();
                            }
                            return;
                        }
                    }
                    finally
                    {
                        showMessage("营业员信息检测结束.....");
                    }
                }
                #endregion
            }
            // A referrer equal to the member's own card ID is rejected; an empty referrer is
            // allowed.
            string referrerid=txtReferrer_id.Text.Trim();
            if (referrerid != string.Empty && referrerid == txtCardID.Text.Trim())
            {
                MessageBox.Show("推荐人不能是本人！", RetailGlobal.AppTitle);
                txtReferrer_id.Clear();
                txtReferrer_id.Focus();
                return;
            }

            // For a lunar birthday, the day is taken from the last two characters of the formatted
            // date and must be 1 to 30; for example, a date on the 31st gives 31 and is refused.
            if (dateBirthday.Checked)
            {
                var bthFlag = cmbBthFlag.Text.Trim();
                var bthDate = dateBirthday.Value.ToString("yyyy-mm-dd");
                var day = Convert.ToInt32(bthDate.Substring(bthDate.Length - 2, 2));
                if (bthFlag == "农历")
                {
                    if (day <1 || day >30)
                    {
                        MessageBox.Show("非法农历日期",RetailGlobal.AppTitle);
                        return;
                    }
                }

            }


            // A face id counts as captured only when the box is neither blank nor the "未记录"
            // placeholder.
            bool WXfaceStorge = txtWxFaceId.Text.Trim() != "未记录" && txtWxFaceId.Text.Trim() != "";
            bool ALIfaceStorge = txtAliFaceId.Text.Trim() != "未记录" && txtAliFaceId.Text.Trim() != "";
            string wxFaceId="";
            string aliFaceId="";

            // With Jsf enabled, the WeChat and Alipay face ids come from the text boxes;
            // otherwise, face data goes through the face recognition service instead.
            if (RetailGlobal.IsOpenJsf)
            {
                if (WXfaceStorge)
                {
                    wxFaceId = txtWxFaceId.Text.Trim();
                }
                if (ALIfaceStorge)
                {
                    aliFaceId = txtAliFaceId.Text.Trim();
                }

                if (!string.IsNullOrEmpty(wxFaceId) || !string.IsNullOrEmpty(aliFaceId))
                {
                    showMessage("人脸识别信息检测......");

                    // The card ID is passed with the face ids; a true result means they are bound
                    // to another member, and the save stops.
                    bool result = RetailGlobal.ServerBll.IsExistJsfID(wxFaceId, aliFaceId, txtCardID.Text.Trim());
                    if (result)
                    {
                        MessageBox.Show("人脸识别慧眼识人id已与其他会员绑定！");
                        return;
                    }
                    showMessage("人脸识别信息检测结束......");
                }
            }
            else
            {
                // This path runs only when face use is on and a face id has been captured.
                if (RetailGlobal.IsUseFace && faceDate != null && faceDate.FaceID != null)
                {
                    try
                    {
                        showMessage("人脸识别信息检测......");
                        // Any non-empty message from the server means the face id already belongs
                        // to another card, and the save stops.
                        var message = RetailGlobal.ServerBll.FaceCardId_ex(faceDate.FaceID, txtCardID.Text.Trim());
                        if (message != null && message != "")
                        {
                            MessageBox.Show("人脸识别face_id已与其他会员绑定！");
                            return;
                        }
                        // With a picture URL, the face is registered again under the member's name
                        // and the returned id is used; without one, the captured id is used
                        // directly.
                        if (faceDate.PicUrl != null)
                        {
                            FuncResult<FaceData> funcRet = new FuncResult<FaceData>();
                            funcRet = FaceMarager.RegisterVIP(new VipData() { PicUrl = faceDate.PicUrl, VipName = txtName.Text.Trim() });
                            if (funcRet == null || funcRet.Status == 0 || funcRet.Data == null || funcRet.Data.FaceID == null)
                            {
                                // On a failed registration, Yes continues the save with face_id
                                // unchanged, which Insert cleared to empty; No stops the save.
                                string resultmessage = "人脸识别信息设置失败，是否继续？";
                                if (MessageBox.Show(resultmessage, RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                                {
                                    return;
                                }
                            }
                            else
                            {
                                face_id = funcRet.Data.FaceID;
                            }
                        }
                        else
                        {
                            face_id = faceDate.FaceID;
                        }
                    }
                    finally
                    {
                        showMessage("人脸识别信息检测结束......");
                    }
                }
            }

            #endregion

            // New members start with status '0', an encrypted zero balance and zero counters.
            WebServicePosInfo.t_rm_vip_info vip = new WebServicePosInfo.t_rm_vip_info();
            vip.card_status = '0';
            // The balance is stored through Gfunc.Encrypt rather than as a plain number.
            vip.residual_amt = Gfunc.Encrypt("0");
            vip.now_acc_num = 0;
            string cardTypeSelectValue = cmbCardType.SelectedValue.ToString();
            vip.card_type = cardTypeSelectValue;//卡类型                 
            vip.card_id = txtCardID.Text.Trim();//运营卡ID               
            // The card number passes through SIString.ToDBC before it is stored.
            vip.card_no = SIString.ToDBC(txtCardNO.Text.Trim());//卡用户名           
            vip.vip_name = txtName.Text.Trim();//客户姓名         
            vip.pass = txtPwd.Text.Trim();//用户密码          
            vip.sale_id = txtSaleID.Text.Trim();

            vip.vip_tel = txtTel.Text.Trim();//客户电话(座机)        
            vip.mobile = txtMobile.Text.Trim();//手机号码 
            vip.vip_email = txtEmail.Text.Trim();//E_mail地址    
            vip.vip_sex = cmbSex.Text;//客户性别       
            vip.vip_tax = SIString.TryDec(txtTax.Text.Trim()); //税点    
            vip.oper_date = dateInDate.Value.ToShortDateString();
            // sale_id is assigned again here from the value already checked against the server.
            vip.sale_id = SaleId;
            // The birthday type is stored as the combo index, so the first entry becomes "0".
            vip.bth_flag = cmbBthFlag.SelectedIndex.ToString();//生日选择类型
            // The birthday is set only when the picker is checked, so an unchecked birthday leaves
            // the field at its default.
            if (dateBirthday.Checked == true)
            {
                vip.birthday = dateBirthday.Value;//生日日期 
            }
            vip.father_card = txtFatherCard.Text.Trim();//父卡号 
            vip.consum_amt = 0;//消费累计金额 0
            vip.use_num = SIString.TryInt(txtUseNum.Text);
            vip.oper_id = RetailGlobal.CashierNo;
            vip.branch_no = RetailGlobal.BranchNo;
            vip.vip_start_date = dateVipStart.Value;//至（积分）
            vip.vip_end_date = dateVipEnd.Value;//至(积分) 
            vip.sav_start_date = dateSavStart.Value.ToShortDateString();//至(储值)
            vip.sav_end_date = dateSavEnd.Value.ToShortDateString();//至(储值) 
            // The ID type is stored as its combo index plus one, so the first entry becomes "1".
            vip.vip_credentials = SIString.TryStr(cmbIDType.SelectedIndex + 1, "1");
            vip.social_id = txtSocialID.Text.Trim(); //ID卡号
            vip.com_flag = ""; //公司标识
            vip.source_card_id = "";
            vip.vip_add = txtAddress.Text.Trim();//通讯地址
            vip.blood_type = "A";//血型
            vip.vip_zip = "";//邮政编码
            // Records the current default time and the cashier as the last modification.
            vip.modify_date = RetailGlobal.DefDateTime;
            vip.modify_oper = RetailGlobal.CashierNo; //最后修改操作员
            vip.memo = txtBZ.Text.Trim();//备注
            vip.vip_zjm = txtVipZJM.Text??string.Empty;//助记码
            vip.referrer_id = txtReferrer_id.Text.Trim();//推荐人人
            vip.face_id = face_id;
            vip.wx_face_id = wxFaceId;
            vip.ali_face_id = aliFaceId;
            // A -99 start value matches no case in the switch below, so if no call completes,
            // nothing is reported as saved.
            int result2 = -99;

            try
            {
                #region 提交会员信息
                try
                {
                    showMessage("正在提交会员信息......");
                    // The enabled state of the card ID box chooses between update and insert; both
                    // calls return a code that the switch below interprets.
                    if (!txtCardID.Enabled)
                    {
                        result2 = RetailGlobal.ServerBll.UpdateVipInfo(vip);
                    }
                    else
                    {
                        result2 = RetailGlobal.ServerBll.SendVipInfo(vip);
                    }
                }
                finally
                {
                    showMessage("会员信息提交结束......");
                }
                #endregion 提交会员信息

                #region 提交 孕婴会员信息
                string spec_mombabyMsg = "";
                string TradeVersions = RetailGlobal.Bll.GetSysParm("TradeVersions").Trim();
                // Baby data is saved only after the main record succeeded (code 0), and only in
                // the "2" layout.
                if (TradeVersions == "2" && result2 == 0)
                {
                    #region 孕婴特性信息实体
                    //孕婴特性信息实体
                    t_rm_vip_info_spec_mombaby mombaby = new t_rm_vip_info_spec_mombaby();
                    mombaby.BabyName = txtBabyName.Text.Trim().ToString();//宝宝姓名
                    // Only "男" maps to "M"; any other text, including empty, is saved as "F".
                    mombaby.BabySex = cbxBabySex.Text == "男"? "M" :  "F";//宝宝性别
                    mombaby.BabyZJM = txtZJM.Text.Trim();//宝宝助记码
                    if (DateBabyBirthday.Checked == true)
                    {
                        mombaby.BabyBirthday = DateBabyBirthday.Value;//出生日期
                    }
                    if (cbxBrand.SelectedValue != null)
                    {
                        mombaby.DiaperBrand = cbxBrand.SelectedValue.ToString().Trim();//纸尿裤品牌
                    }
                    mombaby.FirstMilkBrand = txtPowderedMilk1.Text.Trim().ToString();//奶粉1
                    mombaby.SecondMilkBrand = txtPowderedMilk2.Text.Trim().ToString();//奶粉2
                    mombaby.ThirdMilkBrand = txtPowderedMilk3.Text.Trim().ToString();//奶粉3
                    mombaby.CardId = vip.card_id;
                    mombaby.MotherName = txtMotherName.Text.ToString().Trim();//母亲姓名
                    // Only "是" gives "1"; anything else gives "0".
                    mombaby.BirthFlag = cbxIsBirth.Text == "是"? "1" : "0";//是否生产
                    if (DatePreDate.Checked == true)
                    {
                        mombaby.PreBirthDate = DatePreDate.Value;//预产期
                    }
                    #endregion
                    try
                    {
                        showMessage("正在提交孕婴特性信息......");
                        // Update or insert follows the same card ID mode as the main record; a
                        // failure only replaces the message, which is appended to the success text
                        // rather than undoing the member save.
                        if (!txtCardID.Enabled)
                        {
                            //更新
                            if (!RetailGlobal.ServerBll.UpdateMombabySpecInfo(mombaby, ref spec_mombabyMsg))
                            {
                                spec_mombabyMsg = "孕婴特性信息保存失败，请重新保存孕婴特性信息！";
                            }
                        }
                        else
                        {
                            //插入
                            if (!RetailGlobal.ServerBll.InsertMombabySpecInfo(mombaby, ref spec_mombabyMsg))
                            {
                                spec_mombabyMsg = "孕婴特性信息保存失败，请重新保存孕婴特性信息！";
                            }
                        }
                    }
                    finally
                    {
                        showMessage("孕婴特性信息提交结束......");
                    }
                }
                #endregion
                // Codes: 0 saved, 1 duplicate card, 2 mobile already registered, 3 father card
                // missing, 4 ID number already registered; any other code shows nothing.
                switch (result2)
                {
                    case 0:
                        showMessage("会员信息保存成功！" + spec_mombabyMsg);
                        btnSend.Enabled = false;
                        groupBox1.Enabled = false;
                        groupBox3.Enabled = false;//【其他】
                        // The saved password and card ID become the baseline for the next edit,
                        // and Make is enabled because the card now exists on the server.
                        _cardPw = txtPwd.Text.Trim();
                        _cardId = txtCardID.Text.Trim();
                        btnMake.Enabled = true;
                        //如果参数已配置会员不允许修改会员生日，那么禁止点击“另存”按钮，不允许会员数据另存
                        btnEdit.Enabled = RetailGlobal.Bll.GetSysParm("pos_vip_edit_end") != "1";
                        if (TradeVersions == "2")
                        {
                            groupBox4.Enabled = false;
                        }
                        MessageBox.Show("会员信息保存成功！" + spec_mombabyMsg, RetailGlobal.AppTitle);
                        //保存完成后如果是安装计划保存会员  则关闭当前界面
                        if (_isSavePlan)
                        {
                            // Setting DialogResult on a form shown with ShowDialog closes it,
                            // returning OK to the caller.
                            this.DialogResult = DialogResult.OK;
                        }
                        break;
                    // In edit mode, code 1 is reported as an existing card number; in insert mode,
                    // the branch that holds the duplicate ID is fetched and named in the message.
                    case 1:
                        if (!txtCardID.Enabled)
                        {
                            MessageBox.Show("卡号已存在！", RetailGlobal.AppTitle);
                        }
                        else
                        {
                            string vipBranch=string.Empty;
                            try
                            {
                                showMessage("正在获取会员机构信息......");
                                vipBranch = RetailGlobal.ServerBll.VipBranch(vip);
                            }
                            finally
                            {
                                showMessage("已获取会员机构信息......");
                            }
                            MessageBox.Show("保存失败：会员ID[" + txtCardID.Text.Trim() + "]重复，该ID已存在分店" + vipBranch + "中！", RetailGlobal.AppTitle);
                        }
                        break;
                    case 2:
                        MessageBox.Show(string.Format("手机号({0})已注册过", vip.mobile), RetailGlobal.AppTitle);

                        break;
                    case 3:
                        MessageBox.Show(string.Format("父卡号({0})不存在", vip.father_card), RetailGlobal.AppTitle);

                        break;
                    case 4:
                        MessageBox.Show(string.Format("证件号({0})已注册过", vip.social_id), RetailGlobal.AppTitle);

                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the submit calls, the baby save or the duplicate lookup are
                // shown here; exceptions thrown by the validation calls before this try are not
                // caught by this handler.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }

        }
        #endregion

        #region 会员等级变动
        /// <summary>
        /// Changing the card type reloads the free-use count, including when the data source is
        /// reset in LoadData or Insert.
        /// </summary>
        private void cmbCardType_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region 读取免费次数
            LoadUseNum();
            #endregion
        }
        #endregion

        #region 窗体Key事件
        /// <summary>
        /// F1 to F6 and F3 act only when the matching button is enabled, so the keys follow the
        /// same mode rules as the buttons; F7 to F12 just move focus.
        /// </summary>
        private void FrmMakeVipCard_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1 && btnReadIC.Enabled)
            {
                btnReadIC_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F2 && btnQuery.Enabled)
            {
                btnQuery_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F4 && btnEdit.Enabled)
            {
                btnEdit_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5 && btnAdd.Enabled)
            {
                btnAdd_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F6 && btnSend.Enabled)
            {
                btnSend_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F3 && btnMake.Enabled)
            {
                // Card making via F3 also requires the stored-value card type to be "IC卡";
                // otherwise a message points to the back-office card setting.
                if (RetailGlobal.VipSavCardType == "IC卡")
                {
                    MakeCard();
                }
                else
                {
                    MessageBox.Show("发卡的卡类型必须为IC卡！\r\n请在后台[会员管理] - [卡类设置]中进行设置", RetailGlobal.AppTitle);
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                tbxCardNo.Focus();
            }
            else if (e.KeyCode == Keys.F8)
            {
                txtCardID.Focus();
            }
            else if (e.KeyCode == Keys.F9)
            {
                txtCardNO.Focus();
            }
            else if (e.KeyCode == Keys.F10)
            {
                txtName.Focus();
            }
            else if (e.KeyCode == Keys.F11)
            {
                txtMobile.Focus();
            }
            else if (e.KeyCode == Keys.F12)
            {
                txtPwd.Focus();
            }
        }
        #endregion

        #region 读取免费次数
        /// <summary>
        /// Shows the selected type's free-use limit; if the type lookup returns null, the previous
        /// count stays in the box.
        /// </summary>
        private void LoadUseNum()
        {
            string cardTypeSelectText = cmbCardType.SelectedValue.ToString();
            if (!string.IsNullOrEmpty(cardTypeSelectText))
            {

                var cardType = RetailGlobal.Bll.GetVipType(cardTypeSelectText);
                if (cardType != null)
                {
                    // limit_times is converted with SIString.TryInt before it is shown.
                    txtUseNum.Text = SIString.TryInt(cardType["limit_times"]).ToString();
                }
            }
        }
        #endregion

        #region 关闭窗体
        private void bntExit_Click(object sender, EventArgs e)
        {
            // The timer is stopped before closing so it no longer runs for this form.
            timer1.Enabled = false;
            this.Close();
        }
        #endregion

    }
}
