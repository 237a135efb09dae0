/*
 * Builds and maintains the 2D cable drawing objects for connectors, assemblies and wire terminals,
 * taking the 3D occurrence found by each 2D object's IDW as the source. During generation it adds
 * library pins for wire terminals and a path-end symbol whose point is a new control point, a
 * super pin, a connection pin or the first pin. Later passes link the object to its super pins and
 * pins gathered through the occurrence tracker, and tie its symbol, pins, tables and control
 * points to a cable unit. CopyProperties stores a connector report as the connection table and
 * carries renames over to symbols and tables. Removal gathers the IDs of everything hung on the
 * connector before disposing any of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    using Core;
    using Core.Extensions;
    using Core.LibEntities;
    using ProjectCore.Organization;
    using Occurrences;
    using Occurrences.CableDrawing;
    using Occurrences.Designer;
    using Report;
    using CableUnitGraph;
    using ProjectCore.Occurrences.CableDrawing.Base;
    using Occurrences.Nailboard;
    using Common.Interfaces;
using QUADATO.Harness.ProjectCore.CableUnitGraph;

    /// <summary>
    /// Adapter pre konektory a terminaly.
    /// </summary>
    internal class ConnectableAdapter : BaseAdapter
    {

        /// <summary>
        /// Reprezentuje informace o superpinech a pinech konektoru.
        /// </summary>
        protected class ConnectorPins
        {
            /// <summary>
            /// Kreslici superpin.
            /// </summary>
            public OccCPin SuperPin2D;
            /// <summary>
            /// Kreslici piny.
            /// </summary>
            public IEnumerable<OccCPin> Pins2D;
            /// <summary>
            /// Konstruktor.
            /// </summary>
            /// <param name="superPin2D">Kreslici superpin.</param>
            /// <param name="pins2D">Kreslici piny jemuz superpin patri.</param>
            public ConnectorPins(OccCPin superPin2D, IEnumerable<OccCPin> pins2D)
            {
                // SuperPin2D is null when the pins stand alone, and GetPins passes an empty pin
                // list for an assembly's connection pin, so callers must handle both cases.
                this.SuperPin2D = superPin2D;
                // Pins2D is stored as given; GetPins hands in deferred LINQ queries, so the
                // tracker lookups run again each time the sequence is enumerated.
                this.Pins2D = pins2D;
            }
        }

        /// <summary>
        /// <inheritdoc />
        /// Vytvarejici 2d oc podle konektoru jsou nevyznamne. <see cref="OccConnector"/> nenabizi zadny vazebni objekt
        /// </summary>
        public override void CreateRelationshipsDuringUpdate(BaseOccurrence occ2D, FlexCableDrawing cableDrawing, FlexBaseDesigner designer3D)
        {
            // The base relations are created first; the extra work below applies only to 2D
            // objects drawn as an assembly symbol.
            base.CreateRelationshipsDuringUpdate(occ2D, cableDrawing, designer3D);
            if (occ2D is OccCConnectableObject conn2d && conn2d.IsAssemblySymbol)
            {
                // IDW of the 2D object holds the ID of its 3D source, so the 3D assembly is looked
                // up by it; any other 3D type gives null and nothing happens.
                var baseAssembly3d = designer3D.GetOccurrenceByID(conn2d.IDW) as BaseAssemblyOcc;

                var cp = baseAssembly3d?.ConnectionPins.SingleOrDefaultSafe();

                // A connection pin is drawn onto only when it still has unconnected wires;
                // otherwise the symbol keeps its own point.
                if (cp != null && cp.UnconnectedWires.Any())
                {
                    // The 2D pin is found by its IDW, which equals the 3D connection pin ID.
                    var cpPin2d = cableDrawing.GetOccurrenceByIDW(cp.ID) as OccCPin;

                    if (cpPin2d != null)
                    {
                        // The exact type comparison rejects derived point types, so only a plain
                        // control point made for the symbol is replaced by the connection pin.
                        if (conn2d.Symbol?.Point is OccCControlPoint cpoint &&
                           cpoint.GetType() == typeof(OccCControlPoint))
                        {
                            // The old point is disposed, then the connection pin takes its place:
                            // a hidden PartOfSymbolTop relation from the connectable object and a
                            // SymbolControlPoint relation from the symbol, which carries
                            // Translation.
                            cpoint.Dispose();
                            //pin
                            CreateConnToPinRelation(conn2d, cpPin2d, GetPinAdapter(), cableDrawing, RelationType.PartOfSymbolTop, false);
                            //Add conn relation used for calculating cc geometry from symbols
                            cableDrawing.AddOccOccRelation(conn2d.Symbol, cpPin2d, RelationType.SymbolControlPoint, 0, GetRelationActions(RelationType.SymbolControlPoint));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Vytvorí kresliaci objekt PathEndSymbol a jemu prisluchajúce objekty(body a textove nazvy)
        /// </summary>
        /// <param name="cableUnit"></param>
        /// <param name="occ2D"></param>
        /// <param name="designer3d"></param>
        /// <param name="designer2d"></param>
        public override List<BaseOccurrence> GenerateAdditionalOccurences(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3d, FlexCableDrawing designer2d)
        {
            // The base list is extended with the pins and point created here and returned to the
            // caller, which tracks them as additional occurrences.
            var occurences = base.GenerateAdditionalOccurences(occ2D, cableUnit, designer3d, designer2d);

            // Non-graph connectable objects, and assemblies not drawn as an assembly symbol,
            // return the base list unchanged; in the check below && binds tighter than ||.
            var connector = occ2D as OccCConnectableObject;

            //generuju pro konektory a assembly
            if (occ2D is OccCNonGraphConnectableObject || connector != null && connector.IsAssembly && !connector.IsAssemblySymbol)
                return occurences;

            // A 2D object that is not an OccCConnectableObject skips everything and returns only
            // the base list.
            if (connector != null)
            {
                // pro vsechny piny
                occurences.AddRange(CreatePinsForTerminal(connector, designer3d, designer2d, cableUnit));

                // The symbol is registered in the drawing before its name and library identity are
                // copied from the connectable object.
                var symbol = new OccCControlPathEndSymbol(designer2d);
                designer2d.AddOccurrence(symbol);
                symbol.Name = occ2D.Name;
                symbol.LibID = connector.LibID;
                symbol.LibVersion = connector.LibVersion;
                symbol.LibPrevId = connector.LibPrevId;

                // The connectable object masters the symbol through a tree-visible relation whose
                // actions make the symbol follow translations.
                designer2d.AddOccOccRelation(connector, symbol, RelationType.ControlPointConnectedSymbol, 0, GetRelationActions(RelationType.ControlPointConnectedSymbol), true);

                // point may stay null, for example for an assembly without unpatterned wiring;
                // then the symbol gets no point relation at the end.
                OccCPoint point = null;

                //vytvorím bod symbolu
                var occ3d = designer3d.GetOccurrenceByID(connector.IDW);
                //pro 3D konektory
                if (occ3d is OccConnector occ3DConnector)
                {
                    //super pin konektoru
                    if (occ3DConnector.SuperPin == null)
                    {
                        // A 3D connector without a super pin gets a fresh control point, returned
                        // in the list so it is tracked and removed with the connector.
                        point = CreateControlPathEndSymbolPoint(designer2d, connector);
                        occurences.Add(point);
                    }
                    else
                    {
                        // With a super pin, the top pin flagged as super pin serves as the point;
                        // if none is flagged, point is null and no relation is added.
                        point = connector.TopPins.FirstOrDefault(pin => pin.IsSuperPin);
                    }
                }
                //pro assembly
                else if (occ3d is BaseAssemblyOcc occ3dBaseAssembly)
                {
                    // jestlize ma assembly alespon jedno nevzorove okablovani           
                    if (occ3dBaseAssembly.Connectors.Any(conn => conn.SuperPin == null && conn.GetPins().Any(pin => pin.GetConnectedWires().Any())))
                    {
                        // Reached when at least one inner connector has no super pin and owns a
                        // pin with a connected wire.
                        var connPin = occ3dBaseAssembly.GetConnectionPin();

                        // The connection pin is reused only if it has unconnected wires and
                        // already exists in the drawing as an OccCPin; otherwise a new control
                        // point is made.
                        if (connPin != null && connPin.UnconnectedWires.Any() && designer2d.GetOccurrenceByIDW(connPin.ID) is OccCPin occCPin)
                        {
                            //connection pin
                            point = occCPin;
                        }
                        else
                        {
                            //novy bod symbolu
                            point = CreateControlPathEndSymbolPoint(designer2d, connector);
                            // The new point goes into the returned list like the connector case
                            // above.
                            occurences.Add(point);
                        }
                    }
                    else
                    {
                        //vytvorim vazbu ze symbolu na neokablovany connection pin
                        var connectionPin = occ3dBaseAssembly.ConnectionPins.FirstOrDefault();

                        // Here no connector without a super pin has a wired pin; an assembly
                        // without connection pins gets no point at all.
                        if (connectionPin != null)
                        {

                            //pokud ma assembly vsechny typy pinu neokablovane
                            if (occ3dBaseAssembly.Connectors.All(conn => conn.GetPins().All(pin => !pin.GetConnectedWires().Any())))
                            {
                                // Only when every pin of every connector is unwired (also true for
                                // an assembly with no connectors) the symbol is bound directly to
                                // the 2D connection pin; point stays null, so the relation at the
                                // end is skipped.
                                if (designer2d.GetOccurrenceByIDW(connectionPin.ID) is BaseOccurrence occ2dConnectionPin)
                                    designer2d.AddOccOccRelation(symbol, occ2dConnectionPin, RelationType.SymbolControlPoint, 0, GetRelationActions(RelationType.SymbolControlPoint));
                            }
                        }
                    }
                }
                //jinak se priradi prvni pin
                else
                {
                    // For any other 3D type, such as a wire terminal, the first pin of the 2D
                    // object is the point, or null if it has no pins.
                    point = connector.GetPins().FirstOrDefault();
                }

                //vytvorim relaci mezi presdelanym kablem od vychozi symbolu k bodu na 2d konektoru
                if (point != null)
                {
                    // The SymbolControlPoint relation carries Translation, so the point moves
                    // along with the symbol.
                    designer2d.AddOccOccRelation(symbol, point, RelationType.SymbolControlPoint, 0, GetRelationActions(RelationType.SymbolControlPoint));
                }
            }

            return occurences;
        }

        /// <summary>
        /// Vytvára nový objekt OccCControlPathEndSymbol.
        /// </summary>
        /// <param name="designer2d"></param>
        /// <param name="connectableObject"></param>
        /// <returns></returns>
        internal static OccCPoint CreateControlPathEndSymbolPoint(FlexCableDrawing designer2d, OccCConnectableObject connectableObject)
        {
            // The point is added to the drawing and named after the connectable object, e.g. "X1"
            // gives "Point :: X1"; the caller must add the relation to the symbol.
            var symPoint = new OccCControlPoint(designer2d);
            designer2d.AddOccurrence(symPoint);
            symPoint.Name = "Point :: " + connectableObject.Name;
            return symPoint;
        }

        /// <summary>
        /// Odstráni objekty.
        /// </summary>
        /// <param name="cableUnit"></param>
        /// <param name="occ2D"></param>
        /// <param name="designer3d"></param>
        /// <param name="designer2d"></param>
        public override void RemoveAdditionalOccurrences(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3d, FlexCableDrawing designer2d)
        {
            // Base removal runs first; the rest applies only to connectable objects.
            base.RemoveAdditionalOccurrences(occ2D, cableUnit, designer3d, designer2d);

            if (occ2D is OccCConnectableObject connector)
            {
                // IDs are gathered first and each one is resolved again just before disposal, so
                // the lookups below run on the drawing as it was before anything was removed.
                var tmpIdsToDispose = new List<string>();


                // Null entries from the additional-part list are skipped.
                foreach (var additionalOcc in connector.GetAdditionalPartOccurences())
                {
                    if (additionalOcc != null)
                        tmpIdsToDispose.Add(additionalOcc.ID);
                }

                if (connector.Symbol != null)
                {
                    // The symbol itself goes with the occurrences slaved to it through
                    // ControlPointConnectedSymbol and the nailboard tables slaved through
                    // NailboardRelation.
                    tmpIdsToDispose.Add(connector.Symbol.ID);

                    //najdu vsechny symboly a body
                    foreach (var symOcc in designer2d.GetSlavedOccs(connector.Symbol, RelationType.ControlPointConnectedSymbol))
                    {
                        if (symOcc != null)
                            tmpIdsToDispose.Add(symOcc.ID);
                    }

                    // The table list is materialized before its IDs are read.
                    var commonTables = designer2d.GetSlavedOccs(connector.Symbol, RelationType.NailboardRelation).ToArray();
                    foreach (var comTable in commonTables)
                    {
                        tmpIdsToDispose.Add(comTable.ID);
                    }
                }

                if (connector.Point != null)
                {
                    // The connector's point is queued too; the same ID may already be in the list
                    // from the symbol's slaves.
                    tmpIdsToDispose.Add(connector.Point.ID);
                }

                //najdu vsechny wireterminaly k pinum k uzlum
                foreach (var pin in connector.GetPins(true))
                {
                    // Each pin is removed together with the wire terminals slaved to the nodes
                    // that the update worker reports for that pin.
                    tmpIdsToDispose.Add(pin.ID);

                    // Node IDs that do not resolve give null, which Cast passes through for a
                    // reference type and WhereNotNull then drops.
                    var nodes = _worker.AsUpdateWorker.GetNodesForPin(pin).Select(nodeId => designer2d.GetOccurrenceByID(nodeId)).Cast<OccCNode>().WhereNotNull().ToList();

                    tmpIdsToDispose.AddRange(nodes.SelectMany(node => designer2d.GetSlavedOccsIs<OccCWireTerminal>(node).GetIDs()));
                }

                //Remove occurrences with decorators
                foreach (var tmpId in tmpIdsToDispose)
                {
                    var occ = designer2d.GetOccurrenceByID(tmpId);
                    // Each queued occurrence is disposed together with its decorators.
                    DisposeOccurrenceWithDecorators(occ);
                }

            }
        }

        /// <summary>
        /// Kopíruje connection table a vyexportuje property objektu.
        /// </summary>
        /// <see cref="Connection Table Editor"/>
        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, OccCableUnit cableUnit3D, FlexDesigner designer3D, string elConfigId)
        {
            // Table and symbol names are read before the base copy changes them, so that later
            // only items still carrying the old generated name are renamed.
            var connector = occ2D as OccCConnectableObject;
            var tableName = connector?.TableName;
            var symbolName = connector?.SymbolName;
            base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);

            if (connector != null)
            {
                //stored connection table
                var report = new FlexReport();
                // The report ignores user-defined properties, shows no progress and reads one
                // source: the 3D cable unit in the given designer and electrical configuration.
                var connReporter = new ConnectorReporter();
                connReporter.IgnoreUserDefinedProperties = true;
                connReporter.ShowProgress = false;
                connReporter.ReportSources = new List<ReportSource>();
                // The ID filter keeps the report to this connector, or to every connector of an
                // assembly; other 3D types add no ID to the filter.
                connReporter.ReportSources.Add(new ReportSource(cableUnit3D.ID, cableUnit3D.Name, DerivationSourceDataType.HarnessOrCableUnit, designer3D.ID, designer3D.Name, DerivationSourceDataType.Designer, elConfigId)); if (occ3D is OccConnector)
                {
                    //pouze konektor
                    connReporter.RepFilter.FilteredIDs.Add(occ3D.ID);
                }
                else if (occ3D is BaseAssemblyOcc assembly)
                {
                    foreach (var connOcc in assembly.Connectors)
                    {
                        connReporter.RepFilter.FilteredIDs.Add(connOcc.ID);
                    }
                }

                // The report entries become the connection table stored on the 2D object.
                var reportEntries = connReporter.CreateReport(report);
                connector.StoreConnTable(reportEntries);  // ulozi tabulku

            }

            // A 3D wire terminal gets its own report, filtered both to the OccWireTerminal type
            // and to the terminal's ID.
            if (occ3D is OccWireTerminal terminal)
            {
                //stored terminal connection table
                var report = new FlexReport();
                var connReporter = new ConnectorReporter();
                connReporter.IgnoreUserDefinedProperties = true;
                connReporter.ShowProgress = false;
                connReporter.ReportSources = new List<ReportSource>();
                connReporter.ReportSources.Add(new ReportSource(cableUnit3D.ID, cableUnit3D.Name, DerivationSourceDataType.HarnessOrCableUnit, designer3D.ID, designer3D.Name, DerivationSourceDataType.Designer, elConfigId));
                connReporter.RepFilter.FilteredTypes.Add(typeof(OccWireTerminal));
                connReporter.RepFilter.FilteredIDs.Add(terminal.ID);
                //pouze terminal
                var reportEntries = connReporter.CreateReport(report);
                // The terminal report is stored the same way as the connector table.
                connector.StoreConnTable(reportEntries);  // ulozi tabulku
            }


            if (connector != null)
            {
                // Renames carry over only where the name was not changed by hand, e.g. a symbol
                // still named "S1" follows a new SymbolName "S2", while one named "Custom" stays.
                if (connector.Symbol != null && connector.Symbol.Name == symbolName)
                {
                    connector.Symbol.Name = connector.SymbolName;
                }
                // Common symbols follow the same rule, compared against the symbol name read
                // before the copy.
                foreach (var commonSymbol in connector.Symbols)
                {
                    if (commonSymbol.Name == symbolName)
                    {
                        commonSymbol.Name = connector.SymbolName;
                    }
                }
                // Common tables are compared against the table name read before the copy, e.g.
                // "T1" becomes the new TableName while other names stay.
                foreach (var commonTable in connector.Tables)
                {
                    if (commonTable.Name == tableName)
                    {
                        commonTable.Name = connector.TableName;
                    }
                }
            }
        }

        /// <summary>
        /// <inheritdoc />
        /// Vytvaření vazeb.
        /// </summary>
        public override void CreateRelationsships(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            // Base relations first; the pin adapter is fetched once and supplies the actions of
            // every pin relation below.
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);

            var pinAdapter = GetPinAdapter();
            // The IDW of the derived drawing object locates the 3D source both in GetPins and for
            // the assembly check at the end.
            var dderivedDrawing = occ2D as IDerivedDrawingOccurrence;
            if (!(occ2D is OccCNonGraphConnectableObject))
            {
                // For assembly symbols the connector-to-pin relation is hidden in the tree; this
                // flag is passed as treeViewVisible.
                var createPinPointRelation = !(occ2D as OccCConnectableObject).IsAssemblySymbol;


                var pins = GetPins(dderivedDrawing, cableUnit, designer3D, designer2D, occTracker);
                foreach (var connectorPins in pins)
                {
                    // With a super pin, the connectable object masters the super pin, the super
                    // pin masters each virtual pin through a visible PinPointConnectionRelation,
                    // and each pin also gets a hidden PartOfSymbolTop relation.
                    if (connectorPins.SuperPin2D != null)
                    {
                        //vytvor vazbu mezi konektorem a superpinem
                        CreateConnToPinRelation(occ2D, connectorPins.SuperPin2D, pinAdapter, designer2D, RelationType.PartOfSymbolTop, createPinPointRelation);
                        //vytvor vazbu mezi superpinem a jednotlivymi piny
                        //s vytvařením override vazby proti SuperPin(handle je v View)
                        foreach (var pin2d in connectorPins.Pins2D)
                        {
                            designer2D.AddOccOccRelation(connectorPins.SuperPin2D, pin2d, RelationType.PinPointConnectionRelation, 0, pinAdapter.GetRelationActions(RelationType.PinPointConnectionRelation), true);
                            CreateConnToPinRelation(occ2D, pin2d, pinAdapter, designer2D, RelationType.PartOfSymbolTop, false);
                        }
                    }
                    else
                    {
                        // Standalone pins relate directly to the connectable object, visible
                        // unless it is an assembly symbol.
                        foreach (var pin2d in connectorPins.Pins2D)
                            //vytvor vazbu mezi konektorem a jeho pinem
                            CreateConnToPinRelation(occ2D, pin2d, pinAdapter, designer2D, RelationType.PartOfSymbolTop, createPinPointRelation);
                    }
                }
            }
            else
            {
                // Non-graph objects follow the same structure but use PartOfSymbol and keep
                // super-pin and standalone-pin relations visible in the tree.
                var pins = GetPins(dderivedDrawing, cableUnit, designer3D, designer2D, occTracker);
                foreach (var connectorPins in pins)
                {
                    if (connectorPins.SuperPin2D != null)
                    {
                        //vytvor vazbu mezi konektorem a superpinem
                        CreateConnToPinRelation(occ2D, connectorPins.SuperPin2D, pinAdapter, designer2D, RelationType.PartOfSymbol, true);
                        //vytvor vazbu mezi superpinem a jednotlivymi piny
                        foreach (var pin2DBase in connectorPins.Pins2D)
                        {
                            designer2D.AddOccOccRelation(connectorPins.SuperPin2D, pin2DBase, RelationType.PinPointConnectionRelation, 0, pinAdapter.GetRelationActions(RelationType.PinPointConnectionRelation), true);
                            CreateConnToPinRelation(occ2D, pin2DBase, pinAdapter, designer2D, RelationType.PartOfSymbol, false);
                        }

                    }
                    else
                    {
                        foreach (var pin2d in connectorPins.Pins2D)
                            //vytvor vazbu mezi konektorem a jeho pinem
                            CreateConnToPinRelation(occ2D, pin2d, pinAdapter, designer2D, RelationType.PartOfSymbol, true);
                    }
                }

            }

            // For an assembly drawn in NBCD, each inner connector's 2D occurrence is tied to the
            // assembly object with a PartOfSymbol relation that carries no actions.
            var baseAssembly3d = designer3D.GetOccurrenceByID(dderivedDrawing.IDW) as BaseAssemblyOcc;
            if (baseAssembly3d != null && baseAssembly3d.UseDrawingInNBCD)
            {
                foreach (var combineddOcc3d in baseAssembly3d.Connectors)
                {
                    var occ2Dbase = designer2D.GetOccurrenceByIDW(combineddOcc3d.ID) as BaseOccurrence;
                    if (occ2Dbase != null)
                        designer2D.AddOccOccRelation(occ2D, occ2Dbase, RelationType.PartOfSymbol, 0, Enumerable.Empty<RelationAction>(), true);
                }
            }
        }


        /// <summary>
        /// Vrati piny daneho konnektoru.
        /// </summary>
        /// <param name="occ2D"></param>
        /// <returns></returns>
        private IEnumerable<IOccPin> GetPins(BaseOccurrence occ2D)
        {
            //Pro konektor
            if (occ2D is OccConnector connector)
            {
                // A connector yields its own pins.
                return connector.GetPins();
            }

            //Pro assembly
            if (occ2D is BaseAssemblyOcc baseAssembly)
            {
                // An assembly yields the pins of all its connectors in one flat sequence; any
                // other type yields none.
                return baseAssembly.Connectors.SelectMany(conn => conn.GetPins());
            }

            return Enumerable.Empty<IOccPin>();
        }

        /// <summary>
        /// <inheritdoc />
        /// Vyhledani existujicich symbolu.
        /// </summary>
        public override bool RelationEquals(FlexCableDrawing organizer2D, BaseOccurrence occ2D, FlexDesigner organizer3D, BaseOccurrence occ3D, CuLayoutGraph sourceGraph)
        {
            // The base comparison must match first; only 3D connectors are compared further, so
            // assemblies and terminals return false.
            if (!base.RelationEquals(organizer2D, occ2D, organizer3D, occ3D, sourceGraph))
                return false;

            var connector = occ3D as OccConnector;
            if (connector == null)
                return false;

            var conn2D = occ2D as OccCConnectableObject;
            if (conn2D == null)
                return false;

            if (connector == null || conn2D == null)
                return false;

            // The 2D pins are copied into a list and matched to the 3D pins by IDW against ID.
            var pins3D = connector.GetPins();
            var pins2D = new List<OccCPin>(conn2D.GetPins());

            // Counts are compared first, then each side is checked against the other: 3D pins A,B
            // against 2D pins A,A fail because B has no 2D pin.
            if (pins2D.Count() != pins3D.Count())
                return false;

            foreach (var pin3D in pins3D)
            {
                if (!pins2D.Any(pin2D => pin2D.IDW == pin3D.ID))
                    return false;
            }

            foreach (var pin2D in pins2D)
            {
                if (!pins3D.Any(pin3D => pin3D.ID == pin2D.IDW))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Vytvoří vazby na kabelové PathEndsymboly
        /// </summary>
        /// <param name="occ2D"></param>
        /// <param name="cableUnit"></param>
        /// <param name="designer2D"></param>
        /// <param name="cuindex"></param>
        public override void CreateCableUnitRelations(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexCableDrawing designer2D, int cuindex)
        {
            // The connector itself is tied to the cable unit first, then everything drawn with it,
            // so a later filter by cable unit keeps the whole group.
            base.CreateCableUnitRelations(occ2D, cableUnit, designer2D, cuindex);

            var connector = occ2D as OccCConnectableObject;

            if (connector != null)
            {
                if (connector.Symbol != null)
                {
                    // The symbol is tied, and every occurrence slaved to it, which includes the
                    // point bound through SymbolControlPoint.
                    base.CreateCableUnitRelations(connector.Symbol, cableUnit, designer2D, cuindex);

                    foreach (var occ in designer2D.GetSlavedOccs(connector.Symbol))
                    {
                        base.CreateCableUnitRelations(occ, cableUnit, designer2D, cuindex);
                    }
                }

                foreach (var pin in connector.GetPins(true))
                {
                    // Pins are tied with the same GetPins(true) call that removal uses.
                    base.CreateCableUnitRelations(pin, cableUnit, designer2D, cuindex);
                }

                //Common Tables associated with Connectable Object (not through relation type)
                foreach (var commonTable in connector.ParentOrganizer.GetSlavedOccsIs<OccNCommonTable>(connector))
                {
                    // Common tables are found by type among the occurrences slaved to the
                    // connector in its parent organizer, not by relation type.
                    base.CreateCableUnitRelations(commonTable, cableUnit, designer2D, cuindex);
                }

                foreach (var commonSymbol in connector.ParentOrganizer.GetSlavedOccsIs<OccBaseNailWorkSymbol>(connector))
                {
                    // Each common nailboard symbol is tied along with everything slaved to it.
                    base.CreateCableUnitRelations(commonSymbol, cableUnit, designer2D, cuindex);

                    foreach (var occ in designer2D.GetSlavedOccs(commonSymbol))
                    {
                        base.CreateCableUnitRelations(occ, cableUnit, designer2D, cuindex);
                    }
                }

                foreach (var controlPoint in connector.ParentOrganizer.GetSlavedOccsIs<OccCControlPoint>(connector))
                {
                    // Control points slaved to the connector in its parent organizer are tied
                    // last.
                    base.CreateCableUnitRelations(controlPoint, cableUnit, designer2D, cuindex);
                }
            }
        }

        /// <summary>
        /// Vrací definici vazby dle typu RelationType
        /// Metoda umožňuje modifikaci vazby pro některé typy konektorů.
        /// </summary>
        /// <param name="relationType"></param>
        /// <returns></returns>
        public override List<RelationAction> GetRelationActions(RelationType relationType)
        {
            // Symbol point and symbol relations are left out of the exchange information. They carry
            // the move: the symbol's point and the pins under it follow the symbol (OccCPin,
            // OccCControlPoint answer Translation from it).
            if (relationType == RelationType.SymbolControlPoint)
            {
                return new List<RelationAction> { RelationAction.DoNotStoreInExchangeInformation, RelationAction.Translation };
            }
            if (relationType == RelationType.ControlPointConnectedSymbol)
            {
                return new List<RelationAction> { RelationAction.DoNotStoreInExchangeInformation, RelationAction.Translation };
            }

            // All other relation types keep the base definition.
            return base.GetRelationActions(relationType);
        }

        /// <summary>
        /// Vytvarí vazbu mezi <see cref="OccCConnectableObject"/> a <see cref="OccCPin"/> pokud je jiny nez RelationType.PinPointConnectionRelation
        /// pokud je RelationType.PinPointConnectionRelation pouzije se v definici ctp-Override
        /// </summary>
        protected void CreateConnToPinRelation(BaseOccurrence conn2d, BaseOccurrence pin2d, BaseAdapter pinAdapter, FlexCableDrawing cableDrawing, RelationType relType, bool treeViewVisible)
        {
            // Actions come from the given pin adapter rather than from this adapter, so the pin
            // side's definition for the relation type applies.
            cableDrawing.AddOccOccRelation(conn2d, pin2d, relType, 0, pinAdapter.GetRelationActions(relType), treeViewVisible);
        }

        /// <summary>
        /// Vrací dvojice [super pin] a odpovídajících-[virtuálnich pinů] pro konektor
        /// </summary>
        /// <param name="conn2d"></param>
        /// <param name="designer3d"></param>
        /// <param name="cableDrawing"></param>
        /// <returns></returns>
        protected IEnumerable<ConnectorPins> GetPins(IDerivedDrawingOccurrence conn2d, OccCCableUnit cableUnit, FlexDesigner designer3d, FlexCableDrawing cableDrawing, OccurrenceTracker occTracker)
        {
            // The method is an iterator: nothing runs until the result is enumerated, and only
            // pins the occurrence tracker already holds as OccCPin appear, while untracked ones
            // are dropped.
            var occ3d = designer3d.GetOccurrenceByID(conn2d.IDW);
            //konektor
            if (occ3d is OccConnector connectorOcc3D)
            {
                //Piny jsou pod super pinem
                if (connectorOcc3D.SuperPin != null)
                    yield return new ConnectorPins(
                        occTracker.GetAddedOccurrenceByIDW(connectorOcc3D.SuperPin.ID) as OccCPin,
                        connectorOcc3D.SuperPin.GetVirtualPins().Select(vp => occTracker.GetAddedOccurrenceByIDW(vp.ID) as OccCPin).WhereNotNull());
                //Samostatne piny
                else
                    yield return new ConnectorPins(null, connectorOcc3D.GetPins().Select(pin => occTracker.GetAddedOccurrenceByIDW(pin.ID)).OfType<OccCPin>());
            }
            //assembly
            else
            {
                // SuperPin2D comes from a cast and is null when the super pin is not tracked;
                // callers then treat the entry as standalone pins.
                var baseAssembly3d = occ3d as BaseAssemblyOcc;
                if (baseAssembly3d != null)
                {
                    // Inner connectors contribute entries only when the assembly is drawn in NBCD;
                    // each one yields like a standalone connector.
                    if (baseAssembly3d.UseDrawingInNBCD)
                        foreach (var insideOcc3d in baseAssembly3d.Connectors)
                        {
                            //Piny su pod super pinem
                            if (insideOcc3d.SuperPin != null)
                                yield return new ConnectorPins(occTracker.GetAddedOccurrenceByIDW(insideOcc3d.SuperPin.ID) as OccCPin, insideOcc3d.SuperPin.GetVirtualPins().Select(vp => occTracker.GetAddedOccurrenceByIDW(vp.ID) as OccCPin).WhereNotNull());
                            //Piny su bez superpinu
                            else
                                yield return new ConnectorPins(null, insideOcc3d.GetPins().Select(pin3d => occTracker.GetAddedOccurrenceByIDW(pin3d.ID) as OccCPin).WhereNotNull());
                        }

                    //Jestli je Assembly, tak je na nem Ocurrence
                    var conPin = designer3d.GetSlavedOccs(baseAssembly3d).OfType<OccConnectionPin>().FirstOrDefault();
                    // The first connection pin slaved to the assembly in 3D yields an entry with
                    // no pins, so the caller links the assembly only to that pin.
                    if (conPin != null)
                    {
                        var occurence2D = occTracker.GetAddedOccurrenceByIDW(conPin.ID) as OccCPin;
                        if (occurence2D != null)
                            yield return new ConnectorPins(occurence2D, Enumerable.Empty<OccCPin>());
                    }
                }
                else
                {
                    //occurrence terminalu
                    var tOcc3d = occ3d as OccWireTerminal;
                    // A wire terminal yields its IOccPin children that are tracked; any other 3D
                    // type yields nothing.
                    if (tOcc3d != null)
                    {
                        yield return new ConnectorPins(null, tOcc3d.Children.OfType<IOccPin>().Select(pin => occTracker.GetAddedOccurrenceByIDW(pin.ID)).OfType<OccCPin>());
                    }
                }
            }
        }

        /// <summary>
        /// Vytvori 2D piny pro wire terminal podle pinu jeho knihovni entity a navaze je na kreslici objekt.
        /// </summary>
        protected List<BaseOccurrence> CreatePinsForTerminal(OccCConnectableObject conn2d, FlexDesigner designer3d, FlexCableDrawing cableDrawing, OccCCableUnit cableUnit2d)
        {
            // Pins are made only when the 3D source is a wire terminal; for every other type the
            // returned list is empty.
            var occ = designer3d.GetOccurrenceByID(conn2d.IDW);
            var pins2d = new List<BaseOccurrence>();
            //pouze pro wire terminaly
            if (occ is OccWireTerminal)
            {
                var terminal3d = occ as OccWireTerminal;
                //PinInfo u WireTerminal v LibEnt dosud nebyly, nyni se vytvareji kvuli odstraneni reflexivni vazby u tabulek pinu
                var termBase = terminal3d.GetLibEntity() as WireTerminal;
                foreach (PinInfo pin3d in termBase.Pins)
                {
                    var occCPin = new OccCPin(cableDrawing);
                    occCPin.Name = pin3d.Name;
                    // These pins have no 3D counterpart; the LibPinID set next links each one to
                    // its library pin.
                    occCPin.IDW = string.Empty;
                    occCPin.LibPinID = pin3d.ID;
                    // Each pin is added to the drawing before its tree-visible PartOfSymbolTop
                    // relation to the 2D object is created.
                    cableDrawing.AddOccurrence(occCPin);
                    //pin
                    CreateConnToPinRelation(conn2d, occCPin, GetPinAdapter(), cableDrawing, RelationType.PartOfSymbolTop, true);
                    pins2d.Add(occCPin);
                }
            }

            return pins2d;
        }

        protected virtual BaseAdapter GetPinAdapter()
        {
            // A new factory is created on each call, and a temporary OccCPin is handed to it to
            // obtain the pin adapter, then disposed by the using block once the call returns.
            var factory = new COccurrenceAdapterFactory();
            using (var occ = new OccCPin())
                return factory.GetAdapter(occ);
        }
    }

}
