/*
 * Creates a forked cable directly between two control points, without the interactive placement
 * steps. Its wires are first made latent, and then the cable's geometry is composed along a
 * polycylinder between the points. Any end point that does not exist yet is created at the stored
 * position and added to the sorted tree. After creation, conductive shields are handled by the
 * static helpers of the forked-cable command before the base step runs.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceCableForkedAHDynamic : CmdD3DCreateOccByLibEntityDynamic
    {
        protected readonly ControlPointReference _point1;
        protected readonly ControlPointReference _point2;

        protected readonly CreateCableData _data;

        /// <summary>
        /// Only the first and last control points become the two cable ends, and any points in
        /// between are ignored. With a single point, both ends refer to that same point.
        /// </summary>
        public CmdD3DPlaceCableForkedAHDynamic(FlexDesigner dsg, CreateCableData iData, LinkType lType = default(LinkType)) : base(dsg, iData.LibEnt, lType)
        {
            _data = iData;
            _point1 = (ControlPointReference)_data.ControlPoints.First<Point3>();
            _point2 = (ControlPointReference)_data.ControlPoints.Last<Point3>();
        }

        public CmdD3DPlaceCableForkedAHDynamic(FlexDesigner designer, Cable libEnt, Point3 p1, Point3 p2, LinkType linkType, string occName)
            : this(designer, new CreateCableData { LibEnt = libEnt, ControlPoints = new Point3List(p1, p2), OccName = occName }, linkType)
        {
        }

        /// <summary>
        /// The data is rebuilt from the references' positions, so _data.ControlPoints always holds
        /// exactly two points here.
        /// </summary>
        public CmdD3DPlaceCableForkedAHDynamic(FlexDesigner designer, LibEntity libEnt, ControlPointReference cpRef1, ControlPointReference cpRef2, LinkType linkType, string occName)
            : base(designer, libEnt, linkType)
        {
            _point1 = cpRef1;
            _point2 = cpRef2;

            _data = new CreateCableData
            {
                LibEnt = libEnt,
                ControlPoints = new Point3List(cpRef1.Position, cpRef2.Position),
                OccName = occName,
            };
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            var occs = base.CreateOccurrences() as SortedOccsCable;
            // Wires are made latent before ComposeCable runs, so only the graph subparts and the
            // shield wires are connected to the end points.
            CmdD3DPlaceCableForkedAH.DeactivateWires(occs).Run();

            ComposeCable(occs, _point1, _point2);

            occs.Occurrence.Name = _data.OccName;
            return occs;
        }

        protected override void AfterCreateOccurrences(SortedOccurrences sortedOcc)
        {
            // Shield replacement runs only for forked cables; base.AfterCreateOccurrences runs in
            // every case.
            if (sortedOcc is SortedOccsCable sortedOccsCable &&
                sortedOccsCable.Occurrence is OccCableForked occCableForked)
            {
                // The dictionary links each occurrence subpart to its sorted entry, so the replace
                // helper can find and swap entries in the sorted tree.
                var partsDict = new Dictionary<IOccCablesSubpart, SortedOccsCableSubpart>();
                sortedOccsCable?.GeneratedSortedSubPartsDict(partsDict);
                CmdD3DPlaceCableForked.ReplaceConductiveShieldToNonConductive(
                    occCableForked,
                    partsDict,
                    sortedOccsCable,
                    (cableShield) => { return !cableShield.IsConductive(); },
                    null);

                CmdD3DPlaceCableForked.UpdateOccurrenceAfterReplaceConductive(occCableForked, Designer, ParentRenderable, sortedOccsCable, base.HandleTreeviewUpdate);
            }
            base.AfterCreateOccurrences(sortedOcc);
        }


        private void ComposeCable(SortedOccsCable occs, ControlPointReference cpRef1, ControlPointReference cpRef2)
        {
            var baseMultiGraphOcc = occs.Occurrence as OccCableForked;
            var scene = baseMultiGraphOcc.ParentOrganizer.CurrentView.Scene;
            baseMultiGraphOcc.CreateRoot(scene);

            // BeginUpdate and EndUpdate bracket all relation changes; dimensions are recomputed
            // just before EndUpdate closes the batch.
            var rc = new RelationsContructor(Designer, true);
            rc.BeginUpdate();

            rc.SetupCable(occs);

            // The top cable entity must be an OccCablesSubpartGraph; the steps below use it
            // without a null check.
            var te = (baseMultiGraphOcc as OccCable)?.GetTopCableEntity() as OccCablesSubpartGraph;
            // Method SetupControlPoints may create new control points when they are missing, if so updates references for that created occurrences in cpRef1 and cpRef2
            SetupControlPoints(occs, te, ref cpRef1, ref cpRef2);

            OccControlPoint cp1 = cpRef1.ControlPoint;
            OccControlPoint cp2 = cpRef2.ControlPoint;

            te.CreateRoot(scene);

            // A single polycylinder spans cp1 to cp2; its ID sets the top entity's start and end
            // directions.
            var polyCyl = te.CreatePolycylinder(new OccControlPoint[] { cp1, cp2 });

            polyCyl.CheckCPLines();

            te.SetStartEndVectors(polyCyl.ID);

            // Every nested graph subpart and every shield wire gets its first start node tied to
            // cp1 and its first end node tied to cp2. First throws if a child lacks either node.
            te.ChildrenFlat<BaseOccurrence>().Where(s => s is OccCablesSubpartGraph || s is OccShieldWire).OfType<BaseMultiGraphOcc>().ForEach(sc =>
            {
                OccNode.ConnectToPoint(Designer, sc.Children.OfType<OccNodeStart>().First(), cp1);
                OccNode.ConnectToPoint(Designer, sc.Children.OfType<OccNodeEnd>().First(), cp2);
                sc.CreateRoot(scene);
            });

            OccNode.ConnectToPoint(Designer, te.Children.OfType<OccNodeStart>().First(), cp1);
            OccNode.ConnectToPoint(Designer, te.Children.OfType<OccNodeEnd>().First(), cp2);

            te.UpdateCPColorRadius();

            te.InitColor(false);

            rc.CreateUpdateDimensionsRec(occs);
            rc.EndUpdate();
        }

        protected void SetupControlPoints(SortedOccsCable occs, OccCablesSubpartGraph te, ref ControlPointReference cpRef1, ref ControlPointReference cpRef2)
        {
            // Nested graph children mark a multilayer cable, which needs OccMultiLayerEndPoint
            // instead of OccEndPoint.
            var multilayer = te.Children.OfType<OccCablesSubpartGraph>().Any();
            float rad = te.Radius;
            // New points take the top entity's radius, and take its color when the
            // ControlPointTakeoverColor setting is on; otherwise they get the studio default
            // color.
            FlexColor col = Designer.Settings.ControlPointTakeoverColor ? te.Color : StudioSettings.Instance.DefaultColor;

            // Created points are appended to the first subpart's Subordered list, so they belong
            // to the sorted tree returned by CreateOccurrences.
            var newOccsControlPoints = occs.Subparts.First().Subordered;
            // A reference that already points at a control point is left unchanged; only missing
            // points are created and written back through ref.
            if (cpRef1.ControlPoint is null)
            {
                var cp1 = multilayer ? CreateControlPoint<OccMultiLayerEndPoint>(cpRef1.Position, rad, col) : CreateControlPoint<OccEndPoint>(cpRef1.Position, rad, col);
                newOccsControlPoints.Add(new SortedOccurrences() { Occurrence = cp1 });
                cpRef1 = cp1;
            }
            if (cpRef2.ControlPoint is null)
            {
                var cp2 = multilayer ? CreateControlPoint<OccMultiLayerEndPoint>(cpRef2.Position, rad, col) : CreateControlPoint<OccEndPoint>(cpRef2.Position, rad, col);
                newOccsControlPoints.Add(new SortedOccurrences() { Occurrence = cp2 });
                cpRef2 = cp2;
            }
        }
        
        protected OccControlPoint CreateControlPoint<T>(Point3 pos, float rad, FlexColor col) where T : OccControlPoint
        {
            // Each point is created with an R3DEndPoint renderable under this command's parent
            // renderable.
            return OccControlPoint.CreatePointOcc<T, R3DEndPoint>(Designer, pos, rad, col, ParentRenderable);
        }
    }
}
