/*
 * Edits and tests the settings for an OSD device. On load, it reads the model, IP, port,
 * authorization code and test text from the local init file, using defaults for empty values. OK
 * writes the same keys back. Test builds a device writer for the selected model through
 * OSDFunction.GetOSD, stores it in the shared RetailGlobal.DevOSDWriter, and sends the test text.
 * Keyboard shortcuts on KeyDown call the same click handlers directly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using eShop5POS.Device;

namespace eShop5POS
{
	/// <summary>
	/// The form keeps its working values in its controls and the init file, and touches shared
	/// state only through RetailGlobal.DevOSDWriter.
	/// </summary>
	public class FrmOSD : FrmBase
	{
		/// <summary>
		/// The selected model chooses the test branch in btnTest_Click and the default port in
		/// comboBoxOSD_SelectedIndexChanged.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxOSD;
		private System.Windows.Forms.TextBox textBoxOSDIP;
		private System.Windows.Forms.TextBox textBoxOSDSN;
		private System.Windows.Forms.TextBox textBoxOSDtest;
		/// <summary>
		/// The port is kept as text and only parsed to an int when testing.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxOSDprot;
		private System.Windows.Forms.Label labelOSD1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelOSD2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.Button btnCancle;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        /// <summary>
        /// Owns labelTitle1, which is built with this container, so Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

		public FrmOSD()
		{
			InitializeComponent();
		}

		private void btnTest_Click(object sender, System.EventArgs e)
		{
			// The shared writer is cleared first, so a test that returns before GetOSD leaves it
			// null rather than holding an earlier writer.
			RetailGlobal.DevOSDWriter = null;

			string str = "1";
			
			if (str.Equals("1"))
			{
				// A missing selection becomes an empty string and is rejected by the message
				// below.
				str = comboBoxOSD.SelectedItem == null ? "" : comboBoxOSD.SelectedItem.ToString();
				if (string.IsNullOrEmpty(str))
				{
                    MessageBox.Show("请先启用相应的叠加器接口再测试！", RetailGlobal.AppTitle);
					return;
				}
				else 
				{
					// For the first model, a missing dll aborts before Init. A non-numeric port
					// becomes 0, and only empty IP, port or code text is rejected.
					if (str.Equals("上海畅奇网络高清字符叠加摄像机"))
					{
						RetailGlobal.DevOSDWriter = eShop5POS.Device.OSDFunction.GetOSD(str);
						if (!RetailGlobal.DevOSDWriter.FileExist())
						{
							MessageBox.Show("引用叠加器的dll文件缺失！请核实。", RetailGlobal.AppTitle);
							return;
						}
						
						RetailGlobal.DevOSDWriter.Init();
						string ip = this.textBoxOSDIP.Text;
						string prot = this.textBoxOSDprot.Text;
						int prot2;
						if (!int.TryParse(prot, out prot2))
						{
							prot2 = 0;
						}

						if (string.IsNullOrEmpty(ip) || string.IsNullOrEmpty(prot) || string.IsNullOrEmpty(this.textBoxOSDSN.Text))
						{
							MessageBox.Show("IP\\端口\\授权码不能为空！", RetailGlobal.AppTitle);
							return;
						}
						else
						{
							// A second writer replaces the one checked above and is initialised
							// again before the Check, Send, Close sequence.
							RetailGlobal.DevOSDWriter = eShop5POS.Device.OSDFunction.GetOSD(str);
							
							RetailGlobal.DevOSDWriter.Init();
							RetailGlobal.DevOSDWriter.Check(ip, prot2, this.textBoxOSDSN.Text.Trim());
							str = this.textBoxOSDtest.Text;
							RetailGlobal.DevOSDWriter.Send(str);
							RetailGlobal.DevOSDWriter.Close();

                            MessageBox.Show("测试成功！请核实是否送达。", RetailGlobal.AppTitle);
						}
					}
					else if (str.Equals("无锡迪杰网络高清字符叠加摄像机"))
					{
						// For the second model, empty fields are not rejected here. Instead, a
						// false result from Check aborts the test with a message.
						string ip = this.textBoxOSDIP.Text;
						string prot = this.textBoxOSDprot.Text;
						int prot2;
						// For example, port text "66a5" fails to parse, so prot2 becomes 0 and is
						// passed to Check.
						if (!int.TryParse(prot, out prot2))
						{
							prot2 = 0;
						}

						RetailGlobal.DevOSDWriter = eShop5POS.Device.OSDFunction.GetOSD(str);

						if (!RetailGlobal.DevOSDWriter.FileExist())
						{
							MessageBox.Show("引用叠加器的dll文件缺失！请核实。", RetailGlobal.AppTitle);
							return;
						}
						RetailGlobal.DevOSDWriter.Init();

                        if (!RetailGlobal.DevOSDWriter.Check(ip, prot2, this.textBoxOSDSN.Text.Trim()))
                        {
                            MessageBox.Show("叠加器初始化失败！", RetailGlobal.AppTitle);
                            return;
                        }
						
						str = this.textBoxOSDtest.Text;
						RetailGlobal.DevOSDWriter.Send(str);
						RetailGlobal.DevOSDWriter.Close();

                        MessageBox.Show("测试成功！请核实是否送达。", RetailGlobal.AppTitle);

					}
					else
					{
                        MessageBox.Show("请先启用相应的叠加器接口再测试！", RetailGlobal.AppTitle);
                        return;
					}
				}
			}
			else 
			{
                MessageBox.Show("请先启用相应的叠加器接口再测试！", RetailGlobal.AppTitle);
                return;
			}
		}

		private void btnCancle_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Reads five keys from the "pos" section of RetailGlobal.InitFile. Empty values fall back
		/// to the same defaults the designer puts in the controls. Always returns true.
		/// </summary>
		private bool GetOSDSetting()
		{
			string str = "";

                str = Gfunc.GetLocalSysParam("pos", "pos_OSD_type", "", RetailGlobal.InitFile);
				str = string.IsNullOrEmpty(str)?"上海畅奇网络高清字符叠加摄像机":str;
                // Setting the selection raises SelectedIndexChanged, which overwrites the port box
                // with the model default. The stored port is applied afterwards, so it wins.
                this.comboBoxOSD.SelectedItem = str;

                str = Gfunc.GetLocalSysParam("pos", "pos_OSD_ip", "", RetailGlobal.InitFile);
				str = string.IsNullOrEmpty(str)?"192.168.1.10":str;
			    this.textBoxOSDIP.Text = str;

                str = Gfunc.GetLocalSysParam("pos", "pos_OSD_prot", "", RetailGlobal.InitFile);
				str = string.IsNullOrEmpty(str)?"34567":str;
			    this.textBoxOSDprot.Text = str;

                str = Gfunc.GetLocalSysParam("pos", "pos_OSD_sn", "", RetailGlobal.InitFile);
				str = string.IsNullOrEmpty(str)?"YOUR_OSD_AUTH_CODE":str;
			    this.textBoxOSDSN.Text = str;

                str = Gfunc.GetLocalSysParam("pos", "pos_OSD_text", "", RetailGlobal.InitFile);
                str = string.IsNullOrEmpty(str) ? "示例eShop5" : str;
                this.textBoxOSDtest.Text = str;

			return true;

		}

		/// <summary>
		/// The model key is written only when something is selected. The text fields are stored as
		/// typed, without validation. Always returns true.
		/// </summary>
		private bool SetOSDSetting() 
		{
            if (comboBoxOSD.SelectedItem != null)
            {
                Gfunc.SetLocalSysParam("pos", "pos_OSD_type", comboBoxOSD.SelectedItem.ToString(), RetailGlobal.InitFile);
            }

            Gfunc.SetLocalSysParam("pos", "pos_OSD_ip", textBoxOSDIP.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_OSD_prot", textBoxOSDprot.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_OSD_sn", textBoxOSDSN.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_OSD_text", textBoxOSDtest.Text, RetailGlobal.InitFile);
			
			return true;
		}

		private void FrmOSD_Load(object sender, System.EventArgs e)
		{
			GetOSDSetting();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Saves without closing the form, so the user can still test or cancel afterwards.
			SetOSDSetting();
            MessageBox.Show("保存成功!", RetailGlobal.AppTitle);
		}

		private void comboBoxOSD_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			    // Fills in the default port for each model: 34567 for the first entry and 6605 for
			    // the second.
			    string str = comboBoxOSD.SelectedItem.ToString();
			    if (str.Equals("上海畅奇网络高清字符叠加摄像机"))
			    {
		            textBoxOSDprot.Text = "34567";
			    }
			    else if (str.Equals("无锡迪杰网络高清字符叠加摄像机"))
			    {
			        textBoxOSDprot.Text = "6605";
			    }
		}

		/// <summary>
		/// Shortcuts pass null sender and args, which the called handlers never read. F1 and F3 to
		/// F6 move focus to the fields named in the bracketed label hints.
		/// </summary>
		private void FrmOSD_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
				{
					btnOK_Click(null,null);
					break;
				}
				case Keys.F2:
				{
					btnTest_Click(null,null);
					break;
				}
				case Keys.Escape:
				{
					btnCancle_Click(null,null);
					break;
				}
				case Keys.F1:
				{
					comboBoxOSD.Focus();
					break;
				}
				case Keys.F3:
				{
					textBoxOSDIP.Focus();
					break;
				}
				case Keys.F4:
				{
					textBoxOSDprot.Focus();
					break;
				}
				case Keys.F5:
				{
					textBoxOSDtest.Focus();
					break;
				}
				case Keys.F6:
				{
					textBoxOSDSN.Focus();
					break;
				}
				default:
					break;
			}
		}

        /// <summary>
        /// Disposes the component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// The model list is DropDownList style, so only the two listed entries can be selected.
		/// The initial texts match the defaults in GetOSDSetting.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.comboBoxOSD = new System.Windows.Forms.ComboBox();
            this.textBoxOSDIP = new System.Windows.Forms.TextBox();
            this.textBoxOSDSN = new System.Windows.Forms.TextBox();
            this.textBoxOSDtest = new System.Windows.Forms.TextBox();
            this.textBoxOSDprot = new System.Windows.Forms.TextBox();
            this.labelOSD1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelOSD2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxOSD
            // 
            this.comboBoxOSD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOSD.FormattingEnabled = true;
            this.comboBoxOSD.Items.AddRange(new object[] {
            "上海畅奇网络高清字符叠加摄像机",
            "无锡迪杰网络高清字符叠加摄像机"});
            this.comboBoxOSD.Location = new System.Drawing.Point(179, 65);
            this.comboBoxOSD.Name = "comboBoxOSD";
            this.comboBoxOSD.Size = new System.Drawing.Size(270, 20);
            this.comboBoxOSD.TabIndex = 55;
            this.comboBoxOSD.SelectedIndexChanged += new System.EventHandler(this.comboBoxOSD_SelectedIndexChanged);
            // 
            // textBoxOSDIP
            // 
            this.textBoxOSDIP.Location = new System.Drawing.Point(179, 113);
            this.textBoxOSDIP.Name = "textBoxOSDIP";
            this.textBoxOSDIP.Size = new System.Drawing.Size(270, 21);
            this.textBoxOSDIP.TabIndex = 56;
            this.textBoxOSDIP.Text = "192.168.1.10";
            // 
            // textBoxOSDSN
            // 
            this.textBoxOSDSN.Location = new System.Drawing.Point(179, 248);
            this.textBoxOSDSN.Name = "textBoxOSDSN";
            this.textBoxOSDSN.Size = new System.Drawing.Size(270, 21);
            this.textBoxOSDSN.TabIndex = 57;
            this.textBoxOSDSN.Text = "YOUR_OSD_AUTH_CODE";
            // 
            // textBoxOSDtest
            // 
            this.textBoxOSDtest.Location = new System.Drawing.Point(179, 200);
            this.textBoxOSDtest.Name = "textBoxOSDtest";
            this.textBoxOSDtest.Size = new System.Drawing.Size(270, 21);
            this.textBoxOSDtest.TabIndex = 58;
            this.textBoxOSDtest.Text = "示例eShop5";
            // 
            // textBoxOSDprot
            // 
            this.textBoxOSDprot.Location = new System.Drawing.Point(179, 157);
            this.textBoxOSDprot.Name = "textBoxOSDprot";
            this.textBoxOSDprot.Size = new System.Drawing.Size(270, 21);
            this.textBoxOSDprot.TabIndex = 59;
            this.textBoxOSDprot.Text = "34567";
            // 
            // labelOSD1
            // 
            this.labelOSD1.AutoSize = true;
            this.labelOSD1.Location = new System.Drawing.Point(80, 69);
            this.labelOSD1.Name = "labelOSD1";
            this.labelOSD1.Size = new System.Drawing.Size(101, 12);
            this.labelOSD1.TabIndex = 60;
            this.labelOSD1.Text = "叠加器型号[F1]：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(80, 161);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 61;
            this.label2.Text = "叠加器端口[F4]：";
            // 
            // labelOSD2
            // 
            this.labelOSD2.AutoSize = true;
            this.labelOSD2.Location = new System.Drawing.Point(92, 117);
            this.labelOSD2.Name = "labelOSD2";
            this.labelOSD2.Size = new System.Drawing.Size(89, 12);
            this.labelOSD2.TabIndex = 62;
            this.labelOSD2.Text = "叠加器IP[F3]：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(92, 204);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 63;
            this.label4.Text = "测试数据[F5]：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(118, 356);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(395, 12);
            this.label5.TabIndex = 64;
            this.label5.Text = "3、授权码==》硬件设备上的授权码，不明硬件的授权码请联系硬件提供商";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(118, 321);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(407, 12);
            this.label6.TabIndex = 65;
            this.label6.Text = "2、端口==》硬件设备对应的端口，不明硬件对应的端口数请联系硬件提供商";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(118, 292);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(389, 12);
            this.label7.TabIndex = 66;
            this.label7.Text = "1、ip==》硬件设备对应的ip地址，不明硬件对应的ip请联系硬件提供商 ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(104, 252);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 67;
            this.label8.Text = "授权码[F6]：";
            // 
            // btnTest
            // 
            this.btnTest.BackColor = System.Drawing.SystemColors.Control;
            this.btnTest.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTest.Location = new System.Drawing.Point(153, 395);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(86, 44);
            this.btnTest.TabIndex = 68;
            this.btnTest.TabStop = false;
            this.btnTest.Text = "测试(F2)";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancle.Location = new System.Drawing.Point(409, 395);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(86, 44);
            this.btnCancle.TabIndex = 69;
            this.btnCancle.TabStop = false;
            this.btnCancle.Text = "取消(Esc)";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(275, 395);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(98, 44);
            this.btnOK.TabIndex = 70;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "确 定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(59, 292);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 71;
            this.label1.Text = "说明：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBoxOSD);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.labelOSD1);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancle);
            this.panel1.Controls.Add(this.textBoxOSDIP);
            this.panel1.Controls.Add(this.btnTest);
            this.panel1.Controls.Add(this.textBoxOSDSN);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.textBoxOSDtest);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.textBoxOSDprot);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.labelOSD2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(573, 450);
            this.panel1.TabIndex = 72;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(573, 50);
            this.labelTitle1.TabIndex = 72;
            this.labelTitle1.Text = "叠加器设置";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmOSD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(589, 465);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmOSD";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "叠加器设置";
            this.Load += new System.EventHandler(this.FrmOSD_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmOSD_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
