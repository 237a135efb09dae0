/*
 * Rebuilds an existing cable drawing from its 3D designer sources while keeping as much of the
 * existing layout and user settings as it can. UpdateCableDrawing drives the whole run: it
 * snapshots layouts, relative positions, BOM annotation properties and show-wires flags, then
 * strips segments and relations of the cable units that stay. For each valid cable unit,
 * UpdateCableUnit removes drawing occurrences whose 3D source is gone (RemoveOccurrences), derives
 * new ones (AddOccurences) and builds relations and a layout graph. Afterwards removed cable units
 * are dropped, old sub cable unit positions and main-edge directions are reapplied, and
 * renderables, reports, dimensions and BOM annotations are recreated. The fields _pinsToNodes and
 * _showWiresValues carry state between these steps, so the order of calls in UpdateCableDrawing
 * matters.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
	/// <summary>
	/// Nothing in this class clears its dictionaries at the start of UpdateCableDrawing, so entries
	/// from an earlier call on the same instance are still present in a later one.
	/// </summary>
	public class CableDrawingUpdateWorker : CableDrawingWorkerBase
	{
		/// <summary>
		/// Maps a drawing pin ID to the IDs of the nodes it was slaved to just before
		/// RemovePinToNodeRelations cut those relations. The public GetNodesForPin exposes it to
		/// code that holds this worker.
		/// </summary>
		private Dictionary<string, List<string>> _pinsToNodes;

		/// <summary>
		/// ShowWires flag and name of each connectable object, keyed by occurrence ID.
		/// ShowWiresBeforeUpdate fills it before wires are forced on, and HideWiresAfterUpdate
		/// consumes it.
		/// </summary>
		private Dictionary<string, ShowWiresValue> _showWiresValues;

		/// <summary>
		/// Holds every BOM annotation that existed before the update. After all annotations are
		/// disposed and regenerated, their properties are restored from it.
		/// </summary>
		private BomAnnotationMatcher _bomAnnotationMatcher;

		public CableDrawingUpdateWorker()
		{
			_pinsToNodes = new Dictionary<string, List<string>>();
			_showWiresValues = new Dictionary<string, ShowWiresValue>();
		}

		/// <summary>
		/// Returns without changes when the drawing has no variant. If any used cable unit is
		/// invalid, sources are refreshed and then only unloaded, and no occurrence is rebuilt.
		/// Otherwise the whole pipeline below runs, and its steps depend on earlier ones, such as
		/// snapshots taken before removal and tracking switched on before derivation.
		/// </summary>
		public void UpdateCableDrawing(FlexCableDrawing cableDrawing, IRenderable scene)
		{
			// Without a variant there is nothing to derive from, so the drawing is left untouched.
			FlexVariant currentVariant = FlexProject.CurrentProject.GetVariant(cableDrawing);
			if (currentVariant == null)
			{
				return;
			}

			// Collects the occurrences created or touched by this update, compared by ID. It later
			// decides which control paths get new renderables, which end symbols are restyled, and
			// what is auto-dimensioned.
			HashSet<BaseOccurrence> changedOccs = new HashSet<BaseOccurrence>(new OccurrenceIDComparer());
			DrawingReporter reporter = new DrawingReporter();
			Flex2DDrawingInputs inputs = cableDrawing.GenerateCableDrawingInputsFromDataSources();
			// Dimension settings are captured before anything is removed, so the auto-dimensions
			// created near the end use the drawing's previous settings.
			DimensionsPropertiesHolder dimensionsPropertiesHolder = new DimensionsPropertiesHolder();
			dimensionsPropertiesHolder.Initialize(cableDrawing);
			cableDrawing.RefreshCableDrawingSources(inputs, currentVariant);
			PreLoadCableDrawingSources(cableDrawing);
			cableDrawing.StorePropertiesForOffLineUse(updateSourceStorage: true);
			// Missing units are those whose designer is not in _loadedDesigners, or whose 3D cable
			// unit no longer resolves but still has a drawing occurrence. Invalid units resolve in
			// 3D but fail IsValid. The helpers read _loadedDesigners, so they run after
			// PreLoadCableDrawingSources.
			List<string> missingCableUnits = GetMissingCableUnitsIdws(cableDrawing, inputs);
			List<string> invalidCableUnits = GetInvalidCableUnitsIdws(cableDrawing, inputs);
			// A single invalid cable unit aborts the whole rebuild for this drawing.
			if (invalidCableUnits.Count > 0)
			{
				UnLoadCableDrawingSources(inputs);
			}
			else
			{
				// Graphs are rebuilt before reading the old sub cable units. Each one's relative
				// layout and overridden main-edge directions are stored on the SubCableUnit
				// object, which is matched against the new sub cable units after derivation.
				cableDrawing.PrepareCableUnitLayoutGraphs(replaceAll: true);
				List<SubCableUnit> oldSubCableUnits = CableDrawingUtilities.GetSubCableUnits(cableDrawing);
				foreach (SubCableUnit subcable in oldSubCableUnits)
				{
					CuLayoutGraph currentLayoutGraph = cableDrawing.GetLayoutGraph(subcable.CableUnitId, subcable.SubCableUnitId);
					if (currentLayoutGraph != null)
					{
						currentLayoutGraph.LayoutSides(cableDrawing);
						subcable.StoredLayout = CableDrawingLayouter.SaveRelativeLayout(subcable, currentLayoutGraph, cableDrawing);
						subcable.SaveMainEdgeOverriddenDirection(currentLayoutGraph, cableDrawing);
					}
				}
				// Each relative-position occurrence saves its position now. Near the end, only
				// occurrences whose ID was not in occsBeforeUpdate call RestoreRelativePosition.
				cableDrawing.StoredNodesPositions.Clear();
				cableDrawing.GetOrganizerOccurrencesIs<IRelativePositionNOcc, IRelativePositionNOcc>().ForEach(delegate(IRelativePositionNOcc irp)
				{
					irp.SaveRelativePosition();
				});
				// This must run before DisposeAndRecreateBOMAnnotations disposes the annotations.
				_bomAnnotationMatcher = SaveBomAnnotationPositions(cableDrawing);
				// Records each connector's ShowWires flag before ShowWiresDimsStay is called on
				// it. HideWiresAfterUpdate later turns ShowWires off again for connectors whose
				// recorded flag was off.
				ShowWiresBeforeUpdate(cableDrawing);
				// ID snapshot used at the end to tell which occurrences are new.
				HashSet<BaseOccurrence> occsBeforeUpdate = cableDrawing.GetOrganizerOccurrences().ToHashSet(new OccurrenceIDComparer());
				// These calls strip segments, renderables and relations that are rebuilt per cable
				// unit in the loop below. Relations are cut only for cable units that are neither
				// missing nor invalid. Missing units are disposed later by RemoveCableUnits.
				RemoveSegments(cableDrawing, missingCableUnits, invalidCableUnits);
				RemoveControlPathsRenderables(cableDrawing, invalidCableUnits);
				RemoveControlPointToControlPathRelations(cableDrawing, missingCableUnits, invalidCableUnits);
				RemoveControlPathToControlPathRelations(cableDrawing, missingCableUnits, invalidCableUnits);
				RemoveControlPathToNodeRelations(cableDrawing, missingCableUnits, invalidCableUnits);
				RemovePinToNodeRelations(cableDrawing, missingCableUnits, invalidCableUnits);
				// Tracking starts here with an empty AddedOccIds. UpdateCableUnit switches
				// tracking on again, reads AddedOccIds, then clears it and switches tracking off
				// for each unit.
				cableDrawing.CableDrawingData.AddedOccIds.Clear();
				cableDrawing.TrackAddedOccurences = true;
				Dictionary<string, OccUpdateResultWithGraph> cableUnitOccUpdates = new Dictionary<string, OccUpdateResultWithGraph>();
				List<BaseOccurrence> tempOccurrences = new List<BaseOccurrence>();
				List<CableDrawingWorkerBase.CableUnitWrapper> list = EnumerateCableUnits(cableDrawing, inputs).ToList();
				// Sorting by designer ID puts the units of one designer next to each other. The
				// single cached LengthEvaluationCache is then rebuilt only when the designer
				// changes. For example, designers A, B, A unsorted would rebuild it three times;
				// sorted as A, A, B it is rebuilt twice.
				list.Sort((CableDrawingWorkerBase.CableUnitWrapper i, CableDrawingWorkerBase.CableUnitWrapper j) => i.Designer.ID.CompareTo(j.Designer.ID));
				foreach (CableDrawingWorkerBase.CableUnitWrapper cableUnit in list)
				{
					// A unit that has no drawing occurrence yet has CableUnit2D null, so it is
					// never treated as missing. It is derived as new, and UpdateCableUnit fills
					// CableUnit2D.
					bool cableUnitMissing = false;
					if (cableUnit.CableUnit2D != null)
					{
						cableUnitMissing = missingCableUnits.Contains(cableUnit.CableUnit2D.ID);
					}
					if (cableUnit.CableUnit3D.IsValid() && !cableUnitMissing)
					{
						if (_lengthEvaluationCache == null || _lengthEvaluationCache.Designer.ID != cableUnit.Designer.ID)
						{
							_lengthEvaluationCache = new LengthEvaluationCache(cableUnit.Designer);
						}
						// No electric configuration is used. The null passes into UpdateCableUnit,
						// where electricConfiguration?.Id passes null on to the property copy
						// steps.
						ElectricConfiguration electricConfiguration = null;
						OccurrenceTracker occToTrack;
						OccUpdateResultWithGraph resultWithGraph = UpdateCableUnit(cableUnit, electricConfiguration, scene, tempOccurrences, out occToTrack);
						List<BaseOccurrence> cableDrawOccs = resultWithGraph.Occurrences;
						// The results are keyed by drawing cable unit ID. They are used after the
						// loop to assign cable units through each overall graph, and to decide
						// which sub cable units get their old position restored.
						cableUnitOccUpdates[cableUnit.CableUnit2D.ID] = resultWithGraph;
						changedOccs.AddRange(cableDrawOccs);
						// Node relations are created for every node in the drawing, not only for
						// this unit's nodes.
						CreateControlPathPinRelations(cableDrawing, cableUnit.CableUnit2D, cableUnit.Designer, occToTrack);
						string thisCuID = cableUnit.CableUnit2D?.ID ?? String.Empty;
						// Selects this unit's control paths from the whole drawing, so paths kept
						// from before the update are included along with newly derived ones.
						List<OccCControlPath> controlPaths = cableDrawing.GetOrganizerOccurrences().Where((BaseOccurrence occ) => occ is OccCControlPath).Cast<OccCControlPath>()
							.Where((OccCControlPath path) => path.GetCableUnit()?.ID == thisCuID)
							.ToList();

						CreateControlPointRelationsForControlPath(controlPaths, cableDrawing, cableUnit.CableUnit3D.ParentOrganizer as FlexDesigner, cableUnit.CableUnit3D);
						CreateSegments(controlPaths, cableUnit.CableUnit3D.ParentOrganizer as FlexDesigner, missingCableUnits, invalidCableUnits);
						// The report is fed one source per derived cable unit, and that unit's 3D
						// ID is added to the cable unit report filter.
						reporter.AddReportSource(new ReportSource(cableUnit.CableUnit3D.ID, cableUnit.CableUnit3D.Name, DerivationSourceDataType.HarnessOrCableUnit, cableUnit.Designer.ID, cableUnit.Designer.Name, DerivationSourceDataType.Occurrence, inputs.SelectedElConfig));
						reporter.CableUnitReporter.RepFilter.FilteredIDs.Add(cableUnit.CableUnit3D.ID);
						HashSet<OccCSegment> segments = FlattenSegments(cableDrawing);
						CreateSegmentsForLeadingParts(cableDrawing, missingCableUnits, invalidCableUnits);
						HashSet<OccCControlPathSegment> cableSegs = CreateControlPathSegments(cableDrawing, missingCableUnits, invalidCableUnits).ToHashSet(new OccurrenceIDComparer());
						// The union of segment IDs and control-path segment IDs is what gets the
						// cable unit assigned in the next call.
						HashSet<string> addedOccIds = segments.Select((OccCSegment seg) => seg.ID).Union(cableSegs.Select((OccCControlPathSegment cPathSeg) => cPathSeg.ID)).ToHashSet();
						AssignCableUnitToSegmentsAndCpathSegments(addedOccIds, cableDrawing);
					}
				}
				// Units deleted in 3D are removed first, then those in the missing list. The
				// graphs are rebuilt afterwards because the occurrence set has changed.
				RemoveRemovedCableUnits(cableDrawing, inputs);
				RemoveCableUnits(cableDrawing, missingCableUnits);
				cableDrawing.PrepareCableUnitLayoutGraphs(replaceAll: true);
				cableDrawing.UpdateCableUnitLayoutGraphs(update: true);
				OccurrenceIDComparer idComparer = new OccurrenceIDComparer();
				// CuOcc is declared outside the loop, so it accumulates the graph occurrences of
				// every unit processed so far. Slaved occurrences already covered by an earlier
				// graph are therefore not assigned again.
				HashSet<BaseOccurrence> CuOcc = new HashSet<BaseOccurrence>(idComparer);
				foreach (string idw in cableUnitOccUpdates.Keys)
				{
					CuLayoutGraph layoutGraph = cableUnitOccUpdates[idw].OverallGraph;
					OccCCableUnit cuOccFromGraph = null;
					foreach (CuLayoutGraphNode node in layoutGraph.GetNodes())
					{
						BaseOccurrence occ = node.GetOccurrence(cableDrawing);
						// The cable unit is taken from the first node whose occurrence yields one.
						// Nodes that give null leave cuOccFromGraph unset, so the next node is
						// tried.
						if (cuOccFromGraph == null)
						{
							cuOccFromGraph = ((occ is ICableDrawingOccurrence) ? (occ as ICableDrawingOccurrence).GetCableUnit() : null);
						}
						CuOcc.Add(occ);
					}
					if (cuOccFromGraph != null)
					{
						FlexDesigner designer3D = list.FirstOrDefault((CableDrawingWorkerBase.CableUnitWrapper triplet) => triplet.CableUnit2D.ID == cuOccFromGraph.ID).Designer;
						AssignCableUnitToGraphOccurences(cableDrawing, layoutGraph, cuOccFromGraph, designer3D);
						// Slaved occurrences of the cable unit that are in none of the graphs seen
						// so far still get the cable unit assigned through this graph.
						HashSet<BaseOccurrence> occurrencesToAdd = cableDrawing.GetSlavedOccs(cuOccFromGraph).ToHashSet(idComparer);
						occurrencesToAdd.ExceptWith(CuOcc);
						AssignCableUnit(occurrencesToAdd, cableDrawing, layoutGraph, cuOccFromGraph);
					}
					else
					{
						// Only an assertion is raised; the loop continues with the next graph.
						RedPillMod.Assert(false, "dev.user", "Failed to get cable unit (2D) for a layout graph.", true, false, false);
					}
				}
				// The ToList copy lets RemoveGraph change LayoutGraphs while empty graphs are
				// dropped.
				foreach (CuLayoutGraph graph in cableDrawing.LayoutGraphs.ToList())
				{
					if (graph.IsEmpty)
					{
						cableDrawing.RemoveGraph(graph.ID);
					}
				}
				// Connectors removed here are taken out of changedOccs, so later styling and
				// dimensioning skip them.
				foreach (BaseOccurrence unconnectedConnector in RemoveUnconnectedConnectors(list))
				{
					changedOccs.Remove(unconnectedConnector);
				}
				Dictionary<FlexBaseOrganizer, List<OccCControlPath>> occurrencesToAddToKeep = new Dictionary<FlexBaseOrganizer, List<OccCControlPath>>();
				// This snapshot of the control paths is taken before RecurseIntoSegments. It is
				// reused below for renderable creation and for the visibility save and restore.
				List<OccCControlPath> controlPathsFromOrganizer = cableDrawing.GetOrganizerOccurrencesIs<OccCControlPath, OccCControlPath>().ToList();
				foreach (OccCControlPath cPath in controlPathsFromOrganizer)
				{
					BaseOccurrence originalOcc = SelfControler<BaseOccurrence>.FindInstance(cPath.IDW);
					if (originalOcc != null)
					{
						if (!occurrencesToAddToKeep.ContainsKey(originalOcc.ParentOrganizer))
						{
							occurrencesToAddToKeep[originalOcc.ParentOrganizer] = new List<OccCControlPath>();
						}
						occurrencesToAddToKeep[originalOcc.ParentOrganizer].Add(cPath);
					}
				}
				// AddedOccIds is emptied before RecurseIntoSegments. The IDs present afterwards
				// are what joins changedOccs below.
				cableDrawing.CableDrawingData.AddedOccIds.Clear();
				cableDrawing.TrackAddedOccurences = true;
				RecurseIntoSegments(cableDrawing);
				// Temporary occurrences that adapters produced during UpdateCableUnit are disposed
				// only after all cable units and segments are complete.
				tempOccurrences.ForEach(delegate(BaseOccurrence o)
				{
					o.Dispose();
				});
				List<string> cuOccurrencesToRemove = cableDrawing.CableDrawingData.AddedOccIds.Where((string id) => cableDrawing.GetOccurrenceByID(id) == null).ToList();
				changedOccs.AddRange(cableDrawing.CableDrawingData.AddedOccIds.Select((string id) => cableDrawing.GetOccurrenceByID(id)));
				cableDrawing.CreateNonControlPathsRenderables(cableDrawing.GetOrganizerOccurrences().WhereNotNull(), scene, cableDrawing.LayerMan.ZOrderMan);
				List<SubCableUnit> newSubCableUnits = CableDrawingUtilities.GetSubCableUnits(cableDrawing);
				// Matches old sub cable units (captured before removal) to the new ones. Positions
				// are restored only for matches whose cable unit reported Changed, while the old
				// main-edge directions are reapplied to every match. For example, a unit that only
				// lost a wire is Changed by its removal result and gets its old position back.
				OldAndNewSubCableUnits oldAndNewSubCableUnits = new OldAndNewSubCableUnits(oldSubCableUnits, newSubCableUnits, cableDrawing);
				CableDrawingUpdateLayouter layouter = new CableDrawingUpdateLayouter(cableDrawing);
				foreach (MatchingOldAndNewSubCableUnit subcablePair in oldAndNewSubCableUnits.MatchingOldAndNewSubCableUnits)
				{
					if (cableUnitOccUpdates.ContainsKey(subcablePair.NewSubCableUnit.CableUnitId) && cableUnitOccUpdates[subcablePair.NewSubCableUnit.CableUnitId].Changed == CableUnitChangeStatus.Changed)
					{
						layouter.RestoreSubCableUnitPosition(cableDrawing, subcablePair);
					}
					ApplyOldMainEdgeDirection(subcablePair);
				}
				// Sub cable units without an old counterpart get a fresh layout. They are arranged
				// again after the display configuration is applied further down.
				if (oldAndNewSubCableUnits.NewlyAddedSubCableUnits.Any())
				{
					layouter.LayoutAndArrangeNewlyAddedSubCableUnits(oldAndNewSubCableUnits);
				}

				cableDrawing.PositionShrinkTubeOverlaps(cableDrawing.GetOrganizerOccurrences(), true);

				// The Visible and VisibleByUser flags of non-virtual control paths and of control
				// points are saved before CreateControlPathsRenderables. They are written back
				// afterwards, with AutoPropagateVisibility switched off during the write and on
				// again after it.
				Dictionary<string, (bool, bool)> savedVisibility = new Dictionary<string, (bool, bool)>();
				List<BaseOccurrence> visibilityOcc = controlPathsFromOrganizer.WhereNotIsType(typeof(OccCVirtualPath)).OfType<BaseOccurrence>()
					.Concat(cableDrawing.GetOrganizerOccurrencesIs<OccCControlPoint, OccCControlPoint>())
					.ToList();
				visibilityOcc.ForEach(delegate (BaseOccurrence occ)
				{
					savedVisibility.Add(occ.ID, (occ.Visible, occ.VisibleByUser));
				});
				cableDrawing.CreateControlPathsRenderables(controlPathsFromOrganizer, changedOccs, scene, cableDrawing.LayerMan.ZOrderMan, false);
				BaseOccurrence.AutoPropagateVisibility = false;
				visibilityOcc.ForEach(delegate (BaseOccurrence occ)
				{
					if (savedVisibility.ContainsKey(occ.ID))
					{
						(bool visible, bool visibleByUser) = savedVisibility[occ.ID];
						occ.Visible = visible;
						occ.VisibleByUser = visibleByUser;
					}
				});
				BaseOccurrence.AutoPropagateVisibility = true;
				// Previous BOM number names are stored before the report is cleared and
				// regenerated from the drawing.
				reporter.StorePreviousBOMNrNames(cableDrawing.BOMReport);
				reporter.ClearReport(cableDrawing);
				reporter.CreateAndStoreReport(cableDrawing);
				reporter.Dispose();
				reporter = null;
				cableDrawing.UpdateTables();
				cableDrawing.GetOrganizerOccurrencesIs<IUpdatable, IUpdatable>().ForEach(delegate (IUpdatable occ)
				{
					occ.Update();
				});
				UpdateOccurrences(cableDrawing);
				// Dimensioning gets changedOccs plus, for each leading part, the control paths
				// shared by both end points of each virtual path.
				List<BaseOccurrence> preparedOccsForDimensioning = ModifyAddedOccsForDimensionCreation(changedOccs);
				cableDrawing.CreateAutoDimensions(preparedOccsForDimensioning, derivation: false, dimensionsPropertiesHolder);
				// dispCfg is taken from the first cable unit whose drawing occurrence lies in a
				// FlexCableDrawing, and then reused for every later unit. Only end symbols that
				// are in changedOccs are restyled.
				DisplayConfiguration dispCfg = null;
				foreach (CableDrawingWorkerBase.CableUnitWrapper cableUnit in EnumerateCableUnits(cableDrawing, inputs))
				{
					DisplayConfiguration currentDisplayConfiguration = dispCfg;
					if (dispCfg == null)
					{
						currentDisplayConfiguration = (cableUnit.CableUnit2D?.ParentOrganizer as FlexCableDrawing)?.CurrentDisplayConfiguration;
					}
					dispCfg = currentDisplayConfiguration;
					foreach (IStyleableOccurrence cpes in cableUnit.CableUnit2D.ParentOrganizer.GetOrganizerOccurrencesIs<OccCControlPathEndSymbol, IStyleableOccurrence>())
					{
						if (changedOccs.Contains((BaseOccurrence)cpes))
						{
							cpes.UpdateContent(dispCfg, true);
						}
					}
				}
				// Every styleable occurrence in the drawing is refreshed with that configuration.
				// It stays null when no cable unit was enumerated.
				foreach (IStyleableOccurrence bomAnnot in cableDrawing.GetOrganizerOccurrences().OfType<IStyleableOccurrence>())
				{
					bomAnnot.UpdateContent(dispCfg, true);
				}
				// Runs after the report is regenerated, because CreateBOMAnnotations builds its
				// lookups from BOMReport and AccessoryReport.
				DisposeAndRecreateBOMAnnotations(cableDrawing, _bomAnnotationMatcher);
				cableDrawing.GetOrganizerOccurrences<OccCLoop, OccCLoop>().ForEach(delegate (OccCLoop loop)
				{
					loop.Rerender();
				});
				// Tables and symbols created by applying the display configuration are placed next
				// to their parents using the old layouters. Only after that are the newly added
				// sub cable units arranged.
				ApplyDisplayConfigurationAfterUpdate(cableDrawing, changedOccs, oldAndNewSubCableUnits.MatchingOldAndNewSubCableUnits);
				layouter.ArrangeNewlyAddedSubCableUnits(oldAndNewSubCableUnits);
				// The bounding box cache is cleared before the connector and splice table layouts
				// run, so those layouts see the current geometry.
				cableDrawing.ClearBoundingBoxCache();
				cableDrawing.DoAdditionalConnectorTableLayout();
				cableDrawing.DoAdditionalSpliceTableLayout();
				// Restores relative positions only for occurrences whose ID did not exist before
				// the update.
				cableDrawing.GetOrganizerOccurrences().Where((BaseOccurrence occ) => !occsBeforeUpdate.Contains(occ)).Where((BaseOccurrence occ) => occ is IRelativePositionNOcc)
					.Cast<IRelativePositionNOcc>()
					.ForEach(delegate(IRelativePositionNOcc irp)
					{
						irp.RestoreRelativePosition();
					});
				// Wires are hidden again as recorded before sources are unloaded. Tracking is then
				// left off with an empty AddedOccIds.
				HideWiresAfterUpdate(cableDrawing);
				UnLoadCableDrawingSources(inputs);
				cableDrawing.CableDrawingData.AddedOccIds.Clear();
				cableDrawing.TrackAddedOccurences = false;
			}
		}

		/// <summary>
		/// Reapplies to the new main edge the overridden directions stored on the old sub cable
		/// unit. Paths are matched by name, and only bendable paths that are not bundled between
		/// the two main nodes are changed. Nothing happens when either main node occurrence is
		/// missing.
		/// </summary>
		private static void ApplyOldMainEdgeDirection(MatchingOldAndNewSubCableUnit matchingOldAndNewSubCableUnit)
		{
			if (matchingOldAndNewSubCableUnit?.NewSubCableUnit?.LayoutGraph?.LeftMainNode?.Occurrence == null)
			{
				return;
			}

			var leftMainNode = matchingOldAndNewSubCableUnit?.NewSubCableUnit?.LayoutGraph?.LeftMainNode?.Occurrence;
			var rightMainNode = matchingOldAndNewSubCableUnit?.NewSubCableUnit?.LayoutGraph?.RightMainNode?.Occurrence;
			if (rightMainNode == null)
			{
				return;
			}

			// Main-edge component IDs are resolved to live instances. IDs that do not resolve, or
			// that resolve to a type that is not bendable, are dropped by OfType.
			List<IUserBendableControlPath> cableUnitOccurrences = matchingOldAndNewSubCableUnit.NewSubCableUnit.LayoutGraph.MainEdge.ComponentIDs
				.Select(id => SelfControler<BaseOccurrence>.FindInstance(id))
				.OfType<IUserBendableControlPath>()
				.ToList();

			for (int i = 0; i < cableUnitOccurrences.Count; i++)
			{
				// A cable is replaced by its top layer, so the direction is set on, and looked up
				// by the name of, that top layer.
				if (cableUnitOccurrences[i] is OccCCable cable)
				{
					cableUnitOccurrences[i] = cable.TopLayer;
				}
			}

			foreach (IUserBendableControlPath controlPath in cableUnitOccurrences.Where(pth => pth.IsNotBundledBetween(leftMainNode, rightMainNode)))
			{
				// Paths for which the old sub cable unit stored no direction keep their current
				// one.
				if (matchingOldAndNewSubCableUnit.OldSubCableUnit.GetOverridenDirectionInMainEdge(controlPath.Name, out DirectionEnum overridenDirection))
				{
					controlPath.OverriddenDirection = overridenDirection;
				}
			}
		}

		/// <summary>
		/// Adds every BOM annotation in the drawing to a new matcher. The caller keeps the matcher
		/// in _bomAnnotationMatcher until the annotations are regenerated.
		/// </summary>
		private BomAnnotationMatcher SaveBomAnnotationPositions(FlexCableDrawing cableDrawing)
		{
			List<OccNBOMAnnotation> bomAnnotations = cableDrawing.GetOrganizerOccurrences<OccNBOMAnnotation, OccNBOMAnnotation>().ToList();

			BomAnnotationMatcher bomAnnotationMatcher = new BomAnnotationMatcher();

			foreach (OccNBOMAnnotation annotation in bomAnnotations)
			{
				bomAnnotationMatcher.Add(annotation);
			}

			return bomAnnotationMatcher;
		}

		/// <summary>
		/// Starts from the entities that should get no annotation. An assembly symbol whose control
		/// path end symbol carries an annotation is taken out of that set, together with its
		/// non-graph connectable children, so annotations are generated for them. For example, if
		/// entity "A" is in the set but is such an assembly symbol, A gets an annotation. All
		/// existing annotations are then disposed, new ones are generated, and properties are
		/// restored through the matcher.
		/// </summary>
		private void DisposeAndRecreateBOMAnnotations(FlexCableDrawing cableDrawing, BomAnnotationMatcher annotationMatcher)
		{
			HashSet<string> entitiesWithoutBomAnnotation = BOMAnnotationUtilities.GetEntitiesWithoutBomAnnotation(cableDrawing);

			foreach (OccCConnectableObject assemblySymbol in cableDrawing.GetOrganizerOccurrences().OfType<OccCConnectableObject>().Where((OccCConnectableObject occ) => occ.IsAssemblySymbol))
			{
				BaseOccurrence controlPathEndSymbol = assemblySymbol.Children.SingleOrDefaultSafe((BaseOccurrence symb) => symb is OccCControlPathEndSymbol);

				if (controlPathEndSymbol != null && controlPathEndSymbol.Children.OfType<OccNBOMAnnotation>().Any())
				{
					entitiesWithoutBomAnnotation.Remove(assemblySymbol.Name);
					assemblySymbol.Children.OfType<OccCNonGraphConnectableObject>().ForEach(delegate(OccCNonGraphConnectableObject occ)
					{
						entitiesWithoutBomAnnotation.Remove(occ.Name);
					});
				}
			}

			// The annotations are listed into a copy before disposing, so disposing does not
			// change the sequence being walked.
			List<OccNBOMAnnotation> toDispose = cableDrawing.GetOrganizerOccurrences<OccNBOMAnnotation, OccNBOMAnnotation>().ToList();
			foreach (var annotation in toDispose)
			{
				annotation.Dispose();
			}
			CreateBOMAnnotations(cableDrawing, entitiesWithoutBomAnnotation);

			BOMAnnotationUtilities.RestoreBomAnnotationProperties(cableDrawing.GetOrganizerOccurrences<OccNBOMAnnotation, OccNBOMAnnotation>(), annotationMatcher);
		}

		/// <summary>
		/// The snapshot is taken right before ApplyDisplayConfigurationForOccs, so the loop sees
		/// only occurrences created by that call. A new table or symbol of one of the four listed
		/// types is positioned by the old layouter whose old graph has a node named like its
		/// parent. The parent must be a connectable object or special component.
		/// </summary>
		private void ApplyDisplayConfigurationAfterUpdate(FlexCableDrawing cableDrawing, IEnumerable<BaseOccurrence> allAddedOccs, IEnumerable<MatchingOldAndNewSubCableUnit> subcableUnits)
		{
			HashSet<Type> masterOccTypes = new HashSet<Type> { typeof(OccNConnectorTable), typeof(OccNConnectorSymbol), typeof(OccNBaseComponentTable), typeof(OccNBaseComponentSymbol) };
			HashSet<Type> slaveOccTypes = new HashSet<Type> { typeof(OccCConnectableObject), typeof(OccCSpecialComponentBase) };
			HashSet<BaseOccurrence> occsBeforeUpdate = cableDrawing.GetOrganizerOccurrences().ToHashSet(new OccurrenceIDComparer());
			cableDrawing.ApplyDisplayConfigurationForOccs(allAddedOccs, doShowWires: true);
			foreach (BaseOccurrence occur in cableDrawing.GetOrganizerOccurrences().Where((BaseOccurrence occ) => !occsBeforeUpdate.Contains(occ)))
			{
				// The type check is an exact match on GetType, so subclasses of the listed types
				// are skipped.
				if (!masterOccTypes.Contains(occur.GetType()))
				{
					continue;
				}
				BaseOccurrence master = occur.Parents.OfType<ICableDrawingOccurrence>().Where((ICableDrawingOccurrence parent) => slaveOccTypes.Contains(parent.GetType())).SingleOrDefaultSafe() as BaseOccurrence;
				if (master == null)
				{
					continue;
				}
				// An old sub cable unit is used only when exactly one match has a node with the
				// parent's name. Otherwise SingleOrDefaultSafe yields null here and the occurrence
				// is left where it is.
				SubCableUnit oldSubCableUnit = subcableUnits.Where((MatchingOldAndNewSubCableUnit scu) => scu.OldSubCableUnit?.StoredLayout?.Layouter?.OldGraph?.GetNodes()?.Any((CuLayoutGraphNode node) => node.Name == master.Name) ?? false).SingleOrDefaultSafe()?.OldSubCableUnit;
				if (oldSubCableUnit != null)
				{
					oldSubCableUnit.StoredLayout.Layouter.PositionTableOrSymbol(master, occur);
				}
			}
		}

		/// <summary>
		/// Updates every ICableDrawingUpdatable in reverse order. Outer dimensions that fail
		/// ShouldRemoveDimension are disposed. Other dimensions update against their sub cable
		/// unit's layout graph and are skipped when no graph is found. All other updatables update
		/// without a graph.
		/// </summary>
		private void UpdateOccurrences(FlexCableDrawing cableDrawing)
		{
			// Graphs are cached per cable unit ID and sub cable unit index. Dimensions of the same
			// sub cable unit then query the drawing only once.
			Dictionary<string, Dictionary<int, CuLayoutGraph>> layoutGraphs = new Dictionary<string, Dictionary<int, CuLayoutGraph>>();
			List<ICableDrawingUpdatable> updatables = cableDrawing.GetOrganizerOccurrencesIs<ICableDrawingUpdatable, ICableDrawingUpdatable>().ToList();
			for (int i = updatables.Count - 1; i >= 0; i--)
			{
				ICableDrawingUpdatable current = updatables[i];
				if (current is OccCOuterDimension dimension)
				{
					if (ShouldRemoveDimension(dimension))
					{
						dimension.Dispose();
						continue;
					}
					CuLayoutGraph layoutGraphForOcc = GetLayoutGraphForOcc(layoutGraphs, current);
					if (layoutGraphForOcc != null)
					{
						current.Update(layoutGraphForOcc);
					}
				}
				else
				{
					current.Update();
				}
			}
		}

		/// <summary>
		/// A dimension is kept only when both points exist, both have a cable unit, and both lie in
		/// the same sub cable unit with an index other than -1. For example, indices 0 and 1 remove
		/// it, -1 and -1 remove it, and 2 and 2 keep it.
		/// </summary>
		private bool ShouldRemoveDimension(OccCOuterDimension dimension)
		{
			OccCPoint point1 = dimension.Point1;
			OccCPoint point2 = dimension.Point2;
			if (point1 == null || point2 == null)
			{
				return true;
			}
			if (point1.GetCableUnit() == null || point2.GetCableUnit() == null)
			{
				return true;
			}
			int subCableUnitIndex = dimension.Point1.GetSubCableUnitIndex();
			int subCableUnitIndex2 = dimension.Point2.GetSubCableUnitIndex();
			if (subCableUnitIndex != subCableUnitIndex2 || subCableUnitIndex == -1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Lazily yields one wrapper per used input unit whose designer is loaded, whose
		/// ReadFullOnBackground returns true, and whose 3D ID resolves to an OccCableUnit. The
		/// drawing occurrence may be null for units not drawn yet. UpdateCableDrawing enumerates
		/// this twice, so the checks run again on the second pass.
		/// </summary>
		private IEnumerable<CableDrawingWorkerBase.CableUnitWrapper> EnumerateCableUnits(FlexCableDrawing cableDrawing, Flex2DDrawingInputs inputs)
		{
			foreach (WCableUnit wCableUnit in inputs.CableUnits.Values.Where((WCableUnit whs) => whs.Use))
			{
				FlexDesigner designer = (_loadedDesigners.ContainsKey(wCableUnit.DesignerID) ? _loadedDesigners[wCableUnit.DesignerID] : null);
				if (designer != null && designer.ReadFullOnBackground())
				{
					OccCableUnit occCableUnit = SelfControler<BaseOccurrence>.FindInstance(wCableUnit.CableUnitID) as OccCableUnit;
					if (occCableUnit != null)
					{
						OccCCableUnit drawingOcc = cableDrawing.GetOccurrenceByIDW(wCableUnit.CableUnitID) as OccCCableUnit;
						yield return new CableDrawingWorkerBase.CableUnitWrapper(designer, cableDrawing, occCableUnit, drawingOcc);
					}
				}
			}
		}

		/// <summary>
		/// Collects two kinds of entry. For a designer that is not loaded, the input's CableUnitID
		/// is added. For a unit whose 3D instance no longer resolves, the ID of its drawing cable
		/// unit occurrence is added.
		/// </summary>
		private List<string> GetMissingCableUnitsIdws(FlexCableDrawing organizer2D, Flex2DDrawingInputs inputs)
		{
			List<string> missingIDWs = new List<string>();
			foreach (WCableUnit wCableUnit in inputs.CableUnits.Values.Where((WCableUnit whs) => whs.Use))
			{
				FlexDesigner designer = (_loadedDesigners.ContainsKey(wCableUnit.DesignerID) ? _loadedDesigners[wCableUnit.DesignerID] : null);
				if (designer == null)
				{
					missingIDWs.Add(wCableUnit.CableUnitID);
				}
				if (designer != null)
				{
					if (designer.ReadFullOnBackground() && !(SelfControler<BaseOccurrence>.FindInstance(wCableUnit.CableUnitID) is OccCableUnit))
					{
						// A removed unit with no occurrence in the drawing has nothing to add.
						OccCCableUnit drawingOccurrenceForCuIDW = organizer2D.GetOccurrenceByIDW(wCableUnit.CableUnitID) as OccCCableUnit;
						if (drawingOccurrenceForCuIDW != null)
						{
							missingIDWs.Add(drawingOccurrenceForCuIDW.ID);
						}
					}
				}
			}
			return missingIDWs;
		}

		/// <summary>
		/// Collects the 3D ID of each used unit that resolves in a fully read designer but fails
		/// IsValid.
		/// </summary>
		private List<string> GetInvalidCableUnitsIdws(FlexCableDrawing organizer2D, Flex2DDrawingInputs inputs)
		{
			List<string> invalidIDWs = new List<string>();
			foreach (WCableUnit wCableUnit in inputs.CableUnits.Values.Where((WCableUnit whs) => whs.Use))
			{
				FlexDesigner designer = (_loadedDesigners.ContainsKey(wCableUnit.DesignerID) ? _loadedDesigners[wCableUnit.DesignerID] : null);
				if (designer != null && designer.ReadFullOnBackground() && SelfControler<BaseOccurrence>.FindInstance(wCableUnit.CableUnitID) is OccCableUnit occCableUnit2 && !occCableUnit2.IsValid())
				{
					invalidIDWs.Add(occCableUnit2.ID);
				}
			}
			return invalidIDWs;
		}

		/// <summary>
		/// Each entry is looked up as an IDW. The cable unit and all its slaved occurrences are
		/// collected and given to their adapters with a null designer. All of them are disposed
		/// only afterwards, so GetSlavedOccs and the adapters work on a drawing that is still
		/// intact.
		/// </summary>
		private void RemoveCableUnits(FlexCableDrawing organizer2D, List<string> removedCableUnitIdws)
		{
			List<string> idsToRemove = new List<string>();
			foreach (string cableUnitIdw in removedCableUnitIdws)
			{
				OccCCableUnit cableUnitOcc = organizer2D.GetOccurrenceByIDW(cableUnitIdw) as OccCCableUnit;
				if (cableUnitOcc != null)
				{
					idsToRemove.Add(cableUnitOcc.ID);
					BaseOccurrence[] allSlaveOcc = organizer2D.GetSlavedOccs(cableUnitOcc).ToArray();
					foreach (BaseOccurrence slave in allSlaveOcc)
					{
						idsToRemove.Add(slave?.ID);
						BaseAdapter adapter = AdapterFactory.GetAdapter(slave, this);
						adapter?.RemoveAdditionalOccurrences(slave, cableUnitOcc, null, organizer2D);
					}
				}
			}
			foreach (string id in idsToRemove)
			{
				organizer2D.GetOccurrenceByID(id)?.Dispose();
			}
		}

		/// <summary>
		/// Handles used units whose designer is loaded but whose 3D cable unit no longer resolves.
		/// The drawing cable unit and its non-null slaved occurrences are collected, the adapters
		/// remove extra occurrences with the designer passed, and then all collected IDs are
		/// disposed.
		/// </summary>
		private void RemoveRemovedCableUnits(FlexCableDrawing organizer2D, Flex2DDrawingInputs inputs)
		{
			foreach (WCableUnit wCableUnit in inputs.CableUnits.Values.Where((WCableUnit whs) => whs.Use))
			{
				FlexDesigner designer = (_loadedDesigners.ContainsKey(wCableUnit.DesignerID) ? _loadedDesigners[wCableUnit.DesignerID] : null);
				if (designer != null && designer.ReadFullOnBackground() && !(SelfControler<BaseOccurrence>.FindInstance(wCableUnit.CableUnitID) is OccCableUnit))
				{
					List<string> cuRelatedIdsToRemove = new List<string>();
					OccCCableUnit drwCableUnitOcc = organizer2D.GetOccurrenceByIDW(wCableUnit.CableUnitID) as OccCCableUnit;
					if (drwCableUnitOcc != null)
					{
						cuRelatedIdsToRemove.Add(drwCableUnitOcc.ID);
					}
					foreach (BaseOccurrence supOcc in organizer2D.GetSlavedOccs(drwCableUnitOcc).ToList(organizer2D.OccurrencesCount))
					{
						if (supOcc != null)
						{
							cuRelatedIdsToRemove.Add(supOcc.ID);
							BaseAdapter adapter = AdapterFactory.GetAdapter(supOcc, this);
							adapter?.RemoveAdditionalOccurrences(supOcc, drwCableUnitOcc, designer, organizer2D);
						}
					}
					foreach (string id in cuRelatedIdsToRemove)
					{
						organizer2D.GetOccurrenceByID(id)?.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Resolves the graph from the occurrence's cable unit ID and sub cable unit index, using
		/// int.MinValue as the "not found" marker. It returns null for occurrences outside a
		/// FlexCableDrawing or without a cable unit. A null graph from the drawing is cached as
		/// well, so later lookups for the same key return null without asking again.
		/// </summary>
		private CuLayoutGraph GetLayoutGraphForOcc(Dictionary<string, Dictionary<int, CuLayoutGraph>> layoutGraphs, ICableDrawingUpdatable occ)
		{
			string cableUnitUid = string.Empty;
			int subCableUnitIndex = int.MinValue;
			if (occ is IDrawingOccurrence && occ is BaseOccurrence && (occ as BaseOccurrence).ParentOrganizer is FlexCableDrawing)
			{
				IDrawingOccurrence drawingOcc = occ as IDrawingOccurrence;
				OccCCableUnit cableUnit = drawingOcc.GetCableUnit();
				if (cableUnit != null)
				{
					cableUnitUid = cableUnit.ID;
				}
				subCableUnitIndex = drawingOcc.GetSubCableUnitIndex();
				if (!cableUnitUid.IsNullOrEmpty() && subCableUnitIndex > int.MinValue)
				{
					CuLayoutGraph result = null;
					if (layoutGraphs.ContainsKey(cableUnitUid) && layoutGraphs[cableUnitUid].ContainsKey(subCableUnitIndex))
					{
						result = layoutGraphs[cableUnitUid][subCableUnitIndex];
					}
					else
					{
						result = ((occ as BaseOccurrence).ParentOrganizer as FlexCableDrawing).GetLayoutGraph(cableUnitUid, subCableUnitIndex);
						if (!layoutGraphs.ContainsKey(cableUnitUid))
						{
							layoutGraphs[cableUnitUid] = new Dictionary<int, CuLayoutGraph>();
						}
						layoutGraphs[cableUnitUid][subCableUnitIndex] = result;
					}
					return result;
				}
			}
			return null;
		}

		/// <summary>
		/// Removes stale occurrences only when a drawing cable unit exists, then derives new ones
		/// and creates relations, extra occurrences and control point relations. It builds one
		/// layout graph from the unit's slaved derived occurrences plus the added ones. The result
		/// is Changed when removal or addition changed anything. For example, no removals and zero
		/// added occurrences give Unchanged.
		/// </summary>
		private OccUpdateResultWithGraph UpdateCableUnit(CableDrawingWorkerBase.CableUnitWrapper cableUnits, ElectricConfiguration electricConfiguration, IRenderable scene, List<BaseOccurrence> tempOccurrences, out OccurrenceTracker occTracker)
		{
			OccCCableUnit cableUnit2D = cableUnits.CableUnit2D;
			OccCableUnit cableUnit3D = cableUnits.CableUnit3D;
			FlexDesigner organizer3D = cableUnits.Designer;
			FlexCableDrawing organizer2D = cableUnits.CableDrawing;
			// Tracking is on for this unit only and is switched off at the end. Between units, and
			// after the loop, it stays off until UpdateCableDrawing switches it on again.
			organizer2D.TrackAddedOccurences = true;
			CableUnitChangeStatus removalResult = CableUnitChangeStatus.Unchanged;
			if (cableUnit2D != null)
			{
				removalResult = RemoveOccurrences(organizer2D, organizer3D, cableUnit2D, cableUnit3D, electricConfiguration, scene);
			}
			List<BaseOccurrence> addedOccs = new List<BaseOccurrence>();
			OccUpdateResult result = AddOccurences(organizer2D, organizer3D, cableUnit2D, cableUnit3D, electricConfiguration, out occTracker);
			// For a new unit, the wrapper's CableUnit2D is taken from the added occurrences, so
			// the caller can key its results by it.
			if (cableUnits.CableUnit2D == null)
			{
				cableUnits.CableUnit2D = result.Occurrences.SingleOrDefaultSafe((BaseOccurrence occ) => occ is OccCCableUnit) as OccCCableUnit;
			}
			addedOccs = result.Occurrences;
			if (cableUnit2D != null)
			{
				// Existing non-point occurrences that were not re-added get their relationships
				// created again, since the caller cut relations before derivation.
				foreach (BaseOccurrence nonPointOcc in cableUnit2D.GetNonPointBasedOccurences().OfType<BaseOccurrence>().WhereNot((BaseOccurrence occ) => addedOccs.Contains(occ)))
				{
					AdapterFactory.GetAdapter(nonPointOcc).CreateRelationshipsDuringUpdate(nonPointOcc, organizer2D, organizer3D);
				}
			}
			CableUnitChangeStatus changed = (removalResult == CableUnitChangeStatus.Changed || result.Changed == CableUnitChangeStatus.Changed) ? CableUnitChangeStatus.Changed : CableUnitChangeStatus.Unchanged;
			List<string> occs3d = cableUnit3D.GetAllOccurrences().Select((BaseOccurrence occ) => occ.ID).ToList();
			// Adapters generate temporary occurrences for derived drawing occurrences whose IDW
			// belongs to this 3D unit. The caller disposes them after the loop.
			foreach (BaseOccurrence occurrence in organizer2D.GetOrganizerOccurrences().Where((BaseOccurrence occ) => occ is ICableDrawingDerrivedOcc derivedOcc && occs3d.Contains(derivedOcc.IDW)))
			{
				BaseAdapter adapter = AdapterFactory.GetAdapter(occurrence, this);
				if (adapter != null)
				{
					tempOccurrences.AddRange(adapter.GenerateTemporaryOccurrences(occurrence, cableUnit2D, organizer3D, organizer2D));
				}
			}
			List<BaseOccurrence> addedDrawingOccurrences = new List<BaseOccurrence>();
			if (cableUnit2D != null)
			{
				addedDrawingOccurrences.AddRange(organizer2D.GetSlavedOccs(cableUnit2D).Where((BaseOccurrence occ) => occ is ICableDrawingDerrivedOcc));
			}
			addedDrawingOccurrences.AddRange(addedOccs.Where((BaseOccurrence occ) => occ is ICableDrawingDerrivedOcc));
			if (cableUnit2D == null)
			{
				cableUnit2D = (OccCCableUnit)addedOccs.FirstOrDefault((BaseOccurrence occ) => occ is OccCCableUnit);
			}
			CreateControlPathRelationships(addedDrawingOccurrences, organizer3D, organizer2D, occTracker, cableUnit2D);
			// CreateAdditionalOccurencesForControlPath appends to addedDrawingOccurrences. The
			// next call and the graph below therefore also see those generated occurrences.
			CreateAdditionalOccurencesForControlPath(addedDrawingOccurrences, cableUnit2D, organizer3D, organizer2D);
			CreateControlPathAdditionalRelationships(addedDrawingOccurrences, organizer3D, organizer2D, occTracker, cableUnit2D);
			List<OccCControlPath> cPaths = addedDrawingOccurrences.Where((BaseOccurrence occ) => occ is OccCControlPath).Cast<OccCControlPath>().ToList();
			CreateControlPointRelationsForControlPath(cPaths, organizer2D, organizer3D, cableUnit3D);

			CuLayoutGraph createdGraph = CuLayoutGraph.CreateLayoutGraph(addedDrawingOccurrences, cableUnit2D?.ID);
			AssignCableUnitToGraphOccurences(organizer2D, createdGraph, cableUnit2D, organizer3D);
			List<BaseOccurrence> allAddedOccs = new List<BaseOccurrence>();
			// Every occurrence recorded since tracking began gets the cable unit assigned through
			// the new graph, not only the ones returned by AddOccurences.
			organizer2D.CableDrawingData.AddedOccIds.ForEach(delegate (string id)
			{
				allAddedOccs.Add(organizer2D.GetOccurrenceByID(id));
			});
			AssignCableUnit(allAddedOccs, organizer2D, createdGraph, cableUnit2D);
			// Properties are copied first for the added occurrences. UpdateOccurenceProperties
			// then re-copies them for every derived occurrence in the drawing whose source exists
			// in this designer.
			CopyOccurenceProperties(addedOccs, organizer2D, organizer3D, cableUnit3D, electricConfiguration?.Id);
			UpdateOccurenceProperties(organizer2D, organizer3D, cableUnit3D, electricConfiguration?.Id);
			organizer2D.TrackAddedOccurences = false;
			organizer2D.CableDrawingData.AddedOccIds.Clear();
			if (cableUnits.CableUnit2D == null)
			{
				cableUnits.CableUnit2D = cableUnit2D;
			}
			return new OccUpdateResultWithGraph(addedOccs, changed, createdGraph);
		}

		/// <summary>
		/// Walks every drawing occurrence. Derived ones whose IDW resolves in this designer get
		/// properties copied from that source. Cached properties are reset on all that support it.
		/// </summary>
		private void UpdateOccurenceProperties(FlexCableDrawing organizer2D, FlexDesigner organizer3D, OccCableUnit cableUnit3D, string electricConfigId)
		{
			foreach (BaseOccurrence occurrence in organizer2D.GetOrganizerOccurrencesIs<BaseOccurrence, BaseOccurrence>())
			{
				if (occurrence is ICableDrawingDerrivedOcc idoOcc)
				{
					BaseOccurrence source = organizer3D.GetOccurrenceByID(idoOcc.IDW);
					if (source != null)
					{
						CopyProperties(source, idoOcc, cableUnit3D, organizer2D, organizer3D, electricConfigId);
					}
				}
				if (occurrence is OccCBundleProtection bcobj)
				{
					bcobj.AvoidApplyDisplayConfiguration = bcobj.AvoidApplyDisplayConfiguration;
				}
				(occurrence as IOccWithCachedProperties)?.ResetCachedProperties();
			}
		}

		/// <summary>
		/// Copies 3D source properties only onto the given occurrences; ones whose IDW does not
		/// resolve in the designer are skipped.
		/// </summary>
		private void CopyOccurenceProperties(List<BaseOccurrence> addedOccs, FlexCableDrawing cableDrawing, FlexDesigner organizer3D, OccCableUnit cableUnit3D, string electricConfigId)
		{
			foreach (BaseOccurrence occurrence in addedOccs)
			{
				if (occurrence is ICableDrawingDerrivedOcc idoOcc)
				{
					BaseOccurrence source = organizer3D.GetOccurrenceByID(idoOcc.IDW);
					if (source != null)
					{
						CopyProperties(source, idoOcc, cableUnit3D, cableDrawing, organizer3D, electricConfigId);
					}
				}
			}
		}

		/// <summary>
		/// Selects 3D occurrences that have no drawing counterpart yet. It also selects graphical
		/// accessories whose current drawing kind disagrees with ShouldDeriveIntoAttachedPart, for
		/// example one drawn as an attached part that should no longer be one. The counterpart of
		/// that second kind is removed by ShouldRemoveAccessory in RemoveOccurrences. The status is
		/// Changed when at least one occurrence was created.
		/// </summary>
		private OccUpdateResult AddOccurences(FlexCableDrawing organizer2D, FlexDesigner organizer3D, OccCCableUnit cableUnit2D, OccCableUnit cableUnit3D, ElectricConfiguration electricConfiguration, out OccurrenceTracker occTracker)
		{
			List<BaseOccurrence> occurrences = Get3DOccurencesForCableDrawing(organizer3D, cableUnit3D, electricConfiguration);
			List<BaseOccurrence> filteredOccurrences = new List<BaseOccurrence>();
			foreach (BaseOccurrence occurrence3D in occurrences)
			{
				if (organizer2D.GetOccurrenceByIDW(occurrence3D.ID) == null)
				{
					filteredOccurrences.Add(occurrence3D);
				}
				else if (occurrence3D.IsGraphicalAccessory())
				{
					ICableDrawingDerrivedOcc occurrenceByIDW = organizer2D.GetOccurrenceByIDW(occurrence3D.ID);
					if (occurrenceByIDW is OccCAttachedPart && !ShouldDeriveIntoAttachedPart(occurrence3D, cableUnit3D))
					{
						filteredOccurrences.Add(occurrence3D);
					}
					else if (occurrenceByIDW != null && !(occurrenceByIDW is OccCAttachedPart) && ShouldDeriveIntoAttachedPart(occurrence3D, cableUnit3D))
					{
						filteredOccurrences.Add(occurrence3D);
					}
				}
			}
			filteredOccurrences = FilterOutOccurrences(filteredOccurrences).ToList();
			List<BaseOccurrence> cuOccurrences = GetCuOccurrencesFrom3DOccurences(organizer3D, organizer2D, filteredOccurrences, cableUnit3D, cableUnit2D, organizer3D, electricConfiguration?.Id);
			if (cableUnit2D == null)
			{
				cableUnit2D = (OccCCableUnit)cuOccurrences.SingleOrDefaultSafe((BaseOccurrence occ) => occ is OccCCableUnit);
			}
			// New occurrences are added to the drawing before initialization and relation
			// creation, which look them up there.
			cuOccurrences.ForEach(organizer2D.AddOccurrence);
			InitializeAfterOccurrenceCreation(cuOccurrences, organizer2D, organizer3D);
			// The tracker needs the drawing cable unit, looked up by the 3D unit ID after the new
			// occurrences are added.
			OccCCableUnit drawingCableUnit = (OccCCableUnit)organizer2D.GetOccurrenceByIDW(cableUnit3D.ID);
			occTracker = new OccurrenceTracker(organizer2D, drawingCableUnit.ID);

			foreach (BaseOccurrence occurrence in cuOccurrences)
			{
				// Relations are built in two passes, before and after CreateAdditionalOccurences,
				// so the second pass can link the additional occurrences.
				AdapterFactory.GetAdapter(occurrence, this).CreateRelationsships(occurrence, cableUnit2D, organizer3D, organizer2D, occTracker);
			}
			CreateAdditionalOccurences(organizer2D, cuOccurrences, cableUnit2D, organizer3D);
			foreach (BaseOccurrence occurrence in cuOccurrences)
			{
				AdapterFactory.GetAdapter(occurrence, this)?.CreateRelationsshipsForAdditionalOccs(occurrence, cableUnit2D, organizer3D, organizer2D, occTracker);
			}
			return new OccUpdateResult(cuOccurrences, ((cuOccurrences.Count <= 0) ? CableUnitChangeStatus.Unchanged : CableUnitChangeStatus.Changed));
		}

		/// <summary>
		/// Decides whether a drawing occurrence must go. A wire-terminal connector goes when its 3D
		/// terminal is gone, or when the connector ID of its pin is among the unit's 3D
		/// occurrences. Assembly connectors also go when the assembly rules below say so. A
		/// non-graph connector is decided only by ShouldRemoveNonGraphConnector. A leading part
		/// goes when it has a master assembly and none of its bundle paths has routed paths. Any
		/// other occurrence goes when it is an accessory of the wrong kind or its IDW is absent.
		/// </summary>
		private bool IsOccurrenceRemoved(Dictionary<string, BaseOccurrence> occs3d, ICableDrawingDerrivedOcc occ2d, FlexDesigner designer3d)
		{
			if (occ2d is OccCConnectableObject asmConn2d)
			{
				if (asmConn2d.IsFromWireTerminal)
				{
					OccWireTerminal occ3d = designer3d.GetOccurrenceByID(asmConn2d.IDW) as OccWireTerminal;
					if (occ3d == null)
					{
						return true;
					}
					string pinIdw = GetPin(occ3d)?.Connector?.ID;
					return pinIdw != null && occs3d.ContainsKey(pinIdw);
				}
				if (asmConn2d.IsAssemblySymbol && AssemblySymbolChangedToAssembly(asmConn2d, designer3d))
				{
					return true;
				}
				if (ShouldRemoveAssemblyConnector(asmConn2d, designer3d))
				{
					return true;
				}
			}
			if (occ2d is OccCNonGraphConnectableObject asmConnector)
			{
				return ShouldRemoveNonGraphConnector(asmConnector, designer3d);
			}
			if (occ2d is OccCLeadingPartBase leadingPartOcc && occs3d.TryGetValue(leadingPartOcc.IDW, out var leadingPartOcc3d) && leadingPartOcc3d is OccLeadingPart leadingPart && leadingPart.GetMasterAssembly() != null && leadingPart.LeadingPaths.OfType<IOccBundle>().All((IOccBundle leadingPath) => !leadingPath.GetAllRoutedPaths().Any()))
			{
				return true;
			}
			if (ShouldRemoveAccessory(occ2d, occs3d))
			{
				return true;
			}
			return !occs3d.ContainsKey(occ2d.IDW);
		}

		/// <summary>
		/// This is true only when the 3D occurrence is a BaseAssemblyOcc with UseDrawingInNBCD
		/// false. A missing occurrence gives false.
		/// </summary>
		private bool AssemblySymbolChangedToAssembly(OccCConnectableObject assemblyConnector, FlexDesigner designer3D)
		{
			return (designer3D.GetOccurrenceByID(assemblyConnector.IDW) as BaseAssemblyOcc)?.UseDrawingInNBCD == false;
		}

		/// <summary>
		/// The connector goes when its master assembly uses the drawing, or when the 3D occurrence
		/// is itself an assembly that uses the drawing while the 2D connector is not an assembly
		/// symbol.
		/// </summary>
		private bool ShouldRemoveAssemblyConnector(OccCConnectableObject conn2D, FlexDesigner designer3D)
		{
			if (designer3D.GetOccurrenceByID(conn2D.IDW)?.GetMasterAssembly()?.UseDrawingInNBCD == true)
			{
				return true;
			}
			if ((designer3D.GetOccurrenceByID(conn2D.IDW) as BaseAssemblyOcc)?.UseDrawingInNBCD == true && !conn2D.IsAssemblySymbol)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The connector is removed only when its 3D occurrence has a master assembly with
		/// UseDrawingInNBCD false. A missing occurrence or a missing master compares as null, which
		/// is not false, so the connector is kept.
		/// </summary>
		private bool ShouldRemoveNonGraphConnector(OccCNonGraphConnectableObject asmConnector, FlexDesigner designer3D)
		{
			if (designer3D.GetOccurrenceByID(asmConnector.IDW)?.GetMasterAssembly()?.UseDrawingInNBCD != false)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Takes the pin connected to the terminal's node. For a node on a shield conductor whose
		/// connected control point is an end point, it takes the pin at the matching end of the
		/// shield wire instead: the start node for OccNodeStart, the end node otherwise.
		/// </summary>
		private static IOccPin GetPin(OccWireTerminal wt3d)
		{
			OccNode node = wt3d.Node;
			IOccPin result = node?.GetConnectedPin();
			if (result == null && node.GetControlPath() is OccCablesShieldGraphCond shieldCondOcc && node.GetConnectedCPoint() is OccEndPoint)
			{
				result = ((!(wt3d.Node is OccNodeStart)) ? (OccNode)shieldCondOcc.ShieldWire.GetEndNode() : shieldCondOcc.ShieldWire.GetStartNode()).GetConnectedPin();
			}
			return result;
		}

		/// <summary>
		/// Collects the IDs to remove and disposes them with their decoration and adapter extras.
		/// Outer dimensions of this unit that lost a point are also disposed, but they do not count
		/// toward the returned status. The status is Changed only when at least one ID was
		/// collected.
		/// </summary>
		private CableUnitChangeStatus RemoveOccurrences(FlexCableDrawing organizer2D, FlexDesigner organizer3D, OccCCableUnit cableUnit2D, OccCableUnit cableUnit3D, ElectricConfiguration electricConfiguration, IRenderable scene)
		{
			HashSet<string> relevantOccs = new HashSet<string>();
			COccurrenceAdapterFactory factory = new COccurrenceAdapterFactory();
			List<ICableDrawingDerrivedOcc> nonPointBasedOccurences = cableUnit2D.GetNonPointBasedOccurences();
			Dictionary<string, BaseOccurrence> occs3d = new Dictionary<string, BaseOccurrence>();
			// Maps the unit's 3D occurrences, control points included, by ID. Occurrences matched
			// by Utils.IsTypeof against OccNonOrientedControlPoint are left out.
			foreach (BaseOccurrence occ3d in from o in cableUnit3D.GetAllOccurrencesWithControlPoints()
				where !Utils.IsTypeof(o, typeof(OccNonOrientedControlPoint))
				select o)
			{
				occs3d[occ3d.ID] = occ3d;
			}
			foreach (ICableDrawingDerrivedOcc occ2d in nonPointBasedOccurences)
			{
				if (IsOccurrenceRemoved(occs3d, occ2d, organizer3D))
				{
					relevantOccs.Add(occ2d.ID);
				}
			}
			foreach (ICableDrawingDerrivedOcc controlPoint in cableUnit2D.GetControlPointOccurences())
			{
				if (ShouldRemoveAccessory(controlPoint, occs3d))
				{
					relevantOccs.Add(controlPoint.ID);
				}
				// Only control points whose IDW is absent in 3D, or control points that map to a
				// 3D pin, are checked further.
				if (!occs3d.ContainsKey(controlPoint.IDW) || (controlPoint is OccCControlPoint && occs3d[controlPoint.IDW] is OccPin))
				{
					// A pin whose 3D counterpart names a different cable unit is skipped, so its
					// drawing occurrence stays.
					if (controlPoint is OccCPin && occs3d.TryGetValue(controlPoint.IDW, out var pin) && pin.CableUnit != controlPoint.GetCableUnit()?.Name)
					{
						continue;
					}
					// Plain points are removed only when they have no connectable object and are
					// neither a super pin nor an end point.
					if (controlPoint is OccCPoint point && !point.HasConnectableObject && !point.IsSuperPin && !point.IsEndPoint)
					{
						relevantOccs.Add(point.ID);
					}
					if (controlPoint is OccCPin cPin && cPin.IsConnectionPin && occs3d.TryGetValue(cPin.IDW, out var cPin3d))
					{
						// A connection pin is removed when its master assembly's UseDrawingInNBCD
						// is not false (a missing master counts) and no wire ends at it.
						if (cPin3d is OccConnectionPin conPin && cPin3d.GetMasterAssembly()?.UseDrawingInNBCD != false && !DoesAnyWireEndAtConnectionPin(conPin))
						{
							relevantOccs.Add(controlPoint.ID);
						}
					}
				}
			}

			// IDs are resolved into a list before disposing, so disposing does not change what is
			// enumerated. IDs that no longer resolve are skipped.
			foreach (BaseOccurrence baseOccurrence in (from id in relevantOccs
				select organizer2D.GetOccurrenceByID(id)).ToList(relevantOccs.Count))
			{
				if (baseOccurrence != null)
				{
					if (baseOccurrence is IDecorableOccurrence decorableOccurrence && decorableOccurrence.DecorationOccurrence != null)
					{
						decorableOccurrence.DecorationOccurrence.Dispose();
					}
					factory.GetAdapter(baseOccurrence, this)?.RemoveAdditionalOccurrences(baseOccurrence, cableUnit2D, organizer3D, organizer2D);
					baseOccurrence.Dispose();
				}
			}
			foreach (OccCOuterDimension outerDim in organizer2D.GetOrganizerOccurrencesIs<OccCOuterDimension, OccCOuterDimension>().Where((OccCOuterDimension occ) => occ.GetCableUnit() == cableUnit2D).ToList())
			{
				if (outerDim.Point1 == null || outerDim.Point2 == null)
				{
					outerDim.Dispose();
				}
			}
			if (relevantOccs.Count <= 0)
			{
				return CableUnitChangeStatus.Unchanged;
			}
			return CableUnitChangeStatus.Changed;
		}

		private bool DoesAnyWireEndAtConnectionPin(OccConnectionPin connectionPin)
		{
			return connectionPin.GetAllWires().Any((IOccWire wire) => DoesWireEndAtConnectionPin(wire, connectionPin));
		}

		/// <summary>
		/// The pin counts as a wire end only when it is among the wire's ending pins and the number
		/// of ending pins is not exactly 3.
		/// </summary>
		private bool DoesWireEndAtConnectionPin(IOccWire wire, OccConnectionPin connectionPin)
		{
			List<BaseOccurrence> endingPins = wire.GetEndingPins().ToList(4);
			return endingPins.Contains(connectionPin) && endingPins.Count() != 3;
		}

		/// <summary>
		/// An accessory is removed when its drawing kind no longer fits. An attached part goes when
		/// the 3D accessory should no longer derive into one, and any other kind goes when the 3D
		/// accessory now should. The matching re-derivation happens in AddOccurences.
		/// </summary>
		private bool ShouldRemoveAccessory(ICableDrawingDerrivedOcc occ2d, Dictionary<string, BaseOccurrence> occs3d)
		{
			if (occ2d is OccCAttachedPart && occs3d.TryGetValue(occ2d.IDW, out var attachedPartOcc) && attachedPartOcc.IsGraphicalAccessory() && !ShouldDeriveIntoAttachedPart(attachedPartOcc, attachedPartOcc.GetParentCableUnit()))
			{
				return true;
			}
			if (!(occ2d is OccCAttachedPart) && occs3d.TryGetValue(occ2d.IDW, out var accessoryOcc) && accessoryOcc.IsGraphicalAccessory() && ShouldDeriveIntoAttachedPart(accessoryOcc, accessoryOcc.GetParentCableUnit()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Creates relationships through each control path's adapter; paths whose adapter is null
		/// are skipped.
		/// </summary>
		private void CreateControlPathRelationships(List<BaseOccurrence> occurences, FlexDesigner organizer3D, FlexCableDrawing organizer2D, OccurrenceTracker occTracker, OccCCableUnit cableUnit)
		{
			List<OccCControlPath> controlPaths = (from occ in occurences
				where occ is OccCControlPath
				select occ).Cast<OccCControlPath>().ToList();
			foreach (OccCControlPath occCControlPath in controlPaths)
			{
				BaseAdapter adapter2d = AdapterFactory.GetAdapter(occCControlPath, this);
				adapter2d?.CreateRelationsships(occCControlPath, cableUnit, organizer3D, organizer2D, occTracker);
			}
		}

		/// <summary>
		/// Generated occurrences are appended to the caller's list. The control paths are listed
		/// before the loop, so generated paths are not expanded again in this call.
		/// </summary>
		private void CreateAdditionalOccurencesForControlPath(List<BaseOccurrence> occurences, OccCCableUnit cableUnit2D, FlexDesigner organizer3D, FlexCableDrawing organizer2D)
		{
			List<OccCControlPath> controlPaths = (from occ in occurences
				where occ is OccCControlPath
				select occ).Cast<OccCControlPath>().ToList();
			foreach (OccCControlPath occCControlPath in controlPaths)
			{
				if (AdapterFactory.GetAdapter(occCControlPath, this) is ControlPathAdapter cPathAdapter2D)
				{
					occurences.AddRange(cPathAdapter2D.GenerateAdditionalOccurences(occCControlPath, cableUnit2D, organizer3D, organizer2D));
				}
			}
		}

		/// <summary>
		/// The list is filtered again after CreateAdditionalOccurencesForControlPath grew it, so
		/// generated control paths also get their additional relationships.
		/// </summary>
		private void CreateControlPathAdditionalRelationships(List<BaseOccurrence> occurences, FlexDesigner organizer3D, FlexCableDrawing organizer2D, OccurrenceTracker occTracker, OccCCableUnit cableUnit2D)
		{
			List<OccCControlPath> controlPaths = (from occ in occurences
				where occ is OccCControlPath
				select occ).Cast<OccCControlPath>().ToList();
			foreach (OccCControlPath occCControlPath in controlPaths)
			{
				if (AdapterFactory.GetAdapter(occCControlPath, this) is ControlPathAdapter cPathAdapter2D)
				{
					cPathAdapter2D.CreateRelationsshipsForAdditionalOccs(occCControlPath, cableUnit2D, organizer3D, organizer2D, occTracker);
				}
			}
		}

		/// <summary>
		/// Cuts the relation from each control path to each of its control points, but only for
		/// paths whose cable unit is neither missing nor invalid. Paths without a cable unit keep
		/// their relations.
		/// </summary>
		private void RemoveControlPointToControlPathRelations(FlexCableDrawing organizer, List<string> removedCuIdws, List<string> invalidCuIdws)
		{
			List<OccCControlPath> controlPaths = organizer.GetOrganizerOccurrencesIs<OccCControlPath, OccCControlPath>().ToList();
			foreach (OccCControlPath controlPath in controlPaths)
			{
				OccCCableUnit cableUnitOcc = CableDrawingUtilities.GetCableUnit(controlPath);
				if (cableUnitOcc != null && !removedCuIdws.Contains(cableUnitOcc.IDW) && !invalidCuIdws.Contains(cableUnitOcc.IDW))
				{
					foreach (OccCPoint controlPoint in controlPath.GetPathControlPoints())
					{
						organizer.RemoveOccRelations(controlPath, controlPoint);
					}
				}
			}
		}

		/// <summary>
		/// For each control path of a kept cable unit, relations in both directions to every
		/// control path in the drawing, itself included, are removed.
		/// </summary>
		private void RemoveControlPathToControlPathRelations(FlexCableDrawing organizer, List<string> removedCuIdws, List<string> invalidCuIdws)
		{
			List<OccCControlPath> controlPaths = organizer.GetOrganizerOccurrencesIs<OccCControlPath, OccCControlPath>().ToList();
			List<OccCControlPath> controlPaths2 = organizer.GetOrganizerOccurrencesIs<OccCControlPath, OccCControlPath>().ToList();
			foreach (OccCControlPath controlPath in controlPaths)
			{
				OccCCableUnit cableUnitOcc = CableDrawingUtilities.GetCableUnit(controlPath);
				if (cableUnitOcc != null && !removedCuIdws.Contains(cableUnitOcc.IDW) && !invalidCuIdws.Contains(cableUnitOcc.IDW))
				{
					foreach (OccCControlPath controlPath2 in controlPaths2)
					{
						organizer.RemoveOccRelations(controlPath, controlPath2);
						organizer.RemoveOccRelations(controlPath2, controlPath);
					}
				}
			}
		}

		/// <summary>
		/// Cuts relations from control paths of kept cable units to their slaved nodes. The node
		/// list is copied first, so removal does not change it while it is walked.
		/// </summary>
		private void RemoveControlPathToNodeRelations(FlexCableDrawing organizer, List<string> removedCuIdws, List<string> invalidCuIdws)
		{
			List<OccCControlPath> controlPaths = organizer.GetOrganizerOccurrencesIs<OccCControlPath, OccCControlPath>().ToList();
			foreach (OccCControlPath controlPath in controlPaths)
			{
				OccCCableUnit cableUnitOcc = CableDrawingUtilities.GetCableUnit(controlPath);
				if (cableUnitOcc != null && !removedCuIdws.Contains(cableUnitOcc.IDW) && !invalidCuIdws.Contains(cableUnitOcc.IDW))
				{
					List<OccCNode> nodes = organizer.GetSlavedOccsIs<OccCNode, OccCNode>(controlPath).ToList();
					foreach (OccCNode node in nodes)
					{
						organizer.RemoveOccRelations(controlPath, node);
					}
				}
			}
		}

		/// <summary>
		/// Each pin-to-node relation of a kept cable unit is recorded in _pinsToNodes before it is
		/// cut.
		/// </summary>
		private void RemovePinToNodeRelations(FlexCableDrawing organizer, List<string> removedCuIdws, List<string> invalidCuIdws)
		{
			List<OccCPin> pins = organizer.GetOrganizerOccurrencesIs<OccCPin, OccCPin>().ToList();
			foreach (OccCPin pin in pins)
			{
				OccCCableUnit cableUnitOcc = CableDrawingUtilities.GetCableUnit(pin);
				if (cableUnitOcc != null && !removedCuIdws.Contains(cableUnitOcc.IDW) && !invalidCuIdws.Contains(cableUnitOcc.IDW))
				{
					List<OccCNode> nodes = organizer.GetSlavedOccsIs<OccCNode, OccCNode>(pin).ToList();
					foreach (OccCNode node in nodes)
					{
						SavePinToNodeRelation(pin, node);
						organizer.RemoveOccRelations(pin, node);
					}
				}
			}
		}

		/// <summary>
		/// All nodes in the drawing are related again, not only those of the given cable unit. The
		/// adapter obtained for the first node is reused for every node.
		/// </summary>
		private void CreateControlPathPinRelations(FlexCableDrawing organizer2d, OccCCableUnit cableUnit, FlexDesigner organizer3d, OccurrenceTracker occTracker)
		{
			List<OccCNode> nodes = organizer2d.GetOrganizerOccurrencesIs<OccCNode, OccCNode>().ToList();
			if (nodes.Count > 0)
			{
				COccurrenceAdapterFactory factory = new COccurrenceAdapterFactory();
				BaseAdapter adapter = factory.GetAdapter(nodes[0], this);
				foreach (OccCNode occCNode in nodes)
				{
					adapter.CreateRelationsships(occCNode, cableUnit, organizer3d, organizer2d, occTracker);
				}
			}
		}

		/// <summary>
		/// Disposes the renderable of every control path in the drawing.
		/// CreateControlPathsRenderables builds new ones later in the update.
		/// </summary>
		private void RemoveControlPathsRenderables(FlexCableDrawing organizer, List<string> invalidCuIdws)
		{
			List<OccCControlPath> controlPaths = organizer.GetOrganizerOccurrencesIs<OccCControlPath, OccCControlPath>().ToList();
			foreach (OccCControlPath controlPath in controlPaths)
			{
				if (controlPath.GetRenderable() is BaseRenderable_NI renderable)
				{
					renderable.Dispose();
				}
			}
		}
		/// <summary>
		/// Segments are removed unless their cable unit is missing or invalid, so segments without
		/// a cable unit are removed too. Control-path segments are removed only when they have a
		/// cable unit that is neither missing nor invalid. IDs are collected first and disposed
		/// after both scans, so the drawing is not changed while it is enumerated.
		/// </summary>
		private void RemoveSegments(FlexCableDrawing organizer, List<string> removedCuIdws, List<string> invalidCuIdws)
		{
			List<string> toRemove = new List<string>();
			foreach (OccCSegment segment in organizer.GetOrganizerOccurrencesIs<OccCSegment, OccCSegment>())
			{
				OccCCableUnit cuOcc = CableDrawingUtilities.GetCableUnit(segment);
				if(cuOcc != null && (removedCuIdws.Contains(cuOcc.IDW) || invalidCuIdws.Contains(cuOcc.IDW)))
				{
					continue;
				}
				toRemove.Add(segment.ID);
			}
			foreach (OccCControlPathSegment cPathSeg in organizer.GetOrganizerOccurrencesIs<OccCControlPathSegment, OccCControlPathSegment>())
			{
				OccCCableUnit cuOcc = CableDrawingUtilities.GetCableUnit(cPathSeg);
				if (cuOcc == null || removedCuIdws.Contains(cuOcc.IDW) || invalidCuIdws.Contains(cuOcc.IDW))
				{
					continue;
				}
				toRemove.Add(cPathSeg.ID);
			}

			foreach (var idToRemove in toRemove)
			{
				BaseOccurrence occurrence = organizer.GetOccurrenceByID(idToRemove);
				if (occurrence != null)
				{
					occurrence.Dispose();
				}
			}
		}

		/// <summary>
		/// Appends without a duplicate check, so a relation recorded twice appears twice in the
		/// list.
		/// </summary>
		private void SavePinToNodeRelation(OccCPin pin, OccCNode node)
		{
			if (!_pinsToNodes.ContainsKey(pin.ID))
			{
				_pinsToNodes[pin.ID] = new List<string>();
			}
			_pinsToNodes[pin.ID].Add(node.ID);
		}

		/// <summary>
		/// Returns the stored list itself, so changes made by a caller alter the recorded
		/// relations. Unknown pins get a new empty list.
		/// </summary>
		public List<string> GetNodesForPin(OccCPin pin)
		{
			if (_pinsToNodes.ContainsKey(pin.ID))
			{
				return _pinsToNodes[pin.ID];
			}
			return new List<string>();
		}

		/// <summary>
		/// A later entry for the same ID overwrites the earlier one. The snapshot is taken before
		/// ShowWiresDimsStay changes the connector.
		/// </summary>
		private void ShowWiresBeforeUpdate(FlexCableDrawing cableDrawing)
		{
			foreach (OccCConnectableObject connObject in cableDrawing.GetOrganizerOccurrencesIs<OccCConnectableObject, OccCConnectableObject>().ToList())
			{
				_showWiresValues[connObject.ID] = new ShowWiresValue(connObject);
				connObject.ShowWiresDimsStay();
			}
		}

		/// <summary>
		/// Connectors found by ID get ShowWires turned off when their recorded flag was off, and
		/// their entry is removed. Connectors that are new by ID fall back to the first remaining
		/// entry with the same name. For example, a connector re-created under a new ID but the old
		/// name "X1", whose old flag was off, gets its wires hidden again.
		/// </summary>
		private void HideWiresAfterUpdate(FlexCableDrawing cableDrawing)
		{
			List<OccCConnectableObject> occs = cableDrawing.GetOrganizerOccurrencesIs<OccCConnectableObject, OccCConnectableObject>().ToList();
			List<OccCConnectableObject> missingOccs = new List<OccCConnectableObject>();
			foreach (OccCConnectableObject connObject in occs)
			{
				if (_showWiresValues.ContainsKey(connObject.ID))
				{
					bool oldValue = _showWiresValues[connObject.ID].ShowWires;
					_showWiresValues.Remove(connObject.ID);
					if (!oldValue)
					{
						connObject.ShowWires = false;
					}
				}
				else
				{
					missingOccs.Add(connObject);
				}
			}
			foreach (OccCConnectableObject connObject in missingOccs)
			{
				KeyValuePair<string, ShowWiresValue> valueForName = _showWiresValues.FirstOrDefault((KeyValuePair<string, ShowWiresValue> keyValue) => keyValue.Value.Name == connObject.Name);
				// FirstOrDefault on a dictionary yields a default pair with a null Value when no
				// name matches, so such connectors keep their current state.
				if (valueForName.Value != null && !valueForName.Value.ShowWires)
				{
					connObject.ShowWires = false;
				}
			}
		}

		/// <summary>
		/// Works on a copy of the input. It walks down from the original last index, so control
		/// paths appended for leading parts are not examined again. The same path can be appended
		/// more than once.
		/// </summary>
		private List<BaseOccurrence> ModifyAddedOccsForDimensionCreation(IEnumerable<BaseOccurrence> allAddedOccs)
		{
			List<BaseOccurrence> occurrences = new List<BaseOccurrence>(allAddedOccs);
			OccurrenceIDComparer comparer = new OccurrenceIDComparer();
			for (int i = occurrences.Count - 1; i >= 0; i--)
			{
				if (occurrences[i] is OccCLeadingPartBase lp)
				{
					foreach (Pair<OccCPoint, OccCPoint> vp in lp.VirtualPathsEndPoints)
					{
						foreach (BaseOccurrence controlPath in vp.First.ControlPaths.Intersect(vp.Second.ControlPaths, comparer))
						{
							occurrences.Add(controlPath);
						}
					}
				}
			}
			return occurrences;
		}

		/// <summary>
		/// Builds lookups of report entries by library key and by accessory origin ID, where the
		/// first entry per key wins and accessory entries without OrigID are skipped. Annotations
		/// are generated for everything except the given names, and each is styled with the
		/// drawing's current display configuration.
		/// </summary>
		private void CreateBOMAnnotations(FlexCableDrawing cableDrawing, ISet<string> notCreateForThese)
		{
			Dictionary<string, ReportEntryLight> cableKey2ReportEntry = new Dictionary<string, ReportEntryLight>();
			foreach (ReportEntryLight cableReport in cableDrawing.BOMReport)
			{
				string key = cableReport.GetLibKey();
				if (!cableKey2ReportEntry.ContainsKey(key))
				{
					cableKey2ReportEntry.Add(key, cableReport);
				}
			}
			Dictionary<string, ReportEntryLight> accessoryOrigId2ReportEntry = new Dictionary<string, ReportEntryLight>();
			foreach (ReportEntryLight accessoryReport in cableDrawing.AccessoryReport)
			{
				string origId = accessoryReport.OrigID;
				if (origId != null && !accessoryOrigId2ReportEntry.ContainsKey(origId))
				{
					accessoryOrigId2ReportEntry.Add(origId, accessoryReport);
				}
			}
			List<OccNBOMAnnotation> createdAnnotations = new List<OccNBOMAnnotation>();
			BOMAnnotationUtilities.GenerateAnnotations(cableDrawing, notCreateForThese, cableKey2ReportEntry, accessoryOrigId2ReportEntry, createdAnnotations, null);
			foreach (OccNBOMAnnotation annotation in createdAnnotations)
			{
				annotation.UpdateContent(cableDrawing.CurrentDisplayConfiguration, applyDisplayConfiguration: true);
			}
		}

		/// <summary>
		/// Immutable name and ShowWires pair built on Tuple. The name allows HideWiresAfterUpdate
		/// to match connectors re-created under a new ID.
		/// </summary>
		private class ShowWiresValue : Tuple<string, bool>
		{
			public ShowWiresValue(string name, bool showWires)
				: base(name, showWires)
			{
			}

			public ShowWiresValue(OccCConnectableObject connector)
				: this(connector.Name, connector.ShowWires)
			{
			}

			public string Name => base.Item1;

			public bool ShowWires => base.Item2;
		}
	}
}
