/*
 * Regenerates the BOM annotation balloons of a nailboard or cable drawing as one undoable step.
 * Execute indexes the drawing's BOM report by library key and its accessory report by OrigID. It
 * then lets BOMAnnotationUtilities fill two lists: annotations it created, and annotations that
 * Undo adds back and Redo removes again. Undo captures a relation snapshot for each entry before
 * changing it, and Redo replays those snapshots by the same index. Execute, Undo and Redo
 * therefore must run in that order on the same lists.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Actuator.Commands.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DInsertBOMAnnotations : BasePointCommand
    {
       private Flex2DDrawing _drawing;

        /// <summary>
        /// Annotations created by the generation; the list is built anew in each Execute.
        /// </summary>
        private List<OccNBOMAnnotation> _newBOMAnns;
        /// <summary>
        /// Annotations that Undo puts back into the drawing and Redo takes out again.
        /// </summary>
        private List<OccNBOMAnnotation> _oldBOMAnns;

        /// <summary>
        /// One entry per element of _newBOMAnns, in the same order, with null where the annotation
        /// is null, so Redo can find each snapshot by list index.
        /// </summary>
        private List<Dictionary<BaseOccurrence, RelSnapshot>> _relSnapshotsNew;
        private List<Dictionary<BaseOccurrence, RelSnapshot>> _relSnapshotsOld;
        public IEnumerable<OccNBOMAnnotation> NewBomAnnotations
        {
            get { return _newBOMAnns; }
        }

        public CmdN2DInsertBOMAnnotations(Flex2DDrawing drawing)
            : base(drawing.CurrentView)
        {
            // The command is marked as not repeatable.
            _repeatable = false;
            _drawing = drawing;
        }

        public override void Dispose()
        {
            _relSnapshotsNew = _relSnapshotsOld = null;
            _newBOMAnns.Clear();
            _oldBOMAnns.Clear();
            _newBOMAnns = _oldBOMAnns = null;

            base.Dispose();
        }

        public override void Execute()
        {
            // Other running and suspended commands are stopped before generation; Finish wakes the
            // suspended ones again.
            _invoker.KillAllRunningAndSuspendedCommands(this);

            base.Execute();

            _newBOMAnns = new List<OccNBOMAnnotation>();
            _oldBOMAnns = new List<OccNBOMAnnotation>();

            // Only the first report entry per library key is kept, so a key seen twice maps to the
            // earlier entry.
            Dictionary<string, ReportEntryLight> bomReportDictForBomAnns = new Dictionary<string, ReportEntryLight>();
            foreach (var bomReportEntry in _drawing.BOMReport)
            {
                var bomReportEntryKey = bomReportEntry.GetLibKey();
                if (!bomReportDictForBomAnns.ContainsKey(bomReportEntryKey))
                {
                    bomReportDictForBomAnns.Add(bomReportEntryKey, bomReportEntry);
                }
            }

            var accessoryReportDictforBomAnns = new Dictionary<string, ReportEntryLight>();
            foreach (var accessoryEntry in _drawing.AccessoryReport)
            {
                var key = accessoryEntry.OrigID;
                // Accessory entries with a null OrigID are left out, because a dictionary cannot
                // hold a null key; for repeated IDs the first entry wins.
                if (key != null && !accessoryReportDictforBomAnns.ContainsKey(key))
                {
                    accessoryReportDictforBomAnns.Add(key, accessoryEntry);
                }
            }

            // A drawing that is neither a nailboard nor a cable drawing leaves both lists empty,
            // so nothing is updated or rendered.
            if (_drawing is FlexNailboard)
                BOMAnnotationUtilities.GenerateAnnotations((FlexNailboard)_drawing, new HashSet<string>(), bomReportDictForBomAnns, accessoryReportDictforBomAnns, _newBOMAnns, _oldBOMAnns);
            else if (_drawing is FlexCableDrawing)
                BOMAnnotationUtilities.GenerateAnnotations((FlexCableDrawing)_drawing, new HashSet<string>(), bomReportDictForBomAnns, accessoryReportDictforBomAnns, _newBOMAnns,_oldBOMAnns);

            // Each new balloon fills its content before the view is redrawn.
            _newBOMAnns.ForEach(balloon => balloon.UpdateContent(true));

            if (_newBOMAnns.Count > 0)
                _drawing.CurrentView.Render();

            Finish();
        }

        public override void Undo()
        {
            _relSnapshotsNew = new List<Dictionary<BaseOccurrence, RelSnapshot>>();
            _relSnapshotsOld = new List<Dictionary<BaseOccurrence, RelSnapshot>>();
            for (int i = 0; i < _newBOMAnns.Count; i++)
            {
                if (_newBOMAnns[i] != null)
                {
                    // The snapshot is taken while the annotation is still in the drawing, before
                    // its graphics are detached and it is removed.
                    _relSnapshotsNew.Add(_drawing.CreateRelationSnaphotOcc1Level(_newBOMAnns[i], null, null));

                    _newBOMAnns[i].DetachGraphics();
                    _drawing.RemoveOccurrence(_newBOMAnns[i]);
                }
                else
                {
                    // The null placeholder keeps snapshot indexes aligned with _newBOMAnns.
                    _relSnapshotsNew.Add(null);
                }
            }

            for (int i = 0; i < _oldBOMAnns.Count; i++)
            {
                if (_oldBOMAnns[i] != null)
                {
                    // The old annotation's snapshot is taken before it is added back, and it is
                    // kept at the same index for Redo.
                    _relSnapshotsOld.Add(_drawing.CreateRelationSnaphotOcc1Level(_oldBOMAnns[i], null, null));

                    _drawing.AddOccurrence(_oldBOMAnns[i]);
                    _oldBOMAnns[i].AttachGraphics(null);
                }
                else
                {
                    _relSnapshotsOld.Add(null);
                }
            }
            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            for (int i = 0; i < _newBOMAnns.Count; i++)
            {
                if (_newBOMAnns[i] != null)
                {
                    // Relations are restored from the snapshot before the annotation goes back
                    // into the drawing and regains its graphics.
                    _drawing.RestoreRelationSnapshotOcc(_relSnapshotsNew[i], _drawing);

                    _drawing.AddOccurrence(_newBOMAnns[i]);
                    _newBOMAnns[i].AttachGraphics(null);
                }

            }

            for (int i = 0; i < _oldBOMAnns.Count; i++)
            {
                if (_oldBOMAnns[i] != null)
                {
                    // Restores the old annotation's relations as captured in Undo, then detaches
                    // its graphics and removes it, the reverse of the Undo steps.
                    _drawing.RestoreRelationSnapshotOcc(_relSnapshotsOld[i], _drawing);

                    _oldBOMAnns[i].DetachGraphics();
                    _drawing.RemoveOccurrence(_oldBOMAnns[i]);
                }
            }

            _drawing.CurrentView.Render();
        }

        public override void Finish()
        {
            base.Finish();

            _invoker.AwakeSuspendCommands(this);
        }

        public override object Clone()
        {
            return null;
        }
    }
}
