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
    }
}
