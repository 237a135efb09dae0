// QUADATO.Harness.Core.Utils.FlexClipboard, which IClipBoard and the
// copy/paste commands use. A copy writes the objects into
// a file (LibraryFileName / ComplexEntityFileName) and puts the file path with its clipboard type on the
// system clipboard; a paste asks whether compatible data is there and where its file is.
using System;
using System.IO;
using System.Windows.Forms;

namespace QUADATO.Harness.Core.Utils
{
    public static class FlexClipboard
    {
        /// <summary>Kinds of clipboard content; ClipboardComplexEntity is added to a kind for a complex entity.</summary>
        [Flags]
        public enum Type
        {
            None = 0,
            SelectedStructure = 1,
            ClipboardComplexEntity = 1 << 8
        }

        private const string Format = "QUADATO.Harness.FlexClipboard";

        public static string LibraryFileName
        {
            get { return Path.Combine(Path.GetTempPath(), "QUADATO.Harness.Clipboard.flx"); }
        }

        public static string ComplexEntityFileName
        {
            get { return Path.Combine(Path.GetTempPath(), "QUADATO.Harness.ClipboardComplexEntity.flx"); }
        }

        /// <summary>Puts the file path, under the clipboard type, on the system clipboard.</summary>
        public static void SetClipboardData(Type type, string filePath)
        {
            var data = new DataObject();
            data.SetData(Format, ((int)type).ToString() + "|" + filePath);
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>
        /// True when the clipboard holds data whose every type flag is among the accepted ones; with key
        /// given, only data whose file name contains key.
        /// </summary>
        public static bool ContainsCompatibleData(Type accepted, string key = null)
        {
            return GetCompatibleFilePath(accepted, key) != null;
        }

        /// <summary>Path of the file holding compatible clipboard data, or null.</summary>
        public static string GetCompatibleFilePath(Type accepted, string key = null)
        {
            string entry;
            try
            {
                var data = Clipboard.GetDataObject();
                entry = data == null ? null : data.GetData(Format) as string;
            }
            catch (Exception)
            {
                return null;
            }
            if (string.IsNullOrEmpty(entry))
                return null;
            int sep = entry.IndexOf('|');
            int stored;
            if (sep < 0 || !int.TryParse(entry.Substring(0, sep), out stored))
                return null;
            string path = entry.Substring(sep + 1);
            if (((Type)stored & accepted) != (Type)stored || stored == 0)
                return null;
            if (key != null && Path.GetFileName(path).IndexOf(key, StringComparison.OrdinalIgnoreCase) < 0)
                return null;
            return File.Exists(path) ? path : null;
        }
    }
}
