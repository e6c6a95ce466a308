namespace eShop5POS.Common
{
    /// <summary>
    /// 操作执行结果：是否成功、提示信息和返回数据
    /// </summary>
    public class ExecuteResult
    {
        public bool Success { get; set; }

        public string Message { get; set; }

        public object Data { get; set; }

        /// <summary>
        /// 生成执行结果
        /// </summary>
        public static ExecuteResult Excute(bool success = true, string message = null)
        {
            return new ExecuteResult { Success = success, Message = message };
        }

        /// <summary>
        /// 设置返回数据
        /// </summary>
        public ExecuteResult SetData(object data)
        {
            Data = data;
            return this;
        }

        /// <summary>
        /// 追加提示信息；newLine 为 true 时与原有信息换行分隔
        /// </summary>
        public ExecuteResult AppendMessage(string message, bool newLine)
        {
            if (string.IsNullOrEmpty(Message))
            {
                Message = message;
            }
            else
            {
                Message += (newLine ? "\r\n" : "") + message;
            }
            return this;
        }
    }
}
