// Stands in for Rapid SCADA's client library: requests data from the server, one line of JSON each way over TCP.
using Scada.Data.Models;
using System;
using System.IO;
using System.Net.Sockets;
using System.Text.Json;

namespace Scada.Client
{
    /// <summary>
    /// Represents a client that requests data from the server.
    /// </summary>
    public class ScadaClient
    {
        private readonly ConnectionOptions connectionOptions; // the connection options


        /// <summary>
        /// Initializes a new instance of the <see cref="ScadaClient"/> class.
        /// </summary>
        public ScadaClient(ConnectionOptions connectionOptions)
        {
            this.connectionOptions = connectionOptions ?? throw new ArgumentNullException(nameof(connectionOptions));
        }


        /// <summary>
        /// Requests the trends of the channels from the archive over the time range.
        /// </summary>
        public TrendBundle GetTrends(int archiveBit, TimeRange timeRange, int[] cnlNums)
        {
            using TcpClient tcpClient = new(connectionOptions.Host, connectionOptions.Port);
            StreamWriter writer = new(tcpClient.GetStream()) { AutoFlush = true };
            writer.WriteLine(JsonSerializer.Serialize(new { ArchiveBit = archiveBit, TimeRange = timeRange, CnlNums = cnlNums }));
            string response = new StreamReader(tcpClient.GetStream()).ReadLine() ??
                throw new ScadaException("The server closed the connection without an answer.");
            return JsonSerializer.Deserialize<TrendBundle>(response);
        }
    }
}
