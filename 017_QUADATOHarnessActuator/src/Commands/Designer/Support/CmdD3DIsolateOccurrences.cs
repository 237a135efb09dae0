/*
 * Isolates a chosen set of occurrences by deleting the organizer's other deletable occurrences
 * through one CmdDeleteOcc. The command keeps that CmdDeleteOcc so Undo, Redo and Dispose can be
 * passed to it. Execute first widens the keep set with the bundles crossing any kept control path.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer.Support
{
    using System.Collections.Generic;
    using System.Linq;

    using QUADATO.Harness.Actuator.Commands.BaseCommands;
    using QUADATO.Harness.Actuator.Commands.CommonOcc;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Core.Commands.Recordable;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    public class CmdD3DIsolateOccurrences : BasePointCommand
    {
        BaseOccurrence[] _occs2keep;
        CmdDeleteOcc _delCmd;
        FlexDesigner _designer;

        public CmdD3DIsolateOccurrences(FlexDesigner designer, IEnumerable<BaseOccurrence> startOccs,
            IRenderable parent = null)
            :base(designer.CurrentView, parent)
        {
            _designer = designer;

            // Copied to an array so Execute and Clone work on a fixed set.
            _occs2keep = startOccs.ToArray();

            _repeatable = false;
        }

        public override void Execute()
        {
            base.Execute();
            
            // For each kept OccControlPath, the crossing bundles of its routing relation path are
            // also kept.
            BaseOccurrence[] occ2keep = _occs2keep.Concat(_occs2keep.OfType<OccControlPath>()
                .Select(path => path.GetForRouting_RelationPath<OccControlPath>())
                .SelectMany(path => path.GetAllCrossingBundles())).Distinct().ToArray();

            // An occurrence is deleted only if it is not kept, is independent, allows deletion,
            // and its FakeDelete result shares nothing with the keep set.
            BaseOccurrence[] occ2del = _designer.GetOrganizerOccurrences().Except(occ2keep)
                .Where(occ => occ.Independent && !occ.DisabledActions.HasFlag(OccurrenceActionType.Delete))
                .Where(occ => occ.FakeDelete().Intersect(occ2keep).IsNullOrEmpty()).Distinct().ToArray();

            _delCmd = new CmdDeleteOcc(_designer, occ2del, true);
            _delCmd.Execute();

            Finish();
        }

        public override void Undo()
        {
            // _delCmd is null until Execute has run, and then only the base command is undone or
            // redone.
            if (_delCmd != null)
            {
                _delCmd.Undo();
            }

            base.Undo();
        }

        public override void Redo()
        {
            if (_delCmd != null)
            {
                _delCmd.Redo();
            }

            base.Redo();
        }

        public override void Dispose()
        {
            if (_delCmd != null)
            {
                _delCmd.Dispose();
            }

            _occs2keep = null;

            base.Dispose();
        }

        public override object Clone()
        {
            return new CmdD3DIsolateOccurrences(this._designer, this._occs2keep, ParentRenderable);
        }
    }
}
