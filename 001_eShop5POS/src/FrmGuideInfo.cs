/*
 * Collects a tour guide and a temporary fee in a modal dialog and hands both back through public
 * fields, which a caller reads once the dialog returns OK. A guide can be typed as a code and
 * resolved with Enter, picked through the F1 query button, or preset by either constructor. The
 * lookup paths copy the same six guide columns into the fields and set _isChange. A lookup that
 * misses, or a guide list with more than one row, opens FrmGuideQuery and copies its public fields
 * back. btnOK_Click parses the code out of the text, checks it with ExsitGuide, refreshes stale
 * details, then stores the fee and closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmGuideInfo : FrmBase
    {
        #region 公共变量
        /// <summary>
        /// These public fields are the dialog's result. They keep their empty defaults until a
        /// lookup or a pick fills them, so a caller should read them only after OK.
        /// </summary>
        public string _guideNo = "";             //导游编码
        public string _guideName = "";           //导游名称
        /// <summary>
        /// Filled only in btnOK_Click, from the trimmed fee box, just before the dialog closes with
        /// OK.
        /// </summary>
        public string _otherFee = "";            //其他费用
        public string _phone = "";               //电话
        public string _locateAgency = "";        //常驻旅行社
        public string _agencyNo = "";            //旅行社编码
        public string _guideClsName = "";        //导游类别名称
        /// <summary>
        /// Set to true by every path that copies guide details in; nothing here sets it back to
        /// false.
        /// </summary>
        public bool _isChange = false;           //输入导游是否变化
        #endregion

        #region 构造函数
        /// <summary>
        /// Shows a guide given by the caller as fixed text: the box and the query button are
        /// disabled and no lookup runs here, so the guide fields stay empty until btnOK_Click finds
        /// _guideNo empty and looks up the parsed code. A call with a single string argument binds
        /// to the other constructor, so this one is reached only with two arguments or none.
        /// </summary>
        public FrmGuideInfo(string guide = "", string otherfee = "")
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;

            if (!string.IsNullOrEmpty(guide))
            {
                txtGuide.Text = guide;
                btnGuideQuery.Enabled = false;
                txtGuide.Enabled = false;
            }

            // An empty fee argument keeps the designer's default of 0 instead of clearing the box.
            if (!string.IsNullOrEmpty(otherfee))
            {
                txtOtherFee.Text = otherfee;
            }
        }

        /// <summary>
        /// Resolves the given code before the dialog is shown, so it opens with the details already
        /// filled; the guide box stays editable.
        /// </summary>
        public FrmGuideInfo(string guide_no)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;

            if (!string.IsNullOrEmpty(guide_no))
            {
                txtGuide.Text = guide_no;
                DataTable dt = RetailGlobal.ServerBll.GetGuideInfoByNo(txtGuide.Text.Trim());
                if (dt.Rows.Count > 0)
                {
                    // A hit rewrites the box as "[code]name", so code G01 with name xx becomes
                    // "[G01]xx", which is the form btnOK_Click and txtGuide_KeyDown parse back.
                    txtGuide.Text = "[" + dt.Rows[0]["guide_no"].ToString() + "]" + dt.Rows[0]["guide_name"].ToString();
                    _guideNo = dt.Rows[0]["guide_no"].ToString();
                    _guideName = dt.Rows[0]["guide_name"].ToString();
                    _locateAgency = dt.Rows[0]["agency_name"].ToString();
                    _agencyNo = dt.Rows[0]["agency_no"].ToString();
                    _phone = dt.Rows[0]["phone"].ToString();
                    _guideClsName = dt.Rows[0]["guide_cls_name"].ToString();
                    _isChange = true;
                }
                else
                {
                    // With no exact match, the text becomes the search keyword in FrmGuideQuery;
                    // on Cancel the box keeps the raw text and the fields stay empty.
                    var FormG = new FrmGuideQuery(txtGuide.Text.Trim());
                    var result = FormG.ShowDialog();
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        txtGuide.Text = FormG.guideStr;
                        _guideNo = FormG._guideNo;
                        _guideName = FormG._guideName;
                        _locateAgency = FormG._locateAgency;
                        _agencyNo = FormG._agencyNo;
                        _phone = FormG._phone;
                        _guideClsName = FormG._guideClsName;
                        _isChange = true;
                    }
                }
                txtOtherFee.Focus();
            }
        }
        #endregion

        #region 事件函数
        /// <summary>
        /// Both boxes must be non-empty after trimming; otherwise a message is shown and the dialog
        /// stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string guideStr = txtGuide.Text.Trim();
            if (string.IsNullOrEmpty(guideStr))
            {
                MessageBox.Show("请选择导游!", RetailGlobal.AppTitle);
                return;
            }
            if (string.IsNullOrEmpty(txtOtherFee.Text.Trim()))
            {
                MessageBox.Show("请输入临时费用!", RetailGlobal.AppTitle);
                return;
            }
            string No = "";
            if (txtGuide.Text.Trim() != "")
            {
                // Pulls the code out of either form of the text. For "[G01]xx", Split gives "[G01"
                // as the first piece and, with '[' at index 0, Substring(1) yields "G01"; for a
                // plain "G01" there is no bracket, so the text is kept from index 0.
                string[] str = txtGuide.Text.Trim().Split(']');
                No = str[0].Substring((txtGuide.Text.Trim().IndexOf('[') > -1 ? txtGuide.Text.Trim().IndexOf('[') + 1 : 0)).Trim();
            }
            else
                No = "";

            // The code is checked against the server even when it came from a lookup, so a code
            // that fails this check keeps the dialog open.
            if (!RetailGlobal.ServerBll.ExsitGuide(No))
            {
                MessageBox.Show("该导游编号不存在，请重新输入!", RetailGlobal.AppTitle);
                return;
            }

            // This covers a code typed without Enter, or preset through the first constructor. The
            // lookup must run before closing so that the caller gets the guide's details and not
            // only the text. The lookup uses the parsed code, so "[code]name" works as well.
            if (string.IsNullOrEmpty(_guideNo) || _guideNo != No)
            {
                DataTable dt = RetailGlobal.ServerBll.GetGuideInfoByNo(No);
                if (dt.Rows.Count > 0)
                {
                    txtGuide.Text = "[" + dt.Rows[0]["guide_no"].ToString() + "]" + dt.Rows[0]["guide_name"].ToString();
                    _guideNo = dt.Rows[0]["guide_no"].ToString();
                    _guideName = dt.Rows[0]["guide_name"].ToString();
                    _locateAgency = dt.Rows[0]["agency_name"].ToString();
                    _agencyNo = dt.Rows[0]["agency_no"].ToString();
                    _phone = dt.Rows[0]["phone"].ToString();
                    _guideClsName = dt.Rows[0]["guide_cls_name"].ToString();
                    _isChange = true;
                }
            }
            // The fee goes back as trimmed text; this method does not convert it to a number.
            _otherFee = txtOtherFee.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// KeyPreview is on, so this runs before the focused control's own KeyDown.
        /// </summary>
        private void FrmGuideInfo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // While the guide box has focus, Enter is left to txtGuide_KeyDown, which
                    // resolves a raw code first or confirms.
                    if (!txtGuide.Focused)
                        btnOK_Click(null, null);
                    break;
                case Keys.F1:
                    // Checks the button's state, so a guide preset by the first constructor cannot
                    // be replaced with F1.
                    if (btnGuideQuery.Enabled)
                        btnGuideQuery_Click(null, null);
                    break;
                case Keys.F2:
                    txtOtherFee.Focus();
                    break;
            }
        }

        /// <summary>
        /// Loads all guides for the current branch and cashier with an empty keyword. One row is
        /// copied straight in without a dialog, several open FrmGuideQuery, which runs its own
        /// query, and none gives a message. Any exception inside the try is shown in a message box
        /// instead of being passed on.
        /// </summary>
        private void btnGuideQuery_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = RetailGlobal.ServerBll.GetGuideList("", RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows.Count == 1)
                    {
                        txtGuide.Text = "[" + dt.Rows[0]["guide_no"].ToString() + "]" + dt.Rows[0]["guide_name"].ToString();
                        _guideNo = dt.Rows[0]["guide_no"].ToString();
                        _guideName = dt.Rows[0]["guide_name"].ToString();
                        _locateAgency = dt.Rows[0]["agency_name"].ToString();
                        _agencyNo = dt.Rows[0]["agency_no"].ToString();
                        _phone = dt.Rows[0]["phone"].ToString();
                        _guideClsName = dt.Rows[0]["guide_cls_name"].ToString();
                        _isChange = true;
                    }
                    else
                    {
                        var FormG = new FrmGuideQuery();
                        var result = FormG.ShowDialog();
                        // On Cancel the previous text and fields are left as they were.
                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            txtGuide.Text = FormG.guideStr;
                            _guideNo = FormG._guideNo;
                            _guideName = FormG._guideName;
                            _locateAgency = FormG._locateAgency;
                            _agencyNo = FormG._agencyNo;
                            _phone = FormG._phone;
                            _guideClsName = FormG._guideClsName;
                            _isChange = true;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("没有导游信息!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void txtGuide_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Text without brackets is taken as a raw code to resolve. Text holding either
                    // bracket counts as already resolved, so Enter confirms through btnOK_Click.
                    if (!txtGuide.Text.Contains("[") && !txtGuide.Text.Contains("]"))
                    {
                        DataTable dt = RetailGlobal.ServerBll.GetGuideInfoByNo(txtGuide.Text.Trim());
                        if (dt.Rows.Count > 0)
                        {
                            txtGuide.Text = "[" + dt.Rows[0]["guide_no"].ToString() + "]" + dt.Rows[0]["guide_name"].ToString();
                            _guideNo = dt.Rows[0]["guide_no"].ToString();
                            _guideName = dt.Rows[0]["guide_name"].ToString();
                            _locateAgency = dt.Rows[0]["agency_name"].ToString();
                            _agencyNo = dt.Rows[0]["agency_no"].ToString();
                            _phone = dt.Rows[0]["phone"].ToString();
                            _guideClsName = dt.Rows[0]["guide_cls_name"].ToString();
                            _isChange = true;
                        }
                        else
                        {
                            // A miss opens FrmGuideQuery filtered by the typed text, as the second
                            // constructor does.
                            var FormG = new FrmGuideQuery(txtGuide.Text.Trim());
                            var result = FormG.ShowDialog();
                            if (result == System.Windows.Forms.DialogResult.OK)
                            {
                                txtGuide.Text = FormG.guideStr;
                                _guideNo = FormG._guideNo;
                                _guideName = FormG._guideName;
                                _locateAgency = FormG._locateAgency;
                                _agencyNo = FormG._agencyNo;
                                _phone = FormG._phone;
                                _guideClsName = FormG._guideClsName;
                                _isChange = true;
                            }
                        }
                        // Focus moves to the fee box whether or not a guide was found or picked.
                        txtOtherFee.Focus();
                    }
                    else
                        btnOK_Click(null, null);
                    break;
            }
        }
        #endregion
    }
}
