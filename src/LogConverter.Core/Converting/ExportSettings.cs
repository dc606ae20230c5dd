/*
 * Holds the per-protocol filters that LogFileConverter applies to each message, and whether IDs
 * and values are written as 0x-prefixed hex rather than decimal.
 */
using TorvoTo.JallaFen.Api.Misc;

namespace TorvoTo.JallaFen.LogConverter.Converting
{
    /// <summary>
    /// What a conversion exports, and how.
    /// </summary>
    public class ExportSettings
    {
        public ProtocolExportSettings<SENTFrameType, ChannelId> SENTExportSettings { get; set; }

        public ProtocolExportSettings<CANFrameType, CANChannelId> CANExportSettings { get; set; }

        public bool ExportValuesAsText { get; set; }
    }
}
