/*
 * Holds, for nine kinds of item (surface protection, loom, wrap tape, flex tubing, braided sleeve,
 * shrink tubing, bundle, cable and flat cable), a flag saying whether that kind's pattern is
 * overridden and the Pattern to use. Each flag and pattern is a protected field with a Serialized
 * key and a plain property that does no checking. A flag and its pattern are independent: setting
 * a pattern does not turn its flag on, and clearing a flag keeps the pattern. Clone copies the
 * flags and puts a CloneAs result in the copy for every pattern that is set.
 */
using System;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Appearance;
namespace QUADATO.Harness.Core.Common
{
    [SerializedClass("ptrnovrds")]
    public class PatternOverrideSettings : ICloneable
    {
        /// <summary>
        /// Each field is stored under its attribute key rather than its field name, so the key text
        /// has to stay as it is for saved data to map back to the field. Flags start false, so a
        /// new instance overrides nothing until one is set.
        /// </summary>
        [Serialized("surfaceProtectionOverrideEnable")]
        protected bool _surfaceProtectionOverrideEnable;

        [Serialized("loomOverrideEnable")]
        protected bool _loomOverrideEnable;

        [Serialized("wrapTapeOverrideEnable")]
        protected bool _wrapTapeOverrideEnable;

        [Serialized("flexTubingOverrideEnable")]
        protected bool _flexTubingOverrideEnable;

        [Serialized("braidedSleeveOverrideEnable")]
        protected bool _braidedSleeveOverrideEnable;

        [Serialized("shrinkTubingOverrideEnable")]
        protected bool _shrinkTubingOverrideEnable;

        [Serialized("bundleOverrideEnable")]
        protected bool _bundleOverrideEnable;

        [Serialized("canbleOverrideEnable")]
        protected bool _cableOverrideEnable;

        [Serialized("flatCanbleOverrideEnable")]
        protected bool _flatCableOverrideEnable;

        /// <summary>
        /// Pattern fields start null and can stay null even while their flag is true, because
        /// nothing here enforces a pattern for an enabled override, so code reading a pattern
        /// property has to handle null.
        /// </summary>
        [Serialized("surfaceProtectionPattern")]
        protected Pattern _surfaceProtectionPattern;

        [Serialized("loomPattern")]
        protected Pattern _loomPattern;

        [Serialized("wrapTapePattern")]
        protected Pattern _wrapTapePattern;

        [Serialized("flexTubingPattern")]
        protected Pattern _flexTubingPattern;

        [Serialized("braidedSleevePattern")]
        protected Pattern _braidedSleevePattern;

        [Serialized("shrinkTubingPattern")]
        protected Pattern _shrinkTubingPattern;

        [Serialized("budnlePattern")]
        protected Pattern _bundlePattern;

        [Serialized("cablePattern")]
        protected Pattern _cablePattern;

        [Serialized("flatCablePattern")]
        protected Pattern _flatCablePattern;

        /// <summary>
        /// Leaves all nine flags false and all nine patterns null; Clone starts from this state and
        /// then fills in every field.
        /// </summary>
        public PatternOverrideSettings()
        {
        }

        /// <summary>
        /// A plain pass-through: turning the flag on creates no pattern and raises no notification.
        /// </summary>
        public bool SurfaceProtectionOverrideEnable
        {
            get
            {
                return _surfaceProtectionOverrideEnable;
            }
            set
            {
                _surfaceProtectionOverrideEnable = value;
            }
        }

        public bool LoomOverrideEnable
        {
            get
            {
                return _loomOverrideEnable;
            }
            set
            {
                _loomOverrideEnable = value;
            }
        }

        public bool WrapTapeOverrideEnable
        {
            get
            {
                return _wrapTapeOverrideEnable;
            }
            set
            {
                _wrapTapeOverrideEnable = value;
            }
        }

        public bool FlexTubingOverrideEnable
        {
            get
            {
                return _flexTubingOverrideEnable;
            }
            set
            {
                _flexTubingOverrideEnable = value;
            }
        }

        public bool BraidedSleeveOverrideEnable
        {
            get
            {
                return _braidedSleeveOverrideEnable;
            }
            set
            {
                _braidedSleeveOverrideEnable = value;
            }
        }

        public bool ShrinkTubingOverrideEnable
        {
            get
            {
                return _shrinkTubingOverrideEnable;
            }
            set
            {
                _shrinkTubingOverrideEnable = value;
            }
        }

        public bool BundleOverrideEnable
        {
            get
            {
                return _bundleOverrideEnable;
            }
            set
            {
                _bundleOverrideEnable = value;
            }
        }

        public bool CableOverrideEnable
        {
            get
            {
                return _cableOverrideEnable;
            }
            set
            {
                _cableOverrideEnable = value;
            }
        }

        public bool FlatCableOverrideEnable
        {
            get
            {
                return _flatCableOverrideEnable;
            }
            set
            {
                _flatCableOverrideEnable = value;
            }
        }

