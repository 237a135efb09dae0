/*
 * Abstract base for nailboard grommet occurrences. It adds no members to OccNLeadingElement and
 * only forwards the nailboard and the designer grommet to the base constructor, so subclasses
 * supply all grommet behavior.
 */
using QUADATO.Harness.MathLib;

using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Persistence;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Nailboard;

using QUADATO.Harness.PlatformCore;


namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    public abstract class OccNGrommetBase
     : OccNLeadingElement
    {
        public OccNGrommetBase()
        {
        }

        public OccNGrommetBase(FlexNailboard nailboard,
                           Designer.OccGrommetBase OccLoop)
            : base(nailboard, OccLoop)
        {
        }

    }

   
}
