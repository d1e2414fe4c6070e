// Stands in for Rapid SCADA's client library: the options of a server connection.
using System.Xml;

namespace Scada.Client
{
    /// <summary>
    /// Represents the options of a connection to the server.
    /// </summary>
    public class ConnectionOptions
    {
        /// <summary>
        /// Gets or sets the server host.
        /// </summary>
        public string Host { get; set; } = "localhost";

        /// <summary>
        /// Gets or sets the server TCP port.
        /// </summary>
        public int Port { get; set; } = 10000;

        /// <summary>
        /// Loads the options from the XML node.
        /// </summary>
        public void LoadFromXml(XmlNode xmlNode)
        {
            Host = xmlNode.GetChildAsString("Host", Host);
            Port = int.Parse(xmlNode.GetChildAsString("Port", Port.ToString()));
        }
    }
}
