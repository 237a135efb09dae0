/*
 * Defines nailboard occurrences for points on a flat cable: inline superpins and flat pin points
 * that drive fanned-out pin symbols and tables through a FanFlatSupport, and cable tie points that
 * place slaved tie symbols using connecting-point data from the tie library entity. The inline and
 * tie classes build their renderables in Create2DRenderable from init values that their public
 * constructors take from the source occurrence and the current display configuration. When a flat
 * cable arranges its points, ArrangeRelationPoints runs the base logic first and then repositions
 * derived objects. CorrectPosition shifts those objects only once the derivation state is
 * Arranged, and it does so before moving the point itself. The configurable base switches styling,
 * color and size between a native-point look and a control-point look, according to a
 * DisplayAsNativePoint flag that subclasses map onto their renderable.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Flat-cable point made from an inline superpin. Its FanFlatSupport generates, arranges and
    /// corrects the pin symbols and tables fanned out from this point, and IsInline is passed into
    /// every one of those calls.
    /// </summary>
    [Serializable]
    [SerializedClass("o2_inlinept")]
    public class OccNInlinePoint : OccNFlatPoint, IFanFlatPoint
    {
        #region "Members"

        /// <summary>
        /// Besides base state, the fan support is the only persisted member here. It is created by
        /// the public constructors and nulled in Dispose. The methods below dereference it with no
        /// null check, so they depend on it having been assigned by a constructor or by
        /// deserialization.
        /// </summary>
        [Serialized("fanfsupp")]
        protected FanFlatSupport _fanSupp;
        /// <summary>
        /// This field is not serialized, and in this file only the public constructors set it. It
        /// is read once, in Create2DRenderable, so an instance built through the parameterless
        /// constructor starts with the flat view off unless something else sets it first.
        /// </summary>
        [NonSerialized]
        protected bool _initFlatView;

        [EditableAttribute(Name = "pgnShowFlatSpins", Description = "pgdShowFlatSpins", Category = "pgcAdvanced")]
        public bool ShowFlatSuperpins
        {
            get
            {
                // With no renderable attached, or one of another type, the getter reports false.
                R2DFlatSuperpin cp1 = GetRenderable() as R2DFlatSuperpin;
                return (cp1 != null) && cp1.FlatSuperpinView;
            }
            set
            {
                R2DFlatSuperpin cp1 = GetRenderable() as R2DFlatSuperpin;

                // The grips are taken out of the current view before the flag changes and put back
                // afterward, so the grip set matches the renderable in its new state. With no
                // R2DFlatSuperpin attached, the value is dropped.
                if (cp1 != null)
                {
                    cp1.ClearGripPoints(Nailboard.CurrentView.GripPoints);
                    cp1.FlatSuperpinView = value;
                    cp1.ShowGripPoints(Nailboard.CurrentView.GripPoints);
                }
            }
        }

        /// <summary>
        /// Inline points return true and OccNFlatPinPoint returns false. FanFlatSupport receives
        /// this flag when it generates and arranges symbols and tables.
        /// </summary>
        public virtual bool IsInline
        {
            get { return true; }
        }

        public FanFlatSupport Obsolete_FanFlatSupp
        {
            get { return _fanSupp; }
        }

        /// <summary>
        /// Gives CreateSymbolAndTableByOcc in UpdateMeByOcc access to the fan support through its
        /// interface.
        /// </summary>
        public IFanSupport FanSupport => Obsolete_FanFlatSupp;

        #endregion

        public OccNInlinePoint()
        {
        }

        /// <summary>
        /// The ID joins the superpin ID and the flat cable ID with an underscore. For example,
        /// superpin "SP1" on cable "FC2" gives "SP1_FC2", so the same superpin on two flat cables
        /// produces two distinct points.
        /// </summary>
        public OccNInlinePoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs,
                               OccInLineSuperPin occInlinePt, OccFlatCable occFlatCbl)
            : base(nailboard, occInlinePt.ID + "_" + occFlatCbl.ID, occInlinePt.Name, occInlinePt.Properties.Clone(),
                   occInlinePt.RapidPrototype)
        {
            Init(occInlinePt.Center);
            var fanOnTerminals = nailboard.CurrentDisplayConfiguration.ConnectorSymbol.Place;
            var fanOnTable = nailboard.CurrentDisplayConfiguration.ConnectorTable.Place;
            // The fan support is keyed by _ID, which the base constructor has already set. It also
            // takes the current placement flags for connector tables and connector symbols.
            _fanSupp = new FanFlatSupport(_ID, fanOnTable, fanOnTerminals);
            _initFlatView = nailboard.CurrentDisplayConfiguration.FlatCable.ShowFlatSuperpins;
        }

        /// <summary>
        /// This constructor creates no fan support and sets no flat view, so a subclass that uses
        /// it must do both itself, as OccNFlatPinPoint does.
        /// </summary>
        protected OccNInlinePoint(FlexNailboard nailboard, string uidW, string nameW, PropertyList props, bool rapid)
            : base(nailboard, uidW, nameW, props, rapid)
        {
        }

        public override void Dispose()
        {
            _fanSupp = null;
            base.Dispose();
        }

        public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
        {
            // The base update runs first. Symbols and tables are then rebuilt from the matching
            // occurrence, and the `as` cast gives null when that occurrence is not an
            // OccNFlatPoint.
            base.UpdateMeByOcc(occ, data);

            CreateSymbolAndTableByOcc(data.NewOccs, data.OldOccsList, occ as OccNFlatPoint, data.NailInps,
                                      data.RemovedOldOccs, FanSupport);
        }


        public override void Create2DRenderable(IRenderable parentRndr, QUADATO.Harness.Graphics.Operators.ZOrderManager zorderMan)
        {
            // Built from the captured center, the control-point size and the captured flat-view
            // flag, then added to the parent, registered with this occurrence and layered through
            // the z-order manager.
            var rndr = new R2DFlatSuperpin(_initCenter, GetControlPointSize(), _initFlatView, true);
            parentRndr.Add(rndr);
            AddRenderable(rndr);
            AssignLayer(zorderMan);
        }

        public override void AfterRenumber(Dictionary<string, string> oldNewIDs)
        {
            base.AfterRenumber(oldNewIDs);
            // After the base remaps this point's IDs, the fan support passes its stored IDs
            // through the same old-to-new map so its derived objects keep their links.
            _fanSupp.RenumberAllIDs(oldNewIDs);
        }

        public override void GenerateNailOccsFromNailOccs(FlexDesigner designer, Flex2DDrawingInputs inps, ArrangeType arrangeType)
        {
            // The designer and the arrangeType are not used here; all generation goes to the fan
            // support.
            _fanSupp.GeneratePinSymbolsTables(Nailboard, inps, this, IsInline);
        }

        public override void ArrangeRelationPoints(OccNFlatCable occFCable, string senderPointId, float senderAngle, float senderObesity, int senderOrient, bool senderDraw1stWire, int myPtInd, Point3 myPosition)
        {
            base.ArrangeRelationPoints(occFCable, senderPointId, senderAngle, senderObesity, senderOrient, senderDraw1stWire, myPtInd, myPosition);
            // Fan-support arrangement needs a sender point. When it is null, only the base
            // arrangement runs.
            if (senderPointId != null)
            {
                _fanSupp.ArrangePinSymbolsTables(Nailboard, this, senderPointId, IsInline);
            }
        }


        public override void CorrectPosition(Point3 correction)
        {
            // The fan support's derived objects move by the same correction, and only in the
            // Arranged state. They are corrected before the base moves this point.
            if (_initDState == DerivationState.Arranged)
            {
                _fanSupp.CorrectAllDerivedObjects(Nailboard, this, correction);
            }
            base.CorrectPosition(correction);
        }

        /// <summary>
        /// Subclasses can override this to name a sender point; this version names none.
        /// </summary>
        protected virtual string FindSenderPtId(int myPtInd)
        {
            return null;
        }
    }


    /// <summary>
    /// Flat pin point on a flat cable. It reports IsInline as false, builds its ID with CreateIDW
    /// and can split that ID back into its parts.
    /// </summary>
    [Serializable]
    [SerializedClass("o2_flatpinpt")]
    public class OccNFlatPinPoint : OccNInlinePoint
    {
        public override bool IsInline
        {
            get { return false; }
        }

        public OccNFlatPinPoint()
        {
        }


        /// <summary>
        /// Goes through the protected base constructor, so it repeats the init, fan-support and
        /// flat-view steps of the inline constructor.
        /// </summary>
        public OccNFlatPinPoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccFlatSuperPin occFlatSuperpin,
                                OccFlatCable occFlatCbl)
            : base(nailboard, CreateIDW(occFlatSuperpin, occFlatCbl), occFlatSuperpin.Name, occFlatSuperpin.Properties.Clone(),
                           occFlatSuperpin.RapidPrototype)
        {
            Init(occFlatSuperpin.Center);
            var fanOnTerminals = nailboard.CurrentDisplayConfiguration.ConnectorSymbol.Place;
            var fanOnTable = nailboard.CurrentDisplayConfiguration.ConnectorTable.Place;
            _fanSupp = new FanFlatSupport(_ID, fanOnTable, fanOnTerminals);
            _initFlatView = nailboard.CurrentDisplayConfiguration.FlatCable.ShowFlatSuperpins;

        }

        public override void ArrangeRelationPoints(OccNFlatCable occFCable, string senderPointId, float senderAngle, float senderObesity, int senderOrient, bool senderDraw1stWire, int myPtInd, Point3 myPosition)
        {
            // Without a sender, the first following point index from the cable is used, so the
            // fan-support arrangement in the base still runs. For example, myPtInd 3 with next
            // indices [4] uses MyPoints[4]. With no next index the sender stays null and only the
            // base arrangement runs.
            if (senderPointId == null)
            {
                List<int> nextInds = occFCable.GetNextMyPointInds(myPtInd);
                if (nextInds.Count > 0)
                {
                    senderPointId = occFCable.MyPoints[nextInds[0]];
                }
            }
            base.ArrangeRelationPoints(occFCable, senderPointId, senderAngle, senderObesity, senderOrient, senderDraw1stWire, myPtInd, myPosition);
        }

        private static string CreateIDW(OccFlatSuperPin superPin, OccFlatCable flatCable)
        {
            return superPin.ID + "_" + flatCable.ID;
        }

        private static (string, string) ParseIDW(string idw)
        {
            // Splits on every underscore. "SP1_FC2" gives ("SP1", "FC2"), while "SP_1_FC2" gives
            // three parts and an ID with no underscore gives one, and both return (null, null).
            var split = idw.Split(new[] { "_" }, StringSplitOptions.None);
            // This will catch SuperPins with "_" in ID
            if (split.Length == 2)
                return (split[0], split[1]);

            return (null, null);
        }

        /// <summary>
        /// Null whenever IDW does not split into exactly two parts.
        /// </summary>
        public string SuperPinIDW
        {
            get
            {
                (string superPinIDW, string flatCableIDW) = ParseIDW(IDW);
                return superPinIDW;
            }
        }

        public string FlatCableIDW
        {
            get { return ParseIDW(IDW).Item2; }
        }
    }

    /// <summary>
    /// Abstract base for flat points that draw either as a native point, such as a cable tie, or as
    /// a plain control point. DisplayAsNativePoint decides which style, color and size rules apply.
    /// </summary>
    public abstract class OccNFlatPointConfigurable : OccNFlatPoint
    {
        #region --> Members

        /// <summary>
        /// This field is not serialized. Subclass constructors set it, and in this file
        /// OccNFlatTiePoint passes it to its renderable.
        /// </summary>
        [NonSerialized]
        protected float _initRadius;
        #endregion

        protected OccNFlatPointConfigurable()
        {

        }

        protected OccNFlatPointConfigurable(FlexNailboard nailboard, OccNonOrientedControlPoint occFlatPt)
            : base(nailboard, occFlatPt)
        {
        }

        public override QUADATO.Harness.MathLib.Styling.FlexColor Color
        {
            get => base.Color;
            set
            {
                // Color assignments are ignored while the point is in native display, so the
                // native style's color is kept. The getter is unaffected.
                if (!DisplayAsNativePoint)
                {
                    base.Color = value;
                }
            }
        }

        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            // The flag is set from the native-point settings item before the base applies the
            // configuration, so any step in the base that reads the flag sees the configured
            // value.
            DisplayAsNativePoint = GetDisplayAsNativePoint(style.AsNailboardDisplayConfiguration);
            base.ApplyDisplayConfiguration(style);
        }

        protected override void SetStyleWidthPatternColor(NailboardDisplayConfiguration style)
        {
            // The choice here comes from the configuration passed in, not from the current flag.
            LineStyleSettingsItem dcPt = GetDisplayAsNativePoint(style)
                                       ? GetNativePointDisplayConfiguration(style)
                                       : OccNBasePoint.GetControlPointDisplayConfiguration(style);
                                          base.SetStyleWidthPatternColor(dcPt);
        }

        protected void OnDisplayChanged()
        {
            // The choice here uses the current flag and the nailboard's current configuration.
            // ShowTies calls this after it changes the flag.
            LineStyleSettingsItem dcPt = DisplayAsNativePoint
                ? GetNativePointDisplayConfiguration(Nailboard.CurrentDisplayConfiguration)
                : OccNBasePoint.GetControlPointDisplayConfiguration(Nailboard.CurrentDisplayConfiguration);
            base.SetStyleWidthPatternColor(dcPt);

        }

        protected override void SetCPSize(NailboardDisplayConfiguration style)
        {
            // Only control-point mode resizes the point; in native mode Size is left as it is.
            if (!DisplayAsNativePoint)
            {
                Size = GetControlPointSize();
            }
        }

        private bool GetDisplayAsNativePoint(NailboardDisplayConfiguration style)
        {
            // True only when the native item is a DecorablePointSettingsItem with Place set. A
            // null item or any other item type gives false.
            DecorablePointSettingsItem dcPt = GetNativePointDisplayConfiguration(style) as DecorablePointSettingsItem;
            return (dcPt != null) && dcPt.Place;
        }

        public abstract bool DisplayAsNativePoint { get; set; }
    }


    /// <summary>
    /// Cable tie on a flat cable and a drawing library part. It positions its slaved OccNTieSymbol
    /// occurrences from the tie's connecting points and is its own BOM annotation master.
    /// </summary>
    [Serializable]
    [SerializedClass("o2_ftiept")]
    [QUADATO.Harness.CodeGenAttributes.ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Width_VH", "AvoidApplyDisplayConfiguration" })]
    [QUADATO.Harness.CodeGenAttributes.ApiClass(DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Library, ApiName = "OccNbRibbonCableTie")]
    public class OccNFlatTiePoint : OccNFlatPointConfigurable,
        IDrawingLibraryPart,
        QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces.IOccNTiePoint
    {
        #region "Members"

        // Each entry carries a View, a Position and a Rotation. Tie symbols are matched to an
        // entry by their LibPrevId through GetConnectingPointInfo.
        [Serialized("pts2")]
        protected ConnectingPointInfoInfoList _connectingPoints;
        // This field and _initColor are set only by the full constructor and are read in
        // Create2DRenderable.
        [NonSerialized]
        private bool _initTieView;
        [NonSerialized]
        private QUADATO.Harness.MathLib.Styling.FlexColor _initColor;

        [ApiProperty(ApiName = "ShowCableTies",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/ShowCableTies/*",
            PropertyType = QUADATO.Harness.CodeGenAttributes.ApiPropertyType.BooleanProperty, IsReadOnly = false, DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read)]
        [QUADATO.Harness.Core.Attributes.EditableAttribute(Name = "pgnShowTies", Description = "pgdShowTies", Category = "pgcAppearance")]
        [ForceLoadAttribute]
        public bool ShowTies
        {
            get { return DisplayAsNativePoint; }
            // The flag is written to the renderable and the style is then reapplied. With no
            // R2DFlatTie attached the write is dropped and the getter keeps returning false, but
            // the control-point style is still reapplied.
            set { DisplayAsNativePoint = value; OnDisplayChanged(); }
        }

        [EditableAttribute(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance", ReadOnly = true)]
        public QUADATO.Harness.MathLib.Styling.FlexColor TieColor
        {
            // Read-only mirror of the base color, and assignments are discarded. ShowProperty
            // shows it only when ties are shown.
            get => base.Color;
            set { }
        }

        [ApiProperty(ApiName = "Size",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/TieSize/*",
            PropertyType = QUADATO.Harness.CodeGenAttributes.ApiPropertyType.LengthProperty, IsReadOnly = false, DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read, Style = QUADATO.Harness.CodeGenAttributes.PropertyStyle.Calculated, DerivationCase = QUADATO.Harness.CodeGenAttributes.MemberDerivationCase.Direct)]
        [EditableAttribute(Name = "pgnSize", Description = "pgdSize", Category = "pgcAdvanced", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.LENGTH, ReadOnly = true)]
        public QUADATO.Harness.Core.Props.ValueHolder TieSize_VH
        {
            get => Size_VH;
            set { }
        }

        [ApiProperty(ApiName = "TieWidth",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/TieWidth/*",
            PropertyType = QUADATO.Harness.CodeGenAttributes.ApiPropertyType.LengthProperty, IsReadOnly = true, DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read)]
        [EditableAttribute(Name = "pgnWidth", Description = "pgdWidth", Category = "pgcGeneral", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.LENGTH, ReadOnly = true)]
        public QUADATO.Harness.Core.Props.ValueHolder TieWidth
        {
            get
            {
                // Gives ValueHolder.Invalid when the library entity is not a Tie, as
                // TieMaxDiameter_UI does.
                if (GetLibEntity() is QUADATO.Harness.Core.LibEntities.Tie tie)
                    return tie.Width.ValueHolder;

                return QUADATO.Harness.Core.Props.ValueHolder.Invalid;
            }
            set { }
        }

        [ApiProperty(ApiName = "MaxDiameter",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/MaxDiameter/*",
            PropertyType = QUADATO.Harness.CodeGenAttributes.ApiPropertyType.LengthProperty, IsReadOnly = true, DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read)]
        [EditableAttribute(Name = "pgnMaxDiameter", Description = "pgdMaxDiameter", Category = "pgcGeneral", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.LENGTH, ReadOnly = true)]
        public QUADATO.Harness.Core.Props.ValueHolder TieMaxDiameter_UI
        {
            get
            {
                if (GetLibEntity() is QUADATO.Harness.Core.LibEntities.Tie tie)
                    return tie.MaxBundleDiameter.ValueHolder;

                return QUADATO.Harness.Core.Props.ValueHolder.Invalid;
            }
            set { }
        }

        [QUADATO.Harness.Core.Attributes.EditableAttribute(Name = "pgnSelectable", Description = "pgdSelectable", Category =
 "pgcGeneral")]
        public override bool Selectable
        {
            get => base.Selectable;
            set => base.Selectable = value;
        }
        #endregion "Members"


        public OccNFlatTiePoint()
        {
            // Used when the point is rebuilt from storage. It registers the handler that reads
            // connecting points stored under "cpts".
            _treeNodeVisible = true;
            InitializeRemovedFields();
        }

        public OccNFlatTiePoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccTieFlat occTieFlatPt)
            : base(nailboard, occTieFlatPt)
        {
            // The library identity is copied from the source tie. Connecting points are taken only
            // when its library entity is a Tie; otherwise they stay null and no tie symbol gets
            // placed in ArrangeRelationPoints.
            _libID = occTieFlatPt.LibID;
            _libVersion = occTieFlatPt.LibVersion;
            _elOptions = new List<string>(occTieFlatPt.ElOptions.ElOptionsIds);
            _supplierID = occTieFlatPt.SupplierID;
            if (occTieFlatPt.GetLibEntity() is QUADATO.Harness.Core.LibEntities.Tie connLE)
            {
                _connectingPoints = connLE.ConnectingPoints;
            }
            // The tie's width becomes the renderable's radius.
            _initRadius = occTieFlatPt.Width;
            _initColor = occTieFlatPt.Color;
            _initTieView = nailboard.CurrentDisplayConfiguration.CableTie.Place;
            _treeNodeVisible = true;
            _type = OCC_TYPE.nFLAT_TIE;
            InitializeRemovedFields();
        }

        private void InitializeRemovedFields()
        {
            // A value found under the field key "cpts" as a List<ConnectingPointInfo> is wrapped
            // into a ConnectingPointInfoInfoList and stored in _connectingPoints.
            Extension.AddRemovedField(this, "cpts", typeof(List<ConnectingPointInfo>), (value) => 
            _connectingPoints = new ConnectingPointInfoInfoList((List<ConnectingPointInfo>)value), null);
        }

        public override bool DisplayAsNativePoint
        {
            get
            {
                // Reads and writes the renderable's TieView. With no R2DFlatTie attached, it reads
                // false and ignores writes.
                R2DFlatTie tieRndr = GetRenderable() as R2DFlatTie;
                return (tieRndr != null) && tieRndr.TieView;
            }
            set
            {
                R2DFlatTie tieRndr = GetRenderable() as R2DFlatTie;
                if (tieRndr != null)
                {
                    tieRndr.TieView = value;
                }
            }
        }

        public override void Create2DRenderable(IRenderable parentRndr, QUADATO.Harness.Graphics.Operators.ZOrderManager zorderMan)
        {
            var rndr = new R2DFlatTie(_initCenter, GetControlPointSize(), _initTieView, _initRadius, _initColor, true);
            parentRndr.Add(rndr);
            AddRenderable(rndr);
            AssignLayer(zorderMan);
        }

        public override void ArrangeRelationPoints(OccNFlatCable occFCable, string senderPointId,
                                                   float senderAngle, float senderObesity, int senderOrient, bool senderDraw1stWire, int myPtInd,
                                                   Point3 myPosition)
        {
            base.ArrangeRelationPoints(occFCable, senderPointId, senderAngle, senderObesity, senderOrient,
                                       senderDraw1stWire, myPtInd, myPosition);
            // For each slaved symbol with a matching connecting point, the translation places that
            // connecting point on the tie center, and the rotation is the cable angle at this
            // point minus the connecting point's rotation. For example, center (10,5,0) and point
            // position (2,1,0) give (8,4,0), and an angle of 90 with a rotation of 30 gives 60.
            // Symbols with no match are left where they are.
            Point3 pos = Center;
            foreach (OccNTieSymbol gPart in Nailboard.GetSlavedOccs<OccNTieSymbol, OccNTieSymbol>(this))
            {
                ConnectingPointInfo cpInfo = GetConnectingPointInfo(gPart.LibPrevId);
                if (cpInfo != null)
                {
                    gPart.TranslationP3 = pos - cpInfo.Position;
                    float newRotZ = occFCable.GetAngleToNextPt(_ID, pos);
                    gPart.RotationZ = newRotZ - cpInfo.Rotation;
                }
            }
        }


        public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
        {
            // The cast goes through object, and it throws when occ is not an OccNFlatTiePoint.
            // Ties are switched off on both points during the base update, then this point gets
            // occ's earlier value while occ keeps false.
            bool showTies = ((OccNFlatTiePoint)(object)occ).ShowTies;
            ShowTies = false;
            ((OccNFlatTiePoint)(object)occ).ShowTies = false;
            base.UpdateMeByOcc(occ, data);
            ShowTies = showTies;
        }

        public override QUADATO.Harness.MathLib.Point3 GetHookUpDefaultPosition()
        {
            // The default hook-up position is the tie center itself.
            return Center;
        }

        public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc() => this;

        public override void CorrectPosition(Point3 correction)
        {
            if (_initDState == DerivationState.Arranged)
            {
                // Slaved tie symbols move by the same correction, only in the Arranged state,
                // before the base moves this point.
                foreach (OccNTieSymbol gPart in Nailboard.GetSlavedOccs<OccNTieSymbol, OccNTieSymbol>(this))
                {
                    gPart.TranslationP3 += correction;
                }
            }
            base.CorrectPosition(correction);
        }

        public override bool ShowProperty(string name)
        {
           // Library properties always show. Color and Size_VH show only when ties are hidden, and
           // TieColor and TieSize_VH only when they are shown, so exactly one pair is visible.
           if (IsMyLibraryProperty(name, true, true)) return true;
           if ((name == "Color") || (name == "Size_VH"))
                return !ShowTies;

            if ((name == "TieColor") || (name == "TieSize_VH"))
                return ShowTies;

            return base.ShowProperty(name);
        }

        protected override LineStyleSettingsItem GetNativePointDisplayConfiguration(NailboardDisplayConfiguration dConf)
        {
            return dConf.CableTie;
        }

        public ConnectingPointInfo GetConnectingPointInfo(string prevId)
        {
            // Returns the first entry whose View equals prevId, or null when there is no list or
            // no match.
            if (_connectingPoints == null) return null;
            foreach (ConnectingPointInfo cp in _connectingPoints)
            {
                if (cp.View == prevId)
                    return cp;
            }
            return null;
        }

        #region --> ILibObject Access
        public string GetLibKey()
        {
            // Joins the three parts with "#"; for example, "T1", "2" and "S" give "T1#2#S".
            return _libID + "#" + _libVersion + "#" + _supplierID;
        }
        #endregion

        public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
        {
            // The slaved tie symbols come first and the tie itself is added last.
            List<IDrawingGraphicalOccurrence> parents = new List<IDrawingGraphicalOccurrence>();
            foreach (OccNTieSymbol tieSymbol in Nailboard.GetSlavedOccs<OccNTieSymbol, OccNTieSymbol>(this))
            {
                parents.Add(tieSymbol);
            }
            parents.Add(this);
            return parents;
        }
    }
}
