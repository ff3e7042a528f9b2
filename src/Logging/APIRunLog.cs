using System;

namespace PelroVia.ClientACEInterfaceCS.Logging
{
    /// <summary>
    /// The log of the engine's API calls: each line goes to the handler bound to DisplayLog.
    /// </summary>
    internal static class APIRunLog
    {
        public static event DisplayLogHandler DisplayLog;

        public static void Add(string code, string text)
        {
            DisplayLog?.Invoke(string.Format("{0:HH:mm:ss.fff}  {1}  {2}", DateTime.Now, code, text));
        }
    }
}
