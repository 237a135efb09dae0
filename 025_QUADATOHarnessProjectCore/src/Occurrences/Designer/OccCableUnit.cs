/*
 * Groups harness occurrences into a cable unit, and keeps its membership as OccurrenceToGroup
 * relations in the parent organizer, so the members are found by querying the organizer. Static
 * helpers decide two things: which occurrences may join a unit, and which occurrences of an
 * arbitrary set stand at the top level once each is mapped to its cable unit representative.
 * Validation builds a CuValidationGraph, fails first on missing occurrences reported by a
 * CUSelector, then checks each connected component for wires or cables and a main edge. Adding and
 * removing members go through the organizer's relation calls, and encapsulated accessories are
 * protected from removal both there and in SendSignal. The editable ERP number, part number and
 * description fields mark the document dirty on every set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.Tools.Designer.PGTreeView;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.ProjectCore.Tools.Designer;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.CableUnits;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// CableUnit - set of occs that can be treat as an independent part of a harness
    /// </summary>
    [Serializable]
    [SerializedClass("OccCableUnit")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.UvpApi, ApiName = "OccWsCableUnit")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.UvpApi, ApiName = "OccWdCableUnit")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new []{"Exportable3D", "P8Exportable"})]
    public class OccCableUnit : BaseVirtualOccGroup, IExportableGroupMaster
    {
        /// <summary>
        /// Asks which input occurrences need to be turned into cable unit's representation - so the cable units can also be referenced properly when sent as arguments in services
        /// </summary>
        /// <param name="seq"></param>
        /// <returns>All the top level occurrences with possibly generated DCUs for the cable units supplied as input</returns>
        public static IEnumerable<BaseOccurrence> GetTopLevelOccurrences(IEnumerable<BaseOccurrence> seq)
        {
            // Each input is replaced by its cable unit representative and duplicates are dropped,
            // so every test below sees only representatives; the HashSet gives the Contains
            // lookups the predicates use.
            var occPool = seq.Select(occ => occ.GetCableUnitRepresentative()).Distinct().ToHashSet();
            // for leading parts, the top ones (no clips, with routed paths in the pool) and the bottom ones (no routed paths in the pool) get a DCU
            IEnumerable<OccLeadingPart> topLeadingParts = occPool.OfType<OccLeadingPart>().Where(lp => IsTopLeadingPart(lp, occPool));
            // Top and bottom are exclusive, because the top test needs a routed path in the pool
            // and the bottom test needs none. A clip whose routed paths are in the pool passes
            // neither test and gets no entry.
            IEnumerable<OccLeadingPart> bottomLeadingParts = occPool.OfType<OccLeadingPart>().Where(lp => IsBottomLeadingPart(lp, occPool));

            // for control paths, only those that are not a part of cable and are not bundled in a cable will get a DCU
            IEnumerable<BaseOccurrence> directlyAddressablePaths = occPool.OfType<OccControlPath>().WhereNot(path => path.IsPartofCable).WhereNot(path => IsBundledAnywhere(path, occPool));

            // for connectable parts, a part has to have nothing in the cableunit connected to itself
            IEnumerable<BaseOccurrence> independentConnectableParts = occPool.OfType<IConnectablePart>().Where(connPart => IsConnectablePartIndependent(connPart, occPool)).Cast<BaseOccurrence>();

            // parts
            // - a part is given a DCU if it is neither an assembly subpart nor a graphical accessory
            IEnumerable<BaseOccurrence> independentParts = occPool.OfType<OccPart>().WhereNot(part => part.IsAssemblySubpart() || part.IsGraphicalAccessory());

            // encapsulated occs
            // - if an encapsulated occ (such as an attachment) is in the CU, then it will use whatever it is assigned to in the CableUnit
            IEnumerable<BaseEncapsulatedOcc> cuAccessoriesWithDCU = occPool.OfType<BaseEncapsulatedOcc>().Where(att => att.IsCableUnitAccessory());
            
            // The concatenation order fixes the output order: top leading parts, free paths,
            // independent connectable parts, bottom leading parts, parts, then accessories.
            // Distinct keeps an occurrence matched by several tests once, at its first position.
            return topLeadingParts.Concat(directlyAddressablePaths).Concat(independentConnectableParts).Concat(bottomLeadingParts).Concat(independentParts).Concat(cuAccessoriesWithDCU).Distinct();
        }

        /// <summary>
        /// Checks that the connectable part has nothing connected to any of their pins in the supplied set of occurrences
        /// </summary>
        /// <param name="conn">Supplied connectable part</param>
        /// <param name="occPool">A list of occurrences</param>
        /// <returns></returns>
        private static bool IsConnectablePartIndependent(IConnectablePart conn, HashSet<BaseOccurrence> occPool)
        {
            // A graphical accessory is never independent. Otherwise the part is independent when
            // none of the control paths reached through its pins' nodes, mapped to its cable unit
            // representative, is in the pool. A part with no pins is therefore always independent.
            return (conn as BaseOccurrence)?.IsGraphicalAccessory() != true ?
                // the part/device is independent only if:
                // - it is not a graphical accessory
                // - none of its pins are connected to anything in the provided collection of occurrences
                //        (as such it only compares the top-level representatives of occurrences in occPool and in Pins)
                !conn.Pins.Select(p => p.GetNodes()).SelectMany(n => n.Select(oc => oc.GetIControlPath())).OfType<BaseOccurrence>().Select(occ => occ.GetCableUnitRepresentative()).Any(occPool.Contains) : false;
        }

        // The pool holds only representatives, so each parent bundle is mapped to its
        // representative before the lookup. One matching bundle is enough to count the path as
        // bundled.
        private static bool IsBundledAnywhere(OccControlPath cpath, HashSet<BaseOccurrence> occPool)
        {
            return cpath.GetParentIBundles<IOccBundle>().Cast<BaseOccurrence>().Select(occ => occ.GetCableUnitRepresentative()).Any(occPool.Contains);
        }

        /// <summary>
        /// Checks if the LeadingPart should receive a DCU, while it is also the top level LeadingPart of the CU
        /// </summary>
        /// <param name="lp">Supplied LP</param>
        /// <param name="occPool">Occurrences in a collection</param>
        /// <returns></returns>
        private static bool IsTopLeadingPart(OccLeadingPart lp, HashSet<BaseOccurrence> occPool)
        {
            // Both conditions must hold. A clip, or a leading part whose routed paths all lie
            // outside the pool, is not a top part.
            return (lp.IsClip == false) && lp.GetRoutedPaths().OfType<BaseOccurrence>().Any(occPool.Contains);
        }

        private static bool IsBottomLeadingPart(OccLeadingPart lp, HashSet<BaseOccurrence> occPool)
        {
            // IsClip is not checked here. A leading part with no routed paths at all also counts
            // as a bottom part, since Any over an empty sequence is false.
            return !lp.GetRoutedPaths().OfType<BaseOccurrence>().Any(occPool.Contains);
        }

        // Passes a null designer to the main constructor, so an instance built this way still gets
        // the cable unit type and flags.
        public OccCableUnit() : this(null)
        {
        }

	    /// <summary>
	    /// Custom erp number.
	    /// </summary>
	    [Serialized("ernr")]
	    protected string _erpNumberCustom = String.Empty;


	    // Part number, serialized under its short key and empty until set through PartNumber.
	    [Serialized("prtnr")]
	    protected string _partNumber = String.Empty;

	    /// <summary>
	    /// description
	    /// </summary>
	    [Serialized("desc")]
	    protected string _description = String.Empty;

        public OccCableUnit(FlexDesigner designer) : base(designer)
        {
            // Set in the constructor, so every instance carries the cable unit type, is shown in
            // the tree and is flagged independent before any member is added.
            _type = OCC_TYPE.wCABLEUNIT;
            _treeNodeVisible = true;
            _independent = true;
        }
	    
	    /// <summary>
        /// CableUnit tree view content 
        /// </summary>       
        [Editable(Name = "pgnContent",
            Description = "pgdContentCableUnit", Category = "pgcGeneral", Height = 200, Editor = "QUADATO.Harness.AppCore.PropGrid.PITreeViewCUcontent"), ForceRefresh]
        public PGTreeData Content
        {
            // Nothing is cached. Each read builds a fresh tree from this cable unit's current
            // content, with icons resolved from the IoC container under the organizer's tree view
            // key.
            get
            {
                // Should not use _organizer to get the current project as the CU might belong
                // to some other harness and we need the project of that harness.
                TreeCreatorCableUnit creator = new TreeCreatorCableUnit(this);
                var provider = Common.IoC.SimpleIoCContainer.GetInstance<IconProvider>(_organizer.GetTreeviewIoCKey());
                var nf = new AdvTreeNodeFactory(provider);
                return new PGTreeData(creator.CreateTree(), nf, provider);
            }
        }

	    /// <summary>
	    /// ERP Number.
	    /// </summary>
	    [ApiProperty(ApiName = "ERPNumber", DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/ERPNumberRW/*", PropertyType = "TextProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.AllProperties)]
	    [Editable(Name = "pgnERPNumber", Description = "pgdERPNumber", Category = "pgcGeneral", UnitClass = UNIT_CLASS.STRING)]
	    public string ERPNumberCustom {
	        get { return _erpNumberCustom; }
	        // The document is marked dirty on every assignment, even when the new value equals the
	        // old one; Description and PartNumber behave the same way.
	        set {
	            _erpNumberCustom = value;
	            SetDocumentDirty();
	        }
	    }

	    [ApiProperty(ApiName = "Description", DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/Description/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.AllProperties)]
	    [Editable(Name = "pgnDescription", Description = "pgdDescription", Category = "pgcGeneral", UnitClass = UNIT_CLASS.STRING)]
	    public string Description {
	        get { return _description; }
	        set {
	            _description = value;
	            SetDocumentDirty();
	        }
	    }

	    [ApiProperty(ApiName = "PartNumber", DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/PartNumber/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.AllProperties)]
	    [Editable(Name = "pgnPartNumber", Description = "pgdPartNumber", Category = "pgcGeneral", UnitClass = UNIT_CLASS.STRING)]
	    public string PartNumber {
	        get { return _partNumber; }
	        set {
	            _partNumber = value;
	            SetDocumentDirty();
	        }
	    }

        // Debug-only property-grid entry; every read runs the full validation below.
        [Editable(Name = nameof(IsValid), Category = "DEBUG", LRSable = false), ForceRefresh]        
		public bool DBG_IsValid => IsValid();
        public bool IsValid()
        {
            // Validation runs without an electric configuration; IsValidWithReason does the same
            // but returns the reason as well.
            return IsValid(null).Valid;
        }

        public CableUnitValidityResult IsValidWithReason()
        {
            return this.IsValid(null);
        }

        // The checks run in a fixed order and the first failure is returned: missing graph, then
        // missing occurrences, then the components in enumeration order. For example, with two
        // components where the first has no wires, the result is NoWiresOrCables whatever the
        // second holds.
        private CableUnitValidityResult IsValid(ElectricConfiguration elConfig)
        {
            var constructedGraph = CuValidationGraph.ConstructCuGraph(this, elConfig);
            if (constructedGraph == null)
            {
                return new CableUnitValidityResult(CableUnitInvalidityReason.ValidationGraphMissing);
            }
            // Materialized once, so the count and the names in the log, and the list passed into
            // the result, come from the same enumeration.
            var missingOccs = GetMissingOccurrences().ToArray();
            if (missingOccs.Any())
            {
                Log.Warn($"Validation of {this}: Missing {missingOccs.Length} occurrences ({(missingOccs.Select(occ => occ.Name).Aggregate(", "))}).", Log.VerbosityLevel.Debug);
                return new CableUnitValidityResult(CableUnitInvalidityReason.SomeOccsMissing, missingOccs);
            }
            // Each connected component is judged on its own. A graph with no components skips the
            // loop and ends as valid.
            var connectedComponents = constructedGraph.GetConnectedComponents(false).ToArray();
            Log.Write($"Validation of {this}: Found {connectedComponents.Length} connected components", Log.VerbosityLevel.Debug);
	        
            foreach (var component in connectedComponents)
            {
                var res = IsComponentValid(component, ParentOrganizer);
                if (!res.Valid)
                {
                    return res;
                }
            }

            return new CableUnitValidityResult();
        }
	    // Each control path is expanded into itself followed by its control points, and other
	    // occurrences stay as single items. Distinct keeps once a point shared by two paths.
	    public IEnumerable<BaseOccurrence> GetAllOccurrencesWithControlPoints()
        {
            return GetAllOccurrences().SelectManyConditional(occ => occ.ObjectIs<OccControlPath>(),
                occ => GetPathControlPoints(occ).Prepend(occ), occ => occ.Enumerate()).Distinct();
        }
        
        private CuValidationGraph ConstructCuGraph(IEnumerable<BaseOccurrence> occs)
        {
            var graph = new CuValidationGraph();

            var nonNullOccurrences = occs.ToArray();

            IEnumerable<BaseOccurrence> allowedNodeOccurrences = nonNullOccurrences.Where(IsAllowedNodeType);
            IEnumerable<BaseOccurrence> allowedEdgeOccurrences = nonNullOccurrences.Where(IsAllowedEdgeType);

            allowedNodeOccurrences.OfType<OccPin>().Select(pin => SelectPinOrItsConnector(pin, nonNullOccurrences, true)).Distinct()
                .ForEach(node => graph.AddNodeByObject(node));

            allowedEdgeOccurrences.OfTypes<IControlPath, IOccBundle, OccWire>().ForEach(path =>
            {
                AddPathSegmentsToGraph(path, graph, nonNullOccurrences, GetSuitableControlPointRows,
                    IsInvisibleSegment);
            });

            return graph;
        }

        private void AddPathSegmentsToGraph<TPath>(TPath path, CuValidationGraph graph, IEnumerable<BaseOccurrence> occurrencesInCableunit, Func<TPath, IEnumerable<BaseOccurrence>, IEnumerable<IEnumerable<OccControlPoint>>> getSuitableControlPointRows, Func<Tuple<int, IEnumerable<OccControlPoint>>, TPath, IEnumerable<BaseOccurrence>, bool> isInvisibleSegment) where TPath : IControlPath
        {
            getSuitableControlPointRows(path, occurrencesInCableunit).Select(e => e.ToArray()).ToArray().Select(row => row.Select((cp, index) => Tuple.Create(index, cp)))
                .Select(indexedRow =>
                    indexedRow.Join(indexedRow, outer => outer.Item1, inner => inner.Item1 - 1,
                        (outer, inner) => Tuple.Create(outer.Item1, (IEnumerable<OccControlPoint>)new[] {outer.Item2, inner.Item2})))
                .ForEach(row => row.WhereNot(pair => isInvisibleSegment(pair, path, occurrencesInCableunit))
                    .ForEach(pair =>
                    {
                        var segment = new ControlPathSegment(path, pair.Item1, pair.Item2.First(), pair.Item2.Last());
                        var toFromCP = segment.EndPoints().Select(controlPoint =>
                            SelectPinOrItsConnector(controlPoint, occurrencesInCableunit, false)).ToArray();
                        graph.AddEdgeByObject(toFromCP.First(), toFromCP.Last());
                    }));
        }

        private IEnumerable<IEnumerable<OccControlPoint>> GetSuitableControlPointRows<TPath>(TPath path,
            IEnumerable<BaseOccurrence> occurrencesInCableunit) where TPath : IControlPath {
            yield return path.GetAllControlPoints().EmptyIfNull().WhereNotNull().Select(Designer.GetOccurrenceByID)
                .WhereNotNull().OfType<OccControlPoint>().Where(cp =>
                    cp.Parents.EmptyIfNull().Where(parent => parent != (path as BaseOccurrence))
                        .Intersect(occurrencesInCableunit).Any() || cp is OccPin || (cp is OccTie && occurrencesInCableunit.Contains(cp)));
        }

        private IEnumerable<IEnumerable<OccControlPoint>> GetSuitableFlatControlPointRows<TPath>(TPath path,
            IEnumerable<BaseOccurrence> occurrencesInCableunit) where TPath : IControlPath
        {
            IEnumerable<IFlatPoint> controlPoints = path.GetAllControlPoints().EmptyIfNull().WhereNotNull().Select(Designer.GetOccurrenceByID).WhereNotNull().OfType<IFlatPoint>();
            Func<IFlatPoint, bool> isSignificant = (iFlatPoint) =>
                FoldType.SplineStart == iFlatPoint.PointType || FoldType.Q2 == iFlatPoint.PointType;


            var controlPointsWithIndices = controlPoints.Select((point, index) => Tuple.Create(index, point));
            var significantPoints = controlPointsWithIndices.Skip(1).Where(ip => FoldType.SplineStart == ip.Item2.PointType);
            var grouppedControlPoints = controlPointsWithIndices
                    .GroupBy(ip => significantPoints.Select(sp => sp.Item1).FirstOrDefault(spi => spi >= ip.Item1),
                        element => element.Item2)
                    .Select(g => g.Where(isSignificant).OfType<OccControlPoint>())
                ;
            return grouppedControlPoints;
        }

        private bool IsInvisibleSegment<TPath>(Tuple<int, IEnumerable<OccControlPoint>> segment, TPath path, IEnumerable<BaseOccurrence> occurrencesInCableunit) where TPath : IControlPath
        {
            OccControlPath oocpath = path as OccControlPath;
            IOccBundle[] pathIBundles = {};
            if (oocpath != null)
            {
                pathIBundles = oocpath.GetAllCrossingBundles().WhereNotNull().OfType<IOccBundle>().ToArray();
            }

            return segment.Item2.Select(point => point.Parents.EmptyIfNull().Where(parent => parent != (path as BaseOccurrence)).Intersect(occurrencesInCableunit).OfType<IOccBundle>().Intersect(pathIBundles).Any())
                .Aggregate(true, (conjunction, nextValue) => conjunction & nextValue) && segment.Item1 % 2 > 0;
        }

        private static BaseOccurrence SelectPinOrItsConnector(OccControlPoint controlPoint, IEnumerable<BaseOccurrence> occurrencesInCableunit, bool directCast = false)
        {
            if (((directCast ? (OccPin) controlPoint : controlPoint as OccPin)?.Connector ?? default) is OccConnector conn)
            {
                if (occurrencesInCableunit.Contains(conn))
                    return conn;
            }

            return controlPoint;
        }

        private static bool IsAllowedEdgeType(BaseOccurrence occurrence) => GetAllowedEdgeTypes().Contains(occurrence.GetType());
        private static bool IsAllowedNodeType(BaseOccurrence occurrence) => GetAllowedNodeTypes().Contains(occurrence.GetType());

        private static IEnumerable<Type> GetAllowedEdgeTypes()
        {
            return new[]
            {
                typeof(OccBundle),
                typeof(OccCable),
                typeof(OccCableForked),
                typeof(OccCablesInsulator), typeof(OccCablesInsulatorGraph),
                typeof(OccCablesShield), typeof(OccCablesShieldGraph), typeof(OccCablesShieldGraphCond),
                typeof(OccCablesTwist), typeof(OccCablesTwistGraph),
                typeof(OccFlatCable),
                typeof(OccVirtualLeadingPath),
                typeof(OccWire)
            };
        }

        private static IEnumerable<Type> GetAllowedNodeTypes()
        {
            return new[]
            {
                typeof(OccControlPoint),
                typeof(OccTie)
            };
        }

        private static CableUnitValidityResult IsComponentValid(Graph<IIDentifiable, CuValidationGraphNode, CuValidationGraphEdge> graph, FlexBaseOrganizer organizer)
        {
            var cuGraph = graph as CuValidationGraph;
            if(cuGraph == null)
            {
                return new CableUnitValidityResult(CableUnitInvalidityReason.ValidationGraphMissing,"Inner error, validation graph not created.");
            }

            // Cable subparts count as well as wires and cables. Without any of them, the component
            // is valid only when every node that resolves to an occurrence is a graphical
            // accessory. All over an empty sequence is true, so a component whose node IDs resolve
            // to nothing is also valid.
            if (!graph.GetAllEdges().Select(e => e.Object).ToArray().OfType<BaseOccurrence>().Any(occ => occ is OccWire || occ is OccCable|| occ is IOccCablesSubpart))
            {
                if (graph.GetNodes().Select(node => organizer.GetOccurrenceByID(node.ID)).WhereNotNull().All(occ => occ.IsGraphicalAccessory()))
                {
                    return new CableUnitValidityResult();
                }
                Log.Warn("CuValidationGraph: Component contains neither wires nor Cables.", Log.VerbosityLevel.Debug);
                // The nodes are resolved again here, so the result lists the occurrences of the
                // failing component.
                return new CableUnitValidityResult(CableUnitInvalidityReason.NoWiresOrCables,  graph.GetNodes().Select(node => organizer.GetOccurrenceByID(node.ID)).WhereNotNull());
            }

            // A component with wires still needs a main edge. When the graph finds none, the
            // occurrences it reports for that case are returned under MainEdgeCycle.
            if (cuGraph.GetMainEdge(organizer) == null)
            {
                IEnumerable<BaseOccurrence> occurrences = cuGraph.GetOccurrencesForUnfoundMainEdge(organizer);
                return new CableUnitValidityResult(CableUnitInvalidityReason.MainEdgeCycle, occurrences);
            }
            return new CableUnitValidityResult();
        }

		public static bool IsCycleAllowed(CuValidationGraphMultiEdge mainEdge, IEnumerable<CuValidationGraphEdge> c)
		{
			// Reuses the array when the caller already passed one, so the edges are enumerated
			// once for both the intersection and the log.
			CuValidationGraphEdge[] cycleEdges = c as CuValidationGraphEdge[] ?? c.ToArray();
			// Edges are compared by their nodes, not by identity. A cycle that shares no node pair
			// with the main edge is allowed; any shared pair rejects it.
			if (!cycleEdges.Intersect(mainEdge.Edges, CuValidationGraphEdge.ComparerByNodes).Any())
				return true;
			// For the log, each cycle edge contributes its end objects and its first control path.
			// Distinct and OfType drop repeats and non-occurrences.
			IEnumerable<BaseOccurrence> subgraphParts = cycleEdges.SelectMany(e => new[]
				{
					e.From.Object,
					e.GetControlPaths().FirstOrDefault(),
					e.To.Object
				})
				.Distinct().OfType<BaseOccurrence>();
			Log.Warn($"Cycle is not allowed: {subgraphParts.Select(bo => bo.Name).Aggregate(", ")}");
			return false;
		}
		
		public override IEnumerable<BaseOccurrence> GetAllOccurrences()
		{
			// Membership is derived on each call by scanning every occurrence of the organizer for
			// those whose parent cable unit is this one, so the cost grows with the organizer.
			return ParentOrganizer.GetOrganizerOccurrences()
				.Where(occ => occ.GetParentCableUnit() == this);
		}

	    /// <summary>
	    /// Adds occurrence to CableUnit.
	    /// </summary>
	    /// <param name="occ"></param>
	    public override void AddOccurrence(BaseOccurrence occ)
	    {
	        // Eligibility and duplicate checks are in AddOccToCU.
	        AddOccToCU(this, occ);
	    }

	    /// <summary>
	    /// Removes Occurrence from CableUnit.
	    /// </summary>
	    /// <param name="occ"></param>
	    public override void RemoveOccurrence(BaseOccurrence occ)
	    {
	        // Cable unit accessories are left in place; see RemoveOccFromCU.
	        RemoveOccFromCU(this, occ);
	    }

        /// <summary>
        /// The occurrence of the cable unit's document with this ID, or null.
        /// </summary>
        public BaseOccurrence GetOccurrence(string id)
        {
            return _organizer.GetOccurrenceByID(id);
        }

        /// <summary>
        /// IDs of the occurrences slaved to the given one.
        /// </summary>
        public IEnumerable<string> GetSlavedContent(BaseOccurrence occ)
        {
            // Only the IDs of the slaved occurrences are returned, not the occurrences themselves.
            return _organizer.GetSlavedOccs(occ).Select(slave => slave.ID);
        }

        /// <summary>
        /// Related occs.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<BaseOccurrence> GetRelatedOccs()
        {
            // Returns the occurrences linked through the same OccurrenceToGroup relation type that
            // AddOccToCU creates.
            return _organizer.GetSlavedOccs(this, RelationType.OccurrenceToGroup);
        }

        /// <summary>
        /// Graphical cable unit suborder.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
		{
			// Works like GetAllOccurrencesWithControlPoints, but keeps only the control points
			// accepted by FilterGraphPoints and only BaseGraphOcc results.
			return this.GetAllOccurrences().SelectManyConditional(occ => occ.ObjectIs<OccControlPath>(), occ => GetPathControlPoints(occ).Where(cp => FilterGraphPoints(occ, cp)).Prepend(occ), occ => occ.Enumerate()).OfType<BaseGraphOcc>().Distinct();
		}

		public override bool ShouldHaveRelation(BaseOccurrence occ)
		{
			// Uses the same rule that AddOccToCU applies before it creates a relation.
			return ShouldHaveCUrelation(occ);
		}

		protected override IEnumerable<BaseOccurrence> GetPreferedOccsForName(IEnumerable<BaseOccurrence> seq)
		{
			// Only control paths are candidates, and cables come first. OrderBy is stable, so the
			// paths keep their input order within each group.
			return seq.OfType<OccControlPath>().OrderBy(occ => occ is IOccCable ? 0 : 1);
		}

		public override string GetERPNumber()
		{
			// The custom value is returned as stored, which is an empty string until it is set.
			return _erpNumberCustom;
		}

		public override List<DynamicCommandItem> SendSignal(object origInvoker,
			object forcedInvoker,
			object prevInvoker,
			RelationAction action,
			RelationHolder2 relHolder,
			object data,
			out object outForcedInvoker,
			out bool outContinue,
			out RelationAction outAction,
			out object outData,
			bool useSnapshot)
		{
			
			// A remove signal that starts at, or passes through, an encapsulated occurrence is
			// stopped here. The returned list is empty, the action is Nothing and propagation
			// ends, which matches RemoveOccFromCU leaving cable unit accessories in place. Every
			// other signal goes to the base class unchanged.
			if (action == RelationAction.Remove)
			{
				if (origInvoker is BaseEncapsulatedOcc || prevInvoker is BaseEncapsulatedOcc)
				{
					outContinue = false;
					outAction = RelationAction.Nothing;
					outData = null;
					outForcedInvoker = null;
					return new List<DynamicCommandItem>();
				}
			}
			
			return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker,
				out outContinue, out outAction, out outData, useSnapshot);
		}
		
		
		private static void AddOccToCU(OccCableUnit cu, BaseOccurrence occ)
		{
			// Falls back to the occurrence's organizer when the cable unit has none yet.
			FlexBaseOrganizer org = cu.ParentOrganizer ?? occ.ParentOrganizer;
			
			// Ineligible occurrences are ignored. An occurrence already related to this unit is
			// also skipped, but only when it reports IsPartOfCableUnit as well, so adding it twice
			// creates no second relation.
			if (!ShouldHaveCUrelation(occ) ||  ( occ.IsPartOfCableUnit && org.GetRelation(cu, occ, RelationType.OccurrenceToGroup) != null))
				return;
			org.AddOccOccRelation(cu, occ, RelationType.OccurrenceToGroup, 0, RelationActionDefaults.CableUnit, false);
		}

		public static bool ShouldHaveCUrelation(BaseOccurrence occ)
		{
			// Eligibility for membership is the same as being shown in the occurrence selection
			// tree.
			return ShouldDisplayInOccSelectionTree(occ);
		}

		public static bool ShouldDisplayInOccSelectionTree(BaseOccurrence occ)//Code from occ tree selection
		{	
			// Null is rejected. Group masters are excluded except terminal strips, and so are flat
			// cables, flat points, flat connectors and harness accessories. What passes still
			// depends on the occurrence's own ShouldHaveCURelation flag.
			return
				occ != null
                //Design decission that the entities in the treeview under Unidentified are not considered part of the cableunit and
				//cannot be added to the cableunit
				       && (!(occ is IDesignerVirtualOccGroupMaster) || occ is OccTerminalStrip)
				       && !(occ is OccFlatCable)
				       && !(occ is IFlatPoint)
				       && !(occ is OccConnector && ((OccConnector) occ).IsFlatConnector)
				       && !occ.IsAccessoryOf(typeof(OccHarness))
				       && occ.ShouldHaveCURelation;
		}

		/// <summary>
		/// Chcek if occ representative == occ
		/// </summary>
		/// <param name="occ"></param>
		/// <returns></returns>
		internal static bool IsCURepresentative(BaseOccurrence occ)
		{
			// Null and assembly subparts are never representatives, even when
			// GetCableUnitRepresentative would return the occurrence itself.
			if (occ == null)
				return false;
			if (occ.IsAssemblySubpart())
				return false;
			BaseOccurrence curepr = occ.GetCableUnitRepresentative();
			return curepr != null && curepr == occ;
		}

		private static void RemoveOccFromCU(OccCableUnit cu, BaseOccurrence occ)
		{
			FlexBaseOrganizer org = cu.ParentOrganizer ?? occ.ParentOrganizer;
			// An encapsulated occurrence that is a cable unit accessory keeps its relation; for
			// any other occurrence, the relations between the unit and it are removed.
			if (occ is BaseEncapsulatedOcc att && att.IsCableUnitAccessory())
				return;
			org.RemoveOccRelations(cu, occ);
		}

		private static IEnumerable<BaseOccurrence> GetPathControlPoints(BaseOccurrence controlPath)
		{
			// The cast needs a control path. Both callers filter with ObjectIs<OccControlPath>
			// before calling this. Control point IDs are turned into instances through
			// FindInstance.
			return ((OccControlPath) controlPath).GetAllControlPoints().Select(SelfControler<BaseOccurrence>.FindInstance);
		}

		private static bool FilterGraphPoints(BaseOccurrence occ, BaseOccurrence cp)
		{
			if (occ is OccControlPath path && cp is OccControlPoint point)
			{
				// Keeps points the path owns that are not pins, plus dummy pins and shared points
				// whoever owns them. A pair that is not a path and a control point gives false.
				return (path.IsOwnedPoint(point) && !point.ObjectIs<IOccPin>())
				       || point.ObjectIs<OccDummyPin>()
				       || point.ObjectIs<OccSharedPoint>();
			}

			return false;
		}

		private IEnumerable<BaseOccurrence> GetMissingOccurrences()
        {
            // The selector runs non-strict and preselects nothing. Any occurrence it reports makes
            // validation fail with SomeOccsMissing.
            return  new CUSelector(this) {Strict=false, PreselectOptional = false, PreselectContent = false}.GetMissingOccurrences();
        }
    }
}
