namespace TorvoTo.JallaFen.Api.Misc
{
    /// <summary>
    /// The frame types of SENT messages.
    /// </summary>
    public enum SENTFrameType
    {
        FastChannel,
        ShortSerial,
        EnhancedSerial
    }
}
