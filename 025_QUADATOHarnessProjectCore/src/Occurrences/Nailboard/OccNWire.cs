using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Wire occurrence
    /// </summary>
    [SerializedClass("o2_wire")]
    public class OccNWire : OccNWireBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public OccNWire()
        {
            // Every constructor calls Init, so the type is nWIRE whichever source object the wire
            // came from.
            Init();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nailboard">Nailboard</param>
        /// <param name="occWire">Wire occurrence</param>
        public OccNWire(FlexNailboard nailboard, OccSingleWireBase occWire)
            : base(nailboard, occWire)
        {
            Init();
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nailboard">Nailboard</param>
        /// <param name="occVWire">Virtual wire occurrence</param>
        public OccNWire(FlexNailboard nailboard, OccVirtualWire occVWire)
            : base(nailboard, occVWire )
        {
            Init();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nailboard">Nailboard</param>
        /// <param name="occShieldC">Graph condition occurrence</param>
        /// <param name="occStart">Start occurrence</param>
        /// <param name="occEnd">End occurrence</param>
        public OccNWire(FlexNailboard nailboard, OccCablesShieldGraphCond occShieldC, OccNPin occStartPin, BaseOccurrence occStart, BaseOccurrence occEnd, OccNPin occEndPin)
            : base(nailboard, occShieldC, occStartPin, occStart, occEnd, occEndPin)
        {
            Init();
        }

        /// <summary>
        /// Patch internal parameters
        /// </summary>
        private void Init()
        {
            // Set after the base constructor, so it replaces any type the base assigned.
            _type = OCC_TYPE.nWIRE;
        }
    }
}
