/*
 * Builds the settings window's navigation tree, loads every stored setting into its pages when the
 * form opens, and swaps the visible tab pages as tree nodes are selected. The constructor chooses
 * between two trees, the full cash-register tree or a scale-only tree, and it also creates the
 * payment-shortcut buttons. FrmSetupEx_Load hides features that system or sale parameters switch
 * off and then runs the loaders that match the same setup type. tvMain_AfterSelect maps each
 * node's Name to a set of tab pages, so node names and case labels must stay in step. The _setType
 * value chosen at construction drives all three stages.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public partial class FrmSetupEx_bak : FrmBase
    {
        /// <summary>
        /// The download service client is created with its default address; FrmSetupEx_Load
        /// replaces its Url with the address that the server layer builds, so calls made before
        /// Load would use the default.
        /// </summary>
        private WebServiceDownload.DownloadService _ws = new WebServiceDownload.DownloadService();

        #region 私有变量

        /// <summary>
        /// The total receipt width in characters is split into item, quantity, price and amount
        /// columns by the four fields below; the 40 matches the "40个字符" entry that Load puts first
        /// in combPrtWidth.
        /// </summary>
        private int _printLen = 40;		//打印长度
        private int _printItemLen = 10;
        private int _printNumLen = 6;
        private int _printPrcLen = 8;
        private int _printAmtLen = 8;

        private string _defaultUnit = string.Empty;

        /// <summary>
        /// 已经使用的键盘配置
        /// </summary>
        private Dictionary<string, t_rm_function> _keyUsed = new Dictionary<string, t_rm_function>();

        /// <summary>
        /// 商品自定义键
        /// </summary>
        List<t_sys_plukey> _plukey = new List<t_sys_plukey>();

        /// <summary>
        /// 自定义键明细
        /// </summary>
        List<t_sys_plukey_item> _plukey_item = new List<t_sys_plukey_item>();

        /// <summary>
        /// Each tax DataTable is paired by name with a grid combo column (property, name, centre);
        /// all six start empty when the form is built.
        /// </summary>
        DataTable dtTaxProperty = new DataTable();
        DataTable dtTaxName = new DataTable();
        DataTable dtTaxCenter = new DataTable();
        DataGridViewComboBoxColumn ddlTaxProperty = new DataGridViewComboBoxColumn();
        DataGridViewComboBoxColumn ddlTaxName = new DataGridViewComboBoxColumn();
        DataGridViewComboBoxColumn ddlTaxCenter = new DataGridViewComboBoxColumn();

        /// <summary>
        /// 临时变量，保存电脑秤机型索引，防止机型修改为锤擎精密电子秤BS02，测试时或导致程序BUG
        /// 临时变量，保存当前电脑秤机型索引
        /// </summary>
        private string oldPCSet = "99";

        #endregion

        #region 构造及初始化
        /// <summary>
        /// setType decides which tree is built: POSSetType gives the full register tree, BaSetType
        /// gives a single scale node, and any other value leaves tvMain empty. Each node's Name is
        /// the key that tvMain_AfterSelect switches on, so renaming a node means renaming its case
        /// too.
        /// </summary>
        public FrmSetupEx_bak(int setType)
        {
            InitializeComponent();
            // The payment shortcut buttons are created right after InitializeComponent, because
            // tpTotKey and lblTotTips must already exist to place them.
            CreatePayControl();
            _setType = setType;
            tvMain.Nodes.Clear();
            // LabelEdit is enabled, so users can rename node captions; selection still works
            // because tvMain_AfterSelect matches on Name, which the caption edit does not change.
            tvMain.LabelEdit = true;
            if (_setType == Convert.ToInt32(PosSetType.POSSetType))
            {
                //增加收银参数设置项
                TreeNode trnSale = new TreeNode("收银参数设置");
                trnSale.Name = "tvSale";
                this.tvMain.Nodes.Add(trnSale);

                TreeNode trnGeneral = new TreeNode("常规");
                trnGeneral.Name = "tvGeneral";
                trnSale.Nodes.Add(trnGeneral);

                TreeNode trnPosOther = new TreeNode("其他");
                trnPosOther.Name = "tvPosOther";
                trnSale.Nodes.Add(trnPosOther);

                TreeNode trnSafe = new TreeNode("安全");
                trnSafe.Name = "tvSafe";
                trnSale.Nodes.Add(trnSafe);

                TreeNode trnPrt = new TreeNode("收银小票设置");
                trnPrt.Name = "tvPrt";
                this.tvMain.Nodes.Add(trnPrt);

                TreeNode trnPrtHead = new TreeNode("小票票头");
                trnPrtHead.Name = "tvPrtHead";
                trnPrt.Nodes.Add(trnPrtHead);

                TreeNode trnPrtDetail = new TreeNode("小票明细");
                trnPrtDetail.Name = "tvPrtDetail";
                trnPrt.Nodes.Add(trnPrtDetail);

                TreeNode trnPrtFooter = new TreeNode("小票票尾");
                trnPrtFooter.Name = "tvPrtFooter";
                trnPrt.Nodes.Add(trnPrtFooter);

                TreeNode trnPrtFormat = new TreeNode("小票其它");
                trnPrtFormat.Name = "tvPrtFormat";
                trnPrt.Nodes.Add(trnPrtFormat);

                TreeNode trnPrtView = new TreeNode("小票预览");
                trnPrtView.Name = "tvPrtView";
                trnPrt.Nodes.Add(trnPrtView);

                TreeNode trnDevices = new TreeNode("收银外设设置");
                trnDevices.Name = "tvDevices";
                this.tvMain.Nodes.Add(trnDevices);

                //增加POS外设设置项
                TreeNode trnPrinter = new TreeNode("打印机");
                trnPrinter.Name = "tvPrinter";
                trnDevices.Nodes.Add(trnPrinter);

                TreeNode trnCashBox = new TreeNode("钱箱");
                trnCashBox.Name = "tvCashBox";
                trnDevices.Nodes.Add(trnCashBox);

                TreeNode trnDisplayer = new TreeNode("客显");
                // This Name is spelled "txDisplayer", and the matching case in tvMain_AfterSelect
                // uses the same spelling.
                trnDisplayer.Name = "txDisplayer";
                trnDevices.Nodes.Add(trnDisplayer);

                TreeNode trnIcCard = new TreeNode("读卡器");
                trnIcCard.Name = "tvIcCard";
                trnDevices.Nodes.Add(trnIcCard);

                TreeNode trnPricingScale = new TreeNode("计价秤设置");
                trnPricingScale.Name = "tvPricingScale";
                trnDevices.Nodes.Add(trnPricingScale);

                TreeNode trnDouble = new TreeNode("双屏");
                trnDouble.Name = "tvDouble";
                trnDevices.Nodes.Add(trnDouble);

                TreeNode trnPC = new TreeNode("PC秤");
                trnPC.Name = "tvPC";
                trnDevices.Nodes.Add(trnPC);

                //银联参数设置项页面 是否开启银联卡POS信息设置
                TreeNode trnUnionPay;
                // The union-pay node appears only when the server parameter is exactly "1". Any
                // other value writes "0" for both local union-pay switches into the init file, so
                // they are turned off on every open while the feature is disabled.
                if (RetailGlobal.Bll.GetSysParm("union_pay") == "1")
                {
                    trnUnionPay = new TreeNode("银联卡");
                    trnUnionPay.Name = "tvUnionPay";
                    trnDevices.Nodes.Add(trnUnionPay);
                }
                else
                {
                    Gfunc.SetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile);
                    Gfunc.SetLocalSysParam("pos", "IsUnionPayPrint", "0", RetailGlobal.InitFile);
                }
                //增加自定义功能键设置项
                TreeNode trnCustomKeys = new TreeNode("自定义功能键");
                trnCustomKeys.Name = "tvCustomKeys";
                this.tvMain.Nodes.Add(trnCustomKeys);

                TreeNode trnSaleShortcutKey = new TreeNode("销售快捷键");
                trnSaleShortcutKey.Name = "tvSaleShortcutKey";
                trnCustomKeys.Nodes.Add(trnSaleShortcutKey);

                TreeNode trnTotShortcutKey = new TreeNode("结算快捷键");
                trnTotShortcutKey.Name = "tvTotShortcutKey";
                trnCustomKeys.Nodes.Add(trnTotShortcutKey);
                //加入一般销售快捷键[会员、退货……]
                TreeNode trnGeneralShortcutKey = new TreeNode("通用快捷键");
                trnGeneralShortcutKey.Name = "tvGeneralShortcutKey";
                trnCustomKeys.Nodes.Add(trnGeneralShortcutKey);
                //增加商品自定义键设置项
                TreeNode trnPlukeys = new TreeNode("商品自定义键");
                trnPlukeys.Name = "tvPlukeys";
                this.tvMain.Nodes.Add(trnPlukeys);

                //增加快捷栏设置项
                TreeNode trnQuickKeyItem = new TreeNode("自定义快捷键");
                trnQuickKeyItem.Name = "tvQuickKeyItem";
                this.tvMain.Nodes.Add(trnQuickKeyItem);

                TreeNode trndiykey = new TreeNode("自定义快捷键");
                trndiykey.Name = "tvdiykey";
                trnQuickKeyItem.Nodes.Add(trndiykey);

                //增加税控设置项
                TreeNode trnTaxKeys = new TreeNode("税控发票打印设置");
                trnTaxKeys.Name = "tvTaxKeys";
                this.tvMain.Nodes.Add(trnTaxKeys);

                //增加其他设置项
                TreeNode trnOSD = new TreeNode("叠加器设置");
                trnOSD.Name = "tvOSD";
                this.tvMain.Nodes.Add(trnOSD);

                TreeNode trnJSF = new TreeNode("慧眼识人");
                trnJSF.Name = "tvJSF";
                this.tvMain.Nodes.Add(trnJSF);

                TreeNode trnDisplay = new TreeNode("界面设置");
                trnDisplay.Name = "tvDisplay";
                trnSale.Nodes.Add(trnDisplay);

                //增加POS人脸识别的设置
                TreeNode trnFace = new TreeNode("人脸识别");
                trnFace.Name = "tvFace";
                trnDevices.Nodes.Add(trnFace);


                // The kitchen-print and label-print branches are added only when the matching
                // global switches are on; without them, their pages can still be reached only
                // through other nodes.
                if (RetailGlobal.Open_PrintKitchen)
                {
                    //增加厨房打印设置项
                    TreeNode trnKitchenKeys = new TreeNode("厨房打印设置");
                    trnKitchenKeys.Name = "tvKitchenKeys";
                    this.tvMain.Nodes.Add(trnKitchenKeys);

                    TreeNode trnKitchenDetail = new TreeNode("厨打明细设置");
                    trnKitchenDetail.Name = "tvKitchenDetail";
                    trnKitchenKeys.Nodes.Add(trnKitchenDetail);
                }

                if (RetailGlobal.Open_PrintLabel)
                {
                    //增加标签打印设置项
                    TreeNode trnSbPrinter = new TreeNode("标签打印设置");
                    trnSbPrinter.Name = "tvSbPrinter";
                    this.tvMain.Nodes.Add(trnSbPrinter);

                    TreeNode trnSBDetail = new TreeNode("标签明细");
                    trnSBDetail.Name = "tvSBDetail";
                    trnSbPrinter.Nodes.Add(trnSBDetail);

                    //增加预包装标签
                    TreeNode trnYBZDetail = new TreeNode("预包装标签明细设置");
                    trnYBZDetail.Name = "tvYBZDetail";
                    trnSbPrinter.Nodes.Add(trnYBZDetail);
                }
            }
            else if (_setType == Convert.ToInt32(PosSetType.BaSetType))
            {
                this.Text = "电子称设置";
                TreeNode trnDevices = new TreeNode("收银外设设置");
                trnDevices.Name = "tvDevices";
                this.tvMain.Nodes.Add(trnDevices);

                //增加电子称设置项
                TreeNode trnBalance = new TreeNode("电子称");
                // Checked only has a visible effect if the tree shows check boxes; the node is the
                // only child under tvDevices in this mode.
                trnBalance.Checked = true;
                trnBalance.Name = "tvBalance";
                trnDevices.Nodes.Add(trnBalance);
            }

            // ExpandAll opens every branch so that all child nodes can be seen without clicking.
            this.tvMain.ExpandAll();

            // The empty handler handles DataGridView data errors in dgvTax, such as a cell value
            // that is not in its combo list, so the grid's default error dialog does not appear.
            dgvTax.DataError += (sender, e) => { };
        }

        private void FrmSetupEx_Load(object sender, EventArgs e)
        {
            #region 小票宽度
            // Item order sets each width's index: 0 is 40 characters and 1 is 32. "自定义01" is added
            // only when pos_open_sprint is "1", so "自定义02" is index 3 when both parameters are on,
            // and index 2 when only pos_open_custprint is on.
            bool OpenPrt = RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1";//小票打印纸宽60mm
            combPrtWidth.Items.Add("40个字符(大于70mm)");
            combPrtWidth.Items.Add("32个字符(58mm)");
            if (OpenPrt)
            {
                combPrtWidth.Items.Add("自定义01");
            }

            bool OpenCustomFormat = RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1";  //是否启用自定义小票格式，允许设置字体和宽度
            if (OpenCustomFormat)
            {
                combPrtWidth.Items.Add("自定义02");
            }
            #endregion

            // When the new payment member mode is off, both pairs of its labels and buttons are
            // hidden.
            if (!KzMemberFactory.EnableNewPayKeZhi)
            {
                label137.Visible = false;
                buttonEx26.Visible = false; //科质限制

                labKzMember.Visible = false;
                btnKzMember.Visible = false;
                labFunction.Visible = false;
                btnFunction.Visible = false;
            }

            // 处理是否使用增值税，vafunc控制
            if (!string.IsNullOrEmpty(RetailGlobal.vafunc) && RetailGlobal.vafunc.Length > 1)
            {
                label132.Visible = true;
                buttonEx28.Visible = true;
            }
            else
            {
                label132.Visible = false;
                buttonEx28.Visible = false;
            }
            // 处理是否使用会员充值返点
            if (RetailGlobal.PosVipsavePlan || RetailGlobal.PosVipsaveUp)
            {
                label192.Visible = true;
                buttonEx47.Visible = true;
            }
            else
            {
                label192.Visible = false;
                buttonEx47.Visible = false;
            }
            //处理餐饮功能
            if (!RetailGlobal.OpenFoodSale || !RetailGlobal.Foodsalestyle)
            {
                labFood.Visible = false;
                btnfood.Visible = false;
            }

            //处理盘点功能设置
            if (RetailGlobal.Bll.GetSystemVarValue("open_pos_pd", "0") == "0")
            {
                checkBox2.Visible = false;
                buttonEx49.Visible = false;

                checkBox3.Visible = false;
                buttonEx48.Visible = false;
            }

            // This line also writes the global IsCustSend flag, so other code that reads it sees
            // the sale parameter as it stood when this form opened.
            RetailGlobal.IsCustSend = Gfunc.GetDicValue(RetailGlobal.SaleParm, "cust_send", "0") == "1";
            if (!RetailGlobal.IsCustSend)
            {
                labCustSend.Visible = false;
                btnCustSend.Visible = false;
            }

            if (Gfunc.GetDicValue(RetailGlobal.SaleParm, "cashier_rec_data", "0") != "1")
            {
                lbRecoveryData.Visible = false;
                btnRecoveryData.Visible = false;
            }

            // The balance, card-issue and card-change entries show only for the "M" trade version;
            // the parameter is trimmed first, so padded values still match.
            if (RetailGlobal.Bll.GetSysParm("TradeVersions").Trim() != "M")
            {
                lbbal.Visible = false;
                btnbal.Visible = false;
                lbfaka.Visible = false;
                btnfaka.Visible = false;
                lbChangeCard.Visible = false;
                btnChangeCard.Visible = false;
            }

            // The loaders fill each tab page from stored settings in this fixed order. The tax
            // steps run as: grid columns added, then dropdown data, then saved tax values.
            if (_setType == Convert.ToInt32(PosSetType.POSSetType))
            {
                // chkShowWgt is only ever made visible here and never hidden, so its visible state
                // otherwise comes from the designer.
                if (RetailGlobal.Bll.GetSysParm("pos_show_wgt_dlg") == "1" )
                {
                    chkShowWgt.Visible = true;
                }
                GetGeneralSettings();
                GetPosOtherSettings();
                GetPrintHeaderSettings();
                GetPrintDetailSettings();
                GetPrintFooterSettings();
                GetPrintOtherSettings();
                GetPosPrinterSettings();
                GetCardRWSettings();
                GetCalculatePriceSettings();
                InitDouble();
                GetCustomKeySettings();
                GetPluKeysSettings();
                GetSecuritySettings();
                GetPricingScaleSettings();
                Getdiykeysetting();
                Getdiypaykeysetting();
                InitPluKey();
                PrintView();
                InitKitchenPrinter();
                InitLabelPrinterSetting();
                InitLabelPrintFormat();
                InitLabelPrintFormatOfYBZ();
                InitKitchenDetailFormat();
                GetUnionPayParam();
                GetAutoDownPic();
                DgvTaxComboBoxColumnAdd();
                TaxDdlInit();
                GetTaxSettings();
                InitOsdSet();
                InitJSFSet();
                InitPCDefalutSaclesType();

                InitFaceRecognition();
                // With custom colours on, panel4 is widened from 411 to 434 pixels to make room
                // for the extra radio button and colour preview.
                if (RetailGlobal.Isdiy_color)
                {
                    this.panel4.Size = new Size(434, this.panel4.Size.Height);
                    rdColorDiy.Visible = true;
                    pbdiycolor.Visible = true;
                }
                else
                {
                    this.panel4.Size = new Size(411, this.panel4.Size.Height);
                    rdColorDiy.Visible = false;
                    pbdiycolor.Visible = false;
                }

                GetOtherKeySettings();
            }
            else if (_setType == Convert.ToInt32(PosSetType.BaSetType))
            {
                GetBalanceSettings();
            }
            // _isInit is set only after all loaders have run, so code that checks it can tell
            // loading apart from user edits.
            _isInit = true;
            // _selIsmart is only set to true here, when the chosen scale model's text contains the
            // ISMART name; it is never cleared in this method.
            if (combMachine.Text.Contains("托利多ISMART"))
                _selIsmart = true;

            // The web service address is resolved at load time from the server layer and the
            // configured download path.
            _ws.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);

            // The window title gets the branch number and name plus the POS id appended, after the
            // mode-specific title set in the constructor.
            this.Text += "        " + RetailGlobal.BranchNo + RetailGlobal.BranchName + "  POS机号："+RetailGlobal.PosId;

            // Setting Parent to null detaches the page at index 16 from tcndiykey. This index
            // assumes at least 17 pages are present, otherwise the indexer throws.
            this.tcndiykey.TabPages[16].Parent = null;
        }

        /// <summary>
        /// 动态创建付款方式控件
        /// </summary>
        private void CreatePayControl()
        {
            // This is a SQL condition fragment that lists payments with pay_flag '0', leaving out
            // the built-in payment codes in this list; only the remaining custom payment ways get
            // shortcut buttons.
            string exWhere = " pay_flag = '0' and pay_way not in ('CFP','CHG','CHQ','CRD','DJF','DZ','GZH','HKD','JD','MT','RMB','SAV','SHC','SHP','USD','VIP','WXF','WZF','ZFB','SWX','SUP','SZF','SPY') ";

            //科质会想新增dto appSetDTO未更新，获取直接支付方式
            string str_where;
            List<EVMETOR.ESHOP5.Kezhi.PayMentDTO> tmp_PayWay;
            // In the new payment member mode, that module's payment codes are excluded too. Each
            // code is upper-cased and has single quotes doubled, so a code ab'c becomes 'AB''C' in
            // the list. The clause is appended only when at least one code exists.
            if (KzMemberFactory.EnableNewPayKeZhi)
            {
                str_where = "";
                tmp_PayWay = KzMemberFactory.KzPayWays;
                if (tmp_PayWay != null && tmp_PayWay.Count > 0)
                {
                    str_where += string.Join(",", KzMemberFactory.KzPayWays.ConvertAll(r => "'" + r.PayTypeCode.ToUpper().Replace("'", "''") + "'").ToArray());
                }
                if (str_where.Length > 0)
                {
                    str_where = string.Format("and pay_way not in ({0})", str_where);
                    exWhere += str_where;
                }
            }

            // intGroupBoxNum is count / 4 + 1. For example, 6 payment ways give 2 passes and 4
            // ways also give 2, the second pass placing nothing.
            List<t_bd_payment_info> lt = RetailGlobal.Bll.GetPaymentInfo(exWhere);
            int intPayWayCount = lt.Count;
            int intGroupBoxNum = intPayWayCount / 4 + 1;
            int i = 1;
            int j = 1;
            int _x = 0;
            int _y_lab = 0;
            int _x_btn = 0;
            int _y_btn = 0;
            int _x_start = 0;

            if (intPayWayCount > 0)
            {
                // Each pass adds a group box at the same fixed spot (2, 135), sized from
                // lblTotTips's position, so every box overlaps the same area behind the buttons.
                for (i = 1; i <= intGroupBoxNum; i++)
                {
                    _x_start = 135;
                    GroupBox groupBoxCUST = new GroupBox();
                    groupBoxCUST.Location = new System.Drawing.Point(2, _x_start);
                    groupBoxCUST.Name = "groupBox_CUST";
                    groupBoxCUST.Size = new System.Drawing.Size(lblTotTips.Size.Width + lblTotTips.Location.X + 30, lblTotTips.Location.Y - _x_start - 20);
                    groupBoxCUST.TabIndex = 0;
                    groupBoxCUST.TabStop = false;
                    groupBoxCUST.Text = "自定义付款方式快捷键设置";
                    this.tpTotKey.Controls.Add(groupBoxCUST);

                    // The inner loop runs over every remaining item, but only j from 1 to 4 sets a
                    // row position. Later j values keep _y_lab at 0 and are skipped, so each pass
                    // places at most four items in row i.
                    for (j = 1; j <= intPayWayCount - (i - 1) * 4; j++)
                    {
                        _x = 0;
                        _y_lab = 0;
                        _x_btn = 0;
                        _y_btn = 0;
                        // Columns sit at fixed x offsets (labels 0/140/279/419, buttons
                        // 77/217/356/491), and each pass moves down 30 pixels from y = 150. For 6
                        // ways, items 0–3 land at y = 150 and items 4–5 at y = 180.
                        switch (j)
                        {
                            case 1:
                                _x = 0;
                                _y_lab = 150 + (i - 1) * 30;
                                _x_btn = 77;
                                _y_btn = 150 + (i - 1) * 30;
                                break;
                            case 2:
                                _x = 140;
                                _y_lab = 150 + (i - 1) * 30;
                                _x_btn = 217;
                                _y_btn = 150 + (i - 1) * 30;
                                break;
                            case 3:
                                _x = 279;
                                _y_lab = 150 + (i - 1) * 30;
                                _x_btn = 356;
                                _y_btn = 150 + (i - 1) * 30;
                                break;
                            case 4:
                                _x = 419;
                                _y_lab = 150 + (i - 1) * 30;
                                _x_btn = 491;
                                _y_btn = 150 + (i - 1) * 30;
                                break;
                        }
                        if (_y_lab > 0 && _y_btn > 0)
                        {
                            // (i - 1) * 4 + j - 1 is the item's index in the list; for example, i
                            // = 2 and j = 1 gives item 4.
                            string sPay_name = lt[(i - 1) * 4 + j - 1].pay_name.ToString();
                            // The name is padded on the left to 10 bytes in the system default
                            // encoding, with the count capped at 10. For example, a two-character
                            // name that takes 4 bytes gets 6 leading spaces, and names of 10 or
                            // more bytes get none.
                            int num = System.Text.Encoding.Default.GetByteCount(sPay_name);
                            Label label = new Label();
                            label.AutoSize = true;
                            label.Location = new System.Drawing.Point(_x, _y_lab + 5);
                            label.Name = "Lab_" + lt[(i - 1) * 4 + j - 1].pay_way.ToString();
                            label.Size = new System.Drawing.Size(77, 12);
                            label.TabIndex = 0;
                            label.Text = "".PadLeft(10 - (num > 10 ? 10 : num), ' ') + sPay_name + "：";
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;


                            ButtonEx button = new ButtonEx();
                            button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                            button.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                            button.ForeColor = Color.Transparent;
                            button.Location = new System.Drawing.Point(_x_btn, _y_btn);
                            button.Name = "Btn_" + lt[(i - 1) * 4 + j - 1].pay_way.ToString();
                            button.Size = new System.Drawing.Size(61, 26);
                            // TabIndex counts on from 300 by list index, so tab order follows the
                            // payment list order.
                            button.TabIndex = 300 + (i - 1) * 4 + j - 1;
                            // The Tag holds "#", then the payment code, "|" and the display name.
                            // The shared key handler reads its payment identity from this Tag,
                            // because every button starts with the same "未设置" text.
                            button.Tag = "#" + lt[(i - 1) * 4 + j - 1].pay_way.ToString() + "|" + sPay_name;
                            button.Text = "未设置";
                            button.UseMnemonic = false;
                            button.UseVisualStyleBackColor = true;
                            button.PreviewKeyDown += new PreviewKeyDownEventHandler(btnKeyPreviewKeyDown2Tot);
                            this.tpTotKey.Controls.Add(label);
                            this.tpTotKey.Controls.Add(button);
                            // BringToFront puts each label and button above the group box added
                            // earlier on the same page, which would otherwise cover them.
                            label.BringToFront();
                            button.BringToFront();
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Each case clears tcndiykey and adds back only the pages for the chosen node; a parent
        /// node shows all of its children's pages. Controls.Clear removes pages without disposing
        /// them, so the same page objects can be added again later. Names with no matching case
        /// leave the current pages shown.
        /// </summary>
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            switch (e.Node.Name)
            {
                // The sales parent also adds tpDispay, because the display node is attached under
                // this parent in the constructor.
                case "tvSale":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpGeneral);
                    this.tcndiykey.Controls.Add(tpPosOther);
                    this.tcndiykey.Controls.Add(tpSafe);
                    this.tcndiykey.Controls.Add(tpDispay);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvGeneral":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpGeneral);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPosOther":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpPosOther);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvSafe":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpSafe);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPOS":
                    this.tcndiykey.Controls.Clear();
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPrt":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpPrtHead);
                    this.tcndiykey.Controls.Add(tpPrtDetail);
                    this.tcndiykey.Controls.Add(tpPrtFooter);
                    this.tcndiykey.Controls.Add(tpPrtFormat);
                    this.tcndiykey.Controls.Add(tpPrtView);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPrtHead":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpPrtHead);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPrtDetail":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpPrtDetail);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPrtFooter":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpPrtFooter);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPrtFormat":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpPrtFormat);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPrtView":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpPrtView);
                    tcndiykey.SelectedIndex = 0;
                    // Selecting the preview node rebuilds the preview each time, so it reflects
                    // the header, detail and footer edits made since the form loaded.
                    PrintView();
                    break;
                case "tvDouble":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpDouble);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvUnionPay":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpUnionPayCards);
                    tcndiykey.SelectedIndex = 0;
                    break;
                // The devices node is shared by both setup types: POS mode shows the six
                // peripheral pages, and scale mode shows only the scale page.
                case "tvDevices":
                    if (_setType == Convert.ToInt32(PosSetType.POSSetType))
                    {
                        this.tcndiykey.Controls.Clear();
                        this.tcndiykey.Controls.Add(tpPrinter);
                        this.tcndiykey.Controls.Add(tpCashBox);
                        this.tcndiykey.Controls.Add(tpDisplayer);
                        this.tcndiykey.Controls.Add(tpIcCard);
                        this.tcndiykey.Controls.Add(tpWeight);
                        this.tcndiykey.Controls.Add(tpDouble);
                        tcndiykey.SelectedIndex = 0;
                    }
                    else if (_setType == Convert.ToInt32(PosSetType.BaSetType))
                    {
                        this.tcndiykey.Controls.Clear();
                        this.tcndiykey.Controls.Add(tpBalance);
                        tcndiykey.SelectedIndex = 0;
                    }
                    break;
                case "tvPrinter":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpPrinter);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvCashBox":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpCashBox);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "txDisplayer":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpDisplayer);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvBalance":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpBalance);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvIcCard":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpIcCard);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvWeight":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpWeight);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvScreen":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpDouble);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvCustomKeys":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpSaleKey);
                    this.tcndiykey.Controls.Add(tpTotKey);
                    this.tcndiykey.Controls.Add(tpGeneralKey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvSaleShortcutKey":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpSaleKey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvSaleShortcutKeyNew":
                    this.tcndiykey.Controls.Clear();
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvTotShortcutKey":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpTotKey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvGeneralShortcutKey":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpGeneralKey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPlukeys":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpPlukeys);
                    tcndiykey.SelectedIndex = 0;
                    break;
                // The pricing-scale node uses tpWeight, the same page the devices parent includes.
                case "tvPricingScale":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpWeight);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPC":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpPcSet);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvdiykey":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpdiykey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvdivPayKey":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpdivPayKey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                // The quick-key parent shows only tpdiykey, the same page as its single child
                // node.
                case "tvQuickKeyItem":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpdiykey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvdiyKeyItem":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpItemcx);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvKitchenKeys":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpPageKitchen);
                    this.tcndiykey.Controls.Add(tpKitchenDetail);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvKitchenDetail":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpKitchenDetail);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvSbPrinter":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpSbPrinter);
                    this.tcndiykey.Controls.Add(tpSBDetail);
                    this.tcndiykey.Controls.Add(tpYBZDetail);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvSBDetail":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpSBDetail);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvYBZDetail":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpYBZDetail);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvTaxKeys":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpPageTax);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvFace":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpFace);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvOSD":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tabOSD);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvJSF":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpJSF);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvDisplay":
                    this.tcndiykey.Controls.Clear();
                    this.tcndiykey.Controls.Add(tpDispay);
                    tcndiykey.SelectedIndex = 0;
                    break;
            }
            // Focus goes back to the tree after the pages change, so arrow keys keep moving
            // through the nodes.
            tvMain.Focus();
        }

        private void tcnMain_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
