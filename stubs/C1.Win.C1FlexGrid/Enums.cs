// Replacement of the C1.Win.C1FlexGrid library, written from the Harness parts' callers: the enums they name.
namespace C1.Win.C1FlexGrid
{
    public enum AllowDraggingEnum { None, Columns, Rows, Both }
    /// <summary>
    /// Only two merge modes exist in this stub; the library's AllowMergingEnum also offers
    /// restricted, spill and node merging.
    /// </summary>
    public enum AllowMergingEnum { None, Free }
    public enum AllowResizingEnum { None, Columns, Rows, Both }
    public enum AllowSortingEnum { None, SingleColumn, MultiColumn }
    public enum BorderStyleEnum { None, Flat }
    /// <summary>The grid's built-in cell styles.</summary>
    public enum CellStyleEnum { Normal, Alternate, Fixed, Frozen, EmptyArea, Highlight }
    public enum DrawModeEnum { Normal, OwnerDraw }
    [System.Flags]
    public enum EditFlags { None = 0, AutoSearch = 1, MultiCheck = 2 }
    public enum FocusRectEnum { None, Light }
    public enum ImageAlignEnum { LeftCenter, CenterCenter, RightCenter }
    public enum KeyActionEnum { None, MoveDown, MoveAcross, MoveAcrossOut }
    public enum SelectionModeEnum { Default, Cell, Row, ListBox }
    public enum ShowButtonsEnum { None, Always }
    [System.Flags]
    public enum SortFlags { None = 0, Ascending = 1, Descending = 2 }
    public enum TextAlignEnum { LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom }
    public enum CheckEnum { None, Checked, Unchecked }
    /// <summary>Where <see cref="Node.GetNode"/> looks from a node.</summary>
    public enum NodeTypeEnum { Parent, FirstChild, LastChild, NextSibling, LastSibling }
}

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum { None, FixedSingle, Fixed3D, Light3D, Raised3D }
}
