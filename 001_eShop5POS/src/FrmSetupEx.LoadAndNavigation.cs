/*
 * Builds the setup form's navigation tree, fills its settings pages on load, and swaps tab pages
 * when a tree node is selected. The constructor takes a set type. The POS type gets the full tree
 * of settings nodes, with some nodes added only when system parameters or global flags enable
 * them. The balance type gets just a devices node with one balance child. The constructor also
 * adds a label and a button wired to a key handler for each payment method that passes the query
 * filter on the checkout-key page. Load hides controls for features that are off and runs the
 * settings loaders for the set type, then marks the form initialised and points the download
 * service at its server URL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using eShop5POS.MODEL;
using eShop5POS.WebServiceDownload;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        /// <summary>
        /// Web service client; its Url is assigned only at the end of FrmSetupEx_Load, after every
        /// settings loader has run.
        /// </summary>
        DownloadService _ws = new DownloadService();
        int _printLen = 40;
        int _printItemLen = 10;
        int _printNumLen = 6;
        int _printPrcLen = 8;
        int _printAmtLen = 8;
        string _defaultUnit = string.Empty;

        Dictionary<string, t_rm_function> _keyUsed = new Dictionary<string, t_rm_function>();

        List<t_sys_plukey> _plukey = new List<t_sys_plukey>();
        List<t_sys_plukey_item> _plukey_item = new List<t_sys_plukey_item>();

        //Start
        //税控发票打印设置----
        System.Data.DataTable dtTaxProperty = new DataTable();
        System.Data.DataTable dtTaxName = new DataTable();
        System.Data.DataTable dtTaxCenter = new DataTable();
        System.Windows.Forms.DataGridViewComboBoxColumn ddlTaxProperty = new DataGridViewComboBoxColumn();
        System.Windows.Forms.DataGridViewComboBoxColumn ddlTaxName = new DataGridViewComboBoxColumn();
        System.Windows.Forms.DataGridViewComboBoxColumn ddlTaxCenter = new DataGridViewComboBoxColumn();
        //End


        string oldPCSet = "99";

        /// <summary>
        /// Builds the navigation tree for the given set type. Only PosSetType.POSSetType and
        /// PosSetType.BaSetType add nodes; any other value leaves tvMain empty. Each node's Name is
        /// the key that tvMain_AfterSelect switches on, while its Text is only a caption.
        /// </summary>
        public FrmSetupEx(int setType)
        {
            // Must run first: CreatePayControl adds controls to tpTotKey and sizes them from
            // lblTotTips, and both are created by InitializeComponent.
            InitializeComponent();
            CreatePayControl();

            _setType = setType;

            tvMain.Nodes.Clear();
            // Label editing lets users rename captions in place; navigation is unaffected because
            // it keys on Node.Name, not Text.
            tvMain.LabelEdit = true;

            if (_setType == (int)PosSetType.POSSetType)
            {
                // Top-level nodes map to a group of pages in tvMain_AfterSelect, and child nodes
                // to a single page. Nodes appear in the order they are added, so the display and
                // face nodes, added further down, land at the end of their parents' children.
                TreeNode posNode = new TreeNode("收银参数设置");
                posNode.Name = "tvSale";
                tvMain.Nodes.Add(posNode);

                TreeNode generalNode = new TreeNode("常规");
                generalNode.Name = "tvGeneral";
                posNode.Nodes.Add(generalNode);

                TreeNode posOtherNode = new TreeNode("其他");
                posOtherNode.Name = "tvPosOther";
                posNode.Nodes.Add(posOtherNode);

                TreeNode safeNode = new TreeNode("安全");
                safeNode.Name = "tvSafe";
                posNode.Nodes.Add(safeNode);

                TreeNode userNode = new TreeNode("收银小票设置");
                userNode.Name = "tvPrt";
                tvMain.Nodes.Add(userNode);

                TreeNode ticketHeadNode = new TreeNode("小票票头");
                ticketHeadNode.Name = "tvPrtHead";
                userNode.Nodes.Add(ticketHeadNode);

                TreeNode ticketDetailNode = new TreeNode("小票明细");
                ticketDetailNode.Name = "tvPrtDetail";
                userNode.Nodes.Add(ticketDetailNode);

                TreeNode ticketFooterNode = new TreeNode("小票票尾");
                ticketFooterNode.Name = "tvPrtFooter";
                userNode.Nodes.Add(ticketFooterNode);

                TreeNode ticketFormatNode = new TreeNode("小票其它");
                ticketFormatNode.Name = "tvPrtFormat";
                userNode.Nodes.Add(ticketFormatNode);

                TreeNode ticketViewNode = new TreeNode("小票预览");
                ticketViewNode.Name = "tvPrtView";
                userNode.Nodes.Add(ticketViewNode);

                TreeNode devNode = new TreeNode("收银外设设置");
                devNode.Name = "tvDevices";
                tvMain.Nodes.Add(devNode);

                TreeNode printNode = new TreeNode("打印机");
                printNode.Name = "tvPrinter";
                devNode.Nodes.Add(printNode);

                TreeNode cashNode = new TreeNode("钱箱");
                cashNode.Name = "tvCashBox";
                devNode.Nodes.Add(cashNode);

                TreeNode pdNode = new TreeNode("客显");
                pdNode.Name = "txDisplayer";
                devNode.Nodes.Add(pdNode);

                TreeNode cardNode = new TreeNode("读卡器");
                cardNode.Name = "tvIcCard";
                devNode.Nodes.Add(cardNode);

                TreeNode priceNode = new TreeNode("计价秤设置");
                priceNode.Name = "tvPricingScale";
                devNode.Nodes.Add(priceNode);

                TreeNode douNode = new TreeNode("双屏");
                douNode.Name = "tvDouble";
                devNode.Nodes.Add(douNode);

                TreeNode pcNode = new TreeNode("PC秤");
                pcNode.Name = "tvPC";
                devNode.Nodes.Add(pcNode);

                //银联
                if (RetailGlobal.Bll.GetSysParm("union_pay") == "1")
                {
                    // The bank-card node exists only when the union_pay system parameter is
                    // exactly "1".
                    TreeNode UnionPayNode = new TreeNode("银联卡");
                    UnionPayNode.Name = "tvUnionPay";
                    devNode.Nodes.Add(UnionPayNode);
                }
                else //非银联用户不需要传入此参数
                {
                    // Otherwise both local union-pay switches in the init file are written as "0"
                    // each time the form is built, so a terminal without this feature never keeps
                    // them enabled.
                    Gfunc.SetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile);
                    Gfunc.SetLocalSysParam("pos", "IsUnionPayPrint", "0", RetailGlobal.InitFile);
                }

                TreeNode funNode = new TreeNode("自定义功能键");
                funNode.Name = "tvCustomKeys";
                tvMain.Nodes.Add(funNode);

                TreeNode saleNode = new TreeNode("销售快捷键");
                saleNode.Name = "tvSaleShortcutKey";
                funNode.Nodes.Add(saleNode);

                TreeNode totNode = new TreeNode("结算快捷键");
                totNode.Name = "tvTotShortcutKey";
                funNode.Nodes.Add(totNode);

                TreeNode pdKeyNode = new TreeNode("通用快捷键");
                pdKeyNode.Name = "tvGeneralShortcutKey";
                funNode.Nodes.Add(pdKeyNode);

                TreeNode changeKeyNode = new TreeNode("商品自定义键");
                changeKeyNode.Name = "tvPlukeys";
                tvMain.Nodes.Add(changeKeyNode);

                //自定义快捷键
                TreeNode diyBtnNode = new TreeNode("自定义快捷键");
                diyBtnNode.Name = "tvQuickKeyItem";
                tvMain.Nodes.Add(diyBtnNode);

                TreeNode diyBtnnnNode = new TreeNode("自定义快捷键");
                diyBtnnnNode.Name = "tvdiykey";
                diyBtnNode.Nodes.Add(diyBtnnnNode);

                //税控发票打印设置
                TreeNode taxNode = new TreeNode("税控发票打印设置");
                taxNode.Name = "tvTaxKeys";
                tvMain.Nodes.Add(taxNode);

                TreeNode djq = new TreeNode("叠加器设置");
                djq.Name = "tvOSD";
                tvMain.Nodes.Add(djq);

                TreeNode jsf = new TreeNode("慧眼识人");
                jsf.Name = "tvJSF";
                tvMain.Nodes.Add(jsf);

                TreeNode displayNode = new TreeNode("界面设置");
                displayNode.Name = "tvDisplay";
                posNode.Nodes.Add(displayNode);

                TreeNode fnode = new TreeNode("人脸识别");
                fnode.Name = "tvFace";
                devNode.Nodes.Add(fnode);

                //厨房打印
                if (RetailGlobal.Open_PrintKitchen)
                {
                    // Kitchen-printing nodes depend on the global Open_PrintKitchen flag; the
                    // parent node shows both kitchen pages and the child shows only the detail
                    // page.
                    TreeNode kitchenNode = new TreeNode("厨房打印设置");
                    kitchenNode.Name = "tvKitchenKeys";
                    tvMain.Nodes.Add(kitchenNode);

                    TreeNode kitchenDetailNode = new TreeNode("厨打明细设置");
                    kitchenDetailNode.Name = "tvKitchenDetail";
                    kitchenNode.Nodes.Add(kitchenDetailNode);
                }
                if (RetailGlobal.Open_PrintLabel)
                {
                    // Label-printing nodes depend on Open_PrintLabel; the parent shows the label
                    // printer, label detail and prepackaged detail pages together.
                    TreeNode sbprinterNode = new TreeNode("标签打印设置");
                    sbprinterNode.Name = "tvSbPrinter";
                    tvMain.Nodes.Add(sbprinterNode);

                    TreeNode sbdetailNode = new TreeNode("标签明细");
                    sbdetailNode.Name = "tvSBDetail";
                    sbprinterNode.Nodes.Add(sbdetailNode);
                    //预包装标签
                    TreeNode YbzdetailNode = new TreeNode("预包装标签明细设置");
                    YbzdetailNode.Name = "tvYBZDetail";
                    sbprinterNode.Nodes.Add(YbzdetailNode);

                }
            }
            else if (_setType == (int)PosSetType.BaSetType)
            {
                // The balance set type retitles the form and exposes only the devices node with a
                // single balance child; in tvMain_AfterSelect both of these nodes show just
                // tpBalance.
                this.Text = "电子称设置";
                TreeNode devNode = new TreeNode("收银外设设置");
                devNode.Name = "tvDevices";
                tvMain.Nodes.Add(devNode);

                TreeNode printNode = new TreeNode("电子称");
                printNode.Checked = true;
                printNode.Name = "tvBalance";
                devNode.Nodes.Add(printNode);
            }

            // Expanding after all nodes are added shows the whole tree at once, including the
            // conditional nodes.
            tvMain.ExpandAll();

           
            // An empty DataError handler suppresses the DataGridView's default error dialog, for
            // example when a combo-box cell holds a value missing from its item list.
            dgvTax.DataError += delegate (object sender, DataGridViewDataErrorEventArgs e) { };
        }

        /// <summary>
        /// Runs after the constructor has built the tree and the payment buttons. It first shows or
        /// hides options based on system parameters and global flags, then reads saved settings
        /// into the controls, and only then sets _isInit, _selIsmart and the service URL.
        /// </summary>
        private void FrmSetupEx_Load(object sender, EventArgs e)
        {
            // Items are appended in a fixed order, so an entry's index depends on the flags. With
            // both flags on, custom 01 is index 2 and custom 02 is index 3; with only
            // pos_open_custprint on, custom 02 is index 2. Anything that maps this combo by index
            // must allow for that shift.
            bool openSprint = RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1";

            combPrtWidth.Items.Add("40个字符(大于70mm)");
            combPrtWidth.Items.Add("32个字符(58mm)");
            if (openSprint)
            {
                combPrtWidth.Items.Add("自定义01");
            }
            bool openCustPrint = RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1";
            if (openCustPrint)
            {
                combPrtWidth.Items.Add("自定义02");
            }
            // These member-payment labels and buttons stay visible only when
            // KzMemberFactory.EnableNewPayKeZhi is true; the same flag adds extra pay-way
            // exclusions in CreatePayControl.
            if (!EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi)
            {
                this.label137.Visible = false;
                this.buttonEx26.Visible = false;
                this.labKzMember.Visible = false;
                this.btnKzMember.Visible = false;
                this.labFunction.Visible = false;
                this.btnFunction.Visible = false;
            }
            // Requires vafunc to have at least two characters; a single character, an empty string
            // or null hides the pair.
            if (!string.IsNullOrEmpty(RetailGlobal.vafunc) && RetailGlobal.vafunc.Length > 1)
            {
                this.label132.Visible = true;
                this.buttonEx28.Visible = true;
            }
            else
            {
                this.label132.Visible = false;
                this.buttonEx28.Visible = false;
            }

            // Shown when either global flag is set.
            if (RetailGlobal.PosVipsavePlan || RetailGlobal.PosVipsaveUp)
            {
                this.label192.Visible = true;
                this.buttonEx47.Visible = true;
            }
            else
            {
                this.label192.Visible = false;
                this.buttonEx47.Visible = false;
            }
            // Hidden unless both OpenFoodSale and Foodsalestyle are true.
            if(!RetailGlobal.OpenFoodSale || !RetailGlobal.Foodsalestyle)
            {
                labFood.Visible = false;
                btnfood.Visible = false;
            }
       

            // The system variable defaults to "0" when absent, so these four controls stay visible
            // only when open_pos_pd holds something other than "0".
            if (RetailGlobal.Bll.GetSystemVarValue("open_pos_pd", "0") == "0")
            {
                this.checkBox2.Visible = false;
                this.buttonEx49.Visible = false;
                this.checkBox3.Visible = false;
                this.buttonEx48.Visible = false;
            }

            // Besides toggling controls, this writes RetailGlobal.IsCustSend, so opening the form
            // refreshes that global flag from the sale parameters.
            RetailGlobal.IsCustSend = Gfunc.GetDicValue(RetailGlobal.SaleParm, "cust_send", "0") == "1";
            if (!RetailGlobal.IsCustSend)
            {
                this.labCustSend.Visible = false;
                this.btnCustSend.Visible = false;
            }


            // Recovery controls are visible only when cashier_rec_data is "1"; a missing key
            // counts as "0".
            if (Gfunc.GetDicValue(RetailGlobal.SaleParm, "cashier_rec_data", "0") != "1")
            {
                lbRecoveryData.Visible = false;
                btnRecoveryData.Visible = false;
            }
            // Any trade version other than "M" (after trimming spaces) hides three label/button
            // pairs.
            if(RetailGlobal.Bll.GetSysParm("TradeVersions").Trim()!="M")
            {
                lbbal.Visible = false;
                btnbal.Visible = false;

                lbfaka.Visible = false;
                btnfaka.Visible = false;

                lbChangeCard.Visible = false;
                btnChangeCard.Visible = false;
            }
            if (_setType == (int)PosSetType.POSSetType)
            {
                // The weight-dialog checkbox is only ever made visible here and is never hidden,
                // so when the parameter is off its state comes from the designer.
                if (RetailGlobal.Bll.GetSysParm("pos_show_wgt_dlg") == "1")
                {
                    chkShowWgt.Visible = true;
                }
                // All settings loaders in this branch run before _isInit is set to true below.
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

                //自定义快捷键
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
                //Start-----税控发票打印设置
                DgvTaxComboBoxColumnAdd();
                TaxDdlInit();
                GetTaxSettings();
                //End-----税控发票打印设置
                InitOsdSet();
                InitJSFSet();
                InitPCDefalutSaclesType();

                InitFaceRecognition();

                #region 扩展按钮显示隐藏的逻辑判断代码

                //显示隐藏界面设置
                //界面设置
                if (RetailGlobal.Isdiy_color)
                {
                    // Custom colour support widens panel4 from 411 to 434 pixels, 23 pixels more,
                    // to fit the extra radio button and colour picture box; otherwise both are
                    // hidden at the narrower width.
                    panel4.Size = new Size(434, panel4.Size.Height);
                    rdColorDiy.Visible = true;
                    pbdiycolor.Visible = true;
                }
                else
                {
                    panel4.Size = new Size(411, panel4.Size.Height);
                    rdColorDiy.Visible = false;
                    pbdiycolor.Visible = false;
                }

                #endregion

                GetOtherKeySettings();
            }
            else if (_setType == (int)PosSetType.BaSetType)
            {
                // The balance set type loads only the balance settings; none of the POS loaders
                // run.
                GetBalanceSettings();
            }

            // Marks loading as finished for this form instance; it is set only after the branch
            // above completes.
            _isInit = true;
            // Reads combMachine after the loaders have filled it; the flag is only set to true
            // here, never cleared.
            if (combMachine.Text.Contains("托利多ISMART"))
            {
                _selIsmart = true;
            }

            // The download service URL is resolved from the server configuration only now, at the
            // end of loading.
            _ws.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);

            // Appends branch number, branch name and POS id to the current title, including the
            // balance title set in the constructor.
            this.Text = this.Text + "        " + RetailGlobal.BranchNo + RetailGlobal.BranchName + "  POS机号：" + RetailGlobal.PosId;

            // Detaches the tab page at index 16 from the tab control, so it stays hidden unless a
            // tree selection adds it back. This needs at least 17 pages in tcndiykey at this
            // point, or the indexer throws.
            tcndiykey.TabPages[16].Parent = null;
        }

        /// <summary>
        /// 动态生成付款按钮
        /// </summary>
        private void CreatePayControl()
        {
            // Selects payment methods with pay_flag '0' whose pay_way is outside the fixed
            // exclusion list; the trailing space lets the extra clause below be appended directly.
            string whereStr = " pay_flag = '0' and pay_way not in ('CFP','CHG','CHQ','CRD','DJF','DZ','GZH','HKD','JD','MT','RMB','SAV','SHC','SHP','USD','VIP','WXF','WZF','ZFB','SWX','SUP','SZF','SPY') ";
            #region 可hjkl
            string kzwhere = "";
            if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi)
            {
                // When the new mode is on and its pay-way list is non-empty, each code is
                // upper-cased and quoted, so codes a and b become 'A','B'. They are appended as a
                // further not-in filter, and those methods get no button here.
                if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KzPayWays != null && EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KzPayWays.Count > 0)
                {
                    kzwhere += string.Join(",", EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KzPayWays.ConvertAll<string>(
                        r => "'" + r.PayTypeCode.ToUpper() + "'").ToArray());
                }
                kzwhere = string.Format("and pay_way not in ({0})", kzwhere);
                whereStr += kzwhere;
            }
            #endregion

            List<t_bd_payment_info> payList = RetailGlobal.Bll.GetPaymentInfo(whereStr);
            int rec_count = 0, rows_count = 0;
            int top_pos = 0, left_pos = 0, postop_pos = 0, posleft_pos = 0;
            int lenStr = 0;

            // Rows hold four entries. rows_count is rec_count / 4 + 1, which is one more than
            // needed whenever the count is a multiple of four: for 8 methods it is 3, and the
            // third row's column loop runs from 1 to 0 and places nothing.
            rec_count = payList.Count;

            //最大4个付款方式一行
            rows_count = (rec_count / 4) + 1;

            int rows = 1, cols = 1;

            if (rec_count > 0)
            {
                // Each row pass adds a group box at (2, 135) on tpTotKey before placing that row's
                // controls.
                for (rows = 1; rows <= rows_count; rows++)
                {
                    top_pos = 135;
                    GroupBox gbox = new GroupBox();
                    gbox.Location = new Point(2, top_pos);
                    gbox.Name = "groupBox_CUST";
                    // The box extends 30 pixels past the right edge of lblTotTips, and its bottom
                    // sits 20 pixels above that label: with the label at Y 400 the height is 400 -
                    // 135 - 20 = 245.
                    gbox.Size = new Size(lblTotTips.Size.Width + lblTotTips.Location.X + 30,
                        lblTotTips.Location.Y - top_pos - 20);
                    gbox.TabIndex = 0;
                    gbox.TabStop = false;
                    gbox.Text = "自定义付款方式快捷键设置";

                    tpTotKey.Controls.Add(gbox);
                    // The upper bound is the number of entries not yet placed, which can exceed
                    // four on early rows: for 6 methods, row 1 runs cols 1 to 6 and row 2 runs
                    // cols 1 to 2.
                    for (cols = 1; cols <= rec_count - (rows - 1) * 4; cols++)
                    {
                        left_pos = 0;
                        top_pos = 0;

                        posleft_pos = 0;
                        postop_pos = 0;
                        // Fixed column positions: labels at x 0, 140, 279 and 419, buttons at x
                        // 77, 217, 356 and 491. Rows start at y 150 and each row is 30 pixels
                        // below the last. Columns above 4 match no case and keep both tops at 0.
                        switch (cols)
                        {
                            case 1:
                                left_pos = 0;
                                top_pos = 150 + (rows - 1) * 30;

                                posleft_pos = 77;
                                postop_pos = 150 + (rows - 1) * 30;
                                break;
                            case 2:
                                left_pos = 140;
                                top_pos = 150 + (rows - 1) * 30;

                                posleft_pos = 217;
                                postop_pos = 150 + (rows - 1) * 30;
                                break;
                            case 3:
                                left_pos = 279;
                                top_pos = 150 + (rows - 1) * 30;

                                posleft_pos = 356;
                                postop_pos = 150 + (rows - 1) * 30;
                                break;
                            case 4:
                                left_pos = 419;
                                top_pos = 150 + (rows - 1) * 30;

                                posleft_pos = 491;
                                postop_pos = 150 + (rows - 1) * 30;
                                break;
                        }

                        // Skips those column values above 4, so each row places at most four
                        // methods and the remaining ones are placed by the next row. The item
                        // index is (rows - 1) * 4 + cols - 1; for example, row 2 column 3 is index
                        // 6.
                        if (top_pos > 0 && postop_pos > 0)
                        {
                            string Str = (payList[(rows - 1) * 4 + cols - 1].pay_name).ToString();
                            // The label is padded on the left with spaces to a width of ten bytes
                            // in the system default encoding, so a name of 4 bytes gets 6 spaces.
                            // The byte count is capped at 10 so the pad count never goes negative,
                            // which would make PadLeft throw. The label sits 5 pixels below the
                            // button top so it lines up with the 26-pixel button.
                            lenStr = Encoding.Default.GetByteCount(Str);
                            //第rows组的第cols个付款方式按钮
                            System.Windows.Forms.Label labelNum = new System.Windows.Forms.Label()
                            {
                                AutoSize = true,
                                Location = new System.Drawing.Point(left_pos, top_pos + 5),
                                Name = "Lab_" + (payList[(rows - 1) * 4 + cols - 1].pay_way).ToString(),
                                Size = new System.Drawing.Size(77, 12),
                                TabIndex = 0,
                                Text = "".PadLeft(10 - (lenStr > 10 ? 10 : lenStr), ' ') + Str + "：",
                                TextAlign = System.Drawing.ContentAlignment.MiddleRight,
                            };
                            // Each button is named Btn_ plus the pay_way code and starts with the
                            // not-set caption.
                            ButtonEx btnCash = new ButtonEx();
                            btnCash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                            btnCash.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                            btnCash.ForeColor = System.Drawing.Color.Transparent;
                            btnCash.Location = new System.Drawing.Point(posleft_pos, postop_pos);
                            btnCash.Name = "Btn_" + (payList[(rows - 1) * 4 + cols - 1].pay_way).ToString();
                            btnCash.Size = new System.Drawing.Size(61, 26);
                            // TabIndex starts at 300 and follows the payment-list order, so
                            // tabbing visits the buttons in list order.
                            btnCash.TabIndex = 300 + (rows - 1) * 4 + cols - 1;
                            // The tag packs '#', the pay_way code, '|' and the display name; code
                            // X with name N gives "#X|N". The leading '#' is a char, and adding it
                            // to a string yields a string.
                            btnCash.Tag = '#' + (payList[(rows - 1) * 4 + cols - 1].pay_way).ToString() + "|" + Str;
                            btnCash.Text = "未设置";
                            btnCash.UseMnemonic = false;
                            btnCash.UseVisualStyleBackColor = true;
                            // Key presses on the button are delivered through PreviewKeyDown to
                            // btnKeyPreviewKeyDown2Tot.
                            btnCash.PreviewKeyDown += new PreviewKeyDownEventHandler(btnKeyPreviewKeyDown2Tot);

                            tpTotKey.Controls.Add(labelNum);
                            tpTotKey.Controls.Add(btnCash);
                            // Controls added later sit behind earlier ones in the z-order, so
                            // without these calls the label and button would be covered by the
                            // group box added at the start of the row.
                            labelNum.BringToFront();
                            btnCash.BringToFront();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each matched case removes all pages from tcndiykey, adds back those mapped to the node's
        /// Name and selects the first one. Controls.Clear only detaches the pages; they remain
        /// referenced by their fields, so the same page can be shown again later with its edits
        /// intact. A name with no case leaves the tab control unchanged.
        /// </summary>
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            switch (e.Node.Name)
            {
                // Group nodes show all of their children's pages, in the order they are added
                // here.
                case "tvSale":
                    //常规、其他、界面、安全
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpGeneral);
                    tcndiykey.Controls.Add(tpPosOther);
                    tcndiykey.Controls.Add(tpSafe);
                    tcndiykey.Controls.Add(tpDispay);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvGeneral":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpGeneral);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPosOther":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpPosOther);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvSafe":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpSafe);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPOS":
                    tcndiykey.Controls.Clear();
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPrt":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpPrtHead);
                    tcndiykey.Controls.Add(tpPrtDetail);
                    tcndiykey.Controls.Add(tpPrtFooter);
                    tcndiykey.Controls.Add(tpPrtFormat);
                    tcndiykey.Controls.Add(tpPrtView);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPrtHead":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpPrtHead);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPrtDetail":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpPrtDetail);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPrtFooter":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpPrtFooter);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPrtFormat":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpPrtFormat);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPrtView":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpPrtView);
                    tcndiykey.SelectedIndex = 0;
                    // The preview is rebuilt each time this node is chosen, so it reflects
                    // settings edited since load.
                    PrintView();
                    break;
                case "tvDouble":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpDouble);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvUnionPay":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpUnionPayCards);
                    tcndiykey.SelectedIndex = 0;
                    break;
                // The same node name exists in both set types; the current set type decides
                // whether the six device pages or only the balance page are shown.
                case "tvDevices":
                    if (_setType == (int)PosSetType.POSSetType)
                    {
                        tcndiykey.Controls.Clear();
                        tcndiykey.Controls.Add(tpPrinter);
                        tcndiykey.Controls.Add(tpCashBox);
                        tcndiykey.Controls.Add(tpDisplayer);
                        tcndiykey.Controls.Add(tpIcCard);
                        tcndiykey.Controls.Add(tpWeight);
                        tcndiykey.Controls.Add(tpDouble);
                        tcndiykey.SelectedIndex = 0;
                    }
                    else if (_setType == (int)PosSetType.BaSetType)
                    {
                        tcndiykey.Controls.Clear();
                        tcndiykey.Controls.Add(tpBalance);
                        tcndiykey.SelectedIndex = 0;
                    }
                    break;
                case "tvPrinter":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpPrinter);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvCashBox":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpCashBox);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "txDisplayer":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpDisplayer);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvBalance":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpBalance);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvIcCard":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpIcCard);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvWeight":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpWeight);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvScreen":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpDouble);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvCustomKeys":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpSaleKey);
                    tcndiykey.Controls.Add(tpTotKey);
                    tcndiykey.Controls.Add(tpGeneralKey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvSaleShortcutKey":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpSaleKey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvSaleShortcutKeyNew":
                    tcndiykey.Controls.Clear();
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvTotShortcutKey":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpTotKey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvGeneralShortcutKey":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpGeneralKey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPlukeys":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpPlukeys);
                    tcndiykey.SelectedIndex = 0;
                    break;
                // The pricing-scale node reuses tpWeight, the same page the POS devices group
                // shows.
                case "tvPricingScale":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpWeight);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvPC":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpPcSet);
                    tcndiykey.SelectedIndex = 0;
                    break;

                //门店自定义界面
                case "tvdiykey":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpdiykey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvdivPayKey":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpdivPayKey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                // The parent node and its single child both show tpdiykey.
                case "tvQuickKeyItem":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpdiykey);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvdiyKeyItem":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpItemcx);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvKitchenKeys":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpPageKitchen);
                    tcndiykey.Controls.Add(tpKitchenDetail);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvKitchenDetail":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpKitchenDetail);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvSbPrinter":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpSbPrinter);
                    tcndiykey.Controls.Add(tpSBDetail);
                    tcndiykey.Controls.Add(tpYBZDetail);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvSBDetail":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpSBDetail);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvYBZDetail":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpYBZDetail);
                    tcndiykey.SelectedIndex = 0;
                    break;
                //税控发票打印设置
                case "tvTaxKeys":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpPageTax);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvFace":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpFace);
                    tcndiykey.SelectedIndex = 0;
                    break;
                case "tvOSD":
                    {
                        tcndiykey.Controls.Clear();
                        tcndiykey.Controls.Add(tabOSD);
                        tcndiykey.SelectedIndex = 0;
                        break;
                    }
                case "tvDisplay":
                    {
                        tcndiykey.Controls.Clear();
                        tcndiykey.Controls.Add(tpDispay);
                        tcndiykey.SelectedIndex = 0;
                    }
                    break;
                case "tvJSF":
                    tcndiykey.Controls.Clear();
                    tcndiykey.Controls.Add(tpJSF);
                    tcndiykey.SelectedIndex = 0;
                    break;
                default:
                    break;
            }

            // Focus returns to the tree after each selection, so keyboard navigation in tvMain
            // continues from the chosen node.
            tvMain.Focus();
        }

        private void tcnMain_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
