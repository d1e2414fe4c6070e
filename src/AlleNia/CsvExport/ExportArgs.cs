using Scada;
using System;

namespace CsvExport
{
    /// <summary>
    /// Exporting arguments.
    /// <para>Аргументы экспорта.</para>
    /// </summary>
    internal class ExportArgs
    {
        /// <summary>
        /// Получить или установить бит таблицы архива.
        /// </summary>
        public int ArchiveBit
        { get; set; }
        /// <summary>
        /// Получить или установить номера входных каналов.
        /// </summary>
        public int[] CnlNums
        { get; set; }
        /// <summary>
        /// Получить или установить время, начиная с которого производится экспресс-выборка.
        /// </summary>
        public DateTime StartTime
        { get; set; }
        /// <summary>
        /// Получить или установить время, до которого производится экспресс-выборка.
        /// </summary>
        public DateTime EndTime
        { get; set; }
        /// <summary>
        /// Получить или установить имя файла, в который производится выгрузка.
        /// </summary>
        public string OutputFileName
        { get; set; }

        /// <summary>
        /// Проверить аргументы экспорта.
        /// </summary>
        public void Validate()
        {
            // Rules are checked in order and the first failure throws, so only one message is
            // reported even when several arguments are wrong.
            if (CnlNums == null || CnlNums.Length == 0)
            {
                throw new ScadaException("Channel numbers must not be empty.");
            }
            else if (StartTime == DateTime.MinValue)
            {
                throw new ScadaException("Start time must be specified.");
            }
            else if (EndTime == DateTime.MinValue)
            {
                throw new ScadaException("End time must be specified.");
            }
            else if (StartTime >= EndTime)
            {
                // Equal times are rejected too, so the requested range always has a positive
                // length.
                throw new ScadaException("Start time must be less than end time.");
            }
            else if (string.IsNullOrEmpty(OutputFileName))
            {
                throw new ScadaException("Output file name must not be empty.");
            }
        }
    }
}
