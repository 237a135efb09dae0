/*
 * Maps a 3D leading part onto its 2D cable-drawing counterpart. It relates the 2D part to the 2D
 * end nodes of its leading points, copies library identity and per-point 2D placement data, builds
 * one temporary 2D virtual path per 3D leading path, and disposes the part's end nodes on removal.
 * Every override calls the base adapter first, so base relations and segment handling are done
 * before the leading-part work. If the 2D occurrence is not a leading part, or its 3D leading part
 * cannot be found through IDW, a method does nothing beyond the base call.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    /// <summary>
    /// Shared adapter for leading parts; LoopAdapter derives from it and adds loop-specific copying
    /// on top.
    /// </summary>
    class BaseLeadingPartAdapter : BaseAdapter
    {
        public override void CreateRelationsships(
            BaseOccurrence occ2D,
            OccCCableUnit cableUnit,
            FlexDesigner designer3D,
            FlexCableDrawing designer2D,
            OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D,occTracker);
            // A failed cast means this is not a leading part, and only the base relations are
            // created.
            OccCLeadingPartBase cLPBase = occ2D as OccCLeadingPartBase;
            if (cLPBase != null)
            {
                var LP = designer3D.GetOccurrenceByID(cLPBase.IDW) as OccLeadingPart;
                if (LP != null)
                {
                    // Each 3D leading point is matched to its 2D end node through IDW; points with
                    // no 2D end node get no relation. Each match gets an ObjectToPath relation
                    // with order 0 and the actions this adapter returns for that type.
                    foreach (var endNode in LP.AllLeadingPoints)
                    {
                        var cEndNode = designer2D.GetOccurrenceByIDW(endNode.ID) as OccCLeadingPartEndNode;
                        if (cEndNode != null)
                        {
                            designer2D.AddOccOccRelation(cLPBase, cEndNode, RelationType.ObjectToPath, 0, GetRelationActions(RelationType.ObjectToPath), false);
                        }
                    }
                }
            }
        }

        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D,OccCableUnit cableUnit3D, FlexDesigner designer3D,String elConfigId)
        {
            base.CopyProperties(occ3D, occ2D,cableUnit3D, designer3D,elConfigId);
            OccLeadingPart occ3DLP = occ3D as OccLeadingPart;
            OccCLeadingPartBase cLP = occ2D as OccCLeadingPartBase;

            if (occ3DLP != null && cLP != null)
            {
                // Library data is read from the 3D part's library entity; without a LeadingPart
                // entity, only the base properties are copied.
                var lib3DLeadPart = occ3DLP.GetLibEntity() as Core.LibEntities.LeadingPart;
                if (lib3DLeadPart != null)
                {
                    cLP.LibID = lib3DLeadPart.GUID;
                    cLP.LibVersion = (int)lib3DLeadPart.Version.ValueHolder.NumVal;
                    // A fresh list on every copy keeps repeated copies from piling up duplicate
                    // point entries.
                    cLP.LPoints = new LPRelationList();

                    // End points are added first with the last flag false, then start points with
                    // true, so LPoints holds all end points before all start points. Each entry
                    // takes its GUIDs, position and rotation from the library's 2D info for the
                    // point's OriginalRenderableID.
                    foreach (OccEndPointLeadingPart endPoint in occ3DLP.ParentOrganizer.GetSlavedOccs<OccEndPointLeadingPart,OccEndPointLeadingPart>(occ3DLP))
                    {
                        var tmpHAR = lib3DLeadPart.Get2DLPInfo(endPoint.OriginalRenderableID);
                        cLP.LPoints.Add(new LPRelation("unknown", endPoint.ID, tmpHAR.GUID3D, tmpHAR.GUID2D, tmpHAR.Position, tmpHAR.Rotation, false));
                    }

                    foreach (OccPointLeadingPart startPoint in occ3DLP.ParentOrganizer.GetSlavedOccs<OccPointLeadingPart,OccPointLeadingPart>(occ3DLP))
                    {
                        var tmpHAR = lib3DLeadPart.Get2DLPInfo(startPoint.OriginalRenderableID);
                        cLP.LPoints.Add(new LPRelation("unknown", startPoint.ID, tmpHAR.GUID3D, tmpHAR.GUID2D, tmpHAR.Position, tmpHAR.Rotation, true));
                    }
                }
            }
        }

        public override IEnumerable<BaseOccurrence> GenerateTemporaryOccurrences(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3d, FlexCableDrawing designer2d)
        {
            var tmpOccs = new List<BaseOccurrence>();

            // Base call to handle segments temp occurrences
            tmpOccs.AddRange(base.GenerateTemporaryOccurrences(occ2D,cableUnit,designer3d,designer2d));

            OccCLeadingPartBase cLeadingPart = occ2D as OccCLeadingPartBase;
            if (cLeadingPart != null)
            {
                var LP = designer3d.GetOccurrenceByID(cLeadingPart.IDW) as OccLeadingPart;
                if (LP != null)
                {
                    // One 2D virtual path is created per 3D leading path and registered in the 2D
                    // designer before any relation refers to it.
                    foreach (OccVirtualLeadingPath lPath in LP.LeadingPaths)
                    {
                        OccCVirtualPath newCVirtualPath = new OccCVirtualPath(designer2d);
                        designer2d.AddOccurrence(newCVirtualPath);
                        newCVirtualPath.Name = lPath.Name;
                        newCVirtualPath.Length_VH = lPath.Length_VH.Clone();

                        tmpOccs.Add(newCVirtualPath);

                        // cPath-VPath
                        designer2d.AddOccOccRelation(cLeadingPart, newCVirtualPath, RelationType.ObjectToPathAssociation, 0, new List<RelationAction>(), false);

                        // The 3D path's association relations are sorted by ascending Order, and
                        // each one becomes an ObjectToPath relation to the 2D counterpart that
                        // keeps the same Order, so the 2D path lists its objects in the 3D
                        // sequence.
                        var rels = designer3d.GetSlaveRelationsOcc(lPath).Where(rel => rel.Type == RelationType.ObjectToPathAssociation).ToList();
                        rels.Sort((rel1, rel2) => rel1.Order <= rel2.Order ? -1 : 1);   // just for sure

                        for (var i = 0; i < rels.Count; i++)
                        {
                            // VPath-EndNode
                            designer2d.AddOccOccRelation(
                                newCVirtualPath,
                                designer2d.GetOccurrenceByIDW((rels[i].GetObject() as BaseOccurrence).ID) as BaseOccurrence,
                                RelationType.ObjectToPath,
                                rels[i].Order,
                                new List<RelationAction>(),
                                false);
                        }

                        // Each end node arrives as a tuple: Item1 is the 3D node, whose 2D
                        // counterpart is looked up, and Item2 is the order the relation receives.
                        var endNodes = CableDrawingUtilities.VirtPath3dGetEndNodes(lPath);
                        foreach (var endNode in endNodes)
                        {
                            // VPath-EndNode
                            designer2d.AddOccOccRelation(
                                newCVirtualPath,
                                designer2d.GetOccurrenceByIDW(endNode.Item1.ID) as BaseOccurrence,
                                RelationType.ObjectToPath,
                                endNode.Item2,
                                new List<RelationAction>(),
                                false);
                        }

                        // cPath-VPath
                        designer2d.AddOccOccRelation(cLeadingPart, newCVirtualPath, RelationType.ObjectToCableSegmentAssociation, 0, new List<RelationAction>(), false);

                        // Only control-path children that have a 2D counterpart are linked to the
                        // virtual path by PathToOccurrence.
                        foreach (var cPath in lPath.Children.Where(child => child is OccControlPath))
                        {
                            var cCpath = designer2d.GetOccurrenceByIDW(cPath.ID) as OccCControlPath;
                            if (cCpath != null)
                            {
                                designer2d.AddOccOccRelation(newCVirtualPath, cCpath, RelationType.PathToOccurrence, 0, new List<RelationAction>(), false);
                            }
                        }
                    }
                }
            }
            // The result holds the base temporary occurrences followed by the new virtual paths,
            // in leading-path order.
            return tmpOccs;
        }

        public override void RemoveAdditionalOccurrences(
            BaseOccurrence occ2D,
            OccCCableUnit cableUnit,
            FlexDesigner designer3D,
            FlexCableDrawing designer2D)
        {
            base.RemoveAdditionalOccurrences(occ2D,cableUnit,designer3D,designer2D);
            OccCLeadingPartBase cLp = occ2D as OccCLeadingPartBase;
            var occsToRemove = new List<BaseOccurrence>();
            if (cLp != null)
            {
                // Null end nodes are filtered out. The rest are gathered into a list first, so
                // disposal never runs while GetEndNodes is still being enumerated.
                cLp.GetEndNodes().WhereNotNull().ForEach(occ => occsToRemove.Add(occ));
            }

            foreach (var occToRemove in occsToRemove)
            {
                DisposeOccurrenceWithDecorators(occToRemove);
            }
        }
    }
}
