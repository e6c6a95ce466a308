/*
 * Runs a deposit lookup dialog. It has a keyword box with a silver placeholder, a grid of deposit
 * rows, and keyboard shortcuts for query, confirm, exit and an on-screen keypad. When built with
 * an order total, confirming a row caps the row's available amount at that total and stores the
 * result in ReturnMoney. It also builds a t_rm_salespe_info record in CusOrder from the row's
 * cells and ends the dialog with DialogResult OK. The query button and the keypad both run through
 * buttonEx1_Click, which treats the placeholder text as an empty keyword.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Common;
      
namespace eShop5POS
{
    public class FrmDepositQueryCustHide : FrmBase
    {
        /// <summary>
        /// Amount confirmed for payment. The confirm handler sets it to the smaller of the row's
        /// available amount and orderTotalAmt, and it stays 0 when no row is confirmed.
        /// </summary>
        public Decimal ReturnMoney;

        private System.Data.DataTable DtSheetInfo { get; set; }
        /// <summary>
        /// Upper limit on the deposit taken. Only the two-argument constructor sets it; otherwise
        /// it stays 0.
        /// </summary>
        private decimal orderTotalAmt { get; set; }
        /// <summary>
        /// Gates the confirm logic. Only the constructors taking an amount set it, so the
        /// parameterless form closes on confirm without filling CusOrder or ReturnMoney.
        /// </summary>
        bool isPay=false;

        private FrmMask _frmMask;

        /// <summary>
        /// Holds the same capped amount as ReturnMoney after a confirm.
        /// </summary>
        public decimal selectOrderMoneySrc = 0;

        #region 回传值
        /// <summary>
        /// 回传的订单资料
        /// </summary>
        private WebServicePosInfo.t_rm_salespe_info _CusOrder;

        /// <summary>
        /// 回传的订单资料
        /// </summary>
        public WebServicePosInfo.t_rm_salespe_info CusOrder
        {
            // Null until a row is confirmed in a form built with an amount.
            get { return _CusOrder; }
        }
        #endregion
        public FrmDepositQueryCustHide()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// With this overload orderTotalAmt stays 0, so confirming a row with 100 available takes
        /// the else branch and yields ReturnMoney 0.
        /// </summary>
        public FrmDepositQueryCustHide(Decimal mongey)
        {
            InitializeComponent();
            // Columns are defined at design time with DataPropertyName, so auto-generation is off
            // to keep bound data from adding extra columns.
            this.dgItem.AutoGenerateColumns = false;
            this.isPay = true;
        }

        public FrmDepositQueryCustHide(Decimal mongey, Decimal totalAmt)
        {
            InitializeComponent();
            this.dgItem.AutoGenerateColumns = false;
            this.isPay = true;
            this.orderTotalAmt = totalAmt;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx1_Click(object sender, EventArgs e)
        {

            this.dgItem.AutoGenerateColumns = false;
            string keywords = this.txtkeywords.Text.Trim();
            // The silver placeholder counts as no keyword, so searching from an untouched box uses
            // an empty string.
            if (this.txtkeywords.Text.Trim() == defaultkey)
            {
                keywords = "";
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx2_Click(object sender, EventArgs e)
        {

            // With no selected row the form stays open so the user can pick one.
            if (this.dgItem.CurrentRow == null || this.dgItem.CurrentRow.Index < 0)
            {
                MessageBox.Show("请选择订金支付！", RetailGlobal.AppTitle);
                return;
            }
            if (this.dgItem.CurrentRow != null && this.dgItem.CurrentRow.Index >= 0 && isPay == true)
            {
                decimal NowChoiceMoney = 0;

                NowChoiceMoney = SIString.TryDec(this.dgItem.CurrentRow.Cells["ret_amt"].Value.ToString());
                // A zero or negative available amount is refused and the dialog stays open.
                if (NowChoiceMoney <= 0)
                {
                    MessageBox.Show("订金已用完，请重新选择订金支付！", RetailGlobal.AppTitle);
                    return;
                }
                // Takes the smaller of the order total and the available amount. A total of 80
                // with 100 available gives 80; a total of 150 with 100 available gives 100.
                if (orderTotalAmt >= NowChoiceMoney)
                {
                    selectOrderMoneySrc = NowChoiceMoney;
                }
                else
                {
                    selectOrderMoneySrc = orderTotalAmt;
                }
                this.ReturnMoney = selectOrderMoneySrc;
                // Setting DialogResult on a modal form closes it with OK once the handler returns,
                // even after an early return below this point.
                this.DialogResult = DialogResult.OK;
                string sflow_no = this.dgItem.CurrentRow.Cells["flow_no"].Value.ToString();
                if (!(this.ReturnMoney < NowChoiceMoney) && (this.ReturnMoney > selectOrderMoneySrc))
                {
                    MessageBox.Show("订金错误，请重新选择订金支付！", RetailGlobal.AppTitle);
                    return;
                }
                string sgrpinde = "1";
                // A new record is built on each confirm, replacing any earlier CusOrder.
                this._CusOrder = new WebServicePosInfo.t_rm_salespe_info();
                //s 客户编码
                this._CusOrder.temp_cust_no = this.dgItem.CurrentRow.Cells["temp_cust_no"].Value.ToString();
                //s 客户名称
                this._CusOrder.cust_name = this.dgItem.CurrentRow.Cells["cust_name"].Value.ToString();
                this._CusOrder.cust_man = this.dgItem.CurrentRow.Cells["cust_man"].Value.ToString();
                // s 客户手机
                this._CusOrder.cust_tel = this.dgItem.CurrentRow.Cells["cust_tel"].Value.ToString();
                //d总金额
                this._CusOrder.sale_amt = this.ReturnMoney;
                this._CusOrder.cust_other1 = this.dgItem.CurrentRow.Cells["cust_other1"].Value.ToString();
                this._CusOrder.cust_other2 = this.dgItem.CurrentRow.Cells["cust_other2"].Value.ToString();
                // cust_addr is filled from the row's flow_no cell.
                this._CusOrder.cust_addr = this.dgItem.CurrentRow.Cells["flow_no"].Value.ToString();

                this._CusOrder.pay_way = "DJ";
                this._CusOrder.branch_no = RetailGlobal.BranchNo;
                this._CusOrder.flow_no = sflow_no;
                this._CusOrder.oper_date = System.DateTime.Now;
                this._CusOrder.pay_date = System.DateTime.Now;
                this._CusOrder.pay_flag = "0";
                this._CusOrder.oper_id = RetailGlobal.CashierNo;
                this._CusOrder.com_flag = "0";
                this._CusOrder.pay_no = "";
                this._CusOrder.pay_amt = 0;
                this._CusOrder.pay_oper = "";
                // Overwrites the cust_other2 value copied from the row above with "1".
                this._CusOrder.cust_other2 = sgrpinde;
            }
            // Reached for forms built with or without an amount. Without one, the dialog result is
            // not set to OK here.
            this.Close();
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Placeholder text. Load, Enter, Leave and the query handler all compare against it, so
        /// changing it here changes all four.
        /// </summary>
        string defaultkey = "请输入单号，客户编号，客户名称，客户电话关键字进行查询";
        private void FrmDepositQueryCustHide_Load(object sender, EventArgs e)
        {
            this.txtkeywords.Text = defaultkey;
            this.txtkeywords.ForeColor = Color.Silver;
        }

        private void txtkeywords_Enter(object sender, EventArgs e)
        {
            // Only the placeholder is cleared, so typed keywords survive re-entering the box.
            if (this.txtkeywords.Text.Trim() == defaultkey)
            {
                this.txtkeywords.Text = "";
                this.txtkeywords.ForeColor = Color.Black;
            }
        }

        private void txtkeywords_Leave(object sender, EventArgs e)
        {
            // An empty box gets the placeholder back in silver.
            if (this.txtkeywords.Text.Trim() == "")
            {
                this.txtkeywords.Text = defaultkey;
                this.txtkeywords.ForeColor = Color.Silver;
            }
        }

        private void FrmDepositQueryCustHide_Shown(object sender, EventArgs e)
        {
            // Focusing the button instead of the text box keeps the placeholder visible, since the
            // box's Enter handler would clear it.
            this.buttonEx1.Focus();
        }

        /// <summary>
        /// 设置回车和ESC
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDepositQueryCustHide_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form before the focused control. The
            // called handlers do not use their sender or event arguments, which is why null is
            // passed.
            switch (e.KeyCode)
            {
                case Keys.Return:
                    buttonEx2_Click(null, null);
                    break;
                case Keys.Escape:
                    buttonEx3_Click(null, null);
                    break;
                case Keys.F1:
                    this.txtkeywords.Focus();
                    break;
                case Keys.F2:
                    buttonEx1_Click(null, null);
                    break;
                case Keys.F10:
                    btnKeyPad_Click(null, null);
                    break;
            }
        }

        private void FrmDepositQueryCustHide_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form, if one is held, together with this dialog.
            if (this._frmMask != null)
                this._frmMask.Close();
        }

        /// <summary>
        /// 键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            var frmKeyPad = new FrmKeyPad();
            frmKeyPad.ShowDialog();
            // Only an OK from the keypad replaces the keywords and reruns the query.
            if (frmKeyPad.DialogResult == DialogResult.OK)
            {
                this.txtkeywords.Text = frmKeyPad.cardNo;
                this.buttonEx1_Click(null, null);
            }
        }

        private void dgItem_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (dgItem != null && this.dgItem.Rows.Count > 0)
            {
                // Only failures in the ret_amt column get a message; the current row's cell is
                // reset to 0.00. Failures in other columns are absorbed silently, and
                // ShowCellErrors is off.
                if (dgItem.Columns[e.ColumnIndex].Name == "ret_amt")
                {
                    MessageBox.Show("请输入正确的金额!", RetailGlobal.AppTitle);
                    dgItem.CurrentRow.Cells[e.ColumnIndex].Value = "0.00";
                }
            }
        }

        private void dgItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

      #region 组件设计器生成的代码
      private System.ComponentModel.IContainer components;
     
      /// <summary>
      /// 设计器支持所需的方法 - 不要
      /// 使用代码编辑器修改此方法的内容。
      /// </summary>

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnKeyPad = new eShop5POS.ButtonEx(this.components);
            this.txtkeywords = new eShop5POS.TextBoxEx(this.components);
            this.label2 = new eShop5POS.LabelTitle(this.components);
            this.buttonEx3 = new eShop5POS.ButtonEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.buttonEx2 = new eShop5POS.ButtonEx(this.components);
            this.dgItem = new eShop5POS.MyDataGridView();
            this.buttonEx1 = new eShop5POS.ButtonEx(this.components);
            this.flow_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ret_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rdm_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.temp_cust_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_addr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_tel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_other1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_other2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnKeyPad);
            this.panel1.Controls.Add(this.txtkeywords);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.buttonEx3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.buttonEx2);
            this.panel1.Controls.Add(this.dgItem);
            this.panel1.Controls.Add(this.buttonEx1);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(650, 416);
            this.panel1.TabIndex = 9;
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.Location = new System.Drawing.Point(562, 56);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.Size = new System.Drawing.Size(76, 40);
            this.btnKeyPad.TabIndex = 10;
            this.btnKeyPad.Text = "键盘[F10]";
            this.btnKeyPad.UseVisualStyleBackColor = true;
            this.btnKeyPad.Click += new System.EventHandler(this.btnKeyPad_Click);
            // 
            // txtkeywords
            // 
            this.txtkeywords.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtkeywords.Location = new System.Drawing.Point(114, 64);
            this.txtkeywords.Name = "txtkeywords";
            this.txtkeywords.Size = new System.Drawing.Size(338, 24);
            this.txtkeywords.TabIndex = 1;
            this.txtkeywords.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtkeywords.Enter += new System.EventHandler(this.txtkeywords_Enter);
            this.txtkeywords.Leave += new System.EventHandler(this.txtkeywords_Leave);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(650, 50);
            this.label2.TabIndex = 9;
            this.label2.Text = "订金查询";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonEx3
            // 
            this.buttonEx3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx3.Location = new System.Drawing.Point(518, 366);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(120, 40);
            this.buttonEx3.TabIndex = 5;
            this.buttonEx3.Text = "退出(Esc)";
            this.buttonEx3.UseVisualStyleBackColor = true;
            this.buttonEx3.Click += new System.EventHandler(this.buttonEx3_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(20, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "关键字[F1]：";
            // 
            // buttonEx2
            // 
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(392, 366);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(120, 40);
            this.buttonEx2.TabIndex = 4;
            this.buttonEx2.Text = "确定(Enter)";
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // dgItem
            // 
            this.dgItem.AllowUserToAddRows = false;
            this.dgItem.AllowUserToDeleteRows = false;
            this.dgItem.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.flow_no,
            this.pay_amt,
            this.ret_amt,
            this.rdm_no,
            this.oper_date,
            this.oper_id,
            this.sale_amt,
            this.temp_cust_no,
            this.cust_name,
            this.cust_man,
            this.cust_addr,
            this.cust_tel,
            this.cust_other1,
            this.cust_other2});
            this.dgItem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dgItem.Location = new System.Drawing.Point(5, 103);
            this.dgItem.MultiSelect = false;
            this.dgItem.Name = "dgItem";
            this.dgItem.RowHeadersVisible = false;
            this.dgItem.RowTemplate.Height = 23;
            this.dgItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgItem.ShowCellErrors = false;
            this.dgItem.Size = new System.Drawing.Size(630, 251);
            this.dgItem.TabIndex = 3;
            this.dgItem.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgItem_CellEndEdit);
            this.dgItem.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgItem_DataError);
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(459, 56);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(97, 40);
            this.buttonEx1.TabIndex = 2;
            this.buttonEx1.Text = "查询[F2]";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // flow_no
            // 
            this.flow_no.DataPropertyName = "flow_no";
            this.flow_no.HeaderText = "单号";
            this.flow_no.Name = "flow_no";
            this.flow_no.ReadOnly = true;
            this.flow_no.Width = 150;
            // 
            // pay_amt
            // 
            this.pay_amt.DataPropertyName = "pay_amt";
            this.pay_amt.HeaderText = "订金已付";
            this.pay_amt.Name = "pay_amt";
            this.pay_amt.ReadOnly = true;
            this.pay_amt.Visible = false;
            // 
            // ret_amt
            // 
            this.ret_amt.DataPropertyName = "ret_amt";
            this.ret_amt.HeaderText = "可用金额";
            this.ret_amt.Name = "ret_amt";
            this.ret_amt.ReadOnly = true;
            this.ret_amt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // rdm_no
            // 
            this.rdm_no.DataPropertyName = "rdm_no";
            this.rdm_no.HeaderText = "随机小票号";
            this.rdm_no.Name = "rdm_no";
            this.rdm_no.ReadOnly = true;
            // 
            // oper_date
            // 
            this.oper_date.DataPropertyName = "oper_date";
            this.oper_date.HeaderText = "销售日期";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            this.oper_date.Width = 150;
            // 
            // oper_id
            // 
            this.oper_id.DataPropertyName = "oper_id";
            this.oper_id.HeaderText = "收银员";
            this.oper_id.Name = "oper_id";
            this.oper_id.ReadOnly = true;
            // 
            // sale_amt
            // 
            this.sale_amt.DataPropertyName = "sale_amt";
            this.sale_amt.HeaderText = "总金额";
            this.sale_amt.Name = "sale_amt";
            this.sale_amt.ReadOnly = true;
            // 
            // temp_cust_no
            // 
            this.temp_cust_no.DataPropertyName = "temp_cust_no";
            this.temp_cust_no.HeaderText = "客户编码";
            this.temp_cust_no.Name = "temp_cust_no";
            this.temp_cust_no.ReadOnly = true;
            // 
            // cust_name
            // 
            this.cust_name.DataPropertyName = "cust_name";
            this.cust_name.HeaderText = "客户名称";
            this.cust_name.Name = "cust_name";
            this.cust_name.ReadOnly = true;
            // 
            // cust_man
            // 
            this.cust_man.DataPropertyName = "cust_man";
            this.cust_man.HeaderText = "联系人";
            this.cust_man.Name = "cust_man";
            this.cust_man.ReadOnly = true;
            // 
            // cust_addr
            // 
            this.cust_addr.DataPropertyName = "cust_addr";
            this.cust_addr.HeaderText = "客户地址";
            this.cust_addr.Name = "cust_addr";
            this.cust_addr.ReadOnly = true;
            // 
            // cust_tel
            // 
            this.cust_tel.DataPropertyName = "cust_tel";
            this.cust_tel.HeaderText = "客户电话";
            this.cust_tel.Name = "cust_tel";
            this.cust_tel.ReadOnly = true;
            // 
            // cust_other1
            // 
            this.cust_other1.DataPropertyName = "cust_other1";
            this.cust_other1.HeaderText = "客户备注1";
            this.cust_other1.Name = "cust_other1";
            this.cust_other1.ReadOnly = true;
            // 
            // cust_other2
            // 
            this.cust_other2.DataPropertyName = "cust_other2";
            this.cust_other2.HeaderText = "客户备注2";
            this.cust_other2.Name = "cust_other2";
            this.cust_other2.ReadOnly = true;
            // 
            // FrmDepositQueryCustHide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(667, 433);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmDepositQueryCustHide";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "订金查询";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDepositQueryCustHide_FormClosing);
            this.Load += new System.EventHandler(this.FrmDepositQueryCustHide_Load);
            this.Shown += new System.EventHandler(this.FrmDepositQueryCustHide_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDepositQueryCustHide_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Label label1;
        private TextBoxEx txtkeywords;
        private ButtonEx buttonEx1;
        /// <summary>
        /// The confirm handler looks up cells by column Name, so renaming a column means changing
        /// the matching Cells lookup.
        /// </summary>
        private MyDataGridView dgItem;
        private ButtonEx buttonEx2;
        private ButtonEx buttonEx3;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle label2;
        private ButtonEx btnKeyPad;
        private DataGridViewTextBoxColumn flow_no;
        private DataGridViewTextBoxColumn pay_amt;
        /// <summary>
        /// Available amount per row. Confirm reads it as the spending limit, and the DataError
        /// handler resets it on bad input.
        /// </summary>
        private DataGridViewTextBoxColumn ret_amt;
        private DataGridViewTextBoxColumn rdm_no;
        private DataGridViewTextBoxColumn oper_date;
        private DataGridViewTextBoxColumn oper_id;
        private DataGridViewTextBoxColumn sale_amt;
        private DataGridViewTextBoxColumn temp_cust_no;
        private DataGridViewTextBoxColumn cust_name;
        private DataGridViewTextBoxColumn cust_man;
        private DataGridViewTextBoxColumn cust_addr;
        private DataGridViewTextBoxColumn cust_tel;
        private DataGridViewTextBoxColumn cust_other1;
        private DataGridViewTextBoxColumn cust_other2;

    }
}
