using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace eShop5POS.Extend
{
    /// <summary>
    /// POS 与下载程序(issbabsdp.exe)之间的命名管道，POS 为服务端（管道名 PipeName）。
    /// 每条消息为一行 UTF-8 文字（字段以 Tab 分隔）；收到一行调用 ActionByGet(true, 管道名, 内容)；
    /// 设置 SendCommand 即发送一行，发送前后调用 ActionBySend(true/false, 内容, 管道名)。
    /// 下载程序未连上时的命令在连上后发出。
    /// </summary>
    public static class PipeByPos
    {
        public const string PipeName = "issbabsdp_pos";

        private static NamedPipeServerStream _pipe;
        private static StreamWriter _writer;
        private static Thread _thread;
        private static volatile bool _running;
        private static string _sendCommand;
        private static string _pending;
        private static readonly object _lock = new object();

        /// <summary>
        /// 收到下载程序的信息
        /// </summary>
        public static Action<bool, string, string> ActionByGet { get; set; }

        /// <summary>
        /// 向下载程序发送信息（true 发送中，false 已发送）
        /// </summary>
        public static Action<bool, string, string> ActionBySend { get; set; }

        /// <summary>
        /// 发送给下载程序的命令
        /// </summary>
        public static string SendCommand
        {
            get { return _sendCommand; }
            set
            {
                _sendCommand = value;
                Send(value);
            }
        }

        private static void Send(string text)
        {
            lock (_lock)
            {
                if (_writer == null)
                {
                    _pending = text;
                    return;
                }
            }
            if (ActionBySend != null)
            {
                ActionBySend(true, text, PipeName);
            }
            lock (_lock)
            {
                if (_writer == null)
                {
                    _pending = text;
                    return;
                }
                try
                {
                    _writer.WriteLine(text);
                    _writer.Flush();
                }
                catch (IOException)
                {
                    _pending = text;
                    return;
                }
            }
            if (ActionBySend != null)
            {
                ActionBySend(false, text, PipeName);
            }
        }

        /// <summary>
        /// 建立管道
        /// </summary>
        public static void Create()
        {
            _pipe = new NamedPipeServerStream(PipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        }

        /// <summary>
        /// 开始在后台等待连接并接收信息
        /// </summary>
        public static void Execute()
        {
            _running = true;
            _thread = new Thread(Run) { IsBackground = true };
            _thread.Start();
        }

        private static void Run()
        {
            while (_running)
            {
                try
                {
                    _pipe.WaitForConnection();
                    StreamReader reader = new StreamReader(_pipe, new UTF8Encoding(false));
                    string pending;
                    lock (_lock)
                    {
                        _writer = new StreamWriter(_pipe, new UTF8Encoding(false));
                        pending = _pending;
                        _pending = null;
                    }
                    if (pending != null)
                    {
                        Send(pending);
                    }
                    string line;
                    while (_running && (line = reader.ReadLine()) != null)
                    {
                        if (ActionByGet != null)
                        {
                            ActionByGet(true, PipeName, line);
                        }
                    }
                }
                catch (Exception)
                {
                    if (!_running)
                    {
                        return;
                    }
                    Thread.Sleep(1000);
                }
                lock (_lock)
                {
                    _writer = null;
                }
                try
                {
                    if (_pipe.IsConnected)
                    {
                        _pipe.Disconnect();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 关闭管道
        /// </summary>
        public static void Disposable()
        {
            _running = false;
            lock (_lock)
            {
                _writer = null;
            }
            if (_pipe != null)
            {
                _pipe.Dispose();
                _pipe = null;
            }
        }
    }
}
