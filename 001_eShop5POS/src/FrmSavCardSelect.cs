/*
 * Shows the VIP card list passed in by the caller and lets the user pick one card, exposing its ID
 * and number once the dialog closes. The constructor keeps the list. Load builds five fixed grid
 * columns and then binds the list through bindingSavCardList. Enter in the grid, a double-click on
 * a cell and the OK button all go through SelectSavCardAndReturn, which reads the current row's
 * card_id and card_flowno cells and closes the form with OK. Cancel closes it with Cancel, so
 * callers read CardId and CardNo only after ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 会员查询
    /// </summary>
    public partial class FrmSavCardSelect : FrmBase
    {
        /// <summary>
        /// Set by SelectSavCardAndReturn and blanked by the Cancel button; it stays null until one
        /// of those runs.
        /// </summary>
        private string _cardId;
        private string _cardNo;
        /// <summary>
        /// The caller's list is held as given and only bound to the grid in Load, so the rows shown
        /// are whatever it contains at that moment.
        /// </summary>
        private List<EVMETOR.MODEL.t_rm_vip_info> _listVipInfo;

        /// <summary>
        /// 卡ID
        /// </summary>
        public string CardId
        {
            get
            {
                return _cardId;
            }
        }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            get
            {
                return _cardNo;
            }
        }

        public FrmSavCardSelect(List<EVMETOR.MODEL.t_rm_vip_info> listVipInfo)
        {
            InitializeComponent();
            _listVipInfo = listVipInfo;
        }

        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridViewColumns()
        {
            // The variable is reused, but each column gets its own new DataGridViewCellStyle, so
            // changing one column's style never touches another.
            DataGridViewCellStyle style = null;

            DataGridViewTextBoxColumn colCardId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCardId.HeaderText = "卡ID";
            // SelectSavCardAndReturn looks this cell up by the column name, so renaming it breaks
            // the lookup.
            colCardId.Name = "card_id";
            colCardId.DataPropertyName = "card_id";
            colCardId.ReadOnly = false;
            colCardId.SortMode = DataGridViewColumnSortMode.NotSortable;
            colCardId.Width = 90;
            style = new DataGridViewCellStyle();			//列的样式单元
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;		//列1的内容显示位置(左中右)
            style.BackColor = this.BackColor;	//列1单元的背景颜色
            style.ForeColor = this.ForeColor;	//字体的颜色显示
            colCardId.DefaultCellStyle = style;

            DataGridViewTextBoxColumn colCardNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCardNo.HeaderText = "卡号";
            colCardNo.Name = "card_flowno";
            // SelectSavCardAndReturn reads the card number through this column name.
            colCardNo.DataPropertyName = "card_flowno";
            colCardNo.ReadOnly = false;
            colCardNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            colCardNo.Width = 90;
            style = new DataGridViewCellStyle();			//列的样式单元
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;		//列1的内容显示位置(左中右)
            style.BackColor = this.BackColor;	//列1单元的背景颜色
            style.ForeColor = this.ForeColor;	//字体的颜色显示
            colCardNo.DefaultCellStyle = style;

            DataGridViewTextBoxColumn colVipName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colVipName.HeaderText = "名称";
            colVipName.Name = "vip_name";
            colVipName.DataPropertyName = "vip_name";
            colVipName.ReadOnly = false;
            colVipName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The 0.18 and 0.40 shares are taken of the grid width minus only the card ID column.
            // With the 546-pixel grid and the 90-pixel card ID column, this is (546 - 90) * 0.18 =
            // 82.08, which truncates to 82.
            colVipName.Width = (int)((gvSavCardList.Width - colCardId.Width) * 0.18M);


            style = new DataGridViewCellStyle();			//列的样式单元
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;		//列1的内容显示位置(左中右)
            style.BackColor = this.BackColor;	//列1单元的背景颜色
            style.ForeColor = this.ForeColor;	//字体的颜色显示
            colVipName.DefaultCellStyle = style;


            DataGridViewTextBoxColumn colSocialId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colSocialId.HeaderText = "身份证";
            colSocialId.Name = "social_id";
            colSocialId.DataPropertyName = "social_id";
            colSocialId.ReadOnly = false;
            colSocialId.SortMode = DataGridViewColumnSortMode.NotSortable;
            // With the same numbers, (546 - 90) * 0.40 = 182.4, which truncates to 182.
            colSocialId.Width = (int)((gvSavCardList.Width - colCardId.Width) * 0.40M);

            style = new DataGridViewCellStyle();			//列的样式单元
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;		//列1的内容显示位置(左中右)
            style.BackColor = this.BackColor;	//列1单元的背景颜色
            style.ForeColor = this.ForeColor;	//字体的颜色显示
            colSocialId.DefaultCellStyle = style;

            DataGridViewTextBoxColumn colResidualAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colResidualAmt.HeaderText = "余额";
            colResidualAmt.Name = "residual_amt";
            colResidualAmt.DataPropertyName = "residual_amt";
            colResidualAmt.ReadOnly = false;
            colResidualAmt.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The balance column takes whatever width is left so the five columns fill the grid:
            // 546 - 90 - 90 - 82 - 182 - 2 = 100.
            colResidualAmt.Width = gvSavCardList.Width - colCardId.Width - colCardNo.Width - colVipName.Width - colSocialId.Width - 2;
            style = new DataGridViewCellStyle();			//列的样式单元
            style.Alignment = DataGridViewContentAlignment.MiddleRight;		//列1的内容显示位置(左中右)
            style.BackColor = this.BackColor;	//列1单元的背景颜色
            style.ForeColor = this.ForeColor;	//字体的颜色显示
            // Only the displayed text uses the sale-amount format; the bound value is unchanged.
            style.Format = RetailGlobal.PosSaleAmtPoint;
            colResidualAmt.DefaultCellStyle = style;

            gvSavCardList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            //     定义标题单元格模式
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            gvSavCardList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;

            gvSavCardList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            gvSavCardList.RowHeadersVisible = false;
            //加入到列
            gvSavCardList.Columns.AddRange(new DataGridViewColumn[] { colCardId, colCardNo, colVipName, colSocialId, colResidualAmt });
            //取消自动加入数据列
            gvSavCardList.AutoGenerateColumns = false;
            //设置选中一行
            gvSavCardList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            //去除单据格边框
            gvSavCardList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            //设置表格的背景色
            gvSavCardList.BackgroundColor = this.BackColor;
        }

        private void FrmSavCardSelect_Load(object sender, EventArgs e)
        {
            // Columns and AutoGenerateColumns = false must be in place before the DataSource is
            // set. If binding came first, the grid would add a column for every public property of
            // t_rm_vip_info.
            this.SetGridViewColumns();

            // The grid binds through the BindingSource rather than the raw list, so the key
            // handler can move the current row by changing Position.
            bindingSavCardList.DataSource = _listVipInfo;
            gvSavCardList.DataSource = bindingSavCardList;
        }

        /// <summary>
        /// 选中并返回单卡数据
        /// </summary>
        private void SelectSavCardAndReturn()
        {
            // An empty list still ends with DialogResult.OK, but with both values blank. Callers
            // must therefore check CardId as well as the result.
            if (gvSavCardList.RowCount > 0)
            {
                //取得选中行的单卡数据
                _cardId = gvSavCardList.CurrentRow.Cells["card_id"].Value.ToString().Trim();
                _cardNo = gvSavCardList.CurrentRow.Cells["card_flowno"].Value.ToString().Trim();
            }
            else
            {
                _cardId = "";
                _cardNo = "";
            }

            // Setting DialogResult on a modally shown form closes it, so nothing more runs on this
            // form after this.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 选择单卡表格按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvSavCardList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:

                    // Marking the key handled keeps the grid from moving to the next row on Enter
                    // before the current row is read.
                    e.Handled = true;
                    this.SelectSavCardAndReturn();

                    break;
                case Keys.Up:

                    // On the first row (Position 0), Up is left to the grid, which has no row
                    // above to move to.
                    if (bindingSavCardList.Position > 0)
                    {
                        e.Handled = true;
                        // Changing the BindingSource position moves the grid's CurrentRow, and
                        // Refresh repaints the highlighted row.
                        bindingSavCardList.Position = bindingSavCardList.Position = bindingSavCardList.Position - 1;
                        gvSavCardList.Refresh();
                    }

                    break;
                case Keys.Down:

                    if (bindingSavCardList.Position > bindingSavCardList.Count - 1)
                    {
                        bindingSavCardList.Position = bindingSavCardList.Position = bindingSavCardList.Position + 1;
                        gvSavCardList.Refresh();
                    }

                    break;
            }
        }

        private void gvSavCardList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicking a column header reports RowIndex -1, so only a double-click on a
            // data cell selects a card.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                this.SelectSavCardAndReturn();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Enter pressed while focus is outside the grid also lands here, because btnOK is the
            // form's AcceptButton.
            this.SelectSavCardAndReturn();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Esc triggers this too, since btnCancel is the form's CancelButton. The button's own
            // DialogResult is Cancel as well, so the form closes either way.
            _cardId = "";
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
