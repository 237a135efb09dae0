// Replacement of the DevComponents DotNetBar library, written from the Harness parts' callers: the enums they name.
namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Each enum holds only some of the library's members, and they are numbered by their order
    /// here, so their numeric values need not match the library's. Code should refer to them by
    /// name.
    /// </summary>
    public enum eBarImageSize { Default, Medium, Large }
    public enum eBarType { Toolbar, StatusBar, DockWindow, Menu }
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8 }
    public enum eBorderType { None, SingleLine }
    public enum eButtonColor { Office2007WithBackground, OrangeWithBackground, BlueWithBackground, MagentaWithBackground, BlueOrb, Flat }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eButtonTextAlignment { Center, Left }
    public enum eCheckBoxPosition { Left, Right }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eColorSchemePart
    {
        None, BarCaptionInactiveBackground2, BarCaptionText, BarText, ItemPressedBackground, ItemPressedBackground2,
        ItemPressedBorder, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText, TabItemText,
        ToolStripBackground, ToolStripWindowBorder
    }
    public enum eCornerType { Inherit, Square, Rounded, Rectangular }
    public enum eCrumbBarStyle { Office2007, VisualStudio }
    public enum eDockSide { None, Left, Right, Top, Bottom, Document }
    public enum eDotNetBarStyle { OfficeXP, VS2005, Office2007, Office2010, Windows7, Metro, OfficeMobile2014, StyleManagerControlled }
    public enum eEventSource { Code, Mouse, Keyboard }
    public enum eGrabHandleStyle { None, Office2003, Caption, ResizeHandle }
    public enum eImagePosition { Left, Right, Top }
    public enum eItemAlignment { Near, Far }
    public enum eLayoutType { Toolbar, DockContainer }
    public enum eOffice2010ColorScheme { Silver }
    public enum eOrientation { Horizontal, Vertical }
    public enum eShortcut
    {
        None = 0,
        F1 = System.Windows.Forms.Keys.F1, F2 = System.Windows.Forms.Keys.F2,
        Del = System.Windows.Forms.Keys.Delete, Ins = System.Windows.Forms.Keys.Insert,
        CtrlA = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A,
        CtrlC = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C,
        CtrlV = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V,
        CtrlX = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X,
        CtrlY = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y,
        CtrlZ = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z,
    }
    public enum eSliderLabelPosition { Left, Top }
    public enum eStyleBorderType { None, Solid, Double, Etched }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eTabLayoutType { FitContainer, FixedWithNavigationBox }
    public enum eTabStripAlignment { Top, Bottom }
    public enum eTabStripStyle { Office2007Document, VS2005Dock }
    public enum eTooltipColor { Default, Info }
    public enum eWizardButtonState { Default, Auto, True, False }
    public enum eWizardFormAcceptButton { Default, Finish }
    public enum eWizardStyle { Default, Office2007 }
}
