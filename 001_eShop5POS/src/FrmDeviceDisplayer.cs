using System;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 新增(设备名为空)或修改顾客显示屏设备参数
    /// </summary>
    public partial class FrmDeviceDisplayer : FrmBase
    {
        private readonly string _devName;
        private t_sys_pos_display _display;

        public FrmDeviceDisplayer(string devName)
        {
            InitializeComponent();
            _devName = devName ?? "";
        }

        private void FrmDeviceDisplayer_Load(object sender, EventArgs e)
        {
            if (_devName != "")
            {
                _display = RetailGlobal.Bll.GetPosDisplay(_devName);
            }
            if (_display == null)
            {
                _display = new t_sys_pos_display { port_type = "COM1", baudrate = 9600, parity = "N", databit = 8, stopbit = 1 };
                lbTitle.Text = "新增顾客显示屏";
            }
            else
            {
                txtName.Text = _display.dev_name;
                txtName.ReadOnly = true;
                lbTitle.Text = "修改顾客显示屏";
            }
            propertyGrid1.SelectedObject = _display;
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
            _display.dev_name = name;
            bool ok;
            try
            {
                ok = txtName.ReadOnly ? RetailGlobal.Bll.UpdatePosDisplayer(_display) : RetailGlobal.Bll.AddPosDisplayer(_display);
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
