/*
 * Models a cable-drawing dimension between two points. It keeps a measured length, plus an
 * optional extra "fake" length added during splicing, and turns it into display text. A
 * layout-graph update recomputes the length through SetLength. FormatString then rebuilds the text
 * from the custom value, the fake length or the measured length, in that order of precedence. Each
 * property setter stores its field and then copies the value to the R2DDimension renderable when
 * one exists; CreateRenderable builds that renderable from the stored fields. Turning custom-value
 * mode on and off swaps between project custom visuals and visuals saved beforehand.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils.Dimensions;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System.Text;
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// Point1 and Point2 are not stored on this class; they are looked up through
    /// CableDrawingUtilities on every access, so a dimension whose relations are not set yields
    /// null points, and most members check for that.
    /// </summary>
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdOuterDimension")]
    [ApiPropertyRedefine(ApiName = "Selectable", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Selectable/*",
        PropertyType = "BooleanProperty", IsReadOnly = false, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read, HpdName = "Selectable", DerivationCase = MemberDerivationCase.Redefinition)]
    [ApiPropertyRedefine(ApiName = "AvoidDisplayConfiguration", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/AvoidDisplayConfiguration/*",
          PropertyType = "BooleanProperty", IsReadOnly = false, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read, HpdName = "AvoidApplyDisplayConfiguration", DerivationCase = MemberDerivationCase.Redefinition)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "LineW_VH", "Manufacturer", "Supplier" })]
    [SerializedClass("occcouterdim")]
    public class OccCOuterDimension : OccCGraphBase, ICableDrawingUpdatable, IUpdatable, IOccNDimensionWithLines
    {
        // Initialize assigns this to _color, so every new dimension starts with this gray until a
        // display configuration or custom-value mode changes the color.
        public static readonly FlexColor DEFAULT_COLOR = FlexColor.Gray50;

        // A bit mask tested against the value of the removed "flags" field. For example, a flags
        // value of 5 (binary 101) has this bit set and becomes TotalLength.
        protected const int IS_TOTAL_DIM_FLAG = 1;
        #region serialized attributes

        [SerializedAttribute("showunits")]
        protected bool _showUnits;
        [SerializedAttribute("showLines")]
        private bool _showLines;
        // Holds exactly two entries in the default length unit, read as x then y;
        // ValueHolderListToPoint2 falls back to zero for any other count.
        [SerializedAttribute("textpos")]
        protected ValueHolderList _textPosition;
        [SerializedAttribute("dimorient")]
        protected DimOrientation _dimOrientation;
        [SerializedAttribute("iscustomval")]
        protected bool _isCustomValue;
        [SerializedAttribute("customval")]
        protected string _customValue;
        // Besides its creator, the constructor and every fake-length change overwrite it with
        // FormatString output through OriginalText.
        [SerializedAttribute("origval")]
        protected string _originalValue; // this is set by whoever creates this dimension
        [SerializedAttribute("tprefix")]
        protected string _textPrefix;
        [SerializedAttribute("tsuffix")]
        protected string _textSuffix;
        [SerializedAttribute("pattern")]
        protected LPattern _pattern;
        [SerializedAttribute("width")]
        protected ValueHolder _width;
        [SerializedAttribute("font")]
        protected FlexFont _font;
        [SerializedAttribute("dlpos1")]
        protected Point2 _dimLinePosition1;
        [SerializedAttribute("dlpos2")]
        protected Point2 _dimLinePosition2;
        [SerializedAttribute("length")]
        protected ValueHolder _length;
        // The measured length. SetLength replaces it with a new Property in the default length
        // unit instead of changing it in place. Length reads it, and FormatString reads it
        // whenever no custom value or fake length applies.
        [SerializedAttribute("lenProp")]
        protected Property _lenProp;
        // Null until AddFakeLength runs. Once set, it holds the measured length at that moment
        // plus all added fake lengths, and FormatString uses it instead of _lenProp until
        // UnfakeLength clears it.
        [SerializedAttribute("fakelenprop")]
        protected Property _fakeLenProp;
        // Unset means the dimension is not automatic. The value comes from the constructor
        // argument or from the removed-field handlers registered in Initialize.
        [SerializedAttribute("adimtype")]
        protected AutodimensionType _autodimType;

        #endregion

        #region non-serialized attributes

        // These copies of color, line pattern, width and font let custom-value mode be turned off
        // again. They are not serialized, so after a load they hold whatever Initialize captured
        // until SaveNonCustomValueVisuals runs.
        protected FlexColor _NonCustomValueColor;
        protected LPattern _NonCustomValueLPattern;
        protected ValueHolder _NonCustomValueWidth;
        protected FlexFont _NonCustomValueFont;

        #endregion

        #region constructor

        // Runs only the defaults. No name, length or autodimension type is set, so _lenProp stays
        // null until SetLength assigns it or a serialized value fills it.
        public OccCOuterDimension()
            : base()
        {
            Initialize();
        }

        // The order matters: Initialize must set the defaults first, and SetLength must assign
        // _lenProp before FormatString runs. Otherwise FormatString hits its assertion and returns
        // an empty string. _autodimType is set last so it replaces the Unset written by
        // Initialize.
        public OccCOuterDimension(FlexCableDrawing cableDrawing, float lengthInMetres, AutodimensionType autoDimensionType)
            : base(cableDrawing)
        {
            Initialize();

            // init occurrence
            SetOccName();

            // init dimension length to the distance between given points
            SetLength(lengthInMetres);

            // format original value string
            _originalValue = FormatString();

            _autodimType = autoDimensionType;
        }

        #endregion

        #region public interface

        // Expects a CuLayoutGraph as the first argument. The new length is the graph distance
        // between both points plus an adjustment that depends on the dimension point type at each
        // end. For example, 0.80 plus 0.02 calls SetLength(0.82). If the points or the graph are
        // missing, or the sum fails IsValid, the length stays unchanged and only an assertion is
        // raised.
        void ICableDrawingUpdatable.Update(params object[] data)
        {
            if ((data.Length > 0) && (data[0] is CuLayoutGraph))
            {
                CuLayoutGraph l = data[0] as CuLayoutGraph;
                OccCPoint p1 = this.Point1;
                OccCPoint p2 = this.Point2;

                if (p1 != null && p2 != null)
                {
                    float newLength = CableDrawingUtilities.CalculateLength(p1, p2, l);
                    float temp = CableDrawingUtilities.AdjustLengthBy(p1, p2, this.DimPointTypeAtPoint1, this.DimPointTypeAtPoint2, this.ParentOrganizer as FlexCableDrawing, l);
                    newLength += temp;

                    if (newLength.IsValid())
                        this.SetLength(newLength);

                }
                else
                    RedPillMod.Assert(false, "dev.alpha", "Dimension update failed. Dimension is not \"connected\" to two points.", true, false, false);

            }
            else
                RedPillMod.Assert(false, "dev.alpha", "Dimension update failed. No layout graph.", true, false, false);
        }

        // Only the renderable's TextUI is refreshed here; _originalValue is not, and _fakeLenProp
        // is left as it is. While a fake length exists, FormatString therefore still formats the
        // fake sum rather than the new measured length.
        public void SetLength(float lenInMetres)
        {
            _lenProp = new Property(UNIT_CLASS.LENGTH, new ValueHolder(lenInMetres, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));

            // update renderable
            R2DDimension dim = GetRenderable() as R2DDimension;
            if (dim != null)
            {
                dim.TextUI = FormatString();
            }
        }

        // Moves both leader positions to where the two points currently are. Null points are
        // skipped, and invalid positions are rejected by the position setters.
        public void Update()
        {
            MoveDimensionLineForPoint(Point1);
            MoveDimensionLineForPoint(Point2);
        }

        /// <summary>
        /// Called when splicing.
        /// Add length that occurs if one of points is spliced with other points.
        /// </summary>
        public void AddFakeLength(float fakeLength)
        {
            // The first call creates the fake property in _lenProp's unit, holding the fake amount
            // plus the current measured length; later calls add on top. For example, a measured
            // 2.0 plus 0.1 gives 2.1, and then plus 0.05 gives 2.15. The first call needs _lenProp
            // to be set, and fakeLength is taken to be in that unit.
            if (_fakeLenProp == null)
            {
                _fakeLenProp = new Property(UNIT_CLASS.LENGTH, new ValueHolder(fakeLength, _lenProp.ValueHolder.UNIT));
                _fakeLenProp.ValueHolder.NumVal += _lenProp.ValueHolder.NumVal;
            }
            else
            {
                _fakeLenProp.ValueHolder.NumVal += fakeLength;
            }

            // update text
            OriginalText = FormatString();
        }

        // A null point gets Center; any other point is classified by CableDrawingUtilities against
        // this dimension.
        public DimensionPointType GetDimPointTypeForPoint(OccCPoint point)
        {
            if (point != null)
            {
                return CableDrawingUtilities.OuterDimGetDimPointType(this, point);
            }
            else
                return DimensionPointType.Center;
        }

        // Subtracts only when a fake length exists; without one, only the text is refreshed.
        // Subtracting everything that was added leaves the fake property at its starting sum but
        // still active; only UnfakeLength returns to _lenProp.
        public void RemoveFakeLength(float fakeLength)
        {
            if (_fakeLenProp != null)
            {
                _fakeLenProp.ValueHolder.NumVal -= fakeLength;
            }

            // update text
            OriginalText = FormatString();
        }

        // Clearing the fake property makes FormatString fall back to the measured _lenProp text.
        public void UnfakeLength()
        {
            _fakeLenProp = null;
            OriginalText = FormatString();
        }

        // The point is compared by reference with both ends, so a point that is both Point1 and
        // Point2 updates both leader positions, and a point that is neither changes nothing.
        public void MoveDimensionLineForPoint(OccCPoint point)
        {
            if (point == null)
                return;

            if (point == Point1)
                DimLinePosition1 = GetPositionForPoint(point);

            if (point == Point2)
                DimLinePosition2 = GetPositionForPoint(point);
        }

        // Measures the height of the letter "A" with the renderable's settings. It returns NaN
        // when no R2DDimension exists, so callers must check for NaN before using the result.
        public float MeasureTextHeight()
        {
            R2DDimension rdim = GetRenderable() as R2DDimension;
            if (rdim != null)
                return GraphicsLibrary.Instance.GetTextSize(rdim, "A").y;
            return float.NaN;
        }

        // The match ignores order: (A, B) and (B, A) both return true. A null argument returns
        // false even if an end of this dimension is also null.
        public bool IsBetweenPoints(OccCPoint point1, OccCPoint point2)
        {
            if (point1 == null || point2 == null)
                return false;

            var p1 = this.Point1;
            var p2 = this.Point2;
            if (p1 == point1 && p2 == point2 || p2 == point1 && p1 == point2)
                return true;
            return false;
        }

        // Only the x coordinate changes, set to the midpoint of the two leader x values; y is kept
        // from the current text position. For example, leader x values of 3 and 1 give 1 + 0.5 × 2
        // = 2. Nothing happens without an R2DDimension renderable.
        public void CenterText()
        {
            if (this.GetRenderable() is R2DDimension)
            {
                ValueHolderList vhl = this.TextPosition_VH;

                Point2 textPosition = CableDrawingUtilities.FromValueHolderList(vhl);
                Point2 dp1 = this.DimLinePosition1;
                Point2 dp2 = this.DimLinePosition2;

                textPosition.x = (float)(Math.Min(dp1.x, dp2.x) + 0.5 * Math.Abs(dp1.x - dp2.x));

                this.TextPosition_VH = CableDrawingUtilities.ToValueHolderList(textPosition);
            }
        }

        // Returns the text the renderable builds, which can differ from OriginalText once prefix,
        // suffix or custom text are applied; it returns null when nothing has been rendered yet.
        public string GetShownText()
        {
            R2DDimension l = this.GetRenderable() as R2DDimension;
            if (l != null)
            {
                return l.CreateTextToShow();
            }
            else
                return null;

        }

        #endregion

        #region protected interface

        // Chooses where a leader line attaches. A point with a connectable object uses that
        // object's symbol dimension point for the computed type, or the point's own translation
        // when there is no symbol. A super pin on an assembly symbol is excluded from that branch.
        // A null point gives zero.
        protected virtual Point2 GetPositionForPoint(OccCPoint point)
        {
            if (point != null)
            {
                DimensionPointType type = GetDimPointTypeForPoint(point);
                // The excluded case needs all three to hold: an assembly symbol, a pin, and a
                // super pin. Such points drop through to the nail handling below.
                if (point.ConnectableObject != null && !(point.ConnectableObject.IsAssemblySymbol && (point is OccCPin && (point as OccCPin).IsSuperPin)))
                {
                    // When the symbol is non-null this indexes its DimensionPoints by type.
                    // Otherwise the point's translation is used.
                    if (point.ConnectableObject.Symbol != null)
                        return point.ConnectableObject.Symbol.DimensionPoints[type].ToPoint2();

                    return point.Translation.ToPoint2();
                }

                // support for nails with non point shape
                if (point is OccCPointLibEntityWithConnPnt)
                {
                    // Only Left and Right use the nail's own dimension points; Center and other
                    // types fall through to the translation.
                    if (type == DimensionPointType.Left || type == DimensionPointType.Right)
                    {
                        return point.DimensionPoints[type].ToPoint2();
                    }
                }
                return point.Translation.ToPoint2();
            }

            return QUADATO.Harness.MathLib.Point2.Zero;
        }

        // Must run before IsCustomValue applies the project's custom visuals; otherwise the saved
        // copies would already be the custom ones.
        protected virtual void SaveNonCustomValueVisuals()
        {
            _NonCustomValueColor = this.Color;
            _NonCustomValueWidth = this.Width_VH;
            _NonCustomValueFont = this.FontUI;
            _NonCustomValueLPattern = this.Pattern;
        }

        // Each value is restored only if it looks set: a valid color or font, a non-null valid
        // width, and a pattern other than zero. Anything that fails these checks keeps the current
        // custom look.
        protected virtual void RestoreNonCustomValueVisuals()
        {
            if (_NonCustomValueColor.IsValid())
                this.Color = _NonCustomValueColor;
            if ((_NonCustomValueWidth != null) && _NonCustomValueWidth.IsValid)
                this.Width_VH = _NonCustomValueWidth;

            if (_NonCustomValueFont.IsValid())
                this.FontUI = _NonCustomValueFont;

            if (_NonCustomValueLPattern != 0)
                this.Pattern = _NonCustomValueLPattern;
        }

        #endregion

        #region private interface

        // Shared by both constructors. Besides the field defaults, it records the current visuals
        // as the non-custom backup before the color is set to the default. It also registers
        // handlers for the removed fields "flags" and "isautodim".
        private void Initialize()
        {
            this._type = OCC_TYPE.cOUTER_DIM;
            this._independent = true;

            // init value
            _length = new ValueHolder(0.0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));

            // init positions
            _dimLinePosition1 = QUADATO.Harness.MathLib.Point2.Zero;
            _dimLinePosition2 = QUADATO.Harness.MathLib.Point2.Zero;

            // init visuals
            _showUnits = true;
            _showLines = true;

            // init text position
            _textPosition = new ValueHolderList();
            _textPosition.Add(new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));
            _textPosition.Add(new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));

            // default orientation
            _dimOrientation = DimOrientation.Unset;

            // is custom value off
            _isCustomValue = false;

            // init custom value
            _customValue = null;
            _originalValue = string.Empty;

            // init brackets
            _textPrefix = "[";
            _textSuffix = "]";

            // init pattern
            _pattern = LPattern.Dashes;

            // init width
            _width = new ValueHolder(0.00018000000272877514, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));

            //init font
            _font = FlexFont.Default;

            //init custom visial paratemeters
            this._NonCustomValueColor = this.Color;
            this._NonCustomValueLPattern = this.Pattern;
            this._NonCustomValueWidth = this.Width_VH;
            this._NonCustomValueFont = this.FontUI;

            //init color
            this._color = DEFAULT_COLOR;
            this._autodimType = AutodimensionType.Unset;

            // The handler tests only the total-dimension bit. For example, 3 sets TotalLength,
            // while 2 leaves the type as it was.
            this.AddRemovedField("flags", typeof(System.Int32), (System.Object value) =>
            {
                if (((int)value & IS_TOTAL_DIM_FLAG) != 0)
                    this._autodimType = AutodimensionType.TotalLength;
            });
            // This handler never downgrades TotalLength, so the type ends as TotalLength whenever
            // the flags bit is set, whichever handler runs first. Without that bit, a true value
            // gives Unknown.
            this.AddRemovedField("isautodim", typeof(System.Boolean), (System.Object value) =>
            {
                if ((bool)value && this._autodimType != AutodimensionType.TotalLength)
                    this._autodimType = AutodimensionType.Unknown;
            });
        }

        // The values are cast to float without any unit conversion. A null list or any count other
        // than two returns zero instead of throwing.
        private Point2 ValueHolderListToPoint2(ValueHolderList vhlWithPositions)
        {
            if (vhlWithPositions == null || vhlWithPositions.Count != 2)
                return QUADATO.Harness.MathLib.Point2.Zero;

            return new Point2((float)vhlWithPositions[0].NumVal, (float)vhlWithPositions[1].NumVal);
        }

		// Precedence is: custom value, then fake length, then measured length. A custom value is
		// returned as entered, followed by a space and _lenProp's unit when units are shown.
		// Numeric values are rounded using the project settings first. ShowUnits then chooses
		// between the bare value string and the value with its unit.
		public string FormatString()
		{
			// not using fake length is for dimension with custom text...
			if (IsCustomValue)
			{
				if (ShowUnits)
					return string.Format("{0} {1}", _customValue, _lenProp.Unit);

				return _customValue;
			}

			Property p = null;
			// A fake length overrides the measured one even when _lenProp holds a newer value.
			if (IsFakeLength)
			{
				// round
				p = Core.Utils.Utils.RoundLengthProperty((float)_fakeLenProp.ValueHolder.NumVal, FlexProject.CurrentProject.Settings);
			}
			else
			{
				if (_lenProp == null)
				{
					RedPillMod.Assert(false, "dev.beta", "Property _lenProp  not assigned", true);
					return String.Empty;
				}
				// round
				p = Core.Utils.Utils.RoundLengthProperty((float)_lenProp.ValueHolder.NumVal, FlexProject.CurrentProject.Settings);
			}
			if (!ShowUnits)
				return p.ValueHolder.StrVal;

			return p.ValuesStringProperty;
		}

        // Goes through the property setters rather than the fields, so each change also reaches an
        // existing renderable. Font and color from the configuration replace the current ones,
        // including custom-value visuals.
        protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            base.ApplyDisplayConfiguration(displayConfig);

            ShowUnits = displayConfig.Dimension.ShowUnits;
            ShowLines = displayConfig.Dimension.ShowLines;
            TextPrefix = displayConfig.Dimension.Prefix;
            TextSuffix = displayConfig.Dimension.Suffix;
            FontUI = displayConfig.Dimension.Font;
            Color = displayConfig.Dimension.Color;
        }
        #endregion

        #region overriden methods

        // Built from the stored leader positions, text position and orientation. The custom value
        // passed to the constructor is immediately replaced: the renderable is marked as custom
        // text and given OriginalText. After AddRenderable, the graphics are attached and a layer
        // is assigned through the z-order manager.
        public override IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan)
        {
            R2DDimension dim = new R2DDimension(DimLinePosition1.ToPoint3(), DimLinePosition2.ToPoint3(), ValueHolderListToPoint2(TextPosition_VH).ToPoint3(),
                Orientation, true, _customValue, TextBrackets.None, FontUI, true);

            dim.IsCustomText = true;
            dim.TextUI = OriginalText;

            dim.ShowLines = ShowLines;

            AddRenderable(dim, parent);
            this.AttachGraphics(null);
            AssignLayer(zorderMan);
            return dim;
        }

        // Exactly one text field is visible: the editable TextUI in custom mode, or the read-only
        // TextUI_RO otherwise. AutodimensionType is shown only while RedPillMod is active. Other
        // listed catalogue fields are hidden, and unlisted names go to the base class.
        public override bool ShowProperty(string propertyName)
        {
            if (propertyName == "TextUI")
                return IsCustomValue;
            if (propertyName == "TextUI_RO")
                return !IsCustomValue;

            if (propertyName == "ERPNumber") return false;
            if (propertyName == "LibraryName") return false;
            if (propertyName == "LibraryVariant") return false;
            if (propertyName == "Color") return true;
            if (propertyName == "Translation_VH") return false;
            if (propertyName == "LeadTime") return false;
            if (propertyName == "Temperature") return false;
            if (propertyName == "ManufacturingColor") return false;
            if (propertyName == "MinimumOrderQuantity") return false;
            if (propertyName == "ERPNumber") return false;
            if (propertyName == "WeightPerUnit") return false;
            if (propertyName == "CostPerUnit") return false;
            if (propertyName == "WeightPerItem") return false;
            if (propertyName == "CostPerItem") return false;
            if (propertyName == "Supplier") return false;
            if (propertyName == "Manufacturer") return false;
            if (propertyName == "ElOptions") return false;
            if (propertyName == "AutodimensionType") return RedPillMod.IsActive;

            return base.ShowProperty(propertyName);
        }

        // A dimension has no representative in derived drawings.
        public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
        {
            return null;
        }

        // Transform is added to the base class's disabled actions, so a dimension is not moved
        // directly; its positions follow its points through Update.
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return base.GetDefaultDisabledActions() | OccurrenceActionType.Transform;
        }

        // Hands the incoming data and action back unchanged, and sets outContinue to false so the
        // snapshot does not spread past this dimension.
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;
        }

        // This also stops propagation by setting outContinue to false. Whatever the dimension
        // needs to do is only queued as returned commands.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            List<DynamicCommandItem> ret = new List<DynamicCommandItem>();

            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;

            // Only a move of a dimensioned point (Translation) produces work, which is a single
            // occurrence-update command. Other actions return an empty list.
            if (action == RelationAction.Translation)
                ret.Add(new DynamicCommandItem(this, DynamicCommands.UpdateOccurrence, DoUpdateOn.DoCreate));

            return ret;
        }

		// With both points present, the result reads like "P1<->P2 :: " followed by the base text;
		// otherwise only the base text is returned.
		public override string ToString()
        {
			if(Point1 != null && Point2 != null)
			{
				StringBuilder builder = new StringBuilder();
				builder.Append(Point1.Name).Append("<->").Append(Point2.Name).Append(" :: ").Append(base.ToString());
				return builder.ToString();
			}
			else
            	return base.ToString();
        }

		#endregion

		#region public properties
		// Only TotalLength counts here; Unknown does not.
		public bool IsTotalLengthDimension
        {
            get { return AutodimensionType == AutodimensionType.TotalLength; }
        }

        // Any value other than Unset counts as automatic, including Unknown and TotalLength.
        public bool IsAutoDimension
        {
            get { return AutodimensionType != AutodimensionType.Unset; }
        }

        [Editable(Name = "autodimType", Description = "Type of autodimension", Category = "DEBUG")]
        public QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums.AutodimensionType AutodimensionType
        {
            get { return _autodimType; }
        }

        // Its value decides which property FormatString formats.
        private bool IsFakeLength
        {
            get { return _fakeLenProp != null; }
        }

        // Resolved through CableDrawingUtilities on each read, so it can become null if the
        // relation is removed; cache it locally when using it more than once.
        public OccCPoint Point1
        {
            get
            {
                return CableDrawingUtilities.OuterDimGetPoint(this, QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums.DimensionPoint.Point1);
            }
        }

        public OccCPoint Point2
        {
            get
            {
                return CableDrawingUtilities.OuterDimGetPoint(this, QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums.DimensionPoint.Point2);
            }
        }

        // Returns the end with the smaller x translation, and Point1 when both are equal. If one
        // end is null, it returns the other, which may also be null.
        public OccCPoint LeftPoint
        {
            get
            {
                OccCPoint dimP1 = this.Point1;
                OccCPoint dimP2 = this.Point2;

                if (dimP1 != null && dimP2 != null)
                {
                    if (dimP1.Translation.x <= dimP2.Translation.x)
                        return dimP1;
                    else
                        return dimP2;
                }//if
                else if (dimP1 == null)//if point1 is null it doesn't matter what is dimP2 is
                    return dimP2;
                else//if point2 is null it doesn't matter what is dimP1 is
                    return dimP1;
            }
        }

        // Uses >=, so equal x values also return Point1. LeftPoint and RightPoint then give the
        // same point.
        public OccCPoint RightPoint
        {
            get
            {
                OccCPoint dimP1 = this.Point1;
                OccCPoint dimP2 = this.Point2;

                if (dimP1 != null && dimP2 != null)
                {
                    if (dimP1.Translation.x >= dimP2.Translation.x)
                        return dimP1;
                    else
                        return dimP2;
                }//if
                else if (dimP1 == null)//if point1 is null it doesn't matter what is dimP2 is
                    return dimP2;
                else//if point2 is null it doesn't matter what is dimP1 is
                    return dimP1;
            }
        }

        // Unlike GetDimPointTypeForPoint, a null Point1 is passed straight to the utility instead
        // of mapping to Center.
        public QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums.DimensionPointType DimPointTypeAtPoint1
        {
            get
            {
                return CableDrawingUtilities.OuterDimGetDimPointType(this, this.Point1);
            }
        }
        public QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums.DimensionPointType DimPointTypeAtPoint2
        {
            get
            {
                return CableDrawingUtilities.OuterDimGetDimPointType(this, this.Point2);
            }
        }

        // Returns the measured value in _lenProp's stored unit and ignores any fake length.
        public float Length
        {
            get
            {
                return (float)this._lenProp.ValueHolder.NumVal;
            }
        }

        // In custom mode it returns the entered text, otherwise the formatted length text; prefix
        // and suffix are not added here.
        public string TextToDisplay
        {
            get
            {
                if (IsCustomValue)
                    return TextUI;

                return OriginalText;
            }
        }

        // This is the horizontal span between the leader positions, not the line width held by
        // Width_VH. For example, x values of 1 and 4 give 3.
        public float Width
        {
            get
            {
                return Math.Abs(DimLinePosition1.x - DimLinePosition2.x);
            }
        }
        // The text is pushed to the renderable only outside custom mode, so a custom text on
        // screen is not overwritten by a recomputed length.
        public string OriginalText
        {
            get
            {
                return _originalValue;
            }
            set
            {
                if (value == null)
                    _originalValue = string.Empty;
                else
                    _originalValue = value;

                if (!IsCustomValue)
                {
                    R2DDimension dim = this.GetRenderable() as R2DDimension;
                    if (dim != null)
                        dim.Text = _originalValue;
                }
            }
        }
        // Invalid points are ignored, so a failed position lookup leaves the leader line where it
        // was.
        public Point2 DimLinePosition1
        {
            get
            {
                return _dimLinePosition1;
            }
            set
            {
                if (!value.IsValid())
                    return;

                _dimLinePosition1 = value;

                // update dimension graphically
                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                    dim.LeaderPoint1 = DimLinePosition1;
            }
        }
        // Follows the same rule as DimLinePosition1, for the second leader point.
        public Point2 DimLinePosition2
        {
            get
            {
                return _dimLinePosition2;
            }
            set
            {
                if (!value.IsValid())
                    return;

                _dimLinePosition2 = value;

                // update dimension graphically
                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                    dim.LeaderPoint2 = DimLinePosition2;
            }
        }

        // Returns the _type that Initialize sets to cOUTER_DIM.
        public override OCC_TYPE TreeViewType
        {
            get
            {
                return _type;
            }
        }

        // Uses the same midpoint formula as CenterText. For example, leader x values of 1 and 5
        // give 3.
        public float TextCenter
        {
            get
            {
                return Math.Min(DimLinePosition1.x, DimLinePosition2.x) + 0.5f * Math.Abs(DimLinePosition2.x - DimLinePosition1.x);
            }
        }

        #endregion

        #region inherited properties
        // The base class stores the color, and the stored value is then copied to the renderable.
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
        public override FlexColor Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                base.Color = value;
                R2DDimension dim = this.GetRenderable() as R2DDimension;
                if (dim != null)
                    dim.Color = Color;
            }
        }

        #endregion

        #region public wrapper for properties

        #region from BaseDimensionVH

        // Rebuilds the text through FormatString so the unit is added or removed at once; without
        // a renderable, only the field changes.
        [Editable(Name = "pgnShowUnits", Description = "pgdShowUnits", Category = "pgcGeneral")]
        [ForceRefresh]
        public bool ShowUnits
        {
            get { return _showUnits; }

            set
            {
                _showUnits = value;

                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                {
                    dim.TextUI = FormatString();
                }
            }
        }

        // Applied to the renderable directly; the text does not change.
        [Editable(Name = "pgnShowLines", Description = "pgdShowLines", Category = "pgcAppearance")]
        public bool ShowLines
        {
            get
            {
                return _showLines;
            }

            set
            {
                _showLines = value;

                R2DDimension dim;
                dim = GetRenderable() as R2DDimension;
                if (dim != null)
                {
                    dim.ShowLines = value;
                }

            }
        }
        // Reading prefers the renderable's text position, which can differ from the stored list;
        // the stored list is used only before rendering. Writing stores the given list and
        // converts it to a point for the renderable.
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPosition", Description = "pgdPosition", Category = "pgcPosition",
            UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.HelpButtonEnabled)]
        [ForceRefresh]
        public ValueHolderList TextPosition_VH
        {
            get
            {
                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                {
                    // it is more correct to read exacttext position from renderable
                    return dim.TextPosition_VH;
                }

                return _textPosition;
            }
            set
            {
                _textPosition = value;

                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                {
                    // update also the renderable
                    dim.TextPosition = CableDrawingUtilities.FromValueHolderList(value);
                }
            }
        }

        // The orientation is stored and copied to the renderable; CreateRenderable passes it to
        // the constructor.
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.DimensionTypeEditor", Name = "pgnOrientation", Description = "pgdOrientation", Category = "pgcAppearance")]
        public DimOrientation Orientation
        {
            get { return _dimOrientation; }

            set
            {
                _dimOrientation = value;

                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                {
                    dim.Orientation = Orientation;
                }
            }
        }

        // Setting this turns custom mode on directly and turns null into an empty string. Unlike
        // the IsCustomValue setter, it neither saves nor applies the custom visuals.
        [Editable(Name = "pgnText", Description = "pgdText", Category = "pgcGeneral")]
        public string TextUI
        {
            get
            {
                return _customValue;
            }

            set
            {
                if (value == null)
                    _customValue = string.Empty;
                else
                    _customValue = value;

                _isCustomValue = true;

                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                {
                    // update information
                    dim.TextUI = TextUI;
                    dim.IsCustomText = true;
                }
            }
        }
        // Returns null until a renderable exists; otherwise it returns the same text as
        // GetShownText.
        [Editable(Name = "pgnText", Description = "pgdText", Category = "pgcGeneral", ReadOnly = true)]
        [ForceLoad]
        public string TextUI_RO
        {
            get
            {
                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                    return dim.CreateTextToShow();

                return null;
            }
        }

        #endregion

        #region from Dimension

        // The first time custom mode is enabled, the custom text is seeded from the original text.
        // The text is rebuilt, and the visuals are switched or restored, only when a renderable
        // exists. Without one, only the flag and the seed change.
        [Editable(Name = "pgnCustom", Description = "pgdCustom", Category = "pgcGeneral")]
        [ForceLoad]
        public bool IsCustomValue
        {
            get { return _isCustomValue; }
            set
            {
                _isCustomValue = value;

                if (_isCustomValue && _customValue == null)
                    // we are saving the original value as a default custom value
                    _customValue = _originalValue;

                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                {
                    dim.TextUI = FormatString();

                    if (IsCustomValue)
                    {
                        //saving appearance of dimension concerning value that comes from computation
                        this.SaveNonCustomValueVisuals();
                        this.Pattern = FlexProject.CurrentProject.Settings.CustomDimensionPattern;
                        this.Width_VH = FlexProject.CurrentProject.Settings.CustomDimensionWidth.Clone();
                        this.Color = FlexProject.CurrentProject.Settings.CustomDimensionColor;
                        this.FontUI = FlexProject.CurrentProject.Settings.CustomDimensionFont;
                    }
                    else
                        this.RestoreNonCustomValueVisuals();
                }
            }
        }

        // Invalid fonts are ignored, which also protects RestoreNonCustomValueVisuals and
        // ApplyDisplayConfiguration from clearing the font.
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
        public FlexFont FontUI
        {
            get { return _font; }

            set
            {
                if (!value.IsValid())
                    return;
                _font = value;

                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                {
                    dim.FontUI = FontUI;
                }
            }
        }

        // Initialize sets the default to "[". The value is stored and forwarded as given,
        // including null.
        [Editable(Name = "pgnDimTextPrefix", Category = "pgcGeneral")]
        [ForceRefresh]
        public string TextPrefix
        {
            get
            {
                return _textPrefix;
            }
            set
            {
                _textPrefix = value;

                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                {
                    dim.TextPrefix = value;
                }
            }
        }

        // Initialize sets the default to "]". The value is stored and forwarded as given.
        [Editable(Name = "pgnDimTextSuffix", Category = "pgcGeneral")]
        [ForceRefresh]
        public string TextSuffix
        {
            get
            {
                return _textSuffix;
            }
            set
            {
                _textSuffix = value;

                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                {
                    dim.TextSuffix = value;
                }
            }
        }

        #endregion

        #region inherited properties

        // Custom-value mode replaces this with the project's custom pattern and restores the saved
        // one when custom mode is turned off.
        [Editable(Name = "pgnLinePattern", Description = "pgdLinePattern", Category = "pgcAppearance")]
        public virtual LPattern Pattern
        {
            get { return _pattern; }
            set
            {
                _pattern = value;

                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                {
                    dim.Pattern = Pattern;
                }
            }
        }

        // This is the line width. Zero or negative values are ignored, so the positive default
        // from Initialize cannot be replaced by one.
        [Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolder Width_VH
        {
            get { return this._width; }

            set
            {
                // valid zero width is 0.000180
                if (value.NumVal <= 0.0)
                    return;

                this._width = value;

                R2DDimension dim = GetRenderable() as R2DDimension;
                if (dim != null)
                {
                    dim.Width_VH = value;
                }
            }
        }

        #endregion

        #endregion

        #region Exported

        // Shows the first point's name, or the "Error" entry from the LRS singleton when Point1
        // cannot be resolved.
        [Editable(Name = "pgnDimFrom", Description = "pgdDimFrom", Category = "pgcAdvanced")]
        public string DimFromPoint
        {
            get
            {
                if (Point1 != null)
                    return Point1.Name;
                return QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Error", "Error"];
            }
        }

        // Same as DimFromPoint, but for Point2.
        [Editable(Name = "pgnDimTo", Description = "pgdDimTo", Category = "pgcAdvanced")]
        public string DimToPoint
        {
            get
            {
                if (Point2 != null)
                    return Point2.Name;
                return QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Error", "Error"];
            }
        }

        #endregion

    }
}
