/*
 * Layer kinds as explicit integer values, tagged with SerializedClass("occlaytyp").
 */
namespace QUADATO.Harness.ProjectCore
{
    using Common.Persistence;

    [SerializedClass("occlaytyp")]
    public enum LayerTypes
    {
        /// <summary>
        /// Values run from 0 to 9, then start again at 100, so code must not assume a contiguous
        /// range or that declaration order matches numeric order.
        /// </summary>
        oltBackground = 0,
        oltEntity2D = 1,
        oltTable = 2,
        oltSymbol = 3,
        oltHarness = 4,
        oltConnSpliceSymbol = 5,
        oltConnSpliceTable = 6,
        oltWireBOMTable = 7,
        oltNailAnnotation = 8,
        oltNail = 9,
        oltControlPoints = 100,
        oltSplices = 101,
        oltTies = 102,
        oltLabels = 103,
        oltWires = 104,
        oltBundles = 105,
        oltCables = 106,
        oltLeadingParts = 107,
        oltConnSymbols = 108,
        oltSpliceSpiders = 109,
        oltConnTables = 110,
        oltSpliceTables = 111,
        oltBOMTable = 112,
        oltSurfaceProtectionTable = 113,
        oltWireTable = 114,
        oltSurfaceProtectionLegendTable = 115,
        oltBundleContentTable = 116,

        /// <summary>
        /// Follows 116 directly; 117 has no member, so casting 117 to LayerTypes yields an unnamed
        /// value.
        /// </summary>
        oltTexts = 118,
        oltAnnotations = 119,
        oltTables = 120,
        oltSymbols = 121,
        oltDims = 122,
        oltOuterDims = 123,
        oltInnerDims = 124,
        oltPins = 125,
        oltDrawingHeader = 126,
        
        oltSpliceSymbols = 127,
        /// <summary>
        /// Declared between 127 and 128 but numbered 142, so its place in the list has no bearing
        /// on its value; 136 to 139 are also unused.
        /// </summary>
        oltTieSymbols = 142,
        oltLabelSymbols = 128,
        oltSurfaceProtections = 129,
        oltLooms = 130,
        oltWrapTapes = 131,
        oltFlexTubings = 132,
        oltBraidedSleeves = 133,
        oltShrinkTubings = 134,
        oltImages = 135,
        oltEntity2D_CD = 140,
        oltBOMAnnotations = 141,
        oltDrawingBorder = 143,
        oltListOfAccessoriesTables = 144,
        oltPartAccessoryTables = 145,
        oltAssemblyTable = 146
    }
}
