// Stands in for Rapid SCADA's library: the trends of several channels over common timestamps.
using System;
using System.Collections.Generic;

namespace Scada.Data.Models
{
    /// <summary>
    /// Represents the trends of channels that share timestamps.
    /// </summary>
    public class TrendBundle
    {
        /// <summary>
        /// Gets or sets the timestamps in ascending order.
        /// </summary>
        public List<DateTime> Timestamps { get; set; }

        /// <summary>
        /// Gets or sets the channel numbers.
        /// </summary>
        public int[] CnlNums { get; set; }

        /// <summary>
        /// Gets or sets the channel data indexed by channel index, then by timestamp index.
        /// </summary>
        public List<CnlData>[] Trends { get; set; }
    }
}
