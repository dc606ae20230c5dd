/*
 * Parses one line of six space-separated fields into a message, or returns null when the line
 * can't be read. A known protocol yields a message with a typed Channel and FrameType. Any other
 * protocol still needs valid numbers, but it comes back with both left null.
 */
using TorvoTo.JallaFen.Api.Misc;
using System;
using System.Globalization;

namespace TorvoTo.JallaFen.LogConverter.Models.DataSource
{
    /// <summary>
    /// A message of a log file; the README gives its line format.
    /// </summary>
    public class LogMessage
    {
        public long Timestamp { get; private set; }

        public string Protocol { get; private set; }

        /// <summary>
        /// Gets the ChannelId or CANChannelId; null for an unsupported protocol.
        /// </summary>
        public Enum Channel { get; private set; }

        public Enum FrameType { get; private set; }

        public uint Id { get; private set; }

        public ulong Value { get; private set; }

        public static LogMessage Parse(string line)
        {
            var fields = line.Split(' ');
            var hex = NumberStyles.AllowHexSpecifier;

            // The line is split on single spaces, so a doubled space gives an empty field and
            // fails. The timestamp takes digits only, with no sign, and the hex fields take no 0x
            // prefix.
            if (fields.Length != 6 || !long.TryParse(fields[0], NumberStyles.None, null, out var timestamp)
                || !uint.TryParse(fields[4], hex, null, out var id) || !ulong.TryParse(fields[5], hex, null, out var value))
            {
                return null;
            }

            var message = new LogMessage { Timestamp = timestamp, Protocol = fields[1], Id = id, Value = value };
            var (channelType, frameTypeType) = fields[1] switch
            {
                "SENT" => (typeof(ChannelId), typeof(SENTFrameType)),
                "CAN" => (typeof(CANChannelId), typeof(CANFrameType)),
                _ => (null, null)
            };

            if (channelType == null)
            {
                return message;
            }

            // With a string IsDefined takes names only, not numbers.
            if (!Enum.IsDefined(channelType, fields[2]) || !Enum.IsDefined(frameTypeType, fields[3]))
            {
                return null;
            }

            // Parse alone would accept a number and turn "CAN 1" into CAN2, which the name check
            // above rules out.
            message.Channel = (Enum)Enum.Parse(channelType, fields[2]);
            message.FrameType = (Enum)Enum.Parse(frameTypeType, fields[3]);
            return message;
        }
    }
}
