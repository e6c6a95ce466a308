/*
 * Extends the combo box so that a left click or double click on it opens a custom pop-up instead
 * of the native list. DrawDataGridView builds a ToolStripDropDown holding a panel of flat buttons,
 * one per item, laid out in a grid of LineItemCount columns, and keeps it in the dropDown field.
 * WndProc intercepts the mouse messages and shows or closes that drop-down through ShowDropDown. A
 * button click in PopupGridView writes that button's item index to SelectedIndex and closes the
 * pop-up. The buttons reflect Items and the size properties only as they were when
 * DrawDataGridView last ran, so it has to be called again after either changes.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using System.Windows.Forms;
using System.Drawing;


namespace eShop5POS
{
    /// <summary>
    /// 继承ComboBox类，拖拽控件后生成的代码
    /// </summary>
    public class ComboBoxEx : ComboBox
    {

        #region 拖拽时生成的代码
        /// <summary>
        /// Paging buttons used by btnUpDown; each one disables itself at its end of the scroll
        /// range and re-enables the other.
        /// </summary>
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Win32 message codes for the left mouse button going down and for a left double click;
        /// WndProc swallows both.
        /// </summary>
        const int WM_LBUTTONDOWN = 0x201;
        const int WM_LBUTTONDBLCLK = 0x203;


        //下拉表格
        private System.Windows.Forms.ToolStripDropDown dropDown;
        private System.Windows.Forms.Panel selectPanel;
        /// <summary>
        /// Number of item-height steps scrolled so far. btnUpDown multiplies it by SelectItemHeight
        /// to get the panel's vertical scroll offset, and the count carries over from one call to
        /// the next.
        /// </summary>
        private int scrollStep;

        /// <summary>
        /// Toggle flag read and written only by WndProc and PopupGridView; WndProc flips it and
        /// then uses it to choose between showing and closing the pop-up.
        /// </summary>
        private bool m_blDropShow = false;
        private bool m_blPopupAutoSize = false;
        private string m_sValueMember="";
        private string m_sDisplayField="";
        private string m_Separator = "|";
        private string m_NullValue="";    //空值时的默认值
        /// <summary>
        /// With these defaults the pop-up is a 3-column grid of 150 by 35 buttons, so the panel is
        /// 450 wide.
        /// </summary>
        private int m_SelectItemHeight = 35;
        private int m_SelectItemWidth =150;
        private int m_LineItemCount = 3;
        private System.Windows.Forms.Button m_ItemButton = new System.Windows.Forms.Button();
        private Font m_SeletItemFont;
        #endregion

        #region 组件属性
        /// <summary>
        /// 空值时的默认值
        /// </summary>
        [Description("空值时的默认值"),Category("N8"),Browsable(true)]
        public string NullValue
        {
            get { return m_NullValue; }
            set { m_NullValue = value; }
        }
        [Category("N8")]
        [Browsable(true)]
        [Description("取值字段")]
        public string sValueMember
        {
            get { return m_sValueMember; }
            set { m_sValueMember = value; }
        }

        [Browsable(true)]
        [Category("N8")]
        [Description("下拉表格显示列，空为显示所有列！")]
        public string sDisplayField
        {
            get { return m_sDisplayField; }
            set { m_sDisplayField = value; }
        }
        /// <summary>
        /// 是否控制尺寸
        /// </summary>
        [Description("下拉表格尺寸是否为自动")]
        [Browsable(true)]
        [Category("N8")]
        public bool PopupGridAutoSize
        {
            get { return m_blPopupAutoSize; }
            set { m_blPopupAutoSize = value; }
        }
        /// <summary>
        /// 下拉表格选择行的分隔符
        /// </summary>
        [Browsable(true)]
        [Description("分割符号")]
        [Category("N8")]
        public string SeparatorChar
        {
            get
            {
                return m_Separator;
            }
            set
            {
                m_Separator = value;
            }
        }

        /// <summary>
        /// 下拉表格的每一行Item样式
        /// </summary>
        public System.Windows.Forms.Button ItemButton
        {
            get
            {
                return m_ItemButton;
            }
            set
            {
                m_ItemButton = value;
            }
        }

        /// <summary>
        /// 选择项高度
        /// </summary>
        public int SelectItemHeight
        {
            get
            {
                return m_SelectItemHeight;
            }
            set
            {
                m_SelectItemHeight = value;
            }
        }
        /// <summary>
        /// Width of each item button and also the horizontal step between columns, so the panel
        /// width is LineItemCount times this value.
        /// </summary>
        public int SelectItemWidth
        {
            get
            {
                return m_SelectItemWidth;
            }
            set
            {
                m_SelectItemWidth = value;
            }
        }
        /// <summary>
        /// 每行选择项个数
        /// </summary>
        /// 
        public int LineItemCount
        {
            get
            {
                return m_LineItemCount;
            }
            // DrawDataGridView uses this value as both divisor and modulus when placing buttons,
            // so it must be at least 1 before that method runs.
            set
            {
                m_LineItemCount = value;
            }
        }
        /// <summary>
        /// 下拉选项字体
        /// </summary>
        public Font SeletItemFont
        {
            get
            {
                return m_SeletItemFont;
            }
            set
            {
                m_SeletItemFont = value;
            }
        } 
        #endregion

        #region 下载网格相关代码
        /// <summary>
        /// 画下拉表格
        /// </summary>
        public void DrawDataGridView()
        {
            // Each call builds a fresh drop-down and panel and replaces the stored ones, so
            // buttons from an earlier call are not reused.
            dropDown = new System.Windows.Forms.ToolStripDropDown();
            dropDown.Width = 600;
            dropDown.Margin = new System.Windows.Forms.Padding(0);
            dropDown.Padding = new System.Windows.Forms.Padding(0);
            selectPanel = new System.Windows.Forms.Panel();

            //添加行
            for (int i = 0; i < base.Items.Count; i++)
            {
                System.Windows.Forms.Button lineButton = new System.Windows.Forms.Button();
                // PopupGridView turns the index stored in Tag back into SelectedIndex, so buttons
                // are matched to Items by position.
                lineButton.Tag = i;
                lineButton.Width = m_SelectItemWidth;
                lineButton.Height = m_SelectItemHeight;

                //为每行对象赋值
                lineButton.Text = base.Items[i].ToString();
                // Plain strings show their ToString text; for any other item type, DisplayMember
                // names a property that is read by reflection and shown as text.
                System.Type nType = base.Items[i].GetType();
                if (nType != System.Type.GetType("System.String"))
                {
                    if (!string.IsNullOrEmpty(this.DisplayMember))
                    {
                        System.Reflection.PropertyInfo pi = nType.GetProperty(this.DisplayMember);
                        // GetProperty returns null when DisplayMember names no public property of
                        // the item type; such items are formatted by the combo box itself, and
                        // non-string property values are converted to text.
                        lineButton.Text = pi != null ? System.Convert.ToString(pi.GetValue(base.Items[i], null)) : this.GetItemText(base.Items[i]);
                    }
                }

                lineButton.Font = m_SeletItemFont;
                lineButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                lineButton.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;

                #region 设置下拉表各控件事件
                lineButton.Click += new System.EventHandler(this.PopupGridView);
                #endregion

                //设定下拉表格行位置
                //判断当前对象位置
                if (i == 0)
                {
                    //当前下拉行为Panel第一行
                    lineButton.Location = new System.Drawing.Point(0, lineButton.Height * i);
                }
                else
                {
                    // Buttons are placed row by row: the column is i modulo LineItemCount and the
                    // row is i divided by it. With 3 per line and 150 by 35 buttons, item 4 lands
                    // at (150, 35) and item 5 at (300, 35). The i == 0 branch gives (0, 0), the
                    // same point the formula would give.
                    lineButton.Location = new System.Drawing.Point(lineButton.Width * (i % m_LineItemCount), lineButton.Height * (i / m_LineItemCount));
                }
                selectPanel.Margin = new System.Windows.Forms.Padding(0);
                selectPanel.Padding = new System.Windows.Forms.Padding(0);
                selectPanel.Controls.Add(lineButton);
                selectPanel.Width = m_LineItemCount * m_SelectItemWidth;
                // Height is the row count rounded up, times the item height. For example, 7 items
                // at 3 per line give 2 rows with remainder 1, so 3 rows and 105 pixels, while 6
                // items give exactly 2 rows and 70 pixels. With no items the loop never runs and
                // the panel keeps its default size.
                selectPanel.Height = ((this.Items.Count % m_LineItemCount) == 0) ? (this.Items.Count / m_LineItemCount) * m_SelectItemHeight : ((this.Items.Count / m_LineItemCount) + 1) * m_SelectItemHeight;
            }

            System.Windows.Forms.ToolStripControlHost host = new System.Windows.Forms.ToolStripControlHost(selectPanel);
            host.AutoSize = false;
            dropDown.Items.Add(host);
        }
        /// <summary>
        /// 画下拉表格
        /// </summary>
        public ToolStripDropDown DrawDataGridView(KeyEventHandler _dropDown_KeyDown)
        {
            // Builds the pop-up the same way as the parameterless overload, with the same text
            // rule for non-string items. It also hooks the caller's key handler onto the drop-down
            // and returns it, so the caller can handle or show it directly.
            dropDown = new System.Windows.Forms.ToolStripDropDown();
            dropDown.Width = 600;
            dropDown.Margin = new System.Windows.Forms.Padding(0);
            dropDown.Padding = new System.Windows.Forms.Padding(0);
            selectPanel = new System.Windows.Forms.Panel();

            //添加行
            for (int i = 0; i < base.Items.Count; i++)
            {
                System.Windows.Forms.Button lineButton = new System.Windows.Forms.Button();
                lineButton.Tag = i;
                lineButton.Width = m_SelectItemWidth;
                lineButton.Height = m_SelectItemHeight;

                //为每行对象赋值
                lineButton.Text = base.Items[i].ToString();
                System.Type nType = base.Items[i].GetType();
                if (nType != System.Type.GetType("System.String"))
                {
                    if (!string.IsNullOrEmpty(this.DisplayMember))
                    {
                        System.Reflection.PropertyInfo pi = nType.GetProperty(this.DisplayMember);
                        lineButton.Text = pi != null ? System.Convert.ToString(pi.GetValue(base.Items[i], null)) : this.GetItemText(base.Items[i]);
                    }
                }

                lineButton.Font = m_SeletItemFont;
                lineButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                lineButton.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;

                #region 设置下拉表各控件事件
                lineButton.Click += new System.EventHandler(this.PopupGridView);
                #endregion

                //设定下拉表格行位置
                //判断当前对象位置
                if (i == 0)
                {
                    //当前下拉行为Panel第一行
                    lineButton.Location = new System.Drawing.Point(0, lineButton.Height * i);
                }
                else
                {
                    lineButton.Location = new System.Drawing.Point(lineButton.Width * (i % m_LineItemCount), lineButton.Height * (i / m_LineItemCount));
                }
                selectPanel.Margin = new System.Windows.Forms.Padding(0);
                selectPanel.Padding = new System.Windows.Forms.Padding(0);
                selectPanel.Controls.Add(lineButton);
                selectPanel.Width = m_LineItemCount * m_SelectItemWidth;
                selectPanel.Height = ((this.Items.Count % m_LineItemCount) == 0) ? (this.Items.Count / m_LineItemCount) * m_SelectItemHeight : ((this.Items.Count / m_LineItemCount) + 1) * m_SelectItemHeight;
            }

            System.Windows.Forms.ToolStripControlHost host = new System.Windows.Forms.ToolStripControlHost(selectPanel);
            host.AutoSize = false;
            dropDown.Items.Add(host);
            // A null handler is skipped, so no KeyDown subscription is made.
            if (_dropDown_KeyDown != null)
            {
                dropDown.KeyDown += new KeyEventHandler(_dropDown_KeyDown);
            }
            return dropDown;
        }

        //按上下键按钮
        private void btnUpDown(object sender, EventArgs e)
        {
            System.Windows.Forms.Button btn = sender as System.Windows.Forms.Button;
            if (selectPanel != null && btn != null)
            {
                // The tag text "D" selects the downward direction and any other tag text scrolls
                // up; the tag must be non-null because ToString is called on it.
                string sType = btn.Tag.ToString();
                int ncutHeight = 0;
                //down
                if (sType == "D")
                {
                    // scrollStep counts scroll steps. The scroll value is clamped to Maximum, and
                    // the down button is disabled once the end is reached.
                    scrollStep++;
                    ncutHeight = m_SelectItemHeight * scrollStep;
                    btnUp.Enabled = true;
                    // Example with 35-pixel items: at step 3 the offset is 105, and if Maximum is
                    // 90 the value is clamped to 90 and the down button is turned off.
                    selectPanel.VerticalScroll.Value = ncutHeight > selectPanel.VerticalScroll.Maximum ? selectPanel.VerticalScroll.Maximum : ncutHeight;
                    if (ncutHeight >= selectPanel.VerticalScroll.Maximum)
                    {
                        btn.Enabled = false;
                    }
                }
                else
                {
                    scrollStep--;
                    ncutHeight = m_SelectItemHeight * scrollStep;
                    btnDown.Enabled = true;
                    // Offsets of zero or below are written as 1 instead. The up button is disabled
                    // once the computed offset reaches VerticalScroll.Minimum.
                    selectPanel.VerticalScroll.Value = ncutHeight <= 0 ? 1 : ncutHeight;
                    if (ncutHeight <= selectPanel.VerticalScroll.Minimum)
                    {
                        btn.Enabled = false;
                    }
                }
            }
        }


        //选中下拉表格
        private void PopupGridView(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Button btn = sender as System.Windows.Forms.Button;
            if (btn != null)
            {
                // Tag holds the boxed item index set in DrawDataGridView.
                base.SelectedIndex = System.Convert.ToInt32(btn.Tag);
            }
            dropDown.Close();
            // Clearing the flag makes the next click on the combo box take WndProc's show branch.
            m_blDropShow = false;
        }

        /// <summary>
        /// 显示下拉表格
        /// </summary>
        public void ShowDropDown()
        {
            if (dropDown != null)
            {
                // The vertical offset of the control's height opens the pop-up directly under the
                // combo box; if DrawDataGridView has not run yet, nothing is shown.
                dropDown.Show(this, 0, this.Height);
            }
        }
        #endregion

        #region 重载虚函数


        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Returning without calling base.WndProc for these two messages keeps the native list
            // from opening on a left click.
            if ((m.Msg == WM_LBUTTONDBLCLK || m.Msg == WM_LBUTTONDOWN))
            {
                // The flag is flipped first and then acted on. From false, a click flips it to
                // true, shows the drop-down and resets it to false, so each click from that state
                // shows the pop-up again. The close branch is taken only when the flag was true on
                // entry, and it leaves the flag true.
                if (m_blDropShow)
                {
                    m_blDropShow = false;
                }
                else
                {
                    m_blDropShow = true;
                }

                if (m_blDropShow)
                {
                    ShowDropDown();
                    m_blDropShow = false;

                }
                else
                {
                    dropDown.Close();
                    m_blDropShow = true;
                }

                return;
            }
            // All other messages keep the combo box's normal handling.
            base.WndProc(ref  m);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent; when it is null, only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
