/*
 * Places a forked cable whose path runs through a list of snapped positions, building on the base
 * forked-cable placement. The constructor gives the base class only the first and last positions
 * as control points and keeps the full list for composing. Occurrence creation builds the cable
 * from the library and deactivates its wires. ComposeCable then turns each snapped position into a
 * control point and builds a polycylinder through them in order. Finally it connects the start and
 * end nodes of the cable graph and of each nested subpart graph to the first and last points, all
 * inside a single relations update.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.ProjectCore.Organization.Support;

using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceCableForkedWithCPsAHDynamic : CmdD3DPlaceCableForkedAHDynamic
    {
        /// <summary>
        /// Snapped positions in path order; the first and last are the cable ends, any others
        /// become intermediate points.
        /// </summary>
        private List<SnappedPositionData> _positionData;

        public CmdD3DPlaceCableForkedWithCPsAHDynamic(FlexDesigner designer, Cable libEntity, List<SnappedPositionData> data, LinkType linkType)
            : base(designer, PrepareData(libEntity, data), linkType)
        {
            _positionData = data;
        }

        /// <summary>
        /// For positions A, B, C the base receives control points A and C only; First and Last
        /// throw on an empty list.
        /// </summary>
        private static CreateCableData PrepareData(Cable libEntity, List<SnappedPositionData> positionData)
        {
            return new CreateCableData()
            {
                LibEnt = libEntity,
                ControlPoints = new Point3List(new[] { positionData.First().Position, positionData.Last().Position })
            };
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            SortedOccsCable occs = CreateOccurrenceFromLibrary() as SortedOccsCable;
            CmdD3DPlaceCableForkedAH.DeactivateWires(occs, null).Run();
            ComposeCable(occs);
            // The name is assigned only after the cable has been composed.
            occs.Occurrence.Name = _data.OccName;

            return occs;
        }

        protected virtual void ComposeCable(SortedOccsCable occs)
        {
            BaseMultiGraphOcc cableEntity = occs.Occurrence as OccCableForked;

            var scene = cableEntity.ParentOrganizer.CurrentView.Scene;
            cableEntity.CreateRoot(scene);

            var rel = new RelationsContructor(Designer, true);

            // Everything up to EndUpdate at the end of ComposeCable runs inside this update,
            // including the dimension update.
            rel.BeginUpdate();
            rel.SetupCable(occs);

            var cablesGraph = ((OccCable)cableEntity)?.GetTopCableEntity() as OccCablesSubpartGraph;
            List<OccControlPoint> controlPoints = new List<OccControlPoint>();
            int i = 0;
            foreach (var snappedPosition in _positionData)
            {
                ControlPointReference controlPoint;
                // Only end positions may attach to a snapped occurrence; intermediate positions
                // always get a new non-oriented control point.
                if (i == 0 || i == _positionData.Count - 1)
                {
                    if (snappedPosition.MasterOccurrence != null)
                    {
                        // A virtual pin resolves to its first parent super pin. Otherwise the
                        // occurrence is used as a super pin, or failing that as a special
                        // component.
                        controlPoint = snappedPosition.MasterOccurrence is OccVirtualPin ? (ControlPointReference)snappedPosition.MasterOccurrence.Parents.OfType<OccSuperPin>().FirstOrDefault() : (ControlPointReference)(snappedPosition.MasterOccurrence as OccSuperPin) ?? (ControlPointReference)(snappedPosition.MasterOccurrence as OccSpecialComponentBase);
                        SetupControlPoints(occs, cablesGraph, ref controlPoint, false);
                    }
                    else
                    {
                        // An end with no snapped occurrence gets a new control point at the raw
                        // position.
                        controlPoint = snappedPosition.Position;
                        SetupControlPoints(occs, cablesGraph, ref controlPoint, false);
                    }
                }
                else
                {
                    controlPoint = snappedPosition.Position;
                    SetupControlPoints(occs, cablesGraph, ref controlPoint, true);
                }
                
                // The list follows the order of _positionData, so its First and Last below are the
                // cable ends.
                controlPoints.Add(controlPoint.ControlPoint);
                i++;
            }

            cablesGraph.CreateRoot(scene);

            // The polycylinder runs through all collected control points in path order.
            var polycilynder = cablesGraph.CreatePolycylinder(controlPoints);

            polycilynder.CheckCPLines();

            cablesGraph.SetStartEndVectors(polycilynder.ID);

            // Every nested subpart graph gets its start and end nodes tied to the same two end
            // points as the top graph; First throws if a graph lacks such a node.
            cablesGraph.ChildrenFlat().OfType<OccCablesSubpartGraph>().ForEach(sc =>
            {
                OccNode.ConnectToPoint(Designer, sc.Children.OfType<OccNodeStart>().First(), controlPoints.First());
                OccNode.ConnectToPoint(Designer, sc.Children.OfType<OccNodeEnd>().First(), controlPoints.Last());
                sc.CreateRoot(scene);
            });

            OccNode.ConnectToPoint(Designer, cablesGraph.Children.OfType<OccNodeStart>().First(), controlPoints.First());
            OccNode.ConnectToPoint(Designer, cablesGraph.Children.OfType<OccNodeEnd>().First(), controlPoints.Last());

            cablesGraph.UpdateCPColorRadius();
            cablesGraph.InitColor(false);

            rel.CreateUpdateDimensionsRec(occs);
            rel.EndUpdate();
        }

        /// <summary>
        /// Creates a control point only when the reference does not already hold one. The new point
        /// is appended to the first subpart's ordered list and written back through cpRef.
        /// </summary>
        private void SetupControlPoints(SortedOccsCable occs, OccCablesSubpartGraph cableEntity, ref ControlPointReference cpRef, bool middlePoint)
        {
            // If the graph already has subpart graphs, new end points are multi-layer end points;
            // otherwise they are plain end points.
            var cableWasRouted = cableEntity.Children.OfType<OccCablesSubpartGraph>().Any();

            var radius = cableEntity.Radius;
            // New points take the cable's color when the takeover setting is on, else the studio
            // default color; the radius is always the cable's.
            var color = Designer.Settings.ControlPointTakeoverColor ? (FlexColor)cableEntity.Color : StudioSettings.Instance.DefaultColor;

            var ordered = occs.Subparts.First().Subordered;

            if(cpRef.ControlPoint == null)
            {
                OccControlPoint point;
                if (middlePoint)
                {
                    point = CreateControlPoint<OccNonOrientedControlPoint>(cpRef.Position, radius, color);
                }
                else
                {
                    point = cableWasRouted ? CreateControlPoint<OccMultiLayerEndPoint>(cpRef.Position, radius, color) : CreateControlPoint<OccEndPoint>(cpRef.Position, radius, color);
                }

                ordered.Add(new SortedOccurrences()
                {
                    Occurrence = point
                });

                cpRef = point;
            }
        }
    }
}
