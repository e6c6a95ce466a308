/*
 * Shows the rows of a caller-supplied DataTable in a read-only grid, lets the user narrow them by
 * a substring of server_no, and copies the chosen row into a t_rm_vip_storedinfo that the caller
 * reads through StoredInfo. The table comes in through the DataTable constructor and is first
 * bound in Load. qBindData filters it and binds it again. Picking a row by F2, the OK button or a
 * double-click sets DialogResult to OK, which ends the dialog when it was opened with ShowDialog.
 * Because KeyPreview is on, the form's KeyDown handler sees keys before the grid does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public class FrmJiCiPlanList : FrmBase
    {
        /// <summary>
        /// Caller's table. qBindData sets a filter on its DefaultView in place, and Load and
        /// qBindData copy that view into a new table of eleven columns before binding it.
        /// </summary>
        private DataTable dtSource;
        /// <summary>
        /// Stays null until selectJiCIPlan copies a row, so StoredInfo is null after a cancel.
        /// </summary>
        private eShop5POS.MODEL.t_rm_vip_storedinfo _storedinfo;
        private FrmMask _frmMask;

        private IContainer components;
        private MyDataGridView gvJiCiList;
        private ButtonEx btnQuit;
        private ButtonEx btnOK;
        private Label label1;
        private TextBoxEx tbQText;
        private ButtonEx btnq;
        private DataGridViewTextBoxColumn server_no;
        private DataGridViewTextBoxColumn branch_no;
        private DataGridViewTextBoxColumn stored_flag;
        private DataGridViewTextBoxColumn server_name;
        private DataGridViewTextBoxColumn server_id;
        private DataGridViewTextBoxColumn code_name;
        private DataGridViewTextBoxColumn stored_flag_zh;
        private DataGridViewTextBoxColumn consum_amt;
        private DataGridViewTextBoxColumn consum_count;
        private DataGridViewTextBoxColumn valid_days;
        private DataGridViewTextBoxColumn branch_name;
        private Panel panel1;
        private LabelTitle labelTitle1;

        public eShop5POS.MODEL.t_rm_vip_storedinfo StoredInfo
        {
            get { return _storedinfo; }
        }

        public FrmJiCiPlanList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// dt must have every column named in Load and qBindData, or ToTable throws when the form
        /// loads.
        /// </summary>
        public FrmJiCiPlanList(DataTable dt)
        {
            InitializeComponent();
            dtSource = dt;
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FrmJiCiPlanList_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the filter too, so pressing Enter in the search box applies the typed
            // keyword.
            if (e.KeyCode == Keys.F1 || e.KeyCode == Keys.Return)
            {
                qBindData();
            }
            else if (e.KeyCode == Keys.F2)
            {
                selectJiCIPlan();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.F3)
            {
                tbQText.Focus();
            }
        }

        private void FrmJiCiPlanList_Load(object sender, EventArgs e)
        {
            string[] columnNames = new string[11] { "server_no", "server_name", "server_id", "code_name", "stored_flag_zh", "consum_amt", "consum_count", "valid_days", "branch_no", "branch_name", "stored_flag" };
            // ToTable(false, ...) copies only the rows the view currently shows, keeping
            // duplicates. The designer's grid columns pick these up by DataPropertyName, so their
            // on-screen order follows the designer's column list and not this array.
            gvJiCiList.DataSource = dtSource.DefaultView.ToTable(false, columnNames);

            gvJiCiList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gvJiCiList.ReadOnly = true;
            foreach (DataGridViewColumn c in gvJiCiList.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Checked only here. qBindData does not update it after filtering.
            btnOK.Enabled = (gvJiCiList.Rows.Count > 0) ? true : false;
        }

        /// <summary>
        /// Reads cells by column name, including the hidden branch_no and stored_flag columns, and
        /// turns each into a string. branch_name is shown in the grid but is not copied.
        /// </summary>
        void selectJiCIPlan()
        {
            if (gvJiCiList.Rows.Count <= 0)
            {
                return;
            }
            if (gvJiCiList.CurrentRow.Index >= 0)
            {
                DataGridViewRow dr = gvJiCiList.Rows[gvJiCiList.CurrentRow.Index];
                if (dr != null)
                {
                    _storedinfo = new eShop5POS.MODEL.t_rm_vip_storedinfo();
                    _storedinfo.server_no = dr.Cells["server_no"].Value.ToString();
                    _storedinfo.server_name = dr.Cells["server_name"].Value.ToString();
                    _storedinfo.server_id = dr.Cells["server_id"].Value.ToString();
                    _storedinfo.code_name = dr.Cells["code_name"].Value.ToString();
                    _storedinfo.stored_flag_zh = dr.Cells["stored_flag_zh"].Value.ToString();
                    _storedinfo.stored_flag = dr.Cells["stored_flag"].Value.ToString();
                    _storedinfo.consum_amt = dr.Cells["consum_amt"].Value.ToString();
                    _storedinfo.consum_count = dr.Cells["consum_count"].Value.ToString();
                    _storedinfo.valid_days = dr.Cells["valid_days"].Value.ToString();
                    _storedinfo.branch_no = dr.Cells["branch_no"].Value.ToString();
                }
            }

            DialogResult = DialogResult.OK;
        }

        private void gvJiCiList_DoubleClick(object sender, EventArgs e)
        {
            selectJiCIPlan();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            selectJiCIPlan();
        }

        private void qBindData()
        {
            string queryText = tbQText.Text.Trim();
            // The filter is set on dtSource's own DefaultView, so it changes what any other reader
            // of that table's default view sees. Doubling single quotes keeps a typed apostrophe
            // inside the LIKE literal, and a typed [, ], * or % is put in brackets so it matches
            // itself; an empty box gives '%%', which matches every row with a non-null server_no.
            dtSource.DefaultView.RowFilter = " server_no like '%" + System.Text.RegularExpressions.Regex.Replace(queryText.Replace("'", "''"), @"[\[\]*%]", "[$0]") + "%'";

            string[] columnNames = new string[11] { "server_no", "server_name", "server_id", "code_name", "stored_flag_zh", "consum_amt", "consum_count", "valid_days", "branch_no", "branch_name", "stored_flag" };
            // Must use the same column list as Load so that the designer columns still find their
            // DataPropertyName.
            gvJiCiList.DataSource = dtSource.DefaultView.ToTable(false, columnNames);
        }

        private void btnq_Click(object sender, EventArgs e)
        {
            qBindData();
        }

        /// <summary>
        /// Only Escape is handled. Because of KeyPreview, the form's KeyDown has already called
        /// Close for the same key before this runs.
        /// </summary>
        private void gvJiCiList_KeyDown(object sender, KeyEventArgs e)
        {
            Keys k = e.KeyCode;
            switch (k)
            {
                case Keys.Escape:
                    break;
                default:
                    return;
            }
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Closes the mask form with this form when one has been assigned.
        /// </summary>
        private void FrmJiCiPlanList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                _frmMask.Close();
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

        /// <summary>
        /// Designer layout. branch_no and stored_flag are hidden columns but stay bound so that
        /// selectJiCIPlan can read them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.btnQuit = new ButtonEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnq = new ButtonEx(this.components);
            this.gvJiCiList = new MyDataGridView();
            this.server_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branch_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stored_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.server_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.server_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stored_flag_zh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.consum_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.consum_count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valid_days = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branch_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new ButtonEx(this.components);
            this.tbQText = new TextBoxEx(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvJiCiList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnQuit);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnq);
            this.panel1.Controls.Add(this.gvJiCiList);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.tbQText);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(588, 438);
            this.panel1.TabIndex = 5;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(588, 50);
            this.labelTitle1.TabIndex = 0;
            this.labelTitle1.Text = "计次项目";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnQuit
            // 
            this.btnQuit.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuit.Location = new System.Drawing.Point(493, 385);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(75, 44);
            this.btnQuit.TabIndex = 5;
            this.btnQuit.Text = "退出(Esc)";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "关键字(F3)：";
            // 
            // btnq
            // 
            this.btnq.ForeColor = System.Drawing.Color.Transparent;
            this.btnq.Location = new System.Drawing.Point(493, 60);
            this.btnq.Name = "btnq";
            this.btnq.Size = new System.Drawing.Size(75, 44);
            this.btnq.TabIndex = 3;
            this.btnq.Text = "查询(F1)";
            this.btnq.UseVisualStyleBackColor = true;
            this.btnq.Click += new System.EventHandler(this.btnq_Click);
            // 
            // gvJiCiList
            // 
            this.gvJiCiList.AllowUserToAddRows = false;
            this.gvJiCiList.BackgroundColor = System.Drawing.Color.White;
            this.gvJiCiList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvJiCiList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.server_no,
            this.branch_no,
            this.stored_flag,
            this.server_name,
            this.server_id,
            this.code_name,
            this.stored_flag_zh,
            this.consum_amt,
            this.consum_count,
            this.valid_days,
            this.branch_name});
            this.gvJiCiList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gvJiCiList.Location = new System.Drawing.Point(0, 112);
            this.gvJiCiList.MultiSelect = false;
            this.gvJiCiList.Name = "gvJiCiList";
            this.gvJiCiList.ReadOnly = true;
            this.gvJiCiList.RowTemplate.Height = 23;
            this.gvJiCiList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvJiCiList.Size = new System.Drawing.Size(588, 264);
            this.gvJiCiList.TabIndex = 0;
            this.gvJiCiList.DoubleClick += new System.EventHandler(this.gvJiCiList_DoubleClick);
            this.gvJiCiList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvJiCiList_KeyDown);
            // 
            // server_no
            // 
            this.server_no.DataPropertyName = "server_no";
            this.server_no.HeaderText = "项目编号";
            this.server_no.MinimumWidth = 100;
            this.server_no.Name = "server_no";
            this.server_no.ReadOnly = true;
            // 
            // branch_no
            // 
            this.branch_no.DataPropertyName = "branch_no";
            this.branch_no.HeaderText = "branch_no";
            this.branch_no.Name = "branch_no";
            this.branch_no.ReadOnly = true;
            this.branch_no.Visible = false;
            // 
            // stored_flag
            // 
            this.stored_flag.DataPropertyName = "stored_flag";
            this.stored_flag.HeaderText = "stored_flag";
            this.stored_flag.Name = "stored_flag";
            this.stored_flag.ReadOnly = true;
            this.stored_flag.Visible = false;
            // 
            // server_name
            // 
            this.server_name.DataPropertyName = "server_name";
            this.server_name.HeaderText = "项目名称";
            this.server_name.MinimumWidth = 100;
            this.server_name.Name = "server_name";
            this.server_name.ReadOnly = true;
            // 
            // server_id
            // 
            this.server_id.DataPropertyName = "server_id";
            this.server_id.HeaderText = "项目类型编码";
            this.server_id.MinimumWidth = 100;
            this.server_id.Name = "server_id";
            this.server_id.ReadOnly = true;
            // 
            // code_name
            // 
            this.code_name.DataPropertyName = "code_name";
            this.code_name.HeaderText = "项目类型名称";
            this.code_name.MinimumWidth = 100;
            this.code_name.Name = "code_name";
            this.code_name.ReadOnly = true;
            // 
            // stored_flag_zh
            // 
            this.stored_flag_zh.DataPropertyName = "stored_flag_zh";
            this.stored_flag_zh.HeaderText = "计次类型名称";
            this.stored_flag_zh.MinimumWidth = 100;
            this.stored_flag_zh.Name = "stored_flag_zh";
            this.stored_flag_zh.ReadOnly = true;
            // 
            // consum_amt
            // 
            this.consum_amt.DataPropertyName = "consum_amt";
            this.consum_amt.HeaderText = "消费金额";
            this.consum_amt.MinimumWidth = 100;
            this.consum_amt.Name = "consum_amt";
            this.consum_amt.ReadOnly = true;
            // 
            // consum_count
            // 
            this.consum_count.DataPropertyName = "consum_count";
            this.consum_count.HeaderText = "消费次数";
            this.consum_count.MinimumWidth = 100;
            this.consum_count.Name = "consum_count";
            this.consum_count.ReadOnly = true;
            // 
            // valid_days
            // 
            this.valid_days.DataPropertyName = "valid_days";
            this.valid_days.HeaderText = "默认有效天数";
            this.valid_days.MinimumWidth = 100;
            this.valid_days.Name = "valid_days";
            this.valid_days.ReadOnly = true;
            // 
            // branch_name
            // 
            this.branch_name.DataPropertyName = "branch_name";
            this.branch_name.HeaderText = "门店名称";
            this.branch_name.MinimumWidth = 100;
            this.branch_name.Name = "branch_name";
            this.branch_name.ReadOnly = true;
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(402, 385);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 44);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定(F2)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tbQText
            // 
            this.tbQText.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbQText.Location = new System.Drawing.Point(87, 68);
            this.tbQText.Name = "tbQText";
            this.tbQText.Size = new System.Drawing.Size(400, 26);
            this.tbQText.TabIndex = 2;
            this.tbQText.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // FrmJiCiPlanList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(605, 453);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmJiCiPlanList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmJiCiPlanList";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmJiCiPlanList_FormClosing);
            this.Load += new System.EventHandler(this.FrmJiCiPlanList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmJiCiPlanList_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvJiCiList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
