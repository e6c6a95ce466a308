/*
 * Queries promotion plans from the server and lists them in a read-only grid. The two fully set-up
 * constructors default the date range to the last month and build the grid's columns with
 * SetColumns before any data arrives. Load fills in the current branch, and the F3 button can
 * replace it through a branch picker. A search, started by button, Enter or the keypad, checks the
 * server connection and passes the dates and the trimmed plan, item and branch filters to
 * GetPromotionPlanQuery. The returned table then becomes the grid's data source. KeyPreview is on,
 * so the form's KeyDown handler gets function keys before the focused control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using eShop5POS.MODEL;
using eShop5POS.BLL;
using Evmetor.UI.PosWindow;

namespace eShop5POS
{
    public partial class FrmPromotionPlanQuery : FrmBase
    {
        private FrmDmSheetDetail frmDmSheetDetail;
        private FrmMask _frmMask;
        /// <summary>
        /// 商品列表
        /// </summary>
        private List<t_bd_item_info> _listItem = new List<t_bd_item_info>();
        public string itemF5 = string.Empty;
        private bool IsClose = true;
        private String TxtTitle = "可输入货号、助记码、自编码、商品名、类别编码、品牌编码关键字进行查询";
        /// <summary>
        /// Both pickers take DateTime.Now, so the range keeps the current time of day. For example,
        /// at 10:30 the range runs from 10:30 one month back to 10:30 today.
        /// </summary>
        public FrmPromotionPlanQuery()
        {
            InitializeComponent();
            datebeginDate.Value = DateTime.Now.AddMonths(-1);
            dateendDate.Value = DateTime.Now;
            SetColumns();
        }

        public FrmPromotionPlanQuery(string itemNo)
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets IsClose to false and keeps the detail form passed in. The rest of the setup matches
        /// the parameterless constructor.
        /// </summary>
        public FrmPromotionPlanQuery(FrmDmSheetDetail frm)
        {
            IsClose = false;
            this.frmDmSheetDetail = frm;

            InitializeComponent();
            datebeginDate.Value = DateTime.Now.AddMonths(-1);
            dateendDate.Value = DateTime.Now;
            SetColumns();
        }


        /// <summary>
        /// Uses the branch number held by RetailGlobal, so an unfiltered search starts scoped to
        /// this terminal's branch.
        /// </summary>
        private void FrmPromotionPlanQuery_Load(object sender, EventArgs e)
        {

            txtbranch_no.Text = RetailGlobal.BranchNo;
        }

        /// <summary>
        /// Adds 24 text columns in display order. Each column's Name equals its DataPropertyName,
        /// so a returned table fills a column only when it has a field with exactly that name. This
        /// must run before DataSource is set.
        /// </summary>
        private void SetColumns()
        {
            DataGridViewTextBoxColumn clm = new DataGridViewTextBoxColumn();

            clm.HeaderCell.Value = "方案编号";
            clm.DataPropertyName = "plan_no";
            clm.Name = "plan_no";
            // Only the plan number (110) and the two description columns (200) get explicit
            // widths. The others keep the grid's default width.
            clm.Width = 110;
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "审核状态";
            clm.DataPropertyName = "approve_flag";
            clm.Name = "approve_flag";
          
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "方案名称";
            clm.DataPropertyName = "plan_name";
            clm.Name = "plan_name";
           
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "方案描述";
            clm.Width = 200;
            clm.DataPropertyName = "plan_desc";
            clm.Name = "plan_desc";
           
            dgItem.Columns.Add(clm);
      
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "促销规则名称";
            clm.Width = 200;
            clm.DataPropertyName = "rule_describe";
            clm.Name = "rule_describe";
           
            dgItem.Columns.Add(clm);

            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "开始日期";
            clm.DataPropertyName = "begin_date";
            clm.Name = "begin_date";
            
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "结束日期";
            clm.DataPropertyName = "end_date";
            clm.Name = "end_date";
            
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "开始时间";
            clm.DataPropertyName = "begin_time";
            clm.Name = "begin_time";
            
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "结束时间";
            clm.DataPropertyName = "end_time";
            clm.Name = "end_time";
            
            dgItem.Columns.Add(clm);

            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "货号";
            clm.DataPropertyName = "item_no";
            clm.Name = "item_no";

            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "品名";
            clm.DataPropertyName = "item_name";
            clm.Name = "item_name";
           
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "自编码";
            clm.DataPropertyName = "item_subno";
            clm.Name = "item_subno";
           
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "类别";
            clm.DataPropertyName = "item_clsno";
            clm.Name = "item_clsno";
          
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "类别名称";
            clm.DataPropertyName = "item_clsname";
            clm.Name = "item_clsname";
          
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "品牌";
            clm.DataPropertyName = "item_brand";
            clm.Name = "item_brand";
         
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "品牌名称";
            clm.DataPropertyName = "item_brandname";
            clm.Name = "item_brandname";
          
            dgItem.Columns.Add(clm);

            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "折扣";
            clm.DataPropertyName = "rate";
            clm.Name = "rate";
         
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "买满金额";
            clm.DataPropertyName = "amt";
            clm.Name = "amt";
           
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "买满数量";
            clm.DataPropertyName = "qty";
            clm.Name = "qty";
       
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "增加/减少金额(数量)";
            clm.DataPropertyName = "ex_amt";
            clm.Name = "ex_amt";
      
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "限制数量(金额)";
            clm.DataPropertyName = "limit";
            clm.Name = "limit";
           
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "组号";
            clm.DataPropertyName = "group_no";
            clm.Name = "group_no";
      
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "售价";
            clm.DataPropertyName = "sale_price";
            clm.Name = "sale_price";
           
            dgItem.Columns.Add(clm);
            clm = new DataGridViewTextBoxColumn();
            clm.HeaderCell.Value = "促销价";
            clm.DataPropertyName = "plan_price";
            clm.Name = "plan_price";

            dgItem.Columns.Add(clm);

            // With auto-sizing off, the widths set above stay fixed. Turning off sorting on every
            // column keeps rows in the order the server returned them.
            dgItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            foreach (DataGridViewColumn clma in dgItem.Columns)
            {
                clma.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgItem.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        private void dgItem_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Attaching this handler keeps the grid from showing its default error dialog when a cell
        /// value cannot be formatted. The bad cell is simply left as it is.
        /// </summary>
        private void dgItem_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = false;
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel, so clicking it closes the form when
        /// it is shown with ShowDialog, even though this handler does nothing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Picks which kind of branch the picker lists from the system parameter
        /// Look_Franchise_Stock. A blank value counts as "1".
        /// </summary>
        private void btnSelectBranch_Click(object sender, EventArgs e)
        {
            string strResult = RetailGlobal.Bll.GetSysParm("Look_Franchise_Stock");
            if (string.IsNullOrEmpty(strResult.Trim()))
            {
                strResult = "1";
            }
            int enumBranchType;
            // Only the exact value "0" lists 加盟店 branches. "1", "2" or any other text lists 自营店
            // branches.
            if (strResult == "0")
            {
                enumBranchType = (int)EnumBranchType.加盟店;
            }
            else
            {
                enumBranchType = (int)EnumBranchType.自营店;
            }
            using (FrmBranchSelect fbs = new FrmBranchSelect(enumBranchType))
            {
                fbs.ShowDialog();

                // If the picker returns no branch number, for example after it is cancelled, the
                // previous branch text is kept.
                if (!string.IsNullOrEmpty(fbs.BranchNO))
                {
                    txtbranch_no.Text = fbs.BranchNO;

                  
                }
            }
        }

        /// <summary>
        /// Also reached through Enter, F10 and a confirmed keypad entry, all of which pass null
        /// sender and args.
        /// </summary>
        private void btnSerch_Click(object sender, EventArgs e)
        {
            // Checks the connection first, so a server failure shows a message and leaves the
            // grid's current rows in place rather than clearing them.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show("无法连接到服务器，暂时不能使用该功能", RetailGlobal.AppTitle);

                return;
            }
            
            DateTime begindate = DateTime.MinValue;
            DateTime enddate = DateTime.MaxValue;
            begindate = datebeginDate.Value;
            enddate = dateendDate.Value;

            // Filters are trimmed, and empty ones are passed on as empty strings. How empty
            // filters are matched is decided by GetPromotionPlanQuery.
            string plan_no = txtplan_no.Text.Trim();
            string item_no = txtitem_no.Text.Trim();
           
            string branch_no = txtbranch_no.Text.Trim();
            DataTable dt = RetailGlobal.ServerBll.GetPromotionPlanQuery(begindate,enddate, plan_no, item_no ,branch_no);
          
            // Rebinding replaces all rows. Each column defined in SetColumns shows the result
            // field whose name equals its DataPropertyName.
            dgItem.DataSource = dt;

         
        }

        /// <summary>
        /// Each key runs the same handler as its on-screen button. Enter runs a search even while
        /// the cursor is inside a filter box, because KeyPreview delivers keys to the form first.
        /// </summary>
        private void FrmPromotionPlanQuery_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.F3:
                    this.btnSelectBranch_Click(null, null);
                    break;
                case Keys.Return :
                    
                    btnSerch_Click(null, null);
                    break;
                case Keys.Escape:

                    Close();
                    break;
                case Keys.F10:
                    this.btnKeyPad_Click(null, null);
                    break;

                // Arrow keys fall into a case that does nothing, so they keep their normal effect
                // in the focused control or grid.
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    {     
                    
                        break;
                    }
            }            
            
        }

        /// <summary>
        /// Focus starts on the search button rather than the plan number box.
        /// </summary>
        private void FrmPromotionPlanQuery_Shown(object sender, EventArgs e)
        {
            btnSerch.Focus();
        }

        /// <summary>
        /// Closes the mask form, if one was set, so it does not outlive this form.
        /// </summary>
        private void FrmPromotionPlanQuery_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        /// <summary>
        /// A confirmed keypad entry replaces the plan number filter and searches at once with the
        /// other filters as they stand. Cancelling the keypad changes nothing.
        /// </summary>
        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            FrmKeyPad frm = new FrmKeyPad();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                txtplan_no.Text = frm.cardNo;
                btnSerch_Click(null, null);
            }
            
        }

    }
}
