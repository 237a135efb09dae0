/*
 * Describes a movable 2D raster grid: its name, layer, line style, label placement, size, field
 * counts in each direction, and whether the border and label are shown. Font and ZOrder are
 * read-only, and ZOrder is a plain int rather than a property wrapper.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRaster : I2DTranslatable
    {
        ApiProperties.TextProperty Name { get; set; }
        ApiProperties.BooleanProperty Selectable { get; set; }
        DataStructures.LayerInfo Layer { get; set; }
        Common.Enums.ApiLinePattern LinePattern { get; set; }
        ApiProperties.LengthProperty LineThickness { get; set; }
        ApiProperties.ColorProperty Color { get; set; }
        Settings.Common.ApiFont Font { get; }
        Common.Enums.ApiRasterLabelType Description { get; set; }
        ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> Size { get; set; }
        Common.Enums.ApiTextHorizontalAlign LabelHorizontalLocation { get; set; }
        Common.Enums.ApiTextVerticalAlign LabelVerticalLocation { get; set; }
        /// <summary>
        /// The field counts use an unsigned integer wrapper, so a negative count cannot be
        /// expressed through these members.
        /// </summary>
        ApiProperties.UnsignedIntegerProperty NumberOfHorizontalFields { get; set; }
        ApiProperties.UnsignedIntegerProperty NumberOfVerticalFields { get; set; }
        ApiProperties.BooleanProperty ShowBorder { get; set; }
        ApiProperties.BooleanProperty ShowLabel { get; set; }
        int ZOrder { get; }
    }
}
