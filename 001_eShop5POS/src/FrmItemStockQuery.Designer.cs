using System;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS.MODEL;
namespace eShop5POS
{
    partial class FrmItemStockQuery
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eShop5POS.FrmItemQuery));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlFill = new eShop5POS.PanelEx(this.components);
            this.dgItem = new eShop5POS.MyDataGridView();
            this.pnlTop = new eShop5POS.PanelEx(this.components);
            this.btnKeyPad = new eShop5POS.ButtonEx(this.components);
            this.labUpdatePrice = new System.Windows.Forms.Label();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.cbNolike = new System.Windows.Forms.CheckBox();
            this.txtSearchKey = new eShop5POS.TextBoxEx(this.components);
            this.btnSerch = new eShop5POS.ButtonEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.ckBoxItemName = new System.Windows.Forms.CheckBox();
            this.panelEx1 = new eShop5POS.PanelEx(this.components);
            this.btnOK = new eShop5POS.ButtonEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.panel1.SuspendLayout();
            this.pnlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlFill);
            this.panel1.Controls.Add(this.pnlTop);
            this.panel1.Controls.Add(this.panelEx1);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(747, 457);
            this.panel1.TabIndex = 24;
            // 
            // pnlFill
            // 
            this.pnlFill.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.pnlFill.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlFill.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlFill.Controls.Add(this.dgItem);
            this.pnlFill.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.IsFastTot = false;
            this.pnlFill.Location = new System.Drawing.Point(0, 112);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.RoundeStyle = eShop5POS.RoundStyle.None;
            this.pnlFill.Size = new System.Drawing.Size(747, 288);
            this.pnlFill.TabIndex = 23;
            // 
            // dgItem
            // 
            this.dgItem.AllowUserToAddRows = false;
            this.dgItem.AllowUserToDeleteRows = false;
            this.dgItem.AllowUserToResizeRows = false;
            this.dgItem.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgItem.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.dgItem.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dgItem.Location = new System.Drawing.Point(0, 0);
            this.dgItem.MultiSelect = false;
            this.dgItem.Name = "dgItem";
            this.dgItem.ReadOnly = true;
            this.dgItem.RowHeadersVisible = false;
            this.dgItem.RowTemplate.Height = 23;
            this.dgItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgItem.ShowCellErrors = false;
            this.dgItem.Size = new System.Drawing.Size(747, 288);
            this.dgItem.TabIndex = 5;
            this.dgItem.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgItem_CellMouseDoubleClick);
            this.dgItem.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgItem_DataError);
            this.dgItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgItem_KeyDown);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.pnlTop.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.pnlTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Controls.Add(this.btnKeyPad);
            this.pnlTop.Controls.Add(this.labUpdatePrice);
            this.pnlTop.Controls.Add(this.labelTitle1);
            this.pnlTop.Controls.Add(this.cbNolike);
            this.pnlTop.Controls.Add(this.txtSearchKey);
            this.pnlTop.Controls.Add(this.btnSerch);
            this.pnlTop.Controls.Add(this.label2);
            this.pnlTop.Controls.Add(this.ckBoxItemName);
            this.pnlTop.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.IsFastTot = false;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RoundeStyle = eShop5POS.RoundStyle.None;
            this.pnlTop.Size = new System.Drawing.Size(747, 112);
            this.pnlTop.TabIndex = 22;
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.Location = new System.Drawing.Point(654, 57);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.Size = new System.Drawing.Size(89, 44);
            this.btnKeyPad.TabIndex = 9;
            this.btnKeyPad.Text = "键盘(F10)";
            this.btnKeyPad.UseVisualStyleBackColor = true;
            this.btnKeyPad.Click += new System.EventHandler(this.btnKeyPad_Click);
            // 
            // labUpdatePrice
            // 
            this.labUpdatePrice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labUpdatePrice.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labUpdatePrice.Location = new System.Drawing.Point(596, 16);
            this.labUpdatePrice.Name = "labUpdatePrice";
            this.labUpdatePrice.Size = new System.Drawing.Size(138, 19);
            this.labUpdatePrice.TabIndex = 6;
            this.labUpdatePrice.Text = "即时更新价格(F9)";
            this.labUpdatePrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labUpdatePrice.Click += new System.EventHandler(this.labUpdatePrice_Click);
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
            this.labelTitle1.Size = new System.Drawing.Size(747, 50);
            this.labelTitle1.TabIndex = 8;
            this.labelTitle1.Text = "商品查询";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbNolike
            // 
            this.cbNolike.AutoSize = true;
            this.cbNolike.Location = new System.Drawing.Point(462, 72);
            this.cbNolike.Name = "cbNolike";
            this.cbNolike.Size = new System.Drawing.Size(96, 16);
            this.cbNolike.TabIndex = 7;
            this.cbNolike.Text = "精确查询(F2)";
            this.cbNolike.UseVisualStyleBackColor = true;
            this.cbNolike.CheckedChanged += new System.EventHandler(this.cbNolike_CheckedChanged);
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSearchKey.Location = new System.Drawing.Point(76, 70);
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(278, 21);
            this.txtSearchKey.TabIndex = 3;
            this.txtSearchKey.Text = "可输入货号、助记码、自编码、商品名、类别编码、品牌编码关键字进行查询";
            this.txtSearchKey.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtSearchKey.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSearchKey_MouseClick);
            this.txtSearchKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchKey_KeyDown);
            this.txtSearchKey.Leave += new System.EventHandler(this.txtSearchKey_Leave);
            // 
            // btnSerch
            // 
            this.btnSerch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSerch.Location = new System.Drawing.Point(561, 57);
            this.btnSerch.Name = "btnSerch";
            this.btnSerch.Size = new System.Drawing.Size(89, 44);
            this.btnSerch.TabIndex = 4;
            this.btnSerch.Text = "查询(F5)";
            this.btnSerch.UseVisualStyleBackColor = true;
            this.btnSerch.Click += new System.EventHandler(this.btnSerch_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(4, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "关键字(F1)：";
            // 
            // ckBoxItemName
            // 
            this.ckBoxItemName.AutoSize = true;
            this.ckBoxItemName.Checked = true;
            this.ckBoxItemName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckBoxItemName.Location = new System.Drawing.Point(360, 72);
            this.ckBoxItemName.Name = "ckBoxItemName";
            this.ckBoxItemName.Size = new System.Drawing.Size(96, 16);
            this.ckBoxItemName.TabIndex = 5;
            this.ckBoxItemName.Text = "只查名称(F3)";
            this.ckBoxItemName.UseVisualStyleBackColor = true;
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panelEx1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnOK);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.btnCancel);
            this.panelEx1.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.IsFastTot = false;
            this.panelEx1.Location = new System.Drawing.Point(0, 400);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.RoundeStyle = eShop5POS.RoundStyle.None;
            this.panelEx1.Size = new System.Drawing.Size(747, 57);
            this.panelEx1.TabIndex = 20;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(550, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 44);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "确认(F6)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(16, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(449, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "按F5键或Enter键选择当前行商品返回，本功能模糊匹配商品查询时，仅展示前100条";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(646, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 44);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmItemStockQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(765, 474);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.KeyPreview = true;
            this.Name = "FrmItemQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmItemQuery";
            this.Activated += new System.EventHandler(this.FrmItemStockQuery_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmItemStockQuery_FormClosing);
            this.Load += new System.EventHandler(this.FrmItemStockQuery_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmItemStockQuery_KeyDown);
            this.panel1.ResumeLayout(false);
            this.pnlFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private MyDataGridView dgItem;
        private ButtonEx btnCancel;
        private eShop5POS.PanelEx panelEx1;
        private eShop5POS.PanelEx pnlTop;
        private eShop5POS.ButtonEx btnSerch;
        private eShop5POS.TextBoxEx txtSearchKey;
        private System.Windows.Forms.Label label2;
        private eShop5POS.PanelEx pnlFill;
        private ButtonEx btnOK;
        private System.Windows.Forms.CheckBox ckBoxItemName;
        private System.Windows.Forms.Label labUpdatePrice;
        private System.Windows.Forms.CheckBox cbNolike;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private ButtonEx btnKeyPad;
    }
}
