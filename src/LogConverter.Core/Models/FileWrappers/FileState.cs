namespace TorvoTo.JallaFen.LogConverter.Models.FileWrappers
{
    /// <summary>
    /// The state of a wrapped file after opening it.
    /// </summary>
    public enum FileState
    {
        Ready,
        ErrorFileInUse,
        ErrorNotExist,
        ErrorAccessDenied
    }
}
