/*
 * Holds the editable state of a cable drawing shrink tube overlap setting: whether the inner line
 * shows, the outer and inner offsets, the line thickness, the color and a decoration set. The
 * constructor copies these from the core item, the public properties change the copies and raise
 * OnPropertyChanged only on a difference, and ToHpd assembles a new ShrinkTubeOverlapSettingsItem.
 * Lengths stay as ValueHolder objects and the color as a System.Drawing.Color, unwrapped from or
 * wrapped into the API and core types at each boundary.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System.Drawing;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class ShrinkTubeOverlapCdSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        internal bool _showInnerLine;
        internal ValueHolder _outerOffset;
        internal ValueHolder _innerOffset;
        internal ValueHolder _lineThickness;
        internal Color _color;

        #region P U B L I C

        public BooleanProperty ShowInnerLine
        {
            get => new BooleanProperty(_showInnerLine);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (ShowInnerLine == value) return;

                _showInnerLine = value;
                OnPropertyChanged();
            }
        }

        public LengthProperty OuterOffset
        {
            get => new LengthProperty(_outerOffset);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // The LengthProperty is unwrapped with GetValueHolder, and the holder, not the
                // wrapper, is compared and stored. InnerOffset and LineThickness follow the same
                // pattern.
                if (_outerOffset == value.GetValueHolder()) return;

                _outerOffset = value.GetValueHolder();
                OnPropertyChanged();
            }
        }

        public LengthProperty InnerOffset
        {
            get => new LengthProperty(_innerOffset);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_innerOffset == value.GetValueHolder()) return;

                _innerOffset = value.GetValueHolder();
                OnPropertyChanged();
            }
        }

        public LengthProperty LineThickness
        {
            get => new LengthProperty(_lineThickness);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_lineThickness == value.GetValueHolder()) return;

                _lineThickness = value.GetValueHolder();
                OnPropertyChanged();
            }
        }

        public ColorProperty Color
        {
            get => new ColorProperty(_color);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // System.Drawing.Color equality also compares whether a color is named. A named
                // color and an unnamed one with identical ARGB values therefore count as different
                // and still raise a change.
                if (_color == (Color)value.Value) return;

                _color = (Color)value.Value;
                OnPropertyChanged();
            }
        }

        public DecorationController DecorationController { get; }

        #endregion

        internal ShrinkTubeOverlapCdSetting(ShrinkTubeOverlapSettingsItem hpdSetting) : base(hpdSetting)
        {
            _showInnerLine = hpdSetting.ShowInner;
            _outerOffset = hpdSetting.OuterOffset;
            _innerOffset = hpdSetting.InnerOffset;
            // LineThickness is backed by the core LineWidth_VH value, and ToHpd writes it back
            // there.
            _lineThickness = hpdSetting.LineWidth_VH;
            // The core color is a FlexColor; only its Color is kept here, and ToHpd wraps the
            // field in a new FlexColor again.
            _color = hpdSetting.Color.Color;

            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {

            // Builds the decoration set before the initializer reads HpDDecorationSet, so the new
            // item carries it.
            DecorationController.CreateHpdDecoSet();

            var hpdSetting = new ShrinkTubeOverlapSettingsItem
            {
                ShowInner = _showInnerLine,
                OuterOffset = _outerOffset,
                InnerOffset = _innerOffset,
                LineWidth_VH = _lineThickness,
                Color = new FlexColor(_color),
                DecorationSet = DecorationController.HpDDecorationSet
            };

            return hpdSetting;
        }
    }
}
