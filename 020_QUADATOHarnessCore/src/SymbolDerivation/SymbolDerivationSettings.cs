/*
 * Holds the line style used for symbol derivation, with separate width, pattern and color for
 * visible and invisible lines plus an HLRVisibility value. Each getter picks one side by a bool
 * flag.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using System;

namespace QUADATO.Harness.Core.SymbolDerivation
{
    /// <summary>
    /// In a default instance both widths are null, so GetLineWidth returns 0 for either side.
    /// </summary>
    [Serializable]
    [SerializedClass("DerivSettings")]
    public struct SymbolDerivationSettings
    {
        [Serialized("vlw")]
        public ValueHolderLight? visibleLineWidth;
        [Serialized("ivlw")]
        public ValueHolderLight? invisibleLineWidth;

        [Serialized("vlp")]
        public LPattern visibleLinePattern;
        [Serialized("inlp")]
        public LPattern invisibleLinePattern;

        [Serialized("vlc")]
        public FlexColor visibleLineColor;
        [Serialized("ivlc")]
        public FlexColor invisibleLineColor;

        [Serialized("vis")]
        public HLRVisibility visibility;

        public SymbolDerivationSettings(
            ValueHolderLight? visWidth, ValueHolderLight? invisWidth,
            LPattern visPattern, LPattern invisPattern,
            FlexColor visColor, FlexColor invisColor,
            HLRVisibility vis)
        {
            visibleLineWidth = visWidth;
            invisibleLineWidth = invisWidth;
            visibleLinePattern = visPattern;
            invisibleLinePattern = invisPattern;
            visibleLineColor = visColor;
            invisibleLineColor = invisColor;
            visibility = vis;
        }

        public float GetLineWidth(bool visible)
        {
            var width = visible ? visibleLineWidth : invisibleLineWidth;
            // A null width gives 0; otherwise the value is returned in SI units through SIValue.
            return width == null ? 0f : width.Value.SIValue;
        }

        public LPattern GetLinePattern(bool visible)
        {
            // True selects the visible pattern and false the invisible one, with no fallback
            // between them.
            return visible ? visibleLinePattern : invisibleLinePattern;
        }

        public FlexColor GetLineColor(bool visible)
        {
            return visible ? visibleLineColor : invisibleLineColor;
        }
    }
}
