namespace eShop5POS.UI
{
    partial class KeyPad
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.smartLabel34 = new eShop5POS.SmartLabel();
            this.smartLabel35 = new eShop5POS.SmartLabel();
            this.smartLabel36 = new eShop5POS.SmartLabel();
            this.smartLabel37 = new eShop5POS.SmartLabel();
            this.smartLabel38 = new eShop5POS.SmartLabel();
            this.smartLabel39 = new eShop5POS.SmartLabel();
            this.smartLabel40 = new eShop5POS.SmartLabel();
            this.smartLabel24 = new eShop5POS.SmartLabel();
            this.smartLabel25 = new eShop5POS.SmartLabel();
            this.smartLabel26 = new eShop5POS.SmartLabel();
            this.smartLabel27 = new eShop5POS.SmartLabel();
            this.smartLabel28 = new eShop5POS.SmartLabel();
            this.smartLabel29 = new eShop5POS.SmartLabel();
            this.smartLabel30 = new eShop5POS.SmartLabel();
            this.smartLabel31 = new eShop5POS.SmartLabel();
            this.smartLabel32 = new eShop5POS.SmartLabel();
            this.smartLabel33 = new eShop5POS.SmartLabel();
            this.smartLabel23 = new eShop5POS.SmartLabel();
            this.smartLabel22 = new eShop5POS.SmartLabel();
            this.smartLabel21 = new eShop5POS.SmartLabel();
            this.smartLabel20 = new eShop5POS.SmartLabel();
            this.smartLabel19 = new eShop5POS.SmartLabel();
            this.smartLabel18 = new eShop5POS.SmartLabel();
            this.smartLabel17 = new eShop5POS.SmartLabel();
            this.smartLabel16 = new eShop5POS.SmartLabel();
            this.smartLabel15 = new eShop5POS.SmartLabel();
            this.smartLabel14 = new eShop5POS.SmartLabel();
            this.smartLabel13 = new eShop5POS.SmartLabel();
            this.smartLabel12 = new eShop5POS.SmartLabel();
            this.smartLabel11 = new eShop5POS.SmartLabel();
            this.smartLabel10 = new eShop5POS.SmartLabel();
            this.smartLabel9 = new eShop5POS.SmartLabel();
            this.smartLabel8 = new eShop5POS.SmartLabel();
            this.smartLabel7 = new eShop5POS.SmartLabel();
            this.smartLabel6 = new eShop5POS.SmartLabel();
            this.smartLabel5 = new eShop5POS.SmartLabel();
            this.smartLabel4 = new eShop5POS.SmartLabel();
            this.smartLabel3 = new eShop5POS.SmartLabel();
            this.smartLabel2 = new eShop5POS.SmartLabel();
            this.smartLabel1 = new eShop5POS.SmartLabel();
            this.SuspendLayout();
            // 
            // smartLabel34
            // 
            this.smartLabel34.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel34.BaseColor = System.Drawing.Color.White;
            this.smartLabel34.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel34.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel34.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel34.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel34.Hover = false;
            this.smartLabel34.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel34.ImageWidth = 30;
            this.smartLabel34.Location = new System.Drawing.Point(166, 166);
            this.smartLabel34.Name = "smartLabel34";
            this.smartLabel34.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel34.NextLineTxt = "";
            this.smartLabel34.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel34.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel34.Size = new System.Drawing.Size(60, 50);
            this.smartLabel34.TabIndex = 39;
            this.smartLabel34.Tag = "Z";
            this.smartLabel34.Text = "Z";
            this.smartLabel34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel34.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel35
            // 
            this.smartLabel35.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel35.BaseColor = System.Drawing.Color.White;
            this.smartLabel35.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel35.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel35.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel35.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel35.Hover = false;
            this.smartLabel35.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel35.ImageWidth = 30;
            this.smartLabel35.Location = new System.Drawing.Point(520, 166);
            this.smartLabel35.Name = "smartLabel35";
            this.smartLabel35.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel35.NextLineTxt = "";
            this.smartLabel35.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel35.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel35.Size = new System.Drawing.Size(60, 50);
            this.smartLabel35.TabIndex = 38;
            this.smartLabel35.Tag = "M";
            this.smartLabel35.Text = "M";
            this.smartLabel35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel35.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel36
            // 
            this.smartLabel36.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel36.BaseColor = System.Drawing.Color.White;
            this.smartLabel36.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel36.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel36.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel36.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel36.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel36.Hover = false;
            this.smartLabel36.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel36.ImageWidth = 30;
            this.smartLabel36.Location = new System.Drawing.Point(461, 166);
            this.smartLabel36.Name = "smartLabel36";
            this.smartLabel36.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel36.NextLineTxt = "";
            this.smartLabel36.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel36.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel36.Size = new System.Drawing.Size(60, 50);
            this.smartLabel36.TabIndex = 37;
            this.smartLabel36.Tag = "N";
            this.smartLabel36.Text = "N";
            this.smartLabel36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel36.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel37
            // 
            this.smartLabel37.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel37.BaseColor = System.Drawing.Color.White;
            this.smartLabel37.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel37.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel37.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel37.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel37.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel37.Hover = false;
            this.smartLabel37.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel37.ImageWidth = 30;
            this.smartLabel37.Location = new System.Drawing.Point(402, 166);
            this.smartLabel37.Name = "smartLabel37";
            this.smartLabel37.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel37.NextLineTxt = "";
            this.smartLabel37.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel37.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel37.Size = new System.Drawing.Size(60, 50);
            this.smartLabel37.TabIndex = 36;
            this.smartLabel37.Tag = "B";
            this.smartLabel37.Text = "B";
            this.smartLabel37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel37.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel38
            // 
            this.smartLabel38.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel38.BaseColor = System.Drawing.Color.White;
            this.smartLabel38.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel38.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel38.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel38.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel38.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel38.Hover = false;
            this.smartLabel38.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel38.ImageWidth = 30;
            this.smartLabel38.Location = new System.Drawing.Point(343, 166);
            this.smartLabel38.Name = "smartLabel38";
            this.smartLabel38.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel38.NextLineTxt = "";
            this.smartLabel38.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel38.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel38.Size = new System.Drawing.Size(60, 50);
            this.smartLabel38.TabIndex = 35;
            this.smartLabel38.Tag = "V";
            this.smartLabel38.Text = "V";
            this.smartLabel38.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel38.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel39
            // 
            this.smartLabel39.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel39.BaseColor = System.Drawing.Color.White;
            this.smartLabel39.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel39.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel39.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel39.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel39.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel39.Hover = false;
            this.smartLabel39.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel39.ImageWidth = 30;
            this.smartLabel39.Location = new System.Drawing.Point(284, 166);
            this.smartLabel39.Name = "smartLabel39";
            this.smartLabel39.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel39.NextLineTxt = "";
            this.smartLabel39.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel39.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel39.Size = new System.Drawing.Size(60, 50);
            this.smartLabel39.TabIndex = 34;
            this.smartLabel39.Tag = "C";
            this.smartLabel39.Text = "C";
            this.smartLabel39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel39.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel40
            // 
            this.smartLabel40.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel40.BaseColor = System.Drawing.Color.White;
            this.smartLabel40.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel40.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel40.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel40.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel40.Hover = false;
            this.smartLabel40.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel40.ImageWidth = 30;
            this.smartLabel40.Location = new System.Drawing.Point(225, 166);
            this.smartLabel40.Name = "smartLabel40";
            this.smartLabel40.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel40.NextLineTxt = "";
            this.smartLabel40.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel40.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel40.Size = new System.Drawing.Size(60, 50);
            this.smartLabel40.TabIndex = 33;
            this.smartLabel40.Tag = "X";
            this.smartLabel40.Text = "X";
            this.smartLabel40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel40.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel24
            // 
            this.smartLabel24.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel24.BaseColor = System.Drawing.Color.White;
            this.smartLabel24.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel24.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel24.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel24.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel24.Hover = false;
            this.smartLabel24.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel24.ImageWidth = 30;
            this.smartLabel24.Location = new System.Drawing.Point(79, 117);
            this.smartLabel24.Name = "smartLabel24";
            this.smartLabel24.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel24.NextLineTxt = "";
            this.smartLabel24.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel24.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel24.Size = new System.Drawing.Size(60, 50);
            this.smartLabel24.TabIndex = 32;
            this.smartLabel24.Tag = "A";
            this.smartLabel24.Text = "A";
            this.smartLabel24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel24.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel25
            // 
            this.smartLabel25.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel25.BaseColor = System.Drawing.Color.White;
            this.smartLabel25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel25.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel25.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel25.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel25.Hover = false;
            this.smartLabel25.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel25.ImageWidth = 30;
            this.smartLabel25.Location = new System.Drawing.Point(610, 117);
            this.smartLabel25.Name = "smartLabel25";
            this.smartLabel25.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel25.NextLineTxt = "";
            this.smartLabel25.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel25.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel25.Size = new System.Drawing.Size(60, 50);
            this.smartLabel25.TabIndex = 31;
            this.smartLabel25.Tag = "{ENTER}";
            this.smartLabel25.Text = "确定";
            this.smartLabel25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel25.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel26
            // 
            this.smartLabel26.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel26.BaseColor = System.Drawing.Color.White;
            this.smartLabel26.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel26.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel26.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel26.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel26.Hover = false;
            this.smartLabel26.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel26.ImageWidth = 30;
            this.smartLabel26.Location = new System.Drawing.Point(551, 117);
            this.smartLabel26.Name = "smartLabel26";
            this.smartLabel26.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel26.NextLineTxt = "";
            this.smartLabel26.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel26.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel26.Size = new System.Drawing.Size(60, 50);
            this.smartLabel26.TabIndex = 30;
            this.smartLabel26.Tag = "L";
            this.smartLabel26.Text = "L";
            this.smartLabel26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel26.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel27
            // 
            this.smartLabel27.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel27.BaseColor = System.Drawing.Color.White;
            this.smartLabel27.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel27.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel27.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel27.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel27.Hover = false;
            this.smartLabel27.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel27.ImageWidth = 30;
            this.smartLabel27.Location = new System.Drawing.Point(492, 117);
            this.smartLabel27.Name = "smartLabel27";
            this.smartLabel27.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel27.NextLineTxt = "";
            this.smartLabel27.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel27.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel27.Size = new System.Drawing.Size(60, 50);
            this.smartLabel27.TabIndex = 29;
            this.smartLabel27.Tag = "K";
            this.smartLabel27.Text = "K";
            this.smartLabel27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel27.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel28
            // 
            this.smartLabel28.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel28.BaseColor = System.Drawing.Color.White;
            this.smartLabel28.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel28.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel28.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel28.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel28.Hover = false;
            this.smartLabel28.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel28.ImageWidth = 30;
            this.smartLabel28.Location = new System.Drawing.Point(433, 117);
            this.smartLabel28.Name = "smartLabel28";
            this.smartLabel28.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel28.NextLineTxt = "";
            this.smartLabel28.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel28.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel28.Size = new System.Drawing.Size(60, 50);
            this.smartLabel28.TabIndex = 28;
            this.smartLabel28.Tag = "J";
            this.smartLabel28.Text = "J";
            this.smartLabel28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel28.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel29
            // 
            this.smartLabel29.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel29.BaseColor = System.Drawing.Color.White;
            this.smartLabel29.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel29.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel29.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel29.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel29.Hover = false;
            this.smartLabel29.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel29.ImageWidth = 30;
            this.smartLabel29.Location = new System.Drawing.Point(374, 117);
            this.smartLabel29.Name = "smartLabel29";
            this.smartLabel29.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel29.NextLineTxt = "";
            this.smartLabel29.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel29.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel29.Size = new System.Drawing.Size(60, 50);
            this.smartLabel29.TabIndex = 27;
            this.smartLabel29.Tag = "H";
            this.smartLabel29.Text = "H";
            this.smartLabel29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel29.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel30
            // 
            this.smartLabel30.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel30.BaseColor = System.Drawing.Color.White;
            this.smartLabel30.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel30.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel30.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel30.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel30.Hover = false;
            this.smartLabel30.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel30.ImageWidth = 30;
            this.smartLabel30.Location = new System.Drawing.Point(315, 117);
            this.smartLabel30.Name = "smartLabel30";
            this.smartLabel30.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel30.NextLineTxt = "";
            this.smartLabel30.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel30.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel30.Size = new System.Drawing.Size(60, 50);
            this.smartLabel30.TabIndex = 26;
            this.smartLabel30.Tag = "G";
            this.smartLabel30.Text = "G";
            this.smartLabel30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel30.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel31
            // 
            this.smartLabel31.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel31.BaseColor = System.Drawing.Color.White;
            this.smartLabel31.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel31.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel31.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel31.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel31.Hover = false;
            this.smartLabel31.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel31.ImageWidth = 30;
            this.smartLabel31.Location = new System.Drawing.Point(256, 117);
            this.smartLabel31.Name = "smartLabel31";
            this.smartLabel31.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel31.NextLineTxt = "";
            this.smartLabel31.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel31.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel31.Size = new System.Drawing.Size(60, 50);
            this.smartLabel31.TabIndex = 25;
            this.smartLabel31.Tag = "F";
            this.smartLabel31.Text = "F";
            this.smartLabel31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel31.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel32
            // 
            this.smartLabel32.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel32.BaseColor = System.Drawing.Color.White;
            this.smartLabel32.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel32.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel32.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel32.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel32.Hover = false;
            this.smartLabel32.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel32.ImageWidth = 30;
            this.smartLabel32.Location = new System.Drawing.Point(197, 117);
            this.smartLabel32.Name = "smartLabel32";
            this.smartLabel32.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel32.NextLineTxt = "";
            this.smartLabel32.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel32.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel32.Size = new System.Drawing.Size(60, 50);
            this.smartLabel32.TabIndex = 24;
            this.smartLabel32.Tag = "D";
            this.smartLabel32.Text = "D";
            this.smartLabel32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel32.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel33
            // 
            this.smartLabel33.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel33.BaseColor = System.Drawing.Color.White;
            this.smartLabel33.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel33.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel33.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel33.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel33.Hover = false;
            this.smartLabel33.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel33.ImageWidth = 30;
            this.smartLabel33.Location = new System.Drawing.Point(138, 117);
            this.smartLabel33.Name = "smartLabel33";
            this.smartLabel33.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel33.NextLineTxt = "";
            this.smartLabel33.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel33.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel33.Size = new System.Drawing.Size(60, 50);
            this.smartLabel33.TabIndex = 23;
            this.smartLabel33.Tag = "S";
            this.smartLabel33.Text = "S";
            this.smartLabel33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel33.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel23
            // 
            this.smartLabel23.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel23.BaseColor = System.Drawing.Color.White;
            this.smartLabel23.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel23.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel23.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel23.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel23.Hover = false;
            this.smartLabel23.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel23.ImageWidth = 30;
            this.smartLabel23.Location = new System.Drawing.Point(51, 68);
            this.smartLabel23.Name = "smartLabel23";
            this.smartLabel23.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel23.NextLineTxt = "";
            this.smartLabel23.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel23.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel23.Size = new System.Drawing.Size(60, 50);
            this.smartLabel23.TabIndex = 22;
            this.smartLabel23.Tag = "Q";
            this.smartLabel23.Text = "Q";
            this.smartLabel23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel23.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel22
            // 
            this.smartLabel22.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel22.BaseColor = System.Drawing.Color.White;
            this.smartLabel22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel22.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel22.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel22.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel22.Hover = false;
            this.smartLabel22.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel22.ImageWidth = 30;
            this.smartLabel22.Location = new System.Drawing.Point(641, 68);
            this.smartLabel22.Name = "smartLabel22";
            this.smartLabel22.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel22.NextLineTxt = "";
            this.smartLabel22.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel22.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel22.Size = new System.Drawing.Size(60, 50);
            this.smartLabel22.TabIndex = 21;
            this.smartLabel22.Tag = "{ESC}";
            this.smartLabel22.Text = "取消";
            this.smartLabel22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel22.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel21
            // 
            this.smartLabel21.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel21.BaseColor = System.Drawing.Color.White;
            this.smartLabel21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel21.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel21.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel21.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel21.Hover = false;
            this.smartLabel21.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel21.ImageWidth = 30;
            this.smartLabel21.Location = new System.Drawing.Point(582, 68);
            this.smartLabel21.Name = "smartLabel21";
            this.smartLabel21.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel21.NextLineTxt = "";
            this.smartLabel21.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel21.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel21.Size = new System.Drawing.Size(60, 50);
            this.smartLabel21.TabIndex = 20;
            this.smartLabel21.Tag = "P";
            this.smartLabel21.Text = "P";
            this.smartLabel21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel21.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel20
            // 
            this.smartLabel20.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel20.BaseColor = System.Drawing.Color.White;
            this.smartLabel20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel20.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel20.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel20.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel20.Hover = false;
            this.smartLabel20.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel20.ImageWidth = 30;
            this.smartLabel20.Location = new System.Drawing.Point(523, 68);
            this.smartLabel20.Name = "smartLabel20";
            this.smartLabel20.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel20.NextLineTxt = "";
            this.smartLabel20.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel20.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel20.Size = new System.Drawing.Size(60, 50);
            this.smartLabel20.TabIndex = 19;
            this.smartLabel20.Tag = "O";
            this.smartLabel20.Text = "O";
            this.smartLabel20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel20.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel19
            // 
            this.smartLabel19.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel19.BaseColor = System.Drawing.Color.White;
            this.smartLabel19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel19.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel19.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel19.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel19.Hover = false;
            this.smartLabel19.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel19.ImageWidth = 30;
            this.smartLabel19.Location = new System.Drawing.Point(464, 68);
            this.smartLabel19.Name = "smartLabel19";
            this.smartLabel19.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel19.NextLineTxt = "";
            this.smartLabel19.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel19.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel19.Size = new System.Drawing.Size(60, 50);
            this.smartLabel19.TabIndex = 18;
            this.smartLabel19.Tag = "I";
            this.smartLabel19.Text = "I";
            this.smartLabel19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel19.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel18
            // 
            this.smartLabel18.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel18.BaseColor = System.Drawing.Color.White;
            this.smartLabel18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel18.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel18.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel18.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel18.Hover = false;
            this.smartLabel18.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel18.ImageWidth = 30;
            this.smartLabel18.Location = new System.Drawing.Point(405, 68);
            this.smartLabel18.Name = "smartLabel18";
            this.smartLabel18.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel18.NextLineTxt = "";
            this.smartLabel18.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel18.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel18.Size = new System.Drawing.Size(60, 50);
            this.smartLabel18.TabIndex = 17;
            this.smartLabel18.Tag = "U";
            this.smartLabel18.Text = "U";
            this.smartLabel18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel18.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel17
            // 
            this.smartLabel17.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel17.BaseColor = System.Drawing.Color.White;
            this.smartLabel17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel17.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel17.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel17.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel17.Hover = false;
            this.smartLabel17.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel17.ImageWidth = 30;
            this.smartLabel17.Location = new System.Drawing.Point(346, 68);
            this.smartLabel17.Name = "smartLabel17";
            this.smartLabel17.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel17.NextLineTxt = "";
            this.smartLabel17.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel17.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel17.Size = new System.Drawing.Size(60, 50);
            this.smartLabel17.TabIndex = 16;
            this.smartLabel17.Tag = "Y";
            this.smartLabel17.Text = "Y";
            this.smartLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel17.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel16
            // 
            this.smartLabel16.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel16.BaseColor = System.Drawing.Color.White;
            this.smartLabel16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel16.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel16.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel16.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel16.Hover = false;
            this.smartLabel16.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel16.ImageWidth = 30;
            this.smartLabel16.Location = new System.Drawing.Point(287, 68);
            this.smartLabel16.Name = "smartLabel16";
            this.smartLabel16.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel16.NextLineTxt = "";
            this.smartLabel16.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel16.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel16.Size = new System.Drawing.Size(60, 50);
            this.smartLabel16.TabIndex = 15;
            this.smartLabel16.Tag = "T";
            this.smartLabel16.Text = "T";
            this.smartLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel16.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel15
            // 
            this.smartLabel15.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel15.BaseColor = System.Drawing.Color.White;
            this.smartLabel15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel15.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel15.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel15.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel15.Hover = false;
            this.smartLabel15.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel15.ImageWidth = 30;
            this.smartLabel15.Location = new System.Drawing.Point(228, 68);
            this.smartLabel15.Name = "smartLabel15";
            this.smartLabel15.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel15.NextLineTxt = "";
            this.smartLabel15.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel15.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel15.Size = new System.Drawing.Size(60, 50);
            this.smartLabel15.TabIndex = 14;
            this.smartLabel15.Tag = "R";
            this.smartLabel15.Text = "R";
            this.smartLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel15.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel14
            // 
            this.smartLabel14.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel14.BaseColor = System.Drawing.Color.White;
            this.smartLabel14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel14.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel14.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel14.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel14.Hover = false;
            this.smartLabel14.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel14.ImageWidth = 30;
            this.smartLabel14.Location = new System.Drawing.Point(169, 68);
            this.smartLabel14.Name = "smartLabel14";
            this.smartLabel14.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel14.NextLineTxt = "";
            this.smartLabel14.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel14.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel14.Size = new System.Drawing.Size(60, 50);
            this.smartLabel14.TabIndex = 13;
            this.smartLabel14.Tag = "E";
            this.smartLabel14.Text = "E";
            this.smartLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel14.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel13
            // 
            this.smartLabel13.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel13.BaseColor = System.Drawing.Color.White;
            this.smartLabel13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel13.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel13.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel13.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel13.Hover = false;
            this.smartLabel13.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel13.ImageWidth = 30;
            this.smartLabel13.Location = new System.Drawing.Point(110, 68);
            this.smartLabel13.Name = "smartLabel13";
            this.smartLabel13.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel13.NextLineTxt = "";
            this.smartLabel13.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel13.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel13.Size = new System.Drawing.Size(60, 50);
            this.smartLabel13.TabIndex = 12;
            this.smartLabel13.Tag = "W";
            this.smartLabel13.Text = "W";
            this.smartLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel13.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel12
            // 
            this.smartLabel12.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel12.BaseColor = System.Drawing.Color.White;
            this.smartLabel12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel12.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel12.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel12.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel12.Hover = false;
            this.smartLabel12.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel12.ImageWidth = 30;
            this.smartLabel12.Location = new System.Drawing.Point(670, 19);
            this.smartLabel12.Name = "smartLabel12";
            this.smartLabel12.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel12.NextLineTxt = "";
            this.smartLabel12.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel12.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel12.Size = new System.Drawing.Size(60, 50);
            this.smartLabel12.TabIndex = 11;
            this.smartLabel12.Tag = "{BACKSPACE}";
            this.smartLabel12.Text = "退格";
            this.smartLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel12.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel11
            // 
            this.smartLabel11.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel11.BaseColor = System.Drawing.Color.White;
            this.smartLabel11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel11.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel11.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel11.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel11.Hover = false;
            this.smartLabel11.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel11.ImageWidth = 30;
            this.smartLabel11.Location = new System.Drawing.Point(611, 19);
            this.smartLabel11.Name = "smartLabel11";
            this.smartLabel11.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel11.NextLineTxt = "";
            this.smartLabel11.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel11.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel11.Size = new System.Drawing.Size(60, 50);
            this.smartLabel11.TabIndex = 10;
            this.smartLabel11.Tag = "-";
            this.smartLabel11.Text = "-";
            this.smartLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel11.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel10
            // 
            this.smartLabel10.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel10.BaseColor = System.Drawing.Color.White;
            this.smartLabel10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel10.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel10.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel10.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel10.Hover = false;
            this.smartLabel10.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel10.ImageWidth = 30;
            this.smartLabel10.Location = new System.Drawing.Point(552, 19);
            this.smartLabel10.Name = "smartLabel10";
            this.smartLabel10.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel10.NextLineTxt = "";
            this.smartLabel10.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel10.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel10.Size = new System.Drawing.Size(60, 50);
            this.smartLabel10.TabIndex = 9;
            this.smartLabel10.Tag = "0";
            this.smartLabel10.Text = "0";
            this.smartLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel10.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel9
            // 
            this.smartLabel9.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel9.BaseColor = System.Drawing.Color.White;
            this.smartLabel9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel9.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel9.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel9.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel9.Hover = false;
            this.smartLabel9.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel9.ImageWidth = 30;
            this.smartLabel9.Location = new System.Drawing.Point(493, 19);
            this.smartLabel9.Name = "smartLabel9";
            this.smartLabel9.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel9.NextLineTxt = "";
            this.smartLabel9.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel9.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel9.Size = new System.Drawing.Size(60, 50);
            this.smartLabel9.TabIndex = 8;
            this.smartLabel9.Tag = "9";
            this.smartLabel9.Text = "9";
            this.smartLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel9.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel8
            // 
            this.smartLabel8.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel8.BaseColor = System.Drawing.Color.White;
            this.smartLabel8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel8.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel8.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel8.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel8.Hover = false;
            this.smartLabel8.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel8.ImageWidth = 30;
            this.smartLabel8.Location = new System.Drawing.Point(434, 19);
            this.smartLabel8.Name = "smartLabel8";
            this.smartLabel8.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel8.NextLineTxt = "";
            this.smartLabel8.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel8.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel8.Size = new System.Drawing.Size(60, 50);
            this.smartLabel8.TabIndex = 7;
            this.smartLabel8.Tag = "8";
            this.smartLabel8.Text = "8";
            this.smartLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel8.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel7
            // 
            this.smartLabel7.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel7.BaseColor = System.Drawing.Color.White;
            this.smartLabel7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel7.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel7.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel7.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel7.Hover = false;
            this.smartLabel7.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel7.ImageWidth = 30;
            this.smartLabel7.Location = new System.Drawing.Point(375, 19);
            this.smartLabel7.Name = "smartLabel7";
            this.smartLabel7.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel7.NextLineTxt = "";
            this.smartLabel7.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel7.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel7.Size = new System.Drawing.Size(60, 50);
            this.smartLabel7.TabIndex = 6;
            this.smartLabel7.Tag = "7";
            this.smartLabel7.Text = "7";
            this.smartLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel7.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel6
            // 
            this.smartLabel6.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel6.BaseColor = System.Drawing.Color.White;
            this.smartLabel6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel6.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel6.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel6.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel6.Hover = false;
            this.smartLabel6.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel6.ImageWidth = 30;
            this.smartLabel6.Location = new System.Drawing.Point(316, 19);
            this.smartLabel6.Name = "smartLabel6";
            this.smartLabel6.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel6.NextLineTxt = "";
            this.smartLabel6.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel6.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel6.Size = new System.Drawing.Size(60, 50);
            this.smartLabel6.TabIndex = 5;
            this.smartLabel6.Tag = "6";
            this.smartLabel6.Text = "6";
            this.smartLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel6.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel5
            // 
            this.smartLabel5.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel5.BaseColor = System.Drawing.Color.White;
            this.smartLabel5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel5.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel5.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel5.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel5.Hover = false;
            this.smartLabel5.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel5.ImageWidth = 30;
            this.smartLabel5.Location = new System.Drawing.Point(257, 19);
            this.smartLabel5.Name = "smartLabel5";
            this.smartLabel5.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel5.NextLineTxt = "";
            this.smartLabel5.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel5.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel5.Size = new System.Drawing.Size(60, 50);
            this.smartLabel5.TabIndex = 4;
            this.smartLabel5.Tag = "5";
            this.smartLabel5.Text = "5";
            this.smartLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel5.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel4
            // 
            this.smartLabel4.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel4.BaseColor = System.Drawing.Color.White;
            this.smartLabel4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel4.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel4.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel4.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel4.Hover = false;
            this.smartLabel4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel4.ImageWidth = 30;
            this.smartLabel4.Location = new System.Drawing.Point(198, 19);
            this.smartLabel4.Name = "smartLabel4";
            this.smartLabel4.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel4.NextLineTxt = "";
            this.smartLabel4.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel4.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel4.Size = new System.Drawing.Size(60, 50);
            this.smartLabel4.TabIndex = 3;
            this.smartLabel4.Tag = "4";
            this.smartLabel4.Text = "4";
            this.smartLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel4.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel3
            // 
            this.smartLabel3.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel3.BaseColor = System.Drawing.Color.White;
            this.smartLabel3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel3.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel3.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel3.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel3.Hover = false;
            this.smartLabel3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel3.ImageWidth = 30;
            this.smartLabel3.Location = new System.Drawing.Point(139, 19);
            this.smartLabel3.Name = "smartLabel3";
            this.smartLabel3.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel3.NextLineTxt = "";
            this.smartLabel3.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel3.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel3.Size = new System.Drawing.Size(60, 50);
            this.smartLabel3.TabIndex = 2;
            this.smartLabel3.Tag = "3";
            this.smartLabel3.Text = "3";
            this.smartLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel3.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel2
            // 
            this.smartLabel2.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel2.BaseColor = System.Drawing.Color.White;
            this.smartLabel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel2.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel2.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel2.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel2.Hover = false;
            this.smartLabel2.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel2.ImageWidth = 30;
            this.smartLabel2.Location = new System.Drawing.Point(80, 19);
            this.smartLabel2.Name = "smartLabel2";
            this.smartLabel2.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel2.NextLineTxt = "";
            this.smartLabel2.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel2.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel2.Size = new System.Drawing.Size(60, 50);
            this.smartLabel2.TabIndex = 1;
            this.smartLabel2.Tag = "2";
            this.smartLabel2.Text = "2";
            this.smartLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel2.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // smartLabel1
            // 
            this.smartLabel1.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel1.BaseColor = System.Drawing.Color.White;
            this.smartLabel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel1.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel1.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel1.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smartLabel1.Hover = false;
            this.smartLabel1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel1.ImageWidth = 30;
            this.smartLabel1.Location = new System.Drawing.Point(21, 19);
            this.smartLabel1.Name = "smartLabel1";
            this.smartLabel1.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel1.NextLineTxt = "";
            this.smartLabel1.RoundStyle = eShop5POS.RoundStyle.None;
            this.smartLabel1.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel1.Size = new System.Drawing.Size(60, 50);
            this.smartLabel1.TabIndex = 0;
            this.smartLabel1.Tag = "1";
            this.smartLabel1.Text = "1";
            this.smartLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel1.Click += new System.EventHandler(this.SmartNumKeyBorder_Click);
            // 
            // KeyPad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.smartLabel34);
            this.Controls.Add(this.smartLabel35);
            this.Controls.Add(this.smartLabel36);
            this.Controls.Add(this.smartLabel37);
            this.Controls.Add(this.smartLabel38);
            this.Controls.Add(this.smartLabel39);
            this.Controls.Add(this.smartLabel40);
            this.Controls.Add(this.smartLabel24);
            this.Controls.Add(this.smartLabel25);
            this.Controls.Add(this.smartLabel26);
            this.Controls.Add(this.smartLabel27);
            this.Controls.Add(this.smartLabel28);
            this.Controls.Add(this.smartLabel29);
            this.Controls.Add(this.smartLabel30);
            this.Controls.Add(this.smartLabel31);
            this.Controls.Add(this.smartLabel32);
            this.Controls.Add(this.smartLabel33);
            this.Controls.Add(this.smartLabel23);
            this.Controls.Add(this.smartLabel22);
            this.Controls.Add(this.smartLabel21);
            this.Controls.Add(this.smartLabel20);
            this.Controls.Add(this.smartLabel19);
            this.Controls.Add(this.smartLabel18);
            this.Controls.Add(this.smartLabel17);
            this.Controls.Add(this.smartLabel16);
            this.Controls.Add(this.smartLabel15);
            this.Controls.Add(this.smartLabel14);
            this.Controls.Add(this.smartLabel13);
            this.Controls.Add(this.smartLabel12);
            this.Controls.Add(this.smartLabel11);
            this.Controls.Add(this.smartLabel10);
            this.Controls.Add(this.smartLabel9);
            this.Controls.Add(this.smartLabel8);
            this.Controls.Add(this.smartLabel7);
            this.Controls.Add(this.smartLabel6);
            this.Controls.Add(this.smartLabel5);
            this.Controls.Add(this.smartLabel4);
            this.Controls.Add(this.smartLabel3);
            this.Controls.Add(this.smartLabel2);
            this.Controls.Add(this.smartLabel1);
            this.Name = "KeyPad";
            this.Size = new System.Drawing.Size(750, 234);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 数字键点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmartNumKeyBorder_Click(object sender, System.EventArgs e)
        {
            SmartLabel smart = sender as SmartLabel;
            if (smart != null && smart.Tag.ToString() != "")
            {
                System.Windows.Forms.SendKeys.Send(smart.Tag.ToString());
            }

        }
        private SmartLabel smartLabel1;
        private SmartLabel smartLabel2;
        private SmartLabel smartLabel3;
        private SmartLabel smartLabel4;
        private SmartLabel smartLabel5;
        private SmartLabel smartLabel6;
        private SmartLabel smartLabel7;
        private SmartLabel smartLabel8;
        private SmartLabel smartLabel9;
        private SmartLabel smartLabel10;
        private SmartLabel smartLabel11;
        private SmartLabel smartLabel12;
        private SmartLabel smartLabel13;
        private SmartLabel smartLabel14;
        private SmartLabel smartLabel15;
        private SmartLabel smartLabel16;
        private SmartLabel smartLabel17;
        private SmartLabel smartLabel18;
        private SmartLabel smartLabel19;
        private SmartLabel smartLabel20;
        private SmartLabel smartLabel21;
        private SmartLabel smartLabel22;
        private SmartLabel smartLabel23;
        private SmartLabel smartLabel24;
        private SmartLabel smartLabel25;
        private SmartLabel smartLabel26;
        private SmartLabel smartLabel27;
        private SmartLabel smartLabel28;
        private SmartLabel smartLabel29;
        private SmartLabel smartLabel30;
        private SmartLabel smartLabel31;
        private SmartLabel smartLabel32;
        private SmartLabel smartLabel33;
        private SmartLabel smartLabel34;
        private SmartLabel smartLabel35;
        private SmartLabel smartLabel36;
        private SmartLabel smartLabel37;
        private SmartLabel smartLabel38;
        private SmartLabel smartLabel39;
        private SmartLabel smartLabel40;
    }
}
