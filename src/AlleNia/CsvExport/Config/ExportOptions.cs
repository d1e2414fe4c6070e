using Scada;
using System;
using System.Xml;

namespace CsvExport.Config
{
    /// <summary>
    /// Represents entity export options.
    /// </summary>
    internal class ExportOptions
    {
        /// <summary>
        /// Gets or sets the culture.
        /// </summary>
        public string Culture { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether write channel status when writing archive.
        /// </summary>
        public bool WriteStatus { get; set; }


        /// <summary>
        /// Loads the options from the XML node.
        /// </summary>
        public void LoadFromXml(XmlNode xmlNode)
        {
            ArgumentNullException.ThrowIfNull(xmlNode, nameof(xmlNode));

            // An empty culture makes the exporter use the current culture of the process.
            Culture = xmlNode.GetChildAsString("Culture", "");
            // When false, only values are written, and undefined values leave their cell empty.
            WriteStatus = xmlNode.GetChildAsBool("WriteStatus", false);
        }
    }
}
