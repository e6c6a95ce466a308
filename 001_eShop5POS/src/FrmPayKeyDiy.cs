/*
 * Shows payment-shortcut buttons and returns the id of the one the cashier picks. Each payment
 * button in gbxSale1 carries a Tag of the form "id|name". The constructor enables the Alipay and
 * WeChat buttons only when some payment configuration is complete. On load, the function-key list
 * from RetailGlobal.Bll is matched against those tags to relabel the buttons. A click stores "!"
 * plus the tag id in retrun_key, and OK closes the dialog, so the caller reads retrun_key after an
 * OK result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmPayKeyDiy : FrmBase
    {
        public FrmPayKeyDiy()
        {
            InitializeComponent();
            // IsPayOpen is true if any one of Alipay, WeChat or SPay is configured, so SPay
            // settings alone still enable both the Alipay and WeChat buttons.
            if (IsPayOpen() == true)
            {
                btnZFB.Enabled = true;
                buttonEx20.Enabled = true;
            }
            else
            {
                btnZFB.Enabled = false;
                buttonEx20.Enabled = false;
            }
        }

        /// <summary>
        /// Holds the id of the last payment button clicked, such as "!zfb"; it stays null if OK is
        /// pressed before any payment button.
        /// </summary>
        private string _retrun_key;
        private string flag;

        public string retrun_key
        {
            set { _retrun_key = value; }
            get { return _retrun_key; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; this is the only path that yields
            // OK.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting a result leaves the modal dialog with a Cancel result, which
            // Esc also reaches through the KeyDown handler.
            this.Close();
        }

        private void FrmPayKeyDiy_Load(object sender, EventArgs e)
        {
            
           
                                    // The velrevia button is hidden by default and is shown only
                                    // when this global flag is set.
                                    if (RetailGlobal.IsVelrevia_vip)
                buttonEx1.Visible=true;
         
            Dictionary<string, MODEL.t_rm_function> result = new Dictionary<string, MODEL.t_rm_function>();
            result = RetailGlobal.Bll.GetFuncKeys(false);
            // Each function key is compared with every button. After the first button that
            // matches, the inner loop breaks, so one key relabels at most one button.
            foreach (KeyValuePair<string, MODEL.t_rm_function> kvp in result)
            {

                foreach (Control oneControl in gbxSale1.Controls)
                {
                   
                    // Exact type comparison, so only ButtonEx controls are examined; btnZFB's type
                    // serves as the reference.
                    if (oneControl.GetType() == btnZFB.GetType())
                    {
                        if (oneControl.Tag != null)
                        {
                            string[] tag = oneControl.Tag.ToString().Split('|');
                            // The "!" prefix brings the tag id into the func_id format. For
                            // example, tag "zfb|支付宝" gives "!zfb", which is compared with func_id
                            // ignoring case.
                            string t_rm_function_id = "!"+tag[0];//得到t_rm_function_id
                            string t_rm_function_name = "";
                            // A tag with no '|' keeps an empty display name. Three ids get fixed
                            // labels instead of the tag's second part.
                            if (tag.Length > 1)
                            {
                                if (t_rm_function_id.ToLower() == "!wxf")
                                {
                                    t_rm_function_name = "微信";
                                }
                                else if ( t_rm_function_id.ToLower()=="!crd")
                                {
                                    t_rm_function_name = "银行卡";
                                }
                                else if ( t_rm_function_id.ToLower()=="!velrevia")
                                    {
                                       t_rm_function_name ="好友邦";     
                                    }
                                else
                                {
                                    t_rm_function_name = tag[1];//得到名称
                                }
                            }
                            if (t_rm_function_id.ToLower() == kvp.Value.func_id.ToLower())
                            {
                                // Only a single-character key is shown next to the name, e.g. "支付宝
                                // f". Any other length falls back to func_name with no key shown.
                                // A null pos_key also falls back to func_name.
                                if (!string.IsNullOrEmpty(kvp.Value.pos_key) && kvp.Value.pos_key.Length == 1)
                                {
                                    oneControl.Text = t_rm_function_name + " " + kvp.Value.pos_key.ToLower();
                                    break;
                                }
                                else
                                {
                                    oneControl.Text = kvp.Value.func_name;
                                    break;
                                }                               
                            }
                        }

                    }

                }
            }

        }


        private void btnZFB_Click(object sender, EventArgs e)
        {
            // If the tag has no '|', keys[0] is the whole tag text. Each click overwrites the
            // earlier choice, so the last click wins.
            string[] keys = ((ButtonEx)sender).Tag.ToString().Split('|');
            _retrun_key = "!"+keys[0];
        }

        //判断支付设置中是否有开启支持的三大块

        #region
        private bool IsPayOpen()
        {
            // All three checks run; the result is true if any of them succeeds.
            bool retzfb = IsPaymentEnabled("zfb");
            bool retwxf = IsPaymentEnabled("wxf");
            bool retSPay = IsPaymentEnabled("spay");
          

            if (retzfb || retwxf || retSPay )
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        private bool IsPaymentEnabled(string payType)
        {

            // A payType matching no case falls through to return true.
            switch (payType.Trim().ToLower())
            {
                case "zfb": //支付宝支付
                    // Any version other than "1.0" needs an appid. When alipay_UseAuthoriza is "0"
                    // it also needs the public and private keys. Version "1.0" needs UserPID and
                    // MD5Key instead.
                    if (RetailGlobal.Alipay_version != "1.0")
                    {
                        if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                        {
                            if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid) ||
                                string.IsNullOrEmpty(RetailGlobal.Alipay_public_key) ||
                                string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(RetailGlobal.UserPID) || string.IsNullOrEmpty(RetailGlobal.MD5Key))
                        {
                            return false;
                        }
                    }
                    break;
                case "wxf": //微信支付
                    // WeChat counts as configured whenever a sub-merchant id is present.
                    if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                    {
                        return false;
                    }

                    break;
                 case "spay": //Spay
                    if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno) || string.IsNullOrEmpty(RetailGlobal.SPay_sisspayapi))
                    {
                        return false;
                    }
                    break;           
            }

            return true;
        }

        private void FrmPayKeyDiy_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter and Esc call the same handlers as the OK and Cancel buttons, with null
            // arguments, which those handlers never read.
            switch (e.KeyCode) //Enter确定，Esc退出
            {
                case Keys.Enter:
                    btnOk_Click(null, null);
                    break;
                case Keys.Escape:
                    btnCancel_Click(null, null);
                    break;
            }           
        }

        #endregion
    }
}
