/*
 * Creates, refreshes and retires BOM balloon annotations on nailboard and cable drawings by
 * matching drawing occurrences against BOM rows, keyed by library key, and accessory report rows,
 * keyed by IDW. Each GenerateAnnotations overload walks the drawing's library entities and checks
 * the entity's assembly and the report lookups. It then builds a balloon per hook-up occurrence,
 * updates the text of a matching existing balloon, or treats the balloons on those hook-ups as
 * outdated. The newly-added and updated lists are shared across the whole loop, and only balloons
 * in neither are removed. Creation runs through CreateAnnotationOccurrence, which resolves
 * accessories, rejects entries with nothing to show, builds the renderable, stacks it above the
 * previous balloon, and then registers hook-up and ballooned relations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Tools.BaseDrawing
{
    public static class BOMAnnotationUtilities
    {
        /// <summary>
        /// Offset from the balloon anchor to its text position in CreateBOMAnnotationRenderables,
        /// e.g. an anchor at (1, 1, 0) puts the text at (1.02, 1.05, 0).
        /// </summary>
        private const float DIFF_X = 0.02f;
        private const float DIFF_Y = 0.05f;
        
        /// <summary>
        /// Returns the key point farthest from leftBottom by squared 2D distance; the strict
        /// comparison keeps the earliest point on ties. Example: leftBottom (0,0) with key points
        /// (1,0), (0,3), (2,2) gives squared distances 1, 9, 8, so (0,3) is chosen. With no key
        /// points or an invalid leftBottom, leftBottom itself is returned.
        /// </summary>
        public static Point3 GetHookupPosition(Point3 leftBottom, IReadOnlyList<Point3> keyPoints)
        {
            if (keyPoints.Count > 0 && leftBottom.IsValid())
            {
                var hookup = keyPoints[0];
                var maxDist = Math2D.GetPointPointDistanceSquared(leftBottom, hookup);

                for (var i = 1; i < keyPoints.Count; i++)
                {
                    var dist = Math2D.GetPointPointDistanceSquared(leftBottom, keyPoints[i]);
                    if (dist > maxDist)
                    {
                        maxDist = dist;
                        hookup = keyPoints[i];
                    }
                }

                return hookup;
            }

            return leftBottom;
        }

        /// <summary>
        /// Hands every annotation to the matcher so it can reapply previously stored properties;
        /// the annotations sequence is enumerated once.
        /// </summary>
        public static void RestoreBomAnnotationProperties(IEnumerable<OccNBOMAnnotation> annotations, BomAnnotationMatcher annotationMatcher)
        {
            foreach (var annotation in annotations)
            {
                annotationMatcher.ApplyOldProperties(annotation);
            }
        }
        /// <summary>
        /// Nailboard pass over drawing library parts and bundles. Entities named in
        /// notCreateForThese are skipped entirely, so their balloons are neither created nor
        /// removed here. Newly created balloons are appended to newBalloons, and balloons disposed
        /// as outdated are appended to oldBalloons; either list may be null.
        /// </summary>
        public static void GenerateAnnotations(FlexNailboard nailboard,
            ISet<string> notCreateForThese, Dictionary<string, ReportEntryLight> bomRows, Dictionary<string, ReportEntryLight> accessoryRows,List<OccNBOMAnnotation> newBalloons, List<OccNBOMAnnotation> oldBalloons)
        {
            var parents = nailboard.GetOrganizerOccurrencesIs<IDrawingLibraryPart, IDrawingLibraryPart>().Cast<OccBaseNailboard>().ToList();
            parents.AddRange(nailboard.GetOrganizerOccurrences<OccNBundle, OccNBundle>());
            var newlyAddedBalloons = new List<OccNBOMAnnotation>();
            var updatedBalloons = new List<OccNBOMAnnotation>();

            // Disposes every balloon slaved to the given hook-ups unless this run already created
            // or updated it. Because the two lists grow during the loop, a balloon made for a
            // hook-up shared with an earlier entity survives a later entity's removal pass.
            void RemoveOutdatedBalloons(List<OccBaseNailboard> hookupOccs)
            {
                foreach (var hookupOcc in hookupOccs)
                {
                    var balloons = nailboard.GetSlavedOccs(hookupOcc).OfType<OccNBOMAnnotation>().ToList();
                    balloons.ForEach(occBOMAnn =>
                    {
                        if (occBOMAnn != null && !newlyAddedBalloons.Contains(occBOMAnn) && !updatedBalloons.Contains(occBOMAnn))
                        {
                            occBOMAnn.Dispose();
                            oldBalloons?.Add(occBOMAnn);
                        }
                    });
                }
            }

            foreach (var entity in parents)
            {
                if (notCreateForThese.Contains(entity.Name)) continue;
                //bom rows can contain two ent_ids for some entities when there is uncertainty in between when wires can actually 
                //belong to a connector
                var (libKey, idw) = ((entity as IDrawingLibraryPart)?.GetLibKey() ?? string.Empty, (entity as OccBaseNailWork)?.IDW ?? string.Empty);
                // Only the first assembly parent is considered; nested assemblies further up are
                // not checked.
                var assembly = entity.Parents.FirstOrDefault(ass => ass is OccNAssembly) as OccNAssembly;
                var assemblyInBom = false;
                // When the assembly has no library key, the entity's own key is looked up instead.
                if (assembly != null && bomRows.ContainsKey(assembly.GetLibKey() ?? libKey))
                {
                    assemblyInBom = true;
                }

                var occsHookup = new List<OccBaseNailboard>();

                // Library parts supply their own hook-up occurrences; a bundle is its own and only
                // hook-up.
                if (entity is IDrawingLibraryPart entityIDrwLibPart)
                {
                    occsHookup.AddRange(entityIDrwLibPart.GetBOMAnnParentOccs().Cast<OccBaseNailboard>().ToList());
                }
                else
                {
                    // Nailboard: for bundles which are not in BOM, balloon should be added to the 'unmounted part'
                    occsHookup.AddIfNotPresent(entity as OccNBundle);
                }

                // Decision order: assembly in BOM removes balloons; otherwise a BOM row by library
                // key wins over an accessory row by IDW, and no row at all removes balloons.
                if (!assemblyInBom)
                {
                    // Even with a BOM row, parts of an assembly that is not broken up in the BOM
                    // get no balloon; only a missing assembly or one with IsBreakUpINBOM set leads
                    // to creation.
                    if (bomRows.TryGetValue(libKey, out var bomRow))
                    {
                        // Assembly in BOM -> Don't show parts inside.
                        if (assembly != null && !assembly.IsBreakUpINBOM)
                        {
                            RemoveOutdatedBalloons(occsHookup);
                        }

                        // Assembly not in BOM -> show all parts in BOM.
                        else
                        {
                            CreateBomAnnotationsInNb(nailboard, occsHookup, entity, assembly, assemblyInBom, bomRow, newlyAddedBalloons, updatedBalloons);
                        }
                    }
                    // Check also accessory report.
                    else if (accessoryRows.TryGetValue(idw, out bomRow))
                    {
                        CreateBomAnnotationsInNb(nailboard, occsHookup, entity, assembly, assemblyInBom, bomRow, newlyAddedBalloons, updatedBalloons);
                    }
                    else
                    {
                        RemoveOutdatedBalloons(occsHookup);
                    }
                }

                // Assembly is in BOM -> all parts are included
                else
                {
                    RemoveOutdatedBalloons(occsHookup);
                }
            }

            // Only newly created balloons are reported; balloons whose text was updated stay out
            // of newBalloons.
            newBalloons?.AddRange(newlyAddedBalloons);
        }

        /// <summary>
        /// For each hook-up, either refreshes the text of the balloon already linking this hook-up
        /// to the annotated entity or creates a new one at the hook-up's default position. Creation
        /// is skipped when that position is invalid or the hook-up has no harness.
        /// </summary>
        private static void CreateBomAnnotationsInNb(FlexNailboard nailboard,
            IEnumerable<OccBaseNailboard> occsHookup, OccBaseNailboard annotatedOcc, OccNAssembly assembly,
            bool assemblyInBOM,
            ReportEntryLight bomRow, List<OccNBOMAnnotation> newlyAddedBalloons,
            List<OccNBOMAnnotation> updatedBalloons)
        {
            foreach (var occParent in occsHookup)
            {
                //Bom annotation might be already existing for this nailboard part.
                var occBalloons = nailboard.GetSlavedOccs(occParent).OfType<OccNBOMAnnotation>().ToList();
                // A balloon counts as existing only if both its hook-up master and its ballooned
                // occurrence match by ID, so one hook-up can carry several balloons for different
                // entities.
                var existingBomAnnotation = GetExistingBOMAnnotationForOcc(occBalloons, occParent, annotatedOcc);
                
                if (existingBomAnnotation is null)
                {

                    var occHarness = occParent.GetHarness();
                    var harnessScale = occHarness.HarnessScale.GetScaleRate();
                    // The position is divided by the harness scale rate here, and the finished
                    // annotation is scaled about the origin by the same rate, which brings it back
                    // to the default hook-up position.
                    var pos = occParent.GetHookUpDefaultPosition() / harnessScale;

                    if (pos.IsValid() && occHarness != null)
                    {
                        // The last existing balloon on this hook-up is passed so the new one can
                        // be stacked above it.
                        var occBomAnn = CreateAnnotationOccurrence(occParent, !assemblyInBOM && assembly != null,
                            annotatedOcc, bomRow, occBalloons.LastOrDefault(), nailboard, pos);
                        occBomAnn?.ScaleAroundCenter(Vector3.Zero, harnessScale);
                        if (occBomAnn != null)
                        {
                            // Set OccBOMAnnotation relations
                            CreateBomAnnotationsRelations(nailboard, occBomAnn, occParent,
                                annotatedOcc);
                            // Ties the balloon into the harness's derivation relations, in
                            // addition to the hook-up and ballooned relations set just before.
                            nailboard.AddDrawingDerivationRootRelation(occHarness, occBomAnn, occParent, false);
                            // Balloons on wires follow the wire's hook-up visibility by starting
                            // disabled when it is hidden.
                            if (occParent is OccNWireBase occWireBase)
                                occBomAnn.Disable = !occWireBase.GetHookUpVisibility();
                            newlyAddedBalloons.Add(occBomAnn);
                        }
                    }
                }
                else
                {
                    UpdateBalloonText(bomRow, existingBomAnnotation, updatedBalloons);
                }
            }
        }

        /// <summary>
        /// Used to obtain result in the merge task which removes references to annotations which are of entities which are no longer needed. Annotation dialog use this function AFTER calling GenerateAnnotation ON EVERY QUADATO.Harness.Core.Projects.Harness, but BEFORE PERFORMING CLEANUP!
        /// </summary>
        public static HashSet<string> GetEntitiesWithoutBomAnnotation(Flex2DDrawing drawing)
        {
            // Returns names of library entities that no balloon references as its ballooned
            // occurrence; entities sharing a name collapse into one entry in the set.
            var allEntities = drawing.GetLibEntities();
            var existingAnnotations = drawing.GetOrganizerOccurrences<OccNBOMAnnotation, OccNBOMAnnotation>();
            var ballooned = existingAnnotations.Select(balloon => balloon.BalloonedOccurrence).WhereNotNull();

            return allEntities.OfType<BaseOccurrence>().Except(ballooned).Select(entity => entity.Name).ToHashSet();
        }

        /// <summary>
        /// Cable drawing pass. Unlike the nailboard overload, outdated balloons are only collected
        /// during the loop and are detached and removed from the drawing at the end. That final
        /// sweep also covers any balloons already in oldBalloons when the method is called.
        /// </summary>
        public static void GenerateAnnotations(FlexCableDrawing cableDrawing,
            ISet<string> notCreateForThese, Dictionary<string, ReportEntryLight> bomRows, Dictionary<string, ReportEntryLight> accessoryRows,List<OccNBOMAnnotation> newBalloons, List<OccNBOMAnnotation> oldBalloons)
        {
            // Pins never get balloons, and neither do control points that have a connectable
            // object.
            bool Skip (IDrawingLibraryPart libEntity)
            {
                if (libEntity is OccCPin)
                    return true;

                if (libEntity is OccCControlPoint controlPointOccurrence && controlPointOccurrence.HasConnectableObject)
                    return true;

                return false;
            }

            //After bom entity creation, we should have everything in dictionary <libKey,bomRow>. Connector crossections should have more lib_keys, contact should have only one.
            var libEntities = cableDrawing.GetLibEntities().OfType<ICableDrawingLibEntity>().ToList(cableDrawing.OccurrencesCount / 4);
            var newlyAddedBalloons = new List<OccNBOMAnnotation>();
            var updatedBalloons = new List<OccNBOMAnnotation>();

            // Adds balloons on this entity's hook-ups to oldBalloons; the final sweep then decides
            // whether each one is kept or deleted.
            void CollectOldBalloons(IDrawingLibraryPart libEntity)
            {
                foreach (IDrawingGraphicalOccurrence hookupOcc in libEntity.GetBOMAnnParentOccs())
                {
                    cableDrawing.GetSlavedOccs(hookupOcc as BaseOccurrence).OfType<OccNBOMAnnotation>().ToList().ForEach(occBOMAnn =>
                    {
                        if (occBOMAnn != null && !(newBalloons?.Contains(occBOMAnn) ?? updatedBalloons.Contains(occBOMAnn)))
                        {
                            oldBalloons?.Add(occBOMAnn);
                        }
                    });
                }
            }

            foreach (var libOcc in libEntities)
            {
                if (Skip(libOcc))
                {
                    continue;
                }

                // For a bundle with surface protection the key is the protection's library key;
                // the IDW is empty when the entity is not a derived occurrence.
                var (libKeyOrMacro, idw) = GetLibKeyInCableDrawing(libOcc);

                // The assembly is the first parent that is a connectable object flagged as an
                // assembly.
                var assembly = (libOcc as BaseOccurrence).Parents.FirstOrDefault(ass =>
                    (ass is OccCConnectableObject) && (ass as OccCConnectableObject).IsAssembly) as OccCConnectableObject;

                var assemblyInBom = false;
                if (assembly != null && GetLibKeyInCableDrawing(assembly).Item1 is { } assemblyLibKey && bomRows.ContainsKey(assemblyLibKey))
                {
                    assemblyInBom = true;
                }

                if (!assemblyInBom)
                {
                    //If libOcc is bundle surface protection, do not create annotation for it. We have balloons only for bundle entity. 
                    if (assembly == null || !(libOcc is OccCAttachedPart))
                    {
                        
                        // The key can be null (see GetLibKeyInCableDrawing), so it is checked
                        // before the dictionary lookup.
                        if (libKeyOrMacro != null && bomRows.TryGetValue(libKeyOrMacro, out var bomRow))
                        {
                            CreateAnnotationInCd(cableDrawing, notCreateForThese, libOcc, assembly, bomRow, newlyAddedBalloons, updatedBalloons);
                        }
                        // Check also accessory report.
                        else if (idw is not null && accessoryRows.TryGetValue(idw, out bomRow))
                        {
                            CreateAnnotationInCd(cableDrawing, notCreateForThese, libOcc, assembly, bomRow, newlyAddedBalloons, updatedBalloons);
                        }
                        else
                        {
                            CollectOldBalloons(libOcc);
                        }
                    }

                }

                // Assembly is in BOM -> all parts are included
                else
                {
                    CollectOldBalloons(libOcc);
                }
            }

            // Iterates over a copy because entries are removed from oldBalloons inside the loop.
            oldBalloons?.ToList()?.ForEach(balloon =>
            {
                if (newlyAddedBalloons.Contains(balloon) || updatedBalloons.Contains(balloon))
                {
                    //Remove balloons from the list of balloons to delete, because the balloons are not to be deleted.
                    //These are newly created balloons or updated balloons which match label changes to the ones of the project.
                    oldBalloons?.Remove(balloon);
                }
                else
                {
                    //Delete unmatched balloons which are not needed and are outdated. They were not used in the update process. 
                    balloon.DetachGraphics();
                    cableDrawing.RemoveOccurrence(balloon);
                }
            });
            newBalloons?.AddRange(newlyAddedBalloons);
        }

        /// <summary>
        /// Unlike the nailboard variant, notCreateForThese is checked here per hook-up. Entities
        /// that are not cable drawing library entities are ignored.
        /// </summary>
        private static void CreateAnnotationInCd(FlexCableDrawing cableDrawing, ISet<string> notCreateForThese, IDrawingLibraryPart annotatedOcc,
            OccCConnectableObject assembly, ReportEntryLight bomRow, List<OccNBOMAnnotation> newlyAddedBalloons,
            List<OccNBOMAnnotation> updatedBalloons)
        {
            if (annotatedOcc is not ICableDrawingLibEntity cableDrawingOcc) return;

            foreach (var occParent in cableDrawingOcc.GetBOMAnnParentOccs())
            {
                if(notCreateForThese.Contains((annotatedOcc as INameable).Name)) continue;

                //Bom annotation might be already existing for this nailboard part.
                var occBalloons = cableDrawing.GetSlavedOccs(occParent as BaseOccurrence).OfType<OccNBOMAnnotation>().ToList();
                var existingBomAnnotation = GetExistingBOMAnnotationForOcc(occBalloons, occParent as BaseOccurrence, cableDrawingOcc);

                if(existingBomAnnotation is null)
                {
                    var positions = new List<Point3>();
                    OccCControlPathSegment moveBalloonSegment = null;

                    // A wire can yield several hook-up points, and a balloon is created at each
                    // valid one. A graph-based connectable gives its single default position, and
                    // any other hook-up type gives no positions, so it gets no new balloon.
                    if (occParent is IOccCWire wire)
                        positions = CableDrawingUtilities.WireGetBOMAnnotationHookUpPoints(wire, out moveBalloonSegment).ToList();
                    else if (occParent is OccCGraphBase connectable)
                        positions.Add(connectable.GetHookUpDefaultPosition());

                    // occBalloons is read once before the loop, so every balloon created here
                    // stacks relative to the same last pre-existing balloon on this hook-up.
                    var balloons = occBalloons;
                    foreach (var pos in positions)
                    {
                        if (!pos.IsValid()) continue;
                        //Place balloon for all contained cables in control path.
                        {
                            // A non-null assembly is passed as the "assembly not in BOM" flag,
                            // since the caller reaches this only when the assembly is not in the
                            // BOM.
                            existingBomAnnotation = CreateAnnotationOccurrence(occParent as BaseOccurrence, assembly != null,
                                cableDrawingOcc as BaseOccurrence, bomRow, 
                                balloons.LastOrDefault(), cableDrawing, pos);
                        
                        if (existingBomAnnotation != null)
                        {
                            // Set OccBOMAnnotation relations
                            CreateBomAnnotationsRelations(cableDrawing, existingBomAnnotation, occParent as BaseOccurrence,
                                cableDrawingOcc as BaseOccurrence);
                            
                            // Links the balloon to the entity's cable unit and sub-cable index.
                            cableDrawing.AddCableUnitOccRelation(cableDrawingOcc.GetCableUnit(),
                                        cableDrawingOcc.GetSubCableUnitIndex(), existingBomAnnotation);

                            newlyAddedBalloons.Add(existingBomAnnotation);
                        }
                        }
                    }
                }
                else
                {
                    UpdateBalloonText(bomRow, existingBomAnnotation, updatedBalloons);
                }
            }
        }
        /// <summary>
        /// Chooses the occurrence whose IDW is used to look up accessories; by default it is the
        /// hook-up occurrence. A later rule overrides an earlier one, so a cable fork element
        /// always maps to its top cable fork.
        /// </summary>
        private static BaseOccurrence GetOccForAccessories(BaseOccurrence occParent, BaseOccurrence libOcc,
            bool assemblyNotInBOMAndNotNull)
        {
            // When the library occurrence (e.g. a connector or a general component)
            // is part of an assembly which is not in the BOM, then we connect the
            // balloon to the library occurrence itself so that the balloon is visible.
            var occForAccessories = occParent;
            // Nailboard: group accessories also when not in BOM

            if (assemblyNotInBOMAndNotNull)
                occForAccessories = libOcc;

            // A control path end symbol on a connectable object defers to the connectable itself.
            if (occParent is OccCControlPathEndSymbol && libOcc is OccCConnectableObject)
                occForAccessories = libOcc;
            // If the nailboard part is a cable fork part use the occurrence
            // defining the top cable fork as the occurrence for accessories.
            if (libOcc is OccNCableForkElement cableForkElement)
                occForAccessories = cableForkElement.GetTopCableFork();

            return occForAccessories;
        }
        /// <summary>
        /// Creates the BOM hook-up relation, with the drawing's configured relation actions, from
        /// the hook-up occurrence to the balloon. It then records the annotated entity as the
        /// ballooned occurrence.
        /// </summary>
        private static void CreateBomAnnotationsRelations(Flex2DDrawing drawing2D, OccNBOMAnnotation occBomAnn, BaseOccurrence hookedOcc, BaseOccurrence annotatedOcc)
        {
            //Set OccBOMAnnotation relations
            drawing2D.AddOccOccRelation(hookedOcc, occBomAnn, RelationType.BOMHookUp,
                    0, drawing2D.GetRelActs(RelationType.BOMHookUp),
                    true);

            CreateBalloonedOccurrenceRelation(drawing2D, occBomAnn, annotatedOcc); 
        }
        /// <summary>
        /// Adds balloonedOcc (passed as parameter) as BalloonedOcc to OccNBOMAnnotation (occBomAnn)
        /// </summary>
        /// <param name="drawing2D">Occurrence action context</param>
        /// <param name="occBomAnn">OccNBOMAnnotation to which the balloonedOcc will be added</param>
        /// <param name="balloonedOcc">Occurrence to be added to occBomAnn</param>
        public static void CreateBalloonedOccurrenceRelation(Flex2DDrawing drawing2D, OccNBOMAnnotation occBomAnn, BaseOccurrence balloonedOcc)
        {
            // The ballooned relation carries no relation actions.
            drawing2D.AddOccOccRelation(balloonedOcc, occBomAnn, RelationType.THOrgNBOMRef, 0, Enumerable.Empty<RelationAction>(), false);
        }

        /// <summary>
        /// Returns null when the report entry and its accessories have no BOM number, or when the
        /// scene rejects the renderable. The occurrence is only added to the drawing after the
        /// scene accepts the renderable.
        /// </summary>
        private static OccNBOMAnnotation CreateAnnotationOccurrence(BaseOccurrence occParent, bool assemblyNotInBOMAndNotNull, 
            BaseOccurrence libOcc, 
            ReportEntryLight reportEntry, OccNBOMAnnotation lastAnnotation, Flex2DDrawing drawing, Point3 pos)
        {
            var occForAccessories = GetOccForAccessories(occParent, libOcc, assemblyNotInBOMAndNotNull);
            // Materialized as a list because ReportEntryFilter removes entries from it, and the
            // filtered list is what the renderable receives.
            var accRows = GetAccessoryReportRows(drawing, occForAccessories, reportEntry).ToList();

            if (!ReportEntryFilter(reportEntry, accRows))
            {
                return null;
            }

            var bomRenderable = CreateBOMAnnotationRenderables(drawing, pos, reportEntry, accRows);
            //Create balloon.
            if (drawing.CurrentView.Scene.Add(bomRenderable))
            {

                // Scale BOM annotation for current 2D drawing.
                if (lastAnnotation != null)
                {
                    // Compares the first child bounding boxes of the previous balloon and the new
                    // one. The text is shifted by the gap from the new box's bottom centre to the
                    // old box's top centre, so the new balloon sits directly above the old one. If
                    // either box is invalid, the text stays at its default offset.
                    var annotationNumberBox = Enumerable.FirstOrDefault(lastAnnotation.GetRenderable().Children)?.BoundingBox ?? Box.Invalid;
                    var baseBox = Enumerable.FirstOrDefault(bomRenderable.Children)?.BoundingBox ?? Box.Invalid;
                    if (annotationNumberBox.IsValid() && baseBox.IsValid())
                    {
                        //Move balloon nad slightly up above the first balloon so that they don't overlap
                        var diffToFirstBalloon = annotationNumberBox.CenterTopFront -
                                                            baseBox.CenterBottomFront;
                        bomRenderable.TextPosition += diffToFirstBalloon;
                    }
                }


                var occ = new OccNBOMAnnotation(drawing);
                drawing.AddOccurrence(occ);
                // Apply font from harness 3D.
                bomRenderable.FontUI = drawing.Project.Settings.DefaultTextFont2D;
                occ.AddRenderable(bomRenderable, drawing.CurrentView.Scene);
                occ.AssignLayer();

                return occ;
            }

            return null;
        }

        /// <summary>
        /// Mutates accessoryEntries by dropping rows without a BomNo property. It rejects only when
        /// the main entry also lacks BomNo, so a balloon with no number but with numbered
        /// accessories is still created.
        /// </summary>
        private static bool ReportEntryFilter(ReportEntryLight bomEntry, List<ReportEntryLight> accessoryEntries)
        {
            // Remove possible empty accessories.
            accessoryEntries.RemoveWhere(acc => !acc.Properties.ContainsKey("BomNo"));

            if (!bomEntry.Properties.ContainsKey("BomNo") && !accessoryEntries.Any())
            {
                return false; //We need to reject balloons when there are no Accessories and the main entry does not possess BOM number - nothing to show.
            }

            return true;
        }

        /// <summary>
        /// Sets the balloon text to the BomNo value, or to an empty string when the row has none.
        /// In both cases the balloon is recorded as updated, so the cleanup passes keep it.
        /// </summary>
        private static void UpdateBalloonText(ReportEntryLight reportEntry, OccNBOMAnnotation occBOMAnn, 
            List<OccNBOMAnnotation> updatedBalloons)
        {
            // If CD part is in BOM, update the text synchronizing with BOM.
            if (reportEntry.Properties.TryGetValue("BomNo", out var bomNumberProperty))
            {
                occBOMAnn.Text = bomNumberProperty.ValueString();
                updatedBalloons?.Add(occBOMAnn);
            }
            else
            {
                occBOMAnn.Text = string.Empty;
                updatedBalloons?.Add(occBOMAnn);
            }
        }

        /// <summary>
        /// Returns the first balloon whose hook-up master ID and ballooned occurrence ID both
        /// match, or null when none does.
        /// </summary>
        public static OccNBOMAnnotation GetExistingBOMAnnotationForOcc(List<OccNBOMAnnotation> occBOMAnnotations,
            BaseOccurrence hookedUpOcc,
            IIDentifiable balloonedOcc)
        {
            RedPillMod.Assert(hookedUpOcc != null && balloonedOcc != null, "alex.morgan", "HookedUp occurrence or ballooned occurrence is null. Bom balloon might be missing or wrong.");

            var existingBomAnnotation = occBOMAnnotations.FirstOrDefault(bomAnn =>
                    bomAnn.HookupMasterOccurrence?.ID == hookedUpOcc?.ID && bomAnn.BalloonedOccurrence?.ID == balloonedOcc?.ID);
            return existingBomAnnotation;
        }

        /// <summary>
        /// Picks the IDW used as the accessory report key. It uses the derived occurrence's IDW, or
        /// the IDW of an end symbol's connectable object, or else the BOM row's original ID with a
        /// logged warning.
        /// </summary>
        private static IEnumerable<ReportEntryLight> GetAccessoryReportRows(Flex2DDrawing drawing, BaseOccurrence occParent, ReportEntryLight bomRow)
        {
            // In case of accessory report its always derived occurrence (called foc).
            var focIDW = string.Empty;
            if (occParent is IDerivedDrawingOccurrence foc)
                focIDW = foc.IDW;
            // Not every control point changed to canonical form before the drawing was updated.
            else if (occParent is OccCControlPathEndSymbol symbol)
                focIDW = symbol.ConnectableObject.IDW;
            else
            {
                focIDW = bomRow.OrigID;
                Log.Warn("Obtaining accessories of occurrence, which is not derrived occurrence (is not IDerivedDrawingOccurrence). This might lead to wrong accessories being shown. IT IS VERY STRANGE, BECAUSE ONLY DERIVED OCCS SHOULD HAVE ACCESSORIES. ACCESSORIES ARE DEFINED IN 3D.");
            }

            return drawing.AccessoryReport.GetAccessoriesOf(focIDW);
        }

        /// <summary>
        /// Builds the balloon renderable from the drawing's current BOM annotation display
        /// settings. The text comes from the row's BomNo and is null when that property is missing.
        /// Accessory entries are sorted before being attached, and DrawAccessories is off.
        /// </summary>
        private static R2DBOMAnnotation CreateBOMAnnotationRenderables(Flex2DDrawing nailboard, Point3 pos, ReportEntryLight bomRow, IEnumerable<ReportEntryLight> accRows)
        {
            var textPosition = pos + new Vector3(DIFF_X, DIFF_Y, 0);
            bomRow.Properties.TryGetValue("BomNo", out var bomNo);
            var accessories = new BOMAccessoryRenderableEntryList();            
            foreach (var acc in accRows)
            {
                var accEntry = acc.CreateAccessoryRenderableEntry();
                accEntry.Quantity = -1;
                accessories.Add(accEntry);
            }

            accessories.SortEntries();

            //Create new balloon.
            var bomRenderable = new R2DBOMAnnotation(pos, textPosition, 0, bomNo?.ValueString(),
                nailboard.CurrentDisplayConfiguration.BomAnnotation.Font,
                nailboard.CurrentDisplayConfiguration.BomAnnotation.TextColor,
                (float)nailboard.CurrentDisplayConfiguration.BomAnnotation.LineWidth.NumVal, true,
                nailboard.CurrentDisplayConfiguration.BomAnnotation.FrameSettings.FrameType,
                nailboard.CurrentDisplayConfiguration.BomAnnotation.FrameSettings.EndType, accessories)
            {
                DrawAccessories = false
            };

            return bomRenderable;
        }
        /// <summary>
        /// Returns (library key, IDW). Bundles with surface protection use the protection's key;
        /// all other entities use their own key. The IDW falls back to an empty string for
        /// non-derived occurrences.
        /// </summary>
        private static (string, string) GetLibKeyInCableDrawing(IDrawingLibraryPart libEntityOccurrence)
        {
            if (libEntityOccurrence is OccCBundle occCBundle)
            {
                if (occCBundle.SurfaceProtection is {} surface)
                    return new ValueTuple<string, string>(surface.GetLibKey(), (occCBundle as IDerivedDrawingOccurrence)?.IDW ?? string.Empty);
            }

            return new ValueTuple<string, string>(libEntityOccurrence?.GetLibKey(), (libEntityOccurrence as IDerivedDrawingOccurrence)?.IDW ?? string.Empty);
        }
    }
}
