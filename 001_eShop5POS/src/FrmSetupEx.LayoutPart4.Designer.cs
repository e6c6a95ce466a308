using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using eShop5POS;

using EVMETOR.MODEL;
using EVMETOR.Common;

namespace eShop5POS
{
    /// <summary>
    /// 系统设置改进
    /// </summary>
    public partial class FrmSetupEx : FrmBase
    {
        #region Initialize代码

        /// <summary>
        /// 设置界面
        /// </summary>
        private void InitializeComponentPart4()
        {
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

            this.groupBox5.Controls.Add(this.cbWH);
            this.groupBox5.Controls.Add(this.label76);
            this.groupBox5.Controls.Add(this.tbHeight);
            this.groupBox5.Controls.Add(this.lbWidth);
            this.groupBox5.Controls.Add(this.tbWidth);
            this.groupBox5.Location = ((System.Drawing.Point)(new System.Drawing.Point(3, 172)));
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = ((System.Drawing.Size)(new System.Drawing.Size(558, 45)));
            this.groupBox5.TabIndex = 22;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "宽度高度设置";
            this.groupBox5.Visible = false;
            // 
            // cbWH
            // 
            this.cbWH.AutoSize = true;
            this.cbWH.Location = ((System.Drawing.Point)(new System.Drawing.Point(67, 20)));
            this.cbWH.Name = "cbWH";
            this.cbWH.Size = ((System.Drawing.Size)(new System.Drawing.Size(72, 16)));
            this.cbWH.TabIndex = 6;
            this.cbWH.Text = "启用设置";
            this.cbWH.UseVisualStyleBackColor = true;
            this.cbWH.CheckedChanged += new System.EventHandler(this.cbWH_CheckedChanged);
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = ((System.Drawing.Point)(new System.Drawing.Point(336, 20)));
            this.label76.Name = "label76";
            this.label76.Size = ((System.Drawing.Size)(new System.Drawing.Size(41, 12)));
            this.label76.TabIndex = 5;
            this.label76.Text = "高度：";
            // 
            // tbHeight
            // 
            this.tbHeight.ByteCount = 4;
            this.tbHeight.Location = ((System.Drawing.Point)(new System.Drawing.Point(381, 16)));
            this.tbHeight.Name = "tbHeight";
            this.tbHeight.Size = ((System.Drawing.Size)(new System.Drawing.Size(74, 21)));
            this.tbHeight.TabIndex = 4;
            this.tbHeight.Text = "188";
            this.tbHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbHeight.TextMargin = new Padding(0);
            // 
            // lbWidth
            // 
            this.lbWidth.AutoSize = true;
            this.lbWidth.Location = ((System.Drawing.Point)(new System.Drawing.Point(174, 19)));
            this.lbWidth.Name = "lbWidth";
            this.lbWidth.Size = ((System.Drawing.Size)(new System.Drawing.Size(41, 12)));
            this.lbWidth.TabIndex = 3;
            this.lbWidth.Text = "宽度：";
            // 
            // tbWidth
            // 
            this.tbWidth.ByteCount = 4;
            this.tbWidth.Location = ((System.Drawing.Point)(new System.Drawing.Point(219, 16)));
            this.tbWidth.Name = "tbWidth";
            this.tbWidth.Size = ((System.Drawing.Size)(new System.Drawing.Size(74, 21)));
            this.tbWidth.TabIndex = 2;
            this.tbWidth.Text = "800";
            this.tbWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbWidth.TextMargin = new Padding(0);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbColor);
            this.groupBox2.Controls.Add(this.label75);
            this.groupBox2.Controls.Add(this.tbGreen);
            this.groupBox2.Controls.Add(this.label74);
            this.groupBox2.Controls.Add(this.tbBlue);
            this.groupBox2.Controls.Add(this.label73);
            this.groupBox2.Controls.Add(this.tbRed);
            this.groupBox2.Location = ((System.Drawing.Point)(new System.Drawing.Point(3, 118)));
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = ((System.Drawing.Size)(new System.Drawing.Size(558, 45)));
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "背景颜色设置";
            this.groupBox2.Visible = false;
            // 
            // lbColor
            // 
            this.lbColor.Location = ((System.Drawing.Point)(new System.Drawing.Point(507, 16)));
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = ((System.Drawing.Size)(new System.Drawing.Size(29, 21)));
            this.lbColor.TabIndex = 6;
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = ((System.Drawing.Point)(new System.Drawing.Point(348, 19)));
            this.label75.Name = "label75";
            this.label75.Size = ((System.Drawing.Size)(new System.Drawing.Size(29, 12)));
            this.label75.TabIndex = 5;
            this.label75.Text = "蓝：";
            // 
            // tbGreen
            // 
            this.tbGreen.ByteCount = 3;
            this.tbGreen.Location = ((System.Drawing.Point)(new System.Drawing.Point(381, 16)));
            this.tbGreen.Name = "tbGreen";
            this.tbGreen.Size = ((System.Drawing.Size)(new System.Drawing.Size(74, 21)));
            this.tbGreen.TabIndex = 4;
            this.tbGreen.Text = "188";
            this.tbGreen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbGreen.TextMargin = new Padding(0);
            this.tbGreen.Leave += new System.EventHandler(this.tbBlue_Leave);
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = ((System.Drawing.Point)(new System.Drawing.Point(186, 19)));
            this.label74.Name = "label74";
            this.label74.Size = ((System.Drawing.Size)(new System.Drawing.Size(29, 12)));
            this.label74.TabIndex = 3;
            this.label74.Text = "绿：";
            // 
            // tbBlue
            // 
            this.tbBlue.ByteCount = 3;
            this.tbBlue.Location = ((System.Drawing.Point)(new System.Drawing.Point(219, 16)));
            this.tbBlue.Name = "tbBlue";
            this.tbBlue.Size = ((System.Drawing.Size)(new System.Drawing.Size(74, 21)));
            this.tbBlue.TabIndex = 2;
            this.tbBlue.Text = "249";
            this.tbBlue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbBlue.TextMargin = new Padding(0);
            this.tbBlue.Leave += new System.EventHandler(this.tbGreen_Leave);
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = ((System.Drawing.Point)(new System.Drawing.Point(34, 19)));
            this.label73.Name = "label73";
            this.label73.Size = ((System.Drawing.Size)(new System.Drawing.Size(29, 12)));
            this.label73.TabIndex = 1;
            this.label73.Text = "红：";
            // 
            // tbRed
            // 
            this.tbRed.ByteCount = 3;
            this.tbRed.Location = ((System.Drawing.Point)(new System.Drawing.Point(67, 16)));
            this.tbRed.Name = "tbRed";
            this.tbRed.Size = ((System.Drawing.Size)(new System.Drawing.Size(74, 21)));
            this.tbRed.TabIndex = 0;
            this.tbRed.Text = "251";
            this.tbRed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbRed.TextMargin = new Padding(0);
            this.tbRed.Leave += new System.EventHandler(this.tbRed_Leave);
            // 
            // cbDouble
            // 
            this.cbDouble.AutoSize = true;
            this.cbDouble.Location = ((System.Drawing.Point)(new System.Drawing.Point(9, 96)));
            this.cbDouble.Name = "cbDouble";
            this.cbDouble.Size = ((System.Drawing.Size)(new System.Drawing.Size(72, 16)));
            this.cbDouble.TabIndex = 20;
            this.cbDouble.Text = "是否双屏";
            this.cbDouble.UseVisualStyleBackColor = true;
            this.cbDouble.Visible = false;
          
