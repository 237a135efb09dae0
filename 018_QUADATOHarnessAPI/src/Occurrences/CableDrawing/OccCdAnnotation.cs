/*
 * Exposes a cable-drawing 2D annotation through IOcc2DAnnotation and keeps no state beyond the ID
 * held by its base class. Scale passes straight through to Occ2DAnnotationExtension, and Position
 * passes through to TranslatableExtensions.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// <inheritdoc cref="IOcc2DAnnotation"/>
    /// </summary>
    public class OccCdAnnotation : BaseCdAnnotation, IOcc2DAnnotation
    {

        internal OccCdAnnotation(string id) : base(id) { }

        /// <summary>
        /// <inheritdoc cref="IOcc2DAnnotation.Scale"/>
        /// </summary>
        public DecimalProperty Scale
        {
            get => Occ2DAnnotationExtension.GetScale(this);
            set => Occ2DAnnotationExtension.SetScale(this, value);
        }
        /// <summary>
        /// <inheritdoc cref="IOccurrence.Position"/>
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get => TranslatableExtensions.GetPosition(this);
            set
            {
                // A null position is rejected before SetPosition runs, while the Scale setter
                // passes its value on without a check here.
                Validations.ValidateNonNullArguments(() => new[] { value });
                TranslatableExtensions.SetPosition(this, value);
            }
        }

    }
}
