namespace TorvoTo.JallaFen.Api.Misc
{
    /// <summary>
    /// The device's SENT channels.
    /// </summary>
    public enum ChannelId
    {
        Channel1,
        Channel2,
        Channel3,
        Channel4
    }
}
