/*
 * Builds the relation graph of an organizer from sorted occurrence trees: assemblies, connectors,
 * parts, leading parts, cables, control paths, support lines, linked parts and constraints. Each
 * Setup method walks its sorted node, registers occurrences through TryAddOccurrence and adds
 * typed master-slave relations through AddMultiple and AddRelation, which end in the organizer's
 * AddOccOccRelation. BeginUpdate and EndUpdate form a nestable bracket: while it is open, the
 * organizer's data-modified event is switched off, and when the outermost bracket closes one event
 * is raised if anything was registered or related. Every public static wrapper creates a fresh
 * instance, opens the bracket, makes one call and closes it. The static Inherit and Create helpers
 * copy harness, cable unit, complex entity and graphical accessory membership from one occurrence
 * to others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Support;
using static QUADATO.Harness.ProjectCore.FlexBaseDesigner;
using static QUADATO.Harness.ProjectCore.Organization.Support.SortedOccurrencesExtension;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;


namespace QUADATO.Harness.ProjectCore.Organization.Designer
{
    #region RelationsContructor

    /// <summary>
    ///   Data Exchange Object for object graph update - encapsulates all known information about relations for the
    ///   object provider 
    ///   - creating master objects
    ///   - assigning pins
    ///   - assigning control points
    ///   - updating the object graph for pins, control points, coordinate systems
    ///   - updating the object graph for subordination 
    /// </summary>
	public class RelationsContructor
	{
        #region Constructor

        /// <summary>
        /// Keeps the organizer that all registrations and relations go to. canAddToTV becomes
        /// CanAddToTreeview, which limits every tree view insertion made by TryAddOccurrence. The
        /// lock count starts at zero, so the first BeginUpdate is the outermost one.
        /// </summary>
        public RelationsContructor(FlexBaseOrganizer organizer, bool canAddToTV = true)
		{
			this._org = organizer;
			_locked = 0;
			this.CanAddToTreeview = canAddToTV;
		}

		#endregion Constructor

		#region Properties

        /// <summary>
        /// TryAddOccurrence combines this with its own addToTreeview argument using AND, so false
        /// keeps every newly registered occurrence out of the tree view. It does not change the
        /// addToTreeView flag passed along with relations.
        /// </summary>
        public bool CanAddToTreeview { get; set; }


		/// <summary>
		/// Null when the organizer is not a FlexDesigner. CreateUpdateDimensionsRec reads it
		/// without a check, so the dimension path expects a designer organizer.
		/// </summary>
		public FlexDesigner Designer { get { return _org as FlexDesigner; } }

		#endregion Properties

		#region Methods

        /// <summary>
        /// Opens an update bracket. Only the outermost call saves the organizer's
        /// RaiseOnDataModified flag, switches it off and clears the dirty flag. For example, Begin
        /// then Begin leaves _locked at 2 with the flag saved once.
        /// </summary>
        public void BeginUpdate()
        {
            // Post-increment compares the old count, so only a call made while the count is 0 goes
            // on past this line.
            if (this._locked++ != 0) return;

            this._orgRaise = this._org.RaiseOnDataModified;

            this._org.RaiseOnDataModified = false;
            this._orgDirty = false;
        }

        /// <summary>
        /// Closes a bracket. Each BeginUpdate needs exactly one EndUpdate: the saved flag is
        /// restored only when the pre-decremented count reaches zero, so Begin, Begin, End restores
        /// nothing until the second End.
        /// </summary>
        public void EndUpdate()
        {
            if (--this._locked > 0) return;

            this._org.RaiseOnDataModified = this._orgRaise;

            // The dirty flag is set by TryAddOccurrence, AddRelation and AddMultiple. The event is
            // raised by hand after the flag is restored, so a bracket with changes produces one
            // notification instead of one per change.
            if (this._orgDirty)
            {
                this._org.OnDataModified(new DocChangedEventArg());
            }
        }

        #region Construct data connections

        #region Simple Occurrence to Occurrence connections

        /// <summary>
        /// if pins is null does nothing
        /// </summary>
        private void AddPins(BaseOccurrence master, IEnumerable<BaseOccurrence> pins, bool registerInOrganizer = true, Func<BaseOccurrence, bool> getTreeviewVisible = null)
        {
            // With a null getTreeviewVisible, every pin relation is added to the tree view. Pins
            // are registered unless registerInOrganizer is false.
            this.AddMultiple(master, pins, RelationType.Pin, RelationActionDefaults.Pin, registerInOrganizer, getTreeviewVisible);
        }

        private void AddVirtualPins(BaseOccurrence master, IEnumerable<BaseOccurrence> vpins)
        {
            // Virtual pins take the registration default of AddMultiple, so each one is registered
            // and shown.
            this.AddMultiple(master, vpins, RelationType.VirtualPin, RelationActionDefaults.VirtualPin);
        }

        private void AddMappedPins(BaseOccurrence connPin, IEnumerable<BaseOccurrence> mappedPins)
        {
            // The connection pin is the master and each mapped connector pin becomes its slave.
            this.AddMultiple(connPin, mappedPins, RelationType.ConnectionMappedPin, RelationActionDefaults.ConnectionMappedPin);
        }

        /// <summary>
        /// Only OccTie control points get a tree view entry. With registerInOrganizer false, as the
        /// static wrapper passes, neither the path nor the points are registered here, so the
        /// points should already be in the organizer.
        /// </summary>
        public void AddControlPoints(BaseOccurrence cPath, IEnumerable<BaseOccurrence> controlPoints, bool registerInOrganizer = true)
        {
            this.AddMultiple(cPath, controlPoints, RelationType.ControlPoint,
                RelationActionDefaults.ControlPoint, registerInOrganizer, cp => cp is OccTie);
        }

        private void AddLPPoints(BaseOccurrence lp, IEnumerable<BaseOccurrence> points)
        {
            // Only OccPointLeadingPart slaves are shown in the tree view. SetupLeadingPart calls
            // this twice, once for clip points and once for end points.
            this.AddMultiple(lp, points, RelationType.LeadingPartEndPoint, RelationActionDefaults.LPEndPoint, true, pt => pt is OccPointLeadingPart);
        }

        private void AddLPathEndpoints(BaseOccurrence path, IEnumerable<BaseOccurrence> eps)
        {
            // The lambda captures this counter, and AddMultiple calls getOrder only for non-null
            // endpoints. The first endpoint therefore gets order 1, the second 2, and so on, with
            // a fresh count for each path.
            int order = 1;

            this.AddMultiple(path, eps, RelationType.LeadingPathEndPoint, RelationActionDefaults.VirtualPathEndpoint, getOrder: e => order++);
        }

        private void AddLPPaths(BaseOccurrence lp, IEnumerable<BaseOccurrence> paths)
        {
            // Relates the leading part to its virtual path occurrences. SetupLeadingPart then
            // hangs each path's endpoints on it.
            this.AddMultiple(lp, paths, RelationType.LeadingPartVirtualPath, RelationActionDefaults.LPVirtualPath);
        }

        private void AddCoordinateSystems(BaseOccurrence master, IEnumerable<BaseOccurrence> css, bool registerInOrganizer = true)
        {
            // Coordinate systems use the Subpart relation type, but they carry the
            // CoordinateSystem action set instead of the subpart one.
            this.AddMultiple(master, css, RelationType.Subpart, RelationActionDefaults.CoordinateSystem, registerInOrganizer);
        }

        public void AddLinkedParts(BaseOccurrence master, IEnumerable<BaseOccurrence> linked)
        {
            // An array is reused as it is. A null input becomes an empty array and returns here,
            // before any harness or cable unit work.
            var occs = linked as BaseOccurrence[] ?? linked.EmptyIfNull().ToArray();
            if (!occs.Any()) return;

            // A harness master takes the linked parts in directly. InheritHarness below returns at
            // once for an OccHarness master, so this is the only harness step in that case.
            if (master is OccHarness harness)
                CreateHarnessRelation(occs, harness);

            // Linked parts of a cable unit join the unit only if OccCableUnit.ShouldHaveCUrelation
            // accepts them.
            if (master is OccCableUnit cu)
                CreateCableUnitRelation(cu, occs);

            // Just before its relation is added, each linked slave gets Name set to "-" and then
            // replaced by a name generated by the organizer's occurrence factory.
            this.AddMultiple(master, occs, RelationType.LinkedParts, RelationActionDefaults.LinkedParts, true, null, null, (m, s) =>
              {
                  s.Name = "-";
                  s.Name = _org.OccurrenceFactory.GenerateOccName(s);
              });

            // Gives the linked parts the master's parent harness. If the master has none, they are
            // removed from their harness.
            InheritHarness(master, occs);
        }

        private void AddSubparts(BaseOccurrence master, IEnumerable<BaseOccurrence> subparts, RelationAction[] relActions = null)
        {
            // A null relActions falls back to the SubPart defaults. SetupAssembly passes the
            // Assembly defaults instead.
            this.AddMultiple(master, subparts, RelationType.Subpart, relActions ?? RelationActionDefaults.SubPart);
        }

        private void AddNodes(BaseOccurrence path, IEnumerable<BaseOccurrence> nodes)
        {
            // The slaves become Node relations of the path. SetupCableSubpart passes its start and
            // end nodes cast with as, so a node that is not an OccNode is null and AddMultiple
            // skips it.
            this.AddMultiple(path, nodes, RelationType.Node, RelationActionDefaults.Node);
        }

        public void AddCableSubparts(BaseOccurrence parent, IEnumerable<BaseOccurrence> subparts, bool registerInOrganizer = true)
        {
            // The input is materialized once because it is enumerated twice: once for the wires
            // and once for the relations.
            var subs = subparts as List<BaseOccurrence> ?? subparts.ToList();
            // Wires are registered first with addToTreeview false. When AddRelation later calls
            // TryAddOccurrence, the wire is already registered and is left alone, so the wire
            // never gets a tree view entry.
            subs.OfType<OccWire>().ForEach(w =>
            {
                //containing wires may be moved out from caller or set inActive
                TryAddOccurrence(w, addToTreeview: false);
            });
            // The wires and all other subparts become CableSubpart slaves with the CableLayers
            // actions.
            this.AddMultiple(parent, subs, RelationType.CableSubpart, RelationActionDefaults.CableLayers, registerInOrganizer);
        }

        private void AddSurfaceProtection(BaseOccurrence cpath, IEnumerable<BaseOccurrence> surfProt)
        {
            // The bundle's surface and control-point color radius are recomputed only after the
            // protection relations have been added.
            this.AddMultiple(cpath, surfProt, RelationType.CPathSurfaceProtection, RelationActionDefaults.SurfaceProtection);
            if (cpath is OccBundle bundle)
            {
                bundle.UpdateSurface(recomputeRad: true);
                bundle.UpdateCPColorRadius();
            }
        }

        private void AddVirtualWires(BaseOccurrence cable, IEnumerable<BaseOccurrence> wires)
        {
            int order = 0;
            // Unlike leading path endpoints, the order of virtual wires starts at 0 and counts up
            // for each non-null subpart.
            this.AddMultiple(cable, wires, RelationType.FlatCableVirtualWire, RelationActionDefaults.CableLayers, getOrder: w => order++);
        }

        #endregion Simple Occurrence to Occurrence connections

        #region Sorted Occurrence (Node connections)

        /// <summary>
        /// Coordinate systems of a sorted node become slaves of that node's occurrence.
        /// </summary>
        private void AddCoordinateSystems(SortedOccurrencesCS sorted)
        {
            this.AddCoordinateSystems(sorted.Occurrence, sorted.CoordinateSystems);
        }

        /// <summary>
        /// Depth-first: the part is registered, nested SortedOccsPart children are fully set up,
        /// then Subpart relations link this part to its direct part children. Subordered entries of
        /// other sorted types are ignored.
        /// </summary>
        public void SetupPart(SortedOccsPart sortedPart)
        {
            this.TryAddOccurrence(sortedPart.Occurrence);
            sortedPart.Subordered.EmptyIfNull().OfType<SortedOccsPart>().ForEach(this.SetupPart);

            this.AddSubparts(sortedPart.Occurrence, sortedPart.Subordered.EmptyIfNull().OfType<SortedOccsPart>().GetOccs());

            this.AddCoordinateSystems(sortedPart);

            this.SetupLinkedParts(sortedPart);
        }

        /// <summary>
        /// Registers the leading part, relates its clip points, end points and virtual paths, then
        /// adds the coordinate systems and linked parts.
        /// </summary>
        public void SetupLeadingPart(SortedOccsLeadingPart sortedLP)
        {
            this.TryAddOccurrence(sortedLP.Occurrence);

            this.AddLPPoints(sortedLP.Occurrence, sortedLP.ClipPoints);
            this.AddLPPoints(sortedLP.Occurrence, sortedLP.EndPoints);

            this.AddLPPaths(sortedLP.Occurrence, sortedLP.LeadingPaths.GetOccs<SortedOccsVirtualPath>());
            (sortedLP.LeadingPaths).EmptyIfNull().ForEach(lp => this.AddLPathEndpoints(lp.Occurrence, lp.EndPoints));

            this.AddCoordinateSystems(sortedLP);

            this.SetupLinkedParts(sortedLP);
        }

        /// <summary>
        /// Direct pins and superpins both become Pin slaves of the connector. The linked parts of
        /// pins, including pins nested in superpins, are set up before each superpin gets its
        /// virtual pin relations.
        /// </summary>
        public void SetupConnector(SortedOccsConnector sortedConn)
        {
            this.TryAddOccurrence(sortedConn.Occurrence);
            this.AddPins(sortedConn.Occurrence, sortedConn.Pins.EmptyIfNull().Select(sp => sp.Occurrence));
            sortedConn.Pins.EmptyIfNull().ForEach(this.SetupLinkedParts);

            this.AddPins(sortedConn.Occurrence, sortedConn.Superpins.GetOccs());
            sortedConn.Superpins.EmptyIfNull().SelectMany(sp => sp.Pins.EmptyIfNull()).ForEach(this.SetupLinkedParts);
            sortedConn.Superpins.EmptyIfNull().ForEach(SetupSuperpin);

            this.AddCoordinateSystems(sortedConn);

            this.SetupLinkedParts(sortedConn);
        }

        /// <summary>
        /// The pins of the superpin become its VirtualPin slaves.
        /// </summary>
        public void SetupSuperpin(SortedOccsSuperpin sortedSP)
        {
            AddVirtualPins(sortedSP.Occurrence, sortedSP.Pins.EmptyIfNull().Select(sp => sp.Occurrence));
        }

        /// <summary>
        /// The pin identifiers of the assembly's connectors are set up first, so that GetMappedPins
        /// can resolve the mapped pins against those connectors. SetupAssembly calls this after all
        /// its connectors are set up.
        /// </summary>
        private void SetupConnectionPin(SortedOccsConnectionPin sortedCP, SortedOccsAssembly parentAssembly)
        {
            if (parentAssembly != null)
            {
                var sortedConnectors = parentAssembly.Connectors;

                sortedConnectors?.Select(c => c.Occurrence).WhereNotNull().OfType<OccConnector>()
                 .ForEach(c => c.SetUpPinIdentifiers());
            }

            AddMappedPins(sortedCP.Occurrence, sortedCP.GetMappedPins(parentAssembly.Connectors));
        }

        /// <summary>
        /// The splice itself is not registered here directly. AddMultiple registers it only when it
        /// has at least one non-empty pin list.
        /// </summary>
        public void SetupSpecialComponent(SortedOccsSplice sortedSplice)
        {
            AddVirtualPins(sortedSplice.Occurrence, sortedSplice.Pins.EmptyIfNull().Select(sp => sp.Occurrence));

            sortedSplice.Pins?.ForEach(p =>
            {
                this.SetupLinkedParts(p);
            });

            this.SetupLinkedParts(sortedSplice);
        }

        /// <summary>
        /// The cable's subparts are related first and then each one is set up recursively. The
        /// cable occurrence is registered through AddMultiple only when there are subparts.
        /// </summary>
        public void SetupCable(SortedOccsCable sortedCable)
        {
            AddCableSubparts(sortedCable.Occurrence, sortedCable.Subparts.GetOccs<SortedOccsCableSubpart>(), true);
            sortedCable.Subparts.EmptyIfNull().ForEach(this.SetupCableSubpart);

            this.SetupLinkedParts(sortedCable);
        }

        /// <summary>
        /// Relates the subpart to its start and end nodes, refreshes active dimensions, then
        /// repeats the same steps for nested subparts.
        /// </summary>
        public void SetupCableSubpart(SortedOccsCableSubpart sortedCSub)
        {
            this.AddNodes(
                sortedCSub.Occurrence,
                new[]
                {
                    sortedCSub.StartNode.Occurrence as OccNode,
                    sortedCSub.EndNode.Occurrence as OccNode
                });

            this.CreateUpdateDimensionsRec(sortedCSub);

            this.AddCableSubparts(sortedCSub.Occurrence, sortedCSub.Subparts.GetOccs<SortedOccsCableSubpart>(), true);
            sortedCSub.Subparts.EmptyIfNull().ForEach(this.SetupCableSubpart);
        }

        /// <summary>
        /// Subparts are set up before the flat cable gets its ordered virtual wire relations. No
        /// CableSubpart relations are added here.
        /// </summary>
        public void SetupFlatCable(SortedOccsFlatCable sortedFCable)
        {
            sortedFCable.Subparts.EmptyIfNull().ForEach(this.SetupCableSubpart);

            this.AddVirtualWires(sortedFCable.Occurrence, sortedFCable.Subparts.GetOccs());

            this.SetupLinkedParts(sortedFCable);
        }

        /// <summary>
        /// Only the surface protections among the direct subordinates are used. They are related
        /// and given linked parts, and they inherit the path's harness before the dimensions are
        /// refreshed.
        /// </summary>
        public void SetupControlPath(SortedOccsControlPath sortedPath, bool addCPrelations = false)
        {
            TryAddOccurrence(sortedPath.Occurrence);

            // Materialized to an array because it is used four times below.
            var myOccurrences = (sortedPath.Subordered).WhereOccIs<OccSurfaceProtectionBase>().ToArray();

            AddSurfaceProtection(sortedPath.Occurrence, myOccurrences.GetOccs());
            SetupLinkedParts(myOccurrences);

            InheritHarness(sortedPath.Occurrence, myOccurrences.GetOccs());

            this.CreateUpdateDimensionsRec(sortedPath);

            // Control point relations are added only on request, and the linked parts of the
            // points are set up before the points are related.
            if (addCPrelations)
            {
                sortedPath.ControlPoints.EmptyIfNull().ForEach(this.SetupLinkedParts);
                AddControlPoints(sortedPath.Occurrence, sortedPath.ControlPoints.GetOccs());
            }
            SetupLinkedParts(sortedPath);
        }

        /// <summary>
        /// Recursive over the linked tree: relations to the direct linked parts, then their own
        /// linked parts through the list overload, then P8Exportable copied down. Null input or
        /// null Linked does nothing.
        /// </summary>
        public void SetupLinkedParts(SortedOccurrences sorted)
        {
            if (sorted?.Linked == null) return;
            AddLinkedParts(sorted.Occurrence, sorted.Linked.GetOccs());
            SetupLinkedParts(sorted.Linked);
            InheritPropsFromMaster(sorted.Occurrence, sorted.Linked.GetOccs());
        }

        public void SetupLinkedParts(IEnumerable<SortedOccurrences> sortedLnk)
        {
            // Each entry goes back into the single-node overload, so the recursion alternates
            // between the two methods.
            sortedLnk?.EmptyIfNull().ForEach(this.SetupLinkedParts);
        }

        /// <summary>
        /// Each group of components becomes Assembly-action subparts and is then set up with its
        /// own Setup method. Connectors come before connection pins, so their pin identifiers exist
        /// when mapping runs.
        /// </summary>
        private void SetupAssembly(SortedOccsAssembly sortedAsm)
        {
            TryAddOccurrence(sortedAsm.Occurrence);

            AddSubparts(sortedAsm.Occurrence, sortedAsm.Connectors.GetOccs(), RelationActionDefaults.Assembly);
            sortedAsm.Connectors.EmptyIfNull().ForEach(SetupConnector);

            AddSubparts(sortedAsm.Occurrence, sortedAsm.LeadingParts.GetOccs(), RelationActionDefaults.Assembly);
            sortedAsm.LeadingParts.EmptyIfNull().ForEach(SetupLeadingPart);

            AddSubparts(sortedAsm.Occurrence, sortedAsm.Parts.GetOccs(), RelationActionDefaults.Assembly);
            sortedAsm.Parts.EmptyIfNull().ForEach(SetupPart);

            AddSubparts(sortedAsm.Occurrence, sortedAsm.ConnectionPins.GetOccs(), RelationActionDefaults.Assembly);
            sortedAsm.ConnectionPins.EmptyIfNull().ForEach(cp => SetupConnectionPin(cp, sortedAsm));

            // Non-graphical parts are attached as linked parts, not as subparts.
            AddLinkedParts(sortedAsm.Occurrence, sortedAsm.NonGraphicalParts.GetOccs());
            SetupLinkedParts(sortedAsm.NonGraphicalParts);

            this.SetupLinkedParts(sortedAsm);

            // Coordinate systems get two Subpart relations to the assembly: one with the Assembly
            // actions and one with the CoordinateSystem actions.
            AddSubparts(sortedAsm.Occurrence, sortedAsm.CoordinateSystems, RelationActionDefaults.Assembly);
            AddCoordinateSystems(sortedAsm.Occurrence, sortedAsm.CoordinateSystems);

            // Every top component is marked not independent once the assembly relations exist.
            sortedAsm.TopComponents.ForEach(tc => tc.Independent = false);
        }

        /// <summary>
        /// Registers the support line and relates its subordinates as hidden control points,
        /// ordered 0, 1, 2… in enumeration order.
        /// </summary>
        private void SetUpSupportLine(SortedOccurrences occs)
        {
            TryAddOccurrence(occs.Occurrence);

            var idx = 0;
            if (occs.Subordered != null)
                AddMultiple(
                    master: occs.Occurrence,
                    occs.Subordered.Select(s => s.Occurrence),
                    RelationType.ControlPoint,
                    RelationActionDefaults.SupportCpRelationActions,
                    getTreeviewVisible: occurrence => false,
                    getOrder: occurrence => idx++);
        }

        /// <summary>
        /// A support coordinate system only needs registering; no relations are created.
        /// </summary>
        private void SetupSupportCoordSys(SortedOccurrences sorted)
        {
            TryAddOccurrence(sorted.Occurrence);
        }

        #endregion Sorted Occurrence (Node connections)

        #region Constraints

        // works only for EditOperationBase.ActionType.ConstraintAdd creation of new occurrence
        //
        // try to use and call SetupConstraintMassage for EditOperationBase.ActionType.ConstraintModify operations to create links bewteen new masseges and constraint
        //
        public void AddConstraintRelation(BaseOccConstraint constraint, BaseOccurrence masterOcc, BaseOccurrence slaveOcc)
        {
            // The master side is added before the slave side. In both relations the constraint is
            // the slave, so it must already be registered.
            AddConstraintMaster(constraint, masterOcc);
            AddConstrainSlave(constraint, slaveOcc);
        }

        //
        // try to use and call this method for EditOperationBase.ActionType.ConstraintModify operations to create links bewteen new masseges and constraint
        //
        public void AddConstraintMaster(BaseOccConstraint constraint, BaseOccurrence masterOcc)
        {
            // The master side of a constraint relation uses order 2 and the slave side order 1;
            // both use the Constraint type and neither registers the constraint.
            AddRelation(masterOcc, constraint, RelationType.Constraint, RelationActionDefaults.Constraint, register: false, addToTreeView: true, order: 2);
        }

        //
        // try to use and call this method for EditOperationBase.ActionType.ConstraintModify operations to create links bewteen new masseges and constraint
        //
        public void AddConstrainSlave(BaseOccConstraint constraint, BaseOccurrence slaveOcc)
        {
            // register is false, so the constraint has to be registered already. SetupConstraint
            // calls TryAddOccurrence just before this.
            AddRelation(slaveOcc, constraint, RelationType.Constraint, RelationActionDefaults.Constraint, register: false, addToTreeView: true, order: 1);
        }

        /// <summary>
        /// Maps each input to its constraint representative, drops nulls and removes duplicates by
        /// ID, with the last occurrence kept for each ID. Two inputs with the same representative
        /// give one entry.
        /// </summary>
        private List<BaseOccurrence> FilterConstrainInput(IEnumerable<BaseOccurrence> occs)
        {
            var dict = new Dictionary<string, BaseOccurrence>();
            foreach (var occ in occs)
            { 
                // this is to avoid creating constraints between an occurrences and constraints
                var representativeOcc = GetParentConstraintRepresentativeOcc(occ);
                if (representativeOcc != null)
                {
                    dict[representativeOcc.ID] = representativeOcc;
                }
            }
            return dict.Values.ToList();
        }

        /// <summary>
        /// Creates one constraint for each filtered slave that is not the master and that
        /// CanCreateConstraint accepts, registers it and relates it to both sides. Returns an empty
        /// list when no slave qualifies.
        /// </summary>
        private IEnumerable<BaseOccConstraint> SetupConstraint(
            FlexBaseOrganizer org,
            BaseOccurrence masterOcc,
            IEnumerable<BaseOccurrence> slaveOccs,
            ConstraintType type,
            ConstraintFactory.Args args = null,
            bool addToTreeView = true)
        {
            var result = new List<BaseOccConstraint>();

            slaveOccs = FilterConstrainInput(slaveOccs);
            masterOcc = GetParentConstraintRepresentativeOcc(masterOcc);

            // Default args name only the master. Caller-supplied args are used as the template for
            // every slave.
            args = args ?? new ConstraintFactory.Args
            {
                Master = masterOcc
            };

            foreach (var slaveOcc in slaveOccs.Except(masterOcc).Where(s => BaseOccConstraint.CanCreateConstraint(masterOcc, s)))
            {
                // Each slave gets its own clone, so setting Slave does not change a constraint
                // already created with earlier args.
                args = args.Clone();
                args.Slave = slaveOcc;

                var constraint = ConstraintFactory.CreateConstraint(org, type, args);
                result.Add(constraint);

                // Registration comes before the relations because AddConstraintRelation adds them
                // with register false.
                this.TryAddOccurrence(constraint);
                AddConstraintRelation(constraint, masterOcc, slaveOcc);
            }

            return result;
        }

        #endregion Constraints

        /// <summary>
        /// The slave is not registered here, so it must already be in the organizer. The relation
        /// is shown in the tree view.
        /// </summary>
        public void AddGraphicalAccessoryRelation(BaseOccurrence masterOcc, BaseOccurrence slaveOcc)
        {
            AddRelation(
                masterOcc,
                slaveOcc,
                RelationType.GraphAccessory,
                RelationActionDefaults.AccessoryGraphical,
                register: false,
                addToTreeView: true);
        }

        /// <summary>
        /// Returns on a null pin, wire or organizer. The relation goes straight to the organizer
        /// instead of through AddRelation, so this call does not set the dirty flag.
        /// </summary>
        public void ConnectWireToPin(IOccWire wire, IOccPin pin, OccNode node = null)
        {
            if (pin == null || _org == null || wire == null) return;

            if (node != null)
            {
                // Superpins and special components are reconnected with handleNullPin false; every
                // other pin type passes true.
                bool handleNullPin = !pin.ObjectIs<OccSuperPin>() && !pin.ObjectIs<OccSpecialComponentBase>();
                node.ReconnectToPin((BaseOccurrence)pin, handleNullPin);
            }

            // A wire inside a cable is not linked to a superpin unless the wire already has a
            // control point with that pin's ID.
            if (wire.GetTopCable() != null && pin is OccSuperPin && !wire.HasControlPoint(pin.ID)) return;

            _org.AddOccOccRelation(
                (BaseOccurrence)wire,
                (BaseOccurrence)pin,
                RelationType.Pin,
                0,
                pin.ObjectIs<OccControlPoint>() ? RelationActionDefaults.ControlPoint : RelationActionDefaults.WireVirtualPin,
                addToTreeView: false);
        }

        /// <summary>
        /// Stops when active dimensions are switched off globally. Otherwise it appends new or
        /// updated dimensions for each enabled control path, creating the list if needed, and
        /// recurses into subordinate control paths.
        /// </summary>
        public void CreateUpdateDimensionsRec(SortedOccsControlPath sortedPath)
        {
            if (!this.Designer.ActiveDimensionEnabled) return;

            if (this.Designer.ActiveDimensionsEnabled(sortedPath.ControlPath))
            {
                sortedPath.Dimensions = sortedPath.Dimensions ?? new List<SortedOccurrences>();
                sortedPath.Dimensions.AddRange(sortedPath.ControlPath.UpdateCreateActiveDimensions().Select(ad => new SortedOccurrences
                {
                    Occurrence = ad
                }));
            }

            if (sortedPath.Subordered != null)
                sortedPath.Subordered.OfType<SortedOccsControlPath>().ForEach(this.CreateUpdateDimensionsRec);
        }

        #region Helper functions

        #region functions to add multiple occurrences related to our master occurrence

        /// <summary>
        /// The shared worker behind every relation group. A null or empty slave set returns before
        /// anything changes. Otherwise the master is registered once, and each non-null slave gets
        /// the optional hook, then a relation with its visibility and order.
        /// </summary>
        private void AddMultiple(
            BaseOccurrence master,
            IEnumerable<BaseOccurrence> slaves,
            RelationType rType,
            IEnumerable<RelationAction> relActions,
            bool registerInOrganizer = true,
            Func<BaseOccurrence, bool> getTreeviewVisible = null,
            Func<BaseOccurrence, int> getOrder = null,
            Action<BaseOccurrence, BaseOccurrence> beforeRelationAdd = null)
        {
            if (slaves == null)
            {
                return;
            }

            // A list is reused; other sequences are copied so the count check and the loop
            // enumerate the input only once.
            IList<BaseOccurrence> targets = slaves as IList<BaseOccurrence> ?? slaves.ToList();
            if (targets.Count == 0)
            {
                return;
            }

            if (registerInOrganizer)
                this.TryAddOccurrence(master);

            targets.WhereNotNull().ForEach(s =>
            {
                if (beforeRelationAdd != null)
                {
                    beforeRelationAdd(master, s);
                }

                // A slave is visible unless a predicate says otherwise, and its order is 0 unless
                // getOrder is given.
                this.AddRelation(master, s, rType, relActions, registerInOrganizer, getTreeviewVisible == null || getTreeviewVisible(s), getOrder?.Invoke(s) ?? 0);
            });


            // The dirty flag is set once the targets are non-empty, even when every entry was
            // null.
            _orgDirty = true;
        }
        #endregion functions to add multiple occurrences related to our master occurrence

        #region Connect relations to Organizer
        /// <summary>
        ///   Adds to organizer if not already present (OR not done in the invoker). RelationsConstructors should use this
        ///   to add new occ to the organizer (to check wether added already). OR just call organizer own AddOccurrence since
        ///   it finds out adding already added again.
        /// </summary>
        public void TryAddOccurrence(BaseOccurrence occ, bool addToTreeview = true)
        {
            // Already-registered occurrences return here, leave the dirty flag alone and are never
            // re-added to the tree view.
            if (_org.IsOccRegistered(occ))
                return;

            _org.AddOccurrence(occ, addToTreeview && this.CanAddToTreeview);

            _orgDirty = true;
        }

        /// <summary>
        /// Null master or slave adds nothing. With register false the slave must already be
        /// registered; with register true it is registered with the default tree view setting
        /// before the relation is added.
        /// </summary>
        private void AddRelation(
          BaseOccurrence master,
          BaseOccurrence slave,
          RelationType rType,
          IEnumerable<RelationAction> relActions,
          bool register,
          bool addToTreeView = true,
          int order = 0)
        {
            if (master == null || slave == null)
                return;
            // Raises a developer assertion when the slave is neither registered nor about to be.
            // The bools are combined with a non-short-circuit OR, which gives the same result
            // here.
            RedPillMod.Assert(_org.IsOccRegistered(slave) | register, "dev.user", "TFS 117559, 119734 - Avoided unintended registration of Occurrence {0} in organizer".FormatMe(slave.ToString()), true, false, false);
            if (register)
                this.TryAddOccurrence(slave);

            _org.AddOccOccRelation(master, slave, rType, order, relActions, addToTreeView);

            _orgDirty = true;
        }

        #endregion Connect relations to Organizer

        /// <summary>
        /// Only P8Exportable is copied from master to slave; a null slave list does nothing.
        /// </summary>
        private void InheritPropsFromMaster(BaseOccurrence master, IEnumerable<BaseOccurrence> slaves)
        {
            foreach (var slave in slaves.EmptyIfNull())
            {
                slave.P8Exportable = master.P8Exportable;
            }
        }

        #endregion Functions

        #endregion Construct data connections
        #endregion Methods

        #region Fields

        /// <summary>
        /// The organizer that receives every registration and relation; fixed at construction.
        /// </summary>
        private readonly FlexBaseOrganizer _org;

        /// <summary>
        /// Set by any registration or relation made in this instance; decides whether EndUpdate
        /// raises the event.
        /// </summary>
        private bool _orgDirty;
        /// <summary>
        /// The organizer's RaiseOnDataModified value saved by the outermost BeginUpdate and
        /// restored by the matching EndUpdate.
        /// </summary>
        private bool _orgRaise;

        /// <summary>
        /// Nesting depth of the BeginUpdate/EndUpdate brackets.
        /// </summary>
        private int _locked;

        #endregion Fields

        #region Static Methods

        #region Wires

        /// <summary>
        /// Wraps the instance call in its own bracket. Because ConnectWireToPin does not mark the
        /// instance dirty, EndUpdate only restores the flag.
        /// </summary>
        public static void ConnectWireToPin(FlexBaseOrganizer org, IOccWire wire, IOccPin pin, OccNode node = null)
        {
            RelationsContructor rc = new RelationsContructor(org);
            rc.BeginUpdate();
            rc.ConnectWireToPin(wire, pin, node);
            rc.EndUpdate();
        }

        #endregion Wires

        #region Connectors

        public static void AddVirtualPins(FlexBaseOrganizer org, BaseOccurrence master, IEnumerable<BaseOccurrence> vpins)
        {
            RelationsContructor rc = new RelationsContructor(org);
            rc.BeginUpdate();
            rc.AddVirtualPins(master, vpins);
            rc.EndUpdate();
        }

        #endregion Connectors

        #region Control Points

        /// <summary>
        /// if controlPoints enumeration is null, does nothing
        /// </summary>
        public static void AddControlPoints(FlexBaseOrganizer org, BaseOccurrence cPath, IEnumerable<BaseOccurrence> controlPoints)
        {
            RelationsContructor rc = new RelationsContructor(org);
            rc.BeginUpdate();
            // Passes registerInOrganizer false, so the path and its control points must already be
            // registered.
            rc.AddControlPoints(cPath, controlPoints, false);
            rc.EndUpdate();
        }

        public static void AddControlPathPins(FlexBaseOrganizer org, BaseOccurrence cPath, IEnumerable<OccPin> pins)
        {
            RelationsContructor rc = new RelationsContructor(org);
            rc.BeginUpdate();
            // Pins are neither registered nor shown in the tree view, through the always-false
            // predicate.
            rc.AddPins(cPath, pins, false, p => false);
            rc.EndUpdate();
        }

        #endregion Control Points

        #region Surface Protection

        public static void AddSurfaceProtection(FlexBaseOrganizer org, BaseOccurrence master, IEnumerable<BaseOccurrence> surfProts)
        {
            RelationsContructor rc = new RelationsContructor(org);
            rc.BeginUpdate();
            rc.AddSurfaceProtection(master, surfProts);
            rc.EndUpdate();
        }

        /// <summary>
        /// The protections are taken from the direct subordinates. Their linked parts are set up
        /// before the protections are related to the path.
        /// </summary>
        public static void AddSurfaceProtection(FlexBaseOrganizer org, SortedOccsControlPath cpath)
        {
            RelationsContructor rc = new RelationsContructor(org);
            var targets = (cpath.Subordered).WhereOccIs<OccSurfaceProtectionBase>().ToArray();
            rc.BeginUpdate();
            rc.SetupLinkedParts(targets);
            rc.AddSurfaceProtection(cpath.Occurrence, targets.GetOccs());
            rc.EndUpdate();
        }

        #endregion Surface Protection

        /// <summary>
        /// The addToTreeView argument becomes CanAddToTreeview of the temporary instance, so it
        /// limits every registration made during the setup.
        /// </summary>
        public static void SetupConnector(FlexBaseOrganizer org, SortedOccsConnector sortedConn, bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            rc.SetupConnector(sortedConn);
            rc.EndUpdate();
        }
        public static void SetupSpecialComponent(FlexBaseOrganizer org, SortedOccsSplice sortedSplice, bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            rc.SetupSpecialComponent(sortedSplice);
            rc.EndUpdate();
        }
        public static void SetupPart(FlexBaseOrganizer org, SortedOccsPart sortedPart, bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            rc.SetupPart(sortedPart);
            rc.EndUpdate();
        }
        public static void SetupLeadingPart(FlexBaseOrganizer org, SortedOccsLeadingPart sortedLP, bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            rc.SetupLeadingPart(sortedLP);
            rc.EndUpdate();
        }
        public static void SetupCable(FlexBaseOrganizer org, SortedOccsCable sortedCable, bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            rc.SetupCable(sortedCable);
            rc.EndUpdate();
        }
        public static void SetupCableSubpart(FlexBaseOrganizer org, SortedOccsCableSubpart sortedSubpart, bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            rc.SetupCableSubpart(sortedSubpart);
            rc.EndUpdate();
        }
        public static void SetupFlatCable(FlexBaseOrganizer org, SortedOccsFlatCable sortedFCable, bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            rc.SetupFlatCable(sortedFCable);
            rc.EndUpdate();
        }
        public static void SetupControlPath(FlexBaseOrganizer org, SortedOccsControlPath sortedPath, bool addCPrelations = false, bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            rc.SetupControlPath(sortedPath, addCPrelations);
            rc.EndUpdate();
        }

        public static void SetupLinkedParts(FlexBaseOrganizer org, SortedOccurrences sorted, bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            rc.SetupLinkedParts(sorted);
            rc.EndUpdate();
        }

        /// <summary>
        /// Runs the full assembly setup inside one bracket, so the organizer raises at most one
        /// data-modified event for the whole assembly.
        /// </summary>
        public static void SetupAssembly(FlexBaseOrganizer org, SortedOccsAssembly sortedAsm, bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            rc.SetupAssembly(sortedAsm);
            rc.EndUpdate();
        }

        /// <summary>
        /// Only registers the coordinate system, raising one event if it was not yet registered.
        /// </summary>
        public static void SetupSupportCoordinateSystem(FlexBaseOrganizer org, SortedOccurrences sorted, bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            rc.SetupSupportCoordSys(sorted);
            rc.EndUpdate();
        }


        #region Constraints

        public static OccConstraintPointOnFace SetupConstraintPointOnFace(
            FlexBaseOrganizer org,
            ConstraintFactory.PointOnFaceArgs args,
            bool addToTreeView = true)
        {
            // Takes the master and slave from the args themselves.
            return SetupConstraintPointOnFace(org, args.Master, args.Slave, args, addToTreeView);
        }

        public static OccConstraintPointOnFace SetupConstraintPointOnFace(
            FlexBaseOrganizer org,
            BaseOccurrence masterOcc,
            BaseOccurrence slaveOccs,
            ConstraintFactory.PointOnFaceArgs args,
            bool addToTreeView = true)
        {
            // Returns the single created constraint, or null when the slave was filtered out or
            // rejected.
            return SetupConstraintPointOnFace(org, masterOcc, new List<BaseOccurrence>() { slaveOccs }, args, addToTreeView)
                .FirstOrDefault();
        }

        public static IEnumerable<OccConstraintPointOnFace> SetupConstraintPointOnFace(
            FlexBaseOrganizer org,
            BaseOccurrence masterOcc,
            IEnumerable<BaseOccurrence> slaveOccs,
            ConstraintFactory.PointOnFaceArgs args,
            bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            // The master is mapped to its constraint representative here. SetupConstraint maps it
            // again, so callers may pass either form.
            List<OccConstraintPointOnFace> result = rc.SetupConstraint(org, GetParentConstraintRepresentativeOcc(masterOcc), slaveOccs, ConstraintType.PointOnFace, args, addToTreeView)
                .OfType<OccConstraintPointOnFace>()
                .ToList();
            rc.EndUpdate();
            return result;
        }

        public static IEnumerable<OccConstraintSimple> SetupConstraintSimple(
            FlexBaseOrganizer org,
            BaseOccurrence masterOcc,
            BaseOccurrence slaveOccs,
            bool addToTreeView = true)
        {
            // Wraps the single slave in a list. The result is empty when the slave was filtered
            // out or rejected.
            return SetupConstraintSimple(org, masterOcc, new List<BaseOccurrence>() { slaveOccs }, addToTreeView);
        }

        public static IEnumerable<OccConstraintSimple> SetupConstraintSimple(
            FlexBaseOrganizer org,
            BaseOccurrence masterOcc,
            IEnumerable<BaseOccurrence> slaveOccs,
            bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            // Simple constraints use default args, which name only the master.
            var result = rc
                .SetupConstraint(org, GetParentConstraintRepresentativeOcc(masterOcc), slaveOccs, ConstraintType.Simple, addToTreeView: addToTreeView)
                .OfType<OccConstraintSimple>()
                .ToList();
            rc.EndUpdate();
            return result;
        }

        public static void AddConstraintRelation(FlexBaseOrganizer org, BaseOccConstraint constraint, BaseOccurrence masterOcc, BaseOccurrence slaveOcc, bool addToTreeView = true)
        {
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            // The constraint must already be registered, since both relations are added without
            // registration.
            rc.AddConstraintRelation(constraint, masterOcc, slaveOcc);
            rc.EndUpdate();
        }

        #endregion Constraints

        /// <summary>
        /// Null master or slave does nothing. The control-path-added event fires before the
        /// relation exists; then the slave takes P8Exportable and the group memberships of the
        /// master and is marked not independent.
        /// </summary>
        public static void AddGraphicalAccessoryRelation(FlexBaseOrganizer org, BaseOccurrence masterOcc, BaseOccurrence slaveOcc, bool addToTreeView = true)
        {
            if (masterOcc == null || slaveOcc == null) return;
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();

            Singleton<EventProvider>
                .Instance
                .Invoke(NamedEvents.GraphAccessoryControlPath_ControlPathAdded, org, slaveOcc);

            rc.AddGraphicalAccessoryRelation(masterOcc, slaveOcc);
            rc.InheritPropsFromMaster(masterOcc, slaveOcc.Enumerate());
            InheritGroupRelations(masterOcc, slaveOcc);
            slaveOcc.Independent = false;

            rc.EndUpdate();
        }

        /// <summary>
        /// creates an inner shield wire and adds it as a cable subpart of the given shield
        /// </summary>
        /// <returns>the just added shield wire, <see langword="null"/> if no shield is given</returns>
        public static SortedOccsCableSubpart AddShieldWireAndRelations(FlexBaseOrganizer org, OccCablesShieldGraphCond masterOcc, bool addToTreeView = false)
        {
            if (masterOcc == null) return null;
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();

            // The factory builds the shield wire from the shield's library name, ID and color. It
            // is set up like any cable subpart, then related to the shield as a CableSubpart slave
            // with registration.
            SortedOccsCableSubpart shieldWire = org.OccurrenceFactory.CreateShieldWire3D(org, masterOcc.LibraryName, masterOcc.ID, masterOcc.Color);
            rc.SetupCableSubpart(shieldWire);
            rc.AddRelation(masterOcc, shieldWire.Occurrence, RelationType.CableSubpart, RelationActionDefaults.CableLayers, true, true);

            // parent harness relations
            if (masterOcc.GetParentHarness() != null)
            {
                // The shield wire joins the harness and the cable unit of the shield only when the
                // shield has them.
                InheritHarness(masterOcc, new[] { shieldWire.Occurrence });
            }
            // parent cable unit relations
            if (masterOcc.GetParentCableUnit() != null)
            {
                InheritCableUnit(masterOcc, shieldWire.Occurrence);
            }
            // connect to pin
            if (masterOcc.OuterPoint1 is IOccPin op1 && op1.MetaPin != null)
            {
                // Each end node of the wire is connected to the meta pin of the matching outer
                // point, when that point is a pin with a meta pin. The casts expect a designer
                // organizer and node occurrences.
                OccNode.ConnectToPoint((FlexDesigner) org, (OccNode) shieldWire.StartNode.Occurrence, (BaseOccurrence) op1.MetaPin);
            }
            // connect to pin
            if (masterOcc.OuterPoint2 is IOccPin op2 && op2.MetaPin != null)
            {
                OccNode.ConnectToPoint((FlexDesigner) org, (OccNode) shieldWire.EndNode.Occurrence, (BaseOccurrence) op2.MetaPin);
            }

            rc.EndUpdate();
            return shieldWire;
        }

        /// <summary>
        /// Harness, complex entities, cable unit and graphical accessory master of fromOcc are
        /// passed on to every target.
        /// </summary>
        public static void InheritGroupRelations(
            BaseOccurrence fromOcc,
            params BaseOccurrence[] toOccs)
        {
            InheritHarness(fromOcc, toOccs);
            InheritComplexEntity(fromOcc, toOccs);
            InheritCableUnit(fromOcc, toOccs);
            InheritRelationToGraphicalAccessoryMaster(fromOcc, toOccs);
        }

        /// <summary>
        /// Only when fromOcc is itself a graphical accessory: its first GraphAccessory master is
        /// looked up and each target becomes an accessory of that master. This goes through the
        /// static AddGraphicalAccessoryRelation, which calls InheritGroupRelations again from that
        /// master.
        /// </summary>
        private static void InheritRelationToGraphicalAccessoryMaster(BaseOccurrence fromOcc, BaseOccurrence[] toOccs)
        {
            if (fromOcc.IsGraphicalAccessory())
            {
                FlexBaseOrganizer org = fromOcc.ParentOrganizer;
                BaseOccurrence master = org.GetMasterOccs(fromOcc, RelationType.GraphAccessory)
                    .FirstOrDefault();
                foreach (BaseOccurrence toOcc in toOccs)
                {
                    AddGraphicalAccessoryRelation(org, master, toOcc, false);
                }
            }
        }

        public static void InheritHarness(
            BaseOccurrence fromOcc,
            IEnumerable<BaseOccurrence> toOccs)
        {
            // A harness source, or a null source or target list, does nothing. A source without a
            // parent harness passes null on, which removes the targets from their harness.
            if (fromOcc == null || toOccs == null || fromOcc is OccHarness) return;
            var harness = fromOcc.GetParentHarness();
            CreateHarnessRelation(toOccs, harness);
        }

        public static void CreateHarnessRelation(BaseOccurrence occurrence, OccHarness harness)
        {
            CreateHarnessRelation(new[] { occurrence }, harness);
        }

        /// <summary>
        /// A null harness removes each occurrence from its harness instead of adding it.
        /// </summary>
        public static void CreateHarnessRelation(IEnumerable<BaseOccurrence> occurrences, OccHarness harness)
        {
            if (harness == null)
            {
                occurrences.ForEach(o => o.RemoveFromHarness());
            }
            else
            {
                harness.AddOccurrencesToHarness(occurrences);
            }
        }

        public static void InheritCableUnit(BaseOccurrence fromOcc, params BaseOccurrence[] toOccs)
        {
            // The source must itself qualify for a cable unit relation; only qualifying targets
            // are then added.
            if (!OccCableUnit.ShouldHaveCUrelation(fromOcc)) return;

            CreateCableUnitRelation(fromOcc.GetParentCableUnit(), toOccs);
        }

        public static void CreateCableUnitRelation(OccCableUnit cu, params BaseOccurrence[] toOccs)
        {
            if (cu == null) return;

            // Each accepted occurrence is added to the unit and then asked to propagate the unit
            // itself.
            foreach (var occ in (toOccs).EmptyIfNull().Where(OccCableUnit.ShouldHaveCUrelation))
            {
                cu.AddOccurrence(occ);
                occ.PropagateCableUnit(cu);
            }
        }

        /// <summary>
        /// Targets are filtered once, then added to every non-null complex entity of the source.
        /// </summary>
        public static void InheritComplexEntity(BaseOccurrence fromOcc, params BaseOccurrence[] toOccs)
        {
            if (!OccComplexEntity.ShouldHaveCErelation(fromOcc)) return;

            toOccs = toOccs.Where(OccComplexEntity.ShouldHaveCErelation).ToArray();

            foreach (var ce in fromOcc.GetComplexEntities().WhereNotNull())
            {
                CreateComplexEntityRelation(ce, toOccs);
            }
        }

        public static void CreateComplexEntityRelation(OccComplexEntity ce, params BaseOccurrence[] occs)
        {
            if (ce == null) return;

            // Null entries are skipped; a null array adds nothing.
            foreach (var occ in (occs).EmptyIfNull().WhereNotNull())
                ce.AddOccurrence(occ);
        }

        /// <summary>
        /// Adds the LinkedParts relation directly on the organizer, with order 0 and a tree view
        /// entry. It registers nothing and does not raise a data-modified event.
        /// </summary>
        public static void CreateLinkedPartRelation(FlexBaseOrganizer org, BaseOccurrence linkedPart, BaseOccurrence parentOcc)
        {
            org.AddOccOccRelation(parentOcc, linkedPart, RelationType.LinkedParts, 0, RelationActionDefaults.LinkedParts, true);
        }

        public static void SetupSupportLine(
            FlexBaseOrganizer org,
            SortedOccurrences sortedOccurrences,
            bool addToTreeView = true)
        {
            // The support line and its control point relations are created inside one bracket.
            RelationsContructor rc = new RelationsContructor(org, addToTreeView);
            rc.BeginUpdate();
            rc.SetUpSupportLine(sortedOccurrences);
            rc.EndUpdate();
        }
        #endregion Static Methods
    }
    #endregion RelationsContructor
}
