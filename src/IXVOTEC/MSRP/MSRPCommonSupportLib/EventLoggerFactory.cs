/*
 * Writes exceptions to a text log. EventLoggerFactory lazily creates one process-wide factory
 * whose single EventLogger targets a Log folder under the application's base directory. LogEvent
 * formats the exception, sends the text to Trace, and appends it to the current day's file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace IXVOTEC.MSRP.MSRPCommonSupportLib
{
    /// <summary>
    /// 事件日志工厂, 提供系统的日志记录器
    /// </summary>
    public class EventLoggerFactory
    {
        private static EventLoggerFactory m_pLoggerFactory;
        private EventLogger m_pFirstEventLogger;

        private EventLoggerFactory()
        {
            // The folder path is only composed here; the folder is created on the first write.
            m_pFirstEventLogger = new EventLogger(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"));
        }

        /// <summary>
        /// 唯一的日志工厂
        /// </summary>
        public static EventLoggerFactory GetLoggerFactory()
        {
            // Created on the first call; every later caller gets that same instance and its
            // logger.
            if (m_pLoggerFactory == null) m_pLoggerFactory = new EventLoggerFactory();
            return m_pLoggerFactory;
        }

        /// <summary>
        /// 第一个(默认)日志记录器
        /// </summary>
        public EventLogger FirstEventLogger
        {
            get { return m_pFirstEventLogger; }
        }
    }

    /// <summary>
    /// 日志记录器: 把事件写入日志目录下按日期命名的文本文件
    /// </summary>
    public class EventLogger
    {
        /// <summary>
        /// Static, so every EventLogger instance serializes its file writes on one lock, even
        /// loggers aimed at different folders.
        /// </summary>
        private static readonly object m_objLock = new object();
        private string m_strLogDir = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strLogDir">日志目录</param>
        public EventLogger(string strLogDir)
        {
            m_strLogDir = strLogDir;
        }

        /// <summary>
        /// 记录一个异常: 时间, 类型, 消息和调用堆栈. 记录失败时不影响程序运行
        /// </summary>
        public void LogEvent(Exception pException)
        {
            if (pException == null) return;
            StringBuilder sbEvent = new StringBuilder();
            // One header line holds the time to the second, the full exception type name and the
            // message. The inner exception adds only its type and message, not its stack.
            sbEvent.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + pException.GetType().FullName + ": " + pException.Message);
            if (pException.StackTrace != null) sbEvent.AppendLine(pException.StackTrace);
            if (pException.InnerException != null) sbEvent.AppendLine("  -> " + pException.InnerException.GetType().FullName + ": " + pException.InnerException.Message);

            // Trace output comes before the file attempt, so the text still reaches trace
            // listeners when the file write fails.
            Trace.Write(sbEvent.ToString());
            try
            {
                lock (m_objLock)
                {
                    if (!Directory.Exists(m_strLogDir)) Directory.CreateDirectory(m_strLogDir);
                    // One file per calendar day, named by year, month and day as eight digits;
                    // entries from the same day append to it.
                    string strLogFile = Path.Combine(m_strLogDir, DateTime.Now.ToString("yyyyMMdd") + ".log");
                    File.AppendAllText(strLogFile, sbEvent.ToString(), Encoding.UTF8);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
