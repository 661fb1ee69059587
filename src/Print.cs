/*
 * Wraps Unity logging in methods marked Conditional on USE_LOGS. When that symbol is not defined,
 * every call site and the evaluation of its arguments are left out of the build.
 */
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class Print
{
    [Conditional("USE_LOGS")]
    public static void Log(string msg, bool printStacktrace = false)
    {
        Debug.Log(msg);
        if (printStacktrace)
        {
            StackTrace stackTrace = new StackTrace(true);
            // Frame 0 is Log itself, so the loop starts at 1 with the caller. File names and line
            // numbers need debug symbols and come back null or 0 without them.
            for (int i = 1; i < stackTrace.FrameCount; i++)
            {
                StackFrame frame = stackTrace.GetFrame(i);
                string name = frame.GetMethod().Name;
                string fileName = frame.GetFileName();
                int fileLineNumber = frame.GetFileLineNumber();
                Debug.Log(string.Format("   {0}.{1}:{2}", fileName, name, fileLineNumber));
            }
        }
    }

    [Conditional("USE_LOGS")]
    public static void LogFormat(string format, params object[] args)
    {
        Debug.LogFormat(format, args);
    }
}
