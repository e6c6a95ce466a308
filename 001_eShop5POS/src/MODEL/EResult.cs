/*
 * Result holder that defaults to success: State true, Code 200, a success message, and Data left
 * null.
 */
using eShop5POS.MODEL;


namespace eShop5POS.MODEL
{
    public class EResult
    {

        public EResult()
        {
            State=true;
            Code = 200;
            Msg = "操作成功";
        }

        public bool State { get; set; }
        public int Code { get; set; }
        public string Msg { get; set; }
        public object Data { get; set; }


    }
}
