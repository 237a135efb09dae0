/*
 * Holds the nailboard annotation style: a line and font base plus one annotation configuration and
 * a text rotation, with serialization, property-grid and API attributes on its members. Init sets
 * defaults, and CloneMe copies both values into another instance before the base class copies the
 * inherited settings.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    [ApiClass(ApiName = "AnnotationSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [SerializedClass("annotationSettings")]
    public class AnnotationSettings : LineFontSettingsItem
    {
        [Serialized("annotationConfig")]
        protected AnnotationConfiguration _annotationConfiguration;

        [Serialized("txtRot")]
        private ValueHolder _textRotation;

        /// <summary>
        /// EndSettings and FrameSettings both read and write the same _annotationConfiguration and
        /// differ only in the editor shown. Setting either one therefore replaces the object the
        /// other returns.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AnnotationEndTypeEditor",
            Name = "pgnEndType",
            Description = "pgdEndType",
            Category = "pgcStyleSet")]
        public AnnotationConfiguration EndSettings
        {
            get { return _annotationConfiguration; }
            set
            {
                _annotationConfiguration = value;
            }
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AnnotationFrameTypeEditor",
            Name = "pgnFrameType",
            Description = "pgdFrameType",
            Category = "pgcStyleSet")]
        public AnnotationConfiguration FrameSettings
        {
            get { return _annotationConfiguration; }
            set
            {
                _annotationConfiguration = value;
            }
        }

        [ApiProperty(ApiName = "TextRotation", PropertyType = "AngleProperty",
            DocumentationFile = "../../../Documentation/docsDisplayConfig.xml",
            DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/TextRotation/*",
            DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
        [Editable(Name = "pgnTextRotation", Description = "pgdRotationText2", Category = "pgcStyleSet",
            UnitClass = UNIT_CLASS.ANGLE)]
        public ValueHolder TextRotation
        {
          get { return _textRotation; }
          set { _textRotation = value; }
        }

        /// <summary>
        /// The removed fields are registered before base.Init runs. Their callbacks are null, so
        /// unlike in FlatCableSettings no stored value is carried into a current field.
        /// </summary>
        public override void Init()
        {
            this.AddRemovedField("sacc", typeof (bool), null, null);
            this.AddRemovedField("aacc",typeof(bool), null, null);
            this.AddRemovedField("qfnt", typeof(FlexFont), null, null);
            this.AddRemovedField("qclr", typeof(FlexColor), null, null);
            this.AddRemovedField("qtrot", typeof(ValueHolder), null, null);
            this.AddRemovedField("agt", typeof(AnnotationGridType), null, null);
            this.AddRemovedField("aqp", typeof(AnnotationQuantityPosition), null, null);
            base.Init();
            // Defaults are set after base.Init so they win over anything the base set: no frame, a
            // dash end, 0.005 in the current default length unit, and a text rotation of 0
            // radians.
            _annotationConfiguration = new AnnotationConfiguration(AnnotationFrameType.aftNone, true, AnnotationEndType.aetDash, 
                0.005F, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			_textRotation = new ValueHolder(0.0, UNIT.RADIAN);
		}

        /// <summary>
        /// The target must be an AnnotationSettings, because the as-cast result is dereferenced
        /// without a check. The configuration is cloned only when present, whereas _textRotation is
        /// cloned unconditionally and so must not be null; Init sets it. The base CloneMe then
        /// copies the inherited settings, and its result is returned.
        /// </summary>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            AnnotationSettings qr = item as AnnotationSettings;

            if (_annotationConfiguration != null)
            {
                qr._annotationConfiguration = _annotationConfiguration.Clone();
            }
            qr._textRotation = _textRotation.Clone();
            return base.CloneMe(item);
        }
    }
}
