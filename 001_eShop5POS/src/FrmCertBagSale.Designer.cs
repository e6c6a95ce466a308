namespace eShop5POS
{
    partial class FrmCertBagSale
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.quantityList1 = new eShop5POS.UI.QuantityList();
            this.lblSum = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnDelCertBag = new SmartLabel();
            this.btnAddCertBag = new SmartLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSaleman = new SmartLabel();
            this.txtSaleman = new TextBoxEx(this.components);
            this.lbSaleMan = new System.Windows.Forms.Label();
            this.btnPaymentType = new SmartLabel();
            this.lblPaymentType = new System.Windows.Forms.Label();
            this.chkprint = new System.Windows.Forms.CheckBox();
            this.txtMemo = new TextBoxEx(this.components);
            this.txtCardName = new TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCardID = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lbTitle = new LabelTitle(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPrint = new SmartButton();
            this.labelEx1 = new LabelEx(this.components);
            this.btnCancel = new SmartButton_Cancel();
            this.btnOk = new SmartButton_OK();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.lblSum);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.btnDelCertBag);
            this.panel3.Controls.Add(this.btnAddCertBag);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.lbTitle);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Location = new System.Drawing.Point(8, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(671, 577);
            this.panel3.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.quantityList1);
            this.groupBox2.Location = new System.Drawing.Point(12, 56);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(331, 388);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            // 
            // quantityList1
            // 
            this.quantityList1.AutoScroll = true;
            this.quantityList1.BackColor = System.Drawing.Color.White;
            this.quantityList1.Location = new System.Drawing.Point(2, 9);
            this.quantityList1.Name = "quantityList1";
            this.quantityList1.Size = new System.Drawing.Size(327, 376);
            this.quantityList1.TabIndex = 5;
            // 
            // lblSum
            // 
            this.lblSum.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(52)))));
            this.lblSum.Location = new System.Drawing.Point(29, 468);
            this.lblSum.Name = "lblSum";
            this.lblSum.Size = new System.Drawing.Size(113, 23);
            this.lblSum.TabIndex = 13;
            this.lblSum.Text = "0.00";
            this.lblSum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(9, 451);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 15);
            this.label6.TabIndex = 12;
            this.label6.Text = "合计：";
            // 
            // btnDelCertBag
            // 
            this.btnDelCertBag.BackColor = System.Drawing.Color.Transparent;
            this.btnDelCertBag.BaseColor = System.Drawing.Color.White;
            this.btnDelCertBag.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnDelCertBag.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnDelCertBag.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnDelCertBag.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnDelCertBag.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnDelCertBag.DisableForeColor = System.Drawing.Color.Gray;
            this.btnDelCertBag.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelCertBag.ForeColor = System.Drawing.Color.Black;
            this.btnDelCertBag.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnDelCertBag.ImageWidth = 30;
            this.btnDelCertBag.Location = new System.Drawing.Point(249, 448);
            this.btnDelCertBag.Name = "btnDelCertBag";
            this.btnDelCertBag.NextLineFont = new System.Drawing.Font("宋体", 11F);
            this.btnDelCertBag.NextLineTxt = "(F3)";
            this.btnDelCertBag.NextLineTxtColor = System.Drawing.Color.Black;
            this.btnDelCertBag.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnDelCertBag.Size = new System.Drawing.Size(80, 48);
            this.btnDelCertBag.TabIndex = 11;
            this.btnDelCertBag.Text = "删除券包";
            this.btnDelCertBag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelCertBag.Click += new System.EventHandler(this.btnDelCertBag_Click);
            // 
            // btnAddCertBag
            // 
            this.btnAddCertBag.BackColor = System.Drawing.Color.Transparent;
            this.btnAddCertBag.BaseColor = System.Drawing.Color.White;
            this.btnAddCertBag.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnAddCertBag.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnAddCertBag.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnAddCertBag.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnAddCertBag.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnAddCertBag.DisableForeColor = System.Drawing.Color.Gray;
            this.btnAddCertBag.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddCertBag.ForeColor = System.Drawing.Color.Black;
            this.btnAddCertBag.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnAddCertBag.ImageWidth = 30;
            this.btnAddCertBag.Location = new System.Drawing.Point(143, 447);
            this.btnAddCertBag.Name = "btnAddCertBag";
            this.btnAddCertBag.NextLineFont = new System.Drawing.Font("宋体", 11F);
            this.btnAddCertBag.NextLineTxt = "(F2)";
            this.btnAddCertBag.NextLineTxtColor = System.Drawing.Color.Black;
            this.btnAddCertBag.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnAddCertBag.Size = new System.Drawing.Size(80, 48);
            this.btnAddCertBag.TabIndex = 10;
            this.btnAddCertBag.Text = "添加券包";
            this.btnAddCertBag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddCertBag.Click += new System.EventHandler(this.btnAddCertBag_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.btnSaleman);
            this.groupBox1.Controls.Add(this.txtSaleman);
            this.groupBox1.Controls.Add(this.lbSaleMan);
            this.groupBox1.Controls.Add(this.btnPaymentType);
            this.groupBox1.Controls.Add(this.lblPaymentType);
            this.groupBox1.Controls.Add(this.chkprint);
            this.groupBox1.Controls.Add(this.txtMemo);
            this.groupBox1.Controls.Add(this.txtCardName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtCardID);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(349, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(314, 443);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // btnSaleman
            // 
            this.btnSaleman.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleman.BaseColor = System.Drawing.Color.White;
            this.btnSaleman.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSaleman.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSaleman.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSaleman.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnSaleman.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnSaleman.DisableForeColor = System.Drawing.Color.Gray;
            this.btnSaleman.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleman.ForeColor = System.Drawing.Color.Black;
            this.btnSaleman.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSaleman.ImageWidth = 30;
            this.btnSaleman.Location = new System.Drawing.Point(202, 231);
            this.btnSaleman.Name = "btnSaleman";
            this.btnSaleman.NextLineFont = new System.Drawing.Font("宋体", 11F);
            this.btnSaleman.NextLineTxt = "";
            this.btnSaleman.NextLineTxtColor = System.Drawing.Color.Black;
            this.btnSaleman.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSaleman.Size = new System.Drawing.Size(97, 31);
            this.btnSaleman.TabIndex = 64;
            this.btnSaleman.Text = "选择(F8)";
            this.btnSaleman.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleman.Click += new System.EventHandler(this.btnSaleman_Click);
            // 
            // txtSaleman
            // 
            this.txtSaleman.Font = new System.Drawing.Font("宋体", 10F);
            this.txtSaleman.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtSaleman.Location = new System.Drawing.Point(90, 235);
            this.txtSaleman.MaxLength = 10;
            this.txtSaleman.Name = "txtSaleman";
            this.txtSaleman.ReadOnly = true;
            this.txtSaleman.Size = new System.Drawing.Size(98, 23);
            this.txtSaleman.TabIndex = 63;
            this.txtSaleman.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // lbSaleMan
            // 
            this.lbSaleMan.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSaleMan.ForeColor = System.Drawing.Color.Gray;
            this.lbSaleMan.Location = new System.Drawing.Point(10, 239);
            this.lbSaleMan.Name = "lbSaleMan";
            this.lbSaleMan.Size = new System.Drawing.Size(84, 14);
            this.lbSaleMan.TabIndex = 61;
            this.lbSaleMan.Text = "营业员：";
            this.lbSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPaymentType
            // 
            this.btnPaymentType.BackColor = System.Drawing.Color.Transparent;
            this.btnPaymentType.BaseColor = System.Drawing.Color.White;
            this.btnPaymentType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnPaymentType.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPaymentType.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPaymentType.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnPaymentType.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnPaymentType.DisableForeColor = System.Drawing.Color.Gray;
            this.btnPaymentType.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPaymentType.ForeColor = System.Drawing.Color.Black;
            this.btnPaymentType.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPaymentType.ImageWidth = 30;
            this.btnPaymentType.Location = new System.Drawing.Point(199, 194);
            this.btnPaymentType.Name = "btnPaymentType";
            this.btnPaymentType.NextLineFont = new System.Drawing.Font("宋体", 11F);
            this.btnPaymentType.NextLineTxt = "";
            this.btnPaymentType.NextLineTxtColor = System.Drawing.Color.Black;
            this.btnPaymentType.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPaymentType.Size = new System.Drawing.Size(100, 31);
            this.btnPaymentType.TabIndex = 12;
            this.btnPaymentType.Text = "选择(F7)";
            this.btnPaymentType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPaymentType.Click += new System.EventHandler(this.btnPaymentType_Click);
            // 
            // lblPaymentType
            // 
            this.lblPaymentType.AutoSize = true;
            this.lblPaymentType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPaymentType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.lblPaymentType.Location = new System.Drawing.Point(88, 205);
            this.lblPaymentType.Name = "lblPaymentType";
            this.lblPaymentType.Size = new System.Drawing.Size(44, 12);
            this.lblPaymentType.TabIndex = 11;
            this.lblPaymentType.Text = "人民币";
            // 
            // chkprint
            // 
            this.chkprint.AutoSize = true;
            this.chkprint.Checked = true;
            this.chkprint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkprint.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkprint.Location = new System.Drawing.Point(90, 282);
            this.chkprint.Name = "chkprint";
            this.chkprint.Size = new System.Drawing.Size(116, 19);
            this.chkprint.TabIndex = 9;
            this.chkprint.Text = "自动打印小票";
            this.chkprint.UseVisualStyleBackColor = true;
            this.chkprint.CheckedChanged += new System.EventHandler(this.chkprint_CheckedChanged);
            // 
            // txtMemo
            // 
            this.txtMemo.ByteCount = 60;
            this.txtMemo.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.Location = new System.Drawing.Point(90, 108);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(209, 77);
            this.txtMemo.TabIndex = 9;
            this.txtMemo.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // txtCardName
            // 
            this.txtCardName.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCardName.Location = new System.Drawing.Point(90, 63);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.ReadOnly = true;
            this.txtCardName.Size = new System.Drawing.Size(209, 30);
            this.txtCardName.TabIndex = 8;
            this.txtCardName.Text = "13900000000";
            this.txtCardName.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(10, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "备注[F4]：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(12, 202);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 15);
            this.label4.TabIndex = 4;
            this.label4.Text = "付款方式：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(42, 70);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 15);
            this.label5.TabIndex = 1;
            this.label5.Text = "姓名：";
            // 
            // txtCardID
            // 
            this.txtCardID.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCardID.Location = new System.Drawing.Point(90, 20);
            this.txtCardID.Name = "txtCardID";
            this.txtCardID.ReadOnly = true;
            this.txtCardID.Size = new System.Drawing.Size(209, 30);
            this.txtCardID.TabIndex = 2;
            this.txtCardID.Text = "张三";
            this.txtCardID.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(27, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "会员号：";
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(671, 50);
            this.lbTitle.TabIndex = 1;
            this.lbTitle.Text = "券包销售";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.labelEx1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 500);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(671, 77);
            this.panel1.TabIndex = 3;
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.BaseColor = System.Drawing.Color.Transparent;
            this.btnPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnPrint.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPrint.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrint.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnPrint.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnPrint.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnPrint.DisableStyle = true;
            this.btnPrint.Enabled = false;
            this.btnPrint.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPrint.ImageWidth = 30;
            this.btnPrint.Location = new System.Drawing.Point(344, 19);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPrint.NextLineTxt = "";
            this.btnPrint.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPrint.Size = new System.Drawing.Size(100, 40);
            this.btnPrint.TabIndex = 11;
            this.btnPrint.TabStop = true;
            this.btnPrint.Text = "打印（P）";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.labelEx1.IsMatchLbl = false;
            this.labelEx1.Location = new System.Drawing.Point(9, 30);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.RoundeStyle = RoundStyle.None;
            this.labelEx1.Size = new System.Drawing.Size(307, 15);
            this.labelEx1.TabIndex = 10;
            this.labelEx1.Text = "提示：券包一经销售，一律不支持换、退操作";
            this.labelEx1.UserProperty = "";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(558, 19);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 40);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Location = new System.Drawing.Point(451, 19);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 40);
            this.btnOk.TabIndex = 6;
            this.btnOk.TabStop = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FrmCertBagSale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(689, 594);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmCertBagSale";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "r";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCertBagSale_FormClosing);
            this.Load += new System.EventHandler(this.FrmCertBagSale_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCertBagSale_KeyDown);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LabelTitle lbTitle;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private SmartButton_Cancel btnCancel;
        private SmartButton_OK btnOk;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtCardID;
        private TextBoxEx txtMemo;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtCardName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkprint;
        private SmartLabel btnDelCertBag;
        private SmartLabel btnAddCertBag;
        private LabelEx labelEx1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblPaymentType;
        private System.Windows.Forms.Label lblSum;
        private System.Windows.Forms.Label label6;
        private SmartLabel btnPaymentType;
        private eShop5POS.UI.QuantityList quantityList1;
        private System.Windows.Forms.GroupBox groupBox2;
        private SmartButton btnPrint;
        private SmartLabel btnSaleman;
        private TextBoxEx txtSaleman;
        private System.Windows.Forms.Label lbSaleMan;
    }
}
