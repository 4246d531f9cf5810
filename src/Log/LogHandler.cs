using System;
using System.Text;
using System.Reflection;
using log4net;



namespace Log
{
    public class LogHandler
    {
        private LogHandler()
        {

        }
        public static readonly LogHandler instance = new LogHandler();

        /// <summary>
        /// The logger is named after LogHandler's type, so log4net configuration must target that
        /// type's full name to route these messages.
        /// </summary>
        static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);///日志对象
        /// <summary>
        /// Read from the clock each time it is used, so every entry carries its own time.
        /// </summary>
        static string dateTime { get { return DateTime.Now.ToString(); } }//用于标记日志纪录时间的变量，由于线程并发时间和线程内时间不一致问题

        /// <summary>
        /// 系统级错误,根据异常类型输出日志
        /// </summary>
        /// <param name="errModule"></param>
        /// <param name="ex"></param>
        public static void LogError(string errModule, Exception ex)
        {
            // Every method locks the shared ILog, serializing all logging from all threads through
            // one monitor.
            lock (log)
            {
                // An ex without a stack trace still logs; a null ex throws here, inside the lock,
                // which is released as the exception leaves.
                log.Error(dateTime + "-----:" + errModule + "错误消息:" + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 系统级错误,根据异常类型输出日志
        /// </summary>
        /// <param name="errModule"></param>
        /// <param name="message"></param>
        public static void LogError(string errModule,string message)
        {
            lock (log)
            {
                log.Error(dateTime + "-----:" + errModule + "错误消息:" + message);
            }
        }


        /// <summary>
        /// 系统级错误,根据异常类型输出日志
        /// </summary>
        /// <param name="errModule"></param>
        /// <param name="data"></param>
        public static void LogError(string errModule, byte[] data)
        {
            // The hex string is built outside the lock to keep the critical section short; a null
            // array throws here.
            StringBuilder dataHexString = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // "X2" yields two uppercase digits per byte with no separator, e.g. {0x0A, 0xFF}
                // becomes "0AFF"; an empty array yields an empty string.
                dataHexString.Append(data[i].ToString("X2"));
            }

            lock (log)
            {
                log.Error(dateTime + "-----:" + errModule + "错误消息:" + dataHexString);
            }
        }

        /// <summary>
        /// 业务级警告
        /// </summary>
        /// <param name="Module"></param>
        /// <param name="Message"></param>
        public static void LogWarn(string Module,string Message)
        {
            lock (log)
            {
                log.Warn(dateTime + "-----在:" + Module + "模块,警告信息:" + Message+"\n");
            }
        }

        /// <summary>
        /// 业务级信息
        /// </summary>
        /// <param name="Module"></param>
        /// <param name="Message"></param>
        public static void LogInfo(string Module, string Message)
        {
            lock (log)
            {
                log.Info(dateTime + "-----在:" + Module + ",信息:" + Message+"\n");
            }
        }

        /// <summary>
        /// 系统级调试
        /// </summary>
        /// <param name="Module"></param>
        /// <param name="Message"></param>
        public static void LogDebug(string Module, string Message)
        {
            lock (log)
            {
                log.Debug(dateTime + "-----在:" + Module + "模块,信息:" + Message + "\n");
            }
        }

        /// <summary>
        /// 系统级调试
        /// </summary>
        /// <param name="Module"></param>
        /// <param name="Message"></param>
        public static void LogDebug(string Module,string Message,byte[] data)
        {
            StringBuilder dataHexString = new StringBuilder();
            dataHexString.Append(Message);
            dataHexString.Append(",");
            for (int i = 0; i < data.Length; i++)
            {
                dataHexString.Append(data[i].ToString("X2"));
            }
            
            lock (log)
            {

                // This overload omits the "模块" wording and trailing newline used by the
                // string-only LogDebug.
                log.Debug(dateTime + "-----:" + Module + ":" + dataHexString );
            }
        }

        /// <summary>
        /// 系统级调试
        /// </summary>
        /// <param name="Module"></param>
        /// <param name="data"></param>
        public static void LogDebug(string Module,byte[] data)
        {
            StringBuilder dataHexString = new StringBuilder();
            
            for (int i = 0; i < data.Length; i++)
            {
                dataHexString.Append(data[i].ToString("X2"));
            }

            lock (log)
            {
                log.Debug(dateTime + "-----:" + Module + ":" + dataHexString);
            }
        }
    }
}
