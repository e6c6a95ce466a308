/*
 * Edits the stocktake count for one sale-flow record through two linked fields, a carton count
 * (txtlargeQty) and a unit quantity (txtRealQty), where quantity = cartons × purchase_spec.
 * Pressing Enter in either field derives the other field and then confirms through btnOK_Click.
 * That method validates both fields, rechecks the product and stores sale_qnty and sale_money on
 * the record that SaleFlow returns. For items whose measure_type is "1", F2 takes one scale
 * reading and F3 adds successive readings into _totalWeight; both read the scale through
 * FunKeyWGT. Decimal places come from the digit at index 1 of the RetailGlobal format strings, so
 * a value such as "F2" gives 2.
 */
using System;
using System.Windows.Forms;
using eShop5POS.Commen;
using EVMETOR.MODEL;
namespace eShop5POS
{
    public partial class FrmPdNumImput : FrmBase
    {
        private bool IsClose = true;
        /// <summary>
        /// Set by continuous weighing; while true, btnWeight_Click asks before discarding the
        /// accumulated weight.
        /// </summary>
        private bool _isContinue = false;
        /// <summary>
        /// Running sum of the continuous-weighing readings; only btnWeight_Click resets it to 0.
        /// </summary>
        private decimal _totalWeight;
        private t_rm_saleflow _saleflow = null;
        public t_rm_saleflow SaleFlow
        {
            get
            {
                return _saleflow;
            }
        }
        FrmMain _frmMain;
        /// <summary>
        /// The record is kept by reference and edited in place; frmMain supplies the displayed
        /// weight when BalanceFatory.IsDisplayWgt is set.
        /// </summary>
        public FrmPdNumImput(FrmMain frmMain,t_rm_saleflow saleflow)
        {
            InitializeComponent();

            _saleflow = saleflow;
            _frmMain = frmMain;
        }

