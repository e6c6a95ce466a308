namespace eShop5POS
{
    partial class FrmJiCiConsume
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放所有正在使用的资源。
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
            this.btnQuit = new eShop5POS.SmartButton_Cancel();
            this.btnOk = new eShop5POS.SmartButton_OK();
            this.btnNew = new eShop5POS.SmartLabel();
            this.btnPrint = new eShop5POS.SmartLabel();
            this.btnRetOrder = new eShop5POS.SmartLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.tbMemo = new eShop5POS.TextBoxEx(this.components);
            this.tbvaliddate = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbSaleMan = new eShop5POS.TextBoxEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbRemainCount = new System.Windows.Forms.Label();
            this.tbCurConsumeCount = new eShop5POS.TextBoxEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbCustNo = new System.Windows.Forms.Label();
            this.tbCustName = new System.Windows.Forms.Label();
            this.tbTel = new System.Windows.Forms.Label();
            this.tbServiceNo = new System.Windows.Forms.Label();
            this.tbSheetNo = new System.Windows.Forms.Label();
            this.btnQuery = new eShop5POS.SmartLabel();
            this.tbQTxt = new eShop5POS.TextBoxEx(this.components);
            this.btnSaleMan = new eShop5POS.SmartLabel();
            this.label11 = new System.Windows.Forms.Label();
            this.ckq0 = new System.Windows.Forms.CheckBox();
            this.lblTips = new System.Windows.Forms.Label();
            this.btnReadIC = new eShop5POS.SmartLabel();
            this.labRemark = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.btnKeyPad = new eShop5POS.SmartLabel();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnQuit
            // 
            this.btnQuit.BackColor = System.Drawing.Color.Transparent;
            this.btnQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnQuit.ForeColor = System.Drawing.Color.White;
            this.btnQuit.Location = new System.Drawing.Point(576, 465);
            this.btnQuit.Margin = new System.Windows.Forms.Padding(0);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(90, 44);
            this.btnQuit.TabIndex = 4;
            this.btnQuit.TabStop = true;
            this.btnQuit.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(439, 465);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(122, 44);
            this.btnOk.TabIndex = 3;
            this.btnOk.TabStop = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.BaseColor = System.Drawing.Color.Transparent;
            this.btnNew.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnNew.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnNew.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnNew.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnNew.ForeColor = System.Drawing.Color.Black;
            this.btnNew.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnNew.ImageWidth = 30;
            this.btnNew.Location = new System.Drawing.Point(226, 465);
            this.btnNew.Name = "btnNew";
            this.btnNew.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnNew.NextLineTxt = "";
            this.btnNew.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnNew.Size = new System.Drawing.Size(90, 44);
            this.btnNew.TabIndex = 2;
            this.btnNew.Text = "新开单(F10)";
            this.btnNew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.BaseColor = System.Drawing.Color.Transparent;
            this.btnPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnPrint.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPrint.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPrint.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPrint.ImageWidth = 30;
            this.btnPrint.Location = new System.Drawing.Point(122, 465);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPrint.NextLineTxt = "";
            this.btnPrint.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPrint.Size = new System.Drawing.Size(90, 44);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "打印(F9)";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnRetOrder
            // 
            this.btnRetOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnRetOrder.BaseColor = System.Drawing.Color.Transparent;
            this.btnRetOrder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnRetOrder.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnRetOrder.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnRetOrder.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnRetOrder.ForeColor = System.Drawing.Color.Black;
            this.btnRetOrder.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnRetOrder.ImageWidth = 30;
            this.btnRetOrder.Location = new System.Drawing.Point(18, 465);
            this.btnRetOrder.Name = "btnRetOrder";
            this.btnRetOrder.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnRetOrder.NextLineTxt = "";
            this.btnRetOrder.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnRetOrder.Size = new System.Drawing.Size(90, 44);
            this.btnRetOrder.TabIndex = 0;
            this.btnRetOrder.Text = "退单(F8)";
            this.btnRetOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRetOrder.Click += new System.EventHandler(this.btnRetOrder_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Gray;
            this.label10.Location = new System.Drawing.Point(30, 154);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 23;
            this.label10.Text = "备注[F7]：";
            // 
            // tbMemo
            // 
            this.tbMemo.Location = new System.Drawing.Point(104, 151);
            this.tbMemo.MaxLength = 100;
            this.tbMemo.Multiline = true;
            this.tbMemo.Name = "tbMemo";
            this.tbMemo.Size = new System.Drawing.Size(227, 97);
            this.tbMemo.TabIndex = 22;
            this.tbMemo.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // tbvaliddate
            // 
            this.tbvaliddate.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbvaliddate.Location = new System.Drawing.Point(88, 181);
            this.tbvaliddate.Name = "tbvaliddate";
            this.tbvaliddate.Size = new System.Drawing.Size(182, 26);
            this.tbvaliddate.TabIndex = 21;
            this.tbvaliddate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Gray;
            this.label8.Location = new System.Drawing.Point(42, 39);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 20;
            this.label8.Text = "营业员：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Gray;
            this.label9.Location = new System.Drawing.Point(17, 188);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 19;
            this.label9.Text = "有效日期：";
            // 
            // tbSaleMan
            // 
            this.tbSaleMan.Enabled = false;
            this.tbSaleMan.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbSaleMan.Location = new System.Drawing.Point(104, 33);
            this.tbSaleMan.Name = "tbSaleMan";
            this.tbSaleMan.ReadOnly = true;
            this.tbSaleMan.Size = new System.Drawing.Size(136, 26);
            this.tbSaleMan.TabIndex = 18;
            this.tbSaleMan.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbSaleMan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSaleMan_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Gray;
            this.label6.Location = new System.Drawing.Point(17, 226);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 16;
            this.label6.Text = "剩余次数：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Gray;
            this.label7.Location = new System.Drawing.Point(9, 95);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "本次消费[F6]：";
            // 
            // tbRemainCount
            // 
            this.tbRemainCount.Font = new System.Drawing.Font("宋体", 26F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbRemainCount.Location = new System.Drawing.Point(83, 216);
            this.tbRemainCount.Name = "tbRemainCount";
            this.tbRemainCount.Size = new System.Drawing.Size(182, 52);
            this.tbRemainCount.TabIndex = 14;
            this.tbRemainCount.Text = "0";
            // 
            // tbCurConsumeCount
            // 
            this.tbCurConsumeCount.Font = new System.Drawing.Font("宋体", 26F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbCurConsumeCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.tbCurConsumeCount.Location = new System.Drawing.Point(104, 81);
            this.tbCurConsumeCount.Multiline = true;
            this.tbCurConsumeCount.Name = "tbCurConsumeCount";
            this.tbCurConsumeCount.Size = new System.Drawing.Size(227, 44);
            this.tbCurConsumeCount.TabIndex = 13;
            this.tbCurConsumeCount.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbCurConsumeCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCurConsumeCount_KeyPress);
            this.tbCurConsumeCount.Leave += new System.EventHandler(this.tbCurConsumeCount_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Location = new System.Drawing.Point(17, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "客户编号：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Gray;
            this.label4.Location = new System.Drawing.Point(17, 120);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "客户名称：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Gray;
            this.label3.Location = new System.Drawing.Point(17, 156);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "联系电话：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(17, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "服务项目：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(41, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "单号：";
            // 
            // tbCustNo
            // 
            this.tbCustNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbCustNo.Location = new System.Drawing.Point(88, 81);
            this.tbCustNo.Name = "tbCustNo";
            this.tbCustNo.Size = new System.Drawing.Size(182, 26);
            this.tbCustNo.TabIndex = 6;
            this.tbCustNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCustName
            // 
            this.tbCustName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbCustName.Location = new System.Drawing.Point(88, 113);
            this.tbCustName.Name = "tbCustName";
            this.tbCustName.Size = new System.Drawing.Size(182, 26);
            this.tbCustName.TabIndex = 5;
            this.tbCustName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbTel
            // 
            this.tbTel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbTel.Location = new System.Drawing.Point(88, 149);
            this.tbTel.Name = "tbTel";
            this.tbTel.Size = new System.Drawing.Size(182, 26);
            this.tbTel.TabIndex = 4;
            this.tbTel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbServiceNo
            // 
            this.tbServiceNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbServiceNo.Location = new System.Drawing.Point(88, 49);
            this.tbServiceNo.Name = "tbServiceNo";
            this.tbServiceNo.Size = new System.Drawing.Size(182, 26);
            this.tbServiceNo.TabIndex = 3;
            this.tbServiceNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbSheetNo
            // 
            this.tbSheetNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbSheetNo.Location = new System.Drawing.Point(88, 17);
            this.tbSheetNo.Name = "tbSheetNo";
            this.tbSheetNo.Size = new System.Drawing.Size(182, 26);
            this.tbSheetNo.TabIndex = 2;
            this.tbSheetNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.Color.Transparent;
            this.btnQuery.BaseColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnQuery.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQuery.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQuery.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnQuery.ForeColor = System.Drawing.Color.Black;
            this.btnQuery.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnQuery.ImageWidth = 30;
            this.btnQuery.Location = new System.Drawing.Point(496, 15);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQuery.NextLineTxt = "";
            this.btnQuery.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnQuery.Size = new System.Drawing.Size(70, 32);
            this.btnQuery.TabIndex = 1;
            this.btnQuery.Text = "查询(F2)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // tbQTxt
            // 
            this.tbQTxt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbQTxt.ForeColor = System.Drawing.Color.Silver;
            this.tbQTxt.Location = new System.Drawing.Point(94, 18);
            this.tbQTxt.Name = "tbQTxt";
            this.tbQTxt.Size = new System.Drawing.Size(396, 26);
            this.tbQTxt.TabIndex = 0;
            this.tbQTxt.Text = "可输入单号,电话号,客户号,客户名称查询订单信息";
            this.tbQTxt.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbQTxt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tbQTxt_MouseClick);
            this.tbQTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbQTxt_KeyDown);
            this.tbQTxt.Leave += new System.EventHandler(this.tbQTxt_Leave);
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.BaseColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSaleMan.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSaleMan.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSaleMan.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.ForeColor = System.Drawing.Color.Black;
            this.btnSaleMan.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSaleMan.ImageWidth = 30;
            this.btnSaleMan.Location = new System.Drawing.Point(246, 33);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSaleMan.NextLineTxt = "";
            this.btnSaleMan.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSaleMan.Size = new System.Drawing.Size(85, 26);
            this.btnSaleMan.TabIndex = 25;
            this.btnSaleMan.Text = "选择(F5)";
            this.btnSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Gray;
            this.label11.Location = new System.Drawing.Point(11, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 26;
            this.label11.Text = "关键字[F3]：";
            // 
            // ckq0
            // 
            this.ckq0.AutoSize = true;
            this.ckq0.Location = new System.Drawing.Point(99, 52);
            this.ckq0.Name = "ckq0";
            this.ckq0.Size = new System.Drawing.Size(174, 16);
            this.ckq0.TabIndex = 28;
            this.ckq0.Text = "查询包含次数为0的单号(F4)";
            this.ckq0.UseVisualStyleBackColor = true;
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.Font = new System.Drawing.Font("楷体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTips.ForeColor = System.Drawing.Color.Red;
            this.lblTips.Location = new System.Drawing.Point(99, 258);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(215, 27);
            this.lblTips.TabIndex = 30;
            this.lblTips.Text = "本次消费未确认";
            // 
            // btnReadIC
            // 
            this.btnReadIC.BackColor = System.Drawing.Color.Transparent;
            this.btnReadIC.BaseColor = System.Drawing.Color.Transparent;
            this.btnReadIC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnReadIC.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnReadIC.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnReadIC.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnReadIC.ForeColor = System.Drawing.Color.Black;
            this.btnReadIC.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnReadIC.ImageWidth = 30;
            this.btnReadIC.Location = new System.Drawing.Point(576, 15);
            this.btnReadIC.Name = "btnReadIC";
            this.btnReadIC.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnReadIC.NextLineTxt = "";
            this.btnReadIC.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnReadIC.Size = new System.Drawing.Size(70, 32);
            this.btnReadIC.TabIndex = 32;
            this.btnReadIC.Text = "读卡(F1)";
            this.btnReadIC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReadIC.Click += new System.EventHandler(this.btnReadIC_Click);
            // 
            // labRemark
            // 
            this.labRemark.Location = new System.Drawing.Point(6, 438);
            this.labRemark.Name = "labRemark";
            this.labRemark.Size = new System.Drawing.Size(400, 23);
            this.labRemark.TabIndex = 33;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.btnQuit);
            this.panel1.Controls.Add(this.btnRetOrder);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btnNew);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.labRemark);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(698, 526);
            this.panel1.TabIndex = 34;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblTips);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.tbSaleMan);
            this.groupBox3.Controls.Add(this.tbCurConsumeCount);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.tbMemo);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.btnSaleMan);
            this.groupBox3.Location = new System.Drawing.Point(335, 138);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(346, 296);
            this.groupBox3.TabIndex = 37;
            this.groupBox3.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbServiceNo);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.tbRemainCount);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.tbSheetNo);
            this.groupBox2.Controls.Add(this.tbvaliddate);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.tbTel);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.tbCustName);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tbCustNo);
            this.groupBox2.Location = new System.Drawing.Point(20, 138);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(297, 296);
            this.groupBox2.TabIndex = 36;
            this.groupBox2.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnKeyPad);
            this.groupBox1.Controls.Add(this.tbQTxt);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.btnReadIC);
            this.groupBox1.Controls.Add(this.ckq0);
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Location = new System.Drawing.Point(20, 53);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(661, 86);
            this.groupBox1.TabIndex = 35;
            this.groupBox1.TabStop = false;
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
            this.labelTitle1.Size = new System.Drawing.Size(698, 50);
            this.labelTitle1.TabIndex = 34;
            this.labelTitle1.Text = "计次消费";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.BackColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.BaseColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnKeyPad.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyPad.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyPad.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.ForeColor = System.Drawing.Color.Black;
            this.btnKeyPad.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnKeyPad.ImageWidth = 30;
            this.btnKeyPad.Location = new System.Drawing.Point(496, 49);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyPad.NextLineTxt = "";
            this.btnKeyPad.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnKeyPad.Size = new System.Drawing.Size(70, 32);
            this.btnKeyPad.TabIndex = 33;
            this.btnKeyPad.Text = "键盘(F11)";
            this.btnKeyPad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKeyPad.Click += new System.EventHandler(this.btnKeyPad_Click);
            // 
            // FrmJiCiConsume
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnQuit;
            this.ClientSize = new System.Drawing.Size(715, 541);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmJiCiConsume";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmJiCiConsume";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmJiCiConsume_FormClosing);
            this.Load += new System.EventHandler(this.FrmJiCiConsume_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmJiCiConsume_KeyDown);
            this.panel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private SmartButton_Cancel btnQuit;
        private TextBoxEx tbQTxt;
        private SmartLabel btnQuery;
        private System.Windows.Forms.Label tbSheetNo;
        private System.Windows.Forms.Label tbServiceNo;
        private System.Windows.Forms.Label tbTel;
        private System.Windows.Forms.Label tbCustName;
        private System.Windows.Forms.Label tbCustNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label tbRemainCount;
        private TextBoxEx tbCurConsumeCount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private TextBoxEx tbSaleMan;
        private System.Windows.Forms.Label tbvaliddate;
        private System.Windows.Forms.Label label10;
        private TextBoxEx tbMemo;
        private SmartButton_OK btnOk;
        private SmartLabel btnNew;
        private SmartLabel btnPrint;
        private SmartLabel btnRetOrder;
        private SmartLabel btnSaleMan;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox ckq0;
        private System.Windows.Forms.Label lblTips;
        private SmartLabel btnReadIC;
        private System.Windows.Forms.Label labRemark;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private SmartLabel btnKeyPad;
    }
}
