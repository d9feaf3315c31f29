using System;

namespace ClsSTC_LOG
{
    /// <summary>
    /// The program's log: one line a message on the console.
    /// </summary>
    public static class STC_LOG
    {
        /// <summary>Writes the message with its level (1: error, 2: warning, 3: information).</summary>
        public static void SubMessageOut(int pi_Level, string ps_Message)
        {
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + pi_Level + "] " + ps_Message);
        }
    }
}
