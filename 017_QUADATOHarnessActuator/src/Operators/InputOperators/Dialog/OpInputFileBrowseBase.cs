/*
 * Base for file dialog operators. A subclass assigns _fd, and SetupFileBrowse copies path options,
 * filter, title and initial folder from FilePathRequest.Args into it. After the dialog closes with
 * OK, CheckFileExtMatch strips numeric version suffixes from each chosen name and compares the
 * extension with the dialog's filter. Names whose extension is missing from the filter are stored
 * in UnsupportedFiles so OpInputDialogBase can report them. The input is accepted only if every
 * file matches, unless the filter is the localized all-files text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Dialog
{
    public abstract class OpInputFileBrowseBase : OpInputDialogBase
    {
        #region Construction

        protected OpInputFileBrowseBase(ICommand requestor)
            : base(requestor)
        {
        }

        #endregion

        /// <summary>
        /// Must be assigned by the subclass constructor before SetupFileBrowse or ShowDialog touch
        /// it.
        /// </summary>
        protected FileDialog _fd;

        protected override DialogResult ShowDialog()
        {
            return _fd.ShowDialog();
        }

        protected override Input GetSelectedInput()
        {
            return new FilePathInput(_fd.FileName);
        }

        protected virtual void SetupFileBrowse(FilePathRequest.Args args)
        {
            if (args == null) return;

            _fd.AddExtension = true;
            _fd.CheckPathExists = true;
            _fd.DereferenceLinks = true;
            _fd.ValidateNames = true;

            _fd.DefaultExt = args.DefaultExtension;
            _fd.Filter = args.Filter;
            // A negative FilterIndex in the args means the index is derived from the default
            // extension.
            _fd.FilterIndex = args.FilterIndex >= 0 ? args.FilterIndex : GetFilterIndex(args.Filter, args.DefaultExtension);
            _fd.InitialDirectory = args.InitialDirectory;
            _fd.Title = args.Title;
        }

        private int GetFilterIndex(string filter, string defaultExtension)
        {
            // Returns 0 when there is no default extension to look for.
            if (defaultExtension.IsNullOrWhiteSpace()) return 0;

            // Example: filter "Text|*.txt|All|*.*" with default "txt" keeps the odd parts
            // ["*.txt","*.*"], maps them to [1,0], and returns 1; if no pattern contains the
            // extension, FirstOrDefault yields 0.
            return filter.Split('|')
                .Where((e, i) => i % 2 == 1)
                .ToArray<string>()
                .Select((e, i) => e.Contains(defaultExtension) ? i + 1 : 0)
                .FirstOrDefault(i => i > 0);
        }

        protected override bool CheckFileExtMatch(DialogResult dialogResult)
        {
            if (dialogResult != DialogResult.OK) return false;

            var files = _fd.FileNames;
            if (files == null) return false;
            if (files.Length < 1) return false;

            var filter = _fd.Filter.ToLower();
            // A filter equal to the localized All_Files text accepts any selection without
            // checking extensions.
            if (filter == LRS.Instance["All_Files", "All_Files"].ToLower()) return true;

            var count = 0;
            var unsupFiles = new List<string>();
            foreach (var file in files)
            {
                if (!string.IsNullOrEmpty(file))
                {
                    var re = new System.Text.RegularExpressions.Regex(@"(\.[^\.]+)(\.[\d]+)?$");
                    // Example: "part.step.001" becomes "part.step", so the extension tested is
                    // ".step".
                    var fName = re.Replace(file.ToLower(), "$1"); //#12725; cut the extension using regex <name>.<ext>[.000] => <name>.<ext>

                    var extWithDot = System.IO.Path.GetExtension(fName);
                    // A name with no extension is neither counted nor listed as unsupported, so it
                    // still makes the whole check fail.
                    if (!string.IsNullOrEmpty(extWithDot))
                    {
                        // The test is a substring search in the lowercased filter text.
                        if (filter.Contains(extWithDot)) count++;
                        else unsupFiles.Add(fName);
                    }
                }
            }

            // Replaces any list left from an earlier check.
            UnsupportedFiles = unsupFiles.ToArray();

            // Example: with three files of which two match, count is 2 and the result is false,
            // with the third file listed as unsupported.
            return count == files.Length && count > 0;
        }
    }
}
