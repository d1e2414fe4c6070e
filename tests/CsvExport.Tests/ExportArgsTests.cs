/*
 * Checks that ExportArgs.Validate accepts a complete set of arguments and throws a ScadaException
 * with a fixed message for each single broken field. Each case starts from the same valid
 * arguments built by CreateArgs and changes one property, so a failing case points at the rule for
 * that one field.
 */
using Scada;
using System;
using Xunit;

namespace CsvExport.Tests
{
    /// <summary>
    /// Tests the rules of <see cref="ExportArgs.Validate"/>.
    /// </summary>
    public class ExportArgsTests
    {
        /// <summary>
        /// Creates valid exporting arguments, changed by the action.
        /// </summary>
        private static ExportArgs CreateArgs(Action<ExportArgs> change)
        {
            ExportArgs exportArgs = new()
            {
                ArchiveBit = 1,
                CnlNums = new[] { 101 },
                StartTime = new DateTime(2026, 12, 1, 10, 0, 0, DateTimeKind.Utc),
                EndTime = new DateTime(2026, 12, 1, 12, 0, 0, DateTimeKind.Utc),
                OutputFileName = "export.csv"
            };
            // The change runs after the defaults are set, so it can read them.
            change(exportArgs);
            return exportArgs;
        }

        [Fact]
        public void Validate_AcceptsValidArgs()
        {
            // Passes when Validate throws nothing; there is no assertion.
            CreateArgs(_ => { }).Validate();
        }

        [Theory]
        [InlineData(0, "Channel numbers must not be empty.")]
        [InlineData(1, "Start time must be specified.")]
        [InlineData(2, "End time must be specified.")]
        [InlineData(3, "Start time must be less than end time.")]
        [InlineData(4, "Output file name must not be empty.")]
        public void Validate_RefusesWrongArgs(int fault, string message)
        {
            // The array order must match the fault numbers in the InlineData rows; index 3 copies
            // the start time into the end time, so a zero-length range must be refused.
            Action<ExportArgs>[] changes =
            {
                a => a.CnlNums = Array.Empty<int>(),
                a => a.StartTime = DateTime.MinValue,
                a => a.EndTime = DateTime.MinValue,
                a => a.EndTime = a.StartTime,
                a => a.OutputFileName = ""
            };
            ScadaException ex = Assert.Throws<ScadaException>(() => CreateArgs(changes[fault]).Validate());
            Assert.Equal(message, ex.Message);
        }
    }
}
