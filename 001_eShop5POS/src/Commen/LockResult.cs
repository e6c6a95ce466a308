/*
 * Plain data carriers for lock operation replies: a generic envelope holding a result code, a
 * payload of any type, a message and a version, plus two payload shapes, one for refresh results
 * and one for login results. None of them has logic; callers set and read the properties directly.
 */
using System;

namespace eShop5POS.Commen
{
    public class LockOperResult<TData>
    {
        public LockOperResultCode Code { get; set; }
        public TData Data { get; set; }
        public string Message { get; set; }
        public string Version { get; set; }
    }

    public class LockRefreshResultData
    {
        public string Content { get; set; }
        public string Sign { get; set; }
        public bool IsOnline { get; set; }
    }

    public class LockLoginResultData
    {
        public LockState State { get; set; }
        public LockType Type { get; set; }

        public string LockNo { get; set; }
        public string SerialNo { get; set; }
        public string SysNewDate { get; set; }
        public string ControlIdentification { get; set; }
        public string RegNum { get; set; }
        public string BranchRegNum { get; set; }
        public string DynamicKey { get; set; }

        public string Content { get; set; }
        public string Sign { get; set; }
        public string Customer { get; set; }
    }
}
