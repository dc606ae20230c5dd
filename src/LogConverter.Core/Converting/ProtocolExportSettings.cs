/*
 * A message passes only if both its frame type and its channel are in the sets. Both sets must be
 * set, and the message must belong to this protocol, or the unboxing casts throw.
 */
using TorvoTo.JallaFen.LogConverter.Models.DataSource;
using System.Collections.Generic;

namespace TorvoTo.JallaFen.LogConverter.Converting
{
    /// <summary>
    /// The exported frame types and channels of one protocol.
    /// </summary>
    public class ProtocolExportSettings<TFrameType, TChannelId>
    {
        public HashSet<TFrameType> ExportedFrameTypes { get; set; }

        public HashSet<TChannelId> ExportedChannels { get; set; }

        public bool Exports(LogMessage message) => ExportedFrameTypes.Contains((TFrameType)(object)message.FrameType) && ExportedChannels.Contains((TChannelId)(object)message.Channel);
    }
}
