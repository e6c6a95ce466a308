/*
 * Wraps a lower-level error with a label naming where it arose and keeps the original as the inner
 * exception.
 */
using System;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// Kz异常
    /// </summary>
    public class KzException : Exception
    {
        public KzException(string message, Exception ex) : base(message, ex)
        {
            
        }
    }
}
