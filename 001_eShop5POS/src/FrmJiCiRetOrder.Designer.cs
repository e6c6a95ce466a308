namespace eShop5POS
{
    partial class FrmJiCiRetOrder
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new eShop5POS.LabelTitle(this.components);
            this.lblSheetCap = new System.Windows.Forms.Label();
            this.lbSheetNo = new System.Windows.Forms.Label();
            this.lblCustCap = new System.Windows.Forms.Label();
            this.lbCustName = new System.Windows.Forms.Label();
            this.lblServerCap = new System.Windows.Forms.Label();
            this.lbServer = new System.Windows.Forms.Label();
            this.lblNumCap = new System.Windows.Forms.Label();
            this.lbRetNum = new System.Windows.Forms.Label();
            this.lblMoneyCap = new System.Windows.Forms.Label();
            this.lbRetMoney = new System.Windows.Forms.Label();
            this.lblAmtCap = new System.Windows.Forms.Label();
            this.txtAmt = new eShop5POS.TextBoxEx(this.components);
            this.lblPayCap = new System.Windows.Forms.Label();
            this.cbPayWay = new System.Windows.Forms.ComboBox();
            this.lblMemoCap = new System.Windows.Forms.Label();
            this.txtMemo = new eShop5POS.TextBoxEx(this.components);
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(400, 40);
            this.lblTitle.Text = "计次单退单";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSheetCap
            // 
            this.lblSheetCap.Location = new System.Drawing.Point(30, 55);
            this.lblSheetCap.Name = "lblSheetCap";
            this.lblSheetCap.Size = new System.Drawing.Size(80, 20);
            this.lblSheetCap.TabIndex = 1;
            this.lblSheetCap.Text = "计次单号：";
            // 
            // lbSheetNo
            // 
            this.lbSheetNo.Location = new System.Drawing.Point(115, 55);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(260, 20);
            this.lbSheetNo.TabIndex = 2;
            this.lbSheetNo.Text = "";
            // 
            // lblCustCap
            // 
            this.lblCustCap.Location = new System.Drawing.Point(30, 78);
            this.lblCustCap.Name = "lblCustCap";
            this.lblCustCap.Size = new System.Drawing.Size(80, 20);
            this.lblCustCap.TabIndex = 3;
            this.lblCustCap.Text = "客户：";
            // 
            // lbCustName
            // 
            this.lbCustName.Location = new System.Drawing.Point(115, 78);
            this.lbCustName.Name = "lbCustName";
            this.lbCustName.Size = new System.Drawing.Size(260, 20);
            this.lbCustName.TabIndex = 4;
            this.lbCustName.Text = "";
            // 
            // lblServerCap
            // 
            this.lblServerCap.Location = new System.Drawing.Point(30, 101);
            this.lblServerCap.Name = "lblServerCap";
            this.lblServerCap.Size = new System.Drawing.Size(80, 20);
            this.lblServerCap.TabIndex = 5;
            this.lblServerCap.Text = "服务项目：";
            // 
            // lbServer
            // 
            this.lbServer.Location = new System.Drawing.Point(115, 101);
            this.lbServer.Name = "lbServer";
            this.lbServer.Size = new System.Drawing.Size(260, 20);
            this.lbServer.TabIndex = 6;
            this.lbServer.Text = "";
            // 
            // lblNumCap
            // 
            this.lblNumCap.Location = new System.Drawing.Point(30, 124);
            this.lblNumCap.Name = "lblNumCap";
            this.lblNumCap.Size = new System.Drawing.Size(80, 20);
            this.lblNumCap.TabIndex = 7;
            this.lblNumCap.Text = "剩余次数：";
            // 
            // lbRetNum
            // 
            this.lbRetNum.Location = new System.Drawing.Point(115, 124);
            this.lbRetNum.Name = "lbRetNum";
            this.lbRetNum.Size = new System.Drawing.Size(260, 20);
            this.lbRetNum.TabIndex = 8;
            this.lbRetNum.Text = "";
            // 
            // lblMoneyCap
            // 
            this.lblMoneyCap.Location = new System.Drawing.Point(30, 147);
            this.lblMoneyCap.Name = "lblMoneyCap";
            this.lblMoneyCap.Size = new System.Drawing.Size(80, 20);
            this.lblMoneyCap.TabIndex = 9;
            this.lblMoneyCap.Text = "剩余金额：";
            // 
            // lbRetMoney
            // 
            this.lbRetMoney.Location = new System.Drawing.Point(115, 147);
            this.lbRetMoney.Name = "lbRetMoney";
            this.lbRetMoney.Size = new System.Drawing.Size(260, 20);
            this.lbRetMoney.TabIndex = 10;
            this.lbRetMoney.Text = "";
            // 
            // lblAmtCap
            // 
            this.lblAmtCap.Location = new System.Drawing.Point(30, 176);
            this.lblAmtCap.Name = "lblAmtCap";
            this.lblAmtCap.Size = new System.Drawing.Size(80, 20);
            this.lblAmtCap.TabIndex = 11;
            this.lblAmtCap.Text = "退款金额：";
            // 
            // txtAmt
            // 
            this.txtAmt.Location = new System.Drawing.Point(115, 172);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new System.Drawing.Size(255, 21);
            this.txtAmt.TabIndex = 12;
            this.txtAmt.TextType = 2;
            this.txtAmt.ImeMode = System.Windows.Forms.ImeMode.Disable;
            // 
            // lblPayCap
            // 
            this.lblPayCap.Location = new System.Drawing.Point(30, 206);
            this.lblPayCap.Name = "lblPayCap";
            this.lblPayCap.Size = new System.Drawing.Size(80, 20);
            this.lblPayCap.TabIndex = 13;
            this.lblPayCap.Text = "退款方式：";
            // 
            // cbPayWay
            // 
            this.cbPayWay.Location = new System.Drawing.Point(115, 202);
            this.cbPayWay.Name = "cbPayWay";
            this.cbPayWay.Size = new System.Drawing.Size(255, 20);
            this.cbPayWay.TabIndex = 14;
            this.cbPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblMemoCap
            // 
            this.lblMemoCap.Location = new System.Drawing.Point(30, 236);
            this.lblMemoCap.Name = "lblMemoCap";
            this.lblMemoCap.Size = new System.Drawing.Size(80, 20);
            this.lblMemoCap.TabIndex = 15;
            this.lblMemoCap.Text = "备注：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(115, 232);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(255, 21);
            this.txtMemo.TabIndex = 16;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(190, 280);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 30);
            this.btnOk.TabIndex = 17;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(285, 280);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmJiCiRetOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 330);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.lblMemoCap);
            this.Controls.Add(this.cbPayWay);
            this.Controls.Add(this.lblPayCap);
            this.Controls.Add(this.txtAmt);
            this.Controls.Add(this.lblAmtCap);
            this.Controls.Add(this.lbRetMoney);
            this.Controls.Add(this.lblMoneyCap);
            this.Controls.Add(this.lbRetNum);
            this.Controls.Add(this.lblNumCap);
            this.Controls.Add(this.lbServer);
            this.Controls.Add(this.lblServerCap);
            this.Controls.Add(this.lbCustName);
            this.Controls.Add(this.lblCustCap);
            this.Controls.Add(this.lbSheetNo);
            this.Controls.Add(this.lblSheetCap);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmJiCiRetOrder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "计次单退单";
            this.Load += new System.EventHandler(this.FrmJiCiRetOrder_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmJiCiRetOrder_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblSheetCap;
        private System.Windows.Forms.Label lbSheetNo;
        private System.Windows.Forms.Label lblCustCap;
        private System.Windows.Forms.Label lbCustName;
        private System.Windows.Forms.Label lblServerCap;
        private System.Windows.Forms.Label lbServer;
        private System.Windows.Forms.Label lblNumCap;
        private System.Windows.Forms.Label lbRetNum;
        private System.Windows.Forms.Label lblMoneyCap;
        private System.Windows.Forms.Label lbRetMoney;
        private System.Windows.Forms.Label lblAmtCap;
        private eShop5POS.TextBoxEx txtAmt;
        private System.Windows.Forms.Label lblPayCap;
        private System.Windows.Forms.ComboBox cbPayWay;
        private System.Windows.Forms.Label lblMemoCap;
        private eShop5POS.TextBoxEx txtMemo;
        private eShop5POS.ButtonEx btnOk;
        private eShop5POS.ButtonEx btnCancel;
    }
}
