/*
 * Collects rows of strings in memory and writes them as one delimited text file. A constructor
 * fixes the separator, quoting and encoding; AddLine appends rows in order; WriteToFile then
 * builds the whole text and writes it in a single call with the chosen encoding. Every value,
 * including the last in a row, is followed by the separator, so each line ends with a trailing
 * separator before the newline.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.Serialization.Writers
{
    public class CsvWriter
    {
        private readonly string _separator;
        private readonly List<List<string>> _lines;
        private bool _quote;
        private Encoding _encoding;
        /// <summary>
        /// Shared and mutable, so a change to this table affects every writer created afterwards
        /// through the enum constructor.
        /// </summary>
        public static Dictionary<CsvSeparator, string> Separators = new Dictionary<CsvSeparator, string>
    {
      {CsvSeparator.Semicolon, ";"},
      { CsvSeparator.Comma, ","},
      { CsvSeparator.Tab, "\t"},
      { CsvSeparator.Space, " "}
    }; 

        public CsvWriter(CsvSeparator separator, Encoding encoding, bool quote)
        {
            _lines = new List<List<string>>();
            Separators.TryGetValue(separator, out _separator);
            Initialize(encoding, quote);
        }

        public CsvWriter(String separator, Encoding encoding, bool quote)
        {
            _lines = new List<List<string>>();
            _separator = separator;
            // An empty separator string falls back to the comma taken from Separators.
            if (_separator.IsNullOrEmpty())
                Separators.TryGetValue(CsvSeparator.Comma, out _separator);
            Initialize(encoding, quote);            
        }

        public void AddLine(List<string> line)
        {
            _lines.Add(line);
        }

        /// <summary>
        /// Returns false and writes nothing when the file exists and overwrite is false; otherwise
        /// it writes the file and returns true.
        /// </summary>
        public bool WriteToFile(string filename, bool overwrite = true)
        {
            if (FlexIOBase.FileExists(filename) && !overwrite)
            {
                return false;
            }

            var finalString = new StringBuilder();
            // Quoting wraps every value in quotes. Values with embedded quotes, separators or
            // newlines are always quoted, with embedded quotes doubled.
            var formatString = _quote?  "\"{0}\"{1}" : "{0}{1}"; 
            foreach (var line in _lines)
            {
                foreach (var value in line)
                {
                    // With quoting off and separator ",", the row [a"b, x] becomes "a""b",x,
                    // followed by a newline; with quoting on, EscapeValue only doubles quotes and
                    // the format string adds the surrounding pair, so values are never wrapped
                    // twice.
                    finalString.Append(formatString.FormatMe(EscapeValue(value), _separator));
                }
                finalString.Append(Environment.NewLine);
            }

            FlexIOBase.WriteTextFile(filename, finalString.ToString(), false, _encoding);
            return true;
        }

        #region Private

        private string EscapeValue(string value)
        {
            if (value == null)
                return value;
            // The separator check is skipped when no separator is set, because Contains would fail
            // on a null argument.
            var needsQuotes = _quote || value.Contains("\"") || value.Contains("\n") || value.Contains("\r")
                || (!string.IsNullOrEmpty(_separator) && value.Contains(_separator));
            if (!needsQuotes)
                return value;
            var escaped = value.Replace("\"", "\"\"");
            return _quote ? escaped : "\"" + escaped + "\"";
        }

        private void Initialize(Encoding encoding, bool quote)
        {
            _quote = quote;
            _encoding = encoding;
        }

        #endregion
    }
}
