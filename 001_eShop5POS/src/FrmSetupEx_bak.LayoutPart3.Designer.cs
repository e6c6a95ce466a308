using System.Drawing;
using System.Windows.Forms;
using static eShop5POS.SetupPageLayout;

namespace eShop5POS
{
    public partial class FrmSetupEx_bak : FrmBase
    {
        /// <summary>
        /// 系统功能、查询功能页的按键，快捷键提示，标签明细、标签打印机、厨房打印、双屏页
        /// </summary>
        private void InitializeComponentPart3()
        {
            PreviewKeyDownEventHandler keyDown = this.btnKeyPreviewKeyDown;
            this.btnfood.UseVisualStyleBackColor = true;
            this.btnfood.PreviewKeyDown += keyDown;
            LayCheck(this.labFood, "labFood", "餐饮", 30, 280, 278);
            LayCheck(this.label166, "label166", "开钱箱", 398, 25, 323);
            LayFuncKey(this.btnChangeCard, "btnChangeCard", this.lbChangeCard, "lbChangeCard", "ccd|换卡", 40, 20, 332, keyDown);
            LayFuncKey(this.btnLGQAmt, "btnLGQAmt", this.label129, "label129", "lgq|领购券", 219, 20, 334, keyDown);
            LayFuncKey(this.btnfaka, "btnfaka", this.lbfaka, "lbfaka", "faka|发卡", 40, 71, 336, keyDown);
            LayFuncKey(this.btnGetWgt, "btnGetWgt", this.label131, "label131", "slq|连称", 219, 71, 338, keyDown);
            LayFuncKey(this.buttonEx3, "buttonEx3", this.label81, "label81", "dwn|数据下载", 398, 71, 340, keyDown);
            LayFuncKey(this.btnchz, "btnchz", this.label79, "label79", "chz|充值", 40, 122, 342, keyDown);
            LayFuncKey(this.buttonEx30, "buttonEx30", this.label169, "label169", "yjdl|一键登录", 219, 122, 344, keyDown);
            LayFuncKey(this.buttonEx17, "buttonEx17", this.label171, "label171", "gsh|挂账回款", 398, 122, 346, keyDown);
            LayFuncKey(this.btnHung, "btnHung", this.label52, "label52", "gdj|挂单", 40, 181, 348, keyDown);
            LayFuncKey(this.btnSaler, "btnSaler", this.label53, "label53", "dou|营业员", 219, 181, 350, keyDown);
            LayFuncKey(this.btnRecoveryData, "btnRecoveryData", this.lbRecoveryData, "lbRecoveryData", "reco|数据恢复", 219, 230, 352, keyDown);
            LayFuncKey(this.btnCustSend, "btnCustSend", this.labCustSend, "labCustSend", "csed|外送", 398, 230, 354, keyDown);
            LayFuncKey(this.btnPickUp, "btnPickUp", this.labPickUp, "labPickUp", "opu|蛋糕取货", 219, 275, 356, keyDown);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.AddRange(new Control[] { this.buttonEx44, this.label48, this.label173, this.btnQuery, this.btnbal, this.label172, this.lbbal, this.buttonEx43, this.btnVsq, this.label113 });
            this.tabPage7.Location = new System.Drawing.Point(4, 27);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(550, 391);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "查询功能";
            this.tabPage7.UseVisualStyleBackColor = true;
            LayFuncKey(this.buttonEx44, "buttonEx44", this.label48, "label48", "vipq|会员查询", 40, 20, 360, keyDown);
            LayFuncKey(this.btnQuery, "btnQuery", this.label173, "label173", "lok|交易查询", 219, 20, 362, keyDown);
            LayFuncKey(this.buttonEx43, "buttonEx43", this.label172, "label172", "itq|商品查询", 398, 20, 364, keyDown);
            LayFuncKey(this.btnbal, "btnbal", this.lbbal, "lbbal", "bal|会员余额", 40, 71, 366, keyDown);
            LayFuncKey(this.btnVsq, "btnVsq", this.label113, "label113", "vsq|会员交易", 219, 71, 368, keyDown);
            // 
            // lblTips
            // 
            this.lblTips.Location = new System.Drawing.Point(230, 430);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(320, 14);
            this.lblTips.TabIndex = 334;
            this.lblTips.Text = "提示信息：";
            this.lblTips.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tpSBDetail
            // 
            LayPage(this.tpSBDetail, "tpSBDetail", "标签明细", 20);
            this.tpSBDetail.Controls.AddRange(new Control[] { this.chkLSheetNoBig, this.chxLCardNo, this.chkLTel, this.chkLMethod, this.txtLBranch, this.chkLBranch, this.chkLDate, this.chkLQty, this.chkLPrice, this.chkLItemName, this.chkLSheetNo, this.label134 });
            LayCheck(this.chkLSheetNo, "chkLSheetNo", "打印单号", 40, 50, 0);
            LayCheck(this.chkLSheetNoBig, "chkLSheetNoBig", "单号大字体", 240, 50, 1);
            LayCheck(this.chkLItemName, "chkLItemName", "打印品名", 40, 90, 2);
            LayCheck(this.chkLPrice, "chkLPrice", "打印单价", 240, 90, 3);
            LayCheck(this.chkLQty, "chkLQty", "打印数量", 40, 130, 4);
            LayCheck(this.chkLDate, "chkLDate", "打印日期", 240, 130, 5);
            LayCheck(this.chkLMethod, "chkLMethod", "打印做法", 40, 170, 6);
            LayCheck(this.chkLTel, "chkLTel", "打印电话", 240, 170, 7);
            LayCheck(this.chkLBranch, "chkLBranch", "打印门店", 40, 210, 8);
            this.txtLBranch.ForeColor = System.Drawing.Color.Gray;
            this.txtLBranch.Location = new System.Drawing.Point(140, 208);
            this.txtLBranch.Name = "txtLBranch";
            this.txtLBranch.Size = new System.Drawing.Size(150, 21);
            this.txtLBranch.TabIndex = 9;
            this.txtLBranch.Text = "门店:";
            LayCheck(this.chxLCardNo, "chxLCardNo", "打印会员卡号", 40, 250, 10);
            this.label134.AutoSize = true;
            this.label134.ForeColor = System.Drawing.Color.Blue;
            this.label134.Location = new System.Drawing.Point(38, 20);
            this.label134.Name = "label134";
            this.label134.TabIndex = 11;
            this.label134.Text = "勾选要打印在标签上的内容：";
            // 
            // tpSbPrinter
            // 
            LayPage(this.tpSbPrinter, "tpSbPrinter", "标签打印设置", 19);
            this.tpSbPrinter.Controls.AddRange(new Control[] { this.txtSBPrinterName, this.txtSBFontH, this.txtSBPaperW, this.txtSBPaperH, this.lblSBPrinterName, this.lblFontHeight, this.lblSBPaperWidth, this.lblSBPaperHeight, this.cbxSBPort, this.lblSBPort, this.cbxSBType, this.lblSBtype });
            LayLabel(this.lblSBtype, "lblSBtype", "打印机型号：", 30, 33);
            this.cbxSBType.FormattingEnabled = true;
            this.cbxSBType.Items.AddRange(new object[] { "NONE", "托利多ISMART-EVO", "中科英泰ACS-S500" });
            LayBox(this.cbxSBType, "cbxSBType", 130, 30, 220, 0);
            this.cbxSBType.SelectedIndexChanged += new System.EventHandler(this.cbxSBType_SelectedIndexChanged);
            LayLabel(this.lblSBPort, "lblSBPort", "打印端口：", 30, 73);
            this.cbxSBPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSBPort.Items.AddRange(new object[] { "NONE", "COM1", "COM2", "COM3", "COM4", "COM5", "COM6", "LPT1", "LPT2", "USB" });
            LayBox(this.cbxSBPort, "cbxSBPort", 130, 70, 120, 1);
            this.cbxSBPort.SelectedIndexChanged += new System.EventHandler(this.cbxSBPort_SelectedIndexChanged);
            LayLabel(this.lblSBPrinterName, "lblSBPrinterName", "驱动名称：", 270, 73);
            LayBox(this.txtSBPrinterName, "txtSBPrinterName", 350, 70, 180, 2);
            LayLabel(this.lblSBPaperWidth, "lblSBPaperWidth", "标签宽度(mm)：", 30, 113);
            LayBox(this.txtSBPaperW, "txtSBPaperW", 130, 110, 80, 3);
            LayLabel(this.lblSBPaperHeight, "lblSBPaperHeight", "标签高度(mm)：", 270, 113);
            LayBox(this.txtSBPaperH, "txtSBPaperH", 370, 110, 80, 4);
            LayLabel(this.lblFontHeight, "lblFontHeight", "行高：", 30, 153);
            LayBox(this.txtSBFontH, "txtSBFontH", 130, 150, 80, 5);
            // 
            // tpPageKitchen
            // 
            LayPage(this.tpPageKitchen, "tpPageKitchen", "厨房打印设置", 18);
            this.tpPageKitchen.Controls.AddRange(new Control[] { this.label188, this.cbxKichenFontType, this.label186, this.numKichenFontSize, this.label187, this.txtfoodprintlastnum, this.ckbfoodprintlast, this.ckbSinglePrint, this.cbxKitchenStyle4, this.lblPrint4Form, this.cbxKitchenPrinter4, this.lblKCP4, this.cbxKitchenStyle3, this.lblPrint3Form, this.cbxKitchenPrinter3, this.lblKCP3, this.cbxKitchenStyle2, this.lblPrint2Form, this.cbxKitchenPrinter2, this.lblKCP2, this.cbxKitchenStyle1, this.lblPrint1Form, this.cbxKitchenPrinter1, this.lblKCP1, this.buttonEx1, this.label37 });
            this.buttonEx1.Enabled = false;
            this.buttonEx1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx1.Location = new System.Drawing.Point(20, 12);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(520, 26);
            this.buttonEx1.TabIndex = 0;
            this.buttonEx1.Text = "厨打打印机";
            this.buttonEx1.UseVisualStyleBackColor = true;
            ComboBox[] printers = { this.cbxKitchenPrinter1, this.cbxKitchenPrinter2, this.cbxKitchenPrinter3, this.cbxKitchenPrinter4 };
            ComboBox[] styles = { this.cbxKitchenStyle1, this.cbxKitchenStyle2, this.cbxKitchenStyle3, this.cbxKitchenStyle4 };
            Label[] prtLabels = { this.lblKCP1, this.lblKCP2, this.lblKCP3, this.lblKCP4 };
            Label[] styleLabels = { this.lblPrint1Form, this.lblPrint2Form, this.lblPrint3Form, this.lblPrint4Form };
            for (int i = 0; i < 4; i++)
            {
                int y = 55 + i * 40;
                LayLabel(prtLabels[i], "lblKCP" + (i + 1), "打印机" + (i + 1) + "：", 30, y + 3);
                printers[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                LayBox(printers[i], "cbxKitchenPrinter" + (i + 1), 110, y, 220, 1 + i * 2);
                LayLabel(styleLabels[i], "lblPrint" + (i + 1) + "Form", "格式：", 350, y + 3);
                styles[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                styles[i].Items.AddRange(new object[] { "58mm", "80mm" });
                LayBox(styles[i], "cbxKitchenStyle" + (i + 1), 400, y, 100, 2 + i * 2);
            }
            LayLabel(this.label188, "label188", "字体：", 30, 223);
            this.cbxKichenFontType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxKichenFontType.Items.AddRange(new object[] { "宋体", "Arial", "黑体", "楷体", "微软雅黑" });
            LayBox(this.cbxKichenFontType, "cbxKichenFontType", 110, 220, 120, 9);
            LayLabel(this.label186, "label186", "字体大小：", 260, 223);
            this.numKichenFontSize.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.numKichenFontSize.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numKichenFontSize.Value = new decimal(new int[] { 10, 0, 0, 0 });
            LayBox(this.numKichenFontSize, "numKichenFontSize", 340, 220, 60, 10);
            LayCheck(this.ckbSinglePrint, "ckbSinglePrint", "一菜一单打印", 30, 263, 11);
            LayCheck(this.ckbfoodprintlast, "ckbfoodprintlast", "打印最近", 30, 303, 12);
            this.txtfoodprintlastnum.Value = new decimal(new int[] { 5, 0, 0, 0 });
            LayBox(this.txtfoodprintlastnum, "txtfoodprintlastnum", 130, 300, 60, 13);
            LayLabel(this.label187, "label187", "单", 200, 303);
            this.label37.ForeColor = System.Drawing.Color.Blue;
            LayLabel(this.label37, "label37", "打印机选NONE表示不使用该厨打打印机", 30, 343);
            // 
            // label119
            // 
            LayLabel(this.label119, "label119", "最近           天，销量前             名", 20, 389);
            // 
            // tpDouble
            // 
            LayPage(this.tpDouble, "tpDouble", "双屏", 16);
            this.tpDouble.Controls.AddRange(new Control[] { this.AllPlayDown, this.IncPicDown, this.AllPicDown, this.IsAutoDownPic, this.btnNewDoubleSet, this.cbxUsePicBox, this.cbDouble, this.groupBox2, this.groupBox5, this.groupBox6, this.groupBox7 });
            LayButton(this.btnNewDoubleSet, "btnNewDoubleSet", "启动双屏", 9, 8, 0, 110, this.btnNewDoubleSet_Click);
            LayButton(this.AllPlayDown, "AllPlayDown", "同步播放数据", 129, 8, 1, 110, this.AllPlayDown_Click);
            LayCheck(this.cbxUsePicBox, "cbxUsePicBox", "双屏显示商品图片", 9, 44, 2);
            LayCheck(this.IsAutoDownPic, "IsAutoDownPic", "自动下载商品图片", 180, 44, 3);
            LayButton(this.AllPicDown, "AllPicDown", "全部下载图片", 9, 66, 4, 110, this.AllPicDown_Click);
            LayButton(this.IncPicDown, "IncPicDown", "增量下载图片", 129, 66, 5, 110, this.IncPicDown_Click);
            LayGroup(this.groupBox6, "groupBox6", "双屏播放列表", 118, 23, new Control[] { this.buttonExBUpdate, this.buttonExB3, this.buttonExB4, this.buttonExB2, this.buttonExB1, this.dgvB });
            this.flow_id.HeaderText = "序号";
            this.flow_id.Name = "flow_id";
            this.flow_id.Width = 40;

            this.filename.HeaderText = "文件名";
            this.filename.Name = "filename";
            this.filename.Width = 305;

            this.hdManageList.HeaderText = "总部统一管理";
            this.hdManageList.Name = "hdManageList";

            this.dgvB.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle()
            {
                BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237))))),
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                ForeColor = System.Drawing.SystemColors.WindowText,
                SelectionBackColor = System.Drawing.SystemColors.Highlight,
                SelectionForeColor = System.Drawing.SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.True
            };
            this.dgvB.ColumnHeadersHeight = 20;
            this.dgvB.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            this.dgvB.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.flow_id, this.filename, this.hdManageList });
            this.dgvB.EnableHeadersVisualStyles = false;

            this.dgvB.Location = ((System.Drawing.Point)(new System.Drawing.Point(22, 14)));
            this.dgvB.Name = "dgvB";
            this.dgvB.RowHeadersVisible = false;
            this.dgvB.RowTemplate.Height = 23;
            this.dgvB.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;

            this.dgvB.Size = ((System.Drawing.Size)(new System.Drawing.Size(452, 115)));
            this.dgvB.TabIndex = 0;

            this.dgvB.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvB_CellBeginEdit);
            LayButton(this.buttonExB1, "buttonExB1", "添加", 480, 14, 1, 70, this.buttonExB1_Click);
            LayButton(this.buttonExB2, "buttonExB2", "删除", 480, 41, 2, 70, this.buttonExB2_Click);
            LayButton(this.buttonExB4, "buttonExB4", "上移", 480, 68, 3, 70, this.buttonExB4_Click);
            LayButton(this.buttonExB3, "buttonExB3", "下移", 480, 95, 4, 70, this.buttonExB3_Click);
            LayButton(this.buttonExBUpdate, "buttonExBUpdate", "更新", 480, 122, 5, 70, this.buttonExBUpdate_Click);
            LayGroup(this.groupBox7, "groupBox7", "广告列表", 272, 24, new Control[] { this.buttonExGUpdate, this.buttonExG8, this.buttonExG7, this.buttonExG5, this.buttonExG6, this.dgvG });
            this.flow_no.HeaderText = "序号";
            this.flow_no.Name = "flow_no";
            this.flow_no.Width = 40;
            this.filepath.HeaderText = "文件路径";
            this.filepath.Name = "filepath";
            this.filepath.Width = 305;
            this.hdManageAd.HeaderText = "总部统一管理";
            this.hdManageAd.Name = "hdManageAd";
            this.dgvG.ColumnHeadersHeight = 20;
            this.dgvG.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvG.Columns.AddRange(new DataGridViewColumn[] { this.flow_no, this.filepath, this.hdManageAd });
            this.dgvG.EnableHeadersVisualStyles = false;
            this.dgvG.Location = new System.Drawing.Point(22, 14);
            this.dgvG.Name = "dgvG";
            this.dgvG.RowHeadersVisible = false;
            this.dgvG.RowTemplate.Height = 23;
            this.dgvG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvG.Size = new System.Drawing.Size(452, 115);
            this.dgvG.TabIndex = 0;
            this.dgvG.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvG_CellBeginEdit);
            LayButton(this.buttonExG8, "buttonExG8", "添加", 480, 14, 1, 70, this.buttonExG8_Click);
            LayButton(this.buttonExG7, "buttonExG7", "删除", 480, 41, 2, 70, this.buttonExG7_Click);
            LayButton(this.buttonExG5, "buttonExG5", "上移", 480, 68, 3, 70, this.buttonExG5_Click);
            LayButton(this.buttonExG6, "buttonExG6", "下移", 480, 95, 4, 70, this.buttonExG6_Click);
            LayButton(this.buttonExGUpdate, "buttonExGUpdate", "更新", 480, 122, 5, 70, this.buttonExGUpdate_Click);
        }
    }
}
