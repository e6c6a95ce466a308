/*
 * Wraps the uppercase code text box with an on-screen keyboard that can be toggled on and off. The
 * constructor wires focus, text-change, leave and key-press handlers to txtCode, and each text
 * change sets the text colour back to black and is passed on through OnCodeChange. The first click
 * on the keyboard picture builds a panel holding a NumAbcKeyBoard bound to txtCode and adds it to
 * the hosting form. Later clicks hide or show that same panel and report the new state through
 * KeyBoardClick. HideKeyBoard and ShowKeyBoard do nothing until that first click has created the
 * panel.
 */
using Newtonsoft.Json;
using EVMETOR.ESHOP5.Kezhi;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace eShop5POS.PosFrm
{
    public partial class UC_Code : UserControl
    {

        #region 事件
        public delegate void CodeChangeHandler(object sender, EventArgs e);

        public event CodeChangeHandler OnCodeChange;
        /// <summary>
        /// Raised by txtCode_KeyDown with this control, not the text box, as sender.
        /// </summary>
        public event System.Windows.Forms.KeyEventHandler KeyDown;
        #endregion

        #region 属性
        public TextBox TxtCode { get { return txtCode; } set { txtCode = value; } }

        public bool BindCodeLeaveEvent { get; set; }

        public bool IsOpen { get; set; }
        /// <summary>
        /// 键盘高
        /// </summary>
        public int KeyBoardHeight { get; set; }


        /// <summary>
        /// Reading trims the text, so " A1 " reads as "A1"; setting writes the value as given.
        /// </summary>
        public string CodeValue { get { return txtCode.Text.Trim(); } set { txtCode.Text = value; } }
        #endregion

        public void Fresh()
        {

        }

        #region 变量

        Dictionary<string, string> _value = new Dictionary<string, string>();
        public string _defautMsg = "按货号,助记码筛选";
        TextBox _txtCode = new TextBox();
        #endregion

        public UC_Code()
        {
            InitializeComponent();

            // Default of 200 sets both the keyboard panel's height and its vertical placement in
            // pbKeyB_Click.
            KeyBoardHeight = 200;



            txtCode.GotFocus += new EventHandler(txtCode_GotFocus);
            txtCode.TextChanged += new EventHandler(txtCode_TextChanged);
            txtCode.Leave += new EventHandler(txtCode_Leave);
            txtCode.KeyPress += (s, e) =>
            {
                // Any typed character found among _value's values is swallowed before it reaches
                // the text box.
                if (_value.Values.Contains(e.KeyChar.ToString()))
                {
                    e.Handled = true;
                }
            };
        }



        #region 事件




        void txtCode_GotFocus(object sender, EventArgs e)
        {
            // When the box still shows the placeholder, selecting all of it lets the first
            // keystroke replace it.
            if (txtCode.Text == _defautMsg)
            {
                txtCode.SelectAll();
                txtCode.ForeColor = Color.Black;
            }

        }




        void txtCode_KeyDown(object sender, KeyEventArgs e)
        {

            if (KeyDown != null)
            {
                KeyDown(this, e);
            }
        }

        /// <summary>
        /// The body is empty and the base method is not called, so key presses sent to the user
        /// control itself raise no KeyDown handlers.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {

        }

        void txtCode_TextChanged(object sender, EventArgs e)
        {


            // Text other than the placeholder is always drawn black.
            if (txtCode.Text != _defautMsg)
            {
                txtCode.ForeColor = Color.Black;
            }


            if (OnCodeChange != null)
            {
                OnCodeChange(sender, e);
            }
        }

        public void HideKeyBoard()
        {
            if (_pnlKeyBoard != null && _pnlKeyBoard.Visible)
            {
                _pnlKeyBoard.Hide();
            }
        }

        public void ShowKeyBoard()
        {
            if (_pnlKeyBoard != null)
            {
                _pnlKeyBoard.Show();
            }
        }

        public int AdjustmentPositionY { get; set; }
        Panel _pnlKeyBoard;

        public Action<bool> KeyBoardClick;

        /// <summary>
        /// 编辑宽度
        /// </summary>
        public int PadRightWidth;
        private void pbKeyB_Click(object sender, EventArgs e)
        {
            // The panel is built only once; later clicks reuse it.
            if (_pnlKeyBoard == null)
            {
                Point p = new Point(0, 0);
                Form frm = this.FindForm();

                if (frm.WindowState == FormWindowState.Maximized)
                {
                    p = this.PointToScreen(frm.Location);
                    // With a maximized form, the panel goes below the control when there is not
                    // enough room above: p.Y=150 becomes 150+60+3=213, while p.Y=500 becomes
                    // 500-200-3=297.
                    if (p.Y <= KeyBoardHeight)
                    {
                        p.Y = p.Y + this.Height + 3;
                    }
                    else
                    {
                        p.Y = p.Y - KeyBoardHeight - 3;
                    }
                }
                else
                {
                    p = frm.PointToScreen(this.Location);
                    // With a form that is not maximized, the panel sits so that it ends a control
                    // height above the form's bottom, and the point is converted back to form
                    // client coordinates.
                    p.Y = frm.Location.Y + frm.Height - this.Height - KeyBoardHeight;
                    p = frm.PointToClient(p);
                }

                // The panel stretches to the form's right edge less PadRightWidth; a 1024-wide
                // form with X=100 and a pad of 24 gives 900.
                var padwidth = frm.Width - p.X - this.PadRightWidth;

                _pnlKeyBoard = new Panel() { Name = "pnlKeyBoard", Size = new System.Drawing.Size(padwidth, KeyBoardHeight), Location = p };
                NumAbcKeyBoard kb = new NumAbcKeyBoard() { Name = "kbInput", Dock = DockStyle.Fill, ControlFocus = txtCode };
                // This adds a second Leave subscription on top of the one made in the constructor.
                if (this.BindCodeLeaveEvent)
                {
                    txtCode.Leave += new EventHandler(txtCode_Leave);
                }
                _pnlKeyBoard.Controls.Add(kb);
                frm.Controls.Add(_pnlKeyBoard);
                _pnlKeyBoard.BringToFront();
                txtCode.Focus();
                _pnlKeyBoard.Show();
                if (KeyBoardClick != null)
                {
                    KeyBoardClick(true);
                }
            }
            else if (_pnlKeyBoard.Visible)
            {
                _pnlKeyBoard.Hide();
                if (KeyBoardClick != null)
                {
                    KeyBoardClick(false);
                }
            }
            else
            {
                txtCode.Focus();
                _pnlKeyBoard.Show();
                if (KeyBoardClick != null)
                {
                    KeyBoardClick(true);
                }
            }

        }

        private void txtCode_Leave(object sender, EventArgs e)
        {
            if (_pnlKeyBoard != null)
            {
            }
        }

        private void pbHandW_Click(object sender, EventArgs e)
        {

        }

        private void pbPrint_Click(object sender, EventArgs e)
        {
            // Flips IsAutoHand and gives focus back to the code box.
            this.IsAutoHand = !this.IsAutoHand;


            txtCode.Enabled = true;
            txtCode.Focus();
        }

        public bool IsAutoHand;

        private void UC_Code_Load(object sender, EventArgs e)
        {

            // Runs once, when the control is loaded.
            ShowDefaultMsg();
        }


        public void ShowDefaultMsg()
        {


        }
        #endregion
    }
}
