using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
	/// <summary>
	/// Class containing settings for the display of Bom Annotations.
	/// </summary>
	[SerializedClass("bomAnnotationSettings")]
	[ApiClass(ApiName = "BalloonSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	public class BomAnnotationSettings : LineFontSettingsItem
	{
		#region Protected fields

		/// <summary>
		/// Control the frame style for a part template
		/// </summary>
		[SerializedAttribute("annotationConfig")]
		protected AnnotationConfiguration _annotationConfiguration = null;

		/// <summary>
		/// Control the display of Part Accessory on Bom Annotation
		/// </summary>
		[SerializedAttribute("accConfig")]
		protected AnnotationConfiguration _accessoryFrameSettings = null;

		/// <summary>
		/// Control the text rotation on BomAnnotation
		/// </summary>
		[SerializedAttribute("txtRot")]
		private ValueHolder _textRotation = null;

		/// <summary>
		/// Control the display of part accessories
		/// </summary>
		[SerializedAttribute("sacc")]
		protected bool _showAccessory = false;

		/// <summary>
		/// Control the aggregation of part accessories
		/// </summary>
		[SerializedAttribute("aacc")]
		protected bool _aggregateAccessory = false;

		/// <summary>
		/// Control the text size for part number
		/// </summary>
		[SerializedAttribute("qfnt")]
		protected FlexFont _quantityFont;

		/// <summary>
		/// Control the text color for part number
		/// </summary>
		[SerializedAttribute("qclr")]
		protected FlexColor _quantityColor;

		/// <summary>
		/// Control the text color for accessories description
		/// </summary>
		[SerializedAttribute("tclr")]
		protected FlexColor _textColor;

		/// <summary>
		/// Control the text rotation for part quantity
		/// </summary>
		[SerializedAttribute("qtrot")]
		protected ValueHolder _quantityTextRotation = null;

		/// <summary>
		/// Control the grid type for aggregate
		/// </summary>
		[SerializedAttribute("agt")]
		protected AnnotationGridType _annotationGridType;

		/// <summary>
		/// Control the quantity text position for aggregate
		/// </summary>
		[SerializedAttribute("aqp")]
		protected AnnotationQuantityPosition _annotationQuantityPosition;

		#endregion Protected fields
		#region Constructors

		/// <inheritdoc />
		public BomAnnotationSettings() : base()
		{
			// Delete the set of decorations
			this.AddRemovedField("decorationSet", typeof(ProjectCore.DisplayConfigurations.Common.Decorations.DecorationSet), null, null);

			// Set QuantityTextRotation settings
			_quantityTextRotation = new ValueHolder(0.0);
		}

		/// <inheritdoc />
		public override void Init()
		{
			// Base defaults are set first, so the values below override anything the base Init
			// assigns to the same settings.
			base.Init();
			// The balloon frame defaults to a frame with a flag end and a size of 0.005, expressed
			// in the document's default simple 2D geometric unit, so the stored number depends on
			// the unit settings active at Init time.
			_annotationConfiguration = new AnnotationConfiguration(
				AnnotationFrameType.aftRectangle,
				true,
				AnnotationEndType.aetFlag,
				0.005f,
				(UNIT)Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.COORDINATE)
			);
			// A new holder is created on each Init, so a reset never shares a rotation object with
			// a previous state or with a clone.
			_textRotation = new ValueHolder(0.0);

			// Accessories are neither shown nor aggregated by default, so the accessory frame
			// below only affects drawing once a user turns them on.
			_showAccessory = false;
			_aggregateAccessory = false;
			// The quantity text defaults to the default font in black, matching the default text
			// color set below.
			_quantityFont = FlexFont.Default;
			_quantityColor = FlexColor.Black;
			// The default layout is a solid frame with the quantity on the left.
			_annotationGridType = AnnotationGridType.agtSolidFrame;
			_annotationQuantityPosition = AnnotationQuantityPosition.aqpLeft;
			_textColor = FlexColor.Black;

			// The accessory frame keeps the frame type but has no end marker and a zero size,
			// unlike the main balloon frame above.
			_accessoryFrameSettings = new AnnotationConfiguration(
				AnnotationFrameType.aftRectangle,
				true,
				AnnotationEndType.aetNone,
				0f,
				(UNIT)Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.COORDINATE)
			);
		}

		/// <inheritdoc />
		public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
		{
			// The caller passes a BomAnnotationSettings instance as the clone target, so this cast
			// is expected to succeed.
			BomAnnotationSettings bomAnnotationSettings = item as BomAnnotationSettings;
			bomAnnotationSettings.FrameSettings = _annotationConfiguration?.Clone();
			if (null != _annotationConfiguration)
				bomAnnotationSettings._annotationConfiguration = _annotationConfiguration.Clone();
			bomAnnotationSettings._accessoryFrameSettings = _accessoryFrameSettings.Clone();
			// The rotation holders are cloned so that editing an angle on the copy does not change
			// the source; a null rotation stays null.
			bomAnnotationSettings._textRotation = _textRotation?.Clone();
			bomAnnotationSettings._showAccessory = _showAccessory;
			bomAnnotationSettings._aggregateAccessory = _aggregateAccessory;
			// The fonts, colors and enum values are assigned as they are, without a Clone call,
			// unlike the rotations and frame configurations.
			bomAnnotationSettings._quantityFont = _quantityFont;
			bomAnnotationSettings._quantityColor = _quantityColor;
			bomAnnotationSettings._quantityTextRotation = _quantityTextRotation?.Clone();
			bomAnnotationSettings._annotationGridType = _annotationGridType;
			bomAnnotationSettings._annotationQuantityPosition = _annotationQuantityPosition;
			bomAnnotationSettings._textColor = _textColor;
			// The base copy runs last, on the same target object, after all annotation-specific
			// fields are set.
			return base.CloneMe(bomAnnotationSettings);
		}

		#endregion Constructors
		#region IStylePlaceableDefinition members

		/// <summary>
		/// Gets or sets the frame style for the connectable.
		/// This method is required for the settings property grid.
		/// </summary>
		[EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AnnotationFrameTypeEditor",
			Name = "pgnFrameType", Description = "pgdFrameType", Category = "pgcStyleSet")]
		public AnnotationConfiguration FrameSettings
		{
			// This is the same object that EndSettings exposes.
			get { return _annotationConfiguration; }
			set { _annotationConfiguration = value; }
		}

		/// <summary>
		/// Gets or sets the end type for the connectable.
		/// This method is required for the settings property grid.
		/// </summary>
		[EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AnnotationEndTypeEditor",
			Name = "pgnEndType", Description = "pgdEndType", Category = "pgcStyleSet")]
		public AnnotationConfiguration EndSettings
		{
			// The end type is stored in the same AnnotationConfiguration as the frame type, so
			// both property grid editors read and write one object. Replacing either one replaces
			// both.
			get { return FrameSettings; }
			set { FrameSettings = value; }
		}

		#endregion IStylePlaceableDefinition members
		#region IStyleTextDefinition members

		/// <summary>
		/// Gets or sets the rotation of the annotation text.
		/// </summary>
		[ApiProperty(ApiName = "TextRotation", PropertyType = "AngleProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/TextRotation/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
		[EditableAttribute(Name = "pgnTextRotation", Description = "pgdRotationText2", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.ANGLE)]
		public ValueHolder TextRotation
		{
			// The value is the holder itself, not a copy, so changes made through it affect these
			// settings directly.
			get { return _textRotation; }
			set { _textRotation = value; }
		}

		/// <summary>
		/// Gets or sets the show accessory flag.
		/// </summary>
		[ApiProperty(ApiName = "ShowAccessory", PropertyType = "BooleanProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/ShowAccessory/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
		[EditableAttribute(Name = "pgnShowAccessory", Description = "pgdShowAccessory", Category = "pgcStyleSet")]
		public bool ShowAccessory
		{
			get { return _showAccessory; }
			set { _showAccessory = value; }
		}

		/// <summary>
		/// Gets or sets the aggregate accessory flag.
		/// </summary>
		[ApiProperty(ApiName = "AggregateAccessory", PropertyType = "BooleanProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/AggregateAccessory/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
		[EditableAttribute(Name = "pgnAggregate", Description = "pgdAggregate", Category = "pgcStyleSet")]
		public bool AggregateAccessory
		{
			get { return _aggregateAccessory; }
			set { _aggregateAccessory = value; }
		}

		/// <summary>
		/// Gets or sets the frame style for the accessories.
		/// This method is required for the settings property grid.
		/// </summary>
		[EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AnnotationFrameTypeEditor",
			Name = "pgnAccessoryFrameType", Description = "pgdAccessoryFrameType", Category = "pgcStyleSet")]
		public AnnotationConfiguration AccessoryFrameSettings
		{
			get { return _accessoryFrameSettings; }
			set { _accessoryFrameSettings = value; }
		}

		/// <summary>
		/// Gets or sets the text color for the connectable.
		/// </summary>
		[ApiProperty(ApiName = "TextColor", PropertyType = "ColorProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/TextColor/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
		[EditableAttribute(Name = "pgnTextColor", Description = "pgdTextColor", Category = "pgcStyleSet")]
		public FlexColor TextColor
		{
			get { return _textColor; }
			set { _textColor = value; }
		}

		/// <summary>
		/// Gets or sets the text size for part number.
		/// </summary>
		[ApiProperty(ApiName = "QuantifierFont", PropertyType = "ApiFont", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/QuantifierFont/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
		[EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnQuantityFont", Description = "pgdFont", Category = "pgcStyleSet")]
		public FlexFont QuantityFont
		{
			get { return _quantityFont; }
			set { _quantityFont = value; }
		}

		/// <summary>
		/// Gets or sets the text color for part number.
		/// </summary>
		[ApiProperty(ApiName = "QuantifierColor", PropertyType = "ColorProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/QuantifierColor/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
		[EditableAttribute(Name = "pgnQuantityColor", Description = "pgdColor", Category = "pgcStyleSet")]
		public FlexColor QuantityColor
		{
			get { return _quantityColor; }
			set { _quantityColor = value; }
		}

		/// <summary>
		/// Gets or sets the quantity text rotation.
		/// </summary>
		[ApiProperty(ApiName = "QuantifierTextRotation", PropertyType = "AngleProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/QuantifierTextRotation/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
		[EditableAttribute(Name = "pgnQuantityRotation", Description = "pgdRotationText2", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.ANGLE)]
		public ValueHolder QuantityTextRotation
		{
			// This is a separate holder from TextRotation, so the quantity and the description
			// text can be rotated independently.
			get { return _quantityTextRotation; }
			set { _quantityTextRotation = value; }
		}

		/// <summary>
		/// Gets or sets the grid type.
		/// </summary>
		[EditableAttribute(Name = "pgnGridType", Description = "pgdGridType", Category = "pgcStyleSet")]
		public AnnotationGridType GridType
		{
			get { return _annotationGridType; }
			set { _annotationGridType = value; }
		}

		/// <summary>
		/// Gets or sets the quantity text position.
		/// </summary>
		[EditableAttribute(Name = "pgnQuantityPosition", Description = "pgdQuantityPosition", Category = "pgcStyleSet")]
		public AnnotationQuantityPosition QuantityPosition
		{
			get { return _annotationQuantityPosition; }
			set { _annotationQuantityPosition = value; }
		}

		#endregion IStyleTextDefinition members
	}
}
