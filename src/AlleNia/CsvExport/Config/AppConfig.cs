using Scada.Client;
using System.Xml;

namespace CsvExport.Config
{
    /// <summary>
    /// Represents the application configuration.
    /// </summary>
    internal class AppConfig
    {
        /// <summary>
        /// Gets the entity export options.
        /// </summary>
        public ExportOptions ExportOptions { get; } = new ExportOptions();

        /// <summary>
        /// Gets the connection options.
        /// </summary>
        public ConnectionOptions ConnectionOptions { get; } = new ConnectionOptions();

        /// <summary>
        /// Loads the configuration from xml file.
        /// </summary>
        public void Load(string fileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A missing or malformed file throws here, before any prompt is shown, and Main
            // reports it as a general error.
            xmlDoc.Load(fileName);

            // A missing section is skipped, so those options keep the values they were constructed
            // with.
            if (xmlDoc.DocumentElement.SelectSingleNode("ExportOptions") is XmlNode exportOptionsNode)
            {
                ExportOptions.LoadFromXml(exportOptionsNode);
            }

            if (xmlDoc.DocumentElement.SelectSingleNode("ConnectionOptions") is XmlNode connectionOptionsNode)
            {
                ConnectionOptions.LoadFromXml(connectionOptionsNode);
            }
        }
    }
}
