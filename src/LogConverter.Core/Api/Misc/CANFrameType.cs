namespace TorvoTo.JallaFen.Api.Misc
{
    /// <summary>
    /// The frame types of CAN messages.
    /// </summary>
    public enum CANFrameType
    {
        Standard,
        Extended
    }
}
