namespace eShop5POS
{
    partial class FrmJiCiPlanAdd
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
            this.lblBranchCap = new System.Windows.Forms.Label();
            this.lbBranch = new System.Windows.Forms.Label();
            this.lblTypeCap = new System.Windows.Forms.Label();
            this.lbServerType = new System.Windows.Forms.Label();
            this.lblNoCap = new System.Windows.Forms.Label();
            this.txtServerNo = new eShop5POS.TextBoxEx(this.components);
            this.lblFlagCap = new System.Windows.Forms.Label();
            this.cbFlag = new System.Windows.Forms.ComboBox();
            this.lblAmtCap = new System.Windows.Forms.Label();
            this.txtAmt = new eShop5POS.TextBoxEx(this.components);
            this.lblCountCap = new System.Windows.Forms.Label();
            this.txtCount = new eShop5POS.TextBoxEx(this.components);
            this.lblDaysCap = new System.Windows.Forms.Label();
            this.txtDays = new eShop5POS.TextBoxEx(this.components);
            this.chkBegin = new System.Windows.Forms.CheckBox();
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
            this.lblTitle.Text = "新增计次方案";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBranchCap
            // 
            this.lblBranchCap.Location = new System.Drawing.Point(30, 55);
            this.lblBranchCap.Name = "lblBranchCap";
            this.lblBranchCap.Size = new System.Drawing.Size(80, 20);
            this.lblBranchCap.TabIndex = 1;
            this.lblBranchCap.Text = "门店：";
            // 
            // lbBranch
            // 
            this.lbBranch.Location = new System.Drawing.Point(115, 55);
            this.lbBranch.Name = "lbBranch";
            this.lbBranch.Size = new System.Drawing.Size(260, 20);
            this.lbBranch.TabIndex = 2;
            this.lbBranch.Text = "";
            // 
            // lblTypeCap
            // 
            this.lblTypeCap.Location = new System.Drawing.Point(30, 78);
            this.lblTypeCap.Name = "lblTypeCap";
            this.lblTypeCap.Size = new System.Drawing.Size(80, 20);
            this.lblTypeCap.TabIndex = 3;
            this.lblTypeCap.Text = "服务类型：";
            // 
            // lbServerType
            // 
            this.lbServerType.Location = new System.Drawing.Point(115, 78);
            this.lbServerType.Name = "lbServerType";
            this.lbServerType.Size = new System.Drawing.Size(260, 20);
            this.lbServerType.TabIndex = 4;
            this.lbServerType.Text = "";
            // 
            // lblNoCap
            // 
            this.lblNoCap.Location = new System.Drawing.Point(30, 106);
            this.lblNoCap.Name = "lblNoCap";
            this.lblNoCap.Size = new System.Drawing.Size(80, 20);
            this.lblNoCap.TabIndex = 5;
            this.lblNoCap.Text = "方案编号：";
            // 
            // txtServerNo
            // 
            this.txtServerNo.Location = new System.Drawing.Point(115, 102);
            this.txtServerNo.Name = "txtServerNo";
            this.txtServerNo.Size = new System.Drawing.Size(255, 21);
            this.txtServerNo.TabIndex = 6;
            this.txtServerNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            // 
            // lblFlagCap
            // 
            this.lblFlagCap.Location = new System.Drawing.Point(30, 135);
            this.lblFlagCap.Name = "lblFlagCap";
            this.lblFlagCap.Size = new System.Drawing.Size(80, 20);
            this.lblFlagCap.TabIndex = 7;
            this.lblFlagCap.Text = "卡种：";
            // 
            // cbFlag
            // 
            this.cbFlag.Location = new System.Drawing.Point(115, 131);
            this.cbFlag.Name = "cbFlag";
            this.cbFlag.Size = new System.Drawing.Size(255, 20);
            this.cbFlag.TabIndex = 8;
            this.cbFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFlag.SelectedIndexChanged += new System.EventHandler(this.cbFlag_SelectedIndexChanged);
            // 
            // lblAmtCap
            // 
            this.lblAmtCap.Location = new System.Drawing.Point(30, 164);
            this.lblAmtCap.Name = "lblAmtCap";
            this.lblAmtCap.Size = new System.Drawing.Size(80, 20);
            this.lblAmtCap.TabIndex = 9;
            this.lblAmtCap.Text = "金额：";
            // 
            // txtAmt
            // 
            this.txtAmt.Location = new System.Drawing.Point(115, 160);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new System.Drawing.Size(255, 21);
            this.txtAmt.TabIndex = 10;
            this.txtAmt.TextType = 2;
            // 
            // lblCountCap
            // 
            this.lblCountCap.Location = new System.Drawing.Point(30, 193);
            this.lblCountCap.Name = "lblCountCap";
            this.lblCountCap.Size = new System.Drawing.Size(80, 20);
            this.lblCountCap.TabIndex = 11;
            this.lblCountCap.Text = "次数：";
            // 
            // txtCount
            // 
            this.txtCount.Location = new System.Drawing.Point(115, 189);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(255, 21);
            this.txtCount.TabIndex = 12;
            this.txtCount.TextType = 1;
            // 
            // lblDaysCap
            // 
            this.lblDaysCap.Location = new System.Drawing.Point(30, 222);
            this.lblDaysCap.Name = "lblDaysCap";
            this.lblDaysCap.Size = new System.Drawing.Size(80, 20);
            this.lblDaysCap.TabIndex = 13;
            this.lblDaysCap.Text = "有效天数：";
            // 
            // txtDays
            // 
            this.txtDays.Location = new System.Drawing.Point(115, 218);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(255, 21);
            this.txtDays.TabIndex = 14;
            this.txtDays.TextType = 1;
            // 
            // chkBegin
            // 
            this.chkBegin.Location = new System.Drawing.Point(115, 246);
            this.chkBegin.Name = "chkBegin";
            this.chkBegin.Size = new System.Drawing.Size(255, 20);
            this.chkBegin.TabIndex = 15;
            this.chkBegin.Text = "首次消费起计算有效期";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(190, 283);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 30);
            this.btnOk.TabIndex = 16;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(285, 283);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmJiCiPlanAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 330);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkBegin);
            this.Controls.Add(this.txtDays);
            this.Controls.Add(this.lblDaysCap);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.lblCountCap);
            this.Controls.Add(this.txtAmt);
            this.Controls.Add(this.lblAmtCap);
            this.Controls.Add(this.cbFlag);
            this.Controls.Add(this.lblFlagCap);
            this.Controls.Add(this.txtServerNo);
            this.Controls.Add(this.lblNoCap);
            this.Controls.Add(this.lbServerType);
            this.Controls.Add(this.lblTypeCap);
            this.Controls.Add(this.lbBranch);
            this.Controls.Add(this.lblBranchCap);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmJiCiPlanAdd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新增计次方案";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmJiCiPlanAdd_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblBranchCap;
        private System.Windows.Forms.Label lbBranch;
        private System.Windows.Forms.Label lblTypeCap;
        private System.Windows.Forms.Label lbServerType;
        private System.Windows.Forms.Label lblNoCap;
        private eShop5POS.TextBoxEx txtServerNo;
        private System.Windows.Forms.Label lblFlagCap;
        private System.Windows.Forms.ComboBox cbFlag;
        private System.Windows.Forms.Label lblAmtCap;
        private eShop5POS.TextBoxEx txtAmt;
        private System.Windows.Forms.Label lblCountCap;
        private eShop5POS.TextBoxEx txtCount;
        private System.Windows.Forms.Label lblDaysCap;
        private eShop5POS.TextBoxEx txtDays;
        private System.Windows.Forms.CheckBox chkBegin;
        private eShop5POS.ButtonEx btnOk;
        private eShop5POS.ButtonEx btnCancel;
    }
}
