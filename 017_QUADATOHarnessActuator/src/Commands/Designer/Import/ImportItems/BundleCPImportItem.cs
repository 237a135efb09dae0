/*
 * Reads one control-point row, a bundle name in column ID followed by X, Y and Z, and accepts it
 * only when all four hold non-whitespace text.
 */
using System;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    public class BundleCPImportItem : BundleBaseImportItem
    {
        [ImportItem("X", 1)]
        public string X = "";

        [ImportItem("Y", 2)]
        public string Y = "";

        [ImportItem("Z", 3)]
        public string Z = "";

        public override bool IsValid()
        {
            return base.IsValid()
                && !String.IsNullOrWhiteSpace(X)
                && !String.IsNullOrWhiteSpace(Y)
                && !String.IsNullOrWhiteSpace(Z);
        }
    }
}
