using CsvExport.Config;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace CsvExport.Tests
{
    /// <summary>
    /// Tests the export job against the stand-in server, as Program.Main joins its parts.
    /// </summary>
    public class ExporterTests
    {
        [Theory]
        [InlineData("en-GB", false, "Timestamp,Val101,Val102|01/12/2026 10:00:00,12.5,-3|01/12/2026 11:00:00,13,")]
        [InlineData("ru-RU", true,
            "Timestamp;Val101;Stat101;Val102;Stat102|01.12.2026 10:00:00;12,5;1;-3;1|01.12.2026 11:00:00;13;1;0;0")]
        public void Export_WritesCsvFile(string culture, bool writeStatus, string expectedCsv)
        {
            // The trailing slash lets file names be appended directly.
            string dir = Directory.CreateTempSubdirectory().FullName + "/";
            File.WriteAllText(dir + "Archive.csv", "1;2026-12-01 10:00:00;101;12.5;1\n1;2026-12-01 10:00:00;102;-3;1\n" +
                "1;2026-12-01 11:00:00;101;13;1\n2;2026-12-01 11:00:00;102;99;1\n1;2026-12-01 12:00:00;101;14;1\n");
            // Port 0 lets the system pick a free port, which is then written into the
            // configuration.
            TcpListener listener = new(IPAddress.Loopback, 0);
            listener.Start();
            // Serve never returns by itself; stopping the listener later makes its pending accept
            // throw.
            Task.Run(() => ScadaServer.Program.Serve(listener, dir + "Archive.csv"));
            // A bool interpolates as True or False, which bool.Parse reads back.
            File.WriteAllText(dir + "CsvExport.xml", $"<CsvExport><ExportOptions><Culture>{culture}</Culture>" +
                $"<WriteStatus>{writeStatus}</WriteStatus></ExportOptions><ConnectionOptions><Host>localhost</Host>" +
                $"<Port>{((IPEndPoint)listener.LocalEndpoint).Port}</Port></ConnectionOptions></CsvExport>");
            AppConfig appConfig = new();
            appConfig.Load(dir + "CsvExport.xml");

            new Exporter(appConfig).Export(new ExportArgs
            {
                ArchiveBit = 1,
                CnlNums = new[] { 101, 102 },
                StartTime = new DateTime(2026, 12, 1, 10, 0, 0, DateTimeKind.Utc),
                EndTime = new DateTime(2026, 12, 1, 12, 0, 0, DateTimeKind.Utc),
                OutputFileName = dir + "export.csv"
            });

            listener.Stop();
            // Splitting on '|' turns the expected text into the file's lines.
            Assert.Equal(expectedCsv.Split('|'), File.ReadAllLines(dir + "export.csv"));
        }
    }
}
