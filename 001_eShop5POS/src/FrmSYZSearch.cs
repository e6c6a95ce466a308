/*
 * Provides a borderless dialog that looks up one order by the number typed into tbxNo and shows
 * the lookup result in a column of labels. A query starts from the query button or from Enter
 * while the text box has focus. It goes through Device.YZF_HD.GetSearch and then either fills the
 * labels or shows a message box. Each label keeps its caption in Tag, so every successful query
 * rebuilds Text from that caption rather than appending to the previous result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS
{
    public class FrmSYZSearch : FrmBase
    {
        private IContainer components;

        private GroupBox groupBox1;

        private ButtonEx btnQuery;

        private TextBoxEx tbxNo;

        private Label label2;

        private ButtonEx btnCancel;

        private DataGridView gvVipList;
        private LabelEx lbPayType;
        private LabelEx lbPayTime;
        private LabelEx lbRefundAmount;
        private LabelEx lbTotalAmount;
        private LabelEx lbTradeState;
        private LabelEx lbTradeId;
        private LabelEx lbTradeNo;
        private Panel panel1;
        private LabelTitle labelTitle1;

        public FrmSYZSearch()
        {
            this.InitializeComponent();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string code = this.tbxNo.Text;
            var msg = "";
            // GetSearch fills msg by reference. That text is what the user sees when the returned
            // code is not "0".
            var result = Device.YZF_HD.GetSearch(code, "V1.0", ref msg, 0, true);
            if(result != null)
            {
                if(result.code == "0")
                {
                    lbTradeNo.Text = lbTradeNo.Tag + code;
                    lbTradeId.Text = lbTradeId.Tag + result.trade_id ;
                    // Both amount fields are divided by 100 before being shown after their
                    // captions.
                    lbTotalAmount.Text = lbTotalAmount.Tag + (result.total_amount / 100).ToString();
                    lbRefundAmount.Text = lbRefundAmount.Tag + (result.refund_amount / 100).ToString();
                    lbTradeState.Text = lbTradeState.Tag + result.trade_state;
                    lbPayType.Text = lbPayType.Tag + result.pay_type;
                    lbPayTime.Text = lbPayTime.Tag + result.pay_time;

                }
                else
                {
                    MessageBox.Show(msg, RetailGlobal.AppTitle);
                }
            }
            else
            {
                MessageBox.Show("未找到订单", RetailGlobal.AppTitle);
            }
       
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// KeyPreview is set, so these keys reach the form even while a child control has focus.
        /// Enter runs the query only when tbxNo is focused, and passing null arguments works
        /// because btnQuery_Click never reads them.
        /// </summary>
        private void FrmSYZSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                base.Close();
                return;
            }
            if (e.KeyCode != Keys.Return)
            {
                if (e.KeyCode == Keys.F3)
                {
                    this.tbxNo.Focus();
                    this.tbxNo.SelectAll();
                }
            }
            else if (this.tbxNo.Focused)
            {
                this.btnQuery_Click(null, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbPayType = new LabelEx(components);
            this.lbPayTime = new LabelEx(components);
            this.lbRefundAmount = new LabelEx(components);
            this.lbTotalAmount = new LabelEx(components);
            this.lbTradeState = new LabelEx(components);
            this.lbTradeId = new LabelEx(components);
            this.lbTradeNo = new LabelEx(components);
            this.gvVipList = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnQuery = new ButtonEx(components);
            this.tbxNo = new TextBoxEx(components);
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new ButtonEx(components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(components);
            ((System.ComponentModel.ISupportInitialize)(this.gvVipList)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbPayType
            // 
            this.lbPayType.AutoSize = true;
            this.lbPayType.BackColor = System.Drawing.Color.Transparent;
            this.lbPayType.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lbPayType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbPayType.IsMatchLbl = false;
            this.lbPayType.Location = new System.Drawing.Point(92, 231);
            this.lbPayType.Name = "lbPayType";
            this.lbPayType.RoundeStyle = RoundStyle.None;
            this.lbPayType.Size = new System.Drawing.Size(65, 12);
            this.lbPayType.TabIndex = 39;
            this.lbPayType.Tag = "支付方式：";
            this.lbPayType.Text = "支付方式：";
            this.lbPayType.UserProperty = "";
            // 
            // lbPayTime
            // 
            this.lbPayTime.AutoSize = true;
            this.lbPayTime.BackColor = System.Drawing.Color.Transparent;
            this.lbPayTime.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lbPayTime.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbPayTime.IsMatchLbl = false;
            this.lbPayTime.Location = new System.Drawing.Point(320, 197);
            this.lbPayTime.Name = "lbPayTime";
            this.lbPayTime.RoundeStyle = RoundStyle.None;
            this.lbPayTime.Size = new System.Drawing.Size(65, 12);
            this.lbPayTime.TabIndex = 37;
            this.lbPayTime.Tag = "支付时间：";
            this.lbPayTime.Text = "支付时间：";
            this.lbPayTime.UserProperty = "";
            // 
            // lbRefundAmount
            // 
            this.lbRefundAmount.AutoSize = true;
            this.lbRefundAmount.BackColor = System.Drawing.Color.Transparent;
            this.lbRefundAmount.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lbRefundAmount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbRefundAmount.IsMatchLbl = false;
            this.lbRefundAmount.Location = new System.Drawing.Point(92, 197);
            this.lbRefundAmount.Name = "lbRefundAmount";
            this.lbRefundAmount.RoundeStyle = RoundStyle.None;
            this.lbRefundAmount.Size = new System.Drawing.Size(65, 12);
            this.lbRefundAmount.TabIndex = 35;
            this.lbRefundAmount.Tag = "退款金额：";
            this.lbRefundAmount.Text = "退款金额：";
            this.lbRefundAmount.UserProperty = "";
            // 
            // lbTotalAmount
            // 
            this.lbTotalAmount.AutoSize = true;
            this.lbTotalAmount.BackColor = System.Drawing.Color.Transparent;
            this.lbTotalAmount.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lbTotalAmount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbTotalAmount.IsMatchLbl = false;
            this.lbTotalAmount.Location = new System.Drawing.Point(320, 163);
            this.lbTotalAmount.Name = "lbTotalAmount";
            this.lbTotalAmount.RoundeStyle = RoundStyle.None;
            this.lbTotalAmount.Size = new System.Drawing.Size(65, 12);
            this.lbTotalAmount.TabIndex = 33;
            this.lbTotalAmount.Tag = "支付金额：";
            this.lbTotalAmount.Text = "支付金额：";
            this.lbTotalAmount.UserProperty = "";
            // 
            // lbTradeState
            // 
            this.lbTradeState.AutoSize = true;
            this.lbTradeState.BackColor = System.Drawing.Color.Transparent;
            this.lbTradeState.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lbTradeState.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbTradeState.IsMatchLbl = false;
            this.lbTradeState.Location = new System.Drawing.Point(92, 163);
            this.lbTradeState.Name = "lbTradeState";
            this.lbTradeState.RoundeStyle = RoundStyle.None;
            this.lbTradeState.Size = new System.Drawing.Size(65, 12);
            this.lbTradeState.TabIndex = 29;
            this.lbTradeState.Tag = "交易状态：";
            this.lbTradeState.Text = "交易状态：";
            this.lbTradeState.UserProperty = "";
            // 
            // lbTradeId
            // 
            this.lbTradeId.AutoSize = true;
            this.lbTradeId.BackColor = System.Drawing.Color.Transparent;
            this.lbTradeId.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lbTradeId.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbTradeId.IsMatchLbl = false;
            this.lbTradeId.Location = new System.Drawing.Point(272, 129);
            this.lbTradeId.Name = "lbTradeId";
            this.lbTradeId.RoundeStyle = RoundStyle.None;
            this.lbTradeId.Size = new System.Drawing.Size(113, 12);
            this.lbTradeId.TabIndex = 28;
            this.lbTradeId.Tag = "翼商户系统订单号：";
            this.lbTradeId.Text = "翼商户系统订单号：";
            this.lbTradeId.UserProperty = "";
            // 
            // lbTradeNo
            // 
            this.lbTradeNo.AutoSize = true;
            this.lbTradeNo.BackColor = System.Drawing.Color.Transparent;
            this.lbTradeNo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lbTradeNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbTradeNo.IsMatchLbl = false;
            this.lbTradeNo.Location = new System.Drawing.Point(80, 129);
            this.lbTradeNo.Name = "lbTradeNo";
            this.lbTradeNo.RoundeStyle = RoundStyle.None;
            this.lbTradeNo.Size = new System.Drawing.Size(77, 12);
            this.lbTradeNo.TabIndex = 27;
            this.lbTradeNo.Tag = "商户订单号：";
            this.lbTradeNo.Text = "商户订单号：";
            this.lbTradeNo.UserProperty = "";
            // 
            // gvVipList
            // 
            this.gvVipList.AllowUserToAddRows = false;
            this.gvVipList.AllowUserToDeleteRows = false;
            this.gvVipList.AllowUserToOrderColumns = true;
            this.gvVipList.AllowUserToResizeRows = false;
            this.gvVipList.BackgroundColor = System.Drawing.Color.White;
            this.gvVipList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvVipList.Location = new System.Drawing.Point(1, 117);
            this.gvVipList.Name = "gvVipList";
            this.gvVipList.RowTemplate.Height = 23;
            this.gvVipList.Size = new System.Drawing.Size(548, 177);
            this.gvVipList.TabIndex = 26;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Controls.Add(this.tbxNo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(2, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(546, 69);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(375, 16);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(86, 44);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "查询(Enter)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // tbxNo
            // 
            this.tbxNo.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxNo.Location = new System.Drawing.Point(177, 28);
            this.tbxNo.Name = "tbxNo";
            this.tbxNo.Size = new System.Drawing.Size(192, 21);
            this.tbxNo.TabIndex = 1;
            this.tbxNo.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(70, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "商户订单号[F3]：";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(432, 307);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 44);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "关闭(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.lbPayType);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.lbPayTime);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.lbRefundAmount);
            this.panel1.Controls.Add(this.gvVipList);
            this.panel1.Controls.Add(this.lbTotalAmount);
            this.panel1.Controls.Add(this.lbTradeNo);
            this.panel1.Controls.Add(this.lbTradeState);
            this.panel1.Controls.Add(this.lbTradeId);
            this.gvVipList.SendToBack();
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(549, 364);
            this.panel1.TabIndex = 40;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(549, 50);
            this.labelTitle1.TabIndex = 40;
            this.labelTitle1.Text = "订单查询";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmSYZSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(565, 380);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmSYZSearch";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSYZSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvVipList)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
