using System;
namespace eShop5POS
{
    partial class FrmkeyDiy
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ButtonEx btnOk;
        private ButtonEx btnCancel;
        private System.Windows.Forms.GroupBox gbxSale;
        private ButtonEx btnChOrd;
        private ButtonEx btnPickUp;
        private ButtonEx buttonEx20;
        private ButtonEx buttonEx19;
        private ButtonEx buttonEx18;
        private ButtonEx buttonEx17;
        private ButtonEx buttonEx15;
        private ButtonEx buttonEx14;
        private ButtonEx buttonEx13;
        private ButtonEx buttonEx12;
        private ButtonEx buttonEx11;
        private ButtonEx buttonEx10;
        private ButtonEx buttonEx9;
        private ButtonEx buttonEx8;
        private ButtonEx buttonEx7;
        private ButtonEx btnDiscount;
        private ButtonEx buttonEx4;
        private ButtonEx buttonEx3;
        private ButtonEx buttonEx2;
        private ButtonEx btnPlu;
        private ButtonEx buttonEx33;
        private ButtonEx buttonEx31;
        private ButtonEx buttonEx30;
        private ButtonEx buttonEx29;
        private ButtonEx buttonEx28;
        private ButtonEx buttonEx27;
        private ButtonEx buttonEx5;
        private ButtonEx buttonEx26;
        private ButtonEx buttonEx25;
        private ButtonEx buttonEx24;
        private ButtonEx buttonEx23;
        private ButtonEx buttonEx22;
        private ButtonEx buttonPCXG;
        private ButtonEx buttonZJM;
        private ButtonEx buttonEx1;
        private ButtonEx buttonEx6;
        private ButtonEx btnKzVip;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private LabelTitle labelTitle1;
        private ButtonEx buttonEx34;
        private ButtonEx buttonEx32;
        private ButtonEx buttonEx21;
        private ButtonEx buttonEx16;
        private ButtonEx buttonEx35;
        private ButtonEx buttonEx36;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbxSale = new System.Windows.Forms.GroupBox();
            this.buttonEx36 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx35 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx34 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx32 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx21 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx16 = new eShop5POS.ButtonEx(this.components);
            this.btnKzVip = new eShop5POS.ButtonEx(this.components);
            this.buttonEx1 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx6 = new eShop5POS.ButtonEx(this.components);
            this.buttonZJM = new eShop5POS.ButtonEx(this.components);
            this.buttonPCXG = new eShop5POS.ButtonEx(this.components);
            this.buttonEx33 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx31 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx30 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx29 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx28 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx27 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx5 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx26 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx25 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx24 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx23 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx22 = new eShop5POS.ButtonEx(this.components);
            this.btnChOrd = new eShop5POS.ButtonEx(this.components);
            this.btnPickUp = new eShop5POS.ButtonEx(this.components);
            this.buttonEx20 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx19 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx18 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx17 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx15 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx14 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx13 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx12 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx11 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx10 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx9 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx8 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx7 = new eShop5POS.ButtonEx(this.components);
            this.btnDiscount = new eShop5POS.ButtonEx(this.components);
            this.buttonEx4 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx3 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx2 = new eShop5POS.ButtonEx(this.components);
            this.btnPlu = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.gbxSale.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxSale
            // 
            this.gbxSale.Controls.Add(this.buttonEx36);
            this.gbxSale.Controls.Add(this.buttonEx35);
            this.gbxSale.Controls.Add(this.buttonEx34);
            this.gbxSale.Controls.Add(this.buttonEx32);
            this.gbxSale.Controls.Add(this.buttonEx21);
            this.gbxSale.Controls.Add(this.buttonEx16);
            this.gbxSale.Controls.Add(this.btnKzVip);
            this.gbxSale.Controls.Add(this.buttonEx1);
            this.gbxSale.Controls.Add(this.buttonEx6);
            this.gbxSale.Controls.Add(this.buttonZJM);
            this.gbxSale.Controls.Add(this.buttonPCXG);
            this.gbxSale.Controls.Add(this.buttonEx33);
            this.gbxSale.Controls.Add(this.buttonEx31);
            this.gbxSale.Controls.Add(this.buttonEx30);
            this.gbxSale.Controls.Add(this.buttonEx29);
            this.gbxSale.Controls.Add(this.buttonEx28);
            this.gbxSale.Controls.Add(this.buttonEx27);
            this.gbxSale.Controls.Add(this.buttonEx5);
            this.gbxSale.Controls.Add(this.buttonEx26);
            this.gbxSale.Controls.Add(this.buttonEx25);
            this.gbxSale.Controls.Add(this.buttonEx24);
            this.gbxSale.Controls.Add(this.buttonEx23);
            this.gbxSale.Controls.Add(this.buttonEx22);
            this.gbxSale.Controls.Add(this.btnChOrd);
            this.gbxSale.Controls.Add(this.btnPickUp);
            this.gbxSale.Controls.Add(this.buttonEx20);
            this.gbxSale.Controls.Add(this.buttonEx19);
            this.gbxSale.Controls.Add(this.buttonEx18);
            this.gbxSale.Controls.Add(this.buttonEx17);
            this.gbxSale.Controls.Add(this.buttonEx15);
            this.gbxSale.Controls.Add(this.buttonEx14);
            this.gbxSale.Controls.Add(this.buttonEx13);
            this.gbxSale.Controls.Add(this.buttonEx12);
            this.gbxSale.Controls.Add(this.buttonEx11);
            this.gbxSale.Controls.Add(this.buttonEx10);
            this.gbxSale.Controls.Add(this.buttonEx9);
            this.gbxSale.Controls.Add(this.buttonEx8);
            this.gbxSale.Controls.Add(this.buttonEx7);
            this.gbxSale.Controls.Add(this.btnDiscount);
            this.gbxSale.Controls.Add(this.buttonEx4);
            this.gbxSale.Controls.Add(this.buttonEx3);
            this.gbxSale.Controls.Add(this.buttonEx2);
            this.gbxSale.Controls.Add(this.btnPlu);
            this.gbxSale.Location = new System.Drawing.Point(2, 3);
            this.gbxSale.Name = "gbxSale";
            this.gbxSale.Size = new System.Drawing.Size(496, 326);
            this.gbxSale.TabIndex = 4;
            this.gbxSale.TabStop = false;
            // 
            // buttonEx36
            // 
            this.buttonEx36.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx36.Location = new System.Drawing.Point(330, 247);
            this.buttonEx36.Name = "buttonEx36";
            this.buttonEx36.Size = new System.Drawing.Size(73, 31);
            this.buttonEx36.TabIndex = 51;
            this.buttonEx36.Tag = "tchc|套餐换项";
            this.buttonEx36.Text = "套餐换项";
            this.buttonEx36.UseVisualStyleBackColor = true;
            this.buttonEx36.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx35
            // 
            this.buttonEx35.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx35.Location = new System.Drawing.Point(414, 209);
            this.buttonEx35.Name = "buttonEx35";
            this.buttonEx35.Size = new System.Drawing.Size(73, 31);
            this.buttonEx35.TabIndex = 50;
            this.buttonEx35.Tag = "mmo|做法";
            this.buttonEx35.Text = "做法";
            this.buttonEx35.UseVisualStyleBackColor = true;
            this.buttonEx35.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx34
            // 
            this.buttonEx34.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx34.Location = new System.Drawing.Point(330, 210);
            this.buttonEx34.Name = "buttonEx34";
            this.buttonEx34.Size = new System.Drawing.Size(73, 31);
            this.buttonEx34.TabIndex = 49;
            this.buttonEx34.Tag = "csc|储值卡";
            this.buttonEx34.Text = "储值卡";
            this.buttonEx34.UseVisualStyleBackColor = true;
            this.buttonEx34.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx32
            // 
            this.buttonEx32.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx32.Location = new System.Drawing.Point(248, 247);
            this.buttonEx32.Name = "buttonEx32";
            this.buttonEx32.Size = new System.Drawing.Size(73, 31);
            this.buttonEx32.TabIndex = 48;
            this.buttonEx32.Tag = "spay|扫码付";
            this.buttonEx32.Text = "扫码付";
            this.buttonEx32.UseVisualStyleBackColor = true;
            this.buttonEx32.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx21
            // 
            this.buttonEx21.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx21.Location = new System.Drawing.Point(170, 247);
            this.buttonEx21.Name = "buttonEx21";
            this.buttonEx21.Size = new System.Drawing.Size(73, 31);
            this.buttonEx21.TabIndex = 47;
            this.buttonEx21.Tag = "zfb|支付宝";
            this.buttonEx21.Text = "支付宝";
            this.buttonEx21.UseVisualStyleBackColor = true;
            this.buttonEx21.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx16
            // 
            this.buttonEx16.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx16.Location = new System.Drawing.Point(91, 247);
            this.buttonEx16.Name = "buttonEx16";
            this.buttonEx16.Size = new System.Drawing.Size(73, 31);
            this.buttonEx16.TabIndex = 46;
            this.buttonEx16.Tag = "wxf|微信";
            this.buttonEx16.Text = "微信";
            this.buttonEx16.UseVisualStyleBackColor = true;
            this.buttonEx16.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // btnKzVip
            // 
            this.btnKzVip.ForeColor = System.Drawing.Color.Transparent;
            this.btnKzVip.Location = new System.Drawing.Point(12, 247);
            this.btnKzVip.Name = "btnKzVip";
            this.btnKzVip.Size = new System.Drawing.Size(73, 31);
            this.btnKzVip.TabIndex = 45;
            this.btnKzVip.Tag = "kzv|客至会员";
            this.btnKzVip.Text = "客至会员";
            this.btnKzVip.UseVisualStyleBackColor = true;
            this.btnKzVip.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(12, 289);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(73, 31);
            this.buttonEx1.TabIndex = 44;
            this.buttonEx1.Tag = "jcxf|计次消费";
            this.buttonEx1.Text = "计次消费";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Visible = false;
            this.buttonEx1.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx6
            // 
            this.buttonEx6.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx6.Location = new System.Drawing.Point(91, 289);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(73, 31);
            this.buttonEx6.TabIndex = 43;
            this.buttonEx6.Tag = "jccz|计次充值";
            this.buttonEx6.Text = "计次充值";
            this.buttonEx6.UseVisualStyleBackColor = true;
            this.buttonEx6.Visible = false;
            this.buttonEx6.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonZJM
            // 
            this.buttonZJM.ForeColor = System.Drawing.Color.Transparent;
            this.buttonZJM.Location = new System.Drawing.Point(91, 210);
            this.buttonZJM.Name = "buttonZJM";
            this.buttonZJM.Size = new System.Drawing.Size(73, 31);
            this.buttonZJM.TabIndex = 41;
            this.buttonZJM.Tag = "zjm|助记码";
            this.buttonZJM.Text = "助记码";
            this.buttonZJM.UseVisualStyleBackColor = true;
            this.buttonZJM.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonPCXG
            // 
            this.buttonPCXG.ForeColor = System.Drawing.Color.Transparent;
            this.buttonPCXG.Location = new System.Drawing.Point(12, 210);
            this.buttonPCXG.Name = "buttonPCXG";
            this.buttonPCXG.Size = new System.Drawing.Size(73, 31);
            this.buttonPCXG.TabIndex = 41;
            this.buttonPCXG.Tag = "pcxg|批次修改";
            this.buttonPCXG.Text = "批次修改";
            this.buttonPCXG.UseVisualStyleBackColor = true;
            this.buttonPCXG.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx33
            // 
            this.buttonEx33.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx33.Location = new System.Drawing.Point(170, 96);
            this.buttonEx33.Name = "buttonEx33";
            this.buttonEx33.Size = new System.Drawing.Size(73, 31);
            this.buttonEx33.TabIndex = 40;
            this.buttonEx33.Tag = "wrd| 微订单";
            this.buttonEx33.Text = " 微订单";
            this.buttonEx33.UseVisualStyleBackColor = true;
            this.buttonEx33.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx31
            // 
            this.buttonEx31.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx31.Location = new System.Drawing.Point(414, 20);
            this.buttonEx31.Name = "buttonEx31";
            this.buttonEx31.Size = new System.Drawing.Size(73, 31);
            this.buttonEx31.TabIndex = 38;
            this.buttonEx31.Tag = "gsh|挂账回款";
            this.buttonEx31.Text = "挂账回款";
            this.buttonEx31.UseVisualStyleBackColor = true;
            this.buttonEx31.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx30
            // 
            this.buttonEx30.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx30.Location = new System.Drawing.Point(330, 172);
            this.buttonEx30.Name = "buttonEx30";
            this.buttonEx30.Size = new System.Drawing.Size(73, 31);
            this.buttonEx30.TabIndex = 37;
            this.buttonEx30.Tag = "slq|连称";
            this.buttonEx30.Text = "连称";
            this.buttonEx30.UseVisualStyleBackColor = true;
            this.buttonEx30.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx29
            // 
            this.buttonEx29.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx29.Location = new System.Drawing.Point(249, 172);
            this.buttonEx29.Name = "buttonEx29";
            this.buttonEx29.Size = new System.Drawing.Size(73, 31);
            this.buttonEx29.TabIndex = 36;
            this.buttonEx29.Tag = "fjy|非交易";
            this.buttonEx29.Text = "非交易";
            this.buttonEx29.UseVisualStyleBackColor = true;
            this.buttonEx29.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx28
            // 
            this.buttonEx28.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx28.Location = new System.Drawing.Point(170, 172);
            this.buttonEx28.Name = "buttonEx28";
            this.buttonEx28.Size = new System.Drawing.Size(73, 31);
            this.buttonEx28.TabIndex = 35;
            this.buttonEx28.Tag = "dwn|数据更新";
            this.buttonEx28.Text = "数据更新";
            this.buttonEx28.UseVisualStyleBackColor = true;
            this.buttonEx28.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx27
            // 
            this.buttonEx27.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx27.Location = new System.Drawing.Point(91, 172);
            this.buttonEx27.Name = "buttonEx27";
            this.buttonEx27.Size = new System.Drawing.Size(73, 31);
            this.buttonEx27.TabIndex = 34;
            this.buttonEx27.Tag = "chp|更改密码";
            this.buttonEx27.Text = "更改密码";
            this.buttonEx27.UseVisualStyleBackColor = true;
            this.buttonEx27.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx5
            // 
            this.buttonEx5.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx5.Location = new System.Drawing.Point(414, 172);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(73, 31);
            this.buttonEx5.TabIndex = 33;
            this.buttonEx5.Tag = "opd|开钱箱";
            this.buttonEx5.Text = "开钱箱 x";
            this.buttonEx5.UseVisualStyleBackColor = true;
            this.buttonEx5.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx26
            // 
            this.buttonEx26.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx26.Location = new System.Drawing.Point(12, 172);
            this.buttonEx26.Name = "buttonEx26";
            this.buttonEx26.Size = new System.Drawing.Size(73, 31);
            this.buttonEx26.TabIndex = 31;
            this.buttonEx26.Tag = "chs|更改仓库";
            this.buttonEx26.Text = "更改仓库";
            this.buttonEx26.UseVisualStyleBackColor = true;
            this.buttonEx26.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx25
            // 
            this.buttonEx25.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx25.Location = new System.Drawing.Point(414, 134);
            this.buttonEx25.Name = "buttonEx25";
            this.buttonEx25.Size = new System.Drawing.Size(73, 31);
            this.buttonEx25.TabIndex = 30;
            this.buttonEx25.Tag = "stq|库存查询";
            this.buttonEx25.Text = "库存查询";
            this.buttonEx25.UseVisualStyleBackColor = true;
            this.buttonEx25.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx24
            // 
            this.buttonEx24.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx24.Location = new System.Drawing.Point(330, 134);
            this.buttonEx24.Name = "buttonEx24";
            this.buttonEx24.Size = new System.Drawing.Size(73, 31);
            this.buttonEx24.TabIndex = 29;
            this.buttonEx24.Tag = "caa|收银对账";
            this.buttonEx24.Text = "收银对账";
            this.buttonEx24.UseVisualStyleBackColor = true;
            this.buttonEx24.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx23
            // 
            this.buttonEx23.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx23.Location = new System.Drawing.Point(249, 134);
            this.buttonEx23.Name = "buttonEx23";
            this.buttonEx23.Size = new System.Drawing.Size(73, 31);
            this.buttonEx23.TabIndex = 28;
            this.buttonEx23.Tag = "itq|商品查询";
            this.buttonEx23.Text = "商品查询";
            this.buttonEx23.UseVisualStyleBackColor = true;
            this.buttonEx23.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx22
            // 
            this.buttonEx22.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx22.Location = new System.Drawing.Point(170, 134);
            this.buttonEx22.Name = "buttonEx22";
            this.buttonEx22.Size = new System.Drawing.Size(73, 31);
            this.buttonEx22.TabIndex = 27;
            this.buttonEx22.Tag = "vipq|会员查询";
            this.buttonEx22.Text = "会员查询";
            this.buttonEx22.UseVisualStyleBackColor = true;
            this.buttonEx22.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // btnChOrd
            // 
            this.btnChOrd.ForeColor = System.Drawing.Color.Transparent;
            this.btnChOrd.Location = new System.Drawing.Point(248, 210);
            this.btnChOrd.Name = "btnChOrd";
            this.btnChOrd.Size = new System.Drawing.Size(73, 31);
            this.btnChOrd.TabIndex = 42;
            this.btnChOrd.Tag = "chd|外卖单";
            this.btnChOrd.Text = "外卖单";
            this.btnChOrd.UseVisualStyleBackColor = true;
            this.btnChOrd.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // btnPickUp
            // 
            this.btnPickUp.ForeColor = System.Drawing.Color.Transparent;
            this.btnPickUp.Location = new System.Drawing.Point(170, 210);
            this.btnPickUp.Name = "btnPickUp";
            this.btnPickUp.Size = new System.Drawing.Size(73, 31);
            this.btnPickUp.TabIndex = 42;
            this.btnPickUp.Tag = "opu|蛋糕取货";
            this.btnPickUp.Text = "蛋糕取货";
            this.btnPickUp.UseVisualStyleBackColor = true;
            this.btnPickUp.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx20
            // 
            this.buttonEx20.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx20.Location = new System.Drawing.Point(91, 134);
            this.buttonEx20.Name = "buttonEx20";
            this.buttonEx20.Size = new System.Drawing.Size(73, 31);
            this.buttonEx20.TabIndex = 23;
            this.buttonEx20.Tag = "cfp|项目储值";
            this.buttonEx20.Text = "项目储值 b";
            this.buttonEx20.UseVisualStyleBackColor = true;
            this.buttonEx20.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx19
            // 
            this.buttonEx19.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx19.Location = new System.Drawing.Point(12, 134);
            this.buttonEx19.Name = "buttonEx19";
            this.buttonEx19.Size = new System.Drawing.Size(73, 31);
            this.buttonEx19.TabIndex = 22;
            this.buttonEx19.Tag = "dy|要货单";
            this.buttonEx19.Text = "要货单 i";
            this.buttonEx19.UseVisualStyleBackColor = true;
            this.buttonEx19.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx18
            // 
            this.buttonEx18.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx18.Location = new System.Drawing.Point(414, 96);
            this.buttonEx18.Name = "buttonEx18";
            this.buttonEx18.Size = new System.Drawing.Size(73, 31);
            this.buttonEx18.TabIndex = 21;
            this.buttonEx18.Tag = "jc|寄存";
            this.buttonEx18.Text = "寄存 t";
            this.buttonEx18.UseVisualStyleBackColor = true;
            this.buttonEx18.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx17
            // 
            this.buttonEx17.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx17.Location = new System.Drawing.Point(330, 96);
            this.buttonEx17.Name = "buttonEx17";
            this.buttonEx17.Size = new System.Drawing.Size(73, 31);
            this.buttonEx17.TabIndex = 20;
            this.buttonEx17.Tag = "wgt|取重";
            this.buttonEx17.Text = "取重 q";
            this.buttonEx17.UseVisualStyleBackColor = true;
            this.buttonEx17.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx15
            // 
            this.buttonEx15.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx15.Location = new System.Drawing.Point(249, 96);
            this.buttonEx15.Name = "buttonEx15";
            this.buttonEx15.Size = new System.Drawing.Size(73, 31);
            this.buttonEx15.TabIndex = 18;
            this.buttonEx15.Tag = "cha|换货";
            this.buttonEx15.Text = "换货 c";
            this.buttonEx15.UseVisualStyleBackColor = true;
            this.buttonEx15.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx14
            // 
            this.buttonEx14.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx14.Location = new System.Drawing.Point(91, 96);
            this.buttonEx14.Name = "buttonEx14";
            this.buttonEx14.Size = new System.Drawing.Size(73, 31);
            this.buttonEx14.TabIndex = 17;
            this.buttonEx14.Tag = "lok|交易查询";
            this.buttonEx14.Text = "交易查询 v";
            this.buttonEx14.UseVisualStyleBackColor = true;
            this.buttonEx14.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx13
            // 
            this.buttonEx13.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx13.Location = new System.Drawing.Point(414, 58);
            this.buttonEx13.Name = "buttonEx13";
            this.buttonEx13.Size = new System.Drawing.Size(73, 31);
            this.buttonEx13.TabIndex = 16;
            this.buttonEx13.Tag = "ord|蛋糕订货";
            this.buttonEx13.Text = "蛋糕订货 k";
            this.buttonEx13.UseVisualStyleBackColor = true;
            this.buttonEx13.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx12
            // 
            this.buttonEx12.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx12.Location = new System.Drawing.Point(12, 96);
            this.buttonEx12.Name = "buttonEx12";
            this.buttonEx12.Size = new System.Drawing.Size(73, 31);
            this.buttonEx12.TabIndex = 15;
            this.buttonEx12.Tag = "giv|赠送";
            this.buttonEx12.Text = "赠送 s";
            this.buttonEx12.UseVisualStyleBackColor = true;
            this.buttonEx12.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx11
            // 
            this.buttonEx11.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx11.Location = new System.Drawing.Point(330, 58);
            this.buttonEx11.Name = "buttonEx11";
            this.buttonEx11.Size = new System.Drawing.Size(73, 31);
            this.buttonEx11.TabIndex = 14;
            this.buttonEx11.Tag = "ret|退货";
            this.buttonEx11.Text = "退货 r";
            this.buttonEx11.UseVisualStyleBackColor = true;
            this.buttonEx11.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx10
            // 
            this.buttonEx10.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx10.Location = new System.Drawing.Point(249, 58);
            this.buttonEx10.Name = "buttonEx10";
            this.buttonEx10.Size = new System.Drawing.Size(73, 31);
            this.buttonEx10.TabIndex = 13;
            this.buttonEx10.Tag = "gdj|挂单";
            this.buttonEx10.Text = "挂单 p";
            this.buttonEx10.UseVisualStyleBackColor = true;
            this.buttonEx10.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx9
            // 
            this.buttonEx9.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx9.Location = new System.Drawing.Point(170, 58);
            this.buttonEx9.Name = "buttonEx9";
            this.buttonEx9.Size = new System.Drawing.Size(73, 31);
            this.buttonEx9.TabIndex = 12;
            this.buttonEx9.Tag = "vip|会员";
            this.buttonEx9.Text = "会员 m";
            this.buttonEx9.UseVisualStyleBackColor = true;
            this.buttonEx9.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx8
            // 
            this.buttonEx8.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx8.Location = new System.Drawing.Point(91, 58);
            this.buttonEx8.Name = "buttonEx8";
            this.buttonEx8.Size = new System.Drawing.Size(73, 31);
            this.buttonEx8.TabIndex = 11;
            this.buttonEx8.Tag = "dou|营业员";
            this.buttonEx8.Text = "营业员 l";
            this.buttonEx8.UseVisualStyleBackColor = true;
            this.buttonEx8.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx7
            // 
            this.buttonEx7.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx7.Location = new System.Drawing.Point(12, 58);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(73, 31);
            this.buttonEx7.TabIndex = 10;
            this.buttonEx7.Tag = "qh|取货";
            this.buttonEx7.Text = "取货 h";
            this.buttonEx7.UseVisualStyleBackColor = true;
            this.buttonEx7.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // btnDiscount
            // 
            this.btnDiscount.ForeColor = System.Drawing.Color.Transparent;
            this.btnDiscount.Location = new System.Drawing.Point(330, 20);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Size = new System.Drawing.Size(73, 31);
            this.btnDiscount.TabIndex = 8;
            this.btnDiscount.Tag = "dct|折扣";
            this.btnDiscount.Text = "折扣 o";
            this.btnDiscount.UseVisualStyleBackColor = true;
            this.btnDiscount.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx4
            // 
            this.buttonEx4.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx4.Location = new System.Drawing.Point(249, 20);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(73, 31);
            this.buttonEx4.TabIndex = 7;
            this.buttonEx4.Tag = "prc|单价";
            this.buttonEx4.Text = "单价 w";
            this.buttonEx4.UseVisualStyleBackColor = true;
            this.buttonEx4.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx3
            // 
            this.buttonEx3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx3.Location = new System.Drawing.Point(170, 20);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(73, 31);
            this.buttonEx3.TabIndex = 6;
            this.buttonEx3.Tag = "num|数量";
            this.buttonEx3.Text = "数量 *";
            this.buttonEx3.UseVisualStyleBackColor = true;
            this.buttonEx3.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(91, 20);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(73, 31);
            this.buttonEx2.TabIndex = 5;
            this.buttonEx2.Tag = "can|删除";
            this.buttonEx2.Text = "删除 u";
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // btnPlu
            // 
            this.btnPlu.ForeColor = System.Drawing.Color.Transparent;
            this.btnPlu.Location = new System.Drawing.Point(12, 20);
            this.btnPlu.Name = "btnPlu";
            this.btnPlu.Size = new System.Drawing.Size(73, 31);
            this.btnPlu.TabIndex = 4;
            this.btnPlu.Tag = "mem|商品备注";
            this.btnPlu.Text = "商品备注";
            this.btnPlu.UseVisualStyleBackColor = true;
            this.btnPlu.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(414, 335);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 44);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(311, 335);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(97, 44);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbxSale);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(7, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(504, 393);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelTitle1);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(513, 441);
            this.panel2.TabIndex = 6;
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
            this.labelTitle1.Size = new System.Drawing.Size(513, 50);
            this.labelTitle1.TabIndex = 6;
            this.labelTitle1.Text = "自定义快捷键";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmkeyDiy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(527, 461);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmkeyDiy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自定义快捷键";
            this.Load += new System.EventHandler(this.FrmkeyDiy_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmkeyDiy_KeyDown);
            this.gbxSale.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
