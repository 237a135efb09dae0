/*
 * Turns a selection of control points into a batch of recordable sub-commands that put a new
 * library part at each old point's place on its control path. CreateCommandBatch groups the points
 * by the key their owning path reports and sorts each group by index. For each point it queues the
 * subclass's placement command from CreateReplaceCommand, then group-relation inheritance,
 * property merging and deletion of the old point. ASubcommandFinished runs between these
 * sub-commands and hands each newly placed occurrence to the relation step that follows it.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    /// <summary>
    /// Class providing replace features for the control points.
    /// </summary>
    public abstract class CmdD3DReplaceControlPointsR : CmdD3DReplaceMulticmdBaseR
    {
        /// <summary>
        /// Constructor of the control point replace command.
        /// </summary>
        public CmdD3DReplaceControlPointsR()
        {

        }

        /// <summary>
        /// Constructor of the replace command for the control points.
        /// </summary>
        /// <param name="org">currently used organizer</param>
        /// <param name="bmk">list of bookmarks of the selected components to be replaced</param>
        /// <param name="cat">accepted categories</param>
        public CmdD3DReplaceControlPointsR(FlexBaseOrganizer org, BookmarkList bmk, CategoryType[] cat) : base(org, bmk, cat) { }

        /// <summary>
        /// This method is called everytime user wants to replace something. 
        /// </summary>
        /// <returns></returns>
        protected override CommandBatch<Command> CreateCommandBatch()
        {
            CommandBatch<Command> batch = new CommandBatch<Command>(4);

            List<OccControlPoint> occs = _selectedChilds.OfType<OccControlPoint>().ToList();
            Dictionary<string, List<Tuple<BaseOccurrence, OccControlPoint, int>>> grouped = new Dictionary<string, List<Tuple<BaseOccurrence, OccControlPoint, int>>>();

            foreach (OccControlPoint op in occs)
            {
                // Only points with a control path among their masters are replaced; points without
                // one get no commands and stay in the design.
                OccControlPath cp = _org.GetMasterOccs(op).OfType<OccControlPath>().FirstOrDefault();
                if (cp != null)
                {
                    // The first entry of the path's lookup supplies both the grouping key and the
                    // point's index under that key.
                    var placeType = cp.GetOrderOfControlPoint(op.ID).FirstOrDefault();
                    string type = placeType.Key;
                    int order = placeType.Value;
                    Tuple<BaseOccurrence, OccControlPoint, int> tuple = new Tuple<BaseOccurrence, OccControlPoint, int>(cp, op, order);
                    List<Tuple<BaseOccurrence, OccControlPoint, int>> list;
                    if (grouped.TryGetValue(type, out list))
                    {
                        list.Add(tuple);
                    }
                    else
                    {
                        grouped.Add(type, new List<Tuple<BaseOccurrence, OccControlPoint, int>>() { tuple });
                    }
                }
            }
            foreach (var group in grouped)
            {
                // Within each key the points are placed by ascending index, so values 3, 1, 2 are
                // processed as 1, 2, 3; the order between different keys follows the dictionary's
                // enumeration.
                foreach (var tuple in group.Value.OrderBy(t => ((IControlPathIndexable)t.Item1).GetOrderOfControlPoint(t.Item2.ID).FirstOrDefault().Value).ToList())
                {
                    TransformationInput transformationInput = null;
                    OccControlPoint op = tuple.Item2;
                    BaseOccurrence cp = tuple.Item1;
                    // Flat points get a full pose: a translation to their path point composed with
                    // the rotation from the default flat-point orientation to their own. In the 3D
                    // model environment that orientation is first brought into the XY plane.
                    // Non-oriented points get a translation to their center only, and any other
                    // point passes a null transformation.
                    if (op is IFlatPoint)
                    {
                        IFlatPoint flat = (IFlatPoint)op;
                        var orient = flat.OrientationIn;
                        if (IsInEnvironment(CmdRunEnv.model3D))
                        {
                            orient = Graphics.Renderables.Lib3D.R3DFlatPath.TransformToXYplane(orient);
                        }
                        transformationInput = new TransformationInput(Matrix4.FromTranslation(flat.PathPoint.ToVector3()) * Matrix4.FromRotation(Graphics.Renderables.Lib3D.R3DFlatPoint.DEFAULT_ORIENTATION, orient));
                    }
                    else if (op is OccNonOrientedControlPoint)
                    {
                        transformationInput = new TransformationInput(Matrix4.FromTranslation((Vector3)op.Center));
                    }
                    BaseRecordableCommand resultCmd = CreateReplaceCommand();
                    OccLabel lb = op as OccLabel;

                    // A label with customized text keeps that text on the new label, but only when
                    // the subclass places labels through CmdD3DPlaceLabelR.
                    if (lb != null && lb.CustomizedText && resultCmd is CmdD3DPlaceLabelR)
                    {
                        ((CmdD3DPlaceLabelR)resultCmd).CustomizedLabelText = lb.LabelText;
                    }

                    // The new part takes the old point's name and is placed on the same path,
                    // under the same key and at the same index as the old point.
                    batch.AddCommand(resultCmd, new Input[] { new LibraryPartInput(PartGuidVer),
                                                              new NameInput(op.Name),
                                                              new CPathPositionInput(RecordableCommandsUtil.GetOccInput(cp, null), transformationInput, group.Key, ((IControlPathIndexable)cp).GetOrderOfControlPoint(op.ID).FirstOrDefault().Value )
                    });
                    // The relation step gets only its source here; its target is added in
                    // ASubcommandFinished once the placement has created the new occurrence.
                    batch.AddCommand(
                        new CmdD3DInheritGroupRelations(_org).WithInput(
                            RecordableCommandsUtil.GetOccInput(op, "SourceOccurrence")),
                        null);

                    // Merging and deletion are queued after the placement, so the old point still
                    // exists while its properties are merged; the merge command is created with
                    // the old point only.
                    batch.AddCommand(new CmdD3DMergeOccurrencesProperties(_org as FlexDesigner, op, null), null);
                    batch.AddCommand(new CmdDeleteOcc(_org, op, false), null);
                }
            }
            return batch;
        }

        /// <summary>
        /// Runs after each sub-command of the batch. When a CmdD3DPlaceLibControlPointsR has
        /// finished and the next command is the relation step, it passes the created occurrence as
        /// that step's "Occurrence" input before the base handling continues.
        /// </summary>
        protected override void ASubcommandFinished(object sender, SubCommandFinishEventArgs e)
        {
            if ((e.Command as CmdD3DPlaceLibControlPointsR) != null && e.NextCommand as CmdD3DInheritGroupRelations != null)
            {
                ((CmdD3DInheritGroupRelations)e.NextCommand).WithInput(RecordableCommandsUtil.GetOccInput(((CmdD3DPlaceLibControlPointsR)e.Command).CreatedOccurrence, "Occurrence"));
            }
            base.ASubcommandFinished(sender, e);
        }

        /// <summary>
        /// Method to check wether an occurrence may be selected for replace.
        /// </summary>
        /// <param name="occ">occurrence to be selected</param>
        /// <returns>true if the occurrence is a control point</returns>
        public override bool CanSelect(BaseOccurrence occ)
        {
            return occ is OccControlPoint; 
        }

        protected override List<BaseOccurrence> SelectOccsToReplace(IEnumerable<BaseOccurrence> selected)
        {
            // Filters the selection to control points; the second OfType only widens the element
            // type to BaseOccurrence for the returned list.
            return selected.OfType<OccControlPoint>().OfType<BaseOccurrence>().ToList();
        }

        protected override string CsdOccSel
        {
            get
            {
                return "csdControlPoint";
            }
        }
    }
}
