/*
 * Shows a given list of items in a read-only grid and lets the cashier pick one, by the OK button
 * or by Enter in the grid. The caller passes the list in, shows the form and then reads ItemNo,
 * which holds the chosen item's item_no or stays empty if nothing was picked or the dialog was
 * cancelled. The grid is bound straight to that same list, so a grid row index is used as an index
 * into the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public class FrmZJMSel : FrmBase
    {
        /// <summary>
        /// Stays empty until OK or Enter confirms a row; Cancel sets it back to empty.
        /// </summary>
        private String _itemno = string.Empty;
        /// <summary>
        /// Serves both as the grid's data source and as the lookup in btnok1_Click, which relies on
        /// grid row i being list item i.
        /// </summary>
        private List<t_bd_item_info> _itemlist;
        public string ItemNo
        {
            get { return _itemno; }
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.DataGridView dGVZJM;
        private SmartButton_Cancel btnCancel;
        private SmartButton_OK btnok1;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;

        /// <summary>
        /// initData must run after InitializeComponent, because dGVZJM does not exist before that.
        /// </summary>
        public FrmZJMSel(List<t_bd_item_info> itemlist)
        {
            InitializeComponent();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            _itemlist = itemlist;
            initData();
        }

        /// <summary>
        /// Binding makes one column per public property of t_bd_item_info; all are hidden, then
        /// three are shown again by name. These names must match the model's properties, or the
        /// column lookup finds no column.
        /// </summary>
        private void initData()
        {
            dGVZJM.DataSource = _itemlist;

            dGVZJM.Columns["item_name"].ReadOnly = true;
            dGVZJM.ReadOnly = true;

            for (int i = 0; i < dGVZJM.ColumnCount; i++)
            {
                dGVZJM.Columns[i].Visible = false;
            }
            dGVZJM.Columns["item_no"].Visible = true;
            dGVZJM.Columns["item_name"].Visible = true;
            dGVZJM.Columns["sale_price"].Visible = true;

            dGVZJM.Columns["item_no"].HeaderCell.Value = "商品编码";
            dGVZJM.Columns["item_name"].HeaderCell.Value = "商品名称";
            dGVZJM.Columns["sale_price"].HeaderCell.Value = "售价";
            dGVZJM.Columns["item_name"].Width = 190;
            dGVZJM.Columns["sale_price"].Width = 80;

            // With WrapMode set below, a long item_name wraps inside its 190-pixel column and the
            // row grows to fit it.
            dGVZJM.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;

            dGVZJM.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

        /// <summary>
        /// Draws a 1-based row number in the row header after each row paints; for example,
        /// RowIndex 0 draws "1" 20 pixels right and 5 pixels down from the row's corner.
        /// </summary>
        private void dGVZJM_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            using (SolidBrush b = new SolidBrush(dGVZJM.RowHeadersDefaultCellStyle.ForeColor))
            {
                string rowIndex = e.RowIndex.ToString();
                int row = 0;
                row = Convert.ToInt32(rowIndex) + 1;
                string strnum = row.ToString();
                e.Graphics.DrawString(strnum, e.InheritedRowStyle.Font, b,
                    e.RowBounds.Location.X + 20,//设置显示行号的位置    
                    e.RowBounds.Location.Y + 5);
            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            _itemno = string.Empty;
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnok1_Click(object sender, EventArgs e)
        {
            // The range check leaves ItemNo unchanged when the current row has no matching list
            // entry; the form closes either way.
            if (dGVZJM.CurrentRow.Index >= 0 && dGVZJM.CurrentRow.Index < _itemlist.Count)
            {
                _itemno = _itemlist[dGVZJM.CurrentRow.Index].item_no.ToString();
            }
            this.Close();
        }

        private void dGVZJM_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter confirms the current row just as the OK button does.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = false;
                btnok1_Click(null, null);
            }
        }

        private void FrmZJMSel_Load(object sender, EventArgs e)
        {

        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmZJMSel));
            this.dGVZJM = new System.Windows.Forms.DataGridView();
            this.btnCancel = new eShop5POS.SmartButton_Cancel();
            this.btnok1 = new eShop5POS.SmartButton_OK();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dGVZJM)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dGVZJM
            // 
            this.dGVZJM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVZJM.Location = new System.Drawing.Point(8, 61);
            this.dGVZJM.MultiSelect = false;
            this.dGVZJM.Name = "dGVZJM";
            this.dGVZJM.RowTemplate.Height = 40;
            this.dGVZJM.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dGVZJM.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGVZJM.Size = new System.Drawing.Size(433, 211);
            this.dGVZJM.TabIndex = 2;
            this.dGVZJM.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dGVZJM_RowPostPaint);
            this.dGVZJM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVZJM_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(331, 285);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 44);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnok1
            // 
            this.btnok1.BackColor = System.Drawing.Color.Transparent;
            this.btnok1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnok1.ForeColor = System.Drawing.Color.White;
            this.btnok1.Location = new System.Drawing.Point(199, 285);
            this.btnok1.Margin = new System.Windows.Forms.Padding(0);
            this.btnok1.Name = "btnok1";
            this.btnok1.Size = new System.Drawing.Size(110, 44);
            this.btnok1.TabIndex = 3;
            this.btnok1.TabStop = true;
            this.btnok1.Click += new System.EventHandler(this.btnok1_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.dGVZJM);
            this.panel1.Controls.Add(this.btnok1);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 344);
            this.panel1.TabIndex = 9;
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
            this.labelTitle1.Size = new System.Drawing.Size(452, 50);
            this.labelTitle1.TabIndex = 9;
            this.labelTitle1.Text = "\u200C请选择所需销售的商品";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmZJMSel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(467, 358);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmZJMSel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmZJMSel";
            this.Load += new System.EventHandler(this.FrmZJMSel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGVZJM)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
