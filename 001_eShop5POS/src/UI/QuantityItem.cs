using System;
using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS.UI
{
    /// <summary>
    /// 一行可选的明细：勾选框、名称、单价和数量（- / + 调整，初始为 1）。
    /// 数量每变一次触发 QuantityItemEvent，参数为单价乘以数量的变化量
    /// </summary>
    public class QuantityItem : UserControl
    {
        private readonly CheckBox _chkSelected = new CheckBox();
        private readonly Label _lblName = new Label();
        private readonly Label _lblPrice = new Label();
        private readonly Button _btnMinus = new Button();
        private readonly Label _lblQuantity = new Label();
        private readonly Button _btnPlus = new Button();
        private int _quantity = 1;

        public event QuantityItemEventHandler QuantityItemEvent;

        /// <param name="allowEdit">为 false 时数量不能调整</param>
        public QuantityItem(string itemNo, string itemName, string price, bool allowEdit)
        {
            ItemNo = itemNo;
            ItemName = itemName;
            Price = price;

            this.Height = 32;
            this.BackColor = Color.White;
            _chkSelected.Dock = DockStyle.Left;
            _chkSelected.Width = 22;
            _lblName.Dock = DockStyle.Fill;
            _lblName.Text = itemName;
            _lblName.AutoEllipsis = true;
            _lblName.TextAlign = ContentAlignment.MiddleLeft;
            _lblName.Click += delegate { _chkSelected.Checked = !_chkSelected.Checked; };
            _lblPrice.Dock = DockStyle.Right;
            _lblPrice.Width = 70;
            _lblPrice.Text = price;
            _lblPrice.TextAlign = ContentAlignment.MiddleRight;
            _btnMinus.Dock = DockStyle.Right;
            _btnMinus.Width = 28;
            _btnMinus.Text = "-";
            _btnMinus.Enabled = allowEdit;
            _btnMinus.Click += delegate { ChangeQuantity(-1); };
            _lblQuantity.Dock = DockStyle.Right;
            _lblQuantity.Width = 36;
            _lblQuantity.TextAlign = ContentAlignment.MiddleCenter;
            _lblQuantity.Text = _quantity.ToString();
            _btnPlus.Dock = DockStyle.Right;
            _btnPlus.Width = 28;
            _btnPlus.Text = "+";
            _btnPlus.Enabled = allowEdit;
            _btnPlus.Click += delegate { ChangeQuantity(1); };

            this.Controls.Add(_lblName);
            this.Controls.Add(_lblPrice);
            this.Controls.Add(_btnMinus);
            this.Controls.Add(_lblQuantity);
            this.Controls.Add(_btnPlus);
            this.Controls.Add(_chkSelected);
        }

        public string ItemNo { get; private set; }

        public string ItemName { get; private set; }

        public string Price { get; private set; }

        public string Quantity
        {
            get { return _quantity.ToString(); }
        }

        public bool Selected
        {
            get { return _chkSelected.Checked; }
            set { _chkSelected.Checked = value; }
        }

        private void ChangeQuantity(int delta)
        {
            if (_quantity + delta < 0)
            {
                return;
            }
            _quantity += delta;
            _lblQuantity.Text = _quantity.ToString();
            decimal price;
            decimal.TryParse(Price, out price);
            if (QuantityItemEvent != null)
            {
                QuantityItemEvent(price * delta);
            }
        }
    }
}
