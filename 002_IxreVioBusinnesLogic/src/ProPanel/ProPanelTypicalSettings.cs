/*
 * Reports the layout-name and layout-description columns, 2 and 3, as text.
 */
namespace IxreVio.BusinnesLogic.ProPanel
{
    public class ProPanelTypicalSettings : IProPanelTypicalSettings
    {
        public string LayoutNameColumn => 2.ToString();
        public string LayoutDescriptionColumn => 3.ToString();
    }
}
