namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        private void InitializeComponentPart8()
        {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			// 
			// label139
			// 
			this.label139.Size = new System.Drawing.Size(41, 12);
			this.label139.TabIndex = 148;
			this.label139.Text = "挂账：";
			// 
			// buttonEx33
			// 
			this.buttonEx33.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonEx33.ForeColor = System.Drawing.Color.Transparent;
			this.buttonEx33.Location = new System.Drawing.Point(491, 16);
			this.buttonEx33.Name = "buttonEx33";
			this.buttonEx33.Size = new System.Drawing.Size(61, 26);
			this.buttonEx33.TabIndex = 147;
			this.buttonEx33.Tag = "gua|挂账";
			this.buttonEx33.Text = "未设置";
			this.buttonEx33.UseMnemonic = false;
			this.buttonEx33.UseVisualStyleBackColor = true;
			this.buttonEx33.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
			// 
			// buttonEx34
			// 
			this.buttonEx34.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonEx34.ForeColor = System.Drawing.Color.Transparent;
			this.buttonEx34.Location = new System.Drawing.Point(217, 16);
			this.buttonEx34.Name = "buttonEx34";
			this.buttonEx34.Size = new System.Drawing.Size(61, 26);
			this.buttonEx34.TabIndex = 134;
			this.buttonEx34.Tag = "sco|积分付款";
			this.buttonEx34.Text = "f";
			this.buttonEx34.UseMnemonic = false;
			this.buttonEx34.UseVisualStyleBackColor = true;
			this.buttonEx34.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
			// 
			// label140
			// 
			this.label140.AutoSize = true;
			this.label140.Location = new System.Drawing.Point(150, 23);
			this.label140.Name = "label140";
			this.label140.Size = new System.Drawing.Size(65, 12);
			this.label140.TabIndex = 146;
			this.label140.Text = "积分付款：";
			// 
			// buttonEx35
			// 
			this.buttonEx35.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonEx35.ForeColor = System.Drawing.Color.Transparent;
			this.buttonEx35.Location = new System.Drawing.Point(217, 43);
			this.buttonEx35.Name = "buttonEx35";
			this.buttonEx35.Size = new System.Drawing.Size(61, 26);
			this.buttonEx35.TabIndex = 137;
			this.buttonEx35.Tag = "gwq|购物券";
			this.buttonEx35.Text = "=";
			this.buttonEx35.UseMnemonic = false;
			this.buttonEx35.UseVisualStyleBackColor = true;
			this.buttonEx35.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
			// 
			// buttonEx36
			// 
			this.buttonEx36.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonEx36.ForeColor = System.Drawing.Color.Transparent;
			this.buttonEx36.Location = new System.Drawing.Point(77, 16);
			this.buttonEx36.Name = "buttonEx36";
			this.buttonEx36.Size = new System.Drawing.Size(61, 26);
			this.buttonEx36.TabIndex = 133;
			this.buttonEx36.Tag = "rmb|人民币";
			this.buttonEx36.Text = "-";
			this.buttonEx36.UseMnemonic = false;
			this.buttonEx36.UseVisualStyleBackColor = true;
			this.buttonEx36.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
			// 
			// buttonEx37
			// 
			this.buttonEx37.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonEx37.ForeColor = System.Drawing.Color.Transparent;
			this.buttonEx37.Location = new System.Drawing.Point(360, 16);
			this.buttonEx37.Name = "buttonEx37";
			this.buttonEx37.Size = new System.Drawing.Size(61, 26);
			this.buttonEx37.TabIndex = 135;
			this.buttonEx37.Tag = "csc|储值卡付款";
			this.buttonEx37.Text = "\\";
			this.buttonEx37.UseMnemonic = false;
			this.buttonEx37.UseVisualStyleBackColor = true;
			this.buttonEx37.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
			// 
			// buttonEx38
			// 
			this.buttonEx38.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonEx38.ForeColor = System.Drawing.Color.Transparent;
			this.buttonEx38.Location = new System.Drawing.Point(77, 43);
			this.buttonEx38.Name = "buttonEx38";
			this.buttonEx38.Size = new System.Drawing.Size(61, 26);
			this.buttonEx38.TabIndex = 136;
			this.buttonEx38.Tag = "cdt|银行卡";
			this.buttonEx38.Text = "e";
			this.buttonEx38.UseMnemonic = false;
			this.buttonEx38.UseVisualStyleBackColor = true;
			this.buttonEx38.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
			// 
			// label141
			// 
			this.label141.AutoSize = true;
			this.label141.Location = new System.Drawing.Point(283, 23);
			this.label141.Name = "label141";
			this.label141.Size = new System.Drawing.Size(77, 12);
			this.label141.TabIndex = 145;
			this.label141.Text = "储值卡付款：";
			// 
			// label142
			// 
			this.label142.AutoSize = true;
			this.label142.Location = new System.Drawing.Point(22, 23);
			this.label142.Name = "label142";
			this.label142.Size = new System.Drawing.Size(53, 12);
			this.label142.TabIndex = 144;
			this.label142.Text = "人民币：";
			// 
			// label143
			// 
			this.label143.AutoSize = true;
			this.label143.Location = new System.Drawing.Point(163, 50);
			this.label143.Name = "label143";
			this.label143.Size = new System.Drawing.Size(53, 12);
			this.label143.TabIndex = 143;
			this.label143.Text = "购物券：";
			// 
			// label144
			// 
			this.label144.AutoSize = true;
			this.label144.Location = new System.Drawing.Point(22, 50);
			this.label144.Name = "label144";
			this.label144.Size = new System.Drawing.Size(53, 12);
			this.label144.TabIndex = 142;
			this.label144.Text = "银行卡：";
			// 
			// buttonEx39
			// 
			this.buttonEx39.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonEx39.ForeColor = System.Drawing.Color.Transparent;
			this.buttonEx39.Location = new System.Drawing.Point(77, 70);
			this.buttonEx39.Name = "buttonEx39";
			this.buttonEx39.Size = new System.Drawing.Size(61, 26);
			this.buttonEx39.TabIndex = 139;
			this.buttonEx39.Tag = "vel|屏蔽打印";
			this.buttonEx39.Text = "未设置";
			this.buttonEx39.UseMnemonic = false;
			this.buttonEx39.UseVisualStyleBackColor = true;
			this.buttonEx39.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
			// 
			// buttonEx40
			// 
			this.buttonEx40.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonEx40.ForeColor = System.Drawing.Color.Transparent;
			this.buttonEx40.Location = new System.Drawing.Point(360, 43);
			this.buttonEx40.Name = "buttonEx40";
			this.buttonEx40.Size = new System.Drawing.Size(61, 26);
			this.buttonEx40.TabIndex = 138;
			this.buttonEx40.Tag = "fkf|其它付款";
			this.buttonEx40.Text = ",";
			this.buttonEx40.UseMnemonic = false;
			this.buttonEx40.UseVisualStyleBackColor = true;
			this.buttonEx40.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2Tot);
			// 
			// label145
			// 
			this.label145.AutoSize = true;
			this.label145.Location = new System.Drawing.Point(295, 50);
			this.label145.Name = "label145";
			this.label145.Size = new System.Drawing.Size(65, 12);
			this.label145.TabIndex = 140;
			this.label145.Text = "其它付款：";
			// 
			// label146
			// 
			this.label146.AutoSize = true;
			this.label146.Location = new System.Drawing.Point(10, 77);
			this.label146.Name = "label146";
			this.label146.Size = new System.Drawing.Size(65, 12);
			this.label146.TabIndex = 141;
			this.label146.Text = "屏蔽打印：";
			// 
			// tpGeneralKey
			// 
			this.tpGeneralKey.Controls.Add(this.lblGeneralTips);
			this.tpGeneralKey.Controls.Add(this.btnKzMember);
			this.tpGeneralKey.Controls.Add(this.buttonEx74);
			this.tpGeneralKey.Controls.Add(this.label179);
			this.tpGeneralKey.Controls.Add(this.labFunction);
			this.tpGeneralKey.Controls.Add(this.btnFunction);
			this.tpGeneralKey.Controls.Add(this.labKzMember);
			this.tpGeneralKey.Controls.Add(this.buttonEx76);
			this.tpGeneralKey.Controls.Add(this.label182);
			this.tpGeneralKey.Location = new System.Drawing.Point(4, 26);
			this.tpGeneralKey.Name = "tpGeneralKey";
			this.tpGeneralKey.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneralKey.Size = new System.Drawing.Size(564, 472);
			this.tpGeneralKey.TabIndex = 25;
			this.tpGeneralKey.Text = "通用快捷键";
			this.tpGeneralKey.UseVisualStyleBackColor = true;
			this.tpGeneralKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2General);
			// 
			// lblGeneralTips
			// 
			this.lblGeneralTips.Location = new System.Drawing.Point(15, 401);
			this.lblGeneralTips.Name = "lblGeneralTips";
			this.lblGeneralTips.Size = new System.Drawing.Size(509, 14);
			this.lblGeneralTips.TabIndex = 285;
			this.lblGeneralTips.Text = "提示信息：";
			this.lblGeneralTips.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnKzMember
			// 
			this.btnKzMember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnKzMember.ForeColor = System.Drawing.Color.Transparent;
			this.btnKzMember.Location = new System.Drawing.Point(352, 16);
			this.btnKzMember.Name = "btnKzMember";
			this.btnKzMember.Size = new System.Drawing.Size(61, 26);
			this.btnKzMember.TabIndex = 279;
			this.btnKzMember.Tag = "kzv|客至会员";
			this.btnKzMember.Text = "未设置";
			this.btnKzMember.UseMnemonic = false;
			this.btnKzMember.UseVisualStyleBackColor = true;
			this.btnKzMember.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2General);
			// 
			// buttonEx74
			// 
			this.buttonEx74.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonEx74.ForeColor = System.Drawing.Color.Transparent;
			this.buttonEx74.Location = new System.Drawing.Point(209, 16);
			this.buttonEx74.Name = "buttonEx74";
			this.buttonEx74.Size = new System.Drawing.Size(61, 26);
			this.buttonEx74.TabIndex = 282;
			this.buttonEx74.Tag = "hfspsj|恢复商品售价";
			this.buttonEx74.UseMnemonic = false;
			this.buttonEx74.UseVisualStyleBackColor = true;
			this.buttonEx74.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2General);
			// 
			// label179
			// 
			this.label179.AutoSize = true;
			this.label179.Location = new System.Drawing.Point(131, 23);
			this.label179.Name = "label179";
			this.label179.Size = new System.Drawing.Size(89, 12);
			this.label179.TabIndex = 281;
			this.label179.Text = "恢复商品售价：";
			// 
			// labFunction
			// 
			this.labFunction.AutoSize = true;
			this.labFunction.Location = new System.Drawing.Point(417, 23);
			this.labFunction.Name = "labFunction";
			this.labFunction.Size = new System.Drawing.Size(65, 12);
			this.labFunction.TabIndex = 284;
			this.labFunction.Text = "客至功能：";
			// 
			// btnFunction
			// 
			this.btnFunction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFunction.ForeColor = System.Drawing.Color.Transparent;
			this.btnFunction.Location = new System.Drawing.Point(484, 16);
			this.btnFunction.Name = "btnFunction";
			this.btnFunction.Size = new System.Drawing.Size(61, 26);
			this.btnFunction.TabIndex = 283;
			this.btnFunction.Tag = "kzs|客至功能";
			this.btnFunction.Text = "未设置";
			this.btnFunction.UseMnemonic = false;
			this.btnFunction.UseVisualStyleBackColor = true;
			this.btnFunction.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2General);
			// 
			// labKzMember
			// 
			this.labKzMember.AutoSize = true;
			this.labKzMember.Location = new System.Drawing.Point(287, 23);
			this.labKzMember.Name = "labKzMember";
			this.labKzMember.Size = new System.Drawing.Size(65, 12);
			this.labKzMember.TabIndex = 280;
			this.labKzMember.Text = "客至会员：";
			// 
			// buttonEx76
			// 
			this.buttonEx76.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonEx76.ForeColor = System.Drawing.Color.Transparent;
			this.buttonEx76.Location = new System.Drawing.Point(70, 16);
			this.buttonEx76.Name = "buttonEx76";
			this.buttonEx76.Size = new System.Drawing.Size(61, 26);
			this.buttonEx76.TabIndex = 277;
			this.buttonEx76.Tag = "opd|开钱箱";
			this.buttonEx76.Text = "x";
			this.buttonEx76.UseMnemonic = false;
			this.buttonEx76.UseVisualStyleBackColor = true;
			this.buttonEx76.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown2General);
			// 
			// label182
			// 
			this.label182.AutoSize = true;
			this.label182.Location = new System.Drawing.Point(15, 23);
			this.label182.Name = "label182";
			this.label182.Size = new System.Drawing.Size(53, 12);
			this.label182.TabIndex = 278;
			this.label182.Text = "开钱箱：";
			// 
			// tpPosOther
			// 
			this.tpPosOther.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
			this.tpPosOther.Controls.Add(this.chkAutoSoundMsg);
			this.tpPosOther.Controls.Add(this.cbNoItemtoOK);
			this.tpPosOther.Controls.Add(this.cbAccount7);
			this.tpPosOther.Controls.Add(this.cbAccount6);
			this.tpPosOther.Controls.Add(this.cbAccount5);
			this.tpPosOther.Controls.Add(this.cbAccount4);
			this.tpPosOther.Controls.Add(this.cbAccount3);
			this.tpPosOther.Controls.Add(this.cbAccount2);
			this.tpPosOther.Controls.Add(this.cbAccount1);
			this.tpPosOther.Controls.Add(this.label178);
			this.tpPosOther.Controls.Add(this.ckboxIsKezhi);
			this.tpPosOther.Controls.Add(this.label161);
			this.tpPosOther.Controls.Add(this.isJalviNoPaySuccessTip);
			this.tpPosOther.Controls.Add(this.txtJalviNoPayVoiceFile);
			this.tpPosOther.Controls.Add(this.btnJalviNoPayVoiceFile);
			this.tpPosOther.Controls.Add(this.label152);
			this.tpPosOther.Controls.Add(this.radioSaleOrderby);
			this.tpPosOther.Controls.Add(this.radioClsOrderby);
			this.tpPosOther.Controls.Add(this.lblTTSmemo);
			this.tpPosOther.Controls.Add(this.TTSSpeed);
			this.tpPosOther.Controls.Add(this.lblTTSSpeedTitle);
			this.tpPosOther.Controls.Add(this.IsTTS);
			this.tpPosOther.Controls.Add(this.chkItemBarCode);
			this.tpPosOther.Controls.Add(this.label150);
			this.tpPosOther.Controls.Add(this.numBarcode);
			this.tpPosOther.Controls.Add(this.cbBarcodePrice);
			this.tpPosOther.Controls.Add(this.ISrdmno);
			this.tpPosOther.Controls.Add(this.AllPayWAY);
			this.tpPosOther.Controls.Add(this.txtTipVoiceFile);
			this.tpPosOther.Controls.Add(this.label135);
			this.tpPosOther.Controls.Add(this.label133);
			this.tpPosOther.Controls.Add(this.btnTipVoiceFile);
			this.tpPosOther.Controls.Add(this.RetMsg_NoRMB);
			this.tpPosOther.Location = new System.Drawing.Point(4, 26);
			this.tpPosOther.Name = "tpPosOther";
			this.tpPosOther.Padding = new System.Windows.Forms.Padding(3);
			this.tpPosOther.Size = new System.Drawing.Size(564, 472);
			this.tpPosOther.TabIndex = 26;
			this.tpPosOther.Text = "其他";
			// 
			// chkAutoSoundMsg
			// 
			this.chkAutoSoundMsg.AutoSize = true;
			this.chkAutoSoundMsg.Location = new System.Drawing.Point(41, 147);
			this.chkAutoSoundMsg.Name = "chkAutoSoundMsg";
			this.chkAutoSoundMsg.Size = new System.Drawing.Size(324, 16);
			this.chkAutoSoundMsg.TabIndex = 179;
			this.chkAutoSoundMsg.Text = "检测到存在未处理订单时持续音频提醒(每次获取后提醒)";
			this.chkAutoSoundMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkAutoSoundMsg.UseVisualStyleBackColor = true;
			// 
			// cbNoItemtoOK
			// 
			this.cbNoItemtoOK.AutoSize = true;
			this.cbNoItemtoOK.Location = new System.Drawing.Point(185, 25);
			this.cbNoItemtoOK.Name = "cbNoItemtoOK";
			this.cbNoItemtoOK.Size = new System.Drawing.Size(204, 16);
			this.cbNoItemtoOK.TabIndex = 177;
			this.cbNoItemtoOK.Text = "商品不存在时焦点定位到【确定】";
			this.cbNoItemtoOK.UseVisualStyleBackColor = true;
			// 
			// cbAccount7
			// 
			this.cbAccount7.AutoSize = true;
			this.cbAccount7.Checked = true;
			this.cbAccount7.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAccount7.Location = new System.Drawing.Point(245, 441);
			this.cbAccount7.Name = "cbAccount7";
			this.cbAccount7.Size = new System.Drawing.Size(48, 16);
			this.cbAccount7.TabIndex = 176;
			this.cbAccount7.Text = "抹零";
			this.cbAccount7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbAccount7.UseVisualStyleBackColor = true;
			// 
			// cbAccount6
			// 
			this.cbAccount6.AutoSize = true;
			this.cbAccount6.Checked = true;
			this.cbAccount6.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAccount6.Location = new System.Drawing.Point(143, 441);
			this.cbAccount6.Name = "cbAccount6";
			this.cbAccount6.Size = new System.Drawing.Size(84, 16);
			this.cbAccount6.TabIndex = 175;
			this.cbAccount6.Text = "购物券付款";
			this.cbAccount6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbAccount6.UseVisualStyleBackColor = true;
			// 
			// cbAccount5
			// 
			this.cbAccount5.AutoSize = true;
			this.cbAccount5.Checked = true;
			this.cbAccount5.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAccount5.Location = new System.Drawing.Point(41, 441);
			this.cbAccount5.Name = "cbAccount5";
			this.cbAccount5.Size = new System.Drawing.Size(84, 16);
			this.cbAccount5.TabIndex = 174;
			this.cbAccount5.Text = "零钱包消费";
			this.cbAccount5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbAccount5.UseVisualStyleBackColor = true;
			// 
			// cbAccount4
			// 
			this.cbAccount4.AutoSize = true;
			this.cbAccount4.Checked = true;
			this.cbAccount4.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAccount4.Location = new System.Drawing.Point(335, 419);
			this.cbAccount4.Name = "cbAccount4";
			this.cbAccount4.Size = new System.Drawing.Size(84, 16);
			this.cbAccount4.TabIndex = 173;
			this.cbAccount4.Text = "储值卡退费";
			this.cbAccount4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbAccount4.UseVisualStyleBackColor = true;
			// 
			// cbAccount3
			// 
			this.cbAccount3.AutoSize = true;
			this.cbAccount3.Checked = true;
			this.cbAccount3.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAccount3.Location = new System.Drawing.Point(245, 419);
			this.cbAccount3.Name = "cbAccount3";
			this.cbAccount3.Size = new System.Drawing.Size(84, 16);
			this.cbAccount3.TabIndex = 172;
			this.cbAccount3.Text = "储值卡消费";
			this.cbAccount3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbAccount3.UseVisualStyleBackColor = true;
			// 
			// cbAccount2
			// 
			this.cbAccount2.AutoSize = true;
			this.cbAccount2.Checked = true;
			this.cbAccount2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAccount2.Location = new System.Drawing.Point(143, 419);
			this.cbAccount2.Name = "cbAccount2";
			this.cbAccount2.Size = new System.Drawing.Size(96, 16);
			this.cbAccount2.TabIndex = 171;
			this.cbAccount2.Text = "项目储值退货";
			this.cbAccount2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbAccount2.UseVisualStyleBackColor = true;
			// 
			// cbAccount1
			// 
			this.cbAccount1.AutoSize = true;
			this.cbAccount1.Checked = true;
			this.cbAccount1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAccount1.Location = new System.Drawing.Point(41, 419);
			this.cbAccount1.Name = "cbAccount1";
			this.cbAccount1.Size = new System.Drawing.Size(96, 16);
			this.cbAccount1.TabIndex = 170;
			this.cbAccount1.Text = "项目储值消费";
			this.cbAccount1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbAccount1.UseVisualStyleBackColor = true;
			// 
			// label178
			// 
			this.label178.AutoSize = true;
			this.label178.Location = new System.Drawing.Point(39, 394);
			this.label178.Name = "label178";
			this.label178.Size = new System.Drawing.Size(245, 12);
			this.label178.TabIndex = 169;
			this.label178.Text = "收银对账默认不包含在收支合计的付款方式：";
			// 
			// ckboxIsKezhi
			// 
			this.ckboxIsKezhi.AutoSize = true;
			this.ckboxIsKezhi.Location = new System.Drawing.Point(41, 364);
			this.ckboxIsKezhi.Name = "ckboxIsKezhi";
			this.ckboxIsKezhi.Size = new System.Drawing.Size(120, 16);
			this.ckboxIsKezhi.TabIndex = 168;
			this.ckboxIsKezhi.Text = "前台开启客至功能";
			this.ckboxIsKezhi.UseVisualStyleBackColor = true;
			// 
			// label161
			// 
			this.label161.AutoSize = true;
			this.label161.BackColor = System.Drawing.SystemColors.Control;
			this.label161.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label161.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label161.Location = new System.Drawing.Point(39, 342);
			this.label161.Name = "label161";
			this.label161.Size = new System.Drawing.Size(215, 12);
			this.label161.TabIndex = 167;
			this.label161.Text = "扫码付支付提示音路径地址(.wav文件):";
			this.label161.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// isJalviNoPaySuccessTip
			// 
			this.isJalviNoPaySuccessTip.AutoSize = true;
			this.isJalviNoPaySuccessTip.Location = new System.Drawing.Point(41, 317);
			this.isJalviNoPaySuccessTip.Name = "isJalviNoPaySuccessTip";
			this.isJalviNoPaySuccessTip.Size = new System.Drawing.Size(192, 16);
			this.isJalviNoPaySuccessTip.TabIndex = 166;
			this.isJalviNoPaySuccessTip.Text = "启用扫码付支付成功播放提示音";
			this.isJalviNoPaySuccessTip.UseVisualStyleBackColor = true;
			// 
			// txtJalviNoPayVoiceFile
			// 
			this.txtJalviNoPayVoiceFile.Location = new System.Drawing.Point(255, 339);
			this.txtJalviNoPayVoiceFile.Name = "txtJalviNoPayVoiceFile";
			this.txtJalviNoPayVoiceFile.Size = new System.Drawing.Size(235, 21);
			this.txtJalviNoPayVoiceFile.TabIndex = 163;
			// 
			// btnJalviNoPayVoiceFile
			// 
			this.btnJalviNoPayVoiceFile.Location = new System.Drawing.Point(496, 337);
			this.btnJalviNoPayVoiceFile.Name = "btnJalviNoPayVoiceFile";
			this.btnJalviNoPayVoiceFile.Size = new System.Drawing.Size(48, 23);
			this.btnJalviNoPayVoiceFile.TabIndex = 164;
			this.btnJalviNoPayVoiceFile.Text = "浏览";
			this.btnJalviNoPayVoiceFile.UseVisualStyleBackColor = true;
			this.btnJalviNoPayVoiceFile.Click += new System.EventHandler(this.btnJalviNoPayVoiceFile_Click);
			// 
			// label152
			// 
			this.label152.AutoSize = true;
			this.label152.Location = new System.Drawing.Point(39, 297);
			this.label152.Name = "label152";
			this.label152.Size = new System.Drawing.Size(65, 12);
			this.label152.TabIndex = 162;
			this.label152.Text = "商品对账：";
			// 
			// radioSaleOrderby
			// 
			this.radioSaleOrderby.AutoSize = true;
			this.radioSaleOrderby.Location = new System.Drawing.Point(227, 295);
			this.radioSaleOrderby.Name = "radioSaleOrderby";
			this.radioSaleOrderby.Size = new System.Drawing.Size(83, 16);
			this.radioSaleOrderby.TabIndex = 161;
			this.radioSaleOrderby.Text = "按销量排序";
			this.radioSaleOrderby.UseVisualStyleBackColor = true;
			// 
			// radioClsOrderby
			// 
			this.radioClsOrderby.AutoSize = true;
			this.radioClsOrderby.Checked = true;
			this.radioClsOrderby.Location = new System.Drawing.Point(112, 295);
			this.radioClsOrderby.Name = "radioClsOrderby";
			this.radioClsOrderby.Size = new System.Drawing.Size(107, 16);
			this.radioClsOrderby.TabIndex = 160;
			this.radioClsOrderby.TabStop = true;
			this.radioClsOrderby.Text = "按商品货号排序";
			this.radioClsOrderby.UseVisualStyleBackColor = true;
			// 
			// lblTTSmemo
			// 
			this.lblTTSmemo.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblTTSmemo.Location = new System.Drawing.Point(29, 250);
			this.lblTTSmemo.Name = "lblTTSmemo";
			this.lblTTSmemo.Size = new System.Drawing.Size(521, 28);
			this.lblTTSmemo.TabIndex = 159;
			this.lblTTSmemo.Text = "(支持如下促销：件数折、件数特价、买满N元减M元、买满金额折扣、买满N元加M元送商品、买满N个赠送商品；如开启无语音发出，请安装微软TTS语音引擎。)";
			// 
			// TTSSpeed
			// 
			this.TTSSpeed.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.TTSSpeed.Location = new System.Drawing.Point(245, 220);
			this.TTSSpeed.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.TTSSpeed.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
			this.TTSSpeed.Name = "TTSSpeed";
			this.TTSSpeed.Size = new System.Drawing.Size(47, 26);
			this.TTSSpeed.TabIndex = 158;
			// 
			// lblTTSSpeedTitle
			// 
			this.lblTTSSpeedTitle.AutoSize = true;
			this.lblTTSSpeedTitle.Location = new System.Drawing.Point(191, 227);
			this.lblTTSSpeedTitle.Name = "lblTTSSpeedTitle";
			this.lblTTSSpeedTitle.Size = new System.Drawing.Size(59, 12);
			this.lblTTSSpeedTitle.TabIndex = 157;
			this.lblTTSSpeedTitle.Text = "播报语速:";
			// 
			// IsTTS
			// 
			this.IsTTS.AutoSize = true;
			this.IsTTS.Location = new System.Drawing.Point(41, 226);
			this.IsTTS.Name = "IsTTS";
			this.IsTTS.Size = new System.Drawing.Size(144, 16);
			this.IsTTS.TabIndex = 156;
			this.IsTTS.Text = "启用语音播报促销信息";
			this.IsTTS.UseVisualStyleBackColor = true;
			this.IsTTS.CheckedChanged += new System.EventHandler(this.IsTTS_CheckedChanged);
			// 
			// chkItemBarCode
			// 
			this.chkItemBarCode.AutoSize = true;
			this.chkItemBarCode.Location = new System.Drawing.Point(41, 203);
			this.chkItemBarCode.Name = "chkItemBarCode";
			this.chkItemBarCode.Size = new System.Drawing.Size(396, 16);
			this.chkItemBarCode.TabIndex = 155;
			this.chkItemBarCode.Text = "批次商品不弹出批次选择窗体，默认选中有效期最接近当前日期的一条";
			this.chkItemBarCode.UseVisualStyleBackColor = true;
			// 
			// label150
			// 
			this.label150.AutoSize = true;
			this.label150.Location = new System.Drawing.Point(300, 181);
			this.label150.Name = "label150";
			this.label150.Size = new System.Drawing.Size(89, 12);
			this.label150.TabIndex = 57;
			this.label150.Text = "倍时，给出提示";
			// 
			// numBarcode
			// 
			this.numBarcode.Location = new System.Drawing.Point(245, 176);
			this.numBarcode.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numBarcode.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.numBarcode.Name = "numBarcode";
			this.numBarcode.Size = new System.Drawing.Size(49, 21);
			this.numBarcode.TabIndex = 56;
			this.numBarcode.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// cbBarcodePrice
			// 
			this.cbBarcodePrice.AutoSize = true;
			this.cbBarcodePrice.Location = new System.Drawing.Point(41, 181);
			this.cbBarcodePrice.Name = "cbBarcodePrice";
			this.cbBarcodePrice.Size = new System.Drawing.Size(204, 16);
			this.cbBarcodePrice.TabIndex = 55;
			this.cbBarcodePrice.Text = "18位条码解析单价与档案单价相差";
			this.cbBarcodePrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbBarcodePrice.UseVisualStyleBackColor = true;
			// 
			// ISrdmno
			// 
			this.ISrdmno.AutoSize = true;
			this.ISrdmno.Location = new System.Drawing.Point(41, 25);
			this.ISrdmno.Name = "ISrdmno";
			this.ISrdmno.Size = new System.Drawing.Size(108, 16);
			this.ISrdmno.TabIndex = 1;
			this.ISrdmno.Text = "启用随机小票号";
			this.ISrdmno.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ISrdmno.UseVisualStyleBackColor = true;
			// 
			// AllPayWAY
			// 
			this.AllPayWAY.AutoSize = true;
			this.AllPayWAY.Location = new System.Drawing.Point(41, 76);
			this.AllPayWAY.Name = "AllPayWAY";
			this.AllPayWAY.Size = new System.Drawing.Size(456, 16);
			this.AllPayWAY.TabIndex = 54;
			this.AllPayWAY.Text = "前台结算以下付款方式付款时实款实收：微信、支付宝、储值卡、银行卡、扫码付";
			this.AllPayWAY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.AllPayWAY.UseVisualStyleBackColor = true;
			// 
			// txtTipVoiceFile
			// 
			this.txtTipVoiceFile.Location = new System.Drawing.Point(245, 99);
			this.txtTipVoiceFile.Name = "txtTipVoiceFile";
			this.txtTipVoiceFile.Size = new System.Drawing.Size(247, 21);
			this.txtTipVoiceFile.TabIndex = 50;
			// 
			// label135
			// 
			this.label135.AutoSize = true;
			this.label135.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label135.Location = new System.Drawing.Point(29, 126);
			this.label135.Name = "label135";
			this.label135.Size = new System.Drawing.Size(521, 12);
			this.label135.TabIndex = 53;
			this.label135.Text = "(结合安全设置\"促销、调价、微订单、外卖单和公告获取间隔时间,0则不获取（单位：分）\"使用)";
			// 
			// label133
			// 
			this.label133.AutoSize = true;
			this.label133.Location = new System.Drawing.Point(43, 103);
			this.label133.Name = "label133";
			this.label133.Size = new System.Drawing.Size(203, 12);
			this.label133.TabIndex = 52;
			this.label133.Text = "线上订单提示音路径地址(.wav文件):";
			// 
			// btnTipVoiceFile
			// 
			this.btnTipVoiceFile.Location = new System.Drawing.Point(496, 98);
			this.btnTipVoiceFile.Name = "btnTipVoiceFile";
			this.btnTipVoiceFile.Size = new System.Drawing.Size(48, 23);
			this.btnTipVoiceFile.TabIndex = 51;
			this.btnTipVoiceFile.Text = "浏览";
			this.btnTipVoiceFile.UseVisualStyleBackColor = true;
			this.btnTipVoiceFile.Click += new System.EventHandler(this.btnTipVoiceFile_Click);
			// 
			// RetMsg_NoRMB
			// 
			this.RetMsg_NoRMB.AutoSize = true;
			this.RetMsg_NoRMB.Location = new System.Drawing.Point(41, 51);
			this.RetMsg_NoRMB.Name = "RetMsg_NoRMB";
			this.RetMsg_NoRMB.Size = new System.Drawing.Size(258, 16);
			this.RetMsg_NoRMB.TabIndex = 2;
			this.RetMsg_NoRMB.Text = "按单退货:原单存在非人民币付款时弹窗提醒";
			this.RetMsg_NoRMB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.RetMsg_NoRMB.UseVisualStyleBackColor = true;
			// 
			// tpPageTax
			// 
			this.tpPageTax.Controls.Add(this.label155);
			this.tpPageTax.Controls.Add(this.label91);
			this.tpPageTax.Controls.Add(this.label92);
			this.tpPageTax.Controls.Add(this.label93);
			this.tpPageTax.Controls.Add(this.gpbTax);
			this.tpPageTax.Controls.Add(this.groupBox12);
			this.tpPageTax.Location = new System.Drawing.Point(4, 26);
			this.tpPageTax.Name = "tpPageTax";
			this.tpPageTax.Size = new System.Drawing.Size(564, 472);
			this.tpPageTax.TabIndex = 27;
			this.tpPageTax.Text = "税控发票打印设置  ";
			this.tpPageTax.UseVisualStyleBackColor = true;
			// 
			// label155
			// 
			this.label155.AutoSize = true;
			this.label155.ForeColor = System.Drawing.Color.Red;
			this.label155.Location = new System.Drawing.Point(54, 434);
			this.label155.Name = "label155";
			this.label155.Size = new System.Drawing.Size(233, 12);
			this.label155.TabIndex = 17;
			this.label155.Text = "税控发票打印设置使用上方的保存按钮生效";
			// 
			// label91
			// 
			this.label91.AutoSize = true;
			this.label91.Location = new System.Drawing.Point(17, 360);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(35, 12);
			this.label91.TabIndex = 16;
			this.label91.Text = "注意:";
			// 
			// label92
			// 
			this.label92.AutoSize = true;
			this.label92.Location = new System.Drawing.Point(54, 375);
			this.label92.Name = "label92";
			this.label92.Size = new System.Drawing.Size(395, 12);
			this.label92.TabIndex = 15;
			this.label92.Text = "2、一行可由多项组成，项数可以增减，增减时注意光标要放在‘文本’中";
			// 
			// label93
			// 
			this.label93.AutoSize = true;
			this.label93.Location = new System.Drawing.Point(54, 361);
			this.label93.Name = "label93";
			this.label93.Size = new System.Drawing.Size(203, 12);
			this.label93.TabIndex = 14;
			this.label93.Text = "1、打印在每笔交易付款结束后才开始";
			// 
			// gpbTax
			// 
			this.gpbTax.Controls.Add(this.btnTaxPreview);
			this.gpbTax.Controls.Add(this.btnTaxSave);
			this.gpbTax.Controls.Add(this.btnTaxDelete);
			this.gpbTax.Controls.Add(this.btnTaxAdd);
			this.gpbTax.Controls.Add(this.btnTaxReset);
			this.gpbTax.Controls.Add(this.dgvTax);
			this.gpbTax.Location = new System.Drawing.Point(13, 86);
			this.gpbTax.Name = "gpbTax";
			this.gpbTax.Size = new System.Drawing.Size(531, 265);
			this.gpbTax.TabIndex = 13;
			this.gpbTax.TabStop = false;
			this.gpbTax.Text = "打印内容设置";
			// 
			// btnTaxPreview
			// 
			this.btnTaxPreview.Location = new System.Drawing.Point(136, 232);
			this.btnTaxPreview.Name = "btnTaxPreview";
			this.btnTaxPreview.Size = new System.Drawing.Size(61, 26);
			this.btnTaxPreview.TabIndex = 6;
			this.btnTaxPreview.Text = "预览";
			this.btnTaxPreview.UseVisualStyleBackColor = true;
			this.btnTaxPreview.Visible = false;
			this.btnTaxPreview.Click += new System.EventHandler(this.btnTaxPreview_Click);
			// 
			// btnTaxSave
			// 
			this.btnTaxSave.Location = new System.Drawing.Point(442, 232);
			this.btnTaxSave.Name = "btnTaxSave";
			this.btnTaxSave.Size = new System.Drawing.Size(61, 26);
			this.btnTaxSave.TabIndex = 5;
			this.btnTaxSave.Text = "保存";
			this.btnTaxSave.UseVisualStyleBackColor = true;
			this.btnTaxSave.Click += new System.EventHandler(this.btnTaxSave_Click);
			// 
			// btnTaxDelete
			// 
			this.btnTaxDelete.Location = new System.Drawing.Point(366, 232);
			this.btnTaxDelete.Name = "btnTaxDelete";
			this.btnTaxDelete.Size = new System.Drawing.Size(61, 26);
			this.btnTaxDelete.TabIndex = 4;
			this.btnTaxDelete.Text = "删除";
			this.btnTaxDelete.UseVisualStyleBackColor = true;
			this.btnTaxDelete.Click += new System.EventHandler(this.btnTaxDelete_Click);
			// 
			// btnTaxAdd
			// 
			this.btnTaxAdd.Location = new System.Drawing.Point(290, 232);
			this.btnTaxAdd.Name = "btnTaxAdd";
			this.btnTaxAdd.Size = new System.Drawing.Size(61, 26);
			this.btnTaxAdd.TabIndex = 3;
			this.btnTaxAdd.Text = "添加";
			this.btnTaxAdd.UseVisualStyleBackColor = true;
			this.btnTaxAdd.Click += new System.EventHandler(this.btnTaxAdd_Click);
			// 
			// btnTaxReset
			// 
			this.btnTaxReset.Location = new System.Drawing.Point(214, 232);
			this.btnTaxReset.Name = "btnTaxReset";
			this.btnTaxReset.Size = new System.Drawing.Size(61, 26);
			this.btnTaxReset.TabIndex = 2;
			this.btnTaxReset.Text = "默认";
			this.btnTaxReset.UseVisualStyleBackColor = true;
			this.btnTaxReset.Click += new System.EventHandler(this.btnTaxReset_Click);
			// 
			// dgvTax
			// 
			this.dgvTax.AllowUserToAddRows = false;
			this.dgvTax.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvTax.BackgroundColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvTax.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvTax.ColumnHeadersHeight = 26;
			this.dgvTax.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.area_no,
            this.line,
            this.line_id,
            this.line_describe,
            this.line_length});
			this.dgvTax.Location = new System.Drawing.Point(6, 14);
			this.dgvTax.Name = "dgvTax";
			this.dgvTax.RowHeadersVisible = false;
			this.dgvTax.RowTemplate.Height = 23;
			this.dgvTax.Size = new System.Drawing.Size(519, 212);
			this.dgvTax.TabIndex = 0;
			// 
			// area_no
			// 
			this.area_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.area_no.DataPropertyName = "area_no";
			this.area_no.FillWeight = 151.4459F;
			this.area_no.HeaderText = "区域";
			this.area_no.Name = "area_no";
			this.area_no.ReadOnly = true;
			this.area_no.Width = 40;
			// 
			// line
			// 
			this.line.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.line.DataPropertyName = "line";
			this.line.FillWeight = 188.4217F;
			this.line.HeaderText = "行号";
			this.line.Name = "line";
			this.line.ReadOnly = true;
			this.line.Width = 40;
			// 
			// line_id
			// 
			this.line_id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.line_id.DataPropertyName = "line_id";
			this.line_id.FillWeight = 60.95236F;
			this.line_id.HeaderText = "序号";
			this.line_id.MaxInputLength = 1;
			this.line_id.Name = "line_id";
			this.line_id.Width = 40;
			// 
			// line_describe
			// 
			this.line_describe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.line_describe.DataPropertyName = "line_describe";
			this.line_describe.FillWeight = 11.30978F;
			this.line_describe.HeaderText = "文本";
			this.line_describe.Name = "line_describe";
			this.line_describe.Width = 145;
			// 
			// line_length
			// 
			this.line_length.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.line_length.DataPropertyName = "line_length";
			this.line_length.FillWeight = 11.30978F;
			this.line_length.HeaderText = "列宽";
			this.line_length.Name = "line_length";
			this.line_length.Width = 40;
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.nudTaxNumber);
			this.groupBox12.Controls.Add(this.nudTitleRow);
			this.groupBox12.Controls.Add(this.nudTotalRow);
			this.groupBox12.Controls.Add(this.label97);
			this.groupBox12.Controls.Add(this.label103);
			this.groupBox12.Controls.Add(this.label108);
			this.groupBox12.Controls.Add(this.chkTaxUpper);
			this.groupBox12.Controls.Add(this.chkTax);
			this.groupBox12.Location = new System.Drawing.Point(14, 14);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(529, 66);
			this.groupBox12.TabIndex = 12;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "打印选项设置";
			// 
			// nudTaxNumber
			// 
			this.nudTaxNumber.Location = new System.Drawing.Point(418, 36);
			this.nudTaxNumber.Name = "nudTaxNumber";
			this.nudTaxNumber.Size = new System.Drawing.Size(40, 21);
			this.nudTaxNumber.TabIndex = 11;
			this.nudTaxNumber.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			// 
			// nudTitleRow
			// 
			this.nudTitleRow.Location = new System.Drawing.Point(269, 36);
			this.nudTitleRow.Name = "nudTitleRow";
			this.nudTitleRow.Size = new System.Drawing.Size(40, 21);
			this.nudTitleRow.TabIndex = 10;
			this.nudTitleRow.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			// 
			// nudTotalRow
			// 
			this.nudTotalRow.Location = new System.Drawing.Point(139, 36);
			this.nudTotalRow.Name = "nudTotalRow";
			this.nudTotalRow.Size = new System.Drawing.Size(40, 21);
			this.nudTotalRow.TabIndex = 9;
			this.nudTotalRow.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// label97
			// 
			this.label97.AutoSize = true;
			this.label97.Location = new System.Drawing.Point(353, 42);
			this.label97.Name = "label97";
			this.label97.Size = new System.Drawing.Size(59, 12);
			this.label97.TabIndex = 7;
			this.label97.Text = "商品行数:";
			// 
			// label103
			// 
			this.label103.AutoSize = true;
			this.label103.Location = new System.Drawing.Point(204, 42);
			this.label103.Name = "label103";
			this.label103.Size = new System.Drawing.Size(59, 12);
			this.label103.TabIndex = 5;
			this.label103.Text = "票头行数:";
			// 
			// label108
			// 
			this.label108.AutoSize = true;
			this.label108.Location = new System.Drawing.Point(16, 42);
			this.label108.Name = "label108";
			this.label108.Size = new System.Drawing.Size(119, 12);
			this.label108.TabIndex = 3;
			this.label108.Text = "每张发票可打印行数:";
			// 
			// chkTaxUpper
			// 
			this.chkTaxUpper.AutoSize = true;
			this.chkTaxUpper.Location = new System.Drawing.Point(206, 17);
			this.chkTaxUpper.Name = "chkTaxUpper";
			this.chkTaxUpper.Size = new System.Drawing.Size(96, 16);
			this.chkTaxUpper.TabIndex = 2;
			this.chkTaxUpper.Text = "汇总金额大写";
			this.chkTaxUpper.UseVisualStyleBackColor = true;
			// 
			// chkTax
			// 
			this.chkTax.AutoSize = true;
			this.chkTax.Location = new System.Drawing.Point(18, 19);
			this.chkTax.Name = "chkTax";
			this.chkTax.Size = new System.Drawing.Size(96, 16);
			this.chkTax.TabIndex = 0;
			this.chkTax.Text = "打印税控发票";
			this.chkTax.UseVisualStyleBackColor = true;
			this.chkTax.CheckedChanged += new System.EventHandler(this.chkTax_CheckedChanged);
			// 
			// tpFace
			// 
			this.tpFace.Controls.Add(this.chkUseFace);
			this.tpFace.Controls.Add(this.btnFaceSet);
			this.tpFace.Location = new System.Drawing.Point(4, 26);
			this.tpFace.Name = "tpFace";
			this.tpFace.Padding = new System.Windows.Forms.Padding(3);
			this.tpFace.Size = new System.Drawing.Size(564, 472);
			this.tpFace.TabIndex = 29;
			this.tpFace.Text = "人脸识别 ";
			this.tpFace.UseVisualStyleBackColor = true;
			// 
			// chkUseFace
			// 
			this.chkUseFace.AutoSize = true;
			this.chkUseFace.Location = new System.Drawing.Point(221, 212);
			this.chkUseFace.Name = "chkUseFace";
			this.chkUseFace.Size = new System.Drawing.Size(96, 16);
			this.chkUseFace.TabIndex = 1;
			this.chkUseFace.Text = "启用人脸识别";
			this.chkUseFace.UseVisualStyleBackColor = true;
			this.chkUseFace.CheckedChanged += new System.EventHandler(this.chkUseFace_CheckedChanged);
			// 
			// btnFaceSet
			// 
			this.btnFaceSet.Enabled = false;
			this.btnFaceSet.Location = new System.Drawing.Point(202, 247);
			this.btnFaceSet.Name = "btnFaceSet";
			this.btnFaceSet.Size = new System.Drawing.Size(163, 51);
			this.btnFaceSet.TabIndex = 0;
			this.btnFaceSet.Text = "人脸识别设备设置";
			this.btnFaceSet.UseVisualStyleBackColor = true;
			this.btnFaceSet.Click += new System.EventHandler(this.btnFaceSet_Click);
			// 
			// tabOSD
			// 
			this.tabOSD.Controls.Add(this.btnOsdSet);
			this.tabOSD.Controls.Add(this.chkOSDused);
			this.tabOSD.Location = new System.Drawing.Point(4, 26);
			this.tabOSD.Name = "tabOSD";
			this.tabOSD.Padding = new System.Windows.Forms.Padding(3);
			this.tabOSD.Size = new System.Drawing.Size(564, 472);
			this.tabOSD.TabIndex = 30;
			this.tabOSD.Text = "叠加器设置";
			this.tabOSD.UseVisualStyleBackColor = true;
			// 
			// btnOsdSet
			// 
			this.btnOsdSet.Enabled = false;
			this.btnOsdSet.Location = new System.Drawing.Point(204, 229);
			this.btnOsdSet.Name = "btnOsdSet";
			this.btnOsdSet.Size = new System.Drawing.Size(163, 51);
			this.btnOsdSet.TabIndex = 42;
			this.btnOsdSet.Text = "叠加器设备设置";
			this.btnOsdSet.UseVisualStyleBackColor = true;
			this.btnOsdSet.Click += new System.EventHandler(this.btnOsdSet_Click);
			// 
			// chkOSDused
			// 
			this.chkOSDused.AutoSize = true;
			this.chkOSDused.Location = new System.Drawing.Point(240, 192);
			this.chkOSDused.Name = "chkOSDused";
			this.chkOSDused.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkOSDused.Size = new System.Drawing.Size(84, 16);
			this.chkOSDused.TabIndex = 41;
			this.chkOSDused.Text = "启用叠加器";
			this.chkOSDused.UseVisualStyleBackColor = true;
			this.chkOSDused.CheckedChanged += new System.EventHandler(this.chkOSDused_CheckedChanged);
			// 
			// tpDispay
			// 
			this.tpDispay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
			this.tpDispay.Controls.Add(this.groupBox16);
			this.tpDispay.Controls.Add(this.groupBox15);
			this.tpDispay.Location = new System.Drawing.Point(4, 26);
			this.tpDispay.Name = "tpDispay";
			this.tpDispay.Size = new System.Drawing.Size(564, 472);
			this.tpDispay.TabIndex = 32;
			this.tpDispay.Text = "界面设置    ";
			// 
			// groupBox16
			// 
			this.groupBox16.Controls.Add(this.panel4);
			this.groupBox16.Controls.Add(this.label128);
			this.groupBox16.Controls.Add(this.chkShowItemSub);
			this.groupBox16.Controls.Add(this.chkShowItemNo);
			this.groupBox16.Controls.Add(this.chkShowZHSP);
			this.groupBox16.Controls.Add(this.chkItemStock);
			this.groupBox16.Controls.Add(this.chkDisplaySaleprice);
			this.groupBox16.Controls.Add(this.chkIsCXItem);
			this.groupBox16.Location = new System.Drawing.Point(3, 320);
			this.groupBox16.Name = "groupBox16";
			this.groupBox16.Size = new System.Drawing.Size(556, 149);
			this.groupBox16.TabIndex = 182;
			this.groupBox16.TabStop = false;
			// 
			// panel4
			// 
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.IsBlackWhite);
			this.panel4.Controls.Add(this.smartLabel4);
			this.panel4.Controls.Add(this.smartLabel5);
			this.panel4.Controls.Add(this.smartLabel3);
			this.panel4.Controls.Add(this.smartLabel6);
			this.panel4.Controls.Add(this.rdColorYellow);
			this.panel4.Controls.Add(this.rdColorBlack);
			this.panel4.Controls.Add(this.smartLabel1);
			this.panel4.Controls.Add(this.smartLabel2);
			this.panel4.Controls.Add(this.pbdiycolor);
			this.panel4.Controls.Add(this.rdColorDiy);
			this.panel4.Controls.Add(this.rdColorPink);
			this.panel4.Controls.Add(this.rdColorGreen);
			this.panel4.Controls.Add(this.rdColorBlue);
			this.panel4.Controls.Add(this.rdColorDefault);
			this.panel4.Location = new System.Drawing.Point(127, 209);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(434, 49);
			this.panel4.TabIndex = 202;
			this.panel4.Visible = false;
			// 
			// IsBlackWhite
			// 
			this.IsBlackWhite.AutoSize = true;
			this.IsBlackWhite.Location = new System.Drawing.Point(8, 27);
			this.IsBlackWhite.Name = "IsBlackWhite";
			this.IsBlackWhite.Size = new System.Drawing.Size(132, 16);
			this.IsBlackWhite.TabIndex = 172;
			this.IsBlackWhite.Text = "非触屏启用黑白模式";
			this.IsBlackWhite.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.IsBlackWhite.UseVisualStyleBackColor = true;
			// 
			// smartLabel4
			// 
			this.smartLabel4.BackColor = System.Drawing.Color.Transparent;
			this.smartLabel4.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(52)))));
			this.smartLabel4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(52)))));
			this.smartLabel4.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel4.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel4.CornerRadius = 14;
			this.smartLabel4.DisableBackgroundColor = System.Drawing.Color.Transparent;
			this.smartLabel4.Hover = false;
			this.smartLabel4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
			this.smartLabel4.ImageWidth = 30;
			this.smartLabel4.Location = new System.Drawing.Point(135, 3);
			this.smartLabel4.Name = "smartLabel4";
			this.smartLabel4.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel4.NextLineTxt = "";
			this.smartLabel4.RoundStyle = eShop5POS.RoundStyle.None;
			this.smartLabel4.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(52)))));
			this.smartLabel4.Size = new System.Drawing.Size(16, 16);
			this.smartLabel4.TabIndex = 169;
			this.smartLabel4.Tag = "5";
			this.smartLabel4.Click += new System.EventHandler(this.smartLabel4_Click);
			// 
			// smartLabel5
			// 
			this.smartLabel5.BackColor = System.Drawing.Color.Transparent;
			this.smartLabel5.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(137)))), ((int)(((byte)(234)))));
			this.smartLabel5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(137)))), ((int)(((byte)(234)))));
			this.smartLabel5.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel5.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel5.CornerRadius = 14;
			this.smartLabel5.DisableBackgroundColor = System.Drawing.Color.Transparent;
			this.smartLabel5.Hover = false;
			this.smartLabel5.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
			this.smartLabel5.ImageWidth = 30;
			this.smartLabel5.Location = new System.Drawing.Point(71, 3);
			this.smartLabel5.Name = "smartLabel5";
			this.smartLabel5.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel5.NextLineTxt = "";
			this.smartLabel5.RoundStyle = eShop5POS.RoundStyle.None;
			this.smartLabel5.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(137)))), ((int)(((byte)(234)))));
			this.smartLabel5.Size = new System.Drawing.Size(16, 16);
			this.smartLabel5.TabIndex = 170;
			this.smartLabel5.Tag = "3";
			this.smartLabel5.Click += new System.EventHandler(this.smartLabel5_Click);
			// 
			// smartLabel3
			// 
			this.smartLabel3.BackColor = System.Drawing.Color.Transparent;
			this.smartLabel3.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(148)))), ((int)(((byte)(26)))));
			this.smartLabel3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(148)))), ((int)(((byte)(26)))));
			this.smartLabel3.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel3.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel3.CornerRadius = 14;
			this.smartLabel3.DisableBackgroundColor = System.Drawing.Color.Transparent;
			this.smartLabel3.Hover = false;
			this.smartLabel3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
			this.smartLabel3.ImageWidth = 30;
			this.smartLabel3.Location = new System.Drawing.Point(103, 3);
			this.smartLabel3.Name = "smartLabel3";
			this.smartLabel3.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel3.NextLineTxt = "";
			this.smartLabel3.RoundStyle = eShop5POS.RoundStyle.None;
			this.smartLabel3.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(148)))), ((int)(((byte)(26)))));
			this.smartLabel3.Size = new System.Drawing.Size(16, 16);
			this.smartLabel3.TabIndex = 168;
			this.smartLabel3.Tag = "4";
			this.smartLabel3.Click += new System.EventHandler(this.smartLabel3_Click);
			// 
			// smartLabel6
			// 
			this.smartLabel6.BackColor = System.Drawing.Color.Transparent;
			this.smartLabel6.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
			this.smartLabel6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
			this.smartLabel6.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel6.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel6.CornerRadius = 14;
			this.smartLabel6.DisableBackgroundColor = System.Drawing.Color.Transparent;
			this.smartLabel6.Hover = false;
			this.smartLabel6.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
			this.smartLabel6.ImageWidth = 30;
			this.smartLabel6.Location = new System.Drawing.Point(331, 25);
			this.smartLabel6.Name = "smartLabel6";
			this.smartLabel6.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel6.NextLineTxt = "";
			this.smartLabel6.RoundStyle = eShop5POS.RoundStyle.None;
			this.smartLabel6.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
			this.smartLabel6.Size = new System.Drawing.Size(16, 16);
			this.smartLabel6.TabIndex = 171;
			this.smartLabel6.Tag = "0";
			this.smartLabel6.Visible = false;
			// 
			// rdColorYellow
			// 
			this.rdColorYellow.AutoSize = true;
			this.rdColorYellow.Location = new System.Drawing.Point(291, 27);
			this.rdColorYellow.Name = "rdColorYellow";
			this.rdColorYellow.Size = new System.Drawing.Size(14, 13);
			this.rdColorYellow.TabIndex = 7;
			this.rdColorYellow.UseVisualStyleBackColor = true;
			this.rdColorYellow.Visible = false;
			// 
			// rdColorBlack
			// 
			this.rdColorBlack.AutoSize = true;
			this.rdColorBlack.Location = new System.Drawing.Point(311, 27);
			this.rdColorBlack.Name = "rdColorBlack";
			this.rdColorBlack.Size = new System.Drawing.Size(14, 13);
			this.rdColorBlack.TabIndex = 6;
			this.rdColorBlack.UseVisualStyleBackColor = true;
			this.rdColorBlack.Visible = false;
			// 
			// smartLabel1
			// 
			this.smartLabel1.BackColor = System.Drawing.Color.Transparent;
			this.smartLabel1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(63)))), ((int)(((byte)(148)))));
			this.smartLabel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(63)))), ((int)(((byte)(148)))));
			this.smartLabel1.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel1.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel1.CornerRadius = 14;
			this.smartLabel1.DisableBackgroundColor = System.Drawing.Color.Transparent;
			this.smartLabel1.Hover = false;
			this.smartLabel1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
			this.smartLabel1.ImageWidth = 30;
			this.smartLabel1.Location = new System.Drawing.Point(39, 3);
			this.smartLabel1.Name = "smartLabel1";
			this.smartLabel1.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel1.NextLineTxt = "";
			this.smartLabel1.RoundStyle = eShop5POS.RoundStyle.None;
			this.smartLabel1.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(63)))), ((int)(((byte)(148)))));
			this.smartLabel1.Size = new System.Drawing.Size(16, 16);
			this.smartLabel1.TabIndex = 166;
			this.smartLabel1.Tag = "2";
			this.smartLabel1.Click += new System.EventHandler(this.smartLabel1_Click);
			// 
			// smartLabel2
			// 
			this.smartLabel2.BackColor = System.Drawing.Color.Transparent;
			this.smartLabel2.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
			this.smartLabel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
			this.smartLabel2.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel2.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel2.CornerRadius = 14;
			this.smartLabel2.DisableBackgroundColor = System.Drawing.Color.Transparent;
			this.smartLabel2.Hover = false;
			this.smartLabel2.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
			this.smartLabel2.ImageWidth = 30;
			this.smartLabel2.Location = new System.Drawing.Point(7, 3);
			this.smartLabel2.Name = "smartLabel2";
			this.smartLabel2.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
			this.smartLabel2.NextLineTxt = "";
			this.smartLabel2.RoundStyle = eShop5POS.RoundStyle.None;
			this.smartLabel2.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
			this.smartLabel2.Size = new System.Drawing.Size(16, 16);
			this.smartLabel2.TabIndex = 167;
			this.smartLabel2.Tag = "1";
			this.smartLabel2.Click += new System.EventHandler(this.smartLabel2_Click);
			// 
			// pbdiycolor
			// 
			this.pbdiycolor.Location = new System.Drawing.Point(226, 2);
			this.pbdiycolor.Name = "pbdiycolor";
			this.pbdiycolor.Size = new System.Drawing.Size(39, 18);
			this.pbdiycolor.TabIndex = 5;
			this.pbdiycolor.TabStop = false;
			// 
			// rdColorDiy
			// 
			this.rdColorDiy.AutoSize = true;
			this.rdColorDiy.Location = new System.Drawing.Point(165, 3);
			this.rdColorDiy.Name = "rdColorDiy";
			this.rdColorDiy.Size = new System.Drawing.Size(59, 16);
			this.rdColorDiy.TabIndex = 4;
			this.rdColorDiy.Text = "自定义";
			this.rdColorDiy.UseVisualStyleBackColor = true;
			// 
			// rdColorPink
			// 
			this.rdColorPink.AutoSize = true;
			this.rdColorPink.Location = new System.Drawing.Point(254, 27);
			this.rdColorPink.Name = "rdColorPink";
			this.rdColorPink.Size = new System.Drawing.Size(14, 13);
			this.rdColorPink.TabIndex = 3;
			this.rdColorPink.UseVisualStyleBackColor = true;
			this.rdColorPink.Visible = false;
			// 
			// rdColorGreen
			// 
			this.rdColorGreen.AutoSize = true;
			this.rdColorGreen.Location = new System.Drawing.Point(165, 28);
			this.rdColorGreen.Name = "rdColorGreen";
			this.rdColorGreen.Size = new System.Drawing.Size(14, 13);
			this.rdColorGreen.TabIndex = 2;
			this.rdColorGreen.UseVisualStyleBackColor = true;
			this.rdColorGreen.Visible = false;
			// 
			// rdColorBlue
			// 
			this.rdColorBlue.AutoSize = true;
			this.rdColorBlue.Location = new System.Drawing.Point(274, 27);
			this.rdColorBlue.Name = "rdColorBlue";
			this.rdColorBlue.Size = new System.Drawing.Size(14, 13);
			this.rdColorBlue.TabIndex = 1;
			this.rdColorBlue.UseVisualStyleBackColor = true;
			this.rdColorBlue.Visible = false;
			// 
			// rdColorDefault
			// 
			this.rdColorDefault.AutoSize = true;
			this.rdColorDefault.Checked = true;
			this.rdColorDefault.Location = new System.Drawing.Point(185, 27);
			this.rdColorDefault.Name = "rdColorDefault";
			this.rdColorDefault.Size = new System.Drawing.Size(71, 16);
			this.rdColorDefault.TabIndex = 0;
			this.rdColorDefault.TabStop = true;
			this.rdColorDefault.Text = "系统默认";
			this.rdColorDefault.UseVisualStyleBackColor = true;
			this.rdColorDefault.Visible = false;
			// 
			// label128
			// 
			this.label128.AutoSize = true;
			this.label128.Location = new System.Drawing.Point(51, 215);
			this.label128.Name = "label128";
			this.label128.Size = new System.Drawing.Size(77, 12);
			this.label128.TabIndex = 201;
			this.label128.Text = "前台颜色选择";
			this.label128.Visible = false;
			// 
			// chkShowItemSub
			// 
			this.chkShowItemSub.AutoSize = true;
			this.chkShowItemSub.Location = new System.Drawing.Point(293, 74);
			this.chkShowItemSub.Name = "chkShowItemSub";
			this.chkShowItemSub.Size = new System.Drawing.Size(96, 16);
			this.chkShowItemSub.TabIndex = 200;
			this.chkShowItemSub.Text = "商品显示简称";
			this.chkShowItemSub.UseVisualStyleBackColor = true;
			// 
			// chkShowItemNo
			// 
			this.chkShowItemNo.AutoSize = true;
			this.chkShowItemNo.Location = new System.Drawing.Point(439, 90);
			this.chkShowItemNo.Name = "chkShowItemNo";
			this.chkShowItemNo.Size = new System.Drawing.Size(156, 16);
			this.chkShowItemNo.TabIndex = 199;
			this.chkShowItemNo.Text = "商品选择列表不显示货号";
			this.chkShowItemNo.UseVisualStyleBackColor = true;
			this.chkShowItemNo.Visible = false;
			// 
			// chkShowZHSP
			// 
			this.chkShowZHSP.AutoSize = true;
			this.chkShowZHSP.Location = new System.Drawing.Point(34, 74);
			this.chkShowZHSP.Name = "chkShowZHSP";
			this.chkShowZHSP.Size = new System.Drawing.Size(168, 16);
			this.chkShowZHSP.TabIndex = 198;
			this.chkShowZHSP.Text = "类别触屏界面显示组合商品";
			this.chkShowZHSP.UseVisualStyleBackColor = true;
			// 
			// chkItemStock
			// 
			this.chkItemStock.AutoSize = true;
			this.chkItemStock.Location = new System.Drawing.Point(293, 36);
			this.chkItemStock.Name = "chkItemStock";
			this.chkItemStock.Size = new System.Drawing.Size(120, 16);
			this.chkItemStock.TabIndex = 196;
			this.chkItemStock.Text = "商品信息显示库存";
			this.chkItemStock.UseVisualStyleBackColor = true;
			// 
			// chkDisplaySaleprice
			// 
			this.chkDisplaySaleprice.AutoSize = true;
			this.chkDisplaySaleprice.Location = new System.Drawing.Point(34, 112);
			this.chkDisplaySaleprice.Name = "chkDisplaySaleprice";
			this.chkDisplaySaleprice.Size = new System.Drawing.Size(144, 16);
			this.chkDisplaySaleprice.TabIndex = 197;
			this.chkDisplaySaleprice.Text = "触摸屏商品显示零售价";
			this.chkDisplaySaleprice.UseVisualStyleBackColor = true;
			// 
			// chkIsCXItem
			// 
			this.chkIsCXItem.AutoSize = true;
			this.chkIsCXItem.Location = new System.Drawing.Point(34, 36);
			this.chkIsCXItem.Name = "chkIsCXItem";
			this.chkIsCXItem.Size = new System.Drawing.Size(168, 16);
			this.chkIsCXItem.TabIndex = 195;
			this.chkIsCXItem.Text = "类别触屏界面显示畅销商品";
			this.chkIsCXItem.UseVisualStyleBackColor = true;
			// 
			// groupBox15
			// 
			this.groupBox15.Controls.Add(this.chkOldFrmMain);
			this.groupBox15.Controls.Add(this.linkBackDefautStyle);
			this.groupBox15.Controls.Add(this.label199);
			this.groupBox15.Controls.Add(this.linkBackDefautMainColor);
			this.groupBox15.Controls.Add(this.panelClsShow);
			this.groupBox15.Controls.Add(this.label197);
			this.groupBox15.Controls.Add(this.panelItemOrderType);
			this.groupBox15.Controls.Add(this.label196);
			this.groupBox15.Controls.Add(this.smartClsColor);
			this.groupBox15.Controls.Add(this.label195);
			this.groupBox15.Controls.Add(this.smartItemColor);
			this.groupBox15.Controls.Add(this.label198);
        }
    }
}
