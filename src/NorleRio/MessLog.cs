/*
 * Appends each message as one line, stamped with local time to the second.
 */
using System;
using System.IO;

namespace NorleRio
{
    /// <summary>
    /// Appends time-stamped messages to a log file.
    /// </summary>
    public class MessLog
    {
        private string fileName;

        public MessLog(string fileName)
        {
            this.fileName = fileName;
        }

        public void Log(string message)
        {
            // AppendAllText creates the file if it is missing and closes it after each call.
            File.AppendAllText(fileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
