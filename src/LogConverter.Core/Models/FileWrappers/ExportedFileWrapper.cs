using System.IO;

namespace TorvoTo.JallaFen.LogConverter.Models.FileWrappers
{
    /// <summary>
    /// A file created or overwritten to hold the exported lines.
    /// </summary>
    public class ExportedFileWrapper : FileWrapper
    {
        public ExportedFileWrapper(string filePath)
            : base(filePath, FileMode.Create, FileAccess.Write)
        {
            Writer = FileState == FileState.Ready ? new StreamWriter(Stream) : null;
        }

        public StreamWriter Writer { get; }

        public override void Dispose()
        {
            try
            {
                Writer?.Dispose();
            }
            catch (IOException)
            {
                // The conversion has reported the failed write.
            }

            base.Dispose();
        }
    }
}
