// Stand-in for MvvmCross (IMvxLog, IMvxLogProvider, MvxLogLevel, MvxConsoleLogProvider): named
// logs; the console provider writes each entry to standard error.
using System;

namespace MvvmCross.Logging
{
    public enum MvxLogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }

    public interface IMvxLog
    {
        /// <summary>
        /// This stub's Log is void and takes no format arguments, whereas MvvmCross's IMvxLog.Log
        /// returns bool and takes params format parameters.
        /// </summary>
        void Log(MvxLogLevel logLevel, Func<string> messageFunc, Exception exception = null);
    }

    public interface IMvxLogProvider
    {
        IMvxLog GetLogFor(string name);
    }

    public class MvxConsoleLogProvider : IMvxLogProvider
    {
        public IMvxLog GetLogFor(string name)
        {
            return new ConsoleLog(name);
        }

        private sealed class ConsoleLog : IMvxLog
        {
            private readonly string _name;

            public ConsoleLog(string name)
            {
                _name = name;
            }

            public void Log(MvxLogLevel logLevel, Func<string> messageFunc, Exception exception = null)
            {
                Console.Error.WriteLine($"[{logLevel}] {_name}: {messageFunc?.Invoke()}{(exception == null ? string.Empty : " " + exception)}");
            }
        }
    }
}
