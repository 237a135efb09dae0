/*
 * Abstract grommet base that only forwards both constructors to OccCLeadingPartBase, so grommets
 * inherit its end-node, translation and virtual-path behaviour.
 */
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    public abstract class OccCGrommetBase : OccCLeadingPartBase
    {
        #region Constructors & Destructor

        public OccCGrommetBase() : base() { }
        public OccCGrommetBase(FlexCableDrawing organizer) : base(organizer) { }

        #endregion Constructors & Destructor

    }
}
