/*
 * Writes every bundle of the designer and its control points to a tab-separated text file. Execute
 * takes the target path from FilePath or, if that is empty, from a save dialog. DoJob then
 * resolves each bundle's control point IDs, writes a "[Control Points]" section listing each
 * distinct point with its scaled coordinates, a blank line, and a "[Bundles]" section with each
 * bundle's name, color and point names. Both sections get their names from OccToString, which
 * shares the _occNames map, so the bundle rows refer to the same unique names as the point rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.Old
{
    /// <summary>
    /// Command to export 3D bundles
    /// </summary>
    public class CmdD3DExportBundles : CmdD3DBase<BaseOccurrence>
    {
        private const string SEP = "\t";
        private const string NAME_SEP = "_";

        /// <summary>
        /// Exported name per occurrence; once an occurrence is named here, it keeps that name for
        /// every later row that mentions it.
        /// </summary>
        private Dictionary<BaseOccurrence, string> _occNames;

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DExportBundles"/> class.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        public CmdD3DExportBundles(FlexDesigner workspace)
            : base(workspace)
        {
            _repeatable = false;
            RequiresWaitCursor = true;
            _occNames = new Dictionary<BaseOccurrence, string>();
        }

        /// <summary>
        /// Gets or sets the path of the file to write.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // A preset FilePath skips the dialog; cancelling the dialog calls Break and returns
            // before anything is written.
            if (string.IsNullOrEmpty(FilePath))
            {
                // Show SaveFileDialog
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.OverwritePrompt = true;

                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    Break();
                    return;
                }

                FilePath = dlg.FileName;
            }

            DoJob(_organizer as FlexDesigner, FilePath);

            Finish();
        }

        private IEnumerable<OccBundle> GetBundles(FlexDesigner wsp)
        {
            return wsp.GetOrganizerOccurrences<OccBundle, OccBundle>(true);
        }

        private Dictionary<OccBundle, IEnumerable<OccControlPoint>> GetBundleControlPoints(FlexDesigner wsp, IEnumerable<OccBundle> bundles)
        {
            Dictionary<OccBundle, IEnumerable<OccControlPoint>> dict = new Dictionary<OccBundle, IEnumerable<OccControlPoint>>();

            // Each control point ID is resolved through FindInstance; the "as" cast gives null
            // when the found instance is not an OccControlPoint.
            foreach (OccBundle bndl in bundles)
                dict.Add(bndl, bndl.GetAllControlPoints().ConvertAll(id => SelfControler<BaseOccurrence>.FindInstance(id) as OccControlPoint));

            return dict;
        }

        private List<OccControlPoint> GetFlattenPoints(Dictionary<OccBundle, IEnumerable<OccControlPoint>> bndlDict)
        {
            List<OccControlPoint> result = new List<OccControlPoint>();

            // Keeps first-seen order and lists a point shared by several bundles once; Contains
            // makes this a linear scan per point.
            foreach (IEnumerable<OccControlPoint> pts in bndlDict.Values)
                foreach (OccControlPoint pt in pts)
                    if (!result.Contains(pt))
                        result.Add(pt);

            return result;
        }

        private void DoJob(FlexDesigner wsp, string filename)
        {
            Dictionary<OccBundle, IEnumerable<OccControlPoint>> bndlDict = GetBundleControlPoints(wsp, GetBundles(wsp));

            List<OccControlPoint> pts = GetFlattenPoints(bndlDict);

            // Failures while opening or writing the file only show an error box with the file name
            // and exception message; Finish is still called afterwards.
            try
            {
                TextWriter tw = new StreamWriter(filename, false);

                Points2Stream(pts, tw);
                // A blank line separates the point section from the bundle section.
                tw.WriteLine();
                Bundles2Stream(bndlDict, tw);

                tw.Flush();
                tw.Close();
            }
            catch (Exception ex)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, LRS.Instance["cannot_write_file"].FormatMe(filename) + Environment.NewLine + "[" + ex.Message + "]"); ;
            }
        }

        private void Points2Stream(List<OccControlPoint> pts, TextWriter tw)
        {
            tw.WriteLine("[Control Points]");
            tw.WriteLine("# Name" + SEP + "X" + SEP + "Y" + SEP + "Z");

            foreach (OccControlPoint pt in pts)
                tw.WriteLine(ToString(pt));
        }

        private void Bundles2Stream(Dictionary<OccBundle, IEnumerable<OccControlPoint>> bndls, TextWriter tw)
        {
            tw.WriteLine("[Bundles]");
            tw.WriteLine("# Name" + SEP + "Color" + SEP + "ControlPoints...");

            foreach (KeyValuePair<OccBundle, IEnumerable<OccControlPoint>> pair in bndls)
            {
                tw.Write(OccToString(pair.Key));

                // The bundle's Major color is written as #AARRGGBB by the FlexColor overload of
                // ToString.
                tw.Write(SEP + ToString(pair.Key.Color.Major));

                foreach (OccControlPoint pt in pair.Value)
                {
                    tw.Write(SEP + OccToString(pt));
                }
                tw.WriteLine();
            }
        }

        private string OccToString(BaseOccurrence occ)
        {
            if (_occNames.ContainsKey(occ))
                return _occNames[occ];

            string name;
            // Uniqueness is checked against names already handed out. For three occurrences named
            // "P1", the first gets "P1", the second "P1_1" and the third "P1_2". The counter
            // restarts at 1 for each clash and skips any suffix already taken.
            if (!_occNames.Values.Contains(occ.Name))
            {
                name = occ.Name;
            }
            else
            {
                int number = 0;
                string prefix = occ.Name + NAME_SEP;
                do
                    number++;
                while (_occNames.Values.Contains(prefix + number));
                name = prefix + number;
            }

            _occNames.Add(occ, name);

            return name;
        }

        private string ToString(OccControlPoint cp)
        {
            return OccToString(cp) + SEP + ToString(cp.Center.ToVector3());
        }

        private string ToString(Vector3 v)
        {
            // Coordinates are multiplied by the ratio of the default length unit; with a ratio of
            // 1000, an x of 0.25 is written as 250.
            v *= (float)Settings.GetUnits().GetDefaultUnit(QUADATO.Harness.Common.UNIT_CLASS.LENGTH.ToUnitClass()).Ratio;
            return v.x + SEP + v.y + SEP + v.z;
        }

        private string ToString(FlexColor c)
        {
            // Each channel becomes two uppercase hex digits, alpha first; fully opaque red gives
            // "#FFFF0000".
            return "#" + c.A255().ToString("X2") + c.R255().ToString("X2") + c.G255().ToString("X2") + c.B255().ToString("X2");
        }
    }
}
