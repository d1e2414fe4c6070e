/*
 * Reads one archive slice from the server and writes it to a CSV file. It first validates the
 * export arguments, then requests a single trend bundle for the channels and time range. It writes
 * a header row and then one row per timestamp. The configured culture sets the column separator
 * and number format, and the current culture is used when none is configured. The WriteStatus
 * option changes the header and every data row alike, adding a status column after each value
 * column.
 */
using CsvExport.Config;
using Scada;
using Scada.Client;
using Scada.Data.Models;
using System;
using System.Globalization;
using System.IO;

namespace CsvExport
{
    /// <summary>
    /// Performs exporting historical data into CSV files.
    /// <para>Выполняет выгрузку архивных данных в CSV-файлы.</para>
    /// </summary>
    internal class Exporter
    {
        private readonly AppConfig appConfig; // the application configuration


        /// <summary>
        /// Initializes a new instance of the <see cref="Exporter"/> class.
        /// </summary>
        public Exporter(AppConfig appConfig)
        {
            this.appConfig = appConfig ?? throw new ArgumentNullException(nameof(appConfig));
        }


        /// <summary>
        /// Выгрузить данные на основе указанных аргументов.
        /// </summary>
        public void Export(ExportArgs exportArgs)
        {
            ArgumentNullException.ThrowIfNull(exportArgs, nameof(exportArgs));
            exportArgs.Validate();

            // The list separator comes from this culture, so a culture whose separator is ";"
            // makes every column boundary a ";".
            CultureInfo culture = string.IsNullOrEmpty(appConfig.ExportOptions.Culture) ?
                CultureInfo.CurrentCulture : CultureInfo.GetCultureInfo(appConfig.ExportOptions.Culture);
            string listSeparator = culture.TextInfo.ListSeparator;

            Console.WriteLine("Request historical data from server");
            ScadaClient client = new(appConfig.ConnectionOptions);
            TrendBundle trendBundle = client.GetTrends(
                exportArgs.ArchiveBit, new TimeRange(exportArgs.StartTime, exportArgs.EndTime, false), exportArgs.CnlNums);
            int rowCnt = trendBundle.Timestamps.Count;
            int cnlCnt = trendBundle.CnlNums.Length;

            Console.WriteLine("Write data to CSV file");
            Console.WriteLine($"Number of rows: {rowCnt}");
            using FileStream fileStream = new(exportArgs.OutputFileName, FileMode.Create, FileAccess.Write, FileShare.None);
            using StreamWriter writer = new(fileStream);

            writer.Write("Timestamp"); // header

            // Header names come from the requested channel numbers in input order, while the data
            // loop below walks the bundle's channels by position, cnlCnt of them.
            foreach (int cnlNum in exportArgs.CnlNums)
            {
                writer.Write(listSeparator);
                writer.Write($"Val{cnlNum}");

                if (appConfig.ExportOptions.WriteStatus)
                {
                    writer.Write(listSeparator);
                    writer.Write($"Stat{cnlNum}");
                }
            }

            writer.WriteLine();

            for (int rowIndex = 0; rowIndex < rowCnt; rowIndex++)
            {
                writer.Write(trendBundle.Timestamps[rowIndex].ToLocalizedString(culture));

                for (int cnlIndex = 0; cnlIndex < cnlCnt; cnlIndex++)
                {
                    writer.Write(listSeparator);

                    CnlData cnlData = trendBundle.Trends[cnlIndex][rowIndex];

                    // With status enabled, every cell pair is written even for undefined data.
                    // Without it, an undefined value leaves the cell empty, and the separator
                    // written above still keeps later columns aligned.
                    if (appConfig.ExportOptions.WriteStatus)
                    {
                        writer.Write(cnlData.Val.ToString(culture));
                        writer.Write(listSeparator);
                        writer.Write(cnlData.Stat.ToString(culture));
                    }
                    else if (cnlData.IsDefined)
                    {
                        writer.Write(cnlData.Val.ToString(culture));
                    }
                }

                writer.WriteLine();

                // Progress is redrawn in place, and integer division tops out below 100. For 100
                // rows the last index 99 shows 99%, so 100% is printed after the loop. With zero
                // rows the loop body never runs, so nothing divides by zero.
                Console.SetCursorPosition(0, Console.CursorTop);
                Console.Write($"{(100 * rowIndex / rowCnt)}%");
            }

            Console.SetCursorPosition(0, Console.CursorTop);
            Console.WriteLine("100%");
            Console.WriteLine("Export completed successfully.");
        }
    }
}
