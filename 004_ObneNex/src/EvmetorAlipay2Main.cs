using System.IO;

namespace ObneNex
{
    /// <summary>
    /// 支付宝2.0客户端入口：按 interface_type 打开支付窗口，返回结果
    /// </summary>
    public class EvmetorAlipay2Main
    {
        public Ali2ReturnToProduct Main(AlipayV2PayInfo payinfo)
        {
            Ali2ReturnToProduct rt = new Ali2ReturnToProduct();
            // 结果文件只写非空的值，先删掉上次的
            if (File.Exists(GParam.ResultIniFullName))
            {
                File.Delete(GParam.ResultIniFullName);
            }
            using (FrmMain frm = new FrmMain(payinfo, rt))
            {
                frm.ShowDialog();
            }
            return rt;
        }
    }
}
