using System;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 促销规则中的一个条件：Result 比较符 ParmA 运算符 ParmB
    /// </summary>
    [Serializable]
    public class LogicalExpression
    {
        /// <summary>
        /// 与前一条件的关系：true 为与(&amp;)，false 为或(|)
        /// </summary>
        public bool IsAnd { get; set; }
        /// <summary>
        /// 特殊指令：SEND、REDUCE、ADD、LIMIT、DOUBLE
        /// </summary>
        public string CommandName { get; set; } = string.Empty;
        /// <summary>
        /// 比较符：=、&gt;、&lt;、&gt;=、&lt;=
        /// </summary>
        public string LogicaFlag { get; set; } = string.Empty;
        /// <summary>
        /// 运算符：+、-、*、/
        /// </summary>
        public string Operator { get; set; } = string.Empty;
        public ParmModel Result { get; set; }
        public ParmModel ParmA { get; set; }
        public ParmModel ParmB { get; set; }
    }
}
