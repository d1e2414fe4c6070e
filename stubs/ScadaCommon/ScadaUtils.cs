// Stands in for Rapid SCADA's library: the utilities and extension methods that CsvExport calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Scada
{
    /// <summary>
    /// Provides utility and extension methods.
    /// </summary>
    public static class ScadaUtils
    {
        /// <summary>
        /// Parses a range of integers such as "101-103, 110", keeping the order written.
        /// </summary>
        public static IList<int> ParseRange(string s, bool allowEmpty, bool distinct)
        {
            List<int> list = new();

            if (string.IsNullOrWhiteSpace(s))
            {
                return allowEmpty ? list : throw new FormatException("The range must not be empty.");
            }

            foreach (string part in s.Split(',', StringSplitOptions.TrimEntries))
            {
                string[] bounds = part.Split('-', StringSplitOptions.TrimEntries);
                int start = int.Parse(bounds[0]);
                int end = bounds.Length == 2 ? int.Parse(bounds[1]) : start;

                if (bounds.Length > 2 || start > end)
                {
                    throw new FormatException($"Invalid range part \"{part}\".");
                }

                for (int n = start; n <= end; n++)
                {
                    if (!distinct || !list.Contains(n))
                    {
                        list.Add(n);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the text of the child element, or the default value if there is no such child.
        /// </summary>
        public static string GetChildAsString(this XmlNode xmlNode, string childName, string defaultValue)
        {
            return xmlNode.SelectSingleNode(childName) is XmlNode childNode ? childNode.InnerText : defaultValue;
        }

        /// <summary>
        /// Gets the boolean value of the child element, or the default value if there is no such child.
        /// </summary>
        public static bool GetChildAsBool(this XmlNode xmlNode, string childName, bool defaultValue)
        {
            return xmlNode.SelectSingleNode(childName) is XmlNode childNode ? bool.Parse(childNode.InnerText) : defaultValue;
        }

        /// <summary>
        /// Converts the date and time to a string in the general format of the culture, without time zone change.
        /// </summary>
        public static string ToLocalizedString(this DateTime dateTime, CultureInfo culture)
        {
            return dateTime.ToString("G", culture);
        }
    }
}
