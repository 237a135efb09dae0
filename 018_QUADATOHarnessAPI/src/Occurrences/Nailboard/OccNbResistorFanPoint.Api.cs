/*
 * Exposes a nailboard fan resistor point through the API, adding a fan-specific font and fan-point
 * settings on top of the inherited resistor members. Both objects are fetched by helpers and
 * written back automatically when the caller edits them.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Fan point describes a fan resistor connection point and its resistor flags
    /// </summary>
    public class OccNbResistorFanPoint : OccNbResistor, IFanPoint
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        internal OccNbResistorFanPoint(string id) : base(id)
        {
            // Do nothing
        }

        /// <summary>
        /// Gets or sets an occurrence's font
        /// </summary>
        public new ApiFont Font
        {
            get
            {
                // This Font hides the inherited one and reads the fan special component font
                // instead; when that is null, no handler is attached and null is returned.
                var apiFont = this.GetFanSpecialComponentFont();
                if (apiFont != null)
                    apiFont.PropertyChanged += (s, e) => Font = s as ApiFont;

                return apiFont;
            }
            internal set
            {
                Common.Validations.ValidateNonNullArgument(() => new[] { value });

                this.SetFanSpecialComponentFont(value);
            }
        }
        /// <summary>
        /// Fan
        /// </summary>
        public FanPointProperties Fan
        {
            get
            {
                    var apiFanPoint = this.GetFanPointProperties();

                    // Editing the returned settings raises PropertyChanged, which stores the whole
                    // object again through the internal setter; a null result gets no handler.
                    if (apiFanPoint != null)
                        apiFanPoint.PropertyChanged += (s, e) => Fan = s as FanPointProperties;

                return apiFanPoint;
            }
            internal set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });

                this.SetFanPointProperties(value);
            }

        }
    }
}
