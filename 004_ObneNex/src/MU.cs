using System;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace ObneNex
{
    public static class MU
    {
        /// <summary>
        /// POST JSON，返回应答文本
        /// </summary>
        public static string HttpReq(string url, string json)
        {
            using (WebClient wc = new WebClient())
            {
                wc.Headers["Content-Type"] = "application/json";
                wc.Encoding = Encoding.UTF8;
                return wc.UploadString(url, "POST", json);
            }
        }

        public static void DownLoadFile(string url, string fileFullName)
        {
            using (WebClient wc = new WebClient())
            {
                wc.DownloadFile(url, fileFullName);
            }
        }

        /// <summary>
        /// 异常的详细信息
        /// </summary>
        public static string GED(Exception exp)
        {
            return exp.ToString();
        }

        public static void ShowOK_top(string msg)
        {
            using (Form top = new Form { TopMost = true })
            {
                MessageBox.Show(top, msg, "支付宝2.0", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static DialogResult ShowYNtop(string msg)
        {
            using (Form top = new Form { TopMost = true })
            {
                return MessageBox.Show(top, msg, "支付宝2.0", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
