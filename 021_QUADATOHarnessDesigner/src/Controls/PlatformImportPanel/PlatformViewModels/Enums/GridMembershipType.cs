/*
 * Grid membership tags; Both's value 3 equals ConnectableGrid 1 plus ConnectionsGrid 2.
 */
namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums
{
    public enum GridMembershipType
    {
        Undefined = 0,
        ConnectableGrid = 1,
        ConnectionsGrid = 2,
        Both = 3
    }
}
