using System;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 新增(设备名为空)或修改小票打印机设备参数
    /// </summary>
    public partial class FrmDevicePrinter : FrmBase
    {
        private readonly string _devName;
        private t_sys_pos_printer _printer;

        public FrmDevicePrinter(string devName)
        {
            InitializeComponent();
            _devName = devName ?? "";
        }

        private void FrmDevicePrinter_Load(object sender, EventArgs e)
        {
            if (_devName != "")
            {
                _printer = RetailGlobal.Bll.GetPosPrinter(_devName);
            }
            if (_printer == null)
            {
                _printer = new t_sys_pos_printer { port_type = "COM1", baudrate = 9600, parity = "N", databit = 8, stopbit = 1 };
                lbTitle.Text = "新增小票打印机";
            }
            else
            {
                txtName.Text = _printer.dev_name;
                txtName.ReadOnly = true;
                lbTitle.Text = "修改小票打印机";
            }
            propertyGrid1.SelectedObject = _printer;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name == "")
            {
                MessageBox.Show("请输入设备名称！", RetailGlobal.AppTitle);
                txtName.Focus();
                return;
            }
            _printer.dev_name = name;
            bool ok;
            try
            {
                ok = txtName.ReadOnly ? RetailGlobal.Bll.UpdatePosPrinter(_printer) : RetailGlobal.Bll.AddPosPrinter(_printer);
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存失败：" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (!ok)
            {
                MessageBox.Show("保存失败！", RetailGlobal.AppTitle);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
