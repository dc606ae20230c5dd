/*
 * Writes a header and then one separated line per selected message of a log file to the export
 * file, on a worker thread. Each message that has a channel goes to the SENT or the CAN filter by
 * the type of its channel, and it is counted whether it is written or not. The count becomes a
 * whole percent of the valid-message total from an earlier LogFileInfo load. An IOException while
 * writing or flushing ends the run, and the returned result marks it as a full disk or another
 * write error.
 */
using TorvoTo.JallaFen.Api.Misc;
using TorvoTo.JallaFen.LogConverter.Models.DataSource;
using TorvoTo.JallaFen.LogConverter.Models.FileWrappers;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace TorvoTo.JallaFen.LogConverter.Converting
{
    /// <summary>
    /// Converts log files through the selected exporter.
    /// </summary>
    public class LogFileConverter
    {
        public LogFileConverter()
        {
            SelectedExporter = Exporters[0];
        }

        public Exporter[] Exporters { get; } = { new("CSV", "CSV files (*.csv)|*.csv", ","), new("Text", "Text files (*.txt)|*.txt", "\t") };

        public Exporter SelectedExporter { get; set; }

        public Task<ConvertingResult> ConvertAsync(LogFileInfo logFileInfo, LogFileWrapper logFileWrapper, ExportSettings exportSettings, ExportedFileWrapper exportedFileWrapper, IProgress<int> progress)
        {
            var separator = SelectedExporter.Separator;
            var writer = exportedFileWrapper.Writer;
            // Formats in hex when ExportValuesAsText is set, so the value 1A2B3C read from the
            // file prints as 0x1A2B3C; otherwise it prints as 1715004.
            string Format(ulong number) => exportSettings.ExportValuesAsText ? $"0x{number:X}" : number.ToString();

            return Task.Run(() =>
            {
                var result = new ConvertingResult { TotalNumMessagesToExport = logFileInfo.TotalValidMessagesCount };
                var reportedPercent = 0;

                try
                {
                    writer.WriteLine(string.Join(separator, "Timestamp", "Protocol", "Channel", "Frame type", "ID", "Value"));

                    foreach (var message in logFileWrapper.ReadMessages().Where(message => message?.Channel != null))
                    {
                        if (message.Channel is ChannelId ? exportSettings.SENTExportSettings.Exports(message) : exportSettings.CANExportSettings.Exports(message))
                        {
                            writer.WriteLine(string.Join(separator, message.Timestamp, message.Protocol, message.Channel, message.FrameType, Format(message.Id), Format(message.Value)));
                        }

                        // The 100L keeps the product in long so that a large count can't overflow
                        // int. With 200 messages, a count of 1 gives 0 and a count of 2 gives 1,
                        // so each percent is reported once.
                        var percent = (int)(++result.NumMessagesExported * 100L / result.TotalNumMessagesToExport);

                        if (percent != reportedPercent)
                        {
                            reportedPercent = percent;
                            progress.Report(percent);
                        }
                    }

                    // Flushing inside the try makes a failing write of the buffered tail land in
                    // this catch rather than at disposal.
                    writer.Flush();
                }
                catch (IOException exception)
                {
                    // ENOSPC on Linux; ERROR_DISK_FULL and ERROR_HANDLE_DISK_FULL on Windows.
                    var diskFull = exception.HResult is 28 or unchecked((int)0x80070070) or unchecked((int)0x80070027);
                    result.ErrorType = diskFull ? ConvertingErrorType.NotEnoughDiskSpace : ConvertingErrorType.WritingError;
                }

                return result;
            });
        }
    }
}
