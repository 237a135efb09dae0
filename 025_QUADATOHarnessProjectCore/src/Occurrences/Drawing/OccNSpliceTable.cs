/*
 * Draws a splice as a table in nailboard and cable-drawing documents. Each constructor sets the
 * splice-table type, and display settings come from the configuration's SpliceTable entry. Splice
 * is found by asking the parent organizer for master occurrences that implement IUVPNBSplice.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Linq;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
    [ApiClass(ApiName = "OccNbSpliceTable", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [ApiClass(ApiName = "OccCdSpliceTable", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "UnconnectedPins", "UnconnectedWires" })]
    [SerializedClass(name: "o2_spltable")]
    [UvpClass("OccNSpliceTable", "OCC_TYPE.nSPLICE_TABLE", "OCC_TYPE.nSPLICE_TABLE", "Studio", UVPEnvironment.Studio | UVPEnvironment.Graphics)]
    public class OccNSpliceTable : OccNBaseComponentTable
    {
        public OccNSpliceTable()
        {
            // Each constructor assigns the type after the base constructor has run, so this value
            // replaces whatever the base set.
            _type = OCC_TYPE.nSPLICE_TABLE;
        }

        public OccNSpliceTable(Flex2DDrawing drawing, OccNSpecialComponentBase occNSplice) : base(drawing, occNSplice)
        {
            _type = OCC_TYPE.nSPLICE_TABLE;
        }

        // For cable drawings this constructor accepts only an OccCSplicePoint, while the symbol
        // accepts any OccCSpecialComponentBase.
        public OccNSpliceTable(Flex2DDrawing drawing, OccCSplicePoint occCSplice) : base(drawing, occCSplice)
        {
            _type = OCC_TYPE.nSPLICE_TABLE;
        }

        [UvpProperty("Splice", "pgnSplice", "pgdSplice", "PropGrid")]
        public IUVPNBSplice Splice
        {
            get
            {
                return GetSplice();
            }
        }

        protected override TableDisplayConfigurationSettings PickDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            // displayConfig is dereferenced directly, so a null configuration throws here.
            return displayConfig.SpliceTable;
        }

        // Returns the first master occurrence that implements IUVPNBSplice, in the organizer's
        // order. It returns null when there is no parent organizer or when nothing matches.
        public IUVPNBSplice GetSplice()
        {
            if (ParentOrganizer != null)
            {
                return ParentOrganizer.GetMasterOccsIs<IUVPNBSplice>(this).FirstOrDefault();
            }

            return null;
        }
    }
}
