/*
 * Exposes a nailboard 2D annotation through the API by mapping its Scale and Position to API
 * property objects. Neither property keeps any state here. Both getters and setters pass this
 * instance to shared extension helpers, which do the actual reading and writing:
 * Occ2DAnnotationExtension for scale and TranslatableExtensions for position. Instances are
 * created only inside the assembly, from an occurrence ID handed to the base class.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents a 2D annotation on nailboard.
    /// </summary>
    [Description(@"Represents a 2D annotation on nailboard.")]
    [ComVisible(false)]
    public class OccNbAnnotation : BaseNbAnnotation, IOcc2DAnnotation
    {
        #region Properties
        /// <summary>
        /// Gets or sets the scale of the object.
        /// </summary>
        [Description(@"Gets or sets the scale of the object.")]
        [DisplayName("Scale")]
        [Category("Occ2DAnnotation object")]
        [Browsable(true)]
        [ReadOnly(false)]
        public QUADATO.Harness.API.ApiProperties.DecimalProperty Scale
        {
            // Scale is read and written entirely by Occ2DAnnotationExtension, with no null check
            // at this level.
            get { return Occ2DAnnotationExtension.GetScale(this); }
            set { Occ2DAnnotationExtension.SetScale(this, value); }
        }

        /// <summary>
        /// Gets or sets the origin 2D position.
        /// </summary>
        [Description(@"Gets or sets the origin 2D position.")]
        [DisplayName("Position")]
        [Category("Stylable object")]
        [Browsable(true)]
        [ReadOnly(false)]
        public QUADATO.Harness.API.ApiProperties.Transform2DProperty<QUADATO.Harness.API.ApiProperties.LengthProperty> Position
        {
            get { return TranslatableExtensions.GetPosition((I2DTranslatable)this); }
            set
            {
                // precondition
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // Null is rejected just above, so SetPosition never receives a null position from
                // this setter.
                TranslatableExtensions.SetPosition(this, value);
            }
        }

        #endregion Properties

        #region Constructors
        /// <summary>
        /// Internal, so API callers cannot construct annotations directly; the ID goes unchanged to
        /// the base.
        /// </summary>
        internal OccNbAnnotation(string id)
            : base(id)
        {
        }
        #endregion Constructors
    }
}
