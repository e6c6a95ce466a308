namespace eShop5POS
{
    public partial class FrmPay
    {

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timersale = new System.Windows.Forms.Timer(this.components);
            this.tblPanelBalance = new System.Windows.Forms.TableLayoutPanel();
            this.plMsg = new System.Windows.Forms.Panel();
            this.labelEx6 = new LabelEx(this.components);
            this.lbMsg = new LabelEx(this.components);
            this.tblBalance = new TableLayoutPanelEx(this.components);
            this.tblPayinput = new TableLayoutPanelEx(this.components);
            this.pl_down = new PanelEx(this.components);
            this.pl_cdt = new PanelExt(this.components);
            this.pic_cdt = new PictureBoxEx(this.components);
            this.panelExt1 = new PanelExt(this.components);
            this.pic_csc = new PictureBoxEx(this.components);
            this.pic_fkf = new PictureBoxEx(this.components);
            this.pic_gwq = new PictureBoxEx(this.components);
            this.tableLayoutPanelEx1 = new TableLayoutPanelEx(this.components);
            this.btnNumEnter = new ButtonForPay();
            this.btnNum7 = new ButtonForPay();
            this.btnNum8 = new ButtonForPay();
            this.btnNumDot = new ButtonForPay();
            this.btnNumReset = new ButtonForPay();
            this.btnNum9 = new ButtonForPay();
            this.btnNumBack = new ButtonForPay();
            this.btnNum4 = new ButtonForPay();
            this.btnNum5 = new ButtonForPay();
            this.btnNum0 = new ButtonForPay();
            this.btnNum3 = new ButtonForPay();
            this.btnNum6 = new ButtonForPay();
            this.btnNum2 = new ButtonForPay();
            this.btnNum1 = new ButtonForPay();
            this.btnNum00 = new ButtonForPay();
            this.ButtonForPay11 = new ButtonForPosNew();
            this.labelEx3 = new LabelEx(this.components);
            this.ButtonForPay9 = new ButtonForPosNew();
            this.lbPaedAmt = new System.Windows.Forms.Label();
            this.btnFuncEsc = new ButtonForPosNew();
            this.ButtonForPay10 = new ButtonForPosNew();
            this.GvPayFlow = new System.Windows.Forms.DataGridView();
            this.pl_top = new PanelEx(this.components);
            this.lb_versioninfo = new LabelEx(this.components);
            this.pictureBoxEx4 = new PictureBoxEx(this.components);
            this.pl_payzyinfo = new PanelEx(this.components);
            this.pl_zl = new PanelEx(this.components);
            this.lbChgAmt = new System.Windows.Forms.Label();
            this.labelEx4 = new LabelEx(this.components);
            this.pl_lbRemainAmt = new PanelEx(this.components);
            this.lbDctAmt = new System.Windows.Forms.Label();
            this.pictureBoxEx3 = new PictureBoxEx(this.components);
            this.pl_center = new PanelExt(this.components);
            this.plPayInput1 = new PanelExt(this.components);
            this.btnSmallReserve = new SmartLabel();
            this.txtPayInput = new System.Windows.Forms.TextBox();
            this.pictureBoxEx5 = new PictureBoxEx(this.components);
            this.tblPanelBalance.SuspendLayout();
            this.plMsg.SuspendLayout();
            this.tblBalance.SuspendLayout();
            this.tblPayinput.SuspendLayout();
            this.pl_down.SuspendLayout();
            this.pl_cdt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_cdt)).BeginInit();
            this.panelExt1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_csc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_fkf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_gwq)).BeginInit();
            this.tableLayoutPanelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumEnter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumDot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonForPay11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonForPay9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFuncEsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonForPay10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvPayFlow)).BeginInit();
            this.pl_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).BeginInit();
            this.pl_payzyinfo.SuspendLayout();
            this.pl_zl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx3)).BeginInit();
            this.pl_center.SuspendLayout();
            this.plPayInput1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx5)).BeginInit();
            this.SuspendLayout();
            // 
            // timersale
            // 
            this.timersale.Interval = 1000;
            this.timersale.Tick += new System.EventHandler(this.timersale_Tick);
            // 
            // tblPanelBalance
            // 
            this.tblPanelBalance.BackColor = System.Drawing.Color.White;
            this.tblPanelBalance.ColumnCount = 1;
            this.tblPanelBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPanelBalance.Controls.Add(this.plMsg, 0, 1);
            this.tblPanelBalance.Controls.Add(this.tblBalance, 0, 0);
            this.tblPanelBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPanelBalance.Location = new System.Drawing.Point(0, 0);
            this.tblPanelBalance.Margin = new System.Windows.Forms.Padding(0);
            this.tblPanelBalance.Name = "tblPanelBalance";
            this.tblPanelBalance.RowCount = 2;
            this.tblPanelBalance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPanelBalance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tblPanelBalance.Size = new System.Drawing.Size(688, 481);
            this.tblPanelBalance.TabIndex = 43;
            // 
            // plMsg
            // 
            this.plMsg.BackColor = System.Drawing.Color.Transparent;
            this.plMsg.Controls.Add(this.labelEx6);
            this.plMsg.Controls.Add(this.lbMsg);
            this.plMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plMsg.Location = new System.Drawing.Point(0, 457);
            this.plMsg.Margin = new System.Windows.Forms.Padding(0);
            this.plMsg.Name = "plMsg";
            this.plMsg.Size = new System.Drawing.Size(688, 24);
            this.plMsg.TabIndex = 5;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx6.IsMatchLbl = false;
            this.labelEx6.Location = new System.Drawing.Point(457, 4);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.RoundeStyle = RoundStyle.None;
            this.labelEx6.Size = new System.Drawing.Size(221, 17);
            this.labelEx6.TabIndex = 1;
            this.labelEx6.Text = "按U删除付款明细，每次只删除最后一条";
            this.labelEx6.UserProperty = "";
            // 
            // lbMsg
            // 
            this.lbMsg.AutoSize = true;
            this.lbMsg.BackColor = System.Drawing.Color.Transparent;
            this.lbMsg.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lbMsg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbMsg.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMsg.ForeColor = System.Drawing.Color.Red;
            this.lbMsg.IsMatchLbl = false;
            this.lbMsg.Location = new System.Drawing.Point(3, 4);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.RoundeStyle = RoundStyle.None;
            this.lbMsg.Size = new System.Drawing.Size(59, 17);
            this.lbMsg.TabIndex = 0;
            this.lbMsg.Text = "提示信息:";
            this.lbMsg.UserProperty = "";
            // 
            // tblBalance
            // 
            this.tblBalance.ColumnCount = 1;
            this.tblBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblBalance.Controls.Add(this.tblPayinput, 0, 0);
            this.tblBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblBalance.Location = new System.Drawing.Point(0, 0);
            this.tblBalance.Margin = new System.Windows.Forms.Padding(0);
            this.tblBalance.Name = "tblBalance";
            this.tblBalance.RowCount = 1;
            this.tblBalance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblBalance.Size = new System.Drawing.Size(688, 457);
            this.tblBalance.TabIndex = 6;
            // 
            // tblPayinput
            // 
            this.tblPayinput.ColumnCount = 1;
            this.tblPayinput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPayinput.Controls.Add(this.pl_down, 0, 3);
            this.tblPayinput.Controls.Add(this.pl_top, 0, 0);
            this.tblPayinput.Controls.Add(this.pl_payzyinfo, 0, 1);
            this.tblPayinput.Controls.Add(this.pl_center, 0, 2);
            this.tblPayinput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPayinput.Location = new System.Drawing.Point(0, 0);
            this.tblPayinput.Margin = new System.Windows.Forms.Padding(0);
            this.tblPayinput.Name = "tblPayinput";
            this.tblPayinput.RowCount = 4;
            this.tblPayinput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblPayinput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblPayinput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tblPayinput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPayinput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPayinput.Size = new System.Drawing.Size(688, 457);
            this.tblPayinput.TabIndex = 1;
            // 
            // pl_down
            // 
            this.pl_down.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.pl_down.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_unionpay;
            this.pl_down.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pl_down.BorderType = System.Windows.Forms.DockStyle.None;
            this.pl_down.Controls.Add(this.pl_cdt);
            this.pl_down.Controls.Add(this.panelExt1);
            this.pl_down.Controls.Add(this.tableLayoutPanelEx1);
            this.pl_down.Controls.Add(this.ButtonForPay11);
            this.pl_down.Controls.Add(this.labelEx3);
            this.pl_down.Controls.Add(this.ButtonForPay9);
            this.pl_down.Controls.Add(this.lbPaedAmt);
            this.pl_down.Controls.Add(this.btnFuncEsc);
            this.pl_down.Controls.Add(this.ButtonForPay10);
            this.pl_down.Controls.Add(this.GvPayFlow);
            this.pl_down.DisplayBorder = DisplayBorder.Hide;
            this.pl_down.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_down.IsFastTot = false;
            this.pl_down.Location = new System.Drawing.Point(3, 157);
            this.pl_down.Name = "pl_down";
            this.pl_down.RoundeStyle = RoundStyle.None;
            this.pl_down.Size = new System.Drawing.Size(682, 297);
            this.pl_down.TabIndex = 6;
            // 
            // pl_cdt
            // 
            this.pl_cdt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pl_cdt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pl_cdt.Controls.Add(this.pic_cdt);
            this.pl_cdt.Location = new System.Drawing.Point(227, 8);
            this.pl_cdt.Name = "pl_cdt";
            this.pl_cdt.Size = new System.Drawing.Size(90, 40);
            this.pl_cdt.TabIndex = 19;
            this.pl_cdt.Visible = false;
            // 
            // pic_cdt
            // 
            this.pic_cdt.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_unionpay;
            this.pic_cdt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic_cdt.Location = new System.Drawing.Point(0, 0);
            this.pic_cdt.Name = "pic_cdt";
            this.pic_cdt.Size = new System.Drawing.Size(90, 40);
            this.pic_cdt.TabIndex = 19;
            this.pic_cdt.TabStop = false;
            this.pic_cdt.Tag = "cdt";
            this.pic_cdt.Click += new System.EventHandler(this.pic_cdt_Click);
            // 
            // panelExt1
            // 
            this.panelExt1.BackgroundImage = eShop5POS.Properties.Resources.newpay_frame;
            this.panelExt1.BorderColor = System.Drawing.Color.White;
            this.panelExt1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelExt1.Controls.Add(this.pic_csc);
            this.panelExt1.Controls.Add(this.pic_fkf);
            this.panelExt1.Controls.Add(this.pic_gwq);
            this.panelExt1.Location = new System.Drawing.Point(9, 31);
            this.panelExt1.Name = "panelExt1";
            this.panelExt1.Size = new System.Drawing.Size(316, 118);
            this.panelExt1.TabIndex = 18;
            // 
            // pic_csc
            // 
            this.pic_csc.BackgroundImage = eShop5POS.Properties.Resources.newpay_czk;
            this.pic_csc.Location = new System.Drawing.Point(8, 25);
            this.pic_csc.Margin = new System.Windows.Forms.Padding(0);
            this.pic_csc.Name = "pic_csc";
            this.pic_csc.Size = new System.Drawing.Size(90, 68);
            this.pic_csc.TabIndex = 12;
            this.pic_csc.TabStop = false;
            this.pic_csc.Tag = "csc";
            this.pic_csc.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // pic_fkf
            // 
            this.pic_fkf.BackgroundImage = eShop5POS.Properties.Resources.newpay_more;
            this.pic_fkf.Location = new System.Drawing.Point(218, 25);
            this.pic_fkf.Margin = new System.Windows.Forms.Padding(0);
            this.pic_fkf.Name = "pic_fkf";
            this.pic_fkf.Size = new System.Drawing.Size(90, 68);
            this.pic_fkf.TabIndex = 14;
            this.pic_fkf.TabStop = false;
            this.pic_fkf.Tag = "fkf";
            this.pic_fkf.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // pic_gwq
            // 
            this.pic_gwq.BackgroundImage = eShop5POS.Properties.Resources.newpay_coupon;
            this.pic_gwq.Location = new System.Drawing.Point(113, 25);
            this.pic_gwq.Margin = new System.Windows.Forms.Padding(0);
            this.pic_gwq.Name = "pic_gwq";
            this.pic_gwq.Size = new System.Drawing.Size(90, 68);
            this.pic_gwq.TabIndex = 13;
            this.pic_gwq.TabStop = false;
            this.pic_gwq.Tag = "gwq";
            this.pic_gwq.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // tableLayoutPanelEx1
            // 
            this.tableLayoutPanelEx1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelEx1.ColumnCount = 4;
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.Controls.Add(this.btnNumEnter, 3, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNum7, 0, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNum8, 1, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNumDot, 1, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNumReset, 3, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNum9, 2, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNumBack, 3, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNum4, 0, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNum5, 1, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNum0, 0, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNum3, 2, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNum6, 2, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNum2, 1, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNum1, 0, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNum00, 2, 3);
            this.tableLayoutPanelEx1.Location = new System.Drawing.Point(365, 4);
            this.tableLayoutPanelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
            this.tableLayoutPanelEx1.RowCount = 4;
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.Size = new System.Drawing.Size(310, 293);
            this.tableLayoutPanelEx1.TabIndex = 3;
            this.tableLayoutPanelEx1.Paint += new System.Windows.Forms.PaintEventHandler(this.AllRound_Paint);
            this.tableLayoutPanelEx1.Resize += new System.EventHandler(this.Control_Resize);
            // 
            // btnNumEnter
            // 
            this.btnNumEnter.BackColor = System.Drawing.Color.Transparent;
            this.btnNumEnter.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_cash;
            this.btnNumEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNumEnter.BaseColor = System.Drawing.Color.Transparent;
            this.btnNumEnter.BeginColor = System.Drawing.Color.Transparent;
            this.btnNumEnter.BorderColor = System.Drawing.Color.Transparent;
            this.btnNumEnter.DisplayStyle = DisplayStyle.Func;
            this.btnNumEnter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumEnter.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNumEnter.Font = new System.Drawing.Font("Arial", 20F);
            this.btnNumEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNumEnter.HoverFlag = false;
            this.btnNumEnter.IsDirection = false;
            this.btnNumEnter.IsDrawBorder = false;
            this.btnNumEnter.IsGrass = false;
            this.btnNumEnter.Location = new System.Drawing.Point(235, 149);
            this.btnNumEnter.Margin = new System.Windows.Forms.Padding(4, 3, 4, 4);
            this.btnNumEnter.MyFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNumEnter.MyForeColor = System.Drawing.Color.White;
            this.btnNumEnter.Name = "btnNumEnter";
            this.btnNumEnter.Radius = 6;
            this.tableLayoutPanelEx1.SetRowSpan(this.btnNumEnter, 2);
            this.btnNumEnter.Size = new System.Drawing.Size(71, 140);
            this.btnNumEnter.TabIndex = 55;
            this.btnNumEnter.TabStop = false;
            this.btnNumEnter.Tag = "enter";
            this.btnNumEnter.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNumEnter.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNumEnter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNumEnter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNum7
            // 
            this.btnNum7.BackColor = System.Drawing.Color.Transparent;
            this.btnNum7.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_7;
            this.btnNum7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNum7.BaseColor = System.Drawing.Color.Transparent;
            this.btnNum7.BeginColor = System.Drawing.Color.Transparent;
            this.btnNum7.BorderColor = System.Drawing.Color.Transparent;
            this.btnNum7.DisplayStyle = DisplayStyle.Func;
            this.btnNum7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum7.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum7.Font = new System.Drawing.Font("Arial", 30F);
            this.btnNum7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNum7.HoverFlag = false;
            this.btnNum7.IsDirection = false;
            this.btnNum7.IsDrawBorder = false;
            this.btnNum7.IsGrass = false;
            this.btnNum7.Location = new System.Drawing.Point(5, 4);
            this.btnNum7.Margin = new System.Windows.Forms.Padding(5, 4, 2, 0);
            this.btnNum7.MyFont = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum7.MyForeColor = System.Drawing.Color.Black;
            this.btnNum7.Name = "btnNum7";
            this.btnNum7.Radius = 6;
            this.btnNum7.Size = new System.Drawing.Size(70, 69);
            this.btnNum7.TabIndex = 44;
            this.btnNum7.TabStop = false;
            this.btnNum7.Tag = "7";
            this.btnNum7.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum7.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNum7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNum7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNum8
            // 
            this.btnNum8.BackColor = System.Drawing.Color.Transparent;
            this.btnNum8.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_8;
            this.btnNum8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNum8.BaseColor = System.Drawing.Color.Transparent;
            this.btnNum8.BeginColor = System.Drawing.Color.Transparent;
            this.btnNum8.BorderColor = System.Drawing.Color.Transparent;
            this.btnNum8.DisplayStyle = DisplayStyle.Func;
            this.btnNum8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum8.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum8.Font = new System.Drawing.Font("Arial", 30F);
            this.btnNum8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNum8.HoverFlag = false;
            this.btnNum8.IsDirection = false;
            this.btnNum8.IsDrawBorder = false;
            this.btnNum8.IsGrass = false;
            this.btnNum8.Location = new System.Drawing.Point(81, 4);
            this.btnNum8.Margin = new System.Windows.Forms.Padding(4, 4, 3, 0);
            this.btnNum8.MyFont = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum8.MyForeColor = System.Drawing.Color.Black;
            this.btnNum8.Name = "btnNum8";
            this.btnNum8.Radius = 6;
            this.btnNum8.Size = new System.Drawing.Size(70, 69);
            this.btnNum8.TabIndex = 45;
            this.btnNum8.TabStop = false;
            this.btnNum8.Tag = "8";
            this.btnNum8.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum8.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNum8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNum8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNumDot
            // 
            this.btnNumDot.BackColor = System.Drawing.Color.Transparent;
            this.btnNumDot.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_dian;
            this.btnNumDot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNumDot.BaseColor = System.Drawing.Color.Transparent;
            this.btnNumDot.BeginColor = System.Drawing.Color.Transparent;
            this.btnNumDot.BorderColor = System.Drawing.Color.Transparent;
            this.btnNumDot.DisplayStyle = DisplayStyle.Func;
            this.btnNumDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumDot.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNumDot.Font = new System.Drawing.Font("Arial", 30F);
            this.btnNumDot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNumDot.HoverFlag = false;
            this.btnNumDot.IsDirection = false;
            this.btnNumDot.IsDrawBorder = false;
            this.btnNumDot.IsGrass = false;
            this.btnNumDot.Location = new System.Drawing.Point(81, 221);
            this.btnNumDot.Margin = new System.Windows.Forms.Padding(4, 2, 3, 3);
            this.btnNumDot.MyFont = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNumDot.MyForeColor = System.Drawing.Color.Black;
            this.btnNumDot.Name = "btnNumDot";
            this.btnNumDot.Radius = 6;
            this.btnNumDot.Size = new System.Drawing.Size(70, 69);
            this.btnNumDot.TabIndex = 58;
            this.btnNumDot.TabStop = false;
            this.btnNumDot.Tag = ".";
            this.btnNumDot.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNumDot.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNumDot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNumDot.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNumReset
            // 
            this.btnNumReset.BackColor = System.Drawing.Color.Transparent;
            this.btnNumReset.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_empty;
            this.btnNumReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNumReset.BaseColor = System.Drawing.Color.Transparent;
            this.btnNumReset.BeginColor = System.Drawing.Color.Transparent;
            this.btnNumReset.BorderColor = System.Drawing.Color.Transparent;
            this.btnNumReset.DisplayStyle = DisplayStyle.Func;
            this.btnNumReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumReset.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNumReset.Font = new System.Drawing.Font("Arial", 20F);
            this.btnNumReset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNumReset.HoverFlag = false;
            this.btnNumReset.IsDirection = false;
            this.btnNumReset.IsDrawBorder = false;
            this.btnNumReset.IsGrass = false;
            this.btnNumReset.Location = new System.Drawing.Point(235, 76);
            this.btnNumReset.Margin = new System.Windows.Forms.Padding(4, 3, 4, 1);
            this.btnNumReset.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNumReset.MyForeColor = System.Drawing.Color.Black;
            this.btnNumReset.Name = "btnNumReset";
            this.btnNumReset.Radius = 6;
            this.btnNumReset.Size = new System.Drawing.Size(71, 69);
            this.btnNumReset.TabIndex = 51;
            this.btnNumReset.TabStop = false;
            this.btnNumReset.Tag = "reset";
            this.btnNumReset.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNumReset.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNumReset.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNumReset.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNum9
            // 
            this.btnNum9.BackColor = System.Drawing.Color.Transparent;
            this.btnNum9.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_9;
            this.btnNum9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNum9.BaseColor = System.Drawing.Color.Transparent;
            this.btnNum9.BeginColor = System.Drawing.Color.Transparent;
            this.btnNum9.BorderColor = System.Drawing.Color.Transparent;
            this.btnNum9.DisplayStyle = DisplayStyle.Func;
            this.btnNum9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum9.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum9.Font = new System.Drawing.Font("Arial", 30F);
            this.btnNum9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNum9.HoverFlag = false;
            this.btnNum9.IsDirection = false;
            this.btnNum9.IsDrawBorder = false;
            this.btnNum9.IsGrass = false;
            this.btnNum9.Location = new System.Drawing.Point(158, 4);
            this.btnNum9.Margin = new System.Windows.Forms.Padding(4, 4, 3, 0);
            this.btnNum9.MyFont = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum9.MyForeColor = System.Drawing.Color.Black;
            this.btnNum9.Name = "btnNum9";
            this.btnNum9.Radius = 6;
            this.btnNum9.Size = new System.Drawing.Size(70, 69);
            this.btnNum9.TabIndex = 46;
            this.btnNum9.TabStop = false;
            this.btnNum9.Tag = "9";
            this.btnNum9.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum9.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNum9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNum9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNumBack
            // 
            this.btnNumBack.BackColor = System.Drawing.Color.Transparent;
            this.btnNumBack.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_backspace;
            this.btnNumBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNumBack.BaseColor = System.Drawing.Color.Transparent;
            this.btnNumBack.BeginColor = System.Drawing.Color.Transparent;
            this.btnNumBack.BorderColor = System.Drawing.Color.Transparent;
            this.btnNumBack.DisplayStyle = DisplayStyle.Func;
            this.btnNumBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumBack.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNumBack.Font = new System.Drawing.Font("Arial", 20F);
            this.btnNumBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNumBack.HoverFlag = false;
            this.btnNumBack.IsDirection = false;
            this.btnNumBack.IsDrawBorder = false;
            this.btnNumBack.IsGrass = false;
            this.btnNumBack.Location = new System.Drawing.Point(235, 4);
            this.btnNumBack.Margin = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.btnNumBack.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNumBack.MyForeColor = System.Drawing.Color.Black;
            this.btnNumBack.Name = "btnNumBack";
            this.btnNumBack.Radius = 6;
            this.btnNumBack.Size = new System.Drawing.Size(71, 69);
            this.btnNumBack.TabIndex = 47;
            this.btnNumBack.TabStop = false;
            this.btnNumBack.Tag = "{backspace}";
            this.btnNumBack.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNumBack.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNumBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNumBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNum4
            // 
            this.btnNum4.BackColor = System.Drawing.Color.Transparent;
            this.btnNum4.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_4;
            this.btnNum4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNum4.BaseColor = System.Drawing.Color.Transparent;
            this.btnNum4.BeginColor = System.Drawing.Color.Transparent;
            this.btnNum4.BorderColor = System.Drawing.Color.Transparent;
            this.btnNum4.DisplayStyle = DisplayStyle.Func;
            this.btnNum4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum4.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum4.Font = new System.Drawing.Font("Arial", 30F);
            this.btnNum4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNum4.HoverFlag = false;
            this.btnNum4.IsDirection = false;
            this.btnNum4.IsDrawBorder = false;
            this.btnNum4.IsGrass = false;
            this.btnNum4.Location = new System.Drawing.Point(5, 76);
            this.btnNum4.Margin = new System.Windows.Forms.Padding(5, 3, 2, 1);
            this.btnNum4.MyFont = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum4.MyForeColor = System.Drawing.Color.Black;
            this.btnNum4.Name = "btnNum4";
            this.btnNum4.Radius = 6;
            this.btnNum4.Size = new System.Drawing.Size(70, 69);
            this.btnNum4.TabIndex = 48;
            this.btnNum4.TabStop = false;
            this.btnNum4.Tag = "4";
            this.btnNum4.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum4.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNum4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNum4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNum5
            // 
            this.btnNum5.BackColor = System.Drawing.Color.Transparent;
            this.btnNum5.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_5;
            this.btnNum5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNum5.BaseColor = System.Drawing.Color.Transparent;
            this.btnNum5.BeginColor = System.Drawing.Color.Transparent;
            this.btnNum5.BorderColor = System.Drawing.Color.Transparent;
            this.btnNum5.DisplayStyle = DisplayStyle.Func;
            this.btnNum5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum5.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum5.Font = new System.Drawing.Font("Arial", 30F);
            this.btnNum5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNum5.HoverFlag = false;
            this.btnNum5.IsDirection = false;
            this.btnNum5.IsDrawBorder = false;
            this.btnNum5.IsGrass = false;
            this.btnNum5.Location = new System.Drawing.Point(81, 76);
            this.btnNum5.Margin = new System.Windows.Forms.Padding(4, 3, 3, 1);
            this.btnNum5.MyFont = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum5.MyForeColor = System.Drawing.Color.Black;
            this.btnNum5.Name = "btnNum5";
            this.btnNum5.Radius = 6;
            this.btnNum5.Size = new System.Drawing.Size(70, 69);
            this.btnNum5.TabIndex = 49;
            this.btnNum5.TabStop = false;
            this.btnNum5.Tag = "5";
            this.btnNum5.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum5.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNum5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNum5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNum0
            // 
            this.btnNum0.BackColor = System.Drawing.Color.Transparent;
            this.btnNum0.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_0;
            this.btnNum0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNum0.BaseColor = System.Drawing.Color.Transparent;
            this.btnNum0.BeginColor = System.Drawing.Color.Transparent;
            this.btnNum0.BorderColor = System.Drawing.Color.Transparent;
            this.btnNum0.DisplayStyle = DisplayStyle.Func;
            this.btnNum0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum0.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum0.Font = new System.Drawing.Font("Arial", 30F);
            this.btnNum0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNum0.HoverFlag = false;
            this.btnNum0.IsDirection = false;
            this.btnNum0.IsDrawBorder = false;
            this.btnNum0.IsGrass = false;
            this.btnNum0.Location = new System.Drawing.Point(5, 221);
            this.btnNum0.Margin = new System.Windows.Forms.Padding(5, 2, 2, 3);
            this.btnNum0.MyFont = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum0.MyForeColor = System.Drawing.Color.Black;
            this.btnNum0.Name = "btnNum0";
            this.btnNum0.Radius = 6;
            this.btnNum0.Size = new System.Drawing.Size(70, 69);
            this.btnNum0.TabIndex = 56;
            this.btnNum0.TabStop = false;
            this.btnNum0.Tag = "0";
            this.btnNum0.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum0.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNum0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNum0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNum3
            // 
            this.btnNum3.BackColor = System.Drawing.Color.Transparent;
            this.btnNum3.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_3;
            this.btnNum3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNum3.BaseColor = System.Drawing.Color.Transparent;
            this.btnNum3.BeginColor = System.Drawing.Color.Transparent;
            this.btnNum3.BorderColor = System.Drawing.Color.Transparent;
            this.btnNum3.DisplayStyle = DisplayStyle.Func;
            this.btnNum3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum3.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum3.Font = new System.Drawing.Font("Arial", 30F);
            this.btnNum3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNum3.HoverFlag = false;
            this.btnNum3.IsDirection = false;
            this.btnNum3.IsDrawBorder = false;
            this.btnNum3.IsGrass = false;
            this.btnNum3.Location = new System.Drawing.Point(158, 149);
            this.btnNum3.Margin = new System.Windows.Forms.Padding(4, 3, 3, 1);
            this.btnNum3.MyFont = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum3.MyForeColor = System.Drawing.Color.Black;
            this.btnNum3.Name = "btnNum3";
            this.btnNum3.Radius = 6;
            this.btnNum3.Size = new System.Drawing.Size(70, 69);
            this.btnNum3.TabIndex = 54;
            this.btnNum3.TabStop = false;
            this.btnNum3.Tag = "3";
            this.btnNum3.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum3.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNum3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNum3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNum6
            // 
            this.btnNum6.BackColor = System.Drawing.Color.Transparent;
            this.btnNum6.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_6;
            this.btnNum6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNum6.BaseColor = System.Drawing.Color.Transparent;
            this.btnNum6.BeginColor = System.Drawing.Color.Transparent;
            this.btnNum6.BorderColor = System.Drawing.Color.Transparent;
            this.btnNum6.DisplayStyle = DisplayStyle.Func;
            this.btnNum6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum6.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum6.Font = new System.Drawing.Font("Arial", 30F);
            this.btnNum6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNum6.HoverFlag = false;
            this.btnNum6.IsDirection = false;
            this.btnNum6.IsDrawBorder = false;
            this.btnNum6.IsGrass = false;
            this.btnNum6.Location = new System.Drawing.Point(158, 76);
            this.btnNum6.Margin = new System.Windows.Forms.Padding(4, 3, 3, 1);
            this.btnNum6.MyFont = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum6.MyForeColor = System.Drawing.Color.Black;
            this.btnNum6.Name = "btnNum6";
            this.btnNum6.Radius = 6;
            this.btnNum6.Size = new System.Drawing.Size(70, 69);
            this.btnNum6.TabIndex = 50;
            this.btnNum6.TabStop = false;
            this.btnNum6.Tag = "6";
            this.btnNum6.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum6.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNum6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNum6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNum2
            // 
            this.btnNum2.BackColor = System.Drawing.Color.Transparent;
            this.btnNum2.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_2;
            this.btnNum2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNum2.BaseColor = System.Drawing.Color.Transparent;
            this.btnNum2.BeginColor = System.Drawing.Color.Transparent;
            this.btnNum2.BorderColor = System.Drawing.Color.Transparent;
            this.btnNum2.DisplayStyle = DisplayStyle.Func;
            this.btnNum2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum2.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum2.Font = new System.Drawing.Font("Arial", 30F);
            this.btnNum2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNum2.HoverFlag = false;
            this.btnNum2.IsDirection = false;
            this.btnNum2.IsDrawBorder = false;
            this.btnNum2.IsGrass = false;
            this.btnNum2.Location = new System.Drawing.Point(81, 149);
            this.btnNum2.Margin = new System.Windows.Forms.Padding(4, 3, 3, 1);
            this.btnNum2.MyFont = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum2.MyForeColor = System.Drawing.Color.Black;
            this.btnNum2.Name = "btnNum2";
            this.btnNum2.Radius = 6;
            this.btnNum2.Size = new System.Drawing.Size(70, 69);
            this.btnNum2.TabIndex = 53;
            this.btnNum2.TabStop = false;
            this.btnNum2.Tag = "2";
            this.btnNum2.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum2.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNum2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNum2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNum1
            // 
            this.btnNum1.BackColor = System.Drawing.Color.Transparent;
            this.btnNum1.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_1;
            this.btnNum1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNum1.BaseColor = System.Drawing.Color.Transparent;
            this.btnNum1.BeginColor = System.Drawing.Color.Transparent;
            this.btnNum1.BorderColor = System.Drawing.Color.Transparent;
            this.btnNum1.DisplayStyle = DisplayStyle.Func;
            this.btnNum1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum1.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum1.Font = new System.Drawing.Font("Arial", 30F);
            this.btnNum1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNum1.HoverFlag = false;
            this.btnNum1.IsDirection = false;
            this.btnNum1.IsDrawBorder = false;
            this.btnNum1.IsGrass = false;
            this.btnNum1.Location = new System.Drawing.Point(5, 149);
            this.btnNum1.Margin = new System.Windows.Forms.Padding(5, 3, 2, 1);
            this.btnNum1.MyFont = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum1.MyForeColor = System.Drawing.Color.Black;
            this.btnNum1.Name = "btnNum1";
            this.btnNum1.Radius = 6;
            this.btnNum1.Size = new System.Drawing.Size(70, 69);
            this.btnNum1.TabIndex = 52;
            this.btnNum1.TabStop = false;
            this.btnNum1.Tag = "1";
            this.btnNum1.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum1.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNum1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNum1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // btnNum00
            // 
            this.btnNum00.BackColor = System.Drawing.Color.Transparent;
            this.btnNum00.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_00;
            this.btnNum00.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNum00.BaseColor = System.Drawing.Color.Transparent;
            this.btnNum00.BeginColor = System.Drawing.Color.Transparent;
            this.btnNum00.BorderColor = System.Drawing.Color.Transparent;
            this.btnNum00.DisplayStyle = DisplayStyle.Func;
            this.btnNum00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum00.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum00.Font = new System.Drawing.Font("Arial", 30F);
            this.btnNum00.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNum00.HoverFlag = false;
            this.btnNum00.IsDirection = false;
            this.btnNum00.IsDrawBorder = false;
            this.btnNum00.IsGrass = false;
            this.btnNum00.Location = new System.Drawing.Point(158, 221);
            this.btnNum00.Margin = new System.Windows.Forms.Padding(4, 2, 3, 3);
            this.btnNum00.MyFont = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum00.MyForeColor = System.Drawing.Color.Black;
            this.btnNum00.Name = "btnNum00";
            this.btnNum00.Radius = 6;
            this.btnNum00.Size = new System.Drawing.Size(70, 69);
            this.btnNum00.TabIndex = 57;
            this.btnNum00.TabStop = false;
            this.btnNum00.Tag = "00";
            this.btnNum00.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum00.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnNum00.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseDown);
            this.btnNum00.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNum_MouseUp);
            // 
            // ButtonForPay11
            // 
            this.ButtonForPay11.BackColor = System.Drawing.Color.Transparent;
            this.ButtonForPay11.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_bargain;
            this.ButtonForPay11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ButtonForPay11.BaseColor = System.Drawing.Color.Transparent;
            this.ButtonForPay11.BeginColor = System.Drawing.Color.Transparent;
            this.ButtonForPay11.BorderColor = System.Drawing.Color.Transparent;
            this.ButtonForPay11.DisplayStyle = DisplayStyle.Func;
            this.ButtonForPay11.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.ButtonForPay11.ForeColor = System.Drawing.Color.White;
            this.ButtonForPay11.ImageWidth = 27;
            this.ButtonForPay11.IsDirection = false;
            this.ButtonForPay11.IsDrawBorder = false;
            this.ButtonForPay11.IsGrass = false;
            this.ButtonForPay11.Location = new System.Drawing.Point(171, 228);
            this.ButtonForPay11.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonForPay11.MyFont = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.ButtonForPay11.MyForeColor = System.Drawing.Color.Black;
            this.ButtonForPay11.Name = "ButtonForPay11";
            this.ButtonForPay11.RoundStyle = RoundStyle.None;
            this.ButtonForPay11.Size = new System.Drawing.Size(70, 60);
            this.ButtonForPay11.TabIndex = 11;
            this.ButtonForPay11.TabStop = false;
            this.ButtonForPay11.Tag = "prc";
            this.ButtonForPay11.Click += new System.EventHandler(this.picPayNum_Click);
            this.ButtonForPay11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNewNum_MouseUp);
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(70)))), ((int)(((byte)(86)))));
            this.labelEx3.IsMatchLbl = false;
            this.labelEx3.Location = new System.Drawing.Point(24, 179);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.RoundeStyle = RoundStyle.None;
            this.labelEx3.Size = new System.Drawing.Size(43, 19);
            this.labelEx3.TabIndex = 16;
            this.labelEx3.Text = "已收:";
            this.labelEx3.UserProperty = "";
            // 
            // ButtonForPay9
            // 
            this.ButtonForPay9.BackColor = System.Drawing.Color.Transparent;
            this.ButtonForPay9.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_discount;
            this.ButtonForPay9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ButtonForPay9.BaseColor = System.Drawing.Color.Transparent;
            this.ButtonForPay9.BeginColor = System.Drawing.Color.Transparent;
            this.ButtonForPay9.BorderColor = System.Drawing.Color.Transparent;
            this.ButtonForPay9.DisplayStyle = DisplayStyle.Func;
            this.ButtonForPay9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.ButtonForPay9.ForeColor = System.Drawing.Color.White;
            this.ButtonForPay9.ImageWidth = 27;
            this.ButtonForPay9.IsDirection = false;
            this.ButtonForPay9.IsDrawBorder = false;
            this.ButtonForPay9.IsGrass = false;
            this.ButtonForPay9.Location = new System.Drawing.Point(90, 228);
            this.ButtonForPay9.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonForPay9.MyFont = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.ButtonForPay9.MyForeColor = System.Drawing.Color.Black;
            this.ButtonForPay9.Name = "ButtonForPay9";
            this.ButtonForPay9.RoundStyle = RoundStyle.None;
            this.ButtonForPay9.Size = new System.Drawing.Size(70, 60);
            this.ButtonForPay9.TabIndex = 8;
            this.ButtonForPay9.TabStop = false;
            this.ButtonForPay9.Tag = "dct";
            this.ButtonForPay9.Click += new System.EventHandler(this.picPayNum_Click);
            this.ButtonForPay9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNewNum_MouseUp);
            // 
            // lbPaedAmt
            // 
            this.lbPaedAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbPaedAmt.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPaedAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(70)))), ((int)(((byte)(86)))));
            this.lbPaedAmt.Location = new System.Drawing.Point(67, 171);
            this.lbPaedAmt.Margin = new System.Windows.Forms.Padding(3);
            this.lbPaedAmt.Name = "lbPaedAmt";
            this.lbPaedAmt.Size = new System.Drawing.Size(258, 34);
            this.lbPaedAmt.TabIndex = 11;
            this.lbPaedAmt.Text = "0.00";
            this.lbPaedAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnFuncEsc
            // 
            this.btnFuncEsc.BackColor = System.Drawing.Color.Transparent;
            this.btnFuncEsc.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_exc;
            this.btnFuncEsc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFuncEsc.BaseColor = System.Drawing.Color.Transparent;
            this.btnFuncEsc.BeginColor = System.Drawing.Color.Transparent;
            this.btnFuncEsc.BorderColor = System.Drawing.Color.Transparent;
            this.btnFuncEsc.DisplayStyle = DisplayStyle.Func;
            this.btnFuncEsc.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnFuncEsc.ForeColor = System.Drawing.Color.White;
            this.btnFuncEsc.ImageWidth = 27;
            this.btnFuncEsc.IsDirection = false;
            this.btnFuncEsc.IsDrawBorder = false;
            this.btnFuncEsc.IsGrass = false;
            this.btnFuncEsc.Location = new System.Drawing.Point(252, 228);
            this.btnFuncEsc.Margin = new System.Windows.Forms.Padding(0);
            this.btnFuncEsc.MyFont = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.btnFuncEsc.MyForeColor = System.Drawing.Color.Black;
            this.btnFuncEsc.Name = "btnFuncEsc";
            this.btnFuncEsc.RoundStyle = RoundStyle.None;
            this.btnFuncEsc.Size = new System.Drawing.Size(70, 60);
            this.btnFuncEsc.TabIndex = 10;
            this.btnFuncEsc.TabStop = false;
            this.btnFuncEsc.Tag = "pes";
            this.btnFuncEsc.Click += new System.EventHandler(this.picPayNum_Click);
            this.btnFuncEsc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNewNum_MouseUp);
            // 
            // ButtonForPay10
            // 
            this.ButtonForPay10.BackColor = System.Drawing.Color.Transparent;
            this.ButtonForPay10.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_cancel;
            this.ButtonForPay10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ButtonForPay10.BaseColor = System.Drawing.Color.Transparent;
            this.ButtonForPay10.BeginColor = System.Drawing.Color.Transparent;
            this.ButtonForPay10.BorderColor = System.Drawing.Color.Transparent;
            this.ButtonForPay10.DisplayStyle = DisplayStyle.Func;
            this.ButtonForPay10.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.ButtonForPay10.ForeColor = System.Drawing.Color.White;
            this.ButtonForPay10.ImageWidth = 27;
            this.ButtonForPay10.IsDirection = false;
            this.ButtonForPay10.IsDrawBorder = false;
            this.ButtonForPay10.IsGrass = false;
            this.ButtonForPay10.Location = new System.Drawing.Point(9, 228);
            this.ButtonForPay10.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonForPay10.MyFont = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.ButtonForPay10.MyForeColor = System.Drawing.Color.Black;
            this.ButtonForPay10.Name = "ButtonForPay10";
            this.ButtonForPay10.RoundStyle = RoundStyle.None;
            this.ButtonForPay10.Size = new System.Drawing.Size(70, 60);
            this.ButtonForPay10.TabIndex = 9;
            this.ButtonForPay10.TabStop = false;
            this.ButtonForPay10.Tag = "can";
            this.ButtonForPay10.Click += new System.EventHandler(this.picPayNum_Click);
            this.ButtonForPay10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNewNum_MouseUp);
            // 
            // GvPayFlow
            // 
            this.GvPayFlow.AllowUserToAddRows = false;
            this.GvPayFlow.AllowUserToDeleteRows = false;
            this.GvPayFlow.AllowUserToResizeColumns = false;
            this.GvPayFlow.AllowUserToResizeRows = false;
            this.GvPayFlow.BackgroundColor = System.Drawing.Color.White;
            this.GvPayFlow.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.GvPayFlow.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.GvPayFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GvPayFlow.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GvPayFlow.DefaultCellStyle = dataGridViewCellStyle1;
            this.GvPayFlow.Enabled = false;
            this.GvPayFlow.EnableHeadersVisualStyles = false;
            this.GvPayFlow.Location = new System.Drawing.Point(27, 251);
            this.GvPayFlow.Margin = new System.Windows.Forms.Padding(0);
            this.GvPayFlow.MultiSelect = false;
            this.GvPayFlow.Name = "GvPayFlow";
            this.GvPayFlow.ReadOnly = true;
            this.GvPayFlow.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.GvPayFlow.RowHeadersVisible = false;
            this.GvPayFlow.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GvPayFlow.RowTemplate.Height = 35;
            this.GvPayFlow.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.GvPayFlow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GvPayFlow.Size = new System.Drawing.Size(69, 18);
            this.GvPayFlow.TabIndex = 3;
            this.GvPayFlow.TabStop = false;
            this.GvPayFlow.VirtualMode = true;
            this.GvPayFlow.Visible = false;
            this.GvPayFlow.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GvPayFlow_CellFormatting);
            this.GvPayFlow.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.GvPayFlow_RowPrePaint);
            // 
            // pl_top
            // 
            this.pl_top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(175)))), ((int)(((byte)(255)))));
            this.pl_top.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pl_top.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pl_top.BorderType = System.Windows.Forms.DockStyle.None;
            this.pl_top.Controls.Add(this.lb_versioninfo);
            this.pl_top.Controls.Add(this.pictureBoxEx4);
            this.pl_top.DisplayBorder = DisplayBorder.Hide;
            this.pl_top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_top.IsFastTot = false;
            this.pl_top.Location = new System.Drawing.Point(3, 3);
            this.pl_top.Name = "pl_top";
            this.pl_top.RoundeStyle = RoundStyle.None;
            this.pl_top.Size = new System.Drawing.Size(682, 24);
            this.pl_top.TabIndex = 7;
            // 
            // lb_versioninfo
            // 
            this.lb_versioninfo.BackColor = System.Drawing.Color.Transparent;
            this.lb_versioninfo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lb_versioninfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lb_versioninfo.ForeColor = System.Drawing.Color.Transparent;
            this.lb_versioninfo.IsMatchLbl = false;
            this.lb_versioninfo.Location = new System.Drawing.Point(502, 5);
            this.lb_versioninfo.Name = "lb_versioninfo";
            this.lb_versioninfo.RoundeStyle = RoundStyle.None;
            this.lb_versioninfo.Size = new System.Drawing.Size(177, 16);
            this.lb_versioninfo.TabIndex = 1;
            this.lb_versioninfo.Text = "[00000000][v20200430]";
            this.lb_versioninfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lb_versioninfo.UserProperty = "";
            // 
            // pictureBoxEx4
            // 
            this.pictureBoxEx4.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_sixunpaylogo;
            this.pictureBoxEx4.Location = new System.Drawing.Point(3, 2);
            this.pictureBoxEx4.Name = "pictureBoxEx4";
            this.pictureBoxEx4.Size = new System.Drawing.Size(85, 20);
            this.pictureBoxEx4.TabIndex = 0;
            this.pictureBoxEx4.TabStop = false;
            // 
            // pl_payzyinfo
            // 
            this.pl_payzyinfo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.pl_payzyinfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pl_payzyinfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pl_payzyinfo.Controls.Add(this.pl_zl);
            this.pl_payzyinfo.Controls.Add(this.pl_lbRemainAmt);
            this.pl_payzyinfo.Controls.Add(this.lbDctAmt);
            this.pl_payzyinfo.Controls.Add(this.pictureBoxEx3);
            this.pl_payzyinfo.DisplayBorder = DisplayBorder.Hide;
            this.pl_payzyinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_payzyinfo.IsFastTot = false;
            this.pl_payzyinfo.Location = new System.Drawing.Point(3, 33);
            this.pl_payzyinfo.Name = "pl_payzyinfo";
            this.pl_payzyinfo.RoundeStyle = RoundStyle.None;
            this.pl_payzyinfo.Size = new System.Drawing.Size(682, 54);
            this.pl_payzyinfo.TabIndex = 8;
            // 
            // pl_zl
            // 
            this.pl_zl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(240)))));
            this.pl_zl.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.pl_zl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pl_zl.BorderType = System.Windows.Forms.DockStyle.None;
            this.pl_zl.Controls.Add(this.lbChgAmt);
            this.pl_zl.Controls.Add(this.labelEx4);
            this.pl_zl.DisplayBorder = DisplayBorder.Hide;
            this.pl_zl.IsFastTot = false;
            this.pl_zl.Location = new System.Drawing.Point(445, 5);
            this.pl_zl.Name = "pl_zl";
            this.pl_zl.RoundeStyle = RoundStyle.None;
            this.pl_zl.Size = new System.Drawing.Size(230, 40);
            this.pl_zl.TabIndex = 18;
            // 
            // lbChgAmt
            // 
            this.lbChgAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbChgAmt.Font = new System.Drawing.Font("Arial", 22F, System.Drawing.FontStyle.Bold);
            this.lbChgAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.lbChgAmt.Location = new System.Drawing.Point(61, 5);
            this.lbChgAmt.Margin = new System.Windows.Forms.Padding(3);
            this.lbChgAmt.Name = "lbChgAmt";
            this.lbChgAmt.Size = new System.Drawing.Size(147, 31);
            this.lbChgAmt.TabIndex = 13;
            this.lbChgAmt.Text = "0.00";
            this.lbChgAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(70)))), ((int)(((byte)(86)))));
            this.labelEx4.IsMatchLbl = false;
            this.labelEx4.Location = new System.Drawing.Point(12, 9);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.RoundeStyle = RoundStyle.None;
            this.labelEx4.Size = new System.Drawing.Size(40, 20);
            this.labelEx4.TabIndex = 17;
            this.labelEx4.Text = "找零:";
            this.labelEx4.UserProperty = "";
            // 
            // pl_lbRemainAmt
            // 
            this.pl_lbRemainAmt.BackColor = System.Drawing.Color.Transparent;
            this.pl_lbRemainAmt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.pl_lbRemainAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pl_lbRemainAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pl_lbRemainAmt.DisplayBorder = DisplayBorder.Hide;
            this.pl_lbRemainAmt.Font = new System.Drawing.Font("Arial", 26.25F, System.Drawing.FontStyle.Bold);
            this.pl_lbRemainAmt.ForeColor = System.Drawing.Color.Red;
            this.pl_lbRemainAmt.IsFastTot = false;
            this.pl_lbRemainAmt.Location = new System.Drawing.Point(10, 7);
            this.pl_lbRemainAmt.Name = "pl_lbRemainAmt";
            this.pl_lbRemainAmt.RoundeStyle = RoundStyle.None;
            this.pl_lbRemainAmt.Size = new System.Drawing.Size(230, 36);
            this.pl_lbRemainAmt.TabIndex = 12;
            this.pl_lbRemainAmt.Paint += new System.Windows.Forms.PaintEventHandler(this.pl_lbRemainAmt_Paint);
            // 
            // lbDctAmt
            // 
            this.lbDctAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbDctAmt.Font = new System.Drawing.Font("Arial", 13F);
            this.lbDctAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(70)))), ((int)(((byte)(86)))));
            this.lbDctAmt.Location = new System.Drawing.Point(326, 12);
            this.lbDctAmt.Margin = new System.Windows.Forms.Padding(3);
            this.lbDctAmt.Name = "lbDctAmt";
            this.lbDctAmt.Size = new System.Drawing.Size(107, 31);
            this.lbDctAmt.TabIndex = 10;
            this.lbDctAmt.Text = "0.00";
            this.lbDctAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxEx3
            // 
            this.pictureBoxEx3.Image = global::eShop5POS.Properties.Resources.newpay_hui;
            this.pictureBoxEx3.Location = new System.Drawing.Point(301, 17);
            this.pictureBoxEx3.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxEx3.Name = "pictureBoxEx3";
            this.pictureBoxEx3.Size = new System.Drawing.Size(22, 22);
            this.pictureBoxEx3.TabIndex = 15;
            this.pictureBoxEx3.TabStop = false;
            // 
            // pl_center
            // 
            this.pl_center.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pl_center.BorderType = System.Windows.Forms.DockStyle.None;
            this.pl_center.Controls.Add(this.plPayInput1);
            this.pl_center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_center.Location = new System.Drawing.Point(3, 93);
            this.pl_center.Name = "pl_center";
            this.pl_center.Size = new System.Drawing.Size(682, 58);
            this.pl_center.TabIndex = 9;
            // 
            // plPayInput1
            // 
            this.plPayInput1.BackColor = System.Drawing.Color.Transparent;
            this.plPayInput1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.plPayInput1.BorderType = System.Windows.Forms.DockStyle.None;
            this.plPayInput1.Controls.Add(this.btnSmallReserve);
            this.plPayInput1.Controls.Add(this.txtPayInput);
            this.plPayInput1.Controls.Add(this.pictureBoxEx5);
            this.plPayInput1.Location = new System.Drawing.Point(9, 5);
            this.plPayInput1.Margin = new System.Windows.Forms.Padding(0, 6, 0, 7);
            this.plPayInput1.Name = "plPayInput1";
            this.plPayInput1.Padding = new System.Windows.Forms.Padding(1);
            this.plPayInput1.Size = new System.Drawing.Size(666, 50);
            this.plPayInput1.TabIndex = 0;
            this.plPayInput1.Paint += new System.Windows.Forms.PaintEventHandler(this.PlExRoundBorder_Paint);
            this.plPayInput1.Resize += new System.EventHandler(this.Control_Resize);
            // 
            // btnSmallReserve
            // 
            this.btnSmallReserve.BackColor = System.Drawing.Color.Transparent;
            this.btnSmallReserve.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnSmallReserve.BottomRightFont = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSmallReserve.BottomRightText = "222";
            this.btnSmallReserve.CornerFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSmallReserve.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnSmallReserve.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnSmallReserve.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSmallReserve.Hover = false;
            this.btnSmallReserve.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSmallReserve.ImageWidth = 30;
            this.btnSmallReserve.Location = new System.Drawing.Point(3, 2);
            this.btnSmallReserve.Name = "btnSmallReserve";
            this.btnSmallReserve.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSmallReserve.NextLineTxt = "";
            this.btnSmallReserve.RoundStyle = RoundStyle.None;
            this.btnSmallReserve.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSmallReserve.Size = new System.Drawing.Size(127, 46);
            this.btnSmallReserve.TabIndex = 1;
            this.btnSmallReserve.TopLeftText = "111";
            this.btnSmallReserve.Visible = false;
            this.btnSmallReserve.Click += new System.EventHandler(this.btnSmallReserve_Click);
            // 
            // txtPayInput
            // 
            this.txtPayInput.BackColor = System.Drawing.Color.White;
            this.txtPayInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPayInput.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPayInput.Location = new System.Drawing.Point(43, 7);
            this.txtPayInput.MaxLength = 30;
            this.txtPayInput.Name = "txtPayInput";
            this.txtPayInput.Size = new System.Drawing.Size(612, 34);
            this.txtPayInput.TabIndex = 0;
            this.txtPayInput.Text = "0.00";
            this.txtPayInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPayInput_KeyPress);
            // 
            // pictureBoxEx5
            // 
            this.pictureBoxEx5.BackgroundImage = eShop5POS.Properties.Resources.newpay_scan;
            this.pictureBoxEx5.Location = new System.Drawing.Point(8, 8);
            this.pictureBoxEx5.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxEx5.Name = "pictureBoxEx5";
            this.pictureBoxEx5.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxEx5.TabIndex = 12;
            this.pictureBoxEx5.TabStop = false;
            // 
            // FrmPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(688, 481);
            this.Controls.Add(this.tblPanelBalance);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmPay";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmPay";
            this.Activated += new System.EventHandler(this.FrmPay_Activated);
            this.Deactivate += new System.EventHandler(this.FrmPay_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPay_FormClosing);
            this.Load += new System.EventHandler(this.FrmPay_Load);
            this.Shown += new System.EventHandler(this.FrmPay_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmPay_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPay_KeyDown);
            this.Resize += new System.EventHandler(this.Control_Resize);
            this.tblPanelBalance.ResumeLayout(false);
            this.plMsg.ResumeLayout(false);
            this.plMsg.PerformLayout();
            this.tblBalance.ResumeLayout(false);
            this.tblPayinput.ResumeLayout(false);
            this.pl_down.ResumeLayout(false);
            this.pl_down.PerformLayout();
            this.pl_cdt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_cdt)).EndInit();
            this.panelExt1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_csc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_fkf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_gwq)).EndInit();
            this.tableLayoutPanelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNumEnter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumDot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonForPay11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonForPay9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFuncEsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonForPay10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvPayFlow)).EndInit();
            this.pl_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).EndInit();
            this.pl_payzyinfo.ResumeLayout(false);
            this.pl_zl.ResumeLayout(false);
            this.pl_zl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx3)).EndInit();
            this.pl_center.ResumeLayout(false);
            this.plPayInput1.ResumeLayout(false);
            this.plPayInput1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
