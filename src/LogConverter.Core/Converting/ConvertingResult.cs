namespace TorvoTo.JallaFen.LogConverter.Converting
{
    /// <summary>
    /// How a conversion ended, and how far it got.
    /// </summary>
    public class ConvertingResult
    {
        public bool Success => ErrorType == ConvertingErrorType.None;

        public ConvertingErrorType ErrorType { get; set; }

        /// <summary>
        /// Gets or sets how many valid messages have been processed, written or not.
        /// </summary>
        public int NumMessagesExported { get; set; }

        public int TotalNumMessagesToExport { get; set; }
    }
}
