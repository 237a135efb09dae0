/*
 * Extends IInsulator with outside diameter, thickness, material code and product color. Product
 * color is stored as text, while Color is a separate ColorProperty.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces.OccurrenceInterfaces
{
    public interface IOccRapidInsulator : IInsulator
    {
        ApiProperties.LengthProperty OutsideDiameter { get; set; }

        ApiProperties.TextProperty ProductColor { get; set; }

        ApiProperties.TextProperty MaterialCode { get; set; }

        ApiProperties.LengthProperty Thickness { get; set; }

        /// <summary>
        /// This ColorProperty is separate from the text-valued ProductColor above.
        /// </summary>
        ApiProperties.ColorProperty Color { get; set; }
    }
}
