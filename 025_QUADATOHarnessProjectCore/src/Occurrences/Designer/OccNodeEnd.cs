/*
 * Declares an end-node occurrence stored under the tag "o3_nodee". It adds no members of its own,
 * so all of its behaviour comes from OccNode. The organizer constructor simply forwards to the
 * base.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using System;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
#nullable enable
    [Serializable]
    [SerializedClass("o3_nodee")]
    public class OccNodeEnd : OccNode, IUVPDOccNode, IUVPOccurrence, IUVPLibProperties
    {
        public OccNodeEnd()
        {
        }

        public OccNodeEnd(FlexBaseOrganizer organizer)
            : base(organizer)
        {
        }
    }
}
