/*
 * Represents a cable tie as a control point on a nailboard. The constructor copies library
 * identity, connecting points, radius, colour and tie-view flag from a source tie, and
 * Create2DRenderable turns those into an R2DTie renderable that later holds the live display
 * state. Slaved OccNTieSymbol occurrences follow this point. ArrangeRelationPoints places and
 * rotates each one from the connecting point whose View equals the symbol's LibPrevId, and
 * CorrectPosition shifts them by the same offset. ShowTies decides which colour and size entries
 * the property grid offers.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.PlatformCore.Interfaces;

using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

using QUADATO.Harness.Graphics.Renderables.Nailboard;

using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;

using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;

using Drg = QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using Des = QUADATO.Harness.ProjectCore.Occurrences.Designer;

using CodeGenAttribute = QUADATO.Harness.CodeGenAttributes.ApiClassAttribute;
using ApiMemberAttribute = QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [CodeGen(ApiName = @"OccNbCableTie", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Drawing)]
    [CodeGenAttributes.ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { @"Width_VH", @"AvoidApplyDisplayConfiguration" })]
    [SerializedClass("o2_tiept")]
    public class OccNTiePoint : OccNControlPointConfigurable, IOccNTiePoint, IDrawingLibraryPart, ILibraryPart, IOccurrence, QUADATO.Harness.Core.Relations.IRelationTarget, ICloneable, ISelectable<BaseOccurrence>, ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, IIDentifiable, IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, INameable, IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IDerivedDrawingOccurrence, IDrawingOccurrence, ILib2DViewOccurrence, IOccTie, IDecorableOccurrence, IUVPNBTie, IUVPNBLibOccurrence, IUVPNBOccurrence
    {
        // Tie-view flag captured at construction and handed to the renderable; it is not
        // serialized, so only construction from a source tie sets it.
        [NonSerialized]
        private bool _initTieView = false;
        [NonSerialized]
        private FlexColor _initColor;
        #region Serialized Fields
        // Connecting points of the library tie, matched by View against a symbol's LibPrevId in
        // GetConnectingPointInfo; stays null when the source tie has no Tie library entity.
        [Serialized("pts2")]
        protected ConnectingPointInfoInfoList _connectingPoints = null;
        #endregion 

        #region Api Properties
        /// <summary>
        /// Defines if the cable tie will be shown as a native point or as a symbol
        /// </summary>
        [ApiMember(ApiName = @"ShowCableTies", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/ShowCableTies/*", PropertyType = @"BooleanProperty", IsReadOnly = false, DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.LibraryData)]
        [Editable(Name = @"pgnShowTies", Description = @"pgdShowTies", Category = @"pgcAppearance")]
        [ForceLoad]
        public bool ShowTies
        {
            get { return DisplayAsNativePoint; }
            // Writes through DisplayAsNativePoint to the renderable, then raises OnDisplayChanged
            // so dependent display state reacts; without a renderable the value is dropped.
            set 
            {
                DisplayAsNativePoint = value;
                OnDisplayChanged();
            }
        }
        [Editable(Name = @"pgnColor", Description = @"pgdColor", Category = "pgcAppearance")]
        public FlexColor TieColor { get { return base.Color; } set { base.Color = value; } }
        [Editable(Name = @"pgnColor", Description = @"pgdColor", Category = "pgcAppearance")]
        public FlexColor TieColor_RO { get { return TieColor; } }
        /// <summary>
        /// Contains the Size of a Cabletie
        /// </summary>
        [ApiMember(ApiName = @"Size", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/TieSize/*", PropertyType = @"LengthProperty", IsReadOnly = false, DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.LibraryData, Style = CodeGenAttributes.PropertyStyle.Default, DerivationCase = CodeGenAttributes.MemberDerivationCase.Both)]
        [Editable(Name = @"pgnSize", Description = @"pgdSize", Category = @"pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH,ReadOnly=true)]

        public ValueHolder TieSize_VH { get { return Size_VH; } set { } }

        /// <summary>
        /// Contains the Width of a Cabletie
        /// </summary>
        [ApiMember(ApiName = @"TieWidth", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/TieWidth/*", PropertyType = @"LengthProperty", IsReadOnly = true, DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.LibraryData)]
        [Editable(Name = @"pgnWidth", Description = @"pgdWidth", Category = @"pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder TieWidth
        {
            get
            {
                // Read from the library entity on every call; if the entity is missing or not a
                // Tie, the result is ValueHolder.Invalid rather than null.
                Core.LibEntities.Tie tie = GetLibEntity() as Core.LibEntities.Tie;
                if (tie != null)
                {
                    return tie.Width.ValueHolder;
                }
                else
                {
                    return ValueHolder.Invalid;
                }                
            }
        }
        /// <summary>
        /// Contains the max bundle diameter of a Cabletie
        /// </summary>
        [ApiMember(ApiName = @"MaxDiameter", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/MaxDiameter/*", PropertyType = @"LengthProperty", IsReadOnly = true, DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.LibraryData)]
        [Editable(Name = @"pgnMaxDiameter", Description = @"pgdMaxDiameter", Category = @"pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly=true)]
        public ValueHolder TieMaxDiameter_UI
        {
            get
            {
                Core.LibEntities.Tie tie = GetLibEntity() as Core.LibEntities.Tie;
                if (tie != null)
                {
                    return tie.MaxBundleDiameter.ValueHolder;
                }
                else
                {
                    return ValueHolder.Invalid;
                }
            }
            set { }
        }

        [Editable(Name = @"pgnSelectable", Description = @"pgdSelectable", Category = "pgcGeneral")]
        public override bool Selectable
        {
            get { return base.Selectable; }
            set { base.Selectable = value; }
        }
        #endregion end APIProperties

        public OccNTiePoint()
        {
            _treeNodeVisible = true;
            _connectingPoints = null;
            // Must run in every constructor so that loading data that carries the "pts" field
            // still fills _connectingPoints.
            InitializeRemovedFields();
        }

        public OccNTiePoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccTie occTie)
            : base(nailboard, occTie)
        {
            _libID = occTie.LibID;
            _libVersion = occTie.LibVersion;
            _elOptions = new List<string>(occTie.ElOptions.ElOptionsIds);
            _supplierID = occTie.SupplierID;

            // When the library tie reports no connecting points, the library pool is asked to
            // correct the tie's connecting-point info, and the list is read again.
            Core.LibEntities.Tie tie = occTie.GetLibEntity() as Core.LibEntities.Tie;
            if (tie != null)
            {
                _connectingPoints = tie.ConnectingPoints;
                if (_connectingPoints.Count == 0)
                {
                    _organizer.LibraryPool.CorrectCNInfo(_organizer, tie);
                    _connectingPoints = tie.ConnectingPoints;
                }
            }
            _initRadius = occTie.Radius;
            _initColor = occTie.Color;
            // The initial view comes from the nailboard's current display configuration, not from
            // the source tie.
            _initTieView = nailboard.CurrentDisplayConfiguration.CableTie.Place;
            
            _treeNodeVisible = true;

            _type = OCC_TYPE.nTIE;
            InitializeRemovedFields();
        }

        private void InitializeRemovedFields()
        {
            // A "pts" value found while loading is a plain List<ConnectingPointInfo>; it is
            // wrapped in the list type that the "pts2" field uses.
            this.AddRemovedField("pts", typeof(List<ConnectingPointInfo>), (object value) => 
            {
                _connectingPoints = new ConnectingPointInfoInfoList((List<ConnectingPointInfo>)value); 
            });
        }

        #region Override
        public override bool DisplayAsNativePoint
        {
            // The state lives only on the R2DTie renderable: before Create2DRenderable runs, or
            // with another renderable type, this reads false.
            get
            {
                R2DTie tie = GetRenderable() as R2DTie;
                return tie != null && tie.TieView;
            }
            set
            {
                R2DTie tie = GetRenderable() as R2DTie;
                if (tie != null)
                    tie.TieView = value;
            }
        }

        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
        {
            OccNControlPoint prevCP = null;
            OccNControlPoint nextCP = null;
            Point3 pos = Point3.Invalid;
            GetSurroundingPoints(ref prevCP, ref nextCP);

            if (Math3D.PointOnLine(prevCP.Center,Center,nextCP.Center))
            {
                //Tie is on a line. Enough to set the position
                pos = _initCenter;
            }
            else
            {
                pos = _initCenter;
            }
            
            // All inputs except the size come from the _init fields set by the constructor, so a
            // tie built with the parameterless constructor renders with their default values.
            R2DTie tie = new R2DTie(pos, GetControlPointSize(), _initTieView, _initRadius, _initColor, true);
            parentRndr.Add(tie);
           
            // The renderable is added to the parent and registered with this occurrence before
            // AssignLayer, so the layer assignment can find it.
            AddRenderable(tie);
            AssignLayer(zorderMan);
        }

        public override void ArrangeRelationPoints(string senderPointId, float senderAngle, PreferedPlane prefPlane, Point3 myPosition, string inCPathId, ArrangeType arrangeType)
        {
            // The base call places the point first, so Center below is the new position used to
            // place the symbols.
            base.ArrangeRelationPoints(senderPointId, senderAngle, prefPlane, myPosition, inCPathId, arrangeType);
            Point3 xPos = Center;
            foreach (OccNTieSymbol symbol in Nailboard.GetSlavedOccs<OccNTieSymbol, OccNTieSymbol>(this))
            {
                ConnectingPointInfo cInfo = GetConnectingPointInfo(symbol.LibPrevId);
                if (cInfo != null)
                {
                    // Translation is Center minus the connecting point's position; for example,
                    // Center (10,5) and connecting point (2,1) give a translation of (8,4).
                    symbol.TranslationP3 = xPos - cInfo.Position;
                    // Rotation is only set when the point has a relation: it is the angle from the
                    // x axis of the line from this point to the first related control point, minus
                    // the connecting point's own rotation.
                    if (_ptRels.Count > 0)
                    {
                        OccNControlPoint otherCP = FindInstance(_ptRels[0].PointId) as OccNControlPoint;

                        if(otherCP != null)
                            symbol.RotationZ = Math2D.GetAngleFromXAxis(xPos, otherCP.Center) - cInfo.Rotation;                        
                    }
                }
            }
        }

        public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
        {
            // Both occurrences have ShowTies forced to false for the base update; afterwards this
            // point takes the source's original ShowTies value.
            bool originValue = ((OccNTiePoint)occ).ShowTies;
            ShowTies = false;
            ((OccNTiePoint)occ).ShowTies = false;
            base.UpdateMeByOcc(occ, data);
            ShowTies = originValue;
        }

        // The checks run in order: library properties, Width_VH and LinePattern are always shown.
        // For the colour and size pairs, ShowTies true shows TieColor_RO, Size_VH_RO and
        // TieSize_VH, and ShowTies false shows Color, TieColor and Size_VH. Any other name falls
        // through to the base class.
        public override bool ShowProperty(string name)
        {
            if (IsMyLibraryProperty(name, true, true))
                return true;
            if ("Width_VH" == name)
                return true;
            if ("LinePattern" == name)
                return true;
            if (name == "Color")
                return !ShowTies;
            if (name == "TieColor")
                return !ShowTies;

            if (name == "TieColor_RO")
                return ShowTies;
            if (name == "Size_VH")
                return !ShowTies;
            if (name == "Size_VH_RO")
                return ShowTies;
            if (name == "TieSize_VH")
                return ShowTies;

            return base.ShowProperty(name);
        }

        public override void CorrectPosition(Point3 correction)
        {
            // Symbols are moved by the same offset only when the initial derivation state is
            // Arranged; in other states only the point itself is corrected.
            if (_initDState == DerivationState.Arranged)
            {
                foreach (var symbol in Nailboard.GetSlavedOccs<OccNTieSymbol, OccNTieSymbol>(this))
                {
                    symbol.TranslationP3 += correction;
                }
            }

            base.CorrectPosition(correction);
        }
        #endregion End Override

        #region IOccNTiePoint Members

        public override Point3 GetHookUpDefaultPosition()
        {
            return Center;
        }

        public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
        {
            return this;
        }
        #endregion

        protected override LineStyleSettingsItem GetNativePointDisplayConfiguration(NailboardDisplayConfiguration dConf)
        {
            return dConf.CableTie;
        }

        // Returns the first connecting point whose View equals prevId; it returns null when there
        // is no list or no match.
        public ConnectingPointInfo GetConnectingPointInfo(string prevId)
        {
            if (_connectingPoints != null)
            {
                foreach (ConnectingPointInfo cInfo in _connectingPoints)
                {
                    if (cInfo.View == prevId)
                        return cInfo;
                }
            }
            return null;
        }

        public string GetLibKey()
        {
            // Joins library id, version and supplier with "#"; for example, id "A", version 3 and
            // supplier "S" give "A#3#S".
            return this._libID + "#" + this._libVersion.ToString() + "#" + this._supplierID;
        }

        public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
        {
            // The list holds the slaved tie symbols first and this point last.
            List<IDrawingGraphicalOccurrence> parents = new List<IDrawingGraphicalOccurrence>();
            foreach(OccNTieSymbol tieSymbol in Nailboard.GetSlavedOccs<OccNTieSymbol, OccNTieSymbol>(this))
                parents.Add(tieSymbol);
            parents.Add(this);
            return parents;
        }
    }
}
