/*
 * Wraps a cable drawing loop setting: the constructor copies the loop position, the loop size
 * value holder and the decoration set. The public properties change these copies and raise
 * OnPropertyChanged, and ToHpd writes them into a new LoopCableDrawingSettings. Loop positions
 * cross between the API and core enums by plain casts.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class LoopCdSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        internal ApiLoopPosition _loopPosition;
        internal ValueHolder _size;

        #region P U B L I C

        public ApiLoopPosition LoopPosition
        {
            get => _loopPosition;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_loopPosition == value) return;

                _loopPosition = value;
                OnPropertyChanged();
            }
        }

        public LengthProperty Size
        {
            get => new LengthProperty(_size);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // Size is kept as the raw ValueHolder, not as the LengthProperty wrapper. The
                // setter unwraps the value and notifies only when the holder differs.
                if (_size == value.GetValueHolder()) return;

                _size = value.GetValueHolder();
                OnPropertyChanged();
            }
        }

        public DecorationController DecorationController { get; }

        #endregion

        internal LoopCdSetting(LoopCableDrawingSettings hpdSetting) : base(hpdSetting)
        {
            // A C# enum cast checks nothing, so this relies on both enums using the same
            // underlying numbers. A core value with no API counterpart is carried over unchanged.
            _loopPosition = (QUADATO.Harness.API.Common.Enums.ApiLoopPosition)hpdSetting.LoopPosition;
            _size = hpdSetting.Size_VH;

            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            DecorationController.CreateHpdDecoSet();

            return new LoopCableDrawingSettings
            {
                LoopPosition = (QUADATO.Harness.ProjectCore.LoopPosition)_loopPosition,
                Size_VH = _size,
                DecorationSet = DecorationController.HpDDecorationSet,
            };
        }
    }
}
