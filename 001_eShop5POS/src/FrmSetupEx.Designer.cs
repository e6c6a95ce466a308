namespace eShop5POS
{
    partial class FrmSetupEx
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox combBaudrate;
        private System.Windows.Forms.ComboBox combPort;
        private System.Windows.Forms.ComboBox combDisplayer;
        private ButtonEx btnDisplayerEdit;
        private ButtonEx btnSetPCScale;
        private System.Windows.Forms.RadioButton radeWeight;
        private System.Windows.Forms.ListBox lstPCSet;
        private System.Windows.Forms.CheckBox cbbIsFreshWay;
        private System.Windows.Forms.NumericUpDown TTSSpeed;
        private System.Windows.Forms.CheckBox IsTTS;
        private System.Windows.Forms.CheckBox chk_xpOneKeyLogin;
        private System.Windows.Forms.TextBox lblExplorerAddr;
        private System.Windows.Forms.CheckBox ckExplorerAddr;
        private System.Windows.Forms.Button btnFaceSet;
        private System.Windows.Forms.CheckBox chkUseFace;
        private System.Windows.Forms.Button btnOsdSet;
        private System.Windows.Forms.CheckBox chkOSDused;
        private TabControlNav tabControlNav1;
        private System.Windows.Forms.PictureBox pbdiycolor;
        #endregion
        private System.Windows.Forms.Button btnJSFSetting;
        private System.Windows.Forms.CheckBox ckbOpenJSF;
    }
}
