/*
 * Holds a tolerance type, absolute or relative, together with an absolute length value and a
 * relative percent value. It converts to and from the core ToleranceSettings. Both values are kept
 * whichever type is chosen, so switching ToleranceType leaves the other value in place. The
 * tolerance type maps between the API and core enums by cast, so their numeric values must match.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.DataStructures;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Encapsulate the tolerance settings.
    /// </summary>
    public class ApiToleranceSettings
    {
        private ApiToleranceTypeEnum _toleranceType;
        private LengthProperty _absoluteTolerance;
        private PercentProperty _relativeTolerance;

        internal event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Type of Tolerance.
        /// </summary>
        public ApiToleranceTypeEnum ToleranceType
        {
            get { return _toleranceType; }
            set
            {
                if (value == _toleranceType)
                    return;

                _toleranceType = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// The absolute tolerance.
        /// </summary>
        public LengthProperty AbsoluteTolerance
        {
            get { return _absoluteTolerance; }
            set
            {
                // Static Equals treats two nulls as equal and null against a value as a change.
                // Otherwise the property type's Equals decides.
                if (Equals(value, _absoluteTolerance))
                    return;

                _absoluteTolerance = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The relative tolerance (percent).
        /// </summary>
        public PercentProperty RelativeTolerance
        {
            get { return _relativeTolerance; }
            set
            {
                if (Equals(value, _relativeTolerance))
                    return;

                _relativeTolerance = value;
                OnPropertyChanged();
            }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal ApiToleranceSettings()
        {
            // With no source object, the type defaults to Absolute and both values use their
            // types' default constructors.
            ToleranceType = ApiToleranceTypeEnum.Absolute;
            AbsoluteTolerance = new LengthProperty();
            RelativeTolerance = new PercentProperty();
        }

        internal ApiToleranceSettings(ToleranceSettings settings)
        {
            // Each core value is wrapped in a new property object.
            AbsoluteTolerance = new LengthProperty(settings.AbsoluteTolerance);
            RelativeTolerance = new PercentProperty(settings.RelativeTolerance);
            ToleranceType = (QUADATO.Harness.API.Common.Enums.ApiToleranceTypeEnum)settings.ToleranceType;
        }

        internal ToleranceSettings ToHpd()
        {
            // A new core object is built on each call, and the values go back out through
            // GetValueHolder.
            return new ToleranceSettings
            {
                AbsoluteTolerance = AbsoluteTolerance.GetValueHolder(),
                RelativeTolerance = RelativeTolerance.GetValueHolder(),
                ToleranceType = (QUADATO.Harness.Core.ToleranceTypeEnum)ToleranceType,
            };
        }
    }
}
