using System;
using System.Reflection;

namespace Lorvolin.LoggerIF
{
    /// <summary>
    /// The add-in's trace log: the same trace file as CDebugLog, each line led by the method's
    /// class and name.
    /// </summary>
    public class DebugLog
    {
        public static readonly DebugLog Instance = new DebugLog();

        public void Enter(MethodBase method)
        {
            global::LoggerIF.CDebugLog.writeInfo(LogText.Of(method, "Enter"));
        }

        public void Exit(MethodBase method)
        {
            global::LoggerIF.CDebugLog.writeInfo(LogText.Of(method, "Exit"));
        }

        public void Info(MethodBase method, params string[] messages)
        {
            global::LoggerIF.CDebugLog.writeInfo(LogText.Of(method, string.Join(", ", messages)));
        }
    }

    /// <summary>
    /// The add-in's error log: the same error file as CErrorLog.
    /// </summary>
    public class ErrorLog
    {
        public static readonly ErrorLog Instance = new ErrorLog();

        public void Error(MethodBase method, string message)
        {
            global::LoggerIF.CErrorLog.writeError(LogText.Of(method, message));
        }

        public void Error(MethodBase method, string message, Exception exception)
        {
            global::LoggerIF.CErrorLog.writeError(LogText.Of(method, message + " " + exception));
        }

        public void Warning(MethodBase method, string message)
        {
            global::LoggerIF.CErrorLog.writeWarn(LogText.Of(method, message));
        }
    }

    internal static class LogText
    {
        internal static string Of(MethodBase method, string message)
        {
            return string.Format("[{0}-{1}] {2}", method.DeclaringType.Name, method.Name, message);
        }
    }
}
