using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS;
using eShop5POS.Commen;

namespace AutoPOS
{
    /// <summary>
    /// 自助收银：顾客侧的自助收银窗口（显示本单已扫的商品码）的显示、隐藏与数据传递。
    /// 窗口所在的屏幕在自助收银设置里选，记在 ini [autopos] screen（从 0 起）。
    /// </summary>
    public static class AutoPOSManager
    {
        private static readonly List<string> _saleData = new List<string>();
        private static Form _frmAutoPos;
        private static ListBox _lstSaleData;

        private static Form AutoPosForm()
        {
            if (_frmAutoPos == null || _frmAutoPos.IsDisposed)
            {
                _frmAutoPos = new Form();
                _frmAutoPos.Text = "自助收银";
                _frmAutoPos.FormBorderStyle = FormBorderStyle.None;
                _frmAutoPos.ShowInTaskbar = false;
                _frmAutoPos.StartPosition = FormStartPosition.Manual;
                _lstSaleData = new ListBox();
                _lstSaleData.Dock = DockStyle.Fill;
                _lstSaleData.Font = new Font("宋体", 18F);
                _frmAutoPos.Controls.Add(_lstSaleData);
            }
            Screen[] screens = Screen.AllScreens;
            int index = SIString.TryInt(SIIniFile.GetLocalSysParam("autopos", "screen", "0", RetailGlobal.InitFile));
            _frmAutoPos.Bounds = screens[index >= 0 && index < screens.Length ? index : 0].Bounds;
            _lstSaleData.Items.Clear();
            _lstSaleData.Items.AddRange(_saleData.ToArray());
            return _frmAutoPos;
        }

        /// <summary>
        /// 收银员录入（扫码、点商品）的内容交给自助收银
        /// </summary>
        public static void SendSaleData(string saleData)
        {
            if (string.IsNullOrEmpty(saleData))
            {
                return;
            }
            _saleData.Add(saleData);
            if (_frmAutoPos != null && !_frmAutoPos.IsDisposed)
            {
                _lstSaleData.Items.Add(saleData);
                _lstSaleData.SelectedIndex = _lstSaleData.Items.Count - 1;
            }
        }

        public static void ShowAutoPos()
        {
            Form frm = AutoPosForm();
            frm.Show();
            frm.BringToFront();
        }

        public static void HideAutoPos()
        {
            if (_frmAutoPos != null && !_frmAutoPos.IsDisposed)
            {
                _frmAutoPos.Hide();
            }
        }

        /// <summary>
        /// 一单结束，清空自助收银的数据
        /// </summary>
        public static void ClearAutoPosData()
        {
            _saleData.Clear();
            if (_frmAutoPos != null && !_frmAutoPos.IsDisposed)
            {
                _lstSaleData.Items.Clear();
            }
        }

        /// <summary>
        /// 自助收银设置：选择自助收银窗口所在的屏幕
        /// </summary>
        public static void OpenSetting()
        {
            using (Form frm = new Form())
            {
                frm.Text = "自助收银设置";
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ClientSize = new Size(300, 90);
                ComboBox cboScreen = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Width = 276 };
                Screen[] screens = Screen.AllScreens;
                for (int i = 0; i < screens.Length; i++)
                {
                    cboScreen.Items.Add(i + "：" + screens[i].Bounds.Width + "×" + screens[i].Bounds.Height);
                }
                int index = SIString.TryInt(SIIniFile.GetLocalSysParam("autopos", "screen", "0", RetailGlobal.InitFile));
                cboScreen.SelectedIndex = index >= 0 && index < screens.Length ? index : 0;
                Button btnOk = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(132, 52) };
                Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(213, 52) };
                frm.Controls.AddRange(new Control[] { cboScreen, btnOk, btnCancel });
                frm.AcceptButton = btnOk;
                frm.CancelButton = btnCancel;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    SIIniFile.SetLocalSysParam("autopos", "screen", cboScreen.SelectedIndex.ToString(), RetailGlobal.InitFile);
                    if (_frmAutoPos != null && !_frmAutoPos.IsDisposed && _frmAutoPos.Visible)
                    {
                        ShowAutoPos();
                    }
                }
            }
        }
    }
}
