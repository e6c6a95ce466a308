/*
 * Lock state, lock type and lock operation result enums; LockState and LockType start at 1, so a
 * default value of 0 matches no named member.
 */
using System;
using eShop5POS.Commen;
using System.Windows.Forms;

namespace eShop5POS.Commen
{
    #region 常量
    public enum LockState
    {
        Registered = 1,
        Trial,
        Stopped
    }
    public enum LockType
    {
        Demo = 1,
        Formal,
        None
    }

    public enum LockOperResultCode
    {
        Success = 0,
        Failed,
        Exception,
        MaxOnline,
        AuthorizationExpired,
        OffLine
    }
    #endregion
}
