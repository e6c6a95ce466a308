/*
 * Generic reply envelope: integer code, message, version and a reference-type payload.
 */
using System;

namespace eShop5POS.Commen
{
    public class Response<T> where T : class
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
        public string Version { get; set; }
    }
}
