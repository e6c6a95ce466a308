/*
 * Shows a modal picker of salespeople read from a DataTable with sale_id and sale_name columns,
 * paged fourteen at a time onto a 4-column grid of labels btn1 to btn14 inside plSaleMan. Load
 * copies the rows into DataSource, and BindData fills the labels for the current page and selects
 * the first one. Clicks, arrow keys, Tab and the letter keys all end in btn_Click, which either
 * changes page or records SelectedItem. OK and Cancel both call selectSaleMan before closing, so
 * SaleMan and SaleName are filled after either result.
 */
namespace eShop5POS
{
    using eShop5POS.MODEL;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    internal class FrmSalerList : FrmBase
    {
        private IContainer components = null;
        private SmartLabel btn1;
        private SmartLabel btn10;
        private SmartLabel btn11;
        private SmartLabel btn12;
        private SmartLabel btn13;
        private SmartLabel btn14;
        private SmartLabel btn2;
        private SmartLabel btn3;
        private SmartLabel btn4;
        private SmartLabel btn5;
        private SmartLabel btn6;
        private SmartLabel btn7;
        private SmartLabel btn8;
        private SmartLabel btn9;
        private SmartButton_Cancel btn_Cancel;
        private SmartButton_OK btn_Enter;
        private SmartLabel btnPageDown;
        private SmartLabel btnPageUp;
        private DataTable dtSource;
        private LabelTitle labelTitle1;
        /// <summary>
        /// Every row from dtSource, in table order; KeyValuePair here is the project's
        /// one-type-argument pair with lowercase key and value members.
        /// </summary>
        private List<KeyValuePair<string>> _dataSource;
        private FrmMask _frmMask;
        /// <summary>
        /// Zero-based page number; CurPageData skips _pageIndex * _pageSize items.
        /// </summary>
        private int _pageIndex;
        /// <summary>
        /// Equals the number of item labels btn1 to btn14, so one page fills the grid at most once.
        /// </summary>
        private int _pageSize = 14;
        private string _saleMan;
        private string _saleName;
        /// <summary>
        /// Row count captured once in Load; HasNextPage pages against it rather than the live list.
        /// </summary>
        private int _total;
        private Panel plFooter;
        private Panel plSaleMan;

        public FrmSalerList()
        {
            this.InitializeComponent();
        }

        public FrmSalerList(DataTable dt)
        {
            this.InitializeComponent();
            this.dtSource = dt;
        }

        /// <summary>
        /// Label Text and Tag get the id and NextLineTxt gets the name; Tag is what DirectKey and
        /// TabKey later match against SelectedItem.key.
        /// </summary>
        public void BindData()
        {
            Control.ControlCollection controls = this.plSaleMan.Controls;
            int num = 1;
            foreach (KeyValuePair<string> pair in this.CurPageData)
            {
                SmartLabel label = controls["btn" + num] as SmartLabel;
                if (((label != null) && (label.Name != "btnPageUp")) && ((label.Name != "btnPageDown") && (label.Name != "btn_Enter")) && (label.Name != "btn_Cancel"))
                {
                    label.Text = pair.key;
                    label.NextLineTxt = pair.value;
                    label.Tag = string.Format("{0}", pair.key);
                    // btn1's Tag was set just above, so SelectPayBtn can read it; on an empty page
                    // nothing is selected.
                    if (num == 1)
                    {
                        this.SelectPayBtn("btn1");
                    }
                    label.Visible = true;
                    num++;
                }
            }
            // Hides every label past the last filled one. plSaleMan holds 18 controls, so the loop
            // runs to 16 and the null check skips the names btn15 and btn16.
            for (int i = num; i <= (controls.Count - 2); i++)
            {
                if (controls["btn" + i] != null)
                {
                    controls["btn" + i].Visible = false;
                }
            }
            controls["btnPageUp"].Visible = false;
            controls["btnPageDown"].Visible = false;
            // Page buttons are only made visible when that direction exists; btn_Click ignores
            // invisible labels, so this visibility is what keeps _pageIndex in range.
            if (this.HasPreviousPage)
            {
                controls["btnPageUp"].Visible = true;
            }
            if (this.HasNextPage)
            {
                controls["btnPageDown"].Visible = true;
            }
        }

        /// <summary>
        /// btn_Cancel also has DialogResult.Cancel set in the designer; the handler still stores
        /// the selection or the fallback first.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.selectSaleMan();
            base.DialogResult = DialogResult.Cancel;
        }

