namespace eShop5POS
{
    partial class FrmPayKeyDiy
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbxSale1 = new System.Windows.Forms.GroupBox();
            this.buttonEx1 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx33 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx31 = new eShop5POS.ButtonEx(this.components);
            this.btnZFB = new eShop5POS.ButtonEx(this.components);
            this.buttonEx22 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx20 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx19 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx18 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx17 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx15 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx14 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx13 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx12 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx11 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx9 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx8 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx7 = new eShop5POS.ButtonEx(this.components);
            this.btnDiscount = new eShop5POS.ButtonEx(this.components);
            this.buttonEx4 = new eShop5POS.ButtonEx(this.components);
            this.btnCHQ = new eShop5POS.ButtonEx(this.components);
            this.btnCHG = new eShop5POS.ButtonEx(this.components);
            this.btnBD = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.gbxSale1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxSale1
            // 
            this.gbxSale1.Controls.Add(this.buttonEx1);
            this.gbxSale1.Controls.Add(this.buttonEx33);
            this.gbxSale1.Controls.Add(this.buttonEx31);
            this.gbxSale1.Controls.Add(this.btnZFB);
            this.gbxSale1.Controls.Add(this.buttonEx22);
            this.gbxSale1.Controls.Add(this.buttonEx20);
            this.gbxSale1.Controls.Add(this.buttonEx19);
            this.gbxSale1.Controls.Add(this.buttonEx18);
            this.gbxSale1.Controls.Add(this.buttonEx17);
            this.gbxSale1.Controls.Add(this.buttonEx15);
            this.gbxSale1.Controls.Add(this.buttonEx14);
            this.gbxSale1.Controls.Add(this.buttonEx13);
            this.gbxSale1.Controls.Add(this.buttonEx12);
            this.gbxSale1.Controls.Add(this.buttonEx11);
            this.gbxSale1.Controls.Add(this.buttonEx9);
            this.gbxSale1.Controls.Add(this.buttonEx8);
            this.gbxSale1.Controls.Add(this.buttonEx7);
            this.gbxSale1.Controls.Add(this.btnDiscount);
            this.gbxSale1.Controls.Add(this.buttonEx4);
            this.gbxSale1.Controls.Add(this.btnCHQ);
            this.gbxSale1.Controls.Add(this.btnCHG);
            this.gbxSale1.Controls.Add(this.btnBD);
            this.gbxSale1.Location = new System.Drawing.Point(3, 3);
            this.gbxSale1.Name = "gbxSale1";
            this.gbxSale1.Size = new System.Drawing.Size(498, 248);
            this.gbxSale1.TabIndex = 5;
            this.gbxSale1.TabStop = false;
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(330, 96);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(73, 31);
            this.buttonEx1.TabIndex = 41;
            this.buttonEx1.Tag = "velrevia|好友邦支付";
            this.buttonEx1.Text = "好友邦支付";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Visible = false;
            this.buttonEx1.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx33
            // 
            this.buttonEx33.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx33.Location = new System.Drawing.Point(170, 21);
            this.buttonEx33.Name = "buttonEx33";
            this.buttonEx33.Size = new System.Drawing.Size(73, 31);
            this.buttonEx33.TabIndex = 40;
            this.buttonEx33.Tag = "sav| 储值卡";
            this.buttonEx33.Text = "储值卡";
            this.buttonEx33.UseVisualStyleBackColor = true;
            this.buttonEx33.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx31
            // 
            this.buttonEx31.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx31.Location = new System.Drawing.Point(172, 97);
            this.buttonEx31.Name = "buttonEx31";
            this.buttonEx31.Size = new System.Drawing.Size(73, 31);
            this.buttonEx31.TabIndex = 38;
            this.buttonEx31.Tag = "dz|大众点评";
            this.buttonEx31.Text = "大众点评";
            this.buttonEx31.UseVisualStyleBackColor = true;
            this.buttonEx31.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // btnZFB
            // 
            this.btnZFB.Enabled = false;
            this.btnZFB.ForeColor = System.Drawing.Color.Transparent;
            this.btnZFB.Location = new System.Drawing.Point(12, 20);
            this.btnZFB.Name = "btnZFB";
            this.btnZFB.Size = new System.Drawing.Size(73, 31);
            this.btnZFB.TabIndex = 28;
            this.btnZFB.Tag = "zfb|支付宝";
            this.btnZFB.Text = "支付宝";
            this.btnZFB.UseVisualStyleBackColor = true;
            this.btnZFB.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx22
            // 
            this.buttonEx22.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx22.Location = new System.Drawing.Point(414, 134);
            this.buttonEx22.Name = "buttonEx22";
            this.buttonEx22.Size = new System.Drawing.Size(73, 31);
            this.buttonEx22.TabIndex = 27;
            this.buttonEx22.Tag = "wzf|商城微支付";
            this.buttonEx22.Text = "商城微支付";
            this.buttonEx22.UseVisualStyleBackColor = true;
            this.buttonEx22.Visible = false;
            this.buttonEx22.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx20
            // 
            this.buttonEx20.Enabled = false;
            this.buttonEx20.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx20.Location = new System.Drawing.Point(91, 20);
            this.buttonEx20.Name = "buttonEx20";
            this.buttonEx20.Size = new System.Drawing.Size(73, 31);
            this.buttonEx20.TabIndex = 23;
            this.buttonEx20.Tag = "wxf|线下微支付";
            this.buttonEx20.Text = "微信";
            this.buttonEx20.UseVisualStyleBackColor = true;
            this.buttonEx20.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx19
            // 
            this.buttonEx19.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx19.Location = new System.Drawing.Point(12, 97);
            this.buttonEx19.Name = "buttonEx19";
            this.buttonEx19.Size = new System.Drawing.Size(73, 31);
            this.buttonEx19.TabIndex = 22;
            this.buttonEx19.Tag = "vip|会员积分";
            this.buttonEx19.Text = "会员积分";
            this.buttonEx19.UseVisualStyleBackColor = true;
            this.buttonEx19.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx18
            // 
            this.buttonEx18.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx18.Location = new System.Drawing.Point(12, 57);
            this.buttonEx18.Name = "buttonEx18";
            this.buttonEx18.Size = new System.Drawing.Size(73, 31);
            this.buttonEx18.TabIndex = 21;
            this.buttonEx18.Tag = "usd|美元现金";
            this.buttonEx18.Text = "美元现金";
            this.buttonEx18.UseVisualStyleBackColor = true;
            this.buttonEx18.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx17
            // 
            this.buttonEx17.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx17.Location = new System.Drawing.Point(251, 134);
            this.buttonEx17.Name = "buttonEx17";
            this.buttonEx17.Size = new System.Drawing.Size(73, 31);
            this.buttonEx17.TabIndex = 20;
            this.buttonEx17.Tag = "spay|聚合Pay";
            this.buttonEx17.Text = "聚合Pay";
            this.buttonEx17.UseVisualStyleBackColor = true;
            this.buttonEx17.Visible = false;
            this.buttonEx17.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx15
            // 
            this.buttonEx15.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx15.Location = new System.Drawing.Point(330, 20);
            this.buttonEx15.Name = "buttonEx15";
            this.buttonEx15.Size = new System.Drawing.Size(73, 31);
            this.buttonEx15.TabIndex = 18;
            this.buttonEx15.Tag = "shp|购物券";
            this.buttonEx15.Text = "购物券";
            this.buttonEx15.UseVisualStyleBackColor = true;
            this.buttonEx15.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx14
            // 
            this.buttonEx14.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx14.Location = new System.Drawing.Point(330, 134);
            this.buttonEx14.Name = "buttonEx14";
            this.buttonEx14.Size = new System.Drawing.Size(73, 31);
            this.buttonEx14.TabIndex = 17;
            this.buttonEx14.Tag = "rmb|人民币现金";
            this.buttonEx14.Text = "人民币现金";
            this.buttonEx14.UseVisualStyleBackColor = true;
            this.buttonEx14.Visible = false;
            this.buttonEx14.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx13
            // 
            this.buttonEx13.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx13.Location = new System.Drawing.Point(414, 97);
            this.buttonEx13.Name = "buttonEx13";
            this.buttonEx13.Size = new System.Drawing.Size(73, 31);
            this.buttonEx13.TabIndex = 16;
            this.buttonEx13.Tag = "lep|零钱包支付";
            this.buttonEx13.Text = "零钱包支付";
            this.buttonEx13.UseVisualStyleBackColor = true;
            this.buttonEx13.Visible = false;
            this.buttonEx13.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx12
            // 
            this.buttonEx12.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx12.Location = new System.Drawing.Point(251, 59);
            this.buttonEx12.Name = "buttonEx12";
            this.buttonEx12.Size = new System.Drawing.Size(73, 31);
            this.buttonEx12.TabIndex = 15;
            this.buttonEx12.Tag = "mt|美团支付";
            this.buttonEx12.Text = "美团支付";
            this.buttonEx12.UseVisualStyleBackColor = true;
            this.buttonEx12.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx11
            // 
            this.buttonEx11.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx11.Location = new System.Drawing.Point(251, 96);
            this.buttonEx11.Name = "buttonEx11";
            this.buttonEx11.Size = new System.Drawing.Size(73, 31);
            this.buttonEx11.TabIndex = 14;
            this.buttonEx11.Tag = "JD|京东支付";
            this.buttonEx11.Text = "京东支付";
            this.buttonEx11.UseVisualStyleBackColor = true;
            this.buttonEx11.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx9
            // 
            this.buttonEx9.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx9.Location = new System.Drawing.Point(414, 21);
            this.buttonEx9.Name = "buttonEx9";
            this.buttonEx9.Size = new System.Drawing.Size(73, 31);
            this.buttonEx9.TabIndex = 12;
            this.buttonEx9.Tag = "hkd|港币现金";
            this.buttonEx9.Text = "港币现金";
            this.buttonEx9.UseVisualStyleBackColor = true;
            this.buttonEx9.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx8
            // 
            this.buttonEx8.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx8.Location = new System.Drawing.Point(91, 59);
            this.buttonEx8.Name = "buttonEx8";
            this.buttonEx8.Size = new System.Drawing.Size(73, 31);
            this.buttonEx8.TabIndex = 11;
            this.buttonEx8.Tag = "gzh|挂账";
            this.buttonEx8.Text = "挂账";
            this.buttonEx8.UseVisualStyleBackColor = true;
            this.buttonEx8.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx7
            // 
            this.buttonEx7.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx7.Location = new System.Drawing.Point(414, 60);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(73, 31);
            this.buttonEx7.TabIndex = 10;
            this.buttonEx7.Tag = "el|饿了么";
            this.buttonEx7.Text = "饿了么";
            this.buttonEx7.UseVisualStyleBackColor = true;
            this.buttonEx7.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // btnDiscount
            // 
            this.btnDiscount.ForeColor = System.Drawing.Color.Transparent;
            this.btnDiscount.Location = new System.Drawing.Point(170, 134);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Size = new System.Drawing.Size(73, 31);
            this.btnDiscount.TabIndex = 8;
            this.btnDiscount.Tag = "djf订金付款";
            this.btnDiscount.Text = "订金付款";
            this.btnDiscount.UseVisualStyleBackColor = true;
            this.btnDiscount.Visible = false;
            this.btnDiscount.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // buttonEx4
            // 
            this.buttonEx4.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx4.Location = new System.Drawing.Point(249, 21);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(73, 31);
            this.buttonEx4.TabIndex = 7;
            this.buttonEx4.Tag = "crd|人民币信用卡";
            this.buttonEx4.Text = "银行卡";
            this.buttonEx4.UseVisualStyleBackColor = true;
            this.buttonEx4.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // btnCHQ
            // 
            this.btnCHQ.ForeColor = System.Drawing.Color.Transparent;
            this.btnCHQ.Location = new System.Drawing.Point(172, 58);
            this.btnCHQ.Name = "btnCHQ";
            this.btnCHQ.Size = new System.Drawing.Size(73, 31);
            this.btnCHQ.TabIndex = 6;
            this.btnCHQ.Tag = "chq|人民币支票";
            this.btnCHQ.Text = "人民币支票";
            this.btnCHQ.UseVisualStyleBackColor = true;
            this.btnCHQ.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // btnCHG
            // 
            this.btnCHG.ForeColor = System.Drawing.Color.Transparent;
            this.btnCHG.Location = new System.Drawing.Point(91, 97);
            this.btnCHG.Name = "btnCHG";
            this.btnCHG.Size = new System.Drawing.Size(73, 31);
            this.btnCHG.TabIndex = 5;
            this.btnCHG.Tag = "chg|抹零";
            this.btnCHG.Text = "抹零";
            this.btnCHG.UseVisualStyleBackColor = true;
            this.btnCHG.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // btnBD
            // 
            this.btnBD.ForeColor = System.Drawing.Color.Transparent;
            this.btnBD.Location = new System.Drawing.Point(330, 57);
            this.btnBD.Name = "btnBD";
            this.btnBD.Size = new System.Drawing.Size(73, 31);
            this.btnBD.TabIndex = 6;
            this.btnBD.Tag = "BD|百度支付";
            this.btnBD.Text = "百度支付";
            this.btnBD.UseVisualStyleBackColor = true;
            this.btnBD.Click += new System.EventHandler(this.btnZFB_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(405, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 44);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(291, 256);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(97, 44);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbxSale1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Location = new System.Drawing.Point(8, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(503, 305);
            this.panel1.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelTitle1);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(520, 353);
            this.panel2.TabIndex = 9;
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
            this.labelTitle1.Size = new System.Drawing.Size(520, 50);
            this.labelTitle1.TabIndex = 9;
            this.labelTitle1.Text = "付款快捷键";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmPayKeyDiy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(535, 367);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmPayKeyDiy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "付款快捷键";
            this.Load += new System.EventHandler(this.FrmPayKeyDiy_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayKeyDiy_KeyDown);
            this.gbxSale1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox gbxSale1;
        private ButtonEx btnCancel;
        private ButtonEx btnOk;
        private ButtonEx buttonEx33;
        private ButtonEx buttonEx31;
        private ButtonEx btnZFB;
 
 
        private ButtonEx buttonEx22;
        private ButtonEx buttonEx20;
        private ButtonEx buttonEx19;
        private ButtonEx buttonEx18;
        private ButtonEx buttonEx17;
        private ButtonEx buttonEx15;
        private ButtonEx buttonEx14;
        private ButtonEx buttonEx13;
        private ButtonEx buttonEx12;
        private ButtonEx buttonEx11;
        private ButtonEx buttonEx9;
        private ButtonEx buttonEx8;
        private ButtonEx buttonEx7;
        private ButtonEx btnDiscount;
        private ButtonEx buttonEx4;
        private ButtonEx btnCHQ;
        private ButtonEx btnCHG;
        private ButtonEx btnBD;
        private ButtonEx buttonEx1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private LabelTitle labelTitle1;
    }
}
