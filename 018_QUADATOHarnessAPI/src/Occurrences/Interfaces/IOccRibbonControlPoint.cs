/*
 * A ribbon control point that can be moved, rotated and exported in 3D, with a settable fold type
 * and settable fold-up and fold-left flags.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRibbonControlPoint : IRibbonControlPoint, IExportable3D, IRotateable, ITranslatable
    {
        Common.Enums.ApiFoldType FoldType { get; set; }
        ApiProperties.BooleanProperty IsFoldUp { get; set; }
        ApiProperties.BooleanProperty IsFoldLeft { get; set; }
    }
}
