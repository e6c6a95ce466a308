/*
 * A dialog form that collects a new travel-agency record and inserts it through
 * RetailGlobal.ServerBll. The class, province, parent-agency and payment-way boxes are disabled
 * and filled only by their picker buttons. Each picker fills its box directly as "[code]name" when
 * the server returns one row, otherwise it opens a query form and copies that form's result
 * string. Save checks the required fields and the code length, takes the code out of each
 * bracketed box, rejects a code that already exists, then inserts and closes. With KeyPreview on,
 * the KeyDown handler maps F1–F12 and Enter to field focus, the pickers and save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    public class FrmAddAgency : FrmBase
    {
        /// <summary>
        /// Owns the ButtonEx and TextBoxEx controls built with it in InitializeComponent, and is
        /// released in Dispose.
        /// </summary>
        private IContainer components = null;
        private ButtonEx btnProvince;
        private TextBoxEx txtProvince;
        private Label label7;
        private ButtonEx btnCancel;
        private ButtonEx btnSave;
        private ButtonEx btnAgencyCls;
        private TextBoxEx txtMemo;
        private Label label6;
        private TextBoxEx txtContactPerson;
        private Label label5;
        private Label label4;
        private TextBoxEx txtAgencyCls;
        private Label label3;
        private TextBoxEx txtAgencyName;
        private Label label2;
        private TextBoxEx txtAgencyNo;
        private Label label1;
        private Label lblTitle;
        private TextBoxEx txtAddress;
        private Label label8;
        private TextBoxEx txtPhone;
        private TextBoxEx txtBankCard;
        private TextBoxEx txtBankName;
        private Label label9;
        private TextBoxEx txtBankAddr;
        private Label label10;
        private Label label11;
        private ButtonEx btnParentAgency;
        private TextBoxEx txtParentAgency;
        private Label label12;
        private ButtonEx btnPayway;
        private TextBoxEx txtPayway;
        private Label label13;
        private System.Windows.Forms.Panel panel1;
        private Label label16;
        private Label label15;
        private Label label14;

        public FrmAddAgency()
        {
            this.InitializeComponent();
            // Set after InitializeComponent so it replaces the designer caption "FrmAddAgency".
            this.Text = RetailGlobal.AppTitle;
        }

        /// <summary>
        /// Also called by F5 with null sender and args, which the body never reads.
        /// </summary>
        private void btnAgencyCls_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = RetailGlobal.ServerBll.GetAgencyClsList("",
                    RetailGlobal.CashierNo);
                if (dt.Rows.Count > 0)
                {
                    // One class only, so no picker is shown; a row with agency_cls_no "01" and
                    // name "Group" gives "[01]Group", the shape btnSave_Click parses back.
                    if (dt.Rows.Count == 1)
                    {
                        this.txtAgencyCls.Text = "[" + dt.Rows[0]["agency_cls_no"].ToString()
                            + "]" + dt.Rows[0]["agency_cls_name"].ToString();
                    }
                    else
                    {
                        FrmAgencyClsQuery frm = new FrmAgencyClsQuery();
                        DialogResult dr = frm.ShowDialog();
                        // On cancel the box keeps its previous text.
                        if (dr == System.Windows.Forms.DialogResult.OK)
                        {
                            this.txtAgencyCls.Text = frm.clsStr;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("没有类别信息!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Same flow as the class picker, over the province list; reached by F7 too.
        /// </summary>
        private void btnProvince_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = RetailGlobal.ServerBll.GetProvinceList("");
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows.Count == 1)
                    {
                        this.txtProvince.Text = "[" + dt.Rows[0]["province_no"].ToString()
                            + "]" + dt.Rows[0]["province_name"].ToString();
                    }
                    else
                    {
                        FrmProvinceQuery frm = new FrmProvinceQuery();
                        DialogResult dr = frm.ShowDialog();
                        if (dr == System.Windows.Forms.DialogResult.OK)
                        {
                            this.txtProvince.Text = frm.provStr;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("没有省份信息!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Checks run in order and stop at the first failure, so only one message shows per
            // attempt.
            if (string.IsNullOrEmpty(this.txtAgencyName.Text.Trim()))
            {
                MessageBox.Show("请输入旅行社名称!", RetailGlobal.AppTitle);
                return;
            }

            if (string.IsNullOrEmpty(this.txtAgencyCls.Text.Trim()))
            {
                MessageBox.Show("请输入旅行社类别!", RetailGlobal.AppTitle);
                return;
            }

            if (string.IsNullOrEmpty(this.txtProvince.Text.Trim()))
            {
                MessageBox.Show("请输入省份!", RetailGlobal.AppTitle);
                return;
            }

            // The code is optional, but if typed its trimmed length must be exactly 4, although
            // the box accepts up to 6 characters; "12345" is rejected and "" passes.
            if (!string.IsNullOrEmpty(this.txtAgencyNo.Text.Trim())
                && this.txtAgencyNo.Text.Trim().Length != 4)
            {
                MessageBox.Show("旅行社编码必须为4位!", RetailGlobal.AppTitle);
                return;
            }

            string agency_no = this.txtAgencyNo.Text.Trim();
            string agency_name = this.txtAgencyName.Text.Trim();
            // Keeps the text between the leading "[" and the first "]": "[01]Group" splits to
            // "[01", and Substring(1) gives "01". This needs the box to start with "[", which the
            // pickers ensure.
            string agency_cls = this.txtAgencyCls.Text.Trim().Split(']')[0].Substring(1).Trim();
            string province = this.txtProvince.Text.Trim() == "" ? "" :
                this.txtProvince.Text.Trim().Split(']')[0].Substring(1).Trim();
            string address = this.txtAddress.Text.Trim();
            string contact_person = this.txtContactPerson.Text.Trim();
            string phone = this.txtPhone.Text.Trim();
            string memo = this.txtMemo.Text.Trim();
            string bank_name = this.txtBankName.Text.Trim();
            string bank_addr = this.txtBankAddr.Text.Trim();
            string bank_card = this.txtBankCard.Text.Trim();
            // Optional lookups stay "" when empty; otherwise they go through the same bracket
            // parsing as the class code.
            string pay_way = this.txtPayway.Text.Trim() == "" ? "" :
                this.txtPayway.Text.Trim().Split(']')[0].Substring(1).Trim();
            string parent_no = this.txtParentAgency.Text.Trim() == "" ? "" :
                this.txtParentAgency.Text.Trim().Split(']')[0].Substring(1).Trim();

            // Also runs when agency_no is empty; the outcome then depends on what the server layer
            // returns for "".
            if (RetailGlobal.ServerBll.ExsitAgency(agency_no))
            {
                MessageBox.Show("该旅行社编码已存在，请重新输入!", RetailGlobal.AppTitle);
                // Focus goes back to the code box so a different code can be typed straight away.
                this.txtAgencyNo.Focus();
                return;
            }

            // The current cashier number goes between memo and the bank fields; the arguments must
            // stay in InsertAgency's parameter order.
            if (RetailGlobal.ServerBll.InsertAgency(agency_no, agency_name, agency_cls,
                province, address, contact_person, phone, memo, RetailGlobal.CashierNo,
                bank_name, bank_addr, bank_card, pay_way, parent_no))
            {
                MessageBox.Show("新增成功!", RetailGlobal.AppTitle);
                // Only a successful insert closes the form; on failure the typed data stays for
                // another try.
                this.Close();
            }
            else
            {
                MessageBox.Show("新增失败!", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Fires before the focused control's own handling because KeyPreview is true; the keys
        /// match the [Fn] hints in the labels. Esc is handled by CancelButton, not here.
        /// </summary>
        private void FrmAddAgency_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    this.txtAgencyNo.Focus();
                    break;
                case Keys.F2:
                    this.txtContactPerson.Focus();
                    break;
                case Keys.F3:
                    this.txtAgencyName.Focus();
                    break;
                case Keys.F4:
                    this.txtPhone.Focus();
                    break;
                case Keys.F5:
                    // Handlers are invoked directly with nulls rather than through the buttons.
                    btnAgencyCls_Click(null, null);
                    break;
                case Keys.F6:
                    this.txtBankName.Focus();
                    break;
                case Keys.F7:
                    btnProvince_Click(null, null);
                    break;
                case Keys.F8:
                    this.txtBankAddr.Focus();
                    break;
                case Keys.F9:
                    btnParentAgency_Click(null, null);
                    break;
                case Keys.F10:
                    this.txtBankCard.Focus();
                    break;
                case Keys.F11:
                    btnPayway_Click(null, null);
                    break;
                case Keys.F12:
                    this.txtAddress.Focus();
                    break;
                case Keys.Enter:
                    // Enter saves from any field, including the multiline memo box.
                    btnSave_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// Payment-way picker, reached by F11; the multi-row result comes from
        /// FrmPaymentInfo.pay_way.
        /// </summary>
        private void btnPayway_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = RetailGlobal.ServerBll.GetPayWay("");
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows.Count == 1)
                    {
                        this.txtPayway.Text = "[" + dt.Rows[0]["pay_way"].ToString()
                            + "]" + dt.Rows[0]["pay_name"].ToString();
                    }
                    else
                    {
                        FrmPaymentInfo frm = new FrmPaymentInfo();
                        DialogResult dr = frm.ShowDialog();
                        if (dr == System.Windows.Forms.DialogResult.OK)
                        {
                            this.txtPayway.Text = frm.pay_way;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("没有付款方式信息!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void btnParentAgency_Click(object sender, EventArgs e)
        {
            // Shared with F9, which calls this click handler directly.
            this.GetAgencyList();
        }

        private void GetAgencyList()
        {
            try
            {
                // The same true flag is passed to the FrmAgencyQuery constructor in the multi-row
                // case below.
                DataTable dt = RetailGlobal.ServerBll.GetAgencyList("",
                    RetailGlobal.CashierNo, true);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows.Count == 1)
                    {
                        this.txtParentAgency.Text = "[" + dt.Rows[0]["agency_no"].ToString()
                            + "]" + dt.Rows[0]["agency_name"].ToString();
                    }
                    else
                    {
                        FrmAgencyQuery frm = new FrmAgencyQuery(true);
                        DialogResult dr = frm.ShowDialog();
                        if (dr == System.Windows.Forms.DialogResult.OK)
                        {
                            // agencyStr is copied as-is, so save expects it in the "[code]name"
                            // form as well.
                            this.txtParentAgency.Text = frm.agencyStr;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("没有旅行社信息!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Disposes the container's components only when called from Dispose(), not from a
        /// finalizer, then lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for all controls inside panel1. The lookup boxes are disabled so their
        /// text can only come from the pickers. The red asterisks mark name, class and province,
        /// the three fields save requires. CancelButton = btnCancel gives Esc and the cancel button
        /// DialogResult.Cancel, which has no Click handler of its own.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnProvince = new ButtonEx(this.components);
            this.txtProvince = new TextBoxEx(this.components);
            this.label7 = new Label();
            this.btnCancel = new ButtonEx(this.components);
            this.btnSave = new ButtonEx(this.components);
            this.btnAgencyCls = new ButtonEx(this.components);
            this.txtMemo = new TextBoxEx(this.components);
            this.label6 = new Label();
            this.txtContactPerson = new TextBoxEx(this.components);
            this.label5 = new Label();
            this.label4 = new Label();
            this.txtAgencyCls = new TextBoxEx(this.components);
            this.label3 = new Label();
            this.txtAgencyName = new TextBoxEx(this.components);
            this.label2 = new Label();
            this.txtAgencyNo = new TextBoxEx(this.components);
            this.label1 = new Label();
            this.lblTitle = new Label();
            this.txtAddress = new TextBoxEx(this.components);
            this.label8 = new Label();
            this.txtPhone = new TextBoxEx(this.components);
            this.txtBankCard = new TextBoxEx(this.components);
            this.txtBankName = new TextBoxEx(this.components);
            this.label9 = new Label();
            this.txtBankAddr = new TextBoxEx(this.components);
            this.label10 = new Label();
            this.label11 = new Label();
            this.btnParentAgency = new ButtonEx(this.components);
            this.txtParentAgency = new TextBoxEx(this.components);
            this.label12 = new Label();
            this.btnPayway = new ButtonEx(this.components);
            this.txtPayway = new TextBoxEx(this.components);
            this.label13 = new Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label14 = new Label();
            this.label15 = new Label();
            this.label16 = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // btnProvince
            this.btnProvince.ForeColor = System.Drawing.Color.Transparent;
            this.btnProvince.Location = new System.Drawing.Point(280, 150);
            this.btnProvince.Name = "btnProvince";
            this.btnProvince.Size = new System.Drawing.Size(29, 23);
            this.btnProvince.TabIndex = 9;
            this.btnProvince.Text = "...";
            this.btnProvince.UseVisualStyleBackColor = true;
            this.btnProvince.Click += new System.EventHandler(this.btnProvince_Click);
            // txtProvince
            this.txtProvince.Enabled = false;
            this.txtProvince.Location = new System.Drawing.Point(120, 151);
            this.txtProvince.Name = "txtProvince";
            this.txtProvince.Size = new System.Drawing.Size(154, 21);
            this.txtProvince.TabIndex = 8;
            this.txtProvince.TextMargin = new System.Windows.Forms.Padding(0);
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(52, 155);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 39;
            this.label7.Text = "省份[F7]：";
            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(509, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 44);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // btnSave
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(414, 330);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(89, 44);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "保存(Enter)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // btnAgencyCls
            this.btnAgencyCls.ForeColor = System.Drawing.Color.Transparent;
            this.btnAgencyCls.Location = new System.Drawing.Point(280, 118);
            this.btnAgencyCls.Name = "btnAgencyCls";
            this.btnAgencyCls.Size = new System.Drawing.Size(29, 23);
            this.btnAgencyCls.TabIndex = 6;
            this.btnAgencyCls.Text = "...";
            this.btnAgencyCls.UseVisualStyleBackColor = true;
            this.btnAgencyCls.Click += new System.EventHandler(this.btnAgencyCls_Click);
            // txtMemo
            this.txtMemo.Location = new System.Drawing.Point(120, 244);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(464, 77);
            this.txtMemo.TabIndex = 15;
            this.txtMemo.TextMargin = new System.Windows.Forms.Padding(0);
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(76, 244);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 34;
            this.label6.Text = "备注：";
            // txtContactPerson
            this.txtContactPerson.Location = new System.Drawing.Point(430, 60);
            this.txtContactPerson.Name = "txtContactPerson";
            this.txtContactPerson.Size = new System.Drawing.Size(154, 21);
            this.txtContactPerson.TabIndex = 2;
            this.txtContactPerson.TextMargin = new System.Windows.Forms.Padding(0);
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(365, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 32;
            this.label5.Text = "电话[F4]：";
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(359, 214);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 29;
            this.label4.Text = "地址[F12]：";
            // txtAgencyCls
            this.txtAgencyCls.Enabled = false;
            this.txtAgencyCls.Location = new System.Drawing.Point(120, 119);
            this.txtAgencyCls.Name = "txtAgencyCls";
            this.txtAgencyCls.Size = new System.Drawing.Size(154, 21);
            this.txtAgencyCls.TabIndex = 5;
            this.txtAgencyCls.TextMargin = new System.Windows.Forms.Padding(0);
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 12);
            this.label3.TabIndex = 27;
            this.label3.Text = "旅行社类别[F5]：";
            // txtAgencyName
            this.txtAgencyName.Location = new System.Drawing.Point(120, 90);
            this.txtAgencyName.Name = "txtAgencyName";
            this.txtAgencyName.Size = new System.Drawing.Size(154, 21);
            this.txtAgencyName.TabIndex = 3;
            this.txtAgencyName.TextMargin = new System.Windows.Forms.Padding(0);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 25;
            this.label2.Text = "旅行社名称[F3]：";
            // txtAgencyNo
            this.txtAgencyNo.Location = new System.Drawing.Point(120, 60);
            this.txtAgencyNo.MaxLength = 6;
            this.txtAgencyNo.Name = "txtAgencyNo";
            this.txtAgencyNo.Size = new System.Drawing.Size(154, 21);
            this.txtAgencyNo.TabIndex = 1;
            this.txtAgencyNo.TextMargin = new System.Windows.Forms.Padding(0);
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 23;
            this.label1.Text = "旅行社编码[F1]：";
            // lblTitle
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(612, 50);
            this.lblTitle.TabIndex = 42;
            this.lblTitle.Text = "新增旅行社";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // txtAddress
            this.txtAddress.Location = new System.Drawing.Point(430, 211);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(154, 21);
            this.txtAddress.TabIndex = 14;
            this.txtAddress.TextMargin = new System.Windows.Forms.Padding(0);
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(353, 63);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 43;
            this.label8.Text = "联系人[F2]：";
            // txtPhone
            this.txtPhone.Location = new System.Drawing.Point(430, 90);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(154, 21);
            this.txtPhone.TabIndex = 4;
            this.txtPhone.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtPhone.TextType = 1;
            // txtBankCard
            this.txtBankCard.Location = new System.Drawing.Point(430, 181);
            this.txtBankCard.Name = "txtBankCard";
            this.txtBankCard.Size = new System.Drawing.Size(154, 21);
            this.txtBankCard.TabIndex = 12;
            this.txtBankCard.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtBankCard.TextType = 1;
            // txtBankName
            this.txtBankName.Location = new System.Drawing.Point(430, 119);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(154, 21);
            this.txtBankName.TabIndex = 7;
            this.txtBankName.TextMargin = new System.Windows.Forms.Padding(0);
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(341, 154);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 49;
            this.label9.Text = "开户地址[F8]：";
            // txtBankAddr
            this.txtBankAddr.Location = new System.Drawing.Point(430, 151);
            this.txtBankAddr.Name = "txtBankAddr";
            this.txtBankAddr.Size = new System.Drawing.Size(154, 21);
            this.txtBankAddr.TabIndex = 10;
            this.txtBankAddr.TextMargin = new System.Windows.Forms.Padding(0);
            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(335, 184);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(95, 12);
            this.label10.TabIndex = 47;
            this.label10.Text = "银行卡号[F10]：";
            // label11
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(353, 122);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 46;
            this.label11.Text = "开户行[F6]：";
            // btnParentAgency
            this.btnParentAgency.ForeColor = System.Drawing.Color.Transparent;
            this.btnParentAgency.Location = new System.Drawing.Point(280, 180);
            this.btnParentAgency.Name = "btnParentAgency";
            this.btnParentAgency.Size = new System.Drawing.Size(29, 23);
            this.btnParentAgency.TabIndex = 54;
            this.btnParentAgency.Text = "...";
            this.btnParentAgency.UseVisualStyleBackColor = true;
            this.btnParentAgency.Click += new System.EventHandler(this.btnParentAgency_Click);
            // txtParentAgency
            this.txtParentAgency.Enabled = false;
            this.txtParentAgency.Location = new System.Drawing.Point(120, 181);
            this.txtParentAgency.Name = "txtParentAgency";
            this.txtParentAgency.Size = new System.Drawing.Size(154, 21);
            this.txtParentAgency.TabIndex = 11;
            this.txtParentAgency.TextMargin = new System.Windows.Forms.Padding(0);
            // label12
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(16, 184);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(101, 12);
            this.label12.TabIndex = 52;
            this.label12.Text = "上级旅行社[F9]：";
            // btnPayway
            this.btnPayway.ForeColor = System.Drawing.Color.Transparent;
            this.btnPayway.Location = new System.Drawing.Point(280, 210);
            this.btnPayway.Name = "btnPayway";
            this.btnPayway.Size = new System.Drawing.Size(29, 23);
            this.btnPayway.TabIndex = 57;
            this.btnPayway.Text = "...";
            this.btnPayway.UseVisualStyleBackColor = true;
            this.btnPayway.Click += new System.EventHandler(this.btnPayway_Click);
            // txtPayway
            this.txtPayway.Enabled = false;
            this.txtPayway.Location = new System.Drawing.Point(120, 211);
            this.txtPayway.Name = "txtPayway";
            this.txtPayway.Size = new System.Drawing.Size(154, 21);
            this.txtPayway.TabIndex = 13;
            this.txtPayway.TextMargin = new System.Windows.Forms.Padding(0);
            // label13
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(22, 214);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(95, 12);
            this.label13.TabIndex = 55;
            this.label13.Text = "付款方式[F11]：";
            // panel1
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.btnPayway);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtPayway);
            this.panel1.Controls.Add(this.txtAgencyNo);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnParentAgency);
            this.panel1.Controls.Add(this.txtAgencyName);
            this.panel1.Controls.Add(this.txtParentAgency);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.txtAgencyCls);
            this.panel1.Controls.Add(this.txtBankCard);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtBankName);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txtContactPerson);
            this.panel1.Controls.Add(this.txtBankAddr);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.txtMemo);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.btnAgencyCls);
            this.panel1.Controls.Add(this.txtPhone);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.txtAddress);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.txtProvince);
            this.panel1.Controls.Add(this.btnProvince);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(612, 382);
            this.panel1.TabIndex = 58;
            // label14
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(309, 155);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 58;
            this.label14.Text = "*";
            // label15
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Location = new System.Drawing.Point(309, 123);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(11, 12);
            this.label15.TabIndex = 59;
            this.label15.Text = "*";
            // label16
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(280, 93);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(11, 12);
            this.label16.TabIndex = 60;
            this.label16.Text = "*";
            // FrmAddAgency
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(629, 398);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmAddAgency";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmAddAgency";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAddAgency_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