            // 
            // tpWeight
            // 
            this.tpWeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpWeight.Controls.Add(this.gbDigit);
            this.tpWeight.Controls.Add(this.cbxTCS200);
            this.tpWeight.Controls.Add(this.chkContinuity);
            this.tpWeight.Controls.Add(this.label104);
            this.tpWeight.Controls.Add(this.lblBPSXRMess);
            this.tpWeight.Controls.Add(this.lblVIVAMess);
            this.tpWeight.Controls.Add(this.chbAcsAa5a);
            this.tpWeight.Controls.Add(this.txtSleepTime);
            this.tpWeight.Controls.Add(this.txtGetRate);
            this.tpWeight.Controls.Add(this.label100);
            this.tpWeight.Controls.Add(this.label101);
            this.tpWeight.Controls.Add(this.label99);
            this.tpWeight.Controls.Add(this.label98);
            this.tpWeight.Controls.Add(this.chbVIVA8217);
            this.tpWeight.Controls.Add(this.btnDelWgt);
            this.tpWeight.Controls.Add(this.chkIsAuto);
            this.tpWeight.Controls.Add(this.chkDS982);
            this.tpWeight.Controls.Add(this.btnWeightText);
            this.tpWeight.Controls.Add(this.combBuf);
            this.tpWeight.Controls.Add(this.combStopbit);
            this.tpWeight.Controls.Add(this.combCheck);
            this.tpWeight.Controls.Add(this.combBaudrate);
            this.tpWeight.Controls.Add(this.combDatabit);
            this.tpWeight.Controls.Add(this.combPort);
            this.tpWeight.Controls.Add(this.label72);
            this.tpWeight.Controls.Add(this.label71);
            this.tpWeight.Controls.Add(this.label70);
            this.tpWeight.Controls.Add(this.label69);
            this.tpWeight.Controls.Add(this.label68);
            this.tpWeight.Controls.Add(this.label67);
            this.tpWeight.Controls.Add(this.combMachine);
            this.tpWeight.Controls.Add(this.label66);
            this.tpWeight.Controls.Add(this.chkPricingScale);
            this.tpWeight.Location = ((System.Drawing.Point)(new System.Drawing.Point(4, 26)));
            this.tpWeight.Name = "tpWeight";
            this.tpWeight.Padding = ((Padding)(new Padding(3)));
            this.tpWeight.Size = ((System.Drawing.Size)(new System.Drawing.Size(564, 472)));
            this.tpWeight.TabIndex = 11;
            this.tpWeight.Text = "计价秤 ";
            // 
            // gbDigit
            // 
            this.gbDigit.Controls.Add(this.rbdigit3);
            this.gbDigit.Controls.Add(this.rbdigit2);
            this.gbDigit.Location = ((System.Drawing.Point)(new System.Drawing.Point(124, 235)));
            this.gbDigit.Name = "gbDigit";
            this.gbDigit.Size = ((System.Drawing.Size)(new System.Drawing.Size(169, 49)));
            this.gbDigit.TabIndex = 157;
            this.gbDigit.TabStop = false;
            this.gbDigit.Text = "精度选择";
            this.gbDigit.UseCompatibleTextRendering = true;
            // 
            // rbdigit3
            // 
            this.rbdigit3.AutoSize = true;
            this.rbdigit3.Location = ((System.Drawing.Point)(new System.Drawing.Point(83, 20)));
            this.rbdigit3.Name = "rbdigit3";
            this.rbdigit3.Size = ((System.Drawing.Size)(new System.Drawing.Size(65, 16)));
            this.rbdigit3.TabIndex = 1;
            this.rbdigit3.TabStop = true;
            this.rbdigit3.Text = "精度为3";
            this.rbdigit3.UseVisualStyleBackColor = true;
            // 
            // rbdigit2
            // 
            this.rbdigit2.AutoSize = true;
            this.rbdigit2.Location = ((System.Drawing.Point)(new System.Drawing.Point(6, 20)));
            this.rbdigit2.Name = "rbdigit2";
            this.rbdigit2.Size = ((System.Drawing.Size)(new System.Drawing.Size(65, 16)));
            this.rbdigit2.TabIndex = 0;
            this.rbdigit2.TabStop = true;
            this.rbdigit2.Text = "精度为2";
            this.rbdigit2.UseVisualStyleBackColor = true;
            // 
            // cbxTCS200
            // 
            this.cbxTCS200.AutoSize = true;
            this.cbxTCS200.Location = ((System.Drawing.Point)(new System.Drawing.Point(28, 252)));
            this.cbxTCS200.Name = "cbxTCS200";
            this.cbxTCS200.Size = ((System.Drawing.Size)(new System.Drawing.Size(90, 16)));
            this.cbxTCS200.TabIndex = 156;
            this.cbxTCS200.Text = "TCS-200协议";
            this.cbxTCS200.UseVisualStyleBackColor = true;
            this.cbxTCS200.Visible = false;
            // 
            // chkContinuity
            // 
            this.chkContinuity.AutoSize = true;
            this.chkContinuity.Location = ((System.Drawing.Point)(new System.Drawing.Point(243, 24)));
            this.chkContinuity.Name = "chkContinuity";
            this.chkContinuity.Size = ((System.Drawing.Size)(new System.Drawing.Size(72, 16)));
            this.chkContinuity.TabIndex = 153;
            this.chkContinuity.Text = "连续取重";
            this.chkContinuity.UseVisualStyleBackColor = true;
            this.chkContinuity.CheckedChanged += new System.EventHandler(this.chkContinuity_CheckedChanged);
            // 
            // label104
            // 
            this.label104.ForeColor = System.Drawing.Color.Red;
            this.label104.Location = ((System.Drawing.Point)(new System.Drawing.Point(28, 359)));
            this.label104.Name = "label104";
            this.label104.Size = ((System.Drawing.Size)(new System.Drawing.Size(482, 49)));
            this.label104.TabIndex = 151;
            this.label104.Text = "设置说明：“多久取重一次”与“每次取重等待”是一对的，前者必须大于后者，用于设置取重的灵敏度，时间设越短前台跟秤的同步越好，但太短了可能会取不到重，也影响性能，不同秤的等待响应时间有所不同，如VIVA秤20毫秒即可，但15A-JJ建议大于300毫秒。请根据秤测试最佳值。";
            // 
            // lblBPSXRMess
            // 
            this.lblBPSXRMess.AutoSize = true;
            this.lblBPSXRMess.ForeColor = System.Drawing.Color.Red;
            this.lblBPSXRMess.Location = ((System.Drawing.Point)(new System.Drawing.Point(28, 342)));
            this.lblBPSXRMess.Name = "lblBPSXRMess";
            this.lblBPSXRMess.Size = ((System.Drawing.Size)(new System.Drawing.Size(449, 12)));
            this.lblBPSXRMess.TabIndex = 150;
            this.lblBPSXRMess.Text = "设置说明：大部分计价秤可设置波特率、数据位等串口参数，请保持与称设置一致。";
            // 
            // lblVIVAMess
            // 
            this.lblVIVAMess.AutoSize = true;
            this.lblVIVAMess.ForeColor = System.Drawing.Color.Blue;
            this.lblVIVAMess.Location = ((System.Drawing.Point)(new System.Drawing.Point(28, 296)));
            this.lblVIVAMess.Name = "lblVIVAMess";
            this.lblVIVAMess.Size = ((System.Drawing.Size)(new System.Drawing.Size(59, 12)));
            this.lblVIVAMess.TabIndex = 149;
            this.lblVIVAMess.Text = "协议类型:";
            // 
            // chbAcsAa5a
            // 
            this.chbAcsAa5a.AutoSize = true;
            this.chbAcsAa5a.Location = ((System.Drawing.Point)(new System.Drawing.Point(130, 208)));
            this.chbAcsAa5a.Name = "chbAcsAa5a";
            this.chbAcsAa5a.Size = ((System.Drawing.Size)(new System.Drawing.Size(102, 16)));
            this.chbAcsAa5a.TabIndex = 149;
            this.chbAcsAa5a.Text = "ACS-Aa-5a协议";
            this.chbAcsAa5a.UseVisualStyleBackColor = true;
            this.chbAcsAa5a.Visible = false;
            // 
            // txtSleepTime
            // 
            this.txtSleepTime.ByteCount = 4;
            this.txtSleepTime.Location = ((System.Drawing.Point)(new System.Drawing.Point(332, 170)));
            this.txtSleepTime.Name = "txtSleepTime";
            this.txtSleepTime.Size = ((System.Drawing.Size)(new System.Drawing.Size(59, 21)));
            this.txtSleepTime.TabIndex = 146;
            this.txtSleepTime.Text = "80";
            this.txtSleepTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSleepTime.TextMargin = new Padding(0);
            // 
            // txtGetRate
            // 
            this.txtGetRate.ByteCount = 4;
            this.txtGetRate.Location = ((System.Drawing.Point)(new System.Drawing.Point(104, 170)));
            this.txtGetRate.Name = "txtGetRate";
            this.txtGetRate.Size = ((System.Drawing.Size)(new System.Drawing.Size(44, 21)));
            this.txtGetRate.TabIndex = 143;
            this.txtGetRate.Text = "150";
            this.txtGetRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtGetRate.TextMargin = new Padding(0);
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = ((System.Drawing.Point)(new System.Drawing.Point(394, 175)));
            this.label100.Name = "label100";
            this.label100.Size = ((System.Drawing.Size)(new System.Drawing.Size(77, 12)));
            this.label100.TabIndex = 147;
            this.label100.Text = "毫秒(20-100)";
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.Location = ((System.Drawing.Point)(new System.Drawing.Point(245, 175)));
            this.label101.Name = "label101";
            this.label101.Size = ((System.Drawing.Size)(new System.Drawing.Size(89, 12)));
            this.label101.TabIndex = 147;
            this.label101.Text = "每次取重等待：";
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Location = ((System.Drawing.Point)(new System.Drawing.Point(154, 175)));
            this.label99.Name = "label99";
            this.label99.Size = ((System.Drawing.Size)(new System.Drawing.Size(83, 12)));
            this.label99.TabIndex = 144;
            this.label99.Text = "毫秒(100-999)";
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = ((System.Drawing.Point)(new System.Drawing.Point(16, 174)));
            this.label98.Name = "label98";
            this.label98.Size = ((System.Drawing.Size)(new System.Drawing.Size(89, 12)));
            this.label98.TabIndex = 144;
            this.label98.Text = "多久取一次重：";
            // 
            // chbVIVA8217
            // 
            this.chbVIVA8217.AutoSize = true;
            this.chbVIVA8217.Location = ((System.Drawing.Point)(new System.Drawing.Point(28, 208)));
            this.chbVIVA8217.Name = "chbVIVA8217";
            this.chbVIVA8217.Size = ((System.Drawing.Size)(new System.Drawing.Size(96, 16)));
            this.chbVIVA8217.TabIndex = 141;
            this.chbVIVA8217.Text = "VIVA8217协议";
            this.chbVIVA8217.UseVisualStyleBackColor = true;
            this.chbVIVA8217.Visible = false;
            this.chbVIVA8217.CheckedChanged += new System.EventHandler(this.chbVIVA8217_CheckedChanged);
            // 
            // btnDelWgt
            // 
            this.btnDelWgt.ForeColor = System.Drawing.Color.Transparent;
            this.btnDelWgt.Location = ((System.Drawing.Point)(new System.Drawing.Point(275, 202)));
            this.btnDelWgt.Name = "btnDelWgt";
            this.btnDelWgt.Size = ((System.Drawing.Size)(new System.Drawing.Size(83, 26)));
            this.btnDelWgt.TabIndex = 141;
            this.btnDelWgt.Text = "去皮";
            this.btnDelWgt.UseVisualStyleBackColor = true;
            this.btnDelWgt.Click += new System.EventHandler(this.btnDelWgt_Click);
            // 
            // chkIsAuto
            // 
            this.chkIsAuto.AutoSize = true;
            this.chkIsAuto.Location = ((System.Drawing.Point)(new System.Drawing.Point(46, 25)));
            this.chkIsAuto.Name = "chkIsAuto";
            this.chkIsAuto.Size = ((System.Drawing.Size)(new System.Drawing.Size(180, 16)));
            this.chkIsAuto.TabIndex = 139;
            this.chkIsAuto.Text = "商品自动从计价秤中读取重量";
            this.chkIsAuto.UseVisualStyleBackColor = true;
            this.chkIsAuto.CheckedChanged += new System.EventHandler(this.chkIsAuto_CheckedChanged);
            // 
            // chkDS982
            // 
            this.chkDS982.AutoSize = true;
            this.chkDS982.Location = ((System.Drawing.Point)(new System.Drawing.Point(340, 25)));
            this.chkDS982.Name = "chkDS982";
            this.chkDS982.Size = ((System.Drawing.Size)(new System.Drawing.Size(198, 16)));
            this.chkDS982.TabIndex = 140;
            this.chkDS982.Text = "称台型号DS982(仅针对寺冈5800)";
            this.chkDS982.UseVisualStyleBackColor = true;
            this.chkDS982.CheckedChanged += new System.EventHandler(this.chkIsAuto_CheckedChanged);
            // 
            // btnWeightText
            // 
            this.btnWeightText.ForeColor = System.Drawing.Color.Transparent;
            this.btnWeightText.Location = ((System.Drawing.Point)(new System.Drawing.Point(375, 202)));
            this.btnWeightText.Name = "btnWeightText";
            this.btnWeightText.Size = ((System.Drawing.Size)(new System.Drawing.Size(83, 26)));
            this.btnWeightText.TabIndex = 138;
            this.btnWeightText.Text = "测试";
            this.btnWeightText.UseVisualStyleBackColor = true;
            this.btnWeightText.Click += new System.EventHandler(this.btnWeightText_Click);
            // 
            // combBuf
            // 
            this.combBuf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combBuf.FormattingEnabled = true;
            this.combBuf.Items.AddRange(new object[] { "255", "512", "1024", "2048", "4096", "8192" });
            this.combBuf.Location = ((System.Drawing.Point)(new System.Drawing.Point(332, 140)));
            this.combBuf.Name = "combBuf";
            this.combBuf.Size = ((System.Drawing.Size)(new System.Drawing.Size(126, 20)));
            this.combBuf.TabIndex = 58;
            // 
            // combStopbit
            // 
            this.combStopbit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combStopbit.FormattingEnabled = true;
            this.combStopbit.Items.AddRange(new object[] { "1", "1.5", "2" });
            this.combStopbit.Location = ((System.Drawing.Point)(new System.Drawing.Point(332, 110)));
            this.combStopbit.Name = "combStopbit";
            this.combStopbit.Size = ((System.Drawing.Size)(new System.Drawing.Size(126, 20)));
            this.combStopbit.TabIndex = 57;
            // 
            // combCheck
            // 
            this.combCheck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combCheck.FormattingEnabled = true;
            this.combCheck.Items.AddRange(new object[] { "NONE", "ODD", "EVEN", "MARK", "SPACE" });
            this.combCheck.Location = ((System.Drawing.Point)(new System.Drawing.Point(103, 140)));
            this.combCheck.Name = "combCheck";
            this.combCheck.Size = ((System.Drawing.Size)(new System.Drawing.Size(126, 20)));
            this.combCheck.TabIndex = 56;
            // 
            // combBaudrate
            // 
            this.combBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combBaudrate.FormattingEnabled = true;
            this.combBaudrate.Items.AddRange(new object[] { "1200", "2400", "4800", "7200", "9600", "14400", "19200", "38400", "43000", "56000", "57600", "115200" });
            this.combBaudrate.Location = ((System.Drawing.Point)(new System.Drawing.Point(103, 110)));
            this.combBaudrate.Name = "combBaudrate";
            this.combBaudrate.Size = ((System.Drawing.Size)(new System.Drawing.Size(126, 20)));
            this.combBaudrate.TabIndex = 55;
            // 
            // combDatabit
            // 
            this.combDatabit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDatabit.FormattingEnabled = true;
            this.combDatabit.Items.AddRange(new object[] { "6", "7", "8" });
            this.combDatabit.Location = ((System.Drawing.Point)(new System.Drawing.Point(332, 82)));
            this.combDatabit.Name = "combDatabit";
            this.combDatabit.Size = ((System.Drawing.Size)(new System.Drawing.Size(126, 20)));
            this.combDatabit.TabIndex = 54;
            // 
            // combPort
            // 
            this.combPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPort.FormattingEnabled = true;
            this.combPort.Items.AddRange(new object[] { "COM1", "COM2", "COM3", "COM4", "COM5", "COM6", "COM8" });
            this.combPort.Location = ((System.Drawing.Point)(new System.Drawing.Point(103, 82)));
            this.combPort.Name = "combPort";
            this.combPort.Size = ((System.Drawing.Size)(new System.Drawing.Size(126, 20)));
            this.combPort.TabIndex = 53;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = ((System.Drawing.Point)(new System.Drawing.Point(280, 143)));
            this.label72.Name = "label72";
            this.label72.Size = ((System.Drawing.Size)(new System.Drawing.Size(53, 12)));
            this.label72.TabIndex = 52;
            this.label72.Text = "缓  冲：";
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = ((System.Drawing.Point)(new System.Drawing.Point(280, 114)));
            this.label71.Name = "label71";
            this.label71.Size = ((System.Drawing.Size)(new System.Drawing.Size(53, 12)));
            this.label71.TabIndex = 51;
            this.label71.Text = "停止位：";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = ((System.Drawing.Point)(new System.Drawing.Point(280, 85)));
            this.label70.Name = "label70";
            this.label70.Size = ((System.Drawing.Size)(new System.Drawing.Size(53, 12)));
            this.label70.TabIndex = 50;
            this.label70.Text = "数据位：";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = ((System.Drawing.Point)(new System.Drawing.Point(52, 143)));
            this.label69.Name = "label69";
            this.label69.Size = ((System.Drawing.Size)(new System.Drawing.Size(53, 12)));
            this.label69.TabIndex = 49;
            this.label69.Text = "校验位：";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = ((System.Drawing.Point)(new System.Drawing.Point(52, 114)));
            this.label68.Name = "label68";
            this.label68.Size = ((System.Drawing.Size)(new System.Drawing.Size(53, 12)));
            this.label68.TabIndex = 48;
            this.label68.Text = "波特率：";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = ((System.Drawing.Point)(new System.Drawing.Point(52, 85)));
            this.label67.Name = "label67";
            this.label67.Size = ((System.Drawing.Size)(new System.Drawing.Size(53, 12)));
            this.label67.TabIndex = 47;
            this.label67.Text = "端  口：";
            // 
            // combMachine
            // 
            this.combMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combMachine.FormattingEnabled = true;
            this.combMachine.Location = ((System.Drawing.Point)(new System.Drawing.Point(103, 53)));
            this.combMachine.Name = "combMachine";
            this.combMachine.Size = ((System.Drawing.Size)(new System.Drawing.Size(355, 20)));
            this.combMachine.TabIndex = 46;
            this.combMachine.SelectedIndexChanged += new System.EventHandler(this.combMachine_SelectedIndexChanged);
            this.combMachine.SelectedValueChanged += new System.EventHandler(this.combMachine_SelectedValueChanged);
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = ((System.Drawing.Point)(new System.Drawing.Point(28, 56)));
            this.label66.Name = "label66";
            this.label66.Size = ((System.Drawing.Size)(new System.Drawing.Size(77, 12)));
            this.label66.TabIndex = 45;
            this.label66.Text = "计价秤类型：";
            // 
            // chkPricingScale
            // 
            this.chkPricingScale.AutoSize = true;
            this.chkPricingScale.Location = ((System.Drawing.Point)(new System.Drawing.Point(22, 443)));
            this.chkPricingScale.Name = "chkPricingScale";
            this.chkPricingScale.Size = ((System.Drawing.Size)(new System.Drawing.Size(156, 16)));
            this.chkPricingScale.TabIndex = 44;
            this.chkPricingScale.Text = "从计价秤中读取商品重量";
            this.chkPricingScale.UseVisualStyleBackColor = true;
            this.chkPricingScale.Visible = false;
            // 
            // tpIcCard
            // 
            this.tpIcCard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpIcCard.Controls.Add(this.combRWIcType);
            this.tpIcCard.Controls.Add(this.label89);
            this.tpIcCard.Controls.Add(this.combRWBaudRate);
            this.tpIcCard.Controls.Add(this.label43);
            this.tpIcCard.Controls.Add(this.label42);
            this.tpIcCard.Controls.Add(this.combRWPort);
            this.tpIcCard.Controls.Add(this.label41);
            this.tpIcCard.Controls.Add(this.combRWName);
            this.tpIcCard.Location = ((System.Drawing.Point)(new System.Drawing.Point(4, 26)));
            this.tpIcCard.Name = "tpIcCard";
            this.tpIcCard.Padding = ((Padding)(new Padding(3)));
            this.tpIcCard.Size = ((System.Drawing.Size)(new System.Drawing.Size(564, 472)));
            this.tpIcCard.TabIndex = 10;
            this.tpIcCard.Text = "读卡器 ";
            // 
            // combRWIcType
            // 
            this.combRWIcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combRWIcType.FormattingEnabled = true;
            this.combRWIcType.Items.AddRange(new object[] { "M1", "SLE4442" });
            this.combRWIcType.Location = ((System.Drawing.Point)(new System.Drawing.Point(109, 143)));
            this.combRWIcType.Name = "combRWIcType";
            this.combRWIcType.Size = ((System.Drawing.Size)(new System.Drawing.Size(121, 20)));
            this.combRWIcType.TabIndex = 13;
            // 
            // label89
            // 
            this.label89.Location = ((System.Drawing.Point)(new System.Drawing.Point(-12, 146)));
            this.label89.Name = "label89";
            this.label89.Size = ((System.Drawing.Size)(new System.Drawing.Size(116, 17)));
            this.label89.TabIndex = 12;
            this.label89.Text = "卡类型：";
            this.label89.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // combRWBaudRate
            // 
            this.combRWBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combRWBaudRate.FormattingEnabled = true;
            this.combRWBaudRate.Items.AddRange(new object[] { "1200", "2400", "4800", "7200", "9600", "14400", "19200", "38400", "43000", "56000", "57600", "115200" });
            this.combRWBaudRate.Location = ((System.Drawing.Point)(new System.Drawing.Point(109, 103)));
            this.combRWBaudRate.Name = "combRWBaudRate";
            this.combRWBaudRate.Size = ((System.Drawing.Size)(new System.Drawing.Size(121, 20)));
            this.combRWBaudRate.TabIndex = 11;
            // 
            // label43
            // 
            this.label43.Location = ((System.Drawing.Point)(new System.Drawing.Point(-12, 106)));
            this.label43.Name = "label43";
            this.label43.Size = ((System.Drawing.Size)(new System.Drawing.Size(116, 17)));
            this.label43.TabIndex = 10;
            this.label43.Text = "波特率：";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label42
            // 
            this.label42.Location = ((System.Drawing.Point)(new System.Drawing.Point(-12, 64)));
            this.label42.Name = "label42";
            this.label42.Size = ((System.Drawing.Size)(new System.Drawing.Size(116, 17)));
            this.label42.TabIndex = 9;
            this.label42.Text = "读写器端口：";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // combRWPort
            // 
            this.combRWPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combRWPort.FormattingEnabled = true;
            this.combRWPort.Items.AddRange(new object[] { "NONE", "COM1", "COM2", "COM3", "COM4", "USB" });
            this.combRWPort.Location = ((System.Drawing.Point)(new System.Drawing.Point(109, 62)));
            this.combRWPort.Name = "combRWPort";
            this.combRWPort.Size = ((System.Drawing.Size)(new System.Drawing.Size(121, 20)));
            this.combRWPort.TabIndex = 8;
            // 
            // label41
            // 
            this.label41.Location = ((System.Drawing.Point)(new System.Drawing.Point(-12, 27)));
            this.label41.Name = "label41";
            this.label41.Size = ((System.Drawing.Size)(new System.Drawing.Size(116, 17)));
            this.label41.TabIndex = 7;
            this.label41.Text = "读写器类型：";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // combRWName
            // 
            this.combRWName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combRWName.FormattingEnabled = true;
            this.combRWName.Items.AddRange(new object[] { "", "明华RF-35LT", "明华澳汉", "天宝TBOX", "龙飞RF-01", "德卡D6", "德卡D3" });
            this.combRWName.Location = ((System.Drawing.Point)(new System.Drawing.Point(109, 26)));
            this.combRWName.Name = "combRWName";
            this.combRWName.Size = ((System.Drawing.Size)(new System.Drawing.Size(121, 20)));
            this.combRWName.TabIndex = 6;
            this.combRWName.SelectedIndexChanged += new System.EventHandler(this.combRWName_SelectedIndexChanged);
            // 
            // tpBalance
            // 
            this.tpBalance.Controls.Add(this.tcnBalance);
            this.tpBalance.Location = ((System.Drawing.Point)(new System.Drawing.Point(4, 26)));
            this.tpBalance.Margin = new Padding(0);
            this.tpBalance.Name = "tpBalance";
            this.tpBalance.Size = ((System.Drawing.Size)(new System.Drawing.Size(564, 472)));
            this.tpBalance.TabIndex = 9;
            this.tpBalance.Text = "电子称 ";
            this.tpBalance.UseVisualStyleBackColor = true;
            // 
            // tcnBalance
            // 
            this.tcnBalance.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tcnBalance.Controls.Add(this.tpBalanceSet);
            this.tcnBalance.Controls.Add(this.tpBalanceItem);
            this.tcnBalance.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tcnBalance.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.tcnBalance.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.tcnBalance.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.tcnBalance.DisplayStyleProvider.FocusTrack = true;
            this.tcnBalance.DisplayStyleProvider.HotTrack = true;
            this.tcnBalance.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tcnBalance.DisplayStyleProvider.Opacity = 1F;
            this.tcnBalance.DisplayStyleProvider.Overlap = 0;
            this.tcnBalance.DisplayStyleProvider.Padding = ((System.Drawing.Point)(new System.Drawing.Point(6, 3)));
            this.tcnBalance.DisplayStyleProvider.Radius = 2;
            this.tcnBalance.DisplayStyleProvider.ShowTabCloser = false;
            this.tcnBalance.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.tcnBalance.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.tcnBalance.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.tcnBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcnBalance.HotTrack = true;
            this.tcnBalance.Location = ((System.Drawing.Point)(new System.Drawing.Point(0, 0)));
            this.tcnBalance.Margin = new Padding(0);
            this.tcnBalance.Multiline = true;
            this.tcnBalance.Name = "tcnBalance";
            this.tcnBalance.SelectedIndex = 0;
            this.tcnBalance.Size = ((System.Drawing.Size)(new System.Drawing.Size(564, 472)));
            this.tcnBalance.TabIndex = 0;
            // 
            // tpBalanceSet
            // 
            this.tpBalanceSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpBalanceSet.Controls.Add(this.cbBBarscale);
            this.tpBalanceSet.Controls.Add(this.label30);
            this.tpBalanceSet.Controls.Add(this.groupBox4);
            this.tpBalanceSet.Controls.Add(this.groupBox3);
            this.tpBalanceSet.Location = ((System.Drawing.Point)(new System.Drawing.Point(23, 4)));
            this.tpBalanceSet.Name = "tpBalanceSet";
            this.tpBalanceSet.Padding = ((Padding)(new Padding(3)));
            this.tpBalanceSet.Size = ((System.Drawing.Size)(new System.Drawing.Size(537, 464)));
            this.tpBalanceSet.TabIndex = 0;
            this.tpBalanceSet.Text = "设置";
            // 
            // cbBBarscale
            // 
            this.cbBBarscale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBBarscale.FormattingEnabled = true;
            this.cbBBarscale.Items.AddRange(new object[] { "1:顶尖", "2:寺岗SM-80/SM-81", "3:石田 BC-3000", "4:托利多 RL100", "5:寺岗-2", "6:寺岗-execl文件接口", "7:太航", "8:寺冈SM-80XP系列(TOP2000)", "9:大华TM系列", "A:石田 Astra XT", "B:碧彩BIZERBR BC(新)" });
            this.cbBBarscale.Location = ((System.Drawing.Point)(new System.Drawing.Point(101, 18)));
            this.cbBBarscale.Name = "cbBBarscale";
            this.cbBBarscale.Size = ((System.Drawing.Size)(new System.Drawing.Size(358, 20)));
            this.cbBBarscale.TabIndex = 11;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = ((System.Drawing.Point)(new System.Drawing.Point(18, 21)));
            this.label30.Name = "label30";
            this.label30.Size = ((System.Drawing.Size)(new System.Drawing.Size(77, 12)));
            this.label30.TabIndex = 10;
            this.label30.Text = "电子秤类型：";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.cBxFreshno);
            this.groupBox4.Controls.Add(this.cBxTh);
            this.groupBox4.Controls.Add(this.cBxPlu);
            this.groupBox4.Controls.Add(this.tBxFilename);
            this.groupBox4.Controls.Add(this.nUDDegLen);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.nUDFreshamt);
            this.groupBox4.Controls.Add(this.rBnSubname);
            this.groupBox4.Controls.Add(this.rBnFullname);
            this.groupBox4.Controls.Add(this.tBxFreshno);
            this.groupBox4.Controls.Add(this.label35);
            this.groupBox4.Controls.Add(this.nUDWgtLen);
            this.groupBox4.Controls.Add(this.label50);
            this.groupBox4.Controls.Add(this.CBxCodefmt);
            this.groupBox4.Controls.Add(this.label59);
            this.groupBox4.Controls.Add(this.label60);
            this.groupBox4.Controls.Add(this.label61);
            this.groupBox4.Controls.Add(this.label62);
            this.groupBox4.Controls.Add(this.label63);
            this.groupBox4.Location = ((System.Drawing.Point)(new System.Drawing.Point(12, 150)));
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = ((System.Drawing.Size)(new System.Drawing.Size(514, 171)));
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "导出";
            // 
            // cBxFreshno
            // 
            this.cBxFreshno.AutoSize = true;
            this.cBxFreshno.Enabled = false;
            this.cBxFreshno.Location = ((System.Drawing.Point)(new System.Drawing.Point(373, 113)));
            this.cBxFreshno.Name = "cBxFreshno";
            this.cBxFreshno.Size = ((System.Drawing.Size)(new System.Drawing.Size(132, 16)));
            this.cBxFreshno.TabIndex = 19;
            this.cBxFreshno.Text = "导出货号前加秤标识";
            this.cBxFreshno.UseVisualStyleBackColor = true;
            // 
            // cBxTh
            // 
            this.cBxTh.AutoSize = true;
            this.cBxTh.Enabled = false;
            this.cBxTh.Location = ((System.Drawing.Point)(new System.Drawing.Point(245, 113)));
            this.cBxTh.Name = "cBxTh";
            this.cBxTh.Size = ((System.Drawing.Size)(new System.Drawing.Size(132, 16)));
            this.cBxTh.TabIndex = 18;
            this.cBxTh.Text = "以逗号为分隔符导出";
            this.cBxTh.UseVisualStyleBackColor = true;
            // 
            // cBxPlu
            // 
            this.cBxPlu.AutoSize = true;
            this.cBxPlu.Location = ((System.Drawing.Point)(new System.Drawing.Point(112, 113)));
            this.cBxPlu.Name = "cBxPlu";
            this.cBxPlu.Size = ((System.Drawing.Size)(new System.Drawing.Size(138, 16)));
            this.cBxPlu.TabIndex = 17;
            this.cBxPlu.Text = "电子秤秤内码 = 货号";
            this.cBxPlu.UseVisualStyleBackColor = true;
            this.cBxPlu.CheckedChanged += new System.EventHandler(this.cBxPlu_CheckedChanged);
            // 
            // tBxFilename
            // 
            this.tBxFilename.Location = ((System.Drawing.Point)(new System.Drawing.Point(112, 83)));
            this.tBxFilename.Name = "tBxFilename";
            this.tBxFilename.Size = ((System.Drawing.Size)(new System.Drawing.Size(335, 21)));
            this.tBxFilename.TabIndex = 16;
            // 
            // nUDDegLen
            // 
            this.nUDDegLen.Location = ((System.Drawing.Point)(new System.Drawing.Point(239, 56)));
            this.nUDDegLen.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.nUDDegLen.Name = "nUDDegLen";
            this.nUDDegLen.Size = ((System.Drawing.Size)(new System.Drawing.Size(49, 21)));
            this.nUDDegLen.TabIndex = 14;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = ((System.Drawing.Point)(new System.Drawing.Point(167, 61)));
            this.label34.Name = "label34";
            this.label34.Size = ((System.Drawing.Size)(new System.Drawing.Size(77, 12)));
            this.label34.TabIndex = 13;
            this.label34.Text = "重量精确度：";
            // 
            // nUDFreshamt
            // 
            this.nUDFreshamt.Location = ((System.Drawing.Point)(new System.Drawing.Point(112, 56)));
            this.nUDFreshamt.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.nUDFreshamt.Name = "nUDFreshamt";
            this.nUDFreshamt.Size = ((System.Drawing.Size)(new System.Drawing.Size(49, 21)));
            this.nUDFreshamt.TabIndex = 12;
            // 
            // rBnSubname
            // 
            this.rBnSubname.AutoSize = true;
            this.rBnSubname.Checked = true;
            this.rBnSubname.Location = ((System.Drawing.Point)(new System.Drawing.Point(315, 32)));
            this.rBnSubname.Name = "rBnSubname";
            this.rBnSubname.Size = ((System.Drawing.Size)(new System.Drawing.Size(47, 16)));
            this.rBnSubname.TabIndex = 11;
            this.rBnSubname.TabStop = true;
            this.rBnSubname.Text = "简称";
            this.rBnSubname.UseVisualStyleBackColor = true;
            // 
            // rBnFullname
            // 
            this.rBnFullname.AutoSize = true;
            this.rBnFullname.Location = ((System.Drawing.Point)(new System.Drawing.Point(262, 32)));
            this.rBnFullname.Name = "rBnFullname";
            this.rBnFullname.Size = ((System.Drawing.Size)(new System.Drawing.Size(47, 16)));
            this.rBnFullname.TabIndex = 10;
            this.rBnFullname.Text = "全称";
            this.rBnFullname.UseVisualStyleBackColor = true;
            // 
            // tBxFreshno
            // 
            this.tBxFreshno.Location = ((System.Drawing.Point)(new System.Drawing.Point(112, 27)));
            this.tBxFreshno.MaxLength = 2;
            this.tBxFreshno.Name = "tBxFreshno";
            this.tBxFreshno.Size = ((System.Drawing.Size)(new System.Drawing.Size(49, 21)));
            this.tBxFreshno.TabIndex = 9;
            this.tBxFreshno.Text = "22";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = ((System.Drawing.Point)(new System.Drawing.Point(167, 34)));
            this.label35.Name = "label35";
            this.label35.Size = ((System.Drawing.Size)(new System.Drawing.Size(89, 12)));
            this.label35.TabIndex = 8;
            this.label35.Text = "输出商品名称：";
            // 
            // nUDWgtLen
            // 
            this.nUDWgtLen.Location = ((System.Drawing.Point)(new System.Drawing.Point(373, 142)));
            this.nUDWgtLen.Maximum = new decimal(new int[] { 13, 0, 0, 0 });
            this.nUDWgtLen.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nUDWgtLen.Name = "nUDWgtLen";
            this.nUDWgtLen.Size = ((System.Drawing.Size)(new System.Drawing.Size(49, 21)));
            this.nUDWgtLen.TabIndex = 7;
            this.nUDWgtLen.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = ((System.Drawing.Point)(new System.Drawing.Point(296, 144)));
            this.label50.Name = "label50";
            this.label50.Size = ((System.Drawing.Size)(new System.Drawing.Size(71, 12)));
            this.label50.TabIndex = 6;
            this.label50.Text = "重量长度： ";
            // 
            // CBxCodefmt
            // 
            this.CBxCodefmt.AutoSize = true;
            this.CBxCodefmt.Location = ((System.Drawing.Point)(new System.Drawing.Point(8, 143)));
            this.CBxCodefmt.Name = "CBxCodefmt";
            this.CBxCodefmt.Size = ((System.Drawing.Size)(new System.Drawing.Size(294, 16)));
            this.CBxCodefmt.TabIndex = 5;
            this.CBxCodefmt.Text = "秤条码输出格式为“秤条码标识 + PLU码 + 重量”";
            this.CBxCodefmt.UseVisualStyleBackColor = true;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = ((System.Drawing.Point)(new System.Drawing.Point(42, 114)));
            this.label59.Name = "label59";
            this.label59.Size = ((System.Drawing.Size)(new System.Drawing.Size(65, 12)));
            this.label59.TabIndex = 4;
            this.label59.Text = "导出格式：";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = ((System.Drawing.Point)(new System.Drawing.Point(6, 86)));
            this.label60.Name = "label60";
            this.label60.Size = ((System.Drawing.Size)(new System.Drawing.Size(101, 12)));
            this.label60.TabIndex = 3;
            this.label60.Text = "默认导出文件名：";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = ((System.Drawing.Point)(new System.Drawing.Point(18, 58)));
            this.label61.Name = "label61";
            this.label61.Size = ((System.Drawing.Size)(new System.Drawing.Size(89, 12)));
            this.label61.TabIndex = 2;
            this.label61.Text = "条码金额精度：";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = ((System.Drawing.Point)(new System.Drawing.Point(6, 30)));
            this.label62.Name = "label62";
            this.label62.Size = ((System.Drawing.Size)(new System.Drawing.Size(101, 12)));
            this.label62.TabIndex = 1;
            this.label62.Text = "电子秤条码标识：";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = ((System.Drawing.Point)(new System.Drawing.Point(286, 61)));
            this.label63.Name = "label63";
            this.label63.Size = ((System.Drawing.Size)(new System.Drawing.Size(227, 12)));
            this.label63.TabIndex = 15;
            this.label63.Text = "(18位秤条码或条码格式为 PLU码 + 重量)";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbBPartNo);
            this.groupBox3.Controls.Add(this.label64);
            this.groupBox3.Controls.Add(this.label65);
            this.groupBox3.Location = ((System.Drawing.Point)(new System.Drawing.Point(12, 42)));
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = ((System.Drawing.Size)(new System.Drawing.Size(513, 93)));
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "查询";
            // 
            // cbBPartNo
            // 
            this.cbBPartNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBPartNo.FormattingEnabled = true;
            this.cbBPartNo.Items.AddRange(new object[] { "全部", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23", "24", "25", "26", "27", "28" });
            this.cbBPartNo.Location = ((System.Drawing.Point)(new System.Drawing.Point(75, 51)));
            this.cbBPartNo.Name = "cbBPartNo";
            this.cbBPartNo.Size = ((System.Drawing.Size)(new System.Drawing.Size(70, 20)));
            this.cbBPartNo.TabIndex = 8;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = ((System.Drawing.Point)(new System.Drawing.Point(22, 54)));
            this.label64.Name = "label64";
            this.label64.Size = ((System.Drawing.Size)(new System.Drawing.Size(47, 12)));
            this.label64.TabIndex = 1;
            this.label64.Text = "部门号:";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.ForeColor = System.Drawing.Color.Red;
            this.label65.Location = ((System.Drawing.Point)(new System.Drawing.Point(22, 36)));
            this.label65.Name = "label65";
            this.label65.Size = ((System.Drawing.Size)(new System.Drawing.Size(449, 12)));
            this.label65.TabIndex = 0;
            this.label65.Text = "本选项用于有多个部门使用电子秤时，用于过滤部门数据，只显示一个部门的数据。";
            // 
            // tpBalanceItem
            // 
            this.tpBalanceItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpBalanceItem.Controls.Add(this.groupBox1);
            this.tpBalanceItem.Controls.Add(this.dGVSpitem);
            this.tpBalanceItem.Location = ((System.Drawing.Point)(new System.Drawing.Point(23, 4)));
            this.tpBalanceItem.Name = "tpBalanceItem";
            this.tpBalanceItem.Padding = ((Padding)(new Padding(3)));
            this.tpBalanceItem.Size = ((System.Drawing.Size)(new System.Drawing.Size(537, 464)));
            this.tpBalanceItem.TabIndex = 1;
            this.tpBalanceItem.Text = "商品";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDown);
            this.groupBox1.Controls.Add(this.btnSavItem);
            this.groupBox1.Controls.Add(this.btnDelItem);
            this.groupBox1.Controls.Add(this.btnItemSelect);
            this.groupBox1.Controls.Add(this.btnGet);
            this.groupBox1.Location = ((System.Drawing.Point)(new System.Drawing.Point(6, 321)));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = ((System.Drawing.Size)(new System.Drawing.Size(514, 41)));
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            // 
            // btnDown
            // 
            this.btnDown.ForeColor = System.Drawing.Color.Transparent;
            this.btnDown.Location = ((System.Drawing.Point)(new System.Drawing.Point(36, 15)));
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = ((System.Drawing.Size)(new System.Drawing.Size(75, 23)));
            this.btnDown.TabIndex = 5;
            this.btnDown.Text = "下传";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnSavItem
            // 
            this.btnSavItem.ForeColor = System.Drawing.Color.Transparent;
            this.btnSavItem.Location = ((System.Drawing.Point)(new System.Drawing.Point(404, 15)));
            this.btnSavItem.Name = "btnSavItem";
            this.btnSavItem.Size = ((System.Drawing.Size)(new System.Drawing.Size(75, 23)));
            this.btnSavItem.TabIndex = 3;
            this.btnSavItem.Text = "保存商品";
            this.btnSavItem.UseVisualStyleBackColor = true;
            this.btnSavItem.Click += new System.EventHandler(this.btnSavItem_Click);
            // 
            // btnDelItem
            // 
            this.btnDelItem.ForeColor = System.Drawing.Color.Transparent;
            this.btnDelItem.Location = ((System.Drawing.Point)(new System.Drawing.Point(312, 15)));
            this.btnDelItem.Name = "btnDelItem";
            this.btnDelItem.Size = ((System.Drawing.Size)(new System.Drawing.Size(75, 23)));
            this.btnDelItem.TabIndex = 2;
            this.btnDelItem.Text = "删除";
            this.btnDelItem.UseVisualStyleBackColor = true;
            this.btnDelItem.Click += new System.EventHandler(this.btnDelItem_Click);
            // 
            // btnItemSelect
            // 
            this.btnItemSelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnItemSelect.Location = ((System.Drawing.Point)(new System.Drawing.Point(220, 15)));
            this.btnItemSelect.Name = "btnItemSelect";
            this.btnItemSelect.Size = ((System.Drawing.Size)(new System.Drawing.Size(75, 23)));
            this.btnItemSelect.TabIndex = 1;
            this.btnItemSelect.Text = "选择";
            this.btnItemSelect.UseVisualStyleBackColor = true;
            this.btnItemSelect.Click += new System.EventHandler(this.btnItemSelect_Click);
            // 
            // btnGet
            // 
            this.btnGet.ForeColor = System.Drawing.Color.Transparent;
            this.btnGet.Location = ((System.Drawing.Point)(new System.Drawing.Point(128, 15)));
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = ((System.Drawing.Size)(new System.Drawing.Size(75, 23)));
            this.btnGet.TabIndex = 0;
            this.btnGet.Text = "导出";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // dGVSpitem
            // 
            this.dGVSpitem.AllowUserToAddRows = false;
            this.dGVSpitem.AllowUserToDeleteRows = false;
            this.dGVSpitem.BackgroundColor = System.Drawing.Color.White;
            this.dGVSpitem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGVSpitem.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = System.Drawing.SystemColors.Control,
                Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                ForeColor = System.Drawing.SystemColors.WindowText,
                SelectionBackColor = System.Drawing.SystemColors.Highlight,
                SelectionForeColor = System.Drawing.SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.True
            };
            this.dGVSpitem.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVSpitem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.flow, this.partno, this.id, this.item_no_t, this.item_subno, this.item_name_t, this.item_subname, this.usedate, this.weighing, this.bartype, this.unit, this.tare, this.packtype, this.packweight, this.packerror, this.base_price, this.price, this.sale_price, this.account, this.other1, this.other2, this.other3, this.other4, this.other5, this.other6, this.other7, this.other8 });
            this.dGVSpitem.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = System.Drawing.SystemColors.Window,
                Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                ForeColor = System.Drawing.SystemColors.ControlText,
                SelectionBackColor = System.Drawing.SystemColors.Highlight,
                SelectionForeColor = System.Drawing.SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.False
            };
            this.dGVSpitem.Dock = DockStyle.Top;
            this.dGVSpitem.Location = ((System.Drawing.Point)(new System.Drawing.Point(3, 3)));
            this.dGVSpitem.MultiSelect = false;
            this.dGVSpitem.Name = "dGVSpitem";
            this.dGVSpitem.RowHeadersDefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = System.Drawing.SystemColors.Control,
                Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                ForeColor = System.Drawing.SystemColors.WindowText,
                SelectionBackColor = System.Drawing.SystemColors.Highlight,
                SelectionForeColor = System.Drawing.SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.True
            };
            this.dGVSpitem.RowHeadersVisible = false;
            this.dGVSpitem.RowTemplate.Height = 23;
            this.dGVSpitem.Size = ((System.Drawing.Size)(new System.Drawing.Size(531, 309)));
            this.dGVSpitem.TabIndex = 1;
            // 
            // flow
            // 
            this.flow.DataPropertyName = "flow";
            this.flow.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter
            };
            this.flow.HeaderText = "流水号";
            this.flow.Name = "flow";
            // 
            // partno
            // 
            this.partno.DataPropertyName = "partno";
            this.partno.HeaderText = "部门号";
            this.partno.Name = "partno";
            this.partno.ReadOnly = true;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "商品称内码";
            this.id.Name = "id";
            // 
            // item_no_t
            // 
            this.item_no_t.DataPropertyName = "item_no";
            this.item_no_t.HeaderText = "货号";
            this.item_no_t.Name = "item_no_t";
            this.item_no_t.ReadOnly = true;
            // 
            // item_subno
            // 
            this.item_subno.DataPropertyName = "item_subno";
            this.item_subno.HeaderText = "自定义码";
            this.item_subno.Name = "item_subno";
            this.item_subno.ReadOnly = true;
            // 
            // item_name_t
            // 
            this.item_name_t.DataPropertyName = "item_name";
            this.item_name_t.HeaderText = "品名";
            this.item_name_t.Name = "item_name_t";
            this.item_name_t.ReadOnly = true;
            // 
            // item_subname
            // 
            this.item_subname.DataPropertyName = "item_subname";
            this.item_subname.HeaderText = "商品简称";
            this.item_subname.Name = "item_subname";
            this.item_subname.ReadOnly = true;
            // 
            // usedate
            // 
            this.usedate.DataPropertyName = "usedate";
            this.usedate.HeaderText = "保质期";
            this.usedate.Name = "usedate";
            // 
            // weighing
            // 
            this.weighing.DataPropertyName = "weighing";
            this.weighing.HeaderText = "称重方式";
            this.weighing.Name = "weighing";
            this.weighing.ReadOnly = true;
            this.weighing.Resizable = DataGridViewTriState.True;
            // 
            // bartype
            // 
            this.bartype.DataPropertyName = "bartype";
            this.bartype.HeaderText = "条码类型";
            this.bartype.Name = "bartype";
            // 
            // unit
            // 
            this.unit.DataPropertyName = "unit";
            this.unit.HeaderText = "称重单位";
            this.unit.Name = "unit";
            this.unit.ReadOnly = true;
            // 
            // tare
            // 
            this.tare.DataPropertyName = "tare";
            this.tare.HeaderText = "皮重";
            this.tare.Name = "tare";
            // 
            // packtype
            // 
            this.packtype.DataPropertyName = "packtype";
            this.packtype.HeaderText = "包装类型";
            this.packtype.Name = "packtype";
            // 
            // packweight
            // 
            this.packweight.DataPropertyName = "packweight";
            this.packweight.HeaderText = "包装重量";
            this.packweight.Name = "packweight";
            // 
            // packerror
            // 
            this.packerror.DataPropertyName = "packerror";
            this.packerror.HeaderText = "包装误差";
            this.packerror.Name = "packerror";
            // 
            // base_price
            // 
            this.base_price.DataPropertyName = "base_price";
            this.base_price.HeaderText = "批发价";
            this.base_price.Name = "base_price";
            this.base_price.ReadOnly = true;
            // 
            // price
            // 
            this.price.DataPropertyName = "price";
            this.price.HeaderText = "基准价";
            this.price.Name = "price";
            this.price.ReadOnly = true;
            // 
            // sale_price
            // 
            this.sale_price.DataPropertyName = "sale_price";
            this.sale_price.HeaderText = "零售价";
            this.sale_price.Name = "sale_price";
            // 
            // account
            // 
            this.account.DataPropertyName = "account";
            this.account.HeaderText = "会计信息";
            this.account.Name = "account";
            // 
            // other1
            // 
            this.other1.DataPropertyName = "other1";
            this.other1.HeaderText = "石田秤码长标识";
            this.other1.Name = "other1";
            // 
            // other2
            // 
            this.other2.DataPropertyName = "other2";
            this.other2.HeaderText = "石田秤日期打印";
            this.other2.Name = "other2";
            // 
            // other3
            // 
            this.other3.DataPropertyName = "other3";
            this.other3.HeaderText = "其它3";
            this.other3.Name = "other3";
            // 
            // other4
            // 
            this.other4.DataPropertyName = "other4";
            this.other4.HeaderText = "其它4";
            this.other4.Name = "other4";
            // 
            // other5
            // 
            this.other5.DataPropertyName = "other5";
            this.other5.HeaderText = "其它5";
            this.other5.Name = "other5";
            // 
            // other6
            // 
            this.other6.DataPropertyName = "other6";
            this.other6.HeaderText = "其它6";
            this.other6.Name = "other6";
            // 
            // other7
            // 
            this.other7.DataPropertyName = "other7";
            this.other7.HeaderText = "其它7";
            this.other7.Name = "other7";
            // 
            // other8
            // 
            this.other8.DataPropertyName = "other8";
            this.other8.HeaderText = "其它8";
            this.other8.Name = "other8";


            // 
            // tpDisplayer
            // 
            this.tpDisplayer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpDisplayer.Controls.Add(this.cbbDisplayer);
            this.tpDisplayer.Controls.Add(this.btnDispTest);
            this.tpDisplayer.Controls.Add(this.combCustPort);
            this.tpDisplayer.Controls.Add(this.combDisplayer);
            this.tpDisplayer.Controls.Add(this.btnDisplayerEdit);
            this.tpDisplayer.Controls.Add(this.btnDisplayerAdd);
            this.tpDisplayer.Controls.Add(this.label27);
            this.tpDisplayer.Controls.Add(this.label28);
            this.tpDisplayer.Location = ((System.Drawing.Point)(new System.Drawing.Point(4, 26)));
            this.tpDisplayer.Name = "tpDisplayer";
            this.tpDisplayer.Padding = ((Padding)(new Padding(3)));
            this.tpDisplayer.Size = ((System.Drawing.Size)(new System.Drawing.Size(564, 472)));
            this.tpDisplayer.TabIndex = 8;
            this.tpDisplayer.Text = "客显 ";
            // 
            // cbbDisplayer
            // 
            this.cbbDisplayer.AutoSize = true;
            this.cbbDisplayer.Location = ((System.Drawing.Point)(new System.Drawing.Point(23, 158)));
            this.cbbDisplayer.Name = "cbbDisplayer";
            this.cbbDisplayer.Size = ((System.Drawing.Size)(new System.Drawing.Size(72, 16)));
            this.cbbDisplayer.TabIndex = 46;
            this.cbbDisplayer.Text = "单行客显";
            this.cbbDisplayer.UseVisualStyleBackColor = true;
            // 
            // btnDispTest
            // 
            this.btnDispTest.ForeColor = System.Drawing.Color.Transparent;
            this.btnDispTest.Location = ((System.Drawing.Point)(new System.Drawing.Point(217, 87)));
            this.btnDispTest.Name = "btnDispTest";
            this.btnDispTest.Size = ((System.Drawing.Size)(new System.Drawing.Size(58, 26)));
            this.btnDispTest.TabIndex = 27;
            this.btnDispTest.Text = "测试";
            this.btnDispTest.UseVisualStyleBackColor = true;
            this.btnDispTest.Click += new System.EventHandler(this.btnDispTest_Click);
            // 
            // combCustPort
            // 
            this.combCustPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combCustPort.FormattingEnabled = true;
            this.combCustPort.Items.AddRange(new object[] { "NONE", "COM1", "COM2", "COM3", "COM4", "COM5", "COM6" });
            this.combCustPort.Location = ((System.Drawing.Point)(new System.Drawing.Point(89, 55)));
            this.combCustPort.Name = "combCustPort";
            this.combCustPort.Size = ((System.Drawing.Size)(new System.Drawing.Size(186, 20)));
            this.combCustPort.TabIndex = 24;
            // 
            // combDisplayer
            // 
            this.combDisplayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDisplayer.FormattingEnabled = true;
            this.combDisplayer.Location = ((System.Drawing.Point)(new System.Drawing.Point(89, 25)));
            this.combDisplayer.Name = "combDisplayer";
            this.combDisplayer.Size = ((System.Drawing.Size)(new System.Drawing.Size(186, 20)));
            this.combDisplayer.TabIndex = 22;
            this.combDisplayer.SelectedIndexChanged += new System.EventHandler(this.combDisplayer_SelectedIndexChanged);
            // 
            // btnDisplayerEdit
            // 
            this.btnDisplayerEdit.ForeColor = System.Drawing.Color.Transparent;
            this.btnDisplayerEdit.Location = ((System.Drawing.Point)(new System.Drawing.Point(153, 87)));
            this.btnDisplayerEdit.Name = "btnDisplayerEdit";
            this.btnDisplayerEdit.Size = ((System.Drawing.Size)(new System.Drawing.Size(58, 26)));
            this.btnDisplayerEdit.TabIndex = 26;
            this.btnDisplayerEdit.Text = "修改";
            this.btnDisplayerEdit.UseVisualStyleBackColor = true;
            this.btnDisplayerEdit.Click += new System.EventHandler(this.btnDisplayerEdit_Click);
            // 
            // btnDisplayerAdd
            // 
            this.btnDisplayerAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnDisplayerAdd.Location = ((System.Drawing.Point)(new System.Drawing.Point(89, 87)));
            this.btnDisplayerAdd.Name = "btnDisplayerAdd";
            this.btnDisplayerAdd.Size = ((System.Drawing.Size)(new System.Drawing.Size(58, 26)));
            this.btnDisplayerAdd.TabIndex = 23;
            this.btnDisplayerAdd.Text = "增加";
            this.btnDisplayerAdd.UseVisualStyleBackColor = true;
            this.btnDisplayerAdd.Click += new System.EventHandler(this.btnDisplayerAdd_Click);
            // 
            // label27
            // 
            this.label27.Location = ((System.Drawing.Point)(new System.Drawing.Point(21, 57)));
            this.label27.Name = "label27";
            this.label27.Size = ((System.Drawing.Size)(new System.Drawing.Size(69, 16)));
            this.label27.TabIndex = 21;
            this.label27.Text = "客显端口：";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label28
            // 
            this.label28.Location = ((System.Drawing.Point)(new System.Drawing.Point(21, 26)));
            this.label28.Name = "label28";
            this.label28.Size = ((System.Drawing.Size)(new System.Drawing.Size(69, 16)));
            this.label28.TabIndex = 20;
            this.label28.Text = "名称型号：";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tpCashBox
            // 
            this.tpCashBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpCashBox.Controls.Add(this.btnDrawerFile);
            this.tpCashBox.Controls.Add(this.txtDrawerFile);
            this.tpCashBox.Controls.Add(this.label110);
            this.tpCashBox.Controls.Add(this.btnDefautCMD);
            this.tpCashBox.Controls.Add(this.btnTest);
        }
        #endregion

    }
}
