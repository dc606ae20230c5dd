using TorvoTo.JallaFen.Api.Misc;

namespace TorvoTo.JallaFen.LogConverter.Models.DataSource
{
    /// <summary>
    /// A CAN channel of the log file, and whether it is exported.
    /// </summary>
    public class CANChannelInfo(CANChannelId canChannelId)
    {
        public CANChannelId CANChannelId { get; } = canChannelId;

        public bool ShouldBeExported { get; set; } = true;
    }
}
