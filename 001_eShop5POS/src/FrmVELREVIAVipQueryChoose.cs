/*
 * A borderless menu dialog that lets a cashier open one of four member dialogs: sign-in,
 * information query, card issue and card change. On load it compares a fixed expiry moment with
 * network time: within seven days of expiry it warns, and at or past expiry it closes. An item is
 * chosen with F2 to F5, with Enter on the highlighted list entry, or by double-clicking it. Each
 * of the four action methods checks the server connection before it opens its modal dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace eShop5POS
{
    public class FrmVELREVIAVipQueryChoose : FrmBase
    {
        private string _cardNo = "";

        public string CardNo
        {
            get {return _cardNo; }
        }

        public FrmVELREVIAVipQueryChoose()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The remaining time is measured from network time, not the local clock. For example, 3.6
        /// days left gives TotalDays 3.6, which falls in (0, 7], so the warning shows the whole-day
        /// count 3. Zero or negative time left, or any error while fetching or parsing the time,
        /// shows a message and closes the form.
        /// </summary>
        private void FrmVELREVIAVipQueryChoose_Load(object sender, EventArgs e)
        {
            try
            {
                double daywillover;
                DateTime willovertime = Convert.ToDateTime("2018-07-27 00:00:00");
                TimeSpan nowday = willovertime - Convert.ToDateTime(EVMETOR.Common.Common.HttpHelper.GetNetDateTime());
                daywillover = nowday.TotalDays;
                if (daywillover > 0 && daywillover <= 7)
                {
                    MessageBox.Show(string.Format("此功能还可以试用{0}天,请及时联系供应商!", nowday.Days), RetailGlobal.AppTitle);
                }
                else if (daywillover <= 0)
                {
                    MessageBox.Show("试用期已过,请联系供应商!", RetailGlobal.AppTitle);
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,RetailGlobal.AppTitle);
                Close();
            }
            
            // Focusing the list and selecting index 0 lets Enter act on the first entry straight
            // away.
            lbxDisplay.Focus();
            lbxDisplay.SelectionMode = SelectionMode.One;
            lbxDisplay.SelectedIndex = 0;
        }

        /// <summary>
        /// The function key alone picks an action. Enter picks one by matching a label substring
        /// against the selected item's text, which holds both the label and its key hint.
        /// </summary>
        private void FrmVELREVIAVipQueryChoose_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 || (e.KeyCode == Keys.Enter && lbxDisplay.SelectedItem.ToString().Contains("会员签到")))
            {
                VipSignIn();
            }
            else if (e.KeyCode == Keys.F3 || (e.KeyCode == Keys.Enter && lbxDisplay.SelectedItem.ToString().Contains("会员信息查询")))
            {
                VipQuery();
            }
            else if (e.KeyCode == Keys.F4 || (e.KeyCode == Keys.Enter && lbxDisplay.SelectedItem.ToString().Contains("会员发卡")))
            {
                CardMake();
            }
            else if (e.KeyCode == Keys.F5 || (e.KeyCode == Keys.Enter && lbxDisplay.SelectedItem.ToString().Contains("会员换卡")))
            {
                CardChange();
            }
        }

        /// <summary>
        /// Dispatches on the same label substrings as Enter in the key handler.
        /// </summary>
        private void lbxDisplay_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lbxDisplay.SelectedItem.ToString().Contains("会员签到"))
            {
                VipSignIn();
            }
            else if (lbxDisplay.SelectedItem.ToString().Contains("会员信息查询"))
            {
                VipQuery();
            }
            else if (lbxDisplay.SelectedItem.ToString().Contains("会员发卡"))
            {
                CardMake();
            }
            else if (lbxDisplay.SelectedItem.ToString().Contains("会员换卡"))
            {
                CardChange();
            }
        }

        /// <summary>
        /// The connection test comes first, so an unreachable server gives the localized message
        /// and no dialog opens. ShowDialog blocks until the sign-in dialog closes, then control
        /// returns to this menu.
        /// </summary>
        private void VipSignIn()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            FrmVELREVIAVipSignIn frmVELREVIAVipSignIn = new FrmVELREVIAVipSignIn();
            frmVELREVIAVipSignIn.ShowDialog();
        }

        /// <summary>
        /// Follows the same connection-check-then-modal pattern as VipSignIn.
        /// </summary>
        private void VipQuery()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            FrmVELREVIAVipQuery frmVELREVIAVipQuery = new FrmVELREVIAVipQuery();
            frmVELREVIAVipQuery.ShowDialog();
        }

        /// <summary>
        /// Follows the same connection-check-then-modal pattern, opening the card-issue dialog.
        /// </summary>
        private void CardMake()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            FrmVELREVIAMakeCard frmVELREVIACardMake = new FrmVELREVIAMakeCard();
            frmVELREVIACardMake.ShowDialog();
        }

        /// <summary>
        /// Follows the same connection-check-then-modal pattern, opening the card-change dialog.
        /// </summary>
        private void CardChange()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            FrmVELREVIAVipChange frmVELREVIAVipChange = new FrmVELREVIAVipChange();
            frmVELREVIAVipChange.ShowDialog();

        }

        /// <summary>
        /// Disposing components also releases the ButtonEx and LabelTitle, which were constructed
        /// with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lbxDisplay = new System.Windows.Forms.ListBox();
            btnCancel = new ButtonEx(components);
            panel1 = new System.Windows.Forms.Panel();
            labelTitle1 = new LabelTitle(components);
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lbxDisplay
            // 
            lbxDisplay.BackColor = Color.FromArgb(238, 238, 238);
            lbxDisplay.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold);
            lbxDisplay.FormattingEnabled = true;
            lbxDisplay.ItemHeight = 31;
            lbxDisplay.Items.AddRange(new object[] { "会员签到\u3000\u3000\u3000\t(F2)", "会员信息查询\u3000\t(F3)", "会员发卡\u3000\t(F4)", "会员换卡\u3000\t(F5)" });
            lbxDisplay.Location = new Point(12, 55);
            lbxDisplay.Name = "lbxDisplay";
            lbxDisplay.Size = new Size(332, 128);
            lbxDisplay.TabIndex = 1;
            lbxDisplay.KeyDown += new KeyEventHandler(FrmVELREVIAVipQueryChoose_KeyDown);
            lbxDisplay.MouseDoubleClick += new MouseEventHandler(lbxDisplay_MouseDoubleClick);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.ForeColor = Color.Transparent;
            btnCancel.Location = new Point(269, 200);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 40);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "退出(Esc)";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(labelTitle1);
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(lbxDisplay);
            panel1.Location = new Point(8, 8);
            panel1.Name = "panel1";
            panel1.Size = new Size(356, 255);
            panel1.TabIndex = 3;
            // 
            // labelTitle1
            // 
            labelTitle1.BackColor = Color.FromArgb(153, 153, 153);
            labelTitle1.BorderStyle = BorderStyle.FixedSingle;
            labelTitle1.Dock = DockStyle.Top;
            labelTitle1.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            labelTitle1.ForeColor = Color.White;
            labelTitle1.Location = new Point(0, 0);
            labelTitle1.Name = "labelTitle1";
            labelTitle1.Size = new Size(356, 50);
            labelTitle1.TabIndex = 3;
            labelTitle1.Text = "好友邦会员管理";
            labelTitle1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmVELREVIAVipQueryChoose
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            BackgroundImageLayout = ImageLayout.None;
            CancelButton = btnCancel;
            ClientSize = new Size(373, 270);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FrmVELREVIAVipQueryChoose";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FrmVELREVIAVipQueryChoose";
            Load += new EventHandler(FrmVELREVIAVipQueryChoose_Load);
            KeyDown += new KeyEventHandler(FrmVELREVIAVipQueryChoose_KeyDown);
            panel1.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Container that owns the components created with it, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ListBox lbxDisplay;
        private ButtonEx btnCancel;
        private Panel panel1;
        private LabelTitle labelTitle1;
    }
}
