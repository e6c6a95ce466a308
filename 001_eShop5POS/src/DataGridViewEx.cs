using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 按 ListColumn（DataColumnParm 列表）建列、绑定 DtSource 的表格，可分页
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        private Color _editcolor = Color.Snow;

        public DataGridViewEx()
        {
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// 列设置，元素为 DataColumnParm
        /// </summary>
        [Browsable(false)]
        public List<object> ListColumn { get; set; }

        /// <summary>
        /// 数据源；DataBind 把它（分页时为当前页）绑定到表格
        /// </summary>
        [Browsable(false)]
        public DataTable DtSource { get; set; }

        [DefaultValue(false)]
        public bool AllowPaging { get; set; }

        [DefaultValue(1)]
        public int PageIndex { get; set; } = 1;

        [DefaultValue(20)]
        public int PageSize { get; set; } = 20;

        public int PageCount { get; set; }

        public int TotalCount { get; set; }

        /// <summary>
        /// 排序字段，与 Direction（asc/desc）一起用于 DtSource 的默认视图
        /// </summary>
        public string SortName { get; set; }

        public string Direction { get; set; }

        /// <summary>
        /// 可编辑列的底色
        /// </summary>
        public Color Editcolor
        {
            get { return _editcolor; }
            set { _editcolor = value; }
        }

        public bool FooterVisible { get; set; }

        public int SummaryRowSpace { get; set; }

        /// <summary>
        /// 行头显示行号
        /// </summary>
        public bool RowNoVisible { get; set; }

        public bool IsDataLoading { get; set; }

        public bool UserKeyDowns { get; set; }

        /// <summary>
        /// 按 ListColumn 重建表格的列
        /// </summary>
        public void SetDataGridViewColumns()
        {
            this.AutoGenerateColumns = false;
            this.Columns.Clear();
            if (ListColumn == null)
            {
                return;
            }
            foreach (object o in ListColumn)
            {
                DataColumnParm parm = o as DataColumnParm;
                if (parm == null)
                {
                    continue;
                }
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = parm.ColumnName;
                col.DataPropertyName = parm.ColumnName;
                col.HeaderText = parm.HeadText;
                col.Width = parm.Width;
                col.Visible = parm.IsVisiable;
                col.ReadOnly = parm.IsReadonly;
                switch (parm.Direction)
                {
                    case AlignmentMethod.Center:
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case AlignmentMethod.Right:
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    default:
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                }
                if (!parm.IsReadonly)
                {
                    col.DefaultCellStyle.BackColor = _editcolor;
                }
                this.Columns.Add(col);
            }
        }

        /// <summary>
        /// 把 DtSource 绑定到表格；分页时只绑定第 PageIndex 页
        /// </summary>
        public void DataBind()
        {
            IsDataLoading = true;
            try
            {
                if (DtSource == null)
                {
                    this.DataSource = null;
                    TotalCount = 0;
                    PageCount = 0;
                    return;
                }
                if (!string.IsNullOrEmpty(SortName))
                {
                    DtSource.DefaultView.Sort = string.IsNullOrEmpty(Direction) ? SortName : SortName + " " + Direction;
                }
                TotalCount = DtSource.Rows.Count;
                if (!AllowPaging || PageSize <= 0)
                {
                    PageCount = 1;
                    this.DataSource = DtSource;
                    return;
                }
                PageCount = (TotalCount + PageSize - 1) / PageSize;
                PageIndex = Math.Max(1, Math.Min(PageIndex, Math.Max(PageCount, 1)));
                DataTable page = DtSource.Clone();
                DataView view = DtSource.DefaultView;
                int end = Math.Min(PageIndex * PageSize, view.Count);
                for (int i = (PageIndex - 1) * PageSize; i < end; i++)
                {
                    page.ImportRow(view[i].Row);
                }
                this.DataSource = page;
            }
            finally
            {
                IsDataLoading = false;
            }
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (!RowNoVisible || !RowHeadersVisible)
            {
                return;
            }
            int no = e.RowIndex + 1 + (AllowPaging ? (PageIndex - 1) * PageSize : 0);
            Rectangle rect = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, no.ToString(), RowHeadersDefaultCellStyle.Font ?? Font, rect,
                RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
