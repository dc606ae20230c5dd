namespace TorvoTo.JallaFen.LogConverter.Converting
{
    /// <summary>
    /// The reason why a conversion did not complete.
    /// </summary>
    public enum ConvertingErrorType
    {
        None,
        NotEnoughDiskSpace,
        WritingError
    }
}
