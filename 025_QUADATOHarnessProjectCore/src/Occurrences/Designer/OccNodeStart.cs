/*
 * Declares a start-node occurrence stored under the tag "o3_nodes", with no members of its own.
 * Unlike the end node, its parameterless constructor chains through the organizer constructor and
 * passes a null organizer.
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
    [SerializedClass("o3_nodes")]
    public class OccNodeStart : OccNode, IUVPDOccNode, IUVPOccurrence, IUVPLibProperties
    {
        public OccNodeStart()
            : this(null)
        {
        }

        public OccNodeStart(FlexBaseOrganizer organizer)
            : base(organizer)
        {
        }
    }
}
