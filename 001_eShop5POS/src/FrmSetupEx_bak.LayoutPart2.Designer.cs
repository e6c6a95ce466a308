using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using System.Net.Sockets;


using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;

namespace eShop5POS
{
    public partial class FrmSetupEx_bak : FrmBase
    {
        #region 界面
        /// <summary>
        /// Key buttons keep "code|name" in Tag and any bound key in Text; product shortcut cells
        /// accept one character.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            #region 界面初始化
            // 
            // tvMain
            // 
            this.tvMain.ShowLines = false;
            this.tvMain.Size = new System.Drawing.Size(130, 502);
            this.tvMain.TabIndex = 1;
            this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
            this.tvMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvMain_KeyDown);
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(566, 560);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 44);
            this.btnSave.TabIndex = 135;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.ForeColor = System.Drawing.Color.Transparent;
            this.btnEsc.Location = new System.Drawing.Point(643, 560);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(71, 44);
            this.btnEsc.TabIndex = 136;
            this.btnEsc.Text = "退出(Esc)";
            this.btnEsc.UseVisualStyleBackColor = true;
            // 
            // btnGetDefault
            // 
            this.btnGetDefault.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetDefault.Location = new System.Drawing.Point(227, 560);
            this.btnGetDefault.Name = "btnGetDefault";
            this.btnGetDefault.Size = new System.Drawing.Size(66, 44);
            this.btnGetDefault.TabIndex = 135;
            this.btnGetDefault.Text = "获取默认";
            this.btnGetDefault.UseVisualStyleBackColor = true;
            this.btnGetDefault.Visible = false;
            this.btnGetDefault.Click += new System.EventHandler(this.btnGetDefault_Click);
            // 
            // btnSetDefault
            // 
            this.btnSetDefault.ForeColor = System.Drawing.Color.Transparent;
            this.btnSetDefault.Location = new System.Drawing.Point(151, 560);
            this.btnSetDefault.Name = "btnSetDefault";
            this.btnSetDefault.Size = new System.Drawing.Size(70, 44);
            this.btnSetDefault.TabIndex = 135;
            this.btnSetDefault.Text = "上传默认";
            this.btnSetDefault.UseVisualStyleBackColor = true;
            this.btnSetDefault.Visible = false;
            this.btnSetDefault.Click += new System.EventHandler(this.btnSetDefault_Click);
            #endregion
            #region 销售快捷键
            // tpPlukeys
            // 
            this.tpPlukeys.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpPlukeys.Controls.Add(this.dGVplukeys);
            this.tpPlukeys.Location = new System.Drawing.Point(4, 26);
            this.tpPlukeys.Name = "tpPlukeys";
            this.tpPlukeys.Padding = new System.Windows.Forms.Padding(3);
            this.tpPlukeys.Size = new System.Drawing.Size(564, 472);
            this.tpPlukeys.TabIndex = 14;
            this.tpPlukeys.Text = "商品自定义键 ";

            // 
            // dGVplukeys
            // 
            this.dGVplukeys.AllowUserToResizeColumns = false;
            this.dGVplukeys.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dGVplukeys.BackgroundColor = System.Drawing.Color.White;
            this.dGVplukeys.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGVplukeys.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGVplukeys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVplukeys.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.item_no,
            this.item_name,
            this.plu_key,
            this.memo});
            this.dGVplukeys.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.dGVplukeys.Location = new System.Drawing.Point(6, 17);
            this.dGVplukeys.Name = "dGVplukeys";
            this.dGVplukeys.RowTemplate.Height = 23;
            this.dGVplukeys.Size = new System.Drawing.Size(552, 382);
            this.dGVplukeys.TabIndex = 1;
            this.dGVplukeys.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGVplukeys_cellValueChanged);
            this.dGVplukeys.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dGVplukeys_DataError);
            this.dGVplukeys.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dGVplukeys_RowPostPaint);
            // 
            // item_no
            // 
            this.item_no.DataPropertyName = "item_no";
            this.item_no.HeaderText = "商品编码";
            this.item_no.Name = "item_no";
            // 
            // item_name
            // 
            this.item_name.DataPropertyName = "item_name";
            this.item_name.HeaderText = "品名";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            // 
            // plu_key
            // 
            this.plu_key.DataPropertyName = "plu_key";
            this.plu_key.HeaderText = "快捷键";
            this.plu_key.MaxInputLength = 1;
            this.plu_key.Name = "plu_key";
            // 
            // memo
            // 
            this.memo.DataPropertyName = "memo";
            this.memo.HeaderText = "备注";
            this.memo.Name = "memo";
            #region  旧的自定义界面 需要的时找到单独展示
            // tpSaleKey
            // 
            this.tpSaleKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpSaleKey.Controls.Add(this.label194);
            this.tpSaleKey.Controls.Add(this.tabControlNav1);
            this.tpSaleKey.Controls.Add(this.lblTips);

            this.tpSaleKey.Location = new System.Drawing.Point(4, 26);
            this.tpSaleKey.Name = "tpSaleKey";
            this.tpSaleKey.Padding = new System.Windows.Forms.Padding(3);
            this.tpSaleKey.Size = new System.Drawing.Size(564, 472);
            this.tpSaleKey.TabIndex = 13;
            this.tpSaleKey.Tag = "qqqq";
            this.tpSaleKey.Text = "销售快捷键";
            this.tpSaleKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label194
            // 
            this.label194.ForeColor = System.Drawing.Color.Blue;
            this.label194.Location = new System.Drawing.Point(13, 428);
            this.label194.Name = "label194";
            this.label194.Size = new System.Drawing.Size(208, 34);
            this.label194.TabIndex = 333;
            this.label194.Text = "选中快捷键后按Del键可以清除当前设置的快捷键";

            // 
            // tabControlNav1
            // 
            this.tabControlNav1.Controls.Add(this.tabPage1);
            this.tabControlNav1.Controls.Add(this.tabPage2);
            this.tabControlNav1.Controls.Add(this.tabPage3);
            this.tabControlNav1.Controls.Add(this.tabPage4);
            this.tabControlNav1.Controls.Add(this.tabPage5);
            this.tabControlNav1.Controls.Add(this.tabPage6);
            this.tabControlNav1.Controls.Add(this.tabPage7);
            this.tabControlNav1.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tabControlNav1.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.tabControlNav1.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.tabControlNav1.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.tabControlNav1.DisplayStyleProvider.FocusTrack = true;
            this.tabControlNav1.DisplayStyleProvider.HotTrack = true;
            this.tabControlNav1.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabControlNav1.DisplayStyleProvider.Opacity = 1F;
            this.tabControlNav1.DisplayStyleProvider.Overlap = 0;
            this.tabControlNav1.DisplayStyleProvider.Padding = new System.Drawing.Point(6, 3);
            this.tabControlNav1.DisplayStyleProvider.Radius = 2;
            this.tabControlNav1.DisplayStyleProvider.ShowTabCloser = false;
            this.tabControlNav1.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.tabControlNav1.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.tabControlNav1.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.tabControlNav1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControlNav1.HotTrack = true;
            this.tabControlNav1.ItemSize = new System.Drawing.Size(58, 22);
            this.tabControlNav1.Location = new System.Drawing.Point(3, 3);
            this.tabControlNav1.Name = "tabControlNav1";
            this.tabControlNav1.SelectedIndex = 0;
            this.tabControlNav1.Size = new System.Drawing.Size(558, 422);
            this.tabControlNav1.TabIndex = 332;

            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnMorePay);
            this.tabPage1.Controls.Add(this.label180);
            this.tabPage1.Controls.Add(this.btnPlu);
            this.tabPage1.Controls.Add(this.label54);
            this.tabPage1.Controls.Add(this.btnDel);
            this.tabPage1.Controls.Add(this.label56);
            this.tabPage1.Controls.Add(this.label77);
            this.tabPage1.Controls.Add(this.buttonEx5);
            this.tabPage1.Controls.Add(this.label47);
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.btnAccount);
            this.tabPage1.Controls.Add(this.label38);
            this.tabPage1.Controls.Add(this.btnZbm);
            this.tabPage1.Controls.Add(this.btnNum);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.label39);
            this.tabPage1.Controls.Add(this.btnDiscount);
            this.tabPage1.Controls.Add(this.btnPrice);
            this.tabPage1.Controls.Add(this.btnVip);
            this.tabPage1.Controls.Add(this.label44);
            this.tabPage1.Location = new System.Drawing.Point(4, 27);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(550, 391);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基本功能";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnMorePay
            // 
            this.btnMorePay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMorePay.ForeColor = System.Drawing.Color.Transparent;
            this.btnMorePay.Location = new System.Drawing.Point(213, 117);
            this.btnMorePay.Name = "btnMorePay";
            this.btnMorePay.Size = new System.Drawing.Size(48, 26);
            this.btnMorePay.TabIndex = 280;
            this.btnMorePay.Tag = "mpay|更多支付";
            this.btnMorePay.UseMnemonic = false;
            this.btnMorePay.UseVisualStyleBackColor = true;
            this.btnMorePay.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label180
            // 
            this.label180.AutoSize = true;
            this.label180.Location = new System.Drawing.Point(151, 124);
            this.label180.Name = "label180";
            this.label180.Size = new System.Drawing.Size(65, 12);
            this.label180.TabIndex = 248;
            this.label180.Text = "更多支付：";
            // 
            // btnPlu
            // 
            this.btnPlu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlu.ForeColor = System.Drawing.Color.Transparent;
            this.btnPlu.Location = new System.Drawing.Point(93, 25);
            this.btnPlu.Name = "btnPlu";
            this.btnPlu.Size = new System.Drawing.Size(48, 26);
            this.btnPlu.TabIndex = 1;
            this.btnPlu.Tag = "plu|plu";
            this.btnPlu.Text = "enter";
            this.btnPlu.UseMnemonic = false;
            this.btnPlu.UseVisualStyleBackColor = true;
            this.btnPlu.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(53, 77);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(41, 12);
            this.label54.TabIndex = 54;
            this.label54.Text = "折扣：";
            // 
            // btnDel
            // 
            this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDel.ForeColor = System.Drawing.Color.Transparent;
            this.btnDel.Location = new System.Drawing.Point(213, 25);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(48, 26);
            this.btnDel.TabIndex = 2;
            this.btnDel.Tag = "can|删除";
            this.btnDel.Text = "u";
            this.btnDel.UseMnemonic = false;
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(173, 32);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(41, 12);
            this.label56.TabIndex = 50;
            this.label56.Text = "删除：";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(410, 32);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(41, 12);
            this.label77.TabIndex = 247;
            this.label77.Text = "其它：";
            // 
            // buttonEx5
            // 
            this.buttonEx5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx5.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx5.Location = new System.Drawing.Point(450, 25);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(48, 26);
            this.buttonEx5.TabIndex = 22;
            this.buttonEx5.Tag = "qt|其他";
            this.buttonEx5.Text = "j";
            this.buttonEx5.UseMnemonic = false;
            this.buttonEx5.UseVisualStyleBackColor = true;
            this.buttonEx5.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(292, 32);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(41, 12);
            this.label47.TabIndex = 62;
            this.label47.Text = "数量：";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(292, 79);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(41, 12);
            this.label32.TabIndex = 65;
            this.label32.Text = "单价：";
            // 
            // btnAccount
            // 
            this.btnAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAccount.ForeColor = System.Drawing.Color.Transparent;
            this.btnAccount.Location = new System.Drawing.Point(93, 117);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new System.Drawing.Size(48, 26);
            this.btnAccount.TabIndex = 16;
            this.btnAccount.Tag = "tot|结算";
            this.btnAccount.Text = "+";
            this.btnAccount.UseMnemonic = false;
            this.btnAccount.UseVisualStyleBackColor = true;
            this.btnAccount.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(410, 79);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(41, 12);
            this.label38.TabIndex = 69;
            this.label38.Text = "会员：";
            // 
            // btnZbm
            // 
            this.btnZbm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZbm.ForeColor = System.Drawing.Color.Transparent;
            this.btnZbm.Location = new System.Drawing.Point(213, 72);
            this.btnZbm.Name = "btnZbm";
            this.btnZbm.Size = new System.Drawing.Size(48, 26);
            this.btnZbm.TabIndex = 6;
            this.btnZbm.Tag = "zbm|自编码";
            this.btnZbm.Text = "r";
            this.btnZbm.UseMnemonic = false;
            this.btnZbm.UseVisualStyleBackColor = true;
            this.btnZbm.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // btnNum
            // 
            this.btnNum.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum.ForeColor = System.Drawing.Color.Transparent;
            this.btnNum.Location = new System.Drawing.Point(332, 25);
            this.btnNum.Name = "btnNum";
            this.btnNum.Size = new System.Drawing.Size(48, 26);
            this.btnNum.TabIndex = 3;
            this.btnNum.Tag = "num|数量";
            this.btnNum.Text = "*";
            this.btnNum.UseMnemonic = false;
            this.btnNum.UseVisualStyleBackColor = true;
            this.btnNum.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(161, 79);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 101;
            this.label10.Text = "自编码：";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(53, 124);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(41, 12);
            this.label39.TabIndex = 68;
            this.label39.Text = "结算：";
            // 
            // btnDiscount
            // 
            this.btnDiscount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDiscount.ForeColor = System.Drawing.Color.Transparent;
            this.btnDiscount.Location = new System.Drawing.Point(93, 70);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Size = new System.Drawing.Size(48, 26);
            this.btnDiscount.TabIndex = 5;
            this.btnDiscount.Tag = "dct|折扣";
            this.btnDiscount.Text = "o";
            this.btnDiscount.UseMnemonic = false;
            this.btnDiscount.UseVisualStyleBackColor = true;
            this.btnDiscount.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // btnPrice
            // 
            this.btnPrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrice.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrice.Location = new System.Drawing.Point(332, 72);
            this.btnPrice.Name = "btnPrice";
            this.btnPrice.Size = new System.Drawing.Size(48, 26);
            this.btnPrice.TabIndex = 4;
            this.btnPrice.Tag = "prc|单价";
            this.btnPrice.Text = "w";
            this.btnPrice.UseMnemonic = false;
            this.btnPrice.UseVisualStyleBackColor = true;
            this.btnPrice.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // btnVip
            // 
            this.btnVip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVip.ForeColor = System.Drawing.Color.Transparent;
            this.btnVip.Location = new System.Drawing.Point(450, 72);
            this.btnVip.Name = "btnVip";
            this.btnVip.Size = new System.Drawing.Size(48, 26);
            this.btnVip.TabIndex = 8;
            this.btnVip.Tag = "vip|会员";
            this.btnVip.Text = "m";
            this.btnVip.UseMnemonic = false;
            this.btnVip.UseVisualStyleBackColor = true;
            this.btnVip.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(59, 32);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(35, 12);
            this.label44.TabIndex = 64;
            this.label44.Text = "PLU：";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.buttonEx51);
            this.tabPage2.Controls.Add(this.checkBox5);
            this.tabPage2.Controls.Add(this.buttonEx50);
            this.tabPage2.Controls.Add(this.checkBox4);
            this.tabPage2.Controls.Add(this.checkBox1);
            this.tabPage2.Controls.Add(this.buttonEx46);
            this.tabPage2.Controls.Add(this.buttonEx49);
            this.tabPage2.Controls.Add(this.checkBox3);
            this.tabPage2.Controls.Add(this.buttonEx48);
            this.tabPage2.Controls.Add(this.checkBox2);
            this.tabPage2.Controls.Add(this.ckbChd);
            this.tabPage2.Controls.Add(this.buttonEx45);
            this.tabPage2.Controls.Add(this.buttonEx6);
            this.tabPage2.Controls.Add(this.label33);
            this.tabPage2.Controls.Add(this.buttonEx12);
            this.tabPage2.Controls.Add(this.label36);
            this.tabPage2.Controls.Add(this.buttonEx13);
            this.tabPage2.Controls.Add(this.label109);
            this.tabPage2.Controls.Add(this.buttonEx18);
            this.tabPage2.Controls.Add(this.label118);
            this.tabPage2.Controls.Add(this.buttonEx22);
            this.tabPage2.Controls.Add(this.label46);
            this.tabPage2.Controls.Add(this.buttonEx7);
            this.tabPage2.Controls.Add(this.label29);
            this.tabPage2.Controls.Add(this.lblCertBag);
            this.tabPage2.Controls.Add(this.btnCertBag);
            this.tabPage2.Controls.Add(this.label165);
            this.tabPage2.Controls.Add(this.buttonEx15);
            this.tabPage2.Location = new System.Drawing.Point(4, 27);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(550, 391);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "业务功能";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // buttonEx51
            // 
            this.buttonEx51.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx51.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx51.Location = new System.Drawing.Point(472, 24);
            this.buttonEx51.Name = "buttonEx51";
            this.buttonEx51.Size = new System.Drawing.Size(48, 26);
            this.buttonEx51.TabIndex = 322;
            this.buttonEx51.Tag = "tchc|套餐换项";
            this.buttonEx51.UseMnemonic = false;
            this.buttonEx51.UseVisualStyleBackColor = true;
            this.buttonEx51.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(401, 30);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(72, 16);
            this.checkBox5.TabIndex = 323;
            this.checkBox5.Text = "套餐换项";
            // 
            // buttonEx50
            // 
            this.buttonEx50.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx50.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx50.Location = new System.Drawing.Point(299, 24);
            this.buttonEx50.Name = "buttonEx50";
            this.buttonEx50.Size = new System.Drawing.Size(48, 26);
            this.buttonEx50.TabIndex = 320;
            this.buttonEx50.Tag = "mmo|做法";
            this.buttonEx50.UseMnemonic = false;
            this.buttonEx50.UseVisualStyleBackColor = true;
            this.buttonEx50.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(220, 30);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(48, 16);
            this.checkBox4.TabIndex = 321;
            this.checkBox4.Text = "做法";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(31, 172);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(60, 16);
            this.checkBox1.TabIndex = 317;
            this.checkBox1.Text = "缴款单";
            // 
            // buttonEx46
            // 
            this.buttonEx46.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx46.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx46.Location = new System.Drawing.Point(111, 166);
            this.buttonEx46.Name = "buttonEx46";
            this.buttonEx46.Size = new System.Drawing.Size(48, 26);
            this.buttonEx46.TabIndex = 316;
            this.buttonEx46.Tag = "jk|缴款单";
            this.buttonEx46.UseMnemonic = false;
            this.buttonEx46.UseVisualStyleBackColor = true;
            this.buttonEx46.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // buttonEx49
            // 
            this.buttonEx49.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx49.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx49.Location = new System.Drawing.Point(300, 166);
            this.buttonEx49.Name = "buttonEx49";
            this.buttonEx49.Size = new System.Drawing.Size(48, 26);
            this.buttonEx49.TabIndex = 317;
            this.buttonEx49.Tag = "chpd|存货盘点单";
            this.buttonEx49.UseMnemonic = false;
            this.buttonEx49.UseVisualStyleBackColor = true;
            this.buttonEx49.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(400, 171);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(72, 16);
            this.checkBox3.TabIndex = 318;
            this.checkBox3.Text = "退出盘点";
            // 
            // buttonEx48
            // 
            this.buttonEx48.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx48.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx48.Location = new System.Drawing.Point(472, 166);
            this.buttonEx48.Name = "buttonEx48";
            this.buttonEx48.Size = new System.Drawing.Size(48, 26);
            this.buttonEx48.TabIndex = 319;
            this.buttonEx48.Tag = "qpd|退出盘点";
            this.buttonEx48.UseMnemonic = false;
            this.buttonEx48.UseVisualStyleBackColor = true;
            this.buttonEx48.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(220, 171);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(84, 16);
            this.checkBox2.TabIndex = 316;
            this.checkBox2.Text = "存货盘点单";
            // 
            // ckbChd
            // 
            this.ckbChd.AutoSize = true;
            this.ckbChd.Location = new System.Drawing.Point(400, 124);
            this.ckbChd.Name = "ckbChd";
            this.ckbChd.Size = new System.Drawing.Size(60, 16);
            this.ckbChd.TabIndex = 315;
            this.ckbChd.Text = "外卖单";
            // 
            // buttonEx45
            // 
            this.buttonEx45.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx45.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx45.Location = new System.Drawing.Point(472, 119);
            this.buttonEx45.Name = "buttonEx45";
            this.buttonEx45.Size = new System.Drawing.Size(48, 26);
            this.buttonEx45.TabIndex = 314;
            this.buttonEx45.Tag = "chd|外卖单";
            this.buttonEx45.UseMnemonic = false;
            this.buttonEx45.UseVisualStyleBackColor = true;
            this.buttonEx45.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // buttonEx6
            // 
            this.buttonEx6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx6.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx6.Location = new System.Drawing.Point(106, 307);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(48, 26);
            this.buttonEx6.TabIndex = 278;
            this.buttonEx6.Tag = "jccz|计次充值";
            this.buttonEx6.UseMnemonic = false;
            this.buttonEx6.UseVisualStyleBackColor = true;
            this.buttonEx6.Visible = false;
            this.buttonEx6.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(31, 30);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(72, 16);
            this.label33.TabIndex = 249;
            this.label33.Text = "项目储值";
            // 
            // buttonEx12
            // 
            this.buttonEx12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx12.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx12.Location = new System.Drawing.Point(111, 25);
            this.buttonEx12.Name = "buttonEx12";
            this.buttonEx12.Size = new System.Drawing.Size(48, 26);
            this.buttonEx12.TabIndex = 20;
            this.buttonEx12.Tag = "cfp|项目储值";
            this.buttonEx12.Text = "b";
            this.buttonEx12.UseMnemonic = false;
            this.buttonEx12.UseVisualStyleBackColor = true;
            this.buttonEx12.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(31, 125);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(60, 16);
            this.label36.TabIndex = 251;
            this.label36.Text = "要货单";
            // 
            // buttonEx13
            // 
            this.buttonEx13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx13.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx13.Location = new System.Drawing.Point(111, 119);
            this.buttonEx13.Name = "buttonEx13";
            this.buttonEx13.Size = new System.Drawing.Size(48, 26);
            this.buttonEx13.TabIndex = 21;
            this.buttonEx13.Tag = "dy|要货单";
            this.buttonEx13.Text = "i";
            this.buttonEx13.UseMnemonic = false;
            this.buttonEx13.UseVisualStyleBackColor = true;
            this.buttonEx13.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label109
            // 
            this.label109.AutoSize = true;
            this.label109.Location = new System.Drawing.Point(219, 124);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(72, 16);
            this.label109.TabIndex = 257;
            this.label109.Text = "商品领取";
            // 
            // buttonEx18
            // 
            this.buttonEx18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx18.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx18.Location = new System.Drawing.Point(300, 119);
            this.buttonEx18.Name = "buttonEx18";
            this.buttonEx18.Size = new System.Drawing.Size(48, 26);
            this.buttonEx18.TabIndex = 256;
            this.buttonEx18.Tag = "splq|商品领取";
            this.buttonEx18.Text = "]";
            this.buttonEx18.UseMnemonic = false;
            this.buttonEx18.UseVisualStyleBackColor = true;
            this.buttonEx18.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label118
            // 
            this.label118.AutoSize = true;
            this.label118.Location = new System.Drawing.Point(401, 77);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(72, 16);
            this.label118.TabIndex = 265;
            this.label118.Text = "批次修改";
            // 
            // buttonEx22
            // 
            this.buttonEx22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx22.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx22.Location = new System.Drawing.Point(472, 72);
            this.buttonEx22.Name = "buttonEx22";
            this.buttonEx22.Size = new System.Drawing.Size(48, 26);
            this.buttonEx22.TabIndex = 264;
            this.buttonEx22.Tag = "pcxg|批次修改";
            this.buttonEx22.UseMnemonic = false;
            this.buttonEx22.UseVisualStyleBackColor = true;
            this.buttonEx22.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(207, 312);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(72, 16);
            this.label46.TabIndex = 280;
            this.label46.Text = "计次消费";
            this.label46.Visible = false;
            // 
            // buttonEx7
            // 
            this.buttonEx7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx7.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx7.Location = new System.Drawing.Point(278, 307);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(48, 26);
            this.buttonEx7.TabIndex = 279;
            this.buttonEx7.Tag = "jcxf|计次消费";
            this.buttonEx7.UseMnemonic = false;
            this.buttonEx7.UseVisualStyleBackColor = true;
            this.buttonEx7.Visible = false;
            this.buttonEx7.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(25, 312);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(72, 16);
            this.label29.TabIndex = 281;
            this.label29.Text = "计次充值";
            this.label29.Visible = false;
            // 
            // lblCertBag
            // 
            this.lblCertBag.AutoSize = true;
            this.lblCertBag.Location = new System.Drawing.Point(31, 77);
            this.lblCertBag.Name = "lblCertBag";
            this.lblCertBag.Size = new System.Drawing.Size(72, 16);
            this.lblCertBag.TabIndex = 301;
            this.lblCertBag.Text = "券包销售";
            // 
            // btnCertBag
            // 
            this.btnCertBag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCertBag.ForeColor = System.Drawing.Color.Transparent;
            this.btnCertBag.Location = new System.Drawing.Point(111, 71);
            this.btnCertBag.Name = "btnCertBag";
            this.btnCertBag.Size = new System.Drawing.Size(48, 26);
            this.btnCertBag.TabIndex = 302;
            this.btnCertBag.Tag = "certbs|券包销售";
            this.btnCertBag.UseMnemonic = false;
            this.btnCertBag.UseVisualStyleBackColor = true;
            this.btnCertBag.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label165
            // 
            this.label165.AutoSize = true;
            this.label165.Location = new System.Drawing.Point(219, 77);
            this.label165.Name = "label165";
            this.label165.Size = new System.Drawing.Size(60, 16);
            this.label165.TabIndex = 312;
            this.label165.Text = "预售单";
            // 
            // buttonEx15
            // 
            this.buttonEx15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx15.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx15.Location = new System.Drawing.Point(300, 71);
            this.buttonEx15.Name = "buttonEx15";
            this.buttonEx15.Size = new System.Drawing.Size(48, 26);
            this.buttonEx15.TabIndex = 313;
            this.buttonEx15.Tag = "ado|预售单";
            this.buttonEx15.UseMnemonic = false;
            this.buttonEx15.UseVisualStyleBackColor = true;
            this.buttonEx15.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnZJM);
            this.tabPage3.Controls.Add(this.btnhhj);
            this.tabPage3.Controls.Add(this.label85);
            this.tabPage3.Controls.Add(this.label51);
            this.tabPage3.Controls.Add(this.label40);
            this.tabPage3.Controls.Add(this.buttonEx9);
            this.tabPage3.Controls.Add(this.label107);
            this.tabPage3.Controls.Add(this.buttonEx41);
            this.tabPage3.Controls.Add(this.label31);
            this.tabPage3.Controls.Add(this.label170);
            this.tabPage3.Controls.Add(this.buttonEx16);
            this.tabPage3.Controls.Add(this.label111);
            this.tabPage3.Controls.Add(this.buttonEx19);
            this.tabPage3.Controls.Add(this.label112);
            this.tabPage3.Controls.Add(this.buttonEx20);
            this.tabPage3.Controls.Add(this.label120);
            this.tabPage3.Controls.Add(this.buttonEx23);
            this.tabPage3.Controls.Add(this.label121);
            this.tabPage3.Controls.Add(this.buttonEx24);
            this.tabPage3.Controls.Add(this.btnReturn);
            this.tabPage3.Controls.Add(this.btnPresent);
            this.tabPage3.Controls.Add(this.lbZJM);
            this.tabPage3.Controls.Add(this.lbWGT);
            this.tabPage3.Controls.Add(this.btnWGT);
            this.tabPage3.Location = new System.Drawing.Point(4, 27);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(550, 391);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "功能按键";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnZJM
            // 
            this.btnZJM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZJM.ForeColor = System.Drawing.Color.Transparent;
            this.btnZJM.Location = new System.Drawing.Point(451, 79);
            this.btnZJM.Name = "btnZJM";
            this.btnZJM.Size = new System.Drawing.Size(48, 26);
            this.btnZJM.TabIndex = 279;
            this.btnZJM.Tag = "zjm|助记码";
            this.btnZJM.UseMnemonic = false;
            this.btnZJM.UseVisualStyleBackColor = true;
            this.btnZJM.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // btnhhj
            // 
            this.btnhhj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnhhj.ForeColor = System.Drawing.Color.Transparent;
            this.btnhhj.Location = new System.Drawing.Point(289, 129);
            this.btnhhj.Name = "btnhhj";
            this.btnhhj.Size = new System.Drawing.Size(48, 26);
            this.btnhhj.TabIndex = 17;
            this.btnhhj.Tag = "cha|换货";
            this.btnhhj.Text = "c";
            this.btnhhj.UseMnemonic = false;
            this.btnhhj.UseVisualStyleBackColor = true;
            this.btnhhj.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(218, 134);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(48, 16);
            this.label85.TabIndex = 242;
            this.label85.Text = "换货";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(50, 134);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(48, 16);
            this.label51.TabIndex = 58;
            this.label51.Text = "赠送";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(50, 183);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(48, 16);
            this.label40.TabIndex = 253;
            this.label40.Text = "寄存";
            // 
            // buttonEx9
            // 
            this.buttonEx9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx9.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx9.Location = new System.Drawing.Point(121, 178);
            this.buttonEx9.Name = "buttonEx9";
            this.buttonEx9.Size = new System.Drawing.Size(48, 26);
            this.buttonEx9.TabIndex = 19;
            this.buttonEx9.Tag = "jc|寄存";
            this.buttonEx9.Text = "t";
            this.buttonEx9.UseMnemonic = false;
            this.buttonEx9.UseVisualStyleBackColor = true;
            this.buttonEx9.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label107
            // 
            this.label107.AutoSize = true;
            this.label107.Location = new System.Drawing.Point(218, 183);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(48, 16);
            this.label107.TabIndex = 255;
            this.label107.Text = "取货";
            // 
            // buttonEx41
            // 
            this.buttonEx41.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx41.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx41.Location = new System.Drawing.Point(289, 30);
            this.buttonEx41.Name = "buttonEx41";
            this.buttonEx41.Size = new System.Drawing.Size(48, 26);
            this.buttonEx41.TabIndex = 325;
            this.buttonEx41.Tag = "hfspsj|恢复商品售价";
            this.buttonEx41.UseMnemonic = false;
            this.buttonEx41.UseVisualStyleBackColor = true;
            this.buttonEx41.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(392, 134);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(48, 16);
            this.label31.TabIndex = 66;
            this.label31.Text = "退货";
            // 
            // label170
            // 
            this.label170.AutoSize = true;
            this.label170.Location = new System.Drawing.Point(218, 36);
            this.label170.Name = "label170";
            this.label170.Size = new System.Drawing.Size(72, 16);
            this.label170.TabIndex = 324;
            this.label170.Text = "恢复售价";
            // 
            // buttonEx16
            // 
            this.buttonEx16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx16.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx16.Location = new System.Drawing.Point(289, 178);
            this.buttonEx16.Name = "buttonEx16";
            this.buttonEx16.Size = new System.Drawing.Size(48, 26);
            this.buttonEx16.TabIndex = 254;
            this.buttonEx16.Tag = "qh|取货";
            this.buttonEx16.Text = "h";
            this.buttonEx16.UseMnemonic = false;
            this.buttonEx16.UseVisualStyleBackColor = true;
            this.buttonEx16.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label111
            // 
            this.label111.AutoSize = true;
            this.label111.Location = new System.Drawing.Point(50, 36);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(72, 16);
            this.label111.TabIndex = 258;
            this.label111.Text = "商品备注";
            // 
            // buttonEx19
            // 
            this.buttonEx19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx19.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx19.Location = new System.Drawing.Point(121, 31);
            this.buttonEx19.Name = "buttonEx19";
            this.buttonEx19.Size = new System.Drawing.Size(48, 26);
            this.buttonEx19.TabIndex = 259;
            this.buttonEx19.Tag = "mem|商品备注";
            this.buttonEx19.Text = "未设置";
            this.buttonEx19.UseMnemonic = false;
            this.buttonEx19.UseVisualStyleBackColor = true;
            this.buttonEx19.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(218, 84);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(72, 16);
            this.label112.TabIndex = 261;
            this.label112.Text = "赠品领取";
            // 
            // buttonEx20
            // 
            this.buttonEx20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx20.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx20.Location = new System.Drawing.Point(289, 79);
            this.buttonEx20.Name = "buttonEx20";
            this.buttonEx20.Size = new System.Drawing.Size(48, 26);
            this.buttonEx20.TabIndex = 260;
            this.buttonEx20.Tag = "zplq|赠品领取";
            this.buttonEx20.Text = "[";
            this.buttonEx20.UseMnemonic = false;
            this.buttonEx20.UseVisualStyleBackColor = true;
            this.buttonEx20.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label120
            // 
            this.label120.AutoSize = true;
            this.label120.Location = new System.Drawing.Point(392, 36);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(60, 16);
            this.label120.TabIndex = 267;
            this.label120.Text = "折扣券";
            // 
            // buttonEx23
            // 
            this.buttonEx23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx23.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx23.Location = new System.Drawing.Point(451, 31);
            this.buttonEx23.Name = "buttonEx23";
            this.buttonEx23.Size = new System.Drawing.Size(48, 26);
            this.buttonEx23.TabIndex = 266;
            this.buttonEx23.Tag = "zkq|折扣券";
            this.buttonEx23.UseMnemonic = false;
            this.buttonEx23.UseVisualStyleBackColor = true;
            this.buttonEx23.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label121
            // 
            this.label121.AutoSize = true;
            this.label121.Location = new System.Drawing.Point(50, 84);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(60, 16);
            this.label121.TabIndex = 269;
            this.label121.Text = "领用券";
            // 
            // buttonEx24
            // 
            this.buttonEx24.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx24.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx24.Location = new System.Drawing.Point(121, 79);
            this.buttonEx24.Name = "buttonEx24";
            this.buttonEx24.Size = new System.Drawing.Size(48, 26);
            this.buttonEx24.TabIndex = 268;
            this.buttonEx24.Tag = "lyq|领用券";
            this.buttonEx24.UseMnemonic = false;
            this.buttonEx24.UseVisualStyleBackColor = true;
            this.buttonEx24.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // btnReturn
            // 
            this.btnReturn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturn.ForeColor = System.Drawing.Color.Transparent;
            this.btnReturn.Location = new System.Drawing.Point(451, 129);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(48, 26);
            this.btnReturn.TabIndex = 10;
            this.btnReturn.Tag = "ret|退货";
            this.btnReturn.Text = "a";
            this.btnReturn.UseMnemonic = false;
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // btnPresent
            // 
            this.btnPresent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPresent.ForeColor = System.Drawing.Color.Transparent;
            this.btnPresent.Location = new System.Drawing.Point(121, 129);
            this.btnPresent.Name = "btnPresent";
            this.btnPresent.Size = new System.Drawing.Size(48, 26);
            this.btnPresent.TabIndex = 12;
            this.btnPresent.Tag = "giv|赠送";
            this.btnPresent.Text = "s";
            this.btnPresent.UseMnemonic = false;
            this.btnPresent.UseVisualStyleBackColor = true;
            this.btnPresent.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // lbZJM
            // 
            this.lbZJM.AutoSize = true;
            this.lbZJM.Location = new System.Drawing.Point(392, 84);
            this.lbZJM.Name = "lbZJM";
            this.lbZJM.Size = new System.Drawing.Size(60, 16);
            this.lbZJM.TabIndex = 280;
            this.lbZJM.Text = "助记码";
            // 
            // lbWGT
            // 
            this.lbWGT.AutoSize = true;
            this.lbWGT.Location = new System.Drawing.Point(392, 183);
            this.lbWGT.Name = "lbWGT";
            this.lbWGT.Size = new System.Drawing.Size(48, 16);
            this.lbWGT.TabIndex = 280;
            this.lbWGT.Text = "取重";
            // 
            // btnWGT
            // 
            this.btnWGT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWGT.ForeColor = System.Drawing.Color.Transparent;
            this.btnWGT.Location = new System.Drawing.Point(451, 178);
            this.btnWGT.Name = "btnWGT";
            this.btnWGT.Size = new System.Drawing.Size(48, 26);
            this.btnWGT.TabIndex = 279;
            this.btnWGT.Tag = "wgt|取重";
            this.btnWGT.UseMnemonic = false;
            this.btnWGT.UseVisualStyleBackColor = true;
            this.btnWGT.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.buttonEx72);
            this.tabPage4.Controls.Add(this.checkBox38);
            this.tabPage4.Controls.Add(this.buttonEx2);
            this.tabPage4.Controls.Add(this.buttonEx4);
            this.tabPage4.Controls.Add(this.label82);
            this.tabPage4.Controls.Add(this.label80);
            this.tabPage4.Controls.Add(this.label167);
            this.tabPage4.Controls.Add(this.buttonEx27);
            this.tabPage4.Location = new System.Drawing.Point(4, 27);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(550, 391);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "特殊业务";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // buttonEx72
            // 
            this.buttonEx72.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx72.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx72.Location = new System.Drawing.Point(103, 67);
            this.buttonEx72.Name = "buttonEx72";
            this.buttonEx72.Size = new System.Drawing.Size(48, 26);
            this.buttonEx72.TabIndex = 343;
            this.buttonEx72.Tag = "ppk|预包装";
            this.buttonEx72.UseMnemonic = false;
            this.buttonEx72.UseVisualStyleBackColor = true;
            this.buttonEx72.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // checkBox38
            // 
            this.checkBox38.AutoSize = true;
            this.checkBox38.Location = new System.Drawing.Point(32, 73);
            this.checkBox38.Name = "checkBox38";
            this.checkBox38.Size = new System.Drawing.Size(60, 16);
            this.checkBox38.TabIndex = 342;
            this.checkBox38.Text = "预包装";
            // 
            // buttonEx2
            // 
            this.buttonEx2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(103, 24);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(48, 26);
            this.buttonEx2.TabIndex = 11;
            this.buttonEx2.Tag = "ord|蛋糕订货";
            this.buttonEx2.Text = "k";
            this.buttonEx2.UseMnemonic = false;
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // buttonEx4
            // 
            this.buttonEx4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx4.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx4.Location = new System.Drawing.Point(453, 24);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(48, 26);
            this.buttonEx4.TabIndex = 15;
            this.buttonEx4.Tag = "fjy|非交易收入";
            this.buttonEx4.Text = ";";
            this.buttonEx4.UseMnemonic = false;
            this.buttonEx4.UseVisualStyleBackColor = true;
            this.buttonEx4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(394, 29);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(60, 16);
            this.label82.TabIndex = 107;
            this.label82.Text = "非交易";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(32, 29);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(72, 16);
            this.label80.TabIndex = 103;
            this.label80.Text = "蛋糕订货";
            // 
            // label167
            // 
            this.label167.AutoSize = true;
            this.label167.Location = new System.Drawing.Point(213, 29);
            this.label167.Name = "label167";
            this.label167.Size = new System.Drawing.Size(72, 16);
            this.label167.TabIndex = 316;
            this.label167.Text = "订金管理";
            // 
            // buttonEx27
            // 
            this.buttonEx27.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx27.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx27.Location = new System.Drawing.Point(284, 24);
            this.buttonEx27.Name = "buttonEx27";
            this.buttonEx27.Size = new System.Drawing.Size(48, 26);
            this.buttonEx27.TabIndex = 317;
            this.buttonEx27.Tag = "djgl|订金管理";
            this.buttonEx27.UseMnemonic = false;
            this.buttonEx27.UseVisualStyleBackColor = true;
            this.buttonEx27.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.buttonEx25);
            this.tabPage5.Controls.Add(this.label122);
            this.tabPage5.Controls.Add(this.label153);
            this.tabPage5.Controls.Add(this.buttonEx11);
            this.tabPage5.Controls.Add(this.label154);
            this.tabPage5.Controls.Add(this.buttonEx14);
            this.tabPage5.Controls.Add(this.label168);
            this.tabPage5.Controls.Add(this.buttonEx29);
            this.tabPage5.Location = new System.Drawing.Point(4, 27);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(550, 391);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "外接功能";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // buttonEx25
            // 
            this.buttonEx25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx25.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx25.Location = new System.Drawing.Point(102, 24);
            this.buttonEx25.Name = "buttonEx25";
            this.buttonEx25.Size = new System.Drawing.Size(48, 26);
            this.buttonEx25.TabIndex = 270;
            this.buttonEx25.Tag = "dzc|电子秤";
            this.buttonEx25.UseMnemonic = false;
            this.buttonEx25.UseVisualStyleBackColor = true;
            this.buttonEx25.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label122
            // 
            this.label122.AutoSize = true;
            this.label122.Location = new System.Drawing.Point(31, 29);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(60, 16);
            this.label122.TabIndex = 271;
            this.label122.Text = "电子秤";
            // 
            // label153
            // 
            this.label153.AutoSize = true;
            this.label153.Location = new System.Drawing.Point(216, 29);
            this.label153.Name = "label153";
            this.label153.Size = new System.Drawing.Size(60, 16);
            this.label153.TabIndex = 303;
            this.label153.Text = "微订单";
            // 
            // buttonEx11
            // 
            this.buttonEx11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx11.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx11.Location = new System.Drawing.Point(275, 24);
            this.buttonEx11.Name = "buttonEx11";
            this.buttonEx11.Size = new System.Drawing.Size(48, 26);
            this.buttonEx11.TabIndex = 304;
            this.buttonEx11.Tag = "wrd|微订单";
            this.buttonEx11.UseMnemonic = false;
            this.buttonEx11.UseVisualStyleBackColor = true;
            this.buttonEx11.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label154
            // 
            this.label154.AutoSize = true;
            this.label154.Location = new System.Drawing.Point(396, 29);
            this.label154.Name = "label154";
            this.label154.Size = new System.Drawing.Size(60, 16);
            this.label154.TabIndex = 305;
            this.label154.Text = "扫码购";
            // 
            // buttonEx14
            // 
            this.buttonEx14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx14.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx14.Location = new System.Drawing.Point(456, 24);
            this.buttonEx14.Name = "buttonEx14";
            this.buttonEx14.Size = new System.Drawing.Size(48, 26);
            this.buttonEx14.TabIndex = 306;
            this.buttonEx14.Tag = "smg|扫码购订单";
            this.buttonEx14.UseMnemonic = false;
            this.buttonEx14.UseVisualStyleBackColor = true;
            this.buttonEx14.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label168
            // 
            this.label168.AutoSize = true;
            this.label168.Location = new System.Drawing.Point(31, 77);
            this.label168.Name = "label168";
            this.label168.Size = new System.Drawing.Size(72, 16);
            this.label168.TabIndex = 318;
            this.label168.Text = "线上积分";
            // 
            // buttonEx29
            // 
            this.buttonEx29.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx29.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx29.Location = new System.Drawing.Point(102, 71);
            this.buttonEx29.Name = "buttonEx29";
            this.buttonEx29.Size = new System.Drawing.Size(48, 26);
            this.buttonEx29.TabIndex = 319;
            this.buttonEx29.Tag = "xsjf|线上积分订单";
            this.buttonEx29.UseMnemonic = false;
            this.buttonEx29.UseVisualStyleBackColor = true;
            this.buttonEx29.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.btnLogQuery);
            this.tabPage6.Controls.Add(this.lbLogQuery);
            this.tabPage6.Controls.Add(this.btnChgNet);
            this.tabPage6.Controls.Add(this.lbChangeNet);
            this.tabPage6.Controls.Add(this.buttonEx42);
            this.tabPage6.Controls.Add(this.btnfood);
            this.tabPage6.Controls.Add(this.btnChangeCard);
            this.tabPage6.Controls.Add(this.labFood);
            this.tabPage6.Controls.Add(this.lbChangeCard);
            this.tabPage6.Controls.Add(this.label129);
            this.tabPage6.Controls.Add(this.btnLGQAmt);
            this.tabPage6.Controls.Add(this.btnGetWgt);
            this.tabPage6.Controls.Add(this.label131);
            this.tabPage6.Controls.Add(this.buttonEx3);
            this.tabPage6.Controls.Add(this.lbfaka);
            this.tabPage6.Controls.Add(this.label81);
            this.tabPage6.Controls.Add(this.buttonEx30);
            this.tabPage6.Controls.Add(this.label169);
            this.tabPage6.Controls.Add(this.btnfaka);
            this.tabPage6.Controls.Add(this.btnRecoveryData);
            this.tabPage6.Controls.Add(this.lbRecoveryData);
            this.tabPage6.Controls.Add(this.btnCustSend);
            this.tabPage6.Controls.Add(this.labCustSend);
            this.tabPage6.Controls.Add(this.buttonEx17);
            this.tabPage6.Controls.Add(this.label171);
            this.tabPage6.Controls.Add(this.label166);
            this.tabPage6.Controls.Add(this.btnchz);
            this.tabPage6.Controls.Add(this.label79);
            this.tabPage6.Controls.Add(this.btnHung);
            this.tabPage6.Controls.Add(this.label52);
            this.tabPage6.Controls.Add(this.btnSaler);
            this.tabPage6.Controls.Add(this.label53);
            this.tabPage6.Controls.Add(this.btnPickUp);
            this.tabPage6.Controls.Add(this.labPickUp);
            this.tabPage6.Location = new System.Drawing.Point(4, 27);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(550, 391);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "系统功能";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // btnLogQuery
            // 
            this.btnLogQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnLogQuery.Location = new System.Drawing.Point(109, 230);
            this.btnLogQuery.Name = "btnLogQuery";
            this.btnLogQuery.Size = new System.Drawing.Size(48, 26);
            this.btnLogQuery.TabIndex = 331;
            this.btnLogQuery.Tag = "logq|日志查询";
            this.btnLogQuery.UseMnemonic = false;
            this.btnLogQuery.UseVisualStyleBackColor = true;
            this.btnLogQuery.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // lbLogQuery
            // 
            this.lbLogQuery.AutoSize = true;
            this.lbLogQuery.Location = new System.Drawing.Point(40, 235);
            this.lbLogQuery.Name = "lbLogQuery";
            this.lbLogQuery.Size = new System.Drawing.Size(72, 16);
            this.lbLogQuery.TabIndex = 330;
            this.lbLogQuery.Text = "日志查询";
            // 
            // btnChgNet
            // 
            this.btnChgNet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChgNet.ForeColor = System.Drawing.Color.Transparent;
            this.btnChgNet.Location = new System.Drawing.Point(466, 181);
            this.btnChgNet.Name = "btnChgNet";
            this.btnChgNet.Size = new System.Drawing.Size(48, 26);
            this.btnChgNet.TabIndex = 329;
            this.btnChgNet.Tag = "netchg|网络切换";
            this.btnChgNet.UseMnemonic = false;
            this.btnChgNet.UseVisualStyleBackColor = true;
            this.btnChgNet.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // lbChangeNet
            // 
            this.lbChangeNet.AutoSize = true;
            this.lbChangeNet.Location = new System.Drawing.Point(398, 186);
            this.lbChangeNet.Name = "lbChangeNet";
            this.lbChangeNet.Size = new System.Drawing.Size(72, 16);
            this.lbChangeNet.TabIndex = 328;
            this.lbChangeNet.Text = "网络切换";
            // 
            // buttonEx42
            // 
            this.buttonEx42.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx42.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx42.Location = new System.Drawing.Point(466, 20);
            this.buttonEx42.Name = "buttonEx42";
            this.buttonEx42.Size = new System.Drawing.Size(48, 26);
            this.buttonEx42.TabIndex = 322;
            this.buttonEx42.Tag = "opd|开钱箱";
            this.buttonEx42.Text = "x";
            this.buttonEx42.UseMnemonic = false;
            this.buttonEx42.UseVisualStyleBackColor = true;
            this.buttonEx42.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // btnfood
            // 
            this.btnfood.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnfood.ForeColor = System.Drawing.Color.Transparent;
            this.btnfood.Location = new System.Drawing.Point(98, 275);
            this.btnfood.Name = "btnfood";
            this.btnfood.Size = new System.Drawing.Size(48, 26);
            this.btnfood.TabIndex = 277;
            this.btnfood.Tag = "food|餐饮";
            this.btnfood.UseMnemonic = false;
            #endregion

            
            #endregion
        }
        #endregion
    }
}
