/*
 * Buffers records in a FIFO queue and passes each one to the Handler event on a single background
 * thread, so callers of WriteLog do not wait for the write. When the queue drains, the worker
 * parks on a manual-reset event, and WriteLog wakes it when it enqueues into an empty queue. The
 * expected order is to construct, subscribe Handler, call Start once, write, then call Close and
 * wait on the outer event. The worker sets that event once the queue is empty. The queue and both
 * flags are shared between calling threads and the worker, and access to them is coordinated
 * through _syncRoot.
 */
namespace eShop5POS.Common
{
    using System;
    using System.Threading;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using System.Collections;

    public class LoggerQueue<T> where T : class, new()
    {
        /// <summary>
        /// This field is static, so every LoggerQueue built with the same T shares this one lock.
        /// </summary>
        private static object _syncRoot = new object();
        private ManualResetEvent _manualResetEvent;
        private AutoResetEvent _outerAutoResetEvent;
        private Thread _bgWorkThread;
        private Queue<T> _LoggerCache;
        /// <summary>
        /// isStop marks the worker as parked inside Pause. isEnd is set only by Close and tells the
        /// worker to exit once it finds the queue empty.
        /// </summary>
        private volatile bool isStop = false;
        private volatile bool isEnd = false;
        public delegate void Write2DbEventHandler(T log);
        public event Write2DbEventHandler Handler;

        public LoggerQueue(AutoResetEvent outerAutoResetEvent)
        {
            _manualResetEvent = new ManualResetEvent(false);
            _outerAutoResetEvent = outerAutoResetEvent;
            // The thread is created here but not started. Start runs it, and because a thread can
            // be started only once, Start must not be called twice.
            _bgWorkThread = new Thread(new ThreadStart(DoWrite2DbWork));
            _bgWorkThread.IsBackground = true;
            _LoggerCache = new Queue<T>();
        }

        public void Start()
        {
            _bgWorkThread.Start();
        }

        public bool isEmpty()
        {
            return _LoggerCache.Count <= 0;
        }

        /// <summary>
        /// 将日志记录加入队列
        /// </summary>
        /// <param name="logObj"></param>
        public void WriteLog(T logObj)
        {
            // This is backpressure: with more than 30 queued records the caller sleeps once for
            // 200 ms before enqueueing. The record is still added however long the queue has
            // grown.
            if (_LoggerCache.Count > 30)
            {
                Thread.Sleep(200);
            }
            lock (_syncRoot)
            {
                // Only a change from empty to non-empty needs to wake the worker, because the
                // worker parks only after it finds the queue empty.
                if (isEmpty())
                {
                    _LoggerCache.Enqueue(logObj);
                    Restart();
                }
                else
                {
                    _LoggerCache.Enqueue(logObj);
                }
            }
        }

        /// <summary>
        /// 从队列获取日志记录
        /// </summary>
        /// <returns></returns>
        public T GetLogObj()
        {
            // Returns null when the queue is empty, and the worker reads that as drained. This is
            // why T is constrained to class.
            T result = null;
            lock (_syncRoot)
            {
                if (!isEmpty())
                {
                    result = _LoggerCache.Dequeue();
                }
            }
            return result;
        }

        public void Restart()
        {
            // Clears the flag and signals only when the worker is parked, so calling this
            // repeatedly has no further effect.
            if (isStop)
            {
                isStop = false;
                _manualResetEvent.Set();
            }
        }
        public void Pause()
        {
            if (!isStop)
            {
                lock (_syncRoot)
                {
                    // The queue and isEnd are checked again under the lock. Without this, a record
                    // enqueued or a Close made between the worker's empty read and this point
                    // would be missed while the worker sleeps.
                    if (!isEmpty() || isEnd)
                    {
                        return;
                    }
                    isStop = true;
                    _manualResetEvent.Reset();
                }
                // Waits outside the lock so that WriteLog and Close can take it and call Restart
                // to release this wait. After release isStop is false, and the worker loop
                // continues.
                _manualResetEvent.WaitOne();
            }
        }

        public void DoWrite2DbWork()
        {
            //判断是否需要暂停或终止线程
            while (!isStop)
            {
                // Any exception raised by a handler is swallowed, and the loop moves on to the
                // next record, so one failing record does not stop the worker.
                try
                {
                    T model = GetLogObj();
                    if (model != null)
                    {
                        if (Handler != null)
                        {
                            // Handler runs on the worker thread. If nothing is subscribed, the
                            // record is dequeued and dropped.
                            Handler(model);
                        }
                    }
                    else
                    {
                        if (isEnd)
                        {
                            // This is reached only when the queue is empty after Close, so a
                            // signal on the outer event means every queued record has been passed
                            // on.
                            _outerAutoResetEvent.Set();
                            break;
                        }
                        else
                        {
                            Pause();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Sets the flag and wakes a parked worker so it can drain the queue and signal the
        /// outer event.
        /// </summary>
        public void Close()
        {
            lock (_syncRoot)
            {
                // Setting isEnd inside the lock stops Pause from parking after this point, because
                // Pause checks isEnd under the same lock.
                isEnd = true;
                Restart();
            }
        }
    }
}
