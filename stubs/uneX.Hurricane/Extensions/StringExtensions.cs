// Stand-in for the maker's utility library: the text and byte helpers that the script parser calls.
using System;
using System.Globalization;
using System.Text;

namespace uneX.Hurricane.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The text between the first start (string.Empty: the beginning) and the next end after
        /// it; string.Empty when either is missing. "NODE(1)".Extract("(", ")") gives "1".
        /// </summary>
        public static string Extract(this string value, string start, string end)
        {
            var startIndex = value.IndexOf(start, StringComparison.Ordinal);
            if (startIndex < 0)
            {
                return string.Empty;
            }

            startIndex += start.Length;
            var endIndex = value.IndexOf(end, startIndex, StringComparison.Ordinal);
            return endIndex < 0 ? string.Empty : value.Substring(startIndex, endIndex - startIndex);
        }

        /// <summary>
        /// The text after the last marker; string.Empty when there is none.
        /// </summary>
        public static string ExtractFromRight(this string value, string marker)
        {
            var index = value.LastIndexOf(marker, StringComparison.Ordinal);
            return index < 0 ? string.Empty : value.Substring(index + marker.Length);
        }

        public static T ParseTo<T>(this string value)
        {
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public static string ToEncodedString(this byte[] bytes, Encoding encoding)
        {
            return encoding.GetString(bytes);
        }
    }
}
