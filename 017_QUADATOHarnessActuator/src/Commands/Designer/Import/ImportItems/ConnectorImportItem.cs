/*
 * Extends the connector-name row with position columns X, Y and Z, rotation columns ROT_X to ROT_Z
 * and an OPTION column at indexes 3 to 9, after the inherited ID, LIB and VAR.
 */
using System;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    public class ConnectorImportItem : ConnectorNameImportItem
    {
        [ImportItem("X", 3)]
        public string X = "";

        [ImportItem("Y", 4)]
        public string Y = "";

        [ImportItem("Z", 5)]
        public string Z = "";

        [ImportItem("ROT_X", 6)]
        public string Xrot = "";

        [ImportItem("ROT_Y", 7)]
        public string Yrot = "";

        [ImportItem("ROT_Z", 8)]
        public string Zrot = "";

        [ImportItem("OPTION", 9)]
        public string Option = "";

        /// <summary>
        /// Requires ID plus all six coordinate and rotation values; LIB and OPTION may be blank
        /// because the base check used here tests only ID.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid()
                && !String.IsNullOrWhiteSpace(X)
                && !String.IsNullOrWhiteSpace(Y)
                && !String.IsNullOrWhiteSpace(Z)
                && !String.IsNullOrWhiteSpace(Xrot)
                && !String.IsNullOrWhiteSpace(Yrot)
                && !String.IsNullOrWhiteSpace(Zrot);
        }
    }
}
