// Stands in for the maker's online check (SiXunOnlineCheck, with its answer ReturnData), which asks
// the maker's server which extra till functions this licence may show. The server cannot be had:
// the stand-in always refuses, granting nothing.
namespace FaceRecognition
{
    public static class SiXunOnlineCheck
    {
        public static string DisplayerOnlinCheck(string lockNo, string branchName, string posName, string posId, string proxy)
        {
            return "{}";
        }

        public static string CheckOp(string lockNo, string shopNo, string date, string saleAmt, string saleCount, string saleName, string posName)
        {
            return "<xml><code>0</code></xml>";
        }
    }

    public class ReturnData
    {
        public string PayAmt { get; set; }
        public string Line { get; set; }
        public string LineSpacing { get; set; }
        public string LineAngle { get; set; }
        public string LineRGB { get; set; }
        public string AmtPoint { get; set; }
        public string Va25 { get; set; }
        public string OtherPay { get; set; }
        public string Displayer { get; set; }
        public string Bl { get; set; }
        public string BlMsg { get; set; }
    }
}
