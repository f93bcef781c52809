// Stand-in for the maker's NovelLogManagement library, which no package registry serves. It
// writes each formatted log line to System.Diagnostics.Trace.
using System.Diagnostics;

namespace NovelLogManagement
{
    public enum Log4NetLevel
    {
        Error
    }

    public static class NovelLog
    {
        public static void WriteLog(Log4NetLevel level, string module, string function, string format, params object[] args)
        {
            Trace.WriteLine(string.Format(format, args), level + " " + module + " " + function);
        }
    }
}
