/*
 * Checks loading and converting end to end with real temporary files. One set of sample lines
 * covers valid, unsupported and unreadable messages, and the conversion test pads it so the totals
 * give whole percentages. A full disk is simulated by writing to /dev/full, so that case needs
 * Linux.
 */
using TorvoTo.JallaFen.Api.Misc;
using TorvoTo.JallaFen.LogConverter.Converting;
using TorvoTo.JallaFen.LogConverter.Models.DataSource;
using TorvoTo.JallaFen.LogConverter.Models.FileWrappers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace TorvoTo.JallaFen.LogConverter.Tests
{
    public class LogConverterTests
    {
        private static readonly string[] logLines = ["100 SENT Channel1 FastChannel 0 1A2B3C", "200 CAN CAN2 Standard 123 1122", "300 LIN LIN1 Frame 0 0", "400 SENT Channel9 FastChannel 0 1", "900 SENT Channel1 FastChannel 0 1 2", "500 CAN 1 Standard 0 1", "600 SENT Channel2 FastChannel 0 1", "700 SENT Channel1 ShortSerial 0 1"];

        /// <summary>
        /// Records each value at once on the reporting thread, unlike Progress&lt;T&gt;, which
        /// posts to a context, so the list is complete when the task ends.
        /// </summary>
        private class ReportedProgress : List<int>, IProgress<int>
        {
            public void Report(int value) => Add(value);
        }

        private static async Task<string> Load(LogFileInfo logFileInfo, params string[] lines)
        {
            var filePath = Path.GetTempFileName();
            File.WriteAllLines(filePath, lines);
            // The wrapper is disposed when Load returns, which frees the file for the lock taken
            // below.
            using var logFileWrapper = new LogFileWrapper(filePath);
            await logFileInfo.LoadAsync(logFileWrapper);
            return filePath;
        }

        [Fact]
        public async Task OpeningLoadsTheLogFileOrTellsWhyItCannot()
        {
            var logFileInfo = new LogFileInfo();
            var filePath = await Load(logFileInfo, logLines);
            // The lines at 100, 200, 600 and 700 are valid, and 300 is an unsupported protocol.
            // The lines at 400, 900 and 500 are unreadable: an unknown channel, seven fields and a
            // numeric channel.
            Assert.Equal((4, "1", "3"), (logFileInfo.TotalValidMessagesCount, $"{logFileInfo.UnsupportedMessagesCounter}", $"{logFileInfo.MessagesWithReadingErrorsCounter}"));
            Assert.Equal([ChannelId.Channel1, ChannelId.Channel2], logFileInfo.SENTChannelInfos.Keys);
            Assert.Equal([CANChannelId.CAN2], logFileInfo.CANChannelInfos.Keys);

            // Holding the file unshared makes the next open fail with a sharing IOException.
            using var heldFile = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
            Assert.Equal(FileState.ErrorFileInUse, new LogFileWrapper(filePath).FileState);
            Assert.Equal(FileState.ErrorNotExist, new LogFileWrapper(filePath + ".missing").FileState);
            // Opening a directory as a file is refused with UnauthorizedAccessException.
            Assert.Equal(FileState.ErrorAccessDenied, new LogFileWrapper(Path.GetTempPath()).FileState);

            // Reloading an empty file into the same object checks that nothing carries over.
            filePath = await Load(logFileInfo);
            Assert.Equal((filePath, 0, false, false), (logFileInfo.FilePath, logFileInfo.TotalValidMessagesCount, logFileInfo.UnsupportedMessagesCounter.HasAddedMessages, logFileInfo.MessagesWithReadingErrorsCounter.HasAddedMessages));
            Assert.Empty(logFileInfo.SENTChannelInfos);
            Assert.Empty(logFileInfo.CANChannelInfos);
        }

        [Fact]
        public async Task ConvertingWritesTheSelectedMessagesOrStopsOnAFullDisk()
        {
            var logFileInfo = new LogFileInfo();
            // 196 more CAN1 lines make 200 valid messages, so each is worth half a percent.
            var filePath = await Load(logFileInfo, [.. logLines, .. Enumerable.Repeat("800 CAN CAN1 Extended 0 0", 196)]);
            var logFileConverter = new LogFileConverter();
            logFileConverter.SelectedExporter = logFileConverter.Exporters[1];
            var exportSettings = new ExportSettings
            {
                SENTExportSettings = new() { ExportedFrameTypes = [SENTFrameType.FastChannel], ExportedChannels = [ChannelId.Channel1] },
                CANExportSettings = new() { ExportedFrameTypes = [CANFrameType.Standard], ExportedChannels = [CANChannelId.CAN2] },
                ExportValuesAsText = true
            };
            var exportedFilePath = Path.GetTempFileName();
            var progress = new ReportedProgress();

            async Task<ConvertingResult> Convert(string exportedFilePath)
            {
                using var logFileWrapper = new LogFileWrapper(filePath);
                using var exportedFileWrapper = new ExportedFileWrapper(exportedFilePath);
                return await logFileConverter.ConvertAsync(logFileInfo, logFileWrapper, exportSettings, exportedFileWrapper, progress);
            }

            var result = await Convert(exportedFilePath);
            Assert.Equal((true, 200, 200), (result.Success, result.NumMessagesExported, result.TotalNumMessagesToExport));
            // The list is exactly 1 to 100 in order, because every second message moves the whole
            // percent by one.
            Assert.Equal(Enumerable.Range(1, 100), progress);
            // Only two lines pass. Channel2 fails the channel filter, ShortSerial fails the frame
            // type, and CAN1 Extended fails both; ID 0 prints as 0x0.
            Assert.Equal(["Timestamp\tProtocol\tChannel\tFrame type\tID\tValue", "100\tSENT\tChannel1\tFastChannel\t0x0\t0x1A2B3C", "200\tCAN\tCAN2\tStandard\t0x123\t0x1122"], File.ReadAllLines(exportedFilePath));

            Assert.Equal(ConvertingErrorType.NotEnoughDiskSpace, (await Convert("/dev/full")).ErrorType);
        }
    }
}
