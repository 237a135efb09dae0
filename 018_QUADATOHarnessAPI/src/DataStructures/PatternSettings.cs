/*
 * Collects the settings for a 1D to 3D array pattern of items: item counts per axis, spacing,
 * odd-row offset, rotation and a prefix/separator/start-index naming scheme. The constructor fills
 * every value from the internal default pattern settings, except the prefix and starting index.
 * Every public setter rejects a null property or a property with a null Value, and item counts
 * must also be nonzero. This lets CreateHpdPatternSettings later cast and convert the values
 * without null checks. That method copies the settings into a new internal PatternSettingsOcc,
 * with lengths in meters and angles in radians.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using Unit = QUADATO.Harness.API.ApiProperties.Unit;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Represents a pattern settings data structure.
    /// </summary>
    public class PatternSettings
    {
        /// <summary>
        /// Set to true only when a caller assigns the matching Distance property; the constructor
        /// writes the distance fields directly, so a fresh instance reports false for all three.
        /// </summary>
        internal bool CustomDistanceX;
        internal bool CustomDistanceY;
        internal bool CustomDistanceZ;

        /// <summary>
        /// Backing fields are written only through the validating setters, except the distance
        /// fields, which the constructor also sets directly.
        /// </summary>
        private UnsignedIntegerProperty _numberOfItemsX;
        private UnsignedIntegerProperty _numberOfItemsY;
        private UnsignedIntegerProperty _numberOfItemsZ;
        private LengthProperty _distanceX;
        private LengthProperty _distanceY;
        private LengthProperty _distanceZ;
        private LengthProperty _oddRowOffset;
        private TextProperty _prefix;
        private TextProperty _separator;
        private UnsignedIntegerProperty _startingIndex;
        private TransformProperty<AngleProperty> _rotation;

        /// <summary>
        /// Gets the number of items in the x axis.
        /// </summary>
        public UnsignedIntegerProperty NumberOfItemsX
        {
            get => _numberOfItemsX;
            set
            {
                // Two levels of check: the property object must not be null, then its Value must
                // not be empty.
                Validations.ValidateNonNullArguments(() =>value);
                if (value.Value == null)
                {
                    throw new EmptyPropertyException();
                }

                // Since the count is unsigned, rejecting zero means every axis holds at least one
                // item; a single-row pattern uses 1 on the unused axes.
                if (value.Value == 0)
                {
                    throw new ArgumentException("Number of items in each axis must be greater than zero.");
                }

                _numberOfItemsX = value;
            }
        }

        /// <summary>
        /// Gets the number of items in the y axis.
        /// </summary>
        public UnsignedIntegerProperty NumberOfItemsY
        {
            get => _numberOfItemsY;
            set
            {
                Validations.ValidateNonNullArguments(() =>value);
                if (value.Value == null)
                {
                    throw new EmptyPropertyException();
                }

                if (value.Value == 0)
                {
                    throw new ArgumentException("Number of items in each axis must be greater than zero.");
                }

                _numberOfItemsY = value;
            }
        }

        /// <summary>
        /// Gets the number of items in the z axis.
        /// </summary>
        public UnsignedIntegerProperty NumberOfItemsZ
        {
            get => _numberOfItemsZ;
            set
            {
                Validations.ValidateNonNullArguments(() =>value);
                if (value.Value == null)
                {
                    throw new EmptyPropertyException();
                }

                if (value.Value == 0)
                {
                    throw new ArgumentException("Number of items in each axis must be greater than zero.");
                }

                _numberOfItemsZ = value;
            }
        }

        /// <summary>
        /// Gets the distance in the X between items in the pattern.
        /// </summary>
        public LengthProperty DistanceX
        {
            get => _distanceX;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (value.Value == null)
                {
                    throw new EmptyPropertyException();
                }

                _distanceX = value;
                // Marks the X spacing as chosen by the caller rather than taken from the defaults.
                CustomDistanceX = true;
            }
        }

        /// <summary>
        /// Gets the distance in the Y between items in the pattern.
        /// </summary>
        public LengthProperty DistanceY
        {
            get => _distanceY;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (value.Value == null)
                {
                    throw new EmptyPropertyException();
                }

                _distanceY = value;
                CustomDistanceY = true;
            }
        }

        /// <summary>
        /// Gets the distance in the Z between items in the pattern.
        /// </summary>
        public LengthProperty DistanceZ
        {
            get => _distanceZ;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (value.Value == null)
                {
                    throw new EmptyPropertyException();
                }

                _distanceZ = value;
                CustomDistanceZ = true;
            }
        }

        /// <summary>
        /// Gets the offset for odd rows.
        /// </summary>
        public LengthProperty OddRowOffset
        {
            get => _oddRowOffset;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (value.Value == null)
                {
                    throw new EmptyPropertyException();
                }

                _oddRowOffset = value;
            }
        }

        /// <summary>
        /// Gets the prefix for the naming scheme of items in the pattern.
        /// </summary>
        public TextProperty Prefix
        {
            get => _prefix;
            set
            {
                Validations.ValidateNonNullArguments(() =>value);
                // Only null is rejected here; an empty prefix string is allowed, and the
                // constructor uses one.
                if (value.Value == null)
                {
                    throw new EmptyPropertyException();
                }

                _prefix = value;
            }
        }

        /// <summary>
        /// Gets the separator for the naming scheme of items in the pattern.
        /// </summary>
        public TextProperty Separator
        {
            get => _separator;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (value.Value == null)
                {
                    throw new EmptyPropertyException();
                }

                _separator = value;
            }
        }

        /// <summary>
        /// Gets the starting index for the naming scheme of items in the pattern.
        /// </summary>
        public UnsignedIntegerProperty StartingIndex
        {
            get => _startingIndex;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (value.Value == null)
                {
                    throw new EmptyPropertyException();
                }

                _startingIndex = value;
            }
        }

        /// <summary>
        /// Gets the rotation of the pattern.
        /// </summary>
        public TransformProperty<AngleProperty> Rotation
        {
            get => _rotation;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                // Each axis angle is checked on its own so the EmptyPropertyException can name the
                // axis that has no value.
                Validations.ValidateNonNullArguments(() => value.X, () => value.Y, () => value.Z);
                if (value.X.Value == null)
                {
                    throw new EmptyPropertyException("X");
                }

                if (value.Y.Value == null)
                {
                    throw new EmptyPropertyException("Y");
                }

                if (value.Z.Value == null)
                {
                    throw new EmptyPropertyException("Z");
                }

                _rotation = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PatternSettings"/>
        /// </summary>
        public PatternSettings()
        {
            // Create the internal one to get the default settings
            PatternSettingsOcc internalPatternSettings =
                PatternSettingsOcc.CreateDefaultPatternSettings();

            // Counts go through the setters, so the defaults are validated and a zero default
            // count would make construction throw ArgumentException.
            NumberOfItemsX = new UnsignedIntegerProperty(internalPatternSettings.CountX);
            NumberOfItemsY = new UnsignedIntegerProperty(internalPatternSettings.CountY);
            NumberOfItemsZ = new UnsignedIntegerProperty(internalPatternSettings.CountZ);
            // Assigning the fields directly skips the setters, which keeps CustomDistanceX/Y/Z
            // false for default spacing.
            _distanceX = new LengthProperty(internalPatternSettings.DistanceX);
            _distanceY = new LengthProperty(internalPatternSettings.DistanceY);
            _distanceZ = new LengthProperty(internalPatternSettings.DistanceZ);
            OddRowOffset = new LengthProperty(internalPatternSettings.OddRowOffset);
            Separator = new TextProperty(internalPatternSettings.Separator);
            // The internal default rotation is taken as radians on each axis.
            Rotation = new TransformProperty<AngleProperty>(
                                    new AngleProperty((double)internalPatternSettings.Rotation.X, Unit.Radian),
                                    new AngleProperty((double)internalPatternSettings.Rotation.Y, Unit.Radian),
                                    new AngleProperty((double)internalPatternSettings.Rotation.Z, Unit.Radian));

            // Values without the builtin pattern settings default values
            Prefix = new TextProperty(string.Empty);
            // Naming starts counting at 1 unless the caller changes it.
            StartingIndex = new UnsignedIntegerProperty(1);
        }

        internal PatternSettingsOcc CreateHpdPatternSettings()
        {
            // Counts and start index are cast to int; the setters guarantee non-null values, so
            // the casts never meet a null. The naming direction is always XYZ.
            var hpdPatternSettings = new PatternSettingsOcc
            {
                CountX = (int)NumberOfItemsX.Value,
                CountY = (int)NumberOfItemsY.Value,
                CountZ = (int)NumberOfItemsZ.Value,
                NamingDirection = PatternNamingGenerationDirection.XYZ,
                Prefix = (string)Prefix.Value,
                Separator = (string)Separator.Value,
                StartIndex = (int)StartingIndex.Value
            };

            // Clones are converted so the caller's properties keep their own units; for example, a
            // DistanceX of 500 in millimeters becomes 0.5 here while DistanceX itself stays at 500
            // mm.
            LengthProperty xLength = (LengthProperty)this.DistanceX.Clone();
            LengthProperty yLength = (LengthProperty)this.DistanceY.Clone();
            LengthProperty zLength = (LengthProperty)this.DistanceZ.Clone();
            LengthProperty oddRowOffset = (LengthProperty)this.OddRowOffset.Clone();
            TransformProperty<AngleProperty> rotation = this.Rotation.Clone<AngleProperty>();

            // The internal settings expect lengths in meters and the rotation in radians, so every
            // value is normalized before it is copied.
            xLength.Convert(Unit.Meter);
            yLength.Convert(Unit.Meter);
            zLength.Convert(Unit.Meter);
            oddRowOffset.Convert(Unit.Meter);
            rotation.Convert(Unit.Radian);

            // The converted values are narrowed from double to float for the internal value
            // holders and vector.
            hpdPatternSettings.DistanceX = new ValueHolderLight((float)xLength.Value, 2);
            hpdPatternSettings.DistanceY = new ValueHolderLight((float)yLength.Value, 2);
            hpdPatternSettings.DistanceZ = new ValueHolderLight((float)zLength.Value, 2);
            hpdPatternSettings.OddRowOffset = new ValueHolderLight((float)oddRowOffset.Value, 2);
            hpdPatternSettings.Rotation = new MathLib.Vector3((float)rotation.X.Value, (float)rotation.Y.Value, (float)rotation.Z.Value);

            return hpdPatternSettings;
        }
    }
}
