// Stands in for Rapid SCADA's library: a time range of a data request.
using System;

namespace Scada.Data.Models
{
    /// <summary>
    /// Represents a time range that includes its start time.
    /// </summary>
    public struct TimeRange
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeRange"/> structure.
        /// </summary>
        public TimeRange(DateTime startTime, DateTime endTime, bool endInclusive)
        {
            StartTime = startTime;
            EndTime = endTime;
            EndInclusive = endInclusive;
        }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the range includes its end time.
        /// </summary>
        public bool EndInclusive { get; set; }
    }
}
