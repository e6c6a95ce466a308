using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Media;
using System.Reflection.Emit;
using System.ServiceProcess;
using System.Data.SQLite;
using System.Drawing.Drawing2D;
using System.Drawing.Text;


using System.Resources;

using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public partial class FrmSetupEx_bak : FrmBase
    {
        /// <summary>
        /// Lays out receipt footer, detail, header, security and general tabs. Alignment lists hold
        /// left, centre, right in that order; barcode radio Tags are "1" and "2".
        /// </summary>
        private void InitializeComponentPart6()
        {
            
            // 
            // chkPosPrtChange
            // 
            this.chkPosPrtChange.Location = new System.Drawing.Point(26, 220);
            this.chkPosPrtChange.Name = "chkPosPrtChange";
            this.chkPosPrtChange.Size = new System.Drawing.Size(96, 16);
            this.chkPosPrtChange.TabIndex = 132;
            this.chkPosPrtChange.Text = "打印抹零信息";
            this.chkPosPrtChange.UseVisualStyleBackColor = true;
            // 
            // cbbFootAlign6
            // 
            this.cbbFootAlign6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign6.FormattingEnabled = true;
            this.cbbFootAlign6.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign6.Location = new System.Drawing.Point(469, 160);
            this.cbbFootAlign6.Name = "cbbFootAlign6";
            this.cbbFootAlign6.Size = new System.Drawing.Size(72, 20);
            this.cbbFootAlign6.TabIndex = 67;
            // 
            // cbbFootAlign5
            // 
            this.cbbFootAlign5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign5.FormattingEnabled = true;
            this.cbbFootAlign5.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign5.Location = new System.Drawing.Point(469, 133);
            this.cbbFootAlign5.Name = "cbbFootAlign5";
            this.cbbFootAlign5.Size = new System.Drawing.Size(72, 20);
            this.cbbFootAlign5.TabIndex = 66;
            // 
            // txtMoreFoot6
            // 
            this.txtMoreFoot6.Location = new System.Drawing.Point(92, 160);
            this.txtMoreFoot6.Name = "txtMoreFoot6";
            this.txtMoreFoot6.Size = new System.Drawing.Size(373, 21);
            this.txtMoreFoot6.TabIndex = 65;
            this.txtMoreFoot6.TextMargin = new Padding(0);
            //
            // txtMoreFoot5
            // 
            this.txtMoreFoot5.Location = new System.Drawing.Point(92, 133);
            this.txtMoreFoot5.Name = "txtMoreFoot5";
            this.txtMoreFoot5.Size = new System.Drawing.Size(373, 21);
            this.txtMoreFoot5.TabIndex = 63;
            this.txtMoreFoot5.TextMargin = new Padding(0);
            // 
            // txtMoreFoot4
            // 
            this.txtMoreFoot4.Location = new System.Drawing.Point(92, 105);
            this.txtMoreFoot4.Name = "txtMoreFoot4";
            this.txtMoreFoot4.Size = new System.Drawing.Size(373, 21);
            this.txtMoreFoot4.TabIndex = 59;
            this.txtMoreFoot4.TextMargin = new Padding(0);
            // 
            // txtMoreFoot3
            // 
            this.txtMoreFoot3.Location = new System.Drawing.Point(92, 78);
            this.txtMoreFoot3.Name = "txtMoreFoot3";
            this.txtMoreFoot3.Size = new System.Drawing.Size(373, 21);
            this.txtMoreFoot3.TabIndex = 57;
            this.txtMoreFoot3.TextMargin = new Padding(0);
            // 
            // txtMoreFoot2
            // 
            this.txtMoreFoot2.Location = new System.Drawing.Point(92, 51);
            this.txtMoreFoot2.Name = "txtMoreFoot2";
            this.txtMoreFoot2.Size = new System.Drawing.Size(373, 21);
            this.txtMoreFoot2.TabIndex = 53;
            this.txtMoreFoot2.TextMargin = new Padding(0);
            // 
            // txtMoreFoot1
            // 
            this.txtMoreFoot1.Location = new System.Drawing.Point(92, 24);
            this.txtMoreFoot1.Name = "txtMoreFoot1";
            this.txtMoreFoot1.Size = new System.Drawing.Size(373, 21);
            this.txtMoreFoot1.TabIndex = 51;
            this.txtMoreFoot1.TextMargin = new Padding(0);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(24, 163);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(71, 12);
            this.label14.TabIndex = 64;
            this.label14.Text = "票尾信息6：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(24, 136);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 12);
            this.label15.TabIndex = 62;
            this.label15.Text = "票尾信息5：";
            // 
            // cbbFootAlign4
            // 
            this.cbbFootAlign4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign4.FormattingEnabled = true;
            this.cbbFootAlign4.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign4.Location = new System.Drawing.Point(469, 105);
            this.cbbFootAlign4.Name = "cbbFootAlign4";
            this.cbbFootAlign4.Size = new System.Drawing.Size(72, 20);
            this.cbbFootAlign4.TabIndex = 61;
            // 
            // cbbFootAlign3
            // 
            this.cbbFootAlign3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign3.FormattingEnabled = true;
            this.cbbFootAlign3.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign3.Location = new System.Drawing.Point(469, 78);
            this.cbbFootAlign3.Name = "cbbFootAlign3";
            this.cbbFootAlign3.Size = new System.Drawing.Size(72, 20);
            this.cbbFootAlign3.TabIndex = 60;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(24, 108);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(71, 12);
            this.label9.TabIndex = 58;
            this.label9.Text = "票尾信息4：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(24, 81);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 12);
            this.label11.TabIndex = 56;
            this.label11.Text = "票尾信息3：";
            // 
            // cbbFootAlign2
            // 
            this.cbbFootAlign2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign2.FormattingEnabled = true;
            this.cbbFootAlign2.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign2.Location = new System.Drawing.Point(469, 51);
            this.cbbFootAlign2.Name = "cbbFootAlign2";
            this.cbbFootAlign2.Size = new System.Drawing.Size(72, 20);
            this.cbbFootAlign2.TabIndex = 55;
            // 
            // cbbFootAlign1
            // 
            this.cbbFootAlign1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign1.FormattingEnabled = true;
            this.cbbFootAlign1.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign1.Location = new System.Drawing.Point(469, 24);
            this.cbbFootAlign1.Name = "cbbFootAlign1";
            this.cbbFootAlign1.Size = new System.Drawing.Size(72, 20);
            this.cbbFootAlign1.TabIndex = 54;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(24, 54);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 12);
            this.label12.TabIndex = 52;
            this.label12.Text = "票尾信息2：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(24, 27);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(71, 12);
            this.label13.TabIndex = 50;
            this.label13.Text = "票尾信息1：";
            // 
            // tpPrtDetail
            // 
            this.tpPrtDetail.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.tpPrtDetail.Controls.Add(this.chkIsPrintPrice);
            this.tpPrtDetail.Controls.Add(this.rbEnglishName);
            this.tpPrtDetail.Controls.Add(this.chkBaseSNFlag);
            this.tpPrtDetail.Controls.Add(this.ckhPrtMemo);
            this.tpPrtDetail.Controls.Add(this.label23);
            this.tpPrtDetail.Controls.Add(this.rbSubNO);
            this.tpPrtDetail.Controls.Add(this.rbSubName);
            this.tpPrtDetail.Controls.Add(this.rbNo);
            this.tpPrtDetail.Controls.Add(this.cbItemNo);
            this.tpPrtDetail.Controls.Add(this.rbFullNo);
            this.tpPrtDetail.Controls.Add(this.cbGifItem);
            this.tpPrtDetail.Controls.Add(this.cbPrtCnLine);
            this.tpPrtDetail.Controls.Add(this.chkIsPromotionFlag);
            this.tpPrtDetail.Controls.Add(this.chkPrtSource);
            this.tpPrtDetail.Controls.Add(this.ckhPrtRowDicount);
            this.tpPrtDetail.Location = new System.Drawing.Point(4, 26);
            this.tpPrtDetail.Name = "tpPrtDetail";
            this.tpPrtDetail.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtDetail.Size = new System.Drawing.Size(564, 472);
            this.tpPrtDetail.TabIndex = 3;
            this.tpPrtDetail.Text = "小票明细 ";
            // 
            // chkIsPrintPrice
            // 
            this.chkIsPrintPrice.AutoSize = true;
            this.chkIsPrintPrice.Location = new System.Drawing.Point(216, 158);
            this.chkIsPrintPrice.Name = "chkIsPrintPrice";
            this.chkIsPrintPrice.Size = new System.Drawing.Size(198, 16);
            this.chkIsPrintPrice.TabIndex = 142;
            this.chkIsPrintPrice.Text = "计重商品单价和数量打印成'- -'";
            this.chkIsPrintPrice.UseVisualStyleBackColor = true;
            // 
            // rbEnglishName
            // 
            this.rbEnglishName.AutoSize = true;
            this.rbEnglishName.Location = new System.Drawing.Point(99, 67);
            this.rbEnglishName.Name = "rbEnglishName";
            this.rbEnglishName.Size = new System.Drawing.Size(95, 16);
            this.rbEnglishName.TabIndex = 141;
            this.rbEnglishName.Text = "打印英文名称";
            this.rbEnglishName.UseVisualStyleBackColor = true;
            // 
            // chkBaseSNFlag
            // 
            this.chkBaseSNFlag.AutoSize = true;
            this.chkBaseSNFlag.Location = new System.Drawing.Point(216, 180);
            this.chkBaseSNFlag.Name = "chkBaseSNFlag";
            this.chkBaseSNFlag.Size = new System.Drawing.Size(108, 16);
            this.chkBaseSNFlag.TabIndex = 140;
            this.chkBaseSNFlag.Text = "打印商品序列号";
            this.chkBaseSNFlag.UseVisualStyleBackColor = true;
            this.chkBaseSNFlag.Visible = false;
            // 
            // ckhPrtMemo
            // 
            this.ckhPrtMemo.AutoSize = true;
            this.ckhPrtMemo.Location = new System.Drawing.Point(24, 180);
            this.ckhPrtMemo.Name = "ckhPrtMemo";
            this.ckhPrtMemo.Size = new System.Drawing.Size(96, 16);
            this.ckhPrtMemo.TabIndex = 139;
            this.ckhPrtMemo.Text = "是否打印备注";
            this.ckhPrtMemo.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(22, 25);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(71, 12);
            this.label23.TabIndex = 138;
            this.label23.Text = "商品名称 ：";
            // 
            // rbSubNO
            // 
            this.rbSubNO.AutoSize = true;
            this.rbSubNO.Location = new System.Drawing.Point(234, 23);
            this.rbSubNO.Name = "rbSubNO";
            this.rbSubNO.Size = new System.Drawing.Size(131, 16);
            this.rbSubNO.TabIndex = 12;
            this.rbSubNO.Text = "打印商品简称和货号";
            this.rbSubNO.UseVisualStyleBackColor = true;
            // 
            // rbSubName
            // 
            this.rbSubName.AutoSize = true;
            this.rbSubName.Checked = true;
            this.rbSubName.Location = new System.Drawing.Point(99, 23);
            this.rbSubName.Name = "rbSubName";
            this.rbSubName.Size = new System.Drawing.Size(95, 16);
            this.rbSubName.TabIndex = 11;
            this.rbSubName.TabStop = true;
            this.rbSubName.Text = "打印商品简称";
            this.rbSubName.UseVisualStyleBackColor = true;
            // 
            // rbNo
            // 
            this.rbNo.AutoSize = true;
            this.rbNo.Location = new System.Drawing.Point(99, 45);
            this.rbNo.Name = "rbNo";
            this.rbNo.Size = new System.Drawing.Size(71, 16);
            this.rbNo.TabIndex = 13;
            this.rbNo.Text = "打印货号";
            this.rbNo.UseVisualStyleBackColor = true;
            // 
            // cbItemNo
            // 
            this.cbItemNo.AutoSize = true;
            this.cbItemNo.Location = new System.Drawing.Point(216, 114);
            this.cbItemNo.Name = "cbItemNo";
            this.cbItemNo.Size = new System.Drawing.Size(132, 16);
            this.cbItemNo.TabIndex = 137;
            this.cbItemNo.Text = "货号使用自编码打印";
            this.cbItemNo.UseVisualStyleBackColor = true;
            // 
            // rbFullNo
            // 
            this.rbFullNo.AutoSize = true;
            this.rbFullNo.Location = new System.Drawing.Point(234, 45);
            this.rbFullNo.Name = "rbFullNo";
            this.rbFullNo.Size = new System.Drawing.Size(131, 16);
            this.rbFullNo.TabIndex = 14;
            this.rbFullNo.Text = "打印商品全称和货号";
            this.rbFullNo.UseVisualStyleBackColor = true;
            // 
            // cbGifItem
            // 
            this.cbGifItem.AutoSize = true;
            this.cbGifItem.Location = new System.Drawing.Point(24, 114);
            this.cbGifItem.Name = "cbGifItem";
            this.cbGifItem.Size = new System.Drawing.Size(144, 16);
            this.cbGifItem.TabIndex = 136;
            this.cbGifItem.Text = "赠送商品打印(赠)标记";
            this.cbGifItem.UseVisualStyleBackColor = true;
            // 
            // cbPrtCnLine
            // 
            this.cbPrtCnLine.AutoSize = true;
            this.cbPrtCnLine.Location = new System.Drawing.Point(24, 88);
            this.cbPrtCnLine.Name = "cbPrtCnLine";
            this.cbPrtCnLine.Size = new System.Drawing.Size(312, 16);
            this.cbPrtCnLine.TabIndex = 135;
            this.cbPrtCnLine.Text = "货号和品名作为第一行，价格信息作为第二行打印输出";
            this.cbPrtCnLine.UseVisualStyleBackColor = true;
            // 
            // chkIsPromotionFlag
            // 
            this.chkIsPromotionFlag.AutoSize = true;
            this.chkIsPromotionFlag.Location = new System.Drawing.Point(24, 158);
            this.chkIsPromotionFlag.Name = "chkIsPromotionFlag";
            this.chkIsPromotionFlag.Size = new System.Drawing.Size(174, 16);
            this.chkIsPromotionFlag.TabIndex = 130;
            this.chkIsPromotionFlag.Text = "促销让利商品打印作'*'标记";
            this.chkIsPromotionFlag.UseVisualStyleBackColor = true;
            //
            // chkPrtSource
            // 
            this.chkPrtSource.AutoSize = true;
            this.chkPrtSource.Location = new System.Drawing.Point(216, 135);
            this.chkPrtSource.Name = "chkPrtSource";
            this.chkPrtSource.Size = new System.Drawing.Size(120, 16);
            this.chkPrtSource.TabIndex = 129;
            this.chkPrtSource.Text = "特价商品打印原价";
            this.chkPrtSource.UseVisualStyleBackColor = true;
            // 
            // ckhPrtRowDicount
            // 
            this.ckhPrtRowDicount.AutoSize = true;
            this.ckhPrtRowDicount.Location = new System.Drawing.Point(24, 136);
            this.ckhPrtRowDicount.Name = "ckhPrtRowDicount";
            this.ckhPrtRowDicount.Size = new System.Drawing.Size(192, 16);
            this.ckhPrtRowDicount.TabIndex = 131;
            this.ckhPrtRowDicount.Text = "打印折扣率(打印原价必须选择)";
            this.ckhPrtRowDicount.UseVisualStyleBackColor = true;
            // 
            // tpPrtHead
            // 
            this.tpPrtHead.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.tpPrtHead.Controls.Add(this.chkLastFlowNo);
            this.tpPrtHead.Controls.Add(this.chxFoodCardNo);
            this.tpPrtHead.Controls.Add(this.cbxFlowNoBarcode);
            this.tpPrtHead.Controls.Add(this.gbFlowNoBarcode);
            this.tpPrtHead.Controls.Add(this.label78);
            this.tpPrtHead.Controls.Add(this.chkPosRdmNo);
            this.tpPrtHead.Controls.Add(this.cbbTitleAlign4);
            this.tpPrtHead.Controls.Add(this.cbbTitleAlign3);
            this.tpPrtHead.Controls.Add(this.cbbTitleAlign2);
            this.tpPrtHead.Controls.Add(this.numHeaderline);
            this.tpPrtHead.Controls.Add(this.label58);
            this.tpPrtHead.Controls.Add(this.txtMoreTitle4);
            this.tpPrtHead.Controls.Add(this.txtMoreTitle3);
            this.tpPrtHead.Controls.Add(this.txtMoreTitle2);
            this.tpPrtHead.Controls.Add(this.txtMoreTitle1);
            this.tpPrtHead.Controls.Add(this.txtTitle);
            this.tpPrtHead.Controls.Add(this.label5);
            this.tpPrtHead.Controls.Add(this.label6);
            this.tpPrtHead.Controls.Add(this.cbbTitleAlign1);
            this.tpPrtHead.Controls.Add(this.cbxTitleBigFont);
            this.tpPrtHead.Controls.Add(this.label4);
            this.tpPrtHead.Controls.Add(this.label3);
            this.tpPrtHead.Controls.Add(this.label2);
            this.tpPrtHead.Controls.Add(this.chkPosTimeSecond);
            this.tpPrtHead.Controls.Add(this.chkPosTime);
            this.tpPrtHead.Controls.Add(this.chkPosSheetNo);
            this.tpPrtHead.Controls.Add(this.chkPosOperName);
            this.tpPrtHead.Controls.Add(this.chkPosOperNo);
            this.tpPrtHead.Controls.Add(this.chkPosSaleManName);
            this.tpPrtHead.Controls.Add(this.chkPosSaleManNo);
            this.tpPrtHead.Controls.Add(this.chkPosStoreName);
            this.tpPrtHead.Controls.Add(this.chkPosStoreNo);
            this.tpPrtHead.Controls.Add(this.chkPosBranchName);
            this.tpPrtHead.Controls.Add(this.chkPosBranchNo);
            this.tpPrtHead.Location = new System.Drawing.Point(4, 26);
            this.tpPrtHead.Name = "tpPrtHead";
            this.tpPrtHead.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtHead.Size = new System.Drawing.Size(564, 472);
            this.tpPrtHead.TabIndex = 2;
            this.tpPrtHead.Text = "小票票头 ";
            // 
            // chkLastFlowNo
            // 
            this.chkLastFlowNo.AutoSize = true;
            this.chkLastFlowNo.Location = new System.Drawing.Point(23, 307);
            this.chkLastFlowNo.Name = "chkLastFlowNo";
            this.chkLastFlowNo.Size = new System.Drawing.Size(114, 16);
            this.chkLastFlowNo.TabIndex = 146;
            this.chkLastFlowNo.Text = "打印流水号后5位";
            this.chkLastFlowNo.UseVisualStyleBackColor = true;
            // 
            // chxFoodCardNo
            // 
            this.chxFoodCardNo.AutoSize = true;
            this.chxFoodCardNo.Location = new System.Drawing.Point(299, 281);
            this.chxFoodCardNo.Name = "chxFoodCardNo";
            this.chxFoodCardNo.Size = new System.Drawing.Size(168, 16);
            this.chxFoodCardNo.TabIndex = 145;
            this.chxFoodCardNo.Text = "打印牌号(需开启餐饮功能)";
            this.chxFoodCardNo.UseVisualStyleBackColor = true;
            this.chxFoodCardNo.Visible = false;
            // 
            // cbxFlowNoBarcode
            // 
            this.cbxFlowNoBarcode.AutoSize = true;
            this.cbxFlowNoBarcode.Location = new System.Drawing.Point(23, 281);
            this.cbxFlowNoBarcode.Name = "cbxFlowNoBarcode";
            this.cbxFlowNoBarcode.Size = new System.Drawing.Size(96, 16);
            this.cbxFlowNoBarcode.TabIndex = 144;
            this.cbxFlowNoBarcode.Text = "打印单号条码";
            this.cbxFlowNoBarcode.UseVisualStyleBackColor = true;
            this.cbxFlowNoBarcode.CheckedChanged += new System.EventHandler(this.cbxFlowNoBarcode_CheckedChanged);
            // 
            // gbFlowNoBarcode
            // 
            this.gbFlowNoBarcode.Controls.Add(this.rbQCode);
            this.gbFlowNoBarcode.Controls.Add(this.rbBarCode);
            this.gbFlowNoBarcode.Location = new System.Drawing.Point(115, 270);
            this.gbFlowNoBarcode.Name = "gbFlowNoBarcode";
            this.gbFlowNoBarcode.Size = new System.Drawing.Size(153, 36);
            this.gbFlowNoBarcode.TabIndex = 143;
            this.gbFlowNoBarcode.TabStop = false;
            // 
            // rbQCode
            // 
            this.rbQCode.AutoSize = true;
            this.rbQCode.Location = new System.Drawing.Point(78, 9);
            this.rbQCode.Name = "rbQCode";
            this.rbQCode.Size = new System.Drawing.Size(59, 16);
            this.rbQCode.TabIndex = 140;
            this.rbQCode.TabStop = true;
            this.rbQCode.Tag = "2";
            this.rbQCode.Text = "二维码";
            this.rbQCode.UseVisualStyleBackColor = true;
            //
            // rbBarCode
            // 
            this.rbBarCode.AutoSize = true;
            this.rbBarCode.Location = new System.Drawing.Point(10, 10);
            this.rbBarCode.Name = "rbBarCode";
            this.rbBarCode.Size = new System.Drawing.Size(59, 16);
            this.rbBarCode.TabIndex = 141;
            this.rbBarCode.TabStop = true;
            this.rbBarCode.Tag = "1";
            this.rbBarCode.Text = "条形码";
            this.rbBarCode.UseVisualStyleBackColor = true;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label78.Location = new System.Drawing.Point(128, 254);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(377, 12);
            this.label78.TabIndex = 56;
            this.label78.Text = "(此选项仅在勾选收银参数设置>其他>”启用随机小票号”选项后有效)";
            // 
            // chkPosRdmNo
            // 
            this.chkPosRdmNo.AutoSize = true;
            this.chkPosRdmNo.Location = new System.Drawing.Point(23, 253);
            this.chkPosRdmNo.Name = "chkPosRdmNo";
            this.chkPosRdmNo.Size = new System.Drawing.Size(108, 16);
            this.chkPosRdmNo.TabIndex = 55;
            this.chkPosRdmNo.Text = "打印随机小票号";
            this.chkPosRdmNo.UseVisualStyleBackColor = true;
            // 
            // cbbTitleAlign4
            // 
            this.cbbTitleAlign4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTitleAlign4.FormattingEnabled = true;
            this.cbbTitleAlign4.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbTitleAlign4.Location = new System.Drawing.Point(467, 152);
            this.cbbTitleAlign4.Name = "cbbTitleAlign4";
            this.cbbTitleAlign4.Size = new System.Drawing.Size(72, 20);
            this.cbbTitleAlign4.TabIndex = 54;
            // 
            // cbbTitleAlign3
            // 
            this.cbbTitleAlign3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTitleAlign3.FormattingEnabled = true;
            this.cbbTitleAlign3.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbTitleAlign3.Location = new System.Drawing.Point(467, 125);
            this.cbbTitleAlign3.Name = "cbbTitleAlign3";
            this.cbbTitleAlign3.Size = new System.Drawing.Size(72, 20);
            this.cbbTitleAlign3.TabIndex = 53;
            // 
            // cbbTitleAlign2
            // 
            this.cbbTitleAlign2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTitleAlign2.FormattingEnabled = true;
            this.cbbTitleAlign2.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbTitleAlign2.Location = new System.Drawing.Point(467, 98);
            this.cbbTitleAlign2.Name = "cbbTitleAlign2";
            this.cbbTitleAlign2.Size = new System.Drawing.Size(72, 20);
            this.cbbTitleAlign2.TabIndex = 52;
            // 
            // numHeaderline
            // 
            this.numHeaderline.Location = new System.Drawing.Point(104, 17);
            this.numHeaderline.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numHeaderline.Name = "numHeaderline";
            this.numHeaderline.Size = new System.Drawing.Size(39, 21);
            this.numHeaderline.TabIndex = 51;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(19, 23);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(89, 12);
            this.label58.TabIndex = 50;
            this.label58.Text = "票头空白行数：";
            // 
            // txtMoreTitle4
            // 
            this.txtMoreTitle4.Location = new System.Drawing.Point(88, 152);
            this.txtMoreTitle4.Name = "txtMoreTitle4";
            this.txtMoreTitle4.Size = new System.Drawing.Size(373, 21);
            this.txtMoreTitle4.TabIndex = 47;
            this.txtMoreTitle4.TextMargin = new Padding(0);
            // 
            // txtMoreTitle3
            // 
            this.txtMoreTitle3.Location = new System.Drawing.Point(88, 125);
            this.txtMoreTitle3.Name = "txtMoreTitle3";
            this.txtMoreTitle3.Size = new System.Drawing.Size(373, 21);
            this.txtMoreTitle3.TabIndex = 45;
            this.txtMoreTitle3.TextMargin = new Padding(0);
            // 
            // txtMoreTitle2
            // 
            this.txtMoreTitle2.Location = new System.Drawing.Point(88, 98);
            this.txtMoreTitle2.Name = "txtMoreTitle2";
            this.txtMoreTitle2.Size = new System.Drawing.Size(373, 21);
            this.txtMoreTitle2.TabIndex = 40;
            this.txtMoreTitle2.TextMargin = new Padding(0);
            // 
            // txtMoreTitle1
            // 
            this.txtMoreTitle1.Location = new System.Drawing.Point(88, 71);
            this.txtMoreTitle1.Name = "txtMoreTitle1";
            this.txtMoreTitle1.Size = new System.Drawing.Size(373, 21);
            this.txtMoreTitle1.TabIndex = 38;
            this.txtMoreTitle1.TextMargin = new Padding(0);
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(88, 44);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(373, 21);
            this.txtTitle.TabIndex = 36;
            this.txtTitle.TextMargin = new Padding(0);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 155);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 12);
            this.label5.TabIndex = 46;
            this.label5.Text = "附加信息4：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 44;
            this.label6.Text = "附加信息3：";
            // 
            // cbbTitleAlign1
            // 
            this.cbbTitleAlign1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTitleAlign1.FormattingEnabled = true;
            this.cbbTitleAlign1.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbTitleAlign1.Location = new System.Drawing.Point(467, 71);
            this.cbbTitleAlign1.Name = "cbbTitleAlign1";
            this.cbbTitleAlign1.Size = new System.Drawing.Size(72, 20);
            this.cbbTitleAlign1.TabIndex = 42;
            // 
            // cbxTitleBigFont
            // 
            this.cbxTitleBigFont.AutoSize = true;
            this.cbxTitleBigFont.Location = new System.Drawing.Point(467, 46);
            this.cbxTitleBigFont.Name = "cbxTitleBigFont";
            this.cbxTitleBigFont.Size = new System.Drawing.Size(72, 16);
            this.cbxTitleBigFont.TabIndex = 41;
            this.cbxTitleBigFont.Text = "打印大字";
            this.cbxTitleBigFont.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 39;
            this.label4.Text = "附加信息2：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 37;
            this.label3.Text = "附加信息1：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 35;
            this.label2.Text = "小票标题 ：";
            // 
            // chkPosTimeSecond
            // 
            this.chkPosTimeSecond.AutoSize = true;
            this.chkPosTimeSecond.Location = new System.Drawing.Point(239, 231);
            this.chkPosTimeSecond.Name = "chkPosTimeSecond";
            this.chkPosTimeSecond.Size = new System.Drawing.Size(228, 16);
            this.chkPosTimeSecond.TabIndex = 32;
            this.chkPosTimeSecond.Text = "打印时间精确到秒(打印时间必须选择)";
            this.chkPosTimeSecond.UseVisualStyleBackColor = true;
            // 
            // chkPosTime
            // 
            this.chkPosTime.AutoSize = true;
            this.chkPosTime.Location = new System.Drawing.Point(130, 231);
            this.chkPosTime.Name = "chkPosTime";
            this.chkPosTime.Size = new System.Drawing.Size(72, 16);
            this.chkPosTime.TabIndex = 31;
            this.chkPosTime.Text = "打印时间";
            this.chkPosTime.UseVisualStyleBackColor = true;
            // 
            // chkPosSheetNo
            // 
            this.chkPosSheetNo.AutoSize = true;
            this.chkPosSheetNo.Location = new System.Drawing.Point(23, 231);
            this.chkPosSheetNo.Name = "chkPosSheetNo";
            this.chkPosSheetNo.Size = new System.Drawing.Size(96, 16);
            this.chkPosSheetNo.TabIndex = 30;
            this.chkPosSheetNo.Text = "打印小票单号";
            this.chkPosSheetNo.UseVisualStyleBackColor = true;
            // 
            // chkPosOperName
            // 
            this.chkPosOperName.AutoSize = true;
            this.chkPosOperName.Location = new System.Drawing.Point(352, 209);
            this.chkPosOperName.Name = "chkPosOperName";
            this.chkPosOperName.Size = new System.Drawing.Size(108, 16);
            this.chkPosOperName.TabIndex = 29;
            this.chkPosOperName.Text = "打印收银员名称";
            this.chkPosOperName.UseVisualStyleBackColor = true;
            // 
            // chkPosOperNo
            // 
            this.chkPosOperNo.AutoSize = true;
            this.chkPosOperNo.Location = new System.Drawing.Point(239, 209);
            this.chkPosOperNo.Name = "chkPosOperNo";
            this.chkPosOperNo.Size = new System.Drawing.Size(108, 16);
            this.chkPosOperNo.TabIndex = 28;
            this.chkPosOperNo.Text = "打印收银员编码";
            this.chkPosOperNo.UseVisualStyleBackColor = true;
            // 
            // chkPosSaleManName
            // 
            this.chkPosSaleManName.AutoSize = true;
            this.chkPosSaleManName.Location = new System.Drawing.Point(130, 209);
            this.chkPosSaleManName.Name = "chkPosSaleManName";
            this.chkPosSaleManName.Size = new System.Drawing.Size(108, 16);
            this.chkPosSaleManName.TabIndex = 23;
            this.chkPosSaleManName.Text = "打印营业员名称";
            this.chkPosSaleManName.UseVisualStyleBackColor = true;
            // 
            // chkPosSaleManNo
            // 
            this.chkPosSaleManNo.AutoSize = true;
            this.chkPosSaleManNo.Location = new System.Drawing.Point(23, 209);
            this.chkPosSaleManNo.Name = "chkPosSaleManNo";
            this.chkPosSaleManNo.Size = new System.Drawing.Size(108, 16);
            this.chkPosSaleManNo.TabIndex = 22;
            this.chkPosSaleManNo.Text = "打印营业员编码";
            this.chkPosSaleManNo.UseVisualStyleBackColor = true;
            // 
            // chkPosStoreName
            // 
            this.chkPosStoreName.AutoSize = true;
            this.chkPosStoreName.Location = new System.Drawing.Point(352, 187);
            this.chkPosStoreName.Name = "chkPosStoreName";
            this.chkPosStoreName.Size = new System.Drawing.Size(96, 16);
            this.chkPosStoreName.TabIndex = 21;
            this.chkPosStoreName.Text = "打印仓库名称";
            this.chkPosStoreName.UseVisualStyleBackColor = true;
            //
            // chkPosStoreNo
            // 
            this.chkPosStoreNo.AutoSize = true;
            this.chkPosStoreNo.Location = new System.Drawing.Point(239, 187);
            this.chkPosStoreNo.Name = "chkPosStoreNo";
            this.chkPosStoreNo.Size = new System.Drawing.Size(96, 16);
            this.chkPosStoreNo.TabIndex = 20;
            this.chkPosStoreNo.Text = "打印仓库编码";
            this.chkPosStoreNo.UseVisualStyleBackColor = true;
            // 
            // chkPosBranchName
            // 
            this.chkPosBranchName.AutoSize = true;
            this.chkPosBranchName.Location = new System.Drawing.Point(130, 187);
            this.chkPosBranchName.Name = "chkPosBranchName";
            this.chkPosBranchName.Size = new System.Drawing.Size(96, 16);
            this.chkPosBranchName.TabIndex = 19;
            this.chkPosBranchName.Text = "打印分店名称";
            this.chkPosBranchName.UseVisualStyleBackColor = true;
            // 
            // chkPosBranchNo
            // 
            this.chkPosBranchNo.AutoSize = true;
            this.chkPosBranchNo.Location = new System.Drawing.Point(23, 187);
            this.chkPosBranchNo.Name = "chkPosBranchNo";
            this.chkPosBranchNo.Size = new System.Drawing.Size(96, 16);
            this.chkPosBranchNo.TabIndex = 18;
            this.chkPosBranchNo.Text = "打印分店编码";
            this.chkPosBranchNo.UseVisualStyleBackColor = true;
            // 
            // tpSafe
            // 
            this.tpSafe.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.tpSafe.Controls.Add(this.chkAutoWdd);
            this.tpSafe.Controls.Add(this.delayedtime);
            this.tpSafe.Controls.Add(this.label193);
            this.tpSafe.Controls.Add(this.cbSavNeedHX);
            this.tpSafe.Controls.Add(this.nudItemGetTime);
            this.tpSafe.Controls.Add(this.label177);
            this.tpSafe.Controls.Add(this.groupBox14);
            this.tpSafe.Controls.Add(this.label151);
            this.tpSafe.Controls.Add(this.lblExplorerAddr);
            this.tpSafe.Controls.Add(this.ckExplorerAddr);
            this.tpSafe.Controls.Add(this.chk_xpOneKeyLogin);
            this.tpSafe.Controls.Add(this.chk_SetupSpeedup);
            this.tpSafe.Controls.Add(this.chkMemoryCache);
            this.tpSafe.Controls.Add(this.chk_windowskey);
            this.tpSafe.Controls.Add(this.chkUseFirstPCIMacAddress);
            this.tpSafe.Controls.Add(this.numberTestConnectionTimeout);
            this.tpSafe.Controls.Add(this.LTimeout);
            this.tpSafe.Controls.Add(this.nudToTCloseTiem);
            this.tpSafe.Controls.Add(this.label130);
            this.tpSafe.Controls.Add(this.chk_IsKeepTaskbar);
            this.tpSafe.Controls.Add(this.nudCheckNetTime);
            this.tpSafe.Controls.Add(this.nudGetNoticeTiem);
            this.tpSafe.Controls.Add(this.nudSystemRest);
            this.tpSafe.Controls.Add(this.label105);
            this.tpSafe.Controls.Add(this.label106);
            this.tpSafe.Controls.Add(this.chkEnablePOSStartLog);
            this.tpSafe.Controls.Add(this.label45);
            this.tpSafe.Controls.Add(this.chkShutDownWhileExit);
            this.tpSafe.Controls.Add(this.nudScreenSaveTime);
            this.tpSafe.Controls.Add(this.label17);
            this.tpSafe.Controls.Add(this.chkEnableBillPrtLog);
            this.tpSafe.Controls.Add(this.chkEnableBillFlowLog);
            this.tpSafe.Controls.Add(this.chkEnableLocalLog);
            this.tpSafe.Location = new System.Drawing.Point(4, 26);
            this.tpSafe.Name = "tpSafe";
            this.tpSafe.Padding = new System.Windows.Forms.Padding(3);
            this.tpSafe.Size = new System.Drawing.Size(564, 472);
            this.tpSafe.TabIndex = 1;
            this.tpSafe.Text = "安全 ";
            // 
            // chkAutoWdd
            // 
            this.chkAutoWdd.AutoSize = true;
            this.chkAutoWdd.Location = new System.Drawing.Point(355, 163);
            this.chkAutoWdd.Name = "chkAutoWdd";
            this.chkAutoWdd.Size = new System.Drawing.Size(144, 16);
            this.chkAutoWdd.TabIndex = 175;
            this.chkAutoWdd.Text = "微订单新订单自动打印";
            this.chkAutoWdd.UseVisualStyleBackColor = true;
            // 
            // delayedtime
            // 
            this.delayedtime.Location = new System.Drawing.Point(355, 114);
            this.delayedtime.Name = "delayedtime";
            this.delayedtime.Size = new System.Drawing.Size(38, 21);
            this.delayedtime.TabIndex = 174;
            this.delayedtime.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label193
            // 
            this.label193.AutoSize = true;
            this.label193.Location = new System.Drawing.Point(351, 214);
            this.label193.Name = "label193";
            this.label193.Size = new System.Drawing.Size(149, 12);
            this.label193.TabIndex = 173;
            this.label193.Text = "(最低设置频率为：15分钟)";
            // 
            // cbSavNeedHX
            // 
            this.cbSavNeedHX.AutoSize = true;
            this.cbSavNeedHX.Location = new System.Drawing.Point(23, 286);
            this.cbSavNeedHX.Name = "cbSavNeedHX";
            this.cbSavNeedHX.Size = new System.Drawing.Size(312, 16);
            this.cbSavNeedHX.TabIndex = 171;
            this.cbSavNeedHX.Text = "存在异常储值卡付款记录时需要核销后才允许退出系统";
            this.cbSavNeedHX.UseVisualStyleBackColor = true;
            // 
            // nudItemGetTime
            // 
            this.nudItemGetTime.Location = new System.Drawing.Point(296, 208);
            this.nudItemGetTime.Name = "nudItemGetTime";
            this.nudItemGetTime.Size = new System.Drawing.Size(49, 21);
            this.nudItemGetTime.TabIndex = 170;
            this.nudItemGetTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label177
            // 
            this.label177.AutoSize = true;
            this.label177.Location = new System.Drawing.Point(21, 212);
            this.label177.Name = "label177";
            this.label177.Size = new System.Drawing.Size(269, 12);
            this.label177.TabIndex = 169;
            this.label177.Text = "新增商品及价格自动获取,0则不开启（单位：分）";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.label160);
            this.groupBox14.Controls.Add(this.label159);
            this.groupBox14.Controls.Add(this.label158);
            this.groupBox14.Controls.Add(this.label157);
            this.groupBox14.Controls.Add(this.label156);
            this.groupBox14.Controls.Add(this.nudClearPosPersisDay);
            this.groupBox14.Controls.Add(this.nudClearPosLogDay);
            this.groupBox14.Location = new System.Drawing.Point(23, 412);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(497, 53);
            this.groupBox14.TabIndex = 168;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "清除日志设置";
            // 
            // label160
            // 
            this.label160.AutoSize = true;
            this.label160.Location = new System.Drawing.Point(365, 24);
            this.label160.Name = "label160";
            this.label160.Size = new System.Drawing.Size(125, 12);
            this.label160.TabIndex = 4;
            this.label160.Text = "*天数为0时不清除日志";
            // 
            // label159
            // 
            this.label159.AutoSize = true;
            this.label159.Location = new System.Drawing.Point(294, 24);
            this.label159.Name = "label159";
            this.label159.Size = new System.Drawing.Size(65, 12);
            this.label159.TabIndex = 3;
            this.label159.Text = "天日志数据";
            // 
            // label158
            // 
            this.label158.AutoSize = true;
            this.label158.Location = new System.Drawing.Point(201, 24);
            this.label158.Name = "label158";
            this.label158.Size = new System.Drawing.Size(29, 12);
            this.label158.TabIndex = 3;
            this.label158.Text = "保留";
            // 
            // label157
            // 
            this.label157.AutoSize = true;
            this.label157.Location = new System.Drawing.Point(13, 24);
            this.label157.Name = "label157";
            this.label157.Size = new System.Drawing.Size(29, 12);
            this.label157.TabIndex = 2;
            this.label157.Text = "每隔";
            // 
            // label156
            // 
            this.label156.AutoSize = true;
            this.label156.Location = new System.Drawing.Point(102, 24);
            this.label156.Name = "label156";
            this.label156.Size = new System.Drawing.Size(89, 12);
            this.label156.TabIndex = 1;
            this.label156.Text = "天清除一次日志";
            // 
            // nudClearPosPersisDay
            // 
            this.nudClearPosPersisDay.Location = new System.Drawing.Point(232, 20);
            this.nudClearPosPersisDay.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudClearPosPersisDay.Name = "nudClearPosPersisDay";
            this.nudClearPosPersisDay.Size = new System.Drawing.Size(59, 21);
            this.nudClearPosPersisDay.TabIndex = 0;
            this.nudClearPosPersisDay.Tag = "保留天数（默认90天）";
            // 
            // nudClearPosLogDay
            // 
            this.nudClearPosLogDay.Location = new System.Drawing.Point(44, 20);
            this.nudClearPosLogDay.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudClearPosLogDay.Name = "nudClearPosLogDay";
            this.nudClearPosLogDay.Size = new System.Drawing.Size(56, 21);
            this.nudClearPosLogDay.TabIndex = 0;
            this.nudClearPosLogDay.Tag = "默认15天删除一次";
            // 
            // label151
            // 
            this.label151.AutoSize = true;
            this.label151.Location = new System.Drawing.Point(36, 371);
            this.label151.Name = "label151";
            this.label151.Size = new System.Drawing.Size(401, 12);
            this.label151.TabIndex = 167;
            this.label151.Text = "(例如:C:\\Program Files (x86)\\Google\\Chrome\\Application\\chrome.exe)";
            // 
            // lblExplorerAddr
            // 
            this.lblExplorerAddr.Location = new System.Drawing.Point(122, 347);
            this.lblExplorerAddr.Name = "lblExplorerAddr";
            this.lblExplorerAddr.Size = new System.Drawing.Size(398, 21);
            this.lblExplorerAddr.TabIndex = 166;
            // 
            // ckExplorerAddr
            // 
            this.ckExplorerAddr.AutoSize = true;
            this.ckExplorerAddr.Location = new System.Drawing.Point(23, 351);
            this.ckExplorerAddr.Name = "ckExplorerAddr";
            this.ckExplorerAddr.Size = new System.Drawing.Size(102, 16);
            this.ckExplorerAddr.TabIndex = 165;
            this.ckExplorerAddr.Text = "浏览器exe地址";
            this.ckExplorerAddr.UseVisualStyleBackColor = true;
            this.ckExplorerAddr.CheckedChanged += new System.EventHandler(this.ckExplorerAddr_CheckedChanged);
            // 
            // chk_xpOneKeyLogin
            // 
            this.chk_xpOneKeyLogin.AutoSize = true;
            this.chk_xpOneKeyLogin.Location = new System.Drawing.Point(23, 328);
            this.chk_xpOneKeyLogin.Name = "chk_xpOneKeyLogin";
            this.chk_xpOneKeyLogin.Size = new System.Drawing.Size(390, 16);
            this.chk_xpOneKeyLogin.TabIndex = 164;
            this.chk_xpOneKeyLogin.Text = "XP系统一键登录兼容模式(手动粘贴后台URL到浏览器地址栏进行登录)";
            this.chk_xpOneKeyLogin.UseVisualStyleBackColor = true;
            this.chk_xpOneKeyLogin.CheckedChanged += new System.EventHandler(this.chk_xpOneKeyLogin_CheckedChanged);
            // 
            // chk_SetupSpeedup
            // 
            this.chk_SetupSpeedup.AutoSize = true;
            this.chk_SetupSpeedup.Location = new System.Drawing.Point(23, 308);
            this.chk_SetupSpeedup.Name = "chk_SetupSpeedup";
            this.chk_SetupSpeedup.Size = new System.Drawing.Size(120, 16);
            this.chk_SetupSpeedup.TabIndex = 163;
            this.chk_SetupSpeedup.Text = "前台启动极速模式";
            this.chk_SetupSpeedup.UseVisualStyleBackColor = true;
            // 
            // chkMemoryCache
            // 
            this.chkMemoryCache.AutoSize = true;
            this.chkMemoryCache.Location = new System.Drawing.Point(23, 389);
            this.chkMemoryCache.Name = "chkMemoryCache";
            this.chkMemoryCache.Size = new System.Drawing.Size(282, 16);
            this.chkMemoryCache.TabIndex = 162;
            this.chkMemoryCache.Text = "缓存商品档案信息到内存(调整后请重新打开POS)";
            this.chkMemoryCache.UseVisualStyleBackColor = true;
            // 
            // chk_windowskey
            // 
            this.chk_windowskey.AutoSize = true;
            this.chk_windowskey.Location = new System.Drawing.Point(23, 74);
            this.chk_windowskey.Name = "chk_windowskey";
            this.chk_windowskey.Size = new System.Drawing.Size(240, 16);
            this.chk_windowskey.TabIndex = 161;
            this.chk_windowskey.Text = "POS收银系统运行时禁止使用Windows功能";
            this.chk_windowskey.UseVisualStyleBackColor = true;
            this.chk_windowskey.CheckedChanged += new System.EventHandler(this.chk_windowskey_CheckedChanged);
            // 
            // chkUseFirstPCIMacAddress
            // 
            this.chkUseFirstPCIMacAddress.AutoSize = true;
            this.chkUseFirstPCIMacAddress.Location = new System.Drawing.Point(23, 96);
            this.chkUseFirstPCIMacAddress.Name = "chkUseFirstPCIMacAddress";
            this.chkUseFirstPCIMacAddress.Size = new System.Drawing.Size(282, 16);
            this.chkUseFirstPCIMacAddress.TabIndex = 160;
            this.chkUseFirstPCIMacAddress.Text = "使用PCI MAC地址(宽带拨号或者无线上网卡上网)";
            this.chkUseFirstPCIMacAddress.UseVisualStyleBackColor = true;
            // 
            // numberTestConnectionTimeout
            // 
            this.numberTestConnectionTimeout.Location = new System.Drawing.Point(191, 257);
            this.numberTestConnectionTimeout.Name = "numberTestConnectionTimeout";
            this.numberTestConnectionTimeout.Size = new System.Drawing.Size(49, 21);
            this.numberTestConnectionTimeout.TabIndex = 159;
            this.numberTestConnectionTimeout.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // LTimeout
            // 
            this.LTimeout.AutoSize = true;
            this.LTimeout.Location = new System.Drawing.Point(21, 261);
            this.LTimeout.Name = "LTimeout";
            this.LTimeout.Size = new System.Drawing.Size(173, 12);
            this.LTimeout.TabIndex = 158;
            this.LTimeout.Text = "联网检测超时时间（单位：秒）";
            // 
            // nudToTCloseTiem
            // 
            this.nudToTCloseTiem.Location = new System.Drawing.Point(464, 256);
            this.nudToTCloseTiem.Name = "nudToTCloseTiem";
            this.nudToTCloseTiem.Size = new System.Drawing.Size(49, 21);
            this.nudToTCloseTiem.TabIndex = 157;
            // 
            // label130
            // 
            this.label130.AutoSize = true;
            this.label130.Location = new System.Drawing.Point(278, 261);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(185, 12);
            this.label130.TabIndex = 156;
            this.label130.Text = "结算窗口关闭等待时间(单位：秒)";
            // 
            // chk_IsKeepTaskbar
            // 
            this.chk_IsKeepTaskbar.AutoSize = true;
            this.chk_IsKeepTaskbar.Location = new System.Drawing.Point(280, 77);
            this.chk_IsKeepTaskbar.Name = "chk_IsKeepTaskbar";
            this.chk_IsKeepTaskbar.Size = new System.Drawing.Size(156, 16);
            this.chk_IsKeepTaskbar.TabIndex = 155;
            this.chk_IsKeepTaskbar.Text = "前台销售界面保留任务栏";
            this.chk_IsKeepTaskbar.UseVisualStyleBackColor = true;
            this.chk_IsKeepTaskbar.CheckedChanged += new System.EventHandler(this.chk_IsKeepTaskbar_CheckedChanged);
            // 
            // nudCheckNetTime
            // 
            this.nudCheckNetTime.Location = new System.Drawing.Point(251, 233);
            this.nudCheckNetTime.Name = "nudCheckNetTime";
            this.nudCheckNetTime.Size = new System.Drawing.Size(49, 21);
            this.nudCheckNetTime.TabIndex = 152;
            this.nudCheckNetTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // nudGetNoticeTiem
            // 
            this.nudGetNoticeTiem.Location = new System.Drawing.Point(420, 186);
            this.nudGetNoticeTiem.Name = "nudGetNoticeTiem";
            this.nudGetNoticeTiem.Size = new System.Drawing.Size(49, 21);
            this.nudGetNoticeTiem.TabIndex = 150;
            this.nudGetNoticeTiem.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // nudSystemRest
            // 
            this.nudSystemRest.Location = new System.Drawing.Point(262, 138);
            this.nudSystemRest.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSystemRest.Name = "nudSystemRest";
            this.nudSystemRest.Size = new System.Drawing.Size(38, 21);
            this.nudSystemRest.TabIndex = 23;
            this.nudSystemRest.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label105
            // 
            this.label105.AutoSize = true;
            this.label105.Location = new System.Drawing.Point(21, 190);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(401, 12);
            this.label105.TabIndex = 150;
            this.label105.Text = "促销、调价、微订单、外卖单和公告获取间隔时间,0则不获取（单位：分）";
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Location = new System.Drawing.Point(21, 237);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(233, 12);
            this.label106.TabIndex = 152;
            this.label106.Text = "联网检测间隔时间,0则不检测（单位：分）";
            // 
            // chkEnablePOSStartLog
            // 
            this.chkEnablePOSStartLog.AutoSize = true;
            this.chkEnablePOSStartLog.Location = new System.Drawing.Point(280, 52);
            this.chkEnablePOSStartLog.Name = "chkEnablePOSStartLog";
            this.chkEnablePOSStartLog.Size = new System.Drawing.Size(120, 16);
            this.chkEnablePOSStartLog.TabIndex = 24;
            this.chkEnablePOSStartLog.Text = "记录系统启动日志";
            this.chkEnablePOSStartLog.UseVisualStyleBackColor = true;
            //
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(21, 143);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(245, 12);
            this.label45.TabIndex = 22;
            this.label45.Text = "系统空闲时间(单位:分钟)，系统默认2分钟：";
            // 
            // chkShutDownWhileExit
            // 
            this.chkShutDownWhileExit.AutoSize = true;
            this.chkShutDownWhileExit.Location = new System.Drawing.Point(23, 118);
            this.chkShutDownWhileExit.Name = "chkShutDownWhileExit";
            this.chkShutDownWhileExit.Size = new System.Drawing.Size(342, 16);
            this.chkShutDownWhileExit.TabIndex = 21;
            this.chkShutDownWhileExit.Text = "退出POS系统时关闭Windows操作系统,延时关闭（单位：分）";
            this.chkShutDownWhileExit.UseVisualStyleBackColor = true;
            //
            // nudScreenSaveTime
            // 
            this.nudScreenSaveTime.Location = new System.Drawing.Point(288, 161);
            this.nudScreenSaveTime.Name = "nudScreenSaveTime";
            this.nudScreenSaveTime.Size = new System.Drawing.Size(38, 21);
            this.nudScreenSaveTime.TabIndex = 20;
            this.nudScreenSaveTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(21, 165);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(269, 12);
            this.label17.TabIndex = 18;
            this.label17.Text = "屏幕保护时间(单位:分钟)，0则不设置屏幕保护：";
            // 
            // chkEnableBillPrtLog
            // 
            this.chkEnableBillPrtLog.AutoSize = true;
            this.chkEnableBillPrtLog.Location = new System.Drawing.Point(280, 24);
            this.chkEnableBillPrtLog.Name = "chkEnableBillPrtLog";
            this.chkEnableBillPrtLog.Size = new System.Drawing.Size(120, 16);
            this.chkEnableBillPrtLog.TabIndex = 16;
            this.chkEnableBillPrtLog.Text = "记录小票打印日志";
            this.chkEnableBillPrtLog.UseVisualStyleBackColor = true;
            // 
            // chkEnableBillFlowLog
            // 
            this.chkEnableBillFlowLog.AutoSize = true;
            this.chkEnableBillFlowLog.Location = new System.Drawing.Point(23, 52);
            this.chkEnableBillFlowLog.Name = "chkEnableBillFlowLog";
            this.chkEnableBillFlowLog.Size = new System.Drawing.Size(120, 16);
            this.chkEnableBillFlowLog.TabIndex = 17;
            this.chkEnableBillFlowLog.Text = "记录小票流水日志";
            this.chkEnableBillFlowLog.UseVisualStyleBackColor = true;
            // 
            // chkEnableLocalLog
            // 
            this.chkEnableLocalLog.AutoSize = true;
            this.chkEnableLocalLog.Location = new System.Drawing.Point(23, 24);
            this.chkEnableLocalLog.Name = "chkEnableLocalLog";
            this.chkEnableLocalLog.Size = new System.Drawing.Size(132, 16);
            this.chkEnableLocalLog.TabIndex = 15;
            this.chkEnableLocalLog.Text = "在本地记录收银日志";
            this.chkEnableLocalLog.UseVisualStyleBackColor = true;
            // 
            // tcndiykey
            // 
            this.tcndiykey.Controls.Add(this.tpGeneral);
            this.tcndiykey.Controls.Add(this.tpSafe);
            this.tcndiykey.Controls.Add(this.tpPrtHead);
            this.tcndiykey.Controls.Add(this.tpPrtDetail);
            this.tcndiykey.Controls.Add(this.tpPrtFooter);
            this.tcndiykey.Controls.Add(this.tpPrtFormat);
            this.tcndiykey.Controls.Add(this.tpPrtView);
            this.tcndiykey.Controls.Add(this.tpPcSet);
            this.tcndiykey.Controls.Add(this.tpPrinter);
            this.tcndiykey.Controls.Add(this.tpCashBox);
            this.tcndiykey.Controls.Add(this.tpDisplayer);
            this.tcndiykey.Controls.Add(this.tpBalance);
            this.tcndiykey.Controls.Add(this.tpIcCard);
            this.tcndiykey.Controls.Add(this.tpWeight);
            this.tcndiykey.Controls.Add(this.tpDouble);
            this.tcndiykey.Controls.Add(this.tpSaleKey);
            this.tcndiykey.Controls.Add(this.tpPlukeys);
            this.tcndiykey.Controls.Add(this.tpdiykey);
            this.tcndiykey.Controls.Add(this.tpdivPayKey);
            this.tcndiykey.Controls.Add(this.tpItemcx);
            this.tcndiykey.Controls.Add(this.tpPageKitchen);
            this.tcndiykey.Controls.Add(this.tpSbPrinter);
            this.tcndiykey.Controls.Add(this.tpSBDetail);
            this.tcndiykey.Controls.Add(this.tpUnionPayCards);
            this.tcndiykey.Controls.Add(this.tpTotKey);
            this.tcndiykey.Controls.Add(this.tpGeneralKey);
            this.tcndiykey.Controls.Add(this.tpPosOther);
            this.tcndiykey.Controls.Add(this.tpPageTax);
            this.tcndiykey.Controls.Add(this.tpFace);
            this.tcndiykey.Controls.Add(this.tabOSD);
            this.tcndiykey.Controls.Add(this.tpDispay);
            this.tcndiykey.Controls.Add(this.tpKitchenDetail);
            this.tcndiykey.Controls.Add(this.tpJSF);
            this.tcndiykey.Controls.Add(this.tpYBZDetail);
            this.tcndiykey.DisplayStyle = TabStyle.VisualStudio;
            this.tcndiykey.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tcndiykey.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.tcndiykey.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.tcndiykey.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.tcndiykey.DisplayStyleProvider.FocusTrack = false;
            this.tcndiykey.DisplayStyleProvider.HotTrack = true;
            this.tcndiykey.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tcndiykey.DisplayStyleProvider.Opacity = 1F;
            this.tcndiykey.DisplayStyleProvider.Overlap = 7;
            this.tcndiykey.DisplayStyleProvider.Padding = new System.Drawing.Point(14, 1);
            this.tcndiykey.DisplayStyleProvider.ShowTabCloser = false;
            this.tcndiykey.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.tcndiykey.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.tcndiykey.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.tcndiykey.HotTrack = true;
            this.tcndiykey.ItemSize = new System.Drawing.Size(74, 21);
            this.tcndiykey.Location = new System.Drawing.Point(151, 52);
            this.tcndiykey.Margin = new System.Windows.Forms.Padding(0);
            this.tcndiykey.Name = "tcndiykey";
            this.tcndiykey.SelectedIndex = 0;
            this.tcndiykey.Size = new System.Drawing.Size(572, 502);
            this.tcndiykey.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tcndiykey.TabIndex = 2;
            this.tcndiykey.SelectedIndexChanged += new System.EventHandler(this.tcnMain_SelectedIndexChanged);
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.tpGeneral.Controls.Add(this.chkScanPrintVip);
            this.tpGeneral.Controls.Add(this.chkDelItemCleanVip);
            this.tpGeneral.Controls.Add(this.ckNoshowItemNo);
            this.tpGeneral.Controls.Add(this.chkAutoKB);
            this.tpGeneral.Controls.Add(this.chkNoInputDec);
            this.tpGeneral.Controls.Add(this.nudMaxHungBills);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.chkAddWeight);
            this.tpGeneral.Controls.Add(this.chkShowNum);
            this.tpGeneral.Controls.Add(this.chkSyncCXSP);
            this.tpGeneral.Controls.Add(this.chkPicPay);
            this.tpGeneral.Controls.Add(this.chkCustScanPay);
            this.tpGeneral.Controls.Add(this.chkSavePay);
            this.tpGeneral.Controls.Add(this.chkGifSaleItemNum);
            this.tpGeneral.Controls.Add(this.chkSaleItemMsg);
            this.tpGeneral.Controls.Add(this.chkChooseDisPrcWay2);
            this.tpGeneral.Controls.Add(this.label102);
            this.tpGeneral.Controls.Add(this.chkToTClose);
            this.tpGeneral.Controls.Add(this.chkSynchEveryDay);
            this.tpGeneral.Controls.Add(this.chkKeyInput);
            this.tpGeneral.Controls.Add(this.chkQtyToKg);
            this.tpGeneral.Controls.Add(this.chkVipMustFirst);
            this.tpGeneral.Controls.Add(this.chkDisplayMinPrice);
            this.tpGeneral.Controls.Add(this.chkEAN13Check);
            this.tpGeneral.Controls.Add(this.chkNotAllowDot);
            this.tpGeneral.Controls.Add(this.chkSaleNumAdd);
            this.tpGeneral.Controls.Add(this.chkItemStockQty);
            this.tpGeneral.Controls.Add(this.chkCusPlayShowAmt);
            this.tpGeneral.Controls.Add(this.chkItemNotExistComfirm);
            this.tpGeneral.Controls.Add(this.chkBanExitWithHungBill);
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
            this.chkAutoKB.Location = new System.Drawing.Point(-13, 397);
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
            this.chkShowNum.Size = new System.Drawing.Size(264, 16);
            this.chkShowNum.TabIndex = 161;
            this.chkShowNum.Text = "自动弹出数量输入窗口(即扫即打状态下无效)";
            this.chkShowNum.UseVisualStyleBackColor = true;
            // 
            // chkSyncCXSP
            // 
            this.chkSyncCXSP.AutoSize = true;
            this.chkSyncCXSP.Location = new System.Drawing.Point(281, 279);
            this.chkSyncCXSP.Name = "chkSyncCXSP";
            this.chkSyncCXSP.Size = new System.Drawing.Size(252, 16);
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
            this.chkSavePay.Size = new System.Drawing.Size(324, 16);
            this.chkSavePay.TabIndex = 150;
            this.chkSavePay.Text = "结算付款时默认储值卡付款（已输入有效储值卡状态下）";
            this.chkSavePay.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkSavePay.UseVisualStyleBackColor = true;
            // 
            // chkGifSaleItemNum
            // 
            this.chkGifSaleItemNum.AutoSize = true;
        }
    }
}
