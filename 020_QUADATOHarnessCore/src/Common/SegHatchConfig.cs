/*
 * Stores one segment's hatch settings: enabled and default flags, color, line pattern, hatch
 * pattern, a cross-lines flag, and angle, line distance and line width, the last three held in
 * ValueHolder objects that pair a number with a unit. The full constructor takes units from the
 * Settings default units, and GetHatch builds enabled presets from an HPattern. For loading, the
 * constructor registers handlers for older keys, and AfterDeserialize initializes the three
 * holders. The parameterless constructor creates no holders, so they must be set before the float
 * properties, unit methods or Clone run.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
namespace QUADATO.Harness.Core.Common
{
    [Serializable]
    [SerializedClass("SHatchSettings")]
    public class SegHatchConfig : ICloneable, IWithRemovedFields, IFlexSerializable, ICustomSerializable
    {
        [Serialized("shEnbl")]
        private bool _enabled;

        [Serialized("shDefault")]
        private bool _default;

        [Serialized("shcolor")]
        private FlexColor _color;

        [Serialized("shangle")]
        private ValueHolder _angle_VH;

        [Serialized("shlwidth")]
        private ValueHolder _lwidth_VH;

        [Serialized("shlpat")]
        private LPattern _lpattern;

        [Serialized("shldisVH")]
        private ValueHolder _lDist_VH;

        [Serialized("shXlines")]
        private bool _crossLines;

        [Serialized("shPat")]
        private HPattern _hpattern;

        [Serialized("legacy")]
        public bool IsLegacy;

        /// <summary>
        /// The two shorter constructors pass the literal 0.00018f, which equals this constant, as
        /// the line width.
        /// </summary>
        [NonSerialized]
        private const float DefaultLineWidth = 0.00018f;

        /// <summary>
        /// Created first in the parameterless constructor, before the older keys are registered;
        /// every other constructor chains there, so every instance has one.
        /// </summary>
        private readonly RemovedFieldHandler _removedFieldHandler;

        public SegHatchConfig()
        {
            _removedFieldHandler = new RemovedFieldHandler();
            InitializeRemovedFields();
        }

        /// <summary>
        /// Uses a line width equal to DefaultLineWidth, Gray25 color and no cross lines.
        /// </summary>
        public SegHatchConfig(LPattern linePattern, float linesDistance, float angle) : this(linePattern, 0.00018f, linesDistance, angle, FlexColor.Gray25, cross: false)
        {
        }

        public SegHatchConfig(LPattern linePattern, float linesDistance, float angle, bool cross) : this(linePattern, 0.00018f, linesDistance, angle, FlexColor.Gray25, cross)
        {
        }

        /// <summary>
        /// Chains to this() so the removed-field handler exists, then creates the three holders.
        /// Each gets its unit from the Settings defaults before its number is set: ANGLE for the
        /// angle, LENGTH for distance and width. Numbers are stored as given, with no absolute
        /// value or wrapping, unlike the LinesDistance and Angle_VH setters. The result starts
        /// disabled, not default, and HatchPattern keeps its default value.
        /// </summary>
        public SegHatchConfig(LPattern linePattern, float lineWidth, float linesDistance, float angle, FlexColor color, bool cross) : this()
        {
            _enabled = false;
            _default = false;
            _angle_VH = new ValueHolder();
            _angle_VH.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.ANGLE);
            _lDist_VH = new ValueHolder();
            _lDist_VH.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
            _lwidth_VH = new ValueHolder();
            _lwidth_VH.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
            _angle_VH.NumVal = angle;
            _lDist_VH.NumVal = linesDistance;
            _lwidth_VH.NumVal = lineWidth;
            _lpattern = linePattern;
            _color = color;
            _crossLines = cross;
        }

        /// <summary>
        /// Registers older stored keys with their types so that data saved under them still loads.
        /// Two of the registrations carry a delegate that converts the old value into a current
        /// field.
        /// </summary>
        private void InitializeRemovedFields()
        {
            this.AddRemovedField("shXlines", typeof(bool));
            this.AddRemovedField("shEnbl", typeof(bool));
            // An old three-state value turns cross lines on only for ThreeStateBool.True; any
            // other state turns them off.
            this.AddRemovedField("shXline", typeof(ThreeStateBool), delegate(object value)
            {
                _crossLines = (ThreeStateBool)value == ThreeStateBool.True;
            });
            // Same mapping for the enabled flag: only ThreeStateBool.True gives true.
            this.AddRemovedField("shEnable", typeof(ThreeStateBool), delegate(object value)
            {
                _enabled = (ThreeStateBool)value == ThreeStateBool.True;
            });
            this.AddRemovedField("shldist", typeof(QUADATO.Harness.MathLib.Lists.RealList));
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }
        public bool Default
        {
            get
            {
                return _default;
            }
            set
            {
                _default = value;
            }
        }

        public FlexColor Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }

        public ValueHolder LineWidth_VH
        {
            get
            {
                return _lwidth_VH;
            }
            set
            {
                _lwidth_VH = value;
            }
        }

        /// <summary>
        /// The getter returns the holder's number cast to float, and the setter stores
        /// MathUtils.Abs of the value. Both require _lDist_VH to be set.
        /// </summary>
        public float LinesDistance
        {
            get
            {
                return (float)_lDist_VH.NumVal;
            }
            set
            {
                _lDist_VH.NumVal = MathUtils.Abs(value);
            }
        }

        public ValueHolder LinesDistance_VH
        {
            get
            {
                return _lDist_VH;
            }
            set
            {
                _lDist_VH = value;
                // The absolute value is written into the caller's own holder, which this object
                // now shares. For example, a holder with NumVal -0.0005 becomes 0.0005 for the
                // caller too.
                _lDist_VH.NumVal = Math.Abs(_lDist_VH.NumVal);
            }
        }

        public LPattern LinePattern
        {
            get
            {
                return _lpattern;
            }
            set
            {
                _lpattern = value;
            }
        }

        /// <summary>
        /// Unlike Angle_VH, this setter stores the number without wrapping it.
        /// </summary>
        public float Angle
        {
            get
            {
                return (float)_angle_VH.NumVal;
            }
            set
            {
                _angle_VH.NumVal = value;
            }
        }

        public ValueHolder Angle_VH
        {
            get
            {
                return _angle_VH;
            }
            set
            {
                _angle_VH = value;
                // Passes NumVal as a float to AngleUtils.AngleWrapTo2Pi and writes the result back
                // into the caller's holder, which this object now shares.
                _angle_VH.NumVal = AngleUtils.AngleWrapTo2Pi((float)value.NumVal);
            }
        }

        public bool Cross
        {
            get
            {
                return _crossLines;
            }
            set
            {
                _crossLines = value;
            }
        }

        public HPattern HatchPattern
        {
            get
            {
                return _hpattern;
            }
            set
            {
                _hpattern = value;
            }
        }

        /// <summary>
        /// Resets all three units to the current defaults and leaves the stored numbers unchanged.
        /// </summary>
        public void SetDefaultUnits()
        {
            _angle_VH.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.ANGLE);
            _lDist_VH.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
            _lwidth_VH.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
        }

        /// <summary>
        /// Copies unit references, not numbers, from sourceUnits. Both objects and all their
        /// holders must be non-null.
        /// </summary>
        public void CopyUnits(SegHatchConfig sourceUnits)
        {
            _angle_VH.UNIT = sourceUnits._angle_VH.UNIT;
            _lDist_VH.UNIT = sourceUnits._lDist_VH.UNIT;
            _lwidth_VH.UNIT = sourceUnits._lwidth_VH.UNIT;
        }

        /// <summary>
        /// Returns a new, enabled preset for pattern, or null for any value not listed. The
        /// Solid-line presets differ only in line distance, and Quadratic adds cross lines; the
        /// others use a matching line pattern at distance 0.0005 and angle 0. For example, Cars
        /// gives CarsHatch, a width equal to DefaultLineWidth, distance 0.0005, angle 0, Gray25, no
        /// cross lines, HatchPattern Cars, Enabled true and Default false.
        /// </summary>
        public static SegHatchConfig GetHatch(HPattern pattern)
        {
            SegHatchConfig segHatchConfig = null;
            switch (pattern)
            {
                case HPattern.Horizontal:
                    segHatchConfig = new SegHatchConfig(LPattern.Solid, 0.000125f, 0.7853982f);
                    break;
                case HPattern.Vertical:
                    segHatchConfig = new SegHatchConfig(LPattern.Solid, 0.000375f, 0.7853982f);
                    break;
                case HPattern.Diagonal:
                    segHatchConfig = new SegHatchConfig(LPattern.Solid, 0.000176f, 0.7853982f);
                    break;
                case HPattern.Quadratic:
                    segHatchConfig = new SegHatchConfig(LPattern.Solid, 0.000125f, 0.7853982f, cross: true);
                    break;
                case HPattern.Cars:
                    segHatchConfig = new SegHatchConfig(LPattern.CarsHatch, 0.0005f, 0f);
                    break;
                case HPattern.BricksFacingForward:
                    segHatchConfig = new SegHatchConfig(LPattern.BricksFrowardHatch, 0.0005f, 0f);
                    break;
                case HPattern.BricksFacingRight:
                    segHatchConfig = new SegHatchConfig(LPattern.BricksRightHatch, 0.0005f, 0f);
                    break;
                case HPattern.CornerBricksFacingLeft:
                    segHatchConfig = new SegHatchConfig(LPattern.CornerBricksLeftHatch, 0.0005f, 0f);
                    break;
                case HPattern.Domes:
                    segHatchConfig = new SegHatchConfig(LPattern.DomesHatch, 0.0005f, 0f);
                    break;
                case HPattern.EightCorners:
                    segHatchConfig = new SegHatchConfig(LPattern.EightCornersHatch, 0.0005f, 0f);
                    break;
                case HPattern.FiveByFive:
                    segHatchConfig = new SegHatchConfig(LPattern.FiveByFiveHatch, 0.0005f, 0f);
                    break;
                case HPattern.HiddenColumns:
                    segHatchConfig = new SegHatchConfig(LPattern.HiddenColumnsHatch, 0.0005f, 0f);
                    break;
                case HPattern.HiddenRectangles:
                    segHatchConfig = new SegHatchConfig(LPattern.HiddenRectanglesHatch, 0.0005f, 0f);
                    break;
                case HPattern.Lights:
                    segHatchConfig = new SegHatchConfig(LPattern.LightsHatch, 0.0005f, 0f);
                    break;
                case HPattern.Runners:
                    segHatchConfig = new SegHatchConfig(LPattern.RunnersHatch, 0.0005f, 0f);
                    break;
                case HPattern.Tubulus:
                    segHatchConfig = new SegHatchConfig(LPattern.TubulusHatch, 0.0005f, 0f);
                    break;
                case HPattern.Waves:
                    segHatchConfig = new SegHatchConfig(LPattern.WavesHatch, 0.0005f, 0f);
                    break;
            }

            // Only a matched preset gets its HatchPattern and is enabled, since the constructor
            // leaves _enabled false.
            if (segHatchConfig != null)
            {
                segHatchConfig.HatchPattern = pattern;
                segHatchConfig._enabled = true;
            }

            return segHatchConfig;
        }

        /// <summary>
        /// Copies the flags, patterns and color by assignment and gives the copy the
        /// ValueHolder.Clone() results instead of the source holders. All three holders must be
        /// non-null.
        /// </summary>
        public object Clone()
        {
            return new SegHatchConfig
            {
                _enabled = _enabled,
                _default = _default,
                _hpattern = _hpattern,
                _angle_VH = _angle_VH.Clone(),
                _lDist_VH = _lDist_VH.Clone(),
                _lwidth_VH = _lwidth_VH.Clone(),
                _lpattern = _lpattern,
                _color = _color,
                _crossLines = _crossLines
            };
        }

        /// <summary>
        /// Exposes the handler created in the parameterless constructor for versioned
        /// deserialization.
        /// </summary>
        public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;

        public void BeforeDeserialize()
        {
        }

        public void AfterSerialize()
        {
        }

        public void BeforeSerialize()
        {
        }

        /// <summary>
        /// Runs Initialize on each holder once loading has finished, so all three must exist by
        /// then.
        /// </summary>
        public void AfterDeserialize()
        {
            _angle_VH.Initialize();
            _lwidth_VH.Initialize();
            _lDist_VH.Initialize();
        }

        /// <summary>
        /// Returns true for every field name, so no field is left out when saving.
        /// </summary>
        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }
    }
}
