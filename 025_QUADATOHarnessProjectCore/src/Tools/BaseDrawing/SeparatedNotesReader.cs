/*
 * Reads a text file of key/value notes, one pair per line, into a list of Note objects. Each line
 * is split on the text-enclose string, then the delimiter, then the text-enclose string again. The
 * leftover enclose marks are then cut from the outer ends, and each side is trimmed as configured.
 * The constructor and the property getters turn null settings into empty strings.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Common.Extensions;
using System.IO;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.BaseDrawing
{
    public class SeparatedNotesReader : INotesReader
    {
        public SeparatedNotesReader(string delimiter, string textEnclose, bool trimKeys, bool trimValues)
        {
            _delimiter = delimiter ?? string.Empty;
            _textEnclose = textEnclose ?? string.Empty;
            _trimKeys = trimKeys;
            _trimValues = trimValues;
        }

        public List<Note> ReadNotes(string file)
        {
            var ret = new List<Note>();

            try
            {
                using (var fileReader = new StreamReader(file))
                {
                    // With enclose " and delimiter , the separator is "," so the line
                    // "key","value" splits into "key and value" before the outer marks are cut.
                    var splitter = new[] { TextEnclose + Delimiter + TextEnclose };
                    while (!fileReader.EndOfStream)
                    {
                        var lineRead = string.Empty;

                        try
                        {
                            lineRead = fileReader.ReadLine();
                        }
                        catch (IOException)
                        {
                            // A read failure partway through the file keeps the notes gathered so
                            // far, while a failure opening the file returns null.
                            return ret;
                        }
                        catch (System.OutOfMemoryException)
                        {
                            return ret;
                        }

                        var lineParsed = lineRead.Split(splitter, System.StringSplitOptions.RemoveEmptyEntries);

                        if (lineParsed != null)
                        {
                            // Lines that yield any other number of parts are skipped, such as
                            // lines with no separator or lines whose value also contains the
                            // separator.
                            if (lineParsed.Length == 2)
                            {
                                // Only the key's leading mark and the value's trailing mark are
                                // removed, because the inner marks were taken out as part of the
                                // separator.
                                if (lineParsed[0].StartsWith(TextEnclose))
                                    lineParsed[0] = lineParsed[0].Substring(TextEnclose.Length);

                                if (lineParsed[1].EndsWith(TextEnclose))
                                    lineParsed[1] = lineParsed[1].Substring(0, lineParsed[1].Length - TextEnclose.Length);

                                // Trimming runs after the marks are removed, so spaces inside the
                                // quotes are trimmed as well.
                                if (TrimKeys)
                                    lineParsed[0] = lineParsed[0].Trim();

                                if (TrimValues)
                                    lineParsed[1] = lineParsed[1].Trim();

                                // For a repeated key, the later line's text replaces the earlier
                                // one, so each key appears once in the result.
                                var existentNote = ret.FirstOrDefault(note => note.Key == lineParsed[0]);

                                if (existentNote == null)
                                    ret.Add(new Note(lineParsed[0], lineParsed[1], false));
                                else
                                    existentNote.Text = lineParsed[1];
                            }
                        }
                    }
                }
            }
            catch (System.ArgumentException) { return null; }
            catch (FileNotFoundException) { return null; }
            catch (DirectoryNotFoundException) { return null; }
            catch (IOException) { return null; }

            return ret;
        }

        public string Delimiter
        {
            get { return _delimiter ?? string.Empty; }
            set { _delimiter = value; }
        }

        public string TextEnclose
        {
            get { return _textEnclose ?? string.Empty; }
            set { _textEnclose = value; }
        }

        public bool TrimKeys
        {
            get { return _trimKeys; }
            set { _trimKeys = value; }
        }

        public bool TrimValues
        {
            get { return _trimValues; }
            set { _trimValues = value; }
        }

        private string _delimiter;
        private string _textEnclose;
        private bool _trimKeys;
        private bool _trimValues;
    }
}
