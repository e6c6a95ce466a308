using System;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.WebServicePosInfo;

namespace eShop5POS
{
    /// <summary>
    /// 新增计次方案：录入方案编号、卡种、金额、次数与有效天数，保存到后台后返回 StoreInfo
    /// </summary>
    public partial class FrmJiCiPlanAdd : FrmBase
    {
        private readonly string _branchNo;

        /// <summary>
        /// 保存成功的方案
        /// </summary>
        public t_rm_vip_storedinfo StoreInfo { get; private set; }

        public FrmJiCiPlanAdd(string branchNo, string branchName, string serverTypeCode, string serverTypeName)
        {
            InitializeComponent();
            _branchNo = branchNo;
            this.lbBranch.Text = "[" + branchNo + "]" + branchName;
            this.lbServerType.Text = serverTypeName;
            this.cbFlag.Items.AddRange(new object[] { new ListItem("普通卡", "0"), new ListItem("月卡", "1"), new ListItem("季卡", "2"), new ListItem("年卡", "3"), new ListItem("半年卡", "4") });
            this.cbFlag.SelectedIndex = 0;
        }

        private void cbFlag_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool normal = this.cbFlag.SelectedIndex == 0;
            this.txtCount.Enabled = normal;
            this.txtDays.Enabled = normal;
        }

        private void FrmJiCiPlanAdd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string serverNo = this.txtServerNo.Text.Trim();
            decimal amt = SIString.TryDec(this.txtAmt.Text.Trim());
            string flag = ((ListItem)this.cbFlag.SelectedItem).Value;
            decimal count = SIString.TryDec(this.txtCount.Text.Trim());
            if (serverNo == "" || amt <= 0 || (flag == "0" && count <= 0))
            {
                MessageBox.Show("请输入方案编号、金额和次数！", RetailGlobal.AppTitle);
                return;
            }
            t_rm_vip_storedinfo info = new t_rm_vip_storedinfo
            {
                server_no = serverNo,
                stored_flag = flag,
                begin_flag = this.chkBegin.Checked ? "1" : "0",
                consum_amt = amt,
                consum_count = flag == "0" ? count : (decimal?)null,
                valid_days = flag == "0" ? SIString.TryInt(this.txtDays.Text.Trim()) : (int?)null
            };
            try
            {
                if (RetailGlobal.ServerBll.isJiCiPlanExist(serverNo, _branchNo))
                {
                    MessageBox.Show("方案编号已存在！", RetailGlobal.AppTitle);
                    return;
                }
                if (RetailGlobal.ServerBll.AddJiCiPlan(info) <= 0)
                {
                    MessageBox.Show("保存失败！", RetailGlobal.AppTitle);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存失败：" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            this.StoreInfo = info;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
