using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmMakeVipCard
    {
        private delegate void MyDelegateUI();

        /// <summary>
        /// 标准版布局：孕婴版的界面，不显示"孕婴特性"一栏
        /// </summary>
        private void InitializeComponent()
        {
            InitializeComponent_MomBaby();
            groupBox4.Visible = false;
        }

        /// <summary>
        /// Mono keeps the message boxes shown over this form as owned forms; detached on closing, their
        /// finalizers no longer lay out this form after it is gone (which throws and ends the program)
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            foreach (Form owned in OwnedForms)
                owned.Owner = null;
        }

        /// <summary>
        /// 设计器里缺的控件：读卡、助记码、地址、推荐人、人脸、缴款，孕婴栏的母亲、是否生产、预产期、宝宝助记码
        /// </summary>
        private void InitializeComponent_More()
        {
            T Add<T>(Control parent, T c, int x, int y, int w, string text = "") where T : Control
            {
                c.Location = new Point(x, y);
                c.Size = new Size(w, c is Label ? 14 : 21);
                c.Text = text;
                parent.Controls.Add(c);
                return c;
            }
            var bottom = new Panel { Location = new Point(12, 405), Size = new Size(712, 54) };
            Controls.Add(bottom);
            ClientSize = new Size(ClientSize.Width, 462);
            lbVipZJM = Add(bottom, new Label(), 0, 6, 56, "助记码");
            txtVipZJM = Add(bottom, new TextBoxEx(), 58, 3, 96);
            lbAddress = Add(bottom, new Label(), 160, 6, 36, "地址");
            txtAddress = Add(bottom, new TextBoxEx(), 198, 3, 220);
            labReferrer_id = Add(bottom, new Label(), 426, 6, 50, "推荐人");
            txtReferrer_id = Add(bottom, new TextBoxEx(), 478, 3, 130);
            btnReferrer_id = Add(bottom, new ButtonEx(components), 612, 1, 60, "查找");
            label33 = Add(bottom, new Label(), 0, 33, 50, "微信人脸");
            txtWxFaceId = Add(bottom, new TextBoxEx { ReadOnly = true }, 52, 30, 100);
            label34 = Add(bottom, new Label(), 160, 33, 60, "支付宝人脸");
            txtAliFaceId = Add(bottom, new TextBoxEx { ReadOnly = true }, 222, 30, 100);
            btnGetFaceId = Add(bottom, new ButtonEx(components), 330, 28, 70, "获取人脸");
            btnFaceQuery = Add(bottom, new ButtonEx(components), 404, 28, 70, "人脸查询");
            btnPayCard = Add(bottom, new ButtonEx(components), 478, 28, 70, "缴款");
            btnReadIC = Add(bottom, new ButtonEx(components), 552, 28, 70, "读卡(F1)");
            label32 = Add(bottom, new Label(), 626, 33, 80);
            lbZJM = Add(groupBox4, new Label(), 6, 215, 70, "宝宝助记码");
            txtZJM = Add(groupBox4, new TextBox(), 79, 212, 108);
            lbMotherName = Add(groupBox4, new Label(), 6, 237, 70, "母亲姓名");
            txtMotherName = Add(groupBox4, new TextBox(), 79, 234, 108);
            lbIsBirth = Add(groupBox4, new Label(), 6, 259, 70, "是否生产");
            cbxIsBirth = Add(groupBox4, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 79, 256, 108);
            cbxIsBirth.Items.AddRange(new object[] { "否", "是" });
            lbDatePreDate = Add(groupBox4, new Label(), 6, 281, 70, "预产期");
            DatePreDate = Add(groupBox4, new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false }, 79, 278, 108);
            btnReadIC.Click += btnReadIC_Click;
            btnReferrer_id.Click += btnReferrer_id_Click;
            btnGetFaceId.Click += btnGetFaceId_Click;
            btnFaceQuery.Click += btnFaceQuery_Click;
            btnPayCard.Click += btnPayCard_Click;
            cbxIsBirth.SelectedValueChanged += cbxIsBirth_SelectedValueChanged;
            txtCardID.TextChanged += txtCardID_TextChanged;
            txtCardNO.TextChanged += txtCardNO_TextChanged;
        }
    }
}
