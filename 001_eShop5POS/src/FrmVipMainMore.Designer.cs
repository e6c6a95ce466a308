namespace eShop5POS
{
    partial class FrmVipMainMore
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
            this.lblCardCap = new System.Windows.Forms.Label();
            this.lbCardNo = new System.Windows.Forms.Label();
            this.lblNameCap = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.lblMobileCap = new System.Windows.Forms.Label();
            this.lbMobile = new System.Windows.Forms.Label();
            this.lblTypeCap = new System.Windows.Forms.Label();
            this.lbType = new System.Windows.Forms.Label();
            this.lblScoreCap = new System.Windows.Forms.Label();
            this.lbScore = new System.Windows.Forms.Label();
            this.lblAmtCap = new System.Windows.Forms.Label();
            this.lbAmt = new System.Windows.Forms.Label();
            this.lblEndCap = new System.Windows.Forms.Label();
            this.lbEndDate = new System.Windows.Forms.Label();
            this.btnRecent = new eShop5POS.ButtonEx(this.components);
            this.btnBrand = new eShop5POS.ButtonEx(this.components);
            this.btnGoods = new eShop5POS.ButtonEx(this.components);
            this.btnJici = new eShop5POS.ButtonEx(this.components);
            this.btnClose = new eShop5POS.ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(420, 40);
            this.lblTitle.Text = "会员信息";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCardCap
            // 
            this.lblCardCap.Location = new System.Drawing.Point(30, 55);
            this.lblCardCap.Name = "lblCardCap";
            this.lblCardCap.Size = new System.Drawing.Size(80, 20);
            this.lblCardCap.TabIndex = 1;
            this.lblCardCap.Text = "会员卡号：";
            // 
            // lbCardNo
            // 
            this.lbCardNo.Location = new System.Drawing.Point(115, 55);
            this.lbCardNo.Name = "lbCardNo";
            this.lbCardNo.Size = new System.Drawing.Size(280, 20);
            this.lbCardNo.TabIndex = 2;
            this.lbCardNo.Text = "";
            // 
            // lblNameCap
            // 
            this.lblNameCap.Location = new System.Drawing.Point(30, 78);
            this.lblNameCap.Name = "lblNameCap";
            this.lblNameCap.Size = new System.Drawing.Size(80, 20);
            this.lblNameCap.TabIndex = 3;
            this.lblNameCap.Text = "会员姓名：";
            // 
            // lbName
            // 
            this.lbName.Location = new System.Drawing.Point(115, 78);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(280, 20);
            this.lbName.TabIndex = 4;
            this.lbName.Text = "";
            // 
            // lblMobileCap
            // 
            this.lblMobileCap.Location = new System.Drawing.Point(30, 101);
            this.lblMobileCap.Name = "lblMobileCap";
            this.lblMobileCap.Size = new System.Drawing.Size(80, 20);
            this.lblMobileCap.TabIndex = 5;
            this.lblMobileCap.Text = "手机号：";
            // 
            // lbMobile
            // 
            this.lbMobile.Location = new System.Drawing.Point(115, 101);
            this.lbMobile.Name = "lbMobile";
            this.lbMobile.Size = new System.Drawing.Size(280, 20);
            this.lbMobile.TabIndex = 6;
            this.lbMobile.Text = "";
            // 
            // lblTypeCap
            // 
            this.lblTypeCap.Location = new System.Drawing.Point(30, 124);
            this.lblTypeCap.Name = "lblTypeCap";
            this.lblTypeCap.Size = new System.Drawing.Size(80, 20);
            this.lblTypeCap.TabIndex = 7;
            this.lblTypeCap.Text = "会员等级：";
            // 
            // lbType
            // 
            this.lbType.Location = new System.Drawing.Point(115, 124);
            this.lbType.Name = "lbType";
            this.lbType.Size = new System.Drawing.Size(280, 20);
            this.lbType.TabIndex = 8;
            this.lbType.Text = "";
            // 
            // lblScoreCap
            // 
            this.lblScoreCap.Location = new System.Drawing.Point(30, 147);
            this.lblScoreCap.Name = "lblScoreCap";
            this.lblScoreCap.Size = new System.Drawing.Size(80, 20);
            this.lblScoreCap.TabIndex = 9;
            this.lblScoreCap.Text = "当前积分：";
            // 
            // lbScore
            // 
            this.lbScore.Location = new System.Drawing.Point(115, 147);
            this.lbScore.Name = "lbScore";
            this.lbScore.Size = new System.Drawing.Size(280, 20);
            this.lbScore.TabIndex = 10;
            this.lbScore.Text = "";
            // 
            // lblAmtCap
            // 
            this.lblAmtCap.Location = new System.Drawing.Point(30, 170);
            this.lblAmtCap.Name = "lblAmtCap";
            this.lblAmtCap.Size = new System.Drawing.Size(80, 20);
            this.lblAmtCap.TabIndex = 11;
            this.lblAmtCap.Text = "储值余额：";
            // 
            // lbAmt
            // 
            this.lbAmt.Location = new System.Drawing.Point(115, 170);
            this.lbAmt.Name = "lbAmt";
            this.lbAmt.Size = new System.Drawing.Size(280, 20);
            this.lbAmt.TabIndex = 12;
            this.lbAmt.Text = "";
            // 
            // lblEndCap
            // 
            this.lblEndCap.Location = new System.Drawing.Point(30, 193);
            this.lblEndCap.Name = "lblEndCap";
            this.lblEndCap.Size = new System.Drawing.Size(80, 20);
            this.lblEndCap.TabIndex = 13;
            this.lblEndCap.Text = "有效期至：";
            // 
            // lbEndDate
            // 
            this.lbEndDate.Location = new System.Drawing.Point(115, 193);
            this.lbEndDate.Name = "lbEndDate";
            this.lbEndDate.Size = new System.Drawing.Size(280, 20);
            this.lbEndDate.TabIndex = 14;
            this.lbEndDate.Text = "";
            // 
            // btnRecent
            // 
            this.btnRecent.Location = new System.Drawing.Point(20, 228);
            this.btnRecent.Name = "btnRecent";
            this.btnRecent.Size = new System.Drawing.Size(90, 35);
            this.btnRecent.TabIndex = 15;
            this.btnRecent.Text = "近期购买(F1)";
            this.btnRecent.Click += new System.EventHandler(this.btnRecent_Click);
            // 
            // btnBrand
            // 
            this.btnBrand.Location = new System.Drawing.Point(117, 228);
            this.btnBrand.Name = "btnBrand";
            this.btnBrand.Size = new System.Drawing.Size(90, 35);
            this.btnBrand.TabIndex = 16;
            this.btnBrand.Text = "常购品牌(F2)";
            this.btnBrand.Click += new System.EventHandler(this.btnBrand_Click);
            // 
            // btnGoods
            // 
            this.btnGoods.Location = new System.Drawing.Point(214, 228);
            this.btnGoods.Name = "btnGoods";
            this.btnGoods.Size = new System.Drawing.Size(90, 35);
            this.btnGoods.TabIndex = 17;
            this.btnGoods.Text = "常购商品(F3)";
            this.btnGoods.Click += new System.EventHandler(this.btnGoods_Click);
            // 
            // btnJici
            // 
            this.btnJici.Location = new System.Drawing.Point(311, 228);
            this.btnJici.Name = "btnJici";
            this.btnJici.Size = new System.Drawing.Size(90, 35);
            this.btnJici.TabIndex = 18;
            this.btnJici.Text = "计次信息(F4)";
            this.btnJici.Click += new System.EventHandler(this.btnJici_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(311, 282);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 30);
            this.btnClose.TabIndex = 19;
            this.btnClose.Text = "关闭(Esc)";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmVipMainMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 330);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnJici);
            this.Controls.Add(this.btnGoods);
            this.Controls.Add(this.btnBrand);
            this.Controls.Add(this.btnRecent);
            this.Controls.Add(this.lbEndDate);
            this.Controls.Add(this.lblEndCap);
            this.Controls.Add(this.lbAmt);
            this.Controls.Add(this.lblAmtCap);
            this.Controls.Add(this.lbScore);
            this.Controls.Add(this.lblScoreCap);
            this.Controls.Add(this.lbType);
            this.Controls.Add(this.lblTypeCap);
            this.Controls.Add(this.lbMobile);
            this.Controls.Add(this.lblMobileCap);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lblNameCap);
            this.Controls.Add(this.lbCardNo);
            this.Controls.Add(this.lblCardCap);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVipMainMore";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员信息";
            this.Load += new System.EventHandler(this.FrmVipMainMore_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipMainMore_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblCardCap;
        private System.Windows.Forms.Label lbCardNo;
        private System.Windows.Forms.Label lblNameCap;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lblMobileCap;
        private System.Windows.Forms.Label lbMobile;
        private System.Windows.Forms.Label lblTypeCap;
        private System.Windows.Forms.Label lbType;
        private System.Windows.Forms.Label lblScoreCap;
        private System.Windows.Forms.Label lbScore;
        private System.Windows.Forms.Label lblAmtCap;
        private System.Windows.Forms.Label lbAmt;
        private System.Windows.Forms.Label lblEndCap;
        private System.Windows.Forms.Label lbEndDate;
        private eShop5POS.ButtonEx btnRecent;
        private eShop5POS.ButtonEx btnBrand;
        private eShop5POS.ButtonEx btnGoods;
        private eShop5POS.ButtonEx btnJici;
        private eShop5POS.ButtonEx btnClose;
    }
}
