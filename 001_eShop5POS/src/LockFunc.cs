using System;
using System.Runtime.InteropServices;
using System.Text;

namespace eShop5POS
{
    static class LockFunc
    {
        /// <summary>
        /// 锁初始化
        /// </summary>
        /// <param name="lpszProductcode"></param>
        /// <param name="lpszServer"></param>
        /// <param name="lpszDbName"></param>
        /// <param name="lpszUid"></param>
        /// <param name="lpszPwd"></param>
        /// <param name="spid"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern int InitPos(string lpszProductcode, string lpszServer, string lpszDbName, string lpszUid, string lpszPwd, int spid);
        /// <summary>
        /// 获取狗信息
        /// </summary>
        /// <param name="sbInfo"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool GetDongleInfo(StringBuilder sbInfo, int size);
        /// <summary>
        /// 是否演示
        /// </summary>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool IsDemo();
        /// <summary>
        /// 是否演示狗
        /// </summary>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool IsDemoDongle();
        /// <summary>
        /// 注册数据库
        /// </summary>
        /// <param name="intType"></param>
        /// <param name="lpszRegisterNo"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern int URF(int intType, string lpszRegisterNo);
        /// <summary>
        /// 延期
        /// </summary>
        /// <param name="lpszDelayCode"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern int URD(string lpszDelayCode);
        /// <summary>
        /// pbEncrypt
        /// </summary>
        /// <param name="sb"></param>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public extern static void pbEncrypt(StringBuilder sb);
        /// <summary>
        /// pbDerypt
        /// </summary>
        /// <param name="sb"></param>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public extern static void pbDerypt(StringBuilder sb);
        /// <summary>
        /// des加密
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sbBuffer"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool desEncrypt(string source, StringBuilder sbBuffer, int size);
        /// <summary>
        /// des解密
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sbBuffer"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool desDerypt(string source, StringBuilder sbBuffer, int size);
        /// <summary>
        /// 字符换加密
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sbBuffer"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool desEnStr(string source, StringBuilder sbBuffer, int size);
        /// <summary>
        /// 字符转解密
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sbBuffer"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool desDeStr(string source, StringBuilder sbBuffer, int size);

        /// <summary>
        /// 称台初始化
        /// </summary>
        /// <param name="ll_port"></param>
        /// <param name="ll_baud"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern int checkSX3500(int ll_port, long ll_baud);

        /// <summary>
        /// 取当前授权信息
        /// </summary>
        /// <param name="lpszProductCode"></param>
        /// <param name="lpszServer"></param>
        /// <param name="lpszDbName"></param>
        /// <param name="lpszdbUid"></param>
        /// <param name="lpszdbPwd"></param>
        /// <param name="lpszInfo"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        [DllImport("IssServGet.dll", CharSet = CharSet.Ansi)]
        public static extern int GetMyInfo(string lpszProductCode, string lpszServer, string lpszDbName, string lpszdbUid, string lpszdbPwd, StringBuilder lpszInfo, int size);

        /// <summary>
        /// 授权文件解密
        /// </summary>
        /// <param name="lpszKey"></param>
        /// <param name="lpszModN"></param>
        /// <param name="lpszCipherText"></param>
        /// <param name="lpbData"></param>
        /// <param name="dwDataSize"></param>
        /// <returns></returns>
        [DllImport("IssServGo.dll", EntryPoint = "RsaDecrypt", CharSet = CharSet.Ansi)]
        public static extern bool Compile(string lpszKey, string lpszModN, string lpszCipherText, ref byte lpbData, ref int dwDataSize);
        /// <summary>
        /// 打开PC串口，成功时返回非0值，失败时返回0
        /// </summary>
        /// <param name="PortNum"> 端口号，1表示COM1，2表示COM2 … … </param>
        /// <param name="BaudRate">波特率，如：38400 </param>
        /// <param name="cParity"> 校验方式：空‘ ’/偶‘E’/奇‘O’/标志‘M’/间隔‘S’ </param>
        /// <param name="ByteSize">数据位，为7或者8 </param>
        /// <param name="StopBits">停止位，为1或者2 </param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr CommOpen(int PortNum, int BaudRate, char cParity, byte ByteSize, byte StopBits);

