using TorvoTo.JallaFen.LogConverter.Models.DataSource;
using System.Collections.Generic;
using System.IO;

namespace TorvoTo.JallaFen.LogConverter.Models.FileWrappers
{
    /// <summary>
    /// A ul or lvl log file opened for reading.
    /// </summary>
    public class LogFileWrapper : FileWrapper
    {
        public LogFileWrapper(string filePath)
            : base(filePath, FileMode.Open, FileAccess.Read)
        {
        }

        /// <summary>
        /// Reads a message a line; null for a line that can't be read.
        /// </summary>
        public IEnumerable<LogMessage> ReadMessages()
        {
            var reader = new StreamReader(Stream);

            while (reader.ReadLine() is string line)
            {
                yield return LogMessage.Parse(line);
            }
        }
    }
}
