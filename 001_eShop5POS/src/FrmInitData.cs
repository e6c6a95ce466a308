using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace eShop5POS
{
    /// <summary>
    /// 初始化POS信息：填写服务器地址、门店编号、POS机号，绑定本机并生成Application.xml；
    /// FrmInitData(true)为重新注册本机
    /// </summary>
    public partial class FrmInitData : FrmBase
    {
        private readonly bool _isReRegister;
        private bool _isConnected;

        public FrmInitData() : this(false)
        {
        }

        public FrmInitData(bool isReRegister)
        {
            InitializeComponent();
            _isReRegister = isReRegister;
            if (isReRegister)
            {
                lbTitle.Text = "重新注册POS机";
            }
        }

        private static string XmlFile
        {
            get { return Application.StartupPath + "\\Application.xml"; }
        }

        private void FrmInitData_Load(object sender, EventArgs e)
        {
            if (!File.Exists(XmlFile))
            {
                return;
            }
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.Load(XmlFile);
                txtServerUrl.Text = NodeText(xd, "ServerUrl");
                cbBranch.Text = NodeText(xd, "BranchNo");
                cbPos.Text = NodeText(xd, "PosId");
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
            }
        }

        private static string NodeText(XmlDocument xd, string name)
        {
            XmlNode xn = xd.SelectSingleNode("applicationConfig/" + name);
            return xn == null ? "" : xn.InnerText.Trim();
        }

        private string ServerUrl
        {
            get
            {
                string url = txtServerUrl.Text.Trim();
                if (url.Length > 0 && !url.EndsWith("/"))
                {
                    url += "/";
                }
                return url;
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (ServerUrl == "")
            {
                lblMsg.Text = "请输入服务器地址";
                txtServerUrl.Focus();
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                RetailGlobal.ServerBll.ServerUrl = ServerUrl;
                RetailGlobal.WebPosServicePath = "ProCode/Rtm/PosService.asmx";
                string branchNo = cbBranch.Text.Trim();
                string posId = cbPos.Text.Trim();
                DataTable dtBranch = RetailGlobal.ServerBll.GetBranchList();
                cbBranch.DisplayMember = "branch_no";
                cbBranch.ValueMember = "branch_no";
                cbBranch.DataSource = dtBranch;
                cbBranch.Text = branchNo;
                DataTable dtPos = RetailGlobal.ServerBll.GetPosList();
                cbPos.DisplayMember = "pos_id";
                cbPos.ValueMember = "pos_id";
                cbPos.DataSource = dtPos;
                cbPos.Text = posId;
                _isConnected = true;
                lblMsg.Text = "服务器连接成功，请选择门店编号和POS机号";
            }
            catch (Exception ex)
            {
                _isConnected = false;
                lblMsg.Text = "服务器连接失败：" + ex.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string branchNo = cbBranch.Text.Trim();
            string posId = cbPos.Text.Trim();
            if (ServerUrl == "")
            {
                lblMsg.Text = "请输入服务器地址";
                txtServerUrl.Focus();
                return;
            }
            if (branchNo == "")
            {
                lblMsg.Text = "请输入门店编号";
                cbBranch.Focus();
                return;
            }
            if (posId == "")
            {
                lblMsg.Text = "请输入POS机号";
                cbPos.Focus();
                return;
            }
            if (!_isConnected)
            {
                btnConnect_Click(null, null);
            }
            if (_isConnected)
            {
                try
                {
                    // 该机号已被其他机器使用时返回其地址
                    string otherMac = RetailGlobal.ServerBll.GetOtherPosMac(posId, RetailGlobal.LocalMac);
                    if (!string.IsNullOrEmpty(otherMac) && otherMac != RetailGlobal.LocalMac
                        && MessageBox.Show(string.Format("POS机号[{0}]已被其他机器注册，是否改为注册本机？", posId), RetailGlobal.AppTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                    if (!RetailGlobal.ServerBll.UpdatePosMac(branchNo, posId, RetailGlobal.LocalMac))
                    {
                        lblMsg.Text = "注册POS机失败";
                        return;
                    }
                }
                catch (Exception ex)
                {
                    lblMsg.Text = "注册POS机失败：" + ex.Message;
                    return;
                }
            }
            else if (_isReRegister)
            {
                return;
            }
            try
            {
                XmlDocument xd = new XmlDocument();
                XmlElement root = xd.CreateElement("applicationConfig");
                xd.AppendChild(xd.CreateXmlDeclaration("1.0", "utf-8", null));
                xd.AppendChild(root);
                root.AppendChild(xd.CreateElement("ServerUrl")).InnerText = ServerUrl;
                root.AppendChild(xd.CreateElement("PosId")).InnerText = posId;
                root.AppendChild(xd.CreateElement("BranchNo")).InnerText = branchNo;
                xd.Save(XmlFile);
            }
            catch (Exception ex)
            {
                lblMsg.Text = "保存配置失败：" + ex.Message;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void FrmInitData_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                btnConnect_Click(null, null);
                e.Handled = true;
            }
        }
    }
}
