using System;
using System.Collections.Generic;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 查看公司消息，关闭时标记为已读
    /// </summary>
    public partial class FrmSysMsg : FrmBase
    {
        public FrmSysMsg()
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
        }

        private void FrmSysMsg_Load(object sender, EventArgs e)
        {
            List<t_sys_mailmsg_info> list = RetailGlobal.Bll.GetMailMsgInfo();
            dgvList.DataSource = list ?? new List<t_sys_mailmsg_info>();
        }

        private void dgvList_SelectionChanged(object sender, EventArgs e)
        {
            t_sys_mailmsg_info msg = dgvList.CurrentRow == null ? null : dgvList.CurrentRow.DataBoundItem as t_sys_mailmsg_info;
            txtDetail.Text = msg == null ? "" : msg.msg_detail;
        }

        private void FrmSysMsg_FormClosed(object sender, FormClosedEventArgs e)
        {
            RetailGlobal.Bll.UpdateMailMsgInfo();
        }
    }
}
