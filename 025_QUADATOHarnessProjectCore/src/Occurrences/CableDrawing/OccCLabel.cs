/*
 * Defines a cable-drawing label occurrence that stores its own width, height, text and customized
 * flag as serialized fields. The Width, Height, LineW_VH and LinePattern setters store the value
 * and then push it onto the R2DCLabel held as the drawing part of the current
 * R2DCLinePointSymbolRoot renderable, when one exists. GetDrawingRenderable builds that R2DCLabel
 * from the stored fields. ApplyDisplayConfiguration overwrites the appearance from the
 * ControlPathLabel settings through those same setters, and CopyProperties imports values from an
 * OccLabel source. ShowProperty swaps between the editable and read-only dimension properties
 * according to the drawing and symbol flags.
 */
using QUADATO.Harness.Graphics.Renderables.CableDrawing.ControlPathPoints;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using System;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.ProjectCore.Tools;
using EN = QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// LabelText and CustomizedText are independent fields, and no member of this class sets one
    /// from the other.
    /// </summary>
    [Serializable]
    [SerializedClass("occclabel")]
    [ApiClass(ApiName = "OccCdLabel", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project)]
    public class OccCLabel : OccCPointLibEntityWithConnPnt, IOccLabel
    {
        #region Members

        /// <summary>
        /// Starts as a clone of the default setting's Height in Initialize, so a new label has
        /// equal width and height.
        /// </summary>
        [SerializedAttribute("width")]
        protected ValueHolder _width;
        [SerializedAttribute("height")]
        protected ValueHolder _height;

        /// <summary>
        /// Actually current string of label. Get it via LabelText property
        /// </summary>
        [SerializedAttribute("text")]
        protected string _text;

        /// <summary>
        /// Only stored and exposed through CustomizedText; nothing in this class changes it when
        /// the text changes.
        /// </summary>
        [SerializedAttribute("customized")]
        protected bool _customizedText;

        #endregion //Member

        #region Base Methods

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OccCLabel()
            : base()
        {
            Initialize();
        }

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="organizer"></param>
        public OccCLabel(FlexCableDrawing organizer) : base(organizer)
        {
            Initialize();
        }

        /// <summary>
        /// A fresh LabelSettingItem is created only to read its default color and height; _size
        /// starts as ValueHolder.Invalid rather than null.
        /// </summary>
        private void Initialize()
        {
            QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.LabelSettingItem style = new QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.LabelSettingItem();
            this._type = OCC_TYPE.cLABEL;

            this._size = ValueHolder.Invalid;
            this._color = style.Color;
            this._text = string.Empty;

            // Width is seeded from the setting's Height, not a width value; each field takes its
            // own Clone instead of sharing the setting's instance.
            this._width = style.Height.Clone();
            this._height = style.Height.Clone();
        }

        #endregion

        #region Properrties

        /// <summary>
        /// Narrows Width.NumVal to float, so _width must be set; Initialize and CopyProperties both
        /// assign it.
        /// </summary>
        public override float DimensionWidth
        {
            get
            {
                return (float)Width.NumVal;
            }
        }

        /// <summary>
        /// Get and set the label color.
        /// </summary>
        public FlexColor LabelColor
        {
            // Aliases the inherited Color with no separate storage.
            get
            {
                return Color;
            }

            set
            {
                Color = value;
            }
        }

        /// <summary>
        /// Get the label width.
        /// </summary>
        public ValueHolder LabelWidth
        {
            // Returns the same _width instance that Width and Width_RO expose.
            get
            {
                return _width;
            }
        }

        /// <summary>
        /// Read or write if exist actual customized text in label.
        /// General Category
        /// </summary>
        [ApiProperty(ApiName = "CustomizedText", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Read,
            IsReadOnly = true, DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/CustomizedText/*")]
        public bool CustomizedText
        {
            get
            {
                return _customizedText;
            }
            set
            {
                _customizedText = value;
            }
        }

        /// <summary>
        /// Read or write an actuall string of label.
        /// </summary>
        [ApiProperty(ApiName = "LabelText", PropertyType = "TextProperty", Style = PropertyStyle.Default,
            DataRequest = ApiDataReaderRequest.Read, IsReadOnly = true,
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LabelText/*")]
        public string LabelText
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// Get the reference to this class to label can be edited in PropertyGrid.
        /// </summary>
        [Editable(Name = "pgnLabelText", Description = "pgdLabelText", Category = "pgcGeneral", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlLabelText, QUADATO.Harness.Designer", UnitClass = UNIT_CLASS.STRING, ReadOnly = true)]
        [ForceRefresh]
        public OccCLabel LabelTextPG
        {
            // Hands the property grid the label itself. The setter discards the assigned value, so
            // assigning through this property changes nothing.
            get
            {
                return this;
            }

            set
            {

            }
        }

        /// <summary>
        /// Read or write width of drawing.
        /// Dimensions Category
        /// </summary>
        [Editable(Name = "pgnWidth", Description = "pgdWidth", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Width
        {
            get
            {
                return _width;
            }
            // Stores the value, then updates the drawn label only if the root renderable is an
            // R2DCLinePointSymbolRoot whose DrawingRndr is an R2DCLabel. Otherwise the new width
            // takes effect only when GetDrawingRenderable builds a label. For example, a value
            // with NumVal 0.05 becomes Width 0.05f on the renderable. The value must be non-null
            // whenever such a renderable exists.
            set
            {
                _width = value;

                R2DCLinePointSymbolRoot symbol = GetRenderable() as R2DCLinePointSymbolRoot;

                if (symbol != null && symbol.DrawingRndr is R2DCLabel)
                    ((R2DCLabel)symbol.DrawingRndr).Width = (float)value.NumVal;
            }
        }

        /// <summary>
        /// Read or write height of drawing.
        /// Dimensions Category
        /// </summary>
        [Editable(Name = "pgnHeight", Description = "pgdHeight", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Height
        {
            get
            {
                return _height;
            }
            // Same pattern as Width. ApplyDisplayConfiguration goes through this setter, so a
            // configured height reaches an existing label; width is never set by the
            // configuration.
            set
            {
                _height = value;

                R2DCLinePointSymbolRoot symbol = GetRenderable() as R2DCLinePointSymbolRoot;

                if (symbol != null && symbol.DrawingRndr is R2DCLabel)
                    ((R2DCLabel)symbol.DrawingRndr).Height = (float)value.NumVal;
            }
        }

        /// <summary>
        /// Read width of drawing.
        /// Dimensions Category
        /// </summary>
        [ApiProperty(ApiName = "LabelWidth", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Read,
            IsReadOnly = true, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LabelWidth/*")]
        [Editable(Name = "pgnWidth", Description = "pgdWidth", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder Width_RO
        {
            // Read-only twins of Width and Height over the same fields; ShowProperty shows either
            // these or the editable pair.
            get
            {
                return _width;
            }
        }

        /// <summary>
        /// Read height of drawing.
        /// Dimensions Category
        /// </summary>
        [Editable(Name = "pgnHeight", Description = "pgdHeight", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder Height_RO
        {
            get
            {
                return _height;
            }
        }

        /// <summary>
        /// Move the abstractProperty to own property.
        /// </summary>
        [Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder LineW_VH
        {
            get
            {
                return base.LineW_VH;
            }

            // The value pushed to the renderable is read back through the getter after the base
            // setter runs, so the drawn label gets whatever the base actually stored.
            set
            {
                base.LineW_VH = value;

                // The line width is pushed onto the drawn label, if one exists.
                R2DCLinePointSymbolRoot symbol = GetRenderable() as R2DCLinePointSymbolRoot;
                R2DCLabel pp = symbol != null ? symbol.DrawingRndr as R2DCLabel : null;

                if (pp != null)
                    pp.LineWidth = (float)LineW_VH.NumVal;
            }
        }

        /// <summary>
        /// Move the abstractProperty to own property.
        /// </summary>
        [Editable(Name = "pgnLinePattern", Description = "pgdLinePattern", Category = "pgcAppearance")]
        public override LPattern LinePattern
        {
            get
            {
                return base.LinePattern;
            }

            // Mirrors LineW_VH: after the base stores the pattern, it is copied to the R2DCLabel
            // when one exists.
            set
            {
                base.LinePattern = value;

                R2DCLinePointSymbolRoot symbol = GetRenderable() as R2DCLinePointSymbolRoot;
                R2DCLabel pp = symbol != null ? symbol.DrawingRndr as R2DCLabel : null;

                if (pp != null)
                    pp.LinePattern = this.LinePattern;
            }
        }

        /// <summary>
        /// Shows size of only symbol as ValueHolder box. Otherwise references to null.
        /// Dimensions Category
        /// </summary>
        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder LabelSize_VH
        {
            // A null Size_VH is reported as ValueHolder.Invalid, so the grid never receives null.
            get
            {
                ValueHolder ret = Size_VH;
                return ret != null ? ret : ValueHolder.Invalid;
            }
        }
        #endregion

        #region IBaseObject
        /// <summary>
        /// The base copy runs first. Only when the source is an OccLabel are size, color, text and
        /// width then overwritten. Height and the customized flag are not copied and keep their
        /// current values.
        /// </summary>
        public override void CopyProperties(BaseOccurrence sourceOccurrence)
        {
            //reading symbol of PCD
            base.CopyProperties(sourceOccurrence);

            OccLabel source = sourceOccurrence as OccLabel;

            if (source != null)
            {
                // The source's Radius is converted into a ValueHolder in the length unit currently
                // chosen in the settings.
                this._size = QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings.Utilities.ToValueHolder(source.Radius, (UNIT)EN.Settings.GetUnits().Length);
                this._color = source.Color;

                this._text = source.LabelText;

                this._width = source.Width_VH.Clone();
            }
        } 

        /// <summary>
        /// Supplier and Manufacturer are always shown here, regardless of what the base decides.
        /// </summary>
        public override bool ShowProperty(string name)
        {
            if (name == "Supplier")
                return true;
            else if (name == "Manufacturer")
                return true;

            // True exactly when _showDrawing is set, whatever _showSymbol is. With both flags on,
            // this branch answers the dimension names first, so the editable Width, Height and
            // LineW_VH win. With only the symbol on, the read-only pair is shown and LineW_VH is
            // hidden. With both flags off, the base decides.
            if (_showDrawing || (_showSymbol && _showDrawing))
            {
                if (name == "Width_RO" || name == "Height_RO")
                    return false;
                if (name == "Width" || name == "Height" || name == "LineW_VH")
                    return true;
            }

            if (_showSymbol)
            {
                if (name == "Width_RO" || name == "Height_RO")
                    return true;
                if (name == "Width" || name == "Height" || name == "LineW_VH")
                    return false;
            }

            return base.ShowProperty(name);
        }

        /// <summary>
        /// displayConfig and its ControlPathLabel are dereferenced without a null check, so both
        /// must be present. Values are assigned through the properties so their setters refresh an
        /// existing renderable.
        /// </summary>
        protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            base.ApplyDisplayConfiguration(displayConfig);

            var disp = displayConfig.AsCableDrawingDisplayConfiguration;

            this.ShowDrawing = disp.ControlPathLabel.ShowDrawing;
            this.ShowSymbol = disp.ControlPathLabel.ShowSymbol;

            // LineWidth and Height are cloned so the label does not share the configuration's
            // instances.
            this.LineW_VH = disp.ControlPathLabel.LineWidth.Clone();
            this.LinePattern = disp.ControlPathLabel.Pattern;
            this.Color = disp.ControlPathLabel.Color;
            this.Height = disp.ControlPathLabel.Height.Clone();
        }



        /// <summary>
        /// Builds the drawn label from the stored color, width and height, visible only while
        /// _showDrawing is set. Line width and pattern are not set here; they reach it later
        /// through the LineW_VH and LinePattern setters.
        /// </summary>
        protected override BaseTransformRenderable_NI GetDrawingRenderable()
        {
            R2DCLabel control = new R2DCLabel()
            {
                Color = this._color,
                Width = (float)_width.NumVal,
                Height = (float)_height.NumVal
            };

            control.ControlPathObesity = GetTopRenderedObesity();
            control.Visible = _showDrawing;

            return control;
        }

        public override Point3 GetHookUpDefaultPosition()
        {
            return base.GetHookUpDefaultPosition();
        }

        /// <summary>
        /// Uses the max corner of the current renderable's bounding box, so a renderable must
        /// exist. A box from (0,0,0) to (0.04,0.01,0) gives the hook-up point (0.04,0.01,0).
        /// </summary>
        protected override Point3 GetDrawingHookUpPosition()
        {
            return GetRenderable().BoundingBox.max;
        }
        #endregion

    }
}
