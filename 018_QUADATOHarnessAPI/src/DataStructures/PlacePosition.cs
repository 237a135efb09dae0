using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using Actuator = QUADATO.Harness.Actuator;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Class PlacePosition is an object representing possible state of <see cref="PlacePreviewEntry"/> in <see cref="PlaceModeControl"/>.
    /// </summary>
    public class PlacePosition
    {
        /// <summary>
        /// Gets or sets occurrence to which preview object is snapped.
        /// </summary>
        public Base3DOccurrence Occurrence { get; private set; }

        /// <summary>
        /// Gets position is not snapped to occurrence.
        /// </summary>
        public TransformProperty<LengthProperty> Position { get; private set; }

        /// <summary>
        /// Creates new instance of the <see cref="PlacePosition"/> by free position.
        /// </summary>
        /// <param name="position">The position.</param>
        public PlacePosition(TransformProperty<LengthProperty> position)
        {
            // Validation rejects a null position first, so the null-coalescing throw after it is
            // not reached on this path.
            Validations.ValidateNonNullArguments(() => new object[] { position });
            Occurrence = null;
            // A free position means there is no occurrence; exactly one of the two is set.
            Position = position ?? throw new System.NullReferenceException();
        }

        /// <summary>
        /// Creates new instance of the <see cref="PlacePosition"/> by occurrence.
        /// </summary>
        /// <param name="occurrence">Occurrence to which preview object is snapped.</param>
        public PlacePosition(I3DOccurrence occurrence)
        {
            Validations.ValidateNonNullArguments(() => new object[] { occurrence });
            // Only Base3DOccurrence types are accepted; other I3DOccurrence types throw
            // ArgumentException.
            Occurrence = occurrence as Base3DOccurrence ??
                         throw new ArgumentException(
                             "Place position constructor was called with wrong type of occurrence.");
            Position = null;
        }

        internal Actuator.DataRequests.SnappedPositionData GetSnappedPositionData(
            ProjectCore.FlexDesigner designer)
        {
            // A null Position means the preview is snapped, so the occurrence is looked up again
            // by ID in this designer.
            if (Position == null)
                return new Actuator.DataRequests.SnappedPositionData
                {
                    MasterOccurrence = designer.GetOccurrenceByID(Occurrence.ID)
                };

            // Converts the stored position to meters in place before the coordinates are read,
            // which changes the caller's property object.
            Position.Convert(Unit.Meter);
            // Coordinates are narrowed to float, so the double values lose precision.
            return new Actuator.DataRequests.SnappedPositionData(new MathLib.Point3((float)Position.X.Value,
                (float)Position.Y.Value,
                (float)Position.Z.Value));
        }
    }
}
