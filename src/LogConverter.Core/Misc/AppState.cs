namespace TorvoTo.JallaFen.LogConverter.Misc
{
    /// <summary>
    /// What the application is busy with.
    /// </summary>
    public enum AppState
    {
        Idle,
        LoadingLogFile,
        Converting
    }
}
