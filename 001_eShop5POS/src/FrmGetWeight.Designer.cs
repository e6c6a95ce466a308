namespace eShop5POS
{
    partial class FrmGetWeight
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
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnQP = new System.Windows.Forms.Button();
            this.btnQPP = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbItemName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbNet = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbTare = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbPrice = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbAmt = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.plmt = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.plPz = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.plWd = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.plLw = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbFD = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbMessage = new System.Windows.Forms.Label();
            this.btnQL = new System.Windows.Forms.Button();
            this.timerIsmart = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.plmt.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(278, 281);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(63, 40);
            this.btnOk.TabIndex = 5;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "确 定[F5]";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(204, 281);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 40);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取 消[F4]";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnQP
            // 
            this.btnQP.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnQP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnQP.ForeColor = System.Drawing.Color.Black;
            this.btnQP.Location = new System.Drawing.Point(139, 281);
            this.btnQP.Name = "btnQP";
            this.btnQP.Size = new System.Drawing.Size(59, 40);
            this.btnQP.TabIndex = 3;
            this.btnQP.TabStop = false;
            this.btnQP.Text = "去皮[F3]";
            this.btnQP.UseVisualStyleBackColor = false;
            this.btnQP.Visible = false;
            this.btnQP.Click += new System.EventHandler(this.btnQP_Click);
            // 
            // btnQPP
            // 
            this.btnQPP.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnQPP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnQPP.ForeColor = System.Drawing.Color.Black;
            this.btnQPP.Location = new System.Drawing.Point(74, 281);
            this.btnQPP.Name = "btnQPP";
            this.btnQPP.Size = new System.Drawing.Size(59, 40);
            this.btnQPP.TabIndex = 2;
            this.btnQPP.TabStop = false;
            this.btnQPP.Text = "清皮[F2]";
            this.btnQPP.UseVisualStyleBackColor = false;
            this.btnQPP.Visible = false;
            this.btnQPP.Click += new System.EventHandler(this.btnQPP_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(14, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "商品名称：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbItemName
            // 
            this.lbItemName.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbItemName.Location = new System.Drawing.Point(137, 57);
            this.lbItemName.Name = "lbItemName";
            this.lbItemName.Size = new System.Drawing.Size(198, 23);
            this.lbItemName.TabIndex = 5;
            this.lbItemName.Text = "test";
            this.lbItemName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(15, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(129, 23);
            this.label3.TabIndex = 6;
            this.label3.Text = "净重(Kg)：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbNet
            // 
            this.lbNet.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbNet.ForeColor = System.Drawing.Color.Blue;
            this.lbNet.Location = new System.Drawing.Point(171, 122);
            this.lbNet.Name = "lbNet";
            this.lbNet.Size = new System.Drawing.Size(150, 23);
            this.lbNet.TabIndex = 7;
            this.lbNet.Text = "0.000";
            this.lbNet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(15, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(129, 23);
            this.label5.TabIndex = 8;
            this.label5.Text = "皮重(Kg)：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Visible = false;
            // 
            // lbTare
            // 
            this.lbTare.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTare.Location = new System.Drawing.Point(171, 89);
            this.lbTare.Name = "lbTare";
            this.lbTare.Size = new System.Drawing.Size(150, 23);
            this.lbTare.TabIndex = 9;
            this.lbTare.Text = "0.000";
            this.lbTare.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbTare.Visible = false;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(3, 155);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(141, 23);
            this.label7.TabIndex = 10;
            this.label7.Text = "单价(元/Kg)：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbPrice
            // 
            this.lbPrice.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPrice.Location = new System.Drawing.Point(171, 155);
            this.lbPrice.Name = "lbPrice";
            this.lbPrice.Size = new System.Drawing.Size(150, 23);
            this.lbPrice.TabIndex = 11;
            this.lbPrice.Text = "0.000";
            this.lbPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(15, 196);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(129, 23);
            this.label9.TabIndex = 12;
            this.label9.Text = "总价(元)：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbAmt
            // 
            this.lbAmt.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAmt.ForeColor = System.Drawing.Color.Blue;
            this.lbAmt.Location = new System.Drawing.Point(171, 196);
            this.lbAmt.Name = "lbAmt";
            this.lbAmt.Size = new System.Drawing.Size(150, 23);
            this.lbAmt.TabIndex = 13;
            this.lbAmt.Text = "0.000";
            this.lbAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(8, 189);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(392, 2);
            this.label11.TabIndex = 14;
            // 
            // plmt
            // 
            this.plmt.BackColor = System.Drawing.Color.Transparent;
            this.plmt.Controls.Add(this.label15);
            this.plmt.Controls.Add(this.plPz);
            this.plmt.Controls.Add(this.label18);
            this.plmt.Controls.Add(this.plWd);
            this.plmt.Controls.Add(this.label14);
            this.plmt.Controls.Add(this.plLw);
            this.plmt.Location = new System.Drawing.Point(123, 235);
            this.plmt.Margin = new System.Windows.Forms.Padding(0);
            this.plmt.Name = "plmt";
            this.plmt.Size = new System.Drawing.Size(214, 29);
            this.plmt.TabIndex = 50;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.Location = new System.Drawing.Point(174, 2);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(37, 26);
            this.label15.TabIndex = 53;
            this.label15.Text = "皮重";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label15.Visible = false;
            // 
            // plPz
            // 
            this.plPz.Location = new System.Drawing.Point(147, 2);
            this.plPz.Name = "plPz";
            this.plPz.Size = new System.Drawing.Size(25, 25);
            this.plPz.TabIndex = 52;
            this.plPz.Visible = false;
            this.plPz.Paint += new System.Windows.Forms.PaintEventHandler(this.plPz_Paint);
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.Location = new System.Drawing.Point(26, 1);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(37, 26);
            this.label18.TabIndex = 48;
            this.label18.Text = "稳定";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // plWd
            // 
            this.plWd.Location = new System.Drawing.Point(1, 1);
            this.plWd.Name = "plWd";
            this.plWd.Size = new System.Drawing.Size(25, 25);
            this.plWd.TabIndex = 50;
            this.plWd.Paint += new System.Windows.Forms.PaintEventHandler(this.plWd_Paint);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.Location = new System.Drawing.Point(99, 1);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 26);
            this.label14.TabIndex = 52;
            this.label14.Text = "零位";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label14.Visible = false;
            // 
            // plLw
            // 
            this.plLw.Location = new System.Drawing.Point(73, 1);
            this.plLw.Name = "plLw";
            this.plLw.Size = new System.Drawing.Size(25, 25);
            this.plLw.TabIndex = 51;
            this.plLw.Visible = false;
            this.plLw.Paint += new System.Windows.Forms.PaintEventHandler(this.plLw_Paint);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 18);
            this.label2.TabIndex = 51;
            this.label2.Text = "分度：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(2, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 18);
            this.label4.TabIndex = 52;
            this.label4.Text = "量程：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbFD
            // 
            this.lbFD.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbFD.ForeColor = System.Drawing.Color.Blue;
            this.lbFD.Location = new System.Drawing.Point(45, 6);
            this.lbFD.Name = "lbFD";
            this.lbFD.Size = new System.Drawing.Size(25, 16);
            this.lbFD.TabIndex = 53;
            this.lbFD.Text = "5g";
            this.lbFD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Blue;
            this.label6.Location = new System.Drawing.Point(43, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 16);
            this.label6.TabIndex = 54;
            this.label6.Text = "15kg";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.lbFD);
            this.panel1.Location = new System.Drawing.Point(18, 228);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(78, 44);
            this.panel1.TabIndex = 55;
            this.panel1.Visible = false;
            // 
            // lbMessage
            // 
            this.lbMessage.BackColor = System.Drawing.Color.Transparent;
            this.lbMessage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMessage.ForeColor = System.Drawing.Color.DarkRed;
            this.lbMessage.Location = new System.Drawing.Point(23, 337);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(316, 17);
            this.lbMessage.TabIndex = 56;
            this.lbMessage.Text = "提示：请确定重量!";
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnQL
            // 
            this.btnQL.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnQL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnQL.ForeColor = System.Drawing.Color.Black;
            this.btnQL.Location = new System.Drawing.Point(9, 281);
            this.btnQL.Name = "btnQL";
            this.btnQL.Size = new System.Drawing.Size(59, 40);
            this.btnQL.TabIndex = 1;
            this.btnQL.TabStop = false;
            this.btnQL.Text = "清零[F1]";
            this.btnQL.UseVisualStyleBackColor = false;
            this.btnQL.Click += new System.EventHandler(this.btnQL_Click);
            // 
            // timerIsmart
            // 
            this.timerIsmart.Interval = 150;
            this.timerIsmart.Tick += new System.EventHandler(this.timer_ismart_Tick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelTitle1);
            this.panel2.Controls.Add(this.btnQL);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.lbMessage);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.plmt);
            this.panel2.Controls.Add(this.btnQP);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.btnQPP);
            this.panel2.Controls.Add(this.lbAmt);
            this.panel2.Controls.Add(this.lbItemName);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.lbPrice);
            this.panel2.Controls.Add(this.lbNet);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.lbTare);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(345, 363);
            this.panel2.TabIndex = 58;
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
            this.labelTitle1.Size = new System.Drawing.Size(345, 50);
            this.labelTitle1.TabIndex = 58;
            this.labelTitle1.Text = "提示：请确定重量!";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmGetWeight
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 379);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.Name = "FrmGetWeight";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FixedDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGetWeight_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmGetWeight_FormClosed);
            this.Load += new System.EventHandler(this.FrmGetWeight_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGetWeight_KeyDown);
            this.plmt.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnQP;
        private System.Windows.Forms.Button btnQPP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbItemName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbNet;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbTare;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbPrice;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbAmt;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel plmt;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel plPz;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel plLw;
        private System.Windows.Forms.Panel plWd;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbFD;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.Button btnQL;
        private System.Windows.Forms.Timer timerIsmart;
        private System.Windows.Forms.Panel panel2;
        private LabelTitle labelTitle1;
    }
}
