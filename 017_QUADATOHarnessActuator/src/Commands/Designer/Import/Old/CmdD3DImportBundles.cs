/*
 * Imports control points and bundles from two tabular sheets into the designer workspace,
 * recording each change as a sub-command so the whole import undoes and redoes as one command.
 * Execute gives the import wizard a point mapping (ID, X, Y, Z) and a bundle mapping (ID, color,
 * then point names), with SetUpImportDelegate, ImportPoints, ImportBundles and AfterImport as its
 * callbacks. Name-keyed dictionaries link these stages: point IDs, which bundles reference each
 * point, the bundles created, their ordered point names, and lost points whose bundle must be
 * routed later. AfterImport reconciles them: it routes bundles between lost points, converts
 * points to end, shared or non-oriented points by how bundles use them, and deletes points no
 * bundle references.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Events;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.Old
{
    public class CmdD3DImportBundles : CmdD3DImportBaseObsolete
    {
        /// <summary>
        /// Describes one segment of a wire, captured before a bundle is replaced during an update.
        /// It holds the wire's ID, name and control-point IDs, the segment's two end point IDs, and
        /// the bundles GetRoute found carrying the segment, with IDs and names in visiting order.
        /// </summary>
        protected class RouteInfo
        {
            public string WireID;
            public string WireName;
            public List<string> BundleIDs;
            public List<string> BundleNames;
            public List<string> WirePoints;
            public string EndPoint1;
            public string EndPoint2;
            /// <summary>
            /// Only the IDs of cp1 and cp2 are kept. The bundle lists start empty and GetRoute
            /// fills them.
            /// </summary>
            public RouteInfo(OccControlPath wire, OccControlPoint cp1, OccControlPoint cp2)
            {
                WireID = wire.ID;
                WireName = wire.Name;
                // Holds control-point IDs. GetCmdParams indexes into this list around EndPoint1
                // and EndPoint2, and ImportBundles may replace it after each re-routing.
                WirePoints = wire.GetAllControlPoints();
                EndPoint1 = cp1.ID;
                EndPoint2 = cp2.ID;
                BundleIDs = new List<string>();
                BundleNames = new List<string>();
            }
        }

        /// <summary>
        /// Collects the commands executed during the import. Undo, Redo and Dispose delegate to it,
        /// so the whole import acts as one command.
        /// </summary>
        private CmdOccMultiCmdHandler _subcmds;
        private IImportFormBndl _impfrmBndl;
        /// <summary>
        /// Bundle sheet columns: ID, color, and the column from which every remaining cell is read
        /// as a point name.
        /// </summary>
        private string[] neededcolsBndl;

        /// <summary>
        /// Maps a point name to its control-point occurrence ID. It holds created points, updated
        /// points and points merely looked up, because GetCPbyName caches here.
        /// </summary>
        protected Dictionary<string, string> _cpDict;
        /// <summary>
        /// Maps a point name to the names of the bundles that reference it. An empty list marks a
        /// point no bundle uses, which AfterImport deletes.
        /// </summary>
        protected Dictionary<string, List<string>> _cpRefCount;
        /// <summary>
        /// Maps a bundle name to the bundle created in this run. ToIOccBundle prefers these entries
        /// over scene lookups.
        /// </summary>
        protected Dictionary<string, OccBundle> _bndlDict;
        /// <summary>
        /// Maps a bundle name to its ordered point names as read from the sheet. The first and last
        /// entries are the bundle's ends.
        /// </summary>
        protected Dictionary<string, List<string>> _bndlCpDict;
        /// <summary>
        /// Maps a bundle name to the points where it meets another bundle's end or an existing end
        /// or shared point. AfterImport reads each list in pairs to route that bundle between them.
        /// </summary>
        protected Dictionary<string, List<string>> _bndlLostPoints;

        #region Messages

        private string _lrs_wrongPosFormat = Singleton<LRS>.Instance["Studio", "wrongPosFormat", "wrongPosFormat"];
        private string _lrs_foundSetPos = Singleton<LRS>.Instance["Studio", "foundSetPos", "foundSetPos"];
        private string _lrs_cpNotFound = Singleton<LRS>.Instance["Studio", "cpNotFound", "cpNotFound"];
        private string _lrs_DupName = Singleton<LRS>.Instance["Studio", "DupNameFound", "DupNameFound"];
        private string _lrs_WrongBndlDef = Singleton<LRS>.Instance["Studio", "BndlImpNotAllowed", "The bundle '{0}' could not be imported (wrong definition)."];

        #endregion

        /// <summary>
        /// Point sheet columns. TestEmptyStrings reports missing cells by these localized headers,
        /// so index 0 must stay the ID column.
        /// </summary>
        private string[] neededcols = new string[] {
            Singleton<LRS>.Instance["Controls", "ID", "ID"],
            Singleton<LRS>.Instance["Controls", "X", "X"],
            Singleton<LRS>.Instance["Controls", "Y", "Y"],
            Singleton<LRS>.Instance["Controls", "Z", "Z"]
        };
        /// <summary>
        /// Header of the first point column in the bundle sheet. Execute sets it as
        /// ProcessAllCellsAfter, so every later cell on the row also reaches ImportBundles.
        /// </summary>
        private string _cpStartCol = Singleton<LRS>.Instance["Commands", "point_start_index", "point_start_index"];

        /// <summary>
        /// impf is cast to IImportFormBndl without a check, so construction throws
        /// InvalidCastException if the form does not implement that interface.
        /// </summary>
        public CmdD3DImportBundles(FlexDesigner workspace, IImportForm impf, TaskList outtasks, TaskList importInfo) : base(workspace, impf, importInfo)
        {
            _subcmds = new CmdOccMultiCmdHandler(_organizer, false, true, false);
            _typeToClear = typeof(OccBundle);
            _impfrmBndl = (IImportFormBndl)impf;
            neededcolsBndl = new string[]
            {
                Singleton<LRS>.Instance["Controls", "ID", "ID"],
                Singleton<LRS>.Instance["Color", "Color"],
                _cpStartCol
            };
            _render = true;
        }

        public override void Execute()
        {
            // The two mappings are built after base.Execute. Finish receives the status returned
            // by ShowWizard.
            base.Execute();

            ImportMapping rstIMNCP = new ImportMapping();
            ImportMapping rstIMBndl = new ImportMapping();

            rstIMNCP.SetColumns(neededcols);
            rstIMBndl.SetColumns(neededcolsBndl);
            rstIMBndl.ProcessAllCellsAfter = _cpStartCol;

            // Only the point mapping carries the setup, clear and after-import callbacks; the
            // bundle mapping adds just its row handler. Both sheets therefore share the
            // dictionaries built in SetUpImportDelegate.
            ImportForm.Set(rstIMNCP, new ProcessRowDelegate(ImportPoints), new VoidDelegate(ClearAll), new SetUpImportDelegate(SetUpImportDelegate), new VoidDelegate(AfterImport), () => _delCnt, _tasks, true, _organizer.CurrentView);
            _impfrmBndl.SetBndl(rstIMBndl, new ProcessRowDelegate(ImportBundles));

            CommandStatus comstat = ImportForm.ShowWizard();

            Finish(comstat);
        }

        /// <summary>
        /// Recreates every shared dictionary with the comparer from GetStringComparer before any
        /// row is handled. Name lookups in all later stages therefore use that comparer.
        /// </summary>
        protected override void SetUpImportDelegate(bool DelNotInlist, bool update, bool checkversion, bool useRapidPrototypes, bool caseSensitiveNames)
        {
            base.SetUpImportDelegate(DelNotInlist, update, checkversion, useRapidPrototypes, caseSensitiveNames);
            _cpDict = new Dictionary<string, string>(GetStringComparer());
            _cpRefCount = new Dictionary<string, List<string>>(GetStringComparer());
            _bndlDict = new Dictionary<string, OccBundle>(GetStringComparer());
            _bndlCpDict = new Dictionary<string, List<string>>(GetStringComparer());
            _bndlLostPoints=new Dictionary<string, List<string>>(GetStringComparer());
        }

        /// <summary>
        /// Active dimensions are gathered before _subcmds.Undo, while the imported bundles still
        /// report them. After the sub-commands are undone, the relations of those dimensions and of
        /// each imported bundle are removed, and base.Undo runs last.
        /// </summary>
        public override void Undo()
        {
            List<OccActiveDimensionBase> addims = new List<OccActiveDimensionBase>();
            foreach (var bnd in _bndlDict)
            {
                foreach (var d in bnd.Value.GetActiveDimensions())
                {
                    addims.Add(d);
                }
            }
            _subcmds.Undo();
            foreach (var d in addims)
            {
                _organizer.RemoveOccRelationsAll(d);
            }
            foreach (var bnd in _bndlDict)
            {
                _organizer.RemoveOccRelationsAll(bnd.Value);
            }
            base.Undo();
        }

        public override void Redo()
        {
            _subcmds.Redo();
            base.Redo();
        }

        /// <summary>
        /// The sub-commands are disposed only on the first call, while base.Dispose runs every
        /// time.
        /// </summary>
        public override void Dispose()
        {
            if (!_disposed)
            {
                _subcmds.Dispose();
            }
            base.Dispose();
        }

        #region Import Delegates

        /// <summary>
        /// Runs after the rows have been handled, in three passes. First, bundles are routed
        /// between their lost points. Next, each point in _cpRefCount gets its final type, or is
        /// deleted, according to how many bundles use it. Last, start/end vectors and dimensions of
        /// the imported bundles are updated.
        /// </summary>
        protected override void AfterImport()
        {
            base.AfterImport();

            Command subcmd;

            foreach (var lost in _bndlLostPoints)
            {
                // Lost points are used in consecutive pairs. With [A, B, C], only A–B is routed
                // and C is skipped, because p + 1 would be out of range.
                for (int p = 0; p + 1 < lost.Value.Count; p += 2)
                {
                    Dictionary<string, List<string>> pathlist = new Dictionary<string, List<string>>();
                    // pathlist remembers the shortest bundle chain per start point and is created
                    // fresh for each pair. The new empty list serves as the visited stack.
                    List<string> findpath = FindPath(lost.Value[p], lost.Value[p + 1], ref pathlist, new List<string>());
                    if (findpath.Count > 0)
                    {
                        // When a chain of bundles links the pair, the lost-point bundle is passed
                        // as the path and the chain as its masters. The two points are given as
                        // occurrence IDs taken from _cpDict.
                        subcmd = new CmdD3DAddToBundlePreservePathDynamic(_organizer, (OccControlPath)ToIOccBundle(lost.Key), findpath.ConvertAll(ToIOccBundle), _cpDict[lost.Value[p]], _cpDict[lost.Value[p + 1]]);
                        subcmd.Execute();
                        _subcmds.AddCommand(subcmd, true);
                    }
                }
            }

            foreach (var rcf in _cpRefCount)
            {
                string cpname = rcf.Key;
                OccControlPoint cp = GetCPbyName(cpname);
                // Clears the Persistent flag that was set during import, for every point touched,
                // before its type is decided.
                cp.Persistent = false;
                // Case of exactly one bundle. If that bundle was not imported in this run, or has
                // fewer than two points, the point is left unchanged. A point that is neither the
                // bundle's first nor last becomes non-oriented, unless it already is; an end
                // becomes an end point.
                if (rcf.Value.Count == 1)
                {
                    string bundlename = rcf.Value[0];
                    if (!_bndlDict.ContainsKey(bundlename) || _bndlCpDict[bundlename].Count < 2)
                    {
                        continue;
                    }
                    if (!_bndlCpDict[bundlename].First().Match(cpname,_caseSensitiveNames) && !_bndlCpDict[bundlename].Last().Match(cpname,_caseSensitiveNames))
                    {
                        if (cp.ObjectIs<OccNonOrientedControlPoint>())
                        {
                            continue;
                        }
                        subcmd = new CmdD3DConvertPoint<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(_organizer, _cpDict[cpname], true, false);
                    }
                    else
                    {
                        subcmd = new CmdD3DConvertPoint<OccEndPoint, R3DEndPoint>(_organizer, _cpDict[cpname], true, false);
                    }
                }
                else if (rcf.Value.Count == 0)
                {
                    // No bundle references the point, so it is deleted.
                    subcmd = new CmdDeleteOcc(_organizer, GetCPbyName(cpname));
                }
                else
                {
                    // Case of several bundles. nr counts the bundles whose point-name list,
                    // reduced by Take(1, 1), contains this point; bundles from this run use sheet
                    // order, and others are read from the scene. More than one such bundle makes
                    // the point a shared point, otherwise it becomes an end point.
                    int nr = 0;
                    List<string> bndll;
                    foreach (var bndlname in _cpRefCount[cpname])
                    {
                        if (_bndlCpDict.ContainsKey(bndlname))
                        {
                            bndll = _bndlCpDict[bndlname];
                        }
                        else
                        {
                            OccBundle occbndl = ToOccBundle(bndlname);
                            if (occbndl == null)
                            {
                                continue;
                            }
                            bndll = occbndl.GetAllControlPoints().Select(cpid => SelfControler<BaseOccurrence>.FindInstance(cpid)).WhereNotNull().Select(bo => bo.Name).ToList();
                        }
                        if (bndll.Take(1, 1).Contains(cpname, GetStringComparer()))
                        {
                            nr++;
                        }
                    }
                    if (nr > 1)
                    {
                        subcmd = new CmdD3DConvertPoint<OccSharedPoint, R3DEndPoint>(_organizer, _cpDict[cpname], true, false);
                    }
                    else
                    {
                        subcmd = new CmdD3DConvertPoint<OccEndPoint, R3DEndPoint>(_organizer, _cpDict[cpname], true, false);
                    }
                }
                // Every path that reaches here has assigned subcmd; the continue statements above
                // skip both execution and recording.
                subcmd.Execute();
                _subcmds.AddCommand(subcmd, true);
            }

            // Runs after all point conversions; each imported bundle is treated as an
            // OccControlPath.
            foreach (OccControlPath path in _bndlDict.Values)
            {
                path.SetStartEndVectors(true);
                path.UpdateDimensions();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Joins the three cells as "x; y; z" for Vector3.Parse. On FormatException, an error task
        /// with the joined text is added and r stays Vector3.Zero; other exceptions are not caught.
        /// </summary>
        private bool ParseVector(string x, string y, string z, out Vector3 r)
        {
            r = Vector3.Zero;
            string vect = String.Format("{0}; {1}; {2}", x, y, z);
            try
            {
                r = Vector3.Parse(vect);
            }
            catch (FormatException)
            {
                _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, _lrs_wrongPosFormat, vect));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tries a color name first and falls back to hex. The hex result is returned even when
        /// invalid, so callers must test IsValid, as ImportBundles does before using the default
        /// bundle color.
        /// </summary>
        private FlexColor ParseColor(string color)
        {
            FlexColor c;
            if ((c = FlexColor.ParseNameStr(color)).IsValid())
            {
                return c;
            }

            return FlexColor.ParseHexStr(color);
        }

        /// <summary>
        /// Checks the ID cell and, when need2nd is set, the next cell, listing the missing ones by
        /// header. With both empty, "ID, X, " is trimmed to "ID, X" and reported in one error task.
        /// Returns true when nothing is missing. vals needs one item, or two when need2nd is set.
        /// </summary>
        private bool TestEmptyStrings(List<string> vals, bool need2nd)
        {
            StringBuilder stMes = new StringBuilder();
            if (vals[0].Trim() == "")
            {
                stMes.Append(neededcols[0] + ", ");
            }

            if (need2nd && vals[1].Trim() == "")
            {
                stMes.Append(neededcols[1] + ", ");
            }

            string result = stMes.ToString();
            if (result == "")
            {
                return true;
            }

            result = result.Trim(' ').Trim(',');
            _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, _lrs_CannotBeEmpty, result));
            return false;
        }

        /// <summary>
        /// Handles one point row (ID, X, Y, Z). Rows with fewer than four cells, an empty ID or
        /// coordinates that cannot be parsed are rejected.
        /// </summary>
        private bool ImportPoints(List<string> values)
        {
            if (values.Count < 4 || !TestEmptyStrings(values, false))
            {
                return false;
            }

            if (!ParseVector(values[1], values[2], values[3], out Vector3 pos))
            {
                return false;
            }
            // Coordinates are divided by the ratio of the default length unit. For example, with a
            // ratio of 1000 a cell value of 2500 becomes 2.5.
            pos *= 1.0f / (float)Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH.ToUnitClass()).Ratio;

            // In update mode, an existing point with this name is reused and moved if needed. Its
            // reference list starts with the names of the paths it already lies on, so existing
            // bundles count toward its final type.
            if (FindUpdateByNameCP(values[0], pos, Vector3.Zero))
            {
                if (!_cpRefCount.ContainsKey(values[0]))
                {
                    _cpRefCount.Add(values[0], GetCPbyName(values[0]).GetTopPath_All().Select(p => p.Name).ToList());
                }
                return true;
            }

            // Without an update match, a name already present in _cpDict means a second row with
            // the same point.
            if (_cpDict.ContainsKey(values[0]))
            {
                _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, _lrs_DupName, values[0]));
                return false;
            }

            // New points start non-oriented with zero rotation, and AfterImport may convert them
            // once bundle usage is known. They stay Persistent until AfterImport clears the flag.
            CmdD3DCreatePointDynamic<OccNonOrientedControlPoint, R3DNonOrientedControlPoint> createpoint = new CmdD3DCreatePointDynamic<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(_organizer, values[0], pos, Vector3.Zero);
            createpoint.Execute();
            createpoint.ControlPoint.Persistent = true;
            _cpDict.Add(values[0], createpoint.ControlPoint.ID);
            _subcmds.AddCommand(createpoint, true);

            // An empty list means no bundle uses the point yet. If no bundle row names it,
            // AfterImport deletes it.
            _cpRefCount.Add(values[0], new List<string>());
            return true;
        }

        /// <summary>
        /// Handles one bundle row: a name, a color, then point names from the third cell on, with
        /// empty cells dropped. It validates the row and records the bundle's points and
        /// references. It then classifies contacts with other bundles, captures and deletes the old
        /// bundle in update mode, and creates the new path. Finally it adds merged bundles and
        /// re-routes wires. Returning false rejects the row; some rejections add no task.
        /// </summary>
        private bool ImportBundles(List<string> values)
        {
            if (values.Count < 4)
            {
                return false;
            }

            string name = values[0];
            FlexColor bclr = ParseColor(values[1]);
            if (!bclr.IsValid())
            {
                bclr = _organizer.Settings.DefaultBundleColor;
            }
            // Bundle names must be unique within one import, compared with the dictionary's
            // comparer.
            if (_bndlDict.ContainsKey(name))
            {
                _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, _lrs_DupName, name));
                return false;
            }

            List<OccBundle> concatenate = new List<OccBundle>();
            List<OccBundle> concatenate2 = new List<OccBundle>();

            Dictionary<string, List<RouteInfo>> curWireDict = null;

            // Example: the cells [B1, red, P1, "", P2, P3] give the points [P1, P2, P3].
            List<string> points = values.Skip<string>(2).Where(s => s.Length > 0).ToList();

            if (points.Count < 2)
            {
                return false;
            }

            foreach (string s in points)
            {

                // GetCPbyName also finds points already in the scene and caches their IDs, so a
                // bundle may use points that are not on the point sheet.
                if (GetCPbyName(s) == null)
                {
                    _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, _lrs_cpNotFound, s));
                    return false;
                }
            }

            //ovde se odracunava da li je tacka koja pripada postojecoj gran dozvoljena
            if (points.Skip(1, 1).ToList().Any(cpName => IsMiddlePointOfExistingBundle(cpName, _update ? name : string.Empty) && !IsLostPoint(cpName)))
            {
                // The row is rejected when a point picked by Skip(1, 1) lies strictly inside a
                // cylinder of another existing path and is not yet a lost point. In update mode,
                // the bundle with the same name is ignored for this test.
                _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, _lrs_WrongBndlDef, name));
                return false;
            }

            // A point name repeated within the row makes the definition invalid. ToLookup uses
            // default string equality here, not the configured comparer.
            if (points.ToLookup(n => n).Any(g => g.CountAtLeast(2)))
            {
                _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, _lrs_WrongBndlDef, name));
                return false;
            }

            // The bundle is registered before the loop, so GetEndingPoints and later rows see its
            // point order.
            _bndlCpDict.Add(name, points);
            OccControlPoint ocp;
            for (int i = 0; i < points.Count; i++)
            {
                // Each point's reference list gains this bundle once. A point seen here for the
                // first time that is an OccEndPoint in the scene also inherits the names of the
                // bundles it already belongs to.
                if (_cpRefCount.ContainsKey(points[i]))
                {
                    if (!_cpRefCount[points[i]].Contains(name, GetStringComparer()))
                    {
                        _cpRefCount[points[i]].Add(name);
                    }
                }
                else
                {
                    _cpRefCount.Add(points[i], new List<string> { name });
                    OccEndPoint oep = _organizer.GetOccurrenceByName(points[i], typeof(OccEndPoint), _caseSensitiveNames) as OccEndPoint;
                    if (oep != null)
                    {
                        foreach (OccBundle bo in oep.GetMasterPaths().Where(p => p is OccBundle))
                        {
                            if (!_cpRefCount[points[i]].Contains(bo.Name))
                            {
                                _cpRefCount[points[i]].Add(bo.Name);
                            }
                        }
                    }
                }

                // Kreiranje siece koja se ukrstava sa postojecim granama
                if (i > 0 && i < points.Count - 1)
                {
                    // Only inner points reach here. For each other bundle from this run at the
                    // point, two cases matter. If the point is one end of that bundle and the next
                    // point is its other end, the new bundle spans it: it is queued in concatenate
                    // and the point stops being lost. If the point is merely an end of that
                    // bundle, it becomes a lost point. Example: other [P2, P3] inside new [P1, P2,
                    // P3, P4].
                    if (_cpRefCount[points[i]].Count > 1)
                    {
                        foreach (var refBundle in _cpRefCount[points[i]])
                        {
                            if (refBundle != name && _bndlCpDict.ContainsKey(refBundle))
                            {
                                int ind = _bndlCpDict[refBundle].IndexOf(points[i]);
                                if (ind == 0 && _bndlCpDict[refBundle].IndexOf(points[i + 1]) == _bndlCpDict[refBundle].Count - 1 ||
                                    ind == _bndlCpDict[refBundle].Count - 1 && _bndlCpDict[refBundle].IndexOf(points[i + 1]) == 0)
                                {
                                    concatenate.Add(ToOccBundle(refBundle));
                                    RemoveLostPoint(name, points[i]);
                                    break;
                                }
                                else if (concatenate.Contains(ToOccBundle(refBundle)))
                                {
                                    break;
                                }
                                else if (ind == 0 || ind == _bndlCpDict[refBundle].Count - 1)
                                {
                                    AddLostPoint(name, points[i]);
                                }
                            }
                        }
                    }
                    // An inner point that is already an end or shared point in the scene is made a
                    // lost point of the new bundle.
                    if ((ocp = GetCPbyName(points[i])) != null && (ocp.ObjectIs<OccSharedPoint>() || ocp.ObjectIs<OccEndPoint>())) // nalazi se na granama
                    {
                        AddLostPoint(name, points[i]);
                    }
                }
            }

            // Both ends are shared. Bundles referencing both ends are checked, and if both ends
            // are inner, adjacent points of such a bundle, the new bundle lies along one of its
            // segments and goes to concatenate2. Example: existing [A, B, C, D] and new [B, …, C]
            // give indices 1 and 2.
            if (_cpRefCount[points.First()].Count > 1 && _cpRefCount[points.Last()].Count > 1)
            {
                List<string> pathWithBoth = _cpRefCount[points.First()].Intersect(_cpRefCount[points.Last()]).ToList();
                List<string> pointsInPath = null;
                foreach (var refBundle in pathWithBoth)
                {
                    if (!_bndlCpDict.TryGetValue(refBundle, out pointsInPath))
                    {
                        OccBundle ob = ToOccBundle(refBundle);
                        if (ob != null)
                        {
                            pointsInPath = ob.GetAllControlPoints().Select(cpid => SelfControler<BaseOccurrence>.FindInstance(cpid)).WhereNotNull().Select(bo => bo.Name).ToList();
                        }
                    }
                    if (pointsInPath != null && pointsInPath.Count >= 2)
                    {
                        int firstRef = pointsInPath.IndexOf(points.First(), GetStringComparer());
                        int lastRef = pointsInPath.IndexOf(points.Last(), GetStringComparer());

                        if (firstRef != 0 && firstRef != pointsInPath.Count - 1 && lastRef != 0 && lastRef != pointsInPath.Count - 1 && MathUtils.Abs(lastRef - firstRef) == 1)
                        {
                            concatenate2.Add(ToOccBundle(refBundle));
                        }
                    }
                }
            }
            else if (_cpRefCount[points.First()].Count > 1)
            {
                // Only the first end is shared. Where it is an inner point of another bundle from
                // this run, that other bundle gets it as a lost point.
                foreach (var refBundle in _cpRefCount[points.First()])
                {
                    if (refBundle != name && _bndlCpDict.ContainsKey(refBundle))
                    {
                        int firstRef = _bndlCpDict[refBundle].IndexOf(points.First());

                        if (firstRef > 0 && firstRef < _bndlCpDict[refBundle].Count - 1)
                        {
                            AddLostPoint(refBundle, points.First());
                        }
                    }
                }
            }
            else if (_cpRefCount[points.Last()].Count > 1)
            {
                // Same as the branch above, for the last end only.
                foreach (var refBundle in _cpRefCount[points.Last()])
                {
                    if (refBundle != name && _bndlCpDict.ContainsKey(refBundle))
                    {
                        int lastRef = _bndlCpDict[refBundle].IndexOf(points.Last());
                        if (lastRef > 0 && lastRef < _bndlCpDict[refBundle].Count - 1)
                        {
                            AddLostPoint(refBundle, points.Last());
                        }
                    }
                }
            }

            OccBundle bndl = null;
            Dictionary<BaseOccurrence, RelSnapshot> snapshot = null;
            IUndoable cmd = null;
            IUndoable delcmd = null;

            // In update mode, the bundle with the same name is captured before it is replaced. The
            // routes of the wires slaved to it are stored, along with a one-level relation
            // snapshot stripped of control-point relations. Its delete command is recorded now but
            // runs only after the new bundle and its merges exist.
            if (_update)
            {
                curWireDict = new Dictionary<string, List<RouteInfo>>();
                if ((bndl = _organizer.GetOccurrenceByName(name, typeof(OccBundle), _caseSensitiveNames) as OccBundle) != null)
                {
                    foreach (var wire in _organizer.GetSlavedOccs(bndl, RelationType.OccRelation))
                    {
                        if (wire is OccControlPath && !curWireDict.ContainsKey(wire.ID))
                        {
                            List<RouteInfo> route;
                            if ((route = FindPathRoutes((OccControlPath)wire)).Count > 0)
                            {
                                curWireDict.Add(wire.ID, route);
                            }
                        }
                    }

                    snapshot = _organizer.CreateRelationSnaphotOcc1Level(bndl, null, null);
                    snapshot[bndl].Slaves.RemoveAll(IsCPrelation);
                    CmdDeleteOcc del = new CmdDeleteOcc(_organizer, bndl, false);
                    cmd = del;
                    delcmd = del;
                    _subcmds.AddCommand(cmd, true);
                }
            }

            // The radius is half the default bundle diameter, and the points keep the sheet order.
            cmd = new CmdD3DCreatePathDynamic<OccBundle>(_organizer, name, bclr, points.ConvertAll(GetCPbyName), (float)_organizer.Settings.DefaultBundleDiameter.NumVal * 0.5f);

            cmd.Execute();
            _subcmds.AddCommand(cmd, true);

            _bndlDict.Add(name, ((CmdD3DCreatePathDynamic<OccBundle>)cmd).CreatedPath);

            // When items not in the list are deleted, a recreated bundle whose ID is already in
            // _prevState has its count raised.
            if (_DelNotInlist && _prevState.ContainsKey(((CmdD3DCreatePathDynamic<OccBundle>)cmd).CreatedPath.ID)) // Doubling the bundle (reference count)
            {
                _prevState[((CmdD3DCreatePathDynamic<OccBundle>)cmd).CreatedPath.ID]++;
            }

            // For each bundle in concatenate, the new bundle is passed as the path and that bundle
            // as its master, between the master's own two ends given as IDs.
            foreach (var b in concatenate)
            {
                string ep1, ep2;
                GetEndingPoints(b.Name, out ep1, out ep2);
                ep1 = _cpDict[ep1];
                ep2 = _cpDict[ep2];

                cmd = new CmdD3DAddToBundlePreservePathDynamic(_organizer, ToOccBundle(name), new OccBundle[] { b }, ep1, ep2);
                cmd.Execute();
                _subcmds.AddCommand(cmd, true);
            }

            // For each bundle in concatenate2, that bundle is passed as the path and the new
            // bundle as its master, between the new bundle's ends.
            foreach (var b in concatenate2)
            {
                GetEndingPoints(name, out string ep1, out string ep2);
                ep1 = _cpDict[ep1];
                ep2 = _cpDict[ep2];

                cmd = new CmdD3DAddToBundlePreservePathDynamic(_organizer, b, new OccBundle[] { ToOccBundle(name) }, ep1, ep2);
                cmd.Execute();
                _subcmds.AddCommand(cmd, true);
            }

            // The old bundle is deleted only now, after its replacement and merges exist.
            if (delcmd != null)
            {
                delcmd.Execute();
            }

            GetEndingPoints(name, out string bp1, out string bp2);

            // Re-routes the wires that ran through the old bundle. For each stored route that
            // listed this bundle name, GetCmdParams picks the wire points, the bundle ends and the
            // wire cylinder. The full add command then re-routes the wire into the new bundle.
            if (bndl != null && snapshot.ContainsKey(bndl) && curWireDict != null)
            {
                foreach (var rel in snapshot[bndl].Slaves)
                {
                    if (rel.Type == RelationType.ControlPoint)
                    {
                        continue;
                    }

                    if (rel.Type != RelationType.OccRelation)
                    {
                        continue;
                    }

                    if (!(rel.GetObject() is OccControlPath wire) || !curWireDict.ContainsKey(wire.ID))
                    {
                        continue;
                    }

                    foreach (var route in curWireDict[wire.ID])
                    {
                        if (!route.BundleNames.Contains(name, GetStringComparer()))
                        {
                            continue;
                        }

                        GetCmdParams(route, name, out string wp1, out string wp2, out bp1, out bp2, out List<IOccBundle> masters, out var cyl);

                        cmd = new CmdD3DAddToBundlePreservePathFullDynamic(_organizer, wire, cyl, masters, wp1, wp2, bp1, bp2);
                        cmd.Execute();
                        CmdD3DAddToBundlePreservePathFullDynamic addcmd = (CmdD3DAddToBundlePreservePathFullDynamic)cmd;
                        // The route's point list is replaced by the FilterCylinderPoints result
                        // only when both wire points the command used are in it. Later routes of
                        // the same wire then see that list.
                        if (route.WirePoints.Contains(addcmd.WirePoint1ID) && route.WirePoints.Contains(addcmd.WirePoint2ID))
                        {
                            route.WirePoints = addcmd.FilterCylinderPoints(route.WirePoints);
                        }
                        _subcmds.AddCommand(cmd, true);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs only in update mode and looks up any occurrence with this name that is a control
        /// point. A name already in _cpDict counts as found, with no change. Otherwise position,
        /// then rotation, is compared, and any difference logs an info task and moves the point
        /// with a recorded transform. The point is kept Persistent and its ID cached. Returns false
        /// so the caller creates a new point.
        /// </summary>
        private bool FindUpdateByNameCP(string name, Point3 pos, Vector3 rot)
        {
            if (_update)
            {
                OccControlPoint ocp;
                if ((ocp = _organizer.GetOccurrenceByName(name, null) as OccControlPoint) != null)
                {
                    if (_cpDict.ContainsKey(name))
                    {
                        return true;
                    }

                    bool reallyFound = false;
                    Vector3 diff = new Vector3(pos - ocp.Translation);
                    if (diff.AllCloseToZero())
                    {
                        diff = new Vector3(rot - ocp.Rotation);
                        reallyFound = diff.AllCloseToZero();
                    }

                    if (!reallyFound)
                    {
                        _tasks.Add(new TaskInfo(TASK_TYPE.INFO, _lrs_foundSetPos, name));
                        SetPosition(ocp, pos, rot, true);
                    }

                    ocp.Persistent = true;
                    _cpDict.Add(name, ocp.ID);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies pos as a translation through CmdD3DTransform. The command joins _subcmds, and so
        /// takes part in Undo, only when addtolist is set.
        /// </summary>
        private void SetPosition(BaseGraphOccWsp occ, Point3 pos, Vector3 rot, bool addtolist = false)
        {
            Vector3 p = pos.ToVector3();
            CmdD3DTransform tr = new CmdD3DTransform(_organizer, occ, p, TransformTypeDesigner.Translation, false, false, true);
            tr.Execute();
            if (addtolist)
            {
                _subcmds.AddCommand(tr, true);
            }
        }

        /// <summary>
        /// Adds the point to the bundle's lost list once, creating the list on first use. Insertion
        /// order is kept, because AfterImport pairs entries in that order.
        /// </summary>
        private void AddLostPoint(string bundle, string point)
        {
            if (!_bndlLostPoints.ContainsKey(bundle))
            {
                _bndlLostPoints.Add(bundle, new List<string>());
            }

            if (!_bndlLostPoints[bundle].Contains(point, GetStringComparer()))
            {
                _bndlLostPoints[bundle].Add(point);
            }
        }

        /// <summary>
        /// Removes the point and drops the bundle's entry once its list is empty, so AfterImport
        /// skips that bundle.
        /// </summary>
        private void RemoveLostPoint(string bundle, string point)
        {
            if (!_bndlLostPoints.ContainsKey(bundle))
            {
                return;
            }

            if (_bndlLostPoints[bundle].Contains(point, GetStringComparer()))
            {
                _bndlLostPoints[bundle].Remove(point);
            }

            if (_bndlLostPoints[bundle].Count == 0)
            {
                _bndlLostPoints.Remove(bundle);
            }
        }

        /// <summary>
        /// True when the point is lost for any bundle. The null check covers calls made before
        /// SetUpImportDelegate.
        /// </summary>
        private bool IsLostPoint(string cpName)
        {
            if (_bndlLostPoints != null)
            {
                return _bndlLostPoints.Values.SelectMany(l => l).Contains(cpName, GetStringComparer());
            }

            return false;
        }

        /// <summary>
        /// Depth-first search over bundles joined end to end; returns the bundle names from
        /// startPoint to endPoint, or an empty list. pathList remembers the chain with the fewest
        /// bundles per start point, and callStack holds the points on the current branch to avoid
        /// cycles. Example: A–b1–B–b2–C. From B, b1 is skipped because A is on the stack, b2
        /// reaches C and gives [b2], so A gets [b1, b2].
        /// </summary>
        private List<string> FindPath(string startPoint, string endPoint, ref Dictionary<string, List<string>> pathList, List<string> callStack)
        {
            List<string> pathFromPoint;
            callStack.Add(startPoint);

            foreach (var bundle in GetBundlesEndingOnPoint(startPoint))
            {
                string opositeep = GetOpositeEndingPoint(bundle, startPoint);

                if (opositeep == null)
                {
                    continue;
                }

                if (callStack.Contains(opositeep, GetStringComparer()))
                {
                    continue;
                }

                // A direct bundle to endPoint ends the loop. The comparison is plain ==, not the
                // configured comparer.
                if (opositeep == endPoint)
                {
                    // We have constructed the path
                    pathList[startPoint] = new List<string>() { bundle };
                    break;
                }

                if (pathList.ContainsKey(opositeep) && pathList[opositeep].Count > 0)
                {
                    // We already now the path from oposite point
                    pathFromPoint = new List<string>(pathList[opositeep]);
                }
                else
                {
                    // Find the path from oposite point
                    pathFromPoint = new List<string>(FindPath(opositeep, endPoint, ref pathList, callStack));
                }

                if (pathFromPoint == null || pathFromPoint.Count == 0)
                {
                    continue;
                }

                pathFromPoint.Insert(0, bundle);

                if (!pathList.ContainsKey(startPoint) || pathList[startPoint].Count == 0 || pathFromPoint.Count < pathList[startPoint].Count)
                {
                    pathList[startPoint] = pathFromPoint;
                }
            }

            callStack.Remove(startPoint);
            if (!pathList.ContainsKey(startPoint))
            {
                return new List<string>();
            }
            return pathList[startPoint];
        }

        /// <summary>
        /// Returns the bundles from this run that start or end at the point, plus the names of the
        /// scene paths it lies on. The result can contain the same name more than once.
        /// </summary>
        private IEnumerable<string> GetBundlesEndingOnPoint(string point)
        {
            var y = _cpRefCount.TryGet(point).EmptyIfNull().Where(b => _bndlCpDict.ContainsKey(b) && (_bndlCpDict[b][0] == point || _bndlCpDict[b][_bndlCpDict[b].Count - 1] == point));
            OccControlPoint p = GetCPbyName(point);
            if (p != null)
            {
                y = y.Concat(p.GetTopPath_All().Select(o => o.Name));
            }

            return y;
        }

        /// <summary>
        /// Ends come from sheet order when the bundle is from this run, otherwise from the scene
        /// bundle's real end points. Returns the other end, or null when ep1 is neither end.
        /// </summary>
        private string GetOpositeEndingPoint(string bundle, string ep1)
        {
            if (!GetEndingPoints(bundle, out string ep2, out string ep3))
            {
                ((IControlPath)_organizer.GetOccurrenceByName(bundle, null) as IOccBundle).GetRealEndPoints(out OccOrientedControlPoint occp1, out OccOrientedControlPoint occp2);
                if (occp1 != null)
                {
                    ep2 = occp1.Name;
                }
                if (occp2 != null)
                {
                    ep3 = occp2.Name;
                }
            }

            if (ep2 != ep1)
            {
                if (ep3 != ep1)
                {
                    return null;
                }
                return ep2;
            }
            return ep3;
        }

        /// <summary>
        /// Gives the names of the first and last sheet points. Returns false with both null when
        /// the bundle is not from this run or has fewer than two points.
        /// </summary>
        private bool GetEndingPoints(string bundle, out string e1, out string e2)
        {
            if (!_bndlCpDict.ContainsKey(bundle))
            {
                e1 = e2 = null;
                return false;
            }

            if (_bndlCpDict[bundle].Count < 2)
            {
                e1 = e2 = null;
                return false;
            }

            e1 = _bndlCpDict[bundle][0];
            e2 = _bndlCpDict[bundle][_bndlCpDict[bundle].Count - 1];
            return true;
        }

        private OccBundle ToOccBundle(string name)
        {
            return ToIOccBundle(name) as OccBundle;
        }

        /// <summary>
        /// Bundles created in this run take priority over a scene lookup by name.
        /// </summary>
        private IOccBundle ToIOccBundle(string name)
        {
            if (_bndlDict.ContainsKey(name))
            {
                return _bndlDict[name];
            }

            return _organizer.GetOccurrenceByName(name, null) as IOccBundle;
        }

        #region CSG

        private bool IsCPrelation(IRelation rel)
        {
            return rel.Type == RelationType.ControlPoint;
        }

        /// <summary>
        /// Splits a wire into routes. From the second wire point up to the second-to-last, each
        /// oriented point starts a segment to the next point, and GetRoute searches the wire's
        /// master bundles for a chain covering it. availBndls is shared across segments, so a
        /// bundle claimed by one segment is not offered to later ones, and the loop stops once none
        /// remain.
        /// </summary>
        private List<RouteInfo> FindPathRoutes(OccControlPath wire)
        {
            List<IOccBundle> availBndls = _organizer.GetMasterOccsIs<IOccBundle, IOccBundle>(wire).ToList();
            List<OccControlPoint> wirePoints = wire.GetAllControlPoints().Select(SelfControler<BaseOccurrence>.FindInstance).OfType<OccControlPoint>().ToList();

            List<RouteInfo> routes = new List<RouteInfo>();
            for (int i = 1; i < wirePoints.Count - 1 && availBndls.Count > 0; i++)
            {
                if (wirePoints[i] is OccNonOrientedControlPoint)
                {
                    continue;
                }
                RouteInfo ri = new RouteInfo(wire, wirePoints[i], wirePoints[i + 1]);
                if (GetRoute(wirePoints[i], wirePoints[i + 1], ref availBndls, ref ri))
                {
                    routes.Add(ri);
                }
            }

            return routes;
        }

        /// <summary>
        /// Returns the master bundles of the point that are OccBundle or OccVirtualLeadingPath and
        /// have the point as one of their real ends.
        /// </summary>
        private List<IOccBundle> GetIOccBundlesEndingOn(OccControlPoint endpoint)
        {
            List<IOccBundle> bndls = _organizer.GetMasterOccs<IOccBundle, IOccBundle>(endpoint).ToList();

            bndls.RemoveAll(b =>
            {
                if (!(b is OccBundle) && !(b is OccVirtualLeadingPath))
                {
                    return true;
                }
                b.GetRealEndPoints(out OccOrientedControlPoint epOccp1, out OccOrientedControlPoint epOccp2);
                if (epOccp1 != null && epOccp1.ID == endpoint.ID || epOccp2 != null && epOccp2.ID == endpoint.ID)
                {
                    return false;
                }
                return true;
            });

            return bndls;
        }
        /// <summary>
        /// Returns the other real end of the path, or null when ep1 is neither end.
        /// </summary>
        private OccControlPoint GetOpositeEndPoint(IOccBundle path, OccControlPoint ep1)
        {
            path.GetRealEndPoints(out OccOrientedControlPoint ep2, out OccOrientedControlPoint ep3);
            if (ep1.ID == ep2?.ID)
            {
                return ep3;
            }
            else if (ep1.ID == ep3?.ID)
            {
                return ep2;
            }
            return null;
        }

        /// <summary>
        /// Recursive search from fromPoint toward toPoint through bundles still in availBundles.
        /// Each bundle tried is removed from availBundles and appended to ri before its branch is
        /// known to reach toPoint. Returns true when an opposite end equals toPoint, directly or
        /// through further bundles.
        /// </summary>
        private bool GetRoute(OccControlPoint fromPoint, OccControlPoint toPoint, ref List<IOccBundle> availBundles, ref RouteInfo ri)
        {
            IEnumerable<IOccBundle> bndls;
            if ((bndls = _organizer.GetMasterOccsIs<IOccBundle, IOccBundle>(fromPoint)).Any())
            {
                foreach (IOccBundle bndl in bndls)
                {
                    if (availBundles.Contains(bndl))
                    {
                        availBundles.Remove(bndl);
                        ri.BundleIDs.Add(bndl.ID);
                        ri.BundleNames.Add(bndl.Name);
                        OccControlPoint oep;
                        if ((oep = GetOpositeEndPoint(bndl, fromPoint)) != null)
                        {
                            if (oep.ID == toPoint.ID || GetRoute(oep, toPoint, ref availBundles, ref ri))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Computes the inputs for re-routing wire ri into bundle bName. bp1 and bp2 are the
        /// bundle's end IDs, and wp1 and wp2 are the wire points to attach between. With WirePoints
        /// [w0, w1, w2, w3] and segment w1–w2 (smallestPos 1): a single-bundle route uses w0 and
        /// w3; the first of several bundles uses w0 and its end not at w1; the last uses its end
        /// not at w1 and w3; a middle bundle uses its own ends.
        /// </summary>
        private void GetCmdParams(RouteInfo ri, string bName, out string wp1, out string wp2, out string bp1, out string bp2, out List<IOccBundle> masters, out R3DPolycylinderBendChecking cyl)
        {
            GetEndingPoints(bName, out bp1, out bp2);
            bp1 = _cpDict[bp1];
            bp2 = _cpDict[bp2];

            masters = new List<IOccBundle>() { ToOccBundle(bName) };

            int myPos = ri.BundleNames.IndexOf(bName);
            int wiPos1 = ri.WirePoints.IndexOf(ri.EndPoint1);
            int wiPos2 = ri.WirePoints.IndexOf(ri.EndPoint2);
            int smallestPos = Math.Min(wiPos1, wiPos2);

            if (ri.BundleNames.Count == 1)
            {
                wp1 = ri.WirePoints[smallestPos - 1];
                wp2 = ri.WirePoints[smallestPos + 2];
            }
            else if (myPos == 0)
            {
                wp1 = ri.WirePoints[smallestPos - 1];
                wp2 = (ri.WirePoints[smallestPos] == bp1) ? bp2 : bp1;
            }
            else if (myPos == ri.BundleNames.Count - 1)
            {
                wp1 = (ri.WirePoints[smallestPos] == bp1) ? bp2 : bp1;
                wp2 = ri.WirePoints[smallestPos + 2];
            }
            else
            {
                wp1 = bp1;
                wp2 = bp2;
            }

            OccControlPoint cp1, cp2, bp, bp5;
            cp1 = SelfControler<BaseOccurrence>.FindInstance(wp1) as OccControlPoint;
            cp2 = SelfControler<BaseOccurrence>.FindInstance(wp2) as OccControlPoint;
            bp = SelfControler<BaseOccurrence>.FindInstance(bp1) as OccControlPoint;
            bp5 = SelfControler<BaseOccurrence>.FindInstance(bp2) as OccControlPoint;

            //na kom si kraju moras da dodes da bi bilo "bolje"
            if (Math3D.Distance(cp1.Center, bp.Center) + Math3D.Distance(cp2.Center, bp5.Center) > Math3D.Distance(cp1.Center, bp5.Center) + Math3D.Distance(cp2.Center, bp.Center))
            {
                // Swaps the wire points when pairing wp1 with bp2 and wp2 with bp1 gives a shorter
                // total distance. For example, 1 + 9 against 4 + 4 leads to a swap.
                wp1 = cp2.ID;
                wp2 = cp1.ID;
            }

            // The wire cylinder is chosen by wp1 after any swap.
            OccControlPath cp = SelfControler<BaseOccurrence>.FindInstance(ri.WireID) as OccControlPath;
            cyl = cp.GetCylinderbyControlPoint(wp1);
        }

        /// <summary>
        /// Uses the cached ID first. On a miss, it looks the name up in the scene with the case
        /// option and caches the ID. Returns null, caching nothing, when no control point is found.
        /// </summary>
        private OccControlPoint GetCPbyName(string name)
        {
            if (_cpDict.ContainsKey(name))
            {
                return SelfControler<BaseOccurrence>.FindInstance(_cpDict[name]) as OccControlPoint;
            }

            OccControlPoint cp;
            if ((cp = _organizer.GetOccurrenceByName(name, null, _caseSensitiveNames) as OccControlPoint) != null)
            {
                _cpDict.Add(name, cp.ID);
            }

            return cp;
        }

        /// <summary>
        /// In a list of point IDs, replaces the ID of the point currently registered under the new
        /// point's name with newPtID. Does nothing when either point, or the old ID in the list, is
        /// missing.
        /// </summary>
        private void ReplaceChangedPoint(ref List<string> points, string newPtID)
        {
            OccControlPoint ocp;
            if ((ocp = SelfControler<BaseOccurrence>.FindInstance(newPtID) as OccControlPoint) == null)
            {
                return;
            }

            OccControlPoint oldOcp;
            if ((oldOcp = GetCPbyName(ocp.Name)) == null)
            {
                return;
            }

            int index = points.IndexOf(oldOcp.ID);
            if (index < 0)
            {
                return;
            }

            points[index] = ocp.ID;
        }

        /// <summary>
        /// True when the point sits strictly inside a cylinder of any indexable path it belongs to,
        /// other than skipBndlName. Strictly inside means an index above 0 and below the cylinder's
        /// last index, such as 1 or 2 in a four-point cylinder. End and shared points never count.
        /// </summary>
        private bool IsMiddlePointOfExistingBundle(string cpName, string skipBndlName)
        {
            OccControlPoint ocp = GetCPbyName(cpName);
            if (ocp.ObjectIs<OccEndPoint>() || ocp.ObjectIs<OccSharedPoint>())
            {
                return false;
            }

            bool retval = false;
            foreach (IControlPathIndexable icpi in ocp.GetMasterPaths().OfType<IControlPathIndexable>())
            {
                if (icpi.Name.Match(skipBndlName, _caseSensitiveNames))
                {
                    continue;
                }

                foreach (KeyValuePair<string, int> i in icpi.Indexer.GetCylsOfPoint(ocp.ID, true))
                {
                    retval |= (i.Value < icpi.Indexer.GetPointsOfCyl(i.Key, true).Count - 1 && i.Value > 0);
                }
            }
            return retval;
        }
        #endregion
        #endregion
    }
}
