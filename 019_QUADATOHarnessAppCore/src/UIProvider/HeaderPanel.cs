/*
 * Panel with centred text whose colours, border and gradient come from the DotNetBar colour
 * scheme, so it follows the style manager.
 */
using System.Drawing;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.AppCore.UIProvider
{
    internal class HeaderPanel : PanelEx
    {
        public HeaderPanel()
        {
            CanvasColor = SystemColors.Control;
            ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;

            Style.Alignment = StringAlignment.Center;
            Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            Style.Border = eBorderType.SingleLine;
            Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            // At 90 degrees the gradient between BackColor1 and BackColor2 runs vertically.
            Style.GradientAngle = 90;
        }
    }
}
