/*
 * Ties a 2D coating point to the start or end node of the wire it sits on, after the base adapter
 * has made its relations for additional occurrences. The wire is the one control path of the point
 * that is an IOccCWire. That wire's path control points decide whether the coating point is the
 * first, the last, or both.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using Designer = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    using CableDrawing = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

    internal class CoatingPointAdapter : BaseAdapter
    {
        public override void CreateRelationsshipsForAdditionalOccs(BaseOccurrence occ2D, CableDrawing.OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            base.CreateRelationsshipsForAdditionalOccs(occ2D, cableUnit, designer3D, designer2D, occTracker);

            CableDrawing.OccCCoatingPoint occ = occ2D as CableDrawing.OccCCoatingPoint;
            if (occ != null)
            {
                //Получаем пути
                CableDrawing.Base.IOccCWire parentWire = occ.ControlPaths.SingleOrDefault(cPath => cPath is CableDrawing.Base.IOccCWire) as CableDrawing.Base.IOccCWire;
                // SingleOrDefault gives null when no path is a wire and throws if more than one
                // is, so a point must lie on at most one wire.
                if (parentWire != null)
                {
                    var path = parentWire as CableDrawing.OccCControlPath;
                    // A wire that is not an OccCControlPath yields an empty list, which makes both
                    // checks below fail and adds no relation.
                    List<CableDrawing.Base.OccCPoint> path_points = path != null ? path.GetPathControlPoints() : new List<CableDrawing.Base.OccCPoint>();
                    //если точка совпадает с началом пути, создаем отношение
                    if (path_points.Count > 0 && path_points[0].ID == occ.ID)
                    {
                        //Получаем начальный узел и создаем с ним отношение
                        CableDrawing.OccCNodeStart startNode = parentWire.StartNode;
                        if (startNode != null)
                        {
                            designer2D.AddOccOccRelation(occ, startNode, RelationType.ConnectsManySlaveToMaster, 0, GetRelationActions(RelationType.ConnectsManySlaveToMaster), false);
                        }
                    }
                    //если точка совпадает с концом пути, создаем отношение
                    if (path_points.Count > 0 && path_points[path_points.Count - 1].ID == occ.ID)
                    {
                        CableDrawing.OccCNodeEnd endNode = parentWire.EndNode;
                        if (endNode != null)
                        {
                            designer2D.AddOccOccRelation(occ, endNode, RelationType.ConnectsManySlaveToMaster, 0, GetRelationActions(RelationType.ConnectsManySlaveToMaster), false);
                        }
                    }
                }
            }
        }
    }
}
