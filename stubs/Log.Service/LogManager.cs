// Stand-in for the Log.Service library (outside code that no package registry serves): appends a
// dated line with the message type and the message to Log.txt beside the executable.
using System;
using System.IO;
using Log.Service.Contract.Constants;

namespace Log.Service.Contract.Constants
{
    public enum LogMessageType { Info, Error }
}

namespace Log.Service.Manager
{
    public sealed class LogManager
    {
        public static readonly LogManager Instance = new LogManager();

        private readonly object candado = new object();

        public void Write(string message, LogMessageType type)
        {
            string linea = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + type + "] " + message + Environment.NewLine;
            lock (candado)
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt"), linea);
        }
    }
}
