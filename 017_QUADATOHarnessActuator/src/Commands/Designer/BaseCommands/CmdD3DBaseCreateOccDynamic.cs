/*
 * Base for commands that create occurrences in one step. Execute asks the subclass for the new
 * occurrences, lets AfterCreateOccurrences see them, stores them in the inherited list, and
 * finishes, or breaks when none were made. Undo removes them from the designer and Redo adds them
 * back, with their relations restored from a snapshot.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands
{
    public abstract class CmdD3DBaseCreateOccDynamic : CmdD3DBaseDynamic, ICreateOccCommand { 
        Dictionary<BaseOccurrence, RelSnapshot> _snap;

        public CmdD3DBaseCreateOccDynamic(FlexDesigner designer) :
            base(designer, null) { }

        /// <summary>
        /// Reports the first created occurrence, or null when there is none; assignments are
        /// ignored.
        /// </summary>
        public override BaseOccurrence Occurrence { get => _occurrences.Count > 0 ? _occurrences[0] : default; set {  } }
        public BaseOccurrence CreatedOccurrence => Occurrence;
        public SortedOccurrences CreatedOccurrenceSorted => (SortedOccurrences)Occurrence;

        public override void Execute() {
            base.Execute();
            var nocc = CreateOccurrences();
            // The hook runs before _occurrences is filled, so it must use its argument; a null
            // result leaves the list as it was.
            AfterCreateOccurrences(nocc);
            if (nocc != null) _occurrences = nocc.ToList();
            if (_occurrences != null && _occurrences.Count > 0) Finish();
            else Break();
        }
        public override void Undo() {
            // The relation snapshot is taken on the first Undo only, while the occurrences are
            // still in the designer, and is reused by every later Redo.
            if (_snap == null) {
                _snap = new Dictionary<BaseOccurrence, RelSnapshot>();
                foreach (var o in _occurrences) Designer.CreateRelationSnaphotOcc1Level(o, _snap, null);
            }
            // Graphics are detached before each occurrence is removed, and Redo reattaches them
            // after re-adding.
            foreach (var o in _occurrences) { o.DetachGraphics(); Designer.RemoveOccurrence(o); }
            base.Undo();
        }
        public override void Redo() {
            base.Redo();
            foreach (var o in _occurrences) { Designer.AddOccurrence(o); o.AttachGraphics(null); }
            Designer.RestoreRelationSnapshotOcc(_snap, null);
        }
        public override void Dispose() {
            if (_unDone) {
                // The occurrences themselves are disposed only when _unDone is set.
                foreach (var o in _occurrences) o.Dispose();
            }
            if (_snap != null) {
                _snap.Clear();
                _snap = null;
            }
            // Base disposal runs last because CmdD3DBaseDynamic.Dispose clears and nulls
            // _occurrences.
            base.Dispose();
        }
        protected abstract SortedOccurrences CreateOccurrences();
        protected virtual void AfterCreateOccurrences(SortedOccurrences sortedOcc) { }
    } //class CmdD3DBaseCreateOccDynamic
} //namespace
