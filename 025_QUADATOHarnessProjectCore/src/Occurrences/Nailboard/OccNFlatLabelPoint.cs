/*
 * Represents a labelled point on a flat cable of a nailboard. The point is built from an
 * OccLabelFlat and its library Label entity, and it keeps that part's library identity and
 * connecting points. Most label properties (text, font, text position, label view) are stored on
 * an R2DFlatLabel renderable that Create2DRenderable builds from the constructor's cached initial
 * values, so those getters return defaults until that renderable exists. Placement and position
 * corrections also move the slaved OccNLabelSymbol occurrences, using the connecting point whose
 * View matches each symbol's LibPrevId. ShowLabels decides which of the point-style or label-style
 * properties the property grid shows.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	[QUADATO.Harness.Common.Persistence.SerializedClassAttribute("o2_flabpt")]
	[QUADATO.Harness.CodeGenAttributes.ApiClassAttribute(DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.All, ApiName = "OccNbRibbonLabel")]
	[QUADATO.Harness.CodeGenAttributes.ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new string[] { "Width_VH", "AvoidApplyDisplayConfiguration" })]
	[Serializable]
	public class OccNFlatLabelPoint : OccNFlatPointConfigurable, IDrawingLibraryPart, ILibraryPart, IOccurrence, QUADATO.Harness.Core.Relations.IRelationTarget, ICloneable, QUADATO.Harness.Core.Interfaces.ISelectableHl<BaseOccurrence>, QUADATO.Harness.Core.Interfaces.ISelectable<BaseOccurrence>, QUADATO.Harness.Core.Interfaces.ITreeEntityDescriptor<BaseOccurrence>, QUADATO.Harness.Common.Interfaces.ITreeEntity<BaseOccurrence>, QUADATO.Harness.Common.Interfaces.IIDentifiable, QUADATO.Harness.Core.Interfaces.IParentOf<BaseOccurrence>, QUADATO.Harness.Core.Interfaces.IChildOf<BaseOccurrence>, QUADATO.Harness.Common.Interfaces.INameable, QUADATO.Harness.Core.Interfaces.IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IOccNLabelPoint, IDerivedDrawingOccurrence, IDrawingOccurrence, ILib2DViewOccurrence, IOccLabel, IDecorableOccurrence, IStyleableOccurrence, IGraphicalOccurrence, IDecorable, IUVPNBLabel, IUVPNBLibOccurrence, IUVPNBOccurrence, IUVPOccurrence, IUVPLibProperties
	{
		// These three non-serialized values are captured only by the parameterised constructor and
		// are read once in Create2DRenderable; after deserialization they stay at their defaults.
		[NonSerialized]
		private bool _initLabelView;
		[NonSerialized]
		private FlexColor _initColor;
		[NonSerialized]
		private string _initText;
		// Units for the two text-center coordinates, used by TextCenter_VH to convert between the
		// renderable's TextCenter and value holders.
		[QUADATO.Harness.Common.Persistence.SerializedAttribute("txtcu")]
		protected BaseTransform2DVHSyncRenderable.Unit2List _TextCenter_U;
		// Connecting points copied from the library Label entity; null when the library entity is
		// not a Label, in which case GetConnectingPointInfo returns null for every lookup.
		[QUADATO.Harness.Common.Persistence.SerializedAttribute("pts2")]
		protected ConnectingPointInfoInfoList _connectingPoints;
		// Clone of the source label's width holder, so later edits to the source do not change
		// this point's width.
		[QUADATO.Harness.Common.Persistence.SerializedAttribute("lwidth")]
		protected QUADATO.Harness.Core.Props.ValueHolder _labelWidth;
		[QUADATO.Harness.Common.Persistence.SerializedAttribute("lbltxtcust")]
		protected bool _customizedText;

		// ShowLabels is another name for DisplayAsNativePoint, which is the renderable's LabelView
		// flag.
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName = "ShowLabels", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ShowLabels/*", IsReadOnly = false, PropertyType = "BooleanProperty", DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read)]
		[QUADATO.Harness.Core.Attributes.ForceLoadAttribute()]
		[QUADATO.Harness.Core.Attributes.EditableAttribute(Name = "pgnShowLabels", Description = "pgdShowLabels", Category = "pgcAppearance")]
		public bool ShowLabels
		{
			get
			{
				return DisplayAsNativePoint;
			}
			set
			{
				DisplayAsNativePoint = value;
				// Raised after the flag changes so the display refreshes for the new mode.
				OnDisplayChanged();
			}
		}

		// Returns the occurrence itself so that the ctrlLabelText editor can read the whole label;
		// the setter discards any value.
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName = "LabelText", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LabelText/*", IsReadOnly = true, PropertyType = "TextProperty", DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read, Style = QUADATO.Harness.CodeGenAttributes.PropertyStyle.Editor)]
		[QUADATO.Harness.Core.Attributes.EditableAttribute(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlLabelText, QUADATO.Harness.Designer", Name = "pgnLabelText", Description = "pgdLabelText", Category = "pgcGeneral", ReadOnly = true)]
		public OccNFlatLabelPoint LabelTextPG
		{
			get
			{
				return this;
			}
			set
			{
			}
		}

		public string LabelText
		{
			get
			{
				// Text is read from the renderable, not from _initText, so it is empty until
				// Create2DRenderable has run.
				R2DFlatLabel label2d = GetRenderable() as R2DFlatLabel;
				if (label2d != null)
				{
					return label2d.LabelText;
				}
				return "";
			}
			set
			{
			}
		}

		// Reports the flag copied from the source label at construction; the setter discards any
		// value.
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName = "CustomizedText", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CustomizedText/*", IsReadOnly = true, PropertyType = "BooleanProperty", DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read)]
		public bool CustomizedText
		{
			get
			{
				return _customizedText;
			}
			set
			{
			}
		}


		// The label colour is the point's base colour shown under a label-specific name; the
		// setter discards any value.
		[QUADATO.Harness.Core.Attributes.EditableAttribute(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance", ReadOnly = true)]
		public FlexColor LabelColor
		{
			get
			{
				return base.Color;
			}
			set
			{
			}
		}

		public FlexColor LabelColor_RO
		{
			get
			{
				return LabelColor;
			}
		}

		// Alias of Size_VH, exposed so that ShowProperty can show it under the label name when
		// ShowLabels is true.
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName = "Size", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LabelSize/*", IsReadOnly = false, PropertyType = "LengthProperty", DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read, Style = QUADATO.Harness.CodeGenAttributes.PropertyStyle.Editor, DerivationCase = QUADATO.Harness.CodeGenAttributes.MemberDerivationCase.Direct)]
		[QUADATO.Harness.Core.Attributes.EditableAttribute(Name = "pgnSize", Description = "pgdSize", Category = "pgcAdvanced", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.LENGTH, ReadOnly = true)]
		public QUADATO.Harness.Core.Props.ValueHolder LabelSize_VH
		{
			get
			{
				return Size_VH;
			}
			set
			{
			}
		}

		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName = "LabelTextPosition", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LabelTextPosition/*", IsReadOnly = false, PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read, Style = QUADATO.Harness.CodeGenAttributes.PropertyStyle.Editor)]
		[QUADATO.Harness.Core.Attributes.ForceRefreshAttribute()]
		[QUADATO.Harness.Core.Attributes.EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPosition", Description = "pgdPosition", Category = "pgcPosition", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.LENGTH, Options = QUADATO.Harness.Core.Attributes.EditableOptions.PureEditor)]
		public ValueHolderList TextCenter_VH
		{
			get
			{
				R2DFlatLabel label2d = GetRenderable() as R2DFlatLabel;
				if (label2d != null)
				{
					// Converts the renderable's text center into value holders using the stored
					// units; returns null when there is no R2DFlatLabel.
					return ToValueHolderList(label2d.TextCenter, _TextCenter_U);
				}
				return null;
			}
			set
			{
				R2DFlatLabel label2d = GetRenderable() as R2DFlatLabel;
				if (label2d != null)
				{
					// Writing without a renderable is silently ignored.
					label2d.TextCenter = FromValueHolderList(value, _TextCenter_U);
				}
			}
		}

		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName = "LabelFont", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LabelFont/*", IsReadOnly = false, PropertyType = "ApiFont", DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read, Style = QUADATO.Harness.CodeGenAttributes.PropertyStyle.Editor)]
		[QUADATO.Harness.Core.Attributes.EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
		public FlexFont FontUI
		{
			get
			{
				R2DFlatLabel label2d = GetRenderable() as R2DFlatLabel;
				if (label2d != null)
				{
					return label2d.LabelFont;
				}
				// Falls back to FlexFont.Default until the renderable exists.
				return FlexFont.Default;
			}
			set
			{
				R2DFlatLabel label2d = GetRenderable() as R2DFlatLabel;
				if (label2d != null)
				{
					label2d.LabelFont = value;
				}
			}
		}

		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName = "LabelWidth", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LabelWidth/*", IsReadOnly = true, PropertyType = "LengthProperty", DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read)]
		[QUADATO.Harness.Core.Attributes.EditableAttribute(Name = "pgnWidth", Description = "pgdWidth", Category = "pgcGeneral", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.LENGTH, ReadOnly = true)]
		public QUADATO.Harness.Core.Props.ValueHolder LabelWidth
		{
			get
			{
				if (_labelWidth != null)
				{
					return _labelWidth;
				}
				// Returns ValueHolder.Invalid rather than null when no width was captured, as
				// happens for a deserialized instance with no stored width.
				return ValueHolder.Invalid;
			}
			set
			{
			}
		}

		[QUADATO.Harness.Core.Attributes.EditableAttribute(Name = "pgnSelectable", Description = "pgdSelectable", Category = "pgcGeneral")]
		public override bool Selectable
		{
			get
			{
				return base.Selectable;
			}
			set
			{
				base.Selectable = value;
			}
		}

		// Parameterless constructor used for deserialization; it leaves the init fields empty and
		// registers the removed-field mapping.
		public OccNFlatLabelPoint()
		{
			_treeNodeVisible = true;
			InitializeRemovedFields();
		}

		// Copies library identity, connecting points and initial appearance from the designer
		// label. The current display configuration's Label.Place decides whether the point starts
		// in label view.
		public OccNFlatLabelPoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccLabelFlat occFlatLabel) : base(nailboard, occFlatLabel)
		{
			_libID = occFlatLabel.LibID;
			_libVersion = occFlatLabel.LibVersion;
			_elOptions = new List<string>(occFlatLabel.ElOptions.ElOptionsIds);
			_supplierID = occFlatLabel.SupplierID;
			// Only a Label library entity supplies connecting points; with any other entity type
			// _connectingPoints keeps its default value.
			QUADATO.Harness.Core.LibEntities.Label libentity = occFlatLabel.GetLibEntity() as QUADATO.Harness.Core.LibEntities.Label;
			if (libentity != null)
			{
				_connectingPoints = libentity.ConnectingPoints;
			}
			_TextCenter_U = new BaseTransform2DVHSyncRenderable.Unit2List();
			_labelWidth = occFlatLabel.Width_VH.Clone();
			_initRadius = occFlatLabel.Width;
			_initColor = occFlatLabel.Color;
			_initText = occFlatLabel.LabelText;
			_customizedText = occFlatLabel.CustomizedText;
			// Sampled once at construction, so later display-configuration changes do not alter
			// this initial value.
			_initLabelView = nailboard.CurrentDisplayConfiguration.Label.Place;
			_treeNodeVisible = true;
			_type = OCC_TYPE.nFLAT_LABEL;
			InitializeRemovedFields();
		}

		// Registers a persisted field "pts" stored as a plain List<ConnectingPointInfo> and wraps
		// it into _connectingPoints when it is read. Both constructors call this method so that
		// every instance handles the field.
		private void InitializeRemovedFields()
		{
			this.AddRemovedField("pts", typeof(List<ConnectingPointInfo>), delegate(object value)
			{
				_connectingPoints = new ConnectingPointInfoInfoList((List<ConnectingPointInfo>)value);
			}, null);
		}

		public override bool DisplayAsNativePoint
		{
			get
			{
				R2DFlatLabel label2d = GetRenderable() as R2DFlatLabel;
				// False when no R2DFlatLabel renderable exists.
				return label2d != null && label2d.LabelView;
			}
			set
			{
				R2DFlatLabel label2d = GetRenderable() as R2DFlatLabel;
				if (label2d != null)
				{
					// Grip points are cleared before LabelView changes and shown again afterwards,
					// so the grips in the current view match the new display mode. The current
					// view must be an IGraphicsControl2D or the cast throws.
					label2d.ClearGripPoints(((IGraphicsControl2D)Nailboard.CurrentView).GripPoints);
					label2d.LabelView = value;
					label2d.ShowGripPoints(((IGraphicsControl2D)Nailboard.CurrentView).GripPoints);
				}
			}
		}

		// Builds the R2DFlatLabel from the cached initial values, adds it under parentRndr,
		// records it as this occurrence's renderable and assigns its layer. The label-view
		// properties work only after this method has run.
		public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
		{
			// The default text direction is pi/2 (1.5707964f). With a master cable, the direction
			// becomes the cable's angle toward the next point minus pi/2, which turns it a quarter
			// turn clockwise.
			float addAngleZ = 1.5707964f;
			float addZ = 2.5f;
			OccNFlatCable fCable = Nailboard.GetMasterOccsFirst<OccNFlatCable>(this);
			if (fCable != null)
			{
				// correct the addAngleZ after the angle between the cable and the next point is known
				addAngleZ = fCable.GetAngleToNextPt(_ID) - 1.5707964f;
			}
			// The text anchor lies at distance (|2.5*cos a| + 2.5) * _initRadius along angle a.
			// For example, with no cable a = pi/2, cos is about 0 and the distance is 2.5 radii;
			// with a = 0 the distance is 5 radii.
			Point3 pt2 = Math2D.GetRelativePoint(_initCenter, (MathUtils.Abs(addZ * MathUtils.Cos(addAngleZ)) + addZ) * _initRadius, addAngleZ);
			R2DFlatLabel label = new R2DFlatLabel(_initCenter, GetControlPointSize(null), _initLabelView,
				_initRadius, pt2, _initText, _organizer.Project.Settings.DefaultTextFont2D, _initColor,
				(float)LabelWidth.NumVal, addAngleZ, 1f, true);
			parentRndr.Add(label);
			AddRenderable(label);
			AssignLayer(zorderMan);
		}

		public override void ArrangeRelationPoints(OccNFlatCable occFCable, string senderPointId, float senderAngle, float senderObesity, int senderOrient, bool senderDraw1stWire, int myPtInd, Point3 myPosition)
		{
			base.ArrangeRelationPoints(occFCable, senderPointId, senderAngle, senderObesity, senderOrient, senderDraw1stWire, myPtInd, myPosition);

			// Center is read after base.ArrangeRelationPoints, so it is already the newly arranged
			// position.
			Point3 slavePosition = Center;
			foreach (OccNLabelSymbol labelSymbOcc in Nailboard.GetSlavedOccs<OccNLabelSymbol, OccNLabelSymbol>(this))
			{
				ConnectingPointInfo pInfo = GetConnectingPointInfo(labelSymbOcc.LibPrevId);
				if (pInfo != null)
				{
					// The translation places the symbol's connecting point on this point's center;
					// for example, Center (10,5) with connecting point (2,1) gives a translation
					// of (8,4). Symbols without a matching connecting point are left where they
					// are.
					labelSymbOcc.TranslationP3 = slavePosition - pInfo.Position;
					float angle = occFCable.GetAngleToNextPt(_ID, slavePosition);
					// The symbol is turned to follow the cable direction at this position, less
					// the connecting point's own rotation.
					labelSymbOcc.RotationZ = angle - pInfo.Rotation;
				}
			}
		}

		// Both labels are switched out of label view while the base class copies data, so the base
		// update runs on point-style renderables. Afterwards only this point's view is restored
		// from the source's earlier value, and the font is copied.
		public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
		{
			OccNFlatLabelPoint srcLblPoint = (OccNFlatLabelPoint)occ;
			bool backupShowLbls = srcLblPoint.ShowLabels;
			ShowLabels = false;
			srcLblPoint.ShowLabels = false;

			// The source is cast without a check, so occ must be an OccNFlatLabelPoint or the cast
			// throws.
			base.UpdateMeByOcc(occ, data);

			ShowLabels = backupShowLbls;

			// The font is copied after label view is restored, and it reaches only this point's
			// renderable.
			FontUI = srcLblPoint.FontUI;
		}

		// Library properties are always shown. The remaining checks show the point-style Color and
		// Size_VH only outside label view, and the label-style properties only in label view.
		public override bool ShowProperty(string name)
		{
			if (IsMyLibraryProperty(name, true, true))
			{
				return true;
			}
			if (name == "Color" || name == "Size_VH")
			{
				return !this.ShowLabels;
			}
			if (name == "LabelColor" || name == "LabelSize_VH")
			{
				return this.ShowLabels;
			}
			if (name == "TextCenter_VH" || name == "FontUI")
			{
				return this.ShowLabels;
			}
			return base.ShowProperty(name);
		}

		public override void CorrectPosition(Point3 correction)
		{
			// Slaved symbols are shifted only once the point has reached the Arranged state; the
			// point itself is always moved by the base call.
			if (_initDState == DerivationState.Arranged)
			{
				foreach (OccNLabelSymbol labelSymbOcc in Nailboard.GetSlavedOccs<OccNLabelSymbol, OccNLabelSymbol>(this))
				{
					labelSymbOcc.TranslationP3 += correction;
				}
			}
			base.CorrectPosition(correction);
		}

		public override Point3 GetHookUpDefaultPosition()
		{
			return Center;
		}

		public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
		{
			return this;
		}

		// Makes the nailboard display configuration's Label item the style source for this point
		// type.
		protected override LineStyleSettingsItem GetNativePointDisplayConfiguration(NailboardDisplayConfiguration dConf)
		{
			return dConf.Label;
		}

		// Linear search that returns the first connecting point whose View equals prevId; it
		// returns null when there is no list or no match.
		public ConnectingPointInfo GetConnectingPointInfo(string prevId)
		{
			if (_connectingPoints == null)
			{
				return null;
			}

			foreach (ConnectingPointInfo pInfo in _connectingPoints)
			{
				if (pInfo.View == prevId)
					return pInfo;
			}

			return null;
		}

		// Joins library ID, version and supplier ID with '#'.
		public string GetLibKey()
		{
			return _libID + "#" + _libVersion.ToString() + "#" + _supplierID;
		}

		// Lists the slaved label symbols first and this point last.
		public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
		{
			List<IDrawingGraphicalOccurrence> parentOccs = new List<IDrawingGraphicalOccurrence>();
			foreach (OccNLabelSymbol labelSymbOcc in Nailboard.GetSlavedOccs<OccNLabelSymbol, OccNLabelSymbol>(this))
			{
				parentOccs.Add(labelSymbOcc);
			}
			parentOccs.Add(this);
			return parentOccs;
		}
	}
}
