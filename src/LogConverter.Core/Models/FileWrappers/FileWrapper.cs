/*
 * Opens the file once in the constructor and records why opening failed instead of throwing.
 * Callers check FileState before they use Stream, which stays null on failure.
 */
using System;
using System.IO;

namespace TorvoTo.JallaFen.LogConverter.Models.FileWrappers
{
    /// <summary>
    /// A file kept open until disposed, and whether it could be opened.
    /// </summary>
    public abstract class FileWrapper : IDisposable
    {
        protected FileWrapper(string filePath, FileMode fileMode, FileAccess fileAccess)
        {
            FilePath = filePath;

            try
            {
                // FileShare.Read lets others read the file, but not write it, while this wrapper
                // holds it.
                Stream = new FileStream(filePath, fileMode, fileAccess, FileShare.Read);
                FileState = FileState.Ready;
            }
            catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
            {
                // Any other IOException, such as a sharing violation, counts as the file being in
                // use.
                FileState = exception switch
                {
                    FileNotFoundException or DirectoryNotFoundException => FileState.ErrorNotExist,
                    UnauthorizedAccessException => FileState.ErrorAccessDenied,
                    _ => FileState.ErrorFileInUse
                };
            }
        }

        public string FilePath { get; }

        public FileState FileState { get; }

        protected FileStream Stream { get; }

        public virtual void Dispose() => Stream?.Dispose();
    }
}
