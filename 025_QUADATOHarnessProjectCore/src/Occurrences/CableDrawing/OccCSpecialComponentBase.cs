using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents the occurrence of a cable drawing special component
    /// </summary>
    [ApiClass("BaseCdSpecialComponent", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnoreProperties("Size_VH")]
    public abstract class OccCSpecialComponentBase : OccCPointLibEntityWithConnPtSizeable, IOccWithSide, IOccLayoutPins, ISpecialComponentTableSource, ILibraryPart, IOccSpecialComponent, IOccCWithSymbolsAndTables<OccBaseNailboard, OccBaseNailboard>
    {
        #region Stored Attributes
        /// <summary>
        /// the number of pins/points of the special component. Used only in RapidPrototyping
        /// </summary>
        [SerializedAttribute("pinCountNr")]
        protected int _pinCountNr;

        /// <summary>
        /// the list of special component pins
        /// </summary>
        [SerializedAttribute("pinlist")]
        protected OccCControlPathEndSymbol.Pin2DEntryList _pin2DList;

        /// <summary>
        /// the extension side of the special component
        /// </summary>
        [NonSerialized]
        protected DirectionEnum _side;

        #region Splice Special Component
        /// <summary>
        /// the list of splice report entries
        /// </summary>
        [SerializedAttribute("spliceReport")]
        protected ReportEntryLightList _spliceReport;
        #endregion
        #endregion

        #region New
        /// <summary>
        /// Initializes a new instance of the OccCSpecialComponentBase class.
        /// </summary>
        public OccCSpecialComponentBase()
        {
            Initialize();
        }

        /// <summary>
        /// Additional setup that is always same for all variants of constructors
        /// </summary>
        private void Initialize()
        {
            // -1 marks the pin count as not yet known; PinCount returns this value as it stands in
            // rapid prototyping, so callers can receive -1 there.
            _pinCountNr = -1;
            _independent = true;
            _treeNodeVisible = true;
            // The side is not serialized, so it always starts Unset after construction or loading
            // and has to be set again.
            _side = DirectionEnum.Unset;
        }

        /// <summary>
        /// Initializes a new instance of the OccCSpecialComponentBase class.
        /// </summary>
        /// <param name="organizer">The owner of this occurrence. This block's attributes will be added to this organizer.</param>
        public OccCSpecialComponentBase(FlexCableDrawing organizer)
            : base(organizer)
        {
            Initialize();
        }
        #endregion

        /// <summary>
        /// Type of this special component.
        /// </summary>
        public abstract SpecialComponentTypeOcc SpecialComponentType
        {
            get;
        }

        /// <summary>
        /// Name to show up on tables/symbols.
        /// </summary>
        public string TableName
        {
            get
            {
                return this.Name;
            }
        }

        public string SymbolName
        {
            get
            {
                return this.Name;
            }
        }

        /// <summary>
        /// Returns if this occurrence needs its pins be layouted.
        /// </summary>
        public override bool LayoutingPinsNeeded
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Extension side in the drawing (Left/Right)
        /// </summary>
        public override DirectionEnum Side
        {
            get
            {
                return this._side;
            }
            set
            {
                this._side = value;
            }
        }

        /// <summary>
        /// Extension side in the drawing (Left/Right) (default to left)
        /// </summary>
        public override DirectionEnum ExtendsTo
        {
            get
            {
                // The direction is computed on every read rather than taken from the stored side.
                return this.ExtendsToDynamic();
            }
        }

        /// <summary>
        /// True if size-related attributes are set.
        /// </summary>
        protected override bool IsSizeSet
        {
            get
            {
                // A size object that holds an invalid numeric value counts as not set, the same as
                // a null size.
                return (_size != null) && (_size.NumVal.IsValid());
            }
        }

        /// <summary>
        /// Positions of this occurrence.
        /// </summary>
        public override Vector3 Translation
        {
            get
            {
                return base.Translation;
            }
            set
            {
                Vector3 oldTranslation = base.Translation;

                // The delta is taken before base.Translation is set; reading it afterwards would
                // give zero and leave the pins behind.
                Vector3 delta = value - oldTranslation;

                base.Translation = value;

                // The super pin is included so it moves together with its child pins; every pin
                // keeps its offset from the component.
                var occPins = this.GetPins(true);

                foreach (var pin in occPins)
                {
                    pin.Translation += delta;
                }

            }
        }
        /// <summary>
        /// Width in drawing. 0 if not configured.
        /// </summary>
        public override float DimensionWidth
        {
            get
            {
                // A missing size gives a width of 0, so callers get a number and never a null.
                return Size_VH != null ? (float)Size_VH.NumVal : 0;
            }
        }

        /// <summary>
        /// Shrinking tube overlap(interface)
        /// </summary>
        public IUVPShrinkOverlap ShrinkTubingOverlap
        {
            get
            {
                return ShrinkTubeOverlap;
            }
        }

        /// <summary>
        /// Shrink tube linked to this special component
        /// </summary>
        public OccCShrinkTubeOverlap ShrinkTubeOverlap
        {
            get { return this.SpecialComponentGetOverlap(); }
        }
        /// <summary>
        /// Does this special component has a shrink tube overlap.
        /// </summary>
        public bool HasShrinkOverlap
        {
            get
            {
                return this.ShrinkTubeOverlap != null;
            }
        }

        /// <summary>
        /// True when the special component is not linked to any
        /// bundle or twist control path.
        /// </summary>
        public bool IsLikeEndConnector
        {
            get
            {
                // Any bundle or twist path makes this false; with no control paths at all it is
                // true.
                return !this.CpointGetControlPaths().Any(cPath => (cPath is OccCBundle) || cPath is OccCTwistAH);
            }
        }

        /// <summary>
        /// Return the bounding box of the symbol in the graphic view
        /// </summary>
        public Box SymbolBoundingBox
        {
            get
            {
                // While the symbol is hidden, the box is invalid even if a symbol renderable
                // exists.
                if (this.ShowSymbol)
                {
                    R2DCSymbol s = this.GetSymbolRenderable();
                    if (s != null)
                        return s.BoundingBox;
                }
                return Box.Invalid;
            }
        }

        /// <summary>
        /// Contains the splice custom table.
        /// </summary>
        public OccNBaseComponentTable Table
        {
            get { return this.SpecialComponentGetTable(); }
        }

        /// <summary>
        /// Control paths connected to this special component
        /// that are at the start of the path (not in the middle)
        /// according to this component pins.
        /// </summary>
        public IEnumerable<OccCControlPath> StartingControlPaths
        {
            get
            {
                // Get starting points from pins
                HashSet<OccCControlPath> cpaths = this.GetPins(true).SelectMany(pin => pin.ConnectedControlPaths.OfType<IOccCWire>()).Cast<OccCControlPath>().ToHashSet(new OccurrenceIDComparer());

                // Look for orphan bundles (not refered by a pin)
                foreach (OccCControlPath orphanBundle in this.ControlPaths.OfType<OccCBundle>().Where(cp => !cpaths.Contains(cp)))
                {
                    cpaths.Add(orphanBundle);
                }

                return cpaths;
            }
        }

        public ValueHolder AddOnLength
        {
            get
            {
                // Null when there is no library entity, when it is not a special component, or
                // when it has no add-on length.
                return (this.GetLibEntity() as SpecialComponentBase)?.AddOnLen?.ValueHolder;
            }
        }

        public ValueHolder StripLength
        {
            get
            {
                // Null in the same cases as AddOnLength, for the strip length.
                return (this.GetLibEntity() as SpecialComponentBase)?.StripLen?.ValueHolder;
            }
        }
        #region ILibraryPart Members
        /// <summary>
        /// list of tables.
        /// </summary>
        public IEnumerable<OccBaseNailboard> Tables
        {
            get
            {
                // Yields nothing when no table exists, so callers receive an empty sequence and
                // never a null.
                if (this.Table != null)
                {
                    yield return this.Table;
                }
            }
        }
        #endregion

        #region Editable & ApiProperties
        /// <summary>
        /// Gets/sets the size of this occurrence.
        /// </summary>
        [Editable("pgnSize",
                    Description = "pgdSize",
                    Category = "pgcAppearance",
                  UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder Size_VH
        {
            get
            {
                return base.Size_VH;
            }
            set
            {
                // The shrink tube is refit only when the plain drawing is shown without a symbol
                // and the user has not changed the tube by hand; manual changes are kept.
                base.Size_VH = value;
                if ((ShowDrawing) && (!ShowSymbol) && (this.HasShrinkOverlap) && (!ShrinkTubeOverlap.ModifiedByUser))
                    ShrinkTubeOverlap.AdjustToWrapAroundMaster();
            }
        }

        /// <summary>
        /// Name used in the drawing
        /// </summary>
        [ApiProperty("RefDes", "../../Documentation/docsOccProperties.xml", "docs/members[@name='Properties']/RefDes/*", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, PropertyType = "TextProperty")]
        [Editable("pgnREFDES",
                    Description = "pgdREFDES",
                    Category = "pgcGeneral")]
        public string RefDes
        {
            get
            {
                return Name;
            }
        }

        /// <summary>
        /// Gets the color of this occurrence (Readonly).
        /// </summary>
        [Editable("pgnDrawingColor",
                    Description = "pgdDrawingColor",
                    Category = "pgcAppearance",
                    ReadOnly = true)]
        public override FlexColor Color_RO
        {
            get
            {
                return base.Color;
            }
        }

        /// <summary>
        /// Gets/sets the color of this occurrence.
        /// </summary>
        [Editable("pgnDrawingColor",
                    Description = "pgdDrawingColor",
                    Category = "pgcAppearance")]
        public override FlexColor Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                base.Color = value;
            }
        }

        /// <summary>
        /// Flags whether to show 2D drawing or not.
        /// </summary>
        [Editable("pgnShowDrawing",
                    Category = "pgcAppearance")]
        [ForceLoad]
        public override bool ShowDrawing
        {
            get
            {
                return base.ShowDrawing;
            }
            set
            {
                base.ShowDrawing = value;
                // The pins are laid out again before the wires are rerendered, so the wires are
                // drawn to the new pin positions.
                LayoutPinControlPoints();
                foreach (OccCControlPath controlPath in ControlPaths)
                {
                    if (controlPath is IOccCWire)
                        controlPath.Rerender();
                }

                // When the symbol is shown, the tube is refit to wrap around the component, unless
                // the user has changed it.
                if ((ShowSymbol) && (this.HasShrinkOverlap) && (!ShrinkTubeOverlap.ModifiedByUser))
                    ShrinkTubeOverlap.AdjustToWrapAroundMaster();
            }
        }
        /// <summary>
        /// Flags whether to show 2D symbol or not.
        /// </summary>
        [Editable("pgnShowSymbol",
                    Category = "pgcAppearance")]
        [ForceLoad]
        public override bool ShowSymbol
        {
            get
            {
                return base.ShowSymbol;
            }
            set
            {
                base.ShowSymbol = value;
                // The same order as in ShowDrawing: first the pins, then the wires that end at
                // them.
                LayoutPinControlPoints();
                foreach (OccCControlPath controlPath in ControlPaths)
                {
                    if (controlPath is IOccCWire)
                        controlPath.Rerender();
                }
                // This condition is the drawing-only case that the Size_VH setter also checks.
                if ((!ShowSymbol) && (ShowDrawing) && (this.HasShrinkOverlap) && (!ShrinkTubeOverlap.ModifiedByUser))
                    ShrinkTubeOverlap.AdjustToWrapAroundMaster();
            }
        }

        /// <summary>
        /// Number of pins/points.
        /// </summary>
        [ApiProperty("NumberOfPins", "../../Documentation/docsOccProperties.xml", "docs/members[@name='Properties']/NumberOfPins/*", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, PropertyType = "IntegerProperty")]
        [Editable("pgnPinCount",
                    Description = "pgdPinCount",
                    Category = "pgcGeneral",
                    ReadOnly = true)]
        public int PinCount
        {
            get
            {
                // In rapid prototyping the stored count is returned, which can be -1; otherwise
                // the count comes from the library pins, and is 0 when there is no library entity.
                if (RapidPrototype)
                {
                    return _pinCountNr;
                }
                var libEntity = this.GetLibEntity() as SpecialComponentBase;

                return (libEntity != null) ? (libEntity.Pins).Count : 0;
            }
        }

        /// <summary>
        /// Cavity size of the library special component.
        /// </summary>
        [ApiProperty("CavitySize", "../../Documentation/docsOccProperties.xml", "docs/members[@name='Properties']/CavitySize/*", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, PropertyType = "LengthProperty")]
        [Editable("pgnCavitySize",
                    Description = "pgdCavitySize",
                    Category = "pgcAdvanced",
                    UnitClass = UNIT_CLASS.LENGTH,
                    ReadOnly = true)]
        public ValueHolder CavitySize
        {
            get
            {
                var libEntity = this.GetLibEntity() as SpecialComponentBase;

                // Invalid, never null, when there is no library special component.
                return (libEntity != null) ? libEntity.CavitySize.ValueHolder : ValueHolder.Invalid;
            }
        }

        /// <summary>
        /// Size of the library special component.
        /// </summary>
        [ApiProperty("SpecialComponentSize", "../../Documentation/docsOccProperties.xml", "docs/members[@name='Properties']/SpliceSize/*", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, PropertyType = "LengthProperty")]
        [Editable("pgnSize",
                    Description = "pgdSize",
                    Category = "pgcAdvanced",
                    UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder SpliceSize_VH
        {
            get
            {
                var libEntity = this.GetLibEntity() as SpecialComponentBase;

                return (libEntity != null) ? libEntity.Size.ValueHolder : ValueHolder.Invalid;
            }
        }

        #endregion

        #region Behaviour

        /// <summary>
        /// Get the display configuration item to use for this special component
        /// </summary>
        /// <param name="displayConfiguration"></param>
        /// <returns></returns>
        protected abstract DecorablePathControlPointSettingItem ExtractDisplayConfigItem(CableDrawingDisplayConfiguration displayConfiguration);


        /// <summary>
        /// Applies the given display configuration style onto the occurrence
        /// </summary>
        /// <param name="style">The style to be applied.</param>
        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            CableDrawingDisplayConfiguration dispConf = style.AsCableDrawingDisplayConfiguration;
            DecorablePathControlPointSettingItem specialPettingItem = this.ExtractDisplayConfigItem(dispConf);

            // Special Component setting
            if (specialPettingItem != null)
            {
                // ShowDrawing is set before ShowSymbol, and each setter lays out the pins and
                // rerenders the wires, so applying a configuration runs the layout twice.
                this.ShowDrawing = specialPettingItem.ShowDrawing;
                this.ShowSymbol = specialPettingItem.ShowSymbol;

                this.Color = specialPettingItem.Color;
                this.LineW_VH = specialPettingItem.LineWidth.Clone();
                this.LinePattern = specialPettingItem.Pattern;
            }
            // Pass style to base for further processing
            base.ApplyDisplayConfiguration(style);
        }

        public override IOccWithSide GetOccWithSide()
        {
            return this;
        }

        /// <summary>
        /// Get the rotation of the symbol from libentity path to ExtendTo dynamic direction
        /// </summary>
        /// <param name="cnInfo"></param>
        /// <returns></returns>
        protected override float GetSymbolRndRotationToBasicPosition(ConnectingPointInfo cnInfo)
        {
            // Right-extending symbols are turned by half a turn, for example a connection rotation
            // of 0 becomes π; all other directions only undo the rotation.
            if (this.ExtendsTo == DirectionEnum.Right)
            {
                return (float)Math.PI - cnInfo.Rotation;
            }
            return (DirectionEnum.Left == this.ExtendsTo) ? -cnInfo.Rotation : -cnInfo.Rotation;
        }

        /// <summary>
        /// Loads the symbol renderable.
        /// </summary>
        /// <returns>Returns renderable or null if failed.</returns>
        public override R2DCSymbol LoadSymbolRenderable()
        {
            // Load renderable
            var renderable = base.LoadSymbolRenderable();

            // Create the list of pins 2D entries for future symbol update
            _pin2DList = CableDrawingUtilities.CreatePin2DEntryList(renderable);

            return renderable;
        }

        /// <summary>
        /// Copy well known attributes from one occurrence to this occurrence.
        /// </summary>
        /// <param name="sourceOccurrence">occurrence, from which we will copy properties.</param>
        public override void CopyProperties(BaseOccurrence sourceOccurrence)
        {
            base.CopyProperties(sourceOccurrence);

            OccSpecialComponentBase occTable = sourceOccurrence as OccSpecialComponentBase;
            if (occTable != null)
            {
                // The size is cloned so this occurrence never shares a value holder with the
                // source; the pin count is taken from the source's pins.
                this._size = occTable.Size_VH.Clone();
                this._pinCountNr = occTable.Pins.Count;
                Color = occTable.Color;
            }
        }

        /// <summary>
        /// Called after all the object were loaded from the *.eil file
        /// </summary>
        /// <param name="graphicsLoaded">is true if graphics were loaded fully</param>
        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            base.AfterFullLoaded(graphicsLoaded);
            // Note: for documents prior to 10.5
            if (_organizer.CompatibilityVersion < new Version(10, 5))
            {
                ReportColumnService.UpgradeReportEntryLightList(_spliceReport);
            }
        }
        /// <summary>
        /// Flags to show property or not
        /// </summary>
        /// <param name="name">The name of the property</param>
        /// <returns>Indicates whether the property should be shown or not</returns>
        public override bool ShowProperty(string name)
        {
            switch (name)
            {
                // The read-only name is always hidden; size and line pattern can be edited only
                // while the drawing is shown, and the read-only pattern appears only while it is
                // hidden.
                case "Name_RO":
                    return false;
                case "Size_VH":
                    return ShowDrawing;
                case "LinePattern":
                    return ShowDrawing;
                case "LinePattern_RO":
                    return !ShowDrawing;
            }
            return base.ShowProperty(name);
        }

        /// <summary>
        /// Update extension side to conform with current shrink tube orientation
        /// </summary>
        public override void UpdateSide()
        {
            // The renderable depends on the side only while the drawing is shown.
            if (this.ShowDrawing)
            {
                this.OccWithSideUpdateRenderable();
            }
        }

        /// <summary>
        /// Returns the symbol renderable. If symbol doesn't exist returns NULL.
        /// </summary>
        /// <returns>the symbol renderable</returns>
        public override R2DCSymbol GetSymbolRenderable()
        {
            return this.GetRenderable()?.ChildrenFlat().FirstOrDefault(child => child is R2DCSymbol) as R2DCSymbol;
        }

        /// <summary>
        /// Provides coordinates and orientation of a connection point in non-global coordinates.
        /// viewItemID selects in which view item the points will be looked up. If viewItemID is an empty string or null,
        /// then the first available view item will be takes as the one to obtain point info from.
        /// </summary>
        /// <param name="viewID">id of the view item, in which the connecting point will be looked for.</param>
        public override ConnectingPointInfo GetConnectingPointInfo(string viewID)
        {
            return this.ConnPointInfoGetConnectingPointInfo(viewID);
        }

        /// <summary>
        /// Useful to refresh visibility states and lineW etc.	
        /// </summary>
        public void ReloadRenderable()
        {
            IRenderable old = GetRenderable();
            // Nothing to rebuild if no renderable exists yet.
            if (old == null) return;

            // Position and parent are saved before removal, so the new renderable goes back to the
            // same place in the same tree.
            Point3 pos = (Point3)Translation;
            IRenderable parent = old.Parent;

            RemoveOldRenderable();
            CreateRenderable(parent, this.CableDrawing.LayerMan.ZOrderMan);
            // Setting Translation through this property also moves the pins, by the delta between
            // the saved position and the current one.
            Translation = (Vector3)pos;

            //Re-layout pins and corresponding control points
            LayoutPinControlPoints();
        }

        /// <summary>
        ///  Layout pin control points according to the symbol or bodies
        /// </summary>
        public void LayoutPinControlPoints()
        {
            // when there is no special component (shape is a polygon), position pins on the middle
            if (this.ShowDrawing && !this.ShowSymbol)
            {
                // With the drawing shown and no symbol, every pin sits on the component's centre
                // and the symbol layout is skipped.
                foreach (OccCPin e in GetPins(false))
                {
                    e.Translation = Translation;
                }
                return;
            }

            //List of all pins
            List<OccCPin> pins = this.GetPins(false).ToList();
            IRenderable main = GetRenderable();
            if (main == null) return;
            // Without a symbol child the pins are left where they are.
            if (!(main.ChildrenFlat().FirstOrDefault(rend => rend is R2DCSymbol) is R2DCSymbol))
                return;//no symbol

            //Get pins 2D description
            if (_pin2DList == null)
            {
                // The base loader is called directly so that the override does not overwrite the
                // stored entries as a side effect.
                R2DCSymbol symbol2D = base.LoadSymbolRenderable();
                if (symbol2D != null)
                {
                    _pin2DList = CableDrawingUtilities.CreatePin2DEntryList(symbol2D);
                }
            }

            //Now layout all pins to their accurate location around component
            CableDrawingUtilities.LayoutPins(pins, _pin2DList, main.Transform.Matrix, (Point3)Translation);
        }

        /// <summary>
        /// Returns pins that are connected to some control path, i. e. do not have a parent.
        /// </summary>
        public IEnumerable<IDrawingPin> GetConnectedPins()
        {
            // Null entries and dummy pins are filtered out.
            return this.ParentOrganizer.GetSlavedOccs<OccCPin, OccCPin>(this).WhereNotNull().WhereNot(pin => pin.IsDummyPin);
        }

        /// <summary>
        /// Returns a list of splice pins.
        /// </summary>
        public IEnumerable<OccCPin> GetPins(bool includeSuperPin)
        {
            // When the first slaved pin is a super pin, the real pins hang below it instead of
            // directly below the component.
            OccCPin pin = _organizer.GetSlavedOccsFirstIs<OccCPin>(this) as OccCPin;
            if (pin?.IsSuperPin ?? false)
            {
                if (includeSuperPin)
                {
                    // The super pin is placed last, after its child pins.
                    return _organizer.GetSlavedOccsIs<OccCPin>(pin).Concat(new List<OccCPin> { { pin } });
                }
                return _organizer.GetSlavedOccsIs<OccCPin>(pin);
            }
            return _organizer.GetSlavedOccsIs<OccCPin>(this);
        }

        /// <summary>
        /// Gets a splice table of connected pins.
        /// </summary>
        public SpliceRowList SpliceTable
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Stores a splice report into an internal property
        /// </summary>
        /// <param name="connEntries">a list of report entries which the user selected for the splice table as columns</param>
        public void StoreSpliceReport(List<BaseReportEntry> connEntries)
        {
            // Each call replaces the previous report completely; an empty input list leaves an
            // empty report, not null.
            _spliceReport = new ReportEntryLightList();

            foreach (BaseReportEntry entry in connEntries)
            {
                // Only pin entries are stored; all other report types are dropped.
                if (entry.Type == ReportType.Pin)
                {
                    ConnectorRow conRow = new ConnectorRow();

                    if (!entry.Properties.ContainsKey("OccName"))
                    {
                        conRow.Connected = PinWireConnection.NotConnectedPin;
                    }
                    else
                    {
                        // An entry that has a name and an ID counts as a wire connection; a name
                        // without an ID counts as a cable connection.
                        conRow.Connected =
                            (entry.Properties.ContainsKey("OccID") ? PinWireConnection.Connected : PinWireConnection.NotConnectedWire);
                    }

                    _spliceReport.Add(new ReportEntryLight(entry));
                }
            }
        }

        /// <summary>
        /// Read the splice report at the given report column, colIndex
        /// </summary>
        /// <param name="conRonw">represents the connector row</param>
        /// <param name="cols">represents the column</param>
        public string[] GetContentRow(SpliceRow conRonw, TableColumns cols)
        {
            return null;
        }

        /// <summary>
        /// Returns a string[] for UI purpose
        /// </summary>
        /// <param name="entry">the report entry</param>
        /// <param name="cols">TableColumns</param>
        /// <returns></returns>
        public string[] GetContentRow(ReportEntryLight entry, TableColumns cols)
        {
            //update the columns with splice report entries
            ReportColumnService srvC = new ReportColumnService();
            // The columns are refreshed from the stored report on every call, before the row is
            // read.
            srvC.UpdateColumnsListFromReport(cols, this.SpliceReport);

            //read in splice report entries for given wire column, cable column colIndex , no further conversion
            int j = 0;
            // The array is sized by the column count, but it is filled only for visible columns,
            // so slots after the visible ones stay null.
            string[] sRow = new string[cols.ColsCount()];
            foreach (TableColumnSetting col in cols)
            {
                if (col.Visible)
                {
                    string cellContent = string.Empty;

                    //read the entry and return a string[] to fill a row of the table in UI

                    //first, get the percomputed table entry from the report
                    //(string conversion and others should have been taken care of when generating it)
                    if (entry.Properties.ContainsKey(col.Name))
                    {
                        cellContent = OccNTable.GetCellContent(entry, col.Name);
                    }
                    //secondly, get addtional values for visibile column from appropriate column name
                    else if (entry.UserDefinedProperties.ContainsKey(col.Name))
                    {
                        cellContent = OccNTable.FormatPropertyForUI(entry.UserDefinedProperties[col.Name]);
                    }
                    // A column that is found in neither set becomes an empty cell; line breaks are
                    // removed so each cell fits on one table line.
                    cellContent = cellContent.RemoveNewLineFromString();

                    //insert the information for the current column into the connector row
                    sRow[j++] = cellContent;
                }
            }
            return sRow;
        }


        /// <summary>
        /// Gets a report entry list.
        /// </summary>
        public ReportEntryLightList SpliceReport
        {
            get { return _spliceReport; }
        }
        #endregion
    }

}
