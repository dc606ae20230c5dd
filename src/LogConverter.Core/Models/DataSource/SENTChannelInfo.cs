using TorvoTo.JallaFen.Api.Misc;

namespace TorvoTo.JallaFen.LogConverter.Models.DataSource
{
    /// <summary>
    /// A SENT channel of the log file, and whether it is exported.
    /// </summary>
    public class SENTChannelInfo(ChannelId channelId)
    {
        public ChannelId ChannelId { get; } = channelId;

        public bool ShouldBeExported { get; set; } = true;
    }
}
