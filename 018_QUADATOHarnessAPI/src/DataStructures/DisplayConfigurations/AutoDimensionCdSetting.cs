using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;


namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Setting for auto dimmension.
    /// </summary>
    public class AutoDimensionCdSetting : BaseDisplayConfigurationSetting
    {
        /// <summary>
        /// The fields hold plain values; the public properties wrap them in API property types on
        /// each read.
        /// </summary>
        internal bool _totalLength;
        internal ApiTotalLengthType _connectors;
        internal bool _exposedLengths;
        internal bool _surfaceProtections;
        internal bool _cableEntities;
        internal bool _labelClipTieSplice;
        internal ApiAttachPosition _attachTo;
        internal bool _branches;

        /// <summary>
        /// Field names differ from the internal item's names: _exposedLengths comes from
        /// AutoDimsUncoveredLenghts and _attachTo from LctsAttachPosition.
        /// </summary>
        internal AutoDimensionCdSetting(AutodimSettingsItem hpdSetting) : base(hpdSetting)
        {
            _totalLength = hpdSetting.AutoDimsTotalLength;
            _connectors = (QUADATO.Harness.API.Common.Enums.ApiTotalLengthType)hpdSetting.AutoDimsTlConnectors;
            _exposedLengths = hpdSetting.AutoDimsUncoveredLenghts;
            _surfaceProtections = hpdSetting.AutoDimsSurfaceProtections;
            _cableEntities = hpdSetting.AutoDimsCableEntities;
            _labelClipTieSplice = hpdSetting.AutoDimsLabelClipTieSplice;
            _attachTo = (QUADATO.Harness.API.Common.Enums.ApiAttachPosition)hpdSetting.LctsAttachPosition;
            _branches = hpdSetting.AutoDimsBranches;
        }


        /// <summary>
        /// Builds a new internal item from all eight fields; a field added to the constructor must
        /// also be written here or it is lost in the round trip.
        /// </summary>
        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            return new AutodimSettingsItem
            {
                AutoDimsTotalLength = _totalLength,
                AutoDimsTlConnectors = (QUADATO.Harness.Core.DimTotalLength)_connectors,
                AutoDimsUncoveredLenghts = _exposedLengths,
                AutoDimsSurfaceProtections = _surfaceProtections,
                AutoDimsCableEntities = _cableEntities,
                AutoDimsLabelClipTieSplice = _labelClipTieSplice,
                LctsAttachPosition = (QUADATO.Harness.Core.DimLabelAttachPosition)_attachTo,
                AutoDimsBranches = _branches
            };
        }

        /// <summary>
        /// Setting indicating is the totalLength setting enabled or not.
        /// </summary>
        public BooleanProperty TotalLength
        {
            // Each read returns a new BooleanProperty, so changing the returned object does not
            // change this setting; assign it back through the setter.
            get => new BooleanProperty(_totalLength);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // Only a different value is stored and reported; assigning the current value
                // raises no notification.
                if (_totalLength == value) return;
                _totalLength = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Connectors setting that dictates which connectors are also included while calculating total length of cable.
        /// </summary>
        public ApiTotalLengthType Connectors
        {
            // Enum values are stored and returned as they are, with no wrapper.
            get => _connectors;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_connectors == value) return;
                _connectors = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting indicating is the Exposed lengths setting enabled or not.
        /// </summary>
        public BooleanProperty ExposedLengths
        {
            // Maps to AutoDimsUncoveredLenghts in the internal item.
            get => new BooleanProperty(_exposedLengths);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_exposedLengths == value) return;
                _exposedLengths = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting indicating is the surface protections setting enabled or not.
        /// </summary>
        public BooleanProperty SurfaceProtections
        {
            get => new BooleanProperty(_surfaceProtections);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_surfaceProtections == value) return;
                _surfaceProtections = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting indicating is the cable entities setting enabled or not.
        /// </summary>
        public BooleanProperty CableEntities
        {
            get => new BooleanProperty(_cableEntities);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_cableEntities == value) return;
                _cableEntities = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting indicating is the label clip tie splice setting enabled or not.
        /// </summary>
        public BooleanProperty LabelClipTieSplice
        {
            get => new BooleanProperty(_labelClipTieSplice);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_labelClipTieSplice == value) return;
                _labelClipTieSplice = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Specify if labels, clips, straps... should be attached/anchored to length dimension lines or to referenced wires.
        /// </summary>
        public ApiAttachPosition AttachTo
        {
            // Maps to LctsAttachPosition in the internal item.
            get => _attachTo;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_attachTo == value) return;
                _attachTo = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting if combining the lengths difined as branches into a single fundamental value is enabled or not.
        /// </summary>
        public BooleanProperty Branches
        {
            // Each read returns a new BooleanProperty built from the stored flag.
            get => new BooleanProperty(_branches);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_branches == value) return;
                _branches = value;
                OnPropertyChanged();
            }
        }
    }
}
