/*
 * Models a cable-drawing connectable object as an occurrence that ties together its pins, its
 * control-path-end symbol, its nailboard connector symbols and its connector table, most of which
 * it looks up on demand through CableDrawingUtilities and the organizer's slave relations. Its pin
 * list sits in a cache that ResetCachedProperties clears. Showing or hiding wires starts from the
 * symbol's point, or from every pin when that point has no wires segment, and builds pairs of a
 * wires segment and the single bundle segment beyond it. For each pair it fakes or unfakes the
 * bundle end, hides or shows the wires segment, adjusts dimensions and rerenders. Visibility is
 * pushed to graphical slaves, and four boolean properties share one serialized integer of bit
 * flags read and written through GetFlag and SetFlag.
 */
using C1.Win.C1FlexGrid;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Properties;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// Occurrence for CConnectableObject and CAssemblyConnectableObject
    /// </summary>
    [ApiClass(ApiName = "BaseCdConnectableObject",
        DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [Serializable]
    [SerializedClass("occcconnectable")]
    public class OccCConnectableObject : OccCNonGraphDerrivedBase,
        IConnectorTableSource,
        ICableDrawingLibEntity,
        IUVPNBConnector,
        ILib2DViewOccurrence,
        IConnectableOccurrence2D,
        IAssemblyMemberOccurrence,
        IVirtualOccGroupMaster,
        IOccConnectionPoints,
        IOccCWithSymbolsAndTables<OccBaseNailboard, OccBaseNailboard>,
        IOccWithCachedProperties,
        IAssembly2DOccurrence
    {
        #region Properties

        /// <summary>
        /// Serialized connecting-point information, exposed unchanged through ConnectingPoints.
        /// </summary>
        [SerializedAttribute("connPts")]
        protected ConnectingPointInfoInfoList _connectingPoints;

        /// <summary>
        /// Serialized pin count that PinCount returns only in rapid prototype mode; Initialize sets
        /// it to -1 and CopyProperties overwrites it with the source connector's pin count.
        /// </summary>
        [SerializedAttribute("pinCountNr")]
        protected int _pinCountNr;

        /// <summary>
        /// Backing value of ShowWires, serialized under the key shown; Initialize starts it at
        /// true.
        /// </summary>
        [SerializedAttribute("singleBundled")]
        protected bool _showWires;

        /// <summary>
        /// Connection report holding light copies of Pin-type entries, built by StoreConnTable,
        /// serialized, and upgraded in AfterFullLoaded for older projects; null until one of these
        /// fills it.
        /// </summary>
        [SerializedAttribute("connReport")]
        protected ReportEntryLightList _connReport;

        /// <summary>
        /// Bit field behind IsAssembly, IsFromWireTerminal, IsAssemblySymbol and IsBreakUpINBOM;
        /// each property names a bit position, not a mask, which GetFlag and SetFlag turn into a
        /// mask.
        /// </summary>
        [SerializedAttribute("flags")]
        protected int _flags;

        /// <summary>
        /// No initializer or constructor assigns this readonly field, so it keeps the default 0 and
        /// IsAssembly uses the lowest bit of _flags.
        /// </summary>
        protected readonly int _ASSEMBLY_FLAG_BIT; // bit indicating if this symbol is an assembly when IsAssemblySymbol is false
        /// <summary>
        /// Backing store of LibPrevId; it carries no serialization attribute here.
        /// </summary>
        private string _2DChunkID;
        /// <summary>
        /// Pin cache read by GetPins and, through it, by TreeNodeVisible; created in Initialize and
        /// reset by ResetCachedProperties.
        /// </summary>
        private OccCCachedValue<List<OccCPin>> _occPins;

        #endregion

        #region Init

        /// <summary>
        /// Creates a new instance of an occCConnector. The occurrence must be organized with an <see cref="QUADATO.Harness.ProjectCore.Managers.FlexBaseOrganizer"/> afterwards.
        /// </summary>
        public OccCConnectableObject()
        {
            // Both constructors share Initialize, so the defaults do not depend on which one is
            // used.
            Initialize();
        }

        /// <summary>
        /// Creates a new instance of an occCConnector and organizes it with the given organizer.
        /// </summary>
        /// <param name="organizer">Organizer this ccConnector occurrence should be organized with.</param>
        public OccCConnectableObject(FlexBaseOrganizer organizer)
            : base(organizer)
        {
            // The organizer is handed to the base first, then the same defaults as the
            // parameterless constructor apply.
            Initialize();
        }

        /// <summary>
        /// Sets type, visibility, wire display and flag defaults and prepares the pin cache without
        /// computing any pins.
        /// </summary>
        private void Initialize()
        {
            _type = OCC_TYPE.cCONNECTOR;
            // -1 marks a pin count not yet known; in rapid prototype mode PinCount returns it as
            // is until CopyProperties sets a real count.
            _pinCountNr = -1;
            _visible = true;
            _visibleByUser = true;
            _showWires = true;
            // All four flag properties start false.
            _flags = 0;
            // The delegate turns ConnObjectGetPins into a list for the cache;
            // ResetCachedProperties calls Reset on this same cache object.
            _occPins = new OccCCachedValue<List<OccCPin>>(() => CableDrawingUtilities.ConnObjectGetPins(this).ToList());
        }

        #endregion

        #region implementation of IUVPTableSource

        /// <summary>
        /// Table name, symbol name and RefDes all mirror the occurrence Name.
        /// </summary>
        public string TableName => Name;

        #endregion

        #region implementation of IUVPSymbolSource

        public string SymbolName => Name;

        #endregion

        #region implementation of IUVPControlPathEnd2DSource

        /// <summary>
        /// With no control-path-end symbol the connector counts as extending on both sides;
        /// otherwise the symbol decides.
        /// </summary>
        public bool ExtendsLeft
        {
            get
            {
                var symbol = this.Symbol;
                return symbol == null || symbol.ExtendsLeft;
            }
        }

        /// <summary>
        /// Same rule as ExtendsLeft, applied to the right side.
        /// </summary>
        public bool ExtendsRight
        {
            get
            {
                var symbol = this.Symbol;
                return symbol == null || symbol.ExtendsRight;
            }
        }

        #endregion

        #region Implementation of IOccWithShrinkOverlap

        /// <summary>
        /// Both members ask CableDrawingUtilities for the overlap each time they are read; nothing
        /// is stored.
        /// </summary>
        public IUVPShrinkOverlap ShrinkTubingOverlap => ShrinkOverlap;
        public bool HasShrinkOverlap => ShrinkOverlap != null;

        public OccCShrinkTubeOverlap ShrinkOverlap => CableDrawingUtilities.ConnObjGetOverlap(this);

        #endregion

        #region Properties

        public ConnectingPointInfoInfoList ConnectingPoints
        {
            get { return _connectingPoints; }
            set { _connectingPoints = value; }
        }

        /// <summary>
        /// Gets the list of <see cref="OccCPin">OccCPins</see> belonging to this occurrence.
        /// </summary>
        public virtual IEnumerable<OccCPin> TopPins => CableDrawingUtilities.ConnObjectGetPins(this);

        /// <summary>
        /// Gets the standard reference point of this connector 
        /// </summary>
        public virtual OccCPoint Point
        {
            get
            {
                // Fallback order: the symbol's point, then the first super pin, then the first pin
                // marked as a connection pin; the result is null when none exists.
                OccCPoint point = null;

                //Get the point from the ControlPathEndSymbol if we have one
                var symbol = this.Symbol;
                if (symbol != null)
                    point = symbol.Point;

                // Reached when there is no symbol or the symbol has no point; TopPins is queried
                // again for each fallback, not taken from the pin cache.
                if (point == null)
                {
                    //take a random pin from the connector
                    point = TopPins.FirstOrDefault(pin => pin.IsSuperPin); //try to find super pin first
                }

                if (point == null)
                {
                    //Get the first Pin with attached wires
                    point = TopPins.FirstOrDefault(pin => pin.IsConnectionPin);
                }

                return point;
            }
        }


        /// <summary>
        /// Gets the control path end symbol (if existing) 
        /// </summary>
        public OccCControlPathEndSymbol Symbol => CableDrawingUtilities.ConnObjectGetControlPathEndSymbol(this);

        /// <summary>
        /// These nailboard connector symbols are also what Symbols returns for
        /// IOccCWithSymbolsAndTables.
        /// </summary>
        public IEnumerable<OccNConnectorSymbol> NbSymbols => CableDrawingUtilities.ConnObjectGetNailboardConnectors(this);


        /// <summary>
        /// Gets the connector table (if existing)
        /// </summary>
        public OccNConnectorTable Table => CableDrawingUtilities.ConnObjectGetConnectorTable(this);

        public string LibPrevId { get => _2DChunkID; set => _2DChunkID = value; }

        /// <summary>
        /// The type of a ConnectableObject from the ConnectableObject2D library entity.
        /// </summary>
        public ConnectableObject2DType ConnectableObjectType => this.GetConnectableObject2DType();

        /// <summary>
        /// Hie Connector Report will be initial evaluated wen serialized Pins are generated
        /// </summary>
        public ReportEntryLightList ConnectorReport => _connReport;

        /// <summary>
        /// Gets a list of additional occurrences (slaves by the relation specified).
        /// </summary>
        /// <returns></returns>
        public List<BaseOccurrence> GetAdditionalPartOccurences()
        {
            return _organizer.GetSlavedOccs(this, RelationType.COneOccOneCDFakeOutWires);
        }

        /// <summary>
        /// Returns true if this is an assembly
        /// </summary>
        public bool IsAssembly
        {
            // With _ASSEMBLY_FLAG_BIT at 0, the bit layout is 0 assembly, 1 wire terminal, 2
            // assembly symbol and 4 break up in BOM.
            set { SetFlag(_ASSEMBLY_FLAG_BIT, value); }
            get { return GetFlag(_ASSEMBLY_FLAG_BIT); }
        }

        /// <summary>
        /// A bit position: SetFlag(2, true) computes the mask 1 &lt;&lt; 2 = 4 and ORs it into
        /// _flags.
        /// </summary>
        protected readonly int _ASSEMBLY_DERIVE_AS_SINGLE_OBJECT = 2;

        /// <summary>
        /// Returns true if this is a symbol of an assembly
        /// </summary>
        public bool IsAssemblySymbol
        {
            set { SetFlag(_ASSEMBLY_DERIVE_AS_SINGLE_OBJECT, value); }
            get { return GetFlag(_ASSEMBLY_DERIVE_AS_SINGLE_OBJECT); }
        }

        /// <summary>
        /// Uses bit position 4, which is mask 16; the constant is declared further down as
        /// _ASSEMBLY_BREAK_UP_IN_BOM.
        /// </summary>
        public bool IsBreakUpINBOM
        {
            set { SetFlag(_ASSEMBLY_BREAK_UP_IN_BOM, value); }
            get { return GetFlag(_ASSEMBLY_BREAK_UP_IN_BOM); }
        }

        /// <summary>
        /// Bit position 1, which is mask 2.
        /// </summary>
        protected readonly int _WIRE_TERMINAL_FLAG_BIT = 1;

        public bool IsFromWireTerminal
        {
            get { return GetFlag(_WIRE_TERMINAL_FLAG_BIT); }
            set { SetFlag(_WIRE_TERMINAL_FLAG_BIT, value); }
        }

        protected readonly int _ASSEMBLY_BREAK_UP_IN_BOM = 4;

        /// <summary>
        /// Property override - if connector is an assembly and not a symbol of an assembly,
        /// the node is visible only if any of its pins has a wire connected.
        /// Otherwise the node is visible.
        /// </summary>
        public override bool TreeNodeVisible
        {
            // Only an assembly that is not an assembly symbol can be hidden: it shows when at
            // least one non-super pin has a wire control path. For example, an assembly whose pins
            // have no wires is hidden, and connecting one wire to any pin makes it visible.
            get
            {
                if (IsAssembly)
                {
                    if (IsAssemblySymbol)
                    {
                        return true;
                    }

                    return GetPins().Any(pin => pin.ConnectedControlPaths.OfType<IOccCWire>().Any());
                }

                return true;
            }

            set
            {
                base.TreeNodeVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets if this connector is in a terminal strip
        /// </summary>
        public bool IsInTerminalStrip
        {
            get { return this._isInTerminalStrip; }
            set { this._isInTerminalStrip = value; }
        }

        /// <summary>
        /// Gets an enumerable containing the corresponding symbols for this connector occurrence.
        /// </summary>
        public IEnumerable<OccBaseNailboard> Symbols => NbSymbols;

        /// <summary>
        /// Gets an enumerable containing the corresponding tables for this connector occurrence.
        /// </summary>
        public IEnumerable<OccBaseNailboard> Tables
        {
            // Yields nothing when there is no connector table, otherwise exactly that one table.
            get
            {
                var table = this.Table;
                if (table != null)
                    yield return table;
            }
        }

        /// <summary>
        /// Call after pins change so that the next GetPins rebuilds its list from
        /// ConnObjectGetPins.
        /// </summary>
        public virtual void ResetCachedProperties()
        {
            _occPins.Reset();
        }

        /// <summary>
        /// True if the wires are ever changeable
        /// </summary>
        public bool CanChangeWiresVisibility
        {
            // True only with exactly one valid wires/bundle pair and a Point with exactly one
            // segment. A non-null result from GetWiresSegments means Symbol.Point exists, and
            // Point in this class then returns that same point, so it is not null when its
            // segments are counted.
            get
            {
                var res = GetWiresSegments();
                return res != null && res.Count == 1 && this.Point.Segments.Count() == 1;
            }
        }

        [EditableAttribute(Name = "pgnShowWires", Description = "pgdShowWires", Category = "pgcAdvanced")]
        public bool ShowWires
        {
            set
            {
                // Writes are dropped silently when the wire visibility cannot change, so
                // _showWires keeps its old value; otherwise the flag is stored before the geometry
                // is updated.
                if (!CanChangeWiresVisibility)
                    return;

                _showWires = value;
                if (value)
                    MakeWiresVisible();
                else
                    MakeWiresInvisible();
            }
            get
            {
                return _showWires;
            }
        }

        /// <summary>
        /// Read-only twin that ShowProperty shows whenever ShowWires is hidden, so the grid shows
        /// exactly one of the two.
        /// </summary>
        [EditableAttribute(Name = "pgnShowWires", Description = "pgdShowWires", Category = "pgcAdvanced", ReadOnly = true)]
        public bool ShowWires_RO => ShowWires;

        /// <summary>
        /// ShowProperty hides Name and shows this property in its place.
        /// </summary>
        [ApiProperty(PropertyType = "TextProperty",
            IsReadOnly = true,
            ApiName = "RefDes",
            DataRequest = ApiDataReaderRequest.AllProperties,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/RefDes/*")]
        [Editable(Name = "pgnREFDES", Description = "pgdREFDES", Category = "pgcGeneral")]
        public string RefDes => Name;

        /// <summary>
        /// Gets the pincount of this connector.
        /// </summary>
        [ApiProperty(PropertyType = "IntegerProperty",
            IsReadOnly = true,
            ApiName = "NumberOfPins",
            DataRequest = ApiDataReaderRequest.AllProperties,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/NumberOfPins/*")]
        [Editable(ReadOnly = true, Name = "pgnPinCount", Description = "pgdPinCount", Category = "pgcGeneral")]
        public int PinCount
        {
            get
            {
                // Outside rapid prototype mode the count comes from the library entity: a
                // ConnectorBase whose PinCount value is 12 gives 12, and a missing or
                // non-ConnectorBase entity gives 0. In rapid prototype mode the serialized
                // _pinCountNr is returned, which can still be -1.
                if (!RapidPrototype)
                {
                    return (int)((GetLibEntity() as ConnectorBase)?.PinCount.ValueHolder.NumVal ?? 0);
                }
                else
                {
                    // getting from serialized attribute
                    return _pinCountNr;
                }
            }
        }

        /// <summary>
        /// Turns the connectable object type into display text through the LRS enum lookup with the
        /// PropGrid key.
        /// </summary>
        [Editable(Name = "pgnConnectorType", Description = "pgdConnectorType", Category = "pgcGeneral")]
        public string ConnectableObjectType_PG => Singleton<LRS>.Instance.GetEnum<ConnectableObject2DType>("PropGrid", ConnectableObjectType);

        [Editable(Name = "pgnCavitySize", Description = "pgdCavitySize", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder CavitySize
        {
            get
            {
                // Gives ValueHolder.Invalid rather than null when the library entity is not a
                // ConnectorBase.
                var connector = GetLibEntity() as ConnectorBase;
                if (connector != null)
                    return connector.CavitySize.ValueHolder;

                return ValueHolder.Invalid;
            }
        }

        /// <summary>
        /// Gets the total weight - for an assembly symbol it is evaluated from the assembly report.
        /// </summary>
        public ValueHolder TotalWeight
        {
            get
            {
                // An assembly symbol takes its weight from the cable drawing's assembly report and
                // gives Invalid when there is no report; any other object uses WeightPerItem.
                if (IsAssemblySymbol)
                {
                    var assemblyReport = this.CableDrawing.AssemblyReport;
                    if (assemblyReport != null)
                        return this.GetTotalWeight(assemblyReport, ValueHolder.Invalid);

                    return ValueHolder.Invalid;
                }

                return WeightPerItem;
            }
        }

        #endregion

        /// <summary>
        /// Tells the base class that this occurrence is counted.
        /// </summary>
        protected override bool Countable => true;

        public override bool ShouldSerialize(string name)
        {
            // The three terminal-related members are serialized only for relay/contactor objects;
            // every other name falls back to the base rule.
            if (name == nameof(TerminalLevelDesignations))
                return ConnectableObjectType == ConnectableObject2DType.RelayContactor;
            if (name == nameof(TerminalDevicePosition))
                return ConnectableObjectType == ConnectableObject2DType.RelayContactor;
            if (name == nameof(IsInTerminalStrip))
                return ConnectableObjectType == ConnectableObject2DType.RelayContactor;
            return base.ShouldSerialize(name);
        }

        /// <summary>
        /// Decides property grid visibility by name and leaves names not handled here to the base.
        /// Name is replaced by RefDes, ShowWires and ShowWires_RO exclude each other through
        /// CanChangeWiresVisibility, and P8Exportable is hidden.
        /// </summary>
        public override bool ShowProperty(string propertyName)
        {
            if (propertyName == "Name")
            {
                //we take the RefDes - insert as first one instead
                return false;
            }
            if (propertyName == "PinCount")
            {
                //we insert ourselves later
                return true;
            }
            if (propertyName == "RefDes")
            {
                //we insert this here instead of the "Name"
                return true;
            }

            if (propertyName == "Supplier")
            {
                return true;
            }
            if (propertyName == "Manufacturer")
            {
                return true;
            }

            // CanChangeWiresVisibility walks the wire segments, so each call here recomputes the
            // pairs.
            if (propertyName == "ShowWires")
            {
                return CanChangeWiresVisibility;
            }
            if (propertyName == "ShowWires_RO")
            {
                return !CanChangeWiresVisibility;
            }
            if (propertyName == "ElOptions")
            {
                return true;
            }
            if (propertyName == "P8Exportable")
            {
                return false;
            }

            // Stricter than ShouldSerialize: a relay/contactor shows this property only when it is
            // also in a terminal strip.
            if (propertyName == nameof(TerminalDevicePosition))
            {
                return ConnectableObjectType == ConnectableObject2DType.RelayContactor && IsInTerminalStrip;
            }
            if (propertyName == nameof(TerminalLevelDesignations))
            {
                return ConnectableObjectType == ConnectableObject2DType.RelayContactor;
            }

            return base.ShowProperty(propertyName);
        }

        #region IVisible

        public override bool Visible
        {
            get => _visible;
            set
            {
                // The new value is pushed to every graphical slave even when it has not changed,
                // but OnVisibleChanged fires only on a real change. For example, setting false
                // twice propagates twice and raises the event once.
                var oldValue = _visible;
                _visible = value;
                PropagateVisibility(GetAllGraphicalSuborderedObjects(), value);

                if (oldValue != value)
                    OnVisibleChanged();
            }
        }

        public override bool VisibleByUser
        {
            get => _visibleByUser;
            set
            {
                // Unlike Visible, no change notification is raised here.
                _visibleByUser = value;
                PropagateVisibleByUser(GetAllGraphicalSuborderedObjects(), value);
            }
        }
        #endregion

        #region IAssemblyMemberOccurrence Members

        public string AssemblyMemberID => null;

        #endregion

        /// <summary>
        /// Returns NotSpecified as soon as one graphical slave's Visible differs from this object's
        /// own _visible; only when all agree does the base decide. For example, a visible connector
        /// with one hidden slave gives NotSpecified.
        /// </summary>
        public override VisibilityType CheckVisibilityComplex()
        {
            var listToCheck = GetAllGraphicalSuborderedObjects();
            var state = _visible;

            foreach (var item in listToCheck)
            {
                if (item.Visible != state)
                    return VisibilityType.NotSpecified;
            }

            return base.CheckVisibilityComplex();
        }

        #region handling after load event

        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            base.AfterFullLoaded(graphicsLoaded);
            // Projects whose organizer compatibility version is below the one in this check get
            // their stored connection report upgraded after loading; newer projects are left
            // unchanged.
            if (_organizer.CompatibilityVersion < new Version(10, 5))
                ReportColumnService.UpgradeReportEntryLightList(_connReport);
        }

        #endregion

        #region wire end related properties

        /// <summary>
        /// Gets the occurrence holding the side information - the control path end symbol.
        /// </summary>
        /// <returns>The control path end symbol of this occurrence.</returns>
        public override IOccWithSide GetOccWithSide()
        {
            // Side information comes from the control-path-end symbol, so this returns null when
            // there is no symbol.
            return Symbol;
        }

        #endregion

        /// <summary>
        /// Highlighting covers the same graphical and group-master slaves that visibility is pushed
        /// to.
        /// </summary>
        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            return GetAllGraphicalSuborderedObjects();
        }

        #region snapshot handling

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // Defaults pass data and action through with no forced invoker and outContinue false;
            // only BeforeDelete is filtered below, and every other action returns with these
            // defaults.
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;

            // We should ignore these, because they will be regenerated after snapshots by HarnessProRelations.SynchronizeConnectorsAfterSerialization
            if (action == RelationAction.BeforeDelete)
            {
                // The checks run in this order. A nailboard invoker, or another object's
                // control-path-end symbol, returns with outContinue false before the wider symbol
                // test below can set it. For example, this connector's own Symbol as origInvoker
                // falls through and sets outContinue true.
                if (origInvoker is OccBaseNailboard)
                    return;
                if (origInvoker is OccCControlPathEndSymbol && origInvoker != Symbol)
                    return;
                if (prevInvoker is OccCControlPathEndSymbol || origInvoker is OccCControlPathEndSymbol)
                {
                    outContinue = true;
                    return;
                }
                // A deletion passed on through a pin also sets outContinue.
                if (prevInvoker is OccCPin)
                {
                    outContinue = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Applies the same BeforeDelete filter as InternalSnaphotCreate and returns an empty
        /// command list in every case; since nothing follows the two outContinue assignments, the
        /// missing early returns give the same outcome.
        /// </summary>
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            var retval = new List<DynamicCommandItem>();

            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;

            // We should ignore this, because it will be regenerated by HarnessProRelations.SynchronizeConnectorsAfterSerialization
            if (action == RelationAction.BeforeDelete)
            {
                if (origInvoker is OccBaseNailboard)
                    return retval;
                if (origInvoker is OccCControlPathEndSymbol && origInvoker != Symbol)
                    return retval;
                if (prevInvoker is OccCControlPathEndSymbol || origInvoker is OccCControlPathEndSymbol)
                {
                    outContinue = true;
                }
                if (prevInvoker is OccCPin)
                {
                    outContinue = true;
                }
            }
            return retval;
        }

        #endregion

        /// <summary>
        /// Forces the wires visible without the CanChangeWiresVisibility check, and passes false so
        /// existing dimension texts are not re-centred.
        /// </summary>
        public void ShowWiresDimsStay()
        {
            _showWires = true;
            MakeWiresVisible(false);
        }

        #region MakeWires visible/invisible related functions

        public void MoveFakedBundlesPoint(Point2 position)
        {
            // Does nothing without a symbol point; among the pairs found, only middle points whose
            // position is faked are moved, and the 2D position becomes a 3D translation.
            var wiresSegments = GetWiresSegments();
            if (wiresSegments == null)
                return;

            foreach (var wiresSegment in wiresSegments)
            {
                if (wiresSegment.MiddlePoint.IsPositionFaked)
                {
                    wiresSegment.MiddlePoint.Translation = position.ToVector3();
                }
            }
        }

        /// <summary>
        /// For each pair, the bundle end at the middle point is faked onto the symbol's point, the
        /// wires segment is hidden, the dimensions are adjusted, control paths and BOM annotations
        /// are redrawn, and pin coatings are rerendered last. Symbol is not null inside the loop
        /// because GetWiresSegments returns null without it.
        /// </summary>
        public void MakeWiresInvisible(bool centerDimTexts = true)
        {
            var segmentsToHideList = GetWiresSegments();
            if (segmentsToHideList == null)
                return;

            foreach (var bundlesToConnector in segmentsToHideList)
            {
                var bundleSegment = bundlesToConnector.BundleSegment;

                // The bundle segment can meet the middle point at either end, and that end is the
                // one faked. For example, a bundle running outward from the middle point has
                // FirstPoint equal to it, so FakeFirstPoint is used.
                if (bundleSegment.FirstPoint == bundlesToConnector.MiddlePoint)
                {
                    bundleSegment.FakeFirstPoint(Symbol.Point);
                }
                else
                {
                    bundleSegment.FakeLastPoint(Symbol.Point);
                }

                // Only the bundle segment's first control path is rerendered, and only when there
                // is one.
                var controlPath = bundleSegment.ControlPaths.FirstOrDefault();
                controlPath?.Rerender();

                bundlesToConnector.WiresSegment.Hidden = true;

                // Hiding passes false, which makes ProcessDimensions hide the wires-segment
                // dimensions and add fake length to the middle-point dimensions.
                ProcessDimensions(bundlesToConnector, false, centerDimTexts);

                foreach (var cpath in bundlesToConnector.WiresSegment.TopControlPaths)
                {
                    cpath.Rerender();
                }

                UpdateWireAnnotations(bundlesToConnector);
            }

            HideCoatings();
        }

        /// <summary>
        /// Counterpart of MakeWiresInvisible: it unfakes the same bundle end, unhides the wires
        /// segment, removes the fake dimension length and rerenders in the same order, then
        /// rerenders coatings.
        /// </summary>
        public void MakeWiresVisible(bool centerDimTexts = true)
        {
            var segmentsToShowList = GetWiresSegments();
            if (segmentsToShowList == null)
                return;

            foreach (var bundlesToConnector in segmentsToShowList)
            {
                var bundleSegment = bundlesToConnector.BundleSegment;

                if (bundleSegment.FirstPoint == bundlesToConnector.MiddlePoint)
                {
                    bundleSegment.UnfakeFirstPoint();
                }
                else
                {
                    bundleSegment.UnfakeLastPoint();
                }

                var controlPath = bundleSegment.ControlPaths.FirstOrDefault();
                controlPath?.Rerender();

                bundlesToConnector.WiresSegment.Hidden = false;

                ProcessDimensions(bundlesToConnector, true, centerDimTexts);

                foreach (var cpath in bundlesToConnector.WiresSegment.TopControlPaths)
                {
                    cpath.Rerender();
                }

                UpdateWireAnnotations(bundlesToConnector);
            }

            ShowCoatings();
        }

        /// <summary>
        /// Refreshes the BOM annotation of each top control path on the wires segment; paths
        /// without an annotation are skipped.
        /// </summary>
        private void UpdateWireAnnotations(BundlePair bundlesToConnector)
        {
            foreach (var cpath in bundlesToConnector.WiresSegment.TopControlPaths)
            {
                var bomAnnot = cpath.OccGetBomAnnotation();

                if (bomAnnot != null)
                {
                    bomAnnot.Update();
                }
            }
        }

        /// <summary>
        /// HideCoatings and ShowCoatings do the same work: they rerender every node on every pin,
        /// including the super pin, after the wire state has changed.
        /// </summary>
        private void HideCoatings()
        {
            //rerender coatings on cpaths
            foreach (var pin in GetPins(true))
            {
                foreach (var node in pin.Nodes)
                {
                    node.Rerender();
                }
            }
        }

        private void ShowCoatings()
        {
            //rerender coatings on cpaths
            foreach (var pin in GetPins(true))
            {
                foreach (var node in pin.Nodes)
                {
                    node.Rerender();
                }
            }
        }

        private List<BundlePair> GetWiresSegments()
        {
            // Null means there is no symbol point, and every caller treats it as nothing to do;
            // otherwise a list, possibly empty, of valid pairs is returned.
            if (Symbol == null || Symbol.Point == null)
                return null;

            List<BundlePair> wireSegments = new List<BundlePair>();
            OccCPoint point = Symbol.Point;

            // find bundle segment on connector point
            var segmentsOnPoint = point.Segments.Where(seg => seg.IsWiresSegment).ToList();
            // When the symbol point has no wires segment, each wires segment of each top pin is
            // paired instead, with the pin as the connector-side point. For example, two pins with
            // one wires segment each give up to two pairs.
            if (segmentsOnPoint.Count == 0)
            {
                //multiple wires segment scenario - capture the wires segments of all pins

                foreach (OccCPin pin in TopPins)
                {
                    var allValidSegmentsInPin = pin.Segments.Where(seg => seg.IsWiresSegment).ToList();
                    foreach (var wireSegOnPin in allValidSegmentsInPin)
                    {
                        var bundlesToConnector = CreateBundlePair(wireSegOnPin, pin);

                        if (bundlesToConnector.IsValid)
                            wireSegments.Add(bundlesToConnector);
                    }
                }

                return wireSegments;
            }

            // In this branch pairs come only from the symbol point, and the pins are not
            // inspected.
            foreach (var wireSegment in segmentsOnPoint)
            {
                var bundlesToConnector = CreateBundlePair(wireSegment, point);

                if (bundlesToConnector.IsValid)
                    wireSegments.Add(bundlesToConnector);
            }

            return wireSegments;
        }

        private BundlePair CreateBundlePair(OccCSegment wireSegment, OccCPoint point)
        {
            // find bundle segment on middle point
            var middlePoint = wireSegment.GetOtherPoint(point);
            // The wires segment's far end is the middle point. A pair is valid only if exactly one
            // other segment meets there and it is a content control path segment. For example, a
            // middle point where two bundles meet gives a count of 2 and an invalid pair.
            var segmentsOnMidPoint = middlePoint.Segments.Where(seg => seg != wireSegment).ToList();
            if (segmentsOnMidPoint.Count == 1 && segmentsOnMidPoint[0].IsContentCpathSegment)
            {
                var bundleSegment = segmentsOnMidPoint[0];

                return new BundlePair(wireSegment, bundleSegment);
            }

            // Both nulls make IsValid false, so callers drop this pair.
            return new BundlePair(null, null);
        }

        /// <summary>
        /// Holds one wires segment and the bundle segment it meets; MiddlePoint and
        /// WireSegmentPoint dereference both, so use them only on pairs where IsValid is true.
        /// </summary>
        private class BundlePair
        {
            OccCSegment _wiresSegment;
            OccCSegment _bundleSegment;

            public BundlePair(OccCSegment wiresSegment, OccCSegment bundleSegment)
            {
                _wiresSegment = wiresSegment;
                _bundleSegment = bundleSegment;
            }

            public OccCSegment BundleSegment { get => _bundleSegment; set => _bundleSegment = value; }
            public OccCSegment WiresSegment { get => this._wiresSegment; set => _wiresSegment = value; }

            public bool IsValid => BundleSegment != null && WiresSegment != null && BundleSegment != WiresSegment;

            /// <summary>
            /// Returns wire segment point on which is the other segment's end - the middle of <see cref="BundleSegment"/>-<see cref="WiresSegment"/>-<see cref="WiresSegment"/> line. 
            /// </summary>
            public OccCPoint MiddlePoint
            {
                get
                {
                    // The end of the wires segment shared with either end of the bundle segment is
                    // the middle point; if the first point is not shared, the last point is taken.
                    if (_wiresSegment.FirstPoint == _bundleSegment.FirstPoint || _wiresSegment.FirstPoint == _bundleSegment.LastPoint)
                        return _wiresSegment.FirstPoint;

                    return _wiresSegment.LastPoint;
                }
            }

            /// <summary>
            /// Returns the wire segment point representing the end of the hairy wire, seen from the outside - the connectable object end.
            /// </summary>
            public OccCPoint WireSegmentPoint
            {
                get
                {
                    // Gives the end of the wires segment opposite MiddlePoint.
                    if (_wiresSegment.FirstPoint == MiddlePoint)
                        return _wiresSegment.LastPoint;

                    return _wiresSegment.FirstPoint;
                }
            }
        }

        private void ProcessDimensions(BundlePair bundlePair, bool wiresVisible, bool centerDimTexts = true)
        {
            // process dims on wire segment
            var listDimension = bundlePair.WiresSegment.Dimensions.ToList();
            foreach (var dimension in listDimension)
            {
                dimension.DimLinePosition1 = dimension.Point1.Translation.ToPoint2();
                dimension.DimLinePosition2 = dimension.Point2.Translation.ToPoint2();

                if (wiresVisible && centerDimTexts)
                    dimension.CenterText();

                dimension.Visible = wiresVisible && dimension.VisibleByUser;
            }

            // process other dims on connector point
            var dimsToProcess = bundlePair.MiddlePoint.Dimensions.Except(listDimension).ToList();
            foreach (var middleDim in dimsToProcess)
            {
                if (wiresVisible)
                {
                    middleDim.RemoveFakeLength(bundlePair.WiresSegment.Length);

                    // unfake length of connected control paths (when you showed wires and one of the end was faked - now, it is not)
                    if (!bundlePair.BundleSegment.GetOtherPoint(bundlePair.MiddlePoint).IsPositionFaked)
                        middleDim.UnfakeLength();
                }
                else
                {
                    middleDim.AddFakeLength(bundlePair.WiresSegment.Length);
                }

                // Each dimension is then moved to the middle point; centring here depends only on
                // centerDimTexts, not on whether the wires are shown.
                middleDim.MoveDimensionLineForPoint(bundlePair.MiddlePoint);

                if (centerDimTexts)
                    middleDim.CenterText();
            }
        }

        #endregion

        /// <summary>
        /// Gets all slaved occurrences which are graphical or virtual group masters.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            // Filters all slaves down to virtual group masters and graphical occurrences;
            // visibility, highlighting and the visibility check all use this set.
            return GetAllOccurrences().Where(o => o is IVirtualOccGroupMaster || o is BaseGraphOcc);
        }

        /// <summary>
        /// Gets all occurrences slaved to this occurrence.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            // Returns slaves of every relation type, unlike GetAdditionalPartOccurences.
            return _organizer.GetSlavedOccs(this);
        }

        public override void CopyProperties(BaseOccurrence sourceOccurrence)
        {
            base.CopyProperties(sourceOccurrence);

            // Only an OccConnector source supplies pin count and terminal data; other sources get
            // the base copy only. The pin count stored here is what PinCount returns in rapid
            // prototype mode.
            var connector = sourceOccurrence as OccConnector;
            if (connector != null)
            {
                _pinCountNr = connector.Pins.Count;
                // Terminal strip membership is taken from whether the source connector has a
                // parent terminal strip.
                _isInTerminalStrip = connector.GetParentTerminalStrip() != null;
                _terminalLevelDesignations = connector.TerminalLevelDesignations;
                _terminalDevicePosition = connector.TerminalDevicePosition;
            }
        }

        public override bool IsOrganizedByLayers => false;

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.TerminalDesignationEditor",
          Category = @"pgcGeneral", Name = @"pgnTerminalDesignation", Description = @"pgdTerminalDesignation",ReadOnly = true)]
        [ForceRefresh]
        public StringDict TerminalLevelDesignations => _terminalLevelDesignations;

        public string[] TerminalLevelDesignationsUvp
        {
            get
            {
                // Returns the designation values, or a one-element array holding an empty string
                // when no designations are set.
                return TerminalLevelDesignations?.Values.ToArray() ?? new[] { string.Empty };
            }
        }

        [Editable(Category = @"pgcGeneral", Name = @"pgnTerminalDevicePosition", Description = @"pgdTerminalDevicePosition", ReadOnly = true)]
        [ForceRefresh]
        public string TerminalDevicePosition => _terminalDevicePosition;

        /// <summary>
        /// Marked ShouldAskForSer; the ShouldSerialize override above answers by name for
        /// TerminalDevicePosition, TerminalLevelDesignations and IsInTerminalStrip.
        /// </summary>
        [SerializedAttribute("terminaldeviceposition", ShouldAskForSer = true)]
        protected string _terminalDevicePosition;

        [SerializedAttribute("terminalleveldesignation", ShouldAskForSer = true)]
        protected StringDict _terminalLevelDesignations;

        [SerializedAttribute("isInTerminalStrip", ShouldAskForSer = true)]
        protected bool _isInTerminalStrip;

        /// <summary>
        /// Displays the current supplier's name and ID as one string; ShowProperty always shows it,
        /// as it does Manufacturer.
        /// </summary>
        [Editable(Name = "pgnSupplierID", Description = "pgdSupplierID", Category = "pgcAdvanced")]
        public override string Supplier => this.GetCurrentSupplier().GetNameIdDisplayString();

        [Editable(Name = "pgnManufacturerID", Description = "pgdManufacturerID", Category = "pgcAdvanced")]
        public override string Manufacturer => this.GetCurrentManufacturer().GetNameIdDisplayString();

        #region wireable functions

        public System.Collections.Generic.IEnumerable<IDrawingPin> GetConnectedPins()
        {
            // The public variant keeps only non-super pins that have a wire, minus null entries
            // and dummy pins.
            return GetConnectedPins(false).Where(p => p != null).WhereNot(pin => pin.IsDummyPin);
        }

        public IEnumerable<OccCPin> GetConnectedPins(bool includeSuperPin)
        {
            foreach (OccCPin pin in this.TopPins)
            {
                // A pin is yielded when it is not the super pin and has a wire control path; with
                // includeSuperPin true, any pin that fails this test is yielded as well, so every
                // top pin comes back.
                if (!pin.IsSuperPin && pin.ConnectedControlPaths.OfType<IOccCWire>().Any())
                {
                    yield return pin;
                }
                else if (includeSuperPin)
                {
                    yield return pin;
                }
            }
        }

        /// <summary>
        /// Returns a list of pins, which can be used to connect wires to this ccConnector/symbol.
        /// The returned list will not contain the internally used superpin.
        /// The list is also ordered by the creation date of the occurrences --> first pin is the first wire connected to this occurrence (e.g. 'number 1 of the connector')
        /// </summary>
        public IEnumerable<OccCPin> GetPins()
        {
            return GetPins(false);
        }

        public IEnumerable<OccCPin> GetPins(bool includeSuperPin)
        {
            // Both branches read the same cached list: with the super pin they return a read-only
            // view of it, without it a filtered sequence.
            if (includeSuperPin)
            {
                return _occPins.Value.AsReadOnly();
            }
            return _occPins.Value.WhereNot(pin => pin.IsSuperPin);
        }

        public virtual OccCPin FindPinForPath(OccCControlPath Cpath)
        {
            var locallist = this.GetPins().ToList();
            var cpathAsWire = Cpath as IOccCWire;
            // Searches TopPins, not the cache, for the pin whose wire control paths contain the
            // given path; a path that is not a wire is searched for as null. SingleOrDefault
            // returns null when no pin matches and throws when more than one does.
            return this.TopPins.SingleOrDefault(Pin => Pin.ConnectedControlPaths.OfType<IOccCWire>().Contains(cpathAsWire));
        }
        #endregion

        #region ConnTable

        public void StoreConnTable(List<QUADATO.Harness.ProjectCore.Report.BaseReportEntry> connEntries)
        {
            // Replaces any earlier report with a new list holding a light copy of each Pin-type
            // entry in input order; other entry types are dropped, and an empty input leaves an
            // empty, non-null report.
            _connReport = new ReportEntryLightList();
            foreach (var entry in connEntries)
            {
                if (entry.Type == ReportType.Pin)
                {
                    ConnectorRow connectorRow = new ConnectorRow();

                    if (!entry.Properties.ContainsKey("OccName"))
                    {
                        connectorRow.Connected = PinWireConnection.NotConnectedPin;
                    }
                    else
                    {
                        connectorRow.Connected = entry.Properties.ContainsKey("OccID") ? PinWireConnection.Connected :
                            PinWireConnection.NotConnectedWire;
                    }

                    _connReport.Add(new ReportEntryLight(entry));
                }
            }
        }

        #region IConnectorTableSource Members

        /// <summary>
        /// Gets the table connectorInformation
        /// </summary>
        public ConnectorRowList ConnectorTable => null;

        public string[] GetContentRow(ConnectorRow conRonw, ConnectorTableCols cols)
        {
            return null;
        }

        public string[] GetContentRow(ReportEntryLight entry, ConnectorTableCols cols)
        {
            // Columns are first synchronised with ConnectorReport and then filled in order.
            var helper = new ReportColumnService();
            helper.UpdateColumnsListFromReport(cols, ConnectorReport);

            int idx = 0;
            string[] retval = new string[cols.ColsCount()];
            foreach (var col in cols)
            {
                // idx advances only for visible columns, so values are packed. For example,
                // columns A visible, B hidden and C visible put A's value in retval[0] and C's in
                // retval[1].
                if (col.Visible)
                {
                    string retVal = string.Empty;
                    // A cell takes the entry property if present, else the user-defined property,
                    // else stays empty, and line breaks are removed either way.
                    if (entry.Properties.ContainsKey(col.Name))
                    {
                        retVal = OccNTable.GetCellContent(entry, col.Name);
                    }
                    else if (entry.UserDefinedProperties.ContainsKey(col.Name))
                    {
                        retVal = OccNTable.FormatPropertyForUI(entry.UserDefinedProperties[col.Name]);
                    }
                    retVal = Utils.RemoveNewLineFromString(retVal);
                    retval[idx++] = retVal;
                }
            }

            return retval;
        }

        #endregion

        #endregion

        public ConnectingPointInfo GetConnectingPointInfo(string viewID)
        {
            // Resolves the connecting point for one view ID through CableDrawingUtilities.
            return CableDrawingUtilities.ConnPointInfoGetConnectingPointInfo(this, viewID);
        }

        public override Point3 GetLinkLinePosition()
        {
            var symbol = Symbol;
            // Link lines anchor at the symbol's translation, or Point3.Invalid when there is no
            // symbol.
            return symbol != null ? (Point3)symbol.Translation : Point3.Invalid;
        }

        public override IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
        {
            // Empty without a symbol; otherwise the symbol comes first, followed by each nailboard
            // connector symbol slaved to it, with the symbol itself skipped so it is not added
            // twice.
            var retval = new List<IDrawingGraphicalOccurrence>();

            if (Symbol != null)
            {
                retval.Add(Symbol);

                // floating symbols are not parented by IConnectableOccurrence2D objects, add this one separately
                foreach (var symbol in Drawing.GetSlavedOccsIs<OccNConnectorSymbol, IDrawingGraphicalOccurrence>(Symbol))
                {
                    if (symbol != Symbol)
                    {
                        retval.Add(symbol);
                    }
                }
            }

            return retval;
        }

        #region flags helper functions

        /// <summary>
        /// returns state of the given flag constant
        /// </summary>
        /// <param name="bit">flag bit position</param>
        protected bool GetFlag(int bit)
        {
            // Positions outside 0 to 31 read as false instead of shifting out of range. For
            // example, bit 2 gives mask 4, so _flags 6 returns true.
            if (bit < 0 || bit >= 32)
                return false;
            int mask = 1;
            mask <<= bit;

            return ((_flags & mask) != 0);
        }

        /// <summary>
        /// sets the value of the constant flag
        /// </summary>
        /// <param name="bit">flag bit position</param>
        /// <param name="value">true - set flag, false - clear flag</param>
        protected void SetFlag(int bit, bool value)
        {
            // Out-of-range positions are ignored. Setting ORs the mask in, and clearing ANDs with
            // its complement. For example, clearing bit 1 of _flags 6 uses mask 2, whose
            // complement keeps every other bit, leaving 4.
            if (bit < 0 || bit >= 32)
                return;
            int mask = 1;
            mask <<= bit;

            if (value)
            {
                // setting flag
                _flags |= mask;
            }
            else
            {
                // clearing flag
                mask = ~mask;
                _flags &= mask;
            }
        }

        #endregion
    }
}
