namespace eShop5POS
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public System.Windows.Forms.Timer timer_cursor;
        public System.Windows.Forms.Label lbBPrefAmt;
        public System.Windows.Forms.PictureBox picFuncPayEsc;
        public System.Windows.Forms.PictureBox picFunAllcan;
        public System.Windows.Forms.PictureBox picFunAllDis;
        public System.Windows.Forms.PictureBox picFunPayOther;
        public System.Windows.Forms.PictureBox picFungwq;
        public System.Windows.Forms.PictureBox picFunCek;
        public System.Windows.Forms.PictureBox picFunCsc;
        public System.Windows.Forms.PictureBox picFunRmb;
        public System.Windows.Forms.Timer timerIdle;
        public System.Windows.Forms.Label lbStockNo;
        public System.Windows.Forms.Label lbFlowNo;
        public System.Windows.Forms.Label lbMemo;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        public System.Windows.Forms.PictureBox picFunCdt;
        public System.Windows.Forms.Panel plOtherFunc;
        public System.Windows.Forms.ListBox lbxFunc;
        public System.Windows.Forms.Timer timer_CHOrder;
        public System.Windows.Forms.Label lblSumNt;
        public System.Windows.Forms.Panel plVersion;
        public System.Windows.Forms.PictureBox lblVersion;
        public System.Windows.Forms.Label lblVersion1;
        public System.Windows.Forms.Panel plTopShow;
        public System.Windows.Forms.Label lbLockNoAndVerNt;
        public System.Windows.Forms.PictureBox picGzOrderNt;
        public System.Windows.Forms.PictureBox picWxOrderNt;
        public System.Windows.Forms.PictureBox picNoticeNt;
        public System.Windows.Forms.PictureBox lblJalviNo;
        public System.Windows.Forms.Label lblUsershow;
        public System.Windows.Forms.Label lblSalePriceNt;
        public System.Windows.Forms.Panel plNotouch;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.TextBox txtMessageNt;
        public System.Windows.Forms.Label lbCursorNt;
        public System.Windows.Forms.Panel plBottomShow;
        public System.Windows.Forms.Label lbRecepNoNt;
        public System.Windows.Forms.Label lbRecepNoTipNt;
        public System.Windows.Forms.Label lblStatusNt;
        public System.Windows.Forms.Label lbTimeNt;
        public System.Windows.Forms.Label lblSplit3;
        public System.Windows.Forms.Label lblSplit2;
        public System.Windows.Forms.Label lbCashierNt;
        public System.Windows.Forms.Label lbCashierTipsNt;
        public System.Windows.Forms.Label lbPosIdNt;
        public System.Windows.Forms.Label lbPosTipNt;
        public System.Windows.Forms.Label lblBranchNameNt;
        public System.Windows.Forms.Label lblSplit1;
        public System.Windows.Forms.Panel plSaleListNt;
        public System.Windows.Forms.Label lbSaleManNt;
        public System.Windows.Forms.Label lbVipRetAmtNt;
        public System.Windows.Forms.Label lblRemainNumNt;
        public System.Windows.Forms.Label lbVipNameNt;
        public System.Windows.Forms.Panel plSaleTitleNt;
        public System.Windows.Forms.Label lblSourcePriceNt;
        public System.Windows.Forms.Label lblItemQtyNt;
        public System.Windows.Forms.Label lblItemNameNt;
        public System.Windows.Forms.Label lblRowNoNt;
        public System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.Timer timer_recepNo;
        public System.Windows.Forms.Timer timer_changelocation;
        public System.Windows.Forms.Timer timer_changepaylocation;
        public System.Windows.Forms.Timer timer_AutoPrint;
        public PanelEx plTop;
        public System.Windows.Forms.Label lbWddTopNum;
        public System.Windows.Forms.Label lbLockNoAndVer;
        public System.Windows.Forms.PictureBox picNotice;
        public System.Windows.Forms.PictureBox picWxOrder;
        public System.Windows.Forms.PictureBox picGZOrder;
        public LabelEx lblAuditUser;
        public System.Windows.Forms.PictureBox picProduct;
        public System.Windows.Forms.Label lbMainVersionName;
        public System.Windows.Forms.Panel plMessage;
        public System.Windows.Forms.Label lbMsgInfo;
        public System.Windows.Forms.PictureBox picLogo;
        public System.Windows.Forms.PictureBox picProductName;
        public TableLayoutPanelEx tblMain;
        public PanelEx plBaseMsg;
        public System.Windows.Forms.Label lbRecepNo;
        public System.Windows.Forms.Label lbRecepNoTip;
        public System.Windows.Forms.Label lbSplit3;
        public System.Windows.Forms.Label lbSplit2;
        public System.Windows.Forms.Label lbSplit1;
        public System.Windows.Forms.Label lblBranchName;
        public System.Windows.Forms.Label lblStatus;
        public System.Windows.Forms.Label lbPosId;
        public System.Windows.Forms.Label lbTime;
        public System.Windows.Forms.Label lbPosTip;
        public System.Windows.Forms.Label lbCashier;
        public System.Windows.Forms.Label lbCashierTips;
        public PanelEx plMiddleLeft;
        public System.Windows.Forms.Label lbSaleMan;
        public System.Windows.Forms.Label lbPdCls;
        public System.Windows.Forms.Label lbPdRange;
        public System.Windows.Forms.Label lbPdStm;
        public System.Windows.Forms.Label lbPdNo;
        public SmartLabel lbPdClsTips;
        public SmartLabel lbPdRangeTips;
        public SmartLabel lbPdStmTips;
        public SmartLabel lbPdNoTips;
        public PictureBoxEx vipPlusSign;
        public SmartLabel lbLastSheet;
        public SmartLabel lbVipNameTips;
        public SmartLabel lbSaleManTips;
        public System.Windows.Forms.Label lbLastChgFlag;
        public System.Windows.Forms.Label lbLastAmtFlag;
        public System.Windows.Forms.Label lbLastChgText;
        public System.Windows.Forms.Label lbVipRetAmt;
        public System.Windows.Forms.Label lbVipName;
        public System.Windows.Forms.Label lbLastAmtText;
        public System.Windows.Forms.Label lblRemainNum;
        public System.Windows.Forms.Label lbFoodCardTips;
        public System.Windows.Forms.Label lbLastSheetText;
        public System.Windows.Forms.TableLayoutPanel tblMiddleRight;
        public SmartLabel lblcxmgess;
        public System.Windows.Forms.Panel pnlDP;
        public System.Windows.Forms.TableLayoutPanel tpItemMatch;
        public System.Windows.Forms.Label lblTips;
        public System.Windows.Forms.Label lblDemo;
        public System.Windows.Forms.Label lblMatchItem;
        public SmartLabel btnFastTot;
        public PanelEx plBottom;
        public System.Windows.Forms.Label lbWddNumFunc;
        public TableLayoutPanelEx tblBottom;
        public System.Windows.Forms.Label btnFastPrc;
        public System.Windows.Forms.Label btnFastCan;
        public System.Windows.Forms.Label btnFastNum;
        public System.Windows.Forms.Label btnFastExit;
        public System.Windows.Forms.Label btnFastOther;
        public System.Windows.Forms.Label btnFuncItemPredict;
        public System.Windows.Forms.Label btnFastDou;
        public System.Windows.Forms.Label btnFastVip;
        public System.Windows.Forms.Label btnFastGdj;
        public System.Windows.Forms.Label btnFastDct;
        public TableLayoutPanelEx tlCenter;
        public System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.TableLayoutPanel tblMidderFastBtn;
        public System.Windows.Forms.Label btnFast7;
        public System.Windows.Forms.Label btnFast6;
        public System.Windows.Forms.Label btnFast5;
        public System.Windows.Forms.Label btnFast4;
        public System.Windows.Forms.Label btnFast3;
        public System.Windows.Forms.Label btnFast1;
        public System.Windows.Forms.Label btnFast8;
        public System.Windows.Forms.Label btnFast9;
        public System.Windows.Forms.Label btnFast2;
        public TableLayoutPanelEx tblSale;
        public System.Windows.Forms.Label lbMessage;
        public PanelEx plSaleTitle;
        public PanelEx plSaleDown;
        public PanelEx pl_lbTotalAmt;
        public System.Windows.Forms.Label lbDiscountText;
        public System.Windows.Forms.Label lbAmtTip;
        public System.Windows.Forms.Label lbDiscount;
        public System.Windows.Forms.Label lbBalQnty;
        public ButtonForPos btnSaleDown;
        public System.Windows.Forms.Label lbQtyTip;
        public ButtonForPos btnSaleUp;
        public ButtonForPos buttonForPos1;
        public PanelEx panelVip;
        public ButtonForPos btnVip;
        public ButtonForPos btnItem;
        public PanelEx plvip;
        public System.Windows.Forms.Label lbLastChg;
        public System.Windows.Forms.Label lbBabyBirthday;
        public System.Windows.Forms.Label lbPreBirthDate;
        public System.Windows.Forms.Label lbLastQtyText;
        public System.Windows.Forms.Label lblMemo;
        public System.Windows.Forms.Label lbLastQty;
        public System.Windows.Forms.Label lblCardNo;
        public System.Windows.Forms.Label lblActDate;
        public System.Windows.Forms.Label lbLastPreText;
        public System.Windows.Forms.Label lblCardName;
        public System.Windows.Forms.Label lblMobile;
        public System.Windows.Forms.Label lbLastPre;
        public System.Windows.Forms.Label lbLastAmt;
        public System.Windows.Forms.Label lblVipBirthday;
        public System.Windows.Forms.Label lbFoodCard;
        public PanelEx plMsg;
        public System.Windows.Forms.Label lbValidDate;
        public System.Windows.Forms.Label lbProduceDate;
        public System.Windows.Forms.Label lbItemBarCode;
        public PanelEx panelEx1;
        public System.Windows.Forms.Label lblSize;
        public System.Windows.Forms.Label lbl_saleMan;
        public System.Windows.Forms.Label lblStock;
        public System.Windows.Forms.Label lblUnit;
        public System.Windows.Forms.Label lblSubNo;
        public System.Windows.Forms.Label lblItemName;
        public System.Windows.Forms.Label lblItemNo;
        public PanelEx panelEx2;
        public System.Windows.Forms.Label lblmoney2;
        public System.Windows.Forms.Label lblWgt2;
        public System.Windows.Forms.Label lbSaleTotalQty;
        public System.Windows.Forms.Label lbSaleTotalAmt;
        public System.Windows.Forms.Label lblMoney;
        public System.Windows.Forms.Label lblWeight;
        public PanelEx plButton;
        public TableLayoutPanelEx tblClsAndItem;
        public System.Windows.Forms.Label btnClsSmallUp;
        public PanelEx plCxMessage;
        public PanelEx plItem;
        public PanelEx plClsBig;
        public System.Windows.Forms.Label btnClsSmallRight;
        public System.Windows.Forms.Label btnClsSmallLeft;
        public PanelEx plClsSmall;
        public System.Windows.Forms.Label btnClsSmallDown;
        public TableLayoutPanelEx tblNum;
        public PanelEx plNumInput;
        public System.Windows.Forms.Label lbCursor;
        public TableLayoutPanelEx tblKeyBoard;
        public ButtonForPos btnSaleNum0;
        public ButtonForPos btnSaleNumDiv;
        public ButtonForPos btnSaleNumBack;
        public ButtonForPos btnSaleNumReset;
        public ButtonForPos btnSaleNum6;
        public ButtonForPos btnSaleNum5;
        public ButtonForPos btnSaleNum4;
        public ButtonForPos btnSaleNum2;
        public ButtonForPos btnSaleNum3;
        public ButtonForPos btnSaleNum9;
        public ButtonForPos btnSaleNum1;
        public ButtonForPos btnSaleNumDot;
        public ButtonForPos btnSaleNumEnter;
        public ButtonForPos btnSaleNum8;
        public ButtonForPos btnSaleNum7;
        public SmartLabel lbInput;
        public PanelEx plItemPredict;
        public PictureBoxEx vipPlusSignKb;
        public SmartLabel btnJcInfo;
        public SmartLabel btnOftenItem;
        public SmartLabel btnOftenBrand;
        public SmartLabel btnRecentBuy;
        public System.Windows.Forms.Label lbLastPayDate;
        public System.Windows.Forms.Label lbVipCDate;
        public System.Windows.Forms.Label lbVipRetAmtKb;
        public System.Windows.Forms.Label lblRemainNumKb;
        public System.Windows.Forms.Label lbVipNameKb;
        public System.Windows.Forms.Label lbVipTipsKb;
        public System.Windows.Forms.Label lblCardType;
        public SmartLabel lbMessageNt;
        public SmartLabel lbInputNt;
        public PictureBoxEx vipPlusSignNt;
        public SmartLabel lbSaleManTipsNt;
        public SmartLabel lbVipNameTipsNt;
        public PanelEx plSumNt;
        public PanelEx pl_lbTotalAmtNt;
        public System.Windows.Forms.Label lbTotalAmtNt;
        public System.Windows.Forms.Label lbAmtTipNt;
        public System.Windows.Forms.Label lblDiscountNt;
        public System.Windows.Forms.Label lblDiscountTipsNt;
        public System.Windows.Forms.Label lbBalQntyNt;
        public System.Windows.Forms.Label lbQtyTipNt;
        public PanelEx plPrevNt;
        public System.Windows.Forms.Label lbLastChgTextNt;
        public PanelEx pl_lbLastAmtTextNt;
        public System.Windows.Forms.Label lbPdClsNt;
        public System.Windows.Forms.Label lbPdClsTipsNt;
        public System.Windows.Forms.Label lbPdNoNt;
        public System.Windows.Forms.Label lbPdRangeTipsNt;
        public System.Windows.Forms.Label lbPdRangeNt;
        public System.Windows.Forms.Label lbPdStmTipsNt;
        public System.Windows.Forms.Label lbPdStmNt;
        public System.Windows.Forms.Label lbPdNoTipsNt;
        public System.Windows.Forms.Label lbLastChgNt;
        public System.Windows.Forms.Label lbLastAmtTextNt;
        public System.Windows.Forms.Label lbLastAmtNt;
        public System.Windows.Forms.Label lbLastQtyTextNt;
        public System.Windows.Forms.Label lbLastQtyNt;
        public System.Windows.Forms.Label lbLastSheetNt;
        public SmartLabel lblVersion2;
        public PanelEx plinfo;
        public System.Windows.Forms.Label plinfo_lbdown;
        public System.Windows.Forms.Label plinfo_lbmes;
        public TableLayoutPanelEx tableLayoutPanelEx1;

        /// <summary>
        /// 底部快捷键、中部快捷键、销售列表与其下的合计、会员/商品信息区
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.btnFastPrc.Name = "btnFastPrc";
            this.btnFastPrc.Size = new System.Drawing.Size(102, 70);
            this.btnFastPrc.TabIndex = 2;
            this.btnFastPrc.Tag = "gdj";
            this.btnFastPrc.Text = "挂/取单";
            this.btnFastPrc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFastPrc.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFastPrc.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFastCan
            //
            this.btnFastCan.BackColor = System.Drawing.Color.Transparent;
            this.btnFastCan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastCan.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnFastCan.ForeColor = System.Drawing.Color.White;
            this.btnFastCan.Location = new System.Drawing.Point(102, 0);
            this.btnFastCan.Margin = new System.Windows.Forms.Padding(0);
            this.btnFastCan.Name = "btnFastCan";
            this.btnFastCan.Size = new System.Drawing.Size(102, 70);
            this.btnFastCan.TabIndex = 1;
            this.btnFastCan.Tag = "vip";
            this.btnFastCan.Text = "会员";
            this.btnFastCan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFastCan.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFastCan.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFastNum
            //
            this.btnFastNum.BackColor = System.Drawing.Color.Transparent;
            this.btnFastNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastNum.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnFastNum.ForeColor = System.Drawing.Color.White;
            this.btnFastNum.Location = new System.Drawing.Point(0, 0);
            this.btnFastNum.Margin = new System.Windows.Forms.Padding(0);
            this.btnFastNum.Name = "btnFastNum";
            this.btnFastNum.Size = new System.Drawing.Size(102, 70);
            this.btnFastNum.TabIndex = 0;
            this.btnFastNum.Tag = "ret";
            this.btnFastNum.Text = "退货";
            this.btnFastNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFastNum.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFastNum.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFastExit
            //
            this.btnFastExit.BackColor = System.Drawing.Color.Transparent;
            this.btnFastExit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastExit.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnFastExit.ForeColor = System.Drawing.Color.White;
            this.btnFastExit.Location = new System.Drawing.Point(918, 0);
            this.btnFastExit.Margin = new System.Windows.Forms.Padding(0);
            this.btnFastExit.Name = "btnFastExit";
            this.btnFastExit.Size = new System.Drawing.Size(102, 70);
            this.btnFastExit.TabIndex = 9;
            this.btnFastExit.Tag = "exit";
            this.btnFastExit.Text = "退出";
            this.btnFastExit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFastExit.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFastExit.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFastOther
            //
            this.btnFastOther.BackColor = System.Drawing.Color.Transparent;
            this.btnFastOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastOther.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnFastOther.ForeColor = System.Drawing.Color.White;
            this.btnFastOther.Location = new System.Drawing.Point(816, 0);
            this.btnFastOther.Margin = new System.Windows.Forms.Padding(0);
            this.btnFastOther.Name = "btnFastOther";
            this.btnFastOther.Size = new System.Drawing.Size(102, 70);
            this.btnFastOther.TabIndex = 8;
            this.btnFastOther.Tag = "qt";
            this.btnFastOther.Text = "其它";
            this.btnFastOther.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFastOther.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFastOther.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFuncItemPredict
            //
            this.btnFuncItemPredict.BackColor = System.Drawing.Color.Transparent;
            this.btnFuncItemPredict.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFuncItemPredict.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnFuncItemPredict.ForeColor = System.Drawing.Color.White;
            this.btnFuncItemPredict.Location = new System.Drawing.Point(714, 0);
            this.btnFuncItemPredict.Margin = new System.Windows.Forms.Padding(0);
            this.btnFuncItemPredict.Name = "btnFuncItemPredict";
            this.btnFuncItemPredict.Size = new System.Drawing.Size(102, 70);
            this.btnFuncItemPredict.TabIndex = 7;
            this.btnFuncItemPredict.Tag = "chk";
            this.btnFuncItemPredict.Text = "商品";
            this.btnFuncItemPredict.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFuncItemPredict.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFuncItemPredict.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFastDou
            //
            this.btnFastDou.BackColor = System.Drawing.Color.Transparent;
            this.btnFastDou.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastDou.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnFastDou.ForeColor = System.Drawing.Color.White;
            this.btnFastDou.Location = new System.Drawing.Point(612, 0);
            this.btnFastDou.Margin = new System.Windows.Forms.Padding(0);
            this.btnFastDou.Name = "btnFastDou";
            this.btnFastDou.Size = new System.Drawing.Size(102, 70);
            this.btnFastDou.TabIndex = 6;
            this.btnFastDou.Tag = "lok";
            this.btnFastDou.Text = "交易查询";
            this.btnFastDou.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFastDou.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFastDou.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFastVip
            //
            this.btnFastVip.BackColor = System.Drawing.Color.Transparent;
            this.btnFastVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastVip.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnFastVip.ForeColor = System.Drawing.Color.White;
            this.btnFastVip.Location = new System.Drawing.Point(510, 0);
            this.btnFastVip.Margin = new System.Windows.Forms.Padding(0);
            this.btnFastVip.Name = "btnFastVip";
            this.btnFastVip.Size = new System.Drawing.Size(102, 70);
            this.btnFastVip.TabIndex = 5;
            this.btnFastVip.Tag = "vipq";
            this.btnFastVip.Text = "会员查询";
            this.btnFastVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFastVip.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFastVip.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFastGdj
            //
            this.btnFastGdj.BackColor = System.Drawing.Color.Transparent;
            this.btnFastGdj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastGdj.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnFastGdj.ForeColor = System.Drawing.Color.White;
            this.btnFastGdj.Location = new System.Drawing.Point(408, 0);
            this.btnFastGdj.Margin = new System.Windows.Forms.Padding(0);
            this.btnFastGdj.Name = "btnFastGdj";
            this.btnFastGdj.Size = new System.Drawing.Size(102, 70);
            this.btnFastGdj.TabIndex = 4;
            this.btnFastGdj.Tag = "wrd";
            this.btnFastGdj.Text = "微订单";
            this.btnFastGdj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFastGdj.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFastGdj.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFastDct
            //
            this.btnFastDct.BackColor = System.Drawing.Color.Transparent;
            this.btnFastDct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastDct.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnFastDct.ForeColor = System.Drawing.Color.White;
            this.btnFastDct.Location = new System.Drawing.Point(306, 0);
            this.btnFastDct.Margin = new System.Windows.Forms.Padding(0);
            this.btnFastDct.Name = "btnFastDct";
            this.btnFastDct.Size = new System.Drawing.Size(102, 70);
            this.btnFastDct.TabIndex = 3;
            this.btnFastDct.Tag = "zjm";
            this.btnFastDct.Text = "助记码";
            this.btnFastDct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFastDct.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFastDct.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // tlCenter
            //
            this.tlCenter.ColumnCount = 3;
            this.tlCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 450F));
            this.tlCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tlCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlCenter.Controls.Add(this.tblSale, 0, 0);
            this.tlCenter.Controls.Add(this.panel2, 1, 0);
            this.tlCenter.Controls.Add(this.plButton, 2, 0);
            this.tblMain.SetColumnSpan(this.tlCenter, 2);
            this.tlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlCenter.Location = new System.Drawing.Point(0, 150);
            this.tlCenter.Margin = new System.Windows.Forms.Padding(0);
            this.tlCenter.Name = "tlCenter";
            this.tlCenter.RowCount = 1;
            this.tlCenter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlCenter.Size = new System.Drawing.Size(1024, 513);
            this.tlCenter.TabIndex = 4;
            //
            // panel2
            //
            this.panel2.Controls.Add(this.tblMidderFastBtn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(450, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(92, 513);
            this.panel2.TabIndex = 1;
            //
            // tblMidderFastBtn
            //
            this.tblMidderFastBtn.BackColor = System.Drawing.Color.FromArgb(233, 143, 54);
            this.tblMidderFastBtn.ColumnCount = 1;
            this.tblMidderFastBtn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMidderFastBtn.Controls.Add(this.btnFast1, 0, 0);
            this.tblMidderFastBtn.Controls.Add(this.btnFast2, 0, 1);
            this.tblMidderFastBtn.Controls.Add(this.btnFast3, 0, 2);
            this.tblMidderFastBtn.Controls.Add(this.btnFast4, 0, 3);
            this.tblMidderFastBtn.Controls.Add(this.btnFast5, 0, 4);
            this.tblMidderFastBtn.Controls.Add(this.btnFast6, 0, 5);
            this.tblMidderFastBtn.Controls.Add(this.btnFast7, 0, 6);
            this.tblMidderFastBtn.Controls.Add(this.btnFast8, 0, 7);
            this.tblMidderFastBtn.Controls.Add(this.btnFast9, 0, 8);
            this.tblMidderFastBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMidderFastBtn.Location = new System.Drawing.Point(0, 0);
            this.tblMidderFastBtn.Margin = new System.Windows.Forms.Padding(0);
            this.tblMidderFastBtn.Name = "tblMidderFastBtn";
            this.tblMidderFastBtn.RowCount = 9;
            this.tblMidderFastBtn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblMidderFastBtn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblMidderFastBtn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblMidderFastBtn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblMidderFastBtn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblMidderFastBtn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblMidderFastBtn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblMidderFastBtn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblMidderFastBtn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblMidderFastBtn.Size = new System.Drawing.Size(92, 513);
            this.tblMidderFastBtn.TabIndex = 0;
            //
            // btnFast1
            //
            this.btnFast1.BackColor = System.Drawing.Color.Transparent;
            this.btnFast1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnFast1.ForeColor = System.Drawing.Color.White;
            this.btnFast1.Location = new System.Drawing.Point(0, 0);
            this.btnFast1.Margin = new System.Windows.Forms.Padding(0);
            this.btnFast1.Name = "btnFast1";
            this.btnFast1.Size = new System.Drawing.Size(92, 57);
            this.btnFast1.TabIndex = 0;
            this.btnFast1.Tag = "num";
            this.btnFast1.Text = "数量";
            this.btnFast1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFast1.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFast1.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFast2
            //
            this.btnFast2.BackColor = System.Drawing.Color.Transparent;
            this.btnFast2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnFast2.ForeColor = System.Drawing.Color.White;
            this.btnFast2.Location = new System.Drawing.Point(0, 57);
            this.btnFast2.Margin = new System.Windows.Forms.Padding(0);
            this.btnFast2.Name = "btnFast2";
            this.btnFast2.Size = new System.Drawing.Size(92, 57);
            this.btnFast2.TabIndex = 1;
            this.btnFast2.Tag = "can";
            this.btnFast2.Text = "删除";
            this.btnFast2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFast2.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFast2.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFast3
            //
            this.btnFast3.BackColor = System.Drawing.Color.Transparent;
            this.btnFast3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnFast3.ForeColor = System.Drawing.Color.White;
            this.btnFast3.Location = new System.Drawing.Point(0, 114);
            this.btnFast3.Margin = new System.Windows.Forms.Padding(0);
            this.btnFast3.Name = "btnFast3";
            this.btnFast3.Size = new System.Drawing.Size(92, 57);
            this.btnFast3.TabIndex = 2;
            this.btnFast3.Tag = "prc";
            this.btnFast3.Text = "单价";
            this.btnFast3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFast3.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFast3.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFast4
            //
            this.btnFast4.BackColor = System.Drawing.Color.Transparent;
            this.btnFast4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnFast4.ForeColor = System.Drawing.Color.White;
            this.btnFast4.Location = new System.Drawing.Point(0, 171);
            this.btnFast4.Margin = new System.Windows.Forms.Padding(0);
            this.btnFast4.Name = "btnFast4";
            this.btnFast4.Size = new System.Drawing.Size(92, 57);
            this.btnFast4.TabIndex = 3;
            this.btnFast4.Tag = "dct";
            this.btnFast4.Text = "折扣";
            this.btnFast4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFast4.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFast4.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFast5
            //
            this.btnFast5.BackColor = System.Drawing.Color.Transparent;
            this.btnFast5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnFast5.ForeColor = System.Drawing.Color.White;
            this.btnFast5.Location = new System.Drawing.Point(0, 228);
            this.btnFast5.Margin = new System.Windows.Forms.Padding(0);
            this.btnFast5.Name = "btnFast5";
            this.btnFast5.Size = new System.Drawing.Size(92, 57);
            this.btnFast5.TabIndex = 4;
            this.btnFast5.Tag = "giv";
            this.btnFast5.Text = "赠送";
            this.btnFast5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFast5.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFast5.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFast6
            //
            this.btnFast6.BackColor = System.Drawing.Color.Transparent;
            this.btnFast6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast6.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnFast6.ForeColor = System.Drawing.Color.White;
            this.btnFast6.Location = new System.Drawing.Point(0, 285);
            this.btnFast6.Margin = new System.Windows.Forms.Padding(0);
            this.btnFast6.Name = "btnFast6";
            this.btnFast6.Size = new System.Drawing.Size(92, 57);
            this.btnFast6.TabIndex = 5;
            this.btnFast6.Tag = "mmo";
            this.btnFast6.Text = "做法";
            this.btnFast6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFast6.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFast6.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFast7
            //
            this.btnFast7.BackColor = System.Drawing.Color.Transparent;
            this.btnFast7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnFast7.ForeColor = System.Drawing.Color.White;
            this.btnFast7.Location = new System.Drawing.Point(0, 342);
            this.btnFast7.Margin = new System.Windows.Forms.Padding(0);
            this.btnFast7.Name = "btnFast7";
            this.btnFast7.Size = new System.Drawing.Size(92, 57);
            this.btnFast7.TabIndex = 6;
            this.btnFast7.Tag = "tchc";
            this.btnFast7.Text = "套餐换项";
            this.btnFast7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFast7.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFast7.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFast8
            //
            this.btnFast8.BackColor = System.Drawing.Color.Transparent;
            this.btnFast8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast8.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnFast8.ForeColor = System.Drawing.Color.White;
            this.btnFast8.Location = new System.Drawing.Point(0, 399);
            this.btnFast8.Margin = new System.Windows.Forms.Padding(0);
            this.btnFast8.Name = "btnFast8";
            this.btnFast8.Size = new System.Drawing.Size(92, 57);
            this.btnFast8.TabIndex = 7;
            this.btnFast8.Tag = "jc";
            this.btnFast8.Text = "寄存";
            this.btnFast8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFast8.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFast8.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // btnFast9
            //
            this.btnFast9.BackColor = System.Drawing.Color.Transparent;
            this.btnFast9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnFast9.ForeColor = System.Drawing.Color.White;
            this.btnFast9.Location = new System.Drawing.Point(0, 456);
            this.btnFast9.Margin = new System.Windows.Forms.Padding(0);
            this.btnFast9.Name = "btnFast9";
            this.btnFast9.Size = new System.Drawing.Size(92, 57);
            this.btnFast9.TabIndex = 8;
            this.btnFast9.Tag = "qh";
            this.btnFast9.Text = "取货";
            this.btnFast9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFast9.Click += new System.EventHandler(this.picSaleFunc_Click);
            this.btnFast9.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFastNum_Paint);
            //
            // tblSale
            //
            this.tblSale.BackColor = System.Drawing.Color.White;
            this.tblSale.ColumnCount = 1;
            this.tblSale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSale.Controls.Add(this.plSaleTitle, 0, 0);
            this.tblSale.Controls.Add(this.GvSaleFlow, 0, 1);
            this.tblSale.Controls.Add(this.panelEx2, 0, 2);
            this.tblSale.Controls.Add(this.plSaleDown, 0, 3);
            this.tblSale.Controls.Add(this.panelVip, 0, 4);
            this.tblSale.Controls.Add(this.lbMessage, 0, 5);
            this.tblSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblSale.Location = new System.Drawing.Point(0, 0);
            this.tblSale.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tblSale.Name = "tblSale";
            this.tblSale.RowCount = 6;
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tblSale.Size = new System.Drawing.Size(442, 513);
            this.tblSale.TabIndex = 0;
            //
            // plSaleTitle
            //
            this.plSaleTitle.BackColor = System.Drawing.Color.FromArgb(101, 173, 63);
            this.plSaleTitle.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.plSaleTitle.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plSaleTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.plSaleTitle.DisplayBorder = DisplayBorder.Hide;
            this.plSaleTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plSaleTitle.IsFastTot = false;
            this.plSaleTitle.Location = new System.Drawing.Point(0, 0);
            this.plSaleTitle.Margin = new System.Windows.Forms.Padding(0);
            this.plSaleTitle.Name = "plSaleTitle";
            this.plSaleTitle.RoundeStyle = RoundStyle.None;
            this.plSaleTitle.Size = new System.Drawing.Size(442, 40);
            this.plSaleTitle.TabIndex = 0;
            this.plSaleTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.plSaleTitle_Paint);
            //
            // GvSaleFlow
            //
            this.GvSaleFlow.AllowUserToAddRows = false;
            this.GvSaleFlow.AllowUserToDeleteRows = false;
            this.GvSaleFlow.AllowUserToResizeColumns = false;
            this.GvSaleFlow.AllowUserToResizeRows = false;
            this.GvSaleFlow.BackgroundColor = System.Drawing.Color.White;
            this.GvSaleFlow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GvSaleFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GvSaleFlow.ColumnHeadersVisible = false;
            this.GvSaleFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GvSaleFlow.EnableHeadersVisualStyles = false;
            this.GvSaleFlow.Location = new System.Drawing.Point(0, 40);
            this.GvSaleFlow.Margin = new System.Windows.Forms.Padding(0);
            this.GvSaleFlow.MultiSelect = false;
            this.GvSaleFlow.Name = "GvSaleFlow";
            this.GvSaleFlow.ReadOnly = true;
            this.GvSaleFlow.RowHeadersVisible = false;
            this.GvSaleFlow.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GvSaleFlow.RowTemplate.Height = 23;
            this.GvSaleFlow.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GvSaleFlow.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.GvSaleFlow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GvSaleFlow.Size = new System.Drawing.Size(442, 325);
            this.GvSaleFlow.TabIndex = 1;
            this.GvSaleFlow.TabStop = false;
            this.GvSaleFlow.VirtualMode = true;
            this.GvSaleFlow.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GvSaleFlow_CellFormatting);
            this.GvSaleFlow.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.GvSaleFlow_RowPrePaint);
            this.GvSaleFlow.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.GvSaleFlow_RowsRemoved);
            this.GvSaleFlow.Paint += new System.Windows.Forms.PaintEventHandler(this.GvSaleFlow_Paint);
            //
            // lbMessage
            //
            this.lbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMessage.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMessage.ForeColor = System.Drawing.Color.Red;
            this.lbMessage.Location = new System.Drawing.Point(0, 489);
            this.lbMessage.Margin = new System.Windows.Forms.Padding(0);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(442, 24);
            this.lbMessage.TabIndex = 5;
            this.lbMessage.Text = "提示：";
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // plSaleDown
            //
            this.plSaleDown.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.plSaleDown.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.plSaleDown.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plSaleDown.BorderType = System.Windows.Forms.DockStyle.None;
            this.plSaleDown.Controls.Add(this.pl_lbTotalAmt);
            this.plSaleDown.Controls.Add(this.lbDiscountText);
            this.plSaleDown.Controls.Add(this.lbAmtTip);
            this.plSaleDown.Controls.Add(this.lbDiscount);
            this.plSaleDown.Controls.Add(this.lbBalQnty);
            this.plSaleDown.Controls.Add(this.btnSaleDown);
            this.plSaleDown.Controls.Add(this.lbQtyTip);
            this.plSaleDown.Controls.Add(this.btnSaleUp);
            this.plSaleDown.DisplayBorder = DisplayBorder.Hide;
            this.plSaleDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plSaleDown.IsFastTot = false;
            this.plSaleDown.Location = new System.Drawing.Point(0, 397);
            this.plSaleDown.Margin = new System.Windows.Forms.Padding(0);
            this.plSaleDown.Name = "plSaleDown";
            this.plSaleDown.RoundeStyle = RoundStyle.None;
            this.plSaleDown.Size = new System.Drawing.Size(442, 60);
            this.plSaleDown.TabIndex = 3;
            this.plSaleDown.Paint += new System.Windows.Forms.PaintEventHandler(this.plSaleDown_Paint);
            //
            // pl_lbTotalAmt
            //
            this.pl_lbTotalAmt.BackColor = System.Drawing.Color.Transparent;
            this.pl_lbTotalAmt.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.pl_lbTotalAmt.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pl_lbTotalAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pl_lbTotalAmt.DisplayBorder = DisplayBorder.Hide;
            this.pl_lbTotalAmt.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.pl_lbTotalAmt.ForeColor = System.Drawing.Color.Red;
            this.pl_lbTotalAmt.IsFastTot = false;
            this.pl_lbTotalAmt.Location = new System.Drawing.Point(350, 30);
            this.pl_lbTotalAmt.Margin = new System.Windows.Forms.Padding(0);
            this.pl_lbTotalAmt.Name = "pl_lbTotalAmt";
            this.pl_lbTotalAmt.RoundeStyle = RoundStyle.None;
            this.pl_lbTotalAmt.Size = new System.Drawing.Size(90, 26);
            this.pl_lbTotalAmt.TabIndex = 7;
            this.pl_lbTotalAmt.Paint += new System.Windows.Forms.PaintEventHandler(this.pl_lbTotalAmt_Paint);
            //
            // lbDiscountText
            //
            this.lbDiscountText.AutoSize = true;
            this.lbDiscountText.BackColor = System.Drawing.Color.Transparent;
            this.lbDiscountText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDiscountText.Location = new System.Drawing.Point(260, 30);
            this.lbDiscountText.Name = "lbDiscountText";
            this.lbDiscountText.Size = new System.Drawing.Size(48, 18);
            this.lbDiscountText.TabIndex = 6;
            this.lbDiscountText.Text = "0.00";
            //
            // lbAmtTip
            //
            this.lbAmtTip.AutoSize = true;
            this.lbAmtTip.BackColor = System.Drawing.Color.Transparent;
            this.lbAmtTip.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAmtTip.Location = new System.Drawing.Point(350, 6);
            this.lbAmtTip.Name = "lbAmtTip";
            this.lbAmtTip.Size = new System.Drawing.Size(48, 18);
            this.lbAmtTip.TabIndex = 5;
            this.lbAmtTip.Text = "金额:";
            //
            // lbDiscount
            //
            this.lbDiscount.AutoSize = true;
            this.lbDiscount.BackColor = System.Drawing.Color.Transparent;
            this.lbDiscount.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbDiscount.Location = new System.Drawing.Point(260, 6);
            this.lbDiscount.Name = "lbDiscount";
            this.lbDiscount.Size = new System.Drawing.Size(48, 18);
            this.lbDiscount.TabIndex = 4;
            this.lbDiscount.Text = "折扣:";
            //
            // lbBalQnty
            //
            this.lbBalQnty.AutoSize = true;
            this.lbBalQnty.BackColor = System.Drawing.Color.Transparent;
            this.lbBalQnty.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBalQnty.Location = new System.Drawing.Point(175, 30);
            this.lbBalQnty.Name = "lbBalQnty";
            this.lbBalQnty.Size = new System.Drawing.Size(48, 18);
            this.lbBalQnty.TabIndex = 3;
            this.lbBalQnty.Text = "0";
            //
            // lbQtyTip
            //
            this.lbQtyTip.AutoSize = true;
            this.lbQtyTip.BackColor = System.Drawing.Color.Transparent;
            this.lbQtyTip.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbQtyTip.Location = new System.Drawing.Point(175, 6);
            this.lbQtyTip.Name = "lbQtyTip";
            this.lbQtyTip.Size = new System.Drawing.Size(48, 18);
            this.lbQtyTip.TabIndex = 1;
            this.lbQtyTip.Text = "数量:";
            //
            // btnSaleDown
            //
            this.btnSaleDown.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleDown.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnSaleDown.DrawBorder = true;
            this.btnSaleDown.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnSaleDown.ForeColor = System.Drawing.Color.White;
            this.btnSaleDown.IsCls = false;
            this.btnSaleDown.IsGrass = false;
            this.btnSaleDown.IsItem = false;
            this.btnSaleDown.IsUpDown = true;
            this.btnSaleDown.Location = new System.Drawing.Point(90, 4);
            this.btnSaleDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaleDown.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleDown.MyText = "下翻";
            this.btnSaleDown.Name = "btnSaleDown";
            this.btnSaleDown.SelfForeColor = System.Drawing.Color.White;
            this.btnSaleDown.Size = new System.Drawing.Size(80, 52);
            this.btnSaleDown.TabIndex = 2;
            this.btnSaleDown.TabStop = false;
            this.btnSaleDown.Click += new System.EventHandler(this.btnSaleDown_Click);
            //
            // btnSaleUp
            //
            this.btnSaleUp.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleUp.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnSaleUp.DrawBorder = true;
            this.btnSaleUp.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnSaleUp.ForeColor = System.Drawing.Color.White;
            this.btnSaleUp.IsCls = false;
            this.btnSaleUp.IsGrass = false;
            this.btnSaleUp.IsItem = false;
            this.btnSaleUp.IsUpDown = true;
            this.btnSaleUp.Location = new System.Drawing.Point(5, 4);
            this.btnSaleUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaleUp.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleUp.MyText = "上翻";
            this.btnSaleUp.Name = "btnSaleUp";
            this.btnSaleUp.SelfForeColor = System.Drawing.Color.White;
            this.btnSaleUp.Size = new System.Drawing.Size(80, 52);
            this.btnSaleUp.TabIndex = 0;
            this.btnSaleUp.TabStop = false;
            this.btnSaleUp.Click += new System.EventHandler(this.btnSaleUp_Click);
            //
            // buttonForPos1
            //
            this.buttonForPos1.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos1.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos1.Location = new System.Drawing.Point(0, 0);
            this.buttonForPos1.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos1.Name = "buttonForPos1";
            this.buttonForPos1.Size = new System.Drawing.Size(80, 30);
            this.buttonForPos1.TabIndex = 0;
            this.buttonForPos1.TabStop = false;
            this.buttonForPos1.Visible = false;
            //
            // panelVip
            //
            this.panelVip.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panelVip.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.panelVip.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelVip.Controls.Add(this.buttonForPos1);
            this.panelVip.Controls.Add(this.btnVip);
            this.panelVip.Controls.Add(this.btnItem);
            this.panelVip.Controls.Add(this.plvip);
            this.panelVip.Controls.Add(this.plMsg);
            this.panelVip.DisplayBorder = DisplayBorder.Hide;
            this.panelVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVip.IsFastTot = false;
            this.panelVip.Location = new System.Drawing.Point(0, 457);
            this.panelVip.Margin = new System.Windows.Forms.Padding(0);
            this.panelVip.Name = "panelVip";
            this.panelVip.RoundeStyle = RoundStyle.None;
            this.panelVip.Size = new System.Drawing.Size(442, 0);
            this.panelVip.TabIndex = 4;
            //
            // btnVip
            //
            this.btnVip.BackColor = System.Drawing.Color.Transparent;
            this.btnVip.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnVip.DrawBorder = true;
            this.btnVip.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnVip.IsCls = false;
            this.btnVip.IsGrass = false;
            this.btnVip.IsItem = false;
            this.btnVip.IsUpDown = false;
            this.btnVip.Location = new System.Drawing.Point(90, 2);
            this.btnVip.MyForeColor = System.Drawing.Color.Empty;
            this.btnVip.MyText = "会员";
            this.btnVip.Name = "btnVip";
            this.btnVip.SelfForeColor = System.Drawing.Color.White;
            this.btnVip.Size = new System.Drawing.Size(80, 28);
            this.btnVip.TabIndex = 1;
            this.btnVip.TabStop = false;
            this.btnVip.Click += new System.EventHandler(this.btnMessage_Click);
            //
            // btnItem
            //
            this.btnItem.BackColor = System.Drawing.Color.Transparent;
            this.btnItem.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnItem.DrawBorder = true;
            this.btnItem.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnItem.IsCls = false;
            this.btnItem.IsGrass = false;
            this.btnItem.IsItem = false;
            this.btnItem.IsUpDown = false;
            this.btnItem.Location = new System.Drawing.Point(5, 2);
            this.btnItem.MyForeColor = System.Drawing.Color.Empty;
            this.btnItem.MyText = "商品";
            this.btnItem.Name = "btnItem";
            this.btnItem.SelfForeColor = System.Drawing.Color.White;
            this.btnItem.Size = new System.Drawing.Size(80, 28);
            this.btnItem.TabIndex = 2;
            this.btnItem.TabStop = false;
            this.btnItem.Click += new System.EventHandler(this.btnMessage_Click);
            //
            // plvip
            //
            this.plvip.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.plvip.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.plvip.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plvip.BorderType = System.Windows.Forms.DockStyle.None;
            this.plvip.Controls.Add(this.lbLastChg);
            this.plvip.Controls.Add(this.lbBabyBirthday);
            this.plvip.Controls.Add(this.lbPreBirthDate);
            this.plvip.Controls.Add(this.lbLastQtyText);
            this.plvip.Controls.Add(this.lblMemo);
            this.plvip.Controls.Add(this.lbLastQty);
            this.plvip.Controls.Add(this.lblCardNo);
            this.plvip.Controls.Add(this.lblActDate);
            this.plvip.Controls.Add(this.lbLastPreText);
            this.plvip.Controls.Add(this.lblCardName);
            this.plvip.Controls.Add(this.lblMobile);
            this.plvip.Controls.Add(this.lbLastPre);
            this.plvip.Controls.Add(this.lbLastAmt);
            this.plvip.Controls.Add(this.lblVipBirthday);
            this.plvip.Controls.Add(this.lbFoodCard);
            this.plvip.DisplayBorder = DisplayBorder.Hide;
            this.plvip.IsFastTot = false;
            this.plvip.Location = new System.Drawing.Point(0, 32);
            this.plvip.Margin = new System.Windows.Forms.Padding(0);
            this.plvip.Name = "plvip";
            this.plvip.RoundeStyle = RoundStyle.None;
            this.plvip.Size = new System.Drawing.Size(442, 110);
            this.plvip.TabIndex = 3;
            this.plvip.Visible = false;
            //
            // lbLastChg
            //
            this.lbLastChg.AutoSize = true;
            this.lbLastChg.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLastChg.Location = new System.Drawing.Point(6, 4);
            this.lbLastChg.Name = "lbLastChg";
            this.lbLastChg.Size = new System.Drawing.Size(56, 14);
            this.lbLastChg.TabIndex = 0;
            this.lbLastChg.Text = "找零:";
            //
            // lbBabyBirthday
            //
            this.lbBabyBirthday.AutoSize = true;
            this.lbBabyBirthday.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBabyBirthday.Location = new System.Drawing.Point(6, 24);
            this.lbBabyBirthday.Name = "lbBabyBirthday";
            this.lbBabyBirthday.Size = new System.Drawing.Size(56, 14);
            this.lbBabyBirthday.TabIndex = 1;
            this.lbBabyBirthday.Text = "宝宝生日:";
            //
            // lbPreBirthDate
            //
            this.lbPreBirthDate.AutoSize = true;
            this.lbPreBirthDate.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPreBirthDate.Location = new System.Drawing.Point(6, 44);
            this.lbPreBirthDate.Name = "lbPreBirthDate";
            this.lbPreBirthDate.Size = new System.Drawing.Size(56, 14);
            this.lbPreBirthDate.TabIndex = 2;
            this.lbPreBirthDate.Text = "预产期：";
            //
            // lbLastQtyText
            //
            this.lbLastQtyText.AutoSize = true;
            this.lbLastQtyText.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLastQtyText.Location = new System.Drawing.Point(6, 64);
            this.lbLastQtyText.Name = "lbLastQtyText";
            this.lbLastQtyText.Size = new System.Drawing.Size(56, 14);
            this.lbLastQtyText.TabIndex = 3;
            this.lbLastQtyText.Text = "0";
            //
            // lblMemo
            //
            this.lblMemo.AutoSize = true;
            this.lblMemo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemo.Location = new System.Drawing.Point(6, 84);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(56, 14);
            this.lblMemo.TabIndex = 4;
            this.lblMemo.Tag = "备注:";
            this.lblMemo.Text = "备注:";
            //
            // lbLastQty
            //
            this.lbLastQty.AutoSize = true;
            this.lbLastQty.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLastQty.Location = new System.Drawing.Point(220, 4);
            this.lbLastQty.Name = "lbLastQty";
            this.lbLastQty.Size = new System.Drawing.Size(56, 14);
            this.lbLastQty.TabIndex = 5;
            this.lbLastQty.Text = "数量:";
            //
            // lblCardNo
            //
            this.lblCardNo.AutoSize = true;
            this.lblCardNo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardNo.Location = new System.Drawing.Point(220, 24);
            this.lblCardNo.Name = "lblCardNo";
            this.lblCardNo.Size = new System.Drawing.Size(56, 14);
            this.lblCardNo.TabIndex = 6;
            this.lblCardNo.Tag = "卡号:";
            this.lblCardNo.Text = "卡号:";
            //
            // lblActDate
            //
            this.lblActDate.AutoSize = true;
            this.lblActDate.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblActDate.Location = new System.Drawing.Point(220, 44);
            this.lblActDate.Name = "lblActDate";
            this.lblActDate.Size = new System.Drawing.Size(56, 14);
            this.lblActDate.TabIndex = 7;
            this.lblActDate.Tag = "有效期:";
            this.lblActDate.Text = "有效期:";
            //
            // lbLastPreText
            //
            this.lbLastPreText.AutoSize = true;
            this.lbLastPreText.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLastPreText.Location = new System.Drawing.Point(220, 64);
            this.lbLastPreText.Name = "lbLastPreText";
            this.lbLastPreText.Size = new System.Drawing.Size(56, 14);
            this.lbLastPreText.TabIndex = 8;
            this.lbLastPreText.Text = "0.00";
            //
            // lblCardName
            //
            this.lblCardName.AutoSize = true;
            this.lblCardName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardName.Location = new System.Drawing.Point(220, 84);
            this.lblCardName.Name = "lblCardName";
            this.lblCardName.Size = new System.Drawing.Size(56, 14);
            this.lblCardName.TabIndex = 9;
            this.lblCardName.Tag = "姓名:";
            this.lblCardName.Text = "姓名:";
            //
            // lblMobile
            //
            this.lblMobile.AutoSize = true;
            this.lblMobile.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMobile.Location = new System.Drawing.Point(330, 4);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Size = new System.Drawing.Size(56, 14);
            this.lblMobile.TabIndex = 10;
            this.lblMobile.Tag = "手机:";
            this.lblMobile.Text = "手机:";
            //
            // lbLastPre
            //
            this.lbLastPre.AutoSize = true;
            this.lbLastPre.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLastPre.Location = new System.Drawing.Point(330, 24);
            this.lbLastPre.Name = "lbLastPre";
            this.lbLastPre.Size = new System.Drawing.Size(56, 14);
            this.lbLastPre.TabIndex = 11;
            this.lbLastPre.Text = "优惠:";
            //
            // lbLastAmt
            //
            this.lbLastAmt.AutoSize = true;
            this.lbLastAmt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLastAmt.Location = new System.Drawing.Point(330, 44);
            this.lbLastAmt.Name = "lbLastAmt";
            this.lbLastAmt.Size = new System.Drawing.Size(56, 14);
            this.lbLastAmt.TabIndex = 12;
            this.lbLastAmt.Text = "金额:";
            //
            // lblVipBirthday
            //
            this.lblVipBirthday.AutoSize = true;
            this.lblVipBirthday.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipBirthday.Location = new System.Drawing.Point(330, 64);
            this.lblVipBirthday.Name = "lblVipBirthday";
            this.lblVipBirthday.Size = new System.Drawing.Size(56, 14);
            this.lblVipBirthday.TabIndex = 13;
            this.lblVipBirthday.Tag = "生日:";
            this.lblVipBirthday.Text = "生日:";
            //
            // lbFoodCard
            //
            this.lbFoodCard.AutoSize = true;
            this.lbFoodCard.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbFoodCard.Location = new System.Drawing.Point(330, 84);
            this.lbFoodCard.Name = "lbFoodCard";
            this.lbFoodCard.Size = new System.Drawing.Size(56, 14);
            this.lbFoodCard.TabIndex = 14;
            this.lbFoodCard.Text = "";
            //
            // plMsg
            //
            this.plMsg.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.plMsg.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.plMsg.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.plMsg.Controls.Add(this.lbValidDate);
            this.plMsg.Controls.Add(this.lbProduceDate);
            this.plMsg.Controls.Add(this.lbItemBarCode);
            this.plMsg.Controls.Add(this.panelEx1);
            this.plMsg.DisplayBorder = DisplayBorder.Hide;
            this.plMsg.IsFastTot = false;
            this.plMsg.Location = new System.Drawing.Point(0, 32);
            this.plMsg.Margin = new System.Windows.Forms.Padding(0);
            this.plMsg.Name = "plMsg";
            this.plMsg.RoundeStyle = RoundStyle.None;
            this.plMsg.Size = new System.Drawing.Size(442, 110);
            this.plMsg.TabIndex = 4;
            //
            // lbValidDate
            //
            this.lbValidDate.AutoSize = true;
            this.lbValidDate.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbValidDate.Location = new System.Drawing.Point(230, 64);
            this.lbValidDate.Name = "lbValidDate";
            this.lbValidDate.Size = new System.Drawing.Size(70, 14);
            this.lbValidDate.TabIndex = 0;
            this.lbValidDate.Tag = "有效期至:";
            this.lbValidDate.Text = "有效期至:";
            //
            // lbProduceDate
            //
            this.lbProduceDate.AutoSize = true;
            this.lbProduceDate.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbProduceDate.Location = new System.Drawing.Point(230, 84);
            this.lbProduceDate.Name = "lbProduceDate";
            this.lbProduceDate.Size = new System.Drawing.Size(70, 14);
            this.lbProduceDate.TabIndex = 1;
            this.lbProduceDate.Tag = "生产日期:";
            this.lbProduceDate.Text = "生产日期:";
            //
            // lbItemBarCode
            //
            this.lbItemBarCode.AutoSize = true;
            this.lbItemBarCode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbItemBarCode.Location = new System.Drawing.Point(6, 84);
            this.lbItemBarCode.Name = "lbItemBarCode";
            this.lbItemBarCode.Size = new System.Drawing.Size(70, 14);
            this.lbItemBarCode.TabIndex = 2;
            this.lbItemBarCode.Tag = "批次号:";
            this.lbItemBarCode.Text = "批次号:";
            //
            // panelEx1
            //
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panelEx1.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lblSize);
            this.panelEx1.Controls.Add(this.lbl_saleMan);
            this.panelEx1.Controls.Add(this.lblStock);
            this.panelEx1.Controls.Add(this.lblUnit);
            this.panelEx1.Controls.Add(this.lblSubNo);
            this.panelEx1.Controls.Add(this.lblItemName);
            this.panelEx1.Controls.Add(this.lblItemNo);
            this.panelEx1.DisplayBorder = DisplayBorder.Hide;
            this.panelEx1.IsFastTot = false;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.RoundeStyle = RoundStyle.None;
            this.panelEx1.Size = new System.Drawing.Size(442, 84);
            this.panelEx1.TabIndex = 3;
            //
            // lblSize
            //
            this.lblSize.AutoSize = true;
            this.lblSize.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSize.Location = new System.Drawing.Point(230, 29);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(56, 14);
            this.lblSize.TabIndex = 2;
            this.lblSize.Tag = "规  格:";
            this.lblSize.Text = "规  格:";
            //
            // lbl_saleMan
            //
            this.lbl_saleMan.AutoSize = true;
            this.lbl_saleMan.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_saleMan.Location = new System.Drawing.Point(230, 49);
            this.lbl_saleMan.Name = "lbl_saleMan";
            this.lbl_saleMan.Size = new System.Drawing.Size(56, 14);
            this.lbl_saleMan.TabIndex = 3;
            this.lbl_saleMan.Tag = "营业员:";
            this.lbl_saleMan.Text = "营业员:";
            //
            // lblStock
            //
            this.lblStock.AutoSize = true;
            this.lblStock.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStock.Location = new System.Drawing.Point(6, 49);
            this.lblStock.Name = "lblStock";
            this.lblStock.Size = new System.Drawing.Size(56, 14);
            this.lblStock.TabIndex = 4;
            this.lblStock.Tag = "库  存:";
            this.lblStock.Text = "库  存:";
            //
            // lblUnit
            //
            this.lblUnit.AutoSize = true;
            this.lblUnit.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUnit.Location = new System.Drawing.Point(230, 9);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(56, 14);
            this.lblUnit.TabIndex = 5;
            this.lblUnit.Tag = "单  位:";
            this.lblUnit.Text = "单  位:";
            //
            // lblSubNo
            //
            this.lblSubNo.AutoSize = true;
            this.lblSubNo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSubNo.Location = new System.Drawing.Point(6, 69);
            this.lblSubNo.Name = "lblSubNo";
            this.lblSubNo.Size = new System.Drawing.Size(56, 14);
            this.lblSubNo.TabIndex = 6;
            this.lblSubNo.Tag = "自编码:";
            this.lblSubNo.Text = "自编码:";
        }
    }
}
