namespace eShop5POS
{
    public class NumAbcKeyBoard : System.Windows.Forms.UserControl
    {
        #region 鍐呴儴浠ｇ爜
        public System.Windows.Forms.Control ControlFocus;

        private System.ComponentModel.IContainer components;

        public NumAbcKeyBoard()
        {
            InitializeComponent();
            if ((RetailGlobal.TradeVersions == "2" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "2")
            {
                foreach (System.Windows.Forms.Control control in tableLayoutPanelEx1.Controls)
                {
                    ButtonForPos button = control as ButtonForPos;
                    if (button != null)
                    {
                        button.BaseColor = System.Drawing.Color.FromArgb(255, 0, 100);
                    }
                }
            }
            else if ((RetailGlobal.TradeVersions == "6" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "6")
            {
                foreach (System.Windows.Forms.Control control in tableLayoutPanelEx1.Controls)
                {
                    ButtonForPos button = control as ButtonForPos;
                    if (button != null)
                    {
                        button.BaseColor = System.Drawing.Color.FromArgb(10, 100, 200);
                    }
                }
            }
        }

        protected void NumAbcKeyBoard_Click(object sender, System.EventArgs e)
        {
            if (ControlFocus != null)
            {
                ControlFocus.Focus();
            }
            ButtonForPos button = sender as ButtonForPos;
            if (button != null && button.MyText.ToString() != null)
            {
                if (button.MyText.ToString() == "←")
                {
                    System.Windows.Forms.SendKeys.Send("{BACKSPACE}");
                    return;
                }
                System.Windows.Forms.SendKeys.Send(button.MyText.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows 绐椾綋璁捐鍣ㄧ敓鎴愮殑浠ｇ爜

        /// <summary> 
        /// 璁捐鍣ㄦ敮鎸侀渶瑕佺殑鏂规硶 - 涓嶈淇敼
        /// 浣跨敤浠ｇ爜缂栬緫鍣ㄤ慨鏀规鏂规硶鐨勫唴瀹广
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelEx1 = new eShop5POS.TableLayoutPanelEx(this.components);
            this.buttonForPos1 = new eShop5POS.ButtonForPos();
            this.buttonForPos2 = new eShop5POS.ButtonForPos();
            this.buttonForPos3 = new eShop5POS.ButtonForPos();
            this.buttonForPos4 = new eShop5POS.ButtonForPos();
            this.buttonForPos5 = new eShop5POS.ButtonForPos();
            this.buttonForPos6 = new eShop5POS.ButtonForPos();
            this.buttonForPos7 = new eShop5POS.ButtonForPos();
            this.buttonForPos8 = new eShop5POS.ButtonForPos();
            this.buttonForPos9 = new eShop5POS.ButtonForPos();
            this.buttonForPos10 = new eShop5POS.ButtonForPos();
            this.buttonForPos11 = new eShop5POS.ButtonForPos();
            this.buttonForPos12 = new eShop5POS.ButtonForPos();
            this.buttonForPos13 = new eShop5POS.ButtonForPos();
            this.buttonForPos14 = new eShop5POS.ButtonForPos();
            this.buttonForPos15 = new eShop5POS.ButtonForPos();
            this.buttonForPos16 = new eShop5POS.ButtonForPos();
            this.buttonForPos17 = new eShop5POS.ButtonForPos();
            this.buttonForPos18 = new eShop5POS.ButtonForPos();
            this.buttonForPos19 = new eShop5POS.ButtonForPos();
            this.buttonForPos20 = new eShop5POS.ButtonForPos();
            this.buttonForPos21 = new eShop5POS.ButtonForPos();
            this.buttonForPos22 = new eShop5POS.ButtonForPos();
            this.buttonForPos23 = new eShop5POS.ButtonForPos();
            this.buttonForPos24 = new eShop5POS.ButtonForPos();
            this.buttonForPos25 = new eShop5POS.ButtonForPos();
            this.buttonForPos26 = new eShop5POS.ButtonForPos();
            this.buttonForPos27 = new eShop5POS.ButtonForPos();
            this.buttonForPos28 = new eShop5POS.ButtonForPos();
            this.buttonForPos29 = new eShop5POS.ButtonForPos();
            this.buttonForPos30 = new eShop5POS.ButtonForPos();
            this.buttonForPos31 = new eShop5POS.ButtonForPos();
            this.buttonForPos32 = new eShop5POS.ButtonForPos();
            this.buttonForPos33 = new eShop5POS.ButtonForPos();
            this.buttonForPos34 = new eShop5POS.ButtonForPos();
            this.buttonForPos35 = new eShop5POS.ButtonForPos();
            this.buttonForPos36 = new eShop5POS.ButtonForPos();
            this.buttonForPos37 = new eShop5POS.ButtonForPos();
            this.btnNum00 = new eShop5POS.ButtonForPos();
            this.btnNumBack = new eShop5POS.ButtonForPos();
            this.tableLayoutPanelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumBack)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelEx1
            // 
            this.tableLayoutPanelEx1.ColumnCount = 10;
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos1, 0, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos2, 1, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos3, 2, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos4, 3, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos5, 4, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos6, 5, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos7, 6, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos8, 7, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos9, 8, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos10, 9, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos11, 0, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos12, 1, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos13, 2, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos14, 3, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos15, 4, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos16, 5, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos17, 6, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos18, 7, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos19, 8, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos20, 9, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos21, 0, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos22, 1, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos23, 2, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos24, 3, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos25, 4, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos26, 5, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos27, 6, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos28, 7, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos29, 8, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos30, 9, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos31, 0, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos32, 1, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos33, 2, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos34, 3, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos35, 4, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos36, 5, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonForPos37, 6, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNum00, 7, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.btnNumBack, 8, 3);
            this.tableLayoutPanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEx1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
            this.tableLayoutPanelEx1.RowCount = 4;
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.Size = new System.Drawing.Size(531, 206);
            this.tableLayoutPanelEx1.TabIndex = 25;
            // 
            // buttonForPos1
            // 
            this.buttonForPos1.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos1.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos1.IsCls = false;
            this.buttonForPos1.IsGrass = false;
            this.buttonForPos1.IsItem = false;
            this.buttonForPos1.Location = new System.Drawing.Point(0, 0);
            this.buttonForPos1.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos1.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos1.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos1.MyText = "1";
            this.buttonForPos1.Name = "buttonForPos1";
            this.buttonForPos1.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos1.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos1.TabIndex = 0;
            this.buttonForPos1.TabStop = false;
            this.buttonForPos1.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos2
            // 
            this.buttonForPos2.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos2.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos2.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos2.IsCls = false;
            this.buttonForPos2.IsGrass = false;
            this.buttonForPos2.IsItem = false;
            this.buttonForPos2.Location = new System.Drawing.Point(53, 0);
            this.buttonForPos2.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos2.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos2.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos2.MyText = "2";
            this.buttonForPos2.Name = "buttonForPos2";
            this.buttonForPos2.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos2.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos2.TabIndex = 1;
            this.buttonForPos2.TabStop = false;
            this.buttonForPos2.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos3
            // 
            this.buttonForPos3.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos3.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos3.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos3.IsCls = false;
            this.buttonForPos3.IsGrass = false;
            this.buttonForPos3.IsItem = false;
            this.buttonForPos3.Location = new System.Drawing.Point(106, 0);
            this.buttonForPos3.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos3.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos3.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos3.MyText = "3";
            this.buttonForPos3.Name = "buttonForPos3";
            this.buttonForPos3.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos3.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos3.TabIndex = 2;
            this.buttonForPos3.TabStop = false;
            this.buttonForPos3.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos4
            // 
            this.buttonForPos4.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos4.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos4.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos4.IsCls = false;
            this.buttonForPos4.IsGrass = false;
            this.buttonForPos4.IsItem = false;
            this.buttonForPos4.Location = new System.Drawing.Point(159, 0);
            this.buttonForPos4.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos4.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos4.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos4.MyText = "4";
            this.buttonForPos4.Name = "buttonForPos4";
            this.buttonForPos4.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos4.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos4.TabIndex = 3;
            this.buttonForPos4.TabStop = false;
            this.buttonForPos4.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos5
            // 
            this.buttonForPos5.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos5.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos5.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos5.IsCls = false;
            this.buttonForPos5.IsGrass = false;
            this.buttonForPos5.IsItem = false;
            this.buttonForPos5.Location = new System.Drawing.Point(212, 0);
            this.buttonForPos5.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos5.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos5.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos5.MyText = "5";
            this.buttonForPos5.Name = "buttonForPos5";
            this.buttonForPos5.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos5.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos5.TabIndex = 4;
            this.buttonForPos5.TabStop = false;
            this.buttonForPos5.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos6
            // 
            this.buttonForPos6.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos6.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos6.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos6.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos6.IsCls = false;
            this.buttonForPos6.IsGrass = false;
            this.buttonForPos6.IsItem = false;
            this.buttonForPos6.Location = new System.Drawing.Point(265, 0);
            this.buttonForPos6.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos6.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos6.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos6.MyText = "6";
            this.buttonForPos6.Name = "buttonForPos6";
            this.buttonForPos6.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos6.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos6.TabIndex = 5;
            this.buttonForPos6.TabStop = false;
            this.buttonForPos6.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos7
            // 
            this.buttonForPos7.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos7.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos7.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos7.IsCls = false;
            this.buttonForPos7.IsGrass = false;
            this.buttonForPos7.IsItem = false;
            this.buttonForPos7.Location = new System.Drawing.Point(318, 0);
            this.buttonForPos7.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos7.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos7.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos7.MyText = "7";
            this.buttonForPos7.Name = "buttonForPos7";
            this.buttonForPos7.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos7.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos7.TabIndex = 6;
            this.buttonForPos7.TabStop = false;
            this.buttonForPos7.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos8
            // 
            this.buttonForPos8.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos8.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos8.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos8.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos8.IsCls = false;
            this.buttonForPos8.IsGrass = false;
            this.buttonForPos8.IsItem = false;
            this.buttonForPos8.Location = new System.Drawing.Point(371, 0);
            this.buttonForPos8.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos8.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos8.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos8.MyText = "8";
            this.buttonForPos8.Name = "buttonForPos8";
            this.buttonForPos8.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos8.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos8.TabIndex = 7;
            this.buttonForPos8.TabStop = false;
            this.buttonForPos8.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos9
            // 
            this.buttonForPos9.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos9.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos9.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos9.IsCls = false;
            this.buttonForPos9.IsGrass = false;
            this.buttonForPos9.IsItem = false;
            this.buttonForPos9.Location = new System.Drawing.Point(424, 0);
            this.buttonForPos9.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos9.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos9.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos9.MyText = "9";
            this.buttonForPos9.Name = "buttonForPos9";
            this.buttonForPos9.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos9.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos9.TabIndex = 8;
            this.buttonForPos9.TabStop = false;
            this.buttonForPos9.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos10
            // 
            this.buttonForPos10.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos10.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos10.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos10.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos10.IsCls = false;
            this.buttonForPos10.IsGrass = false;
            this.buttonForPos10.IsItem = false;
            this.buttonForPos10.Location = new System.Drawing.Point(477, 0);
            this.buttonForPos10.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos10.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos10.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos10.MyText = "0";
            this.buttonForPos10.Name = "buttonForPos10";
            this.buttonForPos10.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos10.Size = new System.Drawing.Size(54, 51);
            this.buttonForPos10.TabIndex = 9;
            this.buttonForPos10.TabStop = false;
            this.buttonForPos10.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos11
            // 
            this.buttonForPos11.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos11.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos11.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos11.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos11.IsCls = false;
            this.buttonForPos11.IsGrass = false;
            this.buttonForPos11.IsItem = false;
            this.buttonForPos11.Location = new System.Drawing.Point(0, 51);
            this.buttonForPos11.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos11.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos11.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos11.MyText = "Q";
            this.buttonForPos11.Name = "buttonForPos11";
            this.buttonForPos11.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos11.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos11.TabIndex = 19;
            this.buttonForPos11.TabStop = false;
            this.buttonForPos11.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos12
            // 
            this.buttonForPos12.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos12.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos12.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos12.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos12.IsCls = false;
            this.buttonForPos12.IsGrass = false;
            this.buttonForPos12.IsItem = false;
            this.buttonForPos12.Location = new System.Drawing.Point(53, 51);
            this.buttonForPos12.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos12.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos12.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos12.MyText = "W";
            this.buttonForPos12.Name = "buttonForPos12";
            this.buttonForPos12.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos12.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos12.TabIndex = 18;
            this.buttonForPos12.TabStop = false;
            this.buttonForPos12.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos13
            // 
            this.buttonForPos13.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos13.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos13.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos13.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos13.IsCls = false;
            this.buttonForPos13.IsGrass = false;
            this.buttonForPos13.IsItem = false;
            this.buttonForPos13.Location = new System.Drawing.Point(106, 51);
            this.buttonForPos13.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos13.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos13.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos13.MyText = "E";
            this.buttonForPos13.Name = "buttonForPos13";
            this.buttonForPos13.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos13.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos13.TabIndex = 17;
            this.buttonForPos13.TabStop = false;
            this.buttonForPos13.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos14
            // 
            this.buttonForPos14.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos14.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos14.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos14.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos14.IsCls = false;
            this.buttonForPos14.IsGrass = false;
            this.buttonForPos14.IsItem = false;
            this.buttonForPos14.Location = new System.Drawing.Point(159, 51);
            this.buttonForPos14.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos14.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos14.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos14.MyText = "R";
            this.buttonForPos14.Name = "buttonForPos14";
            this.buttonForPos14.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos14.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos14.TabIndex = 16;
            this.buttonForPos14.TabStop = false;
            this.buttonForPos14.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos15
            // 
            this.buttonForPos15.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos15.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos15.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos15.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos15.IsCls = false;
            this.buttonForPos15.IsGrass = false;
            this.buttonForPos15.IsItem = false;
            this.buttonForPos15.Location = new System.Drawing.Point(212, 51);
            this.buttonForPos15.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos15.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos15.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos15.MyText = "T";
            this.buttonForPos15.Name = "buttonForPos15";
            this.buttonForPos15.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos15.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos15.TabIndex = 15;
            this.buttonForPos15.TabStop = false;
            this.buttonForPos15.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos16
            // 
            this.buttonForPos16.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos16.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos16.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos16.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos16.IsCls = false;
            this.buttonForPos16.IsGrass = false;
            this.buttonForPos16.IsItem = false;
            this.buttonForPos16.Location = new System.Drawing.Point(265, 51);
            this.buttonForPos16.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos16.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos16.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos16.MyText = "Y";
            this.buttonForPos16.Name = "buttonForPos16";
            this.buttonForPos16.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos16.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos16.TabIndex = 14;
            this.buttonForPos16.TabStop = false;
            this.buttonForPos16.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos17
            // 
            this.buttonForPos17.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos17.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos17.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos17.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos17.IsCls = false;
            this.buttonForPos17.IsGrass = false;
            this.buttonForPos17.IsItem = false;
            this.buttonForPos17.Location = new System.Drawing.Point(318, 51);
            this.buttonForPos17.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos17.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos17.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos17.MyText = "U";
            this.buttonForPos17.Name = "buttonForPos17";
            this.buttonForPos17.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos17.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos17.TabIndex = 13;
            this.buttonForPos17.TabStop = false;
            this.buttonForPos17.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos18
            // 
            this.buttonForPos18.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos18.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos18.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos18.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos18.IsCls = false;
            this.buttonForPos18.IsGrass = false;
            this.buttonForPos18.IsItem = false;
            this.buttonForPos18.Location = new System.Drawing.Point(371, 51);
            this.buttonForPos18.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos18.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos18.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos18.MyText = "I";
            this.buttonForPos18.Name = "buttonForPos18";
            this.buttonForPos18.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos18.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos18.TabIndex = 12;
            this.buttonForPos18.TabStop = false;
            this.buttonForPos18.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos19
            // 
            this.buttonForPos19.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos19.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos19.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos19.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos19.IsCls = false;
            this.buttonForPos19.IsGrass = false;
            this.buttonForPos19.IsItem = false;
            this.buttonForPos19.Location = new System.Drawing.Point(424, 51);
            this.buttonForPos19.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos19.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos19.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos19.MyText = "O";
            this.buttonForPos19.Name = "buttonForPos19";
            this.buttonForPos19.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos19.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos19.TabIndex = 10;
            this.buttonForPos19.TabStop = false;
            this.buttonForPos19.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos20
            // 
            this.buttonForPos20.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos20.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos20.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos20.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos20.IsCls = false;
            this.buttonForPos20.IsGrass = false;
            this.buttonForPos20.IsItem = false;
            this.buttonForPos20.Location = new System.Drawing.Point(477, 51);
            this.buttonForPos20.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos20.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos20.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos20.MyText = "P";
            this.buttonForPos20.Name = "buttonForPos20";
            this.buttonForPos20.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos20.Size = new System.Drawing.Size(54, 51);
            this.buttonForPos20.TabIndex = 11;
            this.buttonForPos20.TabStop = false;
            this.buttonForPos20.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos21
            // 
            this.buttonForPos21.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos21.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos21.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos21.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos21.IsCls = false;
            this.buttonForPos21.IsGrass = false;
            this.buttonForPos21.IsItem = false;
            this.buttonForPos21.Location = new System.Drawing.Point(0, 102);
            this.buttonForPos21.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos21.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos21.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos21.MyText = "A";
            this.buttonForPos21.Name = "buttonForPos21";
            this.buttonForPos21.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos21.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos21.TabIndex = 29;
            this.buttonForPos21.TabStop = false;
            this.buttonForPos21.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos22
            // 
            this.buttonForPos22.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos22.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos22.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos22.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos22.IsCls = false;
            this.buttonForPos22.IsGrass = false;
            this.buttonForPos22.IsItem = false;
            this.buttonForPos22.Location = new System.Drawing.Point(53, 102);
            this.buttonForPos22.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos22.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos22.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos22.MyText = "S";
            this.buttonForPos22.Name = "buttonForPos22";
            this.buttonForPos22.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos22.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos22.TabIndex = 28;
            this.buttonForPos22.TabStop = false;
            this.buttonForPos22.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos23
            // 
            this.buttonForPos23.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos23.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos23.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos23.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos23.IsCls = false;
            this.buttonForPos23.IsGrass = false;
            this.buttonForPos23.IsItem = false;
            this.buttonForPos23.Location = new System.Drawing.Point(106, 102);
            this.buttonForPos23.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos23.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos23.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos23.MyText = "D";
            this.buttonForPos23.Name = "buttonForPos23";
            this.buttonForPos23.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos23.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos23.TabIndex = 27;
            this.buttonForPos23.TabStop = false;
            this.buttonForPos23.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos24
            // 
            this.buttonForPos24.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos24.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos24.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos24.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos24.IsCls = false;
            this.buttonForPos24.IsGrass = false;
            this.buttonForPos24.IsItem = false;
            this.buttonForPos24.Location = new System.Drawing.Point(159, 102);
            this.buttonForPos24.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos24.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos24.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos24.MyText = "F";
            this.buttonForPos24.Name = "buttonForPos24";
            this.buttonForPos24.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos24.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos24.TabIndex = 26;
            this.buttonForPos24.TabStop = false;
            this.buttonForPos24.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos25
            // 
            this.buttonForPos25.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos25.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos25.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos25.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos25.IsCls = false;
            this.buttonForPos25.IsGrass = false;
            this.buttonForPos25.IsItem = false;
            this.buttonForPos25.Location = new System.Drawing.Point(212, 102);
            this.buttonForPos25.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos25.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos25.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos25.MyText = "G";
            this.buttonForPos25.Name = "buttonForPos25";
            this.buttonForPos25.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos25.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos25.TabIndex = 25;
            this.buttonForPos25.TabStop = false;
            this.buttonForPos25.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos26
            // 
            this.buttonForPos26.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos26.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos26.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos26.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos26.IsCls = false;
            this.buttonForPos26.IsGrass = false;
            this.buttonForPos26.IsItem = false;
            this.buttonForPos26.Location = new System.Drawing.Point(265, 102);
            this.buttonForPos26.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos26.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos26.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos26.MyText = "H";
            this.buttonForPos26.Name = "buttonForPos26";
            this.buttonForPos26.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos26.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos26.TabIndex = 24;
            this.buttonForPos26.TabStop = false;
            this.buttonForPos26.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos27
            // 
            this.buttonForPos27.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos27.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos27.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos27.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos27.IsCls = false;
            this.buttonForPos27.IsGrass = false;
            this.buttonForPos27.IsItem = false;
            this.buttonForPos27.Location = new System.Drawing.Point(318, 102);
            this.buttonForPos27.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos27.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos27.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos27.MyText = "J";
            this.buttonForPos27.Name = "buttonForPos27";
            this.buttonForPos27.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos27.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos27.TabIndex = 23;
            this.buttonForPos27.TabStop = false;
            this.buttonForPos27.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos28
            // 
            this.buttonForPos28.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos28.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos28.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos28.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos28.IsCls = false;
            this.buttonForPos28.IsGrass = false;
            this.buttonForPos28.IsItem = false;
            this.buttonForPos28.Location = new System.Drawing.Point(371, 102);
            this.buttonForPos28.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos28.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos28.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos28.MyText = "K";
            this.buttonForPos28.Name = "buttonForPos28";
            this.buttonForPos28.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos28.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos28.TabIndex = 22;
            this.buttonForPos28.TabStop = false;
            this.buttonForPos28.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos29
            // 
            this.buttonForPos29.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos29.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos29.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos29.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos29.IsCls = false;
            this.buttonForPos29.IsGrass = false;
            this.buttonForPos29.IsItem = false;
            this.buttonForPos29.Location = new System.Drawing.Point(424, 102);
            this.buttonForPos29.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos29.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos29.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos29.MyText = "L";
            this.buttonForPos29.Name = "buttonForPos29";
            this.buttonForPos29.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos29.Size = new System.Drawing.Size(53, 51);
            this.buttonForPos29.TabIndex = 20;
            this.buttonForPos29.TabStop = false;
            this.buttonForPos29.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos30
            // 
            this.buttonForPos30.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos30.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos30.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos30.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos30.IsCls = false;
            this.buttonForPos30.IsGrass = false;
            this.buttonForPos30.IsItem = false;
            this.buttonForPos30.Location = new System.Drawing.Point(477, 102);
            this.buttonForPos30.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos30.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos30.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos30.MyText = ".";
            this.buttonForPos30.Name = "buttonForPos30";
            this.buttonForPos30.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos30.Size = new System.Drawing.Size(54, 51);
            this.buttonForPos30.TabIndex = 21;
            this.buttonForPos30.TabStop = false;
            this.buttonForPos30.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos31
            // 
            this.buttonForPos31.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos31.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos31.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos31.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos31.IsCls = false;
            this.buttonForPos31.IsGrass = false;
            this.buttonForPos31.IsItem = false;
            this.buttonForPos31.Location = new System.Drawing.Point(0, 153);
            this.buttonForPos31.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos31.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos31.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos31.MyText = "Z";
            this.buttonForPos31.Name = "buttonForPos31";
            this.buttonForPos31.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos31.Size = new System.Drawing.Size(53, 53);
            this.buttonForPos31.TabIndex = 39;
            this.buttonForPos31.TabStop = false;
            this.buttonForPos31.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos32
            // 
            this.buttonForPos32.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos32.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos32.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos32.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos32.IsCls = false;
            this.buttonForPos32.IsGrass = false;
            this.buttonForPos32.IsItem = false;
            this.buttonForPos32.Location = new System.Drawing.Point(53, 153);
            this.buttonForPos32.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos32.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos32.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos32.MyText = "X";
            this.buttonForPos32.Name = "buttonForPos32";
            this.buttonForPos32.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos32.Size = new System.Drawing.Size(53, 53);
            this.buttonForPos32.TabIndex = 38;
            this.buttonForPos32.TabStop = false;
            this.buttonForPos32.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos33
            // 
            this.buttonForPos33.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos33.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos33.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos33.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos33.IsCls = false;
            this.buttonForPos33.IsGrass = false;
            this.buttonForPos33.IsItem = false;
            this.buttonForPos33.Location = new System.Drawing.Point(106, 153);
            this.buttonForPos33.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos33.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos33.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos33.MyText = "C";
            this.buttonForPos33.Name = "buttonForPos33";
            this.buttonForPos33.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos33.Size = new System.Drawing.Size(53, 53);
            this.buttonForPos33.TabIndex = 37;
            this.buttonForPos33.TabStop = false;
            this.buttonForPos33.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos34
            // 
            this.buttonForPos34.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos34.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos34.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos34.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos34.IsCls = false;
            this.buttonForPos34.IsGrass = false;
            this.buttonForPos34.IsItem = false;
            this.buttonForPos34.Location = new System.Drawing.Point(159, 153);
            this.buttonForPos34.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos34.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos34.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos34.MyText = "V";
            this.buttonForPos34.Name = "buttonForPos34";
            this.buttonForPos34.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos34.Size = new System.Drawing.Size(53, 53);
            this.buttonForPos34.TabIndex = 36;
            this.buttonForPos34.TabStop = false;
            this.buttonForPos34.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos35
            // 
            this.buttonForPos35.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos35.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos35.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos35.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos35.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos35.IsCls = false;
            this.buttonForPos35.IsGrass = false;
            this.buttonForPos35.IsItem = false;
            this.buttonForPos35.Location = new System.Drawing.Point(212, 153);
            this.buttonForPos35.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos35.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos35.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos35.MyText = "B";
            this.buttonForPos35.Name = "buttonForPos35";
            this.buttonForPos35.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos35.Size = new System.Drawing.Size(53, 53);
            this.buttonForPos35.TabIndex = 35;
            this.buttonForPos35.TabStop = false;
            this.buttonForPos35.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos36
            // 
            this.buttonForPos36.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos36.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos36.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos36.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos36.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos36.IsCls = false;
            this.buttonForPos36.IsGrass = false;
            this.buttonForPos36.IsItem = false;
            this.buttonForPos36.Location = new System.Drawing.Point(265, 153);
            this.buttonForPos36.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos36.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos36.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos36.MyText = "N";
            this.buttonForPos36.Name = "buttonForPos36";
            this.buttonForPos36.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos36.Size = new System.Drawing.Size(53, 53);
            this.buttonForPos36.TabIndex = 34;
            this.buttonForPos36.TabStop = false;
            this.buttonForPos36.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // buttonForPos37
            // 
            this.buttonForPos37.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos37.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.buttonForPos37.DisplayStyle = DisplayStyle.Func;
            this.buttonForPos37.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos37.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonForPos37.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos37.IsCls = false;
            this.buttonForPos37.IsGrass = false;
            this.buttonForPos37.IsItem = false;
            this.buttonForPos37.Location = new System.Drawing.Point(318, 153);
            this.buttonForPos37.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForPos37.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos37.MyForeColor = System.Drawing.Color.Gray;
            this.buttonForPos37.MyText = "M";
            this.buttonForPos37.Name = "buttonForPos37";
            this.buttonForPos37.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos37.Size = new System.Drawing.Size(53, 53);
            this.buttonForPos37.TabIndex = 33;
            this.buttonForPos37.TabStop = false;
            this.buttonForPos37.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // btnNum00
            // 
            this.btnNum00.BackColor = System.Drawing.Color.Transparent;
            this.btnNum00.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.btnNum00.DisplayStyle = DisplayStyle.Func;
            this.btnNum00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNum00.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnNum00.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum00.IsCls = false;
            this.btnNum00.IsGrass = false;
            this.btnNum00.IsItem = false;
            this.btnNum00.Location = new System.Drawing.Point(371, 153);
            this.btnNum00.Margin = new System.Windows.Forms.Padding(0);
            this.btnNum00.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnNum00.MyForeColor = System.Drawing.Color.Gray;
            this.btnNum00.MyText = "00";
            this.btnNum00.Name = "btnNum00";
            this.btnNum00.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum00.Size = new System.Drawing.Size(53, 53);
            this.btnNum00.TabIndex = 32;
            this.btnNum00.TabStop = false;
            this.btnNum00.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // btnNumBack
            // 
            this.btnNumBack.BackColor = System.Drawing.Color.Transparent;
            this.btnNumBack.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(177)))), ((int)(((byte)(103)))));
            this.tableLayoutPanelEx1.SetColumnSpan(this.btnNumBack, 2);
            this.btnNumBack.DisplayStyle = DisplayStyle.Func;
            this.btnNumBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumBack.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnNumBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNumBack.IsCls = false;
            this.btnNumBack.IsGrass = false;
            this.btnNumBack.IsItem = false;
            this.btnNumBack.Location = new System.Drawing.Point(424, 153);
            this.btnNumBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnNumBack.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnNumBack.MyForeColor = System.Drawing.Color.Gray;
            this.btnNumBack.MyText = "←";
            this.btnNumBack.Name = "btnNumBack";
            this.btnNumBack.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNumBack.Size = new System.Drawing.Size(107, 53);
            this.btnNumBack.TabIndex = 30;
            this.btnNumBack.TabStop = false;
            this.btnNumBack.Click += new System.EventHandler(this.NumAbcKeyBoard_Click);
            // 
            // NumAbcKeyBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.tableLayoutPanelEx1);
            this.Name = "NumAbcKeyBoard";
            this.Size = new System.Drawing.Size(531, 206);
            this.tableLayoutPanelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumBack)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private TableLayoutPanelEx tableLayoutPanelEx1;
        private ButtonForPos buttonForPos1;
        private ButtonForPos buttonForPos2;
        private ButtonForPos buttonForPos3;
        private ButtonForPos buttonForPos4;
        private ButtonForPos buttonForPos31;
        private ButtonForPos buttonForPos32;
        private ButtonForPos buttonForPos33;
        private ButtonForPos buttonForPos34;
        private ButtonForPos buttonForPos35;
        private ButtonForPos buttonForPos36;
        private ButtonForPos buttonForPos37;
        private ButtonForPos btnNum00;
        private ButtonForPos btnNumBack;
        private ButtonForPos buttonForPos21;
        private ButtonForPos buttonForPos22;
        private ButtonForPos buttonForPos23;
        private ButtonForPos buttonForPos24;
        private ButtonForPos buttonForPos25;
        private ButtonForPos buttonForPos26;
        private ButtonForPos buttonForPos28;
        private ButtonForPos buttonForPos29;
        private ButtonForPos buttonForPos30;
        private ButtonForPos buttonForPos11;
        private ButtonForPos buttonForPos12;
        private ButtonForPos buttonForPos13;
        private ButtonForPos buttonForPos14;
        private ButtonForPos buttonForPos15;
        private ButtonForPos buttonForPos16;
        private ButtonForPos buttonForPos17;
        private ButtonForPos buttonForPos18;
        private ButtonForPos buttonForPos19;
        private ButtonForPos buttonForPos20;
        private ButtonForPos buttonForPos10;
        private ButtonForPos buttonForPos9;
        private ButtonForPos buttonForPos8;
        private ButtonForPos buttonForPos7;
        private ButtonForPos buttonForPos6;
        private ButtonForPos buttonForPos5;
        private ButtonForPos buttonForPos27;

        #endregion
    }
}
