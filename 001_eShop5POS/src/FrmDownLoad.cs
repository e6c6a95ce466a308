using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 条码秤下传：把生成的 PLUIN.txt 交给条码秤传秤程序读取的文件(电子秤设置的 bs_filename)
    /// </summary>
    public partial class FrmDownLoad : FrmBase
    {
        private readonly string _scaleType;
        private string _source;
        private string _target;

        public FrmDownLoad(string scaleType)
        {
            InitializeComponent();
            _scaleType = scaleType;
        }

        private void FrmDownLoad_Load(object sender, EventArgs e)
        {
            _source = Application.StartupPath + "\\PLUIN.txt";
            _target = Gfunc.GetLocalSysParam("app_env", "bs_filename", "c:\\output.txt", RetailGlobal.BaSetting);
            lbTitle.Text = string.Format("电子秤下传 [{0}]", _scaleType);
            lblTarget.Text = "下传到：" + _target;
            if (!File.Exists(_source))
            {
                lblFile.Text = "未找到商品文件：" + _source;
                btnOk.Enabled = false;
                return;
            }
            string[] lines = File.ReadAllLines(_source, Encoding.GetEncoding("gb2312"));
            lstLines.Items.AddRange(lines);
            lblFile.Text = string.Format("商品文件：{0}  共{1}行", _source, lines.Length);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                File.Copy(_source, _target, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("下传失败：" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            MessageBox.Show("下传成功", RetailGlobal.AppTitle);
            DialogResult = DialogResult.OK;
        }
    }
}
