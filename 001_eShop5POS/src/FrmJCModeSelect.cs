using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 寄存方式选择：原单寄存、整单寄存或单品寄存（下一件录入的商品记为寄存）；退出时 isCancelJC 为真
    /// </summary>
    public partial class FrmJCModeSelect : FrmBase
    {
        public FrmMainNew _frmMainNew;
        public bool isCancelJC = true;
        public bool IsOriJCFlow { get; private set; }
        public bool IsAllItemJC { get; private set; }
        public bool IsJCItemNo { get; private set; }

        public FrmJCModeSelect()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void Choose(bool oriFlow, bool allItem, bool itemNo)
        {
            IsOriJCFlow = oriFlow;
            IsAllItemJC = allItem;
            IsJCItemNo = itemNo;
            isCancelJC = false;
            this.DialogResult = DialogResult.OK;
        }

        private void btnOriFlow_Click(object sender, EventArgs e)
        {
            Choose(true, false, false);
        }

        private void btnAllItem_Click(object sender, EventArgs e)
        {
            Choose(false, true, false);
        }

        private void btnItemNo_Click(object sender, EventArgs e)
        {
            Choose(false, false, true);
        }

        private void FrmJCModeSelect_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    btnOriFlow_Click(null, null);
                    break;
                case Keys.F2:
                    btnAllItem_Click(null, null);
                    break;
                case Keys.F3:
                    btnItemNo_Click(null, null);
                    break;
            }
        }
    }
}
