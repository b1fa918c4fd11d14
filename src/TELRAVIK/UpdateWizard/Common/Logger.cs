/*
 * Writes entries to one UTF-8 file without a byte-order mark, and flushes every line at once. One
 * lock guards the writer, so Open, Log and Close may be called from different threads. Open
 * replaces any file that is already open. Entries made while Enabled is false, or before Open, are
 * dropped.
 */
using System;
using System.IO;
using System.Text;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Writes the log file that "-log FILE" asks for, one timestamped line an entry.
    /// </summary>
    [Pluggable("Default")]
    public class Logger : ILogger
    {
        private readonly object sync = new object();
        private StreamWriter writer;

        public bool Enabled { get; set; }

        /// <summary>
        /// Creates or overwrites the file.
        /// </summary>
        public void Open(string path)
        {
            lock (sync)
            {
                // Close takes the same lock again; C# locks are reentrant, so this does not
                // deadlock, and the previous file is disposed before the new one opens.
                Close();
                writer = new StreamWriter(path, false, new UTF8Encoding(false)) { AutoFlush = true };
            }
        }

        public void Log(string title, string text)
        {
            Write(title, text);
        }

        public void LogError(string text)
        {
            Write("ERROR", text);
        }

        public void Close()
        {
            lock (sync)
            {
                if (writer != null)
                {
                    writer.Dispose();
                    writer = null;
                }
            }
        }

        private void Write(string title, string text)
        {
            lock (sync)
            {
                if (Enabled && writer != null)
                {
                    writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} {1}: {2}", DateTime.Now, title, text);
                }
            }
        }
    }
}
