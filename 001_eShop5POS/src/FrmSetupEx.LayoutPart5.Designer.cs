using eShop5POS;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
       private void InitializeComponentPart5()
        {
            this.tpCashBox.Controls.Add(this.label24);
            this.tpCashBox.Controls.Add(this.txtDrawerCommand);
            this.tpCashBox.Controls.Add(this.combDrawerPort);
            this.tpCashBox.Controls.Add(this.label25);
            this.tpCashBox.Controls.Add(this.label26);
            this.tpCashBox.Location = new System.Drawing.Point(4, 26);
            this.tpCashBox.Name = "tpCashBox";
            this.tpCashBox.Padding = new System.Windows.Forms.Padding(3);
            this.tpCashBox.Size = new System.Drawing.Size(564, 472);
            this.tpCashBox.TabIndex = 7;
            this.tpCashBox.Text = "钱箱 ";
            // 
            // btnDrawerFile
            // 
            this.btnDrawerFile.ForeColor = System.Drawing.Color.Transparent;
            this.btnDrawerFile.Location = new System.Drawing.Point(461, 103);
            this.btnDrawerFile.Name = "btnDrawerFile";
            this.btnDrawerFile.Size = new System.Drawing.Size(58, 27);
            this.btnDrawerFile.TabIndex = 32;
            this.btnDrawerFile.Text = "...(&F)";
            this.btnDrawerFile.UseVisualStyleBackColor = true;
            this.btnDrawerFile.Click += new System.EventHandler(this.btnDrawerFile_Click);
            // 
            // txtDrawerFile
            // 
            this.txtDrawerFile.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtDrawerFile.Location = new System.Drawing.Point(88, 107);
            this.txtDrawerFile.Name = "txtDrawerFile";
            this.txtDrawerFile.Size = new System.Drawing.Size(361, 21);
            this.txtDrawerFile.TabIndex = 31;
            // 
            // label110
            // 
            this.label110.Location = new System.Drawing.Point(20, 109);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(65, 16);
            this.label110.TabIndex = 30;
            this.label110.Text = "驱动文件：";
            this.label110.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDefautCMD
            // 
            this.btnDefautCMD.ForeColor = System.Drawing.Color.Transparent;
            this.btnDefautCMD.Location = new System.Drawing.Point(461, 54);
            this.btnDefautCMD.Name = "btnDefautCMD";
            this.btnDefautCMD.Size = new System.Drawing.Size(58, 26);
            this.btnDefautCMD.TabIndex = 20;
            this.btnDefautCMD.Text = "默认";
            this.btnDefautCMD.UseVisualStyleBackColor = true;
            this.btnDefautCMD.Click += new System.EventHandler(this.btnDefautCMD_Click);
            // 
            // btnTest
            // 
            this.btnTest.ForeColor = System.Drawing.Color.Transparent;
            this.btnTest.Location = new System.Drawing.Point(461, 22);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(58, 26);
            this.btnTest.TabIndex = 19;
            this.btnTest.Text = "测试";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // label24
            // 
            this.label24.ForeColor = System.Drawing.Color.Purple;
            this.label24.Location = new System.Drawing.Point(26, 54);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(414, 50);
            this.label24.TabIndex = 16;
            this.label24.Text = "注：钱箱端口与打印端口相同时,表示钱箱通过打印机进行控制；开钱箱指令请参考打印机指令手册,指令用ASCII值表示，以\',\'分隔。" +
    "例如：27,112,0,128,128.";
            // 
            // txtDrawerCommand
            // 
            this.txtDrawerCommand.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtDrawerCommand.Location = new System.Drawing.Point(306, 26);
            this.txtDrawerCommand.Name = "txtDrawerCommand";
            this.txtDrawerCommand.Size = new System.Drawing.Size(134, 21);
            this.txtDrawerCommand.TabIndex = 18;
            this.txtDrawerCommand.Text = "27,112,0,128,128";
            this.txtDrawerCommand.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // combDrawerPort
            // 
            this.combDrawerPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDrawerPort.DropDownWidth = 93;
            this.combDrawerPort.FormattingEnabled = true;
            this.combDrawerPort.Items.AddRange(new object[] {
            "NONE",
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6",
            "LPT1",
            "LPT2",
            "LPT3",
            "LPT4",
            "USB",
            "钱箱驱动文件"});
            this.combDrawerPort.Location = new System.Drawing.Point(64, 25);
            this.combDrawerPort.MaxDropDownItems = 12;
            this.combDrawerPort.Name = "combDrawerPort";
            this.combDrawerPort.Size = new System.Drawing.Size(93, 20);
            this.combDrawerPort.TabIndex = 17;
            this.combDrawerPort.SelectedIndexChanged += new System.EventHandler(this.combDrawerPort_SelectedIndexChanged);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(263, 28);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(41, 16);
            this.label25.TabIndex = 15;
            this.label25.Text = "指令：";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(26, 27);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(42, 16);
            this.label26.TabIndex = 14;
            this.label26.Text = "端口：";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            //
            //tpPrinter
            //
            this.tpPrinter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpPrinter.Controls.Add(this.label55);
            this.tpPrinter.Controls.Add(this.label49);
            this.tpPrinter.Controls.Add(this.txtBlackTop);
            this.tpPrinter.Controls.Add(this.txtBlackBottom);
            this.tpPrinter.Controls.Add(this.cbxBlackPrint);
            this.tpPrinter.Controls.Add(this.chkPrintMorePage);
            this.tpPrinter.Controls.Add(this.cbxFontName);
            this.tpPrinter.Controls.Add(this.label84);
            this.tpPrinter.Controls.Add(this.chkWinPrinerCashBox);
            this.tpPrinter.Controls.Add(this.combPrintName);
            this.tpPrinter.Controls.Add(this.combWinPriner);
            this.tpPrinter.Controls.Add(this.combPrintPort);
            this.tpPrinter.Controls.Add(this.btnPrinterAdd);
            this.tpPrinter.Controls.Add(this.chkWinPriner);
            this.tpPrinter.Controls.Add(this.btnPrinterEdit);
            this.tpPrinter.Controls.Add(this.label22);
            this.tpPrinter.Controls.Add(this.label21);
            this.tpPrinter.Controls.Add(this.label18);
            this.tpPrinter.Controls.Add(this.groupBox9);
            this.tpPrinter.Controls.Add(this.groupBox10);
            this.tpPrinter.Controls.Add(this.groupBox11);
            this.tpPrinter.Location = new System.Drawing.Point(4, 26);
            this.tpPrinter.Name = "tpPrinter";
            this.tpPrinter.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrinter.Size = new System.Drawing.Size(564, 472);
            this.tpPrinter.TabIndex = 6;
            this.tpPrinter.Text = "打印机 ";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(311, 305);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(71, 12);
            this.label55.TabIndex = 30;
            this.label55.Text = "底部空行数:";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(152, 306);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(71, 12);
            this.label49.TabIndex = 29;
            this.label49.Text = "顶部空行数:";
            // 
            // txtBlackTop
            // 
            this.txtBlackTop.Location = new System.Drawing.Point(225, 301);
            this.txtBlackTop.Name = "txtBlackTop";
            this.txtBlackTop.Size = new System.Drawing.Size(55, 21);
            this.txtBlackTop.TabIndex = 28;
            this.txtBlackTop.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // txtBlackBottom
            // 
            this.txtBlackBottom.Location = new System.Drawing.Point(384, 300);
            this.txtBlackBottom.Name = "txtBlackBottom";
            this.txtBlackBottom.Size = new System.Drawing.Size(50, 21);
            this.txtBlackBottom.TabIndex = 27;
            this.txtBlackBottom.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // cbxBlackPrint
            // 
            this.cbxBlackPrint.AutoSize = true;
            this.cbxBlackPrint.Location = new System.Drawing.Point(29, 305);
            this.cbxBlackPrint.Name = "cbxBlackPrint";
            this.cbxBlackPrint.Size = new System.Drawing.Size(108, 16);
            this.cbxBlackPrint.TabIndex = 26;
            this.cbxBlackPrint.Text = "支持黑标纸打印";
            this.cbxBlackPrint.UseVisualStyleBackColor = true;
            // 
            // chkPrintMorePage
            // 
            this.chkPrintMorePage.AutoSize = true;
            this.chkPrintMorePage.Location = new System.Drawing.Point(308, 151);
            this.chkPrintMorePage.Name = "chkPrintMorePage";
            this.chkPrintMorePage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkPrintMorePage.Size = new System.Drawing.Size(96, 16);
            this.chkPrintMorePage.TabIndex = 25;
            this.chkPrintMorePage.Text = "支持联纸打印";
            this.chkPrintMorePage.UseVisualStyleBackColor = true;
            this.chkPrintMorePage.CheckedChanged += new System.EventHandler(this.chkPrintMorePage_CheckedChanged);
            // 
            // cbxFontName
            // 
            this.cbxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFontName.FormattingEnabled = true;
            this.cbxFontName.Items.AddRange(new object[] {
            "宋体",
            "Arial",
            "黑体",
            "仿宋_GB2312",
            "楷体_GB2312",
            "隶书",
            "宋体-方正超大字符集",
            "微软雅黑",
            "新宋体",
            "幼圆",
            "方正舒体",
            "方正姚体",
            "华文仿宋",
            "华文楷体",
            "华文隶书",
            "华文宋体",
            "华文细黑",
            "华文新魏",
            "华文中宋"});
            this.cbxFontName.Location = new System.Drawing.Point(109, 203);
            this.cbxFontName.MaxDropDownItems = 12;
            this.cbxFontName.Name = "cbxFontName";
            this.cbxFontName.Size = new System.Drawing.Size(107, 20);
            this.cbxFontName.TabIndex = 24;
            // 
            // label84
            // 
            this.label84.Location = new System.Drawing.Point(20, 206);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(93, 16);
            this.label84.TabIndex = 21;
            this.label84.Text = "驱动打印字体：";
            this.label84.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkWinPrinerCashBox
            // 
            this.chkWinPrinerCashBox.AutoSize = true;
            this.chkWinPrinerCashBox.Location = new System.Drawing.Point(182, 151);
            this.chkWinPrinerCashBox.Name = "chkWinPrinerCashBox";
            this.chkWinPrinerCashBox.Size = new System.Drawing.Size(120, 16);
            this.chkWinPrinerCashBox.TabIndex = 17;
            this.chkWinPrinerCashBox.Text = "驱动打印控制钱箱";
            this.chkWinPrinerCashBox.UseVisualStyleBackColor = true;
            // 
            // combPrintName
            // 
            this.combPrintName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPrintName.FormattingEnabled = true;
            this.combPrintName.Location = new System.Drawing.Point(88, 30);
            this.combPrintName.Name = "combPrintName";
            this.combPrintName.Size = new System.Drawing.Size(186, 20);
            this.combPrintName.TabIndex = 0;
            // 
            // combWinPriner
            // 
            this.combWinPriner.FormattingEnabled = true;
            this.combWinPriner.Location = new System.Drawing.Point(89, 176);
            this.combWinPriner.Name = "combWinPriner";
            this.combWinPriner.Size = new System.Drawing.Size(185, 20);
            this.combWinPriner.TabIndex = 7;
            // 
            // combPrintPort
            // 
            this.combPrintPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPrintPort.FormattingEnabled = true;
            this.combPrintPort.Items.AddRange(new object[] {
            "NONE",
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6",
            "LPT1",
            "LPT2",
            "LPT3",
            "LPT4"});
            this.combPrintPort.Location = new System.Drawing.Point(88, 60);
            this.combPrintPort.MaxDropDownItems = 12;
            this.combPrintPort.Name = "combPrintPort";
            this.combPrintPort.Size = new System.Drawing.Size(186, 20);
            this.combPrintPort.TabIndex = 1;
            // 
            // btnPrinterAdd
            // 
            this.btnPrinterAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrinterAdd.Location = new System.Drawing.Point(88, 86);
            this.btnPrinterAdd.Name = "btnPrinterAdd";
            this.btnPrinterAdd.Size = new System.Drawing.Size(58, 26);
            this.btnPrinterAdd.TabIndex = 2;
            this.btnPrinterAdd.Text = "增加";
            this.btnPrinterAdd.UseVisualStyleBackColor = true;
            this.btnPrinterAdd.Click += new System.EventHandler(this.btnPrinterAdd_Click);
            // 
            // chkWinPriner
            // 
            this.chkWinPriner.AutoSize = true;
            this.chkWinPriner.Location = new System.Drawing.Point(26, 151);
            this.chkWinPriner.Name = "chkWinPriner";
            this.chkWinPriner.Size = new System.Drawing.Size(150, 16);
            this.chkWinPriner.TabIndex = 3;
            this.chkWinPriner.Text = "使用Windows驱动打印机";
            this.chkWinPriner.UseVisualStyleBackColor = true;
            this.chkWinPriner.CheckedChanged += new System.EventHandler(this.chkWinPriner_CheckedChanged);
            // 
            // btnPrinterEdit
            // 
            this.btnPrinterEdit.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrinterEdit.Location = new System.Drawing.Point(152, 86);
            this.btnPrinterEdit.Name = "btnPrinterEdit";
            this.btnPrinterEdit.Size = new System.Drawing.Size(58, 26);
            this.btnPrinterEdit.TabIndex = 6;
            this.btnPrinterEdit.Text = "修改";
            this.btnPrinterEdit.UseVisualStyleBackColor = true;
            this.btnPrinterEdit.Click += new System.EventHandler(this.btnPrinterEdit_Click);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(19, 32);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(69, 16);
            this.label22.TabIndex = 1;
            this.label22.Text = "名称型号：";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(20, 62);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(69, 16);
            this.label21.TabIndex = 2;
            this.label21.Text = "打印端口：";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(24, 180);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 14;
            this.label18.Text = "驱动打印：";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.cbbIsLeftBlank);
            this.groupBox9.Controls.Add(this.cbbIsFreshWay);
            this.groupBox9.Controls.Add(this.btnPrintTest);
            this.groupBox9.Location = new System.Drawing.Point(6, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(552, 116);
            this.groupBox9.TabIndex = 31;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "端口打印设置";
            // 
            // cbbIsLeftBlank
            // 
            this.cbbIsLeftBlank.AutoSize = true;
            this.cbbIsLeftBlank.Location = new System.Drawing.Point(442, 42);
            this.cbbIsLeftBlank.Name = "cbbIsLeftBlank";
            this.cbbIsLeftBlank.Size = new System.Drawing.Size(72, 16);
            this.cbbIsLeftBlank.TabIndex = 55;
            this.cbbIsLeftBlank.Text = "是否留白";
            this.cbbIsLeftBlank.UseVisualStyleBackColor = true;
            this.cbbIsLeftBlank.Visible = false;
            // 
            // cbbIsFreshWay
            // 
            this.cbbIsFreshWay.AutoSize = true;
            this.cbbIsFreshWay.Location = new System.Drawing.Point(442, 20);
            this.cbbIsFreshWay.Name = "cbbIsFreshWay";
            this.cbbIsFreshWay.Size = new System.Drawing.Size(72, 16);
            this.cbbIsFreshWay.TabIndex = 54;
            this.cbbIsFreshWay.Text = "是否切纸";
            this.cbbIsFreshWay.UseVisualStyleBackColor = true;
            // 
            // btnPrintTest
            // 
            this.btnPrintTest.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrintTest.Location = new System.Drawing.Point(210, 80);
            this.btnPrintTest.Name = "btnPrintTest";
            this.btnPrintTest.Size = new System.Drawing.Size(58, 26);
            this.btnPrintTest.TabIndex = 15;
            this.btnPrintTest.Text = "测试";
            this.btnPrintTest.UseVisualStyleBackColor = true;
            this.btnPrintTest.Click += new System.EventHandler(this.btnPrintTest_Click);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.numPrintPageCount);
            this.groupBox10.Controls.Add(this.label175);
            this.groupBox10.Controls.Add(this.label174);
            this.groupBox10.Controls.Add(this.numFontSize);
            this.groupBox10.Controls.Add(this.label19);
            this.groupBox10.Location = new System.Drawing.Point(6, 126);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(552, 145);
            this.groupBox10.TabIndex = 32;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "驱动打印设置";
            // 
            // numPrintPageCount
            // 
            this.numPrintPageCount.Location = new System.Drawing.Point(343, 78);
            this.numPrintPageCount.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numPrintPageCount.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numPrintPageCount.Name = "numPrintPageCount";
            this.numPrintPageCount.Size = new System.Drawing.Size(120, 21);
            this.numPrintPageCount.TabIndex = 24;
            this.numPrintPageCount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label175
            // 
            this.label175.ForeColor = System.Drawing.Color.Red;
            this.label175.Location = new System.Drawing.Point(252, 102);
            this.label175.Name = "label175";
            this.label175.Size = new System.Drawing.Size(285, 35);
            this.label175.TabIndex = 26;
            this.label175.Text = "小票内容过多时可以分页打印，不支持分页的打印机可设置大行数";
            // 
            // label174
            // 
            this.label174.AutoSize = true;
            this.label174.Location = new System.Drawing.Point(252, 80);
            this.label174.Name = "label174";
            this.label174.Size = new System.Drawing.Size(89, 12);
            this.label174.TabIndex = 25;
            this.label174.Text = "每页打印行数：";
            // 
            // numFontSize
            // 
            this.numFontSize.Location = new System.Drawing.Point(103, 105);
            this.numFontSize.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numFontSize.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.Size = new System.Drawing.Size(107, 21);
            this.numFontSize.TabIndex = 22;
            this.numFontSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(12, 107);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(95, 16);
            this.label19.TabIndex = 23;
            this.label19.Text = "驱动打印字号：";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox11
            // 
            this.groupBox11.Location = new System.Drawing.Point(6, 277);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(552, 113);
            this.groupBox11.TabIndex = 33;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "通用设置";
            //
            //tpPrtFormat
            //
            this.tpPrtFormat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpPrtFormat.Controls.Add(this.chkIsPrtPiece);
            this.tpPrtFormat.Controls.Add(this.numPrintFJYSR);
            this.tpPrtFormat.Controls.Add(this.label185);
            this.tpPrtFormat.Controls.Add(this.label181);
            this.tpPrtFormat.Controls.Add(this.numSumAmt);
            this.tpPrtFormat.Controls.Add(this.chkPrtCancelAll);
            this.tpPrtFormat.Controls.Add(this.numPrintSISSPAY);
            this.tpPrtFormat.Controls.Add(this.label147);
            this.tpPrtFormat.Controls.Add(this.JCPrintNum);
            this.tpPrtFormat.Controls.Add(this.nudBillPrtNum);
            this.tpPrtFormat.Controls.Add(this.numPrintBuffer);
            this.tpPrtFormat.Controls.Add(this.txtBImageAddr);
            this.tpPrtFormat.Controls.Add(this.txtLogoAddr);
            this.tpPrtFormat.Controls.Add(this.label117);
            this.tpPrtFormat.Controls.Add(this.label116);
            this.tpPrtFormat.Controls.Add(this.numPrintWXFZFB);
            this.tpPrtFormat.Controls.Add(this.label115);
            this.tpPrtFormat.Controls.Add(this.label114);
            this.tpPrtFormat.Controls.Add(this.SavePayPrintNum);
            this.tpPrtFormat.Controls.Add(this.label96);
            this.tpPrtFormat.Controls.Add(this.label95);
            this.tpPrtFormat.Controls.Add(this.pbBImage);
            this.tpPrtFormat.Controls.Add(this.pbLogo);
            this.tpPrtFormat.Controls.Add(this.label94);
            this.tpPrtFormat.Controls.Add(this.label90);
            this.tpPrtFormat.Controls.Add(this.btnBImage);
            this.tpPrtFormat.Controls.Add(this.chkBImage);
            this.tpPrtFormat.Controls.Add(this.label57);
            this.tpPrtFormat.Controls.Add(this.btnLogo);
            this.tpPrtFormat.Controls.Add(this.chkLogo);
            this.tpPrtFormat.Controls.Add(this.chkIsPrintAtOnce);
            this.tpPrtFormat.Controls.Add(this.chkIsPrtHangBill);
            this.tpPrtFormat.Controls.Add(this.chkIsPrtAfterPay);
            this.tpPrtFormat.Controls.Add(this.label88);
            this.tpPrtFormat.Controls.Add(this.numAmt);
            this.tpPrtFormat.Controls.Add(this.label87);
            this.tpPrtFormat.Controls.Add(this.numPrice);
            this.tpPrtFormat.Controls.Add(this.label83);
            this.tpPrtFormat.Controls.Add(this.numDropDown);
            this.tpPrtFormat.Controls.Add(this.label16);
            this.tpPrtFormat.Controls.Add(this.emPayTips);
            this.tpPrtFormat.Controls.Add(this.cbPayTips);
            this.tpPrtFormat.Controls.Add(this.label8);
            this.tpPrtFormat.Controls.Add(this.emPayAmt);
            this.tpPrtFormat.Controls.Add(this.label7);
            this.tpPrtFormat.Controls.Add(this.emPayName);
            this.tpPrtFormat.Controls.Add(this.emItemAmt);
            this.tpPrtFormat.Controls.Add(this.cbPayAmt);
            this.tpPrtFormat.Controls.Add(this.emItemPrice);
            this.tpPrtFormat.Controls.Add(this.cbPayName);
            this.tpPrtFormat.Controls.Add(this.emItemNum);
            this.tpPrtFormat.Controls.Add(this.combPrtWidth);
            this.tpPrtFormat.Controls.Add(this.emItemName);
            this.tpPrtFormat.Controls.Add(this.lblPrtWidth);
            this.tpPrtFormat.Controls.Add(this.cbItemAmt);
            this.tpPrtFormat.Controls.Add(this.lblItemHeader);
            this.tpPrtFormat.Controls.Add(this.cbItemPrice);
            this.tpPrtFormat.Controls.Add(this.cbItemName);
            this.tpPrtFormat.Controls.Add(this.cbItemNum);
            this.tpPrtFormat.Location = new System.Drawing.Point(4, 26);
            this.tpPrtFormat.Name = "tpPrtFormat";
            this.tpPrtFormat.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtFormat.Size = new System.Drawing.Size(564, 472);
            this.tpPrtFormat.TabIndex = 5;
            this.tpPrtFormat.Text = "小票其它 ";
            // 
            // chkIsPrtPiece
            // 
            this.chkIsPrtPiece.AutoSize = true;
            this.chkIsPrtPiece.Location = new System.Drawing.Point(9, 421);
            this.chkIsPrtPiece.Name = "chkIsPrtPiece";
            this.chkIsPrtPiece.Size = new System.Drawing.Size(120, 16);
            this.chkIsPrtPiece.TabIndex = 75;
            this.chkIsPrtPiece.Text = "小票合计打印件数";
            this.chkIsPrtPiece.UseVisualStyleBackColor = true;
            // 
            // numPrintFJYSR
            // 
            this.numPrintFJYSR.Location = new System.Drawing.Point(179, 366);
            this.numPrintFJYSR.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numPrintFJYSR.Name = "numPrintFJYSR";
            this.numPrintFJYSR.Size = new System.Drawing.Size(38, 21);
            this.numPrintFJYSR.TabIndex = 73;
            this.numPrintFJYSR.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label185
            // 
            this.label185.AutoSize = true;
            this.label185.Location = new System.Drawing.Point(20, 368);
            this.label185.Name = "label185";
            this.label185.Size = new System.Drawing.Size(155, 12);
            this.label185.TabIndex = 74;
            this.label185.Text = " 非交易收入小票打印份数：";
            // 
            // label181
            // 
            this.label181.AutoSize = true;
            this.label181.Location = new System.Drawing.Point(287, 179);
            this.label181.Name = "label181";
            this.label181.Size = new System.Drawing.Size(185, 12);
            this.label181.TabIndex = 72;
            this.label181.Text = "小票结算合计金额打印小数位数：";
            // 
            // numSumAmt
            // 
            this.numSumAmt.Location = new System.Drawing.Point(472, 173);
            this.numSumAmt.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numSumAmt.Name = "numSumAmt";
            this.numSumAmt.Size = new System.Drawing.Size(38, 21);
            this.numSumAmt.TabIndex = 71;
            this.numSumAmt.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // chkPrtCancelAll
            // 
            this.chkPrtCancelAll.AutoSize = true;
            this.chkPrtCancelAll.Location = new System.Drawing.Point(391, 57);
            this.chkPrtCancelAll.Name = "chkPrtCancelAll";
            this.chkPrtCancelAll.Size = new System.Drawing.Size(108, 16);
            this.chkPrtCancelAll.TabIndex = 70;
            this.chkPrtCancelAll.Text = "整单取消时打印";
            this.chkPrtCancelAll.UseVisualStyleBackColor = true;
            // 
            // numPrintSISSPAY
            // 
            this.numPrintSISSPAY.Location = new System.Drawing.Point(178, 338);
            this.numPrintSISSPAY.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numPrintSISSPAY.Name = "numPrintSISSPAY";
            this.numPrintSISSPAY.Size = new System.Drawing.Size(38, 21);
            this.numPrintSISSPAY.TabIndex = 68;
            this.numPrintSISSPAY.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label147
            // 
            this.label147.AutoSize = true;
            this.label147.Location = new System.Drawing.Point(8, 340);
            this.label147.Name = "label147";
            this.label147.Size = new System.Drawing.Size(167, 12);
            this.label147.TabIndex = 69;
            this.label147.Text = "   扫码付付款小票打印份数：";
            // 
            // JCPrintNum
            // 
            this.JCPrintNum.Location = new System.Drawing.Point(119, 394);
            this.JCPrintNum.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.JCPrintNum.Name = "JCPrintNum";
            this.JCPrintNum.Size = new System.Drawing.Size(37, 21);
            this.JCPrintNum.TabIndex = 65;
            this.JCPrintNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudBillPrtNum
            // 
            this.nudBillPrtNum.Location = new System.Drawing.Point(241, 394);
            this.nudBillPrtNum.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudBillPrtNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBillPrtNum.Name = "nudBillPrtNum";
            this.nudBillPrtNum.Size = new System.Drawing.Size(42, 21);
            this.nudBillPrtNum.TabIndex = 42;
            this.nudBillPrtNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numPrintBuffer
            // 
            this.numPrintBuffer.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numPrintBuffer.Location = new System.Drawing.Point(202, 283);
            this.numPrintBuffer.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPrintBuffer.Name = "numPrintBuffer";
            this.numPrintBuffer.Size = new System.Drawing.Size(38, 21);
            this.numPrintBuffer.TabIndex = 61;
            // 
            // txtBImageAddr
            // 
            this.txtBImageAddr.Location = new System.Drawing.Point(365, 258);
            this.txtBImageAddr.Name = "txtBImageAddr";
            this.txtBImageAddr.Size = new System.Drawing.Size(124, 21);
            this.txtBImageAddr.TabIndex = 51;
            // 
            // txtLogoAddr
            // 
            this.txtLogoAddr.Location = new System.Drawing.Point(365, 217);
            this.txtLogoAddr.Name = "txtLogoAddr";
            this.txtLogoAddr.Size = new System.Drawing.Size(124, 21);
            this.txtLogoAddr.TabIndex = 47;
            // 
            // label117
            // 
            this.label117.AutoSize = true;
            this.label117.Location = new System.Drawing.Point(9, 399);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(113, 12);
            this.label117.TabIndex = 66;
            this.label117.Text = "寄存小票打印份数：";
            // 
            // label116
            // 
            this.label116.AutoSize = true;
            this.label116.Location = new System.Drawing.Point(287, 104);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(125, 12);
            this.label116.TabIndex = 64;
            this.label116.Text = "储值卡消费打印份数：";
            // 
            // numPrintWXFZFB
            // 
            this.numPrintWXFZFB.Location = new System.Drawing.Point(178, 309);
            this.numPrintWXFZFB.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numPrintWXFZFB.Name = "numPrintWXFZFB";
            this.numPrintWXFZFB.Size = new System.Drawing.Size(38, 21);
            this.numPrintWXFZFB.TabIndex = 63;
            this.numPrintWXFZFB.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label115
            // 
            this.label115.AutoSize = true;
            this.label115.Location = new System.Drawing.Point(9, 287);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(197, 12);
            this.label115.TabIndex = 62;
            this.label115.Text = "非驱动打印缓冲时间(单位：毫秒)：";
            // 
            // label114
            // 
            this.label114.AutoSize = true;
            this.label114.Location = new System.Drawing.Point(9, 313);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(173, 12);
            this.label114.TabIndex = 60;
            this.label114.Text = "微支付与支付宝付款打印份数：";
            // 
            // SavePayPrintNum
            // 
            this.SavePayPrintNum.Location = new System.Drawing.Point(424, 100);
            this.SavePayPrintNum.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.SavePayPrintNum.Name = "SavePayPrintNum";
            this.SavePayPrintNum.Size = new System.Drawing.Size(38, 21);
            this.SavePayPrintNum.TabIndex = 59;
            this.SavePayPrintNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(429, 384);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(113, 12);
            this.label96.TabIndex = 58;
            this.label96.Text = "（二维码图标预览）";
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(304, 384);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(101, 12);
            this.label95.TabIndex = 57;
            this.label95.Text = "（Logo图标预览）";
            // 
            // pbBImage
            // 
            this.pbBImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbBImage.Location = new System.Drawing.Point(424, 282);
            this.pbBImage.Name = "pbBImage";
            this.pbBImage.Size = new System.Drawing.Size(118, 98);
            this.pbBImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbBImage.TabIndex = 56;
            this.pbBImage.TabStop = false;
            // 
            // pbLogo
            // 
            this.pbLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbLogo.Location = new System.Drawing.Point(291, 282);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(118, 98);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLogo.TabIndex = 55;
            this.pbLogo.TabStop = false;
            // 
            // label94
            // 
            this.label94.ForeColor = System.Drawing.Color.Red;
            this.label94.Location = new System.Drawing.Point(283, 400);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(281, 29);
            this.label94.TabIndex = 54;
            this.label94.Text = "【注：Logo图标及二维码图标打印仅限驱动类型的打印，建议图片尺寸介于72×72~196×196之间最佳】";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(307, 261);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(59, 12);
            this.label90.TabIndex = 53;
            this.label90.Text = "图标地址:";
            // 
            // btnBImage
            // 
            this.btnBImage.Location = new System.Drawing.Point(495, 256);
            this.btnBImage.Name = "btnBImage";
            this.btnBImage.Size = new System.Drawing.Size(48, 23);
            this.btnBImage.TabIndex = 52;
            this.btnBImage.Text = "浏览";
            this.btnBImage.UseVisualStyleBackColor = true;
            this.btnBImage.Click += new System.EventHandler(this.btnBImage_Click);
            // 
            // chkBImage
            // 
            this.chkBImage.AutoSize = true;
            this.chkBImage.Location = new System.Drawing.Point(289, 240);
            this.chkBImage.Name = "chkBImage";
            this.chkBImage.Size = new System.Drawing.Size(156, 16);
            this.chkBImage.TabIndex = 50;
            this.chkBImage.Text = "打印小票底端二维码图标";
            this.chkBImage.UseVisualStyleBackColor = true;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(307, 220);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(59, 12);
            this.label57.TabIndex = 49;
            this.label57.Text = "图标地址:";
            // 
            // btnLogo
            // 
            this.btnLogo.Location = new System.Drawing.Point(495, 215);
            this.btnLogo.Name = "btnLogo";
            this.btnLogo.Size = new System.Drawing.Size(48, 23);
            this.btnLogo.TabIndex = 48;
            this.btnLogo.Text = "浏览";
            this.btnLogo.UseVisualStyleBackColor = true;
            this.btnLogo.Click += new System.EventHandler(this.btnLogo_Click);
            // 
            // chkLogo
            // 
            this.chkLogo.AutoSize = true;
            this.chkLogo.Location = new System.Drawing.Point(289, 198);
            this.chkLogo.Name = "chkLogo";
            this.chkLogo.Size = new System.Drawing.Size(144, 16);
            this.chkLogo.TabIndex = 46;
            this.chkLogo.Text = "打印小票顶端Logo图标";
            this.chkLogo.UseVisualStyleBackColor = true;
            // 
            // chkIsPrintAtOnce
            // 
            this.chkIsPrintAtOnce.AutoSize = true;
            this.chkIsPrintAtOnce.Location = new System.Drawing.Point(289, 14);
            this.chkIsPrintAtOnce.Name = "chkIsPrintAtOnce";
            this.chkIsPrintAtOnce.Size = new System.Drawing.Size(240, 16);
            this.chkIsPrintAtOnce.TabIndex = 43;
            this.chkIsPrintAtOnce.Text = "即时打印输入的商品(端口直接打印方式)";
            this.chkIsPrintAtOnce.UseVisualStyleBackColor = true;
            this.chkIsPrintAtOnce.CheckedChanged += new System.EventHandler(this.chkIsPrintAtOnce_CheckedChanged);
            // 
            // chkIsPrtHangBill
            // 
            this.chkIsPrtHangBill.AutoSize = true;
            this.chkIsPrtHangBill.Location = new System.Drawing.Point(289, 57);
            this.chkIsPrtHangBill.Name = "chkIsPrtHangBill";
            this.chkIsPrtHangBill.Size = new System.Drawing.Size(96, 16);
            this.chkIsPrtHangBill.TabIndex = 41;
            this.chkIsPrtHangBill.Text = "打印挂单凭证";
            this.chkIsPrtHangBill.UseVisualStyleBackColor = true;
            // 
            // chkIsPrtAfterPay
            // 
            this.chkIsPrtAfterPay.AutoSize = true;
            this.chkIsPrtAfterPay.Location = new System.Drawing.Point(289, 36);
            this.chkIsPrtAfterPay.Name = "chkIsPrtAfterPay";
            this.chkIsPrtAfterPay.Size = new System.Drawing.Size(132, 16);
            this.chkIsPrtAfterPay.TabIndex = 44;
            this.chkIsPrtAfterPay.Text = "销售付款后打印小票";
            this.chkIsPrtAfterPay.UseVisualStyleBackColor = true;
            this.chkIsPrtAfterPay.CheckedChanged += new System.EventHandler(this.chkIsPrtAfterPay_CheckedChanged);
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(287, 155);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(161, 12);
            this.label88.TabIndex = 45;
            this.label88.Text = "小票小计金额打印小数位数：";
            // 
            // numAmt
            // 
            this.numAmt.Location = new System.Drawing.Point(472, 149);
            this.numAmt.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numAmt.Name = "numAmt";
            this.numAmt.Size = new System.Drawing.Size(38, 21);
            this.numAmt.TabIndex = 42;
            this.numAmt.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(287, 132);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(137, 12);
            this.label87.TabIndex = 45;
            this.label87.Text = "小票单价打印小数位数：";
            // 
            // numPrice
            // 
            this.numPrice.Location = new System.Drawing.Point(424, 125);
            this.numPrice.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numPrice.Name = "numPrice";
            this.numPrice.Size = new System.Drawing.Size(38, 21);
            this.numPrice.TabIndex = 42;
            this.numPrice.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(287, 80);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(137, 12);
            this.label83.TabIndex = 45;
            this.label83.Text = "小票数量打印小数位数：";
            // 
            // numDropDown
            // 
            this.numDropDown.Location = new System.Drawing.Point(425, 75);
            this.numDropDown.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numDropDown.Name = "numDropDown";
            this.numDropDown.Size = new System.Drawing.Size(38, 21);
            this.numDropDown.TabIndex = 42;
            this.numDropDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(155, 399);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(89, 12);
            this.label16.TabIndex = 45;
            this.label16.Text = "小票打印份数：";
            // 
            // emPayTips
            // 
            this.emPayTips.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emPayTips.Location = new System.Drawing.Point(173, 195);
            this.emPayTips.Mask = "99";
            this.emPayTips.Name = "emPayTips";
            this.emPayTips.PromptChar = ' ';
            this.emPayTips.Size = new System.Drawing.Size(45, 21);
            this.emPayTips.TabIndex = 9;
            this.emPayTips.Text = "10";
            // 
            // cbPayTips
            // 
            this.cbPayTips.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbPayTips.Enabled = false;
            this.cbPayTips.Location = new System.Drawing.Point(27, 196);
            this.cbPayTips.Name = "cbPayTips";
            this.cbPayTips.Size = new System.Drawing.Size(114, 16);
            this.cbPayTips.TabIndex = 8;
            this.cbPayTips.Text = "付款 ";
            this.cbPayTips.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(21, 174);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(213, 23);
            this.label8.TabIndex = 40;
            this.label8.Text = "______________________________________________________________________________________________";
            // 
            // emPayAmt
            // 
            this.emPayAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emPayAmt.Location = new System.Drawing.Point(173, 249);
            this.emPayAmt.Mask = "99";
            this.emPayAmt.Name = "emPayAmt";
            this.emPayAmt.PromptChar = ' ';
            this.emPayAmt.Size = new System.Drawing.Size(45, 21);
            this.emPayAmt.TabIndex = 13;
            this.emPayAmt.Text = "10";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(21, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(213, 23);
            this.label7.TabIndex = 39;
            this.label7.Text = "______________________________________________________________________________________________";
            // 
            // emPayName
            // 
            this.emPayName.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emPayName.Location = new System.Drawing.Point(173, 222);
            this.emPayName.Mask = "99";
            this.emPayName.Name = "emPayName";
            this.emPayName.PromptChar = ' ';
            this.emPayName.Size = new System.Drawing.Size(45, 21);
            this.emPayName.TabIndex = 11;
            this.emPayName.Text = "20";
            // 
            // emItemAmt
            // 
            this.emItemAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emItemAmt.Location = new System.Drawing.Point(173, 153);
            this.emItemAmt.Mask = "99";
            this.emItemAmt.Name = "emItemAmt";
            this.emItemAmt.PromptChar = ' ';
            this.emItemAmt.Size = new System.Drawing.Size(45, 21);
            this.emItemAmt.TabIndex = 7;
            this.emItemAmt.Text = "8";
            // 
            // cbPayAmt
            // 
            this.cbPayAmt.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbPayAmt.Location = new System.Drawing.Point(27, 250);
            this.cbPayAmt.Name = "cbPayAmt";
            this.cbPayAmt.Size = new System.Drawing.Size(114, 16);
            this.cbPayAmt.TabIndex = 12;
            this.cbPayAmt.Text = "付款金额     ";
            this.cbPayAmt.UseVisualStyleBackColor = true;
            // 
            // emItemPrice
            // 
            this.emItemPrice.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emItemPrice.Location = new System.Drawing.Point(173, 128);
            this.emItemPrice.Mask = "99";
            this.emItemPrice.Name = "emItemPrice";
            this.emItemPrice.PromptChar = ' ';
            this.emItemPrice.Size = new System.Drawing.Size(45, 21);
            this.emItemPrice.TabIndex = 5;
            this.emItemPrice.Text = "8";
            // 
            // cbPayName
            // 
            this.cbPayName.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbPayName.Location = new System.Drawing.Point(27, 223);
            this.cbPayName.Name = "cbPayName";
            this.cbPayName.Size = new System.Drawing.Size(114, 16);
            this.cbPayName.TabIndex = 10;
            this.cbPayName.Text = "付款名称     ";
            this.cbPayName.UseVisualStyleBackColor = true;
            // 
            // emItemNum
            // 
            this.emItemNum.HidePromptOnLeave = true;
            this.emItemNum.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emItemNum.Location = new System.Drawing.Point(173, 101);
            this.emItemNum.Mask = "99";
            this.emItemNum.Name = "emItemNum";
            this.emItemNum.PromptChar = ' ';
            this.emItemNum.Size = new System.Drawing.Size(45, 21);
            this.emItemNum.TabIndex = 3;
            this.emItemNum.Text = "6";
            // 
            // combPrtWidth
            // 
            this.combPrtWidth.FormattingEnabled = true;
            this.combPrtWidth.Location = new System.Drawing.Point(87, 14);
            this.combPrtWidth.Name = "combPrtWidth";
            this.combPrtWidth.Size = new System.Drawing.Size(138, 20);
            this.combPrtWidth.TabIndex = 35;
            this.combPrtWidth.SelectedIndexChanged += new System.EventHandler(this.combPrtWidth_SelectedIndexChanged);
            // 
            // emItemName
            // 
            this.emItemName.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emItemName.Location = new System.Drawing.Point(173, 74);
            this.emItemName.Mask = "99";
            this.emItemName.Name = "emItemName";
            this.emItemName.PromptChar = ' ';
            this.emItemName.Size = new System.Drawing.Size(45, 21);
            this.emItemName.TabIndex = 1;
            this.emItemName.Text = "10";
            // 
            // lblPrtWidth
            // 
            this.lblPrtWidth.AutoSize = true;
            this.lblPrtWidth.Location = new System.Drawing.Point(27, 18);
            this.lblPrtWidth.Name = "lblPrtWidth";
            this.lblPrtWidth.Size = new System.Drawing.Size(65, 12);
            this.lblPrtWidth.TabIndex = 36;
            this.lblPrtWidth.Text = "小票总宽：";
            // 
            // cbItemAmt
            // 
            this.cbItemAmt.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbItemAmt.Location = new System.Drawing.Point(27, 155);
            this.cbItemAmt.Name = "cbItemAmt";
            this.cbItemAmt.Size = new System.Drawing.Size(114, 16);
            this.cbItemAmt.TabIndex = 6;
            this.cbItemAmt.Text = "小计           ";
            this.cbItemAmt.UseVisualStyleBackColor = true;
            // 
            // lblItemHeader
            // 
            this.lblItemHeader.AutoSize = true;
            this.lblItemHeader.Location = new System.Drawing.Point(22, 58);
            this.lblItemHeader.Name = "lblItemHeader";
            this.lblItemHeader.Size = new System.Drawing.Size(209, 12);
            this.lblItemHeader.TabIndex = 0;
            this.lblItemHeader.Text = " 项目           打印    宽度(字符)";
            // 
            // cbItemPrice
            // 
            this.cbItemPrice.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbItemPrice.Location = new System.Drawing.Point(27, 130);
            this.cbItemPrice.Name = "cbItemPrice";
            this.cbItemPrice.Size = new System.Drawing.Size(114, 16);
            this.cbItemPrice.TabIndex = 4;
            this.cbItemPrice.Text = "单价           ";
            this.cbItemPrice.UseVisualStyleBackColor = true;
            // 
            // cbItemName
            // 
            this.cbItemName.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbItemName.Enabled = false;
            this.cbItemName.Location = new System.Drawing.Point(27, 76);
            this.cbItemName.Name = "cbItemName";
            this.cbItemName.Size = new System.Drawing.Size(114, 16);
            this.cbItemName.TabIndex = 0;
            this.cbItemName.Text = "品名/货号";
            this.cbItemName.UseVisualStyleBackColor = true;
            // 
            // cbItemNum
            // 
            this.cbItemNum.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbItemNum.Location = new System.Drawing.Point(27, 103);
            this.cbItemNum.Name = "cbItemNum";
            this.cbItemNum.Size = new System.Drawing.Size(114, 16);
            this.cbItemNum.TabIndex = 2;
            this.cbItemNum.Text = "数量           ";
            this.cbItemNum.UseVisualStyleBackColor = true;

            //
            // tpPrtFooter
            //
            this.tpPrtFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpPrtFooter.Controls.Add(this.chkEleTicket);
            this.tpPrtFooter.Controls.Add(this.gbxEleTicket);
            this.tpPrtFooter.Controls.Add(this.label184);
            this.tpPrtFooter.Controls.Add(this.label183);
            this.tpPrtFooter.Controls.Add(this.txtPrintGuideChange);
            this.tpPrtFooter.Controls.Add(this.txtPrintReceptChange);
            this.tpPrtFooter.Controls.Add(this.ckPrintGuideChange);
            this.tpPrtFooter.Controls.Add(this.ckPrintReceptChange);
            this.tpPrtFooter.Controls.Add(this.ckPrintGuideNo);
            this.tpPrtFooter.Controls.Add(this.ckPrintReceptNo);
            this.tpPrtFooter.Controls.Add(this.chkSendAmt);
            this.tpPrtFooter.Controls.Add(this.chkPrtCertBags);
            this.tpPrtFooter.Controls.Add(this.groupBox13);
            this.tpPrtFooter.Controls.Add(this.panel5);
            this.tpPrtFooter.Controls.Add(this.labMemo);
            this.tpPrtFooter.Controls.Add(this.chkPrtGiftCert);
            this.tpPrtFooter.Controls.Add(this.chkPrnRealAmt);
            this.tpPrtFooter.Controls.Add(this.cbbPrtEVMETOR);
            this.tpPrtFooter.Controls.Add(this.numEmptyline);
            this.tpPrtFooter.Controls.Add(this.label20);
            this.tpPrtFooter.Controls.Add(this.cbbPayOtherZh);
            this.tpPrtFooter.Controls.Add(this.chkPosPrintChg);
            this.tpPrtFooter.Controls.Add(this.chkPrtNoSpec);
            this.tpPrtFooter.Controls.Add(this.chkPrtAllAmt);
            this.tpPrtFooter.Controls.Add(this.chkIsPrtDis);
            this.tpPrtFooter.Controls.Add(this.chkPosPrtChange);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign6);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign5);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot6);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot5);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot4);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot3);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot2);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot1);
            this.tpPrtFooter.Controls.Add(this.label14);
            this.tpPrtFooter.Controls.Add(this.label15);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign4);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign3);
            this.tpPrtFooter.Controls.Add(this.label9);
            this.tpPrtFooter.Controls.Add(this.label11);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign2);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign1);
            this.tpPrtFooter.Controls.Add(this.label12);
            this.tpPrtFooter.Controls.Add(this.label13);
            this.tpPrtFooter.Location = new System.Drawing.Point(4, 26);
            this.tpPrtFooter.Name = "tpPrtFooter";
            this.tpPrtFooter.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtFooter.Size = new System.Drawing.Size(564, 472);
            this.tpPrtFooter.TabIndex = 4;
            this.tpPrtFooter.Text = "小票票尾 ";
            // 
            // chkEleTicket
            // 
            this.chkEleTicket.AutoSize = true;
            this.chkEleTicket.Location = new System.Drawing.Point(314, 286);
            this.chkEleTicket.Name = "chkEleTicket";
            this.chkEleTicket.Size = new System.Drawing.Size(96, 16);
            this.chkEleTicket.TabIndex = 164;
            this.chkEleTicket.Text = "打印电子发票";
            this.chkEleTicket.UseVisualStyleBackColor = true;
            this.chkEleTicket.CheckedChanged += new System.EventHandler(this.chkEleTicket_CheckedChanged);
            // 
            // gbxEleTicket
            // 
            this.gbxEleTicket.Controls.Add(this.rbSaleAll);
            this.gbxEleTicket.Controls.Add(this.rbBillQuery);
            this.gbxEleTicket.Location = new System.Drawing.Point(406, 275);
            this.gbxEleTicket.Name = "gbxEleTicket";
            this.gbxEleTicket.Size = new System.Drawing.Size(135, 36);
            this.gbxEleTicket.TabIndex = 163;
            this.gbxEleTicket.TabStop = false;
            // 
            // rbSaleAll
            // 
            this.rbSaleAll.AutoSize = true;
            this.rbSaleAll.Location = new System.Drawing.Point(81, 9);
            this.rbSaleAll.Name = "rbSaleAll";
            this.rbSaleAll.Size = new System.Drawing.Size(47, 16);
            this.rbSaleAll.TabIndex = 140;
            this.rbSaleAll.TabStop = true;
            this.rbSaleAll.Tag = "2";
            this.rbSaleAll.Text = "销售";
            this.rbSaleAll.UseVisualStyleBackColor = true;
            // 
            // rbBillQuery
            // 
            this.rbBillQuery.AutoSize = true;
            this.rbBillQuery.Location = new System.Drawing.Point(10, 10);
            this.rbBillQuery.Name = "rbBillQuery";
            this.rbBillQuery.Size = new System.Drawing.Size(71, 16);
            this.rbBillQuery.TabIndex = 141;
            this.rbBillQuery.TabStop = true;
            this.rbBillQuery.Tag = "1";
            this.rbBillQuery.Text = "交易查询";
            this.rbBillQuery.UseVisualStyleBackColor = true;
            // 
            // label184
            // 
            this.label184.AutoSize = true;
            this.label184.Location = new System.Drawing.Point(440, 421);
            this.label184.Name = "label184";
            this.label184.Size = new System.Drawing.Size(29, 12);
            this.label184.TabIndex = 162;
            this.label184.Text = "代替";
            // 
            // label183
            // 
            this.label183.AutoSize = true;
            this.label183.Location = new System.Drawing.Point(440, 397);
            this.label183.Name = "label183";
            this.label183.Size = new System.Drawing.Size(29, 12);
            this.label183.TabIndex = 161;
            this.label183.Text = "代替";
            // 
            // txtPrintGuideChange
            // 
            this.txtPrintGuideChange.Location = new System.Drawing.Point(284, 416);
            this.txtPrintGuideChange.Name = "txtPrintGuideChange";
            this.txtPrintGuideChange.Size = new System.Drawing.Size(150, 21);
            this.txtPrintGuideChange.TabIndex = 160;
            this.txtPrintGuideChange.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // txtPrintReceptChange
            // 
            this.txtPrintReceptChange.Location = new System.Drawing.Point(284, 392);
            this.txtPrintReceptChange.Name = "txtPrintReceptChange";
            this.txtPrintReceptChange.Size = new System.Drawing.Size(150, 21);
            this.txtPrintReceptChange.TabIndex = 159;
            this.txtPrintReceptChange.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // ckPrintGuideChange
            // 
            this.ckPrintGuideChange.AutoSize = true;
            this.ckPrintGuideChange.Location = new System.Drawing.Point(129, 420);
            this.ckPrintGuideChange.Name = "ckPrintGuideChange";
            this.ckPrintGuideChange.Size = new System.Drawing.Size(156, 16);
            this.ckPrintGuideChange.TabIndex = 158;
            this.ckPrintGuideChange.Text = "小票中导游编号名称使用";
            this.ckPrintGuideChange.UseVisualStyleBackColor = true;
            // 
            // ckPrintReceptChange
            // 
            this.ckPrintReceptChange.AutoSize = true;
            this.ckPrintReceptChange.Location = new System.Drawing.Point(129, 396);
            this.ckPrintReceptChange.Name = "ckPrintReceptChange";
            this.ckPrintReceptChange.Size = new System.Drawing.Size(156, 16);
            this.ckPrintReceptChange.TabIndex = 157;
            this.ckPrintReceptChange.Text = "小票中接待单号名称使用";
            this.ckPrintReceptChange.UseVisualStyleBackColor = true;
            // 
            // ckPrintGuideNo
            // 
            this.ckPrintGuideNo.AutoSize = true;
            this.ckPrintGuideNo.Location = new System.Drawing.Point(26, 420);
            this.ckPrintGuideNo.Name = "ckPrintGuideNo";
            this.ckPrintGuideNo.Size = new System.Drawing.Size(96, 16);
            this.ckPrintGuideNo.TabIndex = 156;
            this.ckPrintGuideNo.Text = "打印导游编号";
            this.ckPrintGuideNo.UseVisualStyleBackColor = true;
            // 
            // ckPrintReceptNo
            // 
            this.ckPrintReceptNo.AutoSize = true;
            this.ckPrintReceptNo.Location = new System.Drawing.Point(26, 396);
            this.ckPrintReceptNo.Name = "ckPrintReceptNo";
            this.ckPrintReceptNo.Size = new System.Drawing.Size(96, 16);
            this.ckPrintReceptNo.TabIndex = 151;
            this.ckPrintReceptNo.Text = "打印接待单号";
            this.ckPrintReceptNo.UseVisualStyleBackColor = true;
            // 
            // chkSendAmt
            // 
            this.chkSendAmt.AutoSize = true;
            this.chkSendAmt.Location = new System.Drawing.Point(314, 264);
            this.chkSendAmt.Name = "chkSendAmt";
            this.chkSendAmt.Size = new System.Drawing.Size(120, 16);
            this.chkSendAmt.TabIndex = 155;
            this.chkSendAmt.Text = "赠送金额独立打印";
            this.chkSendAmt.UseVisualStyleBackColor = true;
            // 
            // chkPrtCertBags
            // 
            this.chkPrtCertBags.AutoSize = true;
            this.chkPrtCertBags.Location = new System.Drawing.Point(153, 308);
            this.chkPrtCertBags.Name = "chkPrtCertBags";
            this.chkPrtCertBags.Size = new System.Drawing.Size(312, 16);
            this.chkPrtCertBags.TabIndex = 154;
            this.chkPrtCertBags.Text = "是否打印券包明细内容(需同时勾选打印礼券发放信息)";
            this.chkPrtCertBags.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.chkPrtcustinfo);
            this.groupBox13.Controls.Add(this.chkPrtcustmemo);
            this.groupBox13.Controls.Add(this.chkPrtcustadd);
            this.groupBox13.Location = new System.Drawing.Point(307, 198);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(210, 65);
            this.groupBox13.TabIndex = 153;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "挂账打印设置";
            // 
            // chkPrtcustinfo
            // 
            this.chkPrtcustinfo.AutoSize = true;
            this.chkPrtcustinfo.Location = new System.Drawing.Point(7, 20);
            this.chkPrtcustinfo.Name = "chkPrtcustinfo";
            this.chkPrtcustinfo.Size = new System.Drawing.Size(180, 16);
            this.chkPrtcustinfo.TabIndex = 150;
            this.chkPrtcustinfo.Text = "打印客户名称、联系人及电话";
            this.chkPrtcustinfo.UseVisualStyleBackColor = true;
            // 
            // chkPrtcustmemo
            // 
            this.chkPrtcustmemo.AutoSize = true;
            this.chkPrtcustmemo.Location = new System.Drawing.Point(112, 42);
            this.chkPrtcustmemo.Name = "chkPrtcustmemo";
            this.chkPrtcustmemo.Size = new System.Drawing.Size(96, 16);
            this.chkPrtcustmemo.TabIndex = 151;
            this.chkPrtcustmemo.Text = "打印客户备注";
            this.chkPrtcustmemo.UseVisualStyleBackColor = true;
            // 
            // chkPrtcustadd
            // 
            this.chkPrtcustadd.AutoSize = true;
            this.chkPrtcustadd.Location = new System.Drawing.Point(8, 42);
            this.chkPrtcustadd.Name = "chkPrtcustadd";
            this.chkPrtcustadd.Size = new System.Drawing.Size(96, 16);
            this.chkPrtcustadd.TabIndex = 152;
            this.chkPrtcustadd.Text = "打印客户地址";
            this.chkPrtcustadd.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.txtPrtGiftmemo);
            this.panel5.Controls.Add(this.chkPrtGiftmemo);
            this.panel5.Controls.Add(this.chkPrtGiftuseamt);
            this.panel5.Controls.Add(this.chkPrtGiftweek);
            this.panel5.Controls.Add(this.grCoupon);
            this.panel5.Controls.Add(this.chkPrtGiftvailddate);
            this.panel5.Controls.Add(this.labCouponPrintType);
            this.panel5.Location = new System.Drawing.Point(26, 330);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(515, 57);
            this.panel5.TabIndex = 146;
            // 
            // txtPrtGiftmemo
            // 
            this.txtPrtGiftmemo.Location = new System.Drawing.Point(217, 26);
            this.txtPrtGiftmemo.Name = "txtPrtGiftmemo";
            this.txtPrtGiftmemo.Size = new System.Drawing.Size(286, 21);
            this.txtPrtGiftmemo.TabIndex = 147;
            this.txtPrtGiftmemo.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // chkPrtGiftmemo
            // 
            this.chkPrtGiftmemo.AutoSize = true;
            this.chkPrtGiftmemo.Location = new System.Drawing.Point(6, 28);
            this.chkPrtGiftmemo.Name = "chkPrtGiftmemo";
            this.chkPrtGiftmemo.Size = new System.Drawing.Size(84, 16);
            this.chkPrtGiftmemo.TabIndex = 150;
            this.chkPrtGiftmemo.Text = "打印券说明";
            this.chkPrtGiftmemo.UseVisualStyleBackColor = true;
            this.chkPrtGiftmemo.CheckedChanged += new System.EventHandler(this.chkPrtGiftmemo_CheckedChanged);
            // 
            // chkPrtGiftuseamt
            // 
            this.chkPrtGiftuseamt.AutoSize = true;
            this.chkPrtGiftuseamt.Location = new System.Drawing.Point(91, 28);
            this.chkPrtGiftuseamt.Name = "chkPrtGiftuseamt";
            this.chkPrtGiftuseamt.Size = new System.Drawing.Size(120, 16);
            this.chkPrtGiftuseamt.TabIndex = 149;
            this.chkPrtGiftuseamt.Text = "打印最低用消费额";
            this.chkPrtGiftuseamt.UseVisualStyleBackColor = true;
            // 
            // chkPrtGiftweek
            // 
            this.chkPrtGiftweek.AutoSize = true;
            this.chkPrtGiftweek.Location = new System.Drawing.Point(383, 6);
            this.chkPrtGiftweek.Name = "chkPrtGiftweek";
            this.chkPrtGiftweek.Size = new System.Drawing.Size(84, 16);
            this.chkPrtGiftweek.TabIndex = 148;
            this.chkPrtGiftweek.Text = "打印使用日";
            this.chkPrtGiftweek.UseVisualStyleBackColor = true;
            // 
            // grCoupon
            // 
            this.grCoupon.Controls.Add(this.rdoJustText);
            this.grCoupon.Controls.Add(this.rdoTextAndBarCode);
            this.grCoupon.Controls.Add(this.rdoTextAndQrCode);
            this.grCoupon.Location = new System.Drawing.Point(39, -4);
            this.grCoupon.Name = "grCoupon";
            this.grCoupon.Size = new System.Drawing.Size(249, 29);
            this.grCoupon.TabIndex = 143;
            this.grCoupon.TabStop = false;
            // 
            // rdoJustText
            // 
            this.rdoJustText.AutoSize = true;
            this.rdoJustText.Location = new System.Drawing.Point(6, 11);
            this.rdoJustText.Name = "rdoJustText";
            this.rdoJustText.Size = new System.Drawing.Size(47, 16);
            this.rdoJustText.TabIndex = 139;
            this.rdoJustText.TabStop = true;
            this.rdoJustText.Tag = "0";
            this.rdoJustText.Text = "文字";
            this.rdoJustText.UseVisualStyleBackColor = true;
            // 
            // rdoTextAndBarCode
            // 
            this.rdoTextAndBarCode.AutoSize = true;
            this.rdoTextAndBarCode.Location = new System.Drawing.Point(55, 11);
            this.rdoTextAndBarCode.Name = "rdoTextAndBarCode";
            this.rdoTextAndBarCode.Size = new System.Drawing.Size(95, 16);
        }
    }
}
