/*
 * Defines three enums: a flags set of properties to match on, integer search codes for item kinds,
 * and a two-member position.
 */
namespace QUADATO.Harness.ProjectCore
{
    using System;
    using System.Collections.Generic;
    using Core.Props;
    using Core.Props.Collections;
    using Core.Props.Exceptions;
    using Occurrences;

    /// <summary>
    /// IDW is 1 and Name is 2, so both together give 3. There is no zero member, so the default
    /// value 0 names no property.
    /// </summary>
    [Flags]
    public enum MatchingProperties
    {
        Name = 1 << 1,
        IDW = 1 << 0
    }

    /// <summary>
    /// Codes are explicit, unordered and distinct; no two members share a value. Two are negative,
    /// nstCustomPoints at -1 and nstEntities2D at -2, so the codes are not limited to non-negative
    /// numbers.
    /// </summary>
    public enum NailboardSearchType : int
    {
        nstControlPoints = 135,
        nstSplices = 141,
        nstFuses = 189,
        nstLights = 187,
        nstCapacitors = 190,
        nstResistors = 188,
        nstTies = 142,
        nstLabels = 143,
        nstCustomPoints = -1,
        nstFanPoints = 106,
        nstWires = 131,
        nstBundles = 133,
        nstTwists = 203,
        nstCables = 132,
        nstLeadingParts = 137,
        nstConnSymbols = 144,
        nstSpliceSpiders = 146,
        nstConnTables = 145,
        nstSpecialComponentTables = 147,
        nstEntities2D = -2,
        nstTexts = 113,
        nstAnnotations = 100,
        nstTables = 112,
        nstSymbols = 111,
        nstDims = 119,
        nstOuterDims = 117,
        nstInnerDims = 118,

        nstPins = 136,
        nstNails = 140,
        nstDrawingHeader = 114,

        nstSpliceSymbols = 152,
        nstFuseSymbols = 193,
        nstLightSymbols = 195,
        nstCapacitorSymbols = 194,
        nstResistorSymbols = 192,
        nstTieSymbols = 153,
        nstLabelSymbols = 154,

        nstFlatCables = 170,
        nstSurfaceProtections = 166,
        nstLooms = 163,
        nstWrapTapes = 164,
        nstFlexTubings = 165,
        nstBraidedSleeves = 167,
        nstShrinkTubings = 151,
        nstImages = 124,

        nstBOMTable = 149,
        nstSurfaceProtectionTable = 175,
        nstWireTable = 148,
        nstSurfaceProtectionLegendTable = 176,
        nstBundleContentTable = 169,
        nstLoop = 181,

        nstBalloons = 123,
        nstPlotFrames = 174,
        nstLoATable = 200, //Table of List of Accessories
        nstPartAccTable = 202, //Table of Part Accessories
        nstAssDevTable = 208
    }

    /// <summary>
    /// No explicit values: Above is 0 and is the default, and Bellow is 1.
    /// </summary>
    public enum LoopPosition
    {
        Above,
        Bellow
    }
}
