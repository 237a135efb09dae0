/*
 * Turns a list of named sections into INI-style text and writes it to a file. Callers fill
 * Sections and each Section's Values directly; WriteToFile then emits the sections in list order,
 * each as a [Name] line, one tab-indented "key = value" line per pair in the dictionary's
 * enumeration order, and a blank line. For example, section "db" holding host=x gives "[db]",
 * "\thost = x" and an empty line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.Serialization.Writers
{
    public class IniWriter
    {
        #region Nested Types

        public class Section
        {
            public string Name { get; private set; }
            /// <summary>
            /// Being a dictionary, a section holds each key at most once; assigning an existing key
            /// replaces its value.
            /// </summary>
            public Dictionary<string, string> Values { get; private set; }

            public Section(string name)
            {
                Name = name;
                Values = new Dictionary<string, string>();
            }
        }

        #endregion

        #region Constructors

        public IniWriter()
        {
            Sections = new List<Section>();
        }

        #endregion

        #region Public

        public List<Section> Sections { get; private set; }

        /// <summary>
        /// Same overwrite rule as the CSV writer: an existing file with overwrite false returns
        /// false untouched.
        /// </summary>
        public bool WriteToFile(string filename, bool overwrite = true)
        {
            if (FlexIOBase.FileExists(filename) && !overwrite)
            {
                return false;
            }

            var finalString = new StringBuilder();
            foreach (var section in Sections)
            {
                finalString.Append("[{0}]".FormatMe(section.Name));
                finalString.Append(Environment.NewLine);
                foreach (var data in section.Values)
                {
                    finalString.Append("\t{0} = {1}".FormatMe(data.Key, data.Value));
                    finalString.Append(Environment.NewLine);
                }
                finalString.Append(Environment.NewLine);
            }

            FlexIOBase.WriteTextFile(filename, finalString.ToString(), false);
            return true;
        }

        #endregion

    }
}
