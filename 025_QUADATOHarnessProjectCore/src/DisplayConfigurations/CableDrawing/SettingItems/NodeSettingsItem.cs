/*
 * Setting item published as CoatingCdSetting that adds a display length, width, color and a Place
 * flag to the decoration set of DecorableSettingsItem. It uses IUVPCDCoating as its decoration
 * context type. Defaults are set in the constructor, not in Init. CloneMe copies the four values
 * into a target of the same type, cloning the two lengths, and then hands the target to the base
 * copy. The length and width setters refuse null or non-positive values, so no value given through
 * those properties can make a length null, zero or negative.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [Serializable]
    [SerializedClass("nodesettitem"), ApiClass("CoatingCdSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
    public class NodeSettingsItem : DecorableSettingsItem
    {
        #region FIELDS
        [Serialized("length")]
        protected ValueHolder _displayLength;

        [Serialized("coatcolor")]
        protected FlexColor _displayColor;

        [Serialized("coatwidth")]
        protected ValueHolder _displayWidth;

        [Serialized("place")]
        protected bool _place;

        public NodeSettingsItem() : base()
        {
            // Defaults: length 0.01 and width 0.002, both in the default length unit at
            // construction time; color black; placement on. These assignments bypass the property
            // setters and their checks.
            _displayLength = new ValueHolder(0.01f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            _displayColor = FlexColor.Black;
            _displayWidth = new ValueHolder(0.002f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            _place = true;
        }
        #endregion

        #region EXTERNAL METHODS

        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            NodeSettingsItem clone = item as NodeSettingsItem;
            if (clone != null)
            {
                // The ValueHolders are cloned so the two items share no length or width objects.
                // Color and Place are assigned directly.
                clone._displayLength = _displayLength.Clone();
                clone._displayColor = _displayColor;
                clone._displayWidth = _displayWidth.Clone();
                clone._place = _place;
            }
            return base.CloneMe(item);
        }

        #endregion


        #region PROPERTIES

        /// <summary>
        /// DecorationContextType
        /// </summary>
        public override Type DecorationContextType
        {
            get
            {
                return typeof(IUVPCDCoating);
            }
        }

        /// <summary>
        /// A plain flag with no validation. The constructor sets it to true.
        /// </summary>
        [ApiProperty("Place", PropertyType = "BooleanProperty")]
        [Editable(Name = "pgnPlace", Description = "pgdPlace", Category = "pgcStyleSet")]
        public bool Place
        {
            get
            {
                return _place;
            }

            set
            {
                _place = value;
            }
        }

        /// <summary>
        /// Display length
        /// </summary>
        [ApiProperty("CoatingLength", PropertyType = "LengthProperty")]
        [Editable(Name = "pgnCoatingLength", Description = "pgdCoatingLength", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder DisplayLength
        {
            get
            {
                return _displayLength;
            }
            set
            {
                // Rejected values are dropped silently. For example, a holder with NumVal 0 or -5
                // leaves the previous length, such as the 0.01 default, unchanged and raises no
                // error.
                if (value == null || value.NumVal <= 0)
                    return;

                _displayLength = value;
            }
        }

        /// <summary>
        /// Display color
        /// </summary>
        [ApiProperty("CoatingColor", PropertyType = "ColorProperty")]
        [Editable(Name = "pgnCoatingColor", Description = "pgdCoatingColor", Category = "pgcStyleSet")]
        public FlexColor DisplayColor
        {
            get
            {
                return _displayColor;
            }
            set
            {
                _displayColor = value;
            }
        }

        /// <summary>
        /// Display width
        /// </summary>
        [ApiProperty("CoatingWidth", PropertyType = "LengthProperty")]
        [Editable(Name = "pgnCoatingWidth", Description = "pgdCoatingWidth", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder DisplayWidth
        {
            get
            {
                return _displayWidth;
            }
            set
            {
                // Same rule as DisplayLength: null or a NumVal at or below zero is ignored without
                // error, keeping the previous width.
                if (value == null || value.NumVal <= 0)
                    return;

                _displayWidth = value;
            }
        }

        #endregion
    }
}
