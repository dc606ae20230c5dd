namespace TorvoTo.JallaFen.Api.Misc
{
    /// <summary>
    /// The device's CAN channels.
    /// </summary>
    public enum CANChannelId
    {
        CAN1,
        CAN2
    }
}
