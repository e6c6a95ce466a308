/*
 * A borderless dialog that lets the cashier pick one POS function from a grid of buttons whose Tag
 * holds "id|name". Every grid button shares one click handler that stores the id, which the caller
 * reads from retrun_key once the dialog returns OK. On load, captions are rebuilt from the
 * function key definitions so each button shows its single-character key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 自定义快捷键单选框
    /// </summary>
    public partial class FrmkeyDiy : FrmBase
    {
        /// <summary>
        /// Id part of the last clicked button's Tag; it stays null if OK is pressed before any
        /// button is chosen.
        /// </summary>
        private string _retrun_key;
        public string retrun_key 
        {
            get { return this._retrun_key; }
            set { this._retrun_key = value; }
        }
        public FrmkeyDiy()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private string flag;

        private void FrmkeyDiy_Load(object sender, EventArgs e)
        {
            if (!EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi)
            {
                this.btnKzVip.Visible = false;
            }
            
            Dictionary<string, eShop5POS.MODEL.t_rm_function> dic = new Dictionary<string, eShop5POS.MODEL.t_rm_function>();
            dic = RetailGlobal.Bll.GetFuncKeys(true);
            foreach (KeyValuePair<string, eShop5POS.MODEL.t_rm_function> funct in dic)
            {
                foreach (Control ctrl in this.gbxSale.Controls)
                {
                    // Only ButtonEx controls with a Tag are matched, and each Tag must contain a
                    // '|' because ss[1] is read.
                    if (ctrl.GetType() == this.btnPlu.GetType() 
                        && ctrl.Tag != null)
                    {
                        string[] ss = ctrl.Tag.ToString().Split('|');
                        string func_id = ss[0];
                        string func_name = ss[1];
                        // Ids compare case-insensitively; e.g. Tag "dct|折扣" with pos_key "O" shows
                        // "折扣 o", while an empty or longer key falls back to the function's own
                        // name.
                        if (func_id.ToLower() == funct.Value.func_id.ToLower())
                        {
                            if (!string.IsNullOrEmpty(funct.Value.pos_key)
                            && funct.Value.pos_key.ToLower().Length == 1)
                            {
                                ctrl.Text = func_name + " " + funct.Value.pos_key.ToLower();
                            }
                            else
                            {
                                ctrl.Text = funct.Value.func_name;
                            }
                            break;
                        }            
                    }
                }
            }
        }

        private void btnPlu_Click(object sender, EventArgs e)
        {
            string[] ss = ((ButtonEx)sender).Tag.ToString().Split('|');
            // Later clicks overwrite earlier ones, so only the last selection is returned.
            this._retrun_key = ss[0];
        }

        private void FrmkeyDiy_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // KeyPreview lets the form see Enter first; setting DialogResult then closes the
                // modal dialog just like the OK button.
                btnOk_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
