/*
 * Imports connectors with position, rotation and option from a ten-column table. Each row either
 * creates a connector from the library or updates an existing one of the same name. Execute hands
 * impconns to the import form as the per-row callback and keeps the output task list silent while
 * rows run. It then propagates tasks and finishes with the wizard's status. For each row impconns
 * validates ID and library, parses and unit-scales two vectors, and tries FindUpdateByName first.
 * Only unknown names are created through the occurrence factory, and library misses become
 * AddConnSpliceTask entries. Transforms and replacements on existing connectors collect in
 * _replaces so Undo and Redo replay them with the propagated tasks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Events;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Actuator.Tasks;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.Old
{
    public class CmdD3DImportConnectors : CmdD3DImportBaseObsolete
    {
        System.Data.DataTable _data = null;
        /// <summary>
        /// Column map used only together with _data. When there is no prepared data, the wizard
        /// builds the mapping instead.
        /// </summary>
        int[] _map = null;

        /// <summary>
        /// Indices into each row's value list. They must match the order of neededcols below; for
        /// example, values[X] is the fourth column and values[OPTION] the tenth.
        /// </summary>
        public const int ID = 0;
        public const int LIB = 1;
        public const int VAR = 2;
        public const int X = 3;
        public const int Y = 4;
        public const int Z = 5;
        public const int RX = 6;
        public const int RY = 7;
        public const int RZ = 8;
        public const int OPTION = 9;

        public CmdD3DImportConnectors(FlexDesigner workspace, IImportForm impf, TaskList outtasks, TaskList importInfo)
            : this(workspace, null, null, impf, outtasks, importInfo)
        {
        }

        private string _lrs_wrongPosFormat = Singleton<LRS>.Instance["Studio", "wrongPosFormat", "wrongPosFormat"];
        private string _lrs_foundNotConn = Singleton<LRS>.Instance["Studio", "foundNotConn", "foundNotConn"];
        private string _lrs_foundSetPos = Singleton<LRS>.Instance["Studio", "foundSetPos", "foundSetPos"];

        /// <summary>
        /// TestEmptyStrings reuses the first two headers in its error text.
        /// </summary>
        private string[] neededcols = new string[]
                    {
                        Singleton<LRS>.Instance["Controls", "ID", "ID"], Singleton<LRS>.Instance["Controls", "LIB", "LIB"],
                        Singleton<LRS>.Instance["Controls", "VAR", "VAR"],
                        Singleton<LRS>.Instance["Controls", "X", "X"], Singleton<LRS>.Instance["Controls", "Y", "Y"],
                        Singleton<LRS>.Instance["Controls", "Z", "Z"],
                        Singleton<LRS>.Instance["Controls", "ROT_X", "ROT_X"], Singleton<LRS>.Instance["Controls", "ROT_Y", "ROT_Y"],
                        Singleton<LRS>.Instance["Controls", "ROT_Z", "ROT_Z"],
                        Singleton<LRS>.Instance["Controls", "OPTION", "OPTION"]
                    };
        public CmdD3DImportConnectors(FlexDesigner workspace, System.Data.DataTable data, int[] map, IImportForm impf, TaskList outtasks, TaskList importInfo)
            : base(workspace, impf, importInfo)
        {
            _map = map;
            _data = data;
            // Base-class settings naming connectors as the occurrence type to clear and turning
            // rendering on.
            _typeToClear = typeof(OccConnector);
            _render = true;
        }

        public override void Execute()
        {
            base.Execute();

            var mapping = new ImportMapping();
            mapping.SetColumns(neededcols);

            ImportForm.Set(mapping, new ProcessRowDelegate(impconns), ClearAll, SetUpImportDelegate, AfterImport,
                        () => _delCnt, _tasks, true, _organizer.CurrentView);

            // The output tasks are silent only while the wizard processes rows, and the flag is
            // restored before propagation.
            _outputTasks.Silent = true;
            CommandStatus res;
            if (_data == null)
                res = ImportForm.ShowWizard();
            else
            {
                mapping.Data = _data;
                mapping.SetMapping(_map);
                res = ImportForm.ShowWizardWithPreparedData();
            }
            _outputTasks.Silent = false;

            PropagateTasks(true);
            Finish(res);
        }

        public override void Undo()
        {
            // Tree view updates are disabled before the bulk of replacement and task changes is
            // undone.
            DisableTreeViewUpdate();
            _replaces.Undo();
            UnpropagateTasks(true);
            base.Undo();
        }

        public override void Redo()
        {
            DisableTreeViewUpdate();
            _replaces.Redo();
            PropagateTasks(true);
            base.Redo();
        }
        public override void Dispose()
        {
            // _replaces is disposed only on the first call, while base.Dispose runs every time.
            if (!_disposed)
            {
                _replaces.Dispose();
            }

            base.Dispose();
        }

        /// <summary>
        /// Joins the three strings as "x; y; z" for Vector3.Parse. On a FormatException, r stays
        /// Zero, a critical task quotes the joined text, and false rejects the row; for example,
        /// "1", "a", "3" is reported as "1; a; 3".
        /// </summary>
        bool ParseVector(string x, string y, string z, out MathLib.Vector3 r)
        {
            r = MathLib.Vector3.Zero;
            string all = string.Format("{0}; {1}; {2}", x, y, z);
            try
            {
                r = MathLib.Vector3.Parse(all);
                return true;
            }
            catch (FormatException)
            {
                _tasks.Add(new TaskInfo(TASK_TYPE.CRITICAL, _lrs_wrongPosFormat, all));
                return false;
            }
        }

        /// <summary>
        /// Checks only ID and library. Each blank one appends its header plus ", ", and then spaces
        /// and commas are trimmed from the ends. With both blank and headers ID and LIB, "ID, LIB,
        /// " becomes "ID, LIB," and then "ID, LIB". Returns true when neither is blank.
        /// </summary>
        bool TestEmptyStrings(List<string> vals)
        {
            StringBuilder sb = new StringBuilder();
            if (vals[0].Trim() == "")
                sb.Append(neededcols[0] + ", ");
            if (vals[1].Trim() == "")
                sb.Append(neededcols[1] + ", ");

            string res = sb.ToString();
            if (res == "")
                return true;
            res = res.Trim(new char[] { ' ' }).Trim(new char[] { ',' });

            _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, _lrs_CannotBeEmpty, res));
            return false;
        }

        bool impconns(List<string> values)
        {
            OccFactory fact = FlexProject.CurrentProject.OccurrenceFactory;
            if (!TestEmptyStrings(values))
                return false;
            MathLib.Vector3 position;
            if (!ParseVector(values[X], values[Y], values[Z], out position))
                return false;
            MathLib.Vector3 rotation;
            if (!ParseVector(values[RX], values[RY], values[RZ], out rotation))
                return false;

            // Scaling happens after parsing and before lookup, so both the update comparison and
            // creation use scaled values.
            position = ScaleVector(position, UNIT_CLASS.LENGTH);
            rotation = ScaleVector(rotation, UNIT_CLASS.ANGLE);

            // A connector with this name already exists, so it is updated or left alone. The row
            // counts as accepted and nothing new is created.
            if (FindUpdateByName(values[ID], values[LIB], values[VAR], position, rotation, values[OPTION]))
                return true;

            var libID = GetLibGV(values[ID], values[LIB], values[VAR]);
            // With no library entity and no rapid-prototype fallback, the row is deferred as a
            // splice task carrying the position and rotation, and counts as rejected.
            if (libID.isEmpty())
            {
                AddTaskNoConn(values[ID], values[LIB], values[VAR], position, rotation);
                return false;
            }

            SortedOccsConnector data = fact.CreateOccurrenceFromLibrary(libID.GUID, libID.Version, _organizer, false, ImportForm.ImportSettings.LinkType, false)
                                            as SortedOccsConnector;
            // The new occurrence goes into _undolist before setup, so it is tracked even if
            // CreateConn throws. In that case the exception message becomes an error task and the
            // row is rejected.
            _undolist.Add(data);
            try
            {
                CreateConn(data, position, rotation, values[ID], values[OPTION]);
                return true;
            }
            catch (Exception e)
            {
                _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, "Error in creating connector : {0}", e.Message));
            }
            return false;
        }

        /// <summary>
        /// Returns false only when no connector has this name. Otherwise the row counts as handled.
        /// When _update is set, the connector is moved if position or rotation differs, its option
        /// is applied, and its library part is replaced if the GUID differs. The version check runs
        /// only when that GUID branch did not return early.
        /// </summary>
        bool FindUpdateByName(string name, string libname, string libvariant, MathLib.Vector3 pos, MathLib.Vector3 rot, string option)
        {
            var foundConn = _organizer.GetOccurrenceByName(name, typeof(OccConnector), _caseSensitiveNames);
            if (foundConn == null)
                return false;
            if (_prevState != null)
                _prevState[foundConn.ID] = 1;

            OccConnector c = foundConn as OccConnector;
            if (_update)
            {
                var posDiff = new MathLib.Vector3(pos - c.Translation);
                // Rotation is compared only when the position matches. Either difference leads to
                // one setPositon call with both vectors, recorded in _replaces.
                if (posDiff.AllCloseToZero())
                {
                    posDiff = new MathLib.Vector3(rot - c.Rotation);
                    if (!posDiff.AllCloseToZero())
                    {
                        _tasks.Add(new TaskInfo(TASK_TYPE.INFO, _lrs_foundSetPos, name));
                        setPositon(c, pos, rot, true);
                    }
                }
                else
                {
                    _tasks.Add(new TaskInfo(TASK_TYPE.INFO, _lrs_foundSetPos, name));
                    setPositon(c, pos, rot, true);
                }

                IUndoable opt = setOption(c, option);
                // Only a non-null undoable option change is kept for undo.
                if (opt != null)
                    _replaces.AddCommand(opt);
                var libID = GetLibGV(name, libname, libvariant);
                var conngv = new GUIDVer(c.LibID, c.LibVersion);

                // A missing library entry leaves the existing connector in place but queues a
                // splice task with Invalid vectors, so AddTaskNoConn does not set its position.
                if (libID.isEmpty())
                    AddTaskNoConn(name, libname, libvariant, MathLib.Vector3.Invalid, MathLib.Vector3.Invalid);
                else if (libID.GUID != conngv.GUID)
                {
                    // Only the GUID is compared, so a newer version of the same part falls through
                    // to CheckVersion. The result is true even if the replace fails, since the
                    // name was found.
                    if (Replace(c, libID, libname, option))
                        _tasks.Add(new TaskInfo(TASK_TYPE.INFO, _lrs_foundOtherPart, name));
                    return true;
                }

            }
            if (_checkversion)
                CheckVersion(c, option);

            return true;
        }

        GUIDVer GetLibGV(string name, string libname, string variant)
        {
            // Searches every category type in the connector group for the library and variant.
            GUIDVer res = getLibent(libname, variant, CategoryTypeExtension.GetTypes(ct => ct.IsInConnectorGroup()).ToArray());

            // With rapid prototyping enabled, an empty lookup falls back to the project's
            // configured rapid-prototype connector.
            if (_useRapidProto && res.isEmpty())
            {
                res = FlexProject.CurrentProject.LibraryPool.GetEntityRPConnector(_organizer.Project.Settings.RPConnectorDefinition, ConnectableObjectType.Connector).GuidVer;
            }

            return res;
        }

        void AddTaskNoConn(string name, string libname, string variant, MathLib.Vector3 position, MathLib.Vector3 rotation)
        {
            _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, _lrs_cannotfindInLib, libname));
            // The splice task is the last one added, which is why _outputTasks[Count - 1] reaches
            // it below.
            _outputTasks.Add(new AddConnSpliceTask(_organizer, new Import.ImportItems.ItemID(name, libname, variant), _useRapidProto, _caseSensitiveNames));
            // Position, rotation and link handling are set only when both vectors are valid.
            if (position.IsValid() && rotation.IsValid())
            {
                ((AddOccTasks)_outputTasks[_outputTasks.Count - 1]).SetPosRot(position, rotation);
                ((AddOccTasks)_outputTasks[_outputTasks.Count - 1]).SetAttachedPartsHandling(ImportForm.ImportSettings.LinkType, false);
            }
        }

        void CheckVersion(OccConnector c, string option)
        {
            // Skips when no library provider exists, no highest version is found, or the connector
            // already has it.
            if (!LibrarySystem.LibraryProviderExists )
                return;
            var newPart = LibrarySystem.Provider.GetHighestVersionPart(c.LibID);
            if (newPart == null || c.LibVersion == newPart.Version)
                return;
            // The info task is added unless the replacement was canceled.
            if (Replace(c, newPart.GuidVer, newPart.Name, option))
                _tasks.Add(new TaskInfo(TASK_TYPE.INFO, _lrs_foundCheckVersion, c.Name));
        }

        bool Replace(OccConnector c, GUIDVer gv, string libname, string option)
        {
            // Runs a replace command with rendering turned off.
            var cmd = new CmdD3DReplaceConnector(_organizer, null);
            cmd.PartGuidVer = gv;
            cmd.Items.Add(c);
            cmd.AllowRender = false;
            cmd.Execute();
            // A finished replacement goes into _replaces for undo. A canceled one gives a critical
            // task and false, and any other state returns true without being recorded.
            if (cmd.IsFinished)
                _replaces.AddCommand(cmd);
            else if (cmd.IsCanceled)
            {
                _tasks.Add(new TaskInfo(TASK_TYPE.CRITICAL, _lrs_Cannotreplace, c.Name, libname, cmd.FailMessage));
                return false;
            }
            return true;
        }

        void CreateConn(SortedOccsConnector sortedConn, MathLib.Vector3 pos, MathLib.Vector3 rot, string name, string options)
        {
            OccConnector c = sortedConn.Occurrence as OccConnector;
            c.Name = name;
            // Name, connector relations and option are set before graphics load.
            RelationsContructor.SetupConnector(_organizer, sortedConn, true);
            setOption(c, options);

            c.LoadGraphics();
            c.AttachGraphics(ParentRenderable);
            // Position is applied after AttachGraphics with addtolist false, so these transforms
            // stay out of _replaces. FinalizeLoadGraphic runs last.
            setPositon(c, pos, rot, false);
            c.FinalizeLoadGraphic();
        }

        void setPositon(BaseGraphOccWsp c, MathLib.Vector3 pos, MathLib.Vector3 rot, bool addtolist)
        {
            // For new connectors (addtolist false), the graphics of their slaved occurrences are
            // first attached to the current scene.
            if (!addtolist)
            {
                foreach (var o in c.ParentOrganizer.GetSlavedOccs(c))
                {
                    var d = o as QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseGraphOccWsp;
                    if (d != null)
                        d.AttachGraphics(_organizer.CurrentView.Scene);
                }
            }

            // Translation and rotation are separate transform commands, with translation first.
            // Only with addtolist true are both kept in _replaces so Undo and Redo reverse them.
            var cmd = new CmdD3DTransform(_organizer, c, pos, TransformTypeDesigner.Translation,
                   false, false, true);
            cmd.Execute();
            if (addtolist)
                _replaces.AddCommand(cmd);
            cmd = new CmdD3DTransform(_organizer, c, rot, TransformTypeDesigner.Rotation,
                    false, false, true);
            cmd.Execute();
            if (addtolist)
                _replaces.AddCommand(cmd);
        }
    }
}
