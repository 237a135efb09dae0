/*
 * Places a library label on a nailboard as a control point and manages the label symbols slaved to
 * it. The second constructor copies the library identity, connecting points, width and the initial
 * radius, color, text and view from an OccLabel. Create2DRenderable later uses those init fields
 * to build an R2DLabel next to the point, so it must run after that constructor. Once the R2DLabel
 * exists, most label properties (text, font, text center, label view) are read from and written to
 * it through GetRenderable, and fall back to defaults while there is none. Slaved OccNLabelSymbol
 * items are matched to connecting points by LibPrevId when they are positioned, and ShowProperty
 * swaps editable and read-only grid entries according to ShowLabels.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Props.Collections;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.Graphics.Renderables.Nailboard;
    using QUADATO.Harness.CodeGenAttributes;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.MathLib.Utils;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
    using QUADATO.Harness.ProjectCore.Organization;
    using System.Collections.Generic;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Core.Interfaces;
    using System;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;


    /// <summary>
    /// The occurrence type represents a label point on a nailboard. It carries the text, color, font
    /// and text position of a library label and holds the label symbols attached to it.
    /// </summary>
    [Serializable]
    [ApiClass(ApiName = "OccNbLabel", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Width_VH", "AvoidApplyDisplayConfiguration" })]
    [SerializedClass("o2_labpt")]
    public class OccNLabelPoint : OccNControlPointConfigurable, Interfaces.IOccNLabelPoint, IDrawingLibraryPart
    {
        #region Constants

        #region Constants
        // Fixed gap added to the radius-based distance when Create2DRenderable places the label
        // text away from the point.
        private const float labelDistance = 0.005f;
        #endregion        
        #endregion

        #region Init fields
        // The init fields are set only by the constructor that takes an OccLabel and are not
        // persisted; they feed Create2DRenderable alone.
        [NonSerialized]
        private bool _initLabelView;
        [NonSerialized]
        private FlexColor _initColor = default(FlexColor);
        [NonSerialized]
        private string _initText;
        #endregion

        #region Fields
        // Unit list that TextCenter_VH uses to convert between the renderable's TextCenter and a
        // ValueHolderList, in both directions.
        [Serialized("txtcu")]
        protected BaseTransform2DVHSyncRenderable.Unit2List _TextCenter_U;
        // Persisted under the key "pts2"; older data stored under "pts" is mapped in by
        // InitializeRemovedFields.
        [Serialized("pts2")]
        protected ConnectingPointInfoInfoList _connectingPoints = default(ConnectingPointInfoInfoList);
        // Copied from the source OccLabel's Width_VH, and passed as a float to the R2DLabel as its
        // width.
        [Serialized("lwidth")]
        protected ValueHolder _labelWidth = default(ValueHolder);
        // Taken from the source OccLabel at construction; the CustomizedText setter does not
        // change it.
        [Serialized("lbltxtcust")]
        protected bool _customizedText;
        #endregion

        #region Properties
        /// <summary>
        /// Gets and sets whether to show labels.
        /// </summary>
        [ApiProperty(ApiName = "ShowLabels", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ShowLabels/*",
          PropertyType = "BooleanProperty",
          IsReadOnly = false, DataRequest = ApiDataReaderRequest.None)]
        [ForceLoad()]
        [Editable(Name = "pgnShowLabels", Description = "pgdShowLabels", Category = "pgcAppearance")]
        public bool ShowLabels
        {
            // Mirrors DisplayAsNativePoint, which is the R2DLabel's LabelView, so it is false
            // while no renderable exists.
            get { return DisplayAsNativePoint; }
            set
            {
                DisplayAsNativePoint = value;
                // Raises the display-changed notification after the view switch so that listeners
                // see the new state.
                this.OnDisplayChanged();
            }
        }

        /// <summary>
        /// Gets the label text.
        /// </summary>
        [ApiProperty(ApiName = "LabelText", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LabelText/*",
          PropertyType = "TextProperty", Style = PropertyStyle.Optional,
          IsReadOnly = true, DataRequest = ApiDataReaderRequest.None)]
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlLabelText, QUADATO.Harness.Designer", Name = "pgnLabelText", Description = "pgdLabelText", Category = "pgcGeneral", ReadOnly = true)]
        public OccNLabelPoint LabelTextPG
        {
            // Returns the occurrence itself, so that the custom label-text editor receives the
            // whole label and not just a string.
            get { return this; }
        }

        /// <summary>
        /// Gets the label text.
        /// </summary>
        public string LabelText
        {
            get
            {
				// The text is read from the renderable, so it is empty until Create2DRenderable
				// has run.
				R2DLabel lbl = GetRenderable() as R2DLabel;
				if (lbl == null) return String.Empty;
                return lbl.LabelText;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets the customized flag for the text.
        /// </summary>
        [ApiProperty(ApiName = "CustomizedText", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CustomizedText/*",
          PropertyType = "BooleanProperty",
          IsReadOnly = true, DataRequest = ApiDataReaderRequest.None)]
        public bool CustomizedText
        {
            get { return _customizedText; }
            set
            {
            }
        }

        /// <summary>
        /// Gets and sets the color.
        /// </summary>
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
        public FlexColor LabelColor
        {
            // Forwards to the base Color; ShowProperty shows this editable entry only while
            // ShowLabels is false.
            get { return this.Color; }
            set
            {
                this.Color = value;
            }
        }

        // Read-only twin of LabelColor, shown in place of it while ShowLabels is true.
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
        public FlexColor LabelColor_RO
        {
            get
            {
                return LabelColor;
            }
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        [ApiProperty(ApiName = "Size", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LabelSize/*",
          PropertyType = "LengthProperty", Style = PropertyStyle.Optional,
          IsReadOnly = false, DataRequest = ApiDataReaderRequest.None,
          DerivationCase = MemberDerivationCase.Both)]
        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder LabelSize_VH
        {
            // Alias of Size_VH, listed in the grid only while ShowLabels is true.
            get { return Size_VH; }
        }

        /// <summary>
        /// Gets and sets the label text center.
        /// </summary>
        [ApiProperty(ApiName = "LabelTextPosition", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LabelTextPosition/*",
          PropertyType = "Transform2DProperty<LengthProperty>", Style = PropertyStyle.Optional,
          IsReadOnly = false, DataRequest = ApiDataReaderRequest.None)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPosition", Description = "pgdPosition", Category = "pgcPosition", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.CompoundItem)]
        [ForceRefresh()]
        public ValueHolderList TextCenter_VH
        {
            // Converts the R2DLabel's TextCenter through _TextCenter_U; without a renderable the
            // getter returns null and the setter does nothing.
            get
            {
                R2DLabel label = GetRenderable() as R2DLabel;
                if (label != null)
                    return (ToValueHolderList(label.TextCenter, _TextCenter_U));
                return null;
            }
            set
            {
                R2DLabel label = GetRenderable() as R2DLabel;
                if (label != null)
                    label.TextCenter = (FromValueHolderList(value, _TextCenter_U));
            }
        }

        /// <summary>
        /// Gets and sets the font.
        /// </summary>
        [ApiProperty(ApiName = "LabelFont", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LabelFont/*",
          PropertyType = "ApiFont", Style = PropertyStyle.Optional,
          IsReadOnly = false, DataRequest = ApiDataReaderRequest.None)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
        public FlexFont FontUI
        {
            // Falls back to FlexFont.Default when no R2DLabel exists; the setter is ignored in
            // that case.
            get
            {
				R2DLabel label = GetRenderable() as R2DLabel;
				if (label != null)
					return label.LabelFont;
				return FlexFont.Default;
            }
            set
            {
				R2DLabel label = GetRenderable() as R2DLabel;
				if (label != null)
					label.LabelFont = value;
            }
        }

        // Read-only twin of FontUI, shown while ShowLabels is false.
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
        public FlexFont FontUI_RO
        {
            get
            {
                return FontUI;
            }
        }

        /// <summary>
        /// Gets the label width.
        /// </summary>
        [ApiProperty(ApiName = "LabelWidth", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LabelWidth/*",
          PropertyType = "LengthProperty",
          IsReadOnly = true, DataRequest = ApiDataReaderRequest.None)]
        [Editable(Name = "pgnWidth", Description = "pgdWidth", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder LabelWidth
        {
            get
            {
                // A width that was never set is reported as ValueHolder.Invalid rather than null.
                if (_labelWidth == null)
                {
                    return ValueHolder.Invalid;
                }
                return _labelWidth;
            }
        }

        /// <summary>
        /// Gets and sets a value indicating whether the constituent object is selectable.
        /// </summary>
        [Editable(Name = "pgnSelectable", Description = "pgdSelectable", Category = "pgcGeneral")]
        public override bool Selectable
        {
            get { return base.Selectable; }
            set { base.Selectable = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public OccNLabelPoint() : base()
        {
            // Leaves the connecting points null, so GetConnectingPointInfo returns null until they
            // are restored from persisted data.
            _treeNodeVisible = true;
            _connectingPoints = null;
            _labelWidth = ValueHolder.Invalid;
            // Registers the mapping for the legacy "pts" field in both constructors.
            InitializeRemovedFields();
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="nailboard">defines the nailboard</param>
        /// <param name="inputs">defines the 2D-controller inputs</param>
        /// <param name="occLabel">defines the occurrence label</param>
        public OccNLabelPoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccLabel occLabel) : base(nailboard, occLabel)
        {
            // Library id, version and supplier are copied here because GetLibKey builds its key
            // from exactly these three fields.
            _libID = occLabel.LibID;
            _libVersion = occLabel.LibVersion;
            _elOptions = new List<string>(occLabel.ElOptions.ElOptionsIds);
            _supplierID = occLabel.SupplierID;
            // If the library entity is not a Label, the connecting points keep their default value
            // and no lookup ever matches.
            Label lblLibrary = occLabel.GetLibEntity() as Label;
            if (lblLibrary != null)
            {
                _connectingPoints = lblLibrary.ConnectingPoints;
                // An empty connecting-point list makes the library pool correct the label's CN
                // info, after which the list is read again; if it is still empty, it stays empty.
                if (_connectingPoints.Count == 0)
                {
                    ParentOrganizer.LibraryPool.CorrectCNInfo(ParentOrganizer, lblLibrary);
                    _connectingPoints = lblLibrary.ConnectingPoints;
                }
            }
            _TextCenter_U = new BaseTransform2DVHSyncRenderable.Unit2List();
            _labelWidth = occLabel.Width_VH.Clone();
            _initRadius = occLabel.Radius;
            _initColor = occLabel.Color;
            _customizedText = occLabel.CustomizedText;
            _initText = occLabel.LabelText;
            // The initial label view comes from the nailboard's current display configuration
            // (Label.Place), not from the source OccLabel.
            _initLabelView = nailboard.CurrentDisplayConfiguration.Label.Place;
            _treeNodeVisible = true;
            _type = OCC_TYPE.nLABEL;
            InitializeRemovedFields();
        }

        /// <summary>
        /// Сreates the label in the same way as if it was created before this migration
        /// </summary>
        private void InitializeRemovedFields()
        {
            // Wraps a legacy List<ConnectingPointInfo> found under "pts" into the list type now
            // used for "pts2".
            this.AddRemovedField("pts", typeof(List<ConnectingPointInfo>), value => _connectingPoints = new ConnectingPointInfoInfoList((List<ConnectingPointInfo>)value));
        }
        #endregion

        #region Other Functions

        /// <summary>
        /// Gets or sets whether the object is displayed as a native point.
        /// </summary>
        public override bool DisplayAsNativePoint
        {
            get
            {
				// Without a renderable the point reports false, and setting it has no effect.
				R2DLabel label = GetRenderable() as R2DLabel;
				if (label != null)
					return label.LabelView;
				return false;
            }
            set
            {
				R2DLabel label = GetRenderable() as R2DLabel;
				if (label != null)
                {
					// Grip points are cleared before the view changes and shown again afterwards,
					// so the grips on screen match the new LabelView.
					label.ClearGripPoints(this.Nailboard.CurrentView.GripPoints);
					label.LabelView = value;
					label.ShowGripPoints(this.Nailboard.CurrentView.GripPoints);
				}
            }
        }

        /// <summary>
        /// Create the 2d-renderable for this occurrence
        /// </summary>
        /// <param name="parentRndr">defines the parent renderable</param>
        /// <param name="zorderMan">defines the z-order manager</param>
        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
        {
            // The direction comes from the first master control path at this point; without a path
            // it is the X axis and the path thickness stays 0.
            Vector3 vTgt;
            float cPathThkn = 0;

            OccNControlPath cPath = ParentOrganizer.GetMasterOccsFirst(this, typeof(OccNControlPath)) as OccNControlPath;
            if (cPath == null)
            {
                vTgt = Vector3.UnitX;
            }
            else
            {
                vTgt = cPath.GetPointSegmentVector(ID);
                cPathThkn = cPath.Obesity;
            }
            // The first free space gives the direction for the text; if there are none, it is half
            // pi.
            List<float> freeSpaces = GetFreeSpacesBySize();
            float freeVc = freeSpaces.Count > 0 ? freeSpaces[0] : MathUtils.HALF_PI;

            float angle = Math2D.GetAngleFromXAxis(Point3.Zero, vTgt.ToPoint3());

            // The distance from the center is labelDistance + (2.5 + |2.5·cos(freeVc)|)·radius.
            // For example, with freeVc = π/2 and radius 1 it is 0.005 + 2.5 = 2.505, and with
            // freeVc = 0 it is 0.005 + 5 = 5.005.
            Point3 location = Math2D.GetRelativePoint(_initCenter, (labelDistance + ((2.5f + (MathUtils.Abs(2.5f * MathUtils.Cos(freeVc))))) * _initRadius), freeVc);
    
            // Builds the label from the init fields, the project's default 2D text font, the label
            // width, the path angle and the path thickness.
            R2DLabel labelRndr = new R2DLabel(_initCenter, GetControlPointSize(), _initLabelView, _initRadius, location, _initText, ParentOrganizer.Project.Settings.DefaultTextFont2D, _initColor, (float)_labelWidth.NumVal, angle, cPathThkn, true);

            // The renderable is attached to its parent and registered on this occurrence before
            // the z-order layer is assigned.
            parentRndr.Add(labelRndr);
            AddRenderable(labelRndr);
            AssignLayer(zorderMan);
        }

        // After the base arrangement, each slaved symbol that has a matching connecting point is
        // moved to the label center offset by that point. For example, a center at (10,5) and a
        // point position at (1,0) give a translation of (9,5). If a first point relation exists,
        // the symbol is also turned toward that control point, less the connecting point's
        // rotation. Symbols without a match are left as they are.
        public override void ArrangeRelationPoints(string senderPointId, float senderAngle, PreferedPlane prefPlane, Point3 myPosition, string inCPathId, ArrangeType arrangeType)
        {
            base.ArrangeRelationPoints(senderPointId, senderAngle, prefPlane, myPosition, inCPathId, arrangeType);
            Point3 lblCenter = this.Center;
            foreach (OccNLabelSymbol descendant in Nailboard.GetSlavedOccs<OccNLabelSymbol, OccNLabelSymbol>(this))
            {
                ConnectingPointInfo pt = GetConnectingPointInfo(descendant.LibPrevId);
                if (pt != null)
                {
                    descendant.TranslationP3 = lblCenter - pt.Position;
                    if (_ptRels.Count > 0)
                    {
                        OccNControlPoint ctrlPt = SelfControler<BaseOccurrence>.FindInstance(_ptRels[0].PointId) as OccNControlPoint;
                        if (ctrlPt != null)
                        {
                            descendant.RotationZ = Math2D.GetAngleFromXAxis(lblCenter, ctrlPt.Center) - pt.Rotation;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the data of this item. The source is another library item.
        /// </summary>
        /// <param name="occ">defines the occurrence to be updated by</param>
        /// <param name="data">defines the temporary data used for updating</param>
        public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
        {
            // The source's ShowLabels is captured, then labels are switched off on both items
            // during the base update; only this item gets the value back, and the source is left
            // at false.
            bool showLabel = ((OccNLabelPoint)occ).ShowLabels;
            this.ShowLabels = false;
            ((OccNLabelPoint)occ).ShowLabels = false;

            base.UpdateMeByOcc(occ, data);

            this.ShowLabels = showLabel;

            // Font and text offset are copied after the base update, so they are not overwritten
            // by it.
            this.FontUI = ((OccNLabelPoint)occ).FontUI;
            CopyTextPosition(occ);
        }

        /// <summary>
        /// Dynamically gets a value indicating whether the specified property should be shown.
        /// </summary>
        /// <param name="name">defines the name of the property to determine whether it should be shown or not</param>
        /// <returns>returns true if the specified property should be shown; otherwise, false</returns>
        public override bool ShowProperty(string name)
        {
            // Library properties, Width_VH and LinePattern are always shown; the pairs below show
            // either an editable or a read-only entry depending on ShowLabels.
            if (IsMyLibraryProperty(name, true, true))
            {
                return true;
            }
            if ("Width_VH" == name)
            {
                return true;
            }
            if ("LinePattern" == name)
            {
                return true;
            }

            if (name == "Size_VH_RO")
            {
                return ShowLabels;
            }
            if (name == "Size_VH")
            {
                return !ShowLabels;
            }

            if (name == "LabelColor")
            {
                return !ShowLabels;
            }
            if (name == "LabelColor_RO")
            {
                return ShowLabels;
            }

            if (name == "LabelSize_VH")
            {
                return ShowLabels;
            }
            if (name == "TextCenter_VH")
            {
                return ShowLabels;
            }

            if (name == "FontUI")
            {
                return ShowLabels;
            }
            if (name == "FontUI_RO")
            {
                return !ShowLabels;
            }

            return base.ShowProperty(name);
        }


        /// <summary>
        /// Corrects position of this control point.
        /// </summary>
        /// <param name="correction">defines the correction vector</param> 
        public override void CorrectPosition(Point3 correction)
        {
            // Slaved symbols are moved by the same correction only when the initial derivation
            // state is Arranged; the point itself is always moved by the base.
            if (_initDState == DerivationState.Arranged)
            {
                var descendants = Nailboard.GetSlavedOccs<OccNLabelSymbol, OccNLabelSymbol>(this);
                foreach (var descendant in descendants)
                {
                    descendant.TranslationP3 += correction;
                }
            }
            base.CorrectPosition(correction);
        }

        /// <summary>
        /// Gets default position for hooking-up on this occurrence.
        /// </summary>
        /// <returns>returns the default position</returns>
        public override Point3 GetHookUpDefaultPosition()
        {
            // Hook-ups attach at the label point's center.
            return Center;
        }

        // The label point is its own BOM annotation master.
        public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
        {
            return this;
        }


        // After the base configuration is applied, the label font is taken from the nailboard
        // configuration's Label settings.
        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);
            FontUI = style.AsNailboardDisplayConfiguration.Label.Font;
        }

        // The native-point line style comes from the Label item of the nailboard configuration.
        protected override LineStyleSettingsItem GetNativePointDisplayConfiguration(NailboardDisplayConfiguration dConf)
        {
            return dConf.Label;
        }

        /// <summary>
        /// Gets a corresponding <see cref="ConnectingPointInfo"/> according to the previous <see cref="OccNLabelSymbol"/> item id
        /// </summary>        
        public ConnectingPointInfo GetConnectingPointInfo(string prevId)
        {
            // Returns the first connecting point whose View equals prevId, or null when the list
            // is null or nothing matches.
            if (_connectingPoints == null)
                return null;
            foreach (var pt in _connectingPoints)
            {
                if (pt.View == prevId)
                    return pt;
            }
            return null;
        }

        // Keeps the text's offset from the center. For example, an old center at (0,0) with text
        // at (3,1) and a new center at (10,10) put the new text at (13,11). Nothing happens if
        // either label has no R2DLabel.
        private void CopyTextPosition(OccBaseNailWorkBunch oldLabel)
        {
			R2DLabel oldLabelRndr = oldLabel.GetRenderable() as R2DLabel;
			R2DLabel newLabelRndr = GetRenderable() as R2DLabel;
			if(oldLabelRndr != null && newLabelRndr != null)
            {
				Vector2 distance = new Vector2(oldLabelRndr.Center, oldLabelRndr.TextCenter);
				newLabelRndr.TextCenter = newLabelRndr.Center + distance.ToVector3();
			}
		}

        // Key in the form id#version#supplier.
        public string GetLibKey()
        {
            return _libID + "#" + _libVersion.ToString() + "#" + _supplierID;
        }

        // Returns the slaved symbols first and this label point last.
        public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
        {
            List<IDrawingGraphicalOccurrence> parentOccs = new List<IDrawingGraphicalOccurrence>();
            var slaves = Nailboard.GetSlavedOccs<OccNLabelSymbol, OccNLabelSymbol>(this);
            foreach (OccNLabelSymbol es in slaves)
            {
                parentOccs.Add(es);
            }
            parentOccs.Add(this);
            return parentOccs;
        }
        #endregion
    }
}
