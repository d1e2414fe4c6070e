// Stands in for Rapid SCADA's library: the exception type of its errors.
using System;

namespace Scada
{
    /// <summary>
    /// Represents an error that the user is shown as a plain message.
    /// </summary>
    public class ScadaException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScadaException"/> class.
        /// </summary>
        public ScadaException(string message)
            : base(message)
        {
        }
    }
}
