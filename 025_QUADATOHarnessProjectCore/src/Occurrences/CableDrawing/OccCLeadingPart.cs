/*
 * Leading part occurrence on a cable drawing. Its own behaviour is limited to tagging its type and
 * choosing where a hook-up is placed by default.
 */
using QUADATO.Harness.Graphics.Renderables.Common;
using System;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [Serializable]
    [SerializedClass("occcleadingpart")]
    public class OccCLeadingPart : OccCLeadingPartBase
    {
        public OccCLeadingPart()
        {
            Initialize();
        }

        public OccCLeadingPart(FlexCableDrawing organizer) : base(organizer)
        {
            Initialize();
        }

        private void Initialize()
        {
            _type = OCC_TYPE.cLEADINGPART;
        }

        /// <summary>
        /// Gets hook up default position
        /// </summary>
        public override Point3 GetHookUpDefaultPosition()
        {
            // When the renderable is a symbol, the default hook-up position is the upper-right
            // point of its hook-up key points, worked out by Math3D. Any other renderable falls
            // back to the base position.
            var leadingPartSymbol = GetRenderable() as R2DCSymbol;

            if (leadingPartSymbol != null)
            {
                return Math3D.GetUpperRightPoint(leadingPartSymbol.HookUpKeyPoints);
            }

            return base.GetHookUpDefaultPosition();
        }
    }
}