        private void btn_Click(object sender, EventArgs e)
        {
            SmartLabel label = sender as SmartLabel;
            if (label.Visible)
            {
                string name = label.Name;
                if ((name != null) && ((name == "btnPageUp") || (name == "btnPageDown")))
                {
                    if (this.HasPreviousPage || this.HasNextPage)
                    {
                        // After the page moves, SelectedItem is reset and BindData reselects the
                        // first label of the new page.
                        this._pageIndex = (name == "btnPageUp") ? (this._pageIndex - 1) : (this._pageIndex + 1);
                        this.SelectedItem = null;
                        this.clearSelectBtn();
                        this.BindData();
                    }
                }
                else
                {
                    this.SelectPayBtn(name);
                }
            }
        }

        private void btn_Enter_Click(object sender, EventArgs e)
        {
            this.selectSaleMan();
            // btn_Enter's designer DialogResult is None, so setting OK here is what closes the
            // dialog.
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Stops at the first selected label, relying on SelectPayBtn keeping at most one label
        /// selected.
        /// </summary>
        private void clearSelectBtn()
        {
            foreach (object obj2 in this.plSaleMan.Controls)
            {
                SmartLabel label = obj2 as SmartLabel;
                if ((label != null) && label.Selected)
                {
                    label.Selected = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the selected label's number by matching Tag to SelectedItem.key, or uses 1 when
        /// nothing matches, then moves within a grid of 4 columns and wraps at the edges.
        /// </summary>
        private void DirectKey(string direct)
        {
            int num = 1;
            int num2 = 1;
            if (this.SelectedItem != null)
            {
                string str = string.Format("{0}", this.SelectedItem.key);
                if (str != null)
                {
                    Control.ControlCollection controls = this.plSaleMan.Controls;
                    string a = "";
                    foreach (object obj2 in controls)
                    {
                        SmartLabel label = obj2 as SmartLabel;
                        if (((label != null) && (label.Tag != null)) && (label.Tag.ToString() == str))
                        {
                            a = label.Name;
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(a))
                    {
                        // Names are "btn" plus a number, so Substring(3) yields that number; page
                        // buttons have no Tag and never match.
                        num = short.Parse(a.Substring(3));
                    }
                }
            }
            int count = this.CurPageData.Count;
            switch (direct)
            {
                case "up":
                    // Off the top row, up wraps to the same column on the last row. With count 10,
                    // from 1 (column 1 exists in the partial row since 1 <= 10 % 4) it goes to 1 +
                    // 8 = 9; from 3 it goes to 8 - 4 + 3 = 7.
                    num2 = ((num - 4) > 0) ? (num - 4) : (((num != 4) && (num <= (count % 4))) ? (num + (((int) Math.Floor(((double) count) / 4.0)) * 4)) : (((((int) Math.Floor(((double) count) / 4.0)) * 4) - 4) + num));
                    break;

                case "down":
                    // Past the bottom, down wraps to the top row in the same column: with count
                    // 10, from 7 it goes to 3 and from 8 (8 % 4 == 0) to 4.
                    num2 = ((num + 4) > count) ? (((num % 4) == 0) ? 4 : (num % 4)) : (num + 4);
                    break;

                case "left":
                    // Left and right wrap linearly: left from 1 goes to the last item on the page,
                    // right from the last item goes to 1.
                    num2 = ((num - 1) < 1) ? count : (num - 1);
                    break;

                case "right":
                    num2 = ((num + 1) > count) ? 1 : (num + 1);
                    break;
            }
            if ((num2 >= 1) && (num2 <= 14))
            {
                SmartLabel label2 = this.plSaleMan.Controls["btn" + num2] as SmartLabel;
                if ((label2 != null) && label2.Visible)
                {
                    this.btn_Click(label2, null);
                }
            }
        }

        private void FrmSalerList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._frmMask != null)
            {
                this._frmMask.Close();
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form whichever control has focus.
        /// </summary>
        private void FrmSalerList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    this.btn_Enter_Click(null, null);
                    return;

                case Keys.F2:
                    if (this.HasPreviousPage)
                    {
                        this.btn_Click(this.plSaleMan.Controls["btnPageUp"], null);
                    }
                    return;

                case Keys.F3:
                    if (this.HasNextPage)
                    {
                        this.btn_Click(this.plSaleMan.Controls["btnPageDown"], null);
                    }
                    return;

                case Keys.Escape:
                    this.btn_Cancel_Click(null, null);
                    return;

                case Keys.Left:
                    this.DirectKey("left");
                    return;

                case Keys.Up:
                    this.DirectKey("up");
                    return;

                case Keys.Right:
                    this.DirectKey("right");
                    return;

                case Keys.Down:
                    this.DirectKey("down");
                    return;

                // Letters map to the corner letters a to n shown on btn1 to btn14; AlphaKey picks
                // the visible label whose corner letter matches.
                case Keys.A:
                case Keys.B:
                case Keys.C:
                case Keys.D:
                case Keys.E:
                case Keys.F:
                case Keys.G:
                case Keys.H:
                case Keys.I:
                case Keys.J:
                case Keys.K:
                case Keys.L:
                case Keys.M:
                case Keys.N:
                case Keys.O:
                case Keys.P:
                case Keys.Q:
                case Keys.R:
                    this.AlphaKey(e.KeyCode.ToString());
                    return;
            }
        }

        /// <summary>
        /// Enumerates dtSource, which only the DataTable constructor sets.
        /// </summary>
        private void FrmSalerList_Load(object sender, EventArgs e)
        {
            this._dataSource = new List<KeyValuePair<string>>();
            foreach (DataRow row in this.dtSource.Rows)
            {
                this._dataSource.Add(new KeyValuePair<string> { key = row["sale_id"].ToString(), value = row["sale_name"].ToString() });
            }
            this._total = this.DataSource.Count;
            this.BindData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 600 by 450 borderless form: title bar, 14 item labels with corner letters a
        /// to n, page-up and page-down labels in the last two cells of the fourth row, and a footer
        /// holding OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.plSaleMan = new Panel();
            this.btn_Cancel = new SmartButton_Cancel();
            this.btn_Enter = new SmartButton_OK();
            this.btn2 = new SmartLabel();
            this.btn5 = new SmartLabel();
            this.btn7 = new SmartLabel();
            this.btn9 = new SmartLabel();
            this.btn13 = new SmartLabel();
            this.btnPageUp = new SmartLabel();
            this.btnPageDown = new SmartLabel();
            this.btn3 = new SmartLabel();
            this.btn4 = new SmartLabel();
            this.btn6 = new SmartLabel();
            this.btn8 = new SmartLabel();
            this.btn10 = new SmartLabel();
            this.btn14 = new SmartLabel();
            this.btn12 = new SmartLabel();
            this.btn11 = new SmartLabel();
            this.btn1 = new SmartLabel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.plFooter = new Panel();
            this.plSaleMan.SuspendLayout();
            this.plFooter.SuspendLayout();
            base.SuspendLayout();
            this.plSaleMan.BackColor = Color.White;
            this.plSaleMan.Controls.Add(this.plFooter);
            this.plSaleMan.Controls.Add(this.btn2);
            this.plSaleMan.Controls.Add(this.btn5);
            this.plSaleMan.Controls.Add(this.btn7);
            this.plSaleMan.Controls.Add(this.btn9);
            this.plSaleMan.Controls.Add(this.btn13);
            this.plSaleMan.Controls.Add(this.btnPageUp);
            this.plSaleMan.Controls.Add(this.btnPageDown);
            this.plSaleMan.Controls.Add(this.btn3);
            this.plSaleMan.Controls.Add(this.btn4);
            this.plSaleMan.Controls.Add(this.btn6);
            this.plSaleMan.Controls.Add(this.btn8);
            this.plSaleMan.Controls.Add(this.btn10);
            this.plSaleMan.Controls.Add(this.btn14);
            this.plSaleMan.Controls.Add(this.btn12);
            this.plSaleMan.Controls.Add(this.btn11);
            this.plSaleMan.Controls.Add(this.btn1);
            this.plSaleMan.Controls.Add(this.labelTitle1);
            this.plSaleMan.Font = new Font("宋体", 11f);
            this.plSaleMan.Location = new Point(8, 8);
            this.plSaleMan.Name = "plSaleMan";
            this.plSaleMan.Size = new Size(0x248, 0x1b0);
            this.plSaleMan.TabIndex = 0x23;
            this.btn_Cancel.BackColor = Color.Transparent;
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.ForeColor = Color.White;
            this.btn_Cancel.Location = new Point(0x171, 15);
            this.btn_Cancel.Margin = new Padding(0);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(0x78, 40);
            this.btn_Cancel.TabIndex = 6;
            this.btn_Cancel.TabStop = true;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            this.btn_Enter.BackColor = Color.Transparent;
            this.btn_Enter.DialogResult = DialogResult.None;
            this.btn_Enter.ForeColor = Color.White;
            this.btn_Enter.Location = new Point(0x59, 15);
            this.btn_Enter.Margin = new Padding(0);
            this.btn_Enter.Name = "btn_Enter";
            this.btn_Enter.Size = new Size(0x78, 40);
            this.btn_Enter.TabIndex = 5;
            this.btn_Enter.TabStop = true;
            this.btn_Enter.Click += new EventHandler(this.btn_Enter_Click);
            this.btn2.BackColor = Color.Transparent;
            this.btn2.BaseColor = Color.White;
            this.btn2.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn2.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn2.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn2.DisableBackgroundColor = Color.Gray;
            this.btn2.DisableBorderColor = Color.Gray;
            this.btn2.DisableForeColor = Color.Gray;
            this.btn2.Font = new Font("宋体", 11f);
            this.btn2.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn2.ImageWidth = 30;
            this.btn2.Location = new Point(0xb0, 0x3d);
            this.btn2.Name = "btn2";
            this.btn2.NextLineFont = new Font("宋体", 9f);
            this.btn2.NextLineTxt = "默认营业员";
            this.btn2.NextLineTxtColor = SystemColors.ControlText;
            this.btn2.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn2.Size = new Size(80, 60);
            this.btn2.TabIndex = 0x33;
            this.btn2.Text = "[9999]";
            this.btn2.TextAlign = ContentAlignment.MiddleCenter;
            this.btn2.TopRightText = "b";
            this.btn2.Click += new EventHandler(this.btn_Click);
            this.btn5.BackColor = Color.Transparent;
            this.btn5.BaseColor = Color.White;
            this.btn5.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn5.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn5.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn5.DisableBackgroundColor = Color.Gray;
            this.btn5.DisableBorderColor = Color.Gray;
            this.btn5.DisableForeColor = Color.Gray;
            this.btn5.Font = new Font("宋体", 11f);
            this.btn5.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn5.ImageWidth = 30;
            this.btn5.Location = new Point(0x2c, 0x86);
            this.btn5.Name = "btn5";
            this.btn5.NextLineFont = new Font("宋体", 9f);
            this.btn5.NextLineTxt = "默认营业员";
            this.btn5.NextLineTxtColor = SystemColors.ControlText;
            this.btn5.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn5.Size = new Size(80, 60);
            this.btn5.TabIndex = 50;
            this.btn5.Text = "[9999]";
            this.btn5.TextAlign = ContentAlignment.MiddleCenter;
            this.btn5.TopRightText = "e";
            this.btn5.Click += new EventHandler(this.btn_Click);
            this.btn7.BackColor = Color.Transparent;
            this.btn7.BaseColor = Color.White;
            this.btn7.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn7.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn7.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn7.DisableBackgroundColor = Color.Gray;
            this.btn7.DisableBorderColor = Color.Gray;
            this.btn7.DisableForeColor = Color.Gray;
            this.btn7.Font = new Font("宋体", 11f);
            this.btn7.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn7.ImageWidth = 30;
            this.btn7.Location = new Point(308, 0x86);
            this.btn7.Name = "btn7";
            this.btn7.NextLineFont = new Font("宋体", 9f);
            this.btn7.NextLineTxt = "默认营业员";
            this.btn7.NextLineTxtColor = SystemColors.ControlText;
            this.btn7.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn7.Size = new Size(80, 60);
            this.btn7.TabIndex = 0x31;
            this.btn7.Text = "[9999]";
            this.btn7.TextAlign = ContentAlignment.MiddleCenter;
            this.btn7.TopRightText = "g";
            this.btn7.Click += new EventHandler(this.btn_Click);
            this.btn9.BackColor = Color.Transparent;
            this.btn9.BaseColor = Color.White;
            this.btn9.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn9.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn9.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn9.DisableBackgroundColor = Color.Gray;
            this.btn9.DisableBorderColor = Color.Gray;
            this.btn9.DisableForeColor = Color.Gray;
            this.btn9.Font = new Font("宋体", 11f);
            this.btn9.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn9.ImageWidth = 30;
            this.btn9.Location = new Point(0x2c, 0xd3);
            this.btn9.Name = "btn9";
            this.btn9.NextLineFont = new Font("宋体", 9f);
            this.btn9.NextLineTxt = "默认营业员";
            this.btn9.NextLineTxtColor = SystemColors.ControlText;
            this.btn9.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn9.Size = new Size(80, 60);
            this.btn9.TabIndex = 0x30;
            this.btn9.Text = "[9999]";
            this.btn9.TextAlign = ContentAlignment.MiddleCenter;
            this.btn9.TopRightText = "i";
            this.btn9.Click += new EventHandler(this.btn_Click);
            this.btn13.BackColor = Color.Transparent;
            this.btn13.BaseColor = Color.White;
            this.btn13.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn13.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn13.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn13.DisableBackgroundColor = Color.Gray;
            this.btn13.DisableBorderColor = Color.Gray;
            this.btn13.DisableForeColor = Color.Gray;
            this.btn13.Font = new Font("宋体", 11f);
            this.btn13.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn13.ImageWidth = 30;
            this.btn13.Location = new Point(0x2c, 0x120);
            this.btn13.Name = "btn13";
            this.btn13.NextLineFont = new Font("宋体", 9f);
            this.btn13.NextLineTxt = "默认营业员";
            this.btn13.NextLineTxtColor = SystemColors.ControlText;
            this.btn13.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn13.Size = new Size(80, 60);
            this.btn13.TabIndex = 0x2f;
            this.btn13.Text = "[9999]";
            this.btn13.TextAlign = ContentAlignment.MiddleCenter;
            this.btn13.TopRightText = "m";
            this.btn13.Click += new EventHandler(this.btn_Click);
            this.btnPageUp.BackColor = Color.Transparent;
            this.btnPageUp.BaseColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btnPageUp.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btnPageUp.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btnPageUp.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btnPageUp.DisableBackgroundColor = Color.Gray;
            this.btnPageUp.DisableBorderColor = Color.Gray;
            this.btnPageUp.DisableForeColor = Color.Gray;
            this.btnPageUp.Font = new Font("宋体", 11f);
            this.btnPageUp.ForeColor = Color.White;
            this.btnPageUp.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btnPageUp.ImageWidth = 30;
            this.btnPageUp.Location = new Point(308, 0x120);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.NextLineFont = new Font("Arial", 9f);
            this.btnPageUp.NextLineTxt = "";
            this.btnPageUp.NextLineTxtColor = SystemColors.ControlText;
            this.btnPageUp.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btnPageUp.Size = new Size(80, 60);
            this.btnPageUp.TabIndex = 0x2e;
            this.btnPageUp.Text = "上一页(F2)";
            this.btnPageUp.TextAlign = ContentAlignment.MiddleCenter;
            this.btnPageUp.Click += new EventHandler(this.btn_Click);
            this.btnPageDown.BackColor = Color.Transparent;
            this.btnPageDown.BaseColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btnPageDown.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btnPageDown.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btnPageDown.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btnPageDown.DisableBackgroundColor = Color.Gray;
            this.btnPageDown.DisableBorderColor = Color.Gray;
            this.btnPageDown.DisableForeColor = Color.Gray;
            this.btnPageDown.Font = new Font("宋体", 11f);
            this.btnPageDown.ForeColor = Color.White;
            this.btnPageDown.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btnPageDown.ImageWidth = 30;
            this.btnPageDown.Location = new Point(440, 0x120);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.NextLineFont = new Font("Arial", 9f);
            this.btnPageDown.NextLineTxt = "";
            this.btnPageDown.NextLineTxtColor = SystemColors.ControlText;
            this.btnPageDown.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btnPageDown.Size = new Size(80, 60);
            this.btnPageDown.TabIndex = 0x2d;
            this.btnPageDown.Text = "下一页(F3)";
            this.btnPageDown.TextAlign = ContentAlignment.MiddleCenter;
            this.btnPageDown.Click += new EventHandler(this.btn_Click);
            this.btn3.BackColor = Color.Transparent;
            this.btn3.BaseColor = Color.White;
            this.btn3.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn3.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn3.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn3.DisableBackgroundColor = Color.Gray;
            this.btn3.DisableBorderColor = Color.Gray;
            this.btn3.DisableForeColor = Color.Gray;
            this.btn3.Font = new Font("宋体", 11f);
            this.btn3.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn3.ImageWidth = 30;
            this.btn3.Location = new Point(308, 0x3d);
            this.btn3.Name = "btn3";
            this.btn3.NextLineFont = new Font("宋体", 9f);
            this.btn3.NextLineTxt = "默认营业员";
            this.btn3.NextLineTxtColor = SystemColors.ControlText;
            this.btn3.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn3.Size = new Size(80, 60);
            this.btn3.TabIndex = 0x2c;
            this.btn3.Text = "[9999]";
            this.btn3.TextAlign = ContentAlignment.MiddleCenter;
            this.btn3.TopRightText = "c";
            this.btn3.Click += new EventHandler(this.btn_Click);
            this.btn4.BackColor = Color.Transparent;
            this.btn4.BaseColor = Color.White;
            this.btn4.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn4.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn4.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn4.DisableBackgroundColor = Color.Gray;
            this.btn4.DisableBorderColor = Color.Gray;
            this.btn4.DisableForeColor = Color.Gray;
            this.btn4.Font = new Font("宋体", 11f);
            this.btn4.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn4.ImageWidth = 30;
            this.btn4.Location = new Point(440, 0x3d);
            this.btn4.Name = "btn4";
            this.btn4.NextLineFont = new Font("宋体", 9f);
            this.btn4.NextLineTxt = "默认营业员";
            this.btn4.NextLineTxtColor = SystemColors.ControlText;
            this.btn4.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn4.Size = new Size(80, 60);
            this.btn4.TabIndex = 0x2b;
            this.btn4.Text = "[9999]";
            this.btn4.TextAlign = ContentAlignment.MiddleCenter;
            this.btn4.TopRightText = "d";
            this.btn4.Click += new EventHandler(this.btn_Click);
            this.btn6.BackColor = Color.Transparent;
            this.btn6.BaseColor = Color.White;
            this.btn6.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn6.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn6.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn6.DisableBackgroundColor = Color.Gray;
            this.btn6.DisableBorderColor = Color.Gray;
            this.btn6.DisableForeColor = Color.Gray;
            this.btn6.Font = new Font("宋体", 11f);
            this.btn6.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn6.ImageWidth = 30;
            this.btn6.Location = new Point(0xb0, 0x86);
            this.btn6.Name = "btn6";
            this.btn6.NextLineFont = new Font("宋体", 9f);
            this.btn6.NextLineTxt = "默认营业员";
            this.btn6.NextLineTxtColor = SystemColors.ControlText;
            this.btn6.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn6.Size = new Size(80, 60);
            this.btn6.TabIndex = 0x2a;
            this.btn6.Text = "[9999]";
            this.btn6.TextAlign = ContentAlignment.MiddleCenter;
            this.btn6.TopRightText = "f";
            this.btn6.Click += new EventHandler(this.btn_Click);
            this.btn8.BackColor = Color.Transparent;
            this.btn8.BaseColor = Color.White;
            this.btn8.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn8.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn8.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn8.DisableBackgroundColor = Color.Gray;
            this.btn8.DisableBorderColor = Color.Gray;
            this.btn8.DisableForeColor = Color.Gray;
            this.btn8.Font = new Font("宋体", 11f);
            this.btn8.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn8.ImageWidth = 30;
            this.btn8.Location = new Point(440, 0x86);
            this.btn8.Name = "btn8";
            this.btn8.NextLineFont = new Font("宋体", 9f);
            this.btn8.NextLineTxt = "默认营业员";
            this.btn8.NextLineTxtColor = SystemColors.ControlText;
            this.btn8.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn8.Size = new Size(80, 60);
            this.btn8.TabIndex = 0x29;
            this.btn8.Text = "[9999]";
            this.btn8.TextAlign = ContentAlignment.MiddleCenter;
            this.btn8.TopRightText = "h";
            this.btn8.Click += new EventHandler(this.btn_Click);
            this.btn10.BackColor = Color.Transparent;
            this.btn10.BaseColor = Color.White;
            this.btn10.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn10.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn10.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn10.DisableBackgroundColor = Color.Gray;
            this.btn10.DisableBorderColor = Color.Gray;
            this.btn10.DisableForeColor = Color.Gray;
            this.btn10.Font = new Font("宋体", 11f);
            this.btn10.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn10.ImageWidth = 30;
            this.btn10.Location = new Point(0xb0, 0xd3);
            this.btn10.Name = "btn10";
            this.btn10.NextLineFont = new Font("宋体", 9f);
            this.btn10.NextLineTxt = "默认营业员";
            this.btn10.NextLineTxtColor = SystemColors.ControlText;
            this.btn10.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn10.Size = new Size(80, 60);
            this.btn10.TabIndex = 40;
            this.btn10.Text = "[9999]";
            this.btn10.TextAlign = ContentAlignment.MiddleCenter;
            this.btn10.TopRightText = "j";
            this.btn10.Click += new EventHandler(this.btn_Click);
            this.btn14.BackColor = Color.Transparent;
            this.btn14.BaseColor = Color.White;
            this.btn14.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn14.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn14.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn14.DisableBackgroundColor = Color.Gray;
            this.btn14.DisableBorderColor = Color.Gray;
            this.btn14.DisableForeColor = Color.Gray;
            this.btn14.Font = new Font("宋体", 11f);
            this.btn14.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn14.ImageWidth = 30;
            this.btn14.Location = new Point(0xb0, 0x120);
            this.btn14.Name = "btn14";
            this.btn14.NextLineFont = new Font("宋体", 9f);
            this.btn14.NextLineTxt = "默认营业员";
            this.btn14.NextLineTxtColor = SystemColors.ControlText;
            this.btn14.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn14.Size = new Size(80, 60);
            this.btn14.TabIndex = 0x27;
            this.btn14.Text = "[9999]";
            this.btn14.TextAlign = ContentAlignment.MiddleCenter;
            this.btn14.TopRightText = "n";
            this.btn14.Click += new EventHandler(this.btn_Click);
            this.btn12.BackColor = Color.Transparent;
            this.btn12.BaseColor = Color.White;
            this.btn12.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn12.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn12.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn12.DisableBackgroundColor = Color.Gray;
            this.btn12.DisableBorderColor = Color.Gray;
            this.btn12.DisableForeColor = Color.Gray;
            this.btn12.Font = new Font("宋体", 11f);
            this.btn12.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn12.ImageWidth = 30;
            this.btn12.Location = new Point(440, 0xd3);
            this.btn12.Name = "btn12";
            this.btn12.NextLineFont = new Font("宋体", 9f);
            this.btn12.NextLineTxt = "默认营业员";
            this.btn12.NextLineTxtColor = SystemColors.ControlText;
            this.btn12.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn12.Size = new Size(80, 60);
            this.btn12.TabIndex = 0x26;
            this.btn12.Text = "[9999]";
            this.btn12.TextAlign = ContentAlignment.MiddleCenter;
            this.btn12.TopRightText = "l";
            this.btn12.Click += new EventHandler(this.btn_Click);
            this.btn11.BackColor = Color.Transparent;
            this.btn11.BaseColor = Color.White;
            this.btn11.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn11.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn11.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn11.DisableBackgroundColor = Color.Gray;
            this.btn11.DisableBorderColor = Color.Gray;
            this.btn11.DisableForeColor = Color.Gray;
            this.btn11.Font = new Font("宋体", 11f);
            this.btn11.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn11.ImageWidth = 30;
            this.btn11.Location = new Point(308, 0xd3);
            this.btn11.Name = "btn11";
            this.btn11.NextLineFont = new Font("宋体", 9f);
            this.btn11.NextLineTxt = "默认营业员";
            this.btn11.NextLineTxtColor = SystemColors.ControlText;
            this.btn11.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn11.Size = new Size(80, 60);
            this.btn11.TabIndex = 0x25;
            this.btn11.Text = "[9999]";
            this.btn11.TextAlign = ContentAlignment.MiddleCenter;
            this.btn11.TopRightText = "k";
            this.btn11.Click += new EventHandler(this.btn_Click);
            this.btn1.BackColor = Color.Transparent;
            this.btn1.BaseColor = Color.White;
            this.btn1.BorderColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.btn1.BottomRightFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn1.CornerFont = new Font("宋体", 13f, FontStyle.Bold);
            this.btn1.DisableBackgroundColor = Color.Gray;
            this.btn1.DisableBorderColor = Color.Gray;
            this.btn1.DisableForeColor = Color.Gray;
            this.btn1.Font = new Font("宋体", 11f);
            this.btn1.HoverColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn1.ImageWidth = 30;
            this.btn1.Location = new Point(0x2c, 0x3d);
            this.btn1.Name = "btn1";
            this.btn1.NextLineFont = new Font("宋体", 9f);
            this.btn1.NextLineTxt = "默认营业员";
            this.btn1.NextLineTxtColor = SystemColors.ControlText;
            this.btn1.SelectedColor = Color.FromArgb(0xfe, 0xf5, 230);
            this.btn1.Size = new Size(80, 60);
            this.btn1.TabIndex = 0x24;
            this.btn1.Text = "[9999]";
            this.btn1.TextAlign = ContentAlignment.MiddleCenter;
            this.btn1.TopRightText = "a";
            this.btn1.Click += new EventHandler(this.btn_Click);
            this.labelTitle1.BackColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.labelTitle1.BorderStyle = BorderStyle.FixedSingle;
            this.labelTitle1.Dock = DockStyle.Top;
            this.labelTitle1.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.labelTitle1.ForeColor = Color.White;
            this.labelTitle1.Location = new Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new Size(0x248, 50);
            this.labelTitle1.TabIndex = 0x23;
            this.labelTitle1.Text = "营业员查询信息";
            this.labelTitle1.TextAlign = ContentAlignment.MiddleCenter;
            this.plFooter.Controls.Add(this.btn_Cancel);
            this.plFooter.Controls.Add(this.btn_Enter);
            this.plFooter.Dock = DockStyle.Bottom;
            this.plFooter.Location = new Point(0, 0x16c);
            this.plFooter.Name = "plFooter";
            this.plFooter.Size = new Size(0x248, 0x44);
            this.plFooter.TabIndex = 0x34;
            this.plFooter.Paint += new PaintEventHandler(this.plFooter_Paint);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.CancelButton = this.btn_Cancel;
            base.ClientSize = new Size(600, 450);
            base.Controls.Add(this.plSaleMan);
            base.FormBorderStyle = FormBorderStyle.None;
            base.KeyPreview = true;
            base.Name = "FrmSalerList";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.FormClosing += new FormClosingEventHandler(this.FrmSalerList_FormClosing);
            base.Load += new EventHandler(this.FrmSalerList_Load);
            base.KeyDown += new KeyEventHandler(this.FrmSalerList_KeyDown);
            this.plSaleMan.ResumeLayout(false);
            this.plFooter.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void plFooter_Paint(object sender, PaintEventArgs e)
        {
            // DrawBorder takes left, top, right and bottom in that order; only the top edge has a
            // visible colour and width, giving a single grey line above the buttons.
            ControlPaint.DrawBorder(e.Graphics, this.plFooter.ClientRectangle, Color.Transparent, 0, ButtonBorderStyle.Solid, Color.FromArgb(0x99, 0x99, 0x99), 1, ButtonBorderStyle.Solid, Color.Transparent, 1, ButtonBorderStyle.Solid, Color.Transparent, 0, ButtonBorderStyle.Solid);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Tab moves the selection to the next label instead of moving focus.
            if (keyData == Keys.Tab)
            {
                this.TabKey();
            }
            if (keyData == Keys.Tab)
            {
                // Returning without calling the base keeps the standard dialog handling of Tab
                // from running.
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Falls back to id "9999" and the same default name the designer puts on each label as
        /// placeholder text.
        /// </summary>
        public void selectSaleMan()
        {
            if (this.SelectedItem != null)
            {
                this._saleMan = this.SelectedItem.key;
                this._saleName = this.SelectedItem.value;
            }
            else
            {
                this._saleMan = "9999";
                this._saleName = "默认营业员";
            }
        }

        private void SelectPayBtn(string btnName)
        {
            Control.ControlCollection controls = this.plSaleMan.Controls;
            this.clearSelectBtn();
            // Requires a label whose Tag was set by BindData; a null label or Tag would throw
            // here.
            SmartLabel label = controls[btnName] as SmartLabel;
            label.Selected = true;
            // BindData stores only the id in Tag, so the first part of the split is the whole id;
            // the name comes from NextLineTxt.
            string[] strArray = label.Tag.ToString().Split(new char[] { '|' });
            if (strArray.Length >= 1)
            {
                this.SelectedItem = new KeyValuePair<string> { key = strArray[0], value = label.NextLineTxt };
            }
            else
            {
                this.SelectedItem = null;
            }
        }

        /// <summary>
        /// Advances to the next label number and wraps to 1 past the last item on the page. With 5
        /// items and btn5 selected, 6 &gt; 5 gives btn1; with nothing selected it selects btn1.
        /// </summary>
        private void TabKey()
        {
            int num = 1;
            if (this.SelectedItem != null)
            {
                string str = string.Format("{0}", this.SelectedItem.key);
                if (str != null)
                {
                    Control.ControlCollection controls = this.plSaleMan.Controls;
                    string a = "";
                    foreach (object obj2 in controls)
                    {
                        SmartLabel label = obj2 as SmartLabel;
                        if (((label != null) && (label.Tag != null)) && (label.Tag.ToString() == str))
                        {
                            a = label.Name;
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(a))
                    {
                        int length = this.CurPageData.Count;
                        int num3 = short.Parse(a.Substring(3)) + 1;
                        if (num3 > length)
                        {
                            num3 = 1;
                        }
                        num = num3;
                    }
                }
            }
            if ((num >= 1) && (num <= 14))
            {
                Control control = this.plSaleMan.Controls["btn" + num];
                if ((control != null) && control.Visible)
                {
                    this.btn_Click(control, null);
                }
            }
        }

        /// <summary>
        /// KeyCode names are upper case, so both sides are lowered before comparing.
        /// </summary>
        private void AlphaKey(string alpha)
        {
            string str = alpha.ToLower();
            Control.ControlCollection controls = this.plSaleMan.Controls;
            foreach (object obj2 in controls)
            {
                SmartLabel label = obj2 as SmartLabel;
                if (((label != null) && label.Visible) && str.Equals(label.TopRightText.ToLower()))
                {
                    this.btn_Click(label, null);
                    return;
                }
            }
        }

        private bool HasNextPage
        {
            get
            {
                // With 30 rows and page size 14 there are Ceiling(30 / 14) = 3 pages, so a next
                // page exists for indexes 0 and 1 but not 2.
                return (((decimal) (this._pageIndex + 1)) < Math.Ceiling(((decimal) this._total) / ((decimal) this._pageSize)));
            }
        }

        private bool HasPreviousPage
        {
            get
            {
                return (this._pageIndex > 0);
            }
        }

        public List<KeyValuePair<string>> DataSource
        {
            get
            {
                return this._dataSource;
            }
            set
            {
                this._dataSource = value;
            }
        }

        private List<KeyValuePair<string>> CurPageData
        {
            get
            {
                // For page index 1 this returns items 14 to 27; the last page may be shorter, and
                // that count bounds the wrapping in DirectKey and TabKey.
                return Enumerable.ToList<KeyValuePair<string>>(Enumerable.Take<KeyValuePair<string>>(Enumerable.Skip<KeyValuePair<string>>(this.DataSource, this._pageIndex * this._pageSize), this._pageSize));
            }
        }

        public KeyValuePair<string> SelectedItem { get; set; }

        /// <summary>
        /// Set only by selectSaleMan, which the OK and Cancel paths call before closing.
        /// </summary>
        public string SaleMan
        {
            get
            {
                return this._saleMan;
            }
        }

        public string SaleName
        {
            get
            {
                return this._saleName;
            }
        }
    }
}
