/*
 * Adds an outside diameter, a thickness, two text fields and a color to IInsulator; every member
 * declared here can be both read and written.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRapidInsulator : IInsulator
    {
        ApiProperties.LengthProperty OutsideDiameter { get; set; }
        /// <summary>
        /// ProductColor is a TextProperty while Color is a ColorProperty, so they are distinct
        /// members of different types.
        /// </summary>
        ApiProperties.TextProperty ProductColor { get; set; }
        ApiProperties.TextProperty MaterialCode { get; set; }
        ApiProperties.LengthProperty Thickness { get; set; }
        ApiProperties.ColorProperty Color { get; set; }
    }
}
