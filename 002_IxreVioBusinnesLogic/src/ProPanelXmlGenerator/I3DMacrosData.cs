/*
 * Holds a settable list of ProPanel macro data entries used when inserting macros.
 */
using IxreVio.BusinnesLogic;
using IxreVio.BusinnesLogic.ProPanelXmlGenerator;
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public interface I3DMacrosData
    {
        List<IProPanelMacroData> InsertMacrosData { get; set; }
    }
}
