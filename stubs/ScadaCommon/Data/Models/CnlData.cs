// Stands in for Rapid SCADA's library: channel data.
namespace Scada.Data.Models
{
    /// <summary>
    /// Represents the value and status of a channel.
    /// </summary>
    public struct CnlData
    {
        /// <summary>
        /// Gets or sets the channel value.
        /// </summary>
        public double Val { get; set; }

        /// <summary>
        /// Gets or sets the channel status; 0 means undefined.
        /// </summary>
        public int Stat { get; set; }

        /// <summary>
        /// Gets a value indicating whether the channel data is defined.
        /// </summary>
        public bool IsDefined => Stat > 0;
    }
}
