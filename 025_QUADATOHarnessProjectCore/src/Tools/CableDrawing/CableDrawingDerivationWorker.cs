/*
 * Derives a 2D cable drawing from the 3D designers that the selected cable units point to. For
 * each used cable unit whose designer is loaded and fully read, CreateCableDrawing turns the
 * filtered 3D occurrences into 2D occurrences and lets each occurrence's adapter create its
 * relations. It then builds segments and a layout graph and assigns the 2D cable unit to what was
 * added. After all cable units are done, segments are flattened and completed across the whole
 * drawing, temporary adapter occurrences are disposed, a report is stored and the sources are
 * unloaded. The drawing's TrackAddedOccurences flag and AddedOccIds list are shared state: each
 * phase clears the list, so the assignment steps that follow see only the IDs recorded in that
 * phase.
 */
namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Primitives;
    using QUADATO.Harness.ProjectCore.CableUnitGraph;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Report;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;

    #region Class CableDrawingDerivationWorker

    /// <summary>Using this class it is possible to derive a flex 2D cable drawing.</summary>
    internal class CableDrawingDerivationWorker : CableDrawingWorkerBase
    {
        #region constructors
        /// <exclude />
        /// <summary>
        /// Constructor only for the purpose of a well working API documentation.
        /// </summary>
        public CableDrawingDerivationWorker()
        {
        }
        #endregion

        #region public methods

        /// <summary>
        /// Creates the cable drawing occurrences based on the
        /// specified cable units, 3D designers and inputs.
        /// </summary>
        /// <param name="cableDrawing">The cable drawing.</param>
        /// <param name="cdInputs">The flex 2D drawing inputs.</param>
        /// <param name="variant">The flex variant.</param>
        /// <param name="layoutGraphs">Receives the connected layout subgraphs per 2D cable unit.</param>
        public void CreateCableDrawing(FlexCableDrawing cableDrawing, 
            Flex2DDrawingInputs cdInputs, FlexVariant variant, Dictionary<string, Dictionary<int, CuLayoutGraph>> layoutGraphs)
        {
            // Collects one report source per cable unit that is actually derived; it is written
            // into the drawing and disposed only after every cable unit has been handled.
            DrawingReporter lDrawingReporter = new DrawingReporter();
            // Holds temporary occurrences generated by adapters across all cable units; they stay
            // alive until the drawing-wide segment steps have run and are disposed near the end.
            List<BaseOccurrence> lOccToBeDisposed = new List<BaseOccurrence>();
            cableDrawing.AddCableDrawingSources(cdInputs, variant);

            // Load the files which are needed to access properties of the 2D data sources
            PreLoadCableDrawingSources(cableDrawing);

            // Runs after the sources are preloaded and before any derivation starts; the sources
            // are released again only at the very end through UnLoadCableDrawingSources.
            cableDrawing.StorePropertiesForOffLineUse(true);

            // One tracker is shared by every cable unit and every adapter call; its state is
            // captured anew at the start of each cable unit's derivation.
            OccurrenceTracker occTracker =
                new OccurrenceTracker(cableDrawing, string.Empty);

            // This is used to optimize eval length functionality of designer
            foreach (WCableUnit lWhs in cdInputs.CableUnits.Values.Where(whs => whs.Use))
            {
                // A cable unit whose designer is not in _loadedDesigners gets a null designer; it
                // still gets a length cache but is skipped afterwards.
                FlexDesigner organizer3D;
                if (_loadedDesigners.ContainsKey(lWhs.DesignerID))
                    organizer3D = _loadedDesigners[lWhs.DesignerID];
                else
                    organizer3D = null;

                // The cache is replaced for every used cable unit, so cached lengths live only for
                // one cable unit's derivation, even when two cable units share a designer.
                _lengthEvaluationCache = new LengthEvaluationCache(organizer3D);

                // Make all the data missing replaced by full data
                if (organizer3D != null && organizer3D.ReadFullOnBackground(DataReaderRequest.Full, false))
                {
                    // Captured only once the designer has been read fully, right before this cable
                    // unit's occurrences are derived.
                    occTracker.CaptureCurrentState();
                    // The 3D cable unit is looked up globally by ID; if the ID does not resolve to
                    // an OccCableUnit, nothing is derived or reported for this entry.
                    OccCableUnit lCableUnit
                        = SelfControler<BaseOccurrence>.FindInstance(
                            lWhs.CableUnitID) as OccCableUnit;
                    if (lCableUnit != null)
                    {
                        #region Evaluation of 3D-cable unit

                        // The third argument is passed as null; the result goes through
                        // FilterOutOccurrences before any 2D occurrence is created from it.
                        List<BaseOccurrence> lRootOccurrence
                            = Get3DOccurencesForCableDrawing(organizer3D, lCableUnit, null);

                        // remove useless occurrences
                        lRootOccurrence = FilterOutOccurrences(lRootOccurrence).ToList(lRootOccurrence.Count);
                        #endregion Evaluation of 3D-cable unit

                        #region Evaluation and Creation of 2D-Occurrences and assigning of 3D-occurrences

                        // The designer is passed twice, as the 3D source and as the organizer; the
                        // result is the flat list of new 2D occurrences, which the next line
                        // searches for the 2D cable unit.
                        List<BaseOccurrence> lNewlyCreatedOccurrences
                                = GetCuOccurrencesFrom3DOccurences(organizer3D, 
                                                                   cableDrawing, 
                                                                   lRootOccurrence,
                                                                   lCableUnit,
                                                                   organizer3D,
                                                                   cdInputs.SelectedElConfig);

                        // Only the first OccCCableUnit is used; it is the master handed to every
                        // adapter, the ID of the layout graph and the key in layoutGraphs.
                        OccCCableUnit lCableUnit2D = 
                            lNewlyCreatedOccurrences.FirstOrDefault(occ => occ is OccCCableUnit) as OccCCableUnit;

                        // Clearing before the occurrences are added makes AddedOccIds hold only
                        // what is recorded for this cable unit, which the assignment steps after
                        // the layout graph read.
                        cableDrawing.TrackAddedOccurences = true;
                        cableDrawing.CableDrawingData.AddedOccIds.Clear();

                        lNewlyCreatedOccurrences.ForEach(cableDrawing.AddOccurrence);
                        
                        // Runs once all new occurrences belong to the drawing and before any
                        // adapter creates relations.
                        InitializeAfterOccurrenceCreation(lNewlyCreatedOccurrences, cableDrawing, organizer3D);

                        // Create OccCPlugConnection
                        lNewlyCreatedOccurrences.WhereNotNull().ForEach(
                            occ2D =>
                            {
                                // Occurrences without an adapter are skipped; the same lookup is
                                // repeated in each of the three adapter passes.
                                BaseAdapter lAdapter = AdapterFactory.GetAdapter(occ2D);

                                if (lAdapter != null)
                                {
                                    lAdapter.CreateRelationsships(
                                           occ2D,
                                           lCableUnit2D,
                                           organizer3D,
                                           cableDrawing,
                                           occTracker);
                                }

                            });

                        // Additional occurrences are created only after the first relation pass,
                        // so the second pass below can relate the new 2D occurrences to them.
                        CreateAdditionalOccurences(
                                cableDrawing,
                                lNewlyCreatedOccurrences,
                                lCableUnit2D,
                                organizer3D);

                        lNewlyCreatedOccurrences.ForEach(
                            delegate(BaseOccurrence occ2D)
                            {
                                BaseAdapter lAdapter = AdapterFactory.GetAdapter(occ2D);

                                if (lAdapter != null)
                                {
                                    lAdapter.CreateRelationsshipsForAdditionalOccs(
                                           occ2D,
                                           lCableUnit2D,
                                           organizer3D,
                                           cableDrawing,
                                           occTracker);
                                }

                            });

                        // Resolving control points of all control paths
                        foreach (BaseOccurrence lNewOcc in lNewlyCreatedOccurrences)
                        {
                            BaseAdapter lAdp = AdapterFactory.GetAdapter(lNewOcc);

                            if (lAdp != null)
                            {
                                // These occurrences serve control point resolution but are not
                                // part of the result; they are gathered here and disposed only
                                // after the drawing-wide segment steps.
                                lOccToBeDisposed.AddRange(lAdp.GenerateTemporaryOccurrences(lNewOcc,
                                    lCableUnit2D,
                                    organizer3D,
                                    cableDrawing));
                            }
                        }

                        List<OccCControlPath> lControlPaths =
                            new List<OccCControlPath>(lNewlyCreatedOccurrences.OfType<OccCControlPath>());

                        // Unlike the adapter calls, this step receives the 3D cable unit rather
                        // than the 2D one.
                        CreateControlPointRelationsForControlPath(lControlPaths, cableDrawing, organizer3D, lCableUnit);

                        // Terminals of splices are no longer needed at this point
                        lNewlyCreatedOccurrences =
                            lNewlyCreatedOccurrences.Where(occ => !occ.Disposed).ToList();

                        //Initialisation of segments and segments per path
                        CreateSegments(lControlPaths, organizer3D, null, null);

                        // Built only from occurrences that are not disposed, identified by the 2D
                        // cable unit's ID.
                        CuLayoutGraph lLayoutGraph =
                            CuLayoutGraph.CreateLayoutGraph(lNewlyCreatedOccurrences, lCableUnit2D.ID, false);

                        AssignCableUnitToGraphOccurences(cableDrawing, 
                                                         lLayoutGraph,
                                                         lCableUnit2D,
                                                         organizer3D);

                        // Reads AddedOccIds, which now holds what was added since the clear above,
                        // including occurrences created by the adapters and by CreateSegments.
                        AssignCableUnitToSegmentsAndCpathSegments(cableDrawing.CableDrawingData.AddedOccIds,
                                                                  cableDrawing);
                        // Each recorded ID is resolved back to its occurrence through the drawing,
                        // keeping the order in which the IDs were recorded.
                        List<BaseOccurrence> lAddedOccurrences =
                            new List<BaseOccurrence>(
                                from id in cableDrawing.CableDrawingData.AddedOccIds
                                select cableDrawing.GetOccurrenceByID(id));
                    
                        AssignCableUnit(lAddedOccurrences, cableDrawing, lLayoutGraph, lCableUnit2D);

                        lDrawingReporter.AddReportSource(new ReportSource(lCableUnit.ID,
                                                   lCableUnit.Name,
                                                   DerivationSourceDataType.HarnessOrCableUnit,
                                                   organizer3D.ID,
                                                   organizer3D.Name,
                                                   DerivationSourceDataType.Occurrence,
                                                   cdInputs.SelectedElConfig));

                        // The 3D cable unit ID goes into the filter, matching the report source
                        // registered just before.
                        lDrawingReporter.CableUnitReporter.RepFilter.FilteredIDs.Add(lCableUnit.ID);

                        Dictionary<int, CuLayoutGraph> lConnectedSubGraphs = 
                            lLayoutGraph.GetConnectedComponentSubgraphs();

                        // Dictionary.Add throws if a 2D cable unit ID is already present, so each
                        // 2D cable unit can appear only once in layoutGraphs.
                        layoutGraphs.Add(lCableUnit2D.ID, lConnectedSubGraphs);
                        #endregion Evaluation and Creation of 2D-Occurrences and assigning of 3D-occurrences

                        // memory management
                        lRootOccurrence.Clear();
                        // Clearing both lists drops references to this cable unit's occurrences
                        // before the next iteration; the occurrences themselves stay in the
                        // drawing.
                        lNewlyCreatedOccurrences.Clear();
                    }
                }
            }
            // FlattenSegments has to be call AFTER evaluation of all cable units of the drawing.
            cableDrawing.TrackAddedOccurences = true;
            // Starts a second tracking phase for the drawing-wide steps; IDs left over from the
            // last cable unit are dropped, so the assignment call below sees only what these steps
            // add.
            cableDrawing.CableDrawingData.AddedOccIds.Clear();

            // Works on the whole drawing, which is why it follows the loop over all cable units.
            FlattenSegments(cableDrawing);
            
#pragma warning disable 168
            // warnings are suppressed. We need to call CreateSegmentsForLeadingParts to create the segment objects
            CreateSegmentsForLeadingParts(cableDrawing, null, null);
            // Creates control path segments for the whole drawing, after the segments for leading
            // parts exist.
            List<OccCControlPathSegment> lFixationSegments = CreateControlPathSegments(cableDrawing, null, null);
            RecurseIntoSegments(cableDrawing);
            AssignCableUnitToSegmentsAndCpathSegments(cableDrawing.CableDrawingData.AddedOccIds,
                                                      cableDrawing);
#pragma warning restore 168
            // Tracking ends here, and the list is cleared so no IDs carry over into later work on
            // the drawing.
            cableDrawing.TrackAddedOccurences = false;

            cableDrawing.CableDrawingData.AddedOccIds.Clear();

            // dispose of the temporary occurrences created by some of the adapters
            foreach (BaseOccurrence lOcc in lOccToBeDisposed)
            {
                // Disposed only now, after every segment step for the drawing has run.
                lOcc.Dispose();
            }

            // Called even when no cable unit was derived, in which case the reporter holds no
            // report source.
            lDrawingReporter.CreateAndStoreReport(cableDrawing);
            lDrawingReporter.Dispose();
            lDrawingReporter = null;
            // Tables are updated while the sources loaded at the start are still available; they
            // are released on the next line.
            cableDrawing.UpdateTables();
            UnLoadCableDrawingSources(cdInputs);

            cableDrawing.TrackAddedOccurences = false;

            // A consistency check that runs only when RedPillMod is active; it asserts and changes
            // nothing in the drawing.
            if (RedPillMod.IsActive)
            {
                foreach (var occ in cableDrawing.GetOrganizerOccurrences().Where(occ => !(occ is OccCCableUnit)))
                {
                    // Asserts when an occurrence other than a 2D cable unit has two or more
                    // OccCCableUnit masters, that is, it belongs to more than one 2D cable unit.
                    if (cableDrawing.GetMasterOccsIs<OccCCableUnit>(occ).CountAtLeast(2))
                    {
                        string lMessage = string.Format("Object {0} has no cable unit relation", occ.ToString());
                        RedPillMod.Assert(false, "dev.owner", lMessage, false, true, true);
                    }

                    // Asserts when an occurrence has no OccCCableUnit master at all; print frames,
                    // borders, drawing headers, images and tables are exempt and may stand without
                    // a cable unit.
                    if (cableDrawing.GetMasterOccsFirstIs<OccCCableUnit>(occ) == null &&
                        !(occ is OccNPrintFrame) &&
                        !(occ is OccNBorder) &&
                        !(occ is OccNDrawingHeader) &&
                        !(occ is OccNImage) &&
                        !(occ is OccNTable))
                    {
                        string lMessage = string.Format("Object {0} has no cable unit relation", occ.ToString());
                        RedPillMod.Assert(false, "dev.owner", lMessage, false, true, true);
                    }
                }
            }
        }
        #endregion
    }
    #endregion
}