        /// <summary>
        /// 关闭串口，成功时返回非0值，失败时返回0
        /// </summary>
        /// <param name="hComm">串口句柄</param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool CommClose(IntPtr hComm);
        /// <summary>
        /// 发送端口数据，返回发送字节数，失败时返回 –1
        /// </summary>
        /// <param name="hComm">串口句柄</param>
        /// <param name="lpBuffer">发送源数据缓冲区</param>
        /// <param name="nNumberOfBytesToWrite">发送数据字节数</param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern int CommSend(IntPtr hComm, Byte[] lpBuffer, int nNumberOfBytesToWrite);
        /// <summary>
        /// 读取端口数据，返回读取字节数，失败时返回 –1
        /// </summary>
        /// <param name="hComm">串口句柄</param>
        /// <param name="lpBuffer">读取目标数据缓冲区</param>
        /// <param name="nBuffersize">读取字节数</param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern int CommRead(IntPtr hComm, Byte[] lpBuffer, int nBuffersize);

        /// <summary>
        /// 打开LPT，读取句柄
        /// </summary>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr LptOpen(string lpszLPT);
        /// <summary>
        /// 关闭LPT端口
        /// </summary>
        /// <param name="hLPT"></param>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern void LptClose(IntPtr hLPT);
        /// <summary>
        /// 输出数据
        /// </summary>
        /// <param name="hLPT"></param>
        /// <param name="lpBuffer"></param>
        /// <param name="nNumberOfBytesToWrite"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool LptSend(IntPtr hLPT, Byte[] lpBuffer, int nNumberOfBytesToWrite);

        /// <summary>
        /// 增加Pos打印数据
        /// </summary>
        /// <param name="dwRow">数据行，表示前面留出几行空行。</param>
        /// <param name="lpszText">打印内容，控制字符：02H放大字符。</param>
        /// <param name="bBigFont"></param>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern void AddPrintData(UInt32 dwRow, string lpszText, Boolean bBigFont);

        /// <summary> 
        /// 报表驱动打印
        /// </summary> 
        /// <param name="printerName">打印机名称－－在安装打印机时候填写的名称。</param>
        /// <param name="dwCount">打印份数。</param> 
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool WinDrvPrint(string printerName, UInt32 dwCount);

        //mw_rf_init
        /// <summary>
        /// 初始化射频模块
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr mw_rf_init(int port, int baud);
        /// <summary>
        /// 关闭射频模块
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 mw_rf_exit(IntPtr icdev);
        /// <summary>
        /// 装载密码模式函数，此函数将密码装载到读写模块的RAM中
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="mode"></param>
        /// <param name="sec"></param>
        /// <param name="nKey"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 mw_rf_load_key(IntPtr icdev, byte mode, byte sec, byte[] nKey);
        /// <summary>
        /// 寻卡，在一个工作范围内有两张以上卡或无卡时返回非0
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="mode"></param>
        /// <param name="Snr"></param>
        /// <returns>寻卡正确执行，返回卡的类型码，否则返回非零值</returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 mw_rf_card(IntPtr icdev, byte mode, ref uint Snr);

        /// <summary>
        /// 验证卡片密码函数
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="mode"></param>
        /// <param name="sec"></param>
        /// <returns>身份验证正确执行返回0，无卡或密码错误时返回非0值</returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 mw_rf_authentication(IntPtr icdev, byte mode, byte sec);
        /// <summary>
        /// 读指定地址数据
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="adr"></param>
        /// <param name="data"></param>
        /// <returns>身份验证正确执行返回0</returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 mw_rf_read(IntPtr icdev, byte adr, [MarshalAs(UnmanagedType.LPArray, SizeConst = 16), Out] Byte[] data);

        /// <summary>
        /// 写数据到M1卡一块函数
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="adr"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 mw_rf_write(IntPtr icdev, byte adr, byte[] data);
        /// <summary>
        /// 密码校核并写卡函数
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="Snr"></param>
        /// <param name="mode"></param>
        /// <param name="adr"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 mw_rf_check_write(IntPtr icdev, UInt32 Snr, byte mode, byte adr, byte[] data);
        /// <summary>
        /// 修改块3函数，此块是内存的密码块，通常不必使用此函数
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="set"></param>
        /// <param name="keyA"></param>
        /// <param name="b0"></param>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <param name="b3"></param>
        /// <param name="bk"></param>
        /// <param name="keyB"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 mw_rf_changeb3(IntPtr icdev, byte set, byte[] keyA, byte b0, byte b1, byte b2, byte b3, byte bk, byte[] keyB);
        /// <summary>
        /// 将卡置于休眠状态函数，在一个卡片被选中后，使其进入休眠状态
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 mw_rf_halt(IntPtr icdev);
        /// <summary>
        /// 模块蜂鸣器时间长短设置，在读写卡操作后，文头蜂鸣器响一次，用户可以设置响铃时间。
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="p_time"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 mw_rf_beep(IntPtr icdev, UInt16 p_time);
        /// <summary>
        /// 设置模块的反应时间。
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="p_time"></param>
        /// <returns></returns>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 mw_rf_reset(IntPtr icdev, UInt16 p_time);
    }
}