        /// <summary>
        /// Stores the reference it is given, including null, and leaves
        /// SurfaceProtectionOverrideEnable as it was, so later edits to the passed Pattern object
        /// show through this property.
        /// </summary>
        public Pattern SurfaceProtectionPattern
        {
            get
            {
                return _surfaceProtectionPattern;
            }
            set
            {
                _surfaceProtectionPattern = value;
            }
        }

        /// <summary>
        /// Like every pattern property here, this one neither reads nor changes LoomOverrideEnable.
        /// </summary>
        public Pattern LoomPattern
        {
            get
            {
                return _loomPattern;
            }
            set
            {
                _loomPattern = value;
            }
        }

        public Pattern WrapTapePattern
        {
            get
            {
                return _wrapTapePattern;
            }
            set
            {
                _wrapTapePattern = value;
            }
        }

        public Pattern FlexTubingPattern
        {
            get
            {
                return _flexTubingPattern;
            }
            set
            {
                _flexTubingPattern = value;
            }
        }

        public Pattern BraidedSleevePattern
        {
            get
            {
                return _braidedSleevePattern;
            }
            set
            {
                _braidedSleevePattern = value;
            }
        }

        public Pattern ShrinkTubingPattern
        {
            get
            {
                return _shrinkTubingPattern;
            }
            set
            {
                _shrinkTubingPattern = value;
            }
        }

        public Pattern BundlePattern
        {
            get
            {
                return _bundlePattern;
            }
            set
            {
                _bundlePattern = value;
            }
        }

        public Pattern CablePattern
        {
            get
            {
                return _cablePattern;
            }
            set
            {
                _cablePattern = value;
            }
        }

        /// <summary>
        /// The getter hands out the stored reference, so edits made through it change this object's
        /// pattern directly.
        /// </summary>
        public Pattern FlatCablePattern
        {
            get
            {
                return _flatCablePattern;
            }
            set
            {
                _flatCablePattern = value;
            }
        }

        /// <summary>
        /// Builds a fresh instance and copies every field. The order of the assignments has no
        /// effect because no field depends on another.
        /// </summary>
        public object Clone()
        {
            PatternOverrideSettings patternOverrideSettings = new PatternOverrideSettings();
            // Flags are bools and copy by value, so changing one on the copy never touches the
            // source.
            patternOverrideSettings._surfaceProtectionOverrideEnable = _surfaceProtectionOverrideEnable;
            patternOverrideSettings._loomOverrideEnable = _loomOverrideEnable;
            patternOverrideSettings._wrapTapeOverrideEnable = _wrapTapeOverrideEnable;
            patternOverrideSettings._flexTubingOverrideEnable = _flexTubingOverrideEnable;
            patternOverrideSettings._braidedSleeveOverrideEnable = _braidedSleeveOverrideEnable;
            patternOverrideSettings._shrinkTubingOverrideEnable = _shrinkTubingOverrideEnable;
            patternOverrideSettings._cableOverrideEnable = _cableOverrideEnable;
            patternOverrideSettings._bundleOverrideEnable = _bundleOverrideEnable;
            patternOverrideSettings._flatCableOverrideEnable = _flatCableOverrideEnable;
            // A null pattern is skipped, so the copy's field keeps its null default. A pattern
            // that is set is replaced in the copy by its CloneAs<Pattern>() result, not by the
            // source reference.
            if (_surfaceProtectionPattern != null)
            {
                patternOverrideSettings._surfaceProtectionPattern = _surfaceProtectionPattern.CloneAs<Pattern>();
            }

            if (_loomPattern != null)
            {
                patternOverrideSettings._loomPattern = _loomPattern.CloneAs<Pattern>();
            }

            if (_wrapTapePattern != null)
            {
                patternOverrideSettings._wrapTapePattern = _wrapTapePattern.CloneAs<Pattern>();
            }

            if (_flexTubingPattern != null)
            {
                patternOverrideSettings._flexTubingPattern = _flexTubingPattern.CloneAs<Pattern>();
            }

            if (_braidedSleevePattern != null)
            {
                patternOverrideSettings._braidedSleevePattern = _braidedSleevePattern.CloneAs<Pattern>();
            }

            if (_shrinkTubingPattern != null)
            {
                patternOverrideSettings._shrinkTubingPattern = _shrinkTubingPattern.CloneAs<Pattern>();
            }

            if (_bundlePattern != null)
            {
                patternOverrideSettings._bundlePattern = _bundlePattern.CloneAs<Pattern>();
            }

            if (_cablePattern != null)
            {
                patternOverrideSettings._cablePattern = _cablePattern.CloneAs<Pattern>();
            }

            // The last pair follows the same rule: all nine patterns go through a null check and
            // CloneAs, so no pattern field in the copy is assigned the source's reference
            // directly.
            if (_flatCablePattern != null)
            {
                patternOverrideSettings._flatCablePattern = _flatCablePattern.CloneAs<Pattern>();
            }

            // Returned as object to match ICloneable, so callers cast it back to
            // PatternOverrideSettings.
            return patternOverrideSettings;
        }
    }
}
