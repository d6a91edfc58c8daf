/*
 * Wraps one log4net logger in static methods that tag messages by category. Configuration comes
 * from the XML file whose path is given to the constructor. An instance must therefore be created
 * before the static methods log as that file describes. The logger itself is static and shared by
 * every caller.
 */
using System;
using log4net;
using System.Reflection;

namespace Utility
{
    public class LogHelper
    {
        /// <summary>
        /// Constructing an instance applies the configuration file. log4net's settings are
        /// process-wide, so each later instance applies the file again for all callers.
        /// </summary>
        public LogHelper(string path)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(path);
            log4net.Config.DOMConfigurator.Configure(fi);//加载配置文件
        }

        /// <summary>
        /// 日志类
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// 记录一般错误
        /// </summary>
        /// <param name="description">错误详细</param>
        /// <param name="ex">异常</param>
        public static void NormError(string description, Exception ex)
        {
            log.Error(description, ex);
        }

        /// <summary>
        /// Overloads without an exception log only the text.
        /// </summary>
        public static void NormError(string description)
        {
            log.Error(description);
        }

        /// <summary>
        /// 记录数据库错误信息
        /// </summary>
        /// <param name="description">错误描述</param>
        /// <param name="ex">异常</param>
        public static void DataError(string description, Exception ex)
        {
            // The data, business and UI variants all log at Error level through the same logger.
            // Only the Chinese prefix tells them apart, so filtering by category means matching
            // the message text.
            log.Error("数据库操作失败----" + description, ex);
        }

        public static void DataError(string description)
        {
            log.Error("数据库操作失败----" + description);
        }

        /// <summary>
        /// 记录业务数据项错误
        /// </summary>
        /// <param name="description">错误描述</param>
        /// <param name="ex">异常</param>
        public static void BusinessError(string description, Exception ex)
        {
            log.Error("业务处理失败----" + description, ex);
        }

        public static void BusinessError(string description)
        {
            log.Error("业务处理失败----" + description);
        }

        /// <summary>
        /// 记录用户界面异常
        /// </summary>
        /// <param name="description">错误描述</param>
        /// <param name="ex">异常</param>
        public static void UIError(string description, Exception ex)
        {
            log.Error("界面操作异常----" + description, ex);
        }
        public static void UIError(string description)
        {
            log.Error("界面操作异常----" + description);
        }

        /// <summary>
        /// 记录一般信息
        /// </summary>
        /// <param name="description">错误描述</param>
        public static void Info(string description)
        {
            // Info and Debug output appears only if the configured level lets those levels
            // through.
            log.Info(description);
        }


        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="description">错误描述</param>
        /// <param name="ex">异常</param>
        public static void Debug(string description, Exception ex)
        {
            log.Debug(description, ex);
        }
        public static void Debug(string description)
        {
            log.Debug(description);
        }

        
    }
}
