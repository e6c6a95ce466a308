namespace eShop5POS
{
    partial class FrmPayWayMore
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
            this.tbPayWay = new System.Windows.Forms.TableLayoutPanel();
            this.lblHead = new System.Windows.Forms.Label();
            this.pFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new eShop5POS.SmartButton_Cancel();
            this.btnOK = new eShop5POS.SmartButton_OK();
            this.lblMemo = new System.Windows.Forms.Label();
            this.plPayWay = new System.Windows.Forms.Panel();
            this.btn17 = new eShop5POS.SmartLabel();
            this.btn18 = new eShop5POS.SmartLabel();
            this.btnPageUp = new eShop5POS.SmartLabel();
            this.btnPageDown = new eShop5POS.SmartLabel();
            this.btn10 = new eShop5POS.SmartLabel();
            this.btn11 = new eShop5POS.SmartLabel();
            this.btn12 = new eShop5POS.SmartLabel();
            this.btn13 = new eShop5POS.SmartLabel();
            this.btn14 = new eShop5POS.SmartLabel();
            this.btn15 = new eShop5POS.SmartLabel();
            this.btn16 = new eShop5POS.SmartLabel();
            this.btn9 = new eShop5POS.SmartLabel();
            this.btn2 = new eShop5POS.SmartLabel();
            this.btn3 = new eShop5POS.SmartLabel();
            this.btn4 = new eShop5POS.SmartLabel();
            this.btn5 = new eShop5POS.SmartLabel();
            this.btn6 = new eShop5POS.SmartLabel();
            this.btn7 = new eShop5POS.SmartLabel();
            this.btn8 = new eShop5POS.SmartLabel();
            this.btn1 = new eShop5POS.SmartLabel();
            this.panelExt1 = new eShop5POS.PanelExt(this.components);
            this.pictureBoxEx4 = new eShop5POS.PictureBoxEx(this.components);
            this.tbPayWay.SuspendLayout();
            this.pFooter.SuspendLayout();
            this.plPayWay.SuspendLayout();
            this.panelExt1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).BeginInit();
            this.SuspendLayout();
            // 
            // tbPayWay
            // 
            this.tbPayWay.ColumnCount = 1;
            this.tbPayWay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbPayWay.Controls.Add(this.pFooter, 0, 2);
            this.tbPayWay.Controls.Add(this.plPayWay, 0, 1);
            this.tbPayWay.Controls.Add(this.panelExt1, 0, 0);
            this.tbPayWay.Location = new System.Drawing.Point(8, 8);
            this.tbPayWay.Margin = new System.Windows.Forms.Padding(6);
            this.tbPayWay.Name = "tbPayWay";
            this.tbPayWay.RowCount = 3;
            this.tbPayWay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tbPayWay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbPayWay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 73F));
            this.tbPayWay.Size = new System.Drawing.Size(584, 434);
            this.tbPayWay.TabIndex = 0;
            this.tbPayWay.Paint += new System.Windows.Forms.PaintEventHandler(this.tbPayWay_Paint);
            // 
            // lblHead
            // 
            this.lblHead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblHead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHead.ForeColor = System.Drawing.Color.White;
            this.lblHead.Location = new System.Drawing.Point(0, 0);
            this.lblHead.Margin = new System.Windows.Forms.Padding(0);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new System.Drawing.Size(578, 44);
            this.lblHead.TabIndex = 0;
            this.lblHead.Text = "请选择付款方式";
            this.lblHead.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pFooter
            // 
            this.pFooter.Controls.Add(this.btnCancel);
            this.pFooter.Controls.Add(this.btnOK);
            this.pFooter.Controls.Add(this.lblMemo);
            this.pFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pFooter.Location = new System.Drawing.Point(0, 361);
            this.pFooter.Margin = new System.Windows.Forms.Padding(0);
            this.pFooter.Name = "pFooter";
            this.pFooter.Size = new System.Drawing.Size(584, 73);
            this.pFooter.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(422, 17);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 44);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(270, 17);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 44);
            this.btnOK.TabIndex = 20;
            this.btnOK.TabStop = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemo.ForeColor = System.Drawing.Color.DimGray;
            this.lblMemo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMemo.Location = new System.Drawing.Point(21, 33);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(209, 12);
            this.lblMemo.TabIndex = 0;
            this.lblMemo.Text = "说明:支持Tab键、方向键移动付款方式";
            // 
            // plPayWay
            // 
            this.plPayWay.BackColor = System.Drawing.Color.White;
            this.plPayWay.Controls.Add(this.btn17);
            this.plPayWay.Controls.Add(this.btn18);
            this.plPayWay.Controls.Add(this.btnPageUp);
            this.plPayWay.Controls.Add(this.btnPageDown);
            this.plPayWay.Controls.Add(this.btn10);
            this.plPayWay.Controls.Add(this.btn11);
            this.plPayWay.Controls.Add(this.btn12);
            this.plPayWay.Controls.Add(this.btn13);
            this.plPayWay.Controls.Add(this.btn14);
            this.plPayWay.Controls.Add(this.btn15);
            this.plPayWay.Controls.Add(this.btn16);
            this.plPayWay.Controls.Add(this.btn9);
            this.plPayWay.Controls.Add(this.btn2);
            this.plPayWay.Controls.Add(this.btn3);
            this.plPayWay.Controls.Add(this.btn4);
            this.plPayWay.Controls.Add(this.btn5);
            this.plPayWay.Controls.Add(this.btn6);
            this.plPayWay.Controls.Add(this.btn7);
            this.plPayWay.Controls.Add(this.btn8);
            this.plPayWay.Controls.Add(this.btn1);
            this.plPayWay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plPayWay.Location = new System.Drawing.Point(0, 50);
            this.plPayWay.Margin = new System.Windows.Forms.Padding(0);
            this.plPayWay.Name = "plPayWay";
            this.plPayWay.Size = new System.Drawing.Size(584, 311);
            this.plPayWay.TabIndex = 2;
            this.plPayWay.TabStop = true;
            // 
            // btn17
            // 
            this.btn17.BackColor = System.Drawing.Color.Transparent;
            this.btn17.BaseColor = System.Drawing.Color.Transparent;
            this.btn17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn17.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn17.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn17.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn17.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn17.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn17.DisableForeColor = System.Drawing.Color.Gray;
            this.btn17.DisableStyle = true;
            this.btn17.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn17.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn17.ImageWidth = 30;
            this.btn17.Location = new System.Drawing.Point(25, 255);
            this.btn17.Margin = new System.Windows.Forms.Padding(0);
            this.btn17.Name = "btn17";
            this.btn17.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn17.NextLineTxt = "";
            this.btn17.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn17.Size = new System.Drawing.Size(120, 40);
            this.btn17.TabIndex = 16;
            this.btn17.TabStop = true;
            this.btn17.Tag = "";
            this.btn17.Text = "定金付款";
            this.btn17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn17.TopRightText = "q";
            // 
            // btn18
            // 
            this.btn18.BackColor = System.Drawing.Color.Transparent;
            this.btn18.BaseColor = System.Drawing.Color.Transparent;
            this.btn18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn18.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn18.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn18.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn18.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn18.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn18.DisableForeColor = System.Drawing.Color.Gray;
            this.btn18.DisableStyle = true;
            this.btn18.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn18.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn18.ImageWidth = 30;
            this.btn18.Location = new System.Drawing.Point(163, 255);
            this.btn18.Margin = new System.Windows.Forms.Padding(0);
            this.btn18.Name = "btn18";
            this.btn18.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn18.NextLineTxt = "";
            this.btn18.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn18.Size = new System.Drawing.Size(120, 40);
            this.btn18.TabIndex = 17;
            this.btn18.TabStop = true;
            this.btn18.Tag = "";
            this.btn18.Text = "定金付款";
            this.btn18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn18.TopRightText = "r";
            // 
            // btnPageUp
            // 
            this.btnPageUp.BackColor = System.Drawing.Color.Transparent;
            this.btnPageUp.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.btnPageUp.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageUp.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPageUp.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnPageUp.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnPageUp.DisableForeColor = System.Drawing.Color.Gray;
            this.btnPageUp.DisableStyle = true;
            this.btnPageUp.DrawBorder = false;
            this.btnPageUp.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.ForeColor = System.Drawing.Color.Black;
            this.btnPageUp.Hover = false;
            this.btnPageUp.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageUp.ImageWidth = 30;
            this.btnPageUp.Location = new System.Drawing.Point(301, 255);
            this.btnPageUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageUp.NextLineTxt = "";
            this.btnPageUp.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageUp.Size = new System.Drawing.Size(120, 40);
            this.btnPageUp.TabIndex = 18;
            this.btnPageUp.TabStop = true;
            this.btnPageUp.Text = "上一页(F2)";
            this.btnPageUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPageDown
            // 
            this.btnPageDown.BackColor = System.Drawing.Color.Transparent;
            this.btnPageDown.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.btnPageDown.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageDown.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPageDown.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnPageDown.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnPageDown.DisableForeColor = System.Drawing.Color.Gray;
            this.btnPageDown.DisableStyle = true;
            this.btnPageDown.DrawBorder = false;
            this.btnPageDown.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageDown.ForeColor = System.Drawing.Color.Black;
            this.btnPageDown.Hover = false;
            this.btnPageDown.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageDown.ImageWidth = 30;
            this.btnPageDown.Location = new System.Drawing.Point(439, 255);
            this.btnPageDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageDown.NextLineTxt = "";
            this.btnPageDown.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageDown.Size = new System.Drawing.Size(120, 40);
            this.btnPageDown.TabIndex = 19;
            this.btnPageDown.TabStop = true;
            this.btnPageDown.Text = "下一页(F3)";
            this.btnPageDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn10
            // 
            this.btn10.BackColor = System.Drawing.Color.Transparent;
            this.btn10.BaseColor = System.Drawing.Color.Transparent;
            this.btn10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn10.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn10.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn10.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn10.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn10.DisableForeColor = System.Drawing.Color.Gray;
            this.btn10.DisableStyle = true;
            this.btn10.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn10.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn10.ImageWidth = 30;
            this.btn10.Location = new System.Drawing.Point(163, 135);
            this.btn10.Margin = new System.Windows.Forms.Padding(0);
            this.btn10.Name = "btn10";
            this.btn10.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn10.NextLineTxt = "";
            this.btn10.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn10.Size = new System.Drawing.Size(120, 40);
            this.btn10.TabIndex = 9;
            this.btn10.TabStop = true;
            this.btn10.Tag = "";
            this.btn10.Text = "购物券";
            this.btn10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn10.TopRightText = "j";
            // 
            // btn11
            // 
            this.btn11.BackColor = System.Drawing.Color.Transparent;
            this.btn11.BaseColor = System.Drawing.Color.Transparent;
            this.btn11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn11.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn11.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn11.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn11.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn11.DisableForeColor = System.Drawing.Color.Gray;
            this.btn11.DisableStyle = true;
            this.btn11.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn11.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn11.ImageWidth = 30;
            this.btn11.Location = new System.Drawing.Point(301, 135);
            this.btn11.Margin = new System.Windows.Forms.Padding(0);
            this.btn11.Name = "btn11";
            this.btn11.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn11.NextLineTxt = "";
            this.btn11.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn11.Size = new System.Drawing.Size(120, 40);
            this.btn11.TabIndex = 10;
            this.btn11.TabStop = true;
            this.btn11.Tag = "";
            this.btn11.Text = "储值卡";
            this.btn11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn11.TopRightText = "k";
            // 
            // btn12
            // 
            this.btn12.BackColor = System.Drawing.Color.Transparent;
            this.btn12.BaseColor = System.Drawing.Color.Transparent;
            this.btn12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn12.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn12.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn12.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn12.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn12.DisableForeColor = System.Drawing.Color.Gray;
            this.btn12.DisableStyle = true;
            this.btn12.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn12.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn12.ImageWidth = 30;
            this.btn12.Location = new System.Drawing.Point(439, 135);
            this.btn12.Margin = new System.Windows.Forms.Padding(0);
            this.btn12.Name = "btn12";
            this.btn12.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn12.NextLineTxt = "";
            this.btn12.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn12.Size = new System.Drawing.Size(120, 40);
            this.btn12.TabIndex = 11;
            this.btn12.TabStop = true;
            this.btn12.Tag = "";
            this.btn12.Text = "定金付款";
            this.btn12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn12.TopRightText = "l";
            // 
            // btn13
            // 
            this.btn13.BackColor = System.Drawing.Color.Transparent;
            this.btn13.BaseColor = System.Drawing.Color.Transparent;
            this.btn13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn13.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn13.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn13.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn13.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn13.DisableForeColor = System.Drawing.Color.Gray;
            this.btn13.DisableStyle = true;
            this.btn13.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn13.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn13.ImageWidth = 30;
            this.btn13.Location = new System.Drawing.Point(25, 195);
            this.btn13.Margin = new System.Windows.Forms.Padding(0);
            this.btn13.Name = "btn13";
            this.btn13.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn13.NextLineTxt = "";
            this.btn13.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn13.Size = new System.Drawing.Size(120, 40);
            this.btn13.TabIndex = 12;
            this.btn13.TabStop = true;
            this.btn13.Tag = "";
            this.btn13.Text = "定金付款";
            this.btn13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn13.TopRightText = "m";
            // 
            // btn14
            // 
            this.btn14.BackColor = System.Drawing.Color.Transparent;
            this.btn14.BaseColor = System.Drawing.Color.Transparent;
            this.btn14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn14.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn14.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn14.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn14.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn14.DisableForeColor = System.Drawing.Color.Gray;
            this.btn14.DisableStyle = true;
            this.btn14.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn14.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn14.ImageWidth = 30;
            this.btn14.Location = new System.Drawing.Point(163, 195);
            this.btn14.Margin = new System.Windows.Forms.Padding(0);
            this.btn14.Name = "btn14";
            this.btn14.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn14.NextLineTxt = "";
            this.btn14.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn14.Size = new System.Drawing.Size(120, 40);
            this.btn14.TabIndex = 13;
            this.btn14.TabStop = true;
            this.btn14.Tag = "";
            this.btn14.Text = "定金付款";
            this.btn14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn14.TopRightText = "n";
            // 
            // btn15
            // 
            this.btn15.BackColor = System.Drawing.Color.Transparent;
            this.btn15.BaseColor = System.Drawing.Color.Transparent;
            this.btn15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn15.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn15.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn15.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn15.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn15.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn15.DisableForeColor = System.Drawing.Color.Gray;
            this.btn15.DisableStyle = true;
            this.btn15.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn15.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn15.ImageWidth = 30;
            this.btn15.Location = new System.Drawing.Point(301, 195);
            this.btn15.Margin = new System.Windows.Forms.Padding(0);
            this.btn15.Name = "btn15";
            this.btn15.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn15.NextLineTxt = "";
            this.btn15.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn15.Size = new System.Drawing.Size(120, 40);
            this.btn15.TabIndex = 14;
            this.btn15.TabStop = true;
            this.btn15.Tag = "";
            this.btn15.Text = "定金付款";
            this.btn15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn15.TopRightText = "o";
            // 
            // btn16
            // 
            this.btn16.BackColor = System.Drawing.Color.Transparent;
            this.btn16.BaseColor = System.Drawing.Color.Transparent;
            this.btn16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn16.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn16.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn16.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn16.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn16.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn16.DisableForeColor = System.Drawing.Color.Gray;
            this.btn16.DisableStyle = true;
            this.btn16.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn16.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn16.ImageWidth = 30;
            this.btn16.Location = new System.Drawing.Point(439, 195);
            this.btn16.Margin = new System.Windows.Forms.Padding(0);
            this.btn16.Name = "btn16";
            this.btn16.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn16.NextLineTxt = "";
            this.btn16.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn16.Size = new System.Drawing.Size(120, 40);
            this.btn16.TabIndex = 15;
            this.btn16.TabStop = true;
            this.btn16.Tag = "";
            this.btn16.Text = "定金付款";
            this.btn16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn16.TopRightText = "p";
            // 
            // btn9
            // 
            this.btn9.BackColor = System.Drawing.Color.Transparent;
            this.btn9.BaseColor = System.Drawing.Color.Transparent;
            this.btn9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn9.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn9.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn9.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn9.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn9.DisableForeColor = System.Drawing.Color.Gray;
            this.btn9.DisableStyle = true;
            this.btn9.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn9.ImageWidth = 30;
            this.btn9.Location = new System.Drawing.Point(25, 135);
            this.btn9.Margin = new System.Windows.Forms.Padding(0);
            this.btn9.Name = "btn9";
            this.btn9.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn9.NextLineTxt = "";
            this.btn9.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn9.Size = new System.Drawing.Size(120, 40);
            this.btn9.TabIndex = 8;
            this.btn9.TabStop = true;
            this.btn9.Tag = "";
            this.btn9.Text = "饿了么";
            this.btn9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn9.TopRightText = "i";
            // 
            // btn2
            // 
            this.btn2.BackColor = System.Drawing.Color.Transparent;
            this.btn2.BaseColor = System.Drawing.Color.Transparent;
            this.btn2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn2.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn2.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn2.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn2.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn2.DisableForeColor = System.Drawing.Color.Gray;
            this.btn2.DisableStyle = true;
            this.btn2.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn2.ImageWidth = 30;
            this.btn2.Location = new System.Drawing.Point(163, 15);
            this.btn2.Margin = new System.Windows.Forms.Padding(0);
            this.btn2.Name = "btn2";
            this.btn2.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn2.NextLineTxt = "";
            this.btn2.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn2.Size = new System.Drawing.Size(120, 40);
            this.btn2.TabIndex = 1;
            this.btn2.TabStop = true;
            this.btn2.Tag = "";
            this.btn2.Text = "百度支付";
            this.btn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn2.TopRightText = "b";
            // 
            // btn3
            // 
            this.btn3.BackColor = System.Drawing.Color.Transparent;
            this.btn3.BaseColor = System.Drawing.Color.Transparent;
            this.btn3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn3.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn3.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn3.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn3.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn3.DisableForeColor = System.Drawing.Color.Gray;
            this.btn3.DisableStyle = true;
            this.btn3.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn3.ImageWidth = 30;
            this.btn3.Location = new System.Drawing.Point(301, 15);
            this.btn3.Margin = new System.Windows.Forms.Padding(0);
            this.btn3.Name = "btn3";
            this.btn3.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn3.NextLineTxt = "";
            this.btn3.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn3.Size = new System.Drawing.Size(120, 40);
            this.btn3.TabIndex = 2;
            this.btn3.TabStop = true;
            this.btn3.Tag = "";
            this.btn3.Text = "人民币支票";
            this.btn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn3.TopRightText = "c";
            // 
            // btn4
            // 
            this.btn4.BackColor = System.Drawing.Color.Transparent;
            this.btn4.BaseColor = System.Drawing.Color.Transparent;
            this.btn4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn4.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn4.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn4.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn4.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn4.DisableForeColor = System.Drawing.Color.Gray;
            this.btn4.DisableStyle = true;
            this.btn4.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn4.ImageWidth = 30;
            this.btn4.Location = new System.Drawing.Point(439, 15);
            this.btn4.Margin = new System.Windows.Forms.Padding(0);
            this.btn4.Name = "btn4";
            this.btn4.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn4.NextLineTxt = "";
            this.btn4.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn4.Size = new System.Drawing.Size(120, 40);
            this.btn4.TabIndex = 3;
            this.btn4.TabStop = true;
            this.btn4.Tag = "";
            this.btn4.Text = "定金付款";
            this.btn4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn4.TopRightText = "d";
            // 
            // btn5
            // 
            this.btn5.BackColor = System.Drawing.Color.Transparent;
            this.btn5.BaseColor = System.Drawing.Color.Transparent;
            this.btn5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn5.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn5.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn5.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn5.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn5.DisableForeColor = System.Drawing.Color.Gray;
            this.btn5.DisableStyle = true;
            this.btn5.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn5.ImageWidth = 30;
            this.btn5.Location = new System.Drawing.Point(25, 75);
            this.btn5.Margin = new System.Windows.Forms.Padding(0);
            this.btn5.Name = "btn5";
            this.btn5.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn5.NextLineTxt = "";
            this.btn5.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn5.Size = new System.Drawing.Size(120, 40);
            this.btn5.TabIndex = 4;
            this.btn5.TabStop = true;
            this.btn5.Tag = "";
            this.btn5.Text = "定金付款";
            this.btn5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn5.TopRightText = "e";
            // 
            // btn6
            // 
            this.btn6.BackColor = System.Drawing.Color.Transparent;
            this.btn6.BaseColor = System.Drawing.Color.Transparent;
            this.btn6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn6.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn6.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn6.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn6.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn6.DisableForeColor = System.Drawing.Color.Gray;
            this.btn6.DisableStyle = true;
            this.btn6.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn6.ImageWidth = 30;
            this.btn6.Location = new System.Drawing.Point(163, 75);
            this.btn6.Margin = new System.Windows.Forms.Padding(0);
            this.btn6.Name = "btn6";
            this.btn6.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn6.NextLineTxt = "";
            this.btn6.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn6.Size = new System.Drawing.Size(120, 40);
            this.btn6.TabIndex = 5;
            this.btn6.TabStop = true;
            this.btn6.Tag = "";
            this.btn6.Text = "大众点评";
            this.btn6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn6.TopRightText = "f";
            // 
            // btn7
            // 
            this.btn7.BackColor = System.Drawing.Color.Transparent;
            this.btn7.BaseColor = System.Drawing.Color.Transparent;
            this.btn7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn7.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn7.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn7.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn7.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn7.DisableForeColor = System.Drawing.Color.Gray;
            this.btn7.DisableStyle = true;
            this.btn7.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn7.ImageWidth = 30;
            this.btn7.Location = new System.Drawing.Point(301, 75);
            this.btn7.Margin = new System.Windows.Forms.Padding(0);
            this.btn7.Name = "btn7";
            this.btn7.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn7.NextLineTxt = "";
            this.btn7.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn7.Size = new System.Drawing.Size(120, 40);
            this.btn7.TabIndex = 6;
            this.btn7.TabStop = true;
            this.btn7.Tag = "";
            this.btn7.Text = "美团支付";
            this.btn7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn7.TopRightText = "g";
            // 
            // btn8
            // 
            this.btn8.BackColor = System.Drawing.Color.Transparent;
            this.btn8.BaseColor = System.Drawing.Color.Transparent;
            this.btn8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn8.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn8.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn8.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn8.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn8.DisableForeColor = System.Drawing.Color.Gray;
            this.btn8.DisableStyle = true;
            this.btn8.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn8.ImageWidth = 30;
            this.btn8.Location = new System.Drawing.Point(439, 75);
            this.btn8.Margin = new System.Windows.Forms.Padding(0);
            this.btn8.Name = "btn8";
            this.btn8.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn8.NextLineTxt = "";
            this.btn8.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn8.Size = new System.Drawing.Size(120, 40);
            this.btn8.TabIndex = 7;
            this.btn8.TabStop = true;
            this.btn8.Tag = "";
            this.btn8.Text = "定金付款";
            this.btn8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn8.TopRightText = "h";
            // 
            // btn1
            // 
            this.btn1.BackColor = System.Drawing.Color.Transparent;
            this.btn1.BaseColor = System.Drawing.Color.Transparent;
            this.btn1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn1.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn1.BottomRightTxtColor = System.Drawing.Color.Red;
            this.btn1.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn1.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btn1.DisableBorderColor = System.Drawing.Color.Gray;
            this.btn1.DisableForeColor = System.Drawing.Color.Gray;
            this.btn1.DisableStyle = true;
            this.btn1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn1.ImageWidth = 100;
            this.btn1.Location = new System.Drawing.Point(25, 15);
            this.btn1.Margin = new System.Windows.Forms.Padding(0);
            this.btn1.Name = "btn1";
            this.btn1.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn1.NextLineTxt = "";
            this.btn1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btn1.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn1.Size = new System.Drawing.Size(120, 40);
            this.btn1.TabIndex = 0;
            this.btn1.TabStop = true;
            this.btn1.Tag = "";
            this.btn1.Text = "会员积分";
            this.btn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn1.TopRightText = "a";
            // 
            // panelExt1
            // 
            this.panelExt1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.panelExt1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelExt1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelExt1.Controls.Add(this.pictureBoxEx4);
            this.panelExt1.Controls.Add(this.lblHead);
            this.panelExt1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExt1.Location = new System.Drawing.Point(3, 3);
            this.panelExt1.Name = "panelExt1";
            this.panelExt1.Size = new System.Drawing.Size(578, 44);
            this.panelExt1.TabIndex = 3;
            // 
            // pictureBoxEx4
            // 
            this.pictureBoxEx4.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_sixunpaylogo;
            this.pictureBoxEx4.Location = new System.Drawing.Point(3, 12);
            this.pictureBoxEx4.Name = "pictureBoxEx4";
            this.pictureBoxEx4.Size = new System.Drawing.Size(85, 20);
            this.pictureBoxEx4.TabIndex = 1;
            this.pictureBoxEx4.TabStop = false;
            // 
            // FrmPayWayMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.tbPayWay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmPayWayMore";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPayWayMore_FormClosing);
            this.Load += new System.EventHandler(this.FrmPayWayMore_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayWayMore_KeyDown);
            this.tbPayWay.ResumeLayout(false);
            this.pFooter.ResumeLayout(false);
            this.pFooter.PerformLayout();
            this.plPayWay.ResumeLayout(false);
            this.panelExt1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tbPayWay;
        private System.Windows.Forms.Label lblHead;
        private System.Windows.Forms.Panel pFooter;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.Panel plPayWay;
        private SmartLabel btn2;
        private SmartLabel btn3;
        private SmartLabel btn4;
        private SmartLabel btn5;
        private SmartLabel btn6;
        private SmartLabel btn7;
        private SmartLabel btn8;
        private SmartLabel btn1;
        private SmartLabel btn10;
        private SmartLabel btn11;
        private SmartLabel btn12;
        private SmartLabel btn13;
        private SmartLabel btn14;
        private SmartLabel btn15;
        private SmartLabel btn16;
        private SmartLabel btn9;
        private SmartLabel btn17;
        private SmartLabel btn18;
        private SmartLabel btnPageUp;
        private SmartLabel btnPageDown;
        private SmartButton_OK btnOK;
        private SmartButton_Cancel btnCancel;
        private PanelExt panelExt1;
        private PictureBoxEx pictureBoxEx4;
    }
}
