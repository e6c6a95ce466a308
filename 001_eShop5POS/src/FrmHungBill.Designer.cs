using System;
namespace eShop5POS
{
    partial class FrmHungBill
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView gvSaleFlow;
        private System.Windows.Forms.BindingSource bindingSaleFlow;
        private System.Windows.Forms.DataGridView gvBillList;
        private System.Windows.Forms.BindingSource bindingBills;
        private ButtonEx btnDel;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
        private System.Windows.Forms.DataGridView gvSum;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHungBill));
            this.gvSaleFlow = new System.Windows.Forms.DataGridView();
            this.bindingSaleFlow = new System.Windows.Forms.BindingSource(this.components);
            this.gvBillList = new System.Windows.Forms.DataGridView();
            this.bindingBills = new System.Windows.Forms.BindingSource(this.components);
            this.btnDel = new ButtonEx(components);
            this.btnOK = new ButtonEx(components);
            this.btnCancel = new ButtonEx(components);
            this.gvSum = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(components);
            ((System.ComponentModel.ISupportInitialize)(this.gvSaleFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSaleFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBillList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingBills)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSum)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvSaleFlow
            // 
            this.gvSaleFlow.AllowUserToResizeColumns = false;
            this.gvSaleFlow.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gvSaleFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvSaleFlow.Location = new System.Drawing.Point(212, 52);
            this.gvSaleFlow.Name = "gvSaleFlow";
            this.gvSaleFlow.ReadOnly = true;
            this.gvSaleFlow.RowTemplate.Height = 23;
            this.gvSaleFlow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gvSaleFlow.Size = new System.Drawing.Size(530, 272);
            this.gvSaleFlow.TabIndex = 1;
            // 
            // gvBillList
            // 
            this.gvBillList.AllowUserToAddRows = false;
            this.gvBillList.AllowUserToDeleteRows = false;
            this.gvBillList.AllowUserToOrderColumns = true;
            this.gvBillList.AllowUserToResizeColumns = false;
            this.gvBillList.AllowUserToResizeRows = false;
            this.gvBillList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gvBillList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvBillList.Location = new System.Drawing.Point(1, 52);
            this.gvBillList.MultiSelect = false;
            this.gvBillList.Name = "gvBillList";
            this.gvBillList.ReadOnly = true;
            this.gvBillList.RowTemplate.Height = 23;
            this.gvBillList.Size = new System.Drawing.Size(205, 306);
            this.gvBillList.StandardTab = true;
            this.gvBillList.TabIndex = 0;
            this.gvBillList.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gvBillList_DataBindingComplete);
            this.gvBillList.SelectionChanged += new System.EventHandler(this.gvBillList_SelectionChanged);
            this.gvBillList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvBillList_KeyDown);
            // 
            // btnDel
            // 
            this.btnDel.ForeColor = System.Drawing.Color.Transparent;
            this.btnDel.Location = new System.Drawing.Point(448, 364);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 40);
            this.btnDel.TabIndex = 2;
            this.btnDel.Text = "删除(&F2)";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(551, 364);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 40);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定(F3)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(656, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 40);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gvSum
            // 
            this.gvSum.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gvSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvSum.Location = new System.Drawing.Point(212, 330);
            this.gvSum.Name = "gvSum";
            this.gvSum.ReadOnly = true;
            this.gvSum.RowTemplate.Height = 23;
            this.gvSum.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gvSum.Size = new System.Drawing.Size(530, 28);
            this.gvSum.TabIndex = 14;
            this.gvSum.SelectionChanged += new System.EventHandler(this.gvSum_SelectionChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.gvSum);
            this.panel1.Controls.Add(this.gvSaleFlow);
            this.panel1.Controls.Add(this.gvBillList);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnDel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(746, 412);
            this.panel1.TabIndex = 15;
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
            this.labelTitle1.Size = new System.Drawing.Size(746, 50);
            this.labelTitle1.TabIndex = 15;
            this.labelTitle1.Text = "挂单";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmHungBill
            // 
            this.AcceptButton = btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(238,238,238);
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(763, 428);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmHungBill";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmHungBill_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvSaleFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSaleFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBillList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingBills)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSum)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