        private void FrmPdNumImput_Load(object sender, EventArgs e)
        {
            // A null record leaves the labels empty and the weighing buttons visible.
            if (_saleflow != null)
            {
                lItemNo.Text = _saleflow.item_no;
                lItemName.Text = _saleflow.item_name;
                lItemSubNo.Text = _saleflow.item_subno;
                lSpec.Text = "" + _saleflow.purchase_spec;
                // Only measure_type "1" keeps the weighing buttons shown.
                if (_saleflow.measure_type != "1")
                {
                    btnWeight.Visible = false;
                    btnWeightContinue.Visible = false;
                }
            }
        }
        /// <summary>
        /// 重量功能键
        /// </summary>
        /// <returns></returns>
        private string FunKeyWGT()
        {
            // Returns the reading as text, or null when GetData reports failure or any exception
            // is swallowed, so callers must handle null.
            string weight = null;
            try
            {
                decimal dWgt = 0M;//用于输出获得的重量数值
                // When the weight is already displayed, the main form's Weight value is used
                // instead of querying the balance again.
                if (BalanceFatory.IsDisplayWgt)
                {
                    weight = _frmMain.Weight.ToString();
                }
                else
                {
                    string strError = string.Empty;
                    if (BalanceFatory.GetData(BalanceFatory.Balance, ref dWgt, ref strError))
                    {
                        weight = dWgt.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
            
            return weight;
        }

        private void FrmPdNumImput_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so returning to the dialog always lands in the quantity
            // field.
            this.txtRealQty.Focus();
        }
        //形成盘点单时用
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The quantity is checked first because the carton fallback below divides by it.
            string msg = "";
            if (!ValidQty(false, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            msg = "";
            if (!ValidQty(true, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                //重新计算
                txtlargeQty.Text = "" + Math.Round(decimal.Parse(txtRealQty.Text) / _saleflow.purchase_spec, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                return;
            }
            //效验   箱数乘以规格等于数量
            if (Math.Round(decimal.Parse(txtlargeQty.Text) * _saleflow.purchase_spec - decimal.Parse(txtRealQty.Text), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1))) != 0)
            {
                MessageBox.Show("数量除以规格不等于箱数！", RetailGlobal.AppTitle);
                return;
            }
            t_rm_saleflow sf = _saleflow;
            // sale_money is rounded with the amount precision. For example, 2.5 × 3.99 = 9.975
            // becomes 9.98 at two places.
            sf.sale_qnty = decimal.Parse(txtRealQty.Text);
            sf.sale_money = Math.Round(sf.sale_qnty * sf.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 验证数量格式
        /// </summary>
        /// <param name="isValidLargeQty"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool ValidQty(bool isValidLargeQty, ref string msg)
        {
            msg = "";
            if (isValidLargeQty)
            {
                string quantity = txtlargeQty.Text;
                if (string.IsNullOrEmpty(quantity))
                {
                    msg = "请输入箱数!";
                    return false;
                }
                decimal tmpQty = 0;
                bool result = decimal.TryParse(quantity, out tmpQty);
                if (!result)
                {
                    msg = "箱数格式不正确，请重新输入!";
                    return false;
                }
                if (tmpQty <= 0)
                {
                    msg = "箱数需大于0!";
                    return false;
                }
            }
            else
            {
                decimal qty = 0;
                bool bResult = decimal.TryParse(txtRealQty.Text.Trim(), out qty);
                if (!bResult)
                {
                    msg = "数量格式不正确，请重新输入!";
                    return false;
                }
                if (qty <= 0)
                {
                    msg = "数量需大于0";
                    return false;
                }
            }
            return true;
        }

        private void FrmPdNumImput_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    {
                        //计算箱数
                        if (txtlargeQty.Focused)
                        {
                            string msg = "";
                            if (!ValidQty(true, ref msg))
                            {
                                MessageBox.Show(msg, RetailGlobal.AppTitle);
                                return;
                            }
                            string result = "" + Math.Round(decimal.Parse(txtlargeQty.Text) * _saleflow.purchase_spec, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            //防止回车键盘二次换值
                            if (!string.IsNullOrEmpty(txtRealQty.Text))
                            {
                                decimal returnDecimal= Math.Round(decimal.Parse(txtlargeQty.Text) * _saleflow.purchase_spec, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)))-decimal.Parse(txtRealQty.Text);
                                if (returnDecimal == 0)//说明箱数和数量为相同的输入则执行确认操作
                                {

                                    btnOK_Click(null, null);
                                }
                                else
                                {
                                    txtRealQty.Text = result;
                                }
                            }
                            else
                            {
                                txtRealQty.Text = result;
                            }
                            txtRealQty.Focus();
                        }
                        else
                        {
                            string msg = "";
                            if (!ValidQty(false, ref msg))
                            {
                                MessageBox.Show(msg, RetailGlobal.AppTitle);
                                return;
                            }
                            msg = "";
                            txtlargeQty.Text = "" + Math.Round(decimal.Parse(txtRealQty.Text) / _saleflow.purchase_spec, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            if (!ValidQty(true, ref msg))
                            {
                                MessageBox.Show(msg, RetailGlobal.AppTitle);
                                return;
                            }
                            btnOK_Click(null, null);
                            
                        }
                        break;
                    }
                case Keys.Escape:
                    {
                        // Setting DialogResult closes the form when it is shown modally; nothing
                        // on the record is reverted.
                        this.DialogResult = DialogResult.Cancel;
                        break;
                    }
                    
                case Keys.F7:
                    {
                        txtlargeQty.Focus();
                    break;
                    }
                    
                case Keys.F6:
                    {
                        txtRealQty.Focus();
                        break;
                    }
                case Keys.F3:
                    {
                        btnWeightContinue_Click(null, null);
                        break;
                    }
                case Keys.F2:
                    {
                        btnWeight_Click(null, null);
                        break;
                    }
            }
            
        }

        private void FrmPdNumImput_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void btnWeightContinue_Click(object sender, EventArgs e)
        {
            // Focus returns to the quantity field so Enter can confirm the accumulated value.
            doContinueWeight();
            txtRealQty.Focus();
        }
        private void doContinueWeight()
        {
            // This is set before reading, so even a failed reading switches to continuous mode.
            _isContinue = true;
            decimal weightValue = 0;
            try
            {
                // TryParse leaves 0 when FunKeyWGT returns null.
                decimal.TryParse(FunKeyWGT(), out weightValue);
                // A non-positive reading only warns; unless it equals the total, it is still added
                // below.
                if (weightValue <= 0)
                {
                    MessageBox.Show("请放置商品称重!", RetailGlobal.AppTitle);
                }
                // The reading is compared with the running total, not with the previous reading.
                // After 1.2, a second reading of 1.2 is refused, while 0.8 brings the total to
                // 2.0.
                if (weightValue == _totalWeight)
                {
                    MessageBox.Show("请继续放置商品称重!", RetailGlobal.AppTitle);
                    return;
                }
                // Doubling is applied after the comparison, so the comparison uses the raw
                // reading.
                if (RetailGlobal.IsQtyMultiply)
                {
                    weightValue = weightValue * 2;
                }
                _totalWeight = weightValue + _totalWeight;
                // The quantity is rounded with the quantity precision and the cartons with the
                // amount precision.
                txtRealQty.Text = "" + Math.Round(_totalWeight, Convert.ToInt32(RetailGlobal.PosSaleNumPointF.Substring(1, 1)));
                txtlargeQty.Text = "" + Math.Round(_totalWeight / _saleflow.purchase_spec, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

            }
            catch (Exception)
            {
                // Any exception while reading or calculating ends here; _totalWeight is unchanged
                // if the sum was not reached.
                MessageBox.Show("<连称>失败，请重新按<连称>键", RetailGlobal.AppTitle);
            }
        }

        private void btnWeight_Click(object sender, EventArgs e)
        {
            // A single reading replaces the accumulated weight, so the user must confirm before
            // losing it.
            if (_isContinue)
            {
                if (MessageBox.Show("当前为连续称重模式,切换为取重模式后将会丢失前面所秤商品重量，是否继续?", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }

            _totalWeight = 0;
            _isContinue = false;
            string weight = FunKeyWGT();
            if (string.IsNullOrEmpty(weight))
            {
                MessageBox.Show("未取到数据,请重试!", RetailGlobal.AppTitle);
                return;
            }
            decimal dWeight = 0;            
            // The text comes from decimal.ToString, so converting it back yields the same reading.
            dWeight = Convert.ToDecimal(weight);
            if (RetailGlobal.IsQtyMultiply)
            {
                dWeight = dWeight * 2;
            }
            t_rm_saleflow item_temp = _saleflow;
            // Only a positive weight updates the record and the fields; zero or negative leaves
            // them unchanged.
            if (dWeight > 0)
            {
                // The record is changed here immediately, before any confirm, so a later Escape
                // leaves this weight on it.
                item_temp.sale_qnty = Math.Round(dWeight, Convert.ToInt32(RetailGlobal.PosSaleNumPointF.Substring(1, 1)));
                item_temp.sale_money = Math.Round(item_temp.sale_qnty * item_temp.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                txtRealQty.Text = "" + item_temp.sale_qnty;
                txtlargeQty.Text = "" + Math.Round(item_temp.sale_qnty /item_temp.purchase_spec, Convert.ToInt32(RetailGlobal.PosSaleNumPointF.Substring(1, 1)));
            }
            txtRealQty.Focus();
        }
    }
}
