/*
 * Shows a paged 4×3 grid of cooking practices loaded from RetailGlobal.Bll and lets the user
 * toggle up to eight of them by mouse or hotkey. Load fetches the table once into _allPractices
 * and computes _pageCount. LoadControls rebuilds the grid for _pageIndex, and the paging handlers
 * move that index and refresh the arrow buttons. Selection state lives in _choosedItems (names),
 * SelectedItems (MakeMethod values) and each button's BaseColor, which LoadControls restores from
 * _choosedItems so choices survive paging. OK fills KitchenPractices and closes with
 * DialogResult.Yes; Esc clears everything and closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using eShop5POS.Common;

namespace eShop5POS
{
    public class FrmPractices : FrmBase
    {
        /// <summary>
        /// Names (code_name text) of the chosen practices in click order; they feed
        /// KitchenPractices and the re-highlighting of buttons after a page change.
        /// </summary>
        IList<string> _choosedItems { get; set; }
        /// <summary>
        /// Comma-joined chosen names, set only by btnOK_Click and emptied by btnEsc_Click.
        /// </summary>
        public string KitchenPractices { get; private set; }
        /// <summary>
        /// Kept in step with _choosedItems by btn_Click and reset to an empty list on cancel.
        /// </summary>
        public List<MakeMethod> SelectedItems { get; set; }
        public string _currentPractices = string.Empty;
        int _pageIndex = 1;

        public FrmPractices()
        {
            InitializeComponent();
            KitchenPractices = string.Empty;

            _choosedItems = new List<string>();
            this.SelectedItems = new List<MakeMethod>();

            btnNext.Click += new EventHandler(btnNext_Click);
            btnPrevious.Click += new EventHandler(btnPrevious_Click);
            this.KeyDown += new KeyEventHandler(FrmPractices_KeyDown);
        }

        DataTable _allPractices = null;
        /// <summary>
        /// Stays 0 when the table is null or empty, so btnNext stays hidden because 1 &lt; 0 is
        /// false.
        /// </summary>
        int _pageCount = 0;
        /// <summary>
        /// Unselected colour. btn_Click compares BaseColor against it to decide between select and
        /// deselect, so the two colours double as selection state.
        /// </summary>
        Color _defaultColor = Color.FromArgb(255, 223, 160);
        Color _lightColor = Color.FromArgb(146, 76, 4);
        /// <summary>
        /// One label per grid cell in order. The n-th button on any page gets _hotKeys[n-1], so
        /// keys are page-relative.
        /// </summary>
        string[] _hotKeys = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "A", "B", "C" };

        private void FrmPractices_Load(object sender, EventArgs e)
        {
            //查出所有做法
            _allPractices = RetailGlobal.Bll.GetItemDoMemo();
            if (_allPractices != null && _allPractices.Rows.Count > 0)
            {
                // Ceiling division by 12 cells per page. For example, 25 rows gives 25 % 12 = 1,
                // so 25 / 12 + 1 = 3 pages, and the last page holds one practice.
                _pageCount = _allPractices.Rows.Count % 12 == 0 ? _allPractices.Rows.Count / 12 : (_allPractices.Rows.Count / 12) + 1;
            }

            LoadControls();
            btnPrevious.Visible = _pageIndex > 1;
            btnNext.Visible = _pageIndex < _pageCount;

            btnNext.Focus();
        }

        /// <summary>
        /// Works because KeyPreview is set in InitializeComponent, so keys reach the form even when
        /// a child control has focus. Digits (top row or keypad) and A–C pick a cell; arrows,
        /// PageUp/PageDown and keypad +/- page; Esc and Enter route to cancel and confirm.
        /// </summary>
        private void FrmPractices_KeyDown(object sender, KeyEventArgs e)
        {
            var key = string.Empty;
            switch (e.KeyCode)
            {
                case Keys.D1:
                case Keys.NumPad1:
                    key = "1";
                    break;
                case Keys.D2:
                case Keys.NumPad2:
                    key = "2";
                    break;
                case Keys.D3:
                case Keys.NumPad3:
                    key = "3";
                    break;
                case Keys.D4:
                case Keys.NumPad4:
                    key = "4";
                    break;
                case Keys.D5:
                case Keys.NumPad5:
                    key = "5";
                    break;
                case Keys.D6:
                case Keys.NumPad6:
                    key = "6";
                    break;
                case Keys.D7:
                case Keys.NumPad7:
                    key = "7";
                    break;
                case Keys.D8:
                case Keys.NumPad8:
                    key = "8";
                    break;
                case Keys.D9:
                case Keys.NumPad9:
                    key = "9";
                    break;
                case Keys.A:
                    key = "A";
                    break;
                case Keys.B:
                    key = "B";
                    break;
                case Keys.C:
                    key = "C";
                    break;
                case Keys.PageUp:
                case Keys.Left:
                case Keys.Up:
                case Keys.Subtract:
                    btnPrevious_Click(btnPrevious, EventArgs.Empty);
                    return;
                case Keys.PageDown:
                case Keys.Right:
                case Keys.Down:
                case Keys.Add:
                    btnNext_Click(btnNext, EventArgs.Empty);
                    return;
                case Keys.Escape:
                    btnEsc_Click(btnEsc, EventArgs.Empty);
                    return;
                case Keys.Enter:
                    btnOK_Click(btnOK, EventArgs.Empty);
                    return;
            }
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            // Matches the key against the "[x]" labels, so "7" finds "[7]". A key with no button
            // on a short last page finds nothing and is ignored.
            var btn = tlpPractices.Controls.OfType<ButtonForItem>().SingleOrDefault(
                b => b.MyUpText.Contains(key));
            if (btn == null)
            {
                return;
            }
            btn_Click(btn, EventArgs.Empty);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // On page 1 the decrement gives 0, which LoadControls clamps back to 1 before
            // redrawing page 1.
            if (_pageIndex < 1)
            { return; }
            _pageIndex--;
            LoadControls();

            btnPrevious.Visible = _pageIndex > 1;
            btnNext.Visible = _pageIndex < _pageCount;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_pageIndex >= _pageCount)
                return;
            _pageIndex++;
            LoadControls();
            btnPrevious.Visible = _pageIndex > 1;
            btnNext.Visible = _pageIndex < _pageCount;

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // At least one choice is required; after the message the dialog stays open.
            if (_choosedItems.Count == 0)
            {
                MessageBox.Show("当前没有选择的做法!",RetailGlobal.AppTitle);
                return;
            }

            // Appends each name plus a comma, then drops the final comma, so choices x and y give
            // "x,y".
            _choosedItems.ToList().ForEach(s => { this.KitchenPractices = this.KitchenPractices + s + ","; });
            if (this.KitchenPractices.EndsWith(","))
            {
                this.KitchenPractices = this.KitchenPractices.Substring(0, this.KitchenPractices.Length - 1);
            }

            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            // Empties every output so a caller reading the properties after Cancel gets empty
            // results.
            _choosedItems.Clear();
            this.SelectedItems = new List<MakeMethod>();
            this.KitchenPractices = string.Empty;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Builds one ButtonForItem per row on the current page, rows (_pageIndex - 1) * 12 through
        /// that plus 11, after clearing the grid's previous buttons.
        /// </summary>
        private void LoadControls()
        {
            if (_allPractices == null || _allPractices.Rows.Count == 0)
            {
                return;
            }

            if (_pageIndex < 1)
            {
                _pageIndex = 1;
            }
            if (_pageIndex > _pageCount)
            {
                _pageIndex = _pageCount;
            }

            // For example, page 3 of 25 rows skips 24 and takes the single remaining row.
            var list = _allPractices.Rows.OfType<DataRow>().Skip((_pageIndex - 1) * 12).Take(12).ToList();
            int i = 1, row = 0, column = 0;
            tlpPractices.Controls.Clear();
            foreach (var p in list)
            {
                var b = new ButtonForItem();
                b.Name = "btn" + p["code_id"].ToString();
                b.IsItem = false;
                b.MyText = p["code_name"].ToString();
                b.MyUpText = "[" + _hotKeys[i - 1] + "]";
                // The price text comes from the english_name column. It shows "¥" plus the value
                // only when the column is non-null, non-empty and SIString.TryDec of it is
                // nonzero; otherwise it is blank.
                b.MyDownText = ((p["english_name"] != DBNull.Value) && (p["english_name"] != null && !string.IsNullOrEmpty(p["english_name"].ToString())) && SIString.TryDec(p["english_name"]) != 0) ? "¥" + SIString.TryStr(p["english_name"]) : "";
                b.Dock = DockStyle.Fill;
                b.DisplayStyle = DisplayStyle.MakeMethod;
                b.MyForeColor = Color.Black;
                // _price is null when english_name is DBNull, otherwise SIString.TryDec's result,
                // which can be 0 even though no price text is shown.
                b.MakeMethod = new MakeMethod
                {
                    _hotKey = "[" + _hotKeys[i - 1] + "]",
                    _name = p["code_name"].ToString(),
                    _price = (p["english_name"] != DBNull.Value && p["english_name"] != null) ? (decimal?)SIString.TryDec(p["english_name"]) : null
                };
                // Highlighting goes by name, so a practice chosen earlier stays lit when the user
                // pages back to it.
                b.BaseColor = _choosedItems.Contains(b.MyText) ? _lightColor : _defaultColor;
                b.Click += new EventHandler(btn_Click);
                // Maps the 1-based i to row = ceil(i / 4) and column = ((i - 1) % 4) + 1. For
                // example, i = 5 gives row 2, column 1, placed at cell (0, 1), and i = 12 goes to
                // cell (3, 2).
                row = i % 4 == 0 ? i / 4 : (i / 4) + 1;
                column = i % 4 == 0 ? 4 : i % 4;
                tlpPractices.Controls.Add(b);
                tlpPractices.SetCellPosition(b, new TableLayoutPanelCellPosition(column - 1, row - 1));

                i++;
            }

        }

        /// <summary>
        /// Toggles one practice. An unselected button turns light and is added to both lists; a
        /// selected one reverts and is removed from both. FrmPractices_KeyDown also calls this with
        /// the hotkey-matched button.
        /// </summary>
        void btn_Click(object sender, EventArgs e)
        {
            var b = sender as ButtonForItem;
            if (b == null) { return; }
            if (b.BaseColor == _defaultColor)
            {
                // The ninth addition is refused with a message, while deselecting always works.
                if (_choosedItems.Count >= 8)
                {
                    MessageBox.Show("每种商品最多只能选择8种做法!", RetailGlobal.AppTitle);
                    return;
                }
                b.BaseColor = _lightColor;
                _choosedItems.Add(b.MyText);
                this.SelectedItems.Add(b.MakeMethod);
            }
            else
            {
                b.BaseColor = _defaultColor;
                _choosedItems.Remove(b.MyText);
                // MakeMethod is a struct, so this removes by value; a button rebuilt by
                // LoadControls after paging away and back holds an equal one.
                this.SelectedItems.Remove(b.MakeMethod);
            }
            b.Refresh();
        }

        #region WindowsF窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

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

        /// <summary>
        /// Builds the layout. Other code depends on KeyPreview, on the 4-column, 3-row tlpPractices
        /// grid that matches the 12 hotkeys, and on the Load handler hookup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPractices));
            this.lbTitle = new eShop5POS.LabelTitle(this.components);
            this.panMain = new eShop5POS.PanelEx(this.components);
            this.panelExt1 = new eShop5POS.PanelExt(this.components);
            this.btnEsc = new eShop5POS.ButtonEx(this.components);
            this.btnOK = new eShop5POS.ButtonEx(this.components);
            this.tlpPractices = new System.Windows.Forms.TableLayoutPanel();
            this.btnPrevious = new eShop5POS.ButtonForPos();
            this.btnNext = new eShop5POS.ButtonForPos();
            this.panMain.SuspendLayout();
            this.panelExt1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrevious)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(556, 50);
            this.lbTitle.TabIndex = 2;
            this.lbTitle.Text = "选择做法";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panMain
            // 
            this.panMain.BackColor = System.Drawing.Color.White;
            this.panMain.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.panMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.panMain.Controls.Add(this.btnEsc);
            this.panMain.Controls.Add(this.btnOK);
            this.panMain.Controls.Add(this.panelExt1);
            this.panMain.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.IsFastTot = false;
            this.panMain.Location = new System.Drawing.Point(0, 50);
            this.panMain.Name = "panMain";
            this.panMain.RoundeStyle = eShop5POS.RoundStyle.None;
            this.panMain.Size = new System.Drawing.Size(556, 377);
            this.panMain.TabIndex = 3;
            // 
            // panelExt1
            // 
            this.panelExt1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelExt1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelExt1.Controls.Add(this.btnNext);
            this.panelExt1.Controls.Add(this.btnPrevious);
            this.panelExt1.Controls.Add(this.tlpPractices);
            this.panelExt1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExt1.Location = new System.Drawing.Point(0, 0);
            this.panelExt1.Name = "panelExt1";
            this.panelExt1.Size = new System.Drawing.Size(556, 318);
            this.panelExt1.TabIndex = 0;
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.ForeColor = System.Drawing.Color.Transparent;
            this.btnEsc.Location = new System.Drawing.Point(291, 328);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(120, 40);
            this.btnEsc.TabIndex = 8;
            this.btnEsc.Text = "取消(Esc)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(149, 328);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 40);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tlpPractices
            // 
            this.tlpPractices.ColumnCount = 4;
            this.tlpPractices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPractices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPractices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPractices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPractices.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpPractices.Location = new System.Drawing.Point(0, 0);
            this.tlpPractices.Name = "tlpPractices";
            this.tlpPractices.RowCount = 3;
            this.tlpPractices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpPractices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpPractices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tlpPractices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPractices.Size = new System.Drawing.Size(556, 276);
            this.tlpPractices.TabIndex = 1;
            // 
            // btnPrevious
            // 
            this.btnPrevious.DrawBorder = false;
            this.btnPrevious.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnPrevious.IsCls = false;
            this.btnPrevious.IsGrass = false;
            this.btnPrevious.IsItem = false;
            this.btnPrevious.IsUpDown = false;
            this.btnPrevious.Location = new System.Drawing.Point(165, 280);
            this.btnPrevious.MyForeColor = System.Drawing.Color.Empty;
            this.btnPrevious.MyText = "<";
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnPrevious.Size = new System.Drawing.Size(104, 33);
            this.btnPrevious.TabIndex = 2;
            this.btnPrevious.TabStop = false;
            // 
            // btnNext
            // 
            this.btnNext.DrawBorder = false;
            this.btnNext.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNext.IsCls = false;
            this.btnNext.IsGrass = false;
            this.btnNext.IsItem = false;
            this.btnNext.IsUpDown = false;
            this.btnNext.Location = new System.Drawing.Point(291, 280);
            this.btnNext.MyForeColor = System.Drawing.Color.Empty;
            this.btnNext.MyText = ">";
            this.btnNext.Name = "btnNext";
            this.btnNext.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNext.Size = new System.Drawing.Size(104, 33);
            this.btnNext.TabIndex = 3;
            this.btnNext.TabStop = false;
            // 
            // FrmPractices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(556, 427);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmPractices";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Load += new System.EventHandler(this.FrmPractices_Load);
            this.panMain.ResumeLayout(false);
            this.panelExt1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrevious)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            this.ResumeLayout(false);

        }

        private LabelTitle lbTitle;
        private PanelEx panMain;
        private PanelExt panelExt1;
        private ButtonEx btnEsc;
        private ButtonEx btnOK;
        private System.Windows.Forms.TableLayoutPanel tlpPractices;
        private ButtonForPos btnNext;
        private ButtonForPos btnPrevious;

        #endregion
    }
}
