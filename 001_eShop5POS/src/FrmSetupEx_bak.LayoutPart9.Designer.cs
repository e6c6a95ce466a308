namespace eShop5POS
{
    public partial class FrmSetupEx_bak
    {
        private void InitializeComponentPart9()
        {
            this.label183.Location = new System.Drawing.Point(330, 250);
            this.label183.Name = "label183";
            this.label183.Size = new System.Drawing.Size(185, 12);
            this.label183.TabIndex = 189;
            this.label183.Text = "注意：不同分辨率下显示会有差异";
            // 
            // chkOldFrmMain
            // 
            this.chkOldFrmMain.AutoSize = true;
            this.chkOldFrmMain.Checked = true;
            this.chkOldFrmMain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOldFrmMain.Location = new System.Drawing.Point(466, 35);
            this.chkOldFrmMain.Name = "chkOldFrmMain";
            this.chkOldFrmMain.Size = new System.Drawing.Size(84, 16);
            this.chkOldFrmMain.TabIndex = 188;
            this.chkOldFrmMain.Text = "切回老界面";
            this.chkOldFrmMain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkOldFrmMain.UseVisualStyleBackColor = true;
            // 
            // nmRIFontSize
            // 
            this.nmRIFontSize.Font = new System.Drawing.Font("宋体", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nmRIFontSize.Location = new System.Drawing.Point(470, 168);
            this.nmRIFontSize.Name = "nmRIFontSize";
            this.nmRIFontSize.Size = new System.Drawing.Size(62, 23);
            this.nmRIFontSize.TabIndex = 186;
            this.nmRIFontSize.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // label191
            // 
            this.label191.AutoSize = true;
            this.label191.Location = new System.Drawing.Point(315, 173);
            this.label191.Name = "label191";
            this.label191.Size = new System.Drawing.Size(149, 12);
            this.label191.TabIndex = 185;
            this.label191.Text = "商品选择按钮价格字体大小";
            // 
            // nmRCFontSize
            // 
            this.nmRCFontSize.Font = new System.Drawing.Font("宋体", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nmRCFontSize.Location = new System.Drawing.Point(140, 207);
            this.nmRCFontSize.Name = "nmRCFontSize";
            this.nmRCFontSize.Size = new System.Drawing.Size(62, 23);
            this.nmRCFontSize.TabIndex = 184;
            this.nmRCFontSize.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // label190
            // 
            this.label190.AutoSize = true;
            this.label190.Location = new System.Drawing.Point(57, 212);
            this.label190.Name = "label190";
            this.label190.Size = new System.Drawing.Size(77, 12);
            this.label190.TabIndex = 183;
            this.label190.Text = "类别字体大小";
            // 
            // nmLSFontSize
            // 
            this.nmLSFontSize.Font = new System.Drawing.Font("宋体", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nmLSFontSize.Location = new System.Drawing.Point(245, 243);
            this.nmLSFontSize.Name = "nmLSFontSize";
            this.nmLSFontSize.Size = new System.Drawing.Size(62, 23);
            this.nmLSFontSize.TabIndex = 182;
            this.nmLSFontSize.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // label189
            // 
            this.label189.AutoSize = true;
            this.label189.Location = new System.Drawing.Point(57, 248);
            this.label189.Name = "label189";
            this.label189.Size = new System.Drawing.Size(185, 12);
            this.label189.TabIndex = 181;
            this.label189.Text = "主销售界面左侧商品列表字体大小";
            // 
            // nmURow
            // 
            this.nmURow.Font = new System.Drawing.Font("宋体", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nmURow.Location = new System.Drawing.Point(324, 207);
            this.nmURow.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nmURow.Name = "nmURow";
            this.nmURow.Size = new System.Drawing.Size(60, 23);
            this.nmURow.TabIndex = 179;
            this.nmURow.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // cbdefaultShow
            // 
            this.cbdefaultShow.AutoSize = true;
            this.cbdefaultShow.Location = new System.Drawing.Point(34, 138);
            this.cbdefaultShow.Name = "cbdefaultShow";
            this.cbdefaultShow.Size = new System.Drawing.Size(360, 16);
            this.cbdefaultShow.TabIndex = 180;
            this.cbdefaultShow.Text = "启用自定义样式(勾选后系统商品选择模块按以上设定进行排版)";
            this.cbdefaultShow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbdefaultShow.UseVisualStyleBackColor = true;
            // 
            // label164
            // 
            this.label164.AutoSize = true;
            this.label164.Location = new System.Drawing.Point(59, 173);
            this.label164.Name = "label164";
            this.label164.Size = new System.Drawing.Size(173, 12);
            this.label164.TabIndex = 174;
            this.label164.Text = "商品选择按钮商品名称字体大小";
            // 
            // nmUDFontSize
            // 
            this.nmUDFontSize.Font = new System.Drawing.Font("宋体", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nmUDFontSize.Location = new System.Drawing.Point(233, 168);
            this.nmUDFontSize.Name = "nmUDFontSize";
            this.nmUDFontSize.Size = new System.Drawing.Size(62, 23);
            this.nmUDFontSize.TabIndex = 175;
            this.nmUDFontSize.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // label162
            // 
            this.label162.AutoSize = true;
            this.label162.Location = new System.Drawing.Point(390, 212);
            this.label162.Name = "label162";
            this.label162.Size = new System.Drawing.Size(17, 12);
            this.label162.TabIndex = 178;
            this.label162.Text = "行";
            // 
            // label163
            // 
            this.label163.AutoSize = true;
            this.label163.Location = new System.Drawing.Point(268, 212);
            this.label163.Name = "label163";
            this.label163.Size = new System.Drawing.Size(53, 12);
            this.label163.TabIndex = 176;
            this.label163.Text = "商品显示";
            // 
            // nuMCol
            // 
            this.nuMCol.Font = new System.Drawing.Font("宋体", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nuMCol.Location = new System.Drawing.Point(420, 207);
            this.nuMCol.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nuMCol.Name = "nuMCol";
            this.nuMCol.Size = new System.Drawing.Size(59, 23);
            this.nuMCol.TabIndex = 177;
            this.nuMCol.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // tpKitchenDetail
            // 
            this.tpKitchenDetail.Controls.Add(this.cbKitchenQty);
            this.tpKitchenDetail.Controls.Add(this.cbKitchenItemName);
            this.tpKitchenDetail.Controls.Add(this.cbKitchenSaleMan);
            this.tpKitchenDetail.Controls.Add(this.cbKitchenBranchName);
            this.tpKitchenDetail.Controls.Add(this.cbKitchenBranchNo);
            this.tpKitchenDetail.Controls.Add(this.cbKitchenTime);
            this.tpKitchenDetail.Controls.Add(this.cbKitchenMemo);
            this.tpKitchenDetail.Controls.Add(this.cbKitchenFlowNo);
            this.tpKitchenDetail.Controls.Add(this.label176);
            this.tpKitchenDetail.Location = new System.Drawing.Point(4, 26);
            this.tpKitchenDetail.Name = "tpKitchenDetail";
            this.tpKitchenDetail.Padding = new System.Windows.Forms.Padding(3);
            this.tpKitchenDetail.Size = new System.Drawing.Size(564, 472);
            this.tpKitchenDetail.TabIndex = 33;
            this.tpKitchenDetail.Text = "厨打明细设置  ";
            this.tpKitchenDetail.UseVisualStyleBackColor = true;
            // 
            // cbKitchenQty
            // 
            this.cbKitchenQty.AutoSize = true;
            this.cbKitchenQty.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbKitchenQty.Checked = true;
            this.cbKitchenQty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKitchenQty.Location = new System.Drawing.Point(325, 111);
            this.cbKitchenQty.Name = "cbKitchenQty";
            this.cbKitchenQty.Size = new System.Drawing.Size(72, 16);
            this.cbKitchenQty.TabIndex = 8;
            this.cbKitchenQty.Text = "数量    ";
            this.cbKitchenQty.UseVisualStyleBackColor = true;
            // 
            // cbKitchenItemName
            // 
            this.cbKitchenItemName.AutoSize = true;
            this.cbKitchenItemName.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbKitchenItemName.Checked = true;
            this.cbKitchenItemName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKitchenItemName.Location = new System.Drawing.Point(325, 73);
            this.cbKitchenItemName.Name = "cbKitchenItemName";
            this.cbKitchenItemName.Size = new System.Drawing.Size(72, 16);
            this.cbKitchenItemName.TabIndex = 7;
            this.cbKitchenItemName.Text = "品名    ";
            this.cbKitchenItemName.UseVisualStyleBackColor = true;
            // 
            // cbKitchenSaleMan
            // 
            this.cbKitchenSaleMan.AutoSize = true;
            this.cbKitchenSaleMan.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbKitchenSaleMan.Checked = true;
            this.cbKitchenSaleMan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKitchenSaleMan.Location = new System.Drawing.Point(137, 266);
            this.cbKitchenSaleMan.Name = "cbKitchenSaleMan";
            this.cbKitchenSaleMan.Size = new System.Drawing.Size(78, 16);
            this.cbKitchenSaleMan.TabIndex = 6;
            this.cbKitchenSaleMan.Text = "营业员   ";
            this.cbKitchenSaleMan.UseVisualStyleBackColor = true;
            // 
            // cbKitchenBranchName
            // 
            this.cbKitchenBranchName.AutoSize = true;
            this.cbKitchenBranchName.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbKitchenBranchName.Checked = true;
            this.cbKitchenBranchName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKitchenBranchName.Location = new System.Drawing.Point(137, 233);
            this.cbKitchenBranchName.Name = "cbKitchenBranchName";
            this.cbKitchenBranchName.Size = new System.Drawing.Size(78, 16);
            this.cbKitchenBranchName.TabIndex = 5;
            this.cbKitchenBranchName.Text = "门店名称 ";
            this.cbKitchenBranchName.UseVisualStyleBackColor = true;
            // 
            // cbKitchenBranchNo
            // 
            this.cbKitchenBranchNo.AutoSize = true;
            this.cbKitchenBranchNo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbKitchenBranchNo.Checked = true;
            this.cbKitchenBranchNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKitchenBranchNo.Location = new System.Drawing.Point(137, 188);
            this.cbKitchenBranchNo.Name = "cbKitchenBranchNo";
            this.cbKitchenBranchNo.Size = new System.Drawing.Size(78, 16);
            this.cbKitchenBranchNo.TabIndex = 4;
            this.cbKitchenBranchNo.Text = "门店号   ";
            this.cbKitchenBranchNo.UseVisualStyleBackColor = true;
            // 
            // cbKitchenTime
            // 
            this.cbKitchenTime.AutoSize = true;
            this.cbKitchenTime.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbKitchenTime.Checked = true;
            this.cbKitchenTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKitchenTime.Location = new System.Drawing.Point(137, 146);
            this.cbKitchenTime.Name = "cbKitchenTime";
            this.cbKitchenTime.Size = new System.Drawing.Size(78, 16);
            this.cbKitchenTime.TabIndex = 3;
            this.cbKitchenTime.Text = "日期时间 ";
            this.cbKitchenTime.UseVisualStyleBackColor = true;
            // 
            // cbKitchenMemo
            // 
            this.cbKitchenMemo.AutoSize = true;
            this.cbKitchenMemo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbKitchenMemo.Checked = true;
            this.cbKitchenMemo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKitchenMemo.Location = new System.Drawing.Point(137, 111);
            this.cbKitchenMemo.Name = "cbKitchenMemo";
            this.cbKitchenMemo.Size = new System.Drawing.Size(78, 16);
            this.cbKitchenMemo.TabIndex = 2;
            this.cbKitchenMemo.Text = "备注     ";
            this.cbKitchenMemo.UseVisualStyleBackColor = true;
            // 
            // cbKitchenFlowNo
            // 
            this.cbKitchenFlowNo.AutoSize = true;
            this.cbKitchenFlowNo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbKitchenFlowNo.Checked = true;
            this.cbKitchenFlowNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKitchenFlowNo.Location = new System.Drawing.Point(137, 73);
            this.cbKitchenFlowNo.Name = "cbKitchenFlowNo";
            this.cbKitchenFlowNo.Size = new System.Drawing.Size(78, 16);
            this.cbKitchenFlowNo.TabIndex = 1;
            this.cbKitchenFlowNo.Text = "单号     ";
            this.cbKitchenFlowNo.UseVisualStyleBackColor = true;
            // 
            // label176
            // 
            this.label176.AutoSize = true;
            this.label176.Location = new System.Drawing.Point(138, 51);
            this.label176.Name = "label176";
            this.label176.Size = new System.Drawing.Size(125, 12);
            this.label176.TabIndex = 0;
            this.label176.Text = "项目      打印      ";
            // 
            // tpJSF
            // 
            this.tpJSF.Controls.Add(this.btnJSFSetting);
            this.tpJSF.Controls.Add(this.ckbOpenJSF);
            this.tpJSF.Location = new System.Drawing.Point(4, 26);
            this.tpJSF.Name = "tpJSF";
            this.tpJSF.Size = new System.Drawing.Size(564, 472);
            this.tpJSF.TabIndex = 34;
            this.tpJSF.Text = "慧眼识人";
            this.tpJSF.UseVisualStyleBackColor = true;
            // 
            // btnJSFSetting
            // 
            this.btnJSFSetting.Enabled = false;
            this.btnJSFSetting.Location = new System.Drawing.Point(201, 229);
            this.btnJSFSetting.Name = "btnJSFSetting";
            this.btnJSFSetting.Size = new System.Drawing.Size(163, 51);
            this.btnJSFSetting.TabIndex = 46;
            this.btnJSFSetting.Text = "慧眼识人设置";
            this.btnJSFSetting.UseVisualStyleBackColor = true;
            this.btnJSFSetting.Click += new System.EventHandler(this.btnJSFSetting_Click);
            // 
            // ckbOpenJSF
            // 
            this.ckbOpenJSF.AutoSize = true;
            this.ckbOpenJSF.Location = new System.Drawing.Point(237, 192);
            this.ckbOpenJSF.Name = "ckbOpenJSF";
            this.ckbOpenJSF.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ckbOpenJSF.Size = new System.Drawing.Size(96, 16);
            this.ckbOpenJSF.TabIndex = 45;
            this.ckbOpenJSF.Text = "启用慧眼识人";
            this.ckbOpenJSF.UseVisualStyleBackColor = true;
            this.ckbOpenJSF.CheckedChanged += new System.EventHandler(this.ckbOpenJSF_CheckedChanged);
            // 
            // tpYBZDetail
            // 
            this.tpYBZDetail.Controls.Add(this.chkYItemName);
            this.tpYBZDetail.Controls.Add(this.chkPreDate);
            this.tpYBZDetail.Controls.Add(this.chkYAmount);
            this.tpYBZDetail.Controls.Add(this.chkYCardName);
            this.tpYBZDetail.Controls.Add(this.chkYCardNo);
            this.tpYBZDetail.Controls.Add(this.chkYQty);
            this.tpYBZDetail.Controls.Add(this.chkYPrice);
            this.tpYBZDetail.Controls.Add(this.chkYItemNo);
            this.tpYBZDetail.Controls.Add(this.label206);
            this.tpYBZDetail.Location = new System.Drawing.Point(4, 26);
            this.tpYBZDetail.Name = "tpYBZDetail";
            this.tpYBZDetail.Size = new System.Drawing.Size(564, 472);
            this.tpYBZDetail.TabIndex = 35;
            this.tpYBZDetail.Text = "预包装标签明细设置";
            this.tpYBZDetail.UseVisualStyleBackColor = true;
            // 
            // chkYItemName
            // 
            this.chkYItemName.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkYItemName.Location = new System.Drawing.Point(109, 88);
            this.chkYItemName.Name = "chkYItemName";
            this.chkYItemName.Size = new System.Drawing.Size(80, 16);
            this.chkYItemName.TabIndex = 84;
            this.chkYItemName.Text = "品名";
            this.chkYItemName.UseVisualStyleBackColor = true;
            // 
            // chkPreDate
            // 
            this.chkPreDate.AutoSize = true;
            this.chkPreDate.Location = new System.Drawing.Point(109, 286);
            this.chkPreDate.Name = "chkPreDate";
            this.chkPreDate.Size = new System.Drawing.Size(252, 16);
            this.chkPreDate.TabIndex = 83;
            this.chkPreDate.Text = "预包装打印生产日期、保质期天数和批次号";
            this.chkPreDate.UseVisualStyleBackColor = true;
            // 
            // chkYAmount
            // 
            this.chkYAmount.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkYAmount.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkYAmount.Location = new System.Drawing.Point(109, 253);
            this.chkYAmount.Name = "chkYAmount";
            this.chkYAmount.Size = new System.Drawing.Size(80, 16);
            this.chkYAmount.TabIndex = 81;
            this.chkYAmount.Text = "金额";
            this.chkYAmount.UseVisualStyleBackColor = true;
            // 
            // chkYCardName
            // 
            this.chkYCardName.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkYCardName.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkYCardName.Location = new System.Drawing.Point(109, 220);
            this.chkYCardName.Name = "chkYCardName";
            this.chkYCardName.Size = new System.Drawing.Size(80, 16);
            this.chkYCardName.TabIndex = 82;
            this.chkYCardName.Text = "会员名称";
            this.chkYCardName.UseVisualStyleBackColor = true;
            // 
            // chkYCardNo
            // 
            this.chkYCardNo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkYCardNo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkYCardNo.Location = new System.Drawing.Point(109, 187);
            this.chkYCardNo.Name = "chkYCardNo";
            this.chkYCardNo.Size = new System.Drawing.Size(80, 16);
            this.chkYCardNo.TabIndex = 80;
            this.chkYCardNo.Text = "会员卡号";
            this.chkYCardNo.UseVisualStyleBackColor = true;
            // 
            // chkYQty
            // 
            this.chkYQty.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkYQty.Location = new System.Drawing.Point(109, 154);
            this.chkYQty.Name = "chkYQty";
            this.chkYQty.Size = new System.Drawing.Size(80, 16);
            this.chkYQty.TabIndex = 79;
            this.chkYQty.Text = "数量/重量";
            this.chkYQty.UseVisualStyleBackColor = true;
            // 
            // chkYPrice
            // 
            this.chkYPrice.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkYPrice.Location = new System.Drawing.Point(109, 121);
            this.chkYPrice.Name = "chkYPrice";
            this.chkYPrice.Size = new System.Drawing.Size(80, 16);
            this.chkYPrice.TabIndex = 78;
            this.chkYPrice.Text = "价格";
            this.chkYPrice.UseVisualStyleBackColor = true;
            // 
            // chkYItemNo
            // 
            this.chkYItemNo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkYItemNo.Location = new System.Drawing.Point(109, 55);
            this.chkYItemNo.Name = "chkYItemNo";
            this.chkYItemNo.Size = new System.Drawing.Size(80, 16);
            this.chkYItemNo.TabIndex = 77;
            this.chkYItemNo.Text = "货号";
            this.chkYItemNo.UseVisualStyleBackColor = true;
            // 
            // label206
            // 
            this.label206.AutoSize = true;
            this.label206.Location = new System.Drawing.Point(109, 26);
            this.label206.Name = "label206";
            this.label206.Size = new System.Drawing.Size(89, 12);
            this.label206.TabIndex = 76;
            this.label206.Text = "项目      打印";
            // 
            // tpPOS
            // 
            this.tpPOS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpPOS.Controls.Add(this.label127);
            this.tpPOS.Controls.Add(this.panel3);
            this.tpPOS.Controls.Add(this.panel2);
            this.tpPOS.Controls.Add(this.panel1);
            this.tpPOS.Location = new System.Drawing.Point(4, 26);
            this.tpPOS.Name = "tpPOS";
            this.tpPOS.Padding = new System.Windows.Forms.Padding(3);
            this.tpPOS.Size = new System.Drawing.Size(564, 472);
            this.tpPOS.TabIndex = 18;
            this.tpPOS.Text = "POS配置复制";
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.ForeColor = System.Drawing.Color.Red;
            this.label127.Location = new System.Drawing.Point(9, 395);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(473, 12);
            this.label127.TabIndex = 54;
            this.label127.Text = "注：本功能主要用于将eShop4配置信息（前台设置、电子秤设置）快速复制至eShop5系统";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.txtCopyIni);
            this.panel3.Controls.Add(this.label125);
            this.panel3.Controls.Add(this.btnOpenCopyDic);
            this.panel3.Controls.Add(this.label126);
            this.panel3.Location = new System.Drawing.Point(47, 177);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(474, 80);
            this.panel3.TabIndex = 53;
            // 
            // txtCopyIni
            // 
            this.txtCopyIni.Enabled = false;
            this.txtCopyIni.Location = new System.Drawing.Point(103, 17);
            this.txtCopyIni.Name = "txtCopyIni";
            this.txtCopyIni.ReadOnly = true;
            this.txtCopyIni.Size = new System.Drawing.Size(272, 21);
            this.txtCopyIni.TabIndex = 49;
            // 
            // label125
            // 
            this.label125.AutoSize = true;
            this.label125.ForeColor = System.Drawing.Color.Red;
            this.label125.Location = new System.Drawing.Point(14, 47);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(437, 12);
            this.label125.TabIndex = 53;
            this.label125.Text = "【将原eShop4安装目录中的eShop4POS.ini与eShop4Balance.ini复制到拷贝目录】";
            // 
            // btnOpenCopyDic
            // 
            this.btnOpenCopyDic.Enabled = false;
            this.btnOpenCopyDic.Location = new System.Drawing.Point(377, 14);
            this.btnOpenCopyDic.Name = "btnOpenCopyDic";
            this.btnOpenCopyDic.Size = new System.Drawing.Size(83, 26);
            this.btnOpenCopyDic.TabIndex = 50;
            this.btnOpenCopyDic.Text = "打开此目录";
            this.btnOpenCopyDic.UseVisualStyleBackColor = true;
            this.btnOpenCopyDic.Click += new System.EventHandler(this.btnOpenCopyDic_Click);
            // 
            // label126
            // 
            this.label126.AutoSize = true;
            this.label126.Location = new System.Drawing.Point(45, 21);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(65, 12);
            this.label126.TabIndex = 51;
            this.label126.Text = "拷贝目录：";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.txtPOSini);
            this.panel2.Controls.Add(this.label124);
            this.panel2.Controls.Add(this.btnPOSini);
            this.panel2.Controls.Add(this.label123);
            this.panel2.Location = new System.Drawing.Point(47, 80);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(474, 80);
            this.panel2.TabIndex = 51;
            // 
            // txtPOSini
            // 
            this.txtPOSini.Location = new System.Drawing.Point(103, 16);
            this.txtPOSini.Name = "txtPOSini";
            this.txtPOSini.Size = new System.Drawing.Size(272, 21);
            this.txtPOSini.TabIndex = 49;
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.ForeColor = System.Drawing.Color.Red;
            this.label124.Location = new System.Drawing.Point(14, 47);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(401, 12);
            this.label124.TabIndex = 52;
            this.label124.Text = "【请选择原eShop4程序安装目录，例如：C:\\Program Files\\EVMETOR\\eShop4】";
            // 
            // btnPOSini
            // 
            this.btnPOSini.Location = new System.Drawing.Point(377, 13);
            this.btnPOSini.Name = "btnPOSini";
            this.btnPOSini.Size = new System.Drawing.Size(83, 26);
            this.btnPOSini.TabIndex = 50;
            this.btnPOSini.Text = "浏览";
            this.btnPOSini.UseVisualStyleBackColor = true;
            this.btnPOSini.Click += new System.EventHandler(this.btnPOSini_Click);
            // 
            // label123
            // 
            this.label123.AutoSize = true;
            this.label123.Location = new System.Drawing.Point(12, 20);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(101, 12);
            this.label123.TabIndex = 51;
            this.label123.Text = "eShop4安装目录：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdoLocal);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.btnChangeIni);
            this.panel1.Location = new System.Drawing.Point(47, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(474, 44);
            this.panel1.TabIndex = 2;
            // 
            // rdoLocal
            // 
            this.rdoLocal.AutoSize = true;
            this.rdoLocal.Checked = true;
            this.rdoLocal.Location = new System.Drawing.Point(29, 15);
            this.rdoLocal.Name = "rdoLocal";
            this.rdoLocal.Size = new System.Drawing.Size(47, 16);
            this.rdoLocal.TabIndex = 0;
            this.rdoLocal.TabStop = true;
            this.rdoLocal.Text = "本机";
            this.rdoLocal.UseVisualStyleBackColor = true;
            this.rdoLocal.CheckedChanged += new System.EventHandler(this.rdoLocal_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(117, 15);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(77, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "其他pos机";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // btnChangeIni
            // 
            this.btnChangeIni.ForeColor = System.Drawing.Color.Transparent;
            this.btnChangeIni.Location = new System.Drawing.Point(377, 10);
            this.btnChangeIni.Name = "btnChangeIni";
            this.btnChangeIni.Size = new System.Drawing.Size(83, 26);
            this.btnChangeIni.TabIndex = 52;
            this.btnChangeIni.Text = "复制";
            this.btnChangeIni.UseVisualStyleBackColor = true;
            this.btnChangeIni.Click += new System.EventHandler(this.btnChangeIni_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.ForeColor = System.Drawing.Color.Transparent;
            this.btnUpload.Location = new System.Drawing.Point(412, 560);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(71, 44);
            this.btnUpload.TabIndex = 141;
            this.btnUpload.Text = "上传设置";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.ForeColor = System.Drawing.Color.Transparent;
            this.btnDownload.Location = new System.Drawing.Point(489, 560);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(71, 44);
            this.btnDownload.TabIndex = 140;
            this.btnDownload.Text = "获取设置";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // buttonEx21
            // 
            this.buttonEx21.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx21.Location = new System.Drawing.Point(14, 560);
            this.buttonEx21.Name = "buttonEx21";
            this.buttonEx21.Size = new System.Drawing.Size(130, 44);
            this.buttonEx21.TabIndex = 142;
            this.buttonEx21.Text = "一键设置天宝参数";
            this.buttonEx21.UseVisualStyleBackColor = true;
            this.buttonEx21.Click += new System.EventHandler(this.btnTBOX_Click);
            // 
            // btnDownKey
            // 
            this.btnDownKey.ForeColor = System.Drawing.Color.Transparent;
            this.btnDownKey.Location = new System.Drawing.Point(305, 560);
            this.btnDownKey.Name = "btnDownKey";
            this.btnDownKey.Size = new System.Drawing.Size(100, 44);
            this.btnDownKey.TabIndex = 143;
            this.btnDownKey.Text = "获取快捷键设置";
            this.btnDownKey.UseVisualStyleBackColor = true;
            this.btnDownKey.Click += new System.EventHandler(this.btnDownKey_Click);
            // panel6
            // 
            this.panel6.Controls.Add(this.labelTitle1);
            this.panel6.Controls.Add(this.tvMain);
            this.panel6.Controls.Add(this.btnDownKey);
            this.panel6.Controls.Add(this.tcndiykey);
            this.panel6.Controls.Add(this.buttonEx21);
            this.panel6.Controls.Add(this.btnEsc);
            this.panel6.Controls.Add(this.btnUpload);
            this.panel6.Controls.Add(this.btnSave);
            this.panel6.Controls.Add(this.btnDownload);
            this.panel6.Controls.Add(this.btnGetDefault);
            this.panel6.Controls.Add(this.btnSetDefault);
            this.panel6.Location = new System.Drawing.Point(8, 8);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(734, 615);
            this.panel6.TabIndex = 144;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(734, 50);
            this.labelTitle1.TabIndex = 144;
            this.labelTitle1.Text = "前台营业设置";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmSetupEx_bak
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnEsc;
            this.ClientSize = new System.Drawing.Size(750, 630);
            this.Controls.Add(this.panel6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSetupEx_bak";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "前台营业设置";
            this.Load += new System.EventHandler(this.FrmSetupEx_Load);
            this.tpPlukeys.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVplukeys)).EndInit();
            this.tpSaleKey.ResumeLayout(false);
            this.tabControlNav1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.tpSBDetail.ResumeLayout(false);
            this.tpSBDetail.PerformLayout();
            this.tpSbPrinter.ResumeLayout(false);
            this.tpSbPrinter.PerformLayout();
            this.tpPageKitchen.ResumeLayout(false);
            this.tpPageKitchen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numKichenFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfoodprintlastnum)).EndInit();
            this.tpDouble.ResumeLayout(false);
            this.tpDouble.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvG)).EndInit();
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvB)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tpWeight.ResumeLayout(false);
            this.tpWeight.PerformLayout();
            this.gbDigit.ResumeLayout(false);
            this.gbDigit.PerformLayout();
            this.tpIcCard.ResumeLayout(false);
            this.tpBalance.ResumeLayout(false);
            this.tcnBalance.ResumeLayout(false);
            this.tpBalanceSet.ResumeLayout(false);
            this.tpBalanceSet.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUDDegLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDFreshamt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDWgtLen)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tpBalanceItem.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVSpitem)).EndInit();
            this.tpDisplayer.ResumeLayout(false);
            this.tpDisplayer.PerformLayout();
            this.tpCashBox.ResumeLayout(false);
            this.tpCashBox.PerformLayout();
            this.tpPrinter.ResumeLayout(false);
            this.tpPrinter.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPrintPageCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            this.tpPrtFormat.ResumeLayout(false);
            this.tpPrtFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPrintFJYSR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSumAmt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrintSISSPAY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JCPrintNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBillPrtNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrintBuffer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrintWXFZFB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SavePayPrintNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAmt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDropDown)).EndInit();
            this.tpPrtFooter.ResumeLayout(false);
            this.tpPrtFooter.PerformLayout();
            this.gbxEleTicket.ResumeLayout(false);
            this.gbxEleTicket.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.grCoupon.ResumeLayout(false);
            this.grCoupon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEmptyline)).EndInit();
            this.tpPrtDetail.ResumeLayout(false);
            this.tpPrtDetail.PerformLayout();
            this.tpPrtHead.ResumeLayout(false);
            this.tpPrtHead.PerformLayout();
            this.gbFlowNoBarcode.ResumeLayout(false);
            this.gbFlowNoBarcode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHeaderline)).EndInit();
            this.tpSafe.ResumeLayout(false);
            this.tpSafe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delayedtime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudItemGetTime)).EndInit();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudClearPosPersisDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClearPosLogDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberTestConnectionTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudToTCloseTiem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCheckNetTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGetNoticeTiem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSystemRest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenSaveTime)).EndInit();
            this.tcndiykey.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxHungBills)).EndInit();
            this.tpPrtView.ResumeLayout(false);
            this.tpPrtView.PerformLayout();
            this.tpPcSet.ResumeLayout(false);
            this.tpPcSet.PerformLayout();
            this.gpPCSet.ResumeLayout(false);
            this.gpPCSet.PerformLayout();
            this.tpdiykey.ResumeLayout(false);
            this.tpdiykey.PerformLayout();
            this.gpHorhot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos2)).EndInit();
            this.gpVerhot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnVerHot10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVerHot9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVerHot1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVerHot3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVerHot5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVerHot8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVerHot4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVerHot6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVerHot7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVerHot2)).EndInit();
            this.tpdivPayKey.ResumeLayout(false);
            this.gpdivPayKey.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAutoPay1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAutoPay2)).EndInit();
            this.tpItemcx.ResumeLayout(false);
            this.tpItemcx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upTop)).EndInit();
            this.tpUnionPayCards.ResumeLayout(false);
            this.tpUnionPayCards.PerformLayout();
            this.tpTotKey.ResumeLayout(false);
            this.tpTotKey.PerformLayout();
            this.tpGeneralKey.ResumeLayout(false);
            this.tpGeneralKey.PerformLayout();
            this.tpPosOther.ResumeLayout(false);
            this.tpPosOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TTSSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBarcode)).EndInit();
            this.tpPageTax.ResumeLayout(false);
            this.tpPageTax.PerformLayout();
            this.gpbTax.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTax)).EndInit();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTaxNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTitleRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTotalRow)).EndInit();
            this.tpFace.ResumeLayout(false);
            this.tpFace.PerformLayout();
            this.tabOSD.ResumeLayout(false);
            this.tabOSD.PerformLayout();
            this.tpDispay.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbdiycolor)).EndInit();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.panelClsShow.ResumeLayout(false);
            this.panelClsShow.PerformLayout();
            this.panelItemOrderType.ResumeLayout(false);
            this.panelItemOrderType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmRIFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmRCFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmLSFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmURow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmUDFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuMCol)).EndInit();
            this.tpKitchenDetail.ResumeLayout(false);
            this.tpKitchenDetail.PerformLayout();
            this.tpJSF.ResumeLayout(false);
            this.tpJSF.PerformLayout();
            this.tpYBZDetail.ResumeLayout(false);
            this.tpYBZDetail.PerformLayout();
            this.tpPOS.ResumeLayout(false);
            this.tpPOS.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
