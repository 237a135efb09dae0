/*
 * Draws a splice as a 2D symbol in nailboard and cable-drawing documents. The constructors only
 * forward to OccNBaseComponentSymbol. Display settings are the SpliceSymbol entry of the display
 * configuration, and the Splice property exposes the master occurrence when it implements
 * IUVPNBSplice.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
    [Serializable]
    [ApiClass(ApiName = "OccNbSpliceSymbol", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [ApiClass(ApiName = "OccCdSpliceSymbol", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [SerializedClass(name: "o2_splicesmbl")]
    [UvpClass("OccNSpliceSymbol", "OCC_TYPE.nSPLICE_SYMBOL", "OCC_TYPE.nSPLICE_SYMBOL", "Studio", UVPEnvironment.Studio | UVPEnvironment.Graphics)]
    public class OccNSpliceSymbol : OccNBaseComponentSymbol
    {
        public OccNSpliceSymbol() : base()
        {
        }

        public OccNSpliceSymbol(Flex2DDrawing drawing, OccNSpecialComponentBase occNSplicePt) : base(drawing, occNSplicePt)
        {
        }

        public OccNSpliceSymbol(Flex2DDrawing drawing, OccCSpecialComponentBase occCSplicePt) : base(drawing, occCSplicePt)
        {
        }

        private void Initialize()
        {
            _type = OCC_TYPE.nSPLICE_SYMBOL;
        }

        protected override BaseComponentSymbolSettings ExtractDisplayConfigItem(DisplayConfiguration displayConfiguration)
        {
            // A null configuration gives null settings instead of an exception.
            return displayConfiguration?.SpliceSymbol;
        }

        [UvpProperty("Splice", "pgnSplice", "pgdSplice", "PropGrid")]
        public IUVPNBSplice Splice
        {
            get
            {
                // Returns null when there is no master occurrence or when it is not a splice.
                return GetMasterOccurrence() as IUVPNBSplice;
            }
        }
    }
}
