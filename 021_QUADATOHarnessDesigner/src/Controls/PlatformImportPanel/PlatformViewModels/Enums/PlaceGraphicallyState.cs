/*
 * Three placement modes; Toggleable sits at 10, apart from 0 and 1.
 */
namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums
{
    public enum PlaceGraphicallyState
    {
        FalseAlways = 0,
        TrueAlways = 1,
        Toggleable = 10
    }
}
