// Stands in for the Rapid SCADA server: answers ScadaClient.GetTrends from the records of an archive file.
using Scada.Data.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;

namespace ScadaServer
{
    /// <summary>
    /// The stand-in server. Usage: ScadaServer archiveFile [port]
    /// </summary>
    public static class Program
    {
        private record Record(int ArchiveBit, DateTime Timestamp, int CnlNum, CnlData CnlData);

        private record Request(int ArchiveBit, TimeRange TimeRange, int[] CnlNums);


        /// <summary>
        /// Parses a line "archive bit;timestamp;channel number;value;status".
        /// </summary>
        private static Record ParseRecord(string line)
        {
            string[] parts = line.Split(';');
            return new Record(int.Parse(parts[0]),
                DateTime.ParseExact(parts[1], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal),
                int.Parse(parts[2]),
                new CnlData { Val = double.Parse(parts[3], CultureInfo.InvariantCulture), Stat = int.Parse(parts[4]) });
        }

        /// <summary>
        /// Computes the trends that the request asks for from the archive records.
        /// </summary>
        private static TrendBundle GetTrends(List<Record> records, Request request)
        {
            TimeRange range = request.TimeRange;
            List<Record> found = records.Where(r => r.ArchiveBit == request.ArchiveBit &&
                request.CnlNums.Contains(r.CnlNum) && r.Timestamp >= range.StartTime &&
                (r.Timestamp < range.EndTime || range.EndInclusive && r.Timestamp == range.EndTime)).ToList();
            List<DateTime> timestamps = found.Select(r => r.Timestamp).Distinct().Order().ToList();

            return new TrendBundle
            {
                Timestamps = timestamps,
                CnlNums = request.CnlNums,
                Trends = request.CnlNums.Select(cnlNum => timestamps.Select(timestamp => found.FirstOrDefault(
                    r => r.CnlNum == cnlNum && r.Timestamp == timestamp)?.CnlData ?? default).ToList()).ToArray()
            };
        }

        /// <summary>
        /// Answers the requests that come to the listener until it is stopped.
        /// </summary>
        public static void Serve(TcpListener listener, string archiveFileName)
        {
            List<Record> records = File.ReadLines(archiveFileName).Where(s => s.Trim() != "").Select(ParseRecord).ToList();

            while (true)
            {
                using TcpClient client = listener.AcceptTcpClient();

                try
                {
                    string line = new StreamReader(client.GetStream()).ReadLine();
                    new StreamWriter(client.GetStream()) { AutoFlush = true }.WriteLine(
                        JsonSerializer.Serialize(GetTrends(records, JsonSerializer.Deserialize<Request>(line))));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Starts the server on 127.0.0.1.
        /// </summary>
        public static void Main(string[] args)
        {
            TcpListener listener = new(IPAddress.Loopback, args.Length > 1 ? int.Parse(args[1]) : 10000);
            listener.Start();
            Console.WriteLine($"Serving {args[0]} on {listener.LocalEndpoint}");
            Serve(listener, args[0]);
        }
    }
}
