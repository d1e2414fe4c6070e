/*
 * Console entry point that loads CsvExport.xml from a Config folder beside the executable. It
 * prompts for the archive bit, channel numbers, UTC start and end times and output file name, then
 * passes them to Exporter. Any error ends the run with one message: a ScadaException prints only
 * its text, and other exceptions print in full.
 */
using CsvExport.Config;
using Scada;
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CsvExport
{
    /// <summary>
    /// The program.
    /// <para>Программа.</para>
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// Parses UTC date and time from the specified string.
        /// </summary>
        private static DateTime ParseDateTime(string s)
        {
            // The text is parsed with the current culture and then only relabelled as UTC, so the
            // clock value is used as typed rather than converted from local time.
            return DateTime.SpecifyKind(DateTime.Parse(s), DateTimeKind.Utc);
        }

        /// <summary>
        /// Executes the program.
        /// </summary>
        private static void Main(string[] args)
        {
            try
            {
                Console.WriteLine("Export historical archive to CSV");

                // load application configuration
                AppConfig appConfig = new();
                string appDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                appConfig.Load(Path.Combine(appDir, "Config", "CsvExport.xml"));

                // enter exporting arguments
                ExportArgs exportArgs = new();

                Console.Write("Enter archive bit (see Archives table): ");
                // Non-numeric input makes int.Parse throw here, which the general handler below
                // prints with full exception details.
                exportArgs.ArchiveBit = int.Parse(Console.ReadLine());

                Console.Write("Enter channel numbers: ");
                exportArgs.CnlNums = ScadaUtils.ParseRange(Console.ReadLine(), true, true).ToArray();

                Console.Write("Enter start date and time (UTC, YYYY-MM-DD HH:MM:SS): ");
                exportArgs.StartTime = ParseDateTime(Console.ReadLine());

                Console.Write("Enter end date and time (UTC, YYYY-MM-DD HH:MM:SS): ");
                exportArgs.EndTime = ParseDateTime(Console.ReadLine());

                Console.Write("Enter output file name: ");
                exportArgs.OutputFileName = Console.ReadLine();

                // perform exporting
                Exporter exporter = new(appConfig);
                // Export validates first, so empty channels, missing times or a start not before
                // the end surface here as a short ScadaException message.
                exporter.Export(exportArgs);
            }
            catch (ScadaException ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex);
            }
        }
    }
}
