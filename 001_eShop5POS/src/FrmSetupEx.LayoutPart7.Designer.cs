namespace eShop5POS
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public partial class FrmSetupEx : FrmBase
    {
        /// <summary>
        /// Lays out settings tabs; sale hotkey buttons all share buttonForPos1_Click, payment
        /// hotkey buttons share buttonForPosForPay_Click.
        /// </summary>
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetupEx));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tpGeneral.Controls.Add(this.chkDelItemByPlu);
            this.tpGeneral.Controls.Add(this.chkChooseDisPrcWay);
            this.tpGeneral.Controls.Add(this.chkOpenDrawerAftPay);
            this.tpGeneral.Controls.Add(this.chkEnableStudyMode);
        
            this.tpGeneral.Location = new System.Drawing.Point(4, 26);
            this.tpGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(564, 472);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "常规 ";
            // 
            // chkScanPrintVip
            // 
            this.chkScanPrintVip.AutoSize = true;
            this.chkScanPrintVip.Location = new System.Drawing.Point(281, 450);
            this.chkScanPrintVip.Name = "chkScanPrintVip";
            this.chkScanPrintVip.Size = new System.Drawing.Size(252, 16);
            this.chkScanPrintVip.TabIndex = 169;
            this.chkScanPrintVip.Text = "扫码购打印会员信息(卡号，名称，手机号)";
            this.chkScanPrintVip.UseVisualStyleBackColor = true;
            // 
            // chkDelItemCleanVip
            // 
            this.chkDelItemCleanVip.AutoSize = true;
            this.chkDelItemCleanVip.Checked = true;
            this.chkDelItemCleanVip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDelItemCleanVip.Location = new System.Drawing.Point(21, 366);
            this.chkDelItemCleanVip.Name = "chkDelItemCleanVip";
            this.chkDelItemCleanVip.Size = new System.Drawing.Size(180, 16);
            this.chkDelItemCleanVip.TabIndex = 168;
            this.chkDelItemCleanVip.Text = "删除所有商品时清空会员信息";
            this.chkDelItemCleanVip.UseVisualStyleBackColor = true;
            // 
            // ckNoshowItemNo
            // 
            this.ckNoshowItemNo.AutoSize = true;
            this.ckNoshowItemNo.Location = new System.Drawing.Point(326, 366);
            this.ckNoshowItemNo.Name = "ckNoshowItemNo";
            this.ckNoshowItemNo.Size = new System.Drawing.Size(156, 16);
            this.ckNoshowItemNo.TabIndex = 167;
            this.ckNoshowItemNo.Text = "已选商品列表不显示货号";
            this.ckNoshowItemNo.UseVisualStyleBackColor = true;
            this.ckNoshowItemNo.Visible = false;           
            // 
            // chkAutoKB
            // 
            this.chkAutoKB.AutoSize = true;
            this.chkAutoKB.Location = new System.Drawing.Point(21, 397);
            this.chkAutoKB.Name = "chkAutoKB";
            this.chkAutoKB.Size = new System.Drawing.Size(288, 16);
            this.chkAutoKB.TabIndex = 166;
            this.chkAutoKB.Text = "启用商品自动捆绑销售、及累加(不支持即扫即打)";
            this.chkAutoKB.UseVisualStyleBackColor = true;
            this.chkAutoKB.Visible = false;  
            // 
            // chkNoInputDec
            // 
            this.chkNoInputDec.AutoSize = true;
            this.chkNoInputDec.Location = new System.Drawing.Point(21, 337);
            this.chkNoInputDec.Name = "chkNoInputDec";
            this.chkNoInputDec.Size = new System.Drawing.Size(180, 16);
            this.chkNoInputDec.TabIndex = 165;
            this.chkNoInputDec.Text = "非称重商品禁止输入小数数量";
            this.chkNoInputDec.UseVisualStyleBackColor = true;
            // 
            // nudMaxHungBills
            // 
            this.nudMaxHungBills.Location = new System.Drawing.Point(367, 335);
            this.nudMaxHungBills.Name = "nudMaxHungBills";
            this.nudMaxHungBills.Size = new System.Drawing.Size(49, 21);
            this.nudMaxHungBills.TabIndex = 164;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(281, 339);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 163;
            this.label1.Text = "最大挂单单数：";
            // 
            // chkAddWeight
            // 
            this.chkAddWeight.AutoSize = true;
            this.chkAddWeight.Location = new System.Drawing.Point(351, 250);
            this.chkAddWeight.Name = "chkAddWeight";
            this.chkAddWeight.Size = new System.Drawing.Size(156, 16);
            this.chkAddWeight.TabIndex = 162;
            this.chkAddWeight.Text = "累加模式下累加称重商品";
            this.chkAddWeight.UseVisualStyleBackColor = true;
            // 
            // chkShowNum
            // 
            this.chkShowNum.AutoSize = true;
            this.chkShowNum.Location = new System.Drawing.Point(281, 221);
            this.chkShowNum.Name = "chkShowNum";
            this.chkShowNum.Size = new System.Drawing.Size(
                264, 16);
            this.chkShowNum.TabIndex = 161;
            this.chkShowNum.Text = "自动弹出数量输入窗口(即扫即打状态下无效)";
            this.chkShowNum.UseVisualStyleBackColor = true;
            // 
            // chkSyncCXSP
            // 
            this.chkSyncCXSP.AutoSize = true;
            this.chkSyncCXSP.Location = new System.Drawing.Point(281, 279);
            this.chkSyncCXSP.Name = "chkSyncCXSP";
            this.chkSyncCXSP.Size = new System.Drawing.Size(
                252, 16);
            this.chkSyncCXSP.TabIndex = 158;
            this.chkSyncCXSP.Text = "严格按总部设定同步畅销商品（自动下载）";
            this.chkSyncCXSP.UseVisualStyleBackColor = true;
            // 
            // chkPicPay
            // 
            this.chkPicPay.AutoSize = true;
            this.chkPicPay.Location = new System.Drawing.Point(21, 448);
            this.chkPicPay.Name = "chkPicPay";
            this.chkPicPay.Size = new System.Drawing.Size(156, 16);
            this.chkPicPay.TabIndex = 155;
            this.chkPicPay.Text = "付款方式以图标形式显示";
            this.chkPicPay.UseVisualStyleBackColor = true;
            this.chkPicPay.Visible = false;
            // 
            // chkCustScanPay
            // 
            this.chkCustScanPay.AutoSize = true;
            this.chkCustScanPay.Location = new System.Drawing.Point(21, 221);
            this.chkCustScanPay.Name = "chkCustScanPay";
            this.chkCustScanPay.Size = new System.Drawing.Size(216, 16);
            this.chkCustScanPay.TabIndex = 153;
            this.chkCustScanPay.Text = "开启微支付时客户扫二维码付款功能";
            this.chkCustScanPay.UseVisualStyleBackColor = true;
            // 
            // chkSavePay
            // 
            this.chkSavePay.AutoSize = true;
            this.chkSavePay.Location = new System.Drawing.Point(21, 250);
            this.chkSavePay.Name = "chkSavePay";
            this.chkSavePay.Size = new System.Drawing.Size(
                324, 16);
            this.chkSavePay.TabIndex = 150;
            this.chkSavePay.Text = "结算付款时默认储值卡付款（已输入有效储值卡状态下）";
            this.chkSavePay.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkSavePay.UseVisualStyleBackColor = true;
            // 
            // chkGifSaleItemNum
            // 
            this.chkGifSaleItemNum.AutoSize = true;
            this.chkGifSaleItemNum.Location = new System.Drawing.Point(21, 192);
            this.chkGifSaleItemNum.Name = "chkGifSaleItemNum";
            this.chkGifSaleItemNum.Size = new System.Drawing.Size(144, 16);
            this.chkGifSaleItemNum.TabIndex = 149;
            this.chkGifSaleItemNum.Text = "赠送商品允许修改数量";
            this.chkGifSaleItemNum.UseVisualStyleBackColor = true;
            // 
            // chkSaleItemMsg
            // 
            this.chkSaleItemMsg.AutoSize = true;
            this.chkSaleItemMsg.Location = new System.Drawing.Point(281, 163);
            this.chkSaleItemMsg.Name = "chkSaleItemMsg";
            this.chkSaleItemMsg.Size = new System.Drawing.Size(156, 16);
            this.chkSaleItemMsg.TabIndex = 146;
            this.chkSaleItemMsg.Text = "商品销售时显示促销提醒";
            this.chkSaleItemMsg.UseVisualStyleBackColor = true;
            // 
            // chkChooseDisPrcWay2
            // 
            this.chkChooseDisPrcWay2.AutoSize = true;
            this.chkChooseDisPrcWay2.Location = new System.Drawing.Point(21, 76);
            this.chkChooseDisPrcWay2.Name = "chkChooseDisPrcWay2";
            this.chkChooseDisPrcWay2.Size = new System.Drawing.Size(216, 16);
            this.chkChooseDisPrcWay2.TabIndex = 145;
            this.chkChooseDisPrcWay2.Text = "单笔议价时直接按商品小计金额议价";
            this.chkChooseDisPrcWay2.UseVisualStyleBackColor = true;
            this.chkChooseDisPrcWay2.Click += new System.EventHandler(this.chkChooseDisPrcWay2_CheckedChanged);
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            this.label102.Location = new System.Drawing.Point(201, 255);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(0, 12);
            this.label102.TabIndex = 142;
            // 
            // chkToTClose
            // 
            this.chkToTClose.AutoSize = true;
            this.chkToTClose.Location = new System.Drawing.Point(21, 279);
            this.chkToTClose.Name = "chkToTClose";
            this.chkToTClose.Size = new System.Drawing.Size(180, 16);
            this.chkToTClose.TabIndex = 142;
            this.chkToTClose.Text = "付款完毕后结算窗口即时关闭";
            this.chkToTClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkToTClose.UseVisualStyleBackColor = true;
            // 
            // chkSynchEveryDay
            // 
            this.chkSynchEveryDay.AutoSize = true;
            this.chkSynchEveryDay.Location = new System.Drawing.Point(281, 192);
            this.chkSynchEveryDay.Name = "chkSynchEveryDay";
            this.chkSynchEveryDay.Size = new System.Drawing.Size(168, 16);
            this.chkSynchEveryDay.TabIndex = 140;
            this.chkSynchEveryDay.Text = "每日首次登录进行全部下传";
            this.chkSynchEveryDay.UseVisualStyleBackColor = true;
            // 
            // chkKeyInput
            // 
            this.chkKeyInput.AutoSize = true;
            this.chkKeyInput.Location = new System.Drawing.Point(21, 424);
            this.chkKeyInput.Name = "chkKeyInput";
            this.chkKeyInput.Size = new System.Drawing.Size(144, 16);
            this.chkKeyInput.TabIndex = 139;
            this.chkKeyInput.Text = "默认进入键盘输入模式";
            this.chkKeyInput.UseVisualStyleBackColor = true;
            this.chkKeyInput.Visible = false;
            // 
            // chkQtyToKg
            // 
            this.chkQtyToKg.AutoSize = true;
            this.chkQtyToKg.Location = new System.Drawing.Point(21, 308);
            this.chkQtyToKg.Name = "chkQtyToKg";
            this.chkQtyToKg.Size = new System.Drawing.Size(180, 16);
            this.chkQtyToKg.TabIndex = 138;
            this.chkQtyToKg.Text = "电子商品数量单位公斤转市斤";
            this.chkQtyToKg.UseVisualStyleBackColor = true;
            // 
            // chkVipMustFirst
            // 
            this.chkVipMustFirst.AutoSize = true;
            this.chkVipMustFirst.Location = new System.Drawing.Point(281, 308);
            this.chkVipMustFirst.Name = "chkVipMustFirst";
            this.chkVipMustFirst.Size = new System.Drawing.Size(192, 16);
            this.chkVipMustFirst.TabIndex = 139;
            this.chkVipMustFirst.Text = "前台销售自动弹出刷会员卡窗口";
            this.chkVipMustFirst.UseVisualStyleBackColor = true;
            // 
            // chkDisplayMinPrice
            // 
            this.chkDisplayMinPrice.AutoSize = true;
            this.chkDisplayMinPrice.Location = new System.Drawing.Point(281, 134);
            this.chkDisplayMinPrice.Name = "chkDisplayMinPrice";
            this.chkDisplayMinPrice.Size = new System.Drawing.Size(144, 16);
            this.chkDisplayMinPrice.TabIndex = 136;
            this.chkDisplayMinPrice.Text = "单笔议价时显示最低价";
            this.chkDisplayMinPrice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkDisplayMinPrice.UseVisualStyleBackColor = true;
            // 
            // chkEAN13Check
            // 
            this.chkEAN13Check.AutoSize = true;
            this.chkEAN13Check.Location = new System.Drawing.Point(281, 424);
            this.chkEAN13Check.Name = "chkEAN13Check";
            this.chkEAN13Check.Size = new System.Drawing.Size(162, 16);
            this.chkEAN13Check.TabIndex = 135;
            this.chkEAN13Check.Text = "电子秤条码做EAN13码校验";
            this.chkEAN13Check.UseVisualStyleBackColor = true;
            this.chkEAN13Check.Visible = false;
            // 
            // chkNotAllowDot
            // 
            this.chkNotAllowDot.AutoSize = true;
            this.chkNotAllowDot.Location = new System.Drawing.Point(281, 397);
            this.chkNotAllowDot.Name = "chkNotAllowDot";
            this.chkNotAllowDot.Size = new System.Drawing.Size(216, 16);
            this.chkNotAllowDot.TabIndex = 133;
            this.chkNotAllowDot.Text = "非称重商品更改数量时禁止输入小数";
            this.chkNotAllowDot.UseVisualStyleBackColor = true;
            this.chkNotAllowDot.Visible = false;
            // 
            // chkSaleNumAdd
            // 
            this.chkSaleNumAdd.AutoSize = true;
            this.chkSaleNumAdd.Location = new System.Drawing.Point(281, 105);
            this.chkSaleNumAdd.Name = "chkSaleNumAdd";
            this.chkSaleNumAdd.Size = new System.Drawing.Size(252, 16);
            this.chkSaleNumAdd.TabIndex = 132;
            this.chkSaleNumAdd.Text = "累加相同的销售商品(即扫即打状态下无效)";
            this.chkSaleNumAdd.UseVisualStyleBackColor = true;
            this.chkSaleNumAdd.CheckedChanged += new System.EventHandler(this.chkSaleNumAdd_CheckedChanged);
            // 
            // chkItemStockQty
            // 
            this.chkItemStockQty.AutoSize = true;
            this.chkItemStockQty.Location = new System.Drawing.Point(281, 76);
            this.chkItemStockQty.Name = "chkItemStockQty";
            this.chkItemStockQty.Size = new System.Drawing.Size(144, 16);
            this.chkItemStockQty.TabIndex = 131;
            this.chkItemStockQty.Text = "前台输入商品检测库存";
            this.chkItemStockQty.UseVisualStyleBackColor = true;
            // 
            // chkCusPlayShowAmt
            // 
            this.chkCusPlayShowAmt.AutoSize = true;
            this.chkCusPlayShowAmt.Checked = true;
            this.chkCusPlayShowAmt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCusPlayShowAmt.Enabled = false;
            this.chkCusPlayShowAmt.Location = new System.Drawing.Point(21, 105);
            this.chkCusPlayShowAmt.Name = "chkCusPlayShowAmt";
            this.chkCusPlayShowAmt.Size = new System.Drawing.Size(144, 16);
            this.chkCusPlayShowAmt.TabIndex = 121;
            this.chkCusPlayShowAmt.Text = "客显显示单笔合计金额";
            this.chkCusPlayShowAmt.UseVisualStyleBackColor = true;
            // 
            // chkItemNotExistComfirm
            // 
            this.chkItemNotExistComfirm.AutoSize = true;
            this.chkItemNotExistComfirm.Location = new System.Drawing.Point(281, 18);
            this.chkItemNotExistComfirm.Name = "chkItemNotExistComfirm";
            this.chkItemNotExistComfirm.Size = new System.Drawing.Size(156, 16);
            this.chkItemNotExistComfirm.TabIndex = 125;
            this.chkItemNotExistComfirm.Text = "商品不存在时需用户确认";
            this.chkItemNotExistComfirm.UseVisualStyleBackColor = true;
            // 
            // chkBanExitWithHungBill
            // 
            this.chkBanExitWithHungBill.AutoSize = true;
            this.chkBanExitWithHungBill.Location = new System.Drawing.Point(21, 134);
            this.chkBanExitWithHungBill.Name = "chkBanExitWithHungBill";
            this.chkBanExitWithHungBill.Size = new System.Drawing.Size(156, 16);
            this.chkBanExitWithHungBill.TabIndex = 123;
            this.chkBanExitWithHungBill.Text = "有挂单不允许退出和换班";
            this.chkBanExitWithHungBill.UseVisualStyleBackColor = true;
            // 
            // chkDelItemByPlu
            // 
            this.chkDelItemByPlu.AutoSize = true;
            this.chkDelItemByPlu.Location = new System.Drawing.Point(21, 18);
            this.chkDelItemByPlu.Name = "chkDelItemByPlu";
            this.chkDelItemByPlu.Size = new System.Drawing.Size(192, 16);
            this.chkDelItemByPlu.TabIndex = 118;
            this.chkDelItemByPlu.Text = "按货号删除商品(否则按行删除)";
            this.chkDelItemByPlu.UseVisualStyleBackColor = true;

            // 
            // chkChooseDisPrcWay
            // 
            this.chkChooseDisPrcWay.AutoSize = true;
            this.chkChooseDisPrcWay.Location = new System.Drawing.Point(21, 47);
            this.chkChooseDisPrcWay.Name = "chkChooseDisPrcWay";
            this.chkChooseDisPrcWay.Size = new System.Drawing.Size(228, 16);
            this.chkChooseDisPrcWay.TabIndex = 120;
            this.chkChooseDisPrcWay.Text = "单笔议价时选择议价方式(单价或小计)";
            this.chkChooseDisPrcWay.UseVisualStyleBackColor = true;
            this.chkChooseDisPrcWay.Click += new System.EventHandler(this.chkChooseDisPrcWay_CheckedChanged);
            // 
            // chkOpenDrawerAftPay
            // 
            this.chkOpenDrawerAftPay.AutoSize = true;
            this.chkOpenDrawerAftPay.Location = new System.Drawing.Point(281, 47);
            this.chkOpenDrawerAftPay.Name = "chkOpenDrawerAftPay";
            this.chkOpenDrawerAftPay.Size = new System.Drawing.Size(132, 16);
            this.chkOpenDrawerAftPay.TabIndex = 127;
            this.chkOpenDrawerAftPay.Text = "付款完毕后才开钱箱";
            this.chkOpenDrawerAftPay.UseVisualStyleBackColor = true;
            // 
            // chkEnableStudyMode
            // 
            this.chkEnableStudyMode.AutoSize = true;
            this.chkEnableStudyMode.Location = new System.Drawing.Point(21, 163);
            this.chkEnableStudyMode.Name = "chkEnableStudyMode";
            this.chkEnableStudyMode.Size = new System.Drawing.Size(126, 16);
            this.chkEnableStudyMode.TabIndex = 128;
            this.chkEnableStudyMode.Text = "POS进入\"培训\"状态";
            this.chkEnableStudyMode.UseVisualStyleBackColor = true;
   
            this.tpPrtView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpPrtView.Controls.Add(this.txtPrintView);
            this.tpPrtView.Location = new System.Drawing.Point(4, 26);
            this.tpPrtView.Name = "tpPrtView";
            this.tpPrtView.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtView.Size = new System.Drawing.Size(564, 472);
            this.tpPrtView.TabIndex = 15;
            this.tpPrtView.Text = "小票预览 ";
            // 
            // txtPrintView
            // 
            this.txtPrintView.Location = new System.Drawing.Point(28, 31);
            this.txtPrintView.Multiline = true;
            this.txtPrintView.Name = "txtPrintView";
            this.txtPrintView.ReadOnly = true;
            this.txtPrintView.Size = new System.Drawing.Size(513, 354);
            this.txtPrintView.TabIndex = 0;
            this.tpPcSet.Controls.Add(this.chkShowWgt);
            this.tpPcSet.Controls.Add(this.btnMht);
            this.tpPcSet.Controls.Add(this.label148);
            this.tpPcSet.Controls.Add(this.gpPCSet);
            this.tpPcSet.Location = new System.Drawing.Point(4, 26);
            this.tpPcSet.Name = "tpPcSet";
            this.tpPcSet.Size = new System.Drawing.Size(564, 472);
            this.tpPcSet.TabIndex = 28;
            this.tpPcSet.Text = "PC秤";
            this.tpPcSet.UseVisualStyleBackColor = true;
            // 
            // chkShowWgt
            // 
            this.chkShowWgt.AutoSize = true;
            this.chkShowWgt.Location = new System.Drawing.Point(19, 9);
            this.chkShowWgt.Name = "chkShowWgt";
            this.chkShowWgt.Size = new System.Drawing.Size(120, 16);
            this.chkShowWgt.TabIndex = 152;
            this.chkShowWgt.Text = "显示重量确认窗口";
            this.chkShowWgt.UseVisualStyleBackColor = true;
            // 
            // btnMht
            // 
            this.btnMht.ForeColor = System.Drawing.Color.Transparent;
            this.btnMht.Location = new System.Drawing.Point(485, 5);
            this.btnMht.Name = "btnMht";
            this.btnMht.Size = new System.Drawing.Size(41, 23);
            this.btnMht.TabIndex = 62;
            this.btnMht.Text = "帮助";
            this.btnMht.UseVisualStyleBackColor = true;
            // 
            // label148
            // 
            this.label148.Font = new System.Drawing.Font("宋体", 8.5F);
            this.label148.ForeColor = System.Drawing.Color.Red;
            this.label148.Location = new System.Drawing.Point(274, 31);
            this.label148.Name = "label148";
            this.label148.Size = new System.Drawing.Size(284, 363);
            this.label148.TabIndex = 59;
            this.label148.Text = resources.GetString("label148.Text");

            // 
            // gpPCSet
            // 
            this.gpPCSet.Controls.Add(this.btnSetPCScale);
            this.gpPCSet.Controls.Add(this.radeWeight);
            this.gpPCSet.Controls.Add(this.radEvmetor);
            this.gpPCSet.Controls.Add(this.lstPCSet);
            this.gpPCSet.Location = new System.Drawing.Point(3, 31);
            this.gpPCSet.Name = "gpPCSet";
            this.gpPCSet.Size = new System.Drawing.Size(265, 366);
            this.gpPCSet.TabIndex = 58;
            this.gpPCSet.TabStop = false;
            this.gpPCSet.Text = "PC秤品牌/型号";
            // 
            // btnSetPCScale
            // 
            this.btnSetPCScale.ForeColor = System.Drawing.Color.Transparent;
            this.btnSetPCScale.Location = new System.Drawing.Point(47, 135);
            this.btnSetPCScale.Name = "btnSetPCScale";
            this.btnSetPCScale.Size = new System.Drawing.Size(
                174, 52);
            this.btnSetPCScale.TabIndex = 61;
            this.btnSetPCScale.Text = "亲，点我设置PC秤品牌/型号";
            this.btnSetPCScale.UseVisualStyleBackColor = true;
            this.btnSetPCScale.Click += new System.EventHandler(this.btnSetPCScale_Click);
            // 
            // radeWeight
            // 
            this.radeWeight.AutoSize = true;
            this.radeWeight.Checked = true;
            this.radeWeight.Location = new System.Drawing.Point(16, 23);
            this.radeWeight.Name = "radeWeight";
            this.radeWeight.Size = new System.Drawing.Size(71, 16);
            this.radeWeight.TabIndex = 59;
            this.radeWeight.TabStop = true;
            this.radeWeight.Text = "PC秤接口";
            this.radeWeight.UseVisualStyleBackColor = true;
            this.radeWeight.CheckedChanged += new System.EventHandler(this.radeWeight_CheckedChanged);
            // 
            // radEvmetor
            // 
            this.radEvmetor.AutoSize = true;
            this.radEvmetor.Location = new System.Drawing.Point(141, 23);
            this.radEvmetor.Name = "radEvmetor";
            this.radEvmetor.Size = new System.Drawing.Size(119, 16);
            this.radEvmetor.TabIndex = 60;
            this.radEvmetor.Text = "示例公共PC秤接口";
            this.radEvmetor.UseVisualStyleBackColor = true;
            this.radEvmetor.Click += new System.EventHandler(this.radEvmetor_Click);
            // 
            // lstPCSet
            // 
            this.lstPCSet.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lstPCSet.FormattingEnabled = true;
            this.lstPCSet.ItemHeight = 12;
            this.lstPCSet.Location = new System.Drawing.Point(3, 47);
            this.lstPCSet.Name = "lstPCSet";
            this.lstPCSet.Size = new System.Drawing.Size(259, 316);
            this.lstPCSet.TabIndex = 1;
            this.lstPCSet.SelectedIndexChanged += new System.EventHandler(this.lstPCSet_SelectedIndexChanged);
            // 
            // tpdiykey
            // 
            this.tpdiykey.BackColor = System.Drawing.Color.FromArgb(238,238,238);
            this.tpdiykey.Controls.Add(this.linkReDefatHot);
            this.tpdiykey.Controls.Add(this.gpHorhot);
            this.tpdiykey.Controls.Add(this.gpVerhot);
            this.tpdiykey.Location = new System.Drawing.Point(4, 26);
            this.tpdiykey.Name = "tpdiykey";
            this.tpdiykey.Padding = new System.Windows.Forms.Padding(3);
            this.tpdiykey.Size = new System.Drawing.Size(564, 472);
            this.tpdiykey.TabIndex = 16;
            this.tpdiykey.Text = "自定义快捷键  ";
            // 
            // linkReDefatHot
            // 
            this.linkReDefatHot.AutoSize = true;
            this.linkReDefatHot.Font = new System.Drawing.Font("宋体", 11F);
            this.linkReDefatHot.Location = new System.Drawing.Point(461, 439);
            this.linkReDefatHot.Name = "linkReDefatHot";
            this.linkReDefatHot.Size = new System.Drawing.Size(97, 15);
            this.linkReDefatHot.TabIndex = 10;
            this.linkReDefatHot.TabStop = true;
            this.linkReDefatHot.Text = "恢复默认设置";
            this.linkReDefatHot.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReDefatHot_LinkClicked);
            // 
            //  gpHorhot
            // 
            this.gpHorhot.Controls.Add(this.buttonForPos1);
            this.gpHorhot.Controls.Add(this.buttonForPos3);
            this.gpHorhot.Controls.Add(this.buttonForPos5);
            this.gpHorhot.Controls.Add(this.buttonForPos8);
            this.gpHorhot.Controls.Add(this.buttonForPos4);
            this.gpHorhot.Controls.Add(this.buttonForPos6);
            this.gpHorhot.Controls.Add(this.buttonForPos7);
            this.gpHorhot.Controls.Add(this.buttonForPos2);
            this.gpHorhot.Location = new System.Drawing.Point(14, 267);
            this.gpHorhot.Name = "gpHorhot";
            this.gpHorhot.Size = new System.Drawing.Size(544, 154);
            this.gpHorhot.TabIndex = 9;
            this.gpHorhot.TabStop = false;
            this.gpHorhot.Text = "横向快捷键设置";
            // 
            // buttonForPos1
            // 
            this.buttonForPos1.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos1.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos1.DrawBorder =false;
            this.buttonForPos1.Font = new System.Drawing.Font( "宋体", 13F, System.Drawing.FontStyle.Bold);
            this.buttonForPos1.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos1.IsCls = false;
            this.buttonForPos1.IsGrass = false;
            this.buttonForPos1.IsItem = false;
            this.buttonForPos1.IsUpDown = false;
            this.buttonForPos1.Location = new System.Drawing.Point(17, 22);
            this.buttonForPos1.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos1.Name = "buttonForPos1";
            this.buttonForPos1.SelfForeColor = System.Drawing.Color.White;
            this.buttonForPos1.Size = new System.Drawing.Size(100, 50);
            this.buttonForPos1.TabIndex = 0;
            this.buttonForPos1.TabStop = false;
            this.buttonForPos1.Tag = "num";
            this.buttonForPos1.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // buttonForPos3
            // 
            this.buttonForPos3.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos3.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos3.DrawBorder = false;
            this.buttonForPos3.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.buttonForPos3.ForeColor =System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos3.IsCls = false;
            this.buttonForPos3.IsGrass = false;
            this.buttonForPos3.IsItem = false;
            this.buttonForPos3.IsUpDown = false;
            this.buttonForPos3.Location = new System.Drawing.Point(281, 22);
            this.buttonForPos3.MyForeColor =System.Drawing.Color.Empty;
            this.buttonForPos3.Name = "buttonForPos3";
            this.buttonForPos3.SelfForeColor =System.Drawing.Color.White;
            this.buttonForPos3.Size = new System.Drawing.Size(100, 50);
            this.buttonForPos3.TabIndex = 2;
            this.buttonForPos3.TabStop = false;
            this.buttonForPos3.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // buttonForPos5
            // 
            this.buttonForPos5.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos5.BaseColor =System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos5.DrawBorder = false;
            this.buttonForPos5.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.buttonForPos5.ForeColor =System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos5.IsCls = false;
            this.buttonForPos5.IsGrass = false;
            this.buttonForPos5.IsItem = false;
            this.buttonForPos5.IsUpDown = false;
            this.buttonForPos5.Location = new System.Drawing.Point(17, 88);
            this.buttonForPos5.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos5.Name = "buttonForPos5";
            this.buttonForPos5.SelfForeColor =System.Drawing.Color.White;
            this.buttonForPos5.Size = new System.Drawing.Size(100, 50);
            this.buttonForPos5.TabIndex = 4;
            this.buttonForPos5.TabStop = false;
            this.buttonForPos5.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // buttonForPos8
            // 
            this.buttonForPos8.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos8.BaseColor =System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos8.DrawBorder = false;
            this.buttonForPos8.Font = new System.Drawing.Font( "宋体", 13F, System.Drawing.FontStyle.Bold);
            this.buttonForPos8.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos8.IsCls = false;
            this.buttonForPos8.IsGrass = false;
            this.buttonForPos8.IsItem = false;
            this.buttonForPos8.IsUpDown = false;
            this.buttonForPos8.Location = new System.Drawing.Point(413, 88);
            this.buttonForPos8.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos8.Name = "buttonForPos8";
            this.buttonForPos8.SelfForeColor = System.Drawing.Color.White;
            this.buttonForPos8.Size = new System.Drawing.Size(100, 50);
            this.buttonForPos8.TabIndex = 7;
            this.buttonForPos8.TabStop = false;
            this.buttonForPos8.Visible = false;
            this.buttonForPos8.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // buttonForPos4
            // 
            this.buttonForPos4.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos4.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos4.DrawBorder = false;
            this.buttonForPos4.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.buttonForPos4.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos4.IsCls = false;
            this.buttonForPos4.IsGrass = false;
            this.buttonForPos4.IsItem = false;
            this.buttonForPos4.IsUpDown = false;
            this.buttonForPos4.Location = new System.Drawing.Point(413, 22);
            this.buttonForPos4.MyForeColor =System.Drawing.Color.Empty;
            this.buttonForPos4.Name = "buttonForPos4";
            this.buttonForPos4.SelfForeColor = System.Drawing.Color.White;
            this.buttonForPos4.Size = new System.Drawing.Size(100, 50);
            this.buttonForPos4.TabIndex = 3;
            this.buttonForPos4.TabStop = false;
            this.buttonForPos4.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // buttonForPos6
            // 
            this.buttonForPos6.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos6.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos6.DrawBorder = false;
            this.buttonForPos6.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.buttonForPos6.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos6.IsCls = false;
            this.buttonForPos6.IsGrass = false;
            this.buttonForPos6.IsItem = false;
            this.buttonForPos6.IsUpDown = false;
            this.buttonForPos6.Location = new System.Drawing.Point(149, 88);
            this.buttonForPos6.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos6.Name = "buttonForPos6";
            this.buttonForPos6.SelfForeColor = System.Drawing.Color.White;
            this.buttonForPos6.Size = new System.Drawing.Size(100, 50);
            this.buttonForPos6.TabIndex = 5;
            this.buttonForPos6.TabStop = false;
            this.buttonForPos6.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // buttonForPos7
            // 
            this.buttonForPos7.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos7.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos7.DrawBorder = false;
            this.buttonForPos7.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.buttonForPos7.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos7.IsCls = false;
            this.buttonForPos7.IsGrass = false;
            this.buttonForPos7.IsItem = false;
            this.buttonForPos7.IsUpDown = false;
            this.buttonForPos7.Location = new System.Drawing.Point(281, 88);
            this.buttonForPos7.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos7.Name = "buttonForPos7";
            this.buttonForPos7.SelfForeColor = System.Drawing.Color.White;
            this.buttonForPos7.Size = new System.Drawing.Size(100, 50);
            this.buttonForPos7.TabIndex = 6;
            this.buttonForPos7.TabStop = false;
            this.buttonForPos7.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // buttonForPos2
            // 
            this.buttonForPos2.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos2.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos2.DrawBorder = false;
            this.buttonForPos2.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.buttonForPos2.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos2.IsCls = false;
            this.buttonForPos2.IsGrass = false;
            this.buttonForPos2.IsItem = false;
            this.buttonForPos2.IsUpDown = false;
            this.buttonForPos2.Location = new System.Drawing.Point(149, 22);
            this.buttonForPos2.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos2.Name = "buttonForPos2";
            this.buttonForPos2.SelfForeColor = System.Drawing.Color.White;
            this.buttonForPos2.Size = new System.Drawing.Size(100, 50);
            this.buttonForPos2.TabIndex = 1;
            this.buttonForPos2.TabStop = false;
            this.buttonForPos2.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // gpVerhot
            // 
            this.gpVerhot.Controls.Add(this.btnVerHot9);
            this.gpVerhot.Controls.Add(this.btnVerHot1);
            this.gpVerhot.Controls.Add(this.btnVerHot3);
            this.gpVerhot.Controls.Add(this.btnVerHot5);
            this.gpVerhot.Controls.Add(this.btnVerHot8);
            this.gpVerhot.Controls.Add(this.btnVerHot4);
            this.gpVerhot.Controls.Add(this.btnVerHot6);
            this.gpVerhot.Controls.Add(this.btnVerHot7);
            this.gpVerhot.Controls.Add(this.btnVerHot2);
            this.gpVerhot.Location = new System.Drawing.Point(14, 16);
            this.gpVerhot.Name = "gpVerhot";
            this.gpVerhot.Size = new System.Drawing.Size(544, 220);
            this.gpVerhot.TabIndex = 8;
            this.gpVerhot.TabStop = false;
            this.gpVerhot.Text = "纵向快捷键设置";
            // 
            // btnVerHot9
            // 
            this.btnVerHot9.BackColor = System.Drawing.Color.Transparent;
            this.btnVerHot9.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnVerHot9.DrawBorder = false;
            this.btnVerHot9.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnVerHot9.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnVerHot9.IsCls = false;
            this.btnVerHot9.IsGrass = false;
            this.btnVerHot9.IsItem = false;
            this.btnVerHot9.IsUpDown = false;
            this.btnVerHot9.Location = new System.Drawing.Point(17, 158);
            this.btnVerHot9.MyForeColor = System.Drawing.Color.Empty;
            this.btnVerHot9.Name = "btnVerHot9";
            this.btnVerHot9.SelfForeColor = System.Drawing.Color.White;
            this.btnVerHot9.Size = new System.Drawing.Size(100, 50);
            this.btnVerHot9.TabIndex = 16;
            this.btnVerHot9.TabStop = false;
            this.btnVerHot9.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // btnVerHot1
            // 
            this.btnVerHot1.BackColor = System.Drawing.Color.Transparent;
            this.btnVerHot1.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnVerHot1.DrawBorder = false;
            this.btnVerHot1.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnVerHot1.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnVerHot1.IsCls = false;
            this.btnVerHot1.IsGrass = false;
            this.btnVerHot1.IsItem = false;
            this.btnVerHot1.IsUpDown = false;
            this.btnVerHot1.Location = new System.Drawing.Point(17, 26);
            this.btnVerHot1.MyForeColor = System.Drawing.Color.Empty;
            this.btnVerHot1.Name = "btnVerHot1";
            this.btnVerHot1.SelfForeColor = System.Drawing.Color.White;
            this.btnVerHot1.Size = new System.Drawing.Size(100, 50);
            this.btnVerHot1.TabIndex = 8;
            this.btnVerHot1.TabStop = false;
            this.btnVerHot1.Tag = "num";
            this.btnVerHot1.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // btnVerHot3
            // 
            this.btnVerHot3.BackColor = System.Drawing.Color.Transparent;
            this.btnVerHot3.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnVerHot3.DrawBorder = false;
            this.btnVerHot3.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnVerHot3.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnVerHot3.IsCls = false;
            this.btnVerHot3.IsGrass = false;
            this.btnVerHot3.IsItem = false;
            this.btnVerHot3.IsUpDown = false;
            this.btnVerHot3.Location = new System.Drawing.Point(281, 26);
            this.btnVerHot3.MyForeColor = System.Drawing.Color.Empty;
            this.btnVerHot3.Name = "btnVerHot3";
            this.btnVerHot3.SelfForeColor = System.Drawing.Color.White;
            this.btnVerHot3.Size = new System.Drawing.Size(100, 50);
            this.btnVerHot3.TabIndex = 10;
            this.btnVerHot3.TabStop = false;
            this.btnVerHot3.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // btnVerHot5
            // 
            this.btnVerHot5.BackColor = System.Drawing.Color.Transparent;
            this.btnVerHot5.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnVerHot5.DrawBorder = false;
            this.btnVerHot5.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnVerHot5.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnVerHot5.IsCls = false;
            this.btnVerHot5.IsGrass = false;
            this.btnVerHot5.IsItem = false;
            this.btnVerHot5.IsUpDown = false;
            this.btnVerHot5.Location = new System.Drawing.Point(17, 92);
            this.btnVerHot5.MyForeColor = System.Drawing.Color.Empty;
            this.btnVerHot5.Name = "btnVerHot5";
            this.btnVerHot5.SelfForeColor = System.Drawing.Color.White;
            this.btnVerHot5.Size = new System.Drawing.Size(100, 50);
            this.btnVerHot5.TabIndex = 12;
            this.btnVerHot5.TabStop = false;
            this.btnVerHot5.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // btnVerHot8
            // 
            this.btnVerHot8.BackColor = System.Drawing.Color.Transparent;
            this.btnVerHot8.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnVerHot8.DrawBorder = false;
            this.btnVerHot8.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnVerHot8.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnVerHot8.IsCls = false;
            this.btnVerHot8.IsGrass = false;
            this.btnVerHot8.IsItem = false;
            this.btnVerHot8.IsUpDown = false;
            this.btnVerHot8.Location = new System.Drawing.Point(413, 92);
            this.btnVerHot8.MyForeColor = System.Drawing.Color.Empty;
            this.btnVerHot8.Name = "btnVerHot8";
            this.btnVerHot8.SelfForeColor = System.Drawing.Color.White;
            this.btnVerHot8.Size = new System.Drawing.Size(100, 50);
            this.btnVerHot8.TabIndex = 15;
            this.btnVerHot8.TabStop = false;
            this.btnVerHot8.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // btnVerHot4
            // 
            this.btnVerHot4.BackColor = System.Drawing.Color.Transparent;
            this.btnVerHot4.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnVerHot4.DrawBorder = false;
            this.btnVerHot4.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnVerHot4.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnVerHot4.IsCls = false;
            this.btnVerHot4.IsGrass = false;
            this.btnVerHot4.IsItem = false;
            this.btnVerHot4.IsUpDown = false;
            this.btnVerHot4.Location = new System.Drawing.Point(413, 26);
            this.btnVerHot4.MyForeColor = System.Drawing.Color.Empty;
            this.btnVerHot4.Name = "btnVerHot4";
            this.btnVerHot4.SelfForeColor = System.Drawing.Color.White;
            this.btnVerHot4.Size = new System.Drawing.Size(100, 50);
            this.btnVerHot4.TabIndex = 11;
            this.btnVerHot4.TabStop = false;
            this.btnVerHot4.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // btnVerHot6
            // 
            this.btnVerHot6.BackColor = System.Drawing.Color.Transparent;
            this.btnVerHot6.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnVerHot6.DrawBorder = false;
            this.btnVerHot6.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnVerHot6.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnVerHot6.IsCls = false;
            this.btnVerHot6.IsGrass = false;
            this.btnVerHot6.IsItem = false;
            this.btnVerHot6.IsUpDown = false;
            this.btnVerHot6.Location = new System.Drawing.Point(149, 92);
            this.btnVerHot6.MyForeColor = System.Drawing.Color.Empty;
            this.btnVerHot6.Name = "btnVerHot6";
            this.btnVerHot6.SelfForeColor = System.Drawing.Color.White;
            this.btnVerHot6.Size = new System.Drawing.Size(100, 50);
            this.btnVerHot6.TabIndex = 13;
            this.btnVerHot6.TabStop = false;
            this.btnVerHot6.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // btnVerHot7
            // 
            this.btnVerHot7.BackColor = System.Drawing.Color.Transparent;
            this.btnVerHot7.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnVerHot7.DrawBorder = false;
            this.btnVerHot7.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnVerHot7.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnVerHot7.IsCls = false;
            this.btnVerHot7.IsGrass = false;
            this.btnVerHot7.IsItem = false;
            this.btnVerHot7.IsUpDown = false;
            this.btnVerHot7.Location = new System.Drawing.Point(281, 92);
            this.btnVerHot7.MyForeColor = System.Drawing.Color.Empty;
            this.btnVerHot7.Name = "btnVerHot7";
            this.btnVerHot7.SelfForeColor = System.Drawing.Color.White;
            this.btnVerHot7.Size = new System.Drawing.Size(100, 50);
            this.btnVerHot7.TabIndex = 14;
            this.btnVerHot7.TabStop = false;
            this.btnVerHot7.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // btnVerHot2
            // 
            this.btnVerHot2.BackColor = System.Drawing.Color.Transparent;
            this.btnVerHot2.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.btnVerHot2.DrawBorder = false;
            this.btnVerHot2.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnVerHot2.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnVerHot2.IsCls = false;
            this.btnVerHot2.IsGrass = false;
            this.btnVerHot2.IsItem = false;
            this.btnVerHot2.IsUpDown = false;
            this.btnVerHot2.Location = new System.Drawing.Point(149, 26);
            this.btnVerHot2.MyForeColor = System.Drawing.Color.Empty;
            this.btnVerHot2.Name = "btnVerHot2";
            this.btnVerHot2.SelfForeColor = System.Drawing.Color.White;
            this.btnVerHot2.Size = new System.Drawing.Size(100, 50);
            this.btnVerHot2.TabIndex = 9;
            this.btnVerHot2.TabStop = false;
            this.btnVerHot2.Click += new System.EventHandler(this.buttonForPos1_Click);
            // 
            // tpdivPayKey
            // 
            this.tpdivPayKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpdivPayKey.Controls.Add(this.gpdivPayKey);
            this.tpdivPayKey.Location = new System.Drawing.Point(4, 26);
            this.tpdivPayKey.Name = "tpdivPayKey";
            this.tpdivPayKey.Padding = new System.Windows.Forms.Padding(3);
            this.tpdivPayKey.Size = new System.Drawing.Size(564, 472);
            this.tpdivPayKey.TabIndex = 16;
            this.tpdivPayKey.Text = "付款快捷键  ";
            // 
            // gpdivPayKey
            // 
            this.gpdivPayKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.gpdivPayKey.CausesValidation = false;
            this.gpdivPayKey.Controls.Add(this.buttonForPos10);
            this.gpdivPayKey.Controls.Add(this.buttonForPos11);
            this.gpdivPayKey.Controls.Add(this.buttonForPos9);
            this.gpdivPayKey.Controls.Add(this.buttonForPos12);
            
            this.gpdivPayKey.Location = new System.Drawing.Point(6, 6);
            this.gpdivPayKey.Name = "gpdivPayKey";
            this.gpdivPayKey.Size = new System.Drawing.Size(572, 460);
            this.gpdivPayKey.TabIndex = 8;
            this.gpdivPayKey.TabStop = false;
            this.gpdivPayKey.Text = "付款快捷键";
            // 
            // buttonForPos10
            // 
            this.buttonForPos10.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos10.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos10.DrawBorder = false;
            this.buttonForPos10.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos10.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos10.IsCls = false;
            this.buttonForPos10.IsGrass = false;
            this.buttonForPos10.IsItem = false;
            this.buttonForPos10.IsUpDown = false;
            this.buttonForPos10.Location = new System.Drawing.Point(13, 31);
            this.buttonForPos10.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos10.Name = "buttonForPos10";
            this.buttonForPos10.SelfForeColor = System.Drawing.Color.White;
            this.buttonForPos10.Size = new System.Drawing.Size(100, 50);
            this.buttonForPos10.TabIndex = 7;
            this.buttonForPos10.TabStop = false;
            this.buttonForPos10.Visible = false;
            this.buttonForPos10.Click += new System.EventHandler(this.buttonForPosForPay_Click);
            // 
            // buttonForPos11
            // 
            this.buttonForPos11.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos11.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos11.DrawBorder = false;
            this.buttonForPos11.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos11.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos11.IsCls = false;
            this.buttonForPos11.IsGrass = false;
            this.buttonForPos11.IsItem = false;
            this.buttonForPos11.IsUpDown = false;
            this.buttonForPos11.Location = new System.Drawing.Point(145, 31);
            this.buttonForPos11.MyForeColor =System.Drawing.Color.Empty;
            this.buttonForPos11.Name = "buttonForPos11";
            this.buttonForPos11.SelfForeColor = System.Drawing.Color.White;
            this.buttonForPos11.Size = new System.Drawing.Size(100, 50);
            this.buttonForPos11.TabIndex = 7;
            this.buttonForPos11.TabStop = false;
            this.buttonForPos11.Visible = false;
            this.buttonForPos11.Click += new System.EventHandler(this.buttonForPosForPay_Click);
            // 
            // buttonForPos9
            // 
            this.buttonForPos9.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos9.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos9.DrawBorder = false;
            this.buttonForPos9.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos9.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos9.IsCls = false;
            this.buttonForPos9.IsGrass = false;
            this.buttonForPos9.IsItem = false;
            this.buttonForPos9.IsUpDown = false;
            this.buttonForPos9.Location = new System.Drawing.Point(277, 31);
            this.buttonForPos9.MyForeColor =System.Drawing.Color.Empty;
            this.buttonForPos9.Name = "buttonForPos9";
            this.buttonForPos9.SelfForeColor = System.Drawing.Color.White;
            this.buttonForPos9.Size = new System.Drawing.Size(100, 50);
            this.buttonForPos9.TabIndex = 7;
            this.buttonForPos9.TabStop = false;
            this.buttonForPos9.Click += new System.EventHandler(this.buttonForPosForPay_Click);
            // 
            // buttonForPos12
            // 
            this.buttonForPos12.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos12.BaseColor = System.Drawing.Color.FromArgb(31, 135, 0);
            this.buttonForPos12.DrawBorder = false;
            this.buttonForPos12.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos12.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.buttonForPos12.IsCls = false;
            this.buttonForPos12.IsGrass = false;
            this.buttonForPos12.IsItem = false;
            this.buttonForPos12.IsUpDown = false;
            this.buttonForPos12.Location = new System.Drawing.Point(409, 31);
            this.buttonForPos12.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos12.Name = "buttonForPos12";
            this.buttonForPos12.SelfForeColor = System.Drawing.Color.White;
            this.buttonForPos12.Size = new System.Drawing.Size(100, 50);
            this.buttonForPos12.TabIndex = 7;
            this.buttonForPos12.TabStop = false;
            this.buttonForPos12.Click += new System.EventHandler(this.buttonForPosForPay_Click);
            // 
            // tpItemcx
            // 
            this.tpItemcx.BackColor = System.Drawing.Color.FromArgb(238,238,238);
            this.tpItemcx.Controls.Add(this.dgvItem);
            this.tpItemcx.Controls.Add(this.upTop);
            this.tpItemcx.Controls.Add(this.txtDays);
            this.tpItemcx.Controls.Add(this.label119);
            this.tpItemcx.Controls.Add(this.btnKeyDelete);
            this.tpItemcx.Controls.Add(this.btnKeySelect);
            this.tpItemcx.Controls.Add(this.btnAdd);
            this.tpItemcx.Controls.Add(this.btnKeyAdd);
            this.tpItemcx.Location = new System.Drawing.Point(4, 26);
            this.tpItemcx.Name = "tpItemcx";
            this.tpItemcx.Size = new System.Drawing.Size(564, 472);
            this.tpItemcx.TabIndex = 17;
            this.tpItemcx.Text = "畅销商品  ";
            // 
            // dgvItem
            // 
            this.dgvItem.AllowPaging = false;
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItem.Direction = null;
            this.dgvItem.DtSource = null;
            this.dgvItem.Editcolor = System.Drawing.Color.Snow;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvItem.ListColumn")));
            this.dgvItem.Location = new System.Drawing.Point(0, 3);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new System.Drawing.Size(564, 374);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 9;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns =false;
            this.dgvItem.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItem_CellEndEdit);
            // 
            // upTop
            // 
            this.upTop.Location = new System.Drawing.Point(152, 385);
            this.upTop.Name = "upTop";
            this.upTop.Size = new System.Drawing.Size(37, 21);
            this.upTop.TabIndex = 8;
            this.upTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.upTop.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // txtDays
            // 
            this.txtDays.Location = new System.Drawing.Point(57, 385);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(28, 21);
            this.txtDays.TabIndex = 7;
            this.txtDays.Text = "30";
            this.txtDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDays.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtDays.TextType = 1;
            // 
            // btnKeyDelete
            // 
            this.btnKeyDelete.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyDelete.Location = new System.Drawing.Point(484, 383);
            this.btnKeyDelete.Name = "btnKeyDelete";
            this.btnKeyDelete.Size = new System.Drawing.Size(73, 23);
            this.btnKeyDelete.TabIndex = 3;
            this.btnKeyDelete.Text = "删除(&D)";
            this.btnKeyDelete.UseVisualStyleBackColor = true;
            this.btnKeyDelete.Click += new System.EventHandler(this.btnKeyDelete_Click);
            // 
            // btnKeySelect
            // 
            this.btnKeySelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeySelect.Location = new System.Drawing.Point(405, 383);
            this.btnKeySelect.Name = "btnKeySelect";
            this.btnKeySelect.Size = new System.Drawing.Size(76, 23);
            this.btnKeySelect.TabIndex = 2;
            this.btnKeySelect.Text = "商品选择(&E)";
            this.btnKeySelect.UseVisualStyleBackColor = true;
            this.btnKeySelect.Click += new System.EventHandler(this.btnKeySelect_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnAdd.Location = new System.Drawing.Point(342, 383);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "增加(&A)";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnKeyAdd
            // 
            this.btnKeyAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyAdd.Location = new System.Drawing.Point(260, 383);
            this.btnKeyAdd.Name = "btnKeyAdd";
            this.btnKeyAdd.Size = new System.Drawing.Size(79, 23);
            this.btnKeyAdd.TabIndex = 0;
            this.btnKeyAdd.Text = "自动计算(&C)";
            this.btnKeyAdd.UseVisualStyleBackColor = true;
            
            this.btnKeyAdd.Click += new System.EventHandler(this.btnKeyAdd_Click);
            // 
            // tpUnionPayCards
            // 
            this.tpUnionPayCards.Controls.Add(this.IsUnionPayPrint);
            this.tpUnionPayCards.Controls.Add(this.btnUnionPay);
            this.tpUnionPayCards.Controls.Add(this.IsUnionPay);
            this.tpUnionPayCards.Location = new System.Drawing.Point(4, 26);
            this.tpUnionPayCards.Name = "tpUnionPayCards";
            this.tpUnionPayCards.Padding = new System.Windows.Forms.Padding(3);
            this.tpUnionPayCards.Size = new System.Drawing.Size(564, 472);
            this.tpUnionPayCards.TabIndex = 22;
            this.tpUnionPayCards.Text = "银联卡";
            this.tpUnionPayCards.UseVisualStyleBackColor = true;
            // 
            // IsUnionPayPrint
            // 
            this.IsUnionPayPrint.AutoSize = true;
            this.IsUnionPayPrint.Location = new System.Drawing.Point(26, 42);
            this.IsUnionPayPrint.Name = "IsUnionPayPrint";
            this.IsUnionPayPrint.Size = new System.Drawing.Size(96, 16);
            this.IsUnionPayPrint.TabIndex = 2;
            this.IsUnionPayPrint.Text = "打印银联小票";
            this.IsUnionPayPrint.UseVisualStyleBackColor = true;
            // 
            // btnUnionPay
            // 
            this.btnUnionPay.Location = new System.Drawing.Point(26, 86);
            this.btnUnionPay.Name = "btnUnionPay";
            this.btnUnionPay.Size = new System.Drawing.Size(75, 23);
            this.btnUnionPay.TabIndex = 1;
            this.btnUnionPay.Text = "设置";
            this.btnUnionPay.UseVisualStyleBackColor = true;
            this.btnUnionPay.Click += new System.EventHandler(this.btnUnionPay_Click);
            // 
            // IsUnionPay
            // 
            this.IsUnionPay.AutoSize = true;
            this.IsUnionPay.Location = new System.Drawing.Point(26, 19);
            this.IsUnionPay.Name = "IsUnionPay";
            this.IsUnionPay.Size = new System.Drawing.Size(84, 16);
            this.IsUnionPay.TabIndex = 0;
            this.IsUnionPay.Text = "启用银联卡";
            this.IsUnionPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.IsUnionPay.UseVisualStyleBackColor = true;
            // 
            // tpTotKey
            // 
            this.tpTotKey.Controls.Add(this.buttonEx47);
            this.tpTotKey.Controls.Add(this.label192);
            this.tpTotKey.Controls.Add(this.buttonEx8);
            this.tpTotKey.Controls.Add(this.label86);
            this.tpTotKey.Controls.Add(this.lblTotTips);
            this.tpTotKey.Controls.Add(this.buttonEx28);
            this.tpTotKey.Controls.Add(this.label132);
            this.tpTotKey.Controls.Add(this.buttonEx26);
            this.tpTotKey.Controls.Add(this.label137);
            this.tpTotKey.Controls.Add(this.buttonEx31);
            this.tpTotKey.Controls.Add(this.label136);
            this.tpTotKey.Controls.Add(this.buttonEx32);
            this.tpTotKey.Controls.Add(this.label138);
            this.tpTotKey.Controls.Add(this.label139);
            this.tpTotKey.Controls.Add(this.buttonEx33);
            this.tpTotKey.Controls.Add(this.buttonEx34);
            this.tpTotKey.Controls.Add(this.label140);
            this.tpTotKey.Controls.Add(this.buttonEx35);
            this.tpTotKey.Controls.Add(this.buttonEx36);
            this.tpTotKey.Controls.Add(this.buttonEx37);
            this.tpTotKey.Controls.Add(this.buttonEx38);
            this.tpTotKey.Controls.Add(this.label141);
            this.tpTotKey.Controls.Add(this.label142);
            this.tpTotKey.Controls.Add(this.label143);
            this.tpTotKey.Controls.Add(this.label144);
            this.tpTotKey.Controls.Add(this.buttonEx39);
            this.tpTotKey.Controls.Add(this.buttonEx40);
            this.tpTotKey.Controls.Add(this.label145);
            this.tpTotKey.Controls.Add(this.label146);
            this.tpTotKey.Location = new System.Drawing.Point(4, 26);
            this.tpTotKey.Name = "tpTotKey";
            this.tpTotKey.Padding = new System.Windows.Forms.Padding(3);
            this.tpTotKey.Size = new System.Drawing.Size(564, 472);
            this.tpTotKey.TabIndex = 24;
            this.tpTotKey.Text = "结算快捷键";
            this.tpTotKey.UseVisualStyleBackColor = true;
            this.tpTotKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
            // 
            // buttonEx47
            // 
            this.buttonEx47.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx47.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx47.Location = new System.Drawing.Point(491, 70);
            this.buttonEx47.Name = "buttonEx47";
            this.buttonEx47.Size = new System.Drawing.Size(61, 26);
            this.buttonEx47.TabIndex = 160;
            this.buttonEx47.Tag = "srv|小额储值";
            this.buttonEx47.Text = "未设置";
            this.buttonEx47.UseMnemonic = false;
            this.buttonEx47.UseVisualStyleBackColor = true;
            this.buttonEx47.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
            // 
            // label192
            // 
            this.label192.AutoSize = true;
            this.label192.Location = new System.Drawing.Point(424, 77);
            this.label192.Name = "label192";
            this.label192.Size = new System.Drawing.Size(65, 12);
            this.label192.TabIndex = 161;
            this.label192.Text = "小额储值：";
            // 
            // buttonEx8
            // 
            this.buttonEx8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx8.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx8.Location = new System.Drawing.Point(491, 43);
            this.buttonEx8.Name = "buttonEx8";
            this.buttonEx8.Size = new System.Drawing.Size(61, 26);
            this.buttonEx8.TabIndex = 158;
            this.buttonEx8.Tag = "spay|扫码付";
            this.buttonEx8.Text = "未设置";
            this.buttonEx8.UseMnemonic = false;
            this.buttonEx8.UseVisualStyleBackColor = true;
            this.buttonEx8.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(432, 50);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(53, 12);
            this.label86.TabIndex = 159;
            this.label86.Text = "扫码付：";
            // 
            // lblTotTips
            // 
            this.lblTotTips.Location = new System.Drawing.Point(22, 401);
            this.lblTotTips.Name = "lblTotTips";
            this.lblTotTips.Size = new System.Drawing.Size(509, 14);
            this.lblTotTips.TabIndex = 157;
            this.lblTotTips.Text = "提示信息：";
            this.lblTotTips.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonEx28
            // 
            this.buttonEx28.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx28.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx28.Location = new System.Drawing.Point(215, 98);
            this.buttonEx28.Name = "buttonEx28";
            this.buttonEx28.Size = new System.Drawing.Size(61, 26);
            this.buttonEx28.TabIndex = 156;
            this.buttonEx28.Tag = "yzf|翼支付";
            this.buttonEx28.Text = "未设置";
            this.buttonEx28.UseMnemonic = false;
            this.buttonEx28.UseVisualStyleBackColor = true;
            this.buttonEx28.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
            // 
            // label132
            // 
            this.label132.AutoSize = true;
            this.label132.Location = new System.Drawing.Point(162, 105);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(53, 12);
            this.label132.TabIndex = 155;
            this.label132.Text = "翼支付：";
            // 
            // buttonEx26
            // 
            this.buttonEx26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx26.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx26.Location = new System.Drawing.Point(76, 98);
            this.buttonEx26.Name = "buttonEx26";
            this.buttonEx26.Size = new System.Drawing.Size(61, 26);
            this.buttonEx26.TabIndex = 154;
            this.buttonEx26.Tag = "kzp|客至";
            this.buttonEx26.Text = "未设置";
            this.buttonEx26.UseMnemonic = false;
            this.buttonEx26.UseVisualStyleBackColor = true;
            this.buttonEx26.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
            // 
            // label137
            // 
            this.label137.AutoSize = true;
            this.label137.Location = new System.Drawing.Point(34, 105);
            this.label137.Name = "label137";
            this.label137.Size = new System.Drawing.Size(41, 12);
            this.label137.TabIndex = 153;
            this.label137.Text = "客至：";
            // 
            // buttonEx31
            // 
            this.buttonEx31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx31.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx31.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx31.Location = new System.Drawing.Point(360, 70);
            this.buttonEx31.Name = "buttonEx31";
            this.buttonEx31.Size = new System.Drawing.Size(61, 26);
            this.buttonEx31.TabIndex = 151;
            this.buttonEx31.Tag = "wxf|微支付";
            this.buttonEx31.Text = "未设置";
            this.buttonEx31.UseMnemonic = false;
            this.buttonEx31.UseVisualStyleBackColor = true;
            this.buttonEx31.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
            // 
            // label136
            // 
            this.label136.AutoSize = true;
            this.label136.Location = new System.Drawing.Point(307, 77);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(53, 12);
            this.label136.TabIndex = 152;
            this.label136.Text = "微支付：";
            // 
            // buttonEx32
            // 
            this.buttonEx32.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx32.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx32.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx32.Location = new System.Drawing.Point(217, 70);
            this.buttonEx32.Name = "buttonEx32";
            this.buttonEx32.Size = new System.Drawing.Size(61, 26);
            this.buttonEx32.TabIndex = 149;
            this.buttonEx32.Tag = "zfb|支付宝";
            this.buttonEx32.Text = "未设置";
            this.buttonEx32.UseMnemonic = false;
            this.buttonEx32.UseVisualStyleBackColor = true;
            this.buttonEx32.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
            // 
            // label138
            // 
            this.label138.AutoSize = true;
            this.label138.Location = new System.Drawing.Point(163, 77);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(53, 12);
            this.label138.TabIndex = 150;
            this.label138.Text = "支付宝：";
            // 
            // label139
            // 
            this.label139.AutoSize = true;
            this.label139.Location = new System.Drawing.Point(449, 23);
            this.label139.Name = "label139";
        }
    }
}
