/*
 * Adds connection-point designation, level and plug DT columns for each end of a wire row, all of
 * them persisted.
 */
using System;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    [SerializedClass("wireimportitem")]
    public class WireImportItemFullPinName : WireImportItem
    {
        [ImportItem("PIN_CPD_FROM", 21)]
        [Serialized("cpdfrom")]
        public string ConnPointDesignationFrom = "";

        [ImportItem("PIN_LEVEL_FROM", 22)]
        [Serialized("lvlfrom")]
        public string LevelFrom = "";

        [ImportItem("PIN_PLUGDT_FROM", 23)]
        [Serialized("plgdtfrom")]
        public string PlugDTFrom = "";

        [ImportItem("PIN_CPD_TO", 24)]
        [Serialized("cpdto")]
        public string ConnPointDesignationTo = "";

        [ImportItem("PIN_LEVEL_TO", 25)]
        [Serialized("lvlto")]
        public string LevelTo = "";

        [ImportItem("PIN_PLUGDT_TO", 26)]
        [Serialized("plgdtto")]
        public string PlugDTTo = "";

        /// <summary>
        /// Beyond the base check, each end needs a pin or a connection-point designation. For
        /// example, with PinFrom blank, ConnPointDesignationFrom "X1" and PinTo "2" the row is
        /// valid. A blank pin and a blank designation on either end make it invalid.
        /// </summary>
        public override bool IsValid()
        {
            if (base.IsValid())
            {
                if (!String.IsNullOrWhiteSpace(PinFrom) || !String.IsNullOrWhiteSpace(ConnPointDesignationFrom))
                {
                    return !String.IsNullOrWhiteSpace(PinTo) || !String.IsNullOrWhiteSpace(ConnPointDesignationTo);
                }
            }

            return false;
        }
    }
}
