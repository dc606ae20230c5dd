/*
 * Scans a log file once on a worker thread, counting valid SENT and CAN messages, unsupported
 * protocols and unreadable lines, and noting each channel it sees. Other models read these results
 * after LoadAsync completes, and a single change notification then tells bindings that every
 * property changed.
 */
using TorvoTo.JallaFen.Api.Misc;
using TorvoTo.JallaFen.LogConverter.Misc;
using TorvoTo.JallaFen.LogConverter.Models.FileWrappers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TorvoTo.JallaFen.LogConverter.Models.DataSource
{
    /// <summary>
    /// The counts and channels read from the opened log file.
    /// </summary>
    public class LogFileInfo : ModelBase
    {
        public string FilePath { get; private set; }

        public int TotalValidMessagesCount { get; private set; }

        public MessagesCounter UnsupportedMessagesCounter { get; private set; }

        public MessagesCounter MessagesWithReadingErrorsCounter { get; private set; }

        public Dictionary<ChannelId, SENTChannelInfo> SENTChannelInfos { get; private set; }

        public Dictionary<CANChannelId, CANChannelInfo> CANChannelInfos { get; private set; }

        public async Task LoadAsync(LogFileWrapper logFileWrapper)
        {
            FilePath = logFileWrapper.FilePath;
            // Everything is reset first, so loading another file carries nothing over from the
            // previous one.
            TotalValidMessagesCount = 0;
            UnsupportedMessagesCounter = new();
            MessagesWithReadingErrorsCounter = new();
            SENTChannelInfos = new();
            CANChannelInfos = new();

            await Task.Run(() =>
            {
                // A null message is an unreadable line; a message without a channel is an
                // unsupported protocol.
                foreach (var message in logFileWrapper.ReadMessages())
                {
                    if (message?.Channel is ChannelId channelId)
                    {
                        // TryAdd keeps the entry made for the first message on a channel; later
                        // messages only add to the count.
                        SENTChannelInfos.TryAdd(channelId, new SENTChannelInfo(channelId));
                        TotalValidMessagesCount++;
                    }
                    else if (message?.Channel is CANChannelId canChannelId)
                    {
                        CANChannelInfos.TryAdd(canChannelId, new CANChannelInfo(canChannelId));
                        TotalValidMessagesCount++;
                    }
                    else
                    {
                        (message == null ? MessagesWithReadingErrorsCounter : UnsupportedMessagesCounter).AddMessage();
                    }
                }
            });

            // An empty property name signals that all properties changed, since none of the
            // setters notify on their own.
            OnPropertyChanged(string.Empty);
        }
    }
}
